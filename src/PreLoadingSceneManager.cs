/*
 * Sets up the pre-loading scene the first time Update runs, then fades a touch prompt in and out
 * each frame. Setup registers this object as the game manager, works out team ratings, sets up
 * banners, the version label and a privacy button shown only for one language setting, and warns
 * when the memory estimate is low. A full-screen banner is asked for 1.5 seconds after setup
 * through a flag that Update reads. GameStart closes the banners and, once a short delay after
 * setup has passed, opens team creation or the single-play menu, based on whether the player's
 * team UID is zero.
 */
using UnityEngine;

public class PreLoadingSceneManager :MonoBehaviourExtend
{

	bool m_bInit = false;
	float m_fDelay;
    bool m_bFullBanner = false;

	GameObject TouchTheScreen;
	
	GameObject m_VersionText;

	void Start ()
	{
	    
    }


		
	/// <summary>
	/// Maps a device model identifier to a display name through exact string matches, and returns
	/// an empty string for any identifier that is not listed.
	/// </summary>
	string GetIOSDeviceModel()
	{
		if( SystemInfo.deviceModel == "iPhone1,1" )		return "iPhone 1G";
		if( SystemInfo.deviceModel == "iPhone1,2" )		return "iPhone 3G";
		if( SystemInfo.deviceModel == "iPhone2,1" )		return "iPhone 3GS";
		if( SystemInfo.deviceModel == "iPhone3,1" )		return "iPhone 4";
		if( SystemInfo.deviceModel == "iPhone3,3" )		return "iPhone 4";
		if( SystemInfo.deviceModel == "iPhone4,1" )		return "iPhone 4S";
		if( SystemInfo.deviceModel == "iPhone5,1" )		return "iPhone 5";
		if( SystemInfo.deviceModel == "iPhone5,2" )		return "iPhone 5";
		if( SystemInfo.deviceModel == "iPod1,1" )		return "iPod Touch 1G";
		if( SystemInfo.deviceModel == "iPod2,1" )		return "iPod Touch 2G";
		if( SystemInfo.deviceModel == "iPod3,1" )		return "iPod Touch 3G";
		if( SystemInfo.deviceModel == "iPod4,1" )		return "iPod Touch 4G";
		if( SystemInfo.deviceModel == "iPod5,1" )		return "iPod Touch 5G";
		if( SystemInfo.deviceModel == "iPad1,1" )		return "iPad";
		if( SystemInfo.deviceModel == "iPad2,1" )		return "iPad 2";
		if( SystemInfo.deviceModel == "iPad2,2" )		return "iPad 2";
		if( SystemInfo.deviceModel == "iPad2,3" )		return "iPad 2";
		if( SystemInfo.deviceModel == "iPad2,4" )		return "iPad 2";
		if( SystemInfo.deviceModel == "iPad2,5" )		return "iPad Mini";
		if( SystemInfo.deviceModel == "iPad2,6" )		return "iPad Mini";
		if( SystemInfo.deviceModel == "iPad2,7" )		return "iPad Mini";
		if( SystemInfo.deviceModel == "iPad3,1" )		return "iPad 3";
		if( SystemInfo.deviceModel == "iPad3,2" )		return "iPad 3";
		if( SystemInfo.deviceModel == "iPad3,3" )		return "iPad 3";
		if( SystemInfo.deviceModel == "iPad3,4" )		return "iPad 4";
		if( SystemInfo.deviceModel == "iPad3,5" )		return "iPad 4";
		if( SystemInfo.deviceModel == "iPad3,6" )		return "iPad 4";
		
		return string.Empty;
	}

	 
	public override int GetClassType()
	{
		return (int)GAMEMANAGER_TYPE.eGMT_PRELOADING;
	}	

	
	void	Initialize()
	{
		// While the global pre-loading flag is already set, this returns without setting m_bInit,
		// so Update calls it again on every frame.
		if( m_bInit ) return;
		if( GlobalData.g_PreLoading ) return;
		
		try
		{
			GlobalData.SetGameManager(this);		
			
			Screen.sleepTimeout = SleepTimeout.NeverSleep;		
			GlobalData.g_PreLoading = true;
			
			UIAdjustTool UIAT = new UIAdjustTool();
			
			UIAT.LoadUIInfo();
			
			TouchTheScreen = GameObject.Find("Touch");
			
			GlobalData.GetLevelManager().m_GameDataStorage.CalcMyTeamRate();
			GlobalData.GetLevelManager().m_GameDataStorage.CalcExerciseTeamRate();
			GlobalData.GetLevelManager().SetLogoSceneManager(null);
			GlobalData.g_bTestMode = false;
			
			if( GlobalUIManager.Instance != null )
			{
				GlobalUIManager.m_fOrigTutoBtnZPos = GameObject.Find("Shortcut_TutorialButton").transform.localPosition.z;
				GlobalUIManager.Instance.SetDefaultState();
			}
			
			// Any exception thrown before this line leaves m_bInit false, so setup is tried again
			// next frame; an exception after it is only logged. m_fDelay marks when setup finished
			// and is used by both the fade and the tap delay.
			m_bInit = true;
			m_fDelay = Time.time;
			
            UnityToApp.setBanner(true, E_BANNER_TYPE.BANNER_TYPE_SMALL);
            Invoke("FullBanner", 1.5f);

			GlobalData.GetLevelManager().SetCurrentScene( GameScene.PreLoadingScene );
			
			GameObject PrivacyBtnObj = GameObject.Find("Privacybtn");
			PrivacyBtnObj.SetActive(false);

			//Version
	        m_VersionText = GameObject.Find("GameVersion");
	        string VersionStr = string.Format("v{0}", UnityToApp.getVersionName());
	        m_VersionText.GetComponent<SpriteText>().Text = VersionStr;
	        m_VersionText.SetActive(true);
			
			if( UnityToApp.getLanguage() == "en_US" )
			{
				PrivacyBtnObj.SetActive(true);
			}			

			if( !Application.isEditor )
			{
				// Subtracts private memory from virtual memory and converts to MiB: 300 MiB
				// virtual minus 150 MiB private gives 150, which is under 200 and shows the popup.
				double vm	=	System.Diagnostics.Process.GetCurrentProcess().VirtualMemorySize64 - System.Diagnostics.Process.GetCurrentProcess().PrivateMemorySize64;
				vm =	vm / 1048576;

				if( vm < 200 )
				{
					GameUI.ActiveOKPopup( true, 220494, null, string.Empty, 40);
				}		
			}
			
			GlobalData.GetAssetPatchManager().ClearFileList();
		}
		catch(System.Exception e)
		{
			GlobalData.GetLevelManager().LogFile(e.ToString());
		}
	}

	
	void Update()
	{
		if( m_bInit == false )
		{
			Initialize();
		}
        // The full banner is requested here, on the next frame after the Invoke callback has set
        // the flag, and the flag is cleared so the request is sent only once.
        if (m_bFullBanner)
        {
            UnityToApp.setBanner(true, E_BANNER_TYPE.BANNER_TYPE_FULL);
            m_bFullBanner = false;
        }
	
		// Alpha is 0.5 - cos(2t), with t counted from setup. It is -0.5 at t = 0 and reaches 1.5
		// at about 1.57 seconds, so the prompt pulses over a period of about 3.14 seconds.
		TouchTheScreen.GetComponent<UIButton>().SetColor( new Color( 1.0f, 1.0f, 1.0f, -1.0f * ( Mathf.Cos( 2.0f * ( Time.time - m_fDelay) ) - 0.5f)));
	}

    void FullBanner()
    {
        m_bFullBanner = true;
    }

	void GameStart()
	{
        // banner close
        UnityToApp.setBanner(false, E_BANNER_TYPE.BANNER_TYPE_SMALL);
        UnityToApp.setBanner(false, E_BANNER_TYPE.BANNER_TYPE_FULL);

		// 일정 시간은 두번 눌리지 않게 한다.
		if( Time.time > m_fDelay + 1.0f )
		{
			// A team UID of zero sends the player to team creation; any other UID opens the
			// single-play menu.
			if( GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == 0 )
			{
				
				GameObject.Find("Eff_MainSelect").GetComponent<AudioSource>().Play();
				GlobalData.GetLevelManager().PushScene( GameScene.TeamCreateScene , false);	
			}
			else
			{
				GameObject.Find("Eff_MainSelect").GetComponent<AudioSource>().Play();
				GlobalData.GetLevelManager().PushScene( GameScene.SinglePlayMenuScene, true );	
			}	
		}
	}

	void OnPrivacyBtn()
	{
		Application.OpenURL("http://www.publisher.example/news.php?m=policy");
	}	
	
	// Scene 의 on draw 는 무조건 한번으로만. 제한
	void OnGUI()
	{
		Utility.OnGUI();
	}
	
	/// <summary>
	/// The joystick, report, motion-complete and UI-event callbacks do nothing in this scene.
	/// </summary>
	public override void RJoystickOnPress( RJoyStick stick )
	{
	}
	
	public override void RJoyStickOnRelease( RJoyStick stick )
	{
	}
	
	public override void RJoyStickOnChange( RJoyStick stick )
	{
	}
	
	public override void OnReport( OBJECT_REPORT_TYPE reportType, GameObject go )
	{
	}
	
	public override void OnMotionComplete( GameObject go, PLAYER_MOTION_TYPE motion)
	{
	}
	

	public override void OnMotionComplete( GameObject go, PLAYER_MOTION2 motion)
	{
	}

	public override void OnUIEvent( GameObject go, POINTER_INFO pInfo )
	{
	}	
}
