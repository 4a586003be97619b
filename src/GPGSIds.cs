/// <summary>
/// Holds the string identifiers for Google Play Games achievements and the single leaderboard, each
/// exposed as a named constant. Because the members are const, their values are copied into each
/// caller at build time, so changing a value here takes effect only after every referencing
/// assembly is rebuilt. Adding an achievement means adding a constant with its identifier from the
/// console.
/// </summary>
public static class GPGSIds
{
	//achievement mapping
    public const string achievement_expanding_the_business = "ACHIEVEMENT_ID_PLACEHOLDER_EXPANDING_THE_BUSINESS";
	public const string achievement_orion = "ACHIEVEMENT_ID_PLACEHOLDER_ORION";
	public const string achievement_you_are_the_man = "ACHIEVEMENT_ID_PLACEHOLDER_YOU_ARE_THE_MAN";
    public const string achievement_a_full_constellation = "ACHIEVEMENT_ID_PLACEHOLDER_A_FULL_CONSTELLATION";
    public const string achievement_we_are_together_on_this = "ACHIEVEMENT_ID_PLACEHOLDER_WE_ARE_TOGETHER_ON_THIS";
    public const string achievement_like_a_pro = "ACHIEVEMENT_ID_PLACEHOLDER_LIKE_A_PRO";
	public const string achievement_forging_an_empire = "ACHIEVEMENT_ID_PLACEHOLDER_FORGING_AN_EMPIRE";
    public const string achievement_stars_collector = "ACHIEVEMENT_ID_PLACEHOLDER_STARS_COLLECTOR";
    public const string achievement_shining_in_the_sky = "ACHIEVEMENT_ID_PLACEHOLDER_SHINING_IN_THE_SKY";
    public const string achievement_lucky_noob = "ACHIEVEMENT_ID_PLACEHOLDER_LUCKY_NOOB";
    public const string achievement_army_of_paperboys = "ACHIEVEMENT_ID_PLACEHOLDER_ARMY_OF_PAPERBOYS";
    

	

	// leaderboard mapping
	public const string leaderboard_top_paperboys = "LEADERBOARD_ID_PLACEHOLDER_TOP_PAPERBOYS";


}
