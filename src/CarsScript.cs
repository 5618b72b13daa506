/*
 * Cars holds one shared ads flag for the run. CarsScript is a car entry of sprite, price tier and
 * position number, and Eql compares only the number.
 */
using UnityEngine;

public class Cars {

	public bool ads = true;
	
	public static Cars Int = new Cars();
}

public class CarsScript {

	public Sprite _img { get; set;}
	public int _prefs { get; set;}
	public int _num { get; set;}

	public CarsScript(Sprite img, int prefs, int num) {
		this._img = img;
		this._prefs = prefs;
		this._num = num;
	}

	public Sprite getImg() {
		return this._img;
	}

	public int getPrefs() {
		return this._prefs;
	}

	public bool Eql(CarsScript a) {
		if (a._num == this._num) {
			return true;
		}

		return false;
	}
}
