using UnityEngine;


/// <summary>
/// High score layout controll the highscore layovt module which has the two gui mesh
/// 
/// </summary>


public class HighScoreLayout : MonoBehaviour
{
		//Gives the HighScore and the highScore Wishes
		public GUIText Hscore;
		public GUIText HighScoreWishes;
		
		//Helper functions for enabling and disabling;
		public void UpdateHighScore (int HScore)
		{
				// Text only; visibility is handled separately.
				Hscore.text = HScore.ToString ();
		}

		public void HideHighScore ()
		{
				Hscore.enabled = false;
				HighScoreWishes.enabled = false;
	
		}
	
		public void ShowHighScore ()
		{
				Hscore.enabled = true;
				HighScoreWishes.enabled = true;
	
		}
}
