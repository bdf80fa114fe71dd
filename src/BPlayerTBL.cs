/*
 * Loads the master player table from a comma-separated asset in the AssetBundle_TBL bundle, one
 * BPlayer per line, keyed by player UID. Besides personal data, each row carries UIDs into the
 * parts, position, special-stat and report tables. These are stored as plain numbers and not
 * checked here. Initialize runs the load, and FindFromTBL and GetRandomPlayer then read the
 * dictionary.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class BPlayer
{
    public uint   m_UID = 0;       // 선수 고유 아이디    		
	/// <summary>
	/// The 1900, 10 and position defaults apply only to a BPlayer built outside LoadData, which
	/// overwrites every one of them.
	/// </summary>
	public ushort  m_Year = 1900;          // 년도 정보
    public ushort     m_TeamNo = 0;          // 팀 인덱스 번호
    public string   m_Name  ;            // 선수 이름
    public byte     m_BackNo = 10;          // 선수 번호(등번호)
    public BPLAYER_DEF_POSITION   m_MainPosition = BPLAYER_DEF_POSITION.eBPDP_CATCHER;     // 포지션(숫자로 캐쳐가 아닌경우 수비가 불가능한 포지션임)
    public BPLAYER_SUB_POSITION m_SubPosition = BPLAYER_SUB_POSITION.eBPDP_NONE;
    public byte     m_Age = 10;             // 나이
    public BPLAYER_HAND    m_Hand ;            // 타자 오른손, 왼손, 좌우타
    public BPLAYER_PITCHER_HAND m_PitcherHand;//투수인 경우만 변한다.(BPLAYER_PITCHER_HAND)
    public uint     m_HumanKind = 0;        // 인종
    public string     m_BloodType = null;     // 혈액형
    public string     m_School = null;        // 출신학교

    public uint m_PartsUID;//BPlayerPartsTBL uid
    public uint m_PositionUID;//BPlayerPositionTBL uid
    public uint m_StatSpecialUID;// BPlayerStatSpecialTBL uid
    public uint m_ReportBatterUID; //BPlayerReportBatterTBL uid
    public uint m_ReportPitcherUID;//BPlayerReportPitcherTBL uid

    public float[] m_baseRecord = new float[(int)BPlayer_BaseRecord.MAX]; //베이스 기록

    public string   m_PlayerCheer = null;   // 선수 응원가
    public uint m_CardLogo;//선수 카드의 구단로고 모양
    public byte m_Player_Foreigner;//외국인 유무
    public byte m_Player_Retire;//은퇴유무
}

public class BPlayerTBL : ClassObject
{
    Dictionary<uint, BPlayer> m_PlayerTBL;
    public BPlayerTBL()
    {
        m_PlayerTBL = new Dictionary<uint, BPlayer>();

    }
    ~BPlayerTBL()
    {
        m_PlayerTBL = null;
    }
    public override int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_BPLAYER_TBL;
    }

    /// <summary>
    /// Column order: UID, year, team, name, back number, positions, age, hands, kind, blood type,
    /// school, five linked UIDs, BPlayer_BaseRecord.MAX records, cheer, logo, foreigner, retire.
    /// </summary>
    bool LoadData(string tblName)
    {
        TextAsset asset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (asset == null)
        {
            Debug.LogError(" BPlayerTBL LoadData Resource Error!!");
            return false;
        }
        MemoryStream stream = new MemoryStream(asset.bytes);
        StreamReader reader = new StreamReader(stream, System.Text.Encoding.UTF8);
        string line = null;

        while (!reader.EndOfStream)
        {
            line = reader.ReadLine();
            string[] words = line.Split(",".ToCharArray());  
            BPlayer pData = new BPlayer();
            int index = 0;

            pData.m_UID     = uint.Parse(words[index++]);
            pData.m_Year    = ushort.Parse(words[index++]);
            pData.m_TeamNo  = ushort.Parse(words[index++]);
            pData.m_Name    = words[index++];
            pData.m_BackNo  = byte.Parse(words[index++]);
            // The int is cast to the enum without a range check, so an unnamed number is stored as
            // is. The same holds for the sub position, hand and pitcher hand columns.
            pData.m_MainPosition = (BPLAYER_DEF_POSITION)(int.Parse(words[index++]));
            pData.m_SubPosition = (BPLAYER_SUB_POSITION)(int.Parse(words[index++]));
            pData.m_Age     = byte.Parse(words[index++]);
            pData.m_Hand    = (BPLAYER_HAND)(int.Parse(words[index++]));            
            pData.m_PitcherHand = (BPLAYER_PITCHER_HAND)(int.Parse(words[index++]));

            pData.m_HumanKind = uint.Parse(words[index++]);						
			pData.m_BloodType = words[index++];   
			pData.m_School = words[index++];      

            // The five linked UIDs are read in the order parts, position, special stat, batter
            // report, pitcher report.
            pData.m_PartsUID = uint.Parse(words[index++]);                     
            pData.m_PositionUID = uint.Parse(words[index++]);
            pData.m_StatSpecialUID = uint.Parse(words[index++]);
            pData.m_ReportBatterUID = uint.Parse(words[index++]);
            pData.m_ReportPitcherUID = uint.Parse(words[index++]);

            // Reads exactly BPlayer_BaseRecord.MAX floats, so the record count must match the
            // file.
            for (int i = 0; i < (int)BPlayer_BaseRecord.MAX; i++)
            {
                // The invariant culture makes a dot the decimal mark regardless of device locale,
                // so "0.315" reads as 0.315f.
                pData.m_baseRecord[i] = float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture);

            }            

            pData.m_PlayerCheer = words[index++];            
            // A single dash in the file marks no cheer song and becomes null, so callers test for
            // null rather than "-".
            if( pData.m_PlayerCheer == "-")
                pData.m_PlayerCheer = null;

            pData.m_CardLogo = uint.Parse(words[index++]);

            // The foreigner and retire flags are stored as the bytes read, not narrowed to 0 or 1.
            pData.m_Player_Foreigner = byte.Parse(words[index++]);
            pData.m_Player_Retire = byte.Parse(words[index++]);

            // A repeated player UID throws from Add.
            m_PlayerTBL.Add(pData.m_UID, pData);
        }
        Debug.LogWarning("-Player Data " + m_PlayerTBL.Count + " Loaded!!");
        reader.Close();
        stream.Close();
        return true;
    }
    public bool Initialize( string tblName )
    {
        return LoadData(tblName);
    }
    /// <summary>
    /// pData is null when false is returned.
    /// </summary>
    public bool FindFromTBL(uint playerID, out BPlayer pData)
    {
        if (m_PlayerTBL.TryGetValue(playerID, out pData))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Walks the dictionary in its enumeration order to the randomly chosen position, so each call
    /// costs up to Count steps.
    /// </summary>
    public BPlayer GetRandomPlayer()
    {
        // Range excludes the upper bound, giving 0 to Count - 1. With Count 3 and a roll of 2, the
        // third enumerated player is returned.
        int iRandom = UnityEngine.Random.Range(0, m_PlayerTBL.Count);
        int iCount = 0;
        foreach (KeyValuePair<uint, BPlayer> myData in m_PlayerTBL)
        {
            if (iCount == iRandom)
                return myData.Value;

            iCount++;
        }

        // Reached only when the table is empty: Range(0, 0) returns 0 and the loop has nothing to
        // visit.
        return null;
    }
};
