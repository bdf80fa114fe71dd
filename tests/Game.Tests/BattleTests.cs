using System.IO;
using UnityEngine;
using Xunit;
using static Run;

// Network battle from the single-play menu's NetworkButton: the battle lobby (Network_MainScene)
// with its ranking lists, the exhibition match found at random or by team name, battle mode
// (Network_BattleModeScene) and a battle from its start to the result scene
// (Network_BattleModeResultScene). Opponents are the other accounts the server stand-in holds.
[Collection("engine")]
public class BattleTests
{

	static string RowText(string list, int row, string label)
	{
		IUIListObject item = GameObject.Find(list).GetComponent<UIScrollList>().GetItem(row);
		return item.transform.FindChild(label).GetComponent<SpriteText>().Text;
	}

	[Fact]
	public void LobbyShowsMyRankingAndTheRankingLists()
	{
		string team = "Team" + Run.Unique();
		StringWriter output = ToMenu(team);
		Run.Commands(output, "click NetworkButton", "frames 200");

		Assert.EndsWith("level Network_MainScene", output.ToString().TrimEnd());
		Assert.Equal(team, Text("MyRankingName"));
		// a new team gets its daily battle ticket
		Assert.Equal("1", Text("BattleTicketCount"));
		// the ranking list's first page starts at rank 1
		Assert.Equal("1", RowText("NetworkRankList", 0, "RankingRank"));

		// the list around my rank ends with my team, at my rank
		Run.Commands(output, "click RankingBtn", "frames 50");
		UIScrollList mine = GameObject.Find("MyNetworkRankList").GetComponent<UIScrollList>();
		Assert.Equal(team, RowText("MyNetworkRankList", mine.Count - 1, "RankingName"));
		Assert.Equal(Text("MyRankingRank"), RowText("MyNetworkRankList", mine.Count - 1, "RankingRank"));

		// a team found by name shows its battle rank and league point
		Run.Commands(output, "click SearchBtn", "frames 5", "click Search_TeamNameBtn", "frames 5",
			"type Search_TeamNameBtn " + team, "frames 5", "click SearchPopup_SearchBtn", "frames 50");
		Assert.Equal(Text("MyRankingRank"), Text("SearchResult_Elem_Rank"));
		Assert.Equal("0", Text("SearchResult_Elem_Record"));
	}

	[Fact]
	public void ARandomEnemyOrATeamNameSearchFindsAnotherAccountForAnExhibitionMatch()
	{
		string other = "Team" + Run.Unique();
		ToMenu(other);
		StringWriter output = ToMenu("Team" + Run.Unique());
		Run.Commands(output, "click NetworkButton", "frames 200", "click ExhibitionModeEnter", "frames 5",
			"click SearchPopup_RandomBtn", "frames 50");
		// a random enemy is another team
		string random = Text("ExhibitionMatchUp_Name");
		Assert.False(string.IsNullOrEmpty(random));
		Assert.NotEqual(Level.m_GameDataStorage.m_MyTeamData.m_teamName, random);

		// the popup closed, its OK takes no tap
		Run.Commands(output, "click ExhibitionMatchPopup_CancelBtn", "click ExhibitionMatchPopup_OKBtn", "frames 100");
		Assert.EndsWith("level Network_MainScene", output.ToString().TrimEnd());
		Run.Commands(output, "click ExhibitionModeEnter", "frames 5",
			"click Search_TeamNameBtn", "frames 5", "type Search_TeamNameBtn " + other, "frames 5",
			"click SearchPopup_SearchBtn", "frames 50");

		Assert.Equal(other, Text("ExhibitionMatchUp_Name"));
		Run.Commands(output, "click ExhibitionMatchPopup_OKBtn", "frames 100");
		Assert.EndsWith("level OtherTeamSelectScene", output.ToString().TrimEnd());
		Assert.Equal(other, Level.m_GameDataStorage.m_NetworkOtherTeamData.m_teamName);
		Assert.True(GlobalData.g_bNetworkExhibition);
	}

	[Fact]
	public void SearchingMyOwnOrAnUnknownTeamNameGivesANoticeInsteadOfAMatch()
	{
		string team = "Team" + Run.Unique();
		StringWriter output = ToMenu(team);
		BCommonStringTBL strings = (BCommonStringTBL)Level.m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
		Run.Commands(output, "click NetworkButton", "frames 200", "click ExhibitionModeEnter", "frames 5",
			"click Search_TeamNameBtn", "frames 5", "type Search_TeamNameBtn " + team, "frames 5",
			"click SearchPopup_SearchBtn", "frames 50");
		Assert.Equal(strings.GetString(220899), Text("Ok_Desc"));
		Assert.False(GameObject.Find("ExhibitionMatchPopup").activeSelf);

		Run.Commands(output, "click Ok_OK", "click ExhibitionModeEnter", "frames 5",
			"click Search_TeamNameBtn", "frames 5", "type Search_TeamNameBtn Nobody" + Run.Unique(), "frames 5",
			"click SearchPopup_SearchBtn", "frames 50");
		Assert.Equal(strings.GetString(220874), Text("Ok_Desc"));
		Assert.False(GameObject.Find("ExhibitionMatchPopup").activeSelf);
	}

	[Fact]
	public void BattleModeShowsMyInfoAndTheNextOpponent()
	{
		ToMenu("Team" + Run.Unique());
		string team = "Team" + Run.Unique();
		StringWriter output = ToMenu(team);
		Run.Commands(output, "click NetworkButton", "frames 200", "click BattleModeEnter", "frames 200");

		Assert.EndsWith("level Network_BattleModeScene", output.ToString().TrimEnd());
		Assert.Equal("0", Text("R_WinCount"));
		Assert.NotEqual("0", Text("R_CurRank"));
		Assert.NotEqual(0, GlobalData.g_BattleEnemyGameIndex);
		string next = Text("BattleModeNextEnemy_Name");
		Assert.False(string.IsNullOrEmpty(next));
		Assert.NotEqual(team, next);

		// the next opponent's lineup
		Run.Commands(output, "click BattleModeNextEnemy_Lineup", "frames 50");
		Assert.True(GameObject.Find("__LineupPopup").activeSelf);
		Assert.StartsWith(next + " ", Text("Lineup_Desc"));
	}

	// From battle mode through the opponent and play settings to the start of the battle; gives
	// the points held before it.
	static int StartBattle(StringWriter output, bool away)
	{
		Run.Commands(output, "click NetworkButton", "frames 200", "click BattleModeEnter", "frames 200");
		// the side A_BATTLE_MYINFO gives a team whose match count is odd
		if (away)
			GlobalData.g_bMyHomeGround = false;
		Run.Commands(output, "click GameStartButton", "frames 100");
		Assert.EndsWith("level OtherTeamSelectScene", output.ToString().TrimEnd());
		Run.Commands(output, "frames 50", "click SelectCompleteButton", "frames 100");
		Assert.EndsWith("level PlaySettingScene", output.ToString().TrimEnd());
		int points = Level.m_GameDataStorage.m_PersonalInfo.m_nPoint;
		Run.Commands(output, "click PlayGameButton", "frames 200");
		// a player tired by an earlier battle: the popup asks whether to play on
		if (!output.ToString().TrimEnd().EndsWith("level HitDefenceLocalScene"))
			Run.Commands(output, "click OkCancel_OK", "frames 200");
		Assert.EndsWith("level HitDefenceLocalScene", output.ToString().TrimEnd());
		return points;
	}

	// From battle mode through the opponent and play settings to the battle, which the text
	// broadcast plays inning by inning to its end; the result scene shows the board's last score.
	// Gives the points held before the battle and my and the opponent's score.
	internal static int PlayOneBattle(StringWriter output, out int mine, out int theirs, bool away = false)
	{
		int points = StartBattle(output, away);

		string awayScore = null, homeScore = null;
		for (int i = 0; i < 20000 && Application.loadedLevelName == "HitDefenceLocalScene"; i++)
		{
			awayScore = Text("TBCAwayR");
			homeScore = Text("TBCHomeR");
			EngineHost.RunFrame();
		}
		Run.Commands(output, "frames 100");
		Assert.EndsWith("level Network_BattleModeResultScene", output.ToString().TrimEnd());
		Assert.Equal(awayScore, Text("AwayTeamScore"));
		Assert.Equal(homeScore, Text("HomeTeamScore"));
		mine = int.Parse(GlobalData.g_bMyHomeGround ? homeScore : awayScore);
		theirs = int.Parse(GlobalData.g_bMyHomeGround ? awayScore : homeScore);
		return points;
	}

	// The result scene lights the winner's icon, and the server pays my outcome's points (a win's
	// by the team's match count before it).
	static void AssertPaidForTheOutcome(int before, int mine, int theirs, uint matches = 0)
	{
		int home = GlobalData.g_bMyHomeGround ? mine : theirs, away = GlobalData.g_bMyHomeGround ? theirs : mine;
		Assert.Equal(home > away, GameObject.Find("HomeWinIcon").activeSelf);
		Assert.Equal(away > home, GameObject.Find("AwayWinIcon").activeSelf);
		BBattleModeCommonTBL common = (BBattleModeCommonTBL)Level.m_TBLManager.GetTable(TBL_NAME.eTN_BATTLEMODE_COMMON_TBL);
		int reward = mine > theirs ? common.GetWinMatchPoint(matches % 5) : mine < theirs ? common.GetLosePoint() : common.GetDrawPoint();
		Assert.Equal(reward.ToString(), Text("ResultRewardValue"));
		Assert.Equal(before + reward, Level.m_GameDataStorage.m_PersonalInfo.m_nPoint);
	}

	[Fact]
	public void ABattleIsPlayedToItsEndAndTheResultScenePaysTheWinner()
	{
		ToMenu("Team" + Run.Unique());
		StringWriter output = ToMenu("Team" + Run.Unique());
		int mine, theirs;
		int before = PlayOneBattle(output, out mine, out theirs);

		// the first battle of a team is at home
		Assert.True(GlobalData.g_bMyHomeGround);
		AssertPaidForTheOutcome(before, mine, theirs);
	}

	[Fact]
	public void AnAwayBattleIsRecordedFromTheAwaySide()
	{
		ToMenu("Team" + Run.Unique());
		StringWriter output = ToMenu("Team" + Run.Unique());
		int mine, theirs;
		int before = PlayOneBattle(output, out mine, out theirs, true);
		AssertPaidForTheOutcome(before, mine, theirs);
	}

	// In an away battle my own cards take the away side's lineup, not the opponent's.
	[Fact]
	public void AnAwayBattleFieldsMyCards()
	{
		ToMenu("Team" + Run.Unique());
		StringWriter output = ToMenu("Team" + Run.Unique());
		StartBattle(output, true);
		AISimulationTeam away = Level.m_GameDataStorage.m_AINetworkModeSimulationManager.m_Team[(int)TEAM_TYPE.eTM_AWAY];
		Assert.Equal(Level.m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, 0).GetUniqueID(),
			away.m_BatterLineup[0].GetPlayerCardInfo().GetUniqueID());
	}

	[Fact]
	public void AfterABattleTheHistoryShowsItAndNoTicketIsLeftToStartAnother()
	{
		ToMenu("Team" + Run.Unique());
		StringWriter output = ToMenu("Team" + Run.Unique());
		int mine, theirs;
		PlayOneBattle(output, out mine, out theirs);
		string opponent = Level.m_GameDataStorage.m_NetworkOtherTeamData.m_teamName;
		string reward = Text("ResultRewardValue");
		Run.Commands(output, "click NextButton", "frames 200");
		Assert.EndsWith("level Network_BattleModeScene", output.ToString().TrimEnd());
		Assert.Equal(mine > theirs ? "1" : "0", Text("R_WinCount"));
		Assert.Equal(reward, Text("R_CurPoint"));
		// the match score (sent based at 1000) holds the match's point
		Assert.Equal(reward, Text("R_MatchScore"));

		Run.Commands(output, "click HistoryListButton", "frames 50");
		Assert.Equal(1, GameObject.Find("HistoryList").GetComponent<UIScrollList>().Count);
		Assert.Equal(opponent, RowText("HistoryList", 0, "BattleModeEnemy_Name"));
		Assert.Equal(mine.ToString(), RowText("HistoryList", 0, "BattleModeEnemy_ScoreMe"));
		Assert.Equal(theirs.ToString(), RowText("HistoryList", 0, "BattleModeEnemy_ScoreEnemy"));

		// the day's one ticket is spent: the start is refused with a notice
		Assert.Equal("0", Text("BattleTicketCount"));
		Run.Commands(output, "click GameStartButton", "frames 50");
		Assert.EndsWith("level Network_BattleModeScene", output.ToString().TrimEnd());
		BCommonStringTBL strings = (BCommonStringTBL)Level.m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
		Assert.Equal(strings.GetString(220862), Text("Ok_Desc"));

		// a ticket from the mailbox: the second battle, whose win pays the table's second match point
		Run.Commands(output, "click Ok_OK", "frames 5", "click tuto_Image", "frames 30", "click Shortcut_BackButton", "frames 100",
			"click Shortcut_BackButton", "frames 100");
		ShortcutTests.ReceiveGift(output, Level.m_GameDataStorage.m_MyTeamData.m_teamName, 41000015, 1);
		int before = PlayOneBattle(output, out mine, out theirs);
		AssertPaidForTheOutcome(before, mine, theirs, 1);
	}
}
