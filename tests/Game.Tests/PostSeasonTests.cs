using System.IO;
using UnityEngine;
using Xunit;

// The postseason: the season's top four (LeagueMatchResultSceneManager at the season's end), its
// series (semi play-off, play-off, final series), their games (PostSeasonMatchResultScene) and
// its end (PostSeasonResultScene).
[Collection("engine")]
public class PostSeasonTests
{
	static s_LevelManager Level
	{
		get { return GameObject.Find("LevelManager").GetComponent<s_LevelManager>(); }
	}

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
		Run.Commands(output, "click GameSimulButton", "frames 200", "click NextMatchButton", "frames 200",
			"click MonthPlayerCloseButton", "frames 10", "click LeagueResultCloseButton", "frames 200");
		Assert.EndsWith("level LeagueResultScene", output.ToString().TrimEnd());
		Assert.Equal(rank, Level.m_GameRankManager.GetMyTeamRank());
		return output;
	}

	// The postseason game is played by PostSeasonMatchResultScene's own manager, which the sources
	// do not hold (GlobalUIManager named it PostSeasonMatchResultSceneManager; its UI,
	// PostSeasonMatchResultSceneUI, is created by nothing; nothing sets m_ChampTeam or opens
	// PostSeasonResultScene). The level holds LeagueMatchResultSceneManager, which plays the
	// regular season's round m_LeagueRound again instead.
	[Fact(Skip = "PostSeasonMatchResultSceneManager is missing from the sources")]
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
		// the regular season's standings stay as the season left them
		foreach (TeamResult team in Data.m_TeamResult)
			wins -= team.m_Record.m_Win;
		Assert.Equal(0, wins);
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
