/*
 * Checks the Splash, Home and Loading scenes: their scene changes, the clips that hold Home's
 * buttons back, the exit popup, the sound toggle and where Home's layout puts its parts on the
 * 1136 x 640 screen. Press waits before and after each tap so that a button is already enabled and
 * its effect has run, and the tests then look the expected objects up by name.
 */
using UnityEngine;
using Xunit;

public class HomeTests
{
	/// <summary>
	/// Home's three main buttons, listed top to bottom, the order the layout test checks their
	/// heights in.
	/// </summary>
	static readonly string[] Buttons = { "InfiniteButton", "ChallengeButton", "PopupButton" };

	/// <summary>Waits for the button's clip to enable it, taps it and waits out its sound.</summary>
	static void Press (string name)
	{
		// 0.6 s is past the 0.55 s by which Home's buttons take taps, as the opening test shows.
		Host.Wait (0.6f);
		Play.Tap (name);
		Host.Wait (0.2f);
	}

	[Fact]
	public void SplashMovesOnToHome ()
	{
		Play.Start ("Splash");
		Host.Frame ();
		Rect inset = Play.Find ("CompanyIcon").GetComponent<GUITexture> ().pixelInset;
		// The splash icon's pixel inset covers the whole 1136 x 640 screen.
		Assert.Equal (new[] { 0f, 0f, 1136f, 640f }, new[] { inset.x, inset.y, inset.width, inset.height });
		// Splash moves on to Home within 2.1 s.
		Host.Wait (2.1f);
		Assert.Equal ("Home", Host.SceneName);
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void HomeOpensWithMusicAdAndButtonsAfterTheirClip ()
	{
		Play.Start ("Home");
		// timeScale is set to 0 before Home's first frame to show that Home puts it back to 1; a
		// freshly opened GamePlay leaves it at 0.
		Time.timeScale = 0;
		Host.Frame ();
		Assert.Equal (1, Time.timeScale);
		Assert.Null (Host.Find ("ExitPopup"));
		AudioSource music = Play.Find ("AudioController").GetComponent<AudioSource> ();
		Assert.Equal ("HomeMusic", music.clip.name);
		Assert.True (music.isPlaying && music.loop);
		// The ad banner is 58 pixels high and spans the full 1136 width at the bottom, as read
		// from the printed lines.
		Assert.Contains (Play.Lines, line => line.StartsWith ("Ad banner 1136x58 at the bottom"));
		// At 0.4 s none of the three buttons takes taps; at 0.55 s all three do.
		Host.Wait (0.4f);
		foreach (string name in Buttons)
			Assert.False (Host.Tappable (Play.Find (name)), name);
		Host.Wait (0.15f);
		foreach (string name in Buttons)
			Assert.True (Host.Tappable (Play.Find (name)), name);
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void ExitPopupOpensClosesAndQuits ()
	{
		Play.Start ("Home");
		Press ("PopupButton");
		Assert.Null (Host.Find ("HomeLayout"));
		Play.Find ("Board");
		Play.Find ("Fade");
		Play.Find ("ExitPopup");
		Press ("Cancel");
		Play.Find ("HomeLayout");
		Assert.Null (Host.Find ("ExitPopup"));
		Assert.Null (Host.Find ("Board"));
		Assert.Null (Host.Find ("Fade"));
		Press ("PopupButton");
		Play.Find ("ExitPopup");
		Press ("ExitGame");
		Assert.True (Host.QuitRequested);
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void SoundButtonFlipsStatusPauseAndText ()
	{
		Play.Start ("Home");
		// AudioNullStatus is 1 before the first frame. 1 goes with pause off and text P, 0 with
		// pause on and text N, and each tap flips between the two.
		Assert.Equal (1, PlayerPrefs.GetInt ("AudioNullStatus"));
		Host.Frame ();
		GUIText text = Play.Find ("SoundText").guiText;
		Assert.Equal ("P", text.text);
		Assert.False (AudioListener.pause);
		Play.Tap ("SoundButton");
		Assert.Equal (0, PlayerPrefs.GetInt ("AudioNullStatus"));
		Assert.True (AudioListener.pause);
		Assert.Equal ("N", text.text);
		Play.Tap ("SoundButton");
		Assert.Equal (1, PlayerPrefs.GetInt ("AudioNullStatus"));
		Assert.False (AudioListener.pause);
		Assert.Equal ("P", text.text);
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void LoadingMovesStraightOnToGamePlay ()
	{
		Play.Start ("Loading");
		// Loading changes to GamePlay within its first frame.
		Host.Frame ();
		Assert.Equal ("GamePlay", Host.SceneName);
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void HomeLayoutFitsTheScreen ()
	{
		Play.Start ("Home");
		Host.Frame ();
		Vector3 cam = Play.Get<Camera> ().transform.position;
		float[] y = new float[3];
		for (int i = 0; i < 3; i++) {
			Vector3 p = Play.Find (Buttons [i]).transform.position;
			Assert.Equal (cam.x, p.x, 3);
			y [i] = p.y;
		}
		// One unit high with 0.3 padding, top to bottom, centred on the camera.
		Assert.Equal (1.3f, y [0] - y [1], 3);
		Assert.Equal (1.3f, y [1] - y [2], 3);
		// The top and bottom centres average to the camera's y, so the column is centred on it.
		Assert.Equal (cam.y, (y [0] + y [2]) / 2, 3);
		// The 1 x 1 button half a unit in from the top-right corner, its text on it (64 pixels a
		// unit); font 30 x 640 / 320.
		Assert.Equal (new Vector2 (10f * 1136 / 640 / 2 - 1, 4), (Vector2)Play.Find ("SoundButton").transform.position);
		GUIText sound = Play.Find ("SoundText").guiText;
		// 1072 = 568 + 7.875 x 64 and 576 = 320 + 4 x 64, the sound button's centre in pixels.
		Assert.Equal (new[] { 1072f, 576f }, new[] { sound.pixelOffset.x, sound.pixelOffset.y });
		// Font 30 scaled by 640 / 320 gives 60.
		Assert.Equal (60, sound.fontSize);
		Assert.Equal (60, Play.Find ("Title").guiText.fontSize);
		// An element with a text of its own lays that text out, even with another assigned.
		GameObject label = new GameObject ("Label");
		label.SetActive (false);
		UIElement element = label.AddComponent<UIElement> ();
		element.UICamera = Play.Get<Camera> ();
		element.UIText = Play.Find ("Title").guiText;
		label.AddComponent<GUIText> ();
		label.SetActive (true);
		// The new label lands at the screen centre, 568, 320, with the same font size 60.
		Assert.Equal (new[] { 568f, 320f }, new[] { label.guiText.pixelOffset.x, label.guiText.pixelOffset.y });
		Assert.Equal (60, label.guiText.fontSize);
		// The background, and later the popup's fade, both span the full 17.75 x 10 view.
		Vector3 screen = new Vector3 (10f * 1136 / 640, 10, 0);
		Assert.Equal (screen, Play.Find ("Background").renderer.bounds.size);
		Press ("PopupButton");
		Bounds fade = Play.Find ("Fade").renderer.bounds;
		Assert.Equal (screen, fade.size);
		Assert.Equal ((Vector2)cam, (Vector2)fade.center);
		Assert.Empty (Host.Errors);
	}
}
