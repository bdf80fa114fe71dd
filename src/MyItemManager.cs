/*
 * Holds the player's items as InvenData records in three lists: unequipped inventory, equipped
 * items and emblems. Initialize must run before the add, find and count methods, because the lists
 * start null and only Clear checks for that. Equipping and unequipping move the same record object
 * between the inventory and equip lists and update bEquip and ItemEquipSlot. Stack counts are
 * changed in place through FindInven or FindEmblum. Count queries sum StackCount, and some of them
 * filter coupons through a BItemTBL lookup.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class InvenData
{
	/// <summary>
	/// ItemUniqueID picks out one record and is the key for the find, increase, decrease, equip and
	/// delete methods. ItemUID is what the count methods and table lookups match, so several
	/// records can share it.
	/// </summary>
	public UInt32 ItemUniqueID;
	public UInt32 ItemUID;
	public byte ItemEquipSlot;
	public double ItemExpire;
	public bool bEquip;
	public UInt16 StackCount;
}

//스택
public class _STACKABLE_INFO
{
	public UInt32	UniqueID;		//스택 ID
	public UInt16	AddCount;		//추가되는 개수
}

//Item관련 Client 자료구조 클래스
public class MyItemManager
{
	public enum SORT_TYPE
	{
		NONE,
		ITEMUID_A,
		ITEMUID_D,
		CATEGORY_A,
		CATEGORY_D,
		SORT_MAX,
	};
	
	
	//List
	private List<InvenData>		m_MyItemList		= null;
	private List<InvenData>		m_EquipList			= null;
	private List<InvenData>		m_EmblemList		= null;

	public bool Initialize()
	{
		m_MyItemList			= new List<InvenData>();
		m_EquipList				= new List<InvenData>();
		m_EmblemList			= new List<InvenData>();

		return true;
	}//end Initialize()
	
	/// <summary>
	/// Empties the lists but keeps the list objects, so Initialize is not needed again. Before
	/// Initialize this does nothing.
	/// </summary>
	public void		Clear()
	{
		if( m_MyItemList != null )
		{
			m_MyItemList.Clear();
		}
		if( m_EquipList != null )
		{
			m_EquipList.Clear();
		}
		if( m_EmblemList != null )
		{
			m_EmblemList.Clear();
		}
	}


	public bool IncreaseItemData(UInt32 uiUniqueID, Int16 nIncreaseValue)
	{
		InvenData pStackedItem = null;
		if( FindInven(uiUniqueID, out pStackedItem) == true )
		{
			// The sum is cast to UInt16 without a check, so a negative value larger than the count
			// wraps around: a count of 3 plus -5 becomes 65534. A count that reaches 0 is not
			// removed here.
			pStackedItem.StackCount	 = (UInt16)(pStackedItem.StackCount + nIncreaseValue);
			return true;
		}
		else
		{
			Debug.LogError("Can't find inven uniqueid : " + uiUniqueID);
			return false;
		}	
	}

	public bool IncreaseEmblumData(UInt32 uiUniqueID, Int16 nIncreaseValue)
	{
		InvenData pStackedItem = null;
		if( FindEmblum(uiUniqueID, out pStackedItem) == true )
		{
			pStackedItem.StackCount	 = (UInt16)(pStackedItem.StackCount + nIncreaseValue);
			return true;
		}
		else
		{
			Debug.LogError("Can't find Emblum uniqueid : " + uiUniqueID);
			return false;
		}	
	}
	public bool DecreaseItemData(UInt32 uiUniqueID, Int16 nDecreaseValue, out bool bDelete)
	{
		InvenData pStackedItem = null;
		if( FindInven(uiUniqueID, out pStackedItem) == true )
		{
			// A decrease larger than the stack is rejected and the count is left as it was. For
			// example, 2 minus 3 returns false with bDelete false. A negative nDecreaseValue
			// passes this check and raises the count.
			if (pStackedItem.StackCount < nDecreaseValue) {
				Debug.LogError("stackedItem.StackCount < nDecreaseValue" + pStackedItem.StackCount + "," + nDecreaseValue);
				bDelete = false;
				return false;
			}
			pStackedItem.StackCount	 = (UInt16)(pStackedItem.StackCount - nDecreaseValue);
			// A stack brought to exactly 0 is removed from the inventory list, and bDelete tells
			// the caller about the removal.
			if(pStackedItem.StackCount == 0)
			{
				bDelete = true;
				m_MyItemList.Remove(pStackedItem);
				return true;
			}
			bDelete = false;
			return true;
			
		}
		else
		{
			Debug.LogError("Can't find inven uniqueid : " + uiUniqueID);
			bDelete = false;
			return false;
		}
	}
	
	public bool AddInventoryItem( int nInvenUID, int nItemUID, byte btEquipSlot, double dtExpireTime, byte IsEquip, UInt16 usStockCount )
	{
		InvenData InvenNode = new InvenData();
		
		InvenNode.ItemUniqueID	= (uint)nInvenUID;
		InvenNode.ItemUID		= (uint)nItemUID;
		InvenNode.ItemEquipSlot	= btEquipSlot;
		InvenNode.ItemExpire	= (double)dtExpireTime;
		InvenNode.StackCount	= usStockCount;
		InvenNode.bEquip		= IsEquip == 0 ? false : true;
		
		
		// There is no check for an existing record with the same unique ID, and the find methods
		// return the first match.
		if(InvenNode.bEquip == false)
		{
			m_MyItemList.Add(InvenNode);
			
		}
		else
		{
			m_EquipList.Add(InvenNode);
		}

		return true;
	}

	/// <summary>
	/// Emblems ignore the slot, expiry and equip arguments and are stored unequipped, with slot and
	/// expiry set to zero.
	/// </summary>
	public bool AddEmblumItem( int nInvenUID, int nItemUID, byte btEquipSlot, double dtExpireTime, byte IsEquip, UInt16 usStockCount )
	{
		InvenData InvenNode = new InvenData();
		
		InvenNode.ItemUniqueID	= (uint)nInvenUID;
		InvenNode.ItemUID		= (uint)nItemUID;
		InvenNode.ItemEquipSlot	= 0;
		InvenNode.ItemExpire	= (double)0;
		InvenNode.StackCount	= usStockCount;
		InvenNode.bEquip		= false;
		
		
		m_EmblemList.Add(InvenNode);
		return true;
	}

	/// <summary>
	/// Adds up the stacks of inventory coupons whose table entry has the given effect category.
	/// uiUniqueID ends as the last matching record's ID, or 0 if nothing matches. Items missing
	/// from itemTBL and equipped items are not counted.
	/// </summary>
	public int GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY eEffectCategory, BItemTBL itemTBL, out uint uiUniqueID )
	{	
		uiUniqueID = 0;
		int iSum = 0;

		foreach (InvenData item in m_MyItemList)
		{
			ItemInfo itemTBLData = null;
			if(itemTBL.FindFromTBL(item.ItemUID, out itemTBLData) == true)
			{
				if(itemTBLData.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_COUPON)
				{
					if(itemTBLData.EffectCategory == eEffectCategory)
					{
						uiUniqueID = item.ItemUniqueID;
						iSum += item.StackCount;
					}
				}
			}
		}
		return iSum;
	}

	/// <summary>
	/// Counts only EffectValue 0 and 1. uiUniqueID is the first match, and every EffectValue 0
	/// coupon is scanned before any EffectValue 1 coupon. For example, stacks [value 1: 2, value 0:
	/// 3] give a sum of 5 and the ID of the value-0 record.
	/// </summary>
	public int GetItemCountEffectCategoryFirstItemUID(ItemInfo.E_EFFECT_CATEGORY eEffectCategory, BItemTBL itemTBL, out uint uiUniqueID )
	{	
		uiUniqueID = 0;
		int iSum = 0;
		
		//해당 블럭 복원 블럭을 먼저 잡아 준다.
		foreach (InvenData item in m_MyItemList)
		{
			ItemInfo itemTBLData = null;
			if(itemTBL.FindFromTBL(item.ItemUID, out itemTBLData) == true)
			{
				if(itemTBLData.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_COUPON)
				{
					if(itemTBLData.EffectCategory == eEffectCategory && itemTBLData.EffectValue == 0)
					{
						if(uiUniqueID == 0)
						{
							uiUniqueID = item.ItemUniqueID;
						}
						iSum += item.StackCount;
					}
				}
			}
		}

		//망쳐 버린 블럭을 다음으로 잡아 준다.
		foreach (InvenData item in m_MyItemList)
		{
			ItemInfo itemTBLData = null;
			if(itemTBL.FindFromTBL(item.ItemUID, out itemTBLData) == true)
			{
				if(itemTBLData.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_COUPON)
				{
					if(itemTBLData.EffectCategory == eEffectCategory && itemTBLData.EffectValue == 1)
					{
						if(uiUniqueID == 0)
						{
							uiUniqueID = item.ItemUniqueID;
						}
						iSum += item.StackCount;
					}
				}
			}
		}
		return iSum;
	}

	/// <summary>
	/// Counts only the unequipped inventory; equipped records with the same ItemUID are left out.
	/// </summary>
	public int GetItemCount(uint uiItmUID)
	{	
		int iSum = 0;
		foreach (InvenData item in m_MyItemList)
		{
			if(item.ItemUID == uiItmUID)
			{
				iSum += item.StackCount;
			}
		}
		return iSum;
	}
	
	public int GetEmblemCount(uint uiItmUID)
	{	
		int iSum = 0;
		foreach (InvenData item in m_EmblemList)
		{
			if(item.ItemUID == uiItmUID)
			{
				iSum += item.StackCount;
			}
		}
		return iSum;
	}

	public bool FindEmblum(uint uID, out InvenData pData)
	{
		foreach (InvenData item in m_EmblemList)
		{
			if(item.ItemUniqueID == uID)
			{
				pData = item;
				return true;
			}
		}
		pData = null;
		return false;
	}


	public bool FindInven(uint uID, out InvenData pData)
	{
		foreach (InvenData item in m_MyItemList)
		{
			if(item.ItemUniqueID == uID)
			{
				pData = item;
				return true;
			}
		}
		pData = null;
		return false;
	}
	
	public bool FindEquip(uint uID, out InvenData pData)
	{
		foreach (InvenData item in m_EquipList)
		{
			if(item.ItemUniqueID == uID)
			{
				pData = item;
				return true;
			}
		}
		pData = null;
		return false;
	}
	
	/// <summary>
	/// Returns the live list, so a caller that changes it changes the manager. Returns null for any
	/// other E_ITEM value.
	/// </summary>
	public List<InvenData> GetList(E_ITEM eType)
	{
		
		switch(eType)
		{
		case E_ITEM.E_EQUIP_ITEM:	return m_EquipList;
		case E_ITEM.E_INVEN_ITEM:	return m_MyItemList;
		case E_ITEM.E_EMBLEM_ITEM:	return m_EmblemList;
			
		}
		return null;
	}
	
	//인벤 리스트로 부터 삭제한다.
	public bool DeleteMyItemData(UInt32 uiItemUniqueID)
	{
		bool bDelete = false;
		foreach (InvenData item in m_MyItemList)
		{
			// Removing inside foreach works only because the loop breaks right after; going on to
			// the next iteration would throw InvalidOperationException.
			if(item.ItemUniqueID == uiItemUniqueID)
			{
				m_MyItemList.Remove(item);
				bDelete = true;
				break;
			}
		}
		return bDelete;
	}
	
	/// <summary>
	/// Unequips the first equipped record in btSlot, moves it to the inventory and returns its
	/// unique ID in outToInven. outToInven is 0 when the slot is empty.
	/// </summary>
	bool TakeOffEquipSlot(byte btSlot, out UInt32 outToInven)
	{
		foreach (InvenData item in m_EquipList)
		{
			if(item.ItemEquipSlot == btSlot)
			{
				item.bEquip = false;
				item.ItemEquipSlot = 0;
				outToInven = item.ItemUniqueID;
				
				// Returning right after Remove keeps the foreach from stepping past a modified
				// list.
				m_MyItemList.Add(item);	
				m_EquipList.Remove(item);
				return true;
			}

		}
		outToInven = 0;

		return false;
	}
	
	bool TakeOffEquipSlot( uint uiItemUniqueID )
	{
		foreach (InvenData item in m_EquipList)
		{
			if(item.ItemUniqueID == uiItemUniqueID)
			{
				item.bEquip = false;
				item.ItemEquipSlot = 0;

				m_MyItemList.Add(item);	
				m_EquipList.Remove(item);
				return true;
			}
			
		}
		return false;
	}
	
	/// <summary>
	/// The slot is set without looking at other equipped records, so equipping into a filled slot
	/// leaves two records with that slot.
	/// </summary>
	bool TakeOnEquipSlot(uint uiItemUniqueID, byte btSlot)
	{
		foreach (InvenData item in m_MyItemList)
		{
			if(item.ItemUniqueID == uiItemUniqueID)
			{
				item.bEquip = true;
				item.ItemEquipSlot = btSlot;
				
				m_EquipList.Add( item );
				m_MyItemList.Remove(item);
				return true;
				
			}
		}
		return false;
	}
	
	
	/// <summary>
	/// Taking off looks only at the unique ID, so btSlot matters only when bTakeOn is true. The
	/// result is false when the item is not in the source list.
	/// </summary>
	public bool TakeOnOff(	uint uiItemUniqueID, byte btSlot, bool bTakeOn)
	{
		bool result = false;
		if(bTakeOn == true)
		{
			result = TakeOnEquipSlot(uiItemUniqueID, btSlot);
		}
		else
		{
			result = TakeOffEquipSlot(uiItemUniqueID);
		}
		Debug.Log( bTakeOn);
		Debug.Log( "TakeOnOff:"+ uiItemUniqueID + ", bTakeOn:" + bTakeOn + ", btSlot:"  + btSlot);
		return result;
	}

	public void		ResetEquipData()
	{
		// Every equipped record goes back to the inventory with slot 0. The list is cleared after
		// the loop because removing inside foreach would throw.
		foreach(InvenData request in m_EquipList)
		{
			request.ItemEquipSlot = 0;
			request.bEquip = false;
			m_MyItemList.Add(request);	
		}
		m_EquipList.Clear();
	}
}
