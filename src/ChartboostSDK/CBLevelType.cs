namespace ChartboostSDK
{
	/// <summary>
	/// Numbering starts at 1, so default(CBLevelType), which is 0, matches none of the named
	/// members. Casting an int outside 1 to 5 also gives an unnamed value.
	/// </summary>
	public enum CBLevelType
	{
		/*
			A level type indicating that the level represents the highest level reached.
		*/
		HIGHEST_LEVEL_REACHED = 1,
		
		/*
			A level type indicating that this level represents the user's current area 
			in the game, e.g. “Atlantis”.
		*/
		CURRENT_AREA = 2,
		
		/*
			A level type indicating that this level represents the user's current character
			level, independent of the game's level progression.
		*/
		CHARACTER_LEVEL = 3,
		
		/*
			A level type indicating that this level represents the user's progress along a 
			sequential path in the game, e.g. “2-7”.
		*/
		OTHER_SEQUENTIAL = 4,
		
		/*
			A level type indicating that this level represents the user's progress *not* along a 
			sequential path in the game, e.g. “17 pipes traversed”.
		*/
		OTHER_NONSEQUENTIAL = 5
	}
}
