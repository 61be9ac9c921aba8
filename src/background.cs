/*
 * Scales this object to the screen diagonal in world units and puts its origin at the screen's
 * bottom-left corner at depth.
 */
using UnityEngine;

public class background : MonoBehaviour {

	public float units;
    public float depth;
	private Vector3 bgPos;

    Vector3 screenB, ScreenT;

	float distance, scaleFac;
	// Use this for initialization
	void Start () 
	{
        screenB = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, 0));
        ScreenT = Camera.main.ViewportToWorldPoint(new Vector3(1, 1, 0));
		distance = Vector2.Distance (screenB, ScreenT);
		// For example, a world diagonal of 20 with units 10 gives a scale of 2.
		scaleFac = distance / units;
		transform.localScale = new Vector3 (scaleFac, scaleFac);

        bgPos = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, 0));
        bgPos.z = depth;
		transform.position = bgPos;
	}
	
	
}
