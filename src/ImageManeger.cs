/*
 * Picks random front and back sprites for a car by its type string: normal, bus, van or truck.
 * Genarate first decides haveGhost with even odds. A ghost car is special half the time and takes
 * both sprites from img_Special; otherwise it shows the ghost on the front or the back with equal
 * odds. So a car is plain 1/2 of the time, special 1/4, and ghost-front or ghost-back 1/8 each.
 * GenarateClean always returns plain sprites and clears both flags.
 */
using UnityEngine;

public class ImageManeger : MonoBehaviour {

	public Sprite[] Normal_Ghost;
	public Sprite[] Normal_GhostB;
	
	public Sprite[] Normal_No;
	public Sprite[] Normal_NoB;
	
	public Sprite[] Bus_Ghost;
	public Sprite[] Bus_GhostB;
	
	public Sprite[] Bus_No;
	public Sprite[] Bus_NoB;
	
	public Sprite[] Van_Ghost;
	public Sprite[] Van_GhostB;
	
	public Sprite[] Van_No;
	public Sprite[] Van_NoB;
	
	
	public Sprite[] Truck_Ghost;
	public Sprite[] Truck_GhostB;
	
	public Sprite[] Truck_No;
	public Sprite[] Truck_NoB;
	public Sprite[] img_Special;
	void Start () {
	}

	/// <summary>
	/// For an unknown type both entries stay null.
	/// </summary>
	public Sprite[] GenarateClean(out bool haveGhost,out bool Special,string type)
	{
		haveGhost = false;
		Sprite[] tmp = new Sprite[2];
		Special = false;
		
		if (type == "normal"){
			// Front and back indices are drawn separately, each bounded by its own array's length.
			tmp[0] = Normal_No [Random.Range (0, Normal_No.Length)];
			tmp[1] = Normal_NoB [Random.Range (0, Normal_NoB.Length)];
			
		}else if (type == "bus"){
			tmp[0] = Bus_No [Random.Range (0, Bus_No.Length)];
			tmp[1] = Bus_NoB [Random.Range (0, Bus_NoB.Length)];
			
		}else if (type == "van"){
			tmp[0] = Van_No [Random.Range (0, Van_No.Length)];
			tmp[1] = Van_NoB [Random.Range (0, Van_NoB.Length)];
			
		}else if (type == "truck"){
			tmp[0] = Truck_No [Random.Range (0, Truck_No.Length)];
			tmp[1] = Truck_NoB [Random.Range (0, Truck_NoB.Length)];
		}
		return tmp;
	}

	public Sprite[] Genarate(out bool haveGhost,out bool Special,string type)
	{
		// Integer Random.Range(0, 2) yields 0 or 1, so this is true half the time.
		haveGhost = Random.Range (0, 2) != 0;
		Sprite[] tmp = new Sprite[2];
		Special = false;
		if (haveGhost) {

			if(Random.Range(0,2)==0)//สุ่มผี
			{
				// The ghost goes on the front sprite here, paired with a plain back.
				if(Random.Range(0,2)==0)//หงาย
				{
					if (type == "normal"){
						tmp[0] = Normal_Ghost [Random.Range (0, Normal_Ghost.Length)];
						tmp[1] = Normal_NoB [Random.Range (0, Normal_NoB.Length)];
						
					}else if (type == "bus"){
						tmp[0] = Bus_Ghost [Random.Range (0, Bus_Ghost.Length)];
						tmp[1] = Bus_NoB [Random.Range (0, Bus_NoB.Length)];
						
					}else if (type == "van"){
						tmp[0] = Van_Ghost [Random.Range (0, Van_Ghost.Length)];
						tmp[1] = Van_NoB [Random.Range (0, Van_NoB.Length)];
						
					}else if (type == "truck"){
						tmp[0] = Truck_Ghost [Random.Range (0, Truck_Ghost.Length)];
						tmp[1] = Truck_NoB [Random.Range (0, Truck_NoB.Length)];
					}
				}
				else
				{
					
					// Otherwise the front is plain and the ghost is on the back.
					if (type == "normal"){
						tmp[0] = Normal_No [Random.Range (0, Normal_No.Length)];
						tmp[1] = Normal_GhostB [Random.Range (0, Normal_GhostB.Length)];
						
					}else if (type == "bus"){
						tmp[0] = Bus_No [Random.Range (0, Bus_No.Length)];
						tmp[1] = Bus_GhostB [Random.Range (0, Bus_GhostB.Length)];
						
					}else if (type == "van"){
						tmp[0] = Van_No [Random.Range (0, Van_No.Length)];
						tmp[1] = Van_GhostB [Random.Range (0, Van_GhostB.Length)];
						
					}else if (type == "truck"){
						tmp[0] = Truck_No [Random.Range (0, Truck_No.Length)];
						tmp[1] = Truck_GhostB [Random.Range (0, Truck_GhostB.Length)];
					}
				}
			}else{
					// Special ignores type and keeps haveGhost true, so Car treats it as a ghost
					// car.
					Special = true;
					tmp [0] = img_Special [Random.Range (0, img_Special.Length)];
					tmp [1] = img_Special [Random.Range (0, img_Special.Length)];
					
			}


		}else//ไม่ใช่ผี
		if (type == "normal"){
			// Plain cars leave haveGhost and Special false.
			tmp[0] = Normal_No [Random.Range (0, Normal_No.Length)];
			tmp[1] = Normal_NoB [Random.Range (0, Normal_NoB.Length)];
			
		}else if (type == "bus"){
			tmp[0] = Bus_No [Random.Range (0, Bus_No.Length)];
			tmp[1] = Bus_NoB [Random.Range (0, Bus_NoB.Length)];
			
		}else if (type == "van"){
			tmp[0] = Van_No [Random.Range (0, Van_No.Length)];
			tmp[1] = Van_NoB [Random.Range (0, Van_NoB.Length)];
			
		}else if (type == "truck"){
			tmp[0] = Truck_No [Random.Range (0, Truck_No.Length)];
			tmp[1] = Truck_NoB [Random.Range (0, Truck_NoB.Length)];
		}

		
			return tmp;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
