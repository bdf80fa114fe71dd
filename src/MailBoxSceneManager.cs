/*
 * Runs the mail box scene. On Start it registers itself as the network handler and global game
 * manager, builds MailBoxSceneUI and requests the first page of mail. Server replies arrive in
 * OnReceiveServerMessage, which updates the local m_MailList and rebuilds the whole UI through
 * LoadMail. Row buttons call OnRecvMail and OnDeleteMail by name; these read the clicked mail ID
 * from the UI and send a request, and a successful reply removes the mail and may refetch the
 * current page. m_nNowCount and m_nTotalCount decide whether more pages exist, and OnDragToLimit
 * requests the next page when the list is scrolled to its end.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MailBoxSceneManager : MonoBehaviourExtend ,INetwork
{
	/// <summary>
	/// Guards Initialize so the setup runs at most once.
	/// </summary>
	private bool	m_bInitialize = false;
	
	private MailBoxSceneUI		m_SceneUI;

	private s_LevelManager		LEVEL_MANAGER;
	private s_NetManager		NETMANAGER;
	
	/// <summary>
	/// Every mail received so far, in arrival order; LoadMail rebuilds the UI from this list.
	/// </summary>
	private List<MailDesc>		m_MailList;
	
	/// <summary>
	/// The total reported by the server against the count of mails held locally; while the two
	/// differ, more mail can be fetched.
	/// </summary>
	private int					m_nTotalCount = 0;
	private int					m_nNowCount = 0;
	/// <summary>
	/// The current page, starting at 1; each list reply overwrites it with the page the server
	/// echoes back.
	/// </summary>
	private int					m_nPage = 1;
	

	void Start()
	{
		Initialize();
	}
	
	
	~MailBoxSceneManager()
	{
		m_MailList = null;
	}
				
	
	private void Initialize()
	{
		if(m_bInitialize == false)
		{
			Resources.UnloadUnusedAssets();
			
			GameObject go = GameObject.Find("LevelManager");
			if(go)
			{
				LEVEL_MANAGER = go.GetComponent<s_LevelManager>();
			}
			
			GameObject net = GameObject.Find("NetManager");
			if(net)
			{
				NETMANAGER = net.GetComponent<s_NetManager>();
				NETMANAGER.SetInterface((INetwork)this);
			}		
						
			m_MailList = new List<MailDesc>();
			
			// Both globals must be set before the scene UI initializes, because it reads the
			// string table through GlobalData and its buttons target the game manager.
			GlobalData.SetLevelManager(LEVEL_MANAGER);
			GlobalData.SetGameManager(this);
				
			m_SceneUI = new MailBoxSceneUI();
			m_SceneUI.Initialize(this, null);

			LEVEL_MANAGER.m_GameUIManager.SetSceneUI(m_SceneUI);
							
			_NOTIFY_GAME_SCENE();
			// The first page request shows the loading UI, and the list reply hides it.
			_REQ_MAIL_LIST((byte)m_nPage);
				
			m_bInitialize = true;

			if(GlobalUIManager.Instance != null)
			{
				GlobalUIManager.Instance.SceneChangeSetting();
			}
			
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_usMailCount = 0;
			BGMManager.Instance.PlayMenuBGM();
		}
	}
	
	private void LoadMail()
	{
		// Destroys all rows and adds one per held mail; with no mail, the list is hidden and the
		// empty text is shown.
		m_SceneUI.ClearElement();

		foreach(MailDesc mail in m_MailList)
		{
			m_SceneUI.AddElement(mail);
		}
		
		if(m_MailList.Count == 0)
		{
			m_SceneUI.DeactiveMailList();
		}
	}
				
	private void OnRecvMail()
	{
		// The ID comes from the last clicked receive button. A request is sent only if that ID
		// matches a held mail, and it carries that mail's item code and count.
		uint uiSelectUID = m_SceneUI.GetSelectRecvMailUID();
		
		MailDesc mail = null;
		
		if(GetMail(uiSelectUID , out mail) == true)
		{
			_REQ_MAIL_RECV((int)uiSelectUID ,(int)mail.ItemCode,(int)mail.nItemCount);
		}
	}
	
	private void OnDeleteMail()
	{
		// Deletion waits for confirmation; the popup calls OnDeleteMailOk on this object.
		GameUI.ActiveOKCancelPopup(true, 220415 /*삭제하시겠습니까?*/ , this, "OnDeleteMailOk");
	}
	
	private void OnDeleteMailOk()
	{
		GameUI.ActiveOKCancelPopup(false);
		// The ID comes from the last clicked delete button and is sent as it is.
		uint uiSelectUID = m_SceneUI.GetSelectDeleteMailUID();
		_REQ_MAIL_DELETE((int)uiSelectUID);
	}
	
	private void Update()
	{
		if(m_SceneUI != null)
		{
	       	m_SceneUI.Update();
		}
	}

	public override int GetClassType()
	{
		return 25;
	}
	
	public override void RJoystickOnPress(RJoyStick stick)
	{}
	
	public override void RJoyStickOnRelease(RJoyStick stick)
	{}
		
	public override void RJoyStickOnChange(RJoyStick stick)
	{}
	
	public override void OnReport(OBJECT_REPORT_TYPE reportType,GameObject go)
	{ }
	
	public override void OnMotionComplete(GameObject go,PLAYER_MOTION2 motion)
	{}
	
	public override void OnMotionComplete(GameObject go,PLAYER_MOTION_TYPE motion)
	{}
	
	public override void OnUIEvent(GameObject go,POINTER_INFO pInfo)
	{}
	
	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{
		switch(pType)
		{
			case PROTOCAL_TYPE.A_MAIL_LIST:			
				// The list reply holds a page byte, a total int and a count byte, then for each
				// mail: ID, received flag, type, contents, item code, item count and remaining
				// hours. Every field is read even for mail already held, which keeps the stream
				// aligned.
				m_nPage   = (int)NETMANAGER.Read.ReadByte();			
				m_nTotalCount = NETMANAGER.Read.ReadInt32();
				
				byte btCount = (byte)NETMANAGER.Read.ReadByte();
				
				BItemTBL tbl = (BItemTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL);
				
				for(int i = 0 ; i < (int)btCount ; ++i)
				{
					int mail_uid	 = NETMANAGER.Read.ReadInt32();
					byte receive     = NETMANAGER.Read.ReadByte();
					byte mail_type	 = NETMANAGER.Read.ReadByte();
					string contents	 = NETMANAGER.Read.ReadString();
					int item_code	 = (int)NETMANAGER.Read.ReadInt32();
					int item_count	 = NETMANAGER.Read.ReadInt32();
					ushort time      = NETMANAGER.Read.ReadUInt16();

					// Mails already held are skipped, so refetching a page adds only new ones and
					// m_nNowCount counts each distinct mail once.
					if(IsExistsMail((uint)mail_uid) == false)
					{
						MailDesc mail = new MailDesc();
						
						mail.MailID = (uint)mail_uid;
						mail.MailType = mail_type;
						mail.SenderName = string.Empty;
						mail.Contents = contents;
						mail.isRecvItem = (receive == 0)?false:true;
						mail.ItemCode = (uint)item_code;
						mail.ItemType = 0;
						mail.usRemainHour = time;
						mail.nItemCount = item_count;
						
						m_MailList.Add(mail);
						m_nNowCount++;
					}
				}

				LoadMail();
				GameUI.ActiveLoadingUI(false,string.Empty);
				
			break;
			
			case PROTOCAL_TYPE.A_MAIL_RECV:
			{
				// The whole reply is read before the status is checked, in this order: status,
				// mail ID, item code, category, received flag, consumable flag, remaining, equip
				// flag, point, item ID, mail item ID.
				byte btRState = NETMANAGER.Read.ReadByte();
								
				int mail_uid     = NETMANAGER.Read.ReadInt32();
				int item_code    = NETMANAGER.Read.ReadInt32();
				byte item_cat    = NETMANAGER.Read.ReadByte();					
				byte receive     = NETMANAGER.Read.ReadByte();
				byte consume     = NETMANAGER.Read.ReadByte();
				ushort remain    = NETMANAGER.Read.ReadUInt16();
				byte equip       = NETMANAGER.Read.ReadByte();
				int point        = NETMANAGER.Read.ReadInt32();
				int item_uid     = NETMANAGER.Read.ReadInt32();
				int mail_item_uid = NETMANAGER.Read.ReadInt32();
				
				if(btRState == 0)
				{
					string strMessage = null;
					
					BCommonStringTBL CommonStringTBL = (BCommonStringTBL)(GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL));

					// Point and cash categories add the point field to the matching balance. Other
					// categories may add an inventory item, increase a consumable's remaining
					// count, or both.
					switch(item_cat)
					{
					case (int)ItemInfo.E_ITEM_CATEGORY.E_POINT:
						LEVEL_MANAGER.UpdateGamePoint(point);
			    		GlobalUIManager.Instance.RefreshPointAndCash();
						
			    		strMessage = string.Format("{0}{1}",CommonStringTBL.GetString(220271),CommonStringTBL.GetString(220413));
						break;
					case (int)ItemInfo.E_ITEM_CATEGORY.E_CASH:
						LEVEL_MANAGER.UpdateGameCash(point);
			    		GlobalUIManager.Instance.RefreshPointAndCash();
						strMessage = string.Format("{0}{1}",CommonStringTBL.GetString(220414),CommonStringTBL.GetString(220413));
						break;
					default:
						if(equip == 1)
						{
							if(receive == 1)
							{
								LEVEL_MANAGER.m_MyItemManager.AddInventoryItem(mail_item_uid,item_code,0,0,0,(ushort)point);
							}
							else
							{
								// An equipped item that is not marked received gets an expiry
								// point days from now, stored as an OLE date; with point 7 it ends
								// seven days after the current time.
								TimeSpan span = new TimeSpan(point,0,0,0);									
								DateTime endAt  = DateTime.Now + span;
								
								LEVEL_MANAGER.m_MyItemManager.AddInventoryItem(mail_item_uid,item_code,0,endAt.ToOADate(),0,1);
							}
						}
						
						if(consume == 1)
						{
							LEVEL_MANAGER.m_MyItemManager.IncreaseItemData((uint)item_uid, (short)remain );
						}
						
						BItemTBL itemTBL = (BItemTBL)(LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL));				
						ItemInfo info = null;						
						
						if(itemTBL.FindFromTBL((uint)item_code , out info))
						{
							strMessage = string.Format("{0}{1}",info.ItemName, CommonStringTBL.GetString(220413));
						}							
						
					break;
						
					}						
					
					// strMessage stays null when the item code of a non-point, non-cash item is
					// missing from the item table.
					GameUI.ActiveOKPopup(true, strMessage, null, string.Empty );
					
					DeleteMail((uint)mail_uid);
					LoadMail();
					
					// If not all mail is loaded yet, the count is lowered and the same page is
					// requested again; the list reply's duplicate check keeps held mail from being
					// added twice.
					if(m_nNowCount != m_nTotalCount)
					{
						m_nNowCount--;
						// Request Mail List here..
                        _REQ_MAIL_LIST((byte)m_nPage);
					}
				}
				else if(btRState == 98)
				{
					// Status 98 shows a fixed popup, and any other nonzero status is only logged.
					GameUI.ActiveOKPopup(true, 220531, null, string.Empty);
				}
				else
				{
					Debug.LogError("Network : A_MAIL_RECV Error : " + (int)btRState);
				}
				GameUI.ActiveLoadingUI(false, string.Empty);
			}
			break;
			
			case PROTOCAL_TYPE.A_MAIL_DELETE:
				// The delete reply is a status byte and a mail ID; status 0 leads to the same
				// removal and refetch as a receive reply.
				byte btDState = NETMANAGER.Read.ReadByte();
				int muid = NETMANAGER.Read.ReadInt32();
				if(btDState == 0)
				{
					DeleteMail((uint)muid);
					LoadMail();
					
					if(m_nNowCount != m_nTotalCount)
					{
						m_nNowCount--;
						
						// Request Mail List here..
                        _REQ_MAIL_LIST((byte)m_nPage);
					}
				}
				GameUI.ActiveLoadingUI(false, string.Empty);
			break;
			
		}
	}
	
	private void DeleteMail(uint uiMailUID)
	{		
		// The loop stops right after Remove, so the enumerator is never advanced over the changed
		// list, which would throw.
		foreach(MailDesc mail in m_MailList)
		{
			if(mail.MailID == uiMailUID)
			{
				m_MailList.Remove(mail);
				break;
			}
		}
	}

	private bool GetMail(uint uiMailUID , out MailDesc mail)
	{
		// Linear scan by ID; mail is set to null when nothing matches.
		foreach(MailDesc m in m_MailList)
		{
			if(m.MailID == uiMailUID)
			{
				mail = m;	
				return true;
			}
		}
		
		mail = null;
		return false;
	}
	
	private bool IsExistsMail(uint uiMailUID)  
	{
		foreach(MailDesc m in m_MailList)
		{
			if(m.MailID == uiMailUID)
			{
				return true;
			}
		}
		
		return false;
	}
		
	public void OnConnectServer()
	{}
	
	public void OnDisconnectServer()
	{}
	
	private void _REQ_MAIL_LIST(byte btPage)
	{		
		GameUI.ActiveLoadingUI(true, string.Empty);
		
		// Each page asks for up to 8 mails.
		byte btViewCount = 8;
				
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_MAIL_LIST);
		NETMANAGER.Write.Serialize(btPage);
		NETMANAGER.Write.Serialize(btViewCount);
		NETMANAGER.Write.SerializeEnd();
	}
		
	private void _REQ_MAIL_RECV(int nMailUID , int nItemUID , int nItemCount)
	{
		GameUI.ActiveLoadingUI(true, string.Empty);
		
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_MAIL_RECV);
		// Receive and delete requests are set to AES encryption; the list and scene messages make
		// no such call.
		NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
		NETMANAGER.Write.Serialize(nMailUID);
		NETMANAGER.Write.Serialize(nItemUID);
		NETMANAGER.Write.Serialize(nItemCount);		
		NETMANAGER.Write.SerializeEnd();
	}
		
	private void _REQ_MAIL_DELETE(int nMailUID)
	{		
		GameUI.ActiveLoadingUI(true, string.Empty);
		
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_MAIL_DELETE); 
		NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
		NETMANAGER.Write.Serialize(nMailUID);
		NETMANAGER.Write.SerializeEnd();
	}
	
	private void _NOTIFY_GAME_SCENE()
	{
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
		// Tells the server the client is in the mail box scene; Initialize sends it before the
		// first list request.
		NETMANAGER.Write.Serialize((byte)GameScene.MailBoxScene);
		NETMANAGER.Write.SerializeEnd();	
	}
	
	private void OnDragToLimit()
	{
		// Advances the page only while more mail remains; MailBoxSceneUI.Update schedules this
		// call with a delay.
		if(m_nNowCount != m_nTotalCount)
		{
			m_nPage++;
	        _REQ_MAIL_LIST((byte)m_nPage);
		}
	}
	
	void OnGUI()
	{
		Utility.OnGUI();
	}
}
