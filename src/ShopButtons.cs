/*
 * Drives one shop button, choosing all of its behaviour from the name of the GameObject it sits
 * on. Start reads car ownership from decimal digits packed into the PlayerPrefs integers "cars",
 * "five", "ten" and "fifth". A button whose digit is 1 is tinted green and gets no click handler;
 * every other button gets onClick. onClick plays the click sound, then does one of these: loads
 * the main scene, trades "scoin" for "gear" or "gcoin" for "scoin", buys a car with "gcoin"
 * (calling CarList.AddCar and setting that car's digit), or asks AndroidInAppPurchaseManager for a
 * store purchase once GPaymnetManagerExample.isInited is true.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopButtons : MonoBehaviour {
	/// <summary>
	/// The AudioSource on this object is played at the start of every click, before the name is
	/// matched, so names that match no case still make a sound.
	/// </summary>
	public GameObject click;
	/// <summary>
	/// Found by the "carList" tag in Start. Only the car purchase cases use it, through its CarList
	/// component, so such an object must be in the scene before a car button is clicked.
	/// </summary>
	private GameObject carList;

	// Use this for initialization
	void Start() {
		var btn = gameObject.GetComponent<Button>();
		// Stays true unless the switch below finds this button's car owned. Names the switch does
		// not list, such as home or the Gear and Gold buttons, keep it true and get a listener.
		var ok = true;
		carList = GameObject.FindGameObjectWithTag("carList");
		// Each car group packs ownership into one PlayerPrefs int, one decimal digit per button:
		// button (n) reads the digit at 10^(n-1), isolated by integer division then % 10. A
		// missing key reads as 0, so nothing counts as owned. Example: with "cars" = 101, (1)
		// reads 101 % 10 = 1, (2) reads 101 / 10 % 10 = 0 and (3) reads 101 / 100 % 10 = 1.
		switch (gameObject.name) {
			case "Car50 (1)":
				if (PlayerPrefs.GetInt("cars") % 10 == 1)
					ok = false;
				break;
			case "Car50 (2)":
				if (PlayerPrefs.GetInt("cars") / 10 % 10 == 1)
					ok = false;
				break;
			case "Car50 (3)":
				if (PlayerPrefs.GetInt("cars") / 100 % 10 == 1)
					ok = false;
				break;
			case "Car50 (4)":
				if (PlayerPrefs.GetInt("cars") / 1000 % 10 == 1)
					ok = false;
				break;
			case "Car50 (5)":
				if (PlayerPrefs.GetInt("cars") / 10000 % 10 == 1)
					ok = false;
				break;
			// Car100 buttons use the "five" key with the same digit layout.
			case "Car100 (1)":
				if (PlayerPrefs.GetInt("five") % 10 == 1)
					ok = false;
				break;
			case "Car100 (2)":
				if (PlayerPrefs.GetInt("five") / 10 % 10 == 1)
					ok = false;
				break;
			case "Car100 (3)":
				if (PlayerPrefs.GetInt("five") / 100 % 10 == 1)
					ok = false;
				break;
			case "Car100 (4)":
				if (PlayerPrefs.GetInt("five") / 1000 % 10 == 1)
					ok = false;
				break;
			case "Car100 (5)":
				if (PlayerPrefs.GetInt("five") / 10000 % 10 == 1)
					ok = false;
				break;
			// Car300 buttons use the "ten" key with the same layout.
			case "Car300 (1)":
				if (PlayerPrefs.GetInt("ten") % 10 == 1)
					ok = false;
				break;
			case "Car300 (2)":
				if (PlayerPrefs.GetInt("ten") / 10 % 10 == 1)
					ok = false;
				break;
			case "Car300 (3)":
				if (PlayerPrefs.GetInt("ten") / 100 % 10 == 1)
					ok = false;
				break;
			case "Car300 (4)":
				if (PlayerPrefs.GetInt("ten") / 1000 % 10 == 1)
					ok = false;
				break;
			case "Car300 (5)":
				if (PlayerPrefs.GetInt("ten") / 10000 % 10 == 1)
					ok = false;
				break;
			// Car500 buttons use the "fifth" key, and only its first two digits are checked here.
			case "Car500 (1)":
				if (PlayerPrefs.GetInt("fifth") % 10 == 1)
					ok = false;
				break;
			case "Car500 (2)":
				if (PlayerPrefs.GetInt("fifth") / 10 % 10 == 1)
					ok = false;
				break;
		}

		// An owned car's button gets no listener, so clicks on it do nothing. Its image turns pure
		// green (r 0, g 1, b 0) to mark it as bought.
		if (ok == true)
			btn.onClick.AddListener(onClick);
		else
			gameObject.GetComponent<Button>().image.color = new Color(0, 1, 0);
	}

	/// <summary>
	/// This is the click handler registered in Start. It switches on the same GameObject name, so
	/// renaming a button in the scene changes or removes its behaviour.
	/// </summary>
	void onClick() {
		click.GetComponent<AudioSource>().Play();
		switch (gameObject.name) {
			// Application.LoadLevel switches to the scene named "main", replacing this one.
			case "home":
				Application.LoadLevel("main");
				break;
			// Gear packs are paid in "scoin": 100 buys 5, 150 buys 10 and 300 buys 50. A missing
			// "scoin" key and a short balance show the same error. The balance is compared with
			// the price before the subtraction, so this path never takes it below zero.
			case "Gear5":
				if (PlayerPrefs.HasKey("scoin")) {
					if (PlayerPrefs.GetInt("scoin") >= 100) {
						PlayerPrefs.SetInt("scoin", PlayerPrefs.GetInt("scoin") - 100);
						// A missing "gear" key reads as 0, so the first pack sets it to exactly
						// the pack size.
						PlayerPrefs.SetInt("gear", PlayerPrefs.GetInt("gear") + 5);
					}
					else
						AndroidMessage.Create("Error", "Not enogh money");
				}
				else
					AndroidMessage.Create("Error", "Not enogh money");
				break;
			case "Gear10":
				if (PlayerPrefs.HasKey("scoin")) {
					if (PlayerPrefs.GetInt("scoin") >= 150) {
						PlayerPrefs.SetInt("scoin", PlayerPrefs.GetInt("scoin") - 150);
						PlayerPrefs.SetInt("gear", PlayerPrefs.GetInt("gear") + 10);
					}
					else
						AndroidMessage.Create("Error", "Not enogh money");
				}
				else
					AndroidMessage.Create("Error", "Not enogh money");
				break;
			case "Gear50":
				if (PlayerPrefs.HasKey("scoin")) {
					if (PlayerPrefs.GetInt("scoin") >= 300) {
						PlayerPrefs.SetInt("scoin", PlayerPrefs.GetInt("scoin") - 300);
						PlayerPrefs.SetInt("gear", PlayerPrefs.GetInt("gear") + 50);
					}
					else
						AndroidMessage.Create("Error", "Not enogh money");
				}
				else
					AndroidMessage.Create("Error", "Not enogh money");
				break;
			// Exchanges 1 "gcoin" for 100 "scoin". A missing "scoin" key reads as 0, so the first
			// exchange leaves it at 100.
			case "Silver100":
				if (PlayerPrefs.HasKey("gcoin")) {
					if (PlayerPrefs.GetInt("gcoin") >= 1) {
						PlayerPrefs.SetInt("scoin", PlayerPrefs.GetInt("scoin") + 100);
						PlayerPrefs.SetInt("gcoin", PlayerPrefs.GetInt("gcoin") - 1);
					}
					else
						AndroidMessage.Create("Error", "Not enogh money");
				}
				else
					AndroidMessage.Create("Error", "Not enogh money");
				break;
			// Every Car case follows the same steps: check the "gcoin" key and balance, deduct the
			// price, call AddCar, then add this button's digit weight to its group key so the next
			// Start marks the car owned. Car50 passes 1 and the button number minus one (0 to 4)
			// to AddCar. Car100, Car300 and Car500 pass 2, 3 and 4 with the same second argument.
			case "Car50 (1)":
				if (PlayerPrefs.HasKey("gcoin")) {
					if (PlayerPrefs.GetInt("gcoin") >= 50) {
						PlayerPrefs.SetInt("gcoin", PlayerPrefs.GetInt("gcoin") - 50);
						carList.GetComponent<CarList>().AddCar(1, 0);
						// The weight is 1, 10, 100, 1000 or 10000 for buttons (1) to (5). With no
						// key, the value is set to the weight alone, which equals adding it to 0.
						// Example: with "cars" = 1, buying Car50 (3) adds 100 and gives 101.
						if (PlayerPrefs.HasKey("cars"))
							PlayerPrefs.SetInt("cars", PlayerPrefs.GetInt("cars") + 1);
						else
							PlayerPrefs.SetInt("cars", 1);
					}
					else
						AndroidMessage.Create("Error", "Not enogh money");
				}
				else
					AndroidMessage.Create("Error", "Not enogh money");
				break;
			case "Car50 (2)":
				if (PlayerPrefs.HasKey("gcoin")) {
					if (PlayerPrefs.GetInt("gcoin") >= 50) {
						PlayerPrefs.SetInt("gcoin", PlayerPrefs.GetInt("gcoin") - 50);
						carList.GetComponent<CarList>().AddCar(1, 1);
						if (PlayerPrefs.HasKey("cars"))
							PlayerPrefs.SetInt("cars", PlayerPrefs.GetInt("cars") + 10);
						else
							PlayerPrefs.SetInt("cars", 10);
					}
					else
						AndroidMessage.Create("Error", "Not enogh money");
				}
				else
					AndroidMessage.Create("Error", "Not enogh money");
				break;
			case "Car50 (3)":
				if (PlayerPrefs.HasKey("gcoin")) {
					if (PlayerPrefs.GetInt("gcoin") >= 50) {
						PlayerPrefs.SetInt("gcoin", PlayerPrefs.GetInt("gcoin") - 50);
						carList.GetComponent<CarList>().AddCar(1, 2);
						if (PlayerPrefs.HasKey("cars"))
							PlayerPrefs.SetInt("cars", PlayerPrefs.GetInt("cars") + 100);
						else
							PlayerPrefs.SetInt("cars", 100);
					}
					else
						AndroidMessage.Create("Error", "Not enogh money");
				}
				else
					AndroidMessage.Create("Error", "Not enogh money");
				break;
			case "Car50 (4)":
				if (PlayerPrefs.HasKey("gcoin")) {
					if (PlayerPrefs.GetInt("gcoin") >= 50) {
						PlayerPrefs.SetInt("gcoin", PlayerPrefs.GetInt("gcoin") - 50);
						carList.GetComponent<CarList>().AddCar(1, 3);
						if (PlayerPrefs.HasKey("cars"))
							PlayerPrefs.SetInt("cars", PlayerPrefs.GetInt("cars") + 1000);
						else
							PlayerPrefs.SetInt("cars", 1000);
					}
					else
						AndroidMessage.Create("Error", "Not enogh money");
				}
				else
					AndroidMessage.Create("Error", "Not enogh money");
				break;
			case "Car50 (5)":
				if (PlayerPrefs.HasKey("gcoin")) {
					if (PlayerPrefs.GetInt("gcoin") >= 50) {
						PlayerPrefs.SetInt("gcoin", PlayerPrefs.GetInt("gcoin") - 50);
						carList.GetComponent<CarList>().AddCar(1, 4);
						if (PlayerPrefs.HasKey("cars"))
							PlayerPrefs.SetInt("cars", PlayerPrefs.GetInt("cars") + 10000);
						else
							PlayerPrefs.SetInt("cars", 10000);
					}
					else
						AndroidMessage.Create("Error", "Not enogh money");
				}
				else
					AndroidMessage.Create("Error", "Not enogh money");
				break;
			// Car100 costs 100 "gcoin" and records ownership in "five".
			case "Car100 (1)":
				if (PlayerPrefs.HasKey("gcoin")) {
					if (PlayerPrefs.GetInt("gcoin") >= 100) {
						PlayerPrefs.SetInt("gcoin", PlayerPrefs.GetInt("gcoin") - 100);
						carList.GetComponent<CarList>().AddCar(2, 0);
						if (PlayerPrefs.HasKey("five"))
							PlayerPrefs.SetInt("five", PlayerPrefs.GetInt("five") + 1);
						else
							PlayerPrefs.SetInt("five", 1);
					}
					else
						AndroidMessage.Create("Error", "Not enogh money");
				}
				else
					AndroidMessage.Create("Error", "Not enogh money");
				break;
			case "Car100 (2)":
				if (PlayerPrefs.HasKey("gcoin")) {
					if (PlayerPrefs.GetInt("gcoin") >= 100) {
						PlayerPrefs.SetInt("gcoin", PlayerPrefs.GetInt("gcoin") - 100);
						carList.GetComponent<CarList>().AddCar(2, 1);
						if (PlayerPrefs.HasKey("five"))
							PlayerPrefs.SetInt("five", PlayerPrefs.GetInt("five") + 10);
						else
							PlayerPrefs.SetInt("five", 10);
					}
					else
						AndroidMessage.Create("Error", "Not enogh money");
				}
				else
					AndroidMessage.Create("Error", "Not enogh money");
				break;
			case "Car100 (3)":
				if (PlayerPrefs.HasKey("gcoin")) {
					if (PlayerPrefs.GetInt("gcoin") >= 100) {
						PlayerPrefs.SetInt("gcoin", PlayerPrefs.GetInt("gcoin") - 100);
						carList.GetComponent<CarList>().AddCar(2, 2);
						if (PlayerPrefs.HasKey("five"))
							PlayerPrefs.SetInt("five", PlayerPrefs.GetInt("five") + 100);
						else
							PlayerPrefs.SetInt("five", 100);
					}
					else
						AndroidMessage.Create("Error", "Not enogh money");
				}
				else
					AndroidMessage.Create("Error", "Not enogh money");
				break;
			case "Car100 (4)":
				if (PlayerPrefs.HasKey("gcoin")) {
					if (PlayerPrefs.GetInt("gcoin") >= 100) {
						PlayerPrefs.SetInt("gcoin", PlayerPrefs.GetInt("gcoin") - 100);
						carList.GetComponent<CarList>().AddCar(2, 3);
						if (PlayerPrefs.HasKey("five"))
							PlayerPrefs.SetInt("five", PlayerPrefs.GetInt("five") + 1000);
						else
							PlayerPrefs.SetInt("five", 1000);
					}
					else
						AndroidMessage.Create("Error", "Not enogh money");
				}
				else
					AndroidMessage.Create("Error", "Not enogh money");
				break;
			case "Car100 (5)":
				if (PlayerPrefs.HasKey("gcoin")) {
					if (PlayerPrefs.GetInt("gcoin") >= 100) {
						PlayerPrefs.SetInt("gcoin", PlayerPrefs.GetInt("gcoin") - 100);
						carList.GetComponent<CarList>().AddCar(2, 4);
						if (PlayerPrefs.HasKey("five"))
							PlayerPrefs.SetInt("five", PlayerPrefs.GetInt("five") + 10000);
						else
							PlayerPrefs.SetInt("five", 10000);
					}
					else
						AndroidMessage.Create("Error", "Not enogh money");
				}
				else
					AndroidMessage.Create("Error", "Not enogh money");
				break;
			// Car300 costs 300 "gcoin" and records ownership in "ten".
			case "Car300 (1)":
				if (PlayerPrefs.HasKey("gcoin")) {
					if (PlayerPrefs.GetInt("gcoin") >= 300) {
						PlayerPrefs.SetInt("gcoin", PlayerPrefs.GetInt("gcoin") - 300);
						carList.GetComponent<CarList>().AddCar(3, 0);
						if (PlayerPrefs.HasKey("ten"))
							PlayerPrefs.SetInt("ten", PlayerPrefs.GetInt("ten") + 1);
						else
							PlayerPrefs.SetInt("ten", 1);
					}
					else
						AndroidMessage.Create("Error", "Not enogh money");
				}
				else
					AndroidMessage.Create("Error", "Not enogh money");
				break;
			case "Car300 (2)":
				if (PlayerPrefs.HasKey("gcoin")) {
					if (PlayerPrefs.GetInt("gcoin") >= 300) {
						PlayerPrefs.SetInt("gcoin", PlayerPrefs.GetInt("gcoin") - 300);
						carList.GetComponent<CarList>().AddCar(3, 1);
						if (PlayerPrefs.HasKey("ten"))
							PlayerPrefs.SetInt("ten", PlayerPrefs.GetInt("ten") + 10);
						else
							PlayerPrefs.SetInt("ten", 10);
					}
					else
						AndroidMessage.Create("Error", "Not enogh money");
				}
				else
					AndroidMessage.Create("Error", "Not enogh money");
				break;
			case "Car300 (3)":
				if (PlayerPrefs.HasKey("gcoin")) {
					if (PlayerPrefs.GetInt("gcoin") >= 300) {
						PlayerPrefs.SetInt("gcoin", PlayerPrefs.GetInt("gcoin") - 300);
						carList.GetComponent<CarList>().AddCar(3, 2);
						if (PlayerPrefs.HasKey("ten"))
							PlayerPrefs.SetInt("ten", PlayerPrefs.GetInt("ten") + 100);
						else
							PlayerPrefs.SetInt("ten", 100);
					}
					else
						AndroidMessage.Create("Error", "Not enogh money");
				}
				else
					AndroidMessage.Create("Error", "Not enogh money");
				break;
			case "Car300 (4)":
				if (PlayerPrefs.HasKey("gcoin")) {
					if (PlayerPrefs.GetInt("gcoin") >= 300) {
						PlayerPrefs.SetInt("gcoin", PlayerPrefs.GetInt("gcoin") - 300);
						carList.GetComponent<CarList>().AddCar(3, 3);
						if (PlayerPrefs.HasKey("ten"))
							PlayerPrefs.SetInt("ten", PlayerPrefs.GetInt("ten") + 1000);
						else
							PlayerPrefs.SetInt("ten", 1000);
					}
					else
						AndroidMessage.Create("Error", "Not enogh money");
				}
				else
					AndroidMessage.Create("Error", "Not enogh money");
				break;
			case "Car300 (5)":
				if (PlayerPrefs.HasKey("gcoin")) {
					if (PlayerPrefs.GetInt("gcoin") >= 300) {
						PlayerPrefs.SetInt("gcoin", PlayerPrefs.GetInt("gcoin") - 300);
						carList.GetComponent<CarList>().AddCar(3, 4);
						if (PlayerPrefs.HasKey("ten"))
							PlayerPrefs.SetInt("ten", PlayerPrefs.GetInt("ten") + 10000);
						else
							PlayerPrefs.SetInt("ten", 10000);
					}
					else
						AndroidMessage.Create("Error", "Not enogh money");
				}
				else
					AndroidMessage.Create("Error", "Not enogh money");
				break;
			// Car500 costs 500 "gcoin" and records ownership in "fifth"; only slots (1) and (2)
			// are handled.
			case "Car500 (1)":
				if (PlayerPrefs.HasKey("gcoin")) {
					if (PlayerPrefs.GetInt("gcoin") >= 500) {
						PlayerPrefs.SetInt("gcoin", PlayerPrefs.GetInt("gcoin") - 500);
						carList.GetComponent<CarList>().AddCar(4, 0);
						if (PlayerPrefs.HasKey("fifth"))
							PlayerPrefs.SetInt("fifth", PlayerPrefs.GetInt("fifth") + 1);
						else
							PlayerPrefs.SetInt("fifth", 1);
					}
					else
						AndroidMessage.Create("Error", "Not enogh money");
				}
				else
					AndroidMessage.Create("Error", "Not enogh money");
				break;
			case "Car500 (2)":
				if (PlayerPrefs.HasKey("gcoin")) {
					if (PlayerPrefs.GetInt("gcoin") >= 500) {
						PlayerPrefs.SetInt("gcoin", PlayerPrefs.GetInt("gcoin") - 500);
						carList.GetComponent<CarList>().AddCar(4, 1);
						if (PlayerPrefs.HasKey("fifth"))
							PlayerPrefs.SetInt("fifth", PlayerPrefs.GetInt("fifth") + 10);
						else
							PlayerPrefs.SetInt("fifth", 10);
					}
					else
						AndroidMessage.Create("Error", "Not enogh money");
				}
				else
					AndroidMessage.Create("Error", "Not enogh money");
				break;
			// The Gold and AntiAds buttons start a store purchase by product id and credit nothing
			// here. The request is made only when GPaymnetManagerExample.isInited is true;
			// otherwise an error dialog is shown.
			case "Gold5":
				if (GPaymnetManagerExample.isInited == true) {
					AndroidInAppPurchaseManager.Client.Purchase("gold5");
				}
				else
					AndroidMessage.Create("Error", "PaymnetManager not yet inited");
				break;
			case "Gold50":
				if (GPaymnetManagerExample.isInited == true) {
					AndroidInAppPurchaseManager.Client.Purchase("gold50");
				}
				else
					AndroidMessage.Create("Error", "PaymnetManager not yet inited");
				break;

			case "Gold100":
				if (GPaymnetManagerExample.isInited == true) {
					AndroidInAppPurchaseManager.Client.Purchase("gold100");
				}
				else
					AndroidMessage.Create("Error", "PaymnetManager not yet inited");
				break;
			case "Gold500":
				if (GPaymnetManagerExample.isInited == true) {
					AndroidInAppPurchaseManager.Client.Purchase("gold500");
				}
				else
					AndroidMessage.Create("Error", "PaymnetManager not yet inited");
				break;
			// AntiAds and AntiAds2 use the same guarded purchase with the ids "adsm" and "adsf".
			case "AntiAds":
				if (GPaymnetManagerExample.isInited == true) {
					AndroidInAppPurchaseManager.Client.Purchase("adsm");
				}
				else
					AndroidMessage.Create("Error", "PaymnetManager not yet inited");
				break;
			case "AntiAds2":
				if (GPaymnetManagerExample.isInited == true) {
					AndroidInAppPurchaseManager.Client.Purchase("adsf");
				}
				else
					AndroidMessage.Create("Error", "PaymnetManager not yet inited");
				break;
		}
	}

}
