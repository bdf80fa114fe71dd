/*
 * Reads a reward table from the table asset bundle, one comma-separated line per reward, into a
 * dictionary keyed by reward UID. Each row holds three item ID and count pairs. Initialize
 * performs the load, and GetRewardData is the only read path, returning false when the ID is
 * absent.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;

/*
 * @brief Reward Data Table
*/

public class BRewardTBL : ClassObject
{
	Dictionary<uint, RewardInfo>	m_dicRewardDataList	= null;

    public BRewardTBL()
	{
		m_dicRewardDataList = new Dictionary<uint, RewardInfo>();
	}

	~BRewardTBL()
	{
		m_dicRewardDataList = null;
	}

    public override int GetClassType()
    {
        return 27;
    }

	public bool Initialize(string tblName)
	{
		return LoadMissionData(tblName);
	}

	public bool GetRewardData(uint rewardID, out RewardInfo pData)
	{
		if(m_dicRewardDataList.TryGetValue(rewardID, out pData) == true)
		{
			return true;
		}

		return false;
	}

	private bool LoadMissionData(string tblName)
	{
        TextAsset txtAsset = null;
        txtAsset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (txtAsset == null)
        {
            Debug.LogError(" BRewardTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream stream = new MemoryStream(txtAsset.bytes);
        StreamReader oReader = new StreamReader(stream, System.Text.Encoding.UTF8);

        string oneLine = null;
        while (!oReader.EndOfStream)
        {
            oneLine = oReader.ReadLine();
            string[] words = oneLine.Split(new char[] { ',' });
            
            int ansClm = 0;
			RewardInfo data;
			data = new RewardInfo();
			
			// Columns are consumed in strict order: the UID, then three item ID and count pairs,
			// seven in all; a shorter line throws IndexOutOfRangeException.
			data.UID				= uint.Parse(words[ansClm++]);
			data.RewardItemID1		= uint.Parse(words[ansClm++]);
			data.RewardCount1		= uint.Parse(words[ansClm++]);
			
			data.RewardItemID2		= uint.Parse(words[ansClm++]);
			data.RewardCount2		= uint.Parse(words[ansClm++]);
			
			data.RewardItemID3		= uint.Parse(words[ansClm++]);
			data.RewardCount3		= uint.Parse(words[ansClm++]);

			// A repeated UID makes Add throw, ending the load with the earlier rows kept.
			m_dicRewardDataList.Add(data.UID, data);
        }

        Debug.LogWarning("-LoadRewardData " + tblName + " Loaded!!");

        oReader.Close();
        stream.Close();

        return true;
	}
    
}
