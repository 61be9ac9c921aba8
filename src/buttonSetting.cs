/*
 * Swaps this object's sprite between the pressed and normal images as the mouse goes down, leaves,
 * returns and goes up, and turns a full click into a menu move. The mouseDown flag is shared by
 * these handlers, so the pressed look returns only if the button is still held. A click is ignored
 * while Button.isLoading is true. Otherwise it resets every listed button, waits 0.2 seconds and
 * slides the view to nextPos.
 */
using UnityEngine;
using System.Collections;

public class buttonSetting : MonoBehaviour {

	public Transform nextPos;
	public Sprite sprDown;
	public Sprite sprNormal;
	public GameObject[] resetButton;
	public GameObject menu1;

	private bool mouseDown;

	// Use this for initialization
	public void Start () {
		if (sprNormal != null) {
			this.GetComponent<SpriteRenderer>().sprite = sprNormal;
		}
	}
	
	void OnMouseDown() {
		mouseDown = true;
		if (sprDown != null) {
			this.GetComponent<SpriteRenderer>().sprite = sprDown;
		}
	}

	void OnMouseUp() {
		mouseDown = false;
		if (sprNormal != null) {
			this.GetComponent<SpriteRenderer>().sprite = sprNormal;
		}
	}

	void OnMouseOver() {
		// Restores the pressed sprite when the pointer comes back while still held, because
		// OnMouseExit reverted it.
		if (sprDown != null && mouseDown) {
			this.GetComponent<SpriteRenderer>().sprite = sprDown;
		}
	}

	void OnMouseExit() {
		if (sprNormal != null && mouseDown) {
			this.GetComponent<SpriteRenderer>().sprite = sprNormal;
		}
	}

	private IEnumerator OnMouseUpAsButton(){
		if (Button.isLoading == false) {
			for(int i = 0; i < resetButton.Length; i++) {
				resetButton[i].GetComponent<resetPosition>().reset();
			}
			if (sprDown != null) {
				this.GetComponent<SpriteRenderer>().sprite = sprDown;
			}
			// OnMouseUp has just set the normal sprite, so this wait shows the pressed sprite
			// briefly before the slide.
			yield return StartCoroutine(sleep(0.2f));
			
			// Only the object named backC also reactivates menu1, clears gameInfo.swip, hides
			// itself and hides the menu2 categories.
			if (this.name == "backC") {
				menu1.SetActive(true);
				gameInfo.swip = false;
				if (this.GetComponent<SpriteRenderer>() != null){
					this.GetComponent<SpriteRenderer>().enabled = false;
				}
				GameObject tempGO = GameObject.Find("menu2");
				if (tempGO != null) {
					tempGO.GetComponent<CategoryOrganizer>().invisible();
				}
			}
			slideMenu.setSlider(nextPos.position);
		}
	}

	private IEnumerator sleep(float time){
		yield return new WaitForSeconds(time);
	}
}
