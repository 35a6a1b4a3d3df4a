/*
 * Hides this object once any collider belonging to an Aircraft hierarchy enters its trigger.
 */
using UnityEngine;

public class CargoDissapear : MonoBehaviour
{
	void OnTriggerEnter(Collider other)
	{
		if (other.GetComponentInParent<Aircraft>() == null)
			return;

		this.gameObject.SetActive(false);
	}
}
