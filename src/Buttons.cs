/*
 * Sprite buttons for the game scenes: pressing shows the yellow sprite and releasing restores red.
 * A completed click acts on the object's name, either loading a scene or flagging the car to
 * steer.
 */
using System;
using UnityEngine;

public class Buttons : MonoBehaviour {

	public Sprite col_red, col_yellow;

	private GameObject car, click, road;

	private float score;

	void OnMouseDown() {

		GetComponent<SpriteRenderer> ().sprite = col_yellow;

	}

	void OnMouseUp() {

		GetComponent<SpriteRenderer> ().sprite = col_red;

	}

	/// <summary>
	/// Unity calls this only when the mouse is released over the same collider it was pressed on.
	/// </summary>
	void OnMouseUpAsButton() {

		switch (gameObject.name) {

		case "Play":
			Application.LoadLevel ("game 3");
			break;
		case "repair":
			road = GameObject.Find("road");
			// Reads the score and writes the same value back before reloading "game 3".
			score = road.GetComponent<NewRoadCntl>().score;
			road.GetComponent<NewRoadCntl>().score = score;
			Application.LoadLevel("game 3");
			break;
		case "back":
			Application.LoadLevel ("main");
			break;
		case "restart":
			Application.LoadLevel ("game 3");
			break;
		case "r":
			car = GameObject.Find ("car");
			car.GetComponent<NewCarcntl>().right = true;
			// A missing "sound" key counts as on, so the click plays before any setting is saved.
			if (!PlayerPrefs.HasKey("sound") || PlayerPrefs.GetString ("sound").Equals("on")) {
				click = GameObject.Find ("click");
				click.GetComponent<AudioSource> ().Play ();
			}
			break;
		case "l":
			car = GameObject.Find ("car");
			car.GetComponent<NewCarcntl>().left = true;
			if (!PlayerPrefs.HasKey("sound") || PlayerPrefs.GetString ("sound").Equals("on")) {
				click = GameObject.Find ("click");
				click.GetComponent<AudioSource> ().Play ();
			}
			break;
		}
	}
}
