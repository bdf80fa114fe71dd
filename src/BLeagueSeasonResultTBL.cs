/*
 * Defines BLeagueSeasonResult, the record shared with the post-season table, and loads
 * regular-season result rows into a dictionary keyed by UID. FindFromTBL by UID is a direct
 * lookup. The overload taking season, setting and rank walks consecutive UIDs from 320001.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

using System;
using System.Text;

public class BLeagueSeasonResult
{
	public uint m_UID;
	public int	m_Season;
	public int	m_Setting;
	/// <summary>
	/// Compared against the rank argument in the three-value FindFromTBL overloads.
	/// </summary>
	public int	m_Result;
	public int	m_Reward;
	public uint	m_RewardItemUID;
	public uint	m_RewardItemCount;
};


public class BLeagueSeasonResultTBL : ClassObject
{
	private Dictionary<uint, BLeagueSeasonResult>	m_BLeagueSeasonResult;
	public uint										m_BeginIndex;

	public BLeagueSeasonResultTBL()
	{
		m_BLeagueSeasonResult = new Dictionary<uint, BLeagueSeasonResult>();
	}

	~BLeagueSeasonResultTBL()
	{
	}

	public override int GetClassType()
	{
		return (int)CLASS_OBJECT.eCO_BLEAGUE_SEASON_RESULT_TBL;
	}
	
	bool LoadData(string tblName)
	{
		TextAsset txt_asset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
		if (txt_asset == null)
		{
			Debug.LogError(" BLeagueSeasonResultTBL LoadData Resource Error!! : " + tblName);
			return false;
		}

		MemoryStream st = new MemoryStream(txt_asset.bytes);
		StreamReader sr = new StreamReader(st, System.Text.Encoding.UTF8);

		string strLoaded = null;
		
		while(sr.EndOfStream == false)
		{
			strLoaded = sr.ReadLine();
			string[] tmpSave = strLoaded.Split(","[0]);

			BLeagueSeasonResult data	= new BLeagueSeasonResult();
			
			int index = 0;
			// Each line has six columns: UID, season, setting, result, reward item UID, reward
			// item count. A shorter line throws IndexOutOfRangeException.
			data.m_UID						= uint.Parse(tmpSave[index++]);
			data.m_Season					= int.Parse(tmpSave[index++]);	
			data.m_Setting					= int.Parse(tmpSave[index++]);
			data.m_Result					= int.Parse(tmpSave[index++]);
			data.m_RewardItemUID			= uint.Parse(tmpSave[index++]);
			data.m_RewardItemCount			= uint.Parse(tmpSave[index++]);
			
			// A repeated UID makes Add throw, which ends the load and leaves later lines unread.
			m_BLeagueSeasonResult.Add(data.m_UID, data);
		}
		
		Debug.LogWarning("-BLeagueSeasonResultTBL Data " + m_BLeagueSeasonResult.Count + " Loaded!!");
		
		sr.Close();
		st.Close();
		return true;
	}
	
	public bool Initialize(string tblName)
	{
		return LoadData (tblName);
	}
	
	public bool FindFromTBL(uint teamID, out BLeagueSeasonResult pData)
	{
		if(m_BLeagueSeasonResult.TryGetValue(teamID, out pData))
		{
			return true;
		}
		
		return false;
	}

	public bool FindFromTBL(int season, int setting, int rank, out BLeagueSeasonResult pData)
	{
		// Walks 320001, 320002 and so on until a UID is missing. The first row matching all three
		// values wins, and a row past a numbering gap is never reached. Example: a match for
		// season 3, setting 1, rank 2 at 320007 returns true after seven lookups.
		uint uid = 320001;
		while(true)
		{
			if(m_BLeagueSeasonResult.TryGetValue(uid, out pData) == true)
			{
				if(pData.m_Season == season && pData.m_Setting == setting && pData.m_Result == rank)
				{
					return true;
				}
			}
			else
			{
				break;
			}
			uid++;
		}
		return false;
	}
};
