/*
 * Main menu controller. On start it connects to Google Play, hooks the six menu buttons to
 * handlers and greets the player by saved name. Each scene handler plays the click sound before
 * loading its scene, while the tour button reveals the pPlayTour panel, which starts hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using SA.Common.Pattern;


public class ButtonScript : MonoBehaviour {

	public Button cup, garage, settings, qp, tp, exit;

	public GameObject pPlayTour;

	public GameObject clickSound;

	private const string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";

	// Use this for initialization
	void Start () {
		Singleton<GooglePlayConnection>.Instance.Connect();
		Button newCup = cup.GetComponent<Button> ();
		Button newGarage = garage.GetComponent<Button> ();
		Button newSetings = settings.GetComponent<Button> ();
		Button newQp = qp.GetComponent<Button> ();
		Button newTp = tp.GetComponent<Button> ();
		Button newExit = exit.GetComponent<Button> ();

		newGarage.onClick.AddListener (btnGarList);
		newQp.onClick.AddListener (QpList);
		newExit.onClick.AddListener (ExListener);
		newTp.onClick.AddListener (TPList);
		newSetings.onClick.AddListener (SettingsList);
		newCup.onClick.AddListener (CupList);

		// Uses the Text on this same object; with no saved name the greeting reads "Hi !".
		gameObject.GetComponent<Text> ().text = "Hi " + PlayerPrefs.GetString ("name") + "!";

		pPlayTour.SetActive (false);

	}

	void CupList() {
		// Submits the best tournament score the game scene saved, then opens the leaderboard for
		// the same id.
		Singleton<GooglePlayManager>.Instance.SubmitScoreById(LEADERBOARD_ID, PlayerPrefs.GetInt("tourscore"));
		this.OpenUI();
	}




	public void OpenUI() {
		Singleton<GooglePlayManager>.Instance.ShowLeaderBoardById(LEADERBOARD_ID);
	}

	void SettingsList() {
		clickSound.GetComponent<AudioSource> ().Play ();
		Application.LoadLevel ("Settings");
	}

	void TPList() {
		clickSound.GetComponent<AudioSource> ().Play ();
		pPlayTour.SetActive (true);
	}

	void QpList() {
		clickSound.GetComponent<AudioSource> ().Play ();
		Application.LoadLevel ("game 3");
	}

	void btnGarList() {
		clickSound.GetComponent<AudioSource> ().Play ();
		Application.LoadLevel ("garage");
	}

	void ExListener() {
		clickSound.GetComponent<AudioSource> ().Play ();

		Application.Quit ();
	}
}
