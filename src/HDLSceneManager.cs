/*
 * Drives the baseball scene's game-flow states. On each state entry it chooses which lineup and
 * scoreboard UI groups are visible and fills them from the team tables and the AI player manager.
 * It also decides after each pitch or out whether the half-inning continues, the inning changes or
 * the game ends. It filters the user's throw, run and steal commands by ball status, dead-ball
 * advance and out count before passing them to m_AIPlayerManager, and only moves to user-control
 * wait when a command is accepted. Shared state includes the lineup focus cursor m_LineUp,
 * m_Inning, m_InningType, both team points and the ball, strike and out counts. OnEnterLineUp must
 * reset the cursor before SetFocusLineUp steps it.
 */
using UnityEngine;

public partial class HDLSceneManager : MonoBehaviourExtend, INetwork
{
    /// <summary>
    /// Acts only in the AI computation scene state. After forced runners are advanced, any runner
    /// who reached home starts the score presentation; otherwise the next turn starts.
    /// SetBaseOnBalls and SetDeadBall end the same way.
    /// </summary>
    public void AdjustForceRunner()
    {
        if (m_HDLHitScene.m_SceneState.GetSceneState() == (int)HDLS_SCENE_STATE.eHDLS_ST_AI_COMPUTATION)
        {
            m_AIPlayerManager.AdjustForceRunner();
            if (GetHomeInRunnerCount() != 0)
            {
                m_HDLHitScene.StartScore();

            }
            else
            {
                StartTurn(false, true);
            }
        }
    }

    /// <summary>
    /// Game opening board: of the seven lineup UI groups, only the opening board is shown, with
    /// noon lighting and the lineup BGM.
    /// </summary>
    public void OnEnterGround()
    {
        // 상황판
        SetUICameraLayerMask(GAME_UI_LAYER.eGUL_INFO);
        SetDayLight(DAY_LIGHT_STATE.eDLS_NOON);
        GlobalData.GetSoundManager().PlayBGM(GAME_BGM.eGBGM_LINEUP);
        m_LineUpUI.ShowLineUp2Group(false);
        m_LineUpUI.ShowInningChangeGroup(false);
        m_LineUpUI.ShowGameResultGroup(false);
        m_LineUpUI.ShowTotalScoreBoardGroup(false);
        m_LineUpUI.ShowGameOpenningBoardGroup(true);
        m_LineUpUI.ShowLineUpGroup(false);
        m_LineUpUI.ShowDefencePositionGroup(false);

        // Both totals are set to -1 on entry; OnEnterScore and OnEnterGameResult later overwrite
        // them with the real points.
        m_LineUpUI.SetTotalScoreHomeScore(-1);
        m_LineUpUI.SetTotalScoreAwayScore(-1);
    }

    /// <summary>
    /// Shows the batting side's lineup. A top inning shows the away team and a bottom inning shows
    /// the home team. The matching lineup-shown flag is set on the simulation manager for the
    /// current mode. If either table lookup fails, the method returns after the UI groups are
    /// switched, so the lineup is not filled, SaveOnGameData is skipped and the cursor is not
    /// reset.
    /// </summary>
    public void OnEnterLineUp()
    {     
        SetUICameraLayerMask(GAME_UI_LAYER.eGUL_INFO);
        m_AIPlayerManager.m_DefenseTeam.SetPitcherAdmission();

        // 타석 라인업 지점에서는 타석 라인업
        m_LineUpUI.ShowLineUp2Group(true);
        m_LineUpUI.ShowInningChangeGroup(false);
        m_LineUpUI.ShowGameResultGroup(false);
        m_LineUpUI.ShowTotalScoreBoardGroup(false);
        m_LineUpUI.ShowGameOpenningBoardGroup(false);
        m_LineUpUI.ShowLineUpGroup(true);
        m_LineUpUI.ShowDefencePositionGroup(false);

        // The team table gives the team's name and its m_Team key; that key is then looked up in
        // the player-team table to get the icon.
        BTeamTBL bTeamTBL = (BTeamTBL)m_LevelManager.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL);
        BTeam team = null;
        BPlayerTeamTBL teamInfoTBL = (BPlayerTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL);
        BPlayerTeam teaminfo = null;
        AIPlayer player = null;
        switch (m_InningType)
        {
            case INNING_TYPE.eIT_TOP:
                if (bTeamTBL.FindFromTBL(m_awayTeamUID, out team) == false)
                {
                    Debug.LogError("BTeamTBL ID not Exist!! ID : " + m_awayTeamUID);
                    return;
                }
                if (teamInfoTBL.FindFromTBL(team.m_Team, out teaminfo) == false)
                {
                    Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + team.m_Team);
                    return;
                }
                // League mode is tested before network battle mode, so if both globals are true
                // only the league simulation manager is flagged.
                if (GlobalData.g_bLeagueMode)
                {
                    m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_awayTeamLineUp = true;
                }
                else if (GlobalData.g_bNetworkBattleMode)
                {
                    m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_awayTeamLineUp = true;
                }
                else
                {
                    m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_awayTeamLineUp = true;
                }
                break;
            case INNING_TYPE.eIT_BOTTOM:
                if (bTeamTBL.FindFromTBL(m_homeTeamUID, out team) == false)
                {
                    Debug.LogError("BTeamTBL ID not Exist!! ID : " + m_homeTeamUID);
                    return;
                }
                if (teamInfoTBL.FindFromTBL(team.m_Team, out teaminfo) == false)
                {
                    Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + team.m_Team);
                    return;
                }
                if (GlobalData.g_bLeagueMode)
                {
                    m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_homeTeamLineUp = true;
                }
                else if (GlobalData.g_bNetworkBattleMode)
                {
                    m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_homeTeamLineUp = true;
                }
                else
                {
                    m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_homeTeamLineUp = true;
                }
                break;
        }

        // The icon path is the fixed "UITexture/Materials/" folder followed by the table's
        // m_NewIcon value.
        string iconPath = "UITexture/Materials/" + teaminfo.m_NewIcon;
        m_LineUpUI.SetLineUpTeamLogo(iconPath);
        m_LineUpUI.SetLineUpTeamName(team.m_Name);

        // Covers every batting slot from eBL_NUM_1 up to but not including eBL_MAX; the slot's
        // integer value is the UI row index.
        for (BATTER_LINEUP i = BATTER_LINEUP.eBL_NUM_1; i < BATTER_LINEUP.eBL_MAX; i++ )
        {
            player = m_AIPlayerManager.m_AttackTeam.GetBatter(i);
            m_LineUpUI.SetLineUpBatterInfo((int)i, player.GetCardBaseInfo().GetKind(), player.GetCardBaseInfo().GetGrade(),
                player.GetCardBaseInfo().GetYear(), player.GetCardBaseInfo().GetName(),
                Utility.GetDefPositionString((BPLAYER_DEF_POSITION)player.m_AIPlayerData.GetPlayerCardInfo().GetCurrGameDefensePosition()));
        }

        // Pitcher
        player = m_AIPlayerManager.m_AttackTeam.GetPitcher();
        // The pitcher row is passed m_awayPitcherRot and an empty position string, whatever the
        // inning half.
        m_LineUpUI.SetLineUpPitcherInfo(m_awayPitcherRot,player.GetCardBaseInfo().GetKind(), player.GetCardBaseInfo().GetGrade(),
                player.GetCardBaseInfo().GetYear(), player.GetCardBaseInfo().GetName(), string.Empty);


        // Saved before the focus cursor is reset, so the save happens only when both lookups
        // succeeded.
        SaveOnGameData();

        // The cursor restarts at 0 and the card for that slot is shown at once, before any
        // SetFocusLineUp call.
        m_LineUp = 0;
        m_LineUpUI.SetFocusLineUp(m_LineUp);
        SetFocusLineUpPlayer();
    }

    /// <summary>
    /// Highlights and shows the slot at the current cursor, then increments it, so after the call
    /// the cursor is one past the displayed slot. Example: after OnEnterLineUp the cursor is 0; the
    /// first call shows slot 0 again and leaves 1.
    /// </summary>
    public void SetFocusLineUp()
    {
        m_LineUpUI.SetFocusLineUp(m_LineUp);
        // 표시..
        SetFocusLineUpPlayer();
        ++m_LineUp;
    }

    /// <summary>
    /// Maps the cursor to a player. A cursor equal to eBL_MAX selects the pitcher, and a cursor
    /// equal to a batting slot selects that batter. Any other value selects nobody and no card is
    /// shown.
    /// </summary>
    public void SetFocusLineUpPlayer()
    {
        AIPlayer player = null;
        if (m_LineUp == (int)BATTER_LINEUP.eBL_MAX)
        {
            player = m_AIPlayerManager.m_AttackTeam.GetPitcher();

        }
        // The loop stops before eBL_MAX, so it cannot replace the pitcher chosen above.
        for (BATTER_LINEUP i = BATTER_LINEUP.eBL_NUM_1; i < BATTER_LINEUP.eBL_MAX; i++)
        {            
            if (m_LineUp == (int)i)
            {
                // 포커스 된 타자를 표시.
                player = m_AIPlayerManager.m_AttackTeam.GetBatter(i);
                break;
            }
                
        }
        if(player != null)
        {
            m_LineUpUI.DisplayPlayerCard(player.m_AIPlayerData.GetPlayerCardInfo());
        }

    }

    /// <summary>
    /// Returns the raw cursor, which after SetFocusLineUp is one past the slot last displayed.
    /// </summary>
    public int GetFousLineUp()
    {
        return m_LineUp;
    }

    /// <summary>
    /// Shows the fielding side, which is the opposite team to OnEnterLineUp: a top inning shows the
    /// home team and a bottom inning shows the away team. Players come from m_DefenseTeam. Unlike
    /// the lineup screen, no simulation flag is set and nothing is saved. A failed lookup returns
    /// with the group switched but unfilled.
    /// </summary>
    public void OnEnterDefencePosition()
    {
        SetUICameraLayerMask(GAME_UI_LAYER.eGUL_INFO);
        m_LineUpUI.ShowLineUp2Group(true);
        m_LineUpUI.ShowInningChangeGroup(false);
        m_LineUpUI.ShowGameResultGroup(false);
        m_LineUpUI.ShowTotalScoreBoardGroup(false);
        m_LineUpUI.ShowGameOpenningBoardGroup(false);
        m_LineUpUI.ShowLineUpGroup(false);
        m_LineUpUI.ShowDefencePositionGroup(true);

        BTeamTBL bTeamTBL = (BTeamTBL)m_LevelManager.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL);
        BTeam team = null;
        BPlayerTeamTBL teamInfoTBL = (BPlayerTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL);
        BPlayerTeam teaminfo = null;
        AIPlayer player = null;
        switch (m_InningType)
        {
            case INNING_TYPE.eIT_TOP:
                if (bTeamTBL.FindFromTBL(m_homeTeamUID, out team) == false)
                {
                    Debug.LogError("BTeamTBL ID not Exist!! ID : " + m_homeTeamUID);
                    return;
                }
                if (teamInfoTBL.FindFromTBL(team.m_Team, out teaminfo) == false)
                {
                    Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + team.m_Team);
                    return;
                }
                break;
            case INNING_TYPE.eIT_BOTTOM:
                if (bTeamTBL.FindFromTBL(m_awayTeamUID, out team) == false)
                {
                    Debug.LogError("BTeamTBL ID not Exist!! ID : " + m_awayTeamUID);
                    return;
                }
                if (teamInfoTBL.FindFromTBL(team.m_Team, out teaminfo) == false)
                {
                    Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + team.m_Team);
                    return;
                }
                break;
        }

        string iconPath = string.Format("UITexture/Materials/{0}", teaminfo.m_NewIcon);
        m_LineUpUI.SetDefencePositionTeamLogo(iconPath);
        m_LineUpUI.SetDefencePositionTeamName(team.m_Name);

        // Each batter is placed by their current in-game defensive position rather than by batting
        // slot.
        for (BATTER_LINEUP i = BATTER_LINEUP.eBL_NUM_1; i < BATTER_LINEUP.eBL_MAX; i++)
        {
            player = m_AIPlayerManager.m_DefenseTeam.GetBatter(i);
            m_LineUpUI.SetDefencePositionInfo((BPLAYER_DEF_POSITION)player.m_AIPlayerData.GetPlayerCardInfo().GetCurrGameDefensePosition(), player.GetCardBaseInfo().GetKind(), player.GetCardBaseInfo().GetGrade(),
                player.GetCardBaseInfo().GetYear(), player.GetCardBaseInfo().GetName());
        }

        // Pitcher
        player = m_AIPlayerManager.m_DefenseTeam.GetPitcher();
        // The pitcher is placed explicitly at the pitcher position, after the batters.
        m_LineUpUI.SetDefencePositionInfo(BPLAYER_DEF_POSITION.eBPDP_PITCHER, player.GetCardBaseInfo().GetKind(), player.GetCardBaseInfo().GetGrade(),
                player.GetCardBaseInfo().GetYear(), player.GetCardBaseInfo().GetName());
    }

    /// <summary>
    /// Plays the score sound, pushes both current team points to the total scoreboard and shows
    /// only that board.
    /// </summary>
    public void OnEnterScore()
    {
        SetUICameraLayerMask(GAME_UI_LAYER.eGUL_INFO);
        GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_SCORE);

        m_LineUpUI.SetTotalScoreHomeScore(m_HomeTeamPoint);
        m_LineUpUI.SetTotalScoreAwayScore(m_AwayTeamPoint);
        
        
        m_LineUpUI.ShowLineUp2Group(false);
        m_LineUpUI.ShowInningChangeGroup(false);
        m_LineUpUI.ShowGameResultGroup(false);
        m_LineUpUI.ShowTotalScoreBoardGroup(true);
        m_LineUpUI.ShowGameOpenningBoardGroup(false);
        m_LineUpUI.ShowLineUpGroup(false);
        m_LineUpUI.ShowDefencePositionGroup(false);
    }

    /// <summary>
    /// Builds the final result screen. It saves first, pulls the defense off, fills the runs, hits,
    /// balls and per-inning cells, then has the simulation manager settle the result. The values
    /// returned by that call decide the win, lose or draw stamp, the BGM and the pitcher names.
    /// </summary>
    public void OnEnterGameResult()
    {
        SaveOnGameData();
        
        SetUICameraLayerMask(GAME_UI_LAYER.eGUL_INFO);
        m_AIPlayerManager.m_DefenseTeam.SetDefencePullOut();

        // 최종 스코어에서는 최종 스코어판
        m_LineUpUI.ShowLineUp2Group(false);
        m_LineUpUI.ShowInningChangeGroup(false);
        m_LineUpUI.ShowGameResultGroup(true);

        m_LineUpUI.DeactiveFocusTeam();
        m_LineUpUI.DeactiveFocusInning();

        m_LineUpUI.ShowTotalScoreBoardGroup(true);
        m_LineUpUI.ShowGameOpenningBoardGroup(false);
        m_LineUpUI.ShowLineUpGroup(false);
        m_LineUpUI.ShowDefencePositionGroup(false);

        m_LineUpUI.SetTotalScoreHomeScore(m_HomeTeamPoint);
        m_LineUpUI.SetTotalScoreAwayScore(m_AwayTeamPoint);

        // 게임결과 창에 이닝 스코어 표시
        m_LineUpUI.SetGameResultHomeTeamRun(m_HomeTeamPoint);
        m_LineUpUI.SetGameResultAwayTeamRun(m_AwayTeamPoint);
        m_LineUpUI.SetGameResultHomeTeamHit(m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_HOME].GetHit());
        m_LineUpUI.SetGameResultAwayTeamHit(m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_AWAY].GetHit());
        m_LineUpUI.SetGameResultHomeTeamBall(m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_HOME].GetBall());
        m_LineUpUI.SetGameResultAwayTeamBall(m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_AWAY].GetBall());

        // Inning cells are cleared first, then indices 0 to m_Inning-1 are filled; the away team
        // gets a score for every inning index.
        m_LineUpUI.DeactiveGameResultInningScore();
        for (int i = 0; i < m_Inning; ++i)
        {
            m_LineUpUI.SetGameResultAwayTeamInningScore(i, m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_AWAY].GetInningScore(i));

            // If the game ended in a top half, the last inning's home cell is marked as not
            // batted. Example: m_Inning 9 in the top with the home team ahead gives real home
            // scores for indices 0 to 7 and a "not attack" cell at index 8.
            if (m_InningType == INNING_TYPE.eIT_TOP)
            {
                if (i < m_Inning - 1)
                {
                    m_LineUpUI.SetGameResultHomeTeamInningScore(i, m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_HOME].GetInningScore(i));
                }
                else
                {
                    // 9회말 강제 종료시 표시하지 않음.
                    m_LineUpUI.SetGameResultHomeTeamInningScoreNotAttack(i);
                }
            }
            else
            {
                m_LineUpUI.SetGameResultHomeTeamInningScore(i, m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_HOME].GetInningScore(i));
            }
        }
        PlayToTBCPitcherInfo();

        // A pitcher id of 0 means no pitcher is recorded; the labels below show "-" in that case.
        uint winPicher = 0;
        uint losePitcher = 0;
        uint savePitcher = 0;

        // The result notification and game-end calls are made for every mode except network battle
        // mode.
        if (GlobalData.g_bNetworkBattleMode)
        {
            // 네트웍 대전모드는 점수하고 승패 패 세브투수를 따로 가지고 있습니다.
        }
        else
        {
            _NOTIFY_GAME_RESULT();
            _RET_GAME_END();
        }

        

        // 게임 결과
        if (GlobalData.g_bLeagueMode == true)
        {
            // Home points go into the eIT_BOTTOM team slot and away points into the eIT_TOP slot,
            // because the home team bats in the bottom half.
            m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[(int)INNING_TYPE.eIT_BOTTOM].m_Score = m_HomeTeamPoint;
            m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[(int)INNING_TYPE.eIT_TOP].m_Score = m_AwayTeamPoint;
            // GameResult overwrites m_HomeTeamPoint and m_AwayTeamPoint through its out
            // parameters, so the stamps below use the manager's returned scores.
            m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.GameResult(out m_HomeTeamPoint, out m_AwayTeamPoint);

            winPicher = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.GetWinPitcher();
            losePitcher = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.GetLosePitcher();
            savePitcher = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.GetSavePitcher();
        }
        else if (GlobalData.g_bNetworkBattleMode)
        {
            m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[(int)INNING_TYPE.eIT_BOTTOM].m_Score = m_HomeTeamPoint;
            m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[(int)INNING_TYPE.eIT_TOP].m_Score = m_AwayTeamPoint;
            m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.GameResult(out m_HomeTeamPoint, out m_AwayTeamPoint);

            winPicher = m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.GetWinPitcher();
            losePitcher = m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.GetLosePitcher();
            savePitcher = m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.GetSavePitcher();
        }
        else
        {
            m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[(int)INNING_TYPE.eIT_BOTTOM].m_Score = m_HomeTeamPoint;
            m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_Team[(int)INNING_TYPE.eIT_TOP].m_Score = m_AwayTeamPoint;
            m_LevelManager.m_GameDataStorage.m_AISimulationManager.GameResult(out m_HomeTeamPoint, out m_AwayTeamPoint);

            winPicher = m_LevelManager.m_GameDataStorage.m_AISimulationManager.GetWinPitcher();
            losePitcher = m_LevelManager.m_GameDataStorage.m_AISimulationManager.GetLosePitcher();
            savePitcher = m_LevelManager.m_GameDataStorage.m_AISimulationManager.GetSavePitcher();
        }

        // Stamps are shown from the user's side: g_bMyHomeGround true means the home team is the
        // user's. Example: home 5, away 3 with g_bMyHomeGround false shows the lose stamp and
        // plays the lose BGM.
        if (m_HomeTeamPoint > m_AwayTeamPoint)
        {
            if (GlobalData.g_bMyHomeGround == true)
            {
                m_LineUpUI.ShowWinStamp(true);
                m_LineUpUI.ShowLoseStamp(false);
                GlobalData.GetSoundManager().PlayBGM(GAME_BGM.eGBGM_RESULT_WIN);
            }
            else
            {
                m_LineUpUI.ShowWinStamp(false);
                m_LineUpUI.ShowLoseStamp(true);
                GlobalData.GetSoundManager().PlayBGM(GAME_BGM.eGBGM_RESULT_LOSE);
            }
            m_LineUpUI.ShowDrawStamp(false);
        }
        else if (m_HomeTeamPoint < m_AwayTeamPoint)
        {
            if (GlobalData.g_bMyHomeGround == true)
            {
                m_LineUpUI.ShowWinStamp(false);
                m_LineUpUI.ShowLoseStamp(true);
                GlobalData.GetSoundManager().PlayBGM(GAME_BGM.eGBGM_RESULT_LOSE);
            }
            else
            {
                m_LineUpUI.ShowWinStamp(true);
                m_LineUpUI.ShowLoseStamp(false);
                GlobalData.GetSoundManager().PlayBGM(GAME_BGM.eGBGM_RESULT_WIN);
            }
            m_LineUpUI.ShowDrawStamp(false);
        }
        else
        {
            // A draw shows the draw stamp but plays the lose BGM.
            GlobalData.GetSoundManager().PlayBGM(GAME_BGM.eGBGM_RESULT_LOSE);
            m_LineUpUI.ShowWinStamp(false);
            m_LineUpUI.ShowLoseStamp(false);
            m_LineUpUI.ShowDrawStamp(true);
        }

        if (winPicher > 0)
        {
            m_LineUpUI.SetWinningPitcher(BPlayerCardBaseInfo.GetName(winPicher));
        }
        else
        {
            m_LineUpUI.SetWinningPitcher("-");
        }

        if (losePitcher > 0)
        {
            m_LineUpUI.SetLosingPitcher(BPlayerCardBaseInfo.GetName(losePitcher));
        }
        else
        {
            m_LineUpUI.SetLosingPitcher("-");
        }

        if (savePitcher > 0)
        {
            m_LineUpUI.SetSavePitcher(BPlayerCardBaseInfo.GetName(savePitcher));
        }
        else
        {
            m_LineUpUI.SetSavePitcher("-");
        }
    }

    /// <summary>
    /// Steal-base and prepare both start the pitching runner action and set the mission game state
    /// to true; predict only starts the runner action.
    /// </summary>
    public void OnEnterStealBase()
    {
        m_AIPlayerManager.OnEnterPitching_RunnerAction();
        SetMissionGameState(true);
    }
    public void OnEnterPrepare()
    {
        m_AIPlayerManager.OnEnterPitching_RunnerAction();
        SetMissionGameState(true);
    }

    public void OnEnterPredict()
    {
        m_AIPlayerManager.OnEnterPitching_RunnerAction();
    }

    /// <summary>
    /// Ends the runner action that the three entries above started.
    /// </summary>
    public void OnEnterThrowEnd()
    {
        m_AIPlayerManager.OnExitPitching_RunnerAction();
    }


    /// <summary>
    /// Resolves a pitch. More than 2 strikes adds an out. With more than 2 outs, it either ends the
    /// game or changes the inning. A strikeout with fewer outs ends the turn and clears only the
    /// ball count. A foul resets the runners and the hitter and restarts the scene. A steal
    /// restarts the scene. Any other ball status does nothing here.
    /// </summary>
    public void OnEnterCalcPitching()
    {
        if (m_StrikeCount > 2)
        {
            AddOutCount(true);	// 스트라이크 누적값 초과 활성
            
            if (m_OutCount > 2)
            {
                // IsGameEnd is checked before AddInnigCount, so it judges the half-inning that has
                // just finished.
                if (!IsGameEnd())
                {
                    // 이닝 종료. 종료 직전, 이동 도착후, 이닝 종료시 점수 표시
                    m_AIPlayerManager.AdjustRunnerPos();
                    // Order matters: runners are adjusted, the inning is advanced and the end turn
                    // starts, and only then are the ball and out counts cleared.
                    AddInnigCount();
                    StartEndTurn(true);
                    ClearBallCount();
                    ClearOutCount();
                }
                else
                {
                    m_AIPlayerManager.AdjustRunnerPos();
                    // 경기 종료. 종료 직전, 이동 도착후, 스코어 표시
                    GameResult();
                }
            }
            else
            {
                // The out count is kept here, so the next batter keeps the current outs.
                StartEndTurn(false);
                ClearBallCount();
            }
        }
        else if (m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FOUL_STATUS)
        {
            // Foul: the foul result is shown, runners return to their positions and the hitter is
            // reinitialised before the scene restarts.
            m_HDLHitScene.m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_FOUL);
            m_AIPlayerManager.m_BaseRunnerManager.SetRunnerPositionReset();
            m_AIPlayerManager.InitilaizeResetHitter();
            StartScene();
        }
        else if (m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_STEAL_STATUS)
        {
            StartScene();
        }
    }

    /// <summary>
    /// Same inning and game end logic as the strikeout path, without adding an out. With fewer than
    /// three outs, StartEndTurn(false) runs without clearing the ball count.
    /// </summary>
    public void OnEnterCalcOut()
    {
        if (m_OutCount > 2)
        {
            if (!IsGameEnd())
            {
                // 이닝 종료. 종료 직전, 이동 도착후, 이닝 종료시 점수 표시
                m_AIPlayerManager.AdjustRunnerPos();
                AddInnigCount();
                StartEndTurn(true);
                ClearBallCount();
                ClearOutCount();

            }
            else
            {
                m_AIPlayerManager.AdjustRunnerPos();
                // 경기 종료. 종료 직전, 이동 도착후, 스코어 표시
                
                GameResult();
            }
        }
        else
        {
            
            StartEndTurn(false);
        }
    }

    public void OnEnterUserControlWait()
    {
        m_HDLHitScene.StartUserControlWait();
    }

    public void OnEnterFoulBall()
    {
        m_HDLHitScene.StartFoulBall();
    }

    public void OnEnterBuntOut()
    {
        m_HDLHitScene.StartBuntOut();
    }

    /// <summary>
    /// Shows the foul result and plays the foul sound only; runners and the hitter are left as they
    /// are, unlike the foul branch of OnEnterCalcPitching.
    /// </summary>
    public void ActiveFoul()
    {
        m_HDLHitScene.m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_FOUL);
        GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_FOUL);
    }

    /// <summary>
    /// Returns false before the 9th inning. From the 9th, a home lead ends the game after a top
    /// half, because the bottom half is not needed. After a bottom half, any non-tie ends it, and a
    /// tie ends it only when m_Inning is 12. Example: bottom of the 10th at 3-3 gives false; bottom
    /// of the 12th at 3-3 gives true.
    /// </summary>
    public bool IsGameEnd()
    {
        if (m_Inning >= 9)          // 9이닝 경과 시
        {
            if (m_InningType == INNING_TYPE.eIT_TOP)		    // 원정 공격 시
            {
                if (m_HomeTeamPoint > m_AwayTeamPoint)	        // 초과 득점 시
                {
                    return true;
                }
            }
            else
            {
                if (m_HomeTeamPoint != m_AwayTeamPoint)     // 동점이 아닐 시
                {
                    return true;
                }
                else
                {
                    if (m_Inning == 12)     // 12이닝 경과 시(연장 승무패 적용)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Plays crowd sound, makes the runner at the given base hold, then enters user-control wait.
    /// </summary>
    public void ActiveHold(AIBASE_PLAYER_ROLE aiBase)
    {
        GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_SPECTATOR_CROWD3);
        m_AIPlayerManager.ActiveRunnerHold(aiBase);
        OnEnterUserControlWait();
    }

    /// <summary>
    /// With play type ePST_BATTER, the AI makes the steal throw and the hit gauge is hidden;
    /// otherwise the throw is only readied for the user. Both paths enter user-control wait.
    /// </summary>
    public void ActiveStealThrow()
    {
        if (m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
        {
            m_AIPlayerManager.ActiveStealThrowAI();
            m_HDLHitScene.m_SceneUI.OnOffHitGauge(false, false);
        }
        else
        {
            m_AIPlayerManager.ActiveStealThrowReady();
        }
        OnEnterUserControlWait();
    }

    /// <summary>
    /// A throw is ignored on a foul, at the maximum out count, or with no runners on base. If the
    /// AI manager accepts it, control waits for the user; otherwise the target base goes to
    /// SetToThrowThrow.
    /// </summary>
    public void ActiveThrow(AIBASE_PLAYER_ROLE aiBase)
    {
        if (m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FOUL_STATUS)
        {
            // 파울일경우 송구를 할 수 없다.
            return;
        }

        if (m_OutCount == (int)OUT_COUNT.eOC_MAX)
        {
            return;
        }

        if (m_AIPlayerManager.m_BaseRunnerManager.IsEmptyRunner() == true)
        {
            return;
        }

        if (m_AIPlayerManager.ActiveThrow(aiBase) == true)
        {
            OnEnterUserControlWait();
        }
        else
        {
            m_AIPlayerManager.SetToThrowThrow(aiBase);
        }
    }

    /// <summary>
    /// The run command is refused on a foul, during any dead-ball advance other than none, and at
    /// the maximum out count. User-control wait is entered only when the AI manager accepts the
    /// run.
    /// </summary>
    public void ActiveRun(AI_BASE_RUNNING aiBase)
    {
        if (m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FOUL_STATUS)
        {
            // 파울일경우 송구/주루를 할수 없다.
            return;
        }

        if (m_AIPlayerManager.GetAIBallDeadAdvanceType() != AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_NONE)
        {
            return;
        }

        if (m_OutCount == (int)OUT_COUNT.eOC_MAX)
        {
            return;
        }

        if (m_AIPlayerManager.ActiveRun(aiBase) == true)
        {
            OnEnterUserControlWait();
        }
    }

    /// <summary>
    /// Same three guards as ActiveRun, for sending one runner back toward the previous base.
    /// </summary>
    public void ActiveBackRun(AI_BASE_RUNNING aiBase)
    {
        if (m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FOUL_STATUS)
        {
            // 파울일경우 송구/주루를 할수 없다.
            return;
        }

        if (m_AIPlayerManager.GetAIBallDeadAdvanceType() != AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_NONE)
        {
            return;
        }

        if (m_OutCount == (int)OUT_COUNT.eOC_MAX)
        {
            return;
        }

        if (m_AIPlayerManager.ActiveBackRun(aiBase) == true)
        {
            OnEnterUserControlWait();
        }
    }

    /// <summary>
    /// Same guards, applied to advancing every runner at once.
    /// </summary>
    public void ActiveAllNextBaseRun()
    {
        if (m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FOUL_STATUS)
        {
            // 파울일경우 송구/주루를 할수 없다.
            return;
        }

        if (m_AIPlayerManager.GetAIBallDeadAdvanceType() != AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_NONE)
        {
            return;
        }

        if (m_OutCount == (int)OUT_COUNT.eOC_MAX)
        {
            return;
        }

        if (m_AIPlayerManager.ActiveAllNextBaseRun() == true)
        {
            OnEnterUserControlWait();
        }
    }

    /// <summary>
    /// Same guards, applied to sending every runner back at once.
    /// </summary>
    public void ActiveAllBackBaseRun()
    {
        if (m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FOUL_STATUS)
        {
            // 파울일경우 송구/주루를 할수 없다.
            return;
        }

        if (m_AIPlayerManager.GetAIBallDeadAdvanceType() != AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_NONE)
        {
            return;
        }

        if (m_OutCount == (int)OUT_COUNT.eOC_MAX)
        {
            return;
        }

        if (m_AIPlayerManager.ActiveAllBackBaseRun() == true)
        {
            OnEnterUserControlWait();
        }
    }

    /// <summary>
    /// Only the foul status blocks the steal toggle; dead-ball advance and out count are not
    /// checked here.
    /// </summary>
    public void SelectStealToggle(AI_BASE_RUNNING aiBase)
    {
        if (m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FOUL_STATUS)
        {
            // 파울일경우 도루 토클을 할수 없다.
            return;
        }
        m_AIPlayerManager.SelectStealToggle(aiBase);
    }

    /// <summary>
    /// With play type ePST_BATTER, the user's selected steal is started; otherwise the AI steals,
    /// using its bunt variant when bAIBunt is true.
    /// </summary>
    public void ActiveSteal(bool bAIBunt)
    {
        if (m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
        {
            m_AIPlayerManager.m_BaseRunnerManager.ActiveSteal();
        }
        else
        {
            if (bAIBunt == true)
            {
                m_AIPlayerManager.m_BaseRunnerManager.ActiveStealAIByBunt();
            }
            else
            {
                m_AIPlayerManager.m_BaseRunnerManager.ActiveStealAI();
            }
        }
    }

    public void ActiveReadReturn()
    {
        m_AIPlayerManager.m_BaseRunnerManager.ActiveReadReturn1();
    }

    public bool IsRunningPlayer()
    {
        return m_AIPlayerManager.m_BaseRunnerManager.IsRunningPlayer();
    }

    /// <summary>
    /// Returns false for foul or bunt-out status. Under the broadcast, home-in or score cameras it
    /// returns false at the maximum out count and true while a hit ball exists. Under those cameras
    /// it also returns false when no runner is moving. Every other case returns true.
    /// </summary>
    public bool IsUserControlTimeReset()
    {
        // Steal 예외처리, 파울인데 타임 체크시 시간이 정지되는 버그가 있어 따로 빼줬습니다.
        if (m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FOUL_STATUS ||
            m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_BUNT_OUT_STATUS)
        {
            return false;
        }

        // 공이 스트라이크 존을 맞고 날아가는 순간에는 Hitball이 존재하지 않는다.
        // 해당 상태는 카메라 포즈가 계속 바뀌어 Hitball 검색하면 안되는 구간이여서 체크하게 했다.
        if (m_HDLHitScene.m_CameraManager.GetCurrCameraType() == eCameraType.eCT_BROADCASTCAMERA ||
            m_HDLHitScene.m_CameraManager.GetCurrCameraType() == eCameraType.eCT_HOMEIN_CAMERA1 ||
            m_HDLHitScene.m_CameraManager.GetCurrCameraType() == eCameraType.eCT_HOMEIN_CAMERA2 ||
            m_HDLHitScene.m_CameraManager.GetCurrCameraType() == eCameraType.eCT_SCORE_CAMERA)
        {
            if (GetOutCount() == (int)OUT_COUNT.eOC_MAX)
            {
                return false;
            }

            if (GlobalData.GetSMHitBall() != null)
            {
                return true;
            }

            if (IsRunningPlayer() == false)
            {
                return false;
            }
        }

        return true;
    }

    public int GetHomeInRunnerCount()
    {
        return m_AIPlayerManager.m_BaseRunnerManager.GetHomeInRunnerCount();
    }

    /// <summary>
    /// Returns true when a steal throw may happen. A swing is treated like a pitch in the strike
    /// zone. A strike that would be the last strike with one out left, or a ball that would be the
    /// last ball while base-on-balls steal state holds, gives false. In every case some runner must
    /// be moving.
    /// </summary>
    public bool IsStealThrowState(bool swing)
    {
        bool bBallInStrikeZone = m_HDLHitScene.IsBallInStrikeZone();

        if (swing == true)
        {
            bBallInStrikeZone = true;   // 강제로 val 값 적용(swing)
        }

        if (bBallInStrikeZone == true)
        {
            if (GetStrikeCount() == (int)STRIKE_COUNT.eSC_MAX - 1 &&
                GetOutCount() == (int)OUT_COUNT.eOC_MAX - 1)
            {
                return false;
            }
        }
        else
        {
            if (GetBallCount() == (int)BALL_COUNT.eBC_MAX - 1 &&
                m_AIPlayerManager.m_BaseRunnerManager.IsBaseOnBallsStealState() == true)
            {
                return false;
            }
        }

        if (IsRunningPlayer() == false)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// True only in bunt mode with the strike count one below STRIKE_COUNT.eSC_MAX.
    /// </summary>
    public bool IsBuntOut()
    {
        if (m_StrikeCount == (int)STRIKE_COUNT.eSC_MAX - 1 && m_HDLHitScene.m_SceneState.CurHitterMode() == HDLS_HITTER_MODE.eHDLS_HM_BUNT)
        {
            return true;
        }

        return false;
    }

    public bool IsBunt()
    {
        if (m_HDLHitScene.m_SceneState.CurHitterMode() == HDLS_HITTER_MODE.eHDLS_HM_BUNT)
            {
                return true;
            }

        return false;
    }
    /// <summary>
    /// Walk: the hitter's personal equipment is turned off and the hitter is added to the minimap
    /// as a runner. Forced runners advance, then either scoring or the next turn starts.
    /// </summary>
    public void SetBaseOnBalls()
    {
        AIPlayer hitter = m_AIPlayerManager.GetHitter();
        if (hitter != null)
        {
            hitter.ActivePersonalEquip(false);
            AddMinimapPlayer(hitter);
        }
        m_AIPlayerManager.AdjustRunnerPosBaseOnBalls();
        if (GetHomeInRunnerCount() != 0)
        {
            m_HDLHitScene.StartScore();
            
        }
        else
        {
            StartTurn(false, true);
        }
    }

    /// <summary>
    /// Hit-by-pitch is recorded on the hitter as a ball result with the current pitcher. Ball
    /// status is set to base on balls before runners advance, so it then follows the same path as a
    /// walk.
    /// </summary>
    public void SetDeadBall()
    {
        AIPlayer hitter = m_AIPlayerManager.GetHitter();
        if (hitter != null)
        {
            hitter.ActivePersonalEquip(false);
            AddMinimapPlayer(hitter);
        }
        m_AIPlayerManager.m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_BALLS;
        m_AIPlayerManager.m_BattingInfo.m_Hitter.m_OnBasePitcher = m_AIPlayerManager.GetPitcher();
        m_AIPlayerManager.SetAIBallStatus(AI_BALL_STATUS.eABS_BASE_ON_BALLS_STATUS);
        m_AIPlayerManager.AdjustRunnerPosBaseOnBalls();
        if (GetHomeInRunnerCount() != 0)
        {
            m_HDLHitScene.StartScore();
        }
        else
        {
            StartTurn(false, true);
        }
    }

    /// <summary>
    /// The play type is kept here for ActiveStealThrow and ActiveSteal, and is also passed to the
    /// hit scene.
    /// </summary>
    public void SetPlayType(PLAY_SCENE_TYPE type)
    {
        m_PlayType = type;
        m_HDLHitScene.SetPlayType(type);
    }

    public void OnHitActiveCamera()
    {
        m_HDLHitScene.OnHitActiveCamera();
    }

    /// <summary>
    /// Activates the hit camera, writes the given target position to the camera manager, then fixes
    /// the camera position.
    /// </summary>
    public void OnRunnerHoldActiveCamera(Vector3 targetPos)
    {
        m_HDLHitScene.OnHitActiveCamera();
        m_HDLHitScene.m_CameraManager.m_targetPos = targetPos;
        SetCameraPositionFix(true);
    }

    /// <summary>
    /// These record and info setters forward their arguments unchanged to the scene UI.
    /// </summary>
    public void DisplayPlayerRecordCard(PlayerCard cardinfo)
    {
        m_HDLHitScene.m_SceneUI.DisplayPlayerRecordCard(cardinfo);
    }

    public void SetBatterRecord(PlayerCard cardData)
    {
        m_HDLHitScene.m_SceneUI.SetBatterRecord(cardData);
    }
    public void SetBatterRecord(BPlayerCardBaseInfo baseInfo)
    {
        m_HDLHitScene.m_SceneUI.SetBatterRecord(baseInfo);
    }
    public void SetPitcherRecord(PlayerCard cardData)
    {
        m_HDLHitScene.m_SceneUI.SetPitcherRecord(cardData);
    }
    public void SetPitcherRecord(BPlayerCardBaseInfo baseInfo)
    {
        m_HDLHitScene.m_SceneUI.SetPitcherRecord(baseInfo);
    }
    public void SetBatterInfoText(int LineUp, AISimulationPlayer player, bool pitcherLHand)
    {
        m_HDLHitScene.m_SceneUI.SetBatterInfoText(LineUp, player, pitcherLHand);
    }
    public void SetPitcherInfoText(int BackNum, AISimulationPlayer player)
    {
        m_HDLHitScene.m_SceneUI.SetPitcherInfoText(BackNum, player);
    }

    public void SetBatterRecordText(float avg, int hit, int ab, int homerun, int rbi)
    {
        m_HDLHitScene.m_SceneUI.SetBatterRecordText(avg, hit, ab, homerun, rbi);
    }

    public void SetPitcherRecordText(int pitchingCount, int strikeOut, int outCount, int runs, float era)
    {
        m_HDLHitScene.m_SceneUI.SetPitcherRecordText(pitchingCount, strikeOut, outCount, runs, era);
    }

    /// <summary>
    /// Reapplies the normal formation only when the batter changes; the check compares references,
    /// so calling again with the same batter object does nothing.
    /// </summary>
    public void DefaultDefenceFormation(AIPlayer batter)
    {
        if (batter == m_DefenceFormation.m_Batter)
        {
            return;
        }
        m_DefenceFormation.m_Batter = batter;
        SetDefenceFormation(DEF_FORMATION.eMMDF_NORMAL);
    }
}
