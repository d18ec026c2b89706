/*
 * Pools diamond objects, one for each pair of prefab and sprite, and hands them out. MakeObjects
 * activates a random pooled object at a point and adds it to an in-play queue. This object's own
 * trigger collider follows the front of that queue, which is the oldest diamond still in play.
 * When something enters the trigger, the front diamond is taken: it scores or ends the game,
 * flashes a glow and goes back into the pool.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class SpwansMaker : MonoBehaviour {

	public List <GameObject> SpwansPrefabs= new List <GameObject>();
	List <GameObject> SpwansObjs= new List <GameObject>();
	List <GameObject> ObjectInPlayGround= new List <GameObject>(); 
	public List<Sprite>  DiamondSprites= new List<Sprite>();
	public SpriteRenderer GLow;
	public AudioClip DiamondSoundEffect;
	

	void Awake()
	{
		DisableSpawnsMaker();
	}
	// Use this for initialization
	void Start () 
	{
		// The pool size is the number of prefabs times the number of sprites: 2 prefabs and 5
		// sprites make 10 objects.
		for(int i=0;i<SpwansPrefabs.Count;i++)
		{
			string Name=SpwansPrefabs[i].name;
			for(int j=0;j<DiamondSprites.Count;j++)
			{
				int Id=j;
				GameObject SpwnsInstance=Instantiate(SpwansPrefabs[i],Vector3.zero,Quaternion.identity) as GameObject ;

				if(j>DiamondSprites.Count-1)
				{
					Id=DiamondSprites.Count-1;
				}
				SpwnsInstance.GetComponent<SpriteRenderer>().sprite=DiamondSprites[Id];
				SpwnsInstance.name=DiamondSprites[Id].name;
				SpwnsInstance.tag="Diamonds";
				SpwnsInstance.GetComponent<Diamond>().DeActivate();
				// The sprite index becomes DiamondID, which ScoreController uses as the score
				// type, so the sprite at index 0 scores nothing.
				SpwnsInstance.GetComponent<Diamond>().DiamondID=Id;

				SpwansObjs.Add(SpwnsInstance);
			}
			

		}
	}
	
	public void MakeObjects(Vector3 Rotation,Vector3 position)
	{
		Rotation.z=0.0f;
		EnableSpawnsMaker();

		// With an empty pool nothing is placed, but the collider stays on.
		if(SpwansObjs.Count>0)
		{
		int RandomValue=Random.Range(0,SpwansObjs.Count);
		GameObject Game=SpwansObjs[RandomValue];
			Game.transform.position=position;
			Game.GetComponent<Diamond>().Activate();
		SpwansObjs.RemoveAt(RandomValue);
		ObjectInPlayGround.Add(Game);

		
		// The maker snaps to the oldest object in play, not the one just placed, so diamonds are
		// collected in the order they were made.
		transform.position=ObjectInPlayGround[0].transform.position;
		transform.eulerAngles=ObjectInPlayGround[0].transform.eulerAngles;

		Game.transform.eulerAngles=Rotation;
		name=ObjectInPlayGround[0].name;
		
		}
	}

	public void EnableSpawnsMaker()
	{
		
		collider2D.enabled=true;
	}

	public void DisableSpawnsMaker()
	{
		
		collider2D.enabled=false;
		
	}


	public void GrabObject(GameObject GrabbedObj)
	{

		// Anything not tagged Diamonds ends the game through HUDController.
		switch(GrabbedObj.tag)
		{
		case("Diamonds"):
		
			GrabbedObj.GetComponent<Diamond>().AnimateDiamond();
			int DiamondID=GrabbedObj.GetComponent<Diamond>().DiamondID;
			ScoreController.refference.ShowDiamondScore(DiamondID);
			
			break;
		
		default:
			GameData.Gamestatus=GameStatus.GameOver;
			HUDController.refference.GameStatusChange();
			break;
		}
	}

	/// <summary>
	/// Moves the one shared glow sprite to the point, tints it, plays the sound and hides it after
	/// Delay seconds.
	/// </summary>
	IEnumerator MakeGlow(float Delay,Vector3 Pos,Vector3 Ang,Color GlowColor)
	{
		
		GLow.transform.position=Pos;
		GLow.transform.eulerAngles=Ang;
		GLow.enabled=true;
		GLow.color=GlowColor;
		AudioController._AudioRefference.PlayClipFiniteLoop(DiamondSoundEffect,1,1.0f);
		yield return new WaitForSeconds(Delay);
		GLow.enabled=false;
		StopCoroutine("MakeGlow");
	}

	void OnTriggerEnter2D(Collider2D TPCollider)
	{
		// Any trigger entry takes the front object, whatever collider entered, and there must be
		// at least one object in play.
		GameObject GrabbedObj=ObjectInPlayGround[0];
		ObjectInPlayGround.RemoveAt(0);
		GrabObject(GrabbedObj);
		Color G_Color=Color.white;
		StartCoroutine(MakeGlow(0.1f,GrabbedObj.transform.position,GrabbedObj.transform.eulerAngles,G_Color));
		if(ObjectInPlayGround.Count>0)
		{
			transform.position=ObjectInPlayGround[0].transform.position;
			transform.eulerAngles=ObjectInPlayGround[0].transform.eulerAngles;
		}
		// Taken objects go back into the pool, so MakeObjects can pick them again.
		SpwansObjs.Add(GrabbedObj);
		
		
	}
}
