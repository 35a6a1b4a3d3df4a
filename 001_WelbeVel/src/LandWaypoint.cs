/*
 * Waypoint that counts as reached only once an entering aircraft slows below 5 units per second
 * inside it; the event and the notification sound then come from the next Update.
 */
using UnityEngine;

public class LandWaypoint : MissionWaypoint
{	
	Rigidbody _rigidbody;
	bool _pleaseUnityDontCrash;

	float _speedThreshold = 5f;
	float _sqrSpeedThreshold;

	void Start()
	{
		_sqrSpeedThreshold = _speedThreshold * _speedThreshold;
	}

	void OnTriggerStay(Collider other)
	{
		if (_rigidbody != null)
		{
			float sqrSpeed = _rigidbody.velocity.sqrMagnitude;
			if (sqrSpeed < _sqrSpeedThreshold)
			{
				// Clearing the body stops further checks, so the event fires once per entry; a
				// velocity of (3,0,4) has a square of 25, which is not below 25, so it does not
				// count.
				_rigidbody = null;
				_pleaseUnityDontCrash = true;
			}
		}
	}

	void Update()
	{
		if (_pleaseUnityDontCrash)
		{
			_pleaseUnityDontCrash = false;
			RaiseEvent();
			GameObject.Find("NotificationWaypoint").GetComponent<AudioSource>().Play();
		}
	}

	protected override void OnTriggerEnterPolymorphic(Collider other)
	{
		Aircraft aircraft = other.GetComponentInParent<Aircraft>();
		if (aircraft != null)
		{
			_rigidbody = aircraft.GetComponent<Rigidbody>();
		}
	}
}
