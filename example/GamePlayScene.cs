/*
 * Builds the GamePlay scene in code from the helpers in Scenes.cs. The main camera sits at the
 * origin with CameraFollow, and a HUD camera sits at (HudX, HudY). A GameController is handed the
 * cameras, the track controller, the HUD and the score, input and effect scripts. Track objects
 * sit near the origin and HUD objects around (1000, 1000), so each camera frames only its own set.
 * Each script is wired by setting its public fields right after Add, and some scripts are given to
 * more than one owner, such as the TurnChecker, the turning point script and the score labels.
 */
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Where the HUD camera looks: far from the track, so HUD colliders never meet the runner.</summary>
	const float HudX = 1000, HudY = 1000;

	/// <summary>
	/// x and y are offsets from the HUD camera's centre, not world coordinates: HudObj ("Score", h,
	/// 0, 4) lands at world (1000, 1004), four units up in a view that is ten units high.
	/// </summary>
	static GameObject HudObj (string name, Transform parent, float x, float y)
	{
		return Obj (name, parent, HudX + x, HudY + y);
	}

	static ButtonScript HudButton (string name, Transform parent, ButtonType type, float x, float y)
	{
		GameObject o = HudObj (name, parent, x, y);
		Sprite (o, 2, 1);
		Box (o, 2, 1);
		ButtonScript button = Add<ButtonScript> (o);
		button.BType = type;
		// This is read after Sprite has set it, so the up image is the placeholder named after the
		// button itself, and the down image reuses that name plus Down.
		button.MouseUp = o.GetComponent<SpriteRenderer> ().sprite;
		button.MouseDown = new Sprite (name + "Down", 2, 1);
		button.ButtonDown = Sound ("ButtonDown");
		button.ButtonUP = Sound ("ButtonUp");
		return button;
	}

	/// <summary>A label; a positive bevel makes its highlight and shade copies when it starts.</summary>
	static LabelScript Label (string name, Transform parent, string text, int bevel)
	{
		GUIText t = Text (name, parent, text);
		// GUIText is placed in viewport units, so (0.5, 0.5) is the screen centre; unlike the
		// other HUD objects, labels are not shifted by HudX and HudY.
		t.transform.position = new Vector3 (0.5f, 0.5f, 0);
		LabelScript label = Add<LabelScript> (t.gameObject);
		label.Bevel = bevel;
		return label;
	}

	static PlayAnim PlayAnim (string name, Transform parent, float x, float y)
	{
		GameObject o = Obj (name, parent, x, y);
		Sprite (o, 0.5f, 0.5f);
		// The clip does not play automatically: it waits until a script plays it, then sends
		// DiableRenderer to the object when it reaches 0.5 seconds.
		Clip (o, 0.5f, "DiableRenderer", false);
		return Add<PlayAnim> (o);
	}

	static Sprite[] Sprites (string name, int count)
	{
		Sprite[] sprites = new Sprite[count];
		// Frames are named with their index appended, so Sprites ("Diamond", 6) gives Diamond0 to
		// Diamond5, each 0.5 by 0.5.
		for (int i = 0; i < count; i++)
			sprites [i] = new Sprite (name + i, 0.5f, 0.5f);
		return sprites;
	}

	static void GamePlay ()
	{
		Camera gameCamera = Basics ();
		CameraFollow follow = Add<CameraFollow> (gameCamera.gameObject);
		// The HUD camera has the same orthographic size 5 as the main camera, so both views are
		// ten units high and HUD offsets from -5 to 5 in y stay on screen.
		Camera hudCamera = Camera ("HudCamera", HudX, HudY, 5);
		GameController game = Add<GameController> (Obj ("GameController"));
		game.GameCamera = gameCamera;
		game.HudCamera = hudCamera;
		game.CamFollow = follow;

		// The track: both lines, turning point, finish, spawner and machine.
		GameObject bg = Obj ("Background");
		InfiniteBG infiniteBg = Add<InfiniteBG> (bg);
		infiniteBg.BgTile = Piece ("BgTile", 10.24f, 10.24f);
		GameObject start = Obj ("StartPoint", null, 0, 0);
		Sprite (start, 0.5f, 0.5f);
		Add<StartingPointScript> (start);

		GameObject track = Obj ("Track");
		Line (track);
		BGController bgCtrl = Add<BGController> (track);
		game.BGCtrl = bgCtrl;
		bgCtrl.Linestroke = Line (Obj ("TrackStroke"));
		bgCtrl.levelData = Add<LevelData> (Obj ("LevelData"));
		bgCtrl.CPscript = Add<CenterPoint> (Obj ("CenterPoint"));
		bgCtrl.InfiniteBgscript = infiniteBg;

		// Off the track until the track's points place it.
		GameObject turningPoint = Obj ("TurningPoint", null, 0, -50);
		Box (turningPoint, 1, 1);
		bgCtrl.TPScript = Add<TurningPointScript> (turningPoint);
		Box (Obj ("AlignCollider", turningPoint.transform), 0.5f, 0.5f);

		GameObject spawner = Obj ("Spawner");
		Box (spawner, 0.6f, 0.6f);
		SpwansMaker spawns = Add<SpwansMaker> (spawner);
		GameObject diamond = Piece ("Diamond", 0.5f, 0.5f);
		// The diamond template's clip has no end event and does not start by itself; SpwansMaker
		// gets the template plus the six frames Diamond0 to Diamond5.
		Clip (diamond, 0.3f, null, false);
		Add<Diamond> (diamond);
		spawns.SpwansPrefabs.Add (diamond);
		spawns.DiamondSprites.AddRange (Sprites ("Diamond", 6));
		spawns.GLow = Sprite (Obj ("Glow"), 0.8f, 0.8f);
		spawns.DiamondSoundEffect = Sound ("DiamondSound");

		GameObject machine = Obj ("DrillingMachine");
		Sprite (machine, 0.6f, 0.6f);
		bgCtrl.MachineScript = Add<DrillingMachine> (machine);
		// The spawner is reached through the machine: MakeSpawnables hands the machine's angles
		// and position to this SpwansMaker.
		bgCtrl.MachineScript.SpwansScript = spawns;

		// The runner and its out checker.
		GameObject outChecker = Obj ("OutChecker");
		Box (outChecker, 1, 1);
		game.PlayOutchecker = Add<PlayerOutChecker> (outChecker);
		GameObject robo = Obj ("Robo");
		Sprite (robo, 0.5f, 0.5f);
		Box (robo, 0.5f, 0.5f);
		// The turning point, spawner, finish and out checker have boxes but no Rigidbody2D, and a
		// trigger pair needs one on at least one of its two objects, so the robot's body lets its
		// box meet theirs.
		Add<Rigidbody2D> (robo);
		Add<Animator> (robo);
		Add<TrailRenderer> (robo);
		Add<TrailScript> (robo);
		RoboShooting shooting = Add<RoboShooting> (robo);
		shooting.LaserBullet = Piece ("Laser", 0.4f, 0.1f);
		Add<LaserBulletMotion> (shooting.LaserBullet);
		TurnChecker checker = Add<TurnChecker> (robo);
		game.TurnCheckerScript = checker;
		checker.CameraScript = follow;
		checker.TpScript = bgCtrl.TPScript;
		checker.OutCheckerTransform = outChecker.transform;
		checker.InfiniteBGScript = infiniteBg;
		checker.FollowWithADistance = true;
		checker.RoboHit = Sound ("RoboHit");
		GameObject contact = Obj ("ContactShower");
		Sprite (contact, 0.4f, 0.4f);
		checker.ContactScript = Add<ContactShower> (contact);
		GameObject hull = Obj ("Hull");
		Sprite (hull, 0.6f, 0.6f);
		game.Hullscript = Add<HullScript> (hull);
		GameObject side = Obj ("SideChecker", null, -100, 100);
		Box (side, 0.5f, 0.5f);
		Add<SideChecker> (side);

		// The HUD: start, running and end layouts, score, input.
		GameObject hudObj = HudObj ("HUD", null, 0, 0);
		HUDController hud = Add<HUDController> (hudObj);
		game.HudCtrl = hud;
		Transform h = hudObj.transform;
		// Board takes world coordinates, so HudX and HudY are passed in full to put it at the HUD
		// centre; HudObj would add them a second time.
		hud.BGBoardScript = Board (h, HudX, HudY);
		hud.FadeScript = Fade (h, hudCamera);
		GameObject tapBg = HudObj ("TapToStart", h, 0, 0);
		Sprite (tapBg, 4, 2);
		hud.TapBGscript = Add<TapStartBGScript> (tapBg);
		hud.AndroButton = Add<AndroidDefaultButton> (Obj ("BackKey"));
		hud.FaildAudio = Sound ("Failed", 1);
		hud.BgRpeatSound = Sound ("GameMusic", 30);

		hud.GameInfiniteStartLayout = Obj ("InfiniteStartLayout", h);
		// Each start layout holds a StartButton at HUD offset (0, -2), which is world (1000, 998);
		// HudObj places it by world position, whatever position its parent layout has.
		HudButton ("StartButton", hud.GameInfiniteStartLayout.transform, ButtonType.StartButton, 0, -2);
		hud.GameLevelStartLayout = Obj ("LevelStartLayout", h);
		HudButton ("StartButton", hud.GameLevelStartLayout.transform, ButtonType.StartButton, 0, -2);
		hud.GameRunningLayout = Obj ("RunningLayout", h);

		hud.GameOverLayout = Obj ("GameOverLayout", h);
		Transform over = hud.GameOverLayout.transform;
		// These two labels are shared: ScoreLayout shows them on the game over layout, and
		// ScoreController is later given the same ones as Yourscore and HighScore.
		LabelScript yourScore = Label ("YourScore", over, "0", 2);
		LabelScript bestScore = Label ("BestScore", over, "0", 2);
		ScoreLayout scoreLayout = Add<ScoreLayout> (hud.GameOverLayout);
		scoreLayout.Score = yourScore;
		scoreLayout.Highscore = bestScore;
		HudButton ("RestartButton", over, ButtonType.RestartButton, -2, -2);
		HudButton ("HomeButton", over, ButtonType.HomeButton, 2, -2);

		hud.GameHeighScoreLayout = Obj ("HighScoreLayout", h);
		Transform high = hud.GameHeighScoreLayout.transform;
		HighScoreLayout highLayout = Add<HighScoreLayout> (hud.GameHeighScoreLayout);
		highLayout.Hscore = Text ("NewHighScore", high, "0");
		highLayout.HighScoreWishes = Text ("HighScoreWishes", high, "New high score");
		// Only this layout's restart and home buttons and their labels are kept on the HUD; the
		// other layouts keep no reference to their buttons.
		hud.RestartButton = HudButton ("RestartButton", high, ButtonType.RestartButton, -2, -2).gameObject;
		hud.HomeButton = HudButton ("HomeButton", high, ButtonType.HomeButton, 2, -2).gameObject;
		hud.RestartLabel = Text ("RestartLabel", high, "Restart");
		hud.HomeLabel = Text ("HomeLabel", high, "Home");

		hud.GameLevelCompletedLayout = Obj ("LevelCompletedLayout", h);
		Transform done = hud.GameLevelCompletedLayout.transform;
		LabelScript completedLabel = Label ("CompletedLabel", done, "", 0);
		LabelAlerter completed = Add<LabelAlerter> (completedLabel.gameObject);
		completed.LScript = completedLabel;
		completed.FirstWord = "Level";
		completed.PrefValue = "Level";
		completed.LastWord = "Completed";
		HudButton ("NextButton", done, ButtonType.NextButton, 0, -2);
		// Three 2-wide buttons at x -3, 0 and 3 leave one-unit gaps; the two-button layouts use -2
		// and 2, which leaves two units between them.
		HudButton ("RestartButton", done, ButtonType.RestartButton, -3, -2);
		HudButton ("HomeButton", done, ButtonType.HomeButton, 3, -2);

		hud.GameLevelFaildLayout = Obj ("LevelFailedLayout", h);
		HudButton ("RestartButton", hud.GameLevelFaildLayout.transform, ButtonType.RestartButton, -2, -2);
		HudButton ("HomeButton", hud.GameLevelFaildLayout.transform, ButtonType.HomeButton, 2, -2);

		hud.LevelsAreCompletedLayout = Obj ("AllLevelsCompletedLayout", h);
		Text ("AllCompletedText", hud.LevelsAreCompletedLayout.transform, "All levels completed");
		HudButton ("HomeButton", hud.LevelsAreCompletedLayout.transform, ButtonType.HomeButton, 0, -2);

		GameObject finish = Obj ("Finish");
		Box (finish, 1, 1);
		LevelCompletedChecker finishChecker = Add<LevelCompletedChecker> (finish);
		bgCtrl.LevelCChecker = finishChecker;
		// The finish diamond is made at the world origin with Obj, not on the HUD, and serves as
		// its own DiamondParent.
		finishChecker.PlayAnimScript = PlayAnim ("FinishDiamond", null, 0, 0);
		finishChecker.DiamondParent = finishChecker.PlayAnimScript.gameObject;
		finishChecker.DiamondSprites = Sprites ("FinishDiamond", 3);
		// PlayAnim takes world coordinates, so HudX and HudY + 1 put these diamonds one unit above
		// the HUD centre, inside the layouts they belong to.
		finishChecker.NormalLevelDiamondSCript = PlayAnim ("CompletedDiamond", done, HudX, HudY + 1);
		finishChecker.LastLevelDiamondSCript = PlayAnim ("AllCompletedDiamond", hud.LevelsAreCompletedLayout.transform, HudX, HudY + 1);

		GameObject scoreObj = HudObj ("Score", h, 0, 4);
		ScoreController score = Add<ScoreController> (scoreObj);
		game.ScoreScript = score;
		score.MainScoreScript = Label ("ScoreLabel", scoreObj.transform, "0", 2);
		score.Yourscore = yourScore;
		score.HighScore = bestScore;
		score.HighscoreSHow = Label ("HighScoreShow", high, "", 0);
		score.HighScoreScript = highLayout;
		// This is world (1002, 1004): two units right of the score, which sits at HUD offset (0,
		// 4).
		score.ScoreAnim = PlayAnim ("ScoreAnim", scoreObj.transform, HudX + 2, HudY + 4);
		score.SCoreSprites = Sprites ("Score", 6);
		score.UIcam = hudCamera;
		score.CelebrationScript = Particles ("Celebration", h);

		GameObject input = Obj ("InputController");
		InputController inputCtrl = Add<InputController> (input);
		game.InputCtrl = inputCtrl;
		inputCtrl.PlayerLineCtrlScript = checker;
		inputCtrl.RoboShootingScript = shooting;
		inputCtrl.TouchSound = Sound ("Touch");
		GameObject indicator = HudObj ("TouchIndicator", h, 0, 0);
		Sprite (indicator, 0.5f, 0.5f);
		Clip (indicator, 0.3f, "DisableTOuchIndicator", false);
		inputCtrl.TouchIndi = Add<TouchIndicator> (indicator);
		inputCtrl.TouchIndi.HudCam = hudCamera;

		game.CrashedEffectScript = Particles ("CrashEffect", h);
		GameObject go = HudObj ("GoWrapper", h, 0, 0);
		Sprite (Obj ("GoButton", go.transform), 1, 1);
		game.GoScript = Add<GoWrapperScript> (go);
	}
}
