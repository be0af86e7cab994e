// Plain stand-in for the Unity engine: time, screen and input, all set by the host each frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width;
		public static int height;
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public enum KeyCode
	{
		None,
		Space
	}

	public enum ForceMode
	{
		Force,
		Impulse
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
		public int tapCount;
	}

	public static class Input
	{
		static Touch[] touches = new Touch[0];
		static List<KeyCode> keys = new List<KeyCode> ();

		// Host side: the touches and held keys of the coming frame.
		public static void Set (Touch[] frameTouches, params KeyCode[] heldKeys)
		{
			touches = frameTouches;
			keys = new List<KeyCode> (heldKeys);
		}

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch (int index)
		{
			return touches [index];
		}

		public static bool GetKey (KeyCode key)
		{
			return keys.Contains (key);
		}
	}
}
