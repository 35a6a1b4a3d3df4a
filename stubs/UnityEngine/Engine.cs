// Stand-in for the game engine's player loop, and the hooks that the host (the example) and the
// tests use to play it: register scenes, run frames, name the PlayerPrefs file, see Quit, clear
// the world. Messages (Awake, OnEnable, Start, Update, ...) are found by name on a component's
// class and its base classes; one that throws is logged with its stack and play goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Every frame lasts exactly 0.02 seconds here, so Run(1) plays 50 frames; Unity's frame
		/// times vary from frame to frame.
		/// </summary>
		public const float FrameTime = 0.02f;

		static readonly List<KeyValuePair<string, Action>> _scenes = new List<KeyValuePair<string, Action>>();
		static readonly List<GameObject> _objects = new List<GameObject>();
		static readonly List<Object> _toDestroy = new List<Object>();
		static readonly List<Coroutine> _coroutines = new List<Coroutine>();
		static readonly List<Invocation> _invokes = new List<Invocation>();
		internal static readonly List<AsyncOperation> _loads = new List<AsyncOperation>();
		static readonly Dictionary<string, MethodInfo> _methods = new Dictionary<string, MethodInfo>();
		static bool _building;
		static int _switchTo = -1;

		public static bool QuitRequested { get; internal set; }
		public static string PrefsFile { set { PlayerPrefs.UseFile(value); } }
		public static int ActiveScene { get; private set; } = -1;

		public static void AddScene(string name, Action build)
		{
			_scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		internal static int SceneIndex(string name)
		{
			int index = _scenes.FindIndex(s => s.Key == name);
			if (index < 0) throw new ArgumentException("Scene '" + name + "' is not in the build");
			return index;
		}

		internal static void LoadAtEndOfFrame(int index)
		{
			if (index < 0 || index >= _scenes.Count) throw new ArgumentException("Scene " + index + " is not in the build");
			_switchTo = index;
		}

		/// <summary>Plays one frame: FixedUpdate, the physics step, Update, coroutines and Invokes, LateUpdate.</summary>
		public static void Frame()
		{
			Time.Advance();
			RunStarts();
			// This stub runs one FixedUpdate and one physics step per frame; Unity runs as many
			// fixed steps as the elapsed time needs, possibly none.
			if (Time.timeScale > 0)
			{
				Send("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
				RunStarts();
			}
			Send("Update");
			StepCoroutines();
			StepInvokes();
			Send("LateUpdate");
			EndOfFrame();
		}

		/// <summary>Lets the given seconds of play pass, at 50 frames a second.</summary>
		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0 && !QuitRequested; i--) Frame();
		}

		/// <summary>Clears the whole world: objects, scenes, time, input, prefs and the Quit request.</summary>
		public static void Reset()
		{
			foreach (GameObject go in _objects)
			{
				go._destroyed = true;
				foreach (Component c in go._components) c._destroyed = true;
			}
			_objects.Clear();
			_scenes.Clear();
			_toDestroy.Clear();
			_coroutines.Clear();
			_invokes.Clear();
			_loads.Clear();
			_switchTo = -1;
			ActiveScene = -1;
			QuitRequested = false;
			Time.Reset();
			Input.Reset();
			Physics.Reset();
			PlayerPrefs.UseFile(null);
		}

		internal static List<GameObject> Objects() { return new List<GameObject>(_objects); }

		internal static void Register(GameObject go) { _objects.Add(go); }

		// ---- life cycle ----

		internal static void Added(Component c)
		{
			if (!_building && c.gameObject.activeInHierarchy) Activate(c);
		}

		internal static void Propagate(GameObject go, bool active)
		{
			if (_building) return;
			foreach (Component c in go._components.ToArray())
			{
				if (go.activeInHierarchy != active) return;
				if (active) Activate(c);
				else Deactivate(c);
			}
			foreach (Transform child in go.transform._children.ToArray())
				if (child.gameObject._activeSelf) Propagate(child.gameObject, active);
		}

		internal static void Refresh(Behaviour b)
		{
			if (_building || !b._awoken) return;
			if (IsLive(b) && !b._enableSent)
			{
				b._enableSent = true;
				Call(b, "OnEnable");
			}
			else if (!IsLive(b) && b._enableSent)
			{
				b._enableSent = false;
				Call(b, "OnDisable");
			}
		}

		static void Activate(Component c)
		{
			if (c._destroyed || !c.gameObject.activeInHierarchy) return;
			if (!c._awoken)
			{
				c._awoken = true;
				Call(c, "Awake");
			}
			if (IsLive(c) && !c._enableSent)
			{
				c._enableSent = true;
				Call(c, "OnEnable");
			}
		}

		static void Deactivate(Component c)
		{
			if (c._enableSent)
			{
				c._enableSent = false;
				Call(c, "OnDisable");
			}
			if (c is MonoBehaviour mb) StopCoroutines(mb, r => true);
		}

		internal static bool IsLive(Component c)
		{
			return !c._destroyed && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled);
		}

		static void RunStarts()
		{
			foreach (GameObject go in Objects())
				foreach (Component c in go._components.ToArray())
					if (c is MonoBehaviour && !c._started && c._awoken && IsLive(c))
					{
						c._started = true;
						object result = Call(c, "Start");
						if (result is IEnumerator routine) ((MonoBehaviour)c).StartCoroutine(routine);
					}
		}

		static void Send(string message)
		{
			foreach (GameObject go in Objects())
				foreach (Component c in go._components.ToArray())
					if (c is MonoBehaviour && c._started && IsLive(c)) Call(c, message);
		}

		/// <summary>Calls the named method of the component's class or its base classes, if it has one; logs what it throws.</summary>
		internal static object Call(Component c, string name, params object[] args)
		{
			MethodInfo method = FindMethod(c.GetType(), name, args.Length);
			if (method == null) return null;
			try
			{
				return method.Invoke(c, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		static MethodInfo FindMethod(Type type, string name, int parameters)
		{
			string key = type.FullName + "." + name + "/" + parameters;
			MethodInfo found;
			if (_methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
			_methods[key] = found;
			return found;
		}

		// ---- destruction and scenes ----

		internal static void QueueDestroy(Object obj)
		{
			if (!_toDestroy.Contains(obj)) _toDestroy.Add(obj);
		}

		static void DestroyNow(Object obj)
		{
			if (obj._destroyed) return;
			if (obj is Component c)
			{
				Dispose(c);
				c.gameObject._components.Remove(c);
				return;
			}
			var go = (GameObject)obj;
			foreach (Transform child in go.transform._children.ToArray()) DestroyNow(child.gameObject);
			foreach (Component component in go._components.ToArray()) Dispose(component);
			go._destroyed = true;
			go.transform.SetParent(null, false);
			_objects.Remove(go);
		}

		static void Dispose(Component c)
		{
			Deactivate(c);
			if (c._awoken) Call(c, "OnDestroy");
			c._destroyed = true;
		}

		static void EndOfFrame()
		{
			foreach (AsyncOperation load in _loads.ToArray())
			{
				// Each load takes three ends of frame here, with progress going 0.3, 0.6, then
				// 0.9, and the scene switches on the third if activation is allowed; Unity's
				// progress follows the real load instead.
				load.progress = Math.Min(0.9f, load.progress + 0.3f);
				if (load.progress >= 0.9f && load.allowSceneActivation)
				{
					_loads.Remove(load);
					SwitchScene(load._scene);
					load.progress = 1;
					load.isDone = true;
				}
			}
			if (_switchTo >= 0)
			{
				int index = _switchTo;
				_switchTo = -1;
				SwitchScene(index);
			}
			foreach (Object obj in _toDestroy.ToArray()) DestroyNow(obj);
			_toDestroy.Clear();
		}

		/// <summary>Destroys every object not kept by DontDestroyOnLoad, builds the scene, then sends OnLevelWasLoaded.</summary>
		internal static void SwitchScene(int index)
		{
			foreach (GameObject go in Objects())
				if (!go.transform.root.gameObject._persistent) DestroyNow(go);
			ActiveScene = index;
			int first = _objects.Count;
			_building = true;
			try
			{
				_scenes[index].Value();
			}
			finally
			{
				_building = false;
			}
			foreach (GameObject go in _objects.Skip(first).ToList())
				foreach (Component c in go._components.ToArray()) Activate(c);
			foreach (GameObject go in Objects())
				foreach (Component c in go._components.ToArray())
					if (IsLive(c)) Call(c, "OnLevelWasLoaded", index);
		}

		// ---- coroutines and Invoke ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var coroutine = new Coroutine { _owner = owner, _routine = routine, _methodName = methodName };
			_coroutines.Add(coroutine);
			Step(coroutine);
			return coroutine;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> match)
		{
			foreach (Coroutine c in _coroutines.ToArray())
				if (c._owner == (object)owner && match(c)) Finish(c);
		}

		static void Finish(Coroutine c)
		{
			c._done = true;
			_coroutines.Remove(c);
		}

		static void Step(Coroutine c)
		{
			c._frame = Time.frameCount;
			c._resumeAt = 0;
			c._waitFor = null;
			bool more;
			try
			{
				more = c._routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				more = false;
			}
			if (!more)
			{
				Finish(c);
				return;
			}
			object current = c._routine.Current;
			// Any other yielded value, null or a Coroutine alike, resumes on the next frame here;
			// Unity waits for a yielded Coroutine to finish first.
			if (current is WaitForSeconds wait) c._resumeAt = Time._time + wait._seconds;
			else if (current is AsyncOperation load) c._waitFor = load;
		}

		static void StepCoroutines()
		{
			foreach (Coroutine c in _coroutines.ToArray())
			{
				if (c._done) continue;
				if (c._owner._destroyed || !c._owner.gameObject.activeInHierarchy)
				{
					Finish(c);
					continue;
				}
				if (c._frame == Time.frameCount) continue;
				if (c._resumeAt > 0 && Time._time + 1e-6 < c._resumeAt) continue;
				if (c._waitFor != null && !c._waitFor.isDone) continue;
				Step(c);
			}
		}

		internal static void Invoke(MonoBehaviour owner, string methodName, float time, float repeatRate)
		{
			_invokes.Add(new Invocation { _owner = owner, _methodName = methodName, _at = Time._time + time, _repeatRate = repeatRate });
		}

		static void StepInvokes()
		{
			foreach (Invocation invoke in _invokes.ToArray())
			{
				if (invoke._owner._destroyed)
				{
					_invokes.Remove(invoke);
					continue;
				}
				if (Time._time + 1e-6 < invoke._at) continue;
				if (invoke._repeatRate > 0) invoke._at += invoke._repeatRate;
				else _invokes.Remove(invoke);
				Call(invoke._owner, invoke._methodName);
			}
		}

		sealed class Invocation
		{
			public MonoBehaviour _owner;
			public string _methodName;
			public double _at;
			public float _repeatRate;
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour _owner;
		internal IEnumerator _routine;
		internal string _methodName;
		internal int _frame;
		internal double _resumeAt;
		internal AsyncOperation _waitFor;
		internal bool _done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float _seconds;
		public WaitForSeconds(float seconds) { _seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal int _scene;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
		public bool allowSceneActivation = true;
	}
}
