/*
 * Trigger zone that raises CargoReceived, passing itself, when an object with a Cargo component
 * enters, then hides that cargo object.
 */
using UnityEngine;
using System;

public class CargoTrigger : MonoBehaviour
{
	public event Action<CargoTrigger> CargoReceived;
	public int ID;

	void OnTriggerEnter(Collider other)
	{
		OnTriggerEnterPolymorphic(other);
	}

	protected virtual void OnTriggerEnterPolymorphic(Collider other)
	{
		if (other.GetComponent<Cargo>() != null)
		{
			CargoReceived(this);
			other.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Counts a delivery without cargo entering; like the trigger path, it needs a subscribed
	/// handler.
	/// </summary>
	public void RaiseEvent()
	{
		CargoReceived(this);
	}
}
