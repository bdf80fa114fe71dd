/*
 * Loads a comma-separated table of position names from the AssetBundle_TBL bundle into a
 * dictionary keyed by a byte UID. Each line becomes one BPlayerPositionId with three columns: UID,
 * Korean name, English name. Initialize performs the load and FindFromTBL serves lookups
 * afterwards.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class BPlayerPositionId
{
    public byte m_UID;         // 인덱스 번호
    public string m_KorPosition;
    public string m_EngPosition;
};
public class BPlayerPositionIdTBL : ClassObject
{
    /// <summary>
    /// Byte keys limit the table to 256 distinct positions, UIDs 0 to 255.
    /// </summary>
    Dictionary<byte, BPlayerPositionId> m_BPlayerPositionIdTBL;
    public BPlayerPositionIdTBL()
    {
        m_BPlayerPositionIdTBL = new Dictionary<byte, BPlayerPositionId>();
    }
    ~BPlayerPositionIdTBL()
    {

    }
    public override int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_BPLAYER_POSITION_ID_TBL;
    }

    bool LoadData(string tblName)
    {
        TextAsset asset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (asset == null)
        {
            Debug.LogError(" BPlayerPositionIdTBL LoadData Resource Error!! : " + tblName);
            return false;
        }
        MemoryStream stream = new MemoryStream(asset.bytes);
        StreamReader reader = new StreamReader(stream, System.Text.Encoding.UTF8);
        string line = null;

        while (!reader.EndOfStream)
        {
            line = reader.ReadLine();
            string[] words = line.Split(",".ToCharArray());
            BPlayerPositionId pData = new BPlayerPositionId();
            int index = 0;

            // byte.Parse throws on values outside 0–255 or on an empty first column, which aborts
            // the rest of the load.
            pData.m_UID = byte.Parse(words[index++]);
            pData.m_KorPosition = words[index++];
            // Extra columns past the third are ignored; fewer than three throws
            // IndexOutOfRangeException.
            pData.m_EngPosition = words[index++];

            // A repeated UID makes Add throw rather than replace the earlier row.
            m_BPlayerPositionIdTBL.Add(pData.m_UID, pData);
        }
        Debug.LogWarning("-Player m_BPlayerPositionIdTBL Data " + m_BPlayerPositionIdTBL.Count + " Loaded!!");
        reader.Close();
        stream.Close();
        return true;
    }
    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }
    /// <summary>
    /// pData is null when false is returned.
    /// </summary>
    public bool FindFromTBL(byte positionID, out BPlayerPositionId pData)
    {
        if (m_BPlayerPositionIdTBL.TryGetValue(positionID, out pData))
        {
            return true;
        }
        else
        {
            return false;
        }
    }
};
