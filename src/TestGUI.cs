/*
 * Draws two debug buttons: one clears all PlayerPrefs, the other sets LevelsCompleted to
 * TotalLevels minus one.
 */
using UnityEngine;

public class TestGUI : MonoBehaviour {

	void OnGUI()
	{
		if(GUI.Button(new Rect(10,100,100,100),"reset PlayerPef"))
		{
			PlayerPrefs.DeleteAll();
		}

		if(GUI.Button(new Rect(10,250,100,100),"reset PlayerPef"))
		{
			PlayerPrefs.SetInt("LevelsCompleted",PlayerPrefs.GetInt("TotalLevels")-1);
		}
	}
}
