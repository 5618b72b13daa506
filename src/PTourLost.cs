/*
 * Runs the tournament loss screen. On start it charges five coins from "gcoin", then shows the
 * balance and the score. Repair resumes the run with the saved score and time, Replay restarts
 * from zero, and Home leaves the tournament. GoldCoinCounter.Inst carries the tournament and
 * repair-used flags between scenes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;


public class PTourLost : MonoBehaviour {
	public int curScore;
	public int time;
	public Text currentScore;
	public Text numofCoins;
	public Button rep;
	public Button home;
	public Button like;
	public GameObject repairkit;
	int num;

	void Start () {
		num = PlayerPrefs.GetInt ("gcoin") - 5;
		PlayerPrefs.SetInt ("gcoin",num);
		numofCoins.text = PlayerPrefs.GetInt("gcoin").ToString();
		currentScore.text = "YOUR SCORE " + curScore;
		Button newRep = rep.GetComponent<Button> ();
		Button newHome = home.GetComponent<Button> ();
		Button newLike = like.GetComponent<Button> ();
		newHome.onClick.AddListener (Home);
		// This is checked after the charge. With 12 coins the balance becomes 7 and Replay works.
		// With 8 coins it becomes 3, so the button gets no listener and clicks do nothing.
		if (PlayerPrefs.GetInt ("gcoin") >= 5) {
			newRep.onClick.AddListener (ReplayTour);
		}
		newLike.onClick.AddListener (Like);

		// The kit is offered once per tournament run: Repair sets usedRepair, and Home and
		// ReplayTour clear it.
		if (PlayerPrefs.GetInt("gear") >= 1 && !GoldCoinCounter.Inst.usedRepair) {
			repairkit.SetActive (true);
			Button newRepair = repairkit.GetComponent<Button> ();
			newRepair.onClick.AddListener (Repair);
		} else {
			repairkit.SetActive (false);
		}

	}

	/// <summary>
	/// Stores score and time under "curScore" and "curTime" so the reloaded race can continue from
	/// them, spends one gear, and returns the five coins charged in Start.
	/// </summary>
	void Repair(){
		if (PlayerPrefs.GetInt ("gear") >= 1) {
			GoldCoinCounter.Inst.tournament = true;
			PlayerPrefs.SetInt ("curScore",curScore);
			PlayerPrefs.SetInt ("curTime",time);
			GoldCoinCounter.Inst.usedRepair = true;
			PlayerPrefs.SetInt ("gear",PlayerPrefs.GetInt("gear")-1);
			num = PlayerPrefs.GetInt ("gcoin")+5;
			PlayerPrefs.SetInt ("gcoin",num);
			Application.LoadLevel ("game 3");
		}
	}

	void Like()
	{
		ShareScreehshot ();
	}

	void Home()
	{
		GoldCoinCounter.Inst.tournament = false;
		PlayerPrefs.SetInt ("curScore",0);
		PlayerPrefs.SetInt ("curTime",0);
		GoldCoinCounter.Inst.usedRepair = false;
		Application.LoadLevel ("main");
	}

	void ReplayTour()
	{
		GoldCoinCounter.Inst.tournament = true;
		PlayerPrefs.SetInt ("curScore",0);
		PlayerPrefs.SetInt ("curTime",0);
		GoldCoinCounter.Inst.usedRepair = false;
        Application.LoadLevel("game 3");
	}
		


	public void ShareScreehshot(){
		StartCoroutine (PostScreenshot ());
	}

	private IEnumerator PostScreenshot()
	{
		yield return new WaitForEndOfFrame();
		// Create a texture the size of the screen, RGB24 format
		int width = Screen.width;
		int height = Screen.height;
		var tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		// Read screen contents into the texture
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();

		AndroidSocialGate.StartShareIntent("Share","My score is "+curScore+"\nhttps://play.google.com/store/apps/details?id=com.example.racegame",tex,string.Empty);

		// Destroy the texture
		Object.Destroy(tex);
	}

}
