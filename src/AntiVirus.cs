/*
 * Moves a sprite in a straight line at a fixed speed and flips it vertically while it heads left.
 * Start aims the right axis at target once, and Update then advances along that axis each frame.
 * So target must be set before Start runs, and ChangeTarget re-aims the sprite mid-flight.
 */
using UnityEngine;

public class AntiVirus : MonoBehaviour
{
    public Vector3 target; // Set by AntiVirusController when spawned
    private SpriteRenderer spriteRenderer;


    public float moveSpeed = 3f;

    public float lifeTimeSeconds = 4f;

    public string avTag = "AntiVirus";
    public string borderTag = "AntiVirusBorder";

    private void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    private void Start()
    {
        RotateTowardsTarget();
    }

    private void Update()
    {
        AutoMoveToTarget();
        OrientSprite();
    }

    private void AutoMoveToTarget()
    {
        transform.Translate(transform.right * moveSpeed * Time.deltaTime, Space.World);
    }

    private void RotateTowardsTarget()
    {
        // Only the direction is taken, so the sprite keeps going past the target point.
        transform.right = target - transform.position;

    }

    private void OrientSprite()
    {
        float zRotation = transform.rotation.eulerAngles.z;

        // Euler z from a quaternion lies in 0 to 360, so a heading of, for example, 180 (moving
        // left) flips the sprite.
        if( (zRotation > 90f && zRotation < 270f) || (zRotation < -90f && zRotation > -270f))
        {
            spriteRenderer.flipY = true;
        } else
        {
            spriteRenderer.flipY = false;
        }
    }


    public void ChangeTarget(Vector3 target)
    {
        // Zeroing z keeps the aim direction in the 2D plane.
        target.z = 0;
        this.target = target;
        transform.rotation = Quaternion.Euler( new Vector3(0,0, 0));
        RotateTowardsTarget();
    }
}
