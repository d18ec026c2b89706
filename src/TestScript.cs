using UnityEngine;

public class TestScript : MonoBehaviour {

	// Update is called once per frame
	void Update () 
	{
		// Widens by 0.2 units per frame and tiles the texture to match, so it repeats instead of
		// stretching.
		transform.localScale+=new Vector3(0.2f,0,0);
		renderer.material.mainTextureScale=new Vector2(transform.localScale.x,transform.localScale.y);
		renderer.material.mainTextureOffset=Vector2.zero;
	}
}
