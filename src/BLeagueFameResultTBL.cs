/*
 * Loads fame-result reward rows from a comma-separated text asset into a dictionary keyed by UID.
 * Each row holds a UID, name, reward item UID and reward count. Initialize calls LoadData once;
 * FindFromTBL then looks rows up by UID, and m_BeginIndex records where the UIDs start.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

using System;
using System.Text;

public class BLeagueFameResult
{
	public uint		m_UID;
	public string	m_Name;
	public uint		m_RewardItemUID;
	public uint		m_RewardItemCount;
};


public class BLeagueFameResultTBL : ClassObject
{
	private Dictionary<uint, BLeagueFameResult>		m_BLeagueFameResultTBL;
	/// <summary>
	/// Set to the UID of the first loaded row whose UID is nonzero; stays 0 if the table is empty.
	/// </summary>
	public uint										m_BeginIndex;

	public BLeagueFameResultTBL()
	{
		m_BLeagueFameResultTBL = new Dictionary<uint, BLeagueFameResult>();
	}

	~BLeagueFameResultTBL()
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

			BLeagueFameResult data		= new BLeagueFameResult();
			
			int index = 0;
			// Each line has four columns. A missing or non-numeric field throws and stops the
			// load, and a repeated UID makes Add throw.
			data.m_UID					= uint.Parse(tmpSave[index++]);
			data.m_Name					= tmpSave[index++];	
			data.m_RewardItemUID		= uint.Parse(tmpSave[index++]);
			data.m_RewardItemCount		= uint.Parse(tmpSave[index++]);
			if(m_BeginIndex == 0)
			{
				m_BeginIndex = data.m_UID;
			}
			
			m_BLeagueFameResultTBL.Add(data.m_UID, data);
		}
		
		Debug.LogWarning("-BLeagueFameResultTBL Data " + m_BLeagueFameResultTBL.Count + " Loaded!!");
		
		sr.Close();
		st.Close();
		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData (tblName);
	}

	public bool FindFromTBL(uint teamID, out BLeagueFameResult pData)
	{
		// pData is null when teamID isn't a key.
		if(m_BLeagueFameResultTBL.TryGetValue(teamID, out pData))
		{
			return true;
		}

		return false;
	}
};
