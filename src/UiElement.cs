using UnityEngine;

/// <summary>
/// Anchors one element to a screen edge or centre of the UI camera and scales its font to screen
/// height against a 320 pixel base.
/// </summary>
public class UIElement : MonoBehaviour
{
	//Refferences
	public Camera UICamera;
	public ParticleEffect ParticleEffectScript;
	private Vector2 CenterDirection;

	//Assigning Variables
	public HPosition Horizontal = HPosition.Center;
	public VPosition Vertical = VPosition.Middle;
	public Vector2 FramePadding = Vector2.zero;

	public float FontSize =30f;

	private float ZDefault = 5f;

	//Caching
	public GUIText UIText;

	public enum HPosition
	{
		Left,
		Center,
		Right
	};

	public enum VPosition
	{
		Top,
		Middle,
		Bottom
	};

	void Awake()
	{
		transform.position = Vector3.zero;
		Vector2 screenRatio = new Vector2(Screen.width, Screen.height);
		// Font scale factor; a 640 pixel tall screen doubles FontSize 30 to 60.
		float YRatio = screenRatio.y / 320f;

		Vector3 WorldPosition = Vector3.zero;
		Vector3 ViewportBound = Vector3.zero;

		Vector2 reflector = Vector2.zero;
		Vector2 allignDirection = Vector2.zero;
		// calculate the direction on which we are atacched
		float fontChange = FontSize * YRatio;

		//Reverse Factor
		switch (Horizontal)
		{
			case HPosition.Left:
				ViewportBound.x = 0;
				// Reflector pushes the element inward by half its size from the edge; centre gets
				// 0 and uses padding as a plain offset.
				reflector.x = 1;
				break;
			case HPosition.Center:
				ViewportBound.x = 0.5f;
				allignDirection.x = 1;
				reflector.x = 0;
				break;
			case HPosition.Right:
				ViewportBound.x = 1;
				reflector.x = -1;
				break;
		}
		switch (Vertical)
		{
			case VPosition.Top:
				ViewportBound.y = 1;
				reflector.y = 1;
				break;
			case VPosition.Middle:
				ViewportBound.y = 0.5f;
				allignDirection.y = 1;
				reflector.y = 0;
				break;
			case VPosition.Bottom:
				ViewportBound.y = 0;
				reflector.y = -1;
				break;
		}

		WorldPosition = UICamera.ViewportToWorldPoint(ViewportBound);

		Vector2 renderedSize = Vector2.zero;

		if (renderer)
		{
			renderedSize = renderer.bounds.size;
		}

		// Y is negated so a top anchor moves down and a bottom anchor moves up.
		Vector2 bounds = new Vector2(renderedSize.x * reflector.x, renderedSize.y * reflector.y * -1) / 2;
		Vector3 newPosition = WorldPosition + (Vector3)bounds + new Vector3(FramePadding.x * reflector.x, FramePadding.y * reflector.y * -1, 0) + new Vector3(allignDirection.x * FramePadding.x, allignDirection.y * FramePadding.y);
		newPosition.z = ZDefault;

		Vector2 rootPixel = (Vector2)UICamera.WorldToScreenPoint(newPosition);
	
		 // A manually assigned UIText alongside an own GUIText gives way to the own text, which is
		 // then laid out.
		 if (UIText && guiText){  // When the element has its own text, that text is the one to lay out.
			 UIText = guiText; // The own text replaces the assigned one
		 }else if (!UIText){ // if there is no text .
			 if (guiText){  // if cache text is present then assign it as uiText
				 UIText = guiText;
			 }else{ // if both are null then no gui text is present in the texts 
				 UIText = null;
			 }
		 }
		 
		 
		 
		 if (UIText)
		 {
			 UIText.transform.position = Vector3.zero;
			 UIText.pixelOffset = rootPixel;
			 UIText.fontSize = Mathf.FloorToInt(fontChange);
		 }

		// Elements carrying a GUIText are placed by pixel offset rather than by moving the
		// transform.
		if (!guiText)
		{
			transform.position = newPosition;
		}
	}
}
