/*
 * Tracks the player's mission progress. Gameplay and menu events raise counters in a
 * MissionRecord, and after each change the active missions and mission assignments are checked
 * against their condition lists through GetConditioinFunc. When a mission's conditions are all
 * met, it is marked complete locally and a completion request is queued. When an assignment's
 * conditions are met, a request to obtain its mission is queued instead. Update runs every frame:
 * it sends one queued request at a time, waits for OnReceivePacket to reopen the send gate, and
 * paces the reward and assignment popups. Initialize and the Set*MissionData calls must run before
 * the Load* methods, because loading filters against the complete and accept lists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class MissionManager 
{


	/// <summary>
	/// Gate for Update. Nothing in Update runs until SetMissionDataLoad(true) has been called, so
	/// popups and queued requests wait until the server's mission lists are in place.
	/// </summary>
	bool m_bIsMissionDataLoad = false;
	/// <summary>
	/// While true, gameplay record calls are dropped, so automatic play does not advance missions.
	/// The one exception is AddMissionRecord called with bSkip set.
	/// </summary>
	bool m_bIsAutoPlay = false;
	/// <summary>
	/// Missions being evaluated, keyed by mission UID. The completion checks and the server replies
	/// both look missions up here. Dictionary.Add throws on a UID that is already present, so a
	/// second load needs ResetMissionData first.
	/// </summary>
	Dictionary<uint , MissionInfo> m_dicProgressMissionList = new Dictionary<uint, MissionInfo>() ;
	/// <summary>
	/// Assignment entries keyed by the assign table key, not by mission ID. Each entry names the
	/// mission it hands out through MissionID, and replies to obtain requests are matched on this
	/// key.
	/// </summary>
	Dictionary<uint , MissionAssignInfo> m_dicMissionAssignList = new Dictionary<uint, MissionAssignInfo>() ;
	//Queue List
	Queue<MissionInfo> m_SuccessedMissionList = new Queue<MissionInfo>();
	/// <summary>
	/// Missions handed out by the server that wait for Update to show the assign popup. They are
	/// shown one at a time, and only while no success popup is timing.
	/// </summary>
	Queue<MissionInfo> m_AssignedMissionList = new Queue<MissionInfo>();

	/// <summary>
	/// Outgoing COMPLETE and OBTAIN requests. An entry stays here after it is sent, until the
	/// matching reply deletes it, and that is what stops a second request for the same key from
	/// being queued. Entries are matched by protocol type plus val2.
	/// </summary>
	List<SendMissionPacketQueue> m_SendMissionPacketList = new List<SendMissionPacketQueue>();
	//내 완료된 List
	List<uint> m_CompleteMissionLIst = new List<uint>() ;
	//진행중 List
	List<uint> m_AcceptMissionList = new List<uint>() ;
	//할당된 List
	List<uint> m_AssignMissioinList = new List<uint>() ;

	/// <summary>
	/// Network reader and writer set through _SetNetManager. Every send and every OnReceivePacket
	/// call uses it, so it must be set before Update starts sending.
	/// </summary>
	s_NetManager NETMANAGER ;

	/// <summary>
	/// Counters created by Initialize or replaced by SetMyMissionRecordData. Nearly every record
	/// call and condition check dereferences it, so one of those two must run first.
	/// </summary>
	MissionRecord m_MyMissionRecord ;

	/// <summary>
	/// Seconds left before the success popup moves on. It is set to 2.5 for each popup and counted
	/// down in Update; zero or below means no popup is timing.
	/// </summary>
	float m_SuccessDlgOpenStart = 0;
	/// <summary>
	/// Progress of mission 2000242: 0 until seen, 1 once it is accepted or its assign popup opens,
	/// 2 once it is completed. Every assignment of 1 is guarded, so 2 is never lowered.
	/// ResetMissionData leaves this value alone.
	/// </summary>
	int m_SPMissionState = 0;
	/// <summary>
	/// A reply gate for the send queue rather than a running timer. SendMissionPacket sets it to 1,
	/// Update sends only while it is 0 or below, and DeleteMissionPacket sets it back to 0 when a
	/// reply removes a queued entry.
	/// </summary>
	float m_ReSendTime = 0;

	/// <summary>
	/// Does no setup; Initialize creates the record object.
	/// </summary>
	public MissionManager()
	{

	}
	/// <summary>
	/// Creates a fresh MissionRecord and always returns true. A record passed earlier to
	/// SetMyMissionRecordData is replaced by this one.
	/// </summary>
	public bool Initialize()
	{
		m_MyMissionRecord = new MissionRecord();
		m_MyMissionRecord.Init();
	
		return true;
	}

	/// <summary>
	/// Empties both mission dictionaries and the complete, accept and assign ID lists. The popup
	/// queues, the send queue, the record counters and m_SPMissionState are left untouched. Call it
	/// before reloading so the Load methods do not add duplicate keys.
	/// </summary>
	public void ResetMissionData()
	{
		m_dicProgressMissionList.Clear();
		m_dicMissionAssignList.Clear();
		//내 완료된 List
		m_CompleteMissionLIst.Clear();
		//진행중 List
		m_AcceptMissionList.Clear();
		//할당된 List
		m_AssignMissioinList.Clear();
	}

	/// <summary>
	/// Reinitialises the counters of the current record object and saves them at once, so a restart
	/// does not bring the old values back.
	/// </summary>
	public void ResetMissionRecordData()
	{
		// Reuses the existing object instead of allocating, so any caller that still holds the
		// result of GetMissionRecordData sees the cleared values.
		m_MyMissionRecord.Init();
		GlobalData.GetLevelManager().m_GameDataStorage.WriteMyMissionRecordData();
	}

	public bool IsMissionDataLoad()
	{
		return m_bIsMissionDataLoad;
	}
	/// <summary>
	/// Must be set to true after the lists are loaded; until then Update returns at its first
	/// check.
	/// </summary>
	public void SetMissionDataLoad(bool bLoad)
	{
		m_bIsMissionDataLoad = bLoad;
	}

	/// <summary>
	/// Must be called before any request is sent or any reply is handled, since both go through
	/// this object without a null check.
	/// </summary>
	public void _SetNetManager(s_NetManager net)
	{
		NETMANAGER = net;
	}

	public void SetAutoPlay(bool bAuto)
	{
		m_bIsAutoPlay = bAuto;
	}
	/// <summary>
	/// Returns 0, 1 or 2, with the meanings given at the field.
	/// </summary>
	public int GetSPMissionState()
	{
		return m_SPMissionState;
	}

	//미션 수행 Record 업데이트.
	public void AddMissionRecord_Test(MISSION_RECORD_TYPE type, int count = 1)
	{
		// Adds count records of one type. A count of 0 or less adds nothing, yet the record is
		// still saved and missions are still evaluated.
		for (int i = 0; i < count; i++)
		{
			m_MyMissionRecord.AddMissionRecord(type);
		}

		// Saves before evaluating, so the counters are stored even if an evaluation call fails.
		GlobalData.GetLevelManager().m_GameDataStorage.WriteMyMissionRecordData();

		//기존 성취사항 완료 여부 검사
		if (UpdateMission() == false)
		{
			//할당된 성취사항 완료 여부 검사.
			UpdateMissionAssign();
		}

	}

	/// <summary>
	/// Adds one record for each enum value from 0 through 35 and saves. Unlike the other record
	/// paths it does not evaluate missions, so any completions are found on the next evaluation.
	/// </summary>
	public void AddMissionRecord_Test2()
	{
		for (int i = 0; i < 36; i++)
			m_MyMissionRecord.AddMissionRecord( (MISSION_RECORD_TYPE)i);

		GlobalData.GetLevelManager().m_GameDataStorage.WriteMyMissionRecordData();
	}
	
	/// <summary>
	/// Converts a per-player stat event into a mission record type and records it. Events during
	/// autoplay are dropped. Events are also dropped during a league game whose match UID at index
	/// 1 is 0, or an exercise game whose match UID at index 0 is 0.
	/// </summary>
	public void AddMissionRecord( PLAYERCARD_RECORD type)
	{
		if (m_bIsAutoPlay)
			return;

		// Both checks run independently, so if both game kinds report playing, both match UIDs
		// must be nonzero for the event to count.
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_LocalGameData.IsLeagueGamePlaing())
		{
			if (GlobalData.GetLevelManager().m_GameDataStorage.m_LocalGameData.m_MatchInfo[1].nMatchUID == 0)
			{
				return;
			}
		}
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_LocalGameData.IsExerciseGamePlaing())
		{
			if (GlobalData.GetLevelManager().m_GameDataStorage.m_LocalGameData.m_MatchInfo[0].nMatchUID == 0)
			{
				return;
			}
		}
		
		// Types not listed in the switch keep NONE, which the check further down treats as nothing
		// to record.
		MISSION_RECORD_TYPE missiontype = MISSION_RECORD_TYPE.NONE;

		switch( type )
		{
		case PLAYERCARD_RECORD.HIT1:
			missiontype = MISSION_RECORD_TYPE.B_HIT1;
			break;
		case PLAYERCARD_RECORD.HIT2:
			missiontype = MISSION_RECORD_TYPE.B_HIT2;
			break;
		case PLAYERCARD_RECORD.HIT3:
			missiontype = MISSION_RECORD_TYPE.B_HIT3;
			break;
		case PLAYERCARD_RECORD.HOMERUN:
			missiontype = MISSION_RECORD_TYPE.B_HOMERUN;
			break;
		case PLAYERCARD_RECORD.BALLS:
			missiontype = MISSION_RECORD_TYPE.B_BALLS;
			break;
		case PLAYERCARD_RECORD.STEAL_SUCCESS:
			missiontype = MISSION_RECORD_TYPE.B_STEAL_SUCCESS;
			break;
		case PLAYERCARD_RECORD.SACRIFICE_HIT:
			missiontype = MISSION_RECORD_TYPE.B_SACRIFICE_HIT;
			break;
		case PLAYERCARD_RECORD.SACRIFICE_FLY:
			missiontype = MISSION_RECORD_TYPE.B_SACRIFICE_FLY;
			break;
		//piching
		case PLAYERCARD_RECORD.P_STRIKEOUTS:
			missiontype = MISSION_RECORD_TYPE.P_STRIKEOUTS;
			break;
		case PLAYERCARD_RECORD.P_RUNS:
			missiontype = MISSION_RECORD_TYPE.P_RUNS;
			break;
		case PLAYERCARD_RECORD.QS:
			missiontype = MISSION_RECORD_TYPE.P_QS;
			break;
		case PLAYERCARD_RECORD.SAVE:
			missiontype = MISSION_RECORD_TYPE.P_SAVE;
			break;
		case PLAYERCARD_RECORD.CG:
			missiontype = MISSION_RECORD_TYPE.P_CG;
			break;
		case PLAYERCARD_RECORD.SHO:
			missiontype = MISSION_RECORD_TYPE.P_SHO;
			break;
		case PLAYERCARD_RECORD.B_CYCLINGHIT:
			missiontype = MISSION_RECORD_TYPE.B_CYCLINGHIT;
			break;
		case PLAYERCARD_RECORD.B_3030CLUB:
			missiontype = MISSION_RECORD_TYPE.B_3030CLUB;
			break;
		}

		// After saving, UpdateMission runs first, and UpdateMissionAssign runs only if no mission
		// completed. One event therefore queues at most one new request; the rest are found on
		// later evaluations or in the reply handler.
		if( missiontype != MISSION_RECORD_TYPE.NONE )
		{
			m_MyMissionRecord.AddMissionRecord( missiontype );

			GlobalData.GetLevelManager().m_GameDataStorage.WriteMyMissionRecordData();

			//기존 성취사항 완료 여부 검사
			if (UpdateMission() == false)
			{
				//할당된 성취사항 완료 여부 검사.
				UpdateMissionAssign();
			}
		}
	}

	/// <summary>
	/// Records a mission event directly. bSkip lets a caller record even while autoplay is on.
	/// </summary>
	public void AddMissionRecord(MISSION_RECORD_TYPE type, bool bSkip = false)
	{
		if (m_bIsAutoPlay && bSkip == false)
			return;

		switch(type)
		{
				//piching
			case MISSION_RECORD_TYPE.P_CG:
			case MISSION_RECORD_TYPE.P_SHO:
			case MISSION_RECORD_TYPE.P_SAVE:
			case MISSION_RECORD_TYPE.P_QS:
			case MISSION_RECORD_TYPE.P_PERFECTGAME:
			case MISSION_RECORD_TYPE.P_NOHITNORUN:
				//season
			case MISSION_RECORD_TYPE.M_SWEEP:
				// Only the pitching results and M_SWEEP go through this match UID check. The index
				// is chosen by the global league flag: index 1 for league mode, index 0 otherwise.
				// The game-in-progress check then decides whether the UID matters. Every other
				// type is recorded without this check.
				if (GlobalData.g_bLeagueMode)
				{
					if (GlobalData.GetLevelManager().m_GameDataStorage.m_LocalGameData.IsLeagueGamePlaing())
					{
						// Logs the UID that decides whether the event is dropped.
						Debug.Log("league matchInfo : " + GlobalData.GetLevelManager().m_GameDataStorage.m_LocalGameData.m_MatchInfo[1].nMatchUID);
						if (GlobalData.GetLevelManager().m_GameDataStorage.m_LocalGameData.m_MatchInfo[1].nMatchUID == 0)
						{
							return;
						}
					}
				}
				else
				{
					if (GlobalData.GetLevelManager().m_GameDataStorage.m_LocalGameData.IsExerciseGamePlaing())
					{
						Debug.Log("exer matchInfo : " + GlobalData.GetLevelManager().m_GameDataStorage.m_LocalGameData.m_MatchInfo[0].nMatchUID);
						if (GlobalData.GetLevelManager().m_GameDataStorage.m_LocalGameData.m_MatchInfo[0].nMatchUID == 0)
						{
							return;
						}
					}
				}

				// Leaves the switch, so types that pass the check go on to the common recording
				// below, just as unlisted types do.
				break ;
		}
		// Records, saves, then evaluates, in the same order as the stat-event overload.
		m_MyMissionRecord.AddMissionRecord(type);		
		GlobalData.GetLevelManager().m_GameDataStorage.WriteMyMissionRecordData();
		
		//기존 성취사항 완료 여부 검사
		if (UpdateMission() == false)
		{
			//할당된 성취사항 완료 여부 검사.
			UpdateMissionAssign();
		}
	}

	/// <summary>
	/// Adds a value to a system record without saving it to storage. With complateCheck false the
	/// value is recorded silently, and a later record call or reply does the evaluation.
	/// </summary>
	public void AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE type, int value, bool complateCheck = true)
	{
		m_MyMissionRecord.AddMissionRecord(type, value);

		//기존 성취사항 완료 여부 검사
		if (complateCheck && (UpdateMission() == false))
		{
			//할당된 성취사항 완료 여부 검사.
			UpdateMissionAssign();
		}

	}

	/// <summary>
	/// Clears the collect counter for one type and saves. Missions are not re-evaluated here.
	/// </summary>
	public void ResetMissionRecord(MISSION_RECORD_TYPE type)
	{
		m_MyMissionRecord.ResetCollectRecord( type );
		GlobalData.GetLevelManager().m_GameDataStorage.WriteMyMissionRecordData();
	}

	/// <summary>
	/// Replaces the counter object. Later record calls and condition checks read the new one.
	/// Nothing is saved here.
	/// </summary>
	public void SetMyMissionRecordData(MissionRecord missiondata)
	{
		m_MyMissionRecord = missiondata;
	}

	/// <summary>
	/// Clears every daily counter and saves. Any TODAY_ condition now reads the cleared values on
	/// its next check.
	/// </summary>
	public void ResetDailyMissionRecordAll()
	{
		m_MyMissionRecord.ResetDailyRecordAll();
		GlobalData.GetLevelManager().m_GameDataStorage.WriteMyMissionRecordData();
	}

	public MissionRecord GetMissionRecordData()
	{
		return m_MyMissionRecord;
	}

	/// <summary>
	/// Appends completed IDs as given, duplicates included. Seeing 2000242 sets m_SPMissionState to
	/// 2. Must run before LoadProgressMissionList and LoadMissionAssignList, which skip completed
	/// IDs.
	/// </summary>
	public void SetCompleteMissionData( uint[] missionData )
	{
		for(int i = 0 ; i < missionData.Length ; i++)
		{
			m_CompleteMissionLIst.Add(missionData[i]);
			if( missionData[i] == 2000242 )
			{
				m_SPMissionState = 2;
			}
		}
	}

	/// <summary>
	/// Appends one completed ID without touching m_SPMissionState.
	/// </summary>
	public void SetCompleteMission( uint mission )
	{
		m_CompleteMissionLIst.Add(mission);
	}

	/// <summary>
	/// Appends accepted IDs. 2000242 raises the state to 1 unless it is already 2. Used both for
	/// the initial load and for the daily missions the server sends.
	/// </summary>
	public void SetAcceptMissionData(uint[] missionData)
	{
		for(int i = 0 ; i < missionData.Length ; i++)
		{
			m_AcceptMissionList.Add(missionData[i]);
			if( missionData[i] == 2000242 && m_SPMissionState != 2)
			{
				m_SPMissionState = 1;
			}
		}
	}
	
	/// <summary>
	/// Appends the assigned mission IDs as given, duplicates included.
	/// </summary>
	public void SetAssignMissionData(uint[] missionData)
	{
		for(int i = 0 ; i < missionData.Length ; i++)
		{
			m_AssignMissioinList.Add(missionData[i]);
		}
	}

	/// <summary>
	/// Linear search over the completed IDs. It runs once per table entry during loading and before
	/// each completion request.
	/// </summary>
	bool IsCompleteMission(uint missionID)
	{
		for( int i = 0 ; i < m_CompleteMissionLIst.Count ; i++ )
		{
			if(m_CompleteMissionLIst[i] == missionID)
				return true;
		}

		return false;
	}

	/// <summary>
	/// Linear search over the accepted IDs. Used to filter loading and to stop obtain requests for
	/// missions the player already has.
	/// </summary>
	bool IsAcceptMission(uint missionID)
	{
		for( int i = 0 ; i < m_AcceptMissionList.Count ; i++ )
		{
			if(m_AcceptMissionList[i] == missionID)
				return true;
		}

		return false;
	}
	/// <summary>
	/// Matches on protocol type and val2, the key each Send* method stores there: the mission UID
	/// for completions, the assign ID for obtains. Sent and unsent entries both count as pending.
	/// </summary>
	bool IsSendingPacket(PROTOCAL_TYPE type, int val2)
	{
		foreach( SendMissionPacketQueue SMP in m_SendMissionPacketList )
		{
			if( SMP.type == type && SMP.val2 == val2 )
				return true;
		}

		return false;
	}

	/// <summary>
	/// Removes the first matching entry and reopens the send gate by setting m_ReSendTime to 0. The
	/// break right after Remove stops the foreach before it steps over the changed list. If nothing
	/// matches, the gate stays as it is.
	/// </summary>
	void DeleteMissionPacket(PROTOCAL_TYPE type, int val2)
	{
		foreach( SendMissionPacketQueue SMP in m_SendMissionPacketList )
		{
			if( SMP.type == type && SMP.val2 == val2 )
			{
				m_SendMissionPacketList.Remove(SMP);
				m_ReSendTime = 0;
				break;
			}
		}
	}

	/// <summary>
	/// Adds a mission from the table to the progress dictionary, unless it is already completed.
	/// Returns null when it is completed or not in the table. The UID must not already be in the
	/// dictionary, because Dictionary.Add throws on a duplicate.
	/// </summary>
	MissionInfo AddProgressMission(uint missionID)
	{
		if( IsCompleteMission(missionID) )
			return null;

		BMissionTBL MissionTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_MISSION_TBL) as BMissionTBL ;
		MissionInfo mission = MissionTable.GetMissionData(missionID);
	
		if( mission != null )
		{
			m_dicProgressMissionList.Add(mission.UID, mission);
			return mission;
		}

		return null;
	}

	/// <summary>
	/// Returns null for a UID that is not being tracked.
	/// </summary>
	public MissionInfo GetProgressMissionInfo(uint missionID)
	{
		MissionInfo mission;
		if (m_dicProgressMissionList.TryGetValue(missionID, out mission))
		{
			return m_dicProgressMissionList[missionID];
		}
		return null;
	}
	/// <summary>
	/// Returns the live list rather than a copy, so a caller's changes also change what
	/// IsAcceptMission reports.
	/// </summary>
	public List<uint> GetAcceptedMissionList()
	{
		return m_AcceptMissionList;
	}

	/// <summary>
	/// Builds the progress dictionary from the mission table, one category at a time. Single
	/// missions are added even when completed, matching the reply handler, which rearms single
	/// missions instead of retiring them. Collect missions need only to be not yet completed. Link,
	/// assign and daily missions must also already be accepted.
	/// </summary>
	public void LoadProgressMissionList()
	{
		BMissionTBL MissionTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_MISSION_TBL) as BMissionTBL ;

		//single
		List<uint> SingleMissionLst = MissionTable.GetSingleMissionList();

		// No completion or acceptance check here, so every single mission in the table is always
		// tracked.
		foreach( uint missionUID in SingleMissionLst )
		{
			MissionInfo mission = MissionTable.GetMissionData(missionUID);

			if( mission != null )
				m_dicProgressMissionList.Add(mission.UID, mission);
		}


		//Collect
		List<uint> CollectMissionLst = MissionTable.GetCollectMissionList();
		// Completed collect missions are left out, because the reply handler retires them for
		// good.
		foreach( uint missionUID in CollectMissionLst )
		{
			if( IsCompleteMission(missionUID) )
				continue;

			MissionInfo mission = MissionTable.GetMissionData(missionUID);
			
			if( mission != null )
				m_dicProgressMissionList.Add(mission.UID, mission);
		}

		//Link
		List<uint> LinkMissionLst = MissionTable.GetLinkMissionList();
		// Link missions must be accepted before they are tracked, so a link that was never handed
		// out stays out of the dictionary.
		foreach( uint missionUID in LinkMissionLst )
		{
			if( IsCompleteMission(missionUID) )
				continue;

			if( !IsAcceptMission(missionUID) )
				continue;

			MissionInfo mission = MissionTable.GetMissionData(missionUID);
			
			if( mission != null )
				m_dicProgressMissionList.Add(mission.UID, mission);
		}

		//Assign
		List<uint> AssignMissionLst = MissionTable.GetAssignMissionList();
		// Assign missions are tracked only once an obtain reply, or the server's accept list, has
		// put them in m_AcceptMissionList.
		foreach( uint missionUID in AssignMissionLst )
		{
			if( IsCompleteMission(missionUID) )
				continue;

			if( !IsAcceptMission(missionUID) )
				continue;

			MissionInfo mission = MissionTable.GetMissionData(missionUID);
			
			if( mission != null )
				m_dicProgressMissionList.Add(mission.UID, mission);
		}

		//Daily
		List<uint> DailyMissionLst = MissionTable.GetDailyMissionList();
		// Daily missions come through A_MISSION_DAILY or the accept list, so the same two filters
		// apply.
		foreach( uint missionUID in DailyMissionLst )
		{
			if( IsCompleteMission(missionUID) )
				continue;

			if( !IsAcceptMission(missionUID) )
				continue;

			MissionInfo mission = MissionTable.GetMissionData(missionUID);
			
			if( mission != null )
				m_dicProgressMissionList.Add(mission.UID, mission);
		}
	}

	/// <summary>
	/// Adds the assignment entries whose target mission is neither completed nor accepted, so no
	/// assignment offers a mission the player already has. Keys come from the assign table. The
	/// complete and accept lists must be filled first, and a duplicate key throws just as it does
	/// in the progress load.
	/// </summary>
	public void LoadMissionAssignList()
	{
		BMissionAssignTBL MissionAssignTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_MISSION_ASSIGN_TBL) as BMissionAssignTBL ;

		Dictionary<uint , MissionAssignInfo> assignList = MissionAssignTable.GetAllMissionAssignData();

		foreach( KeyValuePair<uint, MissionAssignInfo> missionAssign in assignList )
		{
			if( IsCompleteMission(missionAssign.Value.MissionID))
				continue;

			if( IsAcceptMission(missionAssign.Value.MissionID))
				continue;

			m_dicMissionAssignList.Add(missionAssign.Key, missionAssign.Value);
		}
	}
	
	//완료처리
	public bool UpdateMission()
	{
		// Checks missions in ACCEPT state. The first one whose conditions all hold is marked
		// COMPLETE, a completion request is queued, and the method returns true; otherwise it
		// returns false. For example, with two conditions, one passing gives 1 of 2 and both
		// passing gives 2 of 2, which completes it.
		foreach( KeyValuePair<uint, MissionInfo> mission in m_dicProgressMissionList )
		{
			if( mission.Value.State == MISSION_STATE.ACCEPT )
			{
				int conditionCount = mission.Value.m_SuccessConditionList.Count;
				int conditionFulfilled = 0;

				foreach( MissionCondition condition in mission.Value.m_SuccessConditionList )
				{
					// The condition's own value is passed along, but it matters only for
					// IS_COMPLETE_MISSION. The threshold test happens inside ConditionFulFilled.
					int value = GetConditioinFunc(condition.m_eVariable, condition.m_iValue);

					if( condition.ConditionFulFilled(value) )
					{
						conditionFulfilled++;
					}

					// The tally is compared after every condition, so a match is only possible at
					// the last condition when all earlier ones passed. Because the check sits
					// inside the loop, a mission with an empty condition list never completes.
					if( conditionCount == conditionFulfilled )
					{
						// The state is set before the server answers, so later scans skip this
						// mission and can move on to others. The reply then rearms a single
						// mission or retires any other type.
						mission.Value.State = MISSION_STATE.COMPLETE;
						
						SendMissionComplete( mission.Value.Type,  mission.Value.UID );

						return true;
					}
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Works only on SINGLE missions. For each condition it clears the per-game counter behind it,
	/// either the single counter or the emblem single counter, so the mission starts over.
	/// Conditions on other variables are ignored. It saves once after the loop, even when nothing
	/// matched.
	/// </summary>
	void ResetSingleRecord( MissionInfo mission)
	{
		if( mission.Type != MISSION_TYPE.SINGLE )
			return;

		foreach( MissionCondition condition in mission.m_SuccessConditionList )
		{
			// 실적 체크
			if( condition.m_eVariable == MISSION_VARIABLES.IS_B_HIT1 )
			{
				m_MyMissionRecord.ResetSingleRecord(MISSION_RECORD_TYPE.B_HIT1);		
			}
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_B_HIT2 )
			{
				m_MyMissionRecord.ResetSingleRecord(MISSION_RECORD_TYPE.B_HIT2);		
			}
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_B_HIT3 )
			{
				m_MyMissionRecord.ResetSingleRecord(MISSION_RECORD_TYPE.B_HIT3);			
			}
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_B_HOMERUN )
			{
				m_MyMissionRecord.ResetSingleRecord(MISSION_RECORD_TYPE.B_HOMERUN);			
			}
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_B_BALLS )
			{
				m_MyMissionRecord.ResetSingleRecord(MISSION_RECORD_TYPE.B_BALLS);		
			}
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_B_STEAL_SUCCESS )
			{
				m_MyMissionRecord.ResetSingleRecord(MISSION_RECORD_TYPE.B_STEAL_SUCCESS);		
			}
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_B_SACRIFICE_HIT )
			{
				m_MyMissionRecord.ResetSingleRecord(MISSION_RECORD_TYPE.B_SACRIFICE_HIT);		
			}
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_B_SACRIFICE_FLY )
			{
				m_MyMissionRecord.ResetSingleRecord(MISSION_RECORD_TYPE.B_SACRIFICE_FLY);		
			}
			//piching
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_P_STRIKEOUTS )
			{
				m_MyMissionRecord.ResetSingleRecord(MISSION_RECORD_TYPE.P_STRIKEOUTS);		
			}
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_P_CG )
			{
				m_MyMissionRecord.ResetSingleRecord(MISSION_RECORD_TYPE.P_CG);			
			}
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_P_SHO )
			{
				m_MyMissionRecord.ResetSingleRecord(MISSION_RECORD_TYPE.P_SHO);			
			}
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_P_RUNS )
			{
				m_MyMissionRecord.ResetSingleRecord(MISSION_RECORD_TYPE.P_RUNS);			
			}
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_P_SAVE )
			{
				m_MyMissionRecord.ResetSingleRecord(MISSION_RECORD_TYPE.P_SAVE);		
			}
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_P_QS )
			{
				m_MyMissionRecord.ResetSingleRecord(MISSION_RECORD_TYPE.P_QS);			
			}
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_B_CYCLING_HIT )
			{
				m_MyMissionRecord.ResetSingleRecord(MISSION_RECORD_TYPE.B_CYCLINGHIT);			
			}
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_B_1IP10R )
			{
				m_MyMissionRecord.ResetSingleRecord(MISSION_RECORD_TYPE.B_1IP10R);			
			}
			else if (condition.m_eVariable == MISSION_VARIABLES.IS_B_DOUBLEPLAY)
			{
				// The IS_B_DOUBLEPLAY variable clears the P_DOUBLE_PLAY counter, the same counter
				// GetConditioinFunc reads for it, so the two mappings must change together.
				m_MyMissionRecord.ResetSingleRecord(MISSION_RECORD_TYPE.P_DOUBLE_PLAY);
			}
			else if (condition.m_eVariable == MISSION_VARIABLES.IS_B_5COMBOH)
			{
				m_MyMissionRecord.ResetSingleRecord(MISSION_RECORD_TYPE.H_5COMBOHIT);
			}
			else if (condition.m_eVariable == MISSION_VARIABLES.IS_B_1000MH)
			{
				m_MyMissionRecord.ResetSingleRecord(MISSION_RECORD_TYPE.H_1000MH);
			}
			else if (condition.m_eVariable == MISSION_VARIABLES.IS_B_SWEEP)
			{
				// M_SWEEP is also the type that AddMissionRecord guards with the match UID check.
				m_MyMissionRecord.ResetSingleRecord(MISSION_RECORD_TYPE.M_SWEEP);
			}
			// 실적 e체크
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_B_HIT1_EMBLEM )
			{
				m_MyMissionRecord.ResetEmblemSingleRecord(MISSION_RECORD_TYPE.B_HIT1);
			}
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_B_HIT2_EMBLEM )
			{
				m_MyMissionRecord.ResetEmblemSingleRecord(MISSION_RECORD_TYPE.B_HIT2);
			}
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_B_HIT3_EMBLEM )
			{
				m_MyMissionRecord.ResetEmblemSingleRecord(MISSION_RECORD_TYPE.B_HIT3);
			}
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_B_HOMERUN_EMBLEM )
			{
				m_MyMissionRecord.ResetEmblemSingleRecord(MISSION_RECORD_TYPE.B_HOMERUN);
			}
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_B_BALLS_EMBLEM )
			{
				m_MyMissionRecord.ResetEmblemSingleRecord(MISSION_RECORD_TYPE.B_BALLS);
			}
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_B_STEAL_SUCCESS_EMBLEM )
			{
				m_MyMissionRecord.ResetEmblemSingleRecord(MISSION_RECORD_TYPE.B_STEAL_SUCCESS);
			}
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_B_SACRIFICE_HIT_EMBLEM )
			{
				m_MyMissionRecord.ResetEmblemSingleRecord(MISSION_RECORD_TYPE.B_SACRIFICE_HIT);
			}
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_B_SACRIFICE_FLY_EMBLEM )
			{
				m_MyMissionRecord.ResetEmblemSingleRecord(MISSION_RECORD_TYPE.B_SACRIFICE_FLY);
			}
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_P_STRIKEOUTS_EMBLEM )
			{
				m_MyMissionRecord.ResetEmblemSingleRecord(MISSION_RECORD_TYPE.P_STRIKEOUTS);		
			}
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_P_CG_EMBLEM )
			{
				m_MyMissionRecord.ResetEmblemSingleRecord(MISSION_RECORD_TYPE.P_CG);			
			}
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_P_SHO_EMBLEM )
			{
				m_MyMissionRecord.ResetEmblemSingleRecord(MISSION_RECORD_TYPE.P_SHO);			
			}
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_P_RUNS_EMBLEM )
			{
				m_MyMissionRecord.ResetEmblemSingleRecord(MISSION_RECORD_TYPE.P_RUNS);				
			}
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_P_SAVE_EMBLEM )
			{
				m_MyMissionRecord.ResetEmblemSingleRecord(MISSION_RECORD_TYPE.P_SAVE);			
			}
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_P_QS_EMBLEM )
			{
				m_MyMissionRecord.ResetEmblemSingleRecord(MISSION_RECORD_TYPE.P_QS);			
			}
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_B_CYCLING_EMBLEM )
			{
				m_MyMissionRecord.ResetEmblemSingleRecord(MISSION_RECORD_TYPE.B_CYCLINGHIT);			
			}
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_B_3030_CLUB_EMBLEM )
			{
				m_MyMissionRecord.ResetEmblemSingleRecord(MISSION_RECORD_TYPE.B_3030CLUB);			
			}
			else if( condition.m_eVariable == MISSION_VARIABLES.IS_B_1IP10R_EMBLEM )
			{
				m_MyMissionRecord.ResetEmblemSingleRecord(MISSION_RECORD_TYPE.B_1IP10R);			
			}
			else if (condition.m_eVariable == MISSION_VARIABLES.IS_B_DOUBLEPLAY_EMBLEM)
			{
				m_MyMissionRecord.ResetEmblemSingleRecord(MISSION_RECORD_TYPE.P_DOUBLE_PLAY);
			}
			else if (condition.m_eVariable == MISSION_VARIABLES.IS_B_PERFECTGAME_EMBLEM)
			{
				m_MyMissionRecord.ResetEmblemSingleRecord(MISSION_RECORD_TYPE.P_PERFECTGAME);
			}
			else if (condition.m_eVariable == MISSION_VARIABLES.IS_B_NOHITNORUN_EMBLEM)
			{
				m_MyMissionRecord.ResetEmblemSingleRecord(MISSION_RECORD_TYPE.P_NOHITNORUN);
			}
			else if (condition.m_eVariable == MISSION_VARIABLES.IS_B_SEASONV_EMBLEM)
			{
				// The season and league emblem counters have no plain single counterpart here;
				// only their emblem single counters are cleared.
				m_MyMissionRecord.ResetEmblemSingleRecord(MISSION_RECORD_TYPE.L_SEASON_VICTORY);
			}
			else if (condition.m_eVariable == MISSION_VARIABLES.IS_B_POSTSEASONV_EMBLEM)
			{
				m_MyMissionRecord.ResetEmblemSingleRecord(MISSION_RECORD_TYPE.L_POSTSEASON_VICTORY);
			}
			else if (condition.m_eVariable == MISSION_VARIABLES.IS_B_HOF_EMBLEM)
			{
				m_MyMissionRecord.ResetEmblemSingleRecord(MISSION_RECORD_TYPE.L_HOF);
			}
			else if (condition.m_eVariable == MISSION_VARIABLES.IS_B_POSTSEASONMVP_EMBLEM)
			{
				m_MyMissionRecord.ResetEmblemSingleRecord(MISSION_RECORD_TYPE.L_POSTSEASON_MVP);
			}
			else if (condition.m_eVariable == MISSION_VARIABLES.IS_B_MONTHLYMVP_EMBLEM)
			{
				m_MyMissionRecord.ResetEmblemSingleRecord(MISSION_RECORD_TYPE.L_MONTHLY_MVP);
			}
			else if (condition.m_eVariable == MISSION_VARIABLES.IS_B_HIDDENV_EMBLEM)
			{
				m_MyMissionRecord.ResetEmblemSingleRecord(MISSION_RECORD_TYPE.L_HIDDEN_VICTORY);
			}
			else if (condition.m_eVariable == MISSION_VARIABLES.IS_B_5COMBOH_EMBLEM)
			{
				m_MyMissionRecord.ResetEmblemSingleRecord(MISSION_RECORD_TYPE.H_5COMBOHIT);
			}
			else if (condition.m_eVariable == MISSION_VARIABLES.IS_B_1000MH_EMBLEM)
			{
				m_MyMissionRecord.ResetEmblemSingleRecord(MISSION_RECORD_TYPE.H_1000MH);
			}
			else if (condition.m_eVariable == MISSION_VARIABLES.IS_B_PLAYERCOMBINATION_EMBLEM)
			{
				// The card and hand-play emblem variables clear S_ counters, mirroring the pairs
				// in GetConditioinFunc.
				m_MyMissionRecord.ResetEmblemSingleRecord(MISSION_RECORD_TYPE.S_CARDMIX_COUNT);
			}
			else if (condition.m_eVariable == MISSION_VARIABLES.IS_B_PLAYERBUILDUP_EMBLEM)
			{
				m_MyMissionRecord.ResetEmblemSingleRecord(MISSION_RECORD_TYPE.S_CARDENCHANT_COUNT);
			}
			else if (condition.m_eVariable == MISSION_VARIABLES.IS_B_PLAYERPICK_EMBLEM)
			{
				m_MyMissionRecord.ResetEmblemSingleRecord(MISSION_RECORD_TYPE.S_CARDGET_COUNT);
			}
			else if (condition.m_eVariable == MISSION_VARIABLES.IS_B_HANDPLAY_EMBLEM)
			{
				m_MyMissionRecord.ResetEmblemSingleRecord(MISSION_RECORD_TYPE.S_HANDPLAY_TIME);
			}
		}

		// Saving once after the loop keeps storage in step with every counter cleared above.
		GlobalData.GetLevelManager().m_GameDataStorage.WriteMyMissionRecordData();
	}

	//완료처리
	public bool UpdateMissionAssign()
	{
		// Checks assignment entries in ACCEPT state. The first whose conditions all hold gets an
		// obtain request queued, and the method returns true. Unlike UpdateMission it does not
		// change the entry's state, so the same entry keeps matching until the reply arrives.
		// SendMissionProgress ignores those repeats.
		foreach( KeyValuePair<uint, MissionAssignInfo> assign in m_dicMissionAssignList  )
		{
			if( assign.Value.State == MISSION_STATE.ACCEPT )
			{
				int conditionCount = assign.Value.m_AssignConditionList.Count;
				int conditionFulfilled = 0;

				foreach( MissionCondition condition in assign.Value.m_AssignConditionList )
				{
					int value = GetConditioinFunc(condition.m_eVariable, condition.m_iValue);

					if( condition.ConditionFulFilled(value) )
					{
						conditionFulfilled++;
					}

					// The same rule as in UpdateMission applies: an entry with no conditions never
					// matches.
					if( conditionCount == conditionFulfilled )
					{						
						// Keyed by the assign entry's key, which the OBTAIN reply echoes back.
						SendMissionProgress(assign.Key, assign.Value.MissionID);
						return true;
					}
				}
			}
		}

		return false;
	}

	

	/// <summary>
	/// Handles the four mission replies. Each case reads its fields in the exact wire order;
	/// reading out of order would misparse the rest of the packet.
	/// </summary>
	public void OnReceivePacket( PROTOCAL_TYPE pType )
	{
		switch( pType )
		{
			case PROTOCAL_TYPE.A_MISSION_OKCANCEL :
			{
				// Fields in order: the result, a mission UID, then a byte set to 1 when the player
				// chose OK.
				byte cResult = NETMANAGER.Read.ReadByte();
				int val1 = NETMANAGER.Read.ReadInt32();
				byte bOKCancel = NETMANAGER.Read.ReadByte();
				
				// A nonzero result leaves everything unchanged.
				if( cResult == 0 )
				{
					// Marks every tracked mission with that UID complete and records it. The entry
					// stays in the dictionary, and SendMissionComplete will not queue it again
					// because IsCompleteMission now holds.
					foreach( KeyValuePair<uint, MissionInfo> mission in m_dicProgressMissionList )
					{
						if((int)mission.Value.UID == val1)
						{
							mission.Value.State = MISSION_STATE.COMPLETE;
							m_CompleteMissionLIst.Add(mission.Value.UID);
						}
					}

					if( GlobalUIManager.Instance != null )
						GlobalUIManager.Instance.RefreshPointAndCash();

					// Any successful reply sets the state to 2, whichever mission the UID names.
					m_SPMissionState = 2;
					if(bOKCancel == 1)
					{
						// Market types 0, 1 and 4 each open their own store page; any other value
						// opens nothing.
						byte marketType =(byte)UnityToApp.getVersion();

						if(marketType == 0)
						{
							Application.OpenURL("market://details?id=com.example.baseball.global");
						}
						else if(marketType == 1)
						{
							Application.OpenURL("http://crossevent.example/redirect/index.html?seq=181");
						}
						else if(marketType == 4)
						{
							Application.OpenURL("http://phobos.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=APP_STORE_ID&pageNumber=0&sortOrdering=4&m"); 
						}
						
					}

				}

			}
			break;
		
			case PROTOCAL_TYPE.A_MISSION_COMPLETE :
			{
				// The result, then the UID stored in val2 by SendMissionComplete, which is the
				// mission UID.
				byte cResult = NETMANAGER.Read.ReadByte();
				int assignuid = NETMANAGER.Read.ReadInt32();
				
				if( cResult == 0 )
				{ 
					// Reward fields follow only on success: a point UID, then a byte count of
					// emblem increments (item UID and ushort count each), then a byte count of new
					// emblem items (item UID, item ID and ushort count each). Each list holds at
					// most 255 entries.
					int pointUID = NETMANAGER.Read.ReadInt32();

					byte bCount = NETMANAGER.Read.ReadByte();
					for( int i = 0 ; i < bCount ; ++i )
					{
						int itemUID = NETMANAGER.Read.ReadInt32();
						
						ushort itemCount = NETMANAGER.Read.ReadUInt16();
						
						// The result of the inventory update is not acted on; the loop moves on to
						// the next entry.
						if( GlobalData.GetLevelManager().m_MyItemManager.IncreaseEmblumData( (uint)itemUID , (short)itemCount ) )
						{
						}
					}		

					byte b2Count = NETMANAGER.Read.ReadByte();
					for( int i = 0 ; i < b2Count ; ++i )
					{
						int itemUID = NETMANAGER.Read.ReadInt32();
						int ItemID = NETMANAGER.Read.ReadInt32();
						ushort itemCount = NETMANAGER.Read.ReadUInt16();
						double itemDura = 0 ;
						
						if( GlobalData.GetLevelManager().m_MyItemManager.AddEmblumItem( itemUID , ItemID , 0, itemDura , 0 , itemCount ) )
						{
						}

					}	

					MissionInfo mission = null;
					// A single mission goes back to ACCEPT with its counters cleared, so it can be
					// earned again. Any other type is recorded as complete and removed from the
					// dictionary. In both cases the mission joins the success popup queue.
					if( m_dicProgressMissionList.TryGetValue((uint)assignuid, out mission) )
					{
						if( mission.Type == MISSION_TYPE.SINGLE )
						{
							mission.State = MISSION_STATE.ACCEPT;
							ResetSingleRecord(mission);
						}
						else
						{
							m_CompleteMissionLIst.Add(mission.UID);
							m_dicProgressMissionList.Remove(mission.UID);
						}

						m_SuccessedMissionList.Enqueue(mission);
					}

					// The point UID from the reply is handed to the level manager before the UI
					// refresh, so the refreshed display can show the reward.
					GlobalData.GetLevelManager().UpdateGamePoint(pointUID);
					
					if( GlobalUIManager.Instance != null )
						GlobalUIManager.Instance.RefreshPointAndCash();

				}
				else
				{
					//실패처리
					MissionInfo mission = null;
					// On failure a single mission is rearmed so it can be tried again. Other types
					// keep the COMPLETE state set by UpdateMission.
					if( m_dicProgressMissionList.TryGetValue((uint)assignuid, out mission) )
					{
						if( mission.Type == MISSION_TYPE.SINGLE )
						{
							mission.State = MISSION_STATE.ACCEPT;
							ResetSingleRecord(mission);
						}
					}

					// The result code is logged with the error, so the cause can be told apart in
					// logs.
					Debug.LogError("Network : A_MISSION_COMPLETE Error : "+cResult);
				}
				// The pending entry is dropped on success and failure alike, which also reopens
				// the send gate.
				DeleteMissionPacket(PROTOCAL_TYPE.R_MISSION_COMPLETE, assignuid );

				// UpdateMission stops after one mission, so missions that became complete in the
				// meantime are picked up here.
				if (UpdateMission() == false)
				{
					//할당된 성취사항 완료 여부 검사.
					UpdateMissionAssign();
				}
			}
			break ;
			case PROTOCAL_TYPE.A_MISSION_OBTAIN :
			{
				// The field order differs from the other replies: mission ID, then assign ID, then
				// the result.
				int missionID = NETMANAGER.Read.ReadInt32();
				int assignID = NETMANAGER.Read.ReadInt32();
				byte cResult = NETMANAGER.Read.ReadByte();
				if( cResult == 0 )
				{
				
					MissionAssignInfo missionAssign;
					// An assign ID that is not being tracked is ignored, but its pending entry is
					// still deleted below.
					if( m_dicMissionAssignList.TryGetValue((uint)assignID, out missionAssign) )
					{
						// Setting the entry to COMPLETE stops UpdateMissionAssign from matching it
						// again.
						missionAssign.State = MISSION_STATE.COMPLETE;

						MissionInfo mission = null;
						// Returns null if the mission is already complete or not in the table.
						// Only an ASSIGN-type mission goes any further.
						mission = AddProgressMission(missionAssign.MissionID);

						if( mission!= null && mission.Type == MISSION_TYPE.ASSIGN )
						{
							m_AcceptMissionList.Add(missionAssign.MissionID);						
							// The mission is read back from the dictionary that AddProgressMission
							// just filled.
							m_AssignedMissionList.Enqueue(m_dicProgressMissionList[missionAssign.MissionID]);

							// Clears every system counter after a hand-out, so system record
							// conditions start counting again from zero.
							m_MyMissionRecord.ResetSystemRecordAll();

							if( GlobalUIManager.Instance != null )
								GlobalUIManager.Instance.SetActive_MissionPushIcon(true);
						}
						else
						{
						}
					}


					
				}
				else
				{
					//실패처리
					Debug.LogError("Network : A_MISSION_OBTAIN Error : "+cResult + assignID);
				}

				// The queue slot is freed on success and on failure alike.
				DeleteMissionPacket(PROTOCAL_TYPE.R_MISSION_OBTAIN, assignID );

			}
			break ;
			case PROTOCAL_TYPE.A_MISSION_DAILY :
			{
				// Both the result and the count are read before the result is checked. The mission
				// IDs follow only on success, at most 255 of them since the count is a byte.
				byte cResult = NETMANAGER.Read.ReadByte();
				byte bMissionCnt = NETMANAGER.Read.ReadByte();

				if( cResult == 0 )
				{ 
					
					if( bMissionCnt > 0 )
					{
						uint[] missionData = new uint[bMissionCnt] ;
						
						for( int i = 0; i < bMissionCnt; i++ )
						{
							uint missionid = (uint)NETMANAGER.Read.ReadInt32();

							missionData[i] = missionid;
							// Each ID is tracked unless it is completed or missing from the table,
							// and must not already be in the progress dictionary. Every ID,
							// tracked or not, still goes to the accept list below.
							AddProgressMission(missionid);
						}
	
						// Also raises m_SPMissionState when 2000242 is among the IDs.
						SetAcceptMissionData(missionData);

						if( GlobalUIManager.Instance != null )
							GlobalUIManager.Instance.SetActive_MissionPushIcon(true);
					}	
				}
				else
				{
					Debug.LogError("Network : A_MISSION_DAILY Error!! : " + cResult );

				}
				
			}
			break ;
		}
	}

	/// <summary>
	/// Queues a completion request unless the mission is already complete or a request for it is
	/// pending. The request waits in the list until Update sends it.
	/// </summary>
	void SendMissionComplete(MISSION_TYPE type, uint missionID)
	{
		if( IsCompleteMission(missionID) )
			return;

		if( IsSendingPacket(PROTOCAL_TYPE.R_MISSION_COMPLETE, (int)missionID) )
			return;

		SendMissionPacketQueue missionPacket= new SendMissionPacketQueue();

		missionPacket.send = false;
		missionPacket.type = PROTOCAL_TYPE.R_MISSION_COMPLETE;
		// SendMissionPacket writes the type as a single byte, so its value must fit in one.
		missionPacket.val1 = (int)type;
		// val2 carries the mission UID, the key used for duplicate checks and for deletion when
		// the reply comes.
		missionPacket.val2 = (int)missionID;

		m_SendMissionPacketList.Add(missionPacket);	
	}
	
	/// <summary>
	/// Queues an obtain request unless the mission is already accepted or a request for this assign
	/// ID is pending.
	/// </summary>
	void SendMissionProgress( uint assignID,uint missionID )
	{
		if( IsAcceptMission(missionID) )
			return;

		if( IsSendingPacket(PROTOCAL_TYPE.R_MISSION_OBTAIN, (int)assignID) )
			return;

		SendMissionPacketQueue missionPacket= new SendMissionPacketQueue();

		missionPacket.send = false;
		missionPacket.type = PROTOCAL_TYPE.R_MISSION_OBTAIN;
		missionPacket.val1 = (int)missionID;
		// val2 carries the assign ID here. The A_MISSION_OBTAIN reply echoes it, and
		// DeleteMissionPacket matches on it.
		missionPacket.val2 = (int)assignID;

		m_SendMissionPacketList.Add(missionPacket);	
	}
	

	/// <summary>
	/// Sends only the first unsent entry and then stops, closing the gate by setting m_ReSendTime
	/// to 1. Entries already sent are skipped but stay listed until their reply arrives.
	/// </summary>
	void SendMissionPacket()
	{
		foreach( SendMissionPacketQueue  sendMission in m_SendMissionPacketList )
		{
			if( !sendMission.send )
			{
				switch( sendMission.type)
				{
					case PROTOCAL_TYPE.R_MISSION_COMPLETE:
					{
						NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_MISSION_COMPLETE);
						// COMPLETE layout: the mission type as a byte, then the mission UID as an
						// int.
						NETMANAGER.Write.Serialize((byte)sendMission.val1);
						NETMANAGER.Write.Serialize((int)sendMission.val2);					
						NETMANAGER.Write.SerializeEnd();

						sendMission.SetSend();
						m_ReSendTime = 1;

					}
					break;
					case PROTOCAL_TYPE.R_MISSION_OBTAIN:
					{
						NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_MISSION_OBTAIN);
						// OBTAIN layout: the mission ID, then the assign ID, both as ints, in the
						// same order the reply reads them back.
						NETMANAGER.Write.Serialize((int)sendMission.val1);
						NETMANAGER.Write.Serialize((int)sendMission.val2);
						NETMANAGER.Write.SerializeEnd();
						sendMission.SetSend();
						m_ReSendTime = 1;

					}
					break;
				}

				// Leaves the foreach after a single send.
				break;
			}
		
		}
	}

	/// <summary>
	/// Requests the daily mission list. The request has no body, and the reply is handled under
	/// A_MISSION_DAILY.
	/// </summary>
	public void _REQ_MISSION_DAILY()
	{		
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_MISSION_DAILY);		
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Queue.Dequeue throws on an empty queue, so both callers check Count first. Showing a mission
	/// starts a 2.5-second window.
	/// </summary>
	void PopSuccessMission()
	{
		MissionInfo mission = m_SuccessedMissionList.Dequeue() ;
		if( mission != null )
		{
			m_SuccessDlgOpenStart = 2.5f;
			GameUI.OpenMissionSuccessPopup(mission.NameID, mission.RewardID);
		}
	}

	/// <summary>
	/// Per-frame driver. It does nothing until the mission data is loaded, during a tutorial, or
	/// while a common dialog is open, and those checks hold back the send queue too.
	/// </summary>
	public void Update()
	{
		if( m_bIsMissionDataLoad == false )
			return ;

		if( GlobalData.GetTutorialManager().IsOnTutorial() )
			return;

		if( GameUI.IsActive_CommonDlg() == true )
			return ;

		// Opens the first popup when none is timing.
		if( m_SuccessDlgOpenStart <= 0.0f && m_SuccessedMissionList.Count > 0 )
			PopSuccessMission();

		// Example: after a popup opens at 2.5, about 150 frames pass at 60 fps before the timer
		// drops below zero. Then the next queued mission is shown, or, with the queue empty, the
		// popup closes and assignments are checked again.
		if( m_SuccessDlgOpenStart > 0.0f )
		{
			m_SuccessDlgOpenStart -= Time.deltaTime;
			if( m_SuccessDlgOpenStart < 0.0f )
			{
				m_SuccessDlgOpenStart = 0.0f ;
			
				if( m_SuccessedMissionList.Count > 0 )
					PopSuccessMission();
				else
				{
					GameUI.CloseMissionSuccessPopup();

					//할당된 성취사항 완료 여부 검사.
					UpdateMissionAssign();
				}
			}
		}

		// An assign popup waits until no success popup is timing and no assign popup is open, so
		// the two never overlap and assign popups appear one after another.
		if( m_AssignedMissionList.Count > 0 && m_SuccessDlgOpenStart <= 0.0f && GameUI.IsActive_MissionAssignPopup() == false)
		{
			MissionInfo mission = m_AssignedMissionList.Dequeue() ;
			if( mission != null )
			{
				GameUI.OpenMissionAssignPopup(mission);

				// Showing the popup for 2000242 counts as acceptance for m_SPMissionState.
				if( mission.UID == 2000242 && m_SPMissionState != 2)
				{
					m_SPMissionState = 1;
				}
			}
		}

		// Sends only while the gate is 0 or below. Subtracting deltaTime from 0 makes it negative
		// on any frame with positive deltaTime, so the send happens on that frame.
		// SendMissionPacket then sets the gate to 1, and this block is skipped until
		// DeleteMissionPacket sets it back to 0.
		if( m_SendMissionPacketList.Count > 0 && m_ReSendTime <= 0.0f )
		{	
			m_ReSendTime -= Time.deltaTime ;
			if( m_ReSendTime < 0.0f )
			{
				m_ReSendTime = 0.0f ;
				SendMissionPacket();
			}
		}
	}

	/// <summary>
	/// Maps a condition variable to the number that ConditionFulFilled tests. GET_ reads collect
	/// totals, IS_ reads per-game counters, TODAY_ reads daily counters, and _EMBLEM reads emblem
	/// single counters. GET_E_ reads owned emblem items by fixed item ID; the rest read system
	/// records, the scene or the team. iValue is used only by IS_COMPLETE_MISSION.
	/// </summary>
	int GetConditioinFunc(MISSION_VARIABLES eVar, int iValue)
	{
		if( eVar == MISSION_VARIABLES.GET_B_HIT1)
		{
			return m_MyMissionRecord.GetCollectRecord(MISSION_RECORD_TYPE.B_HIT1);
		}
		else if( eVar == MISSION_VARIABLES.GET_B_HIT2)
		{
			return m_MyMissionRecord.GetCollectRecord(MISSION_RECORD_TYPE.B_HIT2);
		}
		else if( eVar == MISSION_VARIABLES.GET_B_HIT3)
		{
			return m_MyMissionRecord.GetCollectRecord(MISSION_RECORD_TYPE.B_HIT3);
		}
		else if( eVar == MISSION_VARIABLES.GET_B_HOMERUN)
		{
			return m_MyMissionRecord.GetCollectRecord(MISSION_RECORD_TYPE.B_HOMERUN);
		}
		else if( eVar == MISSION_VARIABLES.GET_B_BALLS)
		{
			return m_MyMissionRecord.GetCollectRecord(MISSION_RECORD_TYPE.B_BALLS);
		}
		else if( eVar == MISSION_VARIABLES.GET_B_STEAL_SUCCESS)
		{
			return m_MyMissionRecord.GetCollectRecord(MISSION_RECORD_TYPE.B_STEAL_SUCCESS);
		}
		else if( eVar == MISSION_VARIABLES.GET_B_SACRIFICE_HIT)
		{
			return m_MyMissionRecord.GetCollectRecord(MISSION_RECORD_TYPE.B_SACRIFICE_HIT);
		}
		else if( eVar == MISSION_VARIABLES.GET_B_SACRIFICE_FLY)
		{
			return m_MyMissionRecord.GetCollectRecord(MISSION_RECORD_TYPE.B_SACRIFICE_FLY);
		}
		//piching
		else if( eVar == MISSION_VARIABLES.GET_P_STRIKEOUTS)
		{
			return m_MyMissionRecord.GetCollectRecord(MISSION_RECORD_TYPE.P_STRIKEOUTS);
		}
		else if( eVar == MISSION_VARIABLES.GET_P_CG)
		{
			return m_MyMissionRecord.GetCollectRecord(MISSION_RECORD_TYPE.P_CG);
		}
		else if( eVar == MISSION_VARIABLES.GET_P_SHO)
		{
			return m_MyMissionRecord.GetCollectRecord(MISSION_RECORD_TYPE.P_SHO);
		}
		else if( eVar == MISSION_VARIABLES.GET_P_RUNS)
		{
			return m_MyMissionRecord.GetCollectRecord(MISSION_RECORD_TYPE.P_RUNS);
		}
		else if( eVar == MISSION_VARIABLES.GET_P_SAVE)
		{
			return m_MyMissionRecord.GetCollectRecord(MISSION_RECORD_TYPE.P_SAVE);
		}
		else if( eVar == MISSION_VARIABLES.GET_P_QS)
		{
			return m_MyMissionRecord.GetCollectRecord(MISSION_RECORD_TYPE.P_QS);
		}

		//Single
		else if( eVar == MISSION_VARIABLES.IS_B_HIT1)
		{
			return m_MyMissionRecord.GetSingleRecord(MISSION_RECORD_TYPE.B_HIT1);
		}
		else if( eVar == MISSION_VARIABLES.IS_B_HIT2)
		{
			return m_MyMissionRecord.GetSingleRecord(MISSION_RECORD_TYPE.B_HIT2);
		}
		else if( eVar == MISSION_VARIABLES.IS_B_HIT3)
		{
			return m_MyMissionRecord.GetSingleRecord(MISSION_RECORD_TYPE.B_HIT3);
		}
		else if( eVar == MISSION_VARIABLES.IS_B_HOMERUN)
		{
			return m_MyMissionRecord.GetSingleRecord(MISSION_RECORD_TYPE.B_HOMERUN);
		}
		else if( eVar == MISSION_VARIABLES.IS_B_BALLS)
		{
			return m_MyMissionRecord.GetSingleRecord(MISSION_RECORD_TYPE.B_BALLS);
		}
		else if( eVar == MISSION_VARIABLES.IS_B_STEAL_SUCCESS)
		{
			return m_MyMissionRecord.GetSingleRecord(MISSION_RECORD_TYPE.B_STEAL_SUCCESS);
		}
		else if( eVar == MISSION_VARIABLES.IS_B_SACRIFICE_HIT)
		{
			return m_MyMissionRecord.GetSingleRecord(MISSION_RECORD_TYPE.B_SACRIFICE_HIT);
		}
		else if( eVar == MISSION_VARIABLES.IS_B_SACRIFICE_FLY)
		{
			return m_MyMissionRecord.GetSingleRecord(MISSION_RECORD_TYPE.B_SACRIFICE_FLY);
		}
		//piching
		else if( eVar == MISSION_VARIABLES.IS_P_STRIKEOUTS)
		{
			return m_MyMissionRecord.GetSingleRecord(MISSION_RECORD_TYPE.P_STRIKEOUTS);
		}
		else if( eVar == MISSION_VARIABLES.IS_P_CG)
		{
			return m_MyMissionRecord.GetSingleRecord(MISSION_RECORD_TYPE.P_CG);
		}
		else if( eVar == MISSION_VARIABLES.IS_P_SHO)
		{
			return m_MyMissionRecord.GetSingleRecord(MISSION_RECORD_TYPE.P_SHO);
		}
		else if( eVar == MISSION_VARIABLES.IS_P_RUNS)
		{
			return m_MyMissionRecord.GetSingleRecord(MISSION_RECORD_TYPE.P_RUNS);
		}
		else if( eVar == MISSION_VARIABLES.IS_P_SAVE)
		{
			return m_MyMissionRecord.GetSingleRecord(MISSION_RECORD_TYPE.P_SAVE);
		}
		else if( eVar == MISSION_VARIABLES.IS_P_QS)
		{
			return m_MyMissionRecord.GetSingleRecord(MISSION_RECORD_TYPE.P_QS);
			
		}
		//Emblem
		else if( eVar == MISSION_VARIABLES.GET_E_HIT1)
		{
			// Emblem conditions read the inventory count of a fixed item ID rather than a record
			// counter.
			return GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount(44000001);
		}
		else if( eVar == MISSION_VARIABLES.GET_E_HIT2)
		{
			return GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount(44000002);
		}
		else if( eVar == MISSION_VARIABLES.GET_E_HIT3)
		{
			return GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount(44000003);
		}
		else if( eVar == MISSION_VARIABLES.GET_E_HOMERUN)
		{
			return GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount(44000004);
		}
		else if( eVar == MISSION_VARIABLES.GET_E_BALLS)
		{
			return GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount(44000005);
		}
		else if( eVar == MISSION_VARIABLES.GET_E_STEAL_SUCCESS)
		{
			return GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount(44000006);
		}
		else if( eVar == MISSION_VARIABLES.GET_E_SACRIFICE_HIT)
		{
			return GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount(44000007);
		}
		else if( eVar == MISSION_VARIABLES.GET_E_SACRIFICE_FLY)
		{
			return GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount(44000008);
		}
		else if( eVar == MISSION_VARIABLES.GET_E_STRIKEOUTS)
		{
			return GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount(44000009);
		}
		else if( eVar == MISSION_VARIABLES.GET_E_CG)
		{
			return GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount(44000010);
		}
		else if( eVar == MISSION_VARIABLES.GET_E_SHO)
		{
			return GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount(44000011);
		}
		else if( eVar == MISSION_VARIABLES.GET_E_RUNS)
		{
			return GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount(44000012);
		}
		else if( eVar == MISSION_VARIABLES.GET_E_SAVE)
		{
			return GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount(44000013);
		}
		else if( eVar == MISSION_VARIABLES.GET_E_QS)
		{
			return GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount(44000014);
		}
		//관련 미션 체크
		else if( eVar == MISSION_VARIABLES.IS_COMPLETE_MISSION)
		{
			// Returns the mission ID itself when that mission is complete, otherwise 0. For
			// example, a condition on mission 5 gets 5 once 5 is in the completed list.
			return IsCompleteMission(iValue);
		}

		//Today
		//Collect
		else if( eVar == MISSION_VARIABLES.TODAY_GET_B_HIT1)
		{
			return m_MyMissionRecord.GetDailyRecord(MISSION_RECORD_TYPE.B_HIT1);
		}
		else if( eVar == MISSION_VARIABLES.TODAY_GET_B_HIT2)
		{
			return m_MyMissionRecord.GetDailyRecord(MISSION_RECORD_TYPE.B_HIT2);
		}
		else if( eVar == MISSION_VARIABLES.TODAY_GET_B_HIT3)
		{
			return m_MyMissionRecord.GetDailyRecord(MISSION_RECORD_TYPE.B_HIT3);
		}
		else if( eVar == MISSION_VARIABLES.TODAY_GET_B_HOMERUN)
		{
			return m_MyMissionRecord.GetDailyRecord(MISSION_RECORD_TYPE.B_HOMERUN);
		}
		else if( eVar == MISSION_VARIABLES.TODAY_GET_B_BALLS)
		{
			return m_MyMissionRecord.GetDailyRecord(MISSION_RECORD_TYPE.B_BALLS);
		}
		else if( eVar == MISSION_VARIABLES.TODAY_GET_B_STEAL_SUCCESS)
		{
			return m_MyMissionRecord.GetDailyRecord(MISSION_RECORD_TYPE.B_STEAL_SUCCESS);
		}
		else if( eVar == MISSION_VARIABLES.TODAY_GET_B_SACRIFICE_HIT)
		{
			return m_MyMissionRecord.GetDailyRecord(MISSION_RECORD_TYPE.B_SACRIFICE_HIT);
		}
		else if( eVar == MISSION_VARIABLES.TODAY_GET_B_SACRIFICE_FLY)
		{
			return m_MyMissionRecord.GetDailyRecord(MISSION_RECORD_TYPE.B_SACRIFICE_FLY);
		}
		else if( eVar == MISSION_VARIABLES.TODAY_GET_P_STRIKEOUTS)
		{
			return m_MyMissionRecord.GetDailyRecord(MISSION_RECORD_TYPE.P_STRIKEOUTS);
		}
		else if( eVar == MISSION_VARIABLES.TODAY_GET_P_CG)
		{
			return m_MyMissionRecord.GetDailyRecord(MISSION_RECORD_TYPE.P_CG);
		}
		else if( eVar == MISSION_VARIABLES.TODAY_GET_P_SHO)
		{
			return m_MyMissionRecord.GetDailyRecord(MISSION_RECORD_TYPE.P_SHO);
		}
		else if( eVar == MISSION_VARIABLES.TODAY_GET_P_RUNS)
		{
			return m_MyMissionRecord.GetDailyRecord(MISSION_RECORD_TYPE.P_RUNS);
		}
		else if( eVar == MISSION_VARIABLES.TODAY_GET_P_SAVE)
		{
			return m_MyMissionRecord.GetDailyRecord(MISSION_RECORD_TYPE.P_SAVE);
		}
		else if( eVar == MISSION_VARIABLES.TODAY_GET_P_QS)
		{
			return m_MyMissionRecord.GetDailyRecord(MISSION_RECORD_TYPE.P_QS);
		}


		//EMBLEM
		else if( eVar == MISSION_VARIABLES.IS_B_HIT1_EMBLEM)
		{
			return m_MyMissionRecord.GetEmblemSingleRecord(MISSION_RECORD_TYPE.B_HIT1);
		}
		else if( eVar == MISSION_VARIABLES.IS_B_HIT2_EMBLEM)
		{
			return m_MyMissionRecord.GetEmblemSingleRecord(MISSION_RECORD_TYPE.B_HIT2);
		}
		else if( eVar == MISSION_VARIABLES.IS_B_HIT3_EMBLEM)
		{
			return m_MyMissionRecord.GetEmblemSingleRecord(MISSION_RECORD_TYPE.B_HIT3);
		}
		else if( eVar == MISSION_VARIABLES.IS_B_HOMERUN_EMBLEM)
		{
			return m_MyMissionRecord.GetEmblemSingleRecord(MISSION_RECORD_TYPE.B_HOMERUN);
		}
		else if( eVar == MISSION_VARIABLES.IS_B_BALLS_EMBLEM)
		{
			return m_MyMissionRecord.GetEmblemSingleRecord(MISSION_RECORD_TYPE.B_BALLS);
		}
		else if( eVar == MISSION_VARIABLES.IS_B_STEAL_SUCCESS_EMBLEM)
		{
			return m_MyMissionRecord.GetEmblemSingleRecord(MISSION_RECORD_TYPE.B_STEAL_SUCCESS);
		}
		else if( eVar == MISSION_VARIABLES.IS_B_SACRIFICE_HIT_EMBLEM)
		{
			return m_MyMissionRecord.GetEmblemSingleRecord(MISSION_RECORD_TYPE.B_SACRIFICE_HIT);
		}
		else if( eVar == MISSION_VARIABLES.IS_B_SACRIFICE_FLY_EMBLEM)
		{
			return m_MyMissionRecord.GetEmblemSingleRecord(MISSION_RECORD_TYPE.B_SACRIFICE_FLY);
		}
		else if( eVar == MISSION_VARIABLES.IS_P_STRIKEOUTS_EMBLEM)
		{
			return m_MyMissionRecord.GetEmblemSingleRecord(MISSION_RECORD_TYPE.P_STRIKEOUTS);
		}
		else if( eVar == MISSION_VARIABLES.IS_P_CG_EMBLEM)
		{
			return m_MyMissionRecord.GetEmblemSingleRecord(MISSION_RECORD_TYPE.P_CG);
		}
		else if( eVar == MISSION_VARIABLES.IS_P_SHO_EMBLEM)
		{
			return m_MyMissionRecord.GetEmblemSingleRecord(MISSION_RECORD_TYPE.P_SHO);
		}
		else if( eVar == MISSION_VARIABLES.IS_P_RUNS_EMBLEM)
		{
			return m_MyMissionRecord.GetEmblemSingleRecord(MISSION_RECORD_TYPE.P_RUNS);
		}
		else if( eVar == MISSION_VARIABLES.IS_P_SAVE_EMBLEM)
		{
			return m_MyMissionRecord.GetEmblemSingleRecord(MISSION_RECORD_TYPE.P_SAVE);
		}
		else if( eVar == MISSION_VARIABLES.IS_P_QS_EMBLEM)
		{
			return m_MyMissionRecord.GetEmblemSingleRecord(MISSION_RECORD_TYPE.P_QS);
		}
		// 연속안타
		else if( eVar == MISSION_VARIABLES.GET_B_CYCLING_HIT)
		{
			return m_MyMissionRecord.GetCollectRecord(MISSION_RECORD_TYPE.B_CYCLINGHIT);
		}
		else if( eVar == MISSION_VARIABLES.GET_E_CYCLING_HIT)
		{
			return GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount(44000015);
		}
		else if( eVar == MISSION_VARIABLES.TODAY_GET_B_CYCLING_HIT)
		{		
			return m_MyMissionRecord.GetDailyRecord(MISSION_RECORD_TYPE.B_CYCLINGHIT);
		}
		else if( eVar == MISSION_VARIABLES.IS_B_CYCLING_HIT)
		{
			return m_MyMissionRecord.GetSingleRecord(MISSION_RECORD_TYPE.B_CYCLINGHIT);
		}
		else if( eVar == MISSION_VARIABLES.IS_B_CYCLING_EMBLEM)
		{
			return m_MyMissionRecord.GetEmblemSingleRecord(MISSION_RECORD_TYPE.B_CYCLINGHIT);
		}
		// 30승30홈런
		else if (eVar == MISSION_VARIABLES.GET_B_3030_CLUB)
		{
			return m_MyMissionRecord.GetCollectRecord(MISSION_RECORD_TYPE.B_3030CLUB);
		}
		else if (eVar == MISSION_VARIABLES.GET_E_3030_CLUB_EMBLEM)
		{	
			return GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount(44000016);
		}
		else if (eVar == MISSION_VARIABLES.IS_B_3030_CLUB_EMBLEM)
		{
			return m_MyMissionRecord.GetEmblemSingleRecord(MISSION_RECORD_TYPE.B_3030CLUB);
		}
		// 1이닝10득점
		else if( eVar == MISSION_VARIABLES.GET_B_1IP10R)
		{			
			return m_MyMissionRecord.GetCollectRecord(MISSION_RECORD_TYPE.B_1IP10R);
		}
		else if( eVar == MISSION_VARIABLES.GET_E_1IP10R)
		{		
			return GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount(44000017);
		}
		else if( eVar == MISSION_VARIABLES.TODAY_GET_B_1IP10R)
		{
			return m_MyMissionRecord.GetDailyRecord(MISSION_RECORD_TYPE.B_1IP10R);
		}
		else if( eVar == MISSION_VARIABLES.IS_B_1IP10R)
		{			
			return m_MyMissionRecord.GetSingleRecord(MISSION_RECORD_TYPE.B_1IP10R);
		}
		else if( eVar == MISSION_VARIABLES.IS_B_1IP10R_EMBLEM)
		{
			return m_MyMissionRecord.GetEmblemSingleRecord(MISSION_RECORD_TYPE.B_1IP10R);
		}
		else if (eVar == MISSION_VARIABLES.GET_B_DOUBLEPLAY)
		{
			return m_MyMissionRecord.GetCollectRecord(MISSION_RECORD_TYPE.P_DOUBLE_PLAY);
		}
		else if (eVar == MISSION_VARIABLES.GET_E_DOUBLEPLAY)
		{
			return GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount(44000018);
		}
		else if (eVar == MISSION_VARIABLES.TODAY_GET_B_DOUBLEPLAY)
		{
			return m_MyMissionRecord.GetDailyRecord(MISSION_RECORD_TYPE.P_DOUBLE_PLAY);
		}
		else if (eVar == MISSION_VARIABLES.IS_B_DOUBLEPLAY)
		{
			return m_MyMissionRecord.GetSingleRecord(MISSION_RECORD_TYPE.P_DOUBLE_PLAY);
		}
		else if (eVar == MISSION_VARIABLES.IS_B_DOUBLEPLAY_EMBLEM)
		{
			return m_MyMissionRecord.GetEmblemSingleRecord(MISSION_RECORD_TYPE.P_DOUBLE_PLAY);
		}
		else if (eVar == MISSION_VARIABLES.GET_B_PERFECTGAME)
		{
			return m_MyMissionRecord.GetCollectRecord(MISSION_RECORD_TYPE.P_PERFECTGAME);
		}
		else if (eVar == MISSION_VARIABLES.GET_E_PERFECTGAME)
		{
			return GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount(44000019);
		}
		else if (eVar == MISSION_VARIABLES.TODAY_GET_B_PERFECTGAME)
		{
			return m_MyMissionRecord.GetDailyRecord(MISSION_RECORD_TYPE.P_PERFECTGAME);
		}
		else if (eVar == MISSION_VARIABLES.IS_B_PERFECTGAME_EMBLEM)
		{
			return m_MyMissionRecord.GetEmblemSingleRecord(MISSION_RECORD_TYPE.P_PERFECTGAME);
		}
		else if (eVar == MISSION_VARIABLES.GET_B_NOHITNORUN)
		{
			return m_MyMissionRecord.GetCollectRecord(MISSION_RECORD_TYPE.P_NOHITNORUN);
		}
		else if (eVar == MISSION_VARIABLES.GET_E_NOHITNORUN)
		{
			return GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount(44000020);
		}
		else if (eVar == MISSION_VARIABLES.TODAY_GET_B_NOHITNORUN)
		{
			return m_MyMissionRecord.GetDailyRecord(MISSION_RECORD_TYPE.P_NOHITNORUN);
		}
		else if (eVar == MISSION_VARIABLES.IS_B_NOHITNORUN_EMBLEM)
		{
			return m_MyMissionRecord.GetEmblemSingleRecord(MISSION_RECORD_TYPE.P_NOHITNORUN);
		}
		else if (eVar == MISSION_VARIABLES.GET_B_SEASONV)
		{
			return m_MyMissionRecord.GetCollectRecord(MISSION_RECORD_TYPE.L_SEASON_VICTORY);
		}
		else if (eVar == MISSION_VARIABLES.GET_E_SEASONV)
		{
			return GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount(44000021);
		}	
		else if (eVar == MISSION_VARIABLES.IS_B_SEASONV_EMBLEM)
		{
			return m_MyMissionRecord.GetEmblemSingleRecord(MISSION_RECORD_TYPE.L_SEASON_VICTORY);
		}
		else if (eVar == MISSION_VARIABLES.GET_B_POSTSEASONV)
		{
			return m_MyMissionRecord.GetCollectRecord(MISSION_RECORD_TYPE.L_POSTSEASON_VICTORY);
		}
		else if (eVar == MISSION_VARIABLES.GET_E_POSTSEASONV)
		{
			return GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount(44000022);
		}
		else if (eVar == MISSION_VARIABLES.IS_B_POSTSEASONV_EMBLEM)
		{
			return m_MyMissionRecord.GetEmblemSingleRecord(MISSION_RECORD_TYPE.L_POSTSEASON_VICTORY);
		}
		else if (eVar == MISSION_VARIABLES.GET_B_HOF)
		{
			return m_MyMissionRecord.GetCollectRecord(MISSION_RECORD_TYPE.L_HOF);
		}
		else if (eVar == MISSION_VARIABLES.GET_E_HOF)
		{
			return GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount(44000023);
		}
		else if (eVar == MISSION_VARIABLES.IS_B_HOF_EMBLEM)
		{
			return m_MyMissionRecord.GetEmblemSingleRecord(MISSION_RECORD_TYPE.L_HOF);
		}
		else if (eVar == MISSION_VARIABLES.GET_B_POSTSEASONMVP)
		{
			return m_MyMissionRecord.GetCollectRecord(MISSION_RECORD_TYPE.L_POSTSEASON_MVP);
		}
		else if (eVar == MISSION_VARIABLES.GET_E_POSTSEASONMVP)
		{
			return GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount(44000024);
		}
		else if (eVar == MISSION_VARIABLES.IS_B_POSTSEASONMVP_EMBLEM)
		{
			return m_MyMissionRecord.GetEmblemSingleRecord(MISSION_RECORD_TYPE.L_POSTSEASON_MVP);
		}	
		else if (eVar == MISSION_VARIABLES.GET_B_MONTHLYMVP)
		{
			return m_MyMissionRecord.GetCollectRecord(MISSION_RECORD_TYPE.L_MONTHLY_MVP);
		}
		else if (eVar == MISSION_VARIABLES.GET_E_MONTHLYMVP)
		{
			return GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount(44000025);
		}	
		else if (eVar == MISSION_VARIABLES.IS_B_MONTHLYMVP_EMBLEM)
		{
			return m_MyMissionRecord.GetEmblemSingleRecord(MISSION_RECORD_TYPE.L_MONTHLY_MVP);
		}
		else if (eVar == MISSION_VARIABLES.GET_B_HIDDENV)
		{
			return m_MyMissionRecord.GetCollectRecord(MISSION_RECORD_TYPE.L_HIDDEN_VICTORY);
		}
		else if (eVar == MISSION_VARIABLES.GET_E_HIDDENV)
		{
			return GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount(44000026);
		}
		else if (eVar == MISSION_VARIABLES.IS_B_HIDDENV_EMBLEM)
		{
			return m_MyMissionRecord.GetEmblemSingleRecord(MISSION_RECORD_TYPE.L_HIDDEN_VICTORY);
		}
		else if (eVar == MISSION_VARIABLES.GET_B_5COMBOH)
		{
			return m_MyMissionRecord.GetCollectRecord(MISSION_RECORD_TYPE.H_5COMBOHIT);
		}
		else if (eVar == MISSION_VARIABLES.GET_E_5COMBOH)
		{
			return GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount(44000027);
		}
		else if (eVar == MISSION_VARIABLES.TODAY_GET_B_5COMBOH)
		{
			return m_MyMissionRecord.GetDailyRecord(MISSION_RECORD_TYPE.H_5COMBOHIT);
		}
		else if (eVar == MISSION_VARIABLES.IS_B_5COMBOH)
		{
			return m_MyMissionRecord.GetSingleRecord(MISSION_RECORD_TYPE.H_5COMBOHIT);
		}
		else if (eVar == MISSION_VARIABLES.IS_B_5COMBOH_EMBLEM)
		{
			return m_MyMissionRecord.GetEmblemSingleRecord(MISSION_RECORD_TYPE.H_5COMBOHIT);
		}
		else if (eVar == MISSION_VARIABLES.GET_B_1000MH)
		{
			return m_MyMissionRecord.GetCollectRecord(MISSION_RECORD_TYPE.H_1000MH);
		}
		else if (eVar == MISSION_VARIABLES.GET_E_1000MH)
		{
			return GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount(44000028);
		}
		else if (eVar == MISSION_VARIABLES.TODAY_GET_B_1000MH)
		{
			return m_MyMissionRecord.GetDailyRecord(MISSION_RECORD_TYPE.H_1000MH);
		}
		else if (eVar == MISSION_VARIABLES.IS_B_1000MH)
		{
			return m_MyMissionRecord.GetSingleRecord(MISSION_RECORD_TYPE.H_1000MH);
		}
		else if (eVar == MISSION_VARIABLES.IS_B_1000MH_EMBLEM)
		{
			return m_MyMissionRecord.GetEmblemSingleRecord(MISSION_RECORD_TYPE.H_1000MH);
		}
		else if (eVar == MISSION_VARIABLES.GET_B_PLAYERCOMBINATION)
		{
			return m_MyMissionRecord.GetCollectRecord(MISSION_RECORD_TYPE.S_CARDMIX_COUNT);
		}
		else if (eVar == MISSION_VARIABLES.GET_E_PLAYERCOMBINATION)
		{
			return GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount(44000029);
		}
		else if (eVar == MISSION_VARIABLES.TODAY_GET_B_PLAYERCOMBINATION)
		{
			return m_MyMissionRecord.GetDailyRecord(MISSION_RECORD_TYPE.S_CARDMIX_COUNT);
		}
		else if (eVar == MISSION_VARIABLES.IS_B_PLAYERCOMBINATION_EMBLEM)
		{
			return m_MyMissionRecord.GetEmblemSingleRecord(MISSION_RECORD_TYPE.S_CARDMIX_COUNT);
		}
		else if (eVar == MISSION_VARIABLES.GET_B_PLAYERBUILDUP)
		{
			return m_MyMissionRecord.GetCollectRecord(MISSION_RECORD_TYPE.S_CARDENCHANT_COUNT);
		}
		else if (eVar == MISSION_VARIABLES.GET_E_PLAYERBUILDUP)
		{
			return GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount(44000030);
		}
		else if (eVar == MISSION_VARIABLES.TODAY_GET_B_PLAYERBUILDUP)
		{
			return m_MyMissionRecord.GetDailyRecord(MISSION_RECORD_TYPE.S_CARDENCHANT_COUNT);
		}
		else if (eVar == MISSION_VARIABLES.IS_B_PLAYERBUILDUP_EMBLEM)
		{
			return m_MyMissionRecord.GetEmblemSingleRecord(MISSION_RECORD_TYPE.S_CARDENCHANT_COUNT);
		}
		else if (eVar == MISSION_VARIABLES.GET_B_PLAYERPICK)
		{
			return m_MyMissionRecord.GetCollectRecord(MISSION_RECORD_TYPE.S_CARDGET_COUNT);
		}
		else if (eVar == MISSION_VARIABLES.GET_E_PLAYERPICK)
		{
			return GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount(44000031);
		}
		else if (eVar == MISSION_VARIABLES.TODAY_GET_B_PLAYERPICK)
		{
			return m_MyMissionRecord.GetDailyRecord(MISSION_RECORD_TYPE.S_CARDGET_COUNT);
		}
		else if (eVar == MISSION_VARIABLES.IS_B_PLAYERPICK_EMBLEM)
		{
			return m_MyMissionRecord.GetEmblemSingleRecord(MISSION_RECORD_TYPE.S_CARDGET_COUNT);
		}
		else if (eVar == MISSION_VARIABLES.GET_B_HANDPLAY)
		{
			return m_MyMissionRecord.GetCollectRecord(MISSION_RECORD_TYPE.S_HANDPLAY_TIME);
		}
		else if (eVar == MISSION_VARIABLES.GET_E_HANDPLAY)
		{
			return GlobalData.GetLevelManager().m_MyItemManager.GetEmblemCount(44000032);
		}
		else if (eVar == MISSION_VARIABLES.TODAY_GET_B_HANDPLAY)
		{
			return m_MyMissionRecord.GetDailyRecord(MISSION_RECORD_TYPE.S_HANDPLAY_TIME);
		}
		else if (eVar == MISSION_VARIABLES.IS_B_HANDPLAY_EMBLEM)
		{
			return m_MyMissionRecord.GetEmblemSingleRecord(MISSION_RECORD_TYPE.S_HANDPLAY_TIME);
		}
		//기타 체크
		else if( eVar == MISSION_VARIABLES.IS_FIRST_GAME)
		{
			return m_MyMissionRecord.GetSystemRecord(MISSION_SYSTEM_RECORD_TYPE.FIRST_GAME);
		}
		else if( eVar == MISSION_VARIABLES.IS_EXERCISE_GAME_ENTER )
		{
			return m_MyMissionRecord.GetSystemRecord(MISSION_SYSTEM_RECORD_TYPE.EXERCISE_GAME_ENTER);

		}
		else if( eVar == MISSION_VARIABLES.GETCURRENT_INNING )
		{
			return m_MyMissionRecord.GetSystemRecord(MISSION_SYSTEM_RECORD_TYPE.CURRENT_INNING);
		}
		else if( eVar == MISSION_VARIABLES.IS_CHECK_DEFENCE )
		{
			return m_MyMissionRecord.GetSystemRecord(MISSION_SYSTEM_RECORD_TYPE.CHECK_DEFENCE);
		}
		else if( eVar == MISSION_VARIABLES.IS_CHECK_OFFENCE )
		{
			return m_MyMissionRecord.GetSystemRecord(MISSION_SYSTEM_RECORD_TYPE.CHECK_OFFENCE);
		}
		else if( eVar == MISSION_VARIABLES.IS_CHECK_AUTOCONTACT )
		{
			return m_MyMissionRecord.GetSystemRecord(MISSION_SYSTEM_RECORD_TYPE.CHECK_AUTOCONTACT);
		}
		else if( eVar == MISSION_VARIABLES.IS_ENTRY_TEAMMENU )
		{
			// Scene conditions return 1 or 0 from the active game manager rather than reading a
			// stored record.
			return IsTeamMenuScene();
		}
		else if( eVar == MISSION_VARIABLES.IS_LOOK_PLAYERCARD_DETAIL )
		{
			return m_MyMissionRecord.GetSystemRecord(MISSION_SYSTEM_RECORD_TYPE.LOOK_PLAYERCARD_DETAIL);
		}
		else if( eVar == MISSION_VARIABLES.IS_CHANGED_LINEUP )
		{
			return m_MyMissionRecord.GetSystemRecord(MISSION_SYSTEM_RECORD_TYPE.CHANGED_LINEUP);
		}
		else if( eVar == MISSION_VARIABLES.IS_CHANGED_BATTINGORDER )
		{
			return m_MyMissionRecord.GetSystemRecord(MISSION_SYSTEM_RECORD_TYPE.CHANGED_BATTINGORDER);
		}
		else if( eVar == MISSION_VARIABLES.IS_CHANGED_POSITION )
		{
			return m_MyMissionRecord.GetSystemRecord(MISSION_SYSTEM_RECORD_TYPE.CHANGED_POSITION);
		}
		else if( eVar == MISSION_VARIABLES.IS_CHANGED_PLAYER )
		{
			return m_MyMissionRecord.GetSystemRecord(MISSION_SYSTEM_RECORD_TYPE.CHANGED_PLAYER);
		}
		else if( eVar == MISSION_VARIABLES.IS_USED_AUTOCONTACT )
		{
			return m_MyMissionRecord.GetSystemRecord(MISSION_SYSTEM_RECORD_TYPE.USED_AUTOCONTACT);
		}
		else if( eVar == MISSION_VARIABLES.IS_CHANGED_FORMATION )
		{
			return m_MyMissionRecord.GetSystemRecord(MISSION_SYSTEM_RECORD_TYPE.CHANGED_FORMATION);
		}
		else if( eVar == MISSION_VARIABLES.IS_USED_PERFECTBALL )
		{
			return m_MyMissionRecord.GetSystemRecord(MISSION_SYSTEM_RECORD_TYPE.USED_PERFECTBALL);
		}
		else if( eVar == MISSION_VARIABLES.IS_ENCHANT_PLAYERCARD )
		{
			return m_MyMissionRecord.GetSystemRecord(MISSION_SYSTEM_RECORD_TYPE.ENCHANT_PLAYERCARD);
		}
		else if( eVar == MISSION_VARIABLES.IS_COMBINATION_PLAYERCARD )
		{
			return m_MyMissionRecord.GetSystemRecord(MISSION_SYSTEM_RECORD_TYPE.COMBINATION_PLAYERCARD);
		}
		else if( eVar == MISSION_VARIABLES.IS_PICK_PLAYERCARD )
		{
			return m_MyMissionRecord.GetSystemRecord(MISSION_SYSTEM_RECORD_TYPE.PICK_PLAYERCARD);
		}
		else if( eVar == MISSION_VARIABLES.IS_ENTRY_LEAGUEMENU )
		{
			return m_MyMissionRecord.GetSystemRecord(MISSION_SYSTEM_RECORD_TYPE.ENTRY_LEAGUEMENU);
		}
		else if( eVar == MISSION_VARIABLES.IS_ENTRY_LEAGUE_SCHEDULE )
		{
			return m_MyMissionRecord.GetSystemRecord(MISSION_SYSTEM_RECORD_TYPE.ENTRY_LEAGUE_SCHEDULE);
		}
		else if( eVar == MISSION_VARIABLES.IS_ENTRY_PLAY_TO_AIPLAY )
		{
			return m_MyMissionRecord.GetSystemRecord(MISSION_SYSTEM_RECORD_TYPE.ENTRY_PLAY_TO_AIPLAY);
		}
		else if( eVar == MISSION_VARIABLES.IS_ENTRY_AIPLAY_TO_PLAY )
		{
			return m_MyMissionRecord.GetSystemRecord(MISSION_SYSTEM_RECORD_TYPE.ENTRY_AIPLAY_TO_PLAY);
		}
		else if( eVar == MISSION_VARIABLES.IS_LOOK_LEAGUE_RANKING )
		{
			return m_MyMissionRecord.GetSystemRecord(MISSION_SYSTEM_RECORD_TYPE.LOOK_LEAGUE_RANKING);
		}
		else if( eVar == MISSION_VARIABLES.IS_USED_GAMEINSURANCE )
		{
			return m_MyMissionRecord.GetSystemRecord(MISSION_SYSTEM_RECORD_TYPE.USED_GAMEINSURANCE);
		}
		else if( eVar == MISSION_VARIABLES.IS_USED_REMATCH )
		{
			return m_MyMissionRecord.GetSystemRecord(MISSION_SYSTEM_RECORD_TYPE.USED_REMATCH);
		}
		else if( eVar == MISSION_VARIABLES.IS_HOMERUN_GAME_END )
		{
			return m_MyMissionRecord.GetSystemRecord(MISSION_SYSTEM_RECORD_TYPE.HOMERUN_GAME_END);
		}
		else if( eVar == MISSION_VARIABLES.IS_ENCHANT_EXPUP_PLAYERCARD )
		{
			return m_MyMissionRecord.GetSystemRecord(MISSION_SYSTEM_RECORD_TYPE.IS_ENCHANT_EXPUP_PLAYERCARD);
		}
		else if( eVar == MISSION_VARIABLES.IS_CHECK_2S )
		{
			return m_MyMissionRecord.GetSystemRecord(MISSION_SYSTEM_RECORD_TYPE.CHECK_2S);
		}
		else if( eVar == MISSION_VARIABLES.IS_CHECK_RUNNER_BASE )
		{
			return m_MyMissionRecord.GetSystemRecord(MISSION_SYSTEM_RECORD_TYPE.CHECK_RUNNER_BASE);
		}
		else if( eVar == MISSION_VARIABLES.IS_CHECK_FIRST_BATTERBOX )
		{
			return m_MyMissionRecord.GetSystemRecord(MISSION_SYSTEM_RECORD_TYPE.CHECK_FIRST_BATTERBOX);
		}
		else if( eVar == MISSION_VARIABLES.IS_GAMEPLAY_SCENE )
		{
			return IsGamePlayScene();
		}
		else if( eVar == MISSION_VARIABLES.IS_CHECK_GAME_EVENT_END )
		{
			return m_MyMissionRecord.GetSystemRecord(MISSION_SYSTEM_RECORD_TYPE.CHECK_GAME_EVENT_END);
		}
		else if( eVar == MISSION_VARIABLES.IS_CHECK_AUTOPLAY )
		{
			return m_MyMissionRecord.GetSystemRecord(MISSION_SYSTEM_RECORD_TYPE.CHECK_AUTOPLAY);
		}
		else if( eVar == MISSION_VARIABLES.IS_CHECK_MANUALPLAY )
		{
			return m_MyMissionRecord.GetSystemRecord(MISSION_SYSTEM_RECORD_TYPE.CHECK_MANUALPLAY);
		}
		else if( eVar == MISSION_VARIABLES.GET_TEAM_NUMBER )
		{
			// Returns the player's team as an enum number, so a condition can require a specific
			// team.
			return GetTeamNumber();		
		}
		else if( eVar == MISSION_VARIABLES.IS_MAINMENU_SCENE )
		{
			return IsMainmenuScene();
		}
		else if (eVar == MISSION_VARIABLES.IS_B_SWEEP)
		{
			return m_MyMissionRecord.GetSingleRecord(MISSION_RECORD_TYPE.M_SWEEP);
		}

		// Any variable not listed yields 0.
		return 0 ;
	}

	/// <summary>
	/// The int overload serves conditions: it returns the matched ID or 0, where the uint overload
	/// returns a bool.
	/// </summary>
	int IsCompleteMission(int value)
	{
		foreach( uint iCompleteUID in m_CompleteMissionLIst )
		{
			if( iCompleteUID == value )
				return value ;
		}

		return 0;
	}
	
	/// <summary>
	/// Looks up the team UID in the stored team data, converts it with Utility.GetTeamUID to a
	/// KBO_TEAM value, and returns that as an int.
	/// </summary>
	int GetTeamNumber()
	{
		uint iTeamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		KBO_TEAM kteam = Utility.GetTeamUID(iTeamUID);
		return (int)kteam;
	}

	/// <summary>
	/// Returns 1 only when a game manager exists and its class type is the play manager; otherwise
	/// 0, including when no manager is active.
	/// </summary>
	int IsGamePlayScene()
	{
		MonoBehaviourExtend activeScene= GlobalData.GetGameManager() ;
		if ( activeScene!= null && GlobalData.GetGameManager().GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_PLAY_MANAGER )
		{
			return 1;
		}

		return 0;
	}

	/// <summary>
	/// Same test as IsGamePlayScene, but against the single menu manager type.
	/// </summary>
	int IsMainmenuScene()
	{
		MonoBehaviourExtend activeScene= GlobalData.GetGameManager() ;
		if ( activeScene!= null && GlobalData.GetGameManager().GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_SINGLE_MENU )
		{
			return 1;
		}
		
		return 0;
	}

	/// <summary>
	/// Same test again, against the team management manager type.
	/// </summary>
	int IsTeamMenuScene()
	{
		MonoBehaviourExtend activeScene= GlobalData.GetGameManager() ;
		if ( activeScene!= null && GlobalData.GetGameManager().GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_MYTEAM_MANAGEMENT )
		{
			return 1;
		}
		
		return 0;
	}
}
