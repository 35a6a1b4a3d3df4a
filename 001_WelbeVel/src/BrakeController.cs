using UnityEngine;

public class BrakeController  : MonoBehaviour
{
  // Public API
  public bool IsBraking { get { return _brakeInput == 1f; } }
  public bool IsAllowedToBrake { get { return _isAllowedToBrake; } }

  public void SetBrakeInput(float input)
  {
    _brakeInput = input;
  }

  public void SetAllowedToBrake(bool allowed)
  {
    _isAllowedToBrake = allowed;
  }
  #region Editor Variables

  [SerializeField] private bool _debugging;
  [SerializeField] private bool _isAllowedToBrake;
  [SerializeField] private float _distanceThreshold = 8f;

  #endregion

  private float _brakeInput;
  private Rigidbody _rigidBody;

  private void Awake()
  {
    _rigidBody = GetComponent<Rigidbody>();
  }

  private void FixedUpdate()
  {
    if (_rigidBody == null) return;

    // HandleBrake runs first, so it uses the permission set by the previous step's ground check.
    HandleBrake();
    CheckGround();

  }

  /// <summary>
  /// Increase the body's drag to brake.
  /// </summary>
  private void HandleBrake()
  {
    if (!_isAllowedToBrake) return;
    // Drag is overwritten rather than added, so an input of 0 removes all braking drag.
    _rigidBody.drag = _brakeInput;
  }

  /// <summary>
  /// Check if the aircraft is very close to ground, if so allow the braking and take off mechanics. 
  /// </summary>
  private void CheckGround()
  {
    RaycastHit hit;
    if (Physics.Raycast(transform.position, -Vector3.up, out hit))
    {
      // When the ray hits nothing, the permission keeps its previous value.
      _isAllowedToBrake = hit.distance < _distanceThreshold;

      if (_debugging)
      {
        Debug.DrawLine(transform.position, hit.point, Color.cyan);
      }
    }
  }
}
