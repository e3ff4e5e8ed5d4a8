/*
 * Plays an intro movie, then moves to the MainPage scene once the intro is skipped, either through
 * Skiped or when start.onclick is seen in Update. ChangeScene hides the video and button, waits
 * two seconds, shows the loading animation and image, waits two more seconds, then starts an
 * asynchronous load. While that load runs, Update fills the bar image.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour {
    public GameObject anim;
    public Image Img;
    public Image bar;
    public GameObject vdo;
    MovieTexture mt;
    public Button btn;
    bool isStarted;
    bool loading;
    public Canvas can;
    AsyncOperation async;
    GameObject sound;
    // Use this for initialization
    void Start () {
        // Stop rewinds the movie, so Play starts it from its first frame.
        mt = vdo.GetComponent<Renderer>().material.mainTexture as MovieTexture;
        Debug.Log(Camera.main.ScreenToWorldPoint(new Vector3(640f,480f,0f)));
        mt.Stop();
        mt.Play();
        // Update checks this flag, so the onclick path starts ChangeScene only once.
        isStarted = true;
        anim.SetActive(false);
        Img.gameObject.SetActive(false);
        sound = GameObject.Find("Sound");
	}
    IEnumerator ChangeScene(string scene)
    {
        vdo.SetActive(false);
        btn.gameObject.SetActive(false);
        yield return new WaitForSeconds(2);
        anim.SetActive(true);
        Img.gameObject.SetActive(true);
        yield return new WaitForSeconds(2);
        async = SceneManager.LoadSceneAsync(scene);
        // The flag is set after async is assigned, so Update has progress to read.
        loading = true;
        yield return null;
    }
    public void Skiped()
    {
        isStarted = false;
        StartCoroutine(ChangeScene("MainPage"));
        sound.GetComponent<SoundDont>().Play("start");
    }
	// Update is called once per frame
	void Update () {
        if (start.onclick && isStarted)
        {
            isStarted = false;
            StartCoroutine(ChangeScene("MainPage"));
        }
        if (loading)
        {
           
            // The bar creeps 0.01 per frame and jumps ahead to async.progress when the load is
            // further along. For example, fill 0.30 becomes 0.31, and with progress 0.50 the gap
            // of 0.19 lifts it to 0.50. When progress lags behind, ahead is negative and only the
            // creep applies.
            bar.fillAmount += .01f;
            if (async!=null)
            {
                float ahead = async.progress-bar.fillAmount;
                bar.fillAmount += ahead > 0 ? ahead : 0;
            }
        }
    }
}
