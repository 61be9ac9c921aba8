/*
 * Keeps spawning falling letters at this object's position for as long as the static gene flag
 * stays true. Start runs letterG over and over. Each pass creates one prefab copy with a random
 * entry from letters, a random spin, a downward impulse and a random opaque colour, then waits 0.1
 * seconds.
 */
using UnityEngine;
using System.Collections;

public class generator : MonoBehaviour {
	public GameObject letterPrefab;
	public string[] letters;
	private Color color;
	private int letterIndex;
	private int torque;
	private int force;
	private float colorR;
	private float colorG;
	private float colorB;

	public static bool gene = true;

	IEnumerator Start() {
		gene = true;
		// gene is only checked between passes, so setting it false still lets the current letter
		// and its 0.1 second wait finish.
		while (gene) {
			yield return StartCoroutine (letterG());
		}
	}

	IEnumerator letterG() {
		GameObject go = Instantiate (letterPrefab)as GameObject;
		go.transform.position = transform.position;
		// The int Range excludes its upper bound, so Length as the bound lets every entry be picked.
		letterIndex = Random.Range (0, letters.Length);
		go.GetComponent<TextMesh> ().text = letters [letterIndex];

		torque = Random.Range (360, -360);
		go.rigidbody2D.AddTorque (torque);

		force = Random.Range (-250, -460);
		go.rigidbody2D.AddForce (new Vector2 (0,force), ForceMode2D.Impulse);

		colorR = Random.Range (0f, 1f);
		colorG = Random.Range (0f, 1f);
		colorB = Random.Range (0f, 1f);
		color = new Color (colorR, colorG, colorB, 1f);
		go.GetComponent<TextMesh> ().color = color;

		yield return StartCoroutine (sleep (0.1f));
	}

	IEnumerator sleep(float time) {
		yield return new WaitForSeconds(time);
	}
}
