/*
 * Loads hitting parameter sets from a comma-separated asset. Each row is a UID followed by decimal
 * numbers stored in a BPlayerHitParam. After Initialize, entries are looked up by UID, and a
 * single value is read from an entry through GetParam by HIT_PARAM index.
 */
using UnityEngine;
using System.IO;
using System;
using System.Collections.Generic;
using System.Text;

public class BPlayerHitParam
{
	public UInt32 m_UID;
	/// <summary>
	/// Sized to 16. The loader fills the indexes from (int)HIT_PARAM.eHP_START up to 15.
	/// </summary>
	public float[] m_afParam;
   
	public BPlayerHitParam() {
        m_afParam = new float[16];
    }

    ~BPlayerHitParam()
    {
        m_afParam = null;
    }

    public float GetParam(HIT_PARAM hitParam)
    {
        // Indexes by the enum's integer value, so a HIT_PARAM outside 0 to 15 throws
        // IndexOutOfRangeException.
        return m_afParam[(int)hitParam];
    }
};

public class BPlayerHitParamTBL : ClassObject
{
    private Dictionary<uint, BPlayerHitParam> m_PlayerHitParamTBL;
    public BPlayerHitParamTBL()
    {
        m_PlayerHitParamTBL = new Dictionary<uint, BPlayerHitParam>();
    }

    ~BPlayerHitParamTBL()
    {
    }

    public override int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_BPLAYER_HIT_PARAM_TBL;
    }

    private bool LoadData(string tblName)
	{
        object obj = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName);
        TextAsset ta = obj as TextAsset;
        if (ta == null)
        {
            Debug.LogError(" BPartsItemTBL LoadData Resource Error!!" );
			return false;
		}
		MemoryStream		 memStream = new MemoryStream(ta.bytes);
        StreamReader reader = new StreamReader(memStream, Encoding.UTF8);

		string szInputLine = null;

		while( !reader.EndOfStream )
		{
			szInputLine = reader.ReadLine();
			string[] tokens = szInputLine.Split( new char[] {','} );

            BPlayerHitParam pHitParamInfo = new BPlayerHitParam();

			int i = 0;		

			pHitParamInfo.m_UID					= UInt32.Parse( tokens[i++] );
         
            // The enum is incremented as an integer until it reaches 16. After the UID, the row
            // must therefore supply one float column for each index from eHP_START to 15.
            for (HIT_PARAM hitParam = HIT_PARAM.eHP_START; (int)hitParam < 16; hitParam++)
            {
                // float.Parse uses the invariant culture, so under a locale with a decimal comma
                // "0.5" still parses the same.
                pHitParamInfo.m_afParam[(int)hitParam] = float.Parse(tokens[i++], System.Globalization.CultureInfo.InvariantCulture);
            }


		
            // A repeated UID makes Add throw, which ends the load.
            m_PlayerHitParamTBL.Add(pHitParamInfo.m_UID, pHitParamInfo);
        }

        Debug.LogWarning("-Player m_PlayerHitParamTBL Data " + m_PlayerHitParamTBL.Count + " Loaded!!");

		reader.Close();
		memStream.Close();
		return true;
	}

	public bool Initialize( String tblName )
	{
		return LoadData( tblName );
    }

    public bool FindFromTBL(uint paramID, out BPlayerHitParam pData)
    {
        // On a miss pData is null and the result is false.
        if (m_PlayerHitParamTBL.TryGetValue(paramID, out pData))
        {
            return true;
        }
        return false;
    }
}
