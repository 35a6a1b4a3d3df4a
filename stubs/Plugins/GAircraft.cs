// Stand-in for the flight model package: it flies nothing, it holds the two inputs the game sets and reads.
using UnityEngine;

public class GAircraft : MonoBehaviour
{
	public float inputThrottle_output;
	public float inputGears_output;
}
