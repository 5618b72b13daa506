/*
 * Tests the garage car browser and the shop. Garage starts the main level and clicks into the
 * garage; Shop goes on into the shop and runs one more frame. Each test clicks buttons by object
 * name, then checks the loaded level, the shown texts and sprites, the coin, gear and car prefs,
 * and the console lines for sounds, messages and purchases.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageShopTests : Play {
	/// <summary>
	/// The name of the lock sprite: "ok" on an owned car and "coin" on a locked one.
	/// </summary>
	static string Lock => Find("lock").GetComponent<Image>().sprite.name;

	static void Garage() {
		Start();
		Click("garage");
	}

	static void Shop() {
		Garage();
		Click("shop");
		// As Start does for main, one more frame runs after the shop loads and before any shop
		// button is clicked.
		Engine.Frame();
	}

	[Fact]
	public void GarageShowsOwnedAndLockedCarsAndSendsALockedOneToTheShop() {
		Garage();
		// The five starting cars are 0 to 4, so four rights reach the last owned car, which shows
		// no price; the fifth right shows car 1, locked at 50.
		for (int i = 0; i < 4; i++)
			Click("right");
		Assert.Equal("ok", Lock);
		Assert.Null(Find("price"));
		Click("right");
		Assert.Equal("car 1", Find("car").GetComponent<Image>().sprite.name);
		Assert.Equal("coin", Lock);
		Assert.Equal("50", Text("price"));
		Click("car");
		Assert.Equal("Shop", Engine.level);
		Assert.Contains("sound: click", Said);
		Assert.Equal(4, Pref("carName"));
	}

	[Fact]
	public void GaragePricesFollowTheBonusTierAndStopAtBothEnds() {
		Garage();
		// Left on the first car leaves it on standart 1. The 24 rights then pass 4 more owned cars
		// and four tiers of five locked cars.
		Click("left");
		Assert.Equal("standart 1", Find("car").GetComponent<Image>().sprite.name);
		var seen = new List<string>();
		for (int i = 0; i < 24; i++) {
			Click("right");
			// A missing bonus object gives null through ?., which the concatenation turns into
			// nothing. An owned car therefore records "ok ".
			seen.Add((Find("price") == null ? "ok" : Text("price")) + " " + Find("bonus")?.GetComponent<Text>().text);
		}
		// SelectMany expands each pair by its count, so ("50 ", 5) becomes five "50 " entries: 4 +
		// 5 + 5 + 5 + 5 = 24 entries, one per click.
		var expected = new[] { ("ok ", 4), ("50 ", 5), ("100 Time   -5%", 5), ("300 Time   -10%", 5), ("500 Time   -15%", 5) };
		Assert.Equal(expected.SelectMany(e => Enumerable.Repeat(e.Item1, e.Item2)), seen);
	}

	[Fact]
	public void ShopButtonLeadsFromTheGarage() {
		Garage();
		Click("shop");
		Assert.Equal("Shop", Engine.level);
		// Removing \r and trimming lets the log be checked as ending with the click sound followed
		// directly by the level load.
		Assert.EndsWith("sound: click\nlevel: Shop", Said.Replace("\r", "").Trim());
	}

	[Fact]
	public void GarageShowsNameAndBalancesAndSavesTheTypedName() {
		PlayerPrefs.SetString("name", "Ann");
		PlayerPrefs.SetInt("gcoin", 3);
		PlayerPrefs.SetInt("scoin", 40);
		PlayerPrefs.SetInt("gear", 2);
		PlayerPrefs.SetInt("maxscore", 17);
		Garage();
		Engine.Frame();
		Assert.Equal("Ann", Find("name").GetComponent<InputField>().text);
		// Select(Text) maps each object name, in order, to the text of its Text component.
		Assert.Equal(new[] { "3", "40", "2", "Hight score: 17" }, new[] { "gcoin", "scoin", "gear", "highScore" }.Select(Text));
		Engine.Type("name", "Bob");
		Click("home");
		Assert.Equal("main", Engine.level);
		Assert.Equal("Bob", PlayerPrefs.GetString("name"));
	}

	[Fact]
	public void GearIsBoughtWithSilverUntilItRunsShort() {
		PlayerPrefs.SetInt("scoin", 150);
		Shop();
		Click("Gear5");
		// With 150 silver and no gear, Gear5 leaves 50 silver and 5 gear. Gear10 then changes
		// neither value and logs the money message.
		Assert.Equal((50, 5), (Pref("scoin"), Pref("gear")));
		Assert.DoesNotContain("message:", Said);
		Click("Gear10");
		Assert.Equal((50, 5), (Pref("scoin"), Pref("gear")));
		Assert.Contains("message: Error: Not enogh money", Said);
	}

	[Fact]
	public void Silver100TradesOneGoldForAHundredSilver() {
		PlayerPrefs.SetInt("gcoin", 1);
		Shop();
		Click("Silver100");
		Assert.Equal((0, 100), (Pref("gcoin"), Pref("scoin")));
	}

	[Fact]
	public void ACarIsBoughtForGoldAndItsButtonIsGreenAndDeadOnTheNextVisit() {
		PlayerPrefs.SetInt("gcoin", 120);
		Shop();
		Click("Car100 (2)");
		// Starting from 120 gold, Car100 (2) leaves 20 gold, sets five to 10 and adds car 11 to
		// the owned list.
		Assert.Equal((20, 10), (Pref("gcoin"), Pref("five")));
		Assert.Contains(11, Owned());
		Click("home");
		Click("garage");
		Click("shop");
		Engine.Frame();
		var green = Find("Car100 (2)").GetComponent<Image>().color;
		Assert.Equal((0f, 1f, 0f), (green.r, green.g, green.b));
		PlayerPrefs.SetInt("gcoin", 200);
		Click("Car100 (2)");
		// On the later visit the button is pure green, and a click with 200 gold spends nothing.
		Assert.Equal((200, 10), (Pref("gcoin"), Pref("five")));
	}

	[Fact]
	public void ACarWithTooLittleGoldChangesNothing() {
		PlayerPrefs.SetInt("gcoin", 49);
		Shop();
		Click("Car50 (1)");
		Assert.Equal(49, Pref("gcoin"));
		// Without enough gold no cars key is written and the owned list stays at the five starting
		// cars.
		Assert.False(PlayerPrefs.HasKey("cars"));
		Assert.Equal(new[] { 0, 1, 2, 3, 4 }, Owned());
		Assert.Contains("message: Error: Not enogh money", Said);
	}

	[Fact]
	public void RealMoneyItemsWaitForBillingAndAreLeftUnpaid() {
		// Loading Shop directly skips main, so the billing flag stays false as the constructor set
		// it and Gold5 only logs the message. After Shop() passes through main, Gold500 logs an
		// unpaid purchase and writes no gold.
		Application.LoadLevel("Shop");
		Engine.Frame();
		Click("Gold5");
		Assert.Contains("message: Error: PaymnetManager not yet inited", Said);
		Assert.DoesNotContain("purchase", Said);
		Shop();
		Click("Gold500");
		Assert.Contains("purchase gold500: unpaid", Said);
		Assert.False(PlayerPrefs.HasKey("gcoin"));
	}

	[Fact]
	public void ShopHomeGoesToTheMenu() {
		Shop();
		Click("home");
		Assert.Equal("main", Engine.level);
	}
}
