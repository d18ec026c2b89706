using UnityEngine;

/// <summary>
/// This class is used to maintain the position and visuliaty of Gobutton 
/// </summary>

public class GoWrapperScript : MonoBehaviour
{
		private void Awake ()
		{
				// Starts hidden, so the button only shows once EnableGO is called with a rotation.
				DisableGO ();
		}

		/// <summary>
		/// Enables the GO wrapper
		/// </summary>
		/// <param name="EularAngle">Euler angle of the GO button</param>
		public void EnableGO (Vector3 EularAngle)
		{
				// The rotation is applied before activating, so the button never appears with a
				// stale angle.
				transform.eulerAngles = EularAngle;
				gameObject.SetActive (true);
		}

		/// <summary>
		/// Function to Disable Go Wrapper GameObject
		/// </summary>
		public void DisableGO ()
		{
				gameObject.SetActive (false);
		}
}
