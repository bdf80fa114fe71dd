/*
 * Parses an item table into ItemInfo records keyed by UID and serves lookups by UID. Initialize
 * runs LoadItemData once; each text line becomes one record, read column by column in a fixed
 * order. FindFromTBL then queries the dictionary built from those records.
 */
using UnityEngine;
using System.Collections.Generic;

using System;
using System.IO;
using System.Text;

public class ItemStat
{
	public enum E_STAT_CATEGORY
	{
		E_INVALID = -1,
		E_L_CONTACT = 11,
		E_R_CONTACT = 12,
		E_POWER = 13,
		E_BALL_CONTROL = 21,
		E_BALL_SPEED = 22,
		E_FAST_BALL_STAT = 23,
	}

	public E_STAT_CATEGORY	StatCategory;
	public int				StatValue;
}

public class ItemInfo
{
	public enum E_ITEM_CATEGORY
	{
		E_UNIFORM = 1,
		E_ITEM,
		E_COUPON,
		E_EMBLEM,
		E_POINT,
		E_CASH,
	}

	public enum E_ITEM_PROPERTY
	{
		E_STACKED = 1,
		E_TIMELIMIT,
	}

	public enum E_ITEM_USING
	{
		E_EQUIP = 1,
		E_USE,
		E_KEEP,
	}

	// 카테고리 성격 자체가 바뀔수가 있기 때문에 별도로 나둠......
	public enum E_EFFECT_CATEGORY
	{
		E_UNIFORM = 1,
		E_CONDITION_UP,
		E_FILL_HEALTH,
		E_ENABLE_FACE,
		E_ENABLE_MOTION,
		E_PLAYER_CARD_RANDOMBOX,
		E_ITEM_RANDOMBOX,
		E_PITCHAR_INVEN_EXTEND,
		E_BATTER_INVEN_EXTEND,
		E_ENCHANT_PROBABILITY_UP,
		E_MIX_PROBABILITY_UP,
		E_LEAGUE_PLAY_ENTER,
		E_LEAGUE_INSURANCE,
		E_LEAGUE_REPLAY,
		E_DELETE_TEAM,
		E_EMBLEM,
		E_MONEY,
		E_CASH,
		E_CHANCE_PLAY,
		E_PLAYER_CARDKIND_RANDOMBOX,
		E_BATTLE_TICKET,
	}

	public uint					UID;
	public string				ItemName;
	public E_ITEM_CATEGORY		ItemCategory;
	public E_ITEM_PROPERTY		ItemProperty;
	public E_ITEM_USING			ItemUsing;
	public E_EFFECT_CATEGORY	EffectCategory;
	public uint					EffectValue;
	/// <summary>
	/// Starts with three null slots; LoadItemData fills all three with new ItemStat objects.
	/// </summary>
	public ItemStat[]			arrStat = new ItemStat[3];

	public bool					IsStacked;
	public ushort				MaxStackCount;
	public string				ItemDesc;
	public string				ItemIcon;
};

public class BItemTBL : ClassObject
{
	// 데이터
	private Dictionary<uint, ItemInfo> m_dicItemDataList;

	public BItemTBL()
	{
		m_dicItemDataList = new Dictionary<uint, ItemInfo>();
	}

	~BItemTBL()
	{
		m_dicItemDataList = null;
	}

	public override int GetClassType()
	{
		return (int)CLASS_OBJECT.eCO_ITEM_TBL;
	}

	public bool Initialize(string tblName)
	{
		return LoadItemData(tblName);
	}

	public bool FindFromTBL(uint uID, out ItemInfo pData)
	{
		// On a miss, TryGetValue leaves pData null and the method returns false.
		if(m_dicItemDataList.TryGetValue(uID, out pData))
		{
			return true;
		}

		return false;
	}
	

	bool LoadItemData(string tblName)
	{
		TextAsset txt_asset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
		if (txt_asset == null)
		{
			Debug.LogError(" BItemTBL LoadData Resource Error!! : " + tblName);
			return false;
		}

		MemoryStream st = new MemoryStream(txt_asset.bytes);
		StreamReader sr = new StreamReader(st, System.Text.Encoding.UTF8); 

		string strLoaded = null;
		
		while(sr.EndOfStream == false)
		{
			strLoaded = sr.ReadLine();
			// Fields are split on plain commas, so no column, including the name and description,
			// can contain a comma.
			string[] tmpSave = strLoaded.Split(","[0]);
			
			// Expected layout, 17 columns: UID, name, category, property, using, effect category,
			// effect value, three stat category/value pairs, stacked flag, max stack count,
			// description, icon. A shorter line throws IndexOutOfRangeException.
			int index = 0;
			ItemInfo temp	= new ItemInfo();

			temp.UID				= uint.Parse(tmpSave[index++]);
			temp.ItemName			= tmpSave[index++];			
			// Codes are parsed as bytes, so each must lie in 0–255. The cast to the enum doesn't
			// check that the number is a defined member.
			temp.ItemCategory		= (ItemInfo.E_ITEM_CATEGORY)byte.Parse(tmpSave[index++]);
			temp.ItemProperty		= (ItemInfo.E_ITEM_PROPERTY)byte.Parse(tmpSave[index++]);
			temp.ItemUsing			= (ItemInfo.E_ITEM_USING)byte.Parse(tmpSave[index++]);
			temp.EffectCategory		= (ItemInfo.E_EFFECT_CATEGORY )byte.Parse(tmpSave[index++]);
			temp.EffectValue		= uint.Parse(tmpSave[index++]);
			for (int i = 0; i < 3; ++i)
			{
				temp.arrStat[i]					= new ItemStat();
				temp.arrStat[i].StatCategory	= (ItemStat.E_STAT_CATEGORY)int.Parse(tmpSave[index++]);
				temp.arrStat[i].StatValue		= int.Parse(tmpSave[index++]);
			}
			// Only the exact value 1 marks an item as stacked; 0 or any other byte gives false.
			temp.IsStacked			= byte.Parse(tmpSave[index++]) == 1 ? true : false;
			temp.MaxStackCount		= ushort.Parse(tmpSave[index++]);
			temp.ItemDesc			= tmpSave[index++];
			temp.ItemIcon			= tmpSave[index++];

			// Dictionary.Add throws ArgumentException on a repeated UID, which stops the load.
			m_dicItemDataList.Add(temp.UID, temp);
		}
		
		Debug.LogWarning("-LoadRewardData " + tblName + " Loaded!!");
		
		sr.Close();
		st.Close();
		return true;
	}
}
