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

        // This else pairs only with the S check. Any frame without S held zeroes the velocity,
        // even while A, D or W is held.
        if (Input.GetKey(KeyCode.S))
        {
            Debug.Log("TestS");
            rb.AddForce(Vector2.down * Speed);
        }
        else
        {
 
            Debug.Log("Stops");
            rb.velocity =Vector2.zero;
        }
        
    }
}
