/*
 * Slows the parent Car while another car is in this trigger outside an intersection, and otherwise
 * eases it back to MaxSpeed.
 */
using UnityEngine;

public class HitTest : MonoBehaviour {

	public bool isHit = false;
	GameObject myParent;
	Car car;
	public GameObject objHit;
	void Awake()
	{
		myParent = transform.parent.gameObject;
		car = myParent.GetComponent<Car> ();
	
	}
	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Car") {
			objHit = col.gameObject;
			isHit = true;
		}
	}
	
	void OnTriggerExit(Collider col)
	{
		if (col.tag == "Car") {
			isHit = false;
			objHit = null;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (isHit && (!car.canHit)) {
			// With acceralate 0.25, a speed of 8 drops to 6, then to 4.5.
			car.Speed = Mathf.Lerp (car.Speed, 0 , car.acceralate);
		}
		else if(car.Speed != car.MaxSpeed && car.canMove)
		{
			car.Speed = Mathf.Lerp (car.Speed, car.MaxSpeed , 0.5f);
		}
		if (objHit != null) {
			// A car hidden by EndPoint is dropped here.
			if(!objHit.activeSelf)
			{
				objHit = null;
				isHit= false;
			}
				}
		else {
			isHit = false;
		}

	}
}
