/*
 * Drives the level-select screen and is reached through a cached static lookup that searches the
 * scene only while nothing is cached. Picking a level saves it in PlayerPrefs, moves the highlight
 * sprite from the last picked button to the new one and updates a label. The Home and Play buttons
 * load their scenes.
 */
using UnityEngine;

public class LevelHUDController : MonoBehaviour {
	
	public Sprite NormalButtonSP;
	public Sprite SelectedButtonSP;
	public SpriteRenderer PreviousSpriteRenderer;

	static private LevelHUDController _refference;
	static public LevelHUDController refference
	{
		get
		{
			// If the refference is null, then initialize the refference
			if(_refference==null)
			{
				_refference=FindObjectOfType<LevelHUDController>();
			}
			return _refference;
		}
	}

	public LabelScript Label_Script;

	void Start()
	{
		PlayerPrefs.SetInt("Type",2);
	}
	public void LevelButtonListener(int Level, SpriteRenderer ButtonSprite)
	{


		// No button is highlighted before the first pick, so there is nothing to reset yet.
		if(PreviousSpriteRenderer!=null)
		{
			PreviousSpriteRenderer.sprite=NormalButtonSP;
		}
		PlayerPrefs.SetInt("Level",Level);
		ButtonSprite.sprite=SelectedButtonSP;
		PreviousSpriteRenderer=ButtonSprite;
		// The saved level is zero-based, but the label counts from one: Level 0 shows "Level 1
		// Selected".
		string TextToShow="Level "+(Level+1) +" Selected";
		Label_Script.UpdateLabel(TextToShow);
	}

	public void UIButtonListener(LevelUIButtonType ButtonType)
	{
		
		switch(ButtonType)
		{
		
		case LevelUIButtonType.HomeButton:
			
			Application.LoadLevel("Home");
			break;

		case LevelUIButtonType.PlayButton:
			Application.LoadLevel("GamePlay");
			break;
		}

	}
}
