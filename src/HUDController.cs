/*
 * Shows one HUD layout at a time, chosen from the shared GameData status and game type, and shows
 * game-over screens after a 1.5-second Invoke. Start reads the requested mode from PlayerPrefs
 * "Type", which the restart and next actions write before reloading the scene, so a reloaded game
 * skips the start menu. Buttons reach ActionDelayer, whose coroutine waits and then loads scenes,
 * restarts, or starts play. Status changes go out through the GameStatusChanged event.
 */
using UnityEngine;
using System;
using System.Collections;

public class HUDController : MonoBehaviour 
{

	/// <summary>
	/// Lazy lookup: the first access finds a HUDController in the scene and caches it; if none
	/// exists, null is returned and the search repeats on the next access.
	/// </summary>
	private static HUDController _refference;
	public static HUDController refference
	{
		get
		{
			if(_refference == null)
			{
				_refference = FindObjectOfType<HUDController>();
			}
			return _refference;
		}
	}




	public event EventHandler<EventArgs> GameStatusChanged;
	public event EventHandler<EventArgs> GameTypeSelected;

	public GameObject GameOverLayout, GameHeighScoreLayout, GameLevelCompletedLayout, LevelsAreCompletedLayout,GameLevelFaildLayout, GameInfiniteStartLayout, GameRunningLayout;
	public GameObject RestartButton, HomeButton,GameLevelStartLayout;
	public GUIText RestartLabel, HomeLabel;


	public BGBoard BGBoardScript;
	public BgFadeScript FadeScript;
	public TapStartBGScript TapBGscript;
	public AndroidDefaultButton AndroButton;

	public AudioClip FaildAudio;
	public AudioClip BgRpeatSound;
	private AudioSource BgAudioSource;
	public bool GUIIsOn;
	private int Gtype;

	// Use this for initialization
	void Start () 
	{
		// Status is set to GameLoaded before the first ShowGUILayOut so the start layout for the
		// current gameType appears.
		GameData.Gamestatus = GameStatus.GameLoaded; 
		ShowGUILayOut();

		// 0 means no mode was requested, 1 infinite and 2 challenge; it is reset to 0 below so a
		// later plain load of this scene is not forced into a mode.
		int Gamemode = PlayerPrefs.GetInt("Type");
		if(Gamemode != 0)
		{
			switch(Gamemode)
			{
			case 1 :
				GameData.gameType = GameType.Infinite; 
				GameData.GameoverStatus = GameOverStatus.GameOverWithoutHighscore;
				TapBGscript.DisableObject();
				Gtype = 1;
			break;

			case 2 :
				GameData.gameType = GameType.Challenge;
				GameData.GameoverStatus = GameOverStatus.GameFaild;
				TapBGscript.EnableObject();
				Gtype = 2;
			break;
			}
			
			OnGameStatusChanged(EventArgs.Empty);
			BGBoardScript.HideBoard();
			FadeScript.DisableFade();
			ShowGUILayOut();

			AndroButton.Enable();
			PlayerPrefs.SetInt("Type", 0);
		}

		// The completion buttons stay hidden until ShowGameCompletedButtons runs.
		RestartButton.SetActive(false);
		HomeButton.SetActive(false);
		RestartLabel.gameObject.SetActive(false);
		HomeLabel.gameObject.SetActive(false);
	}	


	/// <summary>
	/// Every result and start layout is turned off first, then at most one is turned back on by
	/// status; statuses other than GameOver and GameLoaded leave them all off.
	/// </summary>
	public void ShowGUILayOut()
	{
		GameOverLayout.SetActive(false);
		GameHeighScoreLayout.SetActive(false);
		GameLevelCompletedLayout.SetActive(false);
		GameLevelFaildLayout.SetActive(false);
		GameInfiniteStartLayout.SetActive(false);
		GameLevelStartLayout.SetActive(false);
		LevelsAreCompletedLayout.SetActive(false);
		
		switch(GameData.Gamestatus)
		{
		case GameStatus.GameOver :
			AndroButton.Enable();
			StopBgMusic();
			
			switch(GameData.GameoverStatus)
			{
			case GameOverStatus.GameCompleted :
				// The level checker sets this key to 1 when the last level is finished; it is
				// cleared here so the all-levels screen shows once.
				int LevelComplete = PlayerPrefs.GetInt("FUllCompleted");
				switch(LevelComplete)
				{
				case 1 :
					// Invoke calls these methods by name, so renaming one of them silently stops
					// its screen from showing.
					Invoke("LevelsCompleted", 1.5f);
					PlayerPrefs.SetInt("FUllCompleted", 0);
				break;

				default :
					Invoke("GameCompleted", 1.5f);
				break;
				}
			break;

			case GameOverStatus.GameFaild :
				Invoke("GameFaild", 1.5f);
			break;
			
			case GameOverStatus.GameOverWithHighscore :
				Invoke("GameWon", 1.5f);
			break;
			
			case GameOverStatus.GameOverWithoutHighscore :
				Invoke("GameOver", 1.5f);
			break;
			}
		break;
			
		case GameStatus.GameLoaded :
			switch(GameData.gameType)
			{
			case GameType.Infinite :
				GameInfiniteStartLayout.SetActive(true);
				GameRunningLayout.SetActive(false);
			break;
			
			case GameType.Challenge :
				GameLevelStartLayout.SetActive(true);
				GameRunningLayout.SetActive(true);
			break;
			}
		
		break;
		}
	}

	void GameCompleted()
	{
		GameRunningLayout.SetActive(false);
		BGBoardScript.ShowBoard();
		FadeScript.EnableFade();
		GameLevelCompletedLayout.SetActive(true);
		CancelInvoke("GameCompleted");
	}

	void LevelsCompleted()
	{
		GameRunningLayout.SetActive(false);
		BGBoardScript.ShowBoard();
		FadeScript.EnableFade();
		LevelsAreCompletedLayout.SetActive(true);
		CancelInvoke("LevelsCompleted");
	}


	void GameFaild()
	{
		GameRunningLayout.SetActive(false);
		BGBoardScript.ShowBoard();
		FadeScript.EnableFade();
		GameLevelFaildLayout.SetActive(true);
		AudioController._AudioRefference.PlayClipFiniteLoop(FaildAudio, 1, 1f);
		CancelInvoke("GameFaild");
	}



	void GameWon()
	{
		BGBoardScript.ShowBoard();
		FadeScript.EnableFade();
		BGBoardScript.AnimateParticle();
		GameHeighScoreLayout.SetActive(true);
		// The Restart and Home buttons appear 2.5 seconds after the high-score screen, about 4
		// seconds after game over.
		Invoke("ShowGameCompletedButtons", 2.5f);
		CancelInvoke("GameWon");
	}

	void GameOver()
	{
		BGBoardScript.ShowBoard();
		FadeScript.EnableFade();
		GameOverLayout.SetActive(true);
		CancelInvoke("GameOver");
	}

	void ShowGameCompletedButtons()
	{
		CancelInvoke("ShowGameCompletedButtons");
		RestartButton.SetActive(true);
		HomeButton.SetActive(true);
		RestartLabel.gameObject.SetActive(true);
		HomeLabel.gameObject.SetActive(true);
	}




	public void ActionDelayer(ButtonType Btype, float Delay)
	{
		StartCoroutine(ButtonClickEvent(Btype, Delay));
	}

	public void GotoHome()
	{
		Application.LoadLevel("Home");
	}

	public void StopBgMusic()
	{
		if(BgAudioSource != null)
		{
			AudioController._AudioRefference.StopAudio(BgAudioSource);
		}
	}


	IEnumerator ButtonClickEvent(ButtonType BType, float Delay)
	{
		// WaitForSeconds runs on scaled time, so timeScale is set back to 1 first; at 0 the wait
		// would never end.
		Time.timeScale = 1f;
		yield return new WaitForSeconds(Delay);
		
		switch(BType)
		{
		case ButtonType.HomeButton :
			GotoHome();
		break;
			
		case ButtonType.RestartButton :
			// The scene load happens at the end of the frame, so the PlayerPrefs writes after it
			// still run, and Gtype lets the reloaded HUD skip the menu.
			GameData.Gamestatus = GameStatus.GameRestart;
			GameStatusChange();
			Application.LoadLevel("GamePlay");
			PlayerPrefs.SetInt("Type", Gtype);

			int GameWon = PlayerPrefs.GetInt("GameWon");
			int Level = PlayerPrefs.GetInt("Level");

			// A win has already advanced "Level", so it is stepped back to replay the same level,
			// for example from 4 back to 3.
			if(GameWon == 1)
			{
				Level--;
				PlayerPrefs.SetInt("Level", Level);
				PlayerPrefs.SetInt("GameWon", 0);
			}
		break;
			
		case ButtonType.NextButton :
			Application.LoadLevel("GamePlay");
			PlayerPrefs.SetInt("Type", Gtype);
		break;
			
		case ButtonType.StartButton :
			GameData.Gamestatus = GameStatus.GameStarted;
			AndroButton.Disable();
			TapBGscript.TappedTheBG();
			OnGameStatusChanged(EventArgs.Empty);
			// The looping source is kept so StopBgMusic can stop it on game over.
			BgAudioSource = AudioController._AudioRefference.PlayCLipInfiniteLoop(BgRpeatSound, 0.1f);
		break;
			
		case ButtonType.LevelButton :
			Application.LoadLevel("Level");
		break;

		case ButtonType.PopupButton :

		break;
		}
		StopCoroutine("ButtonClickEvent");
	}


	public void GameStatusChange()
	{
		OnGameStatusChanged(EventArgs.Empty);
	}

	/// <summary>
	/// The event is raised only when it has subscribers.
	/// </summary>
	protected void OnGameStatusChanged(EventArgs eventArgs)
	{
		if(GameStatusChanged != null)
		{
			GameStatusChanged(this, eventArgs);
		}
	}

	protected void OnGameTypeSelected(EventArgs eventArgs)
	{
		if(GameTypeSelected != null)
		{
			GameTypeSelected(this, eventArgs);
		}
	}
}
