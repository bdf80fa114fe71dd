/*
 * Enumerates daylight phases noon, sunset and night, numbered 0 to 2.
 */
using UnityEngine;

public enum DAY_LIGHT_STATE
{
	eDLS_NONE		= -1,		// 에러상태
	eDLS_NOON		= 0,		
	eDLS_SUNSET		= 1,
	eDLS_NIGHT		= 2,
}
