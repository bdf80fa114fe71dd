/*
 * Reads pitch form rows from a comma-separated asset into BPartsFormPitch entries keyed by ID.
 * Each row is an ID, one skipped column and 17 numbers. After Initialize, FindFromTBL looks
 * entries up by ID.
 */
using UnityEngine;
using System.IO;
using System;
using System.Collections.Generic;
using System.Text;

public class BPartsFormPitch
{
	public UInt32 FormPitchID;
    /// <summary>
    /// Sized to 17, matching the number of values the loader reads from each row.
    /// </summary>
    public UInt32[] PitchmotionList = new UInt32[17];
};

public class BPartsFormPitchTBL : ClassObject
{
 
    private Dictionary<uint, BPartsFormPitch> m_FormPitchItemTBL;
    public BPartsFormPitchTBL()
    {
        m_FormPitchItemTBL = new Dictionary<uint, BPartsFormPitch>();
    }

    ~BPartsFormPitchTBL()
    {
    }

    public override int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_BPLAYER_PARTS_FORMPITCH_TBL;
    }

    private bool LoadData(string tblName)
	{
        object obj = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName);
        TextAsset ta = obj as TextAsset;
        if (ta == null)
        {
            Debug.LogError(" BPartsFormPitchTBL LoadData Resource Error!!" );
			return false;
		}
		MemoryStream		 memStream = new MemoryStream(ta.bytes);
        // The UTF8 reader skips a leading byte order mark, so the first ID parses.
        StreamReader reader = new StreamReader(memStream,Encoding.UTF8);

		string szInputLine = null;

		while( !reader.EndOfStream )
		{
			szInputLine = reader.ReadLine();
			string[] tokens = szInputLine.Split( new char[] {','} );

            BPartsFormPitch pFormPitchInfo = new BPartsFormPitch();

			int i = 0;		

			pFormPitchInfo.FormPitchID		= UInt32.Parse( tokens[i++] );
			// The second column is passed over and not stored.
			i++;  //kind

            // Reads columns 3 through 19, so each row needs at least 19 fields; any further fields
            // are ignored.
            for (int j = 0; j < 17; ++j)
            {
                pFormPitchInfo.PitchmotionList[j] = UInt32.Parse(tokens[i++]);		

            }
            
            // A repeated ID makes Add throw, which ends the load.
            m_FormPitchItemTBL.Add(pFormPitchInfo.FormPitchID, pFormPitchInfo);
        }

        Debug.LogWarning("-Player m_FormPitchItemTBL Data " + m_FormPitchItemTBL.Count + " Loaded!!");

		reader.Close();
		memStream.Close();
		return true;
	}

	public bool Initialize( String tblName )
	{
		return LoadData( tblName );
    }

    public bool FindFromTBL(uint PitchID, out BPartsFormPitch pData)
    {
        // On a miss pData is null and the result is false.
        if (m_FormPitchItemTBL.TryGetValue(PitchID, out pData))
        {
            return true;
        }
        return false;
    }
}
