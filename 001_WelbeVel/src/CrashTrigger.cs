/*
 * Marks any Aircraft entering this trigger as crashed, plays the death sound from the "Visual
 * models" object when that object exists, and reports a death to the achievements manager.
 */
using UnityEngine;

public class CrashTrigger : MonoBehaviour
{
	void OnTriggerEnter(Collider other)
	{
		Aircraft aircraft = other.GetComponentInParent<Aircraft>();
		if (aircraft == null)
			return;

		aircraft.IsCrashed = true;

		if (GameObject.Find("Visual models"))
			GameObject.Find("Visual models").GetComponentInChildren <SoundManager>().Death(true);

		GameObject.Find("AchievementManager").GetComponent<Achievements>().OnDeath();
	}
}
