/*
 * Moves the player along its own right axis each frame, sends the wire length to the out checker
 * and steers the follow camera. TurningPoint triggers fetch the next two angles from
 * TurningPointScript, cap the segment length and queue angles for the camera. A SideChecker hit
 * ends the game and stops length updates. Awake disables this component and hides the sprite; the
 * start methods show the sprite and the out checker.
 */
using System.Collections.Generic;
using UnityEngine;

public class TurnChecker : MonoBehaviour
{
	public CameraFollow CameraScript;
	public LineScript PlayerLineScript;
	public TurningPointScript TpScript;
	public Transform OutCheckerTransform;
	private PlayerOutChecker OutChecker;
	public ContactShower ContactScript;
	private int OldCheckerAngle;
	private Vector2 CurrentPoint;
	private Vector2 NearTurnPose;
	private Vector2 NextTurnPose;
	private SpriteRenderer ThePlayer;
	private float MaxLength;
	private bool CollidedInCheckPost;
	private bool TpCollided;
	private bool GameFirstMove;
	private bool Turned;
	private Vector2 PreviousCheckerPosition;
	private int Out;
	public bool FollowWithADistance;
	private float CamDistance = 4f;
	private float StrightDistance;
	private int[] UpComingAngles = new int[2];
	private List<float> ComingAngles = new List<float>();
	private float ComingAngle;
	private Animator ROboAnimator;
	public Vector3 Hitpoint;
	public InfiniteBG InfiniteBGScript;

	public AudioClip RoboHit;

	private void Awake()
	{
		ThePlayer = this.gameObject.GetComponent<SpriteRenderer>();
		OutChecker = OutCheckerTransform.GetComponent<PlayerOutChecker>();
		enabled = false;
		ThePlayer.enabled = false;
		GameFirstMove = false;
		ROboAnimator = this.gameObject.GetComponent<Animator>();
	}

	/// <summary>
	/// Setting GameFirstMove makes the next TurningPoint hit count as a checkpoint.
	/// </summary>
	public void StartTurnCheckerAndLining()
	{
		this.transform.position = NearTurnPose;
		Vector3 opn = Vector3.zero;
		OutChecker.enabled = true;
		ThePlayer.enabled = true;
		if (OutChecker.enabled)
		{
			OutChecker.SetOutCheckerPose(opn, Vector3.zero);
		}
		TurnTheChecker();
		CameraScript.UpdateMovePosition(this.transform.position);
		GameFirstMove = true;
	}
	/// <summary>
	/// Turns needs at least two entries; the checkpoint flag makes TurnTheChecker apply Turns[0]
	/// and place the out checker.
	/// </summary>
	public void StartLeveledGame(int[] Turns)
	{
		UpComingAngles[0] = Turns[0];
		UpComingAngles[1] = Turns[1];
		OutChecker.enabled = true;
		ThePlayer.enabled = true;
		this.transform.position = Vector3.zero;
		CollidedInCheckPost = true;
		TurnTheChecker();
	}
	public Vector3 GetCheckerAngle()
	{
		return this.transform.eulerAngles;
	}

	//this method should set the check position,angle and PST script position and angle
	public void TurnTheChecker()
	{
		// At a checkpoint the first angle is added and the out checker moves to the turn with the
		// new rotation; otherwise the second angle is added and the out checker stays where it is.
		Vector3 opn = this.transform.eulerAngles;
		int turnAngle = UpComingAngles[0];
		if (CollidedInCheckPost)
		{
			opn.z += turnAngle;
			OutChecker.SetOutCheckerPose(NearTurnPose, opn);
			CollidedInCheckPost = false;
		}
		else
		{
			turnAngle = UpComingAngles[1];
			opn.z += turnAngle;
		}
		// An infinite cap and a reset CurrentPoint restart the wire from the turn position, and
		// Turned keeps the camera aiming straight ahead.
		MaxLength = Mathf.Infinity;
		this.transform.eulerAngles = opn;
		CurrentPoint = NearTurnPose;
		Turned = true;
		StrightDistance = CamDistance;
		if (GameData.BalenceLevelTurn > 0)
			GameData.BalenceLevelTurn--;
	}


	private void Update()
	{
		if (GameData.gameType == GameType.Infinite)
		{
			//if it is infinite and too much move check for the background repeat
			Vector2 currentPos = this.transform.position;
			float distance = Vector2.Distance(PreviousCheckerPosition, currentPos);
			// Past 10.24 units from the recorded point, the direction is rounded per axis, e.g.
			// (0.99, 0.14) to (1, 0), and the background returns the next reference point.
			if (distance > 10.24f)
			{
				Vector2 dir = currentPos - PreviousCheckerPosition;
				Vector2 speed = dir / dir.magnitude;
				speed = new Vector2(Mathf.Round(speed.x), Mathf.Round(speed.y));
				Vector2 updateOffset = InfiniteBGScript.DisplaceBg(speed);
				PreviousCheckerPosition = updateOffset;
			}
		}
		this.transform.Translate(Vector3.right * Time.deltaTime * GameData.GameSpeed, Space.Self);
		//we need calculate the lenght of wire and the angle which should be plus or minus according to the angle.
		Vector2 CurrentDirection = (Vector2)this.transform.position - CurrentPoint; //the vector3 to player from circle
		Vector2 RefferenceDirection = ((Vector2)OutCheckerTransform.right * 0.01f); //refference direction in angle calculation
		float AngleBtnVectors = Vector2.Angle(CurrentDirection, RefferenceDirection);//angle between two vectors
		float AngleToCheck = Mathf.Abs(AngleBtnVectors);
		// Vector2.Angle is unsigned, so angles above 90 fold to angle minus 180: 120 becomes -60,
		// whose cosine 0.5 halves newLength.
		if (AngleToCheck > 90f)
		{
			if (AngleToCheck > 180f)
			{
				AngleToCheck = 360f - AngleToCheck;
			}
			if (AngleToCheck > 90f)
			{
				AngleToCheck -= 180f;
			}
			if (AngleBtnVectors < 0f)
			{
				AngleToCheck = -AngleToCheck;
			}
		}
		float playerCurrentDistance = Vector2.Distance(CurrentDirection, Vector2.zero);
		float cPositive = Vector2.Distance(CurrentDirection, RefferenceDirection);
		// When this is negative the player is behind the turn point, and newLength is forced to
		// zero below.
		float leftDisplacement = playerCurrentDistance - cPositive;
		// the wire newLine should be calculated for the out chcker
		float newLength = Mathf.Cos(AngleToCheck * Mathf.Deg2Rad) * playerCurrentDistance; //the wire length which is sent to out checker

		Vector3 cameraBounds;
		float leftPixels;
		switch (GameData.gameType)
		{
			case GameType.none:
				break;
			case GameType.Infinite:
				if (FollowWithADistance)
				{
					// Past CamDistance after a turn, the oldest queued angle is dropped while at
					// least one is kept.
					if (playerCurrentDistance > CamDistance)
					{
						if (Turned)
						{
							if (ComingAngles.Count > 1)
								ComingAngles.RemoveAt(0);
						}
						Turned = false;
					}

					cameraBounds = Vector3.zero;
					leftPixels = 0;
					// The target reaches at most CamDistance ahead; with the next turn 3 ahead,
					// leftPixels is 1 and is added along ComingAngles[0].
					if (!Turned)
					{
						float structDistance = Vector2.Distance(OutCheckerTransform.position, TpScript.NexTurnPose);
						leftPixels = CamDistance - structDistance;
						if (leftPixels > 0)
						{
							StrightDistance = structDistance;
						}
						else
						{
							leftPixels = 0;
							StrightDistance = CamDistance;
						}
						float turningAngle = ComingAngles[0];
						cameraBounds = Quaternion.AngleAxis(turningAngle, Vector3.forward) * this.transform.right * leftPixels;
					}
					Vector3 strightBounds = OutCheckerTransform.position + OutCheckerTransform.right * StrightDistance;
					Vector3 mixedBounds = strightBounds + cameraBounds;
					Debug.DrawLine(OutCheckerTransform.position, strightBounds, Color.green);
					Debug.DrawLine(strightBounds, mixedBounds, Color.green);
					CameraScript.UpdateMovePosition(mixedBounds);
				}
				else
				{
					CameraScript.UpdateMovePosition(this.transform.position);
				}
				break;
			case GameType.Challenge:
				break;
		}
		if (leftDisplacement < 0f)
		{
			newLength = 0f;
		}
		newLength = Mathf.Clamp(newLength, 0f, MaxLength);
		// Out becomes 1 on a side hit, which ends length updates.
		switch (Out)
		{
			case 0:
				if (OutChecker)
				{
					OutChecker.UpdatePosition(newLength);
				}
				break;
			case 1:
				break;
		}
	}

	//get the corners for collision detect
	private void OnTriggerEnter2D(Collider2D TPCollider)
	{
		switch (TPCollider.name)
		{
			case "TurningPoint":
				TpCollided = true;
				// The cap is the distance from the previous turn; zero, as for one and the same
				// point, becomes infinity.
				MaxLength = Vector2.Distance(NearTurnPose, TPCollider.transform.position); //distance bhtween two corners in the map.
				NearTurnPose = TPCollider.transform.position;
				if (GameFirstMove)
					CollidedInCheckPost = true;
				GameFirstMove = true;
				if (MaxLength == 0f)
				{
					MaxLength = Mathf.Infinity;
				}
				UpComingAngles = TpScript.TurnCheckerTriggerEnter();
				ComingAngles.Add(UpComingAngles[1]);
				break;
			case "AlignCollider":
				if (TpCollided)
				{
					TpScript.AlignForTurn();
					TpCollided = false;
				}
				break;
			case "SideChecker":
				// Contact is shown at the front edge, half the x scale ahead.
				ContactScript.ShowContact(this.transform.position + this.transform.right * this.transform.localScale.x * 0.5f);
				GameData.Gamestatus = GameStatus.GameEnd;
				HUDController.refference.StopBgMusic();
				AudioController._AudioRefference.PlayClipFiniteLoop(RoboHit, 1, 0.2f);
				if (ROboAnimator != null)
				{
					Hitpoint = this.transform.position;
					ROboAnimator.SetBool("Crashed", true);
				}
				HUDController.refference.GameStatusChange();
				Out = 1;
				break;
		}
	}

	void OnTriggerExit2D(Collider2D TPCollider)
	{
		switch (TPCollider.name)
		{
			case "TurningPoint":
				// Leaving clears the checkpoint flag and advances that turning point.
				CollidedInCheckPost = false;
				TPCollider.GetComponent<TurningPointScript>().TurnCheckerTriggerExit();
				break;
		}
	}
}
