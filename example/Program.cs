using System;
using UnityEngine;

namespace Example
{
	public static class Program
	{
		/// <summary>dotnet run --project example [prefs-file]</summary>
		public static void Main(string[] args)
		{
			Engine.PrefsFile = args.Length > 0 ? args[0] : "playerprefs.txt";
			Scenes.Register();
			Scenes.Play();
			string line;
			while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
			{
				Player.Do(line);
				Engine.Frame();
			}
			// The engine writes PlayerPrefs when the game ends.
			PlayerPrefs.Save();
		}
	}
}
