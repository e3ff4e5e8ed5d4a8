/*
 * Toggles a clickable light between red and green through a one-second yellow phase, moving the
 * point light and tinting the particle aura.
 */
using UnityEngine;
using System.Collections;

public class TrafficLight : MonoBehaviour {

	public GameObject pointLight;
	public GameObject aura;
	public int _light = Lights.RED;
	bool changing = false;
	IEnumerator changeLight(int color)
	{
		changing = true;
		pointLight.transform.localPosition = Lights.YELLOW_Position;
		pointLight.GetComponent<Light>().color = Color.yellow;
		aura.GetComponent<ParticleSystem>().startColor = Color.yellow;
		yield return new WaitForSeconds (1f);
		pointLight.transform.localPosition = color == Lights.GREEN ? Lights.GREEN_Position : Lights.RED_Position;
		pointLight.GetComponent<Light>().color = color == Lights.GREEN ? Color.green : Color.red;
		aura.GetComponent<ParticleSystem>().startColor = color == Lights.GREEN ? Color.green : Color.red;
		changing = false;
		// _light changes only after yellow, so StopWayPoint keeps seeing the old colour for that
		// second.
		_light = color;
	}

	void OnMouseDown()
	{
		// Clicks during the yellow phase are ignored.
		if (!changing) {
						if (_light == Lights.GREEN)
								StartCoroutine (changeLight (Lights.RED));
						else {
								StartCoroutine (changeLight (Lights.GREEN));
						}
				}
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
