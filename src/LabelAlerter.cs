/*
 * In Awake, writes FirstWord, the stored PrefValue integer plus one, and LastWord into the label;
 * a stored 2 gives "FirstWord 3 LastWord".
 */
using UnityEngine;

public class LabelAlerter : MonoBehaviour 
{
	public LabelScript LScript;
	public string FirstWord;
	public string PrefValue;
	public string LastWord;

	// Use this for initialization
	void Awake () 
	{
		int Number = PlayerPrefs.GetInt(PrefValue) + 1;
		string StringValue = FirstWord+" "+Number.ToString()+" "+LastWord;
		LScript.UpdateLabel(StringValue);

	}
}
