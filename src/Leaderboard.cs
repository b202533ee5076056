using UnityEngine;

/// <summary>
/// The score boards of the game service, each known by its Leaderboards name. The player is signed
/// in on first use.
/// </summary>
public static class Leaderboard
{
	public static void ReportScore(int score, Leaderboards board)
	{
		SignIn(() => Social.ReportScore(score, board.ToString(), success => { }));
	}

	public static void ShowLeaderboard(Leaderboards board)
	{
		SignIn(() => GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI(board.ToString()));
	}

	public static void ShowAllLeaderboards()
	{
		SignIn(Social.ShowLeaderboardUI);
	}

	public static void SignIn(System.Action then)
	{
		if (Social.localUser.authenticated)
		{
			then();
		}
		else
		{
			Social.localUser.Authenticate(success => { if (success) then(); });
		}
	}
}
