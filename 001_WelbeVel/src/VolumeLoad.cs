/*
 * Sets this object's slider from the saved "Music" or "Sound" volume, chosen by the object's name,
 * with a default of 1.
 */
using UnityEngine;

public class VolumeLoad : MonoBehaviour {
	public AudioSource _audioSource;

	// Use this for initialization
	void Start () {
		if(transform.name == "Music slider")
			GetComponent<UnityEngine.UI.Slider>().value = PlayerPrefs.GetFloat("Music", 1f);
		if(transform.name == "Sound slider")
			GetComponent<UnityEngine.UI.Slider>().value = PlayerPrefs.GetFloat("Sound",1f);
	}
}
