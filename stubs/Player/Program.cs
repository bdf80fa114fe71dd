// Stand-in for the Unity player: the start program. Unity is the host and does not run here, so
// this console program does its part and no more: it loads the first level, "LogoScene", makes
// the root script objects of each level that Application.LoadLevel / LoadLevelAsync asks for,
// runs frames, and reads typed commands from standard input, one a line:
//   frames N | click NAME | type NAME TEXT | key KEYCODE | show | quit
// Usage: Player [DATA_FOLDER] [RESOURCES_FOLDER]
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class PlayerHost
{
	// Level name -> its root objects (object name, components), as the scenes would hold them.
	// Objects the scripts look up by name and that only art or layout would have filled come as
	// blank placeholders from the Unity stand-in.
	public static readonly Dictionary<string, string[][]> Levels = new Dictionary<string, string[][]>
	{
		{ "LogoScene", new[] {
			new[] { "LevelManager", "s_LevelManager" },
			new[] { "NetManager", "s_NetManager" },
			new[] { "PatchManager", "AssetPatchDownloader" },
			new[] { "LogoSceneManager", "LogoSceneManager" } } },
		{ "PreLoadingScene", new[] {
			new[] { "GlobalUIManager", "GlobalUIManager" },
			new[] { "BGMManager", "AudioSource:bgm_main", "BGMManager" },
			new[] { "CommonSoundManager", "AudioSource", "CommonSoundManager" },
			new[] { "PreLoadingSceneManager", "PreLoadingSceneManager" } } },
		{ "LoadingScene", new[] { new[] { "LoadSceneManager", "LoadSceneManager" } } },
		{ "HitDefenceLocalScene", new[] {
			new[] { "SoundManager", "SoundManager" },
			new[] { "HDLSceneManager", "HDLSceneManager" } } },
		{ "HitLocalScene", new[] {
			new[] { "SoundManager", "SoundManager" },
			new[] { "HitLocalSceneManager", "HitLocalSceneManager" } } },
		{ "ThrowLocalScene", new[] {
			new[] { "SoundManager", "SoundManager" },
			new[] { "PitcherLocalSceneManager", "PitcherLocalSceneManager" } } },
		{ "MenuScene", new[] { new[] { "MenuManager", "MenuManager" } } },
		{ "GameOptionScene", new[] { new[] { "GameOptionSceneManager", "GameOptionSceneManager" } } },
		{ "GameHelpScene", new[] { new[] { "GameHelpSceneManager", "GameHelpSceneManager" } } },
		{ "RankScene", new[] { new[] { "RankSceneManager", "RankSceneManager" } } },
	};

	// Prefab path -> its child objects (name, components), for the prefabs whose controls the
	// scripts look up by name; any other prefab stays blank.
	public static readonly Dictionary<string, string[][]> Prefabs = new Dictionary<string, string[][]>
	{
		{ "UI/CommonDlg_Ok", new[] {
			new[] { "Ok_Desc", "SpriteText" },
			new[] { "Ok_OK", "UIButton" } } },
		{ "UI/CommonDlg_OkCancel", new[] {
			new[] { "OkCancel_Title", "SpriteText" },
			new[] { "OkCancel_Desc", "SpriteText" },
			new[] { "OkCancel_OK", "UIButton" },
			new[] { "OkCancel_Cancel", "UIButton" } } },
	};

	public static void BuildPrefab(string path, GameObject prefab)
	{
		string[][] children;
		if (!Prefabs.TryGetValue(path, out children))
			return;
		foreach (string[] child in children)
			Make(child).transform.parent = prefab.transform;
	}

	// The other levels hold one object named after their manager class: "XScene" -> XSceneManager.
	static string[][] RootsOf(string level)
	{
		string[][] roots;
		if (Levels.TryGetValue(level, out roots))
			return roots;
		string manager = level + "Manager";
		if (Type.GetType(manager + ", Game") == null)
			return new string[0][];
		return new[] { new[] { manager, manager } };
	}

	public static void BuildLevel(string level)
	{
		foreach (string[] root in RootsOf(level))
		{
			// An object kept from an earlier level (DontDestroyOnLoad) is not made twice.
			if (EngineHost.AllGameObjects().Any(root[0]))
				continue;
			GameObject go = Make(root);
			// The level and net managers live for the whole run, as every level finds them by name.
			if (root[0] == "LevelManager" || root[0] == "NetManager")
				UnityEngine.Object.DontDestroyOnLoad(go);
		}
	}

	// An object named entry[0] with the components entry[1..]: "Component" or "Component:clip"
	// (an audio source playing that clip).
	static GameObject Make(string[] entry)
	{
		GameObject go = new GameObject(entry[0]);
		for (int i = 1; i < entry.Length; i++)
		{
			string[] parts = entry[i].Split(':');
			Type type = Type.GetType(parts[0] + ", Game") ?? Type.GetType("UnityEngine." + parts[0] + ", Game");
			Component component = go.AddComponent(type);
			if (parts.Length > 1)
				((AudioSource)component).clip = (AudioClip)Resources.Load(parts[1], typeof(AudioClip));
		}
		return go;
	}

	static bool Any(this IEnumerable<GameObject> all, string name)
	{
		foreach (GameObject go in all)
			if (go != null && go.name == name)
				return true;
		return false;
	}

	// The active object named NAME (the first found), or null.
	public static GameObject FindActive(string name)
	{
		foreach (GameObject go in EngineHost.AllGameObjects())
			if (go != null && go.name == name && go.activeInHierarchy)
				return go;
		foreach (GameObject go in EngineHost.AllGameObjects())
			if (go != null && go.name == name)
				return go;
		return null;
	}

	public static void Start(string dataFolder, string resourcesFolder, TextWriter output)
	{
		// The tables are written with '.' decimals, as the device's locale had them.
		System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
		System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
		Directory.CreateDirectory(dataFolder);
		EngineHost.PersistentDataPath = Path.GetFullPath(dataFolder);
		EngineHost.ResourcesPath = Path.GetFullPath(resourcesFolder);
		EngineHost.LevelBuilder = BuildLevel;
		EngineHost.PrefabBuilder = BuildPrefab;
		EngineHost.LevelLoaded = level => output.WriteLine("level " + level);
		EngineHost.LoadLevelNow("LogoScene");
		EngineHost.LevelLoaded("LogoScene");
	}

	// Runs one command line; false when the run is over.
	public static bool Command(string line, TextWriter output)
	{
		string[] parts = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (parts.Length == 0 || parts[0].StartsWith("#"))
			return true;
		switch (parts[0])
		{
		case "frames":
			int n = parts.Length > 1 ? int.Parse(parts[1]) : 1;
			for (int i = 0; i < n && !EngineHost.QuitRequested; i++)
			{
				EngineHost.RunFrame();
				// a moment of real time, so that the server's replies arrive while frames run
				System.Threading.Thread.Sleep(1);
			}
			break;
		case "click":
		case "type":
			GameObject go = parts.Length > 1 ? FindActive(parts[1]) : null;
			string text = parts.Length > 2 ? parts[2] : "";
			// Text goes into the field NAME, or else into the on-screen keyboard the scripts opened.
			bool done = parts[0] == "click"
				? go != null && UIKitHost.Click(go)
				: go != null && UIKitHost.Type(go, text) || EngineHost.TypeOnKeyboard(text);
			if (!done)
				output.WriteLine("no control " + (parts.Length > 1 ? parts[1] : ""));
			break;
		case "key":
			EngineHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), parts[1], true));
			break;
		case "show":
			output.WriteLine("level " + Application.loadedLevelName);
			foreach (GameObject each in EngineHost.AllGameObjects())
			{
				if (each == null || !each.activeInHierarchy)
					continue;
				string state = UIKitHost.Describe(each);
				if (state != null)
					output.WriteLine("  " + each.name + ": " + state);
			}
			break;
		case "quit":
			return false;
		default:
			output.WriteLine("unknown command " + parts[0]);
			break;
		}
		return !EngineHost.QuitRequested;
	}

	public static int Main(string[] args)
	{
		string data = args.Length > 0 ? args[0] : "data";
		string resources = args.Length > 1 ? args[1] : "Resources";
		Start(data, resources, Console.Out);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (!Command(line, Console.Out))
				break;
		}
		return 0;
	}
}
