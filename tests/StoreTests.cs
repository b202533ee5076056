/*
 * Drives the game through text commands passed to Run and checks the store: items bought with
 * coins and how they are saved, the models spawned for the chosen items, the dialogs shown when
 * coins are short, the choices read back after a reload, and coin packs bought through the
 * Unibiller test hooks. Coins are seeded through PlayerPrefs before Load, and the results are read
 * from DataManager, PlayerPrefs and the objects in the scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreTests : GameTest
{
	/// <summary>
	/// Centres the item in its grid and presses its lock button. It then confirms in the unlock
	/// dialog that the lock click opened, so the confirm has to come last.
	/// </summary>
	static void Buy(string grid, string item)
	{
		Run("center " + grid + " " + item, "click " + item + " OnLockButtonClick", "click StoreManager OnUnlockYesButtonClick");
	}

	/// <summary>
	/// An item counts as locked while its child object "Locker" is active.
	/// </summary>
	static bool Locked(string item) { return Find(item).transform.Find("Locker").gameObject.activeSelf; }

	[Fact]
	public void ItemsBoughtWithEnoughCoinsAreSavedAndDriveWhatIsSpawned()
	{
		PlayerPrefs.SetInt("Coins", 10000);
		Load();
		Run("click ButtonManager PlayArcadeClick");
		Buy("SoccerGrid", "009_Soccer");
		Buy("PlayerGrid", "002_Player");
		Buy("GlovesGrid", "001_Gloves");
		Buy("StadiumGrid", "001_Stadium");
		// The four prices come off the seeded 10000 in turn, leaving 700 coins.
		Assert.Equal(10000 - 4500 - 2000 - 800 - 2000, DataManager.TotalCoins);
		Assert.False(Locked("009_Soccer"));
		// Once an item is bought, its price label is emptied.
		Assert.Equal("", Find("009_Soccer").transform.Find("CoinLabel").GetComponent<UILabel>().text);
		Assert.Equal(1, PlayerPrefs.GetInt("Store:soccerBought_009"));
		// The saved selection holds one index per category, in the order soccer, player, gloves,
		// stadium.
		Assert.Equal(new[] { 9, 2, 1, 1 }, PlayerPrefsX.GetIntArray("Store:selectedItemArray"));

		// Leaving the store and hiding the panel starts play. Each spawned clone's name carries
		// the bought index plus one, so 001_Stadium gives Stadium02.
		Run("click StoreManager OnNextButtonClick", "click ButtonManager HidePanel");
		Assert.NotNull(Find("Stadium02(Clone)"));
		Assert.NotNull(Find("Gloves_02_GRP(Clone)"));
		// Balls appear only after a delay, so the test waits up to 5 for the first one.
		Until(() => Balls().Length > 0, 5);
		Assert.NotNull(Find("Player_03_Soldier(Clone)"));
		Soccer ball = Balls()[0];
		Assert.Equal("SoccerModel_9(Clone)", ball.transform.GetChild(0).name);
		Run("wait 0.3");
		// The fire effect for ball 9 follows the ball, matching its x to three decimal places.
		Assert.Equal(ball.transform.position.x, Find("Fire9(Clone)").transform.position.x, 3);
	}

	[Fact]
	public void ALockedItemStaysLockedWithoutTheCoinsAndCannotBePlayed()
	{
		// No coins are seeded here, so the purchase below has to fail.
		Load();
		Run("click ButtonManager PlayArcadeClick", "center SoccerGrid 003_Soccer", "click 003_Soccer OnLockButtonClick");
		Assert.True(Showing("UnlockPanel"));
		// Confirming without enough coins swaps the unlock dialog for the buy-coins panel and
		// saves nothing.
		Run("click StoreManager OnUnlockYesButtonClick");
		Assert.True(Showing("BuyCoinsPanel"));
		Assert.False(Showing("UnlockPanel"));
		Assert.True(Locked("003_Soccer"));
		Assert.Equal(0, DataManager.TotalCoins);
		Assert.Equal(0, PlayerPrefs.GetInt("Store:soccerBought_003"));
		Assert.Equal(0, PlayerPrefsX.GetIntArray("Store:selectedItemArray")[0]);

		// Going on with a locked item selected shows a warning and keeps the store open.
		Run("click StoreManager OnNextButtonClick");
		Assert.True(Showing("WarningPanel"));
		Assert.True(Showing("StoreMenu"));
		Run("click StoreManager OnBuyCoinsYesButtonClick");
		Assert.True(Showing("MoreCoinsMenu"));
	}

	[Fact]
	public void WhatWasBoughtAndChosenIsReadBackOnTheNextRun()
	{
		PlayerPrefs.SetInt("Coins", 5000);
		Load();
		Run("click ButtonManager PlayArcadeClick");
		Buy("StadiumGrid", "002_Stadium");
		// A second Load stands for the next run of the game, with PlayerPrefs kept.
		Load();
		// The short wait lets the grids settle before the test reads which child each one centred
		// on.
		Run("click ButtonManager PlayArcadeClick", "wait 0.1");
		Assert.False(Locked("002_Stadium"));
		Assert.True(Locked("001_Stadium"));
		Assert.Equal("002_Stadium", Find("StadiumGrid").GetComponent<UICenterOnChild>().centeredObject.name);
		Assert.Equal("000_Soccer", Find("SoccerGrid").GetComponent<UICenterOnChild>().centeredObject.name);
	}

	[Fact]
	public void CoinPacksAreUnpaidUntilATestPaysAndRestoreFindsNothingToRestore()
	{
		// Each purchase reports its result only in the log output, which Output captures.
		Assert.Contains("onBillerReady:SUCCESS", Output(() => Load()));
		Run("click ButtonManager MoreCoinsClick");
		Assert.True(Showing("MoreCoinsMenu"));
		Assert.Contains("Billing: restore found nothing", Output("click RestoreButton"));
		Assert.Contains("Billing: com.garrarix.worldcup2014.10000coins not paid", Output("click Buy_10000coins"));
		Assert.Equal(0, DataManager.TotalCoins);

		// A pack stays unpaid until MarkPaidForTest marks it. After that, the same click pays out
		// 10000 coins.
		Unibiller.MarkPaidForTest("com.garrarix.worldcup2014.10000coins");
		Assert.Contains("Alert: Purchase Successful | You have bought 10000 coins! | [OK]", Output("click Buy_10000coins"));
		Assert.Equal(10000, DataManager.TotalCoins);

		Unibiller.MarkPaidForTest("com.garrarix.worldcup2014.unlockall");
		// Unlock-all adds 50000 coins to the 10000 already held and marks every store item bought.
		Run("click Buy_unlockall");
		Assert.Equal(60000, DataManager.TotalCoins);
		Assert.All(Host.Objects.Select(g => g.GetComponent<StoreItemScript>()).Where(s => s != null), s => Assert.True(s.IsBought));
		Assert.Equal(1, PlayerPrefs.GetInt("Store:glovesBought_005"));

		// The share action hides the banner, and it stays hidden through the 0.2 wait.
		string share = Output("click ButtonManager FacebookShareClick", "wait 0.2");
		Assert.Contains("Ads: banner hidden", share);
		Assert.DoesNotContain("Ads: banner shown", share);

		Unibiller.MarkPaidForTest("com.garrarix.worldcup2014.removead");
		Assert.Contains("Ads: banner hidden", Output("click ButtonManager MoreCoinsClick", "click Buy_removead"));
	}
}
