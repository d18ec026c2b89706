/*
 * Caches the object's SpriteRenderer in Awake, which later calls rely on, and lets callers change
 * its sprite, show or hide it, and play the object's Animation component.
 */
using UnityEngine;

public class PlayAnim : MonoBehaviour {

	private SpriteRenderer AnimRenderer;

	void Awake()
	{
		AnimRenderer=gameObject.GetComponent<SpriteRenderer>();
	}

	public void ChangeSprite(Sprite SpriteIMG)
	{
		AnimRenderer.sprite=SpriteIMG;
	}

	public void PlayAnimation()
	{
		EnableRenderer();
		animation.Play();
	}
	public void DiableRenderer()
	{
		AnimRenderer.enabled=false;
	}

	public void EnableRenderer()
	{
		AnimRenderer.enabled=true;
	}
}
