/*
 * Defines missions as lists of numeric conditions and derives a progress rate from them. Each
 * condition compares an input against a target and keeps that input, so current values and
 * progress reflect the last ConditionFulFilled call. The packet queue struct pairs a protocol type
 * and two values with a send flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionCondition
{
    public MISSION_VARIABLES m_eVariable;
    public MISSION_FUNCTIONS m_eFunction;
    public uint              m_NameID;
    public int               m_iValue;

    public int               m_InputValue;

    public MissionCondition()
    {
    }

    /// <summary>
    /// Records the input even when the check fails; an unhandled function yields false.
    /// </summary>
    public bool ConditionFulFilled(int input_Value)
    {
        m_InputValue = input_Value;
        switch (m_eFunction)
        {
            case MISSION_FUNCTIONS.EQUALS:
                return input_Value == m_iValue;
            case MISSION_FUNCTIONS.GREATER_THAN:
                return input_Value > m_iValue;
            case MISSION_FUNCTIONS.LESS_THAN:
                return input_Value < m_iValue;
        }
        return false;
    }

    public int GetCurrentValue()
    {
        // Completion conditions report 1 for any positive input, otherwise 0.
        if (m_eVariable == MISSION_VARIABLES.IS_COMPLETE_MISSION)
        {
            if( m_InputValue > 0 )
                return 1;

            return 0;
        }

        return m_InputValue;
    }

    public int GetMaxValue()
    {
        if (m_eVariable == MISSION_VARIABLES.IS_COMPLETE_MISSION)
            return 1;

        // The maximum is the smallest passing input: GREATER_THAN 5 gives 6, LESS_THAN 5 gives 4.
        if (m_eFunction == MISSION_FUNCTIONS.EQUALS)
            return m_iValue;
        else if (m_eFunction == MISSION_FUNCTIONS.GREATER_THAN)
            return m_iValue + 1;
        return m_iValue - 1;
    }
}

public class MissionInfo
{
    public MISSION_TYPE Type;
    public uint UID;
    public uint NameID;
    public uint SubNameID;
    public uint DescID;
    public uint RewardID;
    public MISSION_STATE State;

    public List<MissionCondition> m_SuccessConditionList = new List<MissionCondition>();

    public MissionInfo()
    {
    }

    public void AddSuccessConditioin(MissionCondition AddCondition)
    {
        m_SuccessConditionList.Add(AddCondition);
    }

    /// <summary>
    /// Sums current and maximum values over all conditions: an EQUALS 10 condition last given 3
    /// plus a completed-mission condition gives 4 of 11, about 0.36. Values are not clamped, so
    /// inputs above a target can push the rate past 1. An empty list, or a maximum total of 0 or
    /// less, returns 0.
    /// </summary>
    public float GetProgressRate()
    {
        float fCurrent = 0;
        float fMax = 0;
        foreach (MissionCondition condition in m_SuccessConditionList)
        {
            fCurrent += condition.GetCurrentValue();
            fMax += condition.GetMaxValue();
        }

        if(fMax > 0)
            return fCurrent / fMax;
        return 0;
    }
}

public class MissionAssignInfo
{
    public MISSION_TYPE Type;
    public uint UID;
    public uint MissionID;
    public MISSION_STATE State;

    public List<MissionCondition> m_AssignConditionList = new List<MissionCondition>();

    public MissionAssignInfo()
    {
    }

    public void AddAssignConditioin(MissionCondition AddCondition)
    {
        m_AssignConditionList.Add(AddCondition);
    }
}

public struct SendMissionPacketQueue
{
    public bool send;
    public PROTOCAL_TYPE type;
    public int val1;
    public int val2;

    /// <summary>
    /// Marks the entry as sent; the other fields are left unchanged.
    /// </summary>
    public void SetSend()
    {
        send = true;
    }
}
