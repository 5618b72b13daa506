/*
 * Spawns one obstacle prefab at this object's position, under parent, whenever needNew is set and
 * more than 0.6 s have passed. It tells the car's NewCarcntl which index it chose, and spawning
 * stops once lose is true.
 */
using UnityEngine;

public class SpawnScript : MonoBehaviour {
	public GameObject[] obj;
	public GameObject parent;
	private GameObject car;
	private GameObject b;
	int numOfObj;
	public bool needNew;
	public bool lose;
	float time = 0.7f;

	void Start() {
		car = GameObject.Find("car");
		needNew = true;
		lose = false;
	}

	void FixedUpdate() {
		if (lose == false) {
			if (needNew == true && time > 0.6f) {
				lose = car.GetComponent<NewCarcntl>().lose;
				// Random.Range(0, 6) gives 0 to 5, so there is a 1 in 6 chance of obj[0] or
				// obj[1], and otherwise obj[2] or obj[3].
				numOfObj = Random.Range(0, 6);
				if (numOfObj == 3)
					numOfObj = Random.Range(0, 2);
				else
					numOfObj = Random.Range(2, 4);
				b = Instantiate(obj[numOfObj], transform.position, Quaternion.identity);
				b.transform.parent = parent.transform;
				b.transform.localScale = new Vector3(128, 128, 128);
				car.GetComponent<NewCarcntl>().numOfDanger = numOfObj;
				needNew = false;
				time = 0.0f;
			}

			time += Time.deltaTime;
		}
	}
}
