/*
 * Profile screen: shows the saved name and the saved coin, gear and best-score counts. Any text
 * whose key is missing stays as set in the scene. The typed name is saved on disable, such as when
 * leaving the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnterNameScript : MonoBehaviour {

	public Button home;

	public Text gcoin, scoin, gear, hightScore;

	// Use this for initialization
	void Start () {
		if (PlayerPrefs.HasKey ("name")) {
			GetComponent<InputField> ().text = PlayerPrefs.GetString ("name");
		}

		Button h = home.GetComponent<Button> ();
		h.onClick.AddListener (HomeListener);

		if (PlayerPrefs.HasKey ("gcoin")) {
			gcoin.text = PlayerPrefs.GetInt ("gcoin").ToString ();
		}
		if (PlayerPrefs.HasKey ("scoin")) {
			scoin.text = PlayerPrefs.GetInt ("scoin").ToString ();
		}
		if (PlayerPrefs.HasKey ("gear")) {
			gear.text = PlayerPrefs.GetInt ("gear").ToString ();
		}

		if (PlayerPrefs.HasKey ("maxscore")) {
			hightScore.text = string.Format ("Hight score: {0}", PlayerPrefs.GetInt ("maxscore"));
		}

	}

	void HomeListener() {
		Application.LoadLevel ("main");
	}

	// Update is called once per frame
	void Update () {

			
	}

	void OnDisable() {
		PlayerPrefs.SetString ("name", GetComponent<InputField> ().text);
	}
}
