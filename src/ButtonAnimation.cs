using UnityEngine;

/// <summary>
/// This script is used to enable and disable the buttonAnimation after a certain amount of time
/// </summary>
public class ButtonAnimation : MonoBehaviour
{
		void Awake ()
		{
				// Off until EnableCollider runs, which blocks early taps.
				collider2D.enabled = false;
		}
	
		/// <summary>
		/// Enables the collider.Has no public reference but is called by a delayed call
		/// </summary>
		public void EnableCollider ()
		{
				collider2D.enabled = true;
		}
}
