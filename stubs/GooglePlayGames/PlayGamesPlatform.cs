// Google Play Games plugin stand-in (not the plugin's code): the sign-in service's own board
// screen. Showing a board prints its id.
using System;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

		public void ShowLeaderboardUI(string leaderboardId)
		{
			Console.WriteLine("Play Games: showing leaderboard " + leaderboardId);
		}
	}
}
