/*
 * Gets and sets this object's world position for scrolling.
 */
using UnityEngine;

public class ScrollScript : MonoBehaviour 
{
	public Vector3 CurrentPosition()
	{
		return transform.position;
	}

	public void UpdateScrollPosition(Vector3 ScrollPose)
	{
		transform.position=ScrollPose;
	}
}
