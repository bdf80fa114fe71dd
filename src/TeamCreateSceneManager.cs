/*
 * Runs the team-creation scene, taking the player from picking a team and name through to the next
 * scene. Start looks up the level and network managers, registers this object to receive server
 * replies, and builds the UI. Initialize then chooses between showing a stored team name or input
 * prompts. The name button opens a popup and then a keyboard, which Update polls. The complete
 * button sends either a team-create or an account-create request. OnReceiveServerMessage stores
 * each reply in LEVEL_MANAGER.m_GameDataStorage and chains to the next request or scene; the full
 * play-info packet ends by pushing the next scene.
 */
using System;
using System.Text;
using System.Net.Sockets;

using UnityEngine;

/// <summary>
/// Scene manager that is also the INetwork sink, so NETMANAGER passes every parsed server packet
/// type to OnReceiveServerMessage.
/// </summary>
public class TeamCreateSceneManager : MonoBehaviourExtend, INetwork
{
	/// <summary>
	/// Guards Initialize so that it runs at most once, even when its UI setup fails.
	/// </summary>
	private bool									m_bInitialize = false;
	/// <summary>
	/// Assigned in Start only when an object named LevelManager exists; the later methods
	/// dereference it without checking.
	/// </summary>
	private s_LevelManager							LEVEL_MANAGER;
	private s_NetManager							NETMANAGER;
	public TeamCreateSceneUI						m_SceneUI;
	/// <summary>
	/// Keyboard opened by OnInputTeamName; Update polls it until done and then sets it back to
	/// null, so each input is handled once.
	/// </summary>
	private TouchScreenKeyboard						m_keyInput = null;
	/// <summary>
	/// Holds the last name that passed CheckTeamName in Update; it is sent by the account-create
	/// request and cleared when its recheck fails.
	/// </summary>
	private string									m_strName = string.Empty;
	
	public override int GetClassType()				{ return (int)GAMEMANAGER_TYPE.eGMT_TEAM_CREATE; }

	/// <summary>
	/// Registers with NETMANAGER before calling Initialize, so replies that arrive after UI setup
	/// reach this scene.
	/// </summary>
	void Start()
	{
		GameObject obj = GameObject.Find("LevelManager");
		if(obj)
		{
			LEVEL_MANAGER = obj.GetComponent<s_LevelManager>();
			LEVEL_MANAGER.SetCurrentScene(GameScene.TeamCreateScene);
		}
		GlobalData.SetLevelManager(LEVEL_MANAGER);
		GlobalData.SetGameManager(this);
		GameObject objNet = GameObject.Find("NetManager");
		if(objNet)
		{
			NETMANAGER = objNet.GetComponent<s_NetManager>();
			NETMANAGER.SetInterface(this);
		}

		Initialize();
	}

	void Initialize()
	{
		if(m_bInitialize)
			return;
		m_bInitialize = true;

		m_SceneUI = new TeamCreateSceneUI();
		// If the UI fails to initialize, the method returns with m_bInitialize already true, so
		// later calls do not retry and the UI is never registered.
		if(!m_SceneUI.Initialize(this))
		{
			Debug.LogError(" TeamCreateSceneManager Initialize Failed!! ");
			return;
		}
		LEVEL_MANAGER.m_GameUIManager.SetSceneUI(m_SceneUI);

		BCommonStringTBL tblCommonString = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		// A logged-in session or a readable stored certificate counts as an existing account: the
		// stored team name is shown with no description. Otherwise the creation prompts are shown.
		// Both button handlers repeat the same test.
		if(LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_bLogin || LEVEL_MANAGER.m_GameDataStorage.ReadCeritificationData())
		{
			m_SceneUI.SetTeamNameDesc(string.Empty);
			m_SceneUI.SetTeamName(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamName);
		}
		else
		{
			m_SceneUI.SetTeamNameDesc(tblCommonString.GetString((uint)COMMON_STRING_KIND.eCSK_TEAM_CREATE_NAME));
			m_SceneUI.SetTeamName(tblCommonString.GetString((uint)COMMON_STRING_KIND.eCSK_TEAM_CREATE_INPUT));
		}

		if(GlobalUIManager.Instance != null)
			GlobalUIManager.Instance.AllDeactive();

		if(BGMManager.Instance != null)
			BGMManager.Instance.PlayMenuBGM();

		// Turns the app banner off while this scene is showing.
		UnityToApp.setBanner(false, E_BANNER_TYPE.eBANNER_NONE) ;
	}

	/// <summary>
	/// Sent only after a successful A_TEAM_CREATE and XOR-encrypted; the reply arrives as
	/// A_GAME_BASEINFO.
	/// </summary>
	void _REQ_GAME_BASEINFO()
	{
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAME_BASEINFO);
		NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_XOR);
		NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nGameIndex);
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Carries only the selected team as one byte, with no name; the name comes back in the
	/// A_TEAM_CREATE reply.
	/// </summary>
	void _REQ_TEAM_CREATE()
	{
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAM_CREATE);
		NETMANAGER.Write.Serialize((byte)m_SceneUI.m_SelectTeamID);
		NETMANAGER.Write.SerializeEnd();
	}

	void _REQ_GAMEACCOUNT_CREATE()
	{
		// Revalidates the stored name before sending. On failure it clears the name, hides the
		// loading UI, and shows a popup whose close calls OnClosePopup.
		if(Utility.CheckTeamName(m_strName) == false)
		{
			m_strName = string.Empty;
			GameUI.ActiveLoadingUI(false, string.Empty);
			BCommonStringTBL tblCommonString = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
			GameUI.ActiveOKPopup(true, tblCommonString.GetString((uint)COMMON_STRING_KIND.eCSK_LOGIN_WRONG_NAME), this, "OnClosePopup");
			return;
		}

		// Each value is narrowed to a byte; in an unchecked context a value of 300 would be sent
		// as 44.
		byte btOSVersion	= (byte)UnityToApp.getVersion();
		byte btSDKVersion	= (byte)UnityToApp.getSDKVersion();
		byte btPlatform		= (byte)UnityToApp.getPlatform();

		// The order of the Serialize calls is the packet layout, so reordering them changes what
		// is sent. This packet uses AES, while the base-info request uses XOR.
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAMEACCOUNT_CREATE);
		NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
		NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_LoginName);
		NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_CeritificationKey);
		NETMANAGER.Write.Serialize((byte)m_SceneUI.m_SelectTeamID);
		NETMANAGER.Write.Serialize(btOSVersion);
		NETMANAGER.Write.Serialize(btSDKVersion);
		NETMANAGER.Write.Serialize(btPlatform);
		NETMANAGER.Write.Serialize(m_strName);
		NETMANAGER.Write.Serialize(UnityToApp.getPhoneNumber());
		NETMANAGER.Write.Serialize(UnityToApp.getUDID());
		NETMANAGER.Write.Serialize(UnityToApp.getUUID());
		NETMANAGER.Write.SerializeEnd();
	}

	// -------------------------------------------------------------------------
	// INetwork override
	// -------------------------------------------------------------------------
	public void OnConnectServer()
	{
	}

	public void OnDisconnectServer()
	{
	}

	/// <summary>
	/// Every case consumes fields from NETMANAGER.Read in a fixed sequence, so a read that is
	/// skipped or moved shifts every value read after it.
	/// </summary>
	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{
		switch(pType)
		{
		// ----------------  Account  ----------------
		case PROTOCAL_TYPE.A_GAMEACCOUNT_CREATE:
			{
				// These five fields are read before the result code, so the stored login name,
				// key, and selected team are overwritten even when the result is a failure.
				LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_LoginName = NETMANAGER.Read.ReadString();
				LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_CeritificationKey = NETMANAGER.Read.ReadGuid();
				m_SceneUI.m_SelectTeamID = (KBO_TEAM)NETMANAGER.Read.ReadByte();
				string strTeamName = NETMANAGER.Read.ReadString();
				byte nRetVal = NETMANAGER.Read.ReadByte();
				switch(nRetVal)
				{
				case 0: // SUCCESS
				{
					// Certification data is written to a file only when isRalratiaLiveLogined
					// returns 0.
					if(UnityToApp.isRalratiaLiveLogined() == 0)		// 라이브 로그인이 아니면 파일로 저장하도록.
					{
						LEVEL_MANAGER.m_GameDataStorage.WriteCeritificationData();
					}

					// The game index is stored before SetRootPath is called, and the point, cash,
					// and inventory counts follow in packet order.
					LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nGameIndex	= NETMANAGER.Read.ReadInt32();

					LEVEL_MANAGER.m_GameDataStorage.SetRootPath();
					LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint						= NETMANAGER.Read.ReadInt32();
					LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash						= NETMANAGER.Read.ReadInt32();
					LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btPitcherInvenCount		= NETMANAGER.Read.ReadByte();
					LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btBatterInvenCount			= NETMANAGER.Read.ReadByte();
					LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btUniformInvenCount		= NETMANAGER.Read.ReadByte();
					LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btItemInvenCount			= NETMANAGER.Read.ReadByte();
					LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btCouponInvenCount			= NETMANAGER.Read.ReadByte();

					// ------------------
					LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, m_SceneUI.m_SelectTeamID);
					// A new team starts at season 0, round 0; WriteMyTeamData then saves the team
					// data together with the name.
					LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason			= 0;
					LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound			= 0;
					LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamName				= strTeamName;
					LEVEL_MANAGER.m_GameDataStorage.WriteMyTeamData();
					Debug.Log("Network : SUCCESS!! teamName=" + strTeamName + ", teamID=" + LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID);
				}
				break;
				// Hides the loading UI and shows a popup; closing it restores the input prompt,
				// while m_strName keeps the rejected name.
				case 1: // already exist team name
				{
					GameUI.ActiveLoadingUI(false, string.Empty);
					BCommonStringTBL tblCommonString = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
					GameUI.ActiveOKPopup(true, tblCommonString.GetString((uint)COMMON_STRING_KIND.eCSK_LOGIN_USE_NAME), this, "OnClosePopup");
					Debug.LogError("Network: Already Exists TeamName !!" + strTeamName);
				}
				break;
				// Result 2 and any unknown result only log, and the loading UI opened by the
				// complete button stays active.
				case 2: // invalid parameter
					Debug.LogError("Network: Invalid Parameter!!!");
					break;

				default:
					Debug.LogError("Network: Error Return Value !!" + nRetVal);
					break;
				}
			}
			break;
	
		case PROTOCAL_TYPE.A_TEAM_CREATE:
			{
				// The result byte comes first; the team name and team ID follow only when the
				// result is 0.
				byte btResult = NETMANAGER.Read.ReadByte();
				switch(btResult)
				{
				case 0: // success
					{
						string strTeamName			= NETMANAGER.Read.ReadString();
						byte btTeamID				= NETMANAGER.Read.ReadByte();
						LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamName			= strTeamName;
						LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID			= Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, (KBO_TEAM)btTeamID);
						LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason		= 0;
						LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound		= 0;
						LEVEL_MANAGER.m_GameDataStorage.WriteMyTeamData();
						Debug.Log("Network : SUCCESS!! teamID=" + LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID);
					}

					// After the team is saved, the base-info request is sent, and its game index
					// comes from m_PersonalInfo.
					_REQ_GAME_BASEINFO();
					break;
				case 1: // already exist team name
					{
						GameUI.ActiveLoadingUI(false, string.Empty);
						BCommonStringTBL tblCommonString = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
						GameUI.ActiveOKPopup(true, tblCommonString.GetString((uint)COMMON_STRING_KIND.eCSK_LOGIN_USE_NAME), this, "OnClosePopup");
						Debug.LogError("Network: Already Exists TeamName !!");
					}
					break;
				case 2: // player_master no exist
					Debug.LogError("Network: Invalid Parameter!!!");
					break;

				default:
					Debug.LogError("Network: Error Return Value !!" + btResult);
					break;
				}
			}
			break;
		case PROTOCAL_TYPE.A_GAME_BASEINFO:
			{
				// The team ID byte is converted to a UID, and the name and deck are read only when
				// that UID is positive.
				LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, (KBO_TEAM)NETMANAGER.Read.ReadByte());
				if(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID > 0)
				{
					LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamName			= NETMANAGER.Read.ReadString();
					LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_nTeamDeck		= NETMANAGER.Read.ReadInt32();
				}
			}
			break;
		// ----------------  Play  ----------------
		case PROTOCAL_TYPE.N_GAME_PLAYINFO:
			{
				// Cards, mission data, and items are cleared before parsing, so this packet
				// replaces any previous state rather than adding to it.
				LEVEL_MANAGER.m_MyTeamPlayerCardManager.Clear();
				LEVEL_MANAGER.m_MyTeamPlayerCardManager.InitPlayerCard();

				// Mission
				LEVEL_MANAGER.m_MissionManager.ResetMissionData();

				// Item
				LEVEL_MANAGER.m_MyItemManager.Clear();

				// ----------------
				BPlayerCardTBL tblPlayerCard = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
				// The count is a byte, so at most 255 cards can be sent.
				byte btPlayerCount = NETMANAGER.Read.ReadByte();
				for(int i = 0 ; i < btPlayerCount ; ++i)
				{
					byte btPosition			= NETMANAGER.Read.ReadByte();
					int nPlayerUID			= NETMANAGER.Read.ReadInt32();
					int nBasePlayerID		= NETMANAGER.Read.ReadInt32();
					byte btCardGrade		= NETMANAGER.Read.ReadByte();
					byte btDefense			= NETMANAGER.Read.ReadByte();
					byte btBattingPosition	= NETMANAGER.Read.ReadByte();
					byte btCardLine			= NETMANAGER.Read.ReadByte();
					byte btPlayerHand		= NETMANAGER.Read.ReadByte();
					float fExperiencePoint	= NETMANAGER.Read.ReadFloat();
					byte btSpyUse			= NETMANAGER.Read.ReadByte();
					// Ten enchant slots per card; a slot that the packet does not mention stays 0.
					int[] arrEnchant = new int [10];
					for(int j = 0 ; j < 10 ; ++j) { arrEnchant[j] = 0; }
					byte btEnchantCnt		= NETMANAGER.Read.ReadByte();
					for(int j = 0 ; j < btEnchantCnt ; ++j)
					{
						byte btEnchantType	= NETMANAGER.Read.ReadByte();
						byte btEnchantValue	= NETMANAGER.Read.ReadByte();
						// Enchant types of 10 or more are read and dropped, which keeps the stream
						// aligned. For example, (3,5) sets arrEnchant[3] to 5, while (12,7) is
						// skipped. A repeated type keeps its last value.
						if(btEnchantType < arrEnchant.Length)
							arrEnchant[btEnchantType] = btEnchantValue;
					}

					BPlayerCard _tPlayerCard = null;
					UInt32 nSeqTeamUID = 0;

					// nSeqTeamUID stays 0 when the base player ID is not in the player-card table.
					if(tblPlayerCard.FindFromTBL((UInt32)nBasePlayerID, out _tPlayerCard))
					{
						nSeqTeamUID = _tPlayerCard.m_PlayerUID;
					}
					UInt32 nMyTeamUID = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;

					LEVEL_MANAGER.m_MyTeamPlayerCardManager.CreateCard(btPosition, nPlayerUID, nBasePlayerID, btCardGrade, btDefense,
						btBattingPosition, btCardLine, btPlayerHand, fExperiencePoint, btSpyUse, nSeqTeamUID, nMyTeamUID, arrEnchant);
					arrEnchant = null;
				}

				// EndLoaded and the empty-slot lineup run only after every card has been created.
				LEVEL_MANAGER.m_MyTeamPlayerCardManager.EndLoaded();
				LEVEL_MANAGER.m_MyTeamPlayerCardManager.MakeEmptySlotLineUp();

				// A stored team deck, for example one set by A_GAME_BASEINFO, is applied only when
				// its ID is above 0.
				if(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_nTeamDeck > 0)
				{
					LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.ApplyTeamDeck(LEVEL_MANAGER.m_MyTeamPlayerCardManager, LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_nTeamDeck, false);
				}

				byte btItemCount = NETMANAGER.Read.ReadByte();
				
				BItemTBL tblItem = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;

				for(int i = 0 ; i < btItemCount ; ++i)
				{
					int nItemUID			= NETMANAGER.Read.ReadInt32();
					int nProductCode		= NETMANAGER.Read.ReadInt32();
					byte btState			= NETMANAGER.Read.ReadByte();
					double dStartUTCSec		= NETMANAGER.Read.ReadDouble();
					byte btPeriodType		= NETMANAGER.Read.ReadByte();
					ushort nPeriodValue		= NETMANAGER.Read.ReadUInt16();

					ItemInfo itemInfo = null;
					// Items whose product code is not in the item table are read but not added.
					// Emblem-category items go to the emblem slot and all others go to the
					// inventory.
					if(tblItem.FindFromTBL((UInt32)nProductCode, out itemInfo) == true)
					{
						if(itemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_EMBLEM)	// 엠블렘 슬롯
						{
							LEVEL_MANAGER.m_MyItemManager.AddEmblumItem(nItemUID, nProductCode, btState, dStartUTCSec, btPeriodType, nPeriodValue);
						}
						else	// 일반 아이템
						{
							LEVEL_MANAGER.m_MyItemManager.AddInventoryItem(nItemUID, nProductCode, btState, dStartUTCSec, btPeriodType, nPeriodValue);
						}
					}
				}

				// 구단 리그 게임 INFO
				byte btMatchSlotCount = NETMANAGER.Read.ReadByte();
				for(int i = 0 ; i < btMatchSlotCount ; ++i)
				{
					int nGameUID				= NETMANAGER.Read.ReadInt32();
					byte btMatchSlotGroupIndex	= NETMANAGER.Read.ReadByte();	// EMATCH_SLOT_TYPE
					byte btInsuranceItemIall		= NETMANAGER.Read.ReadByte();

					// The bounds check runs after all three fields are read, so an out-of-range
					// slot is logged and skipped without breaking the parsing of later entries.
					if((int)btMatchSlotGroupIndex >= ((System.Collections.ICollection)LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_MatchInfo).Count)
					{
						Debug.LogError("Network: Invalid MatchSlot Index !!" + btMatchSlotGroupIndex);
						continue;
					}

					LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_MatchInfo[(int)btMatchSlotGroupIndex].nMatchUID				= nGameUID;
					LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_MatchInfo[(int)btMatchSlotGroupIndex].btMatchInsuranceItem	= btInsuranceItemIall;
				}

				// MissionRecord
				MissionRecord tMissionRecord = null;
				// A locally saved mission record is applied if present, and the mission record
				// data is reset whether or not one was found.
				if(LEVEL_MANAGER.m_GameDataStorage.ReadMyMissionRecordData(out tMissionRecord) == true)
				{
					LEVEL_MANAGER.m_MissionManager.SetMyMissionRecordData(tMissionRecord);
				}
				LEVEL_MANAGER.m_MissionManager.ResetMissionRecordData();

				// Mission IDs are read as Int32 and cast to UInt32, so -1 would become 4294967295.
				byte btCompleteMissionCount = NETMANAGER.Read.ReadByte();
				if(btCompleteMissionCount > 0)
				{
					UInt32[] arrCompleteMission = new UInt32 [btCompleteMissionCount];
					for(int i = 0 ; i < btCompleteMissionCount ; ++i)
					{
						arrCompleteMission[i] = (UInt32)NETMANAGER.Read.ReadInt32();
					}
					
					LEVEL_MANAGER.m_MissionManager.SetCompleteMissionData(arrCompleteMission);
				}

				byte btAcceptMissionCount = NETMANAGER.Read.ReadByte();
				if(btAcceptMissionCount > 0)
				{
					UInt32[] arrAcceptMission = new UInt32 [btAcceptMissionCount];
					for(int i = 0 ; i < btAcceptMissionCount ; ++i)
					{
						arrAcceptMission[i] = (UInt32)NETMANAGER.Read.ReadInt32();
					}
					
					LEVEL_MANAGER.m_MissionManager.SetAcceptMissionData(arrAcceptMission);
				}

				// Each assigned entry is a UID plus a flag, and only entries whose flag is 0 are
				// kept and packed to the front. For example, (101,0), (102,1), (103,0) gives a
				// count of 2 and the array {101, 103}. If the count byte is zero, daily missions
				// are requested instead.
				byte btAssignMissionData = NETMANAGER.Read.ReadByte();
				if(btAssignMissionData > 0)
				{
					byte btAssignDBCount = 0;
					UInt32[] arrAssignMission = new UInt32 [btAssignMissionData];
					for(int i = 0 ; i < btAssignMissionData ; ++i)
					{
						UInt32 nAssignUID = (UInt32)NETMANAGER.Read.ReadInt32();
						byte btDBFlag = NETMANAGER.Read.ReadByte();
						if(btDBFlag == 0)
						{
							arrAssignMission[btAssignDBCount] = nAssignUID;
							++btAssignDBCount;
						}
					}

					if(btAssignDBCount > 0)
					{
						UInt32[] arrAssignMission2 = new UInt32 [btAssignDBCount];
						for(int i = 0 ; i < btAssignDBCount ; ++i)
						{
							arrAssignMission2[i] = arrAssignMission[i];
						}
						
						LEVEL_MANAGER.m_MissionManager.SetAcceptMissionData(arrAssignMission2);
					}
				}
				else
				{
					// 데이터가 없는 경우. 요청을 보내도록 한다.
					LEVEL_MANAGER.m_MissionManager._REQ_MISSION_DAILY();
				}

				Debug.Log("Network : N_GAME_PLAYINFO SUCCESS!! CardCount=" + btPlayerCount + ", ItemCount=" + btItemCount);
				// The mission lists are loaded, and marked as loaded, only after all mission
				// fields have been parsed.
				LEVEL_MANAGER.m_MissionManager.LoadProgressMissionList();
				LEVEL_MANAGER.m_MissionManager.LoadMissionAssignList();
				LEVEL_MANAGER.m_MissionManager.SetMissionDataLoad(true);

				// Setting m_bLogin makes the later certification tests in this class take the
				// existing-account path.
				LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_bLogin = true;
				GameUI.ActiveLoadingUI(true, string.Empty);
				LEVEL_MANAGER.m_GameDataStorage.InitLeagueData();
				// Locally stored league and in-game data are deleted after InitLeagueData, and the
				// deletion is written to the log file.
				LEVEL_MANAGER.m_GameDataStorage.DeleteLeagueData();
				LEVEL_MANAGER.m_GameDataStorage.DeleteOnGameData();
				string LogString = string.Format("DeleteLeagueData TeamCreateSceneManager.OnReceiveServerMessage(PROTOCAL_TYPE.N_GAME_PLAYINFO)");
				LEVEL_MANAGER.LogFile(LogString);
				// If preloading has already run, team ratings and the top-bar icon are updated
				// before going to the single-play menu; otherwise the preloading scene comes next.
				if(GlobalData.g_PreLoading )
				{
					LEVEL_MANAGER.m_GameDataStorage.CalcMyTeamRate();
					LEVEL_MANAGER.m_GameDataStorage.CalcExerciseTeamRate();
					GlobalUIManager.Instance.SetTopbarTeamIcon();
					LEVEL_MANAGER.PushScene(GameScene.SinglePlayMenuScene, false);
				}
				else
				    LEVEL_MANAGER.PushScene(GameScene.PreLoadingScene, false);
			}
			break;

		// ---------------------------------------
		default:
			Debug.LogError("Unknown Protocal recv!!! : " + pType);
			break;
		}
	}

	// -------------------------------------------------
	#region override
	public override void RJoystickOnPress(RJoyStick stick)	{}
	/// <summary>
	/// This scene ignores joystick, UI, report, and motion events, so each of these overrides is
	/// empty.
	/// </summary>
	public override void RJoyStickOnRelease(RJoyStick stick) {}
	public override void RJoyStickOnChange(RJoyStick stick)	{}
	public override void OnUIEvent(GameObject go, POINTER_INFO pInfo) { }
	public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go)	{}
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)	{}
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)	{ }
	#endregion

	/// <summary>
	/// Forwards the frame to the scene UI, then checks whether the open keyboard has finished. A
	/// valid name is stored and shown, while an invalid one shows the wrong-name popup. The
	/// keyboard reference is cleared in both cases.
	/// </summary>
	void Update()
	{
		if(m_SceneUI != null)
		{
			m_SceneUI.Update();
		}

		if(m_keyInput != null && m_keyInput.done)
		{
			if(Utility.CheckTeamName(m_keyInput.text))
			{
				m_strName = m_keyInput.text;
				m_SceneUI.SetTeamName(m_strName);
			}
			else
			{
				BCommonStringTBL tblCommonString = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
				GameUI.ActiveOKPopup(true, tblCommonString.GetString((uint)COMMON_STRING_KIND.eCSK_LOGIN_WRONG_NAME), this, "OnClosePopup");
			}
			m_keyInput = null;
		}
	}

	void OnCreateCompleteButton()
	{
		// The loading UI is shown only while connected, but the request below is written either
		// way.
		if(NETMANAGER.IsConnected())
		{
			GameUI.ActiveLoadingUI(true, string.Empty);
		}

		// An existing account only needs a team; with no certificate, a game account is created
		// with the team, the name, and device details.
		if(LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_bLogin || LEVEL_MANAGER.m_GameDataStorage.ReadCeritificationData())
		{
			_REQ_TEAM_CREATE();
		}
		else
		{
			// live login.
			if(UnityToApp.isRalratiaLiveLogined() == 1)	// login OK
				_REQ_GAMEACCOUNT_CREATE();
			else						// login fail
			{
				// Both login branches send an account-create request, but this one first resets
				// the certificate, so the login name and key that get sent are whatever Reset
				// leaves.
				LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.Reset();
				_REQ_GAMEACCOUNT_CREATE();
			}
		}
	}

	void OnCreateTeamNameButton()
	{
		// For an existing account the name cannot be changed here. Otherwise the popup text
		// depends on whether the device language is ko_KR, and pressing its OK calls
		// OnInputTeamName.
		if(LEVEL_MANAGER.m_GameDataStorage.m_Ceritification.m_bLogin || LEVEL_MANAGER.m_GameDataStorage.ReadCeritificationData())
		{
			return;
		}
		else
		{
			if(UnityToApp.getLanguage() == "ko_KR")
				GameUI.ActiveOKPopup(true, (uint)COMMON_STRING_KIND.eCSK_TEAM_CREATE_POPUP_HANGLE, this, "OnInputTeamName");
			else
				GameUI.ActiveOKPopup(true, (uint)COMMON_STRING_KIND.eCSK_TEAM_CREATE_POPUP_ALPABET, this, "OnInputTeamName");
		}
	}

	/// <summary>
	/// Closes the popup and opens a fresh keyboard; an already open keyboard is deactivated first,
	/// so only one is ever polled.
	/// </summary>
	void OnInputTeamName()
	{
		GameUI.ActiveOKPopup(false, string.Empty, null, string.Empty);
		if(m_keyInput == null)
		{
			m_keyInput = TouchScreenKeyboard.Open(string.Empty);
		}
		else
		{
			m_keyInput.active = false;
			m_keyInput = null;
			m_keyInput = TouchScreenKeyboard.Open(string.Empty);
		}
	}

	/// <summary>
	/// Target of every error popup in this class: it closes the popup and puts the input prompt
	/// back, without clearing m_strName.
	/// </summary>
	void OnClosePopup()
	{
		GameUI.ActiveOKPopup(false, string.Empty, null, string.Empty);
		BCommonStringTBL tblCommonString = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		m_SceneUI.SetTeamName(tblCommonString.GetString((uint)COMMON_STRING_KIND.eCSK_TEAM_CREATE_INPUT));
	}
	void OnGUI()
	{
		// Every OnGUI pass is forwarded to Utility.OnGUI.
		Utility.OnGUI();
	}
}

/// <summary>
/// Pairs a team UID with its logo material.
/// </summary>
public class ButtonInfo
{
	public UInt32 m_teamUID;
	public Material m_LogoMaterial;
}
/// <summary>
/// Holds four team ratings; GetAvg is their plain mean, so 80, 70, 60 and 90 give 75.
/// </summary>
public class TeamRate
{
	public UInt32 m_teamUID;
	public float m_Batting;
	public float m_Pitching;
	public float m_Fielding;
	public float m_Running;
	public float GetAvg()	{ return (m_Batting + m_Pitching + m_Fielding + m_Running) / 4; }
}
