/*
 * Tests the lost panel of a normal run (pLost) and of a tournament (pTourLost). Each test races
 * through Race, may score one hazard by clicking its arrow, and waits in Lost for the panel to
 * open. It then clicks the panel's buttons and checks gear, gold, curScore, curTime, the loaded
 * level and the console.
 */
using UnityEngine;
using Xunit;

public class LostPanelTests : Play {
	[Fact]
	public void ContinueSpendsAGearAndKeepsTheScoreAndShareSendsIt() {
		PlayerPrefs.SetInt("gear", 2);
		Race();
		Click(Hazard());
		Lost();
		Assert.Equal("2", Text("lostGears"));
		Click("lostShare");
		Assert.Contains("share: My score is 1\n", Said.Replace("\r", ""));
		Click("lostContinue");
		// Continue costs one gear and keeps curScore at 1. The run's score is still 1 after the
		// next countdown.
		Assert.Equal((1, 1), (Pref("curScore"), Pref("gear")));
		Assert.True(Pref("curTime") >= 10);
		Engine.Wait(4.1f);
		Assert.Equal(1, Car.score);
	}

	[Theory]
	[InlineData("lostRestart", "game 3")]
	[InlineData("lostHome", "main")]
	public void WithNoGearContinueDoesNothingAndTheOthersClearTheRun(string button, string level) {
		PlayerPrefs.SetInt("curScore", 3);
		PlayerPrefs.SetInt("curTime", 20);
		Race();
		Lost();
		var panel = Find("pLost");
		Click("lostContinue");
		// The same panel object still being present shows that Continue without gear neither
		// closed the panel nor reloaded the level.
		Assert.Same(panel, Find("pLost"));
		Click(button);
		Assert.Equal(level, Engine.level);
		Assert.DoesNotContain(panel, Engine.objects);
		Assert.Equal((0, 0), (Pref("curScore"), Pref("curTime")));
	}

	[Fact]
	public void TournamentPanelTakesFiveGoldAndRepairsOnceThenReplays() {
		PlayerPrefs.SetInt("gcoin", 10);
		PlayerPrefs.SetInt("gear", 2);
		Race(true);
		Click(Hazard());
		Lost();
		Assert.Equal(("5", "YOUR SCORE 1"), (Text("tourCoins"), Text("tourScore")));
		Click("tourRepair");
		// A repair leaves gcoin at 10 and gear at 1. After the second loss gcoin is 5 and
		// tourRepair is gone, so a repair is offered once.
		Assert.Equal((10, 1, 1), (Pref("gcoin"), Pref("gear"), Pref("curScore")));
		Engine.Wait(4.1f);
		Assert.Equal(1, Car.score);
		Lost();
		Assert.Equal(5, Pref("gcoin"));
		Assert.Null(Find("tourRepair"));
		Click("tourShare");
		Assert.Contains("My score is 1", Said);
		Click("tourReplay");
		Assert.Null(Find("pTourLost"));
		Assert.True(GoldCoinCounter.Inst.tournament);
		Assert.False(GoldCoinCounter.Inst.usedRepair);
		Assert.Equal(0, Pref("curScore"));
	}

	[Fact]
	public void TournamentReplayWantsFiveGoldLeftAndHomeEndsTheTournament() {
		PlayerPrefs.SetInt("gcoin", 9);
		Race(true);
		Lost();
		// With 9 gold the panel shows 4, and Replay keeps the same panel open, so it wants five
		// gold left.
		Assert.Equal("4", Text("tourCoins"));
		var panel = Find("pTourLost");
		Click("tourReplay");
		Assert.Same(panel, Find("pTourLost"));
		Click("tourHome");
		Assert.Equal("main", Engine.level);
		Assert.False(GoldCoinCounter.Inst.tournament);
	}
}
