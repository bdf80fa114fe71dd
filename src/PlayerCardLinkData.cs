/*
 * Stores one PlayerCardDisplay reference on a Unity object so other code can set it and read it
 * back.
 */
using UnityEngine;

public class PlayerCardLinkData : MonoBehaviour
{
	private PlayerCardDisplay m_PlayerCardInfo;
	
	public void SetPlayerCardInfo(PlayerCardDisplay info)
	{
		m_PlayerCardInfo = info;
	}

	public PlayerCardDisplay GetPlayerPlayerCardDisplay()
	{
		return m_PlayerCardInfo;
	}
}
