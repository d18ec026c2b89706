/*
 * Swaps the button's sprite on press and release, and when the pointer moves less than 20 pixels
 * between the two, it disables the collider and asks HUDController to run the action for BType
 * after a delay equal to the ButtonUP clip's length.
 */
using UnityEngine;

public class ButtonScript : MonoBehaviour 
{
	public ButtonType BType = ButtonType.ChallengeButoon;


	public Sprite MouseDown;
	public Sprite MouseUp;
	private SpriteRenderer ButtonRenderer;

	private Vector2 DownPose;
	private Vector2 MouseDownPose;
	public AudioClip ButtonDown, ButtonUP;
	private float SoundLength;

	// Use this for initialization
	void Start () 
	{
		ButtonRenderer = GetComponent<SpriteRenderer>();
		// ButtonUP must be assigned; its length becomes the delay before the action runs, so the
		// release sound can finish first.
		SoundLength = ButtonUP.length;
	}
	

	void OnMouseUp()
	{
		if(ButtonRenderer)
		{
			ButtonRenderer.sprite = MouseUp;
		}

		float Distance = Vector2.Distance(MouseDownPose, Input.mousePosition);

		AudioController._AudioRefference.PlayClipFiniteLoop(ButtonUP, 1, 1f);
		//If the fingeris drawn 20 pixels distance or lesser then it becomes mouse click
		if(Distance < 20f)
		{
			// Turning off the collider stops further mouse events on this button, so repeated taps
			// cannot queue the same action again.
			collider2D.enabled  = false;
			HUDController.refference.ActionDelayer(BType, SoundLength);
		}
	}


	void OnMouseDown()
	{
		if(ButtonRenderer)
		{
			ButtonRenderer.sprite = MouseDown;
		}
		MouseDownPose = Input.mousePosition;
		if(Input.touchCount > 0)
		{
			if(ButtonDown != null)
			{
				AudioController._AudioRefference.PlayClipFiniteLoop(ButtonDown, 1, 1f);

			}
			DownPose = Input.GetTouch(0).position;
		}
	}
}
