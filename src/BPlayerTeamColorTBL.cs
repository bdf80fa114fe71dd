/*
 * Loads named RGB colour entries from a comma-separated asset in the AssetBundle_TBL bundle into a
 * dictionary keyed by UID. Each line becomes one BPlayerTeamColor made of UID, name, red, green
 * and blue. Initialize runs the load and FindFromTBL returns an entry.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class BPlayerTeamColor
{
    public uint       m_UID = 0;       // 인덱스 번호       
    public  string     m_Name;
    /// <summary>
    /// The 1f defaults give white but apply only to entries made outside LoadData, which sets all
    /// three channels.
    /// </summary>
    public float m_RValue = 1f;
    public float m_GValue = 1f;
    public float m_BValue = 1f; 
};
public class BPlayerTeamColorTBL : ClassObject
{
    Dictionary<uint, BPlayerTeamColor>      m_PlayerTeamColorTBL;
    public   BPlayerTeamColorTBL()
    {
        m_PlayerTeamColorTBL = new Dictionary<uint, BPlayerTeamColor>();
     

    }
    ~BPlayerTeamColorTBL()
    {

    }
    public override int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_BPLAYER_TEAM_COLOR_TBL;
    }

    bool LoadData( string tblName )
    {
        TextAsset asset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (asset == null)
        {
            Debug.LogError(" BPlayerTeamColorTBL LoadData Resource Error!! : " + tblName);
            return false;
        }
        MemoryStream stream = new MemoryStream(asset.bytes);
        StreamReader reader = new StreamReader(stream, System.Text.Encoding.UTF8);
        string line = null;

        while (!reader.EndOfStream)
        {
            line = reader.ReadLine();
            string[] words = line.Split(",".ToCharArray());  
            BPlayerTeamColor pData = new BPlayerTeamColor();
            int index = 0;

            // A missing UID column or non-numeric text throws before any entry for this line is
            // added.
            pData.m_UID = uint.Parse(words[index++]);
            pData.m_Name = words[index++];
            // Parsed with the invariant culture, so "0.5" means 0.5 on any locale. The values are
            // not clamped, so whatever range the file uses is kept.
            pData.m_RValue = float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture);
            pData.m_GValue= float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture);
            pData.m_BValue = float.Parse(words[index++], System.Globalization.CultureInfo.InvariantCulture);
  
            // A repeated UID throws from Add.
            m_PlayerTeamColorTBL.Add(pData.m_UID, pData);
        }
        Debug.LogWarning("-Player m_PlayerTeamColorTBL Data " + m_PlayerTeamColorTBL.Count + " Loaded!!");
        reader.Close();
        stream.Close();
        return true;
    }
    public bool Initialize( string tblName )
    {
        return LoadData(tblName);
    }
    /// <summary>
    /// The key is the colour row's UID; pData is null on a miss.
    /// </summary>
    public bool FindFromTBL(uint playerID, out BPlayerTeamColor pData)
    {
        if (m_PlayerTeamColorTBL.TryGetValue(playerID, out pData))
        {
            return true;
        }
        else
        {
            return false;
        }
    }
};
