using UnityEngine;

/// <summary>
/// Contact shower shows the place of contact when the object has died
/// </summary>
public class ContactShower : MonoBehaviour
{
		void Start ()
		{
				renderer.enabled = false;

		}
	
		/// <summary>
		/// Shows the contact.
		/// </summary>
		/// <param name="PointOfContact">Point of contact.</param>
		public void ShowContact (Vector3 PointOfContact)
		{
				transform.position = PointOfContact;
				renderer.enabled = true;	
		}
	
		void Update ()
		{
				//Pulses the scale of the contact marker
				transform.localScale = (Vector3.one + Vector3.one * Mathf.Sin (Time.time * 6.0f) * 0.4f);
		
		}
}
