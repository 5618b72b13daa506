/*
 * Tests the main menu and the objects it creates that outlive a level change: the music, billing
 * and the car list. Each test starts main with Start, clicks buttons by object name, and checks
 * the loaded level, PlayerPrefs, the console lines and which objects exist.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play {
	[Fact]
	public void GreetingUsesTheSavedName() {
		PlayerPrefs.SetString("name", "Ann");
		Start();
		Assert.Equal("Hi Ann!", Text("Greeting"));
	}

	[Theory]
	[InlineData("garage", "garage")]
	[InlineData("settings", "Settings")]
	[InlineData("qp", "game 3")]
	public void MenuButtonsClickAndLoadTheirLevel(string button, string level) {
		Start();
		Click(button);
		Assert.Equal(level, Engine.level);
		Assert.Contains("sound: click", Said);
	}

	[Fact]
	public void ExitQuitsAndTheClickIsSilentWithSoundOff() {
		PlayerPrefs.SetString("sound", "off");
		Start();
		Click("exit");
		Assert.True(Engine.quit);
		// With sound off, Exit still quits, but no click sound is logged.
		Assert.DoesNotContain("sound: click", Said);
	}

	[Fact]
	public void CupSubmitsTheTournamentBestThenShowsTheBoard() {
		PlayerPrefs.SetInt("tourscore", 37);
		Start();
		Click("cup");
		// Both lines must be adjacent, with the submit line before the show line.
		Assert.Contains("leaderboard YOUR_LEADERBOARD_ID: submit 37\nleaderboard YOUR_LEADERBOARD_ID: show", Said.Replace("\r", ""));
	}

	[Fact]
	public void TournamentPanelShowsGoldAndPlaysWithFive() {
		PlayerPrefs.SetInt("gcoin", 5);
		Start();
		Click("tp");
		Engine.Frame();
		Assert.Equal("5", Text("gold"));
		Click("play");
		Assert.True(GoldCoinCounter.Inst.tournament);
		Assert.Equal("game 3", Engine.level);
	}

	[Fact]
	public void TournamentPanelWantsFiveGoldAndHidesOnAPressOutsideIt() {
		PlayerPrefs.SetInt("gcoin", 4);
		Start();
		Click("tp");
		Click("play");
		Assert.Equal("main", Engine.level);
		Assert.False(GoldCoinCounter.Inst.tournament);
		// A press at (360, 640) leaves the panel up, while one at (100, 100) hides it.
		Engine.Press(360f, 640f);
		Assert.NotNull(Find("pPlayTour"));
		Engine.Press(100f, 100f);
		Assert.Null(Find("pPlayTour"));
	}

	[Fact]
	public void MenuMusicPlaysAndOneCopyLivesAcrossLevels() {
		Start();
		var music = Find("Music");
		Assert.Contains("sound: menu", Said);
		Assert.DoesNotContain("stopped: menu", Said);
		Click("garage");
		Click("home");
		Engine.Frame();
		// After the trip to the garage and back the same music object is found, and exactly one
		// object carries the mus tag.
		Assert.Same(music, Find("Music"));
		Assert.Single(GameObject.FindGameObjectsWithTag("mus"));
	}

	[Fact]
	public void MusicOffKeepsTheMenuSilent() {
		PlayerPrefs.SetString("mus", "off");
		Start();
		Assert.DoesNotContain("sound: menu", Said);
	}

	[Theory]
	[InlineData(null, null, true)]
	[InlineData("off", "off", false)]
	[InlineData("on", "on", false)]
	[InlineData("on", "off", true)]
	public void AdsBannerFollowsItsPrefsAndTheFirstLaunchWritesThem(string ads, string adsoff, bool shown) {
		if (ads != null) {
			PlayerPrefs.SetString("ads", ads);
			PlayerPrefs.SetString("adsoff", adsoff);
		}
		Start();
		Assert.Equal(shown, Find("ads") != null);
		Assert.Equal(ads ?? "on", PlayerPrefs.GetString("ads"));
		Assert.Equal(adsoff ?? "off", PlayerPrefs.GetString("adsoff"));
	}

	[Fact]
	public void BillingIsInitedAndLivesOn() {
		Start();
		Assert.True(GPaymnetManagerExample.isInited);
		Assert.Contains("billing: connected", Said);
		var billing = Find("Billing");
		Click("garage");
		Engine.Frame();
		// The billing object found after the garage has loaded is the same one the menu created.
		Assert.Same(billing, Find("Billing"));
	}

	[Fact]
	public void CarListIsBuiltFromOwnershipDigitsAndKeptOnce() {
		// From cars 101 with five and fifth both at 10, the list holds 0 to 4 plus 5, 7, 11 and
		// 21.
		PlayerPrefs.SetInt("cars", 101);
		PlayerPrefs.SetInt("five", 10);
		PlayerPrefs.SetInt("fifth", 10);
		Start();
		var list = Find("carList");
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 7, 11, 21 }, Owned());
		Click("garage");
		Click("home");
		Engine.Frame();
		Assert.Same(list, Find("carList"));
		Assert.Single(GameObject.FindGameObjectsWithTag("carList"));
	}

	[Fact]
	public void BoughtCarsAreNumberedAsTheirDigitsRebuildThemOnTheNextLaunch() {
		string file = System.IO.Path.GetTempFileName();
		// KeepPrefs is called again after Reset, so the purchases saved in the temp file are what
		// the second launch reads.
		Engine.KeepPrefs(file);
		PlayerPrefs.SetInt("gcoin", 900);
		Start();
		Click("garage");
		Click("shop");
		foreach (var car in new[] { "Car50 (5)", "Car300 (2)", "Car500 (2)" })
			Click(car);
		var expected = new[] { 0, 1, 2, 3, 4, 9, 16, 21 };
		Assert.Equal(expected, Owned());
		Engine.Reset();
		Engine.KeepPrefs(file);
		Start();
		Assert.Equal(expected, Owned());
		System.IO.File.Delete(file);
	}

	[Fact]
	public void PlaySpriteLoadsTheRace() {
		Start();
		Click("Play");
		Assert.Equal("game 3", Engine.level);
	}

	[Fact]
	public void SettingsTogglesSaveAndPauseOrPlayTheMusic() {
		Start();
		Click("settings");
		Click("mus");
		Assert.Equal("off", PlayerPrefs.GetString("mus"));
		// The first click writes "off" and pauses the menu music, and the second writes "on" and
		// plays it again.
		Assert.EndsWith("paused: menu", Said.Trim());
		Click("mus");
		Assert.Equal("on", PlayerPrefs.GetString("mus"));
		Assert.EndsWith("sound: menu", Said.Trim());
		Click("sound");
		Assert.Equal("off", PlayerPrefs.GetString("sound"));
		Click("home");
		Assert.Equal("main", Engine.level);
	}
}
