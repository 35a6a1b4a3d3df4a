/*
 * Moves a Rigidbody helicopter by damping toward targets that are rebuilt every physics step.
 * Update turns the flags and the Vertical, Horizontal and Height axes into _move, _yaw and
 * _heightMove. FixedUpdate reads the current transforms, UpdatePosition and UpdateRotation derive
 * the target position and angles from them, and ApplyUpdates damps toward those targets. It writes
 * the results to the Rigidbody, the two stabilizer pivots and the _helicopter model. The root body
 * is pulled level while pitch and yaw live on _stabilizer, and the model gets its own bank and
 * nose tilt. Start needs a GroundDetection child.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Rigidbody))]
public class HelicopterDynamics : MonoBehaviour
{

	#region Constants

	// Physics
	private const float _moveSpeed = 500;
	/// <summary>
	/// The target is rebuilt every step as a fixed offset ahead of the current position, so travel
	/// speed comes from this smoothing time together with _moveSpeed.
	/// </summary>
	private const float _moveTime = 5; // Time to transition to target position
	private const float _heightSpeed = 170;
	private const float _rotateSpeed = 50;
	private const float _rotateTime = 0.5f; // Time to transition to target rotation

	/// <summary>
	/// Pitch is limited in 0 to 360 Euler space: a target between 60 and 180 becomes 60, and one
	/// between 180 and 300 becomes 300, leaving 60 degrees either side of level.
	/// </summary>
	private const float _lowerPitchLimit = 60;
	private const float _upperPitchLimit = 300;

	private const float _autoLandTime = 0.5f;

	private const float _heliRotateSpeed = 30;
	private const float _heliRotateTime = 0.5f;

	#endregion

	#region Serialized Variables

	public Transform _stabilizer;

	public Transform _stabilizer2;

	public Transform _helicopter;

	public Transform _camera;

	public Transform target;
	public Transform target1;
	public Transform target2;

	#endregion

	#region Private Variables

	private Rigidbody _rigidbody;

	private GroundDetection _groundDetection;

	#endregion

	#region Debug Variables

	[Header("Debug Input Only!----------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------")]
	public bool _forward = false;
	public bool _backward = false;
	public bool _up = false;
	public bool _down = false;
	public float _move = 0f;
	public float _heightMove = 0f;
	public float _yaw = 0f;
	public float _pitch = 0f;

	#endregion

	#region Private Details

	private Vector3 _position = Vector3.zero;
	private Vector3 _targetPosition = Vector3.zero;
	private Vector3 _posSpeed = Vector3.zero;
	private Vector3 _rotation = Vector3.zero;
	private Vector3 _targetRotation = Vector3.zero;
	private Vector3 _rotSpeed = Vector3.zero;
	private Vector3 _stabilizerRotation = Vector3.zero;
	private Vector3 _stabilizationSpeed = Vector3.zero;

	private Vector3 _heliRotation = Vector3.zero;
	private Vector3 _heliTargetRotation = Vector3.zero;
	private Vector3 _heliSpeed = Vector3.zero;

	#endregion

	#region Properties

	public bool Forward
	{
		set { _forward = value; }
	}

	public bool Backward
	{
		set { _backward = value; }
	}

	public bool Up
	{
		set { _up = value; }
	}

	public bool Down
	{
		set { _down = value; }
	}

	public float Yaw
	{
		set { _yaw = value; }
	}

	public float Pitch
	{
		set { _pitch = value; }
	}

	public GroundDetection GroundDetectionComponent
	{
		get { return _groundDetection; }
	}

	#endregion

	#region Debug Functions

	/// <summary>
	/// Teleports the helicopter to a given position at a given rotation
	/// </summary>
	/// <param name="newPosition">World space position of where to teleport the helicopter to.</param>
	/// <param name="newRotation">World space rotation of where to teleport the helicoper to.</param>
	public void Teleport(Vector3 newPosition, Quaternion newRotation)
	{
		// The root is dropped onto the first surface below the requested point and reset upright.
		// The requested rotation goes to _stabilizer instead, because ApplyUpdates keeps the root
		// level.
		transform.position = GetLandingPosition(newPosition);
		transform.rotation = Quaternion.identity;

		_stabilizer.rotation = newRotation;

		_camera.position = newPosition;
		_camera.rotation = newRotation;

		// AutoLand holds _down for _autoLandTime to start a descent, and Update clears it early
		// once IsGrounded is true.
		StartCoroutine(AutoLand());
	}

	private Vector3 GetLandingPosition(Vector3 position)
	{
		RaycastHit hit;

		// With no hit below, the requested point is returned unchanged.
		if (Physics.Raycast(position, Vector3.down, out hit))
		{
			return hit.point;
		}

		return position;
	}

	private IEnumerator AutoLand()
	{
		_down = true;
		yield return new WaitForSeconds(_autoLandTime);
		_down = false;
	}
	#endregion

	#region MonoBehaviour

	private void Start()
	{
		_groundDetection = GetComponentInChildren<GroundDetection>();

		// Update reads _groundDetection every frame, so without it the component disables itself.
		// The rest of Start still runs.
		if (_groundDetection == null)
		{
			Debug.LogError("No ground detection.");
            enabled = false;
		}

		_rigidbody = GetComponent<Rigidbody>();

		_targetPosition = transform.position;
		_targetRotation = transform.rotation.eulerAngles;

		_position = transform.position;
		_stabilizerRotation = transform.rotation.eulerAngles;
		_rotation = _stabilizer.rotation.eulerAngles;

		_heliRotation = _helicopter.localRotation.eulerAngles;
		// These lines replace the earlier _targetRotation and _rotation values, so the target
		// starts as yaw only and _rotation starts from the root's angles.
		_targetRotation = new Vector3(0, transform.eulerAngles.y, 0);
		_rotation = transform.eulerAngles;

	}

	private void Update()
	{
		// Touching ground cancels any pending descent from AutoLand or the Down setter.
		if (_groundDetection.IsGrounded)
		{
			_down = false;
		}

		// _up wins over _down, and _down only lowers the craft while it is airborne; otherwise the
		// height input from the flags is zero.
		if (_up)
		{
			_heightMove = 1;
		}
		else if (_down && !_groundDetection.IsGrounded)
		{
			_heightMove = -1;
		}
		else
		{
			_heightMove = 0;
		}

	    float vertInput = Input.GetAxis("Vertical");
	    float horrInput = Input.GetAxis("Horizontal");
		float heightInput = Input.GetAxis("Height");

		// Each axis only overwrites its field while it reads nonzero, so the last nonzero reading
		// stays in _move or _yaw until another replaces it. Height input overrides the flag result
		// above only while it is nonzero.
		if (vertInput != 0f)
		{
			_move = vertInput;
		}

		if (horrInput != 0f)
		{
			_yaw = horrInput;
		}

		if (heightInput != 0f)
		{
			_heightMove = heightInput;
		}
	}

	private void FixedUpdate()
	{
		// State is re-read from the transforms each step, so the targets are built from where the
		// body is now.
		_position = transform.position;

		_stabilizerRotation = transform.rotation.eulerAngles;
		_rotation = _stabilizer.localRotation.eulerAngles;

		_heliRotation = _helicopter.localRotation.eulerAngles;

		UpdatePosition();
		UpdateRotation();

		ApplyUpdates();

        // target2's local Z, copied here from target, scales the model's nose tilt in
        // ApplyUpdates.
        target1.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
        target2.position = target.position;
    }

	#endregion

	#region Private Functions

	// Moves
	private void UpdatePosition()
	{
		// Example: _move 1 puts the target 500 units ahead along the stabilizer's forward axis,
		// and _heightMove -1 puts it 170 units lower. The model's nose-tilt target is 30 degrees
		// per unit of _move.
		_targetPosition = _position + (_stabilizer.forward * _moveSpeed * _move) + (Vector3.up * _heightSpeed * _heightMove);

		_heliTargetRotation.x = _heliRotateSpeed * _move;
	}

	// Rotates
	private void UpdateRotation()
	{
		// Each step the target sits 50 degrees per unit of input beyond the current angle, so
		// holding input keeps it ahead. Negative _pitch raises X, and the model banks -30 degrees
		// per unit of yaw.
		_targetRotation.x = _rotation.x + (_rotateSpeed * -_pitch);

		_targetRotation.y = _rotation.y + (_rotateSpeed * _yaw);
		_targetRotation.z = 0;

		_heliTargetRotation.z = -30 * _yaw;

		if (_targetRotation.x < 180 && _targetRotation.x > _lowerPitchLimit)
		{
			_targetRotation.x = _lowerPitchLimit;
		}
		else if (_targetRotation.x > 180 && _targetRotation.x < _upperPitchLimit)
		{
			_targetRotation.x = _upperPitchLimit;
		}
	}

	private void ApplyUpdates()
	{
		// Apply smoothed movement
		_position = Vector3.SmoothDamp(_position, _targetPosition, ref _posSpeed, _moveTime);
		_rigidbody.MovePosition(_position);

		// The root's own rotation is always damped toward identity on all three axes, and steering
		// is carried by _stabilizer.
		_stabilizerRotation.x = Mathf.SmoothDampAngle(_stabilizerRotation.x, 0, ref _stabilizationSpeed.x, _rotateTime);
		_stabilizerRotation.y = Mathf.SmoothDampAngle(_stabilizerRotation.y, 0, ref _stabilizationSpeed.y, _rotateTime);
		_stabilizerRotation.z = Mathf.SmoothDampAngle(_stabilizerRotation.z, 0, ref _stabilizationSpeed.z, _rotateTime);

		_rigidbody.MoveRotation(Quaternion.Euler(_stabilizerRotation));

		// Apply smoothed rotation
		_rotation.x = Mathf.SmoothDamp(_rotation.x, _targetRotation.x, ref _rotSpeed.x, _rotateTime);
		_rotation.y = Mathf.SmoothDamp(_rotation.y, _targetRotation.y, ref _rotSpeed.y, _rotateTime);

		// When the current and target Z angles lie on opposite sides of 180, the damped value is
		// negated.
		if (_rotation.z > 180f && _targetRotation.z < 180f)
		{
			_rotation.z = -Mathf.SmoothDamp(_rotation.z, _targetRotation.z, ref _rotSpeed.z, _rotateTime);
		}
		else if (_rotation.z < 180f && _targetRotation.z > 180f)
		{
			_rotation.z = -Mathf.SmoothDamp(_rotation.z, _targetRotation.z, ref _rotSpeed.z, _rotateTime);
		}
		else
		{
			_rotation.z = Mathf.SmoothDamp(_rotation.z, _targetRotation.z, ref _rotSpeed.z, _rotateTime);
		}

		_stabilizer.localRotation = Quaternion.Euler(_rotation);

		// _stabilizer2 is given the negated stabilizer pitch.
		_stabilizer2.localEulerAngles = new Vector3(-_rotation.x, 0, 0);

		// The damped nose tilt is multiplied by target2's local Z, so with target2 at local Z 0
		// the model's X angle is zero.
		_heliRotation.x = Mathf.SmoothDampAngle(_heliRotation.x,_heliTargetRotation.x,ref _heliSpeed.x,_heliRotateTime) * target2.localPosition.z;
		_heliRotation.y = Mathf.SmoothDampAngle(_heliRotation.y, _heliTargetRotation.y, ref _heliSpeed.y, _heliRotateTime);
		_heliRotation.z = Mathf.SmoothDampAngle(_heliRotation.z, _heliTargetRotation.z, ref _heliSpeed.z, _heliRotateTime);

		_helicopter.localRotation = Quaternion.Euler(_heliRotation);

        // The root's pitch and roll are forced to zero after MoveRotation, keeping only its yaw.
        transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
    }

	#endregion

	private void OnDisable()
    {
        // Detaching and re-parenting keeps the model's world pose while _stabilizer takes on its
        // angles and _stabilizer2 is zeroed, so the visible orientation carries over once the
        // dynamics stop.
        _helicopter.parent = null;
        _stabilizer.eulerAngles = _helicopter.eulerAngles;
        _stabilizer2.localEulerAngles = Vector3.zero;
        _helicopter.parent = _stabilizer2;
    }

    private void OnEnable()
    {
		// Clears the direction flags so that a re-enabled component does not resume a stale climb
		// or descent.
		_up = false;
		_down = false;

		_forward = false;
		_backward = false;
	}
}
