using UnityEngine;

/// <summary>
/// This script is used to control the camera motion and is controlled by BGCOntroller script.
/// </summary>
public class CameraFollow : MonoBehaviour
{	
		private Vector3 TargetPosition = new Vector3 ();
		
		private float FixedDepth = -10.0f;
	
		//Makes the same Z for all cams
	
		public void UpdateMovePosition (Vector3 MovePosition)
		{	
				TargetPosition = MovePosition;
				// Depth is fixed at −10 so the camera stays in front of the z=0 scene.
				TargetPosition.z = FixedDepth;
				// Snaps at once; Update then eases toward the same target in infinite mode.
				transform.position = TargetPosition;
		}

		public Vector2 worldToScreenpoint (Vector3 WorldPose)
		{
				// The screen z depth is dropped on return.
				Vector3 ScreenPose = camera.WorldToScreenPoint (WorldPose);
				return ScreenPose;
		}
	
		public Vector3 worldToViewport (Vector3 WorldPose)
		{
				Vector3 PortPose = camera.WorldToViewportPoint (WorldPose);
				return PortPose;
		}

		public Vector3 ViewportToWorldPoint (Vector3 ViewportPose)
		{
				Vector3 WorldPose = camera.ViewportToWorldPoint (ViewportPose);
				// Flattened onto the game plane.
				WorldPose.z = 0.0f;
				return WorldPose;
		}
	
		public Vector3 ScreenToViewportPoint (Vector2 ScreenPose)
		{
				// The near clip plane is passed as depth.
				Vector3 viewPose = camera.ScreenToViewportPoint (new Vector3 (ScreenPose.x, ScreenPose.y, camera.nearClipPlane));
				return viewPose;
		}
	
		public Vector3 ScreenToWorldPoint (Vector2 ScreenPose)
		{
				Vector3 Pose = camera.ScreenToWorldPoint (new Vector3 (ScreenPose.x, ScreenPose.y, camera.nearClipPlane));
				return Pose;
		}

		public Vector3 CamCurrentPose ()
		{		//Self Explanatory
				return transform.position;
		}

		public void Leveledgame ()
		{
				// A larger orthographic size shows more world, so a whole level track fits.
				camera.orthographicSize = 6; 
		}
	
		public void InfiniteGame ()
		{
				camera.orthographicSize = 3;
		}
	
		void Update ()
		{
				if (GameData.gameType == GameType.Infinite) {
						//Smooth the camera movement for Infinite Game ;; Challenge Game Camera motion is instant
						transform.position = Vector3.Lerp (transform.position, TargetPosition, Time.deltaTime);
				}
		
		}
}
