/*
 * Holds per-pitcher course values and signed pitch values, loaded from a comma-separated asset in
 * the AssetBundle_TBL bundle into a dictionary keyed by UID. A row is the UID, one byte per
 * BPLAYER_COURSE from eBPC_LU, then one signed byte per BPLAYER_PITCH from eBP_PITCH1. After
 * Initialize, FindFromTBL returns a record whose accessors index its arrays by enum value.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class BPlayerReportPitcher
{
    public uint m_UID = 0;       // 인덱스 번호

    public byte[] m_PitcherCourse = new byte[(int)BPLAYER_COURSE.eBPC_MAX];//투수코스 데이터
    /// <summary>
    /// Signed, so pitch values may be negative, within -128 to 127.
    /// </summary>
    public sbyte[] m_PitcherPitch = new sbyte[(int)BPLAYER_PITCH.eBP_PITCH_MAX];//투수변화구 데이터

    /// <summary>
    /// Throws IndexOutOfRangeException for an enum value at or past eBPC_MAX.
    /// </summary>
    public byte GetCourseData(BPLAYER_COURSE bCourse)
    {
        return m_PitcherCourse[(int)bCourse];
    }

    /// <summary>
    /// Same bounds rule, checked against eBP_PITCH_MAX.
    /// </summary>
    public sbyte GetPitchData(BPLAYER_PITCH bPitch)
    {
        return m_PitcherPitch[(int)bPitch];
    }
};

public class BPlayerReportPitcherTBL : ClassObject
{
    Dictionary<uint, BPlayerReportPitcher> m_PlayerReportPitcherTBL;
    public BPlayerReportPitcherTBL()
    {

        m_PlayerReportPitcherTBL = new Dictionary<uint, BPlayerReportPitcher>();
    }
    ~BPlayerReportPitcherTBL()
    {
        m_PlayerReportPitcherTBL = null;
    }
    public override int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_BPLAYER_REPORTPITCHER_TBL;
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
            BPlayerReportPitcher pData = new BPlayerReportPitcher();
            int index = 0;
            pData.m_UID = uint.Parse(words[index++]);
            // 코스
            for (BPLAYER_COURSE eIdx = BPLAYER_COURSE.eBPC_LU; eIdx < BPLAYER_COURSE.eBPC_MAX; eIdx++)
            {
                // Course values must parse as 0–255.
                pData.m_PitcherCourse[(int)eIdx] = byte.Parse(words[index++]);
            }
            // 투수 변화구
            for (BPLAYER_PITCH eIdx = BPLAYER_PITCH.eBP_PITCH1; eIdx < BPLAYER_PITCH.eBP_PITCH_MAX; eIdx++)
            {
                // sbyte.Parse accepts a leading minus sign, so "-20" gives -20, but it throws
                // OverflowException for anything outside -128 to 127.
                pData.m_PitcherPitch[(int)eIdx] = sbyte.Parse(words[index++]);
            }


            // Duplicate UIDs throw from Add.
            m_PlayerReportPitcherTBL.Add(pData.m_UID, pData);
        }
        Debug.LogWarning("-Player m_PlayerReportPitcherTBL Data " + m_PlayerReportPitcherTBL.Count + " Loaded!!");
        reader.Close();
        stream.Close();
        return true;
    }
    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }
    /// <summary>
    /// A miss returns false and a null pData.
    /// </summary>
    public bool FindFromTBL(uint playerID, out BPlayerReportPitcher pData)
    {
        if (m_PlayerReportPitcherTBL.TryGetValue(playerID, out pData))
        {
            return true;
        }
        else
        {
            return false;
        }
    }
};
