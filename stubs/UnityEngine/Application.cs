// Plain stand-in for the Unity engine: Application, PlayerPrefs (kept in a small file in the
// working folder) and Debug, which print to the console.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName;
		// Host side: set by Quit.
		public static bool quitRequested;

		// The level is built at the end of the frame.
		public static void LoadLevel (string name)
		{
			if (Engine.scenes.ContainsKey (name))
				Engine.pendingLevel = name;
			else
				Debug.LogError ("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
		}

		public static void Quit ()
		{
			quitRequested = true;
		}

		// The phone would open it; here it is printed.
		public static void OpenURL (string url)
		{
			Console.WriteLine ("url " + url);
		}
	}

	public static class PlayerPrefs
	{
		// Host side: the file the prefs are saved in.
		public static string path = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values ()
		{
			if (values == null) {
				values = new Dictionary<string, int> ();
				if (File.Exists (path))
					foreach (string line in File.ReadAllLines (path)) {
						string[] parts = line.Split ('=');
						values [parts [0]] = int.Parse (parts [1]);
					}
			}
			return values;
		}

		internal static void Unload ()
		{
			values = null;
		}

		public static void SetInt (string key, int value)
		{
			Values () [key] = value;
		}

		public static int GetInt (string key)
		{
			int value;
			return Values ().TryGetValue (key, out value) ? value : 0;
		}

		public static bool HasKey (string key)
		{
			return Values ().ContainsKey (key);
		}

		public static void Save ()
		{
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, int> pair in Values ())
				lines.Add (pair.Key + "=" + pair.Value);
			File.WriteAllLines (path, lines);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Console.WriteLine ("error: " + message);
		}
	}
}
