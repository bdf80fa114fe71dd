using UnityEngine;

// AI상태에 대한 enum..
public enum GAME_AI_TYPE
{
	/// <summary>
	/// -1 lies outside every real state, so it can mark that no state is set.
	/// </summary>
	eGAT_NONE		= -1,
	eGAT_READY		=	0,///< 대기
	eGAT_RUN		=	1,///< 뛰기..
	eGAT_TRACE		=	2,///< 추격
	eGAT_CATCH		=	3,///< 잡기
	eGAT_THROW		=	4,///< 던지기..
	
	// 타자에 대한 enum..
	eGATA_HITREADY	=	5,///< 타격준비..
	eGATA_HIT		=	5,///< 타격
	eGATA_READY		=	5,///< 대기
	eGATA_LEAD		=	6,///< 보여주기..
	eGATA_RUN		=	7,///< 뛰는중

	/// <summary>
	/// From here the values continue at 8 after the batter states at 5..7.
	/// </summary>
	eGAT_TAG		=	8,///< 태꺠기
	eGAT_RUNNERHOLD =   9,///< 타자주지 번트시

	// 피처..
	eGAT_RUNTHROW	=	10,///< 달려있는 주자에게 볼을 던질려고 하는..

	eGAT_OUT_RUN	=   11,///< 내야 벗어나기위하여 뛰기
	eGAT_MOVE_CATCH =   12,///< 잡으러 가는중..
	eGAT_CATCH_WAIT =	13,///< pending 상태로 집는중을 체크..
	
		/// <summary>
		/// 14 and 15 mark defender and attacker, not action states.
		/// </summary>
		eGAT_DEFENDER = 14, ///< 디펜더.
	eGAT_ATTACKER = 15, /// < 어텍커..
}
