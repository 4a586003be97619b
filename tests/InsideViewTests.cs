// The HQ office (InsideScene): title, camera, build menu, upgrades, crystals and the video.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InsideViewTests
{
	// A fresh save with these prefs, in the office through the main menu's HQ button
	static TestHost Office(params string[] prefs)
	{
		TestHost game = new TestHost(prefs);
		game.Run("wait 1", "press MainMenuUI.ButtonInsideView", "wait 1");
		return game;
	}

	/// <summary>
	/// GameObject.Find gives null when no active object has the name, so a missing label throws
	/// here rather than being read.
	/// </summary>
	static Text Label(string name)
	{
		return GameObject.Find(name).GetComponent<Text>();
	}

	//***************************
	//			JOBS
	//***************************

	[Fact]
	public void TitleInChosenLanguageFadesAndGoes_SalesRoomCameraSways()
	{
		using (TestHost game = new TestHost())
		{
			// The language pref is set before the office loads, so the title is built in that
			// language.
			game.Run("pref languageSelected 2", "wait 1", "press MainMenuUI.ButtonInsideView", "wait 1");
			Assert.Contains("scene: InsideScene", game.Run("show"));
			Assert.Equal("Central de reparto", Label("TextTitle").text);
			// This is the sales room camera's yaw at load. Two seconds later it must differ at
			// one-decimal precision, which shows that it sways.
			float yaw = GameObject.Find("SalesRoomCamera").transform.localEulerAngles.y;

			game.Run("wait 2");
			// Two seconds in, the title's alpha has started to fall below 1.
			Assert.True(Label("TextTitle").color.a < 1f);
			Assert.NotEqual(yaw, GameObject.Find("SalesRoomCamera").transform.localEulerAngles.y, 1);

			game.Run("wait 1");
			// By three seconds the Title object is gone, not just transparent.
			Assert.Null(GameObject.Find("Title"));
		}
	}

	[Fact]
	public void OneFingerPansWithGlide_TwoFingersZoom_WithinBounds()
	{
		using (TestHost game = Office())
		{
			Transform view = GameObject.Find("Main Camera").transform;
			Camera camera = view.GetComponent<Camera>();
			Vector3 start = view.position;

			// The drag moves the camera along x at once. The wait then shows it keeps gliding more
			// than 0.5 further after release.
			game.Run("drag 150 0");
			Vector3 dragged = view.position;
			Assert.True(dragged.x > start.x);
			game.Run("wait 1");
			Assert.True(view.position.x > dragged.x + 0.5f);

			// Drags far past the edges clamp the camera. This pair ends at the corner (-5, y, -6)
			// and the opposite pair at (5, y, 1.5), while y never changes.
			game.Run("drag 0 3000", "wait 2", "drag -3000 0", "wait 2");
			Assert.Equal(new Vector3(-5f, start.y, -6f), view.position);
			game.Run("drag 0 -3000", "wait 2", "drag 3000 0", "wait 2");
			Assert.Equal(new Vector3(5f, start.y, 1.5f), view.position);

			// A 200 pinch in shrinks the orthographic size into 1.5–2.9, and a 3000 pinch stops at
			// the 1.5 floor. Three 250 pinches out stop at the 4 ceiling rather than passing it.
			game.Run("pinch 200", "wait 1");
			Assert.InRange(camera.orthographicSize, 1.5f, 2.9f);
			game.Run("pinch 3000", "wait 1");
			Assert.Equal(1.5f, camera.orthographicSize);
			game.Run("pinch -250", "pinch -250", "pinch -250", "wait 1");
			Assert.Equal(4f, camera.orthographicSize);
		}
	}

	[Fact]
	public void BackKeyAndBackButtonGoToMainMenuWithNewSong()
	{
		using (TestHost game = Office())
		{
			// The office has no SoundController music, so menu_song must start again on return.
			Assert.DoesNotContain("music SoundController", game.Run("show"));
			string output = game.Run("key Escape", "wait 1", "show");
			Assert.Contains("scene: MainScene", output);
			Assert.Contains("music SoundController: menu_song", output);

			// The office is entered again so that the on-screen back button can be checked to take
			// the same path as Escape.
			game.Run("press MainMenuUI.ButtonInsideView", "wait 1");
			output = game.Run("press InsideViewUIController.ButtonGoMainMenu", "wait 1", "show");
			Assert.Contains("scene: MainScene", output);
			Assert.Contains("music SoundController: menu_song", output);
		}
	}

	[Fact]
	public void BuildShowsNextLevels_PricesByMoney_ChoiceShowsNameLevelPrice_CancelGoesBack()
	{
		// The save has 350 money and sales desk levels 1 and 2 owned.
		using (TestHost game = Office("playerMoney", "350", "insideUnlockedSalesDesk_1", "1", "insideUnlockedSalesDesk_2", "1"))
		{
			// SalesDesk_2 being spawned shows the owned level is read from prefs when the office
			// loads.
			Assert.NotNull(GameObject.Find("SalesDesk_2(Clone)"));

			string output = game.Run("press InsideViewUIController.ButtonBuild", "show");
			Assert.Contains("button ButtonCancel", output);
			Assert.DoesNotContain("button ButtonBack", output);
			Assert.DoesNotContain("ButtonSalesDesk", output);
			// With both desk levels owned the sales desk has no entry, and select index 4 is
			// refused.
			Assert.Contains("can't press", game.Run("press InsideViewUIController.ButtonUpgradeSelect 4"));
			Assert.Contains("text PriceBathroom: 200", output);
			Assert.Contains("text PriceStaffEntertainment: 500", output);
			// Prices are coloured against the 350 money: 200 is affordable and white, while 500 is
			// not and red.
			Assert.Equal(Color.white, Label("PriceBathroom").color);
			Assert.Equal(Color.red, Label("PriceStaffEntertainment").color);

			// Selecting index 0 opens the detail for Bathroom at level 2, with the same 200 as the
			// list.
			output = game.Run("press InsideViewUIController.ButtonUpgradeSelect 0", "show");
			Assert.Contains("text TextUpgradeTitle: Bathroom", output);
			Assert.Contains("text TextUpgradeLevel: Level 2", output);
			Assert.Contains("text TextUpgradePrice: 200", output);

			// Cancel closes both the list and the detail and brings back the office's own buttons.
			output = game.Run("press InsideViewUIController.ButtonCancel", "show");
			Assert.Contains("button ButtonBack", output);
			Assert.Contains("button ButtonBuild", output);
			Assert.Contains("button ButtonCollect", output);
			Assert.DoesNotContain("ButtonBathroom", output);
			Assert.DoesNotContain("TextUpgradeTitle", output);
		}
	}

	[Fact]
	public void BuyingChargesSwapsLevelRaisesCrystalsSavesReports_AndHidesButtonsAMoment()
	{
		// 5000 money covers the 500 staff entertainment upgrade, leaving 4500.
		using (TestHost game = Office("playerMoney", "5000"))
		{
			// The level-0 room is kept to check that it shrinks and is then destroyed when level 1
			// replaces it.
			GameObject old = GameObject.Find("StaffEnvironment_0(Clone)");
			game.Run("press InsideViewUIController.ButtonBuild", "press InsideViewUIController.ButtonUpgradeSelect 2");
			Assert.Equal("Staff entertainment", Label("TextUpgradeTitle").text);

			// Right after buying, analytics reports the upgrade and crystals per day rise from the
			// base 5 to 6. The office buttons are hidden, and the old television has begun to
			// shrink.
			string output = game.Run("press InsideViewUIController.ButtonUpgradeBuy", "wait 0.4", "show");
			Assert.Contains("[Analytics] General / Upgrade_Bought / Upgrade_Bought_3 / 1", output);
			Assert.Contains("text TextCrystalsPerDay: 6", output);
			Assert.DoesNotContain("button ButtonBack", output);
			Assert.DoesNotContain("button ButtonBuild", output);
			Assert.True(old.transform.Find("Television_0").localScale.x < 1f);

			// By 1.2 s the price is saved and level 1 is unlocked in prefs. The old object is
			// destroyed, which Unity's overloaded == reports as null, and a Shine marks the new
			// one.
			output = game.Run("wait 0.8", "prefs");
			Assert.Contains("playerMoney = 4500", output);
			Assert.Contains("insideUnlockedStaffEntertainment_1 = 1", output);
			Assert.True(old == null);
			Transform level = GameObject.Find("StaffEnvironment_1(Clone)").transform;
			Assert.NotNull(GameObject.Find("Shine(Clone)"));

			// After 1.5 s more, the money label shows 4,500 with a group separator, the buttons
			// are back and the new television is at full scale.
			output = game.Run("wait 1.5", "show");
			Assert.Contains("text TextMoney: 4,500", output);
			Assert.Contains("button ButtonBack", output);
			Assert.Contains("button ButtonCollect", output);
			Assert.Equal(Vector3.one, level.Find("Television_1").localScale);

			// Prefs survive the restart, so loading InsideScene spawns level 1 directly.
			game.Restart();
			game.Run("wait 1", "load InsideScene", "wait 0.1");
			Assert.NotNull(GameObject.Find("StaffEnvironment_1(Clone)"));
		}
	}

	[Fact]
	public void BuyingWithoutEnoughMoneyOpensTheStoreInstead()
	{
		using (TestHost game = Office("playerMoney", "399"))
		{
			// 399 money is too little for select index 4, so Buy opens the IAPManager store
			// instead. It charges nothing, unlocks nothing and sends no analytics.
			string output = game.Run("press InsideViewUIController.ButtonBuild", "press InsideViewUIController.ButtonUpgradeSelect 4",
				"press InsideViewUIController.ButtonUpgradeBuy", "prefs");
			Assert.NotNull(Object.FindObjectOfType<IAPManager>());
			Assert.Contains("playerMoney = 399", output);
			Assert.DoesNotContain("insideUnlockedSalesDesk_1", output);
			Assert.DoesNotContain("[Analytics]", output);
		}
	}

	[Fact]
	public void CollectGivesCrystalsPerDay_RestartsTimer_OffersVideoThatPaysWhenFinished()
	{
		using (TestHost game = Office())
		{
			// A fresh save collects 5. The day timer restarts just under 24 hours (23:59:5x),
			// Collect turns non-interactable, and a video offering another 5 appears.
			string output = game.Run("press InsideViewUIController.ButtonCollectCrystals", "show", "prefs");
			Assert.Contains("text TextCrystals: 5", output);
			Assert.Contains("text TextCrystalsTime: 23:59:5", output);
			Assert.Contains("button ButtonCollect (not interactable)", output);
			Assert.Contains("text TextCrystalsOffered: 5", output);
			Assert.Contains("playerCrystals = 5", output);

			// A finished video pays the offered 5, taking the total from 5 to 10, saves it and
			// closes the offer.
			output = game.Run("press VideoForGems.ButtonWatchVideo", "show", "prefs");
			Assert.Contains("[Ads] Unity Ads video video: Finished", output);
			Assert.Contains("text TextCrystals: 10", output);
			Assert.Contains("playerCrystals = 10", output);
			Assert.DoesNotContain("ButtonWatchVideo", output);

			// The timer is still running after a restart, so Collect still can't be pressed.
			game.Restart();
			game.Run("wait 1", "load InsideScene", "wait 0.1");
			Assert.Contains("can't press", game.Run("press InsideViewUIController.ButtonCollectCrystals"));
		}
	}

	[Theory]
	[InlineData("Skipped")]
	[InlineData("Failed")]
	public void VideoSkippedOrFailedPaysNothing(string result)
	{
		using (TestHost game = Office())
		{
			// The "ad" command sets how the next video ends. Here nothing is paid, crystals stay
			// at the 5 from Collect, and the offer still closes.
			string output = game.Run("press InsideViewUIController.ButtonCollectCrystals", "ad " + result, "press VideoForGems.ButtonWatchVideo", "show");
			Assert.Contains("text TextCrystals: 5", output);
			Assert.DoesNotContain("ButtonWatchVideo", output);
		}
	}

	//***************************
	//			RULES
	//***************************

	[Fact]
	public void NoVideoOfferUntilAnAdIsReadyAgain_NoThanksCloses()
	{
		using (TestHost game = Office())
		{
			// Setting timeRevenue to 0 makes Collect ready again without waiting a day. Right
			// after a video no ad is ready, so the second Collect (5 + 5 + 5 = 15) comes with no
			// offer.
			game.Run("press InsideViewUIController.ButtonCollectCrystals", "press VideoForGems.ButtonWatchVideo", "pref timeRevenue 0", "wait 0.1");
			string output = game.Run("press InsideViewUIController.ButtonCollectCrystals", "show");
			Assert.Contains("text TextCrystals: 15", output);
			Assert.DoesNotContain("ButtonWatchVideo", output);

			// After 60 s an offer comes again, and ButtonClose dismisses it without paying, so the
			// total only reaches 20.
			output = game.Run("wait 60", "pref timeRevenue 0", "wait 0.1", "press InsideViewUIController.ButtonCollectCrystals", "press VideoForGems.ButtonClose", "show");
			Assert.Contains("text TextCrystals: 20", output);
			Assert.DoesNotContain("ButtonWatchVideo", output);
		}
	}

	[Fact]
	public void BackKeyIgnoredWhileStoreOpenOrAfterBuying()
	{
		using (TestHost game = Office("playerMoney", "5000"))
		{
			// Escape with the store open must not leave the office.
			game.Run("press InsideViewUIController.ButtonStore", "key Escape", "wait 1");
			Assert.Contains("scene: InsideScene", game.Run("show"));

			// Escape is ignored too while a purchase has just hidden the office buttons.
			game.Run("press IAPManager.ButtonClose", "press InsideViewUIController.ButtonBuild", "press InsideViewUIController.ButtonUpgradeSelect 0",
				"press InsideViewUIController.ButtonUpgradeBuy", "key Escape", "wait 1");
			Assert.Contains("scene: InsideScene", game.Run("show"));
		}
	}
}
