// Stand-in for Google Play Games (GooglePlayGames.PlayGamesPlatform): sign-in succeeds; once active, Social's calls come here.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {
	public class PlayGamesPlatform : ISocialPlatform {
		public static bool DebugLogEnabled;

		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

		private bool authenticated;

		public static void Activate() { Social.Active = Instance; }

		/// <summary>
		/// Always succeeds at once, silent or not; the real plugin may show a sign-in screen and
		/// can report failure.
		/// </summary>
		public void Authenticate(Action<bool> callback, bool silent) {
			Console.WriteLine("[PlayGames] sign in" + (silent ? " (silent)" : ""));
			authenticated = true;
			callback(true);
		}

		public bool IsAuthenticated() => authenticated;

		public void SignOut() {
			Console.WriteLine("[PlayGames] sign out");
			authenticated = false;
		}

		public void ShowLeaderboardUI(string leaderboardId) { Console.WriteLine("[PlayGames] leaderboard " + leaderboardId); }

		public void ShowAchievementsUI() { Console.WriteLine("[PlayGames] achievements"); }

		public void ReportScore(long score, string board, Action<bool> callback) {
			Console.WriteLine("[PlayGames] score " + score + " to " + board);
			callback(true);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			Console.WriteLine("[PlayGames] achievement " + achievementID + " " + progress + "%");
			callback(true);
		}
	}
}
