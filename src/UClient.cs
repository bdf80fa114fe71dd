/*
 * Drives a debug client scene. Start builds the network manager, packet writer and reader, AI view
 * manager, scene state, arena info and game object manager, then wires the AI and scene state to
 * the same arena info. FixedUpdate pumps the network, then advances the scene state and the AI.
 * OnGUI draws buttons chosen by NetState, along with throw and hit counters, and motion-complete
 * events are forwarded to the AI manager.
 */
using System;
using UnityEngine;

public class UClient : MonoBehaviourExtend, INetwork
{
	#region Class Members

	//----------------------------------------------
	// 네트워크
	//----------------------------------------------
	GameNetworkManager m_Network = null;
	Packet m_Packet = null;
	PacketWriter m_Writer;
	PacketReader m_Reader;

	AIViewManager m_AIManager = null;
	s_LevelManager m_LevelManager = null;
	UClientSceneState m_SceneState = null;
	UCArenaInfo m_ArenaInfo = null;
	UGameObjectManager m_GOManager = null;

	public string UserID = string.Empty;
	public string UserPW = string.Empty;
	string UserName = string.Empty;

	public int SelectTeam = 0;
	int UserKey;
	E_NETSTATE NetState;
	SERVER_TYPE sType;

	#endregion Class Members

	#region INetwork
	public override int GetClassType()
	{
		return 100;
	}

	#endregion INetwork

	#region MonoBehavioeEXtend
	public override void RJoystickOnPress(RJoyStick stick)
	{ }
	public override void RJoyStickOnRelease(RJoyStick stick)
	{ }
	public override void RJoyStickOnChange(RJoyStick stick)
	{ }
	public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go)
	{ }
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
	{ }
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
	{
		Debug.LogWarning(" Motion : " + motion);
		m_AIManager.OnMotionComplete(go, motion);
	}

	public override void OnUIEvent(GameObject go, POINTER_INFO pInfo)
	{ }
	#endregion MonoBehavioeEXtend
	
	#region Attatching
	bool AttachingLevelManager()
	{
		// Find returns null when no object is named LevelManager, and GetComponent would then
		// throw; otherwise the method returns true.
		m_LevelManager = GameObject.Find("LevelManager").GetComponent<s_LevelManager>();
		return true;
	}
	#endregion Attaching

	#region Unity
	void Start()
	{
		ScreenLogSystem.InitLogSystem(20);
		ScreenLogSystem.SetActive(true);

		m_Network = new GameNetworkManager();
		// On failure Start returns here, so the packet, AI, scene state and object managers stay
		// null.
		if (false == m_Network.Initialize())
		{
			Debug.LogError(" Network Manager Initialize Error!!");
			return;
		}

		Debug.Log(" Network Manager Initialize Complete!!");

		m_Packet = new Packet();
		m_Packet.SetNetworkManager(m_Network);

		m_Reader = new PacketReader();
		m_Writer = new PacketWriter();
		m_Writer.SetNetworkManager(m_Network);

		ScreenLogSystem.AddString("PATH : " + Application.dataPath);

		m_AIManager = new AIViewManager();
		m_SceneState = new UClientSceneState();
		m_ArenaInfo = new UCArenaInfo();
		m_GOManager = new UGameObjectManager();

		m_GOManager.Initialize();
		//-------------------------------------
		// Initialize
		//-------------------------------------
		m_SceneState.SetAIViewManager(m_AIManager);
		m_SceneState.SetArenaInfo(m_ArenaInfo);
		
		m_AIManager.SetArenaInfo(m_ArenaInfo);
		m_AIManager.SetSceneState(m_SceneState);
		m_AIManager.SetGOManager(m_GOManager);
		
		AttachingLevelManager();
		
		// Publishes the level manager globally once the wiring above is done.
		GlobalData.SetLevelManager(m_LevelManager);
	}

	UCArenaInfo GetArenaInfo()
	{
		return m_ArenaInfo;
	}
	#endregion Unity
	
	#region Load IDPW
	bool LoadIDPW()
	{
		Debug.Log(" DataPath : " + Application.dataPath + "/IDPW.txt");
		// Reads only the first line of IDPW.txt and splits it on commas; for 'name,pass' UserID
		// becomes 'name' and UserPW 'pass', and further fields are ignored.
		System.IO.StreamReader stream = new System.IO.StreamReader(Application.dataPath + "/IDPW.txt");
		string data = stream.ReadLine();
		string[] split = data.Split(',');
		
		UserID = split[0];
		UserPW = split[1];
		
		stream.Close();
		Debug.LogWarning("UserID : " + UserID);
		return true;
	}
	#endregion

	#region Network Callback
	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{ }
	public void OnConnectServer()
	{
	}
	public void OnDisconnectServer()
	{ }
	#endregion Network Callback

	#region Network Methods
	void _REQ_CREATE_ACCOUNT()
	{ }
	#endregion Network Methods

	#region OnGUI Button Methods
	void ButtonConnectServer()
	{
		if (m_Network.ConnectWithCallBack(1000))
		{
			Debug.Log(" Connected!!");
		}
		else
		{
			Debug.Log(" Connected Failed!!");
		}
	}
	void ButtonLogIn()
	{ }
	void ButtonSelectTeam()
	{
		// The team index is narrowed to a byte, so only 0 to 255 survive unchanged; 256 would be
		// sent as 0.
		m_Packet.Send_REQUEST_SELECT_TEAM((byte)SelectTeam);
	}
	#endregion OnGUI Button Methods

	#region OnGUI, Update
	void OnGUI()
	{
		// Buttons sit in a 200-pixel column at the right edge; on a 1280-wide screen x is 1080,
		// with rows at y 10, 60, 110, 160 and 210.
		int x = Screen.width - 200;

		if (E_NETSTATE.E_NONE == NetState)
		{
			if (GUI.Button(new Rect(x, 10, 200, 40), "Connect Server"))
			{
				ButtonConnectServer();
			}
		}
		
		if (NetState == E_NETSTATE.E_LOGIN)
		{
			if (GUI.Button(new Rect(x, 60, 200, 40), "LogIn"))
			{
				ButtonLogIn();
			}
		}

		if (NetState == E_NETSTATE.E_SUCCESS)
		{
			if (GUI.Button(new Rect(x, 110, 200, 40), "Select Team"))
			{
				ButtonSelectTeam();
			}
		}
		
		if (GUI.Button(new Rect(x, 160, 200, 40), "Destroy Sound"))
		{
			GameObject snd = GameObject.Find("BGM1");
			GameObject.DestroyObject(snd);
		}
		
		
		if (GUI.Button(new Rect(x, 210, 200, 40), "Close"))
		{
			Application.Quit();
			// Returning skips the log and counter drawing for this GUI pass once Quit is
			// requested.
			return;
		}

		if (NetState == E_NETSTATE.E_CREATE_ACCOUNT)
		{
			GUI.Label(new Rect(x, 235, 200, 20), "닉네임을 입력하세요");
			// Text entry is capped at 25 characters.
			UserName = GUI.TextField(new Rect(x, 260, 200, 20), UserName, 25);
			if (GUI.Button(new Rect(x, 290, 200, 30), "Create Account"))
			{
				_REQ_CREATE_ACCOUNT();
			}
		}

		ScreenLogSystem.OnGUIDraw();
		GUI.Label(new Rect(10, 400, 300, 30), "THROW : " + m_AIManager.m_ThrowCount + ", HIT : " + m_AIManager.m_HitCount);

	}

	void FixedUpdate()
	{
		m_Network.Update();
		
		// The scene state runs before the AI, so transitions queued earlier call the AI's enter
		// hooks before its per-step update.
		m_SceneState.Update();
		m_AIManager.Update();
	}
	#endregion OnGUI, Update

	#region Gizmos
	void OnDrawGizmos()
	{
		// m_ArenaInfo is set only in Start, so nothing is drawn before play begins.
		if (m_ArenaInfo != null)
		{
			Vector3 v1 = m_ArenaInfo.GetGameInfo().GetBallPos();

			Vector3 v2 = (Vector3)m_ArenaInfo.GetGameInfo().GetHitPos();
			// The hit point takes the ball's z so both spheres are drawn at the same depth.
			v2.z = v1.z;

			Gizmos.color = Color.white;
			Gizmos.DrawSphere(v1, 0.05f);

			Gizmos.color = Color.magenta;
			Gizmos.DrawSphere(v2, 0.05f);
		}
	}
	#endregion
}
