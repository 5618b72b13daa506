/*
 * Runs the player's car in the game scene. Each frame it advances the clock and, once objIsVisible
 * is set, shows a turn timer chosen by numOfDanger. The right or left flag answers it: a match
 * hides the timer, cuts the clock, scores and animates, and a mismatch loses. Playerlose then
 * saves the best score under normal or tournament keys and shows that panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarControl : MonoBehaviour {

	public int numOfDanger;

	public bool objIsVisible, allOk, povL, povR;

	public GameObject rTim, lTim;

	public int score;

	public float speed, manevr, result;

	public bool lose, right, left;

	public Text scoreTxt;

	private float time;

	private bool  luz, up, move, justLose ;

	public GameObject pLost;

	public GameObject pTourLost;

	public Sprite[] cars;

	public Text timeField;

	void Start () {
		lose = false;
		right = false;
		left = false;
		objIsVisible = false;
		luz = false;
		up = true;
		move = false;
		justLose = true;

		time = 0;

		pLost.SetActive (false);
		pTourLost.SetActive (false);
		// Score carries over from "curScore", and the sprite comes from cars at the saved
		// "carName" index.
		score = PlayerPrefs.GetInt ("curScore");
		GetComponent<Image> ().sprite = cars [PlayerPrefs.GetInt ("carName")];
	}

	void Update () {


		
		// After a loss Playerlose runs every frame to keep the crash animation moving; justLose
		// limits saving and the panel to the first call.
		if (lose) {
			Playerlose ();
		

		

			return;

		} else {

			// Whole minutes and seconds, unpadded: time 125.7 shows "2.5".
			timeField.text = ((int)time / 60).ToString () + "." +  ((int)time %60).ToString ();
			time += Time.deltaTime;

			// Danger 2 shows the right timer answered by right, 3 the left timer answered by left.
			// Codes 1 and 0 show the left or right timer with luz set, answered by the opposite
			// side.
			if (objIsVisible && numOfDanger == 2) {
				rTim.SetActive (true);
				rTim.GetComponent<TimerControl> ().r = true;
				objIsVisible = false;
				allOk = false;
				povR = povL = false;
				move = false;


			} else if (objIsVisible && numOfDanger == 3) {
				lTim.SetActive (true);
				lTim.GetComponent<TimerControl> ().l = true;
				objIsVisible = false;
				allOk = false;
				povR = povL = false;
				move = false;

			} else if (objIsVisible && numOfDanger == 1) {
				lTim.SetActive (true);
				objIsVisible = false;
				lTim.GetComponent<TimerControl> ().r = true;
				luz = true;
				allOk = false;
				povR = povL = false;
				move = false;

			} else if (objIsVisible && numOfDanger == 0) {
				rTim.SetActive (true);
				rTim.GetComponent<TimerControl> ().l = true;
				objIsVisible = false;
				luz = true;
				allOk = false;
				povR = povL = false;
				move = false;
			}



			if (right) {
				if (luz && lTim.active) {
					// The timer's remaining amount over 100 comes off the clock, so 40 left takes
					// 0.4 seconds. The timer is then refilled to 100.
					time -= lTim.GetComponent<TimerControl> ().currentAmount / 100;
					lTim.GetComponent<TimerControl> ().currentAmount = 100f;
					lTim.SetActive (false);
					luz = false;
					ScriptForLuzR ();
				} else if (rTim.active && !luz) {
					time -= rTim.GetComponent<TimerControl> ().currentAmount / 100;
					rTim.GetComponent<TimerControl> ().currentAmount = 100f;
					rTim.SetActive (false);
					ScriptPovorotR ();
				} else {
					Playerlose ();
				}


				if (!lose) {
					right = false;
					score++;
					allOk = true;
				}
			} else if (left) {
				if (luz && rTim.active) {
					time -= rTim.GetComponent<TimerControl> ().currentAmount / 100;
					rTim.GetComponent<TimerControl> ().currentAmount = 100f;
					rTim.SetActive (false);
					luz = false;
					ScriptForLuzL ();
				} else if (lTim.active && !luz) {
					time -= lTim.GetComponent<TimerControl> ().currentAmount / 100;
					lTim.GetComponent<TimerControl> ().currentAmount = 100f;
					lTim.SetActive (false);
					ScriptPovorotL ();
				} else {
					Playerlose ();
				}

				if (!lose) {
					left = false;
					score++;
					allOk = true;
				}
			}

			// With no side move running, the car returns toward x = 0 by manevr per frame and
			// straightens by half a degree per frame.
			if (!move) {
				transform.position = Vector3.MoveTowards (transform.position, new Vector3 (0f, transform.position.y, transform.position.z), manevr);
				transform.rotation = Quaternion.RotateTowards (transform.rotation, Quaternion.identity, 0.5f);
			}

			scoreTxt.text = score.ToString ();


			// About one frame in 50 the scale steps by 0.01, alternating up and down, so it
			// wobbles between two sizes.
			if (UnityEngine.Random.Range (0, 50) == 0) {
				if (up) {
					transform.localScale += new Vector3 (0.01f, 0.01f, 0f);
					up = !up;
				} else {
					transform.localScale -= new Vector3 (0.01f, 0.01f, 0f);
					up = !up;
				}
			}

		}
	}


	void Playerlose() {
		lose = true;
		if (justLose) {
			// The tournament flag shared through GoldCoinCounter picks which best-score and time
			// keys are saved and which lost panel opens.
			if (!GoldCoinCounter.Inst.tournament) {
				if (PlayerPrefs.GetInt ("maxscore") < score) {
					PlayerPrefs.SetInt ("maxscore", score);
					PlayerPrefs.SetInt ("timemaxscore", (int)time);
				}

				pLost.SetActive (true);
				pLost.GetComponent<PanelLost> ().curScore = score;
			} else {
				if (PlayerPrefs.GetInt ("tourscore") < score) {
					PlayerPrefs.SetInt ("tourscore", score);
					PlayerPrefs.SetInt ("timemaxtourscore", (int)time);
				}

				pTourLost.SetActive (true);
				pTourLost.GetComponent<PTourLost> ().curScore = score;
			}
			justLose = false;
		}




		// After a luz timer the car spins toward 137 degrees. Otherwise it tilts to -30 with the
		// left timer active and 30 without. Either way it slides toward y = 3.
		if (luz) {
			transform.rotation = Quaternion.RotateTowards (transform.rotation, Quaternion.Euler (transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 137f), 0.5f);
			transform.position = Vector3.MoveTowards (transform.position, new Vector3 (transform.position.x, 3f, transform.position.z), manevr / 2f);
		} else {
			if (lTim.active) {
				transform.rotation = Quaternion.RotateTowards (transform.rotation, Quaternion.Euler (transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, -30), 0.5f);
			} else {
				transform.rotation = Quaternion.RotateTowards (transform.rotation, Quaternion.Euler (transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 30), 0.5f);
			}

			transform.position = Vector3.MoveTowards (transform.position, new Vector3 (transform.position.x, 3f, transform.position.z), manevr / 2f);

		}

	}

	void ScriptPovorotL() {
		transform.rotation = Quaternion.RotateTowards (transform.rotation, Quaternion.Euler (transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 20), 0.5f);
		povL = true;
	}

	void ScriptForLuzL() {
		if (transform.position.x > -1.1f) {
			transform.rotation = Quaternion.RotateTowards (transform.rotation, Quaternion.Euler (transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 45f), 0.5f);
			transform.position = Vector3.MoveTowards (transform.position, new Vector3 (-1.1f, transform.position.y, transform.position.z), manevr / 2f);
			move = true;
			// Reschedules itself after about one frame until x reaches -1.1; move stays true
			// meanwhile so Update's recentring doesn't pull back.
			Invoke ("ScriptForLuzL", Time.deltaTime);
		} else {
			move = false;
		}

	}

	void ScriptForLuzR() {
		if (transform.position.x < 1.1f) {
			transform.rotation = Quaternion.RotateTowards (transform.rotation, Quaternion.Euler (transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, -45f), 0.5f);
			transform.position = Vector3.MoveTowards (transform.position, new Vector3 (1.1f, transform.position.y, transform.position.z), manevr / 2f);
			move = true;
			Invoke ("ScriptForLuzR", Time.deltaTime);
		} else {
			move = false;
		}

	}

	void ScriptPovorotR() {
		povR = true;
		transform.rotation = Quaternion.RotateTowards (transform.rotation, Quaternion.Euler (transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, -20f), 0.5f);
	}

	/// <summary>
	/// Pausing abandons a tournament and returns to the main scene; in a normal run it counts as a
	/// loss.
	/// </summary>
	void OnApplicationPause(bool pause) {
		if (pause) {
			if (GoldCoinCounter.Inst.tournament) {
				Application.LoadLevel ("main");
				GoldCoinCounter.Inst.tournament = false;
			} else {
				Playerlose ();
			}
		}
	}
}
