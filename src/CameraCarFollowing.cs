using UnityEngine;

public class CameraCarFollowing : MonoBehaviour {
	public Transform car;

	// Update is called once per frame
	void Update () {
		// X is pinned to 0 and Z to -10, so only vertical car movement is followed, 3.9 units
		// ahead.
		transform.position = new Vector3 (0f, car.position.y+3.9f, -10f);
	}
}
