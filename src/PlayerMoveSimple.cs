/*
 * Moves the object each frame by the raw values of two named input axes, scaled by speed and frame
 * time, without physics.
 */
using UnityEngine;

public class PlayerMoveSimple : MonoBehaviour
{
    public string horAxis;
    public string verAxis;
    public float speed = 10f;

    // Update is called once per frame
    void Update()
    {
        RecieveInput();
    }

    private void RecieveInput()
    {
        float horInput = Input.GetAxisRaw(horAxis);
        float verInput = Input.GetAxisRaw(verAxis);

        Vector2 movement = new Vector2(horInput, verInput);

        // Translate works in local space, so rotating the object also rotates the controls.
        transform.Translate(movement * speed * Time.deltaTime);
    }
}
