/*
 * Sets the GUIText font size scaled by screen height over 320, e.g. 30 becomes 60 at 640 pixels.
 */
using UnityEngine;

public class UIFontSizer : MonoBehaviour
{

	public int FontSize = 30;
	void Start()
	{
		float YRatio = Screen.height / 320f;
		guiText.fontSize = Mathf.FloorToInt(FontSize * YRatio);
	}
}
