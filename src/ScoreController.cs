/*
 * Keeps the running score for one run, reached through a lazily cached scene lookup. Awake turns
 * the object off, so Start runs only after EnableScript first turns it on; Start then sets the
 * particle position and a high score of at least 1000. StartScoring adds 13 points every 0.1
 * seconds, which is 130 a second, and diamonds add bonuses; StopScoring stops the timer and saves
 * the score and any new high score.
 */
using UnityEngine;

public class ScoreController : MonoBehaviour {

	int ScoreValue;
	public HighScoreLayout HighScoreScript;
	public LabelScript MainScoreScript;
	public LabelScript HighScore;
	public LabelScript Yourscore;
	public LabelScript HighscoreSHow;
	public PlayAnim ScoreAnim;
	public ParticleEffect CelebrationScript;
	public Camera UIcam;
	public Sprite[] SCoreSprites;
	int CurrentHighScore;
	bool GotHighscore;
	Vector3 ParticlePose;


	static private ScoreController _refference;
	static public ScoreController refference
	{
		get
		{
			// If the refference is null, then initialize the refference
			if(_refference==null)
			{
				_refference=FindObjectOfType<ScoreController>();
			}
			return _refference;
		}
	}


	public void DisableScript()
	{
		gameObject.SetActive(false);
	}

	public void EnableScript()
	{
		gameObject.SetActive(true);
		PlayerPrefs.SetInt("score",0);
	}

	public void ShowDiamondScore(int DiamondType)
	{
		// The sprite array is indexed by diamond type, so it must cover every type that can be
		// passed in.
		ScoreAnim.ChangeSprite(SCoreSprites[DiamondType]);
		ScoreAnim.PlayAnimation();
		int ScoreAdded=0;
		// Types 1 to 5 add 100, 200, 500, 1000 and 2000; any other type, such as 0, still plays
		// the animation but adds nothing.
		switch(DiamondType)
		{
			case(1):
			ScoreAdded=100;
			break;
			case(2):
			ScoreAdded=200;
			break;
			case(3):
			ScoreAdded=500;
			break;
			case(4):
			ScoreAdded=1000;
			break;
			case(5):
			ScoreAdded=2000;
			break;
		}

		ScoreValue+=ScoreAdded;
	}

	void Awake()
	{
		DisableScript();
	}

	void Start()
	{
		Vector2 ScorePosition=MainScoreScript.Show();
		ScorePosition.x-=50.0f; // just for better positioning

		ParticlePose=UIcam.ScreenToWorldPoint(ScorePosition);
		CurrentHighScore=PlayerPrefs.GetInt("Highscore");
		// A missing key reads as 0, so a fresh install starts with a high score of 1000.
		if(CurrentHighScore<1000)
		{
			PlayerPrefs.SetInt("Highscore",1000);
			CurrentHighScore=1000;
		}
	}


	public void StartScoring()
	{
		InvokeRepeating("Scoring",0.1f,0.1f);
	}

	public void StopScoring()
	{
		CancelInvoke("Scoring");
		int CurrentHS=PlayerPrefs.GetInt("Highscore");
		// Only a strictly higher score counts, and the stored value is read again here, so a tie
		// does not set GameOverWithHighscore.
		if(ScoreValue>CurrentHS)
		{
			
			GameData.GameoverStatus=GameOverStatus.GameOverWithHighscore;
			PlayerPrefs.SetInt("Highscore",ScoreValue);
			CurrentHS=ScoreValue;
			HighScoreScript.UpdateHighScore(CurrentHS);
		}
		PlayerPrefs.SetInt("score",ScoreValue);
		
		MainScoreScript.Hide();
		CelebrationScript.StopParticle();
	}

	void Scoring()
	{
		ScoreValue+=13;
		// The celebration is checked against the high score read in Start and plays once, the
		// first time the score passes it.
		if(ScoreValue>CurrentHighScore&&!GotHighscore)
		{
			MainScoreScript.UpdateColor();
			CelebrationScript.PoseandPlay(ParticlePose);
			GotHighscore=true;
		}
		MainScoreScript.UpdateMultipleLabel(ScoreValue.ToString());
		
	}
}
