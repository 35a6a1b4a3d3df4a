/*
 * Caches saved progress in memory: plane unlocks, three stars for each of 66 missions, and the
 * like, rating and ads flags. Every public method calls Init first. Init loads all of this from
 * PlayerPrefsHelper once, adds the saved gold to _gold, and subscribes so that later gold changes
 * are saved. Setters update the cache and save immediately.
 */
using UnityEngine;

public class GameProgress : MonoBehaviour {
	private const int _starsPerMission = 3;
	private const int _missions = 66;

	public Gold _gold;

	public bool[] _isPlaneUnlocked;

	private bool _initOK = false;

	private bool[] _stars;
	private bool _socialMediaLike;
	private bool _gameRated;
	private bool _areAdsDisabled;
	

	public bool IsPlaneUnlocked(int id) {
		Init();
		return _isPlaneUnlocked[id];
	}

	public void UnlockPlane(int id) {
		Init();
		_isPlaneUnlocked[id] = true;
		PlayerPrefsHelper.SavePlaneUnlock(id);
	}

	public bool IsStarUnlocked(int missionID, int starID) {
		Init();
		return _stars[GetStarIndex(missionID, starID)];
	}

	public void UnlockStar(int missionID, int starID) {
		Init();
		_stars[GetStarIndex(missionID, starID)] = true;
		PlayerPrefsHelper.SaveStar(missionID, starID);
	}

	public bool GetSocialMediaLike() {
		Init();
		return _socialMediaLike;
	}

	public void SetSocialMediaLike() {
		Init();
		_socialMediaLike = true;
		PlayerPrefsHelper.SaveSocialMediaLike();
	}

	public bool IsGameRated() {
		Init();
		return _gameRated;
	}

	public void SaveGameRating() {
		Init();
		_gameRated = true;
		PlayerPrefsHelper.SaveGameRating();
	}

	public bool AreAdsDisabled() {
		Init();
		return _areAdsDisabled;
	}

	public void DisableAds() {
		Init();
		_areAdsDisabled = true;
		PlayerPrefsHelper.DisableAds();
	}

	private void Init() {
		// This guard lets Init be called from any accessor, even before Start, while loading only
		// once.
		if(_initOK)
			return;

		// 3 × 66 = 198 entries.
		_stars = new bool[_starsPerMission * _missions];

		_gold.Add(PlayerPrefsHelper.GetGold());
		
		// The handler is subscribed after the saved gold is added, so that addition never reaches
		// OnGoldChange.
		_gold.AmountChanged += OnGoldChange;
		
		// Plane 0 is always unlocked without a saved key. The array's size comes from the
		// Inspector and must be at least 1.
		_isPlaneUnlocked[0] = true;
		for(int i = 1; i < _isPlaneUnlocked.Length; i++)
		{
			_isPlaneUnlocked[i] = PlayerPrefsHelper.IsPlaneUnlocked(i);
		}
		
		for(int i = 0; i < _stars.Length; i++) {
			_stars[i] = PlayerPrefsHelper.GetStar(GetMissionID(i), GetStarID(i));
		}
		
		_socialMediaLike = PlayerPrefsHelper.GetSocialMediaLike();
		_gameRated = PlayerPrefsHelper.GetRating();
		_areAdsDisabled = PlayerPrefsHelper.AreAdsDisabled();
		
        _initOK = true;
	}
	
	private void OnGoldChange(int amount) {
		PlayerPrefsHelper.SaveGold(amount);
	}

	private int GetStarIndex(int missionID, int starID) {
		// For example, mission 4 star 2 gives index 14, which maps back to mission 14 / 3 = 4 and
		// star 14 % 3 = 2. starID must be 0 to 2, or it overlaps the next mission.
		return missionID * _starsPerMission + starID;
	}

	private int GetMissionID(int index) {
		return  index / _starsPerMission;
	}

	private int GetStarID(int index) {
		return index % _starsPerMission;
	}

	// Use this for initialization
	void Start () {
		Init();
	}
}
