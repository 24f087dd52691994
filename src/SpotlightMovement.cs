/*
 * Aims a spotlight from both gamepad and mouse look axes. It accumulates pitch and yaw each frame,
 * clamps only pitch, and keeps the object at Kopteri's position.
 */
using UnityEngine;

public class SpotlightMovement : MonoBehaviour
{

    [SerializeField] private GameObject Spotlight;
    [SerializeField] private GameObject Kopteri;

    public float maxRotation_x;

    public float minRotation_x;

    public float RotationSpeed = 5f;

    private float rotation_X, rotation_y;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Both input sources add together; the minus sign makes upward input tilt the pitch up.
        rotation_X += -Input.GetAxis("CameraVertical") * RotationSpeed * Time.deltaTime;
        rotation_y += Input.GetAxis("CameraHorizontal") * RotationSpeed * Time.deltaTime;

        rotation_X += -Input.GetAxis("Mouse Y") * RotationSpeed * Time.deltaTime;
        rotation_y += Input.GetAxis("Mouse X") * RotationSpeed * Time.deltaTime;


        rotation_X = Mathf.Clamp(rotation_X, minRotation_x, maxRotation_x);

        transform.localEulerAngles = new Vector3(rotation_X, rotation_y, transform.localEulerAngles.z);
        // Only position follows Kopteri; rotation comes from the accumulated angles.
        transform.position = Kopteri.transform.position;

    }
}
