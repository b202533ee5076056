/*
 * Counts the current run of catches and the best run, both kept in static fields, so every Combo
 * instance reads and changes the same two numbers. Add lengthens the run, raises the best when the
 * run passes it and shows the run as a combo label. It then adds one catch to each catch-count
 * achievement, offers the run length to each hold-run achievement, and refreshes the achievement
 * labels. Restart clears the run alone, and Reset clears both counts.
 */
using UnityEngine;

/// <summary>
/// Catches in a row. A goal or a block breaks the run (Restart); the best run stays until the
/// game is reset.
/// </summary>
public class Combo
{
	private static Combo instance = null;
	/// <summary>
	/// Reading Instance before any Combo exists makes one, and its constructor stores it, so later
	/// reads return that same object.
	/// </summary>
	public static Combo Instance{ get {return instance ==null ? new Combo() : instance;}}

	public Combo()
	{
		instance = this;
	}

	private static int count;
	private static int maxComboCount;

	public static int Count { get { return count; } }
	public static int MaxComboCount { get { return maxComboCount; } }

	public void Add()
	{
		count++;
		if (count > maxComboCount)
		{
			maxComboCount = count;
		}
		DisplayManager.ShowLabel(LabelType.Combo, "Combo " + count, 120);

		AchievementManager.Instance.AddProgressToAchievement("Caught 5 Soccer Balls", 1);
		AchievementManager.Instance.AddProgressToAchievement("Caught 10 Soccer Balls", 1);
		AchievementManager.Instance.AddProgressToAchievement("Caught 50 Soccer Balls", 1);
		AchievementManager.Instance.AddProgressToAchievement("Caught 100 Soccer Balls", 1);
		AchievementManager.Instance.AddProgressToAchievement("Caught 200 Soccer Balls", 1);
		AchievementManager.Instance.AddProgressToAchievement("Caught 500 Soccer Balls", 1);
		AchievementManager.Instance.AddProgressToAchievement("Caught 1,000 Soccer Balls", 1);
		AchievementManager.Instance.AddProgressToAchievement("Caught 2,000 Soccers Balls", 1);
		AchievementManager.Instance.AddProgressToAchievement("Caught 5,000 Soccers Balls", 1);
		// SetProgressToAchievement only ever raises saved progress, so each of these rows ends up
		// holding the longest run reached so far; a run of 3 after an earlier run of 5 leaves 5.
		AchievementManager.Instance.SetProgressToAchievement("Hold First Ball", count);
		AchievementManager.Instance.SetProgressToAchievement("Hold 3 Combo Balls", count);
		AchievementManager.Instance.SetProgressToAchievement("Hold 5 Combo Balls", count);
		AchievementManager.Instance.SetProgressToAchievement("Hold 10 Combo Balls", count);
		AchievementManager.Instance.SetProgressToAchievement("Hold 20 Combo Balls", count);
		AchievementManager.Instance.SetProgressToAchievement("Hold 30 Combo Balls", count);
		Control_ACH_Label.Refresh();
	}

	public static void Restart()
	{
		count = 0;
	}

	public static void Reset()
	{
		count = 0;
		maxComboCount = 0;
	}
}
