/*
 * Shared pools of inactive cars, one list per car type, filled by EndPoint and emptied by Spawner.
 */
using UnityEngine;
using System.Collections.Generic;
public class Bin   {

	public static List<GameObject> NCar = new List<GameObject>();
	public static List<GameObject> BCar = new List<GameObject>();
	public static List<GameObject> VCar = new List<GameObject>();
	public static List<GameObject> TCar = new List<GameObject>();
}
