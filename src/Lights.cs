/*
 * State codes shared by TrafficLight and StopWayPoint, and the point light's local position for
 * each colour.
 */
using UnityEngine;

public class Lights {

	public static int GREEN = 0;
	public static int RED = 1;
	public static Vector3 RED_Position = new Vector3(-0.61f,4.3f,-1.03f);
	public static Vector3 YELLOW_Position = new Vector3(-0.61f,4.3f,-1.67f);
	public static Vector3 GREEN_Position = new Vector3(-0.61f,4.3f,-2.33f);
}
