/*
 * Drives a car along waypoints, and handles clicks on it and crashes with other cars. While go is
 * set, Update moves it toward NextWay, which waypoint triggers keep replacing. Genarate asks
 * ImageManeger for front and back sprites plus the haveGhost and special flags that OnMouseUp and
 * EndPoint read. A crash needs canHit, which Intersection sets. It stops both cars, spawns smoke,
 * removes them after 4 seconds and shakes the camera for a second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class Car : MonoBehaviour {
	public string Name;
	public bool Status;
	public float Speed;
	public float MaxSpeed;
	private bool shake;
	public Sprite front;
	public Sprite back;
	public bool special;
	public bool haveGhost;
	public bool canMove = true;
	public float acceralate = 0.25f;
	public GameObject smoke;
	public bool canHit;
	public GameObject EndWay;
	public List<GameObject> allwaypoint = new List<GameObject> ();
	public bool go;
	public Light[] spot1;
	/// <summary>
	/// Camera position saved when a shake starts; Update jitters the camera around it.
	/// </summary>
	Vector3 shakeCenter;
	public Transform NextWay { get; set; }
	Transform this_transform{ get; set; }
	void Awake()
	{
		this_transform = transform;
	}
	void Start () {
		Genarate ();
		spot1 = GetComponentsInChildren<Light> ();
	}
	public void Genarate()
	{
		// Any exception from this lookup or from the sprite arrays is swallowed, and front and
		// back keep their previous sprites.
		try{
		Sprite[] s = Camera.main.GetComponent<ImageManeger>().Genarate(out haveGhost, out special,Name);
		front = s [0];
		back = s [1];
		}
		catch{
		}
	}
	public void addWay(GameObject obj)
	{
		// Waypoints check this list before redirecting, so each one steers a car only once until
		// Spawner's reset clears it.
		if (!allwaypoint.Contains (obj))
			allwaypoint.Add (obj);
	}
	void Walk()
	{
		// MoveTowards never passes the target: at Speed 5 and a 0.02 second frame the car moves at
		// most 0.1 units.
		this_transform.position = Vector3.MoveTowards (this_transform.position, NextWay.position, Speed * Time.deltaTime);
		
		Vector3 lookat = NextWay.position - this_transform.position;

		// When the car sits on NextWay the look vector is zero, so it keeps its heading.
		if (lookat == Vector3.zero)
			return;
		Quaternion rot = Quaternion.LookRotation (lookat);
			
		// The factor 10 * deltaTime turns the car a fifth of the remaining angle in a 0.02 second
		// frame.
		this_transform.rotation = Quaternion.Lerp (this_transform.rotation, rot, 10 * Time.deltaTime);
	}

	// Update is called once per frame
	void Update () {
		Debug.Log (StaticC.count);
		if (go) {
			Walk();
		}

		if (shake) {
			// Shakes around the position saved in Shake; once shake ends the camera stays where
			// the last frame put it, within 0.2 of that position.
			Camera.main.transform.position = Random.insideUnitSphere * 0.2F + shakeCenter;
		}
		
	}
	IEnumerator TShake()
	{
		
		// This is scaled time, so with timeScale 0.5 from OnMouseUp it lasts two real seconds.
		yield return new WaitForSeconds (1f);
		shake = false;
	}
	void OnMouseUp()
	{
		Main obj = Camera.main.GetComponent<Main> ();
		// Without rice, a click opens the inspection panel with this car's sprites, locks the
		// camera and halves game speed.
		if (!obj.GetComponent<ItemSelect> ().isRice) {
			obj.BG.gameObject.SetActive (true);
			
			obj.img.GetComponent<ImageSlider> ().updateImage (front, back, special);
			Cam cam = Camera.main.GetComponent<Cam> ();
			cam.canMove = false;
			Time.timeScale = 0.5f;
			Camera.main.GetComponent<Main>().sound.GetComponent<SoundDont>().Play("change");
		} else {



			if(haveGhost)
			{
			Debug.Log("CLean");
			// Cleaning sets haveGhost false, so a later click takes the else branch and EndPoint
			// no longer counts this car.
			Sprite[] s = Camera.main.GetComponent<ImageManeger>().GenarateClean(out haveGhost, out special,Name);
			front = s [0];
			back = s [1];


				Instantiate (Camera.main.GetComponent<ItemSelect> ().effect, transform.position, Quaternion.identity);

				Camera.main.GetComponent<ItemSelect> ().Select.gameObject.SetActive (false);
				Camera.main.GetComponent<ItemSelect> ().isRice = false;
			}
			else{
				Instantiate (Camera.main.GetComponent<ItemSelect> ().effect2, transform.position, Quaternion.identity);
				Camera.main.GetComponent<Skull>().live++;
				Camera.main.GetComponent<ItemSelect> ().Select.gameObject.SetActive (false);
				Camera.main.GetComponent<ItemSelect> ().isRice = false;
			}
			Camera.main.GetComponent<Main>().sound.GetComponent<SoundDont>().Play("clean");
		}
	}
	void OnTriggerEnter(Collider col)
	{
		Debug.Log ("T:"+CompareTag ("Hit"));
		if (col.gameObject.tag == "Car") {
		
			// Crashes count only while canHit is set by an Intersection trigger, so cars touching
			// elsewhere just queue; the first car still going handles the crash for both.
			if(canHit && go && gameObject.tag == "Car")
			{
			Light[] spot2 = col.gameObject.GetComponentsInChildren<Light>();

			col.gameObject.GetComponent<Car>().go = false;
				go = false;		
			foreach(Light spot in spot2)
			{
				spot.gameObject.SetActive(false);
			}

			foreach(Light spot in spot1)
			{
				spot.gameObject.SetActive(false);
			}

			try{
			GameObject clone1 = Instantiate (smoke, transform.position, Quaternion.identity) as GameObject;
			GameObject clone2 = Instantiate (smoke, col.gameObject.transform.position, Quaternion.identity) as GameObject;
				clone1.transform.SetParent(transform);
				clone2.transform.SetParent(col.transform);
			Destroy (col.gameObject, 4);
			Destroy (gameObject, 4);
			}
			catch
			{
				
			}
				Camera.main.GetComponent<Main>().sound.GetComponent<SoundDont>().Play("expo");
				// Two guarded steps cap the count at 10: from 8 it reaches 10, and from 9 it stops
				// at 10.
				if(StaticC.count<10)
			StaticC.count++;
				if(StaticC.count<10)
			StaticC.count++;
				try{
			Camera.main.GetComponent<Skull>().live++;
				}
				catch{
				}
			Shake ();
			}
		}
	}
	void Shake()
	{
		
		shakeCenter = Camera.main.transform.position;
		shake = true;
		StartCoroutine(TShake ());
	}
}
