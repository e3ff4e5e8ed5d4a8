/*
 * Launches a car that enters it: points it at Nextpoint and sets go.
 */
using UnityEngine;

public class StartWayPoint : MonoBehaviour {
	
	public Transform Nextpoint;

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Car") {
						col.GetComponent<Car> ().NextWay = Nextpoint;
			col.GetComponent<Car>().go = true;
				}

		
	}
}
