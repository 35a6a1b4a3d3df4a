/*
 * Forces the vehicle into flying mode on startup. After a short wait it clears
 * modeTransition.start and swaps the car-side objects for the plane-side ones. It then waits
 * again, calls SwitchStart and disables itself.
 */
using System.Collections;
using UnityEngine;

public class StartInFlyingMode : MonoBehaviour
{
    /// <summary>
    /// Modes to fly
    /// </summary>
    public ModeTransition modeTransition;
    public GameObject driveMode;
    public GameObject carLeft;
    public GameObject carRight;
    public GameObject planeLeft;
    public GameObject planeRight;

    /// <summary>
    /// This script starts in flying mode
    /// </summary>
    IEnumerator Start()
    {
        // WaitForSeconds resumes on a later frame, after the other Start methods that ran in the
        // same frame.
        yield return new WaitForSeconds(0.01f);
        modeTransition.start = false;
        carLeft.SetActive(false);
        carRight.SetActive(false);
        planeLeft.SetActive(true);
        planeRight.SetActive(true);
        yield return new WaitForSeconds(0.11f);
        modeTransition.SwitchStart();
        this.enabled = false;
    }
}
