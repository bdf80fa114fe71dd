/// <summary>
/// Holds references to the hall-of-fame scene objects and offers setters that the scene manager
/// calls to show, hide and fill them. Initialize loads UI adjustment data, and AttachUI then finds
/// every object by name with GameObject.Find, so each setter depends on that lookup having
/// succeeded. Season and trophy rows are indexed by zero-based season, title buttons by BATTER_HOF
/// and PITCHER_HOF values, and best-position slots by BPLAYER_DEF_POSITION. The record panel's six
/// title and value slots are rewritten for the batter or pitcher layout on every call.
/// </summary>
public class LeagueHallOfFameSceneUI
{
    private UnityEngine.GameObject m_BackGround;
    private UnityEngine.GameObject m_TitleText;
    private UnityEngine.GameObject m_LeagueEndRankTableGroup;
    private LeagueTrophyTable[] m_SeasonTrophyList;    // リーグ順位（６シーズン + ハイドシーズン）
    /// <summary>
    /// Shown only while the end rank table is shown, in place of m_BackGround.
    /// </summary>
    private UnityEngine.GameObject m_LeagueEndRankTableBack;
    private UnityEngine.GameObject m_LeagueRankDesc;
    private UnityEngine.GameObject m_SeasonTableGroup;

    private LeagueHOFTable   m_HOFTableTitle;	// テーブルタイトル
    private LeagueHOFTable[] m_HOFTable;    // テーブル（６シーズン + ハイドシーズン）

    // 歴代優勝選手
    private UnityEngine.GameObject m_TilteHolderGroup;
    private UnityEngine.GameObject m_TilteHolderBatterText;
    /// <summary>
    /// One ButtonGroup per batter title, indexed by BATTER_HOF; Button1 and Button2 are the two
    /// variants that SetBatterButtonEnable swaps.
    /// </summary>
    private ButtonGroup[] m_BatterButton;
    private UnityEngine.GameObject m_TilteHolderPitcherText;
    /// <summary>
    /// Pitcher counterpart of m_BatterButton, indexed by PITCHER_HOF.
    /// </summary>
    private ButtonGroup[] m_PitcherButton;
    private UnityEngine.GameObject m_BestPositionButtonText;

    // 歴代優勝選手が所属していたチーム
    private UnityEngine.GameObject m_LeaguePlayerGroup;
    private UnityEngine.GameObject m_LeaguePlayerTeamLogo;
    private UnityEngine.GameObject m_LeaguePlayerTeamText;

    // トロフィー
    private UnityEngine.GameObject m_LeagueBatterTrophy;
    private UnityEngine.GameObject m_LeaguePitcherTrophy;
    private UnityEngine.GameObject m_MyTrophyIcon;

    // 成績
    private UnityEngine.GameObject m_RecordTitle1;
    /// <summary>
    /// Six title and value label pairs shared by both record layouts; SetBatterRecord and
    /// SetPitcherRecord rewrite every title and value each time.
    /// </summary>
    private UnityEngine.GameObject m_RecordValue1;
    private UnityEngine.GameObject m_RecordTitle2;
    private UnityEngine.GameObject m_RecordValue2;
    private UnityEngine.GameObject m_RecordTitle3;
    private UnityEngine.GameObject m_RecordValue3;
    private UnityEngine.GameObject m_RecordTitle4;
    private UnityEngine.GameObject m_RecordValue4;
    private UnityEngine.GameObject m_RecordTitle5;
    private UnityEngine.GameObject m_RecordValue5;
    private UnityEngine.GameObject m_RecordTitle6;
    private UnityEngine.GameObject m_RecordValue6;

    // 名鑑
    private UnityEngine.GameObject      m_PlayerCardInfo_Pos;	// 名鑑カード
    /// <summary>
    /// Card view that is created, initialized and hidden in AttachUI, and moved to
    /// m_PlayerCardInfo_Pos after each display.
    /// </summary>
    private PlayerCardDisplay           m_PlayerCard;

    // ベストポジション
    private UnityEngine.GameObject m_LeagueBestPositionGroup;
    /// <summary>
    /// Indexed by BPLAYER_DEF_POSITION cast to int. AttachUI fills indices from 1 up, so element 0
    /// stays null.
    /// </summary>
    private NameCard[] m_BestPosition;

    private UnityEngine.GameObject m_BackButton;
    private UnityEngine.GameObject m_NextButton;
    private UnityEngine.GameObject m_PageGroup;
    /// <summary>
    /// Eleven page buttons, of which SetActivePage toggles only the first nine.
    /// </summary>
    private UnityEngine.GameObject[] m_PageButton;

    // Use this for initialization
    private void Start()
    {
        Initialize();
    }

    /// <summary>
    /// Called by the scene manager right after construction. The level manager must already be in
    /// GlobalData, because AttachUI reads the string table through it.
    /// </summary>
    public void Initialize()
    {
        // UI調整ツールクラスを生成してUI情報の読み込み
        UIAdjustTool tool = new UIAdjustTool();
        tool.LoadUIInfo();

        // UIコントローラの当て込み
        AttachUI();
    }

    /// <summary>
    /// Every lookup uses GameObject.Find, which returns only active objects, so these names must be
    /// active when this runs. A name that is not found leaves the field null, and the matching
    /// setter throws when it uses it.
    /// </summary>
    private void AttachUI()
    {
        m_BackGround = UnityEngine.GameObject.Find("BackGround");
        m_TitleText = UnityEngine.GameObject.Find("TitleText");
        m_LeagueEndRankTableGroup = UnityEngine.GameObject.Find("LeagueEndRankTableGroup");

        // リーグ順位
        string name = null;
        // One trophy row per season. Names use the prefix Season plus a one-based number, so index
        // 0 looks up Season1Rank, Season1Trophy1Icon and so on.
        m_SeasonTrophyList = new LeagueTrophyTable[ConstValue.s_HallOfFamePosition];

        for (int i = 0; i < m_SeasonTrophyList.Length; i++)
        {
            name = "Season" + (i + 1);
            m_SeasonTrophyList[i] = new LeagueTrophyTable();
            m_SeasonTrophyList[i].m_Group = UnityEngine.GameObject.Find(name + "Rank");
            m_SeasonTrophyList[i].m_Trophy1Icon = UnityEngine.GameObject.Find(name + "Trophy1Icon");
            m_SeasonTrophyList[i].m_Trophy2Icon = UnityEngine.GameObject.Find(name + "Trophy2Icon");
            m_SeasonTrophyList[i].m_Trophy3Icon = UnityEngine.GameObject.Find(name + "Trophy3Icon");
            m_SeasonTrophyList[i].m_Trophy4Icon = UnityEngine.GameObject.Find(name + "Trophy4Icon");
            m_SeasonTrophyList[i].m_Trophy5Icon = UnityEngine.GameObject.Find(name + "Trophy5Icon");
            m_SeasonTrophyList[i].m_SeasonText = UnityEngine.GameObject.Find(name + "SeasonText");
            m_SeasonTrophyList[i].m_RankText = UnityEngine.GameObject.Find(name + "RankText");
        }

        m_LeagueEndRankTableBack = UnityEngine.GameObject.Find("LeagueEndRankTableBack");
        m_LeagueRankDesc = UnityEngine.GameObject.Find("LeagueRankDesc");
        m_SeasonTableGroup = UnityEngine.GameObject.Find("SeasonTableGroup");

        // タイトル
        m_HOFTableTitle = new LeagueHOFTable();
        // The title row has no button; only its two header labels are looked up.
        m_HOFTableTitle.m_SeasonTableTitleSeason = UnityEngine.GameObject.Find("SeasonTableTitleSeason");
        m_HOFTableTitle.m_SeasonTableTitleTrophy = UnityEngine.GameObject.Find("SeasonTableTitleTrophy");

        // シーズン（６シーズン + ハイドシーズン）
        m_HOFTable = new LeagueHOFTable[ConstValue.s_HallOfFamePosition];
        for (int i = 0; i < m_HOFTable.Length; i++)
        {
            m_HOFTable[i] = new LeagueHOFTable();
            // Row i uses objects numbered i+1; for example, season index 0 uses
            // SeasonTableButton1, SeasonTableTitleSeason1 and SeasonTableTitleTrophy1.
            m_HOFTable[i].m_SeasonTableButton = UnityEngine.GameObject.Find("SeasonTableButton" + (i + 1));
            m_HOFTable[i].m_SeasonTableTitleSeason = UnityEngine.GameObject.Find("SeasonTableTitleSeason" + (i + 1));
            m_HOFTable[i].m_SeasonTableTitleTrophy = UnityEngine.GameObject.Find("SeasonTableTitleTrophy" + (i + 1));
        }

        m_TilteHolderGroup = UnityEngine.GameObject.Find("TilteHolderGroup");
        m_TilteHolderBatterText = UnityEngine.GameObject.Find("TilteHolderBatterText");     // 打者

        // 打者成績タイトル
        m_BatterButton = new ButtonGroup[ConstValue.s_HallOfFameHitterNum];
        // Every slot gets an empty ButtonGroup first, and four of them are then filled by name at
        // their BATTER_HOF index.
        for (int i = 0; i < m_BatterButton.Length; i++)
            m_BatterButton[i] = new ButtonGroup();

        // タイトル表示（上段
        m_BatterButton[(int)BATTER_HOF.eBHOF_AVG].m_Button1 = UnityEngine.GameObject.Find("AVG1Button");    // テキストあり
        m_BatterButton[(int)BATTER_HOF.eBHOF_AVG].m_Button2 = UnityEngine.GameObject.Find("AVG2Button");    // テキストなし
        m_BatterButton[(int)BATTER_HOF.eBHOF_AVG].m_Text    = UnityEngine.GameObject.Find("AVGButtonText");

        m_BatterButton[(int)BATTER_HOF.eBHOF_HR].m_Button1  = UnityEngine.GameObject.Find("HR1Button");     // テキストあり
        m_BatterButton[(int)BATTER_HOF.eBHOF_HR].m_Button2  = UnityEngine.GameObject.Find("HR2Button");     // テキストなし
        m_BatterButton[(int)BATTER_HOF.eBHOF_HR].m_Text     = UnityEngine.GameObject.Find("HRButtonText");

        m_BatterButton[(int)BATTER_HOF.eBHOF_RBI].m_Button1 = UnityEngine.GameObject.Find("RBI1Button");    // テキストあり
        m_BatterButton[(int)BATTER_HOF.eBHOF_RBI].m_Button2 = UnityEngine.GameObject.Find("RBI2Button");    // テキストなし
        m_BatterButton[(int)BATTER_HOF.eBHOF_RBI].m_Text    = UnityEngine.GameObject.Find("RBIButtonText");

        m_BatterButton[(int)BATTER_HOF.eBHOF_SB].m_Button1  = UnityEngine.GameObject.Find("SB1Button");     // テキストあり
        m_BatterButton[(int)BATTER_HOF.eBHOF_SB].m_Button2  = UnityEngine.GameObject.Find("SB2Button");     // テキストなし
        m_BatterButton[(int)BATTER_HOF.eBHOF_SB].m_Text     = UnityEngine.GameObject.Find("SBButtonText");
        

        // 投手成績タイトル
        m_TilteHolderPitcherText   = UnityEngine.GameObject.Find("TilteHolderPitcherText");	 // 投手
        // Sized by s_HallOfFamePitcherNum, and filled below for the four PITCHER_HOF values.
        m_PitcherButton = new ButtonGroup[ConstValue.s_HallOfFamePitcherNum];
        for (int i = 0; i < m_PitcherButton.Length; i++)
            m_PitcherButton[i] = new ButtonGroup();

        // タイトル表示（上段  
        m_PitcherButton[(int)PITCHER_HOF.ePHOF_ERA].m_Button1 = UnityEngine.GameObject.Find("ERA1Button");// テキストあり
        m_PitcherButton[(int)PITCHER_HOF.ePHOF_ERA].m_Button2 = UnityEngine.GameObject.Find("ERA2Button");// テキストなし
        m_PitcherButton[(int)PITCHER_HOF.ePHOF_ERA].m_Text    = UnityEngine.GameObject.Find("ERAButtonText");

        m_PitcherButton[(int)PITCHER_HOF.ePHOF_S].m_Button1   = UnityEngine.GameObject.Find("S1Button");  // テキストあり
        m_PitcherButton[(int)PITCHER_HOF.ePHOF_S].m_Button2   = UnityEngine.GameObject.Find("S2Button");  // テキストなし
        m_PitcherButton[(int)PITCHER_HOF.ePHOF_S].m_Text      = UnityEngine.GameObject.Find("SButtonText");

        m_PitcherButton[(int)PITCHER_HOF.ePHOF_SO].m_Button1  = UnityEngine.GameObject.Find("SO1Button");// テキストあり
        m_PitcherButton[(int)PITCHER_HOF.ePHOF_SO].m_Button2  = UnityEngine.GameObject.Find("SO2Button");// テキストなし
        m_PitcherButton[(int)PITCHER_HOF.ePHOF_SO].m_Text     = UnityEngine.GameObject.Find("SOButtonText");

        m_PitcherButton[(int)PITCHER_HOF.ePHOF_W].m_Button1   = UnityEngine.GameObject.Find("W1Button"); // テキストあり
        m_PitcherButton[(int)PITCHER_HOF.ePHOF_W].m_Button2   = UnityEngine.GameObject.Find("W2Button"); // テキストなし
        m_PitcherButton[(int)PITCHER_HOF.ePHOF_W].m_Text      = UnityEngine.GameObject.Find("WButtonText");


        m_BestPositionButtonText = UnityEngine.GameObject.Find("BestPositionButtonText");
        m_LeaguePlayerGroup = UnityEngine.GameObject.Find("LeaguePlayerGroup");
        m_LeaguePlayerTeamLogo = UnityEngine.GameObject.Find("LeaguePlayerTeamLogo");
        m_LeaguePlayerTeamText = UnityEngine.GameObject.Find("LeaguePlayerTeamText");
        m_LeagueBatterTrophy = UnityEngine.GameObject.Find("LeagueBatterTrophy");
        m_LeaguePitcherTrophy = UnityEngine.GameObject.Find("LeaguePitcherTrophy");
        m_MyTrophyIcon = UnityEngine.GameObject.Find("MyTrophyIcon");

        m_RecordTitle1 = UnityEngine.GameObject.Find("RecordTitle1");
        m_RecordValue1 = UnityEngine.GameObject.Find("RecordValue1");
        m_RecordTitle2 = UnityEngine.GameObject.Find("RecordTitle2");
        m_RecordValue2 = UnityEngine.GameObject.Find("RecordValue2");
        m_RecordTitle3 = UnityEngine.GameObject.Find("RecordTitle3");
        m_RecordValue3 = UnityEngine.GameObject.Find("RecordValue3");
        m_RecordTitle4 = UnityEngine.GameObject.Find("RecordTitle4");
        m_RecordValue4 = UnityEngine.GameObject.Find("RecordValue4");
        m_RecordTitle5 = UnityEngine.GameObject.Find("RecordTitle5");
        m_RecordValue5 = UnityEngine.GameObject.Find("RecordValue5");
        m_RecordTitle6 = UnityEngine.GameObject.Find("RecordTitle6");
        m_RecordValue6 = UnityEngine.GameObject.Find("RecordValue6");

        // The best-position group is the scene object named EntryGroup.
        m_LeagueBestPositionGroup = UnityEngine.GameObject.Find("EntryGroup");

        // ベストポジション
        m_BestPosition = new NameCard[ConstValue.s_HallOfFameBullpenNum];
        // The loop starts at 1, so m_BestPosition[0] is never created. Slot names come from
        // Utility.GetCardPositionCompactName, giving EntryMember plus that name plus a suffix such
        // as _Grade.
        for (int i = 1; i < ConstValue.s_HallOfFameBullpenNum; i++)
        {
            string posName = Utility.GetCardPositionCompactName(i);

            m_BestPosition[i] = new NameCard();
            m_BestPosition[i].m_Select = UnityEngine.GameObject.Find("EntryMember" + posName + "_Select");
            m_BestPosition[i].m_Grade = UnityEngine.GameObject.Find("EntryMember" + posName + "_Grade");
            m_BestPosition[i].m_Name = UnityEngine.GameObject.Find("EntryMember" + posName + "_PlayerName");
            m_BestPosition[i].m_Team = UnityEngine.GameObject.Find("EntryMember" + posName + "_Logo");
            m_BestPosition[i].m_Position = UnityEngine.GameObject.Find("EntryMember" + posName + "_PosName");
        }

        m_NextButton = UnityEngine.GameObject.Find("NextButton");
        m_BackButton = UnityEngine.GameObject.Find("BackButton");
        m_PageGroup = UnityEngine.GameObject.Find("PageGroup");

        // Each page button is found by its one-based number, Page1Button to Page11Button.
        m_PageButton = new UnityEngine.GameObject[11];
        m_PageButton[0] = UnityEngine.GameObject.Find("Page1Button");
        m_PageButton[1] = UnityEngine.GameObject.Find("Page2Button");
        m_PageButton[2] = UnityEngine.GameObject.Find("Page3Button");
        m_PageButton[3] = UnityEngine.GameObject.Find("Page4Button");
        m_PageButton[4] = UnityEngine.GameObject.Find("Page5Button");
        m_PageButton[5] = UnityEngine.GameObject.Find("Page6Button");
        m_PageButton[6] = UnityEngine.GameObject.Find("Page7Button");
        m_PageButton[7] = UnityEngine.GameObject.Find("Page8Button");
        m_PageButton[8] = UnityEngine.GameObject.Find("Page9Button");
        m_PageButton[9] = UnityEngine.GameObject.Find("Page10Button");
        m_PageButton[10] = UnityEngine.GameObject.Find("Page11Button");

        m_PlayerCardInfo_Pos = UnityEngine.GameObject.Find("PlayerCardInfo_Pos");

        // The card view starts hidden, and ShowLeaguePlayerGroup turns it on together with the
        // player group.
        m_PlayerCard = new PlayerCardDisplay();
        m_PlayerCard.Initialize();
        m_PlayerCard.SetActive(false);

        // 文字列テーブルクラスの取得
        BCommonStringTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        // This header is set once here, and no field keeps a reference to it.
        UnityEngine.GameObject.Find("LeagueRecordTitle").GetComponent<SpriteText>().Text = tbl.GetString(220712);  // "歴代優勝成績"
    }

    /// <summary>
    /// タイトルテキスト設定
    /// </summary>
    public void SetTitle(string text)
    {
        // Replaces the whole title; callers build the full string, including any season prefix.
        m_TitleText.GetComponent<SpriteText>().Text = text;
    }
    /// <summary>
    /// テーブルグループの表示設定
    /// </summary>
    public void ShowSeasonTableGroup(bool show)
    {
        m_SeasonTableGroup.SetActive(show);
    }
    /// <summary>
    /// リーグ終了順位グループの表示設定
    /// </summary>
    public void ShowLeagueEndRankTableGroup(bool show)
    {
        m_LeagueEndRankTableGroup.SetActive(show);

        // The rank table and the general background swap places: showing the table shows its own
        // backdrop and hides m_BackGround, and hiding the table reverses both.
        if (show)
        {
            m_LeagueEndRankTableBack.SetActive(true);
            m_BackGround.SetActive(false);
        }
        else
        {
            m_LeagueEndRankTableBack.SetActive(false);
            m_BackGround.SetActive(true);
        }
    }
    /// <summary>
    /// リーグ終了順位を設定
    /// </summary>
    public void SetLeagueEndRank(int season, int rank)
    {
        BCommonStringTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

        // The season label is the one-based season; for example, season 0 shows 1 followed by the
        // season string.
        m_SeasonTrophyList[season].m_SeasonText.GetComponent<SpriteText>().Text = (season + 1) + tbl.GetString(220143);	// "シーズン"

        // All five trophy icons are cleared first, so a row that is filled again never keeps an
        // old icon.
        m_SeasonTrophyList[season].m_Trophy1Icon.SetActive(false);
        m_SeasonTrophyList[season].m_Trophy2Icon.SetActive(false);
        m_SeasonTrophyList[season].m_Trophy3Icon.SetActive(false);
        m_SeasonTrophyList[season].m_Trophy4Icon.SetActive(false);
        m_SeasonTrophyList[season].m_Trophy5Icon.SetActive(false);

        // 未プレイ
        if (rank == 0)
        {
            // 現在プレイシーズンならテキスト変更
            if (GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueSeason == (season + 1))
            {
                // m_LeagueSeason is one-based, so season index 2 is current when m_LeagueSeason is
                // 3. Other unplayed seasons get an empty rank text.
                m_SeasonTrophyList[season].m_RankText.GetComponent<SpriteText>().Text = tbl.GetString(220227);	// "プレイ中"
            }else{
                m_SeasonTrophyList[season].m_RankText.GetComponent<SpriteText>().Text = string.Empty;
            }
        }
        else
        {
            // "位"
            m_SeasonTrophyList[season].m_Group.SetActive(true);
            // The row group is activated only here, for a played season; an unplayed season leaves
            // m_Group as it was found. The text is the rank followed by a suffix string.
            m_SeasonTrophyList[season].m_RankText.GetComponent<SpriteText>().Text = rank + tbl.GetString(220228);

            // Ranks 1 to 4 each have their own icon, and rank 5 and every higher rank share the
            // fifth icon.
            switch (rank)
            {
                case 1: m_SeasonTrophyList[season].m_Trophy1Icon.SetActive(true); break;
                case 2: m_SeasonTrophyList[season].m_Trophy2Icon.SetActive(true); break;
                case 3: m_SeasonTrophyList[season].m_Trophy3Icon.SetActive(true); break;
                case 4: m_SeasonTrophyList[season].m_Trophy4Icon.SetActive(true); break;
                default: m_SeasonTrophyList[season].m_Trophy5Icon.SetActive(true); break;
            }
        }
    }
    /// <summary>
    /// リーグ終了順位の説明文を設定
    /// </summary>
    public void SetLeagueRankDesc(string text)
    {
        m_LeagueRankDesc.GetComponent<SpriteText>().Text = text;
    }
    /// <summary>
    /// 歴代優勝選手テーブルのタイトル設定(シーズン)
    /// </summary>
    public void SetSeasonTableSeasonTitleText(string text)
    {
        m_HOFTableTitle.m_SeasonTableTitleSeason.GetComponent<SpriteText>().Text = text;
    }
    /// <summary>
    /// 歴代優勝選手テーブルのタイトル設定(優勝回数)
    /// </summary>
    public void SetSeasonTableTrophyTitleText(string text)
    {
        m_HOFTableTitle.m_SeasonTableTitleTrophy.GetComponent<SpriteText>().Text = text;
    }
    /// <summary>
    /// シーズンボタンの有効無効設定
    /// </summary>
    public void SetEnableSeasonButton(int season, bool enable, string seasonText, string trophyText)
    {
        // controlIsEnabled decides whether the season button responds. Both labels are written
        // either way, so a disabled row still shows its text.
        m_HOFTable[season].m_SeasonTableButton.GetComponent<UIRadioBtn>().controlIsEnabled = enable;
        m_HOFTable[season].m_SeasonTableTitleSeason.GetComponent<SpriteText>().Text = seasonText;
        m_HOFTable[season].m_SeasonTableTitleTrophy.GetComponent<SpriteText>().Text = trophyText;
    }
    /// <summary>
    /// 歴代優勝選手テーブルグループの表示設定
    /// </summary>
    public void ShowTilteHolderGroup(bool show)
    {
        m_TilteHolderGroup.SetActive(show);
    }
    /// <summary>
    /// 歴代優勝選手テーブルの打者テキスト設定
    /// </summary>
    public void SetTilteHolderBatterText(string text)
    {
        m_TilteHolderBatterText.GetComponent<SpriteText>().Text = text;
    }

    /// <summary>
    /// 打者ボタンの有効無効設定
    /// </summary>
    public void SetBatterButtonEnable(BATTER_HOF type, bool enable)
    {
        // Exactly one of the two variants is active: Button1 when enable is true, Button2
        // otherwise.
        if (enable)
        {
            m_BatterButton[(int)type].m_Button1.SetActive(true);
            m_BatterButton[(int)type].m_Button2.SetActive(false);
        }else{
            m_BatterButton[(int)type].m_Button1.SetActive(false);
            m_BatterButton[(int)type].m_Button2.SetActive(true);
        }
    }
    /// <summary>
    /// 打者ボタンの文字列設定
    /// </summary>
    public void SetBatterButtonText(BATTER_HOF type, string text)
    {
        // The label is a separate object from both variants, so swapping variants leaves its text
        // as set here.
        m_BatterButton[(int)type].m_Text.GetComponent<SpriteText>().Text = text;
    }
    /// <summary>
    /// 歴代優勝選手テーブルの投手テキスト設定
    /// </summary>
    public void SetTilteHolderPitcherText(string text)
    {
        m_TilteHolderPitcherText.GetComponent<SpriteText>().Text = text;
    }
    /// <summary>
    /// 投手ボタンの有効無効設定
    /// </summary>
    public void SetPitcherButtonEnable(PITCHER_HOF type, bool enable)
    {
        // Same two-variant swap as SetBatterButtonEnable, indexed by PITCHER_HOF.
        if (enable)
        {
            m_PitcherButton[(int)type].m_Button1.SetActive(true);
            m_PitcherButton[(int)type].m_Button2.SetActive(false);
        }
        else
        {
            m_PitcherButton[(int)type].m_Button1.SetActive(false);
            m_PitcherButton[(int)type].m_Button2.SetActive(true);
        }
    }
    /// <summary>
    /// 投手ボタンの文字列設定
    /// </summary>
    public void SetPitcherButtonText(PITCHER_HOF type, string text)
    {
        m_PitcherButton[(int)type].m_Text.GetComponent<SpriteText>().Text = text;
    }
    /// <summary>
    /// ベストポジションボタンの文字列設定
    /// </summary>
    public void SetBestPositionButtonText(string text)
    {
        m_BestPositionButtonText.GetComponent<SpriteText>().Text = text;
    }
    /// <summary>
    /// 歴代優勝選手が所属していたチームグループの表示設定
    /// </summary>
    public void ShowLeaguePlayerGroup(bool show)
    {
        // The player card view is toggled with the group, so hiding the group also hides the card.
        m_LeaguePlayerGroup.SetActive(show);
        m_PlayerCard.SetActive(show);
    }
    /// <summary>
    /// 歴代優勝選手が所属してたチーム名を設定
    /// </summary>
    public void SetLeaguePlayerTeamName(string name)
    {
        m_LeaguePlayerTeamText.GetComponent<SpriteText>().Text = name;
    }
    /// <summary>
    /// 歴代優勝選手が所属してたチームロゴを設定
    /// </summary>
    public void SetLeaguePlayerTeamLogo(string path)
    {
        // Resources.Load returns null when no asset exists at the path, and the as-cast gives null
        // when the asset is not a Material; that null is passed on to SetMaterial.
        UnityEngine.Material material = UnityEngine.Resources.Load(path) as UnityEngine.Material;
        m_LeaguePlayerTeamLogo.GetComponent<UIButton>().SetMaterial(material);
    }
    /// <summary>
    /// ジェネラル選手詳細情報を表示
    /// </summary>
    public void DisplayPlayerInfo(PlayerCard playerCard)
    {
        m_PlayerCard.DisplayPlayerCard(playerCard);
        // After either DisplayPlayerInfo overload fills the card, it is moved to the placeholder's
        // world position.
        m_PlayerCard.AdjustPos(m_PlayerCardInfo_Pos.transform.position);
    }
    /// <summary>
    /// オープン選手詳細情報を表示
    /// </summary>
    public void DisplayPlayerInfo(BPlayerCardBaseInfo baseInfo)
    {
        m_PlayerCard.DisplayPlayerCard(baseInfo);
        m_PlayerCard.AdjustPos(m_PlayerCardInfo_Pos.transform.position);
    }
    /// <summary>
    /// 打者成績をセットする
    /// </summary>
    public void SetBatterRecord(int ab, float avg, float obp, int rbi, int hr, int sb)
    {
        BCommonStringTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

        m_RecordTitle1.GetComponent<SpriteText>().Text = tbl.GetString(220122);	// "打数"
        m_RecordTitle2.GetComponent<SpriteText>().Text = tbl.GetString(220045);	// "打率"
        m_RecordTitle3.GetComponent<SpriteText>().Text = tbl.GetString(220126);	// "出塁率"
        m_RecordTitle4.GetComponent<SpriteText>().Text = tbl.GetString(220048);	// "本塁打"
        m_RecordTitle5.GetComponent<SpriteText>().Text = tbl.GetString(220047);	// "打点"
        m_RecordTitle6.GetComponent<SpriteText>().Text = tbl.GetString(220049);	// "盗塁数"

        m_RecordValue1.GetComponent<SpriteText>().Text = ab.ToString();
        // F3 gives three decimals; for example, an avg of 0.31234 shows as 0.312.
        m_RecordValue2.GetComponent<SpriteText>().Text = string.Format("{0:F3}", avg);
        m_RecordValue3.GetComponent<SpriteText>().Text = string.Format("{0:F3}", obp);
        // Value slot 4 shows hr and slot 5 shows rbi, matching the titles above rather than the
        // parameter order.
        m_RecordValue4.GetComponent<SpriteText>().Text = hr.ToString();
        m_RecordValue5.GetComponent<SpriteText>().Text = rbi.ToString();
        m_RecordValue6.GetComponent<SpriteText>().Text = sb.ToString();

        // Only one trophy image shows at a time: the batter one here, the pitcher one in
        // SetPitcherRecord.
        m_LeagueBatterTrophy.SetActive(true);
        m_LeaguePitcherTrophy.SetActive(false);
    }
    /// <summary>
    /// 投手成績をセットする
    /// </summary>
    public void SetPitcherRecord(float era, int outs, int win, int lose, int save, int so)
    {
        BCommonStringTBL tbl = (GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL)) as BCommonStringTBL;

        // The pitcher layout puts innings in slot 1 and ERA in slot 4, so the six labels hold
        // different stats than in SetBatterRecord.
        m_RecordTitle1.GetComponent<SpriteText>().Text = tbl.GetString(220039);	// "イニング"
        m_RecordTitle2.GetComponent<SpriteText>().Text = tbl.GetString(220071);	// "勝利"
        m_RecordTitle3.GetComponent<SpriteText>().Text = tbl.GetString(220072);	// "敗戦"
        m_RecordTitle4.GetComponent<SpriteText>().Text = tbl.GetString(220038);	// "防御率"
        m_RecordTitle5.GetComponent<SpriteText>().Text = tbl.GetString(220042);	// "セーブ"
        m_RecordTitle6.GetComponent<SpriteText>().Text = tbl.GetString(220067);	// "奪三振数"
        m_RecordValue2.GetComponent<SpriteText>().Text = win.ToString();
        m_RecordValue3.GetComponent<SpriteText>().Text = lose.ToString();
        // ERA uses two decimals; for example, 2.4567 shows as 2.46.
        m_RecordValue4.GetComponent<SpriteText>().Text = string.Format("{0:F2}", era);
        m_RecordValue5.GetComponent<SpriteText>().Text = save.ToString();
        m_RecordValue6.GetComponent<SpriteText>().Text = so.ToString();

        // 60で"20"、61で"20 1/3"に変換
        int integer = outs / 3;
        // outs / 3 is the whole innings and outs % 3 the extra thirds. For example, 62 outs gives
        // 20 and 2, shown as 20 2/3, and 0 outs shows 0.
        int numer   = outs % 3;
        if (numer == 0)
        {
            m_RecordValue1.GetComponent<SpriteText>().Text = integer.ToString();
        }
        else
        {
            m_RecordValue1.GetComponent<SpriteText>().Text = integer + " " + numer + "/3";
        }

        m_LeagueBatterTrophy.SetActive(false);
        m_LeaguePitcherTrophy.SetActive(true);
    }
    /// <summary>
    /// ジェネラル選手の自分のチームマークの表示設定
    /// </summary>
    public void ShowMyTrophyIcon(bool bShow)
    {
        m_MyTrophyIcon.SetActive(bShow);
    }
    /// <summary>
    /// オーダー情報の表示設定
    /// </summary>
    public void ShowLeagueBestPositionGroup(bool show)
    {
        m_LeagueBestPositionGroup.SetActive(show);
    }
    /// <summary>
    /// 歴史に残る選手のベストポジションをセットする
    /// </summary>
    /// <param name="position">ポジション</param>
    /// <param name="star">スター</param>
    /// <param name="year">年度</param>
    /// <param name="name">名前</param>
    /// <param name="logo">ロゴ</param>
    public void SetBestPosition(BPLAYER_DEF_POSITION position, int star, int year, string name, string logo, bool myPlayer)
    {
        // The selection marker shows only for position holders from the player's own team.
        m_BestPosition[(int)position].m_Select.SetActive(myPlayer);

        // The grade texture name uses star as two digits; for example, star 5 loads
        // UITexture/player class_05.
        string texPath = "UITexture/player class_" + star.ToString("D2");
        m_BestPosition[(int)position].m_Grade.GetComponent<UIButton>().SetTexture(UnityEngine.Resources.Load(texPath) as UnityEngine.Texture2D);
        // Substring(2) drops the first two characters of the year, so 1234 shows as 34. The year
        // needs at least two digits, or Substring throws.
        m_BestPosition[(int)position].m_Name.GetComponent<SpriteText>().Text = year.ToString().Substring(2) + " " + name;
        // logo is a resource path loaded as Texture2D, and a missing texture gives null.
        m_BestPosition[(int)position].m_Team.GetComponent<UIButton>().SetTexture(UnityEngine.Resources.Load(logo) as UnityEngine.Texture2D);
    }
    /// <summary>
    /// 次へ、戻るボタンの表示設定
    /// </summary>
    public void ShowSideButton(bool show)
    {
        // The back and next buttons always appear and disappear together.
        m_BackButton.SetActive(show);
        m_NextButton.SetActive(show);
    }
    /// <summary>
    /// ページグループの表示設定
    /// </summary>
    public void ShowPageGroup(bool show)
    {
        m_PageGroup.SetActive(show);
    }
    /// <summary>
    /// 有効なページ設定
    /// </summary>
    public void SetActivePage(byte page)
    {
        // Only the button whose index equals page is enabled, so a page of 9 or more leaves all
        // nine disabled.
        for (int i = 0; i < 9; i++)
        {
            if (i == page)
            {
                m_PageButton[i].GetComponent<UIButton>().controlIsEnabled = true;
            }else{
                m_PageButton[i].GetComponent<UIButton>().controlIsEnabled = false;
            }
        }
    }
}
