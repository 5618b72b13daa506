/*
 * Shows the ads object on the first start in a run that finds ads allowed, after which the shared
 * flag stops further checks. Saved settings turning ads off hide it, and with neither key saved,
 * defaults are written first.
 */
using System;
using UnityEngine;

public class CheckCars : MonoBehaviour {

	public GameObject ads;

	// Use this for initialization
	void Start () {
		if (Cars.Int.ads) {
			if (PlayerPrefs.HasKey ("ads") || PlayerPrefs.HasKey("adsoff")) {
				if (PlayerPrefs.GetString ("ads").Equals ("off") || PlayerPrefs.GetString("adsoff").Equals("on")) {
					ads.SetActive (false);
				} else {
					ads.SetActive(true);
					Cars.Int.ads = false;
				}
			} else {
				PlayerPrefs.SetString("ads", "on");
				PlayerPrefs.SetString("adsoff", "off");
				Cars.Int.ads = false;
				ads.SetActive(true);
			}
		}
	}
}
