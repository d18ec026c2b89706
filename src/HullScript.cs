/*
 * Keeps the sprite hidden from Awake until MakeHull turns its renderer on.
 */
using UnityEngine;

public class HullScript : MonoBehaviour 
{
	private SpriteRenderer HullRenderer;
	// Use this for initialization
	void Awake () 
	{
		HullRenderer = gameObject.GetComponent<SpriteRenderer>();
		HullRenderer.enabled = false;
	}
	

	public void MakeHull()
	{
		HullRenderer.enabled = true;
	}
}
