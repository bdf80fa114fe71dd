/*
 * Handles the in-game menu and settings buttons, the base and throw controls, the guess and
 * perfect mode toggles, automatic pitcher and pinch-hitter changes, and the buff purchase flow.
 * Most handlers branch on m_PlayType: batter mode runs, guesses and back-runs, while other modes
 * throw, hold or switch pitcher modes. The settings handlers only stage values in fields such as
 * m_effVolume, m_vibe and m_autoTracking. OnConfigOKButton later writes those fields to storage
 * and applies them. PitcherChange chooses a relief role from the inning and the score, and
 * ChangePitcher finds and swaps in the pitcher. Buff requests are gated by m_bBuffPacketLock,
 * which UpdateBuffPaketWait times out after 5 seconds.
 */
using UnityEngine;
using System;

public partial class HDLSceneManager : MonoBehaviourExtend, INetwork
{
    #region AI auto
    /// <summary>
    /// 미션시스템에서 사용되는 게임 상태 이벤트
    /// </summary>
    /// <param name="set"></param>
    public void SetMissionGameState(bool @set)
    {
        // When set is true, the records hold the player's side and a snapshot of the inning, the
        // two-strike count and the base runners. When set is false, every record is reset to 0.
        if (@set)
        {
            // Batter mode records offence 1 and defence 0, and pitcher mode does the reverse. Any
            // other play type leaves both side records unchanged in this branch.
            if (m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
            {
                m_LevelManager.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.CHECK_OFFENCE, 1, false);
                m_LevelManager.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.CHECK_DEFENCE, 0, false);
            }
            else if (m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
            {
                m_LevelManager.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.CHECK_DEFENCE, 1, false);
                m_LevelManager.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.CHECK_OFFENCE, 0, false);
            }
            // The runner count is only used as a 0/1 flag. For example, runners on first and third
            // give 2, which is recorded as 1.
            int baseRunnerCount = m_AIPlayerManager.GetBaseRunnerCount();

            m_LevelManager.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.CHECK_GAME_EVENT_END, 1, false);
            m_LevelManager.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.CURRENT_INNING, m_Inning, false);
            // CHECK_2S is 1 only when the strike count is exactly 2, so counts of 0 or 1 record 0.
            m_LevelManager.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.CHECK_2S, (m_StrikeCount == 2) ? 1 : 0, false);
            // Only the last record of each batch passes true as the third argument; every earlier
            // call passes false. OnConfigOKButton follows the same pattern.
            m_LevelManager.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.CHECK_RUNNER_BASE, baseRunnerCount > 0 ? 1 : 0, true);
        }
        else
        {
            // The clearing branch resets all six records to 0, whatever the play type.
            m_LevelManager.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.CHECK_GAME_EVENT_END, 0, false);
            m_LevelManager.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.CHECK_OFFENCE, 0, false);
            m_LevelManager.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.CHECK_DEFENCE, 0, false);
            m_LevelManager.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.CURRENT_INNING, 0, false);
            m_LevelManager.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.CHECK_2S, 0, false);
            m_LevelManager.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.CHECK_RUNNER_BASE, 0, true);
        }
    }
    #endregion

    /// <summary>
    /// Homeline graph toggle button
    /// </summary>
    private void OnHomeLineupToggleButton()
    {
        m_TBCManager.OnHomeLineupToggleButton();        
    }

    /// <summary>
    /// Awayline graph toggle button
    /// </summary>
    private void OnAwayLineupToggleButton()
    {
        m_TBCManager.OnAwayLineupToggleButton();        
    }    

    /// <summary>
    /// Game config UI OK button
    /// </summary>
    private void OnConfigOKButton()
    {
        // Menu UI 온
        m_GameMenuUI.ShowGameMenuGroup(true);

        // 설정 값 저장 및 맵 디바이스로 커밋.

        // BGM
        m_LevelManager.m_GameDataStorage.m_gameConfig.m_bgmVolume = m_bgmVolume;
        // EFF
        m_LevelManager.m_GameDataStorage.m_gameConfig.m_effVolume = m_effVolume;
        // 진동
        m_LevelManager.m_GameDataStorage.m_gameConfig.m_vibe = m_vibe;
        // 푸쉬
        m_LevelManager.m_GameDataStorage.m_gameConfig.m_push = m_push;
        // 오토컨텍트
        m_LevelManager.m_GameDataStorage.m_gameConfig.m_AutoTracking = m_autoTracking;
        // 그래픽
        m_LevelManager.m_GameDataStorage.m_gameConfig.m_graphic = m_graphic;

        // config 파일 쓰기
        m_LevelManager.m_GameDataStorage.WriteGameConfigData();
        // The staged fields were set by the slider and toggle handlers below. The config is
        // written, then read back straight away, before the judgement UI is closed and
        // ApplyConfigData runs.
        m_LevelManager.m_GameDataStorage.ReadGameConfigData();

        // 판정씬 UI 클로즈
        OnMenuButton();

        // ApplyData!
        ApplyConfigData();

        // 오토컨택 미션
        if (m_autoTracking)
        {
            // With auto contact on, both CHECK_AUTOCONTACT and USED_AUTOCONTACT get 1. With it
            // off, only CHECK_AUTOCONTACT is recorded as 0, and USED_AUTOCONTACT is left
            // untouched.
            m_LevelManager.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.CHECK_AUTOCONTACT, 1, false);
            m_LevelManager.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.USED_AUTOCONTACT, 1, true);
        }
        else
        {
            m_LevelManager.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.CHECK_AUTOCONTACT, 0, true);
        }

        // The scene's auto-contact button follows the saved choice in every play type. The notice
        // below is shown only when auto contact is on and the player is batting.
        m_HDLHitScene.m_SceneUI.SetPlayAutoContactButton(m_autoTracking);

        // 타격시에 컨택 최소화 버튼과 설명 메시지
        if (m_autoTracking && m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
        {
            m_HDLHitScene.m_SceneUI.SetAutoContactNoticeActive(true);
        }
        else
        {
            m_HDLHitScene.m_SceneUI.SetAutoContactNoticeActive(false);
        }
    }

    /// <summary>
    /// Game config UI cancel button
    /// </summary>
    private void OnConfigCancelButton()
    {
        // Menu UI 온
        m_GameMenuUI.ShowGameMenuGroup(true);

        // Init 원복

        // ApplyData!
        ApplyConfigData();

        // Unlike OnConfigOKButton, nothing is written to storage here. The menu group is shown,
        // ApplyConfigData runs, and only then is OnMenuButton called.
        OnMenuButton();
    }

    /// <summary>
    /// EffectSoundVolumeSlider change event
    /// </summary>
    private void OnEffectSoundVolumeSlider()
    {
        // Slider events that arrive before m_bInitialize is set leave m_effVolume and the sound
        // manager untouched.
        if (m_bInitialize == false)
            return;

        m_effVolume = m_GameMenuUI.GetEffectSoundVolum();
        // 사운드 매니저에서 볼륨 세팅
        GlobalData.GetSoundManager().SetEffectSoundVolume(m_effVolume);

        // GameObject.Find runs on every slider event. When no object with that name exists, only
        // the common sound volume refresh is skipped; the sound manager volume above is already
        // set.
        GameObject commonRoot = GameObject.Find("CommonSoundSource");
        if (commonRoot != null) // 스윙 체크를 하는곳에서만 처리하는하므로 null체크를 하는것.
        {
            commonRoot.GetComponent<CommonSoundManager>().SetVolume();
        }
    }

    /// <summary>
    /// BGSoundVolumeSlider change event
    /// </summary>
    private void OnBgSoundVolumeSlider()
    {
        if (m_bInitialize == false)
            return;

        // The slider value is read twice: once to store it and once for the sound manager. Both
        // reads use the same getter.
        m_bgmVolume = m_GameMenuUI.GetBgSoundVolum();
        // 사운드 매니저에서 볼륨 세팅
        GlobalData.GetSoundManager().SetBgSoundVolume(m_GameMenuUI.GetBgSoundVolum());
    }

    /// <summary>
    /// VibrationButton change event
    /// </summary>
    private void OnVibrationButton()
    {
        // Unlike the sliders, this has no m_bInitialize check. A single vibration plays as
        // feedback only when the toggle turns on.
        m_vibe = m_GameMenuUI.GetVibeButton();

        if (m_vibe == true)
        {
            Handheld.Vibrate();
        }
    }

    /// <summary>
    /// PushButton change event
    /// </summary>
    private void OnPushButton()
    {
        m_push = m_GameMenuUI.GetPushButton();
    }

    /// <summary>
    /// AotoContactButton change event
    /// </summary>
    private void OnAutoContactButton()
    {
        // As in OnPushButton and OnVibrationButton, the value is only staged here. It reaches
        // storage and the scene UI in OnConfigOKButton.
        m_autoTracking = m_GameMenuUI.GetAutoContactButton();
    }

    /// <summary>
    /// Main UI fold button.
    /// </summary>
    private void OnUIMainFoldButton()
    {
        // m_ScoreBoardType is 0 for fold and 1 for full. It is cast straight to the int that
        // SetUIType receives, so these values must match HDLMainUI's type numbering.
        m_ScoreBoardType = 0;
        OnUIMainDefaultType();
    }

    /// <summary>
    /// Main UI full button.
    /// </summary>
    private void OnUIMainFullButton()
    {
        m_ScoreBoardType = 1;
        OnUIMainDefaultType();
    }        

    /// <summary>
    /// When duoument start.
    /// </summary>
    public void OnUIMainBroadCastType()
    {
        // The broadcast layout leaves m_ScoreBoardType unchanged, so OnUIMainDefaultType restores
        // the last fold or full choice.
        m_MainUI.SetUIType((int)HDLMainUI.eMainUIType.eMUIT_BROADCAST);
    }

    /// <summary>
    /// When duoument end.
    /// </summary>
    public void OnUIMainDefaultType()
    {
        m_MainUI.SetUIType(m_ScoreBoardType);
    }    

    #region Base run & hold button (scene controll)
    
    /// <summary>
    /// 1B button
    /// </summary>
    private void On1BButton()
    {
        // During a replay, all four base buttons are ignored.
        if (m_HDLHitScene.m_SceneState.GetSceneState() == HDLS.eHDLS_REPLAY)
            return;

        // 1B has no batter branch, so pressing it in batter mode does nothing. In other modes, the
        // FAKE_TAG state holds at first base and any other state throws there.
        if (m_PlayType != PLAY_SCENE_TYPE.ePST_BATTER)
        {
            // State가 보류면 보류!
            if (this.m_HDLHitScene.m_SceneState.GetSceneState() == HDLS.eHDLS_FAKE_TAG)
            {
                this.m_HDLHitScene.OnHoldButton(AIBASE_PLAYER_ROLE.eABPR_1STBASE);
            }
            else
            {
                this.m_HDLHitScene.OnThrowButton(AIBASE_PLAYER_ROLE.eABPR_1STBASE);
            }
        }
    }

    /// <summary>
    /// 2B button
    /// </summary>
    private void On2BButton()
    {
        if (m_HDLHitScene.m_SceneState.GetSceneState() == HDLS.eHDLS_REPLAY)
            return;

        // The batter runs to second base. Other modes hold or throw, following the same FAKE_TAG
        // rule as the 1B button.
        if (m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
        {
            this.m_HDLHitScene.OnRunButton(AI_BASE_RUNNING.eABR_TO_2B);
        }
        else
        {
            // State가 보류면 보류!
            if (this.m_HDLHitScene.m_SceneState.GetSceneState() == HDLS.eHDLS_FAKE_TAG)
            {
                this.m_HDLHitScene.OnHoldButton(AIBASE_PLAYER_ROLE.eABPR_2STBASE);
            }
            else
            {
                this.m_HDLHitScene.OnThrowButton(AIBASE_PLAYER_ROLE.eABPR_2STBASE);
            }
        }
    }

    /// <summary>
    /// 3B button
    /// </summary>    
    private void On3BButton()
    {
        if (m_HDLHitScene.m_SceneState.GetSceneState() == HDLS.eHDLS_REPLAY)
            return;

        if (m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
        {
            this.m_HDLHitScene.OnRunButton(AI_BASE_RUNNING.eABR_TO_3B);
        }
        else
        {
            // State가 보류면 보류!
            if (this.m_HDLHitScene.m_SceneState.GetSceneState() == HDLS.eHDLS_FAKE_TAG)
            {
                this.m_HDLHitScene.OnHoldButton(AIBASE_PLAYER_ROLE.eABPR_3STBASE);
            }
            else
            {
                this.m_HDLHitScene.OnThrowButton(AIBASE_PLAYER_ROLE.eABPR_3STBASE);
            }
        }
    }

    /// <summary>
    /// 홈 button
    /// </summary>    
    private void OnHomeButton()
    {
        if (m_HDLHitScene.m_SceneState.GetSceneState() == HDLS.eHDLS_REPLAY)
            return;

        // Home has no hold branch: outside batter mode it always throws home, even in the FAKE_TAG
        // state.
        if (m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
        {
            this.m_HDLHitScene.OnRunButton(AI_BASE_RUNNING.eABR_TO_HOME);
        }
        else
        {
            this.m_HDLHitScene.OnThrowButton(AIBASE_PLAYER_ROLE.eABPR_HOME);
        }
    }
    #endregion

    #region Catcher hold button (scene conrtoll)
    /// <summary>
    /// Throw relay button
    /// </summary>
    private void OnThrowRelayButton()
    {
        // The batter branch is empty. Other modes call OnThrowButton with eABPR_NONE, which is the
        // target for the relay throw.
        if (m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
        {
        }
        else // ePST_PITCHER
        {
            this.m_HDLHitScene.OnThrowButton(AIBASE_PLAYER_ROLE.eABPR_NONE);
        }
    }
    #endregion

    #region Double base & Double back button (scene controll)
    /// <summary>
    /// All next base run button
    /// </summary>
    private void OnAllNextBaseRunButton()
    {
        // The all-next and all-back run buttons act only in batter mode; the other branch is
        // empty.
        if (m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
        {
            this.m_HDLHitScene.OnAllNextBaseRunButton();
        }
        else
        {
        }
    }

    /// <summary>
    /// All back run button
    /// </summary>
    private void OnAllBackBaseRunButton()
    {
        if (m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
        {
            this.m_HDLHitScene.OnAllBackBaseRunButton();
        }
        else
        {
        }
    }

    /// <summary>
    /// back run button to 1B
    /// </summary>
    private void OnReturn1BButton()
    {
        // Each return button maps to its back-run target only in batter mode, as with the other
        // run buttons.
        if (m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
        {
            this.m_HDLHitScene.OnBackRunButton(AI_BASE_RUNNING.eABR_BACK_TO_1B);
        }
        else
        {

        }
    }

    /// <summary>
    /// back run button to 2B
    /// </summary>
    private void OnReturn2BButton()
    {
        if (m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
        {
            this.m_HDLHitScene.OnBackRunButton(AI_BASE_RUNNING.eABR_BACK_TO_2B);
        }
        else
        {

        }
    }

    /// <summary>
    /// back run button to 3B    
    /// </summary>
    private void OnReturn3BButton()
    {
        if (m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
        {
            this.m_HDLHitScene.OnBackRunButton(AI_BASE_RUNNING.eABR_BACK_TO_3B);
        }
        else
        {

        }
    }
    #endregion

    #region Guess & Win button (scene controll)
    /// <summary>
    /// Guess button(scene 컨트롤)
    /// </summary>
    private void OnGuessButton()
    {
        // 번트 or 투구(포인트로 한다.)
        if (m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
        {
            // The decision follows the button's current state number. BATTING switches to guess
            // mode: the batting box changes, the bunt button hides, the hit indicator locks and
            // the hitter mode becomes GUESS. Any other state undoes all four steps.
            int tempGuessState = this.m_HDLHitScene.m_SceneUI.GetGuessBtnStateNum();

            // 타격모드
            if (tempGuessState == (int)HDLS_GUESS_BTN.eHDLS_GB_BATTING)
            {
                this.m_HDLHitScene.m_SceneUI.ChangeBattingBox(true);

                this.m_HDLHitScene.m_SceneUI.ShowBuntButton(false);
                this.m_HDLHitScene.m_SceneUI.SetHitIndicatorLock(true);

                this.m_HDLHitScene.m_SceneState.SetHitterMode(HDLS_HITTER_MODE.eHDLS_HM_GUESS);
            }
            // begunt모드
            else
            {
                this.m_HDLHitScene.m_SceneUI.ChangeBattingBox(false);

                this.m_HDLHitScene.m_SceneUI.ShowBuntButton(true);
                this.m_HDLHitScene.m_SceneUI.SetHitIndicatorLock(false);

                this.m_HDLHitScene.m_SceneState.SetHitterMode(HDLS_HITTER_MODE.eHDLS_HM_NONE);
            }
        }
    }

    /// <summary>
    /// Perfect button(scene 컨트롤)
    /// </summary>
    private void OnPerfectButton()
    {
        // 번트 or 투구(포인트로 한다.)
        if (m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
        {
            // Winning-shot mode hides the pitch gauge. Any other button state returns to normal
            // pitcher mode and shows the gauge again.
            int tempPerfectState = this.m_HDLHitScene.m_SceneUI.GetPerfectBtnStateNum();

            // 위닝샷 모드
            if (tempPerfectState == (int)HDLS_PERFECT_BTN.eHDLS_PB_WINNING_SHOT)
            {
                this.m_HDLHitScene.m_SceneState.SetPitcherMode(HDLS_PITCHER_MODE.eHDLS_PM_WINNINGSHOT);
                this.m_HDLHitScene.m_SceneUI.SetActivePitchGauge(false);
            }
            // 일반 모드
            else
            {
                this.m_HDLHitScene.m_SceneState.SetPitcherMode(HDLS_PITCHER_MODE.eHDLS_PM_NONE);
                this.m_HDLHitScene.m_SceneUI.SetActivePitchGauge(true);
            }
        }
    }
    #endregion

    #region New Gauge System.
    public void CelarMinimap()
    {
        m_Minimap.ClearAllPlayer();
    }
    #endregion 

    #region AutoPlay

    #region Pitcher change
    /// <summary>
    /// Returns true only when ChangePitcher actually swaps a pitcher. scoreD is the defending
    /// team's lead: the home team defends in the top half. For example, top 7th with home 5 and
    /// away 3 gives scoreD 2. If the inning type is neither top nor bottom, scoreD stays 0 and
    /// startPitcher stays null.
    /// </summary>
    private bool PitcherChange()
    {
        AISimulationDataReader autoPlayTable = GlobalData.GetLevelManager().m_AISimulationData;

        AIPlayer nowPitcher = m_AIPlayerManager.GetPitcher();
        AIPlayer startPitcher = null;

        int scoreD = 0;
        if (m_InningType == INNING_TYPE.eIT_TOP)
        {
            scoreD = m_HomeTeamPoint - m_AwayTeamPoint;
            startPitcher = m_AIPlayerManager.m_PitcherInfo.m_HomeStartPitcher;
        }
        else if (m_InningType == INNING_TYPE.eIT_BOTTOM)
        {
            scoreD = m_AwayTeamPoint - m_HomeTeamPoint;
            startPitcher = m_AIPlayerManager.m_PitcherInfo.m_AwayStartPitcher;
        }

        bool isStarter = false;
        bool isReliefer = false;

        // On the starter path, a change is wanted when runs allowed today reach the table limit or
        // the stamina rate drops to the limit. The table stamina is a percent, so 30 becomes 0.30.
        // If neither trigger fires, the method returns at once and skips the role checks below.
        if (nowPitcher == startPitcher)
        {
            isReliefer = false;

            if (nowPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.P_RUNS) >= autoPlayTable.GetDataInt(AI_SIMULATION_DATA.eASD_SPITCHER_CHANGE_RUN))
                isStarter = true;

            if (nowPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate() <= (autoPlayTable.GetData(AI_SIMULATION_DATA.eASD_PITCHER_CHANGE_STAMINA) / 100.0f))
                isStarter = true;

            if (isStarter == false)
                return false;
        }
        else
        {
            isStarter = false;

            bool moveReliefer = true;

            // For relievers, from the 6th inning a lead of 1 to 3 suppresses the run and stamina
            // checks. From the 11th inning, any other margin suppresses them too. For example, the
            // 8th inning with a lead of 2 leaves isReliefer false and drops through to the role
            // checks.
            if (m_Inning >= 6)
            {
                if (scoreD <= 3 && scoreD > 0)
                {
                    moveReliefer = false;
                }
                else if (m_Inning >= 11)
                {
                    moveReliefer = false;
                }
            }
            
            if (moveReliefer)
            {
                // Relievers use their own run limit, eASD_RPITCHER_CHANGE_RUN, but the same
                // stamina percent as starters.
                if (nowPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.P_RUNS) >= autoPlayTable.GetDataInt(AI_SIMULATION_DATA.eASD_RPITCHER_CHANGE_RUN))
                    isReliefer = true;

                if (nowPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate() <= (autoPlayTable.GetData(AI_SIMULATION_DATA.eASD_PITCHER_CHANGE_STAMINA) / 100.0f))
                    isReliefer = true;
            }
        }

        if (isReliefer || isStarter)
        {
            if (isReliefer)
            {
                // Random.Range with int bounds excludes the maximum, so randomNum is 0 to 3. A
                // triggered reliever change is dropped in one call out of four, and the role
                // checks below are skipped as well.
                int randomNum = UnityEngine.Random.Range(0, 4);

                if (randomNum == 0)
                    return false;
            }

            // 1이닝 ~ 5이닝
            if (m_Inning <= 5 && scoreD > 0)
            {
                if (ChangePitcher(BPLAYER_RP_SLOT.eBRPS_WIN))
                    return true;
            }
            // 10이닝
            else if (m_Inning == 10 && scoreD == 0)
            {
                if (ChangePitcher(BPLAYER_RP_SLOT.eBRPS_WIN))
                    return true;
            }

            // 3점차이 이상 이길때
            if (scoreD > 3)
            {
                if (ChangePitcher(BPLAYER_RP_SLOT.eBRPS_WIN))
                    return true;
            }

            // 3점차이 이하 지고 있을때
            // 2점차이 이상일때
            if (scoreD <= 0 && scoreD >= -3)
            {
                if (ChangePitcher(BPLAYER_RP_SLOT.eBRPS_CHASE))
                    return true;
            }

            // 4점차이 이상 질때
            if (scoreD < -3)
            {
                if (ChangePitcher(BPLAYER_RP_SLOT.eBRPS_LOSE))
                    return true;
            }
        }

        // This is reached with no reliever trigger, or when a triggered starter found no slot
        // above. That includes relievers whose checks were suppressed at 526. Each role check is
        // skipped when the current pitcher already holds that role.
        if (!isReliefer || isStarter)
        {
            // 9회이상일때                
            if (m_Inning >= 9)
            {
                // 홀드조건 확인
                int isHoldCount = m_AIPlayerManager.GetHoldConditionOutCount(m_HomeTeamPoint, m_AwayTeamPoint);
                // 홀드조건과 같거나 나이스한 상황이라면 마무리 투수로 교체
                if (3 - m_OutCount >= isHoldCount)
                {
                    if (nowPitcher.m_AIPlayerData.m_ReliefSlot != BPLAYER_RP_SLOT.eBRPS_CLOSER)
                    {
                        if (ChangePitcher(BPLAYER_RP_SLOT.eBRPS_CLOSER))
                            return true;
                    }
                }
            }
            // 8회일때
            if (m_Inning == 8)
            {
                // 8회에 3점차이내이길때
                if (scoreD <= 3 && scoreD > 0)
                {
                    // These are independent ifs. When the closer change fails in the 11th or 12th
                    // inning, the tied-game rule for that inning is still tried.
                    if (nowPitcher.m_AIPlayerData.m_ReliefSlot != BPLAYER_RP_SLOT.eBRPS_SETTUP)
                    {
                        if (ChangePitcher(BPLAYER_RP_SLOT.eBRPS_SETTUP))
                            return true;
                    }
                }
            }
            // 12회일때
            if (m_Inning == 12)
            {
                // 동점일때
                if (scoreD == 0)
                {
                    if (nowPitcher.m_AIPlayerData.m_ReliefSlot != BPLAYER_RP_SLOT.eBRPS_SETTUP)
                    {
                        if (ChangePitcher(BPLAYER_RP_SLOT.eBRPS_SETTUP))
                            return true;
                    }
                }
            }
            // 6~7회일때
            if (m_Inning == 6 || m_Inning == 7)
            {
                // 3점차이내이길때 승리조 운영.
                if (scoreD <= 3 && scoreD > 0)
                {
                    if (nowPitcher.m_AIPlayerData.m_ReliefSlot != BPLAYER_RP_SLOT.eBRPS_WIN_AC)
                    {
                        if (ChangePitcher(BPLAYER_RP_SLOT.eBRPS_WIN_AC))
                            return true;
                    }
                }
            }
            // 11회일때
            if (m_Inning == 11)
            {
                // 동점일때
                if (scoreD == 0)
                {
                    if (nowPitcher.m_AIPlayerData.m_ReliefSlot != BPLAYER_RP_SLOT.eBRPS_WIN_AC)
                    {
                        if (ChangePitcher(BPLAYER_RP_SLOT.eBRPS_WIN_AC))
                            return true;
                    }
                }
            }        
        }

        return false;
    }

    /// <summary>
    /// Returns true only after a pitcher is swapped in. The pitcher at the requested slot index is
    /// taken if he has not appeared today and has a stamina rate of at least 0.3. If he fails those
    /// checks while the current pitcher already holds this role with stamina above 0, the method
    /// returns false and keeps him in.
    /// </summary>
    private bool ChangePitcher(BPLAYER_RP_SLOT slot)
    {
        bool isSubEntered = false;
        int iSubPitcherNumber = 0;

        AIPlayer subStartPitcher = null;
        AIPlayer nowPitcher = m_AIPlayerManager.GetPitcher();

        // 1. 올드 롤로 교체 시도
        subStartPitcher = m_AIPlayerManager.m_DefenseTeam.GetSubPitcher((int)slot);

        if (subStartPitcher != null)
        {
            if (subStartPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) == 0 &&
                subStartPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate() >= 0.3f)
            {
                isSubEntered = true;
                iSubPitcherNumber = (int)slot;
            }

            if (isSubEntered == false)
            {
                if (nowPitcher.m_AIPlayerData.m_ReliefSlot == slot && nowPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate() > 0)
                {
                    return false;
                }
            }
        }

        // 2. 올드로 교체 실패시 전투력이 가장 높은 롤로 교체 시도
        if (!isSubEntered)
        {
            AIPlayer bestPitcher = null;
            // bestStamina starts at 0 and the comparison is strict, so the loop never picks a
            // candidate with 0 stamina.
            float bestStamina = 0.0f;
            int bestPitcherNumber = 0;

            for (int i = 0 ; i < (int)BPLAYER_RP_SLOT.eBRPS_STORM; i++)
            {
                // The requested slot is skipped only when a candidate was already found at a lower
                // index. It is still scanned if it comes first.
                if (i == (int)slot && bestPitcher != null)
                    continue;

                subStartPitcher = m_AIPlayerManager.m_DefenseTeam.GetSubPitcher(i);

                if (subStartPitcher != null &&
                    subStartPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCardID() > 0 && 
                    subStartPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) == 0)
                {
                    float currentStamina = 0;

                    if (GlobalData.g_bLeagueMode)
                    {
                        // In league mode the candidates are compared by league stamina, and
                        // otherwise by regular current stamina.
                        currentStamina = subStartPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCurrentLeagueStamina();
                    }
                    else
                    {
                        currentStamina = subStartPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStamina();
                    }

                    if (currentStamina > bestStamina)
                    {
                        bestPitcher = subStartPitcher;
                        bestStamina = currentStamina;
                        bestPitcherNumber = i;
                    }
                }
            }
            if (bestPitcher == null) // 스톰 전투력이 가장 높은 롤을 찾지 못했을 경우
            {
                // The STORM slot is excluded from the loop and used only as a fallback. It needs a
                // positive card ID and no appearance today, but stamina is not checked.
                subStartPitcher = m_AIPlayerManager.m_DefenseTeam.GetSubPitcher((int)BPLAYER_RP_SLOT.eBRPS_STORM);
                if (subStartPitcher != null &&
                    subStartPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCardID() > 0 &&
                    subStartPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) == 0)
                {
                    bestPitcher = subStartPitcher;
                    bestPitcherNumber = (int)BPLAYER_RP_SLOT.eBRPS_STORM;
                }
            }
            if (bestPitcher != null)
            {
                isSubEntered = true;
                iSubPitcherNumber = bestPitcherNumber;
            }
        }

        // 3. 최종 교체 작업
        if (isSubEntered)
        {
            // The pitcher brought in from any slot is tagged with the requested role. For example,
            // a WIN request filled from slot 3 marks him WIN, so later role checks see him in that
            // role.
            subStartPitcher = m_AIPlayerManager.m_DefenseTeam.GetSubPitcher(iSubPitcherNumber);

            // 팀에 해당 슬롯 투수가 있으면
            // 투수를 변경
            this.OnPitcherChangeComplateButton(subStartPitcher);

            subStartPitcher.m_AIPlayerData.m_ReliefSlot = slot;

            return true;
        }
        return false;        
    }
    #endregion

    #region Batter change
    /// <summary>
    /// Pinch hitting starts only from the inning set in the table. It needs a runner in scoring
    /// position, or, from the 8th inning, a current batter who already has a hit today.
    /// </summary>
    private bool BatterChange()
    {
        AISimulationDataReader autoPlayTable = GlobalData.GetLevelManager().m_AISimulationData;

        if (m_Inning >= autoPlayTable.GetData(AI_SIMULATION_DATA.eASD_BATTER_CHANGE_INNING))
        {            
            AIPlayer nowPitcher = m_AIPlayerManager.GetPitcher();
            AIPlayer nowBatter = m_AIPlayerManager.GetHitter();

            bool isRunner = false;

            if (m_AIPlayerManager.m_BaseRunnerManager.IsScoringPosition() == true)
            {
                isRunner = true;
            }
            else
            {
                if (nowBatter.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecord().GetHits() > 0 &&
                    m_Inning >= 8)
                {
                    isRunner = true;
                }
            }

            if (isRunner)
            {
                bool isLefty = false;
                // Every left-throwing hand type counts as lefty, so batter stats against
                // left-handed pitching are compared; otherwise the right-handed pitching stat is
                // used.
                if (GameRule.IsLeftThrow(nowPitcher.m_AIPlayerData.GetPlayerCardBaseInfo().GetHand()))
                {
                    isLefty = true;
                }

                float currentHitPoint = 0;
                float subHitPoint = 0;
                
                AIPlayer subBatter = null;
                // A substitute must be able to play the current batter's defensive position, so
                // the swap keeps the fielding positions valid.
                BPLAYER_DEF_POSITION nowPosition = (BPLAYER_DEF_POSITION)nowBatter.m_AIPlayerData.GetPlayerCardInfo().GetCurrGameDefensePosition();


                AIPlayer bestBatter = null;                    
                float bestHitPoint = 0f;
                int bestBatterNumber = 0;

                // A candidate must not have appeared today and must fit the position. His stat
                // against the pitcher's hand must beat the current batter's stat times the
                // revision factor. For example, a current stat of 60 with factor 1.2 needs more
                // than 72. The highest such stat wins.
                for (int i = 0; i < (int)BPLAYER_LINEUP_SLOT.eBLS_ADD_MAX; i++)
                {
                    subBatter = m_AIPlayerManager.m_AttackTeam.GetSubBatter(i);

                    if (subBatter != null && 
                        subBatter.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) == 0 &&
                        Utility.CheckPositionDefence(nowPosition, subBatter.m_AIPlayerData.GetPlayerCardBaseInfo().GetBatterPositionID()))
                    {
                        if (isLefty)
                        {
                            currentHitPoint = nowBatter.m_AIPlayerData.GetPlayerCardBaseInfo().GetBatterStatLP();
                            subHitPoint = subBatter.m_AIPlayerData.GetPlayerCardBaseInfo().GetBatterStatLP();
                        }
                        else
                        {
                            currentHitPoint = nowBatter.m_AIPlayerData.GetPlayerCardBaseInfo().GetBatterStatRP();
                            subHitPoint = subBatter.m_AIPlayerData.GetPlayerCardBaseInfo().GetBatterStatRP();
                        }
                        
                        if (subHitPoint > (currentHitPoint * GlobalData.GetLevelManager().m_AISimulationData.GetData(AI_SIMULATION_DATA.eASD_BATTER_CHANGE_REVISION)) &&
                            subHitPoint > bestHitPoint)
                        {
                            bestBatter = subBatter;
                            bestHitPoint = subHitPoint;
                            bestBatterNumber = i;
                        }
                    }
                }                

                if (bestBatter != null)
                {
                    // 현재 라인업에서 서브상태의 값을 바꿔치기 한다.
                    this.m_AIPlayerManager.ChangeBatter(bestBatter);
                    // After ChangeBatter, the hit scene's batter is re-read from the manager, the
                    // hitter is reset and the auto-tracking start position is zeroed.
                    this.m_HDLHitScene.m_PlayerBatter = this.m_AIPlayerManager.GetHitter();

                    this.m_AIPlayerManager.InitilaizeResetHitter();
                    this.m_HDLHitScene.m_AutoTrackingStartPos = Vector3.zero;

                    AISimulationTeam attackTeam = m_AIPlayerManager.m_AttackTeam.GetSimulationTeamData();

                    // The lineup index is found after ChangeBatter. The simulation arrays are then
                    // swapped: the lineup slot takes the substitute and the sub slot takes the old
                    // batter.
                    int batterLineupNumber = this.m_AIPlayerManager.m_AttackTeam.GetBatterCurrLineUP(bestBatter);

                    AISimulationPlayer isLineup = attackTeam.m_BatterLineup[batterLineupNumber];
                    attackTeam.m_BatterLineup[batterLineupNumber] = attackTeam.m_BatterSub[bestBatterNumber];
                    // Setting GAMES to 1 keeps the new batter out of later pinch-hit searches. He
                    // also takes over both of the old batter's defensive position fields.
                    attackTeam.m_BatterLineup[batterLineupNumber].GetPlayerCardInfo().SetTodayRecordValue(PLAYERCARD_RECORD.GAMES, 1);

                    attackTeam.m_BatterLineup[batterLineupNumber].GetPlayerCardInfo().SetCurrGameDefensePosition(isLineup.GetPlayerCardInfo().GetCurrGameDefensePosition());
                    attackTeam.m_BatterLineup[batterLineupNumber].m_DefensePosition = isLineup.m_DefensePosition;
                    attackTeam.m_BatterSub[bestBatterNumber] = isLineup;                    

                    // Stats are recalculated before the game data is saved and before the new
                    // batter's entrance starts.
                    this.m_HDLHitScene.m_PlayerBatter.CalcAIStat();                   

                    GlobalData.GetLevelManager().ReportLogFile("HDLSceneManager BatterChange()");
                    this.SaveOnGameData();
                    this.m_HDLHitScene.StartBatterAdmission();

                    return true;
                }
            }                
        }
        return false;
    }
    #endregion
    #endregion

    #region Buff button
    private void OnBatterBuff1Button()
    {
        // Batter buttons 1 to 4 map to contact, power, batter speed and runner speed. Pitcher
        // buttons map to speed, control, spirit and defender stat. This is the same four-per-side
        // grouping that UpgradeBuffButtonState uses.
        OnBuffButton(eBUFF_TYPE.eBT_BATTER_CONTACT);
    }

    private void OnBatterBuff2Button()
    {
        OnBuffButton(eBUFF_TYPE.eBT_BATTER_POWER);
    }

    private void OnBatterBuff3Button()
    {
        OnBuffButton(eBUFF_TYPE.eBT_BATTER_SPEED);
    }

    private void OnBatterBuff4Button()
    {
        OnBuffButton(eBUFF_TYPE.eBT_RUNNER_SPEED);
    }

    private void OnPitcherBuff1Button()
    {
        OnBuffButton(eBUFF_TYPE.eBT_PITCHER_SPEED);
    }

    private void OnPitcherBuff2Button()
    {
        OnBuffButton(eBUFF_TYPE.eBT_PITCHER_CONTROL);
    }

    private void OnPitcherBuff3Button()
    {
        OnBuffButton(eBUFF_TYPE.eBT_PITCHER_SPIRIT);
    }

    private void OnPitcherBuff4Button()
    {
        OnBuffButton(eBUFF_TYPE.eBT_DEFENDER_STAT);
    }

    private void OnBuffButton(eBUFF_TYPE type)
    {
        // A request goes out only when all of these hold: the state is batting or throwing, no
        // request is pending, the buff is not already active, the table has the buff, and the
        // player has enough cash.
        if (m_HDLHitScene.m_SceneState.GetSceneState() != HDLS.eHDLS_BATTING && 
            m_HDLHitScene.m_SceneState.GetSceneState() != HDLS.eHDLS_THROWING)
            return;

        // 현재 패킷 처리 중이면 즉각 반환
        if (m_bBuffPacketLock.Active == true)
            return;

        AISimulationManager AIsimulationMng = null;

        // League mode is checked before network battle mode, so league wins if both flags are set.
        // UpgradeBuffButtonState uses the same order.
        if (GlobalData.g_bLeagueMode)
        {
            AIsimulationMng = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager;
        }
        else if (GlobalData.g_bNetworkBattleMode)
        {
            AIsimulationMng = m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager;
        }
        else
        {
            AIsimulationMng = m_LevelManager.m_GameDataStorage.m_AISimulationManager;
        }

        if (AIsimulationMng.GetMyTeamBuffValue(type) > 0)
            return;

        // 가격 정보 확인
        BGameBuffTBL buffTable = m_LevelManager.m_TBLManager.GetTable(TBL_NAME.eTN_GAME_BUFF_TBL) as BGameBuffTBL;
        BGameBuff buffInfo = null;

        if (buffTable.FindFromTBL((uint)type, out buffInfo))
        {
            if (m_LevelManager.m_GameDataStorage.m_PersonalInfo.m_nCash < buffInfo.m_Cost)
            {
                // 캐쉬 충전 팝업
                BCommonStringTBL stringTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
                string msg = string.Format(stringTable.GetString((uint)TEXT_COMMON_STRING.eTCS_NOT_ENOUGH_POINT), m_LevelManager.m_GameDataStorage.m_PersonalInfo.m_nCash);

                // The popup receives this object and the names OpenStarChargePopup and
                // CloseStarChargePopup as strings, so those names must match the methods below.
                GameUI.ActiveOKCancelPopup(true, string.Empty, msg, this, "OpenStarChargePopup", "CloseStarChargePopup");
                // The UI layer is set to EMPTY while the popup is open. CloseStarChargePopup
                // restores PLAY unless the network alert layer is active.
                SetUICameraLayerMask(GAME_UI_LAYER.eGUL_EMPTY);

                return;
            }
        }
        else // 그럴 일은 없겠지만.
        {
            // A missing table row ends the request silently. Only a found row with enough cash
            // goes on to send the request.
            return;
        }

        // 설정이 완료되면 패킷 보냄.
        _REQ_GAME_BUFF((byte)type);
    }

    public void OpenStarChargePopup()
    {
        GameUI.ActiveOKCancelPopup(false);

        if (GlobalUIManager.Instance != null)
        {
            GlobalUIManager.Instance.OpenChargePopup(false);
        }
    }

    public void OpenGoldChargePopup()
    {
        GameUI.ActiveOKCancelPopup(false);

        if (GlobalUIManager.Instance != null)
        {
            GlobalUIManager.Instance.OpenChargePopup(true);
        }
    }

    public void PaymentEnd()
    {
        // The gold charge popup opens only in network battle mode while the network alert layer is
        // active.
        if (GlobalData.g_bNetworkBattleMode && GetUICameraLayerMask() == (int)GAME_UI_LAYER.eGUL_NETWORK_ALERT)
        {
            OpenGoldChargePopup();
        }
    }

    public void CloseStarChargePopup()
    {
        // The layer is checked before and after the popup closes. In network battle with the alert
        // layer still active, the intervention flow resumes: auto intervention shows the inning
        // alarm box, and otherwise OnNetworkInterventionButton runs.
        if (GetUICameraLayerMask() != (int)GAME_UI_LAYER.eGUL_NETWORK_ALERT)
        {
            SetUICameraLayerMask(GAME_UI_LAYER.eGUL_PLAY);
        }

        GameUI.ActiveOKCancelPopup(false);
        if (GlobalData.g_bNetworkBattleMode && GetUICameraLayerMask() == (int)GAME_UI_LAYER.eGUL_NETWORK_ALERT)
        {
            // 개입메뉴
            if (m_bNetworkAutoIntervention)
            {
                m_TBCManager.ShowNetworkInningAlarmMsgBox(true);
            }
            else
            {
                OnNetworkInterventionButton();
            }
        }
    }

    public bool UpdateBuffPaketWait()
    {
        if (m_bBuffPacketLock != null &&
            m_bBuffPacketLock.Active == true)
        {
            // Each call adds Time.smoothDeltaTime. Once the total passes 5 seconds, the lock is
            // released, loading is hidden and an OK popup opens with CancelBuff as its callback.
            // The timer is not reset here.
            this.m_bBuffPacketLock.Time += Time.smoothDeltaTime;

            if (this.m_bBuffPacketLock.Time > 5f)
            {
                BCommonStringTBL stringTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
                m_bBuffPacketLock.Active = false;
                GameUI.ActiveLoadingUI(false);
                // 타임아웃 팝업 오픈
                GameUI.ActiveOKPopup(true, stringTable.GetString((uint)TEXT_COMMON_STRING.eTCS_CLASS_KOR), this, "CancelBuff", 40u);
                m_bBuffFailMessage = true;
            }

            // Returns true whenever the lock was active on entry, including the call that times
            // out. It returns false when there is no lock or the lock is inactive.
            return true;
        }
        else
        {
            return false;
        }
    }

    public void CancelBuff()
    {
        // The popup is closed with the same 40u argument used to open it, and the failure flag is
        // cleared.
        GameUI.ActiveOKPopup(false, string.Empty, null, string.Empty, 40u);
        m_bBuffFailMessage = false;
    }

    public void UpgradeBuffButtonState()
    {
        AISimulationManager AIsimulationMng = null;

        if (GlobalData.g_bLeagueMode)
        {
            AIsimulationMng = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager;
        }
        else if (GlobalData.g_bNetworkBattleMode)
        {
            AIsimulationMng = m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager;
        }
        else
        {
            AIsimulationMng = m_LevelManager.m_GameDataStorage.m_AISimulationManager;            
        }

        // 버프 인닝이 0이면 미사용으로 판단한다.
        if (AIsimulationMng.m_TeamBuffInning == 0)
        {
            // All icons from 0 up to eBT_MAX are hidden, covering both sides' buffs.
            for (int i = 0; i < (int)eBUFF_TYPE.eBT_MAX; ++i)
            {
                m_HDLHitScene.m_SceneUI.ShowBuffUseIcon((eBUFF_TYPE)i, false);
            }

            return;
        }
                            
        eBUFF_TYPE[] isCheckArray = new eBUFF_TYPE[4];
        // The manager's inning type is synced with the scene's before IsMyTeamAttack is asked.
        AIsimulationMng.m_InningType = this.m_InningType;

        if (AIsimulationMng.IsMyTeamAttack() == false)
        {            
            isCheckArray[0] = eBUFF_TYPE.eBT_PITCHER_SPEED;
            isCheckArray[1] = eBUFF_TYPE.eBT_PITCHER_CONTROL;
            isCheckArray[2] = eBUFF_TYPE.eBT_PITCHER_SPIRIT;
            isCheckArray[3] = eBUFF_TYPE.eBT_DEFENDER_STAT;            
        }
        else
        {            
            isCheckArray[0] = eBUFF_TYPE.eBT_BATTER_CONTACT;
            isCheckArray[1] = eBUFF_TYPE.eBT_BATTER_POWER;
            isCheckArray[2] = eBUFF_TYPE.eBT_BATTER_SPEED;
            isCheckArray[3] = eBUFF_TYPE.eBT_RUNNER_SPEED;           
        }

        // Only the four buffs of the side now playing are updated. The other side's icons keep
        // whatever state they had.
        for (int i = 0; i < 4; ++i)
        {
            // 버프 값이 있을 때
            if (AIsimulationMng.GetMyTeamBuffValue(isCheckArray[i]) > 0)
                m_HDLHitScene.m_SceneUI.ShowBuffUseIcon(isCheckArray[i], true);
            else
                m_HDLHitScene.m_SceneUI.ShowBuffUseIcon(isCheckArray[i], false);
        }
    }
    #endregion
}
