using System.IO;
using UnityEngine;
using Xunit;
using static Run;

// The postseason: the season's top four (LeagueMatchResultSceneManager at the season's end), its
// series (semi play-off, play-off, final series), their games (PostSeasonMatchResultScene) and
// its end (PostSeasonResultScene).
[Collection("engine")]
public class PostSeasonTests
{

	static GameDataStorage Data
	{
		get { return Level.m_GameDataStorage; }
	}

	// A quarter season simulated to its last round; the records then set so that my team ends the
	// season at rank (ten wins apart, which the last round cannot close); then the season's result
	// scene.
	static StringWriter ToSeasonEnd(int rank)
	{
		StringWriter output = LeagueTests.ToLeagueMain("3Button");
		Run.Commands(output, "click SeasonSimulButton", "frames 4000");
		int next = 0;
		foreach (TeamResult team in Data.m_TeamResult)
		{
			int at = rank - 1;
			if (team.m_teamUID != Data.m_MyTeamData.m_teamUID)
			{
				if (next == rank - 1)
					next++;
				at = next++;
			}
			team.m_Record.m_Win = 90 - 10 * at;
			team.m_Record.m_Lose = 10 * at;
		}
		Run.Commands(output, "click GameSimulButton", "frames 200");
		Run.Commands(output, "click " + LeagueTests.NextMatch(), "frames 200",
			"click MonthPlayerCloseButton", "frames 10", "click LeagueResultCloseButton", "frames 200");
		Assert.EndsWith("level LeagueResultScene", output.ToString().TrimEnd());
		Assert.Equal(rank, Level.m_GameRankManager.GetMyTeamRank());
		return output;
	}

	// A postseason game is played by PostSeasonMatchResultScene's own manager: it counts in its
	// series' list, not in the regular season's standings.
	[Fact]
	public void AnAutoPlayedPostseasonGameCountsInItsSeries()
	{
		StringWriter output = LeagueTests.ToSeasonEnd(true);
		int wins = 0;
		foreach (TeamResult team in Data.m_TeamResult)
			wins += team.m_Record.m_Win;

		// the final series' first game, auto-played: R_GAME_START, then the game's result scene
		Run.Commands(output, "click Shortcut_BackButton", "frames 100", "click GameSimulButton", "frames 200");

		Assert.EndsWith("level PostSeasonMatchResultScene", output.ToString().TrimEnd());
		Assert.True(Data.m_PostSeasonInfo.m_KoreanSeriesInfo[0].m_result);
		// the use-item popup, closed, lists no text
		Assert.DoesNotContain("UseItem_Title", Show());
		// the regular season's standings stay as the season left them
		foreach (TeamResult team in Data.m_TeamResult)
			wins -= team.m_Record.m_Win;
		Assert.Equal(0, wins);
		Assert.Empty(EngineHost.Exceptions);
	}

	// The final series, its games auto-played one by one (the next game through the opponent and
	// play setting scenes), up to the fourth win of either side: the champion and the season's rank
	// are set and the postseason's result scene opens.
	[Fact]
	public void AFinalSeriesPlayedToItsEndSetsTheChampion()
	{
		StringWriter output = LeagueTests.ToSeasonEnd(true);
		Run.Commands(output, "click Shortcut_BackButton", "frames 100", "click GameSimulButton", "frames 200");
		for (int game = 0; game < 7 && !output.ToString().TrimEnd().EndsWith("level PostSeasonResultScene"); game++)
		{
			if (output.ToString().TrimEnd().EndsWith("level OtherTeamSelectScene"))
				Run.Commands(output, "click SelectCompleteButton", "frames 100", "click AutoPlayButton", "frames 5",
					"click LeagueStartButton", "frames 200");
			Assert.EndsWith("level PostSeasonMatchResultScene", output.ToString().TrimEnd());
			Run.Commands(output, "click NextMatchButton", "frames 200");
		}

		Assert.EndsWith("level PostSeasonResultScene", output.ToString().TrimEnd());
		uint mine = Data.m_MyTeamData.m_teamUID;
		int won = 0, lost = 0, played = 0;
		foreach (TeamRoundInfo match in Data.m_PostSeasonInfo.m_KoreanSeriesInfo)
		{
			if (!match.m_result)
				continue;
			played++;
			int my = match.m_homeTeam == mine ? match.m_homeTeamScore : match.m_awayTeamScore;
			int other = match.m_homeTeam == mine ? match.m_awayTeamScore : match.m_homeTeamScore;
			if (my > other) won++;
			else if (my < other) lost++;
		}
		// the series ends at the fourth win of either side, or after its seventh game
		Assert.True(won == 4 || lost == 4 || played == 7);
		Assert.True(played >= 4);
		// one result scene a game
		Assert.Equal(played, output.ToString().Split("level PostSeasonMatchResultScene").Length - 1);
		bool champion = won > lost || won == lost;
		Assert.Equal(champion ? mine : Data.m_PostSeasonInfo.m_KoreanSeriesInfo[0].m_awayTeam, Data.m_LeagueData.m_ChampTeam);
		Assert.Equal(champion ? 1 : 2, (int)Data.m_LeagueData.GetSeasonRank(0));
		Assert.False(Data.m_LeagueData.m_OnLeague);
		Assert.Empty(EngineHost.Exceptions);

		// back: the postseason's best player; closing it ends the season (the league's end scene)
		Run.Commands(output, "click Shortcut_BackButton", "frames 10", "click MonthPlayerCloseButton", "frames 100");
		Assert.EndsWith("level LeagueEndScene", output.ToString().TrimEnd());
		Assert.Empty(EngineHost.Exceptions);
	}

	// The semi play-off at its last game, the third up 2-1 with a draw: whatever the last game
	// gives, the third goes on (level on wins after the last game, the higher seed goes on). As the
	// third, my team meets the second in the play-off next; as the fourth, it is out: the play-off
	// and the final series are simulated for the champion and my team ends the season fourth.
	[Theory]
	[InlineData(3)]
	[InlineData(4)]
	public void TheSemiPlayoffsWinnerMeetsTheSecondAndItsLoserEndsTheSeason(int rank)
	{
		StringWriter output = ToSeasonEnd(rank);
		System.Collections.Generic.List<TeamRoundInfo> semi = Data.m_PostSeasonInfo.m_SemiPlayOffInfo;
		byte[][] scores = { new byte[] { 3, 1 }, new byte[] { 2, 2 }, new byte[] { 0, 4 }, new byte[] { 5, 3 } };
		for (int game = 0; game < 4; game++)
		{
			semi[game].m_result = true;
			semi[game].m_homeTeamScore = scores[game][0];
			semi[game].m_awayTeamScore = scores[game][1];
		}
		Data.m_LeagueData.m_LeagueRound = 4;
		// (the league main scene reads the series from the saved data)
		Data.WritePostSeasonScheduleData();
		Data.WriteLeagueData();

		Run.Commands(output, "click Shortcut_BackButton", "frames 100", "click GameSimulButton", "frames 200");
		Assert.EndsWith("level PostSeasonMatchResultScene", output.ToString().TrimEnd());
		Assert.True(semi[3].m_result && semi[4].m_result);
		Run.Commands(output, "click NextMatchButton", "frames 200");

		Assert.EndsWith("level PostSeasonResultScene", output.ToString().TrimEnd());
		uint[] seeds = Data.m_PostSeasonInfo.m_RankTeam;
		if (rank == 3)
		{
			Assert.Equal(0u, Data.m_LeagueData.m_ChampTeam);
			Assert.True(Data.m_LeagueData.m_OnLeague);
			Assert.Equal(SERIES_TYPE.eST_PLAYOFF, Data.m_PostSeasonInfo.m_seriesType);
			Assert.Equal(0, (int)Data.m_LeagueData.m_LeagueRound);
			Assert.Equal(5, Data.m_PostSeasonInfo.m_PlayOffInfo.Count);
			Assert.Equal(seeds[1], Data.m_PostSeasonInfo.m_PlayOffInfo[0].m_homeTeam);
			Assert.Equal(Data.m_MyTeamData.m_teamUID, Data.m_PostSeasonInfo.m_PlayOffInfo[0].m_awayTeam);
			// back to the league main scene for the play-off's first game
			Run.Commands(output, "click Shortcut_BackButton", "frames 100");
			Assert.EndsWith("level LeagueMainScene", output.ToString().TrimEnd());
		}
		else
		{
			Assert.Contains(Data.m_LeagueData.m_ChampTeam, new[] { seeds[0], seeds[1], seeds[2] });
			Assert.Equal(4, (int)Data.m_LeagueData.GetSeasonRank(0));
			Assert.False(Data.m_LeagueData.m_OnLeague);
			Assert.Empty(Data.m_PostSeasonInfo.m_PlayOffInfo);
			// back: the postseason's best player, of the champion's simulated series, has points
			Run.Commands(output, "click Shortcut_BackButton", "frames 10");
			Assert.True(int.Parse(Text("MonthPlayerGPText")) > 0);
		}
		Assert.Empty(EngineHost.Exceptions);
	}

	// The second waits while the third and fourth play the semi play-off (simulated) and then plays
	// its winner in the play-off; the third and fourth play the semi play-off themselves. Both are
	// five games, the higher seed at home in games 1, 2 and 5.
	[Theory]
	[InlineData(2)]
	[InlineData(4)]
	public void TheSecondMeetsTheSemiPlayoffsWinnerAndTheFourthPlaysTheSemiPlayoff(int rank)
	{
		StringWriter output = ToSeasonEnd(rank);

		PostSeasonInfo post = Data.m_PostSeasonInfo;
		uint mine = Data.m_MyTeamData.m_teamUID;
		Assert.True(Data.m_LeagueData.m_PostSeasion);
		Assert.Equal(mine, post.m_RankTeam[rank - 1]);
		Assert.Equal(0, (int)Data.m_LeagueData.m_LeagueRound);
		Assert.Equal(5, (int)Data.m_LeagueData.m_LeagueMatchCount);
		Assert.Equal(rank == 2 ? SERIES_TYPE.eST_PLAYOFF : SERIES_TYPE.eST_SEMI_PLAYOFF, post.m_seriesType);
		Assert.Empty(rank == 2 ? post.m_SemiPlayOffInfo : post.m_PlayOffInfo);
		Assert.Empty(post.m_KoreanSeriesInfo);

		uint high = post.m_RankTeam[rank == 2 ? 1 : 2];
		uint low = post.GetThisSeries()[0].m_awayTeam;
		if (rank == 2)
			Assert.True(low == post.m_RankTeam[2] || low == post.m_RankTeam[3]);
		else
			Assert.Equal(mine, low);
		Assert.Equal(5, post.GetThisSeries().Count);
		for (int game = 0; game < 5; game++)
		{
			TeamRoundInfo match = post.GetThisSeries()[game];
			bool highAtHome = game < 2 || game == 4;
			Assert.Equal(highAtHome ? high : low, match.m_homeTeam);
			Assert.Equal(highAtHome ? low : high, match.m_awayTeam);
			Assert.False(match.m_result);
		}

		// the league main scene, then the series' schedule: its five games
		Run.Commands(output, "click Shortcut_BackButton", "frames 100", "click ScheduleButton", "frames 100");
		Assert.EndsWith("level LeagueScheduleScene", output.ToString().TrimEnd());
		Assert.Equal(5, GameObject.Find("CalendarScheduleList").GetComponent<UIScrollList>().Count);
		Assert.Empty(EngineHost.Exceptions);
	}
}
