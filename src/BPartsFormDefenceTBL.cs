/*
 * Reads defence form rows from a comma-separated asset into BPartsFormDefence entries keyed by ID.
 * Each row is an ID, one skipped column and 101 numbers. After Initialize, FindFromTBL looks
 * entries up by ID.
 */
using UnityEngine;
using System.IO;
using System;
using System.Collections.Generic;
using System.Text;

public class BPartsFormDefence
{
	public UInt32 FormDefenceID;
    /// <summary>
    /// Sized to 101, matching the number of values the loader reads from each row.
    /// </summary>
    public UInt32[] DefencemotionList = new UInt32[101];
};

public class BPartsFormDefenceTBL : ClassObject
{
 

    private Dictionary<uint, BPartsFormDefence> m_FormDefenceItemTBL;
    public BPartsFormDefenceTBL()
    {
        m_FormDefenceItemTBL = new Dictionary<uint, BPartsFormDefence>();
    }

    ~BPartsFormDefenceTBL()
    {
    }

    public override int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_BPLAYER_PARTS_FORMDEFENCE_TBL;
    }

    private bool LoadData(string tblName)
	{
        object obj = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName);
        TextAsset ta = obj as TextAsset;
        if (ta == null)
        {
            Debug.LogError(" BPartsFormDefenceTBL LoadData Resource Error!!" );
			return false;
		}
		MemoryStream		 memStream = new MemoryStream(ta.bytes);
		StreamReader		 reader = new StreamReader(memStream, Encoding.UTF8);
		
		string szInputLine = null;
		
		while( !reader.EndOfStream )
		{
			szInputLine = reader.ReadLine();
			// A blank line yields one empty token, and the ID parse throws on it.
			string[] tokens = szInputLine.Split( new char[] {','} );

            BPartsFormDefence pFormDefenceInfo = new BPartsFormDefence();

			int i = 0;		

			pFormDefenceInfo.FormDefenceID		= UInt32.Parse( tokens[i++] );
			// The second column is passed over and not stored.
			i++;  //kind

            // Reads columns 3 through 103, so each row needs at least 103 fields; anything beyond
            // is ignored.
            for (int j = 0; j < 101; ++j)
            {
                pFormDefenceInfo.DefencemotionList[j] = UInt32.Parse(tokens[i++]);		

            }
            



            // A repeated ID makes Add throw, which ends the load.
            m_FormDefenceItemTBL.Add(pFormDefenceInfo.FormDefenceID, pFormDefenceInfo);
        }

        Debug.LogWarning("-Player m_FormDefenceItemTBL Data " + m_FormDefenceItemTBL.Count + " Loaded!!");

		reader.Close();
		memStream.Close();
		return true;
	}

	public bool Initialize( String tblName )
	{
		return LoadData( tblName );
    }

    public bool FindFromTBL(uint DefenceID, out BPartsFormDefence pData)
    {
        // On a miss pData is null and the result is false.
        if (m_FormDefenceItemTBL.TryGetValue(DefenceID, out pData))
        {
            return true;
        }
        return false;
    }
}
