public enum COMMON_STRING_TBL
{
	/// <summary>
	/// Ids of rows of the COMMON_STRING table; SEASON, POSTSEASON and CHAMPIONSHIP are the rows the
	/// other league screens read by number for the same captions.
	/// </summary>
	SEASON = 220143,
	POSTSEASON = 220199,
	CHAMPIONSHIP = 220542,
	LEAGUE_DATA_RESET = 229004,
	GAME_DATA_RESET = 229005,
	SERVERERROR_99 = 229006,
}
