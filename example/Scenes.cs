// The host's part of the example: Unity would load these scenes from its scene files; here each
// is built in code with the objects and wiring that the scripts expect. Art is blank placeholder
// sprites and clips.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Makes every scene loadable by name.</summary>
	public static void Register ()
	{
		// The keys are the names Host.LoadScene is given, such as the "Splash" that Program starts
		// with.
		Host.Scenes ["Splash"] = Splash;
		Host.Scenes ["Home"] = Home;
		Host.Scenes ["Loading"] = Loading;
		Host.Scenes ["Level"] = Level;
		Host.Scenes ["GamePlay"] = GamePlay;
	}

	// ---- helpers ----

	static GameObject Obj (string name, Transform parent = null)
	{
		GameObject o = new GameObject (name);
		if (parent != null)
			o.transform.parent = parent;
		return o;
	}

	static GameObject Obj (string name, Transform parent, float x, float y)
	{
		GameObject o = Obj (name, parent);
		// The position is set after parenting, so x and y are a world position, not an offset from
		// the parent; this is why HUD callers add HudX and HudY themselves.
		o.transform.position = new Vector3 (x, y, 0);
		return o;
	}

	static T Add<T> (GameObject o) where T : Component
	{
		return o.AddComponent<T> ();
	}

	static SpriteRenderer Sprite (GameObject o, float width, float height)
	{
		SpriteRenderer r = Add<SpriteRenderer> (o);
		// Each sprite is named after its object, which lets HudButton and MenuButton name the down
		// sprite by that name plus Down.
		r.sprite = new Sprite (o.name, width, height);
		return r;
	}

	/// <summary>A sprite template for Instantiate.</summary>
	static GameObject Piece (string name, float width, float height)
	{
		GameObject o = Host.Prefab (name);
		Sprite (o, width, height);
		return o;
	}

	/// <summary>A LineScript with its line and circle templates.</summary>
	static LineScript Line (GameObject o)
	{
		LineScript line = Add<LineScript> (o);
		// Each call makes fresh Line and Cir templates, so two LineScripts never share them.
		line.LineObj = Piece ("Line", 1, 0.1f);
		line.CircleObj = Piece ("Cir", 0.3f, 0.3f);
		return line;
	}

	static Collider2D Box (GameObject o, float width, float height)
	{
		Collider2D c = Add<Collider2D> (o);
		// This replaces the default 1 by 1 size; the size is in the object's own units, so scaling
		// the object scales the box.
		c.size = new Vector2 (width, height);
		return c;
	}

	static AudioClip Sound (string name, float length = 0.1f)
	{
		// Sounds are placeholders with a name and a length: 0.1 seconds unless one is given, as
		// with the 30-second music clips.
		return new AudioClip (name, length);
	}

	/// <summary>An Animation playing one clip, with a method called as it ends.</summary>
	static Animation Clip (GameObject o, float length, string endEvent = null, bool playAutomatically = true)
	{
		Animation a = Add<Animation> (o);
		AnimationClip clip = new AnimationClip (o.name + "Clip", length);
		if (endEvent != null)
			clip.AddEvent (new AnimationEvent { time = length, functionName = endEvent });
		a.clip = clip;
		a.playAutomatically = playAutomatically;
		return a;
	}

	static GUIText Text (string name, Transform parent, string text)
	{
		GUIText t = Add<GUIText> (Obj (name, parent));
		t.text = text;
		return t;
	}

	static Camera Camera (string name, float x, float y, float size)
	{
		Camera cam = Add<Camera> (Obj (name, null, x, y));
		// Obj placed the camera at z 0; moving it to z -10 leaves it behind the z 0 plane where
		// every scene object is made.
		cam.transform.position = new Vector3 (x, y, -10);
		cam.orthographicSize = size;
		return cam;
	}

	/// <summary>The scene's camera and AudioController.</summary>
	static Camera Basics (float size = 5)
	{
		Camera cam = Camera ("Main Camera", 0, 0, size);
		// Every scene built here calls Basics, so each one gets one AudioController.
		Add<AudioController> (Obj ("AudioController"));
		return cam;
	}

	static ParticleEffect Particles (string name, Transform parent)
	{
		GameObject o = Obj (name, parent);
		Add<ParticleSystem> (o);
		ParticleEffect effect = Add<ParticleEffect> (o);
		// Each effect's sound is named after it, for example CrashEffectSound.
		effect.particleSound = Sound (name + "Sound");
		return effect;
	}

	static BGBoard Board (Transform parent, float x, float y)
	{
		GameObject o = Obj ("Board", parent, x, y);
		Sprite (o, 8, 6);
		// The clip plays by itself for 0.5 seconds and has no event.
		Clip (o, 0.5f);
		BGBoard board = Add<BGBoard> (o);
		board.ParticleScript = Particles ("BoardParticles", o.transform);
		return board;
	}

	static BgFadeScript Fade (Transform parent, Camera cam)
	{
		// Only the camera's x and y are used; the fade sits at z 0.
		GameObject o = Obj ("Fade", parent, cam.transform.position.x, cam.transform.position.y);
		Sprite (o, 1, 1);
		BgFadeScript fade = Add<BgFadeScript> (o);
		fade.UICam = cam;
		return fade;
	}

	// ---- Splash ----

	static void Splash ()
	{
		Basics ();
		GameObject icon = Obj ("CompanyIcon");
		Add<GUITexture> (icon);
		Add<CompanyIcon> (icon);
		// The clip plays by itself and sends DisableBg to the icon after 2 seconds.
		Clip (icon, 2.0f, "DisableBg");
	}

	// ---- Home ----

	static HomeButtons HomeButton (string name, Transform parent, HomeButtonType type)
	{
		GameObject o = Obj (name, parent);
		Sprite (o, 3, 1);
		Box (o, 3, 1);
		HomeButtons button = Add<HomeButtons> (o);
		button.BType = type;
		button.MouseDown = new Sprite (name + "Down", 3, 1);
		button.MouseUp = o.GetComponent<SpriteRenderer> ().sprite;
		button.ButtonDown = Sound ("ButtonDown");
		button.ButtonUP = Sound ("ButtonUp");
		Add<ButtonAnimation> (o);
		// The clip plays by itself and sends EnableCollider after 0.5 seconds.
		Clip (o, 0.5f, "EnableCollider");
		return button;
	}

	static void Home ()
	{
		Camera cam = Basics ();
		GameObject background = Obj ("Background");
		Sprite (background, 4, 3);
		StrechToScreen stretch = Add<StrechToScreen> (background);
		stretch.UICam = cam;
		stretch.HorizontalScale = true;
		stretch.VerticalScale = true;
		GUIText title = Text ("Title", null, "Home");
		title.transform.position = new Vector3 (0.5f, 0.9f, 0);
		Add<UIFontSizer> (title.gameObject);

		HomeHud hud = Add<HomeHud> (Obj ("HomeHud"));
		hud.revmobScript = Add<Revmob> (Obj ("Revmob"));
		PlaySoundScript music = Add<PlaySoundScript> (Obj ("Music"));
		music.SoundClip = Sound ("HomeMusic", 30);
		music.InfiniteLoop = true;
		hud.SoundScript = music;
		hud.HomeBGBoard = Board (null, 0, 0);
		hud.Fadescript = Fade (null, cam);

		GameObject layout = Obj ("HomeLayout");
		UIMenu menu = Add<UIMenu> (layout);
		menu.UICamera = cam;
		menu.AlignedIn = UIMenu.AlignType.Vertical;
		menu.Padding = new Vector2 (0, 0.3f);
		// UIElements keeps the order the buttons are added in: Infinite, Challenge, then Popup.
		menu.UIElements.Add (HomeButton ("InfiniteButton", layout.transform, HomeButtonType.InfiniteButton).transform);
		menu.UIElements.Add (HomeButton ("ChallengeButton", layout.transform, HomeButtonType.ChallengeButton).transform);
		menu.UIElements.Add (HomeButton ("PopupButton", layout.transform, HomeButtonType.PopupButton).transform);
		hud.HomeLayout = layout;

		// The button sits in the world at the top right; its N/P text is placed on it in pixels.
		GameObject sound = Obj ("SoundButton", layout.transform);
		Sprite (sound, 1, 1);
		Box (sound, 1, 1);
		ToggleButton toggle = Add<ToggleButton> (sound);
		toggle.SoundText = Text ("SoundText", layout.transform, "");
		toggle.ButtonDown = Sound ("ButtonDown");
		toggle.ButtonUP = Sound ("ButtonUp");
		UIElement anchor = Add<UIElement> (sound);
		anchor.UICamera = cam;
		anchor.UIText = toggle.SoundText;
		anchor.Horizontal = UIElement.HPosition.Right;
		anchor.Vertical = UIElement.VPosition.Top;
		anchor.FramePadding = new Vector2 (0.5f, 0.5f);

		GameObject popup = Obj ("ExitPopup");
		hud.exitPopup = Add<GamePopup> (popup);
		// The popup buttons are placed after creation by world position: ExitGame at (-2, -1) and
		// Cancel at (2, -1).
		HomeButton ("ExitGame", popup.transform, HomeButtonType.ExitGame).transform.position = new Vector3 (-2, -1, 0);
		HomeButton ("Cancel", popup.transform, HomeButtonType.cancel).transform.position = new Vector3 (2, -1, 0);
	}

	// ---- Loading ----

	static void Loading ()
	{
		Basics ();
		Add<SceneLoadingController> (Obj ("SceneLoadingController"));
		// A 0.1 by 0.5 bar at world (-4, -3), below and left of the camera's centre.
		GameObject bar = Obj ("LoadingBar", null, -4, -3);
		Sprite (bar, 0.1f, 0.5f);
		Add<TestScript> (bar);
	}
}
