using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Scene controller for one postseason game's result. The game is the current series' game at
/// m_LeagueRound: auto-played games are simulated here, played ones come with their scores in the
/// league simulation manager. The result is stored in the series list and reported to the server.
/// Leaving the scene ends the game on the server and moves the series on: the next game, or at the
/// series' end the next series (my team won), or the rest of the postseason simulated and the
/// champion set (my team lost, or won the final series).
/// </summary>
public class PostSeasonMatchResultSceneManager : MonoBehaviourExtend, INetwork {
	private PostSeasonMatchResultSceneUI	m_SceneUI;

	private bool			m_bInitialize = false;

	private s_LevelManager	LEVEL_MANAGER;
	private s_NetManager	NETMANAGER;

	private AISimulationManager	m_simulationManager;

	private bool			m_NextMatch		= false;
	private bool			m_SeriesEnd		= false;

	private	CustomTimer		m_bPacketLock	= null;
	private	bool			m_bFailMessage	= false;

	private	int				m_LastRound		= 0;

	public override int GetClassType() { return (int)GAMEMANAGER_TYPE.eGMT_POSTSEASON_MATCH_RESULT; }

	private void Start () {
		Initialize();
	}

	private void Initialize() {
		if (m_bInitialize) { return; }
		m_bInitialize = true;

		GameObject Level_Manager = GameObject.Find("LevelManager");
		if (Level_Manager) {
			LEVEL_MANAGER = Level_Manager.GetComponent<s_LevelManager>();
		}

		GameObject NetManager = GameObject.Find("NetManager");
		if( NetManager )
		{
			NETMANAGER = NetManager.GetComponent<s_NetManager>();
			NETMANAGER.SetInterface(this);
		}

		GlobalData.SetLevelManager(LEVEL_MANAGER);
		GlobalData.SetGameManager(this);

		_NOTIFY_GAME_SCENE();

		m_SceneUI = new PostSeasonMatchResultSceneUI(); m_SceneUI.Initialize();

		m_simulationManager = new AISimulationManager();

		BCommonStringTBL commonString = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

		m_SceneUI.SetUseItemTitle(commonString.GetString(220351));
		m_SceneUI.SetUseItemDesc(commonString.GetString(220350));
		m_SceneUI.SetUseItemName(commonString.GetString(220351));
		m_SceneUI.SetUseItemWarning(commonString.GetString(220352));

		m_SceneUI.SetRewardTitle(commonString.GetString(220190));
		m_SceneUI.SetPlayRewardTitle(commonString.GetString(220432));
		m_SceneUI.SetResultRewardTitle(commonString.GetString(220433));
		m_SceneUI.SetHandPlayRewardTitle(commonString.GetString(220856));
		m_SceneUI.SetLevelRewardTitle(commonString.GetString(220857));

		CalcMatchResult();
		ResultDisplay();

		if(BGMManager.Instance != null)
			BGMManager.Instance.PlayMenuBGM();

		m_SceneUI.ShowUseItemPopup(false);

		if (GlobalUIManager.Instance != null) {
			GlobalUIManager.Instance.SceneChangeSetting();
			GlobalUIManager.Instance.ShowShortcut(true);
		}

		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_Scene = GameScene.PostSeasonMatchResultScene;
		LEVEL_MANAGER.m_GameDataStorage.WriteLeagueSceneData();

		System.GC.Collect();
		AssetBundleManager.UnLoadInGameUsingBundle();
		Resources.UnloadUnusedAssets ();

		m_bPacketLock = new CustomTimer();

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	/// <summary>
	/// At a series' end the postseason's result scene follows; during a series the next button
	/// opens the next game's opponent scene (every postseason game is my match) and back returns
	/// to the league main scene.
	/// </summary>
	private void MoveNextScene () {
		LEVEL_MANAGER.m_GameDataStorage.DeleteLeagueSceneData();
		LEVEL_MANAGER.DeleteScene(GameScene.OtherTeamSelectScene);

		if(m_SeriesEnd) {
			LEVEL_MANAGER.PopScene(true, false);
			LEVEL_MANAGER.PushScene(GameScene.PostSeasonResultScene, false);
		} else if(m_NextMatch) {
			LEVEL_MANAGER.PopScene(true, false);
			LEVEL_MANAGER.PushScene(GameScene.OtherTeamSelectScene, false);
		} else {
			LEVEL_MANAGER.PopScene(false, false);
		}
	}

	private void CalcMatchResult()
	{
		m_LastRound = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound;

		// A saved result means the scene is entered again: the game is not played twice.
		if( LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_isSave ) {
			return;
		}

		TeamRoundInfo tri = LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.GetThisSeries()[m_LastRound];

		int home_score = 0;
		int away_score = 0;

		// An AUTO game is simulated here; any other play type was played and left its score in the
		// league simulation manager (Team[1] home, Team[0] away). Both teams use rotation slot
		// round % 5, as the league main scene shows for the postseason.
		if(LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_Type == eGAME_PLAY_TYPE.eGPT_AUTO) {
			m_simulationManager.Simulation(tri.m_homeTeam, tri.m_awayTeam,
				m_LastRound%5, m_LastRound%5,
				out home_score, out away_score);
			tri.m_winPitcher = m_simulationManager.GetWinPitcher();
			tri.m_losePitcher = m_simulationManager.GetLosePitcher();
			tri.m_savePitcher = m_simulationManager.GetSavePitcher();
			LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_Score = home_score;
			LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_Score = away_score;
		} else {
			home_score = LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_Score;
			away_score = LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_Score;
			tri.m_winPitcher   = LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.GetWinPitcher();
			tri.m_losePitcher  = LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.GetLosePitcher();
			tri.m_savePitcher  = LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.GetSavePitcher();
		}

		tri.m_result = true;
		tri.m_homeTeamScore = (byte)home_score;
		tri.m_awayTeamScore = (byte)away_score;

		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_isSave = true;
		LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_matchPlayCount = LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_PlayCount;
		LEVEL_MANAGER.m_GameDataStorage.WriteLeagueSceneData();
		LEVEL_MANAGER.m_GameDataStorage.WritePostSeasonScheduleData();

		_NOTIFY_GAME_RESULT();
	}

	// The seed (1 to 4) of a team in the postseason, 0 if it has none.
	private int GetSeed(uint teamUID) {
		for(int i=0; i < 4; ++i) {
			if(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[i] == teamUID) { return i + 1; }
		}
		return 0;
	}

	// The series so far, from the higher seed's side (the home team of its first game).
	private void CountSeries(List<TeamRoundInfo> series, out int highWin, out int highLose, out int highDraw) {
		highWin = highLose = highDraw = 0;
		uint high = series[0].m_homeTeam;
		foreach(TeamRoundInfo tri in series) {
			if(!tri.m_result) { continue; }

			int highScore = (tri.m_homeTeam == high) ? tri.m_homeTeamScore : tri.m_awayTeamScore;
			int lowScore  = (tri.m_homeTeam == high) ? tri.m_awayTeamScore : tri.m_homeTeamScore;
			if(highScore > lowScore) { highWin++; }
			else if(highScore < lowScore) { highLose++; }
			else { highDraw++; }
		}
	}

	private void ResultDisplay() {
		BCommonStringTBL commonString = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

		List<TeamRoundInfo> series = LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.GetThisSeries();
		TeamRoundInfo tri = series[m_LastRound];

		m_SceneUI.SetTitleText(tri.m_type, m_LastRound);

		// the four seeds' logos on the bracket
		BTeamTBL teamtbl = (BTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL);
		BPlayerTeamTBL playerTeamTbl = (BPlayerTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL);
		for(int i=0; i < 4; ++i) {
			BTeam team = null;
			BPlayerTeam playerTeam = null;
			if(teamtbl.FindFromTBL(LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[i], out team) == false) {
				Debug.LogError("BTeamTBL ID not Exist!! ID : " + LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam[i]);
				return;
			}
			if(playerTeamTbl.FindFromTBL(team.m_Team, out playerTeam) == false) {
				Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + team.m_Team);
				return;
			}
			string path = "UITexture/Materials/" + playerTeam.m_NewIcon;
			switch(i) {
			case 0: m_SceneUI.Set1stTeamLogo(path); break;
			case 1: m_SceneUI.Set2ndTeamLogo(path); break;
			case 2: m_SceneUI.Set3ndTeamLogo(path); break;
			case 3: m_SceneUI.Set4ndTeamLogo(path); break;
			}
		}

		// my game
		int home_score = tri.m_homeTeamScore;
		int away_score = tri.m_awayTeamScore;

		BPlayerCardBaseInfo playerInfo = new BPlayerCardBaseInfo ();
		string winPlayerName = string.Empty;
		string losePlayerName = string.Empty;
		string savePlayerName = string.Empty;
		if (tri.m_winPitcher > 0) {
			playerInfo.initialize (tri.m_winPitcher);
			winPlayerName = playerInfo.GetName();
		}
		if (tri.m_losePitcher > 0) {
			playerInfo.initialize (tri.m_losePitcher);
			losePlayerName = playerInfo.GetName();
		}
		if (tri.m_savePitcher > 0) {
			playerInfo.initialize (tri.m_savePitcher);
			savePlayerName = playerInfo.GetName();
		}
		m_SceneUI.PlayerResult(winPlayerName, losePlayerName, savePlayerName);
		m_SceneUI.SetMyMatchResult(tri.m_homeTeam, tri.m_awayTeam, home_score, away_score, tri.m_winPitcher, tri.m_losePitcher);

		// the reward shown is the league game's (BLeagueMatchResultTBL by play count), which the
		// game end answer pays
		BLeagueMatchResultTBL tbl = (BLeagueMatchResultTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_MATCH_RESULT_TBL);
		BLeagueMatchResult info = null;
		if(tbl.FindFromTBL(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_matchPlayCount, out info) == false) {
			Debug.LogError("BLeagueMatchResultTBL ID not Exist!! ID : " + LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_matchPlayCount);
		} else {
			int playCount = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_matchPlayCount;
			int rv0 = playCount * info.m_DirectPlayBonus_Normal;
			int rv1 = 0;
			if(LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_IsLeaguePlayLevelHard) {
				rv1 = playCount * info.m_DirectPlayBonus_Hard;
			}

			bool myHome = (tri.m_homeTeam == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID);
			if(home_score == away_score) {
				m_SceneUI.SetReward(info.m_Reward, info.m_DrawBonus, rv0, rv1);
			} else if((home_score > away_score) == myHome) {
				m_SceneUI.SetReward(info.m_Reward, info.m_WinBonus, rv0, rv1);
			} else {
				m_SceneUI.SetReward(info.m_Reward, info.m_LoseBonus, rv0, rv1);
			}
		}

		if(LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_MatchInfo[1].btMatchInsuranceItem > 0) {
			m_SceneUI.SetRematchButtonText(commonString.GetString(220429));
		} else {
			m_SceneUI.SetRematchButtonText(commonString.GetString(220351));
		}

		// the series so far. A series is best of its list's length (5: first to 3, 7: first to 4);
		// it also ends when its last game is played.
		int highWin, highLose, highDraw;
		CountSeries(series, out highWin, out highLose, out highDraw);
		uint high = series[0].m_homeTeam;
		uint low = series[0].m_awayTeam;
		switch(tri.m_type) {
		case SERIES_TYPE.eST_SEMI_PLAYOFF:
			m_SceneUI.SetOnSemiPlayOffState(high, low, highWin, highLose, highDraw);
			break;
		case SERIES_TYPE.eST_PLAYOFF:
			m_SceneUI.SetOnPlayOffState(high, low, GetSeed(low), highWin, highLose, highDraw);
			break;
		case SERIES_TYPE.eST_KOREAN_SERIES:
			m_SceneUI.SetOnKoreanSeriesState(high, low, GetSeed(low), highWin, highLose, highDraw);
			break;
		}

		int needWin = series.Count / 2 + 1;
		m_SeriesEnd = (highWin >= needWin || highLose >= needWin || m_LastRound + 1 >= series.Count);

		if(m_SeriesEnd) {
			m_SceneUI.SetNextMatchButtonText(commonString.GetString(220512));
		} else {
			m_SceneUI.SetNextMatchButtonText(commonString.GetString(220428));
		}

		LEVEL_MANAGER.m_GameDataStorage.DeleteOnLeagueGameData();
	}

	// A series between two teams the player does not play, simulated as the season's end
	// simulates the series before my team's: the first to win half the games plus one takes it, a
	// draw counts for neither.
	private uint SimulateSeries(uint highTeam, uint lowTeam, int games) {
		int home = 0;
		int away = 0;
		int winCount = 0;
		int loseCount = 0;
		int game = 0;
		int needWin = games / 2 + 1;
		while(winCount < needWin && loseCount < needWin) {
			m_simulationManager.Simulation(highTeam, lowTeam, game%5, game%5, out home, out away);
			game++;
			LEVEL_MANAGER.m_GameDataStorage.LeagueTeamPlayerStaminaRecovery();
			LEVEL_MANAGER.m_GameDataStorage.WriteLeagueTeamPlayerData();

			if(home > away) { winCount++; }
			else if(home < away) { loseCount++; }
		}

		return (winCount == needWin) ? highTeam : lowTeam;
	}

	/// <summary>
	/// The series just ended. Its winner has more wins; with equal wins (draws up to the last
	/// game) the higher seed goes on. My team's win schedules its next series against the waiting
	/// higher seed, or after the final series makes it champion. My team's loss ends its
	/// postseason: the series left are simulated for the champion, and my place is kept as the
	/// season's rank (final series 2, play-off 3, semi play-off 4).
	/// </summary>
	private void EndSeries() {
		List<TeamRoundInfo> series = LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.GetThisSeries();
		int highWin, highLose, highDraw;
		CountSeries(series, out highWin, out highLose, out highDraw);

		uint high = series[0].m_homeTeam;
		uint low = series[0].m_awayTeam;
		uint winner = (highLose > highWin) ? low : high;

		uint myTeam = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;
		uint[] rankTeam = LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.m_RankTeam;
		uint champ = 0;
		int myRank = 0;

		switch(series[0].m_type) {
		case SERIES_TYPE.eST_SEMI_PLAYOFF:
			if(winner == myTeam) {
				LEVEL_MANAGER.m_GameDataStorage.CalcPlayOffSchedule(rankTeam[1], winner);
			} else {
				myRank = 4;
				uint second = SimulateSeries(rankTeam[1], winner, 5);
				champ = SimulateSeries(rankTeam[0], second, 7);
			}
			break;
		case SERIES_TYPE.eST_PLAYOFF:
			if(winner == myTeam) {
				LEVEL_MANAGER.m_GameDataStorage.CalcKoreanSeriesSchedule(rankTeam[0], winner);
			} else {
				myRank = 3;
				champ = SimulateSeries(rankTeam[0], winner, 7);
			}
			break;
		case SERIES_TYPE.eST_KOREAN_SERIES:
			champ = winner;
			myRank = (winner == myTeam) ? 1 : 2;
			break;
		}

		if(champ != 0) {
			LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_ChampTeam = champ;
			LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.SetSeasonRank((byte)(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason - 1), (byte)myRank);
			// 시즌 종료.
			LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_OnLeague = false;
		}
	}

	private void UpdateNextRound() {
		if(m_SeriesEnd) {
			EndSeries();
		} else {
			LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound++;
		}

		LEVEL_MANAGER.m_GameDataStorage.LeagueTeamPlayerStaminaRecovery();
		LEVEL_MANAGER.m_GameDataStorage.LeagueTeamPlayerClearTodayRecord();
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.MyteamCardPlayerDataClearTodayRecord();
		LEVEL_MANAGER.m_GameDataStorage.CalcLeagueTeamPlayerGongPoint();
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.CalcMyteamCardPlayerDataGongPoint();
		LEVEL_MANAGER.m_GameDataStorage.WriteLeagueTeamPlayerData();
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.SaveMyteamPlayerCardRecord();

		LEVEL_MANAGER.m_GameDataStorage.WriteLeagueData();
		LEVEL_MANAGER.m_GameDataStorage.WritePostSeasonScheduleData();
	}

	public override void RJoystickOnPress(RJoyStick stick) {}
	public override void RJoyStickOnRelease(RJoyStick stick) {}
	public override void RJoyStickOnChange(RJoyStick stick) {}

	public override void OnUIEvent(GameObject go, POINTER_INFO pInfo) {}
	public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go) {}
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion) {}
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion) {}

	/// <summary>
	/// An open failure popup is closed first, then an open item popup; only then does back leave
	/// the scene. It always returns false.
	/// </summary>
	public bool OnBackButton() {
		if(m_bFailMessage) {
			OnFailSendPacket();
			return false;
		}

		if(m_SceneUI.IsShowUseItemPopup()) {
			m_SceneUI.ShowUseItemPopup(false);
			return false;
		}

		OnExitScene(false);
		return false;
	}

	private void OnExitScene(bool NextMatch) {
		if(m_bPacketLock.Active) { return; }
		m_bPacketLock.Active = true;

		m_NextMatch = NextMatch;

		GameUI.ActiveLoadingUI(true, string.Empty);
		_REQ_GAME_END();
	}

	private void OnNextMatchButton() {
		OnExitScene(true);
	}

	private void SaveAndExit() {
		UpdateNextRound();

		if(m_SeriesEnd) {
			LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_Scene = GameScene.PostSeasonResultScene;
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

	public void OnReceiveServerMessage(PROTOCAL_TYPE pType) {
		switch (pType) {
		case PROTOCAL_TYPE.A_GAME_END:
		{
			byte result = NETMANAGER.Read.ReadByte();
			if(result == 0) {
				ReadCardUpdates(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, true);
				ReadCardUpdates(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, true);
				ReadCardUpdates(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER, false);
				ReadCardUpdates(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER, false);

				int ageamePoint = NETMANAGER.Read.ReadInt32();
				int cash = NETMANAGER.Read.ReadInt32();

				LEVEL_MANAGER.UpdateGamePoint(ageamePoint + cash);
				GlobalUIManager.Instance.RefreshPointAndCash();

				GameUI.ActiveLoadingUI(false, string.Empty);
			} else {
				Debug.LogError("Network: A_GAME_END Error = " + result);
			}
			// Even when the end report fails, the game counts in its series and the scene moves on.
			SaveAndExit();
		} break;
		}
	}

	// One card list of A_GAME_END: each card's condition and stamina, then its experience for the
	// lineup's cards.
	private void ReadCardUpdates(PLAYERCARD_SLOT_TYPE slotType, bool bExp) {
		byte count = NETMANAGER.Read.ReadByte();
		for(int i=0; i < count; ++i) {
			int cardUID	= NETMANAGER.Read.ReadInt32();
			byte condi	= NETMANAGER.Read.ReadByte();
			byte stamina = NETMANAGER.Read.ReadByte();

			int slot = 0;
			LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID(slotType, (uint)cardUID, out slot);
			LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateCondition(slotType, slot, condi);
			LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateStamina(slotType, slot, stamina);
			if(bExp)
				LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateExp(slotType, slot, NETMANAGER.Read.ReadFloat());
		}
	}

	public void OnConnectServer() {}
	public void OnDisconnectServer() {}

	private void _NOTIFY_GAME_SCENE() {
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
		NETMANAGER.Write.Serialize((byte)4);
		NETMANAGER.Write.SerializeEnd();
	}

	// 경기 결과 보고
	private void _NOTIFY_GAME_RESULT() {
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
		NETMANAGER.Write.Serialize(teamRate);

		int score0 = LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_Score;
		int score1 = LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_Score;

		NETMANAGER.Write.Serialize((byte)score0);
		NETMANAGER.Write.Serialize((byte)score1);

		NETMANAGER.Write.SerializeEnd();
	}

	// 결과 보고 요청
	private void _REQ_GAME_END() {
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAME_END);
		NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_MatchInfo[1].nMatchUID);
		NETMANAGER.Write.SerializeEnd();
	}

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

	private void OnFailSendPacket() {
		GameUI.ActiveOKPopup(false, string.Empty, null, string.Empty, 40);
		m_bFailMessage = false;
	}

	private void OnGUI() {
		Utility.OnGUI();
	}
}
