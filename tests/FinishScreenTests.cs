// The finish screen's rewards: gift, rewarded video, interstitial, unlocking with money and
// sharing the picture, each from the end of a run in StreetScene.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using UnityEngine;
using Xunit;

public class FinishScreenTests
{
	/// <summary>
	/// Command strings for TestHost.Run: the main menu's play button and the finish screen's
	/// restart.
	/// </summary>
	const string Play = "press MainMenuUI.ButtonPlay";
	const string Restart = "press UIControl.ButtonPressRestart";
	// The gift's timer an hour from now, as the save keeps it
	static readonly string GiftLater = DateTime.Now.AddHours(1).Ticks.ToString();
	// The characters hired with money: 1, then every third from 6
	static readonly int[] Hired = Enumerable.Range(1, 36).Where(n => n == 1 || n % 3 == 0).ToArray();

	// Starts a run with the commands given and plays it until the finish screen shows
	static string Finish(TestHost game, params string[] commands)
	{
		// Runs the commands, then waits in one-second steps until the finish screen shows. It
		// gives up after 40 steps, so a run that never ends fails the assert instead of hanging.
		string output = game.Run(commands);
		for (int i = 0; i < 40 && !Finished(); i++) output += game.Run("wait 1");
		Assert.True(Finished());
		return output + game.Run("show");
	}

	// The prefs that own these characters
	static string[] Owned(IEnumerable<int> characters)
	{
		// Owned(new[] { 1, 3 }) gives characterThemes_1, 1, characterThemes_3, 1. Hired's filter
		// keeps 1 and every multiple of 3, so Owned(Hired) covers thirteen characters: 1, 3, 6 …
		// 36.
		return characters.SelectMany(n => new[] { "characterThemes_" + n, "1" }).ToArray();
	}

	static bool Finished()
	{
		// A missing UIFinalControl counts as not finished.
		UIFinalControl uiFinalControl = UnityEngine.Object.FindObjectOfType<UIFinalControl>();
		return uiFinalControl != null && uiFinalControl.IsShowingFinishUI;
	}

	//***************************
	//			GIFT
	//***************************

	[Fact]
	public void DueGiftFallsBurstsIntoCoinsAndPaysThenWaitsForItsTimer()
	{
		using (TestHost game = new TestHost("tutorialCompleted", "1"))
		{
			// With no timeGift pref the gift is due. The trailing newline tells the live button
			// apart from the line that adds (not interactable).
			string output = Finish(game, "seed 2", "wait 1", Play);
			Assert.Contains("button ButtonGift" + Environment.NewLine, output);
			int money = PlayerPrefsController.PlayerMoney;

			output = game.Run("press UIControl.ButtonPressGift", "wait 1");
			// A second after the press, the falling box is expected below six units above the
			// player.
			Assert.True(GameObject.Find("BoxGift(Clone)").transform.position.y < GameObject.FindWithTag("Player").transform.position.y + 6f);
			output += game.Run("wait 1.5", "show");
			Assert.Equal(10, GiftBehaviour.CoinsOnGround);
			int reward = PlayerPrefsController.PlayerMoney - money;
			// The pay must lie between RewardGiftBase and RewardGiftBase + 10 ×
			// RewardGiftDecimalMultiplier, and it must be a multiple of ten.
			Assert.InRange(reward, GameRules.RewardGiftBase, GameRules.RewardGiftBase + GameRules.RewardGiftDecimalMultiplier * 10);
			Assert.Equal(0, reward % 10);
			Assert.Contains("text TextPayment: " + reward, output);

			// The other buttons are held until the coins are in
			output = game.Run("press UIControl.ButtonPressMainMenu", "wait 3", "show", "prefs");
			// Three seconds after Main Menu is pressed, the coins are in, the gift is closed and
			// the scene is still StreetScene.
			Assert.Equal(0, GiftBehaviour.CoinsOnGround);
			Assert.False(UIFinalControl.IsShowingGift);
			Assert.Contains("scene: StreetScene", output);
			Assert.Contains("text TextMoney: " + PlayerPrefsController.PlayerMoney, output);
			Assert.Contains("playerMoney = " + (money + reward), output);
			// Matching only 05:59:5 lets the timer read anything from 05:59:50 to 05:59:59, which
			// is about six hours less the seconds gone.
			Assert.Contains("text TextGiftTime: 05:59:5", output);
			Assert.Contains("[Notification] 15 in 21", output);
			// 259200 s is 72 hours.
			Assert.Contains("[Notification] 14 in 259200 s", output);
			Assert.Contains("button ButtonGift (not interactable)", output);
			Assert.Contains("can't press", game.Run("press UIControl.ButtonPressGift"));

			// Due again on the same screen: the new box pays as well
			output = game.Run("pref timeGift 0", "wait 0.1", "press UIControl.ButtonPressGift", "wait 5", "show");
			// The command above set timeGift to 0, so the gift was due again, and this second
			// payment is held to the same range as the first.
			Assert.InRange(PlayerPrefsController.PlayerMoney - money - reward, GameRules.RewardGiftBase, GameRules.RewardGiftBase + GameRules.RewardGiftDecimalMultiplier * 10);
			Assert.Contains("button ButtonGift (not interactable)", output);
		}
	}

	//***************************
	//			VIDEO
	//***************************

	// Offered with the gift's timer running and two characters; money alone unlocks no one when
	// every character hired with money is owned
	[Fact]
	public void FinishedVideoRainsCoinsAndPaysItsReward()
	{
		// The prefs join the fixed pairs with Owned(Hired), so every money character is owned
		// while the gift timer is an hour away.
		using (TestHost game = new TestHost(new[] { "tutorialCompleted", "1", "timeGift", GiftLater, "playerMoney", "600" }.Concat(Owned(Hired)).ToArray()))
		{
			string output = Finish(game, "seed 2", "wait 1", Play);
			Assert.Contains("button ButtonVideo", output);
			Assert.DoesNotContain("button ButtonGift", output);
			Assert.DoesNotContain("button ButtonNewCharacter", output);
			int money = PlayerPrefsController.PlayerMoney;

			output = game.Run("press UIControl.ButtonPressShowRewardedVideo", "wait 0.5");
			Assert.Contains("[Ads] Unity Ads video video: Finished", output);
			// Ten coins fall at once, but the money waits: it rises by RewardVideo only after the
			// restart and 2.5 s.
			Assert.Equal(10, CoinsRainBehaviour.CoinsOnGround);
			Assert.Equal(money, PlayerPrefsController.PlayerMoney);

			output = game.Run(Restart, "wait 2.5", "show", "prefs");
			Assert.False(UIFinalControl.IsShowingRewardedVideo);
			Assert.Contains("scene: StreetScene", output);
			Assert.Equal(money + GameRules.RewardVideo, PlayerPrefsController.PlayerMoney);
			Assert.Contains("playerMoney = " + (money + GameRules.RewardVideo), output);
			// The provider shown goes to the end of the saved order
			Assert.Contains("videoOrder_0 = 1", output);
			// Slot 0 now holds provider 1 and slot 2 holds provider 0.
			Assert.Contains("videoOrder_2 = 0", output);
		}
	}

	// Either restores the screen with nothing added; the gift comes back, held by its timer
	[Theory]
	[InlineData("Skipped")]
	[InlineData("Failed")]
	public void SkippedOrFailedVideoRestoresTheScreenWithoutReward(string result)
	{
		using (TestHost game = new TestHost("tutorialCompleted", "1", "timeGift", GiftLater, "characterThemes_1", "1"))
		{
			Finish(game, "seed 2", "wait 1", Play);
			int money = PlayerPrefsController.PlayerMoney;

			// The ad command sets the result the next ad gives; Skipped or Failed must leave no
			// coin rain and add no money.
			string output = game.Run("ad " + result, "press UIControl.ButtonPressShowRewardedVideo", "wait 1", "show");
			Assert.Contains("[Ads] Unity Ads video video: " + result, output);
			Assert.False(UIFinalControl.IsShowingRewardedVideo);
			Assert.Null(UnityEngine.Object.FindObjectOfType<CoinsRainBehaviour>());
			Assert.Equal(money, PlayerPrefsController.PlayerMoney);
			Assert.DoesNotContain("button ButtonVideo", output);
			// Without the video the gift button is back, still not interactable because timeGift
			// is an hour away.
			Assert.Contains("button ButtonGift (not interactable)", output);
		}
	}

	//***************************
	//			INTERSTITIAL
	//***************************

	[Fact]
	public void InterstitialShowsWhenTheRunsCounterRunsOutChartboostsFirst()
	{
		using (TestHost game = new TestHost("tutorialCompleted", "1"))
		{
			// InterstitialCounter is static and is set before the runs. At 2, the first finish
			// shows no interstitial and the second does; after that, the counter is expected back
			// between 4 and 6 inclusive.
			AdManager.InterstitialCounter = 2;
			Assert.DoesNotContain("interstitial", Finish(game, "seed 2", "wait 1", Play) + game.Run("wait 1"));
			string output = Finish(game, Restart) + game.Run("wait 1");
			Assert.Contains("[Ads] Chartboost interstitial", output);
			Assert.DoesNotContain("AdMob interstitial", output);
			Assert.InRange(AdManager.InterstitialCounter, 4, 6);

			// Chartboost has none while the ads fail
			AdManager.InterstitialCounter = 1;
			// At 1 the next finish is due. With ads failing, Chartboost gives nothing and AdMob's
			// interstitial shows.
			output = Finish(game, "ad Failed", Restart) + game.Run("wait 1");
			Assert.Contains("[Ads] AdMob interstitial", output);
			Assert.DoesNotContain("Chartboost interstitial", output);
		}
	}

	//***************************
	//			UNLOCK
	//***************************

	[Fact]
	public void UnlockingANewCharacterBringsHimByBusToTheSignThenToCharacterSelection()
	{
		// With nobody owned and 600 money, the finish offers a new character, not the video.
		using (TestHost game = new TestHost("tutorialCompleted", "1", "playerMoney", "600"))
		{
			string output = Finish(game, "seed 2", "wait 1", Play);
			Assert.Contains("button ButtonNewCharacter", output);
			Assert.DoesNotContain("button ButtonVideo", output);
			int money = PlayerPrefsController.PlayerMoney;

			// seed 2 before the press fixes the random pick, so the bus scene and the hired
			// character repeat from run to run.
			output = game.Run("seed 2", "press UIControl.ButtonPressUnlockChara", "wait 3", "show");
			Assert.Contains("scene: MainScene", output);
			Assert.NotNull(GameObject.Find("Bus(Clone)"));
			// Assert.Equal goes through the stub Vector3.Equals, which is exact, not the tolerant
			// ==, so PedUnlock must sit at exactly (-8, 0, 3).
			Assert.Equal(new Vector3(-8f, 0f, 3f), GameObject.Find("PedUnlock").transform.position);
			Assert.DoesNotContain("button ButtonPlay", output);

			output = game.Run("wait 8", "show", "prefs");
			Assert.Contains("scene: CharacterSelection", output);
			// Single requires exactly one owned character among 1 to 36, the new one, and it must
			// be one of Hired.
			int hired = Enumerable.Range(1, 36).Single(n => PlayerPrefsController.CharacterThemes[n]);
			Assert.Contains(hired, Hired);
			Assert.Contains("characterThemes_" + hired + " = 1", output);
			Assert.Contains("playerMoney = " + (money - PlayerPrefsController.CharacterPrice), output);
		}
	}

	// An owned one comes out: another shot charges again (or opens the store when money is short),
	// cancel goes back to the run with the character selected before
	[Fact]
	public void UnlockingAnOwnedCharacterOffersPlayCancelAndAnotherShot()
	{
		// Hired.SkipLast(1) owns every money character but 36, along with 2, which is selected;
		// 1100 covers two shots of 500.
		using (TestHost game = new TestHost(new[] { "tutorialCompleted", "1", "playerMoney", "1100", "characterThemes_2", "1", "playerSelected", "2" }
			.Concat(Owned(Hired.SkipLast(1))).ToArray()))
		{
			Finish(game, "seed 2", "wait 1", Play);
			int money = PlayerPrefsController.PlayerMoney;

			// seed 1 makes the draw land on an owned character, so IsUnlockNew is false and the
			// three choices show.
			string output = game.Run("seed 1", "press UIControl.ButtonPressUnlockChara", "wait 6", "show");
			Assert.False(DynamicContent.IsUnlockNew);
			Assert.Contains("button ButtonPlay", output);
			Assert.Contains("button ButtonCancel", output);
			Assert.Contains("button ButtonAnotherShot", output);
			Assert.Contains("text TextPlayerMoney: " + (money - 500), output);

			output = game.Run("seed 1", "press UnlockCharacterAnimation.ButtonPressAnotherShot", "wait 6", "show");
			Assert.Contains("scene: MainScene", output);
			Assert.Contains("text TextPlayerMoney: " + (money - 1000), output);
			// After two shots of 500, the third press is expected to open the store and charge
			// nothing, leaving money - 1000.
			game.Run("press UnlockCharacterAnimation.ButtonPressAnotherShot");
			Assert.True(IAPManager.IsOpen);
			Assert.Equal(money - 1000, PlayerPrefsController.PlayerMoney);

			output = game.Run("press IAPManager.ButtonClose", "press UnlockCharacterAnimation.ButtonPressCancel", "wait 1", "show");
			Assert.Contains("scene: StreetScene", output);
			Assert.Equal(2, PlayerPrefsController.PlayerSelected);
			// Cancel leaves playerSelected at 2, and the run's SkinPackage wears skin 2.
			Assert.Equal(2, GameObject.FindWithTag("SkinPackage").GetComponent<SkinPackage>().skinID);
		}
	}

	//***************************
	//			SHARE
	//***************************

	[Fact]
	public void ShareWritesThePictureWithLogoAndTitleAndSendsIt()
	{
		using (TestHost game = new TestHost("tutorialCompleted", "1"))
		{
			Finish(game, "seed 2", "wait 1", Play);
			string output = game.Run("press UIControl.ButtonPressSharePic");
			// Each expected line is a logged Android call, and startActivity must come last in the
			// output.
			Assert.Contains("[Android] Call putExtra(EXTRA_SUBJECT, " + PlayerPrefsController.ShareSubject + ")", output);
			Assert.Contains("[Android] Call putExtra(EXTRA_TEXT, " + PlayerPrefsController.ShareTextGooglePlay + ")", output);
			Assert.Contains("[Android] Call putExtra(EXTRA_STREAM, android.net.Uri)", output);
			Assert.EndsWith("[Android] Call startActivity(android.content.Intent)" + Environment.NewLine, output);

			// Rows go top down: the bottom row holds the title on the left and the logo on the right
			int width, height;
			// The picture is expected in game.DataPath as MyImage.png, at the screen's size.
			byte[] pixels = ReadPng(Path.Combine(game.DataPath, "MyImage.png"), out width, out height);
			Assert.Equal(Screen.width, width);
			Assert.Equal(Screen.height, height);
			// Each row is one filter byte followed by 4 bytes per pixel, so pixel (x, y) starts at
			// y × (width × 4 + 1) + 1 + x × 4; for width 10, pixel (2, 1) starts at 41 + 1 + 8 =
			// 50.
			Func<int, int, string> pixel = (x, y) => string.Join(" ", pixels[(y * (width * 4 + 1) + 1 + x * 4)..][..4]);
			// The stub's ReadPixels writes black, so the middle of the picture is black with alpha
			// 255.
			Assert.Equal("0 0 0 255", pixel(width / 2, height / 2));
			Assert.Equal("204 174 41 255", pixel(0, height - 1));
			Assert.Equal("51 178 76 255", pixel(width - 1, height - 1));
			// 241 pixels in from the right edge, the bottom row is black again, outside the logo.
			Assert.Equal("0 0 0 255", pixel(width - 241, height - 1));
		}
	}

	// The PNG's size and its unfiltered rows, as a viewer reads them
	static byte[] ReadPng(string path, out int width, out int height)
	{
		byte[] file = File.ReadAllBytes(path);
		Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, file[..8]);
		// IHDR data follows the 8-byte signature, its 4-byte length and its 4-byte type, so width
		// sits at byte 16 and height at byte 20.
		width = BinaryPrimitives.ReadInt32BigEndian(file.AsSpan(16));
		height = BinaryPrimitives.ReadInt32BigEndian(file.AsSpan(20));
		MemoryStream data = new MemoryStream();
		// Each chunk is its data plus 12 bytes for length, type and CRC. All IDAT data is joined,
		// since the image may span several chunks.
		for (int o = 8; o < file.Length; o += BinaryPrimitives.ReadInt32BigEndian(file.AsSpan(o)) + 12)
		{
			if (System.Text.Encoding.ASCII.GetString(file, o + 4, 4) == "IDAT")
				data.Write(file, o + 8, BinaryPrimitives.ReadInt32BigEndian(file.AsSpan(o)));
		}
		data.Position = 0;
		MemoryStream raw = new MemoryStream();
		// The rows come back with their leading filter byte; they are unfiltered only because
		// EncodeToPNG always writes filter 0.
		using (ZLibStream z = new ZLibStream(data, CompressionMode.Decompress)) z.CopyTo(raw);
		return raw.ToArray();
	}
}
