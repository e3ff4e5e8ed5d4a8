/*
 * Spawns cars at this object's position while StaticC.Playing holds, if isSpawn is set. The create
 * coroutine waits 3 to 9 seconds, spawns once, then loops. Every 60 seconds it starts a wave;
 * otherwise it spawns while StaticC.count is positive, and each spawn lowers the count by one.
 * pooledObj reuses a car from the matching Bin list or instantiates a prefab.
 */
using UnityEngine;
using System.Collections;

public class Spawner : MonoBehaviour {

	public GameObject[] NormalCar = new GameObject[5];
	public GameObject[] BusCar = new GameObject[2];
	public GameObject[] Van = new GameObject[3];
	public GameObject[] Truck = new GameObject[2];
	public bool isSpawn;
	float delay;
	int chance;
	int chanceborn;
	public int countwave;
	// Use this for initialization
	void Start () {
		delay = Time.time;
		if (isSpawn)
						StartCoroutine (create ());
	}
	IEnumerator create()
	{
		//สุ่มเกิดครั้งแรก
		yield return new WaitForSeconds (Random.Range (3, 10));
		pooledObj (Random.Range (0, 4));
		if (StaticC.count > 0)
			StaticC.count--;
		// Spawning runs only while StaticC.Playing is true and stops once it turns false.
		while (StaticC.Playing) {

			// A wave pauses 5 seconds, adds 10 cars to the count and shortens later waits: the
			// range 10 to 29 becomes 9 to 28.
			if(Time.time - delay > 60)
			{
				yield return new WaitForSeconds (5);
				delay = Time.time;
				countwave++;
				StaticC.count+=10;
				chanceborn++;
			}
				//ป้องกันการหาจนจำนวนติดลบ
			else if(StaticC.count>0 && countwave>=0)
			{
			//สุ่มเวลาเกิด
			yield return new WaitForSeconds (Random.Range (10-chanceborn, 30-chanceborn));
			pooledObj(Random.Range(0,4));
				if(StaticC.count>0)
			StaticC.count--;
			}

		// This wait follows every pass, so each spawn comes after two random waits.
		yield return new WaitForSeconds (Random.Range (10-chanceborn, 30-chanceborn));
		}

	}
	/// <summary>
	/// Chance 0 to 3 picks normal, bus, van or truck; any other value spawns nothing.
	/// </summary>
	public void pooledObj(int chance)
	{


		//รถกระบะ
		if (chance == 0) {
			if (Bin.NCar.Count > 0) {

				// Resetting before activation gives the reused car fresh sprites and flags.
				reset(Bin.NCar [0]);
				Bin.NCar [0].transform.position = this.transform.position;
				Bin.NCar [0].SetActive (true);
				Bin.NCar.RemoveAt(0);
			} else {
				Instantiate (NormalCar [Random.Range (0, NormalCar.Length)], transform.position, Quaternion.identity);
			}
		}
		//รตประจำทาง
		else if (chance == 1) {
			if (Bin.BCar.Count > 0) {

				reset(Bin.BCar [0]);
				Bin.BCar [0].transform.position = this.transform.position;

				Bin.BCar [0].SetActive (true);
				Bin.BCar.RemoveAt(0);
					}
			else {
				Instantiate (BusCar [Random.Range (0, BusCar.Length)], transform.position, Quaternion.identity);
			}
				}
		//รถตู้
		else if (chance == 2) {
			if (Bin.VCar.Count > 0) {

				reset(Bin.VCar [0]);
				Bin.VCar [0].transform.position = this.transform.position;
				Bin.VCar [0].SetActive (true);
				Bin.VCar.RemoveAt(0);
					}
			else {
				Instantiate (Van [Random.Range (0, Van.Length)], transform.position, Quaternion.identity);
			}
				}
		//รถบรรทุก
		else if (chance == 3) {
			if (Bin.TCar.Count > 0) {

				reset(Bin.TCar [0]);
				Bin.TCar [0].transform.position = this.transform.position;
				Bin.TCar [0].SetActive (true);
				Bin.TCar.RemoveAt(0);
				
			} else {
				Instantiate (Truck [Random.Range (0, Truck.Length)], transform.position, Quaternion.identity);
			}
				}
		

	}
	void reset(GameObject obj)
	{
		obj.GetComponent<Car> ().canMove = true;
		obj.GetComponent<Car> ().canHit = false;
		obj.GetComponent<Car>().go = false;
		// Clearing the visited list lets waypoints steer the car again; go stays false until
		// StartWayPoint sets it.
		obj.GetComponent<Car>().allwaypoint.Clear();
		obj.GetComponent<Car>().Genarate();
	}
}
