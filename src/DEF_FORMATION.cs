/*
 * Defensive formations, numbered 400001 to 400004 rather than from zero.
 */
using UnityEngine;

// def formation 정의..
public enum DEF_FORMATION
{
	eMMDF_NORMAL = 400001,
	eMMDF_BUNT = 400002,
	eMMDF_INFIELD = 400003,
	eMMDF_OUTFIELD = 400004,
}
