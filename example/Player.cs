using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Example
{
	/// <summary>What the player does, one typed command at a time; touches go to a control's handlers as the engine's event system sends them.</summary>
	public static class Player
	{
		static readonly HashSet<string> _dragging = new HashSet<string>();

		public static void Do(string line)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) return;
			switch (words[0])
			{
				case "wait": Engine.Run(Number(words[1])); break;
				case "look": Look(); break;
				case "click": Touch<IPointerClickHandler>(Name(words, 0), h => h.OnPointerClick(new PointerEventData())); break;
				case "press": Touch<IPointerDownHandler>(Name(words, 0), h => h.OnPointerDown(new PointerEventData())); break;
				case "release": Release(Name(words, 0)); break;
				case "slide": Touch<Slider>(Name(words, 1), s => s.value = Number(words[words.Length - 1])); break;
				case "drag": Drag(Name(words, 2), new Vector2(Number(words[words.Length - 2]), Number(words[words.Length - 1]))); break;
				case "key": Input.SetAxis(words[1], Number(words[2])); break;
				case "tilt": Input.acceleration = new Vector3(Number(words[1]), Number(words[2]), Number(words[3])); break;
				default: Console.WriteLine("Unknown command: " + words[0]); break;
			}
		}

		static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

		static string Name(string[] words, int trailingNumbers)
		{
			return string.Join(" ", words.Skip(1).Take(words.Length - 1 - trailingNumbers));
		}

		/// <summary>The active control of that name, if a finger can touch it: not locked, nor under a group that blocks touches.</summary>
		static GameObject Control(string name)
		{
			GameObject control = GameObject.Find(name);
			if (control == null)
			{
				Console.WriteLine("There is no " + name + " on the screen");
				return null;
			}
			foreach (CanvasGroup group in Groups(control.transform))
				if (!group.blocksRaycasts) control = null;
			Selectable selectable = control == null ? null : control.GetComponent<Selectable>();
			if (control == null || (selectable != null && !selectable.IsInteractable()))
			{
				Console.WriteLine(name + " can't be touched");
				return null;
			}
			return control;
		}

		static void Touch<T>(string name, Action<T> send)
		{
			GameObject control = Control(name);
			if (control == null) return;
			// As the engine's event system does, a handler that throws is logged and play goes on.
			foreach (T handler in control.GetComponents<T>())
				try { send(handler); }
				catch (Exception e) { Debug.LogException(e); }
		}

		static void Release(string name)
		{
			Touch<IPointerUpHandler>(name, h => h.OnPointerUp(new PointerEventData()));
			if (_dragging.Remove(name)) Touch<IEndDragHandler>(name, h => h.OnEndDrag(new PointerEventData()));
		}

		static void Drag(string name, Vector2 move)
		{
			Touch<IPointerDownHandler>(name, h => h.OnPointerDown(new PointerEventData()));
			Touch<IBeginDragHandler>(name, h => h.OnBeginDrag(new PointerEventData()));
			Touch<IDragHandler>(name, h => h.OnDrag(new PointerEventData { position = move, delta = move }));
			_dragging.Add(name);
		}

		/// <summary>Prints what shows on the screen, and where the player is.</summary>
		static void Look()
		{
			foreach (MonoBehaviour m in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
			{
				if (!m.enabled || Groups(m.transform).Any(g => g.alpha == 0)) continue;
				if (m is Text text) Console.WriteLine(m.name + ": " + text.text);
				else if (m is Slider slider) Console.WriteLine(m.name + " = " + slider.value.ToString("0.00", CultureInfo.InvariantCulture));
				else if (m is Toggle toggle) Console.WriteLine(m.name + (toggle.isOn ? " on" : " off"));
				else if (m is Button button) Console.WriteLine("[" + m.name + (button.IsInteractable() ? "]" : " locked]"));
			}
			GameObject player = GameObject.Find("Airplane");
			if (player != null) Console.WriteLine("Player at " + player.transform.position);
		}

		/// <summary>The canvas groups that hold the transform.</summary>
		static IEnumerable<CanvasGroup> Groups(Transform transform)
		{
			for (Transform t = transform; t != null; t = t.parent)
				foreach (CanvasGroup group in t.GetComponents<CanvasGroup>()) yield return group;
		}
	}
}
