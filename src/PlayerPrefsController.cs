using UnityEngine;
using System.Collections.Generic;
using SmartLocalization;

/// <summary>
/// The saved game state. The static constructor loads every value from PlayerPrefs the first time
/// the class is used; after that the values live here, the scripts change them, and each Save_*
/// method writes its part back. Arrays are saved one key per index, as key + "_" + index.
/// </summary>
public static class PlayerPrefsController
{

	//***************************
	//			GENERAL
	//***************************

	public static LanguageManager languageManager;						//Set by LoadingScreen
	public static int LanguageSelected;									//Flag index of CanvasLanguage, which saves it
	public static bool EnableSFX;
	public static bool IsTutorial;										//Until TutorialScript saves tutorialCompleted

	//Language codes in the order of the CanvasLanguage flags
	private static string[] languageCodes = {"en", "ru", "es", "ca", "pt", "de", "fr", "it", "ja", "ko"};


	//***************************
	//			PLAYER
	//***************************

	public static int PlayerMoney;
	public static int PlayerCrystals;
	public static int PlayerCrystalsPerDay;								//Counted by Get_CrystalsPerDay
	public static int PlayerSelected;
	public static int PlayerHighscore;


	//***************************
	//			CHARACTERS
	//***************************

	/// <summary>
	/// One entry per Skin_&lt;n&gt; prefab, indexed by skinID: 37 characters, 0 Default and owned
	/// from the start, the others hired with money (Default), stars or crystals.
	/// </summary>
	public static bool[] CharacterThemes = new bool[37];				//Unlocked
	public static int[] CharacterObjective = new int[37];				//Mission progress
	public static bool[] CharacterObjectiveComplete = new bool[37];		//Star earned

	public const int CharacterPrice = 500;								//Money to hire a character


	//***************************
	//			STATS
	//***************************

	public static int statsCoins;										//Money ever earned
	public static int statsDeadCar;
	public static int statsDeadPedestrian;
	public static int statsDeadObstacle;
	public static int statsDeadTime;


	//***************************
	//			STREET
	//***************************

	//Cars and pedestrians on a square: start + square index * increment
	public static float SpawnCarStart;
	public static float SpawnCarIncrement;
	public static float SpawnPedestrianStart;
	public static float SpawnPedestrianIncrement;


	//***************************
	//			SHARE
	//***************************

	public const string ShareSubject = "SHARE_SUBJECT_PLACEHOLDER";
	public const string ShareTitle = "SHARE_TITLE_PLACEHOLDER";
	public const string ShareTextGooglePlay = "SHARE_TEXT_PLACEHOLDER_GOOGLE_PLAY";
	public const string ShareTextSlideMe = "SHARE_TEXT_PLACEHOLDER_SLIDEME";


	//***************************
	//			HQ
	//***************************

	//One flag per level (level 0 owned) and the price of each level
	public static bool[] InsideUnlockedSalesDesk = new bool[3];
	public static int[] InsidePriceSalesDesk = {0, 400, 1200};
	public static bool[] InsideUnlockedSalesDecoration = new bool[3];
	public static int[] InsidePriceSalesDecoration = {0, 300, 900};
	public static bool[] InsideUnlockedStaffDecoration = new bool[3];
	public static int[] InsidePriceStaffDecoration = {0, 300, 900};
	public static bool[] InsideUnlockedStaffEntertainment = new bool[3];
	public static int[] InsidePriceStaffEntertainment = {0, 500, 1500};
	public static bool[] InsideUnlockedBathroom = new bool[3];
	public static int[] InsidePriceBathroom = {0, 200, 600};


	//***************************
	//			LOAD
	//***************************

	static PlayerPrefsController()
	{
		// The saved language is put in force again; with none saved the LanguageManager keeps its
		// own.
		int savedLanguage = PlayerPrefs.GetInt("languageSelected", -1);
		if(savedLanguage != -1)
		{
			LanguageSelected = savedLanguage;
			LanguageManager.Instance.ChangeLanguage(languageCodes[LanguageSelected]);
		}
		EnableSFX = PlayerPrefs.GetInt("enableSFX", 1) == 1;
		IsTutorial = PlayerPrefs.GetInt("tutorialCompleted", 0) == 0;

		PlayerMoney = PlayerPrefs.GetInt("playerMoney", 0);
		PlayerCrystals = PlayerPrefs.GetInt("playerCrystals", 0);
		PlayerSelected = PlayerPrefs.GetInt("playerSelected", 0);
		PlayerHighscore = PlayerPrefs.GetInt("playerHighscore", 0);

		for(int i = 0; i < CharacterThemes.Length; i++)
		{
			// The first character is owned from the start.
			CharacterThemes[i] = PlayerPrefs.GetInt("characterThemes_" + i, (i == 0) ? 1 : 0) == 1;
			CharacterObjective[i] = PlayerPrefs.GetInt("characterObjective_" + i, 0);
			CharacterObjectiveComplete[i] = PlayerPrefs.GetInt("characterObjectiveComplete_" + i, 0) == 1;
		}

		statsCoins = PlayerPrefs.GetInt("statsCoins", 0);
		statsDeadCar = PlayerPrefs.GetInt("statsDeadCar", 0);
		statsDeadPedestrian = PlayerPrefs.GetInt("statsDeadPedestrian", 0);
		statsDeadObstacle = PlayerPrefs.GetInt("statsDeadObstacle", 0);
		statsDeadTime = PlayerPrefs.GetInt("statsDeadTime", 0);

		SpawnCarStart = PlayerPrefs.GetFloat("spawnCarStart", 2f);
		SpawnCarIncrement = PlayerPrefs.GetFloat("spawnCarIncrement", 0.5f);
		SpawnPedestrianStart = PlayerPrefs.GetFloat("spawnPedestrianStart", 2f);
		SpawnPedestrianIncrement = PlayerPrefs.GetFloat("spawnPedestrianIncrement", 0.5f);

		LoadInsideUnlocked("insideUnlockedSalesDesk", InsideUnlockedSalesDesk);
		LoadInsideUnlocked("insideUnlockedSalesDecoration", InsideUnlockedSalesDecoration);
		LoadInsideUnlocked("insideUnlockedStaffDecoration", InsideUnlockedStaffDecoration);
		LoadInsideUnlocked("insideUnlockedStaffEntertainment", InsideUnlockedStaffEntertainment);
		LoadInsideUnlocked("insideUnlockedBathroom", InsideUnlockedBathroom);

		Get_CrystalsPerDay();
	}

	private static void LoadInsideUnlocked(string _key, bool[] _unlocked)
	{
		for(int i = 0; i < _unlocked.Length; i++)
		{
			// Level 0 is owned from the start.
			_unlocked[i] = PlayerPrefs.GetInt(_key + "_" + i, (i == 0) ? 1 : 0) == 1;
		}
	}


	//***************************
	//			GETTERS
	//***************************

	public static int Get_StarsEarned()
	{
		int stars = 0;
		for(int i = 0; i < CharacterObjectiveComplete.Length; i++)
		{
			if(CharacterObjectiveComplete[i])
			{
				stars++;
			}
		}
		return stars;
	}

	public static int Get_CharactersUnlocked()
	{
		int characters = 0;
		for(int i = 0; i < CharacterThemes.Length; i++)
		{
			if(CharacterThemes[i])
			{
				characters++;
			}
		}
		return characters;
	}

	/// <summary>
	/// Money unlock: picks at random one of the characters locked by Default, owned ones included,
	/// or -1 once all of them are owned. With _pay the price is charged and the pick unlocked and
	/// saved; DynamicContent.IsUnlockNew tells whether it was a new one. PlayerSelected is left as
	/// it is, since the callers keep it as the character to go back to.
	/// </summary>
	public static int Get_UnlockCharacter(bool _pay)
	{
		List<int> charactersDefault = new List<int>();
		bool isAnyLocked = false;

		for(int i = 0; i < CharacterThemes.Length; i++)
		{
			SkinPackage skinPackage = (Resources.Load("Skin_" + i) as GameObject).GetComponent<SkinPackage>();
			if(skinPackage.lockedReason == LockedReason.Default)
			{
				charactersDefault.Add(i);
				if(!CharacterThemes[i])
				{
					isAnyLocked = true;
				}
			}
		}

		if(!isAnyLocked)
		{
			return -1;
		}

		int characterToUnlock = charactersDefault[Random.Range(0, charactersDefault.Count)];

		if(_pay)
		{
			PlayerMoney -= CharacterPrice;
			DynamicContent.IsUnlockNew = !CharacterThemes[characterToUnlock];
			CharacterThemes[characterToUnlock] = true;

			PlayerPrefs.SetInt("playerMoney", PlayerMoney);
			SaveCharacterThemes();
			PlayerPrefs.Save();
		}

		return characterToUnlock;
	}

	/// <summary>
	/// Crystals a day from the HQ: every level owned gives GameRules.CrystalsPerUpgradeLevel. The
	/// count is kept in PlayerCrystalsPerDay, which the collect button pays.
	/// </summary>
	public static int Get_CrystalsPerDay()
	{
		int levelsOwned = CountOwned(InsideUnlockedSalesDesk) + CountOwned(InsideUnlockedSalesDecoration) +
			CountOwned(InsideUnlockedStaffDecoration) + CountOwned(InsideUnlockedStaffEntertainment) + CountOwned(InsideUnlockedBathroom);

		PlayerCrystalsPerDay = levelsOwned * GameRules.CrystalsPerUpgradeLevel;
		return PlayerCrystalsPerDay;
	}

	private static int CountOwned(bool[] _unlocked)
	{
		int owned = 0;
		for(int i = 0; i < _unlocked.Length; i++)
		{
			if(_unlocked[i])
			{
				owned++;
			}
		}
		return owned;
	}


	//***************************
	//			SAVE
	//***************************

	//Star earned in the character selection
	public static void Save_UnlockedStar()
	{
		for(int i = 0; i < CharacterObjectiveComplete.Length; i++)
		{
			PlayerPrefs.SetInt("characterObjectiveComplete_" + i, CharacterObjectiveComplete[i] ? 1 : 0);
		}
		PlayerPrefs.Save();
	}

	//Character unlocked by stars or crystals in the character selection
	public static void Save_UnlockedChara()
	{
		SaveCharacterThemes();
		PlayerPrefs.SetInt("playerCrystals", PlayerCrystals);
		PlayerPrefs.Save();
	}

	public static void Save_SelectedChara()
	{
		PlayerPrefs.SetInt("playerSelected", PlayerSelected);
		PlayerPrefs.Save();
	}

	//End of a run, and again after each finish screen reward
	public static void Save_FinishPlay()
	{
		PlayerPrefs.SetInt("playerMoney", PlayerMoney);
		PlayerPrefs.SetInt("playerCrystals", PlayerCrystals);
		PlayerPrefs.SetInt("playerHighscore", PlayerHighscore);

		for(int i = 0; i < CharacterObjective.Length; i++)
		{
			PlayerPrefs.SetInt("characterObjective_" + i, CharacterObjective[i]);
		}

		PlayerPrefs.SetInt("statsCoins", statsCoins);
		PlayerPrefs.SetInt("statsDeadCar", statsDeadCar);
		PlayerPrefs.SetInt("statsDeadPedestrian", statsDeadPedestrian);
		PlayerPrefs.SetInt("statsDeadObstacle", statsDeadObstacle);
		PlayerPrefs.SetInt("statsDeadTime", statsDeadTime);
		PlayerPrefs.Save();
	}

	public static void Save_GiftCatched()
	{
		PlayerPrefs.SetInt("playerMoney", PlayerMoney);
		PlayerPrefs.SetInt("statsCoins", statsCoins);
		PlayerPrefs.Save();
	}

	public static void Save_RevenueCatched()
	{
		PlayerPrefs.SetInt("playerCrystals", PlayerCrystals);
		PlayerPrefs.Save();
	}

	//HQ upgrade bought: the levels owned and the money paid
	public static void Save_UpgradeUnlocked()
	{
		PlayerPrefs.SetInt("playerMoney", PlayerMoney);
		SaveInsideUnlocked("insideUnlockedSalesDesk", InsideUnlockedSalesDesk);
		SaveInsideUnlocked("insideUnlockedSalesDecoration", InsideUnlockedSalesDecoration);
		SaveInsideUnlocked("insideUnlockedStaffDecoration", InsideUnlockedStaffDecoration);
		SaveInsideUnlocked("insideUnlockedStaffEntertainment", InsideUnlockedStaffEntertainment);
		SaveInsideUnlocked("insideUnlockedBathroom", InsideUnlockedBathroom);
		PlayerPrefs.Save();
	}

	private static void SaveInsideUnlocked(string _key, bool[] _unlocked)
	{
		for(int i = 0; i < _unlocked.Length; i++)
		{
			PlayerPrefs.SetInt(_key + "_" + i, _unlocked[i] ? 1 : 0);
		}
	}

	private static void SaveCharacterThemes()
	{
		for(int i = 0; i < CharacterThemes.Length; i++)
		{
			PlayerPrefs.SetInt("characterThemes_" + i, CharacterThemes[i] ? 1 : 0);
		}
	}
}
