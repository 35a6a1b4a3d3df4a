using UnityEngine;
using System;

public class BadWaypoints : MonoBehaviour {

    /// <summary>
    /// Trigger
    /// </summary>
    public event Action WaypointReached;

    /// <summary>
    /// When a trigger is entered
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        OnTriggerEnterPolymorphic(other);
    }

    /// <summary>
    /// Raise an event when the waypoint is reached
    /// </summary>
    /// <param name="other"></param>
    protected virtual void OnTriggerEnterPolymorphic(Collider other)
    {
		if(other.GetComponentInParent<Aircraft>() != null)
        {
            WaypointReached();
            GameObject.Find("NotificationWaypoint").GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// Raises the event
    /// </summary>
    protected void RaiseEvent()
    {
        WaypointReached();
    }
}
