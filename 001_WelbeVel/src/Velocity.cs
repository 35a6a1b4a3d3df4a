using UnityEngine;

public class Velocity : MonoBehaviour
{
	private Vector3 _lastPosition;
	private Vector3 _velocity;

	void Start()
	{
		_lastPosition = transform.position;
	}

	void FixedUpdate()
	{
		if (Time.fixedDeltaTime == 0)
			return;

		_velocity = (transform.position - _lastPosition) / Time.fixedDeltaTime;
		_lastPosition = transform.position;
	}

	// The car keeps the helicopter's momentum.
	public void SetVelocity()
	{
		GetComponent<Rigidbody>().velocity = _velocity;
	}
}
