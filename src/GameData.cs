using UnityEngine;


// Game data - which holds all the game parameters and is using very rarely pretty much a quick set to the game speeds and object number changes.
public class GameData 
{
		// Game Status and enums
		public static GameStatus Gamestatus = GameStatus.GameLoaded;
		public static LevelUIButtonType LevelUIButton = LevelUIButtonType.HomeButton;
		public static GameOverStatus GameoverStatus= GameOverStatus.GameFaild;
		public static GameType gameType = GameType.none;
		public static ButtonType buttonType = ButtonType.closeButton;

		// Framework data
		public static float StartGameSpeed = 5.0f;
		/// <summary>
		/// Set once from StartGameSpeed at type load, and set again each time a game is loaded.
		/// </summary>
		public static float GameSpeed = StartGameSpeed;
		/// <summary>
		/// Object limits passed to line setup for each mode.
		/// </summary>
		public static int  InfiniteObjectLimit= 6;
		public static int LevelObjectLimit= 30;
		public static int BalenceLevelTurn= 0;

}
