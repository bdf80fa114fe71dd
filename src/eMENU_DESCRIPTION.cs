/// <summary>
/// Description values fall in two explicitly numbered blocks. Menu and league screens run from
/// 210000 to 210014, and league kinds, from full to postseason, run from 300000 to 300004.
/// </summary>
public enum eMENU_DESCRIPTION 
{
	eMD_NETWORKPLAY					= 210000,
	eMD_SINGLEPLAY					= 210001,
	eMD_MARKET						= 210002,
	eMD_MISSION						= 210003,
	eMD_HELP						= 210004,
	eMD_EXERCISEPLAY				= 210005,
	eMD_PITCHINGMODE				= 210006,
	eMD_HOMERUNMODE					= 210007,
	eMD_EXIT						= 210008,
	eMD_DEFAULT						= 210009,
	eMD_MAINMENU					= 210010,
	eMD_LEAGUE_START				= 210011,	// 리그 목차
	eMD_LEAGUE_SCHEDULE				= 210012,
	eMD_LEAGUE_RANK					= 210013,
	eMD_LEAGUE_TARGET				= 210014,

	eMD_LEAGUE_FULL				= 300000,	// 전체리그 팀소개
	eMD_LEAGUE_HALF				= 300001,	// 전반기
	eMD_LEAGUE_QUARTER			= 300002,	// 쿼터
	eMD_LEAGUE_ONEEIGHTH		= 300003,	// 단기
	eMD_LEAGUE_POSTSEASON		= 300004,	// 플레이오프

};
