/*
 * Makes this button play the object named "Click" and load the Shop scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoShopScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Button sh = gameObject.GetComponent<Button> ();
		sh.onClick.AddListener (Goshop);
	}

	void Goshop() {
		GameObject click = GameObject.Find ("Click");
		click.GetComponent<AudioSource> ().Play ();
		Application.LoadLevel ("Shop");
	}
}
