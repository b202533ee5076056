// Engine stand-in (not Unity): the game service behind Social (sign-in service). Signing in always
// succeeds; scores, achievements and the boards shown are printed.
using System;

namespace UnityEngine
{
	public static class Social
	{
		public static readonly LocalUser localUser = new LocalUser();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Console.WriteLine("Leaderboard " + board + ": " + score);
			callback(true);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Console.WriteLine("Achievement " + achievementID + ": " + progress + "%");
			callback(true);
		}

		public static void ShowAchievementsUI() { Console.WriteLine("Showing achievements"); }
		public static void ShowLeaderboardUI() { Console.WriteLine("Showing all leaderboards"); }
	}

	public class LocalUser
	{
		public bool authenticated { get; private set; }

		public void Authenticate(Action<bool> callback)
		{
			Console.WriteLine("Signed in to the game service");
			authenticated = true;
			callback(true);
		}
	}
}
