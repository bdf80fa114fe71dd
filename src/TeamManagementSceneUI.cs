/*
 * Builds and drives the team management screen. It finds and caches scene objects by name,
 * instantiates the entry, enchant, card mix and team item sub-scenes on first use, and exposes
 * setters that a manager calls to fill slots, covers, popups, inventory rows and team deck lists.
 * Initialize must run first: it loads the string and item tables that AttachUI reads for labels,
 * then hides popups that GameObject.Find could only locate while they were active. ChangeScene
 * creates the requested sub-scene through CreateScene, shows it and parks the others. Inventory
 * rows live in lists parallel to their scroll lists, so a flat card index splits into row and
 * cell.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class TeamManagementSceneUI : SceneUI
{
    /// <summary>
    /// One row of the two-card inventory list. m_Type decides which members are filled: eIST_2SLOT
    /// rows get card elements, click areas and covers, eIST_ADDSLOT rows get only m_AddSlot, and
    /// eIST_2SLOT_EMPTY rows get only m_ListContainer. Both Check methods test m_Type first, so
    /// they never read the arrays of a row that left them unbound.
    /// </summary>
    class Inven2Slot
    {
        public INVEN_SLOT_TYPE m_Type;
        /// <summary>
        /// List item object handed out by the player card manager; ClearTwoSlotInven gives it back
        /// through the destroy method that matches m_Type, so the type must describe how the
        /// container was obtained.
        /// </summary>
        public GameObject m_ListContainer;
        /// <summary>
        /// Display elements for the two cells; index 1 stays null when the row's second card has
        /// unique id 0 or less, and both stay null on empty and add-slot rows.
        /// </summary>
        public InvenSlotElement[] m_InvenSlot = new InvenSlotElement[2];
        /// <summary>
        /// Click targets compared against the scroll list's last clicked control; a filled cell's
        /// area is active, an empty second cell's area is bound but switched off.
        /// </summary>
        public GameObject[] m_ClickEventArea = new GameObject[2];
        public GameObject[] m_Cover_Select = new GameObject[2];
        public GameObject[] m_Cover_Empty = new GameObject[2];
        /// <summary>
        /// Cover shown by SetActive_UnableChange over a cell that cannot be swapped;
        /// ClearTwoSlotInven_UnableChangeCover hides it on every bound cell.
        /// </summary>
        public GameObject[] m_Cover_UnableChange = new GameObject[2];
        public GameObject m_AddSlot;

        // 0:Slot1, 1:Slot2, -1:Invalid
        public int CheckClickArea(GameObject go)
        {
            // Only card rows are scanned; for them the result is the matching cell, e.g. a click
            // on the second card's area returns 1, and no match returns -1. Add-slot and empty
            // rows return -1 at once.
            if(m_Type == INVEN_SLOT_TYPE.eIST_2SLOT)
            {
                for(int i = 0; i < 2; ++i)
                {
                    if(m_ClickEventArea[i].Equals(go))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        public bool CheckAddSlot(GameObject go)
        {
            // True only for an add-slot row whose add button is the clicked object; card and empty
            // rows return false without reading their null m_AddSlot.
            if(m_Type == INVEN_SLOT_TYPE.eIST_ADDSLOT)
            {
                if(m_AddSlot.Equals(go))
                    return true;
            }

            return false;
        }
    }

    /// <summary>
    /// One row of the four-card inventory list used by the enchant and mix scenes, with extra
    /// covers that mark cells as enchant or mix targets. Card rows bind every array for all four
    /// cells; empty rows bind only m_Cover_Empty, which leaves their click areas null.
    /// </summary>
    class Inven4Slot
    {
        public INVEN_SLOT_TYPE m_Type;
        public GameObject m_ListContainer;
        /// <summary>
        /// Cells 2 and 3 also bind a main background element, which CreateFourSlotCard switches off
        /// when no card object is passed for that cell.
        /// </summary>
        public InvenSlotElement[] m_InvenSlot = new InvenSlotElement[4];
        public GameObject[] m_ClickEventArea = new GameObject[4];
        public GameObject[] m_Cover_Select = new GameObject[4];
        public GameObject[] m_Cover_Empty = new GameObject[4];
        /// <summary>
        /// Target covers are turned on by the SetCover_Target methods using the flat index row * 4
        /// + cell.
        /// </summary>
        public GameObject[] m_Cover_TargetEnchant = new GameObject[4];
        public GameObject[] m_Cover_TargetMix = new GameObject[4];
        public GameObject[] m_Cover_TargetIrreversibleMix = new GameObject[4];
        public GameObject[] m_Cover_TargetIrreversibleRMix = new GameObject[4];

        // 0:Slot1, 1:Slot2, 2:Slot3, 3:Slot4 , -1:Invalid
        public int CheckClickArea(GameObject go)
        {
            // Null click areas are skipped, which covers every cell of an empty row, so such rows
            // return -1. A match returns the cell index 0 to 3 of the first equal area.
            for(int i = 0; i < 4; ++i)
            {
                if(m_ClickEventArea[i] != null && m_ClickEventArea[i].Equals(go))
                {
                    return i;
                }
            }

            return -1;
        }
    }

    /// <summary>
    /// String table for every label written here; Initialize fetches it before AttachUI, which
    /// writes dozens of labels from it.
    /// </summary>
    BCommonStringTBL    m_CommonStringTBL = null;
    /// <summary>
    /// Item table passed to the item manager when RefreshLineupItemCount counts condition and
    /// stamina items.
    /// </summary>
    BItemTBL    m_ItemTBL                        = null;

    /// <summary>
    /// Sub-scene roots indexed by TEAMMANAGEMENT_SCENE_TYPE. An entry stays null until CreateScene
    /// builds it, except the lineup root, which AttachUI finds at start; a non-null entry is what
    /// stops CreateScene from building twice.
    /// </summary>
    GameObject[]    m_TeamManagementSceneList       = null;
    /// <summary>
    /// Top radio buttons in fixed order: lineup 0, entry 1, card mix 2, team item 3, as AttachUI
    /// finds them; ChangeScene sets them by these indexes.
    /// </summary>
    GameObject[]    m_TeamManagementTopBtns         = null;

    // Entry
    GameObject  m_EntryBatterGroup                  = null;
    GameObject  m_EntryPitcherGroup                 = null;
    /// <summary>
    /// Entry batter objects, 15 per array, indexed by BATTER_POSITION_SLOT value and filled by
    /// CreateScene_Entry; they stay null until the entry scene exists.
    /// </summary>
    GameObject[]    m_EntryBatterMembers            = null;
    GameObject[]    m_EntryBatterMembers_SlotBG     = null;
    GameObject[]    m_EntryBatterMembers_Logo       = null;
    GameObject[]    m_EntryBatterMembers_Name       = null;
    GameObject[]    m_EntryBatterMembers_PosName    = null;
    GameObject[]    m_EntryBatterMembers_Grade      = null;
    GameObject[]    m_EntryBatterMembers_SelectCover    = null;
    GameObject[]    m_EntryBatterMembers_SelectTarget   = null;
    /// <summary>
    /// Position change button of the entry scene; SetActive_ChangePositionBtn shows or hides it.
    /// </summary>
    GameObject      m_BatterPositionChangeBtn           = null;
    GameObject      m_EntryInvenChangeToggleBtn         = null;
    /// <summary>
    /// Anchors whose world positions place selected card displays 0 and 1 in the entry scene.
    /// </summary>
    GameObject      m_SelectedEntryCardInfoPos      = null;
    GameObject      m_SelectedInvenCardInfoPos      = null;
    /// <summary>
    /// Entry pitcher objects, 11 per array, indexed by PITCHER_POSITION_SLOT value.
    /// </summary>
    GameObject[]    m_EntryPitcherMembers           = null;
    GameObject[]    m_EntryPitcherMembers_SlotBG    = null;
    GameObject[]    m_EntryPitcherMembers_Logo      = null;
    GameObject[]    m_EntryPitcherMembers_Name      = null;
    GameObject[]    m_EntryPitcherMembers_Grade     = null;
    GameObject[]    m_EntryPitcherMembers_SelectCover   = null;
    /// <summary>
    /// Only five entries, bound for the first five pitcher slots.
    /// </summary>
    GameObject[]    m_EntryPitcherMembers_TodayPlayer   = null;
    /// <summary>
    /// Card change button; it starts disabled and SetEnable_CardChangeBtn toggles it.
    /// </summary>
    GameObject      m_PlayerChangeBtn                   = null;

    // Enchant
    GameObject      m_EnchantBtnText                = null;
    GameObject      m_ExpGauge                      = null;
    /// <summary>
    /// Additional exp gauge, visible only while SetAddExpGauge receives a value above 0.
    /// </summary>
    GameObject      m_AddExpGauge                   = null;
    /// <summary>
    /// Enchant anchors for card displays 0 (left) and 1 (right); they are shown only around
    /// position reads in AdjustSelectedCard_Enchant.
    /// </summary>
    GameObject      m_EnchantTargetCardPosLeft      = null;
    GameObject      m_EnchantTargetCardPosRight     = null;
    GameObject      m_EnchantInvenChangeToggleBtn   = null;

    // Lineup
    GameObject      m_LineupBatter_Group            = null;
    GameObject      m_LineupPitcher_Group           = null;
    /// <summary>
    /// Lineup batter objects, 15 per array; index i is bound to objects named BatterSlot{i+1}.
    /// </summary>
    GameObject[]    m_LineupBatter_Slot             = null;
    GameObject[]    m_LineupBatter_Condition        = null;
    GameObject[]    m_LineupBatter_Enchant          = null;
    GameObject[]    m_LineupBatter_Grade            = null;
    GameObject[]    m_LineupBatter_Kind             = null;
    GameObject[]    m_LineupBatter_Logo             = null;
    GameObject[]    m_LineupBatter_MainPosition     = null;
    GameObject[]    m_LineupBatter_Name             = null;
    GameObject[]    m_LineupBatter_DefPosition      = null;
    GameObject[]    m_LineupBatter_SelectCover      = null;
    GameObject[]    m_LineupBatter_Stamina          = null;
    GameObject[]    m_LineupBatter_Target           = null;
    GameObject[]	m_LineupBatter_DetailBtn		= null;
	/// <summary>
	/// Lineup pitcher objects, 11 per array; index i is bound to objects named PitcherSlot{i+1}.
	/// </summary>
	GameObject[]	m_LineupPitcher_Slot 			= null;
    GameObject[]    m_LineupPitcher_Condition       = null;
    GameObject[]    m_LineupPitcher_Enchant         = null;
    GameObject[]    m_LineupPitcher_Grade           = null;
    GameObject[]    m_LineupPitcher_Kind            = null;
    GameObject[]    m_LineupPitcher_Logo            = null;
    GameObject[]    m_LineupPitcher_MainPosition    = null;
    GameObject[]    m_LineupPitcher_Name            = null;
    GameObject[]    m_LineupPitcher_SelectCover     = null;
    GameObject[]    m_LineupPitcher_Stamina         = null;
    GameObject[]    m_LineupPitcher_Target          = null;
    /// <summary>
    /// Five entries only, for pitcher slots 1 to 5.
    /// </summary>
    GameObject[]    m_LineupPitcher_TodayPitcher    = null;
    GameObject[]	m_LineupPitcher_DetailBtn       = null;

    /// <summary>
    /// The change, condition-up and stamina-up buttons share one enabled state set by
    /// RefreshLineupBtns.
    /// </summary>
    GameObject      m_LineupChangeBtn               = null;
    GameObject      m_LineupConditionUpBtn          = null;
    /// <summary>
    /// Labels holding item counts written by RefreshLineupItemCount.
    /// </summary>
    GameObject      m_LineupConditionItemCountText  = null;
    GameObject      m_LineupStaminaUpBtn            = null;
    GameObject      m_LineupStaminaItemCountText    = null;

    // Inventory - Picker
    GameObject[]    m_EquipItemsUniform             = null;
    /// <summary>
    /// Four equip slots for ItemEquipSlot values 2 to 5; the uniform array just above holds two
    /// slots for values 1 and 2.
    /// </summary>
    GameObject[]    m_EquipItems                    = null;
    GameObject      m_EquipedItemText               = null;
    GameObject      m_UniformHomeAwayToggle         = null;
    GameObject      m_UITeamItemInvenList           = null;
    /// <summary>
    /// Team item rows, appended together with the scroll list items, so a row's position here
    /// equals its scroll list index, which RemoveInventory depends on.
    /// </summary>
    List<ItemInvenSlotInfo> m_TeamItemInvenList     = null;
    /// <summary>
    /// Uniform photo displays; the second one is shown only when ChangeTeamUniform pairs a uniform
    /// with the team's home uniform.
    /// </summary>
    GameObject      m_CurrentUniformDisplay         = null;
    GameObject      m_CurrentUniformDisplay2         = null;

    // TeamItem - Top
    GameObject      m_TeamItem_TypeBtn_Item         = null;
    GameObject      m_TeamItem_TypeBtn_Uniform      = null;
    

	// Card Popup 
	string[]        m_ConditioinPath                = null;
    /// <summary>
    /// Five card displays on the main screen: entry, enchant and upgrade mix use indexes 0 and 1,
    /// random mix uses all five.
    /// </summary>
    PlayerCardDisplay[] m_SelectedPlayerCardDisplay = null;
    /// <summary>
    /// Popup display 1 shows the front face in the detail popup and the result card in the enchant
    /// and mix effects.
    /// </summary>
    PlayerCardDisplay m_SelectedPlayerCardPopupDisplay1  = null;
    /// <summary>
    /// Popup display 2 shows the back face in the detail popup and the card inside the enchant try
    /// popup.
    /// </summary>
    PlayerCardDisplay m_SelectedPlayerCardPopupDisplay2  = null;
    GameObject      m_PlayerCardDetail_Popup        = null;
    GameObject      m_PlayerCardEnchantTry_Popup    = null;
    GameObject      m_TeamItemDetail_Popup          = null;
    GameObject      m_UseItemPopup                  = null;
    GameObject      m_UseItemPopup_TilteText        = null;
    GameObject      m_UseItemPopup_OkBtn            = null;
    GameObject      m_UseItemPopup_DescText         = null;
    GameObject      m_UseItemPopup_DescText2         = null;
    GameObject      m_UseItemPopup_CountText        = null;
    GameObject      m_UseItemPopup_CardInfo         = null;
    GameObject      m_UseItemPopup_NameText         = null;
    GameObject      m_UseItemPopup_PlayerCondition  = null;
    GameObject      m_UseItemPopup_PlayerName       = null;
    GameObject      m_UseItemPopup_PlayerGrade      = null;
    GameObject      m_UseItemPopup_PlayerStamina    = null;

    /// <summary>
    /// Six label pairs each for base info and record info, indexed 0 to 5 by suffixes 1 to 6.
    /// </summary>
    GameObject[]    m_DetailGroup_Baseinfo_Uptext      = null;
    GameObject[]    m_DetailGroup_Baseinfo_Downtext    = null;
    GameObject[]    m_DetailGroup_Recordinfo_Uptext    = null;
    GameObject[]    m_DetailGroup_Recordinfo_Downtext  = null;
    /// <summary>
    /// Eight position elements and eight pitch grip icons with values, shared by index with the
    /// card's position and pitch values.
    /// </summary>
    GameObject[]    m_DetailGroup_Position_Group_Element       = null;
    GameObject[]    m_DetailGroup_Grip_Group_Element           = null;
    GameObject[]    m_DetailGroup_Grip_Group_Element_Value     = null;
    GameObject[]    m_DetailGroup_Grip_PitcherPosValue         = null;
    /// <summary>
    /// Grade materials ordered S, A, B, C, D, E, F at indexes 0 to 6; SetPositionMat picks one by
    /// value.
    /// </summary>
    Material[]      m_DetailGroup_PositionLevelMaterial        = null;
    GameObject      m_DetailGroup_CardExpGauge       = null;
    GameObject      m_DetailGroup_Def_Position_Group           = null;
    GameObject      m_DetailGroup_Pitch_Grip_Group   = null;
    /// <summary>
    /// Anchors for the two popup displays in the detail popup, shown only while their positions are
    /// read.
    /// </summary>
    GameObject      m_DetailGroup_CardInfo_FrontPos  = null;
    GameObject      m_DetailGroup_CardInfo_BackPos   = null;
    /// <summary>
    /// Scratch base info shared by many methods; each one re-initializes it from a card id before
    /// reading, so no value carries over between calls.
    /// </summary>
    BPlayerCardBaseInfo m_PlayerCard_BaseInfo        = new BPlayerCardBaseInfo();

    /// <summary>
    /// Five stat radio buttons of the enchant try popup, one per stat type 1 to 5 checked by
    /// IsOverMaxStat.
    /// </summary>
    GameObject      m_PlayerCardEnchantTry_Stat1Text = null;
    GameObject      m_PlayerCardEnchantTry_Stat2Text = null;
    GameObject      m_PlayerCardEnchantTry_Stat3Text = null;
    GameObject      m_PlayerCardEnchantTry_Stat4Text = null;
    GameObject      m_PlayerCardEnchantTry_Stat5Text = null;
    GameObject      m_PlayerCardEnchantTry_CardPos   = null;

    /// <summary>
    /// Holds the same object as m_TeamItemDetail_Popup, since both are found by the name
    /// TeamItemDetailPopup.
    /// </summary>
    GameObject      m_TeamItemDetailPopup               = null;
    GameObject      m_TeamItemDetailPopup_ItemIcon      = null;
    GameObject      m_TeamItemDetailPopup_Desc          = null;
    GameObject      m_TeamItemDetailPopup_ItemName      = null;
    GameObject      m_TeamItemDetailPopup_ItemRemainTime= null;
    GameObject      m_TeamItemDetailPopup_ItemStat      = null;

    GameObject      m_Effect_CardEnchant_Popup          = null;
    GameObject      m_Effect_CardEnchant_Pos            = null;
    GameObject      m_Effect_CardMix_Popup              = null;
    GameObject      m_Effect_CardMix_Pos                = null;
    /// <summary>
    /// Card buy effect and its back layer, placed in front of the UI camera by AttachUI.
    /// </summary>
    GameObject      m_ItemCardEff                       = null;
    GameObject      m_ItemCardEffBack                   = null;

    // Inventory - two slot
    GameObject      m_TwoSlotInven_Group            = null;
    /// <summary>
    /// Two-card rows in the same order as m_UITwoSlotInvenList, so row j in this list is row j on
    /// screen.
    /// </summary>
    List<Inven2Slot> m_TwoSlotInvenList             = null;
    GameObject      m_UITwoSlotInvenList            = null;
    GameObject      m_UITwoSlotInvenListSlider      = null;
    GameObject      m_TwoSlotInvenSlotCount         = null;
    GameObject      m_FourSlotInven_Group           = null;
    /// <summary>
    /// Four-card rows in the same order as m_UIFourSlotInvenList.
    /// </summary>
    List<Inven4Slot> m_FourSlotInvenList            = null;
    GameObject      m_UIFourSlotInvenList           = null;
    GameObject      m_UIFourSlotInvenListSlider     = null;
    GameObject      m_FourSlotInvenSlotCount        = null;

    // CardMix - RandomMix
    GameObject[] 	m_CardRandomMix_TargetCardPos       = null;
    // RandomMix
    GameObject      m_CardRandomMix_StarCostText        = null;
    /// <summary>
    /// Random mix controls: inventory toggle, mix type radios and minimum grade label.
    /// </summary>
    GameObject      m_CardRandomMix_InvenChangeToggleBtn    = null;
    GameObject      m_CardRandomMix_MixTypeBtn_Random    = null;
    GameObject      m_CardRandomMix_MixTypeBtn_Upgrade   = null;
    GameObject      m_CardRandomMix_StarMinGradeText     = null;
    // UpgradeMix
    GameObject      m_CardUpgradeMix_MoneyCostText       = null;
    /// <summary>
    /// Upgrade mix cost labels and anchors for card displays 0 and 1.
    /// </summary>
    GameObject      m_CardUpgradeMix_StarCostText        = null;
    GameObject      m_CardUpgradeMix_InvenChangeToggleBtn = null;
    GameObject      m_CardUpgradeMix_TargetSlotPos1      = null;
    GameObject      m_CardUpgradeMix_TargetSlotPos2      = null;
    GameObject      m_CardUpgradeMix_MixTypeBtn_Random   = null;
    GameObject      m_CardUpgradeMix_MixTypeBtn_Upgrade  = null;
    GameObject      m_Effect_CardMUpgradeMix_Popup       = null;
    GameObject      m_Effect_CardMUpgradeMix_Pos         = null;
    /// <summary>
    /// Success and fail effects of the upgrade mix, hidden by Initialize and toggled by their own
    /// setters.
    /// </summary>
    GameObject      m_Effect_CardMUpgradeMix_Success     = null;
    GameObject      m_Effect_CardMUpgradeMix_Fail        = null;

    // LineUpAndTeamDeckGroup
    GameObject      m_LineupGroup = null;                           // 라인업
    GameObject      TeamDeckGroup = null;                           // 팀 덱
    GameObject      TeamDeckList = null;                            // 팀 리스트
    GameObject      TeamDeckListSlider = null;                      // 스크롤바
    GameObject      TeamDeckList_Able = null;                       // 적용 가능한 팀 리스트
    GameObject      TeamDeckListSlider_Able = null;                 // 적용 가능한 팀 스크롤바
    GameObject      TeamDeckList_CurrentName = null;                // 현재 선택중 팀 리스트 이름
    GameObject      TeamDeckListToggle_text1 = null;                // 팀 리스트 보기(현재 사용 가능한 팀)
    GameObject      TeamDeckListToggle_text2 = null;                // 팀 리스트 보기(전체 팀)
    


    /// <summary>
    /// Condition text and twelve effect rows of the team deck info panel, one row per possible deck
    /// effect.
    /// </summary>
    GameObject      m_TeamDeckInfo_Condition_text = null;
    GameObject[]    m_TeamDeckInfo_Effect_text = null;
    /// <summary>
    /// Apply and remove buttons whose enabled states are set from the deck manager and by the
    /// Set...Disable methods.
    /// </summary>
    GameObject      m_TeamDeckApplyBtn = null;
    GameObject      m_TeamDeckRemoveBtn = null;
    GameObject      m_TeamDeckList_CurrentBack = null;

    /// <summary>
    /// Lineup tabs for batter, pitcher and team deck; state 0 marks the chosen tab.
    /// </summary>
    GameObject      m_Lineup_TypeBtn_Batter = null;
    GameObject      m_Lineup_TypeBtn_Pitcher = null;
    GameObject      m_Lineup_TypeBtn_TeamDeck = null;

    /// <summary>
    /// Active highlight of each row of the full deck list, in list order.
    /// </summary>
    List<GameObject> m_ListTeamDeckActive = new List<GameObject>();
    /// <summary>
    /// Active highlight of each row of the available-deck list, kept parallel to
    /// m_ListRealIndex_Able.
    /// </summary>
    List<GameObject> m_ListTeamDeckActive_Able = new List<GameObject>();
    /// <summary>
    /// The idx given for each available-deck row, so a click on row i maps back to the deck that
    /// row shows.
    /// </summary>
    List<int>        m_ListRealIndex_Able = new List<int>();
    /// <summary>
    /// Index of the deck last clicked in either list, -1 before any click;
    /// CheckTeamDeckApplyButtonAble compares it with the manager's available and applied decks.
    /// </summary>
    int              m_LastClickTeamDeckIdx = -1;

    public override int GetClassType()
    {
        return 14;
    }

    public override bool Initialize( MonoBehaviourExtend manager, ClassObject obj )
    {
        // Both tables are fetched before AttachUI, because AttachUI writes label texts from
        // m_CommonStringTBL during its lookups.
        m_CommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        m_ItemTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;

        UIAdjustTool uiAdjustTool = new UIAdjustTool();
        uiAdjustTool.LoadUIInfo();

        // Caches every fixed scene object; it has to run before the popups below are hidden.
        AttachUI();

        // Row lists start empty here; the scroll lists are filled later through
        // AddPlayerCardInTwoSlot and AddPlayerCardInFourSlot.
        m_TwoSlotInvenList = new List<Inven2Slot>();
        m_FourSlotInvenList = new List<Inven4Slot>();

        // Popups and effects are hidden only after AttachUI found them, because GameObject.Find
        // returns active objects only; the cached references stay usable while hidden.
        m_PlayerCardDetail_Popup.SetActive(false);
        m_PlayerCardEnchantTry_Popup.SetActive(false);
        m_TeamItemDetail_Popup.SetActive(false);
        m_UseItemPopup.SetActive(false);
        m_Effect_CardEnchant_Popup.SetActive(false);
        m_Effect_CardMix_Popup.SetActive(false);
        m_Effect_CardMUpgradeMix_Popup.SetActive(false);
        m_Effect_CardMUpgradeMix_Success.SetActive(false);
        m_Effect_CardMUpgradeMix_Fail.SetActive(false);

        // Condition n maps to path playercard_condition_n, e.g. condition 2 loads
        // playercard_condition_2, so condition values must stay within 0 to 4.
        m_ConditioinPath = new string[5];
        m_ConditioinPath[0] = "UITexture/playercard_condition_0";
        m_ConditioinPath[1] = "UITexture/playercard_condition_1";
        m_ConditioinPath[2] = "UITexture/playercard_condition_2";
        m_ConditioinPath[3] = "UITexture/playercard_condition_3";
        m_ConditioinPath[4] = "UITexture/playercard_condition_4";

        // Five main displays, enough for the five random mix targets.
        m_SelectedPlayerCardDisplay = new PlayerCardDisplay[5];

        // 카드 디스플레이 생성
        for(int i = 0;i < 5;i++)
        {
            // Each display is created, initialized and hidden; the SettingPlayerCardDisplay
            // methods later set turn states per scene.
            m_SelectedPlayerCardDisplay[i] = new PlayerCardDisplay ();
            m_SelectedPlayerCardDisplay[i].Initialize();
            m_SelectedPlayerCardDisplay[i].SetActive(false);
        }

        // Popup display 1 is locked from turning on the face it starts with.
        m_SelectedPlayerCardPopupDisplay1 = new PlayerCardDisplay();
        m_SelectedPlayerCardPopupDisplay1.Initialize();
        m_SelectedPlayerCardPopupDisplay1.SetTurnLock(true);
        m_SelectedPlayerCardPopupDisplay1.SetActive(false);

        

        // Popup display 2 is set with SetTurn(false) before being locked, so the detail popup can
        // show two faces of one card at the same time.
        m_SelectedPlayerCardPopupDisplay2 = new PlayerCardDisplay();
        m_SelectedPlayerCardPopupDisplay2.Initialize();
        m_SelectedPlayerCardPopupDisplay2.SetTurn(false);
        m_SelectedPlayerCardPopupDisplay2.SetTurnLock(true);
        m_SelectedPlayerCardPopupDisplay2.SetActive(false);
        // Initialization reports success with true on every path that reaches this line.
        return true;
    }

	// Use this for initialization
	void Start () 
    {
	
	}

    void AttachUI()
    {
        // Room for every scene type, but only the lineup root is present here; the other entries
        // stay null until CreateScene builds them.
        m_TeamManagementSceneList = new GameObject[(int)TEAMMANAGEMENT_SCENE_TYPE.eMAX];
        m_TeamManagementSceneList[(int)TEAMMANAGEMENT_SCENE_TYPE.eLINEUP_SCENE]   = GameObject.Find("LineupAndTeamDeckGroup");

        // The order of these four finds fixes the indexes that ChangeScene uses for the selected
        // button.
        m_TeamManagementTopBtns  = new GameObject[4];
        m_TeamManagementTopBtns[0]    = GameObject.Find("LineupRadioBtn");
        m_TeamManagementTopBtns[1]     = GameObject.Find("EntryRadioBtn");
        m_TeamManagementTopBtns[2] = GameObject.Find("CardMixRadioBtn");
        m_TeamManagementTopBtns[3]  = GameObject.Find("TeamItemRadioBtn");

        string name = null;

        // LineUpAndTeamDeckGroup
        m_LineupGroup = GameObject.Find("LineupGroup");
        // Team deck view objects; ClearTeamDeckList and ToggleList switch between the full list
        // and the available list.
        TeamDeckGroup = GameObject.Find("TeamDeckGroup");
        TeamDeckList = GameObject.Find("TeamDeckList");
        TeamDeckListSlider = GameObject.Find("TeamDeckListSlider");
        TeamDeckList_Able = GameObject.Find("TeamDeckList_Able");
        TeamDeckListSlider_Able = GameObject.Find("TeamDeckListSlider_Able");
        TeamDeckListToggle_text1 = GameObject.Find("TeamDeckListToggle_text1");
        TeamDeckListToggle_text2 = GameObject.Find("TeamDeckListToggle_text2");
        TeamDeckList_CurrentName = GameObject.Find("TeamDeckList_CurrentName");

        m_TeamDeckApplyBtn = GameObject.Find("TeamDeckApplyBtn");
        m_TeamDeckRemoveBtn = GameObject.Find("TeamDeckRemoveBtn");
        m_TeamDeckList_CurrentBack = GameObject.Find("TeamDeckList_CurrentBack");

        m_LineupBatter_Group = GameObject.Find("BatterLineupGroup");
        // Fifteen lineup batter slots, each with condition, enchant, grade, kind, logo, position,
        // name, cover, stamina, target and detail button objects.
        m_LineupBatter_Slot = new GameObject[15];
        m_LineupBatter_Condition = new GameObject[15];
		m_LineupBatter_Enchant = new GameObject[15];
        m_LineupBatter_Grade = new GameObject[15];
        m_LineupBatter_Kind = new GameObject[15];
        m_LineupBatter_Logo = new GameObject[15];
        m_LineupBatter_MainPosition = new GameObject[15];
        m_LineupBatter_Name = new GameObject[15];
        m_LineupBatter_DefPosition = new GameObject[15];
        m_LineupBatter_SelectCover = new GameObject[15];
        m_LineupBatter_Stamina = new GameObject[15];
        m_LineupBatter_Target = new GameObject[15];
		m_LineupBatter_DetailBtn = new GameObject[15];

        // Index i binds objects named with i + 1, e.g. index 0 binds BatterSlot1 and
        // BatterSlot1_Condition.
        for(int i = 0;i < 15;i++)
        {
            name = string.Format("BatterSlot{0}",(i + 1));
            m_LineupBatter_Slot[i] = GameObject.Find(name);

            name = string.Format("BatterSlot{0}_Condition",(i + 1));
            m_LineupBatter_Condition[i] = GameObject.Find(name);

            name = string.Format("BatterSlot{0}_Enchant_Text",(i + 1));
            m_LineupBatter_Enchant[i] = GameObject.Find(name);

            name = string.Format("BatterSlot{0}_Grade_Text",(i + 1));
            m_LineupBatter_Grade[i] = GameObject.Find(name);

            name = string.Format("BatterSlot{0}_Kind",(i + 1));
            m_LineupBatter_Kind[i] = GameObject.Find(name);

            name = string.Format("BatterSlot{0}_Logo",(i + 1));
            m_LineupBatter_Logo[i] = GameObject.Find(name);

            name = string.Format("BatterSlot{0}_MainPosition_Text",(i + 1));
            m_LineupBatter_MainPosition[i] = GameObject.Find(name);

            name = string.Format("BatterSlot{0}_Name",(i + 1));
            m_LineupBatter_Name[i] = GameObject.Find(name);

            name = string.Format("BatterSlot{0}_Position_Text",(i + 1));
            m_LineupBatter_DefPosition[i] = GameObject.Find(name);

            name = string.Format("BatterSlot{0}_Select",(i + 1));
            m_LineupBatter_SelectCover[i] = GameObject.Find(name);

            name = string.Format("BatterSlot{0}_Stamina",(i + 1));
            m_LineupBatter_Stamina[i] = GameObject.Find(name);

            name = string.Format("BatterSlot{0}_Target",(i + 1));
            m_LineupBatter_Target[i] = GameObject.Find(name);

			name = string.Format("BatterSlot{0}_DetailBtn",(i + 1));
			m_LineupBatter_DetailBtn[i] = GameObject.Find(name);
        }

        m_LineupPitcher_Group = GameObject.Find("PitcherLineupGroup");
		// Eleven lineup pitcher slots; the today-pitcher array is sized 5, matching the guard in
		// the loop below.
		m_LineupPitcher_Slot = new GameObject[11];
        m_LineupPitcher_Condition = new GameObject[11];
        m_LineupPitcher_Enchant = new GameObject[11];
        m_LineupPitcher_Grade = new GameObject[11];
        m_LineupPitcher_Kind = new GameObject[11];
        m_LineupPitcher_Logo = new GameObject[11];
        m_LineupPitcher_MainPosition = new GameObject[11];
        m_LineupPitcher_Name = new GameObject[11];
        m_LineupPitcher_SelectCover = new GameObject[11];
        m_LineupPitcher_Stamina = new GameObject[11];
        m_LineupPitcher_Target = new GameObject[11];
        m_LineupPitcher_TodayPitcher = new GameObject[5];
		m_LineupPitcher_DetailBtn = new GameObject[11];
        for(int i = 0;i < 11;i++)
        {
            // Index i binds PitcherSlot{i+1} objects, e.g. index 10 binds PitcherSlot11.
            name = string.Format("PitcherSlot{0}",(i + 1));
            m_LineupPitcher_Slot[i] = GameObject.Find(name);

            name = string.Format("PitcherSlot{0}_Condition",(i + 1));
            m_LineupPitcher_Condition[i] = GameObject.Find(name);

            name = string.Format("PitcherSlot{0}_Enchant_Text",(i + 1));
            m_LineupPitcher_Enchant[i] = GameObject.Find(name);

            name = string.Format("PitcherSlot{0}_Grade_Text",(i + 1));
            m_LineupPitcher_Grade[i] = GameObject.Find(name);

            name = string.Format("PitcherSlot{0}_Kind",(i + 1));
            m_LineupPitcher_Kind[i] = GameObject.Find(name);

            name = string.Format("PitcherSlot{0}_Logo",(i + 1));
            m_LineupPitcher_Logo[i] = GameObject.Find(name);

            name = string.Format("PitcherSlot{0}_MainPosition_Text",(i + 1));
            m_LineupPitcher_MainPosition[i] = GameObject.Find(name);

            name = string.Format("PitcherSlot{0}_Name",(i + 1));
            m_LineupPitcher_Name[i] = GameObject.Find(name);

            name = string.Format("PitcherSlot{0}_Select",(i + 1));
            m_LineupPitcher_SelectCover[i] = GameObject.Find(name);

            name = string.Format("PitcherSlot{0}_Stamina",(i + 1));
            m_LineupPitcher_Stamina[i] = GameObject.Find(name);

            name = string.Format("PitcherSlot{0}_Target",(i + 1));
            m_LineupPitcher_Target[i] = GameObject.Find(name);

			name = string.Format("PitcherSlot{0}_DetailBtn",(i + 1));
			m_LineupPitcher_DetailBtn[i] = GameObject.Find(name);
            // Only pitcher slots 1 to 5 have a today-pitcher marker, so indexes 0 to 4 fill the
            // five-entry array.
            if(i < 5)
            {
                name = string.Format("PitcherSlot{0}_TodayPitcher",(i + 1));
                m_LineupPitcher_TodayPitcher[i] = GameObject.Find(name);
            }
        }

        // Lineup action buttons, enabled and disabled together by RefreshLineupBtns.
        m_LineupChangeBtn = GameObject.Find("ChangeLineUpBtn");
		m_LineupConditionUpBtn = GameObject.Find("ConditionUpBtn");
        m_LineupConditionItemCountText = GameObject.Find("conditionitemcount");
        m_LineupStaminaUpBtn = GameObject.Find("StaminaUpBtn");
        m_LineupStaminaItemCountText = GameObject.Find("staminaitemcount");
        m_Lineup_TypeBtn_Batter = GameObject.Find("LineUp_BatterBtn");
        m_Lineup_TypeBtn_Pitcher = GameObject.Find("LineUp_PitcherBtn");
        m_Lineup_TypeBtn_TeamDeck = GameObject.Find("LineUp_TeamDeckBtn");

        // Inventory group roots, lists, sliders and count labels for the two-card and four-card
        // layouts.
        m_TwoSlotInven_Group = GameObject.Find("TwoSlotInvenGroup");
        m_UITwoSlotInvenList = GameObject.Find("TwoSlotInvenList");
        m_UITwoSlotInvenListSlider = GameObject.Find("TwoSlotInvenListSlider");
        m_TwoSlotInvenSlotCount = GameObject.Find("TwoSlotInven_SlotCount");

        m_FourSlotInven_Group = GameObject.Find("FourSlotInvenGroup");
        m_UIFourSlotInvenList = GameObject.Find("FourSlotInvenList");
        m_UIFourSlotInvenListSlider = GameObject.Find("FourSlotInvenListSlider");
        m_FourSlotInvenSlotCount = GameObject.Find("FourSlotInven_SlotCount");

        // Popups and their parts, found while active; Initialize hides the popup roots afterward.
        m_PlayerCardDetail_Popup = GameObject.Find("CardDetailInfo_Popup");
        m_PlayerCardEnchantTry_Popup = GameObject.Find("EnchantTryPopup");
        m_TeamItemDetail_Popup   = GameObject.Find("TeamItemDetailPopup");
        m_UseItemPopup           = GameObject.Find("UseItemPopup");
        m_UseItemPopup_TilteText = GameObject.Find("UseItemPopup_Title");
        m_UseItemPopup_OkBtn = GameObject.Find("UseItemPopup_OK");
        m_UseItemPopup_DescText = GameObject.Find("UseItemPopup_Desc");
        m_UseItemPopup_DescText2 = GameObject.Find("UseItemPopup_Desc2");
        m_UseItemPopup_CountText = GameObject.Find("UseItemPopup_ItemCount");
        m_UseItemPopup_CardInfo = GameObject.Find("UseItemPopup_CardInfo");
        m_UseItemPopup_NameText = GameObject.Find("UseItemPopup_ItemName");
        m_UseItemPopup_PlayerCondition = GameObject.Find("UseItem_Info_Condition");
        m_UseItemPopup_PlayerName    = GameObject.Find("UseItem_Info_Name");
        m_UseItemPopup_PlayerGrade   = GameObject.Find("UseItem_Info_Grade_Text");
        m_UseItemPopup_PlayerStamina = GameObject.Find("UseItem_Info_Stamina");

        // Base info and record info each get six up and down labels, named with suffixes 1 to 6
        // and stored at 0 to 5.
        m_DetailGroup_Baseinfo_Downtext = new GameObject[6];
        m_DetailGroup_Baseinfo_Uptext   = new GameObject[6];
        m_DetailGroup_Recordinfo_Downtext = new GameObject[6];
        m_DetailGroup_Recordinfo_Uptext   = new GameObject[6];
        for(int i = 0; i < 6; ++i)
        {
            name = "BaseInfoGroup_DownText_" + (i+1).ToString();
            m_DetailGroup_Baseinfo_Downtext[i] = GameObject.Find(name);
            name = "BaseInfoGroup_UpText_" + (i+1).ToString();
            m_DetailGroup_Baseinfo_Uptext[i] = GameObject.Find(name);
            name = "RecordInfoGroup_DownText_" + (i+1).ToString();
            m_DetailGroup_Recordinfo_Downtext[i] = GameObject.Find(name);
            name = "RecordInfoGroup_UpText_" + (i+1).ToString();
            m_DetailGroup_Recordinfo_Uptext[i] = GameObject.Find(name);
        }
        // Eight position and grip elements with values, named with suffixes 1 to 8 and stored at 0
        // to 7.
        m_DetailGroup_Position_Group_Element = new GameObject[8];
        m_DetailGroup_Grip_Group_Element = new GameObject[8];
        m_DetailGroup_Grip_Group_Element_Value = new GameObject[8];
        for(int i = 0; i < 8;++i)
        {
            name = "Position" + (i+1).ToString();
            m_DetailGroup_Position_Group_Element[i] = GameObject.Find(name);
            name = "GripIcon" + (i+1).ToString();
            m_DetailGroup_Grip_Group_Element[i] = GameObject.Find(name);
            name = "GripValue" + (i+1).ToString();
            m_DetailGroup_Grip_Group_Element_Value[i] = GameObject.Find(name);
        }
        // Three pitcher position value objects, filled from sub positions 10 to 12 in
        // DisplaySelectedCardDetailInfo.
        m_DetailGroup_Grip_PitcherPosValue = new GameObject[3];
        for(int i = 0;i < 3;i++)
        {
            name = "Grip_PosValue" + (i+1).ToString();
            m_DetailGroup_Grip_PitcherPosValue[i] = GameObject.Find(name);
        }

        // Grade materials S to F at indexes 0 to 6, the order SetPositionMat depends on.
        m_DetailGroup_PositionLevelMaterial = new Material[7];
        m_DetailGroup_PositionLevelMaterial[0] = Resources.Load ("UITexture/Materials/change_hitter_grade_S_mat") as Material;
        m_DetailGroup_PositionLevelMaterial[1] = Resources.Load ("UITexture/Materials/change_hitter_grade_A_mat") as Material;
        m_DetailGroup_PositionLevelMaterial[2] = Resources.Load ("UITexture/Materials/change_hitter_grade_B_mat") as Material;
        m_DetailGroup_PositionLevelMaterial[3] = Resources.Load ("UITexture/Materials/change_hitter_grade_C_mat") as Material;
        m_DetailGroup_PositionLevelMaterial[4] = Resources.Load ("UITexture/Materials/change_hitter_grade_D_mat") as Material;
        m_DetailGroup_PositionLevelMaterial[5] = Resources.Load ("UITexture/Materials/change_hitter_grade_E_mat") as Material;
        m_DetailGroup_PositionLevelMaterial[6] = Resources.Load ("UITexture/Materials/change_hitter_grade_F_mat") as Material;
        m_DetailGroup_CardExpGauge = GameObject.Find("CardDetailInfo_CardExpGauge");
        m_DetailGroup_Def_Position_Group = GameObject.Find("CardDetailInfo_def_Position");
        m_DetailGroup_Pitch_Grip_Group = GameObject.Find("CardDetailInfo_pitch_Grip");
        m_DetailGroup_CardInfo_FrontPos = GameObject.Find("CardDetailInfo_CardInfo_Front_Pos");
        m_DetailGroup_CardInfo_BackPos = GameObject.Find("CardDetailInfo_CardInfo_Back_Pos");

        // Enchant try popup stat buttons and the anchor for popup display 2.
        m_PlayerCardEnchantTry_Stat1Text = GameObject.Find("EnchantTryPopup_Stat1");
        m_PlayerCardEnchantTry_Stat2Text = GameObject.Find("EnchantTryPopup_Stat2");
        m_PlayerCardEnchantTry_Stat3Text = GameObject.Find("EnchantTryPopup_Stat3");
        m_PlayerCardEnchantTry_Stat4Text = GameObject.Find("EnchantTryPopup_Stat4");
        m_PlayerCardEnchantTry_Stat5Text = GameObject.Find("EnchantTryPopup_Stat5");
        m_PlayerCardEnchantTry_CardPos   = GameObject.Find("EnchantTryPopup_CardBack");

        m_TeamItemDetailPopup = GameObject.Find("TeamItemDetailPopup");
        m_TeamItemDetailPopup_ItemIcon = GameObject.Find("TeamItemDetailPopup_ItemIcon");
        m_TeamItemDetailPopup_Desc = GameObject.Find("TeamItemDetailPopup_Desc");
        m_TeamItemDetailPopup_ItemName = GameObject.Find("TeamItemDetailPopup_ItemName");
        m_TeamItemDetailPopup_ItemRemainTime = GameObject.Find("TeamItemDetailPopup_ItemRemainTime");
        m_TeamItemDetailPopup_ItemStat = GameObject.Find("TeamItemDetailPopup_ItemStat");

        // Enchant
        m_Effect_CardEnchant_Popup = GameObject.Find("Eff_Card_Enchant");
        // Effect popups and the anchors where popup display 1 is placed for the enchant, mix and
        // upgrade mix results.
        m_Effect_CardEnchant_Pos = GameObject.Find("Eff_Card_Enchant_newcard");
        // CardMix
        m_Effect_CardMix_Popup = GameObject.Find("Eff_Card_add");
        m_Effect_CardMix_Pos = GameObject.Find("Eff_Card_Add_newcard");
        // Card UpgradeMix
        m_Effect_CardMUpgradeMix_Popup = GameObject.Find("Eff_Card_add_two");
        m_Effect_CardMUpgradeMix_Pos = GameObject.Find("Eff_Card_Add_two_newcard");
        m_Effect_CardMUpgradeMix_Success = GameObject.Find("Eff_Card_add_two_Success");
        m_Effect_CardMUpgradeMix_Fail = GameObject.Find("Eff_Card_add_two_Fail");
        // Card Buy effect
        m_ItemCardEff = GameObject.Find("Eff_Card_Buy_A");
        // Card buy effect layers, positioned against the UI camera at the end of this method.
        m_ItemCardEffBack = GameObject.Find("Eff_Card_Buy_B");
        // Team Deck
        m_TeamDeckInfo_Condition_text = GameObject.Find("TeamDeckInfo_Condition_text");
        // Twelve effect rows named with suffixes 1 to 12 and stored at indexes 0 to 11.
        m_TeamDeckInfo_Effect_text = new GameObject[12];
        
        for (int i = 1; i <= 12; i++ )
        {
            m_TeamDeckInfo_Effect_text[i - 1] = GameObject.Find("TeamDeckInfo_Effect_text_" + i.ToString());
        }

        // Static labels are looked up by name and filled from the common string table by id; each
        // named object must exist and be active, or the GetComponent call has nothing to act on.
        GameObject.Find("BaseInfoGroup_Title").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220653u);
        GameObject.Find("Grip_PosText1").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220654u);
        GameObject.Find("Grip_PosText2").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220655u);
        GameObject.Find("Grip_PosText3").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220656u);
        GameObject.Find("RecordInfoGroup_Title").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220657u);
        GameObject.Find("CardDetailInfo_Title").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220658u);
        GameObject.Find("Add_text").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220659u);
        GameObject.Find("Eff_Card_Add_OK").GetComponent<UIButton>().Text = m_CommonStringTBL.GetString(220660u);
        GameObject.Find("Add_two_text").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220661u);
        GameObject.Find("Eff_Card_Add_two_fail_OK").GetComponent<UIButton>().Text = m_CommonStringTBL.GetString(220660u);
        GameObject.Find("Eff_Card_Add_two_Success_OK").GetComponent<UIButton>().Text = m_CommonStringTBL.GetString(220660u);
        GameObject.Find("Buy_text").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220662u); 
        GameObject.Find("Eff_Card_Enchant_OK").GetComponent<UIButton>().Text = m_CommonStringTBL.GetString(220660u);
        GameObject.Find("Enchan_text").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220663u);
        GameObject.Find("EnchantTryPopup_Cancle").GetComponent<UIButton>().Text = m_CommonStringTBL.GetString(220341u);
        GameObject.Find("EnchantTryPopup_Desc").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220664u);
        GameObject.Find("EnchantTryPopup_OK").GetComponent<UIButton>().Text = m_CommonStringTBL.GetString(220660u);
        GameObject.Find("EnchantTryPopup_Title").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220665u);
        GameObject.Find("FourSlotInvenShopBtn").GetComponent<UIButton>().Text = m_CommonStringTBL.GetString(220667u);
        GameObject.Find("BatterLineUp_ShopBtn").GetComponent<UIButton>().Text = m_CommonStringTBL.GetString(220667u);
        GameObject.Find("BatterLineUp_Text").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220668u);
        GameObject.Find("BatterSub_Text").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220670u);
        GameObject.Find("ChangeLineUpBtn").GetComponent<UIButton>().Text = m_CommonStringTBL.GetString(220671u);
        GameObject.Find("ConditionUpBtn").GetComponent<UIButton>().Text = m_CommonStringTBL.GetString(220672u);
        GameObject.Find("LineUp_BatterBtn").GetComponent<UIRadioBtn>().Text = m_CommonStringTBL.GetString(220673u);
        GameObject.Find("LineUp_PitcherBtn").GetComponent<UIRadioBtn>().Text = m_CommonStringTBL.GetString(220674u);
        GameObject.Find("LineUp_TeamDeckBtn").GetComponent<UIRadioBtn>().Text = m_CommonStringTBL.GetString(220928u);
        GameObject.Find("PitcherLineUp_ShopBtn").GetComponent<UIButton>().Text = m_CommonStringTBL.GetString(220667u);
        GameObject.Find("PitcherLineUp_Text").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220675u);
        GameObject.Find("PitcherSub_Text").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220676u);
        GameObject.Find("StaminaUpBtn").GetComponent<UIButton>().Text = m_CommonStringTBL.GetString(220677u);
        GameObject.Find("TeamItemDetailPopup_CloseBtn").GetComponent<UIButton>().Text = m_CommonStringTBL.GetString(220562u);
        GameObject.Find("CardMixRadioBtn").GetComponent<UIRadioBtn>().Text = m_CommonStringTBL.GetString(220659u);
        GameObject.Find("EntryRadioBtn").GetComponent<UIRadioBtn>().Text = m_CommonStringTBL.GetString(220680u);
        GameObject.Find("LineupRadioBtn").GetComponent<UIRadioBtn>().Text = m_CommonStringTBL.GetString(220681u);
        GameObject.Find("TeamItemRadioBtn").GetComponent<UIRadioBtn>().Text = m_CommonStringTBL.GetString(220682u);
        GameObject.Find("UseItemPopup_Buy").GetComponent<UIButton>().Text = m_CommonStringTBL.GetString(220338u);
        GameObject.Find("UseItemPopup_Cancle").GetComponent<UIButton>().Text = m_CommonStringTBL.GetString(220341u);
        GameObject.Find("UseItemPopup_Desc").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220561u);
        GameObject.Find("UseItemPopup_Desc2").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220561u);
        GameObject.Find("UseItemPopup_ItemName").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220225u);
        GameObject.Find("UseItemPopup_OK").GetComponent<UIButton>().Text = m_CommonStringTBL.GetString(220340u);
        GameObject.Find("UseItemPopup_Title").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220472u);
        // Deck buttons reuse the references cached above instead of another lookup.
        m_TeamDeckRemoveBtn.GetComponent<UIButton>().Text = m_CommonStringTBL.GetString(220930u);     // 팀덱 해제
        m_TeamDeckApplyBtn.GetComponent<UIButton>().Text = m_CommonStringTBL.GetString(220931u);      // 팀덱 적용
        m_Lineup_TypeBtn_TeamDeck.GetComponent<UIRadioBtn>().Text = m_CommonStringTBL.GetString(220928u);
        GameObject.Find("TeamDeckListToggle_text1").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220928u); // 팀덱 보기
        GameObject.Find("TeamDeckListToggle_text2").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220934u);// 적용 가능한 팀덱 보기
        GameObject.Find("TeamDeckInfo_Condition").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220932u); // 조건
        GameObject.Find("TeamDeckInfo_Effect").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220933u);    // 효과

        // The same detail label goes on BatterSlot1 to BatterSlot15, with i running 1 to 15; the
        // pitcher loop below covers PitcherSlot1 to PitcherSlot11.
        for(int i = 1; i < 16; ++i)
        {
            string btnName = string.Format("{0}{1}{2}", "BatterSlot", i.ToString(), "_DetailBtn");
            GameObject.Find(btnName).GetComponent<UIButton>().Text = m_CommonStringTBL.GetString(220669u);
        }
        for(int i = 1; i < 12; ++i)
        {
            string btnName = string.Format("{0}{1}{2}", "PitcherSlot", i.ToString(), "_DetailBtn");
            GameObject.Find(btnName).GetComponent<UIButton>().Text = m_CommonStringTBL.GetString(220669u);
        }

        TeamDeckListToggle_text1.GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220928u); // 팀덱 보기



        // The effects are placed relative to the UI camera's z and near clip plane, e.g. camera z
        // -10 and near clip 0.3 give z -0.7 for the effect and -5.2 for its back layer. Without a
        // camera they keep their own positions.
        GameObject camera = GameObject.Find("UICamera");
        if(camera != null)
        {
            m_ItemCardEff.transform.localPosition = new Vector3(0.0f, 0.0f, camera.transform.localPosition.z + camera.camera.nearClipPlane + 9.0f);
            m_ItemCardEffBack.transform.localPosition = new Vector3(0.0f, 0.0f, camera.transform.localPosition.z + camera.camera.nearClipPlane + 4.5f);
        }

        // Hidden only after positioning; SetCardEffActive shows both layers later.
        m_ItemCardEff.SetActive(false);
        m_ItemCardEffBack.SetActive(false);

    }

	void CreateScene_Entry()
	{
		// Stored by scene type so CreateScene sees it as built and will not instantiate it again.
		m_TeamManagementSceneList[(int)TEAMMANAGEMENT_SCENE_TYPE.eENTRY_SCENE] = 
			GameObject.Instantiate(Resources.Load("UI/TeamManagement/EntryGroup")) as GameObject;
		UIAdjustTool uiAdjustTool = new UIAdjustTool();
		// Layout info is applied to the new instance before its children are looked up.
		uiAdjustTool.LoadUIInfoInObject("TeamManagement_Entry_UIInfo",
		                                m_TeamManagementSceneList[(int)TEAMMANAGEMENT_SCENE_TYPE.eENTRY_SCENE]);

		m_EntryBatterGroup = GameObject.Find("Entry_BatterGroup");
		m_EntryPitcherGroup = GameObject.Find("Entry_PitcherGroup");

		// Fifteen batter and eleven pitcher entry slots are bound by position enum names below.
		m_EntryBatterMembers = new GameObject[15];
		m_EntryBatterMembers_SlotBG = new GameObject[15];
		m_EntryBatterMembers_Logo = new GameObject[15];
		m_EntryBatterMembers_Name = new GameObject[15];
		m_EntryBatterMembers_PosName = new GameObject[15];
		m_EntryBatterMembers_Grade = new GameObject[15];
		m_EntryBatterMembers_SelectCover = new GameObject[15];
		m_EntryBatterMembers_SelectTarget = new GameObject[15];

		GameObject groupObject = null;
		string fileName = null;
		string callName = null;
		// Object names use each BATTER_POSITION_SLOT name with its first five characters dropped,
		// so slot i's objects share that name part, e.g. EntryMember{part}_BG.
		for(int i = 0;i < 15;i++)
		{
			callName = ((BATTER_POSITION_SLOT)i).ToString().Substring(5); // "ePOS_" 제외시키는거임.

			fileName = string.Format("EntryMember{0}", callName);
			m_EntryBatterMembers[i] = GameObject.Find(fileName);

			fileName = string.Format("EntryMember{0}_BG", callName);
			m_EntryBatterMembers_SlotBG[i] = GameObject.Find(fileName);

			fileName = string.Format("EntryMember{0}_Logo", callName);
			m_EntryBatterMembers_Logo[i] = GameObject.Find(fileName);

			fileName = string.Format("EntryMember{0}_PlayerName", callName);
			m_EntryBatterMembers_Name[i] = GameObject.Find(fileName);

			fileName = string.Format("EntryMember{0}_PosName", callName);
			m_EntryBatterMembers_PosName[i] = GameObject.Find(fileName);

			fileName = string.Format("EntryMember{0}_Grade", callName);
			m_EntryBatterMembers_Grade[i] = GameObject.Find(fileName);

			fileName = string.Format("EntryMember{0}_Select", callName);
			m_EntryBatterMembers_SelectCover[i] = GameObject.Find(fileName);

			fileName = string.Format("EntryMember{0}_TargetPosition", callName);
			m_EntryBatterMembers_SelectTarget[i] = GameObject.Find(fileName);

			// Each click zone's button invokes methods on the game manager, which receives the
			// entry slot clicks.
			fileName = string.Format("EntryMember{0}_ClickZone", callName);
			groupObject = GameObject.Find(fileName);
			groupObject.GetComponent<UIButton>().scriptWithMethodToInvoke = GlobalData.GetGameManager();
		}

		m_SelectedEntryCardInfoPos = GameObject.Find("Entry_SelectedEntryCardInfo_Pos");
		m_SelectedInvenCardInfoPos = GameObject.Find("Entry_SelectedInvenCardInfo_Pos");

		m_EntryPitcherMembers = new GameObject[11];
		m_EntryPitcherMembers_SlotBG = new GameObject[11];
		m_EntryPitcherMembers_Logo = new GameObject[11];
		m_EntryPitcherMembers_Name = new GameObject[11];
		m_EntryPitcherMembers_Grade = new GameObject[11];
		m_EntryPitcherMembers_SelectCover = new GameObject[11];
		m_EntryPitcherMembers_TodayPlayer = new GameObject[5];

		// Same binding for pitchers using PITCHER_POSITION_SLOT names.
		for(int i = 0;i < 11;i++)
		{
			callName = ((PITCHER_POSITION_SLOT)i).ToString().Substring(5);

			fileName = string.Format("EntryMember{0}",callName);
			m_EntryPitcherMembers[i] = GameObject.Find(fileName);

			fileName = string.Format("EntryMember{0}_BG", callName);
			m_EntryPitcherMembers_SlotBG[i] = GameObject.Find(fileName);

			fileName = string.Format("EntryMember{0}_Logo", callName);
			m_EntryPitcherMembers_Logo[i] = GameObject.Find(fileName);

			fileName = string.Format("EntryMember{0}_PlayerName", callName);
			m_EntryPitcherMembers_Name[i] = GameObject.Find(fileName);

			fileName = string.Format("EntryMember{0}_Grade", callName);
			m_EntryPitcherMembers_Grade[i] = GameObject.Find(fileName);

			fileName = string.Format("EntryMember{0}_Select", callName);
			m_EntryPitcherMembers_SelectCover[i] = GameObject.Find(fileName);

			fileName = string.Format("EntryMember{0}_ClickZone", callName);
			groupObject = GameObject.Find(fileName);
			groupObject.GetComponent<UIButton>().scriptWithMethodToInvoke = GlobalData.GetGameManager();

			// Only pitcher slots 0 to 4 bind a today-pitcher marker.
			if(i < 5)
			{
				fileName = string.Format("EntryMember{0}_TodayPitcher",callName);
				m_EntryPitcherMembers_TodayPlayer[i] = GameObject.Find(fileName);
			}
		}

		// Buttons of the entry scene route their clicks to the game manager as well.
		m_BatterPositionChangeBtn = GameObject.Find("Entry_PositionChangeButton");
		m_BatterPositionChangeBtn.GetComponent<UIButton>().scriptWithMethodToInvoke = GlobalData.GetGameManager();

		m_EntryInvenChangeToggleBtn = GameObject.Find("Entry_InvenChangeToggleBtn");
		m_EntryInvenChangeToggleBtn.GetComponent<UIStateToggleBtn>().scriptWithMethodToInvoke = GlobalData.GetGameManager();

		m_PlayerChangeBtn = GameObject.Find("Entry_CardChangeButton");
		m_PlayerChangeBtn.GetComponent<UIButton>().scriptWithMethodToInvoke = GlobalData.GetGameManager();
        // The card change button starts disabled; SetEnable_CardChangeBtn enables it.
        m_PlayerChangeBtn.GetComponent<UIButton>().controlIsEnabled = false;

		groupObject = GameObject.Find("Entry_Inven_DeleteBtn");
		groupObject.GetComponent<UIButton>().scriptWithMethodToInvoke = GlobalData.GetGameManager();
		groupObject = GameObject.Find("Entry_Starting_DetailBtn");
		groupObject.GetComponent<UIButton>().scriptWithMethodToInvoke = GlobalData.GetGameManager();
		groupObject = GameObject.Find("Entry_Starting_EnchantBtn");
		groupObject.GetComponent<UIButton>().scriptWithMethodToInvoke = GlobalData.GetGameManager();
		groupObject = GameObject.Find("Entry_Inven_DetailBtn");
		groupObject.GetComponent<UIButton>().scriptWithMethodToInvoke = GlobalData.GetGameManager();
		groupObject = GameObject.Find("Entry_Inven_EnchantBtn");
		groupObject.GetComponent<UIButton>().scriptWithMethodToInvoke = GlobalData.GetGameManager();
		groupObject = GameObject.Find("Entry_SelectedEntryCard_ClickEventArea");
		groupObject.GetComponent<UIButton>().scriptWithMethodToInvoke = GlobalData.GetGameManager();
		groupObject = GameObject.Find("Entry_SelectedInvenCard_ClickEventArea");
		groupObject.GetComponent<UIButton>().scriptWithMethodToInvoke = GlobalData.GetGameManager();

		// Set last, after every lookup has run; IsEntrySceneCreated reports this flag.
		m_EntrySceneCreated = true;
	}

	void CreateScene_Enchant()
	{
		// Enchant sub-scene, instantiated and laid out like the entry scene.
		m_TeamManagementSceneList[(int)TEAMMANAGEMENT_SCENE_TYPE.eENCHANT_SCENE] = 
            GameObject.Instantiate(Resources.Load("UI/TeamManagement/PlayerCardEnchantGroup")) as GameObject;
		UIAdjustTool uiAdjustTool = new UIAdjustTool();
		uiAdjustTool.LoadUIInfoInObject("TeamManagement_Enchant_UIInfo",
		                                m_TeamManagementSceneList[(int)TEAMMANAGEMENT_SCENE_TYPE.eENCHANT_SCENE]);
		
		GameObject groupObject = null;
		
		m_EnchantBtnText = GameObject.Find("PlayerCardEnchant_Cost_Text");

		m_ExpGauge = GameObject.Find("PlayerCardEnchant_ExpGauge");
		m_AddExpGauge = GameObject.Find("PlayerCardEnchant_AddExpGauge");
        // The added exp gauge starts hidden; SetAddExpGauge shows it only for a value above 0.
        m_AddExpGauge.SetActive(false);

		// Left and right anchors for selected card displays 0 and 1, read by
		// AdjustSelectedCard_Enchant.
		m_EnchantTargetCardPosLeft = GameObject.Find("PlayerCardEnchant_TargetPos_Left");
		m_EnchantTargetCardPosRight = GameObject.Find("PlayerCardEnchant_TargetPos_Right");

		// Toggle state 0 is read as the batter inventory by IsEnchantScene_BatterInven.
		m_EnchantInvenChangeToggleBtn = GameObject.Find("PlayerCardEnchant_InvenChangeToggleBtn");
		m_EnchantInvenChangeToggleBtn.GetComponent<UIStateToggleBtn>().scriptWithMethodToInvoke = GlobalData.GetGameManager();

		groupObject = GameObject.Find("PlayerCardEnchant_AddExpBtn");
		groupObject.GetComponent<UIButton>().scriptWithMethodToInvoke = GlobalData.GetGameManager();
		groupObject = GameObject.Find("PlayerCardEnchant_EnchantBtn");
		groupObject.GetComponent<UIButton>().scriptWithMethodToInvoke = GlobalData.GetGameManager();
		groupObject = GameObject.Find("PlayerCardEnchant_ReturnBtn");
		groupObject.GetComponent<UIButton>().scriptWithMethodToInvoke = GlobalData.GetGameManager();
	}

	void CreateScene_Mix()
	{
		// One call builds both mix sub-scenes, random then upgrade, so either scene type fills
		// both entries and CreateScene returns early for the other one.
		m_TeamManagementSceneList[(int)TEAMMANAGEMENT_SCENE_TYPE.eRANDOMMIX_SCENE] = 
            GameObject.Instantiate(Resources.Load("UI/TeamManagement/CardRandomMix_Group")) as GameObject;
		UIAdjustTool uiAdjustTool = new UIAdjustTool();
		uiAdjustTool.LoadUIInfoInObject("TeamManagement_RandomMix_UIInfo",
		                                m_TeamManagementSceneList[(int)TEAMMANAGEMENT_SCENE_TYPE.eRANDOMMIX_SCENE]);
		
		GameObject groupObject = null;

		// Five random mix anchors, one per main card display.
		m_CardRandomMix_TargetCardPos = new GameObject[5];
        m_CardRandomMix_TargetCardPos[0] = GameObject.Find("CardRandomMix_TargetPos_1");
        m_CardRandomMix_TargetCardPos[1] = GameObject.Find("CardRandomMix_TargetPos_2");
        m_CardRandomMix_TargetCardPos[2] = GameObject.Find("CardRandomMix_TargetPos_3");
        m_CardRandomMix_TargetCardPos[3] = GameObject.Find("CardRandomMix_TargetPos_4");
        m_CardRandomMix_TargetCardPos[4] = GameObject.Find("CardRandomMix_TargetPos_5");

        // Anchors are hidden once found; AdjustSelectedCard_RandomMix shows one only while reading
        // its position.
        for(int i = 0; i < 5; ++i)
        {
            m_CardRandomMix_TargetCardPos[i].SetActive(false);
        }

        // Star cost and minimum grade labels written by SetRandomMix_StarCost and
        // SetRandomMix_MinGrade.
        m_CardRandomMix_StarCostText = GameObject.Find("CardRandomMix_Star_Text");
        m_CardRandomMix_StarMinGradeText = GameObject.Find("CardRandomMix_Star_Text3");

        m_CardRandomMix_InvenChangeToggleBtn = GameObject.Find("CardRandomMix_InvenChangeToggleBtn");
		m_CardRandomMix_InvenChangeToggleBtn.GetComponent<UIStateToggleBtn>().scriptWithMethodToInvoke = GlobalData.GetGameManager();
        m_CardRandomMix_MixTypeBtn_Random = GameObject.Find("CardRandomMix_MixType_Random");
        m_CardRandomMix_MixTypeBtn_Random.GetComponent<UIRadioBtn>().scriptWithMethodToInvoke = GlobalData.GetGameManager();
        m_CardRandomMix_MixTypeBtn_Upgrade = GameObject.Find("CardRandomMix_MixType_Upgrade");
        m_CardRandomMix_MixTypeBtn_Upgrade.GetComponent<UIRadioBtn>().scriptWithMethodToInvoke = GlobalData.GetGameManager();
        groupObject = GameObject.Find("CardRandomMix_CashMixBtn");
		groupObject.GetComponent<UIButton>().scriptWithMethodToInvoke = GlobalData.GetGameManager();
        groupObject = GameObject.Find("CardRandomMix_MixBtn");
		groupObject.GetComponent<UIButton>().scriptWithMethodToInvoke = GlobalData.GetGameManager();
    
        ////////////////////////////////////////////
        m_TeamManagementSceneList[(int)TEAMMANAGEMENT_SCENE_TYPE.eUPGRADEMIX_SCENE] =
                    GameObject.Instantiate(Resources.Load("UI/TeamManagement/CardUpgradeMix_Group")) as GameObject;

        // The layout tool created for the random mix is reused for the upgrade mix instance.
        uiAdjustTool.LoadUIInfoInObject("Teammanagement_UpgradeMix_UIInfo",
            m_TeamManagementSceneList[(int)TEAMMANAGEMENT_SCENE_TYPE.eUPGRADEMIX_SCENE]);
        
        m_CardUpgradeMix_MoneyCostText = GameObject.Find("CardUpgradeMix_Money_Text");
        // Cost texts start blank; SetUpgradeMix_MoneyCost and SetUpgradeMix_StarCost write blank
        // for a zero cost too.
        m_CardUpgradeMix_MoneyCostText.GetComponent<SpriteText>().Text = "";

        m_CardUpgradeMix_StarCostText = GameObject.Find("CardUpgradeMix_Star_Text");
        m_CardUpgradeMix_StarCostText.GetComponent<SpriteText>().Text = "";

        m_CardUpgradeMix_InvenChangeToggleBtn = GameObject.Find("CardUpgradeMix_InvenChangeToggleBtn");
        m_CardUpgradeMix_InvenChangeToggleBtn.GetComponent<UIStateToggleBtn>().scriptWithMethodToInvoke = GlobalData.GetGameManager();

        // Anchors for upgrade mix displays 0 and 1; AdjustSelectedCard_UpgradeMix places cards
        // just below their z.
        m_CardUpgradeMix_TargetSlotPos1 = GameObject.Find("CardUpgradeMix_TargetSlotPos1");
        m_CardUpgradeMix_TargetSlotPos2 = GameObject.Find("CardUpgradeMix_TargetSlotPos2");
        m_CardUpgradeMix_MixTypeBtn_Random = GameObject.Find("CardUpgradeMix_MixType_Random");
        m_CardUpgradeMix_MixTypeBtn_Random.GetComponent<UIRadioBtn>().scriptWithMethodToInvoke = GlobalData.GetGameManager();
        m_CardUpgradeMix_MixTypeBtn_Upgrade = GameObject.Find("CardUpgradeMix_MixType_Upgrade");
        m_CardUpgradeMix_MixTypeBtn_Upgrade.GetComponent<UIRadioBtn>().scriptWithMethodToInvoke = GlobalData.GetGameManager();

        groupObject = GameObject.Find("CardUpgradeMix_TargetCard_ClickEventArea");
        groupObject.GetComponent<UIButton>().scriptWithMethodToInvoke = GlobalData.GetGameManager();
        groupObject = GameObject.Find("CardUpgradeMix_MaterialCard_ClickEventArea");
        groupObject.GetComponent<UIButton>().scriptWithMethodToInvoke = GlobalData.GetGameManager();
        groupObject = GameObject.Find("CardUpgradeMix_MixBtn");
        groupObject.GetComponent<UIButton>().scriptWithMethodToInvoke = GlobalData.GetGameManager();
        groupObject = GameObject.Find("CardUpgradeMix_CashMixBtn");
		groupObject.GetComponent<UIButton>().scriptWithMethodToInvoke = GlobalData.GetGameManager();
	}

    void CreateScene_Inventory()
    {
        m_TeamManagementSceneList[(int)TEAMMANAGEMENT_SCENE_TYPE.eTEAMITEM_SCENE] = 
            GameObject.Instantiate(Resources.Load("UI/TeamManagement/TeamItemGroup")) as GameObject;
        UIAdjustTool uiAdjustTool = new UIAdjustTool();
        uiAdjustTool.LoadUIInfoInObject("TeamManagement_Inventory_UIInfo",
                                        m_TeamManagementSceneList[(int)TEAMMANAGEMENT_SCENE_TYPE.eTEAMITEM_SCENE]);
        
        // The team item list's clicks go to the game manager; GetSelectedItemInven later reads its
        // last clicked control.
        m_UITeamItemInvenList = GameObject.Find("TeamItem_InvenList");
        m_UITeamItemInvenList.GetComponent<UIScrollList>().scriptWithMethodToInvoke = GlobalData.GetGameManager();
        // A new row list each time the scene is created; ClearTeamItemInven empties it.
        m_TeamItemInvenList = new List<ItemInvenSlotInfo>();

        // Four item slots for ItemEquipSlot 2 to 5 and two uniform slots for ItemEquipSlot 1 and
        // 2.
        m_EquipItems = new GameObject[4];
        m_EquipItemsUniform = new GameObject[2];

        // Uniform slot 0 is home and slot 1 away by object name; both start hidden until
        // EquipUniform shows one.
        m_EquipItemsUniform[0] = GameObject.Find("TeamItem_EquipUniformHome");
        m_EquipItemsUniform[0].GetComponent<UIButton>().scriptWithMethodToInvoke = GlobalData.GetGameManager();
        m_EquipItemsUniform[0].SetActive(false);

        m_EquipItemsUniform[1] = GameObject.Find("TeamItem_EquipUniformAway");
        m_EquipItemsUniform[1].GetComponent<UIButton>().scriptWithMethodToInvoke = GlobalData.GetGameManager();
        m_EquipItemsUniform[1].SetActive(false);

        m_EquipItems[0] = GameObject.Find("TeamItem_EquipItem1");
        m_EquipItems[0].GetComponent<UIButton>().scriptWithMethodToInvoke = GlobalData.GetGameManager();
        m_EquipItems[1] = GameObject.Find("TeamItem_EquipItem2");
        m_EquipItems[1].GetComponent<UIButton>().scriptWithMethodToInvoke = GlobalData.GetGameManager();
        m_EquipItems[2] = GameObject.Find("TeamItem_EquipItem3");
        m_EquipItems[2].GetComponent<UIButton>().scriptWithMethodToInvoke = GlobalData.GetGameManager();
        m_EquipItems[3] = GameObject.Find("TeamItem_EquipItem4");
        m_EquipItems[3].GetComponent<UIButton>().scriptWithMethodToInvoke = GlobalData.GetGameManager();
        // Item slots start hidden; EquipItem shows them one at a time.
        for(int i = 0; i < 4; ++i)
        {
            m_EquipItems[i].SetActive(false);
        }

        m_EquipedItemText = GameObject.Find("TeamItem_EquipedItemText");
        // Toggle state 0 is read as home by IsHomeUniform.
        m_UniformHomeAwayToggle = GameObject.Find("TeamItem_HomeAwayToggle");
        m_UniformHomeAwayToggle.GetComponent<UIStateToggleBtn>().scriptWithMethodToInvoke = GlobalData.GetGameManager();

        // Two uniform displays used by ChangeTeamUniform.
        m_CurrentUniformDisplay = GameObject.Find("TeamItem_UniformDisplay");
        m_CurrentUniformDisplay2 = GameObject.Find("TeamItem_UniformDisplay2");

        // Item and uniform tabs of the team item screen; ChangeScene selects the item tab.
        m_TeamItem_TypeBtn_Item = GameObject.Find("TeamItem_ItemBtn");
        m_TeamItem_TypeBtn_Item.GetComponent<UIRadioBtn>().scriptWithMethodToInvoke = GlobalData.GetGameManager();
        m_TeamItem_TypeBtn_Uniform = GameObject.Find("TeamItem_UniformBtn");
        m_TeamItem_TypeBtn_Uniform.GetComponent<UIRadioBtn>().scriptWithMethodToInvoke = GlobalData.GetGameManager();
    }

    /// <summary>
    /// Empty override; sub-scenes and rows built here are not released by this method.
    /// </summary>
    public override void Destroy()
    {
    }

	/// <summary>
	/// Returns null for every eUI value.
	/// </summary>
	public override AutoSpriteControlBase GetControl(eGAME_UI eUI)
	{
		return null;
	}

	/// <summary>
	/// Every function value falls to the default branch, so the call changes nothing and returns
	/// true.
	/// </summary>
	public override bool ProcessFunction(eGAME_UI_FUNCTION eUIFunction, GameObject go1, GameObject go2)
	{
        switch (eUIFunction)
        {
            default:
                break;
        }

		return true;
	}

	/// <summary>
	/// Every event falls to the default branch and the call returns true.
	/// </summary>
	public override bool ProcessEvent(eGAME_UI_EVENT  eUIEvent, AutoSpriteControlBase control, ref POINTER_INFO ptr)
	{
		switch (eUIEvent)
		{
		default:
			break;
		}
		return true;
	}

	/// <summary>
	/// Empty per-frame hook; all changes arrive through the public methods.
	/// </summary>
	public override void Update()
	{

	}

	void CreateScene(TEAMMANAGEMENT_SCENE_TYPE type)
	{
        // A non-null entry means the scene exists, so a scene is built at most once; the lineup
        // type has no case here and relies on AttachUI having found it.
        if(m_TeamManagementSceneList[(int)type] != null)
            return;

        switch(type)
        {
            case TEAMMANAGEMENT_SCENE_TYPE.eENTRY_SCENE:
            {
                CreateScene_Entry();
            }
            break;
            case TEAMMANAGEMENT_SCENE_TYPE.eENCHANT_SCENE:
            {
                CreateScene_Enchant();
            }
            break;
            case TEAMMANAGEMENT_SCENE_TYPE.eTEAMITEM_SCENE:
            {
                CreateScene_Inventory();
            }
            break;
            // Both mix types share one builder that fills both entries.
            case TEAMMANAGEMENT_SCENE_TYPE.eRANDOMMIX_SCENE:
            case TEAMMANAGEMENT_SCENE_TYPE.eUPGRADEMIX_SCENE:
            {
                CreateScene_Mix();
            }
            break;
        }
	}

    public void ChangeScene(TEAMMANAGEMENT_SCENE_TYPE type)
    {
        // Saved tutorial state is cleared on every scene change.
        GlobalData.GetTutorialManager().ClearSavedTutorial();
        // Walks every scene type: the requested one is shown, the others that exist are hidden.
        for(int i = 0; i < (int)TEAMMANAGEMENT_SCENE_TYPE.eMAX;i++)
        {
            if(i == (int)type)
            {
                // The requested type must be the lineup root or have a case in CreateScene,
                // because the lines after it use its entry.
                CreateScene(type);
                // 팀 아이템 씬은 배경 씬이 없기 때문에
                // active 로 on / off 시킨다.
                if(i == (int)TEAMMANAGEMENT_SCENE_TYPE.eTEAMITEM_SCENE)
                    m_TeamManagementSceneList[i].SetActive(true);
                else
                    m_TeamManagementSceneList[i].transform.position = Vector3.zero;
            }
            else
            {
                // Scenes never created are skipped; created ones are hidden, the team item scene
                // by deactivation and the others by moving to (100, -30000, 0).
                if(m_TeamManagementSceneList[i] != null )
                {
                    if(i == (int)TEAMMANAGEMENT_SCENE_TYPE.eTEAMITEM_SCENE)
                        m_TeamManagementSceneList[i].SetActive(false);
                    else
                        m_TeamManagementSceneList[i].transform.position = new Vector3( 100, -30000, 0 );
                }
            }
        }

        // All four top buttons go to state 1 first, then the chosen branch sets its own button to
        // 0; the enchant branch sets none to 0.
        for(int i = 0; i < 4; i++)
        {
            m_TeamManagementTopBtns[i].GetComponent<UIRadioBtn>().SetState(1);
        }

        switch(type)
        {
            case TEAMMANAGEMENT_SCENE_TYPE.eENTRY_SCENE:
            {
                // Entry uses the two-card inventory and hides the four-card one.
                SetActive_TwoSlotInvenGroup(true);
                SetActive_FourSlotInvenGroup(false);
                SettingPlayerCardDisplay_Entry();
                m_TeamManagementTopBtns[1].GetComponent<UIRadioBtn>().SetState(0);
            }
            break;
            case TEAMMANAGEMENT_SCENE_TYPE.eLINEUP_SCENE:
            {
                SetActive_TwoSlotInvenGroup(false);
                SetActive_FourSlotInvenGroup(false);
                
                // The lineup opens on the pitcher tab: pitcher gets 0 while batter and team deck
                // get 1.
                m_Lineup_TypeBtn_Pitcher.GetComponent<UIRadioBtn>().SetState(0);
                m_Lineup_TypeBtn_TeamDeck.GetComponent<UIRadioBtn>().SetState(1);
                m_Lineup_TypeBtn_Batter.GetComponent<UIRadioBtn>().SetState(1);


                m_TeamManagementTopBtns[0].GetComponent<UIRadioBtn>().SetState(0);
            }
            break;
            case TEAMMANAGEMENT_SCENE_TYPE.eTEAMITEM_SCENE:
            {
                // Top UI Settings
                SetActive_TwoSlotInvenGroup(false);
                SetActive_FourSlotInvenGroup(false);
                // The team item screen opens on the item tab.
                m_TeamItem_TypeBtn_Item.GetComponent<UIRadioBtn>().SetState(0);
                m_TeamItem_TypeBtn_Uniform.GetComponent<UIRadioBtn>().SetState(1);
                m_TeamManagementTopBtns[3].GetComponent<UIRadioBtn>().SetState(0);
            }
            break;
            case TEAMMANAGEMENT_SCENE_TYPE.eENCHANT_SCENE:
            {
                SetActive_TwoSlotInvenGroup(false);
                // Enchant and both mix scenes use the four-card inventory.
                SetActive_FourSlotInvenGroup(true);
                SettingPlayerCardDisplay_Enchant();
                // Zero hides the added exp gauge.
                SetAddExpGauge(0.0f);
            }
            break;
            case TEAMMANAGEMENT_SCENE_TYPE.eRANDOMMIX_SCENE:
            {
                SetActive_TwoSlotInvenGroup(false);
                SetActive_FourSlotInvenGroup(true);
                SettingPlayerCardDisplay_RandomMix();
                m_TeamManagementTopBtns[2].GetComponent<UIRadioBtn>().SetState(0);
            }
            break;
            case TEAMMANAGEMENT_SCENE_TYPE.eUPGRADEMIX_SCENE:
            {
                SetActive_TwoSlotInvenGroup(false);
                SetActive_FourSlotInvenGroup(true);
                SettingPlayerCardDisplay_UpgradeMix();
                m_TeamManagementTopBtns[2].GetComponent<UIRadioBtn>().SetState(0);
            }
            break;
        }
    }

    //////////////////////////////////////////////////////////
    // Entry Function
	public void SetActive_EntryMemberGroup(bool bBatter)
	{
		// Exactly one of the two entry groups is visible.
		m_EntryBatterGroup.SetActive(bBatter);
		m_EntryPitcherGroup.SetActive(!bBatter);
	}

    public Transform GetLineupBatterSlotPos(int slotType)
    {
        // Returns the slot transform for the manager to place things over; slotType must be 0 to
        // 14.
        return m_LineupBatter_Slot[slotType].transform;
    }
    public Transform GetLineupBatterSlotBGPos(int slotType)
    {
        return m_LineupBatter_SelectCover[slotType].transform;
    }

    /// <summary>
    /// Pitcher accessors index by enum value, which must be 0 to 10.
    /// </summary>
    public Transform GetLineupPitcherSlotPos(PITCHER_POSITION_SLOT slotType)
    {
        return m_LineupPitcher_Slot[(int)slotType].transform;
    }
    public Transform GetLineupPitcherSlotBGPos(PITCHER_POSITION_SLOT slotType)
    {
        return m_LineupPitcher_SelectCover[(int)slotType].transform;
    }

    /// <summary>
    /// Entry accessors require the entry scene to exist, since these arrays are filled by
    /// CreateScene_Entry.
    /// </summary>
    public Transform GetEntryBatterSlotPos(BATTER_POSITION_SLOT slotType)
    {
        return m_EntryBatterMembers[(int)slotType].transform;
    }
    public Transform GetEntryBatterSlotBGPos(BATTER_POSITION_SLOT slotType)
    {
        return m_EntryBatterMembers_SlotBG[(int)slotType].transform;
    }

    public Transform GetEntryPitcherSlotPos(PITCHER_POSITION_SLOT slotType)
    {
        return m_EntryPitcherMembers[(int)slotType].transform;
    }
    public Transform GetEntryPitcherSlotBGPos(PITCHER_POSITION_SLOT slotType)
    {
        return m_EntryPitcherMembers_SlotBG[(int)slotType].transform;
    }

	public void SetEntryBatterSlot(PlayerCard playerinfo, BATTER_POSITION_SLOT slotType)
	{
        // A card with unique id above 0 fills and shows name, background, grade and logo; any
        // other id hides those four objects.
        if(playerinfo.GetUniqueID() > 0)
        {
		    // Base info is re-initialized from this card before any read.
		    m_PlayerCard_BaseInfo.initialize(playerinfo.GetCardID ());
		    
		    // Name text is the year from its third digit on plus the name, so a four-digit year
		    // shows its last two digits.
		    string str = m_PlayerCard_BaseInfo.GetYear ().ToString ().Substring (2) + " " + m_PlayerCard_BaseInfo.GetName ();
		    m_EntryBatterMembers_Name[(int)slotType].SetActive(true);
		    m_EntryBatterMembers_Name[(int)slotType].GetComponent<SpriteText>().Text = str;
		    
		    str = Utility.GetPlayerCardKindEntrySlotFile((PLAYERCARD_KIND)m_PlayerCard_BaseInfo.GetKind());
		    m_EntryBatterMembers_SlotBG[(int)slotType].SetActive(true);
		    m_EntryBatterMembers_SlotBG[(int)slotType].GetComponent<UIButton>().SetTexture((Texture2D)Resources.Load(str));
		    
		    str = Utility.GetPlayerCardKindEntrySlotFile((PLAYERCARD_KIND)m_PlayerCard_BaseInfo.GetKind());
		    m_EntryBatterMembers_Grade[(int)slotType].SetActive(true);
		    m_EntryBatterMembers_Grade[(int)slotType].GetComponent<UIButton>().SetTexture((Texture2D)Resources.Load(str));
		    
		    // The grade is padded to two digits, e.g. grade 5 loads player class_05; this texture
		    // replaces the one set on the same object just above.
		    str = "UITexture/player class_" + m_PlayerCard_BaseInfo.GetGrade ().ToString ("D2");
		    m_EntryBatterMembers_Grade[(int)slotType].SetActive(true);
		    m_EntryBatterMembers_Grade[(int)slotType].GetComponent<UIButton>().SetTexture((Texture2D)Resources.Load(str));
		    
		    str = Utility.GetPlayerLogoFile (m_PlayerCard_BaseInfo.GetCardLogo ());
		    // The logo is set only when a file name exists; otherwise it keeps its prior texture
		    // and visibility.
		    if(str != null)
		    {
		        m_EntryBatterMembers_Logo[(int)slotType].SetActive(true);
		        m_EntryBatterMembers_Logo[(int)slotType].GetComponent<UIButton>().SetTexture((Texture2D)Resources.Load(str));
		    }
        }
        else
        {
            m_EntryBatterMembers_SlotBG[(int)slotType].SetActive(false);
            m_EntryBatterMembers_Name[(int)slotType].SetActive(false);
            m_EntryBatterMembers_Grade[(int)slotType].SetActive(false);
            m_EntryBatterMembers_Logo[(int)slotType].SetActive(false);
        }

	}

	public void SetEntryPitcherSlot(PlayerCard playerinfo, PITCHER_POSITION_SLOT slotType)
    {
        // Same rule as the batter setter: unique id above 0 fills and shows, otherwise the slot's
        // elements are hidden.
        if(playerinfo.GetUniqueID() > 0)
        {
            m_PlayerCard_BaseInfo.initialize(playerinfo.GetCardID ());

            string str = m_PlayerCard_BaseInfo.GetYear().ToString().Substring(2) + " " + m_PlayerCard_BaseInfo.GetName ();
            m_EntryPitcherMembers_Name[(int)slotType].SetActive(true);
            m_EntryPitcherMembers_Name[(int)slotType].GetComponent<SpriteText>().Text = str;

            // Grade texture uses the same two-digit padding, e.g. grade 12 loads player class_12.
            str = "UITexture/player class_" + m_PlayerCard_BaseInfo.GetGrade().ToString ("D2");
            m_EntryPitcherMembers_Grade[(int)slotType].SetActive(true);
            m_EntryPitcherMembers_Grade[(int)slotType].GetComponent<UIButton>().SetTexture((Texture2D)Resources.Load(str));

            str = Utility.GetPlayerCardKindEntrySlotFile((PLAYERCARD_KIND)m_PlayerCard_BaseInfo.GetKind());
            m_EntryPitcherMembers_SlotBG[(int)slotType].SetActive(true);
            m_EntryPitcherMembers_SlotBG[(int)slotType].GetComponent<UIButton>().SetTexture((Texture2D)Resources.Load(str));

            str = Utility.GetPlayerLogoFile(m_PlayerCard_BaseInfo.GetCardLogo());
            if(str != null)
            {
                m_EntryPitcherMembers_Logo[(int)slotType].SetActive(true);
                m_EntryPitcherMembers_Logo[(int)slotType].GetComponent<UIButton>().SetTexture((Texture2D)Resources.Load(str));
            }
        }
        else
        {
            m_EntryPitcherMembers_SlotBG[(int)slotType].SetActive(false);
            m_EntryPitcherMembers_Name[(int)slotType].SetActive(false);
            m_EntryPitcherMembers_Grade[(int)slotType].SetActive(false);
            m_EntryPitcherMembers_Logo[(int)slotType].SetActive(false);
        }
	}

	public void ClearEntryBatterSelectSlot()
	{
		// Hides the selection cover of all 15 batter entry slots; the methods below do the same
		// for targets, 11 pitcher covers and 5 today markers.
		for(int i = 0;i < 15;i++)
		{
			m_EntryBatterMembers_SelectCover[i].SetActive(false);
		}
	}
	public void ClearEntryBatterTargetSlot()
	{
		for(int i = 0;i < 15;i++)
		{
			m_EntryBatterMembers_SelectTarget[i].SetActive(false);
		}
	}
	public void ClearEntryPitcherSelectSlot()
	{
		for(int i = 0;i < 11;i++)
		{
			m_EntryPitcherMembers_SelectCover[i].SetActive(false);
		}
	}
	public void ClearEntryPitcherTodayPlayer()
	{
		for(int i = 0;i < 5;i++)
		{
			m_EntryPitcherMembers_TodayPlayer[i].SetActive(false);
		}
	}
	public void SetEntrySelectSlot(PLAYERCARD_SLOT_TYPE slotType, int selectIndex)
	{
		// Shows the cover at selectIndex for equipped batter or pitcher types; other slot types do
		// nothing. Earlier covers stay on until a Clear method hides them.
		switch(slotType)
		{
        case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
            m_EntryBatterMembers_SelectCover[selectIndex].SetActive(true);
            break;
        case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
            m_EntryPitcherMembers_SelectCover[selectIndex].SetActive(true);
            break;
		}
	}
	public void SetColor_BatterPosName(int selectIndex, bool bPosOk)
	{
		// White when the position fits, red when it does not.
		Color color = Color.white;
		if(bPosOk == false)
			color = Color.red;
		m_EntryBatterMembers_PosName[selectIndex].GetComponent<SpriteText>().SetColor(color);
	}
	public void SetEntryPositionChangeTargetSlot(int selectIndex)
	{
		// Turns on one target marker; ClearEntryBatterTargetSlot turns them all off.
		m_EntryBatterMembers_SelectTarget[selectIndex].SetActive(true);
	}

	public void SetEntryTodayPlayer(int index)
	{
		m_EntryPitcherMembers_TodayPlayer[index].SetActive(true);
	}

	public void SetActive_ChangePositionBtn(bool bActive)
	{
		m_BatterPositionChangeBtn.SetActive(bActive);
	}
	   
	public bool IsEntryScene_BatterInven()
	{		
        // State 0 of the toggle means the batter inventory; any other state reads as pitcher.
        return m_EntryInvenChangeToggleBtn.GetComponent<UIStateToggleBtn>().StateNum == 0 ? true : false;
	}

    public void SetEntryScene_ChangeInvenState(int state)
    {
       // Sets the toggle's state directly, e.g. 0 switches to the batter inventory as read by
       // IsEntryScene_BatterInven.
       m_EntryInvenChangeToggleBtn.GetComponent<UIStateToggleBtn>().SetToggleState(state);
    }

	public void SetEnable_CardChangeBtn(bool bEnable)
	{
		m_PlayerChangeBtn.GetComponent<UIButton>().controlIsEnabled = bEnable;
	}

    ///////////////////////////////////////////////////////////
    // Lineup Function
	public void SetActive_LineupGroup(bool bBatter)
	{
		// Exactly one lineup group is visible.
		m_LineupBatter_Group.SetActive(bBatter);
		m_LineupPitcher_Group.SetActive(!bBatter);
	}
	public void SetLineupBatterSlot(PlayerCard playerinfo, int slotIndex)
	{
		// Unlike the entry setter, no unique id check is made, so an actual card is expected here.
		m_PlayerCard_BaseInfo.initialize(playerinfo.GetCardID ());
		
		// The condition picks a path from m_ConditioinPath, so GetCondition must return 0 to 4.
		m_LineupBatter_Condition[slotIndex].GetComponent<UIButton>().SetTexture((Texture2D)Resources.Load(m_ConditioinPath[playerinfo.GetCondition()]));
		m_LineupBatter_Grade[slotIndex].GetComponent<SpriteText>().Text = m_PlayerCard_BaseInfo.GetGrade().ToString ();

		// The kind texture uses its max variant when current enchant equals the base max enchant.
		bool isMax = playerinfo.GetCurrentEnchant () == m_PlayerCard_BaseInfo.GetMaxEnchant () ? true : false;
		string str = Utility.GetPlayerCardKindFile(m_PlayerCard_BaseInfo.GetKind (), isMax);
		if(str != null)
		{
			m_LineupBatter_Kind[slotIndex].GetComponent<UIButton>().SetTexture((Texture2D)Resources.Load(str));
		}
		
		str = Utility.GetPlayerLogoFile(m_PlayerCard_BaseInfo.GetCardLogo ());
		if(str != null)
		{
			m_LineupBatter_Logo[slotIndex].GetComponent<UIButton>().SetTexture((Texture2D)Resources.Load(str));
		}
		
		// Shown enchant is accrued plus current, e.g. 2 accrued and 3 current shows +5.
		int enchant = playerinfo.GetAccrueEnchant () + playerinfo.GetCurrentEnchant ();
		str = string.Format("+{0}", enchant);
		m_LineupBatter_Enchant[slotIndex].GetComponent<SpriteText>().Text = str;
		m_LineupBatter_MainPosition[slotIndex].GetComponent<SpriteText>().Text = Utility.GetCardPositionCompactName ((int)m_PlayerCard_BaseInfo.GetMainPosition ());
		
		str = m_PlayerCard_BaseInfo.GetYear ().ToString ().Substring (2) + " " + m_PlayerCard_BaseInfo.GetName ();
		m_LineupBatter_Name[slotIndex].GetComponent<SpriteText>().Text = str;
		
		// Only slots 0 to 8 write a defense position; slots 9 to 14 keep their existing text.
		if(slotIndex < 9)
		{
			str = Utility.GetCardPositionName (playerinfo.GetDefensePosition ());
			m_LineupBatter_DefPosition[slotIndex].GetComponent<SpriteText>().Text = str;
		}

		// Stamina bar takes the card's league stamina rate.
		m_LineupBatter_Stamina[slotIndex].GetComponent<UIProgressBar>().Value = playerinfo.GetLeagueStaminaRate();
	}
	public void SetLineupPitcherSlot(PlayerCard playerinfo, int slotIndex)
	{
		// Pitcher slots follow the batter setter, but the position label uses the sub position and
		// no defense label is written.
		m_PlayerCard_BaseInfo.initialize(playerinfo.GetCardID ());
		
		m_LineupPitcher_Condition[slotIndex].GetComponent<UIButton>().SetTexture((Texture2D)Resources.Load(m_ConditioinPath[playerinfo.GetCondition()]));
		m_LineupPitcher_Grade[slotIndex].GetComponent<SpriteText>().Text = m_PlayerCard_BaseInfo.GetGrade().ToString ();

		bool isMax = playerinfo.GetCurrentEnchant () == m_PlayerCard_BaseInfo.GetMaxEnchant () ? true : false;
		
		string str = Utility.GetPlayerCardKindFile(m_PlayerCard_BaseInfo.GetKind (), isMax);
		if(str != null)
		{
			m_LineupPitcher_Kind[slotIndex].GetComponent<UIButton>().SetTexture((Texture2D)Resources.Load(str));
		}
		
		str = Utility.GetPlayerLogoFile(m_PlayerCard_BaseInfo.GetCardLogo ());
		if(str != null)
		{
			m_LineupPitcher_Logo[slotIndex].GetComponent<UIButton>().SetTexture((Texture2D)Resources.Load(str));
		}
		
		int enchant = playerinfo.GetAccrueEnchant () + playerinfo.GetCurrentEnchant ();
		str = string.Format("+{0}", enchant);
		m_LineupPitcher_Enchant[slotIndex].GetComponent<SpriteText>().Text = str;
		m_LineupPitcher_MainPosition[slotIndex].GetComponent<SpriteText>().Text = Utility.GetCardPositionCompactName ((int)m_PlayerCard_BaseInfo.GetSubPosition ());
		
		
		str = m_PlayerCard_BaseInfo.GetYear ().ToString ().Substring (2) + " " + m_PlayerCard_BaseInfo.GetName ();
		m_LineupPitcher_Name[slotIndex].GetComponent<SpriteText>().Text = str;

		// Stamina bar value is current league stamina divided by max stamina.
		m_LineupPitcher_Stamina[slotIndex].GetComponent<UIProgressBar>().Value = playerinfo.GetCurrentLeagueStamina() / playerinfo.GetMaxStamina();
	}
	public void ClearLineupBatterSelectSlot()
	{
        // Hides covers and detail buttons of all 15 slots and disables the lineup action buttons,
        // so no action is offered without a selection.
        for(int i = 0; i < 15; ++i)
        {
            m_LineupBatter_SelectCover[i].SetActive(false);
			m_LineupBatter_DetailBtn[i].SetActive(false);
        }

        RefreshLineupBtns(false);
	}

	public void ClearLineupPitcherSelectSlot()
	{
        // Same for the 11 pitcher slots.
        for(int i = 0; i < 11; ++i)
        {
            m_LineupPitcher_SelectCover[i].SetActive(false);
			m_LineupPitcher_DetailBtn[i].SetActive(false);
        }

		RefreshLineupBtns(false);
	}

    public void SetLineupSelectSlot(PLAYERCARD_SLOT_TYPE slotType, int selectIndex)
    {
        // Shows the cover and detail button for the selection; the lineup buttons are enabled
        // afterward even for a slot type with no case.
        switch(slotType)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
				m_LineupBatter_SelectCover[selectIndex].SetActive(true);
				m_LineupBatter_DetailBtn[selectIndex].SetActive(true);
			break;

            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
				m_LineupPitcher_SelectCover[selectIndex].SetActive(true);
				m_LineupPitcher_DetailBtn[selectIndex].SetActive(true);
			break;
        }

        RefreshLineupBtns(true);
    }
    public void ClearLineupBatterTargetSlot()
    {
        // Hides all 15 batter target markers; the pitcher version covers 11.
        for(int i = 0; i < 15; ++i)
        {
            m_LineupBatter_Target[i].SetActive(false);
        }
    }

	public void ClearLineupPitcherTargetSlot()
	{
        for(int i = 0; i < 11; ++i)
        {
            m_LineupPitcher_Target[i].SetActive(false);
        }
	}

	public void SetLineupTargetSlot(PLAYERCARD_SLOT_TYPE slotType, int selectIndex)
	{
		// Shows one target marker for equipped batter or pitcher types; others do nothing.
		switch(slotType)
		{
		case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
                m_LineupBatter_Target[selectIndex].SetActive(true);
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
                m_LineupPitcher_Target[selectIndex].SetActive(true);
                break;
		}
	}

	public void ClearLineupPitcherTodayPlayer()
	{
		// Hides the five today-pitcher markers before SetLineupTodayPitcher turns one on.
		for(int i = 0; i < 5; ++i)
		{
			m_LineupPitcher_TodayPitcher[i].SetActive(false);
		}
	}
	public void SetLineupTodayPitcher(int index)
	{
		m_LineupPitcher_TodayPitcher[index].SetActive(true);
	}
	private void RefreshLineupBtns(bool bEnabled)
	{
		// The three lineup action buttons always share one enabled state.
		m_LineupChangeBtn.GetComponent<UIButton>().controlIsEnabled = bEnabled;
		m_LineupConditionUpBtn.GetComponent<UIButton>().controlIsEnabled = bEnabled;
		m_LineupStaminaUpBtn.GetComponent<UIButton>().controlIsEnabled = bEnabled;
	}
	public void RefreshLineupItemCount()
	{
        // Counts items of the condition-up and fill-health categories through the item manager;
        // the item id out value is not displayed.
        uint itemid = 0;
        // 컨디션 업
		int i = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_CONDITION_UP, m_ItemTBL, out itemid);
		m_LineupConditionItemCountText.GetComponent<UIButton>().Text = i.ToString();
        // 스테미너 업
        i = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_FILL_HEALTH, m_ItemTBL, out itemid);
		m_LineupStaminaItemCountText.GetComponent<UIButton>().Text = i.ToString();
	}

	///////////////////////////////////////////////////////////
	// Enchant Function
	public void SetCardEnchantCost(PlayerCard cardInfo)
	{
        // Base info is loaded to compare current enchant with the max enchant.
        m_PlayerCard_BaseInfo.initialize(cardInfo.GetCardID ());
        
        bool isMax = cardInfo.GetCurrentEnchant () == m_PlayerCard_BaseInfo.GetMaxEnchant () ? true : false;
        // At max enchant one label is shown and the method returns; otherwise the other label is
        // set.
        if(isMax == true)
        {
            m_EnchantBtnText.GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220802u);
            return;
        }
        else
        {
            m_EnchantBtnText.GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220803u);
        }

        BRuleEnchantTBL ruleEnchant = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_RULE_ENCHANT_TBL) as BRuleEnchantTBL;
    }

	public void SetExpGauge(PlayerCard cardInfo)
	{
		// Gauge shows the card's current exp rate.
		m_ExpGauge.GetComponent<UIProgressBar>().Value = cardInfo.GetCurrentExpRate ();
	}

	public void SetAddExpGauge(float value)
	{
        // Zero or below hides the gauge, e.g. ChangeScene passes 0.0 on entering the enchant
        // scene.
        if(value <= 0.0f)
        {
            m_AddExpGauge.SetActive(false);
            return;
        }

        m_AddExpGauge.SetActive(true);
        // The slider is shown but not interactive, so only code sets its value.
        m_AddExpGauge.GetComponent<UISlider>().controlIsEnabled = false;
        m_AddExpGauge.GetComponent<UISlider>().Value = value;
    }

    ///////////////////////////////////////////////////////////
    // Mix Function
    public void SetRandomMix_StarCost(int cost)
    {
        // Writes the number as is, zero included, unlike the upgrade mix cost setters.
        m_CardRandomMix_StarCostText.GetComponent<SpriteText>().Text = cost.ToString();
    }

    public void SetRandomMix_MinGrade(PLAYERCARD_KIND kind)
    {
        // Each card kind shows its own string; GOLDEN and CAREERHIGH share one, and any kind
        // without a case clears the label.
        switch(kind)
        {
            case PLAYERCARD_KIND.BASIC:
                   m_CardRandomMix_StarMinGradeText.GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220778u);
            break;
            case PLAYERCARD_KIND.REGULAR:
                    m_CardRandomMix_StarMinGradeText.GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220779u);
            break;
            case PLAYERCARD_KIND.STAR:
                    m_CardRandomMix_StarMinGradeText.GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220414u) ;
            break;
            case PLAYERCARD_KIND.GOLDEN:
            case PLAYERCARD_KIND.CAREERHIGH:
                    m_CardRandomMix_StarMinGradeText.GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220780u);
            break;
            case PLAYERCARD_KIND.LEGEND: // 전설
                m_CardRandomMix_StarMinGradeText.GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220781u);
            break;
            default:
                    m_CardRandomMix_StarMinGradeText.GetComponent<SpriteText>().Text = string.Empty;
            break;
        }
    }

	public bool IsEnchantScene_BatterInven()
	{		
        // Every scene's inventory toggle uses state 0 for the batter inventory.
        return m_EnchantInvenChangeToggleBtn.GetComponent<UIStateToggleBtn>().StateNum == 0 ? true : false;
    }

    public void SetEnchantScene_ChangeInvenState(int state)
    {
       m_EnchantInvenChangeToggleBtn.GetComponent<UIStateToggleBtn>().SetToggleState(state);
    }


    public bool IsRandomMixScene_BatterInven()
    {		
        return m_CardRandomMix_InvenChangeToggleBtn.GetComponent<UIStateToggleBtn>().StateNum == 0 ? true : false;
    }

    public void SetRandomMixScene_ChangeInvenState(int state)
    {
       m_CardRandomMix_InvenChangeToggleBtn.GetComponent<UIStateToggleBtn>().SetToggleState(state);
    }

    public bool IsUpgradeMixScene_BatterInven()
    {		
        return m_CardUpgradeMix_InvenChangeToggleBtn.GetComponent<UIStateToggleBtn>().StateNum == 0 ? true : false;
    }

    public void SetUpgradeMixScene_ChangeInvenState(int state)
    {
       m_CardUpgradeMix_InvenChangeToggleBtn.GetComponent<UIStateToggleBtn>().SetToggleState(state);
    }

    public void SetUpgradeMix_StarCost(int cost)
    {
        // Zero hides the number by writing an empty string.
        if(cost == 0)
            m_CardUpgradeMix_StarCostText.GetComponent<SpriteText>().Text = "";
        else
            m_CardUpgradeMix_StarCostText.GetComponent<SpriteText>().Text = cost.ToString();
    }

    public void SetUpgradeMix_MoneyCost(int cost)
    {
        if(cost == 0)
            m_CardUpgradeMix_MoneyCostText.GetComponent<SpriteText>().Text = "";
        else
            m_CardUpgradeMix_MoneyCostText.GetComponent<SpriteText>().Text = cost.ToString();
    }

    ///////////////////////////////////////////////////////////
    // Team Item Function
    public void ClearTeamItemInven()
    {
        // Destroys every row object, empty rows included, then empties the row list and the scroll
        // list.
        foreach(ItemInvenSlotInfo item in m_TeamItemInvenList)
        {
            GameObject.Destroy(item.m_ListContainer);
        }
        m_TeamItemInvenList.Clear();
        m_UITeamItemInvenList.GetComponent<UIScrollList>().ClearList(true);
    }
    public void DecreaseInventory(uint uiUniqueID, short DecreaseValue)
    {
        // Refreshes the remaining text of the first row with this unique id from
        // m_Item.StackCount, so it shows whatever count that object holds at call time; no match
        // leaves everything as is.
        int iIndex = 0;
        foreach(ItemInvenSlotInfo item in m_TeamItemInvenList)
        {
            if(item.m_Item.ItemUniqueID == uiUniqueID)
            {
                item.m_ItemRemainText.GetComponent<SpriteText>().Text = item.m_Item.StackCount + m_CommonStringTBL.GetString(220334u);
                return;
            }
            iIndex++;
        }
    }
    public void IncreaseInventory(uint uiUniqueID, short IncreaseValue)
    {
        // Same refresh as DecreaseInventory: the text is rebuilt from the current stack count.
        int iIndex = 0;
        foreach(ItemInvenSlotInfo item in m_TeamItemInvenList)
        {
            if(item.m_Item.ItemUniqueID == uiUniqueID)
            {
                item.m_ItemRemainText.GetComponent<SpriteText>().Text = item.m_Item.StackCount + m_CommonStringTBL.GetString(220334u);
                return;
            }
            iIndex++;
        }
    }
    public void RemoveInventory(uint uiUniqueID)
    {
        // iIndex counts rows in m_TeamItemInvenList, which matches the scroll list index because
        // both are appended together.
        int iIndex = 0;
        foreach(ItemInvenSlotInfo item in m_TeamItemInvenList)
        {
            if(item.m_Item.ItemUniqueID == uiUniqueID)
            {
                m_UITeamItemInvenList.GetComponent<UIScrollList>().RemoveItem(iIndex, true);
                // The list is changed inside the foreach, but the return right after ends the
                // enumeration before it resumes.
                m_TeamItemInvenList.Remove(item);
                GameObject.Destroy(item.m_ListContainer);
                return;
            }
            iIndex++;
        }
    }
    public void AddInventory(InvenData Invenitem, ItemInfo itemInfo)
    {
        // Builds a row from the slot prefab and appends it to the scroll list and
        // m_TeamItemInvenList in the same order.
        ItemInvenSlotInfo item = new ItemInvenSlotInfo();
        item.m_Item = Invenitem;
        item.m_ListContainer = GameObject.Instantiate(Resources.Load("UI/ItemInvenSlot")) as GameObject;
        UIListItemContainer data = item.m_ListContainer.GetComponent<UIListItemContainer>();

        // Icons load from the texture icon asset bundle under Texture/{icon}.
        string path = string.Format("Texture/{0}", itemInfo.ItemIcon);
        (data.GetElement("Slot_ItemIcon").gameObject.GetComponent<UIButton>()).SetTexture(AssetBundleManager.LoadAssetBundleData("AssetBundle_Texture_Icon", path) as Texture2D);
        item.m_EquipBtn = data.GetElement("Slot_EquipBtn").gameObject;
        item.m_UseBtn = data.GetElement("Slot_UseBtn").gameObject;
        item.m_KeepBtn = data.GetElement("Slot_KeepBtn").gameObject;
        // Exactly one of the equip, use and keep buttons is shown per usage; a usage with no case
        // leaves the prefab's defaults.
        switch(itemInfo.ItemUsing)
        {
            case ItemInfo.E_ITEM_USING.E_EQUIP:
                item.m_EquipBtn.SetActive(true);
                item.m_UseBtn.SetActive(false);
                item.m_KeepBtn.SetActive(false);
                break;
            case ItemInfo.E_ITEM_USING.E_USE:
                item.m_EquipBtn.SetActive(false);
                item.m_UseBtn.SetActive(true);
                item.m_KeepBtn.SetActive(false);
                break;
            case ItemInfo.E_ITEM_USING.E_KEEP:
                item.m_EquipBtn.SetActive(false);
                item.m_UseBtn.SetActive(false);
                item.m_KeepBtn.SetActive(true);
                break;
        }
        item.m_DetailBtn = data.GetElement("Slot_DetailBtn").gameObject;
        item.m_DeleteBtn = data.GetElement("Slot_DeleteBtn").gameObject;
        (data.GetTextElement("Slot_ItemName")).Text = itemInfo.ItemName;
        item.m_ItemRemainText = data.GetTextElement("Slot_ItemRemain").gameObject;
        // Non-stacked items show days left; the int cast applies to TotalHours before dividing,
        // e.g. 50.5 hours gives 50 / 24 + 1 = 3 days.
        if(itemInfo.IsStacked == false)
        {
            TimeSpan ts = DateTime.FromOADate(Invenitem.ItemExpire) - DateTime.Now;
            int iRemainDay = (int)ts.TotalHours / 24 + 1;
            string strtext = string.Format("{0}{1}", iRemainDay.ToString(), m_CommonStringTBL.GetString(220055u));
            item.m_ItemRemainText.GetComponent<SpriteText>().Text = strtext;
        }
        else
        {
            // Stacked items show the stack count followed by a suffix string.
            item.m_ItemRemainText.GetComponent<SpriteText>().Text = Invenitem.StackCount + m_CommonStringTBL.GetString(220334u);
        }

        UIAdjustTool uiAdjustTool = new UIAdjustTool();
        // Layout info is applied before the row is added to the list.
        uiAdjustTool.LoadUIInfoInObject("ItemInvenSlot_UIInfo", item.m_ListContainer);

        m_UITeamItemInvenList.GetComponent<UIScrollList>().AddItem(item.m_ListContainer);
        m_TeamItemInvenList.Add(item);
    }

    public void AddEmptyInventory(int count)
    {
        // Appends count placeholder rows with no item data; count 0 or less adds nothing.
        for(int i = 0; i < count; ++i)
        {
            ItemInvenSlotInfo item = new ItemInvenSlotInfo();
            item.m_ListContainer = GameObject.Instantiate(Resources.Load("UI/ItemInvenSlotEmpty")) as GameObject;
            UIListItemContainer data = item.m_ListContainer.GetComponent<UIListItemContainer>();

            UIAdjustTool uiAdjustTool = new UIAdjustTool();
            uiAdjustTool.LoadUIInfoInObject("ItemInvenSlotEmpty_UIInfo", item.m_ListContainer);

            m_UITeamItemInvenList.GetComponent<UIScrollList>().AddItem(item.m_ListContainer);
            m_TeamItemInvenList.Add(item);
        }
    }

    public void GetSelectedItemInven(out USEITEM_TYPE type, out uint itemUID)
    {
        // Defaults are NONE and 0, returned when nothing was clicked or no row matches.
        type = USEITEM_TYPE.NONE;
        itemUID = 0;
        IUIObject selectObject = m_UITeamItemInvenList.GetComponent<UIScrollList>().LastClickedControl;
        if(selectObject == null)
        {
            return;
        }
        // Finds the row owning the last clicked control and reports which of its five buttons it
        // was; m_Item is read only after a button check matches.
        for(int i = 0; i < m_TeamItemInvenList.Count; ++i)
        {
            if(m_TeamItemInvenList[i].CheckEquipBtn(selectObject.gameObject))
            {
                type = USEITEM_TYPE.EQUIP;
                itemUID = m_TeamItemInvenList[i].m_Item.ItemUniqueID;
                return;
            }
            else if(m_TeamItemInvenList[i].CheckUseBtn(selectObject.gameObject))
            {
                type = USEITEM_TYPE.USE;
                itemUID = m_TeamItemInvenList[i].m_Item.ItemUniqueID;
                return;
            }
            else if(m_TeamItemInvenList[i].CheckKeepBtn(selectObject.gameObject))
            {
                type = USEITEM_TYPE.KEEP;
                itemUID = m_TeamItemInvenList[i].m_Item.ItemUniqueID;
                return;
            }
            else if(m_TeamItemInvenList[i].CheckDetailBtn(selectObject.gameObject))
            {
                type = USEITEM_TYPE.DETAIL;
                itemUID = m_TeamItemInvenList[i].m_Item.ItemUniqueID;
                return;
            }
            else if(m_TeamItemInvenList[i].CheckDeleteBtn(selectObject.gameObject))
            {
                type = USEITEM_TYPE.DELETE;
                itemUID = m_TeamItemInvenList[i].m_Item.ItemUniqueID;
                return;
            }
        }
    }

    public void EquipUniform(InvenData item, ItemInfo itemInfo)
    {
        // ItemEquipSlot 1 and 2 map to uniform slots 0 and 1; the slot is shown with the item's
        // icon.
        m_EquipItemsUniform[item.ItemEquipSlot - 1].SetActive(true);
        
        string str = "Texture/" + itemInfo.ItemIcon;
        m_EquipItemsUniform[item.ItemEquipSlot - 1].GetComponent<UIButton>().SetTexture(AssetBundleManager.LoadAssetBundleData("AssetBundle_Texture_Icon", str) as Texture2D);

        // Showing one uniform slot hides the other: the home case hides index 1 and the away case
        // hides index 0.
        switch((E_MYITEM_UNIFORM_SLOT)(item.ItemEquipSlot - 1))
        {
            case E_MYITEM_UNIFORM_SLOT.E_UNIFORM_HOME:
                m_EquipItemsUniform[1].SetActive(false);
                break;
            case E_MYITEM_UNIFORM_SLOT.E_UNIFORM_AWAY:
                m_EquipItemsUniform[0].SetActive(false);
                break;
        }

        // Days left use the same rounding as AddInventory.
        TimeSpan ts = DateTime.FromOADate(item.ItemExpire) - DateTime.Now;
        int iRemainDay = (int)ts.TotalHours / 24 + 1;

        // Stacked uniforms show a fixed label instead of days left.
        if(itemInfo.ItemProperty == ItemInfo.E_ITEM_PROPERTY.E_STACKED)
            m_EquipedItemText.GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220884u);
        else
            m_EquipedItemText.GetComponent<SpriteText>().Text = iRemainDay.ToString() + m_CommonStringTBL.GetString(220055u);
    }

    public void EquipItem(InvenData item, ItemInfo itemInfo)
    {
        // Item slots start at ItemEquipSlot 2, so slots 2 to 5 map to indexes 0 to 3.
        m_EquipItems[item.ItemEquipSlot - 2].SetActive(true);
    }

    public void TakeOffEUniform(byte btSlot)
    {
        // Removing a uniform clears the equipped text and hides uniform slot btSlot - 1.
        m_EquipedItemText.GetComponent<SpriteText>().Text = string.Empty;
        m_EquipItemsUniform[btSlot - 1].SetActive(false);
    }

    public void TakeOffItem(byte btSlot)
    {
        // Hides item slot btSlot - 2, matching EquipItem's mapping.
        m_EquipItems[btSlot - 2].SetActive(false);
    }

    public bool IsHomeUniform()
    {
        // State 0 of the toggle means home.
        return m_UniformHomeAwayToggle.GetComponent<UIStateToggleBtn>().StateNum == 0 ? true : false;
    }

    public void ChangeTeamUniform(uint uniformID)
    {
        BplayerTeamUniformTBL puniformTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;
        BPlayerTeamUniform uniform = null;
        // A missing uniform id logs an error and returns without changing the displays.
        if(puniformTBL.FindFromTBL(uniformID, out uniform) == false)
        {
            Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + uniformID);
            return;
        }
        // A uniform with team UID 0 is shown beside the own team's home uniform: the home uniform
        // goes in the first display and this uniform in the second, which is turned on.
        if(uniform.m_TeamUID == 0)
        {
            BTeamTBL teamTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
            BTeam team = null;
            // The own team comes from m_MyTeamData.m_teamUID; a missing team or home uniform logs
            // and returns, leaving the displays as they were.
            if (teamTbl.FindFromTBL(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, out team) == false)
            {
                Debug.LogError("BTeamTBL ID not Exist!! ID : " + GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
                return;
            }
            BplayerTeamUniformTBL puniformTBL2 = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;
            BPlayerTeamUniform homeUniform = null;
            if (puniformTBL.FindFromTBL(team.m_HomeUniform, out homeUniform) == false)
            {
                Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + team.m_HomeUniform);
                return;
            }
            string str = "Texture/" + homeUniform.m_UniformPhoto;
            m_CurrentUniformDisplay.GetComponent<UIButton>().SetTexture(AssetBundleManager.LoadAssetBundleData("AssetBundle_Texture_UniformPhoto", str) as Texture2D);
            if (m_CurrentUniformDisplay2.activeSelf == false)
                m_CurrentUniformDisplay2.SetActive(true);
            str = "Texture/" + uniform.m_UniformPhoto;
            m_CurrentUniformDisplay2.GetComponent<UIButton>().SetTexture(AssetBundleManager.LoadAssetBundleData("AssetBundle_Texture_UniformPhoto", str) as Texture2D);
        }
        else
        {
            // Otherwise only the first display shows this uniform and the second is hidden.
            if (m_CurrentUniformDisplay2.activeSelf == true)
                m_CurrentUniformDisplay2.SetActive(false);
            string str = "Texture/" + uniform.m_UniformPhoto;
            m_CurrentUniformDisplay.GetComponent<UIButton>().SetTexture(AssetBundleManager.LoadAssetBundleData("AssetBundle_Texture_UniformPhoto", str) as Texture2D);
        }
    }

    private void SettingPlayerCardDisplay_Entry()
    {
        // Entry shows displays 0 and 1 with SetTurn(false) and free to turn, and hides displays 2
        // to 4.
        m_SelectedPlayerCardDisplay[0].SetTurn(false);
        m_SelectedPlayerCardDisplay[0].SetTurnLock(false);
        m_SelectedPlayerCardDisplay[1].SetTurn(false);
        m_SelectedPlayerCardDisplay[1].SetTurnLock(false);
        for(int i = 2;i < 5;i++)
        {
            m_SelectedPlayerCardDisplay[i].SetActive(false);
        }
    }
    private void SettingPlayerCardDisplay_Enchant()
    {
        // Enchant locks both displays: the left with SetTurn(true), the right with SetTurn(false);
        // displays 2 to 4 are hidden.
        m_SelectedPlayerCardDisplay[0].SetTurn(true);
        m_SelectedPlayerCardDisplay[0].SetTurnLock(true);
        m_SelectedPlayerCardDisplay[1].SetTurn(false);
        m_SelectedPlayerCardDisplay[1].SetTurnLock(true);
        for(int i = 2;i < 5;i++)
        {
            m_SelectedPlayerCardDisplay[i].SetActive(false);
        }
    }
    private void SettingPlayerCardDisplay_RandomMix()
    {
        // Random mix turns and locks all five displays and selects the random radio; display
        // visibility is left to SetActive_SelectedCardDisplay.
        for(int i = 0; i < 5; ++i)
        {
            m_SelectedPlayerCardDisplay[i].SetTurn(true);
            m_SelectedPlayerCardDisplay[i].SetTurnLock(true);
        }

        m_CardRandomMix_MixTypeBtn_Random.GetComponent<UIRadioBtn>().SetState(0);
        m_CardRandomMix_MixTypeBtn_Upgrade.GetComponent<UIRadioBtn>().SetState(1);
    }

    private void SettingPlayerCardDisplay_UpgradeMix()
    {
        // Upgrade mix keeps displays 0 and 1 turnable, hides 2 to 4 and selects the upgrade radio.
        m_SelectedPlayerCardDisplay[0].SetTurn(true);
        m_SelectedPlayerCardDisplay[0].SetTurnLock(false);
        m_SelectedPlayerCardDisplay[1].SetTurn(true);
        m_SelectedPlayerCardDisplay[1].SetTurnLock(false);

        for(int i = 2;i < 5;i++)
        {
            m_SelectedPlayerCardDisplay[i].SetActive(false);
        }

        m_CardUpgradeMix_MixTypeBtn_Random.GetComponent<UIRadioBtn>().SetState(1);
        m_CardUpgradeMix_MixTypeBtn_Upgrade.GetComponent<UIRadioBtn>().SetState(0);
    }
    
    public void SetActive_SelectedCardPopupDisplay(bool bFirst, bool bActive)
    {
        // bFirst picks popup display 1, otherwise display 2.
        if(bFirst)
            m_SelectedPlayerCardPopupDisplay1.SetActive(bActive);
        else
            m_SelectedPlayerCardPopupDisplay2.SetActive(bActive);
    }

    public void SetInfo_PopupDisplayCard(bool bFirst, PlayerCard card)
    {
        if(bFirst)
            m_SelectedPlayerCardPopupDisplay1.DisplayPlayerCard(card);
        else
            m_SelectedPlayerCardPopupDisplay2.DisplayPlayerCard(card);
    }

    public void SetActive_SelectedCardDisplay(int index, bool bActive)
    {
        // index must be 0 to 4.
        m_SelectedPlayerCardDisplay[index].SetActive(bActive);
    }

    public void SetInfo_DisplaySelectedCard(int index, PlayerCard cardInfo)
    {
        m_SelectedPlayerCardDisplay[index].DisplayPlayerCard(cardInfo);
    }

    public void SetTurn_SelectedCardDisplay(int index)
    {
        // Flips the chosen display's face through ToggleTrun.
        m_SelectedPlayerCardDisplay[index].ToggleTrun();
    }

    public void AdjustSelectedCard_Entry(int index)
    {
        // Only indexes 0 and 1 have entry anchors; other indexes do nothing.
        if(index == 0)
        {
            m_SelectedPlayerCardDisplay[index].AdjustPos(m_SelectedEntryCardInfoPos.transform.position);
        }
        else if(index == 1)
        {
            m_SelectedPlayerCardDisplay[index].AdjustPos(m_SelectedInvenCardInfoPos.transform.position);
        }
    }

    public void AdjustSelectedCard_Enchant(int index)
    {
        if(index == 0)
        {
            // The anchor is shown only for the position read and hidden again, so it is never left
            // visible.
            m_EnchantTargetCardPosLeft.SetActive(true);
            m_SelectedPlayerCardDisplay[index].AdjustPos(m_EnchantTargetCardPosLeft.transform.position);
            m_EnchantTargetCardPosLeft.SetActive(false);
        }
        else if(index == 1)
        {
            m_EnchantTargetCardPosRight.SetActive(true);
            m_SelectedPlayerCardDisplay[index].AdjustPos(m_EnchantTargetCardPosRight.transform.position);
            m_EnchantTargetCardPosRight.SetActive(false);
        }
    }

    public void AdjustSelectedCard_RandomMix(int index)
    {
        // index must be 0 to 4, one per random mix anchor; the anchor is shown only around the
        // read.
        m_CardRandomMix_TargetCardPos[index].SetActive(true);
        m_SelectedPlayerCardDisplay[index].AdjustPos(m_CardRandomMix_TargetCardPos[index].transform.position);
        m_CardRandomMix_TargetCardPos[index].SetActive(false);
    }
    
    public void AdjustSelectedCard_UpgradeMix(int index)
    {
        // Cards sit 0.1 below the slot's z, e.g. a slot at z 2.0 puts the card at 1.9; indexes
        // other than 0 and 1 do nothing.
        Vector3 temp = Vector3.zero;
        if(index == 0)
        {
            temp = m_CardUpgradeMix_TargetSlotPos1.transform.position;
            temp.z = temp.z - 0.1f;
            m_SelectedPlayerCardDisplay[index].AdjustPos(temp);
        }
        else if(index == 1)
        {
            temp = m_CardUpgradeMix_TargetSlotPos2.transform.position;
            temp.z = temp.z - 0.1f;
            m_SelectedPlayerCardDisplay[index].AdjustPos(temp);
        }
    }

    public void AdjustCard_EffectEnchant()
    {
        // The enchant result anchor is shown only for the position read.
        m_Effect_CardEnchant_Pos.SetActive(true);
        m_SelectedPlayerCardPopupDisplay1.AdjustPos(m_Effect_CardEnchant_Pos.transform.position);
        m_Effect_CardEnchant_Pos.SetActive(false);
    }

    public void AdjustCard_EffectMix()
    {
        // The mix and upgrade mix anchors are read without toggling their visibility.
        m_SelectedPlayerCardPopupDisplay1.AdjustPos(m_Effect_CardMix_Pos.transform.position);
    }

    public void AdjustCard_EffectUpgradeMix()
    {
        m_SelectedPlayerCardPopupDisplay1.AdjustPos(m_Effect_CardMUpgradeMix_Pos.transform.position);
    }

    // TwoSlot Inven
    public void SetActive_TwoSlotInvenGroup(bool bActive)
    {
        // Shows or hides the whole two-card inventory group.
        m_TwoSlotInven_Group.SetActive(bActive);
    }

    public void SetActive_FourSlotInvenGroup(bool bActive)
    {
        m_FourSlotInven_Group.SetActive(bActive);
    }
    
    public void SetInvenSlotCountText(bool twoSlot, bool batter, int curCount, int maxCount)
    {
        // The label is the slot string followed by (cur/max), e.g. 37 and 50 give the label then
        // (37/50); the batter flag does not change the text.
        string str = string.Format("{0} ({1}/{2})", m_CommonStringTBL.GetString(220782u), curCount, maxCount);

        if(twoSlot)
            m_TwoSlotInvenSlotCount.GetComponent<SpriteText>().Text = str;
        else
            m_FourSlotInvenSlotCount.GetComponent<SpriteText>().Text = str;
    }

    public void AddPlayerCardInTwoSlot(PlayerCard playerinfo1, PlayerCard playerinfo2)
    {
        Inven2Slot slot;
        CreateTwoSlotCard(playerinfo1, playerinfo2, out slot);
        // The row is added to the scroll list and to m_TwoSlotInvenList together, keeping the row
        // indexes that GetSelectedTwoSlotInven relies on.
        m_UITwoSlotInvenList.GetComponent<UIScrollList>().AddItem(slot.m_ListContainer);

        m_TwoSlotInvenList.Add(slot);
    }

    public void AddPlayerCardInFourSlot(PlayerCard playerinfo1, PlayerCard playerinfo2, PlayerCard playerinfo3, PlayerCard playerinfo4)
    {
        Inven4Slot slot;
        CreateFourSlotCard(playerinfo1, playerinfo2, playerinfo3, playerinfo4, out slot);
        // Same pairing for the four-card list.
        m_UIFourSlotInvenList.GetComponent<UIScrollList>().AddItem(slot.m_ListContainer);

        m_FourSlotInvenList.Add(slot);
    }

    public void CreateAddSlotButton(PLAYERCARD_SLOT_TYPE eType)
    {
        // No add-slot row is appended when the batter or pitcher inventory is full; other slot
        // types always get the row.
        switch(eType)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
            {
                if(GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsFullBatterInvenSlot())
                    return;
            }
            break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
            {
                if(GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsFullPitcherInvenSlot())
                    return;
            }
            break;
        }

        Inven2Slot slot = new Inven2Slot();
        slot.m_Type = INVEN_SLOT_TYPE.eIST_ADDSLOT;
        slot.m_ListContainer = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetCard2SlotAdd();
        UIListItemContainer cardSlotUI = slot.m_ListContainer.GetComponent<UIListItemContainer>();
        // Builds the container's finder data before FindElement is used, as every row builder here
        // does.
        cardSlotUI.BuildFinderData();
        
        slot.m_AddSlot = cardSlotUI.FindElement("Info_AddSlot").gameObject;
        
        m_UITwoSlotInvenList.GetComponent<UIScrollList>().AddItem(slot.m_ListContainer);
        m_TwoSlotInvenList.Add(slot);
    }

    private void CreateTwoSlotCard(PlayerCard playerinfo1, PlayerCard playerinfo2, out Inven2Slot Slot)
    {
        // A first card with unique id 0 or less makes the whole row an empty-type row from the
        // empty container with nothing bound; otherwise cell 0 is filled and cell 1 depends on the
        // second card.
        Slot = new Inven2Slot();

        if(playerinfo1.GetUniqueID() > 0)
        {
            Slot.m_Type = INVEN_SLOT_TYPE.eIST_2SLOT;
            Slot.m_ListContainer = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetCard2Slot();
            UIListItemContainer cardSlotUI = Slot.m_ListContainer.GetComponent<UIListItemContainer>();
            cardSlotUI.BuildFinderData();
            // Card 1
            Slot.m_InvenSlot[0] = new InvenSlotElement();
            Slot.m_InvenSlot[0].m_Enchant = cardSlotUI.FindElement("Slot1Card_Enchant").gameObject;
            Slot.m_InvenSlot[0].m_Grade = cardSlotUI.FindElement("Slot1Card_Grade").gameObject;
            Slot.m_InvenSlot[0].m_Kind = cardSlotUI.FindElement("Slot1Card_Kind").gameObject;
            Slot.m_InvenSlot[0].m_KindBG = cardSlotUI.FindElement("Slot1Card_Kind_BG").gameObject;
            Slot.m_InvenSlot[0].m_Logo = cardSlotUI.FindElement("Slot1Card_Logo").gameObject;
            Slot.m_InvenSlot[0].m_MainPosition = cardSlotUI.FindElement("Slot1Card_MainPosition").gameObject;
            Slot.m_InvenSlot[0].m_Photo = cardSlotUI.FindElement("Slot1Card_Photo").gameObject;
            Slot.m_InvenSlot[0].m_PlayerName = cardSlotUI.GetTextElement("Slot1Card_PlayerName").gameObject;
            Slot.m_InvenSlot[0].m_Icon = cardSlotUI.FindElement("Slot1Card_EliteGrade").gameObject;
            Slot.m_InvenSlot[0].SetSlotInfo(playerinfo1);

            // Filled cell: click area on, select, empty and unable-change covers off.
            Slot.m_ClickEventArea[0] = cardSlotUI.FindElement("Slot1Card_ClickEventArea").gameObject;
            Slot.m_ClickEventArea[0].SetActive(true);
            Slot.m_Cover_Select[0] = cardSlotUI.FindElement("Slot1Card_Select").gameObject;
            Slot.m_Cover_Select[0].SetActive(false);
            Slot.m_Cover_Empty[0] = cardSlotUI.FindElement("Slot1Card_Empty").gameObject;
            Slot.m_Cover_Empty[0].SetActive(false);
            Slot.m_Cover_UnableChange[0] = cardSlotUI.FindElement("Slot1Card_UnableChange").gameObject;
            Slot.m_Cover_UnableChange[0].SetActive(false);
            
            // Card 2
            if(playerinfo2.GetUniqueID() > 0)
            {
                Slot.m_InvenSlot[1] = new InvenSlotElement();
                Slot.m_InvenSlot[1].m_Enchant = cardSlotUI.FindElement("Slot2Card_Enchant").gameObject;
                Slot.m_InvenSlot[1].m_Grade = cardSlotUI.FindElement("Slot2Card_Grade").gameObject;
                Slot.m_InvenSlot[1].m_Kind = cardSlotUI.FindElement("Slot2Card_Kind").gameObject;
                Slot.m_InvenSlot[1].m_KindBG = cardSlotUI.FindElement("Slot2Card_Kind_BG").gameObject;
                Slot.m_InvenSlot[1].m_Logo = cardSlotUI.FindElement("Slot2Card_Logo").gameObject;
                Slot.m_InvenSlot[1].m_MainPosition = cardSlotUI.FindElement("Slot2Card_MainPosition").gameObject;
                Slot.m_InvenSlot[1].m_Photo = cardSlotUI.FindElement("Slot2Card_Photo").gameObject;
                Slot.m_InvenSlot[1].m_PlayerName = cardSlotUI.GetTextElement("Slot2Card_PlayerName").gameObject;
                Slot.m_InvenSlot[1].m_Icon = cardSlotUI.FindElement("Slot2Card_EliteGrade").gameObject;
                Slot.m_InvenSlot[1].SetSlotInfo(playerinfo2);

                Slot.m_ClickEventArea[1] = cardSlotUI.FindElement("Slot2Card_ClickEventArea").gameObject;
                Slot.m_ClickEventArea[1].SetActive(true);
                Slot.m_Cover_Select[1] = cardSlotUI.FindElement("Slot2Card_Select").gameObject;
                Slot.m_Cover_Select[1].SetActive(false);
                Slot.m_Cover_Empty[1] = cardSlotUI.FindElement("Slot2Card_Empty").gameObject;
                Slot.m_Cover_Empty[1].SetActive(false);
                Slot.m_Cover_UnableChange[1] = cardSlotUI.FindElement("Slot2Card_UnableChange").gameObject;
                Slot.m_Cover_UnableChange[1].SetActive(false);
            }
            // Card 2가 존재하지 않은 경우
            else
            {
                // Missing second card: click area off so it cannot be chosen, empty cover on.
                Slot.m_ClickEventArea[1] = cardSlotUI.FindElement("Slot2Card_ClickEventArea").gameObject;
                Slot.m_ClickEventArea[1].SetActive(false);
                Slot.m_Cover_Select[1] = cardSlotUI.FindElement("Slot2Card_Select").gameObject;
                Slot.m_Cover_Select[1].SetActive(false);
                Slot.m_Cover_Empty[1] = cardSlotUI.FindElement("Slot2Card_Empty").gameObject;
                Slot.m_Cover_Empty[1].SetActive(true);
                Slot.m_Cover_UnableChange[1] = cardSlotUI.FindElement("Slot2Card_UnableChange").gameObject;
                Slot.m_Cover_UnableChange[1].SetActive(false);
            }
        }
        else
        {
            Slot.m_Type = INVEN_SLOT_TYPE.eIST_2SLOT_EMPTY;
            Slot.m_ListContainer = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetCard2SlotEmpty();
        }
    }

    private void CreateFourSlotCard(PlayerCard playerinfo1, PlayerCard playerinfo2, PlayerCard playerinfo3, PlayerCard playerinfo4, out Inven4Slot Slot)
    {
        // Cells 0 and 1 expect card objects; cells 2 and 3 also accept null, which hides the whole
        // cell with no empty cover, while a card with unique id 0 or less shows the empty cover.
        Slot = new Inven4Slot();

        if(playerinfo1.GetUniqueID() > 0)
        {
            Slot.m_Type = INVEN_SLOT_TYPE.eIST_4SLOT;
            Slot.m_ListContainer = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetCard4Slot();
            UIListItemContainer cardSlotUI = Slot.m_ListContainer.GetComponent<UIListItemContainer>();
            cardSlotUI.BuildFinderData();

            // Card 1
            Slot.m_InvenSlot[0] = new InvenSlotElement();
            Slot.m_InvenSlot[0].m_Enchant = cardSlotUI.FindElement("Slot1Card_Enchant").gameObject;
            Slot.m_InvenSlot[0].m_Grade = cardSlotUI.FindElement("Slot1Card_Grade").gameObject;
            Slot.m_InvenSlot[0].m_Kind = cardSlotUI.FindElement("Slot1Card_Kind").gameObject;
            Slot.m_InvenSlot[0].m_KindBG = cardSlotUI.FindElement("Slot1Card_Kind_BG").gameObject;
            Slot.m_InvenSlot[0].m_Logo = cardSlotUI.FindElement("Slot1Card_Logo").gameObject;
            Slot.m_InvenSlot[0].m_MainPosition = cardSlotUI.FindElement("Slot1Card_MainPosition").gameObject;
            Slot.m_InvenSlot[0].m_Photo = cardSlotUI.FindElement("Slot1Card_Photo").gameObject;
            Slot.m_InvenSlot[0].m_PlayerName = cardSlotUI.GetTextElement("Slot1Card_PlayerName").gameObject;
            Slot.m_InvenSlot[0].m_Icon = cardSlotUI.FindElement("Slot1Card_EliteGrade").gameObject;
            Slot.m_InvenSlot[0].SetSlotInfo(playerinfo1);

            Slot.m_ClickEventArea[0] = cardSlotUI.FindElement("Slot1Card_ClickEventArea").gameObject;
            Slot.m_ClickEventArea[0].SetActive(true);
            Slot.m_Cover_Select[0] = cardSlotUI.FindElement("Slot1Card_Select").gameObject;
            Slot.m_Cover_Select[0].SetActive(false);
            Slot.m_Cover_Empty[0] = cardSlotUI.FindElement("Slot1Card_Empty").gameObject;
            Slot.m_Cover_Empty[0].SetActive(false);
            Slot.m_Cover_TargetEnchant[0] = cardSlotUI.FindElement("Slot1Card_Target_Enchant").gameObject;
            Slot.m_Cover_TargetEnchant[0].SetActive(false);
            Slot.m_Cover_TargetMix[0] = cardSlotUI.FindElement("Slot1Card_Target_Mix").gameObject;
            Slot.m_Cover_TargetMix[0].SetActive(false);
            Slot.m_Cover_TargetIrreversibleMix[0] = cardSlotUI.FindElement("Slot1Card_Target_IrreversibleMix").gameObject;
            Slot.m_Cover_TargetIrreversibleMix[0].SetActive(false);
            Slot.m_Cover_TargetIrreversibleRMix[0] = cardSlotUI.FindElement("Slot1Card_Target_IrreversibleRMix").gameObject;
            Slot.m_Cover_TargetIrreversibleRMix[0].SetActive(false);

            // Card 2
            Slot.m_InvenSlot[1] = new InvenSlotElement();
            Slot.m_InvenSlot[1].m_Enchant = cardSlotUI.FindElement("Slot2Card_Enchant").gameObject;
            Slot.m_InvenSlot[1].m_Grade = cardSlotUI.FindElement("Slot2Card_Grade").gameObject;
            Slot.m_InvenSlot[1].m_Kind = cardSlotUI.FindElement("Slot2Card_Kind").gameObject;
            Slot.m_InvenSlot[1].m_KindBG = cardSlotUI.FindElement("Slot2Card_Kind_BG").gameObject;
            Slot.m_InvenSlot[1].m_Logo = cardSlotUI.FindElement("Slot2Card_Logo").gameObject;
            Slot.m_InvenSlot[1].m_MainPosition = cardSlotUI.FindElement("Slot2Card_MainPosition").gameObject;
            Slot.m_InvenSlot[1].m_Photo = cardSlotUI.FindElement("Slot2Card_Photo").gameObject;
            Slot.m_InvenSlot[1].m_PlayerName = cardSlotUI.GetTextElement("Slot2Card_PlayerName").gameObject;
            Slot.m_InvenSlot[1].m_Icon = cardSlotUI.FindElement("Slot2Card_EliteGrade").gameObject;
            Slot.m_ClickEventArea[1] = cardSlotUI.FindElement("Slot2Card_ClickEventArea").gameObject;
            Slot.m_Cover_Select[1] = cardSlotUI.FindElement("Slot2Card_Select").gameObject;
            Slot.m_Cover_Empty[1] = cardSlotUI.FindElement("Slot2Card_Empty").gameObject;
            Slot.m_Cover_TargetEnchant[1] = cardSlotUI.FindElement("Slot2Card_Target_Enchant").gameObject;
            Slot.m_Cover_TargetMix[1] = cardSlotUI.FindElement("Slot2Card_Target_Mix").gameObject;
            Slot.m_Cover_TargetIrreversibleMix[1] = cardSlotUI.FindElement("Slot2Card_Target_IrreversibleMix").gameObject;
            Slot.m_Cover_TargetIrreversibleRMix[1] = cardSlotUI.FindElement("Slot2Card_Target_IrreversibleRMix").gameObject;
            // Cell 1's covers start off before the card check sets its click area and empty cover.
            Slot.m_Cover_Select[1].SetActive(false);
            Slot.m_Cover_TargetEnchant[1].SetActive(false);
            Slot.m_Cover_TargetMix[1].SetActive(false);
            Slot.m_Cover_TargetIrreversibleMix[1].SetActive(false);
            Slot.m_Cover_TargetIrreversibleRMix[1].SetActive(false);

            // playerinfo2 is read with no null check, so the caller passes a card object even for
            // an empty second cell.
            if(playerinfo2.GetUniqueID() > 0)
            {
                Slot.m_InvenSlot[1].SetSlotInfo(playerinfo2);
                Slot.m_ClickEventArea[1].SetActive(true);
                Slot.m_Cover_Empty[1].SetActive(false);
            }
            // Card 2가 존재하지 않은 경우
            else
            {
                Slot.m_ClickEventArea[1].SetActive(false);
                Slot.m_Cover_Empty[1].SetActive(true);
            }

			// Card 3
			Slot.m_InvenSlot[2] = new InvenSlotElement();
			Slot.m_InvenSlot[2].m_BG = cardSlotUI.FindElement("Slot3Card_Main_BG").gameObject;
			Slot.m_InvenSlot[2].m_Enchant = cardSlotUI.FindElement("Slot3Card_Enchant").gameObject;
			Slot.m_InvenSlot[2].m_Grade = cardSlotUI.FindElement("Slot3Card_Grade").gameObject;
			Slot.m_InvenSlot[2].m_Kind = cardSlotUI.FindElement("Slot3Card_Kind").gameObject;
			Slot.m_InvenSlot[2].m_KindBG = cardSlotUI.FindElement("Slot3Card_Kind_BG").gameObject;
			Slot.m_InvenSlot[2].m_Logo = cardSlotUI.FindElement("Slot3Card_Logo").gameObject;
			Slot.m_InvenSlot[2].m_MainPosition = cardSlotUI.FindElement("Slot3Card_MainPosition").gameObject;
			Slot.m_InvenSlot[2].m_Photo = cardSlotUI.FindElement("Slot3Card_Photo").gameObject;
			Slot.m_InvenSlot[2].m_PlayerName = cardSlotUI.GetTextElement("Slot3Card_PlayerName").gameObject;
			Slot.m_InvenSlot[2].m_Icon = cardSlotUI.FindElement("Slot3Card_EliteGrade").gameObject;
			Slot.m_ClickEventArea[2] = cardSlotUI.FindElement("Slot3Card_ClickEventArea").gameObject;
			Slot.m_Cover_Select[2] = cardSlotUI.FindElement("Slot3Card_Select").gameObject;
			Slot.m_Cover_Empty[2] = cardSlotUI.FindElement("Slot3Card_Empty").gameObject;
			Slot.m_Cover_TargetEnchant[2] = cardSlotUI.FindElement("Slot3Card_Target_Enchant").gameObject;
			Slot.m_Cover_TargetMix[2] = cardSlotUI.FindElement("Slot3Card_Target_Mix").gameObject;
			Slot.m_Cover_TargetIrreversibleMix[2] = cardSlotUI.FindElement("Slot3Card_Target_IrreversibleMix").gameObject;
			Slot.m_Cover_TargetIrreversibleRMix[2] = cardSlotUI.FindElement("Slot3Card_Target_IrreversibleRMix").gameObject;

			// A card object for cell 2 turns its covers off, then either fills the cell or shows
			// the empty cover.
			if(playerinfo3 != null)
			{
				Slot.m_Cover_Select[2].SetActive(false);
				Slot.m_Cover_TargetEnchant[2].SetActive(false);
				Slot.m_Cover_TargetMix[2].SetActive(false);
				Slot.m_Cover_TargetIrreversibleMix[2].SetActive(false);
				Slot.m_Cover_TargetIrreversibleRMix[2].SetActive(false);

				// Card 3가 존재한 경우
				if(playerinfo3.GetUniqueID() > 0)
				{
					// Every element of the cell is turned on before filling, undoing any off state
					// on the container.
					Slot.m_InvenSlot[2].m_BG.SetActive(true);
					Slot.m_InvenSlot[2].m_Enchant.SetActive(true);
					Slot.m_InvenSlot[2].m_Grade.SetActive(true);
					Slot.m_InvenSlot[2].m_Kind.SetActive(true);
					Slot.m_InvenSlot[2].m_KindBG.SetActive(true);
					Slot.m_InvenSlot[2].m_Logo.SetActive(true);
					Slot.m_InvenSlot[2].m_MainPosition.SetActive(true);
					Slot.m_InvenSlot[2].m_Photo.SetActive(true);
					Slot.m_InvenSlot[2].m_PlayerName.SetActive(true);
					Slot.m_InvenSlot[2].m_Icon.SetActive(true);
					Slot.m_InvenSlot[2].SetSlotInfo(playerinfo3);
					Slot.m_ClickEventArea[2].SetActive(true);
					Slot.m_Cover_Empty[2].SetActive(false);
				}
				// Card 3가 존재하지 않은 경우
				else
				{
					// A card with unique id 0 or less keeps the cell unclickable and shows the
					// empty cover.
					Slot.m_ClickEventArea[2].SetActive(false);
					Slot.m_Cover_Empty[2].SetActive(true);
				}
			}
			// Card 3가 없는 경우
			else
			{
				// No card object: every element and cover of cell 2 is off, so the cell shows
				// nothing at all.
				Slot.m_InvenSlot[2].m_BG.SetActive(false);
				Slot.m_InvenSlot[2].m_Enchant.SetActive(false);
				Slot.m_InvenSlot[2].m_Grade.SetActive(false);
				Slot.m_InvenSlot[2].m_Kind.SetActive(false);
				Slot.m_InvenSlot[2].m_KindBG.SetActive(false);
				Slot.m_InvenSlot[2].m_Logo.SetActive(false);
				Slot.m_InvenSlot[2].m_MainPosition.SetActive(false);
				Slot.m_InvenSlot[2].m_Photo.SetActive(false);
				Slot.m_InvenSlot[2].m_PlayerName.SetActive(false);
				Slot.m_InvenSlot[2].m_Icon.SetActive(false);
				Slot.m_ClickEventArea[2].SetActive(false);
				Slot.m_Cover_Select[2].SetActive(false);
				Slot.m_Cover_Empty[2].SetActive(false);
				Slot.m_Cover_TargetEnchant[2].SetActive(false);
				Slot.m_Cover_TargetMix[2].SetActive(false);
				Slot.m_Cover_TargetIrreversibleMix[2].SetActive(false);
				Slot.m_Cover_TargetIrreversibleRMix[2].SetActive(false);
			}

			// Card 4
			Slot.m_InvenSlot[3] = new InvenSlotElement();
			Slot.m_InvenSlot[3].m_BG = cardSlotUI.FindElement("Slot4Card_Main_BG").gameObject;
			Slot.m_InvenSlot[3].m_Enchant = cardSlotUI.FindElement("Slot4Card_Enchant").gameObject;
			Slot.m_InvenSlot[3].m_Grade = cardSlotUI.FindElement("Slot4Card_Grade").gameObject;
			Slot.m_InvenSlot[3].m_Kind = cardSlotUI.FindElement("Slot4Card_Kind").gameObject;
			Slot.m_InvenSlot[3].m_KindBG = cardSlotUI.FindElement("Slot4Card_Kind_BG").gameObject;
			Slot.m_InvenSlot[3].m_Logo = cardSlotUI.FindElement("Slot4Card_Logo").gameObject;
			Slot.m_InvenSlot[3].m_MainPosition = cardSlotUI.FindElement("Slot4Card_MainPosition").gameObject;
			Slot.m_InvenSlot[3].m_Photo = cardSlotUI.FindElement("Slot4Card_Photo").gameObject;
			Slot.m_InvenSlot[3].m_PlayerName = cardSlotUI.GetTextElement("Slot4Card_PlayerName").gameObject;
			Slot.m_InvenSlot[3].m_Icon = cardSlotUI.FindElement("Slot4Card_EliteGrade").gameObject;
			Slot.m_ClickEventArea[3] = cardSlotUI.FindElement("Slot4Card_ClickEventArea").gameObject;
			Slot.m_Cover_Select[3] = cardSlotUI.FindElement("Slot4Card_Select").gameObject;
			Slot.m_Cover_Empty[3] = cardSlotUI.FindElement("Slot4Card_Empty").gameObject;
			Slot.m_Cover_TargetEnchant[3] = cardSlotUI.FindElement("Slot4Card_Target_Enchant").gameObject;
			Slot.m_Cover_TargetMix[3] = cardSlotUI.FindElement("Slot4Card_Target_Mix").gameObject;
			Slot.m_Cover_TargetIrreversibleMix[3] = cardSlotUI.FindElement("Slot4Card_Target_IrreversibleMix").gameObject;
			Slot.m_Cover_TargetIrreversibleRMix[3] = cardSlotUI.FindElement("Slot4Card_Target_IrreversibleRMix").gameObject;
			
			// Cell 3 follows the same three cases as cell 2.
			if(playerinfo4 != null)
			{
				Slot.m_Cover_Select[3].SetActive(false);
				Slot.m_Cover_TargetEnchant[3].SetActive(false);
				Slot.m_Cover_TargetMix[3].SetActive(false);
				Slot.m_Cover_TargetIrreversibleMix[3].SetActive(false);
				Slot.m_Cover_TargetIrreversibleRMix[3].SetActive(false);

				// Card 4가 존재한 경우
				if(playerinfo4.GetUniqueID() > 0)
				{
					Slot.m_InvenSlot[3].m_BG.SetActive(true);
					Slot.m_InvenSlot[3].m_Enchant.SetActive(true);
					Slot.m_InvenSlot[3].m_Grade.SetActive(true);
					Slot.m_InvenSlot[3].m_Kind.SetActive(true);
					Slot.m_InvenSlot[3].m_KindBG.SetActive(true);
					Slot.m_InvenSlot[3].m_Logo.SetActive(true);
					Slot.m_InvenSlot[3].m_MainPosition.SetActive(true);
					Slot.m_InvenSlot[3].m_Photo.SetActive(true);
					Slot.m_InvenSlot[3].m_PlayerName.SetActive(true);
					Slot.m_InvenSlot[3].m_Icon.SetActive(true);
					Slot.m_InvenSlot[3].SetSlotInfo(playerinfo4);
					Slot.m_ClickEventArea[3].SetActive(true);
					Slot.m_Cover_Empty[3].SetActive(false);
				}
				// Card 4가 존재하지 않은 경우
				else
				{
					Slot.m_ClickEventArea[3].SetActive(false);
					Slot.m_Cover_Empty[3].SetActive(true);
				}
			}
			// Card 4가 없는 경우
			else
			{
				Slot.m_InvenSlot[3].m_BG.SetActive(false);
				Slot.m_InvenSlot[3].m_Enchant.SetActive(false);
				Slot.m_InvenSlot[3].m_Grade.SetActive(false);
				Slot.m_InvenSlot[3].m_Kind.SetActive(false);
				Slot.m_InvenSlot[3].m_KindBG.SetActive(false);
				Slot.m_InvenSlot[3].m_Logo.SetActive(false);
				Slot.m_InvenSlot[3].m_MainPosition.SetActive(false);
				Slot.m_InvenSlot[3].m_Photo.SetActive(false);
				Slot.m_InvenSlot[3].m_PlayerName.SetActive(false);
				Slot.m_InvenSlot[3].m_Icon.SetActive(false);
				Slot.m_ClickEventArea[3].SetActive(false);
				Slot.m_Cover_Select[3].SetActive(false);
				Slot.m_Cover_Empty[3].SetActive(false);
				Slot.m_Cover_TargetEnchant[3].SetActive(false);
				Slot.m_Cover_TargetMix[3].SetActive(false);
				Slot.m_Cover_TargetIrreversibleMix[3].SetActive(false);
				Slot.m_Cover_TargetIrreversibleRMix[3].SetActive(false);
			}
        }
        else
        {
            // Empty row: only empty covers are bound and no click areas, so CheckClickArea skips
            // it. Cells 2 and 3 both follow playerinfo3: null hides their covers, a card object
            // shows them.
            Slot.m_Type = INVEN_SLOT_TYPE.eIST_4SLOT_EMPTY;
            Slot.m_ListContainer = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetCard4SlotEmpty();
            UIListItemContainer cardSlotUI = Slot.m_ListContainer.GetComponent<UIListItemContainer>();
            cardSlotUI.BuildFinderData();

            // Card 1
            Slot.m_Cover_Empty[0] = cardSlotUI.FindElement("Slot1Card_Empty").gameObject;
            Slot.m_Cover_Empty[0].SetActive(true);

            // Card 2
            Slot.m_Cover_Empty[1] = cardSlotUI.FindElement("Slot2Card_Empty").gameObject;
            Slot.m_Cover_Empty[1].SetActive(true);

            // Card 3, Card 4
            if(playerinfo3 == null)
            {
                Slot.m_Cover_Empty[2] = cardSlotUI.FindElement("Slot3Card_Empty").gameObject;
                Slot.m_Cover_Empty[2].SetActive(false);
                Slot.m_Cover_Empty[3] = cardSlotUI.FindElement("Slot4Card_Empty").gameObject;
                Slot.m_Cover_Empty[3].SetActive(false);
            }
            else
            {
                Slot.m_Cover_Empty[2] = cardSlotUI.FindElement("Slot3Card_Empty").gameObject;
                Slot.m_Cover_Empty[2].SetActive(true);
                Slot.m_Cover_Empty[3] = cardSlotUI.FindElement("Slot4Card_Empty").gameObject;
                Slot.m_Cover_Empty[3].SetActive(true);
            }
        }
    }

    public void ClearTwoSlotInven()
    {
        // Returns each row's container to the card manager through the destroy method for its
        // type, then empties the row list and the scroll list.
        for(int i = 0;i < m_TwoSlotInvenList.Count;i++)
        {
            if(m_TwoSlotInvenList[i].m_Type == INVEN_SLOT_TYPE.eIST_2SLOT)
            {
                GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.Destroy2Slot(m_TwoSlotInvenList[i].m_ListContainer);
            }
            else if(m_TwoSlotInvenList[i].m_Type == INVEN_SLOT_TYPE.eIST_2SLOT_EMPTY)
            {
                GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.Destroy2SlotEmpty(m_TwoSlotInvenList[i].m_ListContainer);
            }
            else if(m_TwoSlotInvenList[i].m_Type == INVEN_SLOT_TYPE.eIST_ADDSLOT)
            {
                GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.Destroy2SlotAdd(m_TwoSlotInvenList[i].m_ListContainer);
            }
        }
        m_TwoSlotInvenList.Clear();
        m_UITwoSlotInvenList.GetComponent<UIScrollList>().ClearList(false);
    }

    public void ClearFourSlotInven()
    {
        // Same for four-card rows, which are only card or empty types.
        for (int i = 0; i < m_FourSlotInvenList.Count; i++)
        {
            if (m_FourSlotInvenList[i].m_Type == INVEN_SLOT_TYPE.eIST_4SLOT)
            {
                GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.Destroy4Slot(m_FourSlotInvenList[i].m_ListContainer);
            }
            else if(m_FourSlotInvenList[i].m_Type == INVEN_SLOT_TYPE.eIST_4SLOT_EMPTY)
            {
                GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.Destroy4SlotEmpty(m_FourSlotInvenList[i].m_ListContainer);
            }
        }
        m_FourSlotInvenList.Clear();
        m_UIFourSlotInvenList.GetComponent<UIScrollList>().ClearList(false);
    }

    public void ClearTwoSlotInven_SelectCover()
    {
        // The null check skips cells never bound, such as those of empty and add-slot rows.
        for(int i = 0;i < m_TwoSlotInvenList.Count;i++)
        {
            for(int j = 0; j < 2; ++j)
            {
                if(m_TwoSlotInvenList[i].m_Cover_Select[j] != null)
                {
                    m_TwoSlotInvenList[i].m_Cover_Select[j].SetActive(false);
                }
            }
        }
    }

    public void ClearTwoSlotInven_UnableChangeCover()
    {
        // Hides every bound unable-change cover in the two-card list.
        for(int i = 0;i < m_TwoSlotInvenList.Count;i++)
        {
            for(int j = 0; j < 2; ++j)
            {
                if(m_TwoSlotInvenList[i].m_Cover_UnableChange[j] != null)
                {
                    m_TwoSlotInvenList[i].m_Cover_UnableChange[j].SetActive(false);
                }
            }
        }
    }

    public void ClearFourSlotInven_SelectCover()
    {
        // Hides every bound selection cover in the four-card list.
        for(int i = 0;i < m_FourSlotInvenList.Count;i++)
        {
            for(int j = 0; j < 4; ++j)
            {
                if(m_FourSlotInvenList[i].m_Cover_Select[j] != null)
                {
                    m_FourSlotInvenList[i].m_Cover_Select[j].SetActive(false);
                }
            }
        }
    }

    public int GetSelectedTwoSlotInven()
    {
        // Maps the last clicked control to a flat card index row * 2 + cell, e.g. row 3 cell 1
        // gives 7.
        IUIObject select = m_UITwoSlotInvenList.GetComponent<UIScrollList>().LastClickedControl;
        int returnCount = -1;
        if(select != null)
        {
            for(int j = 0; j < m_TwoSlotInvenList.Count; ++j)
            {
                int iSel = m_TwoSlotInvenList[j].CheckClickArea(select.gameObject);

                if(iSel != -1)
                {
                    returnCount = j * 2 + iSel;
                    break;
                }                
                else if (m_TwoSlotInvenList[j].CheckAddSlot(select.gameObject) == true)
                {
                    returnCount = 100;
                    break;
                }
            }
        }
        return returnCount;
    }

    public int GetSelectedFourSlotInven()
    {
        // Flat index row * 4 + cell, e.g. row 2 cell 3 gives 11; -1 when nothing matches.
        IUIObject select = m_UIFourSlotInvenList.GetComponent<UIScrollList>().LastClickedControl;
        int returnCount = -1;
        if(select != null)
        {
            for(int j = 0; j < m_FourSlotInvenList.Count; ++j)
            {
                int iSel = m_FourSlotInvenList[j].CheckClickArea(select.gameObject);

                if(iSel != -1)
                {
                    returnCount = j * 4 + iSel;
                    break;
                }
            }
        }
        return returnCount;
    }

    public void SetActive_TwoSlotInvenSelect(PLAYERCARD_SLOT_TYPE slotType, int selectIndex, bool bActive)
    {
        switch(slotType)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
            {
                // Reverses the flat index, e.g. 7 gives row 3 and cell 1; only inventory slot
                // types act.
                int index = selectIndex / 2;
                int unitIndex = selectIndex % 2;
                m_TwoSlotInvenList[index].m_Cover_Select[unitIndex].SetActive(bActive);
            }
            break;
        }
    }
    public void SetActive_FourSlotInvenSelect(PLAYERCARD_SLOT_TYPE slotType, int selectIndex, bool bActive)
    {
        switch(slotType)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
            {
                // Four-card reversal, e.g. 11 gives row 2 and cell 3.
                int index = selectIndex / 4;
                int unitIndex = selectIndex % 4;
                m_FourSlotInvenList[index].m_Cover_Select[unitIndex].SetActive(bActive);
            }
            break;
        }
    }

    public void SetActive_UnableChange(PLAYERCARD_SLOT_TYPE slotType, int selectIndex)
    {
        switch(slotType)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
            {
                // Uses the two-card layout, so the index is row * 2 + cell.
                int index = selectIndex / 2;
                int unitIndex = selectIndex % 2;
                m_TwoSlotInvenList[index].m_Cover_UnableChange[unitIndex].SetActive(true);
            }
            break;
        }
    }

    public void SetCover_TargetEnchant(PLAYERCARD_SLOT_TYPE slotType, int selectIndex)
    {
        switch(slotType)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
            {
                // Four-card index; this method only turns the cover on.
                int index = selectIndex / 4;
                int unitIndex = selectIndex % 4;
                m_FourSlotInvenList[index].m_Cover_TargetEnchant[unitIndex].SetActive(true);
            }
            break;
        }
    }

    public void SetCover_TargetMix(PLAYERCARD_SLOT_TYPE slotType, int selectIndex, bool bActive)
    {
        switch(slotType)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
            {
                // Four-card index; bActive decides whether the mix cover is shown.
                int index = selectIndex / 4;
                int unitIndex = selectIndex % 4;
                m_FourSlotInvenList[index].m_Cover_TargetMix[unitIndex].SetActive(bActive);
            }
            break;
        }
    }

    public void SetCover_TargetIrreversibleMix(PLAYERCARD_SLOT_TYPE slotType, int selectIndex)
    {
        switch (slotType)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                {
                    // Four-card index; turns the irreversible mix cover on.
                    int index = selectIndex / 4;
                    int unitIndex = selectIndex % 4;
                    m_FourSlotInvenList[index].m_Cover_TargetIrreversibleMix[unitIndex].SetActive(true);
                }
                break;
        }
    }

    public void SetCover_TargetIrreversibleRMix(PLAYERCARD_SLOT_TYPE slotType, int selectIndex)
    {
        switch(slotType)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                {
                    // Four-card index; turns the irreversible R mix cover on.
                    int index = selectIndex / 4;
                    int unitIndex = selectIndex % 4;
                    m_FourSlotInvenList[index].m_Cover_TargetIrreversibleRMix[unitIndex].SetActive(true);
                }
                break;
        }
    }

	public bool IsActive_PlayerCardDetailPopup()
	{
		// Reports the detail popup's own active flag.
		return m_PlayerCardDetail_Popup.activeSelf;
	}
	
	public void SetActive_PlayerCardDetailPopup(bool bActive)
	{
        // Opening plays the audio on the Eff_Popup object; both popup displays then follow the
        // popup's visibility.
        if(bActive == true)
            GameObject.Find("Eff_Popup").audio.Play();

        m_PlayerCardDetail_Popup.SetActive(bActive);
        m_SelectedPlayerCardPopupDisplay1.SetActive(bActive);
        m_SelectedPlayerCardPopupDisplay2.SetActive(bActive);
	}
	
	public void DisplaySelectedCardDetailInfo(PlayerCard cardinfo)
	{
        // Moves the tutorial button to z -6.0 and activates tutorial 13 for card types 1 and 3,
        // tutorial 14 for any other type.
        GlobalUIManager.ChangeTutorialBtnZPos(-6.0f);
        if (cardinfo.GetCardType() == 1 ||
            cardinfo.GetCardType() == 3)
        {
            GlobalData.GetTutorialManager().ActiveTutorial(13, false);
        }
        else
        {
            GlobalData.GetTutorialManager().ActiveTutorial(14, false);
        }
        GlobalUIManager.EnableTutorialBtn(true);

		// Each call adds 1 to the detail-view mission record.
		GlobalData.GetLevelManager().m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.LOOK_PLAYERCARD_DETAIL, 1, true);

		// Display 1 shows the card at the front anchor and display 2 at the back anchor; each
		// anchor is shown only for the position read.
		m_SelectedPlayerCardPopupDisplay1.DisplayPlayerCard(cardinfo);
		m_DetailGroup_CardInfo_FrontPos.SetActive(true);
		m_SelectedPlayerCardPopupDisplay1.AdjustPos(m_DetailGroup_CardInfo_FrontPos.transform.position);
		m_DetailGroup_CardInfo_FrontPos.SetActive(false);

		m_SelectedPlayerCardPopupDisplay2.DisplayPlayerCard(cardinfo);
		m_DetailGroup_CardInfo_BackPos.SetActive(true);
		m_SelectedPlayerCardPopupDisplay2.AdjustPos(m_DetailGroup_CardInfo_BackPos.transform.position);
		m_DetailGroup_CardInfo_BackPos.SetActive(false);

		m_PlayerCard_BaseInfo.initialize(cardinfo.GetCardID ());
		m_DetailGroup_CardExpGauge.GetComponent<UIProgressBar>().Value = cardinfo.GetCurrentExpRate ();
		// Card type casts to PLAYERCARD_SLOT_TYPE: equipped and inventory batters share one
		// branch, as do pitchers, and other values fill neither group.
		switch((PLAYERCARD_SLOT_TYPE)cardinfo.GetCardType())
		{
		case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
		case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
			{
				m_DetailGroup_Def_Position_Group.SetActive(true);
				m_DetailGroup_Pitch_Grip_Group.SetActive(false);

				// Each of 8 positions with a value above 0 is shown and colored by grade; a value
				// of 0 or less hides it.
				for(int i = 0;i < 8;i++)
				{
					if(cardinfo.GetBatterPosValue(i) > 0)
					{
						m_DetailGroup_Position_Group_Element[i].SetActive(true);
						SetPositionMat(m_DetailGroup_Position_Group_Element[i].gameObject , cardinfo.GetBatterPosValue(i));
					}
					else
					{
						m_DetailGroup_Position_Group_Element[i].SetActive(false);
					}
				}
				
				m_DetailGroup_Baseinfo_Uptext[0].GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220058u);
				m_DetailGroup_Baseinfo_Downtext[0].GetComponent<SpriteText>().Text = m_PlayerCard_BaseInfo.GetBackNo().ToString();
				m_DetailGroup_Baseinfo_Uptext[1].GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220059u);
                // The hand label id is a base id plus the card's hand value.
                uint index = 220213u + (uint)m_PlayerCard_BaseInfo.GetHand();
				m_DetailGroup_Baseinfo_Downtext[1].GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(index);
				// Base info rows 2 to 5 are blanked so text from an earlier card does not remain.
				m_DetailGroup_Baseinfo_Uptext[2].GetComponent<SpriteText>().Text = string.Empty;
				m_DetailGroup_Baseinfo_Downtext[2].GetComponent<SpriteText>().Text = string.Empty;
				m_DetailGroup_Baseinfo_Uptext[3].GetComponent<SpriteText>().Text = string.Empty;
				m_DetailGroup_Baseinfo_Downtext[3].GetComponent<SpriteText>().Text = string.Empty;
				m_DetailGroup_Baseinfo_Uptext[4].GetComponent<SpriteText>().Text = string.Empty;
				m_DetailGroup_Baseinfo_Downtext[4].GetComponent<SpriteText>().Text = string.Empty;
				m_DetailGroup_Baseinfo_Uptext[5].GetComponent<SpriteText>().Text = string.Empty;
				m_DetailGroup_Baseinfo_Downtext[5].GetComponent<SpriteText>().Text = string.Empty;

				m_DetailGroup_Recordinfo_Uptext[0].GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString (220045u);
				// Average is shown with three decimals, e.g. 0.2876 shows 0.288.
				m_DetailGroup_Recordinfo_Downtext[0].GetComponent<SpriteText>().Text = string.Format("{0:F3}", cardinfo.GetTotalRecord().GetAVG());
				m_DetailGroup_Recordinfo_Uptext[1].GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString (220046u);
				m_DetailGroup_Recordinfo_Downtext[1].GetComponent<SpriteText>().Text = cardinfo.GetTotalRecord().GetHits().ToString();
				m_DetailGroup_Recordinfo_Uptext[2].GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString (220047u);
				m_DetailGroup_Recordinfo_Downtext[2].GetComponent<SpriteText>().Text = cardinfo.GetTotalRecordValue(PLAYERCARD_RECORD.RBI).ToString();
				m_DetailGroup_Recordinfo_Uptext[3].GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString (220048u);
				m_DetailGroup_Recordinfo_Downtext[3].GetComponent<SpriteText>().Text = cardinfo.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN).ToString();
				m_DetailGroup_Recordinfo_Uptext[4].GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString (220049u);
				m_DetailGroup_Recordinfo_Downtext[4].GetComponent<SpriteText>().Text = cardinfo.GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS).ToString();
				m_DetailGroup_Recordinfo_Uptext[5].GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString (220068u);
				m_DetailGroup_Recordinfo_Downtext[5].GetComponent<SpriteText>().Text = cardinfo.GetTotalRecordValue(PLAYERCARD_RECORD.BALLS).ToString();
			}
			break;
		case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
		case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
			{
				m_DetailGroup_Def_Position_Group.SetActive(false);
				m_DetailGroup_Pitch_Grip_Group.SetActive(true);

				// Three pitcher position values are read from sub positions 10, 11 and 12 for i 0
				// to 2.
				for(int i = 0;i < 3;i++)
				{
					SetPositionMat(m_DetailGroup_Grip_PitcherPosValue[i], (int)m_PlayerCard_BaseInfo.GetPitcherPositionStat((BPLAYER_SUB_POSITION)(i + 10)));
				}
				// Each of 8 pitch types with value above 0 shows its icon and value; the icon
				// loads from UITexture/Materials/{name}_mat. With a null icon name both elements
				// are shown but keep their previous material and value grade.
				for(int i = 0;i < 8; i++)
				{
					if(cardinfo.GetPitcherPitchValue((BPLAYER_PITCH)i) > 0)
					{
						m_DetailGroup_Grip_Group_Element[i].SetActive(true);
						m_DetailGroup_Grip_Group_Element_Value[i].SetActive(true);
						if(m_PlayerCard_BaseInfo.GetPitcherPitchIconFileName((BPLAYER_PITCH)i) != null)
						{
							string str = "UITexture/Materials/" + m_PlayerCard_BaseInfo.GetPitcherPitchIconFileName((BPLAYER_PITCH)i) + "_mat";
							Material mat = Resources.Load (str) as Material;
							m_DetailGroup_Grip_Group_Element[i].GetComponent<UIButton>().SetMaterial(mat);
							SetPositionMat(m_DetailGroup_Grip_Group_Element_Value[i], cardinfo.GetPitcherPitchValue((BPLAYER_PITCH)i));
						}
					}
					else
					{
						m_DetailGroup_Grip_Group_Element[i].SetActive(false);
						m_DetailGroup_Grip_Group_Element_Value[i].SetActive(false);
					}
				}

				m_DetailGroup_Baseinfo_Uptext[0].GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString (220058u);
				m_DetailGroup_Baseinfo_Downtext[0].GetComponent<SpriteText>().Text = m_PlayerCard_BaseInfo.GetBackNo().ToString();
                uint index = 220213u + (uint)m_PlayerCard_BaseInfo.GetHand();
				m_DetailGroup_Baseinfo_Uptext[1].GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString (220059u);
				m_DetailGroup_Baseinfo_Downtext[1].GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(index);
				m_DetailGroup_Baseinfo_Uptext[2].GetComponent<SpriteText>().Text = string.Empty;
				m_DetailGroup_Baseinfo_Downtext[2].GetComponent<SpriteText>().Text = string.Empty;
				m_DetailGroup_Baseinfo_Uptext[3].GetComponent<SpriteText>().Text = string.Empty;
				m_DetailGroup_Baseinfo_Downtext[3].GetComponent<SpriteText>().Text = string.Empty;
				m_DetailGroup_Baseinfo_Uptext[4].GetComponent<SpriteText>().Text = string.Empty;
				m_DetailGroup_Baseinfo_Downtext[4].GetComponent<SpriteText>().Text = string.Empty;
				m_DetailGroup_Baseinfo_Uptext[5].GetComponent<SpriteText>().Text = string.Empty;
				m_DetailGroup_Baseinfo_Downtext[5].GetComponent<SpriteText>().Text = string.Empty;

				m_DetailGroup_Recordinfo_Uptext[0].GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString (220038u);
                // ERA is shown with two decimals.
                m_DetailGroup_Recordinfo_Downtext[0].GetComponent<SpriteText>().Text = string.Format("{0:F2}", cardinfo.GetTotalRecord().GetERA());
                m_DetailGroup_Recordinfo_Uptext[1].GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString (220039u);

                // Outs are shown as innings: 20 outs give 6 and 2, shown as 6 2/3, while 18 outs
                // show just 6.
                int inning = cardinfo.GetTotalRecordValue(PLAYERCARD_RECORD.OUTS);
                int inningCount = inning / 3;
                int totalOut = inning % 3;
                if(totalOut == 0)
                {
                    m_DetailGroup_Recordinfo_Downtext[1].GetComponent<SpriteText>().Text = inningCount.ToString();
                }
                else
                {
                    m_DetailGroup_Recordinfo_Downtext[1].GetComponent<SpriteText>().Text = inningCount + " " + totalOut + "/3";
                }

                m_DetailGroup_Recordinfo_Uptext[2].GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString (220071u);
                m_DetailGroup_Recordinfo_Downtext[2].GetComponent<SpriteText>().Text = cardinfo.GetTotalRecordValue(PLAYERCARD_RECORD.WIN).ToString();
                m_DetailGroup_Recordinfo_Uptext[3].GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString (220072u);
                m_DetailGroup_Recordinfo_Downtext[3].GetComponent<SpriteText>().Text = cardinfo.GetTotalRecordValue(PLAYERCARD_RECORD.LOSE).ToString();
                m_DetailGroup_Recordinfo_Uptext[4].GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString (220070u);
                m_DetailGroup_Recordinfo_Downtext[4].GetComponent<SpriteText>().Text = cardinfo.GetTotalRecordValue(PLAYERCARD_RECORD.HOLD).ToString();
                m_DetailGroup_Recordinfo_Uptext[5].GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString (220042u);
                m_DetailGroup_Recordinfo_Downtext[5].GetComponent<SpriteText>().Text = cardinfo.GetTotalRecordValue(PLAYERCARD_RECORD.SAVE).ToString();

			}
			break;
		}
	}
    private void SetPositionMat(GameObject go , int positionValue)
    {
        // Strict thresholds: above 90 S, above 85 A, above 80 B, above 70 C, above 60 D, above 50
        // E, else F. Boundaries fall to the lower grade, e.g. 90 gets A and 50 gets F.
        if(positionValue > 90)
        {
            go.GetComponent<UIButton>().SetMaterial(m_DetailGroup_PositionLevelMaterial[0]);
        }
        else if(positionValue > 85)
        {
            go.GetComponent<UIButton>().SetMaterial(m_DetailGroup_PositionLevelMaterial[1]);
        }
        else if(positionValue > 80)
        {
            go.GetComponent<UIButton>().SetMaterial(m_DetailGroup_PositionLevelMaterial[2]);
        }
        else if(positionValue > 70)
        {
            go.GetComponent<UIButton>().SetMaterial(m_DetailGroup_PositionLevelMaterial[3]);
        }
        else if(positionValue > 60)
        {
            go.GetComponent<UIButton>().SetMaterial(m_DetailGroup_PositionLevelMaterial[4]);
        }
        else if(positionValue > 50)
        {
            go.GetComponent<UIButton>().SetMaterial(m_DetailGroup_PositionLevelMaterial[5]);
        }
        else
        {
            go.GetComponent<UIButton>().SetMaterial(m_DetailGroup_PositionLevelMaterial[6]);
        }
    }
    
	public bool IsActive_UseItemPopup()
	{
		// Reports the use-item popup's own active flag.
		return m_UseItemPopup.activeSelf;
	}
	public void SetActive_UseItemPopup(bool bActive)
	{
		m_UseItemPopup.SetActive(bActive);

    }

	public void SetInfo_UseItem(LINEUP_USEITEMDLG_TYPE useItemdlgType, PlayerCard cardinfo, int nItemCount)
    {
        // Card info is shown only when a card is passed; null hides that section.
        if(cardinfo != null)
        {
            m_UseItemPopup_CardInfo.SetActive(true);
            m_PlayerCard_BaseInfo.initialize(cardinfo.GetCardID());
            string position = null;
            // Defense positions 1 and 101 show the card's sub position; others show the main
            // position.
            if(cardinfo.GetDefensePosition() == 1 || cardinfo.GetDefensePosition() == 101)
            {
                position = Utility.GetCardPositionCompactName((int)m_PlayerCard_BaseInfo.GetSubPosition());
            }
            else
            {
                position = Utility.GetCardPositionCompactName((int)m_PlayerCard_BaseInfo.GetMainPosition());
            }
            m_UseItemPopup_PlayerName.GetComponent<SpriteText>().Text =
                m_PlayerCard_BaseInfo.GetYear().ToString().Substring(2) + " " +
                m_PlayerCard_BaseInfo.GetName() + 
                " (" + position + ")";
            m_UseItemPopup_PlayerGrade.GetComponent<SpriteText>().Text = m_PlayerCard_BaseInfo.GetGrade().ToString();
            m_UseItemPopup_PlayerStamina.GetComponent<UIProgressBar>().Value = cardinfo.GetLeagueStaminaRate();
            // Condition again indexes m_ConditioinPath, so it must be 0 to 4.
            m_UseItemPopup_PlayerCondition.GetComponent<UIButton>().SetTexture((Texture2D)Resources.Load(m_ConditioinPath[cardinfo.GetCondition()]));
        }
        else
        {
            m_UseItemPopup_CardInfo.SetActive(false);
        }
        // Each dialog type sets a shop jump target, the title and item name, and shows exactly one
        // of the two description texts; a type with no case leaves them as they were.
        switch (useItemdlgType)
        {
            case LINEUP_USEITEMDLG_TYPE.eTYPE_CONDITION:
            GlobalData.GetLevelManager().SetShopJump(3, 3300001);
                m_UseItemPopup_TilteText.GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString (220478u);
                m_UseItemPopup_DescText.SetActive(true);
                m_UseItemPopup_DescText.GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220221u);
                m_UseItemPopup_NameText.GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220225u);
                m_UseItemPopup_DescText2.SetActive(false);
                break;
            case LINEUP_USEITEMDLG_TYPE.eTYPE_STAMINA:
                GlobalData.GetLevelManager().SetShopJump(3, 3300002);
                m_UseItemPopup_TilteText.GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220479u);
                m_UseItemPopup_DescText.SetActive(true);
                m_UseItemPopup_DescText.GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220222u);
                m_UseItemPopup_NameText.GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220226u);
                m_UseItemPopup_DescText2.SetActive(false);
                break;
            case LINEUP_USEITEMDLG_TYPE.eTYPE_ADDBATTERINVEN:
                GlobalData.GetLevelManager().SetShopJump(3, 3300008);
                m_UseItemPopup_TilteText.GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString (220495u);
                m_UseItemPopup_DescText2.SetActive(true);
                m_UseItemPopup_DescText2.GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString (220320u);
                m_UseItemPopup_NameText.GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString (220321u);
                m_UseItemPopup_DescText.SetActive(false);
                break;
            case LINEUP_USEITEMDLG_TYPE.eTYPE_ADDPITCHERINVEN:
                GlobalData.GetLevelManager().SetShopJump(3, 3300007);
                m_UseItemPopup_TilteText.GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString (220496u);
                m_UseItemPopup_DescText2.SetActive(true);
                m_UseItemPopup_DescText2.GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString (220322u);
                m_UseItemPopup_NameText.GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString (220323u);
                m_UseItemPopup_DescText.SetActive(false);
                break;
        }

        // The count text is wrapped in two strings; a count of 0 or less disables OK.
        m_UseItemPopup_CountText.GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220223u) + nItemCount.ToString() + m_CommonStringTBL.GetString(220224u);
        if(nItemCount > 0)
        {
            m_UseItemPopup_OkBtn.GetComponent<UIButton>().controlIsEnabled = true;
        }
        else
        {
            m_UseItemPopup_OkBtn.GetComponent<UIButton>().controlIsEnabled = false;
        }
    }

    public void SetActive_EnchantPopup(bool bActive)
    {
        // Popup display 1 is hidden in both cases, while display 2 follows bActive.
        m_PlayerCardEnchantTry_Popup.SetActive(bActive);
        m_SelectedPlayerCardPopupDisplay1.SetActive(false);
        m_SelectedPlayerCardPopupDisplay2.SetActive(bActive);
    }

    public bool IsOverMaxStat(PlayerCard playerCard, int statType)
    {
        // Returns true when base stat plus the card's added stat reaches 100, e.g. base 95 plus 5
        // gives 100. Stat types 1 to 5 pick a stat for batter or pitcher cards.
        int statValue = 0;

        m_PlayerCard_BaseInfo.initialize(playerCard.GetCardID());

        switch((PLAYERCARD_SLOT_TYPE)playerCard.GetCardType())
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                {
                    switch(statType)
                    {
                        case 1:
                            statValue = m_PlayerCard_BaseInfo.GetBatterContactL() + playerCard.GetAddStatus(PLAYERCARD_ADD_STAT.B_LCONTACT);
                            break;
                        case 2:
                            statValue = m_PlayerCard_BaseInfo.GetBatterContactR() + playerCard.GetAddStatus(PLAYERCARD_ADD_STAT.B_RCONTACT);
                            break;
                        case 3:
                            statValue = m_PlayerCard_BaseInfo.GetBatterPower() + playerCard.GetAddStatus(PLAYERCARD_ADD_STAT.B_POWER);
                            break;
                        case 4:
                            statValue = m_PlayerCard_BaseInfo.GetCommonSpeed() + playerCard.GetAddStatus(PLAYERCARD_ADD_STAT.C_SPEED);
                            break;
                        case 5:
                            statValue = m_PlayerCard_BaseInfo.GetCommonThrow() + playerCard.GetAddStatus(PLAYERCARD_ADD_STAT.C_THROW);
                            break;
                    }
                }
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                {
                    switch (statType)
                    {
                        case 1: // 컨트롤
                            statValue = (int)m_PlayerCard_BaseInfo.GetPitcherControl() + playerCard.GetAddStatus(PLAYERCARD_ADD_STAT.P_CONTROL);
                            break;
                        case 2: // 무브먼트
                            statValue = (int)m_PlayerCard_BaseInfo.GetPitcherSpeed() + playerCard.GetAddStatus(PLAYERCARD_ADD_STAT.P_SPEED);
                            break;
                        case 3: // 스태미나
                            statValue = m_PlayerCard_BaseInfo.GetCommonStrength() + playerCard.GetAddStatus(PLAYERCARD_ADD_STAT.C_STAMINA);
                            break;
                        case 4: // 회복력
                            statValue = m_PlayerCard_BaseInfo.GetCommonRecovery() + playerCard.GetAddStatus(PLAYERCARD_ADD_STAT.C_RECOVERY);
                            break;
                        case 5: // 정신력
                            statValue = m_PlayerCard_BaseInfo.GetCommonSpirits() + playerCard.GetAddStatus(PLAYERCARD_ADD_STAT.C_SPIRITS);
                            break;
                    }
                }
                break;
        }

        // Any stat type outside 1 to 5, or a card type outside both branches, leaves statValue at
        // 0, so the result is false.
        if (statValue >= 100)
            return true;

        return false;
    }

    public void SetInfo_EnchantPopup(PlayerCard playerCard)
    {
        // For each stat 1 to 5, a stat at 100 or more disables its radio in state 2; otherwise the
        // radio is enabled in state 1.
        if(IsOverMaxStat(playerCard, 1) == true)
        {
            m_PlayerCardEnchantTry_Stat1Text.GetComponent<UIRadioBtn>().controlIsEnabled = false;
            m_PlayerCardEnchantTry_Stat1Text.GetComponent<UIRadioBtn>().SetState(2);
        }
        else
        {
            m_PlayerCardEnchantTry_Stat1Text.GetComponent<UIRadioBtn>().controlIsEnabled = true;
            m_PlayerCardEnchantTry_Stat1Text.GetComponent<UIRadioBtn>().SetState(1);
        }

        if(IsOverMaxStat(playerCard, 2) == true)
        {
            m_PlayerCardEnchantTry_Stat2Text.GetComponent<UIRadioBtn>().controlIsEnabled = false;
            m_PlayerCardEnchantTry_Stat2Text.GetComponent<UIRadioBtn>().SetState(2);
        }
        else
        {
            m_PlayerCardEnchantTry_Stat2Text.GetComponent<UIRadioBtn>().controlIsEnabled = true;
            m_PlayerCardEnchantTry_Stat2Text.GetComponent<UIRadioBtn>().SetState(1);
        }

        if(IsOverMaxStat(playerCard, 3) == true)
        {
            m_PlayerCardEnchantTry_Stat3Text.GetComponent<UIRadioBtn>().controlIsEnabled = false;
            m_PlayerCardEnchantTry_Stat3Text.GetComponent<UIRadioBtn>().SetState(2);
        }
        else
        {
            m_PlayerCardEnchantTry_Stat3Text.GetComponent<UIRadioBtn>().controlIsEnabled = true;
            m_PlayerCardEnchantTry_Stat3Text.GetComponent<UIRadioBtn>().SetState(1);
        }

        if(IsOverMaxStat(playerCard, 4) == true)
        {
            m_PlayerCardEnchantTry_Stat4Text.GetComponent<UIRadioBtn>().controlIsEnabled = false;
            m_PlayerCardEnchantTry_Stat4Text.GetComponent<UIRadioBtn>().SetState(2);
        }
        else
        {
            m_PlayerCardEnchantTry_Stat4Text.GetComponent<UIRadioBtn>().controlIsEnabled = true;
            m_PlayerCardEnchantTry_Stat4Text.GetComponent<UIRadioBtn>().SetState(1);
        }

        if(IsOverMaxStat(playerCard, 5) == true)
        {
            m_PlayerCardEnchantTry_Stat5Text.GetComponent<UIRadioBtn>().controlIsEnabled = false;
            m_PlayerCardEnchantTry_Stat5Text.GetComponent<UIRadioBtn>().SetState(2);
        }
        else
        {
            m_PlayerCardEnchantTry_Stat5Text.GetComponent<UIRadioBtn>().controlIsEnabled = true;
            m_PlayerCardEnchantTry_Stat5Text.GetComponent<UIRadioBtn>().SetState(1);
        }
        
        // The card is then shown in popup display 2 at the popup's card anchor.
        m_SelectedPlayerCardPopupDisplay2.DisplayPlayerCard(playerCard);
        m_SelectedPlayerCardPopupDisplay2.AdjustPos(m_PlayerCardEnchantTry_CardPos.transform.position);

    }
    public bool IsActive_TeamItemDetailPopup()
    {
        // Both names refer to the object found as TeamItemDetailPopup.
        return m_TeamItemDetailPopup.activeSelf;
    }
    public void SetActive_TeamItemDetailPopup(bool bActive)
    {
        m_TeamItemDetailPopup.SetActive(bActive);
    }
    public void SetInfo_TeamItemDetail(InvenData itemData, ItemInfo itemInfo)
    {
        // Icon, name and description come from the item info; the stat text is cleared on every
        // call.
        string path = "Texture/" + itemInfo.ItemIcon;
        (m_TeamItemDetailPopup_ItemIcon.GetComponent<UIButton>()).SetTexture(AssetBundleManager.LoadAssetBundleData("AssetBundle_Texture_Icon", path) as Texture2D);
        m_TeamItemDetailPopup_ItemName.GetComponent<SpriteText>().Text = itemInfo.ItemName;

        string descText = Utility.GetLinePeedText(itemInfo.ItemDesc);
        m_TeamItemDetailPopup_Desc.GetComponent<SpriteText>().Text = descText;

        m_TeamItemDetailPopup_ItemStat.GetComponent<SpriteText>().Text = string.Empty;

        // Time-limited items show days left with the same rounding as AddInventory; all others
        // show the stack count.
        if (itemInfo.ItemProperty == ItemInfo.E_ITEM_PROPERTY.E_TIMELIMIT)
        {
            TimeSpan ts = DateTime.FromOADate(itemData.ItemExpire) - DateTime.Now;
            int iRemainDay = (int)ts.TotalHours / 24 + 1;
            m_TeamItemDetailPopup_ItemRemainTime.GetComponent<SpriteText>().Text = iRemainDay.ToString() + m_CommonStringTBL.GetString(220055u);//유통기한
        }
        else
        {
            m_TeamItemDetailPopup_ItemRemainTime.GetComponent<SpriteText>().Text = itemData.StackCount.ToString() + m_CommonStringTBL.GetString(220334u);//수량
        }
    }

    public void SetActive_Effect_CardEnchant(bool bActive)
    {
        m_Effect_CardEnchant_Popup.SetActive(bActive);
    }

    public void SetActive_Effect_CardMix(bool bActive)
    {
        m_Effect_CardMix_Popup.SetActive(bActive);
    }

    public void SetCardEffActive(bool bActive)
    {
        // Both buy effect layers are shown or hidden together.
        m_ItemCardEff.SetActive(bActive);
        m_ItemCardEffBack.SetActive(bActive);
    }

    public bool IsCardEffEnd()
    {
        // True only once the effect is active and its animation has stopped; an inactive effect
        // returns false, so a caller polling it waits until it has been shown.
        if(m_ItemCardEff.activeSelf == true)
        {
            return !m_ItemCardEff.animation.isPlaying;
        }

        return false;
    }

    public bool IsCardUpgradeMixEffEnd()
    {
        // Same rule for the upgrade mix effect.
        if(m_Effect_CardMUpgradeMix_Popup.activeSelf == true)
        {
            return !m_Effect_CardMUpgradeMix_Popup.animation.isPlaying;
        }

        return false;
    }

    public void SetActive_Effect_CardUpgradeMix(bool bActive)
    {
        m_Effect_CardMUpgradeMix_Popup.SetActive(bActive);
    }

    public void SetActive_CardUpgradeMixSuccess(bool bActive)
    {
        m_Effect_CardMUpgradeMix_Success.SetActive(bActive);
    }

    public void SetActive_CardUpgradeMixFail(bool bActive)
    {
        m_Effect_CardMUpgradeMix_Fail.SetActive(bActive);
    }

    public void VisibleLineupGroup(bool bActive) // true면 라인업화면, false면 팀 덱 화면
    {
        // The lineup group and the team deck group are never visible together.
        m_LineupGroup.SetActive(bActive);
        TeamDeckGroup.SetActive(!bActive);
    }

    public void ClearTeamDeckList()
    {
        // Empties both deck lists and their tracking lists, then returns to the full-list view
        // with the toggle label set for the full view.
        TeamDeckList.GetComponent<UIScrollList>().ClearList(true);
        TeamDeckList_Able.GetComponent<UIScrollList>().ClearList(true);
        m_ListTeamDeckActive.Clear();
        m_ListTeamDeckActive_Able.Clear();
        m_ListRealIndex_Able.Clear();

        TeamDeckList.SetActive(true);
        TeamDeckListSlider.SetActive(true);
        TeamDeckList_Able.SetActive(false);
        TeamDeckListSlider_Able.SetActive(false);

        BCommonStringTBL commonstringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        TeamDeckListToggle_text2.GetComponent<SpriteText>().Text = commonstringTBL.GetString(220934u);
    }
    public void InsertTeamDeckListElem(int idx, string name, bool Available, TeamManagementSceneManager manager)
    {
        GameObject prefab = null;

        // Available decks use the able prefab and a blue name tint; others use the plain prefab.
        if(Available)
        {
            prefab = GameObject.Instantiate(Resources.Load("UI/TeamDeckList_Elem_Able")) as GameObject;
        }
        else
        {
            prefab = GameObject.Instantiate(Resources.Load("UI/TeamDeckList_Elem")) as GameObject;
        }

        UIAdjustTool uiAdjustTool = new UIAdjustTool();
        uiAdjustTool.LoadUIInfoInObject("TeamDeckList_Elem_UIInfo", prefab);

        UIListItemContainer data = prefab.GetComponent<UIListItemContainer>();

        data.GetTextElement("TeamDeckList_Index").Text = idx.ToString();
        data.GetTextElement("TeamDeckList_Name").Text = name;
        if(Available)
        {
            data.GetTextElement("TeamDeckList_Name").Color = new Color(0.0f, 0.7f, 1.0f);
        }

        // The row's highlight is stored in m_ListTeamDeckActive at the same position as the row
        // and starts hidden.
        GameObject activeElem = data.GetElement("TeamDeckList_Active").gameObject;
        m_ListTeamDeckActive.Add(activeElem);
        activeElem.SetActive(false);

        // The touch button calls OnListClicked on the given manager.
        data.GetElement("TeamDeckList_Touch").GetComponent<UIButton>().scriptWithMethodToInvoke = manager;    // 스크립트 메니저
        data.GetElement("TeamDeckList_Touch").GetComponent<UIButton>().methodToInvoke = "OnListClicked";      // 이벤트 함수
        // Backgrounds alternate by the list count before adding: the first row (count 0) shows
        // Back2, the second (count 1) shows Back.
        data.GetElement("TeamDeckList_Back").gameObject.SetActive(TeamDeckList.GetComponent<UIScrollList>().Count % 2 == 1);                          // 색상 넣기
        data.GetElement("TeamDeckList_Back2").gameObject.SetActive(TeamDeckList.GetComponent<UIScrollList>().Count % 2 == 0);                          // 색상 넣기

        // 리스트에 붙임
        TeamDeckList.GetComponent<UIScrollList>().AddItem(prefab);
    }

    public void InsertTeamDeckListElem_Able(int idx, string name, bool Available, TeamManagementSceneManager manager)
    {
        // Always uses the able prefab; the name tint still depends on Available.
        GameObject prefab = GameObject.Instantiate(Resources.Load("UI/TeamDeckList_Elem_Able")) as GameObject;

        UIAdjustTool uiAdjustTool = new UIAdjustTool();
        uiAdjustTool.LoadUIInfoInObject("TeamDeckList_Elem_UIInfo", prefab);

        UIListItemContainer data = prefab.GetComponent<UIListItemContainer>();

        data.GetTextElement("TeamDeckList_Index").Text = idx.ToString();
        data.GetTextElement("TeamDeckList_Name").Text = name;
        if(Available)
        {
            data.GetTextElement("TeamDeckList_Name").Color = new Color(0.0f, 0.7f, 1.0f);
        }

        GameObject activeElem = data.GetElement("TeamDeckList_Active").gameObject;
        m_ListTeamDeckActive_Able.Add(activeElem);
        // idx is stored beside the highlight so a click on this row maps back to it; the button
        // calls OnListClicked_Able.
        m_ListRealIndex_Able.Add(idx);
        activeElem.SetActive(false);

        data.GetElement("TeamDeckList_Touch").GetComponent<UIButton>().scriptWithMethodToInvoke = manager;    // 스크립트 메니저
        data.GetElement("TeamDeckList_Touch").GetComponent<UIButton>().methodToInvoke = "OnListClicked_Able";           // 이벤트 함수
        data.GetElement("TeamDeckList_Back").gameObject.SetActive(TeamDeckList_Able.GetComponent<UIScrollList>().Count % 2 == 1);                          // 색상 넣기
        data.GetElement("TeamDeckList_Back2").gameObject.SetActive(TeamDeckList_Able.GetComponent<UIScrollList>().Count % 2 == 0);                          // 색상 넣기

        // 리스트에 붙임
        TeamDeckList_Able.GetComponent<UIScrollList>().AddItem(prefab);
    }
    public int GetTeamDeckList_LastClick()
    {
        // Reads whichever list is visible: the full list gives row position plus one, e.g. the
        // third row gives 3.
        if(TeamDeckList.activeSelf)
        {
            UIScrollList pList = TeamDeckList.GetComponent<UIScrollList>();
            IUIObject currentlySelectedObject = pList.LastClickedControl;

            if(currentlySelectedObject != null)
            {
                for(int i = 0; i < pList.Count; i++)
                {
                    IUIListObject item = pList.GetItem(i);
                    if(item.transform.FindChild("TeamDeckList_Touch").gameObject == currentlySelectedObject.gameObject)
                    {
                        return i + 1; // 1 시작
                    }
                }
            }
        }
        else if(TeamDeckList_Able.activeSelf)
        {
            UIScrollList pList = TeamDeckList_Able.GetComponent<UIScrollList>();
            IUIObject currentlySelectedObject = pList.LastClickedControl;

            if(currentlySelectedObject != null)
            {
                for(int i = 0; i < pList.Count; i++)
                {
                    IUIListObject item = pList.GetItem(i);
                    if(item.transform.FindChild("TeamDeckList_Touch").gameObject == currentlySelectedObject.gameObject)
                    {
                        // The available list gives the idx stored for that row instead of its
                        // position.
                        return m_ListRealIndex_Able[i];
                    }
                }
            }
        }

        // No click, no match, or neither list visible gives -1.
        return -1;
    }

    public void CheckTeamDeckApplyButtonAble()
    {
        // Apply is enabled only when the last clicked deck is currently available and is not
        // already the applied deck.
        m_TeamDeckApplyBtn.GetComponent<UIButton>().controlIsEnabled = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.IsInCurAvailableTeamDeck(m_LastClickTeamDeckIdx);
        if(GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck() == m_LastClickTeamDeckIdx)
        {
            m_TeamDeckApplyBtn.GetComponent<UIButton>().controlIsEnabled = false;
        }
    }

    public void SetTeamDeckList_LastClickActvie()
    {
        // Clears the info panel, then highlights the clicked row of the full list, hides the other
        // highlights and fills that deck's condition and effects.
        SetDeckInfoClear();
        BTeamDeckTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL) as BTeamDeckTBL;
        BCommonStringTBL commonstringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

        UIScrollList pList = TeamDeckList.GetComponent<UIScrollList>();
        IUIObject currentlySelectedObject = pList.LastClickedControl;

        if(currentlySelectedObject != null)
        {
            for(int i = 0; i < pList.Count; i++)
            {
                IUIListObject item = pList.GetItem(i);
                if(item.transform.FindChild("TeamDeckList_Touch").gameObject == currentlySelectedObject.gameObject)
                {
                    m_ListTeamDeckActive[i].SetActive(true);

                    // The row at position i is looked up as display index i + 1.
                    BTeamDeckData deck = tbl.GetTeamDeckData_ByDisplayIndex(i + 1);
                    string descText = Utility.GetLinePeedText(deck.DeckDesc);
                    m_TeamDeckInfo_Condition_text.GetComponent<SpriteText>().Text = descText;

                    // Positive effects fill text rows from 0 in effect order, skipping zeros, e.g.
                    // only Effect[1] = 3 and Effect[5] = 2 give row 0 ending +3 and row 1 ending
                    // +2; later rows stay blank from SetDeckInfoClear.
                    int rowid = 0;
                    if(deck.Effect[0] > 0)
                    {
                        m_TeamDeckInfo_Effect_text[rowid++].GetComponent<SpriteText>().Text = commonstringTBL.GetString(220008u) + " : +"+deck.Effect[0];
                    }
                    if(deck.Effect[1] > 0)
                    {
                        m_TeamDeckInfo_Effect_text[rowid++].GetComponent<SpriteText>().Text = commonstringTBL.GetString(220009u) + " : +"+deck.Effect[1];
                    }
                    if(deck.Effect[2] > 0)
                    {
                        m_TeamDeckInfo_Effect_text[rowid++].GetComponent<SpriteText>().Text = commonstringTBL.GetString(220010u) + " : +"+deck.Effect[2];
                    }
                    if(deck.Effect[3] > 0)
                    {
                        m_TeamDeckInfo_Effect_text[rowid++].GetComponent<SpriteText>().Text = commonstringTBL.GetString(220011u) + " : +"+deck.Effect[3];
                    }
                    if(deck.Effect[4] > 0)
                    {
                        m_TeamDeckInfo_Effect_text[rowid++].GetComponent<SpriteText>().Text = commonstringTBL.GetString(220012u) + " : +"+deck.Effect[4];
                    }

                    if(deck.Effect[5] > 0)
                    {
                        m_TeamDeckInfo_Effect_text[rowid++].GetComponent<SpriteText>().Text = commonstringTBL.GetString(220003u) + " : +"+deck.Effect[5];
                    }
                    if(deck.Effect[6] > 0)
                    {
                        m_TeamDeckInfo_Effect_text[rowid++].GetComponent<SpriteText>().Text = commonstringTBL.GetString(220004u) + " : +"+deck.Effect[6];
                    }
                    if(deck.Effect[7] > 0)
                    {
                        m_TeamDeckInfo_Effect_text[rowid++].GetComponent<SpriteText>().Text = commonstringTBL.GetString(220005u) + " : +"+deck.Effect[7];
                    }
                    if(deck.Effect[8] > 0)
                    {
                        m_TeamDeckInfo_Effect_text[rowid++].GetComponent<SpriteText>().Text = commonstringTBL.GetString(220006u) + " : +"+deck.Effect[8];
                    }
                    if(deck.Effect[9] > 0)
                    {
                        m_TeamDeckInfo_Effect_text[rowid++].GetComponent<SpriteText>().Text = commonstringTBL.GetString(220007u) + " : +"+deck.Effect[9];
                    }
                    if(deck.Effect[10] > 0)
                    {
                        m_TeamDeckInfo_Effect_text[rowid++].GetComponent<SpriteText>().Text = commonstringTBL.GetString(220948u) + " : +"+deck.Effect[10];
                    }
                    if(deck.Effect[11] > 0)
                    {
                        m_TeamDeckInfo_Effect_text[rowid++].GetComponent<SpriteText>().Text = commonstringTBL.GetString(220949u) + " : +"+deck.Effect[11];
                    }

                    // The deck's Index is stored before the apply check, which reads it.
                    m_LastClickTeamDeckIdx = deck.Index;
                    CheckTeamDeckApplyButtonAble();
                }
                else
                {
                    m_ListTeamDeckActive[i].SetActive(false);
                }
            }
        }
    }


    public void SetTeamDeckList_LastClickActvie_Able()
    {
        // Same as the full-list version, but reads the available list and its highlights.
        SetDeckInfoClear();
        BTeamDeckTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL) as BTeamDeckTBL;
        BCommonStringTBL commonstringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

        UIScrollList pList = TeamDeckList_Able.GetComponent<UIScrollList>();
        IUIObject currentlySelectedObject = pList.LastClickedControl;

        if(currentlySelectedObject != null)
        {
            for(int i = 0; i < pList.Count; i++)
            {
                IUIListObject item = pList.GetItem(i);
                if(item.transform.FindChild("TeamDeckList_Touch").gameObject == currentlySelectedObject.gameObject)
                {
                    m_ListTeamDeckActive_Able[i].SetActive(true);

                    // The deck is looked up by the idx stored for the clicked row.
                    BTeamDeckData deck = tbl.GetTeamDeckData_ByDisplayIndex(m_ListRealIndex_Able[i]);
                    string descText = Utility.GetLinePeedText(deck.DeckDesc);
                    m_TeamDeckInfo_Condition_text.GetComponent<SpriteText>().Text = descText;

                    int rowid = 0;
                    if(deck.Effect[0] > 0)
                    {
                        m_TeamDeckInfo_Effect_text[rowid++].GetComponent<SpriteText>().Text = commonstringTBL.GetString(220008u) + " : +"+deck.Effect[0];
                    }
                    if(deck.Effect[1] > 0)
                    {
                        m_TeamDeckInfo_Effect_text[rowid++].GetComponent<SpriteText>().Text = commonstringTBL.GetString(220009u) + " : +"+deck.Effect[1];
                    }
                    if(deck.Effect[2] > 0)
                    {
                        m_TeamDeckInfo_Effect_text[rowid++].GetComponent<SpriteText>().Text = commonstringTBL.GetString(220010u) + " : +"+deck.Effect[2];
                    }
                    if(deck.Effect[3] > 0)
                    {
                        m_TeamDeckInfo_Effect_text[rowid++].GetComponent<SpriteText>().Text = commonstringTBL.GetString(220011u) + " : +"+deck.Effect[3];
                    }
                    if(deck.Effect[4] > 0)
                    {
                        m_TeamDeckInfo_Effect_text[rowid++].GetComponent<SpriteText>().Text = commonstringTBL.GetString(220012u) + " : +"+deck.Effect[4];
                    }

                    if(deck.Effect[5] > 0)
                    {
                        m_TeamDeckInfo_Effect_text[rowid++].GetComponent<SpriteText>().Text = commonstringTBL.GetString(220003u) + " : +"+deck.Effect[5];
                    }
                    if(deck.Effect[6] > 0)
                    {
                        m_TeamDeckInfo_Effect_text[rowid++].GetComponent<SpriteText>().Text = commonstringTBL.GetString(220004u) + " : +"+deck.Effect[6];
                    }
                    if(deck.Effect[7] > 0)
                    {
                        m_TeamDeckInfo_Effect_text[rowid++].GetComponent<SpriteText>().Text = commonstringTBL.GetString(220005u) + " : +"+deck.Effect[7];
                    }
                    if(deck.Effect[8] > 0)
                    {
                        m_TeamDeckInfo_Effect_text[rowid++].GetComponent<SpriteText>().Text = commonstringTBL.GetString(220006u) + " : +"+deck.Effect[8];
                    }
                    if(deck.Effect[9] > 0)
                    {
                        m_TeamDeckInfo_Effect_text[rowid++].GetComponent<SpriteText>().Text = commonstringTBL.GetString(220007u) + " : +"+deck.Effect[9];
                    }
                    if(deck.Effect[10] > 0)
                    {
                        m_TeamDeckInfo_Effect_text[rowid++].GetComponent<SpriteText>().Text = commonstringTBL.GetString(220948u) + " : +"+deck.Effect[10];
                    }
                    if(deck.Effect[11] > 0)
                    {
                        m_TeamDeckInfo_Effect_text[rowid++].GetComponent<SpriteText>().Text = commonstringTBL.GetString(220949u) + " : +"+deck.Effect[11];
                    }

                    // Stores the deck's Index before the apply check, as in the full-list version.
                    m_LastClickTeamDeckIdx = deck.Index;
                    CheckTeamDeckApplyButtonAble();
                }
                else
                {
                    m_ListTeamDeckActive_Able[i].SetActive(false);
                }
            }
        }
    }

	public void LinupRadioBtnToTeamDeck()
	{
		// Selects the team deck tab and deselects batter and pitcher.
		m_Lineup_TypeBtn_Pitcher.GetComponent<UIRadioBtn>().SetState(1);
		m_Lineup_TypeBtn_TeamDeck.GetComponent<UIRadioBtn>().SetState(0);
		m_Lineup_TypeBtn_Batter.GetComponent<UIRadioBtn>().SetState(1);
	}

    public void SetCurrentTeamDeckInfo(string name, bool bActive)
    {
        // Shows the current deck name; bActive enables the back button.
        TeamDeckList_CurrentName.GetComponent<SpriteText>().Text = name;
        m_TeamDeckList_CurrentBack.GetComponent<UIButton>().controlIsEnabled = bActive;
    }

    public void SetDeckApplyBtnDisable(bool bDisable)
    {
        // Apply and remove are enabled when the Disable flag is false.
        m_TeamDeckApplyBtn.GetComponent<UIButton>().controlIsEnabled = !bDisable;
    }

    public void SetDeckRemoveBtnDisable(bool bDisable)
    {
        m_TeamDeckRemoveBtn.GetComponent<UIButton>().controlIsEnabled = !bDisable;
    }

    public void SetDeckInfoClear()
    {
        // Clears the condition text and all twelve effect rows.
        m_TeamDeckInfo_Condition_text.GetComponent<SpriteText>().Text = "";
        for(int i = 0; i < 12; i++)
        {
            m_TeamDeckInfo_Effect_text[i].GetComponent<SpriteText>().Text = "";
        }
    }

    public void ToggleList()
    {
        // Clears info and every highlight and disables apply, since no deck stays selected across
        // the switch.
        SetDeckInfoClear();
        for(int i = 0; i < m_ListTeamDeckActive.Count; i++)
        {
            m_ListTeamDeckActive[i].SetActive(false);
        }
        for(int i = 0; i < m_ListTeamDeckActive_Able.Count; i++)
        {
            m_ListTeamDeckActive_Able[i].SetActive(false);
        }
        m_TeamDeckApplyBtn.GetComponent<UIButton>().controlIsEnabled = false;

        BCommonStringTBL commonstringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        // The label is chosen before the flip: leaving the full list writes one string, leaving
        // the available list writes the string ClearTeamDeckList also sets for the full view.
        TeamDeckListToggle_text2.GetComponent<SpriteText>().Text = TeamDeckList.activeSelf ? commonstringTBL.GetString(220935u) : commonstringTBL.GetString(220934u); // 전체 팀덱 보기 : 현재 사용가능한 팀덱 보기

        // Both lists flip, and each slider is set to match its own list.
        TeamDeckList.SetActive(!TeamDeckList.activeSelf);
        TeamDeckListSlider.SetActive(TeamDeckList.activeSelf);
        TeamDeckList_Able.SetActive(!TeamDeckList_Able.activeSelf);
        TeamDeckListSlider_Able.SetActive(TeamDeckList_Able.activeSelf);
    }
    public bool IsEntrySceneCreated()
    {
    	// Reports whether CreateScene_Entry has run.
    	return m_EntrySceneCreated;
    }
    /// <summary>
    /// Set at the end of CreateScene_Entry and never reset in this class.
    /// </summary>
    bool m_EntrySceneCreated = false;
}
