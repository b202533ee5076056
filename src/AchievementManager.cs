using UnityEngine;
using System.Collections.Generic;
using GoogleFu;

/// <summary>
/// Progress on the rows of GoogleFu.AchievementID, found by NAME and kept in PlayerPrefs under
/// "Achievement:" and the row name, never past the row's target. The change that completes a row
/// pays its reward points in coins and reports it to the game service.
/// </summary>
public class AchievementManager
{
	private static AchievementManager instance = null;
	public static AchievementManager Instance{ get {return instance ==null ? new AchievementManager() : instance;}}

	public AchievementManager()
	{
		instance = this;
	}

	public void AddProgressToAchievement(string name, int count)
	{
		AchievementIDRow row = FindRow(name);
		SetProgress(row, GetProgress(row) + count);
	}

	/// <summary>
	/// Progress lower than what is saved leaves it as it is, so a finished row stays finished.
	/// </summary>
	public void SetProgressToAchievement(string name, int progress)
	{
		AchievementIDRow row = FindRow(name);
		if (progress > GetProgress(row))
		{
			SetProgress(row, progress);
		}
	}

	public List<Achievement> GetUnfinishedAchievements()
	{
		List<Achievement> unfinished = new List<Achievement>();
		foreach (AchievementIDRow row in AchievementID.Instance.Rows)
		{
			if (GetProgress(row) < Target(row))
			{
				unfinished.Add(new Achievement {
					RowName = row._ROWNAME,
					CurrentProgress = GetProgress(row),
					TargetProgress = Target(row),
					RewardPoints = int.Parse(row._REWARDPOINTS)
				});
			}
		}
		return unfinished;
	}

	public void ShowAchievements()
	{
		Leaderboard.SignIn(Social.ShowAchievementsUI);
	}

	private static AchievementIDRow FindRow(string name)
	{
		return AchievementID.Instance.Rows.Find(row => row._NAME == name);
	}

	private static int Target(AchievementIDRow row)
	{
		return int.Parse(row._TARGETPROGRESS);
	}

	private static string Key(AchievementIDRow row)
	{
		return "Achievement:" + row._ROWNAME;
	}

	private static int GetProgress(AchievementIDRow row)
	{
		return PlayerPrefs.GetInt(Key(row), 0);
	}

	private static void SetProgress(AchievementIDRow row, int progress)
	{
		bool wasDone = GetProgress(row) >= Target(row);
		PlayerPrefs.SetInt(Key(row), Mathf.Min(progress, Target(row)));
		if (!wasDone && progress >= Target(row))
		{
			DataManager.AddTotalCoins(int.Parse(row._REWARDPOINTS), true);
			Leaderboard.SignIn(() => Social.ReportProgress(row._GOOGLEPLAYID, 100.0, success => { }));
		}
	}
}
