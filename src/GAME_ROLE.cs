/*
 * Game roles: none at 0, then batter 1, pitcher 2, catcher 3.
 */
using UnityEngine;

public enum GAME_ROLE
{
	eGR_NONE = 0,
	eGR_BATTER,
	eGR_PITCHER,
	eGR_CATCHER,
}
