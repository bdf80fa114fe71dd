/*
 * Loads shop products from a comma-separated table into a dictionary keyed by product UID and
 * builds filtered, ordered product lists from it. Each line carries three price tiers, a bonus
 * type, three bonus items, display fields and flags, an optional sale price set and three mileage
 * bonuses, all read strictly in column order. GetList filters by open state and by either category
 * or popularity, then sorts the result by OrderValue. Initialize must run before GetList or
 * GetShopData return anything.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class PriceProperty
{
	/// <summary>
	/// One price tier: how many units are sold and at what price.
	/// </summary>
	public short	ProductCount;
	public int		ProductPrice;
}

public class ShopProductInfo
{
	public enum E_SHOP_BUY_METHOD
	{
		E_INVALID		= 0,
		E_GAME_POINT	= 1,
		E_CASH			= 2,
		E_MILEAGE		= 3,
	}
	public enum E_SHOP_BONUS_TYPE
	{
		eSBT_NONE = 0,
		eSBT_GOLD,
		eSBT_STAR,
		eSBT_ITEM,
	};

	public uint						UID;
	public byte						Category;
	public string					ProductName;
	public byte						BuyMethod;
	public int						nSale;
	public E_SHOP_BONUS_TYPE		eBonusType;		// 1:Gold 2:Star 3:Item 보너스 타입
	public string					ProductDesc;
	public string					ProductIcon;
	public bool						IsOpen;
	public byte						isPopular;
	public byte						OrderValue;
	public int						nDestPick;
	public int						ItemUID;
	public int						InvenCheckType;
	/// <summary>
	/// The slots stay null until LoadShopData creates a PriceProperty for each one.
	/// </summary>
	public PriceProperty[]			arrPriceProperty		= new PriceProperty[3];
	public int[]					nBonusItem				= new int[3];
	public int[]					nBonusItemCount			= new int[3];
	public int[]					nBonusMileage = new int[3];
}

/// <summary>
/// Orders products by ascending OrderValue and treats equal values as 0. List.Sort is unstable, so
/// products with equal values do not keep their relative order.
/// </summary>
class OrderComparer : IComparer<ShopProductInfo>
{
	public int Compare(ShopProductInfo x, ShopProductInfo y) 
	{
		if (x.OrderValue < y.OrderValue)
			return -1;
		else if (x.OrderValue > y.OrderValue)
			return 1;
		
		return 0;
	}
}

/*
 * @brief Shop Product Data Table
*/

public class BShopTBL : ClassObject
{
	Dictionary<uint, ShopProductInfo>	m_dicShopDataList	= null;

	public BShopTBL()
	{
		m_dicShopDataList = new Dictionary<uint, ShopProductInfo>();
	}

	~BShopTBL()
	{
		m_dicShopDataList = null;
	}

    public override int GetClassType()
    {
        return 28;
    }

	public bool Initialize(string tblName)
	{
		return LoadShopData(tblName);
	}

	/// <summary>
	/// Category 0 selects popular products (isPopular == 1) instead of a category; any other value
	/// must match Category exactly. Closed products are always left out. Each call returns a new
	/// list.
	/// </summary>
	public List<ShopProductInfo> GetList(byte btCategory)
	{
		List<ShopProductInfo> dataList = new List<ShopProductInfo>();

		foreach (KeyValuePair<uint, ShopProductInfo> kv in m_dicShopDataList)
		{
			bool bOK = false;
			
			if (kv.Value.IsOpen == true)
			{
				if(btCategory == 0)		// 인기 제품의 경우
				{
					if (kv.Value.isPopular == 1)
						bOK = true;
				}
				else if (kv.Value.Category == btCategory)
					bOK = true;
			}
			if(bOK == true)
				dataList.Add(kv.Value);
		}

		dataList.Sort(new OrderComparer());
		
		return dataList;
	}

	public bool GetShopData(uint UID, out ShopProductInfo pData)
	{
		if(m_dicShopDataList.TryGetValue(UID, out pData) == true)
		{
			return true;
		}

		return false;
	}

	private bool LoadShopData(string tblName)
	{
        TextAsset txtAsset = null;
        txtAsset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (txtAsset == null)
        {
            Debug.LogError(" BShopTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream stream = new MemoryStream(txtAsset.bytes);
        StreamReader oReader = new StreamReader(stream, System.Text.Encoding.UTF8);

        string oneLine = null;
        while (!oReader.EndOfStream)
        {
            oneLine = oReader.ReadLine();
            string[] words = oneLine.Split(new char[] { ',' });
            
            int ansClm = 0;
			
			ShopProductInfo data = new ShopProductInfo();
			
			data.UID				= uint.Parse(words[ansClm++]);
			data.Category			= byte.Parse(words[ansClm++]);
			// Text fields cannot contain commas, because the line is split on every comma.
			data.ProductName		= words[ansClm++];
			data.BuyMethod			= byte.Parse(words[ansClm++]);

			// Three tiers, each a count column followed by a price column, for six columns in all.
			for (int i = 0; i < 3; ++i)
			{
				data.arrPriceProperty[i] = new PriceProperty();
				data.arrPriceProperty[i].ProductCount	= short.Parse(words[ansClm++]);
				data.arrPriceProperty[i].ProductPrice	= int.Parse(words[ansClm++]);
			}

			// The number is cast straight to the enum: 0 none, 1 gold, 2 star, 3 item. Other
			// numbers pass through unchecked.
			data.eBonusType			= (ShopProductInfo.E_SHOP_BONUS_TYPE)uint.Parse(words[ansClm++]);

			for (int i = 0; i < 3; ++i)
			{
				data.nBonusItem[i]		= int.Parse(words[ansClm++]);
				data.nBonusItemCount[i]	= int.Parse(words[ansClm++]);
			}
			
			data.ProductDesc		= words[ansClm++];
			data.ProductIcon		= words[ansClm++];
			// Only the value 1 opens the product; any other number leaves it closed.
			data.IsOpen				= byte.Parse(words[ansClm++]) == 1 ? true : false;
			data.isPopular			= byte.Parse(words[ansClm++]);
			data.OrderValue			= byte.Parse(words[ansClm++]);
			data.nDestPick			= int.Parse(words[ansClm++]);
			data.ItemUID			= int.Parse(words[ansClm++]);
			data.InvenCheckType		= int.Parse(words[ansClm++]);
			data.nSale				= int.Parse(words[ansClm++]);

			// When nSale is positive, the next three columns replace each tier's price with a sale
			// price. For example, prices 100, 200 and 300 with sale columns 80, 160 and 240 load
			// as 80, 160 and 240. Otherwise the columns are still parsed, which keeps the position
			// aligned for the mileage columns that follow.
			if(data.nSale > 0)
			{
				data.arrPriceProperty[0].ProductPrice	= int.Parse(words[ansClm++]);
				data.arrPriceProperty[1].ProductPrice	= int.Parse(words[ansClm++]);
				data.arrPriceProperty[2].ProductPrice	= int.Parse(words[ansClm++]);
			}
			else
			{
				int.Parse(words[ansClm++]);
				int.Parse(words[ansClm++]);
				int.Parse(words[ansClm++]);
			}

			// The last three columns are mileage bonuses, which brings a full line to 32 columns.
			for (int i = 0; i < 3; ++i)
			{
				data.nBonusMileage[i]	= int.Parse(words[ansClm++]);
			}

			// A repeated UID makes Add throw, ending the load with the earlier rows kept.
			m_dicShopDataList.Add(data.UID, data);
        }

        Debug.LogWarning("-LoadRewardData " + tblName + " Loaded!!");

        oReader.Close();
        stream.Close();

        return true;
	}
}
