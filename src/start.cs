/*
 * Clicking this object plays the "start" sound and loads Gameplay; onclick is a static flag
 * Loading.Update reads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class start : MonoBehaviour {
    public static bool onclick = false;
    GameObject sound;

    // Use this for initialization
    void Start () {
        sound = GameObject.Find("Sound");
    }
	
    void OnMouseUp()
    {
        sound.GetComponent<SoundDont>().Play("start");
        SceneManager.LoadScene("Gameplay");
    }
}
