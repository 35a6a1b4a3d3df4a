// Stand-in for the game engine: time, input set by the host, PlayerPrefs, the log on standard
// output, the application, resources and the inspector attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		internal static double _time;
		public static float timeScale = 1;
		public static float deltaTime { get { return Engine.FrameTime * timeScale; } }
		/// <summary>
		/// Read-only and scaled by timeScale here, unlike Unity, where fixedDeltaTime is a settable
		/// step that timeScale leaves alone.
		/// </summary>
		public static float fixedDeltaTime { get { return Engine.FrameTime * timeScale; } }
		public static float time { get { return (float)_time; } }
		public static int frameCount { get; private set; }

		internal static void Advance()
		{
			frameCount++;
			_time += deltaTime;
		}

		internal static void Reset()
		{
			_time = 0;
			timeScale = 1;
			frameCount = 0;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly Dictionary<string, float> _axes = new Dictionary<string, float>();

		/// <summary>The device's tilt, set by the host.</summary>
		public static Vector3 acceleration { get; set; }

		/// <summary>The fingers on the screen, set by the host.</summary>
		public static Touch[] touches { get; set; } = new Touch[0];

		/// <summary>
		/// An axis that was never set gives 0 here, unlike Unity, which throws for an undefined
		/// axis.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			float value;
			return _axes.TryGetValue(axisName, out value) ? value : 0;
		}

		/// <summary>Holds a keyboard axis at the value, set by the host; 0 lets go.</summary>
		public static void SetAxis(string axisName, float value) { _axes[axisName] = value; }

		internal static void Reset()
		{
			_axes.Clear();
			acceleration = Vector3.zero;
			touches = new Touch[0];
		}
	}

	/// <summary>Kept in memory; where the host names a file, loaded from it at first use and written by Save().</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> _values = new Dictionary<string, object>();
		static string _file;
		static bool _loaded;

		internal static void UseFile(string file)
		{
			_file = file;
			_loaded = false;
			_values.Clear();
		}

		static Dictionary<string, object> Values()
		{
			if (_loaded) return _values;
			_loaded = true;
			if (_file == null || !File.Exists(_file)) return _values;
			foreach (string line in File.ReadAllLines(_file))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3) continue;
				if (parts[0] == "int") _values[parts[1]] = int.Parse(parts[2], CultureInfo.InvariantCulture);
				else if (parts[0] == "float") _values[parts[1]] = float.Parse(parts[2], CultureInfo.InvariantCulture);
				else _values[parts[1]] = parts[2];
			}
			return _values;
		}

		static T Get<T>(string key, T defaultValue)
		{
			object value;
			return Values().TryGetValue(key, out value) && value is T t ? t : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Values()[key] = value; }
		public static void SetFloat(string key, float value) { Values()[key] = value; }
		public static void SetString(string key, string value) { Values()[key] = value; }
		public static bool HasKey(string key) { return Values().ContainsKey(key); }

		public static void Save()
		{
			if (_file == null) return;
			var lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in Values())
			{
				string type = pair.Value is int ? "int" : pair.Value is float ? "float" : "string";
				lines.Add(type + "\t" + pair.Key + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
			}
			File.WriteAllLines(_file, lines);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogException(Exception exception) { Console.WriteLine("Exception: " + exception); }

		// Draws nothing: there is no renderer.
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public enum RuntimePlatform { OSXPlayer, WindowsPlayer, IPhonePlayer, Android, LinuxPlayer }

	public static class Application
	{
		/// <summary>
		/// Always LinuxPlayer here, unlike Unity, which reports the platform the player runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Engine.QuitRequested = true;
		}
	}

	/// <summary>
	/// Load gives null for every path here, unlike Unity, which loads assets from Resources
	/// folders.
	/// </summary>
	public static class Resources
	{
		// There are no resources here.
		public static Object Load(string path, Type systemTypeInstance) { return null; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	public abstract class PropertyAttribute : Attribute { }

	public sealed class HeaderAttribute : PropertyAttribute
	{
		public HeaderAttribute(string header) { }
	}

	public sealed class SpaceAttribute : PropertyAttribute
	{
		public SpaceAttribute() { }
		public SpaceAttribute(float height) { }
	}

	/// <summary>
	/// This stub ignores its type, unlike Unity, which adds the required component whenever the
	/// class is added to an object.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}

	[AttributeUsage(AttributeTargets.Method)]
	public sealed class ContextMenu : Attribute
	{
		public ContextMenu(string itemName) { }
	}
}
