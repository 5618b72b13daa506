/*
 * Holds run-wide flags in one static instance, such as the tournament mode CarControl reads.
 */
using UnityEngine;


public class GoldCoinCounter {

	public static GoldCoinCounter Inst = new GoldCoinCounter();

	public bool tournament = false;

	public bool usedRepair = false;


}
