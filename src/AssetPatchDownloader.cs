/*
 * Downloads and loads asset bundles in stages, driven by a sequence value that OnGUI checks on
 * each call and that each coroutine moves forward when its stage ends. First, the remote patch
 * list is compared with the file names already in the persistent data folder, which DownloadStart
 * records. Bundles missing there are then fetched one at a time, and a fixed set of bundles is
 * loaded from local file URLs. Last, the server config text is handed to the network manager. Any
 * network failure shows a popup and parks the sequence in a fail state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System;

public class AssetPatchDownloader : MonoBehaviour
{
	private bool bIsFullVersion = false;

	private bool bIsPatchEditorTest = false;

	private bool bIsSkipIPDown = false;

	/// <summary>
	/// Static, so it is shared by every instance. It keeps a single DownloadPatchList running and,
	/// in LoadDefaultData, a single bundle load in flight at a time, even though OnGUI starts new
	/// coroutines on every call.
	/// </summary>
	private static bool bLoadStart = false;
	
	private PatchSequence m_DownLoadSeq = PatchSequence.PatchSequence_None;

	/// <summary>
	/// Index into m_PatchNeedDataLists of the entry being fetched. It starts at -1 so that the
	/// first DownloadPatch step moves it to 0.
	/// </summary>
	private int m_CurDownCount = -1;

	private string m_URL = "https://patch.example/PatchData_Ver128/";

	private string m_TBLURL = "https://patch.example/TblData_Ver128/";

	/// <summary>
	/// Only the entries whose versioned file is not already on disk.
	/// </summary>
	private List<PatchDataList> m_PatchNeedDataLists = new List<PatchDataList>();

	/// <summary>
	/// Every entry in the patch list, needed or not, which GetAssetBundleFileURL uses to resolve
	/// local paths.
	/// </summary>
	private List< PatchDataList > m_TotalDataLists = new List< PatchDataList >();

	private List<string> m_FileEntry = new List<string>();

	void Awake()
	{
		// Keeps the downloader alive across scene loads so that the sequence can finish.
		DontDestroyOnLoad( this );
	}

	public bool isFullVersion()
	{
		return bIsFullVersion;
	}

	public bool isSkipIPDown()
	{
		return bIsSkipIPDown;
	}
	
	public bool isPatchEditorTest()
	{
		return bIsPatchEditorTest;
	}

	/// <summary>
	/// Leaves m_TotalDataLists intact, so local URLs still resolve after the file lists are
	/// cleared.
	/// </summary>
	public void ClearFileList()
	{
		m_PatchNeedDataLists.Clear();
		m_FileEntry.Clear();
	}

	/// <summary>
	/// Builds the file name the same way DownloadPatchList does: TBL bundles also carry
	/// g_VersionName, so version 5 gives AssetBundle_TBL_&lt;VersionName&gt;_5.unity3d. It returns
	/// an empty string when no entry matches, and the last matching entry wins.
	/// </summary>
	public string GetAssetBundleFileURL( string key )
	{
		string path = string.Empty;
		for( int i = 0; i < m_TotalDataLists.Count; ++i )
		{
			if( m_TotalDataLists[i].strName == key )
			{
				if (key.Contains("TBL"))
					path = "file:///" + Application.persistentDataPath + "/" + key + "_" + GlobalData.g_VersionName + "_" + m_TotalDataLists[i].verNum.ToString() + ".unity3d";
				else
					path = "file:///" + Application.persistentDataPath + "/" + key + "_" +  m_TotalDataLists[i].verNum.ToString() + ".unity3d";
			}
		}
		return path;
	}
	
	void OnGUI()
	{
		// Each OnGUI call starts another coroutine for the current stage. DownloadPatch and
		// LoadDefaultData therefore do one short step per call and rely on shared counters and
		// bLoadStart rather than on running once.
		if( m_DownLoadSeq == PatchSequence.PatchSequence_None )
			return;

		switch( m_DownLoadSeq )
		{
		case PatchSequence.PatchSequence_PatchListDown : 
			if( !bLoadStart )
				StartCoroutine( DownloadPatchList() );
			bLoadStart = true;
			break;
		case PatchSequence.PatchSequence_ServerDataDown :
			StopCoroutine( "DownloadPatchList" );
			StartCoroutine( DownloadPatch() );
			break;
		case PatchSequence.PatchSequence_DefaultDataLoad :
			StopCoroutine( "DownloadPatch" );
			StartCoroutine( LoadDefaultData() );
			break;
		case PatchSequence.PatchSequence_ServerIPDown :
			if( bIsSkipIPDown )
				m_DownLoadSeq = PatchSequence.PatchSequence_Complete;
			else
			{
				StopCoroutine( "LoadDefaultData" );
				StartCoroutine( DownloadServerIP() );
			}
			break;
		}
	}

	public bool IsStart()
	{
		// True once DownloadStart has set a stage, since the sequence is compared by its enum
		// ordering.
		return m_DownLoadSeq > PatchSequence.PatchSequence_None;
	}

	public void DownloadStart()
	{
		m_DownLoadSeq = PatchSequence.PatchSequence_PatchListDown;

		// These recorded names are later matched against the expected versioned file names to
		// decide what needs downloading.
		string[] files = null;
		files = Directory.GetFiles( Path.Combine( "file://", Application.persistentDataPath ) );

		for( int i = 0; i < files.Length; ++i )
		{
			m_FileEntry.Add( Path.GetFileName( files[i] ) );
		}
	}

	IEnumerator DownloadServerIP()
	{
		WWW ServerIP = new WWW( m_TBLURL + "ServerData.txt" );
		yield return ServerIP;
		
		if( ServerIP.error != null ) 
		{
			m_DownLoadSeq = PatchSequence.PatchSequence_NetworkFail;
			GameUI.ActiveLoadingUI( false, string.Empty );
			GameUI.ActiveOKPopup( true, "현재 네트워크 연결이 원할하지 못합니다. 잠시 후 다시 시도해 주세요.", 
								GlobalData.GetLevelManager(), "OnBack", 40 );

			m_DownLoadSeq = PatchSequence.PatchSequence_NetworkFail;
		}
		else
		{
			// The config is applied only if a NetManager object exists in the scene, and that case
			// is treated the same as a network failure.
			GameObject net = GameObject.Find( "NetManager" );
			
			if( net )
			{
				s_NetManager NETMANAGER = (s_NetManager)net.GetComponent <s_NetManager>();
				NETMANAGER.m_NetworkManager.LoadConfig( ServerIP.text );
				m_DownLoadSeq = PatchSequence.PatchSequence_Complete;
			}
			else
			{
				m_DownLoadSeq = PatchSequence.PatchSequence_NetworkFail;
				GameUI.ActiveLoadingUI( false, string.Empty );
				GameUI.ActiveOKPopup( true, "현재 네트워크 연결이 원할하지 못합니다. 잠시 후 다시 시도해 주세요.",
									 GlobalData.GetLevelManager(), "OnBack", 40 );
			}
		}
	}

	IEnumerator DownloadPatchList()
	{
		WWW PatchListData = new WWW(m_TBLURL + "PatchData.txt");
		yield return PatchListData;

		if (PatchListData.error != null)
		{
			m_DownLoadSeq = PatchSequence.PatchSequence_NetworkFail;
			GameUI.ActiveLoadingUI(false, string.Empty);
			GameUI.ActiveOKPopup(true, "현재 네트워크 연결이 원할하지 못합니다. 잠시 후 다시 시도해 주세요.",
								GlobalData.GetLevelManager(), "OnBack", 40);
		}
		else if ( m_DownLoadSeq == PatchSequence.PatchSequence_PatchListDown && m_PatchNeedDataLists.Count == 0 )
		{
			// Comma-separated fields: index 0 is skipped, 1 is the major version, 2 is the entry
			// count, and then come triples of version, name and display name. For example,
			// ",3,2,5,AssetBundle_TBL,Tables,..." yields major version 3, two entries, and a first
			// entry of version 5 named AssetBundle_TBL.
			string[] lines = PatchListData.text.Split(","[0]);
			
			int dataCount = 1;
			uint majorVersion = uint.Parse(lines[dataCount++]);
			uint AssetCount = uint.Parse(lines[dataCount++]);

			TextAsset binAsset = Resources.Load("Version") as TextAsset;
			uint CurrentVersion = uint.Parse(binAsset.text.ToString());

			// The bundled Version text asset must match the server's major version. If it does
			// not, nothing is patched and the user is sent to the store.
			if (majorVersion != CurrentVersion)
			{
				m_DownLoadSeq = PatchSequence.PatchSequence_MajorVersionFail;
				GameUI.ActiveLoadingUI(false, string.Empty);
				GameUI.ActiveOKPopup(true, "새로운 업데이트가 있습니다. 마켓에서 다운받아주세요.", null, string.Empty, 40);
			}
			else
			{
				for (int i = 0; i < AssetCount; ++i)
				{
					PatchDataList Data = new PatchDataList();

					Data.verNum = uint.Parse(lines[dataCount++].Replace("\r\n", string.Empty));
					Data.strName = lines[dataCount++].Replace("\r\n", string.Empty);
					Data.strDpName = lines[dataCount++];

					// 패치한 파일인지 체크
					bool bExist = false;
					string FileName;

					if (Data.strName.Contains("TBL"))
						FileName = Data.strName + "_" + GlobalData.g_VersionName + "_" + Data.verNum.ToString() + ".unity3d";
					else
						FileName = Data.strName + "_" + Data.verNum.ToString() + ".unity3d";

					if (m_FileEntry.Contains(FileName))
					{
						bExist = true;
					}

					if (bExist == false)
					{
						// 패치리스트 추가.
						m_PatchNeedDataLists.Add(Data);

						// Deletes every local file whose name contains the bundle name, which
						// removes older versions before the new one is fetched.
						for (int j = 0; j < m_FileEntry.Count; ++j)
						{
							if( m_FileEntry[j].Contains(Data.strName) )
								File.Delete(Path.Combine(Application.persistentDataPath, m_FileEntry[j]));
						}
					}

					m_TotalDataLists.Add(Data);
				}

				m_DownLoadSeq = PatchSequence.PatchSequence_ServerDataDown;
				// Released so that LoadDefaultData can use the same flag later.
				bLoadStart	= false;

			}
		}
	}

	IEnumerator DownloadPatch()
	{
		if( m_DownLoadSeq > PatchSequence.PatchSequence_ServerDataDown )
				yield return null;
		if( AssetBundleManager.networkDownFail == true)
        {
			m_DownLoadSeq = PatchSequence.PatchSequence_NetworkFail;
			GameUI.ActiveLoadingUI( false, string.Empty );
			GameUI.ActiveOKPopup( true, "현재 네트워크 연결이 원할하지 못합니다. 잠시 후 다시 시도해 주세요.",
								GlobalData.GetLevelManager(), "OnBack", 40 );
			yield break;
		}

		// When the loaded count reaches the needed count, including zero needed, the sequence
		// moves on to loading the default bundles.
		if( m_PatchNeedDataLists.Count == AssetBundleManager.GetLoadedAssetCount() )
		{
			StopCoroutine( "DownloadPatch" );
			m_DownLoadSeq = PatchSequence.PatchSequence_DefaultDataLoad;
		}
        else
        {
			// A new download starts only after the previous one has raised the loaded count. For
			// example, with 0 loaded and index -1, item 0 is fetched; later calls wait until 1 is
			// loaded, and then index 1 is fetched.
			if( m_CurDownCount < AssetBundleManager.GetLoadedAssetCount() )
			{
				m_CurDownCount++;
				StopCoroutine( "AssetBundleManager.downloadAssetBundle" );
				
				// The table bundle is fetched from the table URL, and every other bundle from the
				// patch URL.
				if( m_PatchNeedDataLists[m_CurDownCount].strName == "AssetBundle_TBL" )
					StartCoroutine( AssetBundleManager.AssetBundle_Caching( m_TBLURL + m_PatchNeedDataLists[m_CurDownCount].strName + ".unity3d", (int)m_PatchNeedDataLists[m_CurDownCount].verNum,m_PatchNeedDataLists[m_CurDownCount].strName, true ) );
				else
					StartCoroutine( AssetBundleManager.AssetBundle_Caching( m_URL + m_PatchNeedDataLists[m_CurDownCount].strName + ".unity3d", (int)m_PatchNeedDataLists[m_CurDownCount].verNum,m_PatchNeedDataLists[m_CurDownCount].strName , true) );
			}
		}
	}

	IEnumerator LoadDefaultData()
	{
		if (m_DownLoadSeq > PatchSequence.PatchSequence_DefaultDataLoad)
			yield return null;

		// The number of bundles already loaded selects the next bundle, so repeated calls from
		// OnGUI step through Icon, PlayerPhoto, UniformPhoto, StadiumImg and then TBL in that
		// order.
		if (AssetBundleManager.LoadedCount() == 0 && !bLoadStart)
		{
			bLoadStart = true;
			yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_Texture_Icon")));
			bLoadStart = false;
		}

		if (AssetBundleManager.LoadedCount() == 1 && !bLoadStart)
        {
			bLoadStart = true;
			yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_Texture_PlayerPhoto")));
			bLoadStart = false;
		}

		if (AssetBundleManager.LoadedCount() == 2 && !bLoadStart)
		{
			bLoadStart = true;
			yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_Texture_UniformPhoto")));
			bLoadStart = false;
		}

		if (AssetBundleManager.LoadedCount() == 3 && !bLoadStart)
		{
			bLoadStart = true;
			yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_Texture_StadiumImg")));
			bLoadStart = false;
		}

		if (AssetBundleManager.LoadedCount() == 4 && !bLoadStart)
		{
			bLoadStart = true;
			// The TBL bundle goes through the encrypted loader followed by a second step before
			// the flag is released.
			yield return StartCoroutine(AssetBundleManager.LoadEnscryptBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_TBL")));
      		yield return StartCoroutine(AssetBundleManager.LoadEnscryptBundleCoroutine2());
			bLoadStart = false;
		}

		if (AssetBundleManager.LoadedCount() >= 5)
			m_DownLoadSeq = PatchSequence.PatchSequence_ServerIPDown;
    }

	public bool IsComplete()
	{
		return m_DownLoadSeq == PatchSequence.PatchSequence_Complete;
	}

	public bool IsMajorVersionFail()
	{
		return m_DownLoadSeq == PatchSequence.PatchSequence_MajorVersionFail;
	}

	public string GetFileNameString()
	{
		string filename = string.Empty;

		switch( m_DownLoadSeq )
		{
		case PatchSequence.PatchSequence_ServerDataDown :
			// The display name from the patch list plus the current item's percent, truncated, so
			// 0.427 shows as 42%.
			filename = m_PatchNeedDataLists[m_CurDownCount].strDpName + " 다운로드 중 ( " + ( int )( AssetBundleManager.GetCurDownloadProgress() * 100 ) + "% )";
			break;
		}

		return filename;
	}

	public float GetProgress()
	{
		float fProgress = 0;

		switch( m_DownLoadSeq )
		{
		case PatchSequence.PatchSequence_PatchListDown :
			fProgress = 0;
			break;
		case PatchSequence.PatchSequence_ServerDataDown :
			// The loaded share plus the current item's fraction. For example, with 4 needed, 1
			// loaded and the current item at 0.5, progress is 0.25 + 0.125 = 0.375.
			fProgress = (float)AssetBundleManager.GetLoadedAssetCount() / m_PatchNeedDataLists.Count;
			fProgress += AssetBundleManager.GetCurDownloadProgress() / m_PatchNeedDataLists.Count;
			break;
		}

		return fProgress;
	}

	public PatchSequence GetCurSeq()
	{
		return m_DownLoadSeq;
	}

	void Update()
	{
	}
}
