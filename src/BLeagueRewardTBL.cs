/*
 * Loads league reward rows from a comma-separated text asset into a dictionary keyed by UID. Each
 * row holds a UID, type code, name, reward item UID and reward count. Rows can be fetched by UID,
 * or as the first row carrying a given reward type.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

using System;
using System.Text;

public class BLeagueReward
{
	public uint		m_UID;
	public byte		m_Type;
	public string	m_Name;
	public uint		m_RewardItemUID;
	public uint		m_RewardItemCount;
};


public class BLeagueRewardTBL : ClassObject
{
	private Dictionary<uint, BLeagueReward>	m_BLeagueRewardTBL;
	public uint								m_BeginIndex;

	public BLeagueRewardTBL()
	{
		m_BLeagueRewardTBL = new Dictionary<uint, BLeagueReward>();
	}

	~BLeagueRewardTBL()
	{
	}

	public override int GetClassType()
	{
		return (int)CLASS_OBJECT.eCO_BLEAGUE_FAME_RESULT_TBL;
	}

	bool LoadData(string tblName)
	{
		TextAsset txt_asset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
		if (txt_asset == null)
		{
			Debug.LogError(" BLeagueFameResultTBL LoadData Resource Error!! : " + tblName);
			return false;
		}

		MemoryStream st = new MemoryStream(txt_asset.bytes);
		StreamReader sr = new StreamReader(st, System.Text.Encoding.UTF8);

		string strLoaded = null;
		
		while(sr.EndOfStream == false)
		{
			strLoaded = sr.ReadLine();
			string[] tmpSave = strLoaded.Split(","[0]);

			BLeagueReward data		= new BLeagueReward();
			
			int index = 0;
			data.m_UID					= uint.Parse(tmpSave[index++]);
			// The type is stored as a byte, so the column must be 0–255. It is later compared
			// against eLEAGUE_REWARD_TYPE cast to byte.
			data.m_Type					= byte.Parse(tmpSave[index++]);	
			data.m_Name					= tmpSave[index++];	
			data.m_RewardItemUID		= uint.Parse(tmpSave[index++]);
			data.m_RewardItemCount		= uint.Parse(tmpSave[index++]);
			// Set from the first row with a nonzero UID and not changed after that.
			if(m_BeginIndex == 0)
			{
				m_BeginIndex = data.m_UID;
			}
			
			m_BLeagueRewardTBL.Add(data.m_UID, data);
		}
		
		Debug.LogWarning("-BLeagueRewardTBL Data " + m_BLeagueRewardTBL.Count + " Loaded!!");
		
		sr.Close();
		st.Close();
		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData (tblName);
	}

	public bool FindFromTBL(uint teamID, out BLeagueReward pData)
	{
		if(m_BLeagueRewardTBL.TryGetValue(teamID, out pData))
		{
			return true;
		}

		return false;
	}

	public bool FindFromTBL(eLEAGUE_REWARD_TYPE type, out BLeagueReward pData)
	{
		// Linear scan. If several rows share a type, the one returned is the first in the
		// dictionary's enumeration order, which Dictionary doesn't promise to match file order.
		foreach(KeyValuePair<uint, BLeagueReward> kvp in m_BLeagueRewardTBL)
		{
			if(kvp.Value.m_Type == (byte)type)
			{
				pData = kvp.Value;
				return true;
			}
		}
	
		// Out parameters must be assigned on every path, so a miss returns null.
		pData = null;
		return false;
	}
};
