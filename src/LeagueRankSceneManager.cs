/*
 * Drives a league ranking screen. Initialize runs once from Start: it finds the level manager,
 * builds a rank cache in the league data, fills button and title texts from the common string
 * table, and opens the team tab. The team, batter and pitcher tabs each clear and refill the UI's
 * rank list. Batter and pitcher rows come from the rank manager's comparer methods, are capped at
 * 50, and use one of two column layouts chosen by m_rankPage. The current tab, page, sort type and
 * the all/my-player filter are shared by every handler, and each change rebuilds the list;
 * OnDisable destroys the cache that Initialize created.
 */
using UnityEngine;
using System.Collections.Generic;

public class LeagueRankSceneManager : MonoBehaviourExtend
{
	LeagueRankSceneUI					m_SceneUI;
	/// <summary>
	/// Makes Initialize run its body at most once even if called again.
	/// </summary>
	bool								m_bInitialize = false;
	/// <summary>
	/// Hides an inherited member of the same name. Initialize looks for an object named
	/// "LevelManager"; if none exists this stays null and every later access through it fails.
	/// </summary>
	new s_LevelManager					LEVEL_MANAGER;
	/// <summary>
	/// Starts as eRT_NONE so the first tab-button call is not skipped by the "already on this tab"
	/// guards.
	/// </summary>
	RANK_TAB							m_rankTab = RANK_TAB.eRT_NONE;
	bool								m_myPlayerRank = false;
	/// <summary>
	/// Only 1 or 2 is ever assigned. It selects which column set the sort methods fill and which
	/// record buttons map to which sort type.
	/// </summary>
	byte								m_rankPage = 1;
	/// <summary>
	/// The last sort chosen per role is kept so page switches and filter toggles can re-sort by it.
	/// </summary>
	BATTER_RANK_TYPE					m_batterRank = BATTER_RANK_TYPE.eBRT_AVG;
	PITCHER_RANK_TYPE					m_pitcherRank = PITCHER_RANK_TYPE.ePRT_ERA;

	public override int GetClassType() { return 17; }

	// Use this for initialization
	void Start ()
	{
		Initialize();
	}

	void OnDisable()
	{
		// Releases the cache manager created in Initialize, so the cache lives only while this
		// component is enabled.
		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.DestroyLeagueCacheManager();
	}

	// 초기화
	void Initialize()
	{
		if(m_bInitialize)
			return;
		
		m_bInitialize = true;
		
		// GameObject.Find does a name lookup in the loaded scene.
		GameObject levelManagerObject = GameObject.Find("LevelManager");
		if(levelManagerObject)
		{
			LEVEL_MANAGER = levelManagerObject.GetComponent<s_LevelManager>();
		}
		
		// Registers the manager globally because the sort methods and the string-table lookup
		// below read it through GlobalData rather than this field.
		GlobalData.SetLevelManager(LEVEL_MANAGER);
		
		// UI
		m_SceneUI = new LeagueRankSceneUI();
		m_SceneUI.Initialize();


		// The cache manager must be created before BuildCache, and the rank data it prepares has
		// to exist before the first tab is sorted further down.
		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.CreateLeagueCacheManager();
		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.BuildCache(LEAGUE_SCHEDULE_CACHE_TYPE.eLSCT_RANK);
		
		// 공통 텍스트
		BCommonStringTBL commonStringTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		m_SceneUI.SetAllPlayerButtonText(commonStringTbl.GetString(220150u));
		m_SceneUI.SetMyPlayerButtonText(commonStringTbl.GetString(220151u));
		
		// 연맹 정보
		if(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason >= 8)
		{
			string rankTitle = string.Format(commonStringTbl.GetString(220513u), commonStringTbl.GetString(220542u));
			m_SceneUI.SetRankTitle(rankTitle);
		}
		else
		{
			string rankTitle = string.Format(commonStringTbl.GetString(220513u), LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason);
			m_SceneUI.SetRankTitle(rankTitle);
		}
		
		// Reset just before the call so the guard in OnTeamRankTabButton passes and the team list
		// is actually built.
		m_rankTab = RANK_TAB.eRT_NONE;
		OnTeamRankTabButton();
		
		m_SceneUI.SetPostSeasonTab(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasion);
		
		// 공통 페이드
		if(GlobalUIManager.Instance != null)
			GlobalUIManager.Instance.SceneChangeSetting();
		
		// Records one LOOK_LEAGUE_RANKING system mission event each time the screen initializes.
		LEVEL_MANAGER.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.LOOK_LEAGUE_RANKING, 1, true);
	}
	
	/// <summary>
	/// Sorts the teams in the rank manager, then pushes one UI row per team in the sorted order.
	/// </summary>
	void TeamRankSort()
	{
		m_SceneUI.ClearRankData();
		
		LEVEL_MANAGER.m_GameRankManager.TeamRankSort();
		
		// Reads element 0, so the team list must not be empty. The sorted first team's wins minus
		// losses is the reference for the gap column.
		int winDraw = LEVEL_MANAGER.m_GameRankManager.m_TeamRankList[0].m_Record.m_Win - LEVEL_MANAGER.m_GameRankManager.m_TeamRankList[0].m_Record.m_Lose;
		
		int currWinDraw = 0;
		int rankIdx = 0;
		foreach(TeamResult teamData in LEVEL_MANAGER.m_GameRankManager.m_TeamRankList)
		{
			currWinDraw = teamData.m_Record.m_Win - teamData.m_Record.m_Lose;

			m_SceneUI.SetTeamRankData(
									rankIdx
									,teamData.m_CurrRank
									,teamData.m_teamUID
									,teamData.m_Record.m_Win + teamData.m_Record.m_Draw + teamData.m_Record.m_Lose
									,teamData.m_Record.m_Win
									,teamData.m_Record.m_Draw
									,teamData.m_Record.m_Lose
									,teamData.m_Avg
									,(winDraw - currWinDraw) * 0.5f
									,teamData.m_Successive);
			
			rankIdx++;
		}
	}

	/// <summary>
	/// These input, report and motion overrides from the base class are empty, so none of those
	/// events change this screen.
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
	public override void OnUIEvent( GameObject go, POINTER_INFO pInfo )
	{
	}
	public override void OnReport( OBJECT_REPORT_TYPE reportType, GameObject go )
	{
	
	}
	public override void OnMotionComplete( GameObject go, PLAYER_MOTION2 motion )
	{
	
	}
	public override void OnMotionComplete( GameObject go, PLAYER_MOTION_TYPE motion )
	{
	
	}

	/// <summary>
	/// Stores the sort type, highlights its column title, asks the rank manager for a list sorted
	/// by that type (restricted to the player's own cards when m_myPlayerRank is set), then
	/// rebuilds the rows for the current page.
	/// </summary>
	void SortBatterRank(BATTER_RANK_TYPE type)
	{
		m_batterRank = type;

		// rank is the 1-based number shown in the row and rankIdx is the 0-based row slot. Both
		// advance together, so tied values still get consecutive ranks.
		int				rank = 1;
		int				rankIdx = 0;

		m_SceneUI.SetFocusTitleButton((int)m_batterRank);

		List<PlayerCard> rankList = null;
		GlobalData.GetLevelManager().m_GameRankManager.BatterRankComparer(type, m_myPlayerRank, out rankList);

		m_SceneUI.ClearRankData();
		// At most the first 50 entries are shown, whatever the list length.
		for(int i = 0 ; i < rankList.Count && i < 50 ; ++i)
		{
			BPlayerCardBaseInfo	cardInfo = new BPlayerCardBaseInfo();
			cardInfo.initialize(rankList[i].GetCardID());
			
			// Page 1 shows games, at-bats, AVG, RBI, home runs and steals. Page 2 shows hit
			// counts, SLG, OBP, OPS and the GONG_POINT value.
			if(m_rankPage == 1)
			{			
				m_SceneUI.AddBatterRankPage1(rankIdx
					, rank
					, cardInfo
					, rankList[i].GetTeamID()
					, Utility.GetDefPositionString(cardInfo.GetMainPosition())
					, rankList[i].GetTotalRecordValue(PLAYERCARD_RECORD.GAMES)
					, rankList[i].GetTotalRecordValue(PLAYERCARD_RECORD.BATS)
					, rankList[i].GetTotalRecord().GetAVG()
					, rankList[i].GetTotalRecordValue(PLAYERCARD_RECORD.RBI)
					, rankList[i].GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN)
					, rankList[i].GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS)
					);
			}
			else
			{
				m_SceneUI.AddBatterRankPage2(rankIdx
					, rank
					, cardInfo
					, rankList[i].GetTeamID()
					, rankList[i].GetTotalRecordValue(PLAYERCARD_RECORD.HIT1)
					, rankList[i].GetTotalRecordValue(PLAYERCARD_RECORD.HIT2)
					, rankList[i].GetTotalRecordValue(PLAYERCARD_RECORD.HIT3)
					, rankList[i].GetTotalRecord().GetSLG()
					, rankList[i].GetTotalRecord().GetOBP()
					, rankList[i].GetTotalRecord().GetOPS()
					, rankList[i].GetTotalRecordValue(PLAYERCARD_RECORD.GONG_POINT));
			}

			++rankIdx;
			++rank;
		}
	}

	/// <summary>
	/// Same flow as SortBatterRank for pitchers. Page 1 covers games, outs, ERA, wins, losses,
	/// saves and holds; page 2 covers strikeouts, balls, runs, QS, WHIP and GONG_POINT.
	/// </summary>
	void SortPitcherRank(PITCHER_RANK_TYPE type)
	{
		m_pitcherRank = type;

		int				rank = 1;

		m_SceneUI.SetFocusTitleButton((int)m_pitcherRank);

		List<PlayerCard> rankList = null;
		GlobalData.GetLevelManager().m_GameRankManager.PitcherRankComparer(type, m_myPlayerRank, out rankList);
		
		m_SceneUI.ClearRankData();
		int				rankIdx = 0;
		for(int i = 0 ; i < rankList.Count && i < 50 ; ++i)
		{
			BPlayerCardBaseInfo	cardInfo = new BPlayerCardBaseInfo();

			cardInfo.initialize(rankList[i].GetCardID());

			if(m_rankPage == 1)
			{			
				m_SceneUI.AddPitcherRankPage1(rankIdx
					, rank
					, cardInfo
					, rankList[i].GetTeamID()
					, rankList[i].GetTotalRecordValue(PLAYERCARD_RECORD.GAMES)
					, rankList[i].GetTotalRecordValue(PLAYERCARD_RECORD.OUTS)
					, rankList[i].GetTotalRecord().GetERA()
					, rankList[i].GetTotalRecordValue(PLAYERCARD_RECORD.WIN)
					, rankList[i].GetTotalRecordValue(PLAYERCARD_RECORD.LOSE)
					, rankList[i].GetTotalRecordValue(PLAYERCARD_RECORD.SAVE)
					, rankList[i].GetTotalRecordValue(PLAYERCARD_RECORD.HOLD));
			}
			else
			{
				m_SceneUI.AddPitcherRankPage2(rankIdx
					, rank
					, cardInfo
					, rankList[i].GetTeamID()
					, rankList[i].GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS)
					, rankList[i].GetTotalRecordValue(PLAYERCARD_RECORD.P_BALLS)
					, rankList[i].GetTotalRecordValue(PLAYERCARD_RECORD.P_RUNS)
					, rankList[i].GetTotalRecordValue(PLAYERCARD_RECORD.QS)
					, rankList[i].GetTotalRecord().GetWHIP()
					, rankList[i].GetTotalRecordValue(PLAYERCARD_RECORD.GONG_POINT));
			}
			
			++rankIdx;
			++rank;
		}
	}

	/// <summary>
	/// Each tab handler does nothing when its tab is already selected, so repeated clicks don't
	/// rebuild the list.
	/// </summary>
	void OnTeamRankTabButton()
	{	
		if(m_rankTab != RANK_TAB.eRT_TEAM)
		{
			m_rankTab = RANK_TAB.eRT_TEAM;
			m_SceneUI.SetTeamRankPage();
			TeamRankSort();
			m_SceneUI.SetSelectTab(m_rankTab);
		}
	}

	void OnBatterRankTabButton()
	{
		if(m_rankTab != RANK_TAB.eRT_BATTER)
		{
			m_rankTab = RANK_TAB.eRT_BATTER;
			
			// Entering a player tab always resets to page 1 and the default sort type (AVG for
			// batters, ERA for pitchers). The sort chosen before is dropped.
			m_rankPage = 1;
			m_SceneUI.SetBatterRankPage1();
			
			SortBatterRank(BATTER_RANK_TYPE.eBRT_AVG);
			
			m_SceneUI.SetSelectTab(m_rankTab);
		}
	}
	
	void OnPitcherRankTabButton()
	{
		if(m_rankTab != RANK_TAB.eRT_PITCHER)
		{
			m_rankTab = RANK_TAB.eRT_PITCHER;
			
			m_rankPage = 1;
			m_SceneUI.SetPitcherRankPage1();
			
			SortPitcherRank(PITCHER_RANK_TYPE.ePRT_ERA);
			
			m_SceneUI.SetSelectTab(m_rankTab);
		}
	}

	/// <summary>
	/// Re-sorts by the current type so rows are rebuilt with page-2 columns. The scroll position is
	/// read before the rebuild and restored after it, so the view keeps its place.
	/// </summary>
	void OnNextButton()
	{
		if(m_rankPage == 1)
		{
			m_rankPage = 2;
			
			if(m_rankTab == RANK_TAB.eRT_BATTER)
			{
				float scrollValue = m_SceneUI.GetScrollPosition();
				SortBatterRank(m_batterRank);
				m_SceneUI.SetScrollPosition(scrollValue);

				m_SceneUI.SetBatterRankPage2();
				
				// The re-sort above has just re-highlighted the current title, so a sort type
				// valued below 7 is un-highlighted after the page layout switches. OnPrevButton
				// does the reverse for values of 7 or more.
				if((int)m_batterRank < 7)
					m_SceneUI.SetAllOutFocusTitleButton();
			}
			else if(m_rankTab == RANK_TAB.eRT_PITCHER)
			{
				float scrollValue = m_SceneUI.GetScrollPosition();
				SortPitcherRank(m_pitcherRank);
				m_SceneUI.SetScrollPosition(scrollValue);

				m_SceneUI.SetPitcherRankPage2();
				
				if((int)m_pitcherRank < 7)
					m_SceneUI.SetAllOutFocusTitleButton();
			}
		}
	}
	
	void OnPrevButton()
	{
		if(m_rankPage == 2)
		{
			m_rankPage = 1;
			
			if(m_rankTab == RANK_TAB.eRT_BATTER)
			{
				float scrollValue = m_SceneUI.GetScrollPosition();
				SortBatterRank(m_batterRank);
				m_SceneUI.SetScrollPosition(scrollValue);

				m_SceneUI.SetBatterRankPage1();

				if((int)m_batterRank >= 7)
					m_SceneUI.SetAllOutFocusTitleButton();
			}
			else if(m_rankTab == RANK_TAB.eRT_PITCHER)
			{
				float scrollValue = m_SceneUI.GetScrollPosition();
				SortPitcherRank(m_pitcherRank);
				m_SceneUI.SetScrollPosition(scrollValue);

				m_SceneUI.SetPitcherRankPage1();
				
				if((int)m_pitcherRank >= 7)
					m_SceneUI.SetAllOutFocusTitleButton();
			}
		}
	}

	/// <summary>
	/// Each numbered record handler serves both player tabs, mapping its slot and the current page
	/// to a sort type. On the team tab it does nothing. Batter page 1 here and pitcher page 2 in
	/// slot 7 have no sort.
	/// </summary>
	void OnBatterRecord1Button()
	{
		if(m_rankTab == RANK_TAB.eRT_BATTER)
		{
			if(m_rankPage == 1)
			{
			}
			else if(m_rankPage == 2)
			{
				SortBatterRank(BATTER_RANK_TYPE.eBRT_SINGLE_HIT);
			}
		}
		else if(m_rankTab == RANK_TAB.eRT_PITCHER)
		{
			if(m_rankPage == 1)
			{
				SortPitcherRank(PITCHER_RANK_TYPE.ePRT_GAME);
			}
			else if(m_rankPage == 2)
			{
				SortPitcherRank(PITCHER_RANK_TYPE.ePRT_SO);
			}
		}
	}
	void OnBatterRecord2Button()
	{
		if(m_rankTab == RANK_TAB.eRT_BATTER)
		{
			if(m_rankPage == 1)
			{
				SortBatterRank(BATTER_RANK_TYPE.eBRT_GAME);
			}
			else if(m_rankPage == 2)
			{
				SortBatterRank(BATTER_RANK_TYPE.eBRT_DOUBLE_HIT);
			}
		}
		else if(m_rankTab == RANK_TAB.eRT_PITCHER)
		{
			if(m_rankPage == 1)
			{
				SortPitcherRank(PITCHER_RANK_TYPE.ePRT_INNING);
			}
			else if(m_rankPage == 2)
			{
				SortPitcherRank(PITCHER_RANK_TYPE.ePRT_BB);
			}
		}
	}
	void OnBatterRecord3Button()
	{
		if(m_rankTab == RANK_TAB.eRT_BATTER)
		{
			if(m_rankPage == 1)
			{
				SortBatterRank(BATTER_RANK_TYPE.eBRT_BATS);
			}
			else if(m_rankPage == 2)
			{
				SortBatterRank(BATTER_RANK_TYPE.eBRT_TRIPLE_HIT);
			}
		}
		else if(m_rankTab == RANK_TAB.eRT_PITCHER)
		{
			if(m_rankPage == 1)
			{
				SortPitcherRank(PITCHER_RANK_TYPE.ePRT_ERA);
			}
			else if(m_rankPage == 2)
			{
				SortPitcherRank(PITCHER_RANK_TYPE.ePRT_RUN);
			}
		}
	}
	void OnBatterRecord4Button()
	{
		if(m_rankTab == RANK_TAB.eRT_BATTER)
		{
			if(m_rankPage == 1)
			{
				SortBatterRank(BATTER_RANK_TYPE.eBRT_AVG);
			}
			else if(m_rankPage == 2)
			{
				SortBatterRank(BATTER_RANK_TYPE.eBRT_SLG);
			}
		}
		else if(m_rankTab == RANK_TAB.eRT_PITCHER)
		{
			if(m_rankPage == 1)
			{
				SortPitcherRank(PITCHER_RANK_TYPE.ePRT_WIN);
			}
			else if(m_rankPage == 2)
			{
				SortPitcherRank(PITCHER_RANK_TYPE.ePRT_QS);
			}
		}
	}
	void OnBatterRecord5Button()
	{
		if(m_rankTab == RANK_TAB.eRT_BATTER)
		{
			if(m_rankPage == 1)
			{
				SortBatterRank(BATTER_RANK_TYPE.eBRT_RBI);
			}
			else if(m_rankPage == 2)
			{
				SortBatterRank(BATTER_RANK_TYPE.eBRT_OBP);
			}
		}
		else if(m_rankTab == RANK_TAB.eRT_PITCHER)
		{
			if(m_rankPage == 1)
			{
				SortPitcherRank(PITCHER_RANK_TYPE.ePRT_LOSE);
			}
			else if(m_rankPage == 2)
			{
				SortPitcherRank(PITCHER_RANK_TYPE.ePRT_WHIP);
			}
		}
	}
	void OnBatterRecord6Button()
	{
		if(m_rankTab == RANK_TAB.eRT_BATTER)
		{
			if(m_rankPage == 1)
			{
				SortBatterRank(BATTER_RANK_TYPE.eBRT_HR);
			}
			else if(m_rankPage == 2)
			{
				SortBatterRank(BATTER_RANK_TYPE.eBRT_OPS);
			}
		}
		else if(m_rankTab == RANK_TAB.eRT_PITCHER)
		{
			if(m_rankPage == 1)
			{
				SortPitcherRank(PITCHER_RANK_TYPE.ePRT_SAVE);
			}
			else if(m_rankPage == 2)
			{
				SortPitcherRank(PITCHER_RANK_TYPE.ePRT_S_GP);
			}
		}
	}
	void OnBatterRecord7Button()
	{
		if(m_rankTab == RANK_TAB.eRT_BATTER)
		{
			if(m_rankPage == 1)
			{
				SortBatterRank(BATTER_RANK_TYPE.eBRT_SB);
			}
			else if(m_rankPage == 2)
			{
				SortBatterRank(BATTER_RANK_TYPE.eBRT_S_GP);
			}
		}
		else if(m_rankTab == RANK_TAB.eRT_PITCHER)
		{
			if(m_rankPage == 1)
			{
				SortPitcherRank(PITCHER_RANK_TYPE.ePRT_HOLD);
			}
			else if(m_rankPage == 2)
			{
			}
		}
	}
	
	/// <summary>
	/// Toggling the filter re-sorts by the remembered type. The comparer receives m_myPlayerRank,
	/// so the new list reflects the filter. A tab other than batter re-sorts the pitcher list.
	/// </summary>
	void OnAllPlayerRadioButton()
	{
		if(m_myPlayerRank)
		{
			m_myPlayerRank = false;
			if(m_rankTab == RANK_TAB.eRT_BATTER)
			{
				SortBatterRank(m_batterRank);
			}
			else
			{
				SortPitcherRank(m_pitcherRank);
			}
		}
	}

	void OnMyPlayerRadioButton()
	{
		if(!m_myPlayerRank)
		{
			m_myPlayerRank = true;
			if(m_rankTab == RANK_TAB.eRT_BATTER)
			{
				SortBatterRank(m_batterRank);
			}
			else
			{
				SortPitcherRank(m_pitcherRank);
			}
		}
	}
	

	void OnGUI()
	{
		// Forwards every GUI pass to the shared Utility handler.
		Utility.OnGUI();
	}	
}
