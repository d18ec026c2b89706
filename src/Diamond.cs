using UnityEngine;
/// <summary>
/// Diamond Script for instantiating a diamond in a infinite game
/// </summary>
public class Diamond : MonoBehaviour
{		//Animates the diamond
		/// <summary>
		/// Never assigned or used here.
		/// </summary>
		Animator DiamondAnimator;
	
		// for changing the sprite based of the skin status of the diamond
		SpriteRenderer SpriteRender;
		
		// Id is just for future, Could be used for to switch skins
		public int DiamondID;
		
		void Awake ()
		{
				SpriteRender = gameObject.GetComponent<SpriteRenderer> ();
		}
	
		public void AnimateDiamond ()
		{
				animation.Play ();
		}
	
		public void Activate ()
		{
				// once the diamond is acquired it is used in the starting line as a starting point makes it enabled on both views and animates it.
				animation.Stop ();
				// Rewinds the clip so the next play starts at the first frame.
				animation [animation.clip.name].time = 0;
				SpriteRender.enabled = true;
				// Resets any scale the animation left behind.
				gameObject.transform.localScale = Vector3.one;
		}
	
		public void DeActivate ()
		{
				// When the diamond is not being used it is hidden by disableing it on HUD
				gameObject.transform.localScale = Vector3.one;
				SpriteRender.enabled = false;
		}
}
