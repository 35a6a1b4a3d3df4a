/*
 * Steps through a list of tutorial windows and fades the whole panel in or out through a
 * CanvasGroup. Awake hides every window except the first. OnContinue moves from one window to the
 * next and, after the last one, fades out and raises OnTutorialCompleted. Show also raises
 * OnTutorialStarted.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

public class TutorialManager : MonoBehaviour
{

  #region Editor Variables

  [SerializeField] private CanvasGroup _canvasGroup;
  [SerializeField] private TutorialInfo[] _infos;
  [SerializeField] private TutorialInfo[] _buttons;
  [SerializeField] private float _animationDuration = 1.0f;

  [Space]
  public UnityEvent OnTutorialStarted;
  public UnityEvent OnTutorialCompleted;

  #endregion

  private bool _isAnimating;
  private float _progress;

  // Public API
  public void Show()
  {
    StartCoroutine(Animate(true));
    OnTutorialStarted.Invoke();
  }

  public void Hide()
  {
    StartCoroutine(Animate(false));

  }

  // Unity Events
  private void Awake()
  {
    for (int i = 0; i < _infos.Length; i++)
    {
      var li = _infos[i];

      if (li != null)
      {
        li.SetID(0);
        li.Hide();
        if (i == 0) { li.Show(); }
      }
    }
  }

  public void OnContinue(int index)
  {
    DisableWindow(index);

    index++;

    // With three infos, OnContinue(1) shows index 2, while OnContinue(2) gives index 3, which
    // fades the panel out and completes the tutorial.
    if (index <= _infos.Length - 1) { EnableWindow(index); }

    if (index > _infos.Length - 1)
    {
      Hide();
      TutorialCompleted();
    }
  }

  private void EnableWindow(int index)
  {
    _infos[index].Show();
  }

  private void DisableWindow(int index)
  {
    _infos[index].Hide();
  }

  private void TutorialCompleted()
  {
    OnTutorialCompleted.Invoke();
  }

  #region Animation

  IEnumerator Animate(bool isShowing)
  {
    // A Show or Hide called while a fade is running stops here, so its direction is dropped.
    if (_isAnimating) yield break;

    float counter = 0.0f;
    _isAnimating = true;

    while (_isAnimating)
    {
      counter += Time.deltaTime;
      _progress = counter / _animationDuration;

      UpdateAnimation(isShowing);

      if (counter > _animationDuration)
      {
        _isAnimating = false;
      }

      yield return _progress;
    }

    AnimationCompleted(isShowing);
  }

  void UpdateAnimation(bool isShowing)
  {
    _canvasGroup.alpha = isShowing ? _progress : 1 - _progress;
    // On the last frame the counter passes the duration, so alpha is clamped to 0..1.
    _canvasGroup.alpha = Mathf.Clamp(_canvasGroup.alpha, 0f, 1f);
  }

  void AnimationCompleted(bool isShowing)
  {
    // Raycasts and input are switched only after the fade has finished.
    _canvasGroup.blocksRaycasts = isShowing;
    _canvasGroup.interactable = isShowing;
  }

  #endregion
}
