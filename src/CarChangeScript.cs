/*
 * Garage car picker. The arrows move CarList.curIndex through every car in garageList, and Update
 * redraws the car, its time bonus and, for a locked car, a price. Clicking the car opens the shop
 * only when it is locked, and the last unlocked index is saved as "carName" on disable.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarChangeScript : MonoBehaviour {

	public Button right, left;

	public GameObject click;

	public GameObject price;
	public GameObject text;

	public Image img;
	public Sprite coin, ok;
	private GameObject carList;

	private bool isClickWaiting;

	private int prevIndex;


	// Use this for initialization
	void Start () {
		carList = GameObject.FindGameObjectWithTag ("carList");

		// Starts browsing at the saved choice, replacing the index CarList set when it built its
		// lists.
		carList.GetComponent<CarList> ().curIndex = PlayerPrefs.GetInt ("carName");


		Button newRight = right.GetComponent<Button> ();
		Button newSelect = GetComponent<Button> ();
		newSelect.onClick.AddListener (Button);
		newRight.onClick.AddListener (rListener);

		Button newLeft = left.GetComponent<Button> ();
		newLeft.onClick.AddListener (lListener);

		GetComponent<Image> ().sprite = carList.GetComponent<CarList> ().GetSpriteA ();

		isClickWaiting = false;
	}

	void lListener() {
		
		if (carList.GetComponent<CarList> ().curIndex > 0) {
			carList.GetComponent<CarList> ().curIndex -= 1;
		}

		click.GetComponent<AudioSource> ().Play ();
	}

	void rListener() {

		if (carList.GetComponent<CarList> ().curIndex < carList.GetComponent<CarList>().garageList.Count - 1) {
			carList.GetComponent<CarList> ().curIndex += 1;
		}

		click.GetComponent<AudioSource> ().Play ();
	}

	// Update is called once per frame
	void Update () {

		GetComponent<Image>().sprite = carList.GetComponent<CarList>().GetSpriteA ();

		if (carList.GetComponent<CarList> ().GetPrefsA () != 0) {
			text.SetActive (true);
			// Tiers are 0, 5, 10 or 15, so a tier-10 car shows "Time   -10%".
			text.GetComponent<Text> ().text = "Time   -" + carList.GetComponent<CarList> ().GetPrefsA () + "%";
		} else {
			text.SetActive (false);
		}

		if (carList.GetComponent<CarList> ().IsUnlocked ()) {

			isClickWaiting = false;
			img.sprite = ok;
			price.SetActive (false);
			// Only unlocked cars update prevIndex, so stopping on a locked car still saves the
			// last unlocked one.
			prevIndex = carList.GetComponent<CarList> ().curIndex;

		} else {

			isClickWaiting = true;
			img.sprite = coin;
			price.SetActive (true);

			// Tier 0 costs 50, 5 costs 100, 10 costs 300 and 15 costs 500; any other tier keeps
			// the previous text.
			switch (carList.GetComponent<CarList> ().GetPrefsA ()) {

			case 0:
				price.GetComponent<Text> ().text = "50";
				break;

			case 5:
				price.GetComponent<Text> ().text = "100";
				break;

			case 10:
				price.GetComponent<Text> ().text = "300";
				break;

			case 15:
				price.GetComponent<Text> ().text = "500";
				break;

			}
		}

	}

	void OnDisable() {
		PlayerPrefs.SetInt ("carName", prevIndex);
	}

	void Button () {
		if (isClickWaiting) {
			GameObject click = GameObject.Find ("Click");
			click.GetComponent<AudioSource> ().Play ();

			Application.LoadLevel ("Shop");
		}
	}
}
