/*
 * Closes the running player when Quit is called, and the Unity editor ignores it.
 */
using UnityEngine;

public class QuitGame : MonoBehaviour {

	public void Quit() 
	{
		Application.Quit ();
	}
}
