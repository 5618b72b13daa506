using UnityEngine;

/// <summary>
/// Scatters the back prefabs beside a road piece, choosing the side from the piece's name.
/// </summary>
public class NewSpawn : MonoBehaviour {

	public GameObject[] back;

	void Start () {
		// Instantiated copies carry the "(Clone)" suffix, so only spawned povL/povR pieces match.
		if (!gameObject.name.Contains ("povL(Clone)") && !gameObject.name.Contains ("povR(Clone)")) {
			//если это не левый и не правый куб, то спавним по любму
			if (Random.Range(0,2) == 0) //если рандом = 0, то спавним пупыри слева
			for (int k = 0; k < back.Length; k++) {
				GameObject tmp = Instantiate (back [k], transform.position + new Vector3 (Random.Range (2.3f, 3.4f), Random.Range (-4f, 4f), 0.5f), Quaternion.identity);
				tmp.transform.parent = transform;
			} else { //если рандом = 1, то спавним пупыри спрва (((зеркально)))
				for (int k = 0; k < back.Length; k++) {
					// Subtracting the vector mirrors x and y and also places z at -0.5.
					GameObject tmp = Instantiate (back [k], transform.position - new Vector3 (Random.Range (2.3f, 3.4f), Random.Range (-4f, 4f), 0.5f), Quaternion.identity);
					tmp.transform.parent = transform;
				}
			}
		} else if (gameObject.name.Contains ("povL(Clone)")) { 
			//если левый, то по левой стороне
			for (int k = 0; k < back.Length; k++) {
				GameObject tmp = Instantiate (back [k], transform.position + new Vector3 (Random.Range (2.3f, 3.4f), Random.Range (-4f, 4f), 0.5f), Quaternion.identity);
				tmp.transform.parent = transform;
			}
		} else {
			//если правый, то по правой стороне
			for (int k = 0; k < back.Length; k++) {
				GameObject tmp = Instantiate (back [k], transform.position - new Vector3 (Random.Range (2.3f, 3.4f), Random.Range (-4f, 4f), 0.5f), Quaternion.identity);
				tmp.transform.parent = transform;
			}
		}
	}

}
