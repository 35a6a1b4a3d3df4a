/*
 * Activates the mission object at the GameManager's CurrentMission index when the scene starts,
 * skipping a null slot; MissionMeta pairs an icon with a background colour.
 */
using UnityEngine;

[System.Serializable]
public class MissionMeta
{
	public Sprite Icon;
	public Color BG;
}

public class MissionManager : MonoBehaviour
{
	public GameObject[] _missions;

	public MissionMeta[] Meta;
	void Start()
	{
		GameManager gameManager = FindObjectOfType<GameManager>();

		GameObject mission = _missions[gameManager.CurrentMission];

		if (mission != null)
		{
			mission.SetActive(true);
		}
	}
}
