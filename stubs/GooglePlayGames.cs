// Stand-in for the Google Play Games plug-in (sign-in is not rebuilt): once activated it is the social
// platform; sign-in succeeds, and reports and the two screens print what they were given and succeed.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static bool DebugLogEnabled;

		private bool signedIn;

		public static void Activate()
		{
			Social.Active = new PlayGamesPlatform();
		}

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return signedIn; } }

		public void Authenticate(Action<bool> callback)
		{
			signedIn = true;
			Console.WriteLine("PlayGames: signed in");
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			Console.WriteLine("PlayGames: score " + score + " to " + board);
			callback(true);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Console.WriteLine("PlayGames: achievement " + achievementID + " " + progress);
			callback(true);
		}

		public void ShowAchievementsUI() { Console.WriteLine("PlayGames: achievements screen"); }
		public void ShowLeaderboardUI() { Console.WriteLine("PlayGames: leaderboard screen"); }
	}
}
