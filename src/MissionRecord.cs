/*
 * Keeps five integer counter tables, indexed by casting a mission enum to int. Four tables share
 * MISSION_RECORD_TYPE and have 36 slots: collect, single, emblem and daily. The fifth uses
 * MISSION_SYSTEM_RECORD_TYPE and has 34 slots. AddMissionRecord bumps the same slot in all four
 * shared tables together. The reset methods clear one slot, or the whole daily or system table,
 * without touching the others.
 */
using UnityEngine;

public class MissionRecord {
	/// <summary>
	/// The sizes are fixed, so an enum value that casts to 36 or more (34 or more for the system
	/// table) throws IndexOutOfRangeException.
	/// </summary>
	int [] m_CollectRecordList = new int[36];
	int [] m_SingleRecordList = new int[36];
	int [] m_EmblemSingleRecordList = new int[36];
	int [] m_DailyRecordList = new int[36];
	int [] m_SystemRecordList = new int[34];

	/// <summary>
	/// New C# arrays already start at zero, so this only has an effect when an instance is reused.
	/// </summary>
	public void Init()
	{
		for(int i = 0; i < 36; i++)
		{
			m_CollectRecordList[i] = 0;
			m_SingleRecordList[i] = 0;
			m_EmblemSingleRecordList[i] = 0;
			m_DailyRecordList[i] = 0;
		}
		for(int i = 0; i < 34; i++)
		{
			m_SystemRecordList[i] = 0;
		}
	}

	public void SetCollectRecord(MISSION_RECORD_TYPE type, int value)
	{
		m_CollectRecordList[(int)type] = value;
	}
	public void SetSingleRecord(MISSION_RECORD_TYPE type, int value)
	{
		m_SingleRecordList[(int)type] = value;
	}
	/// <summary>
	/// Stores the given value as the emblem counter for this type.
	/// </summary>
	public void SetEmblemSingleRecord(MISSION_RECORD_TYPE type, int value)
	{
		m_EmblemSingleRecordList[(int)type] = value;
	}
	public void SetDailyRecord(MISSION_RECORD_TYPE type, int value)
	{
		m_DailyRecordList[(int)type] = value;
	}
	public void SetSystemRecord(MISSION_SYSTEM_RECORD_TYPE type, int value)
	{
		m_SystemRecordList[(int)type] = value;
	}

	public void ResetCollectRecord(MISSION_RECORD_TYPE type)
	{
		m_CollectRecordList[(int)type] = 0;
	}
	public void ResetSingleRecord(MISSION_RECORD_TYPE type)
	{
		m_SingleRecordList[(int)type] = 0;
	}
	public void ResetEmblemSingleRecord(MISSION_RECORD_TYPE type)
	{
		m_EmblemSingleRecordList[(int)type] = 0;
	}
	/// <summary>
	/// Clears only the daily table; the collect, single and emblem totals keep their values.
	/// </summary>
	public void ResetDailyRecordAll()
	{
		for(int i = 0; i < 36; i++)
		{
			m_DailyRecordList[i] = 0;
		}
	}
	public void ResetSystemRecordAll()
	{
		for(int i = 0; i < 34; i++)
		{
			m_SystemRecordList[i] = 0;
		}
	}

	public int GetSingleRecord(MISSION_RECORD_TYPE type)
	{
		return m_SingleRecordList[(int)type];
	}
	public int GetEmblemSingleRecord(MISSION_RECORD_TYPE type)
	{
		return m_EmblemSingleRecordList[(int)type];
	}
	public int GetCollectRecord(MISSION_RECORD_TYPE type)
	{
		return m_CollectRecordList[(int)type];
	}
	public int GetDailyRecord(MISSION_RECORD_TYPE type)
	{
		return m_DailyRecordList[(int)type];
	}
	public int GetSystemRecord(MISSION_SYSTEM_RECORD_TYPE type)
	{
		return m_SystemRecordList[(int)type];
	}

	/// <summary>
	/// One event increments all four tables. For example, a collect count of 5 and a daily count of
	/// 2 become 6 and 3. The system table is untouched.
	/// </summary>
	public void AddMissionRecord(MISSION_RECORD_TYPE type)
	{
		m_CollectRecordList[(int)type]++;
		m_SingleRecordList[(int)type]++;
		m_EmblemSingleRecordList[(int)type]++;
		m_DailyRecordList[(int)type]++;
	}
	/// <summary>
	/// This overload writes value over the system slot rather than adding to it, which is the same
	/// effect as SetSystemRecord.
	/// </summary>
	public void AddMissionRecord(MISSION_SYSTEM_RECORD_TYPE type, int value)
	{
		m_SystemRecordList[(int)type] = value;
	}
	
	public MissionRecord()
	{

	}

}
