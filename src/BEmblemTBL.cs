/*
 * Loads emblem definitions from a comma-separated text asset into EmblemData records keyed by item
 * ID, and picks the icon that matches a progress count. Each line holds the item ID, then an icon,
 * a reward item ID and a count threshold for each EMBLEM_STEP step, and finally a condition string
 * ID. GetEmblemIcon gets the record through GetEmblemData and compares the count against the step
 * thresholds from highest to lowest.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// 훈장 테이블의 훈장 하나에대한 정보.
/// </summary>
public class EmblemData
{
    public uint ItemID;
    /// <summary>
    /// The three arrays are parallel: index i holds step i's icon, its reward item and the count
    /// needed to reach it.
    /// </summary>
    public string[] StepIcon = new string[(int)EMBLEM_STEP.MAX];
    public uint[] RewardItemID = new uint[(int)EMBLEM_STEP.MAX];
    public uint[] CountCondition = new uint[(int)EMBLEM_STEP.MAX];
    public uint ConditionStringID;
}

/// <summary>
/// 훈장 테이블
/// </summary>
public class BEmblemTBL : ClassObject
{
    private Dictionary<uint, EmblemData> m_dicEmblemDataList;

    public BEmblemTBL()
    {
        m_dicEmblemDataList = new Dictionary<uint, EmblemData>();
    }

    ~BEmblemTBL()
    {
        m_dicEmblemDataList = null;
    }

    public override int GetClassType()	{ return 41; }

    public bool Initialize(string tblName)
    {
        return LoadEmblemData(tblName);
    }

    /// <summary>
    /// Returns null when itemID was not loaded.
    /// </summary>
    public EmblemData GetEmblemData(uint itemID)
    {
        EmblemData tmpData;

        if (m_dicEmblemDataList.TryGetValue(itemID, out tmpData))
        {
            return m_dicEmblemDataList[itemID];
        }

        return null;
    }

    /// <summary>
    /// Checks thresholds from index 5 down to 0 and returns the icon of the first step whose
    /// CountCondition curCount has reached. With thresholds 1, 5, 10, 20, 50, 100 and curCount 12,
    /// steps 5 to 3 fail and step 2's icon is returned. A count below every threshold still gets
    /// step 0's icon, and an unknown itemID gives null.
    /// </summary>
    public string GetEmblemIcon(uint itemID, uint curCount)
    {
        EmblemData emblemData = GetEmblemData(itemID);

        if (emblemData != null)
        {
            if (curCount >= emblemData.CountCondition[5])
            {
                return emblemData.StepIcon[5];
            }

            if (curCount >= emblemData.CountCondition[4])
            {
                return emblemData.StepIcon[4];
            }

            if (curCount >= emblemData.CountCondition[3])
            {
                return emblemData.StepIcon[3];
            }

            if (curCount >= emblemData.CountCondition[2])
            {
                return emblemData.StepIcon[2];
            }

            if (curCount >= emblemData.CountCondition[1])
            {
                return emblemData.StepIcon[1];
            }

            if (curCount >= emblemData.CountCondition[0])
            {
                return emblemData.StepIcon[0];
            }

            return emblemData.StepIcon[0];
        }

        return null;
    }

    private bool LoadEmblemData(string tblName)
    {
        TextAsset textAsset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (textAsset == null)
        {
            Debug.LogError(" BEmblemTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream memoryStream = new MemoryStream(textAsset.bytes);
        StreamReader streamReader = new StreamReader(memoryStream, Encoding.UTF8);

        string readData = null;

        while (!streamReader.EndOfStream)
        {
            readData = streamReader.ReadLine();

            string[] valueList = readData.Split(',');

            int nValueIndex = 0;
            EmblemData emblemData = new EmblemData();
            emblemData.ItemID = uint.Parse(valueList[nValueIndex++]);

            // Cells are read as icon, reward and count for each step in turn, so a line needs 2 +
            // 3 × EMBLEM_STEP.MAX cells.
            for (int i = 0; i < (int)EMBLEM_STEP.MAX; ++i)
            {
                emblemData.StepIcon[i] = valueList[nValueIndex++];
                emblemData.RewardItemID[i] = uint.Parse(valueList[nValueIndex++]);
                emblemData.CountCondition[i] = uint.Parse(valueList[nValueIndex++]);
            }

            emblemData.ConditionStringID = uint.Parse(valueList[nValueIndex++]);

            // A repeated item ID throws ArgumentException.
            m_dicEmblemDataList.Add(emblemData.ItemID, emblemData);
        }

        Debug.LogWarning("-LoadEmblemData " + tblName + " Loaded!!");

        streamReader.Close();
        memoryStream.Close();

        return true;
    }
}
