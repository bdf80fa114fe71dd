using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Run;

// Save and load (GameDataStorage): the certification and config .bin files in the data folder and
// the save database opened at login, read back by the next start from the same data folder.
[Collection("engine")]
public class SaveTests
{

	// The program quits (its connection closes) and starts again on the same data folder and device.
	internal static StringWriter Restart()
	{
		GameObject.Find("NetManager").GetComponent<s_NetManager>().Disconnect();
		return StartAgain();
	}

	// The program starts again on the same data folder and device.
	internal static StringWriter StartAgain()
	{
		string data = Application.persistentDataPath;
		EngineHost.Reset();
		GlobalData.g_PreLoading = false;
		StringWriter output = new StringWriter();
		PlayerHost.Start(data, Run.ResourcesFolder, output);
		return output;
	}

	// The team is found again by the saved certification; what the device saved of it (the exercise
	// game count, the team rate a battle reported) is read back and kept by the battle lobby.
	[Fact]
	public void TeamSavedIsThereOnTheNextStart()
	{
		// another account, the battle's opponent
		ToMenu();
		StringWriter first = Run.Start();
		string team = CreateTeam(first);
		Run.Commands(first, "click ExercisePlayButton", "frames 100", "click SelectCompleteButton", "frames 100",
			"click PlayGameButton", "frames 30");
		Assert.Equal(1u, Level.m_GameDataStorage.m_MyTeamData.m_ExerciseGameCount);

		// no guest button this time: the saved certification logs in and the team is found
		StringWriter output = Restart();
		Run.Commands(output, "frames 450", "click Touch", "frames 100");
		Assert.Equal("level LogoScene\nlevel PreLoadingScene\nlevel SinglePlayMenuScene", output.ToString().Replace("\r", "").TrimEnd());
		Assert.Equal(team, Level.m_GameDataStorage.m_MyTeamData.m_teamName);
		int mine, theirs;
		BattleTests.PlayOneBattle(output, out mine, out theirs);
		short rate = Level.m_GameDataStorage.m_MyTeamData.m_sServerTeamRate;
		Assert.NotEqual(0, rate);

		output = Restart();
		Run.Commands(output, "frames 450", "click Touch", "frames 100", "click NetworkButton", "frames 200");
		Assert.EndsWith("level Network_MainScene", output.ToString().TrimEnd());
		Assert.Equal(1u, Level.m_GameDataStorage.m_MyTeamData.m_ExerciseGameCount);
		Assert.Equal(rate, Level.m_GameDataStorage.m_MyTeamData.m_sServerTeamRate);
	}

	[Fact]
	public void GameConfigWrittenIsReadOnTheNextStart()
	{
		Run.StartServer();
		StringWriter first = Run.Start();
		Run.Commands(first, "frames 300");
		Level.UpdateHomerunModeBestScore(4321);

		StringWriter output = Restart();
		Run.Commands(output, "frames 300");
		Assert.Equal(4321u, Level.m_GameDataStorage.m_gameConfig.m_uiHomerunModeBestScore);
	}

	[Fact]
	public void BeforeLoginTheSaveDatabaseIsNotTouched()
	{
		StringWriter output = Run.Start();
		Run.Commands(output, "frames 10");
		GameDataStorage storage = Level.m_GameDataStorage;
		storage.m_MyTeamData.m_teamUID = 77;
		storage.WriteMyTeamData();
		storage.m_MyTeamData.m_teamUID = 5;
		storage.ReadMyTeamData();
		Assert.Equal(5u, storage.m_MyTeamData.m_teamUID);
		Assert.False(File.Exists(storage.GetDBFilePath()));
		Assert.False(Directory.Exists(Path.Combine(Application.persistentDataPath, "garlania")));
	}

	// An older save (.bin in the data folder) is taken into the save database when login first
	// opens it for a game index; once the database exists, the .bin is not read again.
	[Fact]
	public void OlderSaveFileIsConvertedAtFirstLogin()
	{
		StringWriter output = Run.Start();
		Run.Commands(output, "frames 10");
		GameDataStorage storage = Level.m_GameDataStorage;
		storage.m_LocalGameData.m_IsLeaguePlayLevelHard = true;
		storage.WriteLocalGameDataOld();
		storage.m_LocalGameData.m_IsLeaguePlayLevelHard = false;

		// what the login answer does with the account's game index
		storage.m_PersonalInfo.m_nGameIndex = 424242;
		storage.SetRootPath();
		storage.ReadLocalGameData();
		Assert.True(storage.m_LocalGameData.m_IsLeaguePlayLevelHard);

		// a later .bin is not converted into the existing database
		storage.WriteLocalGameDataOld();
		storage.m_LocalGameData.m_IsLeaguePlayLevelHard = false;
		storage.WriteLocalGameData();
		storage.SetRootPath();
		storage.ReadLocalGameData();
		Assert.False(storage.m_LocalGameData.m_IsLeaguePlayLevelHard);
	}

	// A .bin save is written to the first missing or the oldest of five copies and read from the
	// newest; a copy that does not decrypt is deleted and the next newest read.
	[Fact]
	public void SaveFileCopiesRotateAndABrokenOneIsPassedOver()
	{
		StringWriter output = Run.Start();
		Run.Commands(output, "frames 10");
		GameDataStorage storage = Level.m_GameDataStorage;
		for (int version = 1; version <= 6; version++)
		{
			storage.m_version = version;
			storage.WriteVersion();
		}
		string[] copies = Directory.GetFiles(Application.persistentDataPath, "Version*.bin");
		Assert.Equal(5, copies.Length);
		storage.m_version = 0;
		Assert.True(storage.ReadVersion());
		Assert.Equal(6, storage.m_version);

		// the sixth write went to the oldest copy, Version.bin
		File.WriteAllBytes(Path.Combine(Application.persistentDataPath, "Version.bin"), new byte[] { 1, 2, 3, 4, 5 });
		Assert.True(storage.ReadVersion());
		Assert.Equal(5, storage.m_version);
		Assert.Equal(4, Directory.GetFiles(Application.persistentDataPath, "Version*.bin").Length);
	}
}
