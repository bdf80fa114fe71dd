/*
 * Sound effect ids, numbered implicitly from eGS_BUNT at 0, with eGS_MAX at 32 as the count;
 * inserting a value shifts every later number.
 */
using UnityEngine;

public enum GAME_SOUND
{
	eGS_BUNT						= 0,
	eGS_CATCHER_CATCH				,
	eGS_DEFENCECATCH				,
	eGS_FENCEHIT					,
	eGS_HIT1						,
	eGS_HIT2						,
	eGS_HIT3						,
	eGS_SCORE						,
	eGS_SWING						,
	eGS_DEFENCETHROW				,	
	eGS_TIME						,
	eGS_BALL						,
	eGS_BALL2						,
	eGS_BALL3						,
	eGS_FOUL						,
	eGS_FOURBALL					,
	eGS_HITBYPITCH					,
	eGS_HOMERUN						,
	eGS_HOMEOUT						,
	eGS_HOMESAFE					,
	eGS_OUT							,
	eGS_SAFE						,
	eGS_FAIR						,
	eGS_STRIKE						,
	eGS_STRIKE2						,
	eGS_STRIKEOUT					,
	// 관중이 나오게 한다...
	eGS_SPECTATOR_BALLOON1			,
	eGS_SPECTATOR_BALLOON2			,
	eGS_SPECTATOR_CROWD1			,
	eGS_SPECTATOR_CROWD2			,
	eGS_SPECTATOR_CROWD3			,
	eGS_SPECTATORIDLE				,
	eGS_MAX
}
