/*
 * Drives the title menu scene. Initialize finds the level manager, builds MenuSceneUI and a Packet
 * sender, and places a pitcher that loops its throw and return animations through
 * OnMotionComplete. Button handlers load local game scenes, switch dialogs, or set the hero's role
 * and report it to the server. Holding the mouse button while the level manager reports
 * PressKeyScene opens the menu dialog.
 */
using UnityEngine;
using System;
public class MenuManager : MonoBehaviourExtend
{
	private bool		 m_bInitialize = false;
	private s_LevelManager LEVEL_MANAGER;
	private Packet	 	m_Packet = null;
	public override int GetClassType()
	{
		return (int)GAMEMANAGER_TYPE.eGMT_MENU_MANAGER;
	}

	private MenuSceneUI m_MenuSceneUI = null;
	
	private GameObject m_HeroLabel;		
	private GameObject m_PlayerLabel;
	
	// Pitcher Double Animation
	private Player m_PlayerPitcher;
	
	void Start()
	{
		Initialize();
	}
	
	// Initialize
	void Initialize()
	{
		// The flag is set before the setup runs, so a failed MenuSceneUI initialization is not
		// retried on a later call.
		if(m_bInitialize == true) 
			return;
		
		m_bInitialize = true;

		{
			GameObject go = null;
			go = GameObject.Find("LevelManager");
			if(go)
			{
				LEVEL_MANAGER = (s_LevelManager)go.GetComponent<s_LevelManager>();
			}
		}
		// The level manager is registered globally before the scene UI is built.
		GlobalData.SetLevelManager(LEVEL_MANAGER);
		
		// check player label
		m_HeroLabel  = GameObject.Find("HeroLabel");
		m_PlayerLabel  = GameObject.Find("PlayerLabel");
		
		m_MenuSceneUI = new MenuSceneUI();
		if(m_MenuSceneUI.Initialize(this,null) == false)
		{
			Debug.LogError(" Menu Manager Initialize Failed!! ");
			return;
		}

		LEVEL_MANAGER.m_GameUIManager.SetSceneUI(m_MenuSceneUI);
		
		m_Packet = new Packet();

		// Places the pitcher 18.44 units along z, facing the origin, and starts the first throw;
		// OnMotionComplete keeps the loop going.
		m_PlayerPitcher = GameRule.CreatePlayer(100001, 10000017, GAME_ROLE.eGR_PITCHER);
		m_PlayerPitcher.SetPosition(new Vector3(0.0f,0.0f,18.44f));
		m_PlayerPitcher.LookAt(new Vector3(0.0f,0.0f,0.0f));
		m_PlayerPitcher.ApplyRTPJShadow();

		m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_THROW_1);
	}
	
	// Handle Joystick
	public override void RJoystickOnPress(RJoyStick stick)
	{}
	
	public override void RJoyStickOnRelease(RJoyStick stick)
	{}
	
	public override void RJoyStickOnChange(RJoyStick stick)
	{}
	
	public override void OnUIEvent(GameObject go,POINTER_INFO pInfo)
	{
	}
	
	void OnHitModeButton()
	{
		Application.LoadLevel("HitLocalScene");
	}
	
	void OnThrowModeButton()
	{
		Application.LoadLevel("ThrowLocalScene");
	}
	
	void OnPlayModeButton()
	{
		Application.LoadLevel("HitDefenceLocalScene");
	}
	
	void OnNetworkModeButton()
	{
		m_MenuSceneUI.ShowDialog(MENU_SCENE_DIALOG.eMSD_NETWORK);
	}
	
	void OnServerConnect()
	{
	}
	
	void Update()
	{
		// GetMouseButton is true on every frame the button is held, so the menu dialog is shown
		// again on each of those frames.
		if(Input.GetMouseButton(0))
		{
			if(LEVEL_MANAGER.GetCurrentScene() == GameScene.PressKeyScene)
			{
				m_MenuSceneUI.ShowDialog(MENU_SCENE_DIALOG.eMSD_MENU);
			}
		}
	}
		
	void OnPrevButton()
	{
		m_MenuSceneUI.ShowDialog(MENU_SCENE_DIALOG.eMSD_NETWORK);
	}
	
	void OnReStartLevel()
	{
		// Players are cleared before the menu scene is reloaded.
		LEVEL_MANAGER.m_PlayerManager.Clear();		
		Application.LoadLevel("MenuScene");
	}

	void OnSelectHitterButton()
	{
		Player p = LEVEL_MANAGER.m_PlayerManager.FindPlayer(MAIN_ROLE.eMR_HERO);
		// The role is set on the hero locally, then the UI is updated and the role byte is sent to
		// the server.
		p.m_eGameRole = GAME_ROLE.eGR_BATTER;

		m_MenuSceneUI.OnSelectHitterButton(true);
		m_Packet.Send_ANSWER_MYROLE((byte)p.m_eGameRole);
	}
	
	void OnSelectPitcherButton()
	{
		Player p = LEVEL_MANAGER.m_PlayerManager.FindPlayer(MAIN_ROLE.eMR_HERO);
		p.m_eGameRole = GAME_ROLE.eGR_PITCHER;
		
		m_MenuSceneUI.OnSelectPitcherButton(true);
		m_Packet.Send_ANSWER_MYROLE((byte)p.m_eGameRole);
	}
	
	private void OnSelectReady()
	{
		// Ready is sent and the buttons are disabled only when the player manager's role check
		// passes.
		if(LEVEL_MANAGER.m_PlayerManager.CheckGameRole())
		{
			m_Packet.Send_READY();
			m_MenuSceneUI.ActiveButton(false);
		}
	}
	private void OnApplicationQuit()
	{
	}
		
	private void OnConnectCancel()
	{
		LEVEL_MANAGER.m_PlayerManager.Clear();
		Application.LoadLevel("MenuScene");
	}
	
	private void OnCloseButton()
	{
		Utility.ApplicationQiut();
	}
	
	public override void OnMotionComplete(GameObject go,PLAYER_MOTION2 motion)
	{}
	
	public override void OnMotionComplete(GameObject go,PLAYER_MOTION_TYPE motionType)
	{
		// Throw and return alternate without end, because each completion starts the other motion.
		switch(motionType)
		{
			case PLAYER_MOTION_TYPE.ePMT_P_THROW_1:
				m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_RETURN);
				break;
				
			case PLAYER_MOTION_TYPE.ePMT_P_RETURN:
				m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_THROW_1);
				break;
		}
	}
	
	public override void OnReport(OBJECT_REPORT_TYPE reportType,GameObject go)
	{}
	
	void OnGUI()
	{
	}
}
