using UnityEngine;

public class WayPoint : MonoBehaviour {
	// Assign the transform of the next waypoint
	public Transform Nextpoint;
	/// <summary>
	/// Sets the next target only the first time a car reaches this waypoint.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Car") {
			Car car = col.GetComponent<Car> ();
			
			if(!car.allwaypoint.Contains(gameObject))
			{
			car.NextWay = Nextpoint;
			car.addWay(gameObject);
			}

				}
	}
}
