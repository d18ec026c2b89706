/*
 * Spawns the bullet prefab at this object's position and rotation and destroys it one second
 * later.
 */
using UnityEngine;

public class RoboShooting : MonoBehaviour {
	public  GameObject LaserBullet;
	

	public void ShootMissile()
	{
		GameObject Missile=Instantiate(LaserBullet,transform.position,Quaternion.Euler(transform.eulerAngles)) as GameObject ;
		Missile.name="Missile";
		Destroy(Missile,1.0f);
	}

}
