using UnityEngine;

/// <summary>
/// Default button android.For Future developers - Enabling android Back button functionality 
/// </summary>
public class DefaultButtonAndroid : MonoBehaviour
{
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Any escape or back press returns to the home scene from whatever scene holds this.
			Application.LoadLevel ("Home");		
		}
	}
}
