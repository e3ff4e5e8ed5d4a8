/*
 * Retires cars that reach the end of the road: pools them by Name in Bin, hides them, moves them
 * away and bumps StaticC.count.
 */
using UnityEngine;

public class EndPoint : MonoBehaviour {

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Car") {
			Car thisCar = col.gameObject.GetComponent<Car>();
			
			if(thisCar.Name == "normal"){
				Bin.NCar.Add(col.gameObject);
			}else if(thisCar.Name == "bus"){
				Bin.BCar.Add(col.gameObject);
			}else if(thisCar.Name == "van"){
				Bin.VCar.Add(col.gameObject);
			}else if(thisCar.Name == "truck"){
				Bin.TCar.Add(col.gameObject);
			}
			col.gameObject.SetActive(false);
			col.gameObject.transform.position = new Vector3(100,100,100);
			StaticC.count++;

			// Cars still carrying a ghost also raise Skull.live.
			if(thisCar.haveGhost)
			{
			try{
			Camera.main.GetComponent<Skull>().live++;
			}
			catch
			{

			}
			}
		}
	}
}
