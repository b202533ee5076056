using UnityEngine;

/// <summary>
/// The mode and duration chosen for the coming match, and whether scores may be reported. The
/// report flag is kept in PlayerPrefs, so a player who signed in once is not asked again.
/// </summary>
public static class Settings
{
	private static GameMode currentGameMode;
	private static TimeLimitedType timetype;

	public static GameMode CurrentGameMode { get { return currentGameMode; } }
	public static TimeLimitedType Timetype { get { return timetype; } }
	public static bool CanReportScore { get { return PlayerPrefs.GetInt("CanReportScore", 0) == 1; } }

	public static void SetGameMode(GameMode mode)
	{
		currentGameMode = mode;
	}

	public static void SetTimeType(TimeLimitedType type)
	{
		timetype = type;
	}

	public static void SetCanReportScoreTrue()
	{
		PlayerPrefs.SetInt("CanReportScore", 1);
	}
}
