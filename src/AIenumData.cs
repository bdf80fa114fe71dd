using UnityEngine;

// Enums of the in-game match AI (AIPlayerManager, AIPlayer, AIAttacker, AIDefender,
// AIBaseRunnerManager, TeamManager, HDL scenes).

public enum AIPLAYER_ROLE
{
	/// <summary>
	/// The nine fielders come first and share their numbers with AIDEF_PLAYER_ROLE2
	/// (TeamManager.BuildDefenderEquip); values below 9 are fielders (AIPlayer.LookAt).
	/// </summary>
	eAPR_CATCHER = 0,
	eAPR_PITCHER,
	eAPR_FBMAN,
	eAPR_SBMAN,
	eAPR_TBMAN,
	eAPR_SSMAN,
	eAPR_LFMAN,
	eAPR_CFMAN,
	eAPR_RFMAN,
	/// <summary>
	/// Attack side: the hitter comes before the runners, and each runner after the base behind
	/// him (AIBaseRunnerManager compares roles with &lt;=).
	/// </summary>
	eAPR_HITTER,
	eAPR_1ST_RUNNER,
	eAPR_2ST_RUNNER,
	eAPR_3ST_RUNNER,
	eAPR_HOME_RUNNER,
	eAPR_OUTER,
	eAPR_JUDGE_1ST,
	eAPR_JUDGE_2ST,
	eAPR_JUDGE_3ST,
	eAPR_JUDGE_HOME,
	eAPR_NONE,
}

public enum AIDEF_PLAYER_ROLE2
{
	eADPR_NONE = -1,
	eADPR_CATCHER = 0,
	eADPR_PITCHER,
	eADPR_FBMAN,
	eADPR_SBMAN,
	eADPR_TBMAN,
	eADPR_SSMAN,
	eADPR_LFMAN,
	eADPR_CFMAN,
	eADPR_RFMAN,
	eADPR_MAX,
}

/// <summary>
/// Runner slots of AIBaseRunnerManager: the three bases, then the hitter (slot 3).
/// </summary>
public enum AIATK_PLAYER_ROLE
{
	eAAPR_NONE = -1,
	eAAPR_1ST_RUNNER = 0,
	eAAPR_2ST_RUNNER,
	eAAPR_3ST_RUNNER,
	eAAPR_HITTER,
	eAAPR_MAX,
}

/// <summary>
/// Base cover slots of AIPlayerManager.m_BasePlayerList (4 slots).
/// </summary>
public enum AIBASE_PLAYER_ROLE
{
	eABPR_NONE = -1,
	eABPR_1STBASE = 0,
	eABPR_2STBASE,
	eABPR_3STBASE,
	eABPR_HOME,
}

public enum AI_BASE_RUNNING
{
	eABR_NONE = 0,
	eABR_TO_1B,
	eABR_TO_2B,
	eABR_TO_3B,
	eABR_TO_HOME,
	eABR_BACK_TO_1B,
	eABR_BACK_TO_2B,
	eABR_BACK_TO_3B,
}

public enum AI_BALL_STATUS
{
	eABS_NONE = 0,
	eABS_GROUND_STATUS,
	eABS_FLY_STATUS,
	eABS_MIDDLE_FLY_STATUS,
	eABS_FOUL_STATUS,
	eABS_BUNT_OUT_STATUS,
	eABS_STEAL_STATUS,
	eABS_RUNNER_HOLD_STATUS,
	eABS_BASE_ON_BALLS_STATUS,
}

public enum AI_HIT_RESULT
{
	eAHR_NONE = 0,
	eAHR_SINGLE,
	eAHR_DOUBLE,
	eAHR_TRIPLE,
	eAHR_HOMERUN,
	eAHR_OUT,
	eAHR_STRIKEOUT,
	eAHR_BALLS,
	eAHR_SACRIFICE_BUNT,
	eAHR_SACRIFICE_FLY,
}

public enum AI_HUSTLE_TYPE
{
	eAHT_NONE = 0,
	eAHT_SLIDING,
	eAHT_MIDDLE_GROUND,
}

public enum AI_BALL_DEAD_ADVANCE_TYPE
{
	eABDAT_NONE = 0,
	eABDAT_TWO_BASE,
	eABDAT_HOMERUN,
}

public enum AI_PITCHER_THROWPOS_TYPE
{
	eAPTT_INSIDE = 0,
	eAPTT_OUTSIDE,
	/// <summary>
	/// GameRule.BatterAI_PitchingPositionByConner puts this pitch past the zone edge.
	/// </summary>
	eATPT_UP = eAPTT_OUTSIDE,
}

public enum AI_HIT_CALC
{
	eAHC_CASE1 = 0,
	eAHC_CASE2,
	eAHC_CASE3,
	eAHC_CASE4,
}

public enum AI_HITVALUE
{
	eAH_NONE = 0,
	eAH_LEFT_SWING,
	eAH_RIGHT_SWING,
	eAH_HUT_SWING,
	eAH_LEFT_HIT,
	eAH_IMPACT_HIT,
	eAH_RIGHT_HIT,
}

/// <summary>
/// Index of AIPlayerManager.m_TeamManager: away is 0 and home is 1, as TEAM_TYPE.
/// </summary>
public enum AI_TEAM_TYPE
{
	eATT_AWAY = 0,
	eATT_HOME = 1,
}

/// <summary>
/// GetAIType of the game AIs: the attacker and defender values of GAME_AI_TYPE, which AIPlayer
/// compares it with.
/// </summary>
public enum AI_TYPE
{
	eAI_ATTACKER = GAME_AI_TYPE.eGAT_ATTACKER,
	eAT_DEFENDER = GAME_AI_TYPE.eGAT_DEFENDER,
}

public enum AI_ACTION_STATUS
{
	eAAS_NONE = 0,
	eAAS_INITIALIZE,
	eAAS_READY,
	eAAS_READY_START,
	eAAS_WAIT,
	eAAS_MOVE_WAIT,
	eAAS_MOVE_STOP,
	eAAS_POS_MOVE,
	eAAS_TRACE_MOVE,
	eAAS_POSITION_REACH,
	eAAS_POSITION_REACH_ACTION,
	eAAS_REPOSITION,
	eAAS_RUN,
	eAAS_PITCHER_WAIT,
	eAAS_CATCHER_WAIT,
	eAAS_RUNNER_HOLD,
	eAAS_BY_HOMERUN,
	eAAS_GM_START,
	eAAS_GM_ACTION,
	eAAS_GM_ACTION_NEXT,
	eAAS_HUSTLE_PLAY,
	eAAS_HUSTLE_PLAY_NEXT,
	eAAS_HCATCH,
	eAAS_HCATCH_CALC,
	eAAS_HCATCH_WAIT,
	eAAS_HCATCH_MOVE,
	eAAS_HCATCH_MOVE_CA,
	eAAS_HCATCH_MOVE_AC,
	eAAS_HCATCH_MOVE_DE,
	eAAS_HCATCH_CAST,
	eAAS_HCATCH_DE,
	eAAS_TCATCH,
	eAAS_TCATCH_WAIT,
	eAAS_TCATCH_CAST,
	eAAS_THROW,
	eAAS_THROW_CALC,
	eAAS_RUN_THROW,
	eAAS_RUN_THROW_START,
	eAAS_TAG,
	eAAS_TAG_CAST,
	eAAS_TAG_END,
	eAAS_A_READY,
	eAAS_A_LEAD,
	eAAS_A_FLYLEAD,
	eAAS_A_FLYLEAD_WAIT,
	eAAS_A_CAST_FLY_LEAD,
	eAAS_A_CAST_RUN,
	eAAS_A_STEALRUN,
	eAAS_A_SLOWRUN,
	eAAS_A_OUTRUN_PREPARE,
	eAAS_A_OUTRUN,
	eAAS_A_MOTION_CALC,
	eAAS_A_MOTION_ACTION,
	eAAS_A_MOTION_RUN,
	eAAS_A_NEXTBASE,
	eAAS_A_TURN,
	eAAS_A_REACH,
	eAAS_A_HOME_IN,
	eAAS_A_HOME_IN_RUN,
	eAAS_A_HOME_IN_FINISH,
	eAAS_A_HOMERUN,
	eAAS_A_HOMERUN1,
}

/// <summary>
/// Index of each value in Resources/TBL/AIConstantsManager, a flat comma list read by
/// AIConstantsDataReader: the file holds the values in this order.
/// </summary>
public enum AI_CONSTATNTS
{
	eAIC_BESTRUN100METERTIME = 0,
	eAIC_WORSTRUN100METERTIME,
	eAIC_BESTBASERUN100METERTIME,
	eAIC_WORSTBASERUN100METERTIME,
	eAIC_BESTNEXTBASERUNJUDGMENTRANGE,
	eAIC_WORSTNEXTBASERUNJUDGMENTRANGE,
	eAIC_BESTREACTIONTIME,
	eAIC_WORSTREACTIONTIME,
	eAIC_NONREACTIONTIME,
	eAIC_BESTREACTIONTIME_OUTFIELDER,
	eAIC_WORSTREACTIONTIME_OUTFIELDER,
	eAIC_NONREACTIONTIME_OUTFIELDER,
	eAIC_BESTCATCHRANGE,
	eAIC_WORSTCATCHRANGE,
	eAIC_NONCATCHRANGE,
	eAIC_BESTDIVINGCATCHRANGE,
	eAIC_WORSTDIVINGCATCHRANGE,
	eAIC_NONDIVINGCATCHRANGE,
	eAIC_BESTJUMPCATCHHEIGHT,
	eAIC_WORSTJUMPCATCHHEIGHT,
	eAIC_NONJUMPCATCHHEIGHT,
	eAIC_BESTTHROWPOWER,
	eAIC_WORSTTHROWPOWER,
	eAIC_BESTSTEPTHROWPOWER,
	eAIC_WORSTSTEPTHROWPOWER,
	eAIC_STRONGTHROWLIMIT,
	eAIC_WEAKTHROWLIMIT,
	eAIC_STEPTHROWLIMIT,
	eAIC_THROWANGLELIMIT,
	eAIC_THROWBALLSPEED,
	eAIC_RUNNERRUN100METERTIME,
	eAIC_TAGOUTTHROWMOTIONTIME,
	eAIC_FORCEOUTTHROWMOTIONTIME,
	eAIC_BACKRUNTHROWMOTIONTIME,
	eAIC_OUTFIELDERDIRECTTHROWLIMIT,
	eAIC_NEXTBASERUNJUDGMENT,
	eAIC_HEADFIRSTSLIDING,
	eAIC_LEGFIRSTSLIDING,
	eAIC_RUNNER_SPEED_REVISION_1,
	eAIC_RUNNER_SPEED_REVISION_2,
	eAIC_RUNNER_SPEED_REVISION_3,
	eAIC_RUNNER_SPEED_REVISION_4,
}

public enum OUT_COUNT
{
	eOC_MAX = 3,
}

public enum STRIKE_COUNT
{
	eSC_MAX = 3,
}

public enum BALL_COUNT
{
	eBC_MAX = 4,
}

/// <summary>
/// Relief slots of AISimulationTeam.m_PitcherSub (6, as BPLAYER_RP_SLOT).
/// </summary>
public enum PITCHER_SUPPLY_SLOT
{
	eBPSS_MAX = 6,
}

/// <summary>
/// Bench batter slots of TeamManager.GetSubBatter (6).
/// </summary>
public enum BPLAYER_LINEUP_SLOT
{
	eBLS_ADD_MAX = 6,
}

/// <summary>
/// How a team buff value is added (BGameBuff.m_ValueType): a percentage of the stat, or a flat
/// value. Compared with an int in a switch, so these are int constants.
/// </summary>
public static class SIMULATION_DATA
{
	public const int eBAT_RATE	= 0;
	public const int eBAT_VALUE	= 1;
}

/// <summary>
/// Ball type id of the plain straight ball (the default pitch, GameRule.GetDefaultPicherPitchPos).
/// </summary>
public enum SPECIAL_BALLTYPE
{
	eSB_NORMAL = 1000000,
}

/// <summary>
/// Status byte at the head of a server reply.
/// </summary>
public enum NETWORK_MESG_TYPE
{
	NMT_SUCCESS = 0,
}

/// <summary>
/// Standard form ids of the parts motion tables (BPartsFormHitTBL, BPartsFormPitchTBL,
/// BPartsFormDefenceTBL); a card's form above the last standard one is a special motion.
/// </summary>
public enum PARTS_BATTER_MOTION_INDEX
{
	ePBM_BTR_RH_HIT = 0,
	ePBM_BTR_LH_HIT,
}

public enum PARTS_PLATCHER_MOTION_INDEX
{
	ePPM_P_RP_OVERHAND = 0,
	ePPM_P_RP_SIDE,
	ePPM_P_RP_UNDER,
	ePPM_P_LP_OVERHAND,
	ePPM_P_LP_SIDE,
	ePPM_P_LP_UNDER,
}

public enum PARTS_DEFENCE_MOTION_INDEX
{
	PDM_DEFENDER_0 = 0,
}
