/*
 * Fixes the PlayerPrefs key names used for saved progress. Flags such as plane unlocks, stars,
 * like, rating and ads are written as 1 but read with HasKey, so the key being present means true.
 * Gold, victories and the execution count use GetInt, which returns 0 when the key is missing.
 * Every setter calls PlayerPrefs.Save immediately.
 */
using UnityEngine;

public static class PlayerPrefsHelper {
	private const string _planeUnlockTag = "plane_unlocked";
	private const string _goldTag = "gold";
	private const string _missionTag = "mission";
	private const string _starTag = "star";
	private const string _socialTag = "like";
	private const string _rateTag = "rate";
	private const string _adsDiabledTag = "ads_disabled";
	private const string _victoriesTag = "victories";
	private const string _executionCountTag = "executionCount";

	public static bool IsPlaneUnlocked(int id) {
		// Builds the same key as GetPlaneUnlockString, for example "plane_unlocked3" for id 3.
		return PlayerPrefs.HasKey(_planeUnlockTag + id);
	}

	public static void SavePlaneUnlock(int id) {
		PlayerPrefs.SetInt(GetPlaneUnlockString(id), 1);
		PlayerPrefs.Save();
	}

	public static int GetGold() {
		return PlayerPrefs.GetInt(_goldTag);
	}

	public static void SaveGold(int amount) {
		PlayerPrefs.SetInt(_goldTag, amount);
		PlayerPrefs.Save();
	}

	public static bool GetStar(int missionID, int starID) {
		return PlayerPrefs.HasKey(GetStarString(missionID, starID));
	}

	public static void SaveStar(int missionID, int starID) {
		PlayerPrefs.SetInt(GetStarString(missionID, starID), 1);
		PlayerPrefs.Save();
	}

	public static bool GetSocialMediaLike() {
		return PlayerPrefs.HasKey(_socialTag);
	}
	
	public static void SaveSocialMediaLike() {
		PlayerPrefs.SetInt(_socialTag, 1);
		PlayerPrefs.Save();
	}

	public static bool GetRating() {
		return PlayerPrefs.HasKey(_rateTag);
	}
	
	public static void SaveGameRating() {
		PlayerPrefs.SetInt(_rateTag, 1);
		PlayerPrefs.Save();
	}

	public static bool AreAdsDisabled() {
		return PlayerPrefs.HasKey(_adsDiabledTag);
	}
	
	public static void DisableAds() {
		PlayerPrefs.SetInt(_adsDiabledTag, 1);
		PlayerPrefs.Save();
	}

	public static int GetVictories() {
		return PlayerPrefs.GetInt(_victoriesTag);
	}

	public static void SetVictories(int victories) {
		PlayerPrefs.SetInt(_victoriesTag, victories);
		PlayerPrefs.Save();
	}

	public static int GetExecutionCount() {
		return PlayerPrefs.GetInt(_executionCountTag);
	}

	public static void SetExecutionCount(int count) {
		PlayerPrefs.SetInt(_executionCountTag, count);
		PlayerPrefs.Save();
	}

	private static string GetPlaneUnlockString(int id) {
		return _planeUnlockTag + id;
	}

	private static string GetStarString(int missionID, int starID) {
		// For example, mission 12 star 1 gives "mission12star1".
		return _missionTag + missionID + _starTag + starID;
	}
}
