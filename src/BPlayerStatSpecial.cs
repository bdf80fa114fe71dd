/*
 * Loads per-UID special stats and condition odds from a comma-separated asset in the
 * AssetBundle_TBL bundle, then lets a record draw a random condition. LoadData turns the condition
 * percentages in each row into running totals. GetRandomCondition compares one roll in 0–99
 * against those totals, so the two must stay in step. Initialize must run before FindFromTBL can
 * return records.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class BPlayerStatSpecial
{
    public uint m_UID = 0;       // 인덱스 번호

    public short[] m_StatSpecial = new short[(int)BPLAYER_STATSPECIAL.eBPSS_KIND_MAX];                // 변화구 구종 -150~150
    public short[] m_StateCondition = new short[(int)BPLAYER_CONDITION_STATE.eBPCS_MAX];         // (누적) 상태 확률( 5개 이므로 누적 값으로 처리한다)

    //상태 확률을 구한다.
    public BPLAYER_CONDITION_STATE GetRandomCondition()
    {
        // Range with int arguments excludes the upper bound, so the roll is 0 to 99.
        int iRandom = UnityEngine.Random.Range(0, 100);

        // The first threshold above the roll wins. With stored totals WORST 10, BAD 30, NORMAL 70,
        // GOOD 90 and BEST 100, a roll of 35 passes WORST and BAD and returns NORMAL. If the
        // totals end below 100, higher rolls fall through to NORMAL.
        if (iRandom < m_StateCondition[(int)BPLAYER_CONDITION_STATE.eBPCS_WORST])
            return BPLAYER_CONDITION_STATE.eBPCS_WORST;
        else if (iRandom < m_StateCondition[(int)BPLAYER_CONDITION_STATE.eBPCS_BAD])
            return BPLAYER_CONDITION_STATE.eBPCS_BAD;
        else if (iRandom < m_StateCondition[(int)BPLAYER_CONDITION_STATE.eBPCS_NORMAL])
            return BPLAYER_CONDITION_STATE.eBPCS_NORMAL;
        else if (iRandom < m_StateCondition[(int)BPLAYER_CONDITION_STATE.eBPCS_GOOD])
            return BPLAYER_CONDITION_STATE.eBPCS_GOOD;
        else if (iRandom < m_StateCondition[(int)BPLAYER_CONDITION_STATE.eBPCS_BEST])
            return BPLAYER_CONDITION_STATE.eBPCS_BEST;
        else
            return BPLAYER_CONDITION_STATE.eBPCS_NORMAL;
    }
};

public class BPlayerStatSpecialTBL : ClassObject
{
    Dictionary<uint, BPlayerStatSpecial> m_PlayerStatSpecialTBL;
    public BPlayerStatSpecialTBL()
    {
        m_PlayerStatSpecialTBL = new Dictionary<uint, BPlayerStatSpecial>();


    }
    ~BPlayerStatSpecialTBL()
    {

    }
    public override int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_BPLAYER_STATSPECIAL_TBL;
    }

    /// <summary>
    /// Row layout is UID, eBPSS_KIND_MAX stat shorts, then eBPCS_MAX condition percentages.
    /// </summary>
    bool LoadData(string tblName)
    {
        TextAsset asset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (asset == null)
        {
            Debug.LogError(" BPlayerStatSpecialTBL LoadData Resource Error!!");
            return false;
        }
        MemoryStream stream = new MemoryStream(asset.bytes);
        StreamReader reader = new StreamReader(stream, System.Text.Encoding.UTF8);
        string line = null;

        while (!reader.EndOfStream)
        {
            line = reader.ReadLine();
            string[] words = line.Split(",".ToCharArray());
            BPlayerStatSpecial pData = new BPlayerStatSpecial();
            int index = 0;
            pData.m_UID = uint.Parse(words[index++]);
            // Reads one short per stat kind, from eBPSS_KIND1 to eBPSS_KIND_MAX - 1.
            for (BPLAYER_STATSPECIAL eIdx = BPLAYER_STATSPECIAL.eBPSS_KIND1; eIdx < BPLAYER_STATSPECIAL.eBPSS_KIND_MAX; eIdx++)
            {
                pData.m_StatSpecial[(int)eIdx] = short.Parse(words[index++]);
            }

            // 상태 확률을 누적해서 값 세팅한다.
            short fBefor = 0;
            // Columns 10,20,40,20,10 are stored as 10,30,70,90,100 in index order; each array slot
            // holds the sum of its own column and all earlier ones.
            for (int i = 0; i < (int)BPLAYER_CONDITION_STATE.eBPCS_MAX; i++)
            {
                fBefor += short.Parse(words[index++]);
                pData.m_StateCondition[i] = fBefor;
            }
           
            // A repeated UID throws from Add.
            m_PlayerStatSpecialTBL.Add(pData.m_UID, pData);
        }
        Debug.LogWarning("-Player m_PlayerStatSpecialTBL Data " + m_PlayerStatSpecialTBL.Count + " Loaded!!");
        reader.Close();
        stream.Close();
        return true;
    }
    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }
    /// <summary>
    /// Returns false with pData null when the UID is absent.
    /// </summary>
    public bool FindFromTBL(uint StatSpecialID, out BPlayerStatSpecial pData)
    {
        if (m_PlayerStatSpecialTBL.TryGetValue(StatSpecialID, out pData))
        {
            return true;
        }
        else
        {
            return false;
        }
    }
};
