/*
 * Marks the turn point of the current path segment and slides forward from it. When a collider
 * leaves its trigger, it sets the game status to GameOver and raises GameStatusChanged.
 */
using UnityEngine;
using System;

public class PlayerOutChecker : MonoBehaviour 
{
	Vector3 TurnPosition;
	float Xvalue;
	float Yvalue;
	public event EventHandler<EventArgs> GameStatusChanged;
	
	void Awake()
	{
		enabled=false;
	}
	// Use this for initialization
	void Start () 
	{
	}
	
	public void SetOutCheckerPose(Vector3 CheckerPose,Vector3 Eular)
	{
		TurnPosition=CheckerPose;
		transform.position=CheckerPose;
		transform.eulerAngles=Eular;
	}
	public void UpdatePosition(float DistanceFromTurn)
	{
		// The position is worked out again from the stored turn point on each call rather than
		// added up, so DistanceFromTurn is the total distance from the turn.
		transform.position=TurnPosition+(transform.right*DistanceFromTurn);
	}

	
	void OnTriggerExit2D(Collider2D collider)
	{
		GameOver();
		
		
	}
	
	public void GameOver()
	{
		GameData.Gamestatus=GameStatus.GameOver;
		OnGameStatusChanged(EventArgs.Empty);
	}
	
	protected void OnGameStatusChanged(EventArgs eventArgs)
	{
		// Copying the delegate first means the null check and the call see the same subscriber
		// list.
		var handler=GameStatusChanged;
		if(handler!=null)
		{
			handler(this,eventArgs);
		}
		
	}
	
}
