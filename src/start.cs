using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Clicking this collider plays the "start" sound and loads "Gameplay".
/// </summary>
public class start : MonoBehaviour {
    public static bool onclick = false;
    GameObject s;

    // Use this for initialization
    void Start () {
        s = GameObject.Find("Sound");
    }
	
    void OnMouseUp()
    {
        s.GetComponent<SoundDont>().Play("start");
        SceneManager.LoadScene("Gameplay");
    }
}
