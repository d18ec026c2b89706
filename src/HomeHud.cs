using UnityEngine;

/// <summary>
/// Controls the home screen buttons and direction;
/// </summary>

public class HomeHud : MonoBehaviour
{
		/// <summary>
		/// Showing the AD;
		/// </summary>
		public Revmob revmobScript;

		/// <summary>
		/// Board which is an animation for popup
		///</summary>

		public BGBoard HomeBGBoard;
		
		/// <summary>
		/// Controllng the popup and its action
		/// </summary>

		public GamePopup exitPopup;
	
		/// <summary>
		/// Rrole the back ground to have a gray areawhen in popup
		/// </summary>
		public BgFadeScript Fadescript;
		
		/// <summary>
		/// Playing music loop
		/// </summary>
		public PlaySoundScript SoundScript;
		
		/// <summary>
		/// Display controller.
		/// </summary>
		public GameObject HomeLayout;
		
		// Popup Enabled check
		bool PopupEnabled;
	
		/// <summary>
		/// Returns the instance of the HomeHud script from any script
		/// </summary>

		private static HomeHud _refference;
	
		public static HomeHud refference {
				get {
						if (_refference == null)
								_refference = FindObjectOfType (typeof(HomeHud)) as HomeHud;
			
						return _refference;
				}
		}
	/// <summary>
	/// Enables the popup
	/// </summary>


		private void EnablePopup ()
		{
				HomeBGBoard.ShowBoard ();
				Fadescript.EnableFade ();
				PopupEnabled = true;
				exitPopup.Enable ();
		}
	
	/// <summary>
	/// Disables the popup
	/// </summary>
		private void DisablePopup ()
		{
				HomeBGBoard.HideBoard ();
				Fadescript.DisableFade ();
				PopupEnabled = false;
				exitPopup.Disable ();
		}
	
		/// <summary>
		/// Buttons the click event.
		/// Using the button types to mutate action
		/// </summary>
		/// <param name="BType">B type.</param>
		public void ButtonClickEvent (HomeButtonType BType)
		{
				switch (BType) {
				case HomeButtonType.PopupButton:
						HomeLayout.SetActive (false);
						EnablePopup ();
						break;

				case HomeButtonType.InfiniteButton:
						
							// The scene loads at the end of the frame, so the type key is saved
							// first. Infinite is 1 and Challenge is 2.
							Application.LoadLevel ("GamePlay");
						PlayerPrefs.SetInt ("Type", 1);
						
						break;

				case HomeButtonType.ChallengeButton:

						Application.LoadLevel ("Level");
						PlayerPrefs.SetInt ("Type", 2);
						
						break;

				case HomeButtonType.ExitGame:
						Application.Quit ();
						break;
		
				case HomeButtonType.cancel:
						HomeLayout.SetActive (true);
						DisablePopup ();
						break;
				}
		}

		void Start ()
		{
				// The popup always starts closed.
				DisablePopup ();
				SoundScript.PlaySound ();
				// Undoes the time scale of 0 that a game can leave behind.
				Time.timeScale = 1;
	
		}
}
