using System.IO;
using Xunit;

// Login against the game server stand-in: a new account goes from LogoScene through login to
// PreLoadingScene and, after a tap, to TeamCreateScene.
[Collection("engine")]
public class LoginTests
{
	[Fact]
	public void NewAccountReachesTeamCreation()
	{
		Run.StartServer();
		StringWriter output = Run.Start();
		Run.Commands(output, "frames 450", "click GameStart_GuestBtn", "frames 200");
		Assert.Contains("level PreLoadingScene", output.ToString());
		Run.Commands(output, "click Touch", "frames 100");
		Assert.EndsWith("level TeamCreateScene", output.ToString().TrimEnd());
	}
}
