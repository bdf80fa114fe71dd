/*
 * Mail categories, numbered 0 to 7 implicitly from the mission reward.
 */
using UnityEngine;

public enum E_MAIL_TYPE
{
	eMT_MISSION_REWARD = 0,
	eMT_LEAGUE_REWARD,
	eMT_REG_REWARD,
	eMT_EVENT_REWARD,
	eMT_SYSTEM,
	eMT_SHOP,
	eMT_USER,
	eMT_NETWORK_REWARD,
}
