/*
 * Scales the fade sprite so it exactly covers the UI camera's view, and shows or hides it by
 * activating or deactivating its GameObject.
 */
using UnityEngine;

/// <summary>
/// This script is used to control background Fading 
/// </summary>


public class BgFadeScript : MonoBehaviour
{
		private SpriteRenderer FadeRenderer;
	
		public Camera UICam;
		
		void Start ()
		{
				FadeRenderer = gameObject.GetComponent<SpriteRenderer> ();
				transform.localScale = Vector3.one;
				Vector2 objectSize = FadeRenderer.bounds.size;
				Vector2 ScreenSize = new Vector2 (Screen.width, Screen.height);
				// This holds twice orthographicSize, the full visible world height; for example,
				// size 5 on a 1136x640 screen gives a height of 10 and a width of 17.75.
				float halfOrthSize = UICam.orthographicSize * 2.0f;
		
				float orthLength = ScreenSize.x / ScreenSize.y * halfOrthSize;
				transform.localScale = new Vector3 (orthLength / objectSize.x, halfOrthSize / objectSize.y); 
		}
	
		public void EnableFade ()
		{
				gameObject.SetActive (true);
		}
	
		public void DisableFade ()
		{
				gameObject.SetActive (false);
		}
}
