using UnityEngine;

/// <summary>
/// Handles a home screen button: swaps its sprite, plays its sounds and forwards the click to the HomeHud
/// </summary>
public class HomeButtons : MonoBehaviour
{
		public Sprite MouseDown;
		public Sprite MouseUp;

		private SpriteRenderer MouseButton;

		public HomeButtonType BType;

		private Vector2 DownPose;
		private Vector2 MouseDownPose;

		public AudioClip ButtonDown;
		public AudioClip ButtonUP;

		private float SoundLength;

		void Start ()
		{
				MouseButton = GetComponent<SpriteRenderer> ();
				// Clicks are delayed by this length so the release sound finishes first.
				SoundLength = ButtonUP.length;
		}

		void OnMouseUp ()
		{
				MouseButton.sprite = MouseUp;
				AudioController._AudioRefference.PlayClipFiniteLoop (ButtonUP, 1, 1.0f);

				// Mouse-only input never triggers the action, because it requires a touch.
				if (Input.touchCount > 0) {
						float TouchDistance = Vector2.Distance (DownPose, Input.GetTouch (0).position);
						// Only a tap that stayed close to the press counts as a click
						if (TouchDistance < 15.0f) {
								// Turned off to stop repeat clicks; it is not enabled again here.
								collider2D.enabled = false;
								Invoke ("ButtonFunction", SoundLength);
						}
				}
		}

		private void ButtonFunction ()
		{
				CancelInvoke ("ButtonFunction");
				HomeHud.refference.ButtonClickEvent (BType);
		}

		void OnMouseDown ()
		{
				MouseButton.sprite = MouseDown;
				MouseDownPose = Input.mousePosition;

				if (Input.touchCount > 0) {
						AudioController._AudioRefference.PlayClipFiniteLoop (ButtonDown, 1, 1.0f);
						// Stored for the 15-pixel tap check on release.
						DownPose = Input.GetTouch (0).position;
				}
		}
}
