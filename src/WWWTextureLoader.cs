using UnityEngine;
using System.Collections;


public class WWWTextureLoader : MonoBehaviour {

	private string _url;
	/// <summary>
	/// Starts with an empty handler, so it can be raised with no subscribers.
	/// </summary>
	public event System.Action<Texture2D> OnLoad = delegate {};

	public  static WWWTextureLoader Create() {
		GameObject obj =  new GameObject("WWWTextureLoader");
		return obj.AddComponent<WWWTextureLoader>();
	}

	public void LoadTexture(string url) {
		_url = url;
		StartCoroutine(LoadCoroutin());
	}


	/// <summary>
	/// Raises OnLoad once: with the texture on success, or with null when the request reports an
	/// error. The request and the loader's object are then released.
	/// </summary>
	IEnumerator LoadCoroutin() {
		WWW www = new WWW(_url);
		yield return www;
		if(www.error == null) {
			OnLoad(www.texture);
		} else {
			OnLoad(null);
		}
		www.Dispose();
		Destroy(gameObject);
	} 
}
