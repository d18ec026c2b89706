using UnityEngine;

/// <summary>
/// Level-select button; a tap sends its Level number and sprite to LevelHUDController.
/// </summary>
public class LevelButton : MonoBehaviour 
{

	public Sprite MouseDown;
	public Sprite MouseUp;
	private SpriteRenderer ButtonSprite;

	private Vector2 DownPose;
	private Vector2 MouseDownPose;
	public AudioClip ButtonDown, ButtonUP;
	private float SoundLength;
	public int Level;

	// Use this for initialization
	void Start () 
	{
		ButtonSprite = GetComponent<SpriteRenderer>();
		SoundLength = ButtonUP.length;
	}


	void OnMouseUp()
	{
		ButtonSprite.sprite = MouseUp;

		// The distance uses the mouse position recorded on press, which a touch also sets.
		float Distance = Vector2.Distance(MouseDownPose, Input.mousePosition);

		//If the fingeris drawn 20 pixels distance or lesser then it becomes mouse click
		if(Distance < 20f)
		{
			AudioController._AudioRefference.PlayClipFiniteLoop(ButtonUP, 1, 1f);
			LevelHUDController.refference.LevelButtonListener(Level, ButtonSprite);
		}
	}


	void OnMouseDown()
	{
		ButtonSprite.sprite = MouseDown;
		MouseDownPose = Input.mousePosition;
		if(Input.touchCount > 0)
		{
			DownPose = Input.GetTouch(0).position;
			if(ButtonDown != null)
			{
				AudioController._AudioRefference.PlayClipFiniteLoop(ButtonDown, 1, 1f);
			}

		}

	}
}
