/*
 * Drives the battle-mode screen by caching scene objects by name, filling their labels from the
 * common string table, and updating them as the scene manager pushes in data. Initialize must run
 * first, because every other method uses the fields that AttachUI fills. InsertElement and
 * InsertElement_History each build one list row from a prefab and wire its buttons to methods
 * named on the passed manager. That manager can then call GetListLastClick or
 * GetListLastClick_History to learn which row was clicked. The lineup popup fills nine position
 * slots through SetLineUpInfo, and ToggleList switches which of the two lists is visible.
 */
using UnityEngine;
using System;
using System.Text;
public class Network_BattleModeSceneUI
{
    /// <summary>
    /// The object fields stay null until AttachUI looks them up, so calling any setter before
    /// Initialize throws a NullReferenceException.
    /// </summary>
    GameObject RevengeList;
    GameObject RevengeList_Slider;
    GameObject HistoryList;
    GameObject HistoryList_Slider;
    GameObject NextEnemyName;
    GameObject NextEnemyLineup;
    GameObject NextEnemyTeam;
    GameObject NextEnemy_TeamRate;


    /// <summary>
    /// These value labels are written by SetMyInfo and SetBattleTicketCount, while their title
    /// labels are set once in AttachUI.
    /// </summary>
    GameObject R_WinCount;
    GameObject R_DrawCount;
    GameObject R_LoseCount;
    GameObject R_MatchScore;
    GameObject R_WinningStreakPoint;
    GameObject R_WinningStreakCount;
    GameObject R_RevengePoint;
    GameObject R_RevengeCount;
    GameObject R_CurPoint;
    GameObject R_CurRank;
    GameObject BattleTicketCount;

    /// <summary>
    /// Each lineup slot object is the parent of children whose names SetLineUpInfo builds from the
    /// position name passed to it.
    /// </summary>
    GameObject LineupPopup;
    GameObject Lineup_Desc;
    GameObject Lineup1B;
    GameObject Lineup2B;
    GameObject Lineup3B;
    GameObject LineupSS;
    GameObject LineupC;
    GameObject LineupRF;
    GameObject LineupCF;
    GameObject LineupLF;
    GameObject LineupDH;

    GameObject PointTablePopup;
    GameObject TeamDeck_Name;

    /// <summary>
    /// The string table is assigned in AttachUI and then read by the insert, popup and toggle
    /// methods.
    /// </summary>
    public BCommonStringTBL CommonStringTBL;

	void Start ()
	{
	}

    /// <summary>
    /// UI정보 셋팅 하기.
    /// </summary>
    public void Initialize()
    {
        // Layout info is loaded before AttachUI runs, so the lookups and the deactivations that
        // follow act on the adjusted scene.
        UIAdjustTool kTool = new UIAdjustTool();
        kTool.LoadUIInfo();
             
        AttachUI();        
    }

    void AttachUI()
    {
        // GameObject.Find matches exact names among active objects only, so a renamed or already
        // hidden object comes back null here and fails later when a setter uses it.
        RevengeList = GameObject.Find("RevengeList");
        RevengeList_Slider = GameObject.Find("RevengeListSlider");
        HistoryList = GameObject.Find("HistoryList");
        HistoryList_Slider = GameObject.Find("HistoryListSlider");
        NextEnemyName = GameObject.Find("BattleModeNextEnemy_Name");

        NextEnemyLineup = GameObject.Find("BattleModeNextEnemy_Lineup");
        NextEnemyTeam = GameObject.Find("BattleModeNextEnemy_Team");
        NextEnemy_TeamRate = GameObject.Find("BattleModeNextEnemy_TeamRate");

        R_WinCount = GameObject.Find("R_WinCount");
        R_DrawCount = GameObject.Find("R_DrawCount");
        R_LoseCount = GameObject.Find("R_LoseCount");
        R_MatchScore = GameObject.Find("R_MatchScore");
        R_WinningStreakPoint = GameObject.Find("R_WinningStreakPoint");
        R_WinningStreakCount = GameObject.Find("R_WinningStreakCount");
        R_RevengePoint = GameObject.Find("R_RevengePoint");
        R_RevengeCount = GameObject.Find("R_RevengeCount");
        R_CurPoint = GameObject.Find("R_CurPoint");
        R_CurRank = GameObject.Find("R_CurRank");
        BattleTicketCount = GameObject.Find("BattleTicketCount");

        //Info Popup
        LineupPopup = GameObject.Find("__LineupPopup");
        // These lineup slots are looked up while the popup is still active; the popup is
        // deactivated only at the end of this method.
        Lineup_Desc = GameObject.Find("Lineup_Desc");
        Lineup1B = GameObject.Find("Lineup1B");
        Lineup2B = GameObject.Find("Lineup2B");
        Lineup3B = GameObject.Find("Lineup3B");
        LineupSS = GameObject.Find("LineupSS");
        LineupC = GameObject.Find("LineupC");
        LineupRF = GameObject.Find("LineupRF");
        LineupCF = GameObject.Find("LineupCF");
        LineupLF = GameObject.Find("LineupLF");
        LineupDH = GameObject.Find("LineupDH");

        // The string table has to be fetched before the label assignments below, since each of
        // them reads from it.
        CommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

        GameObject.Find("R_MatchCount").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220839);
        GameObject.Find("R_Win").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220840);
        GameObject.Find("R_Draw").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220841);
        GameObject.Find("R_Lose").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220842);
        GameObject.Find("R_MatchScoreTitle").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220855);
        GameObject.Find("R_WinningStreakTitle").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220843);
        GameObject.Find("R_WinningStreak").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220844);
        GameObject.Find("R_RevengeTitle").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220845);
        GameObject.Find("R_Revenge").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220846);
        GameObject.Find("R_CurPointTitle").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220847);
        GameObject.Find("R_CurRankTitle").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220850);
        // Formatting with an empty string fills the format's placeholder with nothing, leaving
        // only the fixed text of that entry.
        GameObject.Find("R_Rank").GetComponent<SpriteText>().Text = string.Format(CommonStringTBL.GetString(220852), "");

        GameObject.Find("BattleTicketText").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220818);
        GameObject.Find("BattleTicketCounName").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220819);
        GameObject.Find("BattleTicketChargeBtn").GetComponent<UIButton>().Text = CommonStringTBL.GetString(220801);

        GameObject.Find("InfoText").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220836);
        GameObject.Find("GameStartButton").GetComponent<UIButton>().Text = CommonStringTBL.GetString(220602);

        /// Lineup Popup
        GameObject.Find("BattleModeNextEnemy_Lineup").GetComponent<UIButton>().Text = CommonStringTBL.GetString(220681);

        /// Point Table Popup
        PointTablePopup = GameObject.Find("__PointTablePopup");
        // The battle-mode table supplies the numbers in the point table text. GetWinMatchPoint(0)
        // and GetWinMatchPoint(4) are the first and last indices that SetMyInfo can reach with its
        // modulo 5.
        BBattleModeCommonTBL kTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BATTLEMODE_COMMON_TBL) as BBattleModeCommonTBL;
        GameObject.Find("PointTableButton").GetComponent<UIButton>().Text = CommonStringTBL.GetString(220848);

        GameObject.Find("PointTablePopup_Title").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220848);
        GameObject.Find("PointTablePopup_Text1").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220885);
        GameObject.Find("PointTablePopup_Text1_1").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220887);
        GameObject.Find("PointTablePopup_Text1_2").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220889);
        GameObject.Find("PointTablePopup_Text1_3").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220891);
        GameObject.Find("PointTablePopup_Text1_4").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220893);
        GameObject.Find("PointTablePopup_Text1_5").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220895);
        GameObject.Find("PointTablePopup_Text2").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220886);
        GameObject.Find("PointTablePopup_Text2_1").GetComponent<SpriteText>().Text = string.Format(CommonStringTBL.GetString(220888), kTBL.GetWinMatchPoint(0), kTBL.GetWinMatchPoint(4));
        GameObject.Find("PointTablePopup_Text2_2").GetComponent<SpriteText>().Text = string.Format(CommonStringTBL.GetString(220890), kTBL.GetDrawPoint());
        GameObject.Find("PointTablePopup_Text2_3").GetComponent<SpriteText>().Text = string.Format(CommonStringTBL.GetString(220892), kTBL.GetLosePoint());
        // GetRepeatPoint is passed twice so that two placeholders in this format receive the same
        // value.
        GameObject.Find("PointTablePopup_Text2_4").GetComponent<SpriteText>().Text = string.Format(CommonStringTBL.GetString(220894), kTBL.GetRepeatCount(), kTBL.GetRepeatPoint(), kTBL.GetRepeatPoint());
        GameObject.Find("PointTablePopup_Text2_4_2").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220916);
        GameObject.Find("PointTablePopup_Text2_5").GetComponent<SpriteText>().Text = string.Format(CommonStringTBL.GetString(220896), kTBL.GetRevengePoint());
        GameObject.Find("PointTablePopup_Text_Info1").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220866);
        GameObject.Find("PointTablePopup_Text_Info2").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220897);
        GameObject.Find("TicektInfoText").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220898);

        //탭버튼
        GameObject.Find("RevengeListButton").GetComponent<UIRadioBtn>().Text = CommonStringTBL.GetString(220914);
        // The two tab buttons carry only text here; which list they show is applied through
        // ToggleList.
        GameObject.Find("HistoryListButton").GetComponent<UIRadioBtn>().Text = CommonStringTBL.GetString(220913);

        GameObject.Find("TeamDeck_Title").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220928);
        TeamDeck_Name = GameObject.Find("TeamDeck_Name");
       
        // Hiding happens only after every Find above, because GameObject.Find cannot locate
        // inactive objects. Calling AttachUI a second time would therefore get null for these
        // objects and throw.
        NextEnemyTeam.SetActive(false);
        NextEnemy_TeamRate.SetActive(false);
        LineupPopup.SetActive(false);
        PointTablePopup.SetActive(false);

        // The screen starts with the revenge list showing; ToggleList(true) swaps in the history
        // list and its slider.
        HistoryList.SetActive(false);
        HistoryList_Slider.SetActive(false);
    }

    /// <summary>
    /// 도전기회 세팅...
    /// </summary>
    /// <param name="count"></param>
    public void SetBattleTicketCount(int count)
    {
        // The count is shown as plain decimal text with no bounds check.
        BattleTicketCount.GetComponent<SpriteText>().Text = count.ToString();
    }

    /// <summary>
    /// 내 정보 세팅하기.
    /// </summary>
    /// <param name="nWinCount"></param>
    /// <param name="nLoseCount"></param>
    /// <param name="nDrawCount"></param>
    /// <param name="nWinningPoint"></param>
    /// <param name="nWinningStreak"></param>
    /// <param name="wMaxWinningStreak"></param>
    /// <param name="nRevenge"></param>
    /// <param name="wRevengeCount"></param>
    /// <param name="nTotalPoint"></param>
    /// <param name="nRanking"></param>
    /// <param name="wNowWinningStreak"></param>
    /// <param name="nMatchCount"></param>
    public void SetMyInfo(int nWinCount, int nLoseCount, int nDrawCount, int nWinningPoint, int nWinningStreak, ushort wMaxWinningStreak, int nRevenge, ushort wRevengeCount, int nTotalPoint, int nRanking, ushort wNowWinningStreak, int nMatchCount)
    {
        // Each count is written as its decimal string; win, draw and lose counts are passed in a
        // different order than they are displayed.
        R_WinCount.GetComponent<SpriteText>().Text = nWinCount.ToString();
        R_DrawCount.GetComponent<SpriteText>().Text = nDrawCount.ToString();
        R_LoseCount.GetComponent<SpriteText>().Text = nLoseCount.ToString();

        // The match score label shows the points offset by 1000, so 1250 displays as "250" and 980
        // displays as "-20".
        int nConvertWinningPoint = nWinningPoint - 1000;
        R_MatchScore.GetComponent<SpriteText>().Text = nConvertWinningPoint.ToString();

        // The streak point label gets nWinningStreak, while the streak count label gets
        // wMaxWinningStreak rather than the current streak.
        R_WinningStreakPoint.GetComponent<SpriteText>().Text = nWinningStreak.ToString();
        R_WinningStreakCount.GetComponent<SpriteText>().Text = wMaxWinningStreak.ToString();
        R_RevengePoint.GetComponent<SpriteText>().Text = nRevenge.ToString();
        R_RevengeCount.GetComponent<SpriteText>().Text = wRevengeCount.ToString();
        R_CurPoint.GetComponent<SpriteText>().Text = nTotalPoint.ToString();
        R_CurRank.GetComponent<SpriteText>().Text = nRanking.ToString();

        //승패 기준 승점.
        uint nRefreash = (uint)nMatchCount % 5u;
        BBattleModeCommonTBL kTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BATTLEMODE_COMMON_TBL) as BBattleModeCommonTBL;
        // The point for the next win is chosen by nMatchCount % 5. For example, 12 matches gives
        // 12 % 5 = 2, so GetWinMatchPoint(2) is shown; 15 matches wraps back to index 0.
        int MatchScore = kTBL.GetWinMatchPoint(nRefreash);

        // This label is looked up by name on every call instead of being cached in a field.
        GameObject.Find("BattleModeNextEnemy_Score").GetComponent<SpriteText>().Text = string.Format(CommonStringTBL.GetString(220912),MatchScore);
    }

    /// <summary>
    /// 다음 대전 상대 팀정보
    /// </summary>
    /// <param name="teamname"></param>
    /// <param name="team"></param>
    /// <param name="teamRate"></param>
    public void SetNextMatchOpponent(string teamname, uint team, int teamRate)
    {
        // The team value is cast to the team enum and turned into a player-base UID, which is the
        // key for the BTeamTBL lookup below.
        uint uID = (uint)Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, (KBO_TEAM)team);

        // The logo object and name are set before the table lookups. If a lookup fails, the method
        // returns with the logo shown but keeping its old material, and the rating icon is left
        // unchanged.
        NextEnemyTeam.SetActive(true);
        NextEnemyName.GetComponent<SpriteText>().Text = teamname;

        //팀로고
        BTeamTBL team_tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
        BTeam team_elem = null;
        // The lookup chain runs from UID to BTeam, whose m_Team is the key into BPlayerTeamTBL;
        // both steps must succeed before a logo can be chosen.
        if (team_tbl.FindFromTBL(uID, out team_elem) == false)
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + uID);
            return;
        }

        BPlayerTeamTBL player_team_tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;
        BPlayerTeam player_team_elem = null;
        if (player_team_tbl.FindFromTBL(team_elem.m_Team, out player_team_elem) == false)
        {
            Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + team);
            return;
        }

        // The material path is built from the icon name, so an icon "X" loads
        // "UITexture/Materials/X_mat". If that resource is missing, the cast gives null and null
        // is what gets passed to SetMaterial.
        string strPath = "UITexture/Materials/" + player_team_elem.m_InitialIcon + "_mat";
        Material mat = Resources.Load(strPath) as Material;
        NextEnemyTeam.GetComponent<UIButton>().SetMaterial(mat);

        //레이팅.
        NextEnemy_TeamRate.SetActive(true);
        // The rating is mapped to an icon resource path by Utility and loaded as a Texture2D for
        // the rating button.
        string strRankIcon = Utility.GetTeamRateIcon_Level(teamRate);
        NextEnemy_TeamRate.GetComponent<UIButton>().SetTexture(Resources.Load(strRankIcon) as Texture2D);
    }


    /// <summary>
    /// 도전하기 리스트에 삽입!
    /// </summary>
    /// <param name="teamname"></param>
    /// <param name="team"></param>
    public void InsertElement(string teamname, uint team,uint teamRating, Network_BattleModeSceneManager Manager, bool bLight)
    {
        uint uID = (uint)Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, (KBO_TEAM)team);

        // Every call instantiates a fresh copy of the row prefab and applies the saved UI info to
        // that instance alone.
        GameObject pObject = UnityEngine.Object.Instantiate(Resources.Load("UI/BattleModeEnemy_Elem")) as GameObject;
        UIAdjustTool kTool = new UIAdjustTool();
        kTool.LoadUIInfoInObject("BattleModeEnemy_Elem_UIInfo", pObject);

        UIListItemContainer container = pObject.GetComponent<UIListItemContainer>();

        // The name is written before the table lookups, so it is already set even if the method
        // returns early.
        container.GetTextElement("BattleModeEnemy_Name").Text = teamname;

        BTeamTBL team_tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
        BTeam team_elem = null;
        // An early return here leaves the row instantiated but never added to RevengeList.
        if (team_tbl.FindFromTBL(uID, out team_elem) == false)
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + uID);
            return;
        }

        BPlayerTeamTBL player_team_tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;
        BPlayerTeam player_team_elem = null;
        if (player_team_tbl.FindFromTBL(team_elem.m_Team, out player_team_elem) == false)
        {
            Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + team);
            return;
        }

        string strPath = "UITexture/Materials/" + player_team_elem.m_InitialIcon + "_mat";
        Material mat = Resources.Load(strPath) as Material;
        container.GetElement("BattleModeEnemy_Team").gameObject.GetComponent<UIButton>().SetMaterial(mat);
        
        //OK버튼 사운드 연결.
        GameObject pOKSound = GameObject.Find("Eff_OK");
        // The button calls OnListRevengeBtn by name on Manager. The manager then learns which row
        // was pressed through GetListLastClick.
        container.GetElement("BattleModeEnemy_RevengeBtn").gameObject.GetComponent<UIButton>().Text = CommonStringTBL.GetString(220837);
        container.GetElement("BattleModeEnemy_RevengeBtn").gameObject.GetComponent<UIButton>().methodToInvoke = "OnListRevengeBtn";
        container.GetElement("BattleModeEnemy_RevengeBtn").gameObject.GetComponent<UIButton>().scriptWithMethodToInvoke = Manager;
        // The click sound is optional: if no object named Eff_OK is active, the buttons are wired
        // without a sound.
        if (pOKSound)
            container.GetElement("BattleModeEnemy_RevengeBtn").gameObject.GetComponent<UIButton>().soundOnClick = pOKSound.audio;

        container.GetElement("BattleModeEnemy_LineupBtn").gameObject.GetComponent<UIButton>().Text = CommonStringTBL.GetString(220681);
        // The lineup button calls OnListLineupBtn on the same manager; GetListLastClick matches
        // this button as well as the revenge button.
        container.GetElement("BattleModeEnemy_LineupBtn").gameObject.GetComponent<UIButton>().methodToInvoke = "OnListLineupBtn";
        container.GetElement("BattleModeEnemy_LineupBtn").gameObject.GetComponent<UIButton>().scriptWithMethodToInvoke = Manager;
        if (pOKSound)
            container.GetElement("BattleModeEnemy_LineupBtn").gameObject.GetComponent<UIButton>().soundOnClick = pOKSound.audio;

        //레이팅.
        string strRankIcon = Utility.GetTeamRateIcon_Level((int)teamRating);
        // The rating is cast to int for the icon lookup, using the same mapping as
        // SetNextMatchOpponent.
        container.GetElement("BattleModeEnemy_TeamRate").gameObject.GetComponent<UIButton>().SetTexture(Resources.Load(strRankIcon) as Texture2D);


        // Rows are added in call order, so the index that GetListLastClick returns is the
        // insertion order of InsertElement calls.
        RevengeList.GetComponent<UIScrollList>().AddItem(pObject);

        
        // The prefab has two backgrounds and bLight picks one by hiding the other; true keeps
        // Back2 and false keeps Back.
        if (bLight == true)
        {
            container.GetElement("BattleModeEnemy_Back").gameObject.SetActive(false);
        }
        else
        {
            container.GetElement("BattleModeEnemy_Back2").gameObject.SetActive(false);
        }
        // Result markers, scoreboard and my-match marker are used only by history rows, so they
        // are always hidden on revenge rows.
        container.GetElement("BattleModeEnemy_ResultLose").gameObject.SetActive(false);
        container.GetElement("BattleModeEnemy_ResultWin").gameObject.SetActive(false);
        container.GetElement("BattleModeEnemy_ResultDraw").gameObject.SetActive(false);
        container.GetElement("BattleModeEnemy_ScoreBoard").gameObject.SetActive(false);
        container.GetElement("BattleModeEnemy_MyMatch").gameObject.SetActive(false);
    }


    /// <summary>
    /// 전적보기 리스트에삽입!!
    /// </summary>
    /// <param name="teamname"></param>
    /// <param name="team"></param>
    /// <param name="teamRating"></param>
    /// <param name="myScore"></param>
    /// <param name="enemyScore"></param>
    /// <param name="Manager"></param>
    /// <param name="bLight"></param>
    public void InsertElement_History(string teamname, uint team, uint teamRating, ushort myScore, ushort enemyScore, Network_BattleModeSceneManager Manager,bool IsMyMatch, bool bLight)
    {
        // Row setup up to the team logo matches InsertElement. The differences are the button
        // wiring, the scores and the visibility rules below.
        uint uID = (uint)Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, (KBO_TEAM)team);

        GameObject pObject = UnityEngine.Object.Instantiate(Resources.Load("UI/BattleModeEnemy_Elem")) as GameObject;

        UIAdjustTool kTool = new UIAdjustTool();
        kTool.LoadUIInfoInObject("BattleModeEnemy_Elem_UIInfo", pObject);

        UIListItemContainer container = pObject.GetComponent<UIListItemContainer>();

        container.GetTextElement("BattleModeEnemy_Name").Text = teamname;

        BTeamTBL team_tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
        BTeam team_elem = null;
        if (team_tbl.FindFromTBL(uID, out team_elem) == false)
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + uID);
            return;
        }

        BPlayerTeamTBL player_team_tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;
        BPlayerTeam player_team_elem = null;
        if (player_team_tbl.FindFromTBL(team_elem.m_Team, out player_team_elem) == false)
        {
            Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + team);
            return;
        }

        string strPath = "UITexture/Materials/" + player_team_elem.m_InitialIcon + "_mat";
        Material mat = Resources.Load(strPath) as Material;
        container.GetElement("BattleModeEnemy_Team").gameObject.GetComponent<UIButton>().SetMaterial(mat);

        // Only the lineup button is wired, and it goes to OnListLineupBtn_History so the manager
        // can tell history clicks apart from revenge-list clicks.
        container.GetElement("BattleModeEnemy_LineupBtn").gameObject.GetComponent<UIButton>().Text = CommonStringTBL.GetString(220681);
        container.GetElement("BattleModeEnemy_LineupBtn").gameObject.GetComponent<UIButton>().methodToInvoke = "OnListLineupBtn_History";
        container.GetElement("BattleModeEnemy_LineupBtn").gameObject.GetComponent<UIButton>().scriptWithMethodToInvoke = Manager;

        //OK버튼 사운드 연결.
        GameObject pOKSound = GameObject.Find("Eff_OK");
        if (pOKSound)
            container.GetElement("BattleModeEnemy_LineupBtn").gameObject.GetComponent<UIButton>().soundOnClick = pOKSound.audio;

        //레이팅.
        string strRankIcon = Utility.GetTeamRateIcon_Level((int)teamRating);
        container.GetElement("BattleModeEnemy_TeamRate").gameObject.GetComponent<UIButton>().SetTexture(Resources.Load(strRankIcon) as Texture2D);

        //점수.
        container.GetTextElement("BattleModeEnemy_ScoreMe").Text = myScore.ToString();
        container.GetTextElement("BattleModeEnemy_ScoreEnemy").Text = enemyScore.ToString();

        if (bLight == true)
        {
            container.GetElement("BattleModeEnemy_Back").gameObject.SetActive(false);
        }
        else
        {
            container.GetElement("BattleModeEnemy_Back2").gameObject.SetActive(false);
        }
        // Exactly one of the three result markers ends up active. For example, 3 vs 5 shows Lose,
        // 5 vs 3 shows Win, and 4 vs 4 shows Draw.
        container.GetElement("BattleModeEnemy_ResultLose").gameObject.SetActive((myScore < enemyScore) ? true : false);
        container.GetElement("BattleModeEnemy_ResultWin").gameObject.SetActive((enemyScore < myScore) ? true : false);
        container.GetElement("BattleModeEnemy_ResultDraw").gameObject.SetActive((enemyScore == myScore) ? true : false);
        // The revenge button is hidden on history rows, which is why GetListLastClick_History
        // checks only the lineup button.
        container.GetElement("BattleModeEnemy_RevengeBtn").gameObject.SetActive(false);
        container.GetElement("BattleModeEnemy_MyMatch").gameObject.SetActive(IsMyMatch);

        // Unlike InsertElement, the row is added only after it is fully configured, and only if
        // both table lookups succeeded.
        HistoryList.GetComponent<UIScrollList>().AddItem(pObject);

    }


    /// <summary>
    /// 버튼 클릭한 리스트번호를 반환!
    /// </summary>
    /// <returns></returns>
    public int GetListLastClick()
    {
        // LastClickedControl is the list's most recently clicked control, or null if nothing has
        // been clicked yet.
        UIScrollList list = RevengeList.GetComponent<UIScrollList>();
        IUIObject focus = list.LastClickedControl;
        if (focus != null)
        {
            // The loop scans rows in order and compares the clicked object with each row's lineup
            // and revenge buttons. It returns the first matching index, or -1 if the click was on
            // some other control.
            for (int i = 0; i < list.Count; ++i)
            {
                IUIListObject item = list.GetItem(i);               
                
                //리벤지 , 라인업 버튼 누른겨.
                if (item.transform.FindChild("BattleModeEnemy_LineupBtn").gameObject == focus.gameObject)
                {
                    return i;
                }

                if (item.transform.FindChild("BattleModeEnemy_RevengeBtn").gameObject == focus.gameObject)
                {
                    return i;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// History :: 버튼 클릭한 리스트번호를 반환!
    /// </summary>
    /// <returns></returns>
    public int GetListLastClick_History()
    {
        // This is the same scan as GetListLastClick but over HistoryList, comparing only the
        // lineup button because history rows hide their revenge button.
        UIScrollList list = HistoryList.GetComponent<UIScrollList>();
        IUIObject focus = list.LastClickedControl;
        if (focus != null)
        {
            for (int i = 0; i < list.Count; ++i)
            {
                IUIListObject item = list.GetItem(i);

                //라인업 버튼 누른겨.
                if (item.transform.FindChild("BattleModeEnemy_LineupBtn").gameObject == focus.gameObject)
                {
                    return i;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// 현재 스코어체계 보기.
    /// </summary>
    /// <param name="bActive"></param>
    public void ActivePointPopup(bool bActive)
    {
        // The popup's text was filled once in AttachUI, so showing it needs no refresh.
        PointTablePopup.SetActive(bActive);
    }

    /// <summary>
    /// Info Popup
    /// </summary>
    public void ActiveLineUpPopup(string TeamDeckName,uint cardDH, uint cardC, uint card1B, uint card2B, uint card3B, uint cardSS, uint cardLF, uint cardCF, uint cardRF)
    {
        // The team deck name label is overwritten each time the popup opens.
        TeamDeck_Name.GetComponent<SpriteText>().Text = TeamDeckName;
        // The team name is taken from the NextEnemyName label's current text, so
        // SetNextMatchOpponent should have run first or the old or default label text is used.
        Lineup_Desc.GetComponent<SpriteText>().Text = NextEnemyName.GetComponent<SpriteText>().Text + " " + CommonStringTBL.GetString(220681);
        // The popup is activated before the slots are filled, but all of this happens within one
        // call, so no partly filled state is ever drawn.
        LineupPopup.SetActive(true);

        // The fill order differs from the parameter order; each slot object is paired with its own
        // card parameter and a position code for its label.
        SetLineUpInfo(LineupC, Utility.GetCardPositionCompactName(2), cardC);
        SetLineUpInfo(Lineup1B, Utility.GetCardPositionCompactName(3), card1B);
        SetLineUpInfo(Lineup2B, Utility.GetCardPositionCompactName(4), card2B);
        SetLineUpInfo(Lineup3B, Utility.GetCardPositionCompactName(5), card3B);
        SetLineUpInfo(LineupSS, Utility.GetCardPositionCompactName(6), cardSS);
        SetLineUpInfo(LineupRF, Utility.GetCardPositionCompactName(9), cardRF);
        SetLineUpInfo(LineupCF, Utility.GetCardPositionCompactName(8), cardCF);
        SetLineUpInfo(LineupLF, Utility.GetCardPositionCompactName(7), cardLF);
        SetLineUpInfo(LineupDH, Utility.GetCardPositionCompactName(0), cardDH);
    }

    /// <summary>
    /// 공용으로 사용하는거.
    /// </summary>
    /// <param name="cardDH"></param>
    /// <param name="cardC"></param>
    /// <param name="card1B"></param>
    /// <param name="card2B"></param>
    /// <param name="card3B"></param>
    /// <param name="cardSS"></param>
    /// <param name="cardLF"></param>
    /// <param name="cardCF"></param>
    /// <param name="cardRF"></param>
    public void ActiveLineUpPopup_Revenge(string TeamDeckName, string TeamName ,uint cardDH, uint cardC, uint card1B, uint card2B, uint card3B, uint cardSS, uint cardLF, uint cardCF, uint cardRF)
    {
        // Unlike ActiveLineUpPopup, the team name comes from the caller, so the popup can show a
        // revenge or history opponent rather than the next match opponent.
        TeamDeck_Name.GetComponent<SpriteText>().Text = TeamDeckName;
        Lineup_Desc.GetComponent<SpriteText>().Text = TeamName + " " + CommonStringTBL.GetString(220681);
        // The popup stays open until DeactiveLineupPopup is called; opening it again simply
        // overwrites every slot.
        LineupPopup.SetActive(true);
        
        // The slot order and position codes are the same as in ActiveLineUpPopup.
        SetLineUpInfo(LineupC, Utility.GetCardPositionCompactName(2), cardC);
        SetLineUpInfo(Lineup1B, Utility.GetCardPositionCompactName(3), card1B);
        SetLineUpInfo(Lineup2B, Utility.GetCardPositionCompactName(4), card2B);
        SetLineUpInfo(Lineup3B, Utility.GetCardPositionCompactName(5), card3B);
        SetLineUpInfo(LineupSS, Utility.GetCardPositionCompactName(6), cardSS);
        SetLineUpInfo(LineupRF, Utility.GetCardPositionCompactName(9), cardRF);
        SetLineUpInfo(LineupCF, Utility.GetCardPositionCompactName(8), cardCF);
        SetLineUpInfo(LineupLF, Utility.GetCardPositionCompactName(7), cardLF);
        SetLineUpInfo(LineupDH, Utility.GetCardPositionCompactName(0), cardDH);

    }

    public void DeactiveLineupPopup()
    {
        // Only visibility changes; the slot contents remain until the next fill overwrites them.
        LineupPopup.SetActive(false);
    }

    //카드대입.
    public void SetLineUpInfo(GameObject obj, string lineUpName, uint CardID)
    {
        //포지션
        obj.transform.FindChild("Lineup" + lineUpName + "_PosName").GetComponent<SpriteText>().Text = lineUpName;
        //이름
        BPlayerCardBaseInfo playerbase = new BPlayerCardBaseInfo();

        // Every displayed attribute below comes from this base info built from CardID.
        playerbase.initialize(CardID);

        // The year is shortened to its last characters after the first two, so 2015 becomes "15"
        // and the label reads "15 " followed by the name. The year's string must have at least two
        // characters, or Substring throws.
        string strShow = playerbase.GetYear().ToString().Substring(2) + " " + playerbase.GetName();

        // The child name is built from the position text, so lineUpName must match the prefab's
        // child names exactly.
        obj.transform.FindChild("Lineup" + lineUpName + "_PlayerName").GetComponent<SpriteText>().Text = strShow;

        //배경
        string strPath = Utility.GetPlayerCardKindEntrySlotFile((PLAYERCARD_KIND)playerbase.GetKind());

        // The background texture path depends on the card kind; Utility maps the kind to a slot
        // image file.
        obj.transform.FindChild("Lineup" + lineUpName + "_BG").GetComponent<UIButton>().SetTexture(Resources.Load(strPath) as Texture2D);

        //등급
        strPath = "UITexture/player class_" + playerbase.GetGrade().ToString("D2");
        // The grade is zero-padded to two digits, so grade 7 loads "UITexture/player class_07".
        obj.transform.FindChild("Lineup" + lineUpName + "_Grade").GetComponent<UIButton>().SetTexture(Resources.Load(strPath) as Texture2D);

        //구단로고.
        strPath = Utility.GetPlayerLogoFile(playerbase.GetCardLogo());
        // A null logo path leaves the logo texture as it was, including whatever an earlier card
        // in this slot set.
        if (strPath != null)
            obj.transform.FindChild("Lineup" + lineUpName + "_Logo").GetComponent<UIButton>().SetTexture(Resources.Load(strPath) as Texture2D);
    }


    /// <summary>
    /// The two lists and their sliders are always shown or hidden as opposite pairs, so exactly one
    /// list is visible after each call.
    /// </summary>
    public void ToggleList(bool bHistoryList)
    {
        RevengeList.SetActive(!bHistoryList);
        RevengeList_Slider.SetActive(!bHistoryList);

        HistoryList.SetActive(bHistoryList);
        HistoryList_Slider.SetActive(bHistoryList);

        // The info text switches between the two string-table entries to match the visible list;
        // the cast to uint is needed for GetString's key.
        GameObject.Find("InfoText").GetComponent<SpriteText>().Text = CommonStringTBL.GetString((uint)((bHistoryList == true) ? 220915 : 220836));
    }
}
