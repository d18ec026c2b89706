/*
 * Wraps the object's ParticleSystem so it can be moved, played with an optional sound, stopped, or
 * stopped and destroyed.
 */
using UnityEngine; 
using System.Timers;

public class ParticleEffect : MonoBehaviour 
{
	
	private ParticleSystem pSystem;
	public AudioClip particleSound;

	// Use this for initialization
	void Start () 
	{
		// pSystem is only set here, so playing before Start runs fails.
		pSystem = gameObject.GetComponent<ParticleSystem>();	
	}

	public void SetPosition(Vector3 ParticlePosition)
	{
		transform.position = ParticlePosition;
	}

	public void PlayParticle()
	{
		pSystem.Play();
		if(particleSound != null)
		{
			AudioController._AudioRefference.PlayClipFiniteLoop(particleSound, 1, 1f);

		}

	}

	public void StopParticle()
	{
		pSystem.Stop();
	}

	public void DestroyParticle()
	{
		StopParticle();
		Destroy(gameObject);
	}
	public void PoseandPlay(Vector3 ParticlePosition)
	{
		// Vector3.zero means keep the current position, so this call cannot place the effect
		// exactly at the origin.
		if(ParticlePosition != Vector3.zero)
		{
			transform.position = ParticlePosition;
		}
		PlayParticle();
	}
}
