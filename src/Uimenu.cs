/*
 * Lays out sprite elements in a row or a column, anchored to an edge, corner or center of the UI
 * camera view, or of a background sprite when one is set, then places GUITexts over them. Start
 * positions each element from the running stack size and moves the elements under a new wrapper.
 * On centered axes it then shifts the wrapper back by half the stack length. Text j goes to
 * element j's screen point, with font size scaled by screen height over 320.
 */
using System;
using UnityEngine;
using System.Collections.Generic;


public class UIMenu : MonoBehaviour
{

	public Camera UICamera;
	public SpriteRenderer Background;

	public AlignType AlignedIn;
	public List<Transform> UIElements = new List<Transform>();
	public List<GUIText> UITexts = new List<GUIText>();

	public HPosition Horizontal = HPosition.Center;
	public VPosition Vertical = VPosition.Middle;
	public Vector2 Padding = Vector2.zero;
	public Vector2 FramePadding = Vector2.zero;

	public float FontSize = 30f;

	private float ZDefault = 5f;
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
	public enum AlignType
	{
		Horizontal,
		Vertical
	};


	void Start()
	{
		Vector2 screenRatio = new Vector2(Screen.width, Screen.height);
		float YRatio = screenRatio.y / 320f;

		Vector3 WorldPosition = Vector3.zero;

		// ivector marks the stacking axis, rvector the step direction away from the anchor (y is
		// negated later, so Top steps down), and fixvector zeroes the cross-axis shift on centered
		// axes.
		Vector2 ivector = Vector2.zero;
		Vector3 iposition = Vector3.zero;
		Vector2 rvector = Vector2.zero;
		Vector2 stackOffset = Vector2.zero;
		Vector2 allignDirection = Vector2.zero;


		Vector2 fixvector = Vector2.one;
		// calculate the direction on which we are atacched
		switch (AlignedIn)
		{
			case AlignType.Horizontal:
				ivector = new Vector2(1, 0);
				break;
			case AlignType.Vertical:
				ivector = new Vector2(0, 1);
				break;
		}

		Vector2 iivector = ivector;

		//Reverse Factor
		switch (Horizontal)
		{
			case HPosition.Left:
				iposition.x = 0;
				rvector.x = 1;
				break;
			case HPosition.Center:
				iposition.x = 0.5f;
				rvector.x = 1;
				allignDirection.x = 1;
				fixvector.x = 0;
				break;
			case HPosition.Right:
				iposition.x = 1;
				rvector.x = -1;
				break;
		}
		switch (Vertical)
		{
			case VPosition.Top:
				iposition.y = 1;
				rvector.y = 1;
				break;
			case VPosition.Middle:
				iposition.y = 0.5f;
				rvector.y = 1;
				allignDirection.y = 1;
				fixvector.y = 0;
				break;
			case VPosition.Bottom:
				iposition.y = 0;
				rvector.y = -1;
				break;
		}
		//Ceratinly, if the background present then shifting the background to corner then the UI element align will shifting.
		// so first step is calculating the background offset i should do it.

		if (Background)
		{
			// Moves the anchor to the same relative point of the background: iposition (0,1) gives
			// its top-left corner, which is converted back to viewport space.
			Vector2 BgRenderedSize = Background.renderer.bounds.size;
			Vector3 BgPosition = Background.transform.position - (Vector3)BgRenderedSize / 2 - new Vector3(-BgRenderedSize.x * iposition.x, -BgRenderedSize.y * iposition.y, 0);
			BgPosition.z = ZDefault;
			iposition = UICamera.WorldToViewportPoint(BgPosition);
		}


		WorldPosition = UICamera.ViewportToWorldPoint(iposition);
		float fontChange = FontSize * YRatio;
		int j = 0;

		GameObject UIElementWrapper = new GameObject();
		UIElementWrapper.transform.parent = this.transform;
		UIElementWrapper.name = "UIElementWrapper";
		List<Vector3> updatedBounds = new List<Vector3>();
		Vector3 Ratio = Vector3.zero;
		int i = 0;
		foreach (Transform UI in UIElements)
		{
			Vector2 UIRenderedSize = UI.renderer.bounds.size;
			// Half the size along the stack axis, plus stackOffset and FramePadding, plus half the
			// size across the axis unless that axis is centered, puts the element's edge on the
			// anchor.
			Vector2 bounds = new Vector2(UIRenderedSize.x * rvector.x * iivector.x, UIRenderedSize.y * rvector.y  * iivector.y* -1) / 2;
			Vector2 MarginBound = new Vector2(stackOffset.x * iivector.x * rvector.x, stackOffset.y * iivector.y * rvector.y * -1) + new Vector2(FramePadding.x * rvector.x, FramePadding.y * rvector.y * -1);
			Vector2 flipRanges = new Vector2(UIRenderedSize.x * rvector.x * ivector.y * fixvector.x, UIRenderedSize.y * rvector.y * ivector.x * fixvector.y * -1) / 2;
			Vector3 newPosition = WorldPosition + (Vector3)MarginBound + (Vector3)bounds + (Vector3)flipRanges;
			i++;
			// The last element adds no padding to Ratio, so centering covers content only.
			if (i == UIElements.Count)
			{
				Padding = Vector3.zero;
			}
			Ratio += new Vector3(bounds.x * ivector.x, bounds.y * ivector.y, 0) + new Vector3(Padding.x * ivector.x, Padding.y * ivector.y * -1, 0) / 2;

			newPosition.z = ZDefault;
			stackOffset += UIRenderedSize + Padding;

			UI.position = newPosition;
			UI.parent = UIElementWrapper.transform;// assigning parent for this elements it is using for moving the newPosition.
			updatedBounds.Add(newPosition);
		}
		// Two elements 2 wide with padding 1 in a centered row sit at 1 and 4 with Ratio 2.5, so
		// after the shift they sit at -1.5 and 1.5.
		Ratio = new Vector3(Ratio.x * allignDirection.x, Ratio.y * allignDirection.y, 0);
		UIElementWrapper.transform.position -= Ratio;

		foreach (GUIText text in UITexts)
		{

			if (text)
			{
				text.transform.position = Vector3.zero;
				// updatedBounds is read at j for each non-null text, so texts pair with elements
				// by index and there can be no more texts than elements.
				Vector3 unitCenterel = updatedBounds[j] - Ratio;
				Vector2 rootPixel = (Vector2)UICamera.WorldToScreenPoint(unitCenterel);
				if (UITexts.Count > j && UITexts[j])
				{
					UITexts[j].pixelOffset = rootPixel;
					UITexts[j].fontSize = Mathf.FloorToInt(fontChange);
				}

			}
			j++;
		}
	}
}
