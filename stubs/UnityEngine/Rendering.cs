// Stand-in for the game engine's renderer-side parts: they keep the values they are given and draw
// nothing. Sounds are logged.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		readonly Dictionary<string, Color> _colors = new Dictionary<string, Color>();
		public Vector2 mainTextureScale;
		public Vector2 mainTextureOffset;

		public Color GetColor(string name)
		{
			Color color;
			return _colors.TryGetValue(name, out color) ? color : new Color(0, 0, 0, 0);
		}

		public void SetColor(string name, Color color) { _colors[name] = color; }
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public sealed class Light : Behaviour
	{
		public float intensity = 1;
	}

	public sealed class Sprite : Object { }

	/// <summary>Alive for its duration after its object is enabled.</summary>
	public sealed class ParticleSystem : Component
	{
		public float duration = 5;
		float _startTime;

		void OnEnable() { _startTime = Time.time; }

		public bool IsAlive(bool withChildren) { return Time.time - _startTime < duration; }
	}

	public sealed class Animator : Behaviour
	{
		readonly Dictionary<string, bool> _bools = new Dictionary<string, bool>();

		public bool GetBool(string name)
		{
			bool value;
			return _bools.TryGetValue(name, out value) && value;
		}

		public void SetBool(string name, bool value) { _bools[name] = value; }
	}

	public sealed class AudioClip : Object { }

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;

		public void Play() { Debug.Log("Sound: " + name + (clip != null ? " plays " + clip.name : " plays")); }
		public void PlayOneShot(AudioClip clip) { Debug.Log("Sound: " + name + " plays " + (clip != null ? clip.name : "nothing")); }
	}

	/// <summary>A picture on the screen; a touch hits it inside its pixel inset.</summary>
	public sealed class GUITexture : Behaviour
	{
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
	}

	public sealed class CanvasGroup : Behaviour
	{
		public float alpha = 1;
		public bool interactable = true;
		public bool blocksRaycasts = true;
	}
}
