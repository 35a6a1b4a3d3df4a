/*
 * Scales a RectTransform's size back and forth between minPulse and maxPulse times the size read
 * in Start, every LateUpdate while time is not paused.
 */
using UnityEngine;
using UnityEngine.UI;

public class HouseAdPulsade : MonoBehaviour
{
    public float maxPulse = 1.05f;
    public float minPulse = 0.95f;
    public float pulseSpeed = 1;

    Vector2 originalDimension;
    bool dir = false;

    RectTransform button;

    float pulse = 1;

    // Use this for initialization
    void Start()
    {
        button = this.GetComponent(typeof(RectTransform)) as RectTransform;
        originalDimension = button.sizeDelta;
    }

    // Update is called once per frame
    void LateUpdate()
    {
        if (Time.timeScale != 0)
        {
            if (dir == true)
            {
                // deltaTime already includes timeScale, so dividing by it makes the pulse follow
                // real time; one sweep from min to max takes 1/pulseSpeed seconds.
                pulse += Time.deltaTime * ((maxPulse - minPulse) * pulseSpeed / Time.timeScale);
                if (pulse > maxPulse)
                {
                    // An overshoot is reflected back: with max 1.05, a pulse of 1.06 becomes 1.04
                    // and the direction flips.
                    pulse = maxPulse - (pulse - maxPulse);
                    dir = false;
                }
            }
            else
            {
                pulse -= Time.deltaTime * ((maxPulse - minPulse) * pulseSpeed / Time.timeScale);
                if (pulse < minPulse)
                {
                    pulse = minPulse + (minPulse - pulse);
                    dir = true;
                }
            }

            button.sizeDelta = new Vector2(originalDimension.x * pulse, originalDimension.y * pulse);
        }
    }
}
