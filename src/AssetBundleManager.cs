/*
 * Keeps a process-wide registry of loaded asset bundles keyed by bundle file name, plus a second
 * registry for bundles opened straight from files on disk. Nearly every public method first checks
 * the same condition: when not in patch-editor test and running in the editor or a full version,
 * loaders use Resources.Load and unload calls return at once. Bundles enter the main registry
 * through the download coroutines, are read by the Load methods and leave through the Unload
 * methods. The static www field is shared by the coroutines and read by GetCurDownloadProgress for
 * a loading bar.
 */
using System;
using System.IO;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public static class AssetBundleManager
{
	/// <summary>
	/// Assigned by whichever coroutine starts a download and nulled when it ends, so progress
	/// reflects only the most recent request.
	/// </summary>
	private static WWW www;
	/// <summary>
	/// Starts true only in the Resources.Load mode chosen by the static constructor; otherwise it
	/// stays false until SetDone is called.
	/// </summary>
	private static bool sbDone;

	/// <summary>
	/// Raised by AssetBundle_Caching when a download returns an error, just before it throws;
	/// nothing in this class clears it.
	/// </summary>
	public static bool networkDownFail;

	private static System.Collections.Generic.Dictionary<string, AssetBundle> dictAssetBundle = null;		//! 캐쉬에 사용 할 수 있도록 Asset번들을 보관 할 Container
	private static System.Collections.Generic.Dictionary<string, AssetBundle> dictUncopressedAssetBundle = null;		//! 캐쉬가 되지 않는 LZMA Asset 번들을 보관 할 Container

	static AssetBundleManager()
	{
		if (false == GlobalData.GetAssetPatchManager().isPatchEditorTest())
		{
			if (true == Application.isEditor || true == GlobalData.GetAssetPatchManager().isFullVersion())
			{
				sbDone = true;
			}
		}

		//-------------------------------------
		dictAssetBundle = new System.Collections.Generic.Dictionary<string, AssetBundle>();
		dictUncopressedAssetBundle = new System.Collections.Generic.Dictionary<string, AssetBundle>();
	}

	public static void UnloadAll()
	{
		// Unload(true) also destroys objects already loaded from each bundle, so references to
		// them become missing.
		foreach (AssetBundle abBundleData in dictAssetBundle.Values)
		{
			if (abBundleData != null)
				abBundleData.Unload(true);
		}
		dictAssetBundle.Clear();

		//--------------------------------------------------------
		UnLoadUncompressedAssetBundleData(true);

		Debug.LogWarning("Unload Asset Bundle Complete");
	}

	public static int LoadedCount()
	{
		return dictAssetBundle.Count;
	}

	public static void LoadAssetBundleAll(string key)
	{
		key = GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(key);

		AssetBundle abData = null;
		// The dictionary holds only file names, so the resolved URL is reduced to its file name; a
		// key with no loaded bundle is ignored.
		if (dictAssetBundle.TryGetValue(Path.GetFileName(key), out abData))
		{
			abData.LoadAll();
		}
	}

	public static UnityEngine.Object LoadAssetBundleData(string key, string DataName)
	{
		//! 현재 에셋번들을 사용하는 플랫폼이 Editor나 FullVersion이면 기존의 Resourcef Load로 사용하도록 했습니다.
		if (false == GlobalData.GetAssetPatchManager().isPatchEditorTest() &&
		    (true == Application.isEditor || true == GlobalData.GetAssetPatchManager().isFullVersion()))
		{
			return Resources.Load(DataName);
		}

		key = GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(key);
		AssetBundle abData = null;
		
		//! TryGetValue operator[]과의 차이는 키 값이 딕셔너리에 존재하지 않을 때 TryGetValue는 예외를 발생시키지 않는 다는 점입니다.
		//! 			  Get operator[]는 해당 키 값이 딕셔너리에 존재하지 않을 때 예외를 발생시킵니다.
		if (dictAssetBundle.TryGetValue(Path.GetFileName(key), out abData))
		{
			// Inside a bundle only the file-name part of DataName is used, while the fallback
			// below keeps the full path: 'UI/Icon' loads 'Icon' from the bundle but 'UI/Icon' from
			// Resources.
			string strName = Path.GetFileName(DataName);

			UnityEngine.Object p = abData.Load(strName);
			return p;
		}

		Debug.LogWarning("Local Data Load : " + key);
		return Resources.Load(DataName);
	}

	public static UnityEngine.Object LoadAssetBundleData_MainAsset(string key, string FileName)
	{
		if (false == GlobalData.GetAssetPatchManager().isPatchEditorTest() &&
		    (true == Application.isEditor || true == GlobalData.GetAssetPatchManager().isFullVersion()))
		{
			return Resources.Load(FileName);
		}

		key = GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(key);
		AssetBundle abData = null;
		if (dictAssetBundle.TryGetValue(Path.GetFileName(key), out abData))
		{
			return abData.mainAsset;
		}

		// Unlike LoadAssetBundleData, a missing bundle yields null here instead of falling back to
		// Resources.
		return null;
	}


	/// <summary>
	/// bUnloadAll goes straight to Unload: true also destroys objects already taken from these
	/// bundles, false frees only the bundle data.
	/// </summary>
	public static void UnLoadUncompressedAssetBundleData(bool bUnloadAll = false)
	{
		//! 에셋 번들을 사용해서 실행하는 플랫폼이면 아래와 같은 방법으로 실행을 합니다.
		//! 에셋번들을 사용하는 플랫폼이 아니면, 메모리에 LZMA에셋번들을 보관하지 않기에 아래과 같은 방법으로 실행 할 필요가 없습니다.
		if (false == GlobalData.GetAssetPatchManager().isPatchEditorTest() &&
		    (true == Application.isEditor || true == GlobalData.GetAssetPatchManager().isFullVersion()))
		{
			return;
		}

		//! 현재 LZMA데이터들에 대해 Unload를 하는 함수 입니다.
		foreach (AssetBundle abData in dictUncopressedAssetBundle.Values)
		{
			if (abData != null)
				abData.Unload(bUnloadAll);
		}
		dictUncopressedAssetBundle.Clear();
	}

	public static UnityEngine.Object LoadUncompressedAssetBundleData(string Url, string FileName)
	{
		//! 에셋 번들을 사용하지 않는 플랫폼에면 기존의 Resource.load를 사용하도록 했습니다.
		if (false == GlobalData.GetAssetPatchManager().isPatchEditorTest()
		    && (true == Application.isEditor || true == GlobalData.GetAssetPatchManager().isFullVersion()))
		{
			return Resources.Load(FileName);
		}

		// Example: FileName 'Tables/Player.unity3d' becomes 'Player', and Url 'AssetBundle_TBL'
		// becomes 'AssetBundle_TBL_Player' before resolving, so each table has its own file.
		FileName = Path.GetFileName(FileName).Replace(".unity3d",string.Empty);
		if (Url == "AssetBundle_TBL")
			Url = Url + "_" + FileName;

		Url = GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(Url);

		AssetBundle Data = null;
		if (!dictUncopressedAssetBundle.TryGetValue(Path.GetFileName(Url), out Data))
		{
			Data = AssetBundle.CreateFromFile(Url.Replace("file:///", string.Empty));
			// A failed open is not cached, so the next call tries the file again.
			if (Data != null)
				dictUncopressedAssetBundle.Add(Path.GetFileName(Url), Data);
			else
				Debug.LogError("Data miss");
		}
		if (Data == null)
			return null;
		return Data.mainAsset;
	}

	public static void UnLoadInGameLoadingBundle()
	{
		if (false == GlobalData.GetAssetPatchManager().isPatchEditorTest() &&
		    (true == Application.isEditor || true == GlobalData.GetAssetPatchManager().isFullVersion()))
		{
			return;
		}
		
		// Releases a fixed set of bundles; names with no registered bundle are skipped by
		// UnloadBundle.
		UnloadBundle("AssetBundle_Judgment");
		UnloadBundle("AssetBundle_Texture_DUGOUT");
		UnloadBundle("AssetBundle_Texture_FLAG");
		UnloadBundle("AssetBundle_Texture_GALLERY");
		UnloadBundle("AssetBundle_Texture_Stadium");

	}

	public static void UnLoadInGameUsingBundle()
	{
		if (false == GlobalData.GetAssetPatchManager().isPatchEditorTest() &&
		    (true == Application.isEditor || true == GlobalData.GetAssetPatchManager().isFullVersion()))
		{
			return;
		}

		// Matching keys are removed after the loop because removing from a Dictionary while
		// enumerating its Keys throws InvalidOperationException.
		List<string> resultlist = new List<string>();
		AssetBundle data;
		foreach (string key in dictAssetBundle.Keys)
		{
			// Any key containing one of these substrings is kept; every other bundle is unloaded
			// together with its loaded objects.
			if (dictAssetBundle.TryGetValue(key, out data) &&
				!key.Contains("Texture_StadiumImg") &&
				!key.Contains("Texture_UniformPhoto") &&
				!key.Contains("Texture_PlayerPhoto") &&
				!key.Contains("TBL") &&
                !key.Contains("Texture_Icon"))
			{
				if (data != null)
					data.Unload(true);

				resultlist.Add(key);
			}
		}
		foreach (string str in resultlist)
			dictAssetBundle.Remove(str);

		UnLoadUncompressedAssetBundleData(true);
		
		// Also clears the player cache manager, so this call resets more than bundle state.
		GlobalData.GetPlayerCacheManager().ClearAll();
	}

	public static void UnloadBundle(string url)
	{
		if (false == GlobalData.GetAssetPatchManager().isPatchEditorTest() &&
		    (true == Application.isEditor || true == GlobalData.GetAssetPatchManager().isFullVersion()))
		{
			return;
		}

		url = GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(url);
		AssetBundle abData = null;

		string strFileName = Path.GetFileName(url);
		if (dictAssetBundle.TryGetValue(strFileName, out abData))
		{
			if (abData != null)
				abData.Unload(false);

			dictAssetBundle.Remove(strFileName);
		}
	}

	public static IEnumerator LoadBundleCoroutine(string url)
	{
		// An empty URL, or a bundle already registered under the same file name, ends the
		// coroutine without downloading.
		if (url != string.Empty)
		{
			string FileName = Path.GetFileName(url);
			if (!dictAssetBundle.ContainsKey(FileName))
			{
				www = new WWW(url);
				yield return www;
				// On an error or a response without a bundle nothing is stored, so the key simply
				// stays absent.
				if (www.error == null && www.assetBundle != null)
					dictAssetBundle.Add(FileName, www.assetBundle);

				www.Dispose();
				www = null;
			}
		}
	}

	/// <summary>
	/// First half of a two-step load: it downloads and decrypts into the shared curFileName and
	/// curDecryptedData fields, which LoadEnscryptBundleCoroutine2 must consume before another call
	/// overwrites them.
	/// </summary>
	public static IEnumerator LoadEnscryptBundleCoroutine(string url)
	{
		if (url != string.Empty)
		{
			curFileName = Path.GetFileName(url);
			// Cleared up front so a skipped or failed download leaves nothing for the second step
			// to register.
			curDecryptedData = null;
			if (!dictAssetBundle.ContainsKey(curFileName))
			{
				www = new WWW(url);
				yield return www;
				byte[] encryptedData = www.bytes;
				if (www.error == null)
					curDecryptedData = EncryptSteam.Decrypt2byte(encryptedData);
				www.Dispose();
				www = null;
			}
		}
	}

	private static string curFileName;
	private static byte[] curDecryptedData;
	public static IEnumerator LoadEnscryptBundleCoroutine2()
	{
		// Does nothing if the first step produced no data or the bundle was registered meanwhile.
		if (curDecryptedData == null || dictAssetBundle.ContainsKey(curFileName))
			yield break;
		AssetBundleCreateRequest req = AssetBundle.CreateFromMemory(curDecryptedData);
		yield return req;
		if (req.assetBundle != null)
			dictAssetBundle.Add(curFileName, req.assetBundle);

	}

	//! 다운로드 횟수
	static uint DownCount = 0;

	public static IEnumerator AssetBundle_Caching(string url, int version, string keyName, bool bSave)
	{
		www = new WWW(url);

		yield return www;

		// The exception ends the coroutine before DownCount is incremented, so failures are not
		// counted.
		if (www.error != null)
		{
			networkDownFail = true;
			throw new Exception("WWW download:" + www.error);
		}

		string FileName = string.Empty;
		// Example: keyName 'Stage' with version 3 gives 'Stage_3.unity3d'; a key containing 'TBL'
		// also gets g_VersionName between key and version.
		if (keyName.Contains("TBL"))
			FileName = keyName + "_" + GlobalData.g_VersionName + "_" + version.ToString() + ".unity3d";
		else
			FileName = keyName + "_" + version.ToString() + ".unity3d";

		if (bSave)
		{
			SaveAssetBundle(www.bytes, FileName);
		}

		// Counted for every successful download, whether saved or not.
		DownCount++;
		www.Dispose();
		www = null;
	}

	static void SaveAssetBundle(byte[] byteData, string fileName)
	{
		//! 에셋 번들을 사용하지 않는 플랫폼일 때 실행인 되지 않도록 했습니다.
		if (false == GlobalData.GetAssetPatchManager().isPatchEditorTest()
		    && (true == Application.isEditor || true == GlobalData.GetAssetPatchManager().isFullVersion()))
		{
			return;
		}

		// TBL files are copied into a MemoryStream and passed with the target path to
		// EncryptSteam.EncryptMemStream; other bundles are written as received.
		if (fileName.Contains("TBL"))
		{
			MemoryStream memstream = new MemoryStream();
			BinaryWriter dataMemwriter = new BinaryWriter(memstream);
			string savePath = Application.persistentDataPath;
		
			dataMemwriter.Seek(0, SeekOrigin.Begin);
			dataMemwriter.Write(byteData, 0, byteData.Length);

			dataMemwriter.Flush();
			memstream.Flush();

			EncryptSteam.EncryptMemStream(memstream, savePath + "/" + fileName, false);
			dataMemwriter.Close();
			memstream.Close();
		}
		else
		{
			string savePath = Application.persistentDataPath;
			// FileMode.Create replaces any existing file of the same name.
			FileStream fstream = new FileStream(savePath + "/" + fileName, FileMode.Create);

			fstream.Seek(0, SeekOrigin.Begin);
			fstream.Write(byteData, 0, byteData.Length);
			fstream.Flush();

			fstream.Close();
		}
		
	}

	// with Loading bar
	public static uint GetLoadedAssetCount()
	{
		return DownCount;
	}

	public static float GetCurDownloadProgress()
	{
		// Returns 0 between downloads because each coroutine nulls www when done.
		if (www != null)
			return www.progress;

		return 0.0f;
	}

	public static bool IsDone()
	{
		return sbDone;
	}

	public static void SetDone(bool bDone)
	{
		sbDone = bDone;
	}
}
