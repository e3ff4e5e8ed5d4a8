/*
 * Tracks a count shown as up to five skull images and ends the run when the count reaches five.
 * The live setter shows skull1 through skullN for N from 1 to 4, all five for 5 or more, and none
 * for 0 or below. At 5 or more it stops play, hides Main's canvas, and switches to cam with its
 * "Down" animation. It then runs end, which dims the scene and reloads MainPage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Skull : MonoBehaviour {
    public Image skull1;
    public Image skull2;
    public Image skull3;
    public Image skull4;
    public Image skull5;
    public Camera cam;
    /// <summary>
    /// Starts at 5, but Main.Start assigns 0 through the setter.
    /// </summary>
    int _live=5;
    public int live
    {
        get
        {
            return _live;
        }
        set
        {
            _live = value;
            // Everything is hidden first, so lowering the count also removes images that were
            // shown before.
            skull1.gameObject.SetActive(false);
            skull2.gameObject.SetActive(false);
            skull3.gameObject.SetActive(false);
            skull4.gameObject.SetActive(false);
            skull5.gameObject.SetActive(false);
            if(_live == 1)
            {
                skull1.gameObject.SetActive(true);
            }    else if(_live == 2)
            {
                skull1.gameObject.SetActive(true);
                skull2.gameObject.SetActive(true);
            }
            else if (_live == 3)
            {
                skull1.gameObject.SetActive(true);
                skull2.gameObject.SetActive(true);
                skull3.gameObject.SetActive(true);
            }
            else if (_live == 4)
            {
                skull1.gameObject.SetActive(true);
                skull2.gameObject.SetActive(true);
                skull3.gameObject.SetActive(true);
                skull4.gameObject.SetActive(true);
            }
            else if (_live >= 5)
            {
                skull1.gameObject.SetActive(true);
                skull2.gameObject.SetActive(true);
                skull3.gameObject.SetActive(true);
                skull4.gameObject.SetActive(true);
                skull5.gameObject.SetActive(true);
            }
            // Runs on every assignment of 5 or more, and each such assignment starts its own end
            // coroutine.
            if (_live >= 5)
            {
                StaticC.Playing = false;

                // Requires the main camera to carry a Main component.
                Camera.main.GetComponent<Main>().canvas.gameObject.SetActive(false);
                cam.gameObject.SetActive(true);
                cam.GetComponent<Animator>().SetBool("Down", true);
                StartCoroutine(end());
            }
        }
    }
    IEnumerator end()
    {
        // Ten steps of 0.2 s each take 0.1 off the ambient light. Starting from Main's 1.5, it
        // reaches 0.5 after two seconds, and a further two-second pause follows before the scene
        // loads.
        for (int i = 0; i < 10; i++)
        {
            yield return new WaitForSeconds(.2f);
            RenderSettings.ambientIntensity-=.1f;
        }
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("MainPage");
    }
}
