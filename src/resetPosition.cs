using UnityEngine;

/// <summary>
/// Undoes the spin that a press gives a button: the rotation it started with comes back and its
/// Rigidbody stops turning. Its position stays.
/// </summary>
public class resetPosition : MonoBehaviour {
	private Quaternion startRotation;

	void Awake () {
		startRotation = transform.rotation;
	}

	public void reset () {
		transform.rotation = startRotation;
		GetComponent<Rigidbody> ().angularVelocity = Vector3.zero;
	}
}
