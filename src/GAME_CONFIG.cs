using UnityEngine;

//
// 이곳에 게임에서 사용하기 위한 값들을 정의한다.
// Float, Int으로 구성된다.
//

// Game 데이타 파일 -> 여기서 저장한다.
public enum GAME_CONFIG
{
	// 히트박스
	eGC_CONTACTBOX_MAX		= 0,///< 컨택트박스 X축 최대
	eGC_CONTACTBOX_MIN,			///< 컨택트박스 X축 최소
	eGC_CONTACTBOX_EXT_MAX,		///< 컨택트확장박스 X축 최대
	eGC_CONTACTBOX_EXT_MIN,		///< 컨택트확장박스 X축 최소
	eGC_THROW_DISTANCE,
	eGC_HITFORCE_MAX,

	// 스킬존에 대한 정의..
	eGC_SZONE_XWIDTH		= 6,///< 스킬존 X축 사이즈
	eGC_SZONE_YWIDTH,			///< 스킬존 Y축 넓이
	eGC_SZONE_YHEIGHT,			///< 스킬존 Y축 높이..
	eGC_THROW_SPEED,
	/// <summary>
	/// Pinned at 10, so exactly four entries, 6..9, must stay between here and eGC_SZONE_XWIDTH.
	/// </summary>
	eGC_SZONE_START_PERONE	= 10,///< 스킬존시작지점( X축 )
	eGC_SZONE_END_PERONE,		///< 스킬존끝지점( X축 )	
	///< UIPlay에서 쓰이는 Config
	eGC_HIT_GUAGE_UISIZE,		///< 타격 게이지 사이즈
	eGC_HIT_GUAGE_UIPOSITION,	///< 타격 게이지 포지션
	eGC_IMPACT_GUAGE_UISIZE,
	eGC_HIT_GUAGE_LENGTH,		///< 타격 게이지 길이
	eGC_SZONE_CONTACT_LODEGREE,	///< 스윙시 맞출수 있는 높이의 정도(노말)
	eGC_SZONE_CONTACT_MIDDEGREE,///< 스윙시 맞출수 있는 높이의 정도(굿)
	eGC_SZONE_CONTACT_HIDEGREE,	///< 스윙시 맞출수 있는 높이의 정도(퍼펙트)	
	eGC_SZONE_CONTACT_EXT_LODEGREE,	///< 넓은 확장박스 스윙시 맞출수 있는 높이의 정도(노말)
	eGC_SZONE_CONTACT_EXT_MIDDEGREE,///< 넓은 확장박스 스윙시 맞출수 있는 높이의 정도(굿)
	eGC_SZONE_CONTACT_EXT_HIDEGREE,	///< 넓은 확장박스 스윙시 맞출수 있는 높이의 정도(퍼펙트)			

	eGC_SZONE_CONTACT_LEFTDEGREE,	///< 스윙시 맞출수 있는 넓이의 정도(노말)
	eGC_SZONE_CONTACT_CENTERDEGREE,	///< 스윙시 맞출수 있는 넓이의 정도(굿)
	eGC_SZONE_CONTACT_RIGHTDEGREE,	///< 스윙시 맞출수 있는 넓이의 정도(퍼펙트)

	eGC_SZONE_CONTACT_EXT_LEFTDEGREE,	///< 넓은 확장박스 스윙시 맞출수 있는 넓이의 정도(노말)
	eGC_SZONE_CONTACT_EXT_CENTERDEGREE,	///< 넓은 확장박스 스윙시 맞출수 있는 넓이의 정도(굿)
	eGC_SZONE_CONTACT_EXT_RIGHTDEGREE,	///< 넓은 확장박스 스윙시 맞출수 있는 넓이의 정도(퍼펙트)

	eGC_SZONE_GUAGE_LEFTDEGREE,	///< 게이지게이징시 맞출수 있는 넓이의 정도(노말)
	eGC_SZONE_GUAGE_CENTERDEGREE,///< 게이지게이징시 맞출수 있는 넓이의 정도(굿)
	eGC_SZONE_GUAGE_RIGHTDEGREE,///< 게이지게이징시 맞출수 있는 넓이의 정도(퍼펙트)
	eGC_SZONE_CONTACT_OUTUP_VALUE,///< UP, DOWNARROW 셋팅 값을 적용 후에도 실제로 넘어서는 Out자리에 대한 값
	eGC_SZONE_CONTACT_OUTDOWN_VALUE,///< UP, DOWNARROW 셋팅 값을 적용 후에도 실제로 넘어서는 Out자리에 대한 값
	eGC_SZONE_CONTACT_OUTLR_VALUE,///< LEFT, RIGHTARROW 셋팅 값을 적용 후에도 실제로 넘어서는 Out자리에 대한 값

	// 공에 관련 config
	eGC_BATTER_HIT_POWER_MAX	= 34,///< 타자가 컨텍트존으로 히트했을때 날아가는 공멊의 최대값 ( ~~ )
	eGC_BATTER_HIT_POWER_MIN,		///< 타자가 컨텍트존으로 히트했을때 날아가는 공의 최소값 ( ~~ )
	eGC_PITCHER_THROW_POWER_MAX,	///< 투수가 던질때 수직으로 나가게 되는 최대 파워 ( -10.0f ~ )
	eGC_BATTER_HIT_ADD_POWER,		///< 타자가 스윙존에서 쳤을때 추가되는 파워 ..
	// 타자가 잘친 힘에 대한 파워 ( - )
	eGC_THROWBALL_SPEED_MAX,	///< 공의 타격시 속력의 최대값 
	///< 판정존
	eGC_PREDICTBOX_MAX,			///< 예측박스 X축 최대
	eGC_PREDICTBOX_MIN,			///< 예측박스 X축 최소
	///< 임팩트존
	eGC_BALL_QUALITY_FORCE_MAX,	///< 임팩트존 타구 힘 최대 - 스윙히트시 타격감에 따른 타구속도에 대한 최대 , 트루타임에 대해서만 적용된다.
	eGC_BALL_QUALITY_FORCE_MIN, ///< 임팩트존 타구 힘 최소 - 스윙히트시 타격감에 따른 타구속도에 대한 최소 , 트루타임에 대해서만 적용된다.
	eGC_SWING_POWER_LR_MAX,		///< 트루타임 스윙히트시 좌우 벡터 최대 , 타구좌우 속도
	eGC_SWING_POWER_LH_MAX,		///< 트루타임 스윙히트시 상하 벡터 최대 , 타구상하 속도
	eGC_SWING_POWER_LR_MIN,	    ///< 트루타임 스윙히트시 좌우 벡터 최소	
	eGC_SWING_POWER_LH_MIN,		///< 트루타임 스윙히트시 상하 벡터 최소
	// 번트와 게싱존에 대한 타구 계산값..
	eGC_BUNT_POWER_CALC,			///< 번트시 보정된 파워값 , 타구감에 따르는 조정값..
	/// <summary>
	/// This value must stay below the one used for swing hitting.
	/// </summary>
	eGC_SWING_GUESSHITTING_POWER_CALC,	///< 번트와 스윙에서 벗어날때의 타구감 , 스윙 히팅보다 작아야 한다.
	// AI에 대한 파라미터 
	eGC_AUTOTRACKING_MOVESPEED_MAX,///< 오토트래킹에 의한 플레이어 MOVE스피드 SLIDER 최대값
	eGC_AUTOTRACKING_MOVESPEED_MIN,///< 오토트래킹에 의한 플레이어 MOVE스피드 SLIDER 최소값

	eGC_AUTOTRACKING_RANGE_CONTACTBOX,///< 컨텍트 박스에의한 AI의 추적 범위
	eGC_AUTOTRACKING_RANGE_CONTACTBOX_EXT,///< 컨텍트 박스에의한 AI의 추적 범위
	/// <summary>
	/// The MAX and MIN descriptions appear to be swapped; go by how the value is used, not by its
	/// name.
	/// </summary>
	eGC_AUTOTRACKING_RANGE_OUT_MAX, ///< AI의 포지션 최소값, 너무 멀리가면 튜닝하기 힘들어짐.
	eGC_AUTOTRACKING_RANGE_OUT_MIN,	///< AI의 포지션 최대값, 너무 멀리가면 튜닝하기 힘들어짐.
	// 투구 확장존
	eGC_PITCHING_EXT_SIZEX,			///< 투구시 확장크기
	eGC_PITCHING_EXT_SIZEY,			///< 투구시 확장크기

	eGC_STEAL_STARTTIME_MAX,		///< 도루 시작시점에 대한 개인차이 구현값 , 초과시에토루감이 떨어짐( 유저 )
	eGC_STEAL_STARTTIME_MIN,		///< 도루 시작시점에 대한 개인차이 구현값 , 미달시에 토루식이 너무 스톱워치 재지않음.( 유저 )
	eGC_STEAL_STARTTIME_MAX_AI,		///< 도루 시작시점에 대한 개인차이 구현값 , 초과시에토루도 안함( AI )
	eGC_STEAL_STARTTIME_MIN_AI,		///< 도루 시작시점에 대한 개인차이 구현값 , 미달시에 토루식도 안함( AI )

	// 컨디션
	eGC_CONDITION_EFFECT_BEST	= 61,
	eGC_CONDITION_EFFECT_GOOD,
	eGC_CONDITION_EFFECT_NORMAL,
	eGC_CONDITION_EFFECT_BAD,
	eGC_CONDITION_EFFECT_WORST,
	/// <summary>
	/// The five strength levels follow the five condition levels, 66..70.
	/// </summary>
	eGC_STRENGTH_EFFECT_1ST,
	eGC_STRENGTH_EFFECT_2ND,
	eGC_STRENGTH_EFFECT_3RD,
	eGC_STRENGTH_EFFECT_4TH,
	eGC_STRENGTH_EFFECT_5TH,
}
