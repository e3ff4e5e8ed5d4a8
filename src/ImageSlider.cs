/*
 * Shows one of two sprites on this object's Image and plays sounds through Main's sound object.
 * updateImage needs Awake to have set myImg first. It loads a pair of sprites and shows the first.
 * Change swaps between them, and Closed hides Main.BG and gives control back to the camera.
 */
using UnityEngine;




using UnityEngine.UI;

public class ImageSlider : MonoBehaviour
{
	public Button left;
	public Button right;

	/// <summary>
	/// 1 means img1 is showing and 2 means img2.
	/// </summary>
	public int index = 1;

	public bool special{ get; set; }

	public Sprite img1 { get; set; }

	public Sprite img2{ get; set; }

	public Image myImg{ get; set; }

	// Use this for initialization
	void Awake ()
	{
		myImg = GetComponent<Image> ();

	}

	void Start ()
	{
	}

	public void updateImage (Sprite img1, Sprite img2, bool special)
	{
		this.img1 = img1;
		this.img2 = img2;
		this.special = special;

		myImg.sprite = img1;
		index = 1;

		// A special pair plays "scream" instead, and Change will not swap its sprites.
		if (special) {
			Camera.main.GetComponent<Main> ().sound.GetComponent<SoundDont> ().Play ("scream");
		} else {
			Camera.main.GetComponent<Main> ().sound.GetComponent<SoundDont> ().Play ("change");
		}
	}
	
	public void Change ()
	{
		if (special == false) {
			if (index == 1) {
				index = 2;
				myImg.sprite = img2;
			} else {
				index = 1;
				myImg.sprite = img1;
			}
		}

		Camera.main.GetComponent<Main> ().sound.GetComponent<SoundDont> ().Play ("change");
	}

	public void Closed ()
	{
		Camera.main.GetComponent<Main> ().BG.gameObject.SetActive (false);
		// Sets time back to normal speed and lets the camera pan again.
		Time.timeScale = 1;
		Camera.main.GetComponent<Cam> ().canMove = true;
	}
	// Update is called once per frame
	void Update ()
	{
	}
}
