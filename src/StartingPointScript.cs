/*
 * Destroys its object as soon as no camera is rendering it.
 */
using UnityEngine;

public class StartingPointScript : MonoBehaviour {

	void OnBecameInvisible()
	{
		Destroy(gameObject);
	}
}
