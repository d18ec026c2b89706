using UnityEngine;

/// <summary>
/// Fits the splash logo to the screen height and moves on to the home scene
/// </summary>
public class CompanyIcon : MonoBehaviour
{
		void Start ()
		{
				Vector2 ScreenSize = new Vector2 (Screen.width, Screen.height);
				Vector2 DesignSize = new Vector2 (1136.0f, 640.0f);
				// Fits the height: a 1136×640 design on a 1280×720 screen has a ratio of 1.125, a
				// width of 1278, and is centered 1 pixel in.
				float ScaleRatio = ScreenSize.y / DesignSize.y;
				float ScaledWidth = DesignSize.x * ScaleRatio;
				guiTexture.pixelInset = new Rect (ScreenSize.x / 2.0f - ScaledWidth / 2.0f, 0.0f, ScaledWidth, ScreenSize.y);
		}

		/// <summary>
		/// Loads the home scene and removes the splash object
		/// </summary>
		private void DisableBg ()
		{
				// The scene load happens at the end of the frame, so Destroy still runs.
				Application.LoadLevel ("Home");
				Destroy (gameObject);
		}
}
