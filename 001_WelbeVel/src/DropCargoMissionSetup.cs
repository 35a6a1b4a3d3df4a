/*
 * Activates the assigned cargo object one second after the scene starts, if one is set.
 */
using UnityEngine;
using System.Collections;

public class DropCargoMissionSetup : MonoBehaviour
{
	public GameObject _cargo;

	IEnumerator Start()
	{
		yield return new WaitForSeconds(1);

		if (_cargo != null)
		{
			_cargo.SetActive(true);
		}

	}
}
