using UnityEngine;
using System.Collections.Generic;


public class MissionSceneManager : MonoBehaviourExtend, INetwork
{
	//	for Quick Access to Interface - Do not Edit Here
	//------------------------------------------------------------------------

	s_LevelManager	LEVEL_MANAGER;
	s_NetManager	NETMANAGER;
	
	
	
	//------------------------------------------------------------------------
	
	
	MissionSceneUI	m_SceneUI;

	public bool		m_bMissionTool = false;
	
	
	
	
	public override int GetClassType()
	{
		return (int)GAMEMANAGER_TYPE.eGMT_MISSION;
	}
	
	void Start()
	{
		GameObject	go;
		
		go = GameObject.Find( "LevelManager" );
		if ( go )
		{
			LEVEL_MANAGER = go.GetComponent<s_LevelManager>();
		}
		
		GameObject	go1 = GameObject.Find( "NetManager" );
		if ( go1 )
		{
			NETMANAGER = go1.GetComponent<s_NetManager>();
			NETMANAGER.SetInterface( this );
		}
		
		
		GameObject goUICamera   = GameObject.Find( "UICamera" );
		GlobalData.SetCurrentUICamera( goUICamera );
			
		GlobalData.SetLevelManager( LEVEL_MANAGER );
		GlobalData.SetGameManager( this );
		
		// create 
		m_SceneUI = new MissionSceneUI();
		if( m_SceneUI.Initialize( this, null ) == false )
		{
			Debug.LogError( " MissionSceneManager Initialize Failed!! " );
			return;
		}
		m_SceneUI.SetManager( this );
		LEVEL_MANAGER.m_GameUIManager.SetSceneUI( m_SceneUI );
		
		
		m_SceneUI.ToggleMissionScene( false );
		
		// init mission
		InitProgressMissionList();
		
		if ( GlobalUIManager.Instance != null )
		{
        	GlobalUIManager.Instance.ShowTopbar( false );
        	GlobalUIManager.Instance.ShowTopbar( true );

			GlobalUIManager.Instance.SetActive_MissionPushIcon( false );
			
			GlobalUIManager.Instance.SceneChangeSetting();
		}
		
		BGMManager.Instance.PlayMenuBGM();
	}
	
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
	
	public override void OnMotionComplete( GameObject go, PLAYER_MOTION_TYPE motion ) 
	{
	}
	
	public override void OnMotionComplete( GameObject go, PLAYER_MOTION2 motion )  
	{
	}
	
	
	
	public	bool	OnBackButton()
	{
		if( m_SceneUI.IsActive_EmblemStepDlg() )
		{
			OnEmblemStepDlgCloseBtn();
			return false;
		}
		return true;
	}
	
	public	void 	OnReceiveServerMessage( PROTOCAL_TYPE pType )
	{
	}
	
	public	void	OnConnectServer()
	{
	}
	
	public	void	OnDisconnectServer()
	{
	}
		
		
	// 진행중인 미션 리스트 생성.
	void InitProgressMissionList()
	{
		bool	isCheckedFirstSlot = false;
		
		List<uint>		tempList = LEVEL_MANAGER.m_MissionManager.GetAcceptedMissionList();
		MissionInfo		tempInfo = null;
		for( int ii = 0; ii < tempList.Count; ii++ )
		{
			tempInfo = LEVEL_MANAGER.m_MissionManager.GetProgressMissionInfo( tempList[ii] );
			
			// m_AcceptedMissionList에 저장된 후에 지우는 경우가 있음...
			if ( tempInfo != null && tempInfo.State != MISSION_STATE.COMPLETE )
			{
				Debug.Log( "mission type : " + tempInfo.Type.ToString() +"mission id :" +  tempInfo.UID.ToString() );
				
				// 특정 미션만 표시
				if ( tempInfo.Type == MISSION_TYPE.ASSIGN || tempInfo.Type == MISSION_TYPE.DAILY)
				{
					m_SceneUI.AddMission( tempInfo );
					
					if ( !isCheckedFirstSlot )
					{
						isCheckedFirstSlot = true;
						m_SceneUI.SetActive_SelectSlot( 0, true );
						m_SceneUI.SetDetailInfo( tempInfo );
					}
				}
			}
		}
	}
	
	
	// 엠블럼 리스트
	void InitEmblemList()
	{
		List<InvenData> allInvenDataList = LEVEL_MANAGER.m_MyItemManager.GetList( E_ITEM.E_EMBLEM_ITEM );
		
		
		if ( allInvenDataList.Count > 0 )
		{
			int list_count = allInvenDataList.Count/6;
			if ( allInvenDataList.Count%6 > 0 )
				list_count ++;
			
			if ( list_count < 2 )
				list_count = 2;
			
			int	tempallDataIter = 0;
			
			for( int ii = 0; ii < list_count; ii++ )
			{
				InvenData[]		tempArr = new InvenData[6];
				for( int jj = 0; jj < 6; jj++ )
				{
					tempArr[jj] = new InvenData();
					
					if ( tempallDataIter<allInvenDataList.Count )
					{
						tempArr[jj] = allInvenDataList[tempallDataIter];
					}
					else
					{
						tempArr[jj].ItemUID = 0;
					}
					
					tempallDataIter++;
				}

				m_SceneUI.AddEmblem( tempArr, ii );
			}
		}
		else
		{
			// 엠블럼이 하나도 없을때 2줄은 표시. 
			int line_count = 2;
			int	temp_iter = 0;
			for( int ii = 0; ii < line_count; ii++ )
			{
				InvenData[]		tempArr = new InvenData[6];
				for( int jj = 0; jj < 6; jj++ )
				{
					tempArr[jj] = new InvenData();
					tempArr[jj].ItemUID = 0;
					temp_iter++;
				}

				m_SceneUI.AddEmblem( tempArr, ii );
			}
		}
	}
	
	void OnEmblemButton()
	{
		m_SceneUI.ToggleMissionScene( true );
		m_SceneUI.ClearEmblemList();
		InitEmblemList();
	}
	
	void OnMissionButton()
	{
		m_SceneUI.ToggleMissionScene( false );
		m_SceneUI.ClearProgressMissionLIst();
		InitProgressMissionList();
	}
	
	
	
	
	
	void OnSelectItem()
	{
		m_SceneUI.InitSlotState();
		
		uint temp = m_SceneUI.GetSelectedSlot();
		if ( temp > 0 )
		{
			MissionInfo tempInfo = LEVEL_MANAGER.m_MissionManager.GetProgressMissionInfo( temp );
			if ( tempInfo != null )
			{
				m_SceneUI.SetDetailInfo( tempInfo );
			}
		}
	}
	
	
	// 엠블럼 스텝 닫기
	void OnEmblemStepDlgCloseBtn()
	{
		m_SceneUI.SetActive_EmblemStepDlg( false );
	}
	
	
	void OnSelectEmblemSlot()
	{
		EmblemInfo tempInfo = m_SceneUI.GetSelectEmblemSlot();
		if ( tempInfo == null )
		{
			return;
		}
		
		GameObject.Find("Eff_Select").audio.Play();
		
		m_SceneUI.SetActive_EmblemStepDlg( true );
		m_SceneUI.SetEmblemInfo( tempInfo );

	}

	
	void OnGUI()
	{
		if ( m_bMissionTool == true )
		{
			int start_pos = 10;
			if ( GUI.Button( new Rect( start_pos, 10, 100, 30 ), "히든우승" ) == true )
			{
				LEVEL_MANAGER.m_MissionManager.AddMissionRecord_Test( MISSION_RECORD_TYPE.L_HIDDEN_VICTORY, 1 );
			}
			
			if ( GUI.Button( new Rect( start_pos, 50, 100, 30 ), "포스트MVP" ) == true )
			{
				LEVEL_MANAGER.m_MissionManager.AddMissionRecord_Test( MISSION_RECORD_TYPE.L_POSTSEASON_MVP, 1 );
			}
			
			if ( GUI.Button( new Rect( start_pos, 90, 100, 30 ), "3루타" ) == true )
			{
				LEVEL_MANAGER.m_MissionManager.AddMissionRecord_Test( MISSION_RECORD_TYPE.B_HIT3, 1 );
			}
			
			if ( GUI.Button( new Rect( start_pos, 130, 100, 30 ), "포스트우승" ) == true )
			{
				LEVEL_MANAGER.m_MissionManager.AddMissionRecord_Test( MISSION_RECORD_TYPE.L_POSTSEASON_VICTORY, 1 );
			}
			
			
			if ( GUI.Button( new Rect( start_pos, 170, 100, 30 ), "볼넷" ) == true )
			{
				LEVEL_MANAGER.m_MissionManager.AddMissionRecord_Test( MISSION_RECORD_TYPE.B_BALLS, 1 );
			}
			
			if ( GUI.Button( new Rect( start_pos, 210, 100, 30 ), "도루성공" ) == true )
			{
				LEVEL_MANAGER.m_MissionManager.AddMissionRecord_Test( MISSION_RECORD_TYPE.B_STEAL_SUCCESS, 1 );
			}
			
			if ( GUI.Button( new Rect( start_pos, 250, 100, 30 ), "희생번트" ) == true )
			{
				LEVEL_MANAGER.m_MissionManager.AddMissionRecord_Test( MISSION_RECORD_TYPE.B_SACRIFICE_HIT, 1 );
			}
			
			if ( GUI.Button( new Rect( start_pos, 290, 100, 30 ), "희생타" ) == true )
			{
				LEVEL_MANAGER.m_MissionManager.AddMissionRecord_Test( MISSION_RECORD_TYPE.B_SACRIFICE_FLY, 1 );
			}
			
			if ( GUI.Button( new Rect( start_pos, 330, 100, 30 ), "탈삼진" ) == true )
			{
				LEVEL_MANAGER.m_MissionManager.AddMissionRecord_Test( MISSION_RECORD_TYPE.P_STRIKEOUTS, 1 );
			}
			
			if ( GUI.Button( new Rect( start_pos, 370, 100, 30 ), "완투" ) == true )
			{
				LEVEL_MANAGER.m_MissionManager.AddMissionRecord_Test( MISSION_RECORD_TYPE.P_CG, 1 );
			}
			
			if ( GUI.Button( new Rect( start_pos, 410, 100, 30 ), "완봉" ) == true )
			{
				LEVEL_MANAGER.m_MissionManager.AddMissionRecord_Test( MISSION_RECORD_TYPE.P_SHO, 1 );
			}
			
			if ( GUI.Button( new Rect( start_pos, 450, 100, 30 ), "실점" ) == true )
			{
				LEVEL_MANAGER.m_MissionManager.AddMissionRecord_Test( MISSION_RECORD_TYPE.P_RUNS, 1 );
			}
			
			
			
			start_pos = 100;
			if ( GUI.Button( new Rect( start_pos, 10, 100, 30 ), "세이브" ) == true )
			{
				LEVEL_MANAGER.m_MissionManager.AddMissionRecord_Test( MISSION_RECORD_TYPE.P_SAVE, 1 );
			}
			
			if ( GUI.Button( new Rect( start_pos, 50, 100, 30 ), "퀄리티스타트" ) == true )
			{
				LEVEL_MANAGER.m_MissionManager.AddMissionRecord_Test( MISSION_RECORD_TYPE.P_QS, 1 );
			}
			
			if ( GUI.Button( new Rect( start_pos, 90, 100, 30 ), "사이클링" ) == true )
			{
				LEVEL_MANAGER.m_MissionManager.AddMissionRecord_Test( MISSION_RECORD_TYPE.B_CYCLINGHIT, 1 );
			}
			
			if ( GUI.Button( new Rect( start_pos, 130, 100, 30 ), "3030클럽" ) == true )
			{
				LEVEL_MANAGER.m_MissionManager.AddMissionRecord_Test( MISSION_RECORD_TYPE.B_3030CLUB, 1 );
			}
			
			
			if ( GUI.Button( new Rect( start_pos, 170, 100, 30 ), "1이닝10득점" ) == true )
			{
				LEVEL_MANAGER.m_MissionManager.AddMissionRecord_Test( MISSION_RECORD_TYPE.B_1IP10R, 3 );
			}
			
			if ( GUI.Button( new Rect( start_pos, 210, 100, 30 ), "3구삼진" ) == true )
			{
				LEVEL_MANAGER.m_MissionManager.AddMissionRecord_Test( MISSION_RECORD_TYPE.P_3P3KK, 1 );
			}
			
			if ( GUI.Button( new Rect( start_pos, 250, 100, 30 ), "병살" ) == true )
			{
				LEVEL_MANAGER.m_MissionManager.AddMissionRecord_Test( MISSION_RECORD_TYPE.P_DOUBLE_PLAY, 1 );
			}
			
			if ( GUI.Button( new Rect( start_pos, 290, 100, 30 ), "누적1000" ) == true )
			{
				LEVEL_MANAGER.m_MissionManager.AddMissionRecord_Test( MISSION_RECORD_TYPE.H_1000MH, 1 );
			}
			
			if ( GUI.Button( new Rect( start_pos, 330, 100, 30 ), "삼자범퇴" ) == true )
			{
				LEVEL_MANAGER.m_MissionManager.AddMissionRecord_Test( MISSION_RECORD_TYPE.P_3HITTER3OUT, 1 );
			}
			
			if ( GUI.Button( new Rect( start_pos, 370, 100, 30 ), "퍼펙트게임" ) == true )
			{
				LEVEL_MANAGER.m_MissionManager.AddMissionRecord_Test( MISSION_RECORD_TYPE.P_PERFECTGAME, 1 );
			}
			
			if ( GUI.Button( new Rect( start_pos, 410, 100, 30 ), "노히트노런" ) == true )
			{
				LEVEL_MANAGER.m_MissionManager.AddMissionRecord_Test( MISSION_RECORD_TYPE.P_NOHITNORUN, 1 );
			}
			
			if ( GUI.Button( new Rect( start_pos, 450, 100, 30 ), "5콤보" ) == true )
			{
				LEVEL_MANAGER.m_MissionManager.AddMissionRecord_Test( MISSION_RECORD_TYPE.H_5COMBOHIT, 1 );
			}
		}
		
		
		
		
		Utility.OnGUI();
	}
}
