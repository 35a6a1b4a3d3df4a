/*
 * Sets this GameObject's active state from startActive in Start, and Switch toggles it.
 */
using UnityEngine;

public class PoliceLight : MonoBehaviour
{
	public bool startActive;

	void Start () {
		gameObject.SetActive(startActive);
	}
	
	public void Switch()
    {
        gameObject.SetActive(!gameObject.activeSelf);
        Debug.Log("kut");
    }
}
