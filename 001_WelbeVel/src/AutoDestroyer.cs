/*
 * Ten seconds after being enabled, raises the CargoReceived event of the CargoTrigger on the
 * scene's CrashTrigger object; disabling before then cancels the timer.
 */
using UnityEngine;
using System.Collections;

public class AutoDestroyer : MonoBehaviour
{
	const float _time = 10f;

	void OnEnable()
	{
		// The coroutine is started by name so that StopCoroutine with the same name in OnDisable
		// can stop it.
		StartCoroutine("SelfDestruct");
	}

	void OnDisable()
	{
		StopCoroutine("SelfDestruct");
	}

	IEnumerator SelfDestruct()
	{
		yield return new WaitForSeconds(_time);
		FindObjectOfType<CrashTrigger>().GetComponent<CargoTrigger>().RaiseEvent();
	}
}
