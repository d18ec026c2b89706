using UnityEngine;


/// <summary>
/// This script is used to maintain the board animation and presence
/// </summary>
public class BGBoard : MonoBehaviour
{
		private SpriteRenderer SpriteRender;
		public ParticleEffect ParticleScript;
		
		/// <summary>
		/// Hides the number Board.
		/// </summary>
		public void HideBoard ()
		{
				gameObject.SetActive (false);
		}
		
		/// <summary>
		/// Shows the number Board and animates the same
		/// </summary>
		public void ShowBoard ()
		{
				gameObject.SetActive (true);
				// Plays the object's default Animation clip each time the board is shown.
				animation.Play ();
		}
		
		/// <summary>
		/// Animates the particle.with 1 sec delay
		/// </summary>
		public void AnimateParticle ()
		{
			// The method name is passed as a string; renaming Playparticle silently breaks this
			// call.
			Invoke ("Playparticle", 1.0f);
		}
		
		/// <summary>
		/// Playparticle method to be invoked.
		/// </summary>
		private void Playparticle ()
		{
				ParticleScript.PlayParticle ();
		}
}
