/*
 * Plays whole matches and menu paths through GameTest's host commands: the logo hand-off and
 * first-run language pick, arcade scoring, combos, lives and the bonus roll, the in-match labels
 * and game-over results, timed and endless modes, pause, restart and continue, leaderboard
 * reporting after sign-in, and two DataManager rules called directly. Most tests fix the ball
 * sequence with Load's seed and use Keep or a scripted finger to catch or miss balls. Other
 * assertions read the printed output of the stub services or the text Look returns.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MatchTests : GameTest
{
	[Fact]
	public void TheLogoHandsOnToTheGameWhoseLanguageIsPickedOnTheFirstRunOnly()
	{
		// This test loads the Logo scene directly, not through Load, so the language choice is
		// made on a first run with no saved preference.
		Host.systemLanguage = SystemLanguage.French;
		Host.LoadScene("Logo");
		Run("wait 1.9");
		Assert.NotNull(Find("LogoManager"));
		Run("wait 0.2");
		Assert.Null(Find("LogoManager"));
		Assert.True(Showing("MainMenu"));
		Assert.Equal("FRANÇAISE", PlayerPrefs.GetString("Language"));
		Assert.Equal("FRANÇAISE", Localization.language);

		Host.systemLanguage = SystemLanguage.German;
		// A saved choice wins over a different system language on later loads.
		Load();
		Assert.Equal("FRANÇAISE", Localization.language);

		// Clearing the preferences makes the next load pick again from the system language.
		PlayerPrefs.DeleteAll();
		Host.systemLanguage = SystemLanguage.ChineseSimplified;
		Load();
		Assert.Equal("简体中文", Localization.language);
	}

	[Fact]
	public void ArcadeCatchesPayTheComboGoalsCostLivesAndTheLastOneEndsInTheBonusRoll()
	{
		Load(5);
		Run("click ButtonManager PlayArcadeClick");
		Assert.True(Showing("StoreMenu"));
		Run("click StoreManager OnNextButtonClick", "click ButtonManager HidePanel", "wait 0.5");
		Assert.Contains("label Label_Go_GRP(Clone)/Label: Ready", Commands.Look());
		Until(Playing, 2);
		Until(() => Balls().Length > 0, 1);

		// Only a catch that raises the combo by exactly one counts; otherwise Keep waits again.
		for (int catches = 0; catches < 3; )
		{
			int combo = Combo.Count, coins = DataManager.CollectedCoins, score = DataManager.Score;
			Keep(() => Combo.Count != combo, 30);
			if (Combo.Count == combo + 1)
			{
				catches++;
				Assert.Equal(coins + DataManager.GetComboCoins(Combo.Count), DataManager.CollectedCoins);
				// The score grows by ten times the new combo. For example, a third catch in a row
				// adds 30.
				Assert.Equal(score + 10 * Combo.Count, DataManager.Score);
				Assert.Contains("Combo " + Combo.Count, Commands.Look());
			}
		}

		// The gloves come in late: their edge meets the ball as its centre passes the goal line (they
		// follow the finger a frame later). That is a block, not a goal.
		for (int i = 0, blocks = 0; blocks < 3; i++)
		{
			Assert.True(i < 3000, "timed out");
			Soccer ball = Coming();
			// Looks two frames ahead, because the gloves follow the finger one frame late.
			Vector3 next = ball == null ? Vector3.zero : ball.transform.position + ball.rigidbody.velocity * 2 * Host.frameTime;
			bool late = next.z <= -94 && next.z > -94.25f && next.y < 2.4f;
			// The gloves wait 1.5 beside the ball on its side nearer the centre. Only in the late
			// window do they close to 0.45, so that just their edge meets the ball.
			Vector3 aim = Camera.main.WorldToScreenPoint(new Vector3(next.x + (late ? 0.45f : 1.5f) * (next.x > 0 ? -1 : 1), next.y, -94));
			Host.Touch(aim.x, aim.y);
			if (late)
			{
				Run("wait 0.1");
				Assert.Equal(BallState.Block, ball.CurrentState);
				blocks++;
			}
		}

		int lives = DataManager.Lives, best = Combo.MaxComboCount;
		// Sending the finger to the corner lets the next ball score. That costs one life and
		// resets the combo.
		Run("touch 0 0", "release");
		Until(() => DataManager.Lives < lives, 30);
		Assert.Equal(lives - 1, DataManager.Lives);
		Assert.Equal(0, Combo.Count);
		Until(() => !Playing(), 120);
		Assert.True(Showing("BonusPanel"));
		// When the match ends, the gloves are removed and the bonus panel shows the best combo.
		Assert.Null(GameObject.FindGameObjectWithTag("Gloves"));
		Assert.Equal(best.ToString(), Find("BestCombo").GetComponent<UILabel>().text);
		Run("wait 2.2");
		// After 2.2 s the roll shows a digit. The bonus is that digit times the best combo; for
		// example, 4 with a best of 3 gives 12 coins.
		int digit = int.Parse(Find("Digit").GetComponent<UILabel>().text), total = DataManager.TotalCoins;
		Assert.Equal((digit * best).ToString(), Find("BonusCoins").GetComponent<UILabel>().text);
		Run("click RandomCoinsManager_1num OnRandomEnd");
		Assert.Equal(total + digit * best, DataManager.TotalCoins);
		Assert.Equal(GameState.Over, GameStateManager.currentState);
	}

	[Fact]
	public void TheMenuLabelsFollowTheMatchAndTheGameOverMenuShowsItsResults()
	{
		// The trailing newline makes the match exact, so a value of 1 cannot match a label showing
		// 10.
		void Shows(string label, int value) => Assert.Contains("label Content/" + label + ": " + value + "\n", Commands.Look());
		Load(5);
		StartArcade();
		Keep(() => Combo.Count > 0, 30);
		Shows("Score", DataManager.Score);
		Shows("TotalCoins", DataManager.TotalCoins);
		Shows("ComboCount", 1);
		int lives = DataManager.Lives;
		Run("touch 0 0", "release");
		Until(() => DataManager.Lives < lives, 30);
		Shows("Lives", lives - 1);

		// NoClickAskForLogin turns down the sign-in offer, which leads to the game-over menu.
		Lose();
		Run("click ButtonManager NoClickAskForLogin");
		Assert.True(Showing("GameOverMenu"));
		Shows("GoalSave", DataManager.GoalSaves);
		Shows("MissedBall", DataManager.MissedBall);
		// The ratio is an integer percentage. For example, 3 saves of 8 kicks give 37.
		Shows("SaveRatio", DataManager.GoalSaves * 100 / DataManager.TotalSoccerKick);
		Shows("TotalKick", DataManager.TotalSoccerKick);
	}

	[Fact]
	public void EachDurationSetsItsAchievementAndTheMatchEndsWhenItsTimeIsUp()
	{
		Load();
		// Each duration button completes its achievement as soon as it is chosen; the last choice,
		// one minute, is the one that is played.
		foreach (var (click, row) in new[] { ("ThreeMinutesClick", "ACH11"), ("FiveMinutesClick", "ACH17"), ("OneMinuteClick", "ACH04") })
		{
			Run("click ButtonManager PlayTimelimitedClick");
			Assert.True(Showing("TimeSelectionMenu"));
			Run("click ButtonManager " + click);
			Assert.True(Showing("StoreMenu"));
			Assert.DoesNotContain(AchievementManager.Instance.GetUnfinishedAchievements(), a => a.RowName == row);
		}
		Run("click StoreManager OnNextButtonClick", "click ButtonManager HidePanel");
		Until(Playing, 3);
		// Near the end of the minute the match is still running and shows 1 second left. No lives
		// were lost, though the test never touched the screen.
		Run("wait 59.5");
		Assert.True(Playing());
		Assert.Contains("label Content/TimeLeft: 1\n", Commands.Look());
		Assert.Equal(3, DataManager.Lives);
		// The match ends within the next second, once the playing time passes 60.
		Until(() => !Playing(), 1);
		Assert.True(GameManager.playingTime > 60);
		Assert.True(Showing("BonusPanel"));
	}

	[Fact]
	public void EndlessPlaysWithTheStoreChoiceUntilThePlayerLeavesAndRestartsFromTeamSelection()
	{
		// A saved store choice is in place before loading. The match then uses Gloves_02 and
		// Stadium03.
		PlayerPrefsX.SetIntArray("Store:selectedItemArray", new[] { 0, 0, 1, 2 });
		Load();
		Run("click ButtonManager PlayEndlessClick");
		Assert.Equal(GameState.TeamSelection, GameStateManager.currentState);
		Assert.True(Showing("TeamSelectionMenu"));
		Run("center CountryGrid Brazil", "click ButtonManager GotoStadiumClick", "click ButtonManager StartGameClick");
		Assert.True(Playing());
		Assert.True(Showing("GamePlayingMenu"));
		Assert.NotNull(Find("Gloves_02_GRP(Clone)"));
		Assert.NotNull(Find("Stadium03(Clone)"));

		// Thirty seconds with the finger away let more than five kicks through, yet Endless keeps
		// all three lives.
		Run("touch 0 0", "release", "wait 30");
		Assert.True(DataManager.TotalSoccerKick > 5);
		Assert.True(Playing());
		Assert.Equal(3, DataManager.Lives);

		// Restarting Endless goes back to team selection and closes the confirm dialog.
		Run("click ButtonManager PauseClick", "click ButtonManager RestartClick", "click ButtonManager RestartGameYesClick");
		Assert.True(Showing("TeamSelectionMenu"));
		Assert.False(Showing("RestartGame"));
	}

	[Fact]
	public void PauseResumeRestartBackAndTheMainMenu()
	{
		Load();
		Run("click ButtonManager SettingsClick");
		Assert.True(Showing("SettingsMenu"));
		Run("click ButtonManager BackClick");
		Assert.True(Showing("MainMenu"));
		Assert.Equal(GameState.NotStart, GameStateManager.currentState);

		StartArcade();
		Until(() => Balls().Length > 0, 3);
		// Releasing and waiting puts a ball in flight before the pause.
		Run("release", "wait 0.3", "click ButtonManager PauseClick");
		Assert.Equal(GameState.Pause, GameStateManager.currentState);
		Assert.True(Showing("PauseMenu"));
		Transform ball = Balls()[0].transform;
		Vector3 at = ball.position;
		Run("wait 5");
		// While paused, the ball does not move and no life is lost.
		Assert.Equal(at, ball.position);
		Assert.Equal(3, DataManager.Lives);
		Run("click ButtonManager ResumeClick", "wait 0.1");
		Assert.True(Playing());
		Assert.True(Showing("GamePlayingMenu"));
		Assert.NotEqual(at, ball.position);
		// The focus command pauses the match, and the pause menu opens.
		Run("focus");
		Assert.True(Showing("PauseMenu"));
		Run("click ButtonManager ResumeClick", "pause");
		Assert.Equal(GameState.Pause, GameStateManager.currentState);

		Run("click ButtonManager RestartClick");
		Assert.True(Showing("RestartGame"));
		Run("click ButtonManager RestartGameNoClick");
		Assert.True(Showing("PauseMenu"));
		Assert.False(Showing("RestartGame"));
		// Confirming a restart in Arcade goes back to the store menu, not straight into play.
		Run("click ButtonManager RestartClick", "click ButtonManager RestartGameYesClick");
		Assert.True(Showing("StoreMenu"));
		Run("click StoreManager OnNextButtonClick", "click ButtonManager HidePanel");
		Until(() => Balls().Length > 0, 3);

		// Leaving for the main menu clears every ball and the gloves.
		Run("click ButtonManager BackToManiMenuClick");
		Assert.True(Showing("MainMenu"));
		Assert.Empty(Balls());
		Assert.Null(GameObject.FindGameObjectWithTag("Gloves"));
	}

	[Fact]
	public void AContinueForThousandCoinsResumesWithFullLivesAndGlovesOrShowsNotEnoughCoins()
	{
		// The saved coins are enough for exactly one continue.
		PlayerPrefs.SetInt("Coins", 1000);
		Load(5);
		StartArcade();
		Lose();
		Run("click ButtonManager NoClickAskForLogin");
		Assert.True(Showing("GameOverMenu"));
		int coins = DataManager.TotalCoins;
		Run("click ButtonManager Continue1000CoinsClick");
		Assert.True(Playing());
		Assert.True(Showing("GamePlayingMenu"));
		Assert.Equal(3, DataManager.Lives);
		Assert.NotNull(Find("Stadium01(Clone)"));
		// The continue costs 1000, and completing ACH07 pays 20 back.
		Assert.Equal(coins - 1000 + 20, DataManager.TotalCoins);
		Assert.DoesNotContain(AchievementManager.Instance.GetUnfinishedAchievements(), a => a.RowName == "ACH07");
		// Play really resumes: a save can still be made.
		Keep(() => DataManager.GoalSaves > 0, 30);

		Lose();
		// The coins no longer cover a second continue, so the not-enough-coins dialog opens over
		// the game-over menu.
		Run("click ButtonManager NoClickAskForLogin", "click ButtonManager Continue1000CoinsClick");
		Assert.True(Showing("NotEnoughCoins"));
		Run("click ButtonManager NoClickNotEnoughCoin");
		Assert.True(Showing("GameOverMenu"));
		Assert.False(Showing("NotEnoughCoins"));
	}

	[Fact]
	public void ScoresAreReportedOnceSignedInAndTheBoardsShow()
	{
		Load(5);
		// From the main menu the button shows all leaderboards; during a match it shows the arcade
		// board.
		Assert.Contains("Showing all leaderboards", Output("click ButtonManager BackToManiMenuClick", "click ButtonManager LeaderboardClick"));
		StartArcade();
		Assert.Contains("Play Games: showing leaderboard ArcadeScore", Output("click ButtonManager LeaderboardClick"));
		Lose();
		Assert.True(Showing("AskForLogin"));
		// Accepting sign-in reports the best combo and the score to their leaderboards.
		string report = Output("click ButtonManager YesClickAskForLogin");
		Assert.Contains("Leaderboard Combo: " + DataManager.MaxComboCount, report);
		Assert.Contains("Leaderboard ArcadeScore: " + DataManager.Score, report);
		Assert.True(Showing("GameOverMenu"));

		Run("click ButtonManager PlayArcadeClick", "click StoreManager OnNextButtonClick", "click ButtonManager HidePanel");
		Until(Playing, 3);
		// Once signed in, losing reports the score straight away and goes to the game-over menu
		// without asking again.
		Assert.Contains("Leaderboard ArcadeScore: ", Output(Lose));
		Assert.True(Showing("GameOverMenu"));
		// Visiting the coin store and coming back reports nothing.
		Assert.DoesNotContain("Leaderboard", Output("click ButtonManager MoreCoinsClick", "click ButtonManager BackClick"));
		Assert.True(Showing("GameOverMenu"));
	}

	[Fact]
	public void TheLastLifeLostEndsOnlyAMatchInPlay()
	{
		Load();
		// Outside play, losing the last life only sets lives to zero; during play it ends the
		// match.
		DataManager.SetLife(1);
		DataManager.ReduceLife();
		Assert.Equal(0, DataManager.Lives);
		Assert.False(Showing("BonusPanel"));
		StartArcade();
		DataManager.SetLife(1);
		DataManager.ReduceLife();
		Assert.True(Showing("BonusPanel"));
	}

	[Fact]
	public void ComboCoinsAreOnePlusTwoUpToTheCombo()
	{
		// Four catches in a row pay 1+2+3+4 = 10 coins, and a combo of zero pays nothing.
		Assert.Equal(10, DataManager.GetComboCoins(4));
		Assert.Equal(0, DataManager.GetComboCoins(0));
	}
}
