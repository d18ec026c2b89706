/*
 * Marks the end of a level. SetFinishingPoint places it and its diamond and stores the turns left
 * in GameData. When something enters its trigger with zero turns left, it records the win in
 * PlayerPrefs, plays the diamond animation, sets GameData to a completed game over and tells
 * HUDController to redraw.
 */
using UnityEngine;

public class LevelCompletedChecker : MonoBehaviour 
{
	public PlayAnim PlayAnimScript;
	public GameObject DiamondParent;
	public Sprite[]DiamondSprites;

	public PlayAnim NormalLevelDiamondSCript, LastLevelDiamondSCript;

	// Use this for initialization
	void Start () 
	{
		// GameWon is cleared at each scene start so a restart only steps "Level" back after a real
		// win.
		PlayerPrefs.SetInt("GameWon", 0);
		int DiamondSpriteNumber = Random.Range(0, DiamondSprites.Length);
		PlayAnimScript.ChangeSprite(DiamondSprites[DiamondSpriteNumber]);
		NormalLevelDiamondSCript.ChangeSprite(DiamondSprites[DiamondSpriteNumber]);
		LastLevelDiamondSCript.ChangeSprite(DiamondSprites[DiamondSpriteNumber]);
	}

	public void SetFinishingPoint(Vector3 FinishingPoint, int LastAngle, int LevelTurns)
	{
		GameData.BalenceLevelTurn = LevelTurns;
		transform.position = FinishingPoint;
		DiamondParent.transform.position = FinishingPoint;
		transform.eulerAngles = new Vector3(0, 0, LastAngle);
	}

	void OnTriggerEnter2D(Collider2D Player)
	{
		// Any collider counts; while turns remain, entering does nothing.
		if(GameData.BalenceLevelTurn == 0)
		{
			int Level = PlayerPrefs.GetInt("Level");
			int TotalLevelsCompleted = PlayerPrefs.GetInt("LevelsCompleted");
			int TotalLevels = PlayerPrefs.GetInt("TotalLevels");

			PlayerPrefs.SetInt("GameWon", 1);
			// With TotalLevels 5, Level 2 becomes 3 and is stored, but Level 4 becomes 5, which is
			// not less than 5, so "Level" is left alone and FUllCompleted is set.
			Level++;
			//For the last level 
			if(Level < TotalLevels)
			{
				PlayerPrefs.SetInt("Level", Level);
			}
			else
			{
				PlayerPrefs.SetInt("FUllCompleted", 1);
			}


			// LevelsCompleted only ever rises, keeping the highest level reached.
			if(Level > TotalLevelsCompleted)
			{
				PlayerPrefs.SetInt("LevelsCompleted", Level);
			}


			PlayAnimScript.PlayAnimation();
			GameData.Gamestatus = GameStatus.GameOver;
			GameData.GameoverStatus = GameOverStatus.GameCompleted;
			HUDController.refference.GameStatusChange();
		}
		
	}


	public void EnableLevelChecker()
	{
		gameObject.SetActive(true);
	}
	
	public void DisableLevelChecker()
	{
		gameObject.SetActive(false);
		DiamondParent.SetActive(false);
	}
}
