/*
 * Shows the tracked plane's speed in knots, measured each physics step as the distance moved since
 * the last step divided by the step time.
 */
using UnityEngine;
using UnityEngine.UI;

public class Speedometer : MonoBehaviour {
	private const float _mpsToKnots = 1.9438444f;
	private const string _format = "000 knots";

	public Transform _player;  // Plane's Transform
	
	private Text _label;

	// Speed measurements
	private float _speed;  // m/s
	private Vector3 _lastposition = Vector3.zero;
	private Vector3 _displacement = Vector3.zero;

	void Start () {
		_label = GetComponent<Text>();
		_lastposition = _player.position;
	}

	void FixedUpdate () {
		// Compute speed
		_displacement = _player.position - _lastposition;
		// Example: 0.5 m in a 0.02 s step gives 25 m/s, shown as "049 knots".
		_speed = _displacement.magnitude / Time.deltaTime;

		// Setup speedometer's label
		_speed *= _mpsToKnots;
		_label.text = _speed.ToString(_format);
		_lastposition = _player.position;
	}
}
