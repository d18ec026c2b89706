/*
 * Holds the queued turn positions and angles and sits at the next turn position so the player's
 * trigger meets it. Each enter hands out the next two angles and adds the first to a running
 * rotation, and each exit applies that rotation and moves on to the next position.
 */
using System.Collections.Generic;
using UnityEngine;


public class TurningPointScript : MonoBehaviour
{


	List<Vector3> TurningPositions = new List<Vector3>();

	public List<int> TurnAngles = new List<int>();
	private Vector3 UpdatedTurnAngle;
	private int PreviousTurnAngle;

	public Vector3 NexTurnPose;

	//These methods are used to assiing from drawing script
	//------------------------------------------------------------------
	public void TurningPointPoseAndAngle(Vector3 TurningPose, int TurnAngle)
	{
		TurningPositions.Add(TurningPose);
		TurnAngles.Add(TurnAngle);
		if (TurningPositions.Count > 1)
		{
			this.transform.position = TurningPositions[1];
			NexTurnPose = TurningPositions[1];
		}
	}

	public int[] TurnCheckerTriggerEnter()
	{
		// Needs two angles; with 90, -90, 90 queued, the first call returns [90,-90] with total
		// 90, and the second returns [-90,90] with total 0.
		PreviousTurnAngle = TurnAngles[0];
		UpdatedTurnAngle = new Vector3(0, 0, PreviousTurnAngle + UpdatedTurnAngle.z);
		int[] Angles = new int[2] { TurnAngles[0], TurnAngles[1] };
		TurnAngles.RemoveAt(0);
		return Angles;
	}

	public void AlignForTurn()
	{
		this.transform.eulerAngles = UpdatedTurnAngle;
	}

	public void TurnCheckerTriggerExit()
	{
		this.transform.eulerAngles = UpdatedTurnAngle;
		TurningPositions.RemoveAt(0);
		if (TurningPositions.Count > 1)
		{
			this.transform.position = TurningPositions[1];
			NexTurnPose = TurningPositions[1];
		}
	}
}
