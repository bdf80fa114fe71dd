/*
 * Loads pitch-type definitions from a comma-separated asset in the AssetBundle_TBL bundle. Each
 * record has names, icon names, a type code, byte values per angle band and four drawing start
 * coordinates. Each line becomes one BPlayerStatePitcherPitch keyed by its UID. Initialize runs
 * the load and FindFromTBL serves lookups.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Globalization;

public class BPlayerStatePitcherPitch
{
    public uint m_UID = 0;       // 인덱스 번호
    public string m_KorName = null;       // 한글 이름
    public string m_EngName = null;       // 영문 이름
    public string m_Icon = null;       // 아이콘 이름
    public string m_ButtonIcon = null;// 버튼아이콘 이름
    public byte m_Type = 0; // 1 : 직구, 2:변화구, 3:너클볼
    public byte m_PitchTurn;             // 구종 회전수
    public byte m_PitchTurnCount4050;  // 40~50도 회전수
    public byte m_PitchTurnCount5160;    // 51~60도 회전수
    public byte m_PitchTurnCount6170; // 61~70도 회전수
    public byte m_PitchTurnCount7180; // 71~80도 회전수
    public byte m_PitchTurnCount8190; // 81~90도 회전수
    public byte m_PitchTurnCount91100; // 91~100도 회전수
    /// <summary>
    /// Read in column order X100, X40, Y100, Y40, matching the field order here.
    /// </summary>
    public float m_PitchStartX100;// 100도 시작지점 X좌표(드로잉)
    public float m_PitchStartX40; // 40도 시작지점 X좌표(드로잉)
    public float m_PitchStartY100;// 100도 시작지점 Y좌표(드로잉)
    public float m_PitchStartY40; // 40도 시작지점 Y좌표(드로잉)
};

public class BPlayerStatePitcherPitchTBL : ClassObject
{
    /// <summary>
    /// Keyed by the pitch row's m_UID.
    /// </summary>
    Dictionary<uint, BPlayerStatePitcherPitch> m_PlayerStatePitcherPitchTBL;
    public BPlayerStatePitcherPitchTBL()
    {
        m_PlayerStatePitcherPitchTBL = new Dictionary<uint, BPlayerStatePitcherPitch>();


    }
    ~BPlayerStatePitcherPitchTBL()
    {

    }
    public override int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_BPLAYER_STATPITCHERPITCH_TBL;
    }

    bool LoadData(string tblName)
    {
        // A missing asset, or one that is not a TextAsset, returns false after logging.
        TextAsset asset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (asset == null)
        {
            Debug.LogError(" BPlayerStatePitcherPitchTBL LoadData Resource Error!!");
            return false;
        }
        MemoryStream stream = new MemoryStream(asset.bytes);
        StreamReader reader = new StreamReader(stream, System.Text.Encoding.UTF8);
        string line = null;

        // ReadLine stops cleanly after a trailing newline. A blank line mid-file yields one empty
        // word and makes uint.Parse throw.
        while (!reader.EndOfStream)
        {
            line = reader.ReadLine();
            // Splits on commas only, so a name containing a comma shifts every later column.
            string[] words = line.Split(",".ToCharArray());
            BPlayerStatePitcherPitch pData = new BPlayerStatePitcherPitch();
            int index = 0;

            pData.m_UID = uint.Parse(words[index++]);
            // Name and icon columns are stored as read, with no trimming, so spaces around commas
            // become part of the string.
            pData.m_KorName = words[index++];
            pData.m_EngName = words[index++];
            pData.m_Icon = words[index++];
            pData.m_ButtonIcon = words[index++];            
            // Each byte column must parse within 0–255; the type code is not checked against a
            // fixed set.
            pData.m_Type = byte.Parse(words[index++]);
            pData.m_PitchTurn = byte.Parse(words[index++]);
            pData.m_PitchTurnCount4050 = byte.Parse(words[index++]);
            pData.m_PitchTurnCount5160 = byte.Parse(words[index++]);
            pData.m_PitchTurnCount6170 = byte.Parse(words[index++]);
            pData.m_PitchTurnCount7180 = byte.Parse(words[index++]);
            pData.m_PitchTurnCount8190 = byte.Parse(words[index++]);
            pData.m_PitchTurnCount91100 = byte.Parse(words[index++]);
            // float.Parse uses the invariant culture, so a dot is the decimal mark
            // in every locale.
            pData.m_PitchStartX100 = float.Parse(words[index++], CultureInfo.InvariantCulture);
            pData.m_PitchStartX40 = float.Parse(words[index++], CultureInfo.InvariantCulture);
            pData.m_PitchStartY100 = float.Parse(words[index++], CultureInfo.InvariantCulture);
            pData.m_PitchStartY40 = float.Parse(words[index++], CultureInfo.InvariantCulture);

            // A repeated UID throws and stops the load partway.
            m_PlayerStatePitcherPitchTBL.Add(pData.m_UID, pData);
        }
        Debug.LogWarning("-Player m_PlayerStatePitcherPitchTBL Data " + m_PlayerStatePitcherPitchTBL.Count + " Loaded!!");
        reader.Close();
        stream.Close();
        return true;
    }
    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }
    /// <summary>
    /// playerID is matched against the pitch rows' m_UID; on a miss pData is null.
    /// </summary>
    public bool FindFromTBL(uint playerID, out BPlayerStatePitcherPitch pData)
    {
        if (m_PlayerStatePitcherPitchTBL.TryGetValue(playerID, out pData))
        {
            return true;
        }
        else
        {
            return false;
        }
    }
};
