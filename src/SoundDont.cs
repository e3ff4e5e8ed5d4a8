/*
 * Holds an AudioSource that survives scene loads through DontDestroyOnLoad. Callers find it with
 * GameObject.Find("Sound") and ask it to play one of six clips by name. Play maps the name to a
 * clip field and fires it with PlayOneShot.
 */
using UnityEngine;

public class SoundDont : MonoBehaviour {
    public AudioClip scream;
    public AudioClip expo;
    public AudioClip clean;
    public AudioClip start;
    public AudioClip car;
    public AudioClip change;
    AudioSource AS;
    // Use this for initialization
    void Start () {
        AS = GetComponent<AudioSource>();
        DontDestroyOnLoad(gameObject);
    }
    public void Play(string name)
    {
        // A name matching none of the six checks leaves this newly constructed clip in place.
        AudioClip clip = new AudioClip();
        if (name == "scream")
        {
            clip = scream;
        }
        if(name == "expo")
        {
            clip = expo;
        }
        if (name == "clean")
        {
            clip = clean;
        }
        if(name == "start")
        {
            clip = this.start;
        }
        if(name == "car")
        {
            clip = this.car;
        }
        if(name == "change")
        {
            clip = this.change;
        }
        AS.PlayOneShot(clip);
    }
	// Update is called once per frame
	void Update () {
		
	}
}
