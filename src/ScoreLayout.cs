/*
 * Shows the last saved score and high score from PlayerPrefs in two labels on start; a missing key
 * shows as 0.
 */
using UnityEngine;

public class ScoreLayout : MonoBehaviour {

public LabelScript Highscore;
public LabelScript Score;
	// Use this for initialization
	void Start () 
	{
		int CurrentScore=PlayerPrefs.GetInt("score");
		int CurrentHighscore=PlayerPrefs.GetInt("Highscore");
		Score.UpdateMultipleLabel(CurrentScore.ToString());
		Highscore.UpdateMultipleLabel(CurrentHighscore.ToString());
	}

}
