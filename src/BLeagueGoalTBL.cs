/*
 * Reads league goal definitions from a comma-separated text asset into a dictionary keyed by UID
 * and looks them up by UID. Each line carries eleven columns. The goal value column is parsed as
 * an int or a float, depending on the goal type read just before it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

using System;
using System.Text;

public class BLeagueGoal
{
	public uint	m_UID;
	public int	m_Season;
	public int	m_Type;
	public int	m_Setting;
	public string m_Name;
	public string m_Text;
	public int	m_GoalType;
	/// <summary>
	/// Filled only when m_GoalType is 2. Otherwise m_GoalInt holds the goal value and this field
	/// stays 0.
	/// </summary>
	public float m_GoalFloat;
	public int	m_GoalInt;
	public int	m_GoalNum;
	public uint		m_RewardItemUID;
	public uint		m_RewardItemCount;
};


public class BLeagueGoalTBL : ClassObject
{
	private Dictionary<uint, BLeagueGoal>	m_BLeagueGoalTBL;
	public uint								m_BeginIndex;

	public BLeagueGoalTBL()
	{
		m_BLeagueGoalTBL = new Dictionary<uint, BLeagueGoal>();
	}

	~BLeagueGoalTBL()
	{
	}

	public override int GetClassType()
	{
		return (int)CLASS_OBJECT.eCO_BLEAGUE_GOAL_TBL;
	}

	bool LoadData(string tblName)
	{
		TextAsset txt_asset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
		if (txt_asset == null)
		{
			Debug.LogError(" BCommonHelpTBL LoadData Resource Error!! : " + tblName);
			return false;
		}

		MemoryStream st = new MemoryStream(txt_asset.bytes);
		StreamReader sr = new StreamReader(st, System.Text.Encoding.UTF8);
		
		string strLoaded = null;

		while(sr.EndOfStream == false)
		{
			strLoaded = sr.ReadLine();
			string[] tmpSave = strLoaded.Split(","[0]);

			BLeagueGoal data		= new BLeagueGoal();
			
			int index = 0;
			data.m_UID = uint.Parse(tmpSave[index++]);
			data.m_Season = int.Parse(tmpSave[index++]);
			data.m_Type = int.Parse(tmpSave[index++]);
			data.m_Setting = int.Parse(tmpSave[index++]);
			data.m_Name = tmpSave[index++];
			data.m_Text = tmpSave[index++];
			data.m_GoalType = int.Parse(tmpSave[index++]);
			// Every branch consumes exactly one column, so the fields after it stay aligned
			// whatever the goal type. Example: type 2 with value "1.5" sets m_GoalFloat to 1.5 and
			// leaves m_GoalInt at 0. Type 1, or any other type, parses the column as an int, so a
			// decimal value there throws.
			switch(data.m_GoalType)
			{
			case 1:	
				data.m_GoalInt = int.Parse(tmpSave[index++]);
				break;
			case 2:	
				data.m_GoalFloat = float.Parse(tmpSave[index++], System.Globalization.CultureInfo.InvariantCulture);
				break;
			default:	
				data.m_GoalInt = int.Parse(tmpSave[index++]);
				break;
			}
			data.m_GoalNum = int.Parse(tmpSave[index++]);
			data.m_RewardItemUID = uint.Parse(tmpSave[index++]);
			data.m_RewardItemCount = uint.Parse(tmpSave[index++]);
			// Holds the first nonzero UID seen in file order.
			if (m_BeginIndex == 0) 
			{
				m_BeginIndex = data.m_UID;
			}

			m_BLeagueGoalTBL.Add(data.m_UID, data);
		}
		
		Debug.LogWarning("-Player m_BLeagueGoalTBL Data " + m_BLeagueGoalTBL.Count + " Loaded!!");
		
		sr.Close();
		st.Close();
		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData (tblName);
	}
	public bool FindFromTBL(uint teamID, out BLeagueGoal pData)
	{
		if(m_BLeagueGoalTBL.TryGetValue(teamID, out pData))
		{
			return true;
		}
		return false;
	}
};
