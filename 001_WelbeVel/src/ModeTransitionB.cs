/*
 * Switches one Rigidbody between car and helicopter modes. After 0.1 s, Start caches the model
 * Animators and applies the current planeMode. SwitchStart starts the Move animations and the
 * rotor spin-up or spin-down, then runs TransitionTime, whose midpoint call flips planeMode and
 * swaps the active controllers and physics settings. While soundChange is set, Update cross-fades
 * the car and helicopter AudioSources. canSwitch blocks overlapping requests until SwitchEnd.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class ModeTransitionB : MonoBehaviour
{
	public bool planeMode = false;

	public GameObject carLeft;
	public GameObject carRight;
	public GameObject planeLeft;
	public GameObject planeRight;

	public GameObject[] planeObjects;
	public GameObject[] carObjects;

	public GameObject[] models;
	private Animator[] animator;

	public Rigidbody rb;

	public Rotor[] rotors;

	public GAircraft gAircraft;
	public Aircraft aircraft;
	public HelicopterDynamics helicopterDynamics;
	public CarControl carScript;

	public COM com;

	public Velocity velocity;

	public float transitionTime = 1;

	public bool canSwitch = true;
	private bool soundChange;
	private bool toHeli;

	private float posDrag, rotDrag;

	public AudioSource carSound;
	public AudioSource heliSound;

	private float pitch;

	private IEnumerator Start()
	{
		yield return new WaitForSeconds(0.1f);

		animator = new Animator[models.Length];

		for (int i = 0; i < models.Length; i++)
		{
			animator[i] = models[i].GetComponent<Animator>();
		}

		gAircraft.enabled = planeMode;
		helicopterDynamics.enabled = planeMode;

		com.enabled = !planeMode;
		carScript.enabled = !planeMode;

		// Drag values are captured once from the Rigidbody's starting settings so helicopter mode
		// can restore them; car mode sets both to zero.
		posDrag = rb.drag;
		rotDrag = rb.angularDrag;

		if (planeMode)
		{
			// Helicopter mode turns gravity off and uses the stored drag; car mode turns gravity
			// on with no drag.
			rb.useGravity = false;
			rb.drag = posDrag;
			rb.angularDrag = rotDrag;
		}
		else
		{
			rb.useGravity = true;
			rb.drag = 0;
			rb.angularDrag = 0;
		}

		foreach (GameObject thing in planeObjects)
		{
			thing.SetActive(planeMode);
		}
		foreach (GameObject thing in carObjects)
		{
			thing.SetActive(!planeMode);
		}

		com.SetCom();
	}

	public void SwitchStart()
	{
		if (canSwitch)
		{
			soundChange = true;
			// toHeli records the direction before planeMode flips, so the audio fade in Update
			// keeps that direction through the whole switch.
			toHeli = !planeMode;

			canSwitch = false;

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

			foreach (Animator item in animator)
			{
				item.SetBool("Move", true);
			}

			foreach (Rotor item in rotors)
			{
				// Rotors spin up when leaving car mode and spin down when leaving helicopter mode.
				item.isOn = !planeMode;
			}

			StartCoroutine(TransitionTime());
		}
	}

	private IEnumerator TransitionTime()
	{
		yield return new WaitForSeconds(transitionTime * 0.5f);

		SwitchMiddle();
		yield return new WaitForSeconds(transitionTime * 0.5f);

		SwitchEnd();
		yield return new WaitForSeconds(0.25f);

		SwitchLast();
	}

	void SwitchMiddle()
	{
		planeMode = !planeMode;
		

		foreach (Animator item in animator)
		{
			item.SetBool("Move", false);
		}

		gAircraft.enabled = planeMode;
		helicopterDynamics.enabled = planeMode;

		com.enabled = !planeMode;
		carScript.enabled = !planeMode;

		if (planeMode)
		{
			rb.useGravity = false;
			rb.drag = posDrag;
			rb.angularDrag = rotDrag;
		}
		else
		{
			rb.useGravity = true;
			rb.drag = 0;
			rb.angularDrag = 0;
		}

		// The model's world angles move onto _stabilizer and its local angles are zeroed, so it
		// looks the same while HelicopterDynamics starts or stops driving it.
		Vector3 angles = helicopterDynamics._helicopter.eulerAngles;

		helicopterDynamics._helicopter.localEulerAngles = Vector3.zero;
		helicopterDynamics._stabilizer.eulerAngles = angles;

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

		if (!planeMode)
		{
			// Only the switch back to car mode calls SetVelocity, after gravity and drag have
			// changed.
			velocity.SetVelocity();
		}
	}

	void SwitchEnd()
	{
		
		canSwitch = true;
	}

	void SwitchLast()
	{
		canSwitch = true;
		// com.SetCom runs last, after the controllers and drag have changed.
		com.SetCom();
	}

	private void Update()
	{
		if (soundChange)
		{
			if (toHeli)
			{
				// Fading to helicopter moves pitch and volume by one unit per second, clamped at 1
				// and 0. soundChange clears once the car sound reaches pitch 0, about one second
				// from car pitch 1.
				if (heliSound.pitch < 1)
				{
					heliSound.pitch += Time.deltaTime;
					heliSound.volume += Time.deltaTime;

					if (heliSound.pitch >= 1)
					{
						heliSound.pitch = 1;
						heliSound.volume = 1;
					}
				}

				if (carSound.pitch > 0)
				{
					carSound.pitch -= Time.deltaTime;
					carSound.volume -= Time.deltaTime;

					if (carSound.pitch <= 0)
					{
						carSound.pitch = 0;
						carSound.volume = 0;

						soundChange = false;
					}
				}
			}
			else
			{
				if (carSound.pitch < 1)
				{
					carSound.pitch += Time.deltaTime;
					carSound.volume += Time.deltaTime;

					heliSound.pitch -= Time.deltaTime;
					heliSound.volume -= Time.deltaTime;

					// Fading to car stops early: once car pitch reaches 0.8 both sources snap to
					// their final values, so from heli 1 and car 0 it takes about 0.8 s.
					if (carSound.pitch >= 0.8)
					{
						carSound.pitch = 1;
						carSound.volume = 1;

						heliSound.pitch = 0;
						heliSound.volume = 0;

						soundChange = false;
					}
				}
			}
		}
	}
}
