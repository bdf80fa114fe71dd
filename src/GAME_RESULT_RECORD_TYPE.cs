/// <summary>
/// Goal kinds of the LEAGUE_GOAL table (m_GoalType): team goals, then batter and pitcher title
/// goals.
/// </summary>
public enum GAME_RESULT_RECORD_TYPE
{
	TEAM_RANK = 1,
	TEAM_AVG,
	TEAM_ERA,
	TEAM_HR,
	TEAM_SB,

	AVG,
	RBI,
	HIT,
	HR,
	SB,

	ERA,
	WIN,
	SAVE,
	HOLD,
	K,
}
