/*
 * Loss screen for a normal race. It shows the stored count of repair kits ("gear") and wires
 * Restart, Home, Continue and Like. Continue resumes with the current score and time, while
 * Restart and Home set both to zero.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class PanelLost : MonoBehaviour {
	public Button restart;
	public Button home;
	public Button contin;
	public Button like;
	public Text numOfRepair;
	int numRep;
	public int curScore;
	public int time;
	// Use this for initialization
	void Start () {
		Button rest = restart.GetComponent<Button>();
		Button hom = home.GetComponent<Button>();
		Button l = like.GetComponent<Button>();
		rest.onClick.AddListener (Restart);
		hom.onClick.AddListener (Home);
		contin.onClick.AddListener (Cont);
		l.onClick.AddListener (Like);

		// A missing "gear" key is created as 0 so later reads find it. numRep is read only here,
		// so Cont uses the count from when the panel started.
		if (PlayerPrefs.HasKey ("gear")) {
			numRep = PlayerPrefs.GetInt ("gear");
		} else {
			numRep = 0;
			PlayerPrefs.SetInt ("gear", 0);
		}
		numOfRepair.text = numRep.ToString ();
	}
	void Like()
	{
		ShareScreehshot ();
	}

	void Cont(){
		if (numRep>0) {
			PlayerPrefs.SetInt ("curScore",curScore);
			PlayerPrefs.SetInt ("curTime",time);
			PlayerPrefs.SetInt ("gear",numRep-1);
			Application.LoadLevel ("game 3");
		}
	}
	void Restart(){
		PlayerPrefs.SetInt ("curScore",0);
		PlayerPrefs.SetInt ("curTime",0);
		Application.LoadLevel ("game 3");
	}

	void Home(){
		Application.LoadLevel ("main");
		PlayerPrefs.SetInt ("curTime", 0);
		PlayerPrefs.SetInt ("curScore", 0);
	}
		


	public void ShareScreehshot(){
		StartCoroutine (PostScreenshot ());
	}

	private IEnumerator PostScreenshot()
	{
		// Waits for the end of the frame so the finished image is on screen before ReadPixels
		// copies it into the texture that is passed to the share intent.
		yield return new WaitForEndOfFrame();
		// Create a texture the size of the screen, RGB24 format
		int width = Screen.width;
		int height = Screen.height;
		var tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		// Read screen contents into the texture
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();

        AndroidSocialGate.StartShareIntent("Share", "My score is " + curScore + "\nhttps://play.google.com/store/apps/details?id=com.example.racegame", tex, string.Empty);

		// Destroy the texture
		Object.Destroy(tex);  
	}
}
