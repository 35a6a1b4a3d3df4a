using UnityEngine;

public class Aircraft : MonoBehaviour
{
	public float Elevator;
	public float Ailerons;
	public float Rudder;
	public float Brakes;

	private bool _isCrashed;

	public bool IsCrashed
	{
		get { return _isCrashed; }
		set { _isCrashed = value; }
	}

	public bool IsGrounded
	{
		get { return GetComponentInChildren<GroundDetection>().IsGrounded; }
	}

	// The flight model's inputs: the HUD sets these names and the animations read the flight model's.
	public float Throttle
	{
		get { return GetComponent<GAircraft>().inputThrottle_output; }
		set { GetComponent<GAircraft>().inputThrottle_output = value; }
	}

	public float LandingGears
	{
		get { return GetComponent<GAircraft>().inputGears_output; }
		set { GetComponent<GAircraft>().inputGears_output = value; }
	}
}
