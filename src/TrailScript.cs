/*
 * At start, puts the TrailRenderer in the "Forground" sorting layer at order 0.
 */
using UnityEngine;

public class TrailScript : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{

		TrailRenderer Trail=gameObject.GetComponent<TrailRenderer>();
		Trail.sortingLayerName="Forground";
		Trail.sortingOrder=0;
	}
	

}
