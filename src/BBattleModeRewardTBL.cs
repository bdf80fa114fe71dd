/*
 * Holds ten rank reward rows, each a Min–Max range with two item/value pairs, loaded from a
 * comma-separated text asset and read back by array index. LoadData fills Data[0] to Data[9] from
 * ten consecutive lines, and GetRankRewardData returns the row at a given index.
 */
using System.IO;
using System.Text;
using UnityEngine;

public class BBattleModeRewardTBL : ClassObject
{
    public struct RankRewardData{
        public int Min;
        public int Max;
        public int Item_1;
        public int Value_1;
        public int Item_2;
        public int Value_2;
    }

    /// <summary>
    /// Fixed at ten slots; a slot that is never filled keeps all zeros because RankRewardData is a
    /// struct.
    /// </summary>
    private RankRewardData[] Data = new RankRewardData[10];

    public BBattleModeRewardTBL()
    {
    }

    ~BBattleModeRewardTBL()
    {
    }

    public override int GetClassType() { return 51; }

    private bool LoadData(string tblName)
    {
        TextAsset textAsset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (textAsset == null)
        {
            Debug.LogError(" BBattleModeRewardTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream memoryStream = new MemoryStream(textAsset.bytes);
        StreamReader streamReader = new StreamReader(memoryStream, Encoding.UTF8);

        int _index = 0;
        string _data = null;
        while (!streamReader.EndOfStream)
        {
            // Reads lines in blocks of ten, always into Data[0] through Data[9], so a second block
            // of ten lines overwrites the first.
            for (int i = 0; i < 10; i++)
            {
                _data = streamReader.ReadLine();

                string[] values = _data.Split(',');
                Data[i].Min = int.Parse(values[_index++]);
                Data[i].Max = int.Parse(values[_index++]);
                Data[i].Item_1 = int.Parse(values[_index++]);
                Data[i].Value_1 = int.Parse(values[_index++]);
                Data[i].Item_2 = int.Parse(values[_index++]);
                Data[i].Value_2 = int.Parse(values[_index++]);
                // Resetting the column index makes every line read its own columns 0–5.
                _index = 0;
            }
        }
        Debug.LogWarning("-BBattleModeRewardTBL Data Loaded!!");

        streamReader.Close();
        memoryStream.Close();

        return true;
    }

    public bool Initialize(string tblName) { return LoadData(tblName); }

    /// <summary>
    /// Returns a copy of the struct, so changing the result does not alter the table; a range
    /// outside 0–9 throws IndexOutOfRangeException.
    /// </summary>
    public RankRewardData GetRankRewardData(int range)
    {
        return Data[range];
    }
}
