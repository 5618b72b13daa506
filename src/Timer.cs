/*
 * Slides this object 0.05 units per frame while right with rTim, or left with lTim, is true. Once
 * neither pair holds, it writes its x to the car's NewCarcntl.result and snaps back to defPos.
 */
using UnityEngine;

public class Timer : MonoBehaviour {
	public bool right;
	public bool left;
	public bool rTim;
	public bool lTim;
	public Color red;
	public GameObject car;
	public float defPos;

	// Use this for initialization
	void Start() {
		right = false;
		left = false;
	}

	// Update is called once per frame
	void Update() {
		if (right && rTim == true) {
			transform.Translate(0.05f, 0, 0);
		}
		else if (left && lTim == true) {
			transform.Translate(-0.05f, 0, 0);
		}
		else if (transform.position.x != defPos) {
			car.GetComponent<NewCarcntl>().result = transform.position.x;
			transform.position = new Vector3(defPos, transform.position.y, transform.position.z);
		}
	}

	/// <summary>
	/// Sets the car's lose flag, which SpawnScript reads before each spawn.
	/// </summary>
	void playerLose() {
		car.GetComponent<NewCarcntl>().lose = true;
	}
}
