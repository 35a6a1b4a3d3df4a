/*
 * Tracks twenty achievements and marks them earned from game events and from flight checks run
 * every frame. Start loads each entry's state from PlayerPrefs, then finds the "Airplane" object
 * and its Rigidbody, and sets isIngame so Update begins checking. Each check runs only while the
 * entry's in-memory state is 0. On success it sets the state to 1 and calls
 * SetAchievementCompleted, which saves the result and sends an analytics event. The score field is
 * a shared scratch counter, and each check resets it to 0 after use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class AchievementNames
{
    public string name;
    public string description;
    /// <summary>
    /// Holds the PlayerPrefs value loaded by Compare. The checks act only on 0,
    /// SetAchievementCompleted writes 1, and that method will not overwrite a stored 2.
    /// </summary>
    public int achievementState;
    public int reward;
}
[Serializable]
public class LevelList
{
    public List<int> levels;
    public List<int> stars;
    public List<int> reStars;
}
public class Achievements : MonoBehaviour
{
    public List<LevelList> campaigns;
    public List<AchievementNames> achievements;

    [Header("")]
    private GameObject aircraft;
    private GAircraft _Aircraft;
    private Rigidbody rb;
    public int levelAmount = 50;
    public GameObject cargo;
    private Vector3 dropPos;
    private GameProgress gameProgress;
    private int starAmount;
    private bool isIngame = false;
    private int score;
    public bool[] proBools;

    [Header("Achievement parameters")]
    public float reachSpeed = 120;
    public float reachHeight = 10000;
    public float reachGforce = 4;
    public float reachLowHeight = 5;
    /// <summary>
    /// Compared directly with the aircraft's world y position, like reachHeight and reachLowHeight.
    /// </summary>
    public float reachKarman = 100000;
    public float dropDistance = 1000;
    /// <summary>
    /// Given as a positive number; the dive check compares the vertical velocity against its
    /// negative.
    /// </summary>
    public float diveSpeed = 135;

    // Use this for initialization
    void Start()
    {
        gameProgress = GameObject.Find("GameManager").GetComponent<GameProgress>();
        // Loading the states first means achievements already saved as earned are skipped by every
        // later check.
        Compare();
        aircraft = GameObject.Find("Airplane");
        _Aircraft = aircraft.GetComponent<GAircraft>();
        rb = aircraft.GetComponent<Rigidbody>();
        // Three stars per level, so the default of 50 levels gives 150.
        starAmount = levelAmount * 3;
        isIngame = true;
    }

    void Compare()
    {
        // Requires at least 20 entries in the achievements list. PlayerPrefs.GetInt returns 0 for
        // a key that was never saved, so new achievements start unearned.
        for (int i = 0; i < 20; i++)
        {
            achievements[i].achievementState = PlayerPrefs.GetInt("Achievement" + achievements[i].name);
        }
    }
    public void OnLevelComplete()
    {
        Debug.Log("Achievements.OnLevelComplete()");
        if (achievements[0].achievementState == 0)
        {
            achievements[0].achievementState = 1;
            SetAchievementCompleted(0);
        }
        if (achievements[1].achievementState == 0)
        {
            achievements[1].achievementState = 1;
            SetAchievementCompleted(1);
        }
        // Earned when ten consecutive MissionID keys add up to 10, for example ten keys each
        // holding 1. The block 0–9 is checked first, then five blocks of ten. For example, j = 2
        // reads MissionID20 to MissionID29.
        if (achievements[2].achievementState == 0)
        {
            for (int i = 0; i < 10; i++)
            {
                score += PlayerPrefs.GetInt("MissionID" + i);
            }
            if (score == 10)
            {
                achievements[2].achievementState = 1;
                SetAchievementCompleted(2);
            }
            score = 0;
            for (int j = 0; j < 5; j++)
            {
                for (int i = 0; i < 10; i++)
                {
                    score += PlayerPrefs.GetInt("MissionID" + (i + (j * 10)));
                }
                if (score == 10)
                {
                    achievements[2].achievementState = 1;
                    SetAchievementCompleted(2);
                }
                score = 0;
            }
        }
        // Earned when any block of ten missions has all 30 stars, three for each mission. For
        // example, j = 4 covers missions 40 to 49.
        if (achievements[3].achievementState == 0)
        {
            for (int j = 0; j < 5; j++)
            {
                for (int i = 0; i < 10; i++)
                {
                    if (gameProgress.IsStarUnlocked((i + (j * 10)), 0))
                        score++;
                    if (gameProgress.IsStarUnlocked((i + (j * 10)), 1))
                        score++;
                    if (gameProgress.IsStarUnlocked((i + (j * 10)), 2))
                        score++;
                }
                if (score == 30)
                {
                    achievements[3].achievementState = 1;
                    SetAchievementCompleted(3);
                }
                score = 0;
            }
        }
        // Earned when MissionID0 to MissionID49 add up to 50.
        if (achievements[4].achievementState == 0)
        {
            for (int i = 0; i < 50; i++)
            {
                score += PlayerPrefs.GetInt("MissionID" + i);
            }
            if (score == 50)
            {
                achievements[4].achievementState = 1;
                SetAchievementCompleted(4);
            }
            score = 0;
        }
        // Earned when all 150 stars of missions 0 to 49 are unlocked.
        if (achievements[5].achievementState == 0)
        {
            for (int i = 0; i < 50; i++)
            {
                if (gameProgress.IsStarUnlocked(i, 0))
                    score++;
                if (gameProgress.IsStarUnlocked(i, 1))
                    score++;
                if (gameProgress.IsStarUnlocked(i, 2))
                    score++;
            }
            if (score == 150)
            {
                achievements[5].achievementState = 1;
                SetAchievementCompleted(5);
            }
            score = 0;
        }

    }
    public void OnBuyAircraft()
    {
        Debug.Log("Achievements.OnBuyAircraft()");
        if (achievements[6].achievementState == 0)
        {
            achievements[6].achievementState = 1;
            SetAchievementCompleted(6);
        }
        if (achievements[7].achievementState == 0)
        {
            // Counts the true entries in the unlock array; the achievement is earned when the
            // count equals 5.
            foreach (bool plane in gameProgress._isPlaneUnlocked)
            {
                if (plane == true)
                {
                    score++;
                }
            }
            if (score == 5)
            {
                achievements[7].achievementState = 1;
                SetAchievementCompleted(7);
            }
            score = 0;
        }
    }
    void Update()
    {
        if (isIngame)
        {
            if (achievements[12].achievementState == 0)
            {
                // The distance from the origin to the velocity vector is the current speed.
                if (Vector3.Distance(Vector3.zero, rb.velocity) >= reachSpeed)
                {
                    achievements[12].achievementState = 1;
                    SetAchievementCompleted(12);
                }
            }
            if (achievements[13].achievementState == 0)
            {
                if (aircraft.transform.position.y >= reachHeight)
                {
                    achievements[13].achievementState = 1;
                    SetAchievementCompleted(13);
                }
            }
            if (achievements[14].achievementState == 0)
            {
                if (aircraft.transform.position.y >= reachKarman)
                {
                    achievements[14].achievementState = 1;
                    SetAchievementCompleted(14);
                }
            }
            if (achievements[17].achievementState == 0)
            {
                // Negative y velocity means moving down, so a dive of 140 passes the default
                // threshold of 135.
                if (rb.velocity.y <= -diveSpeed)
                {
                    achievements[17].achievementState = 1;
                    SetAchievementCompleted(17);
                }
            }
            if (achievements[18].achievementState == 0)
            {
                if (aircraft.transform.position.y <= reachLowHeight)
                {
                    achievements[18].achievementState = 1;
                    SetAchievementCompleted(18);
                }
            }
        }
    }

    /// <summary>
    /// Records where the cargo was when dropped so OnHitTarget can measure how far it travelled. If
    /// OnHitTarget runs without a prior drop, dropPos is still Vector3.zero.
    /// </summary>
    public void OnDrop()
    {
        dropPos = cargo.transform.position;
        Debug.Log("Achievements.OnDrop()" + dropPos);
    }
    public void OnHitTarget()
    {
        // Any exception, such as one from an unassigned cargo reference, is logged instead of
        // being passed to the caller.
        try
        {
            if (achievements[16].achievementState == 0)
            {
                if (Vector3.Distance(dropPos, cargo.transform.position) >= dropDistance)
                {
                    achievements[16].achievementState = 1;
                    SetAchievementCompleted(16);
                }
            }
            Debug.Log("Achievements.OnHitTarget()" + Vector3.Distance(dropPos, cargo.transform.position));
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }
    }
    public void OnDeath()
    {
        Debug.Log("Achievements.OnDeath()");
        if (achievements[19].achievementState == 0)
        {
            achievements[19].achievementState = 1;
            SetAchievementCompleted(19);
        }
    }
    /// <summary>
    /// Only the iteration where i equals achievementnr does anything. It checks the saved value,
    /// not the in-memory state, so a stored 2 blocks both the write and the analytics event.
    /// </summary>
    void SetAchievementCompleted(int achievementnr)
    {
        Debug.Log("Achievements.SetAchievementCompleted()");
        for (int i = 0; i < 20; i++)
        {
            if ((PlayerPrefs.GetInt("Achievement" + achievements[i].name) != 2) && (i == achievementnr))
            {
                PlayerPrefs.SetInt("Achievement" + achievements[i].name, 1);
                AnalyticEvents.AchievementFinished(achievements[achievementnr].name);
            }
        }
    }
}
