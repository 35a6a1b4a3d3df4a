/*
 * Runs the same sequential walk as ConditionWaypoints over a list of BadWaypoints. One entry at a
 * time is active and subscribed; each WaypointReached advances to the next, and IsConditionMet is
 * set once the last is reached. It adds no landmarks and moves no arrow, but still asks the parent
 * Mission to remove the ID built for each reached entry.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class ConditionWaypointsDeath : MissionCondition
{
	public List<BadWaypoints> Waypoints;

	int _currentWaypoint = 0;

	// Landmark
	private static int ConditionCount = 0;
	private int _conditionID;
	private Mission Parent;
	public event Action<LandmarkMessageEvent> OnNext;

	void Start()
	{
		_conditionID = ConditionCount++;
		Parent = transform.GetComponent<Mission>();

		if(Waypoints.Count > 0)
		{
			Waypoints[_currentWaypoint].WaypointReached += OnWaypointReached;
			Waypoints[_currentWaypoint].gameObject.SetActive(true);
		}
		else
		{
			Debug.LogError("Waypoint list empty.");
		}
	}

	void OnWaypointReached()
	{
		Waypoints[_currentWaypoint].WaypointReached -= OnWaypointReached;
		Waypoints[_currentWaypoint].gameObject.SetActive(false);

		if (Parent != null)
		{
			Parent.RemoveLandMark("Waypoint_" + _conditionID + "_" + _currentWaypoint);
		}

		_currentWaypoint++;

		if (_currentWaypoint >= Waypoints.Count)
		{
			IsConditionMet = true;
		}
		else
		{
			Waypoints[_currentWaypoint].WaypointReached += OnWaypointReached;
			Waypoints[_currentWaypoint].gameObject.SetActive(true);

		}
	}
}
