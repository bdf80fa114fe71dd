/*
 * Holders for scene object references: a season table row, and a two-state button with its label.
 */
using UnityEngine;

public class LeagueHOFTable
{
	public GameObject m_SeasonTableButton;
	public GameObject m_SeasonTableTitleSeason;
	public GameObject m_SeasonTableTitleTrophy;
};
public class ButtonGroup
{
    public GameObject m_Button1;
    public GameObject m_Button2;
    public GameObject m_Text;
};
