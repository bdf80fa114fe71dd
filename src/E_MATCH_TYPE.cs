/*
 * Match types; eMT_MAX equals 2, the count of values before it.
 */
using UnityEngine;

public enum E_MATCH_TYPE
{
	eMT_PRACTICE = 0,
	eMT_LEAGUE,
	eMT_MAX,
}
