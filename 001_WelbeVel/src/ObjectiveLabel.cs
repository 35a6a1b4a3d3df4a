/*
 * Fills this Text with the current mission's description once, at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectiveLabel : MonoBehaviour
{
	void Start()
	{
		GameManager gameManager = FindObjectOfType<GameManager>();
		GetComponent<Text>().text = gameManager.CurrentMissionInfo._description;
	}
}
