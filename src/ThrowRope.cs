using UnityEngine;

public class ThrowRope : MonoBehaviour
{
    LineRenderer lr;
    // Bool for knowing if player wants to pick up dude, if its true then dude moves towards helicopter
    [HideInInspector] public bool ropeDown;
    HelicopterMovement hm;
    // Start is called before the first frame update
    void Start()
    {
        lr = GetComponent<LineRenderer>();
        lr.enabled = false;
        hm = GetComponent<HelicopterMovement>();
    }

    // Shows player "rope", stops movement of player for picking dudes up
    // Enables cancellation of picking up
    void Update()
    {
        if (Input.GetButtonDown("Jump") && ropeDown == false)
        {
            // Velocity is zeroed first, because disabling HelicopterMovement stops its FixedUpdate
            // and the last velocity would otherwise stay.
            hm.rb.velocity = Vector3.zero;
            hm.enabled = false;
            lr.SetPosition(0, transform.position);
            // The endpoints are set once, 30 units straight down; the helicopter doesn't move or
            // turn while the rope is shown.
            lr.SetPosition(1, new Vector3(transform.position.x, transform.position.y - 30, transform.position.z));
            lr.enabled = true;
            ropeDown = true;
        }
        else if (Input.GetButtonDown("Jump") && ropeDown == true)
        {
            hm.enabled = true;
            lr.enabled = false;
            ropeDown = false;
        }
    }


}
