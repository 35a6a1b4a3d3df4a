using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public AudioSource _audioSource;
	public AudioClip _crash;
	public AudioClip _missionFailed;

	public void Death(bool crashed)
	{
		_audioSource.PlayOneShot(crashed ? _crash : _missionFailed);
	}
}
