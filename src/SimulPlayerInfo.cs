/*
 * Remembers one simulation player by card ID and team ID: SetPlayer stores them, IsPlayer checks a
 * player against them, and Clear resets both to zero.
 */
using UnityEngine;

public class SimulPlayerInfo {
	
	/* Class Members */
	public uint 		m_PlayerUID = 0;
	public uint 		m_TeamUID = 0;
	
	/* Constructors */
	public SimulPlayerInfo() {
	}

	/* Functions */
	public void Clear() {
		m_PlayerUID = m_TeamUID = 0;
	}
	public bool IsPlayer(AISimulationPlayer player) {
		// A match needs both IDs to agree.
		return (m_PlayerUID == player.GetPlayerCardInfo().GetCardID()) && (m_TeamUID == player.GetPlayerCardInfo().GetTeamID());
	}
	public void SetPlayer(AISimulationPlayer player) {
		m_PlayerUID = player.GetPlayerCardInfo().GetCardID();
		m_TeamUID = player.GetPlayerCardInfo().GetTeamID();
	}
}
