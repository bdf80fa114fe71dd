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

		Run.Commands(output, "click ExhibitionMatchPopup_CancelBtn", "click ExhibitionModeEnter", "frames 5",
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

	// From battle mode through the opponent and play settings to the battle start; then the match
	// (helper "match"'s part) is stood for by what it leaves: the scores in the network-mode
	// simulation (home team at TEAM_TYPE.eTM_HOME), and the result scene pushed as
	// TextBroadCastSceneManager does at its end. Gives the points held before the result.
	static int PlayOneBattle(StringWriter output, int myScore, int otherScore, bool away = false)
	{
		Run.Commands(output, "click NetworkButton", "frames 200", "click BattleModeEnter", "frames 200");
		// the side A_BATTLE_MYINFO gives a team whose match count is odd
		if (away)
			GlobalData.g_bMyHomeGround = false;
		Run.Commands(output, "click GameStartButton", "frames 100");
		Assert.EndsWith("level OtherTeamSelectScene", output.ToString().TrimEnd());
		Run.Commands(output, "frames 50", "click SelectCompleteButton", "frames 100");
		Assert.EndsWith("level PlaySettingScene", output.ToString().TrimEnd());
		Run.Commands(output, "click PlayGameButton", "frames 30");
		Assert.Contains("level LoadingScene", output.ToString());

		AISimulationManager simulation = Level.m_GameDataStorage.m_AINetworkModeSimulationManager;
		bool home = GlobalData.g_bMyHomeGround;
		simulation.m_Team[(int)TEAM_TYPE.eTM_HOME].m_Score = home ? myScore : otherScore;
		simulation.m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Score = home ? otherScore : myScore;
		int points = Level.m_GameDataStorage.m_PersonalInfo.m_nPoint;
		Level.PushScene(GameScene.Network_BattleModeResultScene, true);
		Run.Commands(output, "frames 100");
		Assert.EndsWith("level Network_BattleModeResultScene", output.ToString().TrimEnd());
		return points;
	}

	[Fact]
	public void AWonBattleIsRecordedAndTheResultSceneAppliesTheReward()
	{
		ToMenu("Team" + Run.Unique());
		StringWriter output = ToMenu("Team" + Run.Unique());
		int before = PlayOneBattle(output, 5, 2);

		// the first battle of a team is at home; the server's outcome lights the home win icon
		Assert.True(GlobalData.g_bMyHomeGround);
		Assert.True(GameObject.Find("HomeWinIcon").activeSelf);
		Assert.False(GameObject.Find("AwayWinIcon").activeSelf);
		BBattleModeCommonTBL common = (BBattleModeCommonTBL)Level.m_TBLManager.GetTable(TBL_NAME.eTN_BATTLEMODE_COMMON_TBL);
		int win = common.GetWinMatchPoint(0);
		Assert.Equal(win.ToString(), Text("ResultRewardValue"));
		Assert.Equal(before + win, Level.m_GameDataStorage.m_PersonalInfo.m_nPoint);
	}

	[Fact]
	public void AnAwayBattleIsRecordedFromTheAwaySide()
	{
		ToMenu("Team" + Run.Unique());
		StringWriter output = ToMenu("Team" + Run.Unique());
		int before = PlayOneBattle(output, 4, 1, true);

		Assert.True(GameObject.Find("AwayWinIcon").activeSelf);
		Assert.False(GameObject.Find("HomeWinIcon").activeSelf);
		BBattleModeCommonTBL common = (BBattleModeCommonTBL)Level.m_TBLManager.GetTable(TBL_NAME.eTN_BATTLEMODE_COMMON_TBL);
		Assert.Equal(before + common.GetWinMatchPoint(0), Level.m_GameDataStorage.m_PersonalInfo.m_nPoint);
	}

	[Fact]
	public void AfterABattleTheHistoryShowsItAndNoTicketIsLeftToStartAnother()
	{
		ToMenu("Team" + Run.Unique());
		StringWriter output = ToMenu("Team" + Run.Unique());
		PlayOneBattle(output, 3, 1);
		string opponent = Level.m_GameDataStorage.m_NetworkOtherTeamData.m_teamName;
		Run.Commands(output, "click NextButton", "frames 200");
		Assert.EndsWith("level Network_BattleModeScene", output.ToString().TrimEnd());
		Assert.Equal("1", Text("R_WinCount"));
		BBattleModeCommonTBL common = (BBattleModeCommonTBL)Level.m_TBLManager.GetTable(TBL_NAME.eTN_BATTLEMODE_COMMON_TBL);
		Assert.Equal(common.GetWinMatchPoint(0).ToString(), Text("R_CurPoint"));
		// the match score (sent based at 1000) holds the win's point
		Assert.Equal(common.GetWinMatchPoint(0).ToString(), Text("R_MatchScore"));

		Run.Commands(output, "click HistoryListButton", "frames 50");
		Assert.Equal(1, GameObject.Find("HistoryList").GetComponent<UIScrollList>().Count);
		Assert.Equal(opponent, RowText("HistoryList", 0, "BattleModeEnemy_Name"));
		Assert.Equal("3", RowText("HistoryList", 0, "BattleModeEnemy_ScoreMe"));
		Assert.Equal("1", RowText("HistoryList", 0, "BattleModeEnemy_ScoreEnemy"));

		// the day's one ticket is spent: the start is refused with a notice
		Assert.Equal("0", Text("BattleTicketCount"));
		Run.Commands(output, "click GameStartButton", "frames 50");
		Assert.EndsWith("level Network_BattleModeScene", output.ToString().TrimEnd());
		BCommonStringTBL strings = (BCommonStringTBL)Level.m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
		Assert.Equal(strings.GetString(220862), Text("Ok_Desc"));
	}
}
