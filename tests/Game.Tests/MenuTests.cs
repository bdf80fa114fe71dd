using System.IO;
using Xunit;
using static Run;

// Team creation and the single-play menu: a new guest names a team, reaches the menu, and each
// menu button opens the level it names.
[Collection("engine")]
public class MenuTests
{
	[Fact]
	public void NewTeamReachesTheMenu()
	{
		Assert.EndsWith("level SinglePlayMenuScene", ToMenu().ToString().TrimEnd());
		// the top bar shows the account's gold and stars
		PersonalInfo info = Run.Level.m_GameDataStorage.m_PersonalInfo;
		Assert.Equal(info.m_nPoint.ToString(), Run.Text("MoneyText"));
		Assert.Equal(info.m_nCash.ToString(), Run.Text("CashText"));
	}

	[Theory]
	[InlineData("ExercisePlayButton", "OtherTeamSelectScene")]
	[InlineData("HomerunButton", "HitLocalScene")]
	[InlineData("LeagueButton", "LeagueIntroScene")]
	[InlineData("NetworkButton", "Network_MainScene")]
	[InlineData("TeamDeckButton", "TeamManagementScene")]
	public void MenuButtonOpensItsScene(string button, string level)
	{
		StringWriter output = ToMenu();
		Run.Commands(output, "click " + button, "frames 100");
		Assert.Contains("level " + level, output.ToString());
	}
}
