/*
 * Loads a table that maps a UID to one short value per BPLAYER_POSITION entry, read from a
 * comma-separated asset in the AssetBundle_TBL bundle. Each line gives the UID followed by the
 * position values in enum order. Initialize fills the dictionary and FindFromTBL reads from it.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class BPlayerPosition
{
    public uint m_UID= 0;       // 인덱스 번호
    /// <summary>
    /// Indexed by BPLAYER_POSITION and sized to eBPP_MAX; LoadData fills it from eBPP_CATCHER
    /// upward.
    /// </summary>
    public   short[]   m_Position =new short[ (int)BPLAYER_POSITION.eBPP_MAX];
};
public class BPlayerPositionTBL : ClassObject
{
    Dictionary<uint, BPlayerPosition>      m_PlayerPositionTBL;
    public   BPlayerPositionTBL()
    {
        m_PlayerPositionTBL = new Dictionary<uint, BPlayerPosition>();
     

    }
    ~BPlayerPositionTBL()
    {

    }
    public override int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_BPLAYER_POSITION_TBL;
    }

    bool LoadData( string tblName )
    {
        TextAsset asset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (asset == null)
        {
            Debug.LogError(" BPlayerPositionTBL LoadData Resource Error!!");
            return false;
        }
        MemoryStream stream = new MemoryStream(asset.bytes);
        StreamReader reader = new StreamReader(stream, System.Text.Encoding.UTF8);
        string line = null;

        while (!reader.EndOfStream)
        {
            line = reader.ReadLine();
            string[] words = line.Split(",".ToCharArray());  
            BPlayerPosition pData = new BPlayerPosition();
            int index = 0;

            pData.m_UID         = uint.Parse(words[index++]);

            // Reads one column per position in enum order, so each row must carry exactly as many
            // values as the loop visits, each within short range -32768 to 32767.
            for (BPLAYER_POSITION eIdx = BPLAYER_POSITION.eBPP_CATCHER; eIdx < BPLAYER_POSITION.eBPP_MAX; eIdx++)
            {
                pData.m_Position[(int)eIdx] = short.Parse(words[index++]);
            }


            // Duplicate UIDs throw from Add.
            m_PlayerPositionTBL.Add(pData.m_UID, pData);
        }
        Debug.LogWarning("-Player m_PlayerPosition Data " + m_PlayerPositionTBL.Count + " Loaded!!");
        reader.Close();
        stream.Close();
        return true;
    }
    public bool Initialize( string tblName )
    {
        return LoadData(tblName);
    }
    /// <summary>
    /// Returns false with pData null when the UID was not loaded.
    /// </summary>
    public bool FindFromTBL(uint playerID, out BPlayerPosition pData)
    {
        if (m_PlayerPositionTBL.TryGetValue(playerID, out pData))
        {
            return true;
        }
        else
        {
            return false;
        }
    }
};
