/*
 * Runs the league main menu scene. On Start it loads league rank, schedule and player data into
 * the shared level manager, builds the rank lists, and fills the UI with the lineup and the
 * next-match panel. Button handlers then branch on regular season versus post-season and on
 * whether my team plays this round: they resume or start a local game, ask the server to simulate
 * one, or jump straight to the result scene. The opponent UID and home-ground flag are kept in
 * GlobalData between these calls. Any exception during initialization becomes a reset-or-leave
 * popup.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class LeagueMainSceneManager : MonoBehaviourExtend, INetwork
{
    /// <summary>
    /// Created fresh in Initialize; every panel text and visibility change in this class goes
    /// through it.
    /// </summary>
    private LeagueMainSceneUI m_SceneUI;

    /// <summary>
    /// Set at the start of Initialize, before any loading, so a throw part way through still leaves
    /// it true and a later Initialize call returns at once.
    /// </summary>
    private bool              m_bInitialize;

    /// <summary>
    /// Looked up by name in Initialize and left null if no LevelManager object exists; only
    /// OnDisable checks it for null.
    /// </summary>
    s_LevelManager LEVEL_MANAGER;
    /// <summary>
    /// Also found in Initialize; used to write request packets and to read reply fields in
    /// OnReceiveServerMessage.
    /// </summary>
    s_NetManager NETMANAGER;

    /// <summary>
    /// Current lineup panel state; UpdateLineUpMenu shows exactly one of the open and closed groups
    /// from it.
    /// </summary>
    bool m_LineUpOpen;
    /// <summary>
    /// Starts false, which matches the hidden submenu set in Initialize, so the first OnRankButton
    /// press shows the submenu.
    /// </summary>
    bool m_ToggleRankSubMenu;


    public override int GetClassType() { return (int)GAMEMANAGER_TYPE.eGMT_LEAGUE_MAIN; }


  void Start ()
  {
      // The string table is fetched outside the try so the catch blocks can use it for the popup
      // text; if this lookup itself throws, nothing here handles it.
      BCommonStringTBL StringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
      try
      {
          // Every exception type ends in the same path: log the exception, deactivate the UISystem
          // object, and open the reset popup whose OK and Cancel call LeagueDataErrorOK and
          // LeagueDataErrorCancel by name on this object.
          Initialize();
      }
      catch (NullReferenceException e)
      {
          GlobalData.GetLevelManager().LogFile(e.ToString());
          GameObject.Find("UISystem").SetActive(false);
          GameUI.ActiveOKCancelPopup(true, string.Empty, StringTBL.GetString((uint)COMMON_STRING_TBL.LEAGUE_DATA_RESET), this, "LeagueDataErrorOK", "LeagueDataErrorCancel", string.Empty, string.Empty);
      }
      catch (ArgumentNullException e)
      {
          GlobalData.GetLevelManager().LogFile(e.ToString());
          GameObject.Find("UISystem").SetActive(false);
          GameUI.ActiveOKCancelPopup(true, string.Empty, StringTBL.GetString((uint)COMMON_STRING_TBL.LEAGUE_DATA_RESET), this, "LeagueDataErrorOK", "LeagueDataErrorCancel", string.Empty, string.Empty);
      }
      catch (Exception e)
      {
          GlobalData.GetLevelManager().LogFile(e.ToString());
          GameObject.Find("UISystem").SetActive(false);
          GameUI.ActiveOKCancelPopup(true, string.Empty, StringTBL.GetString((uint)COMMON_STRING_TBL.LEAGUE_DATA_RESET), this, "LeagueDataErrorOK", "LeagueDataErrorCancel", string.Empty, string.Empty);
      }
  }

  /// <summary>
  /// Sends an N_LEAGUE_CANCEL message with no payload between SerializeStart and SerializeEnd, then
  /// runs the card manager's full league stamina update on my team's cards.
  /// </summary>
  void _NOTIFY_LEAGUE_CANCEL()
  {
      NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_LEAGUE_CANCEL);
      NETMANAGER.Write.SerializeEnd();
      LEVEL_MANAGER.m_MyTeamPlayerCardManager.MyteamCardPlayerDataFullLeagueStamina();
  }

  /// <summary>
  /// OK handler of the reset popup. It notifies the server first, then calls InitLeagueData before
  /// DeleteLeagueData, logs a fixed message, resets season rank and returns to the single-play
  /// menu. It relies on LEVEL_MANAGER and NETMANAGER having been found before Initialize threw.
  /// </summary>
  void LeagueDataErrorOK()
  {
      _NOTIFY_LEAGUE_CANCEL();

      LEVEL_MANAGER.m_GameDataStorage.InitLeagueData();
      LEVEL_MANAGER.m_GameDataStorage.DeleteLeagueData();
      string debugString = string.Format("DeleteLeagueData GameOptionSceneManager.OnInitLeague_OKButton()");
      LEVEL_MANAGER.LogFile(debugString);

      LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.InitSeasonRank();
      LEVEL_MANAGER.PushScene(GameScene.SinglePlayMenuScene, true);
  }

    /// <summary>
    /// Cancel handler of the reset popup: it leaves the league data untouched and only returns to
    /// the single-play menu.
    /// </summary>
    void LeagueDataErrorCancel()
    {
        LEVEL_MANAGER.PushScene(GameScene.SinglePlayMenuScene, true);
    }


  void Initialize()
  {
      if (m_bInitialize == true)
          return;

      GlobalData.g_bLeagueMode = true;//팀관리에서 돌아온것인지 체크하기위해
      m_bInitialize = true;

      // If LevelManager is missing, LEVEL_MANAGER stays null and the first dereference below
      // throws NullReferenceException, which Start turns into the reset popup.
      GameObject LevelObject = GameObject.Find("LevelManager");
      if (LevelObject)
      {
          LEVEL_MANAGER = LevelObject.GetComponent<s_LevelManager>();
      }
      GameObject NetObject = GameObject.Find("NetManager");
      if (NetObject )
      {
          NETMANAGER = NetObject.GetComponent<s_NetManager>();

          // Registers this scene as the INetwork receiver, which is how server replies reach
          // OnReceiveServerMessage.
          NETMANAGER.SetInterface(this);
      }

      // Publishes the found level manager and this scene manager through GlobalData for other code
      // to reach.
      GlobalData.SetLevelManager(LEVEL_MANAGER);
      GlobalData.SetGameManager(this);

      m_SceneUI = new LeagueMainSceneUI();

      m_SceneUI.Initialize();

      // All storage reads happen before the rank list and sort calls, and before the lineup and
      // match panels are filled; those panels index the round and schedule data loaded here.
      LEVEL_MANAGER.m_GameDataStorage.ReadLeageRankData();

      // Post-season and regular season keep separate schedules. The post-season flag picks which
      // one is loaded, and the same flag later picks which schedule SetNextMatchInfo and
      // UpdateLineUpList index.
      if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasion == true)
          LEVEL_MANAGER.m_GameDataStorage.ReadPostSeasonScheduleData();
      else
          LEVEL_MANAGER.m_GameDataStorage.ReadLeagueScheduleData();

      LEVEL_MANAGER.m_GameDataStorage.ReadLeagueTeamPlayerData();
      LEVEL_MANAGER.m_MyTeamPlayerCardManager.ReadMyTeamPlayerCardRecord();

      LEVEL_MANAGER.m_GameRankManager.SetBatterRankList();
      LEVEL_MANAGER.m_GameRankManager.SetPitcherRankList();
      LEVEL_MANAGER.m_GameRankManager.TeamRankSort();

      // Forces the lineup panel into its closed layout before filling it. SetNextMatchInfo then
      // sets the opponent and home-ground globals that the start and simulation buttons depend on.
      OnLineUpCloseButton();
      UpdateLineUpList();
      SetNextMatchInfo();

      m_SceneUI.ShowRankSubMenu( false );

      BCommonStringTBL StringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);

      m_SceneUI.SetHOFButtonText(    StringTBL.GetString(220152u));
      m_SceneUI.SetRankTableButtonText(StringTBL.GetString(220108u));
      m_SceneUI.SetGameStartButtonText(  StringTBL.GetString(220262u), StringTBL.GetString(220267u));
      m_SceneUI.SetRankButtonButtonText( StringTBL.GetString(220264u), StringTBL.GetString(220269u));
      m_SceneUI.SetScheduleButtonText(   StringTBL.GetString(220263u), StringTBL.GetString(220268u));

      // Only the second label differs by season type; the first string is the same in both
      // branches.
      if(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasion == true)
          m_SceneUI.SetSeasonTargetButtonText(StringTBL.GetString(220265u), StringTBL.GetString(220514u));
      else
          m_SceneUI.SetSeasonTargetButtonText(StringTBL.GetString(220265u), StringTBL.GetString(220270u));
      
      // Clears the monthly MVP sent flag each time the league menu is entered.
      LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_isMonthMVPSend = false;

      if(GlobalUIManager.Instance != null)
        GlobalUIManager.Instance.SceneChangeSetting();

      GlobalData.GetTutorialManager().ActiveTutorial((int)TutorialList.TL_League, false);//튜토리얼 자동 활성화 메시지

      // Records league menu entry with a value of 1; OnDisable records the same type with 0 when
      // the scene is disabled.
      LEVEL_MANAGER.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.ENTRY_LEAGUEMENU, 1, true);

      GlobalData.g_bNetworkBattleMode = false;
  }

  /// <summary>
  /// Fills the next-match panel and sets GlobalData.g_OtherTeamUID and g_bMyHomeGround for the
  /// current round. In post-season the panel always shows and the GetThisSeries list is indexed
  /// directly by the round. In the regular season it shows only when IsThisRoundMyMatch is true,
  /// and the round's matchups are scanned for my team. If my team appears on neither side, both
  /// globals keep their previous values.
  /// </summary>
  void SetNextMatchInfo()
  {
      int Round = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound;
      BCommonStringTBL StringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
      String DescriptText = String.Empty;

      if ( LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasion == true)
      {
          m_SceneUI.ShowMatchInfo( true );

          List<TeamRoundInfo> TodayTeamInfo = LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.GetThisSeries();

          if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == TodayTeamInfo[Round].m_homeTeam)
          {
              GlobalData.g_OtherTeamUID = TodayTeamInfo[Round].m_awayTeam;
              GlobalData.g_bMyHomeGround = true;
          }
          else if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == TodayTeamInfo[Round].m_awayTeam)
          {
              GlobalData.g_OtherTeamUID = TodayTeamInfo[Round].m_homeTeam;
              GlobalData.g_bMyHomeGround = false;
          }
          // Post-season passes Round % 5 as both pitcher rotations: round 7 gives rotation 2 for
          // both teams, and round 5 wraps back to 0.
          m_SceneUI.SetMatchInfo(TodayTeamInfo[Round].m_round, TodayTeamInfo[Round].m_homeTeam, TodayTeamInfo[Round].m_awayTeam,
              Round % 5, Round % 5);

          // From season 8 on, the label starts with the championship string instead of the season
          // number; season 3, for example, yields "3" followed by the season string.
          if(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason >=8)
              DescriptText = StringTBL.GetString((uint)COMMON_STRING_TBL.CHAMPIONSHIP) + StringTBL.GetString((uint)COMMON_STRING_TBL.SEASON) + " " + StringTBL.GetString((uint)COMMON_STRING_TBL.POSTSEASON) + " - " + Utility.GetSeriesText(TodayTeamInfo[Round].m_type);
          else
              DescriptText = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason + StringTBL.GetString((uint)COMMON_STRING_TBL.SEASON) + " " + StringTBL.GetString((uint)COMMON_STRING_TBL.POSTSEASON) + " - " + Utility.GetSeriesText(TodayTeamInfo[Round].m_type);
      }
      else
      {
          bool TodayMatch = LEVEL_MANAGER.m_GameDataStorage.IsThisRoundMyMatch(Round);
          m_SceneUI.ShowMatchInfo( TodayMatch );

          if (TodayMatch == true)
          {

              // Only four matchups per round are checked; the first one naming my team on either
              // side wins, and the loop stops there.
              for (int RoundIndex = 0; RoundIndex < 4; ++RoundIndex)
              {
                  TeamRoundInfo info = LEVEL_MANAGER.m_GameDataStorage.m_RoundInfo[Round].m_TeamRoundInfo[RoundIndex];
                  if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == info.m_homeTeam)
                  {
                      GlobalData.g_OtherTeamUID = info.m_awayTeam;
                      GlobalData.g_bMyHomeGround = true;

                      m_SceneUI.SetMatchInfo(info.m_round,
                          info.m_homeTeam, info.m_awayTeam,
                          info.m_homeTeamPitcherRot, info.m_awayTeamPitcherRot);

                      break;
                  }
                  else if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == info.m_awayTeam)
                  {
                      GlobalData.g_OtherTeamUID = info.m_homeTeam;
                      GlobalData.g_bMyHomeGround = false;

                      m_SceneUI.SetMatchInfo(info.m_round,
                          info.m_homeTeam, info.m_awayTeam,
                          info.m_homeTeamPitcherRot, info.m_awayTeamPitcherRot);

                      break;
                  }
              }
          }

          // The season label is built even when my team has no match this round, so the state text
          // is refreshed on every call.
          if(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason >=8)
          {
              DescriptText = StringTBL.GetString((uint)COMMON_STRING_TBL.CHAMPIONSHIP) + StringTBL.GetString((uint)COMMON_STRING_TBL.SEASON) + " " + StringTBL.GetString(220417u);
          }
          else
              DescriptText = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason + StringTBL.GetString((uint)COMMON_STRING_TBL.SEASON) + " " + StringTBL.GetString(220417u);
      }

      m_SceneUI.SetSeasonStateText( DescriptText );
  }

    /// <summary>
    /// Input, UI event, report and motion callbacks required by the base class do nothing in this
    /// scene.
    /// </summary>
    public override void RJoystickOnPress(RJoyStick stick) { }
    public override void RJoyStickOnRelease(RJoyStick stick) { }
    public override void RJoyStickOnChange(RJoyStick stick) { }
    public override void OnUIEvent(GameObject go, POINTER_INFO pInfo) { }
    public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go) { }

    void OnDisable()
    {
        // The null check covers the case where Initialize failed before LEVEL_MANAGER was found.
        if (LEVEL_MANAGER != null)
        {
            LEVEL_MANAGER.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.ENTRY_LEAGUEMENU, 0, true);
        }
    }

    public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion) { }
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion) { }

    void UpdateLineUpMenu()
    {
        if( m_LineUpOpen == true )
        {
            m_SceneUI.ShowLineUpOpenGroup( true );
            m_SceneUI.ShowLineUpCloseGroup( false );
        }
        else
        {
            m_SceneUI.ShowLineUpOpenGroup( false );
            m_SceneUI.ShowLineUpCloseGroup( true );
        }
    }

    /// <summary>
    /// Fills the lineup panel with the starting batters and the pitcher for my team's next game. In
    /// post-season the pitcher rotation is Round % 5. In the regular season the schedule is scanned
    /// from the current round forward until a round containing my team turns up, and that side's
    /// pitcher rotation is used.
    /// </summary>
    private void UpdateLineUpList()
    {

        int Round = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound;
        int RotIndex = 0;

        if ( LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasion == true )
        {
            RotIndex = Round % 5;
        }
        else
        {
            // Example: at round 10 my team has no game, and round 11 lists it as away with
            // rotation 3. The first pass finds nothing and Round becomes 11; the second pass sets
            // RotIndex to 3. If no round before m_LeagueMatchCount includes my team, RotIndex
            // stays 0.
            bool FindNextGame = false;
            while (!FindNextGame)
            {
                for (int RoundIndex = 0; RoundIndex < 4; ++RoundIndex)
                {
                    TeamRoundInfo info = LEVEL_MANAGER.m_GameDataStorage.m_RoundInfo[Round].m_TeamRoundInfo[RoundIndex];

                    if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == info.m_homeTeam)
                    {
                        RotIndex = info.m_homeTeamPitcherRot;
                        FindNextGame = true;
                        break;
                    }
                    else if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == info.m_awayTeam)
                    {
                        RotIndex = info.m_awayTeamPitcherRot;
                        FindNextGame = true;
                        break;
                    }
                }

                // Round also advances after a successful pass, but the while condition then ends
                // the loop, so that extra step has no effect.
                ++Round;
                if (Round >= LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueMatchCount)
                {
                    break;
                }
            }
        }

        // Each batter index pairs the UID list entry with the equipped batter card at the same
        // slot index, so the list and the equip slots must stay in the same order.
        uint[] MyStartingBatterUIDs = null;
        GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetStartingBatterList(out MyStartingBatterUIDs);
        // A single base info object is re-initialized for each UID rather than created per batter.
        BPlayerCardBaseInfo MyStartBaseInfo = new BPlayerCardBaseInfo();
        PlayerCard StartingPlayerCard = null;
        for (int Index = 0; Index < MyStartingBatterUIDs.Length; ++Index)
        {
            StartingPlayerCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, (int)Index);
            MyStartBaseInfo.initialize(MyStartingBatterUIDs[Index]);
            m_SceneUI.SetBatterInfo(Index, MyStartBaseInfo.GetKind(), MyStartBaseInfo.GetGrade(),
                MyStartBaseInfo.GetYear(), MyStartBaseInfo.GetName(), Utility.GetDefPositionString((BPLAYER_DEF_POSITION)StartingPlayerCard.GetDefensePosition()));

                PlayerRecord TotalRecord = StartingPlayerCard.GetTotalRecord();
                m_SceneUI.SetBatterInfo_Stat(Index, TotalRecord.GetAVG(), StartingPlayerCard.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN),
                    StartingPlayerCard.GetTotalRecordValue(PLAYERCARD_RECORD.RBI), StartingPlayerCard.GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS),
                    StartingPlayerCard.GetCondition());
        }

        // The pitcher comes from the starting pitcher list and the equipped pitcher slot at the
        // same RotIndex. The UI receives RotIndex + 1, so rotation 0 reaches it as 1.
        uint StartingUID = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetStartingPitcher(RotIndex);
        StartingPlayerCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, RotIndex);
        MyStartBaseInfo.initialize(StartingUID);
        m_SceneUI.SetPitcherInfo(RotIndex + 1, MyStartBaseInfo.GetKind(), MyStartBaseInfo.GetGrade(),
            MyStartBaseInfo.GetYear(), MyStartBaseInfo.GetName(), Utility.GetDefPositionString((BPLAYER_DEF_POSITION)StartingPlayerCard.GetDefensePosition()));

            PlayerRecord TotalRecord2 = StartingPlayerCard.GetTotalRecord();
            m_SceneUI.SetPitcherInfo_Stat(StartingPlayerCard.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES), StartingPlayerCard.GetTotalRecordValue(PLAYERCARD_RECORD.WIN),
                StartingPlayerCard.GetTotalRecordValue(PLAYERCARD_RECORD.LOSE), TotalRecord2.GetERA(), StartingPlayerCard.GetCondition());
    }

    /// <summary>
    /// Called from Initialize as well as from the button, so the scene always opens with the lineup
    /// closed.
    /// </summary>
    void OnLineUpCloseButton()
    {
        m_LineUpOpen = false;
        UpdateLineUpMenu();
    }

    void OnLineUpOpenButton()
    {
        m_LineUpOpen = true;
        UpdateLineUpMenu();
    }

    /// <summary>
    /// OK handler when a saved game fails to load. It drops the in-progress game data and rolls
    /// player records back in a fixed order: today's records are cleared, the temp records are read
    /// over them and written back as current data, and only then are points recalculated, so the
    /// recalculation sees the restored values.
    /// </summary>
    void GameDataErrorOK()
    {
        LEVEL_MANAGER.m_GameDataStorage.DeleteOnLeagueGameData();

        //이전 사용한 팀 타자 리스트 초기화
        LEVEL_MANAGER.m_GameDataStorage.LeagueTeamPlayerClearTodayRecord();
        LEVEL_MANAGER.m_MyTeamPlayerCardManager.MyteamCardPlayerDataClearTodayRecord();

        //이전 기록을 복원한다.
        LEVEL_MANAGER.m_GameDataStorage.ReadTempLeagueTeamPlayerData();
        LEVEL_MANAGER.m_MyTeamPlayerCardManager.ReadTempMyTeamPlayerCardRecord();

        //현재 리스트에 저장
        LEVEL_MANAGER.m_GameDataStorage.WriteLeagueTeamPlayerData();
        LEVEL_MANAGER.m_MyTeamPlayerCardManager.SaveMyteamPlayerCardRecord();

        // 공적 포인트 계산
        LEVEL_MANAGER.m_GameDataStorage.CalcLeagueTeamPlayerGongPoint();
        LEVEL_MANAGER.m_MyTeamPlayerCardManager.CalcMyteamCardPlayerDataGongPoint();

        GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty);
    }

    /// <summary>
    /// Closes the popup and leaves all data as it is.
    /// </summary>
    void GameDataErrorCancel()
    {
        GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty);
    }

    /// <summary>
    /// Starts or resumes today's game for local play. Post-season always counts as a match day;
    /// otherwise IsThisRoundMyMatch decides. With a match, the saved game is read and the
    /// simulation manager's state picks the path: a game already on goes to its result scene if it
    /// has ended, or back into play otherwise. A game started but not on recomputes the opponent
    /// and loads play. In any other state the opponent selection scene opens.
    /// </summary>
    void OnGameStartButton()
    {
        int Round = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound;
        bool TodayMatch = false;

        if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasion == true)
            TodayMatch = true;
        else
            TodayMatch = GlobalData.GetLevelManager().m_GameDataStorage.IsThisRoundMyMatch(Round);

        if (TodayMatch == true)
        {
            
            GlobalData.g_bLeagueMode = true;

            try
            {
                // A failed read shows the reset popup and returns, so none of the scene changes
                // below happen.
                GlobalData.GetLevelManager().m_GameDataStorage.ReadOnLeagueGameData();
            }
            catch (Exception)
            {
                BCommonStringTBL StringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                GameUI.ActiveOKCancelPopup(true, string.Empty, StringTBL.GetString((uint)COMMON_STRING_TBL.GAME_DATA_RESET), this, "GameDataErrorOK", "GameDataErrorCancel", string.Empty, string.Empty);
                return;
            }

            AISimulationManager gameManager = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;
            if (gameManager.m_IsGameOn == true)
            {
                if (gameManager.IsGameEndCheck() == true)
                {
                    if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasion == true)
                        LEVEL_MANAGER.PushScene(GameScene.PostSeasonMatchResultScene, false);
                    else
                    {
                        LEVEL_MANAGER.PushScene(GameScene.LeagueMatchResultScene, false);
                    }
                }
                else
                {
                    // Both teams run CheckDuplicate before the interrupted game is resumed.
                    gameManager.m_Team[0].CheckDuplicate();
                    gameManager.m_Team[1].CheckDuplicate();

                    if (BGMManager.Instance != null)
                        BGMManager.Instance.StopMenuBGM();

                    if (GlobalUIManager.Instance != null)
                        GlobalUIManager.Instance.AllDeactive();

                    // HitDefenceLocalScene is recorded on the level manager as the next scene, and
                    // LoadingScene is what actually gets loaded.
                    LEVEL_MANAGER.SetLoadSceneName("HitDefenceLocalScene");
                    Application.LoadLevel("LoadingScene");
                }
            }
            else if (gameManager.m_IsGameStart == true)
            {
                // Recomputes the opponent and home-ground globals the same way SetNextMatchInfo
                // does before the play scene loads.
                if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasion == true)
                {
                    List<TeamRoundInfo> TodayTeamInfo = LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.GetThisSeries();

                    if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == TodayTeamInfo[Round].m_homeTeam)
                    {
                        GlobalData.g_OtherTeamUID = TodayTeamInfo[Round].m_awayTeam;
                        GlobalData.g_bMyHomeGround = true;
                    }
                    else if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == TodayTeamInfo[Round].m_awayTeam)
                    {
                        GlobalData.g_OtherTeamUID = TodayTeamInfo[Round].m_homeTeam;
                        GlobalData.g_bMyHomeGround = false;
                    }
                }
                else
                {
                    for (int RoundIndex = 0; RoundIndex < 4; ++RoundIndex)
                    {
                        TeamRoundInfo info = LEVEL_MANAGER.m_GameDataStorage.m_RoundInfo[Round].m_TeamRoundInfo[RoundIndex];
                        if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == info.m_homeTeam)
                        {
                            GlobalData.g_OtherTeamUID = info.m_awayTeam;
                            GlobalData.g_bMyHomeGround = true;
                            break;
                        }
                        else if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == info.m_awayTeam)
                        {
                            GlobalData.g_OtherTeamUID = info.m_homeTeam;
                            GlobalData.g_bMyHomeGround = false;
                            break;
                        }
                    }
                }

                if (BGMManager.Instance != null)
                    BGMManager.Instance.StopMenuBGM();

                if (GlobalUIManager.Instance != null)
                    GlobalUIManager.Instance.AllDeactive();

                LEVEL_MANAGER.SetLoadSceneName("HitDefenceLocalScene");
                Application.LoadLevel("LoadingScene");

            }
            else
            {
                LEVEL_MANAGER.PushScene(GameScene.OtherTeamSelectScene, false);
            }
        }
        else
        {
            //오늘 경기가 없을 경우 바로 풀 체력으로 회복시킨다. 
            LEVEL_MANAGER.m_GameDataStorage.CalcLeagueTeamPlayerCondition();

            // Team player, rank and card record data are copied to temp files before the result
            // scene opens; the same three copies happen in OnGameSimulButton and on a successful
            // A_GAME_START reply.
            LEVEL_MANAGER.m_GameDataStorage.LeaugueTeamPlayerDataCopy_ToTempFile();
            LEVEL_MANAGER.m_GameDataStorage.LeagueRankDataCopy_ToTempFile();
            LEVEL_MANAGER.m_GameDataStorage.MyTeamPlayerCardRecordCopy_ToTempFile();

            GlobalData.g_bLeagueMode = true;
            LEVEL_MANAGER.PushScene(GameScene.LeagueMatchResultScene, false);
        }
    }

    void OnPlayerCardShopBtn()
    {
        GlobalData.GetLevelManager().SetShopJump(1, 0);
        LEVEL_MANAGER.PushScene(GameScene.ShopScene, false);
    }

    void OnPlayerCardMixBtn()
    {
        GameUI.ActiveLoadingUI(true, string.Empty);
        GlobalData.GetLevelManager().SetTeamManagementJump(TEAMMANAGEMENT_SCENE_TYPE.eRANDOMMIX_SCENE);
        LEVEL_MANAGER.PushScene(GameScene.TeamManagementScene, false);
    }

    void OnPlayerCardUpgradeBtn()
    {
        GameUI.ActiveLoadingUI(true, string.Empty);
        GlobalData.GetLevelManager().SetTeamManagementJump(TEAMMANAGEMENT_SCENE_TYPE.eENCHANT_SCENE);
        LEVEL_MANAGER.PushScene(GameScene.TeamManagementScene, false);
    }

    /// <summary>
    /// Asks the server to run today's game as a simulation. With a match it sends N_GAME_SCENE with
    /// the game value, shows loading, then sends R_GAME_START; the reply is handled in
    /// OnReceiveServerMessage. Without a match it follows the same rest-day path as
    /// OnGameStartButton.
    /// </summary>
    void OnGameSimulButton()
    {
        int Round = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound;
        bool TodayMatch = false;

        if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasion == true)
            TodayMatch = true;
        else
            TodayMatch = GlobalData.GetLevelManager().m_GameDataStorage.IsThisRoundMyMatch(Round);

        // Set before the packet fields are built, so at this point RoundNumber is always the
        // league round and RoundPlayType is always 1.
        GlobalData.g_bLeagueMode = true;

        if (TodayMatch == true)
        {
            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
            NETMANAGER.Write.Serialize((byte)E_SERVER_GAME_SCENE.eGS_GAME);
            NETMANAGER.Write.SerializeEnd();
            GameUI.ActiveLoadingUI(true, string.Empty);

            // Home and away depend on g_bMyHomeGround, set earlier by SetNextMatchInfo. When my
            // team is away, my team's converted UID goes in the away byte and g_OtherTeamUID in
            // the home byte; each UID passes through Utility.GetTeamUID and is cast to a byte.
            byte HomeTeamUID = 0, AwayTBype = 0;
            if (GlobalData.g_bMyHomeGround == true)
            {
                HomeTeamUID = (byte)Utility.GetTeamUID(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID);
                AwayTBype = (byte)Utility.GetTeamUID(GlobalData.g_OtherTeamUID);
            }
            else
            {
                AwayTBype = (byte)Utility.GetTeamUID(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID);
                HomeTeamUID = (byte)Utility.GetTeamUID(GlobalData.g_OtherTeamUID);
            }

            byte IsMyHomeGroundByte = GlobalData.g_bMyHomeGround == true ? (byte)1 : (byte)0;
            byte RoundNumber = GlobalData.g_bLeagueMode == false ? (byte)0 : LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound;
            byte RoundPlayType = (byte)1;
            if (GlobalData.g_bLeagueMode == false)
                RoundPlayType = (byte)0;

            // The write order defines the message layout: home, away, my-home flag, play type,
            // round, then two int zeros.
            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAME_START);
            NETMANAGER.Write.Serialize(HomeTeamUID);
            NETMANAGER.Write.Serialize(AwayTBype);
            NETMANAGER.Write.Serialize(IsMyHomeGroundByte);
            NETMANAGER.Write.Serialize(RoundPlayType);
            NETMANAGER.Write.Serialize(RoundNumber);      //리그모드에서만 이 값은 유효함

            NETMANAGER.Write.Serialize((int)0);
            NETMANAGER.Write.Serialize((int)0);

            NETMANAGER.Write.SerializeEnd();
        }
        else
        {
            //오늘 경기가 없을 경우 바로 풀 체력으로 회복시킨다. 
            LEVEL_MANAGER.m_GameDataStorage.CalcLeagueTeamPlayerCondition();

            LEVEL_MANAGER.m_GameDataStorage.LeaugueTeamPlayerDataCopy_ToTempFile();
            LEVEL_MANAGER.m_GameDataStorage.LeagueRankDataCopy_ToTempFile();
            LEVEL_MANAGER.m_GameDataStorage.MyTeamPlayerCardRecordCopy_ToTempFile();

            LEVEL_MANAGER.PushScene(GameScene.LeagueMatchResultScene, false);
        }
    }

    /// <summary>
    /// Season auto-simulation runs only in the regular season and does nothing in post-season. It
    /// turns on mission auto play and sets the full-simulation flag before opening the result
    /// scene.
    /// </summary>
    void OnSeasonSimulButton()
    {
        if(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasion == false)
        {
            LEVEL_MANAGER.m_MissionManager.SetAutoPlay(true);
            GlobalData.g_bFullSimul = true;
            LEVEL_MANAGER.PushScene(GameScene.LeagueMatchResultScene, false);
        }
    }

    /// <summary>
    /// Same as the season button, but it sets the monthly simulation flag instead.
    /// </summary>
    void OnMonthSimulButton()
    {
        if(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasion == false)
        {
            LEVEL_MANAGER.m_MissionManager.SetAutoPlay(true);
            GlobalData.g_bMonthSimul = true;
            LEVEL_MANAGER.PushScene(GameScene.LeagueMatchResultScene, false);
        }
    }

    void OnHOFButton()
    {
        LEVEL_MANAGER.PushScene(GameScene.LeagueHallOfFameScene, false);
    }

    void OnScheduleButton()
    {
        LEVEL_MANAGER.PushScene(GameScene.LeagueScheduleScene, false);
    }

    void OnRankButton()
    {
        // The flag and the submenu visibility change together here, which keeps them in step.
        m_ToggleRankSubMenu = !m_ToggleRankSubMenu;
        m_SceneUI.ShowRankSubMenu( m_ToggleRankSubMenu );
    }

    void OnTargetButton()
    {
        LEVEL_MANAGER.PushScene(GameScene.LeagueTargetScene, false);
    }

    void OnRankTableButton()
    {
        LEVEL_MANAGER.PushScene(GameScene.LeagueRankScene, false);
    }

    /// <summary>
    /// Connection and disconnection events are ignored in this scene.
    /// </summary>
    public void OnConnectServer()
    {
    }

    public void OnDisconnectServer()
    {
    }
    /// <summary>
    /// Handles server replies. Only A_GAME_START is acted on; other protocol types pass through the
    /// switch with no effect. A state byte of 0 means the game started and 1 shows the server error
    /// popup; any other value does nothing.
    /// </summary>
    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
        switch (pType)
        {
            case PROTOCAL_TYPE.A_GAME_START:
                {
                    byte GameStartState = NETMANAGER.Read.ReadByte();
                    if (GameStartState == (byte)0)
                    {
                        LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_MatchInfo[1].reset();
                        // Fields are read in message order: match UID, then the two item UIDs.
                        LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_MatchInfo[1].nMatchUID   = NETMANAGER.Read.ReadInt32();

                        
                        int chanpUseItemUID = NETMANAGER.Read.ReadInt32();
                        int insuranceUseItemUID = NETMANAGER.Read.ReadInt32();
                        // A positive item UID means one of that item was used, so one is taken
                        // from inventory; zero or negative means none. The first item's UID is
                        // also stored in match info slot 1 as btMatchInsuranceItem, cast to a
                        // byte.
                        if (chanpUseItemUID > 0)
                        {
                            bool lastUse = false;
                            LEVEL_MANAGER.m_MyItemManager.DecreaseItemData((uint)chanpUseItemUID, 1, out lastUse);

                            LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_MatchInfo[1].btMatchInsuranceItem = (byte)chanpUseItemUID;
                        }                        
                        if(insuranceUseItemUID > 0)
                        {
                            bool lastUse = false;
                            LEVEL_MANAGER.m_MyItemManager.DecreaseItemData((uint)insuranceUseItemUID, 1, out lastUse);
                        }

                        // Snapshots team, rank and card data to temp files, then sets the
                        // simulation type and mission auto play before switching to the result
                        // scene that matches the season type.
                        LEVEL_MANAGER.m_GameDataStorage.LeaugueTeamPlayerDataCopy_ToTempFile();
                        LEVEL_MANAGER.m_GameDataStorage.LeagueRankDataCopy_ToTempFile();
                        LEVEL_MANAGER.m_GameDataStorage.MyTeamPlayerCardRecordCopy_ToTempFile();
                        
                        LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_Type = eGAME_PLAY_TYPE.eGPT_AUTO;
                        GlobalData.GetLevelManager().m_MissionManager.SetAutoPlay(true);

                        if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasion == true)
                            LEVEL_MANAGER.PushScene(GameScene.PostSeasonMatchResultScene, false);
                        else
                        {
                            LEVEL_MANAGER.PushScene(GameScene.LeagueMatchResultScene, false);
                        }
                    }
                    else if (GameStartState == (byte)1)
                    {
                        BCommonStringTBL StringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
                        GameUI.ActiveOKPopup(true, StringTBL.GetString((uint)COMMON_STRING_TBL.SERVERERROR_99), null, string.Empty, 40u);
                    }
                    break;
                }
        }
    }
    /// <summary>
    /// Declared new to hide the base OnGUI; Unity calls it by name each GUI pass, and it hands
    /// drawing to Utility.OnGUI.
    /// </summary>
    private new void OnGUI()
    {
        Utility.OnGUI();
    }
}
