/*
 * Turns drags on a UI element into helicopter inputs in [-1,1]. The drag start becomes the centre,
 * the horizontal offset drives yaw, and the vertical offset drives pitch, or _move when mode is
 * false. The knob follows the input and returns to its rest position when the drag ends.
 */
using UnityEngine;

using UnityEngine.EventSystems;

public class Joystick : MonoBehaviour
{
	public HelicopterDynamics _aircraft;
	public RectTransform button;
	public float x;
	public float y;

	Vector2 _center = Vector2.zero;
	float _maxDistance;
	public bool mode;

	void Start()
	{
		if (_aircraft == null)
		{
			Debug.LogError("No aircraft.");
			this.enabled = false;
			return;
		}

		Vector3[] corners = new Vector3[4];
		GetComponent<RectTransform>().GetWorldCorners(corners);

		Vector2 maxDistance = Vector2.zero;

		maxDistance.x = Mathf.Abs(corners[0].x - corners[2].x);
		maxDistance.y = Mathf.Abs(corners[0].y - corners[1].y);

		// Half the shorter side of the element's world rectangle is the drag distance for full
		// deflection; a 400 by 300 rect gives 150.
		_maxDistance = Mathf.Min(maxDistance.x, maxDistance.y);
		_maxDistance *= 0.5f;
	}

	public void OnBeginDrag(BaseEventData data)
	{
		_center = ((PointerEventData)data).position;
	}

	public void OnDrag(BaseEventData data)
	{
		Vector2 position = ((PointerEventData)data).position - _center;
		if(mode)
		{
			// With _maxDistance at 150, dragging 75 to the right gives InverseLerp 0.75 and yaw
			// 0.5; the reversed y range plus the minus sign makes an upward drag positive.
			_aircraft._yaw = (Mathf.InverseLerp(-_maxDistance, _maxDistance, position.x ) - 0.5f) * 2;
			_aircraft._pitch = -(Mathf.InverseLerp(_maxDistance, -_maxDistance, position.y) - 0.5f) * 2;

			x = _aircraft._yaw;
			y = _aircraft._pitch;
		}
		else
		{
			_aircraft._yaw = (Mathf.InverseLerp(-_maxDistance, _maxDistance, position.x) - 0.5f) * 2;
			_aircraft._move = -(Mathf.InverseLerp(_maxDistance, -_maxDistance, position.y) - 0.5f) * 2;

			x = _aircraft._yaw;
			y = _aircraft._move;
		}


		// The knob goes to (175 + x*175, y*175), so x=0.5 and y=0 place it at (262.5, 0) and zero
		// input returns it to (175, 0).
		button.anchoredPosition = new Vector2(175 + x * 175, y * 175);
	}

	public void OnEndDrag()
	{
		if(mode)
		{
			_aircraft._yaw = 0;
			_aircraft._pitch = 0;
			x = 0;
			y = 0; 
		}
		else
	 	{
			_aircraft._yaw = 0;
			_aircraft._move = 0;
			x = 0;
			y = 0;
		}

		button.anchoredPosition = new Vector2(175 + x * 175, y * 175);
	}
}
