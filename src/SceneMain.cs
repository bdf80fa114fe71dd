/*
 * Gathers shared enums and small data structs for scenes, data tables, network messages and
 * patching. Most enums count up from 0 and end with a MAX or COUNT member equal to the number of
 * entries before it, which fits as an array length. A few instead start at -1 for an empty value,
 * or give two names the same number. PROTOCAL_TYPE gives each message its own fixed number between
 * two marker members, and PatchSequence puts the patch steps in order, with negative values kept
 * for failures.
 */
using UnityEngine;

/// <summary>
/// Holds two name strings and an unsigned version number for one entry. Being internal, it can only
/// be used within its own assembly.
/// </summary>
internal struct PatchDataList
{
    public string strName;
    public string strDpName;
    public uint verNum;
}


/// <summary>
/// The eight members are numbered 0 to 7, so ePP_MAX is 8.
/// </summary>
public enum PREDICT_POINT
{
	ePP_4FB,
	ePP_CHG,
	ePP_SLD,
	ePP_CRV,
	ePP_FRK,
	ePP_SNK,
	ePP_KNU,
	ePP_2FB,

	ePP_MAX,
};

/// <summary>
/// Values count up from 0 with nothing set by hand, so eTN_MAX comes to 53. Inserting a table name
/// before the end renumbers every later member, which matters wherever these numbers are stored or
/// used as indices.
/// </summary>
public enum TBL_NAME
{
	eTN_PLAYER_TBL = 0,
	eTN_PLAYER_POSITION_TBL,
	eTN_PLAYER_STATSPECIAL_TBL,
	eTN_PLAYER_REPORTBATTER_TBL,
	eTN_PLAYER_REPORTPITCHER_TBL,
	eTN_PLAYER_PARTSITEM_TBL,
	eTN_PLAYER_TEAM_TBL,
	eTN_PLAYER_PARTS_TBL,
	eTN_PLAYER_TEAM_UNIFORM_TBL,
	eTN_PLAYER_TEAM_COLOR_TBL,
	eTN_PLAYER_HIT_PARAM_TBL,
	eTN_TEAM_TBL,
	eTN_PLAYER_POSITION_ID_TBL,
	eTN_COMMON_GROUND_TBL,
	eTN_COMMON_HELP_TBL,
	eTN_PLAYER_STATPITCHER_PITCH_TBL,
	eTN_PLAYER_PARTS_FORMHIT_TBL,
	eTN_PLAYER_PARTS_FORMPITCH_TBL,
	eTN_PLAYER_PARTS_FORMDEFENCE_TBL,
	eTN_LEAGUE_TEXT_TBL,
	eTN_LEAGUE_GOAL_TBL,
	eTN_COMMON_STRING_TBL,
	eTN_MISSION_TBL,
	eTN_MISSION_STRING_TBL,
	eTN_REWARD_TBL,
	eTN_SHOP_TBL,
	eTN_CAMERA_TBL,
	eTN_SHOP_CARDRULE_TBL,
	eTN_ITEM_TBL,
	eTN_RULE_ITEMGET_TBL,
	eTN_LEAGUE_MATCH_RESULT_TBL,
	eTN_LEAGUE_SEASON_RESULT_TBL,
	eTN_LEAGUE_POSTSEASON_RESULT_TBL,
	eTN_GAME_COMMON_TBL,
	eTN_PLAYERCARD_TBL,
	eTN_LEAGUE_REWARD_TBL,
	eTN_MISSION_ASSIGN_TBL,
	eTN_EMBLEM_TBL,
	eTN_TEAM_GROUP_TBL,
	eTN_RULE_MIXUP_TBL,
	eTN_RULE_ENCHANT_TBL,
	eTN_COMMON_CHARGE_TBL,
	eTN_RANKING_TBL,
	eTN_COMMON_TIP_STRING_TBL,
	eTN_COMMON_TEAM_RATE_TBL,
	eTN_GAME_BUFF_TBL,
	eTN_TEAM_TBL_OLD_VERSION,
	eTN_TEAM_TBL_OLD_VERSION2,
	eTN_GLOBAL_CONST_TBL,
	eTN_BATTLEMODE_COMMON_TBL,
	eTN_BATTLEMODE_REWARD_TBL,
	eTN_STADIUM_AD_TBL,
	eTN_TEAM_DECK_TBL,
	//수량확인용
	eTN_MAX,
};

public enum SCENEUI_TYPE
{
	eSUT_NONE = 0,
	eSUT_HIT_LOCALSCENE,
	eSUT_HIT_SCENE,
	eSUT_THROW_LOCALSCENE,
	eSUT_THROW_SCENE,
	eSUT_PLAY_SCENE,
	eSUT_MENU_SCENE,

	//개발테스트용 팀관리 씬
	eSUT_TEAM_SELECT_SCENE = eSUT_PLAY_SCENE,
	
	/// <summary>
	/// Like TEAM_SELECT_SCENE above, which equals PLAY_SCENE (5), this name equals MENU_SCENE (6),
	/// and the members after it go on from 7 to TEAM_CREATE at 17. A switch cannot have case labels
	/// for both names of one value, and ToString gives back only one of them.
	/// </summary>
	eSUT_MYTEAM_MANAGEMENT = eSUT_MENU_SCENE,
	eSUT_SHOP,
	eSUT_MAILBOX,
	eSUT_MYITEM,
	eSUT_PLAYERCARD_DETAIL,
	eSUT_PLAYERCARD_MIX,
	eSUT_PLAYERCARD_ENCHANT,
	eSUT_MISSION,
	eSUT_TEAMMANAGEMENT_SCENE,
	eSUT_SINGLE_MENU,
	eSUT_PLAY_SETTING,
	eSUT_TEAM_CREATE,
};

/// <summary>
/// eTG_COUNT is 10: the base group, seven numbered seasons, the hidden season and the exercise
/// group.
/// </summary>
public enum TEAM_GROUP
{
	eTG_PLAYER_BASE = 0,
	eTG_LEAGUE_1_SEASON,
	eTG_LEAGUE_2_SEASON,
	eTG_LEAGUE_3_SEASON,
	eTG_LEAGUE_4_SEASON,
	eTG_LEAGUE_5_SEASON,
	eTG_LEAGUE_6_SEASON,
	eTG_LEAGUE_7_SEASON,
	eTG_LEAGUE_HIDDEN_SEASON,
	eTG_EXERCISE,
	eTG_COUNT,
};

/// <summary>
/// eTR_MAX is 5, and the rates take 0 to 4 in the order listed.
/// </summary>
public enum TEAM_RATE
{
	eTR_BASIC = 0,
	eTR_REGULAR,
	eTR_STAR,
	eTR_GOLDEN,
	eTR_LEGEND,
	eTR_MAX,
};

/// <summary>
/// eMAX is 6, one for each scene kind listed.
/// </summary>
public enum TEAMMANAGEMENT_SCENE_TYPE
{
	eENTRY_SCENE = 0,
	eENCHANT_SCENE,
	eRANDOMMIX_SCENE,
	eUPGRADEMIX_SCENE,
	eLINEUP_SCENE,
	eTEAMITEM_SCENE,

	eMAX
};

public enum TEAM_UNIFORM
{
    /// <summary>
    /// eTU_START and eTU_UNDERSHIRT_NECK both equal 0, so a loop from eTU_START up to eTU_MAX
    /// visits the 15 listed parts, 0 to 14.
    /// </summary>
    eTU_START = 0,
	eTU_UNDERSHIRT_NECK = 0,
	eTU_UNDERSHIRT_ARM = 1,
	eTU_CAP = 2,
	eTU_CAP2 = 3,
	eTU_HELMET_R = 4,
	eTU_HELMET_L = 5,
	eTU_BODY = 6,
	eTU_BODY_FAT = 7,
	eTU_PANTS_NORMAL = 8,
	eTU_PANTS_SHORT = 9,
	eTU_SPIKE = 10,
	eTU_CATCHER_BODY = 11,
	eTU_CATCHER_FOOT = 12,
	eTU_CATCHER_HELMET = 13,
	eTU_CATCHER_GLOBE = 14,
	//....(기획팀에서 볼륨 추가가 있을수 있으나 프리팹설정 하는거 외 코딩이 불필요 할 경우도 있으니 아래 카운트가 무조건 맞다는 생각은하지 말아야함
	eTU_MAX
};

public enum TEAM_UNIFORM_MATCH
{
	/// <summary>
	/// eTUM_MAX is 9. This enum lists 9 slots against the 15 in TEAM_UNIFORM, so the two numberings
	/// part after 0 (eTU_CAP is 2 while eTUM_CAP is 1), and casting one to the other does not map
	/// like-named parts.
	/// </summary>
	eTUM_START = 0,
	eTUM_UNDERSHIRT = 0,
	eTUM_CAP = 1,
	eTUM_BODY = 2,
	eTUM_PANTS = 3,
	eTUM_SPIKE = 4,
	eTUM_C_BODY = 5,
	eTUM_C_FOOT = 6,
	eTUM_C_HELMET = 7,
	eTUM_C_GLOBE = 8,
	eTUM_MAX
};

public enum TEAM_TYPE
{
	/// <summary>
	/// eTM_MAX is 2, so away and home can index a two-slot array as 0 and 1.
	/// </summary>
	eTM_AWAY = 0,
	eTM_HOME,

	eTM_MAX
};
public enum SLOT_CACHE_TYPE
{
	/// <summary>
	/// eSCT_MAX comes to 5.
	/// </summary>
	eSCT_2SLOT = 0,
	eSCT_4SLOT,

	eSCT_2SLOT_EMPTY,
	eSCT_4SLOT_EMPTY,

	eSCT_2SLOT_ADD,// 타입 추가할때 CacheSlot 함수 기본 Slot 손보기!

	eSCT_MAX
};

public enum RUNNER_RUNTYPE
{
	/// <summary>
	/// The values run from 0 to 6 with no count member. eRRT_NONE is 0, the default value of any
	/// field of this type.
	/// </summary>
	eRRT_NONE = 0,
	eRRT_HEADFIRST_SLIDING,
	eRRT_REGFIRSTSLIDING,
	eRRT_OVERRUN,
	eRRT_OVERRUN_RETURN,
	eRRT_OVERRUN_BACK,
	eRRT_RUN_FINISH
}

public enum RUNNER_CASE_TYPE
{
	eRCT_NORMAL = 0,
	eRCT_STEAL,
};

public enum RSTICK_DIRECTION
{
	/// <summary>
	/// NONE is -1, which leaves 0 free for a real direction. The eight names go clockwise from UP,
	/// so opposite directions differ by 4, as RIGHT 2 and LEFT 6 do, and (d + 4) % 8 gives the
	/// opposite of d.
	/// </summary>
	eRSD_NONE = -1,

	eRSD_UP = 0,
	eRSD_RIGHT_UP = 1,
	eRSD_RIGHT = 2,
	eRSD_RIGHT_DOWN = 3,
	eRSD_DOWN = 4,
	eRSD_LEFT_DOWN = 5,
	eRSD_LEFT = 6,
	eRSD_LEFT_UP = 7,
};

public enum SERVER_TYPE
{
	MAINSERVER = 0,
	GSERVER
};


// teamstate_exerciseprotocol.xls 번호 참조
public enum SERIES_TYPE
{
	eST_PENNANT_RACE = 0,// 페넌트레이스
	eST_SEMI_PLAYOFF,// 준PO(PO)
	eST_PLAYOFF,// PO(KS)
	eST_KOREAN_SERIES,// 한국 시리즈
	eST_END_SERIES,// 시리즈 종료
};

public enum SHADOW_OPTION
{
	/// <summary>
	/// NONE is 0, the default, and the shadow modes take 1 to 3.
	/// </summary>
	eSHO_NONE = 0,
	eSHO_NORMAL,
	eSHO_PROJECTION,
	eSHO_RT_PROJECTION, 
	monobehab,
};

public enum SCROLL_STATE
{
	eSS_WAIT = 0,
	eSS_PLAY,
}

/// <summary>
/// Carries one UID and three fixed pairs of item ID and count rather than a collection, so one
/// record holds at most three rewards. As a struct it is copied on assignment.
/// </summary>
public struct RewardInfo
{
	public uint UID;
	public uint RewardItemID1;	public uint RewardCount1;
	public uint RewardItemID2;	public uint RewardCount2;
	public uint RewardItemID3;	public uint RewardCount3;
}

/// <summary>
/// Pairs an int index with an int RandValue; as struct fields, both default to 0.
/// </summary>
public struct PitchAVG
{
	public int index;
	public int RandValue;
}

/// <summary>
/// Every member is given its number by hand, so the order of lines does not change any value. Each
/// R_ entry is followed by an A_ entry one higher, for example R_SHOP_LIST 4018 and A_SHOP_LIST
/// 4019, while R_RANDOMBOX_OPEN 4028 is followed by two A_ entries, 4029 and 4030.
/// </summary>
public enum PROTOCAL_TYPE
{
    PROTOCAL_BEGIN			= 0,		//해더이므로 이 바로아래에 프로토콜을 시작해야한다.

	NET_CONNECT				= 1,		// P2P Notify 프로토콜 - 연결이 맺어 졌을 때 해당 message로 처리
	NETCONNECT_RESULT		= 2,		// P2P Notify 프로토콜 - 연결 요청의 결과 처리
	HEART_BEAT				= 3,

	// UserServer
	R_USER_CONNECT			= 2001,		// 유저 서버 연결
	A_USER_CONNECT			= 2002,
	E_USER_CONNECT			= 2003,

	// GameAccount
	// 게임 계정 상성 요청
	R_GAMEACCOUNT_CREATE	= 4001,
	A_GAMEACCOUNT_CREATE	= 4002,

	// 게임 아이디 로그인 요청
	R_GAMEACCOUNT_LOGIN		= 4003,
	A_GAMEACCOUNT_LOGIN		= 4004,

	// RalraTia아이디 계정 생성
	R_RALRATIAACCOUNT_CREATE	= 4005,
	A_RALRATIAACCOUNT_CREATE	= 4006,

	// RalraTia아이디 정보 업데이트
	R_RALRATIAACCOUNT_UPDATE	= 4007,
	A_RALRATIAACCOUNT_UPDATE	= 4008,

	//RalraTia 아이디 로그인
	R_RALRATIAACCOUNT_LOGIN	= 4009,
	A_RALRATIAACCOUNT_LOGIN	= 4010,

	// Game Base Info
	R_GAME_BASEINFO			= 4011,
	A_GAME_BASEINFO			= 4012,

	// Delete Team
	R_TEAM_DELETE			= 4013,
	A_TEAM_DELETE			= 4014,

	// Create Team
	R_TEAM_CREATE			= 4015,
	A_TEAM_CREATE			= 4016,

	// Play Info Notify
	N_GAME_PLAYINFO			= 4017,
	
	//Card Shop
	R_SHOP_LIST				= 4018,// ShopGroup_Card_List 코인타입, 항목 수
	A_SHOP_LIST				= 4019,
	R_SHOP_BUY				= 4020,// 상품코드, 카드배치정보목록
	A_SHOP_BUY				= 4021,
	E_SHOP_BUY_CARD			= 4022,// 실패 시 로직(3,4021)이 다르므로 별도 처리
	E_SHOP_BUY_ITEM			= 4023,

	// Item
	R_TEAMITEM_EQUIP		= 4024,
	A_TEAMITEM_EQUIP		= 4025,
	R_TEAMITEM_DELETE		= 4026,
	A_TEAMITEM_DELETE		= 4027,

	// RandomBox
	R_RANDOMBOX_OPEN		= 4028,
	A_RANDOMBOX_ITEM		= 4029,
	A_RANDOMBOX_CARD		= 4030,

	// Game Scene Result
	N_GAME_SCENE			= 4031,

	// TeamCard
	R_TEAMCARD_DELETE		= 4032,
	A_TEAMCARD_DELETE		= 4033,
	R_TEAMCARD_ENCHANT		= 4034,
	A_TEAMCARD_ENCHANT		= 4035,
	R_TEAMCARD_EQUIPUPDATE	= 4036,
	A_TEAMCARD_EQUIPUPDATE	= 4037,

	// Card Mix ( Convert )
	R_TEAMCARD_MIX		= 4038,
	A_TEAMCARD_MIX		= 4039,

	// Card Mix ( Up )
	R_TEAMCARD_UPDATEEXP_GABAGECARD		= 4040,
	A_TEAMCARD_UPDATEEXP_GABAGECARD		= 4041,

	// Card Position Lock, UnLock
	R_TEAMCARD_UPDATE_POSITION		= 4042,
	A_TEAMCARD_UPDATE_POSITION		= 4043,

	// Card SlotIndex Change Position
	R_TEAMCARD_UPDATE_SLOTINDEX		= 4044,
	A_TEAMCARD_UPDATE_SLOTINDEX		= 4045,

	// Item Use Card
	R_TEAMITEM_USECARD		= 4046,
	A_TEAMITEM_USECARD		= 4047,

	//Match
	R_GAME_START			= 4048,
	A_GAME_START			= 4049,
	N_GAME_PITCHER_THROW	= 4050,
	R_GAME_ENTRANCE			= 4051,
	A_GAME_ENTRANCE			= 4052,
	N_GAME_RESULT			= 4053,
	R_GAME_REMATCH			= 4054,
	A_GAME_REMATCH			= 4055,
	R_GAME_END				= 4056,
	A_GAME_END				= 4057,
	R_TEAMITEM_USEITEM		= 4058,
	A_TEAMITEM_USEITEM		= 4059,

	//Pay
	R_PAY_START				= 4060,
	A_PAY_START				= 4061,
	R_PAY_END				= 4062,
	A_PAY_END				= 4063,

	E_PAY_RESULT			= 4064,
	E_CHARGE_RESULT			= 4065,

	//Mission
	R_MISSION_COMPLETE		= 4066,
	A_MISSION_COMPLETE		= 4067,
	R_MISSION_OBTAIN		= 4068,
	A_MISSION_OBTAIN		= 4069,
	R_MISSION_DAILY			= 4070,
	A_MISSION_DAILY			= 4071,

	//Continue
	R_GAMEACCOUNT_RECONNECT = 4072,
	A_GAMEACCOUNT_RECONNECT = 4073,

	//Mail
	E_NEW_MAIL				= 4074,
	R_MAIL_LIST				= 4075,
	A_MAIL_LIST				= 4076,
	R_MAIL_DELETE			= 4077,
	A_MAIL_DELETE			= 4078,
	R_MAIL_RECV				= 4079,
	A_MAIL_RECV				= 4080,

	//League
	N_LEAGUE_START			= 4081,
	R_LEAGUE_END			= 4082,
	A_LEAGUE_END			= 4083,
	R_LEAGUE_FINAL			= 4084,
	A_LEAGUE_FINAL			= 4085,
	N_LEAGUE_CANCEL			= 4086,
	N_LEAGUE_MONTH_MVP		= 4087,

	R_LEAGUE_POSTSEASON		= 4088,
	A_LEAGUE_POSTSEASON		= 4089,

	N_HOMERUNDERBY_RESULT	= 4090,

	// RANKING INFO
	R_RANKING_WINNING_LIST	= 4091,
	A_RANKING_WINNING_LIST	= 4092,
	R_RANKING_MYAMBLUM		= 4093,
	A_RANKING_MYAMBLUM		= 4094,
	R_RANKING_AMBLUM_LIST   = 4095,
	A_RANKING_AMBLUM_LIST	= 4096,
	R_RANKING_HOMERUN_LIST  = 4097,
	A_RANKING_HOMERUN_LIST  = 4098,

	E_CELEBRATION			= 4099,

	// NOTICE
	E_NOTICE				= 4100,

	N_CPI_REWARD			= 4101,
	E_CPI_REWARD			= 4102,
	R_LEAGUE_REST			= 4103,
	A_LEAGUE_REST			= 4104,
	R_TEAMCARD_MIXUP		= 4105,
	A_TEAMCARD_MIXUP		= 4106,
	R_MISSION_OKCANCEL		= 4107,
	A_MISSION_OKCANCEL		= 4108,
	E_USER_LOGOUT		= 4109,	

	R_GAME_BUFF				= 4110,
	A_GAME_BUFF				= 4111,

	R_GAMEACCOUNT_SEARCH_UUID = 4112,
	A_GAMEACCOUNT_SEARCH_UUID = 4113,
	N_TEAMINFO_RATING		= 4114,

	// 배틀모드
	R_BATTLE_MYRANKING		= 4115,
	A_BATTLE_MYRANKING		= 4116,

	E_BATTLE_REWARDSEASON	= 4117,

	R_BATTLE_RANKINGLIST	= 4118,
	A_BATTLE_RANKINGLIST	= 4119,

	R_BATTLE_MYINFO			= 4120,
	A_BATTLE_MYINFO			= 4121,

	R_BATTLE_ENEMYSEARCH	= 4122,
	A_BATTLE_ENEMYSEARCH	= 4123,

	R_BATTLE_START			= 4124,
	A_BATTLE_START			= 4125,

	R_BATTLE_ENEMYLINEUP	= 4126,
	A_BATTLE_ENEMYLINEUP	= 4127,

	R_BATTLE_END			= 4128,
	A_BATTLE_END			= 4129,

	R_BATTLE_ENTER_GAME		= 4130,
	A_BATTLE_ENTER_GAME		= 4131,

	R_BATTLE_ENEMY_INFO		= 4132,
	A_BATTLE_ENEMY_INFO		= 4133,

	R_BATTLE_SEARCH_TEAMNAME	= 4134,
	A_BATTLE_SEARCH_TEAMNAME	= 4135,

	R_BATTLE_MYRANKINGLIST	= 4136,
	A_BATTLE_MYRANKINGLIST	= 4137,

	R_BATTLE_RANDOMENEMY	= 4138,
	A_BATTLE_RANDOMENEMY	= 4139,

	R_BATTLE_HISTORY		= 4140,
	A_BATTLE_HISTORY		= 4141,

	N_BATTLE_TICKET_REFILL	= 4142,
	E_BATTLE_TICKET_REFILL	= 4143,

	R_GOOGLE_START			= 4144,
	A_GOOGLE_START			= 4145,

	R_GOOGLE_END			= 4146,
	A_GOOGLE_END			= 4147,

	N_GOOGLE_CONSUME		= 4148,

	E_BATTLE_BREAK_WINNING	= 4149,

	N_TEAMDECK_UPDATE		= 4150,

    /// <summary>
    /// This value is implicit, so it comes to 4151, one past N_TEAMDECK_UPDATE. Since the numbers
    /// jump from 3 to 2001 and from 2003 to 4001, a value between PROTOCAL_BEGIN and PROTOCAL_END
    /// is not always a defined member.
    /// </summary>
    PROTOCAL_END			, //해더이므로 이 바로위에 프로토콜을 종료해야한다.
};

/// <summary>
/// eRT_NONE takes 0, which leaves team, batter and pitcher at 1 to 3.
/// </summary>
public enum RANK_TAB
{
	eRT_NONE = 0,
	eRT_TEAM,
	eRT_BATTER,
	eRT_PITCHER,
	
};

public enum RANK_SCENE_TAB
{
	eRST_POINT = 0,
	eRST_MISSION,
	eRST_HOMERUN,
	eRST_EVENT,
};

public enum PatchSequence
{
	/// <summary>
	/// The failures are the only negative values, so a value below 0 marks a failed patch, and 0 or
	/// more is None or a step. The steps rise in the order listed, from 1 up to Complete at 5.
	/// </summary>
	PatchSequence_NetworkFail = -2,
	PatchSequence_MajorVersionFail = -1,
	PatchSequence_None = 0,
	PatchSequence_PatchListDown,
	PatchSequence_ServerDataDown,
	PatchSequence_DefaultDataLoad,
	PatchSequence_ServerIPDown,
	PatchSequence_Complete
};
