/*
 * Builds and maintains the mail box list UI. For each mail record it clones a hidden template row,
 * fills in the text, the attached item and the remaining time, wires the buttons, and adds the
 * clone to a scroll list. Each clone is tracked in a MailBoxUID entry, so a later click can be
 * mapped back to a mail ID through the list's last clicked control. The owning manager must call
 * Initialize first, then ClearElement and AddElement to rebuild the list, and DeactiveMailList
 * when nothing is left. Update, driven by the manager each frame, schedules the manager's
 * OnDragToLimit when the list is dragged to its end.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Links one cloned row to its mail ID and keeps its delete and receive buttons, so a click can be
/// matched by GameObject identity.
/// </summary>
public class MailBoxUID
{
	public uint MailUID;
	public GameObject MailElement;
	public GameObject btnDelete;
	public GameObject btnRecv;
}

public class MailBoxSceneUI : SceneUI
{
	/// <summary>
	/// The manager passed to Initialize; Update uses it to run OnDragToLimit by name after a delay.
	/// </summary>
	private MonoBehaviour m_Mono;
	
	private GameObject MailList;
	/// <summary>
	/// The template row; it sits 10000 units away along x except while AddElement clones it.
	/// </summary>
	private GameObject MailElementContainer;
	private GameObject EmptyText;
	
	private List<MailBoxUID> m_MailBoxUidList;
	private BCommonStringTBL	m_CommonStringTBL;
	
	/// <summary>
	/// Set to true by DeactiveMailList and to false by AddElement; while it is true, Update skips
	/// the drag-to-limit check.
	/// </summary>
	private	bool m_bEmpty;
	
	public override int GetClassType()
	{
		return (int)SCENEUI_TYPE.eSUT_MAILBOX;
	}

	/////////////////////////////////////////////////////////////////////////////
	// override
	public override bool Initialize(MonoBehaviourExtend manager ,ClassObject obj )
	{
		// The table is read through GlobalData, so the level manager must already be registered
		// there when this runs.
		m_CommonStringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);

		UIAdjustTool uiAdjustTool = new UIAdjustTool();
        uiAdjustTool.LoadUIInfo();
		
		m_MailBoxUidList = new List<MailBoxUID>();
		
		MailList = GameObject.Find("MailList");
		MailElementContainer = GameObject.Find("MailElementContainer");
		EmptyText = GameObject.Find("EmptyText");
		
		// Moves the template out of view; AddElement moves it back only for the moment it clones
		// it.
		MailElementContainer.transform.Translate(10000.0f , 0.0f , 0.0f);
		
		m_Mono = (MonoBehaviour)manager;
		
		return true;
	}	
	
	public void ClearElement()
	{
		// Each clone is reactivated and destroyed, then both the tracking list and the scroll list
		// are emptied so AddElement can rebuild from scratch.
		for(int i = 0 ; i < m_MailBoxUidList.Count ; ++i)
		{
			m_MailBoxUidList[i].MailElement.SetActive(true);
			GameObject.Destroy(m_MailBoxUidList[i].MailElement);
		}

		m_MailBoxUidList.Clear();
		MailList.GetComponent<UIScrollList>().ClearList(true);
	}
	
	public void DeactiveMailList()
	{
		MailList.SetActive(false);
		EmptyText.SetActive(true);
		m_bEmpty = true;
	}
	
	public void AddElement(MailDesc m)
	{
		// Adding any row shows the list again and hides the empty message, which undoes
		// DeactiveMailList.
		MailList.SetActive(true);
		EmptyText.SetActive(false);
		m_bEmpty = false;

		// Brings the template back to its on-screen position so the clone starts there; the
		// template is moved away again at the end of this method.
		MailElementContainer.transform.Translate(-10000.0f , 0.0f , 0.0f);		
		
		GameObject cloneControl = (GameObject)GameObject.Instantiate(GameObject.Find("MailElementContainer"));
		UIListItemContainer ui = cloneControl.GetComponent<UIListItemContainer>();
		
		UIAdjustTool uiAdjustTool = new UIAdjustTool();
		uiAdjustTool.LoadUIInfoInObject("UIMailElement", cloneControl);
		
				
		// The delete and receive buttons call methods by name on the registered game manager,
		// which MailBoxSceneManager sets to itself.
		ui.GetElement("BtnDelete").gameObject.GetComponent<UIButton>().scriptWithMethodToInvoke = GlobalData.GetGameManager();
		ui.GetElement("BtnDelete").gameObject.GetComponent<UIButton>().methodToInvoke = "OnDeleteMail";
		
		// The receive button has three states. With an item not yet received it is wired to
		// OnRecvMail. With an item already received it stays unwired and shows string 220795. With
		// ItemCode 0 it is hidden.
		if(m.ItemCode > 0 && m.isRecvItem == false)
		{
			ui.GetElement("BtnRecv").gameObject.GetComponent<UIButton>().scriptWithMethodToInvoke = GlobalData.GetGameManager();
			ui.GetElement("BtnRecv").gameObject.GetComponent<UIButton>().methodToInvoke = "OnRecvMail";
		}
		else if(m.ItemCode > 0)
		{
			ui.GetElement("BtnRecv").gameObject.GetComponent<UIButton>().Text = m_CommonStringTBL.GetString( 220795/*대체아이템*/);
		}
		else
		{
			ui.GetElement("BtnRecv").gameObject.SetActive(false);
		}
		
		// Mail types not listed here leave the template's mail text and sender text unchanged;
		// event rewards show the contents sent by the server.
		switch((E_MAIL_TYPE)m.MailType)
		{
		case E_MAIL_TYPE.eMT_LEAGUE_REWARD:			ui.GetTextElement("TxtMailText").Text = m_CommonStringTBL.GetString( 220739/*리그 보상*/);			break;
		case E_MAIL_TYPE.eMT_MISSION_REWARD:		ui.GetTextElement("TxtMailText").Text = m_CommonStringTBL.GetString( 220740/*미션 보상*/);			break;
		case E_MAIL_TYPE.eMT_REG_REWARD:			ui.GetTextElement("TxtMailText").Text = m_CommonStringTBL.GetString( 220741/*일일획득 보상*/);		break;
		case E_MAIL_TYPE.eMT_EVENT_REWARD:			ui.GetTextElement("TxtMailText").Text = m.Contents;													break;
		case E_MAIL_TYPE.eMT_SHOP:					ui.GetTextElement("TxtMailText").Text = m_CommonStringTBL.GetString( 220530/*상점*/);			break;
		case E_MAIL_TYPE.eMT_USER:					ui.GetTextElement("TxtMailText").Text = string.Empty;															break;
		case E_MAIL_TYPE.eMT_NETWORK_REWARD:			ui.GetTextElement("TxtMailText").Text = m_CommonStringTBL.GetString( 220901/*네트워크 연결 보상*/);			break;
		}
		
		switch((E_MAIL_TYPE)m.MailType)
		{
		case E_MAIL_TYPE.eMT_MISSION_REWARD:
		case E_MAIL_TYPE.eMT_LEAGUE_REWARD:
		case E_MAIL_TYPE.eMT_REG_REWARD:
		case E_MAIL_TYPE.eMT_EVENT_REWARD:
		case E_MAIL_TYPE.eMT_SHOP:
		case E_MAIL_TYPE.eMT_NETWORK_REWARD:
			ui.GetTextElement("TxtSender").Text = m_CommonStringTBL.GetString( 220742/*관리자*/);
			break;
		case E_MAIL_TYPE.eMT_USER:
			// Only user mail shows a sender line, formatted as string 220743, a colon and the
			// sender name.
			ui.GetTextElement("TxtSender").Text = string.Format("{0} : {1}", m_CommonStringTBL.GetString(220743/*보낸 사람*/) ,m.SenderName);
			break;
		}
		
		if(m.ItemCode > 0)
		{
			string szPath = null;
			E_MAIL_ITEM_TYPE type = (E_MAIL_ITEM_TYPE)m.ItemType;
			
			// Pushes the icon 10 units along z. It is pulled back and given a texture only when
			// the item table has the code, so an unknown code leaves it displaced with no texture.
			ui.GetElement("ItemIcon").transform.Translate(new Vector3(0.0f,0.0f,10.0f));
			
			ui.GetTextElement("TxtRecvItemName").Text = string.Empty;
			switch(type)
			{
			case E_MAIL_ITEM_TYPE.E_ITEM:
				ItemInfo info = null;
				
				BItemTBL tbl = (BItemTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL);

				if(tbl.FindFromTBL(m.ItemCode, out info) == true)
				{
					// Point and cash items show the count and a unit string, stacked items add the
					// item name, and any other item shows name, count and string 220747. For a
					// point item with count 500 the text is string 220678, " : 500 " and string
					// 220744.
					if(info.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_POINT)
					{
						ui.GetTextElement("TxtRecvItemName").Text = string.Format("{0} : {1} {2}",m_CommonStringTBL.GetString( 220678 /*내용*/),m.nItemCount.ToString() , m_CommonStringTBL.GetString( 220744 /*포인트*/));
					}
					else if(info.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_CASH)
					{
						ui.GetTextElement("TxtRecvItemName").Text = string.Format("{0} : {1} {2}",m_CommonStringTBL.GetString( 220678 /*내용*/),m.nItemCount.ToString() , m_CommonStringTBL.GetString( 220745 /*캐쉬*/));
					}
					else if(info.ItemProperty == ItemInfo.E_ITEM_PROPERTY.E_STACKED)
					{
						ui.GetTextElement("TxtRecvItemName").Text = string.Format("{0} : {1} {2} {3}",m_CommonStringTBL.GetString( 220678 /*내용*/),info.ItemName,m.nItemCount.ToString() , m_CommonStringTBL.GetString( 220746 /*개*/));
					}
					else
					{
						ui.GetTextElement("TxtRecvItemName").Text = string.Format("{0} : {1} {2} {3}",m_CommonStringTBL.GetString( 220678 /*내용*/),info.ItemName,m.nItemCount.ToString(),  m_CommonStringTBL.GetString( 220747 /*일간*/));
					}

					ui.GetElement("ItemIcon").transform.Translate(new Vector3(0.0f,0.0f,-10.0f));
					
					// The icon texture is loaded from the icon asset bundle under "Texture/" plus
					// the item's icon name.
					szPath = "Texture/" + info.ItemIcon;				
					ui.GetElement("ItemIcon").GetComponent<UIButton>().SetTexture(AssetBundleManager.LoadAssetBundleData("AssetBundle_Texture_Icon", szPath) as Texture2D);
				}

				break;
				
			// Item types other than E_ITEM show a dash placeholder and no icon.
			default :
				ui.GetTextElement("TxtRecvItemName").Text = "---";
				break;			
			}
		}
		else
		{
			ui.GetTextElement("TxtRecvItemName").gameObject.SetActive(false);
		}
		

		// At 24 hours or more the time is shown in whole days by integer division, otherwise in
		// hours. For example, 50 hours shows 2 followed by string 220748, and 5 hours shows 5
		// followed by string 220749.
		if(m.usRemainHour >=24)
		{
			ui.GetTextElement("TxtRemainTime").Text = string.Format("{0}{1}",(m.usRemainHour/24).ToString() , m_CommonStringTBL.GetString( 220748));
		}
		else
		{
			ui.GetTextElement("TxtRemainTime").Text = string.Format("{0}{1}",m.usRemainHour.ToString() , m_CommonStringTBL.GetString( 220749));
		}
		
		
		// The division is done on integers, so fRemain holds whole days. Under 24 hours gives red,
		// 24 to 167 hours gives yellow, and 168 or more gives green; for example, 30 hours gives
		// 1, which is yellow.
		float fRemain = m.usRemainHour / 24;
		
		if(fRemain < 1.0f)
		{
			ui.GetElement("RemainIcon").GetComponent<UIButton>().SetTexture((Texture2D)Resources.Load("UITexture/mailbox_red") );
			ui.GetTextElement("TxtRemainTime").Color = new Color(1.0f,0.0f,0.0f);
			ui.GetTextElement("TxtRemainTime2").Color = new Color(1.0f,0.0f,0.0f);
		}			
		else if(fRemain < 7.0f )
		{
			ui.GetElement("RemainIcon").GetComponent<UIButton>().SetTexture((Texture2D)Resources.Load("UITexture/mailbox_yellow") );
			ui.GetTextElement("TxtRemainTime").Color = new Color(1.0f,0.7f,0.0f);
			ui.GetTextElement("TxtRemainTime2").Color = new Color(1.0f,0.7f,0.0f);
		}
		else
		{
			ui.GetElement("RemainIcon").GetComponent<UIButton>().SetTexture((Texture2D)Resources.Load("UITexture/mailbox_green") );
			ui.GetTextElement("TxtRemainTime").Color = new Color( 0.0f , 1.0f , 0.6f);
			ui.GetTextElement("TxtRemainTime2").Color = new Color(0.0f,1.0f,0.6f);
		}
	
		// The entry keeps the clone and its buttons, so the click lookups can match them and
		// ClearElement can destroy the clone.
		MailBoxUID uid = new MailBoxUID();
		
		uid.MailUID = m.MailID;
		uid.MailElement = cloneControl;
		uid.btnDelete	= ui.GetElement("BtnDelete").gameObject;
		uid.btnRecv		= ui.GetElement("BtnRecv").gameObject;
		
		m_MailBoxUidList.Add(uid);

		MailList.GetComponent<UIScrollList>().AddItem(cloneControl);

		MailElementContainer.transform.Translate(10000.0f , 0.0f , 0.0f);
	}
	
	public uint GetSelectDeleteMailUID()
	{
		// Scans the tracked rows for the one whose delete button is the last clicked control. It
		// returns 0 when nothing was clicked or the click was not on a delete button.
		IUIObject control = MailList.GetComponent<UIScrollList>().LastClickedControl;
		if(control != null)
		{
			foreach(MailBoxUID uid in m_MailBoxUidList)
			{
				if(control.gameObject == uid.btnDelete)
				{
					return uid.MailUID;
				}
			}	
		}

		return 0;
	}
	
	public uint GetSelectRecvMailUID()
	{
		// Same lookup as the delete case, but matched against the receive buttons.
		IUIObject control = MailList.GetComponent<UIScrollList>().LastClickedControl;
		if(control != null)
		{
			foreach(MailBoxUID uid in m_MailBoxUidList)
			{
				if(control.gameObject == uid.btnRecv)
				{
					return uid.MailUID;
				}
			}	
		}

		return 0;
	}
	
	public override void Destroy()
	{
		ClearElement();
	}
	
	public override AutoSpriteControlBase GetControl(eGAME_UI eUI)
	{
		return null;
	}
	
	/////////////////////////////////////////////////////////////////////////////
	// facade
		
	public override bool ProcessFunction( eGAME_UI_FUNCTION eUIFunction, GameObject go1, GameObject go2)
	{
		return true;
	}	
	
	/////////////////////////////////////////////////////////////////////////////
	public override bool ProcessEvent( eGAME_UI_EVENT eUIEvent ,AutoSpriteControlBase control,ref POINTER_INFO ptr)
	{
		return true;
	}
	/////////////////////////////////////////////////////////////////////////////
	
	public override void Update()
	{
		if(!m_bEmpty)
		{
			UIScrollList list = MailList.GetComponent<UIScrollList>();
			
			// The flag is cleared first, so each time the list raises it only one delayed page
			// request is scheduled.
			if(list.IsDragToLimit() == true)
			{
				list.SetDrageToLimit(false);

				// 리스트 끝에 왔습니다. 디바이스에서 스크롤바가 멈춘 후 따라오는 버그 수정.
				m_Mono.Invoke( "OnDragToLimit", 0.1f ); 
			}
		}
	}	
}
