/*
 * Toggle for an on/off setting keyed by the GameObject's name. The sprite shows select for "on"
 * and deselect otherwise, and a full click flips the stored value. If the object is named "music",
 * that click also starts or stops the background music.
 */
using UnityEngine;

public class oneButton : MonoBehaviour
{
		
	public Sprite select, deselect;
	/// <summary>
	/// True between press and release, so hovering and leaving change the preview only during a
	/// press.
	/// </summary>
	bool mouseDown;

	void Start ()
	{
		// Any value other than "on", including an unset one, is written back as "off".
		string temp = settings.getSetting (this.name);
		if (temp == "on")
			this.gameObject.GetComponent<SpriteRenderer> ().sprite = select;
		else {
			settings.setSetting (this.name, "off");
			this.gameObject.GetComponent<SpriteRenderer> ().sprite = deselect;
		}
	}

	void OnMouseDown ()
	{
		// While pressed, the sprite previews the opposite of the stored value. Release and leaving
		// restore it, and only OnMouseUpAsButton changes the setting.
		mouseDown = true;
		string temp = settings.getSetting (this.name);
		if (temp == "on")
			this.gameObject.GetComponent<SpriteRenderer> ().sprite = deselect;
		else {
			settings.setSetting (this.name, "off");
			this.gameObject.GetComponent<SpriteRenderer> ().sprite = select;
		}
	}

	void OnMouseUp ()
	{
		mouseDown = false;
		string temp = settings.getSetting (this.name);
		if (temp == "on")
			this.gameObject.GetComponent<SpriteRenderer> ().sprite = select;
		else {
			settings.setSetting (this.name, "off");
			this.gameObject.GetComponent<SpriteRenderer> ().sprite = deselect;
		}
	}

	void OnMouseOver ()
	{ //drag your mouse over this object.
		if (mouseDown == true) {
			string temp = settings.getSetting (this.name);
			if (temp == "on")
				this.gameObject.GetComponent<SpriteRenderer> ().sprite = deselect;
			else {
				settings.setSetting (this.name, "off");
				this.gameObject.GetComponent<SpriteRenderer> ().sprite = select;
			}
		}
	}

	void OnMouseExit ()
	{ // your mouse has left the collider.
		if (mouseDown == true) {
			string temp = settings.getSetting (this.name);
			if (temp == "on")
				this.gameObject.GetComponent<SpriteRenderer> ().sprite = select;
			else {
				settings.setSetting (this.name, "off");
				this.gameObject.GetComponent<SpriteRenderer> ().sprite = deselect;
			}
		}
	}

	void OnMouseUpAsButton ()
	{
		string temp = settings.getSetting (this.name);
		if (temp == "on") {
			settings.setSetting (this.name, "off");
			this.gameObject.GetComponent<SpriteRenderer> ().sprite = deselect;
			if (this.name == "music")
				backgroundMusic.stop ();
		} else {
			settings.setSetting (this.name, "on");
			this.gameObject.GetComponent<SpriteRenderer> ().sprite = select;
			if (this.name == "music")
				backgroundMusic.play ();
		}
	}

}
