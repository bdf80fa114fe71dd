/*
 * Builds mission-assign entries from a comma-separated table whose first column says what kind of
 * row it is. An assign row starts a new MissionAssignInfo. A condition row attaches a condition to
 * the assign row most recently read above it. The meaning of a row therefore depends on file
 * order. After Initialize, the entries can be fetched by ID or handed out as the whole dictionary.
 */
using UnityEngine;
using System.IO;
using System;
using System.Collections.Generic;
using System.Text;

public class BMissionAssignTBL : ClassObject
{
    private Dictionary<uint, MissionAssignInfo> m_dicMissionAssignDataList;
	
	public BMissionAssignTBL()
    {
        m_dicMissionAssignDataList = new Dictionary<uint, MissionAssignInfo>();
    }

    ~BMissionAssignTBL()
    {
        m_dicMissionAssignDataList = null;
    }

    public override int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_MISSION_ASSIGN_TBL;
    }

    public bool Initialize(string tblName)
	{
		return LoadMissionData( tblName );
    }

    /// <summary>
    /// Returns the stored dictionary itself, so a caller that modifies it alters the table.
    /// </summary>
    public Dictionary<uint, MissionAssignInfo> GetAllMissionAssignData()
    {
        return m_dicMissionAssignDataList;
    }

    /// <summary>
    /// Returns null for an unknown ID, so callers must check the result.
    /// </summary>
    public MissionAssignInfo GetMissionAssignData(UInt32 missionID) 
    {
        MissionAssignInfo pInfo;
        if (m_dicMissionAssignDataList.TryGetValue(missionID, out pInfo))
        {
            return m_dicMissionAssignDataList[missionID];
        }
        return null;
    }

    private bool LoadMissionData(string tblName)
    {
        object obj = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName);
        TextAsset ta = obj as TextAsset;
        if (ta == null)
        {
            Debug.LogError(" BMissionAssignTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream memStream = new MemoryStream(ta.bytes);

        StreamReader reader = new StreamReader(memStream, Encoding.UTF8);

        string szInputLine = null;

        // Carries the UID of the last assign row across loop iterations, so the condition rows
        // that follow it know their owner. It starts at 0.
        UInt32 missionID = 0;

        while (!reader.EndOfStream)
        {
            szInputLine = reader.ReadLine();
            string[] tokens = szInputLine.Split(new char[] { ',' });

            int i = 0;

            // A type value that matches neither case falls through the switch, and that row is
            // skipped.
            UInt32 ElementType = UInt32.Parse(tokens[i++]);

            switch ((MISSION_ELEMENT_STATE)ElementType)
            {
                case MISSION_ELEMENT_STATE.MIS_MISSION_ASSIGN:
                    {
                        MissionAssignInfo pInfo = new MissionAssignInfo();
                        pInfo.Type = MISSION_TYPE.ASSIGN;
                        // The first number after the type keys the dictionary, and the second is
                        // kept as MissionID. Every entry starts in the ACCEPT state.
                        pInfo.UID = UInt32.Parse(tokens[i++]);
                        missionID = pInfo.UID;
                        pInfo.MissionID = UInt32.Parse(tokens[i++]);
                        pInfo.State = MISSION_STATE.ACCEPT;
                        m_dicMissionAssignDataList.Add(pInfo.UID, pInfo);
                    }
                    break;
                // Example: an assign row with UID 10 followed by two condition rows leaves entry
                // 10 holding two conditions, in file order.
                case MISSION_ELEMENT_STATE.MIS_CONDITION_SUCCESS:
                    {
                        MissionCondition pCondition = new MissionCondition();
                        pCondition.m_eVariable = (MISSION_VARIABLES)(UInt32.Parse(tokens[i++]));
                        pCondition.m_eFunction = (MISSION_FUNCTIONS)(UInt32.Parse(tokens[i++]));
                        // Parsed as Int32, so the value may be negative, unlike the other columns.
                        pCondition.m_iValue = Int32.Parse(tokens[i++]);

                        // If a condition row comes before any assign row, missionID is still 0,
                        // and the indexer throws KeyNotFoundException unless an entry with UID 0
                        // exists.
                        m_dicMissionAssignDataList[missionID].AddAssignConditioin(pCondition);
                    }
                    break;
            }
        }

        Debug.LogWarning("-LoadMissionData " + tblName + " Loaded!!");

        reader.Close();
        memStream.Close();
        return true;
    }
}
