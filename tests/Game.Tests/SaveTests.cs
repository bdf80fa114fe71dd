using System;
using System.IO;
using UnityEngine;
using Xunit;

// Save and load (GameDataStorage): the certification and config .bin files in the data folder and
// the save database opened at login, read back by the next start from the same data folder.
[Collection("engine")]
public class SaveTests
{
	static s_LevelManager LevelManager()
	{
		return GameObject.Find("LevelManager").GetComponent<s_LevelManager>();
	}

	// A new guest names a team and reaches the menu; returns the team name.
	static string CreateTeam(StringWriter output)
	{
		string team = "Team" + Run.Unique();
		Run.Commands(output, "frames 450", "click GameStart_GuestBtn", "frames 200", "click Touch", "frames 100",
			"click TeamNameBtn", "frames 5", "click Ok_OK", "frames 5", "type TeamNameBtn " + team, "frames 30",
			"click CreateBtn", "frames 200");
		Assert.EndsWith("level SinglePlayMenuScene", output.ToString().TrimEnd());
		return team;
	}

	// The program quits (its connection closes) and starts again on the same data folder and device.
	static StringWriter Restart()
	{
		GameObject.Find("NetManager").GetComponent<s_NetManager>().Disconnect();
		string data = Application.persistentDataPath;
		EngineHost.Reset();
		GlobalData.g_PreLoading = false;
		StringWriter output = new StringWriter();
		PlayerHost.Start(data, Run.ResourcesFolder, output);
		return output;
	}

	[Fact]
	public void TeamSavedAtCreationIsThereOnTheNextStart()
	{
		Run.StartServer();
		StringWriter first = Run.Start();
		string team = CreateTeam(first);
		uint teamUID = LevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;

		// no guest button this time: the saved certification logs in and the team is found
		StringWriter output = Restart();
		Run.Commands(output, "frames 450", "click Touch", "frames 100");
		Assert.Equal("level LogoScene\nlevel PreLoadingScene\nlevel SinglePlayMenuScene", output.ToString().Replace("\r", "").TrimEnd());
		GameDataStorage storage = LevelManager().m_GameDataStorage;
		Assert.Equal(team, storage.m_MyTeamData.m_teamName);
		// the team record written at creation is in the save database
		storage.m_MyTeamData.m_teamUID = 0;
		storage.ReadMyTeamData();
		Assert.Equal(teamUID, storage.m_MyTeamData.m_teamUID);
	}

	[Fact]
	public void GameConfigWrittenIsReadOnTheNextStart()
	{
		Run.StartServer();
		StringWriter first = Run.Start();
		Run.Commands(first, "frames 300");
		LevelManager().UpdateHomerunModeBestScore(4321);

		StringWriter output = Restart();
		Run.Commands(output, "frames 300");
		Assert.Equal(4321u, LevelManager().m_GameDataStorage.m_gameConfig.m_uiHomerunModeBestScore);
	}

	[Fact]
	public void BeforeLoginTheSaveDatabaseIsNotTouched()
	{
		StringWriter output = Run.Start();
		Run.Commands(output, "frames 10");
		GameDataStorage storage = LevelManager().m_GameDataStorage;
		storage.m_MyTeamData.m_teamUID = 77;
		storage.WriteMyTeamData();
		storage.m_MyTeamData.m_teamUID = 5;
		storage.ReadMyTeamData();
		Assert.Equal(5u, storage.m_MyTeamData.m_teamUID);
		Assert.False(File.Exists(storage.GetDBFilePath()));
		Assert.False(Directory.Exists(Path.Combine(Application.persistentDataPath, "garlania")));
	}
}
