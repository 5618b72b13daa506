/*
 * Settings screen whose toggles save "on" or "off" under "mus" and "sound"; Home returns to
 * "main".
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsScript : MonoBehaviour {
	public Button home;
	public Toggle mus, sound;
	void Start () {
		Button hom = home.GetComponent<Button> ();
		hom.onClick.AddListener (Home);
		mus.onValueChanged.AddListener (isOn => EditSettings ("mus", isOn));
		sound.onValueChanged.AddListener (isOn => EditSettings ("sound", isOn));

	}
	void Home(){
		Application.LoadLevel ("main");
	}
	public void EditSettings(string name, bool isOn){
		GameObject mus = GameObject.FindGameObjectWithTag ("mus");		
		string value;
		if (isOn) {
			value = "on";
		}
		else {value = "off";}
		PlayerPrefs.SetString (name, value);
		// Only the music toggle affects playback, by playing or pausing the AudioSource on the
		// object tagged "mus"; the sound setting is only saved.
		if (name.Equals ("mus")) {
			if (value.Equals ("on")) {
				mus.GetComponent<AudioSource>().Play();
			}
			else{ mus.GetComponent<AudioSource>().Pause(); }
		}
	}

}
