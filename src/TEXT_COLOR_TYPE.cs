using UnityEngine;

/// <summary>
/// Numbering runs 0 to 3 with no gaps, so values can index a colour table.
/// </summary>
public enum TEXT_COLOR_TYPE
{
	eTCT_OUT		= 0,	// 아웃
	eTCT_END		= 1,	// 승리 팀
	eTCT_RUN		= 2,	// 현재 팀
	eTCT_NORMAL		= 3,	// 일반
}
