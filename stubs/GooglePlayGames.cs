// Stand-in for the Play Games plug-in (GooglePlayGames): a sign-in that succeeds and leaderboards
// kept in memory for the run. No service is reached.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();
		readonly Dictionary<string, List<long>> boards = new Dictionary<string, List<long>>();
		bool signedIn;

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get { return this; } }
		public void Authenticate(Action<bool> callback)
		{
			// Always succeeds at once, unlike the plug-in, whose sign-in can fail.
			signedIn = true;
			callback(true);
		}
		public bool IsAuthenticated() { return signedIn; }
		public void SignOut() { signedIn = false; }

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (signedIn) {
				if (!boards.ContainsKey(board))
					boards[board] = new List<long>();
				boards[board].Add(score);
			}
			callback(signedIn);
		}

		public void ShowLeaderboardUI(string board)
		{
			Console.WriteLine("Leaderboard " + board + ": " + (boards.ContainsKey(board) ? string.Join(", ", boards[board]) : "no scores"));
		}
	}
}
