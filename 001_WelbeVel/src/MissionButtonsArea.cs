using UnityEngine;
using UnityEngine.UI;

public class MissionButtonsArea : MonoBehaviour
{
	public Button[] _buttons;

	// A plane bought in the menu unlocks the buttons at once.
	void Update()
	{
		UpdateButtons();
	}

	public void UpdateButtons()
	{
		GameManager gameManager = FindObjectOfType<GameManager>();
		bool unlocked = gameManager.GetProgress().IsPlaneUnlocked(gameManager.CurrentPlane);
		foreach (Button button in _buttons)
		{
			button.interactable = unlocked;
		}
	}
}
