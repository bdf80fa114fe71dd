using System.IO;
using Xunit;

// Team creation and the single-play menu: a new guest names a team, reaches the menu, and each
// menu button opens the level it names.
[Collection("engine")]
public class MenuTests
{
	static StringWriter ToMenu()
	{
		Run.StartServer();
		StringWriter output = Run.Start();
		Run.Commands(output, "frames 450", "click GameStart_GuestBtn", "frames 200", "click Touch", "frames 100",
			"click TeamNameBtn", "frames 5", "click Ok_OK", "frames 5", "type TeamNameBtn Team" + Run.Unique(), "frames 30",
			"click CreateBtn", "frames 200");
		return output;
	}

	[Fact]
	public void NewTeamReachesTheMenu()
	{
		Assert.EndsWith("level SinglePlayMenuScene", ToMenu().ToString().TrimEnd());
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
