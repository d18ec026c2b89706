// Stand-in for the Unity 4 engine (not Unity itself): saved values, input, time and the
// application, as the host feeds them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Kept in memory for the whole run, across scene loads.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			int value;
			return values.TryGetValue (key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}

		public static void DeleteAll ()
		{
			values.Clear ();
		}
	}

	public static class Input
	{
		internal static readonly List<Touch> touches = new List<Touch> ();
		internal static KeyCode keyDown;

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch (int index)
		{
			return touches [index];
		}

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKeyDown (KeyCode key)
		{
			return key != KeyCode.None && keyDown == key;
		}
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1136;
		public static int height { get; internal set; } = 640;
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Application
	{
		/// <summary>The host builds the named scene at the end of this frame.</summary>
		public static void LoadLevel (string name)
		{
			Host.pendingScene = name;
		}

		public static void Quit ()
		{
			Host.QuitRequested = true;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Host.Print (message == null ? "Null" : message.ToString ());
		}

		public static void DrawLine (Vector3 start, Vector3 end, Color color)
		{
		}
	}

	public static class GUI
	{
		/// <summary>True in the frame of a touch that begins inside the rect (y counted from the top).</summary>
		public static bool Button (Rect position, string text)
		{
			foreach (Touch t in Input.touches)
				if (t.phase == TouchPhase.Began && position.Contains (new Vector2 (t.position.x, Screen.height - t.position.y)))
					return true;
			return false;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}
}
