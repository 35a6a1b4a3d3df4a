using UnityEngine;

public class ThrottleReplicator : MonoBehaviour
{
	public float throttle;

	private GAircraft _aircraft;

	void Start()
	{
		_aircraft = GetComponentInParent<GAircraft>();
	}

	void Update()
	{
		throttle = _aircraft.inputThrottle_output;
	}
}
