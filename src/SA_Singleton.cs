/*
 * Generic singleton base for components. Instance returns the cached object, otherwise finds one
 * of type T in the scene, otherwise creates a new GameObject named after the type. Static fields
 * are separate for each T. Once that T's instance is destroyed or the application quits, Instance
 * returns null from then on instead of creating a new one.
 */
using UnityEngine;


public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour {

	private static bool applicationIsQuitting = false;

	/// <summary>
	/// Older lowercase alias that just forwards to Instance.
	/// </summary>
	[System.ObsoleteAttribute("instance is deprectaed, plase use Instance instaed")]
	public static T instance
    {
        get {
			return Instance;
        }
    }

	public static T Instance {
		get {
			if(applicationIsQuitting)  {
				return null;
			}


			if(_instance == null) {
				_instance = FindObjectOfType(typeof(T)) as T;
				
				if(_instance == null) {
					_instance = new GameObject().AddComponent<T>();
					_instance.gameObject.name = _instance.GetType().Name;
				}
			} 
			
			return _instance;
		}
	}

	public static bool HasInstance {
		get {
			// Only checks the cached field and never creates an instance, unlike Instance.
			return !IsDestroyed;
		}
	}

	public static bool IsDestroyed {
		get {
			if(_instance == null) {
				return true;
			} else {
				return false;
			}
		}
	}

	
	protected virtual void OnDestroy()  {
		_instance = null;
		// Setting the quitting flag here too means Instance returns null after any destroy, not
		// only on exit.
		applicationIsQuitting = true;
	}
	
	
	protected virtual void OnApplicationQuit() {
		_instance = null;
		applicationIsQuitting = true;
	}

	protected SA_Singleton() {}
	
	private static T _instance = null;




}
