using UnityEngine;
using System;

/// <summary>
/// The component on "NetManager". It owns the connection (m_NetworkManager), reads the socket every
/// frame and hands each received packet, through Read, to the current scene's interface, to the
/// mission manager and to the global UI. Requests are written through Write.
/// </summary>
public class s_NetManager : MonoBehaviour, INetworkExtend
{
	private const int CONNECT_TIMEOUT = 5000;

	public GameNetworkManager m_NetworkManager = null;

	public PacketReader Read = new PacketReader();
	public PacketWriter Write = new PacketWriter();

	private INetwork m_Interface = null;
	private s_LevelManager m_DataManager = null;

	private bool m_bReConnectFail_GotoLogo = false;

	void Awake()
	{
		m_NetworkManager = new GameNetworkManager();
		m_NetworkManager.SetNetDelegate(this);
		Write.SetNetworkManager(m_NetworkManager);
	}

	void Start()
	{
		m_NetworkManager.Initialize();
	}

	void Update()
	{
		m_NetworkManager.Update();
	}

	public void SetInterface(INetwork Interface)
	{
		m_Interface = Interface;
	}

	public void SetDataManager(s_LevelManager dataManager)
	{
		m_DataManager = dataManager;
		m_DataManager.m_MissionManager._SetNetManager(this);
	}

	/// <summary>
	/// Connects and sends the key agreement. The interface's OnConnectServer follows when the
	/// server answers it (NETCONNECT_RESULT).
	/// </summary>
	public bool ConnectServer()
	{
		return m_NetworkManager.ConnectWithCallBack(CONNECT_TIMEOUT);
	}

	public void Disconnect()
	{
		m_NetworkManager.Disconnect();
	}

	public bool IsConnected()
	{
		return m_NetworkManager.isConnected();
	}

	public bool IsReConnectFail_GotoLogo()
	{
		return m_bReConnectFail_GotoLogo;
	}

	public void ClearReConnectFail()
	{
		m_bReConnectFail_GotoLogo = false;
	}

	#region INetworkExtend
	public void OnReceivePacket(PROTOCAL_TYPE pType, byte[] pPacket)
	{
		if (pType == PROTOCAL_TYPE.NETCONNECT_RESULT)
		{
			m_NetworkManager.SetConnectComplete(true);

			if (m_Interface != null)
				m_Interface.OnConnectServer();
			return;
		}

		if (pPacket == null)
			pPacket = new byte[0];

		// Each receiver reads the packet from its start.
		if (m_Interface != null)
		{
			Read.DeSerializeStart(pPacket);
			m_Interface.OnReceiveServerMessage(pType);
		}

		if (m_DataManager != null && m_DataManager.m_MissionManager != null)
		{
			Read.DeSerializeStart(pPacket);
			m_DataManager.m_MissionManager.OnReceivePacket(pType);
		}

		if (GlobalUIManager.Instance != null)
		{
			Read.DeSerializeStart(pPacket);
			GlobalUIManager.Instance.OnReceiveServerMessage(pType);
		}
	}

	public void OnConnect()
	{
	}

	/// <summary>
	/// The connection was lost. After login, the game goes back to LogoScene, which tells the
	/// player (IsReConnectFail_GotoLogo) and logs in again.
	/// </summary>
	public void OnDisconnect()
	{
		if (m_Interface != null)
			m_Interface.OnDisconnectServer();

		if (m_DataManager != null && m_DataManager.m_GameDataStorage.m_Ceritification.m_bLogin)
		{
			OnReDisconnect();
		}
	}

	public void OnSend()
	{
	}

	public void OnReDisconnect()
	{
		m_bReConnectFail_GotoLogo = true;
		Application.LoadLevel("LogoScene");
	}
	#endregion
}
