/*
 * Runs a countdown on a child Text, showing 3, 2, 1 and 0 a second apart. It then enables the car,
 * spawner and timer objects, clears the lose flag on both roads and hides itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartScript : MonoBehaviour {

	public GameObject car;
	public GameObject spawner;
	public GameObject time;
	public GameObject road1, road2;

	/// <summary>
	/// Countdown step read by StartGame; with the default 1, play begins four seconds after Start,
	/// and a higher starting value skips digits.
	/// </summary>
	public int i = 1;

	void Start()
	{
		StartGame ();
		Destroy (GameObject.FindGameObjectWithTag ("mus"));
	}

	void Update()
	{
	}

	void StartGame()
	{
		if (i == 1) {
			this.gameObject.transform.GetComponentInChildren<Text> ().text = "3";
			i++;
		}
		else if (i == 2) {
			this.gameObject.transform.GetComponentInChildren<Text> ().text = "2";
			i++;
		}
		else if (i == 3) {
			this.gameObject.transform.GetComponentInChildren<Text> ().text = "1";
			i++;
		}
		else if (i == 4) {
			this.gameObject.transform.GetComponentInChildren<Text> ().text = "0";
			i++;
		}
		else {
			i++;
		}

		// i reaches 6 a second after "0" is shown; then play starts and the countdown hides.
		if (i <= 5) {
			Invoke ("StartGame", 1f);
		} else {
			car.SetActive (true);
			spawner.SetActive (true);
			time.SetActive (true);
			road1.GetComponent<NewRoadCntl> ().lose = false;
			road2.GetComponent<NewRoadCntl> ().lose = false;
			this.gameObject.SetActive (false);
		}
	}

}
