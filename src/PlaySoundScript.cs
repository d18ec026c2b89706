/*
 * Plays the assigned clip through the shared AudioController, looping forever or a set number of
 * times; without a clip it does nothing.
 */
using UnityEngine;

public class PlaySoundScript : MonoBehaviour 
{
	public AudioClip SoundClip;
	public bool InfiniteLoop;
	public float Volume=0.2f;
	public int finiteLoopCount=1;
	
	public void PlaySound()
	{
		if(SoundClip!=null)
		{
			if(InfiniteLoop) AudioController._AudioRefference.PlayCLipInfiniteLoop(SoundClip,Volume);
			else AudioController._AudioRefference.PlayClipFiniteLoop(SoundClip,finiteLoopCount,Volume);
		}
	}
}
