/*
 * Switches a vehicle between car and plane modes with a timed sequence. After a 0.1 second delay,
 * Start caches each model's Animator and applies the car or plane setup for the current mode.
 * SwitchStart plays the Move animations, and the TransitionTime coroutine flips planeMode halfway
 * through transitionTime and then finishes the object swaps. canSwitch blocks a second request
 * until the sequence releases it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ModeTransition : MonoBehaviour
{
    private bool planeMode = false;

    public GameObject carLeft;
    public GameObject carRight;
    public GameObject planeLeft;
    public GameObject planeRight;

    public GameObject[] models;
    private Animator[] animator;

    public GAircraft gAircraft;
    public Aircraft aircraft;
    public CrashDetector crashDetector;
    public CarControl carScript;

    public AudioSource audioSource;

    public COM com;

    public float transitionTime = 1;

    public GameObject[] planeObjects;
    public GameObject[] carObjects;

	public ThrottleSlider throttleSlider;

	public bool canSwitch = true;

	[HideInInspector]
    public bool start = true;

	private IEnumerator Start()
    {
        // Until this delay ends, the animator array is null, and SwitchStart and SwitchMiddle
        // iterate it.
        yield return new WaitForSeconds(0.1f);

        animator = new Animator[models.Length];

        for (int i = 0; i < models.Length; i++)
        {
            animator[i] = models[i].GetComponent<Animator>();
        }

		carLeft.SetActive(!planeMode);
		carRight.SetActive(!planeMode);
		planeLeft.SetActive(planeMode);
		planeRight.SetActive(planeMode);

		com.SetCom();
		carScript.enabled = !planeMode;

		foreach (GameObject thing in planeObjects)
		{
			thing.SetActive(planeMode);
		}
		foreach (GameObject thing in carObjects)
		{
			thing.SetActive(!planeMode);
		}
    }


    public void SwitchStart()
    {
		if (canSwitch)
		{
			canSwitch = false;

			// Going from car to plane, the plane objects appear and the car objects hide at the
			// start; going from plane to car, that swap waits for SwitchEnd. Either way the plane
			// parts show during the animation.
			if (!planeMode)
			{
				foreach (GameObject thing in planeObjects)
				{
					thing.SetActive(!planeMode);
				}
				foreach (GameObject thing in carObjects)
				{
					thing.SetActive(planeMode);
				}
			}

			// models needs at least seven entries, and models[6] needs an Animator that is enabled
			// only for the transition.
			models[6].GetComponent<Animator>().enabled = true;
			
			foreach (Animator item in animator)
			{
				item.SetBool("Move", true);
			}

			StartCoroutine(TransitionTime());
		}
    }

    private IEnumerator TransitionTime()
    {
        // Example: transitionTime 1 runs SwitchMiddle at 0.5 s, SwitchEnd at 1 s and SwitchLast at
        // 1.25 s.
        yield return new WaitForSeconds(transitionTime * 0.5f);
    
        SwitchMiddle();
        yield return new WaitForSeconds(transitionTime * 0.5f);

        SwitchEnd();
        yield return new WaitForSeconds(0.25f);
        
        SwitchLast();
    }

    void SwitchMiddle()
    {
        // At the midpoint the mode flips, the wheel objects swap, the Move flags reset, com.SetCom
        // runs again and the car controller follows the new mode.
        planeMode = !planeMode;

        carLeft.SetActive(!planeMode);
        carRight.SetActive(!planeMode);
        planeLeft.SetActive(planeMode);
        planeRight.SetActive(planeMode);

        foreach (Animator item in animator)
        {
            item.SetBool("Move", false);
        }

        com.SetCom();
        carScript.enabled = !planeMode;
        
        start = true;
    }

    void SwitchEnd()
    {
		if (!planeMode)
		{
			foreach (GameObject thing in planeObjects)
			{
				thing.SetActive(planeMode);
			}
			foreach (GameObject thing in carObjects)
			{
				thing.SetActive(!planeMode);
			}
		}
		
		// Switching is allowed again from here, and SwitchLast sets it again after disabling the
		// models[6] Animator.
		canSwitch = true;
    }

    void SwitchLast()
    {
        models[6].GetComponent<Animator>().enabled = false;
		canSwitch = true;
	}
}
