/*
 * Casts a one-unit ray along this object's local down axis in Update, FixedUpdate and LateUpdate.
 * A hit zeroes the local rotation of every aileron, and no hit zeroes the rudder's local rotation.
 */
using UnityEngine;

public class GroundDetector : MonoBehaviour
{
    public Transform[] ailerons;
    public Transform rudder;

    bool position;

    void Set()
    {
        Vector3 dirDown = transform.TransformDirection(Vector3.down);

        // The flag only changes when the ray result differs from it, so after these checks it
        // matches the latest ray result.
        if (Physics.Raycast(transform.position, dirDown, 1) == true && position == false)
        {
            position = true;
        }
        else if (Physics.Raycast(transform.position, dirDown, 1) == false && position == true)
        {
            position = false;
        }

        if (position == true)
        {
            foreach (Transform theseTransforms in ailerons)
            {
                theseTransforms.localEulerAngles = Vector3.zero;
            }
        }
        else
        {
            rudder.localEulerAngles = Vector3.zero;
        }
    }

    private void Update()
    {
        Set();
    }

    private void FixedUpdate()
    {
        Set();
    }

    private void LateUpdate()
    {
        Set();
    }
}
