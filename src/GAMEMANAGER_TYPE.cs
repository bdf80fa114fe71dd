using UnityEngine;


// 게임매니져 타입 열거형 
public enum GAMEMANAGER_TYPE
{
	/// <summary>
	/// Only some members carry explicit numbers; the rest count up from the last one set, so order
	/// inside each run matters.
	/// </summary>
	eGMT_MONO			= 0,		///< mono behavior 없이 튀겨지기만 하는 용도	( 호환용 )
	eGMT_MENU_MANAGER,
	eGMT_HIT_LOCALMANAGER,
	eGMT_HIT_MANAGER,
	eGMT_THROW_LOCALMANAGER,
	eGMT_THROW_MANAGER,
	eGMT_PLAY_MANAGER,
	eGMT_DEFENDER_MANAGER,
	eGMT_ANIMATION_TOOL,
    eGMT_BALL_TOOL,
    eGMT_REPOSITION_TEST,
    eGMT_DEF_TEST,
    eGMT_TEAM_CREATE,
    eGMT_MAIN_MENU,     ///< 메인메뉴 화면..
    eGMT_SINGLE_MENU,   ///< 싱글게임 화면..
	eGMT_OTHER_TEAM_SELECT,			///< 다른팀 선택 하는부분..
	eGMT_LOAD_MANAGER,		///< 로딩 매니져..
    eGMT_LEAGUE_MAIN, ///< 리그 메인 매니져..	
	eGMT_LEAGUE_RANK, ///< 리그 순위 매니져..	
	eGMT_LEAGUE_MATCH_RESULT, ///< 최종 리그 결과 매니저
	eGMT_LEAGUE_SCHEDULE, ///< 리그 최종결과 - 일정 보기
	eGMT_LEAGUE_SETTING, ///< 리그 시작전 세팅 매니저
	eGMT_LEAGUE_MATCH_INFO, ///< 매치 정보 매니저
	eGMT_MYTEAM_MANAGEMENT, ///< 내팀 관리 매니져..
	eGMT_SHOP,			///< 상점 매니져
	eGMT_MAILBOX,		///< 메일함 매니져
	eGMT_PLAYERCARD_DETAIL,	///< 선수정보 상세히보기 매니져
	eGMT_PLAYERCARD_MIX,	///< 선수믹스
	eGMT_PLAYERCARD_ENCHANT,	///< 선수인챈트
	eGMT_SHORTCUT,		///< 숏컷메뉴
	eGMT_MISSION,		///< 미션 매니져
	eGMT_LOGO_MANAGER,		///< 닝닝닝 숏버전 ( 2초 미만 )
	/// <summary>
	/// The count restarts at 40 here, leaving a gap after the logo manager and before the network
	/// screens.
	/// </summary>
	eGMT_NETWORK_MAIN = 40,		///< 네트워크 메인
	eGMT_NETWORK_BATTLEMODE,		///< 네트워크 배틀모드 메인
	eGMT_NETWORK_BATTLEMODE_RESULT,		///< 네트워크 배틀모드 결과 화면 메인
	eGMT_LEAGUE_END,
	eGMT_LEAGUE_RESULT,
	eGMT_LEAGUE_HALL_OF_FAME,
	eGMT_LEAGUE_HIDDEN_SELECT,
	eGMT_LEAGUE_INTRO,
	eGMT_LEAGUE_TARGET,
	eGMT_POSTSEASON_MATCH_INFO,
	eGMT_PRELOADING,
	eGMT_RANK,
	eGMT_POSTSEASON_MATCH_RESULT,
	/// <summary>
	/// 99 and 100 are pinned apart from the rest of the screens, so they do not move if screens are
	/// added earlier.
	/// </summary>
	eGMT_HITBALL_TEST = 99,     ///< 타격모드 전용 테스트 - 팀생성의 카피임.
    eGMT_UCLIENT = 100,     ///< 머니로그 인덱스
}
