// The character selection: carousel, swipe and selection, unlocking, earning a star, play,
// back and the store.
using UnityEngine;
using Xunit;

/// <summary>
/// Each test owns a TestHost and disposes it through using. The helpers below call the static
/// GameObject.Find, so they take no host and read whatever scene is loaded at that moment.
/// </summary>
public class CharacterSelectionTests
{
	// A fresh save with these prefs, in the character selection through the main menu's button
	static TestHost Selection(params string[] prefs)
	{
		// Prefs are passed as alternating key and value strings, as the tests below give them. The
		// first wait lets the main menu come up, and the last lets the selection scene load.
		TestHost game = new TestHost(prefs);
		game.Run("wait 1", "press MainMenuUI.ButtonCharacters", "wait 1");
		return game;
	}

	static Transform Find(string name)
	{
		return GameObject.Find(name).transform;
	}

	static float CameraX()
	{
		// Characters stand at x = -2.2 × index (see the first test), so this x tells which one is
		// centred: -4.4 means index 2.
		return Find("Main Camera").position.x;
	}

	//***************************
	//			JOBS
	//***************************

	[Fact]
	public void CharactersStandRightToLeft_CameraOnTheSelected_TotalsShown()
	{
		// Three characterObjectiveComplete prefs make the 03 in 03 / 37, and playerSelected 2 puts
		// the camera at -2.2 × 2 = -4.4.
		using (TestHost game = Selection("playerMoney", "1234", "playerCrystals", "56", "characterThemes_1", "1", "characterThemes_2", "1", "playerSelected", "2",
			"characterObjectiveComplete_0", "1", "characterObjectiveComplete_1", "1", "characterObjectiveComplete_2", "1"))
		{
			string show = game.Run("show");
			Assert.Contains("scene: CharacterSelection", show);
			for (int i = 0; i < 4; i++)
				Assert.Equal(-2.2f * i, Find(i.ToString()).position.x, 3);
			Assert.Equal(-4.4f, CameraX(), 3);
			Assert.Contains("text TextMoney: 1,234", show);
			Assert.Contains("text TextCrystals: 56", show);
			Assert.Contains("text TextStarsTotal: 03 / 37", show);
			// Its star is earned: the name shows, no mission
			Assert.Contains("text TextName: Max", show);
			Assert.DoesNotContain("TextObjective", show);
		}
	}

	[Fact]
	public void SwipeGlidesWithinBounds_CharacterUnderTheCameraLiftsSpinsAndShowsLockOrMission()
	{
		// With no playerSelected the carousel starts on index 0. characterObjective_0 at 3 shows
		// as 03 / 05, and nine crystals are one short of the x 10 price met later.
		using (TestHost game = Selection("playerCrystals", "9", "characterObjective_0", "3"))
		{
			string show = game.Run("show");
			Assert.Contains("text TextName: Sam", show);
			Assert.Contains("text TextObjective: 03 / 05", show);
			Assert.Equal("MissionIcon_13", Find("ImageMission").GetComponent<UnityEngine.UI.Image>().sprite.name);
			Transform sam = Find("Selector_0(Clone)");
			// The character under the camera is expected lifted to y 0.55 and scaled 1.3; once the
			// camera moves on, it drops back to 0.1.
			Assert.Equal(0.55f, sam.position.y, 3);
			Assert.Equal(1.3f, sam.localScale.x, 3);
			Quaternion turn = sam.rotation;
			game.Run("wait 0.5");
			// The stub Quaternion has no Equals override, so NotEqual compares the four fields
			// exactly and any turn at all passes.
			Assert.NotEqual(turn, sam.rotation);

			game.Run("swipe -100");
			// Read right after the swipe, before the glide ends; the later check wants the camera
			// more than 0.5 further left once it settles.
			float lifted = CameraX();
			show = game.Run("wait 1", "show");
			Assert.True(CameraX() < lifted - 0.5f);
			Assert.Contains("text TextName: ?", show);
			Assert.Contains("text TextLocked: Hire someone new", show);
			Assert.Contains("button ButtonUnlock (not interactable)", show);
			Assert.DoesNotContain("ButtonPlay", show);
			Assert.Equal(0.1f, sam.position.y, 3);

			show = game.Run("swipe -200", "wait 2", "show");
			Assert.Contains("text TextAmount: x 10", show);
			Assert.Contains("button ButtonUnlock (not interactable)", show);
			// A press on a button that is not interactable answers with can't press instead of
			// running it.
			Assert.Contains("can't press", game.Run("press CharacterSelectionController.UnlockWithStars"));

			// The far end: the last character, hired with money
			show = game.Run("swipe -1000", "wait 2", "swipe -1000", "wait 2", "swipe -1000", "wait 2", "show");
			// The last index is 36, at -2.2 × 36 = -79.2; the camera is expected 0.25 past it, and
			// 0.25 past index 0 at the other end.
			Assert.Equal(-79.45f, CameraX(), 3);
			Assert.Contains("text TextLocked: Hire someone new", show);
			game.Run("swipe 1000", "wait 2", "swipe 1000", "wait 2", "swipe 1000", "wait 2");
			Assert.Equal(0.25f, CameraX(), 3);
		}
	}

	[Fact]
	public void UnlockWithStarsSpendsNone_WithCrystalsCharges_FireworksAndSaved()
	{
		// One earned star buys Max, shown as x 1, and leaves the ten crystals untouched; those
		// then buy Nora and drop to 0.
		using (TestHost game = Selection("playerCrystals", "10", "characterObjectiveComplete_0", "1", "playerSelected", "2"))
		{
			string show = game.Run("show");
			Assert.Contains("text TextAmount: x 1", show);
			Assert.NotNull(GameObject.Find("SelectorExclamationGolden(Clone)"));
			show = game.Run("press CharacterSelectionController.UnlockWithStars", "wait 2", "show");
			Assert.Contains("text TextName: Max", show);
			Assert.Contains("text TextCrystals: 10", show);
			Assert.NotNull(GameObject.Find("Selector_2(Clone)"));
			Assert.NotNull(GameObject.Find("FireworksParticles(Clone)"));

			show = game.Run("swipe -100", "wait 2", "press CharacterSelectionController.UnlockWithStars", "wait 2", "show");
			Assert.Contains("text TextName: Nora", show);
			Assert.Contains("text TextCrystals: 0", show);
			string prefs = game.Run("prefs");
			Assert.Contains("characterThemes_2 = 1", prefs);
			Assert.Contains("characterThemes_3 = 1", prefs);
			Assert.Contains("playerCrystals = 0", prefs);

			// After a restart, only the save can bring Nora back as owned.
			game.Restart();
			Assert.Contains("text TextName: Nora", game.Run("wait 1", "load CharacterSelection", "wait 1", "swipe -100", "wait 2", "show"));
		}
	}

	[Fact]
	public void StarEarnedWhenTheCharacterAtItsTargetIsSelected_OnlyOnce()
	{
		// Lucy is owned with her objective count at 3, taken as her target here, so landing on her
		// earns the star; the first wait on Sam must not.
		using (TestHost game = Selection("characterThemes_1", "1", "characterObjective_1", "3"))
		{
			Assert.DoesNotContain("Earned_Star", game.Run("wait 2"));
			string output = game.Run("swipe -100", "wait 2", "show");
			Assert.Contains("[Analytics] General / Characters_Stars / Earned_Star_1 / 1", output);
			Assert.Contains("text TextStarsTotal: 01 / 37", output);
			Assert.Equal(new Color(1f, 0.85f, 0.2f, 1f), Find("StarOff(Clone)").GetComponent<SpriteRenderer>().color);
			Assert.Contains("characterObjectiveComplete_1 = 1", game.Run("prefs"));

			// The second visit finds characterObjectiveComplete_1 saved, so no analytics event
			// repeats and the star shows as StarOn.
			game.Restart();
			output = game.Run("wait 1", "load CharacterSelection", "wait 1", "swipe -100", "wait 2", "show");
			Assert.DoesNotContain("Earned_Star", output);
			Assert.Contains("text TextStarsTotal: 01 / 37", output);
			Assert.NotNull(GameObject.Find("StarOn(Clone)"));
		}
	}

	[Fact]
	public void PlaySavesAndRenewsTheSongWhenChanged_BackAndEscapeDoNotSave()
	{
		using (TestHost game = Selection("characterThemes_1", "1"))
		{
			// Play changes the selection from 0 to 1, so the music is expected to fade below 0.5
			// and restart. Back and Escape leave it at 0.6 and keep playerSelected at 1.
			AudioSource music = Find("SoundController").GetComponent<AudioSource>();
			game.Run("swipe -100", "wait 1", "press ChracterSelectionUI.ButtonPlay", "wait 0.2");
			Assert.True(music.volume < 0.5f);
			Assert.Contains("music SoundController", game.Run("wait 1", "show"));
			Assert.Contains("scene: MainScene", game.Run("show"));
			Assert.Contains("playerSelected = 1", game.Run("prefs"));

			game.Run("press MainMenuUI.ButtonCharacters", "wait 1");
			Assert.Equal(-2.2f, CameraX(), 3);
			game.Run("swipe 100", "wait 1", "press ChracterSelectionUI.ButtonBack", "wait 0.2");
			Assert.Equal(0.6f, music.volume, 3);
			Assert.Contains("scene: MainScene", game.Run("wait 1", "show"));
			Assert.Contains("playerSelected = 1", game.Run("prefs"));

			game.Run("press MainMenuUI.ButtonCharacters", "wait 1", "swipe 100", "wait 1", "key Escape", "wait 1");
			Assert.Contains("scene: MainScene", game.Run("show"));
			Assert.Contains("playerSelected = 1", game.Run("prefs"));
		}
	}

	[Fact]
	public void StoreHoldsTheCarouselInputUntilClosed()
	{
		using (TestHost game = Selection())
		{
			Assert.Contains("button ButtonClose", game.Run("press ChracterSelectionUI.ButtonStore", "show"));
			// With the store open, the swipe must not move the camera off 0, and Escape must not
			// leave the scene.
			game.Run("swipe -100", "wait 1", "key Escape", "wait 1");
			Assert.Equal(0f, CameraX(), 3);
			Assert.Contains("scene: CharacterSelection", game.Run("show"));

			Assert.DoesNotContain("ButtonClose", game.Run("press IAPManager.ButtonClose", "show"));
			game.Run("swipe -100", "wait 1");
			Assert.True(CameraX() < -1f);
		}
	}

	//***************************
	//			RULES
	//***************************

	// A character unlocked elsewhere (the finish screen's unlock) is where the camera starts, once
	[Fact]
	public void CameraStartsOnTheCharacterBeingUnlocked()
	{
		using (TestHost game = new TestHost("characterThemes_1", "1"))
		{
			game.Run("wait 1");
			// DynamicContent's flags are static and outlive any host, so the test sets them
			// itself. The scene is expected to clear IsUnlocking after using it.
			DynamicContent.IsUnlocking = true;
			DynamicContent.UnlockingCharacter = 1;
			Assert.Contains("text TextName: Lucy", game.Run("load CharacterSelection", "wait 1", "show"));
			Assert.Equal(-2.2f, CameraX(), 3);
			Assert.False(DynamicContent.IsUnlocking);
		}
	}
}
