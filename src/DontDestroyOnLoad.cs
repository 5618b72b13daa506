/*
 * Keeps one music object tagged "mus" across scene loads and gives it the mus clip; extra copies
 * destroy themselves.
 */
using UnityEngine;

public class DontDestroyOnLoad : MonoBehaviour {
	public AudioClip mus;

	// Use this for initialization
	void Start () {
		if (GameObject.FindGameObjectsWithTag ("mus").Length == 1) {
			gameObject.GetComponent<AudioSource> ().clip = mus;
			DontDestroyOnLoad (gameObject);
		} else {
			Destroy (gameObject);
		}
	}
}
