using UnityEngine;
using System;
using System.Collections.Generic;


public class BGController : MonoBehaviour
{
		// Scripts and components Refference
		public TurningPointScript TPScript;
	
		/// <summary>
		/// Used only by the leveled game; the infinite game disables it.
		/// </summary>
		public LevelCompletedChecker LevelCChecker;
		public LevelData levelData;
	
		private LineScript BGLineScript;
		public LineScript Linestroke;
		
		public DrillingMachine MachineScript;
		public InfiniteBG InfiniteBgscript;
		public CenterPoint CPscript;

		public event EventHandler<EventArgs> GameSpeedChanged;

		// Private data members
	
		private float TimeDelay;
		
		int finitelevel;

		int OldRandomAngle;
		int RandomAngle;
		int AngleProbs;
		int AngleValue;
		
		/// <summary>
		/// Upper bound, exclusive, for the TimeLengths index, so only 2.0 and 1.0 are picked.
		/// </summary>
		private int InfiniteLevel = 2;
		
		float[] TimeLengths = new float[4] { 2.0f, 1.0f, 0.5f, 0.3f };
	
		int[] LineRotaProbs = new int[2] { -1, 1};
		int[] AngleRotaProbs = new int[2] { 90, 45 };

		Vector3 InitialPose;

		int NumberOfTurns;

		int ObjectsCreated;
		int SpeedAccLimit;

		// Public Data Members

		// Center point of the leveled line, used to place the camera
		public Vector2 CenterCamPoint = Vector2.zero;

		// List of randomly Created angles
		public List<int> BGTurns = new List<int> ();
	
				
		/// <summary>
		/// Awake()
		/// Refference all the needed scripts and components
		/// </summary>
		void Awake ()
		{
				BGLineScript = GetComponent<LineScript> ();
		}
	
		/// <summary>
		/// Intiates the Random Line Based Game
		/// Calls the initial line setup
		/// Calls the angle Maker for four random angles and adds  five angles to the list
		/// Calls the random line creation
		/// </summary>
		public void InitiateRandomBgLineCreation ()
		{
				// Speed rises after the 11th segment, then every 10 more.
				SpeedAccLimit = 10;
				//Initial pose of the turningpoint
				LevelCChecker.DisableLevelChecker ();
				// Both line objects are set up the same way so they stay in step; only the first
				// one's turning position is used.
				Vector3 turningpose = BGLineScript.InitialLineSetUp (6.0f, 1, 0.0f, GameData.InfiniteObjectLimit, null);
				Linestroke.InitialLineSetUp (6.0f, 1, 0.0f, GameData.InfiniteObjectLimit, null);

				// BGTurns acts as a queue: slot 0 is drawn now and slot 1 is the next turn. This
				// seed plus four random angles gives five entries.
				BGTurns.Add (RandomAngle);
				//Creates Random Turnings
				for (int i=0; i<4; i++) {
						int Newangle = MakeRandomAngle ();
						BGTurns.Add (Newangle);
				}
				TPScript.TurningPointPoseAndAngle (turningpose, 0);
			
				// Calls All initial Line setup
				MakeRandomBGLines ();
		}
		
		/// <summary>
		/// Starts the drilling Machine.
		/// </summary>
		public void StartMachine ()
		{
				MachineScript.StartDrilling ();
		}
	
		
		public void CancelRandomLines ()
		{
				CancelInvoke ("MakeRandomBGLines");
				MachineScript.StopMachine ();
		}
		/// <summary>
		/// Self-rescheduling loop through Invoke: each call draws one segment, pops one angle and
		/// pushes a new one, so the queue keeps the same length.
		/// </summary>
		public void MakeRandomBGLines ()
		{
		
				//Makes a line based on the current set angle value - set through the create angle method bellow	
				Vector2[] CurrentLinearray = BGLineScript.CreateLine (BGTurns [0], 0.0f, 1);
				// Uses the angle at index 0 before it is removed below.
				MachineScript.UpdatePositionAndDirection (CurrentLinearray [1], BGTurns [0]);
				Linestroke.CreateLine (BGTurns [0], 0.0f, 1);
		
				//Creates New Angle and creates a turning point based on that
				ObjectsCreated ++;
				
				// Adds 0.5 to the speed up to a cap of 8; from the start speed of 5 the cap is
				// reached after six increases.
				if (ObjectsCreated > SpeedAccLimit) {
						SpeedAccLimit += 10;
						GameData.GameSpeed += 0.5f;
						if (GameData.GameSpeed > 8.0f)
								GameData.GameSpeed = 8.0f;
			
						OnGameSpeedChanged (EventArgs.Empty);
			
				}
		
				// Cancels any pending call so only one chain of calls is running.
				CancelInvoke ("MakeRandomBGLines");
				CancelInvoke ("SpawnableTimer");
		
				float speedratio = GameData.StartGameSpeed / GameData.GameSpeed;
				// The delay scales inversely with speed, e.g. delay 4 at speed 6.5: 4 × 5/6.5 ×
				// 0.5 ≈ 1.54 s. The very first call sees TimeDelay 0.
				TimeDelay = TimeDelay * speedratio * 0.5f;
				Invoke ("MakeRandomBGLines", TimeDelay);
				// A diamond is placed halfway through the segment being drawn.
				Invoke ("SpawnableTimer", TimeDelay * 0.5f);
			
				int Randomindex = UnityEngine.Random.Range (0, InfiniteLevel);
		
				// This becomes the base for the next call: 4.0 or 2.0 seconds.
				TimeDelay = TimeLengths [Randomindex] * 2.0f;
				RandomAngle = MakeRandomAngle ();
				// The turning point gets the upcoming angle before the queue shifts.
				TPScript.TurningPointPoseAndAngle (CurrentLinearray [0], BGTurns [1]);
				BGTurns.RemoveAt (0);
				BGTurns.Add (RandomAngle);
		}
	
		public void SpawnableTimer ()
		{
				CancelInvoke ("SpawnableTimer");
				MachineScript.MakeSpawnables ();
		}

		public int[] InitiateLeveledBGlineCreation ()
		{
				// Disables the drilling Machine
				MachineScript.Hide ();
		
				// A level index read from PlayerPrefs; an index past the last level builds nothing
				// and returns {0, 0}.
				finitelevel = PlayerPrefs.GetInt ("Level");
		
				NumberOfTurns = levelData.Levels.Length;

				int[] staticArray = new int[2];

				if (finitelevel < NumberOfTurns) {
						Vector2[] CurrentLevelData = levelData.Levels [finitelevel];
						staticArray = MakeLeveledBGLines (CurrentLevelData);
				}
		
				LevelCChecker.EnableLevelChecker ();
				return staticArray;
		}
	
		protected void OnGameSpeedChanged (EventArgs eventArgs)
		{
				// Check for null first: the event has no subscribers until the infinite mode
				// starts.
				if (GameSpeedChanged != null)
						GameSpeedChanged (this, eventArgs);
		}

		
	
		/// <summary>
		/// Each entry's x is a segment length, scaled by 1.2; its y is a turn angle, truncated to
		/// an int. Returns the first two angles, with 0 for any missing.
		/// </summary>
		public int[] MakeLeveledBGLines (Vector2[] CurrentLevelData)
		{
				Vector2 EndPoint = Vector2.zero;
				Vector2[] LineArray = new Vector2[3];

				int TotalTurnLength = 0;

				int length = 0;

				int[] staticArray = new int[2];
	
				//Set initial line to zero angle 
				BGLineScript.InitialLineSetUp (0.0f, 0, CurrentLevelData [0].y, GameData.LevelObjectLimit, null);
				Linestroke.InitialLineSetUp (0.0f, 0, CurrentLevelData [0].y, GameData.LevelObjectLimit, null);
				for (int i = 0; i < CurrentLevelData.Length; i++) {
			
						Vector2 currentData = CurrentLevelData [i];
				
						currentData.x = currentData.x * 1.2f;
				
						length = Mathf.FloorToInt (currentData.y);
				
						LineArray = BGLineScript.CreateLine (length, currentData.x, 0);
						Linestroke.CreateLine (length, currentData.x, 0);
						
						EndPoint = LineArray [2];

						if (i < 2)
								staticArray[i] = length;
				
						// The bounds widen with every segment end, so after the loop the camera
						// point is the center of the whole track.
						CenterCamPoint = CPscript.FindCenterPoint (LineArray [2]);
						
						InfiniteBgscript.SetPosition (CenterCamPoint);
					
						
						TPScript.TurningPointPoseAndAngle (LineArray [0], length);
				
						TotalTurnLength += length;
				}
		
				// Takes 90 off the sum of turns, e.g. turns 90 and -45 give 45 − 90 = −45.
				TotalTurnLength -= 90;
		
				// A final turning point at the last segment's index 1 with angle 0.
				TPScript.TurningPointPoseAndAngle (LineArray [1], 0);
		
				LevelCChecker.SetFinishingPoint (EndPoint, TotalTurnLength, CurrentLevelData.Length);	
				
				return staticArray;
				
		}
		
	
		private int MakeRandomAngle ()
		{
				// Creates a Random Angle Degree
				// it first makes the plus and minus rotation of either 45 or 90 degrees.
				int RandomRotaindex = LineRotaProbs [UnityEngine.Random.Range (0, LineRotaProbs.Length)];
				int randindex = AngleRotaProbs [UnityEngine.Random.Range (0, AngleRotaProbs.Length)];
				int NextAngle = randindex * RandomRotaindex;
				// Zero is never possible here, because both factors are nonzero.
				int CurrentRotatinSign = (int)Mathf.Sign ((float)NextAngle);
				// After enough turns the same way, the sign is flipped to keep the line from
				// curling; AngleValue makes a repeat of the last forced direction flip sooner.
				if (Mathf.Sign ((float)OldRandomAngle) == CurrentRotatinSign) {
			
						if (AngleValue == CurrentRotatinSign)
								AngleProbs ++;
				
						AngleProbs ++;
						
						if (AngleProbs > 1) {
								NextAngle *= -1;
								AngleProbs = 0;
								AngleValue = CurrentRotatinSign;
						}
			
				} else {
						AngleProbs = 0;
				}



				OldRandomAngle = NextAngle;
		
				return NextAngle;
		}
}
