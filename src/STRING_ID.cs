public enum STRING_ID
{
	/// <summary>
	/// Ids of rows of the COMMON_STRING table.
	/// </summary>
	eSI_CheckCompleteBtn = 229001,
	eSI_LEAGUE_INTRO_PAGE_01 = 229002,
	eSI_LEAGUE_INTRO_PAGE_02 = 229003,
}
