// Stands in for the native bridge to the phone app (UnityToApp): ads, platform sign-in state,
// device ids, language, store (vendor) and version. Ads show nothing; no account is signed in,
// so the scripts take their guest path. The device keeps its id and push setting with the app's
// data (persistentDataPath): a new data folder is a new device.
using System;
using System.IO;
using UnityEngine;

public static class UnityToApp
{
	// The store the build is for, as E_VENDER. KT has no branch of its own in the scripts, so the
	// plain default paths run (no Google billing, no App Store items, no store page).
	public static int Vendor = 2;
	public static string UDID = "000000000000001";
	public static string PhoneNumber = "";
	public static string Language = "en_US";
	public static string VersionName = "1.0.0";

	static GameObject s_Listener;

	// A value the device keeps in the data folder, made by make the first time it is asked for.
	static string DeviceValue(string name, Func<string> make)
	{
		string path = Path.Combine(Application.persistentDataPath, name);
		if (!File.Exists(path))
			File.WriteAllText(path, make());
		return File.ReadAllText(path);
	}

	/// <summary>
	/// The object that hears the app's events (Unity's SendMessage by method name).
	/// </summary>
	public static void setUnityListerner(GameObject listener)
	{
		s_Listener = listener;
	}

	// No account is ever signed in.
	public static int isRalratiaLiveLogined()
	{
		return 0;
	}

	public static string getRalratiaLiveID()
	{
		return "";
	}

	/// <summary>
	/// The sign-in finishes at once with no account: the listener hears "LIVE_PHONEBOOK_PROCESS_END"
	/// on RalratiaLiveOnEvent, as the app reports a finished sign-in, signed in or not.
	/// </summary>
	public static void requestFenteMexiveLogin()
	{
		if (s_Listener != null)
			s_Listener.SendMessage("RalratiaLiveOnEvent", "LIVE_PHONEBOOK_PROCESS_END", SendMessageOptions.DontRequireReceiver);
	}

	public static string getUUID()
	{
		return DeviceValue("DeviceUUID.txt", () => Guid.NewGuid().ToString());
	}

	public static string getUDID()
	{
		return UDID;
	}

	public static string getPhoneNumber()
	{
		return PhoneNumber;
	}

	public static int getVersion()
	{
		return Vendor;
	}

	public static int getSDKVersion()
	{
		return 0;
	}

	public static int getPlatform()
	{
		return 0;
	}

	public static string getVersionName()
	{
		return VersionName;
	}

	public static string getLanguage()
	{
		return Language;
	}

	// The folder the save database goes under: the app's data folder.
	public static string getSDCardPath()
	{
		return Application.persistentDataPath;
	}

	// Ads show nothing.
	internal static void setBanner(bool show, E_BANNER_TYPE type)
	{
	}

	public static bool getOfferwallEnabled()
	{
		return false;
	}

	// Push starts accepted on a new device.
	public static bool isUserAcceptC2dm()
	{
		return DeviceValue("DevicePush.txt", () => bool.TrueString) == bool.TrueString;
	}

	public static void setUserAcceptC2dm(bool accept)
	{
		File.WriteAllText(Path.Combine(Application.persistentDataPath, "DevicePush.txt"), accept.ToString());
	}

	public static void GameExit()
	{
	}
}
