// Stand-in for the Play Games platform (the sign-in, leaderboard and achievement service, not rebuilt): Activate makes
// it Social.Active; it signs the local user in, keeps the best score of each leaderboard and the achievements reported
// while the player runs, and prints what it does and the board when shown.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		static PlayGamesPlatform instance;

		Dictionary<string, long> best = new Dictionary<string, long>();
		HashSet<string> achievements = new HashSet<string>();

		public static PlayGamesPlatform Instance { get { return instance ?? (instance = new PlayGamesPlatform()); } }
		public ILocalUser localUser { get { return this; } }

		public static void Activate()
		{
			Social.Active = Instance;
		}

		public void Authenticate(Action<bool> callback)
		{
			Console.WriteLine("[Play Games] local user signed in");
			callback(true);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Console.WriteLine("[Play Games] achievement " + achievementID + " at " + progress + "%" + (achievements.Add(achievementID) ? ", unlocked" : ""));
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			long old;
			if (!best.TryGetValue(board, out old) || score > old)
			{
				best[board] = score;
			}
			Console.WriteLine("[Play Games] score " + score + " reported to " + board);
			callback(true);
		}

		public void ShowLeaderboardUI(string board)
		{
			long score;
			Console.WriteLine("[Play Games] leaderboard " + board + ": " + (best.TryGetValue(board, out score) ? "best " + score : "no scores"));
		}
	}
}
