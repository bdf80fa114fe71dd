// Stands in for what the scenes' saved data gave their controls and the snapshot does not hold:
// which script method a tap on a button runs (the control's scriptWithMethodToInvoke and
// methodToInvoke, set in the scene, not in code). Each row names the level, the object (path from
// the root), the script class on the level's manager object and the method; the method is one the
// scripts never call themselves (private, no callers), so only a tap reaches it.
// The object names the scripts do not look up (TeamNameBtn, GameStart_ConnectBtn) are this
// stand-in's own.
using System;
using System.Collections.Generic;
using UnityEngine;

static class UIKitSceneWiring
{
	static readonly string[][] s_Rows =
	{
		new[] { "LogoScene", "DataBackupPopup/DataBackup_BackupBtn", "LogoSceneManager", "OnDataBackUpBtn" },
		new[] { "LogoScene", "DataBackupPopup/DataBackup_CreateTeamBtn", "LogoSceneManager", "OnCreateTeamBtn" },
		new[] { "LogoScene", "GameStartPopup/GameStart_GuestBtn", "LogoSceneManager", "OnGuestConnectBtn" },
		new[] { "LogoScene", "GameStartPopup/GameStart_ConnectBtn", "LogoSceneManager", "OnFentemexConnectBtn" },
		new[] { "PreLoadingScene", "Touch", "PreLoadingSceneManager", "GameStart" },
		new[] { "PreLoadingScene", "Privacybtn", "PreLoadingSceneManager", "OnPrivacyBtn" },
		new[] { "TeamCreateScene", "CreateBtn", "TeamCreateSceneManager", "OnCreateCompleteButton" },
		new[] { "TeamCreateScene", "TeamNameBtn", "TeamCreateSceneManager", "OnCreateTeamNameButton" },
		new[] { "SinglePlayMenuScene", "ExercisePlayButton", "SinglePlayMenuSceneManager", "OnExercisePlayButton" },
		new[] { "SinglePlayMenuScene", "HomerunButton", "SinglePlayMenuSceneManager", "OnHomerunButton" },
		new[] { "SinglePlayMenuScene", "LeagueButton", "SinglePlayMenuSceneManager", "OnLeagueButton" },
		new[] { "SinglePlayMenuScene", "NetworkButton", "SinglePlayMenuSceneManager", "OnNetworkButton" },
		new[] { "SinglePlayMenuScene", "TeamDeckButton", "SinglePlayMenuSceneManager", "OnTeamDeckButton" },
	};

	// The script each row was last wired to; a new instance (the level loaded again) is wired again.
	static Dictionary<string, MonoBehaviour> s_Wired = new Dictionary<string, MonoBehaviour>();
	static bool s_bBusy;

	/// <summary>
	/// Called when a UI kit component wakes: once the current level's manager is there, its buttons
	/// are made (as the level would have held them) and wired to it.
	/// </summary>
	internal static void OnControlAwake()
	{
		if (s_bBusy)
			return;
		string level = Application.loadedLevelName;
		s_bBusy = true;
		try
		{
			foreach (string[] row in s_Rows)
			{
				if (row[0] != level)
					continue;
				Type type = Type.GetType(row[2]);
				MonoBehaviour script = type == null ? null : UnityEngine.Object.FindObjectOfType(type) as MonoBehaviour;
				if (script == null)
					continue;
				string key = level + "/" + row[1];
				MonoBehaviour wired;
				if (s_Wired.TryGetValue(key, out wired) && wired == script)
					continue;
				s_Wired[key] = script;
				UIButton button = GameObject.Find(row[1]).GetComponent<UIButton>();
				if (button != null && button.scriptWithMethodToInvoke == null)
				{
					button.scriptWithMethodToInvoke = script;
					button.methodToInvoke = row[3];
				}
			}
		}
		finally
		{
			s_bBusy = false;
		}
	}
}
