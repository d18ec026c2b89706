/*
 * Lengthens the line along X by deltaTime times GameSpeed every frame and exposes the current
 * length for LineScript.
 */
using UnityEngine;

public class LineGrowScript : MonoBehaviour {
	public float LineXscale;
	
	void Update()
	{
		Vector3 CurrentScale=transform.localScale;
		CurrentScale.x+=Time.deltaTime*GameData.GameSpeed;
		LineXscale=CurrentScale.x;
		transform.localScale=CurrentScale;
	}
	
	
}
