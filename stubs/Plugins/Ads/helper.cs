// Stand-in for the house ad plugin's holder: it keeps the house ad object.
using UnityEngine;

public class helper : MonoBehaviour
{
	public GameObject vgha;
}
