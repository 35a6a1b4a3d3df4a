/*
 * Copies the assigned Aircraft's IsCrashed flag into IsConditionMet every frame; with no aircraft,
 * it logs an error and disables itself.
 */
using UnityEngine;

public class ConditionCrash : MissionCondition
{
	public Aircraft _aircraft;

	void Start()
	{
		if (_aircraft == null)
		{
			Debug.LogError("No aircraft");
			enabled = false;
		}
	}

	void Update ()
	{
		IsConditionMet = _aircraft.IsCrashed;
	}
}
