using UnityEngine;

public class SceneLoadingController : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		// Moves straight on to the GamePlay scene as soon as this object starts.
		Application.LoadLevel("GamePlay");
	}
	

}
