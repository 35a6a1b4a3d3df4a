/*
 * Survives scene loads and, every _checkTimeAfterSeconds, compares the current UTC hour with the
 * hour saved in PlayerPrefs. When the hour number is larger, it resets the shared claim count of
 * RewardedVideoButton, then saves the current hour.
 */
using System;
using UnityEngine.UI;
using UnityEngine;

public class RewardedVideoTimer : MonoBehaviour {

    #region Editor Variables

    [SerializeField] private float _checkTimeAfterSeconds = 60f;

    #endregion
    private float counter;
    private int _lastCurrentHour;

    // Initialization
    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
        _lastCurrentHour = GetLastHour();
    }

    // Unity Events
    private void Update()
    {
        counter += Time.deltaTime;

        if (counter > _checkTimeAfterSeconds)
        {
            counter = 0;
            CheckTime();
        }

    }

    // Logic
    private void CheckTime()
    {
        _lastCurrentHour = GetLastHour();
        var _cHour = DateTime.UtcNow.Hour;

        // For example, a saved 14 with a current 15 resets the count, while a saved 15 with a
        // current 15 does not.
        if (_cHour > _lastCurrentHour)
        {
            ReEnableClaimed();
        }

        SetCurrentHour(_cHour);
    }

    private void ReEnableClaimed()
    {      
        RewardedVideoButton.CLAIMED = 0;
    }

    private int GetLastHour()
    {
        int hour = PlayerPrefs.GetInt("CHECK_TIME_HOUR_KEY", 0);
        return hour;
    }

    private void SetCurrentHour(int hour)
    {
        PlayerPrefs.SetInt("CHECK_TIME_HOUR_KEY", hour);
    }
}
