/*
 * Background music tracks 0 to 4; eGBGM_SONG_MAX, 5, counts them.
 */
using UnityEngine;

public enum GAME_BGM
{
	eGBGM_LINEUP				= 0,
	eGBGM_INNING			,
	eGBGM_CHANGE			,
	eGBGM_RESULT_WIN	,
	eGBGM_RESULT_LOSE	,
	eGBGM_SONG_MAX		,
}
