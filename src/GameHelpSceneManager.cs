/*
 * Runs a help screen with three content pages, selected by private button handlers, where the
 * third page plays a timed staff roll. Initialize runs once from Start: it finds the level manager
 * and both sound objects by name, registers the level manager globally and builds the UI. Pages 1
 * and 2 bring back the menu music and stop the staff roll. Page 3 stops the menu music, plays an
 * intro sound and records a start time, which Update then uses to move through the logo, music and
 * scrolling phases.
 */
using UnityEngine;

// ゲーム説明シーンマネージャ

public class GameHelpSceneManager : MonoBehaviourExtend
{
	public override int GetClassType()
	{
		return 19;
	}
	
	//ゲーム説明シーンUI
	GameHelpSceneUI m_SceneUI;
	
	/// <summary>
	/// Set on the first call so that repeated calls to Initialize return at once.
	/// </summary>
	bool m_bInitialize;
	
	// ゲームレベルマネージャ
	s_LevelManager	LEVEL_MANAGER;
	
	// ゲームネットワークマネージャ
	s_NetManager	NETMANAGER;
	
    //スタッフロール
	bool m_bOnStaffRoll;
	float m_StaffRollStartTime;
	GameObject GarlaniaSound;
	GameObject StaffBGM;
	
	void Start()
	{
		Initialize();
	}
	
	/****************************************
	 * 初期化
	 ***************************************/
	void Initialize()
	{
		if(m_bInitialize)
		{
			return;
		}
		
		m_bInitialize = true;
		
		{
			GameObject lvMgr = GameObject.Find("LevelManager");
	
			if(lvMgr)
			{
				LEVEL_MANAGER = lvMgr.GetComponent<s_LevelManager>();
			}
		}
		// This is stored even when no object named LevelManager was found, so the stored value can
		// be null.
		GlobalData.SetLevelManager(LEVEL_MANAGER);
		
		//UI初期化
		m_SceneUI = new GameHelpSceneUI();
		m_SceneUI.Initialize();
		
		GarlaniaSound = GameObject.Find("GarlaniaSnd");
		StaffBGM = GameObject.Find("StaffBGM");
		
		if(GlobalUIManager.Instance != null)
		{
			GlobalUIManager.Instance.SceneChangeSetting();
		}
	}
	
	/********************************
	 * jo stick 操作開始
	*********************************/
	public override void RJoystickOnPress( RJoyStick stick )
	{
	}
	/*******************************
	 * jo stick 操作完了
	********************************/
	public override void RJoyStickOnRelease( RJoyStick stick )
	{
	}
	/********************************
	 * jo stick 操作中
	********************************/
	public override void RJoyStickOnChange( RJoyStick stick )
	{
	}
	/****************************************
	 * UIボタンのイベントを取得
	 ***************************************/
	public override void OnUIEvent( GameObject go , POINTER_INFO pInfo)
	{
	}
	/****************************************
	 * 各素材からの通知を受け取る
	 ***************************************/
	public override void OnReport( OBJECT_REPORT_TYPE reportType, GameObject go )
	{
	}
	/****************************************
	 * モーション終了通知
	 ***************************************/
	public override void OnMotionComplete( GameObject go, PLAYER_MOTION2 motion )
	{
	}
	/****************************************
	 * モーション終了通知
	 ***************************************/
	public override void OnMotionComplete( GameObject go, PLAYER_MOTION_TYPE motion )
	{
	}
	
	private void On1Button()
	{
		BGMManager.Instance.PlayMenuBGM();
		StaffBGM.audio.Stop();
		GarlaniaSound.audio.Stop();
		m_bOnStaffRoll = false;
		m_SceneUI.SetContentsIdx(1);
	}
	private void On2Button()
	{
		BGMManager.Instance.PlayMenuBGM();
		StaffBGM.audio.Stop();
		GarlaniaSound.audio.Stop();
		m_bOnStaffRoll = false;
		m_SceneUI.SetContentsIdx(2);
	}
	private void On3Button()
	{
		BGMManager.Instance.StopMenuBGM();
		// The intro sound takes the effect volume, while the staff music in Update takes the BGM
		// volume.
		GarlaniaSound.audio.volume = GlobalData.GetLevelManager( ).m_GameDataStorage.m_gameConfig.m_effVolume;
		GarlaniaSound.audio.Play();
		
		m_bOnStaffRoll = true;
		m_SceneUI.UpdateStaffRollLogo(0.0f);
		// Update measures every staff roll phase from this start time.
		m_StaffRollStartTime = Time.time;
		m_SceneUI.SetContentsIdx(3);
	}
	
	void Update()
	{
		// The thresholds are tested latest first, so each frame runs only one phase. At 5 s the
		// roll scrolls, at 4 s the music starts and the background timer resets, and at 2 s the
		// logo updates.
		if(m_bOnStaffRoll && Time.time > m_StaffRollStartTime + 4.5f)
		{
			m_SceneUI.UpdateStaffBackGround();
			m_SceneUI.UpdateSteffRollScroll();
		}
		else if(m_bOnStaffRoll && Time.time > m_StaffRollStartTime + 3.0f)
        {
			// The isPlaying check stops Play from restarting the music on every frame of the 3.0
			// to 4.5 s window.
			if(!StaffBGM.audio.isPlaying)
			{
				StaffBGM.audio.volume = GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_bgmVolume;
				StaffBGM.audio.Play();
			}
			m_SceneUI.SetBackGroundTimerReset();
		}
		else if(m_bOnStaffRoll && Time.time <= m_StaffRollStartTime + 4.5f)
		{
			// This branch is reached only up to 3.0 s, so the value goes from 0 to 1.2. For
			// example, 1.25 s gives 0.5.
			m_SceneUI.UpdateStaffRollLogo((Time.time - m_StaffRollStartTime)/2.5f);
		}
	}
	
	void OnGUI()
	{
		Utility.OnGUI();
	}
}
