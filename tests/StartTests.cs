// The program starts: LoadingScene's services live on into MainScene, and a second run
// finds what the first saved.
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void StartOpensMainSceneKeepsTheServicesAndASecondRunReadsTheSave()
	{
		StringWriter errors = new StringWriter();
		TextWriter stderr = Console.Error;
		Console.SetError(errors);
		try
		{
			using (TestHost game = new TestHost())
			{
				Assert.Contains("scene: LoadingScene", game.Run("wait 0.4", "show"));

				string output = game.Run("wait 1.6", "show", "prefs");
				Assert.Contains("scene: MainScene", output);
				Assert.Contains("text Label: Play", output);
				Assert.Contains("music SoundController: menu_song_", output);
				Assert.Contains("lastBundle = 1", output);
				Assert.NotNull(GameObject.Find("AdManager").GetComponent<AdManager>());
				Assert.NotNull(GameObject.Find("AnalyticsObject").GetComponent<AnalyticsController>());
				Assert.NotNull(GameObject.FindWithTag("GooglePlayController").GetComponent<GooglePlayController>());

				game.Run("press MainMenuUI.ButtonRate");
				game.Restart();
				Assert.Contains("userRankedGame = 1", game.Run("wait 2", "prefs"));
			}
		}
		finally
		{
			Console.SetError(stderr);
		}
		Assert.Equal("", errors.ToString());
	}

	// The video providers' order is kept while the bundle version is the same, and rewritten from
	// the inspector's list when it changes.
	[Fact]
	public void VideoOrderIsKeptForTheSameBundleOnly()
	{
		using (TestHost game = new TestHost("lastBundle", "1", "videoOrder_0", "2", "videoOrder_1", "0", "videoOrder_2", "1"))
		{
			Assert.Contains("videoOrder_0 = 2", game.Run("wait 1", "prefs"));
			game.Run("pref lastBundle 0");
			game.Restart();
			string output = game.Run("wait 1", "prefs");
			Assert.Contains("lastBundle = 1", output);
			Assert.Contains("videoOrder_0 = 0", output);
			Assert.Contains("videoOrder_2 = 2", output);
		}
	}
}
