/*
 * Activates the plane object at the GameManager's CurrentPlane index when the scene starts.
 */
using UnityEngine;

public class PlaneSelector : MonoBehaviour
{
	public GameObject[] _planes;

	void Start()
	{
		GameManager gameManager = FindObjectOfType<GameManager>();
		
		_planes[gameManager.CurrentPlane].SetActive(true);
	}
}
