/*
 * Holds per-batter course and pitch-speed values and loads them from a comma-separated asset in
 * the AssetBundle_TBL bundle into a dictionary keyed by UID. Each line is the UID, one byte per
 * BPLAYER_COURSE from eBPC_LU, then one byte per BPLAYER_PITCH from eBP_PITCH1. Initialize loads
 * and FindFromTBL returns a record. The record's GetCourse and GetPitch index its arrays by enum
 * value.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class BPlayerReportBatter
{
    public uint m_UID = 0;       // 인덱스 번호

    public byte[] m_BatterCourse = new byte[(int)BPLAYER_COURSE.eBPC_MAX];//타자코스 데이터
    public byte[] m_BatterPitch = new byte[(int)BPLAYER_PITCH.eBP_PITCH_MAX];//타자구속 데이터

    /// <summary>
    /// Direct array access: an enum value at or beyond eBPC_MAX throws IndexOutOfRangeException.
    /// </summary>
    public byte GetCourse(BPLAYER_COURSE bCourse)
    {
        return m_BatterCourse[(int)bCourse];
    }

    /// <summary>
    /// Same indexing rule as GetCourse, bounded by eBP_PITCH_MAX.
    /// </summary>
    public byte GetPitch(BPLAYER_PITCH bPitch)
    {
        return m_BatterPitch[(int)bPitch];
    }
};


public class BPlayerReportBatterTBL : ClassObject
{
    Dictionary<uint, BPlayerReportBatter> m_PlayerReportBatterTBL;
    public BPlayerReportBatterTBL()
    {
        m_PlayerReportBatterTBL = new Dictionary<uint, BPlayerReportBatter>();


    }
    ~BPlayerReportBatterTBL()
    {
        m_PlayerReportBatterTBL = null;
    }
    public override int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_BPLAYER_REPORTBATTER_TBL;
    }

    bool LoadData(string tblName)
    {
        TextAsset asset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (asset == null)
        {
            Debug.LogError(" BPlayerReportBatterTBL LoadData Resource Error!!");
            return false;
        }
        MemoryStream stream = new MemoryStream(asset.bytes);
        StreamReader reader = new StreamReader(stream, System.Text.Encoding.UTF8);
        string line = null;

        while (!reader.EndOfStream)
        {
            line = reader.ReadLine();
            string[] words = line.Split(",".ToCharArray());
            BPlayerReportBatter pData = new BPlayerReportBatter();
            int index = 0;
            pData.m_UID = uint.Parse(words[index++]);
            // 코스
            for (BPLAYER_COURSE eIdx = BPLAYER_COURSE.eBPC_LU; eIdx < BPLAYER_COURSE.eBPC_MAX; eIdx++)
            {
                // byte.Parse rejects negatives and values above 255, so course values must lie in
                // 0–255.
                pData.m_BatterCourse[(int)eIdx] = byte.Parse(words[index++]);
            }
            // 타자 구속
            for (BPLAYER_PITCH eIdx = BPLAYER_PITCH.eBP_PITCH1; eIdx < BPLAYER_PITCH.eBP_PITCH_MAX; eIdx++)
            {
                // Pitch columns start right after the last course column, so the course count
                // fixes their position.
                pData.m_BatterPitch[(int)eIdx] = byte.Parse(words[index++]);
            }            


            // A repeated UID throws, leaving earlier rows loaded and the rest unread.
            m_PlayerReportBatterTBL.Add(pData.m_UID, pData);
        }
        Debug.LogWarning("-Player m_PlayerReportBatterTBL Data " + m_PlayerReportBatterTBL.Count + " Loaded!!");
        reader.Close();
        stream.Close();
        return true;
    }
    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }
    /// <summary>
    /// pData is null on a miss.
    /// </summary>
    public bool FindFromTBL(uint playerID, out BPlayerReportBatter pData)
    {
        if (m_PlayerReportBatterTBL.TryGetValue(playerID, out pData))
        {
            return true;
        }
        else
        {
            return false;
        }
    }
};
