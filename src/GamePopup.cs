using UnityEngine;

/// <summary>
/// The exit popup on the home screen; HomeHud shows and hides it
/// </summary>
public class GamePopup : MonoBehaviour
{
		public void Enable ()
		{
				gameObject.SetActive (true);
		}
	
		public void Disable ()
		{
				gameObject.SetActive (false);
		}
}
