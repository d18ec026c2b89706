/*
 * Covers the infinite mode of GamePlay: opening it paused from Home, runs that end or go on,
 * scoring, diamond pickups, the laser, random track making and small visual parts. StartRun opens
 * the mode with a given seed so each test's random track repeats, taps Start and waits 0.15 s, and
 * Score reads the score label as a number. Each test advances time through Host and reads
 * GameData, PlayerPrefs and named objects afterwards.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class InfiniteTests
{
	static void StartRun (int seed)
	{
		// Type 1 is infinite, and the seed is fixed per test so the track comes out the same on
		// each run.
		Play.GamePlay (1, seed);
		Play.Tap ("StartButton");
		Host.Wait (0.15f);
	}

	static int Score ()
	{
		// int.Parse throws if the label holds anything but a number, which fails the test.
		return int.Parse (Play.Find ("ScoreLabel").guiText.text);
	}

	[Fact]
	public void InfiniteButtonOpensAPausedInfiniteGame ()
	{
		Play.Start ("Home");
		Host.Wait (1);
		Play.Tap ("InfiniteButton");
		Host.Wait (0.3f);
		Assert.Equal ("GamePlay", Host.SceneName);
		Assert.Equal (GameType.Infinite, GameData.gameType);
		// Infinite mode saves Type 0, while the Challenge button saves 2, as the level tests
		// check.
		Assert.Equal (0, PlayerPrefs.GetInt ("Type"));
		// The game opens paused: timeScale stays 0 until Start is tapped.
		Assert.Equal (0f, Time.timeScale);
		Assert.NotNull (Host.Find ("InfiniteStartLayout"));
		Assert.True (Host.Tappable (Play.Find ("StartButton")));
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void WithNoTouchTheRunEndsAtTheFirstTurnAndRestartStartsAnother ()
	{
		StartRun (1);
		Host.Wait (0.5f);
		// Half a second in, the score is a positive multiple of 13, the step it rises in while
		// running.
		Assert.True (Score () > 0 && Score () % 13 == 0);
		Assert.True (Play.Music ().isPlaying);
		Host.Wait (1);
		Assert.Equal (GameStatus.GameOver, GameData.Gamestatus);
		// Stopped, and taken off the object.
		Assert.True (Play.Music () == null);
		int score = PlayerPrefs.GetInt ("score");
		Assert.True (score > 0 && score % 13 == 0);
		// The best score reads 1000 both in PlayerPrefs and, later, on the BestScore label, and
		// this run doesn't reach it.
		Assert.Equal (1000, PlayerPrefs.GetInt ("Highscore"));
		Host.Wait (1.5f);
		Assert.Equal (score.ToString (), Play.Find ("YourScore").guiText.text);
		Assert.Equal ("1000", Play.Find ("BestScore").guiText.text);
		// A mouse click, with no touch, works as a tap.
		Assert.True (Host.Tap ("RestartButton", false));
		Host.Wait (0.2f);
		Assert.Equal ("GamePlay", Host.SceneName);
		Assert.NotNull (Host.Find ("InfiniteStartLayout"));
		Assert.Equal (0f, Time.timeScale);
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void ARunTurnedAtEachPointGoesOnSpeedsUpAndBeatsTheHighScore ()
	{
		StartRun (2);
		// Fourteen touched turns keep the run going and raise GameSpeed above its start value.
		Play.TouchAtTurns (14);
		Assert.Equal (GameStatus.GameStarted, GameData.Gamestatus);
		Assert.True (GameData.GameSpeed > GameData.StartGameSpeed);
		Assert.True (Play.Get<ScoreController> ().CelebrationScript.GetComponent<ParticleSystem> ().isPlaying);
		Assert.NotEqual (Vector3.zero, Play.Find ("Background").transform.position);
		Vector3 seen = Play.Find ("Main Camera").camera.WorldToViewportPoint (Play.Find ("Robo").transform.position);
		// The runner's viewport point has to stay inside 0 to 1 on both axes, showing the camera
		// followed it.
		Assert.True (seen.x > 0 && seen.x < 1 && seen.y > 0 && seen.y < 1, "the camera lost the runner");
		// With no more touches the run ends at a later turn; the 300-frame cap stops the loop if
		// it never does.
		for (int frames = 0; frames < 300 && GameData.Gamestatus == GameStatus.GameStarted; frames++)
			Host.Frame ();
		// 1.6 s after the end the high score layout is up and Restart is not yet found; 2.5 s more
		// makes both Restart and Home tappable.
		Host.Wait (1.6f);
		Assert.Equal (GameOverStatus.GameOverWithHighscore, GameData.GameoverStatus);
		Assert.Equal (PlayerPrefs.GetInt ("score"), PlayerPrefs.GetInt ("Highscore"));
		Assert.NotNull (Host.Find ("HighScoreLayout"));
		Assert.False (Host.Find ("RestartButton"));
		Host.Wait (2.5f);
		Assert.True (Host.Tappable (Play.Find ("RestartButton")));
		Assert.True (Host.Tappable (Play.Find ("HomeButton")));
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void ADiamondIsPlacedOnTheTrackAndPickedUpForItsPoints ()
	{
		StartRun (3);
		Play.TouchAtTurns (1);
		SpriteRenderer scoreSprite = Play.Find ("ScoreAnim").GetComponent<SpriteRenderer> ();
		Sprite before = scoreSprite.sprite;
		int points = 0;
		// Frames run until the score sprite changes, which marks a pickup; points keeps the score
		// from before the last frame, so the difference is what the pickup frame added.
		for (int frames = 0; scoreSprite.sprite == before; frames++) {
			Assert.True (frames < 600, "no diamond was picked up");
			points = Score ();
			Host.Frame ();
		}
		points = Score () - points;
		int id = System.Array.IndexOf (Play.Get<ScoreController> ().SCoreSprites, scoreSprite.sprite);
		// Points by diamond type, with type 0 worth nothing; the pickup frame may also add one
		// 13-point scoring step, so the gain is the type's points or 13 more.
		int[] byType = { 0, 100, 200, 500, 1000, 2000 };
		Assert.Contains (points - byType [id], new[] { 0, 13 });
		Assert.True (Play.Find ("Glow").GetComponent<SpriteRenderer> ().enabled);
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void EachTurningTouchFiresALaserThatIsGoneASecondLater ()
	{
		StartRun (4);
		Play.TouchAtTurns (1);
		Transform runner = Play.Find ("Robo").transform;
		GameObject laser = Play.Find ("Missile");
		// The laser starts at the runner with the runner's angles, is more than half a unit away
		// 0.5 s later, and is gone 1 s after the touch.
		Assert.Equal (runner.eulerAngles, laser.transform.eulerAngles);
		Assert.True (Vector2.Distance (runner.position, laser.transform.position) < 0.5f);
		Host.Wait (0.5f);
		Assert.True (Vector2.Distance (runner.position, laser.transform.position) > 0.5f);
		Host.Wait (0.5f);
		Assert.False (laser);
	}

	[Fact]
	public void RandomTurnsAreFortyFiveOrNinetyWithoutCurlingAndTheSpeedRisesInSteps ()
	{
		Play.GamePlay (1, 5);
		BGController track = Play.Get<BGController> ();
		List<int> turns = new List<int> ();
		for (int made = 2; made < 100; made++) {
			// made starts at 2; the speed is 5 up to made 10, then rises 0.5 for each further ten,
			// capped at 8. For example made 25 gives 5 + 0.5 x (24 / 10 = 2) = 6, and from made 61
			// it stays 8.
			Assert.Equal (made <= 10 ? 5f : System.Math.Min (8f, 5f + 0.5f * ((made - 1) / 10)), GameData.GameSpeed);
			track.MakeRandomBGLines ();
			// Each call appends one turn, so the last entry is the turn just made.
			turns.Add (track.BGTurns [track.BGTurns.Count - 1]);
		}
		Assert.Equal (8f, GameData.GameSpeed);
		Assert.All (turns, t => Assert.Contains (t, new[] { 45, -45, 90, -90 }));
		// No three turns in a row go the same way.
		for (int i = 2; i < turns.Count; i++)
			Assert.False (System.Math.Sign (turns [i]) == System.Math.Sign (turns [i - 1]) && System.Math.Sign (turns [i]) == System.Math.Sign (turns [i - 2]), "three turns the same way");
	}

	[Fact]
	public void DiamondTypesScoreTheirPointsAndATiedHighScoreIsNotBeaten ()
	{
		// The saved best, 3800, is exactly 100 + 200 + 500 + 1000 + 2000, so the final score ties
		// it.
		Play.GamePlay (1, 0, ("Highscore", 3800));
		Play.Tap ("StartButton");
		Host.Wait (0.15f);
		ScoreController score = Play.Get<ScoreController> ();
		// Cancelling the Scoring invoke keeps the 13-point steps out, leaving only diamond points
		// in the total.
		score.CancelInvoke ("Scoring");
		int[] byType = { 0, 100, 200, 500, 1000, 2000 };
		int total = 0;
		for (int type = 0; type < 6; type++) {
			score.ShowDiamondScore (type);
			Assert.Same (score.SCoreSprites [type], Play.Find ("ScoreAnim").GetComponent<SpriteRenderer> ().sprite);
			total += byType [type];
		}
		Host.Wait (2);
		Assert.Equal (total, PlayerPrefs.GetInt ("score"));
		Assert.Equal (3800, PlayerPrefs.GetInt ("Highscore"));
		// A tie is not a new high score: Highscore stays 3800 and the status says so.
		Assert.Equal (GameOverStatus.GameOverWithoutHighscore, GameData.GameoverStatus);
	}

	[Fact]
	public void SmallPartsMarkTheTouchAWhilePulseTheContactSetTheTrailAndDropTheStartMarker ()
	{
		Play.Start ("Loading");
		SpriteRenderer bar = Play.Find ("LoadingBar").GetComponent<SpriteRenderer> ();
		Host.Frame ();
		// After one frame the loading bar is 1.2 wide, and its texture scale follows that width.
		Assert.Equal (1.2f, bar.transform.localScale.x, 4);
		Assert.Equal (new Vector2 (bar.transform.localScale.x, 1), bar.material.mainTextureScale);

		StartRun (6);
		Assert.Equal ("Forground", Play.Get<TrailRenderer> ().sortingLayerName);
		Assert.NotNull (Host.Find ("StartPoint"));
		Play.TouchAtTurns (1);
		Assert.Null (Host.Find ("StartPoint"));
		TouchIndicator indicator = Play.Get<TouchIndicator> ();
		// The indicator sits where the HUD camera maps screen point 500, 300, with z set to 0, the
		// point the turning touch was made at.
		Vector3 landed = Play.Find ("HudCamera").camera.ScreenToWorldPoint (new Vector3 (500, 300, 0));
		Assert.Equal (new Vector3 (landed.x, landed.y, 0), indicator.transform.position);
		Assert.True (indicator.GetComponent<SpriteRenderer> ().enabled);
		// 0.3 s later the indicator is hidden again.
		Host.Wait (0.3f);
		Assert.False (indicator.GetComponent<SpriteRenderer> ().enabled);
		Transform contact = Play.Find ("ContactShower").transform;
		Vector3 scale = contact.localScale;
		// A single frame changes the contact shower's scale, so it pulses.
		Host.Frame ();
		Assert.NotEqual (scale, contact.localScale);
		Assert.Empty (Host.Errors);
	}
}
