/*
 * Forwards the slider value to the assigned aircraft's throttle input and lets other code set the
 * slider to full or zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class ThrottleSlider : MonoBehaviour
{
	public GAircraft aircraft;


	Slider slider;

	void Start()
	{
		slider = GetComponent<Slider>();
	}

	public void OnValueChanged(float value)
	{
		aircraft.inputThrottle_output = value;
	}

        /// <summary>
        /// Setting value raises the slider's onValueChanged, so the throttle follows when
        /// OnValueChanged is hooked to that event.
        /// </summary>
        public void SetThrottle(bool mode = true)
        {
            if (mode)
                this.slider.value = 1;
            else
                this.slider.value = 0;
        }
}
