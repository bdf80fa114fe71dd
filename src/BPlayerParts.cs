/*
 * Reads a comma-separated text asset from the AssetBundle_TBL bundle and turns each line into one
 * BPlayerParts record, stored in a dictionary keyed by its UID. Initialize runs the load and
 * returns its success flag, and FindFromTBL answers lookups afterwards, so a lookup before a
 * successful load misses. Each row holds eleven scalar columns in the order the fields are
 * assigned. Then it holds one attack value and one defence value per ITEM_EQUIP slot, from
 * eIE_BODY up to eIE_MAX.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class BPlayerParts
{
    public uint     m_UID = 0;       // 인덱스 번호
    public  uint     m_BodyType = 0;
    public  string  m_MotionFileNmae;
    public  int     m_FormHit = 0;
    public int m_FormHit2 = 0;
    public  int     m_FormThrow = 0;
    public  int     m_FormDefence = 0;
    public  string     m_PartsNameTexture;
    public  byte   m_bShirtsStyle = 0;    // 상의 스타일
    public  byte   m_bPantsStyle = 0; // (0 긴바지, 1 반 바지)
    public byte m_bCapStyle = 0;
    //parts는 ITEM_EQUIP  인덱스와 동일하다.
    public int[] m_AtkEquip = new int[(int)ITEM_EQUIP.eIE_MAX];
    /// <summary>
    /// Indexed by ITEM_EQUIP like m_AtkEquip; its columns follow directly after the attack block in
    /// each row.
    /// </summary>
    public int[] m_defEquip = new int[(int)ITEM_EQUIP.eIE_MAX];
};
public class BPlayerPartsTBL : ClassObject
{
    /// <summary>
    /// Keyed by m_UID; stays empty until LoadData has run.
    /// </summary>
    Dictionary<uint, BPlayerParts>      m_PlayerPartsTBL;
    public   BPlayerPartsTBL()
    {
        m_PlayerPartsTBL = new Dictionary<uint, BPlayerParts>();
     

    }
    ~BPlayerPartsTBL()
    {

    }
    public override int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_BPLAYER_PARTS_TBL;
    }

    /// <summary>
    /// Returns false only when the asset cannot be loaded as a TextAsset. A short row, an
    /// unparsable number or a repeated UID throws instead, so rows are never silently skipped or
    /// overwritten.
    /// </summary>
    bool LoadData( string tblName )
    {
        TextAsset asset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (asset == null)
        {
            Debug.LogError(" BPlayerPartsTBL LoadData Resource Error!!");
            return false;
        }
        MemoryStream stream = new MemoryStream(asset.bytes);
        StreamReader reader = new StreamReader(stream, System.Text.Encoding.UTF8);
        string line = null;

        while (!reader.EndOfStream)
        {
            line = reader.ReadLine();
            // Splitting on bare commas means no column, including the texture and motion names,
            // can contain a comma.
            string[] words = line.Split(",".ToCharArray());  
            BPlayerParts pData = new BPlayerParts();
            int index = 0;

            pData.m_UID         = uint.Parse(words[index++]);
            pData.m_BodyType  = uint.Parse(words[index++]);
            pData.m_MotionFileNmae = words[index++];
            pData.m_FormHit = int.Parse(words[index++]);
            pData.m_FormHit2 = int.Parse(words[index++]);
            pData.m_FormThrow = int.Parse(words[index++]);
            pData.m_FormDefence = int.Parse(words[index++]);
            pData.m_PartsNameTexture = words[index++];
            pData.m_bShirtsStyle = byte.Parse(words[index++]);
            pData.m_bPantsStyle = byte.Parse(words[index++]);
            pData.m_bCapStyle = byte.Parse(words[index++]);
            // Consumes one column per slot from eIE_BODY to eIE_MAX - 1; changing the enum changes
            // how many columns every row must have.
            for (ITEM_EQUIP eIdx = ITEM_EQUIP.eIE_BODY; eIdx < ITEM_EQUIP.eIE_MAX; eIdx++)
                  pData.m_AtkEquip[(int)eIdx] = int.Parse(words[index++]);

            for (ITEM_EQUIP eIdx = ITEM_EQUIP.eIE_BODY; eIdx < ITEM_EQUIP.eIE_MAX; eIdx++)
                   pData.m_defEquip[(int)eIdx] = int.Parse(words[index++]);
     

             m_PlayerPartsTBL.Add(pData.m_UID, pData);
        }
        Debug.LogWarning("-Player m_PlayerPartsTBL Data " + m_PlayerPartsTBL.Count + " Loaded!!");
        reader.Close();
        stream.Close();
        return true;
    }
    public bool Initialize( string tblName )
    {
        return LoadData(tblName);
    }
    /// <summary>
    /// On a miss TryGetValue leaves pData null and false is returned.
    /// </summary>
    public bool FindFromTBL(uint playerID, out BPlayerParts pData)
    {
        if (m_PlayerPartsTBL.TryGetValue(playerID, out pData))
        {
            return true;
        }
        else
        {
            return false;
        }
    }
};
