/*
 * Trigger point that, in this base form, raises WaypointReached and plays the
 * "NotificationWaypoint" sound whenever any collider enters; subclasses override the entry step
 * and call RaiseEvent.
 */
using UnityEngine;
using System;

public class MissionWaypoint : MonoBehaviour
{
	public event Action WaypointReached;

	public void OnTriggerEnter(Collider other)
	{
		OnTriggerEnterPolymorphic(other);
	}

	protected virtual void OnTriggerEnterPolymorphic(Collider other)
	{
		WaypointReached();
		GameObject.Find("NotificationWaypoint").GetComponent<AudioSource>().Play();
	}

	protected void RaiseEvent()
	{
		WaypointReached();
	}
}
