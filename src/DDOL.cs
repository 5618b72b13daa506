using UnityEngine;

public class DDOL : MonoBehaviour {

	// Use this for initialization
	void Awake () {

		// Keeps this object alive across scene loads; no duplicate check is made.
		DontDestroyOnLoad (gameObject);
	}
}
