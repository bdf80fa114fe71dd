extern alias server;
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Starts the program as its Main does, on a fresh data folder and the shipped Resources.
public static class Run
{
	public static string ResourcesFolder
	{
		get
		{
			string dir = AppContext.BaseDirectory;
			while (!Directory.Exists(Path.Combine(dir, "Resources", "TBL")))
				dir = Path.GetDirectoryName(dir);
			return Path.Combine(dir, "Resources");
		}
	}

	static bool s_ServerStarted;

	// The game server stand-in, in this process, on the port Resources/ServerData names.
	public static void StartServer()
	{
		if (s_ServerStarted)
			return;
		server::GameServer.Start(server::GameServer.PortFromServerData(ResourcesFolder), ResourcesFolder);
		s_ServerStarted = true;
	}

	static int s_Unique;

	// Team names are unique on the server.
	public static string Unique()
	{
		return (++s_Unique).ToString() + Guid.NewGuid().ToString("N").Substring(0, 4);
	}

	public static void Commands(StringWriter output, params string[] lines)
	{
		foreach (string line in lines)
			PlayerHost.Command(line, output);
	}

	// The process ends (its connection with it) and starts again on the same data folder: the same
	// device, which logs in again and is at the menu.
	public static StringWriter Restart()
	{
		StringWriter output = SaveTests.Restart();
		Commands(output, "frames 450", "click Touch", "frames 150");
		Assert.EndsWith("level SinglePlayMenuScene", output.ToString().TrimEnd());
		return output;
	}

	// What `show` lists now.
	public static string Show()
	{
		StringWriter shown = new StringWriter();
		Commands(shown, "show");
		return shown.ToString();
	}

	public static s_LevelManager Level
	{
		get { return GameObject.Find("LevelManager").GetComponent<s_LevelManager>(); }
	}

	public static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<SpriteText>().Text;
	}

	// A new guest names a team and reaches the menu; returns the team name.
	public static string CreateTeam(StringWriter output, string team = null)
	{
		team = team ?? "Team" + Unique();
		Commands(output, "frames 450", "click GameStart_GuestBtn", "frames 200", "click Touch", "frames 100",
			"click TeamNameBtn", "frames 5", "click Ok_OK", "frames 5", "type TeamNameBtn " + team, "frames 30",
			"click CreateBtn", "frames 200");
		Assert.EndsWith("level SinglePlayMenuScene", output.ToString().TrimEnd());
		return team;
	}

	// A new guest with a new team, at the single-play menu.
	public static StringWriter ToMenu(string team = null)
	{
		StartServer();
		StringWriter output = Start();
		CreateTeam(output, team);
		return output;
	}

	// level: the first level, as the editor plays the open scene
	public static StringWriter Start(string level = "LogoScene")
	{
		EngineHost.Reset();
		// each run is a new process (on a new data folder: a new device): the first start of one shows PreLoadingScene
		GlobalData.g_PreLoading = false;
		string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		StringWriter output = new StringWriter();
		PlayerHost.Start(data, ResourcesFolder, output, level);
		return output;
	}
}

[CollectionDefinition("engine", DisableParallelization = true)]
public class EngineCollection { }
