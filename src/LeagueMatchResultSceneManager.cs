 /*
  * Shows the results of one league round and moves the league forward. On start it simulates or
  * reloads the round's four match slots, then applies them to standings, streaks and rewards. On
  * exit it advances the league to the next round and picks the next scene. All league state lives
  * in LEVEL_MANAGER.m_GameDataStorage, and the m_isSave flag in its match result storage marks the
  * current round's scores as already computed, so a reopened scene reloads them instead of
  * simulating again. In normal play CalcMatchResult runs before ResultDisplay, and UpdateNextRound
  * runs when the scene is left through SaveAndExit; the monthly player popup, the season result
  * popup and MoveNextScene then follow as they apply. Server replies arrive in
  * OnReceiveServerMessage, and the full and month simulation modes chain start request, result
  * calculation and end request round after round until a target round is reached.
  */
 using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Registers itself with the net manager as its INetwork receiver, so replies to the requests sent
/// here come back through OnReceiveServerMessage. Several private handlers are named as strings in
/// popup calls (OnMatchInsuranceOK, OnMatchInsuranceCancel, OnFailSendPacket), so renaming them
/// also means changing those strings.
/// </summary>
public class LeagueMatchResultSceneManager : MonoBehaviourExtend, INetwork {
	/// <summary>
	/// Scene and popup UI objects are created in Initialize and only used afterwards; the popups
	/// start hidden.
	/// </summary>
	private LeagueMatchResultSceneUI	m_SceneUI;
	private LeaguePlayerPopupUI			m_PlayerPopupUI;
	private LeagueResultPopupUI			m_ResultPopupUI;

	/// <summary>
	/// Guards Initialize so a second call returns at once and does not register the network
	/// interface or send the scene notice twice.
	/// </summary>
	private bool			m_bInitialize = false;

	/// <summary>
	/// Both managers are looked up by GameObject name in Initialize; nearly every method here
	/// dereferences LEVEL_MANAGER without a null check, so a LevelManager object must be present in
	/// the scene.
	/// </summary>
	private s_LevelManager	LEVEL_MANAGER;
	private s_NetManager	NETMANAGER;

	/// <summary>
	/// Local simulator used for AI against AI games, for the player's own game in auto play, and
	/// for the post-season series decided in UpdateNextRound. It is a separate instance from the
	/// m_AILeagueSimulationManager held in the data storage, which carries the player's own stored
	/// game.
	/// </summary>
	private AISimulationManager	m_simulationManager;

	/// <summary>
	/// Set by OnExitScene from its argument; MoveNextScene reads it to decide whether to push the
	/// next match scene or simply pop back.
	/// </summary>
	private bool			m_NextMatch		= false;
	/// <summary>
	/// Set by ResultDisplay when the displayed round is the last league round; it triggers the hall
	/// of fame and post-season work in UpdateNextRound, the season result popup and the push of
	/// LeagueResultScene.
	/// </summary>
	private bool			m_LeagueEnd		= false;
	/// <summary>
	/// Set by CalcMonthPlayer when a month boundary is reached and forced true at league end;
	/// SaveAndExit then shows the monthly player popup before leaving.
	/// </summary>
	private bool			m_MonthEnd		= false;
	/// <summary>
	/// True in the full and month simulation modes, where OnGameStartRes already calls
	/// UpdateNextRound, so SaveAndExit skips its own call and the round is not advanced twice.
	/// </summary>
	private	bool			m_TestCase		= false;

	/// <summary>
	/// Marks that the simulation loop has reached its final round; OnGameEndRes then stops
	/// requesting new games and leaves through SaveAndExit.
	/// </summary>
	private bool			m_bEnd			= false;

	/// <summary>
	/// Lock against sending the end request twice. In this class Active is set in OnExitScene and
	/// cleared in Update once 15 seconds of accumulated time have passed.
	/// </summary>
	private	CustomTimer		m_bPacketLock	= null;
	private	bool			m_bFailMessage	= false;	// 패킷 실패 메세지 활성화 여부

	/// <summary>
	/// Round index captured in CalcMatchResult before UpdateNextRound increments m_LeagueRound.
	/// ResultDisplay, CheckSweep, _REQ_GAME_END and _REQ_GAME_START read it, so they still refer to
	/// the round just shown after the league has advanced.
	/// </summary>
	private	int				m_LastRound		= 0;

	public override int GetClassType() { return (int)GAMEMANAGER_TYPE.eGMT_LEAGUE_MATCH_RESULT; }
	
	// Use this for initialization
	private void Start () {
		// Unity calls Start before the first Update, so the packet lock timer created at the end
		// of Initialize exists by the time Update reads it.
		Initialize();
	}
	
	/// <summary>
	/// Order matters: managers are found and published to GlobalData first, because the string
	/// table lookup below goes through GlobalData.GetLevelManager(). The scene notice needs
	/// NETMANAGER, and the UI objects must exist before CalcMatchResult and ResultDisplay write
	/// into them.
	/// </summary>
	private void Initialize() {
		if (m_bInitialize) { return; }
		m_bInitialize = true;
		
		// GameObject.Find returns null when no object has that name; the if leaves LEVEL_MANAGER
		// null in that case.
		GameObject Level_Manager = GameObject.Find("LevelManager");
		if (Level_Manager) {
			LEVEL_MANAGER = Level_Manager.GetComponent<s_LevelManager>();
		}
		
		GameObject NetManager = GameObject.Find("NetManager");
		if( NetManager )
		{
			NETMANAGER = NetManager.GetComponent<s_NetManager>();
			// From here on the server replies for this scene are delivered to this object's
			// OnReceiveServerMessage.
			NETMANAGER.SetInterface(this);
		}
		
		GlobalData.SetLevelManager(LEVEL_MANAGER);
		GlobalData.SetGameManager(this);

		// Sends the scene notice before any other request from this scene.
		_NOTIFY_GAME_SCENE();
		
		// Scene UI Initialize
		m_SceneUI = new LeagueMatchResultSceneUI(); m_SceneUI.Initialize();
		
		m_ResultPopupUI = new LeagueResultPopupUI(); m_ResultPopupUI.Initialize();
		m_PlayerPopupUI = new LeaguePlayerPopupUI(); m_PlayerPopupUI.Initialize();

		m_simulationManager = new AISimulationManager();

		// Common string table used for all labels; the numeric IDs are table keys.
		BCommonStringTBL commonString = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

		// Title is two table strings joined by a single space.
		m_SceneUI.SetTitleText(commonString.GetString(220249) + " " + commonString.GetString(220149));
		m_PlayerPopupUI.SetMonthPlayerRewardDesc(commonString.GetString(220192));

		// Three start paths. In full and month simulation the results come through the
		// OnGameStartReq chain, which ends in OnGameStartRes, so nothing is calculated directly
		// here. In normal play the stored round is calculated or reloaded and displayed
		// immediately.
		if(GlobalData.g_bFullSimul) {
			// Full simulation turns league mode on here; for month simulation OnGameStartRes sets
			// it once the start reply arrives.
			GlobalData.g_bLeagueMode = true;
			m_TestCase = true;
			GameUI.ActiveLoadingUI(true, "Full Simul");
			OnGameStartReq ();
		} else if(GlobalData.g_bMonthSimul) {
			m_TestCase = true;
			GameUI.ActiveLoadingUI(true, "Month Simul");
			OnGameStartReq ();
		} else {
			// CalcMatchResult fills m_LastRound and the round's scores, which ResultDisplay reads,
			// so the two calls must stay in this order.
			CalcMatchResult ();
			ResultDisplay ();
		}

		if(BGMManager.Instance != null)
			BGMManager.Instance.PlayMenuBGM();		
		
		// In normal play m_LeagueRound still equals m_LastRound here. In the simulation paths a
		// round without the player's game runs OnGameStartRes synchronously, and its
		// UpdateNextRound may already have advanced the round.
		int round = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound;
		bool bMyMatch = LEVEL_MANAGER.m_GameDataStorage.IsThisRoundMyMatch(round);

		// The item, reward and play reward labels are filled only when the player's team plays in
		// the current round; other rounds leave them unset.
		if(bMyMatch) {
			m_SceneUI.SetUseItemTitle(commonString.GetString(220351));
			m_SceneUI.SetUseItemDesc(commonString.GetString(220350));
			m_SceneUI.SetUseItemName(commonString.GetString(220351));
			m_SceneUI.SetUseItemWarning(commonString.GetString(220352));
			
			m_SceneUI.SetRewardTitle(commonString.GetString(220190));
			m_SceneUI.SetPlayRewardTitle(commonString.GetString(220432));
			m_SceneUI.SetResultRewardTitle(commonString.GetString(220433));
			
			m_SceneUI.SetHandPlayRewardTitle(commonString.GetString(220856));
			m_SceneUI.SetLevelRewardTitle(commonString.GetString(220857));
		}
		
		// All popups start hidden; they are shown later by OnRematchButton, ShowMonthlyPlayer and
		// OnMonthPlayerCloseButton.
		m_SceneUI.ShowUseItemPopup(false);
		m_PlayerPopupUI.ShowUI(false);
		m_ResultPopupUI.ShowUI(false);

		if (GlobalUIManager.Instance != null) { 
			GlobalUIManager.Instance.SceneChangeSetting();
			GlobalUIManager.Instance.ShowShortcut(true);
		}

		// 데이터 저장 스테이지 정보
		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_Scene = GameScene.LeagueMatchResultScene;
		// Saving the scene together with the match result storage lets CalcMatchResult find
		// m_isSave set when this scene is opened again, and reuse the stored results.
		LEVEL_MANAGER.m_GameDataStorage.WriteLeagueSceneData();

		// Forces garbage collection and unloads in-game bundles and unused assets, freeing what
		// the previous game scene loaded.
		System.GC.Collect();
		AssetBundleManager.UnLoadInGameUsingBundle();	// 유니티 에셋 언로드
		Resources.UnloadUnusedAssets ();

		// Created last in Initialize; both Update and OnExitScene dereference this timer.
		m_bPacketLock = new CustomTimer();
		
		//꺼짐 방지
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	/// <summary>
	/// Leaves the result scene. The saved scene data is deleted so the result scene is not resumed,
	/// and the team select scene is removed from the scene stack before the next scene is chosen.
	/// </summary>
	private void MoveNextScene () {
		LEVEL_MANAGER.m_GameDataStorage.DeleteLeagueSceneData();
		LEVEL_MANAGER.DeleteScene(GameScene.OtherTeamSelectScene);

		// Three exits: league end pops and pushes the season result scene. A next match pops and
		// pushes either team selection or another result scene, depending on who plays next.
		// Otherwise only a pop happens, called with a false first argument.
		if(m_LeagueEnd) {
			LEVEL_MANAGER.PopScene(true, false);
			LEVEL_MANAGER.PushScene(GameScene.LeagueResultScene, false);
		} else if(m_NextMatch) {
			LEVEL_MANAGER.PopScene(true, false);
			
			// When UpdateNextRound has run, this is already the next round. For example, after
			// round 10 is shown m_LeagueRound is 11, and if round 11 is the player's match the
			// team select scene is pushed; otherwise the next round is shown as another result
			// scene.
			int round = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound;
			bool bMyMatch = LEVEL_MANAGER.m_GameDataStorage.IsThisRoundMyMatch(round);
			
			if(bMyMatch) {
				LEVEL_MANAGER.PushScene(GameScene.OtherTeamSelectScene, false);
			} else {
				LEVEL_MANAGER.PushScene(GameScene.LeagueMatchResultScene, false);
			}
		} else {
			LEVEL_MANAGER.PopScene(false, false);
		}
	}

	/// <summary>
	/// Computes scores for the four match slots of the current round and stores them in the round's
	/// TeamRoundInfo entries together with win, lose and save pitchers. AI games are simulated
	/// locally. The player's game is simulated in auto play or test modes; otherwise it is taken
	/// from the stored game's scores. Afterwards the save flag and play count are written and the
	/// server is notified.
	/// </summary>
	private void CalcMatchResult()
	{
		// Captured before any early return, so ResultDisplay always has the round index even when
		// the results were loaded from a save.
		m_LastRound = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound;

		// Results already computed for this round: the temporary rank file is reloaded and ranks
		// re-sorted, so standings return to their state before ResultDisplay applied this round.
		// The server is not notified again on this path.
		if( LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_isSave ) {
			LEVEL_MANAGER.m_GameDataStorage.ReadTempLeageRankData();
			LEVEL_MANAGER.m_GameRankManager.TeamRankSort();
			return;
		}
		// A round index at or past the match count has no schedule entry; the method returns with
		// nothing simulated or saved.
		if(m_LastRound >= LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueMatchCount) { return; }

		TeamRoundInfo tri = null;
		bool bMyRound = LEVEL_MANAGER.m_GameDataStorage.IsThisRoundMyMatch(m_LastRound);
		// Switches the UI between the layout with the player's own game and the all-AI layout.
		m_SceneUI.ShowMyMatchGroup(bMyRound);

		bool bMyMatch = false;
		int	OtherIndex = 0;
		// Each round holds exactly four slots; a slot whose home or away team is 0 is empty.
		for(int i=0; i < 4; ++i)
		{
			bMyMatch = false;

			tri = LEVEL_MANAGER.m_GameDataStorage.m_RoundInfo[m_LastRound].m_TeamRoundInfo[i];
			// Empty slots hide their UI row. In the player's round OtherIndex counts hidden
			// other-game rows separately from i; in other rounds the slot index i itself selects
			// the row.
			if(tri.m_homeTeam == 0 || tri.m_awayTeam == 0) {
				if(bMyRound) {
					m_SceneUI.ShowOtherMatchResult(OtherIndex, false);
					OtherIndex++;
				} else {
					m_SceneUI.ShowMatchResult(i, false);
				}
				
				continue;
			}

			// A slot is the player's game when either side equals the player's team UID.
			if(tri.m_homeTeam == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID) { bMyMatch = true; }
			if(tri.m_awayTeam == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID) { bMyMatch = true; }

			int home_score = 0;
			int away_score = 0;

			if(bMyMatch == true) { // 나의 경기는 시뮬레이션 하지 않고 스코어 받아온다.
				// 계산과 상관 없이 기존 생성 했었던 ai play type은 full 로 설정해 놓는다
				if (GlobalData.g_bFullSimul || GlobalData.g_bMonthSimul) {
					// Both simulation modes force auto play, so the player's game is simulated
					// here instead of read from a played game.
					LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_Type = eGAME_PLAY_TYPE.eGPT_AUTO;
				}

				// In auto play the simulated scores are also written back to the stored manager,
				// with m_Team[1] as home and m_Team[0] as away. _NOTIFY_GAME_RESULT and the branch
				// below use the same mapping.
				if(LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_Type == eGAME_PLAY_TYPE.eGPT_AUTO) {
					m_simulationManager.Simulation(tri.m_homeTeam, tri.m_awayTeam,
						tri.m_homeTeamPitcherRot, tri.m_awayTeamPitcherRot, 
						out home_score, out away_score);
					tri.m_winPitcher = m_simulationManager.GetWinPitcher();
					tri.m_losePitcher = m_simulationManager.GetLosePitcher();
					tri.m_savePitcher = m_simulationManager.GetSavePitcher();					
					LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_Score = home_score;
					LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_Score = away_score;
				} else {
					// Manually played game: scores and pitchers come from the stored game manager
					// filled by the game scene.
					home_score = LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_Score;
					away_score = LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_Score;
					tri.m_winPitcher   = LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.GetWinPitcher();
					tri.m_losePitcher  = LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.GetLosePitcher();
					tri.m_savePitcher  = LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.GetSavePitcher();
				}
			} else {
				// AI against AI games are always simulated with each side's pitcher rotation from
				// the schedule.
				m_simulationManager.Simulation(tri.m_homeTeam, tri.m_awayTeam,
					tri.m_homeTeamPitcherRot, tri.m_awayTeamPitcherRot, 
					out home_score, out away_score);
				tri.m_winPitcher = m_simulationManager.GetWinPitcher();
				tri.m_losePitcher = m_simulationManager.GetLosePitcher();
				tri.m_savePitcher = m_simulationManager.GetSavePitcher();

			}

			// Scores are stored as bytes, so only the low 8 bits are kept; a score of 256 would be
			// stored as 0.
			tri.m_result = true;
			tri.m_homeTeamScore = (byte)home_score;
			tri.m_awayTeamScore = (byte)away_score;
		}

		// Marks this round as computed, so a reopened scene takes the early return above instead
		// of simulating again.
		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_isSave = true;
		// Play count stored for the reward table lookup and the play bonus in ResultDisplay.
		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_matchPlayCount = LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_PlayCount;
		LEVEL_MANAGER.m_GameDataStorage.WriteLeagueSceneData();


		// After the player's round the card records are reported to the server. Otherwise the rest
		// request is sent, and its reply updates condition and stamina of the player's cards in
		// the A_LEAGUE_REST case.
		if( bMyRound ) {
			_NOTIFY_GAME_RESULT();
		}else{
			_REQ_LEAGUE_REST();
		}
	}
	
	/// <summary>
	/// Returns whether the player's team won checkCount consecutive rounds, ending at checkRound,
	/// against one and the same opponent. matchTeamID 0 accepts any opponent for the first round
	/// checked; each win then fixes that opponent for the earlier rounds. For example, (10, 0, 3)
	/// with wins over team 5 in rounds 10, 9 and 8 recurses to (7, 5, 0) and returns true. A loss,
	/// a draw, a different opponent or no game in one of those rounds gives false.
	/// </summary>
	private bool CheckSweep(int checkRound, uint matchTeamID, int checkCount)
	{
		// 3연승 체크 확인.
		if(checkCount == 0) { 
			// All required wins found.
			return true;
		}
		// Ran past round 0 before collecting enough wins.
		if(checkRound < 0) {
			return false; // 3연승 없음.
		}
		
		// 체크하고 연승 아니면 리턴.
		for(int i=0; i < 4; ++i) {
			// Scans the four slots for the player's game; a slot that fails the checks falls
			// through to the next slot and finally to false.
			TeamRoundInfo tri = LEVEL_MANAGER.m_GameDataStorage.m_RoundInfo[checkRound].m_TeamRoundInfo[i];
			if(tri.m_homeTeam == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID) {
				if(tri.m_homeTeamScore > tri.m_awayTeamScore) {
					if(matchTeamID == 0 || matchTeamID == tri.m_awayTeam) {
						return CheckSweep(checkRound-1, tri.m_awayTeam, checkCount-1);
					}
				}
			} else if(tri.m_awayTeam == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID) {
				if(tri.m_homeTeamScore < tri.m_awayTeamScore) {
					if(matchTeamID == 0 || matchTeamID == tri.m_homeTeam) {
						return CheckSweep(checkRound-1, tri.m_homeTeam, checkCount-1);
					}
				}
			}
		}
		
		return false;
	}

	/// <summary>
	/// Displays the stored scores of m_LastRound and applies them to the standings: season win,
	/// loss and draw counts, head-to-head records and streaks for both teams of each game. For the
	/// player's own game it also fills the reward panel from the match result table. It then sorts
	/// ranks, shows rank changes and writes league, rank and, in the regular season, schedule and
	/// player data. Any table lookup failure returns early, which also skips the sorting and all
	/// writes.
	/// </summary>
	private void ResultDisplay() {
		BCommonStringTBL commonString = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

		// The last round is the one whose index plus one equals the match count; for example, with
		// 5 matches the round at index 4 ends the league and the button gets the season end text.
		if((m_LastRound + 1) == LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueMatchCount) {
			m_LeagueEnd = true;
			m_SceneUI.SetNextMatchButtonText(commonString.GetString(220512));
		} else {
			m_SceneUI.SetNextMatchButtonText(commonString.GetString(220428));
		}

		// 주차별 내 보수 횟수 알아온다.
		int myTotalReward = 0;
		// Counts displayed rows for non-player games, separately from the slot index.
		int ResultIndex = 0;

		TeamRoundInfo	tri = null;
		bool	bMyRound = LEVEL_MANAGER.m_GameDataStorage.IsThisRoundMyMatch(m_LastRound);
		m_SceneUI.ShowMyMatchGroup(bMyRound);

		// In the player's round the screen opens on the page with the player's own game.
		if(bMyRound) {
			OnMyMatchButton();
		}

		// Rematch button text depends on whether an insurance item is attached to the current
		// match info entry at index 1, the same entry used for the match UID in the packets below.
		if(LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_MatchInfo[1].btMatchInsuranceItem > 0) {
			m_SceneUI.SetRematchButtonText(commonString.GetString(220429));
		} else {
			m_SceneUI.SetRematchButtonText(commonString.GetString(220351));
		}

		BTeamTBL teamtbl = (BTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL);

		BTeam homeTeam = null;
		BTeam awayTeam = null;

		bool	bMyMatch = false;
		int		OtherIndex = 0;

		// Same four slots as in CalcMatchResult.
		for(int i=0; i < 4; ++i) {
			bMyMatch = false;
			tri = LEVEL_MANAGER.m_GameDataStorage.m_RoundInfo[m_LastRound].m_TeamRoundInfo[i];
			if(tri.m_homeTeam == 0 || tri.m_awayTeam == 0) {
				if(bMyRound) {
					m_SceneUI.ShowOtherMatchResult(OtherIndex, false);
					OtherIndex++;
				} else {
					m_SceneUI.ShowMatchResult(i, false);
				}

				continue;
			}

			if(tri.m_homeTeam == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID) { bMyMatch = true; }
			if(tri.m_awayTeam == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID) { bMyMatch = true; }

			// An unknown team ID logs and returns from the whole method, so ranking and saving
			// below are skipped.
			if(teamtbl.FindFromTBL(tri.m_homeTeam, out homeTeam) == false) {
				Debug.LogError("BTeamTBL ID not Exist!! ID : " + tri.m_homeTeam);
				return;
			}

			if(teamtbl.FindFromTBL(tri.m_awayTeam, out awayTeam) == false) {
				Debug.LogError("BTeamTBL ID not Exist!! ID : " + tri.m_awayTeam);
				return;
			}

			TeamResult homeRes = null;
			TeamResult awayRes = null;

			string winPlayerName = string.Empty;
			string losePlayerName = string.Empty;
			string savePlayerName = string.Empty;

			// Finds both teams among the first nine result entries. If a team is not found its
			// result stays null, and the record updates below then dereference null.
			for(int j=0; j < 9; ++j) {
				if(LEVEL_MANAGER.m_GameDataStorage.m_TeamResult[j].m_teamUID == homeTeam.m_UID) {
					homeRes = LEVEL_MANAGER.m_GameDataStorage.m_TeamResult[j];
				} else if(LEVEL_MANAGER.m_GameDataStorage.m_TeamResult[j].m_teamUID == awayTeam.m_UID) {
					awayRes = LEVEL_MANAGER.m_GameDataStorage.m_TeamResult[j];
				}
			}
			
			{
				int home_score = tri.m_homeTeamScore;
				int away_score = tri.m_awayTeamScore;

				// Only the player's game shows pitcher names and the detailed result panel.
				if(bMyMatch == true) {
					if(GlobalData.g_bFullSimul || GlobalData.g_bMonthSimul)
						LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_Type = eGAME_PLAY_TYPE.eGPT_AUTO;
					
					// One base info object is reused for all three pitchers and re-initialized
					// before each name lookup; an ID of 0 means no such pitcher and gives an empty
					// name.
					BPlayerCardBaseInfo playerInfo = new BPlayerCardBaseInfo ();
				
					if (tri.m_winPitcher > 0) {
						playerInfo.initialize (tri.m_winPitcher);
						winPlayerName = playerInfo.GetName();
					} else {
						winPlayerName = string.Empty;
					}

					if (tri.m_losePitcher > 0) {
						playerInfo.initialize (tri.m_losePitcher);
						losePlayerName =  playerInfo.GetName();
					} else {
						losePlayerName = string.Empty;
					}

					if (tri.m_savePitcher > 0) {
						playerInfo.initialize (tri.m_savePitcher);
						savePlayerName = playerInfo.GetName();
					} else {
						savePlayerName = string.Empty;
					}

					m_SceneUI.PlayerResult(winPlayerName, losePlayerName, savePlayerName);

					m_SceneUI.SetMyMatchResult(tri.m_homeTeam, tri.m_awayTeam, 
						home_score, away_score, 
						tri.m_winPitcher, tri.m_losePitcher);
				} else {
					// Games of other teams go to the "other games" list in the player's round, or
					// to the main list otherwise. ResultIndex advances only for these rows.
					if(bMyRound) {
						m_SceneUI.AddOtherMatchResult(ResultIndex, tri.m_homeTeam, tri.m_awayTeam,
							home_score, away_score, 
							tri.m_winPitcher, tri.m_losePitcher);
					} else {						
						m_SceneUI.SetMatchResult(ResultIndex, tri.m_homeTeam, tri.m_awayTeam,
							home_score, away_score, 
							tri.m_winPitcher, tri.m_losePitcher);
					}
					
					ResultIndex++;
				}
				
				// Writes the scores back into the stored round entry by index and marks the slot
				// as decided.
				LEVEL_MANAGER.m_GameDataStorage.m_RoundInfo[m_LastRound].m_TeamRoundInfo[i].m_result = true;
				LEVEL_MANAGER.m_GameDataStorage.m_RoundInfo[m_LastRound].m_TeamRoundInfo[i].m_homeTeamScore = (byte)home_score;
				LEVEL_MANAGER.m_GameDataStorage.m_RoundInfo[m_LastRound].m_TeamRoundInfo[i].m_awayTeamScore = (byte)away_score;

				// Home win: records and head-to-head counts are updated for both sides. m_match is
				// indexed by the opponent's team value cast to int.
				if(home_score > away_score) {
					homeRes.m_Record.m_Win++;
					awayRes.m_Record.m_Lose++;

					homeRes.m_match[(int)awayRes.m_team].m_Win++;
					awayRes.m_match[(int)homeRes.m_team].m_Lose++;

					// Streak encoding: a positive value counts consecutive wins and a negative
					// value consecutive losses. A winner at 2 goes to 3 and a winner at -3
					// restarts at 1; a loser at 2 restarts at -1 and a loser at -1 goes to -2.
					// Draws leave streaks unchanged.
					if(homeRes.m_Successive > 0) { homeRes.m_Successive += 1; } 
					else 						 { homeRes.m_Successive = 1; }

					if(awayRes.m_Successive > 0) { awayRes.m_Successive = -1; } 
					else 						 { awayRes.m_Successive -= 1; }

					// Reward for the player's game: base reward plus win, lose or draw bonus
					// picked by the side the player's team was on.
					if(bMyMatch == true) {						
						BLeagueMatchResultTBL tbl = (BLeagueMatchResultTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_MATCH_RESULT_TBL);
						BLeagueMatchResult info = null;
						if(tbl.FindFromTBL(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_matchPlayCount, out info) == false) {
							Debug.LogError("BTeamTBL ID not Exist!! ID : " + LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_matchPlayCount);
							return;
						}

						// Play bonus is play count times the per-play bonus; for example, a play
						// count of 3 with a normal bonus of 10 gives 30. The hard bonus stays 0
						// unless the league difficulty is hard.
						int playCount = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_matchPlayCount;
						int rv0 = playCount * info.m_DirectPlayBonus_Normal;
						int rv1 = 0;
						if(GlobalData.GetLevelManager().m_GameDataStorage.m_LocalGameData.m_IsLeaguePlayLevelHard) {
							rv1 = playCount * info.m_DirectPlayBonus_Hard;
						}

						// Home won, so the win bonus applies when the player's team was home and
						// the lose bonus when it was away.
						if(tri.m_homeTeam == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID) {
							m_SceneUI.SetReward(info.m_Reward, info.m_WinBonus, rv0, rv1);
							myTotalReward = info.m_Reward + info.m_WinBonus;
						}
						else {
							m_SceneUI.SetReward(info.m_Reward, info.m_LoseBonus, rv0, rv1);
							myTotalReward = info.m_Reward + info.m_LoseBonus;
						}
					}
				}
				else if(home_score < away_score) {
					// Away win mirrors the home win branch with the roles of the two teams
					// swapped.
					awayRes.m_Record.m_Win++;
					homeRes.m_Record.m_Lose++;
					
					awayRes.m_match[(int)homeRes.m_team].m_Win++;
					homeRes.m_match[(int)awayRes.m_team].m_Lose++;
						
					if(awayRes.m_Successive > 0) { awayRes.m_Successive += 1; } 
					else 						 { awayRes.m_Successive = 1; }

					if(homeRes.m_Successive > 0) { homeRes.m_Successive = -1; } 
					else 						 { homeRes.m_Successive -= 1; }

					if(bMyMatch == true) {
						BLeagueMatchResultTBL tbl = (BLeagueMatchResultTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_MATCH_RESULT_TBL);
						BLeagueMatchResult info = null;
						if(tbl.FindFromTBL(LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_PlayCount, out info) == false) {
							Debug.LogError("BTeamTBL ID not Exist!! ID : " + LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_PlayCount);
							return;
						}

						int playCount = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_matchPlayCount;
						int rv0 = playCount * info.m_DirectPlayBonus_Normal;
						int rv1 = 0;
						if(GlobalData.GetLevelManager().m_GameDataStorage.m_LocalGameData.m_IsLeaguePlayLevelHard) {
							rv1 = playCount * info.m_DirectPlayBonus_Hard;
						}

						// Home lost, so the player's team gets the lose bonus when it was home and
						// the win bonus when it was away.
						if(tri.m_homeTeam == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID) {
							m_SceneUI.SetReward(info.m_Reward, info.m_LoseBonus, rv0, rv1);
							myTotalReward = info.m_Reward + info.m_LoseBonus;
						}
						else {
							m_SceneUI.SetReward(info.m_Reward, info.m_WinBonus, rv0, rv1);
							myTotalReward = info.m_Reward + info.m_WinBonus;
						}
					}
				} else {
					// Draw: both sides get a draw in season and head-to-head records, and streaks
					// are not touched.
					homeRes.m_Record.m_Draw++;
					awayRes.m_Record.m_Draw++;

					homeRes.m_match[(int)awayRes.m_team].m_Draw++;
					awayRes.m_match[(int)homeRes.m_team].m_Draw++;

					if(bMyMatch == true) {
						BLeagueMatchResultTBL tbl = (BLeagueMatchResultTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_MATCH_RESULT_TBL);
						BLeagueMatchResult info = null;
						if(tbl.FindFromTBL(LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_PlayCount, out info) == false) {
							Debug.LogError("BTeamTBL ID not Exist!! ID : " + LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_PlayCount);
							return;
						}

						int playCount = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_matchPlayCount;
						int rv0 = playCount * info.m_DirectPlayBonus_Normal;
						int rv1 = 0;
						if(GlobalData.GetLevelManager().m_GameDataStorage.m_LocalGameData.m_IsLeaguePlayLevelHard) {
							rv1 = playCount * info.m_DirectPlayBonus_Hard;
						}

						// A draw gives the same draw bonus whichever side the player's team was
						// on.
						m_SceneUI.SetReward(info.m_Reward, info.m_DrawBonus, rv0, rv1);
						myTotalReward = info.m_Reward + info.m_DrawBonus;
					}
				}
			}
		}	

		// Ranks are sorted once, after every game of the round has been applied.
		LEVEL_MANAGER.m_GameRankManager.TeamRankSort();

		// Rank change shown per team: a team with no previous rank shows its streak value instead.
		// Otherwise previous minus current rank, so moving from 5th to 3rd shows 2 and dropping
		// from 3rd to 5th shows -2.
		int rk = 0;
		foreach(TeamResult tr in LEVEL_MANAGER.m_GameRankManager.m_TeamRankList) {
			int vaule = 0;
			
			if(tr.m_PrevRank == 0) {
				vaule = tr.m_Successive;
			} else {
				vaule = tr.m_PrevRank - tr.m_CurrRank;
			}

			m_SceneUI.SetRankChangeInfo(rk++, vaule, tr.m_CurrRank, tr.m_team);
		}

		// Standings are written immediately, so the applied round survives a restart;
		// UpdateRematch undoes them from the temporary rank file.
		LEVEL_MANAGER.m_GameDataStorage.WriteLeagueData();
		LEVEL_MANAGER.m_GameDataStorage.WriteLeageRankData();

		// Schedule and player record data are written only during the regular season.
		if(!LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasion) {
			LEVEL_MANAGER.m_GameDataStorage.WriteLeagueScheduleData();
			LEVEL_MANAGER.m_GameDataStorage.WriteLeagueTeamPlayerData();
			LEVEL_MANAGER.m_MyTeamPlayerCardManager.SaveMyteamPlayerCardRecord();
		}

		// The stored game of this round is deleted once its results have been applied.
		LEVEL_MANAGER.m_GameDataStorage.DeleteOnLeagueGameData();
	}

	/// <summary>
	/// Input, UI and motion callbacks required by the base class have no effect in this scene.
	/// </summary>
	public override void RJoystickOnPress(RJoyStick stick) {}
	public override void RJoyStickOnRelease(RJoyStick stick) {}
	public override void RJoyStickOnChange(RJoyStick stick) {}

	public override void OnUIEvent(GameObject go, POINTER_INFO pInfo) {}
	public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go) {}
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion) {}
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion) {}

	/// <summary>
	/// Records the best player of the current month and detects the end of a month, with every 25
	/// rounds forming one month. The month index is the round divided by 25, so round 24 gives 0
	/// and round 60 gives 2. It must run before the round counter is incremented in
	/// UpdateNextRound.
	/// </summary>
	private void CalcMonthPlayer()
	{
		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueMonth = (byte)(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound / 25);
		if(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound < 25) {
			LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueMonth = 0;
		}

		MonthlyPlayer month = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetMonthlyPlayer((LEAGUE_MONTH)LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueMonth);
		// When no best player is returned, the month entry keeps whatever values it already held.
		PlayerCard player = LEVEL_MANAGER.m_GameRankManager.GetMonthGPBestPlayer();
		if(player != null) {
			month.m_cardID = player.GetCardID();
			month.m_teamUID = player.GetTeamID();
			month.m_gp = (int)player.GetMonthRecordValue(PLAYERCARD_RECORD.GONG_POINT);
		}

		// A month ends when the round number counted from 1 is a multiple of 25. Round index 49
		// gives 50, which ends a month; index 50 gives 51, which does not. Before index 24
		// m_MonthEnd is left unchanged.
		if(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound + 1 >= 25) {
			if( (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound + 1) % 25 == 0 ) {
				m_MonthEnd = true;
				// Month records are cleared only after the MVP values were copied above, then both
				// player data sets are saved.
				LEVEL_MANAGER.m_GameDataStorage.LeagueTeamPlayerClearMonthRecord();
				LEVEL_MANAGER.m_MyTeamPlayerCardManager.MyteamCardPlayerDataClearMonthRecord();
				LEVEL_MANAGER.m_GameDataStorage.WriteLeagueTeamPlayerData();
				LEVEL_MANAGER.m_MyTeamPlayerCardManager.SaveMyteamPlayerCardRecord();

				if(month.m_teamUID == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID) {
					// Mission record only when the month's MVP plays for the player's team.
					LEVEL_MANAGER.m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.L_MONTHLY_MVP, true);
				}
			} else {
				m_MonthEnd = false;
			}
		}
	}

	/// <summary>
	/// Advances the league after a shown round. Daily records are reset, stamina recovered and
	/// points recalculated, then batter and pitcher rank lists are rebuilt. The monthly player is
	/// taken from those lists before the round counter is incremented. At league end it also writes
	/// the hall of fame and best positions and either sets up the post season or closes the league.
	/// League data is written at the end in every case.
	/// </summary>
	private void UpdateNextRound() {
		LEVEL_MANAGER.m_GameDataStorage.LeagueTeamPlayerStaminaRecovery();
		LEVEL_MANAGER.m_GameDataStorage.LeagueTeamPlayerClearTodayRecord();
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.MyteamCardPlayerDataClearTodayRecord();
		LEVEL_MANAGER.m_GameDataStorage.CalcLeagueTeamPlayerGongPoint();
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.CalcMyteamCardPlayerDataGongPoint();
		LEVEL_MANAGER.m_GameDataStorage.WriteLeagueTeamPlayerData();
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.SaveMyteamPlayerCardRecord();

		LEVEL_MANAGER.m_GameRankManager.SetBatterRankList();
		LEVEL_MANAGER.m_GameRankManager.SetPitcherRankList();

		CalcMonthPlayer();

		// Round counter moves to the next round only after CalcMonthPlayer used the old value.
		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound++;

		if(m_LeagueEnd) {
			// 6주차 보여준가.
			m_MonthEnd = true;
			
			// 명예의 전당 저장. tmp로 만들어둔 랭킹 파일을 사용해서 반영.
			int hof_index = (int)LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason -1;
			// Covers the first four batter categories (int values below 4); the rank list entry at
			// the same index supplies each record.
			for(BATTER_HOF h = BATTER_HOF.eBHOF_HR; (int)h < 4; h++) {
				HallOfFameBatterRecord hofRec = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetHOFBatter(h, (byte)hof_index);
				if(hofRec != null) {
					hofRec.m_uniqueID = LEVEL_MANAGER.m_GameRankManager.m_Batter[(int)h].GetUniqueID();
					hofRec.m_cardID = LEVEL_MANAGER.m_GameRankManager.m_Batter[(int)h].GetCardID();
					hofRec.m_teamUID = (uint)LEVEL_MANAGER.m_GameRankManager.m_Batter[(int)h].GetTeamID();
					hofRec.m_bat = LEVEL_MANAGER.m_GameRankManager.m_Batter[(int)h].GetTotalRecordValue(PLAYERCARD_RECORD.BATS);
					hofRec.m_avg = LEVEL_MANAGER.m_GameRankManager.m_Batter[(int)h].GetTotalRecord().GetAVG();
					hofRec.m_obp = LEVEL_MANAGER.m_GameRankManager.m_Batter[(int)h].GetTotalRecord().GetOBP();
					hofRec.m_hr = LEVEL_MANAGER.m_GameRankManager.m_Batter[(int)h].GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN);
					hofRec.m_rbi = LEVEL_MANAGER.m_GameRankManager.m_Batter[(int)h].GetTotalRecordValue(PLAYERCARD_RECORD.RBI);
					hofRec.m_sb = LEVEL_MANAGER.m_GameRankManager.m_Batter[(int)h].GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS);
				}
			}

			// Same for the first four pitcher categories.
			for(PITCHER_HOF h = PITCHER_HOF.ePHOF_W; (int)h < 4; h++) {
				HallOfFamePitcherRecord hofRec = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetHOFPitcher(h, (byte)hof_index);
				if(hofRec != null) {
					hofRec.m_uniqueID = LEVEL_MANAGER.m_GameRankManager.m_Pitcher[(int)h].GetUniqueID();
					hofRec.m_cardID = LEVEL_MANAGER.m_GameRankManager.m_Pitcher[(int)h].GetCardID();
					hofRec.m_teamUID = (uint)LEVEL_MANAGER.m_GameRankManager.m_Pitcher[(int)h].GetTeamID();
					hofRec.m_out = LEVEL_MANAGER.m_GameRankManager.m_Pitcher[(int)h].GetTotalRecordValue(PLAYERCARD_RECORD.OUTS);
					hofRec.m_win = LEVEL_MANAGER.m_GameRankManager.m_Pitcher[(int)h].GetTotalRecordValue(PLAYERCARD_RECORD.WIN);
					hofRec.m_lose = LEVEL_MANAGER.m_GameRankManager.m_Pitcher[(int)h].GetTotalRecordValue(PLAYERCARD_RECORD.LOSE);
					hofRec.m_era = LEVEL_MANAGER.m_GameRankManager.m_Pitcher[(int)h].GetTotalRecord().GetERA();
					hofRec.m_save = LEVEL_MANAGER.m_GameRankManager.m_Pitcher[(int)h].GetTotalRecordValue(PLAYERCARD_RECORD.SAVE);
					hofRec.m_so = LEVEL_MANAGER.m_GameRankManager.m_Pitcher[(int)h].GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS);
				}
			}

			PlayerCard tempCard = null;
			// Best player per defensive position, from DH up to the position with int value 9;
			// positions without a best card keep their old entry.
			for(BPLAYER_DEF_POSITION j=BPLAYER_DEF_POSITION.eBPDP_DH; (int)j < 10; j++) {
				tempCard = LEVEL_MANAGER.m_GameRankManager.GetGPBestPosition(j);
				if(tempCard != null) {
					PlayerBaseInfo playerbase = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetBestPosition(j, (byte)hof_index);
					if(playerbase != null) {
						playerbase.m_uniqueID = tempCard.GetUniqueID();
						playerbase.m_cardID = tempCard.GetCardID();
						playerbase.m_teamUID = (uint)tempCard.GetTeamID();
					}
				}
			}

			// 내팀 순위 확인.
			byte myrank = (byte)LEVEL_MANAGER.m_GameRankManager.GetMyTeamRank();
			// A team ranked 1 to 4 enters the post season; team data and player entries are
			// prepared for it before any series is simulated.
			if(myrank <= 4) {
				// 포스트 시즌 이동
				LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasion = true;
				LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasionTeamUpgrade = true;

				LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.ApplyLeagueTeamUID();
				LEVEL_MANAGER.m_GameDataStorage.EntryLeagueTeamPlayerData();

				LEVEL_MANAGER.m_GameDataStorage.WriteLeagueTeamPlayerData();

				// The top four teams fill m_RankTeam in rank order, so index 0 is the first-ranked
				// team and index 3 the fourth.
				for(int i=0; i < 4; ++i) {
					// 내가 현재 선수로 했으면 그 팀 사용.
					if(LEVEL_MANAGER.m_GameRankManager.m_TeamRankList[i].m_teamUID == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID) {
						LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[i] = LEVEL_MANAGER.m_GameRankManager.m_TeamRankList[i].m_teamUID;
					} else {
						// 다른팀은 팀 계열중 1번 팀으로.
						KBO_TEAM kbo = Utility.GetTeamUID(LEVEL_MANAGER.m_GameRankManager.m_TeamRankList[i].m_teamUID);
						LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[i] = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetTeamRate(kbo).m_teamUID;
					}
				}

				int home = 0;
				int away = 0;
				int winCount = 0;
				int loseCount = 0;
				// The player's rank decides which post-season series are decided here by
				// simulation, leaving only series involving the player's team to be played.
				switch(myrank)
				{
				// First place: ranks 3 and 4 (indexes 2 and 3) play until one side has 3 wins, and
				// draws are not counted. m_LeagueRound is reset and reused as the game counter,
				// and the game number modulo 5 picks both pitcher rotations; stamina recovers and
				// is saved after each game.
				case 1:
					// 1팀은 3,4팀의 경기후 준플 진출.
					home = away = winCount = loseCount = 0;
					LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound = 0;
					while(winCount < 3 && loseCount < 3) {
						m_simulationManager.Simulation(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[2], LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[3], 
							LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound%5, LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound%5,
							out home, out away);

						LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound += 1;
						LEVEL_MANAGER.m_GameDataStorage.LeagueTeamPlayerStaminaRecovery();
						LEVEL_MANAGER.m_GameDataStorage.WriteLeagueTeamPlayerData();

						// 1이 승, 3이 패
						if(home > away) { winCount++; }
						// 3이 승, 1이 패
						else if(home < away) { loseCount++; }
					}

					byte second = 0;
					// second holds the index of the series winner: 2 if the home side (rank 3)
					// reached 3 wins, otherwise 3.
					if(winCount == 3) { second = 2; } else { second = 3; }

					// The winner then meets rank 2 (index 1) under the same first-to-3 rule.
					home = away = winCount = loseCount = 0;
					LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound = 0;
					while(winCount < 3 && loseCount < 3) {
						m_simulationManager.Simulation(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[1], LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[second], 
							LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound%5, LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound%5,
							out home, out away);					

						LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound += 1;
						LEVEL_MANAGER.m_GameDataStorage.LeagueTeamPlayerStaminaRecovery();
						LEVEL_MANAGER.m_GameDataStorage.WriteLeagueTeamPlayerData();

						// 1이 승, 2 or 3이 패
						if(home > away) { winCount++; }
						// 2 or 3이 승
						else if(home < away) { loseCount++; }
					}

					// 한국시리즈 진출 스케줄 만들어준다.
					if(winCount == 3) {
						LEVEL_MANAGER.m_GameDataStorage.CalcKoreanSeriesSchedule(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[0], LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[1]);
					} else {
						LEVEL_MANAGER.m_GameDataStorage.CalcKoreanSeriesSchedule(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[0], LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[second]);
					}
					break;
				// Second place: only ranks 3 and 4 are simulated here, first to 3 wins, with the
				// round counter again reset and used as game counter.
				case 2:
					// 2팀은 3,4팀의 경기후 준플 진출.
					home = away = winCount = loseCount = 0;
					LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound = 0;
					while(winCount < 3 && loseCount < 3) {
						m_simulationManager.Simulation(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[2], LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[3], 
							LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound%5, LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound%5,
							out home, out away);					

						LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound++;
						LEVEL_MANAGER.m_GameDataStorage.LeagueTeamPlayerStaminaRecovery();
						LEVEL_MANAGER.m_GameDataStorage.WriteLeagueTeamPlayerData();

						// 1이 승, 3이 패
						if(home > away) { winCount++; }
						// 3이 승, 1이 패
						else if(home < away) { loseCount++; }
					}

					// 플레이오프 진출 스케줄 만들어준다.
					if(winCount == 3) {
						// The winner meets rank 2, the player's team, in the schedule built by
						// CalcPlayOffSchedule.
						LEVEL_MANAGER.m_GameDataStorage.CalcPlayOffSchedule(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[1], LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[2]);
					} else {
						LEVEL_MANAGER.m_GameDataStorage.CalcPlayOffSchedule(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[1], LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[3]);
					}
					break;
				// Third or fourth place: the player's team is in the first series, so nothing is
				// simulated and only that schedule between indexes 2 and 3 is built.
				case 3:
				case 4:
					//3팀은 4팀과 경기후 2팀과 맞처서 진출
					//4팀은 3팀과 경기후 2팀과 맞처서 진출
					LEVEL_MANAGER.m_GameDataStorage.CalcSemiPlayOffSchedule(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[2], LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[3]);
					break;
				}

				// Post-season schedule is saved, then monthly and daily records are cleared and
				// all league players are set to full stamina before the series start.
				LEVEL_MANAGER.m_GameDataStorage.WritePostSeasonScheduleData();
				LEVEL_MANAGER.m_GameDataStorage.LeagueTeamPlayerClearMonthRecord();
				LEVEL_MANAGER.m_GameDataStorage.LeagueTeamPlayerFullStamina();
				LEVEL_MANAGER.m_GameDataStorage.WriteLeagueTeamPlayerData();
				LEVEL_MANAGER.m_MyTeamPlayerCardManager.MyteamCardPlayerDataClearMonthRecord();
				LEVEL_MANAGER.m_MyTeamPlayerCardManager.MyteamCardPlayerDataClearTodayRecord();
				LEVEL_MANAGER.m_MyTeamPlayerCardManager.SaveMyteamPlayerCardRecord();
		
			} else {
				// Ranks 5 and below record the season rank in the season's slot and close the
				// league.
				LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.SetSeasonRank((byte)hof_index, (byte)myrank);
				// 정규 리그 종료.
				LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_OnLeague = false;
			}
		}

		// Written on every round advance, whether or not the league ended.
		LEVEL_MANAGER.m_GameDataStorage.WriteLeagueData();
	}

	/// <summary>
	/// Priority for the back key: close the packet failure popup, else close the item popup, else
	/// leave without going to the next match. It returns false in every case.
	/// </summary>
	public bool OnBackButton() {
		if(m_bFailMessage) {
			OnFailSendPacket();
			return false;
		}

		if(m_SceneUI.IsShowUseItemPopup()) {
			OnUseItem_CancleButton();
			return false;
		}

		OnExitScene(false);
		return false;
	}

	// 리플레이
	private void UpdateRematch() {
		// The temporary rank file holds the standings from before ResultDisplay applied this
		// round.
		LEVEL_MANAGER.m_GameDataStorage.ReadTempLeageRankData();
		LEVEL_MANAGER.m_GameRankManager.TeamRankSort();
		LEVEL_MANAGER.m_GameDataStorage.WriteLeageRankData();
		LEVEL_MANAGER.m_GameDataStorage.LeagueTeamPlayerClearTodayRecord();
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.MyteamCardPlayerDataClearTodayRecord();
		// Player records are restored from temporary data as well, so this round's statistics are
		// not counted twice.
		LEVEL_MANAGER.m_GameDataStorage.ReadTempLeagueTeamPlayerData();
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.ReadTempMyTeamPlayerCardRecord();
		LEVEL_MANAGER.m_GameDataStorage.WriteLeagueTeamPlayerData();
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.SaveMyteamPlayerCardRecord();

		LEVEL_MANAGER.m_GameDataStorage.CalcLeagueTeamPlayerGongPoint();
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.CalcMyteamCardPlayerDataGongPoint();

		int round = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound;
		bool bMyMatch = LEVEL_MANAGER.m_GameDataStorage.IsThisRoundMyMatch(round);

		GlobalData.g_bLeagueMode = true;

		if(bMyMatch) {
			// Play type is read before DeleteOnLeagueGameData and written back after it, so the
			// replay keeps the same type whatever the delete does to the stored manager.
			eGAME_PLAY_TYPE	playtype = LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_Type;

			LEVEL_MANAGER.m_GameDataStorage.DeleteOnLeagueGameData();
			LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_Type = playtype;

			switch(playtype) 
			{
			// Full and attack play reload the game scene through the loading scene with text
			// broadcast off; chance and AI play below do the same with text broadcast on. The
			// saved result scene is removed first so it is not resumed.
			case eGAME_PLAY_TYPE.eGPT_ALL:
			case eGAME_PLAY_TYPE.eGPT_ATTACK:
				LEVEL_MANAGER.m_GameDataStorage.DeleteLeagueSceneData();
				LEVEL_MANAGER.DeleteScene(GameScene.LeagueMatchResultScene);
				LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_TextBroadCast = false;

				if(BGMManager.Instance != null)
					BGMManager.Instance.StopMenuBGM();

				if(GlobalUIManager.Instance != null)
					GlobalUIManager.Instance.AllDeactive();

				LEVEL_MANAGER.SetLoadSceneName("HitDefenceLocalScene");
				Application.LoadLevel("LoadingScene");
				break;
			case eGAME_PLAY_TYPE.eGPT_CHANCE:
			case eGAME_PLAY_TYPE.eGPT_AI: 
				LEVEL_MANAGER.m_GameDataStorage.DeleteLeagueSceneData();
				LEVEL_MANAGER.DeleteScene(GameScene.LeagueMatchResultScene);
				LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_TextBroadCast = true;

				if(BGMManager.Instance != null)
					BGMManager.Instance.StopMenuBGM();

				if(GlobalUIManager.Instance != null)
					GlobalUIManager.Instance.AllDeactive();

				LEVEL_MANAGER.SetLoadSceneName("HitDefenceLocalScene");
				Application.LoadLevel("LoadingScene");
				break;

			case eGAME_PLAY_TYPE.eGPT_AUTO:
				// Clearing the save flag makes CalcMatchResult simulate the round again instead of
				// reloading it; results are then displayed again in this scene.
				LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_isSave = false;
				LEVEL_MANAGER.m_GameDataStorage.WriteLeagueSceneData();

				CalcMatchResult();
				ResultDisplay();
				break;
			}
		} else {
			// Not the player's game: the result scene is pushed again.
			LEVEL_MANAGER.PushScene(GameScene.LeagueMatchResultScene, false);
		}
	}

	/// <summary>
	/// Rematch request for the player's game. With an insurance item a confirmation popup routes to
	/// OnMatchInsuranceOK or OnMatchInsuranceCancel by name. Otherwise the item popup shows how
	/// many replay items are owned, with its OK button disabled when none are.
	/// </summary>
	private void OnRematchButton() {
		int round = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound;
		bool bMyMatch = LEVEL_MANAGER.m_GameDataStorage.IsThisRoundMyMatch(round);

		if(bMyMatch) {
			if(LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_MatchInfo[1].btMatchInsuranceItem > 0) {
				GameUI.ActiveOKCancelPopup(true, 220346, this, "OnMatchInsuranceOK", 
					"OnMatchInsuranceCancel", string.Empty, string.Empty);
			} else {
				BItemTBL tbl = (BItemTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL);
				uint realUID = 0;
				// Counts owned items in the league replay category; realUID receives the owned
				// item's ID but is only used in OnUseItem_OKButton.
				int		count = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_LEAGUE_REPLAY, tbl, out realUID);
				if(count <= 0) {
					m_SceneUI.SetUseItemEnableOKButton(false);
				}

				BCommonStringTBL commonString = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

				// Count text is a prefix string, the number and a suffix string joined without
				// spaces.
				m_SceneUI.SetUseItemCount(commonString.GetString(220223) + count + commonString.GetString(220224));
				m_SceneUI.ShowUseItemPopup(true);
			}
		} else {
			LEVEL_MANAGER.PushScene(GameScene.LeagueMatchResultScene, false);
		}
	}

	/// <summary>
	/// Leaves the scene. The packet lock makes a second press return early while a request may be
	/// pending. The player's own game waits for the server reply, whose A_GAME_END case continues
	/// through OnGameEndRes; other rounds save and exit at once.
	/// </summary>
	private void OnExitScene(bool NextMatch) {
		if(m_bPacketLock.Active) { return; }
		m_bPacketLock.Active = true;

		m_NextMatch = NextMatch;
		
		// Uses the current m_LeagueRound, while _REQ_GAME_END itself checks m_LastRound.
		int round = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound;

		bool bMyMatch = LEVEL_MANAGER.m_GameDataStorage.IsThisRoundMyMatch(round);
		if(bMyMatch) {
			GameUI.ActiveLoadingUI(true, string.Empty);
			_REQ_GAME_END();
		} else {
			SaveAndExit();
		}

	}

	private void OnNextMatchButton() {
		OnExitScene(true);
	}

	/// <summary>
	/// Shows the monthly MVP popup for the month stored by CalcMonthPlayer. When the player's team
	/// owns the MVP, it sends the reward request once and shows the reward item.
	/// </summary>
	private void ShowMonthlyPlayer() {
		m_PlayerPopupUI.ShowUI(true);
		LEAGUE_MONTH month = (LEAGUE_MONTH)LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueMonth;

		string monthStr = null;
		BCommonStringTBL commonString = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

		m_PlayerPopupUI.SetMonthPlayerCloseButtonText(commonString.GetString(220340));

		// Months April to September build the prefix from their digit; any other value leaves
		// monthStr null, which string concatenation treats as empty.
		switch(month) {
			case LEAGUE_MONTH.eLM_APRIL:		monthStr = " 4" + commonString.GetString(220144) + " " + commonString.GetString(220191); 	break;
			case LEAGUE_MONTH.eLM_MAY:			monthStr = " 5" + commonString.GetString(220144) + " " + commonString.GetString(220191);	break;
			case LEAGUE_MONTH.eLM_JUNE: 		monthStr = " 6" + commonString.GetString(220144) + " " + commonString.GetString(220191);	break;
			case LEAGUE_MONTH.eLM_JULY: 		monthStr = " 7" + commonString.GetString(220144) + " " + commonString.GetString(220191);	break;
			case LEAGUE_MONTH.eLM_AUGUST: 		monthStr = " 8" + commonString.GetString(220144) + " " + commonString.GetString(220191);	break;
			case LEAGUE_MONTH.eLM_SEPTEMNER: 	monthStr = " 9" + commonString.GetString(220144) + " " + commonString.GetString(220191);	break;
		}

		// From season 8 on a fixed table string replaces the season number in the title.
		if(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason >= 8) {
			m_PlayerPopupUI.SetTitle(commonString.GetString(220542) + commonString.GetString(220143) + monthStr);
		} else {
			m_PlayerPopupUI.SetTitle(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason + commonString.GetString(220143) + monthStr );
		}

		m_PlayerPopupUI.SetPlayerTitle();

		
		// 월간 MVP
		MonthlyPlayer monthPlayer = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetMonthlyPlayer(month);
		SetPlayerInfo(monthPlayer);
		
		// The reward part is shown only when the MVP plays for the player's team.
		if(monthPlayer.m_teamUID == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID) {
			// 보상을 지급한다.
			if(!LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_isMonthMVPSend) {
				// The sent flag is set and saved before the request goes out, so reopening the
				// scene does not send the reward request a second time.
				LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_isMonthMVPSend = true;
				LEVEL_MANAGER.m_GameDataStorage.WriteLeagueSceneData();
				_REQ_LEAGUE_MONTH_MVP(monthPlayer, (byte)month);
			}
			
			BLeagueRewardTBL rewardTbl = (BLeagueRewardTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_REWARD_TBL);
			BLeagueReward rewardInfo = null;
			// On a missing reward entry the popup stays open without the reward group being set.
			if(rewardTbl.FindFromTBL(eLEAGUE_REWARD_TYPE.eLET_MONTH_MVP, out rewardInfo) == false) {
				Debug.LogError("BLeagueRewardTBL ID not Exist!! ID : ");
				return;
			}
			
			m_PlayerPopupUI.ShowMonthPlayerRewardGroup(true);
			m_PlayerPopupUI.SetMonthPlayerRewardItem(rewardInfo.m_RewardItemUID, rewardInfo.m_RewardItemCount);
		} else {
			m_PlayerPopupUI.ShowMonthPlayerRewardGroup(false);
		}
	}
	
	/// <summary>
	/// Fills the popup with the MVP's team logo, card view and text fields. A missing team or team
	/// table entry logs and returns, leaving the card view unset.
	/// </summary>
	private void SetPlayerInfo(MonthlyPlayer player) {
		uint teamuid = player.m_teamUID;
		BTeamTBL teamtbl = (BTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL);
		
		BTeam teaminfo = null;
		if(teamtbl.FindFromTBL(teamuid, out teaminfo) == false) {
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + teamuid);
			return;
		}
		
		BPlayerTeamTBL tbl = (BPlayerTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL);
		
		BPlayerTeam info = null;
		if(tbl.FindFromTBL(teaminfo.m_Team, out info) == false) {
			Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + teamuid);
			return;
		}
		
		// Material path built from the team icon name; an icon "X" gives
		// "UITexture/Materials/X_mat".
		string teamLogo = "UITexture/Materials/" + info.m_InitialIcon + "_mat";
		m_PlayerPopupUI.SetMonthPlayerTeamMiniLogo(teamLogo);

		BPlayerCardBaseInfo player_base = new BPlayerCardBaseInfo();
		player_base.initialize(player.m_cardID);

		// For the player's team the owned card is shown when found by card ID, falling back to the
		// base info; other teams always use the base info.
		if(teamuid == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID) {
			PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoCardID(player.m_cardID);
			if(card != null) {
				m_PlayerPopupUI.DisplayPlayerInfo(card);
			} else {
				m_PlayerPopupUI.DisplayPlayerInfo(player_base);
			}
		} else {
			m_PlayerPopupUI.DisplayPlayerInfo(player_base);
		}

		// Text fields come from the base card info in every case, whichever card object was
		// displayed.
		m_PlayerPopupUI.SetMonthPlayerStarText(player_base.GetGrade().ToString());
		m_PlayerPopupUI.SetMonthPlayerYearText(player_base.GetYear().ToString());
		m_PlayerPopupUI.SetMonthPlayerNameText(player_base.GetName());
		m_PlayerPopupUI.SetMonthPlayerPositionText(Utility.GetDefPositionString(player_base.GetMainPosition()));
		m_PlayerPopupUI.SetMonthPlayerGPText(player.m_gp.ToString());
	}

	/// <summary>
	/// Closing the monthly popup at league end opens the season result popup with title, result
	/// text, trophy, rank and reward. Otherwise it leaves the scene.
	/// </summary>
	private void OnMonthPlayerCloseButton() {
		if(m_LeagueEnd) {
			// 결괏값을 보여준다.
			m_PlayerPopupUI.ShowUI(false);
			m_ResultPopupUI.ShowUI(true);

			BCommonStringTBL commonString = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

			if(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason >= 8) {
				string temp = commonString.GetString(220542) + commonString.GetString(220143) + " " + commonString.GetString(220417) + " " + commonString.GetString(220093);
				m_ResultPopupUI.SetTitle(temp);
			} else {
				string temp = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason + commonString.GetString(220143) + " " + commonString.GetString(220417) + " " + commonString.GetString(220093);
				m_ResultPopupUI.SetTitle(temp);
			}
			
			m_ResultPopupUI.SetLeagueRewardDesc(commonString.GetString(220192));
			m_ResultPopupUI.SetLeagueResultCloseButtonText(commonString.GetString(220340));
			
			// Trophy and result text depend on whether UpdateNextRound sent the player's team into
			// the post season.
			if(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasion == true) {
				m_ResultPopupUI.SetLeagueResultText(commonString.GetString(220434));
				m_ResultPopupUI.SetLeagueResultTrophy(4);
			} else {
				m_ResultPopupUI.SetLeagueResultText(commonString.GetString(220435));
				m_ResultPopupUI.SetLeagueResultTrophy(5);
			}
			
			m_ResultPopupUI.SetLeagueResultRank(LEVEL_MANAGER.m_GameRankManager.GetMyTeamRank());
			
			BLeagueSeasonResultTBL tbl = (BLeagueSeasonResultTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_SEASON_RESULT_TBL);
			
			BLeagueSeasonResult info = null;
			int	season = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason;
			// Seasons above 7 are looked up as season 7; for example, season 9 uses the season 7
			// rewards.
			if(season > 7) { season = 7; }
			
			if(tbl.FindFromTBL(season, (int)LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueType, 
			                   LEVEL_MANAGER.m_GameRankManager.GetMyTeamRank(), out info) == false) {
				Debug.LogError("BLeagueSeasonResultTBL ID not Exist!! ID : ");
				return;
			}
			
			m_ResultPopupUI.SetLeagueRewardItem(info.m_RewardItemUID, info.m_RewardItemCount);
		} else {
			MoveNextScene();

			if (GlobalUIManager.Instance != null) { 
				GlobalUIManager.Instance.SceneChangeSetting();
				GlobalUIManager.Instance.ShowShortcut(true);
			}
		}
	}

	/// <summary>
	/// Leaves the scene after the season result popup.
	/// </summary>
	private void OnLeagueResultCloseButton() {
		MoveNextScene();

		if (GlobalUIManager.Instance != null) { 
			GlobalUIManager.Instance.SceneChangeSetting();
			GlobalUIManager.Instance.ShowShortcut(true);
		}
	}

	/// <summary>
	/// Insurance rematch: no item UID and insurance flag 1.
	/// </summary>
	private void OnMatchInsuranceOK() {
		_REQ_GAME_REMATCH(0, 1);
	}

	private void OnMatchInsuranceCancel() {
		GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty);	
	}

	/// <summary>
	/// Checks again that a replay item is owned before sending its real UID with insurance flag 0;
	/// with none owned nothing is sent.
	/// </summary>
	private void OnUseItem_OKButton() {
		BItemTBL	tbl = (BItemTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL);
		uint		realUID = 0;
		if(GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_LEAGUE_REPLAY, tbl, out realUID) > 0) {
			// 아이템 질의
			_REQ_GAME_REMATCH(realUID, 0);
		}
	}

	private void OnUseItem_CancleButton() {
		m_SceneUI.ShowUseItemPopup(false);
	}

	/// <summary>
	/// Opens the shop on a preset page before pushing the shop scene.
	/// </summary>
	private void OnUseItem_BuyButton() {
		GlobalData.GetLevelManager().SetShopJump(3, 3300013);
		
		LEVEL_MANAGER.PushScene(GameScene.ShopScene, false);
	}

	/// <summary>
	/// Advances the round (skipped in test modes, where it already ran) and sets the resume scene
	/// to league result or league main. It clears the save flag so the next opening calculates a
	/// fresh round. At a month end the monthly popup is shown and its close button continues the
	/// exit; otherwise the scene is left directly.
	/// </summary>
	private void SaveAndExit() {
		LEVEL_MANAGER.m_GameRankManager.CalcTitleHolder();

		if(!m_TestCase) {
			UpdateNextRound();
		}

		if(m_LeagueEnd) {
			LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_Scene = GameScene.LeagueResultScene;
		} else {
			LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_Scene = GameScene.LeagueMainScene;
		}

		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_isSave = false;
		LEVEL_MANAGER.m_GameDataStorage.WriteLeagueSceneData();

		if(m_MonthEnd) {
			ShowMonthlyPlayer();
		} else {
			MoveNextScene();

			if (GlobalUIManager.Instance != null) { 
				GlobalUIManager.Instance.SceneChangeSetting();
				GlobalUIManager.Instance.ShowShortcut(true);
			}
		}
	}

	/// <summary>
	/// Same as SaveAndExit but never shows the monthly popup; used when the end request fails.
	/// </summary>
	private void SaveAndExit2() {
		LEVEL_MANAGER.m_GameRankManager.CalcTitleHolder();
		
		if(!m_TestCase) {
			UpdateNextRound();
		}
		
		if(m_LeagueEnd) {
			LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_Scene = GameScene.LeagueResultScene;
		} else {
			LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_Scene = GameScene.LeagueMainScene;
		}
		
		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_isSave = false;
		LEVEL_MANAGER.m_GameDataStorage.WriteLeagueSceneData();
		
		MoveNextScene();

		if (GlobalUIManager.Instance != null) { 
			GlobalUIManager.Instance.SceneChangeSetting();
			GlobalUIManager.Instance.ShowShortcut(true);
		}
	}

	/// <summary>
	/// Reads each reply in the exact field order the server sends, so adding or removing a read
	/// shifts every later field.
	/// </summary>
	public void OnReceiveServerMessage(PROTOCAL_TYPE pType) {
		switch (pType) {
		case PROTOCAL_TYPE.A_GAME_START:
		{
			// Start replies are handled only in the simulation modes; in normal play this case
			// reads nothing.
			if( GlobalData.g_bFullSimul || GlobalData.g_bMonthSimul ) {
				byte result = NETMANAGER.Read.ReadByte();
				if(result == 0) {
					LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_MatchInfo[1].reset();
					// The match info entry is reset before the new match UID is stored; the play
					// count is read to advance the reader.
					LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_MatchInfo[1].nMatchUID = NETMANAGER.Read.ReadInt32();
					int playCount = NETMANAGER.Read.ReadInt32();
					
					OnGameStartRes();
				}
			}
		} break;

		case PROTOCAL_TYPE.A_GAME_REMATCH:
		{
			// All five fields are read before the result is checked, so the stream position is the
			// same on success and failure.
			byte result = NETMANAGER.Read.ReadByte();
			byte  InsuranceItem = NETMANAGER.Read.ReadByte();
			int	  realitemUID = NETMANAGER.Read.ReadInt32();
			int   gamePoint = NETMANAGER.Read.ReadInt32();
			int   cash	= NETMANAGER.Read.ReadInt32();

			if(result == 0) {
				//성공
				if(InsuranceItem == 0) {
					bool bRemove = false;
					LEVEL_MANAGER.m_MyItemManager.DecreaseItemData((uint)realitemUID, 1, out bRemove);
					LEVEL_MANAGER.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.USED_REMATCH, 1, true);
				} else {
					LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_MatchInfo[1].btMatchInsuranceItem = 0;
				}
				
				// Points are updated with the sum of game points and cash from the reply.
				LEVEL_MANAGER.UpdateGamePoint((int)gamePoint + (int)cash);
				GlobalUIManager.Instance.RefreshPointAndCash();

				// Both popups are closed before UpdateRematch, which may load another scene.
				GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty);
				m_SceneUI.ShowUseItemPopup(false);
				UpdateRematch();
			}
		} break;

		case PROTOCAL_TYPE.A_LEAGUE_REST:
		{
			// Four lists follow: equipped batters, equipped pitchers, inventory batters and
			// inventory pitchers. Each is a byte count, then per card an int UID, a byte condition
			// and a byte stamina, applied to the slot found by UID.
			byte bat_count = NETMANAGER.Read.ReadByte();
			for(int i=0; i < bat_count; ++i) {
				int cardUID	= NETMANAGER.Read.ReadInt32();
				byte condi	= NETMANAGER.Read.ReadByte();
				byte stamina = NETMANAGER.Read.ReadByte();

				int slot = 0;
				PlayerCard targetCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, (uint)cardUID, out slot);
				LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateCondition(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, slot, condi);
				LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateStamina(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, slot, stamina);
			}

			byte pitch_count = NETMANAGER.Read.ReadByte();
			for(int i=0; i < pitch_count; ++i) {
				int cardUID	= NETMANAGER.Read.ReadInt32();
				byte condi	= NETMANAGER.Read.ReadByte();
				byte stamina = NETMANAGER.Read.ReadByte();

				int slot = 0;
				PlayerCard targetCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, (uint)cardUID, out slot);
				LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateCondition(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, slot, condi);
				LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateStamina(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, slot, stamina);
			}

			byte inven_bat_count = NETMANAGER.Read.ReadByte();
			for(int i=0; i < inven_bat_count; ++i) {
				int cardUID	= NETMANAGER.Read.ReadInt32();
				byte condi	= NETMANAGER.Read.ReadByte();
				byte stamina = NETMANAGER.Read.ReadByte();

				int slot = 0;
				PlayerCard targetCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER, (uint)cardUID, out slot);
				LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateCondition(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER, slot, condi);
				LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateStamina(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER, slot, stamina);
			}
			
			byte inven_pitch_count = NETMANAGER.Read.ReadByte();
			for(int i=0; i < inven_pitch_count; ++i) {
				int cardUID	= NETMANAGER.Read.ReadInt32();
				byte condi	= NETMANAGER.Read.ReadByte();
				byte stamina = NETMANAGER.Read.ReadByte();

				int slot = 0;
				PlayerCard targetCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER, (uint)cardUID, out slot);
				LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateCondition(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER, slot, condi);
				LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateStamina(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER, slot, stamina);
			}
		} break;

		case PROTOCAL_TYPE.A_GAME_END:
		{
			// On success the same four lists are read as in the rest reply, except that equipped
			// entries also carry a float experience value. Game points and cash follow.
			byte result = NETMANAGER.Read.ReadByte();
			if(result == 0) {
				byte bat_count = NETMANAGER.Read.ReadByte();
				for(int i=0; i < bat_count; ++i) {
					int cardUID	= NETMANAGER.Read.ReadInt32();
					byte condi	= NETMANAGER.Read.ReadByte();
					byte stamina = NETMANAGER.Read.ReadByte();
					float exp = NETMANAGER.Read.ReadFloat();

					int slot = 0;
					PlayerCard targetCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, (uint)cardUID, out slot);
					LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateCondition(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, slot, condi);
					LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateStamina(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, slot, stamina);
					LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateExp(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, slot, exp);
				}

				byte pitch_count = NETMANAGER.Read.ReadByte();
				for(int i=0; i < pitch_count; ++i) {
					int cardUID	= NETMANAGER.Read.ReadInt32();
					byte condi	= NETMANAGER.Read.ReadByte();
					byte stamina = NETMANAGER.Read.ReadByte();
					float exp = NETMANAGER.Read.ReadFloat();

					int slot = 0;
					PlayerCard targetCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, (uint)cardUID, out slot);
					LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateCondition(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, slot, condi);
					LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateStamina(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, slot, stamina);
					LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateExp(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, slot, exp);
				}

				byte inven_bat_count = NETMANAGER.Read.ReadByte();
				for(int i=0; i < inven_bat_count; ++i) {
					int cardUID	= NETMANAGER.Read.ReadInt32();
					byte condi	= NETMANAGER.Read.ReadByte();
					byte stamina = NETMANAGER.Read.ReadByte();

					int slot = 0;
					PlayerCard targetCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER, (uint)cardUID, out slot);
					LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateCondition(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER, slot, condi);
					LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateStamina(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER, slot, stamina);
				}
				
				byte inven_pitch_count = NETMANAGER.Read.ReadByte();
				for(int i=0; i < inven_pitch_count; ++i) {
					int cardUID	= NETMANAGER.Read.ReadInt32();
					byte condi	= NETMANAGER.Read.ReadByte();
					byte stamina = NETMANAGER.Read.ReadByte();

					int slot = 0;
					PlayerCard targetCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER, (uint)cardUID, out slot);
					LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateCondition(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER, slot, condi);
					LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateStamina(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER, slot, stamina);
				}		
				
				int ageamePoint = NETMANAGER.Read.ReadInt32();
				int cash = NETMANAGER.Read.ReadInt32();
				
				LEVEL_MANAGER.UpdateGamePoint(ageamePoint + cash);
				GlobalUIManager.Instance.RefreshPointAndCash();
				
				GameUI.ActiveLoadingUI(false, string.Empty);
				
				// OnGameEndRes continues the simulation loop or leaves through SaveAndExit.
				OnGameEndRes();
				
				// Sweep check runs after OnGameEndRes. UpdateNextRound only advances
				// m_LeagueRound, so m_LastRound still names the round just played; three straight
				// wins over the same opponent record the sweep mission.
				if (CheckSweep(m_LastRound, 0, 3)) {
					LEVEL_MANAGER.m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.M_SWEEP, true);
				}
			} else {
				// 실패
				Debug.LogError("Network: A_GAME_END Error = " + result);
				// A failed end reply still saves and leaves the scene, without the monthly popup.
				SaveAndExit2();
			}
		} break;
		}
	}
	
	public void OnConnectServer() {}
	public void OnDisconnectServer() {}
	
	// 경기 결과 보고 - 리플레이 여부 확인
	private void _NOTIFY_GAME_RESULT() {
		// Packet layout: match UID, batter count and per batter UID and result, pitcher count and
		// per pitcher UID, result and stamina. Then a constant byte 1, the play count twice, the
		// team rate, the home score and the away score. Counts are sent as bytes, so more than 255
		// cards would wrap the count while every entry is still written.
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_RESULT);
		NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_MatchInfo[1].nMatchUID);
		
		List<CardGameRecordBatter>	cardListBat;
		List<CardGameRecordPitcher>	cardListPit;
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.LeagueGameResult(out cardListBat, out cardListPit);
		
		NETMANAGER.Write.Serialize ((byte)cardListBat.Count);
		foreach(CardGameRecordBatter cgc in cardListBat) {
			NETMANAGER.Write.Serialize(cgc.nCardUID);
			NETMANAGER.Write.Serialize(cgc.btResultValue);
		}
		
		NETMANAGER.Write.Serialize ((byte)cardListPit.Count);
		foreach(CardGameRecordPitcher cgc in cardListPit) {
			NETMANAGER.Write.Serialize(cgc.nCardUID);
			NETMANAGER.Write.Serialize(cgc.btResultValue);
			NETMANAGER.Write.Serialize(cgc.btStamina);
		}

		byte teamRate = (byte)(int)Utility.GetTeamRate((int)LEVEL_MANAGER.m_GameDataStorage.m_MyTeamRate.GetAvg());

		NETMANAGER.Write.Serialize((byte)1);
		NETMANAGER.Write.Serialize((byte)LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_PlayCount);
		NETMANAGER.Write.Serialize((byte)LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_PlayCount);
		NETMANAGER.Write.Serialize(teamRate); // 양팀 상향 될수 잇으니 주어진 값을 사용

		// Home score is m_Team[1] and away score m_Team[0], the same mapping CalcMatchResult
		// writes.
		int score0 = LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_Score;
		int score1 = LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_Score;

		NETMANAGER.Write.Serialize((byte)score0);
		NETMANAGER.Write.Serialize((byte)score1);
		
		NETMANAGER.Write.SerializeEnd();
	}
	
	// 리플레이 요청
	private void _REQ_GAME_REMATCH(uint uiRematchItemUID, byte InsuranceItem) {
		// Today's records are cleared before the pitcher results are collected, so the stamina
		// values sent reflect the cleared state.
		LEVEL_MANAGER.m_GameDataStorage.LeagueTeamPlayerClearTodayRecord();
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.MyteamCardPlayerDataClearTodayRecord();
		
		List<CardGameRecordPitcher>	cardListPit;
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.LeaguePitcherResult(out cardListPit);

		// Layout: match UID, insurance flag, item UID as int, then a byte count of pitchers with
		// UID and stamina for each.
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAME_REMATCH);
		NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_MatchInfo[1].nMatchUID);
		NETMANAGER.Write.Serialize(InsuranceItem);
		NETMANAGER.Write.Serialize((int)uiRematchItemUID);

		NETMANAGER.Write.Serialize((byte)cardListPit.Count);
		foreach(CardGameRecordPitcher cgc in cardListPit) {
			NETMANAGER.Write.Serialize(cgc.nCardUID);
			NETMANAGER.Write.Serialize(cgc.btStamina);
		}

		NETMANAGER.Write.SerializeEnd();
	}
	
	// 릴리그 경기시 스테미너 회복 요청
	private void _REQ_LEAGUE_REST() {
		// Rest request carries no data beyond its protocol type.
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_REST);		
		NETMANAGER.Write.SerializeEnd();
	}
	
	// 결과 보고 요청
	private void _REQ_GAME_END() {
		// Only the player's game needs the server; for other rounds the end is handled
		// synchronously, without a network round trip.
		bool bMyMatch = LEVEL_MANAGER.m_GameDataStorage.IsThisRoundMyMatch(m_LastRound);
		
		if(bMyMatch) {
			NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAME_END);
			NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_MatchInfo[1].nMatchUID);		
			NETMANAGER.Write.SerializeEnd();
		} else {
			OnGameEndRes();
		}
	}
	
	// 새로운 매치생성 및 시작
	private void _REQ_GAME_START() {
		// Builds the start request for the player's game from the home flag and opponent set by
		// SetLeagueModeInfo. Other rounds call OnGameStartRes directly, so a simulation loop over
		// rounds without the player's game runs within the same call.
		bool bMyMatch = LEVEL_MANAGER.m_GameDataStorage.IsThisRoundMyMatch(m_LastRound);
		if (bMyMatch) {

			byte homeTeamID = 0;
			byte awayTeamID = 0;
			
			if( GlobalData.g_bMyHomeGround )
			{
				// Team IDs are reduced to their base team value and sent as bytes, home first.
				homeTeamID = (byte)(int)Utility.GetTeamUID(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID);
				awayTeamID = (byte)(int)Utility.GetTeamUID(GlobalData.g_OtherTeamUID);
			}
			else
			{
				awayTeamID = (byte)(int)Utility.GetTeamUID(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID);
				homeTeamID = (byte)(int)Utility.GetTeamUID(GlobalData.g_OtherTeamUID);
			}
			
			// The league byte sent mirrors the home ground flag.
			byte bLeague = GlobalData.g_bMyHomeGround ? (byte)1 : (byte)0;
			byte league_round	= LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound;
			NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAME_START);
			
			NETMANAGER.Write.Serialize(homeTeamID);
			NETMANAGER.Write.Serialize(awayTeamID);
			NETMANAGER.Write.Serialize(bLeague);
			NETMANAGER.Write.Serialize((byte)1);
			NETMANAGER.Write.Serialize(league_round);
			// Play count and ticket UID are sent as int zeros.
			NETMANAGER.Write.Serialize(0);	// playCount
			NETMANAGER.Write.Serialize(0);	// ticketUID
			NETMANAGER.Write.SerializeEnd();
		} else {
			OnGameStartRes();
		}
	}

	private void _NOTIFY_GAME_SCENE() {
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
		// Constant scene value for this scene.
		NETMANAGER.Write.Serialize((byte)4);
		NETMANAGER.Write.SerializeEnd();
	}

	// 월간 MVP 보상
	private void _REQ_LEAGUE_MONTH_MVP(MonthlyPlayer player, byte btMonth) {
		// MVP reward notice, encrypted with AES, carrying month, card ID and monthly points.
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_LEAGUE_MONTH_MVP);
		NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);

		NETMANAGER.Write.Serialize(btMonth);
		NETMANAGER.Write.Serialize((int)player.m_cardID);
		NETMANAGER.Write.Serialize(player.m_gp);

		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Sets the opponent and home flag for the current round in GlobalData. The post season looks
	/// up the current series entry by round index; the regular season scans the round's four slots.
	/// If the player's team is not found, both globals keep their previous values.
	/// </summary>
	private void SetLeagueModeInfo() {
		int round = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound;
		if(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasion) {
			List<TeamRoundInfo> tempPostSeaInfo = LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.GetThisSeries();
			if(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == tempPostSeaInfo[round].m_homeTeam) {
				GlobalData.g_OtherTeamUID = tempPostSeaInfo[round].m_awayTeam;
				GlobalData.g_bMyHomeGround = true;
			} else if(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == tempPostSeaInfo[round].m_awayTeam) {
				GlobalData.g_OtherTeamUID = tempPostSeaInfo[round].m_homeTeam;
				GlobalData.g_bMyHomeGround = false;
			}
		}else{
			for(int i=0; i<4; ++i) {
				TeamRoundInfo tri = LEVEL_MANAGER.m_GameDataStorage.m_RoundInfo[round].m_TeamRoundInfo[i];
				if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == tri.m_homeTeam) {
					GlobalData.g_OtherTeamUID = tri.m_awayTeam;
					GlobalData.g_bMyHomeGround = true;
					break;
				} else if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == tri.m_awayTeam) {
					GlobalData.g_OtherTeamUID = tri.m_homeTeam;
					GlobalData.g_bMyHomeGround = false;
					break;
				}
			}
		}
	}

	/// <summary>
	/// SetLeagueModeInfo must come first because _REQ_GAME_START reads the globals it sets.
	/// </summary>
	private void OnGameStartReq() {
		SetLeagueModeInfo();
		_REQ_GAME_START();
	}

	/// <summary>
	/// In the simulation modes each finished round saves league, rank and, in the regular season,
	/// schedule and player data, then requests the next game. Once m_bEnd is set it stops and
	/// leaves through SaveAndExit. Normal play leaves directly.
	/// </summary>
	private void OnGameEndRes() {
		if(GlobalData.g_bFullSimul || GlobalData.g_bMonthSimul) {
			if(!m_bEnd) {
				LEVEL_MANAGER.m_GameDataStorage.DeleteOnLeagueGameData();
				LEVEL_MANAGER.m_GameDataStorage.WriteLeagueData();
				LEVEL_MANAGER.m_GameDataStorage.WriteLeageRankData();				
				if(!LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasion) {
					LEVEL_MANAGER.m_GameDataStorage.WriteLeagueScheduleData();
					LEVEL_MANAGER.m_GameDataStorage.WriteLeagueTeamPlayerData();
					LEVEL_MANAGER.m_MyTeamPlayerCardManager.SaveMyteamPlayerCardRecord();
				}
				LEVEL_MANAGER.m_GameRankManager.CalcTitleHolder();
				OnGameStartReq();
			} else {
				GameUI.ActiveLoadingUI(false, string.Empty);
				SaveAndExit();
			}
		} else {
			SaveAndExit();
		}
	}

	private void OnMyMatchButton() {
		m_SceneUI.SetMyMatchResultPage(true);
	}

	private void OnOtherMatchButton() {
		m_SceneUI.SetMyMatchResultPage(false);
	}

	/// <summary>
	/// One step of the simulation loop: the round is calculated, displayed and advanced, with the
	/// rank file copied to its temporary file first, as in normal play. The end check sets m_bEnd
	/// and switches the mode off, then the end request continues the loop.
	/// </summary>
	private void OnGameStartRes() {
		if (GlobalData.g_bFullSimul) {	// 종합테스트			
			GlobalData.g_bLeagueMode = true;

			LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_isSave = false;
			LEVEL_MANAGER.m_GameDataStorage.WriteLeagueSceneData();
			LEVEL_MANAGER.m_GameDataStorage.LeagueRankDataCopy_ToTempFile();
			
			CalcMatchResult();
			ResultDisplay();			
			UpdateNextRound ();
			
			m_TestCase = true;
			// Full simulation ends after the round whose index is one below the match count.
			if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound >= LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueMatchCount - 1)
			{
				m_bEnd = true;
				GlobalData.g_bLeagueMode = false;
				GlobalData.g_bFullSimul = false;
			}
			_REQ_GAME_END();
		} else if (GlobalData.g_bMonthSimul) {
			GlobalData.g_bLeagueMode = true;

			LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_isSave = false;
			LEVEL_MANAGER.m_GameDataStorage.WriteLeagueSceneData();
			LEVEL_MANAGER.m_GameDataStorage.LeagueRankDataCopy_ToTempFile();
			
			CalcMatchResult();
			ResultDisplay();			
			UpdateNextRound();

			int test_count = 0;
			// Month simulation stops at the end of the current month: round 30 gives month 1 and
			// target 50, so it ends once the round index reaches 49. The target is capped at the
			// match count; with 125 matches and round 120 the target 125 ends the loop at 124.
			int nowDllNum = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound / 25;
			if(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound < 25) {
				nowDllNum = 0;
			}
			test_count = (nowDllNum+1)*25;

			if(test_count > LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueMatchCount) { 
				test_count = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueMatchCount;
			}
			
			if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound >= test_count - 1) {
				m_bEnd = true;
				GlobalData.g_bLeagueMode = false;
				GlobalData.g_bMonthSimul = false;
			}
			
			_REQ_GAME_END();
		}
	}


	/// <summary>
	/// Packet lock timeout: accumulated frame time over 15 seconds releases the lock, hides the
	/// loading UI and opens a failure popup routed to OnFailSendPacket by name. The lock being
	/// inactive afterwards allows OnExitScene to be tried again.
	/// </summary>
	private void Update() {
		if(m_bPacketLock.Active) {
			m_bPacketLock.Time += Time.smoothDeltaTime;
			
			if(m_bPacketLock.Time > 15.0f) {
				m_bPacketLock.Active = false;
				
				GameUI.ActiveLoadingUI(false, string.Empty);
				
				BCommonStringTBL commonString = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
				GameUI.ActiveOKPopup(true, commonString.GetString(220738), this, "OnFailSendPacket", 40);
				m_bFailMessage = true;
			}
		}
	}

	/// <summary>
	/// Closes the failure popup and clears the flag that OnBackButton checks first.
	/// </summary>
	private void OnFailSendPacket() {
		GameUI.ActiveOKPopup(false, string.Empty, null, string.Empty, 40);
		m_bFailMessage = false;
	}

	/// <summary>
	/// Per-frame GUI drawing is delegated to the shared utility.
	/// </summary>
	private void OnGUI() {
		Utility.OnGUI();
	}
}
