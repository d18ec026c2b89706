// The Level scene: the level-select path with a button a level, their number labels, the scroll
// wrapper they move in, the background tiles and the Home and Play buttons.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>The unlocked level button's template: sprite, collider and LevelButton.</summary>
	static GameObject LevelButtonPrefab ()
	{
		GameObject o = Piece ("LevelButton", 1, 1);
		Box (o, 1, 1);
		LevelButton button = Add<LevelButton> (o);
		button.MouseDown = new Sprite ("LevelButtonDown", 1, 1);
		// This is read after Piece has set it; LevelHUDController later takes this same sprite as
		// NormalButtonSP.
		button.MouseUp = o.GetComponent<SpriteRenderer> ().sprite;
		button.ButtonDown = Sound ("ButtonDown");
		button.ButtonUP = Sound ("ButtonUp");
		return o;
	}

	/// <summary>A menu button under the camera, so that it stays on screen where the camera goes.</summary>
	static LevelMenuButton MenuButton (string name, Camera cam, LevelUIButtonType type, float x, float y)
	{
		GameObject o = Obj (name, cam.transform);
		// The position is set as a local position after parenting to the camera. z 10 in front of
		// a camera at z -10 puts the button at world z 0, and y -4 sits near the bottom of the
		// camera's ±5 half-height.
		o.transform.localPosition = new Vector3 (x, y, 10);
		Sprite (o, 2, 1);
		Box (o, 2, 1);
		LevelMenuButton button = Add<LevelMenuButton> (o);
		button.BType = type;
		button.MouseDown = new Sprite (name + "Down", 2, 1);
		button.MouseUp = o.GetComponent<SpriteRenderer> ().sprite;
		button.ButtonDown = Sound ("ButtonDown");
		button.ButtonUP = Sound ("ButtonUp");
		// The clip plays by itself and sends EnableCollider to the button when it reaches 0.5
		// seconds.
		Clip (o, 0.5f, "EnableCollider");
		return button;
	}

	static void Level ()
	{
		Camera cam = Basics ();
		CameraFollow follow = Add<CameraFollow> (cam.gameObject);
		GameObject levelButton = LevelButtonPrefab ();
		// One SelectedButton sprite is shared by LevelHUDController and LevelController.
		Sprite selected = new Sprite ("SelectedButton", 1, 1);

		GUIText label = Text ("SelectedLabel", null, "");
		// In viewport units this is the top centre of the screen.
		label.transform.position = new Vector3 (0.5f, 0.9f, 0);
		LabelScript labelScript = Add<LabelScript> (label.gameObject);
		LabelAlerter alerter = Add<LabelAlerter> (label.gameObject);
		alerter.LScript = labelScript;
		alerter.FirstWord = "Level";
		alerter.PrefValue = "Level";
		alerter.LastWord = "Selected";

		LevelHUDController hud = Add<LevelHUDController> (Obj ("LevelHUD"));
		hud.NormalButtonSP = levelButton.GetComponent<SpriteRenderer> ().sprite;
		hud.SelectedButtonSP = selected;
		hud.Label_Script = labelScript;

		LineScript line = Line (Obj ("LevelLine"));
		InfiniteBG background = Add<InfiniteBG> (Obj ("Background"));
		background.BgTile = Piece ("BgTile", 10.24f, 10.24f);

		GameObject controllerObject = Obj ("LevelController");
		LevelController controller = Add<LevelController> (controllerObject);
		controller.LevelButton = levelButton;
		controller.LockButton = Piece ("LockButton", 1, 1);
		controller.LevelLabel = Host.Prefab ("LevelLabel");
		// The label template comes from Host.Prefab, with a GUIText added to it here.
		Add<GUIText> (controller.LevelLabel);
		controller.leveldataScript = Add<LevelData> (Obj ("LevelData"));
		// LeveStructureData and CenterPoint sit on the controller's own object rather than on
		// objects of their own.
		controller.LevelStruct = Add<LeveStructureData> (controllerObject);
		controller.LevelLine = line;
		controller.CamScript = follow;
		controller.CPscript = Add<CenterPoint> (controllerObject);
		controller.Bgscript = background;
		controller.ScrollWrapperScript = Add<ScrollScript> (Obj ("ScrollWrapper"));
		controller.SelectedButtonSP = selected;

		// The Home and Play buttons are mirrored at x -7.5 and 7.5 about the camera's centre.
		MenuButton ("HomeButton", cam, LevelUIButtonType.HomeButton, -7.5f, -4);
		MenuButton ("PlayButton", cam, LevelUIButtonType.PlayButton, 7.5f, -4);
		Add<TouchController> (Obj ("TouchController")).LevelCtrl = controller;
		Add<AndroidDefaultButton> (Obj ("AndroidDefaultButton"));
		Add<TestGUI> (Obj ("TestGUI"));
	}
}
