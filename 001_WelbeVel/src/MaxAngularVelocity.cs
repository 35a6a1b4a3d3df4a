/*
 * Sets the Rigidbody's maximum angular velocity to positive infinity at Start.
 */
using UnityEngine;

public class MaxAngularVelocity : MonoBehaviour
{
    void Start()
    {
        GetComponent<Rigidbody>().maxAngularVelocity = float.PositiveInfinity;
    }
}
