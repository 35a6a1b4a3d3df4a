/*
 * Turns the Horizontal and Vertical axes into a free-look rig while flightMode is true. Horizontal
 * input turns this object about the world Y axis, and vertical input tilts camPivot about its
 * local X axis, clamped to plus or minus maxLookAngle. The forward and backward flags ramp moveZ
 * toward 1 or -1 at one unit per second, and camPointer is moved onto camPoint each frame.
 * Clearing flightMode disables the component on its next Update.
 */
using UnityEngine;

public class Helicopter : MonoBehaviour
{
    public bool flightMode = true;

    public Transform camPivot;
    public Transform camPoint;
    public Transform camPointer;
    public Transform heliModel;

	public float lookSpeed = 90f;
	public float maxLookAngle = 90f;
	public float moveSpeed = 10f;

	public bool forward = false;
    public bool backward = false;

    float moveZ;

    Vector3 lookDirection;
    Vector3 moveDirection;

	private void Start()
	{
		// Seeds the accumulated angles from the starting rotation, so the first frame does not
		// snap the yaw to zero.
		lookDirection = transform.eulerAngles;
	}

	private void Update()
    {
        if (flightMode == true)
        {
            float lookX = Input.GetAxis("Horizontal");
            float lookY = Input.GetAxis("Vertical");

            lookDirection.y += lookX * lookSpeed * Time.deltaTime;
            lookDirection.x += lookY * lookSpeed * Time.deltaTime;

            // Example: with maxLookAngle 90, a pitch that reaches 95 is held at 90.
            if (lookDirection.x < -maxLookAngle)
            {
                lookDirection.x = -maxLookAngle;
            }
            else if (lookDirection.x > maxLookAngle)
            {
                lookDirection.x = maxLookAngle;
            }

            transform.eulerAngles = new Vector3(0, lookDirection.y, 0);
            camPivot.localEulerAngles = new Vector3(lookDirection.x, 0, 0);

            if (forward == true)
            {
                moveZ += 1f * Time.deltaTime;

                if (moveZ > 1f)
                {
                    moveZ = 1f;
                }
            }
            else if (backward == true)
            {
                moveZ -= 1f * Time.deltaTime;

                if (moveZ < -1f)
                {
                    moveZ = -1f;
                }
            }
            camPointer.position = camPoint.position;
        }
        else
        {
            enabled = false;
        }
    }
}
