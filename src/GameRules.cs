using UnityEngine;

/// <summary>
/// Tuning of the game, read by the scripts that need it. Possibility pairs are {start, max}: the
/// start chance grows by its increment every square until it reaches the max, all out of 100.
/// </summary>
public static class GameRules
{

	//***************************
	//			PLAYER
	//***************************

	public const float PlayerVelocity = 7.5f;						//Forward speed of the player, units per second (at this pace the tutorial's car step comes before its corner)
	public const int PlayerInitialPapers = 5;						//Newspapers at the start of a run (the HUD shows up to 10)
	public const float PlayerAnimationTime = 0.2f;					//Seconds of a lane change
	public const float PlayerAnimationTilt = 15f;					//Degrees leaned on Z while changing lane
	public const float PlayerAnimationRotation = 20f;				//Degrees turned on Y while changing lane

	/// <summary>
	/// Force given to a thrown paper: x to world X (negative is left, to the houses beside lane 0),
	/// y to world Z. As a plain force over one 0.02 s step it gives a paper of mass 1 a speed of 12
	/// to each side, over PlayerVelocity so it flies ahead of the player.
	/// </summary>
	public static readonly Vector2 PaperVelocity = new Vector2(-600f, 600f);

	public const float PercentageScreenToMove = 0.3f;				//Swipe to change lane, in inches (times the dpi)
	public const float PercentageScreenToMoveNoDpi = 0.1f;			//Same, as a part of the screen width when there is no dpi


	//***************************
	//			STREET
	//***************************

	public const int BlocksPerSquare = 4;							//Blocks between two corners
	public const int BlocksCornerSpecialMinimumDistance = 2;		//Squares before a special green corner can come
	public const float BlocksCornerSpecialPossibility = 0.3f;		//Chance (0 to 1) that a green corner is special

	public static readonly int[] BlocksObstaclePossibility = {15, 45};
	public const int BlocksObstaclePossibilityIncrement = 3;
	public static readonly int[] BlocksCoinPossibility = {40, 60};
	public const int BlocksCoinPossibilityIncrement = 2;
	public static readonly int[] BlocksSpecialPossibility = {25, 50};
	public const int BlocksSpecialPossibilityIncrement = 3;
	public const int BlocksNewspaperPossibility = 30;				//Chance of a newspaper where no coin is, one per square at most


	//***************************
	//			REWARDS
	//***************************

	public const int RewardVideo = 100;							//Money for a rewarded video on the finish screen
	public const int RewardGiftBase = 100;							//Gift money: the base plus 0 to RewardGiftDecimalMultiplier times 10
	public const int RewardGiftDecimalMultiplier = 10;
	public const int CrystalsPerUpgradeLevel = 1;					//Crystals a day for every HQ level owned


	//***************************
	//			TIMES
	//***************************

	public const int TimeGift = 6 * 60 * 60;						//Seconds between two gifts
	public const int TimeRevenue = 24 * 60 * 60;					//Seconds between two crystal incomes
	public const int TimeReminder = 3;								//Days of the repeating reminder notification


	//***************************
	//			RUN
	//***************************

	public const float PaperTimeReload = 0.75f;						//Seconds before the next paper can be thrown
	public const int RewardCoin = 1;								//Money of a coin caught on the street
	public const float HappinessLoss = 0.05f;						//Happiness lost per second (the bar goes from 1 to 0)
	public const float HappinessDelivery = 0.25f;					//Happiness given by the first paper of a house
}
