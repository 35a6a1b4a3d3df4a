/*
 * Tracks whether a non-trigger collider is inside this object's trigger volume and exposes it as
 * IsGrounded; enabling the component resets it to false.
 */
using UnityEngine;

public class GroundDetection : MonoBehaviour
{
	[SerializeField]
    private bool _grounded = false;

	public bool IsGrounded
	{
		get { return _grounded; }
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.isTrigger)
		{
			return;
		}

		_grounded = true;
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.isTrigger)
		{
			return;
		}

		_grounded = false;
	}

	private void OnEnable()
	{
		_grounded = false;
	}
}
