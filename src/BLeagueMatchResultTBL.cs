/*
 * Loads league match reward rows, seven integer columns each, from a comma-separated text asset
 * into a dictionary keyed by UID. Initialize calls LoadData once. The two FindFromTBL overloads
 * then read that dictionary: one by any UID, one by a fixed starting UID.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

using System;
using System.Text;

public class BLeagueMatchResult
{
	public uint m_UID;
	public int	m_Reward;
	public int	m_WinBonus;
	public int	m_DrawBonus;
	public int	m_LoseBonus;
	public int	m_DirectPlayBonus_Normal;
	public int	m_DirectPlayBonus_Hard;
};


public class BLeagueMatchResultTBL : ClassObject
{
	private Dictionary<uint, BLeagueMatchResult>	m_BLeagueMatchResultTBL;
	public uint										m_BeginIndex;

	public BLeagueMatchResultTBL()
	{
		m_BLeagueMatchResultTBL = new Dictionary<uint, BLeagueMatchResult>();
	}

	~BLeagueMatchResultTBL()
	{
	}

	public override int GetClassType()
	{
		return (int)CLASS_OBJECT.eCO_BLEAGUE_MATCH_RESULT_TBL;
	}

	bool LoadData(string tblName)
	{
		TextAsset txt_asset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
		if (txt_asset == null)
		{
			Debug.LogError(" BLeagueMatchResultTBL LoadData Resource Error!! : " + tblName);
			return false;
		}

		MemoryStream st = new MemoryStream(txt_asset.bytes);
		StreamReader sr = new StreamReader(st, System.Text.Encoding.UTF8);

		string strLoaded = null;
		
		while(sr.EndOfStream == false)
		{
			strLoaded = sr.ReadLine();
			string[] tmpSave = strLoaded.Split(","[0]);

			BLeagueMatchResult data		= new BLeagueMatchResult();
			
			int index = 0;
			// Column order: UID, reward, win bonus, draw bonus, lose bonus, then the normal and
			// hard direct-play bonuses. A line with fewer than seven fields throws.
			data.m_UID						= uint.Parse(tmpSave[index++]);
			data.m_Reward					= int.Parse(tmpSave[index++]);	
			data.m_WinBonus					= int.Parse(tmpSave[index++]);
			data.m_DrawBonus				= int.Parse(tmpSave[index++]);
			data.m_LoseBonus				= int.Parse(tmpSave[index++]);
			data.m_DirectPlayBonus_Normal	= int.Parse(tmpSave[index++]);
			data.m_DirectPlayBonus_Hard		= int.Parse(tmpSave[index++]);
			
			// A repeated UID makes Add throw ArgumentException, ending the load.
			m_BLeagueMatchResultTBL.Add(data.m_UID, data);
		}
		
		Debug.LogWarning("-BLeagueMatchResultTBL Data " + m_BLeagueMatchResultTBL.Count + " Loaded!!");
		
		sr.Close();
		st.Close();
		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData (tblName);
	}

	public bool FindFromTBL(uint teamID, out BLeagueMatchResult pData)
	{
		// Returns false, with pData null, when the UID isn't loaded.
		if(m_BLeagueMatchResultTBL.TryGetValue(teamID, out pData))
		{
			return true;
		}

		return false;
	}

	public bool FindFromTBL(int playCount, out BLeagueMatchResult pData)
	{
		// The loop body returns or breaks on its first pass. So the result is always the row keyed
		// 330001, or false with pData null if no such row exists.
		uint uid = 330001;
		while(true)
		{
			if(m_BLeagueMatchResultTBL.TryGetValue(uid, out pData) == true)
			{
				return true;
			}
			else
			{
				break;
			}
		}
		return false;
	}
};
