/*
 * Spins every propellor about its local Z axis each frame, using the throttle from a
 * ThrottleReplicator on the same object.
 */
using UnityEngine;

public class PropellorAnimation : MonoBehaviour
{
	public GameObject[] propellors;

	private float throttle;
    private ThrottleReplicator throttleReplicator;

	void Start () {
        throttleReplicator = GetComponent<ThrottleReplicator>();
    }
	
	void Update ()
    {
        throttle = throttleReplicator.throttle;
        
        foreach (GameObject part in propellors)
        {
            // The rate is 1000 degrees per second at idle plus 2000 per unit of throttle; for
            // example, throttle 0.5 gives 2000 degrees per second.
            part.transform.localEulerAngles = new Vector3(part.transform.localEulerAngles.x, part.transform.localEulerAngles.y, part.transform.localEulerAngles.z + throttle * Time.deltaTime * 2000 + 1000 * Time.deltaTime);
        }		
	}
}
