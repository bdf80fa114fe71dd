/*
 * Drives the opponent-selection and match-preview screen. It looks up its widgets by scene name
 * and fills two sets of rating bars, emblems, pitcher, rank, record and deck texts. In normal play
 * it also lets the player pick an opponent from a scrolling list. Initialize must run first, since
 * AttachUI builds the team slot array and caches the widgets the other methods use; SetTeamList
 * then fills the list and the button array that SetMyTeam reads. Each frame Update watches the
 * list's snapped item and, on a change, turns its slot into a team UID through the selected Level
 * radio button and refreshes the ratings. Global flags for league mode, network battle mode and
 * home ground decide which widget set is written and which team rate each side shows.
 */
using UnityEngine;


public class OtherTeamSelectSceneUI : SceneUI
{
    /// <summary>
    /// Parent groups for normal play and for league or network play; AttachUI hides whichever one
    /// the current mode does not use.
    /// </summary>
    GameObject m_NormalPlayGroup;
    GameObject m_LeaguePlayGroup;
    GameObject m_SelectTeam;

    /// <summary>
    /// Normal-layout bars that SetAwayTeamProgress fills through the SetMy setters; each gets a
    /// rate divided by 100, so a rate of 80 shows as 0.8.
    /// </summary>
    GameObject m_MyBattingProgress;
    GameObject m_MyFieldingProgress;
    GameObject m_MyPitchingProgress;
    GameObject m_MyRunningProgress;

    /// <summary>
    /// Normal-layout total score text, grade icon and grade bar for the same side.
    /// </summary>
    GameObject m_MyTotalValue;
    GameObject m_MyTotalIcon;
    GameObject m_MyTotalProgress;

    /// <summary>
    /// Normal-layout bars for the other side, filled by SetHomeTeamProgress through the SetOther
    /// setters.
    /// </summary>
    GameObject m_OtherBattingProgress;
    GameObject m_OtherFieldingProgress;
    GameObject m_OtherPitchingProgress;
    GameObject m_OtherRunningProgress;

    GameObject m_OtherTotalValue;
    GameObject m_OtherTotalIcon;
    GameObject m_OtherTotalProgress;

    /// <summary>
    /// The away emblem is used by every mode: its size is copied onto each logo in the opponent
    /// list, and both match info methods set its material.
    /// </summary>
    GameObject m_AwayTeamLogo;
    GameObject m_HomeTeamLogo;

    /// <summary>
    /// Home emblem for the league layout, which network battle mode also uses; the normal layout's
    /// home emblem is m_HomeTeamLogo, set by SetMyTeam.
    /// </summary>
    GameObject m_LeagueHomeTeamLogo;

    /// <summary>
    /// League-layout counterparts of the normal bars and totals, also written in network battle
    /// mode.
    /// </summary>
    GameObject m_LeagueMyBattingProgress;
    GameObject m_LeagueMyFieldingProgress;
    GameObject m_LeagueMyPitchingProgress;
    GameObject m_LeagueMyRunningProgress;

    GameObject m_LeagueMyTotalValue;
    GameObject m_LeagueMyTotalIcon;
    GameObject m_LeagueMyTotalProgress;

    GameObject m_LeagueOtherBattingProgress;
    GameObject m_LeagueOtherFieldingProgress;
    GameObject m_LeagueOtherPitchingProgress;
    GameObject m_LeagueOtherRunningProgress;

    GameObject m_LeagueOtherTotalValue;
    GameObject m_LeagueOtherTotalIcon;
    GameObject m_LeagueOtherTotalProgress;

	GameObject m_MatchInfoGroup;

    /// <summary>
    /// Scrolling list of opponent items; Update reads its snapped item to drive selection.
    /// </summary>
    GameObject m_OtherTeamList;
    /// <summary>
    /// One entry per slot of m_teamButtonList, created by SetTeamList with the exercise-group UID
    /// and the logo material.
    /// </summary>
    ButtonInfo[] m_ButtonList;
    /// <summary>
    /// Replaced in AttachUI by a ten-entry slot order; the loops in this class assume exactly ten
    /// slots, and list items carry their slot index into this array as OrigIndex.
    /// </summary>
    KBO_TEAM[] m_teamButtonList = new KBO_TEAM[10];
    /// <summary>
    /// Value texts beside the rank, record and pitcher titles; SetMatchInfo writes what the titles
    /// name, while network battle mode reuses them for team name, rank and game totals.
    /// </summary>
    GameObject m_HomeTeamPitcher;
    GameObject m_AwayTeamPitcher;
    GameObject m_HomeTeamRank;
    GameObject m_AwayTeamRank;
    GameObject m_HomeTeamRecord;
    GameObject m_AwayTeamRecord;

    /// <summary>
    /// Title texts whose strings AttachUI sets according to the mode.
    /// </summary>
    GameObject m_HomeRankTitle;
    GameObject m_HomeRecordTitle;
    GameObject m_HomePitcherTitle;
    GameObject m_HomeTeamDeckTitle;
    GameObject m_HomeTeamDeckValue;

    GameObject m_AwayRankTitle;
    GameObject m_AwayRecordTitle;
    GameObject m_AwayPitcherTitle;
    GameObject m_AwayTeamDeckTitle;
    GameObject m_AwayTeamDeckValue;

    bool m_bButtonResizing;
    /// <summary>
    /// Slot of the last snapped list item; it starts at -1 so that the first snap always differs
    /// and triggers a selection.
    /// </summary>
    public int m_SeletTeamIndex = -1;
    /// <summary>
    /// UID of the chosen opponent, built from the selected level group and the team in the chosen
    /// slot.
    /// </summary>
    public uint m_SelectTeamUID;

    /// <summary>
    /// Markers hidden in AttachUI and shown or hidden later by SetActvieMyTeamAway and
    /// SetActvieMyTeamHome.
    /// </summary>
    GameObject m_MyTeamAway;
    GameObject m_MyTeamHome;

    /// <summary>
    /// Deck title and current deck name for the normal layout.
    /// </summary>
    GameObject m_NormalMyTeamDeckTitle;
    GameObject m_NormalMyTeamDeckName;

    public override int GetClassType() { return 5; }

    void Start() 
    {                
    }    

    /// <summary>
    /// Caches all widgets, sets the shared deck titles and the player's applied deck name, writes
    /// mode-specific titles, then hides the group the mode does not need. Every GameObject.Find
    /// runs before any SetActive(false), because Find only returns active objects; moving a lookup
    /// after a hide would leave that field null.
    /// </summary>
    private void AttachUI()
    {
        // Slot order for the opponent list; SetTeamList skips any slot whose UID comes out as
        // zero.
        m_teamButtonList = new KBO_TEAM[]{ KBO_TEAM.eKT_SAMSUNG,
                                            KBO_TEAM.eKT_SK,
                                            KBO_TEAM.eKT_LOTTE,
                                            KBO_TEAM.eKT_DOOSAN,
                                            KBO_TEAM.eKT_NC,
                                            KBO_TEAM.eKT_LG,
                                            KBO_TEAM.eKT_KIA,
                                            KBO_TEAM.eKT_HANHWA,
                                            KBO_TEAM.eKT_NEXEN,
                                            KBO_TEAM.eKT_NONE};
        // Entries stay null until SetTeamList creates them.
        m_ButtonList = new ButtonInfo[10];

		m_NormalPlayGroup = GameObject.Find ("NormalPlayGroup");
		m_MyBattingProgress = GameObject.Find("NBattingProgress");
        m_MyFieldingProgress = GameObject.Find("NFieldingProgress");
        m_MyPitchingProgress = GameObject.Find("NPitchingProgress");
        m_MyRunningProgress = GameObject.Find("NRunningProgress");
        m_MyTotalValue = GameObject.Find("NTeamRateIconValue");
        m_MyTotalIcon = GameObject.Find("NTeamRateIcon");
        m_MyTotalProgress = GameObject.Find("NTeamRateProgress");

        m_OtherBattingProgress = GameObject.Find("NOtherBattingProgress");
        m_OtherFieldingProgress = GameObject.Find("NOtherFieldingProgress");
        m_OtherPitchingProgress = GameObject.Find("NOtherPitchingProgress");
        m_OtherRunningProgress = GameObject.Find("NOtherRunningProgress");
        m_OtherTotalValue = GameObject.Find("NOtherTeamRateIconValue");
        m_OtherTotalIcon = GameObject.Find("NOtherTeamRateIcon");
        m_OtherTotalProgress = GameObject.Find("NOtherTeamRateProgress");

        m_HomeTeamLogo = GameObject.Find("NormalHomeTeamEmblem");
        m_OtherTeamList = GameObject.Find("OtherTeamList");

		m_LeaguePlayGroup = GameObject.Find ("LeaguePlayGroup");

        m_LeagueHomeTeamLogo = GameObject.Find("HomeTeamEmblem");

		m_AwayTeamLogo = GameObject.Find("AwayTeamEmblem");

        m_LeagueMyBattingProgress = GameObject.Find("LBattingProgress");
        m_LeagueMyFieldingProgress = GameObject.Find("LFieldingProgress");
        m_LeagueMyPitchingProgress = GameObject.Find("LPitchingProgress");
        m_LeagueMyRunningProgress = GameObject.Find("LRunningProgress");
        m_LeagueMyTotalValue = GameObject.Find("LTeamRateIconValue");
        m_LeagueMyTotalIcon = GameObject.Find("LTeamRateIcon");
        m_LeagueMyTotalProgress = GameObject.Find("LTeamRateProgress");

        m_LeagueOtherBattingProgress = GameObject.Find("LOtherBattingProgress");
        m_LeagueOtherFieldingProgress = GameObject.Find("LOtherFieldingProgress");
        m_LeagueOtherPitchingProgress = GameObject.Find("LOtherPitchingProgress");
        m_LeagueOtherRunningProgress = GameObject.Find("LOtherRunningProgress");
        m_LeagueOtherTotalValue = GameObject.Find("LOtherTeamRateIconValue");
        m_LeagueOtherTotalIcon = GameObject.Find("LOtherTeamRateIcon");
        m_LeagueOtherTotalProgress = GameObject.Find("LOtherTeamRateProgress");

        m_MatchInfoGroup = GameObject.Find("TeamMatchInfoGroup");
        m_HomeTeamPitcher = GameObject.Find("HomePitcherValue");
        m_AwayTeamPitcher = GameObject.Find("AwayPitcherValue");
        m_HomeTeamRank = GameObject.Find("HomeRankValue");
        m_AwayTeamRank = GameObject.Find("AwayRankValue");
        m_HomeTeamRecord = GameObject.Find("HomeRecordValue");
        m_AwayTeamRecord = GameObject.Find("AwayRecordValue");

        m_HomeRankTitle = GameObject.Find("HomeRankTitle");
        m_HomeRecordTitle = GameObject.Find("HomeRecordTitle");
        m_HomePitcherTitle = GameObject.Find("HomePitcherTitle");
        m_HomeTeamDeckTitle = GameObject.Find("HomeTeamDeckTitle");
        m_HomeTeamDeckValue = GameObject.Find("HomeTeamDeckValue");

        m_AwayRankTitle = GameObject.Find("AwayRankTitle");
        m_AwayRecordTitle = GameObject.Find("AwayRecordTitle");
        m_AwayPitcherTitle = GameObject.Find("AwayPitcherTitle");
        m_AwayTeamDeckTitle = GameObject.Find("AwayTeamDeckTitle");
        m_AwayTeamDeckValue = GameObject.Find("AwayTeamDeckValue");

        m_MyTeamAway = GameObject.Find("MyTeamAway");
        m_MyTeamHome = GameObject.Find("MyTeamHome");

        m_NormalMyTeamDeckTitle = GameObject.Find("NormalMyTeamDeckTitle");
        m_NormalMyTeamDeckName = GameObject.Find("NormalMyTeamDeckName");

        // Both markers are found first and then hidden; the cached references let the SetActvie
        // methods show them again later.
        m_MyTeamAway.SetActive(false);
        m_MyTeamHome.SetActive(false);

        // The same common string serves as the deck title on all three layouts.
        BCommonStringTBL CommonStringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
        m_HomeTeamDeckTitle.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220928);
        m_AwayTeamDeckTitle.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220928);
        m_NormalMyTeamDeckTitle.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220928);

        // A deck id of zero shows a fixed common string; any other id is looked up in the deck
        // table for its name.
        int baseid = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();
        if (baseid == 0)
        {
            m_NormalMyTeamDeckName.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220941);
        }
        else
        {
            BTeamDeckTBL deckTBL = (BTeamDeckTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL);
            BTeamDeckData teamDeckData = deckTBL.GetTeamDeckData(baseid);
            m_NormalMyTeamDeckName.GetComponent<SpriteText>().Text = teamDeckData.DeckName;
        }

        
        // League mode is checked before network battle mode, so if both flags are set the league
        // titles win; either way the normal group is hidden and the league layout stays.
        if(GlobalData.g_bLeagueMode == true)
        {
            m_NormalPlayGroup.SetActive(false);

            m_HomeRankTitle.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220166);
            m_HomeRecordTitle.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220167);
            m_HomePitcherTitle.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220260);

            m_AwayRankTitle.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220166);
            m_AwayRecordTitle.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220167);
            m_AwayPitcherTitle.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220260);
        }
        else if(GlobalData.g_bNetworkBattleMode == true)
        {
            m_NormalPlayGroup.SetActive(false);

            // These titles fit the data SetNetworkBattleModeMatchInfo puts in the rank, record and
            // pitcher values; the rank title joins two common strings with a space.
            m_HomeRankTitle.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220110) + " " + CommonStringTBL.GetString(220109);
            m_HomeRecordTitle.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220850);
            m_HomePitcherTitle.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220851);

            m_AwayRankTitle.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220110) + " " + CommonStringTBL.GetString(220109);
            m_AwayRecordTitle.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220850);
            m_AwayPitcherTitle.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220851);
        }
        else
        {
            // Normal play: the first level radio button is switched on so that GetSelectLevel has
            // a selection before the player touches the buttons.
            m_LeaguePlayGroup.SetActive(false);
            GameObject GoLevel1 = GameObject.Find("Level1");
            GoLevel1.GetComponent<UIRadioBtn>().Value = true;
        }
    }

    /// <summary>
    /// Loads the UI adjustment data before AttachUI looks up the widgets, and always reports
    /// success.
    /// </summary>
    public override bool Initialize(MonoBehaviourExtend manager, ClassObject obj = null)
    {
        UIAdjustTool uiAdjust = new UIAdjustTool();
        uiAdjust.LoadUIInfo();
        AttachUI();
        return true;
    }
    /// <summary>
    /// Puts the player's team emblem on the normal-layout home logo by comparing the stored team
    /// UID with each slot's player-base UID and reusing that slot's logo material. It reads
    /// m_ButtonList, so SetTeamList must have run first; with no match the logo keeps its material,
    /// and an unknown team UID only logs an error.
    /// </summary>
    public void SetMyTeam()
    {
        uint myTeamID = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;

        BTeamTBL teamTBL = (BTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL);
        BTeam team = null;
        if (teamTBL.FindFromTBL(myTeamID, out team) == false)
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + myTeamID);
            return;
        }

        for (int index = 0; index < 10; ++index)
        {
            // Slots are compared in the player-base group here, while SetTeamList stored
            // exercise-group UIDs; the shared slot index links the two.
            uint teamID = Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, m_teamButtonList[index]);
            if (myTeamID == teamID)
            {
                m_HomeTeamLogo.GetComponent<UIButton>().SetMaterial(m_ButtonList[index].m_LogoMaterial);
            }       
        }
    }
    /// <summary>
    /// Turns a list slot into a team UID using the group chosen by the level radio buttons, stores
    /// it, and shows that team's ratings on the my-side bars. For example, slot 0 with Level3 on
    /// gives the UID of the slot 0 team in (TEAM_GROUP)3.
    /// </summary>
    public void SetTeamSelect(int selectTeam)
    {
        m_SelectTeamUID = Utility.GetTeamUID(GetSelectLevel(), m_teamButtonList[selectTeam]);
        SetAwayTeamProgress(m_SelectTeamUID);
    }

    /// <summary>
    /// Fills the my-side bars and total with a team rate. The source is chosen in order: in network
    /// battle mode, the player's rate when playing away and the other player's rate otherwise,
    /// whatever teamUID is; else the player's rate if teamUID is the player's team; else the league
    /// rate in league mode; else a rate computed on the spot. An unknown teamUID logs an error and
    /// leaves the widgets unchanged.
    /// </summary>
    public void SetAwayTeamProgress(uint teamUID)
    {
        BTeamTBL teamTBL = (BTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL);
        BTeam team = null;
        if (teamTBL.FindFromTBL(teamUID, out team) == false)
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + teamUID);
            return;
        }

        TeamRate rate = null; 


        if (GlobalData.g_bNetworkBattleMode)
        {
            if (GlobalData.g_bMyHomeGround == false)
            {
                rate = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate;
            }
            else
            {
                rate = GlobalData.GetLevelManager().m_GameDataStorage.m_NetworkOtherTeamRate;
            }
        }
        else if (GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == teamUID)
        {
            rate= GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate;
        }
        else if(GlobalData.g_bLeagueMode == true)
        {
            rate= GlobalData.GetLevelManager().m_GameDataStorage.GetLeagueTeamRate(teamUID);
        }
        else
        {
            // A new TeamRate is filled by Utility.CalcTeamRate on each call, so each new selection
            // recomputes it.
            rate = new TeamRate();
            Utility.CalcTeamRate(teamUID, rate);
        }

        // Each rate is divided by 100 for its bar, so a batting rate of 65 sets 0.65.
        SetMyBattingProgress(rate.m_Batting / 100f);
        SetMyFieldingProgress(rate.m_Fielding / 100f);
        SetMyRunningProgress(rate.m_Running / 100f);
        SetMyPitchingProgress(rate.m_Pitching / 100f);

        // The average is cast to int, dropping any fraction; that whole number picks the icon path
        // and the grade and is shown as text.
        int totalAVG = (int)rate.GetAvg();
        string icon = Utility.GetTeamRateIcon(totalAVG);

        // League and network modes share the league widgets; normal play uses the normal ones.
        if (GlobalData.g_bLeagueMode || GlobalData.g_bNetworkBattleMode)
        {
            m_LeagueMyTotalIcon.GetComponent<UIButton>().SetTexture(Resources.Load(icon) as Texture2D);
            m_LeagueMyTotalProgress.GetComponent<UIProgressBar>().Value = Utility.GetTeamRateGrade(totalAVG);
            m_LeagueMyTotalValue.GetComponent<SpriteText>().Text = totalAVG.ToString();
        }
        else
        {
            m_MyTotalIcon.GetComponent<UIButton>().SetTexture(Resources.Load(icon) as Texture2D);
            m_MyTotalProgress.GetComponent<UIProgressBar>().Value = Utility.GetTeamRateGrade(totalAVG);
            m_MyTotalValue.GetComponent<SpriteText>().Text = totalAVG.ToString();
        }
    }

    /// <summary>
    /// Mirror of SetAwayTeamProgress for the other-side bars and total. In network battle mode it
    /// shows the player's rate when at home and the other player's rate otherwise. Outside network
    /// mode its last fallback is the stored exercise rate for teamUID rather than a freshly
    /// computed one.
    /// </summary>
    public void SetHomeTeamProgress(uint teamUID)
    {
        BTeamTBL teamTBL = (BTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL);
        BTeam team = null;
        if (teamTBL.FindFromTBL(teamUID, out team) == false)
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + teamUID);
            return;
        }

        TeamRate rate = null;


        if (GlobalData.g_bNetworkBattleMode)
        {
            if (GlobalData.g_bMyHomeGround == true)
            {
                rate = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate;
            }
            else
            {
                rate = GlobalData.GetLevelManager().m_GameDataStorage.m_NetworkOtherTeamRate;
            }
        }
        else if (GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == teamUID)
        {
            rate = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate;
        }
        else if (GlobalData.g_bLeagueMode == true)
        {
            rate = GlobalData.GetLevelManager().m_GameDataStorage.GetLeagueTeamRate(teamUID);
        }
        else
        {
            rate = GlobalData.GetLevelManager().m_GameDataStorage.GetExerciseTeamRate(teamUID);
        }

        SetOtherBattingProgress(rate.m_Batting / 100f);
        SetOtherFieldingProgress(rate.m_Fielding / 100f);
        SetOtherRunningProgress(rate.m_Running / 100f);
        SetOtherPitchingProgress(rate.m_Pitching / 100f);

        int totalAVG = (int)rate.GetAvg();
        string icon = Utility.GetTeamRateIcon(totalAVG);

        if (GlobalData.g_bLeagueMode  || GlobalData.g_bNetworkBattleMode)
        {
            m_LeagueOtherTotalIcon.GetComponent<UIButton>().SetTexture(Resources.Load(icon) as Texture2D);
            m_LeagueOtherTotalProgress.GetComponent<UIProgressBar>().Value = Utility.GetTeamRateGrade(totalAVG);
            m_LeagueOtherTotalValue.GetComponent<SpriteText>().Text = totalAVG.ToString();
        }
        else
        {
            m_OtherTotalIcon.GetComponent<UIButton>().SetTexture(Resources.Load(icon) as Texture2D);
            m_OtherTotalProgress.GetComponent<UIProgressBar>().Value = Utility.GetTeamRateGrade(totalAVG);
            m_OtherTotalValue.GetComponent<SpriteText>().Text = totalAVG.ToString();
        }
    }
    /// <summary>
    /// Each of the eight bar setters writes one bar, picking the league widget in league or network
    /// battle mode and the normal widget otherwise; the value is passed through unchanged.
    /// </summary>
    public void SetMyBattingProgress(float fValue)
    {
        if(GlobalData.g_bLeagueMode || GlobalData.g_bNetworkBattleMode)        
        {
            m_LeagueMyBattingProgress.GetComponent<UIProgressBar>().Value = fValue;
        }
        else
        {
            m_MyBattingProgress.GetComponent<UIProgressBar>().Value = fValue;
        }
    }

    public void SetMyFieldingProgress(float fValue)
    {
        if (GlobalData.g_bLeagueMode || GlobalData.g_bNetworkBattleMode)
        {
            m_LeagueMyFieldingProgress.GetComponent<UIProgressBar>().Value = fValue;
        }
        else
        {
            m_MyFieldingProgress.GetComponent<UIProgressBar>().Value = fValue;
        }
    }

    public void SetMyRunningProgress(float fValue)
    {
        if (GlobalData.g_bLeagueMode || GlobalData.g_bNetworkBattleMode)
        {
            m_LeagueMyRunningProgress.GetComponent<UIProgressBar>().Value = fValue;
        }
        else
        {
            m_MyRunningProgress.GetComponent<UIProgressBar>().Value = fValue;
        }
    }

    public void SetMyPitchingProgress(float fValue)
    {
        if (GlobalData.g_bLeagueMode || GlobalData.g_bNetworkBattleMode)
        {
            m_LeagueMyPitchingProgress.GetComponent<UIProgressBar>().Value = fValue;
        }
        else
        {
            m_MyPitchingProgress.GetComponent<UIProgressBar>().Value = fValue;
        }
    }

    /// <summary>
    /// The Other setters are fed by SetHomeTeamProgress, the My setters by SetAwayTeamProgress.
    /// </summary>
    public void SetOtherBattingProgress(float fValue)
    {
        if (GlobalData.g_bLeagueMode || GlobalData.g_bNetworkBattleMode)
        {
            m_LeagueOtherBattingProgress.GetComponent<UIProgressBar>().Value = fValue;
        }
        else
        {
            m_OtherBattingProgress.GetComponent<UIProgressBar>().Value = fValue;
        }
    }
    public void SetOtherFieldingProgress(float fValue)
    {
        if (GlobalData.g_bLeagueMode || GlobalData.g_bNetworkBattleMode)
        {
            m_LeagueOtherFieldingProgress.GetComponent<UIProgressBar>().Value = fValue;
        }
        else
        {
            m_OtherFieldingProgress.GetComponent<UIProgressBar>().Value = fValue;
        }
    }
    public void SetOtherRunningProgress(float fValue)
    {
        if (GlobalData.g_bLeagueMode || GlobalData.g_bNetworkBattleMode)
        {
            m_LeagueOtherRunningProgress.GetComponent<UIProgressBar>().Value = fValue;
        }
        else
        {
            m_OtherRunningProgress.GetComponent<UIProgressBar>().Value = fValue;
        }
    }

    public void SetOtherPitchingProgress(float fValue)
    {
        if (GlobalData.g_bLeagueMode || GlobalData.g_bNetworkBattleMode)
        {
            m_LeagueOtherPitchingProgress.GetComponent<UIProgressBar>().Value = fValue;
        }
        else
        {
            m_OtherPitchingProgress.GetComponent<UIProgressBar>().Value = fValue;
        }
    }

    public override void Destroy()
    {
    }

    /// <summary>
    /// This screen handles no base-class controls, functions or events: the lookup returns null and
    /// both handlers return true without doing anything.
    /// </summary>
    public override AutoSpriteControlBase GetControl(eGAME_UI eUI)
    {
        return null;
    }

    public override bool ProcessFunction(eGAME_UI_FUNCTION eUIFunction, GameObject go1, GameObject go2)
    {
        return true;
    }

    public override bool ProcessEvent(eGAME_UI_EVENT eUIEvent, AutoSpriteControlBase control, ref POINTER_INFO ptr)
    {
        return true;
    }

    /// <summary>
    /// Polls the opponent list each frame and does nothing until an item is snapped. OrigIndex is
    /// the slot index set in SetTeamList, so a change maps straight back to m_teamButtonList. For
    /// example, snapping the item built from slot 4 sets the index to 4 and reloads the ratings
    /// once, not every frame.
    /// </summary>
    public override void Update()
    {
        if (m_OtherTeamList.GetComponent<UIScrollList>().SnappedItem == null)
            return;

        if (m_OtherTeamList.GetComponent<UIScrollList>().SnappedItem.OrigIndex != m_SeletTeamIndex)
        {
            m_SeletTeamIndex = m_OtherTeamList.GetComponent<UIScrollList>().SnappedItem.OrigIndex;
            SetTeamSelect(m_SeletTeamIndex);
        }
    }

    /// <summary>
    /// Builds one list item per slot whose exercise-group UID is not zero. For each, it
    /// instantiates the item prefab, finds the team's icon through the team and player team tables,
    /// loads the material, sizes the item's button to the away emblem and adds the item to the
    /// list. The material is also kept in m_ButtonList for SetMyTeam. A failed table lookup logs an
    /// error and returns, so later slots stay null and get no item.
    /// </summary>
    public void SetTeamList()
    {
        BTeamTBL teamTBL = (BTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL);
        BPlayerTeamTBL playerTeamTBL = (BPlayerTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL);
        BTeam team = null;
        BPlayerTeam playerTeam = null;

        for (int index = 0; index < 10; ++index)
        {
            m_ButtonList[index] = new ButtonInfo();
            m_ButtonList[index].m_teamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_EXERCISE, m_teamButtonList[index]);
            m_ButtonList[index].m_teamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_EXERCISE, m_teamButtonList[index]);
            if (m_ButtonList[index].m_teamUID != 0)
            {
                GameObject newObj = GameObject.Instantiate(Resources.Load("UI/TeamCreateElement")) as GameObject;
                UIListItemContainer item = newObj.GetComponent<UIListItemContainer>();                

                if (teamTBL.FindFromTBL(m_ButtonList[index].m_teamUID, out team) == false)
                {
                    Debug.LogError("BTeamTBL ID not Exist!! ID : " + m_ButtonList[index].m_teamUID);
                    return;
                }

                if (playerTeamTBL.FindFromTBL(team.m_Team, out playerTeam) == false)
                {
                    Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + team.m_Team);
                    return;
                }

                // For an icon name X the path is UITexture/Materials/X_mat; every emblem in this
                // class uses the same pattern.
                string txPath = "UITexture/Materials/" + playerTeam.m_NewIcon_M + "_mat";
                m_ButtonList[index].m_LogoMaterial = Resources.Load(txPath) as Material;
                // Storing the slot index keeps Update's mapping right even when zero-UID slots are
                // skipped and list positions no longer match slots.
                item.OrigIndex = index;
                UIButton logo = (UIButton)item.transform.GetComponentInChildren(typeof(UIButton));
                logo.SetMaterial(Resources.Load(txPath) as Material);
                // The list logos take the away emblem's width and height, so that widget must
                // already be cached by AttachUI.
                logo.SetSize(m_AwayTeamLogo.GetComponent<UIButton>().width, m_AwayTeamLogo.GetComponent<UIButton>().height);


                m_OtherTeamList.GetComponent<UIScrollList>().AddItem(item);
            }
        }
    }

    /// <summary>
    /// Fills the league layout for a network battle. The rank value shows the team name, the record
    /// value shows the rank followed by a suffix string, and the pitcher value shows total games,
    /// then wins, draws and losses, each followed by its own string. Ratings are set before the
    /// emblems, so a failed emblem lookup still leaves the bars filled but skips the rest of the
    /// emblems and the deck names.
    /// </summary>
    public void SetNetworkBattleModeMatchInfo(uint homeTeam, uint awayTeam, string homeTeamName, uint homeTeamRank, uint homeTeamWin, uint homeTeamDraw, uint homeTeamLose, string awayTeamName, uint awayTeamRank, uint awayTeamWin, uint awayTeamDraw, uint awayTeamLose)
    {
        BCommonStringTBL CommonStringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
        
        m_HomeTeamRank.GetComponent<SpriteText>().Text = homeTeamName;

        m_HomeTeamRecord.GetComponent<SpriteText>().Text = string.Format("{0}{1}", homeTeamRank.ToString(), CommonStringTBL.GetString(220228));
        // Total games is the sum of the three counts; for example, 10 wins, 2 draws and 3 losses
        // give 15.
        uint totalHomeTeam = (uint)homeTeamWin + homeTeamDraw + homeTeamLose;
        string homeTeamStr = string.Format("{0}{1} {2}{3} {4}{5} {6}{7}", totalHomeTeam.ToString(), CommonStringTBL.GetString(220876), homeTeamWin.ToString(), CommonStringTBL.GetString(220071),
            homeTeamDraw.ToString(), CommonStringTBL.GetString(220117), homeTeamLose.ToString(), CommonStringTBL.GetString(220072));
        m_HomeTeamPitcher.GetComponent<SpriteText>().Text = homeTeamStr;

        m_AwayTeamRank.GetComponent<SpriteText>().Text = awayTeamName;

        m_AwayTeamRecord.GetComponent<SpriteText>().Text = string.Format("{0}{1}", awayTeamRank.ToString(), CommonStringTBL.GetString(220228));
        uint totalAwayTeam = (uint)awayTeamWin + awayTeamDraw + awayTeamLose;
        string awayTeamStr = string.Format("{0}{1} {2}{3} {4}{5} {6}{7}", totalAwayTeam.ToString(), CommonStringTBL.GetString(220876), awayTeamWin.ToString(), CommonStringTBL.GetString(220071),
            awayTeamDraw.ToString(), CommonStringTBL.GetString(220117), awayTeamLose.ToString(), CommonStringTBL.GetString(220072));
        m_AwayTeamPitcher.GetComponent<SpriteText>().Text = awayTeamStr;

        SetHomeTeamProgress(homeTeam);
        SetAwayTeamProgress(awayTeam);        

        BTeamTBL teamTBL = (BTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL);
        BTeam team = null;
        if (teamTBL.FindFromTBL(homeTeam, out team) == false)
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + homeTeam);
            return;
        }

        BPlayerTeamTBL playerTeamTBL = (BPlayerTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL);
        BPlayerTeam playerTeam = null;
        if (playerTeamTBL.FindFromTBL(team.m_Team, out playerTeam) == false)
        {
            Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + team.m_Team);
            return;
        }

        string txPath = "UITexture/Materials/" + playerTeam.m_NewIcon_M + "_mat";
        Material teamLogo = Resources.Load(txPath) as Material;
        m_LeagueHomeTeamLogo.GetComponent<UIButton>().SetMaterial(teamLogo);

        teamTBL = (BTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL);
        team = null;
        if (teamTBL.FindFromTBL(awayTeam, out team) == false)
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + awayTeam);
            return;
        }

        playerTeamTBL = (BPlayerTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL);
        playerTeam = null;
        if (playerTeamTBL.FindFromTBL(team.m_Team, out playerTeam) == false)
        {
            Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + team.m_Team);
            return;
        }

        txPath = "UITexture/Materials/" + playerTeam.m_NewIcon_M + "_mat";
        teamLogo = Resources.Load(txPath) as Material;
        m_AwayTeamLogo.GetComponent<UIButton>().SetMaterial(teamLogo);


        // The player's applied deck goes on the home side when g_bMyHomeGround is set and on the
        // away side otherwise; a zero id shows the same fixed common string as in AttachUI.
        int baseid = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();
        if (baseid == 0)
        {
            if (GlobalData.g_bMyHomeGround == true)
                m_HomeTeamDeckValue.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220941);
            else
                m_AwayTeamDeckValue.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220941);
        }
        else
        {
            BTeamDeckTBL deckTBL = (BTeamDeckTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL);
            BTeamDeckData teamDeckData = deckTBL.GetTeamDeckData(baseid);
            if (GlobalData.g_bMyHomeGround == true)
                m_HomeTeamDeckValue.GetComponent<SpriteText>().Text = teamDeckData.DeckName;
            else
                m_AwayTeamDeckValue.GetComponent<SpriteText>().Text = teamDeckData.DeckName;
        }

        // The other player's deck comes from its own card manager and takes the opposite side.
        baseid = GlobalData.GetLevelManager().m_NetworkOtherTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();
        if (baseid == 0)
        {
            if (GlobalData.g_bMyHomeGround == true)
                m_AwayTeamDeckValue.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220941);
            else
                m_HomeTeamDeckValue.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220941);
        }
        else
        {
            BTeamDeckTBL deckTBL = (BTeamDeckTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL);
            BTeamDeckData teamDeckData = deckTBL.GetTeamDeckData(baseid);
            if (GlobalData.g_bMyHomeGround == true)
                m_AwayTeamDeckValue.GetComponent<SpriteText>().Text = teamDeckData.DeckName;
            else
                m_HomeTeamDeckValue.GetComponent<SpriteText>().Text = teamDeckData.DeckName;
        }
    }

    /// <summary>
    /// Fills the league layout for one scheduled game. For the home team and then the away team it
    /// sets ratings, emblem, starting pitcher, league rank, deck name and head-to-head record.
    /// homeRot and awayRot choose the rotation slot of each side's starting pitcher.
    /// </summary>
    public void SetMatchInfo(int round, uint homeTeam, uint awayTeam, int homeRot, int awayRot)
    {        
        SetHomeTeamProgress(homeTeam);
        SetAwayTeamProgress(awayTeam);

        BCommonStringTBL CommonStringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
        BTeamTBL teamTBL = (BTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL);
        BTeam team = null;
        if (teamTBL.FindFromTBL(homeTeam, out team) == false)
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + homeTeam);
            return;
        }

        BPlayerTeamTBL playerTeamTBL = (BPlayerTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL);
        BPlayerTeam playerTeam = null;
        if (playerTeamTBL.FindFromTBL(team.m_Team, out playerTeam) == false)
        {
            Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + team.m_Team);
            return;
        }

        // The single-argument Utility.GetTeamUID returns the KBO_TEAM. That value is the key for
        // rank and results below and the index into the match records.
        KBO_TEAM homeKboTeam = Utility.GetTeamUID(homeTeam);
        KBO_TEAM awayKboTeam = Utility.GetTeamUID(awayTeam); 

        uint pitcherID = 0;


        // If the home team is the player's own, the pitcher comes from the player's card manager
        // and the deck name from the applied deck. Any other team takes its pitcher from
        // m_StartingPitcher at homeRot and shows the fixed common string for its deck.
        if (team.m_UID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
        {
            pitcherID = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetStartingPitcher(homeRot);

            int baseid = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();
            if(baseid == 0)
            {                
                m_HomeTeamDeckValue.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220941);
            }
            else
            {
                BTeamDeckTBL deckTBL = (BTeamDeckTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL);
                BTeamDeckData teamDeckData = deckTBL.GetTeamDeckData(baseid);
                m_HomeTeamDeckValue.GetComponent<SpriteText>().Text = teamDeckData.DeckName;
            }
        }
        else
        {
            pitcherID = team.m_StartingPitcher[homeRot];
            m_HomeTeamDeckValue.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220941);
        }
        // One card object serves both sides: it is initialized here for the home pitcher and again
        // later for the away pitcher, so the home name must be read before that second initialize.
        BPlayerCardBaseInfo playerCard = new BPlayerCardBaseInfo();
        playerCard.initialize(pitcherID);
      
        string txPath = "UITexture/Materials/" + playerTeam.m_NewIcon_M + "_mat";
        Material teamLogo = Resources.Load(txPath) as Material;
        m_LeagueHomeTeamLogo.GetComponent<UIButton>().SetMaterial(teamLogo);

        m_HomeTeamPitcher.GetComponent<SpriteText>().Text = playerCard.GetName();
        // Rank text is the number from the rank manager followed by a suffix string; for example,
        // rank 3 shows as 3 followed by that string.
        m_HomeTeamRank.GetComponent<SpriteText>().Text = GlobalData.GetLevelManager().m_GameRankManager.GetTeamRank(homeKboTeam) + CommonStringTBL.GetString(220228);

        // Each team's result holds one record per opponent, indexed by the opponent's KBO_TEAM
        // value; the home text uses the home team's record against the away team.
        TeamResult result = GlobalData.GetLevelManager().m_GameDataStorage.GetTeamResult(homeKboTeam);
        TeamRecord record = result.m_match[(int)awayKboTeam];
        // Draws appear only when there is at least one: 5 wins, 0 draws and 3 losses show wins
        // then losses, while 5, 1, 3 show the draw count between them.
        if (record.m_Draw > 0)
        {
            m_HomeTeamRecord.GetComponent<SpriteText>().Text = record.m_Win + CommonStringTBL.GetString(220071) + " " + record.m_Draw + CommonStringTBL.GetString(220117) + " " + record.m_Lose + CommonStringTBL.GetString(220072);
        }
        else
        {
            m_HomeTeamRecord.GetComponent<SpriteText>().Text = record.m_Win + CommonStringTBL.GetString(220071) + " " + record.m_Lose + CommonStringTBL.GetString(220072);
        }

        // The away side repeats the lookups for awayTeam; the playerTeam found here supplies the
        // away emblem.
        teamTBL = (BTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL);
        team = null;
        if (teamTBL.FindFromTBL(awayTeam, out team) == false)
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + awayTeam);
            return;
        }

        playerTeamTBL = (BPlayerTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL);
        playerTeam = null;
        if (playerTeamTBL.FindFromTBL(team.m_Team, out playerTeam) == false)
        {
            Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + team.m_Team);
            return;
        }

        if (team.m_UID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
        {
            pitcherID = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetStartingPitcher(awayRot);

            int baseid = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();
            if (baseid == 0)
            {
                m_AwayTeamDeckValue.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220941);
            }
            else
            {
                BTeamDeckTBL deckTBL = (BTeamDeckTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL);
                BTeamDeckData teamDeckData = deckTBL.GetTeamDeckData(baseid);
                m_AwayTeamDeckValue.GetComponent<SpriteText>().Text = teamDeckData.DeckName;
            }
        }
        else
        {
            if (playerTeamTBL.FindFromTBL(team.m_Team, out playerTeam) == false)
            {
                Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + team.m_Team);
                return;
            }

            pitcherID = team.m_StartingPitcher[awayRot];
            

            m_AwayTeamDeckValue.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220941);
        }

        // Re-initializing the shared card switches it to the away pitcher.
        playerCard.initialize(pitcherID);
        txPath = "UITexture/Materials/" + playerTeam.m_NewIcon_M + "_mat";
        teamLogo = Resources.Load(txPath) as Material;
        m_AwayTeamLogo.GetComponent<UIButton>().SetMaterial(teamLogo);

        m_AwayTeamPitcher.GetComponent<SpriteText>().Text = playerCard.GetName();
        m_AwayTeamRank.GetComponent<SpriteText>().Text = GlobalData.GetLevelManager().m_GameRankManager.GetTeamRank(awayKboTeam) + CommonStringTBL.GetString(220228);

        result = GlobalData.GetLevelManager().m_GameDataStorage.GetTeamResult(awayKboTeam);
        // Mirror of the home record, seen from the away team: its record against the home team.
        record = result.m_match[(int)homeKboTeam];
        if (record.m_Draw > 0)
        {
            m_AwayTeamRecord.GetComponent<SpriteText>().Text = record.m_Win + CommonStringTBL.GetString(220071) + " " + record.m_Draw + CommonStringTBL.GetString(220117) + " " + record.m_Lose + CommonStringTBL.GetString(220072);
        }
        else
        {
            m_AwayTeamRecord.GetComponent<SpriteText>().Text = record.m_Win + CommonStringTBL.GetString(220071) + " " + record.m_Lose + CommonStringTBL.GetString(220072);
        }
    }

    /// <summary>
    /// Returns the group for the first radio button from Level1 to Level8 that is on, cast directly
    /// from its number, so Level3 gives (TEAM_GROUP)3. If none is on, it falls back to
    /// eTG_LEAGUE_1_SEASON. The buttons are found by name on each call, so all eight must be active
    /// in the scene.
    /// </summary>
    private TEAM_GROUP GetSelectLevel()
    {
        for (int level = 1; level <= 8; ++level)
        {
            GameObject radioBtn = GameObject.Find(("Level" + level.ToString()));
            if (radioBtn.GetComponent<UIRadioBtn>().Value == true)
            {
                return (TEAM_GROUP)level;
            }
        }        

        return TEAM_GROUP.eTG_LEAGUE_1_SEASON;
    }

    /// <summary>
    /// Shows or hides the home marker that AttachUI hid at start.
    /// </summary>
    public void SetActvieMyTeamHome(bool bActvie)
    {
        m_MyTeamHome.SetActive(bActvie);
    }

    /// <summary>
    /// Shows or hides the away marker that AttachUI hid at start.
    /// </summary>
    public void SetActvieMyTeamAway(bool bActvie)
    {
        m_MyTeamAway.SetActive(bActvie);
    }
}
