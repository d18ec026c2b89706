using UnityEngine;

/// <summary>
/// Default button android.For Future developers - Enabling android Back button functionality 
/// </summary>
public class AndroidDefaultButton : MonoBehaviour
{
	/// <summary>
	/// Switches the back key check on.
	/// </summary>
	public void Enable ()
	{
		enabled = true;
	}

	/// <summary>
	/// Switches the back key check off, as while a game runs.
	/// </summary>
	public void Disable ()
	{
		enabled = false;
	}

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Any escape or back press returns to the home scene from whatever scene holds this.
			Application.LoadLevel ("Home");		
		}
	}
}
