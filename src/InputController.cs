/*
 * Turns each new single-finger touch into one game action: a touch sound, a turn of the player's
 * checker, a missile shot and a touch indicator at the touch point. EnableInput and DisableInput
 * switch the whole object, which also stops Update.
 */
using UnityEngine;

public class InputController : MonoBehaviour 
{
	public TurnChecker PlayerLineCtrlScript;
	public RoboShooting RoboShootingScript;
	public TouchIndicator TouchIndi;
	public AudioClip TouchSound;


	private Vector2 ScreenResolution;

	public void EnableInput()
	{
		gameObject.SetActive(true);
	}

	public void DisableInput()
	{
		gameObject.SetActive(false);
	}

	// Use this for initialization
	void Start () 
	{
		ScreenResolution = new Vector2(Screen.width, Screen.height);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.touchCount > 0)
		{
			Touch touch = Input.GetTouch(0);     
			// A second finger landing while one is already down fails the count check, so it does
			// not fire.
			if(touch.phase == TouchPhase.Began && Input.touchCount == 1)
			{
				AudioController._AudioRefference.PlayClipFiniteLoop(TouchSound, 1, 1f);
				PlayerLineCtrlScript.TurnTheChecker();
				RoboShootingScript.ShootMissile();
				TouchIndi.StartAnim(touch.position);
			}
		}
	}
}
