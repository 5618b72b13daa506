/*
 * Builds the car catalogue shared across scenes. garageList holds every car in order with its
 * price tier and position, and carsList holds only the owned ones, read from digit flags in
 * PlayerPrefs. Only the first object tagged "carList" survives scene loads; later copies destroy
 * themselves.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class CarList : MonoBehaviour {

	public Sprite[] standartCars, carsdef, fivecars, tencars, fifthteencars;

	public int curIndex, curPrefs;

	public List<CarsScript> carsList;

	public List<CarsScript> garageList;

	// Use this for initialization
	void Start () {
		if (GameObject.FindGameObjectsWithTag ("carList").Length == 1) {
			DontDestroyOnLoad (gameObject);
			CreateList ();
		} else {
			Destroy (gameObject);
		}
	}



	void CreateList() {

		// Each key stores one decimal digit per car of its tier, lowest digit first; a nonzero
		// digit means owned.
		int odine = PlayerPrefs.GetInt("cars"), five = PlayerPrefs.GetInt("five"),
		ten = PlayerPrefs.GetInt ("ten"), fifthteen = PlayerPrefs.GetInt ("fifth");

		int num = 0;

		garageList = new List<CarsScript> ();

		for (int i = 0; i < standartCars.Length; i++) {
			garageList.Add(new CarsScript (standartCars [i], 0, num));
			num++;
		}

		for (int j = 0; j < carsdef.Length; j++) {
			garageList.Add(new CarsScript (carsdef [j], 0, num));
			num++;
		}

		for (int i = 0; i < fivecars.Length; i++) {
			garageList.Add(new CarsScript (fivecars [i], 5, num));
			num++;
		}

		for (int i = 0; i < tencars.Length; i++) {
			garageList.Add(new CarsScript (tencars [i], 10, num));
			num++;
		}

		for (int i = 0; i < fifthteencars.Length; i++) {
			garageList.Add(new CarsScript (fifthteencars [i], 15, num));
			num++;
		}

		curIndex = PlayerPrefs.HasKey ("carName") ? PlayerPrefs.GetInt("carName") : 0;

		carsList = new List<CarsScript> ();

		num = 0;

		for (int i = 0; i < standartCars.Length; i++) {
			carsList.Add(new CarsScript (standartCars [i], 0, num));
			num++;
		}

		for (int i = 0; i < carsdef.Length; i++) {
			// num advances for every car, owned or not, so owned cars keep their garage position:
			// "five" = 101 adds fivecars[0] and fivecars[2] and skips fivecars[1].
			if (odine % 10 != 0) {
				carsList.Add(new CarsScript (carsdef [i], 0, num));
			}
			num++;
			odine /= 10;
		}

		for (int i = 0; i < fivecars.Length; i++) {
			if (five % 10 != 0) {
				carsList.Add (new CarsScript (fivecars [i], 5, num));
			}
			num++;
			five /= 10;
		}

		for (int i = 0; i < tencars.Length; i++) {
			if (ten % 10 != 0) {
				carsList.Add(new CarsScript (tencars [i], 10, num));
			}
			num++;
			ten /= 10;
		}

		for (int i = 0; i < fifthteencars.Length; i++) {
			if (fifthteen % 10 != 0) {
				carsList.Add(new CarsScript (fifthteencars [i], 15, num));
			}
			num++;
			fifthteen /= 10;
		}
	}

	public void AddCar(int arrayIndex, int index) {

		int cInd = 0;

		switch (arrayIndex) {
		case 1:
			// The stored number is 5, 10, 15 or 20 (for arrayIndex 1 to 4) plus index, e.g.
			// arrayIndex 2 and index 3 give 13. IsUnlocked matches it only where that sum equals
			// the car's garageList position.
			cInd = 5 + index;
			carsList.Add(new CarsScript (carsdef [index], 0, cInd));
			break;
		case 2:
			cInd = 10 + index;
			carsList.Add(new CarsScript (fivecars [index], 5, cInd));
			break;
		case 3:
			cInd = 15 + index;
			carsList.Add(new CarsScript (tencars [index], 10, cInd));
			break;
		case 4:
			cInd = 20 + index;
			carsList.Add(new CarsScript (fifthteencars [index], 15, cInd));
			break;
		default: 
			break;
		}

	}

	/// <summary>
	/// carsList keeps only owned cars, so its positions can differ from garageList's; curIndex is
	/// used here directly as a position in it.
	/// </summary>
	public Sprite GetSprite() {
		CarsScript c = carsList [curIndex];
		return c.getImg ();
	}

	public int GetPrefs() {
		
		CarsScript c = carsList [curIndex];

		return c.getPrefs ();
	}

	public Sprite GetSpriteA() {
		
		CarsScript c = garageList [curIndex];

		return c.getImg ();
	}

	public int GetPrefsA() {
		
		CarsScript c = garageList [curIndex];

		return c.getPrefs ();
	}

	/// <summary>
	/// A car counts as unlocked when any owned entry has the same position number, compared through
	/// Eql.
	/// </summary>
	public bool IsUnlocked() {

		CarsScript a = garageList[curIndex];

		foreach (CarsScript b in carsList) {
			if (a.Eql (b))
			{
				return true;
			}
		}

		return false;
	}
}
