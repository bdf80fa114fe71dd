/*
 * Drives the league ranking screen. It looks up scene objects by name once, then rewrites column
 * headers and fills a scroll list with one row per team, batter or pitcher. Each row is taken from
 * a cache in the league data under the rank cache type, given text and a team icon, laid out by
 * copying geometry from template objects, and appended to the list. ClearRankData hands the rows
 * back to that cache. Initialize must run before any other public method, because every field
 * stays null until AttachUI fills it.
 */
using UnityEngine;

public class LeagueRankSceneUI
{
	/// <summary>
	/// Holds the UIScrollList that every row method appends to and that ClearRankData empties. Its
	/// component is fetched again on each use rather than being cached.
	/// </summary>
	GameObject	m_RankList				= null;

	/// <summary>
	/// Title text shown only on the team tab; SetSelectTab hides it for the batter and pitcher
	/// tabs.
	/// </summary>
	GameObject	m_RankTitle				= null;

	/// <summary>
	/// Container of the all/my player radio buttons, shown only while the batter or pitcher tab is
	/// selected.
	/// </summary>
	GameObject	m_PlayerRankGroup		= null;
	GameObject	m_AllPlayerRadioButton	= null;
	GameObject	m_MyPlayerRadioButton	= null;
	/// <summary>
	/// Tab buttons and their labels. SetSelectTab draws the unselected labels at half alpha, and
	/// SetPostSeasonTab hides the batter and pitcher pairs.
	/// </summary>
	GameObject	m_TeamRankTabButton		= null;
	GameObject	m_TeamRankTabText		= null;
	GameObject	m_BatterRankTabButton	= null;
	GameObject	m_BatterRankTabText		= null;
	GameObject	m_PitcherRankTabButton	= null;
	GameObject	m_PitcherRankTabText	= null;

	// 리스트 요소
	GameObject	m_Rank					= null;
	/// <summary>
	/// Template objects. AdjustPlayerRankUI copies their world position, width, height or character
	/// size onto each new row. They carry the same names as the row children, so they define the
	/// column layout for every row added after them.
	/// </summary>
	GameObject	m_RankBack				= null;
	GameObject	m_RankBack2				= null;
	GameObject	m_RankRank				= null;
	GameObject	m_RankName				= null;
	GameObject	m_RankNameGroup			= null;
	GameObject	m_RankNameText			= null;
	GameObject	m_RankNameStarText		= null;
	GameObject	m_RankNameYearText		= null;
	GameObject	m_RankNameStarIcon		= null;
	GameObject	m_RankTeam				= null;
	GameObject	m_RankRecord1			= null;
	GameObject	m_RankRecord2			= null;
	GameObject	m_RankRecord3			= null;
	GameObject	m_RankRecord4			= null;
	GameObject	m_RankRecord5			= null;
	GameObject	m_RankRecord6			= null;
	GameObject	m_RankRecord7			= null;

	/// <summary>
	/// Seven header radio buttons, one per record column. Indexes 0 to 6 in SetFocusTitleButton map
	/// to buttons 1 to 7.
	/// </summary>
	GameObject	m_RankRecord1Button		= null;
	GameObject	m_RankRecord2Button		= null;
	GameObject	m_RankRecord3Button		= null;
	GameObject	m_RankRecord4Button		= null;
	GameObject	m_RankRecord5Button		= null;
	GameObject	m_RankRecord6Button		= null;
	GameObject	m_RankRecord7Button		= null;
	/// <summary>
	/// Seven header labels. Each Set...Page method rewrites their text, so the same seven columns
	/// carry team, batter or pitcher headings.
	/// </summary>
	GameObject  m_RankRecordTitle1		= null;
	GameObject  m_RankRecordTitle2		= null;
	GameObject  m_RankRecordTitle3		= null;
	GameObject  m_RankRecordTitle4		= null;
	GameObject  m_RankRecordTitle5		= null;
	GameObject  m_RankRecordTitle6		= null;
	GameObject  m_RankRecordTitle7		= null;

	void Start()
	{
	}

	/// <summary>
	/// Loads layout info through UIAdjustTool and then binds every field. Call it once before
	/// anything else, since the other methods dereference the fields without null checks.
	/// </summary>
	public void Initialize()
	{
		UIAdjustTool tool = new UIAdjustTool();
		// Runs before AttachUI, so the name lookups see the scene in whatever state this call
		// leaves it.
		tool.LoadUIInfo();
		AttachUI();
	}

	/// <summary>
	/// Binds fields with GameObject.Find, which returns only active objects and matches by name
	/// across the whole scene. Any object inactive at this moment leaves its field null. If a name
	/// occurs more than once, any one of the matches can be returned.
	/// </summary>
	void AttachUI()
	{
		m_RankList				= GameObject.Find("RankList");

		m_RankTitle				= GameObject.Find("RankTitleText");

		// Template row object. AdjustPlayerRankUI switches it on and off around each layout copy.
		m_Rank					= GameObject.Find("RankPrefab");

		m_PlayerRankGroup		= GameObject.Find("PlayerRankGroup");
		m_AllPlayerRadioButton	= GameObject.Find("AllPlayerRadioButton");
		m_MyPlayerRadioButton	= GameObject.Find("MyPlayerRadioButton");
		m_TeamRankTabButton		= GameObject.Find("TeamRankTabButton");
		m_TeamRankTabText		= GameObject.Find("TeamRankTabText");
		m_BatterRankTabButton	= GameObject.Find("BatterRankTabButton");
		m_BatterRankTabText		= GameObject.Find("BatterRankTabText");
		m_PitcherRankTabButton	= GameObject.Find("PitcherRankTabButton");
		m_PitcherRankTabText	= GameObject.Find("PitcherRankTabText");
		
		// Found globally by name. If a list row with the same child names already exists, one of
		// its children could be returned instead of the template.
		m_RankBack				= GameObject.Find("RankBack");
		m_RankBack2				= GameObject.Find("RankBack2");
		m_RankRank				= GameObject.Find("RankRank");
		m_RankName				= GameObject.Find("RankName");
		m_RankNameGroup			= GameObject.Find("RankNameGroup");
		m_RankNameText			= GameObject.Find("RankNameText");
		m_RankNameStarText		= GameObject.Find("RankNameStarText");
		m_RankNameYearText		= GameObject.Find("RankNameYearText");
		m_RankNameStarIcon		= GameObject.Find("RankNameStarIcon");
		m_RankTeam				= GameObject.Find("RankTeam");
		m_RankRecord1			= GameObject.Find("RankRecord1");
		m_RankRecord2			= GameObject.Find("RankRecord2");
		m_RankRecord3			= GameObject.Find("RankRecord3");
		m_RankRecord4			= GameObject.Find("RankRecord4");
		m_RankRecord5			= GameObject.Find("RankRecord5");
		m_RankRecord6			= GameObject.Find("RankRecord6");
		m_RankRecord7			= GameObject.Find("RankRecord7");

		m_RankRecord1Button		= GameObject.Find("Record1Button");
		m_RankRecord2Button		= GameObject.Find("Record2Button");
		m_RankRecord3Button		= GameObject.Find("Record3Button");
		m_RankRecord4Button		= GameObject.Find("Record4Button");
		m_RankRecord5Button		= GameObject.Find("Record5Button");
		m_RankRecord6Button		= GameObject.Find("Record6Button");
		m_RankRecord7Button		= GameObject.Find("Record7Button");
		m_RankRecordTitle1      = GameObject.Find("Record1");
		m_RankRecordTitle2      = GameObject.Find("Record2");
		m_RankRecordTitle3      = GameObject.Find("Record3");
		m_RankRecordTitle4      = GameObject.Find("Record4");
		m_RankRecordTitle5      = GameObject.Find("Record5");
		m_RankRecordTitle6      = GameObject.Find("Record6");
		m_RankRecordTitle7      = GameObject.Find("Record7");
		
		// String table taken from the level manager. The ids below select fixed labels for the
		// name, rank and team headers.
		BCommonStringTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		
		GameObject.Find("Name").GetComponent<SpriteText>().Text = tbl.GetString( 220718 );
		GameObject.Find("Rank").GetComponent<SpriteText>().Text = tbl.GetString( 220108 );
		GameObject.Find("Team").GetComponent<SpriteText>().Text = tbl.GetString( 220110 );
	}

	/// <summary>
	/// Toggles the player filter group. SetSelectTab calls it with false for the team tab and with
	/// true for the batter and pitcher tabs.
	/// </summary>
	public void ShowPlayerRankButtonGroup(bool show)
	{
		m_PlayerRankGroup.SetActive(show);
	}

	/// <summary>
	/// Returns every row object to the league data cache under the rank type, the same type the row
	/// methods use when taking a slot, and only then empties the list. Clearing first would leave
	/// no items to iterate.
	/// </summary>
	public void ClearRankData()
	{
		IUIListObject newItem = null;
		// Count is read on each pass, but the loop removes nothing, so it stays fixed and each row
		// is visited once.
		for(int i = 0; i < m_RankList.GetComponent<UIScrollList>().Count; ++i)
		{
			newItem = m_RankList.GetComponent<UIScrollList>().GetItem(i);
			
			GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.DestroyScheduleMatch(LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_RANK, newItem.gameObject);
		}
		
		m_RankList.GetComponent<UIScrollList>().ClearList(false);
	}
	
	public void SetRankTitle(string text)
	{
		m_RankTitle.GetComponent<SpriteText>().Text = text;
	}
	
	public void ShowRankTitle(bool show)
	{
		m_RankTitle.SetActive(show);
	}


	/// <summary>
	/// Only hides. Passing false does nothing, so tabs hidden here stay hidden unless something
	/// else turns them back on.
	/// </summary>
	public void SetPostSeasonTab(bool postSeason)
	{
        if (postSeason)
        {
            m_BatterRankTabButton.SetActive(false);
            m_BatterRankTabText.SetActive(false);
            m_PitcherRankTabButton.SetActive(false);
            m_PitcherRankTabText.SetActive(false);
        }
	}
	
	/// <summary>
	/// The selected tab label gets alpha 1 and the other two get alpha 0.5. Team shows the rank
	/// title and hides the player filter and the sortable headers; batter and pitcher do the
	/// reverse. A value outside these three cases changes nothing.
	/// </summary>
	public void SetSelectTab(RANK_TAB tab)
	{
		switch(tab)
		{
		case RANK_TAB.eRT_TEAM:
			m_TeamRankTabText.GetComponent<SpriteText>().SetColor(new Color(1.0f,1.0f,1.0f,1));
			m_BatterRankTabText.GetComponent<SpriteText>().SetColor(new Color(1.0f,1.0f,1.0f,0.5f));
			m_PitcherRankTabText.GetComponent<SpriteText>().SetColor(new Color(1.0f,1.0f,1.0f,0.5f));
			ShowPlayerRankButtonGroup(false);
			ShowTitleButton(false);
			ShowRankTitle(true);
			break;
		case RANK_TAB.eRT_BATTER:
			m_TeamRankTabText.GetComponent<SpriteText>().SetColor(new Color(1.0f,1.0f,1.0f,0.5f));
			m_BatterRankTabText.GetComponent<SpriteText>().SetColor(new Color(1.0f,1.0f,1.0f,1));
			m_PitcherRankTabText.GetComponent<SpriteText>().SetColor(new Color(1.0f,1.0f,1.0f,0.5f));
			ShowPlayerRankButtonGroup(true);
			ShowTitleButton(true);
			ShowRankTitle(false);
			break;
		case RANK_TAB.eRT_PITCHER:
			m_TeamRankTabText.GetComponent<SpriteText>().SetColor(new Color(1.0f,1.0f,1.0f,0.5f));
			m_BatterRankTabText.GetComponent<SpriteText>().SetColor(new Color(1.0f,1.0f,1.0f,0.5f));
			m_PitcherRankTabText.GetComponent<SpriteText>().SetColor(new Color(1.0f,1.0f,1.0f,1));
			ShowPlayerRankButtonGroup(true);
			ShowTitleButton(true);
			ShowRankTitle(false);
			break;
		}
	}

	/// <summary>
	/// Sets the seven headers for team rows. Columns 2 and 4 use the same string ids that
	/// SetTeamRankData appends to the streak count in column 7.
	/// </summary>
	public void SetTeamRankPage()
	{
		BCommonStringTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

		m_RankRecordTitle1.GetComponent<SpriteText>().Text = tbl.GetString(220116);
		m_RankRecordTitle2.GetComponent<SpriteText>().Text = tbl.GetString(220071);
		m_RankRecordTitle3.GetComponent<SpriteText>().Text = tbl.GetString(220117);
		m_RankRecordTitle4.GetComponent<SpriteText>().Text = tbl.GetString(220072);
		m_RankRecordTitle5.GetComponent<SpriteText>().Text = tbl.GetString(220118);
		m_RankRecordTitle6.GetComponent<SpriteText>().Text = tbl.GetString(220119);
		m_RankRecordTitle7.GetComponent<SpriteText>().Text = tbl.GetString(220120);
	}
	
	/// <summary>
	/// Builds one team row. It takes a cached slot, resolves the team and then its player team
	/// record, sets the icon and text, picks the striped background from index, aligns the row to
	/// the templates and appends it. If either lookup fails it logs and returns before AddItem, so
	/// no row is added.
	/// </summary>
	public void SetTeamRankData(int index, int rank, uint teamUID, int game, int win, int draw, int lose, float avg, float gameBehind, int Successive)
	{
		GameObject newObject = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.GetScheduleMatchSlot(LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_RANK);
		// Rows expose their parts by name through the container, so the names used below must
		// match children of the cached row object.
		UIListItemContainer itemContainer = newObject.GetComponent<UIListItemContainer>();
		
		BTeamTBL teamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		BTeam team = null;
		// The team record's m_Team keys the second lookup, and that lookup supplies the icon name.
		if (!teamTBL.FindFromTBL(teamUID, out team))
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + teamUID);
			return;
		}

		BPlayerTeamTBL playerTeamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;
		BPlayerTeam playerTeam=null;
		if(!playerTeamTBL.FindFromTBL(team.m_Team, out playerTeam))
		{
			Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + teamUID);
			return;
		}
		
		// 팀 마크 가져오기
		string materialName = "UITexture/Materials/" + playerTeam.m_InitialIcon + "_mat";
		// Loads the asset at UITexture/Materials/ followed by m_InitialIcon and _mat from a
		// Resources folder; an icon name of X loads UITexture/Materials/X_mat. A missing asset
		// gives null through the as cast, and that null is then passed to SetMaterial.
		Material newIconMaterial = Resources.Load(materialName) as Material;
		itemContainer.GetElement("RankTeam").gameObject.GetComponent<UIButton>().SetMaterial(newIconMaterial);
		
		itemContainer.GetTextElement("RankRank").Text = rank.ToString();
		itemContainer.GetTextElement("RankName").Text = team.m_Name;
		itemContainer.GetTextElement("RankRecord1").Text = game.ToString();
		itemContainer.GetTextElement("RankRecord2").Text = win.ToString();
		itemContainer.GetTextElement("RankRecord3").Text = draw.ToString();
		itemContainer.GetTextElement("RankRecord4").Text = lose.ToString();
		// avg uses three decimals, so 0.5 shows as 0.500. Games behind uses one decimal, so 2.5
		// stays 2.5 and 3 becomes 3.0.
		itemContainer.GetTextElement("RankRecord5").Text = string.Format("{0:F3}", avg);
		itemContainer.GetTextElement("RankRecord6").Text = string.Format("{0:F1}", gameBehind);
		
		// Team rows use the single RankName label, while player rows show the grouped name, grade
		// and year instead. Each row method sets both visibility flags explicitly rather than
		// relying on the slot's earlier state.
		itemContainer.transform.FindChild("RankNameGroup").gameObject.SetActive(false);
		itemContainer.GetTextElement("RankName").gameObject.SetActive(true);

		// Even index gets RankBack and odd index gets RankBack2, which gives alternating stripes:
		// 0 uses RankBack, 1 uses RankBack2, 2 uses RankBack. A negative odd index gives -1, not
		// 0, so it also takes RankBack2.
		if (index % 2 == 0)
		{
			itemContainer.GetElement("RankBack").gameObject.SetActive(true);
			itemContainer.GetElement("RankBack2").gameObject.SetActive(false);
		}
		else
		{
			itemContainer.GetElement("RankBack").gameObject.SetActive(false);
			itemContainer.GetElement("RankBack2").gameObject.SetActive(true);
		}

		BCommonStringTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		// Streak column. A value of 3 shows 3 followed by string 220071. A value of -2 passes
		// through Utility.FABS and is followed by string 220072. Zero shows a dash.
		if (Successive > 0)
		{
			itemContainer.GetTextElement("RankRecord7").Text = Successive.ToString() + tbl.GetString(220071);
		}
		else if (Successive < 0)
		{
			itemContainer.GetTextElement("RankRecord7").Text = Utility.FABS(Successive).ToString() + tbl.GetString(220072);
		}
		else
		{
			itemContainer.GetTextElement("RankRecord7").Text = "-";
		}
		
		// Layout is copied before AddItem, so the row joins the list already positioned.
		AdjustPlayerRankUI(itemContainer);

		m_RankList.GetComponent<UIScrollList>().AddItem(newObject);
	}

	/// <summary>
	/// Headers for the first batter page. AddBatterRankPage1 fills the matching row columns in the
	/// same order.
	/// </summary>
	public void SetBatterRankPage1()
	{
		BCommonStringTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

		m_RankRecordTitle1.GetComponent<SpriteText>().Text = tbl.GetString(220111);
		m_RankRecordTitle2.GetComponent<SpriteText>().Text = tbl.GetString(220116);
		m_RankRecordTitle3.GetComponent<SpriteText>().Text = tbl.GetString(220122);
		m_RankRecordTitle4.GetComponent<SpriteText>().Text = tbl.GetString(220045);
		m_RankRecordTitle5.GetComponent<SpriteText>().Text = tbl.GetString(220047);
		m_RankRecordTitle6.GetComponent<SpriteText>().Text = tbl.GetString(220048);
		m_RankRecordTitle7.GetComponent<SpriteText>().Text = tbl.GetString(220049);
	}

	/// <summary>
	/// Headers for the second batter page, matching the column order of AddBatterRankPage2.
	/// </summary>
	public void SetBatterRankPage2()
	{
		BCommonStringTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

		m_RankRecordTitle1.GetComponent<SpriteText>().Text = tbl.GetString(220046);
		m_RankRecordTitle2.GetComponent<SpriteText>().Text = tbl.GetString(220076);
		m_RankRecordTitle3.GetComponent<SpriteText>().Text = tbl.GetString(220078);
		m_RankRecordTitle4.GetComponent<SpriteText>().Text = tbl.GetString(220125);
		m_RankRecordTitle5.GetComponent<SpriteText>().Text = tbl.GetString(220126);
		m_RankRecordTitle6.GetComponent<SpriteText>().Text = tbl.GetString(220127);
		m_RankRecordTitle7.GetComponent<SpriteText>().Text = tbl.GetString(220113);
	}
	
	/// <summary>
	/// Batter page one row. It follows the same flow as SetTeamRankData, except that the name comes
	/// from playerInfo and RankNameGroup is shown. A failed team or player team lookup logs the id
	/// and returns with nothing added.
	/// </summary>
	public void AddBatterRankPage1(int index, int rank, BPlayerCardBaseInfo playerInfo, uint teamUID, string position, int game,  int ab, float avg, int rbi, int hr, int sb)
	{
		GameObject newObject = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.GetScheduleMatchSlot(LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_RANK);
		UIListItemContainer itemContainer = newObject.GetComponent<UIListItemContainer>();
		
		BTeamTBL teamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		BTeam team = null;
		if (!teamTBL.FindFromTBL(teamUID, out team))
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + teamUID);
			return;
		}
		BPlayerTeamTBL playerTeamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;
		BPlayerTeam playerTeam=null;
		if(!playerTeamTBL.FindFromTBL(team.m_Team, out playerTeam))
		{
			Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + team.m_Team);
			return;
		}
		
		// 팀 마크 가져오기
		string materialName = "UITexture/Materials/" + playerTeam.m_InitialIcon + "_mat";
		Material newIconMaterial = Resources.Load(materialName) as Material;
		itemContainer.GetElement("RankTeam").gameObject.GetComponent<UIButton>().SetMaterial(newIconMaterial);
		
		itemContainer.GetTextElement("RankRank").Text = rank.ToString();
		itemContainer.GetTextElement("RankNameText").Text = playerInfo.GetName();
		itemContainer.GetTextElement("RankNameStarText").Text = playerInfo.GetGrade().ToString();
		// Drops the first two characters of the year, so 2015 shows as 15. The year needs at least
		// two digits, because Substring(2) on a one-digit string throws.
		itemContainer.GetTextElement("RankNameYearText").Text = playerInfo.GetYear().ToString().Substring(2);
		// position is shown as given. The other columns are integers, except avg, which is
		// formatted to three decimals, so 0.3333 shows as 0.333.
		itemContainer.GetTextElement("RankRecord1").Text = position;
		itemContainer.GetTextElement("RankRecord2").Text = game.ToString();
		itemContainer.GetTextElement("RankRecord3").Text = ab.ToString();
		itemContainer.GetTextElement("RankRecord4").Text = string.Format("{0:F3}", avg);
		itemContainer.GetTextElement("RankRecord5").Text = rbi.ToString();
		itemContainer.GetTextElement("RankRecord6").Text = hr.ToString();
		itemContainer.GetTextElement("RankRecord7").Text = sb.ToString();
		
		itemContainer.transform.FindChild("RankNameGroup").gameObject.SetActive(true);
		itemContainer.GetTextElement("RankName").gameObject.SetActive(false);

		// 한 줄씩 번갈아 배경 변경
		if (index % 2 == 0)
		{
			itemContainer.GetElement("RankBack").gameObject.SetActive(true);
			itemContainer.GetElement("RankBack2").gameObject.SetActive(false);
		}
		else
		{
			itemContainer.GetElement("RankBack").gameObject.SetActive(false);
			itemContainer.GetElement("RankBack2").gameObject.SetActive(true);
		}

		AdjustPlayerRankUI(itemContainer);
		
		m_RankList.GetComponent<UIScrollList>().AddItem(newObject);
	}

	/// <summary>
	/// Batter page two row. hit, db and tb are shown as integers, slg, obp and ops at three
	/// decimals, and gp as an integer in the last column. The headers come from SetBatterRankPage2.
	/// </summary>
	public void AddBatterRankPage2(int index, int rank, BPlayerCardBaseInfo playerInfo, uint teamUID, int hit, int db, int tb, float slg, float obp, float ops, int gp)
	{
		GameObject newObject = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.GetScheduleMatchSlot(LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_RANK);
		UIListItemContainer itemContainer = newObject.GetComponent<UIListItemContainer>();
		
		BTeamTBL teamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		BTeam team = null;
		if (!teamTBL.FindFromTBL(teamUID, out team))
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + teamUID);
			return;
		}
		BPlayerTeamTBL playerTeamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;
		BPlayerTeam playerTeam=null;
		if(!playerTeamTBL.FindFromTBL(team.m_Team, out playerTeam))
		{
			Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + team.m_Team);
			return;
		}
		
		// 팀 마크 가져오기
		string materialName = "UITexture/Materials/" + playerTeam.m_InitialIcon + "_mat";
		Material newIconMaterial = Resources.Load(materialName) as Material;
		itemContainer.GetElement("RankTeam").gameObject.GetComponent<UIButton>().SetMaterial(newIconMaterial);
		
		itemContainer.GetTextElement("RankRank").Text = rank.ToString();
		itemContainer.GetTextElement("RankNameText").Text = playerInfo.GetName();
		itemContainer.GetTextElement("RankNameStarText").Text = playerInfo.GetGrade().ToString();
		itemContainer.GetTextElement("RankNameYearText").Text = playerInfo.GetYear().ToString().Substring(2);
		itemContainer.GetTextElement("RankRecord1").Text = hit.ToString();
		itemContainer.GetTextElement("RankRecord2").Text = db.ToString();
		itemContainer.GetTextElement("RankRecord3").Text = tb.ToString();
		itemContainer.GetTextElement("RankRecord4").Text = string.Format("{0:F3}", slg);
		itemContainer.GetTextElement("RankRecord5").Text = string.Format("{0:F3}", obp);
		itemContainer.GetTextElement("RankRecord6").Text = string.Format("{0:F3}", ops);
		itemContainer.GetTextElement("RankRecord7").Text = gp.ToString();
		
		itemContainer.transform.FindChild("RankNameGroup").gameObject.SetActive(true);
		itemContainer.GetTextElement("RankName").gameObject.SetActive(false);
		
		// 한 줄씩 번갈아 배경 변경
		if (index % 2 == 0)
		{
			itemContainer.GetElement("RankBack").gameObject.SetActive(true);
			itemContainer.GetElement("RankBack2").gameObject.SetActive(false);
		}
		else
		{
			itemContainer.GetElement("RankBack").gameObject.SetActive(false);
			itemContainer.GetElement("RankBack2").gameObject.SetActive(true);
		}

		AdjustPlayerRankUI(itemContainer);
		
		m_RankList.GetComponent<UIScrollList>().AddItem(newObject);
	}

	/// <summary>
	/// Headers for the first pitcher page, matching the column order of AddPitcherRankPage1.
	/// </summary>
	public void SetPitcherRankPage1()
	{
		BCommonStringTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

		m_RankRecordTitle1.GetComponent<SpriteText>().Text = tbl.GetString(220116);
		m_RankRecordTitle2.GetComponent<SpriteText>().Text = tbl.GetString(220039);
		m_RankRecordTitle3.GetComponent<SpriteText>().Text = tbl.GetString(220038);
		m_RankRecordTitle4.GetComponent<SpriteText>().Text = tbl.GetString(220071);
		m_RankRecordTitle5.GetComponent<SpriteText>().Text = tbl.GetString(220072);
		m_RankRecordTitle6.GetComponent<SpriteText>().Text = tbl.GetString(220042);
		m_RankRecordTitle7.GetComponent<SpriteText>().Text = tbl.GetString(220070);
	}

	/// <summary>
	/// The second pitcher page fills only six columns. The seventh header is set empty, and
	/// AddPitcherRankPage2 empties RankRecord7 to match.
	/// </summary>
	public void SetPitcherRankPage2()
	{
		BCommonStringTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

		m_RankRecordTitle1.GetComponent<SpriteText>().Text = tbl.GetString(220067);
		m_RankRecordTitle2.GetComponent<SpriteText>().Text = tbl.GetString(220068);
		m_RankRecordTitle3.GetComponent<SpriteText>().Text = tbl.GetString(220130);
		m_RankRecordTitle4.GetComponent<SpriteText>().Text = tbl.GetString(220131);
		m_RankRecordTitle5.GetComponent<SpriteText>().Text = tbl.GetString(220132);
		m_RankRecordTitle6.GetComponent<SpriteText>().Text = tbl.GetString(220113);
		m_RankRecordTitle7.GetComponent<SpriteText>().Text = string.Empty;
	}
	
	/// <summary>
	/// Pitcher page one row. outs is converted to innings further down instead of being shown raw,
	/// and it fills column 2.
	/// </summary>
	public void AddPitcherRankPage1(int index, int rank, BPlayerCardBaseInfo playerInfo, uint teamUID, int game, int outs, float era, int win, int lose, int save, int hold)
	{
		GameObject newObject = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.GetScheduleMatchSlot(LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_RANK);
		UIListItemContainer itemContainer = newObject.GetComponent<UIListItemContainer>();
		
		BTeamTBL teamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		BTeam team = null;
		if (!teamTBL.FindFromTBL(teamUID, out team))
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + teamUID);
			return;
		}
		BPlayerTeamTBL playerTeamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;
		BPlayerTeam playerTeam=null;
		if(!playerTeamTBL.FindFromTBL(team.m_Team, out playerTeam))
		{
			Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + team.m_Team);
			return;
		}
		
		// 팀 마크 가져오기
		string materialName = "UITexture/Materials/" + playerTeam.m_InitialIcon + "_mat";
		Material newIconMaterial = Resources.Load(materialName) as Material;
		itemContainer.GetElement("RankTeam").gameObject.GetComponent<UIButton>().SetMaterial(newIconMaterial);
		
		itemContainer.GetTextElement("RankRank").Text = rank.ToString();
		itemContainer.GetTextElement("RankNameText").Text = playerInfo.GetName();
		itemContainer.GetTextElement("RankNameStarText").Text = playerInfo.GetGrade().ToString();
		itemContainer.GetTextElement("RankNameYearText").Text = playerInfo.GetYear().ToString().Substring(2);
		itemContainer.GetTextElement("RankRecord1").Text = game.ToString();
		// ERA uses two decimals, so 3.456 shows as 3.46. RankRecord2 is skipped here and filled
		// below from outs.
		itemContainer.GetTextElement("RankRecord3").Text = string.Format("{0:F2}", era);
		itemContainer.GetTextElement("RankRecord4").Text = win.ToString();
		itemContainer.GetTextElement("RankRecord5").Text = lose.ToString();
		itemContainer.GetTextElement("RankRecord6").Text = save.ToString();
		itemContainer.GetTextElement("RankRecord7").Text = hold.ToString();
		
		itemContainer.transform.FindChild("RankNameGroup").gameObject.SetActive(true);
		itemContainer.GetTextElement("RankName").gameObject.SetActive(false);
		
		// 한 줄씩 번갈아 배경 변경
		if (index % 2 == 0)
		{
			itemContainer.GetElement("RankBack").gameObject.SetActive(true);
			itemContainer.GetElement("RankBack2").gameObject.SetActive(false);
		}
		else
		{
			itemContainer.GetElement("RankBack").gameObject.SetActive(false);
			itemContainer.GetElement("RankBack2").gameObject.SetActive(true);
		}

		// Three outs per inning. 20 outs gives 6 with remainder 2, shown as 6 2/3. 18 outs gives 6
		// with remainder 0, shown as just 6.
		int iInning = outs / 3;
		int remainOut = outs % 3;
		if (remainOut == 0)
		{
			itemContainer.GetTextElement("RankRecord2").Text = iInning.ToString();
		}
		else
		{
			itemContainer.GetTextElement("RankRecord2").Text = iInning.ToString() + " " + remainOut + "/3";
		}

		AdjustPlayerRankUI(itemContainer);
		
		m_RankList.GetComponent<UIScrollList>().AddItem(newObject);
	}

	/// <summary>
	/// Pitcher page two row. so, bb, run and qs are shown as integers, whip at three decimals, and
	/// gp in column six.
	/// </summary>
	public void AddPitcherRankPage2(int index, int rank, BPlayerCardBaseInfo playerInfo, uint teamUID, int so, int bb, int run, int qs, float whip, int gp)
	{
		GameObject newObject = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.GetScheduleMatchSlot(LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_RANK);
		UIListItemContainer itemContainer = newObject.GetComponent<UIListItemContainer>();
		
		BTeamTBL teamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		BTeam team = null;
		if (!teamTBL.FindFromTBL(teamUID, out team))
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + teamUID);
			return;
		}
		BPlayerTeamTBL playerTeamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;
		BPlayerTeam playerTeam=null;
		if(!playerTeamTBL.FindFromTBL(team.m_Team, out playerTeam))
		{
			Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + team.m_Team);
			return;
		}
		
		// 팀 마크 가져오기
		string materialName = "UITexture/Materials/" + playerTeam.m_InitialIcon + "_mat";
		Material newIconMaterial = Resources.Load(materialName) as Material;
		itemContainer.GetElement("RankTeam").gameObject.GetComponent<UIButton>().SetMaterial(newIconMaterial);
		
		itemContainer.GetTextElement("RankRank").Text = rank.ToString();
		itemContainer.GetTextElement("RankNameText").Text = playerInfo.GetName();
		itemContainer.GetTextElement("RankNameStarText").Text = playerInfo.GetGrade().ToString();
		itemContainer.GetTextElement("RankNameYearText").Text = playerInfo.GetYear().ToString().Substring(2);
		itemContainer.GetTextElement("RankRecord1").Text = so.ToString();
		itemContainer.GetTextElement("RankRecord2").Text = bb.ToString();
		itemContainer.GetTextElement("RankRecord3").Text = run.ToString();
		itemContainer.GetTextElement("RankRecord4").Text = qs.ToString();
		itemContainer.GetTextElement("RankRecord5").Text = string.Format("{0:F3}", whip);
		itemContainer.GetTextElement("RankRecord6").Text = gp.ToString();
		// Emptied explicitly so column seven stays blank under the empty header set by
		// SetPitcherRankPage2.
		itemContainer.GetTextElement("RankRecord7").Text = string.Empty;
		
		itemContainer.transform.FindChild("RankNameGroup").gameObject.SetActive(true);
		itemContainer.GetTextElement("RankName").gameObject.SetActive(false);
		
		// 한 줄씩 번갈아 배경 변경
		if (index % 2 == 0)
		{
			itemContainer.GetElement("RankBack").gameObject.SetActive(true);
			itemContainer.GetElement("RankBack2").gameObject.SetActive(false);
		}
		else
		{
			itemContainer.GetElement("RankBack").gameObject.SetActive(false);
			itemContainer.GetElement("RankBack2").gameObject.SetActive(true);
		}


		AdjustPlayerRankUI(itemContainer);
		
		m_RankList.GetComponent<UIScrollList>().AddItem(newObject);
	}
		
	/// <summary>
	/// Copies layout from the template objects onto one row. The team icon, both backgrounds and
	/// the star icon get world position, width and height; every text element gets position and
	/// character size. Moving a template in the scene moves that column in every row added
	/// afterward.
	/// </summary>
	void AdjustPlayerRankUI(UIListItemContainer con)
	{
		// The template is switched on for the copy and switched off again at the end, so it is not
		// left visible over the list.
		m_Rank.SetActive(true);
		
		con.GetElement("RankTeam").gameObject.GetComponent<UIButton>().transform.position = m_RankTeam.transform.position;
		con.GetElement("RankTeam").gameObject.GetComponent<UIButton>().width = m_RankTeam.GetComponent<UIButton>().width;
		con.GetElement("RankTeam").gameObject.GetComponent<UIButton>().height = m_RankTeam.GetComponent<UIButton>().height;
		
		con.GetElement("RankBack").gameObject.GetComponent<UIButton>().transform.position = m_RankBack.transform.position;
		con.GetElement("RankBack").gameObject.GetComponent<UIButton>().width = m_RankBack.GetComponent<UIButton>().width;
		con.GetElement("RankBack").gameObject.GetComponent<UIButton>().height = m_RankBack.GetComponent<UIButton>().height;
		
		// Both background variants take RankBack's geometry, so whichever stripe is active fills
		// the same rectangle.
		con.GetElement("RankBack2").gameObject.GetComponent<UIButton>().transform.position = m_RankBack.transform.position;
		con.GetElement("RankBack2").gameObject.GetComponent<UIButton>().width = m_RankBack.GetComponent<UIButton>().width;
		con.GetElement("RankBack2").gameObject.GetComponent<UIButton>().height = m_RankBack.GetComponent<UIButton>().height;
		
		con.GetElement("RankNameStarIcon").gameObject.GetComponent<UIButton>().transform.position = m_RankNameStarIcon.transform.position;
		con.GetElement("RankNameStarIcon").gameObject.GetComponent<UIButton>().width = m_RankNameStarIcon.GetComponent<UIButton>().width;
		con.GetElement("RankNameStarIcon").gameObject.GetComponent<UIButton>().height = m_RankNameStarIcon.GetComponent<UIButton>().height;
		
		con.GetTextElement("RankRank").transform.position			= m_RankRank.GetComponent<SpriteText>().transform.position;
		con.GetTextElement("RankRank").characterSize				= m_RankRank.GetComponent<SpriteText>().characterSize;
		con.GetTextElement("RankName").transform.position 			= m_RankName.GetComponent<SpriteText>().transform.position;
		con.GetTextElement("RankName").characterSize				= m_RankName.GetComponent<SpriteText>().characterSize;
		con.GetTextElement("RankNameText").transform.position		= m_RankNameText.GetComponent<SpriteText>().transform.position;
		con.GetTextElement("RankNameText").characterSize			= m_RankNameText.GetComponent<SpriteText>().characterSize;
		con.GetTextElement("RankNameStarText").transform.position	= m_RankNameStarText.GetComponent<SpriteText>().transform.position;
		con.GetTextElement("RankNameStarText").characterSize		= m_RankNameStarText.GetComponent<SpriteText>().characterSize;
		con.GetTextElement("RankNameYearText").transform.position	= m_RankNameYearText.GetComponent<SpriteText>().transform.position;
		con.GetTextElement("RankNameYearText").characterSize		= m_RankNameYearText.GetComponent<SpriteText>().characterSize;
		con.GetTextElement("RankRecord1").transform.position		= m_RankRecord1.GetComponent<SpriteText>().transform.position;
		con.GetTextElement("RankRecord1").characterSize				= m_RankRecord1.GetComponent<SpriteText>().characterSize;
		con.GetTextElement("RankRecord2").transform.position		= m_RankRecord2.GetComponent<SpriteText>().transform.position;
		con.GetTextElement("RankRecord2").characterSize				= m_RankRecord2.GetComponent<SpriteText>().characterSize;
		con.GetTextElement("RankRecord3").transform.position		= m_RankRecord3.GetComponent<SpriteText>().transform.position;
		con.GetTextElement("RankRecord3").characterSize				= m_RankRecord3.GetComponent<SpriteText>().characterSize;
		con.GetTextElement("RankRecord4").transform.position		= m_RankRecord4.GetComponent<SpriteText>().transform.position;
		con.GetTextElement("RankRecord4").characterSize				= m_RankRecord4.GetComponent<SpriteText>().characterSize;
		con.GetTextElement("RankRecord5").transform.position		= m_RankRecord5.GetComponent<SpriteText>().transform.position;
		con.GetTextElement("RankRecord5").characterSize				= m_RankRecord5.GetComponent<SpriteText>().characterSize;
		con.GetTextElement("RankRecord6").transform.position		= m_RankRecord6.GetComponent<SpriteText>().transform.position;
		con.GetTextElement("RankRecord6").characterSize				= m_RankRecord6.GetComponent<SpriteText>().characterSize;
		con.GetTextElement("RankRecord7").transform.position		= m_RankRecord7.GetComponent<SpriteText>().transform.position;
		con.GetTextElement("RankRecord7").characterSize				= m_RankRecord7.GetComponent<SpriteText>().characterSize;
		
		
		
		m_Rank.SetActive(false);
	}


	/// <summary>
	/// Sets the label of the all-players radio button; SetMyPlayerButtonText does the same for the
	/// my-players button.
	/// </summary>
	public void SetAllPlayerButtonText(string text)
	{
		m_AllPlayerRadioButton.GetComponent<UIRadioBtn>().Text = text;
	}

	public void SetMyPlayerButtonText(string text)
	{
		m_MyPlayerRadioButton.GetComponent<UIRadioBtn>().Text = text;
	}

	/// <summary>
	/// Reads the value of the slider named ListSlider, which is looked up by name on each call.
	/// SetScrollPosition writes a value back to the same slider.
	/// </summary>
	public float GetScrollPosition()
	{
		return GameObject.Find("ListSlider").GetComponent<UISlider>().Value;
	}

	public void SetScrollPosition(float position)
	{
		GameObject.Find("ListSlider").GetComponent<UISlider>().Value = position;
	}
	
	/// <summary>
	/// Shows or hides all seven sortable headers together. SetSelectTab hides them on the team tab.
	/// </summary>
	public void ShowTitleButton(bool bShow)
	{
		m_RankRecord1Button.SetActive(bShow);
		m_RankRecord2Button.SetActive(bShow);
		m_RankRecord3Button.SetActive(bShow);
		m_RankRecord4Button.SetActive(bShow);
		m_RankRecord5Button.SetActive(bShow);
		m_RankRecord6Button.SetActive(bShow);
		m_RankRecord7Button.SetActive(bShow);
	}
	
	/// <summary>
	/// Sets every header radio button to unselected.
	/// </summary>
	public void SetAllOutFocusTitleButton()
	{
		m_RankRecord1Button.GetComponent<UIRadioBtn>().Value = false;
		m_RankRecord2Button.GetComponent<UIRadioBtn>().Value = false;
		m_RankRecord3Button.GetComponent<UIRadioBtn>().Value = false;
		m_RankRecord4Button.GetComponent<UIRadioBtn>().Value = false;
		m_RankRecord5Button.GetComponent<UIRadioBtn>().Value = false;
		m_RankRecord6Button.GetComponent<UIRadioBtn>().Value = false;
		m_RankRecord7Button.GetComponent<UIRadioBtn>().Value = false;
	}
	
	/// <summary>
	/// An index of 7 or above wraps modulo 7, so 9 selects the third button (index 2) and 13
	/// selects the seventh. Negative values match no case and change nothing. Only the target
	/// button is set true and the others are left as they are, so call SetAllOutFocusTitleButton
	/// first when a single highlight is wanted.
	/// </summary>
	public void SetFocusTitleButton(int index)
	{
		if(index >= 7)
		{
			index %= 7;
		}
		
		switch(index)
		{
		case 0: m_RankRecord1Button.GetComponent<UIRadioBtn>().Value = true; break;
		case 1: m_RankRecord2Button.GetComponent<UIRadioBtn>().Value = true; break;
		case 2: m_RankRecord3Button.GetComponent<UIRadioBtn>().Value = true; break;
		case 3: m_RankRecord4Button.GetComponent<UIRadioBtn>().Value = true; break;
		case 4: m_RankRecord5Button.GetComponent<UIRadioBtn>().Value = true; break;
		case 5: m_RankRecord6Button.GetComponent<UIRadioBtn>().Value = true; break;
		case 6: m_RankRecord7Button.GetComponent<UIRadioBtn>().Value = true; break;
		}
	}
}
