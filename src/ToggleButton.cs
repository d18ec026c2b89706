/*
 * Turns sound on and off and saves the choice in PlayerPrefs "AudioNullStatus", where 0 means
 * audio on and 1 means off, with "N" or "P" shown in SoundText. Start applies the saved value, and
 * a short tap switches it.
 */
using UnityEngine;

public class ToggleButton : MonoBehaviour 
{
	public GUIText SoundText;
	private Vector2 DownPose;
	private Vector2 MouseDownPose;
	public AudioClip ButtonDown, ButtonUP;
	private float SoundLength;
	

	// Use this for initialization
	void Start () 
	{
		SoundLength = ButtonUP.length;
		int AudioBoolValue = PlayerPrefs.GetInt("AudioNullStatus");
		AudioCheck(AudioBoolValue);
	}

	void AudioCheck(int NullStatus)
	{
		switch(NullStatus)
		{
		// Values other than 0 and 1 match no case, leaving the audio and the text unchanged.
		case 0 :
			AudioController._AudioRefference.EnableAudio();
			SoundText.text = "N";
		break;

		case 1 :
			AudioController._AudioRefference.DisableAudio();
			SoundText.text = "P";
		break;
		}
	}

	void AudioToggler(int NullStatus)
	{
		switch(NullStatus)
		{
		case 0 :
			AudioController._AudioRefference.DisableAudio();
			SoundText.text = "P";
			PlayerPrefs.SetInt("AudioNullStatus", 1);
		break;
		
		case 1 :
			AudioController._AudioRefference.EnableAudio();
			SoundText.text = "N";
			PlayerPrefs.SetInt("AudioNullStatus", 0);
		break;
		}
	}

	void OnMouseUp()
	{
		AudioController._AudioRefference.PlayClipFiniteLoop(ButtonUP, 1, 1f);
		// Only touch input toggles; a mouse click plays the release sound but never toggles,
		// because touchCount is then 0.
		if(Input.touchCount > 0)
		{
			// Compares the touch-down point with the current touch point, so a drag of 15 pixels
			// or more is not treated as a tap.
			float Distance = Vector2.Distance(DownPose, Input.GetTouch(0).position);
			//If the fingeris drawn 15 pixels distance or lesser then it becomes mouse click
			if(Distance < 15f)
			{
				int AudioBoolValue = PlayerPrefs.GetInt("AudioNullStatus");
				AudioToggler(AudioBoolValue);

			}
		}
	}


	void OnMouseDown()
	{
		MouseDownPose = Input.mousePosition;
		if(Input.touchCount > 0)
		{
			AudioController._AudioRefference.PlayClipFiniteLoop(ButtonDown, 1, 1f);
			DownPose = Input.GetTouch(0).position;
		}
	}
}
