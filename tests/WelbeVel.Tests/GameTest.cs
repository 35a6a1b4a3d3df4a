using System;
using System.IO;
using System.Reflection;
using Example;
using UnityEngine;
using UnityEngine.Purchasing;
using WelbeVel.IAP;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WelbeVel.Tests
{
	/// <summary>Each test starts the game as the example does, in a fresh world, with the log captured.</summary>
	public abstract class GameTest : IDisposable
	{
		readonly TextWriter _console = Console.Out;
		StringWriter _log = new StringWriter();

		protected GameTest() { Start(null); }

		/// <summary>A new run of the game, as a new process would start it.</summary>
		protected void Start(string prefsFile)
		{
			Console.SetOut(_log = new StringWriter());
			Engine.Reset();
			Engine.PrefsFile = prefsFile;
			typeof(vg_IAPManagers).GetField("m_StoreController", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
			RewardedVideoButton.CLAIMED = 0;
			UnityPurchasing.Paid = false;
			Scenes.Register();
			Scenes.Play();
		}

		protected string Log { get { return _log.ToString(); } }

		/// <summary>Runs each command, then a frame, as the example does.</summary>
		protected void Do(params string[] commands)
		{
			foreach (string command in commands)
			{
				Player.Do(command);
				Engine.Frame();
			}
		}

		protected string Look()
		{
			int start = Log.Length;
			Do("look");
			return Log.Substring(start);
		}

		/// <summary>Starts the mission from the menu, turns into the helicopter, climbs and flies ahead.</summary>
		protected void TakeOff(string missionButton)
		{
			Do("click " + missionButton, "wait 3", "click Switch", "wait 2", "key Height 1", "wait 2", "key Height 0", "drag Joystick 0 175");
		}

		protected void Give(int gold) { Manager.GetComponent<Gold>().Add(gold); }

		protected int Count(string text) { return Log.Split(text).Length - 1; }

		protected static GameObject Obj(string name) { return GameObject.Find(name); }

		protected static T Find<T>() { return UnityEngine.Object.FindObjectOfType<T>(); }
		protected static GameManager Manager { get { return Find<GameManager>(); } }

		public void Dispose() { Console.SetOut(_console); }
	}
}
