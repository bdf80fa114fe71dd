using UnityEngine;

/// <summary>
/// Groups the five scene objects of one best-position slot. AttachUI fills them by name lookup and
/// SetBestPosition writes into them; m_Position is looked up but nothing in this class writes to
/// it.
/// </summary>
public class NameCard
{
    public GameObject m_Select;
    public GameObject m_Grade;
    public GameObject m_Name;
    public GameObject m_Team;
    public GameObject m_Position;
}

/// <summary>
/// Wraps the league-result screen. AttachUI looks up every object by name once and caches it in a
/// field. After that, each Show method switches a whole group on or off, and each Set method writes
/// text, a texture or an active flag into the cached objects. Every setter dereferences these
/// fields, so AttachUI (through Initialize) has to run before any of them.
/// </summary>
public class LeagueResultSceneUI
{
    private GameObject	m_TitleText;
    private GameObject	m_BackGround;
    private GameObject	m_TitleBackGround;

    private GameObject	m_LeagueResultGroup;
    private GameObject	m_LeagueResultRankText;
    private GameObject	m_LeagueResultText;
    /// <summary>
    /// SetLeagueResultTrophy switches all five icons off and then turns exactly one back on, so at
    /// most one trophy is visible after each call.
    /// </summary>
    public GameObject	m_Trophy1Icon;
    public GameObject	m_Trophy2Icon;
    public GameObject	m_Trophy3Icon;
    public GameObject	m_Trophy4Icon;
    public GameObject	m_Trophy5Icon;

    private GameObject	m_LeagueTargetGroup;
    /// <summary>
    /// Each LeagueTargetList pairs a goal's text with its achievement icon; the team, batter and
    /// pitcher goals are filled separately in AttachUI.
    /// </summary>
    private LeagueTargetList m_TeamTarget;
    private LeagueTargetList m_BatterTarget;
    private LeagueTargetList m_PitcherTarget;

    private GameObject	m_LeaguePlayerGroup;
    private GameObject	m_LeaguePlayerTeamLogo;
    private GameObject	m_LeaguePlayerTeamText;
    private GameObject	m_LeagueBatterTrophy;
    private GameObject	m_LeaguePitcherTrophy;
    private GameObject	m_MyTrophyIcon;
    private GameObject	m_RecordTitle1;
    private GameObject	m_RecordValue1;
    private GameObject	m_RecordTitle2;
    private GameObject	m_RecordValue2;
    private GameObject	m_RecordTitle3;
    private GameObject	m_RecordValue3;
    private GameObject	m_RecordTitle4;
    private GameObject	m_RecordValue4;
    private GameObject	m_RecordTitle5;
    private GameObject	m_RecordValue5;
    private GameObject	m_RecordTitle6;
    private GameObject	m_RecordValue6;
    private GameObject	m_PlayerCardInfo_Pos;
    /// <summary>
    /// Created and initialized in AttachUI, then kept hidden until ShowLeaguePlayerGroup(true)
    /// turns it on.
    /// </summary>
    private PlayerCardDisplay m_PlayerCard;

    private GameObject	m_LeagueRewardGroup;
    private GameObject	m_LeagueRewardNameText;
    private GameObject	m_LeagueRewardDesc;
    private GameObject  m_LeagueEndRewardItemIcon;
    private GameObject  m_LeagueEndRewardItemCount;
    private GameObject	m_LeagueEndRewardItemCountBack;

    private GameObject m_LeagueBestPositionGroup;
    /// <summary>
    /// Indexed by the numeric value of BPLAYER_DEF_POSITION. AttachUI fills only indices 1 to 9, so
    /// index 0 stays null and SetBestPosition needs a position whose value is 1 to 9.
    /// </summary>
    private NameCard[] m_BestPosition;
    private GameObject	m_BestPositionDesc;

    /// <summary>
    /// Index i holds the button named "Page{i+1}Button", so Page1Button is at index 0;
    /// SetActivePage compares these indices with the cast page value.
    /// </summary>
    private GameObject[] m_PageButton;

    private void Start()
    {
        // Start only delegates; because Initialize is public, it can also be called directly.
        Initialize();
    }

	public void Initialize()
    {
        // The tool is built and its UI info loaded before any object lookup below; the instance is
        // not kept after Initialize returns.
        UIAdjustTool uiAdjustTool = new UIAdjustTool();
        uiAdjustTool.LoadUIInfo();

        AttachUI();
    }

    /// <summary>
    /// GameObject.Find returns only active objects. Every named object must therefore be active in
    /// the scene when this runs, or its field stays null and the matching setter throws later.
    /// </summary>
    private void AttachUI()
    {
        m_TitleText = GameObject.Find("TitleText");
        m_BackGround = GameObject.Find("BackGround");
        m_TitleBackGround = GameObject.Find("TitleBackGround");

        m_LeagueResultGroup = GameObject.Find("LeagueResultGroup");
        m_LeagueResultRankText = GameObject.Find("LeagueResultRankText");
        m_LeagueResultText = GameObject.Find("LeagueResultText");
        m_Trophy1Icon = GameObject.Find("SeasonTrophy1Icon");
        m_Trophy2Icon = GameObject.Find("SeasonTrophy2Icon");
        m_Trophy3Icon = GameObject.Find("SeasonTrophy3Icon");
        m_Trophy4Icon = GameObject.Find("SeasonTrophy4Icon");
        m_Trophy5Icon = GameObject.Find("SeasonTrophy5Icon");

        m_LeagueTargetGroup = GameObject.Find("LeagueTargetGroup");
        m_TeamTarget = new LeagueTargetList();
        m_TeamTarget.m_AchievementIcon = GameObject.Find("TeamTargetAchievementIcon");
        m_TeamTarget.m_Text = GameObject.Find("TeamTargetText");
        m_BatterTarget = new LeagueTargetList();
        m_BatterTarget.m_AchievementIcon = GameObject.Find("BatterTargetAchievementIcon");
        m_BatterTarget.m_Text = GameObject.Find("BatterTargetText");
        m_PitcherTarget = new LeagueTargetList();
        m_PitcherTarget.m_AchievementIcon = GameObject.Find("PitcherTargetAchievementIcon");
        m_PitcherTarget.m_Text = GameObject.Find("PitcherTargetText");

        m_LeaguePlayerGroup = GameObject.Find("LeaguePlayerGroup");
        m_LeaguePlayerTeamLogo = GameObject.Find("LeaguePlayerTeamLogo");
        m_LeaguePlayerTeamText = GameObject.Find("LeaguePlayerTeamText");
        m_LeagueBatterTrophy = GameObject.Find("LeagueBatterTrophy");
        m_LeaguePitcherTrophy = GameObject.Find("LeaguePitcherTrophy");
        m_MyTrophyIcon = GameObject.Find("MyTrophyIcon");
        m_RecordTitle1 = GameObject.Find("RecordTitle1");
        m_RecordValue1 = GameObject.Find("RecordValue1");
        m_RecordTitle2 = GameObject.Find("RecordTitle2");
        m_RecordValue2 = GameObject.Find("RecordValue2");
        m_RecordTitle3 = GameObject.Find("RecordTitle3");
        m_RecordValue3 = GameObject.Find("RecordValue3");
        m_RecordTitle4 = GameObject.Find("RecordTitle4");
        m_RecordValue4 = GameObject.Find("RecordValue4");
        m_RecordTitle5 = GameObject.Find("RecordTitle5");
        m_RecordValue5 = GameObject.Find("RecordValue5");
        m_RecordTitle6 = GameObject.Find("RecordTitle6");
        m_RecordValue6 = GameObject.Find("RecordValue6");

        m_LeagueRewardGroup = GameObject.Find("LeagueRewardGroup");
        m_LeagueRewardNameText = GameObject.Find("LeagueRewardNameText");
        m_LeagueRewardDesc = GameObject.Find("LeagueRewardDesc");
        m_LeagueEndRewardItemIcon = GameObject.Find("LeagueEndRewardItemIcon");
        m_LeagueEndRewardItemCount = GameObject.Find("LeagueEndRewardItemCount");
		m_LeagueEndRewardItemCountBack = GameObject.Find("LeagueEndRewardItemCountBack");

        // The best-position group is looked up under the scene name "EntryGroup", not a name
        // matching the field.
        m_LeagueBestPositionGroup = GameObject.Find("EntryGroup");
        m_BestPosition = new NameCard[10];
		// Starts at 1 to match the position values. Utility.GetCardPositionCompactName(i) supplies
		// the short name inside each object name, so slot i's parts are "EntryMember" + shortName
		// + "_Select", "_Grade", "_PlayerName", "_Logo" and "_PosName".
		for (int i = 1; i < 10; ++i)
		{
			string shortName = Utility.GetCardPositionCompactName(i);
			m_BestPosition[i] = new NameCard();
			m_BestPosition[i].m_Select = GameObject.Find("EntryMember" + shortName + "_Select");
			m_BestPosition[i].m_Grade = GameObject.Find("EntryMember" + shortName + "_Grade");
			m_BestPosition[i].m_Name = GameObject.Find("EntryMember" + shortName + "_PlayerName");
			m_BestPosition[i].m_Team = GameObject.Find("EntryMember" + shortName + "_Logo");
			m_BestPosition[i].m_Position = GameObject.Find("EntryMember" + shortName + "_PosName");
		}
        m_BestPositionDesc = GameObject.Find("BestPositionDesc");

        // Eleven buttons are found here, and SetActivePage loops over exactly eleven, so the two
        // counts have to change together.
        m_PageButton = new GameObject[11];
        m_PageButton[0] = GameObject.Find("Page1Button");
        m_PageButton[1] = GameObject.Find("Page2Button");
        m_PageButton[2] = GameObject.Find("Page3Button");
        m_PageButton[3] = GameObject.Find("Page4Button");
        m_PageButton[4] = GameObject.Find("Page5Button");
        m_PageButton[5] = GameObject.Find("Page6Button");
        m_PageButton[6] = GameObject.Find("Page7Button");
        m_PageButton[7] = GameObject.Find("Page8Button");
        m_PageButton[8] = GameObject.Find("Page9Button");
        m_PageButton[9] = GameObject.Find("Page10Button");
        m_PageButton[10] = GameObject.Find("Page11Button");

        m_PlayerCardInfo_Pos = GameObject.Find("PlayerCardInfo_Pos");

        // The cast with "as" yields null if the table registered under this name is of another
        // type, and the GetString call below would then throw.
        BCommonStringTBL CommonStringTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        GameObject LeagueRecordTitle = GameObject.Find("LeagueRecordTitle");
        // The record-section heading is set once here; the six record titles are rewritten by
        // SetBatterRecord or SetPitcherRecord each time a record is shown.
        LeagueRecordTitle.GetComponent<SpriteText>().Text = CommonStringTable.GetString(220712); // {기록 지표}
        
        m_PlayerCard = new PlayerCardDisplay();
        // Initialize runs before SetActive(false), so the card is prepared while hidden and only
        // needs data and a position when shown.
        m_PlayerCard.Initialize();
        m_PlayerCard.SetActive(false);
    }

    public void SetTitleBackGround(bool title)
    {
        // Exactly one of the two backgrounds is active after any call: true shows the title
        // background, false the plain one.
        if (title)
        {
            m_BackGround.SetActive(false);
            m_TitleBackGround.SetActive(true);
        }
        else
        {
            m_BackGround.SetActive(true);
            m_TitleBackGround.SetActive(false);
        }
    }

    public void SetTitle(string text)
    {
        m_TitleText.GetComponent<SpriteText>().Text = text;
    }

    public void ShowLeagueResultGroup(bool show)
    {
        m_LeagueResultGroup.SetActive(show);
    }

    public void SetLeagueResultRank(int rank)
    {
        BCommonStringTBL CommonStringTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;       
        // The number and the table string are joined with no separator; for example rank 3 shows
        // "3" followed directly by the suffix string.
        m_LeagueResultRankText.GetComponent<SpriteText>().Text = rank + CommonStringTable.GetString(220228); //위
    }

	public void SetLeagueResultTrophy(int rank)
	{
        m_Trophy1Icon.SetActive(false);
        m_Trophy2Icon.SetActive(false);
        m_Trophy3Icon.SetActive(false);
        m_Trophy4Icon.SetActive(false);
        m_Trophy5Icon.SetActive(false);
        // Ranks 1 to 4 all show the fourth icon, and any other value, including 0, negatives and 5
        // or more, shows the fifth; icons 1 to 3 stay hidden on every path.
        switch (rank)
        {
            case 1:
            case 2:
            case 3:
            case 4:
                m_Trophy4Icon.SetActive(true);
                break;
            default:
                m_Trophy5Icon.SetActive(true);
                break;
        }
	}

    public void SetLeagueResultText(string text)
    {
        m_LeagueResultText.GetComponent<SpriteText>().Text = text;
    }

    public void ShowLeagueTargetGroup(bool show)
    {
        m_LeagueTargetGroup.SetActive(show);
    }

    public void SetTeamTargetTitle(string text)
    {
        m_TeamTarget.m_Text.GetComponent<SpriteText>().Text = text;
    }

    public void SetTeamTargetAchieve(bool achieve)
    {
        m_TeamTarget.m_AchievementIcon.SetActive(achieve);
    }

    public void SetBatterTargetTitle(string text)
    {
        m_BatterTarget.m_Text.GetComponent<SpriteText>().Text = text;
    }

    public void SetBatterTargetAchieve(bool achieve)
    {
        m_BatterTarget.m_AchievementIcon.SetActive(achieve);
    }

    public void SetPitcherTargetTitle(string text)
    {
        m_PitcherTarget.m_Text.GetComponent<SpriteText>().Text = text;
    }

    public void SetPitcherTargetAchieve(bool achieve)
    {
        m_PitcherTarget.m_AchievementIcon.SetActive(achieve);
    }

    public void ShowLeaguePlayerGroup(bool show)
    {
        m_LeaguePlayerGroup.SetActive(show);
        // The card display is switched together with the group so that both appear and disappear
        // as one.
        m_PlayerCard.SetActive(show);
    }

    public void SetLeaguePlayerTeamName(string name)
    {
        m_LeaguePlayerTeamText.GetComponent<SpriteText>().Text = name;
    }

    public void SetLeaguePlayerTeamLogo(string path)
    {
        // Resources.Load returns null for a path that is not found, and the "as" cast gives null
        // for a non-Material asset; either way a null material is passed on.
        Material material = Resources.Load(path) as Material;
        m_LeaguePlayerTeamLogo.GetComponent<UIButton>().SetMaterial(material);
    }

    public void DisplayPlayerInfo(PlayerCard playerCard)
    {
        // 선수카드 이미지
        m_PlayerCard.DisplayPlayerCard(playerCard);
        // The card is drawn first and then moved to the world position of the PlayerCardInfo_Pos
        // anchor; both overloads follow this order.
        m_PlayerCard.AdjustPos(m_PlayerCardInfo_Pos.transform.position);
    }

    public void DisplayPlayerInfo(BPlayerCardBaseInfo baseInfo)
    {
        m_PlayerCard.DisplayPlayerCard(baseInfo);
        m_PlayerCard.AdjustPos(m_PlayerCardInfo_Pos.transform.position);
    }

    /// <summary>
    /// Slot order differs from parameter order. Slot 1 gets ab, slots 2 and 3 get avg and obp with
    /// three decimals, slot 4 gets hr, slot 5 rbi and slot 6 sb; for example avg 0.3125 shows as
    /// "0.313".
    /// </summary>
    public void SetBatterRecord(int ab, float avg, float obp, int rbi, int hr, int sb)
    {
        BCommonStringTBL CommonStringTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        m_RecordTitle1.GetComponent<SpriteText>().Text = CommonStringTable.GetString(220122); // 타수
        m_RecordTitle2.GetComponent<SpriteText>().Text = CommonStringTable.GetString(220045); // 안타
        m_RecordTitle3.GetComponent<SpriteText>().Text = CommonStringTable.GetString(220126); // 출루율
        m_RecordTitle4.GetComponent<SpriteText>().Text = CommonStringTable.GetString(220048); // 홈런
        m_RecordTitle5.GetComponent<SpriteText>().Text = CommonStringTable.GetString(220047); // 타점
        m_RecordTitle6.GetComponent<SpriteText>().Text = CommonStringTable.GetString(220049); // 도루
        m_RecordValue1.GetComponent<SpriteText>().Text = ab.ToString();
        m_RecordValue2.GetComponent<SpriteText>().Text = string.Format("{0:F3}", avg);
        m_RecordValue3.GetComponent<SpriteText>().Text = string.Format("{0:F3}", obp);
        m_RecordValue4.GetComponent<SpriteText>().Text = hr.ToString();
        m_RecordValue5.GetComponent<SpriteText>().Text = rbi.ToString();
        m_RecordValue6.GetComponent<SpriteText>().Text = sb.ToString();

        // The batter trophy is shown and the pitcher trophy hidden, so the last record setter
        // called decides which trophy is visible.
        m_LeagueBatterTrophy.SetActive(true);
        m_LeaguePitcherTrophy.SetActive(false);
    }

    /// <summary>
    /// Reuses the same six title/value slots as SetBatterRecord, rewriting every title. Slot 1
    /// shows innings, 2 and 3 wins and losses, 4 era with two decimals (3.456 shows as "3.46"), 5
    /// saves and 6 strikeouts.
    /// </summary>
    public void SetPitcherRecord(float era, int outs, int win, int lose, int save, int so)
    {
        BCommonStringTBL CommonStringTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        m_RecordTitle1.GetComponent<SpriteText>().Text = CommonStringTable.GetString(220039); // 이닝
        m_RecordTitle2.GetComponent<SpriteText>().Text = CommonStringTable.GetString(220071); // 승
        m_RecordTitle3.GetComponent<SpriteText>().Text = CommonStringTable.GetString(220072); // 패
        m_RecordTitle4.GetComponent<SpriteText>().Text = CommonStringTable.GetString(220038); // EA
        m_RecordTitle5.GetComponent<SpriteText>().Text = CommonStringTable.GetString(220042); // 세이브
        m_RecordTitle6.GetComponent<SpriteText>().Text = CommonStringTable.GetString(220067); // 탈삼진
        m_RecordValue2.GetComponent<SpriteText>().Text = win.ToString();
        m_RecordValue3.GetComponent<SpriteText>().Text = lose.ToString();
        m_RecordValue4.GetComponent<SpriteText>().Text = string.Format("{0:F2}", era);
        m_RecordValue5.GetComponent<SpriteText>().Text = save.ToString();
        m_RecordValue6.GetComponent<SpriteText>().Text = so.ToString();

        // Outs are turned into innings: three outs make one inning and the remainder is shown in
        // thirds. For example, outs 20 gives in1 6 and in2 2, shown as "6 2/3", while outs 21
        // gives "7".
        int in1 = outs / 3;
        int in2 = outs % 3;
        if (in2 == 0)
        {
            m_RecordValue1.GetComponent<SpriteText>().Text = in1.ToString();
        }
        else
        {
            m_RecordValue1.GetComponent<SpriteText>().Text = in1 + " " + in2 + "/3";
        }

        m_LeagueBatterTrophy.SetActive(false);
        m_LeaguePitcherTrophy.SetActive(true);
    }

    public void ShowMyTrophyIcon(bool bShow)
    {
        m_MyTrophyIcon.SetActive(bShow);
    }

    public void ShowLeagueRewardGroup(bool show)
    {
        m_LeagueRewardGroup.SetActive(show);
    }

    public void SetLeagueRewardDesc(string text)
    {
        // The text goes through Utility.GetLinePeedText before display; SetBestPositionDesc and
        // SetLeagueResultText show their text unchanged.
        string modifyText = Utility.GetLinePeedText(text);
        m_LeagueRewardDesc.GetComponent<SpriteText>().Text = modifyText;
    }

    /// <summary>
    /// The item is looked up by UID in the item table. Itembase is read right after the lookup with
    /// no null check, so itemUID must exist in the table.
    /// </summary>
    public void SetLeagueRewardItem(uint itemUID, uint itemCount)
    {
        // TBL 데이터
        BItemTBL itemTBL = (GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL);
        ItemInfo Itembase = null;
        itemTBL.FindFromTBL(itemUID, out Itembase);

        // Point rewards put the count into the name line, for example itemCount 500 gives "500
        // {name} {prefix}", and hide the count badge with its backing. Other items show ItemName
        // and the count in the badge.
        if (Itembase.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_POINT)
        {
            BCommonStringTBL CommonStringTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
            string prefix = CommonStringTable.GetString(220238); // 보유 
            string name = CommonStringTable.GetString(220271); // 강화포인트
            m_LeagueRewardNameText.GetComponent<SpriteText>().Text = string.Format("{0} {1} {2}", itemCount, name, prefix);
            m_LeagueEndRewardItemCount.SetActive(false);
			m_LeagueEndRewardItemCountBack.SetActive(false);
        }
        else
        {
            m_LeagueRewardNameText.GetComponent<SpriteText>().Text = Itembase.ItemName;
            m_LeagueEndRewardItemCount.SetActive(true);
			m_LeagueEndRewardItemCountBack.SetActive(true);
            m_LeagueEndRewardItemCount.GetComponent<SpriteText>().Text = itemCount.ToString();
        }

        // Both branches load the icon from the "AssetBundle_Texture_Icon" bundle under the key
        // "Texture/" + ItemIcon.
        string ItemTextureKey = "Texture/" + Itembase.ItemIcon;
        m_LeagueEndRewardItemIcon.GetComponent<UIButton>().SetTexture(AssetBundleManager.LoadAssetBundleData("AssetBundle_Texture_Icon", ItemTextureKey) as Texture2D);
    }

    public void ShowLeagueBestPositionGroup(bool show)
    {
        m_LeagueBestPositionGroup.SetActive(show);
    }

    /// <summary>
    /// The enum value indexes m_BestPosition directly, so only positions whose slot AttachUI filled
    /// (1 to 9) can be written.
    /// </summary>
    public void SetBestPosition(BPLAYER_DEF_POSITION position, int star, int year, string name, string logo, bool myPlayer)
    {
        // 선택 
        m_BestPosition[(int)position].m_Select.SetActive(myPlayer);
        // 고과 등급
        string gradeTextureKey = "UITexture/player class_" + star.ToString("D2");
        // The star count is zero-padded to two digits, so star 3 loads "UITexture/player
        // class_03".
        m_BestPosition[(int)position].m_Grade.GetComponent<UIButton>().SetTexture(Resources.Load(gradeTextureKey) as Texture2D);
        // 선수 이름        
        m_BestPosition[(int)position].m_Name.GetComponent<SpriteText>().Text = year.ToString().Substring(2) + " " + name;
        // 팀 로고
        m_BestPosition[(int)position].m_Team.GetComponent<UIButton>().SetTexture(Resources.Load(logo) as Texture2D);
    }

    public void SetBestPositionDesc(string text)
    {
        m_BestPositionDesc.GetComponent<SpriteText>().Text = text;
    }
    
    public void SetActivePage(eLEAGUE_RESULT_PAGE page)
    {
        // The page buttons mark the page shown (the pages turn with Next and Prev): only the
        // current page's button is enabled. The loop covers the eleven buttons found in AttachUI,
        // so every eLEAGUE_RESULT_PAGE value needs to map to 0–10.
        for (int i = 0; i < 11; ++i)
        {
            // The page enum is cast and compared with each button index; a page value outside 0–10
            // matches no index and leaves every button disabled.
            if (i == (int)page)
                m_PageButton[i].GetComponent<UIButton>().controlIsEnabled = true;
            else
                m_PageButton[i].GetComponent<UIButton>().controlIsEnabled = false;
        }
    }
}
