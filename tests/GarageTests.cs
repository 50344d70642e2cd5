/*
 * Tests the garage. Each test writes a saved game to PlayerPrefs and then adds a SaveGameHandler,
 * which reads that save without a frame being stepped. It then buys, unlocks, paints and upgrades
 * cars through OnlineVehicleManager. Results are read back from the save and from CurrencyManager.
 * Car names are passed both with and without the space, and once in lower case, so the lookups
 * must accept every form.
 */
using System;
using UnityEngine;
using Xunit;

public class GarageTests
{
	static OnlineVehicleManager Garage { get { return OnlineVehicleManager.Instance; } }
	static SaveGameHandler Save { get { return SaveGameHandler.instance; } }

	/// <summary>A fresh scene whose saved game holds the given premium items, before its first frame.</summary>
	static void Build(string premiumItems = "")
	{
		GameScene.Build();
		// The save has to be in PlayerPrefs before the handler on the next line is added, because
		// that handler is the one the tests reach as SaveGameHandler.instance.
		PlayerPrefs.SetString("SaveGame", "{\"money\":0,\"premiumItems\":[" + premiumItems + "]}");
		GameScene.Make("LoadedSave").AddComponent<SaveGameHandler>();
	}

	[Fact]
	public void UpgradesCostByLevelUpToTheCap()
	{
		Build();
		Save.IncrementMoney(2200);
		// Five paid levels cost 25+100+250+500+1250 = 2125, which leaves 2200 − 2125 = 75. Brakes
		// start at level 1 and end at 6, the cap, where a sixth call neither raises the level nor
		// charges.
		int[] prices = { 25, 100, 250, 500, 1250 };
		foreach (int price in prices)
		{
			decimal balance = CurrencyManager.Instance.CheckBalance();
			Assert.Equal(price, Garage.GetUpgradeCost("Car Small", "Brakes"));
			Garage.ApplyUpgrade("Car Small", "Brakes");
			Assert.Equal(balance - price, CurrencyManager.Instance.CheckBalance());
		}
		Assert.Equal(6, Save.GetCar("CarSmall").brakes);
		Garage.ApplyUpgrade("Car Small", "Brakes");
		Assert.Equal(6, Save.GetCar("CarSmall").brakes);
		Assert.Equal(75, Save.money);
	}

	[Fact]
	public void UpgradesAreRefusedWhenShortOrUnknown()
	{
		Build();
		Save.IncrementMoney(120);
		// With 120, the first Handling level leaves 95 and the second is refused, so handling
		// stops at 2. The unknown car and the unknown upgrade then cost nothing.
		Garage.ApplyUpgrade("Car Small", "Handling");
		Garage.ApplyUpgrade("Car Small", "Handling");
		Assert.Equal(2, Save.GetCar("Car Small").handling);
		Garage.ApplyUpgrade("Car Tiny", "Handling");
		Garage.ApplyUpgrade("Car Small", "Turbo");
		Assert.Equal(95, Save.money);

		// Basic paint on Car Big costs 100: it is refused at 95 and bought at exactly 100, leaving
		// 0, so a balance equal to the price is enough.
		Garage.ApplyUpgrade("CarBig", "BasicPaint");
		Assert.Equal(0, Save.GetCar("Car Big").basicPaint);
		Save.IncrementMoney(5);
		Garage.ApplyUpgrade("CarBig", "BasicPaint");
		Assert.Equal(1, Save.GetCar("Car Big").basicPaint);
		Assert.Equal(0, Save.money);
		Assert.Equal(600, Garage.GetUpgradeCost("Car Big", "Stripes"));
	}

	[Fact]
	public void CarsAreBoughtUnlockedPricedAndPainted()
	{
		Build();
		// Car Big costs 1000: it is refused at 999 and bought at exactly 1000.
		Save.IncrementMoney(999);
		Garage.BuyVehicle("Car Big");
		Assert.False(Garage.isUnlocked("CarBig"));
		Save.IncrementMoney(1);
		Garage.BuyVehicle("CarBig");
		Assert.True(Garage.isUnlocked("Car Big"));
		Assert.Equal(0, Save.money);

		Garage.UnlockVehicle("Car Small");
		Assert.True(Garage.isUnlocked("CarSmall"));
		Assert.Equal(500, Garage.GetPrice("carsmall"));
		Assert.Equal(TransactionType.Currency, Garage.GetPurchaseType("Car Small"));

		Garage.SetColour("Car Small", "Red");
		Assert.Equal("Red", AchievementTriggerManager.Instance.CurrentColour);
		// Clearing CurrentColour shows that GetColour also sets the achievement manager's current
		// colour, not only SetColour.
		AchievementTriggerManager.Instance.CurrentColour = null;
		Assert.Equal("Red", Garage.GetColour("CarSmall"));
		Assert.Equal("Red", AchievementTriggerManager.Instance.CurrentColour);
	}

	[Fact]
	public void PremiumSkinsAreOwnedOnlyWhenBought()
	{
		// Premium skins are named by the car name without its space plus the skin. Only an entry
		// marked bought counts, and it holds for that car alone.
		Build("{\"name\":\"CarSmallgold\",\"bought\":true},{\"name\":\"CarSmallsilver\",\"bought\":false}");
		Assert.True(Garage.hasPremiumSkin("Car Small", "gold"));
		Assert.False(Garage.hasPremiumSkin("Car Small", "silver"));
		Assert.False(Garage.hasPremiumSkin("Car Big", "gold"));
	}

	/// <summary>
	/// Both cars are unlocked on the first frame by any one of three things: the premium item
	/// UnlocedkAll marked bought, UnlockAllCheat, or alphaWebVersion. An unbought item does not
	/// unlock them. When they are unlocked, newVehicle ends on Car Big.
	/// </summary>
	[Theory]
	[InlineData("", "", false)]
	[InlineData("", "{\"name\":\"UnlocedkAll\",\"bought\":false}", false)]
	[InlineData("", "{\"name\":\"UnlocedkAll\",\"bought\":true}", true)]
	[InlineData("cheat", "", true)]
	[InlineData("web", "", true)]
	public void UnlockAllOnStart(string flag, string premiumItems, bool unlocked)
	{
		Build(premiumItems);
		Garage.UnlockAllCheat = flag == "cheat";
		ControlScript.Instance.alphaWebVersion = flag == "web";
		Engine.Step(GameScene.FrameTime);
		Assert.Equal(unlocked, Garage.isUnlocked("Car Small") && Garage.isUnlocked("Car Big"));
		Assert.Equal(unlocked ? "Car Big" : null, ControlScript.Instance.newVehicle?.name);
	}

	[Fact]
	public void TheSaveIsReadBackOnStart()
	{
		Build("{\"name\":\"UnlocedkAll\",\"bought\":false}");
		Save.IncrementMoney(300);
		Save.GetCar("Car Big").topSpeed = 3;
		// Scores of 4, 9 and 4 with these flags keep the best, 9.
		Save.SetScore(GPGSIds.leaderboard_triple_cap, 4, true, false);
		Save.SetScore(GPGSIds.leaderboard_triple_cap, 9, true, false);
		Save.SetScore(GPGSIds.leaderboard_triple_cap, 4, true, false);
		Save.SaveLocal(true);

		// A second handler stands for the next launch, and instance now answers from what it read
		// back.
		GameScene.Make("NextStart").AddComponent<SaveGameHandler>();
		Assert.Equal(300, Save.money);
		Assert.Equal(3, Save.GetCar("CarBig").topSpeed);
		Assert.Equal(9, Save.GetScore(GPGSIds.leaderboard_triple_cap));
		Assert.False(Save.GetPremiumItem("UnlocedkAll").bought);
		// With the flags swapped, the lower score of 4 is written to the saved string.
		Save.SetScore(GPGSIds.leaderboard_triple_cap, 4, false, true);
		Assert.Contains("\"score\":4", PlayerPrefs.GetString("SaveGame"));
	}
}
