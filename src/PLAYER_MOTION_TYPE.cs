/*
 * Numbers the player animation motions in one enum, split into groups by the letter after ePMT_:
 * B, D, P, C, R and J. The groups sit back to back with no gaps, and each group starts at the
 * previous group's start plus its count: B 0 to 28, D 29 to 129, P 130 to 146, C 147 to 185, R 186
 * to 225, J 226 to 236. After each group comes a MAX member that holds that group's count, not its
 * last value. ePMT_MAX closes the whole range at 237.
 */
using UnityEngine;

/// <summary>
/// Some members share a number, such as each group's MAX and some motion in another group. For
/// those numbers Enum.ToString and Enum.GetName return only one of the names, so a name read back
/// from such a value may not be the one that was set.
/// </summary>
public enum PLAYER_MOTION_TYPE
{
    /// <summary>
    /// At -1 this value lies outside every group, so it fails any range test of the form start
    /// &lt;= value &lt; start + count.
    /// </summary>
    ePMT_NONE			        = -1,

	/// <summary>
	/// The B group sets every value by hand, from 0 to 28 with no gaps. A new entry here would take
	/// 29, which the first D entry also holds.
	/// </summary>
	ePMT_B_CANCEL				= 0,
	ePMT_B_HIT					= 1,
	ePMT_B_READY				= 2,
	ePMT_B_SWING				= 3,
	ePMT_B_WAIT					= 4,
	ePMT_B_CHECK_OUT			= 5,
	ePMT_B_FREE_SWING			= 6,
	ePMT_B_HUTSWING_1			= 7,
	ePMT_B_SWING_OUT			= 8,
	ePMT_B_HOMERUN_SWING		= 9,
	ePMT_B_FOUR_BALL			= 10,
	ePMT_B_BUNT_CANCLE			= 11,
	ePMT_B_BUNT_FOUL			= 12,
	ePMT_B_BUNT_HIT				= 13,
	ePMT_B_BUNT_HUTSWING		= 14,
	ePMT_B_BUNT_READY			= 15,
	ePMT_B_BUNT_START			= 16,
	ePMT_B_BUNT_SWING			= 17,
	ePMT_B_BUNT_WAIT			= 18,
	ePMT_B_HOMERUNMODE_SWING	= 19,
	ePMT_B_HUTSWING_2			= 20,
	ePMT_B_HUTSWING_3			= 21,
	ePMT_B_POWER_SWING			= 22,
	ePMT_B_CANCEL_2				= 23,
	ePMT_B_STRETCH				= 24,	

	ePMT_B_BUNT_OUT				= 25,
	ePMT_B_DEAD_BALL_1			= 26,
	ePMT_B_STRETCH_2			= 27,
	ePMT_B_STRETCH_3			= 28,

	//루틴 갯수
	ePMT_B_MAX			= 29,

	/// <summary>
	/// ePMT_B_MAX just above is 29, the B count, and this member has the same value. From here each
	/// D entry is one more than the one before, up to ePMT_D_CATCH_LINEDRIVE3_FAIL at 129, so D
	/// covers 29 to 129, the 101 stored in ePMT_D_MAX.
	/// </summary>
	ePMT_D_BASE_TAG_1_AC		= 29,
	ePMT_D_BASE_TAG_1_CA		,
	ePMT_D_BASE_TAG_1_DE		,
	ePMT_D_BASE_WAIT			,
	ePMT_D_BASE_TAG_3			,
	ePMT_D_BASECATCH_NORMAL1_AC	,
	ePMT_D_BASECATCH_NORMAL1_CA	,
	ePMT_D_BASECATCH_NORMAL1_DE	,
	ePMT_D_BASECATCH_NORMAL2_AC	,
	ePMT_D_BASECATCH_NORMAL2_CA	,
	ePMT_D_BASECATCH_NORMAL2_DE	,
	ePMT_D_BASECATCH_NORMAL3_AC	,
	ePMT_D_BASECATCH_NORMAL3_CA	,
	ePMT_D_BASECATCH_NORMAL3_DE	,
	ePMT_D_CATCH_NORMAL1_AC		,
	ePMT_D_CATCH_NORMAL1_CA		,
	ePMT_D_CATCH_NORMAL2_AC		,
	ePMT_D_CATCH_NORMAL2_CA		,
	ePMT_D_CATCH_NORMAL3_AC		,
	ePMT_D_CATCH_NORMAL3_CA		,
	ePMT_D_CATCH_NORMAL4_AC		,
	ePMT_D_CATCH_NORMAL4_CA		,
	ePMT_D_CATCH_NORMAL5_AC		,
	ePMT_D_CATCH_NORMAL5_CA		,
	ePMT_D_CATCH_NORMAL6_AC		,
	ePMT_D_CATCH_NORMAL6_CA		,
	ePMT_D_CATCH_NORMAL7_AC		,
	ePMT_D_CATCH_NORMAL7_CA		,
	ePMT_D_CATCH_RUN1_AC		,
	ePMT_D_CATCH_RUN1_DE		,
	ePMT_D_CATCH_RUN2_AC		,
	ePMT_D_CATCH_RUN2_DE		,
	ePMT_D_CATCH_RUN3_AC		,
	ePMT_D_CATCH_RUN3_DE		,
	ePMT_D_CATCH_SLIDING1_AC	,
	ePMT_D_CATCH_SLIDING1_CA	,
	ePMT_D_CATCH_SLIDING2_AC	,
	ePMT_D_CATCH_SLIDING2_CA	,
	ePMT_D_CATCH_SLIDING3_AC	,
	ePMT_D_CATCH_SLIDING3_CA	,
	ePMT_D_MOVE_RUN_FAST		,
	ePMT_D_MOVE_RUN_SLOW		,
	ePMT_D_MOVE_WALK			,
	ePMT_D_READY				,
	ePMT_D_READY_WAIT			,
	ePMT_D_THROW_MOVE1			,
	ePMT_D_THROW_MOVE1_RETURN	,
	ePMT_D_THROW_STAND1			,
	ePMT_D_THROW_STAND1_RETURN	,
	ePMT_D_THROW_STAND2			,
	ePMT_D_THROW_STAND2_RETURN	,
	ePMT_D_THROW_STAND3			,
	ePMT_D_THROW_STAND3_RETURN	,
	ePMT_D_THROW_WAIT			,
	ePMT_D_THROW_CANCEL_1,
	ePMT_D_WAIT,
	ePMT_D_WAIT_REST_1,
	ePMT_D_FORCE_PLAY_TAG_AC,
	ePMT_D_FORCE_PLAY_TAG_CA,
	ePMT_D_DEFENSE_WAIT,
	ePMT_D_BASECATCH_THROW_READY1,
	ePMT_D_BASECATCH_THROW_READY2,
	ePMT_D_BASECATCH_THROW_READY3,
    ePMT_D_FORCE_PLAY_TAG,
    ePMT_D_FORCE_PLAY_TAG_1,
    ePMT_D_THROW_WAIT_CANCEL,
    ePMT_D_MOVE_RUN_STOP,
	
	ePMT_D_THROW_FAST1,
	ePMT_D_THROW_FAST1_RETURN,
    
    ePMT_D_CATCH_NORMAL1_DE,
    ePMT_D_CATCH_NORMAL4_DE,
    ePMT_D_CATCH_NORMAL7_DE,


    /// <summary>
    /// Counting on from 29, this entry comes to 101, the same number as ePMT_D_MAX.
    /// </summary>
    ePMT_D_THROW_RUN1,
	ePMT_D_THROW_RUN1_RETURN,
    ePMT_D_THROW_RUN2,
	ePMT_D_THROW_RUN2_RETURN,
    ePMT_D_THROW_RUN3,
	ePMT_D_THROW_RUN3_RETURN,

    ePMT_D_CATCH_RUN4_AC,
    ePMT_D_CATCH_RUN4_DE,
    ePMT_D_CATCH_RUN5_AC,
    ePMT_D_CATCH_RUN5_DE,
    ePMT_D_CATCH_RUN6_AC,
    ePMT_D_CATCH_RUN6_DE,
    ePMT_D_CATCH_RUN7_AC,
    ePMT_D_CATCH_RUN7_DE,
    ePMT_D_CATCH_RUN8_AC,
    ePMT_D_CATCH_RUN8_DE,

	
	ePMT_D_CATCH_LINEDRIVE1_CA,
	ePMT_D_CATCH_LINEDRIVE1_AC,
	ePMT_D_CATCH_LINEDRIVE1_DE,
	ePMT_D_CATCH_LINEDRIVE2_CA,
	ePMT_D_CATCH_LINEDRIVE2_AC,
	ePMT_D_CATCH_LINEDRIVE2_DE,
	ePMT_D_CATCH_LINEDRIVE3_CA,
	ePMT_D_CATCH_LINEDRIVE3_AC,
	ePMT_D_CATCH_LINEDRIVE3_DE,
	ePMT_D_WAIT_READY,

	ePMT_D_CATCH_LINEDRIVE1_FAIL,
	ePMT_D_CATCH_LINEDRIVE2_FAIL,
	/// <summary>
	/// As the last implicit D value, 129 must stay one below the fixed 130 that opens the P group.
	/// Adding a D entry anywhere pushes this to 130, a clash with ePMT_P_RETURN, unless ePMT_D_MAX
	/// and every later group start move too.
	/// </summary>
	ePMT_D_CATCH_LINEDRIVE3_FAIL,
	//루틴 갯수
	ePMT_D_MAX			= 101,

	/// <summary>
	/// 130 is 29 + 101, the D start plus its count. The 17 P entries run from 130 to 146, so
	/// ePMT_P_THROW_1 is 132, at offset 2 in the group.
	/// </summary>
	ePMT_P_RETURN 				= 130,
	ePMT_P_RETURN_2				,
	ePMT_P_THROW_1				,
	ePMT_P_THROW_2				,
	ePMT_P_WAIT_1				,
	ePMT_P_WAIT_2				,
	ePMT_P_HOLD_1B              ,
	ePMT_P_HOLD_2B				,
	ePMT_P_HOLD_3B				,
	ePMT_P_THROW_END			,
	ePMT_P_STRETCH				,
    ePMT_P_DEFENSE_READY_1,
    ePMT_P_DEFENSE_READY_2,
    ePMT_P_DEFENSE_READY_3,
	ePMT_P_HOLD_1B_RETURN		,
	ePMT_P_HOLD_2B_RETURN		,
	ePMT_P_HOLD_3B_RETURN		,
	//루틴 갯수
	ePMT_P_MAX			= 17,

	/// <summary>
	/// 147 is 130 + 17. The 39 C entries fill 147 to 185, and 39, the value of ePMT_C_MAX, is also
	/// the value of ePMT_D_BASECATCH_NORMAL2_DE.
	/// </summary>
	ePMT_C_RETURN_1				= 147,
	ePMT_C_THROW_1				,
	ePMT_C_WAIT					,
	ePMT_C_CATCH1_AC			,
	ePMT_C_CATCH1_CA			,
	ePMT_C_CATCH1_DE			,
	ePMT_C_CATCH2_AC			,
	ePMT_C_CATCH2_CA			,
	ePMT_C_CATCH2_DE			,
	ePMT_C_CATCH3_AC			,
	ePMT_C_CATCH3_CA			,
	ePMT_C_CATCH3_DE			,
	ePMT_C_CATCH4_AC			,
	ePMT_C_CATCH4_CA			,
	ePMT_C_CATCH4_DE			,
	ePMT_C_CATCH5_AC			,
	ePMT_C_CATCH5_CA			,
	ePMT_C_CATCH5_DE			,
	ePMT_C_CATCH6_AC			,
	ePMT_C_CATCH6_CA			,
	ePMT_C_CATCH6_DE			,
	ePMT_C_CATCH7_AC			,
	ePMT_C_CATCH7_CA			,
	ePMT_C_CATCH7_DE			,
	ePMT_C_CATCH8_AC			,
	ePMT_C_CATCH8_CA			,
	ePMT_C_CATCH8_DE			,
	ePMT_C_CATCH9_AC			,
	ePMT_C_CATCH9_CA			,
	ePMT_C_CATCH9_DE			,
	ePMT_C_RETURN_2				,
	ePMT_C_THROW_2				,
	ePMT_C_WAIT_RES_1			,
	ePMT_C_WAIT_RES_2			,
    ePMT_C_DEFENSE_READY_1,
    ePMT_C_DEFENSE_READY_2,
    ePMT_C_BLOCKING_CA,
    ePMT_C_BLOCKING_AC,
    ePMT_C_BLOCKING_DE,
	//루틴 갯수
	ePMT_C_MAX			= 39,

	/// <summary>
	/// 186 is 147 + 39. The 40 R entries fill 186 to 225, so the J group's fixed start of 226 is
	/// exactly 186 + 40.
	/// </summary>
	ePMT_R_FINISH				= 186,
	ePMT_R_FINISH_OUT			,
	ePMT_R_LEAD					,
	ePMT_R_LEAD_SLIDING			,
	ePMT_R_OVERRUN_1			,
	ePMT_R_OVERRUN_2			,
	ePMT_R_OVERRUN_RETURN		,
	ePMT_R_RUN_1				,
	ePMT_R_RUN_2				,
	ePMT_R_RUN_CAST				,
	ePMT_R_SLIDING_AC			,
	ePMT_R_SLIDING_DE			,
	ePMT_R_STEAL_READY			,
	ePMT_R_WAIT					,
	ePMT_R_SLIDING1_AC			,
	ePMT_R_SLIDING1_DE			,
	ePMT_R_SLIDING2_AC			,
	ePMT_R_SLIDING2_DE			,
	ePMT_R_RUN_TURN_L			,
	ePMT_R_RUN_TURN_R			,
	ePMT_R_SLIDING1_HOME		,
	ePMT_R_SLIDING2_HOME		,
	ePMT_R_OVERRUN_RETURN_1		,
	ePMT_R_HOMERUN_RUN			,
	ePMT_R_HOMERUN_HOME_IN		,
	ePMT_R_LEAD_SLIDING_2		,
	ePMT_R_LEAD_RETURN			,
	ePMT_R_SLIDING1_FAIL		,
	ePMT_R_SLIDING2_FAIL		,
	ePMT_R_RUN_STOP_READY		,
	ePMT_R_RUN_STOP				,
	ePMT_R_RUN_STOP_END			,
	ePMT_R_HOMERUN_RUN_1		,
	ePMT_R_HOMERUN_HOME_IN_1	,
	ePMT_R_SLIDING3_AC			,
	ePMT_R_SLIDING3_HOME_SAFE	,
	ePMT_R_SLIDING3_HOME_OUT	,
	ePMT_R_SLIDING4_AC			,
	ePMT_R_SLIDING4_HOME_SAFE	,
	ePMT_R_SLIDING4_HOME_OUT	,
    
    //루틴 갯수
	ePMT_R_MAX			= 40,

    //심판 루틴
    ePMT_J_BASIC = 226,
    /// <summary>
    /// ePMT_J_BASIC above is 226, so this entry is 227 and the 11 J entries run from 226 to 236.
    /// </summary>
    ePMT_J_BALL,
    ePMT_J_OUT1,
    ePMT_J_OUT2,
    ePMT_J_READY,
    ePMT_J_SAFE1,
    ePMT_J_SAFE2,
    ePMT_J_STRIKE,
    ePMT_J_STRIKE_OUT,
    ePMT_J_WAIT,
    ePMT_J_FOUL,

    //루틴 갯수
	ePMT_J_MAX			= 11,

    /// <summary>
    /// This comes to 236 + 1 = 237, one past the highest motion, so an array indexed by motion
    /// value needs 237 slots. Because it is tied to ePMT_J_FOUL, a J entry added after FOUL needs
    /// this expression changed; -1 still needs its own check.
    /// </summary>
    ePMT_MAX = ePMT_J_FOUL + 1,
};
