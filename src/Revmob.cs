using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Offloads call to RevmobWrapper
/// </summary>
public class Revmob : MonoBehaviour
{
		// Grab your API Key from/Update the Revmob.unitypackage using your API
		static readonly Dictionary<string,string> REVMOB_APP_IDS = new Dictionary<string, string>
(){			{"Android",			"YOUR_ANDROID_REVMOB_MEDIA_ID"				  },
{"IOS",			"copy your iOS RevMob Media ID here"				  }		
		};
        
        // Hold a reference to the RevMob component
        RevMob revmob;

        /// <summary>
        /// Only assigned by default and not read here.
        /// </summary>
        private float GUIDiff;
	
		// Set up the RevMob component ready for use
		void Awake()
		{
				// Start receives both platform keys; the banner in Start depends on this having
				// run first.
				revmob = RevMob.Start (REVMOB_APP_IDS, "Revmob");
		                  
		}
        
        // Create a banner that will show ads using the super easy method!
        void Start()
        {
				// Size of the banner
				Vector2 adBannerSize = new Vector2 (Screen.width, Screen.height);
				// The banner is one eleventh of the screen height, e.g. a 640-pixel-high screen
				// gives a 58-pixel banner.
				int h = Mathf.FloorToInt(adBannerSize.y/11);
                // Create the banner by passing contructor variables then show the banner!
                RevMobBanner banner = revmob.CreateBanner(RevMob.Position.Bottom, 0, 0, (int)adBannerSize.x, h);
               
                // Shown as soon as it is created and never hidden here.
                banner.Show();
				
                          
        }

     
}
