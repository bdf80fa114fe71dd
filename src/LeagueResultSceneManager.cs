/*
 * Builds and runs the end-of-season league result screen. Start calls Initialize once; it finds
 * the level and network managers, registers itself with them, works out the team rank, the
 * best-position picks, the team, batter and pitcher goal results and the hall-of-fame holders, and
 * stores them in fields while filling a LeagueResultSceneUI. SetPage then draws one page at a time
 * from those stored fields, and OnPrevButton and OnNextButton step m_Page through the page enum.
 * The season result request is sent at most once, guarded by a flag on the match result storage,
 * and its reply handler gives mission records from the same stored fields. OnBackButton clears the
 * season records and pushes the next scene.
 */
using System;
using UnityEngine;

/// <summary>
/// Implements INetwork so the net manager can hand server replies to OnReceiveServerMessage once
/// Initialize has called SetInterface with this object.
/// </summary>
public class LeagueResultSceneManager : MonoBehaviourExtend , INetwork
{
	/// <summary>
	/// Guard for Initialize. It is set before any work, so a failure partway through is not retried
	/// on a second call.
	/// </summary>
	private bool	m_bInitialize;
	
	private s_LevelManager LEVEL_MANAGER;
	private s_NetManager NETMANAGER;
	
	private LeagueResultSceneUI	m_SceneUI;
	
	private eLEAGUE_RESULT_PAGE		m_Page;
	
	/// <summary>
	/// Season reward item and count, read from the season result row matched by season, league type
	/// and rank.
	/// </summary>
	private uint					m_TeamRewardItemUID;
	private uint					m_TeamRewardItemCount;
	
	/// <summary>
	/// Team goal reward. It stays zero unless the team goal is met, and OnTeamTarget treats a UID
	/// above zero as the sign to show the reward.
	/// </summary>
	private uint					m_teamTargetRewardItemUID;
	private uint					m_teamTargetRewardItemCount;
	
	/// <summary>
	/// Batter and pitcher goal rewards follow the same rule: zero unless the matching goal count
	/// reaches m_GoalNum.
	/// </summary>
	private uint					m_batterTargetRewardItemUID;
	private uint					m_batterTargetRewardItemCount;
	
	private uint					m_pitcherTargetRewardItemUID;
	private uint					m_pitcherTargetRewardItemCount;

	
	/// <summary>
	/// Counts returned by the game rank manager's IsXRankInMyPlayer checks. They are compared
	/// against the goal's m_GoalNum and also sent to the server as bytes, so values above 255 wrap.
	/// </summary>
	private int						m_batterTargetComplate;
	private int						m_pitcherTargetComplate;

	/// <summary>
	/// Number of best-position slots held by the player's own team. It multiplies the best-position
	/// reward and sets how many extra L_HOF mission records the reply handler adds.
	/// </summary>
	private byte					m_BestPositionCount;
	
	// 0 : hr 1 : avg 2 : rbi 3 : sb 
	private HallOfFameBatterRecord[]	m_HOFbatter				= new HallOfFameBatterRecord[ (int)BATTER_HOF.eBHOF_MAX ];
	
	// 0 : w 1 : era 2 : s 3 : so  
	private HallOfFamePitcherRecord[]	m_HOFPitcher		  	= new HallOfFamePitcherRecord[ (int)PITCHER_HOF.ePHOF_MAX ];
	
	/// <summary>
	/// Identifies this manager to GlobalData as the league result scene manager.
	/// </summary>
	public override int GetClassType(){ return (int)GAMEMANAGER_TYPE.eGMT_LEAGUE_RESULT; }
	
	// Use this for initialization
	void Start () 
	{
		// All setup happens on the first frame, through the one-time Initialize.
		Initialize();
	}
	
	/// <summary>
	/// 초기화.
	/// </summary>
	
	private void	Initialize()
	{
		// Returns at once on any call after the first.
		if( true == m_bInitialize ) return;
		
		m_bInitialize = true;
		
		/***********************************************************************/
		// Manager 를 세팅한다.
		try
		{
			// Managers are found by scene object name. If either is missing its field stays null,
			// and a later access throws into the catch block at the end.
			GameObject leveManager = GameObject.Find("LevelManager");
			if( leveManager ) LEVEL_MANAGER = leveManager.GetComponent(typeof(s_LevelManager)) as s_LevelManager;
			
			GameObject netManager = GameObject.Find("NetManager");
			if( netManager ) 
			{
				NETMANAGER = netManager.GetComponent(typeof(s_NetManager)) as s_NetManager;
				// Registering here routes server replies, including A_LEAGUE_END, to this object's
				// OnReceiveServerMessage.
				NETMANAGER.SetInterface(this);
			}
			
			GameObject uiCamera = GameObject.Find("UICamera");
			
			GlobalData.SetCurrentUICamera( uiCamera ); 
			// Later lines read the table manager through GlobalData.GetLevelManager(), so this
			// must run before them.
			GlobalData.SetLevelManager( LEVEL_MANAGER );
			GlobalData.SetGameManager( this );
			
			// The UI object must exist and be initialized before any Set or Show call below.
			m_SceneUI	= new LeagueResultSceneUI();
			m_SceneUI.Initialize();
					
			BCommonStringTBL commonTable = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_COMMON_STRING_TBL ) as BCommonStringTBL;
			
			// 결과보기
			m_SceneUI.SetLeagueRewardDesc( commonTable.GetString( 220192 ) );
			m_SceneUI.SetLeagueResultText( commonTable.GetString( 220436 ) );
			
			// The same rank drives the rank label, the trophy, the season result lookup and the
			// TEAM_RANK goal.
			int nTeamRank = LEVEL_MANAGER.m_GameRankManager.GetMyTeamRank();
			m_SceneUI.SetLeagueResultRank( nTeamRank );
			
			m_SceneUI.SetLeagueResultTrophy( nTeamRank );
			
			BLeagueSeasonResultTBL leagueSeasonResultTable = LEVEL_MANAGER.m_TBLManager.GetTable( TBL_NAME.eTN_LEAGUE_SEASON_RESULT_TBL ) as BLeagueSeasonResultTBL;
			BLeagueSeasonResult leagueSeasonResult = null;
			
			// The season number is clamped only for the table lookup. For example, with a league
			// count of 5 and a season of 7, the lookup uses 4.
			int nSeason = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason;
			
			if( nSeason > ( GlobalDefine.LEAGUE.m_LEAGUE_COUNT - 1 ) )
				nSeason =  GlobalDefine.LEAGUE.m_LEAGUE_COUNT - 1;
			
			// If no result row matches, Initialize returns here. The rest of the screen, including
			// the default page and the server request, is never set up.
			if( false == leagueSeasonResultTable.FindFromTBL( (int)nSeason, 
				(int)LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueType, 
				LEVEL_MANAGER.m_GameRankManager.GetMyTeamRank(),
				out leagueSeasonResult ) )
			{
				Debug.LogError( "BLeagueSeasonResultTBL ID not Exist!! ID : " );
				return;
			}
			
			m_TeamRewardItemUID 	= leagueSeasonResult.m_RewardItemUID;
			m_TeamRewardItemCount	= leagueSeasonResult.m_RewardItemCount;
			
			// Seasons are 1-based and the stored per-season arrays are 0-based, so season 3 reads
			// index 2. This index is not clamped and is cast to byte for the getters.
			int	nArraySeasonIndex = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason - 1;
			
			// 베스트 포지션
			uint nMyTeamUID = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;
			
			BTeamTBL teamTable = GlobalData.GetLevelManager().m_TBLManager.GetTable (TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
			
			BTeam	team = null;
			
			// The player's own team must be in the team table. If it is not, setup stops before
			// the best positions and goals are filled.
			if( false == teamTable.FindFromTBL( nMyTeamUID, out team ) )
			{
				Debug.LogError( "BTeamTBL ID not Exist!! ID : " + nMyTeamUID);
				return;
			}
			
			// Position에 대한 정보
			string	logoIcon 		= string.Empty;
			
			// One base-info object is reused and initialized again from each player's card ID.
			BPlayerCardBaseInfo playerCardBaseInfo	= new BPlayerCardBaseInfo();
			
			// Walks the positions from the pitcher slot up to, but not including, eBPDP_BEST_MAX,
			// and fills one UI slot per position that has a player.
			for( BPLAYER_DEF_POSITION ePosition = BPLAYER_DEF_POSITION.eBPDP_PITCHER ;
			     ePosition < BPLAYER_DEF_POSITION.eBPDP_BEST_MAX ;
			     ++ ePosition )
			{
				// Player 가 없을수도 있다. 
				PlayerBaseInfo player	=	LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetBestPosition( ePosition, (byte)nArraySeasonIndex );
				
				// Empty slots and card ID 0 are skipped, so that position's UI slot is left as it
				// was.
				if( player == null || player.m_cardID == 0 ) continue;
				
				playerCardBaseInfo.initialize( player.m_cardID );
				// Looks up each player's own team, reusing the team variable, only to get the logo
				// file name.
				teamTable.FindFromTBL( player.m_teamUID, out team );
				
				logoIcon		= Utility.GetPlayerLogoFile( team.m_Team );
				
				bool isMyPlayer	= false;
				
				// 내꺼
				if( player.m_teamUID == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID )
				{
					isMyPlayer = true;
					m_BestPositionCount++;
				}
				
				m_SceneUI.SetBestPosition( ePosition, 
				                           (int)playerCardBaseInfo.GetGrade(), 
				                           playerCardBaseInfo.GetYear(), 
				                           playerCardBaseInfo.GetName(), 
				                           logoIcon,
				                           isMyPlayer );
			}
			
			// Saves the league data after the best-position pass.
			LEVEL_MANAGER.m_GameDataStorage.WriteLeagueData();
			
			// 팀 목표
			BLeagueGoalTBL leagueGoalTable = GlobalData.GetLevelManager().m_TBLManager.GetTable (TBL_NAME.eTN_LEAGUE_GOAL_TBL) as BLeagueGoalTBL;
			BLeagueGoal leagueGoal = null;
		
			// If the stored team target ID has no goal row, no title or achieve state is set and
			// the team reward stays zero.
			if( leagueGoalTable.FindFromTBL( LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_TeamTarget, out leagueGoal ) )
			{
				PlayerRecord myTeamRecord = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetMyTeamRecord();
				
				bool isComplete = false;
				
				// TEAM_RANK and TEAM_ERA pass when the rank is at or below m_GoalInt; for example,
				// goal 3 with rank 2 passes. TEAM_AVG compares the float average, TEAM_HR and
				// TEAM_SB compare raw counts, and any other goal type leaves isComplete false.
				switch( (GAME_RESULT_RECORD_TYPE)leagueGoal.m_GoalType )
				{
				case GAME_RESULT_RECORD_TYPE.TEAM_RANK:
					if( LEVEL_MANAGER.m_GameRankManager.GetMyTeamRank() <= leagueGoal.m_GoalInt )
					{
						isComplete = true;
					}
					break;
					
				case GAME_RESULT_RECORD_TYPE.TEAM_AVG:
					if( myTeamRecord.GetAVG() >= leagueGoal.m_GoalFloat  )
					{
						isComplete = true;
					}
					break;
					
				case GAME_RESULT_RECORD_TYPE.TEAM_ERA:
					if( LEVEL_MANAGER.m_GameRankManager.GetMyTeamRankToERA() <= leagueGoal.m_GoalInt )
					{
						isComplete = true;
					}
					break;
					
				case GAME_RESULT_RECORD_TYPE.TEAM_HR:
					if( myTeamRecord.m_Record[(int)PLAYERCARD_RECORD.HOMERUN] >= leagueGoal.m_GoalInt )
					{
						isComplete = true;
					}
					break;
					
				case GAME_RESULT_RECORD_TYPE.TEAM_SB:
					if( myTeamRecord.m_Record[(int)PLAYERCARD_RECORD.STEAL_SUCCESS] >= leagueGoal.m_GoalInt )
					{
						isComplete = true;
					}
					break;
				}
				
				// The reward is stored only on success; OnTeamTarget later reads it when the
				// target page opens.
				if(isComplete)
				{
					m_teamTargetRewardItemUID		= leagueGoal.m_RewardItemUID;
					m_teamTargetRewardItemCount		= leagueGoal.m_RewardItemCount;
				}
				
				m_SceneUI.SetTeamTargetTitle(leagueGoal.m_Name);
				m_SceneUI.SetTeamTargetAchieve( isComplete );
			}
			
			// 타자 목표
			if( leagueGoalTable.FindFromTBL( LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_BatterTarget, out leagueGoal ) )
			{
				// Reset to zero, so a goal type with no case counts as zero and fails any
				// m_GoalNum above zero.
				m_batterTargetComplate = 0;
				
				// Each check gets m_GoalInt and returns a count. For example, with m_GoalNum 2, a
				// returned count of 3 meets the goal.
				switch( (GAME_RESULT_RECORD_TYPE)leagueGoal.m_GoalType )
				{
				case GAME_RESULT_RECORD_TYPE.AVG:
					m_batterTargetComplate	= LEVEL_MANAGER.m_GameRankManager.IsAVGRankInMyPlayer(  leagueGoal.m_GoalInt );
					break;
				case GAME_RESULT_RECORD_TYPE.RBI:
					m_batterTargetComplate	= LEVEL_MANAGER.m_GameRankManager.IsRBIRankInMyPlayer(  leagueGoal.m_GoalInt );
					break;
				case GAME_RESULT_RECORD_TYPE.HIT:
					m_batterTargetComplate	= LEVEL_MANAGER.m_GameRankManager.IsHITRankInMyPlayer(  leagueGoal.m_GoalInt );
					break;
				case GAME_RESULT_RECORD_TYPE.HR:
					m_batterTargetComplate	= LEVEL_MANAGER.m_GameRankManager.IsHRRankInMyPlayer(  leagueGoal.m_GoalInt );
					break;
				case GAME_RESULT_RECORD_TYPE.SB:
					m_batterTargetComplate	= LEVEL_MANAGER.m_GameRankManager.IsSBRankInMyPlayer(  leagueGoal.m_GoalInt );
					break;
				}
					
				if( m_batterTargetComplate >= leagueGoal.m_GoalNum )
				{
					m_SceneUI.SetBatterTargetAchieve( true );
					
					m_batterTargetRewardItemUID		= leagueGoal.m_RewardItemUID;
					m_batterTargetRewardItemCount	= leagueGoal.m_RewardItemCount;
				}
				else
				{
					m_SceneUI.SetBatterTargetAchieve( false );
				}
				
				m_SceneUI.SetBatterTargetTitle(leagueGoal.m_Name);
			}
			
			// 투수 목표
			if( leagueGoalTable.FindFromTBL( LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PitcherTarget, out leagueGoal ) )
			{
				// Pitcher goals work like batter goals, with their own five rank checks; K maps to
				// the strikeout rank check.
				m_pitcherTargetComplate = 0;
				
				switch( (GAME_RESULT_RECORD_TYPE)leagueGoal.m_GoalType )
				{
				case GAME_RESULT_RECORD_TYPE.ERA:
					m_pitcherTargetComplate	= LEVEL_MANAGER.m_GameRankManager.IsERARankInMyPlayer(  leagueGoal.m_GoalInt );
					break;
				case GAME_RESULT_RECORD_TYPE.WIN:
					m_pitcherTargetComplate	= LEVEL_MANAGER.m_GameRankManager.IsWINRankInMyPlayer(  leagueGoal.m_GoalInt );
					break;
				case GAME_RESULT_RECORD_TYPE.SAVE:
					m_pitcherTargetComplate	= LEVEL_MANAGER.m_GameRankManager.IsSAVERankInMyPlayer(  leagueGoal.m_GoalInt );
					break;
				case GAME_RESULT_RECORD_TYPE.HOLD:
					m_pitcherTargetComplate	= LEVEL_MANAGER.m_GameRankManager.IsHOLDRankInMyPlayer(  leagueGoal.m_GoalInt );
					break;
				case GAME_RESULT_RECORD_TYPE.K:
					m_pitcherTargetComplate	= LEVEL_MANAGER.m_GameRankManager.IsSORankInMyPlayer( leagueGoal.m_GoalInt );
					break;
				}
					
				if( m_pitcherTargetComplate >= leagueGoal.m_GoalNum )
				{
					m_SceneUI.SetPitcherTargetAchieve( true );
					
					m_pitcherTargetRewardItemUID		= leagueGoal.m_RewardItemUID;
					m_pitcherTargetRewardItemCount	= leagueGoal.m_RewardItemCount;
				}
				else
				{
					m_SceneUI.SetPitcherTargetAchieve( false );
				}
				
				m_SceneUI.SetPitcherTargetTitle(leagueGoal.m_Name);
			}
			
			// Saves the team data once every goal has been worked out.
			LEVEL_MANAGER.m_GameDataStorage.WriteMyTeamData();
			// 결과 보기 페이지를 디폴트로 설정한다.
			SetPage( eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_TEAM );
			
			if( null != GlobalUIManager.Instance )
				GlobalUIManager.Instance.SceneChangeSetting();
			
			// The flag is set before sending, so a second pass through this code with the same
			// storage does not send the season end request again.
			if( !LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_isSeasonResultSend )
			{
				LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_isSeasonResultSend = true;
				_REQ_LEAGE_END();
			}
			
			// Stores this season's hall-of-fame holders by HOF enum index. Entries can be null,
			// and SetPage checks each one before use.
			for( int i = 0; i < (int)BATTER_HOF.eBHOF_MAX; ++i )
			{
				m_HOFbatter[i]	=  LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetHOFBatter( (BATTER_HOF)i, (byte)nArraySeasonIndex );
			}
			
			for( int i = 0; i < (int)PITCHER_HOF.ePHOF_MAX; ++i )
			{
				m_HOFPitcher[i]	= LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetHOFPitcher( (PITCHER_HOF)i, (byte)nArraySeasonIndex );
			}
			
			// Records this scene as the current league scene and writes it out. OnBackButton
			// deletes this data when leaving.
			LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_Scene = GameScene.LeagueResultScene;
			LEVEL_MANAGER.m_GameDataStorage.WriteLeagueSceneData();
		}
		catch( Exception exception )
		{
			// Exceptions are logged and not rethrown, so the screen can stay partly filled.
			GlobalData.GetLevelManager().LogFile(exception.ToString());
			
		}
	}
	
	/// <summary>
	/// 결과보기 페이지를 서팅한다.
	/// </summary>
	
	private void	SetPage( eLEAGUE_RESULT_PAGE page )
	{
		// Draws one result page. The title prefix is the season number followed by a common
		// string. Once the season reaches the league count, a fixed common string replaces the
		// number.
		BCommonStringTBL commonTable = GlobalData.GetLevelManager().m_TBLManager.GetTable (TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		
		string stringTitle = string.Empty;
		
		if( LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason >= GlobalDefine.LEAGUE.m_LEAGUE_COUNT )
			stringTitle = commonTable.GetString( 220542 ) + commonTable.GetString( 220143 ) + " ";
		else
			stringTitle = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason + commonTable.GetString( 220143 ) + " ";
		
		// Each page shows exactly one content group. The reward group is set per page: hidden on
		// the team page, set by the helpers on the other pages.
		switch( page )
		{
		case eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_TEAM:
			// The team page does not use stringTitle; it formats a template with the season label
			// and the team rank.
			if( LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason >= GlobalDefine.LEAGUE.m_LEAGUE_COUNT )		
			{
				string str = string.Format( commonTable.GetString( 220515 ), commonTable.GetString( 220542 ), LEVEL_MANAGER.m_GameRankManager.GetMyTeamRank() );
				m_SceneUI.SetTitle( str );
			}
			else
			{
				string str = string.Format( commonTable.GetString( 220515 ), LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason, LEVEL_MANAGER.m_GameRankManager.GetMyTeamRank() );
				m_SceneUI.SetTitle( str );	
			}
		
			m_SceneUI.ShowLeagueResultGroup( true );
			m_SceneUI.ShowLeagueTargetGroup( false );
			m_SceneUI.ShowLeaguePlayerGroup( false );
			m_SceneUI.ShowLeagueBestPositionGroup( false );
			m_SceneUI.ShowLeagueRewardGroup( false );
			
			// Only the team page turns the title background off.
			m_SceneUI.SetTitleBackGround( false );
			break;
			
		case eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_TARGET:
			stringTitle += commonTable.GetString( 220194 ) + " - " + commonTable.GetString( 220198 );
			
			m_SceneUI.SetTitle( stringTitle );
			
			m_SceneUI.ShowLeagueResultGroup( false );
			m_SceneUI.ShowLeagueTargetGroup( true );
			m_SceneUI.ShowLeaguePlayerGroup( false );
			m_SceneUI.ShowLeagueBestPositionGroup( false );
			
			m_SceneUI.SetTitleBackGround( true );
			
			// The reward group for the target page comes from the stored team goal reward.
			OnTeamTarget();
			break;
			
		case eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_P_HR:
			stringTitle += commonTable.GetString( 220156 );
			
			m_SceneUI.SetTitle( stringTitle );
			
			m_SceneUI.ShowLeagueResultGroup( false );
			m_SceneUI.ShowLeagueTargetGroup( false );
			m_SceneUI.ShowLeaguePlayerGroup( true );
			m_SceneUI.ShowLeagueBestPositionGroup( false );
			
			m_SceneUI.SetTitleBackGround( true );
			
			// Batter pages map to m_HOFbatter indexes in the order HR 0, AVG 1, RBI 2, SB 3. A
			// null holder leaves the player group showing old values.
			if( m_HOFbatter[0] != null )
			{
				SetBatterRecord( m_HOFbatter[0] );
				SetPlayerReward( page, m_HOFbatter[0] );
			}
			break;
			
		case eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_P_AVG:
			stringTitle += commonTable.GetString( 220157 );
			
			m_SceneUI.SetTitle( stringTitle );
			
			m_SceneUI.ShowLeagueResultGroup( false );
			m_SceneUI.ShowLeagueTargetGroup( false );
			m_SceneUI.ShowLeaguePlayerGroup( true );
			m_SceneUI.ShowLeagueBestPositionGroup( false );
			
			m_SceneUI.SetTitleBackGround( true );
			
			if( m_HOFbatter[1] != null )
			{
				SetBatterRecord( m_HOFbatter[1] );
				SetPlayerReward( page, m_HOFbatter[1] );
			}
			break;

		case eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_P_RBI:
			stringTitle += commonTable.GetString( 220158 );
			
			m_SceneUI.SetTitle( stringTitle );
			
			m_SceneUI.ShowLeagueResultGroup( false );
			m_SceneUI.ShowLeagueTargetGroup( false );
			m_SceneUI.ShowLeaguePlayerGroup( true );
			m_SceneUI.ShowLeagueBestPositionGroup( false );
			
			m_SceneUI.SetTitleBackGround( true );
			
			if( m_HOFbatter[2] != null )
			{
				SetBatterRecord( m_HOFbatter[2] );
				SetPlayerReward( page, m_HOFbatter[2] );
			}
			break;
			
		case eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_P_SB:
			stringTitle += commonTable.GetString( 220159 );
			
			m_SceneUI.SetTitle( stringTitle );
			
			m_SceneUI.ShowLeagueResultGroup( false );
			m_SceneUI.ShowLeagueTargetGroup( false );
			m_SceneUI.ShowLeaguePlayerGroup( true );
			m_SceneUI.ShowLeagueBestPositionGroup( false );
			
			m_SceneUI.SetTitleBackGround( true );
			
			if( m_HOFbatter[3] != null )
			{
				SetBatterRecord( m_HOFbatter[3] );
				SetPlayerReward( page, m_HOFbatter[3] );
			}
			break;
			
		case eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_P_W:
			stringTitle += commonTable.GetString( 220160 );
			
			m_SceneUI.SetTitle( stringTitle );
			
			m_SceneUI.ShowLeagueResultGroup( false );
			m_SceneUI.ShowLeagueTargetGroup( false );
			m_SceneUI.ShowLeaguePlayerGroup( true );
			m_SceneUI.ShowLeagueBestPositionGroup( false );
			
			m_SceneUI.SetTitleBackGround( true );
			
			// Pitcher pages use indexes W 0, ERA 1, S 2, SO 3, so the SO page reads index 3 even
			// though it comes before the S page.
			if( m_HOFPitcher[0] != null )
			{
				SetPitcherRecord( m_HOFPitcher[0] );
				SetPlayerReward( page, m_HOFPitcher[0] );
			}
			break;
			
		case eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_P_ERA:
			stringTitle += commonTable.GetString( 220161 );
			
			m_SceneUI.SetTitle( stringTitle );
			
			m_SceneUI.ShowLeagueResultGroup( false );
			m_SceneUI.ShowLeagueTargetGroup( false );
			m_SceneUI.ShowLeaguePlayerGroup( true );
			m_SceneUI.ShowLeagueBestPositionGroup( false );
			
			m_SceneUI.SetTitleBackGround( true );
			
			if( m_HOFPitcher[1] != null )
			{
				SetPitcherRecord( m_HOFPitcher[1] );
				SetPlayerReward( page, m_HOFPitcher[1] );
			}
			break;
			
		case eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_P_SO:
			stringTitle += commonTable.GetString( 220163 );
			
			m_SceneUI.SetTitle( stringTitle );
			
			m_SceneUI.ShowLeagueResultGroup( false );
			m_SceneUI.ShowLeagueTargetGroup( false );
			m_SceneUI.ShowLeaguePlayerGroup( true );
			m_SceneUI.ShowLeagueBestPositionGroup( false );
			
			m_SceneUI.SetTitleBackGround( true );
			
			if( m_HOFPitcher[3] != null )
			{
				SetPitcherRecord( m_HOFPitcher[3] );
				SetPlayerReward( page, m_HOFPitcher[3] );
			}
			break;
			
		case eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_P_S:
			stringTitle += commonTable.GetString( 220162 );
			
			m_SceneUI.SetTitle( stringTitle );
			
			m_SceneUI.ShowLeagueResultGroup( false );
			m_SceneUI.ShowLeagueTargetGroup( false );
			m_SceneUI.ShowLeaguePlayerGroup( true );
			m_SceneUI.ShowLeagueBestPositionGroup( false );
			
			m_SceneUI.SetTitleBackGround( true );
			
			if( m_HOFPitcher[2] != null )
			{
				SetPitcherRecord( m_HOFPitcher[2] );
				SetPlayerReward( page, m_HOFPitcher[2] );
			}
			break;
			
		case eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_GG:
			stringTitle += commonTable.GetString( 220194 ) + " - " + commonTable.GetString( 220165 );
			
			m_SceneUI.SetTitle( stringTitle );
			
			m_SceneUI.ShowLeagueResultGroup( false );
			m_SceneUI.ShowLeagueTargetGroup( false );
			m_SceneUI.ShowLeaguePlayerGroup( false );
			m_SceneUI.ShowLeagueBestPositionGroup( true );
			
			m_SceneUI.SetTitleBackGround( true );
			
			// The best-position reward is the table count times the number of own picks. For
			// example, a count of 100 with 3 picks shows 300.
			if( m_BestPositionCount > 0 )
			{
				BLeagueRewardTBL leagueReward = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_REWARD_TBL) as BLeagueRewardTBL;
				BLeagueReward result = null;
				
				if( false == leagueReward.FindFromTBL( eLEAGUE_REWARD_TYPE.eLET_BEST_POSITION, out result ) )
				{
					Debug.LogError( "BLeagueRewardTBL ID not Exist!! ID : " );
					// Returning here skips SetActivePage and the m_Page update, so m_Page keeps
					// the previous page.
					return;
				}
				
				m_SceneUI.ShowLeagueRewardGroup( true );
				m_SceneUI.SetLeagueRewardItem( result.m_RewardItemUID, result.m_RewardItemCount * m_BestPositionCount );
			}
			else
			{
				m_SceneUI.ShowLeagueRewardGroup( false );
			}
			
			// The description puts the own-pick count between two common strings.
			string bestPosition = commonTable.GetString( 220437 ) + " " + m_BestPositionCount + commonTable.GetString( 220438 );
			
			m_SceneUI.SetBestPositionDesc( bestPosition );
			break;
		}
		
		// m_Page is set last; OnPrevButton and OnNextButton step from it.
		m_SceneUI.SetActivePage( page );
		
		m_Page = page;
	}
	
	/// <summary>
	/// Sends the batter title holder's stat line to the UI, then the team name, logo and card
	/// shared with pitchers.
	/// </summary>
	private void	SetBatterRecord( HallOfFameBatterRecord titleHolder ) 
	{
		m_SceneUI.SetBatterRecord( titleHolder.m_bat, titleHolder.m_avg, titleHolder.m_obp, titleHolder.m_rbi, titleHolder.m_hr, titleHolder.m_sb );
		SetPlayerTeamInfo( titleHolder );
	}
	
	/// <summary>
	/// Pitcher version of the same step. Both record types are passed on as PlayerBaseInfo.
	/// </summary>
	private void	SetPitcherRecord( HallOfFamePitcherRecord titleHolder ) 
	{
		m_SceneUI.SetPitcherRecord( titleHolder.m_era, titleHolder.m_out, titleHolder.m_win, titleHolder.m_lose, titleHolder.m_save, titleHolder.m_so );
		SetPlayerTeamInfo(titleHolder);
	}
	
	/// <summary>
	/// Shows a reward only when the title holder plays for the player's own team; otherwise the
	/// reward group is hidden. Pages that are not listed fall back to eLET_AVG. The count is not
	/// multiplied, unlike the best-position page.
	/// </summary>
	private void	SetPlayerReward(eLEAGUE_RESULT_PAGE page, PlayerBaseInfo player )
	{
		if( player.m_teamUID == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID )
		{
			BLeagueRewardTBL leagueReward = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_REWARD_TBL) as BLeagueRewardTBL;
			BLeagueReward result = null;
			
			eLEAGUE_REWARD_TYPE type = eLEAGUE_REWARD_TYPE.eLET_AVG;
			
			switch( page )
			{
			case eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_P_AVG:
				type = eLEAGUE_REWARD_TYPE.eLET_AVG;
				break;
			case eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_P_HR:
				type = eLEAGUE_REWARD_TYPE.eLET_HR;
				break;
			case eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_P_RBI:
				type = eLEAGUE_REWARD_TYPE.eLET_RBI;
				break;
			case eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_P_SB:
				type = eLEAGUE_REWARD_TYPE.eLET_SB;
				break;
			case eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_P_W:
				type = eLEAGUE_REWARD_TYPE.eLET_W;
				break;
			case eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_P_ERA:
				type = eLEAGUE_REWARD_TYPE.eLET_ERA;
				break;
			case eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_P_SO:
				type = eLEAGUE_REWARD_TYPE.eLET_SO;
				break;
			case eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_P_S:
				type = eLEAGUE_REWARD_TYPE.eLET_SV;
				break;
			}
					
			// A missing reward row logs an error and leaves the reward group as it was.
			if( false == leagueReward.FindFromTBL( type, out result ) )
			{
				Debug.LogError( "BLeagueSeasonResultTBL ID not Exist!! ID : " );
				return;
			}
			
			m_SceneUI.ShowLeagueRewardGroup( true );
			m_SceneUI.SetLeagueRewardItem( result.m_RewardItemUID, result.m_RewardItemCount );
		}
		else
		{
			m_SceneUI.ShowLeagueRewardGroup( false );
		}
	}
	
	/// <summary>
	/// Looks up the team row, then uses its m_Team key in the player team table to build the logo
	/// path under UITexture/Materials. Either lookup failing returns before any UI update.
	/// </summary>
	private void SetPlayerTeamInfo( PlayerBaseInfo titleHolder )
	{
		uint teamUID = titleHolder.m_teamUID;
		
		BTeamTBL teamTable = GlobalData.GetLevelManager().m_TBLManager.GetTable (TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		BTeam	team = null;
		
		if( false == teamTable.FindFromTBL( teamUID, out team ) )
		{
			Debug.LogError( "BTeamTBL ID not Exist!! ID : " + teamUID);
			return;
		}
		
		BPlayerTeamTBL playerTeamTable = GlobalData.GetLevelManager().m_TBLManager.GetTable (TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;
		BPlayerTeam playerTeam = null;
		
		if( false == playerTeamTable.FindFromTBL( team.m_Team , out playerTeam ) )
		{
			Debug.LogError( "BPlayerTeamTBL ID not Exist!! ID : " + teamUID);
			return;
		}
		
		string icnTrophy = "UITexture/Materials/"+playerTeam.m_NewIcon;
		
		m_SceneUI.SetLeaguePlayerTeamName( team.m_Name );
		m_SceneUI.SetLeaguePlayerTeamLogo( icnTrophy );
		
		// For the player's own team, the owned PlayerCard is preferred, because it is found by
		// card ID in the player's card manager. If it is not found, base card info from the card
		// ID is used instead.
		if( teamUID == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID )
		{
			PlayerCard pc = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoCardID( titleHolder.m_cardID );
			
			if( pc != null )
			{
				m_SceneUI.DisplayPlayerInfo( pc );
			}
			else
			{
				BPlayerCardBaseInfo pcbi = new BPlayerCardBaseInfo();
				pcbi.initialize( titleHolder.m_cardID );
				
				m_SceneUI.DisplayPlayerInfo( pcbi );
			}
			
			m_SceneUI.ShowMyTrophyIcon( true );
		}
		else
		{
			// Holders from other teams always show base card info and no own-team trophy icon.
			BPlayerCardBaseInfo pcbi = new BPlayerCardBaseInfo();
			pcbi.initialize( titleHolder.m_cardID );
			
			m_SceneUI.DisplayPlayerInfo( pcbi );
			m_SceneUI.ShowMyTrophyIcon( false );
		}
	}
	/// <summary>
	/// 이밴트 함수.
	/// </summary>
	
	public override void	RJoystickOnPress( RJoyStick stick )
	{}
	
	/// <summary>
	/// These overrides are empty, so joystick, UI pointer, report and motion callbacks do nothing
	/// on this screen.
	/// </summary>
	public override void	RJoyStickOnRelease( RJoyStick stick )
	{
	}
	
	public override void	RJoyStickOnChange( RJoyStick stick)
	{
	}
	
	public override void	OnUIEvent(GameObject go, POINTER_INFO pInfo )
	{
	}
	
	public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go )
	{
	}
	
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion )
	{ 
	}
	
	public override void	OnMotionComplete( GameObject go, PLAYER_MOTION_TYPE motion )
	{
	}
	
	/// <summary>
	/// 백버튼 이벤트 
	/// </summary>
	
	public bool OnBackButton()
	{
		// Clears the season records in both the league storage and the card manager and saves each
		// one before the scene data is deleted.
		LEVEL_MANAGER.m_GameDataStorage.LeagueTeamPlayerClearSeasonRecord();
		LEVEL_MANAGER.m_GameDataStorage.WriteLeagueTeamPlayerData();
		
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.MyteamCardPlayerDataClearSeasonRecord();
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.SaveMyteamPlayerCardRecord();
		
		LEVEL_MANAGER.m_GameDataStorage.DeleteLeagueSceneData();
		
		
		// Outside the post-season, removes the result and league main scenes and pushes the next
		// scene. Seasons at or above the league count go to league setting, a repeated last season
		// goes to hidden select, and anything else goes to league end.
		if( false == LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasion )
		{
			LEVEL_MANAGER.DeleteScene( GameScene.LeagueResultScene );
			LEVEL_MANAGER.DeleteScene( GameScene.LeagueMainScene );
			
			if( LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason >= GlobalDefine.LEAGUE.m_LEAGUE_COUNT)
			{
				LEVEL_MANAGER.PushScene( GameScene.LeagueSettingScene, false);
			}
			else if( LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_AgainLastSeason == true )
			{
				LEVEL_MANAGER.PushScene( GameScene.LeagueHiddenSelectScene, false );
			}
            else
            {
				LEVEL_MANAGER.PushScene( GameScene.LeagueEndScene, false );
			}
		
			return false; // 백버튼 사용하지 않음.
		}
	
		// In the post-season no scene is pushed and true is returned.
		return true;
	}
	
	///<sumary>
	/// 타자 목표.
	///</summary>
	
	private void	OnBatterTarget()
	{
		// A UID of zero means the batter goal was not met, because the field is assigned only on
		// success.
		if( m_batterTargetRewardItemUID > 0 )
		{
			m_SceneUI.ShowLeagueRewardGroup( true );
			m_SceneUI.SetLeagueRewardItem( m_batterTargetRewardItemUID, m_batterTargetRewardItemCount );
		}
		else
		{
			m_SceneUI.ShowLeagueRewardGroup( false );
		}
	}
	
	///<sumary>
	/// 투수 목표.
	///</summary>
	
	private void	OnPitcherTarget()
	{
		// Same rule for the pitcher goal reward.
		if( m_pitcherTargetRewardItemUID > 0 )
		{
			m_SceneUI.ShowLeagueRewardGroup( true );
			m_SceneUI.SetLeagueRewardItem( m_pitcherTargetRewardItemUID, m_pitcherTargetRewardItemCount );
		}
		else
		{
			m_SceneUI.ShowLeagueRewardGroup( false );
		}
	}
	
	///<sumary>
	/// 팀 목표.
	///</summary>
	
	private void	OnTeamTarget()
	{
		// Called from SetPage when the target page opens.
		if( m_teamTargetRewardItemUID > 0 )
		{
			m_SceneUI.ShowLeagueRewardGroup( true );
			m_SceneUI.SetLeagueRewardItem( m_teamTargetRewardItemUID,  m_teamTargetRewardItemCount);
		}
		else
		{
			m_SceneUI.ShowLeagueRewardGroup( false );
		}
	}
	
	///<sumary>
	/// 이전 버튼.
	///</summary>
	
	private void	OnPrevButton()
	{
		// The team page is the first page. Stepping back uses enum arithmetic, so the pages
		// between eLRP_LEAGUE_TEAM and eLRP_LEAGUE_GG must have consecutive values.
		if( m_Page == eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_TEAM )
			return;
		
		eLEAGUE_RESULT_PAGE page = (eLEAGUE_RESULT_PAGE )m_Page - 1;
		SetPage( page );
	}
	
	///<sumary>
	/// 다음 버튼.
	///</summary>
	
	private void	OnNextButton()
	{
		// The GG page is the last page; stepping past it does nothing.
		if( m_Page == eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_GG )
			return;
		
		eLEAGUE_RESULT_PAGE page = (eLEAGUE_RESULT_PAGE )m_Page + 1;
		SetPage( page );
	}
	
	/// <summary>
	/// Connection events are not handled on this screen.
	/// </summary>
	public void OnConnectServer() 
	{}
	public void OnDisconnectServer() 
	{}
	
	/// <summary>
	/// Only A_LEAGUE_END is handled; other protocol types fall through with nothing read.
	/// </summary>
	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{
		switch(pType)
		{
			case PROTOCAL_TYPE.A_LEAGUE_END:
			{
				// Four Int32 values are read in this order to consume the reply body, before the
				// loading UI is hidden.
				int i_seasonRank = NETMANAGER.Read.ReadInt32();
				int i_hiddenRank = NETMANAGER.Read.ReadInt32();
				int i_avg = NETMANAGER.Read.ReadInt32();
 				int i_miss = NETMANAGER.Read.ReadInt32();
				
				GameUI.ActiveLoadingUI( false, string.Empty );
				
				int nArraySeasonIndex = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason - 1;
				
				// 팀 순위 업적				
				if( LEVEL_MANAGER.m_GameRankManager.GetMyTeamRank() == 1)
				{
					if( LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason >= GlobalDefine.LEAGUE.m_LEAGUE_COUNT )
					{
						LEVEL_MANAGER.m_MissionManager.AddMissionRecord( MISSION_RECORD_TYPE.L_HIDDEN_VICTORY, true );
					}
					
					LEVEL_MANAGER.m_MissionManager.AddMissionRecord( MISSION_RECORD_TYPE.L_SEASON_VICTORY, true );
				}
				
				// HOF
				for( int i = 0; i < (int)BATTER_HOF.eBHOF_MAX; ++i )
				{
					if(  m_HOFbatter[i] != null && m_HOFbatter[i].m_teamUID == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID )
					{
						LEVEL_MANAGER.m_MissionManager.AddMissionRecord( MISSION_RECORD_TYPE.L_HOF, true );
					}
				}
				
				// HOF
				for( int i = 0; i < (int)PITCHER_HOF.ePHOF_MAX; ++i )
				{
					if(  m_HOFPitcher[i] != null && m_HOFPitcher[i].m_teamUID == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID )
					{
						LEVEL_MANAGER.m_MissionManager.AddMissionRecord( MISSION_RECORD_TYPE.L_HOF, true );
					}
				}
				
				// 베스트 포지션 참여
				for( int i = 0; i < m_BestPositionCount; ++i  )
				{
					LEVEL_MANAGER.m_MissionManager.AddMissionRecord( MISSION_RECORD_TYPE.L_HOF, true );
				}
			}
			break;
		}
	}
	
	/// <summary>
	/// Builds the R_LEAGUE_END request with XOR encryption set. The field order must match what the
	/// server reads: rank, average, ERA rank, HR, SB, both goal counts, eight stat and team pairs,
	/// best-position count, and the rate ID.
	/// </summary>
	void	_REQ_LEAGE_END()
	{
		PlayerRecord myTeamRecord	= GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetMyTeamRecord();
		
		// The team rate average is cut to an int, mapped through Utility.GetTeamRate, and sent as
		// one byte.
		byte nAchieveID 			= (byte)Utility.GetTeamRate( (int)GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate.GetAvg() );
		
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_END);
		NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_XOR);
		
		NETMANAGER.Write.Serialize( (byte) LEVEL_MANAGER.m_GameRankManager.GetMyTeamRank() ); 
		
		float fAvg = myTeamRecord.GetAVG();
		// The average goes out as the float returned by GetAVG; the other values are cast to byte
		// or ushort, which keep only the low bits.
		NETMANAGER.Write.Serialize( myTeamRecord.GetAVG() ); 
		NETMANAGER.Write.Serialize( (byte) LEVEL_MANAGER.m_GameRankManager.GetMyTeamRankToERA() );
		NETMANAGER.Write.Serialize( (ushort) myTeamRecord.m_Record[ (int)PLAYERCARD_RECORD.HOMERUN ] ); 
		NETMANAGER.Write.Serialize( (ushort) myTeamRecord.m_Record[ (int)PLAYERCARD_RECORD.STEAL_SUCCESS ] ); 
		NETMANAGER.Write.Serialize( (byte) m_batterTargetComplate ); 
		NETMANAGER.Write.Serialize( (byte) m_pitcherTargetComplate ); 
		
		int	nArraySeasonIndex = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason - 1;
		
		// Holders are read again from league data for this season rather than from the stored
		// arrays. Each pair sends the title stat and a byte team ID from Utility.GetTeamUID.
		HallOfFameBatterRecord		titleHolder						= LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetHOFBatter(BATTER_HOF.eBHOF_HR, (byte)nArraySeasonIndex);		
		NETMANAGER.Write.Serialize( (ushort) titleHolder.m_hr ); 
		NETMANAGER.Write.Serialize( (byte) Utility.GetTeamUID( titleHolder.m_teamUID ) ); 
		
		titleHolder												= LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetHOFBatter(BATTER_HOF.eBHOF_AVG, (byte)nArraySeasonIndex);
		NETMANAGER.Write.Serialize( (ushort) titleHolder.m_avg ); 
		NETMANAGER.Write.Serialize( (byte) Utility.GetTeamUID( titleHolder.m_teamUID ) ); 
		
		titleHolder												= LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetHOFBatter(BATTER_HOF.eBHOF_RBI, (byte)nArraySeasonIndex);
		NETMANAGER.Write.Serialize( (ushort) titleHolder.m_rbi ); 
		NETMANAGER.Write.Serialize( (byte) Utility.GetTeamUID( titleHolder.m_teamUID ) ); 
		
		titleHolder												= LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetHOFBatter(BATTER_HOF.eBHOF_SB, (byte)nArraySeasonIndex);
		NETMANAGER.Write.Serialize( (ushort) titleHolder.m_sb ); 
		NETMANAGER.Write.Serialize( (byte) Utility.GetTeamUID( titleHolder.m_teamUID ) ); 
		
		HallOfFamePitcherRecord titleHolder2				= LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetHOFPitcher(PITCHER_HOF.ePHOF_W, (byte)nArraySeasonIndex);
		NETMANAGER.Write.Serialize( (ushort) titleHolder2.m_win ); 
		NETMANAGER.Write.Serialize( (byte) Utility.GetTeamUID( titleHolder2.m_teamUID ) ); 
		
		titleHolder2										= LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetHOFPitcher(PITCHER_HOF.ePHOF_ERA, (byte)nArraySeasonIndex);
		NETMANAGER.Write.Serialize( (ushort) titleHolder2.m_era ); 
		NETMANAGER.Write.Serialize( (byte) Utility.GetTeamUID( titleHolder2.m_teamUID ) ); 
		
		titleHolder2										= LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetHOFPitcher(PITCHER_HOF.ePHOF_SO, (byte)nArraySeasonIndex);
		NETMANAGER.Write.Serialize( (ushort) titleHolder2.m_so ); 
		NETMANAGER.Write.Serialize( (byte) Utility.GetTeamUID( titleHolder2.m_teamUID ) ); 
		
		titleHolder2										= LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetHOFPitcher(PITCHER_HOF.ePHOF_S, (byte)nArraySeasonIndex);
		NETMANAGER.Write.Serialize( (ushort) titleHolder2.m_save ); 
		NETMANAGER.Write.Serialize( (byte) Utility.GetTeamUID( titleHolder2.m_teamUID ) ); 

		// Sent as ushort even though the field is a byte.
		NETMANAGER.Write.Serialize( (ushort)m_BestPositionCount );
		NETMANAGER.Write.Serialize( nAchieveID );
		NETMANAGER.Write.SerializeEnd();
	}
	
	/// <summary>
	/// Hands every GUI event to Utility.OnGUI.
	/// </summary>
	private void OnGUI() 
	{
		Utility.OnGUI();
	}
}
