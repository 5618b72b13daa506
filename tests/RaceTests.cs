/*
 * Tests the race level: the countdown, the road pieces with their hazards and decorations, the
 * timers and scoring, the rewards, and losing or pausing. Each test reaches the race through Race
 * or the qp button, then advances time with Engine.Frame and Engine.Wait. Hazard waits for a
 * timer's arrow, Step answers it, and Lost waits for a panel. Checks read the car's fields, its
 * private time field through Clock, PlayerPrefs and the console.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests : Play {
	[Fact]
	public void CountdownRunsThenStartsTheCarSpawnerAndClock() {
		Start();
		Click("qp");
		Engine.Frame();
		var count = Find("count").GetComponent<Text>();
		var shown = new List<string> { count.text };
		// The count shows 3, 2, 1, 0, one second apart, and no car exists during it. One more
		// second removes the countdown and creates the car, the spawner and the clock.
		for (int i = 0; i < 3; i++) {
			Engine.Wait(1f);
			shown.Add(count.text);
			Assert.Null(Find("car"));
		}
		Assert.Equal(new[] { "3", "2", "1", "0" }, shown);
		Engine.Wait(1f);
		Assert.Null(Find("countdown"));
		Assert.All(new[] { "car", "RoadSpawn1", "time" }, name => Assert.NotNull(Find(name)));
		Assert.False(Find("road").GetComponent<NewRoadCntl>().lose);
		// The menu's music object is gone once the race has started.
		Assert.Null(Find("Music"));
	}

	[Fact]
	public void PiecesSpawnWithDecorationsMoveTellTheCarAndTurnOrLight() {
		Race();
		Hazard();
		// At the first hazard exactly one piece has spawned, under roads, with one bush and one
		// tree as its children.
		var first = Pieces().Single();
		Assert.Same(Find("roads").transform, first.transform.parent);
		Assert.Equal(new[] { "bush(Clone)", "tree(Clone)" }, Engine.objects.Where(o => o.transform.parent == first.transform).Select(o => o.name).OrderBy(n => n));
		// Maps each piece kind to the timer that shows and the arrow's side. For the luz pieces
		// the two differ, e.g. luzL shows rTim with an l arrow.
		var told = new Dictionary<string, string> { ["povR"] = "rTim r", ["povL"] = "lTim l", ["luzL"] = "rTim l", ["luzR"] = "lTim r" };
		var passed = new HashSet<GameObject>();
		var decorations = new HashSet<GameObject>();
		// The loop stops once all four piece kinds have passed, with a cap of 20000 steps.
		for (int i = 0; i < 20000 && passed.Select(p => p.name).Distinct().Count() < 4; i++) {
			if (ArrowUp) {
				var piece = Pieces().Last();
				Assert.Equal(told[piece.name.Replace("(Clone)", "")], Shown.gameObject.name + " " + Arrow);
				Assert.Equal(2, Engine.objects.Count(o => o.transform.parent == piece.transform));
				// decorations.Add keeps only decorations not seen before, so beside holds the two
				// spawned for this piece, given as x offsets from it.
				var beside = Engine.objects.Where(o => (o.name == "tree(Clone)" || o.name == "bush(Clone)") && decorations.Add(o))
					.Select(o => o.transform.position.x - piece.transform.position.x).ToList();
				Assert.Equal(2, beside.Count);
				Assert.All(beside, dx => Assert.InRange(Math.Abs(dx), 2.3f, 3.4f));
				// povL decorations lie right of the piece (+1) and povR ones left (-1). A luz
				// piece may use either side, but both of its decorations share it.
				int side = piece.name == "povL(Clone)" ? 1 : piece.name == "povR(Clone)" ? -1 : Math.Sign(beside[0]);
				Assert.All(beside, dx => Assert.Equal(side, Math.Sign(dx)));
			}
			Step();
			// passed.Add checks each piece once, when it first reaches y ≤ -0.5. A pov piece has
			// then turned 1 to 31 or 329 to 359 degrees, and a luz piece finds the car at x 1.1
			// for luzL or -1.1 for luzR.
			foreach (var piece in Pieces().Where(p => p.transform.position.y <= -0.5f && passed.Add(p))) {
				float turn = piece.transform.rotation.eulerAngles.z, x = Car.transform.position.x;
				switch (piece.name) {
				case "povR(Clone)":
					Assert.InRange(turn, 1f, 31f);
					break;
				case "povL(Clone)":
					Assert.InRange(turn, 329f, 359f);
					break;
				default:
					Assert.Equal(piece.name == "luzL(Clone)" ? 1.1f : -1.1f, x);
					break;
				}
			}
		}
		Assert.Equal(4, passed.Select(p => p.name).Distinct().Count());
	}

	[Fact]
	public void ATimerDrainsItsBarAndLosesTheRunWhenEmpty() {
		Race();
		Hazard();
		var bar = Find("bar").GetComponent<Image>();
		float full = bar.fillAmount;
		Engine.Wait(1f);
		// The bar loses 0.29 to 0.31 of its fill per second, so a full bar empties in a little
		// over three seconds.
		Assert.InRange(full - bar.fillAmount, 0.29f, 0.31f);
		Lost();
		Assert.True(Car.lose);
		Assert.NotNull(Find("pLost"));
	}

	[Fact]
	public void EachHazardScoresOnItsArrowsSideTakingTheUsedTimeOffTheClockTheOtherSideLoses() {
		Race();
		var answered = new HashSet<string>();
		for (int i = 0; i < 200 && answered.Count < 4; i++) {
			string side = Hazard();
			Engine.Wait(1f);
			// currentAmount runs on a 0 to 100 scale, so 70 gives used = 0.3. Answering must set
			// the clock to before + one frame's deltaTime − used, within 0.002.
			float used = 1 - Shown.currentAmount / 100, before = Clock;
			int score = Car.score, clicks = Heard("sound: click");
			answered.Add(Shown.gameObject.name + " " + side);
			Click(side);
			Assert.Equal((score + 1).ToString(), Text("score"));
			Assert.InRange(Clock - (before + Time.deltaTime - used), -0.002f, 0.002f);
			Assert.Equal(clicks + 1, Heard("sound: click"));
		}
		Assert.Equal(4, answered.Count);
		// Clicking the side opposite the arrow loses the run.
		Click(Other(Hazard()));
		Assert.True(Car.lose);
	}

	[Fact]
	public void ALightHazardLosesOnItsTimersSide() {
		Race();
		for (int i = 0; i < 200; i++) {
			string side = Hazard();
			// A light hazard is one whose arrow side differs from its timer's side. Clicking the
			// timer's side, Other(side), loses.
			if ((Shown.gameObject.name == "rTim") != (side == "r")) {
				Click(Other(side));
				Assert.True(Car.lose);
				return;
			}
			Click(side);
		}
		Assert.Fail("no light hazard came");
	}

	[Theory]
	[InlineData(99, 1, 2)]
	[InlineData(49, 0, 2)]
	[InlineData(100, 0, 0)]
	public void ANormalRunPaysGoldAtHundredsAndGearAtFiftiesButNotForAResumedScore(int resumed, int gold, int gear) {
		PlayerPrefs.SetInt("curScore", resumed);
		Race();
		Click(Hazard());
		Assert.Equal(resumed + 1, Car.score);
		Assert.Equal((gold, gear), (Pref("gcoin"), Pref("gear")));
	}

	[Fact]
	public void FiveHundredInATournamentPaysSilverGoldAndTheTenCar() {
		PlayerPrefs.SetInt("gcoin", 5);
		PlayerPrefs.SetInt("scoin", 5);
		PlayerPrefs.SetInt("curScore", 499);
		Race(true);
		Click(Hazard());
		// Scoring 500 in a tournament takes silver from 5 to 15 and gold from 5 to 6, and sets ten
		// to 1.
		Assert.Equal((15, 6, 1), (Pref("scoin"), Pref("gcoin"), Pref("ten")));
	}

	[Theory]
	[InlineData(false, "maxscore", "timemaxscore", "pLost")]
	[InlineData(true, "tourscore", "timemaxtourscore", "pTourLost")]
	public void LosingSavesTheBestScoreAndTheCarsBonusTimeAndCrashes(bool tournament, string best, string bestTime, string panel) {
		PlayerPrefs.SetInt("gcoin", 5);
		PlayerPrefs.SetInt("five", 1);
		PlayerPrefs.SetInt("carName", 10);
		PlayerPrefs.SetInt("curTime", 100);
		Race(tournament);
		Click(Hazard());
		for (int i = 0; i < 600 && !Car.lose; i++)
			Engine.Frame();
		float time = Clock;
		var tilt = Car.transform.rotation;
		Engine.Frame();
		// With carName 10 and five at 1, the frame after losing sets the clock to 95% of its
		// value. The saved best time is (int)(time − time/100*5), e.g. 40 saves 38.
		Assert.InRange(Clock - time * 0.95f, -0.001f, 0.001f);
		Assert.Equal((1, (int)(time - time / 100 * 5)), (Pref(best), Pref(bestTime)));
		Assert.Contains("sound: lose", Said);
		Engine.Frame();
		Assert.NotNull(Find(panel));
		// The panel has opened, and the car's rotation has changed from its tilt at losing.
		Assert.True(Car.transform.rotation != tilt);
	}

	[Fact]
	public void PausingANormalRunLosesItAndTheCarCrashes() {
		Race();
		Click(Hazard());
		Engine.Pause();
		Engine.Wait(1f);
		Assert.True(Car.lose);
		Assert.NotNull(Find("pLost"));
		// A pause in a normal run loses it and leaves the car tilted 1 to 30 degrees, above y 0.
		Assert.InRange(Car.transform.rotation.eulerAngles.z, 1f, 30f);
		Assert.True(Car.transform.position.y > 0f);
	}

	[Fact]
	public void PausingATournamentGoesBackToTheMenu() {
		PlayerPrefs.SetInt("gcoin", 5);
		Race(true);
		Engine.Pause();
		Assert.Equal("main", Engine.level);
		Assert.False(GoldCoinCounter.Inst.tournament);
	}

	[Fact]
	public void TheDestroyerRemovesPiecesAndTheCameraFollowsTheCar() {
		Race();
		Hazard();
		var piece = Pieces().Single();
		// After 390 steps the first piece is gone while road remains. 2.5 s after losing, the car
		// is at y 3 and the camera at (0, 6.9, -10).
		for (int i = 0; i < 390; i++)
			Step();
		Assert.DoesNotContain(piece, Engine.objects);
		Assert.NotNull(Find("road"));
		Lost();
		Engine.Wait(2.5f);
		var camera = Find("Main Camera").transform.position;
		Assert.Equal(3f, Car.transform.position.y);
		Assert.Equal((0f, 6.9f, -10f), (camera.x, camera.y, camera.z));
	}

	[Theory]
	[InlineData("back", "main")]
	[InlineData("restart", "game 3")]
	[InlineData("repair", "game 3")]
	public void SpriteButtonsLeaveOrRestartTheRace(string button, string level) {
		Start();
		Click("qp");
		Engine.Frame();
		var road = Find("road");
		Click(button);
		Assert.Equal(level, Engine.level);
		// Each button, clicked during the countdown, replaces the race level, so the old road
		// object no longer exists.
		Assert.DoesNotContain(road, Engine.objects);
	}
}
