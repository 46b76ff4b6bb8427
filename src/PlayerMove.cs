using UnityEngine;

public class PlayerMove : MonoBehaviour
{
    private Rigidbody2D rb;
    public float Speed = 10f;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
       

        if (Input.GetKey(KeyCode.A) )
        {
            Debug.Log("TestA");
            // The force is not scaled by deltaTime, so acceleration depends on frame rate.
            rb.AddForce(Vector2.left * Speed);
        }

        if (Input.GetKey(KeyCode.D))
        {
            Debug.Log("TestD");
            rb.AddForce(Vector2.right * Speed);
        }

        if (Input.GetKey(KeyCode.W))
        {
            Debug.Log("TestW");
            rb.AddForce(Vector2.up * Speed);
        }

        // A frame with none of A, D, W and S held zeroes the velocity.
        if (Input.GetKey(KeyCode.S))
        {
            Debug.Log("TestS");
            rb.AddForce(Vector2.down * Speed);
        }
        else if (!Input.GetKey(KeyCode.A) && !Input.GetKey(KeyCode.D) && !Input.GetKey(KeyCode.W))
        {
 
            Debug.Log("Stops");
            rb.velocity =Vector2.zero;
        }
        
    }
}
