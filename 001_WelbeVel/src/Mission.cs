/*
 * Runs one mission. On enable, it places the player at the spawn point and hooks each
 * MissionCondition on this object to the win, lose or secondary handler that matches its Type; on
 * disable, it unhooks them. Conditions report landmarks through AddLandMark and RemoveLandMark,
 * which republish them as events. Ending the mission pauses the game, records progress, stars and
 * gold on a win, shows the win or lose screen, and deactivates this object, which unhooks the
 * conditions.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.SceneManagement;
using WelbeVel.Rateme;

public class Mission : MonoBehaviour
{
	public GameObject _player;
	public Transform _spawnPoint;

	public MissionInfoScreen _winScreen;
	public MissionInfoScreen _loseScreen;

	public bool rateMe;

	// Events
	public event EventHandler<LandmarkMessageEvent> OnAddLandMark;
	public event EventHandler<LandmarkMessageEvent> OnRemoveLandMark;


	public void AddLandMark(string ID, Vector3 position, MissionType type)
	{
		LandmarkMessageEvent info = new LandmarkMessageEvent();
		info.MarkID = ID;
		info.Objective = type;
		info.Position = position;

		if (OnAddLandMark != null)
			OnAddLandMark(this, info);
	}

	public void RemoveLandMark(string ID)
	{
		LandmarkMessageEvent info = new LandmarkMessageEvent();
		info.MarkID = ID;

		if (OnRemoveLandMark != null)
		{
			Debug.Log("Dispatching landmark removal");
			OnRemoveLandMark(this, info);
		}
	}

	void OnEnable()
	{
		Subscribe ();
		// _player must have a Rigidbody; both position and rotation are taken from the spawn
		// point.
		Rigidbody body = _player.GetComponent<Rigidbody>();
		body.MovePosition(_spawnPoint.position);
		body.MoveRotation(_spawnPoint.rotation);

	}

	void OnDisable()
	{
		Unsubscribe ();
	}

	void Subscribe()
	{
		// Each condition gets one handler chosen by its Type, and the same type test in
		// Unsubscribe removes that handler.
		foreach (var c in GetComponents<MissionCondition>())
		{
			if (c.Type == MissionCondition.ConditionType.WIN)
			{
				c.ConditionStatusChanged += Win;
			}
			else if (c.Type == MissionCondition.ConditionType.LOSE)
			{
				c.ConditionStatusChanged += Lose;
			}
			else if (c.Type == MissionCondition.ConditionType.SECONDARY)
			{
				c.ConditionStatusChanged += Secondary;
			}
		}
	}

	void Unsubscribe()
	{
		foreach (var c in GetComponents<MissionCondition>())
		{
			if (c.Type == MissionCondition.ConditionType.WIN)
			{
				c.ConditionStatusChanged -= Win;
			}
			else if (c.Type == MissionCondition.ConditionType.LOSE)
			{
				c.ConditionStatusChanged -= Lose;
			}
			else if (c.Type == MissionCondition.ConditionType.SECONDARY)
			{
				c.ConditionStatusChanged -= Secondary;
			}
		}
	}

	/// <summary>
	/// Ends the mission as won on a status change reported by a WIN condition; the flag passed in
	/// is not checked.
	/// </summary>
	public void Win(bool win)
	{
		//Win
		EndMission(true);
	}

	public void Lose(bool lose)
	{
		//Lose
		EndMission(false);
	}

	/// <summary>
	/// Unlocks star index 1 for the current mission; stars 0 and 2 are handled in EndMission.
	/// </summary>
	public void Secondary(bool met)
	{
		GameManager gameManager = FindObjectOfType<GameManager>();
		gameManager.GetProgress().UnlockStar(gameManager.CurrentMission, 1);
	}

	void EndMission(bool win)
	{
		GameManager gameManager = FindObjectOfType<GameManager>();
		gameManager.PauseGame();

		MissionInfoScreen screen;
		if (win)
		{
			// The counter goes up on each win until it reaches 2; the win that reaches 2 shows the
			// interstitial from the "BigHouseAd" object, and later wins skip this block.
			if (PlayerPrefs.GetInt("MissionCountPlayed")!= 2) {

				PlayerPrefs.SetInt("MissionCountPlayed", PlayerPrefs.GetInt ("MissionCountPlayed") +1);
				if (PlayerPrefs.GetInt("MissionCountPlayed") ==  2) {

					GameObject.Find ("BigHouseAd").GetComponent<helper> ().vgha.SetActive (true);
					GameObject.Find ("BigHouseAd").GetComponent<helper> ().vgha.GetComponent<vg_interstitial> ().ShowBanner ();
				}
			}

			screen = _winScreen;
			PlayerPrefs.SetInt("MissionID" + gameManager.CurrentMission, 1);

			// Star 0 is unlocked for any win, and star 2 only when the mission was not restarted.
			gameManager.GetProgress().UnlockStar(gameManager.CurrentMission, 0);
			if (!gameManager.DidRestart)
				gameManager.GetProgress().UnlockStar(gameManager.CurrentMission, 2);
			gameManager.GetComponent<Gold>().Add(gameManager.CurrentMissionInfo._objective1Prize + gameManager.CurrentMissionInfo._objective3Prize);
			gameManager.Victories = gameManager.Victories + 1;

			// Adds up the prizes of each unlocked star for this mission for the win screen's money
			// effect; for example, stars 0 and 2 with prizes 100 and 50 give 150.
			int totalTokensWonMission = 0;
			if (gameManager.GetProgress().IsStarUnlocked(gameManager.CurrentMission, 0))
				totalTokensWonMission += gameManager.CurrentMissionInfo._objective1Prize;
			if (gameManager.GetProgress().IsStarUnlocked(gameManager.CurrentMission, 1))
				totalTokensWonMission += gameManager.CurrentMissionInfo._objective2Prize;
			if (gameManager.GetProgress().IsStarUnlocked(gameManager.CurrentMission, 2))
				totalTokensWonMission += gameManager.CurrentMissionInfo._objective3Prize;

			screen.AddMoneyEffect(totalTokensWonMission);

			/* Achievements */
			GameObject.Find("AchievementManager").GetComponent<Achievements>().OnLevelComplete();
		}
		else
		{
			screen = _loseScreen;
			SoundManager sm = _player.GetComponentInChildren<SoundManager>();
			if (sm != null)
			{
				sm.Death(false);
			}
		}

		string missionName = gameManager.CurrentMissionInfo._title;
		AnalyticEvents.Mission(missionName, MissionAction.Ended, win ? MissionResult.Accomplished : MissionResult.Failed);

		screen._missionInfo = gameManager.CurrentMissionInfo;
		screen.gameObject.SetActive(true);
		// Deactivating runs OnDisable, which unsubscribes from the conditions, so later status
		// changes no longer reach the handlers.
		gameObject.SetActive(false);
		
		// When rateMe is true, the rating prompt is shown right after the result screen.
		if( rateMe ){
			GameObject.Find("RatemeHandler").GetComponent <RatemeHandler> ().ShowNow();
		}
	}

	/// <summary>
	/// Waits five seconds, then loads the scene at build index 0.
	/// </summary>
	IEnumerator Restart()
	{
		yield return new WaitForSeconds(5);
		SceneManager.LoadScene(0);
	}
}
