/// <summary>
/// League-wide counts used by the league data save and the league result screens.
/// </summary>
public class GlobalDefine
{
	/// <summary>
	/// One final-rank entry per regular season, as WriteLeagueData writes them.
	/// </summary>
	public const int TEAM_MAX_COUNT = (int)LEAGUE_DEFINE.eLD_REGULAR_LEAGUE_COUNT;

	public class LEAGUE
	{
		/// <summary>
		/// The regular seasons and the hidden one after them; a season number at or past this count
		/// is the hidden season, as LeagueEndSceneManager and LeagueRankSceneManager test it.
		/// </summary>
		public const int m_LEAGUE_COUNT = (int)TEAM_GROUP.eTG_LEAGUE_HIDDEN_SEASON;
	}
}
