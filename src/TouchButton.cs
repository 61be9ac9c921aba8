/*
 * Swaps this sprite between normal and clicked as the mouse is pressed and released. mouseDown
 * makes hover and exit only swap sprites while the button is held.
 */
using UnityEngine;

public class TouchButton : MonoBehaviour {

	public Sprite normal, clicked;

	private bool mouseDown;

	// Use this for initialization
	void Start () {
	if (normal != null)
		{
			gameObject.GetComponent<SpriteRenderer> ().sprite = normal;
		}
	}
	//Change the style of the buttons.
	void OnMouseDown () {
		mouseDown = true;
		if (clicked != null){
			gameObject.GetComponent<SpriteRenderer> ().sprite=clicked;
		}
		

	}
	void OnMouseUp () {
		mouseDown = false;
		
		if(normal != null){
			gameObject.GetComponent<SpriteRenderer> ().sprite=normal;
		}
	}
	/// <summary>
	/// Brings back the clicked sprite when the pointer comes back over the button while it is still
	/// held.
	/// </summary>
	void OnMouseOver () {
		if (clicked != null && mouseDown){
			gameObject.GetComponent<SpriteRenderer> ().sprite=clicked;
		}
		
	}
	void OnMouseExit () {
		
		if(normal != null && mouseDown){
			gameObject.GetComponent<SpriteRenderer> ().sprite=normal;
		}
		
	}
	
}
