// The main menu: its street, buttons and music, Google Play, language and rate.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests
{
	/// <summary>
	/// These are key/value prefs that unlock characters 1 to 3. The rate test turns
	/// characterThemes_3 off to take away the bubble.
	/// </summary>
	static readonly string[] AllUnlocked = { "characterThemes_1", "1", "characterThemes_2", "1", "characterThemes_3", "1" };

	//***************************
	//			STREET
	//***************************

	[Fact]
	public void StreetShowsTheSelectedSkinWithAPropACarAndItsSky()
	{
		// With skin 3 the street shows its selector, a 0.9 light and rain. With skin 2 the light
		// is 0.3 and there is no rain.
		using (TestHost game = new TestHost("playerSelected", "3"))
		{
			game.Run("wait 2");
			Assert.Equal(3, GameObject.Find("SkinSelected").GetComponent<SkinPackage>().skinID);
			Assert.NotNull(GameObject.Find("CharacterSpot").transform.Find("Selector_3(Clone)"));
			// This passes when at least one of the listed props was spawned, whichever it is.
			Assert.Contains(new[] { "Bench", "Hydrant", "TrashCan", "Mailbox", "Dumpster", "Cat" }, name => GameObject.Find(name + "(Clone)") != null);
			Assert.True(GameObject.Find("Car_0(Clone)") != null || GameObject.Find("Car_1(Clone)") != null);
			Assert.Equal(0.9f, GameObject.Find("Directional Light").GetComponent<Light>().intensity);
			Assert.NotNull(GameObject.Find("Rain(Clone)"));

			// The pref only takes effect on the next start, hence the restart before the sky is
			// checked.
			game.Run("pref playerSelected 2");
			game.Restart();
			game.Run("wait 2");
			Assert.Equal(0.3f, GameObject.Find("Directional Light").GetComponent<Light>().intensity);
			Assert.Null(GameObject.Find("Rain(Clone)"));
		}
	}

	// At 4, 12, 24 and 37 characters and stars; each reported once
	[Fact]
	public void AchievementsFollowCharactersAndStarsOnce()
	{
		using (TestHost game = new TestHost())
		{
			// A fresh save has no starred characters, so no achievement is reported.
			Assert.DoesNotContain("[PlayGames] achievement", game.Run("wait 2"));
		}
		using (TestHost game = new TestHost(UnlockedWithStars(12)))
		{
			// Twelve starred characters pass the 4 and 12 thresholds for both counts, giving ids
			// 3, 4, 7 and 8. Nothing repeats after a restart. Going to 37 reports only the new
			// thresholds, ids 5, 6, 9 and 10.
			Assert.Equal(new[] { 3, 4, 7, 8 }, Achievements(game.Run("wait 2")));
			game.Restart();
			Assert.Empty(Achievements(game.Run("wait 2")));
			// Chunk(2) pairs each key with its value to build one pref command per pair.
			game.Run(UnlockedWithStars(37).Chunk(2).Select(pref => "pref " + pref[0] + " " + pref[1]).ToArray());
			game.Restart();
			Assert.Equal(new[] { 5, 6, 9, 10 }, Achievements(game.Run("wait 2")));
		}
	}

	// The prefs of the first characters, each unlocked with its star
	static string[] UnlockedWithStars(int count)
	{
		// For count 2 this gives characterThemes_0 1 characterObjectiveComplete_0 1
		// characterThemes_1 1 characterObjectiveComplete_1 1, the flat key/value list TestHost
		// takes.
		return Enumerable.Range(0, count).SelectMany(n => new[] { "characterThemes_" + n, "1", "characterObjectiveComplete_" + n, "1" }).ToArray();
	}

	static int[] Achievements(string output)
	{
		// This takes the third space-separated word of each achievement line, strips the prefix
		// and parses the rest, so a word ending in _7 gives 7.
		return output.Split('\n').Where(l => l.StartsWith("[PlayGames] achievement")).Select(l => int.Parse(l.Split(' ')[2].Replace("YOUR_ACHIEVEMENT_ID_", ""))).ToArray();
	}

	// The bubble comes by chance on a load, only while unrated with four characters or more
	[Fact]
	public void RateBubbleNeedsFourCharactersAndAnUnratedGame()
	{
		using (TestHost game = new TestHost(AllUnlocked))
		{
			// The seed fixes the chance so the bubble count is repeatable.
			game.Run("seed 7", "wait 1");
			// The bubble shows on at least one of ten loads with all four unlocked, and on none
			// once characterThemes_3 is off.
			Assert.True(BubbleLoads(game) > 0);
			game.Run("pref characterThemes_3 0");
			Assert.Equal(0, BubbleLoads(game));
			game.Run("pref characterThemes_3 1");

			// Rating is reported and saved as userRankedGame, and after that the bubble never
			// shows again.
			string output = game.Run("press MainMenuUI.ButtonRate", "prefs");
			Assert.Contains("[Analytics] General / General / Rate / 1", output);
			Assert.Contains("userRankedGame = 1", output);
			Assert.Equal(0, BubbleLoads(game));
		}
	}

	/// <summary>
	/// This reloads MainScene ten times, waiting a second each, and counts the loads that spawned
	/// BubbleRate, so the result runs from 0 to 10.
	/// </summary>
	static int BubbleLoads(TestHost game)
	{
		int bubbles = 0;
		for (int i = 0; i < 10; i++)
		{
			game.Run("load MainScene", "wait 1");
			if (GameObject.Find("BubbleRate(Clone)") != null) bubbles++;
		}
		return bubbles;
	}

	//***************************
	//			BUTTONS
	//***************************

	[Fact]
	public void ButtonsFadeOutToTheirScenesWithTheirMusic()
	{
		using (TestHost game = new TestHost())
		{
			// This is the song the menu plays after start. CharacterSelection must keep playing
			// it.
			string song = game.Run("wait 2", "show").Split('\n').First(l => l.StartsWith("music SoundController")).Trim();

			// 0.2 s after Play the fade is still running in MainScene, and by 0.7 s StreetScene
			// has loaded with a game song.
			Assert.Contains("scene: MainScene", game.Run("press MainMenuUI.ButtonPlay", "wait 0.2", "show"));
			string output = game.Run("wait 0.5", "show");
			Assert.Contains("scene: StreetScene", output);
			Assert.Contains("music SoundController: game_song_", output);

			output = game.Run("load MainScene", "wait 1", "press MainMenuUI.ButtonCharacters", "wait 1", "show");
			Assert.Contains("scene: CharacterSelection", output);
			Assert.Contains(song, output);
			// Once CharacterSelection shows, the fader image is fully transparent again.
			Assert.Equal(0f, GameObject.FindWithTag("FadeController").GetComponent<Image>().color.a);

			output = game.Run("load MainScene", "wait 1", "press MainMenuUI.ButtonInsideView", "wait 1", "show");
			Assert.Contains("scene: InsideScene", output);
			Assert.DoesNotContain("music SoundController", output);
		}
	}

	//***************************
	//			GOOGLE PLAY
	//***************************

	[Fact]
	public void SignInButtonSignsOutAndInAndTheOtherButtonsFollow()
	{
		using (TestHost game = new TestHost())
		{
			// Startup tries a silent sign-in, which succeeds, so Leaderboard shows and Sign In is
			// hidden.
			string output = game.Run("wait 2", "show");
			Assert.Contains("[PlayGames] sign in (silent)", output);
			Assert.Contains("button ButtonLeaderboard", output);
			Assert.DoesNotContain("button ButtonSignIn", output);

			// Once signed out, presses on Leaderboard and Achievements send nothing to Play Games,
			// and those buttons are hidden.
			output = game.Run("press MainMenuUI.ButtonSignOut", "wait 0.2", "press MainMenuUI.ButtonLeaderboard", "press MainMenuUI.ButtonAchievements", "show");
			Assert.Contains("button ButtonSignIn", output);
			Assert.DoesNotContain("button ButtonSignOut", output);
			Assert.DoesNotContain("button ButtonAchievements", output);
			Assert.DoesNotContain("[PlayGames] leaderboard", output);
			Assert.DoesNotContain("[PlayGames] achievements", output);

			output = game.Run("press MainMenuUI.ButtonSignIn", "press MainMenuUI.ButtonLeaderboard", "press MainMenuUI.ButtonAchievements", "show");
			// \r is removed so the check matches the plain sign-in line ending in \n and not the
			// earlier silent one.
			Assert.Contains("[PlayGames] sign in\n", output.Replace("\r", ""));
			Assert.Contains("[PlayGames] leaderboard", output);
			Assert.Contains("[PlayGames] achievements", output);
			Assert.Contains("button ButtonLeaderboard", output);
			Assert.DoesNotContain("button ButtonSignIn", output);
		}
	}

	//***************************
	//			LANGUAGE
	//***************************

	[Fact]
	public void LanguageIsChangedOnOkAndKeptAfterARestart()
	{
		using (TestHost game = new TestHost())
		{
			Assert.Contains("button Flag_es", game.Run("wait 2", "press MainMenuUI.ButtonLanguage", "show"));
			// Picking a flag saves nothing; languageSelected is only written on Ok.
			Assert.DoesNotContain("languageSelected", game.Run("press CanvasLanguage.SelectLanguage 2", "prefs"));

			string output = game.Run("press CanvasLanguage.ButtonOk", "show", "prefs");
			Assert.DoesNotContain("button Flag_es", output);
			Assert.Contains("languageSelected = 2", output);
			Assert.Contains("text TextTitle: Central de reparto", game.Run("press MainMenuUI.ButtonInsideView", "wait 1", "show"));

			// The language is read back from prefs after a restart.
			game.Restart();
			Assert.Contains("text TextTitle: Central de reparto", game.Run("wait 2", "press MainMenuUI.ButtonInsideView", "wait 1", "show"));
		}
	}
}
