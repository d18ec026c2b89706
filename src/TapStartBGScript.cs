using UnityEngine;

/// <summary>
/// The tap-to-start background of the challenge mode; HUDController shows it until Start is tapped
/// </summary>
public class TapStartBGScript : MonoBehaviour
{
		public void EnableObject ()
		{
				gameObject.SetActive (true);
		}
	
		public void DisableObject ()
		{
				gameObject.SetActive (false);
		}

		/// <summary>
		/// Start was tapped, so the background goes away.
		/// </summary>
		public void TappedTheBG ()
		{
				DisableObject ();
		}
}
