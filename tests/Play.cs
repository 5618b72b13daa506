// A new world for each test, built by the example's own levels through the engine stand-in, and
// the player's moves in it. What the console showed is read back; no script may throw.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable {
	readonly StringWriter console = new StringWriter();
	readonly TextWriter stdout = Console.Out;

	protected Play() {
		Engine.Reset();
		GoldCoinCounter.Inst = new GoldCoinCounter();
		Cars.Int = new Cars();
		GPaymnetManagerExample.isInited = false;
		Scenes.Register();
		Console.SetOut(console);
	}

	public void Dispose() {
		Console.SetOut(stdout);
		Assert.DoesNotContain("error:", Said);
	}

	protected string Said => console.ToString();

	protected static NewCarcntl Car => GameObject.Find("car").GetComponent<NewCarcntl>();

	protected static float Clock => (float)typeof(NewCarcntl).GetField("time", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Car);

	protected static GameObject Find(string name) => GameObject.Find(name);

	protected static string Text(string name) => Find(name).GetComponent<Text>().text;

	// The numbers of the cars that the kept car list holds as owned, in order.
	protected static int[] Owned() => Find("carList").GetComponent<CarList>().carsList.Select(c => c._num).OrderBy(n => n).ToArray();

	protected static int Pref(string key) => PlayerPrefs.GetInt(key);

	protected static void Click(string name) => Engine.Click(name);

	protected static string Other(string side) => side == "r" ? "l" : "r";

	// The game as it starts: "main", loaded and started.
	protected static void Start() {
		Application.LoadLevel("main");
		Engine.Frame();
		Engine.Frame();
	}

	// From the menu into a race, through the quick play or the tournament panel, past the countdown.
	protected static void Race(bool tournament = false) {
		Start();
		if (tournament) {
			Click("tp");
			Click("play");
		} else
			Click("qp");
		Engine.Wait(4.1f);
	}

	protected static TimerControl Shown => (Find("rTim") ?? Find("lTim"))?.GetComponent<TimerControl>();

	protected static bool ArrowUp => Shown != null && !Shown.r && !Shown.l;

	protected static string Arrow => Find("goRight") != null ? "r" : "l";

	// Runs frames until a hazard's timer shows its arrow; the side that the arrow shows.
	protected static string Hazard() {
		for (int i = 0; i < 1200 && !ArrowUp; i++)
			Engine.Frame();
		Assert.True(ArrowUp, "no hazard came");
		return Arrow;
	}

	// One frame of the race, answering a hazard on its arrow's side as soon as the arrow is up.
	protected static void Step() {
		if (ArrowUp)
			Click(Arrow);
		else
			Engine.Frame();
	}

	// Runs frames until a lost panel has opened and started.
	protected static void Lost() {
		for (int i = 0; i < 1200 && Find("pLost") == null && Find("pTourLost") == null; i++)
			Engine.Frame();
		Engine.Frame();
	}

	protected int Heard(string line) => Said.Split(line).Length - 1;

	protected static GameObject[] Pieces() => Engine.objects.Where(o => o.name.EndsWith("(Clone)") && o.GetComponent<NewRoadCntl>() != null).ToArray();
}
