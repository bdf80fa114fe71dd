/*
 * Runs a league setup screen in four steps: league length, then the team goal, the batter goal and
 * the pitcher goal, and finally starts the new season. Start calls Initialize once. Initialize
 * finds the level and network managers, builds LeagueSettingSceneUI, loads league data and works
 * out the next season number. Five button handlers route through m_SettingMode, so one button can
 * pick either a league type or a goal row, while OnCompleteButton and OnBackButton move between
 * steps. Each choice is written straight into the shared league data, and SettingEnd then resets
 * and saves that data, sends the start packets and switches scenes.
 */
using UnityEngine;
using System.Collections.Generic;

public class LeagueSettingSceneManager : MonoBehaviourExtend
{
	/// <summary>
	/// Created in Initialize; SetSettingMode and every select method use it without a check, so
	/// Initialize must have run first.
	/// </summary>
	private LeagueSettingSceneUI m_SceneUI = null;

	/// <summary>
	/// Last chosen league length. It starts as full time, so the first step focuses button 0 until
	/// the player picks another type. SetModeSelect keeps it equal to the league data's type.
	/// </summary>
	private LEAGUE_TYPE m_MenuType = LEAGUE_TYPE.eLT_FULL_TIME;

	/// <summary>
	/// Makes Initialize run its body only once; later calls return at once.
	/// </summary>
	private bool m_bInitialize = false;

	/// <summary>
	/// Filled in Initialize from the scene objects named LevelManager and NetManager.
	/// </summary>
	private s_LevelManager LEVEL_MANAGER = null;
	private s_NetManager NETMANAGER = null;

	// SEASON_START
	// 시즌 시작
	// byte : 리그 선수 타입
	// byte : 시즌 번호
	// byte : 경기수

	private int m_NextSeason;

	public override int GetClassType()
	{
		return 21;
	}
	
	private void Initialize()
	{
		if (m_bInitialize)
			return;
		m_bInitialize = true;

		GameObject pGameObject;
		pGameObject = GameObject.Find( "LevelManager" );
		if( pGameObject )
		{
			LEVEL_MANAGER = pGameObject.GetComponent<s_LevelManager>();
		}

		pGameObject = GameObject.Find( "NetManager" );
		if( pGameObject )
		{
			NETMANAGER = pGameObject.GetComponent<s_NetManager>();
		}

		// The UI and the table lookups below reach the level manager through
		// GlobalData.GetLevelManager, so it must be registered before m_SceneUI.Initialize runs.
		GlobalData.SetLevelManager( LEVEL_MANAGER );
		GlobalData.SetGameManager( this );

		m_SceneUI = new LeagueSettingSceneUI();
		m_SceneUI.Initialize();

		// 리그 데이터 초기화 해준다
		// txt 파일로 부터 읽어오므로
		LEVEL_MANAGER.m_GameDataStorage.InitLeagueData();

		// Created once here and reused; each visit to a goal step clears and refills its list.
		m_leagueTeamGoalDataList = new List<BLeagueGoal>();
		m_leagueBatterGoalDataList = new List<BLeagueGoal>();
		m_leaguePitcherGoalDataList = new List<BLeagueGoal>();

		BCommonStringTBL pCommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_COMMON_STRING_TBL ) as BCommonStringTBL;
		m_SceneUI.SetRewardTypeDescText( pCommonStringTBL.GetString(220137) );

		// Read after InitLeagueData so the season used is the one just loaded.
		m_NextSeason = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason + 1;

		if( m_NextSeason > 7 )
		  m_NextSeason = 8;

		// Opens on the league type step, which also writes m_MenuType (full time by default) into
		// the league data.
		SetSettingMode( eLEAGUE_SETTING_MODE.eLSM_LEAGUE_TYPE );

		// SceneChange UI 셋팅
		if (GlobalUIManager.Instance != null)
		{
			GlobalUIManager.Instance.SceneChangeSetting();
		}

	}

	void Start()
	{
		Initialize();


	}

	/// <summary>
	/// The joystick, UI, report and motion callbacks from MonoBehaviourExtend are overridden and
	/// left empty; this scene reacts only to its button handlers and OnBackButton.
	/// </summary>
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
	/// Current step. OnCompleteButton moves it from type to team to batter to pitcher, and
	/// OnBackButton moves it back one step.
	/// </summary>
	eLEAGUE_SETTING_MODE m_SettingMode;

	/// <summary>
	/// Last chosen row in each goal list, 0 to 4. They keep their value as the player steps back
	/// and forth, so returning to a goal step selects the earlier choice again. They start at 0,
	/// the first row.
	/// </summary>
	byte m_TeamSelectIndex;
	byte m_BatterSelectIndex;
	byte m_PitcherSelectIndex;

	/// <summary>
	/// Goal rows for the next season and the chosen league type, filled by SetSettingMode; a row's
	/// index in these lists is also its button position.
	/// </summary>
	List<BLeagueGoal> m_leagueTeamGoalDataList = null;
	List<BLeagueGoal> m_leagueBatterGoalDataList = null;
	List<BLeagueGoal> m_leaguePitcherGoalDataList = null;

	/// <summary>
	/// Sets up the screen for a step. The type step shows three buttons and the type description,
	/// and each goal step shows five buttons named from its list plus the goal description.
	/// Entering any step applies its stored selection again, which also writes that choice into the
	/// league data.
	/// </summary>
	private void SetSettingMode( eLEAGUE_SETTING_MODE mode )
	{
		m_SettingMode = mode;

		switch( m_SettingMode )
		{
		case eLEAGUE_SETTING_MODE.eLSM_LEAGUE_TYPE:
		{
			// 버튼 Text 정해주고
			m_SceneUI.Set1ButtonText( MainMenuSceneManager.GetLeagueTitle(eMENU_DESCRIPTION.eMD_LEAGUE_FULL) );
			m_SceneUI.Set2ButtonText( MainMenuSceneManager.GetLeagueTitle(eMENU_DESCRIPTION.eMD_LEAGUE_HALF) );
			m_SceneUI.Set3ButtonText( MainMenuSceneManager.GetLeagueTitle(eMENU_DESCRIPTION.eMD_LEAGUE_QUARTER) );
			m_SceneUI.Show4Button(false);
			m_SceneUI.Show5Button(false);

			BCommonStringTBL pCommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_COMMON_STRING_TBL ) as BCommonStringTBL;
			m_SceneUI.SetTitle( pCommonStringTBL.GetString(220257) );
			m_SceneUI.SetSubTitle( string.Empty );


			m_SceneUI.ShowSeasonTypeDescGroup(true);
			m_SceneUI.ShowSeasonTargetDescGroup(false);

			// 타입 선택
			SetModeSelect( m_MenuType );

		} break;
		// Team goal rows are those with type 1, season equal to m_NextSeason and setting equal to
		// the type picked in the first step. Changing the type and coming back therefore lists
		// different goals.
		case eLEAGUE_SETTING_MODE.eLSM_LEAGUE_TEAM_GOAL:
		{
			// 팀 목표 설정
			BLeagueGoalTBL pLeagueTeamGoalTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_LEAGUE_GOAL_TBL ) as BLeagueGoalTBL;

			BLeagueGoal pData = null;
			// Walks keys upward from m_BeginIndex and stops at the first key FindFromTBL cannot
			// find, so rows after a gap in the keys are never reached.
			uint i = pLeagueTeamGoalTBL.m_BeginIndex;

			m_leagueTeamGoalDataList.Clear();
			while( pLeagueTeamGoalTBL.FindFromTBL( i, out pData ) )
			{
				if( pData.m_Season == m_NextSeason &&
				    pData.m_Type == 1 &&
				    pData.m_Setting == (int)LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueType )
				{
					m_leagueTeamGoalDataList.Add( pData );
				}

				++i;
			}

			// The buttons read indices 0 to 4, so the table must supply at least five matching
			// rows; with fewer, the list indexer throws ArgumentOutOfRangeException. Matching rows
			// beyond the fifth stay in the list but get no button.
			m_SceneUI.Set1ButtonText( m_leagueTeamGoalDataList[0].m_Name );
			m_SceneUI.Set2ButtonText( m_leagueTeamGoalDataList[1].m_Name );
			m_SceneUI.Set3ButtonText( m_leagueTeamGoalDataList[2].m_Name );
			m_SceneUI.Set4ButtonText( m_leagueTeamGoalDataList[3].m_Name );
			m_SceneUI.Set5ButtonText( m_leagueTeamGoalDataList[4].m_Name );
			m_SceneUI.Show4Button(true);
			m_SceneUI.Show5Button(true);

			BCommonStringTBL pCommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_COMMON_STRING_TBL ) as BCommonStringTBL;
			m_SceneUI.SetTitle( pCommonStringTBL.GetString(220258) );
			m_SceneUI.SetSubTitle("-"+pCommonStringTBL.GetString(220110) );
			

			m_SceneUI.ShowSeasonTypeDescGroup(false);
			m_SceneUI.ShowSeasonTargetDescGroup(true);

			SetTeamTargetSelect(m_TeamSelectIndex);

		} break;
		// Same scan as the team step, keeping type 2 rows.
		case eLEAGUE_SETTING_MODE.eLSM_LEAGUE_BATTER_GOAL:
		{
			// 타자 목표 설정
			BLeagueGoalTBL pLeagueBatterGoalTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_LEAGUE_GOAL_TBL ) as BLeagueGoalTBL;

			BLeagueGoal pData = null;
			uint i = pLeagueBatterGoalTBL.m_BeginIndex;

			m_leagueBatterGoalDataList.Clear();
			while( pLeagueBatterGoalTBL.FindFromTBL( i, out pData ) )
			{
				if( pData.m_Season == m_NextSeason &&
				    pData.m_Type == 2 &&
				    pData.m_Setting == (int)LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueType )
				{
					m_leagueBatterGoalDataList.Add( pData );
				}
				
				++i;
			}

			m_SceneUI.Set1ButtonText( m_leagueBatterGoalDataList[0].m_Name );
			m_SceneUI.Set2ButtonText( m_leagueBatterGoalDataList[1].m_Name );
			m_SceneUI.Set3ButtonText( m_leagueBatterGoalDataList[2].m_Name );
			m_SceneUI.Set4ButtonText( m_leagueBatterGoalDataList[3].m_Name );
			m_SceneUI.Set5ButtonText( m_leagueBatterGoalDataList[4].m_Name );
			m_SceneUI.Show4Button(true);
			m_SceneUI.Show5Button(true);


			BCommonStringTBL pCommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_COMMON_STRING_TBL ) as BCommonStringTBL;
			m_SceneUI.SetTitle( pCommonStringTBL.GetString(220258) );
			m_SceneUI.SetSubTitle("-"+pCommonStringTBL.GetString(220097) );

			m_SceneUI.ShowSeasonTypeDescGroup(false);
			m_SceneUI.ShowSeasonTargetDescGroup(true);

			SetBatterTargetSelect(m_BatterSelectIndex);

		} break;
		// Same scan as the team step, keeping type 3 rows.
		case eLEAGUE_SETTING_MODE.eLSM_LEAGUE_PITCHER_GOAL:
		{
			// 투수 목표 설정
			BLeagueGoalTBL pLeaguePitcherGoalTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_LEAGUE_GOAL_TBL ) as BLeagueGoalTBL;

			BLeagueGoal pData = null;
			uint i = pLeaguePitcherGoalTBL.m_BeginIndex;

			m_leaguePitcherGoalDataList.Clear();
			while( pLeaguePitcherGoalTBL.FindFromTBL( i, out pData ) )
			{
				if( pData.m_Season == m_NextSeason &&
				    pData.m_Type == 3 &&
				    pData.m_Setting == (int)LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueType )
				{
					m_leaguePitcherGoalDataList.Add( pData );
				}
				
				++i;
			}

			m_SceneUI.Set1ButtonText( m_leaguePitcherGoalDataList[0].m_Name );
			m_SceneUI.Set2ButtonText( m_leaguePitcherGoalDataList[1].m_Name );
			m_SceneUI.Set3ButtonText( m_leaguePitcherGoalDataList[2].m_Name );
			m_SceneUI.Set4ButtonText( m_leaguePitcherGoalDataList[3].m_Name );
			m_SceneUI.Set5ButtonText( m_leaguePitcherGoalDataList[4].m_Name );
			m_SceneUI.Show4Button(true);
			m_SceneUI.Show5Button(true);

			BCommonStringTBL pCommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_COMMON_STRING_TBL ) as BCommonStringTBL;
			m_SceneUI.SetTitle( pCommonStringTBL.GetString(220258) );
			m_SceneUI.SetSubTitle( "-"+pCommonStringTBL.GetString(220259) );

			m_SceneUI.ShowSeasonTypeDescGroup(false);
			m_SceneUI.ShowSeasonTargetDescGroup(true);

			SetPitcherTargetSelect(m_PitcherSelectIndex);

		} break;
		}
	}
	
	/// <summary>
	/// Fills the goal description panel from one goal row, casting the reward count to uint for
	/// SetRewardItem.
	/// </summary>
	private void SetLeagueGoalDesc( BLeagueGoal goal )
	{
		m_SceneUI.SetSeasonTargetDescTitle( goal.m_Name );
		m_SceneUI.SetSeasonTargetDescText( goal.m_Text );
		m_SceneUI.SetRewardItem( goal.m_RewardItemUID, (uint)goal.m_RewardItemCount );
	}

	/// <summary>
	/// Records the league length in both m_MenuType and the shared league data, and the goal steps
	/// filter on that value. It also shows the type's title, game count text and radio focus. A
	/// type other than the three listed changes the data but leaves the panel as it was.
	/// </summary>
	private void SetModeSelect( LEAGUE_TYPE type )
	{
		LeagueData pLeagueData = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData;
		m_MenuType = pLeagueData.m_LeagueType = type;

		switch( m_MenuType )
		{
		case LEAGUE_TYPE.eLT_FULL_TIME:
		{
			m_SceneUI.SetSeasonTypeDescText( MainMenuSceneManager.GetLeagueTitle(eMENU_DESCRIPTION.eMD_LEAGUE_FULL) );
			m_SceneUI.SetSeasonTypeDescGameCountText( MainMenuSceneManager.GetLeagueDescription(eMENU_DESCRIPTION.eMD_LEAGUE_FULL) );
			m_SceneUI.SetFocusButton(0);
		} break;
		case LEAGUE_TYPE.eLT_HALF:
		{
			m_SceneUI.SetSeasonTypeDescText( MainMenuSceneManager.GetLeagueTitle(eMENU_DESCRIPTION.eMD_LEAGUE_HALF) );
			m_SceneUI.SetSeasonTypeDescGameCountText( MainMenuSceneManager.GetLeagueDescription(eMENU_DESCRIPTION.eMD_LEAGUE_HALF) );
			m_SceneUI.SetFocusButton(1);
		} break;
		case LEAGUE_TYPE.eLT_QUARTER:
		{
			m_SceneUI.SetSeasonTypeDescText( MainMenuSceneManager.GetLeagueTitle(eMENU_DESCRIPTION.eMD_LEAGUE_QUARTER) );
			m_SceneUI.SetSeasonTypeDescGameCountText( MainMenuSceneManager.GetLeagueDescription(eMENU_DESCRIPTION.eMD_LEAGUE_QUARTER) );
			m_SceneUI.SetFocusButton(2);
		} break;
		}
	}

	/// <summary>
	/// Focuses the button, keeps the index for later visits, shows the goal details and stores the
	/// goal's UID as the team target that _NOTIFY_LEAGUE_START sends. The index must be below the
	/// list count.
	/// </summary>
	private void SetTeamTargetSelect( byte index )
	{
		m_SceneUI.SetFocusButton( index );
		m_TeamSelectIndex = index;

		SetLeagueGoalDesc( m_leagueTeamGoalDataList[index] );

		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_TeamTarget = m_leagueTeamGoalDataList[index].m_UID;
	}

	/// <summary>
	/// Same as SetTeamTargetSelect, using the batter list and the batter target.
	/// </summary>
	private void SetBatterTargetSelect( byte index )
	{
		m_SceneUI.SetFocusButton( index );
		m_BatterSelectIndex = index;

		SetLeagueGoalDesc( m_leagueBatterGoalDataList[index] );

		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_BatterTarget = m_leagueBatterGoalDataList[index].m_UID;
	}

	/// <summary>
	/// Same as SetTeamTargetSelect, using the pitcher list and the pitcher target.
	/// </summary>
	private void SetPitcherTargetSelect( byte index )
	{
		m_SceneUI.SetFocusButton( index );
		m_PitcherSelectIndex = index;

		SetLeagueGoalDesc( m_leaguePitcherGoalDataList[index] );

		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PitcherTarget = m_leaguePitcherGoalDataList[index].m_UID;
	}


	/// <summary>
	/// Button 1 picks full time in the type step and row 0 of the current list in a goal step. The
	/// next four handlers follow the same pattern for buttons 2 to 5.
	/// </summary>
	private void OnFullTimeSeasonButton()
	{
		switch( m_SettingMode )
		{
		case eLEAGUE_SETTING_MODE.eLSM_LEAGUE_TYPE:
		{
			SetModeSelect( LEAGUE_TYPE.eLT_FULL_TIME );
		} break;
		case eLEAGUE_SETTING_MODE.eLSM_LEAGUE_TEAM_GOAL:
		{
			SetTeamTargetSelect( 0 );
		} break;
		case eLEAGUE_SETTING_MODE.eLSM_LEAGUE_BATTER_GOAL:
		{
			SetBatterTargetSelect( 0 );
		} break;
		case eLEAGUE_SETTING_MODE.eLSM_LEAGUE_PITCHER_GOAL:
		{
			SetPitcherTargetSelect( 0 );
		} break;
		}
	}

	private void OnHalfSeasonButton()
	{
		switch( m_SettingMode )
		{
		case eLEAGUE_SETTING_MODE.eLSM_LEAGUE_TYPE:
		{
			SetModeSelect( LEAGUE_TYPE.eLT_HALF );
		} break;
		case eLEAGUE_SETTING_MODE.eLSM_LEAGUE_TEAM_GOAL:
		{
			SetTeamTargetSelect( 1 );
		} break;
		case eLEAGUE_SETTING_MODE.eLSM_LEAGUE_BATTER_GOAL:
		{
			SetBatterTargetSelect( 1 );
		} break;
		case eLEAGUE_SETTING_MODE.eLSM_LEAGUE_PITCHER_GOAL:
		{
			SetPitcherTargetSelect( 1 );
		} break;
		}
	}

	private void OnQuarterSeasonButton()
	{
		switch( m_SettingMode )
		{
		case eLEAGUE_SETTING_MODE.eLSM_LEAGUE_TYPE:
		{
			SetModeSelect( LEAGUE_TYPE.eLT_QUARTER);
		} break;
		case eLEAGUE_SETTING_MODE.eLSM_LEAGUE_TEAM_GOAL:
		{
			SetTeamTargetSelect( 2 );
		} break;
		case eLEAGUE_SETTING_MODE.eLSM_LEAGUE_BATTER_GOAL:
		{
			SetBatterTargetSelect( 2 );
		} break;
		case eLEAGUE_SETTING_MODE.eLSM_LEAGUE_PITCHER_GOAL:
		{
			SetPitcherTargetSelect( 2 );
		} break;
		}
	}

	private void OnOneEighthSeasonButton()
	{
		switch( m_SettingMode )
		{
		// Buttons 4 and 5 are hidden in the type step, so this case picks nothing.
		case eLEAGUE_SETTING_MODE.eLSM_LEAGUE_TYPE:
			break;
		case eLEAGUE_SETTING_MODE.eLSM_LEAGUE_TEAM_GOAL:
		{
			SetTeamTargetSelect( 3 );
		} break;
		case eLEAGUE_SETTING_MODE.eLSM_LEAGUE_BATTER_GOAL:
		{
			SetBatterTargetSelect( 3 );
		} break;
		case eLEAGUE_SETTING_MODE.eLSM_LEAGUE_PITCHER_GOAL:
		{
			SetPitcherTargetSelect( 3 );
		} break;
		}
	}

	private void OnPostSeasonButton()
	{
		switch( m_SettingMode )
		{
		case eLEAGUE_SETTING_MODE.eLSM_LEAGUE_TYPE:
			break;
		case eLEAGUE_SETTING_MODE.eLSM_LEAGUE_TEAM_GOAL:
		{
			SetTeamTargetSelect( 4 );
		} break;
		case eLEAGUE_SETTING_MODE.eLSM_LEAGUE_BATTER_GOAL:
		{
			SetBatterTargetSelect( 4 );
		} break;
		case eLEAGUE_SETTING_MODE.eLSM_LEAGUE_PITCHER_GOAL:
		{
			SetPitcherTargetSelect( 4 );
		} break;
		}
	}

	/// <summary>
	/// Advances one step per press, and the pitcher step ends setup. If the type step holds a
	/// post-season type, this calls SettingEnd, which returns at once for that type, so nothing is
	/// saved or sent.
	/// </summary>
	private void OnCompleteButton()
	{
		switch( m_SettingMode )
		{
		case eLEAGUE_SETTING_MODE.eLSM_LEAGUE_TYPE:
		{
			if( m_MenuType == LEAGUE_TYPE.eLT_POST )
			{
				// 포스트 시즌 종료
				SettingEnd();
			}
			else
			{
				SetSettingMode( eLEAGUE_SETTING_MODE.eLSM_LEAGUE_TEAM_GOAL );
			}
		} break;
		case eLEAGUE_SETTING_MODE.eLSM_LEAGUE_TEAM_GOAL:
		{
			SetSettingMode( eLEAGUE_SETTING_MODE.eLSM_LEAGUE_BATTER_GOAL );
		} break;
		case eLEAGUE_SETTING_MODE.eLSM_LEAGUE_BATTER_GOAL:
		{
			SetSettingMode( eLEAGUE_SETTING_MODE.eLSM_LEAGUE_PITCHER_GOAL );
		} break;
		case eLEAGUE_SETTING_MODE.eLSM_LEAGUE_PITCHER_GOAL:
		{
			SettingEnd();
		} break;
		}
	}

	/// <summary>
	/// Starts the new season from the choices made. Flags and the season counter are set before
	/// _NOTIFY_LEAGUE_START, so the packet carries the new season number. The team list, schedule
	/// and player data are rebuilt after the packet is sent. WriteLeagueData runs only after every
	/// other change. The setup scenes are deleted before the main league scene is pushed.
	/// </summary>
	private void SettingEnd()
	{
		if( m_MenuType == LEAGUE_TYPE.eLT_POST )
		return;

		LEVEL_MANAGER.m_GameDataStorage.SetLeagueDataFile_Ver( 3 );

		// m_OnLeague = true 로 만들어준다
		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasion = false;
		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_OnLeague = true;
		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound = 0;
		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_ChampTeam = 0;

		if( LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason < 8 )
		{
			LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason ++;
		}


		// 시즌 결과 패킷 전송기능 초기화
		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_isSeasonResultSend = false;

		_NOTIFY_LEAGUE_START();
		// 리그시작 알림

		// 구단 리스트, 컬러 리스트 세팅해준다.
		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.ApplyLeagueTeamUID();

		// 리그 스케쥴 계산
		LEVEL_MANAGER.m_GameDataStorage.CalcLeagueSchedule();

		// 리그 스케쥴 저장
		LEVEL_MANAGER.m_GameDataStorage.WriteLeagueScheduleData();

		// 리그 선수 엔트리
		LEVEL_MANAGER.m_GameDataStorage.EntryLeagueTeamPlayerData();

		// 리그 선수 시즌 데이터 0으로
		LEVEL_MANAGER.m_GameDataStorage.LeagueTeamPlayerClearSeasonRecord();

		// 리그 선수 월간 데이터 0으로
		LEVEL_MANAGER.m_GameDataStorage.LeagueTeamPlayerClearMonthRecord();

		// 리그 선수 데일리 데이터 0으로
		LEVEL_MANAGER.m_GameDataStorage.LeagueTeamPlayerClearTodayRecord();

		// 리그 스테미나 풀로
		LEVEL_MANAGER.m_GameDataStorage.LeagueTeamPlayerFullStamina();

		// 리그 선수 데이터 저장
		LEVEL_MANAGER.m_GameDataStorage.WriteLeagueTeamPlayerData();

		// 리그 이달의 추천 선수 초기화
		LEVEL_MANAGER.m_GameDataStorage.LeagueDataClearMonthlyPlayer();

		// 순위표 데이터 저장
		LEVEL_MANAGER.m_GameDataStorage.WriteLeageRankData();		

		// 내 팀 선수 카드 정보 초기화
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.MyteamCardPlayerDataClearSeasonRecord();
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.MyteamCardPlayerDataClearMonthRecord();
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.MyteamCardPlayerDataClearTodayRecord();
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.MyteamCardPlayerDataFullLeagueStamina();

		// 내 팀 선수 데이터 저장
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.SaveMyteamPlayerCardRecord();


		// 리그 정보 최종 저장
		LEVEL_MANAGER.m_GameDataStorage.WriteLeagueData();

		LEVEL_MANAGER.m_GameRankManager.ClearTitleHolder();

		// push Scene
		LEVEL_MANAGER.DeleteScene( GameScene.LeagueIntroScene );
		LEVEL_MANAGER.DeleteScene( GameScene.LeagueSettingScene );
		LEVEL_MANAGER.PushScene( GameScene.LeagueMainScene, false );
	}

	/// <summary>
	/// Returns true only in the type step, leaving the back action to the caller. In each goal step
	/// it goes back one step, applies that step's saved choice again and returns false.
	/// </summary>
	public bool OnBackButton()
	{
		switch( m_SettingMode )
		{
		case eLEAGUE_SETTING_MODE.eLSM_LEAGUE_TYPE:
			return true;
		case eLEAGUE_SETTING_MODE.eLSM_LEAGUE_TEAM_GOAL:
		{
			SetSettingMode( eLEAGUE_SETTING_MODE.eLSM_LEAGUE_TYPE );
		} break;
		case eLEAGUE_SETTING_MODE.eLSM_LEAGUE_BATTER_GOAL:
		{
			SetSettingMode( eLEAGUE_SETTING_MODE.eLSM_LEAGUE_TEAM_GOAL );
		} break;
		case eLEAGUE_SETTING_MODE.eLSM_LEAGUE_PITCHER_GOAL:
		{
			SetSettingMode( eLEAGUE_SETTING_MODE.eLSM_LEAGUE_BATTER_GOAL );
		} break;
		}

		return false;
	}

	/// <summary>
	/// Sends two packets through NETMANAGER.Write, each framed by SerializeStart and SerializeEnd.
	/// The first is N_GAME_SCENE with the single byte 4. The second is N_LEAGUE_START with the
	/// league type as a byte, then the season, the match count and the team, batter and pitcher
	/// goal UIDs, in that order. The receiver must read the fields in this same order.
	/// </summary>
	private void _NOTIFY_LEAGUE_START()
	{
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.N_GAME_SCENE );
		NETMANAGER.Write.Serialize( (byte)4 );
		NETMANAGER.Write.SerializeEnd();

		// SEASON_START
		// 시즌 시작
		// byte : 리그 선수 타입
		// byte : 시즌 번호
		// byte : 경기수
		//      : 리그 목표 팀
		// 		: 리그 목표 타자
		// 		: 리그 목표 투수

		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.N_LEAGUE_START );
		NETMANAGER.Write.Serialize( (byte)(int)LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueType );
		NETMANAGER.Write.Serialize( LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason );
		NETMANAGER.Write.Serialize( LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueMatchCount );
		NETMANAGER.Write.Serialize( LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_TeamTarget );
		NETMANAGER.Write.Serialize( LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_BatterTarget );
		NETMANAGER.Write.Serialize( LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PitcherTarget );

		NETMANAGER.Write.SerializeEnd();
		
	}
	
	/// <summary>
	/// Forwards Unity's OnGUI calls to Utility.OnGUI.
	/// </summary>
	private void OnGUI()
	{
		Utility.OnGUI();
	}

}
