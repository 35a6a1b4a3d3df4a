/*
 * Keeps a single manager alive across scene loads and stores the current mission, plane, mission
 * info and restart flag in static fields. Scene changes go through LoadingScreen, and each one
 * resets the time scale to 1. Victories is saved through PlayerPrefsHelper on every set.
 * TutorialCompleted reads and writes PlayerPrefs directly.
 */
using UnityEngine;
using WelbeVel;
using WelbeVel.LoadingScreen;

public class GameManager : MonoBehaviour {
	private const string _menuSceneName = "Menu";
	private const string _gameSceneName = "Game";

	private const string TUTORIAL_SAVE_KEY = "Tutorial";

	[SerializeField] private int _startingMission;
	[SerializeField] private int _startingPlane;

	[SerializeField] private GameObject _loadingScreen;

	/// <summary>
	/// Static, so every instance and every scene sees the same values.
	/// </summary>
	private static int _mission = 0;
	private static int _plane;
	private static int _victories;
	private static bool _didRestart;
	private static MissionInfo _currentInfo;

	public int CurrentMission {
		get {
			return _mission; 
		}
		set { 
			_mission = value;
		} 
	}

	public bool DidRestart {
		get {
			return _didRestart;
		}
		set {
			_didRestart = value;
		}
	}

	public int CurrentPlane {
		get { 
			return _plane;
		} 
		set { 
			_plane = value;
		} 
	}

	public bool TutorialCompleted {
		get {
			return PlayerPrefs.GetInt(TUTORIAL_SAVE_KEY) == 1;
		}
		set {
			PlayerPrefs.SetInt(TUTORIAL_SAVE_KEY, value ? 1 : 0);
		}
	}

	public MissionInfo CurrentMissionInfo {
		get {
			return _currentInfo;
		}
		set {
			_currentInfo = value;
		}
	}

	public GameProgress GetProgress() {
		return GetComponent<GameProgress>();
	}

	public int Victories {
		get {
			return _victories;
		}
		set {
			_victories = value;
			PlayerPrefsHelper.SetVictories(_victories);
		}
	}

	void Awake() {
		// FindObjectsOfType counts this object too, so a second copy destroys itself. It returns
		// before it can overwrite the static fields.
		if (FindObjectsOfType<GameManager>().Length > 1) {
            Destroy(gameObject);
			return;
        } 
		
		DontDestroyOnLoad(gameObject);

		_mission = _startingMission;
		_plane = _startingPlane;
		// _missionInfos must have at least one entry.
		_currentInfo = GetComponent<MissionInfoManager>()._missionInfos[0];
		// Assigning through the property writes the loaded count straight back to PlayerPrefs.
		Victories = PlayerPrefsHelper.GetVictories();
	}

	public void PlayFreeFlight(int mission) {
		_mission = mission;
		// mission is used directly as an index, so it must be within _missionInfos.
		_currentInfo = GetComponent<MissionInfoManager>()._missionInfos[_mission];
		PlayMission();
	}

	public void PlayMission() {
		_didRestart = false;
		LoadingScreen.instance.Load(_gameSceneName);
		// Time.timeScale is global, so without this reset a game loaded from the pause state would
		// start frozen.
		UnpauseGame();
	}

	public void RestartMission() {
		_didRestart = true;
		LoadingScreen.instance.Load(_gameSceneName);
		UnpauseGame();
	}
		

	public void NextMission() {
		MissionInfoManager missionInfoManager = GetComponent<MissionInfoManager>();
		int currentMissionInfoIndex = missionInfoManager.GetMissionInfoIndex(_mission);
		int missionsPerLevel = 10;
		// For example, index 3 plays the info at index 4, while index 10 or 0 returns to the
		// hangar.
		if((currentMissionInfoIndex % missionsPerLevel) != 0){
			CurrentMissionInfo = missionInfoManager._missionInfos[currentMissionInfoIndex + 1];
			_mission = CurrentMissionInfo._id;
			PlayMission();
		} else {
			GoToHangar();
		}
	}

	public void GoToHangar() {
		_didRestart = false;
		LoadingScreen.instance.Load(_menuSceneName);
		UnpauseGame();;
	}

	public void PauseGame() {
		// A time scale of 0 stops scaled time, so Time.deltaTime is 0 and physics stops advancing.
		Time.timeScale = 0;
	}
	
	public void UnpauseGame() {
		Time.timeScale = 1;
	}
	
	public void MoreGames() {
		MoreGamesManager.Instance.Show();
	}
	
	
}
