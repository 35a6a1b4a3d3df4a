/*
 * Restores the slider value by object name as VolumeLoad does. It also applies the saved volume to
 * _audioSource, and OnValueChanged sets and saves the volume.
 */
using UnityEngine;
using UnityEngine.UI;
public class VolumeSlider : MonoBehaviour {
	public AudioSource _audioSource;

	// Use this for initialization
	void Start () {

		if(transform.name == "Music slider")
			GetComponent<UnityEngine.UI.Slider>().value = PlayerPrefs.GetFloat("Music", 1f);
		
		if(transform.name == "Sound slider")
			GetComponent<UnityEngine.UI.Slider>().value = PlayerPrefs.GetFloat("Sound",1f);


		// The key is the audio source's name, so a source named "Music" reads the same key that
		// OnValueChanged writes.
		_audioSource.volume = PlayerPrefs.GetFloat(_audioSource.name, 1f);
	}
	
	public void OnValueChanged(float volume) {
		_audioSource.volume = volume;
		// The value is saved only when the source is named "Sound" or "Music"; any other name
		// changes the volume without saving it.
		if(_audioSource.name == "Sound")
			PlayerPrefs.SetFloat("Sound", volume);
		if(_audioSource.name == "Music")
			PlayerPrefs.SetFloat("Music",volume);
	}
	
}
