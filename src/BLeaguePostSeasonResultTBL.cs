/*
 * Loads post-season result rows into BLeagueSeasonResult records keyed by UID. It finds the reward
 * row for a given season, setting and final result. Lookup by UID is a direct dictionary hit;
 * lookup by the three values walks consecutive UIDs starting at 350001.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

using System;
using System.Text;

public class BLeaguePostSeasonResultTBL : ClassObject
{
	private Dictionary<uint, BLeagueSeasonResult>	m_BLeaguePostSeasonResult;
	public uint										m_BeginIndex;

	public BLeaguePostSeasonResultTBL()
	{
		m_BLeaguePostSeasonResult = new Dictionary<uint, BLeagueSeasonResult>();
	}

	~BLeaguePostSeasonResultTBL()
	{
	}

	public override int GetClassType()
	{
		return (int)CLASS_OBJECT.eCO_BLEAGUE_POSTSEASON_RESULT_TBL;
	}
	
	bool LoadData(string tblName)
	{
		TextAsset txt_asset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
		if (txt_asset == null)
		{
			Debug.LogError(" BLeaguePostSeasonResultTBL LoadData Resource Error!! : " + tblName);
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
			// item count.
			data.m_UID						= uint.Parse(tmpSave[index++]);
			data.m_Season					= int.Parse(tmpSave[index++]);	
			data.m_Setting					= int.Parse(tmpSave[index++]);
			data.m_Result					= int.Parse(tmpSave[index++]);
			data.m_RewardItemUID			= uint.Parse(tmpSave[index++]);
			data.m_RewardItemCount			= uint.Parse(tmpSave[index++]);
			
			m_BLeaguePostSeasonResult.Add(data.m_UID, data);
		}
		
		Debug.LogWarning("-BLeaguePostSeasonResultTBL Data " + m_BLeaguePostSeasonResult.Count + " Loaded!!");
		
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
		if(m_BLeaguePostSeasonResult.TryGetValue(teamID, out pData))
		{
			return true;
		}
		
		return false;
	}

	public bool FindFromTBL(int season, int setting, int rank, out BLeagueSeasonResult pData)
	{
		// Checks UIDs 350001, 350002 and so on, returning the first row whose season, setting and
		// result all match. The walk stops at the first missing UID. With rows 350001 to 350003
		// and a gap at 350004, a row keyed 350005 is never examined. When the walk stops,
		// TryGetValue has already set pData to null.
		uint uid = 350001;
		while(true)
		{
			if(m_BLeaguePostSeasonResult.TryGetValue(uid, out pData) == true)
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
