using System;
using System.IO;
using UnityEngine;
using Xunit;

// The guards of §5: the anti-cheat callback and the refusal of a second login on one account both
// end in a popup whose OK leaves the game (s_LevelManager.OnBack, not pressed here: it ends the
// process).
[Collection("engine")]
public class GuardTests
{
	static void AssertQuitPopup(s_LevelManager levelManager)
	{
		UIButton ok = GameObject.Find("Ok_OK").GetComponent<UIButton>();
		Assert.Same(levelManager, ok.scriptWithMethodToInvoke);
		Assert.Equal("OnBack", ok.methodToInvoke);
	}

	// The native plugin reports a hack by message to the LevelManager object: types 1 and 3 stop
	// the game, others are ignored.
	[Theory]
	[InlineData("1", true)]
	[InlineData("3", true)]
	[InlineData("2", false)]
	public void HackDetectedStopsTheGame(string type, bool stops)
	{
		StringWriter output = Run.Start();
		Run.Commands(output, "frames 10");
		GameObject.Find("LevelManager").SendMessage("OnHackDetected", type);
		Run.Commands(output, "frames 1", "show");
		Assert.Equal(stops, output.ToString().Contains("Ok_OK: UIButton"));
		if (stops)
			AssertQuitPopup(Run.Level);
	}

	[Fact]
	public void SecondLoginOnOneAccountIsRefused()
	{
		Run.StartServer();
		Run.CreateTeam(Run.Start());
		// the first run stays connected while the same device starts again
		s_NetManager first = GameObject.Find("NetManager").GetComponent<s_NetManager>();
		StringWriter output = SaveTests.StartAgain();
		Run.Commands(output, "frames 450", "show");
		string text = output.ToString();
		Assert.Contains("Ok_Desc: SpriteText text='STR_220790'", text);
		Assert.DoesNotContain("level PreLoadingScene", text);
		Assert.False(GameObject.Find("NetManager").GetComponent<s_NetManager>().IsConnected());
		AssertQuitPopup(Run.Level);
		Assert.True(first.IsConnected());
		first.Disconnect();
	}
}
