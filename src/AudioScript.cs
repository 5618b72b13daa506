/*
 * Sets up this object's AudioSource from saved settings at start. A music object loops its clip
 * unless "mus" is "off". A sound object only gets its clip assigned unless "sound" is "off". Music
 * wins when both flags are set.
 */
using System;
using UnityEngine;

public class AudioScript : MonoBehaviour {


	public bool mus = false;
	public bool sound = false;

	public AudioClip musA;
	public AudioClip soundA;
	
	// Use this for initialization
	void Start () {
		if (mus) {
			if (PlayerPrefs.GetString ("mus").Equals ("off")) {
				GetComponent<AudioSource> ().clip = null;
			} else {
				gameObject.GetComponent<AudioSource> ().clip = musA;
				gameObject.GetComponent<AudioSource> ().loop = true;
				gameObject.GetComponent<AudioSource> ().Play ();
			}
		} else if (sound) {
			if (PlayerPrefs.GetString ("sound").Equals ("off")) {
				GetComponent<AudioSource> ().clip = null;
			} else {
				gameObject.GetComponent<AudioSource> ().clip = soundA;
			}
		}
	}

	// Update is called once per frame
	void Update () {
		
	}
}
