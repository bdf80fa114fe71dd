/*
 * Loads battle mode point settings from a comma-separated text asset in the table asset bundle
 * into plain int fields and serves them through getters. Initialize must run first; until then, or
 * when the asset is missing, every getter returns 0. LoadData reads columns 5–10, 15 and 20–22 of
 * each line and ignores the rest, so the values kept are those of the last line in the file.
 */
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// 배틀모드 - 공통 포인트 TBL
/// </summary>
public class BBattleModeCommonTBL : ClassObject
{
    //	경기 결과별 포인트.
    public int eGBC_MATCH_WINPOINT_END_MATCH1_WIN;
    public int eGBC_MATCH_WINPOINT_END_MATCH2_WIN;
    public int eGBC_MATCH_WINPOINT_END_MATCH3_WIN;
    public int eGBC_MATCH_WINPOINT_END_MATCH4_WIN;
    public int eGBC_MATCH_WINPOINT_END_MATCH5_WIN;
    public int eGBC_MATCH_WINPOINT_END_MATCH1_DRAW;
    public int eGBC_MATCH_WINPOINT_END_MATCH1_LOSE;

    //	연승 / 복수 포인트.
    public int eGBC_SUCCESSIVE_REPEAT;
    public int eGBC_SUCCESSIVE_POINT;
    public int eGBC_REVENGE_POINT;

    public BBattleModeCommonTBL()
    {
    }

    ~BBattleModeCommonTBL()
    {
    }

    public override int GetClassType() { return 51; }

    /// <summary>
    /// Returns false only when the asset cannot be found; a short line or a non-numeric cell throws
    /// from the array indexing or int.Parse instead of returning false.
    /// </summary>
    private bool LoadData(string tblName)
    {
        TextAsset textAsset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (textAsset == null)
        {
            Debug.LogError(" BBattleModeCommonTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream memoryStream = new MemoryStream(textAsset.bytes);
        StreamReader streamReader = new StreamReader(memoryStream, Encoding.UTF8);

        string readData = null;
        while (!streamReader.EndOfStream)
        {
            readData = streamReader.ReadLine();

            // Every line assigns all ten fields, so a later line overwrites an earlier one: with
            // lines A then B, only B's values remain.
            string[] valueList = readData.Split(',');
            eGBC_MATCH_WINPOINT_END_MATCH1_WIN = int.Parse(valueList[5]);
            eGBC_MATCH_WINPOINT_END_MATCH2_WIN = int.Parse(valueList[6]);
            eGBC_MATCH_WINPOINT_END_MATCH3_WIN = int.Parse(valueList[7]);
            eGBC_MATCH_WINPOINT_END_MATCH4_WIN = int.Parse(valueList[8]);
            eGBC_MATCH_WINPOINT_END_MATCH5_WIN = int.Parse(valueList[9]);
            eGBC_MATCH_WINPOINT_END_MATCH1_DRAW = int.Parse(valueList[10]);
            eGBC_MATCH_WINPOINT_END_MATCH1_LOSE = int.Parse(valueList[15]);
            eGBC_SUCCESSIVE_REPEAT = int.Parse(valueList[20]);
            eGBC_SUCCESSIVE_POINT = int.Parse(valueList[21]);
            eGBC_REVENGE_POINT = int.Parse(valueList[22]);
        }
        Debug.LogWarning("-BBattleModeCommonTBL Data Loaded!!");

        streamReader.Close();
        memoryStream.Close();

        return true;
    }

    public bool Initialize(string tblName) { return LoadData(tblName); }

    public int GetDrawPoint() { return eGBC_MATCH_WINPOINT_END_MATCH1_DRAW; }

    public int GetLosePoint() { return eGBC_MATCH_WINPOINT_END_MATCH1_LOSE; }

    /// <summary>
    /// Maps a zero-based match index to its win point: 0 gives MATCH1_WIN, 2 gives MATCH3_WIN and 4
    /// gives MATCH5_WIN, while any value from 5 up returns 0.
    /// </summary>
    public int GetWinMatchPoint(uint MatchCount)
    {
        switch (MatchCount)
        {
            case 0: return eGBC_MATCH_WINPOINT_END_MATCH1_WIN;
            case 1: return eGBC_MATCH_WINPOINT_END_MATCH2_WIN;
            case 2: return eGBC_MATCH_WINPOINT_END_MATCH3_WIN;
            case 3: return eGBC_MATCH_WINPOINT_END_MATCH4_WIN;
            case 4: return eGBC_MATCH_WINPOINT_END_MATCH5_WIN;
        }

        return 0;
    }

    public int GetRepeatCount() { return eGBC_SUCCESSIVE_REPEAT; }

    public int GetRepeatPoint() { return eGBC_SUCCESSIVE_POINT; }

    public int GetRevengePoint() { return eGBC_REVENGE_POINT; }
}
