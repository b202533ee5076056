/*
 * Plays the world-cup mode through scripted commands: choosing a country, getting through each
 * match via the store and the countdown, and checking how the cup moves through WorldCupManager's
 * states. It also covers saving, leaving and continuing a cup, losing a match, winning the final,
 * and how the bracket is kept in PlayerPrefs. PlayMatch and StartWorldCup give the tests a shared
 * path, while GotoNextMatch jumps stages without playing them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldCupTests : GameTest
{
	/// <summary>From the group or tree screen through the store and the V.S countdown, a match kept
	/// to its end, and the bonus roll.</summary>
	static void PlayMatch()
	{
		// Passes through the store and the countdown panel, then waits up to 6 for play to begin.
		Run("click ButtonManager GotoNextMatchClick", "click StoreManager OnNextButtonClick", "click ButtonManager HidePanel");
		Until(Playing, 6);
		// The final whistle comes as a ball flies in, which then no longer counts.
		Keep(() => GameManager.playingTime > 85 && Balls().Any(b => b.rigidbody.velocity.z < 0 && b.transform.position.z < -90), 95);
		// Lives are read before the clock is forced, so they can be compared with what gets saved
		// once the match is over.
		int lives = DataManager.Lives;
		// Setting the playing time to the round length ends the match. The wait and the click then
		// finish the bonus roll.
		GameManager.playingTime = WorldCupManager.RoundTime;
		Run("wait 2.2", "click RandomCoinsManager_1num OnRandomEnd");
		Assert.Equal(lives, PlayerPrefs.GetInt("WorldCupLives"));
	}

	static void StartWorldCup(string country)
	{
		// Opens the cup, centres the country grid on the given country, and starts.
		Run("click ButtonManager PlayWorldCupClick", "center CountryGrid " + country, "click ButtonManager StartWorldCupClick");
	}

	[Fact]
	public void ATournamentIsChosenWonMatchByMatchSavedAndContinued()
	{
		Load(2);
		WorldCupManager.LoadProcessData();
		Run("click ButtonManager PlayWorldCupClick");
		Assert.True(Showing("TeamSelectionMenu"));
		// Algeria is the country selected before the player makes any choice.
		Assert.Equal("Algeria", TeamSelectionManager.CurrentCountry);
		Run("click ButtonManager RandomTeamClick", "wait 0.1");
		Assert.NotEqual("Algeria", TeamSelectionManager.CurrentCountry);
		Run("center CountryGrid Brazil");
		Assert.Equal("Brazil", TeamSelectionManager.CurrentCountry);
		Run("click ButtonManager StartWorldCupClick");
		// The cup opens on the versus screen, which shows the player's country against the drawn
		// opponent.
		Assert.True(Showing("GameWinWorldCup01"));
		string first = WorldCupManager.OpponentCountry;
		string look = Commands.Look();
		Assert.Contains("sprite TeamVSSprites/Player: Brazil", look);
		Assert.Contains("sprite TeamVSSprites/Opponent: " + first, look);
		Assert.Contains("label Player/Name: Brazil", look);

		PlayMatch();
		// One won match moves the cup from the first group game to the second and draws a new
		// opponent.
		Assert.Equal(WorldCupProcessState.TeamPlay02, WorldCupManager.CurrentState);
		Assert.True(Showing("GameWinWorldCup01"));
		Assert.NotEqual(first, WorldCupManager.OpponentCountry);
		Assert.Contains("sprite TeamVSSprites/Opponent: " + WorldCupManager.OpponentCountry, Commands.Look());

		string second = WorldCupManager.OpponentCountry;
		// Leaving for the main menu and coming back offers to continue. Continuing restores the
		// saved opponent.
		Run("click ButtonManager MainmenuClickWorldCup0102");
		Assert.True(Showing("MainMenu"));
		Run("click ButtonManager PlayWorldCupClick");
		Assert.True(Showing("ContinueWorldCup"));
		Run("click ButtonManager ContinueWorldCupTrip");
		Assert.True(Showing("GameWinWorldCup01"));
		Assert.Equal(second, WorldCupManager.OpponentCountry);

		PlayMatch();
		PlayMatch();
		// Three group wins lead into the round of sixteen, with the player in its first slot. The
		// cup is not won yet.
		Assert.Equal(WorldCupProcessState.Play1in16, WorldCupManager.CurrentState);
		Assert.True(Showing("GameWinWorldCup02"));
		Assert.Contains("sprite Teams16/Teams16_0: Brazil", Commands.Look());
		Assert.DoesNotContain("World Champion!", Commands.Look());
	}

	[Fact]
	public void AMatchLostShowsTheWorldCupGameOver()
	{
		Load(5);
		StartWorldCup("Italy");
		Run("click ButtonManager GotoNextMatchClick", "click StoreManager OnNextButtonClick", "click ButtonManager HidePanel");
		Until(Playing, 6);
		Lose();
		Assert.True(Showing("WorldCupGameOver"));
		// A lost match leaves the stage at the first group game.
		Assert.Equal(WorldCupProcessState.TeamPlay01, WorldCupManager.CurrentState);
		// Backing out of the coins menu returns to the game-over screen, not to the main menu.
		Run("click ButtonManager MoreCoinsClick", "click ButtonManager BackClick");
		Assert.True(Showing("WorldCupGameOver"));

		// A new cup, left for the main menu and continued, starts with all its lives.
		Run("click ButtonManager MainmenuClickWorldCupLose");
		StartWorldCup("Italy");
		Run("click ButtonManager MainmenuClickWorldCup0102", "click ButtonManager PlayWorldCupClick", "click ButtonManager ContinueWorldCupTrip");
		Assert.Equal(3, DataManager.Lives);
	}

	[Fact]
	public void TheFinalWonCrownsThePlayerAndPaysTheFirstCupOnce()
	{
		Load(3);
		StartWorldCup("Japan");
		// Six advances take the cup from the first group game straight to the final without
		// playing.
		for (int stage = 0; stage < 6; stage++) WorldCupManager.GotoNextMatch();
		Assert.Equal(WorldCupProcessState.Play1in2, WorldCupManager.CurrentState);
		int coins = DataManager.TotalCoins;
		PlayMatch();
		Assert.Equal(WorldCupProcessState.WinWorldCup, WorldCupManager.CurrentState);
		Assert.True(Showing("GameWinWorldCup02"));
		string look = Commands.Look();
		Assert.Contains("sprite Winner/Winner_0: Japan", look);
		Assert.Contains("label Content/WinLabel: World Champion!", look);
		// A scale of zero hides the next button once the cup is won.
		Assert.Equal(Vector3.zero, Find("NextButton").transform.localScale);
		Assert.True(DataManager.TotalCoins >= coins + 100);
		// The first-cup achievement counts one win, and none of the three achievement name labels
		// shows it.
		Assert.Equal(1, AchievementManager.Instance.GetUnfinishedAchievements().First(a => a.RowName == "ACH10").CurrentProgress);
		Assert.DoesNotContain("Get First World Cup", Enumerable.Range(0, 3).Select(i => Find("Achievement" + i + "Name").GetComponent<UILabel>().text));
	}

	[Fact]
	public void TheBracketHoldsNoCountryTwiceKeepsThePlayerFirstAndIsSavedAsItIs()
	{
		Load(3);
		StartWorldCup("Spain");
		string[] group = PlayerPrefsX.GetStringArray("RandomCountries");
		// Sorted, the saved group holds every country exactly once, with the player's country
		// first.
		Assert.Equal(DataManager.countryNames.OrderBy(c => c), group.OrderBy(c => c));
		Assert.Equal("Spain", group[0]);
		string[] earlier = group;
		for (int stage = 0; stage < 7; stage++) WorldCupManager.GotoNextMatch();
		// In each knockout round, the player stays first, no country repeats, and every team comes
		// from the round before.
		foreach (string round in new[] { "Teams16", "Teams8", "Teams4", "Teams2", "Teams1" })
		{
			string[] teams = PlayerPrefsX.GetStringArray(round);
			Assert.Equal("Spain", teams[0]);
			Assert.Equal(teams.Length, teams.Distinct().Count());
			Assert.Subset(earlier.ToHashSet(), teams.ToHashSet());
			earlier = teams;
		}

		// Loading and then saving the cup data writes back the same preferences, so nothing is
		// altered or reordered.
		var saved = Host.Prefs.ToArray();
		WorldCupManager.LoadProcessData();
		WorldCupManager.SaveProcessData();
		Assert.Equal(saved, Host.Prefs.ToArray());
	}
}
