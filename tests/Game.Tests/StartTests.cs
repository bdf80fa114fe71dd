using System.IO;
using UnityEngine;
using Xunit;

// The start: the stand-in player loads LogoScene, runs its frames and shows its controls.
[Collection("engine")]
public class StartTests
{
	[Fact]
	public void LogoSceneLoadsAndShowsItsControls()
	{
		StringWriter output = Run.Start();
		PlayerHost.Command("frames 300", output);
		PlayerHost.Command("show", output);
		string text = output.ToString();
		Assert.StartsWith("level LogoScene", text);
		Assert.Contains("GameVersion: SpriteText", text);
	}
}
