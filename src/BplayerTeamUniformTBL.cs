/*
 * Reads a comma-separated text table of team uniforms from the AssetBundle_TBL bundle into a
 * dictionary keyed by UID, and answers lookups by that key. Initialize runs the one-time load in
 * LoadData, and that load must succeed before FindFromTBL can find any row.
 */
using UnityEngine;
using System.IO;
using System;
using System.Collections.Generic;

public class BplayerTeamUniformTBL : ClassObject
{
    /// <summary>
    /// Dictionary.Add throws ArgumentException on a repeated UID, so each UID must appear only once
    /// in the file.
    /// </summary>
    private Dictionary<uint, BPlayerTeamUniform> m_PlayerTeamUniformTBL;

    public BplayerTeamUniformTBL()
	{
        m_PlayerTeamUniformTBL = new Dictionary<uint, BPlayerTeamUniform>();
	}

    ~BplayerTeamUniformTBL()
    {
    }

    public override int GetClassType()
    {
        return 12;
    }

	#region LoadData
    /// <summary>
    /// Returns false only when the asset is missing. A malformed row throws instead: too few
    /// columns, a non-numeric field where a number is parsed, or an empty line, whose single empty
    /// field fails uint.Parse.
    /// </summary>
    private bool LoadData(string tblName)
    {
        TextAsset tblData = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (tblData == null)
        {
            Debug.LogError(" BplayerTeamUniformTBL LoadData Resource Error!! : "  + tblName);
            return false;
        }

        MemoryStream stream = new MemoryStream(tblData.bytes);

        StreamReader stream_reader = new StreamReader(stream, System.Text.UTF8Encoding.UTF8);
        string buffer = null;

        while (!stream_reader.EndOfStream)
        {
            buffer = stream_reader.ReadLine();
            // The line is split on the comma character alone, so a Name or DugOut value that
            // contains a comma shifts every later column.
            string[] split_data = buffer.Split(","[0]);

            int Count = 0;

            BPlayerTeamUniform tbl = new BPlayerTeamUniform();
            tbl.m_UID = uint.Parse(split_data[Count++]);        // UID         
            tbl.m_Name = split_data[Count++];                   // Name     

            tbl.m_Year = ushort.Parse(split_data[Count++]);    // Year
            tbl.m_TeamUID = uint.Parse(split_data[Count++]);    // Ŕ©´Ď¸¶

            tbl.m_DugOut = split_data[Count++];                    // Ŕý°­

            // This reads one mesh column per TEAM_UNIFORM value from eTU_START up to, but not
            // including, eTU_MAX. Adding an enum member changes how many columns are consumed.
            for (TEAM_UNIFORM uniform = TEAM_UNIFORM.eTU_START; uniform < TEAM_UNIFORM.eTU_MAX; ++uniform)
            {
                tbl.m_Mesh[(int)uniform] = int.Parse(split_data[Count++]);
            }

            // The color column count follows PJ_COLOR in the same way, from ePC_NUMBER1 up to, but
            // not including, ePC_MAX.
            for (PJ_COLOR color = PJ_COLOR.ePC_NUMBER1; color < PJ_COLOR.ePC_MAX; ++color)
            {
                tbl.m_ColorID[(int)color] = uint.Parse(split_data[Count++]);  
            }

            // With, say, 3 uniform values and 2 colors, this reads column 10: columns 0 to 4 are
            // the fixed fields, 5 to 7 are the meshes and 8 and 9 are the colors.
            tbl.m_UniformPhoto = split_data[Count++];

            m_PlayerTeamUniformTBL.Add(tbl.m_UID, tbl);
        }

        Debug.LogWarning("-Player m_PlayerTeamUniformTBL Data " + m_PlayerTeamUniformTBL.Count.ToString() + " Loaded!!");

        stream_reader.Close();
        stream.Close();
        return true;
    }
	#endregion

	#region INITILAIZE
    public bool Initialize(string tblName)
    {
        if (!LoadData(tblName))
        {
            return false;
        }

        return true;
    }

	#endregion 

    /// <summary>
    /// The key is matched against each row's first column. On a miss, pData is left at its type's
    /// default and the method returns false.
    /// </summary>
    public bool FindFromTBL(uint playerID, out BPlayerTeamUniform pData)
    {
        if(m_PlayerTeamUniformTBL.TryGetValue(playerID, out pData)) // ID°ˇ Á¤·ÄµÇľîŔÖŔ¸ąÇ·Î~
        {
            return true;
        }

        return false;
    }
}
