/*
 * Moves this object up toward y = 20 each frame and tilts it about z in response to the car's turn
 * flags. Each frame it copies povL, povR, allOk and lose from the car's CarControl. Once the
 * object has been seen between y 5 and 5.5, a turn flag together with allOk latches a left or
 * right request. The request rotates the object toward a tilt chosen by its height and any earlier
 * tilt, and below y = -8 it also slides x toward ±1.74.
 */
using UnityEngine;
using UnityEngine.UI;

public class roRoadCntl : MonoBehaviour {

	/// <summary>
	/// Units moved per frame toward y = 20; this step is not scaled by frame time.
	/// </summary>
	public float speed;

	public float score;

	/// <summary>
	/// When true, this object never sets the car's objIsVisible.
	/// </summary>
	public bool first;

	/// <summary>
	/// Copied from the car after each move; once true, Update returns at once and the object stops
	/// moving.
	/// </summary>
	public bool lose;

	public bool povL;

	public bool povR;

	public bool allOk;


	GameObject car;

	/// <summary>
	/// Set once y is seen strictly between 5 and 5.5 and never cleared here, so turn requests are
	/// accepted only from then on.
	/// </summary>
	bool controlPoint;

	/// <summary>
	/// Turn requests that are set only while controlPoint and allOk hold, and are cleared together
	/// once the active rotation reaches its target.
	/// </summary>
	bool allowR;

	bool allowL;

	/// <summary>
	/// Record a tilt made above y = -8; below that height they pick the next target: 17.1 or 0
	/// after a right tilt, 0 or -17.1 after a left.
	/// </summary>
	bool wasRotetedR;

	bool wasRotatedL;

	// Use this for initialization
	void Start () {
		car = GameObject.Find ("car");
		lose = false;
		wasRotetedR = wasRotatedL = allowL = allowR = controlPoint = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (lose) {
			return;
		}

		povL = car.GetComponent<CarControl>().povL;
		povR = car.GetComponent<CarControl>().povR;
		allOk = car.GetComponent<CarControl>().allOk;


		// Example: with speed 0.2 and y at 4.9, the next frame gives y 5.1, inside the control
		// band.
		transform.position = Vector3.MoveTowards(transform.position, new Vector3(transform.position.x, 20, transform.position.z), speed);
		lose = car.GetComponent<CarControl> ().lose;

		if(controlPoint && povL && allOk){
			allowL = true;
		}

		if(controlPoint && povR && allOk){
			allowR = true;
		}

		if(transform.position.y > -8){
			// RotateTowards turns 0.6 degrees per frame, so going from 0 to 8.55 takes 15 frames
			// (8.55 / 0.6 = 14.25). If allowR is set but the tilt is already at its target, the
			// left test runs before both flags clear.
			if( allowR && transform.rotation != Quaternion.Euler(transform.rotation.eulerAngles.x , transform.rotation.eulerAngles.y , 8.55f)){
				wasRotetedR = true;
				transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(transform.rotation.eulerAngles.x , transform.rotation.eulerAngles.y ,  8.55f), 0.6f);
			} else if( allowL && transform.rotation != Quaternion.Euler(transform.rotation.eulerAngles.x , transform.rotation.eulerAngles.y , -8.55f)){
				wasRotatedL = true;
				transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(transform.rotation.eulerAngles.x , transform.rotation.eulerAngles.y ,  -8.55f), 0.6f);
			} else {
				allowL = allowR = false;
			}
		} else  if(!wasRotetedR && !wasRotatedL){
			if( allowR && transform.rotation != Quaternion.Euler(transform.rotation.eulerAngles.x , transform.rotation.eulerAngles.y , 8.55f)){
				transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(transform.rotation.eulerAngles.x , transform.rotation.eulerAngles.y ,  8.55f), 0.6f);
				transform.position = Vector3.MoveTowards(transform.position, new Vector3(1.74f, transform.position.y, transform.position.z), 0.12f );
			} else if( allowL && transform.rotation != Quaternion.Euler(transform.rotation.eulerAngles.x , transform.rotation.eulerAngles.y , -8.55f)){
				transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(transform.rotation.eulerAngles.x , transform.rotation.eulerAngles.y ,  -8.55f), 0.6f);
				transform.position = Vector3.MoveTowards(transform.position, new Vector3(-1.74f, transform.position.y, transform.position.z), 0.12f );
			} else {
				allowL = allowR = false;
			}
		} else  if( wasRotetedR){
			if( allowR && transform.rotation != Quaternion.Euler(transform.rotation.eulerAngles.x , transform.rotation.eulerAngles.y , 17.1f)){
				transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(transform.rotation.eulerAngles.x , transform.rotation.eulerAngles.y ,  17.1f), 0.6f);
				transform.position = Vector3.MoveTowards(transform.position, new Vector3(1.74f, transform.position.y, transform.position.z), 0.12f );
			} else if( allowL && transform.rotation != Quaternion.Euler(transform.rotation.eulerAngles.x , transform.rotation.eulerAngles.y , 0)){
				transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(transform.rotation.eulerAngles.x , transform.rotation.eulerAngles.y ,  0), 0.6f);
				transform.position = Vector3.MoveTowards(transform.position, new Vector3(-1.74f, transform.position.y, transform.position.z), 0.12f );
			} else {
				allowL = allowR = false;
			}
		}else  if( wasRotatedL){
			if( allowR && transform.rotation != Quaternion.Euler(transform.rotation.eulerAngles.x , transform.rotation.eulerAngles.y , 0)){
				transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(transform.rotation.eulerAngles.x , transform.rotation.eulerAngles.y ,  0), 0.6f);
				transform.position = Vector3.MoveTowards(transform.position, new Vector3(1.74f, transform.position.y, transform.position.z), 0.12f );
			} else if( allowL && transform.rotation != Quaternion.Euler(transform.rotation.eulerAngles.x , transform.rotation.eulerAngles.y , -17.1f)){
				transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(transform.rotation.eulerAngles.x , transform.rotation.eulerAngles.y ,  -17.1f), 0.6f);
				transform.position = Vector3.MoveTowards(transform.position, new Vector3(-1.74f, transform.position.y, transform.position.z), 0.12f );
			} else {
				allowL = allowR = false;
			}
		}

		if(transform.position.y < 6f){
			if( transform.position.y > 5f ){
				if( !first ){
					car.GetComponent<CarControl>().objIsVisible = true;
				}
				// This band is narrower than the 5 to 6 band used for objIsVisible, so
				// controlPoint is set only on a frame that ends with y between 5 and 5.5.
				if( transform.position.y < 5.5f ){
					if( transform.position.y > 5f ){
						controlPoint = true;
					}
				}
			}
		}

	}
}
