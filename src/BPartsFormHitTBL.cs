/*
 * Reads hit form rows from a comma-separated asset into BPartsFormHit entries keyed by ID. Each
 * row is an ID, one skipped column and 29 numbers. After Initialize, FindFromTBL looks entries up
 * by ID.
 */
using UnityEngine;
using System.IO;
using System;
using System.Collections.Generic;
using System.Text;

public class BPartsFormHit
{
	public UInt32 FormHitID;
    /// <summary>
    /// Sized to 29, matching the number of values the loader reads from each row.
    /// </summary>
    public UInt32[] HitmotionList = new UInt32[29];
};

public class BPartsFormHitTBL : ClassObject
{
    private Dictionary<uint, BPartsFormHit> m_FormHitItemTBL;
    public BPartsFormHitTBL()
    {
        m_FormHitItemTBL = new Dictionary<uint, BPartsFormHit>();
    }

    ~BPartsFormHitTBL()
    {
    }

    public override int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_BPLAYER_PARTS_FORMHIT_TBL;
    }

    private bool LoadData(string tblName)
	{
        object obj = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName);
        TextAsset ta = obj as TextAsset;
        if (ta == null)
        {
            Debug.LogError(" BPartsFormHitTBL LoadData Resource Error!!" );
			return false;
		}
		MemoryStream		 memStream = new MemoryStream(ta.bytes);
		StreamReader		 reader = new StreamReader(memStream,Encoding.UTF8);
		
		string szInputLine = null;
		
		while( !reader.EndOfStream )
		{
			szInputLine = reader.ReadLine();
			// A blank line yields one empty token, and the ID parse throws on it.
			string[] tokens = szInputLine.Split( new char[] {','} );

            BPartsFormHit pFormHitInfo = new BPartsFormHit();

			int i = 0;		

			pFormHitInfo.FormHitID		= UInt32.Parse( tokens[i++] );
			// The second column is passed over and not stored.
			i++;  //kind

            // Reads columns 3 through 31, so each row needs at least 31 fields; any further fields
            // are ignored.
            for (int j = 0; j < 29; ++j)
            {
                pFormHitInfo.HitmotionList[j] = UInt32.Parse(tokens[i++]);		

            }

            // A repeated ID makes Add throw, which ends the load.
            m_FormHitItemTBL.Add(pFormHitInfo.FormHitID, pFormHitInfo);
        }

        Debug.LogWarning("-Player m_FormHitItemTBL Data " + m_FormHitItemTBL.Count + " Loaded!!");

		reader.Close();
		memStream.Close();
		return true;
	}

	public bool Initialize( String tblName )
	{
		return LoadData( tblName );
    }

    public bool FindFromTBL(uint HitID, out BPartsFormHit pData)
    {
        // On a miss pData is null and the result is false.
        if (m_FormHitItemTBL.TryGetValue(HitID, out pData))
        {
            return true;
        }
        return false;
    }
}
