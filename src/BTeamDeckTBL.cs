/*
 * Loads team deck definitions into a list in file order. Each deck has a name, a description, five
 * condition pairs, twelve effect values and a display index. Decks are found by linear search,
 * either by their Index field or by DisplayIndex. Nothing checks for duplicates, so the first
 * match in file order wins.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;

//	Description	: 팀 덱 테이블

public class BTeamDeckData
{
	public const byte TEAM_DECK_CONDITION_MAX			= 5;
	public const byte TEAM_DECK_EFF_MAX					= 12;

	public int			Index;
	public string		DeckName;
	public string		DeckDesc;

	/// <summary>
	/// Five rows of two ints; each row is filled from a pair of consecutive columns.
	/// </summary>
	public int[,]		Condition = new int[TEAM_DECK_CONDITION_MAX, 2];
	public int[]		Effect = new int[TEAM_DECK_EFF_MAX];

	public int			DisplayIndex;
}

public class BTeamDeckTBL : ClassObject
{
	List<BTeamDeckData>	m_TeamDeckTBL	= null;
	
	public BTeamDeckTBL()
	{
		m_TeamDeckTBL = new List<BTeamDeckData>();
	}

	~BTeamDeckTBL()
	{
	}

	public override int GetClassType()
	{
		return 54;
	}

	private bool LoadData(string tblName)
	{
		TextAsset txtAsset = null;
		txtAsset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
		if (txtAsset == null)
		{
			Debug.LogError(" BTeamDeckTBL LoadData Resource Error!! : " + tblName);
			return false;
		}
		
		MemoryStream stream = new MemoryStream(txtAsset.bytes);
		StreamReader oReader = new StreamReader(stream, System.Text.Encoding.UTF8);

		string oneLine = null;
		while (!oReader.EndOfStream)
		{
			oneLine = oReader.ReadLine();
			string[] words = oneLine.Split(new char[] { ',' });

			BTeamDeckData data = new BTeamDeckData();
			int ansClm = 0;

			data.Index	= int.Parse(words[ansClm++]);
			data.DeckName = words[ansClm++];
			data.DeckDesc = words[ansClm++];

			// Condition pairs take ten columns and effects take twelve, so with the three leading
			// columns and DisplayIndex, a full row has 26 columns.
			for (int i = 0; i < BTeamDeckData.TEAM_DECK_CONDITION_MAX; ++i)
			{
				data.Condition[i, 0] = int.Parse(words[ansClm++]);
				data.Condition[i, 1] = int.Parse(words[ansClm++]);
			}

			for (int i = 0; i < BTeamDeckData.TEAM_DECK_EFF_MAX; ++i)
			{
				data.Effect[i] = int.Parse(words[ansClm++]);
			}

			data.DisplayIndex = int.Parse(words[ansClm++]);

			m_TeamDeckTBL.Add(data);
		}

		Debug.LogWarning("-BTeamDeckTBL Data " + m_TeamDeckTBL.Count + " Loaded!!");
		
		oReader.Close();
		stream.Close();

		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	public BTeamDeckData GetTeamDeckData(int index)
	{
		// Indices outside 1 to the list count are rejected before the search, which assumes Index
		// values run from 1 to Count. For example, with 4 decks loaded, index 7 returns null even
		// if some row has Index 7.
		if (index <= 0 || index > m_TeamDeckTBL.Count)
			return null;

		for (int i = 0; i < m_TeamDeckTBL.Count; ++i)
		{
			if (m_TeamDeckTBL[i].Index == index)
				return m_TeamDeckTBL[i];
		}

		return null;
	}

	/// <summary>
	/// There is no range check here; the method returns null when no deck has that DisplayIndex.
	/// </summary>
	public BTeamDeckData GetTeamDeckData_ByDisplayIndex(int index)
	{
		for (int i = 0; i < m_TeamDeckTBL.Count; ++i)
		{
			if (m_TeamDeckTBL[i].DisplayIndex == index)
				return m_TeamDeckTBL[i];
		}

		return null;
	}

	public int GetTeamDeckDataTotalCount()
	{
		return m_TeamDeckTBL.Count;
	}
}
