/*
 * Pools inventory card-slot UI objects per SLOT_CACHE_TYPE in FIFO queues indexed by the enum
 * value. BuildCache, called through Initialize, prefills 31 objects from Resources and deactivates
 * each one after UIAdjustTool is applied to it. These are ten each of the 2-slot and empty 2-slot
 * elements, five each of the 4-slot and empty 4-slot elements, and one add slot.
 * GetCardSlotFromCache dequeues a slot or builds a new one, and DestroyCardSlot moves a used slot
 * to a fixed position and queues it again. Unlike balls, slots are not deactivated on return or
 * activated on reuse.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class CardSlotCacheManager
{
	/// <summary>
	/// One queue per value below eSCT_MAX; the type passed to DestroyCardSlot decides which queue a
	/// slot rejoins.
	/// </summary>
	private Queue<GameObject>[]		   m_CardSlotCacheList = null;


	public CardSlotCacheManager()
	{
		m_CardSlotCacheList		= new Queue<GameObject>[(int)SLOT_CACHE_TYPE.eSCT_MAX];
		for(int i = 0; i < (int)SLOT_CACHE_TYPE.eSCT_MAX; ++i)
		{
			m_CardSlotCacheList[i] = new Queue<GameObject>();
		}
	}

	~CardSlotCacheManager()
	{
		for(int i=0;i<(int)SLOT_CACHE_TYPE.eSCT_MAX;++i)
		{
			m_CardSlotCacheList[i] = null;
		}
		m_CardSlotCacheList = null;
	}

	//==============================================================================
	/// <summary>
	/// Cache 생성
	/// </summary>
	public void BuildCache()
	{
		GameObject m_go = null;

		// One UIAdjustTool serves every object built here, and each call gets the object plus a
		// UIInfo name matching its prefab.
		UIAdjustTool uiAdjustTool = new UIAdjustTool();
		for(int i = 0; i < 10; ++i)
		{
			m_go = (GameObject)Object.Instantiate(Resources.Load("UI/Inven2SlotCardElement"));
			m_CardSlotCacheList[(int)SLOT_CACHE_TYPE.eSCT_2SLOT].Enqueue(m_go);
            uiAdjustTool.LoadUIInfoInObject("Inven2SlotCardElement_UIInfo", m_go);
			m_go.SetActive(false);

			m_go = (GameObject)Object.Instantiate(Resources.Load("UI/Inven2SlotCardElement_Empty"));
			m_CardSlotCacheList[(int)SLOT_CACHE_TYPE.eSCT_2SLOT_EMPTY].Enqueue(m_go);
            uiAdjustTool.LoadUIInfoInObject("Inven2SlotCardElement_Empty_UIInfo", m_go);
			m_go.SetActive(false);			
		}
		for(int i = 0; i < 5; ++i)
		{
			m_go = (GameObject)Object.Instantiate(Resources.Load("UI/Inven4SlotCardElement"));
			m_CardSlotCacheList[(int)SLOT_CACHE_TYPE.eSCT_4SLOT].Enqueue(m_go);
            uiAdjustTool.LoadUIInfoInObject("Inven4SlotCardElement_UIInfo", m_go);
			m_go.SetActive(false);
			
			m_go = (GameObject)Object.Instantiate(Resources.Load("UI/Inven4SlotCardElement_Empty"));
			m_CardSlotCacheList[(int)SLOT_CACHE_TYPE.eSCT_4SLOT_EMPTY].Enqueue(m_go);
            uiAdjustTool.LoadUIInfoInObject("Inven4SlotCardElement_Empty_UIInfo", m_go);
			m_go.SetActive(false);			
		}
		//추가 슬롯
		m_go = (GameObject)Object.Instantiate(Resources.Load("UI/Inven2SlotCardAddSlot"));
		// The add slot gets a single prebuilt copy and has no fallback case in
		// GetCardSlotFromCache.
		m_CardSlotCacheList[(int)SLOT_CACHE_TYPE.eSCT_2SLOT_ADD].Enqueue(m_go);
        uiAdjustTool.LoadUIInfoInObject("Inven2SlotCardAddSlot_UIInfo", m_go);
		m_go.SetActive(false);
	}
	
	//==============================================================================
	/// <summary>
	/// Cache Manager 초기화. 캐시 생성
	/// </summary>
	public void Initialize()
	{
		BuildCache();
	}
	
	//==============================================================================
	/// <summary>
	/// Cache Manager 제거. 캐시 삭제
	/// </summary>
	public void Destroy()
	{

	}

	//==============================================================================
	/// <summary>
	/// 캐시에서 카드 슬롯을 가져온다. 캐시가 비어 있으면 새로 생성한다.
	/// </summary>
	public GameObject GetCardSlotFromCache(SLOT_CACHE_TYPE SlotCacheType)
	{
		GameObject go = null;
		
		if(m_CardSlotCacheList[(int)SlotCacheType].Count > 0)
		{
			go = m_CardSlotCacheList[(int)SlotCacheType].Dequeue();
            // Only the position is reset, so a slot prebuilt by BuildCache comes out still
            // inactive.
            go.transform.position = Vector3.zero;
			return go;
		}

        // A fresh tool is made on each miss, and new slots keep whatever active state their prefab
        // has.
        UIAdjustTool uiAdjustTool = new UIAdjustTool();
		switch(SlotCacheType)
		{
		case SLOT_CACHE_TYPE.eSCT_2SLOT:
			go = (GameObject)Object.Instantiate(Resources.Load("UI/Inven2SlotCardElement"));
            uiAdjustTool.LoadUIInfoInObject("Inven2SlotCardElement_UIInfo", go);
			break;
		case SLOT_CACHE_TYPE.eSCT_4SLOT:
			go = (GameObject)Object.Instantiate(Resources.Load("UI/Inven4SlotCardElement"));
            uiAdjustTool.LoadUIInfoInObject("Inven4SlotCardElement_UIInfo", go);
			break;
		case SLOT_CACHE_TYPE.eSCT_2SLOT_EMPTY:
			go = (GameObject)Object.Instantiate(Resources.Load("UI/Inven2SlotCardElement_Empty"));
            uiAdjustTool.LoadUIInfoInObject("Inven2SlotCardElement_Empty_UIInfo", go);
			break;
		case SLOT_CACHE_TYPE.eSCT_4SLOT_EMPTY:
			go = (GameObject)Object.Instantiate(Resources.Load("UI/Inven4SlotCardElement_Empty"));
            uiAdjustTool.LoadUIInfoInObject("Inven4SlotCardElement_Empty_UIInfo", go);
			break;
		}

		// A type with no case leaves go null, for example eSCT_2SLOT_ADD once its one pooled copy
		// is out.
		return go;
	}
	
	//==============================================================================
	/// <summary>
	/// 사용한 카드 슬롯을 화면 밖으로 옮겨 캐시에 반환한다.
	/// </summary>
	public void DestroyCardSlot(SLOT_CACHE_TYPE SlotCacheType, GameObject go)
	{
        // The slot keeps its parent and active state; only its position changes before it is
        // queued again.
        go.transform.position = new Vector3(100.0f, -30000.0f, 0.0f);
		m_CardSlotCacheList[(int)SlotCacheType].Enqueue(go);
	}
}
