/*
 * Loads a comma-separated ranking table from the table asset bundle into a dictionary keyed by
 * UID, then serves lookups from it. Initialize must run first; before that, FindFromTBL finds
 * nothing and GetTBL returns an empty dictionary. Each line yields a record holding only a UID and
 * a type byte.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;

/*
 * @brief 랭킹 데이터.
*/

public class BRankingTBL : ClassObject
{
	private Dictionary<uint, BRanking>	m_RankingTBL = null;

	public BRankingTBL()
	{
		m_RankingTBL = new Dictionary<uint, BRanking>();
	}

	~BRankingTBL()
	{
	
	}

    public override int GetClassType()
    {
        return 46;
    }

	private bool LoadData(string tblName)
	{
        TextAsset txtAsset = null;
        txtAsset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (txtAsset == null)
        {
            Debug.LogError(" BCommonGroundTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream stream = new MemoryStream(txtAsset.bytes);
        StreamReader oReader = new StreamReader(stream, System.Text.Encoding.UTF8);

        string oneLine = null;
        while (!oReader.EndOfStream)
        {
            oneLine = oReader.ReadLine();
            string[] words = oneLine.Split(new char[] { ',' });
            BRanking data = new BRanking();
            int ansClm = 0;

            // Only the first two columns are read and any further columns are ignored; a blank or
            // non-numeric line makes Parse throw.
            data.m_UID = uint.Parse(words[ansClm++]);
            data.m_Type = byte.Parse(words[ansClm++]);

            // Dictionary.Add throws on a repeated UID, so a duplicate row stops the load partway
            // and leaves the earlier rows in the table.
            m_RankingTBL.Add(data.m_UID, data);
        }

        Debug.LogWarning("-BRankingTBL Data " + m_RankingTBL.Count + " Loaded!!");

        oReader.Close();
        stream.Close();

        return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	public bool FindFromTBL(uint groundID, out BRanking pData)
	{
		if(m_RankingTBL.TryGetValue(groundID, out pData) == true)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Returns the live dictionary itself, so changes made by a caller alter the table.
	/// </summary>
	public Dictionary<uint, BRanking> GetTBL()
	{
		return m_RankingTBL;
	}
}
