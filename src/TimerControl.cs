/*
 * Drains a timer bar every frame, sets the car's lose flag once it is empty, and shows the
 * direction indicator matching a raised r or l flag.
 */
using UnityEngine;
using UnityEngine.UI;


public class TimerControl : MonoBehaviour
{
	public Transform TimerBar;
	public GameObject goLeft, goRight;
	public bool r, l;
	public float speed;
	public GameObject car;
	public float currentAmount;


	// Use this for initialization
	void Start()
	{
		TimerBar.GetComponent<Image>().fillAmount = 1.0f;
	}

	// Update is called once per frame
	void Update()
	{
		if (r) {
			goRight.SetActive (true);
			goLeft.SetActive (false);
			r = false;
		} else if (l) {
			goRight.SetActive (false);
			goLeft.SetActive (true);
			l = false;
		}

		// currentAmount is on a 0 to 100 scale, so 50 fills half the bar.
		TimerBar.GetComponent<Image>().fillAmount = currentAmount / 100;
		if (currentAmount > 0) {
			currentAmount -= speed;
		} else {
			car.GetComponent<NewCarcntl>().lose = true;
		}
	}
}
