/*
 * Defines a player-get rule, filtered by year, team and position with ten ratio slots, and a table
 * that looks rules up by ID. The loader returns true without reading the named table.
 */
using UnityEngine;
using System.Collections.Generic;

/*
 * @brief Rule Data Table For Player Get
*/

public class PlayerGetRule
{
	public enum E_RATIO
	{
		E_MAX_RATIO_COUNT =	10,
		E_MAX_RATIO		= 10000,
	}
	
	public uint		RuleID;
	public string	RuleName;

	public ushort	RuleYear;
	public ushort	RuleTeam;
	public ushort	RulePosition;

	/// <summary>
	/// The array size comes from E_MAX_RATIO_COUNT; E_MAX_RATIO is not referenced in this file.
	/// </summary>
	public uint[]	arrRuleRatio = new uint[(int)E_RATIO.E_MAX_RATIO_COUNT];

	public PlayerGetRule()
	{

	}
}


public class BRulePlayerGetTBL : ClassObject
{
	Dictionary<uint,  PlayerGetRule>	m_dicRuleList	= null;

    public BRulePlayerGetTBL()
	{
		m_dicRuleList	= new Dictionary<uint, PlayerGetRule>();
	}

	~BRulePlayerGetTBL()
	{
		m_dicRuleList	= null;
	}

    public override int GetClassType()
    {
        return 30;
    }

	public bool Initialize(string tblName)
	{
		return LoadRuleData(tblName);
	}

    private bool LoadRuleData(string tblName)
    {
        return true;
    }

	/// <summary>
	/// Returns false, with pData null, when no rule has that ID.
	/// </summary>
	public bool FindFromTBL(uint RuleID, out PlayerGetRule pData)
	{
		if (m_dicRuleList.TryGetValue(RuleID, out pData) == true)
		{
			return true;
		}

		return false;
	}

}
