// Stand-in for the Google Play Games plug-in, a sign-in service not to be had here: sign-in and
// reports answer false, and each call prints a line.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
	public enum Gravity { BOTTOM }
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static PlayGamesPlatform Activate()
		{
			var platform = new PlayGamesPlatform();
			Social.Active = platform;
			return platform;
		}

		public ILocalUser localUser => this;

		public void Authenticate(Action<bool> callback) => callback(false);

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Console.WriteLine("Play Games: progress " + progress + " on " + achievementID + " not reported");
			callback(false);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			Console.WriteLine("Play Games: score " + score + " on " + board + " not reported");
			callback(false);
		}

		public void ShowAchievementsUI() => Console.WriteLine("Play Games: achievements");
		public void ShowLeaderboardUI() => Console.WriteLine("Play Games: leaderboard");
		public void SetGravityForPopups(BasicApi.Gravity gravity) => Console.WriteLine("Play Games: popups at " + gravity);
	}
}
