/*
 * Covers the Level scene, where the 60 challenge levels are chosen: locks by saved progress,
 * selection, drag scrolling, the Home and Play buttons, Escape and a touch panel that unlocks
 * levels or clears data. Open saves LevelsCompleted and Level once Home has started and before
 * Level loads, and runs Level's first frame. Level buttons are found by index names 0 to 59, while
 * their labels and the selected text show the number plus one.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>Opens Level from Home with that progress saved, and runs its first frame.</summary>
	static void Open (int completed = 0, int level = 0)
	{
		Play.Start ("Home");
		PlayerPrefs.SetInt ("LevelsCompleted", completed);
		PlayerPrefs.SetInt ("Level", level);
		Host.LoadScene ("Level");
		Host.Frame ();
	}

	/// <summary>How many level buttons take taps.</summary>
	static int Unlocked ()
	{
		int count = 0;
		// Level buttons are named by index, 0 to 59.
		for (int i = 0; i < 60; i++)
			if (Host.Tappable (Play.Find (i.ToString ())))
				count++;
		return count;
	}

	static string Shown ()
	{
		return Play.Find ("SelectedLabel").guiText.text;
	}

	static string SpriteOf (string name)
	{
		return Play.Find (name).GetComponent<SpriteRenderer> ().sprite.name;
	}

	/// <summary>The level number labels, by their text.</summary>
	static Dictionary<string, GUIText> Labels ()
	{
		Dictionary<string, GUIText> labels = new Dictionary<string, GUIText> ();
		foreach (GameObject o in Host.Objects)
			if (o.name == "LevelLabel")
				labels [o.guiText.text] = o.guiText;
		return labels;
	}

	static Vector3 Viewport (string name)
	{
		return Play.Find ("Main Camera").camera.WorldToViewportPoint (Play.Find (name).transform.position);
	}

	static Vector2 ScreenOf (GUIText t)
	{
		Vector3 p = t.transform.position;
		// The GUIText position is in viewport units; scaling by the screen size and adding the
		// pixel offset gives its screen pixel.
		return new Vector2 (p.x * Screen.width, p.y * Screen.height) + t.pixelOffset;
	}

	static void AssertNear (Vector2 expected, Vector2 actual)
	{
		// Points within one pixel of each other pass.
		Assert.True (Vector2.Distance (expected, actual) < 1, expected.x + "," + expected.y + " != " + actual.x + "," + actual.y);
	}

	[Fact]
	public void ChallengeButtonOpensLevelWithLevelOneSelected ()
	{
		Play.Start ("Home");
		Host.Wait (1);
		Play.Tap ("ChallengeButton");
		Host.Wait (0.5f);
		Assert.Equal ("Level", Host.SceneName);
		Assert.Equal (2, PlayerPrefs.GetInt ("Type"));
		Assert.Equal ("Level 1 Selected", Shown ());
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void LevelsPastProgressAreLockedAndTheSelectedOneIsInView ()
	{
		// With 30 completed and index 30 selected, buttons 0 to 30 take taps, 30 shows the
		// selected sprite, 31 to 59 are locked and have no label, and every button lies inside the
		// view horizontally.
		Open (30, 30);
		for (int i = 0; i < 60; i++) {
			string name = i.ToString ();
			Assert.Equal (i <= 30, Host.Tappable (Play.Find (name)));
			Assert.Equal (i == 30 ? "SelectedButton" : i < 30 ? "LevelButton" : "LockButton", SpriteOf (name));
			Assert.Equal (i <= 30, Labels ().ContainsKey ((i + 1).ToString ()));
			Assert.InRange (Viewport (name).x, 0, 1);
		}
		Assert.InRange (Viewport ("30").y, 0, 1);
		Assert.Equal ("Level 31 Selected", Shown ());
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void TappingAnOpenLevelSelectsItAndALockedOneDoesNothing ()
	{
		// Index 1 shows as Level 2; tapping 2 selects Level 3 and saves Level 2, and button 4,
		// past progress 3, takes no tap.
		Open (3, 1);
		Assert.Equal ("Level 2 Selected", Shown ());
		Play.Tap ("2");
		Assert.Equal ("Level 3 Selected", Shown ());
		Assert.Equal (2, PlayerPrefs.GetInt ("Level"));
		Assert.Equal ("SelectedButton", SpriteOf ("2"));
		Assert.Equal ("LevelButton", SpriteOf ("1"));
		Assert.False (Host.Tap ("4"));
		Assert.Equal ("Level 3 Selected", Shown ());
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void DragScrollsButtonsAndLabelsTogetherWithinLimits ()
	{
		Open (59);
		Transform wrapper = Play.Get<ScrollScript> ().transform, background = Play.Find ("Background").transform;
		GUIText first = Labels () ["1"], last = Labels () ["60"];
		float top = wrapper.position.y;
		// The first drag leaves the wrapper where it was, so the list already sits at its limit on
		// that side.
		Host.Drag (568, 500, 568, 100);
		Assert.Equal (top, wrapper.position.y);
		// Four drags the other way scroll to the far end, where button 59 sits in the lower half
		// of the view.
		for (int i = 0; i < 4; i++)
			Host.Drag (568, 50, 568, 600);
		Assert.InRange (Viewport ("59").y, 0, 0.5f);
		// The first and last labels stay within a pixel of their buttons, so labels scroll with
		// the buttons.
		AssertNear (Host.ScreenPoint (Play.Find ("0")), ScreenOf (first));
		AssertNear (Host.ScreenPoint (Play.Find ("59")), ScreenOf (last));
		// The background keeps 10.24 units below the wrapper after scrolling.
		Assert.Equal (-10.24f, background.position.y - wrapper.position.y, 2);
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void HomeAndPlayButtonsWorkAfterTheirClip ()
	{
		Open ();
		// Home isn't tappable at first; by 0.5 s its clip has enabled it, and after reloading
		// Level, Play is tappable by 0.6 s.
		Assert.False (Host.Tappable (Play.Find ("HomeButton")));
		Host.Wait (0.5f);
		Play.Tap ("HomeButton");
		Assert.Equal ("Home", Host.SceneName);
		Host.LoadScene ("Level");
		Host.Wait (0.6f);
		Assert.Empty (Host.Errors);
		Play.Tap ("PlayButton");
		Assert.Equal ("GamePlay", Host.SceneName);
		Assert.Equal (2, PlayerPrefs.GetInt ("Type"));
	}

	[Fact]
	public void EscapeGoesHome ()
	{
		Open ();
		Host.Key (KeyCode.Escape);
		Assert.Equal ("Home", Host.SceneName);
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void TestGuiUnlocksLevelsThenClearsAllData ()
	{
		Open ();
		// A touch at 60, 340 (written 640 - 300) unlocks all 60 levels once the scene reloads; one
		// at 60, 490 clears saved data, so TotalLevels reads 0 and only the first level is open
		// after the reload.
		Host.Touch (60, 640 - 300);
		Host.LoadScene ("Level");
		Host.Frame ();
		Assert.Equal (60, Unlocked ());
		Assert.Equal (60, Labels ().Count);
		Host.Touch (60, 640 - 150);
		Assert.Equal (0, PlayerPrefs.GetInt ("TotalLevels"));
		Host.LoadScene ("Level");
		Host.Frame ();
		Assert.Equal (1, Unlocked ());
		Assert.Empty (Host.Errors);
	}
}
