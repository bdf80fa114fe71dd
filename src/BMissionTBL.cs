/*
 * Loads mission definitions from a comma-separated table whose first column tags each row. A row
 * is tagged either as one of five mission kinds or as a success condition. A kind row creates a
 * MissionInfo, registers it in the UID dictionary and appends its UID to the list for that kind. A
 * condition row attaches to the mission created most recently above it. After Initialize, callers
 * query one mission by UID or take one of the per-kind UID lists.
 */
using UnityEngine;
using System.IO;
using System;
using System.Collections.Generic;
using System.Text;

public class BMissionTBL : ClassObject
{
    /// <summary>
    /// Every mission of every kind, keyed by UID. The five lists below hold UIDs that also key this
    /// dictionary.
    /// </summary>
    private Dictionary<uint, MissionInfo> m_dicMissionDataList;

    /// <summary>
    /// Mission UIDs grouped by kind, in the order their rows appear in the file.
    /// </summary>
    private List<uint> m_SingleMissionList;
    private List<uint> m_CollectMissionList;
    private List<uint> m_DailyMissionList;
    private List<uint> m_AssignMissionList;
    private List<uint> m_LinkMissionList;

    public BMissionTBL()
    {
        m_dicMissionDataList = new Dictionary<uint, MissionInfo>();
        m_SingleMissionList = new List<uint>();
        m_CollectMissionList = new List<uint>();
        m_DailyMissionList = new List<uint>();
        m_AssignMissionList = new List<uint>();
        m_LinkMissionList = new List<uint>();
    }

    ~BMissionTBL()
    {
        m_dicMissionDataList = null;
        m_SingleMissionList = null;
        m_CollectMissionList = null;
        m_DailyMissionList = null;
        m_AssignMissionList = null;
        m_LinkMissionList = null;

    }

    public override int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_MISSION_TBL;
    }



    public bool Initialize(string tblName)
    {
        return LoadMissionData(tblName);
    }

    /// <summary>
    /// Returns null for an unknown ID.
    /// </summary>
    public MissionInfo GetMissionData(uint missionID) 
    {
        MissionInfo pInfo;
        if (m_dicMissionDataList.TryGetValue(missionID, out pInfo))
        {
            return m_dicMissionDataList[missionID];
        }
        return null;
    }
    /// <summary>
    /// These getters hand out the stored lists themselves, so a caller that changes one alters the
    /// table.
    /// </summary>
    public List<uint> GetSingleMissionList()
    {
        return m_SingleMissionList;
    }
    public List<uint> GetCollectMissionList()
    {
        return m_CollectMissionList;
    }
    public List<uint> GetDailyMissionList()
    {
        return m_DailyMissionList;
    }
    public List<uint> GetAssignMissionList()
    {
        return m_AssignMissionList;
    }
    public List<uint> GetLinkMissionList()
    {
        return m_LinkMissionList;
    }


    private bool LoadMissionData(string tblName)
    {
        object obj = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName);
        TextAsset ta = obj as TextAsset;
        if (ta == null)
        {
            Debug.LogError(" MissionTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream memStream = new MemoryStream(ta.bytes);

        StreamReader reader = new StreamReader(memStream, Encoding.UTF8);

        string szInputLine = null;

        // Remembers the UID of the last mission row, so the condition rows that follow can find
        // their owner. It starts at 0.
        UInt32 missionID = 0;

        while (!reader.EndOfStream)
        {
            szInputLine = reader.ReadLine();
            string[] tokens = szInputLine.Split(new char[] { ',' });

            int i = 0;

            // A row type outside the handled cases falls through the switch, and that row is
            // ignored.
            UInt32 ElementType = UInt32.Parse(tokens[i++]);

            switch ((MISSION_ELEMENT_STATE)ElementType)
            {
                // All five mission cases read the same five numbers in the order UID, name ID,
                // sub-name ID, description ID, reward ID. They differ only in the Type they set
                // and the list they append to.
                case MISSION_ELEMENT_STATE.MIS_SINGLE:
                    {
                        MissionInfo pInfo = new MissionInfo();
                        pInfo.Type = MISSION_TYPE.SINGLE;
                        pInfo.UID = UInt32.Parse(tokens[i++]);
                        missionID = pInfo.UID;
                        pInfo.NameID = UInt32.Parse(tokens[i++]);
                        pInfo.SubNameID = UInt32.Parse(tokens[i++]);
                        pInfo.DescID = UInt32.Parse(tokens[i++]);
                        pInfo.RewardID = UInt32.Parse(tokens[i++]);
                        pInfo.State = MISSION_STATE.ACCEPT;
                        m_SingleMissionList.Add(pInfo.UID);
                        // Add throws on a repeated UID, which stops the load at that row.
                        m_dicMissionDataList.Add(pInfo.UID, pInfo);
                    }
                    break;
                case MISSION_ELEMENT_STATE.MIS_COLLECT:
                    {
                        MissionInfo pInfo = new MissionInfo();
                        pInfo.Type = MISSION_TYPE.COLLECT;
                        pInfo.UID = UInt32.Parse(tokens[i++]);
                        missionID = pInfo.UID;
                        pInfo.NameID = UInt32.Parse(tokens[i++]);
                        pInfo.SubNameID = UInt32.Parse(tokens[i++]);
                        pInfo.DescID = UInt32.Parse(tokens[i++]);
                        pInfo.RewardID = UInt32.Parse(tokens[i++]);
                        pInfo.State = MISSION_STATE.ACCEPT;
                        m_CollectMissionList.Add(pInfo.UID);
                        m_dicMissionDataList.Add(pInfo.UID, pInfo);
                    }
                    break;
                case MISSION_ELEMENT_STATE.MIS_DAILY:
                    {
                        MissionInfo pInfo = new MissionInfo();
                        pInfo.Type = MISSION_TYPE.DAILY;
                        pInfo.UID = UInt32.Parse(tokens[i++]);
                        missionID = pInfo.UID;
                        pInfo.NameID = UInt32.Parse(tokens[i++]);
                        pInfo.SubNameID = UInt32.Parse(tokens[i++]);
                        pInfo.DescID = UInt32.Parse(tokens[i++]);
                        pInfo.RewardID = UInt32.Parse(tokens[i++]);
                        pInfo.State = MISSION_STATE.ACCEPT;
                        m_DailyMissionList.Add(pInfo.UID);
                        m_dicMissionDataList.Add(pInfo.UID, pInfo);
                    }
                    break;
                case MISSION_ELEMENT_STATE.MIS_ASSIGN:
                    {
                        MissionInfo pInfo = new MissionInfo();
                        pInfo.Type = MISSION_TYPE.ASSIGN;
                        pInfo.UID = UInt32.Parse(tokens[i++]);
                        missionID = pInfo.UID;
                        pInfo.NameID = UInt32.Parse(tokens[i++]);
                        pInfo.SubNameID = UInt32.Parse(tokens[i++]);
                        pInfo.DescID = UInt32.Parse(tokens[i++]);
                        pInfo.RewardID = UInt32.Parse(tokens[i++]);
                        pInfo.State = MISSION_STATE.ACCEPT;
                        m_AssignMissionList.Add(pInfo.UID);
                        m_dicMissionDataList.Add(pInfo.UID, pInfo);
                    }
                    break;
                case MISSION_ELEMENT_STATE.MIS_LINK:
                    {
                        MissionInfo pInfo = new MissionInfo();
                        pInfo.Type = MISSION_TYPE.LINK;
                        pInfo.UID = UInt32.Parse(tokens[i++]);
                        missionID = pInfo.UID;
                        pInfo.NameID = UInt32.Parse(tokens[i++]);
                        pInfo.SubNameID = UInt32.Parse(tokens[i++]);
                        pInfo.DescID = UInt32.Parse(tokens[i++]);
                        pInfo.RewardID = UInt32.Parse(tokens[i++]);
                        pInfo.State = MISSION_STATE.ACCEPT;
                        m_LinkMissionList.Add(pInfo.UID);
                        m_dicMissionDataList.Add(pInfo.UID, pInfo);
                    }
                    break;
                // A condition row carries four values: a name ID, a variable, a function and an
                // integer value. The integer is parsed as Int32 and may be negative.
                case MISSION_ELEMENT_STATE.MIS_CONDITION_SUCCESS:
                    {
                        MissionCondition pCondition = new MissionCondition();
                        pCondition.m_NameID = UInt32.Parse(tokens[i++]);
                        pCondition.m_eVariable = (MISSION_VARIABLES)(UInt32.Parse(tokens[i++]));
                        pCondition.m_eFunction = (MISSION_FUNCTIONS)(UInt32.Parse(tokens[i++]));
                        pCondition.m_iValue = Int32.Parse(tokens[i++]);

                        // Example: mission rows 100 and 200, each followed by two condition rows,
                        // give each mission two conditions. A condition row placed before any
                        // mission row looks up UID 0 and throws unless such a mission exists.
                        m_dicMissionDataList[missionID].AddSuccessConditioin(pCondition);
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
