/*
 * Tournament entry popup. It shows the coin balance, starts a tournament in "game 3" only when at
 * least five coins are stored, and hides itself while the left button is held outside its
 * rectangle.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayTourPanel : MonoBehaviour {
	public Button play;
	public Text maintext;
	void Start () {
		Button pl = play.GetComponent<Button> ();
		pl.onClick.AddListener (Play);
		maintext.text = PlayerPrefs.GetInt ("gcoin").ToString();
	}

	void Update () {
		HideIfClickedOutside (this.gameObject);
	}
	void Play()
	{
		if (PlayerPrefs.GetInt ("gcoin")>=5) {
			GoldCoinCounter.Inst.tournament = true;
			Application.LoadLevel ("game 3");		
		}
	}

	void HideIfClickedOutside(GameObject panel) {
		if (Input.GetMouseButton(0) && panel.activeSelf && 
			!RectTransformUtility.RectangleContainsScreenPoint(
				panel.GetComponent<RectTransform>(), 
				Input.mousePosition,
				Camera.main))
		{
			panel.SetActive(false);
		}
	}
}
