// The example host: starts at Splash (or the scene named as the argument) and plays commands from
// standard input, one a line: tap NAME, touch X Y, drag X1 Y1 X2 Y2, key escape, wait SECONDS, quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program
{
	static string shownScene;

	public static int Main (string[] args)
	{
		Scenes.Register ();
		Host.LoadScene (args.Length > 0 ? args [0] : "Splash");
		Report ();
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine ()) != null) {
			string[] words = line.Trim ().Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words [0].StartsWith ("#"))
				continue;
			Console.WriteLine ("> " + line.Trim ());
			if (!Run (words))
				Console.WriteLine ("commands: tap NAME, touch X Y, drag X1 Y1 X2 Y2, key escape, wait SECONDS, quit");
			if (words [0] == "quit")
				break;
			Report ();
		}
		if (Host.QuitRequested)
			Console.WriteLine ("The game quit.");
		return 0;
	}

	static float Number (string word)
	{
		return float.Parse (word, CultureInfo.InvariantCulture);
	}

	static bool Run (string[] w)
	{
		switch (w [0]) {
		case "tap":
			if (w.Length != 2)
				return false;
			if (!Host.Tap (w [1]))
				Console.WriteLine ("Nothing named " + w [1] + " takes a tap now.");
			return true;
		case "touch":
			if (w.Length != 3)
				return false;
			Host.Touch (Number (w [1]), Number (w [2]));
			return true;
		case "drag":
			if (w.Length != 5)
				return false;
			Host.Drag (Number (w [1]), Number (w [2]), Number (w [3]), Number (w [4]));
			return true;
		case "key":
			if (w.Length != 2 || w [1] != "escape")
				return false;
			Host.Key (KeyCode.Escape);
			return true;
		case "wait":
			if (w.Length != 2)
				return false;
			Host.Wait (Number (w [1]));
			return true;
		case "quit":
			return true;
		}
		return false;
	}

	/// <summary>The scene when it changed, the texts on screen and what takes a tap now.</summary>
	static void Report ()
	{
		// A scene shows once its first frame has run.
		while (!Host.QuitRequested && Host.FrameCount == Host.LoadFrame)
			Host.Frame ();
		if (Host.QuitRequested)
			return;
		if (Host.SceneName != shownScene) {
			shownScene = Host.SceneName;
			Console.WriteLine ("Scene: " + shownScene);
		}
		List<string> texts = new List<string> ();
		List<string> taps = new List<string> ();
		foreach (GameObject o in Host.Objects) {
			GUIText t = o.guiText;
			if (t && t.enabled && o.activeInHierarchy && t.text != "" && !texts.Contains (t.text))
				texts.Add (t.text);
			if (Host.Tappable (o) && !taps.Contains (o.name))
				taps.Add (o.name);
		}
		Console.WriteLine ("Texts: " + string.Join (" | ", texts));
		Console.WriteLine ("Taps: " + string.Join (", ", taps));
	}
}
