/*
 * Shows the water drop button as soon as this component starts.
 */
using UnityEngine;

public class FirefightMissionSetup : MonoBehaviour
{
	public GameObject _waterDropButton;

	void Start()
	{
		_waterDropButton.SetActive(true);
	}
}
