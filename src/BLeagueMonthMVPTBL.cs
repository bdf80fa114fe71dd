/*
 * Loads monthly MVP reward rows, three unsigned columns each, from a comma-separated text asset
 * into a dictionary keyed by UID. Initialize calls LoadData once, and FindFromTBL looks rows up by
 * UID afterwards.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

using System;
using System.Text;

public class BLeagueMonthMVP
{
	public uint	m_UID;
	public uint	m_RewardItemUID;
	public uint	m_RewardItemCount;
};


public class BLeagueMonthMVPTBL : ClassObject
{
	private Dictionary<uint, BLeagueMonthMVP>	m_BLeagueMonthMVPTBL;
	public uint									m_BeginIndex;

	public BLeagueMonthMVPTBL()
	{
		m_BLeagueMonthMVPTBL = new Dictionary<uint, BLeagueMonthMVP>();
	}

	~BLeagueMonthMVPTBL()
	{
	}

	public override int GetClassType()
	{
		return (int)CLASS_OBJECT.eCO_BLEAGUE_MONTH_MVP_TBL;
	}

	bool LoadData(string tblName)
	{
		TextAsset txt_asset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
		if (txt_asset == null)
		{
			Debug.LogError(" BLeagueMonthMVPTBL LoadData Resource Error!! : " + tblName);
			return false;
		}

		MemoryStream st = new MemoryStream(txt_asset.bytes);
		StreamReader sr = new StreamReader(st, System.Text.Encoding.UTF8);

		string strLoaded = null;
		
		while(sr.EndOfStream == false)
		{
			strLoaded = sr.ReadLine();
			string[] tmpSave = strLoaded.Split(","[0]);

			BLeagueMonthMVP data		= new BLeagueMonthMVP();
			
			int index = 0;
			// Column order is UID, reward item UID, reward item count. A negative, non-numeric or
			// missing field throws and ends the load.
			data.m_UID					= uint.Parse(tmpSave[index++]);
			data.m_RewardItemUID		= uint.Parse(tmpSave[index++]);
			data.m_RewardItemCount		= uint.Parse(tmpSave[index++]);
			// Records the first nonzero UID in file order; stays 0 for an empty table.
			if(m_BeginIndex == 0)
			{
				m_BeginIndex = data.m_UID;
			}
			
			// Add throws ArgumentException on a repeated UID.
			m_BLeagueMonthMVPTBL.Add(data.m_UID, data);
		}
		
		Debug.LogWarning("-BLeagueMonthMVPTBL Data " + m_BLeagueMonthMVPTBL.Count + " Loaded!!");
		
		sr.Close();
		st.Close();
		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData (tblName);
	}
	public bool FindFromTBL(uint teamID, out BLeagueMonthMVP pData)
	{
		// pData is null on a miss.
		if(m_BLeagueMonthMVPTBL.TryGetValue(teamID, out pData))
		{
			return true;
		}
		return false;
	}
};
