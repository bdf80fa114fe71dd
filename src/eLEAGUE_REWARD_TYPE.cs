public enum eLEAGUE_REWARD_TYPE 
{
	/// <summary>
	/// Entries run 0 to 11 implicitly, so inserting one shifts every later reward value.
	/// </summary>
	eLET_HR					= 0,	// 홈런 1위
	eLET_AVG					,	// 타율 1위
	eLET_RBI					,		// 타점 1위
	eLET_SB						,	// 도루 1위
	eLET_W						,	// 다승 1위
	eLET_ERA					,	// 방어율 1위
	eLET_SO						,	// 탈삼진 1위
	eLET_SV						,	// 세이브 1위
	eLET_BEST_POSITION			,	// 최강의 포지션 구성
	eLET_LEAGUE_END				,	// 리그 우승
	eLET_MONTH_MVP				,	// 이달의 선수
	eLET_PS_MVP					,	// 포스트 시즌 MVP
};
