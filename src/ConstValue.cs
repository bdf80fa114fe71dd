/// <summary>
/// Counts of the league data save and of the team lineup; each is the enum count its arrays are
/// sized by.
/// </summary>
public class ConstValue
{
	public enum eLEAGUE_DATA_VER
	{
		eLT_VER_0 = 0,
		/// <summary>
		/// From this version on the post-season team-upgrade flag is stored.
		/// </summary>
		eLT_VER_1 = 1,
	}

	// Hall of fame: one block per regular season, then the monthly players.
	public const int s_HallOfFamePosition		= (int)LEAGUE_DEFINE.eLD_REGULAR_LEAGUE_COUNT;
	public const int s_HallOfFameHitterNum		= (int)BATTER_HOF.eBHOF_MAX;
	public const int s_HallOfFamePitcherNum		= (int)PITCHER_HOF.ePHOF_MAX;
	public const int s_HallOfFameBullpenNum		= (int)BPLAYER_DEF_POSITION.eBPDP_BEST_MAX;
	public const int s_MonthlyPlayerNum			= (int)LEAGUE_MONTH.eLM_MAX;

	// Team lineup: starters, and starters plus substitutes.
	public const int s_BatterForUniformNum		= (int)BPLAYER_CARD_COUNT.ePC_STARTING_BATTER_COUNT;
	public const int s_BatterForTeamUpgradeNum	= (int)BPLAYER_CARD_COUNT.ePC_EQUIP_BATTER_CARD_COUNT;
	public const int s_PitcherForUniformNum		= (int)BPLAYER_CARD_COUNT.ePC_STARTING_PITCHER_COUNT;
	public const int s_PitcherForTeamUpgradeNum	= (int)BPLAYER_CARD_COUNT.ePC_EQUIP_PITCHER_CARD_COUNT;
}
