/*
 * Holds the game's numbers in static fields: per-match counters, lives, coins, and the chosen ball
 * effect and model. Coins, max lives, effect and model are written to PlayerPrefs when they change
 * and reloaded by Reset, which Awake calls. ResetMatch clears only the per-match counters, while
 * Reset also reloads saved values and refills lives. ReduceLife is the one method that ends a
 * game, calling GameManager.GameOver when lives run out during play. ReportScoreToLeaderboard
 * reads Settings to choose which board gets the score.
 */
using UnityEngine;

public class DataManager : MonoBehaviour
{
    #region Data section

    static int lives;
    static int score;
    static int totalCoins;
    static int collectedCoins;
    static int maxComboCount;
    static int goalSaves;
    static int missedBall;
    static int cleanSave;
    static int totalSoccerKick;
    public static int maxLives;
    public static BallEffect effect;
    public static BallModel model;
    public static GameMode mode;

    public static int Lives { get { return lives; } }
    public static int Score { get { return score; } }
    public static int TotalCoins { get { return totalCoins; } }
    /// <summary>
    /// The combo values come from Combo, not from this class's fields.
    /// </summary>
    public static int ComboCount { get { return Combo.Count; } }
    public static int CollectedCoins { get { return collectedCoins; } }
    public static int GoalSaves { get { return goalSaves; } }
    public static int MissedBall { get { return missedBall; } }
    public static int MaxComboCount { get { return Combo.MaxComboCount; } }
    public static int CleanSave { get { return cleanSave; } }
    public static int TotalSoccerKick { get { return totalSoccerKick; } }

    #endregion
    public static string[] slogan = new string[]
    {
        "Great Save",
        "Super Save",
        "Clean Catching",
        "Awesome",
        "Good",
        "Well Done",
        "Not Bad"
    };
    #region country name list
    /// <summary>
    /// Entry i lines up with countryLabelKey[i]. Both lists hold 32 names in the same order, so
    /// edit them together.
    /// </summary>
    public static string[] countryNames = new string[]{
        "Algeria",
        "Argentina",
        "Australia",
        "Belgium",
        "Bosnia",
        "Brazil",
        "Cameroon",
        "Chile",
        "Colombia",
        "Costa Rica",
        "Croatia",
        "Ecuador",
        "England",
        "France",
        "Germany",
        "Ghana",
        "Greece",
        "Honduras",
        "Iran",
        "Italy",
        "Ivory Coast",
        "Japan",
        "Mexico",
        "Netherlands",
        "Nigeria",
        "Portugal",
        "Russia",
        "South Korea",
        "Spain",
        "Switzerland",
        "Uruguay",
        "USA"
    };
    public static string[] countryLabelKey = new string[]{
        "label_Algeria",
        "label_Argentina",
        "label_Australia",
        "label_Belgium",
        "label_Bosnia",
        "label_Brazil",
        "label_Cameroon",
        "label_Chile",
        "label_Colombia",
        "label_Costarica",
        "label_Croatia",
        "label_Ecuador",
        "label_England",
        "label_France",
        "label_Germany",
        "label_Ghana",
        "label_Greece",
        "label_Honduras",
        "label_Iran",
        "label_Italy",
        "label_IvoryCoast",
        "label_Japan",
        "label_Mexico",
        "label_Netherlands",
        "label_Nigeria",
        "label_Portugal",
        "label_Russia",
        "label_SouthKorea",
        "label_Spain",
        "label_Switzerland",
        "label_Uruguay",
        "label_USA"
    };
    #endregion

    /// <summary>
    /// When true, Reset overrides the saved values with fixed test values.
    /// </summary>
    public static bool debugging = false;


    void Awake()
    {
        Reset();
    }

    #region Add and Reduce

    public static void AddGoalSave()
    {
        goalSaves++;
    }
    public static void AddTotalSoccerKick()
    {
        totalSoccerKick++;
    }
    public static void AddMissedBall()
    {
        missedBall++;
    }
    public static void AddCleanSave()
    {
        cleanSave++;
    }
    public static void AddLife()
    {
        lives++;
    }
    public static void SetLife(int i)
    {
        lives = i;
    }
    /// <summary>
    /// In World Cup mode the new count is saved under "WorldCupLives". Game over fires only while
    /// Playing. For example, going from 1 to 0 while paused only lowers the count.
    /// </summary>
    public static void ReduceLife()
    {
        lives--;
        if(Settings.CurrentGameMode == GameMode.WorldCup)
        {
            PlayerPrefs.SetInt("WorldCupLives", lives);
        }
        if ((lives <= 0) && (GameStateManager.currentState == GameState.Playing))
        {
            GameManager.GameOver();
        }
    }
    public static void AddScore(int count)
    {
        score += count;
    }
    public static void ReduceScore(int count)
    {
        score -= count;
    }
    /// <summary>
    /// Same coin bookkeeping as AddCoin, but it adds no achievement progress.
    /// </summary>
    public static void AddCoinAndEXP(int count)
    {
        collectedCoins += count;

        totalCoins += count;
        PlayerPrefs.SetInt("Coins", totalCoins);
    }

    public static void AddCoin(int count)
    {
        collectedCoins += count;

        totalCoins += count;
        PlayerPrefs.SetInt("Coins", totalCoins);
        AddCoinToAchievement(count);
    }

    /// <summary>
    /// Returns 1 + 2 + … + n. For example, n = 4 gives 10, and n of 0 or less gives 0.
    /// </summary>
    public static int GetComboCoins(int n)
    {
        int sum = 0;
        for (int i = 1; i <= n; i++)
        {
            sum += i;
        }

        return sum;
    }

    /// <summary>
    /// Lowers both the match count and the saved total. ReduceTotalCoin touches only the total, as
    /// continue purchases do.
    /// </summary>
    public static void ReduceCoin(int count)
    {
        collectedCoins -= count;
        totalCoins -= count;
        PlayerPrefs.SetInt("Coins", totalCoins);
    }
    public static void ReduceTotalCoin(int count)
    {
        totalCoins -= count;
        PlayerPrefs.SetInt("Coins", totalCoins);
    }

    /// <summary>
    /// Reloads the saved total before adding, so the in-memory value is replaced by the stored
    /// count plus the amount.
    /// </summary>
    public static void AddTotalCoins(int count, bool isReward)
    {
        totalCoins = PlayerPrefs.GetInt("Coins", 0);
        totalCoins += count;
        PlayerPrefs.SetInt("Coins", totalCoins);
    }

    /// <summary>
    /// Each of the six tiers up to 10,000 gets the full count, the 50,000 tier gets count / 5 and
    /// the 100,000 tier gets count / 10. Integer division drops remainders, so 20 coins add 4 and 2
    /// to the top tiers, while 7 coins add 1 and 0.
    /// </summary>
    public static void AddCoinToAchievement(int count)
    {
        AchievementManager.Instance.AddProgressToAchievement("Collect 100 Coins", count);
        AchievementManager.Instance.AddProgressToAchievement("Collect 500 Coins", count);
        AchievementManager.Instance.AddProgressToAchievement("Collect 1,000 Coins", count);
        AchievementManager.Instance.AddProgressToAchievement("Collect 2,000 Coins", count);
        AchievementManager.Instance.AddProgressToAchievement("Collect 5,000 Coins", count);
        AchievementManager.Instance.AddProgressToAchievement("Collect 10,000 Coins", count);
        AchievementManager.Instance.AddProgressToAchievement("Collect 50,000 Coins", count / 5);
        AchievementManager.Instance.AddProgressToAchievement("Collect 100,000 Coins", count / 10);

        Control_ACH_Label.Refresh();
    }
    #endregion

    /// <summary>
    /// The current lives are unchanged. The new maximum applies at the next ResetLives or Reset.
    /// </summary>
    public static void IncreaseOneMaxLife()
    {
        maxLives++;
        PlayerPrefs.SetInt("MaxLives", maxLives);
    }

    /// <summary>
    /// The enum is stored as its integer value, and Reset casts it back.
    /// </summary>
    public static void SetBallEffect(BallEffect e)
    {
        effect = e;
        PlayerPrefs.SetInt("Effect", (int)e);
    }
    public static void SetBallModel(BallModel m)
    {
        model = m;
        PlayerPrefs.SetInt("Model", (int)m);
    }

    public static void ResetLives()
    {
        lives = maxLives;
    }

    /// <summary>
    /// Clears only per-match counters, leaving lives, maxLives and the coin total as they are.
    /// </summary>
    public static void ResetMatch()
    {
        score = 0;
        collectedCoins = 0;

        goalSaves = 0;
        missedBall = 0;
        cleanSave = 0;
        totalSoccerKick = 0;
    }
    /// <summary>
    /// With no saved data the defaults are 0 coins, 3 max lives, and effect and model 0.
    /// </summary>
    public static void Reset()
    {

        score = 0;
        collectedCoins = 0;

        goalSaves = 0;
        missedBall = 0;
        cleanSave = 0;
        totalSoccerKick = 0;


        totalCoins = PlayerPrefs.GetInt("Coins", 0);
        maxLives = PlayerPrefs.GetInt("MaxLives", 3);
        effect = (BallEffect)PlayerPrefs.GetInt("Effect", 0);
        model = (BallModel)PlayerPrefs.GetInt("Model", 0);


        // The 100000 coins are set in memory only and are not saved, while max lives of 3 is
        // saved. The "FacebookLike" and "Rated" keys are cleared.
        if (debugging)
        {
            maxLives = 3;
            PlayerPrefs.SetInt("MaxLives", 3);
            totalCoins = 100000;
            effect = BallEffect.Fire01;
            model = BallModel.Soccer01;
            PlayerPrefs.SetInt("FacebookLike", 0);
            PlayerPrefs.SetInt("Rated", 0);
        }


        // Lives are refilled only after maxLives is known, either loaded or overridden.
        lives = maxLives;
    }

    /// <summary>
    /// The combo board always receives MaxComboCount. The score goes to the board for the current
    /// mode, and Endless, having no case, reports only the combo.
    /// </summary>
    public static void ReportScoreToLeaderboard()
    {
        Leaderboard.ReportScore(DataManager.MaxComboCount, Leaderboards.Combo);
        switch (Settings.CurrentGameMode)
        {
            case GameMode.Arcade:
                Leaderboard.ReportScore(DataManager.Score, Leaderboards.ArcadeScore);
                break;
            case GameMode.TimeLimited:
                switch (Settings.Timetype)
                {
                    case TimeLimitedType.OneMinute:
                        Leaderboard.ReportScore(DataManager.Score, Leaderboards.TimeLimited1Min);
                        break;
                    case TimeLimitedType.ThreeMinutes:
                        Leaderboard.ReportScore(DataManager.Score, Leaderboards.TimeLimited3Min);
                        break;
                    case TimeLimitedType.FiveMinutes:
                        Leaderboard.ReportScore(DataManager.Score, Leaderboards.TimeLimited5Min);
                        break;
                }
                break;
            case GameMode.WorldCup:
                Leaderboard.ReportScore(DataManager.Score, Leaderboards.WorldCupScore);
                break;
        }
    }
}
