/*
 * Shows the device accelerometer reading in a Text label twice a second, as three lines: the raw
 * vector, a copy remapped by CenterAngle, and a degree-based copy from CenterAngleCosine.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class AccelerometerLabel : MonoBehaviour
{
	Text label;

	void Start()
	{
		label = GetComponent<Text>();
		StartCoroutine(CheckLoop());
	}

	IEnumerator CheckLoop()
	{
		while (true) {
			CheckInput();
			yield return new WaitForSeconds(0.5f);
		}
	}

	void CheckInput()
	{
		// The sections are positive;negative;zero, so 0.5 prints as "+000.5000" and zero also gets
		// a plus sign.
		string format = "+000.0000;-000.0000;+000.0000";
		Vector3 debug = Input.acceleration;
		label.text = "(" + debug.x.ToString(format) + ", " + debug.y.ToString(format) + ", " + debug.z.ToString(format) + ")";

		Vector3 newDeb = FormatInput(debug);

		label.text += "\n";
		label.text += "(" + newDeb.x.ToString(format) + ", " + newDeb.y.ToString(format) + ", " + newDeb.z.ToString(format) + ")";

		Vector3 cosDeb = FormatInputCosine(debug);
		label.text += "\n";
		label.text += "(" + cosDeb.x.ToString(format) + ", " + cosDeb.y.ToString(format) + ", " + cosDeb.z.ToString(format) + ")";

	}


	Vector3 FormatInput(Vector3 input)
	{
		input.x = CenterAngle(input.x, input.y);
		input.z = CenterAngle(input.z, input.y);
		return input;
	}

	/// <summary>
	/// Clamps to [-1,1], then folds the value outward when y is positive, so results span [-2,2];
	/// for example, xz=0.3 gives 1.7 and xz=-0.3 gives -1.7.
	/// </summary>
	float CenterAngle(float xz, float y)
	{
		xz = Mathf.Clamp(xz, -1f, 1f);
		if (y > 0) {
			if (xz <= 0) {
				xz = -2 - xz;
			} else {
				xz = 2 - xz;
			}
		}
		return xz;
	}

	Vector3 FormatInputCosine(Vector3 input)
	{
		input.x = CenterAngleCosine(input.x, input.y);
		input.z = CenterAngleCosine(input.z, input.y);
		return input;
	}

	/// <summary>
	/// acos turns the clamped value into 0..180 degrees; y&lt;=0 gives 90 minus that, in [-90,90],
	/// while y&gt;0 gives angle+90 up to 90 degrees and angle-270 beyond, so xz=0.5 (60 degrees)
	/// yields 30 or 150.
	/// </summary>
	float CenterAngleCosine(float xz, float y)
	{
		xz = Mathf.Clamp(xz, -1f, 1f);
		xz = Mathf.Acos(xz) * Mathf.Rad2Deg;

		if (y <= 0)
			return 90f - xz;
		
		if (xz <= 90)
			return xz + 90;
		return xz - 270;
	}
}
