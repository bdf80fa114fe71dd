/*
 * Loads team records from a comma-separated asset in the AssetBundle_TBL bundle into a dictionary
 * keyed by UID. Each record is a name plus a set of icon, background and name-bar asset names.
 * Initialize performs the load and FindFromTBL returns a team. Every column after the UID is kept
 * as a raw string.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class BPlayerTeam
{
    public uint m_UID = 0;       // 인덱스 번호    
    public string m_Name;//팀이름		
	public string m_BigIcon; //구단 큰 아이콘		
	public string  m_MidIcon; //구단 중간 아이콘		
	public string m_BigMidIcon; //구단 중간 아이콘		
	public string  m_SmallIcon;//구단 작은 아이콘	
	public string m_BackGround;//구단 배경	
	public string m_InitialIcon;//구단 이니셜 아이콘
	public string m_MiniIcon;//구단 미니 아이콘	
	public string m_PostSeasonIcon;//구단 포스트시즌 아이콘	
	public string m_NewIcon;//구단 엠블렘	
    public string m_NewIcon_S;
    public string m_NewIcon_M;
    public string m_NewIcon_L;	
	public string m_PlayerCardNameBar;//선수카드 이름표 색상	
};
public class BPlayerTeamTBL : ClassObject
{
    Dictionary<uint, BPlayerTeam>      m_PlayerTeamTBL;
    public   BPlayerTeamTBL()
    {
        m_PlayerTeamTBL = new Dictionary<uint, BPlayerTeam>();
     

    }
    ~BPlayerTeamTBL()
    {

    }
    public override int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_BPLAYER_TEAM_TBL;
    }

    bool LoadData( string tblName )
    {
        TextAsset asset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (asset == null)
        {
            Debug.LogError(" BPartsItemTBL LoadData Resource Error!! : " + tblName);
            return false;
        }
        MemoryStream stream = new MemoryStream(asset.bytes);
        StreamReader reader = new StreamReader(stream, System.Text.Encoding.UTF8);
        string line = null;

        while (!reader.EndOfStream)
        {
            line = reader.ReadLine();
            string[] words = line.Split(",".ToCharArray());  
            BPlayerTeam pData = new BPlayerTeam();
            int index = 0;

            pData.m_UID      = uint.Parse(words[index++]);
            pData.m_Name = words[index++];
            // Columns are read in the order big, small, big-mid, mid, initial, background, which
            // differs from the field declaration order. When editing the table, follow these
            // assignments, not the class layout.
            pData.m_BigIcon = words[index++];	  
            pData.m_SmallIcon = words[index++];	 
            pData.m_BigMidIcon= words[index++];	  
            pData.m_MidIcon= words[index++];	  
            pData.m_InitialIcon= words[index++];  
            pData.m_BackGround= words[index++];  
			// The mini, post-season, new and three sized new icon columns follow, then the
			// name-bar column.
			pData.m_MiniIcon = words[index++];	  
			 pData.m_PostSeasonIcon = words[index++];  
            pData.m_NewIcon= words[index++];	  
            pData.m_NewIcon_S = words[index++];	  
            pData.m_NewIcon_M = words[index++];	
            pData.m_NewIcon_L = words[index++];	
            pData.m_PlayerCardNameBar= words[index++];


            // A repeated UID throws from Add.
            m_PlayerTeamTBL.Add(pData.m_UID, pData);
        }
        // The load logs nothing on success; only a missing asset writes to the log.
        reader.Close();
        stream.Close();
        return true;
    }
    public bool Initialize( string tblName )
    {
        return LoadData(tblName);
    }
    /// <summary>
    /// pData is null when the team UID is absent.
    /// </summary>
    public bool FindFromTBL(uint playerID, out BPlayerTeam pData)
    {
        if (m_PlayerTeamTBL.TryGetValue(playerID, out pData))
        {
            return true;
        }
        else
        {
            return false;
        }
    }
};
