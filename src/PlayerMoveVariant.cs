/*
 * Drives one player in one of three modes. Normal translates the player straight from two raw
 * input axes, Ball pushes a Rigidbody2D sideways and allows jumps on a cooldown, and Paused
 * ignores input. currState chooses the per-frame behaviour, while SwitchMovementType sets the
 * body's gravity and sleep to match, so both should be changed together, as GameController does
 * for Ball.
 */
using UnityEngine;

public class PlayerMoveVariant : MonoBehaviour
{
    public int playerNo;
    public string horAxis;
    public string verAxis;
    private Rigidbody2D rb;

    private float jumpHeight = 100f;

    public float speed = 10f;
    public PlayerMovementState currState;
    public float jumpCooldown;
    private float jumpCooldownCurr;

    // Player movement
    public enum PlayerMovementState
    {
        Normal,
        Ball,
        Paused
    }


    //Init
    void Start()
    {
        rb = gameObject.GetComponent<Rigidbody2D>();
        rb.Sleep(); // Makes the rigidbody unusable without making another variable to store the velocity from.
    }

    // Update is called once per frame
    void Update()
    {

        // In Paused mode the input is not even read.
        if(currState != PlayerMovementState.Paused)
        ApplyMovementType(RecieveInput());
    }

    private Vector2 RecieveInput()
    {
        float horInput = Input.GetAxisRaw(horAxis);
        float verInput = Input.GetAxisRaw(verAxis);
        Vector2 movement = new Vector2(horInput, verInput);                                             
        return movement;
    }


    public void SwitchMovementType(string MovementType)
    {
        // Strings other than these six are ignored, and Paused leaves the body unchanged.
        switch (MovementType)
        {
            case "Paused":
            case "paused":

                break;
            case "Ball":
            case "ball":
                rb.gravityScale = 1;
                rb.WakeUp();
         
                break;
            case "Normal":
            case "normal":
                rb.gravityScale = 0;
                rb.Sleep();

                break;
        }
    }


    private void ApplyMovementType(Vector2 movement)
    {

        switch (currState)
        {
            case PlayerMovementState.Normal:

                    transform.Translate(movement * speed * Time.deltaTime);

                break;

            case PlayerMovementState.Ball:
                    BallMovement();
               
                break;

            case PlayerMovementState.Paused:


                break;
        }
    }

    private void StartBallMechanic()
    {
        
        jumpCooldownCurr = jumpCooldown;
    }

    private void BallMovement()
    {
        // Only horizontal input becomes force here; vertical input is used just for jumping.
        rb.AddForce(new Vector2(RecieveInput().x * speed, 0));

        jumpCooldownCurr -= Time.deltaTime;
        // The counter drops by frame time each frame. A jump needs upward input and a negative
        // counter, and it then refills the counter. For example, with jumpCooldown 0.5 the next
        // jump comes at least 0.5 s later.
        if (RecieveInput().y > 0 && jumpCooldownCurr < 0)
        {
            Debug.Log("Jumping");
            rb.AddForce(new Vector2(0, jumpHeight));
            jumpCooldownCurr = jumpCooldown;
        }

    }
    

    public void ApplyBuffAOE()
    {

    }

    public void ApplyBuffSpeed()
    {

    }
    

    void OnCollision2DExit(Collision2D other)
    {
        if (other.gameObject.name == "Arena")
        {
        }
    }

    public int GetPlayerNo()
    {
        return playerNo;
    }
}
