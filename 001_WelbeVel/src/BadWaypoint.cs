using UnityEngine;

public class BadWaypoint : MonoBehaviour {

    /// <summary>
    /// Raise an event if a trigger is entered
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        if (transform.parent.GetComponent<BadWaypoints>())
        {
            transform.parent.GetComponent<BadWaypoints>().OnTriggerEnter(other);
        }
        else
        {
            transform.parent.GetComponent<BadWaypoint>().OnTriggerEnter(other);
        }
       
    }
}
