using UnityEngine;

/// <summary>
/// Slides the main camera, speed world units a second, to the position given to setSlider, ending
/// exactly there.
/// </summary>
public class slideMenu : MonoBehaviour {
	public float speed = 60f;
	public static Vector3 tempPosOld;
	public static Vector3 tempPosNew;

	void Awake () {
		// A new scene starts with no slide in progress.
		tempPosOld = Camera.main.transform.position;
		tempPosNew = tempPosOld;
	}

	void Update () {
		Camera.main.transform.position = Vector3.MoveTowards (Camera.main.transform.position, tempPosNew, speed * Time.deltaTime);
	}

	public static void setSlider (Vector3 position) {
		tempPosOld = Camera.main.transform.position;
		tempPosNew = position;
	}
}
