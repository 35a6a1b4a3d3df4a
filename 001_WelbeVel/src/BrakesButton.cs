/*
 * Sets full brakes on both the Aircraft and the BrakeController while the button is held, and sets
 * both to zero on release.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BrakesButton : MonoBehaviour
{
	public Aircraft _aircraft;

	[SerializeField]
	private BrakeController _brakeController;

	public void OnButtonPressed()
	{
		_aircraft.Brakes = 1;	
		_brakeController.SetBrakeInput(1f);
	}

	public void OnButtonReleased()
	{
		_aircraft.Brakes = 0;
		_brakeController.SetBrakeInput(0f);
	}
}
