using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Tracks whether the cleansing item is selected; a right click cancels it.
/// </summary>
public class ItemSelect : MonoBehaviour {
	public Button yun;
	public Button rice;
	public Image Select;
	public bool isRice;
	public GameObject effect;
	public GameObject effect2;
	// Use this for initialization
	void Start () {
	
	}

	public void SelectYun()
	{
		// This drops rice, so a click on a car after it opens inspection.
		Select.gameObject.SetActive (true);
		Select.transform.localPosition = yun.transform.localPosition;
		isRice = false;
	}

	public void SelectRice()
	{
		Select.gameObject.SetActive (true);
		Select.transform.localPosition = rice.transform.localPosition;
		isRice = true;
		Camera.main.GetComponent<Main>().sound.GetComponent<SoundDont>().Play("change");
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonUp (1)) {
		
				Select.gameObject.SetActive (false);
				isRice = false;
		
			}
	}
}
