// The start: the host's part. Builds the scenes, loads the main menu and runs one frame of 1/30 s for
// each line of standard input, printing what the player would see.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program
{
	static Dictionary<GUIText, string> shown = new Dictionary<GUIText, string> ();

	public static void Main ()
	{
		Scenes.Start ();
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine ()) != null)
			Step (line);
	}

	// One line: "X,Y,Phase" for each touch (its fingerId is its place on the line) and "space" to
	// hold Space, for one frame; an empty line is a frame with no input; "wait S" runs S seconds.
	public static void Step (string line)
	{
		List<Touch> touches = new List<Touch> ();
		List<KeyCode> keys = new List<KeyCode> ();
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 2 && words [0] == "wait") {
			float frames = float.Parse (words [1], CultureInfo.InvariantCulture) * 30;
			Input.Set (touches.ToArray ());
			for (int i = 0; i < frames && !Application.quitRequested; i++)
				Frame ();
			return;
		}
		foreach (string word in words) {
			if (word == "space") {
				keys.Add (KeyCode.Space);
				continue;
			}
			string[] parts = word.Split (',');
			Touch touch = new Touch ();
			touch.position = new Vector2 (float.Parse (parts [0], CultureInfo.InvariantCulture), float.Parse (parts [1], CultureInfo.InvariantCulture));
			touch.phase = (TouchPhase)Enum.Parse (typeof(TouchPhase), parts [2]);
			touch.fingerId = touches.Count;
			touch.tapCount = 1;
			touches.Add (touch);
		}
		Input.Set (touches.ToArray (), keys.ToArray ());
		Frame ();
	}

	static void Frame ()
	{
		Engine.Frame (1f / 30);
		if (Application.quitRequested)
			Console.WriteLine ("quit");
		foreach (GUIText text in UnityEngine.Object.FindObjectsOfType<GUIText> ()) {
			string last;
			if (shown.TryGetValue (text, out last) ? last != text.text : text.text != "")
				Console.WriteLine ("text " + text.name + ": " + text.text.Replace ("\n", " / "));
			shown [text] = text.text;
		}
	}
}
