/*
 * On each physics step, turns device tilt into helicopter yaw and pitch: tilt angles in degrees
 * are clamped to ±60 and scaled to [-1,1]. Calibrate makes the current pitch pose the zero point
 * and enables the component.
 */
using UnityEngine;

[RequireComponent(typeof(HelicopterDynamics))]
public class TiltControls : MonoBehaviour
{
	const float _hardLimit = 60f;
	HelicopterDynamics _helicopter;
	float _xSpeed, _zySpeed;

	Vector2 _offsetZY = new Vector2(-0.5f,0.5f);
	void Start()
	{
		_helicopter = GetComponent<HelicopterDynamics>();		
	}

	void FixedUpdate()
	{
		Vector3 inputs = Input.acceleration;
		float xInput = ProcessHorizontalTurn(inputs.x);
		float zyInput = ProcessVerticalTurn(inputs.z, inputs.y);

		xInput = Mathf.Clamp(xInput, -_hardLimit, _hardLimit);
		xInput /= _hardLimit;

		zyInput = Mathf.Clamp(zyInput, -_hardLimit, _hardLimit);
		zyInput /= _hardLimit;

		_helicopter.Yaw = xInput;
		_helicopter.Pitch = zyInput;
	}

	float ProcessHorizontalTurn(float x)
	{
		x = Mathf.Clamp(x, -1f, 1f);
		// 90 minus acos gives the tilt angle; x=0.5 gives 30 degrees, which becomes a yaw of 0.5.
		x = Mathf.Acos(x) * Mathf.Rad2Deg;

		return 90f - x;
	}

	float ProcessVerticalTurn(float z, float y)
	{
		// Vector2.Angle is unsigned, so this yields -90 to 90; a reading perpendicular to
		// _offsetZY gives 0.
		float deltaAngle = Vector2.Angle(_offsetZY, new Vector2(z, y));
		deltaAngle -= 90f;

		return deltaAngle;
	}

	public void Calibrate()
	{
		Vector3 imputz = Input.acceleration;
		// (y, -z) is the current (z, y) reading turned by 90 degrees, so the pitch reads 0 right
		// after calibration.
		_offsetZY = new Vector2( imputz.y, -imputz.z );
		this.enabled = true;
	}
}
