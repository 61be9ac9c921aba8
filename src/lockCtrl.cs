/*
 * Swaps the renderer's sprite between the locked and unlocked images when called.
 */
using UnityEngine;

public class lockCtrl : MonoBehaviour {

	public Sprite locked;
	public Sprite unlocked;
	public SpriteRenderer sRenderer;

	public void Lock () {
		sRenderer.sprite = locked;

	}
	public void Unlock () {
		sRenderer.sprite = unlocked;
	}
	
}
