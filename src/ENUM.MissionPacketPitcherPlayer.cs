/// <summary>
/// Members are plain ints counted up from NO_VAR, so adding one anywhere shifts every later value.
/// Keep new entries just above MAX.
/// </summary>
public enum MISSION_VARIABLES
{
    NO_VAR = 0,
    GET_B_HIT1,
    GET_B_HIT2,
    GET_B_HIT3,
    GET_B_HOMERUN,
    GET_B_BALLS,
    GET_B_STEAL_SUCCESS,
    GET_B_SACRIFICE_HIT,
    GET_B_SACRIFICE_FLY,

    GET_P_STRIKEOUTS,
    GET_P_CG,
    GET_P_SHO,
    GET_P_RUNS,
    GET_P_SAVE,
    GET_P_QS,

    IS_B_HIT1,
    IS_B_HIT2,
    IS_B_HIT3,
    IS_B_HOMERUN,
    IS_B_BALLS,
    IS_B_STEAL_SUCCESS,
    IS_B_SACRIFICE_HIT,
    IS_B_SACRIFICE_FLY,

    IS_P_STRIKEOUTS,
    IS_P_CG,
    IS_P_SHO,
    IS_P_RUNS,
    IS_P_SAVE,
    IS_P_QS,

    GET_E_HIT1,
    GET_E_HIT2,
    GET_E_HIT3,
    GET_E_HOMERUN,
    GET_E_BALLS,
    GET_E_STEAL_SUCCESS,
    GET_E_SACRIFICE_HIT,
    GET_E_SACRIFICE_FLY,
    GET_E_STRIKEOUTS,
    GET_E_CG,
    GET_E_SHO,
    GET_E_RUNS,
    GET_E_SAVE,
    GET_E_QS,

    IS_COMPLETE_MISSION,

    /// <summary>
    /// This explicit 44 matches where counting already lands: IS_COMPLETE_MISSION is 43. Any member
    /// added above this line would give two names the value 44.
    /// </summary>
    TODAY_GET_B_HIT1 = 44,
    TODAY_GET_B_HIT2,
    TODAY_GET_B_HIT3,
    TODAY_GET_B_HOMERUN,
    TODAY_GET_B_BALLS,
    TODAY_GET_B_STEAL_SUCCESS,
    TODAY_GET_B_SACRIFICE_HIT,
    TODAY_GET_B_SACRIFICE_FLY,

    TODAY_GET_P_STRIKEOUTS,
    TODAY_GET_P_CG,
    TODAY_GET_P_SHO,
    TODAY_GET_P_RUNS,
    TODAY_GET_P_SAVE,
    TODAY_GET_P_QS,

    IS_B_HIT1_EMBLEM,
    IS_B_HIT2_EMBLEM,
    IS_B_HIT3_EMBLEM,
    IS_B_HOMERUN_EMBLEM,
    IS_B_BALLS_EMBLEM,
    IS_B_STEAL_SUCCESS_EMBLEM,
    IS_B_SACRIFICE_HIT_EMBLEM,
    IS_B_SACRIFICE_FLY_EMBLEM,

    IS_P_STRIKEOUTS_EMBLEM,
    IS_P_CG_EMBLEM,
    IS_P_SHO_EMBLEM,
    IS_P_RUNS_EMBLEM,
    IS_P_SAVE_EMBLEM,
    IS_P_QS_EMBLEM,

    // Emblem Condition
    GET_B_CYCLING_HIT,
    GET_E_CYCLING_HIT,
    TODAY_GET_B_CYCLING_HIT,
    IS_B_CYCLING_HIT,
    IS_B_CYCLING_EMBLEM,

    GET_B_3030_CLUB,
    GET_E_3030_CLUB_EMBLEM,
    IS_B_3030_CLUB_EMBLEM,

    GET_B_1IP10R,
    GET_E_1IP10R,
    TODAY_GET_B_1IP10R,
    IS_B_1IP10R,
    IS_B_1IP10R_EMBLEM,

    GET_B_DOUBLEPLAY,
    GET_E_DOUBLEPLAY,
    TODAY_GET_B_DOUBLEPLAY,
    IS_B_DOUBLEPLAY,
    IS_B_DOUBLEPLAY_EMBLEM,

    GET_B_PERFECTGAME,
    GET_E_PERFECTGAME,
    TODAY_GET_B_PERFECTGAME,
    IS_B_PERFECTGAME_EMBLEM,

    GET_B_NOHITNORUN,
    GET_E_NOHITNORUN,
    TODAY_GET_B_NOHITNORUN,
    IS_B_NOHITNORUN_EMBLEM,

    GET_B_SEASONV,
    GET_E_SEASONV,
    IS_B_SEASONV_EMBLEM,

    GET_B_POSTSEASONV,
    GET_E_POSTSEASONV,
    IS_B_POSTSEASONV_EMBLEM,

    GET_B_HOF,
    GET_E_HOF,
    IS_B_HOF_EMBLEM,

    GET_B_POSTSEASONMVP,
    GET_E_POSTSEASONMVP,
    IS_B_POSTSEASONMVP_EMBLEM,

    GET_B_MONTHLYMVP,
    GET_E_MONTHLYMVP,
    IS_B_MONTHLYMVP_EMBLEM,
    
    GET_B_HIDDENV,
    GET_E_HIDDENV,
    IS_B_HIDDENV_EMBLEM,

    GET_B_5COMBOH,
    GET_E_5COMBOH,
    TODAY_GET_B_5COMBOH,
    IS_B_5COMBOH,
    IS_B_5COMBOH_EMBLEM,

    GET_B_1000MH,
    GET_E_1000MH,
    TODAY_GET_B_1000MH,
    IS_B_1000MH,
    IS_B_1000MH_EMBLEM,

    GET_B_PLAYERCOMBINATION,
    GET_E_PLAYERCOMBINATION,
    TODAY_GET_B_PLAYERCOMBINATION,
    IS_B_PLAYERCOMBINATION_EMBLEM,

    GET_B_PLAYERBUILDUP,
    GET_E_PLAYERBUILDUP,
    TODAY_GET_B_PLAYERBUILDUP,
    IS_B_PLAYERBUILDUP_EMBLEM,

    GET_B_PLAYERPICK,
    GET_E_PLAYERPICK,
    TODAY_GET_B_PLAYERPICK,
    IS_B_PLAYERPICK_EMBLEM,

    GET_B_HANDPLAY,
    GET_E_HANDPLAY,
    TODAY_GET_B_HANDPLAY,
    IS_B_HANDPLAY_EMBLEM,

    // Is Tutorial
    IS_FIRST_GAME,
    IS_EXERCISE_GAME_ENTER,
    GETCURRENT_INNING,

    IS_CHECK_DEFENCE,
    IS_CHECK_OFFENCE,
    IS_CHECK_AUTOCONTACT,

    IS_ENTRY_TEAMMENU,
    IS_LOOK_PLAYERCARD_DETAIL,
    IS_CHANGED_LINEUP,
    IS_CHANGED_BATTINGORDER,
    IS_CHANGED_POSITION,
    IS_CHANGED_PLAYER,
    IS_USED_AUTOCONTACT,
    IS_CHANGED_FORMATION,
    IS_USED_PERFECTBALL,

    IS_ENCHANT_PLAYERCARD,
    IS_COMBINATION_PLAYERCARD,
    IS_PICK_PLAYERCARD,

    IS_ENTRY_LEAGUEMENU,
    IS_ENTRY_LEAGUE_SCHEDULE,
    IS_ENTRY_PLAY_TO_AIPLAY,
    IS_ENTRY_AIPLAY_TO_PLAY,
    IS_LOOK_LEAGUE_RANKING,
    IS_USED_GAMEINSURANCE,
    IS_USED_REMATCH,
    IS_HOMERUN_GAME_END,
    IS_ENCHANT_EXPUP_PLAYERCARD,

    IS_CHECK_2S,
    IS_CHECK_RUNNER_BASE,
    IS_CHECK_FIRST_BATTERBOX,
    IS_GAMEPLAY_SCENE,
    IS_CHECK_GAME_EVENT_END,
    IS_CHECK_AUTOPLAY,
    IS_CHECK_MANUALPLAY,

    GET_TEAM_NUMBER,
    IS_MAINMENU_SCENE,

    IS_B_SWEEP,
    GET_B_SWEEP,
    
	/// <summary>
	/// MAX equals the number of real entries, so it can size arrays indexed by these values.
	/// </summary>
	MAX,
	
};

public enum OBJECT_NAME
{
	eON_GLOVE_L = 0,
	eON_GLOVE_R,
	eON_HAND_L,
	eON_HAND_R

}// OBJECT_NAME;

public enum OBJECT_REPORT_TYPE
{
	eORT_NONE = 0,
	eORT_BALL_IMPACT,		
	eORT_BALL_END,			
	eORT_BALL_DEAD,			
	
} // OBJECT_REPORT_TYPE;

/// <summary>
/// The values are deliberately out of order. Members are matched by number, not position, so change
/// one only together with whatever reads that number.
/// </summary>
public enum PACKET_ENCRYPT_TYPE
{
	pET_NONE = 14,			// 암호화 안했네
	pET_XOR = 25,			// XOR 암호화
	pET_AES = 13,			// AES
	
}// pET_CODE_NUM;

/// <summary>
/// Codes are grouped by thousands: 1000s version check, 2000s lobby, 3000s game session, 4000s
/// in-game state changes. A request and its answer are usually adjacent numbers, such as 2001 and
/// 2003.
/// </summary>
public enum PACKET_TYPE
{
	//로비에서 사용
	CMD_REQUEST_CHECK_VERSION = 1000,
    CMD_ANSWER_CHECK_VERSION = 1002,
    
	CMD_REQUEST_LOGIN = 2001,
	CMD_ANSWER_LOGIN = 2003,

	CMD_MY_DETAIL = 2010,
	
	CMD_SELECT_TEAM = 2100,
	CMD_REQUEST_SELECT_TEAM = 2101,
	CMD_TEAM_INFO = 2102,

	//게임에서 사용
	CMD_ADD_USER = 3002,
	CMD_REMOVE_USER = 3003,

	CMD_SELECT_ROLE = 3004,
	CMD_ANSWER_MYROLE = 3005,
	CMD_USER_ROLE = 3006,

	CMD_READY = 3007,
	CMD_PREPARE_LOADGAME = 3008,
	CMD_LOADING_COMPLETE = 3009,
	CMD_READY_GAME = 3010,
	CMD_PREPARE_COUNT = 3011,

	CMD_THROW_BALL = 3012,
	CMD_HIT = 3013,
	CMD_SWING = 3014,
	CMD_NOTHING = 3015,
      
	CMD_TURN_RESULT = 3016,
	CMD_TURN_COMPLETE = 3017,
	CMD_PREPARE_GAME = 3018,

	// 게임중 사용
	// 로딩 전환
	CMD_PREPARE_STATE_ENTER = 4001,
	// 라인업 전환
	CMD_LINEUP_STATE_ENTER = 4002,
	// 타석 전환
	CMD_THROW_STATE_ENTER = 4003,

	//경기장
	CMD_ARENA_INFO = 4004,
	//홈팀
	CMD_HOMETEAM_INFO = 4005,
	CMD_AWAYTEAM_INFO = 4006,
	
} // PACKET_TYPE;

public enum PITCHER_ADJ_STRENGTH
{
	ePAS_THROW = 0,
	ePAS_HIT,
	ePAS_HOMERUN,
	ePAS_WINNINGSHOT_THROW,
	ePAS_RUNNER_HOLD
} // PITCHER_ADJ_STRENGTH;

public enum PITCHER_HOF
{
	ePHOF_W = 0,
	ePHOF_ERA,
	ePHOF_S,
	ePHOF_SO,
	/// <summary>
	/// Equals 4, the count of the categories above.
	/// </summary>
	ePHOF_MAX
} // PITCHER_HOF;

public enum PITCHER_LINEUP
{
	ePL_NUM1 = 0,
	ePL_NUM2,
	ePL_NUM3,
	ePL_NUM4,
	ePL_NUM5,
	/// <summary>
	/// Equals 5, one per starting-rotation slot.
	/// </summary>
	ePL_MAX
} // PITCHER_LINEUP;

public enum PITCHER_POSITION_SLOT
{
	/// <summary>
	/// SP1 to SP5 are 0 to 4, RP1 to RP5 are 5 to 9, and CP1 is 10. So a range check such as value
	/// &lt; ePPS_RP1 selects starters.
	/// </summary>
	ePPS_SP1 = 0,
	ePPS_SP2,
	ePPS_SP3,
	ePPS_SP4,
	ePPS_SP5,
	ePPS_RP1,
	ePPS_RP2,
	ePPS_RP3,
	ePPS_RP4,
	ePPS_RP5,
	ePPS_CP1,
	/// <summary>
	/// Equals 11, the total number of pitcher slots.
	/// </summary>
	ePPS_MAX
} // PITCHER_POSITION_SLOT;

public enum PITCHER_RANK_TYPE
{
	ePRT_GAME = 0,
	ePRT_INNING,
	ePRT_ERA,
	ePRT_WIN,
	ePRT_LOSE,
	ePRT_SAVE,
	ePRT_HOLD,
	ePRT_SO,
	ePRT_BB,
	ePRT_RUN,
	ePRT_QS,
	ePRT_WHIP,
	
	ePRT_S_GP,
	ePRT_M_GP,
	ePRT_T_GP

} // PITCHER_RANK_TYPE;

/// <summary>
/// Not public, so it is usable only inside this assembly. Values are assigned explicitly, so states
/// can be reordered here without changing their numbers.
/// </summary>
enum PITCHER_SCENESTATE
{
	ePS_NONE = 0,
	ePS_INITIALIZE = 1,
	ePS_LINEUP = 2,

	ePS_BATTER_ADMISSION = 3,

	// 타자의 정비를 기다리는 상태.
	ePS_PREPARE = 4,

	// 도루시도
	ePS_STEAL_BASE = 5,

	// 스트라이크 존 예측을 합니다.
	ePS_PREDICTION = 6,

	// 스트라이크 존 예측이 완료 후 타이밍 게이지가 증가합니다.
	ePS_THROWTIMING = 7,

	ePS_THROW_WAIT = 8,

	// 투구 모션이 발생합니다. 투수의 투구 모션과 공이 날라 가는 모습이 표현 됩니다.
	ePS_THROWMOTION = 9,

	// 타이밍 게이지가 차기 전까지 공이 이동합니다.
	ePS_THROW = 10,

	// 공이 PC 타자에게 도착하는 시간을 계산하여 그 시간직전에 WINNING 샷이 발동되도록 합니다.
	ePS_THROWEND = 11 ,

	ePS_HIT = 12,

	// 미스 스윙과 홈줄에 공에 도착하였을 때 공을 치지 않았다면 ePS_THROWEND로 전환 됩니다.
	ePS_BALL_DEAD = 13,

	// 사용자 조작 상태입니다. 공을 치러 나갔습니다. ePS_HIT로 전환 됩니다...
	ePS_USER_CONTROL_WAIT = 14,

	// 파울(스트라이크 아웃은 제외 됨) 상황을 표시 해 줍니다. 파울로 인한 삼진처리 또한 connect 에게 알려줍니다.
	// 파울 후 1.5초 후 연결 상태가 됩니다.
	ePS_FOUL_BALL = 15,

	// 볼, 삼진으로 아웃, 인코스업이나 인코스 심판의 증정 볼카운트 등을 알림
	ePS_SCORE = 16,

	// 임시적인 상태
	ePS_VISUAL = 17 ,

	// 결과 저장하는 상태
	ePS_CALC_PITCHING = 18,
	ePS_CALC_OUT = 19,

	ePS_TURN_END = 20,
	ePS_TURN_END_WAIT = 21,

	ePS_GAME_RESULT = 22,

	// 번트 아웃 연출을 보여주는 상태
	ePS_BUNT_OUT = 21,
	
	// 그라운드 볼을 처리하는
	ePS_GROUND = 23,

	// 투수 교체
	ePS_PITCHER_ADMISSION = 24,

	ePS_DEAD_BALL = 25,

	ePS_HOMERUN_SCENE = 26,

	// 수비하기로 결정한후 수비 위치를 이동하게되면 스킵.
	ePS_DEFENCE_POSITION = 27
} // PITCHER_SCENESTATE;

public enum PJ_COLOR
{
	ePC_NUMBER1 = 0,
	ePC_NUMBER2,
	ePC_NAME,
	/// <summary>
	/// Equals 3. These names overlap PLAYER_CONTROLER's ePC_ members, so always qualify them with
	/// the enum type.
	/// </summary>
	ePC_MAX
}// PJ_COLOR;


public enum PLAYER_CONTROLER
{
	ePC_NONE = 0,
	ePC_INPUT1,
	ePC_AI,
	ePC_NETWORK
} // PLAYER_CONTROLER

public enum PLAYER_EQUIP_TYPE
{
	ePET_ATTACKER = 0,
	ePET_DEFENDER,
	ePET_CATCHER
}// PLAYER_EQUIP_TYPE;

public enum PLAYERCARD_ADD_STAT
{
	// 체력
	C_STAMINA = 0,
	// 회복력
	C_RECOVERY,
	C_THROW,
	C_SPEED,
	C_SPIRITS,
	B_LCONTACT,
	B_RCONTACT,
	B_POWER,
	P_CONTROL,
	P_SPEED,

	/// <summary>
	/// Equals 10, covering five common (C_), three batter (B_) and two pitcher (P_) stats.
	/// </summary>
	MAX,

	// The five stats an enchant can raise, in the order of the card's added-stat values.
	HIT = 0,
	PWR,
	SPD,
	FDG,
	ARM,
} // PLAYERCARD_ADD_STAT;


public enum PLAYERCARD_BACK_SLOT_STATE
{
	/// <summary>
	/// ENCHANT states are 0 to 2 and MIX states are 3 to 5, so the two groups can be told apart by
	/// range.
	/// </summary>
	ENCHANT_DISABLED = 0,		// 리더스킬 출전 슬롯이 아님.  >잠김.
	ENCHANT_NORMAL,				// 리더스킬 출전 슬롯이네 강화 슬롯으로 사용 가능 자동 조합 가능 . 활성화.
	ENCHANT_ACTIVE,				// 강화중이네 > 활성화
	
	MIX_DISABLED,				// 조합 비활성
	MIX_NORMAL,					// 조합을 할 수 있네. >활성화
	MIX_ACTIVE,					// 조합중.  >활성화
} // PLAYERCARD_BACK_SLOT_STATE;

public enum PLAYERCARD_CHANGE_TYPE
{
	/// <summary>
	/// -1 marks "no change", which keeps 0 free for the first real kind and leaves ePCT_MAX at 9.
	/// </summary>
	ePCT_NONE = -1,
	ePCT_BATTER_LINEUP = 0,
	ePCT_BATTER_POSITION,
	ePCT_BATTER_CHANGE,
	ePCT_BATTER_TOINVEN,
	ePCT_BATTER_INVEN_REMOVE,
	ePCT_PITCHER_LINEUP,
	ePCT_PITCHER_CHANGE,
	ePCT_PITCHER_TOINVEN,
	ePCT_PITCHER_INVEN_REMOVE,
	ePCT_MAX

} // PLAYERCARD_CHANGE_TYPE;

public enum PLAYERCARD_KIND
{
	/// <summary>
	/// Numbering starts at 1, so default(PLAYERCARD_KIND), which is 0, matches no named kind.
	/// </summary>
	BASIC = 1,
	REGULAR,
	STAR,
	GOLDEN,
	LEGEND,
	CAREERHIGH,
	ELITE
	
}//	PLAYERCARD_KIND

public enum PLAYERCARD_RECORD
{
	/// <summary>
	/// Batting records run from 0 to 17 and pitching records from 18 (PITCHCOUNT) to 32. The two
	/// emblem counters are 33 and 34, and MAX is 35.
	/// </summary>
	GONG_POINT = 0,
	GAMES,
	BATS,
	HIT1,
	HIT2,
	HIT3,
	HOMERUN,
	BALLS,
	STRIKEOUTS,
	RBI,
	RUNS,
	STEAL_TRY,
	STEAL_SUCCESS,
	SACRIFICE_HIT,
	SACRIFICE_FLY,
	WINNING_HIT,
	DOUBLE_PLAY,
	RUNNING_OUT,

	PITCHCOUNT,
	OUTS,
	QS,
	WIN,
	LOSE,
	SAVE,
	HOLD,
	BLOWN,
	CG,
	SHO,
	P_HITS,
	P_HOMERUN,
	P_BALLS,
	P_STRIKEOUTS,
	P_RUNS,

	B_CYCLINGHIT,
	B_3030CLUB,

	MAX
}// PLAYERCARD_RECORD;

public enum PLAYERCARD_SLOT_TYPE
{
	/// <summary>
	/// Numbering skips 0, so default(PLAYERCARD_SLOT_TYPE) is neither NONE (-1) nor a real slot.
	/// </summary>
	ePCT_NONE = -1,
	ePCT_EQUIP_BATTER = 1,
	ePCT_EQUIP_PITCHER,
	ePCT_INVEN_BATTER,
	ePCT_INVEN_PITCHER
} // PLAYERCARD_SLOT_TYPE;
