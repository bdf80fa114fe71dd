/*
 * Defines an item-get rule made of ten entries drawn by a random roll, and a table class that
 * looks such rules up by ID.
 */
using UnityEngine;
using System.Collections.Generic;


public class ItemGetRule
{
	public enum E_ITEM_GET
	{
		E_MAX_PROBABILITY	= 10,
		E_MAX_RATIO			= 10000,
	};

	public class GetItem
	{
		public uint		ItemUID;
		public short	Problbility;

	}

	public uint			UID;
	public string		RuleName;

	public GetItem[]		arrProbability	= new GetItem[(int)E_ITEM_GET.E_MAX_PROBABILITY];

	public ItemGetRule()
	{
	}

	public uint GetRandomItem()
	{
		// The float overload of Random.Range returns a value from 0 to 10000 inclusive, which is
		// truncated to an int roll.
		int		nRoll	= (int)UnityEngine.Random.Range(0f, 10000f);

		for (int i = 0; i < (int)E_ITEM_GET.E_MAX_PROBABILITY; ++i)
		{
			// Entries act as cumulative thresholds checked in order. With thresholds 3000 and
			// 10000, a roll of 4500 passes the first entry and returns the item of the second. A
			// null slot reached before a match throws. If no threshold reaches the roll, the
			// method returns 0.
			if (arrProbability[i].Problbility >= nRoll)
				return arrProbability[i].ItemUID;
		}

		return 0;
	}
}

/*
 * @brief Rule Data Table For Item Get
*/

public class BRuleItemGetTBL : ClassObject
{
	Dictionary<uint,  ItemGetRule>	m_dicRuleList	= null;

    public BRuleItemGetTBL()
	{
		m_dicRuleList	= new Dictionary<uint, ItemGetRule>();
	}

	~BRuleItemGetTBL()
	{
		m_dicRuleList	= null;
	}

    public override int GetClassType()
    {
        return 32;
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
	/// Returns false when no rule is stored under RuleID.
	/// </summary>
	public bool FindFromTBL(uint RuleID, out ItemGetRule pData)
	{
		if (m_dicRuleList.TryGetValue(RuleID, out pData) == true)
		{
			return true;
		}

		return false;
	}

}
