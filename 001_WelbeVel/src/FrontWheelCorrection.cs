/*
 * Each physics step multiplies the local yaw by correction and adds 180 degrees when the result
 * falls between 100 and 250.
 */
using UnityEngine;

public class FrontWheelCorrection : MonoBehaviour
{

    public float correction = -0.5f;

    void Start()
    {
    }
    /// <summary>
    /// Set the rotation of the front wheels
    /// </summary>
    void FixedUpdate()
    {

            // localEulerAngles reads back in the range 0 to 360. For example, yaw 20 with
            // correction -0.5 becomes -10, which reads back as 350 and so gets no flip.
            transform.localEulerAngles = new Vector3(0, transform.localEulerAngles.y * correction, 0);

            if (transform.localEulerAngles.y > 100)
            {
                if (transform.localEulerAngles.y < 250)
                    transform.localEulerAngles = new Vector3(0, transform.localEulerAngles.y + 180, 0);
            }
        
    }
}
