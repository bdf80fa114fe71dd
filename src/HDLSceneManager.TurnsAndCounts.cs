/*
 * Restores an in-progress baseball game from stored simulation data and drives the turn-by-turn
 * flow of play. ApplyGameData and StartTurn pick one of three simulation managers by the league
 * and network flags, with league checked first. ApplyGameData rebuilds runners, inning scores and
 * the scoreboard from that manager. StartTurn resets the turn. It then ends early for a missing
 * lineup, a walk-off, or a hand-off to PlayToTBC, and otherwise routes to pitcher or batter
 * changes and PlayerAdmission. Ball, strike, out, run and inning counters live in fields, and the
 * private Inc/Dec helpers mirror them into the main UI and minimap.
 */
using UnityEngine;

public partial class HDLSceneManager : MonoBehaviourExtend, INetwork
{
    /// <summary>
    /// Rebuilds on-field state from the active simulation manager: runners on base, which pitcher
    /// allowed each runner, per-inning scores, hits and walks for both teams, and the visible
    /// scoreboard up to the current inning.
    /// </summary>
    private void ApplyGameData()
    {
        AISimulationManager         crtLeagueSimulationManager  = null;

        // Same priority as in StartTurn and PlayToTBCPitcherInfo: if both mode flags were set,
        // league mode would win.
        if(true == GlobalData.g_bLeagueMode)
        {
            crtLeagueSimulationManager  = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager;
        }
        else if(true == GlobalData.g_bNetworkBattleMode)
        {
            crtLeagueSimulationManager = m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager;
        }
        else
        {
            crtLeagueSimulationManager = m_LevelManager.m_GameDataStorage.m_AISimulationManager;
        }


        // 1루
        if (null != crtLeagueSimulationManager.m_BaseRunner[0].m_Runner)
        {
            // Runners are re-created only from card IDs; m_BaseRunner index 0, 1 and 2 map to
            // first, second and third base, and a null runner leaves that base empty.
            m_AIPlayerManager.AddRunner(crtLeagueSimulationManager.m_BaseRunner[0].m_Runner.GetPlayerCardInfo().GetCardID() , AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
        }
        // 2루
        if (null != crtLeagueSimulationManager.m_BaseRunner[1].m_Runner)
        {
            m_AIPlayerManager.AddRunner(crtLeagueSimulationManager.m_BaseRunner[1].m_Runner.GetPlayerCardInfo().GetCardID(), AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
        }
        // 3루
        if (null != crtLeagueSimulationManager.m_BaseRunner[2].m_Runner)
        {
            m_AIPlayerManager.AddRunner(crtLeagueSimulationManager.m_BaseRunner[2].m_Runner.GetPlayerCardInfo().GetCardID(), AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
        }

        // 주자 투수
        AIPlayer aiPlayer = null;
        // In the top half the away side bats, so the pitcher who allowed each runner is looked up
        // on the home team; in the bottom half, on the away team. A restored runner is assumed to
        // have a stored m_OnBasePitcher, since it is dereferenced without a null check.
        if (INNING_TYPE.eIT_TOP == m_InningType)
        {
            // 1루
            aiPlayer = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
            if (aiPlayer != null)
            {
                aiPlayer.m_OnBasePitcher = m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_HOME].GetPlayer(crtLeagueSimulationManager.m_BaseRunner[0].m_OnBasePitcher.GetPlayerCardInfo().GetCardID());
            }

            // 2루
            aiPlayer = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
            if (aiPlayer != null)
            {
                aiPlayer.m_OnBasePitcher = m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_HOME].GetPlayer(crtLeagueSimulationManager.m_BaseRunner[1].m_OnBasePitcher.GetPlayerCardInfo().GetCardID());
            }

            // 3루
            aiPlayer = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
            if (aiPlayer != null)
            {
                aiPlayer.m_OnBasePitcher = m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_HOME].GetPlayer(crtLeagueSimulationManager.m_BaseRunner[2].m_OnBasePitcher.GetPlayerCardInfo().GetCardID());
            }
        }
        else
        {
            // 1루
            aiPlayer = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
            if (aiPlayer != null)
            {
                aiPlayer.m_OnBasePitcher = m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_AWAY].GetPlayer(crtLeagueSimulationManager.m_BaseRunner[0].m_OnBasePitcher.GetPlayerCardInfo().GetCardID());
            }

            // 2루
            aiPlayer = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
            if (aiPlayer != null)
            {
                aiPlayer.m_OnBasePitcher = m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_AWAY].GetPlayer(crtLeagueSimulationManager.m_BaseRunner[1].m_OnBasePitcher.GetPlayerCardInfo().GetCardID());
            }

            // 3루
            aiPlayer = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
            if (aiPlayer != null)
            {
                aiPlayer.m_OnBasePitcher = m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_AWAY].GetPlayer(crtLeagueSimulationManager.m_BaseRunner[2].m_OnBasePitcher.GetPlayerCardInfo().GetCardID());
            }
        }
        
        // 홈
        for (int i = 0; i < 12; ++i )
        {
            m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_HOME].SetInningScore(i, crtLeagueSimulationManager.m_Team[1].m_InningScore[i]);
        }
        m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_HOME].SetHit(crtLeagueSimulationManager.m_Team[1].m_HCount);
        m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_HOME].SetBall(crtLeagueSimulationManager.m_Team[1].m_BBCount);
        // Total runs come from this scene's own point counter, not from the simulation data, so
        // m_HomeTeamPoint and m_AwayTeamPoint must already be restored before this call.
        m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_HOME].SetRun(m_HomeTeamPoint);

        // 원정 
        for (int i = 0; i < 12; ++i)
        {
            m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_AWAY].SetInningScore(i, crtLeagueSimulationManager.m_Team[0].m_InningScore[i]);
        }
        m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_AWAY].SetHit(crtLeagueSimulationManager.m_Team[0].m_HCount);
        m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_AWAY].SetBall(crtLeagueSimulationManager.m_Team[0].m_BBCount);
        m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_AWAY].SetRun(m_AwayTeamPoint);

        // The scoreboard shows innings up to the current one. The home row skips the current
        // inning during the top half because home has not batted yet. Example: m_Inning = 3 in the
        // top half shows away indices 0–2 and home indices 0–1; in the bottom half both rows show
        // 0–2.
        for( int i = 0; i < m_Inning; ++i)
        {
            m_LineUpUI.SetAwayTeamInningScore(i, m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_AWAY].GetInningScore(i));

            if (INNING_TYPE.eIT_TOP == m_InningType)
            {
                if (i < m_Inning - 1)
                {
                    m_LineUpUI.SetHomeTeamInningScore(i, m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_HOME].GetInningScore(i));
                }
            }
            else
            {
                m_LineUpUI.SetHomeTeamInningScore(i, m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_HOME].GetInningScore(i));
            }
        }
    }

    /// <summary>
    /// Loads the stored config, caches each setting in a field, then pushes the values into the
    /// game menu.
    /// </summary>
    private void ApplyConfigData()
    {
        m_LevelManager.m_GameDataStorage.ReadGameConfigData();


        m_bgmVolume         = m_LevelManager.m_GameDataStorage.m_gameConfig.m_bgmVolume;
        m_effVolume         = m_LevelManager.m_GameDataStorage.m_gameConfig.m_effVolume;
        m_vibe              = m_LevelManager.m_GameDataStorage.m_gameConfig.m_vibe;
        m_push              = m_LevelManager.m_GameDataStorage.m_gameConfig.m_push;
        m_autoTracking      = m_LevelManager.m_GameDataStorage.m_gameConfig.m_AutoTracking;
        m_graphic           = m_LevelManager.m_GameDataStorage.m_gameConfig.m_graphic;

        // GameMenuUI
        m_GameMenuUI.SetEffectSoundVolum(m_effVolume);
        // The slider handler runs right after each volume is set, so loading takes the same path
        // as a user moving the slider.
        OnEffectSoundVolumeSlider();

        m_GameMenuUI.SetBgSoundVolum(m_bgmVolume);
        OnBgSoundVolumeSlider();

        m_GameMenuUI.SetVibeButton(m_vibe);
        m_GameMenuUI.SetPushButton(m_push);
        m_GameMenuUI.SetAutoContactButton(m_autoTracking);
        
        // With auto tracking on, both the check record and the usage record get 1; with it off,
        // only the check record is written, with 0.
        if( m_autoTracking )
        {
            m_LevelManager.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.CHECK_AUTOCONTACT, 1, false);
            m_LevelManager.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.USED_AUTOCONTACT, 1, true);
        }
        else
        {
            m_LevelManager.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.CHECK_AUTOCONTACT, 0, true);
        }
         
    }

    /// <summary>
    /// Toggles every in-game UI group together, except the lineup and defence-position groups,
    /// which are always hidden whatever bShow is.
    /// </summary>
    public void ShowGameUI(bool bShow)
    {
        m_MainUI.ShowMainGroup(bShow);
        m_Minimap.ShowMinimapGroup(bShow);
        m_LineUpUI.ShowInningChangeGroup(bShow);
        m_LineUpUI.ShowGameResultGroup(bShow);
        m_LineUpUI.ShowTotalScoreBoardGroup(bShow);
        m_LineUpUI.ShowGameOpenningBoardGroup(bShow);
        m_LineUpUI.ShowLineUpGroup(false);
        m_LineUpUI.ShowDefencePositionGroup(false);
        m_GameMenuUI.ShowGameMenuGroup(bShow);
        m_GameMenuUI.ShowConfigurationGroupGroup(bShow);
        m_GameMenuUI.ShowPitcherChangeGroup(bShow);
        m_GameMenuUI.ShowBatterChangeGroup(bShow);
    }

    public void ShowMinimapGroup(bool bShow)
    {
        m_Minimap.ShowMinimapGroup(bShow);
    }

    /// <summary>
    /// Switches the UI camera to the play layer and redraws the count; only the out count is
    /// mirrored to the minimap.
    /// </summary>
    public void SetPlayGame()
    {
        SetUICameraLayerMask(GAME_UI_LAYER.eGUL_PLAY);

        // Main Group
        m_MainUI.SetTeamActive((int)m_InningType);
        m_MainUI.SetBallCount(m_BallCount);
        m_MainUI.SetStrikeCount(m_StrikeCount);
        m_MainUI.SetOutCount(m_OutCount);

        // Minimap Group
        m_Minimap.SetOutCount(m_OutCount);
    }

    /// <summary>
    /// Runs the entrance sequence for the half-inning's fielding pitcher and the next batter. The
    /// first call per side sets the pitcher-change flag and plays only the pitcher entrance. Later
    /// calls play a batter entrance when the next lineup slot differs from the remembered one, and
    /// otherwise jump straight to the batter-admission callback. Example: top half, flag already
    /// true, remembered slot 4 and next slot 5: the slot is stored as 5 and StartBatterAdmission
    /// runs.
    /// </summary>
    public void PlayerAdmission()
    {
        switch ( m_InningType)
        {
            case INNING_TYPE.eIT_TOP:
                if (true == m_HomePitcherChange)
                {
                    if ( m_AwayBatterLineUp != m_AIPlayerManager.m_AttackTeam.GetBatterNextLineUP() )
                    {
                        m_AwayBatterLineUp = m_AIPlayerManager.m_AttackTeam.GetBatterNextLineUP();
                        m_HDLHitScene.StartBatterAdmission();
                    }
                    else
                    {
                        OnCallBackBatterAdmission();
                    }
                }
                else
                {
                    // Set before starting the animation, so the next call on this side goes to the
                    // batter branch instead of repeating the pitcher entrance.
                    m_HomePitcherChange = true;

                    m_HDLHitScene.StartPitcherAdmission();
                }
                break;
            case INNING_TYPE.eIT_BOTTOM:
                if (true == m_AwayPitcherChange)
                {
                    if (m_HomeBatterLineUp != m_AIPlayerManager.m_AttackTeam.GetBatterNextLineUP())
                    {
                        m_HomeBatterLineUp = m_AIPlayerManager.m_AttackTeam.GetBatterNextLineUP();
                        m_HDLHitScene.StartBatterAdmission();
                    }
                    else
                    {
                        OnCallBackBatterAdmission();
                    }
                }
                else
                {
                    m_AwayPitcherChange = true;

                    m_HDLHitScene.StartPitcherAdmission();
                }
                break;
        }
    }

    public void ActiveBroadCastMinimap(bool active)
    {
        m_Minimap.ActiveBroadCastMinimap( active);
    }

    /// <summary>
    /// Closing the list clears m_bFormationOpen; opening it does not set the flag here. The team's
    /// current defense shift ID is preselected before the list is shown.
    /// </summary>
    public void ShowDefenceFormationList(bool active)
    {
        if( false == active )
            m_bFormationOpen = false;

        m_Minimap.SelectDefenceFormationList((DEF_FORMATION)(int)m_AIPlayerManager.m_DefenseTeam.GetDefenseShiftID());

        m_Minimap.ShowDefenceFormationList(active);
    }

    #region Callback
#region PlayMotion

    /// <summary>
    /// Completions reported with PLAYER_MOTION2 are ignored.
    /// </summary>
    public override void OnMotionComplete(GameObject go , PLAYER_MOTION2 motion)
    {
        
    }

    /// <summary>
    /// The hit scene is notified before the AI player manager.
    /// </summary>
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
    {
        m_HDLHitScene.OnMotionComplete(go , motion);
        m_AIPlayerManager.OnMotionComplete(go, motion);     
    }
    #endregion
#endregion

    #region Calculate Turn

    /// <summary>
    /// Prepares and dispatches a new turn. bNextBatter resets balls and strikes but never outs.
    /// Every turn clears all balls, reinitialises AI turn state, and hands the current pitcher,
    /// batter and catcher to the hit scene. A chain of checks may then end the turn early. If none
    /// applies, the flow reaches the pitcher or batter change and PlayerAdmission.
    /// </summary>
    public void StartTurn(bool bStartInning , bool bNextBatter)
    {
        if (true == bNextBatter)
        {
            ClearBallCount();
        }

        GlobalData.DestroyAllBall();
            
        // 데이터 초기화
        m_AIPlayerManager.InitializeTurn(bStartInning);
        m_Minimap.UpdatePlayerInfo();

        m_HDLHitScene.m_PlayerPitcher   = m_AIPlayerManager.GetPitcher();
        m_HDLHitScene.SetPitcherReleaseStatePos(m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER);
        m_HDLHitScene.m_PlayerBatter    = m_AIPlayerManager.GetHitter();
        m_HDLHitScene.m_PlayerCatcher   = m_AIPlayerManager.GetCatcher();

        AISimulationManager crtLeagueSimulationManager = null;

        if (true == GlobalData.g_bLeagueMode)
        {
            crtLeagueSimulationManager = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager;
        }
        else if (true == GlobalData.g_bNetworkBattleMode)
        {
            crtLeagueSimulationManager = m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager;
        }
        else
        {
            crtLeagueSimulationManager = m_LevelManager.m_GameDataStorage.m_AISimulationManager;
        }

        // Only at the start of the first inning: if the batting side's lineup flag is false,
        // control goes to OnCallBackGround and this turn does nothing more.
        if (true == bStartInning)
        {
            // 시뮬레이션
            if (1 == m_Inning)
            {
                if (INNING_TYPE.eIT_TOP == m_InningType)
                {
                    if (false == crtLeagueSimulationManager.m_awayTeamLineUp)
                    {
                        m_HDLHitScene.OnCallBackGround();

                        return;
                    }
                }
                else if (INNING_TYPE.eIT_BOTTOM == m_InningType)
                {
                    if (false == crtLeagueSimulationManager.m_homeTeamLineUp)
                    {
                        m_HDLHitScene.OnCallBackGround();

                        return;
                    }
                }
            }
        }
        else
        {
            // Walk-off check, done only between turns and not at an inning start: from the 9th
            // inning on, in the bottom half, a home lead ends the game. Example: inning 10,
            // bottom, home 4 against away 3, so GameResult runs and the turn stops.
            if (9 <= m_Inning)
            {
                if (INNING_TYPE.eIT_BOTTOM == m_InningType)
                {
                    if (m_HomeTeamPoint > m_AwayTeamPoint)
                    {
                        GameResult();

                        return;
                    }
                }
            }
        }


        // In chance play, unless cancelled, a turn with no runner in scoring position is handed to
        // PlayToTBC(false) and not played.
        if (eGAME_PLAY_TYPE.eGPT_CHANCE == crtLeagueSimulationManager.m_Type)
        {

            if (false == crtLeagueSimulationManager.m_ChancePlayCancel && false == m_AIPlayerManager.m_BaseRunnerManager.IsScoringPosition())
            {
                PlayToTBC(false);
                return;
            }
        }
        else if (eGAME_PLAY_TYPE.eGPT_ATTACK == crtLeagueSimulationManager.m_Type)
        {
            if (false == crtLeagueSimulationManager.m_ChancePlayCancel)
            {
                // The simulation manager's inning type is updated before IsMyTeamAttack, so that
                // check sees the current half-inning.
                crtLeagueSimulationManager.m_InningType = m_InningType;
                if (false == crtLeagueSimulationManager.IsMyTeamAttack())
                {
                    PlayToTBC(false);
                    return;
                }
            }
        }

        // In network battle mode every half-inning start records the inning and half on the
        // simulation manager and hands off to PlayToTBC(true); later turns within the half-inning
        // continue below.
        if (true == GlobalData.g_bNetworkBattleMode)
        {
            if( true==bStartInning )
            {
                crtLeagueSimulationManager.m_Inning			= m_Inning;
                crtLeagueSimulationManager.m_InningType		= m_InningType;


                PlayToTBC(true);
                return;
            }
        }

        // Which change routine runs depends on the half and on g_bMyHomeGround: top with home
        // ground calls BatterChange, top without it PitcherChange, and the bottom half swaps them.
        bool bPlayerAdmission = false;
        if (INNING_TYPE.eIT_TOP == m_InningType)
        {
            // 홈팀 맞춤
            if (true == GlobalData.g_bMyHomeGround)
            {
                bPlayerAdmission = BatterChange();
            }
            else
            {
                bPlayerAdmission = PitcherChange();
            }
        }
        else if (INNING_TYPE.eIT_BOTTOM == m_InningType)
        {
            // 어웨이팀 맞춤
            if (true == GlobalData.g_bMyHomeGround)
            {
                bPlayerAdmission = PitcherChange();
            }
            else
            {
                bPlayerAdmission = BatterChange();
            }
        }

        // PlayerAdmission is started here only when the change call returns false; when it returns
        // true, this method starts nothing further.
        if (false == bPlayerAdmission)
        {
            PlayerAdmission();
        }
    }

    /// <summary>
    /// Clears the reference after destroying, so repeated calls do nothing.
    /// </summary>
    public void DestroyHDBall()
    {
        if (null != m_HDLHitScene.m_HDBall)
        {
            DestroyObject(m_HDLHitScene.m_HDBall);
            m_HDLHitScene.m_HDBall = null;
        }
    }
    
    /// <summary>
    /// Starts the opening phase for the user's role: the steal-base phase when batting, preparation
    /// when pitching; other play types skip this, but the steps below still run.
    /// </summary>
    public void StartScene()
    {
        switch (m_PlayType)
        {
            case PLAY_SCENE_TYPE.ePST_BATTER:   m_HDLHitScene.StartStealBase();   break;
            case PLAY_SCENE_TYPE.ePST_PITCHER:  m_HDLHitScene.StartPrepare();       break;
        }

        // Any leftover ball is removed and per-play status reset before the state is saved, so the
        // save reflects a clean start of the pitch.
        DestroyHDBall();
        m_AIPlayerManager.InitializeETCStatus();

        SaveOnGameData();
        m_AIPlayerManager.m_BaseRunnerManager.m_isCalc = false;

        // ConsumeStickPressed 관련해서 비정상 동작하는 것을 방어하기 위해서
        // 새로운 스윙을 시작할 때 무조건 리셋해준다.
        m_HDLHitScene.ResetStickPressed();

    }

    /// <summary>
    /// OnHit2 decides the ball status, which picks the next state: foul, bunt out, or waiting for
    /// user control.
    /// </summary>
    public void OnHitButton(AIPlayer aiPlayer)
    {
        m_AIPlayerManager.OnHit2(aiPlayer);

        // OnHit 루틴을 통해서 값이 지정됩니다.
        if (AI_BALL_STATUS.eABS_FOUL_STATUS == m_AIPlayerManager.GetAIBallStatus())
        {
            OnEnterFoulBall();
        }
        else if (AI_BALL_STATUS.eABS_BUNT_OUT_STATUS == m_AIPlayerManager.GetAIBallStatus())
        {
            OnEnterBuntOut();
        }
        else
        {
            OnEnterUserControlWait();
        }

        AddMinimapPlayer(aiPlayer);

        // The current pitcher is linked to the hitter as the pitcher who allowed him on base;
        // ApplyGameData restores this same link from stored data.
        aiPlayer.m_OnBasePitcher = m_AIPlayerManager.GetPitcher();
    }

    public void AddMinimapPlayer(AIPlayer aiPlayer)
    {
        m_Minimap.AddPlayer(aiPlayer);
    }

    public void SetStealSign(AIATK_PLAYER_ROLE baseRole)
    {
        m_Minimap.SetStealSign(baseRole);
    }

    public void StartCalcOut()
    {
        m_HDLHitScene.StartCalcOut();
    }

    /// <summary>
    /// On an inning change, the AI and hit scene switch sides, the auto-tracking start point is
    /// zeroed, the inning text and active team are redrawn from the current fields, the state is
    /// saved and buff buttons refreshed. Otherwise only the hit scene's turn-end sequence runs.
    /// </summary>
    public void StartEndTurn(bool bChangeInning)
    {
        if (true == bChangeInning)
        {
            m_AIPlayerManager.StartChangeInning();
            m_HDLHitScene.StartChangeInning();
            m_HDLHitScene.m_AutoTrackingStartPos = Vector3.zero;

            m_MainUI.SetInningText(m_Inning, (int)m_InningType);
            m_MainUI.SetTeamActive((int)m_InningType);

            SaveOnGameData();

            UpgradeBuffButtonState();

        }
        else
        {
            m_HDLHitScene.StartTurnEnd();
        }
    }

    /// <summary>
    /// StartChangeInning is reused to clear the field before the result sequence starts.
    /// </summary>
    public void GameResult()
    {
        m_AIPlayerManager.StartChangeInning();
        m_HDLHitScene.StartGameResult();
    }

    public void RemoveFromMinimap(AIPlayer aiPlayer)
    {
        m_Minimap.DeletePlayer(aiPlayer);
    }

    /// <summary>
    /// Advances one half-inning: top becomes bottom with the same number, bottom becomes top of the
    /// next inning. Example: 3rd bottom becomes 4th top. The type is assigned before
    /// IncInningCount, so the redrawn text shows the new half.
    /// </summary>
    public void AddInnigCount()
    {
        if ( INNING_TYPE.eIT_TOP == m_InningType )
        {
            m_InningType = INNING_TYPE.eIT_BOTTOM;
        }
        else
        {
            m_InningType = INNING_TYPE.eIT_TOP;
            IncInningCount();
        }
    }

    /// <summary>
    /// Every out lowers the cheer song volume. The out banner is shown here only for
    /// non-strikeouts, and with false, so no strikeout sound plays; for strikeouts this method
    /// shows no banner.
    /// </summary>
    public void AddOutCount(bool isStrikeOut)
    {
        IncOutCount();

        if( false == isStrikeOut)
            ShowOutUI(false);
        
        GlobalData.GetSoundManager().StartCheerSongVolumeDecrease();
    }

    /// <summary>
    /// The out banner always shows; the strikeout sound plays only when isStrikeOut is true.
    /// </summary>
    public void ShowOutUI(bool isStrikeOut)
    {
        m_HDLHitScene.m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_OUT);

        if (true == isStrikeOut)
        {
            GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_STRIKEOUT);
        }
    }

    public void ShowSafeUI()
    {
        m_HDLHitScene.m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_SAFE);
    }

    public void ClearBallCount()
    {
        ResetBallCount();
        ResetStrikeCount();
    }

    /// <summary>
    /// Sets the count to zero directly, so unlike IncOutCount it does not run the pitcher out-count
    /// check.
    /// </summary>
    public void ClearOutCount()
    {
        m_OutCount = 0;
        m_MainUI.SetOutCount(m_OutCount);
        m_Minimap.SetOutCount(m_OutCount);
    }

    public int GetOutCount()
    {
        return m_OutCount;
    }
    #endregion

    #region UI

    /// <summary>
    /// Each helper below updates its field and redraws the matching display. Ball and strike
    /// changes also save game data; resets, outs, points and innings do not.
    /// </summary>
    private void ResetBallCount()
    {
        m_BallCount = 0;
        m_MainUI.SetBallCount(m_BallCount);
    }

    private void ResetStrikeCount()
    {
        m_StrikeCount = 0;
        m_MainUI.SetStrikeCount(m_StrikeCount);
    }

    private void IncOutCount()
    {
        m_OutCount++;
        m_MainUI.SetOutCount(m_OutCount);
        m_Minimap.SetOutCount(m_OutCount);

        // Only increments run the pitcher out-count check; DecOutCount does not.
        m_AIPlayerManager.PitcherStateCheckOutCount();
    }

    private void DecOutCount()
    {
        m_OutCount--;
        m_MainUI.SetOutCount(m_OutCount);
        m_Minimap.SetOutCount(m_OutCount);
    }

    private void IncStrikeCount()
    {
        m_StrikeCount++;
        m_MainUI.SetStrikeCount(m_StrikeCount);

        SaveOnGameData();
    }

    private void DecStrikeCount()
    {
        m_StrikeCount--;
        m_MainUI.SetStrikeCount(m_StrikeCount);

        SaveOnGameData();
    }

    private void IncBallCount()
    {
        m_BallCount++;
        m_MainUI.SetBallCount(m_BallCount);

        SaveOnGameData();
    }

    private void DecBallCount()
    {
        m_BallCount--;
        m_MainUI.SetBallCount(m_BallCount);

        SaveOnGameData();
    }

    /// <summary>
    /// Adds one run to the total, draws it in team slot 1 (away uses slot 0), credits it to the
    /// current inning's score and runs the pitcher score check.
    /// </summary>
    private void IncHomeTeamPoint()
    {
        m_HomeTeamPoint++;
        m_MainUI.SetTeamPoint(1, m_HomeTeamPoint);

        m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_HOME].AddInningScore(m_Inning);

        m_AIPlayerManager.PitcherStateCheckScore();
    }

    private void IncAwayTeamPoint()
    {
        m_AwayTeamPoint++;
        m_MainUI.SetTeamPoint(0, m_AwayTeamPoint);

        m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_AWAY].AddInningScore(m_Inning);

        m_AIPlayerManager.PitcherStateCheckScore();
    }

    private void IncInningCount()
    {
        m_Inning++;
        m_MainUI.SetInningText( m_Inning, (int)m_InningType );
    }

    private void DecInningCount()
    {
        m_Inning--;
        m_MainUI.SetInningText(m_Inning, (int)m_InningType);
    }
    #endregion

    /// <summary>
    /// Copies the win, lose and winning-hit pitcher records and the hold pitchers into the active
    /// simulation manager, using the same mode priority as elsewhere. A null source clears the
    /// target, so no entry from an earlier result remains. The hold list is cleared and rebuilt
    /// with one new SimulPlayerInfo per hold pitcher, in list order; an empty source leaves it
    /// empty.
    /// </summary>
    public void PlayToTBCPitcherInfo()
    {
        if (GlobalData.g_bLeagueMode)
        {
            if (m_AIPlayerManager.m_PitcherInfo.m_WinPitcher != null)
            { m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_winPitcher.SetPlayer(m_AIPlayerManager.m_PitcherInfo.m_WinPitcher.m_AIPlayerData); }
            else
            { m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_winPitcher.Clear(); }

            if (m_AIPlayerManager.m_PitcherInfo.m_LosePitcher != null)
            { m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_losePitcher.SetPlayer(m_AIPlayerManager.m_PitcherInfo.m_LosePitcher.m_AIPlayerData); }
            else
            { m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_losePitcher.Clear(); }

            if (m_AIPlayerManager.m_WinningHitBatter != null)
            { m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_winningHitBatter.SetPlayer(m_AIPlayerManager.m_WinningHitBatter.m_AIPlayerData); }
            else
            { m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_winningHitBatter.Clear(); }

            m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_holdPitcher.Clear();

            for (int i = 0; i < m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher.Count; ++i)
            {
                SimulPlayerInfo info = new SimulPlayerInfo();
                info.SetPlayer(m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher[i].m_AIPlayerData);
                m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_holdPitcher.Add(info);
            }
        }
        else if (GlobalData.g_bNetworkBattleMode)
        {
            if (m_AIPlayerManager.m_PitcherInfo.m_WinPitcher != null)
            { m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_winPitcher.SetPlayer(m_AIPlayerManager.m_PitcherInfo.m_WinPitcher.m_AIPlayerData); }
            else
            { m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_winPitcher.Clear(); }

            if (m_AIPlayerManager.m_PitcherInfo.m_LosePitcher != null)
            { m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_losePitcher.SetPlayer(m_AIPlayerManager.m_PitcherInfo.m_LosePitcher.m_AIPlayerData); }
            else
            { m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_losePitcher.Clear(); }

            if (m_AIPlayerManager.m_WinningHitBatter != null)
            { m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_winningHitBatter.SetPlayer(m_AIPlayerManager.m_WinningHitBatter.m_AIPlayerData); }
            else
            { m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_winningHitBatter.Clear(); }

            m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_holdPitcher.Clear();

            for (int i = 0; i < m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher.Count; ++i)
            {
                SimulPlayerInfo info = new SimulPlayerInfo();
                info.SetPlayer(m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher[i].m_AIPlayerData);
                m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_holdPitcher.Add(info);
            }
        }
        else
        {
            if (m_AIPlayerManager.m_PitcherInfo.m_WinPitcher != null)
            { m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_winPitcher.SetPlayer(m_AIPlayerManager.m_PitcherInfo.m_WinPitcher.m_AIPlayerData); }
            else
            { m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_winPitcher.Clear(); }

            if (m_AIPlayerManager.m_PitcherInfo.m_LosePitcher != null)
            { m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_losePitcher.SetPlayer(m_AIPlayerManager.m_PitcherInfo.m_LosePitcher.m_AIPlayerData); }
            else
            { m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_losePitcher.Clear(); }

            if (m_AIPlayerManager.m_WinningHitBatter != null)
            { m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_winningHitBatter.SetPlayer(m_AIPlayerManager.m_WinningHitBatter.m_AIPlayerData); }
            else
            { m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_winningHitBatter.Clear(); }

            m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_holdPitcher.Clear();

            for (int i = 0; i < m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher.Count; ++i)
            {
                SimulPlayerInfo info = new SimulPlayerInfo();
                info.SetPlayer(m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher[i].m_AIPlayerData);
                m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_holdPitcher.Add(info);
            }
        }
    }
}
