/*
 * Moves the helicopter in a horizontal plane. Update clamps it into a box, reads raw input into a
 * movement vector and turns toward it; FixedUpdate turns that vector into Rigidbody velocity.
 */
using UnityEngine;

public class HelicopterMovement : MonoBehaviour
{
    public float speed = 5.0f;
    public Rigidbody rb;
    Vector3 movement;


    // Forbids helicopter to leave its box 
    void Update()
    {
        // Each axis is clamped on its own to -35..35; height is untouched.
        if (transform.position.x < -35)
        {
            transform.position = (new Vector3(-35, transform.position.y, transform.position.z));
        }
        else if (transform.position.x > 35)
        {
            transform.position = (new Vector3(35, transform.position.y, transform.position.z));
        }
        if (transform.position.z < -35)
        {
            transform.position = (new Vector3(transform.position.x, transform.position.y, -35));
        }
        else if (transform.position.z > 35)
        {
            transform.position = (new Vector3(transform.position.x, transform.position.y, 35));
        }
        // Handles rotation of helicopter depending on which ways player presses 
        float moveHorizontal = Input.GetAxisRaw("Horizontal");
        float moveVertical = Input.GetAxisRaw("Vertical");

        movement = new Vector3(moveHorizontal, 0f, moveVertical);

        if (movement != Vector3.zero)
        {
            // Turning eases out, covering a fraction of the remaining angle each frame.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(movement), Time.deltaTime * 2);
        }
    }

    private void FixedUpdate()
    {

        // Normalizing keeps diagonals at full speed: input (1,0,1) still moves 5 units per second.
        rb.velocity = movement.normalized * speed;
    }
}
