/*
 * Shows a wave banner for three seconds, then advances a clock held in the minute and hour Text
 * fields once per second. When minutes reach 60, it increments the wave number, shows the banner
 * for five seconds, resets minutes and advances the hour.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class timers : MonoBehaviour {
    public Text hour;
    public Text minute;
    public GameObject wave;
    public Text numwave;
    public bool isTimer=true;
    Animator anim;
	// Use this for initialization
	void Start () {
        anim = wave.GetComponent<Animator>();
        StartCoroutine(DoAction());
	}
    IEnumerator DoAction()
    {
        wave.SetActive(true);
        anim.SetBool("born", true);
        yield return new WaitForSeconds(3);
        wave.SetActive(false);
        anim.SetBool("born", false);
        // Checked only after each full tick, so clearing isTimer stops the clock after the current
        // wait.
        while (isTimer)
        {
            yield return new WaitForSeconds(1);
            // The Text fields hold the clock state and are re-parsed each tick, so they must
            // contain integers.
            int min = int.Parse(minute.text);
            int hours = int.Parse(hour.text);
            min++;
            if(min >= 60)
            {
                numwave.text = (int.Parse(numwave.text) + 1)+"";
                wave.SetActive(true);
                anim.SetBool("born", true);
                yield return new WaitForSeconds(5);
                wave.SetActive(false);
                anim.SetBool("born", false);
                min = 0;
                hours++;
            }
            // "0#" pads to two digits, so 7 shows as "07" and 12 as "12".
            minute.text = min.ToString("0#");
            hour.text= hours.ToString("0#");
            
        }
    }
}
