/*
 * Sets up a baseball match scene at most once per instance. It picks the difficulty, then chooses
 * the match source from the GlobalData mode flags: the league simulation, the network-battle
 * simulation, or the exercise/test simulation. It resolves the home and away teams, uniforms and
 * ground from tables, loads the stadium, builds both rosters into the AIPlayerManager, and fills
 * the hit scene and UI. When the chosen simulation reports a game already in progress, the inning,
 * counts, scores, ground, batting order and starting pitchers are restored instead of starting
 * fresh. A missing table row logs an error and returns early, leaving later steps undone.
 */
using UnityEngine;
using System;

public partial class HDLSceneManager : MonoBehaviourExtend , INetwork
{
	private void Initialize()
	{
        // The flag is set before any work, so a call that returns early on a missing table row is
        // not retried by a second call.
        if (m_bInitialize)
            return;
        m_bInitialize = true;

        // Stops the device screen from dimming or sleeping while the match scene runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;



		AttachingLevelManager();

		// Registers the LevelManager object as the receiver for app-to-Unity messages, but only if
		// an active object with that exact name exists.
		GameObject object_level_manager = GameObject.Find( "LevelManager" );
		if(object_level_manager)
		{
			UnityToApp.setUnityListerner( object_level_manager );
		}

        // A team UID of 0 means no team has been chosen yet, so one is derived from m_myTeam and
        // default card data is seeded for it.
        if (m_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID == 0)
        {
            m_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, m_myTeam);
            m_LevelManager.m_MyTeamPlayerCardManager.SetDefaultMyTeamData(m_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID);
        }

		
		// Picks the difficulty. League play uses the league hard flag, network battles are always
		// hard, and every other mode uses the exercise hard flag.
		BGlobalConstTBL cBGlobalConstTBL = (BGlobalConstTBL)m_LevelManager.m_TBLManager.GetTable( TBL_NAME.eTN_GLOBAL_CONST_TBL );
		if( GlobalData.g_bLeagueMode == true ) {
			if(m_LevelManager.m_GameDataStorage.m_LocalGameData.m_IsLeaguePlayLevelHard == false)
			{
				cBGlobalConstTBL.SetLevel( GLOBAL_CONST_LEVEL.eGCL_NORMAL );
			}
			else
			{
				cBGlobalConstTBL.SetLevel( GLOBAL_CONST_LEVEL.eGCL_HARD );
			}
		}
		else if (GlobalData.g_bNetworkBattleMode == true)
        {
            cBGlobalConstTBL.SetLevel(GLOBAL_CONST_LEVEL.eGCL_HARD);
        }
		else
		{
			if(m_LevelManager.m_GameDataStorage.m_LocalGameData.m_IsExercisePlayLevelHard == false)
			{
				cBGlobalConstTBL.SetLevel( GLOBAL_CONST_LEVEL.eGCL_NORMAL );
			}
			else
			{
				cBGlobalConstTBL.SetLevel( GLOBAL_CONST_LEVEL.eGCL_HARD );
			}
		}

		m_AIPlayerManager = new AIPlayerManager();
		// A failed AIPlayerManager initialization is only logged, and setup carries on with that
		// instance.
		if(m_AIPlayerManager.Initilaize(true) == false)
			Debug.LogError( " AIPlayerManager Initialize Error!!" );

		
		m_DefenceFormation = new DefenceFormation();

		// PlayGround stays 0 until a mode supplies a ground; 0 later means "use the home team's
		// own ground". isNOnPlayGame becomes true only when a simulation reports a game in
		// progress that must be resumed.
		uint PlayGround = 0;
		bool isNOnPlayGame = false;
		if( GlobalData.g_bLeagueMode == true ) {
			isNOnPlayGame = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_IsGameOn;
			// Fresh league game: the user pitches at home and bats away, since the home team
			// fields first in the top inning.
			if(isNOnPlayGame == false)
			{
				if(GlobalData.g_bMyHomeGround == true)
					m_PlayType = PLAY_SCENE_TYPE.ePST_PITCHER;
				else
					m_PlayType = PLAY_SCENE_TYPE.ePST_BATTER;

				// Records a manual-play mission entry only when the league simulation type is
				// eGPT_ALL.
				if( m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Type == eGAME_PLAY_TYPE.eGPT_ALL )
				{
					m_LevelManager.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.CHECK_MANUALPLAY, 1, true);
				}

			}
			else
			{
				// Resuming a league game copies the saved inning, counts, scores and ground.
				// Throughout, simulation team slot 1 is home and slot 0 is away.
				m_InningType			= m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_InningType;
				m_Inning 				= m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Inning;
				m_OutCount				= m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_OutCount;
				m_StrikeCount			= m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_StrikeCount;
				m_BallCount				= m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_BallCount;

				m_HomeTeamPoint 		= m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_Score;
				m_AwayTeamPoint 		= m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_Score;

				PlayGround 				= m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Ground;

				// At home the user pitches in the top inning and bats in the bottom; away it is
				// the reverse. For example, away in eIT_TOP gives ePST_BATTER.
				if(GlobalData.g_bMyHomeGround == true)
					m_PlayType 			= (m_InningType == INNING_TYPE.eIT_TOP)? PLAY_SCENE_TYPE.ePST_PITCHER : PLAY_SCENE_TYPE.ePST_BATTER;
				else
					m_PlayType 			= (m_InningType == INNING_TYPE.eIT_TOP)? PLAY_SCENE_TYPE.ePST_BATTER : PLAY_SCENE_TYPE.ePST_PITCHER;
			}

			if ( m_LevelManager.m_GameDataStorage.m_LeagueData.m_PostSeasion == true )
			{
				// In the postseason both rotations come from the round number modulo 5, so round
				// 12 gives rotation slot 2 for both teams.
				m_homePitcherRot = (int)(m_LevelManager.m_GameDataStorage.m_LeagueData.m_LeagueRound % 5);
				m_awayPitcherRot = (int)(m_LevelManager.m_GameDataStorage.m_LeagueData.m_LeagueRound % 5);
			}
			else
			{
				// Scans the first four matchups of the current round for the user's team, as home
				// or away, and takes that matchup's rotations. If no matchup matches, both
				// rotation fields keep their earlier values.
				for(int k = 0; k < 4; k++)
				{
					TeamRoundInfo cTeamRoundInfo = m_LevelManager.m_GameDataStorage.m_RoundInfo[(int)m_LevelManager.m_GameDataStorage.m_LeagueData.m_LeagueRound].m_TeamRoundInfo[k];
					if(m_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID == cTeamRoundInfo.m_homeTeam)
					{
						m_homePitcherRot = cTeamRoundInfo.m_homeTeamPitcherRot;
						m_awayPitcherRot = cTeamRoundInfo.m_awayTeamPitcherRot;
						break;
					}
					else if(m_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID == cTeamRoundInfo.m_awayTeam)
					{
						m_homePitcherRot = cTeamRoundInfo.m_homeTeamPitcherRot;
						m_awayPitcherRot = cTeamRoundInfo.m_awayTeamPitcherRot;
						break;
					}
				}
			}

		}
        else if (GlobalData.g_bNetworkBattleMode == true)
        {
            // Network battles never resume, so isNOnPlayGame stays false and PlayGround stays 0;
            // the ground later falls back to the home team's ground.
            GlobalData.g_OtherTeamUID = m_LevelManager.m_GameDataStorage.m_NetworkOtherTeamData.m_teamUID;
            if (GlobalData.g_bMyHomeGround == true)
                m_PlayType = PLAY_SCENE_TYPE.ePST_PITCHER;
            else
                m_PlayType = PLAY_SCENE_TYPE.ePST_BATTER;


            m_homePitcherRot = (int)GlobalData.g_HomeRotation;
            m_awayPitcherRot = (int)GlobalData.g_AwayRotation;
        }
		else
		{
            // Test mode fills in fixed default teams when m_myTeam or m_otherTeam is eKT_NONE. It
            // does not touch m_HomeGround, so the inspector value decides the side.
            if (GlobalData.g_bTestMode == true)
            {
                if(m_myTeam == KBO_TEAM.eKT_NONE)
                    m_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_LOTTE);
                else
                    m_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, m_myTeam);

                if(m_otherTeam == KBO_TEAM.eKT_NONE)
                    GlobalData.g_OtherTeamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_EXERCISE, KBO_TEAM.eKT_DOOSAN);
                else
                    GlobalData.g_OtherTeamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_EXERCISE, m_otherTeam);
            }
            else
            {
                // A regular exercise game checks the exercise simulation for a game in progress,
                // always plays at home, and records an exercise-entry mission.
                isNOnPlayGame = m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_IsGameOn;
                m_HomeGround = true;
                
                m_LevelManager.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.EXERCISE_GAME_ENTER, 1, true);
            }

			if(isNOnPlayGame == false)
			{
				PlayGround		= GlobalData.g_PlayGround;
				// A fresh exercise or test game publishes m_HomeGround to the global home flag
				// that every later branch reads.
				GlobalData.g_bMyHomeGround = m_HomeGround;
				if(GlobalData.g_bMyHomeGround == true)
					m_PlayType 			= PLAY_SCENE_TYPE.ePST_PITCHER;
				else
					m_PlayType 			= PLAY_SCENE_TYPE.ePST_BATTER;
			}
			else
			{
				m_InningType			= m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_InningType;
				m_Inning 				= m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Inning;
				m_OutCount				= m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_OutCount;
				m_StrikeCount			= m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_StrikeCount;
				m_BallCount				= m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_BallCount;

				m_HomeTeamPoint 		= m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[1].m_Score;
				m_AwayTeamPoint 		= m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[0].m_Score;

				PlayGround 				= m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Ground;
				// A resumed exercise game restores which side the user was on. The opponent is
				// whichever team slot is not the user's: slot 0 when home, slot 1 when away.
				GlobalData.g_bMyHomeGround		= m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_IsMyHomeGround;

				if(GlobalData.g_bMyHomeGround == true)
				{
					GlobalData.g_OtherTeamUID		= m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[0].m_UID;
					m_PlayType 			= (m_InningType == INNING_TYPE.eIT_TOP)? PLAY_SCENE_TYPE.ePST_PITCHER : PLAY_SCENE_TYPE.ePST_BATTER;
				}
				else
				{
					GlobalData.g_OtherTeamUID		= m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[1].m_UID;
					m_PlayType 			= (m_InningType == INNING_TYPE.eIT_TOP)? PLAY_SCENE_TYPE.ePST_BATTER : PLAY_SCENE_TYPE.ePST_PITCHER;
				}
			}

			// Exercise and test games take both pitcher rotations straight from GlobalData.
			m_homePitcherRot = (int)GlobalData.g_HomeRotation;
			m_awayPitcherRot = (int)GlobalData.g_AwayRotation;
		}


		// A uniform ID of 0 means "not chosen". Any side still 0 after this block takes its
		// uniform from the team table.
		uint HomeUniform    = 0;
		uint AwayUniform    = 0;

		if(GlobalData.g_bMyHomeGround == true)
		{
			m_homeTeamUID			= m_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID;
			m_awayTeamUID			= GlobalData.g_OtherTeamUID;
            // The user's side gets GameRule's uniform for the current home flag. Outside network
            // battles the opponent stays 0 and later receives its table default.
            HomeUniform = GameRule.GetUniformID(GlobalData.g_bMyHomeGround);

            if (GlobalData.g_bNetworkBattleMode == true)
            {
                AwayUniform = GlobalData.g_OpponentUniformID;
            }

		}
		else
		{
			m_homeTeamUID			= GlobalData.g_OtherTeamUID;
			m_awayTeamUID			= m_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID;
            AwayUniform = GameRule.GetUniformID(GlobalData.g_bMyHomeGround);

            if (GlobalData.g_bNetworkBattleMode == true)
            {
                HomeUniform = GlobalData.g_OpponentUniformID;
            }
		}


        // Test mode copies the resolved UIDs into the exercise roster slots, with 1 as home and 0
        // as away, before entering their player data.
        if(GlobalData.g_bTestMode == true)
        {
            m_LevelManager.m_GameDataStorage.m_ExercisePlayTeamPlayerList[1].m_teamUID = m_homeTeamUID;
            m_LevelManager.m_GameDataStorage.m_ExercisePlayTeamPlayerList[0].m_teamUID = m_awayTeamUID;
            m_LevelManager.m_GameDataStorage.EntryTeamPlayerDataTestMode();
        }


		BTeamTBL cBTeamTBL = (BTeamTBL)m_LevelManager.m_TBLManager.GetTable( TBL_NAME.eTN_TEAM_TBL );
		BTeam HomeBTeam = null;
		// Both team rows must exist. A missing UID logs and aborts setup, leaving the stadium,
		// rosters and UI unbuilt.
		if(cBTeamTBL.FindFromTBL( m_homeTeamUID, out HomeBTeam ) == false)
		{
			Debug.LogError( "BTeamTBL ID not Exist!! ID : " + m_homeTeamUID );
			return;
		}
        if (HomeUniform == 0)
        {
            HomeUniform = HomeBTeam.m_HomeUniform;
        }

		BTeam AwayBTeam = null;
		if(cBTeamTBL.FindFromTBL( m_awayTeamUID, out AwayBTeam ) == false)
		{
			Debug.LogError( "BTeamTBL ID not Exist!! ID : " + m_awayTeamUID );
			return;
		}

        if (AwayUniform == 0)
        {
            AwayUniform = AwayBTeam.m_AwayUniform;
        }


		  

		// Falls back to the home team's home ground when no mode supplied one, which includes
		// every network battle.
		if(PlayGround == 0)
		{
			PlayGround		= HomeBTeam.m_HomeGround;
		}

		BCommonGroundTBL cBCommonGroundTBL = (BCommonGroundTBL)m_LevelManager.m_TBLManager.GetTable( TBL_NAME.eTN_COMMON_GROUND_TBL );
		BCommonGround cBCommonGround = null;
		if(cBCommonGroundTBL.FindFromTBL( PlayGround, out cBCommonGround ) == false)
		{
			Debug.LogError( "BCommonGroundTBL ID not Exist!! ID : " + PlayGround );
			return;
		}


		// Writes the resolved teams, sides and ground back into the active simulation so that its
		// saved state matches this scene. The league branch does not store the home flag.
		if( GlobalData.g_bLeagueMode == true )
		{
			m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_UID = m_homeTeamUID;
			m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_UID = m_awayTeamUID;

			m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_teamType = TEAM_TYPE.eTM_HOME;
			m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_teamType = TEAM_TYPE.eTM_AWAY;

			m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Ground = PlayGround;
		}
        else if (GlobalData.g_bNetworkBattleMode == true)
        {
            m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[1].m_UID = m_homeTeamUID;
            m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[0].m_UID = m_awayTeamUID;

            m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[1].m_teamType = TEAM_TYPE.eTM_HOME;
            m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[0].m_teamType = TEAM_TYPE.eTM_AWAY;

            m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Ground = PlayGround;
            m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_IsMyHomeGround = GlobalData.g_bMyHomeGround;
        }
		else
		{
			m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[1].m_UID = m_homeTeamUID;
			m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[0].m_UID = m_awayTeamUID;

			m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[1].m_teamType = TEAM_TYPE.eTM_HOME;
			m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[0].m_teamType = TEAM_TYPE.eTM_AWAY;

			m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Ground = PlayGround;
			m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_IsMyHomeGround		= GlobalData.g_bMyHomeGround;
		}
			
		// The stadium is loaded from its asset bundle unless this is a patch-editor test; it also
		// needs either the editor or a full-version build. Otherwise the cached stadium object is
		// switched on.
		if(!(GlobalData.GetAssetPatchManager().isPatchEditorTest()) && (Application.isEditor || GlobalData.GetAssetPatchManager().isFullVersion()))
		{
			Debug.Log( "First GlobalData.g_groundFileName : " + GlobalData.g_groundFileName );

			// Removes the case-sensitive text "stadium" from the resource name to form the bundle
			// suffix. For example, a resource "stadium03" gives suffix "03", bundle
			// "AssetBundle_Stadium03" and path "Stadium/Stadium03/stadium03".
			GlobalData.g_groundFileName = cBCommonGround.m_Resource.Replace("stadium", string.Empty );

			string stadiumPath = string.Format("Stadium/Stadium"+GlobalData.g_groundFileName+"/{0}", cBCommonGround.m_Resource );
			UnityEngine.Object.Instantiate(AssetBundleManager.LoadAssetBundleData("AssetBundle_Stadium"+GlobalData.g_groundFileName, stadiumPath ));

			Debug.Log( "GlobalData.g_groundFileName  : " + GlobalData.g_groundFileName );
			Debug.Log( "stadiumPath                  : " + stadiumPath );

			// Stadium ads are applied before the bundle is unloaded, while the instantiated
			// stadium is already in the scene.
			SetStadiumAD();

			AssetBundleManager.UnloadBundle("AssetBundle_Stadium"+GlobalData.g_groundFileName);
		}
		else
		{
			GlobalData.GetPlayerCacheManager().GetStadiumObj().SetActive(true);
			SetStadiumAD();
		}


		// Both managers need the resolved ground row and uniforms, so they run only after every
		// table lookup has succeeded.
		InitializeDirtyManager( cBCommonGround );
		
		InitializeBGManager( HomeBTeam, HomeUniform, AwayBTeam, AwayUniform );


		// 들어가기 전에 포지션에 맞게 캐릭터 변경
		uint[] playerIDMap					= null;
		// These out arrays are shared by the home build and the away build. Each CreateTeam call
		// must consume one team's maps before the next build overwrites them.
		uint[] playerSwapPositionMap		= null;
		uint[] playerMoveToPositionMap		= null;
		uint[] batterLineUp					= null;
		uint[] batterOrderMap				= null;
		// A fresh game builds lineups from the pitcher rotation, while a resumed game uses the
		// succession builder to rebuild them.
		if( isNOnPlayGame == false )
		{
			BuildTeam( TEAM_TYPE.eTM_HOME, HomeBTeam, m_homePitcherRot, out playerIDMap, out playerSwapPositionMap, out playerMoveToPositionMap, out batterLineUp, out batterOrderMap );
		}
		else
		{
			BuildTeamSuccessionGame( TEAM_TYPE.eTM_HOME, HomeBTeam, m_homePitcherRot, out playerIDMap, out playerSwapPositionMap, out playerMoveToPositionMap, out batterLineUp, out batterOrderMap );
		}

		// The home team is created from simulation slot 1 of whichever simulation the current mode
		// uses.
		if( GlobalData.g_bLeagueMode == true )
		{
			m_AIPlayerManager.CreateTeam( TEAM_TYPE.eTM_HOME, HomeBTeam.m_UID, HomeUniform, m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1], playerIDMap, playerSwapPositionMap,  playerMoveToPositionMap,  batterLineUp,  batterOrderMap );
		}
        else if (GlobalData.g_bNetworkBattleMode == true)
        {
            m_AIPlayerManager.CreateTeam(TEAM_TYPE.eTM_HOME, HomeBTeam.m_UID, HomeUniform, m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[1], playerIDMap, playerSwapPositionMap, playerMoveToPositionMap, batterLineUp, batterOrderMap);
        }
		else
		{
			m_AIPlayerManager.CreateTeam( TEAM_TYPE.eTM_HOME, HomeBTeam.m_UID, HomeUniform, m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[1], playerIDMap, playerSwapPositionMap,  playerMoveToPositionMap,  batterLineUp,  batterOrderMap );
		}

		BPlayerCardBaseInfo cBPlayerCardBaseInfo = new BPlayerCardBaseInfo();
		// Re-initializes one card-info object with the first nine move-to-position IDs, then with
		// swap entry 1. This needs at least 9 and 2 entries respectively, or indexing throws.
		for(int i = 0; i < 9; i ++)
		{
			cBPlayerCardBaseInfo.initialize( playerMoveToPositionMap[i] );
		}
		cBPlayerCardBaseInfo.initialize( playerSwapPositionMap[1] );


		if( isNOnPlayGame == false )
		{
			BuildTeam( TEAM_TYPE.eTM_AWAY, AwayBTeam, m_awayPitcherRot, out playerIDMap, out playerSwapPositionMap, out playerMoveToPositionMap, out batterLineUp, out batterOrderMap );
		}
		else
		{
			BuildTeamSuccessionGame( TEAM_TYPE.eTM_AWAY, AwayBTeam, m_awayPitcherRot, out playerIDMap, out playerSwapPositionMap, out playerMoveToPositionMap, out batterLineUp, out batterOrderMap );
		}


		if( GlobalData.g_bLeagueMode == true )
		{
			m_AIPlayerManager.CreateTeam( TEAM_TYPE.eTM_AWAY, AwayBTeam.m_UID, AwayUniform, m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0], playerIDMap, playerSwapPositionMap,  playerMoveToPositionMap,  batterLineUp,  batterOrderMap );
		}
        else if (GlobalData.g_bNetworkBattleMode == true)
        {
            m_AIPlayerManager.CreateTeam(TEAM_TYPE.eTM_AWAY, AwayBTeam.m_UID, AwayUniform, m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[0], playerIDMap, playerSwapPositionMap, playerMoveToPositionMap, batterLineUp, batterOrderMap);
        }
		else
		{
			m_AIPlayerManager.CreateTeam( TEAM_TYPE.eTM_AWAY, AwayBTeam.m_UID, AwayUniform, m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[0], playerIDMap, playerSwapPositionMap,  playerMoveToPositionMap,  batterLineUp,  batterOrderMap );
		}


		for(int i = 0; i < 9; i ++)
		{
			cBPlayerCardBaseInfo.initialize( playerMoveToPositionMap[i] );
		}
		cBPlayerCardBaseInfo.initialize( playerSwapPositionMap[1] );


		// In the top inning the away team bats and the home team fields; in the bottom inning it
		// is the reverse.
		if( m_InningType == INNING_TYPE.eIT_TOP )
		{
			m_AIPlayerManager.SetAttackTeam( TEAM_TYPE.eTM_AWAY );
			m_AIPlayerManager.SetDefenseTeam( TEAM_TYPE.eTM_HOME );
		}
		else
		{
			m_AIPlayerManager.SetAttackTeam( TEAM_TYPE.eTM_HOME );
			m_AIPlayerManager.SetDefenseTeam( TEAM_TYPE.eTM_AWAY );

		}

        // The back reference is assigned before InitializeInning and InitializeTurn run.
        m_AIPlayerManager.m_HDLSceneManager = this;

		m_AIPlayerManager.InitializeInning();

		// Only resumed games restore the saved batting position for each team. Network battles
		// never reach this, because they cannot resume.
		if(isNOnPlayGame == true) 
		{
			if( GlobalData.g_bLeagueMode == true )
			{
				m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_HOME].SetCurrBatterOrder(m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_CurrBatterLineUp);
				m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_AWAY].SetCurrBatterOrder(m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_CurrBatterLineUp);
			}
			else
			{
				m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_HOME].SetCurrBatterOrder(m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[1].m_CurrBatterLineUp);
				m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_AWAY].SetCurrBatterOrder(m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[0].m_CurrBatterLineUp);
			}
		}

		// The turn is initialized after any restored batting order, so the first batter comes from
		// the resumed position.
		m_AIPlayerManager.InitializeTurn(true);


		m_HDLHitScene.m_PlayerPitcher = m_AIPlayerManager.GetPitcher();
		// Passes true when the user bats, so the pitcher's release position is set for the batting
		// view.
		m_HDLHitScene.SetPitcherReleaseStatePos((m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER));


			m_HDLHitScene.m_PlayerBatter = m_AIPlayerManager.GetHitter();

		m_HDLHitScene.m_PlayerCatcher = m_AIPlayerManager.GetCatcher();

		m_HDLHitScene.m_PlayerJudge = m_AIPlayerManager.m_JudgeManager.GetJudgePlayer(AIPLAYER_ROLE.eAPR_JUDGE_HOME);
		m_HDLHitScene.Initialize();

        m_LineUpUI.ResetInningScore();

		SetPlayType( m_PlayType );
		
		m_TBCManager.Initialize( m_homeTeamUID, m_awayTeamUID, this );
		OnTBCNormalButton();


		// The inning type is cast to a team index, so a top inning marks the away team active. UI
		// slot 0 is away and slot 1 is home, matching the point calls below.
		m_MainUI.SetTeamActive( (int)m_InningType );
		m_MainUI.SetInningText( m_Inning, (int)m_InningType);
		m_MainUI.SetTeamPoint( 0, m_AwayTeamPoint );
		m_MainUI.SetTeamPoint( 1, m_HomeTeamPoint );
		m_MainUI.SetBallCount( m_BallCount );
		m_MainUI.SetStrikeCount( m_StrikeCount );
		m_MainUI.SetOutCount( m_OutCount );
		m_MainUI.SetPlayerIcon( GlobalData.g_bMyHomeGround );
		m_Minimap.SetOutCount( m_OutCount );


		// A resumed game applies its saved game data and looks up the stored starting pitchers by
		// card ID. A fresh game takes the current pitchers and saves their card IDs, so a later
		// resume can find them.
		if(isNOnPlayGame == true)
		{
			ApplyGameData();

			uint HomeStartPitcher=0;
			uint AwayStartPitcher=0;

			if( GlobalData.g_bLeagueMode == true )
			{
				HomeStartPitcher = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_StartPitcher;
				AwayStartPitcher = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_StartPitcher;
			}
			else
			{
				HomeStartPitcher = m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[1].m_StartPitcher;
				AwayStartPitcher = m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[0].m_StartPitcher;
			}

			m_AIPlayerManager.m_PitcherInfo.m_HomeStartPitcher = m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_HOME].GetPlayer( HomeStartPitcher );
			m_AIPlayerManager.m_PitcherInfo.m_AwayStartPitcher = m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_AWAY].GetPlayer( AwayStartPitcher );
		}
		else
		{
			m_AIPlayerManager.m_PitcherInfo.m_HomeStartPitcher = m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_HOME].GetPitcher();
			m_AIPlayerManager.m_PitcherInfo.m_AwayStartPitcher = m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_AWAY].GetPitcher();


			if( GlobalData.g_bLeagueMode == true )
			{
				m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_StartPitcher = m_AIPlayerManager.m_PitcherInfo.m_HomeStartPitcher.GetCardID();
				m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_StartPitcher = m_AIPlayerManager.m_PitcherInfo.m_AwayStartPitcher.GetCardID();
			}
            else if (GlobalData.g_bNetworkBattleMode == true)
            {
                m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[1].m_StartPitcher = m_AIPlayerManager.m_PitcherInfo.m_HomeStartPitcher.GetCardID();
                m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[0].m_StartPitcher = m_AIPlayerManager.m_PitcherInfo.m_AwayStartPitcher.GetCardID();
            }
            else
			{
				m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[1].m_StartPitcher = m_AIPlayerManager.m_PitcherInfo.m_HomeStartPitcher.GetCardID();
				m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[0].m_StartPitcher = m_AIPlayerManager.m_PitcherInfo.m_AwayStartPitcher.GetCardID();
			}
		}


		// This lookup goes through GlobalData.GetLevelManager() instead of m_LevelManager. A
		// missing player-team row aborts the rest of setup.
		BPlayerTeamTBL cBPlayerTeamTBL = (BPlayerTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_PLAYER_TEAM_TBL );
		BPlayerTeam cBPlayerTeam = null;
	
		if(cBPlayerTeamTBL.FindFromTBL( HomeBTeam.m_Team, out cBPlayerTeam ) == false)
		{
			Debug.LogError( "BPlayerTeamTBL ID not Exist!! ID : " + HomeBTeam.m_Team );
			return;
		}
		// Each icon name becomes a material path; for example, icon "abc" gives
		// "UITexture/Materials/abc_mat". The initial-icon path is reused for three home displays.
		string icon_file = string.Format( "UITexture/Materials/{0}_mat", cBPlayerTeam.m_NewIcon_L);
        m_LineUpUI.SetGameOpenningHomeTeamLogo(icon_file);
		icon_file = string.Format( "UITexture/Materials/{0}_mat", cBPlayerTeam.m_NewIcon_S);
        m_LineUpUI.SetTotalScoreHomeTeamLogo(icon_file);
		icon_file = string.Format( "UITexture/Materials/{0}_mat", cBPlayerTeam.m_InitialIcon);
        m_LineUpUI.SetScoreBoardHomeTeamLogo(icon_file);
        m_LineUpUI.SetGameResultScoreBoardHomeTeamLogo(icon_file);
		m_MainUI.SetBTeamIcon(icon_file);
	
		if(cBPlayerTeamTBL.FindFromTBL( AwayBTeam.m_Team, out cBPlayerTeam ) == false)
		{
			Debug.LogError( "BPlayerTeamTBL ID not Exist!! ID : " + AwayBTeam.m_Team );
			return;
		}
		icon_file = string.Format( "UITexture/Materials/{0}_mat", cBPlayerTeam.m_NewIcon_L);
		m_LineUpUI.SetGameOpenningAwayTeamLogo(icon_file);
		icon_file = string.Format( "UITexture/Materials/{0}_mat", cBPlayerTeam.m_NewIcon_S);
		m_LineUpUI.SetTotalScoreAwayTeamLogo(icon_file);
		icon_file = string.Format( "UITexture/Materials/{0}_mat", cBPlayerTeam.m_InitialIcon);
		m_LineUpUI.SetScoreBoardAwayTeamLogo(icon_file);
		m_LineUpUI.SetGameResultScoreBoardAwayTeamLogo(icon_file);
		m_MainUI.SetATeamIcon(icon_file);

		
		
		m_MainUI.SetTeamText( 1, HomeBTeam.m_Name );
		m_LineUpUI.SetTotalScoreHomeTeamName( HomeBTeam.m_Name );
		m_LineUpUI.SetScoreBoardHomeTeamName( HomeBTeam.m_Name );
		m_LineUpUI.SetGameResultScoreBoardHomeTeamName( HomeBTeam.m_Name );
		m_LineUpUI.SetGameOpenningHomeTeamName( HomeBTeam.m_Name );

		m_MainUI.SetTeamText( 0, AwayBTeam.m_Name );
		m_LineUpUI.SetTotalScoreAwayTeamName( AwayBTeam.m_Name );
		m_LineUpUI.SetScoreBoardAwayTeamName( AwayBTeam.m_Name );
		m_LineUpUI.SetGameResultScoreBoardAwayTeamName( AwayBTeam.m_Name );
		m_LineUpUI.SetGameOpenningAwayTeamName( AwayBTeam.m_Name );

		m_LineUpUI.SetGameOpenningGroundName( cBCommonGround.m_Name );

        // In network battles the table team names are overwritten with the two players' own team
        // names, placed by the home flag. For example, when the user is away, slot 0 shows
        // myTeamName.
        if (GlobalData.g_bNetworkBattleMode == true)
        {
            string otherTeamName = GlobalData.GetLevelManager().m_GameDataStorage.m_NetworkOtherTeamData.m_teamName;
            string myTeamName = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamName;

            m_MainUI.SetTeamText(0, GlobalData.g_bMyHomeGround == true ? otherTeamName : myTeamName);
            m_MainUI.SetTeamText(1, GlobalData.g_bMyHomeGround == true ? myTeamName : otherTeamName);

            m_LineUpUI.SetTotalScoreHomeTeamName(GlobalData.g_bMyHomeGround == true ? myTeamName : otherTeamName);
            m_LineUpUI.SetScoreBoardHomeTeamName(GlobalData.g_bMyHomeGround == true ? myTeamName : otherTeamName);
            m_LineUpUI.SetGameResultScoreBoardHomeTeamName(GlobalData.g_bMyHomeGround == true ? myTeamName : otherTeamName);
            m_LineUpUI.SetGameOpenningHomeTeamName(GlobalData.g_bMyHomeGround == true ? myTeamName : otherTeamName);

            m_LineUpUI.SetTotalScoreAwayTeamName(GlobalData.g_bMyHomeGround == true ? otherTeamName : myTeamName);
            m_LineUpUI.SetScoreBoardAwayTeamName(GlobalData.g_bMyHomeGround == true ? otherTeamName : myTeamName);
            m_LineUpUI.SetGameResultScoreBoardAwayTeamName(GlobalData.g_bMyHomeGround == true ? otherTeamName : myTeamName);
            m_LineUpUI.SetGameOpenningAwayTeamName(GlobalData.g_bMyHomeGround == true ? otherTeamName : myTeamName);
        }

		ApplyConfigData();

		// Every match starts with the normal defence formation and the formation list hidden.
		SetDefenceFormation( DEF_FORMATION.eMMDF_NORMAL );

		m_Minimap.ShowDefenceFormationList(false);
		OnUIMainFoldButton();
		
		BGameBuffTBL cBGameBuffTBL = (BGameBuffTBL)m_LevelManager.m_TBLManager.GetTable( TBL_NAME.eTN_GAME_BUFF_TBL );
		BGameBuff cBGameBuff = null;
		// Sets the cost of each buff ID from 0 to 7 that has a table row, skipping missing IDs.
		// Each ID is cast directly to eBUFF_TYPE.
		for(int i = 0; i < 8; i ++ )
		{
			if(cBGameBuffTBL.FindFromTBL( (uint)i, out cBGameBuff ) == true)
			{
				m_HDLHitScene.m_SceneUI.SetBuffCost( (eBUFF_TYPE)i, cBGameBuff.m_Cost);
			}
		}

		UpgradeBuffButtonState();

		// A fresh game starts from the ground/opening flow, while a resumed game goes straight to
		// play.
		if(isNOnPlayGame == false)
			m_HDLHitScene.StartGround();
		else
			StartGame();

		AssetBundleManager.UnLoadInGameLoadingBundle();

		OnUIMainFullButton();
		// GameObject.Find only returns active objects. Both powder effects must therefore be
		// active in the scene here, or SetActive throws on null.
		m_Powder = GameObject.Find("powder_01");
		m_Powder2 = GameObject.Find("powder_02");
		m_Powder.SetActive(false);
		m_Powder2.SetActive(false);
	}
}
