using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the player's car: the run clock, the left/right timers, scoring, currency rewards and the
/// end-of-run sequence.
/// </summary>
public class NewCarcntl : MonoBehaviour {

	public float speed;
	public float manevr;
	public float result;
	public bool lose;
	public bool right;
	public bool left;
	public bool objIsVisible;
	public bool luz;
	public bool povL;
	public bool povR;
	public bool goL;
	public bool goR;
	public bool animL;
	public bool animR;
	public int numOfDanger;
	public int score;

	public GameObject rTim;
	public GameObject lTim;

	private float time;
	private bool up;
	private bool move;
	private bool justLose;
	private bool[] erned;
	private bool[] road;

	public Text scoreTxt;
	public GameObject pLost;
	public GameObject pTourLost;
	public GameObject music;
	public Text timeField;

	private Vector3 startpos;
	private Quaternion startrot;
	private string timeText;
	private int i = 1;
    private int j = 1;
    private int c = 1;
	private int num;

	GameObject carList;

	/// <summary>
	/// Clock and score resume from the "curTime" and "curScore" keys when they exist, so a run can
	/// continue from saved values.
	/// </summary>
	void Start () {
		startpos = transform.position;
		startrot = transform.rotation;
		
		carList = GameObject.FindGameObjectWithTag ("carList");

		goL = goR = animL = animR = povR = povL = false;
		road = new bool[]{false,false,false};
		erned = new bool[3]; //0-100score, 1-50score
		// -1 means no timer request is pending; Update treats only 0 to 3 as requests.
		numOfDanger = -1;
		lose = false; //проигрыш
		right = false; //движение вправо
		left = false; //движение влево
		objIsVisible = false; //Видимость cube->line
		luz = false; //включение/выключение маяка (фары)
		up = true; //увеличение масштаба машинки
		move = false; //начало движния
		justLose = true; //проигрыш был
		if (PlayerPrefs.HasKey("curTime"))
			time = PlayerPrefs.GetInt("curTime"); //количество секунд
		pLost.SetActive (false); //не показывать панельку с проигрышем
		pTourLost.SetActive (false);
		if (PlayerPrefs.HasKey ("curScore"))
			score = PlayerPrefs.GetInt ("curScore"); //очки
		else
			score = 0; //очки
		// The index is set before GetSpriteA is called, so the sprite matches the saved car
		// choice.
		carList.GetComponent<CarList>().curIndex = PlayerPrefs.GetInt ("carName");
		//Тут установить фон машинки
		gameObject.GetComponent<Image> ().sprite = carList.GetComponent<CarList> ().GetSpriteA ();

		//выключить таймер и для поворотов и для маяка
		lTim.SetActive (false);
		rTim.SetActive (false);

		GameObject prefsMusic = GameObject.Find ("Music");
		Destroy (prefsMusic); //уничтожаем объект со старой музыкой
	}

	/// <summary>
	/// Once lose is set, every later frame goes only to Playerlose, which keeps animating the
	/// crash.
	/// </summary>
	void Update () {
		if (lose == true) //если проиграл, переходим из Update в функцию, в которой символизируем проигрыш
			Playerlose ();
		else{//если нет, то продолжаем
			// Formats as minutes.seconds with two-digit seconds, e.g. 125.4 s gives "2.05".
			timeText = (int)time / 60 + ".";
			if ((int)(time % 60) < 10)
				timeText = timeText + "0" + (int)(time % 60);
			else 
				timeText += (int)(time % 60);
			timeField.text = timeText;
			time += Time.deltaTime;

			// A request is only taken while both timers are hidden, so a pending value waits until
			// then. Resetting to -1 makes each request fire once.
			if (!lTim.active && !rTim.active){
				if (numOfDanger == 1){
					lTim.SetActive (true);
					lTim.GetComponent<TimerControl>().r = true;
					luz = true;
					povR = povL = false;
					numOfDanger = -1;
				}else if (numOfDanger == 2){
					rTim.SetActive (true);
					rTim.GetComponent<TimerControl>().r = true;
					numOfDanger = -1;
				}else if (numOfDanger == 3){
					lTim.SetActive (true);
					lTim.GetComponent<TimerControl>().l = true;
					numOfDanger = -1;
				}else if (numOfDanger == 0){
					rTim.SetActive (true);
					rTim.GetComponent<TimerControl>().l = true;
					luz = true;
					numOfDanger = -1;
				}
			}
			
			if (right == true){ //если мы нажали в право
				if (luz == true && lTim.activeSelf == true) { //едем в право и маяк включен и таймер для маяка активен
					// Takes 1 - currentAmount/100 seconds off the clock, e.g. currentAmount 40
					// removes 0.6 s.
					time -= 1-lTim.GetComponent<TimerControl>().currentAmount/100;
					// Set to 100 before hiding, so the timer is at 100 when it is next shown.
					lTim.GetComponent<TimerControl>().currentAmount = 100;
					lTim.SetActive (false);
					goR = goL = luz = false;
					ScriptForLuzR();
				}else if (rTim.activeSelf == true && luz == false) { //едем в право и маяк выключен и таймер для поворота активен
					time -= 1-rTim.GetComponent<TimerControl>().currentAmount/100;
					rTim.GetComponent<TimerControl>().currentAmount = 100;
					rTim.SetActive (false);
					ScriptPovorotR();
				}else { //default
					Playerlose();
				}
				// After a loss the press flag is left set and no point is added.
				if (lose == false){
					right = false;
					score++;
				}
			}else if (left == true){// если мы нажали в лево
				if (luz == true && rTim.activeSelf == true) { //едем в право и маяк включен и таймер для маяка активен
					time -= 1-rTim.GetComponent<TimerControl>().currentAmount/100;
					rTim.GetComponent<TimerControl>().currentAmount = 100;
					rTim.SetActive (false);
					goR = goL = luz = false;
					ScriptForLuzL();
				}else if (lTim.activeSelf == true && luz == false) { //едем в право и маяк выключен и таймер для поворота активен
					time -= 1-lTim.GetComponent<TimerControl>().currentAmount/100;
					lTim.GetComponent<TimerControl>().currentAmount = 100;
					lTim.SetActive (false);
					ScriptPovorotL();
				}else { //default
					Playerlose();
				}
				if (lose == false){
					left = false;
					score++;//Включить очки
				}
			}

			scoreTxt.text = score.ToString ();

			// About one frame in fifty nudges the scale by 0.01. Since up alternates, the scale
			// only moves between two sizes.
			if (Random.Range (0, 50) == 0) {
				if (up == true) {
					transform.localScale += new Vector3 (0.01f, 0.01f, 0);
					up = !up;
				} else {
					transform.localScale -= new Vector3 (0.01f, 0.01f, 0);
					up = !up;
				}
			}

		
			// Four phases: sidestep to x 1.1 tilting toward -45°, straighten, return to startpos
			// tilting toward 45°, straighten. Entering a phase marks the previous one done in
			// road[]. Otherwise the return trip, which brings x back under 1.1, would restart
			// phase one. Steps are per frame.
			if (animL == true){
				if (transform.position.x < 1.1f && road[0] == false){
					transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, -45), 0.5f);
					transform.position = Vector3.MoveTowards(transform.position, new Vector3(1.1f,transform.position.y,transform.position.z),  manevr);
				}else if (transform.rotation != startrot && road[1] == false){
					transform.rotation = Quaternion.RotateTowards(transform.rotation, startrot, 0.6f);
					road[0] = true;
				}else if (transform.position != startpos && road[2] == false){
					transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 45), 0.5f);
					transform.position = Vector3.MoveTowards(transform.position, startpos,  manevr);
					road[1] = true;
				}else if (transform.rotation != startrot){
					transform.rotation = Quaternion.RotateTowards(transform.rotation, startrot, 0.6f);
					road[2] = true;
				}else{
					road[0] = road[1] = road[2] = false;
					animL = false;
				}
			}else if (animR == true){
				if (transform.position.x > -1.1f && road[0] == false){
					transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 45), 0.5f);
					transform.position = Vector3.MoveTowards(transform.position, new Vector3(-1.1f,transform.position.y,transform.position.z),  manevr);
				}else if (transform.rotation != startrot && road[1] == false){
					transform.rotation = Quaternion.RotateTowards(transform.rotation, startrot, 0.6f);
					road[0] = true;
				}else if (transform.position != startpos && road[2] == false){
					transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, -45), 0.5f);
					transform.position = Vector3.MoveTowards(transform.position, startpos,  manevr);
					road[1] = true;
				}else if (transform.rotation != startrot){
					transform.rotation = Quaternion.RotateTowards(transform.rotation, startrot, 0.6f);
					road[2] = true;
				}else{
					road[0] = road[1] = road[2] = false;
					animR = false;
				}
			}

			// Skipping the score loaded from "curScore" stops the resumed value from paying out
			// again. Each erned flag pays once per multiple and clears off it, so the next
			// multiple pays.
			if (score != 0 && score != PlayerPrefs.GetInt ("curScore")) { //ЗАРАБОТОК ГОЛДОВ И ГЕРЦЕВ
				// Normal mode: score 100 gives +1 gcoin and +2 gear, since 100 is also a multiple
				// of 50.
				if (!GoldCoinCounter.Inst.tournament) { //если это обычная игра
					if (score % 100 == 0) {
						if (!erned[0]) { //+1 gold
							if (PlayerPrefs.HasKey("gcoin"))
								num = PlayerPrefs.GetInt("gcoin") + 1; //если есть уже голдовая монета, то +1
							else
								num = 1;//если еще нет, то делаем = 1
							PlayerPrefs.SetInt("gcoin", num);
							erned[0]=true;
						}
					}else
						erned[0]=false;
					if (score % 50 == 0) {
						if (!erned[1]) { //+2 герц
							// GetInt returns 0 for a missing key, so a first award stores 2.
							num = PlayerPrefs.GetInt("gear");
							num += 2;
							PlayerPrefs.SetInt("gear", num);
							erned[1]=true;
						}
					}else
						erned[1]=false;
				}else{ //если это турнир
					// In a tournament erned[0] and erned[1] track silver and gold, not the
					// normal-mode meanings. Score 500 pays +10 scoin and +1 gcoin and sets "ten".
					if (score % 10 == 0) {
						if (!erned[0]) { //+10 serebro
							if (PlayerPrefs.HasKey("scoin"))
								num = PlayerPrefs.GetInt("scoin") + 10; //если есть уже серебро, то +10
							else
								num = 10; //если еще нет, то делаем = 10
							PlayerPrefs.SetInt("scoin", num);
							erned[0]=true;
						}
					}else
						erned[0]=false;
					if (score % 50 == 0) {
						if (!erned[1]) { //+1 gold
							num = PlayerPrefs.GetInt("gcoin");
							num ++;
							PlayerPrefs.SetInt("gcoin", num);
							erned[1]=true;
						}
					}else
						erned[1]=false;
					if (score % 500 == 0) {
						if (!erned[2]) { //ачивка ten
							PlayerPrefs.SetInt("ten", 1);
							erned[2]=true;
						}
					}else
						erned[2]=false;
				}
			}
		}
	}

	/// <summary>
	/// Called every frame after a loss; justLose limits record saving and panel setup to the first
	/// call.
	/// </summary>
	void Playerlose(){ //если проиграл
		lose = true;
		if (justLose) { //если проиграл, но з-писываем максимумы (проигрыш один и тот же)
			// Music plays unless "sound" exists with a value other than "on".
			if (!PlayerPrefs.HasKey("sound") || (PlayerPrefs.GetString ("sound").Equals ("on")))
				music.GetComponent<AudioSource>().Play (); //включаем музыку и у машинки и в панельке

			if (!GoldCoinCounter.Inst.tournament){ //если обычная игра
				if (PlayerPrefs.GetInt ("maxscore") < score) { //если максимум меньше curScore, то записываем новый максимум
					PlayerPrefs.SetInt ("maxscore", score);
					// Stored time drops by GetPrefsA percent, e.g. 200 s with 10 gives 180. This
					// runs before time itself is reduced below; reversing the order would apply
					// the cut twice.
					PlayerPrefs.SetInt ("timemaxscore", (int)(time - time / 100 * carList.GetComponent<CarList>().GetPrefsA()));//виднительное время (зависит от выбранной машинки)
				}

				time = time - time / 100 * carList.GetComponent<CarList>().GetPrefsA();//виднительное время (зависит от выбранной машинки)
				timeText = (int)time / 60 + ".";
				if ((int)(time % 60) < 10)
					timeText = timeText + "0" + (int)(time % 60);
				else 
					timeText += (int)(time % 60);
				timeField.text = timeText;
				
				pLost.SetActive (true);//делаем панельку видимой
				pLost.GetComponent<PanelLost>().curScore = score;//отдаем очки для последних очков в напечатанном рекорде
				pLost.GetComponent<PanelLost>().time = (int)(time + 10);
			}else{//если турнир
				if (PlayerPrefs.GetInt ("tourscore") < score) { //если максимум меньше curScore, то записываем новый максимум
					PlayerPrefs.SetInt ("tourscore", score);
					PlayerPrefs.SetInt ("timemaxtourscore", (int)(time - time / 100 * carList.GetComponent<CarList>().GetPrefsA()));//виднительное время (зависит от выбранной машинки)
				}
				
				time = time - time / 100 * carList.GetComponent<CarList>().GetPrefsA();//виднительное время (зависит от выбранной машинки)
				timeText = (int)time / 60 + ".";
				if ((int)(time % 60) < 10)
					timeText = timeText + "0" + (int)(time % 60);
				else 
					timeText += (int)(time % 60);
				timeField.text = timeText;
				
				pTourLost.SetActive (true);//делаем панельку видимой
				pTourLost.GetComponent<PTourLost>().curScore = score;//отдаем очки для последних очков в напечатанном рекорде
				pTourLost.GetComponent<PTourLost>().time = (int)(time + 15);
			}

			justLose = false;//такие записи проделываем один раз
		}

		// Each frame the car flies toward y 3 at half manevr. The tilt depends on the light flag
		// and on which timer was showing.
		if (luz == true) { //машинка уходит с фарой в космос
			transform.rotation = Quaternion.RotateTowards (transform.rotation, Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 137), 0.5f);
			transform.position = Vector3.MoveTowards (transform.position, new Vector3(transform.position.x, 3, transform.position.z), manevr/2);
		} else { //машинка уходит без фары в космос
			if (lTim.active)
				transform.rotation = Quaternion.RotateTowards (transform.rotation, Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, -30), 0.5f);
			else
				transform.rotation = Quaternion.RotateTowards (transform.rotation, Quaternion.Euler(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 30), 0.5f);
			transform.position = Vector3.MoveTowards (transform.position, new Vector3(transform.position.x, 3, transform.position.z), manevr/2);
		}

	}

	void ScriptPovorotL(){
		povL = true;
	}

	void ScriptForLuzL(){

	}

	void ScriptForLuzR(){
	
	}

	void ScriptPovorotR(){
		povR = true;
	}
	
	/// <summary>
	/// On pause a tournament run goes back to "main" and leaves tournament mode. A normal run ends
	/// so its records are saved.
	/// </summary>
	void OnApplicationPause( bool pause ){
		if (pause) {
			if (GoldCoinCounter.Inst.tournament) {
				Application.LoadLevel ("main");
				GoldCoinCounter.Inst.tournament = false;
			} else
				Playerlose ();
		}
	}
}
