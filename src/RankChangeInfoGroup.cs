/*
 * Holds six public Unity GameObject references and has no behavior of its own.
 */
using UnityEngine;

public class RankChangeInfoGroup {
	public GameObject m_Rank;
	public GameObject m_Logo;
	public GameObject m_Name;
	public GameObject m_Up;
	public GameObject m_Down;
	public GameObject m_Unchange;
}
