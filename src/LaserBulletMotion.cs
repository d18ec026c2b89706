using UnityEngine;

public class LaserBulletMotion : MonoBehaviour 
{
	// Update is called once per frame
	void Update () 
	{
		// Movement is per frame, not scaled by deltaTime, so speed depends on frame rate.
		transform.Translate(Vector3.right * GameData.GameSpeed * .05f); 	
	}
}
