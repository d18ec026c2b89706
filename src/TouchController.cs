/*
 * Passes the first touch's begin, move and end positions to LevelController, but only for a
 * gesture that started with exactly one finger.
 */
using UnityEngine;

public class TouchController : MonoBehaviour {
	private Vector2 PrimaryTouchPosition;
	private Vector2 UpdatingTouchPosition;
	public LevelController LevelCtrl;
	private bool isSingleTouch;	// Update is called once per frame

	void Update () 
	{
		if(Input.touchCount>0)
		{
			Touch touch = Input.GetTouch(0);
			// A touch that begins while other fingers are down never sets the flag, so its moves
			// and end are ignored.
			if (touch.phase == TouchPhase.Began && Input.touchCount == 1 ) 
			{
				isSingleTouch=true;
				LevelCtrl.TouchBegin(touch.position);
			}
			if (touch.phase == TouchPhase.Moved && isSingleTouch) 
			{
				LevelCtrl.TouchMoved(touch.position);
				
				
			}
			if (touch.phase == TouchPhase.Ended && isSingleTouch) 
			{
				isSingleTouch=false;
				LevelCtrl.TouchEnd(touch.position);
				
			}

		}

	}
}
