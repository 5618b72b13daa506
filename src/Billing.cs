using UnityEngine;

public class Billing : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Runs once per scene load of this object; billing setup lives in GPaymnetManagerExample.
		GPaymnetManagerExample.init ();
	}
}
