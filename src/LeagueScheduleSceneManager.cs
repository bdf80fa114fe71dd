/*
 * Drives the league schedule screen, either for the current post-season series or for one month of
 * the regular season. On start it registers itself and the level manager in GlobalData and builds
 * the league schedule cache. It then fills a LeagueScheduleSceneUI: in the post-season with team
 * logos, the series game list and a win/loss/draw tally; in the regular season with one month
 * page. The prev/next button handlers move m_dpMonth within [m_startMonth, m_endMonth) and redraw
 * through DisplayMonthSchedule. Selecting a match stores a round index in GlobalData and pushes a
 * match-info scene. OnDisable destroys the cache built in Initialize, and both points add the
 * schedule-entry mission record, with 1 and 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class LeagueScheduleSceneManager : MonoBehaviourExtend
{
    /// <summary>
    /// Created in Initialize before any Set or Add call; every screen update in this class goes
    /// through it.
    /// </summary>
    private LeagueScheduleSceneUI m_SceneUI    = null;
    /// <summary>
    /// Set on the first Initialize call so that later calls return at once and the scene is not
    /// built twice.
    /// </summary>
    bool                          m_bInitialize    = false;    // 초기화 

    /// <summary>
    /// Resolved in Initialize from the scene object named "LevelManager"; the display, button and
    /// OnDisable code all read game data through it.
    /// </summary>
    private s_LevelManager LEVEL_MANAGER;
    /// <summary>
    /// Lower bound for m_dpMonth in OnPrevMonthButton; it keeps its default of 0 here.
    /// </summary>
    private int m_startMonth;
    /// <summary>
    /// Exclusive upper bound for m_dpMonth: the number of 25-round month pages, rounded up in
    /// Initialize.
    /// </summary>
    private int m_endMonth;
    /// <summary>
    /// Month index (0-based) holding the league's current round. m_dpMonth is the page on screen,
    /// and comparing the two selects the current, future or past layout in DisplayMonthSchedule.
    /// </summary>
    private int m_currMonth;
    private int m_dpMonth;
    /// <summary>
    /// Rounds per month page. It is used for the month count, the current month index, the row
    /// range of a page and the conversion of a selected row back to an absolute round.
    /// </summary>
    private int m_monthGame = 25;
    //------------------------------------------------------------------------
    public override int GetClassType() { 
        // Reports this manager's type id from GAMEMANAGER_TYPE.
        return (int)GAMEMANAGER_TYPE.eGMT_LEAGUE_SCHEDULE; 
    }
    //------------------------------------------------------------------------
    void Start()
    {
        // All scene setup happens here, once, through the guarded Initialize.
        Initialize();
    }
    void Initialize()
    {
        if(false == m_bInitialize)
        {
            m_bInitialize = true;
        }
        else
            return;

        GameObject goLevelManager = GameObject.Find("LevelManager");
        if (null != goLevelManager)
            LEVEL_MANAGER = goLevelManager.GetComponent<s_LevelManager>();

        // Registered before the table lookups below, which fetch their tables through
        // GlobalData.GetLevelManager().
        GlobalData.SetLevelManager(LEVEL_MANAGER);
        GlobalData.SetGameManager(this);

        m_SceneUI = new LeagueScheduleSceneUI();
        m_SceneUI.Initialize();

        // The cache must exist before BuildCache. It lives until OnDisable calls
        // DestroyLeagueCacheManager.
        LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.CreateLeagueCacheManager();
        LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.BuildCache(LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_SCHEDULE);

        uint myTeamUID = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;
        BTeamTBL pTeamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
        BTeam pTeam;
        BPlayerTeamTBL pPlayerTeamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;
        BPlayerTeam pPlayerTeam;
        string iconPath = string.Empty;

        // Post-season shows the current series; otherwise the page of the month that holds the
        // current round is shown.
        if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasion)//포스트 시즌인 경우
        {
            // The match list holds every game of the current series, played or not, through
            // DisplaySemiPlayOffSchedule.
            m_SceneUI.SetTitleText(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_seriesType);
            DisplaySemiPlayOffSchedule();
            // Tallies of finished games in the current series, counted from my team's side.
            int myTeamScore = 0;
            int enemyTeamScore = 0;
            int drawScore = 0;

            // 시리즈전 제목에 있는 1, 2, 3, 4번째 팀 로고 변경
            if (pTeamTBL.FindFromTBL(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[0], out pTeam) == false)
            {
                Debug.LogError("BTeamTBL ID not Exist!! ID : " + myTeamUID);
                // A failed lookup logs and leaves Initialize at once. That skips the remaining
                // logos, the series tally, the GlobalUIManager setup and the mission record.
                return;
            }
            if (pPlayerTeamTBL.FindFromTBL(pTeam.m_Team, out pPlayerTeam) == false)
            {
                Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + myTeamUID);
                return;
            }
            // Each logo takes two lookups: rank team UID to BTeam, then BTeam.m_Team to
            // BPlayerTeam, whose m_NewIcon is appended to the material folder path.
            iconPath = "UITexture/Materials/" + pPlayerTeam.m_NewIcon;
            // m_RankTeam[0] to [3] fill logo slots one to four in that order.
            m_SceneUI.Set1stTeamLogo(iconPath);
            if (pTeamTBL.FindFromTBL(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[1], out pTeam) == false)
            {
                Debug.LogError("BTeamTBL ID not Exist!! ID : " + myTeamUID);
                return;
            }
            if (pPlayerTeamTBL.FindFromTBL(pTeam.m_Team, out pPlayerTeam) == false)
            {
                Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + myTeamUID);
                return;
            }
            iconPath = "UITexture/Materials/" + pPlayerTeam.m_NewIcon;
            m_SceneUI.Set2ndTeamLogo(iconPath);
            if (pTeamTBL.FindFromTBL(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[2], out pTeam) == false)
            {
                Debug.LogError("BTeamTBL ID not Exist!! ID : " + myTeamUID);
                return;
            }
            if (pPlayerTeamTBL.FindFromTBL(pTeam.m_Team, out pPlayerTeam) == false)
            {
                Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + myTeamUID);
                return;
            }
            iconPath = "UITexture/Materials/" + pPlayerTeam.m_NewIcon;
            m_SceneUI.Set3ndTeamLogo(iconPath);
            if (pTeamTBL.FindFromTBL(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[3], out pTeam) == false)
            {
                Debug.LogError("BTeamTBL ID not Exist!! ID : " + myTeamUID);
                return;
            }
            if (pPlayerTeamTBL.FindFromTBL(pTeam.m_Team, out pPlayerTeam) == false)
            {
                Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + myTeamUID);
                return;
            }
            iconPath = "UITexture/Materials/" + pPlayerTeam.m_NewIcon;
            m_SceneUI.Set4ndTeamLogo(iconPath);
             
            // 시리즈 결과표
            List<TeamRoundInfo> thisSeries = LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.GetThisSeries();
            for (int i = 0; i < thisSeries.Count; i++)
            {
                if (thisSeries[i].m_result)
                {
                    if (thisSeries[i].m_homeTeam == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID)
                    {
                        if(thisSeries[i].m_homeTeamScore > thisSeries[i].m_awayTeamScore)
                        {
                            myTeamScore++;
                        }
                        else if(thisSeries[i].m_homeTeamScore < thisSeries[i].m_awayTeamScore)
                        {
                            enemyTeamScore++;
                        }
                        else
                        {
                            drawScore++;
                        }
                    }
                    else
                    {
                        if (thisSeries[i].m_homeTeamScore > thisSeries[i].m_awayTeamScore)
                        {
                            enemyTeamScore++;
                        }
                        else if (thisSeries[i].m_homeTeamScore < thisSeries[i].m_awayTeamScore)
                        {
                            myTeamScore++;
                        }
                        else
                        {
                            drawScore++;
                        }
                    }
                }
            }
            // Reads thisSeries[0], so the current series must hold at least one game here.
            switch (thisSeries[0].m_type)
            {
                case SERIES_TYPE.eST_SEMI_PLAYOFF:
                    // In the semi-playoff my tally goes first when my team is rank three
                    // (m_RankTeam[2]); otherwise the enemy's tally goes first. Home and away come
                    // from m_SemiPlayOffInfo[0].
                    if (LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[2] == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID)
                    {
                        m_SceneUI.SetOnSemiPlayOffState(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_SemiPlayOffInfo[0].m_homeTeam, LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_SemiPlayOffInfo[0].m_awayTeam,
                                             myTeamScore, enemyTeamScore, drawScore);
                    }
                    else
                    {
                        m_SceneUI.SetOnSemiPlayOffState(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_SemiPlayOffInfo[0].m_homeTeam, LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_SemiPlayOffInfo[0].m_awayTeam,
                                             enemyTeamScore, myTeamScore, drawScore);
                    }
                    break;
                case SERIES_TYPE.eST_PLAYOFF:
                    // Finds the 1-based rank of the playoff's away team in m_RankTeam[0..3]. For
                    // example, a match at index 2 gives 3. If no entry matches, the value stays 0;
                    // if several match, the last one wins.
                    int myTeamRank = 0;
                    for (int i = 0; i < 4; i++)
                    {
                        if (LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[i] == LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_PlayOffInfo[0].m_awayTeam)
                        {
                            myTeamRank = i + 1;
                        }
                    }
                    // My tally goes first when my team is rank two (m_RankTeam[1]); otherwise the
                    // two tallies swap.
                    if(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[1] == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID)
                    {
                        m_SceneUI.SetOnPlayOffState(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_PlayOffInfo[0].m_homeTeam, LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_PlayOffInfo[0].m_awayTeam,
                                            myTeamRank, myTeamScore, enemyTeamScore, drawScore);
                    }
                    else
                    {
                        m_SceneUI.SetOnPlayOffState(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_PlayOffInfo[0].m_homeTeam, LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_PlayOffInfo[0].m_awayTeam,
                                            myTeamRank, enemyTeamScore, myTeamScore, drawScore);
                    }
                    break;
                case SERIES_TYPE.eST_KOREAN_SERIES:
                    // Same rank search as the playoff case, against the away team of
                    // m_KoreanSeriesInfo[0].
                    int myTeamRank2 = 0;
                    for (int i = 0; i < 4; i++)
                    {
                        if (LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[i] == LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_KoreanSeriesInfo[0].m_awayTeam)
                        {
                            myTeamRank2 = i + 1;
                        }
                    }
                    // My tally goes first when my team is rank one (m_RankTeam[0]).
                    if (LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[0] == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID)
                    {
                        m_SceneUI.SetOnKoreanSeriesState(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_KoreanSeriesInfo[0].m_homeTeam, LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_KoreanSeriesInfo[0].m_awayTeam,
                                            myTeamRank2, myTeamScore, enemyTeamScore, drawScore);
                    }
                    else
                    {
                        m_SceneUI.SetOnKoreanSeriesState(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_KoreanSeriesInfo[0].m_homeTeam, LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_KoreanSeriesInfo[0].m_awayTeam,
                                            myTeamRank2, enemyTeamScore, myTeamScore, drawScore);
                    }
                    break;
            }
        }
        else//정규 시즌
        {
            // Rounds the page count up. 144 matches give 144 / 25 = 5 with remainder 19, so cnt
            // becomes 6. 125 matches give exactly 5.
            int cnt = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueMatchCount / m_monthGame;
            if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueMatchCount % m_monthGame != 0)
                cnt++;
            m_endMonth = cnt;

            // Both the current and the displayed page start at the month of the league round.
            // Round 60 gives 60 / 25 = 2.
            m_currMonth = m_dpMonth = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound / m_monthGame;
            DisplayMonthSchedule();
        }

        // Reached only if no logo lookup returned early; the mission record with value 1 follows
        // it.
        if (GlobalUIManager.Instance != null)
            GlobalUIManager.Instance.SceneChangeSetting();

        // 미션 처리
        LEVEL_MANAGER.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.ENTRY_LEAGUE_SCHEDULE, 1, true);
    }
    //------------------------------------------------------------------------
    void OnDisable()
    {
        // Undoes the cache created in Initialize, and reads LEVEL_MANAGER, so it depends on
        // Initialize having set it.
        LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.DestroyLeagueCacheManager();

        //미션 처리
        LEVEL_MANAGER.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.ENTRY_LEAGUE_SCHEDULE, 0, true);
    }
    //------------------------------------------------------------------------
    void DisplayMonthSchedule()
    {
        // Cleared first so that paging replaces the rows instead of appending to them.
        m_SceneUI.ClearScheduleMatchList();
        TeamRoundInfo pTeamRountInfo = null;
        bool isMatch = false;

        // The shown calendar month is 4 plus the page index, so page 0 shows month 4.
        m_SceneUI.SetMonth(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason, 4 + m_dpMonth);

        int matchCount = 1;
        // Page rows cover rounds [m_dpMonth*25, (m_dpMonth+1)*25), cut off at the league match
        // count. With 144 matches, page 5 runs i = 125..143, which is 19 rows.
        for (int i = m_dpMonth * m_monthGame; i < (m_dpMonth + 1) * m_monthGame; i++)
        {
            if(i >= LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueMatchCount)
            {
                break;
            }
            isMatch = false;
            // Scans the four games of round i and adds each one with my team on either side, using
            // the absolute round i as the row index. A round without such a game gets a not-match
            // row, built from m_result of the last game scanned (j = 3).
            for (int j = 0; j < 4; j++)
            {
                pTeamRountInfo = LEVEL_MANAGER.m_GameDataStorage.m_RoundInfo[i].m_TeamRoundInfo[j];
                if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == pTeamRountInfo.m_homeTeam || LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == pTeamRountInfo.m_awayTeam)
                {
                    m_SceneUI.AddScheduleMatch(i,pTeamRountInfo.m_round, pTeamRountInfo.m_result, pTeamRountInfo.m_homeTeam, pTeamRountInfo.m_awayTeam,
                        pTeamRountInfo.m_homeTeamScore, pTeamRountInfo.m_awayTeamScore);
                    matchCount++;
                    isMatch = true;
                }
            }
            if(isMatch == false)
            {
                m_SceneUI.AddScheduleNotMatch(i, pTeamRountInfo.m_result);
            }
        }
        // There are three layouts. The current month shows the GP rank button and the monthly
        // player. A future month hides all three groups. A past month shows the monthly player
        // without the rank button.
        if (m_currMonth == m_dpMonth)
        {
            m_SceneUI.ShowGPRankButtonGroup(true);
            m_SceneUI.ShowPlayerNameGroup(true);
            m_SceneUI.ShowPlayerTeamGroup(true);

            // The page index is cast straight to LEAGUE_MONTH, so page 0 maps to that enum's zero
            // value.
            MonthlyPlayer monthlyPlayer = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetMonthlyPlayer((LEAGUE_MONTH)m_dpMonth);
            // Card id 0 means no monthly player, and the current-month layout then hides all three
            // groups again.
            if (monthlyPlayer.m_cardID != 0)
            {
                BPlayerCardBaseInfo pCardBaseInfo = new BPlayerCardBaseInfo();
                pCardBaseInfo.initialize(monthlyPlayer.m_cardID);
                m_SceneUI.SetPlayerNameStarText(pCardBaseInfo.GetGrade().ToString());
                m_SceneUI.SetPlayerNameYearText(pCardBaseInfo.GetYear().ToString());
                m_SceneUI.SetPlayerNameNameText(pCardBaseInfo.GetName());
                m_SceneUI.SetPlayerNameGPText(monthlyPlayer.m_gp + "GP");

                BTeamTBL pTeamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
                BTeam pTeam;
                if (pTeamTBL.FindFromTBL(monthlyPlayer.m_teamUID, out pTeam) == false)
                {
                    Debug.LogError("BTeamTBL ID not Exist!! ID : " + monthlyPlayer.m_teamUID);
                    // Leaves DisplayMonthSchedule, so the rank title below is not set for this
                    // page.
                    return;
                }
                m_SceneUI.SetPlayerTeamText(pTeam.m_Name);

                BPlayerTeamTBL pPlayerTeamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;
                BPlayerTeam pPlayerTeam;
                if (pPlayerTeamTBL.FindFromTBL(pTeam.m_Team, out pPlayerTeam) == false)
                {
                    Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + pTeam.m_Team);
                    return;
                }
                string iconPath = "UITexture/Materials/" + pPlayerTeam.m_NewIcon;
                m_SceneUI.SetPlayerTeamLogo(iconPath);
            }
            else
            {
                m_SceneUI.ShowGPRankButtonGroup(false);
                m_SceneUI.ShowPlayerNameGroup(false);
                m_SceneUI.ShowPlayerTeamGroup(false);
            }
            // The rank title is set only in the regular season; current and past months use
            // different common string ids.
            if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasion == false)
            {
                BCommonStringTBL pCommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
                m_SceneUI.SetRankTitleText(pCommonStringTBL.GetString(220461));
            }
        }
        else if (m_currMonth < m_dpMonth)
        {
            m_SceneUI.ShowGPRankButtonGroup(false);
            m_SceneUI.ShowPlayerNameGroup(false);
            m_SceneUI.ShowPlayerTeamGroup(false);
        }
        else
        {
            m_SceneUI.ShowGPRankButtonGroup(false);
            m_SceneUI.ShowPlayerNameGroup(true);
            m_SceneUI.ShowPlayerTeamGroup(true);

            MonthlyPlayer monthlyPlayer = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetMonthlyPlayer((LEAGUE_MONTH)m_dpMonth);
            // In a past month with card id 0 the player groups stay shown, and their texts are not
            // set by this call.
            if (monthlyPlayer.m_cardID != 0)
            {
                BPlayerCardBaseInfo pCardBaseInfo = new BPlayerCardBaseInfo();
                pCardBaseInfo.initialize(monthlyPlayer.m_cardID);
                m_SceneUI.SetPlayerNameStarText(pCardBaseInfo.GetGrade().ToString());
                m_SceneUI.SetPlayerNameYearText(pCardBaseInfo.GetYear().ToString());
                m_SceneUI.SetPlayerNameNameText(pCardBaseInfo.GetName());
                m_SceneUI.SetPlayerNameGPText(monthlyPlayer.m_gp + "GP");

                BTeamTBL pTeamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
                BTeam pTeam;
                if (pTeamTBL.FindFromTBL(monthlyPlayer.m_teamUID, out pTeam) == false)
                {
                    Debug.LogError("BTeamTBL ID not Exist!! ID : " + monthlyPlayer.m_teamUID);
                    return;
                }
                m_SceneUI.SetPlayerTeamText(pTeam.m_Name);

                BPlayerTeamTBL pPlayerTeamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;
                BPlayerTeam pPlayerTeam;
                if (pPlayerTeamTBL.FindFromTBL(pTeam.m_Team, out pPlayerTeam) == false)
                {
                    Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + pTeam.m_Team);
                    return;
                }
                string iconPath = "UITexture/Materials/" + pPlayerTeam.m_NewIcon;
                m_SceneUI.SetPlayerTeamLogo(iconPath);
            }
            if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasion == false)
            {
                BCommonStringTBL pCommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
                m_SceneUI.SetRankTitleText(pCommonStringTBL.GetString(220462));
            }
        }
    }
    //------------------------------------------------------------------------
    void DisplaySemiPlayOffSchedule()
    {
        // Rows use the game's position in the current series as their index, unlike the absolute
        // round index used by DisplayMonthSchedule.
        m_SceneUI.ClearScheduleMatchList();
        List<TeamRoundInfo> thisSeries = LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.GetThisSeries();
        for (int i = 0; i < thisSeries.Count; i++)
        {
            m_SceneUI.AddScheduleMatch(i, thisSeries[i].m_round, thisSeries[i].m_result, thisSeries[i].m_homeTeam, thisSeries[i].m_awayTeam, thisSeries[i].m_homeTeamScore, thisSeries[i].m_awayTeamScore);
        }
    }
    /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
    // Join Stick Callback
    /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
    public override void RJoystickOnPress( RJoyStick stick ){}
    /// <summary>
    /// Joystick, UI event, report and motion overrides are left empty; this scene reacts to none of
    /// them.
    /// </summary>
    public override void RJoyStickOnRelease( RJoyStick stick ){}
    public override void RJoyStickOnChange( RJoyStick stick ){}
    //------------------------------------------------------------------------	
    public override void OnUIEvent( GameObject go, POINTER_INFO pInfo ){}
    /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////	
    // Animation Module
    /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////	
    public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go) {}
    //------------------------------------------------------------------------
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion) { }
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion) { }
    /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
    // Button Click
    /////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
    private void OnPrevMonthButton()
    {
        // Stepping below m_startMonth puts the index back and returns without redrawing. For
        // example, at page 0 the index goes to -1, then back to 0.
        m_dpMonth--;
        if (m_dpMonth < m_startMonth)
        {
            m_dpMonth = m_startMonth;
            return;
        }
        DisplayMonthSchedule();
    }
    private void OnNextMonthButton()
    {
        // Stepping to m_endMonth or beyond clamps to the last page without redrawing. With 6
        // pages, page 5 goes to 6, then back to 5.
        m_dpMonth++;
        if (m_dpMonth >= m_endMonth)
        {
            m_dpMonth = m_endMonth - 1;
            return;
        }
        DisplayMonthSchedule();
    }
    private void OnSelectMatch()
    {
        // In the regular season the UI value is offset by the page start. A value of 3 on page 2
        // stores 3 + 2*25 = 53. In the post-season the value is stored unchanged.
        int round = m_SceneUI.GetSelectMatch();
        if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasion)
        {
            GlobalData.g_matchInfoRount = round;
            LEVEL_MANAGER.PushScene(GameScene.PostSeasonMatchInfoScene, false);
        }
        else
        {
            GlobalData.g_matchInfoRount = round + m_dpMonth * m_monthGame;
            LEVEL_MANAGER.PushScene(GameScene.LeagueMatchInfoScene, false);
        }
    }
    //------------------------------------------------------------------------
    private void OnGPRankButton()
    {
        // Opens the GP rank scene, whose button DisplayMonthSchedule shows only on the current
        // month.
        LEVEL_MANAGER.PushScene(GameScene.LeagueGongPointRankScene, false);
    }
    //------------------------------------------------------------------------
    void OnGUI()
    {
        // Forwards each IMGUI pass to Utility.OnGUI.
        Utility.OnGUI();
    }
}
