/*
 * Scales a sprite at wake so it fills the UI camera's orthographic view on each axis that is
 * switched on, and keeps the original scale on the other axes.
 */
using UnityEngine;

public class StrechToScreen : MonoBehaviour
{

	public Camera UICam;
	public bool HorizontalScale;
	public bool VerticalScale;
	void Awake()
	{
		SpriteRenderer SliceRanedrer = this.gameObject.GetComponent<SpriteRenderer>();
		Vector2 SliceSize = SliceRanedrer.sprite.bounds.size;
		Vector2 ScreenRatio = new Vector2(Screen.width, Screen.height); // get the screen size in float;
		float ScreenAspect = ScreenRatio.x / ScreenRatio.y;
		float ScreenOrthoSize = UICam.orthographicSize * 2;
		float scaledWidth = ScreenOrthoSize * ScreenAspect;
		Vector3 oldScale = this.transform.localScale;
		Vector3 originalScale = oldScale;
		// View height is twice orthographicSize and width is height times aspect. With size 5 on a
		// 1920x1080 screen the view is about 17.78 by 10 units, so a 2 by 1 sprite is scaled to
		// about 8.89 by 10.
		oldScale = new Vector3(scaledWidth / SliceSize.x, ScreenOrthoSize / SliceSize.y, oldScale.z);
		if (!HorizontalScale)
			oldScale.x = originalScale.x;
		if (!VerticalScale)
			oldScale.y = originalScale.y;
		this.transform.localScale = oldScale;
	}
}
