using UnityEngine;

// Moves the circle along its right direction at the current game speed
public class CircleScript : MonoBehaviour
{
	void Update ()
	{
		// The distance per second equals the game speed, so setting the speed to 0 on game over
		// stops it.
		transform.Translate (transform.right * Time.deltaTime * GameData.GameSpeed, Space.World);
	}
}
