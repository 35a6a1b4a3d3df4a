/*
 * Guides the player through Waypoints in list order. Only the current waypoint is active and
 * subscribed; reaching it deactivates it and moves on, and IsConditionMet is set after the last
 * one. Each step also asks the Mission on the same object to add or remove a checkpoint landmark,
 * and moves the scene's "ArrowPointer" object onto the current waypoint.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class ConditionWaypoints : MissionCondition
{
	public List<MissionWaypoint> Waypoints;

	int _currentWaypoint = 0;

	// Landmark
	private static int ConditionCount = 0;
	private int _conditionID;
	private Mission Parent;

	//Arrow
	Transform arrowPointer;
	public event Action<LandmarkMessageEvent> OnNext;

	void Start()
	{
		_conditionID = ConditionCount++;
		Parent = transform.GetComponent<Mission>();

		if(Waypoints.Count > 0)
		{
			Waypoints[_currentWaypoint].WaypointReached += OnWaypointReached;
			Waypoints[_currentWaypoint].gameObject.SetActive(true);

			if (Parent != null)
			{
				Parent.AddLandMark("Waypoint_" + _conditionID + "_" + _currentWaypoint, Waypoints[_currentWaypoint].transform.position, MissionType.CheckPoint);
			}
		}
		else
		{
			Debug.LogError("Waypoint list empty.");
		}

		arrowPointer = GameObject.Find ("ArrowPointer").transform;
		arrowPointer.position = Waypoints [_currentWaypoint].transform.position;

		Waypoints [_currentWaypoint].gameObject.SetActive (true);
	}

	void OnWaypointReached()
	{
		// Unsubscribing before advancing keeps this handler attached to the current waypoint only.
		Waypoints[_currentWaypoint].WaypointReached -= OnWaypointReached;
		Waypoints[_currentWaypoint].gameObject.SetActive(false);

		if (Parent != null)
		{
			Parent.RemoveLandMark("Waypoint_" + _conditionID + "_" + _currentWaypoint);
		}

		_currentWaypoint++;

		// With three waypoints, reaching index 2 moves the index to 3, which equals Count, so the
		// condition is met and the arrow stays where it was.
		if (_currentWaypoint >= Waypoints.Count)
		{
			IsConditionMet = true;
		}
		else
		{
			Waypoints[_currentWaypoint].WaypointReached += OnWaypointReached;
			Waypoints[_currentWaypoint].gameObject.SetActive(true);
			if (Parent != null)
			{
				Parent.AddLandMark("Waypoint_" + _conditionID + "_" + _currentWaypoint, Waypoints[_currentWaypoint].transform.position, MissionType.CheckPoint);
			}

		}
			
		if (_currentWaypoint < Waypoints.Count)
			arrowPointer.position = Waypoints [_currentWaypoint].transform.position;
	}
}
