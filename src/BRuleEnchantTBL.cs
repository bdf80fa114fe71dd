/*
 * Loads per-grade enchant costs into a flat array of 35 ints and returns the cost for a card kind
 * at its current enchant level. Each table line supplies one cost from its fourth column, stored
 * in line order. The file's row order therefore defines the layout that GetEnchantCost indexes
 * into.
 */
using UnityEngine;
using System.IO;
using System.Text;

/*
 * @brief Rule Data Table For Player Enchant
*/

public class BRuleEnchantTBL : ClassObject
{
    int[] m_RuleEnchantDataList = null;

    public BRuleEnchantTBL()
	{
		// Holds 35 entries; a table with more than 35 lines overflows the array during the load.
		m_RuleEnchantDataList	= new int[35];
	}

	~BRuleEnchantTBL()
	{
	}

	public override int GetClassType()
    {
        return 44;
    }

	public bool Initialize(string tblName)
	{
		return LoadRuleData(tblName);
	}

    private bool LoadRuleData(string tblName)
    {
        TextAsset txtAsset = null;
        txtAsset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (txtAsset == null)
        {
            Debug.LogError(" BRuleEnchantTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream stream = new MemoryStream(txtAsset.bytes);
        StreamReader oReader = new StreamReader(stream, System.Text.Encoding.UTF8);

        string oneLine = null;
		int index = 0;
        while (!oReader.EndOfStream)
        {
            oneLine = oReader.ReadLine();
            string[] words = oneLine.Split(new char[] { ',' });

            int ansClm = 0;
			
			// The first three columns are skipped, and only the fourth is read as the cost.
			ansClm++;
			ansClm++;
			ansClm++;

			m_RuleEnchantDataList[index] = int.Parse(words[ansClm++]);

			index++;
        }

        Debug.LogWarning("-LoadRuleEnchantData " + tblName + " Loaded!!");

        oReader.Close();
        stream.Close();

        return true;
    }

	public int GetEnchantCost(PLAYERCARD_KIND kind, int curEnchant)
	{
		switch(kind)
		{
			// Each kind starts at a fixed offset into the flat array: REGULAR 0, STAR 2, GOLDEN 5,
			// LEGEND 10, CAREERHIGH 15, ELITE 25. This gives the kinds 2, 3, 5, 5, 10 and 10
			// slots. For example, GOLDEN at curEnchant 3 reads slot 8. curEnchant is not bounded
			// here, so the caller must keep it within the slot count for the kind.
			case PLAYERCARD_KIND.REGULAR		:	return m_RuleEnchantDataList[0	+ curEnchant];
			case PLAYERCARD_KIND.STAR			:	return m_RuleEnchantDataList[2	+ curEnchant];
			case PLAYERCARD_KIND.GOLDEN			:	return m_RuleEnchantDataList[5	+ curEnchant];
			case PLAYERCARD_KIND.LEGEND			:	return m_RuleEnchantDataList[10	+ curEnchant];
			case PLAYERCARD_KIND.CAREERHIGH		:	return m_RuleEnchantDataList[15	+ curEnchant];
			case PLAYERCARD_KIND.ELITE			:	return m_RuleEnchantDataList[25	+ curEnchant];
		}

		// Any kind not listed above costs 0.
		return 0;
	}
    
}
