/*
 * Declares enums shared by the scene scripts for button kinds, game status stages, game-over
 * outcomes, game mode and level screen buttons.
 */
using UnityEngine;

#region Scene Controller Script
public enum ButtonType
{
	InfiniteButton,
	ChallengeButoon,
	HomeButton,
	RestartButton,
	PauseButton,
	InappButton,
	closeButton,
	NextButton,
	StartButton,
	LevelButton,
	PopupButton
}

public enum GameStatus
{
	GameLoaded,
	GameStarted,
	GameRunning,
	GamePaused,
	GameResumed,
	GameOver,
	GameRestart,
	GameEnd
}

public enum GameOverStatus
{
	GameFaild,
	GameCompleted,
	GameOverWithHighscore,
	GameOverWithoutHighscore
}

/// <summary>
/// TurnChecker recycles the background and runs its camera follow only for Infinite.
/// </summary>
public enum GameType
{
	Infinite,
	Challenge,
	none
}

public enum LevelUIButtonType
{
	HomeButton,
	PlayButton
}
#endregion
