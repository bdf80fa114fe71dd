/*
 * Drives the league schedule screen. It looks up named scene objects once, then fills a calendar
 * scroll list with one row per day, either a match or a break day, and forwards post-season
 * bracket and monthly-rank values to their widgets. Initialize must run first, since every other
 * method reads the references that AttachUI stores. Each row takes a container from the league
 * data's schedule slot cache, finds its child elements, toggles them and sets their text, copies
 * position and size from a template row in the scene, and is then added both to the scroll list
 * and to m_ScheduleMatchList. GetSelectMatch uses the order of m_ScheduleMatchList as the row
 * index, and ClearScheduleMatchList hands every tracked container back to the cache.
 */
using UnityEngine;
using System.Collections.Generic;

public class LeagueScheduleSceneUI {
	// Calendar
	GameObject m_MonthGroup;
	GameObject m_Month;
	GameObject m_TitleGroup;
	GameObject m_TitleText;
	/// <summary>
	/// Scroll list holding the calendar rows; its items are the m_listContainer objects of the
	/// entries in m_ScheduleMatchList.
	/// </summary>
	GameObject m_CalendarScheduleList;
	/// <summary>
	/// One entry per row added, in the same order as the scroll list, so a list index is the row
	/// index returned by GetSelectMatch.
	/// </summary>
	List<ScheduleMatch> m_ScheduleMatchList;

	// Monthly Rank
	GameObject m_MonthlyRankGroup;
	GameObject m_GPRankButtonGroup;
	GameObject m_GPRankText;
	GameObject m_PlayerNameGroup;
	GameObject m_PlayerNameGPText;
	GameObject m_PlayerNameNameText;
	GameObject m_PlayerNameStarText;
	GameObject m_PlayerNameYearText;
	GameObject m_PlayerTeamGroup;
	GameObject m_PlayerTeamLogo;
	GameObject m_PlayerTeamText;
	GameObject m_RankTitleText;

	// Po
	PostSeasonMatchListUI m_MatchListUI;
	/// <summary>
	/// Scene group that holds the template row; it stays hidden except while a new row copies its
	/// layout.
	/// </summary>
	GameObject m_ScheduleMatchInfo9Group;
	/// <summary>
	/// Template row built from scene objects, not from the slot cache; it is only read as the
	/// source of positions, widths, heights and character sizes.
	/// </summary>
	ScheduleMatch m_BaseScheduleMatch;

	public void Initialize()
	{
		// AdjustUI 정보 로드
		UIAdjustTool uiAdjustTool = new UIAdjustTool();
		// The UI adjust info is loaded before AttachUI looks any object up.
		uiAdjustTool.LoadUIInfo();

		AttachUI();
	}

	/// <summary>
	/// GameObject.Find returns only active objects, so every named object must be active in the
	/// scene when this runs, or the field stays null and later calls on it fail.
	/// </summary>
	private void AttachUI() {
		m_MonthGroup = GameObject.Find( "MonthGroup" );
		m_Month = GameObject.Find( "Month" );
		m_TitleGroup = GameObject.Find( "TitleGroup" );
		m_TitleText = GameObject.Find( "TitleText" );
		m_CalendarScheduleList = GameObject.Find( "CalendarScheduleList" );
		// Empties any rows already present in the calendar list before new rows are added.
		m_CalendarScheduleList.GetComponent<UIScrollList>().ClearList( true );

		m_MatchListUI = new PostSeasonMatchListUI();
		// The bracket UI gathers its own references here, before SetShowGroup is called on it
		// below.
		m_MatchListUI.AttachUI();

		m_MonthlyRankGroup = GameObject.Find( "MonthlyRankGroup" );
		m_GPRankButtonGroup = GameObject.Find( "GPRankButtonGroup" );
		m_GPRankText = GameObject.Find( "GPRankText" );
		m_PlayerNameGroup = GameObject.Find( "PlayerNameGroup" );
		m_PlayerNameGPText = GameObject.Find( "PlayerNameGPText" );
		m_PlayerNameNameText = GameObject.Find( "PlayerNameNameText" );
		m_PlayerNameStarText = GameObject.Find( "PlayerNameStarText" );
		m_PlayerNameYearText = GameObject.Find( "PlayerNameYearText" );
		m_PlayerTeamGroup = GameObject.Find( "PlayerTeamGroup" );
		m_PlayerTeamLogo = GameObject.Find( "PlayerTeamLogo" );
		m_PlayerTeamText = GameObject.Find( "PlayerTeamText" );
		m_RankTitleText = GameObject.Find( "RankTitleText" );

		m_ScheduleMatchInfo9Group = GameObject.Find( "ScheduleMatchInfo9" );
		m_BaseScheduleMatch = new ScheduleMatch();
		// The template fields are found by global name, so the first active object in the scene
		// with each name becomes the template element.
		m_BaseScheduleMatch.m_RoundInfo = GameObject.Find( "RoundInfo" );
		m_BaseScheduleMatch.m_HomeTeamLogo = GameObject.Find( "HomeTeamLogo" );
		m_BaseScheduleMatch.m_AwayTeamLogo = GameObject.Find( "AwayTeamLogo" );
		m_BaseScheduleMatch.m_HomeTeamScore = GameObject.Find( "HomeTeamScore" );
		m_BaseScheduleMatch.m_AwayTeamScore = GameObject.Find( "AwayTeamScore" );
		m_BaseScheduleMatch.m_Home = GameObject.Find ( "Home" );
		m_BaseScheduleMatch.m_Away = GameObject.Find ( "Away" );
		m_BaseScheduleMatch.m_HomeTeamWinIcon = GameObject.Find( "HomeWinIcon" );
		m_BaseScheduleMatch.m_AwayTeamWinIcon = GameObject.Find( "AwayWinIcon" );
		m_BaseScheduleMatch.m_DrawIcon = GameObject.Find("DrawIcon" );
		m_BaseScheduleMatch.m_MatchBack = GameObject.Find( "MatchBack" );
		m_BaseScheduleMatch.m_MatchBack2 = GameObject.Find( "MatchBack2" );
		m_BaseScheduleMatch.m_BreakDayBack = GameObject.Find( "BreakDayBack" );
		m_BaseScheduleMatch.m_BreakDayBack2 = GameObject.Find( "BreakDayBack2" );
		m_BaseScheduleMatch.m_GroundName = GameObject.Find( "GroundName" );
		m_BaseScheduleMatch.m_ScoreColon = GameObject.Find( "ScoreColon" );
		m_BaseScheduleMatch.m_VS = GameObject.Find( "VS" );
		m_ScheduleMatchList = new List<ScheduleMatch>();

		BCommonStringTBL bCommonStringTBL = GlobalData.GetLevelManager ().m_TBLManager.GetTable (TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		// The three labels get their text from the common string table by ID at startup.
		GameObject.Find ("KSText").GetComponent<SpriteText> ().Text = bCommonStringTBL.GetString (220202);
		GameObject.Find ("POText").GetComponent<SpriteText> ().Text = bCommonStringTBL.GetString (220420);
		GameObject.Find ("SPOText").GetComponent<SpriteText> ().Text = bCommonStringTBL.GetString (220419);

		// The post-season flag picks one of two layouts: title and bracket shown with month and
		// monthly rank hidden, or the reverse.
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_PostSeasion == true) {
			m_MonthlyRankGroup.SetActive( false );
			m_MatchListUI.SetShowGroup( true );
			m_MonthGroup.SetActive( false );
			m_TitleGroup.SetActive( true );
		} else {
			m_MonthlyRankGroup.SetActive( true );
			m_MatchListUI.SetShowGroup( false );
			m_MonthGroup.SetActive( true );
			m_TitleGroup.SetActive( false );
		}

		// Switching off the ListFrame button's collider stops it taking input.
		GameObject.Find( "ListFrame" ).GetComponent<UIButton>().collider.enabled = false;
	}

	void Start () {
	
	}

	/// <summary>
	/// Builds the month label from table strings. Seasons 8 and up show a table string in place of
	/// the season number; for season 3 and month 5 the label is "3", string 220143, " 5", then
	/// string 220144.
	/// </summary>
	public void SetMonth( int season, int month ) {
		BCommonStringTBL bCommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_COMMON_STRING_TBL ) as
												BCommonStringTBL;
		if ( 8 <= season ) {
			m_Month.GetComponent<SpriteText>().Text = bCommonStringTBL.GetString( 220542 ) + bCommonStringTBL.GetString( 220143 ) + " " + month + bCommonStringTBL.GetString( 220144 );
		} else {
			m_Month.GetComponent<SpriteText>().Text = season + bCommonStringTBL.GetString( 220143 ) + " " + month + bCommonStringTBL.GetString( 220144 );
		}
	}

	/// <summary>
	/// Sets the post-season title as a table string, " - ", then the text Utility.GetSeriesText
	/// gives for the series.
	/// </summary>
	public void SetTitleText( SERIES_TYPE series ) {
		BCommonStringTBL bCommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_COMMON_STRING_TBL ) as
												BCommonStringTBL;
		m_TitleText.GetComponent<SpriteText>().Text = bCommonStringTBL.GetString( 220199 ) + " - " + Utility.GetSeriesText( series );
	}

	/// <summary>
	/// Adds one match row. idx picks the alternating background, round feeds the round label,
	/// result says whether scores and win or draw icons are shown, and the two UIDs are keys into
	/// the team table.
	/// </summary>
	public void AddScheduleMatch( int idx, int round, bool result, uint homeTeamUID, uint awayTeamUID, 
								 int homeScore, int awayScore ) {
		ScheduleMatch scheduleMatch = new ScheduleMatch();
		scheduleMatch.m_listContainer = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.GetScheduleMatchSlot( LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_SCHEDULE );

		UIListItemContainer listContainer = scheduleMatch.m_listContainer.GetComponent<UIListItemContainer>();
		// The finder data is built before the FindElement and GetTextElement lookups below are
		// done on this container.
		listContainer.BuildFinderData();
		scheduleMatch.m_RoundInfo = listContainer.GetTextElement( "RoundInfo" ).gameObject;
		scheduleMatch.m_MatchBack = listContainer.FindElement( "MatchBack" ).gameObject;
		scheduleMatch.m_MatchBack2 = listContainer.FindElement( "MatchBack2" ).gameObject;
		scheduleMatch.m_BreakDayBack = listContainer.FindElement( "BreakDayBack" ).gameObject;
		scheduleMatch.m_BreakDayBack2 = listContainer.FindElement( "BreakDayBack2" ).gameObject;
		scheduleMatch.m_GroundName = listContainer.GetTextElement( "GroundName" ).gameObject;
		scheduleMatch.m_ScoreColon = listContainer.FindElement( "ScoreColon" ).gameObject;
		scheduleMatch.m_HomeTeamLogo = listContainer.FindElement( "HomeTeamLogo" ).gameObject;
		scheduleMatch.m_AwayTeamLogo = listContainer.FindElement( "AwayTeamLogo" ).gameObject;
		scheduleMatch.m_HomeTeamScore = listContainer.GetTextElement( "HomeTeamScore" ).gameObject;
		scheduleMatch.m_AwayTeamScore = listContainer.GetTextElement( "AwayTeamScore" ).gameObject;
		scheduleMatch.m_Home = listContainer.GetTextElement( "Home" ).gameObject;
		scheduleMatch.m_Away = listContainer.GetTextElement( "Away" ).gameObject;
		scheduleMatch.m_HomeTeamWinIcon = listContainer.FindElement( "HomeWinIcon" ).gameObject;
		scheduleMatch.m_AwayTeamWinIcon = listContainer.FindElement( "AwayWinIcon" ).gameObject;
		scheduleMatch.m_DrawIcon = listContainer.FindElement( "DrawIcon" ).gameObject;
		scheduleMatch.m_VS = listContainer.FindElement( "VS" ).gameObject;

		// Even and odd idx alternate the two match backgrounds: idx 0 and 2 show MatchBack and idx
		// 1 shows MatchBack2. In C# -1 % 2 is -1, so a negative idx also takes the MatchBack2
		// branch.
		if ( idx % 2 == 0 ) {
			scheduleMatch.m_MatchBack.SetActive( true );
			scheduleMatch.m_MatchBack2.SetActive( false );
		} else {
			scheduleMatch.m_MatchBack.SetActive( false );
			scheduleMatch.m_MatchBack2.SetActive( true );
		}
		// A container from the cache may carry a break-day layout, so both break-day backgrounds
		// are hidden and every match element is switched back on.
		scheduleMatch.m_BreakDayBack.SetActive( false );
		scheduleMatch.m_BreakDayBack2.SetActive( false );

		scheduleMatch.m_GroundName.SetActive( true );
		scheduleMatch.m_HomeTeamLogo.SetActive( true );
		scheduleMatch.m_AwayTeamLogo.SetActive( true );
		scheduleMatch.m_ScoreColon.SetActive( true );
		scheduleMatch.m_HomeTeamScore.SetActive( true );
		scheduleMatch.m_AwayTeamScore.SetActive( true );
		scheduleMatch.m_Home.SetActive( true );
		scheduleMatch.m_Away.SetActive( true );
		scheduleMatch.m_HomeTeamWinIcon.SetActive( true );
		scheduleMatch.m_AwayTeamWinIcon.SetActive( true );
		scheduleMatch.m_DrawIcon.SetActive( true );
		scheduleMatch.m_VS.SetActive( true );

		// Round Info
		BCommonStringTBL bCommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_COMMON_STRING_TBL ) as
												BCommonStringTBL;
		

		// 수평경기에서도 포포에서 넘어오지 않도록 포포 확인해주어야한다.
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_PostSeasion == true)
		{
			// In the post season the label is only the round and a table string. Otherwise it adds
			// the round over the player's match count; with round 12 and a count of 144 it ends
			// with " (12/144)".
			scheduleMatch.m_RoundInfo.GetComponent<SpriteText> ().Text = round + bCommonStringTBL.GetString(220147);
		}
		else
		{
			scheduleMatch.m_RoundInfo.GetComponent<SpriteText>().Text = round + bCommonStringTBL.GetString( 220147 ) + " (" + round + "/" + GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueMyMatchCount + ")";
		}

		// Ground
		BTeamTBL bTeamTBL = ( GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_TEAM_TBL ) ) as BTeamTBL;
		BTeam bTeam_home;
		// On a failed lookup here or below, the method logs and returns before the row is added to
		// the scroll list or recorded in m_ScheduleMatchList, and any text or icons set earlier
		// remain on the container.
		if ( bTeamTBL.FindFromTBL( homeTeamUID, out bTeam_home ) == false ) {
			Debug.LogError( "BTeamTBL ID not Exist!! ID : " + homeTeamUID );
			return;
		}

		BCommonGroundTBL bCommonGroundTBL = ( GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_COMMON_GROUND_TBL ) ) as BCommonGroundTBL;
		BCommonGround bCommonGround;
		// The ground name comes from the home team's m_HomeGround, so the away team plays no part
		// in it.
		if ( bCommonGroundTBL.FindFromTBL( bTeam_home.m_HomeGround, out bCommonGround ) == false ) {
			Debug.LogError( "BCommonGroundTBL ID not Exist!! ID : " + bTeam_home.m_HomeGround );
			return;
		}
		scheduleMatch.m_GroundName.GetComponent<SpriteText>().Text = bCommonGround.m_Name;

		// Team Icon
		BTeam bTeam_away;
		if ( bTeamTBL.FindFromTBL( awayTeamUID, out bTeam_away ) == false ) {
			Debug.LogError( "BTeamTBL ID not Exist!! ID :p[]" + awayTeamUID );
			return;
		}

		BPlayerTeamTBL bPlayerTeamTBL = ( GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_PLAYER_TEAM_TBL ) ) as BPlayerTeamTBL;
		BPlayerTeam bPlayerTeam;
		// Each team's m_Team is a key into the player team table, whose m_NewIcon names a material
		// under UITexture/Materials in Resources.
		if ( bPlayerTeamTBL.FindFromTBL( bTeam_home.m_Team, out bPlayerTeam ) == false ) {
			Debug.LogError( "BPlayerTeamTBL ID not Exist!! ID : " + bTeam_home.m_Team );
			return;
		}

		string strPath = "UITexture/Materials/" + bPlayerTeam.m_NewIcon;
		// Resources.Load returns null when nothing is found at the path, and the as cast gives
		// null for a non-material asset.
		Material matTeamIcon = ( Resources.Load ( strPath ) ) as Material;
		scheduleMatch.m_HomeTeamLogo.GetComponent<UIButton>().SetMaterial( matTeamIcon );

		bPlayerTeam = null;
		if ( bPlayerTeamTBL.FindFromTBL( bTeam_away.m_Team, out bPlayerTeam ) == false ) {
			Debug.LogError( "BPlayerTeamTBL ID not Exist!! ID : " + bTeam_away.m_Team );
			return;
		}
		strPath = "UITexture/Materials/" + bPlayerTeam.m_NewIcon;
		matTeamIcon = ( Resources.Load ( strPath ) ) as Material;
		scheduleMatch.m_AwayTeamLogo.GetComponent<UIButton>().SetMaterial( matTeamIcon );


		// Item 위치 및 크기를 원본과 맞추어 준다.
		m_ScheduleMatchInfo9Group.SetActive( true );

		scheduleMatch.m_HomeTeamLogo.transform.position  = m_BaseScheduleMatch.m_HomeTeamLogo.transform.position;
		scheduleMatch.m_HomeTeamLogo.GetComponent<UIButton>().width = m_BaseScheduleMatch.m_HomeTeamLogo.GetComponent<UIButton>().width;
		scheduleMatch.m_HomeTeamLogo.GetComponent<UIButton>().height = m_BaseScheduleMatch.m_HomeTeamLogo.GetComponent<UIButton>().height;

		scheduleMatch.m_AwayTeamLogo.transform.position  = m_BaseScheduleMatch.m_AwayTeamLogo.transform.position;
		scheduleMatch.m_AwayTeamLogo.GetComponent<UIButton>().width = m_BaseScheduleMatch.m_AwayTeamLogo.GetComponent<UIButton>().width;
		scheduleMatch.m_AwayTeamLogo.GetComponent<UIButton>().height = m_BaseScheduleMatch.m_AwayTeamLogo.GetComponent<UIButton>().height;
		scheduleMatch.m_MatchBack.GetComponent<UIButton>().transform.position = m_BaseScheduleMatch.m_MatchBack.transform.position;
		scheduleMatch.m_MatchBack.GetComponent<UIButton>().width = m_BaseScheduleMatch.m_MatchBack.GetComponent<UIButton>().width;
		scheduleMatch.m_MatchBack.GetComponent<UIButton>().height = m_BaseScheduleMatch.m_MatchBack.GetComponent<UIButton>().height;
		// The template has one match background and one break-day background, so the second
		// variant of each copies the first one's position and size.
		scheduleMatch.m_MatchBack2.GetComponent<UIButton>().transform.position = m_BaseScheduleMatch.m_MatchBack.transform.position;
		scheduleMatch.m_MatchBack2.GetComponent<UIButton>().width = m_BaseScheduleMatch.m_MatchBack.GetComponent<UIButton>().width;
		scheduleMatch.m_MatchBack2.GetComponent<UIButton>().height = m_BaseScheduleMatch.m_MatchBack.GetComponent<UIButton>().height;
		scheduleMatch.m_BreakDayBack.GetComponent<UIButton>().transform.position = m_BaseScheduleMatch.m_BreakDayBack.transform.position;
		scheduleMatch.m_BreakDayBack.GetComponent<UIButton>().width = m_BaseScheduleMatch.m_BreakDayBack.GetComponent<UIButton>().width;
		scheduleMatch.m_BreakDayBack.GetComponent<UIButton>().height = m_BaseScheduleMatch.m_BreakDayBack.GetComponent<UIButton>().height;
		scheduleMatch.m_BreakDayBack2.GetComponent<UIButton>().transform.position = m_BaseScheduleMatch.m_BreakDayBack.transform.position;
		scheduleMatch.m_BreakDayBack2.GetComponent<UIButton>().width = m_BaseScheduleMatch.m_BreakDayBack.GetComponent<UIButton>().width;
		scheduleMatch.m_BreakDayBack2.GetComponent<UIButton>().height = m_BaseScheduleMatch.m_BreakDayBack.GetComponent<UIButton>().height;
		scheduleMatch.m_ScoreColon.GetComponent<UIButton>().transform.position = m_BaseScheduleMatch.m_ScoreColon.transform.position;
		scheduleMatch.m_ScoreColon.GetComponent<UIButton>().width = m_BaseScheduleMatch.m_ScoreColon.GetComponent<UIButton>().width;
		scheduleMatch.m_ScoreColon.GetComponent<UIButton>().height = m_BaseScheduleMatch.m_ScoreColon.GetComponent<UIButton>().height;
		scheduleMatch.m_RoundInfo.transform.position = m_BaseScheduleMatch.m_RoundInfo.GetComponent<SpriteText>().transform.position;
		scheduleMatch.m_RoundInfo.GetComponent<SpriteText>().characterSize = m_BaseScheduleMatch.m_RoundInfo.GetComponent<SpriteText>().characterSize;
		scheduleMatch.m_Home.transform.position = m_BaseScheduleMatch.m_Home.GetComponent<SpriteText>().transform.position;
		scheduleMatch.m_Home.GetComponent<SpriteText>().characterSize = m_BaseScheduleMatch.m_Home.GetComponent<SpriteText>().characterSize;
		scheduleMatch.m_Away.transform.position = m_BaseScheduleMatch.m_Away.GetComponent<SpriteText>().transform.position;
		scheduleMatch.m_Away.GetComponent<SpriteText>().characterSize = m_BaseScheduleMatch.m_Away.GetComponent<SpriteText>().characterSize;
		scheduleMatch.m_GroundName.transform.position = m_BaseScheduleMatch.m_GroundName.GetComponent<SpriteText>().transform.position;
		scheduleMatch.m_GroundName.GetComponent<SpriteText>().characterSize = m_BaseScheduleMatch.m_GroundName.GetComponent<SpriteText>().characterSize;
		scheduleMatch.m_HomeTeamScore.transform.position = m_BaseScheduleMatch.m_HomeTeamScore.GetComponent<SpriteText>().transform.position;
		scheduleMatch.m_HomeTeamScore.GetComponent<SpriteText>().characterSize = m_BaseScheduleMatch.m_HomeTeamScore.GetComponent<SpriteText>().characterSize;
		scheduleMatch.m_AwayTeamScore.transform.position = m_BaseScheduleMatch.m_AwayTeamScore.GetComponent<SpriteText>().transform.position;
		scheduleMatch.m_AwayTeamScore.GetComponent<SpriteText>().characterSize = m_BaseScheduleMatch.m_AwayTeamScore.GetComponent<SpriteText>().characterSize;
		m_ScheduleMatchInfo9Group.SetActive( false );

		// The row is put into the scroll list before its result state is set, and the state
		// changes below still apply to the same container.
		m_CalendarScheduleList.GetComponent<UIScrollList>().AddItem( scheduleMatch.m_listContainer );

		// result true shows the scores, hides VS and sets one icon by comparing scores: 5 to 2
		// gives the home win icon, 2 to 5 the away icon, and 3 to 3 the draw icon.
		if ( result ) {
			if ( homeScore > awayScore ) {
				scheduleMatch.m_HomeTeamWinIcon.SetActive( true );
				scheduleMatch.m_AwayTeamWinIcon.SetActive( false );
				scheduleMatch.m_DrawIcon.SetActive( false );
			} else if ( homeScore < awayScore ) {
				scheduleMatch.m_HomeTeamWinIcon.SetActive( false );
				scheduleMatch.m_AwayTeamWinIcon.SetActive( true );
				scheduleMatch.m_DrawIcon.SetActive( false );
			} else {
				scheduleMatch.m_HomeTeamWinIcon.SetActive( false );
				scheduleMatch.m_AwayTeamWinIcon.SetActive( false );
				scheduleMatch.m_DrawIcon.SetActive( true );
			}
			scheduleMatch.m_HomeTeamScore.GetComponent<SpriteText>().Text = homeScore.ToString();
			scheduleMatch.m_AwayTeamScore.GetComponent<SpriteText>().Text = awayScore.ToString();
			scheduleMatch.m_VS.SetActive( false );
			scheduleMatch.m_ScoreColon.SetActive( true );
		} else {
			// With no result the row shows VS, shows no icons and empties both score texts.
			scheduleMatch.m_HomeTeamWinIcon.SetActive( false );
			scheduleMatch.m_AwayTeamWinIcon.SetActive( false );
			scheduleMatch.m_DrawIcon.SetActive( false );
			scheduleMatch.m_VS.SetActive( true );
			scheduleMatch.m_ScoreColon.SetActive( false );
			scheduleMatch.m_HomeTeamScore.GetComponent<SpriteText>().Text = string.Empty;
			scheduleMatch.m_AwayTeamScore.GetComponent<SpriteText>().Text = string.Empty;
		}

		m_ScheduleMatchList.Add( scheduleMatch );
	}

	/// <summary>
	/// Adds a break-day row: it has the same child elements as a match row but shows only the round
	/// label and one break-day background.
	/// </summary>
	public void AddScheduleNotMatch( int idx, bool result ) {
		ScheduleMatch scheduleMatch = new ScheduleMatch();
		scheduleMatch.m_listContainer = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.GetScheduleMatchSlot( LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_SCHEDULE );

		UIListItemContainer listContainer = scheduleMatch.m_listContainer.GetComponent<UIListItemContainer>();
		// Unlike AddScheduleMatch, no finder data is built here, and the children are fetched with
		// GetElement and GetTextElement.
		scheduleMatch.m_RoundInfo = listContainer.GetTextElement( "RoundInfo" ).gameObject;
		scheduleMatch.m_MatchBack = listContainer.GetElement( "MatchBack" ).gameObject;
		scheduleMatch.m_MatchBack2 = listContainer.GetElement( "MatchBack2" ).gameObject;
		scheduleMatch.m_BreakDayBack = listContainer.GetElement( "BreakDayBack" ).gameObject;
		scheduleMatch.m_BreakDayBack2 = listContainer.GetElement( "BreakDayBack2" ).gameObject;
		scheduleMatch.m_GroundName = listContainer.GetTextElement( "GroundName" ).gameObject;
		scheduleMatch.m_ScoreColon = listContainer.GetElement( "ScoreColon" ).gameObject;
		scheduleMatch.m_HomeTeamLogo = listContainer.GetElement( "HomeTeamLogo" ).gameObject;
		scheduleMatch.m_AwayTeamLogo = listContainer.GetElement( "AwayTeamLogo" ).gameObject;
		scheduleMatch.m_HomeTeamScore = listContainer.GetTextElement( "HomeTeamScore" ).gameObject;
		scheduleMatch.m_AwayTeamScore = listContainer.GetTextElement( "AwayTeamScore" ).gameObject;
		scheduleMatch.m_Home = listContainer.GetTextElement( "Home" ).gameObject;
		scheduleMatch.m_Away = listContainer.GetTextElement( "Away" ).gameObject;
		scheduleMatch.m_HomeTeamWinIcon = listContainer.GetElement( "HomeWinIcon" ).gameObject;
		scheduleMatch.m_AwayTeamWinIcon = listContainer.GetElement( "AwayWinIcon" ).gameObject;
		scheduleMatch.m_DrawIcon = listContainer.GetElement( "DrawIcon" ).gameObject;
		scheduleMatch.m_VS = listContainer.GetElement( "VS" ).gameObject;

		// Even idx shows BreakDayBack and odd idx shows BreakDayBack2, the same alternation the
		// match rows use.
		if ( idx % 2 == 0 ) {
			scheduleMatch.m_BreakDayBack.SetActive( true );
			scheduleMatch.m_BreakDayBack2.SetActive( false );
		} else {
			scheduleMatch.m_BreakDayBack.SetActive( false );
			scheduleMatch.m_BreakDayBack2.SetActive( true );
		}
		scheduleMatch.m_MatchBack.SetActive( false );
		scheduleMatch.m_MatchBack2.SetActive( false );

		BCommonStringTBL bCommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_COMMON_STRING_TBL ) as BCommonStringTBL;
		// The round label holds a fixed table string in place of a round number.
		scheduleMatch.m_RoundInfo.GetComponent<SpriteText>().Text = bCommonStringTBL.GetString( 220737 );

		// 포포에서 넘어온 비경기일 경우 안보이게 해준다.
		scheduleMatch.m_GroundName.SetActive( false );
		// Every match element is hidden, since a container from the cache may still be showing a
		// match layout.
		scheduleMatch.m_HomeTeamLogo.SetActive( false );
		scheduleMatch.m_AwayTeamLogo.SetActive( false );
		scheduleMatch.m_ScoreColon.SetActive( false );
		scheduleMatch.m_HomeTeamScore.SetActive( false );
		scheduleMatch.m_AwayTeamScore.SetActive( false );
		scheduleMatch.m_Home.SetActive( false );
		scheduleMatch.m_Away.SetActive( false );
		scheduleMatch.m_HomeTeamWinIcon.SetActive( false );
		scheduleMatch.m_AwayTeamWinIcon.SetActive( false );
		scheduleMatch.m_DrawIcon.SetActive( false );
		scheduleMatch.m_VS.SetActive( false );

		// Item 위치 및 크기 변경.
		m_ScheduleMatchInfo9Group.SetActive( true );

		scheduleMatch.m_MatchBack.GetComponent<UIButton>().transform.position = m_BaseScheduleMatch.m_MatchBack.transform.position;
		scheduleMatch.m_MatchBack.GetComponent<UIButton>().width = m_BaseScheduleMatch.m_MatchBack.GetComponent<UIButton>().width;
		scheduleMatch.m_MatchBack.GetComponent<UIButton>().height = m_BaseScheduleMatch.m_MatchBack.GetComponent<UIButton>().height;
		scheduleMatch.m_MatchBack2.GetComponent<UIButton>().transform.position = m_BaseScheduleMatch.m_MatchBack.transform.position;
		scheduleMatch.m_MatchBack2.GetComponent<UIButton>().width = m_BaseScheduleMatch.m_MatchBack.GetComponent<UIButton>().width;
		scheduleMatch.m_MatchBack2.GetComponent<UIButton>().height = m_BaseScheduleMatch.m_MatchBack.GetComponent<UIButton>().height;
		scheduleMatch.m_BreakDayBack.GetComponent<UIButton>().transform.position = m_BaseScheduleMatch.m_BreakDayBack.transform.position;
		scheduleMatch.m_BreakDayBack.GetComponent<UIButton>().width = m_BaseScheduleMatch.m_BreakDayBack.GetComponent<UIButton>().width;
		scheduleMatch.m_BreakDayBack.GetComponent<UIButton>().height = m_BaseScheduleMatch.m_BreakDayBack.GetComponent<UIButton>().height;
		scheduleMatch.m_BreakDayBack2.GetComponent<UIButton>().transform.position = m_BaseScheduleMatch.m_BreakDayBack.transform.position;
		scheduleMatch.m_BreakDayBack2.GetComponent<UIButton>().width = m_BaseScheduleMatch.m_BreakDayBack.GetComponent<UIButton>().width;
		scheduleMatch.m_BreakDayBack2.GetComponent<UIButton>().height = m_BaseScheduleMatch.m_BreakDayBack.GetComponent<UIButton>().height;
		scheduleMatch.m_RoundInfo.transform.position = m_BaseScheduleMatch.m_RoundInfo.GetComponent<SpriteText>().transform.position;
		scheduleMatch.m_RoundInfo.GetComponent<SpriteText>().characterSize = m_BaseScheduleMatch.m_RoundInfo.GetComponent<SpriteText>().characterSize;
		m_ScheduleMatchInfo9Group.SetActive( false );

		m_CalendarScheduleList.GetComponent<UIScrollList>().AddItem( scheduleMatch.m_listContainer );
		m_ScheduleMatchList.Add( scheduleMatch );
	}

	/// <summary>
	/// Returns the index in m_ScheduleMatchList of the row containing the last clicked control,
	/// with break-day rows counted too. It returns 0 when nothing was clicked or no row contains
	/// the control, which looks the same as choosing the first row.
	/// </summary>
	public int GetSelectMatch() {
		IUIObject target = m_CalendarScheduleList.GetComponent<UIScrollList>().LastClickedControl;
		if ( target != null ) {
			for ( int idx = 0;idx < m_ScheduleMatchList.Count;idx++ ) {
				// The rows are checked in order and the first one that contains the control is
				// returned.
				if ( m_ScheduleMatchList[idx].IsInclusion( target.gameObject ) ) {
					return idx;
				}
			}
		}

		return 0;
	}

	/// <summary>
	/// Every tracked container goes back to the league data's schedule cache before the list and
	/// the scroll list are emptied, so the rows leave no stale entries behind.
	/// </summary>
	public void ClearScheduleMatchList() {
		for ( int idx = 0;idx < m_ScheduleMatchList.Count;idx++ ) {
			GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.DestroyScheduleMatch( LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_SCHEDULE, 
				                                                                              m_ScheduleMatchList[idx].m_listContainer );
		}
		m_ScheduleMatchList.Clear();
		// The scroll list is cleared with false here, unlike the true in AttachUI; the containers
		// were already passed to DestroyScheduleMatch above.
		m_CalendarScheduleList.GetComponent<UIScrollList>().ClearList( false );
	}

	/// <summary>
	/// The four logo setters pass the resource path straight to the bracket UI.
	/// </summary>
	public void Set1stTeamLogo( string path ) {
		m_MatchListUI.Set1stTeamLogo( path );
	}

	public void Set2ndTeamLogo( string path ) {
		m_MatchListUI.Set2ndTeamLogo( path );
	}

	public void Set3ndTeamLogo( string path ) {
		m_MatchListUI.Set3ndTeamLogo( path );
	}

	public void Set4ndTeamLogo( string path ) {
		m_MatchListUI.Set4ndTeamLogo( path );
	}

	/// <summary>
	/// The series state calls pass the team UIDs and the higher team's win, loss and draw counts
	/// straight to the bracket UI; the semi play-off call passes no lower team rank.
	/// </summary>
	public void SetOnSemiPlayOffState (uint highTeam, uint lowTeam, int highTeamWin, int highTeamLose, int highTeamDraw ){
		m_MatchListUI.SetOnSemiPlayOffState (highTeam, lowTeam, highTeamWin, highTeamLose, highTeamDraw );
	}

	public void SetOnPlayOffState (uint highTeam, uint lowTeam, int lowTeamRank, int highTeamWin, int highTeamLose, int highTeamDraw ){
		m_MatchListUI.SetOnPlayOffState (highTeam, lowTeam, lowTeamRank, highTeamWin, highTeamLose, highTeamDraw );
	}

	public void SetOnKoreanSeriesState (uint highTeam, uint lowTeam, int lowTeamRank, int highTeamWin, int highTeamLose, int highTeamDraw ){
		m_MatchListUI.SetOnKoreanSeriesState (highTeam, lowTeam, lowTeamRank, highTeamWin, highTeamLose, highTeamDraw);
	}

	/// <summary>
	/// The monthly rank methods below only show or hide a stored group or set the text on a stored
	/// label.
	/// </summary>
	public void ShowGPRankButtonGroup( bool show ) {
		m_GPRankButtonGroup.SetActive( show );
	}

	public void SetGPRankButtonText( string text ) {
		m_GPRankText.GetComponent<SpriteText>().Text = text;
	}

	public void ShowPlayerNameGroup( bool show ) {
		m_PlayerNameGroup.SetActive( show );
	}

	public void SetPlayerNameGPText( string text ) {
		m_PlayerNameGPText.GetComponent<SpriteText>().Text = text;
	}

	public void SetPlayerNameNameText( string text ) {
		m_PlayerNameNameText.GetComponent<SpriteText>().Text = text;
	}

	public void SetPlayerNameStarText( string text ) {
		m_PlayerNameStarText.GetComponent<SpriteText>().Text = text;
	}

	public void SetPlayerNameYearText( string text ) {
		m_PlayerNameYearText.GetComponent<SpriteText>().Text = text;
	}

	public void ShowPlayerTeamGroup( bool show ) {
		m_PlayerTeamGroup.SetActive( show );
	}

	public void SetPlayerTeamText( string text ) {
		m_PlayerTeamText.GetComponent<SpriteText>().Text = text;
	}

	/// <summary>
	/// Loads the material from the given Resources path as it stands, with no prefix, unlike the
	/// schedule rows, which add UITexture/Materials.
	/// </summary>
	public void SetPlayerTeamLogo( string path ) {
		Material matTeamIcon = ( Resources.Load ( path ) ) as Material;
		m_PlayerTeamLogo.GetComponent<UIButton>().SetMaterial( matTeamIcon );
	}

	public void SetRankTitleText( string text ) {
		m_RankTitleText.GetComponent<SpriteText>().Text = text;
	}
}
