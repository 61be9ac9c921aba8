using UnityEngine;


public class backgroundMusic: MonoBehaviour {

    /// <summary>
    /// Set by the instance that wakes last. It is kept across scene loads.
    /// </summary>
    public static AudioSource source;
	// Use this for initialization
    void Awake()
    {
        DontDestroyOnLoad(transform.gameObject);
        source = GetComponent<AudioSource>();
    }	

    public static void play()
    {
        // Plays only when the "music" setting is "on". stop() always stops.
        if (settings.getSetting("music") == "on")
        {
            source.Play();
        }
    }
    public static void stop()
    {

        source.Stop();
    }
}
