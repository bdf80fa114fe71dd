/*
 * Runs the team-management scene, which has five views. The entry view swaps equipped cards with
 * inventory cards and changes batter positions. The lineup view reorders the batting order and
 * pitcher rotation, applies condition and stamina items, and manages team decks. The other views
 * handle card enchanting, random and upgrade card mixing, and team item equipping. Button handlers
 * check selection state kept in shared fields (selected entry slot, selected inventory slot, two
 * target slots and a multi-pick list), then write a request through NETMANAGER while the loading
 * UI is shown. Server replies arrive in OnReceiveServerMessage, which reads the reply fields in a
 * fixed order, updates the local card and item managers, and redraws through m_SceneUI. Start must
 * run first because it finds the level and network managers, registers this object for replies,
 * builds the scene UI and opens the first view.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


/// <summary>
/// Start registers this class as the NetManager's interface, so replies for this scene reach
/// OnReceiveServerMessage. The joystick, UI, report and motion overrides below have empty bodies.
/// </summary>
public class TeamManagementSceneManager : MonoBehaviourExtend ,INetwork
{
	/// <summary>
	/// Set in Start from the "LevelManager" object. Nearly every handler reaches the card manager,
	/// item manager, tables and stored game data through this reference.
	/// </summary>
	private s_LevelManager							LEVEL_MANAGER;
	/// <summary>
	/// Set in Start from the "NetManager" object. Replies are read field by field from its Read
	/// stream, and requests go to its Write stream between SerializeStart and SerializeEnd.
	/// </summary>
	private s_NetManager							NETMANAGER;
	/// <summary>
	/// Created and initialized in Start. If Initialize fails, Start returns before the tables are
	/// loaded or any view is opened.
	/// </summary>
	private TeamManagementSceneUI					m_SceneUI;						//  UI Manager
	/// <summary>
	/// Item table. It turns an inventory entry's ItemUID into an ItemInfo that gives the category,
	/// usage and effect. Start loads it and RefreshTeamItem_InvenItemList fetches it again.
	/// </summary>
	private BItemTBL								m_ItemTbl;
	/// <summary>
	/// String table. Its texts are used as format strings (cash mix, deck confirmations) or
	/// appended after deck, card and item names in popups.
	/// </summary>
	private BCommonStringTBL						m_CommonStringTBL;
	
	/// <summary>
	/// The view that is currently showing. It is set just before m_SceneUI.ChangeScene.
	/// OnSelect_FourSlotInven, RefreshInvenSlotCount, OnCardDetailCloseBtn and the slot-index reply
	/// read it to decide what to redraw.
	/// </summary>
	private TEAMMANAGEMENT_SCENE_TYPE				m_CurrentSceneType;
	
	/// <summary>
	/// Reverse map for the entry view. It is indexed by BATTER_POSITION_SLOT and holds the index of
	/// the equipped batter shown in that slot. SetEntryMember_Batter fills it, and each
	/// OnEnter_Member handler reads its own entry back.
	/// </summary>
	private int[]									m_EntryBatterSlotIndexList = new int[15];
	/// <summary>
	/// The same reverse map for pitchers, indexed by PITCHER_POSITION_SLOT. The OnEntry_Member
	/// pitcher handlers read it using PITCHER_INDEX_TYPE values.
	/// </summary>
	private int[]									m_EntryPitcherSlotIndexList = new int[11];
	/// <summary>
	/// Fielding position of the selected entry batter. It is eBPP_MAX when a DH or substitute slot
	/// is picked; OnEntry_CardChangeBtn then skips its position-rating check.
	/// </summary>
	private BPLAYER_POSITION						m_SelectedEntryBatterPosition;
	/// <summary>
	/// On-screen slot of the selected entry batter. It is used to highlight that slot and to mark
	/// it as the position-change target.
	/// </summary>
	private BATTER_POSITION_SLOT					m_SelectedEntryBatterPositionSlotIndex;

	/// <summary>
	/// Tells whether the entry or lineup selection refers to the equipped batter list or the
	/// equipped pitcher list. The SetEntryMember_* and SetLineup_* methods switch it.
	/// </summary>
	private PLAYERCARD_SLOT_TYPE					m_SelectedEntrySlotType = PLAYERCARD_SLOT_TYPE.ePCT_NONE;
	/// <summary>
	/// Index into the list chosen by m_SelectedEntrySlotType, or -1 when nothing is selected. The
	/// entry handlers, lineup handlers and ChangePlayerCardSlot all share it.
	/// </summary>
	private int										m_SelectedEntrySlotIndex = -1;
	/// <summary>
	/// Inventory list (batter or pitcher) shown in the two-slot or four-slot grid. The
	/// RefreshInven_* methods set it.
	/// </summary>
	private PLAYERCARD_SLOT_TYPE					m_SelectedInvenSlotType = PLAYERCARD_SLOT_TYPE.ePCT_NONE;
	/// <summary>
	/// Selected index in that inventory, or -1 when nothing is selected. The RefreshInven_* methods
	/// reset it to -1 on every redraw.
	/// </summary>
	private int										m_SelectedInvenSlotIndex = -1;
	
	/// <summary>
	/// First target. In the enchant view it is the card being enchanted; in the upgrade mix it is
	/// the base card. In entry and lineup it is the card picked for a position or order swap. An
	/// index of -1 means no target.
	/// </summary>
	private PLAYERCARD_SLOT_TYPE					m_TargetSlotType = PLAYERCARD_SLOT_TYPE.ePCT_NONE;
	/// <summary>
	/// Index of the first target within the list named by m_TargetSlotType, or -1.
	/// </summary>
	private int										m_TargetSlotIndex = -1;
	/// <summary>
	/// Second target. Only the upgrade mix uses it, as the material paired with the first target.
	/// </summary>
	private PLAYERCARD_SLOT_TYPE					m_TargetSlotType2 = PLAYERCARD_SLOT_TYPE.ePCT_NONE;
	private int										m_TargetSlotIndex2 = -1;

	/// <summary>
	/// Cards picked in the four-slot grid, used as enchant materials or random-mix inputs. Each
	/// entry stores slot type, index and card kind. Picking a card again removes it.
	/// </summary>
	private List<Select_Slot>						m_SelectedFourSlotCardList = new List<Select_Slot>();

	/// <summary>
	/// Pending use-item request. It is filled when the use-item popup opens and reset to zero on OK
	/// or cancel. A card UID of -1 marks an inventory-extension item with no target card; a
	/// positive UID marks an item used on that card.
	/// </summary>
	byte											m_btUseItem_CardType;
	int												m_nUseItem_CardUID;
	int												m_nUseItem_ItemUID;
	/// <summary>
	/// Read only through GetUsingItemUID, which returns it only while m_bUsingItem is true.
	/// </summary>
	uint											m_uiUsingItemUniqueID;
	bool											m_bUsingItem;
	
	/// <summary>
	/// Stat picked in the enchant popup, as an int PLAYERCARD_ADD_STAT value. OnEnchantTryBtn
	/// resets it to -1, and the popup's OK does nothing until a stat button sets it.
	/// </summary>
	private int										m_EnchantPopup_SelectedStat = -1; 
	//Team Item
	private int										m_DeleteTargetItemID;
	/// <summary>
	/// Equip slot (EQUIP_SLOT.ITEM1 to ITEM4) chosen by a take-off button. TakeOffItem reads it.
	/// </summary>
	private byte									m_SelectedEquipItemSlot;
	/// <summary>
	/// Item category shown in the team item inventory. Opening the item tab always resets it to
	/// coupons; the category buttons switch it to coupons or uniforms.
	/// </summary>
	private ItemInfo.E_ITEM_CATEGORY				m_eTeamItem_SelectCategory = ItemInfo.E_ITEM_CATEGORY.E_COUPON;

	/// <summary>
	/// Which uniform side is shown. NowTeamItemEquipSlot turns it into equip slot 1 when true and 2
	/// when false.
	/// </summary>
	private bool									m_IsHomeUniform = true;
	/// <summary>
	/// Card granted by a random-box reply, kept while BuyCardResult shows it.
	/// </summary>
	private PlayerCard								m_BuyPlayerCardResult;
	/// <summary>
	/// Card display used for random-box rewards. BuyCardResult creates it on first use and reuses
	/// it afterwards.
	/// </summary>
	private PlayerCardDisplay						m_BuyCard;
	/// <summary>
	/// Upgrade-mix outcome waiting for its effect to finish: 0 none, 1 success, 2 failure. The
	/// A_TEAMCARD_MIXUP reply sets it and Update consumes it.
	/// </summary>
	private int										m_UpgradeMixResult = 0;
	
	/// <summary>
	/// Identifies this manager as the team-management game manager type.
	/// </summary>
	public override int GetClassType(){ return (int)GAMEMANAGER_TYPE.eGMT_MYTEAM_MANAGEMENT;}
	public TeamManagementSceneManager() { }

	/// <summary>
	/// Team-deck glow effects placed by SetLineupMember_TeamDeckEff. They are kept so the next call
	/// can destroy them before placing new ones.
	/// </summary>
	private List<GameObject>						ListEntryTeamDeckEff = new List<GameObject>();
	private void Start()
	{
		GameObject objTemp;
		// The managers are found by object name, so the scene must contain objects named
		// "LevelManager" and "NetManager".
		objTemp = GameObject.Find("LevelManager");
		if(objTemp)
		{
			LEVEL_MANAGER = objTemp.GetComponent<s_LevelManager>();
		}
		
		objTemp = GameObject.Find("NetManager");
		if(objTemp)
		{
			NETMANAGER = objTemp.GetComponent<s_NetManager>();
			// From here on, server replies for this scene are delivered to OnReceiveServerMessage.
			NETMANAGER.SetInterface(this);
		}

		// This line dereferences LEVEL_MANAGER, so it only works when the LevelManager object was
		// found above.
		LEVEL_MANAGER.m_MyTeamPlayerCardManager._SetNetManager(NETMANAGER);
		GameObject obj = GameObject.Find("UICamera");
		// Publishes the UI camera, the level manager and this manager globally; shared code reads
		// them back, for example through GlobalData.GetLevelManager.
		GlobalData.SetCurrentUICamera(obj);
		GlobalData.SetLevelManager(LEVEL_MANAGER);
		GlobalData.SetGameManager(this);

		m_SceneUI = new TeamManagementSceneUI();
		// On failure, Start returns here: no tables are loaded, no view is opened and no scene
		// notice is sent.
		if(m_SceneUI.Initialize(this, null) == false)
		{
			Debug.LogError(" TeamManagementSceneManager Initialize Failed!! ");
			return;
		}
		LEVEL_MANAGER.m_GameUIManager.SetSceneUI(m_SceneUI);
		m_ItemTbl = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		m_CommonStringTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		if(GlobalUIManager.Instance != null)
		{
			GlobalUIManager.Instance.SceneChangeSetting();
		}

		// A previous scene may have stored a jump type that chooses the opening view.
		TEAMMANAGEMENT_SCENE_TYPE jumpType = LEVEL_MANAGER.GetTeammanagementJumpType();
		int pitchingCount = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardCount(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER);
		// With no starting card, the jump is forced to eENCHANT_SCENE, which the switch below maps
		// to the entry view. The lineup, mix and item tabs each refuse to open in that state.
		if(LEVEL_MANAGER.m_MyTeamPlayerCardManager.IsEmptyStartingPlayerCard())
		{
			jumpType = TEAMMANAGEMENT_SCENE_TYPE.eENCHANT_SCENE;
		}

		// Only these three jump values open a view. Any other value leaves the scene without a
		// view from this switch.
		switch( jumpType )
		{
			case TEAMMANAGEMENT_SCENE_TYPE.eLINEUP_SCENE:
			{
				OnLineupRadioBtn();
			}break;
			case TEAMMANAGEMENT_SCENE_TYPE.eENCHANT_SCENE:
			{
				OnEntryRadioBtn();
			}break;
			case TEAMMANAGEMENT_SCENE_TYPE.eRANDOMMIX_SCENE:
			{
				OnPlayerCardMixRadioBtn();
			}break;
		}
		// Resets the stored jump, so a later visit opens the lineup view unless another scene
		// changes it again.
		LEVEL_MANAGER.SetTeamManagementJump(TEAMMANAGEMENT_SCENE_TYPE.eLINEUP_SCENE);
		// Records entering the team menu with value 1; OnDisable records 0.
		LEVEL_MANAGER.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.ENTRY_TEAMMENU,1);

		_NOTIFY_GAME_SCENE(E_SERVER_GAME_SCENE.eGS_MYCARD); 

		// Checks which team decks the current lineup qualifies for. Then the applied deck id is
		// read; a value above 0 means a deck is applied and its name is shown in the header.
		List<int> AvailableTempTeamDeck;
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.CheckAvailableTeamDeck( LEVEL_MANAGER.m_MyTeamPlayerCardManager , out AvailableTempTeamDeck );
		int CurApplied = LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck( );
		if ( CurApplied > 0 ) {
			// Deck names come from the team deck table, looked up by deck index.
			BTeamDeckTBL TeamDeckTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL) as BTeamDeckTBL;
			BTeamDeckData TempData = TeamDeckTbl.GetTeamDeckData( CurApplied );
			m_SceneUI.SetCurrentTeamDeckInfo( TempData.DeckName , true );
		}
		else
			m_SceneUI.SetCurrentTeamDeckInfo( string.Empty , false );

		// Clears the effect list before SetLineupMember_TeamDeckEff places glows on slots whose
		// cards count toward a deck.
		ListEntryTeamDeckEff.Clear( );
		SetLineupMember_TeamDeckEff( );
	}
	
	//! Disable
	private void OnDisable()
	{
		// Tears down the card slot cache built by the entry and mix tabs, and records leaving the
		// team menu with 0.
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.DestroyCardSlotCacheManager();
		LEVEL_MANAGER.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.ENTRY_TEAMMENU,0);
	}
	
    private void Update()
    {
		// Polled every frame. Once the A_TEAMCARD_MIXUP reply has stored a result and the mix
		// effect has ended, the matching success or failure banner opens.
		if(m_UpgradeMixResult > 0 && m_SceneUI.IsCardUpgradeMixEffEnd())
		{
			if(m_UpgradeMixResult == 1)
			{
				m_SceneUI.SetActive_CardUpgradeMixSuccess(true);
			}
			else if(m_UpgradeMixResult == 2)
			{
				m_SceneUI.SetActive_CardUpgradeMixFail(true);
			}
			// Resetting to 0 makes the banner open only once per mix.
			m_UpgradeMixResult = 0;
		}
    }

	//! R_JoyStick Press Event - stick : R_JoyStick Data Instance
	public override void RJoystickOnPress(RJoyStick stick)
	{
	}

	//! R_JoyStick Release Event - stick : R_JoyStick Data Instance
	public override void RJoyStickOnRelease(RJoyStick stick)
	{
	}

	//! R_JoyStick Change Event - stick : R_JoyStick Data Instance
	public override void RJoyStickOnChange(RJoyStick stick)
	{
	}
	//! Event - go : GameObject, pInfo : TouchInfo
	public override void OnUIEvent( GameObject go , POINTER_INFO pInfo )
	{
	}
	
	//! Report Event - reportType :PDReportType	, go : GameObject
	public override void OnReport( OBJECT_REPORT_TYPE reportType , GameObject go)
	{
	}
	
	//! Motion Event - motion : CPlayer::PLAYER_MOTION_TYPE, index : int
	public override void OnMotionComplete( GameObject go , PLAYER_MOTION_TYPE motion )
	{
	}
	
	//! Motion Event - motion : CPlayer::PLAYER_MOTION2, index : int
	public override void OnMotionComplete( GameObject go , PLAYER_MOTION2 motion )
	{
	}

	/// <summary>
	/// Closes the first open popup, checking the card detail, item detail and use-item popups in
	/// that order. It returns false so the caller stays in the scene; it returns true only when
	/// none of these is open.
	/// </summary>
	public bool OnBackButton()
	{
		if(m_SceneUI.IsActive_PlayerCardDetailPopup() == true)
		{
			m_SceneUI.SetActive_PlayerCardDetailPopup(false);
			return false;
		}
		if(m_SceneUI.IsActive_TeamItemDetailPopup() == true)
		{
			m_SceneUI.SetActive_TeamItemDetailPopup(false);
			return false;
		}
		if(m_SceneUI.IsActive_UseItemPopup() == true)
		{
			// Uses the cancel handler so the pending item request is cleared along with the popup.
			OnUseItem_CancleButton();
			return false;
		}
		return true;
	}

	private void OnEntryRadioBtn()
	{
		// Builds the card slot cache used by the entry and mix views; OnDisable destroys it.
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.CreateCardSlotCacheManager();
		// The entry view opens on the pitcher side, shows the pitcher inventory, and hides the
		// position-change button because that button only applies to batters.
		m_CurrentSceneType = TEAMMANAGEMENT_SCENE_TYPE.eENTRY_SCENE;
		m_SceneUI.ChangeScene(m_CurrentSceneType);
		SetEntryMember_Pitcher();
		RefreshInven_2Slot(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
		// Clears all selections and hides the selected-card panels and multi-picks, so nothing
		// from the previous view carries over.
		InitSelectSlotIndex();
		InitSelectedCardDisplay();
		m_SelectedFourSlotCardList.Clear();
		m_SceneUI.SetActive_ChangePositionBtn(false);
		m_SceneUI.SetEntryScene_ChangeInvenState(1);

		// Tells the server that the card scene is now showing.
		_NOTIFY_GAME_SCENE(E_SERVER_GAME_SCENE.eGS_MYCARD);  

		GlobalData.GetTutorialManager().ActiveTutorial(9, false);
		GlobalUIManager.EnableTutorialBtn(true);
		// Runs after ChangeScene so the entry slots exist and get their deck glows too.
		SetLineupMember_TeamDeckEff( );
	}
	
	private void OnLineupRadioBtn()
	{
		// Opening the lineup view needs a starting card; otherwise a popup is shown and nothing
		// changes.
		if(LEVEL_MANAGER.m_MyTeamPlayerCardManager.IsEmptyStartingPlayerCard() == true)
		{
			GameUI.ActiveOKPopup(true, 220240, null);
			return;
		}
		m_CurrentSceneType = TEAMMANAGEMENT_SCENE_TYPE.eLINEUP_SCENE;
		m_SceneUI.ChangeScene(m_CurrentSceneType);
		m_SceneUI.RefreshLineupItemCount();
		SetLineup_Pitcher();
		// Indices are cleared first, so the call to OnLineupPitcherSlot1Btn below just selects the
		// first starter instead of trying to complete a swap.
		InitSelectSlotIndex();
		InitSelectedCardDisplay();
		m_SelectedFourSlotCardList.Clear();
		OnLineupPitcherSlot1Btn();
		
		_NOTIFY_GAME_SCENE(E_SERVER_GAME_SCENE.eGS_MYCARD);  
		GlobalUIManager.EnableTutorialBtn(true);
		m_SceneUI.VisibleLineupGroup(true);
	}
	
	private void OnPlayerCardMixRadioBtn()
	{
		// Same starting-card guard as the lineup tab. Mixing opens on the random-mix view.
		if(LEVEL_MANAGER.m_MyTeamPlayerCardManager.IsEmptyStartingPlayerCard() == true)
		{
			GameUI.ActiveOKPopup(true, 220240, null);
			return;
		}
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.CreateCardSlotCacheManager();
		StartRandomMixScene();
	}

	private void OnTeamItemRadioBtn()
	{
		// The item tab has the same starting-card guard.
		if(LEVEL_MANAGER.m_MyTeamPlayerCardManager.IsEmptyStartingPlayerCard() == true)
		{
			GameUI.ActiveOKPopup(true, 220240, null);
			return;
		}
		// The category resets to coupons before the lists are drawn, so the inventory always opens
		// on coupons.
		m_eTeamItem_SelectCategory = ItemInfo.E_ITEM_CATEGORY.E_COUPON;
		m_CurrentSceneType = TEAMMANAGEMENT_SCENE_TYPE.eTEAMITEM_SCENE;
		m_SceneUI.ChangeScene(m_CurrentSceneType);
		RefreshTeamItem_EquipItemList();
		RefreshTeamItem_InvenItemList();
		// The uniform shown follows the current home/away choice.
		m_SceneUI.ChangeTeamUniform(GameRule.GetUniformID(m_IsHomeUniform));
		InitSelectSlotIndex();
		InitSelectedCardDisplay();
		m_SelectedFourSlotCardList.Clear();

		// Tells the server that the item scene is now showing.
		_NOTIFY_GAME_SCENE(E_SERVER_GAME_SCENE.eGS_MYITEM);  
		
		GlobalData.GetTutorialManager().ActiveTutorial(12, false);
		GlobalUIManager.EnableTutorialBtn(true);
	}

	/// <summary>
	/// Clears the four indices only. Slot types keep their last values, so code that changes lists
	/// also resets the types through the SetEntryMember_*, SetLineup_* or RefreshInven_* methods.
	/// </summary>
	private void InitSelectSlotIndex()
	{
		m_SelectedEntrySlotIndex = -1;
		m_SelectedInvenSlotIndex = -1;
		m_TargetSlotIndex = -1;
		m_TargetSlotIndex2 = -1;
	}

	private void InitSelectedCardDisplay()
	{
		// Hides both popup card displays, then panels 0 to 4. Panels 0 and 1 serve entry, enchant
		// and upgrade mix; all five serve random-mix picks.
		m_SceneUI.SetActive_SelectedCardPopupDisplay(true,false);
		m_SceneUI.SetActive_SelectedCardPopupDisplay(false,false);
		for(int i=0; i<5; i++)
		{
			m_SceneUI.SetActive_SelectedCardDisplay(i,false);
		}
	}

	/// <summary>
	/// Places each equipped batter in the slot that matches its defense position, and records the
	/// reverse mapping so the slot handlers can recover the list index. For a substitute at list
	/// index 12, GetBatterPosSlot gives 9 + (12 - 9) = 12, so slot value and list index match.
	/// </summary>
	private void SetEntryMember_Batter()
	{
		m_SelectedEntrySlotType = PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER;
		m_SceneUI.SetActive_EntryMemberGroup(true);
		PlayerCard[] cardList = null;
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetEquipBatterCardList(out cardList);
		if(cardList != null)
		{
			for(int i=0; i<cardList.Length; i++)
			{
				BATTER_POSITION_SLOT posSlot = GetBatterPosSlot(i, cardList[i]);
				m_EntryBatterSlotIndexList[(int)posSlot] = i;
				m_SceneUI.SetEntryBatterSlot( cardList[i], posSlot );
			}
			// Clears select and target highlights, because the slots were just redrawn.
			m_SceneUI.ClearEntryBatterSelectSlot();
			m_SceneUI.ClearEntryBatterTargetSlot();
		}
		// Position labels are recolored even if no list came back, using the previous mapping.
		RefreshBatterPositionName();
	}

	/// <summary>
	/// Shows the equipped pitchers in the entry view. The pitcher slot follows list order through
	/// GetPitcherPosSlot.
	/// </summary>
	private void SetEntryMember_Pitcher()
	{
		m_SelectedEntrySlotType = PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER;
		m_SceneUI.SetActive_EntryMemberGroup(false);
		PlayerCard[] cardList = null;
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetEquipPitcherCardList(out cardList);
		if(cardList != null)
		{
			for(int i=0; i<cardList.Length; i++)
			{
				PITCHER_POSITION_SLOT posSlot = GetPitcherPosSlot(i);
				m_EntryPitcherSlotIndexList[(int)posSlot] = i;
				m_SceneUI.SetEntryPitcherSlot( cardList[i], posSlot );
			}
			m_SceneUI.ClearEntryPitcherSelectSlot();
			m_SceneUI.ClearEntryPitcherTodayPlayer();
		}
		// The today-pitcher marker comes from the league rotation worked out in
		// GetTodayPitcherRot.
		int pitcherRot = GetTodayPitcherRot();
		m_SceneUI.SetEntryTodayPlayer(pitcherRot);
	}

	/// <summary>
	/// Rebuilds the two-column inventory. Each loop pass hands two consecutive cards to one row,
	/// because the index also steps inside the call. An add-slot button is appended after the rows.
	/// </summary>
	private void RefreshInven_2Slot(PLAYERCARD_SLOT_TYPE type)
	{
		m_SelectedInvenSlotType = type;
		m_SceneUI.ClearTwoSlotInven();
		PlayerCard[] cardList = null;
		
		if(m_SelectedInvenSlotType == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER)
		{
			LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetInvenBatterCardList(out cardList);
		}
		else
		{
			LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetInvenPitcherCardList(out cardList);
		}
		
		if(cardList != null)
		{
			for(int i=0; i<cardList.Length; i++)
			{
				m_SceneUI.AddPlayerCardInTwoSlot(cardList[i++], cardList[i]);
			}
			m_SceneUI.CreateAddSlotButton(m_SelectedInvenSlotType);
		}
		// A redraw drops the inventory selection, then updates the used/total slot text.
		m_SelectedInvenSlotIndex = -1;
		RefreshInvenSlotCount();
	}

	/// <summary>
	/// Rebuilds the four-column inventory. While four or more cards remain, a row gets four;
	/// otherwise it gets two cards and two nulls. With six cards, the rows are [0,1,2,3] and then
	/// [4,5,null,null].
	/// </summary>
	private void RefreshInven_4Slot(PLAYERCARD_SLOT_TYPE type)
	{
		m_SelectedInvenSlotType = type;
		m_SceneUI.ClearFourSlotInven();
		PlayerCard[] cardList = null;
		if(m_SelectedInvenSlotType == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER)
		{
			LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetInvenBatterCardList(out cardList);
		}
		else
		{
			LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetInvenPitcherCardList(out cardList);
		}
		if(cardList != null)
		{
			for(int i=0; i<cardList.Length; i++)
			{
				// (i+3) < Length tests whether indices i..i+3 are all valid.
				if( (i+3) < cardList.Length )
				{
					m_SceneUI.AddPlayerCardInFourSlot(cardList[i++], cardList[i++], cardList[i++], cardList[i]);
				}
				else
				{
					m_SceneUI.AddPlayerCardInFourSlot(cardList[i++], cardList[i], null, null);
				}
			}
		}
		// A redraw drops the inventory selection; selection covers for picks are put back by the
		// callers.
		m_SelectedInvenSlotIndex = -1;
		RefreshInvenSlotCount();
	}

	/// <summary>
	/// Maps a card's defense position to its entry slot. Substitutes use their list index as the
	/// slot value, and unknown positions fall back to the left-field slot.
	/// </summary>
	private BATTER_POSITION_SLOT GetBatterPosSlot(int index, PlayerCard cardInfo)
	{
		switch((BPLAYER_DEF_POSITION)cardInfo.GetDefensePosition())
		{
		case BPLAYER_DEF_POSITION.eBPDP_CATCHER:
			return BATTER_POSITION_SLOT.eBPS_C;
		case BPLAYER_DEF_POSITION.eBPDP_1STBASE:
			return BATTER_POSITION_SLOT.eBPS_1B;
		case BPLAYER_DEF_POSITION.eBPDP_2STBASE:
			return BATTER_POSITION_SLOT.eBPS_2B;
		case BPLAYER_DEF_POSITION.eBPDP_3STBASE:
			return BATTER_POSITION_SLOT.eBPS_3B;
		case BPLAYER_DEF_POSITION.eBPDP_SSMAN:
			return BATTER_POSITION_SLOT.eBPS_SS;
		case BPLAYER_DEF_POSITION.eBPDP_LFMAN:
			return BATTER_POSITION_SLOT.eBPS_LF;
		case BPLAYER_DEF_POSITION.eBPDP_CFMAN:
			return BATTER_POSITION_SLOT.eBPS_CF;
		case BPLAYER_DEF_POSITION.eBPDP_RFMAN:
			return BATTER_POSITION_SLOT.eBPS_RF;
		case BPLAYER_DEF_POSITION.eBPDP_DH:
			return BATTER_POSITION_SLOT.eBPS_DH;
		case BPLAYER_DEF_POSITION.eBPDP_SUB_BATTER:
			{
				// For a substitute, the slot value is 9 plus its offset past index 9, which equals
				// the list index.
				int subIndex = index - 9;
				return (BATTER_POSITION_SLOT)(9 + subIndex);
			}
		default:
			return BATTER_POSITION_SLOT.eBPS_LF;
		}
	}

	/// <summary>
	/// Splits a pitcher list index at the PITCHER_INDEX_TYPE boundaries. An index below ePIT_RP1
	/// becomes the starter slot at that offset from ePPS_SP1. An index below ePIT_CP1 becomes the
	/// relief slot at its offset from ePIT_RP1, added to ePPS_RP1. Anything else becomes the single
	/// closer slot.
	/// </summary>
	private PITCHER_POSITION_SLOT GetPitcherPosSlot(int index)
	{
		if(index < (int)PITCHER_INDEX_TYPE.ePIT_RP1)
		{
			return (PITCHER_POSITION_SLOT)((int)PITCHER_POSITION_SLOT.ePPS_SP1 + index);
		}
		else if(index < (int)PITCHER_INDEX_TYPE.ePIT_CP1)
		{
			index -= (int)PITCHER_INDEX_TYPE.ePIT_RP1;
			return (PITCHER_POSITION_SLOT)((int)PITCHER_POSITION_SLOT.ePPS_RP1 + index);
		}
		index -= (int)PITCHER_INDEX_TYPE.ePIT_CP1;
		return PITCHER_POSITION_SLOT.ePPS_CP1;
	}
	
	// Start EntrMode Function

	private void DisplayEntryGroupCard(bool bEntry)
	{
		// Panel 0 shows the selected lineup card and panel 1 the selected inventory card. An empty
		// slot (card ID 0) or a missing card hides the panel.
		int index = 0;
		PlayerCard cardInfo = null;
		if(bEntry == true)
		{
			cardInfo = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_SelectedEntrySlotType, m_SelectedEntrySlotIndex);
		}
		else
		{
			index = 1;
			cardInfo = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_SelectedInvenSlotType, m_SelectedInvenSlotIndex);
		}
		if(cardInfo != null && cardInfo.GetCardID() > 0)
		{
			m_SceneUI.SetActive_SelectedCardDisplay(index,true);
			m_SceneUI.SetInfo_DisplaySelectedCard(index, cardInfo);
			m_SceneUI.AdjustSelectedCard_Entry(index);
		}
		else
		{
			m_SceneUI.SetActive_SelectedCardDisplay(index,false);
		}
	}
	
	private void ChangePosition(BPLAYER_DEF_POSITION position)
	{
		// The target is the card marked by the position-change button. The card clicked now is the
		// other card in the exchange, and position is the clicked slot's position, which the
		// target card will take.
		PlayerCard updatePlayer = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_TargetSlotType, m_TargetSlotIndex);
		PlayerCard updatedPlayer = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_SelectedEntrySlotType, m_SelectedEntrySlotIndex);
		_REQ_TEAMCARD_UPDATE_POSITION(updatePlayer, position, updatedPlayer);
	}

	/// <summary>
	/// Stores the chosen position, then covers every occupied inventory batter whose rating for
	/// that position is 0 or less. Only cards able to play there stay pickable.
	/// </summary>
	private void CheckChangeBatterPosition(BPLAYER_POSITION position)
	{
		m_SelectedEntryBatterPosition = position;
		PlayerCard[] cardList = null;
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetInvenBatterCardList(out cardList);
		// Empty inventory slots (unique ID 0) are not covered.
		for(int i=0; i<cardList.Length; i++)
		{
			if(cardList[i].GetUniqueID() > 0 && cardList[i].GetBatterPosValue((int)m_SelectedEntryBatterPosition) <= 0)
			{
				m_SceneUI.SetActive_UnableChange(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER, i);
			}
		}
	}

	/// <summary>
	/// Maps the eight fielding slots to player positions. DH and substitute slots fall through to
	/// eBPP_MAX.
	/// </summary>
	private BPLAYER_POSITION GetBatterPosition(BATTER_POSITION_SLOT slot)
	{
		switch(slot)
		{
		case BATTER_POSITION_SLOT.eBPS_1B:
			return BPLAYER_POSITION.eBPP_1STBASE;
		case BATTER_POSITION_SLOT.eBPS_2B:
			return BPLAYER_POSITION.eBPP_2STBASE;
		case BATTER_POSITION_SLOT.eBPS_3B:
			return BPLAYER_POSITION.eBPP_3STBASE;
		case BATTER_POSITION_SLOT.eBPS_C:
			return BPLAYER_POSITION.eBPP_CATCHER;
		case BATTER_POSITION_SLOT.eBPS_CF:
			return BPLAYER_POSITION.eBPP_CFMAN;
		case BATTER_POSITION_SLOT.eBPS_LF:
			return BPLAYER_POSITION.eBPP_LFMAN;
		case BATTER_POSITION_SLOT.eBPS_RF:
			return BPLAYER_POSITION.eBPP_RFMAN;
		case BATTER_POSITION_SLOT.eBPS_SS:
			return BPLAYER_POSITION.eBPP_SSMAN;
		default:
			return BPLAYER_POSITION.eBPP_MAX;
		}
	}
	
	/// <summary>
	/// Colors the labels of the nine starting slots. A label gets the false color when the card in
	/// that slot has no rating above 0 for the slot's position. Empty slots are left as they are.
	/// </summary>
	private void RefreshBatterPositionName()
	{
		PlayerCard cardInfo = null;
		for(int i=0; i<9; i++)
		{
			int index = m_EntryBatterSlotIndexList[i];
			cardInfo = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, index);
			if(cardInfo != null && cardInfo.GetUniqueID() > 0)
			{
				BPLAYER_POSITION position = GetBatterPosition((BATTER_POSITION_SLOT)i);
				// Positions at or beyond eBPP_SUB_BATTER have no per-position rating to check, so
				// they get the normal color.
				if(position >= BPLAYER_POSITION.eBPP_SUB_BATTER)
				{
					m_SceneUI.SetColor_BatterPosName(i,true);
				}
				else if(cardInfo.GetBatterPosValue((int)position) <= 0)
				{
					m_SceneUI.SetColor_BatterPosName(i,false);
				}
				else
				{
					m_SceneUI.SetColor_BatterPosName(i,true);
				}
			}
		}
	}
	
	/// <summary>
	/// Each batter slot handler calls this first. It returns true when the click was used by a
	/// pending position change, and false to let the handler continue with normal selection.
	/// </summary>
	private bool IsEnableEntryCardChange(int index, BPLAYER_DEF_POSITION defPos)
	{
		// With no target marked by the position-change button, the click is a plain selection.
		if(m_TargetSlotIndex == -1)
		{
			return false;
		}
		// Clicking the target again cancels the pending change and clears its highlight, covers
		// and panel.
		if(m_TargetSlotIndex == index)
		{
			m_SceneUI.ClearEntryBatterTargetSlot();
			
			m_SceneUI.ClearTwoSlotInven_UnableChangeCover();
			m_SceneUI.SetActive_SelectedCardDisplay(0,false);
			m_TargetSlotIndex = -1;
			m_SelectedEntrySlotIndex = -1;
			RefreshEnableCardChangeBtn();
			return true;
		}
		PlayerCard cardInfo = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, index);
		// Both indices below 9 are starting batters, so the two exchange fielding positions
		// through ChangePosition. If either is a substitute, the batting-order slots are exchanged
		// instead through ChangePlayerCardSlot.
		if(cardInfo != null && cardInfo.GetUniqueID() > 0)
		{
			if( (m_TargetSlotIndex < 9) &&
				index < 9 )
			{
				m_SelectedEntrySlotIndex = index;
				ChangePosition(defPos);
			}
			else
			{
				m_SelectedEntrySlotIndex = index;
				ChangePlayerCardSlot();
			}
			
			RefreshEnableCardChangeBtn();
		}
		// Also returns true when the clicked slot is empty, so while a target is set that click is
		// ignored and no selection happens.
		return true;
	}
	
	/// <summary>
	/// Clicking the selected slot again deselects it. The highlight, inventory covers and panel 0
	/// are cleared, and true stops the calling handler.
	/// </summary>
	private bool IsCheck_IndexDuplicate(int index)
	{
		if(index != m_SelectedEntrySlotIndex)
		{
			return false;
		}
		m_SceneUI.ClearEntryBatterSelectSlot();
		m_SceneUI.ClearTwoSlotInven_UnableChangeCover();
		m_SceneUI.SetActive_SelectedCardDisplay(0,false);
		m_SelectedEntrySlotIndex = -1;
		RefreshEnableCardChangeBtn();
		return true;
	}
	
	/// <summary>
	/// Shows the clicked card in panel 0 and highlights its slot. For a fielding position,
	/// inventory cards that cannot play it are then covered.
	/// </summary>
	private void SelectEntryBatterSlot(BPLAYER_POSITION checkPos)
	{
		DisplayEntryGroupCard(true);
		m_SceneUI.ClearEntryBatterSelectSlot();
		m_SceneUI.SetEntrySelectSlot(m_SelectedEntrySlotType, (int)m_SelectedEntryBatterPositionSlotIndex);
		m_SceneUI.ClearTwoSlotInven_UnableChangeCover();
		
		if((int)checkPos < (int)BPLAYER_POSITION.eBPP_SUB_BATTER)
		{
			CheckChangeBatterPosition(checkPos);
		}
		else
		{
			m_SelectedEntryBatterPosition = BPLAYER_POSITION.eBPP_MAX;
		}
		RefreshEnableCardChangeBtn();
	}
	
	private void OnEnter_Member1B_Click()
	{
		// The slot map is indexed by BATTER_POSITION_SLOT, so this fixed entry must be the value
		// SetEntryMember_Batter writes for the first-base slot. The same holds for the other
		// handlers.
		int index = m_EntryBatterSlotIndexList[6];
		// Order matters: a pending position change is handled first, then deselection of the same
		// slot, then a fresh selection.
		if(IsEnableEntryCardChange(index,BPLAYER_DEF_POSITION.eBPDP_1STBASE))			return;
		if(IsCheck_IndexDuplicate(index))												return;
		
		m_SelectedEntrySlotIndex = index;
		m_SelectedEntryBatterPositionSlotIndex = BATTER_POSITION_SLOT.eBPS_1B;
		SelectEntryBatterSlot(BPLAYER_POSITION.eBPP_1STBASE);
	}
	
	private void OnEnter_Member2B_Click()
	{
		// Reads the map entry written for the second-base slot.
		int index = m_EntryBatterSlotIndexList[5];
		if(IsEnableEntryCardChange(index,BPLAYER_DEF_POSITION.eBPDP_2STBASE))			return;
		if(IsCheck_IndexDuplicate(index))												return;
		
		m_SelectedEntrySlotIndex = index;
		m_SelectedEntryBatterPositionSlotIndex = BATTER_POSITION_SLOT.eBPS_2B;
		SelectEntryBatterSlot(BPLAYER_POSITION.eBPP_2STBASE);
	}
	
	private void OnEnter_Member3B_Click()
	{
		// Reads the map entry written for the third-base slot.
		int index = m_EntryBatterSlotIndexList[3];
		if(IsEnableEntryCardChange(index,BPLAYER_DEF_POSITION.eBPDP_3STBASE))			return;
		if(IsCheck_IndexDuplicate(index))												return;
		
		m_SelectedEntrySlotIndex = index;
		m_SelectedEntryBatterPositionSlotIndex = BATTER_POSITION_SLOT.eBPS_3B;
		SelectEntryBatterSlot(BPLAYER_POSITION.eBPP_3STBASE);
	}
	
	private void OnEnter_MemberC_Click()
	{
		// Reads the map entry written for the catcher slot.
		int index = m_EntryBatterSlotIndexList[8];
		if(IsEnableEntryCardChange(index,BPLAYER_DEF_POSITION.eBPDP_CATCHER))			return;
		if(IsCheck_IndexDuplicate(index))												return;
		
		m_SelectedEntrySlotIndex = index;
		m_SelectedEntryBatterPositionSlotIndex = BATTER_POSITION_SLOT.eBPS_C;
		SelectEntryBatterSlot(BPLAYER_POSITION.eBPP_CATCHER);
	}
	
	private void OnEnter_MemberCF_Click()
	{
		// Reads the map entry written for the center-field slot.
		int index = m_EntryBatterSlotIndexList[1];
		if(IsEnableEntryCardChange(index,BPLAYER_DEF_POSITION.eBPDP_CFMAN))				return;
		if(IsCheck_IndexDuplicate(index))												return;
		
		m_SelectedEntrySlotIndex = index;
		m_SelectedEntryBatterPositionSlotIndex = BATTER_POSITION_SLOT.eBPS_CF;
		SelectEntryBatterSlot(BPLAYER_POSITION.eBPP_CFMAN);
	}
	
	private void OnEnter_MemberDH_Click()
	{
		// Reads the map entry written for the DH slot.
		int index = m_EntryBatterSlotIndexList[7];
		if(IsEnableEntryCardChange(index,BPLAYER_DEF_POSITION.eBPDP_DH))				return;
		if(IsCheck_IndexDuplicate(index))												return;
		
		m_SelectedEntrySlotIndex = index;
		m_SelectedEntryBatterPositionSlotIndex = BATTER_POSITION_SLOT.eBPS_DH;
		// The DH passes eBPP_MAX, so no position covers are drawn and the rating check is skipped.
		SelectEntryBatterSlot(BPLAYER_POSITION.eBPP_MAX);
	}
	
	private void OnEnter_MemberLF_Click()
	{
		// Reads the map entry written for the left-field slot.
		int index = m_EntryBatterSlotIndexList[0];
		if(IsEnableEntryCardChange(index,BPLAYER_DEF_POSITION.eBPDP_LFMAN))				return;
		if(IsCheck_IndexDuplicate(index))												return;
		
		m_SelectedEntrySlotIndex = index;
		m_SelectedEntryBatterPositionSlotIndex = BATTER_POSITION_SLOT.eBPS_LF;
		SelectEntryBatterSlot(BPLAYER_POSITION.eBPP_LFMAN);
	}
	
	private void OnEnter_MemberRF_Click()
	{
		// Reads the map entry written for the right-field slot.
		int index = m_EntryBatterSlotIndexList[2];
		if(IsEnableEntryCardChange(index,BPLAYER_DEF_POSITION.eBPDP_RFMAN))				return;
		if(IsCheck_IndexDuplicate(index))												return;
		
		m_SelectedEntrySlotIndex = index;
		m_SelectedEntryBatterPositionSlotIndex = BATTER_POSITION_SLOT.eBPS_RF;
		SelectEntryBatterSlot(BPLAYER_POSITION.eBPP_RFMAN);
	}
	
	private void OnEnter_MemberSS_Click()
	{
		// Reads the map entry written for the shortstop slot.
		int index = m_EntryBatterSlotIndexList[4];
		if(IsEnableEntryCardChange(index,BPLAYER_DEF_POSITION.eBPDP_SSMAN))				return;
		if(IsCheck_IndexDuplicate(index))												return;
		
		m_SelectedEntrySlotIndex = index;
		m_SelectedEntryBatterPositionSlotIndex = BATTER_POSITION_SLOT.eBPS_SS;
		SelectEntryBatterSlot(BPLAYER_POSITION.eBPP_SSMAN);
	}
	
	private void OnEnter_MemberSUB1_Click()
	{
		// Substitute handlers read map entries 9 to 14. In IsEnableEntryCardChange a substitute
		// index (9 or more) always leads to a batting-order swap, so the defense position passed
		// here is not sent.
		int index = m_EntryBatterSlotIndexList[9];
		if(IsEnableEntryCardChange(index,BPLAYER_DEF_POSITION.eBPDP_SUB_BATTER))		return;
		if(IsCheck_IndexDuplicate(index))												return;
		
		m_SelectedEntrySlotIndex = index;
		m_SelectedEntryBatterPositionSlotIndex = BATTER_POSITION_SLOT.eBPS_SUB1;
		// Substitutes pass eBPP_MAX, so any inventory batter may replace them.
		SelectEntryBatterSlot(BPLAYER_POSITION.eBPP_MAX);
	}

	private void OnEnter_MemberSUB2_Click()
	{
		// Second substitute slot; same handling as the first.
		int index = m_EntryBatterSlotIndexList[10];
		if(IsEnableEntryCardChange(index,BPLAYER_DEF_POSITION.eBPDP_SUB_BATTER))		return;
		if(IsCheck_IndexDuplicate(index))												return;
		
		m_SelectedEntrySlotIndex = index;
		m_SelectedEntryBatterPositionSlotIndex = BATTER_POSITION_SLOT.eBPS_SUB2;
		SelectEntryBatterSlot(BPLAYER_POSITION.eBPP_MAX);
	}

	private void OnEnter_MemberSUB3_Click()
	{
		// Third substitute slot; same handling.
		int index = m_EntryBatterSlotIndexList[11];
		if(IsEnableEntryCardChange(index,BPLAYER_DEF_POSITION.eBPDP_SUB_BATTER))		return;
		if(IsCheck_IndexDuplicate(index))												return;
		
		m_SelectedEntrySlotIndex = index;
		m_SelectedEntryBatterPositionSlotIndex = BATTER_POSITION_SLOT.eBPS_SUB3;
		SelectEntryBatterSlot(BPLAYER_POSITION.eBPP_MAX);
	}

	private void OnEnter_MemberSUB4_Click()
	{
		// Fourth substitute slot; same handling.
		int index = m_EntryBatterSlotIndexList[12];
		if(IsEnableEntryCardChange(index,BPLAYER_DEF_POSITION.eBPDP_SUB_BATTER))		return;
		if(IsCheck_IndexDuplicate(index))												return;
		
		m_SelectedEntrySlotIndex = index;
		m_SelectedEntryBatterPositionSlotIndex = BATTER_POSITION_SLOT.eBPS_SUB4;
		SelectEntryBatterSlot(BPLAYER_POSITION.eBPP_MAX);
	}

	private void OnEnter_MemberSUB5_Click()
	{
		// Fifth substitute slot; same handling.
		int index = m_EntryBatterSlotIndexList[13];
		if(IsEnableEntryCardChange(index,BPLAYER_DEF_POSITION.eBPDP_SUB_BATTER))		return;
		if(IsCheck_IndexDuplicate(index))												return;
		
		m_SelectedEntrySlotIndex = index;
		m_SelectedEntryBatterPositionSlotIndex = BATTER_POSITION_SLOT.eBPS_SUB5;
		SelectEntryBatterSlot(BPLAYER_POSITION.eBPP_MAX);
	}

	private void OnEnter_MemberSUB6_Click()
	{
		// Sixth substitute slot; same handling.
		int index = m_EntryBatterSlotIndexList[14];
		if(IsEnableEntryCardChange(index,BPLAYER_DEF_POSITION.eBPDP_SUB_BATTER))		return;
		if(IsCheck_IndexDuplicate(index))												return;
		
		m_SelectedEntrySlotIndex = index;
		m_SelectedEntryBatterPositionSlotIndex = BATTER_POSITION_SLOT.eBPS_SUB6;
		SelectEntryBatterSlot(BPLAYER_POSITION.eBPP_MAX);
	}
	
	/// <summary>
	/// Swaps the selected lineup card with the selected inventory card through the server.
	/// </summary>
	private void OnEntry_CardChangeBtn()
	{
		// Lineup changes are refused while a league game is in progress. While an exercise game is
		// in progress, the user is offered to discard it instead, through OnExerciseGameCancelBtn.
		if(LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.IsLeagueGamePlaing())
		{
			GameUI.ActiveOKPopup(true, 220314, null);
			return;
		}
		else if(LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.IsExerciseGamePlaing())
		{
			GameUI.ActiveOKCancelPopup(true, 220466, this, "OnExerciseGameCancelBtn");
			return;
		}

		// Both a lineup selection and an inventory selection are needed; otherwise nothing
		// happens.
		if(m_SelectedEntrySlotIndex == -1)	return;
		if(m_SelectedInvenSlotIndex == -1)	return;
		
		switch(m_SelectedInvenSlotType)
		{
		case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
			// A popup refuses the swap when the card manager reports the two batter cards as
			// duplicates.
			if( LEVEL_MANAGER.m_MyTeamPlayerCardManager.IsDuplicationBatterCard(m_SelectedEntrySlotIndex, m_SelectedInvenSlotIndex))
			{
				GameUI.ActiveOKPopup(true, 220241, null);
				return;
			}
			// Only fielding positions are checked. DH and substitute selections stored eBPP_MAX,
			// which skips this rating test.
			if( m_SelectedEntryBatterPosition < BPLAYER_POSITION.eBPP_SUB_BATTER )
			{
				PlayerCard invenCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_SelectedInvenSlotType, m_SelectedInvenSlotIndex);
				if(invenCard.GetBatterPosValue((int)m_SelectedEntryBatterPosition) <= 0)
				{
					GameUI.ActiveOKPopup(true, 220409, null);
					return;
				}
			}
			break;
		case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
			if( LEVEL_MANAGER.m_MyTeamPlayerCardManager.IsDuplicationPitcherCard(m_SelectedEntrySlotIndex, m_SelectedInvenSlotIndex))
			{
				GameUI.ActiveOKPopup(true, 220241, null);
				return;
			}
			break;
		}

		PlayerCard lineup = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_SelectedEntrySlotType, m_SelectedEntrySlotIndex);
		PlayerCard inven = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_SelectedInvenSlotType, m_SelectedInvenSlotIndex);
		// Sends both unique IDs, the lineup slot index and the lineup card's current defense
		// position, so the incoming card takes that slot and position. The slot types are shifted
		// down by one inside _REQ_TEAMCARD_EQUIPUPDATE.
		_REQ_TEAMCARD_EQUIPUPDATE((byte)m_SelectedInvenSlotType, (int)inven.GetUniqueID(), (byte)m_SelectedEntrySlotType, (int)lineup.GetUniqueID(), (byte)m_SelectedEntrySlotIndex, (byte)lineup.GetDefensePosition());

		// Panels are hidden right away. The reply clears indices and redraws both lists.
		InitSelectedCardDisplay();
		GameUI.ActiveLoadingUI(true);
	}

	private void OnEntry_CardDeleteBtn()
	{
		// Needs a selected inventory card; the deletion itself happens in OnPlayerCardDeleteOk.
		if(m_SelectedInvenSlotIndex < 0)
		{
			return;
		}
		// The popup calls OnPlayerCardDeleteOk by method name, so renaming that method breaks the
		// confirm.
		GameUI.ActiveOKCancelPopup(true, 220332, this, "OnPlayerCardDeleteOk");
	}

	private void OnPlayerCardDeleteOk()
	{
		GameUI.ActiveOKCancelPopup(false);
		// Reads the selection when the user confirms, so the card deleted is whichever inventory
		// slot is selected at that moment.
		PlayerCard inven = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_SelectedInvenSlotType, m_SelectedInvenSlotIndex);
		_REQ_TEAMCARD_DELETE((byte)m_SelectedInvenSlotType, (int)inven.GetUniqueID());
		GameUI.ActiveLoadingUI(true);
	}

	private void OnEntry_InvenDetailBtn()
	{
		if(m_SelectedInvenSlotIndex < 0)
		{
			return;
		}
		PlayerCard cardInfo = null;
		
		// Opens the detail popup only for a non-empty card (card ID above 0).
		cardInfo = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_SelectedInvenSlotType, m_SelectedInvenSlotIndex);
		if(cardInfo != null && cardInfo.GetCardID() > 0)
		{
			// refresh detail info
			m_SceneUI.SetActive_PlayerCardDetailPopup(true);
			m_SceneUI.DisplaySelectedCardDetailInfo(cardInfo);
		}
	}

	private void OnEntry_InvenEnchantBtn()
	{
		// IsAbleEnchantCard shows its own popup when it refuses.
		if(IsAbleEnchantCard(m_SelectedInvenSlotType,m_SelectedInvenSlotIndex) == false)		return;
		// The inventory card becomes the enchant target before the view switches, so
		// StartPlayerCardEnchantScene can cover it in the material grid.
		m_TargetSlotType = m_SelectedInvenSlotType;
		m_TargetSlotIndex = m_SelectedInvenSlotIndex;
		StartPlayerCardEnchantScene();
	}

	private void OnEntry_InvenChangeToggleBtn()
	{
		// Clears selections before switching sides, so no index from one list is used on the
		// other.
		InitSelectSlotIndex();
		InitSelectedCardDisplay();
		RefreshEnableCardChangeBtn();
		// The UI toggle has already changed when this runs; its state picks batters (tutorial 8)
		// or pitchers (tutorial 9).
		if(m_SceneUI.IsEntryScene_BatterInven())
		{
			SetEntryMember_Batter();
			RefreshInven_2Slot(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);
			// Position change applies only to batters, so the button shows only on the batter
			// side.
			m_SceneUI.SetActive_ChangePositionBtn(true);
			GlobalData.GetTutorialManager().ClearSavedTutorial();
			GlobalData.GetTutorialManager().ActiveTutorial(8, false);
		}
		else
		{
			SetEntryMember_Pitcher();
			RefreshInven_2Slot(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
			m_SceneUI.SetActive_ChangePositionBtn(false);
			GlobalData.GetTutorialManager().ClearSavedTutorial();
			GlobalData.GetTutorialManager().ActiveTutorial(9, false);
		}
	}

	private void OnEntry_MemberCP1_Click()
	{
		// The pitcher slot handlers only select: there is no pending-swap path for pitchers in the
		// entry view. The slot map turns the PITCHER_INDEX_TYPE slot into a card index, and the
		// highlight uses the slot value itself.
		m_SelectedEntrySlotIndex = m_EntryPitcherSlotIndexList[(int)PITCHER_INDEX_TYPE.ePIT_CP1];
		DisplayEntryGroupCard(true);
		m_SceneUI.ClearEntryPitcherSelectSlot();
		m_SceneUI.SetEntrySelectSlot(m_SelectedEntrySlotType, (int)PITCHER_INDEX_TYPE.ePIT_CP1);
		RefreshEnableCardChangeBtn();
	}

	private void OnEntry_MemberRP1_Click()
	{
		// First relief slot; same pattern as the closer handler.
		m_SelectedEntrySlotIndex = m_EntryPitcherSlotIndexList[(int)PITCHER_INDEX_TYPE.ePIT_RP1];
		DisplayEntryGroupCard(true);
		m_SceneUI.ClearEntryPitcherSelectSlot();
		m_SceneUI.SetEntrySelectSlot(m_SelectedEntrySlotType, (int)PITCHER_INDEX_TYPE.ePIT_RP1);
		RefreshEnableCardChangeBtn();
	}

	private void OnEntry_MemberRP2_Click()
	{
		// Second relief slot.
		m_SelectedEntrySlotIndex = m_EntryPitcherSlotIndexList[(int)PITCHER_INDEX_TYPE.ePIT_RP2];
		DisplayEntryGroupCard(true);
		m_SceneUI.ClearEntryPitcherSelectSlot();
		m_SceneUI.SetEntrySelectSlot(m_SelectedEntrySlotType, (int)PITCHER_INDEX_TYPE.ePIT_RP2);
		RefreshEnableCardChangeBtn();
	}

	private void OnEntry_MemberRP3_Click()
	{
		// Third relief slot.
		m_SelectedEntrySlotIndex = m_EntryPitcherSlotIndexList[(int)PITCHER_INDEX_TYPE.ePIT_RP3];
		DisplayEntryGroupCard(true);
		m_SceneUI.ClearEntryPitcherSelectSlot();
		m_SceneUI.SetEntrySelectSlot(m_SelectedEntrySlotType, (int)PITCHER_INDEX_TYPE.ePIT_RP3);
		RefreshEnableCardChangeBtn();
	}

	private void OnEntry_MemberRP4_Click()
	{
		// Fourth relief slot.
		m_SelectedEntrySlotIndex = m_EntryPitcherSlotIndexList[(int)PITCHER_INDEX_TYPE.ePIT_RP4];
		DisplayEntryGroupCard(true);
		m_SceneUI.ClearEntryPitcherSelectSlot();
		m_SceneUI.SetEntrySelectSlot(m_SelectedEntrySlotType, (int)PITCHER_INDEX_TYPE.ePIT_RP4);
		RefreshEnableCardChangeBtn();
	}

	private void OnEntry_MemberRP5_Click()
	{
		// Fifth relief slot.
		m_SelectedEntrySlotIndex = m_EntryPitcherSlotIndexList[(int)PITCHER_INDEX_TYPE.ePIT_RP5];
		DisplayEntryGroupCard(true);
		m_SceneUI.ClearEntryPitcherSelectSlot();
		m_SceneUI.SetEntrySelectSlot(m_SelectedEntrySlotType, (int)PITCHER_INDEX_TYPE.ePIT_RP5);
		RefreshEnableCardChangeBtn();
	}
	
	private void OnEntry_MemberSP1_Click()
	{
		// First starter slot.
		m_SelectedEntrySlotIndex = m_EntryPitcherSlotIndexList[(int)PITCHER_INDEX_TYPE.ePIT_SP1];
		DisplayEntryGroupCard(true);
		m_SceneUI.ClearEntryPitcherSelectSlot();
		m_SceneUI.SetEntrySelectSlot(m_SelectedEntrySlotType, (int)PITCHER_INDEX_TYPE.ePIT_SP1);
		RefreshEnableCardChangeBtn();
	}
	
	private void OnEntry_MemberSP2_Click()
	{
		// Second starter slot.
		m_SelectedEntrySlotIndex = m_EntryPitcherSlotIndexList[(int)PITCHER_INDEX_TYPE.ePIT_SP2];
		DisplayEntryGroupCard(true);
		m_SceneUI.ClearEntryPitcherSelectSlot();
		m_SceneUI.SetEntrySelectSlot(m_SelectedEntrySlotType, (int)PITCHER_INDEX_TYPE.ePIT_SP2);
		RefreshEnableCardChangeBtn();
	}
	
	private void OnEntry_MemberSP3_Click()
	{
		// Third starter slot.
		m_SelectedEntrySlotIndex = m_EntryPitcherSlotIndexList[(int)PITCHER_INDEX_TYPE.ePIT_SP3];
		DisplayEntryGroupCard(true);
		m_SceneUI.ClearEntryPitcherSelectSlot();
		m_SceneUI.SetEntrySelectSlot(m_SelectedEntrySlotType, (int)PITCHER_INDEX_TYPE.ePIT_SP3);
		RefreshEnableCardChangeBtn();
	}
	
	private void OnEntry_MemberSP4_Click()
	{
		// Fourth starter slot.
		m_SelectedEntrySlotIndex = m_EntryPitcherSlotIndexList[(int)PITCHER_INDEX_TYPE.ePIT_SP4];
		DisplayEntryGroupCard(true);
		m_SceneUI.ClearEntryPitcherSelectSlot();
		m_SceneUI.SetEntrySelectSlot(m_SelectedEntrySlotType, (int)PITCHER_INDEX_TYPE.ePIT_SP4);
		RefreshEnableCardChangeBtn();
	}
	
	private void OnEntry_MemberSP5_Click()
	{
		// Fifth starter slot.
		m_SelectedEntrySlotIndex = m_EntryPitcherSlotIndexList[(int)PITCHER_INDEX_TYPE.ePIT_SP5];
		DisplayEntryGroupCard(true);
		m_SceneUI.ClearEntryPitcherSelectSlot();
		m_SceneUI.SetEntrySelectSlot(m_SelectedEntrySlotType, (int)PITCHER_INDEX_TYPE.ePIT_SP5);
		RefreshEnableCardChangeBtn();
	}

	private void OnExerciseGameCancelBtn()
	{
		// Confirm callback of the exercise-game warning. It deletes the stored in-progress game
		// data, then closes the popup.
		LEVEL_MANAGER.m_GameDataStorage.DeleteOnGameData();
		GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty);
	}

	/// <summary>
	/// Marks the selected batter as the position-change target. The next batter slot click goes
	/// through IsEnableEntryCardChange.
	/// </summary>
	private void OnEntry_PositioinChangeBtn()
	{
		// Same in-progress game gates as the card swap.
		if(LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.IsLeagueGamePlaing())
		{
			GameUI.ActiveOKPopup(true, 220314, null);
			return;
		}
		else if(LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.IsExerciseGamePlaing())
		{
			GameUI.ActiveOKCancelPopup(true, 220466, this, "OnExerciseGameCancelBtn");
			return;
		}

		if(m_SelectedEntrySlotIndex > -1)
		{
			PlayerCard cardInfo = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_SelectedEntrySlotType,m_SelectedEntrySlotIndex);
			// The target must be an occupied slot (unique ID above 0).
			if(cardInfo.GetUniqueID() > 0)
			{
				m_TargetSlotType = m_SelectedEntrySlotType;
				m_TargetSlotIndex = m_SelectedEntrySlotIndex;
				
				m_SceneUI.ClearEntryBatterSelectSlot();
				m_SceneUI.SetEntryPositionChangeTargetSlot((int)m_SelectedEntryBatterPositionSlotIndex);
				
				// The inventory selection is cleared and every occupied inventory batter is
				// covered, because a position change only exchanges between equipped batters.
				m_SelectedInvenSlotIndex = -1;
				m_SceneUI.SetActive_SelectedCardDisplay(1,false);
				
				PlayerCard[] invenCardList = null;
				LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetInvenBatterCardList(out invenCardList);
				BPlayerCardBaseInfo temp = new BPlayerCardBaseInfo();
				for(int i=0; i<invenCardList.Length; i++)
				{
					if(invenCardList[i].GetUniqueID() > 0)
					{
						m_SceneUI.SetActive_UnableChange(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER, i);
					}
				}
			}
		}
	}
	
	private void OnEntry_StartingCardDetailBtn()
	{
		// Needs a lineup selection. After opening the popup, the position label colors are
		// refreshed.
		if(m_SelectedEntrySlotIndex < 0)
		{
			return;
		}
		PlayerCard cardInfo = null;
		cardInfo = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_SelectedEntrySlotType, m_SelectedEntrySlotIndex);
		if(cardInfo != null && cardInfo.GetCardID() > 0)
		{
			// refresh detail info
			m_SceneUI.SetActive_PlayerCardDetailPopup(true);
			m_SceneUI.DisplaySelectedCardDetailInfo(cardInfo);
			RefreshBatterPositionName();
		}
	}
	
	private void OnEntry_StartingCardEnchantBtn()
	{
		// The selected lineup card becomes the enchant target; IsAbleEnchantCard shows its own
		// popup when it refuses.
		if(IsAbleEnchantCard(m_SelectedEntrySlotType,m_SelectedEntrySlotIndex) == false)		return;
		m_TargetSlotType = m_SelectedEntrySlotType;
		m_TargetSlotIndex = m_SelectedEntrySlotIndex;
		StartPlayerCardEnchantScene();
	}

	/// <summary>
	/// Decides whether a card may be enchanted. It rejects a negative index, a missing card, cards
	/// of kind 1 and cards already at their maximum enchant; the last two show a popup.
	/// </summary>
	private bool IsAbleEnchantCard(PLAYERCARD_SLOT_TYPE type,int slotIndex)
	{
		if(slotIndex < 0)
		{
			return false;
		}
		PlayerCard cardInfo = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(type, slotIndex);
		if(cardInfo == null)
		{
			return false;
		}
		BPlayerCardBaseInfo temp = new BPlayerCardBaseInfo();
		temp.initialize(cardInfo.GetCardID());
		if(temp.GetKind() == 1)
		{
			GameUI.ActiveOKPopup(true, 220243, null);
			return false;
		}
		BPlayerCardBaseInfo temp2 = new BPlayerCardBaseInfo();
		temp2.initialize(cardInfo.GetCardID());
		// The test is equality with the table maximum taken from the card's base info.
		if(cardInfo.GetCurrentEnchant() == temp2.GetMaxEnchant())
		{
			GameUI.ActiveOKPopup(true, 220244, null);
			return false;
		}
		return true;
	}

	private void OnSelectedEntryCardBtn()
	{
		// Flips panel 0 to its other face, but only while a lineup card is selected.
		if(m_SelectedEntrySlotIndex > -1)
		{
			m_SceneUI.SetTurn_SelectedCardDisplay(0);
		}
	}

	private void OnSelectedInvenCardBtn()
	{
		// Flips panel 1 while an inventory card is selected.
		if(m_SelectedInvenSlotIndex > -1)
		{
			m_SceneUI.SetTurn_SelectedCardDisplay(1);
		}
	}
	
	/// <summary>
	/// Lineup batters are drawn in list order (batting order), while the entry view arranges them
	/// by position.
	/// </summary>
	private void SetLineup_Batter()
	{
		GlobalData.GetTutorialManager().ActiveTutorial(16, false);
		m_SelectedEntrySlotType = PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER;
		m_SceneUI.SetActive_LineupGroup(true);
		PlayerCard[] cardList = null;
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetEquipBatterCardList(out cardList);
		if(cardList != null)
		{
			for(int i=0; i<cardList.Length; i++)
			{
				m_SceneUI.SetLineupBatterSlot( cardList[i], i );
			}
			// Clears select and target highlights after the redraw.
			m_SceneUI.ClearLineupBatterSelectSlot();
			m_SceneUI.ClearLineupBatterTargetSlot();
		}
	}
	
	/// <summary>
	/// Lineup pitchers are drawn by list index, then the today-pitcher marker from the rotation is
	/// set.
	/// </summary>
	private void SetLineup_Pitcher()
	{
		GlobalData.GetTutorialManager().ActiveTutorial(17, false);
		m_SelectedEntrySlotType = PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER;
		m_SceneUI.SetActive_LineupGroup(false);
		PlayerCard[] cardList = null;
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetEquipPitcherCardList(out cardList);
		if(cardList != null)
		{
			for(int i=0; i<cardList.Length; i++)
			{
				m_SceneUI.SetLineupPitcherSlot( cardList[i], i );
			}
			m_SceneUI.ClearLineupPitcherSelectSlot();
			m_SceneUI.ClearLineupPitcherTargetSlot();
			m_SceneUI.ClearLineupPitcherTodayPlayer();
		}
		int pitcherRot = GetTodayPitcherRot();
		m_SceneUI.SetLineupTodayPitcher(pitcherRot);
	}

	private void OnLineup_BatterBtn()
	{
		
		// Clears indices before drawing, so the call to OnLineupBatterSlot1Btn only selects the
		// first batter.
		m_SceneUI.VisibleLineupGroup(true);
		InitSelectSlotIndex();
		SetLineup_Batter();
		OnLineupBatterSlot1Btn();
	}
	
	private void OnLineup_PitcherBtn()
	{
		// Same pattern for pitchers.
		m_SceneUI.VisibleLineupGroup(true);
		InitSelectSlotIndex();
		SetLineup_Pitcher();
		OnLineupPitcherSlot1Btn();
	}

	/// <summary>
	/// Builds the two team deck lists. The first holds every deck in the table, with its
	/// availability flag; the second holds only the decks the current lineup qualifies for.
	/// </summary>
	private void OnLineup_TeamDeckBtn()
	{
		GlobalData.GetTutorialManager().ActiveTutorial(21, false);
		m_SceneUI.VisibleLineupGroup( false );
		m_SceneUI.ClearTeamDeckList( );
		BTeamDeckTBL TeamDeckTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL) as BTeamDeckTBL;

		List<int> AvailableTempTeamDeck;
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.CheckAvailableTeamDeck( LEVEL_MANAGER.m_MyTeamPlayerCardManager , out AvailableTempTeamDeck );

		// Deck indices are 1-based: the loop runs from 1 through GetTeamDeckDataTotalCount
		// inclusive.
		for( int i=1 ; i<=TeamDeckTbl.GetTeamDeckDataTotalCount( ) ; ++i )
		{
			BTeamDeckData TempTeamDeckData = TeamDeckTbl.GetTeamDeckData( i );
			m_SceneUI.InsertTeamDeckListElem( TempTeamDeckData.DisplayIndex , TempTeamDeckData.DeckName , AvailableTempTeamDeck.Contains( i ) , this );
		}

		for ( int i=0 ; i<AvailableTempTeamDeck.Count ; ++i ) {
			BTeamDeckData TempTeamDeckData = TeamDeckTbl.GetTeamDeckData( AvailableTempTeamDeck[ i ] );
			m_SceneUI.InsertTeamDeckListElem_Able( TempTeamDeckData.DisplayIndex , TempTeamDeckData.DeckName , true , this );
		}

		// Apply stays disabled until a deck is clicked. Remove is disabled when the applied deck
		// id is 0.
		m_SceneUI.SetDeckApplyBtnDisable( true );
		
		m_SceneUI.SetDeckRemoveBtnDisable( LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck( ) == 0 );
		
		//Info Clear
		m_SceneUI.SetDeckInfoClear( );
	}
	
	//Change !
	private void OnChangeLineupBtn()
	{
		// Same in-progress game gates as the entry actions.
		if(LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.IsLeagueGamePlaing())
		{
			GameUI.ActiveOKPopup(true, 220314, null);
			return;
		}
		else if(LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.IsExerciseGamePlaing())
		{
			GameUI.ActiveOKCancelPopup(true, 220466, this, "OnExerciseGameCancelBtn");
			return;
		}
		
		// Turns the current selection into the swap target and shows it as a target instead of a
		// selection. The next lineup slot click then calls ChangePlayerCardSlot.
		if(m_SelectedEntrySlotIndex > -1)
		{
			m_TargetSlotType = m_SelectedEntrySlotType;
			m_TargetSlotIndex = m_SelectedEntrySlotIndex;
			if(m_SelectedEntrySlotType == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER)
			{
				m_SceneUI.ClearLineupBatterSelectSlot();
			}
			else if(m_SelectedEntrySlotType == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER)
			{
				m_SceneUI.ClearLineupPitcherSelectSlot();
			}
			m_SceneUI.SetLineupTargetSlot(m_TargetSlotType, m_TargetSlotIndex);
		}
	}
	
	private void OnLineupDetailBtn()
	{
		// Needs a lineup selection; it opens the detail popup for a non-empty card.
		if(m_SelectedEntrySlotIndex < 0)
		{
			return;
		}
		PlayerCard cardInfo = null;
		cardInfo = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_SelectedEntrySlotType, m_SelectedEntrySlotIndex);
		if(cardInfo != null && cardInfo.GetCardID() > 0)
		{
			m_SceneUI.SetActive_PlayerCardDetailPopup(true);
			m_SceneUI.DisplaySelectedCardDetailInfo(cardInfo);
		}
	}
	
	/// <summary>
	/// Opens the use-item popup to raise the selected card's condition.
	/// </summary>
	private void OnConditionUpBtn()
	{
		if(LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.IsLeagueGamePlaing())
		{
			GameUI.ActiveOKPopup(true, 220314, null);
			return;
		}
		else if(LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.IsExerciseGamePlaing())
		{
			GameUI.ActiveOKCancelPopup(true, 220466, this, "OnExerciseGameCancelBtn");
			return;
		}

		if(m_SelectedEntrySlotIndex < 0)	return;
		PlayerCard cardInfo = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_SelectedEntrySlotType, m_SelectedEntrySlotIndex);
		if(cardInfo == null)	return;
		// A condition value of 4 ends here with a popup instead of opening the item dialog.
		if(cardInfo.GetCondition() == 4)
		{
			GameUI.ActiveOKPopup(true, 220464, null);
			return;
		}

		BItemTBL itemTbl = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		uint itemUID = 0;
		// Counts owned condition-up items and returns one item's UID. With no item, the UID stays
		// 0 and OnUseItem_OKButton later logs an error without sending.
		int itemCount = LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_CONDITION_UP, itemTbl, out itemUID);
		m_SceneUI.SetActive_UseItemPopup(true);
		m_SceneUI.SetInfo_UseItem(LINEUP_USEITEMDLG_TYPE.eTYPE_CONDITION, cardInfo, itemCount);
		// Stores the pending request; OnUseItem_OKButton sends it after confirmation.
		m_btUseItem_CardType = (byte)m_SelectedEntrySlotType;
		m_nUseItem_CardUID = (int)cardInfo.GetUniqueID();
		m_nUseItem_ItemUID = (int)itemUID;
	}
	
	/// <summary>
	/// Opens the use-item popup to refill the selected card's stamina.
	/// </summary>
	private void OnStaminaUpBtn()
	{
		if(LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.IsLeagueGamePlaing())
		{
			GameUI.ActiveOKPopup(true, 220314, null);
			return;
		}
		else if(LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.IsExerciseGamePlaing())
		{
			GameUI.ActiveOKCancelPopup(true, 220466, this, "OnExerciseGameCancelBtn");
			return;
		}
		
		if(m_SelectedEntrySlotIndex < 0)	return;
		PlayerCard cardInfo = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_SelectedEntrySlotType, m_SelectedEntrySlotIndex);
		if(cardInfo == null)	return;
		
		// A league stamina rate of 1 or more counts as full and shows a popup.
		if(cardInfo.GetLeagueStaminaRate() >= 1)
		{
			GameUI.ActiveOKPopup(true, 220463, null);
			return;
		}

		BItemTBL itemTbl = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		uint itemUID = 0;
		// Counts owned stamina-refill items; the stored pending request works as for condition
		// items.
		int itemCount = LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_FILL_HEALTH, itemTbl, out itemUID);
		m_SceneUI.SetActive_UseItemPopup(true);
		m_SceneUI.SetInfo_UseItem(LINEUP_USEITEMDLG_TYPE.eTYPE_STAMINA, cardInfo, itemCount);
		m_btUseItem_CardType = (byte)m_SelectedEntrySlotType;
		m_nUseItem_CardUID = (int)cardInfo.GetUniqueID();
		m_nUseItem_ItemUID = (int)itemUID;
	}

	/// <summary>
	/// Swaps two equipped cards in the batting order or rotation. The target and the clicked card
	/// are both read from the m_SelectedEntrySlotType list.
	/// </summary>
	private void ChangePlayerCardSlot()
	{
		// Clicking the target again cancels the swap and turns the highlight back into a plain
		// selection.
		if(m_TargetSlotIndex > -1 && (m_TargetSlotIndex == m_SelectedEntrySlotIndex) )
		{
			m_TargetSlotIndex = -1;
			if(m_TargetSlotType == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER)
			{
				m_SceneUI.ClearLineupBatterTargetSlot();
			}
			else if(m_TargetSlotType == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER)
			{
				m_SceneUI.ClearLineupPitcherTargetSlot();
			}
			m_SceneUI.SetLineupSelectSlot(m_SelectedEntrySlotType, m_SelectedEntrySlotIndex);
			return;
		}
		// Indices above 8 are substitute slots; swapping two substitutes is refused with a popup.
		if(m_TargetSlotType == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER && m_TargetSlotIndex > 8 && m_SelectedEntrySlotIndex > 8)
		{
			GameUI.ActiveOKPopup(true, 220397, null);
			return;
		}
		
		PlayerCard updatePlayer = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_SelectedEntrySlotType, m_TargetSlotIndex);
		if(updatePlayer == null)
		{
			return;
		}
		PlayerCard updatedPlayer = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_SelectedEntrySlotType, m_SelectedEntrySlotIndex);
		if(updatedPlayer == null)
		{
			return;
		}
		bool bChange = false;
		// When either card holds a closer or setup position, the two also exchange defense
		// positions; otherwise each keeps its own. _REQ_TEAMCARD_UPDATE_SLOTINDEX applies this
		// flag.
		if(updatePlayer.GetDefensePosition() == (int)BPLAYER_DEF_POSITION.eBPDP_CLOSER ||
		   updatePlayer.GetDefensePosition() == (int)BPLAYER_DEF_POSITION.eBPDP_SETUP ||
		   updatedPlayer.GetDefensePosition() == (int)BPLAYER_DEF_POSITION.eBPDP_CLOSER ||
		   updatedPlayer.GetDefensePosition() == (int)BPLAYER_DEF_POSITION.eBPDP_SETUP)
		{
			bChange = true;
		}
		_REQ_TEAMCARD_UPDATE_SLOTINDEX(m_SelectedEntrySlotType, updatePlayer, updatedPlayer, bChange);
	}
	
	private void OnLineupBatterSlot1Btn()
	{
		// Each numbered lineup button sets its 0-based index (button 1 is index 0). It then
		// completes a pending swap or, with no target, just moves the highlight.
		m_SelectedEntrySlotIndex = 0;
		if(m_TargetSlotIndex > -1)
		{
			ChangePlayerCardSlot();
		}
		else
		{
			m_SceneUI.ClearLineupBatterSelectSlot();
			m_SceneUI.SetLineupSelectSlot(m_SelectedEntrySlotType, m_SelectedEntrySlotIndex);
		}
	}
	
	private void OnLineupBatterSlot2Btn()
	{
		// Second batting slot.
		m_SelectedEntrySlotIndex = 1;
		if(m_TargetSlotIndex > -1)
		{
			ChangePlayerCardSlot();
		}
		else
		{
			m_SceneUI.ClearLineupBatterSelectSlot();
			m_SceneUI.SetLineupSelectSlot(m_SelectedEntrySlotType, m_SelectedEntrySlotIndex);
		}
	}
	
	private void OnLineupBatterSlot3Btn()
	{
		// Third batting slot.
		m_SelectedEntrySlotIndex = 2;
		if(m_TargetSlotIndex > -1)
		{
			ChangePlayerCardSlot();
		}
		else
		{
			m_SceneUI.ClearLineupBatterSelectSlot();
			m_SceneUI.SetLineupSelectSlot(m_SelectedEntrySlotType, m_SelectedEntrySlotIndex);
		}
	}
	
	private void OnLineupBatterSlot4Btn()
	{
		// Fourth batting slot.
		m_SelectedEntrySlotIndex = 3;
		if(m_TargetSlotIndex > -1)
		{
			ChangePlayerCardSlot();
		}
		else
		{
			m_SceneUI.ClearLineupBatterSelectSlot();
			m_SceneUI.SetLineupSelectSlot(m_SelectedEntrySlotType, m_SelectedEntrySlotIndex);
		}
	}
	
	private void OnLineupBatterSlot5Btn()
	{
		// Fifth batting slot.
		m_SelectedEntrySlotIndex = 4;
		if(m_TargetSlotIndex > -1)
		{
			ChangePlayerCardSlot();
		}
		else
		{
			m_SceneUI.ClearLineupBatterSelectSlot();
			m_SceneUI.SetLineupSelectSlot(m_SelectedEntrySlotType, m_SelectedEntrySlotIndex);
		}
	}
	
	private void OnLineupBatterSlot6Btn()
	{
		// Sixth batting slot.
		m_SelectedEntrySlotIndex = 5;
		if(m_TargetSlotIndex > -1)
		{
			ChangePlayerCardSlot();
		}
		else
		{
			m_SceneUI.ClearLineupBatterSelectSlot();
			m_SceneUI.SetLineupSelectSlot(m_SelectedEntrySlotType, m_SelectedEntrySlotIndex);
		}
	}
	
	private void OnLineupBatterSlot7Btn()
	{
		// Seventh batting slot.
		m_SelectedEntrySlotIndex = 6;
		if(m_TargetSlotIndex > -1)
		{
			ChangePlayerCardSlot();
		}
		else
		{
			m_SceneUI.ClearLineupBatterSelectSlot();
			m_SceneUI.SetLineupSelectSlot(m_SelectedEntrySlotType, m_SelectedEntrySlotIndex);
		}
	}
	
	private void OnLineupBatterSlot8Btn()
	{
		// Eighth batting slot.
		m_SelectedEntrySlotIndex = 7;
		if(m_TargetSlotIndex > -1)
		{
			ChangePlayerCardSlot();
		}
		else
		{
			m_SceneUI.ClearLineupBatterSelectSlot();
			m_SceneUI.SetLineupSelectSlot(m_SelectedEntrySlotType, m_SelectedEntrySlotIndex);
		}
	}
	
	private void OnLineupBatterSlot9Btn()
	{
		// Ninth batting slot, the last starting index.
		m_SelectedEntrySlotIndex = 8;
		if(m_TargetSlotIndex > -1)
		{
			ChangePlayerCardSlot();
		}
		else
		{
			m_SceneUI.ClearLineupBatterSelectSlot();
			m_SceneUI.SetLineupSelectSlot(m_SelectedEntrySlotType, m_SelectedEntrySlotIndex);
		}
	}
	
	private void OnLineupBatterSlot10Btn()
	{
		// First substitute index; swaps between two substitutes are refused in
		// ChangePlayerCardSlot.
		m_SelectedEntrySlotIndex = 9;
		if(m_TargetSlotIndex > -1)
		{
			ChangePlayerCardSlot();
		}
		else
		{
			m_SceneUI.ClearLineupBatterSelectSlot();
			m_SceneUI.SetLineupSelectSlot(m_SelectedEntrySlotType, m_SelectedEntrySlotIndex);
		}
	}
	
	private void OnLineupBatterSlot11Btn()
	{
		// Substitute index 10.
		m_SelectedEntrySlotIndex = 10;
		if(m_TargetSlotIndex > -1)
		{
			ChangePlayerCardSlot();
		}
		else
		{
			m_SceneUI.ClearLineupBatterSelectSlot();
			m_SceneUI.SetLineupSelectSlot(m_SelectedEntrySlotType, m_SelectedEntrySlotIndex);
		}
	}
	
	private void OnLineupBatterSlot12Btn()
	{
		// Substitute index 11.
		m_SelectedEntrySlotIndex = 11;
		if(m_TargetSlotIndex > -1)
		{
			ChangePlayerCardSlot();
		}
		else
		{
			m_SceneUI.ClearLineupBatterSelectSlot();
			m_SceneUI.SetLineupSelectSlot(m_SelectedEntrySlotType, m_SelectedEntrySlotIndex);
		}
	}
	
	private void OnLineupBatterSlot13Btn()
	{
		// Substitute index 12.
		m_SelectedEntrySlotIndex = 12;
		if(m_TargetSlotIndex > -1)
		{
			ChangePlayerCardSlot();
		}
		else
		{
			m_SceneUI.ClearLineupBatterSelectSlot();
			m_SceneUI.SetLineupSelectSlot(m_SelectedEntrySlotType, m_SelectedEntrySlotIndex);
		}
	}
	
	private void OnLineupBatterSlot14Btn()
	{
		// Substitute index 13.
		m_SelectedEntrySlotIndex = 13;
		if(m_TargetSlotIndex > -1)
		{
			ChangePlayerCardSlot();
		}
		else
		{
			m_SceneUI.ClearLineupBatterSelectSlot();
			m_SceneUI.SetLineupSelectSlot(m_SelectedEntrySlotType, m_SelectedEntrySlotIndex);
		}
	}
	
	private void OnLineupBatterSlot15Btn()
	{
		// Substitute index 14, the last of the 15 batter entries.
		m_SelectedEntrySlotIndex = 14;
		if(m_TargetSlotIndex > -1)
		{
			ChangePlayerCardSlot();
		}
		else
		{
			m_SceneUI.ClearLineupBatterSelectSlot();
			m_SceneUI.SetLineupSelectSlot(m_SelectedEntrySlotType, m_SelectedEntrySlotIndex);
		}
	}
	
	private void OnLineupPitcherSlot1Btn()
	{
		// Pitcher buttons 1 to 5 select starters, 6 to 10 relievers and 11 the closer, by
		// PITCHER_INDEX_TYPE value.
		m_SelectedEntrySlotIndex = (int)PITCHER_INDEX_TYPE.ePIT_SP1;
		if(m_TargetSlotIndex > -1)
		{
			ChangePlayerCardSlot();
		}
		else
		{
			m_SceneUI.ClearLineupPitcherSelectSlot();
			m_SceneUI.SetLineupSelectSlot(m_SelectedEntrySlotType, m_SelectedEntrySlotIndex);
		}
	}
	
	private void OnLineupPitcherSlot2Btn()
	{
		// Second starter.
		m_SelectedEntrySlotIndex = (int)PITCHER_INDEX_TYPE.ePIT_SP2;
		if(m_TargetSlotIndex > -1)
		{
			ChangePlayerCardSlot();
		}
		else
		{
			m_SceneUI.ClearLineupPitcherSelectSlot();
			m_SceneUI.SetLineupSelectSlot(m_SelectedEntrySlotType, m_SelectedEntrySlotIndex);
		}
	}
	
	private void OnLineupPitcherSlot3Btn()
	{
		// Third starter.
		m_SelectedEntrySlotIndex = (int)PITCHER_INDEX_TYPE.ePIT_SP3;
		if(m_TargetSlotIndex > -1)
		{
			ChangePlayerCardSlot();
		}
		else
		{
			m_SceneUI.ClearLineupPitcherSelectSlot();
			m_SceneUI.SetLineupSelectSlot(m_SelectedEntrySlotType, m_SelectedEntrySlotIndex);
		}
	}
	
	private void OnLineupPitcherSlot4Btn()
	{
		// Fourth starter.
		m_SelectedEntrySlotIndex = (int)PITCHER_INDEX_TYPE.ePIT_SP4;
		if(m_TargetSlotIndex > -1)
		{
			ChangePlayerCardSlot();
		}
		else
		{
			m_SceneUI.ClearLineupPitcherSelectSlot();
			m_SceneUI.SetLineupSelectSlot(m_SelectedEntrySlotType, m_SelectedEntrySlotIndex);
		}
	}
	
	private void OnLineupPitcherSlot5Btn()
	{
		// Fifth starter.
		m_SelectedEntrySlotIndex = (int)PITCHER_INDEX_TYPE.ePIT_SP5;
		if(m_TargetSlotIndex > -1)
		{
			ChangePlayerCardSlot();
		}
		else
		{
			m_SceneUI.ClearLineupPitcherSelectSlot();
			m_SceneUI.SetLineupSelectSlot(m_SelectedEntrySlotType, m_SelectedEntrySlotIndex);
		}
	}
	
	private void OnLineupPitcherSlot6Btn()
	{
		// First reliever.
		m_SelectedEntrySlotIndex = (int)PITCHER_INDEX_TYPE.ePIT_RP1;
		if(m_TargetSlotIndex > -1)
		{
			ChangePlayerCardSlot();
		}
		else
		{
			m_SceneUI.ClearLineupPitcherSelectSlot();
			m_SceneUI.SetLineupSelectSlot(m_SelectedEntrySlotType, m_SelectedEntrySlotIndex);
		}
	}
	
	private void OnLineupPitcherSlot7Btn()
	{
		// Second reliever.
		m_SelectedEntrySlotIndex = (int)PITCHER_INDEX_TYPE.ePIT_RP2;
		if(m_TargetSlotIndex > -1)
		{
			ChangePlayerCardSlot();
		}
		else
		{
			m_SceneUI.ClearLineupPitcherSelectSlot();
			m_SceneUI.SetLineupSelectSlot(m_SelectedEntrySlotType, m_SelectedEntrySlotIndex);
		}
	}
	
	private void OnLineupPitcherSlot8Btn()
	{
		// Third reliever.
		m_SelectedEntrySlotIndex = (int)PITCHER_INDEX_TYPE.ePIT_RP3;
		if(m_TargetSlotIndex > -1)
		{
			ChangePlayerCardSlot();
		}
		else
		{
			m_SceneUI.ClearLineupPitcherSelectSlot();
			m_SceneUI.SetLineupSelectSlot(m_SelectedEntrySlotType, m_SelectedEntrySlotIndex);
		}
	}
	
	private void OnLineupPitcherSlot9Btn()
	{
		// Fourth reliever.
		m_SelectedEntrySlotIndex = (int)PITCHER_INDEX_TYPE.ePIT_RP4;
		if(m_TargetSlotIndex > -1)
		{
			ChangePlayerCardSlot();
		}
		else
		{
			m_SceneUI.ClearLineupPitcherSelectSlot();
			m_SceneUI.SetLineupSelectSlot(m_SelectedEntrySlotType, m_SelectedEntrySlotIndex);
		}
	}
	
	private void OnLineupPitcherSlot10Btn()
	{
		// Fifth reliever.
		m_SelectedEntrySlotIndex = (int)PITCHER_INDEX_TYPE.ePIT_RP5;
		if(m_TargetSlotIndex > -1)
		{
			ChangePlayerCardSlot();
		}
		else
		{
			m_SceneUI.ClearLineupPitcherSelectSlot();
			m_SceneUI.SetLineupSelectSlot(m_SelectedEntrySlotType, m_SelectedEntrySlotIndex);
		}
	}
	
	private void OnLineupPitcherSlot11Btn()
	{
		// Closer.
		m_SelectedEntrySlotIndex = (int)PITCHER_INDEX_TYPE.ePIT_CP1;
		if(m_TargetSlotIndex > -1)
		{
			ChangePlayerCardSlot();
		}
		else
		{
			m_SceneUI.ClearLineupPitcherSelectSlot();
			m_SceneUI.SetLineupSelectSlot(m_SelectedEntrySlotType, m_SelectedEntrySlotIndex);
		}
	}

	private void OnPlayerCardShopBtn()
	{
		// Stores the jump arguments (1, 0) for the shop scene to read, then pushes that scene on
		// top of this one.
		GlobalData.GetLevelManager().SetShopJump(1, 0);
		LEVEL_MANAGER.PushScene(GameScene.ShopScene);
	}
	
	/// <summary>
	/// Works out which rotation slot pitches today. In the postseason it is the league round modulo
	/// 5, so round 7 gives slot 2. Otherwise it scans the four matchups of the current round for
	/// this team and takes the home or away rotation value. If the team is in none of them, it
	/// stays 0.
	/// </summary>
	private int GetTodayPitcherRot()
	{
		int todayPitcherRot = 0;
		if(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasion == true)
		{
			todayPitcherRot = (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound % 5);
		}
		else
		{
			const byte sizeTeamRoundInfo = 4;
			for (int i = 0; i < sizeTeamRoundInfo; ++i) 
			{
				TeamRoundInfo teamRoundInfo = LEVEL_MANAGER.m_GameDataStorage.m_RoundInfo[LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound].m_TeamRoundInfo[i];
				
				if(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == teamRoundInfo.m_homeTeam)
				{
					todayPitcherRot = teamRoundInfo.m_homeTeamPitcherRot;
					break;
				}
				else if(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == teamRoundInfo.m_awayTeam)
				{
					todayPitcherRot = teamRoundInfo.m_awayTeamPitcherRot;
					break;
				}		
			}
		}
		return todayPitcherRot;
	}

	private void RefreshEnableCardChangeBtn()
	{
		// The swap button is enabled only when both a lineup card and an inventory card are
		// selected.
		if(m_SelectedInvenSlotIndex > -1 && m_SelectedEntrySlotIndex > -1)
		{
			m_SceneUI.SetEnable_CardChangeBtn(true);
		}
		else
		{
			m_SceneUI.SetEnable_CardChangeBtn(false);
		}
	}

	private void OnSelect_TwoSlotInven()
	{
		// A negative index means nothing was hit.
		int selectIndex = m_SceneUI.GetSelectedTwoSlotInven();
		if(selectIndex < 0)
		{
			return;
		}
		// Plays the select sound, which needs an "Eff_Select" object with an audio source in the
		// scene.
		GameObject.Find("Eff_Select").audio.Play();
		// Indices at or past eCSI_ADD are the add-slot button. It opens the extension-item dialog
		// for the shown inventory, with card UID -1 marking an item-only request.
		if(selectIndex >= (int)PlayerCardDisplay.CARD_SLOT_INDEX.eCSI_ADD)
		{
			m_SceneUI.SetActive_UseItemPopup(true);
			BItemTBL itemTbl = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
			uint itemUID = 0;
			int itemCount = 0;
			if(m_SelectedInvenSlotType == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER)
			{
				itemCount = LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_BATTER_INVEN_EXTEND, itemTbl, out itemUID);
				m_SceneUI.SetInfo_UseItem(LINEUP_USEITEMDLG_TYPE.eTYPE_ADDBATTERINVEN, null, itemCount);
			}
			else if(m_SelectedInvenSlotType == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER)
			{
				itemCount = LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_PITCHAR_INVEN_EXTEND, itemTbl, out itemUID);
				m_SceneUI.SetInfo_UseItem(LINEUP_USEITEMDLG_TYPE.eTYPE_ADDPITCHERINVEN, null, itemCount);
			}
			m_btUseItem_CardType = (byte)m_SelectedInvenSlotType;
			m_nUseItem_CardUID = -1;
			m_nUseItem_ItemUID = (int)itemUID;
		}
		else
		{
			// A card click selects it, shows it in panel 1 and moves the select cover.
			m_SelectedInvenSlotIndex = selectIndex;
			DisplayEntryGroupCard(false);
			m_SceneUI.ClearTwoSlotInven_SelectCover();
			m_SceneUI.SetActive_TwoSlotInvenSelect(m_SelectedInvenSlotType, m_SelectedInvenSlotIndex, true);
			RefreshEnableCardChangeBtn();
		}
	}

	/// <summary>
	/// The four-slot grid serves three views: enchant materials update the experience preview,
	/// random-mix picks update the panels, and upgrade-mix picks fill the two targets.
	/// </summary>
	private void OnSelect_FourSlotInven()
	{
		int selectIndex = m_SceneUI.GetSelectedFourSlotInven();
		if(selectIndex < 0)		return;
		m_SelectedInvenSlotIndex = selectIndex;
		GameObject.Find("Eff_Select").audio.Play();
		switch(m_CurrentSceneType)
		{
		case TEAMMANAGEMENT_SCENE_TYPE.eENCHANT_SCENE:
			AddSelectCard(m_SelectedInvenSlotType, m_SelectedInvenSlotIndex);
			RefreshAddExpGauge();
			break;
		case TEAMMANAGEMENT_SCENE_TYPE.eRANDOMMIX_SCENE:
			if(AddSelectCard(m_SelectedInvenSlotType, m_SelectedInvenSlotIndex) == true)
			{
				RefreshSelectedCardDisplay();
			}
			break;
		case TEAMMANAGEMENT_SCENE_TYPE.eUPGRADEMIX_SCENE:
			if(AddTargetCard(m_SelectedInvenSlotType, m_SelectedInvenSlotIndex) == true)
			{
				RefreshTargetCardDisplay();
			}
			break;
		}
	}

	/// <summary>
	/// Handles a pick in the upgrade mix, which keeps two targets that must share a card kind. It
	/// returns true when the display should be redrawn. For example, pick A (first), then B of the
	/// same kind (second), then A again: A is cleared and B stays as the second target.
	/// </summary>
	private bool AddTargetCard(PLAYERCARD_SLOT_TYPE type, int index)
	{
		// With a first target set, only re-clicking it is handled here; any other click goes on to
		// the second-target logic below.
		if(m_TargetSlotIndex > -1)
		{
			if(m_TargetSlotType == type && m_TargetSlotIndex == index)
			{
				m_SceneUI.SetCover_TargetMix(m_TargetSlotType, m_TargetSlotIndex, false);
				m_TargetSlotType = PLAYERCARD_SLOT_TYPE.ePCT_NONE;
				m_TargetSlotIndex = -1;
				return true;
			}
		}
		else if(m_TargetSlotIndex2 > -1)
		{
			BPlayerCardBaseInfo temp = new BPlayerCardBaseInfo();
			
			PlayerCard refCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_TargetSlotType2, m_TargetSlotIndex2);
			temp.initialize(refCard.GetCardID());
			uint refKind = temp.GetKind();
			
			PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(type, index);
			temp.initialize(card.GetCardID());
			uint kind = temp.GetKind();
			if(refKind != kind)
			{
				GameUI.ActiveOKPopup(true, 220489, null);
				return false;
			}
			
			if(m_TargetSlotType2 == type && m_TargetSlotIndex2 == index)
			{
				m_SceneUI.SetCover_TargetMix(m_TargetSlotType2, m_TargetSlotIndex2, false);
				m_TargetSlotType2 = PLAYERCARD_SLOT_TYPE.ePCT_NONE;
				m_TargetSlotIndex2 = -1;
				return true;
			}
			else
			{
				m_TargetSlotType = type;
				m_TargetSlotIndex = index;
				m_SceneUI.SetCover_TargetMix(m_TargetSlotType, m_TargetSlotIndex, true);
				return true;
			}
		}
		else
		{
			m_TargetSlotType = type;
			m_TargetSlotIndex = index;
			m_SceneUI.SetCover_TargetMix(m_TargetSlotType, m_TargetSlotIndex, true);
			return true;
		}
		
		// Here the first target is set. If a second target already exists, only re-clicking it
		// (which clears it) changes anything; another card returns false.
		if(m_TargetSlotIndex2 > -1)
		{
			if(m_TargetSlotType2 == type && m_TargetSlotIndex2 == index)
			{
				m_SceneUI.SetCover_TargetMix(m_TargetSlotType2, m_TargetSlotIndex2, false);
				m_TargetSlotType2 = PLAYERCARD_SLOT_TYPE.ePCT_NONE;
				m_TargetSlotIndex2 = -1;
				return true;
			}
		}
		else
		{
			BPlayerCardBaseInfo temp = new BPlayerCardBaseInfo();
			PlayerCard refCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_TargetSlotType, m_TargetSlotIndex);
			temp.initialize(refCard.GetCardID());
			uint refKind = temp.GetKind();
			
			PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(type, index);
			temp.initialize(card.GetCardID());
			uint kind = temp.GetKind();
			if(refKind != kind)
			{
				GameUI.ActiveOKPopup(true, 220489, null);
				return false;
			}
			
			m_TargetSlotType2 = type;
			m_TargetSlotIndex2 = index;
			m_SceneUI.SetCover_TargetMix(m_TargetSlotType2, m_TargetSlotIndex2, true);
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Toggles a card in the multi-pick list. It returns true when the list changed, and false when
	/// the list is over its limit.
	/// </summary>
	private bool AddSelectCard(PLAYERCARD_SLOT_TYPE type, int index)
	{
		// A card already picked is removed and its cover cleared.
		for(int i=0; i<m_SelectedFourSlotCardList.Count; i++)
		{
			if(type == m_SelectedFourSlotCardList[i].m_Type && index == m_SelectedFourSlotCardList[i].m_Index)
			{
				m_SceneUI.SetActive_FourSlotInvenSelect(type, index, false);
				m_SelectedFourSlotCardList.RemoveAt(i);
				return true;
			}
		}
		// Adding is refused only when the count is already greater than RANDOM_MIX_COUNT_MAX.
		if(m_SelectedFourSlotCardList.Count > (int)RANDOM_MIX_COUNT.RANDOM_MIX_COUNT_MAX)
		{
			return false;
		}
		Select_Slot selectSlot = new Select_Slot();
		selectSlot.m_Type = type;
		selectSlot.m_Index = index;
		PlayerCard cardInfo = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(type, index);
		if(cardInfo != null)
		{
			BPlayerCardBaseInfo pcbinfo = new BPlayerCardBaseInfo();
			pcbinfo.initialize(cardInfo.GetCardID());
			selectSlot.m_Kind = (PLAYERCARD_KIND)pcbinfo.GetKind();
			
			// CAREERHIGH is stored as GOLDEN, so cost and minimum-grade lookups treat the two the
			// same. If no card is found, the kind keeps its default.
			if(selectSlot.m_Kind == PLAYERCARD_KIND.CAREERHIGH)
				selectSlot.m_Kind = PLAYERCARD_KIND.GOLDEN;
				
		}
		
		m_SelectedFourSlotCardList.Add(selectSlot);
		m_SceneUI.SetActive_FourSlotInvenSelect(type,index,true);
		return true;
	}
	
	/// <summary>
	/// Previews the target's experience after the picked materials. It adds each material's
	/// grade-based experience to the current value, divides by the maximum and caps the result at
	/// 1. With current 40, maximum 100 and two materials worth 20 each, the gauge shows 0.8.
	/// </summary>
	private void RefreshAddExpGauge()
	{
		if(m_SelectedFourSlotCardList.Count == 0)
		{
			// With no materials, the preview gauge is set to 0.
			m_SceneUI.SetAddExpGauge(0);
			return;
		}
		PlayerCard cardInfo = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_TargetSlotType, m_TargetSlotIndex);
		if(cardInfo != null && cardInfo.GetCardID() > 0)
		{
			float currentExp = cardInfo.GetCurrentExp();
			float maxExp = cardInfo.GetMaxExp();
			
			BGameCommonTBL gameCommonTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;
			
			BPlayerCardBaseInfo temp = new BPlayerCardBaseInfo();
			for(int i=0; i<m_SelectedFourSlotCardList.Count; i++)
			{
				cardInfo = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_SelectedFourSlotCardList[i].m_Type, m_SelectedFourSlotCardList[i].m_Index);
				if(cardInfo != null && cardInfo.GetCardID() > 0)
				{
					temp.initialize(cardInfo.GetCardID());
					// Each material gives experience by its grade. Grade 1 reads
					// eGCOM_ENCHANT_PLAYERGRADE1_CHANGEEXP and grade 3 reads the entry two after it.
					int enchantIndex = (int)temp.GetGrade()-1;
					int exp = (int)gameCommonTBL.GetGameCommonData((GAMECOMMON_DATA)((int)GAMECOMMON_DATA.eGCOM_ENCHANT_PLAYERGRADE1_CHANGEEXP + enchantIndex));
					currentExp+=exp;
				}
			}
			
			float expValue = currentExp/maxExp;
			if(expValue > 1)
				expValue = 1;
			m_SceneUI.SetAddExpGauge(expValue);
		}
	}

	/// <summary>
	/// Shows up to five picked materials in panels 0 to 4 and hides the rest. The minimum grade and
	/// star cost follow the highest picked kind.
	/// </summary>
	private void RefreshSelectedCardDisplay()
	{
		PlayerCard cardInfo = null;
		for(int i=0; i<5; i++)
		{
			if(i < m_SelectedFourSlotCardList.Count)
			{
				cardInfo = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_SelectedFourSlotCardList[i].m_Type, m_SelectedFourSlotCardList[i].m_Index);
				if(cardInfo != null && cardInfo.GetCardID() > 0)
				{
					m_SceneUI.SetActive_SelectedCardDisplay(i,true);
					m_SceneUI.SetInfo_DisplaySelectedCard(i, cardInfo);
					m_SceneUI.AdjustSelectedCard_RandomMix(i);
				}
			}
			else
			{
				m_SceneUI.SetActive_SelectedCardDisplay(i,false);
			}
		}
		BGameCommonTBL gameCommonTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;
		PLAYERCARD_KIND kind = GetSelectedFourSlotMaxKindCard();
		m_SceneUI.SetRandomMix_MinGrade(kind);
		int starCost = gameCommonTBL.GetStarMixValue((PLAYERCARD_KIND)kind);
		m_SceneUI.SetRandomMix_StarCost(starCost);
	}

	/// <summary>
	/// Shows the upgrade-mix base card in panel 0 and the material in panel 1. The gold and cash
	/// costs come from the mix-up table for the base card's kind.
	/// </summary>
	private void RefreshTargetCardDisplay()
	{
		PlayerCard cardInfo = null;
		if(m_TargetSlotIndex > -1)
		{
			cardInfo = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_TargetSlotType, m_TargetSlotIndex);
			if(cardInfo != null && cardInfo.GetCardID() > 0)
			{
				m_SceneUI.SetActive_SelectedCardDisplay(0,true);
				m_SceneUI.SetInfo_DisplaySelectedCard(0, cardInfo);
				m_SceneUI.AdjustSelectedCard_UpgradeMix(0);
				
				BPlayerCardBaseInfo temp = new BPlayerCardBaseInfo();
				temp.initialize(cardInfo.GetCardID());
				BRuleMixUpTBL mixTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_RULE_MIXUP_TBL) as BRuleMixUpTBL;
				int moneyCost = mixTBL.GetMixCost_Gold((PLAYERCARD_KIND)temp.GetKind());
				m_SceneUI.SetUpgradeMix_MoneyCost(moneyCost);
				moneyCost = mixTBL.GetMixCost_Cash((PLAYERCARD_KIND)temp.GetKind());
				m_SceneUI.SetUpgradeMix_StarCost(moneyCost);
			}
		}
		else
		{
			m_SceneUI.SetActive_SelectedCardDisplay(0,false);
		}

		if(m_TargetSlotIndex2 > -1)
		{
			cardInfo = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_TargetSlotType2, m_TargetSlotIndex2);
			if(cardInfo != null && cardInfo.GetCardID() > 0)
			{
				m_SceneUI.SetActive_SelectedCardDisplay(1,true);
				m_SceneUI.SetInfo_DisplaySelectedCard(1, cardInfo);
				m_SceneUI.AdjustSelectedCard_UpgradeMix(1);
			}
		}
		else
		{
			m_SceneUI.SetActive_SelectedCardDisplay(1,false);
		}

		// Both costs go to 0 when neither target is set.
		if(m_TargetSlotIndex == -1 && m_TargetSlotIndex2 == -1)
		{
			m_SceneUI.SetUpgradeMix_MoneyCost(0);
			m_SceneUI.SetUpgradeMix_StarCost(0);
		}
	}

	/// <summary>
	/// Called after the user toggles the random-mix inventory side; it redraws that side and its
	/// unusable-card covers.
	/// </summary>
	private void OnRandomMix_InvenChangeBtn()
	{
		if(m_SceneUI.IsRandomMixScene_BatterInven())
		{
			RefreshInven_4Slot(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);
			RefreshRandomMixCards(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);
		}
		else
		{
			RefreshInven_4Slot(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
			RefreshRandomMixCards(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
		}
		// Picks stay in the list across side toggles. Only those in the list now shown get their
		// covers back.
		if(m_SelectedFourSlotCardList.Count > 0)
		{
			for(int i=0; i<m_SelectedFourSlotCardList.Count; i++)
			{
				if(m_SelectedFourSlotCardList[i].m_Type == m_SelectedInvenSlotType)
				{
					m_SceneUI.SetActive_FourSlotInvenSelect(m_SelectedFourSlotCardList[i].m_Type,m_SelectedFourSlotCardList[i].m_Index,true);
				}
			}
		}
	}

	/// <summary>
	/// Returns the unique ID of the item in use, or 0 while m_bUsingItem is false.
	/// </summary>
	private int GetUsingItemUID() 
	{
		if( m_bUsingItem == true ) {
			return (int)m_uiUsingItemUniqueID;
		}
		else
			return 0;
	}

	/// <summary>
	/// Opens the enchant view for the card in m_TargetSlotType/m_TargetSlotIndex and shows the
	/// inventory of the same role as material.
	/// </summary>
	private void StartPlayerCardEnchantScene()
	{
		m_CurrentSceneType = TEAMMANAGEMENT_SCENE_TYPE.eENCHANT_SCENE;
		m_SceneUI.ChangeScene(m_CurrentSceneType);
		GlobalData.GetTutorialManager().ActiveTutorial(11, false);
		switch(m_TargetSlotType)
		{
		// An equipped target is not in the material grid, so no cover is needed.
		case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
			RefreshInven_4Slot(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);
			m_SceneUI.SetEnchantScene_ChangeInvenState(0);
			break;
		case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
			RefreshInven_4Slot(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
			m_SceneUI.SetEnchantScene_ChangeInvenState(1);
			break;
		// An inventory target is covered, so it cannot be picked as its own material.
		case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
			RefreshInven_4Slot(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);
			m_SceneUI.SetCover_TargetEnchant(m_TargetSlotType, m_TargetSlotIndex);
			m_SceneUI.SetEnchantScene_ChangeInvenState(0);
			break;
		case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
			RefreshInven_4Slot(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
			m_SceneUI.SetCover_TargetEnchant(m_TargetSlotType, m_TargetSlotIndex);
			m_SceneUI.SetEnchantScene_ChangeInvenState(1);
			break;
		}
		PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_TargetSlotType, m_TargetSlotIndex);
		// Panels 0 and 1 both show the target; the enchant reply refreshes them.
		if(card != null && card.GetCardID() > 0)
		{
			m_SceneUI.SetCardEnchantCost(card);
			m_SceneUI.SetExpGauge(card);
			m_SceneUI.SetActive_SelectedCardDisplay(0,true);
			m_SceneUI.SetInfo_DisplaySelectedCard(0, card);
			m_SceneUI.AdjustSelectedCard_Enchant(0);
			m_SceneUI.SetActive_SelectedCardDisplay(1,true);
			m_SceneUI.SetInfo_DisplaySelectedCard(1, card);
			m_SceneUI.AdjustSelectedCard_Enchant(1);
		}
	}

	/// <summary>
	/// Feeds the picked materials into the target's experience.
	/// </summary>
	private void OnAddExpBtn()
	{
		if(m_SelectedFourSlotCardList.Count == 0)
		{
			return;
		}
		PlayerCard targetCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_TargetSlotType,m_TargetSlotIndex);
		if(targetCard == null)
		{
			return;
		}
		BPlayerCardBaseInfo temp = new BPlayerCardBaseInfo();
		temp.initialize(targetCard.GetCardID());
		// Refused when the target is at maximum enchant, or when its experience is already full
		// and it must be enchanted first.
		if(targetCard.GetCurrentEnchant() == temp.GetMaxEnchant())
		{
			GameUI.ActiveOKPopup(true, 220244, null);
			return;
		}
		if(targetCard.GetCurrentExp() >= targetCard.GetMaxExp())
		{
			GameUI.ActiveOKPopup(true, 220247, null);
			return;
		}
		List<Select_Slot> list = new List<Select_Slot>();
		PlayerCard card = null;
		for(int i=0; i<m_SelectedFourSlotCardList.Count; i++)
		{
			card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_SelectedFourSlotCardList[i].m_Type, m_SelectedFourSlotCardList[i].m_Index);
			if(card != null)
			{
				Select_Slot slot = new Select_Slot();
				slot.m_Type = m_SelectedFourSlotCardList[i].m_Type;
				// The request carries each material's unique ID in m_Index instead of its slot
				// index; the reply identifies the materials in the same way.
				slot.m_Index = (int)card.GetUniqueID();
				list.Add(slot);
			}
		}
		_REQ_TEAMCARD_UPDATEEXP_GABAGECARD( list, (byte)m_TargetSlotType, (int)targetCard.GetUniqueID() );
		// Picks are cleared right after sending, before the reply arrives.
		m_SelectedFourSlotCardList.Clear();
	}

	/// <summary>
	/// Opens the stat-choice popup, which needs the target to be below maximum enchant and at full
	/// experience.
	/// </summary>
	private void OnEnchantTryBtn()
	{
		PlayerCard targetCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_TargetSlotType,m_TargetSlotIndex);
		if(targetCard == null)
		{
			return;
		}
		// Check Card Max Enchant
		BPlayerCardBaseInfo temp = new BPlayerCardBaseInfo();
		temp.initialize(targetCard.GetCardID());
		if(targetCard.GetCurrentEnchant() == temp.GetMaxEnchant())
		{
			GameUI.ActiveOKPopup(true, 220244, null);
			return;
		}
		if(targetCard.GetCurrentExp() < targetCard.GetMaxExp())
		{
			GameUI.ActiveOKPopup(true, 220248, null);
			return;
		}
		// Clears the stat choice, so OK stays inactive until a stat button is pressed.
		m_EnchantPopup_SelectedStat = -1;
		m_SceneUI.SetActive_EnchantPopup(true);
		m_SceneUI.SetInfo_EnchantPopup(targetCard);
		m_SelectedFourSlotCardList.Clear();
	}

	/// <summary>
	/// Redraws the enchant inventory after the side toggle.
	/// </summary>
	private void OnCardEnchantInvenChangeToggleBtn()
	{
		if(m_SceneUI.IsEnchantScene_BatterInven())
		{
			RefreshInven_4Slot(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);
		}
		else
		{
			RefreshInven_4Slot(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
		}
		// Covers the target again when it belongs to the side now shown, then restores the covers
		// for picks on that side.
		if(m_SelectedInvenSlotType == m_TargetSlotType)
		{
			m_SceneUI.SetCover_TargetEnchant(m_TargetSlotType, m_TargetSlotIndex);
		}
		if(m_SelectedFourSlotCardList.Count > 0)
		{
			for(int i=0; i<m_SelectedFourSlotCardList.Count; i++)
			{
				if(m_SelectedFourSlotCardList[i].m_Type == m_SelectedInvenSlotType)
				{
					m_SceneUI.SetActive_FourSlotInvenSelect(m_SelectedFourSlotCardList[i].m_Type,m_SelectedFourSlotCardList[i].m_Index,true);
				}
			}
		}
	}

	/// <summary>
	/// Goes back to the entry view on whichever side the entry toggle last showed, with every
	/// selection cleared.
	/// </summary>
	private void OnReturnBtn()
	{
		m_CurrentSceneType = TEAMMANAGEMENT_SCENE_TYPE.eENTRY_SCENE;
		m_SceneUI.ChangeScene(m_CurrentSceneType);
		InitSelectSlotIndex();
		InitSelectedCardDisplay();
		if(m_SceneUI.IsEntryScene_BatterInven())
		{
			SetEntryMember_Batter();
			RefreshInven_2Slot(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);
		}
		else
		{
			SetEntryMember_Pitcher();
			RefreshInven_2Slot(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
		}
		m_SelectedFourSlotCardList.Clear();
	}

	/// <summary>
	/// Returns true only when both inventories have room. It returns false when the last used
	/// batter index equals the batter slot count, or the same holds for pitchers. Mix results need
	/// a free slot.
	/// </summary>
	private bool IsEmptyInvenSlot()
	{
		int pitcherIndex = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetInvenBatterLastSlotIndex();
		int pitcherCount = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetBatterInvenSlotCount();
		if(pitcherIndex == pitcherCount)
		{
			return false;
		}
		pitcherIndex = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetInvenPitcherLastSlotIndex();
		pitcherCount = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPitcherInvenSlotCount();
		if(pitcherIndex == pitcherCount)
		{
			return false;
		}
		return true;
	}

	private void OnRandomMix_NormalBtn()
	{
		// A random mix needs at least two picks and free inventory room.
		if(m_SelectedFourSlotCardList.Count < 2)
		{
			GameUI.ActiveOKPopup(true, 220395, null);
			return;
		}
		if(IsEmptyInvenSlot() == false)
		{
			GameUI.ActiveOKPopup(true, 220465, null);
			return;
		}
		// Sends the materials by unique ID; the flag 0 marks a mix paid without stars.
		List<Select_Slot> list = new List<Select_Slot>();
		PlayerCard card = null;
		for(int i=0; i<m_SelectedFourSlotCardList.Count; i++)
		{
			card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_SelectedFourSlotCardList[i].m_Type, m_SelectedFourSlotCardList[i].m_Index);
			if(card != null)
			{
				Select_Slot slot = new Select_Slot();
				slot.m_Type = m_SelectedFourSlotCardList[i].m_Type;
				slot.m_Index = (int)card.GetUniqueID();
				list.Add(slot);
			}
		}
		_REQ_TEAMCARD_MIX(list,0);
		m_SelectedFourSlotCardList.Clear();
	}

	private void OnRandomMix_CashBtn()
	{
		// Before the confirm popup, the star cost for the highest picked kind is checked against
		// the player's cash, and free inventory room is checked.
		if(m_SelectedFourSlotCardList.Count < 2)
		{
			GameUI.ActiveOKPopup(true, 220395, null);
			return;
		}
		BGameCommonTBL mixTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;
		PLAYERCARD_KIND kind = GetSelectedFourSlotMaxKindCard();
		int starCost = mixTBL.GetStarMixValue((PLAYERCARD_KIND)kind);
		if(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash < starCost)
		{
			GameUI.ActiveOKPopup(true, 220396, null);
			return;
		}
		if(IsEmptyInvenSlot() == false)
		{
			GameUI.ActiveOKPopup(true, 220465, null);
			return;
		}

		// The table text is a format string that receives the star cost.
		string contents = string.Format(m_CommonStringTBL.GetString(220411), starCost);
		GameUI.ActiveOKCancelPopup(true,"",contents,this,"OnCashMixOkBtn");
	}
	
	private void OnCashMixOkBtn()
	{
		// Rebuilds the material list from the picks present when the user confirms, and sends flag
		// 1 for a star-paid mix.
		GameUI.ActiveOKCancelPopup(false);
		List<Select_Slot> list = new List<Select_Slot>();
		PlayerCard card = null;
		for(int i=0; i<m_SelectedFourSlotCardList.Count; i++)
		{
			card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_SelectedFourSlotCardList[i].m_Type, m_SelectedFourSlotCardList[i].m_Index);
			if(card != null)
			{
				Select_Slot slot = new Select_Slot();
				slot.m_Type = m_SelectedFourSlotCardList[i].m_Type;
				slot.m_Index = (int)card.GetUniqueID();
				list.Add(slot);
			}
		}
		_REQ_TEAMCARD_MIX(list,1);
		m_SelectedFourSlotCardList.Clear();
	}

	private void OnPlayerCardMix_RandomMixTab()
	{
		// Re-clicking the active tab does nothing, so picks survive.
		if(m_CurrentSceneType == TEAMMANAGEMENT_SCENE_TYPE.eRANDOMMIX_SCENE)		return;
		StartRandomMixScene();
	}

	private void OnPlayerCardMix_UpgradeMixTab()
	{
		// Same for the upgrade-mix tab.
		if(m_CurrentSceneType == TEAMMANAGEMENT_SCENE_TYPE.eUPGRADEMIX_SCENE)		return;
		StartUpgradeMixScene();
	}

	/// <summary>
	/// Checks a cash-paid upgrade mix before asking for confirmation.
	/// </summary>
	private void OnUpgradeMix_CashBtn()
	{
		// Both targets are required.
		if(m_TargetSlotIndex == -1 || m_TargetSlotIndex2 == -1)
		{
			GameUI.ActiveOKPopup(true, 220489, null);
			return;
		}
		PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_TargetSlotType, m_TargetSlotIndex);
		if(card == null)
		{
			return;
		}
		BPlayerCardBaseInfo temp = new BPlayerCardBaseInfo();
		temp.initialize(card.GetCardID());
		// A base card whose table maximum mix is 0 cannot be upgraded.
		if(temp.GetMaxMix() == 0)
		{
			GameUI.ActiveOKPopup(true, 220491, null);
			return;
		}
		BRuleMixUpTBL mixTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_RULE_MIXUP_TBL) as BRuleMixUpTBL;
		int cash = mixTBL.GetMixCost_Cash((PLAYERCARD_KIND)temp.GetKind());
		// The cash cost depends on the base card's kind; free inventory room is also needed.
		if(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash < cash)
		{
			GameUI.ActiveOKPopup(true, 220396, null);
			return;
		}
		if(IsEmptyInvenSlot() == false)
		{
			GameUI.ActiveOKPopup(true, 220465, null);
			return;
		}
		GameUI.ActiveOKCancelPopup(true, 220490, this, "OnMixUpOkBtn_Cash");
	}
	
	/// <summary>
	/// Checks a gold-paid upgrade mix the same way, comparing the gold cost with the player's
	/// points.
	/// </summary>
	private void OnUpgradeMix_NormalBtn()
	{
		if(m_TargetSlotIndex == -1 || m_TargetSlotIndex2 == -1)
		{
			GameUI.ActiveOKPopup(true, 220489, null);
			return;
		}
		PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_TargetSlotType, m_TargetSlotIndex);
		if(card == null)
		{
			return;
		}
		BPlayerCardBaseInfo temp = new BPlayerCardBaseInfo();
		temp.initialize(card.GetCardID());
		if(temp.GetMaxMix() == 0)
		{
			GameUI.ActiveOKPopup(true, 220491, null);
			return;
		}

		BRuleMixUpTBL mixTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_RULE_MIXUP_TBL) as BRuleMixUpTBL;
		int point = mixTBL.GetMixCost_Gold((PLAYERCARD_KIND)temp.GetKind());
		if(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint < point)
		{
			GameUI.ActiveOKPopup(true, 220488, null);
			return;
		}
		if(IsEmptyInvenSlot() == false)
		{
			GameUI.ActiveOKPopup(true, 220465, null);
			return;
		}

		GameUI.ActiveOKCancelPopup(true, 220490, this, "OnMixUpOkBtn_Gold");
	}

	/// <summary>
	/// Confirm callback: sends both targets by unique ID with flag 0 (gold).
	/// </summary>
	private void OnMixUpOkBtn_Gold()
	{
		GameUI.ActiveOKCancelPopup(false);
		PlayerCard card1 = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_TargetSlotType, m_TargetSlotIndex);
		PlayerCard card2 = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_TargetSlotType2, m_TargetSlotIndex2);
		_REQ_TEAMCARD_MIXUP((byte)m_TargetSlotType, (int)card1.GetUniqueID(), (byte)m_TargetSlotType2, (int)card2.GetUniqueID(), 0);
	}
	
	/// <summary>
	/// Confirm callback: sends the same request with flag 1 (cash).
	/// </summary>
	private void OnMixUpOkBtn_Cash()
	{
		GameUI.ActiveOKCancelPopup(false);
		PlayerCard card1 = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_TargetSlotType, m_TargetSlotIndex);
		PlayerCard card2 = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_TargetSlotType2, m_TargetSlotIndex2);
		_REQ_TEAMCARD_MIXUP((byte)m_TargetSlotType, (int)card1.GetUniqueID(), (byte)m_TargetSlotType2, (int)card2.GetUniqueID(), 1);
	}

	/// <summary>
	/// Redraws the upgrade-mix inventory after the side toggle and restores the target covers.
	/// Targets on the other side keep their selection.
	/// </summary>
	private void OnUpgradeMix_InvenChangeBtn()
	{
		PLAYERCARD_SLOT_TYPE type = PLAYERCARD_SLOT_TYPE.ePCT_NONE;
		if(m_SceneUI.IsUpgradeMixScene_BatterInven())
		{
			type = PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER;
			RefreshInven_4Slot(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);
			RefreshUpgradeMixCards(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);
		}
		else
		{
			type = PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER;
			RefreshInven_4Slot(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
			RefreshUpgradeMixCards(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
		}

		if(m_TargetSlotType == type && m_TargetSlotIndex > -1)
		{
			m_SceneUI.SetCover_TargetMix(m_TargetSlotType, m_TargetSlotIndex, true);
		}
		if(m_TargetSlotType2 == type && m_TargetSlotIndex2 > -1)
		{
			m_SceneUI.SetCover_TargetMix(m_TargetSlotType2, m_TargetSlotIndex2, true);
		}
	}
	
	/// <summary>
	/// Returns the highest kind among the picks, starting from BASIC. Below RANDOM_MIX_COUNT_MIN
	/// picks it returns kind 0. Picks [BASIC, GOLDEN] give GOLDEN.
	/// </summary>
	private PLAYERCARD_KIND GetSelectedFourSlotMaxKindCard()
	{
		if( m_SelectedFourSlotCardList.Count < (int)RANDOM_MIX_COUNT.RANDOM_MIX_COUNT_MIN )
		{
			return (PLAYERCARD_KIND)0;
		}
		PLAYERCARD_KIND maxKind = PLAYERCARD_KIND.BASIC;
		for(int i=0; i<m_SelectedFourSlotCardList.Count; i++)
		{
			if(maxKind < m_SelectedFourSlotCardList[i].m_Kind)
			{
				maxKind = m_SelectedFourSlotCardList[i].m_Kind;
			}
		}
		return maxKind;
	}

	/// <summary>
	/// Opens the random mix on the pitcher inventory with selections cleared.
	/// </summary>
	private void StartRandomMixScene()
	{
		m_CurrentSceneType = TEAMMANAGEMENT_SCENE_TYPE.eRANDOMMIX_SCENE;
		m_SceneUI.ChangeScene(m_CurrentSceneType);
		BGameCommonTBL gameCommonTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;
		PLAYERCARD_KIND kind = GetSelectedFourSlotMaxKindCard();
		m_SceneUI.SetRandomMix_MinGrade(kind);
		int starCost = gameCommonTBL.GetStarMixValue((PLAYERCARD_KIND)kind);
		m_SceneUI.SetRandomMix_StarCost(starCost);
		// Draws the pitcher inventory and its covers before the selections are cleared.
		RefreshInven_4Slot(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
		RefreshRandomMixCards(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
		InitSelectSlotIndex();
		InitSelectedCardDisplay();
		m_SelectedFourSlotCardList.Clear();
		m_SceneUI.SetRandomMixScene_ChangeInvenState(1);

		_NOTIFY_GAME_SCENE(E_SERVER_GAME_SCENE.eGS_MYCARD);  

		GlobalData.GetTutorialManager().ActiveTutorial(10, false);
		GlobalUIManager.EnableTutorialBtn(true);
	}

	/// <summary>
	/// Opens the upgrade mix on the pitcher inventory with the target indices cleared.
	/// </summary>
	private void StartUpgradeMixScene()
	{
		m_CurrentSceneType = TEAMMANAGEMENT_SCENE_TYPE.eUPGRADEMIX_SCENE;
		m_SceneUI.ChangeScene(m_CurrentSceneType);
		RefreshInven_4Slot(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
		RefreshUpgradeMixCards(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
		InitSelectSlotIndex();
		InitSelectedCardDisplay();
		m_SceneUI.SetUpgradeMixScene_ChangeInvenState(1);
		GlobalData.GetTutorialManager().ActiveTutorial(15, false);
		GlobalUIManager.EnableTutorialBtn(true);
	}

	/// <summary>
	/// Covers every occupied card that is not a master card, so it cannot be chosen for an upgrade
	/// mix. The list comes from m_SelectedInvenSlotType, while invenType is only used to place the
	/// covers; callers pass the same type.
	/// </summary>
	private void RefreshUpgradeMixCards(PLAYERCARD_SLOT_TYPE invenType)
	{
		PlayerCard[] arrPlayerCard = null;
		if(m_SelectedInvenSlotType == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER)
		{
			LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetInvenBatterCardList(out arrPlayerCard);
		}
		else
		{
			LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetInvenPitcherCardList(out arrPlayerCard);
		}

		if(arrPlayerCard == null)
			return;
		for(int i=0; i<arrPlayerCard.Length; i++)
		{
			if(arrPlayerCard[i].GetUniqueID() > 0 && arrPlayerCard[i].IsMasterCard() == false)
			{
				m_SceneUI.SetCover_TargetIrreversibleMix(invenType,i);
			}
		}
	}

	/// <summary>
	/// Covers every occupied card whose kind is 7, so it cannot be picked for a random mix. As
	/// above, the list follows m_SelectedInvenSlotType.
	/// </summary>
	private void RefreshRandomMixCards(PLAYERCARD_SLOT_TYPE invenType)
	{
		PlayerCard[] arrPlayerCard = null;
		if(m_SelectedInvenSlotType == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER)
		{
			LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetInvenBatterCardList(out arrPlayerCard);
		}
		else
		{
			LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetInvenPitcherCardList(out arrPlayerCard);
		}
		
		if(arrPlayerCard == null)
			return;
		BPlayerCardBaseInfo temp = new BPlayerCardBaseInfo();
		for(int i=0; i<arrPlayerCard.Length; i++)
		{
			if(arrPlayerCard[i].GetUniqueID() > 0)
			{
				temp.initialize(arrPlayerCard[i].GetCardID());
				if(temp.GetKind() == 7)
				{
					m_SceneUI.SetCover_TargetIrreversibleRMix(invenType,i);
				}
			}
		}
	}
	
	private void OnClickMaterialCard()
	{
		// Flips panel 1 only while a second target exists.
		if(m_TargetSlotIndex2 > -1)
			m_SceneUI.SetTurn_SelectedCardDisplay(1);
	}

	private void OnClickTargetCard()
	{
		// Flips panel 0 only while a first target exists.
		if(m_TargetSlotIndex > -1)
			m_SceneUI.SetTurn_SelectedCardDisplay(0);
	}

	// Team Item

	private byte		NowTeamItemEquipSlot()
	{
		// Maps the home/away choice to equip slot 1 or 2.
		return (byte)((m_IsHomeUniform)?(1):(2));
	}

	private void OnTakeOffUniform()
	{
		// Takes off the uniform in the current side's slot. The request uses category 0 and
		// equipped flag 0.
		uint uniqueItemID=0;
		if(FindUniformEquip(out uniqueItemID) == true)
		{
			_REQ_TEAMITEM_EQUIP(0,(int)uniqueItemID,0,NowTeamItemEquipSlot());
		}
	}
	/// <summary>
	/// Takes off whatever non-uniform item sits in m_SelectedEquipItemSlot; nothing is sent for an
	/// empty slot.
	/// </summary>
	private void TakeOffItem() {
		uint uniqueItemID=0;
		if(FindItemEquip(m_SelectedEquipItemSlot,out uniqueItemID) == true)
		{
			_REQ_TEAMITEM_EQUIP(0,(int)uniqueItemID,0,m_SelectedEquipItemSlot);
		}
	}
	private void OnTakeOffItem1()
	{
		// Each take-off button records its slot first, because TakeOffItem reads the field.
		m_SelectedEquipItemSlot=(byte)EQUIP_SLOT.ITEM1;
		TakeOffItem();
	}
	private void OnTakeOffItem2()
	{
		m_SelectedEquipItemSlot=(byte)EQUIP_SLOT.ITEM2;
		TakeOffItem();
	}
	private void OnTakeOffItem3()
	{
		m_SelectedEquipItemSlot=(byte)EQUIP_SLOT.ITEM3;
		TakeOffItem();
	}
	private void OnTakeOffItem4()
	{
		m_SelectedEquipItemSlot=(byte)EQUIP_SLOT.ITEM4;
		TakeOffItem();
	}

	private void OnTeamItemUniformToggleCtn()
	{
		// Removes the old side's uniform from the display before reading the new toggle state.
		m_SceneUI.TakeOffEUniform(NowTeamItemEquipSlot());
		m_IsHomeUniform = m_SceneUI.IsHomeUniform();
		List<InvenData> equipSlots =  LEVEL_MANAGER.m_MyItemManager.GetList(E_ITEM.E_EQUIP_ITEM);
		// Shows the uniform equipped in the new side's slot; other categories are skipped.
		foreach (InvenData invenData in equipSlots) 
		{
			ItemInfo itemInfo=null;
			if(m_ItemTbl.FindFromTBL(invenData.ItemUID,out itemInfo) == true)
			{
				ItemInfo.E_ITEM_CATEGORY cat=itemInfo.ItemCategory;
				if (cat!=ItemInfo.E_ITEM_CATEGORY.E_UNIFORM) continue;
				if (invenData.ItemEquipSlot==NowTeamItemEquipSlot()) 
				{
					m_SceneUI.EquipUniform(invenData,itemInfo);
				}
			}
		}
		m_SceneUI.ChangeTeamUniform(GameRule.GetUniformID(m_IsHomeUniform));
	}

	/// <summary>
	/// Capacity of the inventory tab for the chosen category, from the personal info counts; other
	/// categories give 0.
	/// </summary>
	private int GetTeamItemSlotCount()
	{
		switch(m_eTeamItem_SelectCategory)
		{
		case ItemInfo.E_ITEM_CATEGORY.E_UNIFORM:
			return LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btUniformInvenCount;
		case ItemInfo.E_ITEM_CATEGORY.E_ITEM:
			return LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btItemInvenCount;
		case ItemInfo.E_ITEM_CATEGORY.E_COUPON:
			return LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btCouponInvenCount;
		}
		return 0;
	}

	/// <summary>
	/// Shows equipped items: a uniform only when it sits in the current side's slot, and every
	/// other item regardless of slot.
	/// </summary>
	private void RefreshTeamItem_EquipItemList()
	{
		
		List<InvenData> equipSlots =  LEVEL_MANAGER.m_MyItemManager.GetList(E_ITEM.E_EQUIP_ITEM);
		foreach (InvenData invenData in equipSlots) 
		{
			ItemInfo itemInfo=null;
			if(m_ItemTbl.FindFromTBL(invenData.ItemUID,out itemInfo) == true)
			{
				ItemInfo.E_ITEM_CATEGORY cat=itemInfo.ItemCategory;
				if (cat==ItemInfo.E_ITEM_CATEGORY.E_UNIFORM) 
				{
					if (invenData.ItemEquipSlot==NowTeamItemEquipSlot()) 
					{
						m_SceneUI.EquipUniform(invenData,itemInfo);
					}
				}
				else m_SceneUI.EquipItem(invenData,itemInfo);
			}
		}
	}
	/// <summary>
	/// Returns the first equipped non-uniform item in the given slot, with its unique ID; 0 and
	/// false when there is none.
	/// </summary>
	private bool FindItemEquip(byte btSlot,out uint UniqueItemID) {
		List<InvenData> equipSlots =  LEVEL_MANAGER.m_MyItemManager.GetList(E_ITEM.E_EQUIP_ITEM);
		foreach (InvenData invenData in equipSlots) 
		{
			ItemInfo itemInfo=null;
			if(m_ItemTbl.FindFromTBL(invenData.ItemUID,out itemInfo) == true)
			{
				if (itemInfo.ItemCategory!=ItemInfo.E_ITEM_CATEGORY.E_UNIFORM)
					if (invenData.ItemEquipSlot==btSlot) 
				{
					UniqueItemID=invenData.ItemUniqueID;
					return true;
				}
			}
		}
		UniqueItemID=0;
		return false;
	}

	/// <summary>
	/// Returns the uniform equipped in the current side's slot.
	/// </summary>
	private bool FindUniformEquip(out uint UniqueItemID) 
	{
		List<InvenData> equipSlots =  LEVEL_MANAGER.m_MyItemManager.GetList(E_ITEM.E_EQUIP_ITEM);
		foreach (InvenData invenData in equipSlots) 
		{
			ItemInfo itemInfo=null;
			if(m_ItemTbl.FindFromTBL(invenData.ItemUID,out itemInfo) == true)
			{
				if (itemInfo.ItemCategory==ItemInfo.E_ITEM_CATEGORY.E_UNIFORM)
					if (invenData.ItemEquipSlot==NowTeamItemEquipSlot()) {
					UniqueItemID=invenData.ItemUniqueID;
					return true;
				}
			}
		}
		UniqueItemID=0;
		return false;
	}

	/// <summary>
	/// Finds the first of the four item slots (EQUIP_SLOT.ITEM1 onward) with no non-uniform equip
	/// in it. If ITEM1 and ITEM3 are taken, the marks are [0,-1,0,-1] and the result is ITEM1+1.
	/// </summary>
	private bool FindEmptySlotIndex(out byte btEmptySlot)
	{
		List<InvenData> equipSlots =  LEVEL_MANAGER.m_MyItemManager.GetList(E_ITEM.E_EQUIP_ITEM);
		short[] slots=new short[4];
		for (int i=0;i<slots.Length;i++) 
		{
			slots[i]=-1;
		}
		foreach (InvenData invenData in equipSlots) 
		{
			ItemInfo itemInfo=null;
			// Uniforms are skipped. An entry whose table lookup fails still marks its slot as
			// used.
			if(m_ItemTbl.FindFromTBL(invenData.ItemUID,out itemInfo) == true && itemInfo.ItemCategory==ItemInfo.E_ITEM_CATEGORY.E_UNIFORM) continue;
			int slotIndex = invenData.ItemEquipSlot - (byte)EQUIP_SLOT.ITEM1;
			if (slotIndex >= 0 && slotIndex < slots.Length)
				slots[slotIndex]=0;
		}
		for (int i=0;i<slots.Length;i++) 
		{
			if (slots[i]!=0) {
				btEmptySlot=(byte)(i+(byte)EQUIP_SLOT.ITEM1);
				return true;
			}
		}
		Debug.LogError("Can't Find Empty Slot!!!");
		btEmptySlot=0;
		return false;
	}

	/// <summary>
	/// Lists inventory items of the chosen category, then pads with empty slots up to the capacity.
	/// Ten coupon slots with three coupons give seven empty slots.
	/// </summary>
	private void RefreshTeamItem_InvenItemList()
	{
		m_SceneUI.ClearTeamItemInven();
		List<InvenData> invens =  LEVEL_MANAGER.m_MyItemManager.GetList(E_ITEM.E_INVEN_ITEM);
		m_ItemTbl = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		int usedSlot = 0;
		foreach (InvenData invenData in invens) 
		{
			ItemInfo itemInfo=null;
			if(m_ItemTbl.FindFromTBL(invenData.ItemUID,out itemInfo) == true)
			{
				if(itemInfo.ItemCategory == m_eTeamItem_SelectCategory) {
					m_SceneUI.AddInventory(invenData,itemInfo);
					usedSlot++;
				}
			}
		}
		int emptySlotCount = GetTeamItemSlotCount() - usedSlot;
		m_SceneUI.AddEmptyInventory( emptySlotCount );
	}

	/// <summary>
	/// Same listing as RefreshTeamItem_InvenItemList, used after a category change without fetching
	/// the item table again.
	/// </summary>
	private void TeamItem_ChangeCategory()
	{
		m_SceneUI.ClearTeamItemInven();
		List<InvenData> invens =  LEVEL_MANAGER.m_MyItemManager.GetList(E_ITEM.E_INVEN_ITEM);
		int usedSlot = 0;
		foreach (InvenData invenData in invens) 
		{
			ItemInfo itemInfo=null;
			if(m_ItemTbl.FindFromTBL(invenData.ItemUID,out itemInfo) == true)
			{
				if(itemInfo.ItemCategory == m_eTeamItem_SelectCategory) {
					m_SceneUI.AddInventory(invenData,itemInfo);
					usedSlot++;
				}
			}
		}
		int emptySlotCount = GetTeamItemSlotCount() - usedSlot;
		m_SceneUI.AddEmptyInventory( emptySlotCount );
	}

	private void OnTeamItem_ChangeCategory_Coupon()	{
		m_eTeamItem_SelectCategory = ItemInfo.E_ITEM_CATEGORY.E_COUPON;
		TeamItem_ChangeCategory();
	}

	private void OnTeamItem_ChangeCategory_Uniform()	{
		m_eTeamItem_SelectCategory = ItemInfo.E_ITEM_CATEGORY.E_UNIFORM;
		TeamItem_ChangeCategory();
	}

	private void OnSelectItemInven() {
		USEITEM_TYPE stype;
		uint iuid;
		// The UI reports which action was chosen and the inventory unique ID it applies to; NONE
		// means no action.
		m_SceneUI.GetSelectedItemInven(out stype,out iuid);
		if (stype == USEITEM_TYPE.NONE)
			return;

		switch(stype) {
		case USEITEM_TYPE.EQUIP:
			{
				InvenData invenData=null;
				if(LEVEL_MANAGER.m_MyItemManager.FindInven(iuid,out invenData) == true)
				{
					ItemInfo itemInfo=null;
					if(m_ItemTbl.FindFromTBL(invenData.ItemUID,out itemInfo) == true) {
						// An equip action on an item not marked for equipping is logged and
						// dropped.
						if (itemInfo.ItemUsing!=ItemInfo.E_ITEM_USING.E_EQUIP){
						Debug.LogError("This item is not Takeon!!! "+itemInfo.UID);
						return;
						}
						// A uniform goes to the current side's slot; other items go to the first
						// free item slot.
						if (itemInfo.ItemCategory==ItemInfo.E_ITEM_CATEGORY.E_UNIFORM)
						{
							if (iuid>0)
								_REQ_TEAMITEM_EQUIP((byte)m_eTeamItem_SelectCategory,(int)iuid,1,NowTeamItemEquipSlot());
							else Debug.LogWarning("m_SceneUI.GetInvenEquipSelectItem()"+iuid);
						}
						else
						{
							byte btEmptySlot=0;
							if (FindEmptySlotIndex(out btEmptySlot) == true) 
							{
								_REQ_TEAMITEM_EQUIP((byte)m_eTeamItem_SelectCategory,(int)iuid,1,btEmptySlot);
							} 
							else 
							{
								Debug.LogError("Not Enough Slot!!!");
							}				
						}
						
					}
				}
			}
			break;
		case USEITEM_TYPE.USE:
			{
				Debug.Log("USEITEM_TYPE.USE");
				InvenData invenData=null;
				if(LEVEL_MANAGER.m_MyItemManager.FindInven(iuid,out invenData) == true)
				{
					ItemInfo itemInfo=null;
					if(m_ItemTbl.FindFromTBL(invenData.ItemUID,out itemInfo) == true)
					{
						// Only the three random-box effect categories send an open request; other
						// usable items do nothing here.
						if (itemInfo.ItemUsing!=ItemInfo.E_ITEM_USING.E_USE){
							Debug.LogError("This item is not Using!!! "+itemInfo.UID);
							return;
						}
						switch(itemInfo.EffectCategory) {
						case ItemInfo.E_EFFECT_CATEGORY.E_PLAYER_CARD_RANDOMBOX:
						case ItemInfo.E_EFFECT_CATEGORY.E_ITEM_RANDOMBOX:
						case ItemInfo.E_EFFECT_CATEGORY.E_PLAYER_CARDKIND_RANDOMBOX:
							_REQ_RANDOMBOX_OPEN((byte)m_eTeamItem_SelectCategory,(int)iuid);
							break;
						}
					}
				}
			}
			break;
		case USEITEM_TYPE.DETAIL:
			{
				InvenData invenData=null;
				if(LEVEL_MANAGER.m_MyItemManager.FindInven(iuid, out invenData) == true)
				{
					ItemInfo itemInfo=null;
					if(m_ItemTbl.FindFromTBL(invenData.ItemUID, out itemInfo) == true)
					{
						m_SceneUI.SetActive_TeamItemDetailPopup(true);
						m_SceneUI.SetInfo_TeamItemDetail(invenData, itemInfo);
					}
				}
			}
			break;
		case USEITEM_TYPE.DELETE:
			{
				// The ID is kept for OnTeamItemDeleteOk, which the popup calls by name.
				m_DeleteTargetItemID = (int)iuid;
				GameUI.ActiveOKCancelPopup(true,220399,this,"OnTeamItemDeleteOk");
			}
			break;
		}
	}

	private void OnTeamItemDeleteOk()
	{
		GameUI.ActiveOKCancelPopup(false);
		// Sends the delete with the shown category and clears the stored ID.
		_REQ_TEAMITEM_DELETE( (byte)m_eTeamItem_SelectCategory, m_DeleteTargetItemID);
		m_DeleteTargetItemID = 0;
	}

	private void OnUseItem_OKButton()
	{
		// Card UID -1 with an item means an inventory extension. A positive card UID means an item
		// used on that card. Anything else, including item UID 0 when none is owned, only logs.
		if( (m_nUseItem_CardUID == -1) && (m_nUseItem_ItemUID > 0) )
		{
			_REQ_TEAMITEM_USEITEM(m_nUseItem_ItemUID);
		}
		else if( (m_nUseItem_CardUID > 0) && (m_nUseItem_ItemUID > 0) )
		{
			_REQ_TEAMITEM_USECARD(m_btUseItem_CardType, m_nUseItem_CardUID, m_nUseItem_ItemUID);			
		}
		else
		{
			Debug.LogError("Select Item Invalid!!!");
		}
		
		// The pending fields are cleared in every case, so the next popup starts clean.
		m_btUseItem_CardType = 0;
		m_nUseItem_CardUID = 0;
		m_nUseItem_ItemUID = 0;
		
		
		m_SceneUI.SetActive_UseItemPopup(false);
	}

	private void OnUseItem_CancleButton()
	{
		// Cancel clears the same pending fields without sending.
		m_btUseItem_CardType = 0;
		m_nUseItem_CardUID = 0;
		m_nUseItem_ItemUID = 0;
		
		
		m_SceneUI.SetActive_UseItemPopup(false);
	}

	/// <summary>
	/// After closing the detail popup, the tutorial that matches the current view and side is
	/// restored; outside entry and lineup the tutorial button is turned off.
	/// </summary>
	private void OnCardDetailCloseBtn()
	{
		m_SceneUI.SetActive_PlayerCardDetailPopup(false);
		if(m_CurrentSceneType == TEAMMANAGEMENT_SCENE_TYPE.eENTRY_SCENE)
		{
			GlobalUIManager.EnableTutorialBtn(true);
			if(m_SceneUI.IsEntryScene_BatterInven())
			{
				GlobalData.GetTutorialManager().ActiveTutorial(8, false);
			}
			else
			{
				GlobalData.GetTutorialManager().ActiveTutorial(9, false);
			}
		}
		else if(m_CurrentSceneType == TEAMMANAGEMENT_SCENE_TYPE.eLINEUP_SCENE)
		{
			GlobalUIManager.EnableTutorialBtn(true);
			if(m_SelectedEntrySlotType == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER)
			{
				GlobalData.GetTutorialManager().ActiveTutorial(16, false);
			}
			else
			{
				GlobalData.GetTutorialManager().ActiveTutorial(17, false);
			}
		}
		else
		{
			GlobalData.GetTutorialManager().ClearSavedTutorial();
			GlobalUIManager.EnableTutorialBtn(false);
		}
		GlobalUIManager.ChangeTutorialBtnZPos(GlobalUIManager.m_fOrigTutoBtnZPos);
	}

	private void OnEnchantPopup_OKBtn()
	{
		if(m_EnchantPopup_SelectedStat == -1)
		{
			return;
		}
		PlayerCard targetCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard(m_TargetSlotType,m_TargetSlotIndex);
		// Turns the chosen stat into the add-stat value for the target's slot type; no item is
		// attached (UID 0).
		PLAYERCARD_ADD_STAT statValue = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetAddStatus(m_TargetSlotType, m_EnchantPopup_SelectedStat);	
		_REQ_TEAMCARD_ENCHANT( (byte)m_TargetSlotType, (int)targetCard.GetUniqueID(), (byte)statValue,0);
		m_SceneUI.SetActive_EnchantPopup(false);
	}
	
	private void OnEnchantPopup_CancleBtn()
	{
		// Closes the stat popup and leaves the target as it is.
		m_SceneUI.SetActive_EnchantPopup(false);
	}

	private void OnEnchantPopup_SelectedStat1()
	{
		// Each stat button only records its choice; OK sends it.
		m_EnchantPopup_SelectedStat = (int)PLAYERCARD_ADD_STAT.HIT;
	}
	
	private void OnEnchantPopup_SelectedStat2()
	{
		m_EnchantPopup_SelectedStat = (int)PLAYERCARD_ADD_STAT.PWR;
	}
	
	private void OnEnchantPopup_SelectedStat3()
	{
		m_EnchantPopup_SelectedStat = (int)PLAYERCARD_ADD_STAT.SPD;
	}
	
	private void OnEnchantPopup_SelectedStat4()
	{
		m_EnchantPopup_SelectedStat = (int)PLAYERCARD_ADD_STAT.FDG;
	}
	
	private void OnEnchantPopup_SelectedStat5()
	{
		m_EnchantPopup_SelectedStat = (int)PLAYERCARD_ADD_STAT.ARM;
	}

	private void OnGoShopBtn()
	{
		// Pushes the shop scene without setting a jump tab.
		LEVEL_MANAGER.PushScene(GameScene.ShopScene);
	}

	private void OnTeamItemCloseBtn()
	{
		m_SceneUI.SetActive_TeamItemDetailPopup(false);
	}
	
	private void OnEffCardEnchantExitBtn()
	{
		// Closing an effect also hides the popup card display it used.
		m_SceneUI.SetActive_Effect_CardEnchant(false);
		m_SceneUI.SetActive_SelectedCardPopupDisplay(true,false);
	}

	private void OnEffCardMixExitBtn()
	{
		m_SceneUI.SetActive_Effect_CardMix(false);
		m_SceneUI.SetActive_SelectedCardPopupDisplay(true,false);
	}

	private void OnEffCardUpgradeMixExitBtn()
	{
		m_SceneUI.SetActive_Effect_CardUpgradeMix(false);
		// Also hides both upgrade-mix banners that Update may have opened.
		m_SceneUI.SetActive_CardUpgradeMixSuccess(false);
		m_SceneUI.SetActive_CardUpgradeMixFail(false);
		m_SceneUI.SetActive_SelectedCardPopupDisplay(true,false);
	}

	/// <summary>
	/// Updates the used/total text for the shown inventory. In the enchant and random-mix views the
	/// text is shown without the slot limit.
	/// </summary>
	private void RefreshInvenSlotCount()
	{
		bool bLimitSlot = true;
		if(m_CurrentSceneType == TEAMMANAGEMENT_SCENE_TYPE.eENCHANT_SCENE || m_CurrentSceneType == TEAMMANAGEMENT_SCENE_TYPE.eRANDOMMIX_SCENE)
		{
			bLimitSlot = false;
		}

		bool bBatter = ((m_SelectedInvenSlotType == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER) ? (true) : (false));
		int index = 0;
		int count = 0;
		if(bBatter == true)
		{
			index = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetInvenBatterLastSlotIndex();
			count = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetBatterInvenSlotCount();
		}
		else
		{
			index = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetInvenPitcherLastSlotIndex();
			count = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPitcherInvenSlotCount();
		}
		m_SceneUI.SetInvenSlotCountText(bLimitSlot,bBatter,index,count);
	}

	/// <summary>
	/// Handles a server reply. Read is a sequential stream, so each case must read exactly the
	/// fields the server wrote and in its order, even fields it does not use.
	/// </summary>
	public void OnReceiveServerMessage( PROTOCAL_TYPE pType ) 
	{
		// Hides the loading UI that the _REQ_ methods showed, for every reply type.
		GameUI.ActiveLoadingUI(false);
		switch( pType )
		{
		case PROTOCAL_TYPE.A_TEAMITEM_USEITEM: //! A_TEAMITEM_USEITEM
			{
				int nItemUID = NETMANAGER.Read.ReadInt32();
				byte btReturn = NETMANAGER.Read.ReadByte();
				byte btItemEffectCategory = NETMANAGER.Read.ReadByte();
				byte btEffect = NETMANAGER.Read.ReadByte();
				
				
				// On success one extension item is used up. The personal slot count grows by
				// btEffect, the card manager adds the slots, and the open popup gets the new item
				// count and next item UID so it can be used again.
				if(btReturn == 0)
				{					
					bool bRemove = false;
					LEVEL_MANAGER.m_MyItemManager.DecreaseItemData((uint)nItemUID,1, out bRemove);
					
					switch((ItemInfo.E_EFFECT_CATEGORY)btItemEffectCategory)
					{
					case ItemInfo.E_EFFECT_CATEGORY.E_BATTER_INVEN_EXTEND:
						LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btBatterInvenCount += btEffect;
						LEVEL_MANAGER.m_MyTeamPlayerCardManager.AddInvenSlotExtend(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);
						BItemTBL itemTbl = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
						uint itemUID = 0;
						int itemCount = LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_BATTER_INVEN_EXTEND, itemTbl, out itemUID);
						m_SceneUI.SetInfo_UseItem(LINEUP_USEITEMDLG_TYPE.eTYPE_ADDBATTERINVEN, null, itemCount);
						m_nUseItem_CardUID = -1;
						m_nUseItem_ItemUID = (int)itemUID;
						RefreshInven_2Slot(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);
						break;
					case ItemInfo.E_EFFECT_CATEGORY.E_PITCHAR_INVEN_EXTEND:
						LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btPitcherInvenCount += btEffect;
						LEVEL_MANAGER.m_MyTeamPlayerCardManager.AddInvenSlotExtend(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
						BItemTBL itemTbl2 = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
						uint itemUID2 = 0;
						int itemCount2 = LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_PITCHAR_INVEN_EXTEND, itemTbl2, out itemUID2);
						m_SceneUI.SetInfo_UseItem(LINEUP_USEITEMDLG_TYPE.eTYPE_ADDPITCHERINVEN, null, itemCount2);
						m_nUseItem_CardUID = -1;
						m_nUseItem_ItemUID = (int)itemUID2;
						RefreshInven_2Slot(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
						break;
					}
				}
			}break;
			
		case PROTOCAL_TYPE.A_TEAMITEM_USECARD: //! A_TEAMITEM_USECARD
			{
				// The card manager parses this reply itself and returns which equipped list
				// changed, and this code redraws that lineup.
				PLAYERCARD_SLOT_TYPE cardType = LEVEL_MANAGER.m_MyTeamPlayerCardManager._OnRecvPacket(pType);
				if(cardType == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER)
				{
					SetLineup_Batter();
				}
				else if(cardType == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER)
				{
					SetLineup_Pitcher();
				}
				m_SceneUI.RefreshLineupItemCount();
			}break;	

		case PROTOCAL_TYPE.A_TEAMCARD_DELETE: //! A_TEAMCARD_DELETE
			{
				byte btDestCardType = NETMANAGER.Read.ReadByte();
				// The server's card type is one below the client enum, so one is added back; the
				// outgoing requests subtract one.
				btDestCardType++;
				int nDestCardUID = NETMANAGER.Read.ReadInt32();
				byte btReturn = NETMANAGER.Read.ReadByte();
				
				if(btReturn == 0)
				{
					int index = -1;
					// Finds the deleted card's index by UID, removes it and redraws that
					// inventory.
					LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)btDestCardType,(uint)nDestCardUID,out index);
					switch((PLAYERCARD_SLOT_TYPE)btDestCardType)
					{
					case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
						LEVEL_MANAGER.m_MyTeamPlayerCardManager.RemoveInvenBatter(index);
						RefreshInven_2Slot(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);
						// The redraw cleared the covers, so a batter selection gets its position
						// covers back.
						if(m_SelectedEntrySlotIndex > -1)
						{
							CheckChangeBatterPosition(m_SelectedEntryBatterPosition);
						}
						break;
					case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
						LEVEL_MANAGER.m_MyTeamPlayerCardManager.RemoveInvenPitcher(index);
						RefreshInven_2Slot(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
						break;
					}										
					m_SceneUI.SetActive_SelectedCardDisplay(1,false);
					GameUI.ActiveOKPopup(true, 220331, null);
				}
				else
				{
					Debug.LogError("Network : A_TEAMCARD_DELETE Error : " + btReturn);
				}
				
			}break;	
			
		// Reply to a batting-order or rotation swap. New indices arrive 0-based; they are raised
		// by one here and lowered again when applied.
		case PROTOCAL_TYPE.A_TEAMCARD_UPDATE_SLOTINDEX: //! A_TEAMCARD_UPDATE_SLOTINDEX
			{
				byte btDestCardType = NETMANAGER.Read.ReadByte();
				btDestCardType++;
				int nDestCardUID = NETMANAGER.Read.ReadInt32();
				byte btDestNewIndex = NETMANAGER.Read.ReadByte();
				btDestNewIndex++;
				byte btDestNewPosition = NETMANAGER.Read.ReadByte();

				int nSrcCardUID = NETMANAGER.Read.ReadInt32();
				byte btSrcNewIndex = NETMANAGER.Read.ReadByte();
				btSrcNewIndex++;

				byte btSrcNewPosition = NETMANAGER.Read.ReadByte();

				byte btReturn = NETMANAGER.Read.ReadByte();
				
				if(btReturn == 0)
				{
					int updateIndex = -1;
					int updatedIndex = -1;
					PlayerCard updatePlayer = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)btDestCardType, (uint)nDestCardUID, out updateIndex);
					// Both cards are looked up in the destination list by UID.
					PlayerCard updatedPlayer = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)btDestCardType, (uint)nSrcCardUID, out updatedIndex);		
					// The selection is cleared first; the lineup branches below then select the
					// second card at its new index.
					InitSelectSlotIndex();
					switch((PLAYERCARD_SLOT_TYPE)btDestCardType)
					{
					case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
						if(updatePlayer != null)
						{
							LEVEL_MANAGER.m_MyTeamPlayerCardManager.ChangeBatterLineUp(updatePlayer, btDestNewIndex - 1, btDestNewPosition);
						}
						if(updatedPlayer != null)
						{
							LEVEL_MANAGER.m_MyTeamPlayerCardManager.ChangeBatterLineUp(updatedPlayer, btSrcNewIndex - 1, btSrcNewPosition);
						}
						// The entry view redraws by position and drops the swap target; the lineup
						// view keeps the moved card selected.
						if(m_CurrentSceneType == TEAMMANAGEMENT_SCENE_TYPE.eENTRY_SCENE)
						{
							SetEntryMember_Batter();
							m_SceneUI.SetActive_SelectedCardDisplay(0,false);
							m_SceneUI.ClearTwoSlotInven_UnableChangeCover();
							m_TargetSlotIndex = -1;
						}
						else if(m_CurrentSceneType == TEAMMANAGEMENT_SCENE_TYPE.eLINEUP_SCENE)
						{
							SetLineup_Batter();
							m_SelectedEntrySlotIndex = updatedIndex;
							m_SceneUI.ClearLineupBatterSelectSlot();
							m_SceneUI.SetLineupSelectSlot(m_SelectedEntrySlotType, m_SelectedEntrySlotIndex);
						}
						break;
					case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
						if(updatePlayer != null)
						{
							LEVEL_MANAGER.m_MyTeamPlayerCardManager.ChangePitcherLineUp(updatePlayer, btDestNewIndex - 1, btDestNewPosition);
						}
						if(updatedPlayer != null)
						{
							LEVEL_MANAGER.m_MyTeamPlayerCardManager.ChangePitcherLineUp(updatedPlayer, btSrcNewIndex - 1, btSrcNewPosition);
						}
						// For pitchers the lineup is always redrawn, whatever view is showing.
						SetLineup_Pitcher();
						m_SelectedEntrySlotIndex = updatedIndex;
						m_SceneUI.ClearLineupPitcherSelectSlot();
						m_SceneUI.SetLineupSelectSlot(m_SelectedEntrySlotType, m_SelectedEntrySlotIndex);
						break;
					}

					// Lineup changes can change which cards get deck glows.
					SetLineupMember_TeamDeckEff( );
					LEVEL_MANAGER.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.CHANGED_BATTINGORDER,1);
				}
				else
				{
					Debug.LogError("Network : A_TEAMCARD_UPDATE_SLOTINDEX Error : " + btReturn);
				}
				
			}break;

		// Reply to a fielding-position exchange. It applies the new position to the updated card,
		// then redraws the entry batters.
		case PROTOCAL_TYPE.A_TEAMCARD_UPDATE_POSITION: //! A_TEAMCARD_UPDATE_POSITION
			{
				byte btUpdCardType = NETMANAGER.Read.ReadByte();
				btUpdCardType++; //	server Type conv
				int nUpdCardUID = NETMANAGER.Read.ReadInt32();
				byte btNewPosition = NETMANAGER.Read.ReadByte();
				int nSrcCardUID = NETMANAGER.Read.ReadInt32();
				byte btSrcNewPosition = NETMANAGER.Read.ReadByte();
				byte btReturn = NETMANAGER.Read.ReadByte();
				
				if(btReturn == 0)
				{
					int index = -1;
					PlayerCard updatePlayer = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)btUpdCardType,(uint)nUpdCardUID,out index);
					LEVEL_MANAGER.m_MyTeamPlayerCardManager.ChangeBatterPosition(index, btNewPosition);
					InitSelectSlotIndex();

					SetEntryMember_Batter();
					m_SceneUI.SetActive_SelectedCardDisplay(0,false);
					m_SceneUI.ClearTwoSlotInven_UnableChangeCover();
					SetLineupMember_TeamDeckEff( );
					LEVEL_MANAGER.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.CHANGED_POSITION,1);
				}
				else
				{
					Debug.LogError("Network : A_TEAMCARD_UPDATE_POSITION Error : " + btReturn);
				}
				
			}break;
			
		// Reply to an entry swap between lineup and inventory. Both cards are found by UID and
		// exchanged by index, then the matching entry view and inventory are redrawn.
		case PROTOCAL_TYPE.A_TEAMCARD_EQUIPUPDATE: //! A_TEAMCARD_EQUIPUPDATE
			{
				byte btLineupCardType = NETMANAGER.Read.ReadByte();
				btLineupCardType++;
				int nLineupCardUID = NETMANAGER.Read.ReadInt32();
				byte btInvenCardType = NETMANAGER.Read.ReadByte();
				btInvenCardType++;
				int nInvenCardUID = NETMANAGER.Read.ReadInt32();
				byte btLineUpIndex = NETMANAGER.Read.ReadByte();
				btLineUpIndex++;
				byte btLineUpPostion = NETMANAGER.Read.ReadByte();	
				byte btReturn = NETMANAGER.Read.ReadByte();

				if(btReturn == 0)
				{
					InitSelectSlotIndex();
					
					int index = -1;
					int lastIndex = -1;
					PlayerCard lastPlayer = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)btLineupCardType, (uint)nLineupCardUID, out index);
					PlayerCard player = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)btInvenCardType, (uint)nInvenCardUID, out lastIndex);

					switch((PLAYERCARD_SLOT_TYPE)btInvenCardType)
					{
					case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
						LEVEL_MANAGER.m_MyTeamPlayerCardManager.ChangeBatter(lastIndex,index);
						SetEntryMember_Batter();
						RefreshInven_2Slot(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);
						break;
					case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
						LEVEL_MANAGER.m_MyTeamPlayerCardManager.ChangePitcher(lastIndex,index);
						SetEntryMember_Pitcher();
						RefreshInven_2Slot(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
						break;
					}
					RefreshEnableCardChangeBtn();

					// Checks again which decks the lineup qualifies for. If the applied deck no
					// longer does, the user is told, the deck is removed and the server is
					// notified; otherwise the applied deck is applied again.
					List<int> AvailableTempTeamDeck;
					bool NewTeamDeckAvailable = LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.CheckAvailableTeamDeck( LEVEL_MANAGER.m_MyTeamPlayerCardManager , out AvailableTempTeamDeck );
					int CurApplied = LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck( );
					if ( CurApplied > 0 && !AvailableTempTeamDeck.Contains( CurApplied ) ) {
						BTeamDeckTBL TeamDeckTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL) as BTeamDeckTBL;
						BTeamDeckData TempData = TeamDeckTbl.GetTeamDeckData( CurApplied );

						// When another deck became available, the popup's OK leads on to
						// NewDeckAvailable.
						if ( NewTeamDeckAvailable )
						{
							GameUI.ActiveOKPopup( true , TempData.DeckName + m_CommonStringTBL.GetString(220950) , this , "NewDeckAvailable" );
						}
						else
						{
							GameUI.ActiveOKPopup( true , TempData.DeckName + m_CommonStringTBL.GetString(220950) , null , string.Empty );
						}

						LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.RemomveTeamDeck(LEVEL_MANAGER.m_MyTeamPlayerCardManager);
						m_SceneUI.SetCurrentTeamDeckInfo( string.Empty , false );
						_NOTIFY_TEAMDECK_UPDATE( );
					} 
					else {
						if ( CurApplied != -1 ) {
							LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.ApplyTeamDeck( LEVEL_MANAGER.m_MyTeamPlayerCardManager , LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck( ) , false );
						}

						if ( NewTeamDeckAvailable ) {
							NewDeckAvailable( );
						}
					}

					// Recomputes the incoming card's deck bonus, the glows, the team rating and
					// the mission record.
					player.ReSetTeamDeckAddStatus( );
					SetLineupMember_TeamDeckEff( );
					LEVEL_MANAGER.m_GameDataStorage.CalcMyTeamRate();
					LEVEL_MANAGER.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.CHANGED_LINEUP,1);
				}
				else
				{
					Debug.LogError("Network : A_TEAMCARD_EQUIPUPDATE Error : " + btReturn);
				}
				
			}break;
			
		// Reply to an enchant. On success the remaining points are stored and the stat is applied
		// to the card found by UID.
		case PROTOCAL_TYPE.A_TEAMCARD_ENCHANT: //! A_TEAMCARD_ENCHANT
			{	
				byte btDestCardType = NETMANAGER.Read.ReadByte();
				btDestCardType++; //	server Type conv
				int nDestCardUID = NETMANAGER.Read.ReadInt32();
				byte btStatPoint = NETMANAGER.Read.ReadByte();
				int nItemUID = NETMANAGER.Read.ReadInt32();
				byte btResult = NETMANAGER.Read.ReadByte();
				byte btAddStatType = NETMANAGER.Read.ReadByte();
				byte btUpdGrade = NETMANAGER.Read.ReadByte();
				int nRemainPoint = NETMANAGER.Read.ReadInt32();
				
				if(btResult == 0)
				{
					LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint = nRemainPoint;

					int index = -1;
					PlayerCard updatePlayer = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)btDestCardType,(uint)nDestCardUID,out index);
					LEVEL_MANAGER.m_MyTeamPlayerCardManager.SendPlayerCardEnchant((PLAYERCARD_SLOT_TYPE)btDestCardType, index, btStatPoint, btAddStatType);
					PlayerCard targetCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCard((PLAYERCARD_SLOT_TYPE)btDestCardType, index);

					// The index may have changed, so the target index is set again. The covers are
					// redrawn only if the target's list is the one shown.
					m_TargetSlotIndex = index;
					if(btDestCardType == (byte)m_SelectedInvenSlotType)
					{
						RefreshInven_4Slot(m_SelectedInvenSlotType);
						m_SceneUI.SetCover_TargetEnchant(m_TargetSlotType, m_TargetSlotIndex);
					}
					else
					{
						m_SceneUI.ClearFourSlotInven_SelectCover();
					}
					RefreshAddExpGauge();
					m_SceneUI.SetCardEnchantCost(targetCard);
					m_SceneUI.SetExpGauge(targetCard);
					m_SceneUI.SetActive_SelectedCardDisplay(0,true);
					m_SceneUI.SetInfo_DisplaySelectedCard(0, targetCard);
					m_SceneUI.AdjustSelectedCard_Enchant(0);
					m_SceneUI.SetActive_SelectedCardDisplay(1,true);
					m_SceneUI.SetInfo_DisplaySelectedCard(1, targetCard);
					m_SceneUI.AdjustSelectedCard_Enchant(1);
					// Shows the enchant effect with the updated card, then refreshes points,
					// missions and the team rating.
					m_SceneUI.SetActive_Effect_CardEnchant(true);
					m_SceneUI.SetActive_SelectedCardPopupDisplay(true,true);
					m_SceneUI.SetInfo_PopupDisplayCard(true,updatePlayer);
					m_SceneUI.AdjustCard_EffectEnchant();
					GlobalUIManager.Instance.RefreshPointAndCash();
					LEVEL_MANAGER.m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.S_CARDENCHANT_COUNT,true);
					LEVEL_MANAGER.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.ENCHANT_PLAYERCARD,1);
					LEVEL_MANAGER.m_GameDataStorage.CalcMyTeamRate();
				}
				else
				{
					Debug.LogError("Network : A_TEAMCARD_ENCHANT Error : " + btResult);
				}
				
			}break;
			
		// Reply to feeding materials. Material entries carry unique IDs in m_Index, as the request
		// sent them.
		case PROTOCAL_TYPE.A_TEAMCARD_UPDATEEXP_GABAGECARD: //! A_TEAMCARD_UPDATEEXP_GABAGECARD
			{
				byte btGabageCount = NETMANAGER.Read.ReadByte();
				List<Select_Slot> list = new List<Select_Slot>();
				for(int i=0; i<btGabageCount; i++)
				{
					byte type = NETMANAGER.Read.ReadByte();
					type++; //	server Type conv
					int index = NETMANAGER.Read.ReadInt32();
					Select_Slot slot = new Select_Slot();
					slot.m_Type = (PLAYERCARD_SLOT_TYPE)type;
					slot.m_Index = index;
					list.Add(slot);
				}
				byte btDestCardType = NETMANAGER.Read.ReadByte();
				btDestCardType++; //	server Type conv
				int nDestCardUID = NETMANAGER.Read.ReadInt32();
				byte btResult = NETMANAGER.Read.ReadByte();
				float expPoint = NETMANAGER.Read.ReadFloat();
				
				
				if(btResult == 0)
				{
					PlayerCard targetCard = null;
					foreach(Select_Slot slot in list)
					{
						// Removes each consumed material, then adds the gained experience to the
						// target found by UID.
						LEVEL_MANAGER.m_MyTeamPlayerCardManager.ClearCardotoUID(slot.m_Type,slot.m_Index);
					}
					int index = -1;
					targetCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)btDestCardType, (uint)nDestCardUID, out index);
					LEVEL_MANAGER.m_MyTeamPlayerCardManager.AddPlayerCardExp((PLAYERCARD_SLOT_TYPE)btDestCardType, index, expPoint);
					m_TargetSlotIndex = index;
					if(targetCard != null)
					{
						// The redraw removes the consumed cards from the grid; the target cover
						// and gauges are refreshed.
						RefreshInven_4Slot(m_SelectedInvenSlotType);
						if(m_TargetSlotType == m_SelectedInvenSlotType)
						{
							m_SceneUI.SetCover_TargetEnchant(m_TargetSlotType, m_TargetSlotIndex);
						}
						m_SceneUI.SetExpGauge(targetCard);
						RefreshAddExpGauge();
						BPlayerCardBaseInfo temp = new BPlayerCardBaseInfo();
						temp.initialize(targetCard.GetCardID());
						string expMessage = string.Format("{0}  {1} {2}", temp.GetYear().ToString(), temp.GetName(), m_CommonStringTBL.GetString(220325));
						GameUI.ActiveOKPopup(true, expMessage, null);
						LEVEL_MANAGER.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.IS_ENCHANT_EXPUP_PLAYERCARD,1);
					}
					Debug.Log("Network : A_TEAMCARD_UPDATEEXP_GABAGECARD Success exp : " + expPoint);
				}
				else
				{
					Debug.LogError("Network : A_TEAMCARD_UPDATEEXP_GABAGECARD Error : " + btResult);
				}
				
			}break;
			
		// Reply to an upgrade mix. The ten option bytes are always read so the stream stays
		// aligned.
		case PROTOCAL_TYPE.A_TEAMCARD_MIXUP: //! A_TEAMCARD_MIXUP
			{	
				byte btType1 = NETMANAGER.Read.ReadByte();
				btType1++;	//server Type conv
				int nUID1 = NETMANAGER.Read.ReadInt32();
				byte btType2 = NETMANAGER.Read.ReadByte();
				btType2++;	//server Type conv
				int nUID2 = NETMANAGER.Read.ReadInt32();
				byte btKind = NETMANAGER.Read.ReadByte();
				byte btResult = NETMANAGER.Read.ReadByte();
				byte btMask = NETMANAGER.Read.ReadByte();
				byte btColor = NETMANAGER.Read.ReadByte();
				int nCardUID = NETMANAGER.Read.ReadInt32();
				int nKey = NETMANAGER.Read.ReadInt32();
				byte btLevel = NETMANAGER.Read.ReadByte();
				byte btEnchant = NETMANAGER.Read.ReadByte();
				byte btPosition = NETMANAGER.Read.ReadByte();
				int[] optionList = new int[10];
				for(int i=0; i<10; i++)
				{
					optionList[i] = NETMANAGER.Read.ReadByte();
				}
				int nPoint = NETMANAGER.Read.ReadInt32();
				int nCash = NETMANAGER.Read.ReadInt32();
				if(btResult == 0)
				{
					// Stores the point and cash totals the server sends.
					LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint = nPoint;
					LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash = nCash;
					
					PlayerCard card = null;
					// Mask 1 means success. Both inputs are removed and a new card is built from
					// the reply fields, taking over the base card's total and month records copied
					// beforehand.
					if(btMask == 1)
					{
						BPlayerCardTBL temp = (BPlayerCardTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL);
						BPlayerCard playerCard = null;
						uint playerUID = 0;
						if(temp.FindFromTBL((uint)nKey, out playerCard) == true)
						{
							playerUID = playerCard.m_PlayerUID;
						}
						uint teamUID = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;
						
						int index = -1;
						PlayerCard baseCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)btType1, (uint)nUID1, out index);
						PlayerRecord totalRecord = new PlayerRecord();
						PlayerRecord monthRecord = new PlayerRecord();
						totalRecord.Copy( baseCard.GetTotalRecord() );
						monthRecord.Copy( baseCard.GetMonthRecord() );
						
						LEVEL_MANAGER.m_MyTeamPlayerCardManager.ClearCardotoUID((PLAYERCARD_SLOT_TYPE)btType1, nUID1);
						LEVEL_MANAGER.m_MyTeamPlayerCardManager.ClearCardotoUID((PLAYERCARD_SLOT_TYPE)btType2, nUID2);
						card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.CreateCard(btColor, nCardUID, nKey, 0, 0, btPosition, btLevel, 0, 0, btEnchant, playerUID, teamUID, optionList);
						card.GetTotalRecord().Copy( totalRecord );
						card.GetMonthRecord().Copy( monthRecord );
						m_UpgradeMixResult = 1;
					}
					else
					{
						LEVEL_MANAGER.m_MyTeamPlayerCardManager.ClearCardotoUID((PLAYERCARD_SLOT_TYPE)btType2, nUID2);
						int index;
						card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)btType1, (uint)nUID1, out index);
						m_UpgradeMixResult = 2;
					}
					if(card != null)
					{
						m_SceneUI.SetActive_Effect_CardUpgradeMix(true);
						m_SceneUI.SetActive_SelectedCardPopupDisplay(true, true);
						m_SceneUI.SetInfo_PopupDisplayCard(true, card);
						m_SceneUI.AdjustCard_EffectUpgradeMix();
					}
					// Clears the targets, empties the panels and redraws the inventory with
					// covers.
					InitSelectSlotIndex();
					RefreshTargetCardDisplay();
					RefreshInven_4Slot(m_SelectedInvenSlotType);
					RefreshUpgradeMixCards( m_SelectedInvenSlotType );
					GlobalUIManager.Instance.RefreshPointAndCash();
				}
				
			}break;
			
		// Reply to a random mix. The consumed entries carry unique IDs, as sent.
		case PROTOCAL_TYPE.A_TEAMCARD_MIX: //! A_TEAMCARD_MIX
			{
				byte btGabageCount = NETMANAGER.Read.ReadByte();
				List<Select_Slot> list = new List<Select_Slot>();
				for(int i=0; i<btGabageCount; i++)
				{
					byte type = NETMANAGER.Read.ReadByte();
					type++; //	server Type conv
					int index = NETMANAGER.Read.ReadInt32();
					Select_Slot slot = new Select_Slot();
					slot.m_Type = (PLAYERCARD_SLOT_TYPE)type;
					slot.m_Index = index;
					list.Add(slot);
				}
				byte btUsedStar = NETMANAGER.Read.ReadByte();
				byte btResult = NETMANAGER.Read.ReadByte();
				int nPoint = NETMANAGER.Read.ReadInt32();
				int nCash = NETMANAGER.Read.ReadInt32();
				byte btColor = NETMANAGER.Read.ReadByte();
				int nCardUID = NETMANAGER.Read.ReadInt32();
				int nKey = NETMANAGER.Read.ReadInt32();
				byte btPosition = NETMANAGER.Read.ReadByte();
				byte btEnchant = NETMANAGER.Read.ReadByte();
				if(btResult == 0)
				{
					// Point and cash are subtracted here, so this reply carries amounts spent,
					// unlike the totals in the upgrade-mix reply.
					LEVEL_MANAGER.UpdateGamePoint(-nPoint);
					LEVEL_MANAGER.UpdateGameCash(-nCash);

					PlayerCard newCard = null;
					foreach(Select_Slot slot in list)
					{
						LEVEL_MANAGER.m_MyTeamPlayerCardManager.ClearCardotoUID(slot.m_Type,slot.m_Index);
					}
					BPlayerCardTBL temp = (BPlayerCardTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL);
					BPlayerCard playerCard = null;
					uint playerUID = 0;
					if(temp.FindFromTBL((uint)nKey, out playerCard) == true)
					{
						playerUID = playerCard.m_PlayerUID;
					}
					uint teamUID = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;
					int[] optionTemp = new int[10];
					for(int i=0; i<10; i++)
					{
						optionTemp[i] = 0;
					}
					// The new card is built with level 0 and zeroed options from the reply fields.
					newCard = LEVEL_MANAGER.m_MyTeamPlayerCardManager.CreateCard(btColor, nCardUID, nKey, 0, 0, btPosition, 0, 0, 0, btEnchant, playerUID, teamUID, optionTemp);
					
					RefreshInven_4Slot(m_SelectedInvenSlotType);
					RefreshRandomMixCards( m_SelectedInvenSlotType );
					InitSelectSlotIndex();
					InitSelectedCardDisplay();
					m_SceneUI.SetActive_Effect_CardMix(true);
					m_SceneUI.SetActive_SelectedCardPopupDisplay(true,true);
					m_SceneUI.SetInfo_PopupDisplayCard(true,newCard);
					m_SceneUI.AdjustCard_EffectMix();
					GlobalUIManager.Instance.RefreshPointAndCash();
					LEVEL_MANAGER.m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.S_CARDMIX_COUNT,true);
					LEVEL_MANAGER.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.COMBINATION_PLAYERCARD,1);
				}
				else
				{
					// On failure the picks are kept but their covers are dropped; the panels are
					// redrawn.
					m_SceneUI.ClearFourSlotInven_SelectCover();
					RefreshSelectedCardDisplay();
					Debug.LogError("Network : A_TEAMCARD_MIX Error : " + btResult);
				}
				
			}break;
			
		// Reply to equipping or taking off an item. Flag 1 means equip, so the item is looked up
		// in the inventory; flag 0 means take off, so it is looked up in the equips.
		case PROTOCAL_TYPE.A_TEAMITEM_EQUIP: //! A_TEAMITEM_EQUIP
			{
				byte btCategory = NETMANAGER.Read.ReadByte();
				int nInvenUID = NETMANAGER.Read.ReadInt32();
				byte nEquiped = NETMANAGER.Read.ReadByte();				
				byte btEquipSlot = NETMANAGER.Read.ReadByte();				
				byte btReturn = NETMANAGER.Read.ReadByte();
				int nInvenUIDBefore = NETMANAGER.Read.ReadInt32();
				
				if(btReturn == 0)
				{
					InvenData inven=null;
					if (nEquiped==1) {
						if(LEVEL_MANAGER.m_MyItemManager.FindInven((uint)nInvenUID, out inven) == false) 
						{
							Debug.LogError("FindInven error InvenUID:"+nInvenUID);
							return;
						}
					} 
					else 
					{
						if(LEVEL_MANAGER.m_MyItemManager.FindEquip((uint)nInvenUID, out inven) == false) {
							Debug.LogError("FindEquip error InvenUID:"+nInvenUID);
							return;
						}
					}
					
					ItemInfo item=null;
					if(m_ItemTbl.FindFromTBL(inven.ItemUID,out item) == true)
					{
						// A positive previous UID means another item occupied the slot; it is
						// taken off first and the inventory redrawn.
						if (nInvenUIDBefore>0) 
						{
							InvenData invenBefore=null;
							if(LEVEL_MANAGER.m_MyItemManager.TakeOnOff((uint)nInvenUIDBefore,btEquipSlot,false)==true) 
							{
								ItemInfo itemBefore=null;
								if(LEVEL_MANAGER.m_MyItemManager.FindInven((uint)nInvenUIDBefore, out invenBefore) == true)
								{
									if(m_ItemTbl.FindFromTBL(invenBefore.ItemUID, out itemBefore) == true)
									{
										RefreshTeamItem_InvenItemList();
										Debug.LogWarning("m_SceneUI.AddInventory" +invenBefore.ItemUniqueID);
									}
									else {
										Debug.LogError("itemTbl.FindFromTBL");
									}
								}
							}
							else {
								Debug.LogError("LEVEL_MANAGER.m_MyItemManager.FindInven false");
							}
						}
						
						if(LEVEL_MANAGER.m_MyItemManager.TakeOnOff((uint)nInvenUID,btEquipSlot,(nEquiped==0)?false:true)==false) 
						{
							Debug.LogError("TakeOnOff Item Error nInvenUID:"+nInvenUID+"|btEquipSlot:"+btEquipSlot+"|btEquiped:"+nEquiped);
							return;
						}
						
						
						
						// Uniform and item displays are updated separately, and the inventory is
						// redrawn only when it shows the affected category or an item left it.
						if (item.ItemCategory==ItemInfo.E_ITEM_CATEGORY.E_UNIFORM) 
						{
							if (nEquiped==0) {
								m_SceneUI.TakeOffEUniform(NowTeamItemEquipSlot());
								if (m_eTeamItem_SelectCategory==item.ItemCategory){
									RefreshTeamItem_InvenItemList();
								}
							}
							else {
								
								RefreshTeamItem_InvenItemList();
								m_SceneUI.EquipUniform(inven,item);
							}
							m_SceneUI.ChangeTeamUniform(GameRule.GetUniformID(m_IsHomeUniform));
						} 
						else 
						{
							if (nEquiped==0) {
								
								m_SceneUI.TakeOffItem(btEquipSlot);
								if (m_eTeamItem_SelectCategory==item.ItemCategory){
									RefreshTeamItem_InvenItemList();
								}
							}
							else {
								RefreshTeamItem_InvenItemList();
								m_SceneUI.EquipItem(inven,item);
							}
						}
					}
				}
				else
				{
					Debug.LogError("Network:A_TEAMITEM_EQUIP Error Return:"+btReturn);
				}
			}break;
			
		case PROTOCAL_TYPE.A_TEAMITEM_DELETE: //! A_TEAMITEM_DELETE
			{
				byte btCategory = NETMANAGER.Read.ReadByte();
				int nInvenUID = NETMANAGER.Read.ReadInt32();
				byte btReturn = NETMANAGER.Read.ReadByte();
				
				if(btReturn == 0)
				{
					// Removes the deleted item locally and redraws the inventory.
					if (LEVEL_MANAGER.m_MyItemManager.DeleteMyItemData((uint)nInvenUID)==true) 
					{
						RefreshTeamItem_InvenItemList();
						GameUI.ActiveOKPopup(true, 220398, null);
						
					}
				}
				else
				{
					Debug.LogError("Network:A_TEAMITEM_DELETE Error Return:"+btReturn);
				}
			}break;
			//! A_RANDOMBOX_ITEM
		case PROTOCAL_TYPE.A_RANDOMBOX_ITEM: // A_RANDOMBOX_ITEM
			{
				// Reply to opening an item box. The box count drops by one, and its inventory row
				// is removed or decreased.
				byte btCategory = NETMANAGER.Read.ReadByte();
				uint nInvenUID = (uint)NETMANAGER.Read.ReadInt32();
				byte btReturn = NETMANAGER.Read.ReadByte();
				byte bIncrease = NETMANAGER.Read.ReadByte();
				int nPlayerKey = NETMANAGER.Read.ReadInt32();
				ushort sDuplInc = NETMANAGER.Read.ReadUInt16();
				byte btIsNew = NETMANAGER.Read.ReadByte();
				int nNewInvenUID = NETMANAGER.Read.ReadInt32();
				int nItemKey = NETMANAGER.Read.ReadInt32();
				ushort sCount = NETMANAGER.Read.ReadUInt16();
				double fExpireDate = NETMANAGER.Read.ReadDouble();
				
				if (btReturn==0) {
					bool bRemove=false;
					if(LEVEL_MANAGER.m_MyItemManager.DecreaseItemData(nInvenUID,1,out bRemove)==true)
					{
						if (bRemove==true) {
							m_SceneUI.RemoveInventory(nInvenUID);
						}
						else m_SceneUI.DecreaseInventory(nInvenUID,1);
					}
					// A new item is added to the inventory. An increase adds sDuplInc to an
					// existing entry keyed by nPlayerKey. Each case names the item in a popup.
					if (btIsNew==1) {
						
						LEVEL_MANAGER.m_MyItemManager.AddInventoryItem(nNewInvenUID,nItemKey,0,fExpireDate,0,sCount);
						InvenData newInven=null;
						if (LEVEL_MANAGER.m_MyItemManager.FindInven((uint)nNewInvenUID, out newInven) == true) 
						{
							ItemInfo itemInfo=null;
							if(m_ItemTbl.FindFromTBL(newInven.ItemUID, out itemInfo) == true)
							{
								if (m_eTeamItem_SelectCategory == itemInfo.ItemCategory){
									RefreshTeamItem_InvenItemList();
								}
								string content=string.Format("{0} {1}",itemInfo.ItemName,m_CommonStringTBL.GetString(220416));
								GameUI.ActiveOKPopup(true, content, null);
							}
						}
					}
					if (bIncrease==1) 
					{
						if(LEVEL_MANAGER.m_MyItemManager.IncreaseItemData((uint)nPlayerKey,(short)sDuplInc)==true) 
						{
							m_SceneUI.IncreaseInventory((uint)nPlayerKey,(short)sDuplInc);
							InvenData newInven=null;
							LEVEL_MANAGER.m_MyItemManager.FindInven((uint)nPlayerKey, out newInven);
							if (newInven!=null) 
							{
								ItemInfo itemInfo=null;
								if(m_ItemTbl.FindFromTBL(newInven.ItemUID, out itemInfo) == true)
								{
									string content=string.Format("{0} {1}",itemInfo.ItemName,m_CommonStringTBL.GetString(220416));
									GameUI.ActiveOKPopup(true, content, null);
								}
							}
						}
					}
				}
				else
				{
					Debug.LogError("Network:A_RANDOMBOX_ITEM Error Return:"+btReturn);
				}
				
			}break;
		case PROTOCAL_TYPE.A_RANDOMBOX_CARD: // A_RANDOMBOX_CARD
			{
				// Reply to opening a card box. After the box count drops, a new card is built from
				// the reply fields and shown through BuyCardResult.
				byte btCategory = NETMANAGER.Read.ReadByte();
				uint nInvenUID = (uint)NETMANAGER.Read.ReadInt32();
				byte btReturn = NETMANAGER.Read.ReadByte();
				
				byte btColor = NETMANAGER.Read.ReadByte();
				int nCardUID = NETMANAGER.Read.ReadInt32();
				int nKey = NETMANAGER.Read.ReadInt32();
				byte btPosition = NETMANAGER.Read.ReadByte();
				byte btEnchant = NETMANAGER.Read.ReadByte();
				float recordPowerAddPoint = NETMANAGER.Read.ReadFloat();
				
				if (btReturn==0) {
					bool bRemove = false;
					if(LEVEL_MANAGER.m_MyItemManager.DecreaseItemData(nInvenUID,1,out bRemove)==true)
					{
						if (bRemove==true) {
							m_SceneUI.RemoveInventory(nInvenUID);
							if ((int)m_eTeamItem_SelectCategory == btCategory)
							{
								RefreshTeamItem_InvenItemList();
							}
						}
						else m_SceneUI.DecreaseInventory(nInvenUID,1);
					}
					int[] optionList = new int[10];
					for(int i=0; i<10; i++)
					{
						optionList[i] = 0;
					}
					BPlayerCard playerCard = null;
					BPlayerCardTBL playerCardTbl = (BPlayerCardTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL);
					BPlayerTBL playerTbl = (BPlayerTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TBL);
					uint playerUID = 0;
					if(playerCardTbl.FindFromTBL((uint)nKey, out playerCard) == true)
					{
						playerUID = playerCard.m_PlayerUID;
					}
					uint teamUID = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;
					PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.CreateCard(btColor, nCardUID, nKey, 0, 0, btPosition, 0, 0, recordPowerAddPoint, btEnchant, playerUID, teamUID, optionList);
					LEVEL_MANAGER.m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.S_CARDGET_COUNT,true);
					BuyCardResult( card );
				}
				else if( btReturn == 2 )
				{
					GameUI.ActiveOKPopup(true, 220532, null);
				}
				else
				{
					Debug.LogError("Network:A_RANDOMBOX_CARD Error Return:"+btReturn);
				}
				
			}break;
		default:
			break;
		}
	}
    public void OnConnectServer() {}
    public void OnDisconnectServer() {}

	/// <summary>
	/// Sends the applied deck id to the server; 0 after a removal.
	/// </summary>
	private void _NOTIFY_TEAMDECK_UPDATE( )
	{
		int CurApplied = LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck( );

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_TEAMDECK_UPDATE);
		NETMANAGER.Write.Serialize( CurApplied );
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Sends which game scene is showing as a single byte.
	/// </summary>
	private void _NOTIFY_GAME_SCENE(E_SERVER_GAME_SCENE currentScene) 
	{			
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
		NETMANAGER.Write.Serialize((byte)currentScene);
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Field order: inventory type and UID, lineup type and UID, lineup index and position. Both
	/// type bytes are lowered by one for the server.
	/// </summary>
	private void _REQ_TEAMCARD_EQUIPUPDATE(byte btInvenCardType, int nInvenCardUID, byte btLineUpCardType, int nLineupCardUID, byte btLineUpIndex, byte btLineUpPosition)
	{
		GameUI.ActiveLoadingUI(true);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMCARD_EQUIPUPDATE);
		btInvenCardType--;
		NETMANAGER.Write.Serialize(btInvenCardType);
		NETMANAGER.Write.Serialize( nInvenCardUID );
		btLineUpCardType--;
		NETMANAGER.Write.Serialize(btLineUpCardType);
		NETMANAGER.Write.Serialize( nLineupCardUID );
		NETMANAGER.Write.Serialize( btLineUpIndex );
		NETMANAGER.Write.Serialize( btLineUpPosition );		
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Sends an exchange of fielding positions between two equipped batters. If neither has a
	/// unique ID above 0, nothing is sent and the loading UI stays hidden.
	/// </summary>
	private void _REQ_TEAMCARD_UPDATE_POSITION(PlayerCard UpdateBatter, BPLAYER_DEF_POSITION UpdatePosition, PlayerCard UpdatedBatter)
	{
		if(UpdateBatter.GetUniqueID() <= 0 && UpdatedBatter.GetUniqueID() <= 0)
		{
			return;
		}
		GameUI.ActiveLoadingUI(true);
		
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMCARD_UPDATE_POSITION);
		byte type = (byte)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER;
		type--;	//server type conv
		NETMANAGER.Write.Serialize(type);
		// With both cards, the first gets the new position and the second gets the first's old
		// position, so they exchange.
		if(UpdateBatter.GetUniqueID() > 0 && UpdatedBatter.GetUniqueID() > 0)
		{			
			NETMANAGER.Write.Serialize( (int)UpdateBatter.GetUniqueID() );
			NETMANAGER.Write.Serialize( (byte)UpdatePosition );
			NETMANAGER.Write.Serialize( (int)UpdatedBatter.GetUniqueID() );
			NETMANAGER.Write.Serialize( (byte)UpdateBatter.GetDefensePosition() );
			NETMANAGER.Write.SerializeEnd();
		}
		else
		{
			// With only one card, that card gets the new position, and the partner fields are sent
			// as 0.
			if(UpdateBatter.GetUniqueID() > 0)
			{
				NETMANAGER.Write.Serialize( (int)UpdateBatter.GetUniqueID() );
				NETMANAGER.Write.Serialize( (byte)UpdatePosition );
				NETMANAGER.Write.Serialize( 0 );
				NETMANAGER.Write.Serialize( (byte)0 );
				NETMANAGER.Write.SerializeEnd();
			}
			else if(UpdatedBatter.GetUniqueID() > 0)
			{
				NETMANAGER.Write.Serialize( (int)UpdatedBatter.GetUniqueID() );
				NETMANAGER.Write.Serialize( (byte)UpdatePosition );
				NETMANAGER.Write.Serialize( 0 );
				NETMANAGER.Write.Serialize( (byte)0 );
				NETMANAGER.Write.SerializeEnd();
			}
		}
	}

	/// <summary>
	/// Sends a swap of batting-order or rotation slots. Each card receives the other's order, moved
	/// from 1-based to 0-based unless it is 0. Orders 3 and 7 are sent as 6 for the first card and
	/// 2 for the second.
	/// </summary>
	private void _REQ_TEAMCARD_UPDATE_SLOTINDEX(PLAYERCARD_SLOT_TYPE UpdateCardType, PlayerCard UpdateSlot, PlayerCard UpdatedSlot,bool bPositionChange)
	{
		if(UpdateSlot.GetUniqueID() <= 0 && UpdatedSlot.GetUniqueID() <= 0)
		{
			return;
		}
		
		GameUI.ActiveLoadingUI(true);
		
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMCARD_UPDATE_SLOTINDEX);
		byte type = (byte)UpdateCardType;
		type--;
		NETMANAGER.Write.Serialize(type);
		if(UpdateSlot.GetUniqueID() > 0 && UpdatedSlot.GetUniqueID() > 0)
		{
			NETMANAGER.Write.Serialize( (int)UpdateSlot.GetUniqueID() );
			byte btSrcNewIndex = (byte)UpdatedSlot.GetBattingOrder();
			if(btSrcNewIndex > 0)
			{
				btSrcNewIndex--;
			}
			NETMANAGER.Write.Serialize( btSrcNewIndex );
			// When bPositionChange is set the two exchange defense positions; otherwise each keeps
			// its own.
			if(bPositionChange == true)
			{
				NETMANAGER.Write.Serialize( (byte)UpdatedSlot.GetDefensePosition() );
			}
			else
			{
				NETMANAGER.Write.Serialize( (byte)UpdateSlot.GetDefensePosition() );
			}
			NETMANAGER.Write.Serialize( (int)UpdatedSlot.GetUniqueID() );
			byte btDestNewIndex = (byte)UpdateSlot.GetBattingOrder();
			if(btDestNewIndex > 0)
			{
				btDestNewIndex--;
			}
			NETMANAGER.Write.Serialize( btDestNewIndex );
			if(bPositionChange == true)
			{
				NETMANAGER.Write.Serialize( (byte)UpdateSlot.GetDefensePosition() );
			}
			else
			{
				NETMANAGER.Write.Serialize( (byte)UpdatedSlot.GetDefensePosition() );
			}
			NETMANAGER.Write.SerializeEnd();
		}
		else
		{
			// With only one occupied card, it alone is sent with the other slot's order, and the
			// partner fields are 0.
			if(UpdateSlot.GetUniqueID() > 0)
			{
				NETMANAGER.Write.Serialize( (int)UpdateSlot.GetUniqueID() );
				byte btDestNewIndex = (byte)UpdatedSlot.GetBattingOrder();
				if(btDestNewIndex > 0)
				{
					btDestNewIndex--;
				}
				NETMANAGER.Write.Serialize( btDestNewIndex );
				if(bPositionChange == true)
				{
					NETMANAGER.Write.Serialize( (byte)UpdatedSlot.GetDefensePosition() );
				}
				else
				{
					NETMANAGER.Write.Serialize( (byte)UpdateSlot.GetDefensePosition() );
				}
				NETMANAGER.Write.Serialize( 0 );
				NETMANAGER.Write.Serialize( (byte)0 );
				NETMANAGER.Write.SerializeEnd();
			}
			else if(UpdatedSlot.GetUniqueID() > 0)
			{
				NETMANAGER.Write.Serialize( (int)UpdatedSlot.GetUniqueID() );
				byte btDestNewIndex = (byte)UpdateSlot.GetBattingOrder();
				if(btDestNewIndex > 0)
				{
					btDestNewIndex--;
				}
				NETMANAGER.Write.Serialize( btDestNewIndex );
				if(bPositionChange == true)
				{
					NETMANAGER.Write.Serialize( (byte)UpdateSlot.GetDefensePosition() );
				}
				else
				{
					NETMANAGER.Write.Serialize( (byte)UpdatedSlot.GetDefensePosition() );
				}
				NETMANAGER.Write.Serialize( 0 );
				NETMANAGER.Write.Serialize( (byte)0 );
				NETMANAGER.Write.SerializeEnd();
			}
		}
	}
	
	private void _REQ_TEAMITEM_USECARD( byte btDestCardType, int nDestCardUID, int nItemUID )
	{
		GameUI.ActiveLoadingUI(true);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMITEM_USECARD);
		// Card type is lowered by one for the server, as in the other card requests.
		btDestCardType--;	//server Type conv
		NETMANAGER.Write.Serialize(btDestCardType);
		NETMANAGER.Write.Serialize( nDestCardUID );
		NETMANAGER.Write.Serialize( nItemUID );
		NETMANAGER.Write.SerializeEnd();
	}
	
	private void _REQ_TEAMITEM_USEITEM( int nItemUID )
	{
		GameUI.ActiveLoadingUI(true);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMITEM_USEITEM);
		NETMANAGER.Write.Serialize( nItemUID );
		NETMANAGER.Write.SerializeEnd();
	}
	
	private void _REQ_TEAMCARD_DELETE( byte btDestCardType, int nDestCardUID )
	{
		GameUI.ActiveLoadingUI(true);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMCARD_DELETE);
		btDestCardType--;	//server Type conv
		NETMANAGER.Write.Serialize(btDestCardType);
		NETMANAGER.Write.Serialize( nDestCardUID );
		NETMANAGER.Write.SerializeEnd();
	}
	
	private void _REQ_TEAMCARD_UPDATEEXP_GABAGECARD( List<Select_Slot> gabageList, byte btDestCardType, int nDestCardUID )
	{
		GameUI.ActiveLoadingUI(true);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMCARD_UPDATEEXP_GABAGECARD);
		// The material count is sent as a byte, followed by a type and unique ID for each entry.
		byte length = (byte)gabageList.Count;
		NETMANAGER.Write.Serialize( length );
		foreach(Select_Slot slot in gabageList)
		{
			byte type = (byte)slot.m_Type;
			int index = slot.m_Index;
			type--;	//server Type conv
			NETMANAGER.Write.Serialize( type );
			NETMANAGER.Write.Serialize( index );
		}
		btDestCardType--;	//server Type conv
		NETMANAGER.Write.Serialize(btDestCardType);
		NETMANAGER.Write.Serialize( nDestCardUID );
		NETMANAGER.Write.SerializeEnd();
	}
	
	private void _REQ_TEAMCARD_ENCHANT( byte btDestCardType, int nDestCardUID, byte btStatCategory, int nItemUID )
	{
		GameUI.ActiveLoadingUI(true);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMCARD_ENCHANT);
		btDestCardType--;	//server Type conv
		NETMANAGER.Write.Serialize(btDestCardType);
		NETMANAGER.Write.Serialize( nDestCardUID );
		// Sends the stat as a byte, followed by the item UID (0 from the popup).
		NETMANAGER.Write.Serialize( btStatCategory );
		NETMANAGER.Write.Serialize( nItemUID );
		NETMANAGER.Write.SerializeEnd();
	}
	
	private void _REQ_TEAMCARD_MIXUP(byte t1, int c1, byte t2, int c2, byte IsStar)
	{
		GameUI.ActiveLoadingUI(true);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMCARD_MIXUP);
		t1--;	//server Type conv
		NETMANAGER.Write.Serialize(t1);
		NETMANAGER.Write.Serialize( c1 );
		t2--;	//server Type conv
		NETMANAGER.Write.Serialize(t2);
		NETMANAGER.Write.Serialize( c2 );
		// The last byte picks the payment: 0 gold, 1 cash.
		NETMANAGER.Write.Serialize( IsStar );
		NETMANAGER.Write.SerializeEnd();

	}
	
	private void _REQ_TEAMCARD_MIX( List<Select_Slot> gabageList, byte btIsUseStar)
	{
		GameUI.ActiveLoadingUI(true);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMCARD_MIX);
		byte length = (byte)gabageList.Count;
		NETMANAGER.Write.Serialize( length );
		foreach(Select_Slot slot in gabageList)
		{
			byte type = (byte)slot.m_Type;
			int index = slot.m_Index;
			type--;	//server Type conv
			NETMANAGER.Write.Serialize( type );
			NETMANAGER.Write.Serialize( index );
		}
		// The last byte marks a star-paid mix.
		NETMANAGER.Write.Serialize( btIsUseStar );
		NETMANAGER.Write.SerializeEnd();
	}

	private void _REQ_TEAMITEM_EQUIP( byte btCategory, int nInvenUID, byte btEquiped, byte btEquipSlot )
	{
		GameUI.ActiveLoadingUI(true);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMITEM_EQUIP);
		// Item requests send category and slot as they are, with no type shift.
		NETMANAGER.Write.Serialize( btCategory );
		NETMANAGER.Write.Serialize( nInvenUID );
		NETMANAGER.Write.Serialize( btEquiped );
		NETMANAGER.Write.Serialize( btEquipSlot );
		NETMANAGER.Write.SerializeEnd();
	}
	
	private void _REQ_TEAMITEM_DELETE( byte btCategory, int nInvenUID )
	{
		GameUI.ActiveLoadingUI(true);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMITEM_DELETE);
		NETMANAGER.Write.Serialize( btCategory );
		NETMANAGER.Write.Serialize( nInvenUID );
		NETMANAGER.Write.SerializeEnd();
	}



	private void _REQ_RANDOMBOX_OPEN( byte btCategory, int nInvenUID )
	{
		GameUI.ActiveLoadingUI(true);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_RANDOMBOX_OPEN);
		NETMANAGER.Write.Serialize( btCategory );
		NETMANAGER.Write.Serialize( nInvenUID );
		NETMANAGER.Write.SerializeEnd();
	}

	public void BuyCardResult( PlayerCard PlayerCard )
	{
		// The display is created once and hidden until a card is shown.
		if( m_BuyCard == null )
		{
			m_BuyCard = new PlayerCardDisplay();
			m_BuyCard.Initialize( );
			m_BuyCard.SetActive( false );
		}
		
		m_BuyPlayerCardResult = PlayerCard;
		m_SceneUI.SetCardEffActive( true );
		// The effect's OK button calls EndCardResult by name on this object.
		GameObject.Find("Eff_Card_Buy_OK").GetComponent<UIButton>().scriptWithMethodToInvoke = this;
		GameObject.Find("Eff_Card_Buy_OK").GetComponent<UIButton>().methodToInvoke = "EndCardResult";
		m_BuyCard.DisplayPlayerCard( m_BuyPlayerCardResult );
		// Takes x and y from "Eff_Card_Buy_A2" and z from "Eff_Card_Buy_B"; these objects must
		// exist.
		m_BuyCard.AdjustPos( new Vector3( GameObject.Find("Eff_Card_Buy_A2").transform.localPosition.x , GameObject.Find("Eff_Card_Buy_A2").transform.localPosition.y , GameObject.Find("Eff_Card_Buy_B").transform.localPosition.z ) ) ;
		m_BuyCard.SetTurn( true );
		m_BuyCard.SetTurnLock( true );
		m_BuyCard.SetActive( true );
	}
	
	private void EndCardResult()
	{
		// The close only happens once the effect reports it has ended; earlier clicks are ignored.
		if( m_SceneUI.IsCardEffEnd() )
		{
			m_SceneUI.SetCardEffActive( false );
			m_BuyCard.SetActive( false );
		}
	}

	private void OnGUI() 
	{
		Utility.OnGUI();
	}

	private void OnListToggle()
	{
		m_SceneUI.ToggleList();
	}

	/// <summary>
	/// Destroys the old glows, then adds one for each equipped card that counts toward the team
	/// deck. Each glow uses the slot background's x and y, sits 3 units lower in z than the slot,
	/// and is parented to it. If the entry view exists, a second glow goes one unit lower on the
	/// matching entry slot.
	/// </summary>
	private void SetLineupMember_TeamDeckEff( )
	{
		for ( int i=0 ; i<ListEntryTeamDeckEff.Count ; ++i )
			Destroy( ListEntryTeamDeckEff[ i ] );

		ListEntryTeamDeckEff.Clear( );

		PlayerCard[] cardList = null;
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetEquipBatterCardList(out cardList);
		Transform FuncTransformTemp;
		UIAdjustTool TempUIAdjust = new UIAdjustTool( );
		if(cardList != null)
		{
			for ( int i=0 ; i<cardList.Length ; ++i )
			{
				if ( LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.IsPlayerGetTeamDeckEffect( false , cardList[ i ].GetCardID( ) ) ) {
					// Lineup batter glows use the list index; entry glows use the position slot
					// from GetBatterPosSlot.
					FuncTransformTemp = m_SceneUI.GetLineupBatterSlotPos( i );
					Transform FuncTransformTempBG = m_SceneUI.GetLineupBatterSlotBGPos( i );
					GameObject FuncGameObjectTemp = Instantiate(Resources.Load("UI/Eff_Slot1_SetEff_root")) as GameObject;
					TempUIAdjust.LoadUIInfoInObject( "Eff_Slot1_SetEff_UIInfo" , FuncGameObjectTemp );
					FuncGameObjectTemp.transform.position = new Vector3( FuncTransformTempBG.position.x , FuncTransformTempBG.position.y , FuncTransformTemp.position.z-3 );
					FuncGameObjectTemp.transform.parent = FuncTransformTemp;
					ListEntryTeamDeckEff.Add( FuncGameObjectTemp );

					if ( m_SceneUI.IsEntrySceneCreated( ) ) {
						BATTER_POSITION_SLOT posSlot = GetBatterPosSlot( i , cardList[ i ] );
						FuncTransformTemp = m_SceneUI.GetEntryBatterSlotPos( posSlot );
						FuncTransformTempBG = m_SceneUI.GetEntryBatterSlotBGPos( posSlot );
						FuncGameObjectTemp = Instantiate(Resources.Load("UI/Eff_Slot1_SetEff_2_root")) as GameObject;
						TempUIAdjust.LoadUIInfoInObject( "Eff_Slot1_SetEff_2_UIInfo" , FuncGameObjectTemp );
						FuncGameObjectTemp.transform.position = new Vector3( FuncTransformTempBG.position.x , FuncTransformTempBG.position.y-1 , FuncTransformTemp.position.z-3 );
						FuncGameObjectTemp.transform.parent = FuncTransformTemp;
						ListEntryTeamDeckEff.Add( FuncGameObjectTemp );
					}
				}
			}
		}

		LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetEquipPitcherCardList(out cardList);
		if(cardList != null)
		{
			for ( int i=0 ; i<cardList.Length ; ++i )
			{
				if ( LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.IsPlayerGetTeamDeckEffect( true , cardList[ i ].GetCardID( ) ) ) {
					// Pitchers use the same slot mapping in both views.
					PITCHER_POSITION_SLOT posSlot = GetPitcherPosSlot( i );
					FuncTransformTemp = m_SceneUI.GetLineupPitcherSlotPos( posSlot );
					Transform FuncTransformTempBG = m_SceneUI.GetLineupPitcherSlotBGPos( posSlot );
					GameObject FuncGameObjectTemp = Instantiate(Resources.Load("UI/Eff_Slot1_SetEff_root")) as GameObject;
					TempUIAdjust.LoadUIInfoInObject( "Eff_Slot1_SetEff_UIInfo" , FuncGameObjectTemp );
					FuncGameObjectTemp.transform.position = new Vector3( FuncTransformTempBG.position.x , FuncTransformTempBG.position.y , FuncTransformTemp.position.z-3 );
					FuncGameObjectTemp.transform.parent = FuncTransformTemp;
					ListEntryTeamDeckEff.Add( FuncGameObjectTemp );

					if ( m_SceneUI.IsEntrySceneCreated( ) ) {
						posSlot = GetPitcherPosSlot( i );
						FuncTransformTemp = m_SceneUI.GetEntryPitcherSlotPos( posSlot );
						FuncTransformTempBG = m_SceneUI.GetEntryPitcherSlotBGPos( posSlot );
						FuncGameObjectTemp = Instantiate(Resources.Load("UI/Eff_Slot1_SetEff_2_root")) as GameObject;
						TempUIAdjust.LoadUIInfoInObject( "Eff_Slot1_SetEff_2_UIInfo" , FuncGameObjectTemp );
						FuncGameObjectTemp.transform.position = new Vector3( FuncTransformTempBG.position.x , FuncTransformTempBG.position.y-1 , FuncTransformTemp.position.z-3 );
						FuncGameObjectTemp.transform.parent = FuncTransformTemp;
						ListEntryTeamDeckEff.Add( FuncGameObjectTemp );
					}
				}
			}
		}
	}
	
	private void OnListClicked( )
	{
		// Marks the clicked row in the full deck list.
		m_SceneUI.SetTeamDeckList_LastClickActvie( );
	}
	
	private void OnListClicked_Able( )
	{
		// Marks the clicked row in the list of available decks.
		m_SceneUI.SetTeamDeckList_LastClickActvie_Able( );
	}
		
	private void NewDeckAvailable( )
	{
		// Closes the deck-removed popup and offers to jump to the deck page.
		GameUI.ActiveOKPopup( false , string.Empty , null , string.Empty );
		GameUI.ActiveOKCancelPopup( true , 220938 , this , "JumpToTeamDeckPage" , string.Empty , string.Empty , string.Empty );
	}
	
	private void JumpToTeamDeckPage( )
	{
		GameUI.ActiveOKCancelPopup( false , string.Empty , string.Empty , null , string.Empty , string.Empty , string.Empty , string.Empty );
		// Opens the lineup view, switches its tab to decks, then builds the deck lists.
		OnLineupRadioBtn(  );
		m_SceneUI.LinupRadioBtnToTeamDeck( );
		OnLineup_TeamDeckBtn( );
	}
	
	private void OnTeamDeckApplyButton( )
	{
		// The UI returns the clicked row's display index, or -1 when none is clicked; the table
		// converts it to deck data.
		int LastClickedIndex = m_SceneUI.GetTeamDeckList_LastClick( );

		if ( LastClickedIndex != -1 ) {
			BTeamDeckTBL TeamDeckTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL) as BTeamDeckTBL;
			BTeamDeckData FuncData = TeamDeckTbl.GetTeamDeckData_ByDisplayIndex( LastClickedIndex );
			// Only a deck the current lineup qualifies for gets a confirmation; the text is
			// formatted with the deck name.
			if ( FuncData != null && LEVEL_MANAGER.m_MyTeamPlayerCardManager .m_TeamDeckManager.IsInCurAvailableTeamDeck( FuncData.Index ) ) {
				string strTemp = string.Format( m_CommonStringTBL.GetString(220936) , FuncData.DeckName );
				GameUI.ActiveOKCancelPopup( true , string.Empty , strTemp , this , "OnTeamDeckApply" , string.Empty , string.Empty , string.Empty );
			}
		}
	}
	
	private void OnTeamDeckApply( )
	{
		GameUI.ActiveOKCancelPopup( false , string.Empty , string.Empty , null , string.Empty , string.Empty , string.Empty , string.Empty );

		// Reads the clicked row again and checks availability again at confirm time.
		int LastClickedIndex = m_SceneUI.GetTeamDeckList_LastClick( );
		
		if ( LastClickedIndex != -1 ) {
			BTeamDeckTBL TeamDeckTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL) as BTeamDeckTBL;
			BTeamDeckData TempData = TeamDeckTbl.GetTeamDeckData_ByDisplayIndex( LastClickedIndex );
			if ( LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.IsInCurAvailableTeamDeck( TempData.Index ) ) {
				// Applies the deck, then refreshes the glows, header, server notice, remove button
				// and team rating.
				LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.ApplyTeamDeck( LEVEL_MANAGER.m_MyTeamPlayerCardManager , TempData.Index , true );
				SetLineupMember_TeamDeckEff( );
				m_SceneUI.SetCurrentTeamDeckInfo( TempData.DeckName , true );
				_NOTIFY_TEAMDECK_UPDATE( );
				m_SceneUI.SetDeckRemoveBtnDisable( false );
				LEVEL_MANAGER.m_GameDataStorage.CalcMyTeamRate();
			}
			m_SceneUI.CheckTeamDeckApplyButtonAble( );
		}
	}
	
	private void OnTeamDeckRemoveButton( )
	{
		// Asks for confirmation only while a deck is applied, naming it in the popup.
		if ( LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck( ) != 0 )
		{
			BTeamDeckTBL TeamDeckTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL) as BTeamDeckTBL;
			BTeamDeckData TempData = TeamDeckTbl.GetTeamDeckData( LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck( ) );
			
			if ( TempData != null )
			{
				string strTemp = string.Format( m_CommonStringTBL.GetString(220937) , TempData.DeckName );
				GameUI.ActiveOKCancelPopup( true , string.Empty , strTemp, this , "OnTeamDeckRemove" , string.Empty , string.Empty , string.Empty );
			}
		}
	}
	
	private void OnTeamDeckRemove( )
	{
		GameUI.ActiveOKCancelPopup( false , string.Empty , string.Empty , null , string.Empty , string.Empty , string.Empty , string.Empty );

		// Removes the applied deck and refreshes the header, server notice, buttons, glows and
		// team rating.
		if ( LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck( ) != 0 )
		{
			BTeamDeckTBL TeamDeckTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL) as BTeamDeckTBL;
			BTeamDeckData TempData = TeamDeckTbl.GetTeamDeckData( LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck( ) );

			m_SceneUI.SetCurrentTeamDeckInfo( string.Empty , false );
			LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.RemomveTeamDeck( LEVEL_MANAGER.m_MyTeamPlayerCardManager );
			_NOTIFY_TEAMDECK_UPDATE( );
			m_SceneUI.SetDeckRemoveBtnDisable( true );
			SetLineupMember_TeamDeckEff( );
			m_SceneUI.CheckTeamDeckApplyButtonAble( );
			LEVEL_MANAGER.m_GameDataStorage.CalcMyTeamRate();
		}
	}
}
