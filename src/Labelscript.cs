/*
 * Draws a label from its own GUIText and, when Bevel is positive, two copies offset diagonally by
 * +Bevel and -Bevel pixels as a highlight and a shade. Start fills TextList in the order own text,
 * highlight, shade. Show, Hide and UpdateMultipleLabel act on that list and this object, while
 * UpdateLabel changes only the own text. A touch marker and the home button enum are also declared
 * here.
 */
using System.Collections.Generic;
using UnityEngine;


public class LabelScript : MonoBehaviour
{
	public int Bevel; // when values is > 0 this letters are highlighed ,  < 0 this shadow letters are created
	List<GUIText> TextList = new List<GUIText>();

	public Color NormalHighLight;
	public Color NormalColor;
	public Color NormalShade;
	public Color Highscore;
	public Color HighscoreHighLight;
	public Color HighscoreShade;
	public Vector2 Show()
	{
		foreach (GUIText Text in TextList)
		{
			Text.gameObject.SetActive(true);
		}
		this.gameObject.SetActive(true);
		return this.guiText.pixelOffset;
	}

	public void Hide()
	{
		foreach (GUIText Text in TextList)
		{
			Text.gameObject.SetActive(false);
		}
		this.gameObject.SetActive(false);
	}


	/// <summary>
	/// The loop runs twice and flips Bevel's sign after each copy, so Bevel ends at its start
	/// value. With Bevel 2 and offset (10,5), the first copy sits at (12,7) in NormalHighLight and
	/// the second at (8,3) in NormalShade.
	/// </summary>
	void Start()
	{
		if (Bevel > 0)
		{
			TextList.Add(guiText);
			for (int i = 0; i < 2; i++)
			{
				GameObject newText = new GameObject();
				newText.transform.position = this.transform.position;
				GUIText txt = newText.AddComponent<GUIText>() as GUIText;
				txt.font = guiText.font;
				txt.alignment = guiText.alignment;
				txt.anchor = guiText.anchor;
				txt.fontSize = guiText.fontSize;
				txt.name = this.name;
				txt.text = guiText.text;
				newText.layer = this.gameObject.layer;
				if (this.transform.parent != null)
				{
					newText.transform.parent = this.transform.parent;// assign the label as a parent		
				}
				txt.pixelOffset = guiText.pixelOffset + Vector2.one * Bevel;
				if (Bevel > 0)
				{
					txt.color = NormalHighLight;
				}
				else
				{
					txt.color = NormalShade;
				}
				TextList.Add(txt);
				Bevel = Bevel * -1;

			}
			
			guiText.color = NormalColor;// create the normal color at the end to getting correct transform
		}
	}

	public void UpdateMultipleLabel(string Content)
	{
		foreach (GUIText txt in TextList)
		{
			txt.text = Content;
		}
	}

	public void UpdateLabel(string Content)
	{
		guiText.text = Content;
	}

	/// <summary>
	/// Indexes 0 to 2 follow Start's order, so this needs the three entries built when Bevel was
	/// positive.
	/// </summary>
	public void UpdateColor()
	{
		TextList[0].color = Highscore;
		TextList[1].color = HighscoreHighLight;
		TextList[2].color = HighscoreShade;
	}

}

public class TouchIndicator : MonoBehaviour
{

	private SpriteRenderer TouchROund;
	public Camera HudCam;
	void Start()
	{
		TouchROund = this.gameObject.GetComponent<SpriteRenderer>();
		TouchROund.enabled = false;
	}

	public void StartAnim(Vector3 Pose)
	{
		// The screen point is mapped through HudCam, and z is zeroed so the marker lies in the 2D
		// plane.
		Vector3 location = HudCam.ScreenToWorldPoint(Pose);
		location.z = 0;
		this.transform.position = location;
		TouchROund.enabled = true;
		TouchROund.animation.Play();
	}

	public void DisableTOuchIndicator()
	{
		TouchROund.enabled = false;
	}
}


public enum HomeButtonType
{
	InfiniteButton,
	ChallengeButton,
	ExitGame,
	cancel,
	PopupButton
}
