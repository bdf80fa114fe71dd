/*
 * Drives a league hall-of-fame scene with three nested page levels: an end-of-league rank table,
 * one season's title-holder board, and paged per-title player details. Initialize puts the camera,
 * the level manager and this object into GlobalData, builds the UI helper, sets labels from the
 * common string table and fills the season and rank tables from league data. Button handlers set
 * m_MainPage, m_season and m_Page, then call SetMainPage, which shows that level's groups and
 * hands title pages to SetPage. SetPage reads the chosen season's holder and fills the record,
 * team and card panels.
 */
using UnityEngine;

public class LeagueHallOfFameSceneManager : MonoBehaviourExtend
{
	/// <summary>
	/// Set on the first Initialize call, so any later call returns at once and the tables are not
	/// rebuilt.
	/// </summary>
	bool m_bInitialize;
	s_LevelManager LEVEL_MANAGER;
	LeagueHallOfFameSceneUI m_SceneUI;

	/// <summary>
	/// Which page level is shown; OnBackButton walks it from player title to season trophy to total
	/// rank.
	/// </summary>
	HALL_OF_FAME_PAGE m_MainPage;
	/// <summary>
	/// Zero-based season used for every record lookup and shown as m_season+1. It starts at 255,
	/// which matches no season button (0 to 6), so the first SelectSeasonTable call never looks
	/// like a repeat.
	/// </summary>
	byte m_season;
	/// <summary>
	/// Current title page within the player-title level; OnPrevButton and OnNextButton step it by
	/// enum arithmetic between eHOFP_P_HR and eHOFP_GG.
	/// </summary>
	HALL_OF_FAME_TITLE_PAGE m_Page;

	#region System
	/// <summary>
	/// Reports this manager's kind as the league hall-of-fame value of GAMEMANAGER_TYPE.
	/// </summary>
	public override int GetClassType()
	{
		return (int)GAMEMANAGER_TYPE.eGMT_LEAGUE_HALL_OF_FAME;
	}//end GetClassType
	
	/// <summary>
	/// Unity calls Start once when the component starts; all setup lives in Initialize.
	/// </summary>
	void Start()
	{
		Initialize();
	}//end Start
	
	/// <summary>
	/// Builds the whole scene once: global registration, UI helper, static labels, season title
	/// counts, end ranks, and finally the total rank page.
	/// </summary>
	void Initialize()
	{
		if(m_bInitialize)
		{
			return;
		}//end if		
				
		m_bInitialize = true;
		
		// LEVEL_MANAGER stays null when no object named LevelManager exists; every table and
		// league lookup below goes through it.
		GameObject LMObject = GameObject.Find("LevelManager");
		if(LMObject)	LEVEL_MANAGER = LMObject.GetComponent<s_LevelManager>();
		
		///
		///	UI
		///	
		GameObject UICamera = GameObject.Find("UICamera");
		// These must be set before m_SceneUI.Initialize, because the UI helper reads the level
		// manager back through GlobalData.GetLevelManager while it attaches its labels.
		GlobalData.SetCurrentUICamera(UICamera);
		GlobalData.SetLevelManager(LEVEL_MANAGER);
		GlobalData.SetGameManager(this);
		
		m_SceneUI = new LeagueHallOfFameSceneUI();
		m_SceneUI.Initialize();

		// One string table serves every label below; each text is fetched by its numeric string
		// ID.
		BCommonStringTBL CommonStringTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		m_SceneUI.SetBestPositionButtonText(CommonStringTBL.GetString(220164u));
		///
		/// 타격
		///
		m_SceneUI.SetTilteHolderBatterText(CommonStringTBL.GetString(220154u));
		// 타율
		m_SceneUI.SetBatterButtonText(BATTER_HOF.eBHOF_AVG, CommonStringTBL.GetString(220157u));
		// 홈런
		m_SceneUI.SetBatterButtonText(BATTER_HOF.eBHOF_HR, CommonStringTBL.GetString(220156u));
		// 타점
		m_SceneUI.SetBatterButtonText(BATTER_HOF.eBHOF_RBI, CommonStringTBL.GetString(220158u));
		// 도루
		m_SceneUI.SetBatterButtonText(BATTER_HOF.eBHOF_SB, CommonStringTBL.GetString(220159u));


		///
		/// 투수
		///
		m_SceneUI.SetTilteHolderPitcherText(CommonStringTBL.GetString(220155u));
		
		// 방어율
		m_SceneUI.SetPitcherButtonText(PITCHER_HOF.ePHOF_ERA, CommonStringTBL.GetString(220161u));
		// 세이브
		m_SceneUI.SetPitcherButtonText(PITCHER_HOF.ePHOF_S, CommonStringTBL.GetString(220162u));
		// 삼진
		m_SceneUI.SetPitcherButtonText(PITCHER_HOF.ePHOF_SO, CommonStringTBL.GetString(220163u));
		// 다승
		m_SceneUI.SetPitcherButtonText(PITCHER_HOF.ePHOF_W, CommonStringTBL.GetString(220160u));

		///
		///	시즌
		///
		m_SceneUI.SetSeasonTableSeasonTitleText(CommonStringTBL.GetString(220143u));
		m_SceneUI.SetSeasonTableTrophyTitleText(CommonStringTBL.GetString(220153u));
		
		// Reused across the seven passes of the season loop and reassigned in every branch, so no
		// value carries over from one season to the next.
		string SeasonName = null;
		string SeasonTitleHolder = null;
		bool bEnable = false;
		
		// Zero-based index of the season in progress. With m_LeagueSeason 3, MySeason is 2:
		// seasons 0 and 1 are finished, 2 is current, and 3 to 6 are still ahead.
		int MySeason = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason-1;

		// Builds the seven season table rows. For each season it counts how many batter, pitcher
		// and best-position titles belong to the player's team.
		for(int i = 0; i < 7; ++i)
		{
			int TitleCount = 0;
				// 타자
				for(BATTER_HOF j = BATTER_HOF.eBHOF_HR; j < BATTER_HOF.eBHOF_MAX; ++j)
				{
					// A null record means the title has no holder for season i, so it adds nothing
					// to the count.
					HallOfFameBatterRecord titleHolder = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetHOFBatter(j, (byte)i);	
					if(titleHolder != null)
					{
						if(titleHolder.m_teamUID == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID)
						{
							++TitleCount;
						}//end if
					}//end if
				}//end for j

				// 투수
				for(PITCHER_HOF j = PITCHER_HOF.ePHOF_W; j < PITCHER_HOF.ePHOF_MAX; ++j)
				{
					HallOfFamePitcherRecord titleHolder = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetHOFPitcher(j, (byte)i);	
					if(titleHolder != null)
					{
						if(titleHolder.m_teamUID == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID)
						{
							++TitleCount;
						}//end if
					}//end if
				}//end for j

				// 골든글러브
				for(BPLAYER_DEF_POSITION j = BPLAYER_DEF_POSITION.eBPDP_1STBASE; j < BPLAYER_DEF_POSITION.eBPDP_BEST_MAX; ++j)
				{
					// Best-position holders add to the same total as the batter and pitcher
					// titles.
					PlayerBaseInfo titleHolder = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetBestPosition(j, (byte)i);	
					if(titleHolder != null)
					{
						if(titleHolder.m_teamUID == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID)
						{
							++TitleCount;
						}//end if
					}//end if
				}//end for j

				// The row label is the one-based season number followed by the season string; for
				// example, i = 0 gives 1 plus that string.
				SeasonName = (i+1).ToString() + CommonStringTBL.GetString(220143u);

				// Only finished seasons get an enabled button and a count shown over a fixed 17,
				// such as 5 / 17. The current season shows a status string, and later seasons are
				// disabled and left blank.
				if(MySeason > i)
				{
					bEnable = true;
					SeasonTitleHolder = TitleCount.ToString() + " / 17";
				}//end if
				else
				if(MySeason == i)
				{
					bEnable = false;
					SeasonTitleHolder = CommonStringTBL.GetString(220227u);
				}//end if
				else
				{
					bEnable = false;
					SeasonTitleHolder = string.Empty;
				}//end else
			
			// The row is written whether or not it is enabled, so disabled rows still show their
			// season label.
			m_SceneUI.SetEnableSeasonButton(i, bEnable, SeasonName, SeasonTitleHolder);
		}//end for i
		
		// The scene opens on the total rank page, and m_season 255 marks that no season is chosen
		// yet.
		m_MainPage = HALL_OF_FAME_PAGE.eHOFP_TOTAL_RANK;
		m_season = 255;
		
		///
		///	시즌별 순위
		/// 
		for(int i = 0; i < 7; ++i)
		{
			// Fills the end-of-league rank row for each of the seven seasons; SetLeagueEndRank
			// treats a rank of 0 as an unplayed season.
			byte SeasonRank = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetSeasonRank((byte)i);	
			m_SceneUI.SetLeagueEndRank(i, SeasonRank);
		}//end for i

		m_SceneUI.SetLeagueRankDesc(CommonStringTBL.GetString(220421u));

		// Shows the total rank page only now, after every table has been filled.
		SetMainPage();

		// The global UI manager may be absent, so the scene-change hook runs only when an instance
		// exists.
		if(GlobalUIManager.Instance != null)
		{
			GlobalUIManager.Instance.SceneChangeSetting();
		}//end if
	}//end Initialize

	/// <summary>
	/// For the selected m_season, switches each batter and pitcher title button to its first
	/// variant when the player's team holds that title and to its second variant otherwise. A title
	/// with no record for the season is skipped, so its button keeps whichever variant it last had.
	/// </summary>
	void SetSeasonTitleHolder()
	{
		///
		///	타자
		///
		for(BATTER_HOF i = BATTER_HOF.eBHOF_HR; i < BATTER_HOF.eBHOF_MAX; ++i)
		{
			HallOfFameBatterRecord titleHolder = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetHOFBatter(i, m_season);	
			if(titleHolder != null)
			{
				if(titleHolder.m_teamUID == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID)
				{
					m_SceneUI.SetBatterButtonEnable(i, true);
				}//end if
				else
				{
					m_SceneUI.SetBatterButtonEnable(i, false);
				}//else
			}//end if
		}//end for i
		///
		///	투수
		/// 
		for(PITCHER_HOF i = PITCHER_HOF.ePHOF_W; i < PITCHER_HOF.ePHOF_MAX; ++i)
		{
			HallOfFamePitcherRecord titleHolder = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetHOFPitcher(i, m_season);	
			if(titleHolder != null)
			{
				if(titleHolder.m_teamUID == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID)
				{
					m_SceneUI.SetPitcherButtonEnable(i, true);
				}//end if
				else
				{
					m_SceneUI.SetPitcherButtonEnable(i, false);
				}//end else
			}//end if
		}//end for i
	}//end SetSeasonTitleHolder
	
	/// <summary>
	/// Shows one title page for m_season. The header is the one-based season, the season string, a
	/// space and the title name. Stat pages show the player group and fill it from a batter or
	/// pitcher record; the best-position page shows the position grid instead.
	/// </summary>
	void SetPage(HALL_OF_FAME_TITLE_PAGE page)
	{
		BCommonStringTBL CommonStringTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		string Title = (m_season+1).ToString() + CommonStringTBL.GetString(220143u) + " ";
		switch(page)
		{
		case HALL_OF_FAME_TITLE_PAGE.eHOFP_P_HR:
			Title += CommonStringTBL.GetString(220156u);
			m_SceneUI.SetTitle(Title);
			
			m_SceneUI.ShowLeaguePlayerGroup(true);
			m_SceneUI.ShowLeagueBestPositionGroup(false);
			
			// With no holder for this title, the record and card panels keep their previous
			// content; only the header changes.
			HallOfFameBatterRecord titleHolder = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetHOFBatter(BATTER_HOF.eBHOF_HR, m_season);	
			if(titleHolder != null)
			{
				this.SetBatterRecord(titleHolder);
			}//end if
			break;
		case HALL_OF_FAME_TITLE_PAGE.eHOFP_P_AVG:	
			Title += CommonStringTBL.GetString(220157u);
			m_SceneUI.SetTitle(Title);
			
			m_SceneUI.ShowLeaguePlayerGroup(true);
			m_SceneUI.ShowLeagueBestPositionGroup(false);
			
			HallOfFameBatterRecord titleHolderAVG = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetHOFBatter(BATTER_HOF.eBHOF_AVG, m_season);	
			if(titleHolderAVG != null)
			{
				this.SetBatterRecord(titleHolderAVG);
			}//end if
			break;
		case HALL_OF_FAME_TITLE_PAGE.eHOFP_P_RBI:
			Title += CommonStringTBL.GetString(220158u);
			m_SceneUI.SetTitle(Title);
			
			m_SceneUI.ShowLeaguePlayerGroup(true);
			m_SceneUI.ShowLeagueBestPositionGroup(false);
			
			HallOfFameBatterRecord titleHolderRBI = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetHOFBatter(BATTER_HOF.eBHOF_RBI, m_season);	
			if(titleHolderRBI != null)
			{
				this.SetBatterRecord(titleHolderRBI);
			}//end if
			break;
		case HALL_OF_FAME_TITLE_PAGE.eHOFP_P_SB:
			Title += CommonStringTBL.GetString(220159u);
			m_SceneUI.SetTitle(Title);
			
			m_SceneUI.ShowLeaguePlayerGroup(true);
			m_SceneUI.ShowLeagueBestPositionGroup(false);
			
			HallOfFameBatterRecord titleHolderSB = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetHOFBatter(BATTER_HOF.eBHOF_SB, m_season);	
			if(titleHolderSB != null)
			{
				this.SetBatterRecord(titleHolderSB);
			}//end if
			break;
		case HALL_OF_FAME_TITLE_PAGE.eHOFP_P_W:
			Title += CommonStringTBL.GetString(220160u);
			m_SceneUI.SetTitle(Title);
			
			m_SceneUI.ShowLeaguePlayerGroup(true);
			m_SceneUI.ShowLeagueBestPositionGroup(false);
			
			HallOfFamePitcherRecord titleHolderW = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetHOFPitcher(PITCHER_HOF.ePHOF_W, m_season);	
			if(titleHolderW != null)
			{
				this.SetPitcherRecord(titleHolderW);
			}//end if
			break;
		case HALL_OF_FAME_TITLE_PAGE.eHOFP_P_ERA:
			Title += CommonStringTBL.GetString(220161u);
			m_SceneUI.SetTitle(Title);
			
			m_SceneUI.ShowLeaguePlayerGroup(true);
			m_SceneUI.ShowLeagueBestPositionGroup(false);
			
			HallOfFamePitcherRecord titleHolderERA = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetHOFPitcher(PITCHER_HOF.ePHOF_ERA, m_season);	
			if(titleHolderERA != null)
			{
				this.SetPitcherRecord(titleHolderERA);
			}//end if
			break;
		case HALL_OF_FAME_TITLE_PAGE.eHOFP_P_S:
			Title += CommonStringTBL.GetString(220162u);
			m_SceneUI.SetTitle(Title);
			
			m_SceneUI.ShowLeaguePlayerGroup(true);
			m_SceneUI.ShowLeagueBestPositionGroup(false);
			
			HallOfFamePitcherRecord titleHolderS = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetHOFPitcher(PITCHER_HOF.ePHOF_S, m_season);	
			if(titleHolderS != null)
			{
				this.SetPitcherRecord(titleHolderS);
			}//end if
			break;
		case HALL_OF_FAME_TITLE_PAGE.eHOFP_P_SO:
			Title += CommonStringTBL.GetString(220163u);
			m_SceneUI.SetTitle(Title);
			
			m_SceneUI.ShowLeaguePlayerGroup(true);
			m_SceneUI.ShowLeagueBestPositionGroup(false);
			
			HallOfFamePitcherRecord titleHolderSO = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetHOFPitcher(PITCHER_HOF.ePHOF_SO, m_season);	
			if(titleHolderSO != null)
			{
				this.SetPitcherRecord(titleHolderSO);
			}//end if
			break;
		case HALL_OF_FAME_TITLE_PAGE.eHOFP_GG:
			// The best-position header joins two strings with a dash after the season prefix.
			Title += CommonStringTBL.GetString(220194u) + " - " + CommonStringTBL.GetString(220165u);
			m_SceneUI.SetTitle(Title);
			
			m_SceneUI.ShowLeaguePlayerGroup(false);
			m_SceneUI.ShowLeagueBestPositionGroup(true);
			
			// A single BPlayerCardBaseInfo is reused for every position and re-initialized from
			// each card ID before its values are read.
			BTeamTBL TeamTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
			BTeam Team = null;
			string Logo = null;
			BPlayerCardBaseInfo playerBaseInfo = new BPlayerCardBaseInfo();
			for(BPLAYER_DEF_POSITION i = BPLAYER_DEF_POSITION.eBPDP_1STBASE; i < BPLAYER_DEF_POSITION.eBPDP_BEST_MAX; ++i)
			{
				PlayerBaseInfo BestPosition = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetBestPosition(i, m_season);	
				if(BestPosition != null)
				{
                    // A card ID of 0 leaves that position's slot untouched, so it keeps whatever
                    // it showed before.
                    if(BestPosition.m_cardID != 0)
                    {
                        playerBaseInfo.initialize(BestPosition.m_cardID);
                        // The team is looked up by the holder's team UID, and only its m_Team
                        // value is used, to build the logo file name.
                        TeamTBL.FindFromTBL(BestPosition.m_teamUID, out Team);

                        Logo = Utility.GetPlayerLogoFile(Team.m_Team);

                        // bMy makes SetBestPosition show the selection marker for positions held
                        // by the player's team.
                        bool bMy = BestPosition.m_teamUID == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID ? true : false;

                        m_SceneUI.SetBestPosition(i, (int)playerBaseInfo.GetGrade(), playerBaseInfo.GetYear(), playerBaseInfo.GetName(), Logo, bMy);
                    }
				}//end if
			}//end for i
			break;
		}//end switch
	}//end SetPage
	
	/// <summary>
	/// Fills the six record slots from a batter record, with m_bat in the first slot, then fills
	/// the team and card panels.
	/// </summary>
	void SetBatterRecord(HallOfFameBatterRecord titleHolder)
	{
		m_SceneUI.SetBatterRecord(titleHolder.m_bat, titleHolder.m_avg, titleHolder.m_obp, 
								  titleHolder.m_rbi, titleHolder.m_hr, titleHolder.m_sb);
								  
		SetPlayerTeamInfo(titleHolder);
	}//end SetBatterRecord
	
	/// <summary>
	/// Pitcher counterpart of SetBatterRecord; m_out is passed as a count of outs, which the UI
	/// turns into innings.
	/// </summary>
	void SetPitcherRecord(HallOfFamePitcherRecord titleHolder)
	{
		m_SceneUI.SetPitcherRecord(titleHolder.m_era, titleHolder.m_out, titleHolder.m_win, 
								 titleHolder.m_lose, titleHolder.m_save, titleHolder.m_so);
								 
		SetPlayerTeamInfo(titleHolder);
	}//end SetPitcherRecord
	/// <summary>
	/// Resolves the holder's team in two steps: team UID to BTeam, then BTeam.m_Team to
	/// BPlayerTeam. It then sets the team name, the logo and the player card. If either lookup
	/// fails, it logs an error and returns before touching any panel, so the panels keep the
	/// previous holder's data.
	/// </summary>
	void SetPlayerTeamInfo(PlayerBaseInfo titleHolder)
	{
		uint TeamUID = titleHolder.m_teamUID;
		BTeamTBL TeamTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		BTeam Team = null;
		if(!TeamTBL.FindFromTBL(TeamUID, out Team))
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + TeamUID);
			return;
		}//end if
		
		BPlayerTeamTBL PlayerTeamTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;		
		BPlayerTeam PlayerTeam = null;
		if(!PlayerTeamTBL.FindFromTBL(Team.m_Team, out PlayerTeam))
		{
			Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + TeamUID);
			return;
		}//end if
		
		// The logo path is the material folder plus the player team's icon name; the UI loads it
		// with Resources.Load.
		string TexturePath = "UITexture/Materials/" + PlayerTeam.m_NewIcon; 
		m_SceneUI.SetLeaguePlayerTeamName(Team.m_Name);
		m_SceneUI.SetLeaguePlayerTeamLogo(TexturePath);

		// The own-team icon is shown only when the holder's team UID matches the player's team.
		if(TeamUID == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID)
		{
			// For own-team holders, the card held by m_MyTeamPlayerCardManager under this card ID
			// is preferred when one is found.
			PlayerCard OutPlayerCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoCardID(titleHolder.m_cardID);
			if(OutPlayerCard!=null)
			{
				m_SceneUI.DisplayPlayerInfo(OutPlayerCard);
			}
			else //BaseInfo 를 만들어서, Display
			{
				BPlayerCardBaseInfo playerBaseInfo = new BPlayerCardBaseInfo();
				playerBaseInfo.initialize(titleHolder.m_cardID);
				m_SceneUI.DisplayPlayerInfo(playerBaseInfo);
			}
			m_SceneUI.ShowMyTrophyIcon(true);
		}//end if
		else
		{
			// Holders from other teams are always shown from base card data built from the card
			// ID.
			BPlayerCardBaseInfo playerBaseInfo = new BPlayerCardBaseInfo();
			playerBaseInfo.initialize(titleHolder.m_cardID);
			m_SceneUI.DisplayPlayerInfo(playerBaseInfo);
			m_SceneUI.ShowMyTrophyIcon(false);
		}//end else

		if(GlobalUIManager.Instance != null)
		{
			GlobalUIManager.Instance.SceneChangeSetting();
		}//end if
	}//end SetPlayerTeamInfo

	/// <summary>
	/// The joystick overrides have empty bodies, so stick input has no effect in this scene.
	/// </summary>
	public override void RJoystickOnPress(RJoyStick stick)
	{
		
	}//end RJoystickOnPress
	
	public override void RJoyStickOnRelease(RJoyStick stick)
	{
		
	}//end RJoyStickOnRelease
	
	public override void RJoyStickOnChange(RJoyStick stick)
	{
		
	}//end RJoyStickOnChange
	#endregion System
	
	#region Event
	/// <summary>
	/// The event overrides are empty, so UI events, reports and motion callbacks change nothing
	/// here.
	/// </summary>
	public override void OnUIEvent(GameObject go, POINTER_INFO pInfo)
	{
	
	}//end OnUIEvent
	
	public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go)
	{
		
	}//end OnReport
	
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
	{
		
	}//end OnMotionComplete
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
	{
		
	}//end OnMotionComplete
	#endregion Event
	
	#region ButtonEvent
	
	/// <summary>
	/// Opens the season trophy level for a season. A season whose league rank is 0 is ignored and
	/// the page stays as it is. SetSeasonButton resets the title page to eHOFP_P_HR.
	/// </summary>
	void SelectSeasonTrophy(byte season)
	{
		byte SeasonRank = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetSeasonRank(season);
		
		if(SeasonRank==0)
		{
			return;
		}//end if
		
		m_MainPage = HALL_OF_FAME_PAGE.eHOFP_SEASON_TROPHY;
		
		m_season = season;
		
		SetSeasonButton();
	}//end SelectSeasonTrophy

	/// <summary>
	/// The seven end-rank buttons map to zero-based seasons 0 to 6.
	/// </summary>
	void OnSeason1Button()
	{
		SelectSeasonTrophy(0);		
	}//end OnSeason1Button
	
	void OnSeason2Button()
	{
		SelectSeasonTrophy(1);		
	}//end OnSeason2Button
	
	void OnSeason3Button()
	{
		SelectSeasonTrophy(2);		
	}//end OnSeason3Button

	void OnSeason4Button()
	{
		SelectSeasonTrophy(3);		
	}//end OnSeason4Button
	
	void OnSeason5Button()
	{
		SelectSeasonTrophy(4);		
	}//end OnSeason5Button
	
	void OnSeason6Button()
	{
		SelectSeasonTrophy(5);		
	}//end OnSeason6Button
	
	void OnSeason7Button()
	{
		SelectSeasonTrophy(6);		
	}//end OnSeason7Button
	
	/// <summary>
	/// Switches the season without changing m_MainPage, so on the player-title level the new season
	/// opens at eHOFP_P_HR. Pressing the season already shown does nothing.
	/// </summary>
	void SelectSeasonTable(byte season)
	{
		if(m_season == season)
		{
			return;
		}//end if
								
		m_season = season;
		
		SetSeasonButton();
	}//end SelectSeasonTable
	
	/// <summary>
	/// Season table buttons 1 to 7 pass seasons 0 to 6.
	/// </summary>
	void OnSeasonTableButton1()
	{
		SelectSeasonTable(0);
	}//end OnSeasonTableButton1
	
	void OnSeasonTableButton2()
	{
		SelectSeasonTable(1);
	}//end OnSeasonTableButton2
	
	void OnSeasonTableButton3()
	{
		SelectSeasonTable(2);
	}//end OnSeasonTableButton3
	
	void OnSeasonTableButton4()
	{
		SelectSeasonTable(3);
	}//end OnSeasonTableButton4
	
	void OnSeasonTableButton5()
	{
		SelectSeasonTable(4);
	}//end OnSeasonTableButton5
	
	void OnSeasonTableButton6()
	{
		SelectSeasonTable(5);
	}//end OnSeasonTableButton6
	
	void OnSeasonTableButton7()
	{
		SelectSeasonTable(6);
	}//end OnSeasonTableButton7

	/// <summary>
	/// Every season change restarts the title pages at eHOFP_P_HR before redrawing the current
	/// level.
	/// </summary>
	void SetSeasonButton()
	{
		m_Page = HALL_OF_FAME_TITLE_PAGE.eHOFP_P_HR;
		
		SetMainPage();		
	}//end SetSeasonButton
	
	/// <summary>
	/// Each title button jumps straight to the player-title level on its own page;
	/// OnBestPositionButton picks eHOFP_GG in the same way.
	/// </summary>
	void OnAVGButton()
	{
		m_MainPage = HALL_OF_FAME_PAGE.eHOFP_PLAYER_TITLE;
		
		m_Page = HALL_OF_FAME_TITLE_PAGE.eHOFP_P_AVG;
		
		SetMainPage();		
	}//end OnAVGButton
	
	void OnHRButton()
	{
		m_MainPage = HALL_OF_FAME_PAGE.eHOFP_PLAYER_TITLE;
		
		m_Page = HALL_OF_FAME_TITLE_PAGE.eHOFP_P_HR;
		
		SetMainPage();
	}//end OnHRButton
	
	void OnRBIButton()
	{
		m_MainPage = HALL_OF_FAME_PAGE.eHOFP_PLAYER_TITLE;
		
		m_Page = HALL_OF_FAME_TITLE_PAGE.eHOFP_P_RBI;
		
		SetMainPage();
	}//end OnRBIButton
	
	void OnSBButton()
	{		
		m_MainPage = HALL_OF_FAME_PAGE.eHOFP_PLAYER_TITLE;
		
		m_Page = HALL_OF_FAME_TITLE_PAGE.eHOFP_P_SB;
		
		SetMainPage();
	}//end OnSBButton
	
	void OnERAButton()
	{
		m_MainPage = HALL_OF_FAME_PAGE.eHOFP_PLAYER_TITLE;
		
		m_Page = HALL_OF_FAME_TITLE_PAGE.eHOFP_P_ERA;
		
		SetMainPage();
	}//end OnERAButton
	
	void OnSButton()
	{
		m_MainPage = HALL_OF_FAME_PAGE.eHOFP_PLAYER_TITLE;
		
		m_Page = HALL_OF_FAME_TITLE_PAGE.eHOFP_P_S;
		
		SetMainPage();
	}//end OnSButton
	
	void OnSOButton()
	{
		m_MainPage = HALL_OF_FAME_PAGE.eHOFP_PLAYER_TITLE;
		
		m_Page = HALL_OF_FAME_TITLE_PAGE.eHOFP_P_SO;
		
		SetMainPage();
	}//end OnSOButton
	
	void OnWButton()
	{
		m_MainPage = HALL_OF_FAME_PAGE.eHOFP_PLAYER_TITLE;
		
		m_Page = HALL_OF_FAME_TITLE_PAGE.eHOFP_P_W;
		
		SetMainPage();
	}//end OnWButton

	void OnBestPositionButton()
	{
		m_MainPage = HALL_OF_FAME_PAGE.eHOFP_PLAYER_TITLE;
		
		m_Page = HALL_OF_FAME_TITLE_PAGE.eHOFP_GG;
		
		SetMainPage();		
	}//end OnBestPositionButton
	
	/// <summary>
	/// Steps back one level: player title to season trophy, and season trophy to total rank. It
	/// returns true only when already on the total rank page, where it changes nothing, and returns
	/// false after any step back.
	/// </summary>
	public bool OnBackButton()
	{
		switch(m_MainPage)
		{
		case HALL_OF_FAME_PAGE.eHOFP_TOTAL_RANK:
			return true;
		case HALL_OF_FAME_PAGE.eHOFP_SEASON_TROPHY:
			m_MainPage = HALL_OF_FAME_PAGE.eHOFP_TOTAL_RANK;
			SetMainPage();
			break;
		case HALL_OF_FAME_PAGE.eHOFP_PLAYER_TITLE:
			m_MainPage = HALL_OF_FAME_PAGE.eHOFP_SEASON_TROPHY;
			SetMainPage();
			break;
		}//end switch
		
		return false;
	}//end OnBackButton
	
	/// <summary>
	/// Stops at eHOFP_P_HR, the first page. Otherwise it moves to the previous enum value, enables
	/// that page button and redraws.
	/// </summary>
	void OnPrevButton()
	{
		if(m_Page == HALL_OF_FAME_TITLE_PAGE.eHOFP_P_HR)
		{
			return;
		}//end if
		
		--m_Page;
		
		m_SceneUI.SetActivePage((byte)m_Page);
		SetPage(m_Page);
	}//end OnPrevButton
	
	/// <summary>
	/// Stops at eHOFP_GG, the last page. Stepping through ++m_Page assumes the title pages are
	/// consecutive enum values from eHOFP_P_HR to eHOFP_GG.
	/// </summary>
	void OnNextButton()
	{
		if(m_Page == HALL_OF_FAME_TITLE_PAGE.eHOFP_GG)
		{
			return;
		}//end if

		++m_Page;

		m_SceneUI.SetActivePage((byte)m_Page);
		SetPage(m_Page);
	}//end OnNextButton
	
	/// <summary>
	/// Shows the groups for m_MainPage and hides the rest. The total rank page shows the rank table
	/// and a fixed title. The season trophy page shows the title-holder board and the season table
	/// and refreshes the button variants for m_season. The player-title page turns on both the
	/// player and best-position groups, and SetPage then hides the one its page does not use.
	/// </summary>
	void SetMainPage()
	{
		switch(m_MainPage)
		{
		case HALL_OF_FAME_PAGE.eHOFP_TOTAL_RANK:
			m_SceneUI.ShowLeagueEndRankTableGroup(true);
			
			m_SceneUI.ShowTilteHolderGroup(false);
			m_SceneUI.ShowLeaguePlayerGroup(false);
			m_SceneUI.ShowLeagueBestPositionGroup(false);
			m_SceneUI.ShowSeasonTableGroup(false);
			m_SceneUI.ShowSideButton(false);
			m_SceneUI.ShowPageGroup(false);
			
			BCommonStringTBL CommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
			m_SceneUI.SetTitle(CommonStringTBL.GetString(220152u));
			break;
		case HALL_OF_FAME_PAGE.eHOFP_SEASON_TROPHY:
			m_SceneUI.ShowLeagueEndRankTableGroup(false);
			
			m_SceneUI.ShowTilteHolderGroup(true);
			m_SceneUI.ShowLeaguePlayerGroup(false);
			m_SceneUI.ShowLeagueBestPositionGroup(false);
			m_SceneUI.ShowSeasonTableGroup(true);
			m_SceneUI.ShowSideButton(false);
			m_SceneUI.ShowPageGroup(false);
			
			BCommonStringTBL SeasonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
			// For example, season index 2 gives 3, the season string, a space and the same title
			// string used on the total rank page.
			string Title = (m_season+1) + SeasonStringTBL.GetString(220143u) + " " + SeasonStringTBL.GetString(220152u);
			m_SceneUI.SetTitle(Title);
			
			SetSeasonTitleHolder();
			break;
		case HALL_OF_FAME_PAGE.eHOFP_PLAYER_TITLE:
			m_SceneUI.ShowLeagueEndRankTableGroup(false);
			
			m_SceneUI.ShowTilteHolderGroup(false);
			m_SceneUI.ShowLeaguePlayerGroup(true);
			m_SceneUI.ShowLeagueBestPositionGroup(true);
			m_SceneUI.ShowSeasonTableGroup(true);
			m_SceneUI.ShowSideButton(true);
			m_SceneUI.ShowPageGroup(true);
			
			m_SceneUI.SetActivePage((byte)m_Page);
			SetPage(m_Page);
			break;
		default:
			break;
		}//end switch
	}//end SetMainPage
	#endregion ButtonEvent
	
	#region GUI
	/// <summary>
	/// Unity may call OnGUI several times per frame, and each call is passed on to Utility.OnGUI.
	/// </summary>
	void OnGUI()
	{
		Utility.OnGUI();
	}//end OnGUI
	#endregion
}//end LeagueHallOfFameSceneManager
