using UnityEngine;

/// <summary>
/// This script is used to maintain the looping status of the current backgrounnd music
/// </summary>

public class AudioController : MonoBehaviour
{
		private static AudioController _audioRefference;

		/// <summary>
		/// Lazy lookup: the first access searches the scene, and the result is cached until that
		/// object is destroyed.
		/// </summary>
		public static AudioController _AudioRefference {
				get {
						if (_audioRefference == null) {
								_audioRefference = FindObjectOfType (typeof(AudioController)) as AudioController;
						}
		
						return _audioRefference;
				}
		}

		void Awake ()
		{
				// A missing key reads as 0.
				int AudioStatus = PlayerPrefs.GetInt ("AudioNullStatus");
				int PlayCheck = PlayerPrefs.GetInt ("Played");
		
				// On the first run "Played" is 0, so the status is forced to 1 and saved through
				// DisableAudio; afterwards the saved status decides.
				switch (PlayCheck) {
				case 0:
						PlayerPrefs.SetInt ("Played", 1);
						AudioStatus = 1;
						if (AudioStatus == 1)
								DisableAudio ();
						else if (AudioStatus == 0)
								EnableAudio ();
						break;
			
				default:
						// Any saved value other than 0 or 1 leaves both the preference and the
						// listener untouched.
						if (AudioStatus == 1)
								DisableAudio ();
						else if (AudioStatus == 0)
								EnableAudio ();
						break;
				}
		}
	
		/// <summary>
		/// Enables the audio.
		/// </summary>
		public void EnableAudio ()
		{
				// The saved value and the listener pause flag are inverse: a saved 0 pauses the
				// listener, and a saved 1 unpauses it.
				PlayerPrefs.SetInt ("AudioNullStatus", 0);
				AudioListener.pause = true;
		}
	
		/// <summary>
		/// Disables the audio.
		/// </summary>
		public void DisableAudio ()
		{
				PlayerPrefs.SetInt ("AudioNullStatus", 1);
				AudioListener.pause = false;
		}
	
		/// <summary>
		/// Play audioClip for a finite number of loops.
		/// Apply a delay being Length of the audioclip multiplied by number of loops
		/// Delay can be applied using Destroy Method along with Described time
		/// </summary>
		/// <param name="ClipToPlay">Clip to play.</param>
		/// <param name="LoopCount">Loop count.</param>
		/// <param name="Volume">Volume.</param>
		public AudioSource PlayClipFiniteLoop (AudioClip ClipToPlay, int LoopCount, float Volume)
		{
				// Each call adds a new AudioSource to this object; Destroy below removes it after
				// the computed time.
				AudioSource AS = gameObject.AddComponent<AudioSource> ();
				AS.clip = ClipToPlay;
				AS.volume = Volume;
				AS.loop = LoopCount > 1;
				AS.Play ();
		
				// Lifetime equals clip length times LoopCount, e.g. a 0.3 s clip with LoopCount 2
				// lives 0.6 s. The source loops until it is removed.
				float DestroyTime = ClipToPlay.length * LoopCount;
		
				Destroy (AS, DestroyTime);
				return AS;
		}
	
		/// <summary>
		/// Stops the audio.
		/// </summary>
		/// <param name="Audio">Audio.</param>
		public void StopAudio (AudioSource Audio)
		{
				Audio.Stop ();
				Destroy (Audio);
		}
	
		/// <summary>
		/// Play the clip forever till forcefully stopped
		/// </summary>
		/// <returns>The clip infinite loop.</returns>
		/// <param name="ClipToPlay">Clip to play.</param>
		/// <param name="Volume">Volume.</param>
		public AudioSource PlayCLipInfiniteLoop (AudioClip ClipToPlay, float Volume)
		{
				// This source is destroyed only by StopAudio; the caller must keep the returned
				// reference to stop it.
				AudioSource AS = gameObject.AddComponent<AudioSource> ();
				AS.clip = ClipToPlay;
				AS.volume = Volume;
				AS.loop = true;
				AS.Play ();
				return AS;
		}
}
