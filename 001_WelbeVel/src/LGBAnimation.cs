/*
 * Drives a looping brake indicator from BaseAnimation's Progress. Each restart flips the
 * direction, so the brake image's alpha rises and then falls. The same value controls whether the
 * landing gear toggle can be used. Enabling starts the cycle forward, and disabling stops and
 * resets it.
 */
using UnityEngine;
using UnityEngine.UI;

public class LGBAnimation : BaseAnimation
{
  #region Editor Variables

  [Space]
  [Header("The Animation time")]
  [SerializeField] private float _animationTime = 3.0f;

  [SerializeField] private Image _brakeOnImage;
  [SerializeField] private Toggle _landingGearsToggle;

  #endregion

  private bool _forward;
  private float _speed;

  private void OnEnable()
  {
    StartAnimation(_animationTime);
    _forward = true;
  }

  private void OnDisable()
  {
    StopAnimation();
    ResetAnimation();
  }

  protected override void onRestart()
  {
    base.onRestart();
    _forward = !_forward;
  }

  protected override void UpdateValues()
  {
    var progress = _forward ? Progress : (1 - Progress);

    if (_brakeOnImage != null)
    {
      Color color = _brakeOnImage.color;
      color.a = progress;
      _brakeOnImage.color = color;
    }

    // Careful, dirty fix. The LandingGear Label won't show up if its enabled at value 1
    // so I just read it, not very elegant
    if (_landingGearsToggle != null)
    {
      // Between 0.1 and 0.9 neither branch runs, so interactable keeps its last value and changes
      // only near either end of the cycle.
      if (progress > 0.9f) { _landingGearsToggle.interactable = true; }
      if (progress < 0.1f) { _landingGearsToggle.interactable = false; }
    }

  }

}
