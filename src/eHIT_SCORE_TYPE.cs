using UnityEngine;

public enum  eHIT_SCORE_TYPE
{
	eHST_HIT		= 1,	// 안타
	eHST_HOMERUN	= 2,	// 홈런
	eHST_FOUL		= 3,	// 파울
	eHST_STRIKE		= 4,	// 스트라이트(불완전 스윙 포함)
	eHST_SWINGSTRIKE = 5,   // 파울 존 스윙 스트라이크
	eHST_BALL		= 6,    // 투구 존볼
	/// <summary>
	/// 7 resets the hit result; real results run 1 to 6.
	/// </summary>
	eHST_CLEAR		= 7,	// initialize
}
