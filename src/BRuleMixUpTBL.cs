/*
 * Loads mix costs for the three lowest card kinds, one gold price and one cash price per table
 * line, and returns them by card kind. Line order maps to kinds: the first line is REGULAR, the
 * second STAR and the third GOLDEN. Before Initialize runs, both getters return 0 from the zeroed
 * arrays.
 */
using UnityEngine;
using System.IO;
using System.Text;

/*
 * @brief Rule Data Table For Player Mixup
*/

public class BRuleMixUpTBL : ClassObject
{
	int[] m_RuleMixDataList_Gold = null;
	int[] m_RuleMixDataList_Cash = null;

	public BRuleMixUpTBL()
	{
		// Both arrays hold exactly three entries, so a table with more than three lines makes the
		// load throw IndexOutOfRangeException.
		m_RuleMixDataList_Gold	= new int[3];
		m_RuleMixDataList_Cash	= new int[3];
	}

	~BRuleMixUpTBL()
	{
	}

	public override int GetClassType()
    {
        return 43;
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
            Debug.LogError(" BRuleMixTBL LoadData Resource Error!! : " + tblName);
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
			
			// Columns one to three are skipped; the fourth column is the gold cost and the fifth
			// is the cash cost.
			ansClm++;
			ansClm++;
			ansClm++;

			m_RuleMixDataList_Gold[index] = int.Parse(words[ansClm++]);
			m_RuleMixDataList_Cash[index] = int.Parse(words[ansClm++]);

			index++;
        }

        Debug.LogWarning("-LoadRuleMixData " + tblName + " Loaded!!");

        oReader.Close();
        stream.Close();

        return true;
    }

	public int GetMixCost_Gold(PLAYERCARD_KIND kind)
	{
		switch(kind)
		{
			case PLAYERCARD_KIND.REGULAR		:	return m_RuleMixDataList_Gold[0];
			case PLAYERCARD_KIND.STAR			:	return m_RuleMixDataList_Gold[1];
			case PLAYERCARD_KIND.GOLDEN			:	return m_RuleMixDataList_Gold[2];
		}

		// Kinds other than the three listed cost 0 in gold, and GetMixCost_Cash below follows the
		// same rule for cash.
		return 0;
	}

	public int GetMixCost_Cash(PLAYERCARD_KIND kind)
	{
		switch(kind)
		{
			case PLAYERCARD_KIND.REGULAR		:	return m_RuleMixDataList_Cash[0];
			case PLAYERCARD_KIND.STAR			:	return m_RuleMixDataList_Cash[1];
			case PLAYERCARD_KIND.GOLDEN			:	return m_RuleMixDataList_Cash[2];
		}

		return 0;
	}
    
}
