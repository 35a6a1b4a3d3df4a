/*
 * Applies the three fields to the WheelCollider's vehicle substep settings in Start and again
 * whenever the component is enabled.
 */
using UnityEngine;

public class Jitter : MonoBehaviour
{
    public float speedThreshold = 5;
    public int stepsBelowThreshold = 12;
    public int stepsAboveThreshold = 15;

    void Start()
    {
        GetComponent<WheelCollider>().ConfigureVehicleSubsteps(speedThreshold, stepsBelowThreshold, stepsAboveThreshold);
    }

    private void OnEnable()
    {
        Start();
    }
}
