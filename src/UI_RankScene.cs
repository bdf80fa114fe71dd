/*
 * Runs a ranking screen with point, mission, homerun and event tabs, and acts as the network
 * interface for that screen. Start calls Initialize once. Initialize finds the level and net
 * managers, builds the RankData cache and the RankSceneUI, tells the server which scene is open,
 * sets the fixed labels and opens the point tab. Each tab handler looks up a cached RankGroup or
 * preview: if its m_have flag is set it draws it at once, and if not it sends a request and shows
 * the loading UI. OnReceiveServerMessage reads the reply, fills the same cache entry, sets m_have
 * and draws it, so each list is fetched at most once while the scene lives.
 */
using UnityEngine;
using System;

/// <summary>
/// Holds the GameObject references for one row of the point ranking view; it has no behaviour of
/// its own.
/// </summary>
public class PointRankGroup
{
	public GameObject m_Group = null;
	public GameObject m_Board1;
	public GameObject m_Board2;
	
	public GameObject m_Rank;
	public GameObject m_Name;
	public GameObject m_Team;
	public GameObject m_Point;
	
	public GameObject m_Rank1Icon;
	public GameObject m_Rank2Icon;
	public GameObject m_Rank3Icon;
}

/// <summary>
/// Holds the GameObject references for one row of the homerun ranking view, with extra slots for
/// the player's year and star shown beside the team.
/// </summary>
public class HomerunRankGroup
{
	public GameObject m_Group = null;
	public GameObject m_Board1;
	public GameObject m_Board2;
	
	public GameObject m_Rank;
	public GameObject m_Name;
	public GameObject m_Player;
	public GameObject m_PlayerYear;
	public GameObject m_PlayerStar;
	public GameObject m_PlayerStarIcon;
	public GameObject m_Point;
	
	public GameObject m_Rank1Icon;
	public GameObject m_Rank2Icon;
	public GameObject m_Rank3Icon;
}

/// <summary>
/// Holds the GameObject references for one selectable entry of a sub-menu: two board states, a
/// selection marker and a name.
/// </summary>
public class SubMenuTypeGroup
{
	public GameObject m_Group = null;
	public GameObject m_Board1;
	public GameObject m_Board2;
	public GameObject m_Select;
	public GameObject m_Name;
}

/// <summary>
/// Holds the GameObject references for one row of the mission ranking view.
/// </summary>
public class MissionRankGroup
{
	public GameObject m_Group = null;
	public GameObject m_Board1;
	public GameObject m_Board2;
	
	public GameObject m_Rank;
	public GameObject m_Team;
	public GameObject m_Name;
	public GameObject m_Point;

	public GameObject m_Rank1Icon;
	public GameObject m_Rank2Icon;
	public GameObject m_Rank3Icon;
}

public class RankSceneManager : MonoBehaviourExtend, INetwork
{
	/// <summary>
	/// Created in Initialize. Update checks it for null, so frames before Initialize do nothing.
	/// </summary>
	private RankSceneUI m_SceneUI;
	/// <summary>
	/// Guards Initialize so that a second call returns at once.
	/// </summary>
	bool m_bInitialize = false;

	private s_LevelManager LEVEL_MANAGER = null;
	private s_NetManager NETMANAGER = null;	

	/// <summary>
	/// Cache of every ranking list and mission preview. Entries are filled by server replies and
	/// marked through their m_have flag.
	/// </summary>
	public RankData m_RankManager;

	/// <summary>
	/// The tab now shown. OnBackButton reads it to decide whether Back is used inside the mission
	/// tab.
	/// </summary>
	RANK_SCENE_TAB m_Page;


	///<Point-Rnaking
	bool m_PointRankTotalPage;
	/// <summary>
	/// Used as an array index into m_TotalPointRank and m_WeekPointRank through an int cast. Until
	/// a grade button is pressed it holds the enum's zero value.
	/// </summary>
	TEAM_RATE m_PointRankGrade;
	///Point-Rnaking>

	///<Mission-Rnaking
	bool m_MissionRankTotalPage = false;
	/// <summary>
	/// Index into both m_preveiwList and m_list of the selected mission group. OnMissionButton
	/// resets it to 0, and OnMissionRankSubTypeList sets it from the UI.
	/// </summary>
	int m_MissionSubIndex = 0;
	///Mission-Rnaking>

	///<Homerun-Rnaking
	bool m_HomerunComboPage = false;
	///Homerun-Rnaking>

	#region GameFrame RegistFunction
	public override int GetClassType() { return (int)GAMEMANAGER_TYPE.eGMT_RANK; }
	void Start()
	{
		Initialize();
	}
	#endregion
	#region Network Event Functions
	public void OnConnectServer()
	{//net 접속
	}
	
	public void OnDisconnectServer()
	{//net 접속 해제
	}
	
	/// <summary>
	/// Each case reads its fields in the exact order they appear in the message. Skipping or
	/// reordering a read would shift every later field. Each case also hides the loading UI that
	/// the matching request turned on.
	/// </summary>
	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{//net 메시지 처리
		switch( pType )
		{
		case PROTOCAL_TYPE.A_RANKING_WINNING_LIST:
		{
				GameUI.ActiveLoadingUI( false );
	
				// Header: rank type, rating, then the player's own rank, team name, rate, team ID
				// and point. The name, own rate and team ID are read only to move past them.
				byte nRankType = NETMANAGER.Read.ReadByte();
				byte bRating = NETMANAGER.Read.ReadByte();

				int nMyRank = (int)NETMANAGER.Read.ReadInt32();
				string kMyTeamName = NETMANAGER.Read.ReadString();
				byte bMyrate = NETMANAGER.Read.ReadByte();
				byte bMeTeamID = NETMANAGER.Read.ReadByte();
				int nMyPoint = (int)NETMANAGER.Read.ReadInt32();
				
				RankGroup kGroup = null;
				// The rank type picks the total or weekly array. bRating is used directly as the
				// index, so it must be within that array's bounds.
				if(nRankType==(int)WINNING_RANKTYPE.eWR_ALL)
				{
					kGroup = m_RankManager.m_TotalPointRank[bRating];
				}
				else
				{
					kGroup = m_RankManager.m_WeekPointRank[bRating];
				}
				kGroup.m_have = true;
				kGroup.m_myTeamData.m_rank = nMyRank;
				// A rank of -1 means the player has no rank. In that case the grade comes from the
				// local team's average rate, and the point is forced to 0. For example, rank -1
				// with point 500 stores grade from the average and point 0.
				kGroup.m_myTeamData.m_grade = (nMyRank == -1) ? 
					(byte)Utility.GetTeamRate((int)GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate.GetAvg()) : bRating;
				kGroup.m_myTeamData.m_point = (uint)((nMyRank == -1) ? 0 : nMyPoint);	


				// Every entry is read even past the tenth, so the stream stays aligned. Only
				// indexes 0 to 9 are stored, because m_topRankData is filled up to ten slots.
				byte bRankCount = NETMANAGER.Read.ReadByte();

				for (int i = 0; i < bRankCount; ++i) 
				{
					int nCurrRank = NETMANAGER.Read.ReadInt32();
					string kCurrTeamName = NETMANAGER.Read.ReadString();
					byte bCurrTeamID = NETMANAGER.Read.ReadByte();
					byte bCurrRate = NETMANAGER.Read.ReadByte();
					int nCurrPoint = NETMANAGER.Read.ReadInt32();

					if(i < 10)
					{
						kGroup.m_topRankData[i].m_rank = nCurrRank;
						kGroup.m_topRankData[i].m_teamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, (KBO_TEAM)bCurrTeamID);
						kGroup.m_topRankData[i].m_teamName = kCurrTeamName;
						kGroup.m_topRankData[i].m_grade = bCurrRate;
						kGroup.m_topRankData[i].m_point = (uint)nCurrPoint;
					}
				}

				SetPointRank(kGroup);
			}
			break;

		case PROTOCAL_TYPE.A_RANKING_MYAMBLUM:
			{
				GameUI.ActiveLoadingUI( false );

				// The reply carries only the emblem ID and the player's own rank and point. That
				// ID locates the preview entry to fill.
				int nAmblumID = NETMANAGER.Read.ReadInt32();

				int nMyRank = NETMANAGER.Read.ReadInt32();
				int nMyPoint = NETMANAGER.Read.ReadInt32();

				MissionPreveiw kPreview = m_RankManager.GetMissionRankPreviewGroup((uint)nAmblumID);
				kPreview.m_have = true;
				kPreview.m_MyRank = nMyRank;
				// An unranked player (-1) stores point 0, whatever point the server sent.
				kPreview.m_MyPoint = (uint)((nMyRank == -1) ? 0 : nMyPoint);
				SetMissionPreview(kPreview);
			}
			break;


		case PROTOCAL_TYPE.A_RANKING_AMBLUM_LIST:
			{
				GameUI.ActiveLoadingUI( false );

				// Unlike the winning list, neither the header nor the entries carry a rate byte,
				// so the read sequence differs from the point case.
				int nAmblumID = NETMANAGER.Read.ReadInt32();
				int nMyRank = NETMANAGER.Read.ReadInt32();
				string kMyTeamName = NETMANAGER.Read.ReadString();
				byte bMeTeamID = NETMANAGER.Read.ReadByte();
				int nMyPoint = NETMANAGER.Read.ReadInt32();

				// The reply's emblem ID, not m_MissionSubIndex, picks the group that is filled.
				RankGroup kGroup = m_RankManager.GetMissionRankGroup((uint)nAmblumID);
				kGroup.m_have = true;
				kGroup.m_myTeamData.m_rank = nMyRank;
				kGroup.m_myTeamData.m_point = (uint)((nMyRank == -1) ? 0 : nMyPoint);

				byte bRankCount = NETMANAGER.Read.ReadByte();
				
				for (int i = 0; i < bRankCount; ++i) 
				{
					int nCurrRank = NETMANAGER.Read.ReadInt32();
					string kCurrTeamName = NETMANAGER.Read.ReadString();
					byte bCurrTeamID = NETMANAGER.Read.ReadByte();
					int nCurrPoint = NETMANAGER.Read.ReadInt32();

					if(i < 10)
					{
						kGroup.m_topRankData[i].m_rank = nCurrRank;
						kGroup.m_topRankData[i].m_teamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, (KBO_TEAM)bCurrTeamID);
						kGroup.m_topRankData[i].m_teamName = kCurrTeamName;
						kGroup.m_topRankData[i].m_point = (uint)nCurrPoint;
					}
				}
				
				SetMissionRank(kGroup);
			}
			break;

		case PROTOCAL_TYPE.A_RANKING_HOMERUN_LIST:
			{
				GameUI.ActiveLoadingUI( false );

				// Entries hold a player UID where the other lists hold a team ID, and no team UID
				// is set for them.
				byte bRankType = NETMANAGER.Read.ReadByte();

				int nMyRank = NETMANAGER.Read.ReadInt32();
				string kMyTeamName = NETMANAGER.Read.ReadString();
				int nPlayerUID = NETMANAGER.Read.ReadInt32();
				int nMyPoint = NETMANAGER.Read.ReadInt32();

				RankGroup kGroup = null;
				// Only eHR_MAXCOMBO selects the combo cache. Any other value fills the score
				// cache.
				if(bRankType==(int)HOMERUN_RANKTYPE.eHR_MAXCOMBO)
				{
					kGroup = m_RankManager.m_HomerunComboRank;
				}
				else
				{
					kGroup = m_RankManager.m_HomerunPointRank;
				}
				kGroup.m_have = true;
				kGroup.m_myTeamData.m_rank = nMyRank;
				// An unranked player also gets player UID 0, so no player is shown for their row.
				kGroup.m_myTeamData.m_playerUID = (uint)((nMyRank == -1) ? 0 : nPlayerUID);
				kGroup.m_myTeamData.m_point = (uint)((nMyRank == -1) ? 0 : nMyPoint);

				byte bRankCount = NETMANAGER.Read.ReadByte();
				
				for (int i = 0; i < bRankCount; ++i) 
				{
					int nCurrRank = NETMANAGER.Read.ReadInt32();
					string kCurrTeamName = NETMANAGER.Read.ReadString();
					int nCurrPlayerUID = NETMANAGER.Read.ReadInt32();
					int nCurrPoint = NETMANAGER.Read.ReadInt32();
					
					if(i < 10)
					{
						kGroup.m_topRankData[i].m_rank = nCurrRank;
						kGroup.m_topRankData[i].m_teamName = kCurrTeamName;
						kGroup.m_topRankData[i].m_playerUID = (uint)nCurrPlayerUID;
						kGroup.m_topRankData[i].m_point = (uint)nCurrPoint;
					}
				}
				
				SetHomerunRank(kGroup);
			}
			break;
		}
	}
	#endregion

#region EVENT

	/// <summary>
	/// Tells the server the client is now on the ranking scene. Initialize sends it once, after the
	/// interface is registered.
	/// </summary>
	void _NOTIFY_GAME_SCENE()
	{
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.N_GAME_SCENE );
		NETMANAGER.Write.Serialize( (byte)E_SERVER_GAME_SCENE.eGS_RANKING );	
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Each request turns on the loading UI, and the matching case in OnReceiveServerMessage turns
	/// it off. The written fields must match what the server expects for the protocol.
	/// </summary>
	void _REQ_RANKING_WINNING_LIST(WINNING_RANKTYPE RankingType, TEAM_RATE Rating)
	{
		GameUI.ActiveLoadingUI( true );

		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_RANKING_WINNING_LIST );
		NETMANAGER.Write.Serialize( (byte)RankingType );	
		NETMANAGER.Write.Serialize( (byte)Rating );	

		NETMANAGER.Write.SerializeEnd();
	}


	void _REQ_RANKING_MYAMBLUM(uint nAmblumID)
	{
		GameUI.ActiveLoadingUI( true );

		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_RANKING_MYAMBLUM );
		NETMANAGER.Write.Serialize( (int)nAmblumID );
		
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Sends R_RANKING_AMBLUM_LIST, whose reply is handled as A_RANKING_AMBLUM_LIST and fills the
	/// full mission list, not the preview.
	/// </summary>
	void _REQ_RANKING_MYAMBLUM_LIST(uint nAmblumID)
	{
		GameUI.ActiveLoadingUI( true );

		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_RANKING_AMBLUM_LIST );
		NETMANAGER.Write.Serialize( (int)nAmblumID );
		
		NETMANAGER.Write.SerializeEnd();
		
	}

	void _REQ_RAKNING_HOMERUN_LIST(HOMERUN_RANKTYPE RankType)
	{
		GameUI.ActiveLoadingUI( true );

		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_RANKING_HOMERUN_LIST );
		NETMANAGER.Write.Serialize( (byte)RankType );	
		NETMANAGER.Write.SerializeEnd();
	}

#endregion
	
#region [ SCENE FUNCTIONS ]
	
	/// <summary>
	/// UI초기 생성 처리 	
	/// </summary>
	private void Initialize()
	{
		// A second call returns at once, so managers, cache and UI are built only once.
		if(m_bInitialize)
		{
			return;
		}
		
		m_bInitialize = true;
		
		
		// Both managers are found by object name. If an object is missing, its field stays null.
		GameObject objLevelManager = GameObject.Find("LevelManager");
		if(objLevelManager)
		{
			LEVEL_MANAGER = objLevelManager.GetComponent<s_LevelManager>();
		}
		
		//네트워크 관리 
		GameObject objNetManager = GameObject.Find("NetManager");
		if(objNetManager)
		{
			NETMANAGER = objNetManager.GetComponent<s_NetManager>();
			
			// Registers this object so that server messages are sent to OnReceiveServerMessage.
			NETMANAGER.SetInterface(this);
		}
		
		//통합 GameData
		
		GlobalData.SetLevelManager(LEVEL_MANAGER);
		// Later calls in this class reach the string table through GlobalData.GetLevelManager(),
		// which relies on this call.
		GlobalData.SetGameManager(this);

		///<랭킹 리스트 생성 & UI 초기화
		m_RankManager = new RankData();
		m_RankManager.Initialize();
		// Fills m_MissionRank. The mission handlers look it up by MISSION_GROUP and use the result
		// without checking it.
		m_RankManager.CreateMissionRankList();
		
		m_SceneUI = new RankSceneUI();
		m_SceneUI.Initialize(this);
		///랭킹 리스트 생성 & UI 초기화>

		if(GlobalUIManager.Instance != null)
		{
			GlobalUIManager.Instance.SceneChangeSetting();
		}

		_NOTIFY_GAME_SCENE();

		///<String Table
		BCommonStringTBL tbl = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);

		m_SceneUI.SetMissionRankMyPointTitle(tbl.GetString(220501u));
		m_SceneUI.SetMissionRankMyRankTitle(tbl.GetString(220507u));
		m_SceneUI.SetMissionRankMyPointUnit(tbl.GetString(220506u));
		
		m_SceneUI.SetHomerunRankText1(tbl.GetString(220502u));
		m_SceneUI.SetHomerunRankText2(tbl.GetString(220503u));
		
		m_SceneUI.SetPointRankUpdateDesc(tbl.GetString(220504u));
		m_SceneUI.SetMissionRankUpdateDesc(tbl.GetString(220504u));
		m_SceneUI.SetHomerunRankUpdateDesc(tbl.GetString(220504u));
		///String Table>

		m_PointRankTotalPage = true;
		OnPointButton();

		BGMManager.Instance.PlayMenuBGM();
	}

	/// <summary>
	/// Sets the player's own row, clears the list, then pushes all ten slots. It does not use the
	/// count the server sent, so slots not filled by a reply keep whatever RankData holds there.
	/// </summary>
	void SetPointRank(RankGroup group)
	{
		m_SceneUI.SetPointRankMyTeamData(group.m_myTeamData);
	
		m_SceneUI.ClearPointRankData();
		
		for (int i = 0; i < 10; ++i) 
		{
			m_SceneUI.SetPointRankData(i, group.m_topRankData[i]);
		}
	}

	/// <summary>
	/// An unranked player (-1) is shown a table string with an empty unit. Otherwise the rank
	/// number is shown with a unit string.
	/// </summary>
	void SetMissionPreview(MissionPreveiw mp)
	{
		m_SceneUI.SetMissionRankMyPointValue( mp.m_MyPoint.ToString() );

		BCommonStringTBL tbl = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
		if(mp.m_MyRank == -1)
		{
			m_SceneUI.SetMissionRankMyRankValue( tbl.GetString(220498u) );
			m_SceneUI.SetMissionRankMyRankUnit(string.Empty);
		}
		else
		{
			m_SceneUI.SetMissionRankMyRankValue( mp.m_MyRank.ToString() );
			m_SceneUI.SetMissionRankMyRankUnit( tbl.GetString(220228u) );
		}
	}


	/// <summary>
	/// Highlights the emblem at m_MissionSubIndex before drawing the player's own row and the ten
	/// list slots.
	/// </summary>
	void SetMissionRank(RankGroup group)
	{
		m_SceneUI.SetSelectMissionRankEmblem(m_MissionSubIndex);
		
		m_SceneUI.SetMissionRankMyTeamData(group.m_myTeamData);

		m_SceneUI.ClearMissionRankData();

		for (int i = 0; i < 10; ++i) 
		{
			m_SceneUI.SetMissionRankData(i, group.m_topRankData[i]);
		}
	}

	void SetHomerunRank(RankGroup group)
	{
		m_SceneUI.SetHomerunRankMyTeamData(group.m_myTeamData);
		
		m_SceneUI.ClearHomerunRankData();
		
		for (int i = 0; i < 10; ++i) 
		{
			m_SceneUI.SetHomerunRankData(i, group.m_topRankData[i]);
		}
	}

#endregion	
	
#region EventFunctios

	public override void RJoystickOnPress( RJoyStick stick )
	{
	}
	
	public override void RJoyStickOnRelease( RJoyStick stick )
	{
	}
	
	public override void RJoyStickOnChange( RJoyStick stick )
	{
	}
	
	public override void OnUIEvent( GameObject go, POINTER_INFO pInfo )
	{
	}
	
	public override void OnReport( OBJECT_REPORT_TYPE reportType, GameObject go )
	{
	}
	
	public override void OnMotionComplete( GameObject go, PLAYER_MOTION2 motion )
	{
	}
	
	public override void OnMotionComplete( GameObject go, PLAYER_MOTION_TYPE motion )
	{
	}

	/// <summary>
	/// Returns false when Back was used here, which happens only on the mission tab's full list: it
	/// steps back to the mission menu. It returns true in every other case.
	/// </summary>
	public bool OnBackButton()
	{
		if(m_Page == RANK_SCENE_TAB.eRST_MISSION && m_MissionRankTotalPage)
		{
			m_MissionRankTotalPage = false;
			m_SceneUI.SetMissionRankMenuGroup( true );
			m_SceneUI.ShowMissionRankScrollGroup( false );
			return false;
		}
		
		return true;
	}

	/// <summary>
	/// Passes each frame on to the scene UI once it exists.
	/// </summary>
	void Update()
	{
		if(m_SceneUI != null)
			m_SceneUI.Update();
	}
	
	/// <summary>
	/// Picks the cache by total/weekly flag and grade. For example, weekly with eTR_STAR uses
	/// m_WeekPointRank[(int)eTR_STAR]; the reply's bRating then fills the same slot. The tab panels
	/// switch whether the data is cached or still on its way.
	/// </summary>
	void OnPointButton()
	{
		RankGroup kGroup = null;
		if(m_PointRankTotalPage)
		{
			kGroup = m_RankManager.m_TotalPointRank[(int)m_PointRankGrade];
		}
		else
		{
			kGroup = m_RankManager.m_WeekPointRank[(int)m_PointRankGrade];
		}
		
		if(kGroup.m_have)
		{
			SetPointRank(kGroup);
		}
		else
		{
			_REQ_RANKING_WINNING_LIST((m_PointRankTotalPage) ? WINNING_RANKTYPE.eWR_ALL : WINNING_RANKTYPE.eWR_WEEKLY, m_PointRankGrade);
		}

		m_Page = RANK_SCENE_TAB.eRST_POINT;
		m_SceneUI.ShowPointRankGroup( true );
		m_SceneUI.ShowHomerunRankGroup( false );
		m_SceneUI.ShowMissionRankGroup( false );
		m_SceneUI.ShowEventRankGroup( false );
		
		m_SceneUI.SetPointRankGradeButtonSelect( m_PointRankGrade );
		
	}
	
	/// <summary>
	/// Always opens on the eMG_DEFENCE group at sub index 0. kGroup is used without a null check,
	/// so CreateMissionRankList must have added that group.
	/// </summary>
	void OnMissionButton()
	{
	
		MissionRankListGroup kGroup = null;
		m_RankManager.m_MissionRank.TryGetValue(MISSION_GROUP.eMG_DEFENCE, out kGroup);
		
		m_MissionSubIndex = 0;
		
		if(kGroup.m_preveiwList[m_MissionSubIndex].m_have)
		{
			SetMissionPreview(kGroup.m_preveiwList[m_MissionSubIndex]);
		}
		else
		{
			_REQ_RANKING_MYAMBLUM(kGroup.m_preveiwList[m_MissionSubIndex].m_emblenUID);
		}
		
		m_Page = RANK_SCENE_TAB.eRST_MISSION;
		m_SceneUI.ShowPointRankGroup( false );
		m_SceneUI.ShowHomerunRankGroup( false );
		m_SceneUI.ShowMissionRankGroup( true );
		m_SceneUI.ShowEventRankGroup( false );
		
		// Leaves the full-list view, so the tab always opens on the menu and preview.
		m_MissionRankTotalPage = false;
		
		m_SceneUI.SetMissionRankMenuGroup( true );
		m_SceneUI.ShowMissionRankScrollGroup( false );
		m_SceneUI.SetSelectEmblemDefaultIndex();
	}
	
	void OnHomerunButton()
	{
		RankGroup kGroup = null;
		if(m_HomerunComboPage)
		{
			kGroup = m_RankManager.m_HomerunComboRank;
		}
		else
		{
			kGroup = m_RankManager.m_HomerunPointRank;
		}
		
		if(kGroup.m_have)
		{
			SetHomerunRank(kGroup);
		}
		else
		{
			_REQ_RAKNING_HOMERUN_LIST((m_HomerunComboPage) ? HOMERUN_RANKTYPE.eHR_MAXCOMBO : HOMERUN_RANKTYPE.eHR_MAXSCORE);
		}

		m_Page = RANK_SCENE_TAB.eRST_HOMERUN;
		m_SceneUI.ShowPointRankGroup( false );
		m_SceneUI.ShowHomerunRankGroup( true );
		m_SceneUI.ShowMissionRankGroup( false );
		m_SceneUI.ShowEventRankGroup( false );
		
		// The title text depends on which homerun list is shown.
		BCommonStringTBL tbl = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
		if(m_HomerunComboPage)
		{
			m_SceneUI.SetHomerunRankTitlePoint(tbl.GetString(220792u));
		}
		else
		{
			m_SceneUI.SetHomerunRankTitlePoint(tbl.GetString(220793u));
		}
	}
	
	/// <summary>
	/// Records the event tab but hides all four groups, the event group included.
	/// </summary>
	void OnEventButton()
	{
		m_Page = RANK_SCENE_TAB.eRST_EVENT;
		m_SceneUI.ShowPointRankGroup( false );
		m_SceneUI.ShowHomerunRankGroup( false );
		m_SceneUI.ShowMissionRankGroup( false );
		m_SceneUI.ShowEventRankGroup( false );
	}
	
	/// <summary>
	/// Only sets the state and does not redraw; OnPointButton must run afterwards for the change to
	/// show.
	/// </summary>
	void SetPointRankList(bool total, TEAM_RATE rate)
	{
		m_PointRankGrade = rate;
		m_PointRankTotalPage = total;
	}
	
	/// <summary>
	/// Each grade button sets the grade and then reloads the point tab, keeping the current total
	/// or weekly choice.
	/// </summary>
	void OnPointRankGradeButton1()
	{
		m_PointRankGrade = TEAM_RATE.eTR_BASIC;
		OnPointButton();
	}
	
	void OnPointRankGradeButton2()
	{
		m_PointRankGrade = TEAM_RATE.eTR_REGULAR;
		OnPointButton();
	}
	
	void OnPointRankGradeButton3()
	{
		m_PointRankGrade = TEAM_RATE.eTR_STAR;
		OnPointButton();
	}
	
	void OnPointRankGradeButton4()
	{
		m_PointRankGrade = TEAM_RATE.eTR_GOLDEN;
		OnPointButton();
	}
	
	void OnPointRankGradeButton5()
	{
		m_PointRankGrade = TEAM_RATE.eTR_LEGEND;
		OnPointButton();
	}
	
	/// <summary>
	/// The two type buttons switch between the total and weekly lists, keeping the current grade.
	/// </summary>
	void OnPointRankTypeButton1()
	{
		m_PointRankTotalPage = true;
		OnPointButton();
	}
	
	void OnPointRankTypeButton2()
	{
		m_PointRankTotalPage = false;
		OnPointButton();
	}
	
	/// <summary>
	/// The two buttons switch between the score list and the combo list, then reload the homerun
	/// tab.
	/// </summary>
	void OnHomerunRankButton1()
	{
		m_HomerunComboPage = false;
		OnHomerunButton();
	}
	
	void OnHomerunRankButton2()
	{
		m_HomerunComboPage = true;
		OnHomerunButton();
	}
	
	/// <summary>
	/// Switches to the scroll view. The selected emblem index is cast to MISSION_GROUP. The cached
	/// full list is checked in m_list, but a request uses the preview entry's emblem UID, and the
	/// reply finds its group by that ID.
	/// </summary>
	void OnMissionRankTotalButton()
	{
		m_MissionRankTotalPage = true;

		m_SceneUI.SetMissionRankMenuGroup( false );
		m_SceneUI.ShowMissionRankScrollGroup( true );
		
		MISSION_GROUP group = (MISSION_GROUP)m_SceneUI.GetSelectEmblemIndex();
		
		MissionRankListGroup kGroup = null;
		m_RankManager.m_MissionRank.TryGetValue(group, out kGroup);
		
		if(kGroup.m_list[(int)m_MissionSubIndex].m_have)
		{
			SetMissionRank(kGroup.m_list[(int)m_MissionSubIndex]);
		}
		else
		{
			_REQ_RANKING_MYAMBLUM_LIST(kGroup.m_preveiwList[(int)m_MissionSubIndex].m_emblenUID);
		}
	}
	
	/// <summary>
	/// Called from outside with the UI selection already made. It stores the chosen sub index, then
	/// shows or requests that emblem's preview within the selected group.
	/// </summary>
	public void OnMissionRankSubTypeList()
	{
		m_MissionSubIndex = m_SceneUI.GetMissionRankSelectElem();
		
		MISSION_GROUP group = (MISSION_GROUP)m_SceneUI.GetSelectEmblemIndex();
		
		MissionRankListGroup kGroup = null;
		m_RankManager.m_MissionRank.TryGetValue(group, out kGroup);
		
		if(kGroup.m_preveiwList[m_MissionSubIndex].m_have)
		{
			SetMissionPreview(kGroup.m_preveiwList[m_MissionSubIndex]);
		}
		else
		{
			_REQ_RANKING_MYAMBLUM(kGroup.m_preveiwList[m_MissionSubIndex].m_emblenUID);
		}
		
	}
	
#endregion
	
#region	Debug

	/// <summary>
	/// Hands immediate-mode GUI drawing to Utility.OnGUI every GUI pass.
	/// </summary>
	void OnGUI()
	{
		Utility.OnGUI();
	}

#endregion
}
