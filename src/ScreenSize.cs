/*
 * Stretches this GUITexture's pixel inset to the full screen size at start.
 */
using UnityEngine;

public class ScreenSize : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		
		Rect rect  = GetComponent<GUITexture>().pixelInset;
		rect.width  = Screen.width;
		rect.height = Screen.height;
		
		GetComponent<GUITexture>().pixelInset = rect;
	}
	
}
