/*
 * Holds the match's Player objects in a list. AddPlayer builds each Player from a server ID and
 * main role, the FindPlayer overloads look players up by linear scan, and CheckGameRole checks how
 * game roles are spread across the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerManager
{
	protected List<Player> m_PlayerList;
		
	public PlayerManager()
	{
		m_PlayerList = new List<Player>();
	}
	
	~PlayerManager()
	{
		m_PlayerList = null;
	}

	public bool Initialize()
	{
		return true;
	}
	
	/// <summary>
	/// No duplicate check is made, so re-adding an ID leaves both entries and FindPlayer returns
	/// the earlier one.
	/// </summary>
	public void AddPlayer(uint ServerID, MAIN_ROLE eMainRole)
	{
		Player player = new Player();
		
		player.m_ServerID = ServerID;
		player.m_eMainRole = eMainRole;
		
		m_PlayerList.Add(player);
	}
	
	/// <summary>
	/// Returns the first match in insertion order, or null when none matches.
	/// </summary>
	public Player FindPlayer(uint ID)
	{
		foreach(Player player in m_PlayerList)
		{
			if(player.m_ServerID == ID)
				return player;
		}
		
		return null;
	}
	
	public Player FindPlayer(MAIN_ROLE eRole)
	{
		foreach(Player player in m_PlayerList)
		{
			if(player.m_eMainRole == eRole)
				return player;
		}
		
		return null;
	}
	
	/// <summary>
	/// True only with exactly one batter, one pitcher and no unassigned player; an empty list gives
	/// false, and roles other than these three are not counted.
	/// </summary>
	public bool CheckGameRole()
	{
		int	None 	= 0;
		int	Batter 	= 0;
		int	Pitcher = 0;
		
		foreach(Player player in m_PlayerList)
		{
			if(player.m_eGameRole == GAME_ROLE.eGR_NONE)
				None++;
			
			if(player.m_eGameRole == GAME_ROLE.eGR_BATTER)
				Batter++;
			
			if(player.m_eGameRole == GAME_ROLE.eGR_PITCHER)
				Pitcher++;	
		}
		
		if(None == 0 && Batter == 1 && Pitcher == 1)
			return true;
		
		return false;
	}

	public void Clear()
	{
		m_PlayerList.Clear();
	}
}
