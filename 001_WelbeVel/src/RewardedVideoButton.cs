/*
 * Shows a button that plays a rewarded video and, when the video completes, adds gold and plays a
 * coin sound. After the shared claim count reaches two, the button hides itself and saves the
 * current time. It stays hidden until 24 hours after that time, checked on Awake and every 600
 * seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using WelbeVel;

public class RewardedVideoButton : MonoBehaviour
{
    /// <summary>
    /// Static, so the count is shared by every instance and is also reset to zero by
    /// RewardedVideoTimer.
    /// </summary>
    public static int CLAIMED = 0;

    #region Editor Variables

    [SerializeField] private int _reward = 0;
    public Gold _gold;
    public AudioSource AudioSource;
    public AudioClip cointSound;

    #endregion

    private VideoAdHandler _videoAdHandler;

    // Public API
    public void OnClick()
    {
        _videoAdHandler.ShowAdvertisement(OnVideoCompleted);
    }

    // Unity Evnets
    public void Awake()
    {   

        InvokeRepeating("ReEnableClaimed", 600, 600);
        ReEnableClaimed();
        _videoAdHandler = Singleton<VideoAdHandler>.instance;      
    }

    private void OnVideoCompleted()
    {
        _gold.Add(_reward);

        CheckClaimed();

        if (AudioSource != null)
        {
            AudioSource.PlayOneShot(cointSound);
        }

        Debug.Log("Rewarded video completed and claimed");
    }

    private void CheckClaimed()
    {
        ++CLAIMED;

        if (CLAIMED >= 2)
        {
            gameObject.SetActive(false);
            long dt = DateTime.Now.ToFileTime();
            PlayerPrefs.SetString("freeCoinsDate", dt.ToString());
        }   
    }

    private void ReEnableClaimed()
    {
        long temp;
        // If the stored text does not parse, temp stays 0, so the button is shown.
        Int64.TryParse(PlayerPrefs.GetString("freeCoinsDate", String.Empty), out temp);

        if (temp + 864000000000 < DateTime.Now.ToFileTime())     //24 hours break time
        {
               
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
