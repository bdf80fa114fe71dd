/*
 * Holds the match result group and its win, lose and save pitcher name labels, found by name in
 * AttachUI, and sets their text or toggles the group. AttachUI must run first, while those objects
 * are active, because GameObject.Find skips inactive objects.
 */
using UnityEngine;

public class MatchResultPlayerUI
{
	private GameObject m_PlayerResultGroup;
	private GameObject m_ResultWinPitcherName;
	private GameObject m_ResultLosePitcherName;
	private GameObject m_ResultSavePitcherName;
	
	void Start ()
	{
	}

	public void AttachUI()
	{
		m_PlayerResultGroup = GameObject.Find("PlayerResultGroup");
        m_ResultWinPitcherName = GameObject.Find("ResultWinPitcherName");
        m_ResultLosePitcherName = GameObject.Find("ResultLosePitcherName");
        m_ResultSavePitcherName = GameObject.Find("ResultSavePitcherName");
	}

	public void SetShowGroup(bool show)
    {
        m_PlayerResultGroup.SetActive(show);
    }

    public void SetWinPitcherName(string name)
    {
        m_ResultWinPitcherName.GetComponent<SpriteText>().Text = name;
    }

    public void SetLosePitcherName(string name)
    {
        m_ResultLosePitcherName.GetComponent<SpriteText>().Text = name;
    }

	public void SetSavePitcherName(string name)
	{
		m_ResultSavePitcherName.GetComponent<SpriteText>().Text = name;
	}
}
