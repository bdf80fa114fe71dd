/*
 * Runs one persistent UI manager that drives the top bar, the shortcut buttons, the broadcast and
 * boast banners, and the popup that charges two currencies. Awake keeps a single instance alive
 * across scene loads. Start builds the GlobalUI widgets, and Init must run after Start because it
 * fills the price slots from the charge table. A purchase is a chain: a button sends
 * _REQ_PAY_START or _REQ_GOOGLE_START, the server replies through OnReceiveServerMessage, Android
 * billing is driven through the Java activity, and the activity's callbacks send the closing
 * packets. Update polls the mail count and hides each banner after ten seconds.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class GlobalUIManager : MonoBehaviour
{
	/// <summary>
	/// The single live manager. Awake sets it, and Instance returns null until the first Awake has
	/// run.
	/// </summary>
	private static GlobalUIManager instance = null;
	/// <summary>
	/// Cached by Init. The billing callbacks and result popups read strings from it, so they need
	/// Init to have run first.
	/// </summary>
	private BCommonStringTBL m_CommonStringTBL;
	/// <summary>
	/// Read once when the class loads. Every Android-only branch compares against this value
	/// instead of querying the platform again.
	/// </summary>
	private static RuntimePlatform _platform = Application.platform;
	/// <summary>
	/// Set by Init so that a second call returns at once and the price slots are not rebuilt.
	/// </summary>
	private bool m_bInitialize;
	private GlobalUI m_UI;
	/// <summary>
	/// Found by object name in Init, and left null if no "NetManager" object exists then. Every
	/// packet method writes through it.
	/// </summary>
	private s_NetManager NETMANAGER;
	/// <summary>
	/// The mail count last drawn. Update refreshes the icon only when the stored count differs from
	/// this value.
	/// </summary>
	private uint m_MailCount;
	/// <summary>
	/// Update adds frame time to this while it is Active and hides the boast banner once it passes
	/// 10 seconds. ShowUserBoast resets it.
	/// </summary>
	private CustomTimer m_UserBoastTimer;
	/// <summary>
	/// The same ten-second auto-hide timer, used for the broadcast banner and reset by
	/// ShowBroadCast.
	/// </summary>
	private CustomTimer m_BroadCastTimer;
	private int m_nPayLoad;
	/// <summary>
	/// The gold charge ID picked by a gold button, kept until the confirmation popup's OK sends it.
	/// Zero means none is pending.
	/// </summary>
	private int m_SelectedGoldID;
	/// <summary>
	/// A static z position that SceneChangeSetting passes to ChangeTutorialBtnZPos on every scene
	/// change.
	/// </summary>
	public static float m_fOrigTutoBtnZPos;
	/// <summary>
	/// The charge row of the star purchase in progress. PopupChargeStar and A_PAY_START set it;
	/// cancel, a consume error and the iPhone success callback reset it to 0.
	/// </summary>
	private int m_nUID;
	/// <summary>
	/// Set true whenever a purchase flow ends or fails, and false when GoogleStartBilling begins a
	/// new one.
	/// </summary>
	private bool m_bPurchase;
	private bool m_bExistsInventory;
	/// <summary>
	/// Six star product UIDs in the order Init meets matching rows. OnChargeStarNButton uses index
	/// N-1, so at most six matching rows fit.
	/// </summary>
	private uint[] m_PID = new uint[6];
	private byte m_btResult = 1;
	/// <summary>
	/// The transaction ID returned with A_PAY_START and passed on to requestPurchase.
	/// </summary>
	private string m_strTID = string.Empty;
	public static GlobalUIManager Instance
	{
		get
		{
			return GlobalUIManager.instance;
		}
	}
	/// <summary>
	/// If another instance is already registered on this same GameObject, this object is destroyed
	/// and not registered. If it sits on a different object, that older object is destroyed so the
	/// newest one wins. Either way the survivor is kept across scene loads.
	/// </summary>
	private void Awake()
	{
		if (GlobalUIManager.instance != null && GlobalUIManager.instance != this)
		{
			if (GlobalUIManager.instance.gameObject == base.gameObject)
			{
				UnityEngine.Object.Destroy(base.gameObject);
				return;
			}
			UnityEngine.Object.Destroy(GlobalUIManager.instance.gameObject);
		}
		GlobalUIManager.instance = this;
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
	}
	/// <summary>
	/// The timers and widgets are created here, so ShowBroadCast, ShowUserBoast and any m_UI access
	/// must not run before Start.
	/// </summary>
	private void Start()
	{
		this.m_UserBoastTimer = new CustomTimer();
		this.m_BroadCastTimer = new CustomTimer();
		this.m_UI = new GlobalUI();
		this.m_UI.Init();
	}
	/// <summary>
	/// Walks the charge table once. Rows with m_Type 1 fill the gold slots through counter num.
	/// Rows with m_Type 0 whose m_Market equals the app version fill the star slots through num2,
	/// and record their UID in m_PID through num3. num2 and num3 advance together, so star slot i
	/// always pairs with m_PID[i]. Example: the rows gold, star (market matches), star (other
	/// market), star (matches) give gold slot 0, then star slot 0 with m_PID[0], then star slot 1
	/// with m_PID[1].
	/// </summary>
	public void Init()
	{
		if (this.m_bInitialize)
		{
			return;
		}
		// GameObject.Find only sees active objects, so NETMANAGER stays null if the object is
		// missing or inactive at this moment.
		GameObject gameObject = GameObject.Find("NetManager");
		if (gameObject)
		{
			this.NETMANAGER = gameObject.GetComponent<s_NetManager>();
		}
		this.m_bInitialize = true;
		BCommonChargeTBL bCommonChargeTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_CHARGE_TBL) as BCommonChargeTBL;
		this.m_CommonStringTBL = (GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL);
		int num = 0;
		int num2 = 0;
		int num3 = 0;
		// Slot order follows the order in which GetChargeTBL's collection enumerates. Slot count
		// is bounded by the number of m_Gold and m_Star entries in GlobalUI.
		foreach (KeyValuePair<uint, BCommonCharge> current in bCommonChargeTBL.GetChargeTBL())
		{
			if (current.Value.m_Type == 1)
			{
				this.m_UI.m_Gold[num].m_UID = current.Key;
				this.m_UI.m_Gold[num].m_Star.GetComponent<SpriteText>().Text = current.Value.m_Gold.ToString();
				this.m_UI.m_Gold[num].m_Button.GetComponent<UIButton>().Text = current.Value.m_GoldCost.ToString();
				// A bonus of zero or less clears the label, so a stale bonus from an earlier fill
				// does not remain.
				if (current.Value.m_GoldBonus > 0)
				{
					this.m_UI.m_Gold[num].m_Bonus.GetComponent<SpriteText>().Text = "BONUS + " + current.Value.m_GoldBonus.ToString();
				}
				else
				{
					this.m_UI.m_Gold[num].m_Bonus.GetComponent<SpriteText>().Text = string.Empty;
				}
				num++;
			}
			else if (current.Value.m_Type == 0 && (int)current.Value.m_Market == UnityToApp.getVersion())
			{
				this.m_PID[num3] = current.Value.m_UID;
				num3++;
				this.m_UI.m_Star[num2].m_Star.GetComponent<SpriteText>().Text = current.Value.m_Star.ToString();
				if (current.Value.m_StarBonus > 0)
				{
					this.m_UI.m_Star[num2].m_Bonus.GetComponent<SpriteText>().Text = "BONUS + " + current.Value.m_StarBonus.ToString();
				}
				else
				{
					this.m_UI.m_Star[num2].m_Bonus.GetComponent<SpriteText>().Text = string.Empty;
				}
				// The price label is built per vendor. The eV_APPLE case also registers the
				// product with RalratiaBinding. A version matching none of these cases leaves the
				// button text unchanged, while the star count and bonus are still filled.
				switch ((E_VENDER)UnityToApp.getVersion())
				{
				case E_VENDER.eV_GOOGLE:
					this.m_UI.m_Star[num2].m_Button.GetComponent<UIButton>().Text = "$" + current.Value.m_StarCost.ToString();
					break;
				case E_VENDER.eV_SKT:
					// The cost is followed by a suffix from the string table with no space between
					// them.
					this.m_UI.m_Star[num2].m_Button.GetComponent<UIButton>().Text = string.Format("{0}{1}", current.Value.m_StarCost.ToString(), this.m_CommonStringTBL.GetString(220796u));
					break;
				case E_VENDER.eV_APPLE:
					this.m_UI.m_Star[num2].m_Button.GetComponent<UIButton>().Text = "$" + current.Value.m_StarCost.ToString();
					RalratiaBinding.addPurchasesItem((int)current.Value.m_UID, current.Value.m_PID);
					break;
				}
				num2++;
			}
		}
		this.SetTopbarTeamIcon();
	}
	/// <summary>
	/// Resolves the logo in two steps: the team UID gives a BTeam row, its m_Team gives a
	/// BPlayerTeam row, and that row's m_NewIcon names a material under Resources. For example,
	/// m_NewIcon "abc" loads "UITexture/Materials/abc". If either lookup fails, an error is logged
	/// and the logo is left as it was. The name label is set only after the first lookup succeeds.
	/// Nothing happens when m_TBLManager is null.
	/// </summary>
	public void SetTopbarTeamIcon()
	{
		uint teamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		if (GlobalData.GetLevelManager().m_TBLManager != null)
		{
			BTeamTBL bTeamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
			BTeam bTeam = null;
			if (!bTeamTBL.FindFromTBL(teamUID, out bTeam))
			{
				Debug.LogError("BTeamTBL ID not Exist!! ID : " + teamUID);
				return;
			}
			this.m_UI.m_TeamName.GetComponent<SpriteText>().Text = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamName;
			BPlayerTeamTBL bPlayerTeamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;
			BPlayerTeam bPlayerTeam = null;
			if (!bPlayerTeamTBL.FindFromTBL(bTeam.m_Team, out bPlayerTeam))
			{
				Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + teamUID);
				return;
			}
			string path = "UITexture/Materials/" + bPlayerTeam.m_NewIcon;
			Material material = Resources.Load(path) as Material;
			this.m_UI.m_TeamLogo.GetComponent<UIButton>().SetMaterial(material);
		}
	}
	/// <summary>
	/// Called with the payload string from the native side. It clears the pending UID and TID,
	/// shows the loading popup, and reports success with R_PAY_END result 0. int.Parse throws
	/// FormatException on a payload that is not numeric.
	/// </summary>
	public void onIphoneBillingSuccess(string payload)
	{
		this.m_nUID = 0;
		this.m_strTID = string.Empty;
		Debug.Log("onIphoneBillingSuccess");
		GameUI.ActiveLoadingUI(true, this.m_CommonStringTBL.GetString(220797u));
		this._REQ_PAY_END(0, int.Parse(payload));
	}
	/// <summary>
	/// Only the exact string "onItemPurchaseComplete" counts as success and sends R_PAY_END with
	/// result 0 and payload 100. Anything else, including null, sends result 1 with payload 0 and
	/// hides the loading popup.
	/// </summary>
	private void onGameSKTBillingEvent(string _arg)
	{
		string text = _arg;
		if (text != null && text == "onItemPurchaseComplete")
		{
			GameUI.ActiveLoadingUI(true, this.m_CommonStringTBL.GetString(220797u));
			this._REQ_PAY_END(0, 100);
		}
		else
		{
			this._REQ_PAY_END(1, 0);
			GameUI.ActiveLoadingUI(false, string.Empty);
		}
	}
	/// <summary>
	/// Every packet follows the same pattern: SerializeStart, select AES, write the fields, then
	/// SerializeEnd. The server reads the fields in the order they are written, so that order must
	/// match.
	/// </summary>
	private void _NOTIFY_GOOGLE_CONSUME(string strTID)
	{
		this.NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GOOGLE_CONSUME);
		this.NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
		this.NETMANAGER.Write.Serialize(strTID);
		this.NETMANAGER.Write.SerializeEnd();
	}
	/// <summary>
	/// Sends only when nUID names an existing charge row. Otherwise no packet goes out and no
	/// loading popup is shown.
	/// </summary>
	private void _REQ_GOOGLE_START(int nUID)
	{
		BCommonChargeTBL bCommonChargeTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_CHARGE_TBL) as BCommonChargeTBL;
		BCommonCharge bCommonCharge = null;
		if (bCommonChargeTBL.FindFromTBL((uint)nUID, out bCommonCharge))
		{
			GameUI.ActiveLoadingUI(true, string.Empty);
			this.NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GOOGLE_START);
			this.NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
			this.NETMANAGER.Write.Serialize(nUID);
			this.NETMANAGER.Write.SerializeEnd();
		}
	}
	/// <summary>
	/// App version 0 is diverted to _REQ_GOOGLE_START, which sends only the ID. Other versions send
	/// the ID with device identifiers, the model and the version name. An unknown ID sends nothing.
	/// </summary>
	private void _REQ_PAY_START(int nUID)
	{
		if ((int)UnityToApp.getVersion() == 0)
		{
			this._REQ_GOOGLE_START(nUID);
			return;
		}
		BCommonChargeTBL bCommonChargeTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_CHARGE_TBL) as BCommonChargeTBL;
		BCommonCharge bCommonCharge = null;
		if (bCommonChargeTBL.FindFromTBL((uint)nUID, out bCommonCharge))
		{
			GameUI.ActiveLoadingUI(true, string.Empty);
			this.NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_PAY_START);
			this.NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
			this.NETMANAGER.Write.Serialize(nUID);
			this.NETMANAGER.Write.Serialize(UnityToApp.getUDID());
			this.NETMANAGER.Write.Serialize(UnityToApp.getUUID());
			this.NETMANAGER.Write.Serialize(UnityToApp.getPhoneNumber());
			string text = SystemInfo.deviceModel;
			// The model is cut to its first 15 characters. Shorter names pass through unchanged.
			if (text.Length > 15)
			{
				text = text.Substring(0, 15);
			}
			this.NETMANAGER.Write.Serialize(text);
			string text2 = UnityToApp.getVersionName();
			// The version name keeps at most 5 characters. For example, "1.2.10" is sent as
			// "1.2.1".
			if (text2.Length > 5)
			{
				text2 = text2.Substring(0, 5);
			}
			this.NETMANAGER.Write.Serialize(text2);
			this.NETMANAGER.Write.SerializeEnd();
		}
	}
	/// <summary>
	/// Sends a result byte followed by the int payload. Both the iPhone and event callbacks use it,
	/// with 0 meaning success there.
	/// </summary>
	public void _REQ_PAY_END(byte btResult, int nPayload)
	{
		this.NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_PAY_END);
		this.NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
		this.NETMANAGER.Write.Serialize(btResult);
		this.NETMANAGER.Write.Serialize(nPayload);
		this.NETMANAGER.Write.SerializeEnd();
	}
	/// <summary>
	/// The signature and JSON arrive already URL-escaped from onGoogleBillingPurchaseSuccess.
	/// Device fields follow in the order phone number, UDID, UUID, which differs from the order in
	/// _REQ_PAY_START. The same 15- and 5-character cuts apply.
	/// </summary>
	public void _REQ_GOOGLE_END(string strPID, string strTID, string strSingature, string strOriginalJson)
	{
		this.NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GOOGLE_END);
		this.NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
		this.NETMANAGER.Write.Serialize(strPID);
		this.NETMANAGER.Write.Serialize(strTID);
		this.NETMANAGER.Write.Serialize(strSingature);
		this.NETMANAGER.Write.Serialize(strOriginalJson);
		this.NETMANAGER.Write.Serialize(UnityToApp.getPhoneNumber());
		this.NETMANAGER.Write.Serialize(UnityToApp.getUDID());
		this.NETMANAGER.Write.Serialize(UnityToApp.getUUID());
		string text = SystemInfo.deviceModel;
		if (text.Length > 15)
		{
			text = text.Substring(0, 15);
		}
		this.NETMANAGER.Write.Serialize(text);
		string text2 = UnityToApp.getVersionName();
		if (text2.Length > 5)
		{
			text2 = text2.Substring(0, 5);
		}
		this.NETMANAGER.Write.Serialize(text2);
		this.NETMANAGER.Write.SerializeEnd();
	}
	/// <summary>
	/// The OK callback named in the E_PAY_RESULT popup. When GetClassType returns 6, the game
	/// manager is cast to HDLSceneManager and told the payment ended.
	/// </summary>
	public void PayOkPopupClose()
	{
		GameUI.ActiveOKPopup(false, string.Empty, null, string.Empty, 40u);
		if (GlobalData.GetGameManager().GetClassType() == 6)
		{
			HDLSceneManager hDLSceneManager = GlobalData.GetGameManager() as HDLSceneManager;
			hDLSceneManager.PaymentEnd();
		}
	}
	/// <summary>
	/// Each case reads its reply fields in a fixed order that must match the server's writes. An
	/// unlisted type returns without reading anything.
	/// </summary>
	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{
		switch (pType)
		{
		// The reply carries a charge ID, a result byte and a transaction string. Only result 0
		// with a known row of m_Type 0 launches the Android purchase. It passes the server's
		// transaction string and the row UID as text.
		case PROTOCAL_TYPE.A_GOOGLE_START:
		{
			int num = this.NETMANAGER.Read.ReadInt32();
			byte b = this.NETMANAGER.Read.ReadByte();
			string text = this.NETMANAGER.Read.ReadString();
			if (b == 0)
			{
				BCommonChargeTBL bCommonChargeTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_CHARGE_TBL) as BCommonChargeTBL;
				BCommonCharge bCommonCharge = null;
				if (bCommonChargeTBL.FindFromTBL((uint)num, out bCommonCharge))
				{
					if (bCommonCharge.m_Type == 0)
					{
						GlobalData.GetLevelManager().SetNetResumr(false);
						this.requestPurchase(base.gameObject, bCommonCharge.m_PID, bCommonCharge.m_ProductName, text, bCommonCharge.m_UID.ToString());
					}
				}
			}
			break;
		}
		case PROTOCAL_TYPE.A_GOOGLE_END:
		{
			byte b2 = this.NETMANAGER.Read.ReadByte();
			// Results 0 and 99 change nothing here. Any other code ends the flow and hides the
			// loading popup, and code 3 also consumes the pending purchase first.
			if (b2 != 0 && b2 != 99)
			{
				if (b2 == 3)
				{
					this.GoogleConsumePurchase(base.gameObject);
				}
				this.m_bPurchase = true;
				this.m_bExistsInventory = false;
				GameUI.ActiveLoadingUI(false, string.Empty);
			}
			break;
		}
		// On success, the UID and TID are stored before the purchase is launched. On an iPhone no
		// request is made here, and the stored values remain for the native flow. A non-zero
		// result ends the flow and shows a failure popup.
		case PROTOCAL_TYPE.A_PAY_START:
		{
			int num2 = this.NETMANAGER.Read.ReadInt32();
			byte b3 = this.NETMANAGER.Read.ReadByte();
			string text2 = this.NETMANAGER.Read.ReadString();
			if (b3 == 0)
			{
				BCommonChargeTBL bCommonChargeTBL2 = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_CHARGE_TBL) as BCommonChargeTBL;
				BCommonCharge bCommonCharge2 = null;
				if (bCommonChargeTBL2.FindFromTBL((uint)num2, out bCommonCharge2))
				{
					this.m_nUID = num2;
					this.m_strTID = text2;
					if (bCommonCharge2.m_Type == 0)
					{
						if (GlobalUIManager._platform != RuntimePlatform.IPhonePlayer)
						{
							GlobalData.GetLevelManager().SetNetResumr(false);
							this.requestPurchase(base.gameObject, bCommonCharge2.m_PID, bCommonCharge2.m_ProductName, this.m_strTID, bCommonCharge2.m_UID.ToString());
						}
					}
				}
			}
			else
			{
				this.m_bExistsInventory = false;
				this.m_bPurchase = true;
				GameUI.ActiveLoadingUI(false, string.Empty);
				GameUI.ActiveOKPopup(true, this.m_CommonStringTBL.GetString(220799u), null, string.Empty, 40u);
			}
			break;
		}
		case PROTOCAL_TYPE.A_PAY_END:
		{
			byte b4 = this.NETMANAGER.Read.ReadByte();
			byte b5 = this.NETMANAGER.Read.ReadByte();
			// Any non-zero byte ends the flow. When both bytes are 0, the loading popup stays up
			// until E_PAY_RESULT arrives.
			if (b4 != 0 || b5 != 0)
			{
				this.m_bPurchase = true;
				this.m_bExistsInventory = false;
				GameUI.ActiveLoadingUI(false, string.Empty);
			}
			break;
		}
		// The loading popup is hidden first in every case. Results 0 and 99 both consume the
		// purchase on app version 0, but only 0 credits cash. For example, b6 = 0 and num3 = 50
		// add 50 to cash and show "50 " plus the table string. With 99, the purchase is consumed
		// and no popup is shown.
		case PROTOCAL_TYPE.E_PAY_RESULT:
		{
			byte b6 = this.NETMANAGER.Read.ReadByte();
			int num3 = this.NETMANAGER.Read.ReadInt32();
			GameUI.ActiveLoadingUI(false, string.Empty);
			if (b6 == 0 || b6 == 99)
			{
				if ((int)UnityToApp.getVersion() == 0)
				{
					this.GoogleConsumePurchase(base.gameObject);
				}
				if (b6 == 0)
				{
					GlobalData.GetLevelManager().UpdateGameCash(num3);
					this.UpdateStar();
					GameUI.ActiveOKPopup(true, string.Format("{0} {1}", num3, this.m_CommonStringTBL.GetString(220800u)), this, "PayOkPopupClose", 40u);
				}
			}
			else
			{
				this.m_bPurchase = true;
				this.m_bExistsInventory = false;
				GameUI.ActiveOKPopup(true, this.m_CommonStringTBL.GetString(220799u), null, string.Empty, 40u);
			}
			break;
		}
		// A gold charge takes the first int from cash and adds the second to points. For example,
		// 10 and 1000 give cash -10 and points +1000. Both labels are then redrawn.
		case PROTOCAL_TYPE.E_CHARGE_RESULT:
		{
			int num4 = this.NETMANAGER.Read.ReadInt32();
			int num5 = this.NETMANAGER.Read.ReadInt32();
			GlobalData.GetLevelManager().UpdateGameCash(-num4);
			GlobalData.GetLevelManager().UpdateGamePoint(num5);
			this.UpdateStar();
			this.UpdateGold();
			GameUI.ActiveLoadingUI(false, string.Empty);
			GameUI.ActiveOKPopup(true, string.Format("{0} {1}", num5, this.m_CommonStringTBL.GetString(220800u)), null, string.Empty, 40u);
			break;
		}
		default:
			return;
		}
	}
	/// <summary>
	/// The average is truncated by the int cast, so 72.9 becomes 72. That value picks the icon, the
	/// progress grade and the label.
	/// </summary>
	public void SetTeamRate(TeamRate teamRate)
	{
		int num = (int)teamRate.GetAvg();
		string teamRateIcon = Utility.GetTeamRateIcon(num);
		this.m_UI.m_TopBarTeamRateIcon.GetComponent<UIButton>().SetTexture(Resources.Load(teamRateIcon) as Texture2D);
		this.m_UI.m_TopBarTeamRateProgress.GetComponent<UIProgressBar>().Value = (float)Utility.GetTeamRateGrade(num);
		this.m_UI.m_TopBarTeamRateIconValue.GetComponent<SpriteText>().Text = num.ToString();
	}
	public void AllDeactive()
	{
		this.OnCloseButton();
		this.ShowTopbar(false);
		this.ShowShortcut(false);
		this.ShowBroadCast(false);
	}
	/// <summary>
	/// Unlike AllDeactive, this also hides the boast banner and the mission push icon.
	/// </summary>
	public void SetDefaultState()
	{
		this.OnCloseButton();
		this.ShowBroadCast(false);
		this.ShowUserBoast(false);
		this.SetActive_MissionPushIcon(false);
		this.ShowTopbar(false);
		this.ShowShortcut(false);
	}
	/// <summary>
	/// The mail check calls UpdateMailCount only when the counts differ. If the shortcut widgets
	/// are missing, m_MailCount is never updated and the call repeats every frame.
	/// </summary>
	private void Update()
	{
		if (GlobalData.GetLevelManager() != null && this.m_MailCount != GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_usMailCount)
		{
			this.UpdateMailCount();
		}
		if (this.m_BroadCastTimer != null && this.m_BroadCastTimer.Active)
		{
			this.m_BroadCastTimer.Time += Time.deltaTime;
			if (this.m_BroadCastTimer.Time > 10f)
			{
				this.ShowBroadCast(false);
			}
		}
		if (this.m_UserBoastTimer != null && this.m_UserBoastTimer.Active)
		{
			this.m_UserBoastTimer.Time += Time.deltaTime;
			if (this.m_UserBoastTimer.Time > 10f)
			{
				this.ShowUserBoast(false);
			}
		}
	}
	/// <summary>
	/// A sleep timeout of -2 is Unity's SleepTimeout.SystemSetting. The three result scenes keep
	/// whatever timeout they set. The top bar is hidden and then shown again, and the shortcut
	/// buttons are reset only while their group is active.
	/// </summary>
	public void SceneChangeSetting()
	{
		if (GlobalData.GetLevelManager().GetCurrentScene() != GameScene.LeagueMatchResultScene && GlobalData.GetLevelManager().GetCurrentScene() != GameScene.PostSeasonMatchResultScene && GlobalData.GetLevelManager().GetCurrentScene() != GameScene.Network_BattleModeResultScene)
		{
			Screen.sleepTimeout = -2;
		}
		GameUI.s_IsActive_CommonPopup = false;
		this.ShowTopbar(false);
		this.ShowTopbar(true);
		UIButton uIButton = null;
		UIButton uIButton2 = null;
		UIButton uIButton3 = null;
		UIButton uIButton4 = null;
		UIButton uIButton5 = null;
		UIButton uIButton6 = null;
		UIButton uIButton7 = null;
		UIButton uIButton8 = null;
		UIButton uIButton9 = null;
		// The buttons are found by name, which only works while they are active, so this block
		// runs only when the shortcut group is shown. Time.timeScale is also restored to 1 here.
		if (this.m_UI.m_ShortcutGroup.activeSelf)
		{
			Time.timeScale = 1f;
			uIButton = this.m_UI.m_ShortcutBackBtn.GetComponent<UIButton>();
			uIButton2 = GameObject.Find("Shortcut_HelpButton").GetComponent<UIButton>();
			uIButton3 = GameObject.Find("Shortcut_TeamButton").GetComponent<UIButton>();
			uIButton4 = GameObject.Find("Shortcut_ShopButton").GetComponent<UIButton>();
			uIButton5 = GameObject.Find("Shortcut_RankingButton").GetComponent<UIButton>();
			uIButton6 = GameObject.Find("Shortcut_MailButton").GetComponent<UIButton>();
			uIButton7 = GameObject.Find("Shortcut_TutorialButton").GetComponent<UIButton>();
			uIButton8 = GameObject.Find("Shortcut_SettingButton").GetComponent<UIButton>();
			uIButton9 = GameObject.Find("Shortcut_MissionButton").GetComponent<UIButton>();
			uIButton.controlIsEnabled = true;
			// The back button gets the cancel sound and every other button shares the OK sound.
			// Both sound objects must exist, or the .audio access throws.
			uIButton.soundOnClick = GameObject.Find("Eff_Cancel").audio;
			uIButton.SetState(0);
			AudioSource soundOnClick = GameObject.Find("Eff_OK").audio;
			uIButton2.controlIsEnabled = true;
			uIButton2.soundOnClick = soundOnClick;
			uIButton2.SetState(0);
			uIButton3.controlIsEnabled = true;
			uIButton3.soundOnClick = soundOnClick;
			uIButton3.SetState(0);
			uIButton4.controlIsEnabled = true;
			uIButton4.soundOnClick = soundOnClick;
			uIButton4.SetState(0);
			uIButton5.controlIsEnabled = true;
			uIButton5.soundOnClick = soundOnClick;
			uIButton5.SetState(0);
			uIButton6.controlIsEnabled = true;
			uIButton6.soundOnClick = soundOnClick;
			uIButton6.SetState(0);
			uIButton8.controlIsEnabled = true;
			uIButton8.soundOnClick = soundOnClick;
			uIButton8.SetState(0);
			uIButton7.soundOnClick = soundOnClick;
			uIButton7.SetState(0);
			uIButton9.controlIsEnabled = true;
			uIButton9.soundOnClick = soundOnClick;
			uIButton9.SetState(0);
			if (GlobalData.GetLevelManager().GetCurrentScene() != GameScene.SinglePlayMenuScene)
			{
				uIButton7.controlIsEnabled = true;
				uIButton7.controlIsEnabled = false;
			}
			// The button for the current scene is disabled so it cannot push that same scene
			// again.
			switch (GlobalData.GetLevelManager().GetCurrentScene())
			{
			case GameScene.TeamManagementScene:
				uIButton3.controlIsEnabled = false;
				break;
			case GameScene.ShopScene:
				uIButton4.controlIsEnabled = false;
				break;
			case GameScene.MailBoxScene:
				uIButton6.controlIsEnabled = false;
				break;
			case GameScene.RankScene:
				uIButton5.controlIsEnabled = false;
				break;
			case GameScene.OptionScene:
				uIButton8.controlIsEnabled = false;
				break;
			case GameScene.HelpScene:
				uIButton2.controlIsEnabled = false;
				break;
			case GameScene.MissionScene:
				uIButton9.controlIsEnabled = false;
				break;
			}
		}
		// Runs on every scene change whether or not the shortcut group is shown.
		GlobalUIManager.ChangeTutorialBtnZPos(GlobalUIManager.m_fOrigTutoBtnZPos);
		GlobalData.GetTutorialManager().ReInit();
		GameUI.CloseMissionAssignPopup();
		GlobalData.GetLevelManager().SetLogoSceneManager(null);
	}
	public void SetActive_MissionPushIcon(bool bActive)
	{
		this.m_UI.m_ShortcutGroup_MissionPush.SetActive(bActive);
	}
	public void ShowTopbar(bool show)
	{
		this.m_UI.m_TopBarGroup.SetActive(show);
	}
	public void ShowShortcut(bool show)
	{
		this.m_UI.m_ShortcutGroup.SetActive(show);
	}
	/// <summary>
	/// Showing restarts the ten-second timer from zero. Hiding stops it.
	/// </summary>
	private void ShowUserBoast(bool show)
	{
		this.m_UI.m_UserBoastGroup.SetActive(show);
		this.m_UserBoastTimer.Active = show;
		this.m_UserBoastTimer.Time = 0f;
	}
	/// <summary>
	/// The year text keeps everything after its first two characters, so "2013" becomes "13". The
	/// boast type chooses the second line and which one of three backgrounds is shown. An unknown
	/// type leaves the previous second line and backgrounds as they were.
	/// </summary>
	private void SetUserBoast(string userName, BPlayerCardBaseInfo player, byte enchantCount, byte type)
	{
		this.m_UI.m_UserBoastCardYear.GetComponent<SpriteText>().Text = player.GetYear().ToString().Substring(2);
		this.m_UI.m_UserBoastCardGrade.GetComponent<SpriteText>().Text = player.GetGrade().ToString();
		this.m_UI.m_UserBoastCardName.GetComponent<SpriteText>().Text = player.GetName();
		BCommonStringTBL bCommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		this.m_UI.m_UserBoastText1.GetComponent<SpriteText>().Text = userName + " " + bCommonStringTBL.GetString(220453u) + " " + Utility.GetPlayerKindText((PLAYERCARD_KIND)((int)player.GetKind()));
		switch ((eUSER_BOAST_TYPE)type)
		{
		case eUSER_BOAST_TYPE.E_CARD_OBTAIN:
			this.m_UI.m_UserBoastText2.GetComponent<SpriteText>().Text = bCommonStringTBL.GetString(220416u);
			this.m_UI.m_UserBoastBack1.SetActive(false);
			this.m_UI.m_UserBoastBack2.SetActive(false);
			this.m_UI.m_UserBoastBack3.SetActive(true);
			break;
		case eUSER_BOAST_TYPE.E_CARD_MIX:
			this.m_UI.m_UserBoastText2.GetComponent<SpriteText>().Text = bCommonStringTBL.GetString(220451u);
			this.m_UI.m_UserBoastBack1.SetActive(false);
			this.m_UI.m_UserBoastBack2.SetActive(true);
			this.m_UI.m_UserBoastBack3.SetActive(false);
			break;
		case eUSER_BOAST_TYPE.E_CARD_ENCHANT:
			this.m_UI.m_UserBoastText2.GetComponent<SpriteText>().Text = string.Concat(new object[]
			{
				"+",
				enchantCount,
				" ",
				bCommonStringTBL.GetString(220452u)
			});
			this.m_UI.m_UserBoastBack1.SetActive(true);
			this.m_UI.m_UserBoastBack2.SetActive(false);
			this.m_UI.m_UserBoastBack3.SetActive(false);
			break;
		}
	}
	/// <summary>
	/// The banner is suppressed while the scene is None or PreLoading, and when GetClassType
	/// returns 6 or 2. The banner is shown before its text is filled.
	/// </summary>
	public void SetUserBoast(string userName, uint playerUID, byte enchantCount, byte type)
	{
		if (GlobalData.GetLevelManager().GetCurrentScene() == GameScene.None || GlobalData.GetLevelManager().GetCurrentScene() == GameScene.PreLoadingScene)
		{
			return;
		}
		if (GlobalData.GetGameManager().GetClassType() == 6 || GlobalData.GetGameManager().GetClassType() == 2)
		{
			return;
		}
		this.ShowUserBoast(true);
		BPlayerCardBaseInfo bPlayerCardBaseInfo = new BPlayerCardBaseInfo();
		bPlayerCardBaseInfo.initialize(playerUID);
		this.SetUserBoast(userName, bPlayerCardBaseInfo, enchantCount, type);
	}
	private void ShowBroadCast(bool show)
	{
		this.m_UI.m_BroadCastGroup.SetActive(show);
		this.m_BroadCastTimer.Active = show;
		this.m_BroadCastTimer.Time = 0f;
	}
	private void SetBroadCast(string text)
	{
		this.m_UI.m_BroadCastText.GetComponent<SpriteText>().Text = text;
	}
	/// <summary>
	/// The same scene checks apply as for the boast banner, but class types 6 and 2 block only
	/// broadcasts of type 1.
	/// </summary>
	public void SetBroadCast(string text, byte type)
	{
		if (GlobalData.GetLevelManager().GetCurrentScene() == GameScene.None || GlobalData.GetLevelManager().GetCurrentScene() == GameScene.PreLoadingScene)
		{
			return;
		}
		if (type == 1 && (GlobalData.GetGameManager().GetClassType() == 6 || GlobalData.GetGameManager().GetClassType() == 2))
		{
			return;
		}
		this.ShowBroadCast(true);
		this.SetBroadCast(text);
	}
	public void UpdateStar()
	{
		int nCash = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nCash;
		this.m_UI.m_CashText.GetComponent<SpriteText>().Text = nCash.ToString();
	}
	public void UpdateGold()
	{
		int num = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nPoint;
		this.m_UI.m_MoneyText.GetComponent<SpriteText>().Text = num.ToString();
	}
	/// <summary>
	/// When GetClassType returns 6, HDLSceneManager also closes its star charge popup.
	/// </summary>
	public void OnCloseButton()
	{
		this.m_UI.m_PaymentGroup.SetActive(false);
		if (GlobalData.GetGameManager().GetClassType() == 6)
		{
			HDLSceneManager hDLSceneManager = GlobalData.GetGameManager() as HDLSceneManager;
			hDLSceneManager.CloseStarChargePopup();
		}
	}
	public void OpenChargePopup(bool bGold)
	{
		if (bGold)
		{
			this.OnGoldChargeButton();
		}
		else
		{
			this.OnStarChargeButton();
		}
	}
	public bool IsPaymentPopupActive()
	{
		return this.m_UI.m_PaymentGroup.activeSelf;
	}
	private void OnGoldChargeButton()
	{
		this.m_UI.m_PaymentGroup.SetActive(true);
		this.m_UI.m_PaymentGoldGroup.SetActive(true);
		this.m_UI.m_PaymentStarGroup.SetActive(false);
		// The title joins two table strings with a space. The star popup uses the same format.
		this.m_UI.m_PaymentTitle.GetComponent<SpriteText>().Text = string.Format("{0} {1}", this.m_CommonStringTBL.GetString(220271u), this.m_CommonStringTBL.GetString(220801u));
	}
	/// <summary>
	/// Resets both purchase flags, then on Android asks the Java activity to start billing. The
	/// listener's GameObject name is passed so results can be sent back to it, where
	/// onGoogleBillingStartResult receives them. The using blocks release the JNI references after
	/// each call.
	/// </summary>
	public void GoogleStartBilling(GameObject listener)
	{
		this.m_bExistsInventory = false;
		this.m_bPurchase = false;
		if (GlobalUIManager._platform == RuntimePlatform.Android)
		{
			GlobalData.GetLevelManager().SetNetResumr(false);
			using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					androidJavaObject.Call("StartBilling", new object[]
					{
						listener.name
					});
				}
			}
		}
	}
	private void GoogleLoadInventory(GameObject listener)
	{
		if (GlobalUIManager._platform == RuntimePlatform.Android)
		{
			GlobalData.GetLevelManager().SetNetResumr(false);
			using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					androidJavaObject.Call("LoadInventory", new object[]
					{
						listener.name
					});
				}
			}
		}
	}
	private void GoogleQueryInventory(GameObject listener, string pID)
	{
		if (GlobalUIManager._platform == RuntimePlatform.Android)
		{
			GlobalData.GetLevelManager().SetNetResumr(false);
			using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					androidJavaObject.Call("QueryInventory", new object[]
					{
						listener.name,
						pID
					});
				}
			}
		}
	}
	private void GoogleConsumePurchase(GameObject listener)
	{
		Debug.Log("GoogleConsumePurchase");
		if (GlobalUIManager._platform == RuntimePlatform.Android)
		{
			GlobalData.GetLevelManager().SetNetResumr(false);
			using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					androidJavaObject.Call("consumePurchase", new object[]
					{
						listener.name
					});
				}
			}
		}
	}
	/// <summary>
	/// Only "success" continues the chain by loading the inventory. Any other reply stops it.
	/// </summary>
	private void onGoogleBillingStartResult(string arg)
	{
		if (arg == "success")
		{
			this.GoogleLoadInventory(base.gameObject);
		}
	}
	/// <summary>
	/// Expects "pid|tid". For example, "p1|t9" gives pID "p1" and pTID "t9". "failure" and an empty
	/// string stop here, and a string without '|' has no second element, so array[1] would throw.
	/// The product is matched by app version and PID, and the purchase is requested again with the
	/// existing transaction ID.
	/// </summary>
	private void onGoogleBillingLoadInventoryResult(string arg)
	{
		if (arg != "failure")
		{
			if (arg == string.Empty)
			{
				return;
			}
			string[] array = arg.Split(new char[]
			{
				"|"[0]
			});
			string pID = array[0];
			string pTID = array[1];
			BCommonChargeTBL bCommonChargeTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_CHARGE_TBL) as BCommonChargeTBL;
			BCommonCharge bCommonCharge = null;
			if (bCommonChargeTBL.FindPID((int)UnityToApp.getVersion(), pID, out bCommonCharge))
			{
				this.requestPurchase(base.gameObject, bCommonCharge.m_PID, bCommonCharge.m_ProductName, pTID, bCommonCharge.m_UID.ToString());
			}
		}
	}
	/// <summary>
	/// Expects exactly four '|' fields: PID, TID and two strings that are URL-escaped before
	/// R_GOOGLE_END is sent. Any other count ends the flow without sending a packet.
	/// </summary>
	private void onGoogleBillingPurchaseSuccess(string arg)
	{
		string[] array = arg.Split(new char[]
		{
			"|"[0]
		});
		if (array.Length == 4)
		{
			string pID = array[0];
			string pTID = array[1];
			string arg0 = array[2];
			string arg2 = array[3];
			GameUI.ActiveLoadingUI(true, string.Empty);
			this._REQ_GOOGLE_END(pID, pTID, this.GoogleVerifyString(arg0), this.GoogleVerifyString(arg2));
		}
		else
		{
			GameUI.ActiveLoadingUI(true, string.Empty);
			this.m_bPurchase = true;
			this.m_bExistsInventory = false;
		}
	}
	private void onGoogleBillingPurchaseFailed(string arg)
	{
		GameUI.ActiveLoadingUI(false, string.Empty);
	}
	private string GoogleVerifyString(string arg0)
	{
		string result = WWW.EscapeURL(arg0);
		return result;
	}
	/// <summary>
	/// Any reply other than "error" is taken as the consumed transaction ID and reported to the
	/// server.
	/// </summary>
	private void onGoogleBillingConsumeResult(string arg)
	{
		if (arg != "error")
		{
			this._NOTIFY_GOOGLE_CONSUME(arg);
		}
		else
		{
			this.m_nUID = 0;
			this.m_bPurchase = true;
			this.m_bExistsInventory = false;
		}
	}
	/// <summary>
	/// On app version 0, billing setup starts first. Its callback chain may resume a purchase left
	/// in the inventory before the popup is even used.
	/// </summary>
	private void OnStarChargeButton()
	{
		if ((int)UnityToApp.getVersion() == 0)
		{
			this.GoogleStartBilling(base.gameObject);
		}
		this.m_UI.m_PaymentGroup.SetActive(true);
		this.m_UI.m_PaymentGoldGroup.SetActive(false);
		this.m_UI.m_PaymentStarGroup.SetActive(true);
		this.m_UI.m_PaymentTitle.GetComponent<SpriteText>().Text = string.Format("{0} {1}", this.m_CommonStringTBL.GetString(220745u), this.m_CommonStringTBL.GetString(220801u));
	}
	/// <summary>
	/// Only Android can purchase. On other platforms the loading popup is hidden and a warning is
	/// logged, so the server flow just stops.
	/// </summary>
	private void requestPurchase(GameObject listener, string pID, string pName, string pTID, string pBPInfo)
	{
		if (GlobalUIManager._platform == RuntimePlatform.Android)
		{
			GlobalData.GetLevelManager().SetNetResumr(false);
			using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					androidJavaObject.Call("requestPurchase", new object[]
					{
						listener.name,
						pID,
						pName,
						pTID,
						pBPInfo
					});
				}
			}
		}
		else
		{
			GameUI.ActiveLoadingUI(false, string.Empty);
			Debug.LogWarning("Unable Payment From Unity Editor!!!");
		}
	}
	/// <summary>
	/// Sends the pending gold ID once, then clears it. A value of zero sends nothing.
	/// </summary>
	private void ChargeGoldOkBtn()
	{
		GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty);
		if (this.m_SelectedGoldID > 0)
		{
			this._REQ_PAY_START(this.m_SelectedGoldID);
			this.m_SelectedGoldID = 0;
		}
	}
	/// <summary>
	/// goldID is stored before any check, but the row is looked up through the UID of slot dataIdx.
	/// If cash is below m_GoldCost, a shortage popup opens and its OK leads to the star charge
	/// popup. For example, a cost of 10 with cash 5 opens the shortage popup, and cash 10 opens a
	/// confirmation formatted with the cost and gold amount.
	/// </summary>
	private void SetChargeGoldButton(int goldID, int dataIdx)
	{
		this.m_SelectedGoldID = goldID;
		BCommonChargeTBL bCommonChargeTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_CHARGE_TBL) as BCommonChargeTBL;
		BCommonCharge bCommonCharge = null;
		bCommonChargeTBL.FindFromTBL(this.m_UI.m_Gold[dataIdx].m_UID, out bCommonCharge);
		if (bCommonCharge.m_Type == 1)
		{
			BCommonStringTBL bCommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
			if (GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nCash < bCommonCharge.m_GoldCost)
			{
				GameUI.ActiveOKCancelPopup(true, 220468u, this, "OnPointShortageOk", string.Empty, string.Empty, string.Empty);
				Debug.LogWarning("Not Enough Star!");
			}
			else
			{
				string text = string.Format(bCommonStringTBL.GetString(220497u), bCommonCharge.m_GoldCost, bCommonCharge.m_Gold);
				GameUI.ActiveOKCancelPopup(true, string.Empty, text, this, "ChargeGoldOkBtn", string.Empty, string.Empty, string.Empty);
			}
		}
	}
	/// <summary>
	/// Each gold button pairs a fixed charge ID with the matching slot index; this one uses 262000
	/// and slot 0.
	/// </summary>
	private void OnChargeGold1Button()
	{
		this.SetChargeGoldButton(262000, 0);
	}
	private void OnChargeGold2Button()
	{
		this.SetChargeGoldButton(262001, 1);
	}
	private void OnChargeGold3Button()
	{
		this.SetChargeGoldButton(262002, 2);
	}
	private void OnChargeGold4Button()
	{
		this.SetChargeGoldButton(262003, 3);
	}
	private void OnChargeGold5Button()
	{
		this.SetChargeGoldButton(262004, 4);
	}
	private void OnChargeGold6Button()
	{
		this.SetChargeGoldButton(262005, 5);
	}
	/// <summary>
	/// Unknown IDs do nothing. A known ID is held in m_nUID until the confirmation popup answers
	/// through OnChargeStarOk or OnChargeStarCancel.
	/// </summary>
	private void PopupChargeStar(int nUID)
	{
		BCommonChargeTBL bCommonChargeTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_CHARGE_TBL) as BCommonChargeTBL;
		BCommonCharge bCommonCharge = null;
		if (bCommonChargeTBL.FindFromTBL((uint)nUID, out bCommonCharge))
		{
			this.m_nUID = nUID;
			BCommonStringTBL bCommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
			string text = string.Format(bCommonStringTBL.GetString(220794u), bCommonCharge.m_Name, bCommonCharge.m_StarCost);
			GameUI.ActiveOKCancelPopup(true, string.Empty, text, this, "OnChargeStarOk", "OnChargeStarCancel", string.Empty, string.Empty);
		}
	}
	/// <summary>
	/// Sends the UID stored by PopupChargeStar, which is still set because only cancel clears it.
	/// </summary>
	private void OnChargeStarOk()
	{
		GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty);
		this._REQ_PAY_START(this.m_nUID);
	}
	private void OnChargeStarCancel()
	{
		this.m_nUID = 0;
		GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty);
	}
	/// <summary>
	/// On app version 0, the confirmation popup is skipped and the request goes straight out. Other
	/// versions confirm first. Buttons 1 to 6 read m_PID[0] to m_PID[5].
	/// </summary>
	private void OnChargeStar1Button()
	{
		if ((int)UnityToApp.getVersion() == 0)
		{
			this.m_bPurchase = true;
			this.m_bExistsInventory = false;
			this._REQ_PAY_START((int)this.m_PID[0]);
		}
		else
		{
			this.PopupChargeStar((int)this.m_PID[0]);
		}
	}
	private void OnChargeStar2Button()
	{
		if ((int)UnityToApp.getVersion() == 0)
		{
			this.m_bPurchase = true;
			this.m_bExistsInventory = false;
			this._REQ_PAY_START((int)this.m_PID[1]);
		}
		else
		{
			this.PopupChargeStar((int)this.m_PID[1]);
		}
	}
	private void OnChargeStar3Button()
	{
		if ((int)UnityToApp.getVersion() == 0)
		{
			this.m_bPurchase = true;
			this.m_bExistsInventory = false;
			this._REQ_PAY_START((int)this.m_PID[2]);
		}
		else
		{
			this.PopupChargeStar((int)this.m_PID[2]);
		}
	}
	private void OnChargeStar4Button()
	{
		if ((int)UnityToApp.getVersion() == 0)
		{
			this.m_bPurchase = true;
			this.m_bExistsInventory = false;
			this._REQ_PAY_START((int)this.m_PID[3]);
		}
		else
		{
			this.PopupChargeStar((int)this.m_PID[3]);
		}
	}
	private void OnChargeStar5Button()
	{
		if ((int)UnityToApp.getVersion() == 0)
		{
			this.m_bPurchase = true;
			this.m_bExistsInventory = false;
			this._REQ_PAY_START((int)this.m_PID[4]);
		}
		else
		{
			this.PopupChargeStar((int)this.m_PID[4]);
		}
	}
	private void OnChargeStar6Button()
	{
		if ((int)UnityToApp.getVersion() == 0)
		{
			this.m_bPurchase = true;
			this.m_bExistsInventory = false;
			this._REQ_PAY_START((int)this.m_PID[5]);
		}
		else
		{
			this.PopupChargeStar((int)this.m_PID[5]);
		}
	}
	/// <summary>
	/// Closes the shortage popup and opens the star charge popup so the player can buy the missing
	/// currency.
	/// </summary>
	private void OnPointShortageOk()
	{
		GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty);
		this.OpenChargePopup(false);
	}
	/// <summary>
	/// Returns quietly before Start has built m_UI, or while either label is missing, so it can be
	/// called at any time.
	/// </summary>
	public void RefreshPointAndCash()
	{
		if (this.m_UI == null)
		{
			return;
		}
		if (this.m_UI.m_CashText == null || this.m_UI.m_MoneyText == null)
		{
			return;
		}
		this.m_UI.m_CashText.GetComponent<SpriteText>().Text = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nCash.ToString();
		this.m_UI.m_MoneyText.GetComponent<SpriteText>().Text = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nPoint.ToString();
	}
	/// <summary>
	/// The count is cached only when both widgets exist. A count of 0 makes the icon fully
	/// transparent instead of hiding it.
	/// </summary>
	public void UpdateMailCount()
	{
		if (this.m_UI.m_ShortcutCount != null && this.m_UI.m_ShortcutPushIcon != null)
		{
			this.m_MailCount = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_usMailCount;
			if (this.m_MailCount == 0u)
			{
				this.m_UI.m_ShortcutPushIcon.GetComponent<UIButton>().Color = new Color(1f, 1f, 1f, 0f);
				this.m_UI.m_ShortcutCount.GetComponent<SpriteText>().Text = string.Empty;
			}
			else
			{
				this.m_UI.m_ShortcutPushIcon.GetComponent<UIButton>().Color = new Color(1f, 1f, 1f, 1f);
				this.m_UI.m_ShortcutCount.GetComponent<SpriteText>().Text = this.m_MailCount.ToString();
			}
		}
	}
	/// <summary>
	/// A public entry point so other code can trigger the same back handling as the shortcut
	/// button.
	/// </summary>
	public void BackButton_Public(bool bAndroid)
	{
		this.onBackButton(bAndroid);
	}
	/// <summary>
	/// Static, so it works without an instance. It does nothing if no active object with that name
	/// is found.
	/// </summary>
	public static void EnableTutorialBtn(bool bEnable)
	{
		GameObject gameObject = GameObject.Find("Shortcut_TutorialButton");
		if (gameObject)
		{
			UIButton uIButton = gameObject.GetComponent<UIButton>();
			uIButton.controlIsEnabled = !bEnable;
			uIButton.controlIsEnabled = bEnable;
		}
	}
	/// <summary>
	/// Moves both the tutorial button and the object named "Shorcut_TutorialStatic" to the same
	/// depth. x and y stay as they were.
	/// </summary>
	public static void ChangeTutorialBtnZPos(float zPos)
	{
		GameObject gameObject = GameObject.Find("Shortcut_TutorialButton");
		if (gameObject)
		{
			gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, zPos);
		}
		gameObject = GameObject.Find("Shorcut_TutorialStatic");
		if (gameObject)
		{
			gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, zPos);
		}
	}
	/// <summary>
	/// Leaving the option scene through a shortcut writes the game config, so settings changes are
	/// not lost.
	/// </summary>
	private void ProcessShortcutChangeScene()
	{
		GameScene currentScene = GlobalData.GetLevelManager().GetCurrentScene();
		if (currentScene == GameScene.OptionScene)
		{
			GlobalData.GetLevelManager().m_GameDataStorage.WriteGameConfigData();
		}
	}
	/// <summary>
	/// The parameterless overload for UI event wiring. It treats the press as a non-Android back.
	/// </summary>
	private void onBackButton()
	{
		this.onBackButton(false);
	}
	/// <summary>
	/// Stops at the first layer that consumes the press, in this order: class type 16, an open
	/// common popup, the mission popup, a running tutorial, the payment popup, then scene managers
	/// of class types 6 and 2. Other scenes ask their own manager whether to pop. Scenes not listed
	/// pop directly.
	/// </summary>
	private void onBackButton(bool bAndroid)
	{
		Debug.LogWarning("Shortcut onBackButton PopScene : " + GlobalData.GetLevelManager().GetCurrentScene());
		if (GlobalData.GetGameManager().GetClassType() == 16)
		{
			return;
		}
		if (GameUI.s_IsActive_CommonPopup)
		{
			GameUI.DeactiveCommonPopup();
			return;
		}
		GameObject gameObject = GameObject.Find("MissionAssignPopup(Clone)");
		if (gameObject && gameObject.activeSelf)
		{
			GameUI.CloseMissionAssignPopup();
			return;
		}
		if (GlobalData.GetTutorialManager().IsOnTutorial())
		{
			return;
		}
		if (this.IsPaymentPopupActive())
		{
			this.OnCloseButton();
			return;
		}
		if (GlobalData.GetGameManager().GetClassType() == 6)
		{
			HDLSceneManager hDLSceneManager = GlobalData.GetGameManager() as HDLSceneManager;
			hDLSceneManager.OnBackButton();
			return;
		}
		if (GlobalData.GetGameManager().GetClassType() == 2)
		{
			HitLocalSceneManager hitLocalSceneManager = GlobalData.GetGameManager() as HitLocalSceneManager;
			hitLocalSceneManager.OnBackButton();
			return;
		}
		bool flag = true;
		switch (GlobalData.GetLevelManager().GetCurrentScene())
		{
		case GameScene.PlaySettingScene:
		{
			PlaySettingSceneManager playSettingSceneManager = GlobalData.GetGameManager() as PlaySettingSceneManager;
			flag = playSettingSceneManager.OnBackButton();
			break;
		}
		case GameScene.LeagueSettingScene:
		{
			LeagueSettingSceneManager leagueSettingSceneManager = GlobalData.GetGameManager() as LeagueSettingSceneManager;
			flag = leagueSettingSceneManager.OnBackButton();
			break;
		}
		case GameScene.LeagueHallOfFameScene:
		{
			LeagueHallOfFameSceneManager leagueHallOfFameSceneManager = GlobalData.GetGameManager() as LeagueHallOfFameSceneManager;
			flag = leagueHallOfFameSceneManager.OnBackButton();
			break;
		}
		case GameScene.LeagueMatchResultScene:
		{
			LeagueMatchResultSceneManager leagueMatchResultSceneManager = GlobalData.GetGameManager() as LeagueMatchResultSceneManager;
			flag = leagueMatchResultSceneManager.OnBackButton();
			break;
		}
		case GameScene.LeagueResultScene:
		{
			LeagueResultSceneManager leagueResultSceneManager = GlobalData.GetGameManager() as LeagueResultSceneManager;
			flag = leagueResultSceneManager.OnBackButton();
			break;
		}
		case GameScene.LeagueEndScene:
		{
			LeagueEndSceneManager leagueEndSceneManager = GlobalData.GetGameManager() as LeagueEndSceneManager;
			flag = leagueEndSceneManager.OnBackButton();
			break;
		}
		case GameScene.PostSeasonMatchResultScene:
		{
			PostSeasonMatchResultSceneManager postSeasonMatchResultSceneManager = GlobalData.GetGameManager() as PostSeasonMatchResultSceneManager;
			flag = postSeasonMatchResultSceneManager.OnBackButton();
			break;
		}
		case GameScene.PostSeasonResultScene:
		{
			PostSeasonResultSceneManager postSeasonResultSceneManager = GlobalData.GetGameManager() as PostSeasonResultSceneManager;
			flag = postSeasonResultSceneManager.OnBackButton();
			break;
		}
		case GameScene.RankScene:
		{
			RankSceneManager rankSceneManager = GlobalData.GetGameManager() as RankSceneManager;
			flag = rankSceneManager.OnBackButton();
			break;
		}
		case GameScene.LeagueHiddenSelectScene:
		{
			LeagueHiddenSelectSceneManager leagueHiddenSelectSceneManager = GlobalData.GetGameManager() as LeagueHiddenSelectSceneManager;
			flag = leagueHiddenSelectSceneManager.OnBackButton();
			break;
		}
		case GameScene.OptionScene:
		{
			GameOptionSceneManager gameOptionSceneManager = GlobalData.GetGameManager() as GameOptionSceneManager;
			flag = gameOptionSceneManager.OnBackButton();
			GlobalData.GetLevelManager().m_GameDataStorage.WriteGameConfigData();
			break;
		}
		case GameScene.TeamCreateScene:
		case GameScene.SinglePlayMenuScene:
		case GameScene.PreLoadingScene:
			// These scenes never pop here. A confirmation popup routes its OK to the level
			// manager's OnBack.
			GameUI.ActiveOKCancelPopup(true, 220410u, GlobalData.GetLevelManager(), "OnBack", string.Empty, string.Empty, string.Empty);
			flag = false;
			break;
		case GameScene.TeamManagementScene:
		{
			TeamManagementSceneManager teamManagementSceneManager = GlobalData.GetGameManager() as TeamManagementSceneManager;
			flag = teamManagementSceneManager.OnBackButton();
			break;
		}
		case GameScene.MissionScene:
		{
			MissionSceneManager missionSceneManager = GlobalData.GetGameManager() as MissionSceneManager;
			flag = missionSceneManager.OnBackButton();
			break;
		}
		case GameScene.ShopScene:
		{
			ShopSceneManager shopSceneManager = GlobalData.GetGameManager() as ShopSceneManager;
			flag = shopSceneManager.OnBackButton();
			break;
		}
		case GameScene.Network_MainScene:
		{
			Network_MainSceneManager network_MainSceneManager = GlobalData.GetGameManager() as Network_MainSceneManager;
			flag = network_MainSceneManager.OnBackButton();
			break;
		}
		case GameScene.Network_BattleModeScene:
		{
			Network_BattleModeSceneManager network_BattleModeSceneManager = GlobalData.GetGameManager() as Network_BattleModeSceneManager;
			flag = network_BattleModeSceneManager.OnBackButton();
			break;
		}
		case GameScene.Network_BattleModeResultScene:
		{
			Network_BattleModeResultSceneManager network_BattleModeResultSceneManager = GlobalData.GetGameManager() as Network_BattleModeResultSceneManager;
			flag = network_BattleModeResultSceneManager.OnBackButton();
			break;
		}
		}
		// Runs before PopScene, so leaving the option scene still saves the config.
		this.ProcessShortcutChangeScene();
		if (flag)
		{
			GlobalData.GetLevelManager().PopScene(false, bAndroid);
		}
	}
	private void onMailButton()
	{
		this.ProcessShortcutChangeScene();
		GlobalData.GetLevelManager().PushScene(GameScene.MailBoxScene, false);
	}
	private void onHelpButton()
	{
		this.ProcessShortcutChangeScene();
		GlobalData.GetLevelManager().PushScene(GameScene.HelpScene, false);
	}
	private void onMissionButton()
	{
		this.ProcessShortcutChangeScene();
		GlobalData.GetLevelManager().PushScene(GameScene.MissionScene, false);
	}
	private void onRankingButton()
	{
		this.ProcessShortcutChangeScene();
		GlobalData.GetLevelManager().PushScene(GameScene.RankScene, false);
	}
	private void onSettingButton()
	{
		this.ProcessShortcutChangeScene();
		GlobalData.GetLevelManager().PushScene(GameScene.OptionScene, false);
	}
	private void onShopButton()
	{
		this.ProcessShortcutChangeScene();
		GlobalData.GetLevelManager().SetShopJump(-1, -1);
		GlobalData.GetLevelManager().PushScene(GameScene.ShopScene, false);
	}
	/// <summary>
	/// Unlike the other shortcut buttons, this does not call ProcessShortcutChangeScene, so leaving
	/// the option scene this way writes no config.
	/// </summary>
	private void onTeamButton()
	{
		GlobalData.GetLevelManager().PushScene(GameScene.TeamManagementScene, false);
	}
	/// <summary>
	/// Restarts the saved tutorial instead of changing scene.
	/// </summary>
	private void onTutorialButton()
	{
		GlobalData.GetTutorialManager().ActiveSavedTutorial();
	}
}
