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

	public static StringWriter Start()
	{
		EngineHost.Reset();
		// each run is a new device to the server, which keeps its accounts for its whole run
		UnityToApp.UUID = Guid.NewGuid().ToString();
		// and a new process: the first start of one shows PreLoadingScene
		GlobalData.g_PreLoading = false;
		string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		StringWriter output = new StringWriter();
		PlayerHost.Start(data, ResourcesFolder, output);
		return output;
	}
}

[CollectionDefinition("engine", DisableParallelization = true)]
public class EngineCollection { }
