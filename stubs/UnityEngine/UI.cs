// Stand-in for the game engine's UI: controls keep their values; a change of a slider's value or a
// toggle's state runs its onValueChanged. Nothing is drawn.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public float fillAmount = 1;
	}

	public class Selectable : MonoBehaviour
	{
		public bool interactable = true;

		/// <summary>Interactable, and no CanvasGroup above it forbids it.</summary>
		public bool IsInteractable()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				CanvasGroup group = t.GetComponent<CanvasGroup>();
				if (group != null && !group.interactable) return false;
			}
			return interactable;
		}
	}

	public class Button : Selectable, IPointerClickHandler
	{
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public void OnPointerClick(PointerEventData eventData)
		{
			if (IsInteractable()) onClick.Invoke();
		}
	}

	public class Toggle : Selectable, IPointerClickHandler
	{
		public class ToggleEvent : UnityEvent<bool> { }

		public ToggleEvent onValueChanged = new ToggleEvent();
		bool _isOn = true;

		public bool isOn
		{
			get { return _isOn; }
			set
			{
				if (_isOn == value) return;
				_isOn = value;
				onValueChanged.Invoke(value);
			}
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			if (IsInteractable()) isOn = !isOn;
		}
	}

	public class Slider : Selectable
	{
		public class SliderEvent : UnityEvent<float> { }

		public SliderEvent onValueChanged = new SliderEvent();
		float _value;

		/// <summary>From 0 to 1.</summary>
		public float value
		{
			get { return _value; }
			set
			{
				value = Mathf.Clamp01(value);
				if (_value == value) return;
				_value = value;
				onValueChanged.Invoke(value);
			}
		}
	}
}
