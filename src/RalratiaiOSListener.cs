/*
 * A persistent Unity object that receives callbacks from the native side as string messages and
 * turns them into game actions: a purchase success goes to the global UI manager, a purchase error
 * closes the loading UI, and a quit request ends the app. Most of the logic runs when the
 * RalratiaLive login view closes. It compares the login state saved when the view opened with the
 * current one, then disconnects and shows a popup, requests login, refreshes the account, or
 * clears stored player data before login, depending on the active game manager.
 */
using System;
using System.Collections;
using System.Diagnostics;
//
using UnityEngine;
using UnityEngine.SceneManagement;
//
using Hashtable = System.Collections.Hashtable;

public class RalratiaiOSListener : MonoBehaviour {
	
	/// <summary>
	/// Holds the login state captured in OnRalratiaLiveOpen, so OnRalratiaLiveClose can tell a new
	/// login (false then, 1 now) from an unchanged state.
	/// </summary>
	[HideInInspector]
	bool isLiveLogined;
	// Use this for initialization
	void Start () {
		// Survives scene loads, so native callbacks still reach this object after the scene
		// changes.
		UnityEngine.Object.DontDestroyOnLoad (this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnPurchasesComplete(string strItemID)
	{
		GlobalUIManager.Instance.onIphoneBillingSuccess (strItemID);

	}
	

	public void OnPurchasesError(string strError)
	{
		GameUI.ActiveLoadingUI(false, string.Empty);

		// int.Parse throws a FormatException when strError is not a whole number, and that
		// exception would escape this callback.
		int nCode = int.Parse(strError);
		
		switch( nCode )
		{
		case 0: break;
		case 1: break;
		case 2: break;
		case 3: break;
		case 4: break;
		}
	}

	public void GoExitRalratia(string strError)
    {
		Application.Quit();
	}

	void OnApllicationQuit ()
	{
		Debug.Log ("[Unity] OnApllicationQuit");
	}

	public void FullBanner1_Close(string CloseID)
	{
		Debug.Log ("RalratiaOSListener:FullBanner1_Close");
	}

	// RalratiaLive login delegate
	public void OnRalratiaLiveOpen()
	{
		isLiveLogined = UnityToApp.isRalratiaLiveLogined() == 1 ? true : false;
	}

	public void OnRalratiaLiveClose()
	{


		// Logged out with no stored certification data, so the player cannot continue: the single
		// menu disconnects and shows a popup, and the logo scene asks for login. The method
		// returns here whatever the manager type.
		if( UnityToApp.isRalratiaLiveLogined() == 0 && GlobalData.GetLevelManager().m_GameDataStorage.ReadCeritificationData() == false )
		{
			MonoBehaviourExtend mbeMain = GlobalData.GetGameManager();
			
			if ( mbeMain.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_SINGLE_MENU )
			{
				SinglePlayMenuSceneManager SinglePlayMenuSceneManager = mbeMain as SinglePlayMenuSceneManager;
				
				if( SinglePlayMenuSceneManager )
				{
					SinglePlayMenuSceneManager.NETMANAGER.Disconnect();
					
					BCommonStringTBL pTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
					
					// The popup calls OnClickGoLogo on the menu manager by name, so renaming that
					// method breaks the button.
					GameUI.ActiveOKPopup(true, pTbl.GetString(220754), SinglePlayMenuSceneManager, "OnClickGoLogo", 40);
				}			
			}
			else if( mbeMain.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_LOGO_MANAGER )
			{
				RalratiaBinding.RequestLogin();
			}
			
			return;
		}
		else if ( isLiveLogined == false && UnityToApp.isRalratiaLiveLogined() == 0 && UnityToApp.getRalratiaLiveID().Length > 3 )
		{
			return;
		}
		
		if ( isLiveLogined == false && UnityToApp.isRalratiaLiveLogined() == 1 )
		{
			MonoBehaviourExtend mbeMain = GlobalData.GetGameManager();
			
			if( mbeMain != null )
			{
				if ( mbeMain.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_SINGLE_MENU )
				{
					SinglePlayMenuSceneManager SinglePlayMenuSceneManager = mbeMain as SinglePlayMenuSceneManager;
					
					if( SinglePlayMenuSceneManager )
					{
						SinglePlayMenuSceneManager._REQ_RALRATIAACCOUNT_UPDATE();
					}
				}
				else if ( mbeMain.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_LOGO_MANAGER )
				{
					LogoSceneManager LogoSceneManager = mbeMain as LogoSceneManager;
					
					if( LogoSceneManager )
					{
						// A native ID that differs from the saved one means the account changed,
						// so the previous account's league, team, card, mission and item data are
						// wiped before login.
						if(UnityToApp.getRalratiaLiveID() != GlobalData.GetLevelManager().m_GameDataStorage.m_RalratiaID)
						{
							GlobalData.GetLevelManager().m_GameDataStorage.InitLeagueData();
							GlobalData.GetLevelManager().m_GameDataStorage.DeleteLeagueData();
							GlobalData.GetLevelManager().m_GameDataStorage.DeleteOnGameData();
							
							GlobalData.GetLevelManager().m_GameDataStorage.DeleteMyTeamData();
							GlobalData.GetLevelManager().m_GameDataStorage.DeleteTeamPlayerData();
							GlobalData.GetLevelManager().m_GameDataStorage.DeleteMyteamCardPlayerData();
							GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.Clear();
							
							GlobalData.GetLevelManager().m_GameDataStorage.DeleteMyMissionRecordData();
							GlobalData.GetLevelManager().m_MissionManager.ResetMissionData();
							GlobalData.GetLevelManager().m_MissionManager.ResetMissionRecordData();

							// delete my items when account change
							GlobalData.GetLevelManager().m_MyItemManager.Clear();
							
							string strLogFileContent = string.Format("DeleteLeagueData LogoSceneManager.RalratiaLiveOnEvent(LIVE_PHONEBOOK_PROCESS_END) UnityToApp.getRalratiaLiveID() : {0}, LEVEL_MANAGER.m_GameDataStorage.m_RalratiaID : {1}", UnityToApp.getRalratiaLiveID(), GlobalData.GetLevelManager().m_GameDataStorage.m_RalratiaID);
							GlobalData.GetLevelManager().LogFile(strLogFileContent);
						}

						// Login runs 1.5 seconds later through Invoke by method name, so a rename
						// of _REQ_LOGIN fails silently.
						LogoSceneManager.Invoke("_REQ_LOGIN", 1.5f);
					}
				}
			}
			
			return;
		}
	}







}
