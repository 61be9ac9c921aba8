using UnityEngine;

public class buttonSound : MonoBehaviour {
	public AudioClip audioClip;
	private AudioSource source; //audio source component

	void Awake () {
		// Needs an AudioSource on this object.
		source = GetComponent<AudioSource> ();
	}

	void OnMouseDown(){ //point sound
		play();
	}
		//play sound, only if sound setting = on
		void play () {
			// Any setting value other than "on", or loading, keeps it silent.
			if (settings.getSetting ("sound") == "on" && !Button.isLoading) {
					source.PlayOneShot (audioClip, 1F);
        }
    }
}
