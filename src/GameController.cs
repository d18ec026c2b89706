/*
 * Reacts to game status changes raised by the HUD and the player-out checker, and drives the
 * board, turn checker, camera, input, score and effects. Each handler reads GameData.Gamestatus
 * and GameData.gameType, so both must be set before the event fires. The usual order is:
 * GameLoaded builds the line, GameStarted enables play, GameEnd shows the crash, and GameOver
 * stops scoring and line creation.
 */
using UnityEngine;

// Game controller controlles all the the Script - Game and collisions checkups,
//ui Changes,gameover Conditions,  Calls back, Game start up

public class GameController : MonoBehaviour
{
		public TurnChecker TurnCheckerScript;
		public BGController BGCtrl;
		public HUDController HudCtrl;
		public InputController InputCtrl;
		public PlayerOutChecker PlayOutchecker;
		public CameraFollow CamFollow;
		public ScoreController ScoreScript;
		public ParticleEffect CrashedEffectScript;
		public GoWrapperScript GoScript;
		public HullScript Hullscript;
	
		public Camera HudCamera;
		public Camera GameCamera;


		void Awake ()
		{
				// Both sources share one listener, so the branch taken depends only on
				// GameData.Gamestatus and not on the sender.
				HudCtrl.GameStatusChanged += new System.EventHandler<System.EventArgs> (GameStatusChangeListner);		
				HudCtrl.GameTypeSelected += new System.EventHandler<System.EventArgs> (GameTypeSelectListner);
				PlayOutchecker.GameStatusChanged += new System.EventHandler<System.EventArgs> (GameStatusChangeListner);
				// Input stays off until the GameStarted case turns it on.
				InputCtrl.DisableInput ();
		}

		// Private Function invoked by gamecontroller actions
		private void GameStatusChangeListner (object sender, System.EventArgs eventArgs)
		{
				switch (GameData.Gamestatus) {
				case GameStatus.GameLoaded:
						// GameOver sets GameSpeed to 0, so a reloaded scene would otherwise start
						// frozen.
						GameData.GameSpeed = GameData.StartGameSpeed;	//resets game speed for relloading the scene
						switch (GameData.gameType) {

						case GameType.Challenge:
			
								// The first two segment lengths of the level are passed to the
								// turn checker.
								int[] StaticArray = BGCtrl.InitiateLeveledBGlineCreation ();
				
								TurnCheckerScript.StartLeveledGame (StaticArray);
				
								CamFollow.UpdateMovePosition (BGCtrl.CenterCamPoint);
					
								CamFollow.Leveledgame ();
								
								// The GO button takes the turn checker's angle, so it must be
								// enabled after StartLeveledGame.
								GoScript.EnableGO (TurnCheckerScript.GetCheckerAngle ());
				
								break;
				
						case GameType.Infinite:
				
								
								BGCtrl.InitiateRandomBgLineCreation ();
					
								BGCtrl.GameSpeedChanged += new System.EventHandler<System.EventArgs> (GameSpeedChangeListener);
				
								TurnCheckerScript.StartTurnCheckerAndLining ();
								
								CamFollow.InfiniteGame ();
					
								// This freezes the infinite game, including the smooth camera lerp
								// and invoked line timers, until GameStarted restores timeScale to
								// 1.
								Time.timeScale = 0;
								
								break;
						}
						break;
			
				case GameStatus.GameStarted:
					
						TurnCheckerScript.enabled = true;
						InputCtrl.EnableInput ();
						HudCtrl.ShowGUILayOut ();
						GoScript.DisableGO ();
						
						switch (GameData.gameType) {
						case GameType.Infinite:
								ScoreScript.EnableScript ();
								ScoreScript.StartScoring ();
								BGCtrl.StartMachine ();
								break;
						}
						
						Time.timeScale = 1;

						break;
		
				case GameStatus.GameEnd:	
			
						InputCtrl.enabled = false;
						
						// The hit point is in game camera world space; it passes through viewport
						// coordinates so the crash effect lands at the same screen spot under the
						// HUD camera.
						Vector3 Hitpoint=HudCamera.ViewportToWorldPoint (GameCamera.WorldToViewportPoint (TurnCheckerScript.Hitpoint));
						
						CrashedEffectScript.PoseandPlay (Hitpoint);
						break;
		
				case GameStatus.GameOver:
					
						TurnCheckerScript.enabled = false;
					
						ScoreScript.StopScoring ();
						BGCtrl.CancelRandomLines ();
						// A completed level ends without the hull, which is built only after a
						// failure.
						if(GameData.GameoverStatus!= GameOverStatus.GameCompleted)
						Hullscript.MakeHull ();
						
						HudCtrl.ShowGUILayOut ();
						// Zero speed stops objects that move by GameData.GameSpeed, such as the
						// circle.
						GameData.GameSpeed = 0;
						InputCtrl.enabled = false;
						break;
		
				case GameStatus.GameRestart:
						ScoreScript.CelebrationScript.DestroyParticle ();
						break;
				}
		}

		private void GameSpeedChangeListener (object sender, System.EventArgs eventArgs)
		{
		}
	
		/// <summary>
		/// This runs the same board setup as GameLoaded but leaves the camera zoom, the GO button
		/// and timeScale unchanged.
		/// </summary>
		private void GameTypeSelectListner (object sender, System.EventArgs eventArgs)
		{
				switch (GameData.gameType) {
				case GameType.Challenge:
			
						int[] StaticArray = BGCtrl.InitiateLeveledBGlineCreation ();
			
						TurnCheckerScript.StartLeveledGame (StaticArray);
			
						CamFollow.UpdateMovePosition (BGCtrl.CenterCamPoint);
			
						break;
		
				case GameType.Infinite:
			
						BGCtrl.InitiateRandomBgLineCreation ();
			
						BGCtrl.GameSpeedChanged += new System.EventHandler<System.EventArgs> (GameSpeedChangeListener);
			
						TurnCheckerScript.StartTurnCheckerAndLining ();
					break;
			
				}
	
		}
}
