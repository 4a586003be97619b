// Stand-in for Unity Ads (UnityEngine.Advertisements): a video always ready; its result is what the host set.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement {
		//The result of the next videos (the host's `ad` command); it stays as set
		public static ShowResult NextResult = ShowResult.Finished;

		private static bool isInitialized;

		public static bool isSupported => true;

		public static void Initialize(string appId, bool testMode) {
			Console.WriteLine("[Ads] Unity Ads initialize " + appId + (testMode ? " (test mode)" : ""));
			isInitialized = true;
		}

		public static bool IsReady() => isInitialized;

		public static void Show(string zoneId, ShowOptions options) {
			Console.WriteLine("[Ads] Unity Ads video " + zoneId + ": " + NextResult);
			options.resultCallback(NextResult);
		}
	}
}
