/*
 * Drives the challenge mode of GamePlay end to end. Each test sets a scene up through Play, moves
 * simulated time on with Host.Wait or Host.Frame, taps or touches, and then reads the shared
 * results: GameData status, the PlayerPrefs keys Level and LevelsCompleted, the scene name and the
 * objects present. Progress is checked after wins, losses and restarts, and most tests end by
 * requiring Host.Errors to be empty, so anything collected there fails them.
 */
using UnityEngine;
using Xunit;

public class ChallengeTests
{
	/// <summary>GamePlay in challenge mode at that level, as Level's PlayButton leaves it, started.</summary>
	static void StartLevel (int level)
	{
		// Type 2 is challenge, as the first test's GameType.Challenge check after the same call
		// shows; 0 is the seed, and the pair presets Level to the given number.
		Play.GamePlay (2, 0, ("Level", level));
		Play.Tap ("StartButton");
		Host.Wait (0.2f);
	}

	[Fact]
	public void PlayingALevelToItsFinishCompletesItAndNextPlaysTheNext ()
	{
		Play.GamePlay (2, 0);
		Assert.Equal (GameType.Challenge, GameData.gameType);
		// Level 0's track wrapper has no turn about z; after Next, level 1's wrapper reads 270, so
		// the start direction differs by level.
		Assert.Equal (0f, Play.Find ("GoWrapper").transform.eulerAngles.z);
		Play.Tap ("StartButton");
		Host.Wait (0.2f);
		// Four well-timed touches finish level 0. Its completed layout is not up 2.5 s later but
		// is by 4.5 s, when Level and LevelsCompleted both read 1.
		Play.TouchAtTurns (4);
		Host.Wait (2.5f);
		Assert.Null (Host.Find ("NextButton"));
		Host.Wait (2f);
		Assert.Equal (1, PlayerPrefs.GetInt ("Level"));
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelsCompleted"));
		Assert.Equal ("Level 1 Completed", Play.Find ("CompletedLabel").guiText.text);
		// After a win the hull renderer is off, while the missed-turn test below finds it on after
		// a loss.
		Assert.False (Play.Find ("Hull").renderer.enabled);

		Play.Tap ("NextButton");
		Host.Wait (0.2f);
		Assert.Equal ("GamePlay", Host.SceneName);
		Assert.Equal (270f, Play.Find ("GoWrapper").transform.eulerAngles.z);
		Assert.NotNull (Host.Find ("LevelStartLayout"));
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void RestartAfterAWinReplaysTheWonLevelAndKeepsProgress ()
	{
		Play.GamePlay (2, 0, ("LevelsCompleted", 5));
		Play.Tap ("StartButton");
		Host.Wait (0.2f);
		Play.TouchAtTurns (4);
		Host.Wait (4.5f);
		Assert.Equal (1, PlayerPrefs.GetInt ("Level"));
		// LevelsCompleted was already 5, above the won level, so winning level 0 leaves it at 5
		// rather than setting it to 1, while Level still moves on to 1.
		Assert.Equal (5, PlayerPrefs.GetInt ("LevelsCompleted"));
		Play.Tap ("RestartButton");
		Host.Wait (0.2f);
		Assert.Equal ("GamePlay", Host.SceneName);
		// Restart replays the won level: Level goes back to 0 instead of staying at the next one.
		Assert.Equal (0, PlayerPrefs.GetInt ("Level"));
		Assert.Equal (0f, Play.Find ("GoWrapper").transform.eulerAngles.z);
	}

	[Fact]
	public void AMissedTurnFailsTheLevelAndRestartReplaysIt ()
	{
		StartLevel (0);
		// With no touch the runner misses the first turn, so by 3 s the game is over, and 1.5 s
		// later the failed layout is up with Home tappable.
		Host.Wait (3f);
		Assert.Equal (GameStatus.GameOver, GameData.Gamestatus);
		Assert.True (Play.Find ("Hull").renderer.enabled);
		Host.Wait (1.5f);
		Assert.NotNull (Host.Find ("LevelFailedLayout"));
		Assert.True (Host.Tappable (Play.Find ("HomeButton")));
		Play.Tap ("RestartButton");
		Host.Wait (0.2f);
		Assert.Equal ("GamePlay", Host.SceneName);
		Assert.Equal (0, PlayerPrefs.GetInt ("Level"));
		Assert.NotNull (Host.Find ("LevelStartLayout"));
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void ATouchAwayFromATurningPointTakesTheRunnerOffItsTrackAndHomeGoesHome ()
	{
		StartLevel (0);
		Host.Wait (1f);
		// A touch at screen point 500, 300 one second in is away from any turning point, so within
		// half a second the game is over as GameFaild.
		Host.Touch (500, 300);
		Host.Wait (0.5f);
		Assert.Equal (GameStatus.GameOver, GameData.Gamestatus);
		Assert.Equal (GameOverStatus.GameFaild, GameData.GameoverStatus);
		Host.Wait (1.5f);
		Play.Tap ("HomeButton");
		Host.Wait (0.2f);
		Assert.Equal ("Home", Host.SceneName);
	}

	[Fact]
	public void TheLastLevelShowsTheAllLevelsCompletedLayoutOnce ()
	{
		// Index 59 is the last of the 60 levels; nine touches at its turns finish it.
		StartLevel (59);
		Play.TouchAtTurns (9);
		Host.Wait (3.5f);
		Assert.NotNull (Host.Find ("AllLevelsCompletedLayout"));
		Assert.Null (Host.Find ("LevelCompletedLayout"));
		// FUllCompleted is still 0 after the all-levels layout shows; Level stays 59 as there is
		// no next level, and LevelsCompleted reaches 60.
		Assert.Equal (0, PlayerPrefs.GetInt ("FUllCompleted"));
		Assert.Equal (59, PlayerPrefs.GetInt ("Level"));
		Assert.Equal (60, PlayerPrefs.GetInt ("LevelsCompleted"));
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void RunningIntoASideCheckerCrashesTheRunner ()
	{
		StartLevel (0);
		SideChecker side = Play.Get<SideChecker> ();
		// The side checker placed at x 6 with angle 0 snaps onto y 0, straight along the runner's
		// first stretch.
		side.AlignTopath (new Vector3 (6, -1, 0), 0);
		Assert.Equal (new Vector3 (6, 0, 0), side.transform.position);
		// The 120-frame cap ends the loop if no crash comes; the status check stops it at the
		// first frame the crash ends the run.
		for (int frames = 0; frames < 120 && GameData.Gamestatus == GameStatus.GameStarted; frames++)
			Host.Frame ();
		Assert.Equal (GameStatus.GameEnd, GameData.Gamestatus);
		Assert.True (Play.Find ("ContactShower").renderer.enabled);
		Assert.True (Play.Get<Animator> ().GetBool ("Crashed"));
		Assert.False (Play.Music ().isPlaying);
		ParticleEffect crash = Play.Find ("CrashEffect").GetComponent<ParticleEffect> ();
		Assert.True (crash.GetComponent<ParticleSystem> ().isPlaying);
		Vector3 hit = Play.Get<TurnChecker> ().Hitpoint;
		Camera game = Play.Find ("Main Camera").camera, hud = Play.Find ("HudCamera").camera;
		// The crash effect goes to the HUD camera's world point for the same viewport point at
		// which the main camera sees the turn checker's hit point, so it shows over the hit.
		Assert.Equal (hud.ViewportToWorldPoint (game.WorldToViewportPoint (hit)), crash.transform.position);
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void TheBackKeyIsOffWhileAGameRunsAndGoesHomeAfter ()
	{
		StartLevel (0);
		// While the run goes, Escape leaves the scene as it is; 3 s later, with the game over,
		// Escape loads Home.
		Host.Key (KeyCode.Escape);
		Assert.Equal ("GamePlay", Host.SceneName);
		Host.Wait (3f);
		Host.Key (KeyCode.Escape);
		Assert.Equal ("Home", Host.SceneName);
	}
}
