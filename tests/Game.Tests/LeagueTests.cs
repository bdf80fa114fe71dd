extern alias server;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using static Run;

// The league from the single-play menu's LeagueButton: setting up a season (LeagueIntroScene,
// LeagueSettingScene), its schedule, the league main scene, auto-played and simulated rounds
// (LeagueMatchResultScene) and the season's end (LeagueResultScene, LeagueEndScene).
[Collection("engine")]
public class LeagueTests
{

	static GameDataStorage Data
	{
		get { return Level.m_GameDataStorage; }
	}

	// A new team at the league main scene, after a season set up with the season length button
	// (1Button full, 2Button half, 3Button quarter) and the first goals offered.
	// season: the season about to start (the seasons before it taken as played); output: a run at
	// the menu, else a new one
	internal static StringWriter ToLeagueMain(string lengthButton, int season = 1, StringWriter output = null)
	{
		output = output ?? ToMenu();
		Run.Commands(output, "click LeagueButton", "frames 100", "click CompleteButton", "frames 100",
			"click " + lengthButton, "frames 5", "click CompleteButton", "frames 10", "click CompleteButton", "frames 10",
			"click CompleteButton", "frames 10");
		Data.m_LeagueData.m_LeagueSeason = (byte)(season - 1);
		Run.Commands(output, "click CompleteButton", "frames 100");
		return output;
	}

	// A quarter season simulated to its last round, which my team plays (or rests) after its record
	// was made the league's best or worst; then the result popups: the season's result scene.
	internal static StringWriter ToSeasonEnd(bool best, int season = 1)
	{
		StringWriter output = ToLeagueMain("3Button", season);
		// the season simulation stops before the last round, which is left to the player
		Run.Commands(output, "click SeasonSimulButton", "frames 4000");
		Assert.EndsWith("level LeagueMainScene", output.ToString().TrimEnd());
		Assert.Equal(38, (int)Data.m_LeagueData.m_LeagueRound);

		foreach (TeamResult team in Data.m_TeamResult)
			if (team.m_teamUID == Data.m_MyTeamData.m_teamUID)
			{
				team.m_Record.m_Win = best ? 100 : 0;
				team.m_Record.m_Lose = best ? 0 : 100;
			}
		Run.Commands(output, "click GameSimulButton", "frames 200");
		Run.Commands(output, "click " + NextMatch(), "frames 200",
			"click MonthPlayerCloseButton", "frames 10", "click LeagueResultCloseButton", "frames 200");
		Assert.EndsWith("level LeagueResultScene", output.ToString().TrimEnd());
		Assert.Equal(best ? 1 : 9, Level.m_GameRankManager.GetMyTeamRank());
		return output;
	}

	// The round's result shows my match, or the break-day layout when my team rested: its next-match button
	internal static string NextMatch()
	{
		return GameObject.Find("MyMatchGroup").activeSelf ? "NextMatchButton" : "BreakDayNextMatchButton";
	}

	// The season rank the game server holds for the team named team (R_LEAGUE_END reports it).
	static int ServerSeasonRank(string team)
	{
		System.Type store = typeof(server::GameServer).Assembly.GetType("Store");
		foreach (object account in (IList)store.GetField("Accounts").GetValue(null))
			if ((string)account.GetType().GetField("TeamName").GetValue(account) == team)
				return (int)account.GetType().GetField("LeagueSeasonRank").GetValue(account);
		return -1;
	}

	static int GamesPlayed()
	{
		int games = 0;
		foreach (TeamResult team in Data.m_TeamResult)
			games += team.m_Record.m_Win + team.m_Record.m_Lose + team.m_Record.m_Draw;
		return games;
	}

	[Fact]
	public void NewLeagueIsSetUpAndLeagueMainOpens()
	{
		StringWriter output = ToLeagueMain("3Button");

		Assert.EndsWith("level LeagueMainScene", output.ToString().TrimEnd());
		LeagueData league = Data.m_LeagueData;
		Assert.True(league.m_OnLeague);
		Assert.Equal(LEAGUE_TYPE.eLT_QUARTER, league.m_LeagueType);
		Assert.Equal(1, (int)league.m_LeagueSeason);
		Assert.Equal(39, (int)league.m_LeagueMatchCount);
		Assert.Equal(0, (int)league.m_LeagueRound);
		Assert.NotEqual(0u, league.m_TeamTarget);
		Assert.NotEqual(0u, league.m_BatterTarget);
		Assert.NotEqual(0u, league.m_PitcherTarget);
		Assert.Equal(0, GamesPlayed());
	}

	[Theory]
	[InlineData("1Button", 144)]
	[InlineData("2Button", 73)]
	[InlineData("3Button", 39)]
	public void TheSchedulePairsTheNineTeamsWithNoTeamTwiceInARound(string lengthButton, int rounds)
	{
		ToLeagueMain(lengthButton);

		Assert.Equal(rounds, (int)Data.m_LeagueData.m_LeagueMatchCount);
		HashSet<uint> league = new HashSet<uint>();
		for (int i = 0; i < 9; i++)
			league.Add(Data.m_LeagueData.m_TeamRate[i].m_teamUID);
		Assert.Equal(9, league.Count);
		uint mine = Data.m_MyTeamData.m_teamUID;
		Assert.Contains(mine, league);

		int myMatches = 0;
		for (int r = 0; r < rounds; r++)
		{
			HashSet<uint> playing = new HashSet<uint>();
			foreach (TeamRoundInfo match in Data.m_RoundInfo[r].m_TeamRoundInfo)
			{
				// the last rounds of the shorter seasons leave slots empty (team 0 on both sides)
				if (match.m_homeTeam == 0 && match.m_awayTeam == 0)
					continue;
				Assert.Contains(match.m_homeTeam, league);
				Assert.Contains(match.m_awayTeam, league);
				Assert.True(playing.Add(match.m_homeTeam), "round " + r + " has a team twice");
				Assert.True(playing.Add(match.m_awayTeam), "round " + r + " has a team twice");
				Assert.InRange(match.m_homeTeamPitcherRot, 0, 4);
				Assert.InRange(match.m_awayTeamPitcherRot, 0, 4);
				// my matches are numbered 1, 2, ... in the order they are played
				if (match.m_homeTeam == mine || match.m_awayTeam == mine)
					Assert.Equal(++myMatches, match.m_round);
			}
			Assert.NotEmpty(playing);
			Assert.Equal(Data.IsThisRoundMyMatch(r), playing.Contains(mine));
		}
		Assert.Equal(myMatches, (int)Data.m_LeagueData.m_LeagueMyMatchCount);
	}

	[Fact]
	public void AnAutoPlayedMatchGivesAResultAndGameEndIsAnswered()
	{
		StringWriter output = ToLeagueMain("3Button");
		Assert.True(Data.IsThisRoundMyMatch(0));
		int points = Data.m_PersonalInfo.m_nPoint;

		// today's match: the opponent, then the play setting, auto play: R_GAME_START, then the
		// result scene plays the whole round
		Run.Commands(output, "click GameStartButton", "frames 100", "click SelectCompleteButton", "frames 100",
			"click AutoPlayButton", "frames 5", "click LeagueStartButton", "frames 200");

		Assert.EndsWith("level LeagueMatchResultScene", output.ToString().TrimEnd());
		TeamRoundInfo myMatch = null;
		foreach (TeamRoundInfo match in Data.m_RoundInfo[0].m_TeamRoundInfo)
		{
			Assert.True(match.m_result);
			if (match.m_homeTeam == Data.m_MyTeamData.m_teamUID || match.m_awayTeam == Data.m_MyTeamData.m_teamUID)
				myMatch = match;
		}
		Assert.Equal(myMatch.m_homeTeamScore.ToString(), Text("MyMatchHomeTeamScore"));
		Assert.Equal(myMatch.m_awayTeamScore.ToString(), Text("MyMatchAwayTeamScore"));
		// four matches: eight results in the standings
		Assert.Equal(8, GamesPlayed());
		int reward = int.Parse(Text("RewardValue").Split(' ')[0]);
		Assert.True(reward > 0);

		// R_GAME_END; its answer credits the reward shown and the league goes on to the next round
		Run.Commands(output, "click NextMatchButton", "frames 200");

		Assert.Equal(1, (int)Data.m_LeagueData.m_LeagueRound);
		Assert.Equal(points + reward, Data.m_PersonalInfo.m_nPoint);
		Assert.EndsWith(Data.IsThisRoundMyMatch(1) ? "level OtherTeamSelectScene" : "level LeagueMatchResultScene",
			output.ToString().TrimEnd());
	}

	[Fact]
	public void AMonthIsSimulatedAndTheStandingsChange()
	{
		StringWriter output = ToLeagueMain("1Button");

		// every round of the month, my matches and rest days alike, up to the month's last round
		Run.Commands(output, "click MonthSimulButton", "frames 2000");

		Assert.EndsWith("level LeagueMainScene", output.ToString().TrimEnd());
		Assert.Equal(24, (int)Data.m_LeagueData.m_LeagueRound);
		int matches = 0;
		for (int r = 0; r < 24; r++)
			foreach (TeamRoundInfo match in Data.m_RoundInfo[r].m_TeamRoundInfo)
			{
				Assert.True(match.m_result);
				matches++;
			}
		Assert.Equal(2 * matches, GamesPlayed());
		Assert.False(Data.m_RoundInfo[24].m_TeamRoundInfo[0].m_result);
		// (the rest days' R_LEAGUE_REST answers among them)
		Assert.Empty(EngineHost.Exceptions);

		// the standings: best win rate first, equal rates share the rank
		List<TeamResult> table = Level.m_GameRankManager.m_TeamRankList;
		Assert.Equal(9, table.Count);
		Assert.Equal(1, table[0].m_CurrRank);
		for (int i = 1; i < table.Count; i++)
		{
			Assert.True(table[i - 1].m_Avg >= table[i].m_Avg);
			Assert.Equal(table[i - 1].m_Avg == table[i].m_Avg ? table[i - 1].m_CurrRank : i + 1, table[i].m_CurrRank);
		}

		// the home run title: a batter with the most home runs among the ranked batters
		GameRankData ranks = Level.m_GameRankManager;
		int most = 0;
		foreach (PlayerCard batter in ranks.m_rankBatterList)
			most = System.Math.Max(most, batter.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN));
		Assert.True(most > 0);
		Assert.Equal(most, ranks.m_Batter[(int)BATTER_HOF.eBHOF_HR].GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN));
		// the batting title: the best average among the batters with 3.1 plate appearances a team game
		float best = 0;
		foreach (PlayerCard batter in ranks.m_rankBatterList)
			if (batter.GetTotalRecordValue(PLAYERCARD_RECORD.BATS) >= ranks.GetTeamGame(batter.GetTeamID()) * 3.1f)
				best = System.Math.Max(best, batter.GetTotalRecord().GetAVG());
		PlayerCard champion = ranks.m_Batter[(int)BATTER_HOF.eBHOF_AVG];
		Assert.Equal(best, champion.GetTotalRecord().GetAVG());
		Assert.True(champion.GetTotalRecordValue(PLAYERCARD_RECORD.BATS) >= ranks.GetTeamGame(champion.GetTeamID()) * 3.1f);
	}

	[Fact]
	public void TheSeasonEndSendsLeagueEndAndStoresTheSeasonResult()
	{
		StringWriter output = ToSeasonEnd(false);

		// the season is over: its rank is kept and its title holders are in the hall of fame
		Assert.False(Data.m_LeagueData.m_OnLeague);
		Assert.False(Data.m_LeagueData.m_PostSeasion);
		Assert.Equal(9, (int)Data.m_LeagueData.GetSeasonRank(0));
		Assert.NotEqual(0u, Data.m_LeagueData.GetHOFBatter(BATTER_HOF.eBHOF_HR, 0).m_teamUID);
		Assert.NotEqual(0u, Data.m_LeagueData.GetHOFPitcher(PITCHER_HOF.ePHOF_W, 0).m_teamUID);
		// R_LEAGUE_END reported the rank to the server
		Assert.Equal(9, ServerSeasonRank(Data.m_MyTeamData.m_teamName));
		Assert.Equal(0, Level.m_MissionManager.GetMissionRecordData().GetCollectRecord(MISSION_RECORD_TYPE.L_SEASON_VICTORY));
		// its pages: the team, each title holder, the best players by position
		for (int page = 0; page < 11; page++)
			Run.Commands(output, "click NextButton", "frames 2");
		// the page marker of the last page is the one lit
		Assert.True(GameObject.Find("Page11Button").GetComponent<UIButton>().controlIsEnabled);
		Assert.False(GameObject.Find("Page1Button").GetComponent<UIButton>().controlIsEnabled);
		Assert.Empty(EngineHost.Exceptions);

		// back: the season's end scene, then (before the seventh season) a new league setting
		Run.Commands(output, "click Shortcut_BackButton", "frames 100");
		Assert.EndsWith("level LeagueEndScene", output.ToString().TrimEnd());
		Run.Commands(output, "click CompleteButton", "frames 100");
		Assert.EndsWith("level LeagueSettingScene", output.ToString().TrimEnd());

		// the next season's main scene; the hall of fame: the first season's title holders (my
		// team's only lit), then its best players by position
		Run.Commands(output, "click 3Button", "frames 5", "click CompleteButton", "frames 10", "click CompleteButton", "frames 10",
			"click CompleteButton", "frames 10", "click CompleteButton", "frames 100", "click HOFButton", "frames 100",
			"click Season1Button", "frames 5");
		Assert.True(GameObject.Find("BestPositionButton").activeInHierarchy);
		Run.Commands(output, "click BestPositionButton", "frames 5");
		Assert.Equal("1STR_220143 STR_220194 - STR_220165", Text("TitleText"));
		Run.Commands(output, "click Shortcut_BackButton", "frames 5", "click Shortcut_BackButton", "frames 5",
			"click Shortcut_BackButton", "frames 100");
		Assert.EndsWith("level LeagueMainScene", output.ToString().TrimEnd());
	}

	[Fact]
	public void TheChampionGoesOnToThePostseason()
	{
		StringWriter output = ToSeasonEnd(true);

		// A_LEAGUE_END counts the season victory
		Assert.Equal(1, ServerSeasonRank(Data.m_MyTeamData.m_teamName));
		Assert.Equal(1, Level.m_MissionManager.GetMissionRecordData().GetCollectRecord(MISSION_RECORD_TYPE.L_SEASON_VICTORY));
		// the top four go on: the first plays the final series against the playoffs' winner
		Assert.True(Data.m_LeagueData.m_OnLeague);
		Assert.True(Data.m_LeagueData.m_PostSeasion);
		Assert.Equal(SERIES_TYPE.eST_KOREAN_SERIES, Data.m_PostSeasonInfo.m_seriesType);
		Assert.Equal(Data.m_MyTeamData.m_teamUID, Data.m_PostSeasonInfo.GetThisSeries()[0].m_homeTeam);

		Run.Commands(output, "click Shortcut_BackButton", "frames 100");
		Assert.EndsWith("level LeagueMainScene", output.ToString().TrimEnd());

		// the series' schedule; a tap on its first game opens that game
		Run.Commands(output, "click ScheduleButton", "frames 100");
		UIScrollList list = GameObject.Find("CalendarScheduleList").GetComponent<UIScrollList>();
		Assert.Equal(7, list.Count);
		Run.Commands(output, "click MatchBack 1", "frames 100");
		Assert.EndsWith("level PostSeasonMatchInfoScene", output.ToString().TrimEnd());
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void TheSeventhSeasonsEndGivesTheFinalRewardWithLeagueFinal()
	{
		StringWriter output = ToSeasonEnd(false, 7);
		Run.Commands(output, "click Shortcut_BackButton", "frames 100");
		Assert.EndsWith("level LeagueEndScene", output.ToString().TrimEnd());

		// the rank table, then the reward choice; R_LEAGUE_FINAL, whose answer names the reward
		Run.Commands(output, "click CompleteButton", "frames 10", "click LeagueEndRewardButton2", "frames 5",
			"click CompleteButton", "frames 100");
		BLeagueReward reward;
		((BLeagueRewardTBL)Level.m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_REWARD_TBL)).FindFromTBL(eLEAGUE_REWARD_TYPE.eLET_LEAGUE_END, out reward);
		Assert.Equal(reward.m_RewardItemUID, Data.m_LeagueData.m_matchResultStorage.m_EndRewardItemUID);
		Assert.Equal(reward.m_RewardItemCount, Data.m_LeagueData.m_matchResultStorage.m_EndRewardItemCount);
		Assert.Equal(LEAGUE_END_PAGE.eLEP_REWARD_RESULT, Data.m_LeagueData.m_matchResultStorage.m_EndPage);

		// then the choice of what comes next: the last season again
		Run.Commands(output, "click CompleteButton", "frames 100");
		Assert.EndsWith("level LeagueHiddenSelectScene", output.ToString().TrimEnd());
		Run.Commands(output, "click NextLeagueSelectButton2", "frames 5", "click CompleteButton", "frames 100");
		Assert.EndsWith("level LeagueSettingScene", output.ToString().TrimEnd());
		Assert.Equal(6, (int)Data.m_LeagueData.m_LeagueSeason);
		Assert.True(Data.m_LeagueData.m_AgainLastSeason);
	}

	[Theory]
	[InlineData("RankTableButton", "LeagueRankScene")]
	[InlineData("ScheduleButton", "LeagueScheduleScene")]
	[InlineData("SeasonTargetButton", "LeagueTargetScene")]
	[InlineData("HOFButton", "LeagueHallOfFameScene")]
	public void TheLeagueMainButtonsShowTheLeagueAndComeBack(string button, string level)
	{
		StringWriter output = ToLeagueMain("3Button");
		Run.Commands(output, "click MonthSimulButton", "frames 2000", "click " + button, "frames 100");

		Assert.EndsWith("level " + level, output.ToString().TrimEnd());
		switch (level)
		{
		case "LeagueRankScene":
			// the team standings: nine teams; the pitchers' tab, all of them or my team's eleven
			UIScrollList ranks = GameObject.Find("RankList").GetComponent<UIScrollList>();
			Assert.Equal(9, ranks.Count);
			Run.Commands(output, "click PitcherRankTabButton", "frames 5");
			int pitchers = ranks.Count;
			Assert.True(pitchers > 11);
			Run.Commands(output, "click MyPlayerRadioButton", "frames 5");
			Assert.InRange(ranks.Count, 1, 11);
			break;
		case "LeagueScheduleScene":
			// the first month's rounds
			Assert.Equal(25, GameObject.Find("CalendarScheduleList").GetComponent<UIScrollList>().Count);
			break;
		case "LeagueTargetScene":
			BLeagueGoal goal;
			((BLeagueGoalTBL)Level.m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_GOAL_TBL)).FindFromTBL(Data.m_LeagueData.m_TeamTarget, out goal);
			Assert.Equal(goal.m_Name, Text("TeamTargetText"));
			break;
		}
		Assert.Empty(EngineHost.Exceptions);

		Run.Commands(output, "click Shortcut_BackButton", "frames 100");
		Assert.EndsWith("level LeagueMainScene", output.ToString().TrimEnd());
	}

	[Fact]
	public void AScheduledRoundOpensItsMatchesAndTheMonthsPlayersOpenTheirRanking()
	{
		StringWriter output = ToLeagueMain("3Button");
		Run.Commands(output, "click MonthSimulButton", "frames 2000", "click ScheduleButton", "frames 100");

		// a tap on the fourth row of the month (its back: the n-th shown of its name) opens that
		// round's matches and results
		UIScrollList list = GameObject.Find("CalendarScheduleList").GetComponent<UIScrollList>();
		foreach (string back in new[] { "MatchBack", "MatchBack2", "BreakDayBack", "BreakDayBack2" })
		{
			int n = 0;
			for (int row = 0; row <= 3; row++)
			{
				Transform t = list.GetItem(row).transform.FindChild(back);
				if (t == null || !t.gameObject.activeSelf)
					continue;
				n++;
				if (row == 3)
					Run.Commands(output, "click " + back + " " + n);
			}
		}
		Run.Commands(output, "frames 100");
		Assert.EndsWith("level LeagueMatchInfoScene", output.ToString().TrimEnd());
		Assert.Equal(3, GlobalData.g_matchInfoRount);
		TeamRoundInfo first = Data.m_RoundInfo[3].m_TeamRoundInfo[0];
		Assert.Equal(first.m_homeTeamScore.ToString(), Text("Match1HomeTeamScore"));
		Assert.Equal(first.m_awayTeamScore.ToString(), Text("Match1AwayTeamScore"));

		// back to the schedule; this month's players by their points
		Run.Commands(output, "click Shortcut_BackButton", "frames 100", "click GPRankButton", "frames 100");
		Assert.EndsWith("level LeagueGongPointRankScene", output.ToString().TrimEnd());
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void ALeagueGoesOnFromWhereItWasOnTheNextStart()
	{
		StringWriter first = ToLeagueMain("3Button");
		Run.Commands(first, "click MonthSimulButton", "frames 2000");
		int[] wins = new int[9];
		for (int i = 0; i < 9; i++)
			wins[i] = Data.m_TeamResult[i].m_Record.m_Win;
		TeamRoundInfo played = Data.m_RoundInfo[10].m_TeamRoundInfo[1];
		string score = played.m_homeTeamScore + ":" + played.m_awayTeamScore;
		// the stamina the month's AI-played matches left the first starter (N_GAME_RESULT tells it)
		PlayerCard starter = Level.m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, 0);
		float stamina = starter.GetCurrentLeagueStamina();
		Assert.True(stamina < starter.GetMaxStamina());

		// the program quits and starts again on the same data folder and device
		StringWriter output = SaveTests.Restart();
		Run.Commands(output, "frames 450", "click Touch", "frames 100", "click LeagueButton", "frames 100");

		Assert.EndsWith("level LeagueMainScene", output.ToString().TrimEnd());
		Assert.Equal(LEAGUE_TYPE.eLT_QUARTER, Data.m_LeagueData.m_LeagueType);
		Assert.Equal(24, (int)Data.m_LeagueData.m_LeagueRound);
		for (int i = 0; i < 9; i++)
			Assert.Equal(wins[i], Data.m_TeamResult[i].m_Record.m_Win);
		played = Data.m_RoundInfo[10].m_TeamRoundInfo[1];
		Assert.True(played.m_result);
		Assert.Equal(score, played.m_homeTeamScore + ":" + played.m_awayTeamScore);
		Assert.Equal(stamina, Level.m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, 0).GetCurrentLeagueStamina());

		// its next match (mine) is played: the opponent scene finds the league's teams
		Assert.True(Data.IsThisRoundMyMatch(24));
		Run.Commands(output, "click GameStartButton", "frames 100", "click SelectCompleteButton", "frames 100",
			"click AutoPlayButton", "frames 5", "click LeagueStartButton", "frames 200");
		Assert.EndsWith("level LeagueMatchResultScene", output.ToString().TrimEnd());
		Assert.True(Data.m_RoundInfo[24].m_TeamRoundInfo[0].m_result);
		Assert.Empty(EngineHost.Exceptions);
	}
}
