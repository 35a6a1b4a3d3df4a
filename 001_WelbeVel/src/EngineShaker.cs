/*
 * Rocks the object continuously. angle moves linearly between -maxAngle and +maxAngle, and each
 * one-way sweep takes frequency seconds. Update applies angle as a local z rotation and as a
 * uniform scale offset, and each can be switched off.
 */
using UnityEngine;

public class EngineShaker : MonoBehaviour
{
    private bool direction;
    private float angle;
    public float maxAngle = 0.5f;
    public float frequency = 0.05f;

    /// <summary>
    /// Engine specifications 
    /// </summary>
    public bool rotation = true;
    public bool scale = true;
    public float scaleMultiplier = 0.025f;


    // Use this for initialization
    void Start()
    {
        transform.localEulerAngles = new Vector3(0, 0, maxAngle);
        angle = transform.localEulerAngles.z;
    }

    // Update is called once per frame
    void Update()
    {
        if (direction)
        {
            // The rate is maxAngle times 2 divided by frequency, in degrees per second. For
            // example, with 0.5 and 0.05 that is 20 degrees per second, so the 1-degree sweep
            // takes 0.05 s.
            angle -= Time.deltaTime * maxAngle * 2 / frequency;
            if (angle < -maxAngle)
            {
                angle = -maxAngle;
                direction = false;
            }
        }
        else
        {
            angle += Time.deltaTime * maxAngle * 2 / frequency;
            if (angle > maxAngle)
            {
                angle = maxAngle;
                direction = true;
            }
        }

        if (rotation)
            transform.localEulerAngles = new Vector3(0, 0, angle);
        else
            transform.localEulerAngles = Vector3.zero;

        if (scale)
            transform.localScale = new Vector3(1 + (angle * scaleMultiplier), 1 + (angle * scaleMultiplier), 1 + (angle * scaleMultiplier));
        else
            transform.localScale = Vector3.one;
    }
}
