using UnityEngine;

public class LevelMenuButton : MonoBehaviour {
	public Sprite MouseDown;
	public Sprite MouseUp;
	public LevelUIButtonType BType;
	private SpriteRenderer MouseButton;
	private Vector2 DownPose;
	private Vector2 MouseDownPose;
	public AudioClip ButtonDown;
	public AudioClip ButtonUP;
	private float SoundLength;

	// Use this for initialization
	void Start () 
	{
		MouseButton=GetComponent<SpriteRenderer>();
		SoundLength=ButtonUP.length;
		// Presses are ignored until EnableCollider is called.
		collider2D.enabled=false;
	}
		

	void OnMouseUp()
	{
		MouseButton.sprite=MouseUp;
		float Distance=Vector2.Distance(MouseDownPose,(Vector2)Input.mousePosition);
		AudioController._AudioRefference.PlayClipFiniteLoop(ButtonUP,1,1.0f);
		// A release counts as a click only within 20 pixels of the press point. The collider
		// is then switched off so one press cannot fire twice.
		if(Distance<20.0f)
		{
			collider2D.enabled=false;
			LevelHUDController.refference.UIButtonListener(BType);
		}
	}

	void OnMouseDown()
	{
		MouseButton.sprite=MouseDown;
		MouseDownPose=Input.mousePosition;
		if(Input.touchCount>0)
		{
			AudioController._AudioRefference.PlayClipFiniteLoop(ButtonDown,1,1.0f);
			// DownPose is taken from the first touch, not from the mouse position.
			DownPose=Input.GetTouch(0).position;
		}
	}

	public void EnableCollider()
	{
		collider2D.enabled=true;

	}
}
