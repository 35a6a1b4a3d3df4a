/*
 * Holds one tutorial window. Awake copies the inspector title and description into its labels, and
 * Show and Hide switch the window on and off. A context menu action finds the labels and the
 * button among the window's children by name, then fills the labels in the editor.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialInfo : MonoBehaviour {

  #region Editor Variables

  [Header("HUD Items")]
  [SerializeField] private GameObject _window;
  [SerializeField] private Button _button;
  [SerializeField] private Text _titleLabel;
  [SerializeField] private Text _descriptionLabel;

  [Header("Information")]
  [SerializeField] private string _title;
  [SerializeField] private string _description;

  #endregion

  private bool _isSetup;
  private int _id;

  // Public API 

  public void SetID(int id)
  {
    _id = id;
  }

  public void Show()
  {
    _window.SetActive(true);
  }

  public void Hide()
  {
    _window.SetActive(false);
  }


  // Unity Events
  private void Awake()
  {
    // Only the context menu action sets this flag, and Reset clears it. Reset is Unity's callback
    // when the component is reset in the inspector.
    if (!_isSetup) { Setup(); }
  }

  private void Setup()
  {
    if (_titleLabel != null) { _titleLabel.text = _title; }
    if (_descriptionLabel != null) { _descriptionLabel.text = _description; }
  }

  private void Reset()
  {
    _isSetup = false;
  }

  [ContextMenu("Setup")]
  private void SetupContextMenu()
  {
    SetupObjects();
    Setup();
    _isSetup = true;
  }

  private void SetupObjects()
  {
    if (_window == null) { Debug.LogError("Window is null, so can't fetch the needed objects"); }

    var transforms = _window.GetComponentsInChildren<Transform>();

    // Matching uses Contains and the search includes the window itself, so a later match replaces
    // an earlier one.
    foreach (var t in transforms)
    {
      if (t.name.Contains("Title"))
      {
        _titleLabel = t.GetComponent<Text>();
      }

      if (t.name.Contains("Description"))
      {
        _descriptionLabel = t.GetComponent<Text>();
      }

      if (t.name.Contains("Button"))
      {
        _button = t.GetComponent<Button>();
      }
    }
  }

}
