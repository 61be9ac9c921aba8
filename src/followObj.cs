/*
 * Each frame finds the object named leaderName and moves toward it, keeping its own z, at speedMax
 * or speedMin units per second according to the shared fast flag. While no leader is found its
 * sprite is hidden.
 */
using UnityEngine;

public class followObj : MonoBehaviour {

	public static bool fast;
	public string leaderName;
	public float speedMin;
	public float speedMax;
	public float speed;

	private GameObject go;
	private Vector3 temp = Vector3.zero;

	void Update() {
		go = GameObject.Find(leaderName);
		if (go != null) {
			// A hidden sprite means the leader was missing, so it snaps onto the leader before
			// following.
			if (this.GetComponent<SpriteRenderer>().enabled == false) {
				this.GetComponent<SpriteRenderer>().enabled = true;
				temp = go.transform.position;
				temp.z = this.transform.position.z;
				this.transform.position = temp;
			}
			temp = go.transform.position;
			temp.z = this.transform.position.z;

			if (fast == true) {
				print("high");
				speed = speedMax;
			} else {
				print("low");
				speed = speedMin;
			}
			this.transform.position = Vector3.MoveTowards(this.transform.position, temp, speed*Time.deltaTime);
		} else {
			this.GetComponent<SpriteRenderer>().enabled = false;
		}
	}
}
