/*
 * Runs the startup sequence as three states: a timed logo phase, an async load of build index 1
 * with activation held back, then activation. One slider covers both phases: the logo phase fills
 * it from 0 to 0.6 and the load fills the rest.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Initialization : MonoBehaviour
{

  public float logoTime;
  public Slider slider;

  private float loadCounter;
  private AsyncOperation async;

  public enum State
  {
    ShowLogo, LoadScene, StartScene
  }

  private StateMachine<State> state;

  private void Awake()
  {
    state = new StateMachine<State>(this);
  }

  private void Update()
  {
    state.Update();
  }

  private void Start()
  {
    state.SetState(State.ShowLogo);
  }

  private void Update_ShowLogo()
  {
    loadCounter += Time.deltaTime;

    if (slider != null) { slider.value = (loadCounter / logoTime) * 0.6f; }

    if (loadCounter > logoTime)
    {
      state.SetState(State.LoadScene);
    }
  }

  private void Begin_LoadScene()
  {
    async = SceneManager.LoadSceneAsync(1);
    async.allowSceneActivation = false;
    StartCoroutine(LoadSceneByIndex());
  }

  IEnumerator LoadSceneByIndex()
  {
    // While activation is held, Unity reports at most 0.9, so the loop ends once progress reaches
    // 0.85. At that point the slider reads 0.6 + 0.34 = 0.94 before jumping to 1.
    while (async.progress < 0.85f)
    {
      float progress = 0.6f + (async.progress * 0.4f);

      if (slider != null) { slider.value = progress; }

      yield return null;
    }

    state.SetState(State.StartScene);
  }

  private void Begin_StartScene()
  {
    if (slider != null) { slider.value = 1; }
    async.allowSceneActivation = true;
  }
}
