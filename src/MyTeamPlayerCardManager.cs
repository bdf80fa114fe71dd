/*
 * Holds one user's baseball team as player cards in four arrays. Equipped batters have 15 slots: 9
 * starters, then 6 substitutes. Equipped pitchers have 11 slots: 5 starters, then 6 substitutes.
 * There is also a batter inventory and a pitcher inventory. Inventory cards are packed from slot
 * 0: a new card is appended at a "last slot index", and a removal shifts later cards down.
 * SetDefaultMyTeamData or InitPlayerCard must run first because they allocate the arrays; the byte
 * CreateCard overload then fills slots from server data. Saving, loading and bulk stat updates are
 * forwarded to the game data storage with the arrays and the unlocked counts, and one network
 * reply, using an item on a card, is handled here.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MyTeamPlayerCardManager
{
    /// <summary>
    /// Network reader and writer used by _OnRecvPacket and _REQ_TEAMITEM_USECARD. It is null until
    /// _SetNetManager is called, so both of those methods need that call first.
    /// </summary>
    private s_NetManager NETMANAGER;

    /// <summary>
    /// Created by CreateCardSlotCacheManager. Every Get and Destroy slot wrapper below dereferences
    /// it without a null check, so using them before creation, or after
    /// DestroyCardSlotCacheManager, throws a NullReferenceException.
    /// </summary>
    private CardSlotCacheManager m_CardSlotCacheManager = null;

    /// <summary>
    /// Set by SetDefaultMyTeamData and passed as the team ID to every card that this class
    /// initialises itself. The byte CreateCard overload takes its team ID from the caller instead.
    /// </summary>
    private uint                 m_MyTeamID;               //유저의 Team UID
    /// <summary>
    /// Team totals rebuilt by CalcMyTeamRecord. GetMyTeamRecord returns this same object, so
    /// callers see later recalculations without fetching it again.
    /// </summary>
    private PlayerRecord         m_TeamRecord = new PlayerRecord();
    /// <summary>
    /// Set true by EndLoaded, at the end of a successful SetDefaultMyTeamData, and by the default
    /// branch of the byte CreateCard overload. No method here sets it back to false, so Clear
    /// leaves it true.
    /// </summary>
    private bool                 m_bIsDataLoaded = false;

    //---------------------------------------------------------------------
    // Equip Player 
    private PlayerCard[] m_EquipBatterCardList;
    /// <summary>
    /// Equipped lineups, indexed by slot. The batter array is laid out as 9 starters followed by 6
    /// substitutes; the pitcher array as 5 starting pitchers followed by 6 relief slots. An empty
    /// slot still holds a cleared PlayerCard object, never null, once an init method has run.
    /// </summary>
    private PlayerCard[] m_EquipPitcherCardList;

    //---------------------------------------------------------------------
    // Inventory Player
    private PlayerCard[] m_InventoryBatterCardList;
    /// <summary>
    /// Inventory arrays. InitPlayerCard sizes them to the table maximum and creates objects only
    /// for the unlocked slots, leaving the rest null until AddInvenSlotExtend. SetDefaultMyTeamData
    /// instead creates 50 objects in each.
    /// </summary>
    private PlayerCard[] m_InventoryPitcherCardList;


    /// <summary>
    /// Unlocked inventory slots, read from the personal info. Loops, lookups, list copies and
    /// record sums over the inventory stop at this count, not at the array length.
    /// </summary>
    private int m_BatterInvenSlotCount = 0;
    /// <summary>
    /// Table maximum for inventory slots; it is the allocated array length in InitPlayerCard.
    /// IsFullBatterInvenSlot and IsFullPitcherInvenSlot compare the unlocked count against it.
    /// </summary>
    private int m_BatterInvenSlotCountMax = 0;
    private int m_PitcherInvenSlotCount = 0;
    private int m_PitcherInvenSlotCountMax = 0;

    /// <summary>
    /// Next free inventory slot; occupied cards sit at 0 up to this value minus one. The appending
    /// methods (CreateCard, MoveBatterToInven, MovePitcherToInven, the Mix methods) increment it,
    /// and RefreshInven*CardList decrements it.
    /// </summary>
    private int m_InvenBatterLastSlotIndex = 0;
    private int m_InvenPitcherLastSlotIndex = 0;

    //강화 타겟 카드 정보
    private PLAYERCARD_SLOT_TYPE m_EnchantTargetCardType = PLAYERCARD_SLOT_TYPE.ePCT_NONE;
	/// <summary>
	/// Enchant target stored by SetEnchantTargetCard and reset by ClearEnchantTargetCard. ePCT_NONE
	/// with index -1 means no target is selected.
	/// </summary>
	private int m_EnchantTargetCardSlotIndex = -1;

    //---------------------------------------------------------------------
    // Team Deck
    public TeamDeckManager m_TeamDeckManager = new TeamDeckManager();

    /// <summary>
    /// Does no work. All card arrays stay null until SetDefaultMyTeamData or InitPlayerCard runs,
    /// so every other card method would throw before then.
    /// </summary>
    public MyTeamPlayerCardManager()
	{
	}

    /// <summary>
    /// Reports the flag set by EndLoaded, SetDefaultMyTeamData or the default branch of the byte
    /// CreateCard overload.
    /// </summary>
    public bool IsLoaded()
    {
        return m_bIsDataLoaded;
    }

    /// <summary>
    /// Lets outside loading code mark the data as ready once it has filled the cards itself.
    /// </summary>
    public void EndLoaded()
    {
        m_bIsDataLoaded = true;
    }


    /// <summary>
    /// Creating the manager twice is harmless: a second call returns early and keeps the existing
    /// cache, so Initialize runs once per instance.
    /// </summary>
    public void CreateCardSlotCacheManager()
    {
        if (m_CardSlotCacheManager != null)
        {
            return;
        }

        m_CardSlotCacheManager = new CardSlotCacheManager();
        m_CardSlotCacheManager.Initialize();
    }

    /// <summary>
    /// Destroys the cache and nulls the field, so a second call does nothing and a later
    /// CreateCardSlotCacheManager builds a fresh one.
    /// </summary>
    public void DestroyCardSlotCacheManager()
    {
        if (m_CardSlotCacheManager != null)
        {
            m_CardSlotCacheManager.Destroy();
            m_CardSlotCacheManager = null;
        }
    }

    /// <summary>
    /// The Get wrappers each fetch a slot UI object of one cache type. GetCard2SlotAdd,
    /// GetCard2Slot, GetCard4Slot and their Empty forms differ only in the SLOT_CACHE_TYPE passed
    /// on.
    /// </summary>
    public UnityEngine.GameObject GetCard2SlotAdd()
    {
        return m_CardSlotCacheManager.GetCardSlotFromCache(SLOT_CACHE_TYPE.eSCT_2SLOT_ADD);
    }

    public UnityEngine.GameObject GetCard2Slot()
    {
        return m_CardSlotCacheManager.GetCardSlotFromCache(SLOT_CACHE_TYPE.eSCT_2SLOT);
    }

    public UnityEngine.GameObject GetCard4Slot()
    {
        return m_CardSlotCacheManager.GetCardSlotFromCache(SLOT_CACHE_TYPE.eSCT_4SLOT);
    }

    public UnityEngine.GameObject GetCard2SlotEmpty()
    {
        return m_CardSlotCacheManager.GetCardSlotFromCache(SLOT_CACHE_TYPE.eSCT_2SLOT_EMPTY);
    }

    public UnityEngine.GameObject GetCard4SlotEmpty()
    {
        return m_CardSlotCacheManager.GetCardSlotFromCache(SLOT_CACHE_TYPE.eSCT_4SLOT_EMPTY);
    }

    /// <summary>
    /// Each Destroy wrapper hands an object back under one cache type. It is the counterpart of the
    /// Get wrapper with the same slot name, so an object should be returned through the matching
    /// pair.
    /// </summary>
    public void Destroy2SlotAdd(UnityEngine.GameObject go)
    {
        m_CardSlotCacheManager.DestroyCardSlot(SLOT_CACHE_TYPE.eSCT_2SLOT_ADD, go);
    }

    public void Destroy2Slot(UnityEngine.GameObject go)
    {
        m_CardSlotCacheManager.DestroyCardSlot(SLOT_CACHE_TYPE.eSCT_2SLOT, go);
    }

    public void Destroy4Slot(UnityEngine.GameObject go)
    {
        m_CardSlotCacheManager.DestroyCardSlot(SLOT_CACHE_TYPE.eSCT_4SLOT, go);
    }

    public void Destroy2SlotEmpty(UnityEngine.GameObject go)
    {
        m_CardSlotCacheManager.DestroyCardSlot(SLOT_CACHE_TYPE.eSCT_2SLOT_EMPTY, go);
    }

    public void Destroy4SlotEmpty(UnityEngine.GameObject go)
    {
        m_CardSlotCacheManager.DestroyCardSlot(SLOT_CACHE_TYPE.eSCT_4SLOT_EMPTY, go);
    }

    /// <summary>
    /// Resets every equipped card in place, both starters and substitutes. Inventory cards, slot
    /// counts, last slot indices and the team deck are left as they are.
    /// </summary>
    public void ClearLineUp()
    {
        if (m_EquipBatterCardList != null)
        {
            for (int i = 0; i < m_EquipBatterCardList.Length; ++i)
            {
                m_EquipBatterCardList[i].Clear();
            }
        }

        if (m_EquipPitcherCardList != null)
        {
            for (int i = 0; i < m_EquipPitcherCardList.Length; ++i)
            {
                m_EquipPitcherCardList[i].Clear();
            }
        }
    }

    /// <summary>
    /// The counts are zeroed after the inventory loops, which are bounded by those counts, so
    /// every unlocked inventory card is cleared first.
    /// </summary>
    public void Clear()
    {
        // Equipped slots are cleared over their full length, but the card objects and arrays stay
        // allocated, so slot lookups keep working afterwards. The enchant target, team ID and
        // loaded flag are not reset; the team deck is.
        if (m_EquipBatterCardList != null)
        {
            for (int i = 0; i < m_EquipBatterCardList.Length; ++i)
            {
                m_EquipBatterCardList[i].Clear();
            }
        }

        if (m_EquipPitcherCardList != null)
        {
            for (int i = 0; i < m_EquipPitcherCardList.Length; ++i)
            {
                m_EquipPitcherCardList[i].Clear();
            }
        }

        if (m_InventoryBatterCardList != null)
        {
            for (int i = 0; i < m_BatterInvenSlotCount; ++i)
            {
                m_InventoryBatterCardList[i].Clear();
            }
        }

        if (m_InventoryPitcherCardList != null)
        {
            for (int i = 0; i < m_PitcherInvenSlotCount; ++i)
            {
                m_InventoryPitcherCardList[i].Clear();
            }
        }

        m_BatterInvenSlotCount = 0;
        m_BatterInvenSlotCountMax = 0;
        m_PitcherInvenSlotCount = 0;
        m_PitcherInvenSlotCountMax = 0;
        m_InvenBatterLastSlotIndex = 0;
        m_InvenPitcherLastSlotIndex = 0;   

        m_TeamDeckManager.Clear();
    }


    public uint GetMyTeamID()
    {
        return m_MyTeamID;
    }

    /// <summary>
    /// Scans all 15 equipped batter slots and all 11 equipped pitcher slots, substitutes included.
    /// A unique ID of zero counts as an empty slot, and the first one found returns true. It
    /// assumes both arrays are at least that long.
    /// </summary>
    public bool IsEmptyStartingPlayerCard()
    {
        // 타자 테스트
        for (int i = 0; i < 15; ++i)
        {
            if (m_EquipBatterCardList[i].GetUniqueID() <= 0)
            {
                return true;
            }
        }

        // 투수 테스트
        for (int i = 0; i < 11; ++i)
        {
            if (m_EquipPitcherCardList[i].GetUniqueID() <= 0)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// For equipped types this is the fixed array length (15 or 11). For inventory types it is the
    /// unlocked slot count, which includes empty slots, not the number of cards held. Any other
    /// type gives 0.
    /// </summary>
    public int GetPlayerCardCount(PLAYERCARD_SLOT_TYPE type)
    {
        switch (type)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
                return m_EquipBatterCardList.Length;
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
                return m_EquipPitcherCardList.Length;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                return m_BatterInvenSlotCount;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                return m_PitcherInvenSlotCount;
        }
        return 0;
    }

    /// <summary>
    /// Indexes the array directly, with no bounds check. After InitPlayerCard, an inventory index
    /// at or past the unlocked count can return a null entry. An unknown type returns null.
    /// </summary>
    public PlayerCard GetPlayerCard(PLAYERCARD_SLOT_TYPE type, int index)
    {
        switch (type)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
                return m_EquipBatterCardList[index];
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
                return m_EquipPitcherCardList[index];
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                return m_InventoryBatterCardList[index];
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                return m_InventoryPitcherCardList[index];
        }
        return null;
    }

    /// <summary>
    /// Linear search by unique ID inside one list; inventory searches stop at the unlocked count.
    /// slotIndex is 0 both when the card is in slot 0 and when nothing matches, so callers must
    /// test the returned card for null rather than trust the index.
    /// </summary>
    public PlayerCard GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE type, uint UID, out int slotIndex)
    {
        slotIndex = 0;
        switch (type)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
                for (int i = 0; i < m_EquipBatterCardList.Length; ++i)
                {
                    if (m_EquipBatterCardList[i].GetUniqueID() == UID)
                    {
                        slotIndex = i;
                        return m_EquipBatterCardList[i];
                    }
                }
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
                for (int i = 0; i < m_EquipPitcherCardList.Length; ++i)
                {
                    if (m_EquipPitcherCardList[i].GetUniqueID() == UID)
                    {
                        slotIndex = i;
                        return m_EquipPitcherCardList[i];
                    }
                }
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                for (int i = 0; i < m_BatterInvenSlotCount; ++i)
                {
                    if (m_InventoryBatterCardList[i].GetUniqueID() == UID)
                    {
                        slotIndex = i;
                        return m_InventoryBatterCardList[i];
                    }
                }
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                for (int i = 0; i < m_PitcherInvenSlotCount; ++i)
                {
                    if (m_InventoryPitcherCardList[i].GetUniqueID() == UID)
                    {
                        slotIndex = i;
                        return m_InventoryPitcherCardList[i];
                    }
                }
                break;
        }
        return null;
    }

    /// <summary>
    /// Compares the argument against each card's card ID, not its unique ID. It searches equipped
    /// batters, equipped pitchers, inventory batters, then inventory pitchers, and returns the
    /// first match in that order. It returns null if nothing matches.
    /// </summary>
    public PlayerCard GetPlayerCardtoCardID(uint UID)
    {
        for (int i = 0; i < m_EquipBatterCardList.Length; ++i)
        {
            if (m_EquipBatterCardList[i].GetCardID() == UID)
            {
                return m_EquipBatterCardList[i];
            }
        }

        for (int i = 0; i < m_EquipPitcherCardList.Length; ++i)
        {
            if (m_EquipPitcherCardList[i].GetCardID() == UID)
            {
                return m_EquipPitcherCardList[i];
            }
        }

        for (int i = 0; i < m_BatterInvenSlotCount; ++i)
        {
            if (m_InventoryBatterCardList[i].GetCardID() == UID)
            {
                return m_InventoryBatterCardList[i];
            }
        }

        for (int i = 0; i < m_PitcherInvenSlotCount; ++i)
        {
            if (m_InventoryPitcherCardList[i].GetCardID() == UID)
            {
                return m_InventoryPitcherCardList[i];
            }
        }

        return null;
    }



    /// <summary>
    /// Builds a starter team from the team table. A teamUID of 0 falls back to a fixed team from
    /// the base player group. If the table has no entry, the method logs an error and returns
    /// early: the arrays stay unallocated and the loaded flag is not set, while m_MyTeamID already
    /// holds the new ID.
    /// </summary>
    public void SetDefaultMyTeamData(uint teamUID)
    {
        if (teamUID == 0)
        {
            // 개막전 배정된 구단
            teamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_LOTTE);
        }

        m_MyTeamID = teamUID;

        // The as cast yields null if the table registered under that name is not a BTeamTBL.
        BTeamTBL pTeamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
        
        BTeam pBTeam = null;
        if (pTeamTBL.FindFromTBL(m_MyTeamID, out pBTeam) == false)
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + m_MyTeamID);
            return;
        }

        
        // 15 equipped batter slots: indexes 0 to 8 are the starters, and 9 to 14 are the
        // substitutes filled by the second loop.
        int nCount = 15;
        m_EquipBatterCardList = new PlayerCard[nCount];
    
        // One base-info object is reused for every card. It is re-initialised before each Init, so
        // the condition, strength and max experience passed always belong to the current player
        // card.
        BPlayerCardBaseInfo pBPlayerCardBaseInfo = new BPlayerCardBaseInfo();
        int index = 0;
        // Starters take their defensive position from the team's batter position table, and their
        // batting order is index + 1, so slots 0 to 8 get orders 1 to 9.
        for (int i = 0; i < 9; ++i)
        {
            pBPlayerCardBaseInfo.initialize(pBTeam.m_StartingBatterLineUp[i]);

            m_EquipBatterCardList[index] = new PlayerCard();
            m_EquipBatterCardList[index].Clear();
            // 기본 초기 선수데이터지만, 계산된 상태로 유지해주기 위해 초기 세팅 단계에서 정보 계산
            m_EquipBatterCardList[index].Init(0, pBTeam.m_StartingBatterLineUp[i], pBPlayerCardBaseInfo.GetPlayerID(), m_MyTeamID, (int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, index + 1, (int)pBTeam.m_BatterPosition[i],
                pBPlayerCardBaseInfo.GetRandomCondition(), pBPlayerCardBaseInfo.GetCommonStrength(), pBPlayerCardBaseInfo.GetMaxExp());
            index++;
        }

        // index carries on from 9, so substitutes get batting orders 10 to 15. A substitute entry
        // that is not positive leaves the slot cleared, with only the equipped-batter type set.
        for (int i = 0; i < 6; ++i)
        {
            m_EquipBatterCardList[index] = new PlayerCard();
            m_EquipBatterCardList[index].Clear();
            m_EquipBatterCardList[index].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER);

            if (pBTeam.m_SubBatter[i] > 0)
            {
                pBPlayerCardBaseInfo.initialize(pBTeam.m_SubBatter[i]);
                m_EquipBatterCardList[index].Init(0, pBTeam.m_SubBatter[i], pBPlayerCardBaseInfo.GetPlayerID(), m_MyTeamID, (int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, index + 1, (int)BPLAYER_DEF_POSITION.eBPDP_SUB_BATTER, 
                pBPlayerCardBaseInfo.GetRandomCondition(), pBPlayerCardBaseInfo.GetCommonStrength(), pBPlayerCardBaseInfo.GetMaxExp());
            }
            index++;           
        }

        // 11 equipped pitcher slots: 5 starting pitchers with orders 1 to 5, then 6 substitute
        // slots with orders 6 to 11.
        nCount = 11;
       
        m_EquipPitcherCardList = new PlayerCard[nCount];

        index = 0;
        // Starting pitchers all get the plain pitcher position, whatever their table data says.
        for (int i = 0; i < 5; ++i)
        {
            pBPlayerCardBaseInfo.initialize(pBTeam.m_StartingPitcher[i]);

            m_EquipPitcherCardList[index] = new PlayerCard();
            m_EquipPitcherCardList[index].Clear();
            m_EquipPitcherCardList[index].Init(0, pBTeam.m_StartingPitcher[i], pBPlayerCardBaseInfo.GetPlayerID(), m_MyTeamID, (int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, index + 1, (int)BPLAYER_DEF_POSITION.eBPDP_PITCHER,
                pBPlayerCardBaseInfo.GetRandomCondition(), pBPlayerCardBaseInfo.GetCommonStrength(), pBPlayerCardBaseInfo.GetMaxExp());
            index++;
        }

        // Same rule as the batter substitutes: a non-positive table entry leaves an empty slot
        // carrying only the equipped-pitcher type.
        for (int i = 0; i < 6; ++i)
        {
            m_EquipPitcherCardList[index] = new PlayerCard();
            m_EquipPitcherCardList[index].Clear();
            m_EquipPitcherCardList[index].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER);

            if (pBTeam.m_SubPitcher[i] > 0)
            {
                pBPlayerCardBaseInfo.initialize(pBTeam.m_SubPitcher[i]);
                m_EquipPitcherCardList[index].Init(0, pBTeam.m_SubPitcher[i], pBPlayerCardBaseInfo.GetPlayerID(), m_MyTeamID, (int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER,index + 1, (int)BPLAYER_DEF_POSITION.eBPDP_SUB_PITCHER,
                pBPlayerCardBaseInfo.GetRandomCondition(), pBPlayerCardBaseInfo.GetCommonStrength(), pBPlayerCardBaseInfo.GetMaxExp());
            }
            index++;
        }

    
        /////////////////////////////////////////////////////
        
        // batter
        int nInvCount = 50;
        // Both inventories get 50 fully created empty cards. The slot count fields are not updated
        // on this path, so loops bounded by those counts cover only as many slots as the counts
        // already held.
        m_InventoryBatterCardList = new PlayerCard[nInvCount];
        for (int i = 0; i < nInvCount; ++i)
        {
           m_InventoryBatterCardList[i] = new PlayerCard();
           m_InventoryBatterCardList[i].Clear();
           m_InventoryBatterCardList[i].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);
        }

        // pitcher
        m_InventoryPitcherCardList = new PlayerCard[nInvCount];
        for (int i = 0; i < nInvCount; ++i)
        {
            m_InventoryPitcherCardList[i] = new PlayerCard();
            m_InventoryPitcherCardList[i].Clear();
            m_InventoryPitcherCardList[i].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
        }
        
        /////////////////////////////////////////////////////


        m_bIsDataLoaded = true;
    }


    /// <summary>
    /// Returns a new array holding the same card objects. A caller that changes a card changes the
    /// manager's card, but replacing an entry in the returned array does not touch the lineup.
    /// </summary>
    public void GetEquipBatterCardList(out PlayerCard[] cardList)
    {
        cardList = new PlayerCard[m_EquipBatterCardList.Length];

        for (int i = 0; i < m_EquipBatterCardList.Length; i++)
        {
            cardList[i] = m_EquipBatterCardList[i];
        }
    }

    public void GetEquipPitcherCardList(out PlayerCard[] cardList)
    {
        cardList = new PlayerCard[m_EquipPitcherCardList.Length];

        for (int i = 0; i < m_EquipPitcherCardList.Length; i++)
        {
            cardList[i] = m_EquipPitcherCardList[i];
        }
    }

    /// <summary>
    /// The copy is sized by the unlocked slot count, so it includes empty slots after the last
    /// occupied one. The pitcher version below works the same way.
    /// </summary>
    public void GetInvenBatterCardList(out PlayerCard[] cardList)
    {
        cardList = new PlayerCard[m_BatterInvenSlotCount];

        for (int i = 0; i < m_BatterInvenSlotCount; i++)
        {
            cardList[i] = m_InventoryBatterCardList[i];
        }
    }

    public void GetInvenPitcherCardList(out PlayerCard[] cardList)
    {
        cardList = new PlayerCard[m_PitcherInvenSlotCount];

        for (int i = 0; i < m_PitcherInvenSlotCount; i++)
        {
            cardList[i] = m_InventoryPitcherCardList[i];
        }
    }

    /// <summary>
    /// Card IDs per equipped slot, in slot order; whatever a cleared card reports for its card ID
    /// appears for empty slots.
    /// </summary>
    public void GetEquipBatterList(out uint[] sPlayerList)
    {
        
        sPlayerList = new uint[m_EquipBatterCardList.Length];

        for (int i = 0; i < m_EquipBatterCardList.Length; ++i)
        {
            sPlayerList[i] = m_EquipBatterCardList[i].GetCardID();
        }
    }

    public void GetEquipPitcherList(out uint[] sPlayerList)
    {
        sPlayerList = new uint[m_EquipPitcherCardList.Length];

        for (int i = 0; i < m_EquipPitcherCardList.Length; ++i)
        {
            sPlayerList[i] = m_EquipPitcherCardList[i].GetCardID();
        }
    }

    /// <summary>
    /// Builds the nine fielders in defensive order: index 0 catcher, 1 the pitcher for the given
    /// rotation, then first, second and third base, shortstop, left, centre and right field. Only
    /// the nine starter slots are read. A position nobody holds stays 0, and if two starters share
    /// a position the later slot wins.
    /// </summary>
    public void GetDefenderList(int pitcherRotation, out uint[] sPlayerList)
    {
        sPlayerList = new uint[9];

        sPlayerList[1] = GetStartingPitcher(pitcherRotation);

        for (int i = 0; i < 9; ++i)
        {
            int defensePosition = m_EquipBatterCardList[i].GetDefensePosition();

            switch ((BPLAYER_DEF_POSITION)defensePosition)
            {
                case BPLAYER_DEF_POSITION.eBPDP_CATCHER:
                    sPlayerList[0] = m_EquipBatterCardList[i].GetCardID();
                    break;
                case BPLAYER_DEF_POSITION.eBPDP_1STBASE:
                    sPlayerList[2] = m_EquipBatterCardList[i].GetCardID();
                    break;
                case BPLAYER_DEF_POSITION.eBPDP_2STBASE:
                    sPlayerList[3] = m_EquipBatterCardList[i].GetCardID();
                    break;
                case BPLAYER_DEF_POSITION.eBPDP_3STBASE:
                    sPlayerList[4] = m_EquipBatterCardList[i].GetCardID();
                    break;
                case BPLAYER_DEF_POSITION.eBPDP_SSMAN:
                    sPlayerList[5] = m_EquipBatterCardList[i].GetCardID();
                    break;
                case BPLAYER_DEF_POSITION.eBPDP_LFMAN:
                    sPlayerList[6] = m_EquipBatterCardList[i].GetCardID();
                    break;
                case BPLAYER_DEF_POSITION.eBPDP_CFMAN:
                    sPlayerList[7] = m_EquipBatterCardList[i].GetCardID();
                    break;
                case BPLAYER_DEF_POSITION.eBPDP_RFMAN:
                    sPlayerList[8] = m_EquipBatterCardList[i].GetCardID();
                    break;
            }
        }
    }

    /// <summary>
    /// Card IDs of slots 0 to 8 in batting-order slot sequence, not in defensive order.
    /// </summary>
    public void GetStartingBatterList(out uint[] sPlayerList)
    {
        sPlayerList = new uint[9];

        for (int i = 0; i < 9; ++i)
        {
            sPlayerList[i] = m_EquipBatterCardList[i].GetCardID();
        }
    }

    /// <summary>
    /// The rotation is used as a raw slot index. So 0 to 4 pick starting pitchers, 5 to 10 would
    /// pick substitute slots, 11 or more gives 0, and a negative value throws
    /// IndexOutOfRangeException.
    /// </summary>
    public uint GetStartingPitcher( int pitcherRotation )
    {
        if( pitcherRotation < m_EquipPitcherCardList.Length)
        {
            return m_EquipPitcherCardList[pitcherRotation].GetCardID();
        }
        return 0;
    }

    /// <summary>
    /// Card IDs of the five starting pitcher slots, 0 to 4.
    /// </summary>
    public void GetStartingPitcherList(out uint[] sPlayerList)
    {
        sPlayerList = new uint[5];

        for (int i = 0; i < 5; ++i)
        {
            sPlayerList[i] = m_EquipPitcherCardList[i].GetCardID();
        }
    }

    /// <summary>
    /// Substitute batters live in slots 9 to 14, so index starts at 9 while the output index runs
    /// from 0 to 5.
    /// </summary>
    public void GetSubBatterList(out uint[] sPlayerList)
    {
        sPlayerList = new uint[6];

        int index = 9;
        for (int i = 0; i < 6; ++i)
        {
            sPlayerList[i] = m_EquipBatterCardList[index].GetCardID();

            index++;
        }
    }

    /// <summary>
    /// Substitute pitchers occupy slots 5 to 10, right after the five starters.
    /// </summary>
    public void GetSubPitcherList(out uint[] sPlayerList)
    {
        sPlayerList = new uint[6];

        int index = 5;
        for (int i = 0; i < 6; ++i)
        {
            sPlayerList[i] = m_EquipPitcherCardList[index].GetCardID();
            
            index++;
        }
    }

    /// <summary>
    /// 26 entries, equal to 15 batter slots plus 11 pitcher slots: batters first, then pitchers. It
    /// relies on the arrays having exactly those lengths.
    /// </summary>
    public void GetAllPlayerList(out uint[] sPlayerList)
    {
        sPlayerList = new uint[26];

        int index = 0;
        for (int i = 0; i < m_EquipBatterCardList.Length; ++i)
        {
            sPlayerList[index++] = m_EquipBatterCardList[i].GetCardID();
        }

        for (int i = 0; i < m_EquipPitcherCardList.Length; ++i)
        {
            sPlayerList[index++] = m_EquipPitcherCardList[i].GetCardID();
        }
    }

    /// <summary>
    /// Removes the card at index from the packed batter inventory. Each later slot's info is moved
    /// one slot down with SetCardInfo, the old last occupied slot is cleared, and the last index
    /// drops by one. Example: last index 4, index 1 — slot 1 takes slot 2's info, slot 2 takes slot
    /// 3's, slot 3 is cleared, and the last index becomes 3.
    /// </summary>
    private void RefreshInvenBatterCardList(int index)
    {
        
        for (int i = index; i < m_InvenBatterLastSlotIndex; ++i)
        {
            if (i + 1 == m_InvenBatterLastSlotIndex)
            {
                m_InventoryBatterCardList[i].Clear();
            }
            else
            {
                m_InventoryBatterCardList[i].SetCardInfo(m_InventoryBatterCardList[i+1]);
            }
        }

        m_InvenBatterLastSlotIndex--;
    }

    /// <summary>
    /// Pitcher twin of RefreshInvenBatterCardList. The slot objects stay where they are; only their
    /// card info moves down.
    /// </summary>
    private void RefreshInvenPitcherCardList(int index)
    {
         
        for (int i = index; i < m_InvenPitcherLastSlotIndex; ++i)
        {
            if (i + 1 == m_InvenPitcherLastSlotIndex)
            {
                m_InventoryPitcherCardList[i].Clear();
            }
            else
            {
                m_InventoryPitcherCardList[i].SetCardInfo(m_InventoryPitcherCardList[i + 1]);
            }
        }
        m_InvenPitcherLastSlotIndex--;
    }

    /// <summary>
    /// Returns true while the next free index is below the unlocked count, meaning at least one
    /// more card can be appended. Example: 20 unlocked and last index 20 gives false.
    /// </summary>
    public bool IsEmptyInvenBatter()
    {
        if (m_InvenBatterLastSlotIndex >= m_BatterInvenSlotCount)
        {
            return false;
        }

        return true;
    }

    public bool IsEmptyInvenPitcher()
    {
        if (m_InvenPitcherLastSlotIndex >= m_PitcherInvenSlotCount)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// True only when both inventories have room; a full batter or pitcher inventory alone makes it
    /// false.
    /// </summary>
    public bool IsEmptyInvenSlot()
    {
        if (m_InvenBatterLastSlotIndex >= m_BatterInvenSlotCount)
        {
            return false;
        }

        if (m_InvenPitcherLastSlotIndex >= m_PitcherInvenSlotCount)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Checks whether the player on an inventory card already appears in the equipped batter list.
    /// The slot being replaced is skipped, so putting a new card of the same player into that
    /// player's own slot is not treated as a duplicate. Example: slot 3 holds player P and the
    /// inventory card is also P; with EquipSlotindex 3 the check returns false.
    /// </summary>
    public bool IsDuplicationBatterCard(int EquipSlotindex, int invenSlotIndex)
    {
        
        for (int i = 0; i < m_EquipBatterCardList.Length; i++)
        {
            if (i == EquipSlotindex)
                continue;

            if ( m_EquipBatterCardList[i].GetPlayerID() == m_InventoryBatterCardList[invenSlotIndex].GetPlayerID() )
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Same duplicate-player test for pitchers: the target equipped slot is excluded, and every
    /// other equipped pitcher slot is compared by player ID.
    /// </summary>
    public bool IsDuplicationPitcherCard(int EquipSlotindex, int invenSlotIndex)
    {
        for (int i = 0; i < m_EquipPitcherCardList.Length; i++)
        {
            if (i == EquipSlotindex)
                continue;

            if (m_EquipPitcherCardList[i].GetPlayerID() == m_InventoryPitcherCardList[invenSlotIndex].GetPlayerID())
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Adds a new card from table data to an inventory. A card whose main position is pitcher goes
    /// to the pitcher inventory; every other position goes to the batter inventory. The card is
    /// appended at that inventory's last slot index without a room check, so callers need
    /// IsEmptyInvenBatter or IsEmptyInvenPitcher first.
    /// </summary>
    public void CreateCard(BPlayerCard pData)
    {
        // 카드 생성할 경우, 정보에서 직접 타입을 뽑아서 들어가도록 수정
        BPlayerCardBaseInfo pBPlayerCardBaseInfo = new BPlayerCardBaseInfo();
        pBPlayerCardBaseInfo.initialize(pData.m_UID);

        if (pBPlayerCardBaseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
        {
            m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].Clear();

            // The slot number given to Init is one-based (last index + 1), matching how the
            // equipped slots number their batting order.
            m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].Init(0, pData.m_UID, pData.m_PlayerUID, m_MyTeamID, 
                (int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER, m_InvenPitcherLastSlotIndex + 1, (int)pBPlayerCardBaseInfo.GetMainPosition(), pBPlayerCardBaseInfo.GetRandomCondition(), pBPlayerCardBaseInfo.GetCommonStrength(), pBPlayerCardBaseInfo.GetMaxExp());

            m_InvenPitcherLastSlotIndex++;
        }
        else
        {
            m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].Clear();

            m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].Init(0, pData.m_UID, pData.m_PlayerUID, m_MyTeamID, 
                (int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER, m_InvenBatterLastSlotIndex + 1, (int)pBPlayerCardBaseInfo.GetMainPosition(), pBPlayerCardBaseInfo.GetRandomCondition(), pBPlayerCardBaseInfo.GetCommonStrength(), pBPlayerCardBaseInfo.GetMaxExp());

            m_InvenBatterLastSlotIndex++;
        }
    }

    /// <summary>
    /// The storage calls all receive the live arrays and the two unlocked counts. The counts are
    /// passed by value, so storage code can change cards but cannot change this class's count
    /// fields.
    /// </summary>
    public void ReadMyTeamPlayerCardRecord()
    {
        GlobalData.GetLevelManager().m_GameDataStorage.ReadMyTeamPlayerCardRecord(m_EquipBatterCardList, m_EquipPitcherCardList, m_InventoryBatterCardList, m_InventoryPitcherCardList,
        m_BatterInvenSlotCount, m_PitcherInvenSlotCount);
    }



    /// <summary>
    /// Same argument set as ReadMyTeamPlayerCardRecord, but it goes to the storage's Temp read
    /// routine.
    /// </summary>
    public void ReadTempMyTeamPlayerCardRecord()
    {
        GlobalData.GetLevelManager().m_GameDataStorage.ReadTempMyTeamPlayerCardRecord(m_EquipBatterCardList, m_EquipPitcherCardList, m_InventoryBatterCardList, m_InventoryPitcherCardList,
        m_BatterInvenSlotCount, m_PitcherInvenSlotCount);
    }

    /// <summary>
    /// Hands every card array, plus the counts that bound the inventory arrays, to storage for
    /// saving.
    /// </summary>
    public void SaveMyteamPlayerCardRecord()
    {
        GlobalData.GetLevelManager().m_GameDataStorage.SaveMyteamPlayerCardRecord(m_EquipBatterCardList, m_EquipPitcherCardList, m_InventoryBatterCardList, m_InventoryPitcherCardList,
        m_BatterInvenSlotCount, m_PitcherInvenSlotCount);
    }

    /// <summary>
    /// Bulk refill of league stamina, delegated to storage over all four lists.
    /// </summary>
    public void MyteamCardPlayerDataFullLeagueStamina()
    {
        GlobalData.GetLevelManager().m_GameDataStorage.MyteamCardPlayerDataFullLeagueStamina(m_EquipBatterCardList, m_EquipPitcherCardList, m_InventoryBatterCardList, m_InventoryPitcherCardList,
        m_BatterInvenSlotCount, m_PitcherInvenSlotCount);
    }

    /// <summary>
    /// Bulk stamina refill delegated to storage; it is a separate routine from the league stamina
    /// refill above.
    /// </summary>
    public void MyteamCardPlayerDataFullStamina()
    {
        GlobalData.GetLevelManager().m_GameDataStorage.MyteamCardPlayerDataFullStamina(m_EquipBatterCardList, m_EquipPitcherCardList, m_InventoryBatterCardList, m_InventoryPitcherCardList,
        m_BatterInvenSlotCount, m_PitcherInvenSlotCount);
    }

    /// <summary>
    /// Recovery pass delegated to storage with the same arrays and counts.
    /// </summary>
    public void MyteamCardPlayerDataRecovery()
    {
        GlobalData.GetLevelManager().m_GameDataStorage.MyteamCardPlayerDataRecovery(m_EquipBatterCardList, m_EquipPitcherCardList, m_InventoryBatterCardList, m_InventoryPitcherCardList,
        m_BatterInvenSlotCount, m_PitcherInvenSlotCount);
    }

    /// <summary>
    /// Season, month and today record clears each go to their own storage routine; all receive the
    /// same arrays and unlocked counts.
    /// </summary>
    public void MyteamCardPlayerDataClearSeasonRecord()
    {
        GlobalData.GetLevelManager().m_GameDataStorage.MyteamCardPlayerDataClearSeasonRecord(m_EquipBatterCardList, m_EquipPitcherCardList, m_InventoryBatterCardList, m_InventoryPitcherCardList,
        m_BatterInvenSlotCount, m_PitcherInvenSlotCount);
    }

    public void MyteamCardPlayerDataClearMonthRecord()
    {
        GlobalData.GetLevelManager().m_GameDataStorage.MyteamCardPlayerDataClearMonthRecord(m_EquipBatterCardList, m_EquipPitcherCardList, m_InventoryBatterCardList, m_InventoryPitcherCardList,
        m_BatterInvenSlotCount, m_PitcherInvenSlotCount);
    }

    public void MyteamCardPlayerDataClearTodayRecord()
    {
        GlobalData.GetLevelManager().m_GameDataStorage.MyteamCardPlayerDataClearTodayRecord(m_EquipBatterCardList, m_EquipPitcherCardList, m_InventoryBatterCardList, m_InventoryPitcherCardList,
        m_BatterInvenSlotCount, m_PitcherInvenSlotCount);
    }

    /// <summary>
    /// This is the one wrapper whose storage method name (MyteamCardPlayerDataClearReturnRecord)
    /// differs from its own name.
    /// </summary>
    public void MyteamCardPlayerDataReturnTodayRecord()
    {
        GlobalData.GetLevelManager().m_GameDataStorage.MyteamCardPlayerDataClearReturnRecord(m_EquipBatterCardList, m_EquipPitcherCardList, m_InventoryBatterCardList, m_InventoryPitcherCardList,
        m_BatterInvenSlotCount, m_PitcherInvenSlotCount);
    }

    /// <summary>
    /// Delegates a derived point calculation to storage across all equipped and unlocked inventory
    /// cards.
    /// </summary>
    public void CalcMyteamCardPlayerDataGongPoint()
    {
        GlobalData.GetLevelManager().m_GameDataStorage.CalcMyteamCardPlayerDataGongPoint(m_EquipBatterCardList, m_EquipPitcherCardList, m_InventoryBatterCardList, m_InventoryPitcherCardList,
        m_BatterInvenSlotCount, m_PitcherInvenSlotCount);
    }

    /// <summary>
    /// Puts the caller's card object itself into the slot, then sets its batting order to slot + 1
    /// and its defensive position. If that object is also held in another array, both places now
    /// refer to one card. It always returns true.
    /// </summary>
    public bool ChangeBatterLineUp(PlayerCard UpdateCard, int nUpdateSlotIndex, int nUpdatePosition)
    {
        m_EquipBatterCardList[nUpdateSlotIndex] = UpdateCard;
        m_EquipBatterCardList[nUpdateSlotIndex].SetBattingOrder(nUpdateSlotIndex + 1);
        m_EquipBatterCardList[nUpdateSlotIndex].SetDefensePosition(nUpdatePosition);
        return true;        
    }

    /// <summary>
    /// Pitcher version of ChangeBatterLineUp. The "batting order" field holds the one-based pitcher
    /// slot number.
    /// </summary>
    public bool ChangePitcherLineUp(PlayerCard UpdateCard, int nUpdateSlotIndex, int nUpdatePosition)
    {
        m_EquipPitcherCardList[nUpdateSlotIndex] = UpdateCard;
        m_EquipPitcherCardList[nUpdateSlotIndex].SetBattingOrder(nUpdateSlotIndex + 1);
        m_EquipPitcherCardList[nUpdateSlotIndex].SetDefensePosition(nUpdatePosition);
        
        return true;        
    }

    /// <summary>
    /// Finds the first equipped batter slot, substitutes included, whose defensive position equals
    /// Select2. It returns that slot and true, or -1 and false when none holds it.
    /// </summary>
    public bool GetUpdatedBatterPosition( int Select1, int Select2, out int nUpdatedSlot)
    {
        for (int i = 0; i < m_EquipBatterCardList.Length; ++i)
        {
            if (m_EquipBatterCardList[i].GetDefensePosition() == Select2)
            {
                nUpdatedSlot = i;
                return true;
            }
        }
        nUpdatedSlot = -1;
        return false;
    }

    /// <summary>
    /// Swaps defensive positions. Slot Select1 takes position Select2, and the first slot already
    /// at Select2 takes Select1's old position. Example: slot 3 at shortstop asks for left field
    /// held by slot 6; slot 6 becomes shortstop and slot 3 left field. If no slot holds Select2,
    /// only Select1 changes.
    /// </summary>
    public bool ChangeBatterPosition(int Select1, int Select2)
    {
       
        int nReplace = m_EquipBatterCardList[Select1].GetDefensePosition();
        for (int i = 0; i < m_EquipBatterCardList.Length; ++i)
        {
            if (m_EquipBatterCardList[i].GetDefensePosition() == Select2)
            {
                m_EquipBatterCardList[i].SetDefensePosition(nReplace);
                break;
            }
        }

        m_EquipBatterCardList[Select1].SetDefensePosition(Select2);

        return true;
    }

    /// <summary>
    /// Moves an equipped batter to the end of the inventory. The card is snapshotted into a
    /// temporary card, and the equipped slot is cleared but keeps its type, batting order and
    /// position, so it remains a lineup slot waiting for a card. The inventory copy gets the
    /// inventory type and batting order 0. There is no room check, so the caller must ensure a free
    /// slot.
    /// </summary>
    public bool MoveBatterToInven(int Select1)
    {
        PlayerCard tempCard = new PlayerCard();

        tempCard.SetCardInfo(m_EquipBatterCardList[Select1]);
        m_EquipBatterCardList[Select1].Clear();
        m_EquipBatterCardList[Select1].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER); // 장착 타입은 남겨둔다

        m_EquipBatterCardList[Select1].SetBattingOrder(tempCard.GetBattingOrder());
        m_EquipBatterCardList[Select1].SetDefensePosition(tempCard.GetDefensePosition());

        m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].SetCardInfo(tempCard);
        m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);


        m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].SetBattingOrder(0);

        m_InvenBatterLastSlotIndex++;

        return true;
    }

    

    /// <summary>
    /// Swaps the card objects of equipped slot Select1 and inventory slot Select2. The incoming
    /// card inherits the outgoing card's position and batting order, and the outgoing card gets
    /// position -1 and batting order 0.
    /// </summary>
    public bool ChangeBatter(int Select1, int Select2)
    {
        PlayerCard tempCardPos = m_EquipBatterCardList[Select1];
        
        m_EquipBatterCardList[Select1] = m_InventoryBatterCardList[Select2];
        m_EquipBatterCardList[Select1].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER);
        m_EquipBatterCardList[Select1].SetDefensePosition(tempCardPos.GetDefensePosition());
        m_EquipBatterCardList[Select1].SetBattingOrder(tempCardPos.GetBattingOrder());

        m_InventoryBatterCardList[Select2] = tempCardPos;
        m_InventoryBatterCardList[Select2].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);
        m_InventoryBatterCardList[Select2].SetDefensePosition(-1);
        m_InventoryBatterCardList[Select2].SetBattingOrder(0);

        // 인벤아이템이 비어있는 슬롯을 교환한 경우 인벤토리 재정렬
        if(m_InventoryBatterCardList[Select2].GetUniqueID() <= 0)
        {
            RefreshInvenBatterCardList(Select2);
           
        }

        return true;
    }

    /// <summary>
    /// Only inventory cards are affected. One point is taken from the given stat category and one
    /// from the current enchant level. Equipped slot types fall through with no change.
    /// </summary>
    public void DecPlayerCardStat(PLAYERCARD_SLOT_TYPE ePlayerSlot, int SlotIndex, byte btDecStatCategory)
    {

        switch (ePlayerSlot)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                m_InventoryBatterCardList[SlotIndex].AddStatus((PLAYERCARD_ADD_STAT)btDecStatCategory, -1);
                m_InventoryBatterCardList[SlotIndex].DecCurrentEnchant();
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                m_InventoryPitcherCardList[SlotIndex].AddStatus((PLAYERCARD_ADD_STAT)btDecStatCategory, -1);
                m_InventoryPitcherCardList[SlotIndex].DecCurrentEnchant();
                break;
        }
    }

    /// <summary>
    /// Empties one inventory batter slot and compacts the list, so every later card moves down one
    /// slot and the last index drops. Index values held elsewhere for later cards become stale.
    /// </summary>
    public bool RemoveInvenBatter(int Select1)
    {
        m_InventoryBatterCardList[Select1].Clear();
        
        RefreshInvenBatterCardList(Select1);

        return true;
    }

    /// <summary>
    /// Swaps two equipped pitcher objects while each slot keeps its own order and position. The
    /// role stays with the slot and the card moves. Example: swapping slot 0 (order 1, starter)
    /// with slot 7 (order 8, substitute) makes the former substitute card the order-1 starter.
    /// </summary>
    public bool ChangePitcherLineUp(int Select1, int Select2)
    {
        int nReplaceOrderIndex = m_EquipPitcherCardList[Select1].GetBattingOrder();
        int nReplaceDef = m_EquipPitcherCardList[Select1].GetDefensePosition();

        int nTargetOrderIndex = m_EquipPitcherCardList[Select2].GetBattingOrder();
        int nTargetDef = m_EquipPitcherCardList[Select2].GetDefensePosition();

        PlayerCard Originalcard = m_EquipPitcherCardList[Select1];

        m_EquipPitcherCardList[Select1] = m_EquipPitcherCardList[Select2];
        m_EquipPitcherCardList[Select1].SetBattingOrder(nReplaceOrderIndex);
        m_EquipPitcherCardList[Select1].SetDefensePosition(nReplaceDef);


        m_EquipPitcherCardList[Select2] = Originalcard;
        m_EquipPitcherCardList[Select2].SetBattingOrder(nTargetOrderIndex);
        m_EquipPitcherCardList[Select2].SetDefensePosition(nTargetDef);

        return true;
    }


    /// <summary>
    /// Pitcher twin of ChangeBatter: the objects are swapped between the lineup and the inventory,
    /// and the incoming card takes the outgoing slot's position and order.
    /// </summary>
    public bool ChangePitcher(int Select1, int Select2)
    {
        PlayerCard Originalcard = m_EquipPitcherCardList[Select1];

        m_EquipPitcherCardList[Select1] = m_InventoryPitcherCardList[Select2];
        m_EquipPitcherCardList[Select1].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER);
        m_EquipPitcherCardList[Select1].SetDefensePosition(Originalcard.GetDefensePosition());
        m_EquipPitcherCardList[Select1].SetBattingOrder(Originalcard.GetBattingOrder());


        m_InventoryPitcherCardList[Select2] = Originalcard;
        m_InventoryPitcherCardList[Select2].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
        m_InventoryPitcherCardList[Select2].SetDefensePosition(-1);
        m_InventoryPitcherCardList[Select2].SetBattingOrder(0);

        // An empty equipped slot swapped out leaves an empty inventory card in the middle;
        // compacting removes it so the inventory stays packed.
        if (m_InventoryPitcherCardList[Select2].GetUniqueID() <= 0)
        {
            // 인벤아이템이 비어있는 슬롯을 교환한 경우 인벤토리 재정렬
            RefreshInvenPitcherCardList(Select2);
        }

        return true;
    }

    /// <summary>
    /// Pitcher twin of MoveBatterToInven. The slot keeps its equipped type, order and position, and
    /// the card is appended to the inventory with order 0, without a room check.
    /// </summary>
    public bool MovePitcherToInven(int Select1)
    {

        PlayerCard tempCard = new PlayerCard();

        tempCard.SetCardInfo(m_EquipPitcherCardList[Select1]);
        m_EquipPitcherCardList[Select1].Clear();
        m_EquipPitcherCardList[Select1].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER); // 장착 타입은 남겨둔다

        m_EquipPitcherCardList[Select1].SetBattingOrder(tempCard.GetBattingOrder());
        m_EquipPitcherCardList[Select1].SetDefensePosition(tempCard.GetDefensePosition());

        m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].SetCardInfo(tempCard);
        m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);


        m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].SetBattingOrder(0);

        m_InvenPitcherLastSlotIndex++;

        return true;
    }

    /// <summary>
    /// Clears one inventory pitcher slot, then shifts later cards down and decrements the last
    /// index.
    /// </summary>
    public bool RemoveInvenPitcher(int Select1)
    {
        m_InventoryPitcherCardList[Select1].Clear();

        RefreshInvenPitcherCardList(Select1);


        return true;
    }

    /// <summary>
    /// Finds a card by unique ID in one list, then clears its data and its records. For inventory
    /// types the gap is compacted. An equipped slot is left empty in place so the lineup keeps its
    /// shape. If no card matches, card is null and the Clear call throws NullReferenceException.
    /// </summary>
    public void ClearCardotoUID(PLAYERCARD_SLOT_TYPE type, int uid)
    {
        int indexSlot = -1;
        PlayerCard card = GetPlayerCardtoUID( type, (uint)uid, out indexSlot);
        card.Clear();
        card.ClearRecord();

        switch (type)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                RefreshInvenBatterCardList(indexSlot);
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                RefreshInvenPitcherCardList(indexSlot);
                break;
        }
    }

    /// <summary>
    /// Picks the card by slot type and index and adds experience to it. A type outside the four
    /// cases leaves card null, and AddExp then throws. Otherwise the method always returns true.
    /// </summary>
    public bool AddPlayerCardExp(PLAYERCARD_SLOT_TYPE targetType, int targetIndex, float fExp)
    {
        PlayerCard card = null;

        switch (targetType)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
                {
                    card = m_EquipBatterCardList[targetIndex];
                }
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
                {
                    card = m_EquipPitcherCardList[targetIndex];
                }
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                {
                    card = m_InventoryBatterCardList[targetIndex];
                }
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                {
                    card = m_InventoryPitcherCardList[targetIndex];
                }
                break;
        }

        card.AddExp(fExp);

        return true;
    }

    /// <summary>
    /// Combines two batter inventory cards into a new one. The first card's info is snapshotted for
    /// its added stats. If the new player card is not in the table, nothing changes and the method
    /// returns null. Otherwise both source cards are removed, and a new card with the given IDs is
    /// appended with the accrued enchant and the first card's added stats.
    /// </summary>
    public PlayerCard BatterCardMix(int select1, int select2, int nNewCardUID, int nNewPlayerCardUID, byte btStackEnchant)
    {
        PlayerCard orgPlayerCard = new PlayerCard();
        orgPlayerCard.SetCardInfo(m_InventoryBatterCardList[select1]);

        BPlayerCardTBL pPlayerCardTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
        BPlayerCard pPlayerCard = null;
        pPlayerCardTable.FindFromTBL((uint)nNewPlayerCardUID, out pPlayerCard);

        if (pPlayerCard != null)
        {
            // The second card's unique ID is taken before removing the first, because removal
            // shifts indexes. Example: last index 5, select1 1, select2 3. Removing slot 1 moves
            // the second card to slot 2 and sets the last index to 4. The UID lookup then finds
            // slot 2, removing it sets the last index to 3, and the new card lands in slot 3,
            // giving a last index of 4.
            uint uid = m_InventoryBatterCardList[select2].GetUniqueID();
            RefreshInvenBatterCardList(select1);

            int invenIndex = 0;
            GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER, uid, out invenIndex);
            RefreshInvenBatterCardList(invenIndex);

            BPlayerCardBaseInfo pBPlayerCardBaseInfo = new BPlayerCardBaseInfo();
            pBPlayerCardBaseInfo.initialize(pPlayerCard.m_UID);

            m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].Clear();

            m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].Init((uint)nNewCardUID, (uint)nNewPlayerCardUID, pPlayerCard.m_PlayerUID, m_MyTeamID, (int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER, m_InvenBatterLastSlotIndex + 1, (int)pBPlayerCardBaseInfo.GetMainPosition(), pBPlayerCardBaseInfo.GetRandomCondition(), pBPlayerCardBaseInfo.GetCommonStrength(), pBPlayerCardBaseInfo.GetMaxExp());

            m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].SetAccrueEnchant(btStackEnchant);


            // Ten added-stat categories are carried over, all from the first source card. The
            // second card's added stats are not kept.
            for (int i = 0;  i < 10; ++i)
            {
                m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].AddStatus((PLAYERCARD_ADD_STAT)i,
                    orgPlayerCard.GetAddStatus((PLAYERCARD_ADD_STAT)i));
            }

                       
            m_InvenBatterLastSlotIndex++;

            // Returns the newly appended card, which is the slot just before the incremented last
            // index.
            return m_InventoryBatterCardList[(m_InvenBatterLastSlotIndex - 1)];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Pitcher version of BatterCardMix, with the same remove-by-index, re-find-by-UID, remove,
    /// append sequence.
    /// </summary>
    public PlayerCard PitcherCardMix(int select1, int select2, int nNewCardUID, int nNewPlayerCardUID, byte btStackEnchant)
    {
        PlayerCard orgPlayerCard = new PlayerCard();
        orgPlayerCard.SetCardInfo(m_InventoryPitcherCardList[select1]);

        BPlayerCardTBL pPlayerCardTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
        BPlayerCard pPlayerCard = null;
        pPlayerCardTable.FindFromTBL((uint)nNewPlayerCardUID, out pPlayerCard);

        if (pPlayerCard != null)
        {
            // Saved before the first removal shifts slots, then re-found by UID, exactly as in the
            // batter version.
            uint uid = m_InventoryPitcherCardList[select2].GetUniqueID();
            RefreshInvenPitcherCardList(select1);

            int invenIndex = 0;
            GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER, uid, out invenIndex);
            RefreshInvenPitcherCardList(invenIndex);

            BPlayerCardBaseInfo pBPlayerCardBaseInfo = new BPlayerCardBaseInfo();
            pBPlayerCardBaseInfo.initialize(pPlayerCard.m_UID);

            m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].Clear();

            m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].Init((uint)nNewCardUID, (uint)nNewPlayerCardUID, pPlayerCard.m_PlayerUID, m_MyTeamID, (int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER, m_InvenPitcherLastSlotIndex + 1, (int)pBPlayerCardBaseInfo.GetMainPosition(), pBPlayerCardBaseInfo.GetRandomCondition(), pBPlayerCardBaseInfo.GetCommonStrength(), pBPlayerCardBaseInfo.GetMaxExp());

            m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].SetAccrueEnchant(btStackEnchant);
            for (int i = 0; i < 10; ++i)
            {
                m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].AddStatus((PLAYERCARD_ADD_STAT)i,
                    orgPlayerCard.GetAddStatus((PLAYERCARD_ADD_STAT)i));
            }
            m_InvenPitcherLastSlotIndex++;

            return m_InventoryPitcherCardList[(m_InvenPitcherLastSlotIndex - 1)];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Maps a UI stat choice from 0 to 4 to a batter or pitcher stat depending on the slot type.
    /// Any other index or type returns B_LCONTACT.
    /// </summary>
    public PLAYERCARD_ADD_STAT GetAddStatus(PLAYERCARD_SLOT_TYPE targetType, int selectedStat)
    {
        // 타자
        if (targetType == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER || targetType == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER)
        {
            switch (selectedStat)
            {
                case 0: return PLAYERCARD_ADD_STAT.B_LCONTACT;
                case 1: return PLAYERCARD_ADD_STAT.B_RCONTACT;
                case 2: return PLAYERCARD_ADD_STAT.B_POWER;
                case 3: return PLAYERCARD_ADD_STAT.C_SPEED;
                case 4: return PLAYERCARD_ADD_STAT.C_THROW;
            }
        }
        // 투수
        else if (targetType == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER || targetType == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER)
        {
            switch (selectedStat)
            {
                case 0: return PLAYERCARD_ADD_STAT.P_CONTROL;
                case 1: return PLAYERCARD_ADD_STAT.P_SPEED;
                case 2: return PLAYERCARD_ADD_STAT.C_STAMINA;
                case 3: return PLAYERCARD_ADD_STAT.C_RECOVERY;
                case 4: return PLAYERCARD_ADD_STAT.C_SPIRITS;
            }
        }

        return PLAYERCARD_ADD_STAT.B_LCONTACT;
    }

    /// <summary>
    /// Applies an enchant result. btSuccess 1 adds one enchant level and one point to the chosen
    /// stat, and any other value changes neither. Experience is reset to 0 in every case.
    /// selectedStat is cast straight to the enum, so callers pass an enum value, not a 0 to 4 UI
    /// index. It always returns true.
    /// </summary>
    public bool SendPlayerCardEnchant(PLAYERCARD_SLOT_TYPE targetType, int targetIndex, int selectedStat, byte btSuccess)
    { 
        switch (targetType)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
                {
                    if (btSuccess == 1)
                    {
                        m_EquipBatterCardList[targetIndex].AddCurrentEnchant();
                        m_EquipBatterCardList[targetIndex].AddStatus((PLAYERCARD_ADD_STAT)selectedStat, 1);
                    }

                    m_EquipBatterCardList[targetIndex].SetCurrentExp(0f);
                }
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
                {
                    if (btSuccess == 1)
                    {
                        m_EquipPitcherCardList[targetIndex].AddCurrentEnchant();
                        m_EquipPitcherCardList[targetIndex].AddStatus((PLAYERCARD_ADD_STAT)selectedStat, 1);
                    }

                    m_EquipPitcherCardList[targetIndex].SetCurrentExp(0f);
                }
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                {
                    if (btSuccess == 1)
                    {
                        m_InventoryBatterCardList[targetIndex].AddCurrentEnchant();
                        m_InventoryBatterCardList[targetIndex].AddStatus((PLAYERCARD_ADD_STAT)selectedStat, 1);
                    }

                    m_InventoryBatterCardList[targetIndex].SetCurrentExp(0f);
                }
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                {
                    if (btSuccess == 1)
                    {
                        m_InventoryPitcherCardList[targetIndex].AddCurrentEnchant();
                        m_InventoryPitcherCardList[targetIndex].AddStatus((PLAYERCARD_ADD_STAT)selectedStat, 1);
                    }

                    m_InventoryPitcherCardList[targetIndex].SetCurrentExp(0f);
                }
                break;
        }

        return true;
    }

    public PlayerRecord GetMyTeamRecord()
    {
        return m_TeamRecord;
    }

    /// <summary>
    /// Rebuilds 35 record categories. Each is zeroed, then today's value from every equipped card
    /// and every unlocked inventory card is added. m_Record must have at least 35 entries.
    /// </summary>
    public void CalcMyTeamRecord()
    {
        for (int i = 0; i < 35; ++i)
        {
            m_TeamRecord.m_Record[i] = 0;
            
            // 장착 타자
            for (int j = 0; j < m_EquipBatterCardList.Length; ++j)
            {
                m_TeamRecord.m_Record[i] += m_EquipBatterCardList[j].GetTodayRecordValue((PLAYERCARD_RECORD)i);
            }

            // 장착 투수
            for (int j = 0; j < m_EquipPitcherCardList.Length; ++j)
            {
                m_TeamRecord.m_Record[i] += m_EquipPitcherCardList[j].GetTodayRecordValue((PLAYERCARD_RECORD)i);
            }

            // 보관 타자
            for (int j = 0; j < m_BatterInvenSlotCount; ++j)
            {
                m_TeamRecord.m_Record[i] += m_InventoryBatterCardList[j].GetTodayRecordValue((PLAYERCARD_RECORD)i);
            }

            // 보관 투수
            for (int j = 0; j < m_PitcherInvenSlotCount; ++j)
            {
                m_TeamRecord.m_Record[i] += m_InventoryPitcherCardList[j].GetTodayRecordValue((PLAYERCARD_RECORD)i);
            }
        }        
    }

    /// <summary>
    /// Only stores the pair; nothing in this class checks that the slot holds a card.
    /// </summary>
    public void SetEnchantTargetCard( PLAYERCARD_SLOT_TYPE type, int slotIndex )
	{
		m_EnchantTargetCardType = type;
		m_EnchantTargetCardSlotIndex = slotIndex;
	}

	/// <summary>
	/// Resets to the "no target" pair of ePCT_NONE and -1.
	/// </summary>
	public void ClearEnchantTargetCard()
	{
		m_EnchantTargetCardType = PLAYERCARD_SLOT_TYPE.ePCT_NONE;
		m_EnchantTargetCardSlotIndex = -1;
	}

    public PLAYERCARD_SLOT_TYPE GetEnchantTargetCardType()
    {
        return m_EnchantTargetCardType;
    }

    public int GetEnchantTargetCardSlotIndex()
    {
        return m_EnchantTargetCardSlotIndex;
    }


    /// <summary>
    /// Allocates empty equipped arrays of 15 and 11 cards. The inventories are sized to the table
    /// maximum, but cards are created only up to the unlocked counts from personal info, and the
    /// rest stay null until AddInvenSlotExtend. The last slot indices are not reset here, so Clear
    /// should run first when reloading.
    /// </summary>
    public void InitPlayerCard()
    {
        int nCount = 15;
        m_EquipBatterCardList = new PlayerCard[nCount];
        for (int i = 0; i < nCount; ++i)
        {
            m_EquipBatterCardList[i] = new PlayerCard();
            m_EquipBatterCardList[i].Clear();
            m_EquipBatterCardList[i].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER);
        }

        nCount = 11;
        m_EquipPitcherCardList = new PlayerCard[nCount];
        for (int i = 0; i < nCount; ++i)
        {
            m_EquipPitcherCardList[i] = new PlayerCard();
            m_EquipPitcherCardList[i].Clear();
            m_EquipPitcherCardList[i].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER);
        }

        // The as cast gives null if the common table is missing or of another type, and the next
        // line would then throw.
        BGameCommonTBL pCommnonTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;

        m_BatterInvenSlotCountMax = (int)pCommnonTbl.GetGameCommonData(GAMECOMMON_DATA.eGCOM_TEAMMANAGE_INVENTORY_HITTER_MAX);
        m_BatterInvenSlotCount = (int)( GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_btBatterInvenCount );
        m_InventoryBatterCardList = new PlayerCard[m_BatterInvenSlotCountMax];
        for (int i = 0; i < m_BatterInvenSlotCount; ++i)
        {
            m_InventoryBatterCardList[i] = new PlayerCard();
            m_InventoryBatterCardList[i].Clear();
            m_InventoryBatterCardList[i].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);
        }

        m_PitcherInvenSlotCount = (int)( GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_btPitcherInvenCount );
        m_PitcherInvenSlotCountMax = (int)pCommnonTbl.GetGameCommonData(GAMECOMMON_DATA.eGCOM_TEAMMANAGE_INVENTORY_PITCHER_MAX);
        m_InventoryPitcherCardList = new PlayerCard[m_PitcherInvenSlotCountMax];
        for (int i = 0; i < m_PitcherInvenSlotCount; ++i)
        {
            m_InventoryPitcherCardList[i] = new PlayerCard();
            m_InventoryPitcherCardList[i].Clear();
            m_InventoryPitcherCardList[i].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
        }
    }

    /// <summary>
    /// Re-reads the unlocked count for one inventory and creates cards for any null slots below it.
    /// Existing cards keep their data. If the count exceeds the array length set by InitPlayerCard,
    /// the loop throws IndexOutOfRangeException.
    /// </summary>
    public void AddInvenSlotExtend(PLAYERCARD_SLOT_TYPE type)
    {
        switch (type)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                {
                    m_BatterInvenSlotCount = (int)( GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_btBatterInvenCount );
                    for (int i = 0; i < m_BatterInvenSlotCount; ++i)
                    {
                        if (m_InventoryBatterCardList[i] == null)
                        {
                            m_InventoryBatterCardList[i] = new PlayerCard();
                            m_InventoryBatterCardList[i].Clear();
                            m_InventoryBatterCardList[i].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);
                        }
                    }
                }
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                {
                    m_PitcherInvenSlotCount = (int)( GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_btPitcherInvenCount );
                    for (int i = 0; i < m_PitcherInvenSlotCount; ++i)
                    {
                        if (m_InventoryPitcherCardList[i] == null)
                        {
                            m_InventoryPitcherCardList[i] = new PlayerCard();
                            m_InventoryPitcherCardList[i].Clear();
                            m_InventoryPitcherCardList[i].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Fills a slot from server card data. Equipped cards go into btSlotIndex, with order
    /// btSlotIndex + 1. Inventory cards are appended at the last index and the method returns null
    /// when the unlocked slots are full. Any unmatched type sets the loaded flag and returns null.
    /// </summary>
    public PlayerCard CreateCard(byte btCardType, int nCardUID, int nPlayerCardUID, byte btSlotIndex, byte btPosition, byte btCondition, byte btAccrueEnchant, byte btEnchant, float fExp, byte btStamina, uint uiPlayerUID, uint uiMyTeamID, int[] arrAddStatus)
    {
        BPlayerCardBaseInfo pBPlayerCardBaseInfo = new BPlayerCardBaseInfo();
        pBPlayerCardBaseInfo.initialize((uint)nPlayerCardUID);

        // The wire value is one below the PLAYERCARD_SLOT_TYPE value, so it is shifted up before
        // the switch and stored shifted. _OnRecvPacket and _REQ_TEAMITEM_USECARD apply the same
        // one-step offset.
        ++btCardType;
        switch ((PLAYERCARD_SLOT_TYPE)btCardType)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
                {
                    m_EquipBatterCardList[btSlotIndex].Init((uint)nCardUID, (uint)nPlayerCardUID, uiPlayerUID, uiMyTeamID, btCardType, (btSlotIndex + 1), btPosition, btCondition, pBPlayerCardBaseInfo.GetCommonStrength(), pBPlayerCardBaseInfo.GetMaxExp());
                    m_EquipBatterCardList[btSlotIndex].SetCurrentExp(fExp);
                    m_EquipBatterCardList[btSlotIndex].SetCurrentEnchant(btEnchant);
                    m_EquipBatterCardList[btSlotIndex].SetAccrueEnchant(btAccrueEnchant);
                    m_EquipBatterCardList[btSlotIndex].SetLeagueStamina(btStamina);
                    for (int i = 0; i < arrAddStatus.Length; ++i)
                    {
                        m_EquipBatterCardList[btSlotIndex].SetAddStatus((PLAYERCARD_ADD_STAT)i, arrAddStatus[i]);
                    }
                    return m_EquipBatterCardList[btSlotIndex];
                }
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
                {
                    m_EquipPitcherCardList[btSlotIndex].Init((uint)nCardUID, (uint)nPlayerCardUID, uiPlayerUID, uiMyTeamID, btCardType, (btSlotIndex + 1), btPosition, btCondition, pBPlayerCardBaseInfo.GetCommonStrength(), pBPlayerCardBaseInfo.GetMaxExp());
                    m_EquipPitcherCardList[btSlotIndex].SetCurrentExp(fExp);
                    m_EquipPitcherCardList[btSlotIndex].SetCurrentEnchant(btEnchant);
                    m_EquipPitcherCardList[btSlotIndex].SetAccrueEnchant(btAccrueEnchant);
                    m_EquipPitcherCardList[btSlotIndex].SetLeagueStamina(btStamina);
                    for (int i = 0; i < arrAddStatus.Length; ++i)
                    {
                        m_EquipPitcherCardList[btSlotIndex].SetAddStatus((PLAYERCARD_ADD_STAT)i, arrAddStatus[i]);
                    }
                    return m_EquipPitcherCardList[btSlotIndex];
                }
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                {
                    if (m_InvenBatterLastSlotIndex >= m_BatterInvenSlotCount)
                        return null;
                    // Unlike the equipped cases, btSlotIndex is passed to Init unshifted, and the
                    // storage position is chosen by the last index, not by btSlotIndex.
                    m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].Init((uint)nCardUID, (uint)nPlayerCardUID, uiPlayerUID, uiMyTeamID, btCardType, btSlotIndex, btPosition, btCondition, pBPlayerCardBaseInfo.GetCommonStrength(), pBPlayerCardBaseInfo.GetMaxExp());
                    m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].SetCurrentEnchant(btEnchant);
                    m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].SetAccrueEnchant(btAccrueEnchant);
                    m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].SetCurrentExp(fExp);
                    m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].SetLeagueStamina(btStamina);
                    for (int i = 0; i < arrAddStatus.Length; ++i)
                    {
                        m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].SetAddStatus((PLAYERCARD_ADD_STAT)i, arrAddStatus[i]);
                    }
                    // The append happens only after a successful Init, so a rejected card (full
                    // inventory) never advances the index.
                    m_InvenBatterLastSlotIndex++;
                    return m_InventoryBatterCardList[(m_InvenBatterLastSlotIndex - 1)];
                }
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                {
                    if (m_InvenPitcherLastSlotIndex >= m_PitcherInvenSlotCount)
                        return null;
                    m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].Init((uint)nCardUID, (uint)nPlayerCardUID, uiPlayerUID, uiMyTeamID, btCardType, btSlotIndex, btPosition, btCondition, pBPlayerCardBaseInfo.GetCommonStrength(), pBPlayerCardBaseInfo.GetMaxExp());
                    m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].SetCurrentEnchant(btEnchant);
                    m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].SetCurrentExp(fExp);
                    m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].SetAccrueEnchant(btAccrueEnchant);
                    m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].SetLeagueStamina(btStamina);
                    for (int i = 0; i < arrAddStatus.Length; ++i)
                    {
                        m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].SetAddStatus((PLAYERCARD_ADD_STAT)i, arrAddStatus[i]);
                    }
                    m_InvenPitcherLastSlotIndex++;
                    return m_InventoryPitcherCardList[(m_InvenPitcherLastSlotIndex - 1)];
                }

            default:
                {
                    pBPlayerCardBaseInfo = null;

                    m_bIsDataLoaded = true;
                }
                break;
        }

        return null;
    }

    // 빈 슬롯에 라인업 짜주는 작업
    public void MakeEmptySlotLineUp()
    {
        // Collects every defensive position from 0 to 9 except pitcher, then drops those already
        // held by equipped batters. List.Remove drops one occurrence each.
        List<BPLAYER_DEF_POSITION> defList = new List<BPLAYER_DEF_POSITION>();
        for (int i = 0; i < 10; i++)
        {
            if (i != (int)BPLAYER_DEF_POSITION.eBPDP_PITCHER)
                defList.Add((BPLAYER_DEF_POSITION)i);
        }

        // 슬롯 배치된 선수들 리스트 세팅
        int nBatterCardCount = 15;
        for (int i = 0; i < nBatterCardCount; ++i)
        {
            if (m_EquipBatterCardList[i].GetDefensePosition() >= 0)
            {
                defList.Remove((BPLAYER_DEF_POSITION)m_EquipBatterCardList[i].GetDefensePosition());
            }
        }

        int nDefFlag = 0;
        // Each batter slot with a negative position gets batting order i + 1 and the next
        // unclaimed position in enum order. Once none remain, it becomes a substitute batter.
        // Example: two positions unclaimed and slots 4, 11 and 12 empty — slot 4 gets the lower
        // one, slot 11 the higher, and slot 12 becomes a substitute.
        for (int i = 0; i < nBatterCardCount; ++i)
        {
            if (m_EquipBatterCardList[i].GetDefensePosition() < 0)
            {
                m_EquipBatterCardList[i].SetBattingOrder(i + 1);
                if (defList.Count > 0 && nDefFlag < defList.Count)
                    m_EquipBatterCardList[i].SetDefensePosition((int)defList[nDefFlag++]);
                else
                    m_EquipBatterCardList[i].SetDefensePosition((int)BPLAYER_DEF_POSITION.eBPDP_SUB_BATTER);
            }
        }

        int nPitcherCardCount = 11;
        // Pitcher slots without a position are filled by slot number: 0 to 4 become pitchers, and
        // 5 to 10 substitute pitchers. Each also gets order i + 1.
        for (int i = 0; i < nPitcherCardCount; ++i)
        {
            if (m_EquipPitcherCardList[i].GetDefensePosition() < 0)
            {
                if (i <= 4)
                {
                    m_EquipPitcherCardList[i].SetDefensePosition(1); // BPLAYER_DEF_POSITION.eBPDP_PITCHER = 1;
                }
                else
                {
                    m_EquipPitcherCardList[i].SetDefensePosition((int)BPLAYER_DEF_POSITION.eBPDP_SUB_PITCHER);
                }

                m_EquipPitcherCardList[i].SetBattingOrder(i + 1);
            }          
        }

        defList = null;
    }

    /// <summary>
    /// Sets a card's condition by slot type and index, with no bounds or null check. An unknown
    /// type is ignored. The stamina, Ex and experience setters below follow the same pattern.
    /// </summary>
    public void UpdateCondition(PLAYERCARD_SLOT_TYPE eSlotType, int nSlotIndex, int nCondition)
    {
        switch (eSlotType)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
                m_EquipBatterCardList[nSlotIndex].SetCondition(nCondition);
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
                m_EquipPitcherCardList[nSlotIndex].SetCondition(nCondition);
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                m_InventoryBatterCardList[nSlotIndex].SetCondition(nCondition);
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                m_InventoryPitcherCardList[nSlotIndex].SetCondition(nCondition);
                break;
        }
    }

    /// <summary>
    /// Writes league stamina, the value LeagueGameResult and LeaguePitcherResult report. It is not
    /// the plain stamina that UpdateExStamina sets.
    /// </summary>
    public void UpdateStamina(PLAYERCARD_SLOT_TYPE eSlotType, int nSlotIndex, int nStamina)
    {
        switch (eSlotType)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
                m_EquipBatterCardList[nSlotIndex].SetLeagueStamina(nStamina);
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
                m_EquipPitcherCardList[nSlotIndex].SetLeagueStamina(nStamina);
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                m_InventoryBatterCardList[nSlotIndex].SetLeagueStamina(nStamina);
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                m_InventoryPitcherCardList[nSlotIndex].SetLeagueStamina(nStamina);
                break;
        }
    }

    /// <summary>
    /// Sets the card's plain stamina through SetStamina, separate from league stamina.
    /// </summary>
    public void UpdateExStamina(PLAYERCARD_SLOT_TYPE eSlotType, int nSlotIndex, int nStamina)
    {
        switch (eSlotType)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
                m_EquipBatterCardList[nSlotIndex].SetStamina(nStamina);
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
                m_EquipPitcherCardList[nSlotIndex].SetStamina(nStamina);
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                m_InventoryBatterCardList[nSlotIndex].SetStamina(nStamina);
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                m_InventoryPitcherCardList[nSlotIndex].SetStamina(nStamina);
                break;
        }
    }

    /// <summary>
    /// Sets the Ex condition, a separate field from the one UpdateCondition sets.
    /// </summary>
    public void UpdateExCondition(PLAYERCARD_SLOT_TYPE eSlotType, int nSlotIndex, int nCondition)
    {
        switch (eSlotType)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
                m_EquipBatterCardList[nSlotIndex].SetExCondition(nCondition);
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
                m_EquipPitcherCardList[nSlotIndex].SetExCondition(nCondition);
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                m_InventoryBatterCardList[nSlotIndex].SetExCondition(nCondition);
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                m_InventoryPitcherCardList[nSlotIndex].SetExCondition(nCondition);
                break;
        }
    }

    /// <summary>
    /// Replaces current experience outright, unlike AddPlayerCardExp, which adds to it.
    /// </summary>
    public void UpdateExp(PLAYERCARD_SLOT_TYPE eSlotType, int nSlotIndex, float fExp)
    {
        switch (eSlotType)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
                m_EquipBatterCardList[nSlotIndex].SetCurrentExp(fExp);
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
                m_EquipPitcherCardList[nSlotIndex].SetCurrentExp(fExp);
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                m_InventoryBatterCardList[nSlotIndex].SetCurrentExp(fExp);
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                m_InventoryPitcherCardList[nSlotIndex].SetCurrentExp(fExp);
                break;
        }
    }

    /// <summary>
    /// Collects league results for occupied equipped cards only. A batter is reported when today's
    /// record category 2 is positive, with that value as the result. A pitcher is reported when
    /// category 18 is positive, with category 19 and current league stamina. The byte casts keep
    /// only the low 8 bits, so a value of 300 becomes 44.
    /// </summary>
    public void LeagueGameResult(out List<CardGameRecordBatter> BatterRecord, out List<CardGameRecordPitcher> PitcherRecord)
    {
        BatterRecord = new List<CardGameRecordBatter>();
        PitcherRecord = new List<CardGameRecordPitcher>();

        for (int i = 0; i < m_EquipBatterCardList.Length; i++)
        {
            if (m_EquipBatterCardList[i].GetUniqueID() > 0)
            {
                PlayerRecord HitRecord = m_EquipBatterCardList[i].GetTodayRecord();
                if (HitRecord.m_Record[2] > 0)
                {
                    CardGameRecordBatter Record = new CardGameRecordBatter();

                    Record.nCardUID = (int)m_EquipBatterCardList[i].GetUniqueID();
                    Record.btResultValue = (byte)HitRecord.m_Record[2];

                    BatterRecord.Add(Record);
                }
            }
        }

        for (int i = 0; i < m_EquipPitcherCardList.Length; i++)
        {
            if (m_EquipPitcherCardList[i].GetUniqueID() > 0)
            {
                PlayerRecord PitchRecord = m_EquipPitcherCardList[i].GetTodayRecord();
                if (PitchRecord.m_Record[18] > 0)
                {
                    CardGameRecordPitcher Record = new CardGameRecordPitcher();
                    Record.nCardUID = (int)m_EquipPitcherCardList[i].GetUniqueID();
                    Record.btResultValue = (byte)PitchRecord.m_Record[19];
                    Record.btStamina = (byte)m_EquipPitcherCardList[i].GetCurrentLeagueStamina();

                    PitcherRecord.Add(Record);
                }
            }
        }
    }

    /// <summary>
    /// Reports league stamina for every occupied equipped pitcher, regardless of whether they
    /// played.
    /// </summary>
    public void LeaguePitcherResult(out List<CardGameRecordPitcher> PitcherRecord)
    {
        PitcherRecord = new List<CardGameRecordPitcher>();

        for (int i = 0; i < m_EquipPitcherCardList.Length; i++)
        {
            if (m_EquipPitcherCardList[i].GetUniqueID() > 0)
            {
                CardGameRecordPitcher Record = new CardGameRecordPitcher();
                Record.nCardUID = (int)m_EquipPitcherCardList[i].GetUniqueID();
                Record.btStamina = (byte)m_EquipPitcherCardList[i].GetCurrentLeagueStamina();

                PitcherRecord.Add(Record);
            }
        }
    }

    public int GetInvenPitcherLastSlotIndex()
    {
        return m_InvenPitcherLastSlotIndex;
    }

    public int GetInvenBatterLastSlotIndex()
    {
        return m_InvenBatterLastSlotIndex;
    }


    /// <summary>
    /// Must be called before any packet method; both read and write go through this reference.
    /// </summary>
    public void _SetNetManager(s_NetManager net)
    {
        NETMANAGER = net;
    }

   

    /// <summary>
    /// Only A_TEAMITEM_USECARD is handled. Its fields are read in a fixed order — card type, card
    /// UID, item UID, result, effect category, value — which must match the sender. Result 0
    /// consumes one item and applies a condition or stamina value to the card. The shifted slot
    /// type is returned so the caller knows which list changed. A failure is logged and returns
    /// ePCT_NONE, as does any other packet type.
    /// </summary>
    public PLAYERCARD_SLOT_TYPE _OnRecvPacket(PROTOCAL_TYPE pType)
    {
        switch (pType)
        {
            case PROTOCAL_TYPE.A_TEAMITEM_USECARD:
                {
                    byte btDestCardType = NETMANAGER.Read.ReadByte();
                    // The wire type is one below the enum, as in the byte CreateCard overload, so
                    // it is shifted before it is used as PLAYERCARD_SLOT_TYPE.
                    btDestCardType++;

                    int nDestCardUID = NETMANAGER.Read.ReadInt32();
                    int nItemUID = NETMANAGER.Read.ReadInt32();
                    byte btResult = NETMANAGER.Read.ReadByte();
                    byte btUseItemEffectCategory = NETMANAGER.Read.ReadByte();
                    byte btResultValue = NETMANAGER.Read.ReadByte();

                    if (btResult == 0)
                    {
                        bool bDoDelete = false;
                        GlobalData.GetLevelManager().m_MyItemManager.DecreaseItemData((uint)nItemUID, 1, out bDoDelete);

                        int nSlotIndex = -1;
                        GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)btDestCardType, (uint)nDestCardUID, out nSlotIndex);
                        // Effect categories other than condition-up and health-fill change no card
                        // data, but the item is still consumed and the slot type still returned.
                        switch ((ItemInfo.E_EFFECT_CATEGORY)btUseItemEffectCategory)
                        {
                            case ItemInfo.E_EFFECT_CATEGORY.E_CONDITION_UP:
                                {
                                    UpdateCondition((PLAYERCARD_SLOT_TYPE)btDestCardType, nSlotIndex, btResultValue);
                                }
                                break;
                            case ItemInfo.E_EFFECT_CATEGORY.E_FILL_HEALTH:
                                {
                                    UpdateStamina((PLAYERCARD_SLOT_TYPE)btDestCardType, nSlotIndex, btResultValue);
                                }
                                break;
                        }

                        return (PLAYERCARD_SLOT_TYPE)btDestCardType;
                    }
                    else
                    {
                        Debug.LogError("Network : A_TEAMITEM_USECARD Error : " + btResult);
                    }
                }
                break;
        }

        return PLAYERCARD_SLOT_TYPE.ePCT_NONE;
    }

    /// <summary>
    /// Writes the request in the order type, card UID, item UID. The type is shifted down by one
    /// before being written, mirroring the increment applied when the reply is read.
    /// </summary>
    public void _REQ_TEAMITEM_USECARD(byte btDestCardType, int nDestCardUID, int nItemUID)
    {
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMITEM_USECARD);

        --btDestCardType;

        NETMANAGER.Write.Serialize(btDestCardType);
        NETMANAGER.Write.Serialize(nDestCardUID);
        NETMANAGER.Write.Serialize(nItemUID);

        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// Full means the unlocked count has reached the table maximum. Cards held do not matter; the
    /// pitcher version below compares its own pair.
    /// </summary>
    public bool IsFullBatterInvenSlot()
    {
        return m_BatterInvenSlotCount == m_BatterInvenSlotCountMax;
    }

    public bool IsFullPitcherInvenSlot()
    {
        return m_PitcherInvenSlotCount == m_PitcherInvenSlotCountMax;
    }

    /// <summary>
    /// Unlocked batter slots, empty ones included; the pitcher getter below is the same for
    /// pitchers.
    /// </summary>
    public int GetBatterInvenSlotCount()
    {
        return m_BatterInvenSlotCount;
    }

    public int GetPitcherInvenSlotCount()
    {
        return m_PitcherInvenSlotCount;
    }

    /// <summary>
    /// Resets team-deck stat bonuses on every card in all four arrays over their full lengths. The
    /// inventory loops go past the unlocked count, and the null checks skip locked slots that
    /// InitPlayerCard never created.
    /// </summary>
    public void ResetAllPlayerTeamDeckEffect()
    {
        for (int i = 0; i < m_EquipBatterCardList.Length; i++)
        {
            if (m_EquipBatterCardList[i] != null)
            {
                m_EquipBatterCardList[i].ReSetTeamDeckAddStatus();
            }
        }

        for (int i = 0; i < m_EquipPitcherCardList.Length; i++)
        {
            if (m_EquipPitcherCardList[i] != null)
            {
                m_EquipPitcherCardList[i].ReSetTeamDeckAddStatus();
            }
        }

        for (int i = 0; i < m_InventoryBatterCardList.Length; i++)
        {
            if (m_InventoryBatterCardList[i] != null)
            {
                m_InventoryBatterCardList[i].ReSetTeamDeckAddStatus();
            }
        }

        for (int i = 0; i < m_InventoryPitcherCardList.Length; i++)
        {
            if (m_InventoryPitcherCardList[i] != null)
            {
                m_InventoryPitcherCardList[i].ReSetTeamDeckAddStatus();
            }
        }
    }
}
