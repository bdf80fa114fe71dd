/*
 * Loads team records from a comma-separated table into a dictionary keyed by team UID. Each line
 * gives identity and asset fields, four state bytes, a nine-batter lineup with positions, five
 * pitchers with position values, six substitute batters, six substitute pitchers and up to five
 * cheer strings. Initialize must run before FindFromTBL can find anything.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class BTeam
{
	public uint								m_UID;
	public short							m_Year;
	public byte								m_Team;
	public string							m_Name;
	public string							m_Gallery;
	public string							m_Flag;
	public uint								m_HomeUniform;
	public uint								m_AwayUniform;
	public uint								m_HomeGround;
	
	public byte 							m_State_Batting;
	public byte 							m_State_Pitching;
	public byte 							m_State_Defence;
	public byte 							m_State_Running;

	/// <summary>
	/// Lineup slot i pairs with m_BatterPosition[i].
	/// </summary>
	public uint[]                           m_StartingBatterLineUp     =   new uint[9];
	public BPLAYER_DEF_POSITION[]			m_BatterPosition		   =	new BPLAYER_DEF_POSITION[9];

	/// <summary>
	/// Pitcher slot i pairs with m_PitcherPosition[i].
	/// </summary>
	public uint[]                           m_StartingPitcher           =	new uint[5];
	public uint[]							m_PitcherPosition			=	new uint[5];

	public uint[]                           m_SubBatter                 =	new uint[6];
	public uint[]                           m_SubPitcher                =	new uint[6];

	public string[]                           m_TeamCheer                =	new string[5];
	/// <summary>
	/// Index of the first '-' among the cheer strings; it stays 0 when none of the five cheers is
	/// '-'.
	/// </summary>
	public byte                             m_TeamCheerCount                =	0;

	public BTeam()
	{
	}
}

/*
 * @brief 팀 테이블.
*/

public class BTeamTBL : ClassObject
{
	Dictionary<uint, BTeam>	m_TeamTBL	= null;

	public BTeamTBL()
	{
		m_TeamTBL = new Dictionary<uint, BTeam>();
	}

	~BTeamTBL()
	{
	
	}

    public override int GetClassType()
    {
        return 15;
    }

	private bool LoadData(string tblName)
	{
        TextAsset txtAsset = null;
        txtAsset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (txtAsset == null)
        {
            Debug.LogError(" BTeamTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream stream = new MemoryStream(txtAsset.bytes);
        StreamReader oReader = new StreamReader(stream, System.Text.Encoding.UTF8);

        string oneLine = null;
        while (!oReader.EndOfStream)
        {
            oneLine = oReader.ReadLine();
            string[] words = oneLine.Split(new char[] { ',' });
            BTeam data = new BTeam();
            int ansClm = 0;

			// Thirteen fixed columns come first, then 18 lineup, 10 pitcher and 12 substitute
			// columns, so the cheers begin at the 54th column.
			data.m_UID			    = uint.Parse(words[ansClm++]);
			data.m_Year			    = short.Parse(words[ansClm++]);
			data.m_Team			    = byte.Parse(words[ansClm++]);
			data.m_Name			    = words[ansClm++];
			data.m_Gallery		    = words[ansClm++];
			data.m_Flag			    = words[ansClm++];
			data.m_HomeUniform	    = uint.Parse(words[ansClm++]);
			data.m_AwayUniform	    = uint.Parse(words[ansClm++]);
			data.m_HomeGround	    = uint.Parse(words[ansClm++]);
			data.m_State_Batting    = byte.Parse(words[ansClm++]);
			data.m_State_Pitching   = byte.Parse(words[ansClm++]);
			data.m_State_Defence    = byte.Parse(words[ansClm++]);
			data.m_State_Running    = byte.Parse(words[ansClm++]);

			for(int i = 0; i < 9; ++i)
			{
				data.m_StartingBatterLineUp[i]	= uint.Parse(words[ansClm++]);
				// Positions are cast straight from the number, with no check against the values of
				// BPLAYER_DEF_POSITION.
				data.m_BatterPosition[i]	= (BPLAYER_DEF_POSITION)uint.Parse(words[ansClm++]);
			}
			
			for(int i = 0; i < 5; ++i)
			{
				data.m_StartingPitcher[i]	= uint.Parse(words[ansClm++]);
				data.m_PitcherPosition[i]	= uint.Parse(words[ansClm++]);
			}

			// In the substitute columns, -1 marks an empty slot and is stored as 0.
			int parshingValue = 0;
            for (int i = 0; i < 6; ++i)
            {
                parshingValue = int.Parse(words[ansClm++]);
                if(parshingValue == -1 )
                    parshingValue = 0;
                data.m_SubBatter[i] = (uint)parshingValue;
            }

            for (int i = 0; i < 6; ++i)
            {
                parshingValue = int.Parse(words[ansClm++]);
                if (parshingValue == -1)
                    parshingValue = 0;
                data.m_SubPitcher[i] = (uint)parshingValue;
            }

			/// 응원가를 파라싱한다!
			for(int i = 0; i < 5; ++i)
			{
				// Cheers are read until a '-' entry. That entry is kept in the array, its index
				// becomes the count, and any later columns are not read. For example, cheers A, B,
				// - leave m_TeamCheerCount at 2. Without a '-', all five columns are read and the
				// count stays 0.
				data.m_TeamCheer[i] = words[ansClm++];

				if(data.m_TeamCheer[i] == "-")
				{
					data.m_TeamCheerCount = (byte)i;
					break;
				}
			}


			// A repeated team UID makes Add throw, ending the load with the earlier rows kept.
			m_TeamTBL.Add(data.m_UID, data);
        }

        Debug.LogWarning("-Player m_TeamTBL Data " + m_TeamTBL.Count + " Loaded!!");

        oReader.Close();
        stream.Close();

        return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	public bool FindFromTBL(uint teamID, out BTeam pData)
	{
		if(m_TeamTBL.TryGetValue(teamID, out pData) == true)
		{
			return true;
		}

		return false;
	}
    
}
