using UnityEngine;

public class ChangeWayPoint : MonoBehaviour {
	// Assign the transforms of the possible next waypoints
	public Transform[] cWay = new Transform[2];
	
	/// <summary>
	/// Sends a car down one of the two routes at random, once per visit.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Car") {
						Car car = col.GetComponent<Car> ();
			
			if(!car.allwaypoint.Contains(gameObject))
			{
			// Random.Range with ints excludes the upper bound, so this picks any of cWay.
			car.NextWay = cWay[Random.Range(0,cWay.Length)];
						car.addWay (gameObject);
			}

				}



	}
}
