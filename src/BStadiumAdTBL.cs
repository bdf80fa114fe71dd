/*
 * Loads stadium ad slot data keyed by stadium name. Each row names a stadium, then gives seven
 * slots, each a triple of object, material and texture names. Initialize fills the dictionary,
 * FindFromTBL looks up one stadium, and GetChargeTBL returns the live dictionary itself, so
 * changes made by a caller alter the table.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class BStadiumAd
{
    public string		m_StadiumName;
    /// <summary>
    /// Seven slots per stadium, indexed in parallel across the three arrays.
    /// </summary>
    public string[]		m_ObjectName	= new string[7];
    public string[]		m_MaterialName	= new string[7];
    public string[]		m_TextureName	= new string[7];

    public BStadiumAd()
    {
        
    }
}

public class BStadiumAdTBL : ClassObject
{
	Dictionary<string, BStadiumAd>	m_GroundTBL		= null;
	
	public BStadiumAdTBL()
	{
		m_GroundTBL = new Dictionary<string, BStadiumAd>();

	}

	~BStadiumAdTBL()
	{
	}

    public override int GetClassType()
    {
        return 53;
    }

	private bool LoadData(string tblName)
	{
        TextAsset txtAsset = null;
        txtAsset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (txtAsset == null)
        {
            Debug.LogError(" BCommonChargeTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream stream = new MemoryStream(txtAsset.bytes);
        StreamReader oReader = new StreamReader(stream, System.Text.Encoding.UTF8);

        string oneLine = null;
        while (!oReader.EndOfStream)
        {
            oneLine = oReader.ReadLine();
            string[] words = oneLine.Split(new char[] { ',' });
            
            BStadiumAd data				= new BStadiumAd();
            int ansClm					= 0;
			int ansClm2					= 0;
			
            // The first column is the key. Lookups must match its exact text, including any
            // surrounding spaces, because the line is split without trimming.
            data.m_StadiumName			= words[ansClm++];
			// Each slot takes three consecutive columns, so a full row has 22 columns; ansClm2
			// advances in step with i.
			for(int i = 0; i < 7; ++i)
			{
				data.m_ObjectName[ansClm2]	= words[ansClm++];
				data.m_MaterialName[ansClm2]= words[ansClm++];
				data.m_TextureName[ansClm2]	= words[ansClm++];
				ansClm2++;
			}
			
            // A repeated stadium name makes Add throw.
            m_GroundTBL.Add(data.m_StadiumName, data);
        }

        Debug.LogWarning("-BStadiumAdTBL Data " + m_GroundTBL.Count + " Loaded!!");

        oReader.Close();
        stream.Close();

        return true;
	}
	
	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}
	
	public bool FindFromTBL(string StadiumName, out BStadiumAd pData)
	{
		if(m_GroundTBL.TryGetValue(StadiumName, out pData) == true)
		{
			return true;
		}
		
		return false;
	}
	
	public Dictionary<string, BStadiumAd> GetChargeTBL()
	{
		return (m_GroundTBL);
	}
}
