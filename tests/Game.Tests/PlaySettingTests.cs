using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using static Run;

// The play setting before a match: the opponent, ground, difficulty and starting pitchers of an
// exercise match, and the insurance of a league match.
[Collection("engine")]
public class PlaySettingTests
{
	// an insurance item (effect E_LEAGUE_INSURANCE)
	const int INSURANCE = 41000010;

	[Fact]
	public void AnExerciseMatchStartsWithTheOpponentGroundLevelAndPitchersChosen()
	{
		StringWriter output = ToMenu();
		Run.Commands(output, "click ExercisePlayButton", "frames 100", "click TeamCreateElement(Clone) 3", "frames 5");
		// the third opponent of the list
		Assert.Equal(2, GameObject.Find("OtherTeamList").GetComponent<UIScrollList>().SnappedItem.OrigIndex);

		Run.Commands(output, "click SelectCompleteButton", "frames 100", "show", "click GroundNextBtn", "frames 5",
			"click GroundNextBtn", "frames 5", "click PlaylevelBtn", "frames 5", "click HomePitcher3", "frames 5",
			"click AwayPitcher2", "frames 5", "click PlayGameButton", "frames 5");
		// no league play type is offered (their group hidden)
		Assert.DoesNotContain("PlayButton: UIRadioBtn", output.ToString());
		// the third ground of the table, the hard level, the third and second starters
		List<uint> grounds = new List<uint>(((BCommonGroundTBL)Level.m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL)).GetTBL().Keys);
		Assert.Equal(grounds[2], GlobalData.g_PlayGround);
		Assert.True(Level.m_GameDataStorage.m_LocalGameData.m_IsExercisePlayLevelHard);
		Assert.Equal(2u, GlobalData.g_HomeRotation);
		Assert.Equal(1u, GlobalData.g_AwayRotation);
	}

	[Fact]
	public void ALeagueMatchUsesTheInsuranceChosen()
	{
		string team = "Team" + Run.Unique();
		StringWriter output = ToMenu(team);
		ShortcutTests.ReceiveGift(output, team, INSURANCE, 1);
		LeagueTests.ToLeagueMain("3Button", 1, output);
		Run.Commands(output, "click GameStartButton", "frames 100", "click SelectCompleteButton", "frames 100",
			"click InsuranceBtn", "frames 5", "click UseItem_OK", "frames 5", "click AutoPlayButton", "frames 5",
			"click LeagueStartButton", "frames 100");

		// R_GAME_START with the insurance; its answer uses it up
		Assert.Equal(0, ShortcutTests.CouponCount(ItemInfo.E_EFFECT_CATEGORY.E_LEAGUE_INSURANCE));
		Assert.NotEqual(0, Level.m_GameDataStorage.m_LocalGameData.m_MatchInfo[1].btMatchInsuranceItem);
	}

	[Fact]
	public void ALeagueMatchKeepsTheInsuranceTakenBackBeforeTheStart()
	{
		string team = "Team" + Run.Unique();
		StringWriter output = ToMenu(team);
		ShortcutTests.ReceiveGift(output, team, INSURANCE, 1);
		LeagueTests.ToLeagueMain("3Button", 1, output);
		Run.Commands(output, "click GameStartButton", "frames 100", "click SelectCompleteButton", "frames 100",
			"click InsuranceBtn", "frames 5", "click UseItem_OK", "frames 5", "click InsuranceBtn", "frames 5",
			"click UseItem_Cancle", "frames 5", "click AutoPlayButton", "frames 5", "click LeagueStartButton", "frames 100");

		// the button shows no insurance, so R_GAME_START sends none and the item stays
		Assert.Equal(1, ShortcutTests.CouponCount(ItemInfo.E_EFFECT_CATEGORY.E_LEAGUE_INSURANCE));
		Assert.Equal(0, Level.m_GameDataStorage.m_LocalGameData.m_MatchInfo[1].btMatchInsuranceItem);
	}
}
