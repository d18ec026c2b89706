/*
 * Keeps a fixed pool of line and circle objects as two queues and lays them end to end as a path
 * that turns by an angle at each joint. Call InitialLineSetUp once first: it fills the pools and
 * places the first segment. After that, each CreateLine call takes the oldest pair from the front
 * of each queue, puts it back at the end and makes it the next segment. LinePose, OldAngle,
 * OldLine and OldCircle carry the previous segment's end, heading and objects from call to call.
 */
using UnityEngine;
using System.Collections.Generic;

public class LineScript : MonoBehaviour {
	public GameObject LineObj;
	public GameObject CircleObj;
	GameObject OldLine;
	GameObject OldCircle;
	float OldAngle;
	float OldScaleX;
	List<GameObject> Circles= new List<GameObject>();
	List<GameObject> Lines=new List<GameObject>();
	public Vector3 LinePose;
	Vector3 NewLinePose;
	public GUIText Testing;


	void Awake()
	{
		LinePose.z=0;
	}
	/// <summary>
	/// ObjectLimit must be at least 1, because Lines[0] and Circles[0] are read after the loop;
	/// with N objects, segment N+1 reuses the oldest one.
	/// </summary>
	public Vector3 InitialLineSetUp(float ScaleX,int LineGrow,float firstAngle,int ObjectLimit,Transform Parent)
	{
		for(int i=0;i<ObjectLimit;i++)
		{
			GameObject CircleObject=Instantiate(CircleObj,Vector3.zero,Quaternion.identity) as GameObject;
			GameObject LineObject=Instantiate(LineObj,Vector3.zero,Quaternion.identity) as GameObject;
			LineObject.transform.eulerAngles=new Vector3(0.0f,0.0f,firstAngle);
			LineObject.transform.eulerAngles=new Vector3(0.0f,0.0f,firstAngle);
			CircleObject.name="Cir";
			LineObject.name="Line";
			if(Parent!=null)
			{
				if(CircleObj!=null)
				{
					CircleObject.transform.parent=Parent;
				}
			LineObject.transform.parent=Parent;
			}
			Circles.Add(CircleObject);
			Lines.Add(LineObject);
		}
		OldAngle=0.0f;

		GameObject NewLineObject=Lines[0];
		NewLineObject.name="First";
		// The first line goes to the back of the queue so the next CreateLine takes a different
		// object.
		Lines.RemoveAt(0);

		NewLineObject.transform.position=LinePose;
		Lines.Add(NewLineObject);
		
		GameObject NewCircleObject=Circles[0];
		NewCircleObject.name="First";
		Circles.RemoveAt(0);
		NewCircleObject.transform.position=LinePose;
		Circles.Add(NewCircleObject);

		switch(LineGrow)
		{
			case(1):
			NewLineObject.AddComponent<LineGrowScript>();
			NewCircleObject.AddComponent<CircleScript>(); 
			break;
		}
		Vector3 LastPosition=Vector3.zero;
		LastPosition=LinePose;
		NewLineObject.transform.localScale=new Vector3(ScaleX,1.0f,1.0f);
		// LinePose moves to the first line's far end and the start is returned: firstAngle 0,
		// ScaleX 2 and LinePose (0,0,0) give a new LinePose of (2,0,0) and a return value of
		// (0,0,0).
		LinePose=LinePose+(NewLineObject.transform.right*ScaleX);
		NewLinePose=LinePose;
		OldLine=NewLineObject;
		OldCircle=NewCircleObject;
		return LastPosition;
	}

	/// <summary>
	/// Returns three points: the previous segment's end, the new segment's start and its end.
	/// </summary>
	public Vector2[] CreateLine(int LineAngle,float Xscale,int LineGrow)
	{
		GameObject NewLineObject=Lines[0];
		Lines.RemoveAt(0);

		NewLineObject.transform.position=LinePose;
		// The new line first takes the previous heading, so transform.right at the step that moves
		// LinePose further down still points along the previous segment.
		NewLineObject.transform.eulerAngles=new Vector3(0.0f,0.0f,OldAngle);
		Lines.Add(NewLineObject);
		
		GameObject NewCircleObject=Circles[0];
		Circles.RemoveAt(0);
		NewCircleObject.transform.position=LinePose;
		NewCircleObject.transform.eulerAngles=new Vector3(0.0f,0.0f,OldAngle);
		Circles.Add(NewCircleObject);
		Vector2 LastPosition=Vector2.zero;
		switch(LineGrow)
		{
			case(1):
			NewLineObject.AddComponent<LineGrowScript>();
			NewCircleObject.AddComponent<CircleScript>();
			// In growing mode the previous line's grown length, and so its real end point, is read
			// here, and then its grow scripts are destroyed so that only the newest segment keeps
			// growing; if it has no LineGrowScript, OldScaleX keeps its last value.
			if(OldLine!=null)
			{
				LineGrowScript script=OldLine.GetComponent<LineGrowScript>();
				CircleScript circlescipt=OldCircle.GetComponent<CircleScript>();

				if(script!=null)
				{
				OldScaleX=script.LineXscale;

				}
				LastPosition=(Vector2)(OldLine.transform.position+(OldLine.transform.right*OldScaleX));
				Destroy(circlescipt);
				Destroy(script);

			}
			break;
			case(0):
			if(OldLine!=null)
			{
				OldScaleX=OldLine.transform.localScale.x;
			}
			LastPosition=(Vector2)LinePose;
			break;
		}
		NewLineObject.transform.localScale=new Vector3(Xscale,1.0f,1.0f);
		// Turns add up. OldAngle 0 and LineAngle 90 give Angle 90; with LinePose (2,0,0),
		// OldScaleX 3 and Xscale 1, LinePose becomes (5,0,0), and after the rotation right is
		// (0,1,0), so NewLinePose is (5,1,0).
		float Angle=LineAngle+OldAngle;
		LinePose=NewLineObject.transform.position+(NewLineObject.transform.right*OldScaleX);
		NewLineObject.transform.position=LinePose;
		NewCircleObject.transform.position=LinePose;
		NewLineObject.transform.eulerAngles=new Vector3(0.0f,0.0f,Angle);
		NewCircleObject.transform.eulerAngles=new Vector3(0.0f,0.0f,Angle);
		NewLinePose=NewLineObject.transform.position+(NewLineObject.transform.right*Xscale);
		// The circle ends up at the far end of the new segment, where the next turn will be.
		NewCircleObject.transform.position=NewLinePose;

		OldAngle=Angle;
		OldLine=NewLineObject;
		OldCircle=NewCircleObject;
		Vector2[] PositionsArray={LastPosition,LinePose,NewLinePose};
		return PositionsArray;
	}


}
