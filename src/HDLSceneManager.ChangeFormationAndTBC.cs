/*
 * Handles player substitution, defensive shift selection, and the hand-over between live play and
 * the TBC simulation. Substitutions enter through OnChangeButton, which picks a pitcher, fielder
 * or batter/runner swap by play type. Each swap updates the live AIPlayerManager, mirrors itself
 * into the simulation team's lineup and six-slot bench so both views stay aligned, then saves game
 * data. The TBC buttons switch m_TBCManager.m_On together with the mission manager's auto-play
 * flag. PlayToTBC and StartTBC hand the game to the simulation, and TBCToPlay copies inning,
 * counts and scores back before starting a turn.
 */
using System.Text;

using UnityEngine;

partial class HDLSceneManager
{
    /// <summary>
    /// Entry point for a substitution. It needs a selected bench player and returns silently
    /// without one. Whether the swap targets the pitcher, a fielder, or a batter/runner depends on
    /// m_PlayType and on whether the menu has the pitcher slot selected.
    /// </summary>
    private void OnChangeButton()
    {
        AIPlayer subPlayer = m_GameMenuUI.GetSelectSubPlayer();
        if (subPlayer == null)
        {
            return;
        }

        switch (m_PlayType)
        {
            case PLAY_SCENE_TYPE.ePST_BATTER:
                // In batter mode only a non-pitcher card is swapped in. A failed attack swap (no
                // attack role selected, or no runner on that base) aborts before the menu
                // selections are cleared.
                if (!subPlayer.GetCardBaseInfo().IsPitcher() && !OnAttackPlayerChangeComplateButton(subPlayer))
                {
                    return;
                }
                break;
            case PLAY_SCENE_TYPE.ePST_PITCHER:
                // In pitcher mode a pitcher slot accepts only a pitcher card, and a fielder slot
                // accepts only a non-pitcher card.
                if (m_GameMenuUI.IsSelectPitcher())
                {
                    if (subPlayer.GetCardBaseInfo().IsPitcher())
                    {
                        OnPitcherChangeComplateButton(subPlayer);
                    }
                }
                else if (!subPlayer.GetCardBaseInfo().IsPitcher())
                {
                    AIPlayer defencePlayer = m_GameMenuUI.GetSelectDefence().m_player;
                    // A false result means the bench player has a negative stat for the fielder's
                    // current position. The popup is shown and the selections are kept so the user
                    // can pick again.
                    if (defencePlayer != null && !OnDefenceChangeComplateButton(defencePlayer, subPlayer))
                    {
                        GameUI.ActiveOKPopup(true, "교체 할 수 없는 포지션입니다.", null, string.Empty, 40u);
                        return;
                    }
                }
                break;
        }

        // The selections are cleared before the list is refreshed, so the refreshed list no longer
        // shows the old selection. The incoming player is then shown and reselected as the current
        // card.
        m_GameMenuUI.ClearDefence();
        m_GameMenuUI.ClearSubPlayer();
        ReflashPlayerList();
        m_GameMenuUI.DisplayPlayerInfo(true, subPlayer.m_AIPlayerData.GetPlayerCardInfo());
        m_GameMenuUI.DeactivePlayerCard(false);
        m_GameMenuUI.SetSelectPlayer(subPlayer);
        m_LevelManager.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.CHANGED_PLAYER, 1, true);
    }

    /// <summary>
    /// Closes the substitution screen by hiding both player cards (the true and false variants) and
    /// restoring the game menu group. It is also reached from the back button when UI layer 4 is
    /// active.
    /// </summary>
    private void OnChangeComplateButton()
    {
        GlobalData.GetTutorialManager().ClearSavedTutorial();
        m_GameMenuUI.DeactivePlayerCard(true);
        m_GameMenuUI.DeactivePlayerCard(false);
        m_GameMenuUI.ShowGameMenuGroup(true);
        OnMenuButton();
    }

    /// <summary>
    /// Replaces the pitcher in the live manager first, then re-checks the hold condition against
    /// the current score and re-evaluates the batter's switch-hitting side against the new pitcher.
    /// After that, the simulation roster is updated to match.
    /// </summary>
    private void OnPitcherChangeComplateButton(AIPlayer changePlayer)
    {
        m_AIPlayerManager.ChangePitcher(changePlayer);
        m_AIPlayerManager.CheckHoldCondition(m_HomeTeamPoint, m_AwayTeamPoint);
        // The scene keeps its own pitcher reference, and that reference is the one matched against
        // the bench below. This is why it must be refreshed from the manager before the loop.
        m_HDLHitScene.m_PlayerPitcher = m_AIPlayerManager.GetPitcher();
        m_AIPlayerManager.CheckSwitchBatter(m_AIPlayerManager.GetHitter());

        AISimulationTeam simTeam = m_AIPlayerManager.m_DefenseTeam.GetSimulationTeamData();
        // Looks for the new pitcher's card ID among the six simulation bench pitchers. For
        // example, if slot 3 matches, slot 3 becomes m_Pitcher, is credited one game, takes over
        // the old pitcher's defensive position, and the old pitcher moves into slot 3. If no slot
        // matches, the simulation roster is left unchanged.
        for (int subIndex = 0; subIndex < 6; subIndex++)
        {
            if (m_HDLHitScene.m_PlayerPitcher.GetCardID() != simTeam.m_PitcherSub[subIndex].GetPlayerCardInfo().GetCardID())
            {
                continue;
            }

            AISimulationPlayer previousPitcher = simTeam.m_Pitcher;
            simTeam.m_Pitcher = simTeam.m_PitcherSub[subIndex];
            simTeam.m_Pitcher.GetPlayerCardInfo().SetTodayRecordValue(PLAYERCARD_RECORD.GAMES, 1);
            simTeam.m_Pitcher.GetPlayerCardInfo().SetCurrGameDefensePosition(previousPitcher.GetPlayerCardInfo().GetCurrGameDefensePosition());
            simTeam.m_Pitcher.m_DefensePosition = previousPitcher.m_DefensePosition;
            simTeam.m_PitcherSub[subIndex] = previousPitcher;
            break;
        }

        // Stats are recalculated after the role change, and the data is saved before the admission
        // sequence starts.
        changePlayer.CalcAIStat();
        GlobalData.GetLevelManager().ReportLogFile("HDLSceneManager OnPitcherChangeComplateButton()");
        SaveOnGameData();
        m_HDLHitScene.StartPitcherAdmission();
    }

    /// <summary>
    /// Returns false without changing anything when the bench player's batter position stat for the
    /// fielder's current position is below zero. Otherwise it performs the swap and returns true.
    /// </summary>
    private bool OnDefenceChangeComplateButton(AIPlayer defencePlayer, AIPlayer changePlayer)
    {
        BPLAYER_DEF_POSITION position = (BPLAYER_DEF_POSITION)defencePlayer.m_AIPlayerData.GetPlayerCardInfo().GetCurrGameDefensePosition();
        int positionStat = (int)changePlayer.m_AIPlayerData.GetPlayerCardInfo().GetBatterPositionStat(position);
        if (positionStat < 0)
        {
            return false;
        }

        // The live swap happens before the lineup slot is read, because GetBatterCurrLineUP is
        // asked about changePlayer, who must already hold the lineup place.
        m_AIPlayerManager.ChangeDefencePlayer(defencePlayer, changePlayer);
        m_AIPlayerManager.InitilaizeResetHitter();
        m_HDLHitScene.m_AutoTrackingStartPos = Vector3.zero;
        // Only a catcher replacement needs the scene's dedicated catcher reference updated.
        if (changePlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_CATCHER)
        {
            m_HDLHitScene.m_PlayerCatcher = changePlayer;
        }

        AISimulationTeam simTeam = m_AIPlayerManager.m_DefenseTeam.GetSimulationTeamData();
        int lineup = m_AIPlayerManager.m_DefenseTeam.GetBatterCurrLineUP(changePlayer);
        // Same swap as the pitcher case, but in the batting lineup. The bench player found by card
        // ID takes lineup slot `lineup` with the old player's defensive position, and the old
        // player goes to the bench slot. If the card ID is not on the bench, no slot changes.
        for (int subIndex = 0; subIndex < 6; subIndex++)
        {
            if (changePlayer.GetCardID() != simTeam.m_BatterSub[subIndex].GetPlayerCardInfo().GetCardID())
            {
                continue;
            }

            AISimulationPlayer previousPlayer = simTeam.m_BatterLineup[lineup];
            simTeam.m_BatterLineup[lineup] = simTeam.m_BatterSub[subIndex];
            simTeam.m_BatterLineup[lineup].GetPlayerCardInfo().SetTodayRecordValue(PLAYERCARD_RECORD.GAMES, 1);
            simTeam.m_BatterLineup[lineup].GetPlayerCardInfo().SetCurrGameDefensePosition(previousPlayer.GetPlayerCardInfo().GetCurrGameDefensePosition());
            simTeam.m_BatterLineup[lineup].m_DefensePosition = previousPlayer.m_DefensePosition;
            simTeam.m_BatterSub[subIndex] = previousPlayer;
            break;
        }

        changePlayer.CalcAIStat();
        GlobalData.GetLevelManager().ReportLogFile("HDLSceneManager OnDefenceChangeComplateButton()");
        SaveOnGameData();
        m_HDLHitScene.StartBatterAdmission();
        return true;
    }

    /// <summary>
    /// Handles pinch hitters and pinch runners for the attacking team. It returns false when no
    /// attack role is selected, or when a runner role is selected but no runner occupies it.
    /// </summary>
    private bool OnAttackPlayerChangeComplateButton(AIPlayer changePlayer)
    {
        AIATK_PLAYER_ROLE role = m_GameMenuUI.GetSelectAttackPlayer();
        if (role == AIATK_PLAYER_ROLE.eAAPR_NONE)
        {
            return false;
        }

        if (role == AIATK_PLAYER_ROLE.eAAPR_HITTER)
        {
            m_AIPlayerManager.ChangeBatter(changePlayer);
            m_HDLHitScene.m_PlayerBatter = m_AIPlayerManager.GetHitter();
        }
        else
        {
            // The current runner is fetched before ChangeRunner, because the minimap needs both
            // the outgoing and incoming players to update its marker.
            AIPlayer runner = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(role);
            if (runner == null)
            {
                return false;
            }
            m_Minimap.ChangePlayer(runner, changePlayer);
            m_AIPlayerManager.ChangeRunner(role, changePlayer);
        }

        m_AIPlayerManager.InitilaizeResetHitter();
        m_HDLHitScene.m_AutoTrackingStartPos = Vector3.zero;

        AISimulationTeam simTeam = m_AIPlayerManager.m_AttackTeam.GetSimulationTeamData();
        int lineup = m_AIPlayerManager.m_AttackTeam.GetBatterCurrLineUP(changePlayer);
        // The simulation lineup is synced exactly as in the defence swap, but on the attacking
        // team's data.
        for (int subIndex = 0; subIndex < 6; subIndex++)
        {
            if (changePlayer.GetCardID() != simTeam.m_BatterSub[subIndex].GetPlayerCardInfo().GetCardID())
            {
                continue;
            }

            AISimulationPlayer previousPlayer = simTeam.m_BatterLineup[lineup];
            simTeam.m_BatterLineup[lineup] = simTeam.m_BatterSub[subIndex];
            simTeam.m_BatterLineup[lineup].GetPlayerCardInfo().SetTodayRecordValue(PLAYERCARD_RECORD.GAMES, 1);
            simTeam.m_BatterLineup[lineup].GetPlayerCardInfo().SetCurrGameDefensePosition(previousPlayer.GetPlayerCardInfo().GetCurrGameDefensePosition());
            simTeam.m_BatterLineup[lineup].m_DefensePosition = previousPlayer.m_DefensePosition;
            simTeam.m_BatterSub[subIndex] = previousPlayer;
            break;
        }

        changePlayer.CalcAIStat();
        m_Minimap.UpdatePlayerInfo();
        GlobalData.GetLevelManager().ReportLogFile("HDLSceneManager OnAttackPlayerChangeComplateButton()");
        SaveOnGameData();
        m_HDLHitScene.StartBatterAdmission();
        return true;
    }

    /// <summary>
    /// The formation enum is passed to the defence team as a raw uint shift value, so enum order
    /// and values must stay aligned with what ChangeDefenseShift expects.
    /// </summary>
    private void SetDefenceFormation(DEF_FORMATION def)
    {
        m_Minimap.SelectDefenceFormationList(def);
        m_AIPlayerManager.m_DefenseTeam.ChangeDefenseShift((uint)def);
    }

    public bool IsFormationMenuOpen()
    {
        return m_bFormationOpen;
    }

    private void OnDefenceFormationMenuBtn()
    {
        // The formation list opens only while the hit scene's state value is 4. In any other state
        // the button does nothing and m_bFormationOpen stays false.
        if (m_HDLHitScene.m_SceneState.GetSceneState() != 4)
        {
            return;
        }
        m_Minimap.OpenDefenceFormationList();
        m_bFormationOpen = true;
    }

    /// <summary>
    /// Choosing the normal formation does not count toward the formation-change mission, while the
    /// other three formations do.
    /// </summary>
    private void OnDefenceFormation1Button()
    {
        m_bFormationOpen = false;
        SetDefenceFormation(DEF_FORMATION.eMMDF_NORMAL);
    }

    private void OnDefenceFormation2Button()
    {
        m_bFormationOpen = false;
        SetDefenceFormation(DEF_FORMATION.eMMDF_BUNT);
        m_LevelManager.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.CHANGED_FORMATION, 1, true);
    }

    private void OnDefenceFormation3Button()
    {
        m_bFormationOpen = false;
        SetDefenceFormation(DEF_FORMATION.eMMDF_OUTFIELD);
        m_LevelManager.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.CHANGED_FORMATION, 1, true);
    }

    private void OnDefenceFormation4Button()
    {
        m_bFormationOpen = false;
        SetDefenceFormation(DEF_FORMATION.eMMDF_INFIELD);
        m_LevelManager.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.CHANGED_FORMATION, 1, true);
    }

    /// <summary>
    /// Closes the topmost open thing on back press in a fixed priority order: payment popup, then
    /// buff failure message, then the TBC broadcast, then UI layers 2, 3 and 4, and finally the
    /// game menu. The payment popup check does not return early, so a second handler may also run.
    /// Every path returns false.
    /// </summary>
    public bool OnBackButton()
    {
        if (GlobalUIManager.Instance != null && GlobalUIManager.Instance.IsPaymentPopupActive())
        {
            GlobalUIManager.Instance.OnCloseButton();
        }

        if (m_bBuffFailMessage)
        {
            CancelBuff();
            return false;
        }
        if (m_TBCManager.m_SimulationManager.m_TextBroadCast)
        {
            m_TBCManager.OnBackButton();
            return false;
        }
        if (m_UILayer[2].activeSelf)
        {
            OnMenuReturnButton();
            return false;
        }
        if (m_UILayer[3].activeSelf)
        {
            OnConfigCancelButton();
            return false;
        }
        if (m_UILayer[4].activeSelf)
        {
            OnChangeComplateButton();
            return false;
        }

        OnMenuButton();
        return false;
    }

    private void OnHelpButton()
    {
    }

    private void OnMainMenuButton()
    {
        m_HDLHitScene.OnMenuButton();
    }

    /// <summary>
    /// Outside network battles, entering auto play also cancels chance play and hides its alarm
    /// button. PlayToTBC is called with false, so the scoreboard is updated as a mid-inning switch.
    /// </summary>
    private void OnAutoPlayButton()
    {
        if (!GlobalData.g_bNetworkBattleMode)
        {
            m_TBCManager.m_SimulationManager.m_ChancePlayCancel = true;
            m_TBCManager.m_SceneUI.ShowChanceAlarmButton(false);
        }
        PlayToTBC(false);
        m_LevelManager.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.ENTRY_PLAY_TO_AIPLAY, 1, true);
    }

    private void OnChanceAlarmButton()
    {
        m_TBCManager.SetChancePlayAlarm();
    }

    /// <summary>
    /// In network battle mode, intervening costs points. If the player's point total is below
    /// g_BattleNextEnterPoint, the popup offers a charge instead, naming methods of this class as
    /// its callbacks. Otherwise the network intervention goes ahead. Offline, the alarm timer is
    /// stopped and control returns to live play.
    /// </summary>
    private void OnChancePlayOKButton()
    {
        if (GlobalData.g_bNetworkBattleMode)
        {
            m_TBCManager.ShowNetworkInningAlarmMsgBox(false);
            if (m_LevelManager.m_GameDataStorage.m_PersonalInfo.m_nPoint < GlobalData.g_BattleNextEnterPoint)
            {
                BCommonStringTBL stringTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
                // Builds the current and required point totals from two table strings. The same
                // format is used in OnNetworkInterventionButton.
                string pointText = stringTable.GetString(220872u) + m_LevelManager.m_GameDataStorage.m_PersonalInfo.m_nPoint.ToString() + ", " + stringTable.GetString(220873u) + GlobalData.g_BattleNextEnterPoint.ToString();
                string message = stringTable.GetString(220905u) + "\n" + pointText;
                // The callback names are strings that must match methods here
                // (NetworkInterventionOkPoupClose is defined below), so renaming those methods
                // requires updating these strings too.
                GameUI.ActiveOKCancelPopup(true, string.Empty, message, this, "OpenGoldChargePopup", "NetworkInterventionOkPoupClose", string.Empty, string.Empty);
            }
            else
            {
                NetworkInterventionOK();
            }
        }
        else
        {
            m_TBCManager.m_ChancePlayAlarmPopupTimer.Active = false;
            m_TBCManager.ShowChancePlayMsgBox(false);
            TBCToPlay();
        }
    }

    private void OnChancePlayCancelButton()
    {
        if (GlobalData.g_bNetworkBattleMode)
        {
            m_TBCManager.ShowNetworkInningAlarmMsgBox(false);
            NetworkInterventionCancel();
        }
        else
        {
            m_TBCManager.m_ChancePlayAlarmPopupTimer.Active = false;
            // Offline cancel records the declined intervention on the TBC manager and leaves the
            // simulation running.
            m_TBCManager.m_ChancePlayInterventionCancel = true;
            m_TBCManager.ShowChancePlayMsgBox(false);
        }
    }

    /// <summary>
    /// The speed buttons differ only in the interval they set: 0.3 for fast, 0.5 for normal, 1 for
    /// slow. In network mode, a disabled pause button serves as the paused marker: picking any
    /// speed then resumes TBC, turns auto-play back on, and re-enables pause.
    /// </summary>
    private void OnTBCFastButton()
    {
        m_TBCManager.m_Interval = 0.3f;
        if (GlobalData.g_bNetworkBattleMode)
        {
            GameObject pauseButton = GameObject.Find("TBCPauseButton");
            if (pauseButton != null && !pauseButton.GetComponent<UIButton>().controlIsEnabled)
            {
                m_TBCManager.m_On = true;
                m_LevelManager.m_MissionManager.SetAutoPlay(true);
                pauseButton.GetComponent<UIButton>().controlIsEnabled = true;
            }
        }
    }

    private void OnTBCNormalButton()
    {
        m_TBCManager.m_Interval = 0.5f;
        if (GlobalData.g_bNetworkBattleMode)
        {
            GameObject pauseButton = GameObject.Find("TBCPauseButton");
            if (pauseButton != null && !pauseButton.GetComponent<UIButton>().controlIsEnabled)
            {
                m_TBCManager.m_On = true;
                m_LevelManager.m_MissionManager.SetAutoPlay(true);
                pauseButton.GetComponent<UIButton>().controlIsEnabled = true;
            }
        }
    }

    private void OnTBCSlowButton()
    {
        m_TBCManager.m_Interval = 1f;
        if (GlobalData.g_bNetworkBattleMode)
        {
            GameObject pauseButton = GameObject.Find("TBCPauseButton");
            if (pauseButton != null && !pauseButton.GetComponent<UIButton>().controlIsEnabled)
            {
                m_TBCManager.m_On = true;
                m_LevelManager.m_MissionManager.SetAutoPlay(true);
                pauseButton.GetComponent<UIButton>().controlIsEnabled = true;
            }
        }
    }

    /// <summary>
    /// Pausing is ignored once the simulated game has ended. Online, the pause button is disabled
    /// and all three speed radio buttons are cleared, which the speed handlers and the
    /// intervention-close handlers later undo. Offline, a message box is shown instead, answered by
    /// OnTBCOK or OnTBCCancel.
    /// </summary>
    public void OnTBCPauseButton()
    {
        if (m_TBCManager.m_gameEnd)
        {
            return;
        }

        m_TBCManager.m_On = false;
        m_LevelManager.m_MissionManager.SetAutoPlay(false);
        if (GlobalData.g_bNetworkBattleMode)
        {
            GameObject button = GameObject.Find("TBCPauseButton");
            if (button != null)
            {
                button.GetComponent<UIButton>().controlIsEnabled = false;
            }
            button = GameObject.Find("TBCNormalButton");
            if (button != null)
            {
                button.GetComponent<UIRadioBtn>().Value = false;
            }
            button = GameObject.Find("TBCFastButton");
            if (button != null)
            {
                button.GetComponent<UIRadioBtn>().Value = false;
            }
            button = GameObject.Find("TBCSlowButton");
            if (button != null)
            {
                button.GetComponent<UIRadioBtn>().Value = false;
            }
        }
        else
        {
            m_TBCManager.ShowMsgBox(true);
        }
    }

    /// <summary>
    /// Scores are ordered from the local player's side. For example, with g_bMyHomeGround true,
    /// home 5 and away 3, the request sends inning, then 5, then 3. When playing away, the same
    /// game sends 3, then 5.
    /// </summary>
    private void _REQ_BATTLE_ENTER_GAME()
    {
        GameUI.ActiveLoadingUI(true, string.Empty);
        byte myScore = GlobalData.g_bMyHomeGround ? (byte)m_HomeTeamPoint : (byte)m_AwayTeamPoint;
        byte opponentScore = GlobalData.g_bMyHomeGround ? (byte)m_AwayTeamPoint : (byte)m_HomeTeamPoint;
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_ENTER_GAME);
        NETMANAGER.Write.Serialize((byte)GetInning());
        NETMANAGER.Write.Serialize(myScore);
        NETMANAGER.Write.Serialize(opponentScore);
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// Ignored after the game ends or while an intervention popup group is already shown, so
    /// repeated taps do not stack popups. Otherwise it pauses TBC and auto-play before offering
    /// intervention.
    /// </summary>
    private void OnNetworkInterventionButton()
    {
        if (m_TBCManager.m_gameEnd)
        {
            return;
        }
        if (m_TBCManager.m_SceneUI.IsShowInterventionPopupGroup())
        {
            return;
        }

        m_bNetworkAutoIntervention = false;
        m_TBCManager.m_On = false;
        m_LevelManager.m_MissionManager.SetAutoPlay(false);

        BCommonStringTBL stringTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        string pointText = stringTable.GetString(220872u) + m_LevelManager.m_GameDataStorage.m_PersonalInfo.m_nPoint.ToString() + ", " + stringTable.GetString(220873u) + GlobalData.g_BattleNextEnterPoint.ToString();
        // The point shortage is computed up front, so a player who lacks points sees the charge
        // popup whatever the inning half.
        bool lackOfPoint = m_LevelManager.m_GameDataStorage.m_PersonalInfo.m_nPoint < GlobalData.g_BattleNextEnterPoint;

        // The pause and speed controls are cleared whichever popup follows. Each closing path (OK,
        // close, or cancel) restores them.
        GameObject button = GameObject.Find("TBCPauseButton");
        if (button != null)
        {
            button.GetComponent<UIButton>().controlIsEnabled = false;
        }
        button = GameObject.Find("TBCNormalButton");
        if (button != null)
        {
            button.GetComponent<UIRadioBtn>().Value = false;
        }
        button = GameObject.Find("TBCFastButton");
        if (button != null)
        {
            button.GetComponent<UIRadioBtn>().Value = false;
        }
        button = GameObject.Find("TBCSlowButton");
        if (button != null)
        {
            button.GetComponent<UIRadioBtn>().Value = false;
        }

        if (lackOfPoint)
        {
            string message = stringTable.GetString(220905u) + "\n";
            GameUI.ActiveOKCancelPopup(true, string.Empty, message + pointText, this, "OpenGoldChargePopup", "NetworkInterventionOkPoupClose", string.Empty, string.Empty);
        }
        else if (m_TBCManager.m_SimulationManager.m_InningType == INNING_TYPE.eIT_TOP)
        {
            string message = string.Format(stringTable.GetString(220868u), m_TBCManager.m_SimulationManager.m_Inning) + "\n";
            GameUI.ActiveOKCancelPopup(true, string.Empty, message + pointText, this, "NetworkInterventionOK", "NetworkInterventionCancel", string.Empty, string.Empty);
        }
        else
        {
            string message = string.Format(stringTable.GetString(220869u), m_TBCManager.m_SimulationManager.m_Inning) + "\n";
            GameUI.ActiveOKCancelPopup(true, string.Empty, message + pointText, this, "NetworkInterventionOK", "NetworkInterventionCancel", string.Empty, string.Empty);
        }
    }

    /// <summary>
    /// In network exhibition mode, control returns to live play at once. The pause and normal-speed
    /// controls are restored only if pause was disabled. In other network battles this only shows
    /// loading and sends the enter-game request, so play does not switch here.
    /// </summary>
    private void NetworkInterventionOK()
    {
        GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty);
        if (GlobalData.g_bNetworkExhibition)
        {
            GameObject button = GameObject.Find("TBCPauseButton");
            if (button != null && !button.GetComponent<UIButton>().controlIsEnabled)
            {
                button.GetComponent<UIButton>().controlIsEnabled = true;
                button = GameObject.Find("TBCNormalButton");
                if (button != null)
                {
                    button.GetComponent<UIRadioBtn>().Value = true;
                }
            }
            TBCToPlay();
        }
        else
        {
            _REQ_BATTLE_ENTER_GAME();
        }
    }

    /// <summary>
    /// Closes both popup kinds, then resumes TBC at the normal-speed selection. Only the radio
    /// button is set; m_Interval keeps its previous value.
    /// </summary>
    private void NetworkInterventionOkPoupClose()
    {
        GameUI.ActiveOKPopup(false, string.Empty, null, string.Empty, 40u);
        GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty);
        GameObject button = GameObject.Find("TBCPauseButton");
        if (button != null)
        {
            button.GetComponent<UIButton>().controlIsEnabled = true;
        }
        button = GameObject.Find("TBCNormalButton");
        if (button != null)
        {
            button.GetComponent<UIRadioBtn>().Value = true;
        }
        m_TBCManager.m_On = true;
        m_LevelManager.m_MissionManager.SetAutoPlay(true);
    }

    /// <summary>
    /// Resumes exactly as the close handler does, apart from not closing the OK popup. It is public
    /// and is also called directly from OnChancePlayCancelButton.
    /// </summary>
    public void NetworkInterventionCancel()
    {
        GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty);
        GameObject button = GameObject.Find("TBCPauseButton");
        if (button != null)
        {
            button.GetComponent<UIButton>().controlIsEnabled = true;
        }
        button = GameObject.Find("TBCNormalButton");
        if (button != null)
        {
            button.GetComponent<UIRadioBtn>().Value = true;
        }
        m_TBCManager.m_On = true;
        m_LevelManager.m_MissionManager.SetAutoPlay(true);
    }

    /// <summary>
    /// The offline intervention route is blocked after game end and in network battle mode. It
    /// pauses TBC and opens the item popup showing how many entry items of the league-play-enter
    /// category are owned.
    /// </summary>
    private void OnInterventionButton()
    {
        if (m_TBCManager.m_gameEnd)
        {
            return;
        }
        if (GlobalData.g_bNetworkBattleMode)
        {
            return;
        }

        m_TBCManager.m_On = false;
        m_LevelManager.m_MissionManager.SetAutoPlay(false);
        m_TBCManager.ShowUseItemPopup(true);

        BItemTBL itemTable = m_LevelManager.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
        uint itemUID = 0u;
        int itemCount = m_LevelManager.m_MyItemManager.GetItemCountEffectCategoryFirstItemUID(ItemInfo.E_EFFECT_CATEGORY.E_LEAGUE_PLAY_ENTER, itemTable, out itemUID);
        // With zero items the OK button is disabled, but the popup still opens so the count is
        // visible.
        if (itemCount <= 0)
        {
            m_TBCManager.SetUseItemEnableOKButton(false);
        }

        BCommonStringTBL stringTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        m_TBCManager.SetUseItemCount(stringTable.GetString(220223u) + itemCount + stringTable.GetString(220224u));
    }

    /// <summary>
    /// The item count and first item UID are re-read at confirm time rather than reused from when
    /// the popup opened. The entrance request is sent only if at least one item remains, and the
    /// popup closes either way.
    /// </summary>
    private void OnUseItem_OKButton()
    {
        BItemTBL itemTable = m_LevelManager.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
        uint itemUID = 0u;
        int itemCount = m_LevelManager.m_MyItemManager.GetItemCountEffectCategoryFirstItemUID(ItemInfo.E_EFFECT_CATEGORY.E_LEAGUE_PLAY_ENTER, itemTable, out itemUID);
        if (itemCount > 0)
        {
            _REQ_GAME_ENTRANCE(itemUID);
        }
        m_TBCManager.ShowUseItemPopup(false);
    }

    private void OnUseItem_CancleButton()
    {
        m_TBCManager.m_On = true;
        m_LevelManager.m_MissionManager.SetAutoPlay(true);
        m_TBCManager.ShowUseItemPopup(false);
    }

    private void OnTBCOK()
    {
        OnMainMenuButton();
    }

    private void OnTBCCancel()
    {
        m_TBCManager.ShowMsgBox(false);
        m_TBCManager.m_On = true;
        m_LevelManager.m_MissionManager.SetAutoPlay(true);
    }

    /// <summary>
    /// Starts TBC with the same sequence as PlayToTBC, with these differences: both pitcher-info
    /// transfers run, the scoreboard is always updated with true, and the lineup BGM fades out. It
    /// does not clear the tutorial or stop the cheer song.
    /// </summary>
    public void StartTBC()
    {
        SetUICameraLayerMask(GAME_UI_LAYER.eGUL_TEXT_BROADCAST);
        m_LevelManager.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.CHECK_AUTOPLAY, 1, true);
        m_pause = true;
        m_TBCManager.m_On = true;
        m_LevelManager.m_MissionManager.SetAutoPlay(true);
        m_TBCManager.ClearText();
        m_TBCManager.m_SimulationManager.InBatterBox();
        m_TBCManager.m_SimulationManager.SetScoreBoard();
        TBCToPlayPitcherInfo();
        PlayToTBCPitcherInfo();
        // m_Time is set to float.MaxValue alongside the broadcast flag, presumably so the next TBC
        // step is not held back by the elapsed-time value.
        m_TBCManager.m_SimulationManager.m_TextBroadCast = true;
        m_TBCManager.m_Time = float.MaxValue;
        m_TBCManager.m_InBatterBox = true;
        m_TBCManager.m_SimulationManager.UpdateScoreBoard(true);
        OnHomeLineupToggleButton();
        OnAwayLineupToggleButton();

        BItemTBL itemTable = m_LevelManager.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
        uint itemUID = 0u;
        int itemCount = m_LevelManager.m_MyItemManager.GetItemCountEffectCategoryFirstItemUID(ItemInfo.E_EFFECT_CATEGORY.E_LEAGUE_PLAY_ENTER, itemTable, out itemUID);
        m_TBCManager.m_SceneUI.SetInterventionItemCount(itemCount);

        // Both teams close their inning and relocate lineups before saving, so the saved state
        // reflects the rearranged lineups.
        for (int team = 0; team < 2; team++)
        {
            m_AIPlayerManager.m_TeamManager[team].CloseInning();
            m_AIPlayerManager.m_TeamManager[team].ReLocatePlayerLineup();
        }
        SaveOnGameData();

        // A top inning reinitialises the away team, and a bottom inning reinitialises the home
        // team.
        if (m_InningType == INNING_TYPE.eIT_TOP)
        {
            m_AIPlayerManager.ReInitializeTeam(TEAM_TYPE.eTM_AWAY);
        }
        else
        {
            m_AIPlayerManager.ReInitializeTeam(TEAM_TYPE.eTM_HOME);
        }

        GlobalData.GetSoundManager().FadeOutBGM(GAME_BGM.eGBGM_LINEUP);
        GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_SPECTATORIDLE);
    }

    /// <summary>
    /// Switches from live play into the TBC simulation. m_pause stops the live scene while m_On and
    /// the auto-play flag drive the simulation. bTurnChangeOrStart is passed only to
    /// UpdateScoreBoard; the auto-play button passes false.
    /// </summary>
    public void PlayToTBC(bool bTurnChangeOrStart = false)
    {
        GlobalData.GetTutorialManager().ClearSavedTutorial();
        GlobalData.GetSoundManager().StopCheerSong();
        SetUICameraLayerMask(GAME_UI_LAYER.eGUL_TEXT_BROADCAST);
        m_LevelManager.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.CHECK_AUTOPLAY, 1, true);
        m_pause = true;
        m_TBCManager.m_On = true;
        m_LevelManager.m_MissionManager.SetAutoPlay(true);
        m_TBCManager.ClearText();
        m_TBCManager.m_SimulationManager.InBatterBox();
        m_TBCManager.m_SimulationManager.SetScoreBoard();
        PlayToTBCPitcherInfo();
        m_TBCManager.m_SimulationManager.m_TextBroadCast = true;
        m_TBCManager.m_Time = float.MaxValue;
        m_TBCManager.m_InBatterBox = true;
        m_TBCManager.m_SimulationManager.UpdateScoreBoard(bTurnChangeOrStart);
        OnHomeLineupToggleButton();
        OnAwayLineupToggleButton();

        BItemTBL itemTable = m_LevelManager.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
        uint itemUID = 0u;
        int itemCount = m_LevelManager.m_MyItemManager.GetItemCountEffectCategoryFirstItemUID(ItemInfo.E_EFFECT_CATEGORY.E_LEAGUE_PLAY_ENTER, itemTable, out itemUID);
        m_TBCManager.m_SceneUI.SetInterventionItemCount(itemCount);

        for (int team = 0; team < 2; team++)
        {
            m_AIPlayerManager.m_TeamManager[team].CloseInning();
            m_AIPlayerManager.m_TeamManager[team].ReLocatePlayerLineup();
        }
        SaveOnGameData();

        if (m_InningType == INNING_TYPE.eIT_TOP)
        {
            m_AIPlayerManager.ReInitializeTeam(TEAM_TYPE.eTM_AWAY);
        }
        else
        {
            m_AIPlayerManager.ReInitializeTeam(TEAM_TYPE.eTM_HOME);
        }

        GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_SPECTATORIDLE);
    }

    /// <summary>
    /// Reverses PlayToTBC. It returns the UI to the play layer, stops the simulation, and copies
    /// the simulation's inning, counts and scores into the live fields before the UI is refreshed
    /// from them.
    /// </summary>
    public void TBCToPlay()
    {
        SetUICameraLayerMask(GAME_UI_LAYER.eGUL_PLAY);
        m_LevelManager.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.CHECK_AUTOPLAY, 0, true);
        m_pause = false;
        m_TBCManager.ShowMsgBox(false);
        m_TBCManager.m_On = false;
        m_LevelManager.m_MissionManager.SetAutoPlay(false);
        m_TBCManager.m_SimulationManager.m_TextBroadCast = false;
        m_TBCManager.m_SceneUI.ShowDisplayPlayerInfo(false);

        m_InningType = m_TBCManager.m_SimulationManager.m_InningType;
        m_Inning = m_TBCManager.m_SimulationManager.m_Inning;
        m_OutCount = m_TBCManager.m_SimulationManager.m_OutCount;
        m_StrikeCount = m_TBCManager.m_SimulationManager.m_StrikeCount;
        m_BallCount = m_TBCManager.m_SimulationManager.m_BallCount;
        // Simulation team index 1 holds the home score and index 0 the away score. The same
        // indices are passed to SetTeamPoint and used in the team loop below.
        m_HomeTeamPoint = m_TBCManager.m_SimulationManager.m_Team[1].m_Score;
        m_AwayTeamPoint = m_TBCManager.m_SimulationManager.m_Team[0].m_Score;

        m_MainUI.SetTeamActive((int)m_InningType);
        m_MainUI.SetInningText(m_Inning, (int)m_InningType);
        m_MainUI.SetTeamPoint(0, m_AwayTeamPoint);
        m_MainUI.SetTeamPoint(1, m_HomeTeamPoint);
        m_MainUI.SetBallCount(m_BallCount);
        m_MainUI.SetStrikeCount(m_StrikeCount);
        m_MainUI.SetOutCount(m_OutCount);
        m_Minimap.SetOutCount(m_OutCount);
        UpgradeBuffButtonState();

        for (int team = 0; team < 2; team++)
        {
            m_AIPlayerManager.m_TeamManager[team].SetAttackTeam(false);
            m_AIPlayerManager.m_TeamManager[team].CloseInning();
            m_AIPlayerManager.m_TeamManager[team].ReLocatePlayerLineup();
            // Each team's batting order resumes from the simulation's current lineup position, so
            // live play continues with the batter the simulation reached.
            m_AIPlayerManager.m_TeamManager[team].SetCurrBatterOrder(m_TBCManager.m_SimulationManager.m_Team[team].m_CurrBatterLineUp);
        }

        // The play type follows who fields. For example, in a top inning with g_bMyHomeGround
        // true, the local home team is defending, so the scene becomes the pitcher view. Playing
        // away, the same half becomes the batter view.
        if (m_InningType == INNING_TYPE.eIT_TOP)
        {
            m_AIPlayerManager.ReInitializeTeam(TEAM_TYPE.eTM_AWAY);
            if (GlobalData.g_bMyHomeGround)
            {
                SetPlayType(PLAY_SCENE_TYPE.ePST_PITCHER);
            }
            else
            {
                SetPlayType(PLAY_SCENE_TYPE.ePST_BATTER);
            }
        }
        else
        {
            m_AIPlayerManager.ReInitializeTeam(TEAM_TYPE.eTM_HOME);
            if (GlobalData.g_bMyHomeGround)
            {
                SetPlayType(PLAY_SCENE_TYPE.ePST_BATTER);
            }
            else
            {
                SetPlayType(PLAY_SCENE_TYPE.ePST_PITCHER);
            }
        }

        // Pitcher info is copied back and game data is applied and saved before StartTurn, so the
        // new turn begins from the synced state.
        TBCToPlayPitcherInfo();
        ApplyGameData();
        SaveOnGameData();
        StartTurn(false, false);
    }
}
