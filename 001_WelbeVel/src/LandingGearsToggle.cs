/*
 * Applies the landing gear toggle to the Aircraft, lights the highlight while the gears are down,
 * and passes each change to OnStateChanged listeners. If the gears stay down in flight while the
 * toggle is interactable, the highlight starts flashing after two seconds. Leaving that state
 * stops the flashing and sets the highlight back to the toggle's value.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;

public class LandingGearsToggle : MonoBehaviour
{
	[SerializeField]
	private Aircraft _aircraft;
	[SerializeField]
	private GameObject _highlight;

	private bool isDown = true;
	private Toggle _toggle;
	private IEnumerator _blinkCoroutine;

	public event Action<bool> OnStateChanged;

	const float _blinkStart = 2.0f;
	const float _blinkDuration = 0.5f;

	bool _blinking = false;

	void Start()
	{
		_toggle = GetComponent<Toggle>();
	}

	public void ToggleLandingGears(bool toggle)
	{
		if (toggle)
		{
			_aircraft.LandingGears = 1;
			_highlight.SetActive(true);
		}
		else
		{
			_aircraft.LandingGears = 0;
			_highlight.SetActive(false);
		}
		StateChanged(toggle);
	}

	private void StateChanged(bool state)
	{
		if (OnStateChanged != null)
		{
			OnStateChanged(state);
		}
	}

	void Update()
	{
		if (_toggle.isOn && _toggle.interactable && !_aircraft.IsGrounded)
		{
			if (!_blinking)
			{
				// The flag keeps Update from starting a second coroutine on later frames.
				_blinking = true;
				_blinkCoroutine = Blink();
				StartCoroutine(_blinkCoroutine);
			}
		}
		else
		{
			if (_blinking)
			{
				_blinking = false;
				StopCoroutine(_blinkCoroutine);
				_highlight.SetActive(_toggle.isOn);
			}
		}
	}

	IEnumerator Blink()
	{
		yield return new WaitForSeconds(_blinkStart);
		while (true)
		{
			// Flips every half second, so one on-off cycle lasts one second.
			yield return new WaitForSeconds(_blinkDuration);
			_highlight.SetActive(!_highlight.activeSelf);
		}
	}
}
