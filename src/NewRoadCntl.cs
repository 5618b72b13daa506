using UnityEngine;

/// <summary>
/// Moves one road piece, asks for the next piece, and turns turn pieces or starts the car's
/// manoeuvre.
/// </summary>
public class NewRoadCntl : MonoBehaviour {

	public float speed;
	public float score;
	public bool first;
	public bool lose;
	public bool povL;
	public bool povR;
	public bool luz;
	public bool goL;
	public bool goR;

	GameObject car;
	GameObject spawn;

	void Start () {
		car = GameObject.Find ("car"); //ищем обьект по имени
		if (first == false) //если это не первый куб, то спавн не в нем
			spawn = GameObject.Find ("RoadSpawn1"); //ищем спавн
	}

	void Update () {
		if (lose == false) { //если не проиграл, действуем
			// The y target of 3000 only gives a direction; pieces keep moving by speed per frame
			// until the run ends.
			transform.position = Vector3.MoveTowards (transform.position, new Vector3(transform.position.x, 3000, transform.position.z), speed);//едем куб
			if (car != null) //если ссылка не пустая
				lose = car.GetComponent<NewCarcntl> ().lose;
			else 
				car = GameObject.Find ("car");
			if (first == false) { //если это не первый куб
				// Clearing spawn after the request means each piece asks for a successor only
				// once. The first piece never asks.
				if (transform.position.y <= 2.35f) { //когда этот куб выехал за середину пола
					if (spawn != null) //если есть спавн на этом объекте, то мы можем спавнить след. куб
						spawn.GetComponent<SpawnScript> ().needNew = true; //даем команду спавнить новый куб
					spawn = null; //ссылка пуста
				}

				if (povL == true){ //если куб левый поворотный, то заходим
					// Turn pieces rotate toward ±31° once they reach y 0.
					if (transform.position.y <= 0){
						transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, -31), 1.5f);//крутим куб
					}
				}else if (povR == true){ //если куб правый поворотный, то заходим
					if (transform.position.y <= 0){
						transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 31), 1.5f);//крутим куб
					}
				}else if (luz == true && goR == true){ //если на кубе нам нужно повернать направо
					// The car is told to start its manoeuvre only while this piece is between y -1
					// and 1.
					if (transform.position.y < 1){
						if (transform.position.y > -1){
							car.GetComponent<NewCarcntl> ().animR = true; //даем команду машинке подвинуться в анимации правый поворот
						}
					}
				}else if (luz == true && goL == true){ //если на кубе нам нужно повернать налево
					if (transform.position.y < 1){
						if (transform.position.y > -1){
							car.GetComponent<NewCarcntl> ().animL = true; //даем команду машинке подвинуться в анимации левый поворот
						}
					}
				}
			}
		}
	}
}
