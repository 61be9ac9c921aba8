using UnityEngine;

/// <summary>
/// Once the camera's slide has ended, puts its object (the back button) at viewPoint of the
/// camera's view and shows its sprite again. Button clears arranged when the category panel opens.
/// </summary>
public class screenPosition : MonoBehaviour {
	public Vector3 viewPoint;
	public bool arranged;

	void Update () {
		if (!arranged && Camera.main.transform.position == slideMenu.tempPosNew) {
			transform.position = Camera.main.ViewportToWorldPoint (viewPoint);
			GetComponent<SpriteRenderer> ().enabled = true;
			arranged = true;
		}
	}
}
