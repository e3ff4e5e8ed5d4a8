using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Holds two images and a ghost flag; it has no behaviour of its own.
/// </summary>
public class Popup : MonoBehaviour {

	public Image img1;
	public Image img2;

	public bool haveGhost { get; set; }
	// Use this for initialization
	void Start () {
		

	}
	void OnMouseDown()
	{
	
	}
	// Update is called once per frame
	void Update () {
	
	}
}
