/*
 * Loops a throttle animation from BaseAnimation's Progress, reversing direction on each restart so
 * the slider sweeps up and back down. The label shows the same progress as a speed.
 */
using UnityEngine;
using UnityEngine.UI;

public class ThrottleAnimation : BaseAnimation {

  #region Editor Variables

  [Space]
  [Header("The Animation time")]
  [SerializeField] private float _animationTime = 3.0f;

  [Space]
  [SerializeField] private Slider _slider;

  [SerializeField] private Text _speedLabel;

  #endregion

  private bool _forward;
  private float _speed;

  private void OnEnable() {
    StartAnimation(_animationTime);
    _forward = true;
  }

  private void OnDisable() {
    StopAnimation();
    ResetAnimation();
  }

  protected override void onRestart() {
    base.onRestart();
    _forward = !_forward;
  }

  protected override void UpdateValues() {
    var progress = _forward ? Progress : (1 - Progress);

    if (_slider != null) {
      _slider.value = progress;
    }

    if (_speedLabel != null) {
      // A progress of 0.5 gives 50, which the format prints as "050 knots".
      _speed = (progress / 1) * 100;
      _speedLabel.text = _speed.ToString("000 knots");
    }
  }

}
