/*
 * Builds a post-season result screen for a league mode. One class finds scene objects by name and
 * fills their text, logos, icons and reward values from game tables. A scene component reads
 * stored post-season data to decide which titles and ranks to show and which scene comes next. The
 * UI class needs Initialize, which runs AttachUI, before any setter, because every setter uses
 * fields that only AttachUI assigns. The scene component initializes once from Start, registers
 * itself and the level manager in GlobalData, and then runs ResultDisplay. A back press after a
 * championship opens a monthly MVP popup, and closing it pushes the scene that ResultDisplay
 * stored.
 */
using UnityEngine;

/// <summary>
/// Plain class rather than a component: its fields are filled by name lookups in AttachUI, and its
/// setters write straight into the SpriteText or UIButton on those objects or forward to child UI
/// objects.
/// </summary>
public class PostSeasonMatchResultSceneUI
{
    GameObject m_TitleText;
    GameObject m_GroundName;

    /// <summary>
    /// SetMyMatchResult shows one of these three icons and hides the other two, depending on which
    /// score is higher.
    /// </summary>
    public GameObject m_HomeTeamWinIcon;
    public GameObject m_AwayTeamWinIcon;
    public GameObject m_DrowIcon;

    GameObject m_MyMatchHomeTeamLogo;
    GameObject m_MyMatchAwayTeamLogo;
    GameObject m_MyMatchHomeTeamScore;
    GameObject m_MyMatchAwayTeamScore;

    GameObject m_HomePitcherName;
    GameObject m_AwayPitcherName;

    MatchResultPlayerUI m_PlayerUI;
    PostSeasonMatchListUI m_MatchListUI;

    /// <summary>
    /// Filled by PlayerResult, which shows "-" when it is given null.
    /// </summary>
    GameObject m_PlayerResultWinPitcher;
    GameObject m_PlayerResultLosePitcher;
    GameObject m_PlayerResultSavePitcher;

    GameObject m_RewardTitle;
    GameObject m_RewardValue;

    GameObject m_PlayRewardTitle;
    GameObject m_PlayRewardValue;

    GameObject m_ResultRewardTitle;
    GameObject m_ResultRewardValue;

    GameObject m_LevelRewardTitle;
    GameObject m_LevelRewardValue;

    GameObject m_HandPlayRewardTitle;
    GameObject m_HandPlayRewardValue;

    GameObject m_RematchButton;
    GameObject m_NextMatchButton;

    /// <summary>
    /// Popup that every UseItem method below forwards to.
    /// </summary>
    UseItemPopup m_UseItemPopup;

    void Start()
	{
	}

	/// <summary>
	/// Run this before any other member, since the setters dereference fields that are null until
	/// AttachUI has run.
	/// </summary>
	public void Initialize()
	{
        //UI위치 초기화
        UIAdjustTool UIAdjust = new UIAdjustTool();
        UIAdjust.LoadUIInfo();

        AttachUI();
    }

    /// <summary>
    /// GameObject.Find returns null when no active object has the given name, so an object that is
    /// missing or inactive leaves its field null, and the first setter that touches it throws
    /// NullReferenceException.
    /// </summary>
    void AttachUI()
    {
        m_TitleText = GameObject.Find("TitleText");
        m_GroundName = GameObject.Find("GroundName");

        m_HomeTeamWinIcon = GameObject.Find("HomeWinIcon");
        m_AwayTeamWinIcon = GameObject.Find("AwayWinIcon");
        m_DrowIcon = GameObject.Find("DrowIcon");

        m_MyMatchHomeTeamLogo = GameObject.Find("MyMatchHomeTeamLogo");
        m_MyMatchAwayTeamLogo = GameObject.Find("MyMatchAwayTeamLogo");
        m_MyMatchHomeTeamScore = GameObject.Find("MyMatchHomeTeamScore");
        m_MyMatchAwayTeamScore = GameObject.Find("MyMatchAwayTeamScore");

        m_HomePitcherName = GameObject.Find("HomePitcherName");
        m_AwayPitcherName = GameObject.Find("AwayPitcherName");

        m_PlayerResultWinPitcher  = GameObject.Find("ResultWinPitcherName");
        m_PlayerResultLosePitcher = GameObject.Find("ResultLosePitcherName");
        m_PlayerResultSavePitcher = GameObject.Find("ResultSavePitcherName");


        m_RewardTitle       = GameObject.Find("RewardTitle");
        m_RewardValue       = GameObject.Find("RewardValue");

        m_PlayRewardTitle   = GameObject.Find("PlayRewardTitle");
        m_PlayRewardValue   = GameObject.Find("PlayRewardValue");

        m_ResultRewardTitle = GameObject.Find("ResultRewardTitle");
        m_ResultRewardValue = GameObject.Find("ResultRewardValue");

        m_LevelRewardTitle  = GameObject.Find("LevelRewardTitle");
        m_LevelRewardValue  = GameObject.Find("LevelRewardValue");

        m_HandPlayRewardTitle = GameObject.Find("HandPlayRewardTitle");
        m_HandPlayRewardValue = GameObject.Find("HandPlayRewardValue");


        m_RematchButton     = GameObject.Find("RematchButton");
        m_NextMatchButton   = GameObject.Find("NextMatchButton");

        // The child player and match-list UIs attach themselves the same way, and the pitcher,
        // logo and series-state calls below forward to them.
        m_PlayerUI = new MatchResultPlayerUI();
        m_PlayerUI.AttachUI();

        m_MatchListUI = new PostSeasonMatchListUI();
        m_MatchListUI.AttachUI();

        // Reward icon texture loaded from the "AssetBundle_Texture_Icon" bundle. The result is
        // cast with "as", so anything other than a Texture2D becomes null.
        string path = "Texture/Icon/icon_game money";

        // The UIButton is used through its SpriteRoot base type only to set the texture.
        SpriteRoot _root = GameObject.Find("RewardItemIcon").GetComponent<UIButton>();
        _root.SetTexture(AssetBundleManager.LoadAssetBundleData("AssetBundle_Texture_Icon", path) as Texture2D);

        m_UseItemPopup = new UseItemPopup();
        m_UseItemPopup.AttachUI();
        // Fixed labels are set once here from the common string table by ID. Only the titles and
        // values set later change per match.
        BCommonStringTBL _CStringTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        GameObject.Find("KSText").GetComponent<SpriteText>().Text = _CStringTable.GetString(220724); //한국시리즈
        GameObject.Find("POText").GetComponent<SpriteText>().Text = _CStringTable.GetString(220725); //플레이오프
        GameObject.Find("SPOText").GetComponent<SpriteText>().Text = _CStringTable.GetString(220726); //준플레이오프
        GameObject.Find("ResultLosePitcherTitle").GetComponent<SpriteText>().Text = _CStringTable.GetString(220721); //패전
        GameObject.Find("ResultSavePitcherTitle").GetComponent<SpriteText>().Text = _CStringTable.GetString(220042); //세이브
        GameObject.Find("ResultWinPitcherTitle").GetComponent<SpriteText>().Text = _CStringTable.GetString(220722); //승리
    }

    /// <summary>
    /// round is zero-based and shown one higher: round 2 gives the series text, a space, "3",
    /// string 220147, a space and string 220203.
    /// </summary>
    public void SetTitleText(SERIES_TYPE series, int round)
    {
        BCommonStringTBL _CStringTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        m_TitleText.GetComponent<SpriteText>().Text = Utility.GetSeriesText(series) + " " + (round + 1) + _CStringTable.GetString(220147) + " " + _CStringTable.GetString(220203); //경기 결과
    }

    /// <summary>
    /// Each team UID is resolved in the team table, and that team's m_Team key is then looked up in
    /// the player-team table to get the logo icon. The ground name comes from the home team's
    /// m_HomeGround. Any failed lookup logs and returns, so everything after it keeps its previous
    /// value. For example, if the away team is missing, the home logo and score are already written
    /// but the away logo, score, pitcher names and win icons are not.
    /// </summary>
    public void SetMyMatchResult(uint homeTeamUID, uint awayTeamUID, int homeTeamScore, int awayTeamScore, uint winPitcher, uint losePitcher)
    {
	    BTeamTBL _TeamTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
        BTeam _Team = null;
        if(!_TeamTable.FindFromTBL(homeTeamUID, out _Team))
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + homeTeamUID);
            return;
        }

        BPlayerTeamTBL _PlayerTeamTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;
        BPlayerTeam _PlayerTeam = null;
        if (!_PlayerTeamTable.FindFromTBL(_Team.m_Team, out _PlayerTeam))
        {
            Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + _Team.m_Team);
            return;
        }

        BCommonGroundTBL _CommonGroundTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL) as BCommonGroundTBL;
        BCommonGround _CommonGround = null;
        if (!_CommonGroundTable.FindFromTBL(_Team.m_HomeGround, out _CommonGround))
        {
            Debug.LogError("BCommonGroundTBL ID not Exist!! ID : " + _Team.m_HomeGround);
            return;
        }

        //구장명
        m_GroundName.GetComponent<SpriteText>().Text = _CommonGround.m_Name;

        // Material path is "UITexture/Materials/" plus m_NewIcon. Resources.Load returns null if
        // no asset is there, and the null is passed on to SetMaterial.
        string path = "UITexture/Materials/" + _PlayerTeam.m_NewIcon;
        Material _Material = Resources.Load(path) as Material;
        UIButton _Button = m_MyMatchHomeTeamLogo.GetComponent<UIButton>();
        _Button.SetMaterial(_Material);

        m_MyMatchHomeTeamScore.GetComponent<SpriteText>().Text = homeTeamScore.ToString();

        // _Team and _PlayerTeam are reused here for the away side.
        if (!_TeamTable.FindFromTBL(awayTeamUID, out _Team))
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + awayTeamUID);
            return;
        }

        if (!_PlayerTeamTable.FindFromTBL(_Team.m_Team, out _PlayerTeam))
        {
            Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + _Team.m_Team);
            return;
        }

        path = "UITexture/Materials/" + _PlayerTeam.m_NewIcon;

        _Material = Resources.Load(path) as Material;
        _Button = m_MyMatchAwayTeamLogo.GetComponent<UIButton>();
        _Button.SetMaterial(_Material);

        m_MyMatchAwayTeamScore.GetComponent<SpriteText>().Text = awayTeamScore.ToString();

        // One base-info object is reused, and initialize is called again before each GetName so
        // each name matches the pitcher just loaded.
        BPlayerCardBaseInfo _PlayerCard = new BPlayerCardBaseInfo();
        // The winning side shows winPitcher and the other side shows losePitcher. A 3–5 score
        // takes the middle branch: the home side shows the losing pitcher and the away win icon is
        // shown. Equal scores show "-" on both sides and the draw icon.
        if (homeTeamScore > awayTeamScore)
        {
            _PlayerCard.initialize(winPitcher);
            m_HomePitcherName.GetComponent<SpriteText>().Text = _PlayerCard.GetName();

            _PlayerCard.initialize(losePitcher);
            m_AwayPitcherName.GetComponent<SpriteText>().Text = _PlayerCard.GetName();

            m_HomeTeamWinIcon.SetActive(true);
            m_AwayTeamWinIcon.SetActive(false);
            m_DrowIcon.SetActive(false);
        }
        else if (homeTeamScore < awayTeamScore)
        {
            _PlayerCard.initialize(losePitcher);
            m_HomePitcherName.GetComponent<SpriteText>().Text = _PlayerCard.GetName();

            _PlayerCard.initialize(winPitcher);
            m_AwayPitcherName.GetComponent<SpriteText>().Text = _PlayerCard.GetName();

            m_HomeTeamWinIcon.SetActive(false);
            m_AwayTeamWinIcon.SetActive(true);
            m_DrowIcon.SetActive(false);
        }
        else
        {
            m_HomePitcherName.GetComponent<SpriteText>().Text = "-";
            m_AwayPitcherName.GetComponent<SpriteText>().Text = "-";

            m_HomeTeamWinIcon.SetActive(false);
            m_AwayTeamWinIcon.SetActive(false);
            m_DrowIcon.SetActive(true);
        }

    }


     /// <summary>
     /// A pitcher ID of 0 means none and shows "-". homeTeamWin picks which side's label each name
     /// goes to, and each later assignment can overwrite an earlier one. For example, win 0, lose
     /// 12 and homeTeamWin false leave away as "-" and home as pitcher 12's name. A failed table
     /// lookup logs and returns, so the remaining pitchers, including save, are not updated.
     /// </summary>
     public void SetPrimaryPlayer(bool homeTeamWin, uint winPitcher, uint losePitcher, uint savePitcher)
    {
        BPlayerTBL _Playertable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TBL) as BPlayerTBL;
        BPlayer _Player = null;

        if (winPitcher == 0)
        {
            m_HomePitcherName.GetComponent<SpriteText>().Text = "-";
            m_AwayPitcherName.GetComponent<SpriteText>().Text = "-";

            m_PlayerUI.SetWinPitcherName("-");
        }
        else
        {
            if (!_Playertable.FindFromTBL(winPitcher, out _Player))
            {
                Debug.LogError("BPlayerTBL ID Find Error!!, ID : " + winPitcher);
                return;
            }

            if (homeTeamWin)
                m_HomePitcherName.GetComponent<SpriteText>().Text = _Player.m_Name;
            else
                m_AwayPitcherName.GetComponent<SpriteText>().Text = _Player.m_Name;

            m_PlayerUI.SetWinPitcherName(_Player.m_Name);
        }

        if (losePitcher == 0)
        {
            m_PlayerUI.SetLosePitcherName("-");
        }
        else
        {
            if (!_Playertable.FindFromTBL(losePitcher, out _Player))
            {
                Debug.LogError("BPlayerTBL ID Find Error!!, ID : " + losePitcher);
                return;
            }

            if (homeTeamWin)
                m_AwayPitcherName.GetComponent<SpriteText>().Text = _Player.m_Name;
            else
                m_HomePitcherName.GetComponent<SpriteText>().Text = _Player.m_Name;

            m_PlayerUI.SetLosePitcherName(_Player.m_Name);
        }

        if (savePitcher == 0)
        {
            m_PlayerUI.SetSavePitcherName("-");
        }
        else
        {
            if (!_Playertable.FindFromTBL(savePitcher, out _Player))
            {
                Debug.LogError("BPlayerTBL ID Find Error!!, ID : " + savePitcher);
                return;
            }

            // The save pitcher only goes to the player UI and never to the home or away pitcher
            // labels.
            m_PlayerUI.SetSavePitcherName(_Player.m_Name);
        }
    }

    /// <summary>
    /// The logo setters pass the resource path on unchanged to the match-list UI.
    /// </summary>
    public void Set1stTeamLogo(string path)
    {
        m_MatchListUI.Set1stTeamLogo(path);
    }
    public void Set2ndTeamLogo(string path)
    {
        m_MatchListUI.Set2ndTeamLogo(path);
    }

    public void Set3ndTeamLogo(string path)
    {
        m_MatchListUI.Set3ndTeamLogo(path);
    }

    public void Set4ndTeamLogo(string path)
    {
        m_MatchListUI.Set4ndTeamLogo(path);
    }

    /// <summary>
    /// Win, loss and draw counts are from the higher team's side. The arguments are forwarded as
    /// given.
    /// </summary>
    public void SetOnSemiPlayOffState(uint highTeam, uint lowTeam, int highTeamWin, int highTeamLose, int highTeamDraw)
    {
        m_MatchListUI.SetOnSemiPlayOffState(highTeam, lowTeam, highTeamWin, highTeamLose, highTeamDraw);
    }

    public void SetOnPlayOffState(uint highTeam, uint lowTeam, int lowTeamRank, int highTeamWin, int highTeamLose, int highTeamDraw)
    {
        m_MatchListUI.SetOnPlayOffState(highTeam, lowTeam, lowTeamRank, highTeamWin, highTeamLose, highTeamDraw);
    }

    public void SetOnKoreanSeriesState(uint highTeam, uint lowTeam, int lowTeamRank, int highTeamWin, int highTeamLose, int highTeamDraw)
    {
        m_MatchListUI.SetOnKoreanSeriesState(highTeam, lowTeam, lowTeamRank, highTeamWin, highTeamLose, highTeamDraw);
    }

    /// <summary>
    /// Only null becomes "-"; an empty string is shown as empty.
    /// </summary>
    public void PlayerResult(string win, string lose, string save)
    {
        if (win == null)
            m_PlayerResultWinPitcher.GetComponent<SpriteText>().Text = "-";
        else
            m_PlayerResultWinPitcher.GetComponent<SpriteText>().Text = win;

        if (lose == null)
            m_PlayerResultLosePitcher.GetComponent<SpriteText>().Text = "-";
        else
            m_PlayerResultLosePitcher.GetComponent<SpriteText>().Text = lose;

        if (save == null)
            m_PlayerResultSavePitcher.GetComponent<SpriteText>().Text = "-";
        else
            m_PlayerResultSavePitcher.GetComponent<SpriteText>().Text = save;
    }

    public void SetRewardTitle(string text)
    {
        m_RewardTitle.GetComponent<SpriteText>().Text = text;
    }

    public void SetPlayRewardTitle(string text)
    {
        m_PlayRewardTitle.GetComponent<SpriteText>().Text = text;
    }

    public void SetResultRewardTitle(string text)
    {
        m_ResultRewardTitle.GetComponent<SpriteText>().Text = text;
    }

    public void SetLevelRewardTitle(string text)
    {
        m_LevelRewardTitle.GetComponent<SpriteText>().Text = text;
    }

    public void SetHandPlayRewardTitle(string text)
    {
        m_HandPlayRewardTitle.GetComponent<SpriteText>().Text = text;
    }

    /// <summary>
    /// The total is the plain int sum of all four parts, with no overflow check. For example, 100 +
    /// 50 + 20 + 30 shows "200 " followed by string 220271, while each part also shows its own
    /// value.
    /// </summary>
    public void SetReward(int reward, int bonus, int hand, int level)
    {
        BCommonStringTBL _CommonString = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

        int total = reward + bonus + hand + level;

        m_RewardValue.GetComponent<SpriteText>().Text       = total + " " + _CommonString.GetString(220271); //총 보상
        m_PlayRewardValue.GetComponent<SpriteText>().Text   = reward.ToString();
        m_ResultRewardValue.GetComponent<SpriteText>().Text = bonus.ToString();
        m_HandPlayRewardValue.GetComponent<SpriteText>().Text = hand.ToString();
        m_LevelRewardValue.GetComponent<SpriteText>().Text = level.ToString();
    }

    public void SetRematchButtonText(string text)
    {
        m_RematchButton.GetComponent<UIButton>().Text = text;
    }

    public void SetNextMatchButtonText(string text)
    {
        m_NextMatchButton.GetComponent<UIButton>().Text = text;
    }

    /// <summary>
    /// Only the next-match button can be hidden; the rematch button only gets its text set.
    /// </summary>
    public void ShowNextMatchButton(bool show)
    {
        m_NextMatchButton.SetActive(show);
    }

    /// <summary>
    /// The popup members from here down forward to UseItemPopup unchanged.
    /// </summary>
    public bool IsShowUseItemPopup()
    {
        return m_UseItemPopup.IsShow();
    }

    public void ShowUseItemPopup(bool show)
    {
        m_UseItemPopup.ShowGroup(show);
    }

    public void SetUseItemTitle(string text)
    {
        m_UseItemPopup.SetTitle(text);
    }

    public void SetUseItemDesc(string text)
    {
        m_UseItemPopup.SetDesc(text);
    }

    public void SetUseItemWarning(string text)
    {
        m_UseItemPopup.SetWarning(text);
    }

    public void SetUseItemName(string text)
    {
        m_UseItemPopup.SetItemName(text);
    }

    public void SetUseItemCount(string text)
    {
        m_UseItemPopup.SetItemCount(text);
    }

    public void SetUseItemEnableOKButton(bool enable)
    {
        m_UseItemPopup.SetEnableOKButton(enable);
    }

    public void ShowItemBuyButton(bool show)
    {
        m_UseItemPopup.ShowItemBuyButton(show);
    }

}

/// <summary>
/// Scene component that shows the post-season result and chooses the next scene. It keeps the scene
/// UI and MVP popup it creates in Initialize, and reads league state through LEVEL_MANAGER.
/// </summary>
public class PostSeasonResultSceneManager : MonoBehaviourExtend
{
    private PostSeasonResultSceneUI             m_SceneUI;
    private LeaguePlayerPopupUI                 m_PlayerPopupUI;

    /// <summary>
    /// Guards Initialize so the setup runs at most once.
    /// </summary>
    private bool                                m_bInitialize;

    private s_LevelManager LEVEL_MANAGER;

    private bool                m_seriesEnd;

    // AI 시뮬레이션 인스턴스
    private AISimulationManager                 m_simulationManager;

    override public int GetClassType() { return 19; }

    void Start()
    {
        Initialize();
    }

    /// <summary>
    /// Start calls this. After the first run the flag makes later calls return at once.
    /// </summary>
    void Initialize()
    {
        if (m_bInitialize == true)
            return;

        m_bInitialize = true;

        // 레벨 매니저 참조
        GameObject levelManager = GameObject.Find("LevelManager");

        // If no object named LevelManager exists, the field stays null, is still stored in
        // GlobalData, and the table reads below fail on it.
        if (levelManager)
            LEVEL_MANAGER = levelManager.GetComponent<s_LevelManager>();

        // These must be registered before the string table read below and before ResultDisplay,
        // since both get tables through GlobalData.GetLevelManager.
        GlobalData.SetLevelManager(LEVEL_MANAGER);
        GlobalData.SetGameManager(this);

        m_SceneUI = new PostSeasonResultSceneUI();
        m_SceneUI.Initialize();

        m_PlayerPopupUI = new LeaguePlayerPopupUI();
        m_PlayerPopupUI.Initialize();

        BCommonStringTBL _CStringTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        m_PlayerPopupUI.SetMonthPlayerRewardDesc(_CStringTable.GetString(220192)); //챔피언 팀의 월간 MVP 보상
        // The MVP popup stays hidden until OnBackButton opens it after a championship.
        m_PlayerPopupUI.ShowUI(false);

        m_simulationManager = new AISimulationManager();

        // GlobalUIManager may not exist in this scene, so the call only runs when its Instance is
        // set.
        if(GlobalUIManager.Instance != null)
            GlobalUIManager.Instance.SceneChangeSetting();

        ResultDisplay();
    }

    /// <summary>
    /// Sets logos for the four ranked teams in m_RankTeam order, 0 to 3. The first failed team or
    /// player-team lookup logs and returns, which also skips the title, rank text and next-scene
    /// choice. It then branches on m_ChampTeam: a nonzero value means a champion is decided and
    /// takes the season-end path; zero shows the result of the current series.
    /// </summary>
    private void ResultDisplay()
    {
        BTeamTBL _TBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
	    BTeam _Data = null;

        BPlayerTeamTBL _PlayerTeam_TBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;
        BPlayerTeam _PlayerTeam_Data = null;

        if (!_TBL.FindFromTBL(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[0], out _Data))
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[0]);
            return;
        }

        if (!_PlayerTeam_TBL.FindFromTBL(_Data.m_Team, out _PlayerTeam_Data))
        {
            Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[0]);
            return;
        }

        string path = "UITexture/Materials/" + _PlayerTeam_Data.m_NewIcon;
        m_SceneUI.Set1stTeamLogo(path);

        if (!_TBL.FindFromTBL(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[1], out _Data))
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[1]);
            return;
        }

        if (!_PlayerTeam_TBL.FindFromTBL(_Data.m_Team, out _PlayerTeam_Data))
        {
            Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[1]);
            return;
        }

        path = "UITexture/Materials/" + _PlayerTeam_Data.m_NewIcon;
        m_SceneUI.Set2ndTeamLogo(path);

        if (!_TBL.FindFromTBL(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[2], out _Data))
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[2]);
            return;
        }

        if (!_PlayerTeam_TBL.FindFromTBL(_Data.m_Team, out _PlayerTeam_Data))
        {
            Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[2]);
            return;
        }
        
        path = "UITexture/Materials/" + _PlayerTeam_Data.m_NewIcon;
        m_SceneUI.Set3ndTeamLogo(path);

        if (!_TBL.FindFromTBL(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[3], out _Data))
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[3]);
            return;
        }
         
        if (!_PlayerTeam_TBL.FindFromTBL(_Data.m_Team, out _PlayerTeam_Data))
        {
             Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[3]);
             return;
        }

        path = "UITexture/Materials/" + _PlayerTeam_Data.m_NewIcon;
        m_SceneUI.Set4ndTeamLogo(path);

        BCommonStringTBL _CStringTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

        // 우승했다면
        if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_ChampTeam != 0)
        {
            // 다음 씬 세팅
            if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason >= 8)
                LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_Scene = GameScene.LeagueSettingScene;
            else
            {
                // At season 8 or later the next scene is LeagueSettingScene. Below that,
                // m_AgainLastSeason picks the hidden-select scene over the end scene; for example,
                // season 5 with the flag false gives LeagueEndScene.
                if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_AgainLastSeason == true)
                    LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_Scene = GameScene.LeagueHiddenSelectScene;
                else
                    LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_Scene = GameScene.LeagueEndScene;
            }

            // The chosen scene is written to storage here, and OnMonthPlayerCloseButton later
            // pushes this same stored value.
            LEVEL_MANAGER.m_GameDataStorage.WriteLeagueSceneData();

            m_SceneUI.SetTitleText(_CStringTable.GetString(220431));

            // Passes the champion's 1-based position among the four ranked teams. If the champion
            // is not among them, no call is made.
            for (int i = 0; i < 4; ++i)
            {
                if(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[i] == LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_ChampTeam)
                {
                    m_SceneUI.SetEndPostSeason(i + 1);
                    break;
                }
            }

            // Uses the previous season's rank, so season 3 asks GetSeasonRank for 2. The byte cast
            // is unchecked, so a season of 0 gives -1, which becomes 255.
            int LastSeason = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason - 1;

            int ResultNum = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetSeasonRank((byte)LastSeason);

            // Only ranks 1 to 4 set a rank text; any other value leaves it unset.
            if (ResultNum == 1)
                m_SceneUI.SetEndPostSeasonRank(_CStringTable.GetString(220204)); //우승
            else if (ResultNum == 2)
                m_SceneUI.SetEndPostSeasonRank(_CStringTable.GetString(220205)); //준우승
            else if (ResultNum == 3)
                m_SceneUI.SetEndPostSeasonRank(_CStringTable.GetString(220206)); //3위
            else if (ResultNum == 4)
                m_SceneUI.SetEndPostSeasonRank(_CStringTable.GetString(220207)); //4위
        }
        // 우승 못했다면
        else
        {
            // 결과창이라 어느 시리즈인지
            var series = LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.GetThisSeries();
            // Only the type of the first series returned decides the branch. Series types other
            // than playoff and Korean series set no rank or state.
            m_SceneUI.SetTitleText(_CStringTable.GetString(220199));

            switch (series[0].m_type)
            {
                case SERIES_TYPE.eST_PLAYOFF:
                {
                    int Result = 0;
                    m_SceneUI.SetEndPostSeasonRank(_CStringTable.GetString(220209)); //플레이오프

                    // The loop does not break, so the last matching index is used. If the player's
                    // team is not among the four, Result stays 0 and 0 is passed on.
                    for (int i = 0; i < 4; ++i)
                    {
                        if (LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[i] == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID)
                        {
                            Result = i + 1;
                        }
                    }

                    m_SceneUI.SetEndPlayOffState(Result);
                    break;
                }
                case SERIES_TYPE.eST_KOREAN_SERIES:
                {
                    int Result = 0;
                    m_SceneUI.SetEndPostSeasonRank(_CStringTable.GetString(220210)); //한국시리즈

                    for (int i = 0; i < 4; ++i)
                    {
                        if (LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[i] == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID)
                        {
                            Result = i + 1;
                        }
                    }

                    m_SceneUI.SetEndKoreanSeriesState(Result);
                }
                break;
            }
        }

    }

    /// <summary>
    /// Fills and shows the MVP popup for the champion team. The title starts with the season
    /// number, or with string 220542 from season 8 on. The batter and pitcher rank lists are
    /// rebuilt before the best-GP player of m_ChampTeam is fetched. The reward group is shown only
    /// when that player is on the player's own team.
    /// </summary>
    private void ShowMonthlyPlayer()
    {
        m_PlayerPopupUI.ShowUI(true);
        BCommonStringTBL _NewCStringTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        m_PlayerPopupUI.SetMonthPlayerCloseButtonText(_NewCStringTable.GetString(220340)); //닫기

        if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason >= 8)
            m_PlayerPopupUI.SetTitle(_NewCStringTable.GetString(220542) + _NewCStringTable.GetString(220143) + " " + _NewCStringTable.GetString(220199) + " " + _NewCStringTable.GetString(220191)); //월간 MVP
        else
            m_PlayerPopupUI.SetTitle(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason + _NewCStringTable.GetString(220143) + " " + _NewCStringTable.GetString(220199) + " " + _NewCStringTable.GetString(220191)); //월간 MVP
        
        m_PlayerPopupUI.SetPlayerTitle();

         // MVP 설정
        LEVEL_MANAGER.m_GameRankManager.SetBatterRankList();
        LEVEL_MANAGER.m_GameRankManager.SetPitcherRankList();

        PlayerCard _NewPlayer = LEVEL_MANAGER.m_GameRankManager.GetGPBestPlayer(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_ChampTeam);

        SetPlayerInfo(_NewPlayer);

        if (_NewPlayer.GetTeamID() == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID)
        {
            BLeagueRewardTBL _RewardTable = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_REWARD_TBL) as BLeagueRewardTBL;
            BLeagueReward _Reward = null;

            // If the PS MVP reward entry is missing, the method logs and returns before setting
            // the reward group, so its visibility stays as it was.
            if (!_RewardTable.FindFromTBL(eLEAGUE_REWARD_TYPE.eLET_PS_MVP, out _Reward))
            {
                Debug.LogError("BLeagueRewardTBL ID not Exist!! ID : ");
                return;
            }

            m_PlayerPopupUI.ShowMonthPlayerRewardGroup(true);
            m_PlayerPopupUI.SetMonthPlayerRewardItem(_Reward.m_RewardItemUID, _Reward.m_RewardItemCount);
        }
        else
        {
            m_PlayerPopupUI.ShowMonthPlayerRewardGroup(false);
        }
    }

    /// <summary>
    /// The team mini logo path is m_InitialIcon plus "_mat" under UITexture/Materials. A failed
    /// team lookup logs and returns, so no player info is set. Star, year, name and position always
    /// come from the base info for the card ID, while the GP value comes from the card that was
    /// passed in.
    /// </summary>
    private void SetPlayerInfo(PlayerCard player)
    {
        uint teamUID = player.GetTeamID();

        BTeamTBL _TeamTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
        BTeam team = null;

        if (!_TeamTable.FindFromTBL(teamUID, out team))
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + teamUID);
            return;
        }

        BPlayerTeamTBL _PlayerTeamTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;
        BPlayerTeam playerTeam = null;

        if (!_PlayerTeamTable.FindFromTBL(team.m_Team, out playerTeam))
        {
            Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + teamUID);
            return;
        }

        string path = "UITexture/Materials/" + playerTeam.m_InitialIcon + "_mat";
        m_PlayerPopupUI.SetMonthPlayerTeamMiniLogo(path);

        BPlayerCardBaseInfo BaseInfo = new BPlayerCardBaseInfo();
        BaseInfo.initialize(player.GetCardID());

        // For the player's own team, the owned card with the same card ID is shown when the card
        // manager has one; otherwise the base info is shown.
        if (teamUID == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID)
        {
            PlayerCard myCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoCardID(player.GetCardID());
            
            if (myCard != null)
            {
                m_PlayerPopupUI.DisplayPlayerInfo(myCard);
            }
            else
            {
                m_PlayerPopupUI.DisplayPlayerInfo(BaseInfo);
            }
        }
        else
        {
            m_PlayerPopupUI.DisplayPlayerInfo(BaseInfo);
        }

        m_PlayerPopupUI.SetMonthPlayerStarText(BaseInfo.GetGrade().ToString());
        m_PlayerPopupUI.SetMonthPlayerYearText(BaseInfo.GetYear().ToString());

        m_PlayerPopupUI.SetMonthPlayerNameText(BaseInfo.GetName());
        m_PlayerPopupUI.SetMonthPlayerPositionText(Utility.GetDefPositionString(BaseInfo.GetMainPosition()));
        m_PlayerPopupUI.SetMonthPlayerGPText(player.GetTotalRecordValue(PLAYERCARD_RECORD.GONG_POINT).ToString());
    }

    /// <summary>
    /// Removes this scene and the league main scene, then pushes the scene that ResultDisplay
    /// stored in m_matchResultStorage.
    /// </summary>
    private void OnMonthPlayerCloseButton()
    {
        LEVEL_MANAGER.DeleteScene(GameScene.PostSeasonResultScene);
        LEVEL_MANAGER.DeleteScene(GameScene.LeagueMainScene);

        LEVEL_MANAGER.PushScene(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_Scene, false);
    }

    /// <summary>
    /// With a champion set, each back press opens and refills the MVP popup and returns false.
    /// Otherwise it returns true without showing anything.
    /// </summary>
    public bool OnBackButton()
    {
        // 우승했다면
        if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_ChampTeam != 0)
        {
            ShowMonthlyPlayer();
            return false;
        }
        else
            return true;
    }

    /// <summary>
    /// Joystick, UI event, report and motion callbacks are left empty, so this scene ignores them.
    /// </summary>
    public override void RJoystickOnPress(RJoyStick stick)
    {
    }

    public override void RJoyStickOnRelease(RJoyStick stick)
    {
    }

    public override void RJoyStickOnChange(RJoyStick stick)
    {
    }

	public override void OnUIEvent(GameObject go, POINTER_INFO pInfo)
	{
	}

	public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go)
	{
	}

	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
	{
	}

	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
	{
	}


    /// <summary>
    /// Passes each Unity GUI event on to Utility.OnGUI.
    /// </summary>
    void OnGUI()
    {
        Utility.OnGUI();
    }
}
