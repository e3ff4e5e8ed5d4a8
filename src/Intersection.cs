/*
 * Sets canHit on cars inside this trigger, which enables crashes in Car and stops HitTest's
 * slowdown.
 */
using UnityEngine;

public class Intersection : MonoBehaviour {

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Car") {
			col.GetComponent<Car>().canHit = true;		
				}
	}
	void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "Car") {
			col.GetComponent<Car>().canHit = false;		
		}
	}
}
