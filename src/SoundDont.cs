using UnityEngine;

/// <summary>
/// Keeps one AudioSource alive across scene loads so effects play from any scene.
/// </summary>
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
        // Objects find this one by the name "Sound", so it must keep that name.
        DontDestroyOnLoad(gameObject);
    }
    /// <summary>
    /// Names are matched exactly; an unmatched name leaves a freshly made clip, and later matches
    /// override earlier ones.
    /// </summary>
    public void Play(string name)
    {
        AudioClip a = new AudioClip();
        if (name == "scream")
        {
            a = scream;
        }
        if(name == "expo")
        {
            a = expo;
        }
        if (name == "clean")
        {
            a = clean;
        }
        if(name == "start")
        {
            a = this.start;
        }
        if(name == "car")
        {
            a = this.car;
        }
        if(name == "change")
        {
            a = this.change;
        }
        AS.PlayOneShot(a);
    }
	// Update is called once per frame
	void Update () {
		
	}
}
