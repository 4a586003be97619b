// Stand-in for UnityEngine.Social and UnityEngine.SocialPlatforms.ISocialPlatform: calls go to the active platform.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms {
	/// <summary>
	/// Only three of the members of Unity's ISocialPlatform are declared here; the real interface
	/// also has localUser, Authenticate, and the Load methods for scores and achievements.
	/// </summary>
	public interface ISocialPlatform {
		void ReportScore(long score, string board, Action<bool> callback);
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ShowAchievementsUI();
	}
}

namespace UnityEngine {
	public static class Social {
		// What a platform's Activate() sets; until then a plain one that says each call and succeeds
		public static ISocialPlatform Active { get; set; } = new Local();

		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
		public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }

		class Local : ISocialPlatform {
			public void ReportScore(long score, string board, Action<bool> callback) {
				Console.WriteLine("[Social] ReportScore " + score + " " + board);
				callback(true);
			}
			public void ReportProgress(string achievementID, double progress, Action<bool> callback) {
				Console.WriteLine("[Social] ReportProgress " + achievementID + " " + progress);
				callback(true);
			}
			public void ShowAchievementsUI() { Console.WriteLine("[Social] ShowAchievementsUI"); }
		}
	}
}
