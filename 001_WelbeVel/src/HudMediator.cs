/*
 * Wires the flight HUD to game state when the scene starts. It shows the tutorial if it is not
 * finished, reports free flight or a mission start to analytics, and loads or hides the banner ad.
 * It ties the brake button's visibility to the landing gear toggle and, once the gear animation is
 * found, locks the toggle while that animation plays. OnDisable undoes the subscriptions made in
 * Start and Delayed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class HudMediator : MonoBehaviour
{

  #region Editor Variables

  [SerializeField] private BrakesButton _brakeButton;
  [SerializeField] private LandingGearsToggle _landingGearsToggle;

  #endregion

  private GearAnimation _gearAnimation;
  private Toggle _toggle;
  private GameManager _gameManager;
  private TutorialManager _tutorialManager;

  // Public API
  public void TutorialStarted()
  {
    AnalyticEvents.Tutorial(MissionAction.Started);
  }

  public void TutorialCompleted()
  {
    AnalyticEvents.Tutorial(MissionAction.Ended);
    _gameManager.TutorialCompleted = true;
    _tutorialManager.Hide();
  }

  private void OnDisable()
  {
    _landingGearsToggle.OnStateChanged -= OnLandingGearStateChanged;

    // The animation may not have been found yet if the object is disabled within the first second.
    if (_gearAnimation != null)
    {
      _gearAnimation.OnAnimationDone -= OnLandingGearAnimationDone;
      _gearAnimation.OnAnimationStarted -= OnLandingGearAnimationStarted;
    }
  }

  private void Start()
  {
    _gameManager = FindObjectOfType<GameManager>();
    _tutorialManager = FindObjectOfType<TutorialManager>();

    // Without a GameManager, Start stops here, so nothing below runs, including the toggle
    // subscription.
    if (_gameManager == null) { throw new NullReferenceException("_gameManager"); }

    if (_tutorialManager != null && !_gameManager.TutorialCompleted)
    {
      _tutorialManager.Show();
    }

    // Mission 0 is reported as free flight, while positive mission numbers are reported by title
    // only when their info exists.
    if (_gameManager.CurrentMission == 0)
    {
      AnalyticEvents.FreeFlight(MissionAction.Started);
    }

    if (_gameManager.CurrentMission > 0 && _gameManager.CurrentMissionInfo != null)
    {
      string title = _gameManager.CurrentMissionInfo._title;
      AnalyticEvents.Mission(title, MissionAction.Started, MissionResult.Failed);
    }

    _toggle = _landingGearsToggle.GetComponent<Toggle>();

    _landingGearsToggle.OnStateChanged += OnLandingGearStateChanged;
    // The gear animation is looked up one second after Start, so until then its events are not
    // handled and the toggle stays interactable.
    Invoke("Delayed", 1f);

    ShowBanner();
  }

  private void ShowBanner()
  {
    if (!PlayerPrefsHelper.AreAdsDisabled())
    {
      AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.Banner, AdmobAd.AdLayout.Bottom); 
    }
    
    if (PlayerPrefsHelper.AreAdsDisabled())
    {     
      AdmobAd.Instance().HideBannerAd();
    }
  }

  private void Delayed()
  {
    if (_gearAnimation == null)
    {
      _gearAnimation = FindObjectOfType<GearAnimation>();
    }

    if (_gearAnimation != null)
    {
      _gearAnimation.OnAnimationDone += OnLandingGearAnimationDone;
      _gearAnimation.OnAnimationStarted += OnLandingGearAnimationStarted;
    }

  }

  private void OnLandingGearAnimationStarted()
  {
    _toggle.interactable = false;
  }

  private void OnLandingGearAnimationDone()
  {
    _toggle.interactable = true;
  }

  private void OnLandingGearStateChanged(bool state)
  {
    _brakeButton.gameObject.SetActive(state);
  }
}
