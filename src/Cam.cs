/*
 * Pans the camera when the left mouse button is dragged, then keeps it inside two sets of bounds
 * on x and z. The max limits are hard clamps applied every frame. The can limits are soft: after
 * release the position eases back toward them. canMove switches all of this on or off, and
 * ImageSlider.Closed turns it back on.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cam : MonoBehaviour
{
	public float maxUp;
	public float maxRight;
	public float maxLeft;
	public float maxDown;

	public float canUp;
	public float canRight;
	public float canLeft;
	public float canDown;

	private bool isMouseDown;

	private Transform trans;

	/// <summary>
	/// When false, Update skips everything, so the camera neither pans nor springs back.
	/// </summary>
	public bool canMove = true;
	// Use this for initialization
	void Start ()
	{
		trans = transform;
	}
	void Update ()
	{
		if (canMove) {
		if (Input.GetMouseButtonDown (0)) {
			isMouseDown = true;
		}

		if (Input.GetMouseButtonUp (0)) {
			isMouseDown = false;
		}

		if (isMouseDown) {
			// Moves opposite to the mouse so the scene follows the pointer, with z getting four
			// times the x gain.
			trans.position += new Vector3 (-Input.GetAxis ("Mouse X") * 10 * Time.deltaTime, 0, -Input.GetAxis ("Mouse Y") * 40 * Time.deltaTime);
		}

		// Hard clamps run even mid-drag, keeping x within maxLeft to maxRight and z within maxDown
		// to maxUp.
		if (trans.position.x < maxLeft) {
			trans.position = new Vector3 (maxLeft, trans.position.y, trans.position.z);
		}
		if (trans.position.x > maxRight) {
			trans.position = new Vector3 (maxRight, trans.position.y, trans.position.z);
		}

		if (trans.position.z > maxUp) {
				trans.position = new Vector3 (trans.position.x, trans.position.y, maxUp);
		}
			if (trans.position.z < maxDown) {
				trans.position = new Vector3 (trans.position.x, trans.position.y, maxDown);
		}

			// After release, each frame covers 10% of the remaining gap, so x 12 with canRight 10
			// becomes 11.8, then 11.62.
			if (isMouseDown == false) {
				if (trans.position.x < canLeft) {
					trans.position = Vector3.Lerp (trans.position, new Vector3 (canLeft, trans.position.y, trans.position.z), 0.1f);
				}
				if (trans.position.x > canRight) {
					trans.position = Vector3.Lerp (trans.position, new Vector3 (canRight, trans.position.y, trans.position.z), 0.1f);
				}

				if (trans.position.z > canUp) {
					trans.position = Vector3.Lerp (trans.position, new Vector3 (trans.position.x, trans.position.y, canUp), 0.1f);
				}
				if (trans.position.z < canDown) {
					trans.position = Vector3.Lerp (trans.position, new Vector3 (trans.position.x, trans.position.y, canDown), 0.1f);
				}
			}
		}
	}
}
