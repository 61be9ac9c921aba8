using UnityEngine;


public class backgroundMusic: MonoBehaviour {

    /// <summary>
    /// Set by the first instance, which is kept across scene loads; the copy that each later load of
    /// the menus brings is destroyed, so only one music plays.
    /// </summary>
    public static AudioSource source;
	// Use this for initialization
    void Awake()
    {
        if (source != null)
        {
            Destroy(transform.gameObject);
            return;
        }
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
