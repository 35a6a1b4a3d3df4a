/*
 * Fades the attached Light from its starting intensity to finalIntensity over duration seconds,
 * after an optional delay during which the light is off. When the fade ends, it destroys the
 * object if autodestruct is set.
 */
using UnityEngine;

[RequireComponent(typeof(Light))]
public class CFX_LightIntensityFade : MonoBehaviour {
	public float duration = 1.0f;
	public float delay;
	public float finalIntensity;
	
	private float baseIntensity;
	public bool autodestruct;
	
	private float lifetime;
	
	void Start () {
		baseIntensity = GetComponent<Light>().intensity;
		if (delay > 0) {
			GetComponent<Light>().enabled = false;
		}
	}
	
	void Update() {
		if (delay > 0) {
			delay -= Time.deltaTime;
			if (delay <= 0) {
				GetComponent<Light>().enabled = true;
			}
		} else {
			// For example, with duration 1 and lifetime 0.5 the intensity is halfway. Because
			// lifetime advances after the lerp, the last value applied is slightly short of
			// finalIntensity.
			if (lifetime / duration < 1) {
				GetComponent<Light>().intensity = Mathf.Lerp(baseIntensity, finalIntensity, lifetime / duration);
				lifetime += Time.deltaTime;
			} else {
				if (autodestruct) {
					Destroy(gameObject);
				}
			}
		}
	}
}
