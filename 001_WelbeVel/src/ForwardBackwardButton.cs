/*
 * Moves a UI element to y = _newY while the button is held and back to its starting anchored
 * position on release. Start must run first so both positions are cached.
 */
using UnityEngine;

public class ForwardBackwardButton : MonoBehaviour {

	[SerializeField] private float _newY;

	private RectTransform _recttransform;
	private Vector2 _originalPosition;
	private Vector2 _newPosition;

	public void OnButtonDown() {
		_recttransform.anchoredPosition = _newPosition;
	}

	public void OnButtonUp() {
		_recttransform.anchoredPosition = _originalPosition;
	}

	// Use this for initialization
	void Start () {
		_recttransform = GetComponent<RectTransform>();
		_originalPosition = _recttransform.anchoredPosition;
		_newPosition = _recttransform.anchoredPosition;
		// Only y changes; x stays at the original anchored value.
		_newPosition.y = _newY;
	}
	
}
