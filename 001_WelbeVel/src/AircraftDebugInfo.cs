/*
 * Rewrites a Text label every frame with the assigned Aircraft's six control values (elevator,
 * ailerons, rudder, throttle, brakes and landing gears), each signed and with three decimals.
 */
using UnityEngine;
using UnityEngine.UI;

public class AircraftDebugInfo : MonoBehaviour
{
	const string _format = "+000.000;-000.000;+000.000";
	public Aircraft _aircraft;
	Text _label;

	void Start()
	{
		_label = GetComponent<Text>();
	}

	void Update()
	{
		_label.text = "Elevator = " + _aircraft.Elevator.ToString(_format) +
		"\nAilerons = " + _aircraft.Ailerons.ToString(_format) +
		"\nRudder = " + _aircraft.Rudder.ToString(_format) +
		"\nThrottle = " + _aircraft.Throttle.ToString(_format) +
		"\nBrakes = " + _aircraft.Brakes.ToString(_format) +
		"\nGears = " + _aircraft.LandingGears.ToString(_format);	
	}
}
