using UnityEngine;


/// <summary>
/// 싱글 플레이 메뉴 씬 매니저. The mode menu: exercise game, home-run derby, league, network battle
/// and the team deck.
/// </summary>
public class SinglePlayMenuSceneManager : MonoBehaviourExtend, INetwork
{
	//	for Quick Access to Interface - Do not Edit Here
	//------------------------------------------------------------------------

	s_LevelManager			LEVEL_MANAGER;
	public s_NetManager		NETMANAGER;

	//------------------------------------------------------------------------


	SinglePlayMenuSceneUI	m_SceneUI;



	public override int GetClassType()
	{
		return (int)GAMEMANAGER_TYPE.eGMT_SINGLE_MENU;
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
		m_SceneUI = new SinglePlayMenuSceneUI();
		if( m_SceneUI.Initialize( this, null ) == false )
		{
			Debug.LogError( " SinglePlayMenuSceneManager Initialize Failed!! " );
			return;
		}
		LEVEL_MANAGER.m_GameUIManager.SetSceneUI( m_SceneUI );

		// 적용중인 팀덱
		int nAppliedTeamDeck = LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();
		BTeamDeckTBL tblTeamDeck = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL) as BTeamDeckTBL;
		BTeamDeckData deck = tblTeamDeck.GetTeamDeckData( nAppliedTeamDeck );
		if ( deck == null )
		{
			m_SceneUI.DeActiveTeamDeckGroup();
		}
		else
		{
			m_SceneUI.SetTeamDeckText( deck.DeckName );
		}

		if ( GlobalUIManager.Instance != null )
		{
			// the shared UI's tables and net manager (once), and the shortcut bar the menu scenes keep
			GlobalUIManager.Instance.Init();
			GlobalUIManager.Instance.ShowShortcut( true );
			GlobalUIManager.Instance.SceneChangeSetting();
			// the top bar's stars and gold, as the login gave them
			GlobalUIManager.Instance.RefreshPointAndCash();
		}

		BGMManager.Instance.PlayMenuBGM();
	}

	void Update()
	{
		if ( m_SceneUI != null )
		{
			m_SceneUI.Update();
		}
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


	//---------------------------------------------------------------------
	// 메뉴 버튼

	/// <summary>
	/// 연습 경기 : the opponent is chosen in OtherTeamSelectScene, which reads the exercise game
	/// from both mode flags being off.
	/// </summary>
	void OnExercisePlayButton()
	{
		GlobalData.g_bLeagueMode			= false;
		GlobalData.g_bNetworkBattleMode		= false;
		GlobalData.g_bNetworkExhibition		= false;

		LEVEL_MANAGER.PushScene( GameScene.OtherTeamSelectScene, false );
	}

	/// <summary>
	/// 홈런 더비 : LoadingScene loads the home-run models for the load name "HitLocalScene" and then
	/// that level.
	/// </summary>
	void OnHomerunButton()
	{
		GlobalData.g_bLeagueMode			= false;
		GlobalData.g_bNetworkBattleMode		= false;
		GlobalData.g_bNetworkExhibition		= false;

		if ( BGMManager.Instance != null )
		{
			BGMManager.Instance.StopMenuBGM();
		}

		if ( GlobalUIManager.Instance != null )
		{
			GlobalUIManager.Instance.AllDeactive();
		}

		LEVEL_MANAGER.SetLoadSceneName( "HitLocalScene" );

		Application.LoadLevel( "LoadingScene" );
	}

	/// <summary>
	/// 리그 : a league under way goes on in LeagueMainScene; otherwise a new one starts with the
	/// league introduction.
	/// </summary>
	void OnLeagueButton()
	{
		LEVEL_MANAGER.m_GameDataStorage.ReadLeagueData();

		if ( LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_OnLeague )
		{
			// the league's teams and their rates, which the save does not hold
			LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.ApplyLeagueTeamUID();
			LEVEL_MANAGER.PushScene( GameScene.LeagueMainScene, false );
		}
		else
		{
			LEVEL_MANAGER.PushScene( GameScene.LeagueIntroScene, false );
		}
	}

	/// <summary>
	/// 통신 대전 로비
	/// </summary>
	void OnNetworkButton()
	{
		LEVEL_MANAGER.PushScene( GameScene.Network_MainScene, false );
	}

	/// <summary>
	/// 팀덱 : team decks are set on the lineup page of team management.
	/// </summary>
	void OnTeamDeckButton()
	{
		LEVEL_MANAGER.SetTeamManagementJump( TEAMMANAGEMENT_SCENE_TYPE.eLINEUP_SCENE );
		LEVEL_MANAGER.PushScene( GameScene.TeamManagementScene, false );
	}


	//---------------------------------------------------------------------
	// Network

	/// <summary>
	/// OK of the failed-sign-in popup (RalratiaiOSListener): back to the logo scene, which logs in
	/// again.
	/// </summary>
	void OnClickGoLogo()
	{
		GameUI.ActiveOKPopup( false, string.Empty, null, string.Empty );

		Application.LoadLevel( "LogoScene" );
	}

	/// <summary>
	/// Links the live account that was just signed in to this game account.
	/// </summary>
	public void _REQ_RALRATIAACCOUNT_UPDATE()
	{
		if ( UnityToApp.isRalratiaLiveLogined() == 1 )
		{
			GameUI.ActiveLoadingUI( true );
			NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_RALRATIAACCOUNT_UPDATE );
			NETMANAGER.Write.SetEncrpt( PACKET_ENCRYPT_TYPE.pET_AES );
			NETMANAGER.Write.Serialize( UnityToApp.getRalratiaLiveID() );
			NETMANAGER.Write.SerializeEnd();
		}
	}

	public void OnReceiveServerMessage( PROTOCAL_TYPE pType )
	{
		switch ( pType )
		{
		case PROTOCAL_TYPE.A_RALRATIAACCOUNT_UPDATE:
			{
				GameUI.ActiveLoadingUI( false );

				byte btReturn = NETMANAGER.Read.ReadByte();
				System.Guid g = NETMANAGER.Read.ReadGuid();

				switch ( btReturn )
				{
				// The live ID already owns another game account: the logo scene logs that one in,
				// and it finds the stored live ID changed.
				case 0:
					OnClickGoLogo();
					break;

				// 계정 링크 성공.
				case 1:
					LEVEL_MANAGER.m_GameDataStorage.m_version = 1;
					LEVEL_MANAGER.m_GameDataStorage.m_RalratiaID = UnityToApp.getRalratiaLiveID();
					LEVEL_MANAGER.m_GameDataStorage.WriteVersion();

					LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_bLogin = true;
					LEVEL_MANAGER.m_GameDataStorage.DeleteCeritificationData();
					LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_LoginName = UnityToApp.getRalratiaLiveID();
					LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_CeritificationKey = g;
					LEVEL_MANAGER.m_GameDataStorage.WriteCeritificationData();
					break;

				default:
					Debug.LogError( "Network: DB Error!!" );
					break;
				}
			}
			break;

		default:
			break;
		}
	}

	public void OnConnectServer()
	{
	}

	public void OnDisconnectServer()
	{
	}
}
