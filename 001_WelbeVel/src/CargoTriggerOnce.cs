/*
 * On cargo entry, raises the event and deactivates this trigger instead of the cargo, so it fires
 * only once.
 */
using UnityEngine;

public class CargoTriggerOnce : CargoTrigger
{
	protected override void OnTriggerEnterPolymorphic (Collider other)
	{
		if (other.GetComponent<Cargo>() != null)
		{
			RaiseEvent();
			this.gameObject.SetActive(false);
		}
	}
}
