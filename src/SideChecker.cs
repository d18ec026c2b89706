/*
 * Adds ZAngle to the current rotation, then places the object that object's x-scale along its up
 * direction from the given point.
 */
using UnityEngine;

public class SideChecker : MonoBehaviour 
{

	public void AlignTopath(Vector3 Position,int ZAngle)
	{
		transform.eulerAngles+=new Vector3(0.0f,0.0f,ZAngle);
		transform.position=Position+(transform.up*transform.localScale.x);
	}

}
