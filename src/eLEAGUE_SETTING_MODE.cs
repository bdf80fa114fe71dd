public enum eLEAGUE_SETTING_MODE
{
	/// <summary>
	/// Setting steps are numbered 0 to 3 in the order listed.
	/// </summary>
	eLSM_LEAGUE_TYPE	=0,	// 리그 종류 선택
	eLSM_LEAGUE_TEAM_GOAL, 		// 팀 목표 승수
	eLSM_LEAGUE_BATTER_GOAL,	// 개인 목표 (타석 수)
	eLSM_LEAGUE_PITCHER_GOAL,	// 개인 목표 (등판 수)
};
