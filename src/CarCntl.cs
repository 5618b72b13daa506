/*
 * Slides an object sideways. While right or left is set it heads for that side's fixed x and
 * clears the flag on arrival; otherwise it drifts back to its start position.
 */
using UnityEngine;

public class CarCntl : MonoBehaviour {

	public bool right, left;

	public float manevr;

	private Vector3 targR, targL, defPos;

	public float danger;

	private float timeToDanger = 0f;

	// Use this for initialization
	void Start () {
		right = false;
		left = false;
		targL = new Vector3 (-0.5f, transform.position.y, transform.position.z);
		targR = new Vector3 (0.8f, transform.position.y, transform.position.z);
		defPos = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
	}

	void Update () {
		if (right) {
			// Speed is manevr units per second: manevr 3 at 60 fps moves 0.05 units per frame.
			transform.position = Vector3.MoveTowards (transform.position, targR, Time.deltaTime * manevr);
			if (transform.position == targR) {
				right = false;
			}
		} else if (left) {
			transform.position = Vector3.MoveTowards (transform.position, targL, Time.deltaTime * manevr);
			if (transform.position == targL) {
				left = false;
			}
		} else {
			transform.position = Vector3.MoveTowards (transform.position, defPos, Time.deltaTime * manevr);
		}
	}
}
