/*
 * Holds cars at a red light. Cars whose Hit child enters are tracked in objs. Each frame, red
 * stops them and green lets them accelerate to MaxSpeed.
 */
using UnityEngine;
using System.Collections.Generic;
public class StopWayPoint : MonoBehaviour {
	public GameObject traffic;
	float delay;
	List<GameObject> objs = new List<GameObject> (); 
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Hit") {
		
			
			if(!objs.Contains(col.transform.parent.gameObject))
			objs.Add(col.transform.parent.gameObject);
			// Every arrival restarts the timer for all tracked cars.
			delay = Time.time;
				}
	}
	void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "Hit") {
			int index = objs.IndexOf(col.transform.parent.gameObject);
			// Leaving the zone restores full speed at once.
			objs[index].GetComponent<Car>().Speed = objs[index].GetComponent<Car>().MaxSpeed;
			objs.RemoveAt(index);
				}
	}
	// Update is called once per frame
	void Update () {


		if (objs.Count > 0) {
			if(traffic.GetComponent<TrafficLight>()._light == Lights.RED)
			{
				foreach(GameObject car in objs)
				{
				// On red, cars stop for 13 seconds and move for 2, then the timer resets and the
				// cycle repeats.
				if( (Time.time - delay )>13 )
				{
						car.GetComponent<Car>().canMove= true;
														car.GetComponent<Car>().Speed = Mathf.Lerp (car.GetComponent<Car>().Speed, car.GetComponent<Car>().MaxSpeed , 0.5f);
						if((Time.time - delay )>15)
							delay = Time.time;
				}
				else{
					car.GetComponent<Car>().canMove= false;
					car.GetComponent<Car>().Speed = Mathf.Lerp (car.GetComponent<Car>().Speed, 0 , car.GetComponent<Car>().acceralate);

				}
				}
			}
			else if(traffic.GetComponent<TrafficLight>()._light == Lights.GREEN)
			{
				foreach(GameObject car in objs)
				{
					car.GetComponent<Car>().canMove= true;
					car.GetComponent<Car>().Speed = Mathf.Lerp (car.GetComponent<Car>().Speed, car.GetComponent<Car>().MaxSpeed , 0.5f);

				}
			}
				}
	}
}
