/*
 * Drives the shop screen: product rows, the selected-product panel with its price dropdown, and
 * the card-purchase effect. Initialize finds every scene object by name, sets tab and label text
 * from the common string table, and hides the detail panel, the dropdown and the effect. It also
 * creates the lists and arrays, so it must run before any other method. Listing goes ClearElement,
 * then one AddElement per row, with each product's radio button calling "OnSelectProduct" on the
 * game manager. SetSelectProduct then builds up to three price options that OnSelectCount and
 * GetSelectPrice read back.
 */
using UnityEngine;
using System.Collections.Generic;

#region class
/// <summary>
/// Pairs a listed product with the radio button chosen for it in its row, so GetSelectProduct can
/// map a pressed button back to its product.
/// </summary>
public class UIShopList
{
	public ShopProductInfo m_Product;
	public GameObject m_listContainer;
	
}
#endregion

public class ShopSceneUI : SceneUI
{
	#region private members	
	private GameObject	UIShopScrollList;
	
	/// <summary>
	/// Row prefabs made by AddElement. They are kept here only so ClearElement can destroy them.
	/// </summary>
	private List<GameObject> m_ShopContainerList;
	/// <summary>
	/// One entry per product shown, in the order AddElement added them. SetSelectProductRadioBtn
	/// indexes it directly and takes idx / 2 as the row, which holds only while each earlier row
	/// added two entries.
	/// </summary>
	private List<UIShopList> m_ShopRadioList;
	// sel
	private GameObject	UIShopSelectedInfo;
	private GameObject	UIProductPrice;
	private GameObject  UIProductPriceIcon;
	private GameObject  UIProductBonusIcon;
	private GameObject  UIProductMileageIcon;
	
	private GameObject	UITxtProductMileageIcon;
	private GameObject	UIProductIcon;
	private GameObject	UITxtProductBonusMoney;
	private GameObject	UITxtProductDesc;
	private GameObject	UITxtProductTitle;
	
	private GameObject  UITxtProductMyMileage;
	private GameObject  UITxtProductBonusMileage;
	
	private GameObject  TxtBuyCardGrade;
	private GameObject  TxtBuyCardName;
	private GameObject  TxtMyCardCount;
	
	// dropdown
	private GameObject UIDropScrollList;
	/// <summary>
	/// Price-option rows made by SetSelectProduct and destroyed by ClearDropDownElement.
	/// </summary>
	private List<GameObject> m_DropContainerList;
	private GameObject UIDropTitle;
	/// <summary>
	/// One slot per price option, index 0 to 2. A null slot means that option had a ProductCount of
	/// 0 for the current product, so GetSelectPrice and IsInsideDropDown skip it.
	/// </summary>
	private GameObject[] UIShopPriceSelectBtn;
	/// <summary>
	/// Stackable flag saved by SetSelectProduct so that OnSelectCount can rebuild the count title
	/// with the matching wording later.
	/// </summary>
	public bool			m_bCurStackable;
	
	// card buy effect
	private GameObject CardEff;
	private GameObject CardEffBack;
	/// <summary>
	/// These four arrays hold ten slots each, filled in Initialize from objects named with suffixes
	/// 1 to 10 and addressed here as 0 to 9.
	/// </summary>
	private GameObject[] UIBuyCardGroup;
	private GameObject[] UIBuyCardName;
	private GameObject[] UIBuyCardGrade;
	private GameObject[] UIBuyCardKind;
	public GameObject UIBuyCardOk;
	
	private BCommonStringTBL m_CommonStringTBL;
	#endregion
	
	#region public methods
	
	public override int GetClassType()
	{
		return 7;
	}

	/// <summary>
	/// Every lookup uses GameObject.Find with an exact name. Any object missing or inactive at this
	/// point comes back null, and the first later call through that field throws.
	/// </summary>
	public override bool Initialize(MonoBehaviourExtend manager, ClassObject obj)
	{
		m_CommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		
		UIAdjustTool uiAdjust = new UIAdjustTool();
		uiAdjust.LoadUIInfo();
				
		m_ShopContainerList = new List<GameObject>();
		m_ShopRadioList = new List<UIShopList>();
		
		UIShopSelectedInfo = GameObject.Find("UIShopSelectedInfo");
		UIProductIcon = GameObject.Find("BtnProductIcon");
		UIProductPrice = GameObject.Find("ProductPrice");
		UIProductPriceIcon = GameObject.Find("MoneyIcon1");
		UIProductBonusIcon = GameObject.Find("MoneyIcon2");
		UIProductMileageIcon = GameObject.Find("MoneyIcon3");
		UITxtProductBonusMoney = GameObject.Find("TxtProductBonusMoney");
		UITxtProductDesc = GameObject.Find("TxtProductDesc");
		UITxtProductTitle = GameObject.Find("TxtProductTitle");
		UITxtProductMyMileage = GameObject.Find("TxtMyMileage");
		UITxtProductBonusMileage = GameObject.Find("TxtProductBonusMileage");
		
		UIShopScrollList = GameObject.Find("UIShopScrollList");

		TxtMyCardCount = GameObject.Find("UIShop_MyCardCount");

		// tab button
		GameObject.Find("UIBtnCardItem").GetComponent<UIRadioBtn>().Text = m_CommonStringTBL.GetString(220806u);
		GameObject.Find("UIBtnFunctionItem").GetComponent<UIRadioBtn>().Text = m_CommonStringTBL.GetString(220807u);
		GameObject.Find("UIBtnPopularItem").GetComponent<UIRadioBtn>().Text = m_CommonStringTBL.GetString(220808u);
		GameObject.Find("UIBtnTeamItem").GetComponent<UIRadioBtn>().Text = m_CommonStringTBL.GetString(220809u);
		GameObject.Find("UIBtnMileageItem").GetComponent<UIRadioBtn>().Text = m_CommonStringTBL.GetString(220942u);

		GameObject.Find("TxtProductBonusMileageTitle").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220943u);
		GameObject.Find("TxtProductMileageTitle").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220944u);
		GameObject.Find("Buy_text").GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220662u);
		GameObject.Find("BtnProductBtn").GetComponent<UIButton>().Text = m_CommonStringTBL.GetString(220338u);
		GameObject.Find("Eff_Card_Buy_OK").GetComponent<UIButton>().Text = m_CommonStringTBL.GetString(220660u);

		// The popular-items tab starts as the selected tab.
		GameObject.Find("UIBtnPopularItem").GetComponent<UIRadioBtn>().Value = true;
		
		// Mileage text is written here once, from the stored personal info; nothing else in this
		// class refreshes it.
		UITxtProductMyMileage.GetComponent<SpriteText>().Text = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nMileage.ToString();
		
		// The detail panel stays hidden until SetSelectProduct shows it.
		UIShopSelectedInfo.SetActive(false);
		// dropdown ui
		UIDropScrollList = GameObject.Find("DropScrollList");
		// The list is found before being hidden because GameObject.Find does not return inactive
		// objects. Reversing the two steps would leave the field null.
		UIDropScrollList.SetActive(false);
		GameObject.Find("DropElementList").SetActive(false);
		UIDropTitle = GameObject.Find("DropBackTxt");
		
		m_DropContainerList = new List<GameObject>();
		// Only the array is created here; its buttons are made per product by SetSelectProduct.
		UIShopPriceSelectBtn = new GameObject[3];
		
		
		// card buy effect
		CardEff = GameObject.Find("Eff_Card_Buy_A");
		CardEffBack = GameObject.Find("Eff_Card_Buy_B");
		
		GameObject mainCamera = GameObject.Find("UICamera");
		// Both effect layers are placed in front of the UI camera: front at camera z + near clip +
		// 9, back at + 4.5. For example, camera z -10 with near clip 0.3 gives -0.7 and -5.2.
		// Without a UICamera the prefab positions stay as they are.
		if(mainCamera != null)
		{
			CardEff.transform.localPosition = new Vector3(0.0f, 0.0f, mainCamera.transform.localPosition.z + mainCamera.camera.nearClipPlane + 9.0f);
			CardEffBack.transform.localPosition = new Vector3(0.0f, 0.0f, mainCamera.transform.localPosition.z + mainCamera.camera.nearClipPlane + 4.5f);
		}
		UIBuyCardOk = GameObject.Find("Eff_Card_Buy_OK");
		CardEff.SetActive(false);
		CardEffBack.SetActive(false);
		
		UIBuyCardGroup = new GameObject[10];
		UIBuyCardName = new GameObject[10];
		UIBuyCardGrade = new GameObject[10];
		UIBuyCardKind = new GameObject[10];
		// Scene names use 1 to 10 while the arrays use 0 to 9, hence i-1. Each card group starts
		// hidden until ActiveCardName shows it.
		for(int i=1; i<=10; i++)
		{
			UIBuyCardGroup[i-1] = GameObject.Find("BuyCard" + i);
			UIBuyCardGrade[i-1] = GameObject.Find("BuyCardGradeText" + i);
			UIBuyCardKind[i-1] = GameObject.Find("BuyCardKind" + i);
			UIBuyCardName[i-1] = GameObject.Find("BuyCardName" + i);
			UIBuyCardGroup[i-1].SetActive(false);
		}
		
		UpdateMyCardCount();
		
		return true;
	}
	
	
	public void BuyItemResult(string ItemName)
	{
		GameUI.ActiveOKPopup(true, ItemName, null, string.Empty, 40u);
	}

	/// <summary>
	/// Destroys the row objects and empties both lists, so product indexes restart at 0 for the
	/// next AddElement calls, then clears the scroll list itself.
	/// </summary>
	public void ClearElement()
	{
		for(int i=0; i<m_ShopContainerList.Count; i++)
		{
			Object.Destroy(m_ShopContainerList[i]);
		}
		m_ShopRadioList.Clear();
		m_ShopContainerList.Clear();
		
		UIShopScrollList.GetComponent<UIScrollList>().ClearList(true);
	}
	
	/// <summary>
	/// Builds one row holding up to two products; either may be null. The parity of num decides
	/// which of two button variants stays active: odd keeps Btn1, even keeps Btn2, and the other is
	/// hidden. num 0 also preselects ele1, so a product is selected as soon as the first row
	/// exists.
	/// </summary>
	public void AddElement(ShopProductInfo ele1, ShopProductInfo ele2, int num)
	{		
		GameObject ShopListItem = Object.Instantiate(Resources.Load("UI/UIShopElementList")) as GameObject;
		UIListItemContainer list = ShopListItem.GetComponent<UIListItemContainer>();
		
		UIAdjustTool uiAdjust = new UIAdjustTool();
		uiAdjust.LoadUIInfoInObject("UIShopElementList_UIInfo", ShopListItem);
		
		if(ele1 != null)
		{
			// item
			list.GetTextElement("UIShopElement1_Money").Text = ele1.arrPriceProperty[0].ProductPrice.ToString();
			// BuyMethod 1, 2 and 3 pick the point, coin and mileage icon materials. Any other
			// value leaves the prefab's icon unchanged.
			switch(ele1.BuyMethod)
			{
				case 1:
				Material pointmat = Resources.Load("UITexture/Materials/icon_point") as Material;
				((Component)list.GetElement("UIShopElement1_MoneyIcon")).GetComponent<UIButton>().SetMaterial(pointmat);
				
				break;
				case 2:
				Material coinmat = Resources.Load("UITexture/Materials/icon_coin") as Material;
				((Component)list.GetElement("UIShopElement1_MoneyIcon")).GetComponent<UIButton>().SetMaterial(coinmat);
				break;
				case 3:
				Material milemat = Resources.Load("UITexture/Materials/icon_mileage") as Material;
				((Component)list.GetElement("UIShopElement1_MoneyIcon")).GetComponent<UIButton>().SetMaterial(milemat);
				break;
			}
			
			// The icon is loaded from the icon asset bundle under "Texture/" plus the product's
			// icon name; for example "abc" becomes "Texture/abc".
			string strtex = "Texture/" + ele1.ProductIcon;
			
			Texture2D tex = AssetBundleManager.LoadAssetBundleData("AssetBundle_Texture_Icon", strtex) as Texture2D;
			((Component)list.GetElement("UIShopElement1_Icon")).GetComponent<UIButton>().SetTexture(tex);
			
			list.GetTextElement("UIShopElement1_Title").Text = ele1.ProductName;
			// A positive sale shows as a percentage plus a table word, e.g. nSale 20 gives "20% "
			// followed by string 220783. Zero or less clears the text.
			if(ele1.nSale > 0)
				list.GetTextElement("UIShopElement1_Sale").Text = string.Format("{0}% {1}", ele1.nSale.ToString(), m_CommonStringTBL.GetString(220783u));
			else
				list.GetTextElement("UIShopElement1_Sale").Text = string.Empty;
			
			// box button
			UIShopList shoplist = new UIShopList();
			shoplist.m_Product = ele1;
			// Same parity rule as for the whole row: odd num uses Btn1, even num uses Btn2.
			if(num % 2 == 1)
			{
				shoplist.m_listContainer = ((Component)list.GetElement("UIShopElement1Btn1")).gameObject;
				((Component)list.GetElement("UIShopElement1Btn2")).gameObject.SetActive(false);
				// Each product's button gets the same callback target, method name and radio group
				// 1001, so every listed product shares one group.
				shoplist.m_listContainer.GetComponent<UIRadioBtn>().scriptWithMethodToInvoke = GlobalData.GetGameManager();
				shoplist.m_listContainer.GetComponent<UIRadioBtn>().methodToInvoke = "OnSelectProduct";
				shoplist.m_listContainer.GetComponent<UIRadioBtn>().radioGroup = 1001;
				shoplist.m_listContainer.GetComponent<UIRadioBtn>().soundToPlay = GameObject.Find("Eff_Select").GetComponent<AudioSource>();
			}
			else
			{
				shoplist.m_listContainer = ((Component)list.GetElement("UIShopElement1Btn2")).gameObject;
				((Component)list.GetElement("UIShopElement1Btn1")).gameObject.SetActive(false);
				shoplist.m_listContainer.GetComponent<UIRadioBtn>().scriptWithMethodToInvoke = GlobalData.GetGameManager();
				shoplist.m_listContainer.GetComponent<UIRadioBtn>().methodToInvoke = "OnSelectProduct";
				shoplist.m_listContainer.GetComponent<UIRadioBtn>().radioGroup = 1001;
				shoplist.m_listContainer.GetComponent<UIRadioBtn>().soundToPlay = GameObject.Find("Eff_Select").GetComponent<AudioSource>();
			}
			
			if(num == 0)
			{
				shoplist.m_listContainer.GetComponent<UIRadioBtn>().Value = true;
			}
			
			// Added only when ele1 exists, which keeps m_ShopRadioList in display order.
			m_ShopRadioList.Add(shoplist);
		}
		
		if(ele2 != null)
		{
			((Component)list.GetElement("UIShopElement2_Disable1")).gameObject.SetActive(false);
			((Component)list.GetElement("UIShopElement2_Disable2")).gameObject.SetActive(false);
			
			list.GetTextElement("UIShopElement2_Money").Text = ele2.arrPriceProperty[0].ProductPrice.ToString();
			switch(ele2.BuyMethod)
			{
				case 1:
				Material pointmat = Resources.Load("UITexture/Materials/icon_point") as Material;
				((Component)list.GetElement("UIShopElement2_MoneyIcon")).GetComponent<UIButton>().SetMaterial(pointmat);
				break;
				case 2:
				Material coinmat = Resources.Load("UITexture/Materials/icon_coin") as Material;
				((Component)list.GetElement("UIShopElement2_MoneyIcon")).GetComponent<UIButton>().SetMaterial(coinmat);
				break;
				case 3:
				Material milemat = Resources.Load("UITexture/Materials/icon_mileage") as Material;
				((Component)list.GetElement("UIShopElement2_MoneyIcon")).GetComponent<UIButton>().SetMaterial(milemat);
				break;
			}
			
			string strtex = "Texture/" + ele2.ProductIcon;
			
			Texture2D tex = AssetBundleManager.LoadAssetBundleData("AssetBundle_Texture_Icon", strtex) as Texture2D;
			((Component)list.GetElement("UIShopElement2_Icon")).GetComponent<UIButton>().SetTexture(tex);
				
			list.GetTextElement("UIShopElement2_Title").Text = ele2.ProductName;
			if(ele2.nSale > 0)
				list.GetTextElement("UIShopElement2_Sale").Text = string.Format("{0}% {1}", ele2.nSale.ToString(), m_CommonStringTBL.GetString(220783u));
			else
				list.GetTextElement("UIShopElement2_Sale").Text = string.Empty;
			
			// box button
			UIShopList shoplist = new UIShopList();
			shoplist.m_Product = ele2;
			if(num % 2 == 1)
			{
				shoplist.m_listContainer = ((Component)list.GetElement("UIShopElement2Btn1")).gameObject;
				((Component)list.GetElement("UIShopElement2Btn2")).gameObject.SetActive(false);
				shoplist.m_listContainer.GetComponent<UIRadioBtn>().scriptWithMethodToInvoke = GlobalData.GetGameManager();
				shoplist.m_listContainer.GetComponent<UIRadioBtn>().methodToInvoke = "OnSelectProduct";
				shoplist.m_listContainer.GetComponent<UIRadioBtn>().radioGroup = 1001;
				shoplist.m_listContainer.GetComponent<UIRadioBtn>().soundToPlay = GameObject.Find("Eff_Select").GetComponent<AudioSource>();
			}
			else
			{
				shoplist.m_listContainer = ((Component)list.GetElement("UIShopElement2Btn2")).gameObject;
				((Component)list.GetElement("UIShopElement2Btn1")).gameObject.SetActive(false);
				shoplist.m_listContainer.GetComponent<UIRadioBtn>().scriptWithMethodToInvoke = GlobalData.GetGameManager();
				shoplist.m_listContainer.GetComponent<UIRadioBtn>().methodToInvoke = "OnSelectProduct";
				shoplist.m_listContainer.GetComponent<UIRadioBtn>().radioGroup = 1001;
				shoplist.m_listContainer.GetComponent<UIRadioBtn>().soundToPlay = GameObject.Find("Eff_Select").GetComponent<AudioSource>();
			}
			
			m_ShopRadioList.Add(shoplist);
		}
		else
		{
			// With no second product, only the overlay that does not match num's parity is hidden,
			// leaving the matching one over the empty slot.
			if(num % 2 == 1)
				((Component)list.GetElement("UIShopElement2_Disable2")).gameObject.SetActive(false);
			else
				((Component)list.GetElement("UIShopElement2_Disable1")).gameObject.SetActive(false);
		}
		
		
		m_ShopContainerList.Add(ShopListItem);
		// The row is tracked for destruction before being handed to the scroll list.
		UIShopScrollList.GetComponent<UIScrollList>().AddItem(ShopListItem);
	}
	
	/// <summary>
	/// Returns the product of the first entry whose radio button is on. It returns null when the
	/// list is empty or no button is on.
	/// </summary>
	public ShopProductInfo GetSelectProduct()
	{
		foreach(UIShopList l in m_ShopRadioList)
		{
			if(l.m_listContainer.GetComponent<UIRadioBtn>().Value == true)
			{
				return l.m_Product;
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Reads the chosen price option, refreshes price, bonus, mileage and count title for it, and
	/// hands the index back to the caller. It ends by toggling the dropdown, which closes it when
	/// it was open. Stackable wording comes from the last SetSelectProduct call.
	/// </summary>
	public void OnSelectCount(ShopProductInfo product, out byte btSelectIndex)
	{
		btSelectIndex = GetSelectPrice();
		
		SetSelectPrice(product, btSelectIndex);
		SetSelectMileage(product, btSelectIndex);
		SetSelectCount(product, m_bCurStackable, btSelectIndex);
		
		OnDropDownButton();
	}
	
	/// <summary>
	/// Scans the three option buttons in order and returns the first index that is on. It falls
	/// back to 0 when none is on or all slots are null.
	/// </summary>
	public byte GetSelectPrice()
	{
		// price
		for(int i=0; i<3; i++)
		{
			if(UIShopPriceSelectBtn[i] != null)
			{
				if(UIShopPriceSelectBtn[i].GetComponent<UIRadioBtn>().Value == true)
				{
					return (byte)i;
				}
			}
		}
		
		return 0;
	}
	
	/// <summary>
	/// btSelectPrice indexes arrPriceProperty, nBonusItem and nBonusMileage alike, so it must lie
	/// within all three arrays. Bonus types outside the four cases leave the bonus text and icon as
	/// they were.
	/// </summary>
	public void SetSelectPrice(ShopProductInfo product, byte btSelectPrice)
	{
		UIProductPrice.GetComponent<SpriteText>().Text = product.arrPriceProperty[btSelectPrice].ProductPrice.ToString();
		switch((ShopProductInfo.E_SHOP_BONUS_TYPE)product.eBonusType)
		{
			case ShopProductInfo.E_SHOP_BONUS_TYPE.eSBT_STAR:
			// For star and gold bonuses, nBonusItem is shown as an amount beside a coin or point
			// icon.
			UITxtProductBonusMoney.GetComponent<SpriteText>().Text = product.nBonusItem[btSelectPrice].ToString();
			UIProductBonusIcon.SetActive(true);
			Material coinmat = Resources.Load("UITexture/Materials/icon_coin") as Material;
			UIProductBonusIcon.GetComponent<UIButton>().SetMaterial(coinmat);
			break;
			case ShopProductInfo.E_SHOP_BONUS_TYPE.eSBT_GOLD:
			UITxtProductBonusMoney.GetComponent<SpriteText>().Text = product.nBonusItem[btSelectPrice].ToString();
			UIProductBonusIcon.SetActive(true);
			Material pointmat = Resources.Load("UITexture/Materials/icon_point") as Material;
			UIProductBonusIcon.GetComponent<UIButton>().SetMaterial(pointmat);
			break;
			case ShopProductInfo.E_SHOP_BONUS_TYPE.eSBT_ITEM:
			BItemTBL itemTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
			ItemInfo itemInfo = null;
			UIProductBonusIcon.SetActive(false);
			// For item bonuses, nBonusItem is treated as an item id. The text becomes the item
			// name, a space, the count and a table suffix; an unknown id clears the text. The icon
			// is hidden in both cases.
			if(itemTable.FindFromTBL((uint)product.nBonusItem[btSelectPrice], out itemInfo))
			{
				string bonusText = string.Format("{0} {1}{2}", itemInfo.ItemName, product.nBonusItemCount[btSelectPrice], m_CommonStringTBL.GetString(220746u));
				UITxtProductBonusMoney.GetComponent<SpriteText>().Text = bonusText;
			}
			else
				UITxtProductBonusMoney.GetComponent<SpriteText>().Text = string.Empty;
			break;
			case ShopProductInfo.E_SHOP_BONUS_TYPE.eSBT_NONE:
			UIProductBonusIcon.SetActive(false);
			UITxtProductBonusMoney.GetComponent<SpriteText>().Text = string.Empty;
			break;
		}
	}
	
	public void SetSelectMileage(ShopProductInfo product, byte btSelectPrice)
	{
		// A positive bonus mileage shows its number and the mileage icon. Zero or less hides both.
		if(product.nBonusMileage[btSelectPrice] > 0)
		{
			UITxtProductBonusMileage.GetComponent<SpriteText>().Text = product.nBonusMileage[btSelectPrice].ToString();
			UIProductMileageIcon.SetActive(true);
		}
		else
		{
			UIProductMileageIcon.SetActive(false);
			UITxtProductBonusMileage.GetComponent<SpriteText>().Text = string.Empty;
		}
	}
	
	/// <summary>
	/// Sets the dropdown title from the option at Index, with the word pair chosen by bStackable.
	/// When that option's ProductCount is 0 the title keeps its previous text.
	/// </summary>
	public void SetSelectCount(ShopProductInfo product, bool bStackable, int Index)
	{
		// item count
		if(product.arrPriceProperty[Index].ProductCount > 0)
		{
			if(bStackable)
				UIDropTitle.GetComponent<SpriteText>().Text = string.Format(" {0}          {1}{2}", m_CommonStringTBL.GetString(220644u), product.arrPriceProperty[Index].ProductCount.ToString(), m_CommonStringTBL.GetString(220746u));
			else
				UIDropTitle.GetComponent<SpriteText>().Text = string.Format(" {0}          {1}{2}", m_CommonStringTBL.GetString(220784u), product.arrPriceProperty[Index].ProductCount.ToString(), m_CommonStringTBL.GetString(220747u));
		}
	}
	
	/// <summary>
	/// Shows the detail panel for a newly chosen product. Old dropdown rows are destroyed before
	/// new ones are built, so rows from an earlier product never mix in. The title always starts
	/// from option 0, and arrPriceProperty must hold at least three entries. The bonus text here is
	/// the raw nBonusItem number, and the bonus and mileage icons are not touched; SetSelectPrice
	/// and SetSelectMileage are what set those.
	/// </summary>
	public void SetSelectProduct(ShopProductInfo product, byte btSelectPrice, bool bStackable)
	{
		m_bCurStackable = bStackable;
		UIShopSelectedInfo.SetActive(true);
		// dropdown ui
		ClearDropDownElement();
		SetSelectCount(product, bStackable, 0);
		
		// price
		for(int i=0; i<3; i++)
		{
			// Each slot is reset first, so a button from the previous product cannot be read
			// through a slot whose option is now empty.
			UIShopPriceSelectBtn[i] = null;
			if(product.arrPriceProperty[i].ProductCount > 0)
			{
				GameObject PriceDropListItem = Object.Instantiate(Resources.Load("UI/DropElementList")) as GameObject;
				
				UIListItemContainer list = PriceDropListItem.GetComponent<UIListItemContainer>();
				
				UIShopPriceSelectBtn[i] = ((Component)list.GetElement("DropElementBtn")).gameObject;
				
				// Option buttons call "OnSelectPrice" on the game manager; unlike the product
				// buttons, no radio group is assigned here.
				UIShopPriceSelectBtn[i].GetComponent<UIRadioBtn>().scriptWithMethodToInvoke = GlobalData.GetGameManager();
				UIShopPriceSelectBtn[i].GetComponent<UIRadioBtn>().methodToInvoke = "OnSelectPrice";
				UIShopPriceSelectBtn[i].GetComponent<UIRadioBtn>().soundToPlay = GameObject.Find("Eff_Select").GetComponent<AudioSource>();
				
				if(bStackable)
					list.GetTextElement("DropElementTxt").Text = string.Format(" {0}          {1}{2}", m_CommonStringTBL.GetString(220644u), product.arrPriceProperty[i].ProductCount.ToString(), m_CommonStringTBL.GetString(220746u));
				else
					list.GetTextElement("DropElementTxt").Text = string.Format(" {0}          {1}{2}", m_CommonStringTBL.GetString(220784u), product.arrPriceProperty[i].ProductCount.ToString(), m_CommonStringTBL.GetString(220747u));
			
				// Layout adjustment runs after the text is set and before the row joins the scroll
				// list.
				UIAdjustTool uiAdjust = new UIAdjustTool();
				uiAdjust.LoadUIInfoInObject("DropElementList_UIInfo", PriceDropListItem);
				
				UIDropScrollList.GetComponent<UIScrollList>().AddItem(PriceDropListItem);
				m_DropContainerList.Add(PriceDropListItem);
			}
		}
		
		string strtex = "Texture/" + product.ProductIcon;
		
		Texture2D tex = AssetBundleManager.LoadAssetBundleData("AssetBundle_Texture_Icon", strtex) as Texture2D;
		UIProductIcon.GetComponent<UIButton>().SetTexture(tex);
		// Price and price icon use btSelectPrice, while the dropdown title above uses option 0.
		UIProductPrice.GetComponent<SpriteText>().Text = product.arrPriceProperty[btSelectPrice].ProductPrice.ToString();
		UITxtProductBonusMoney.GetComponent<SpriteText>().Text = product.nBonusItem[btSelectPrice].ToString();
		UITxtProductDesc.GetComponent<SpriteText>().Text = product.ProductDesc;
		
		switch(product.BuyMethod)
		{
			case 1:
			Material pointmat = Resources.Load("UITexture/Materials/icon_point") as Material;
			UIProductPriceIcon.GetComponent<UIButton>().SetMaterial(pointmat);
			break;
			case 2:
			Material coinmat = Resources.Load("UITexture/Materials/icon_coin") as Material;
			UIProductPriceIcon.GetComponent<UIButton>().SetMaterial(coinmat);
			break;
			case 3:
			Material milemat = Resources.Load("UITexture/Materials/icon_mileage") as Material;
			UIProductPriceIcon.GetComponent<UIButton>().SetMaterial(milemat);
			break;
		}
		
		UITxtProductTitle.GetComponent<SpriteText>().Text = product.ProductName;
		
		// The dropdown starts closed after each product change; OnDropDownButton opens it.
		UIDropScrollList.SetActive(false);
	}
	
	/// <summary>
	/// Destroys only the product scroll list object.
	/// </summary>
	public override void Destroy()
	{
		Object.Destroy(UIShopScrollList);
	}
	
	public override AutoSpriteControlBase GetControl(eGAME_UI eUI)
	{
		return null;
	}
	
	public override bool ProcessFunction(eGAME_UI_FUNCTION eUIFunction, GameObject go1, GameObject go2)
	{
		return true;
	}
	
	public override bool ProcessEvent(eGAME_UI_EVENT eUIEvent, AutoSpriteControlBase control, ref POINTER_INFO ptr)
	{	
		return true;
	}
	
	public override void Update()
	{
	}
	
	/// <summary>
	/// Toggles the dropdown from its current active state.
	/// </summary>
	public void OnDropDownButton()
	{
		SetActiveDropDown(!UIDropScrollList.activeSelf);
	}
	
	public void SetActiveDropDown(bool bActive)
	{
		UIDropScrollList.SetActive(bActive);
	}
	
	public void ClearDropDownElement()
	{
		for(int i=0; i<m_DropContainerList.Count; i++)
		{
			Object.Destroy(m_DropContainerList[i]);
		}
		m_DropContainerList.Clear();
		
		UIDropScrollList.GetComponent<UIScrollList>().ClearList(true);
	}
	
	public bool isDropDownActive()
	{
		return UIDropScrollList.activeSelf;
	}
	
	/// <summary>
	/// Hit-tests a world position against two rectangles centred on their objects. The first is the
	/// dropdown list: its viewable width by the summed heights of the existing option buttons. For
	/// example, two 20-high buttons with the list at y 100 accept y strictly between 80 and 120.
	/// The second is the "DropBack" button's own width and height. Points exactly on an edge count
	/// as outside.
	/// </summary>
	public bool IsInsideDropDown(Vector3 vec)
	{
		// list height
		float totalHeight = 0.0f;
		for(int i=0; i<3; i++)
		{
			if(UIShopPriceSelectBtn[i] != null)
			{
				totalHeight += UIShopPriceSelectBtn[i].GetComponent<UIRadioBtn>().height;
			}
		}
		UIScrollList dropList = UIDropScrollList.GetComponent<UIScrollList>();
		if(vec.x > dropList.transform.position.x - dropList.viewableArea.x / 2.0f)
		{
			if(vec.x < dropList.transform.position.x + dropList.viewableArea.x / 2.0f)
			{
				if(vec.y > dropList.transform.position.y - totalHeight / 2.0f)
				{
					if(vec.y < dropList.transform.position.y + totalHeight / 2.0f)
					{
						return true;
					}
				}
			}
		}
		// Drop Title & Drop BackGround Button
		UIButton dropbar = GameObject.Find("DropBack").GetComponent<UIButton>();
		if(vec.x > dropbar.transform.position.x - dropbar.width / 2.0f)
		{
			if(vec.x < dropbar.transform.position.x + dropbar.width / 2.0f)
			{
				if(vec.y > dropbar.transform.position.y - dropbar.height / 2.0f)
				{
					if(vec.y < dropbar.transform.position.y + dropbar.height / 2.0f)
					{
						return true;
					}
				}
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Shows two ratios after table labels. Each ratio is the last-slot-index getter over the
	/// slot-type card count, pitcher first, then batter.
	/// </summary>
	public void UpdateMyCardCount()
	{
		int invenPitcherCount = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenPitcherLastSlotIndex();
		int invenBatterCount = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenBatterLastSlotIndex();
		
		int invenPitcherTotal = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCardCount(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
		int invenBatterTotal = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCardCount(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);
		
		TxtMyCardCount.GetComponent<SpriteText>().Text = string.Format("{0}  ({1}/{2}) {3} ({4}/{5})", m_CommonStringTBL.GetString(220785u), invenPitcherCount.ToString(), invenPitcherTotal.ToString(), m_CommonStringTBL.GetString(220786u), invenBatterCount.ToString(), invenBatterTotal.ToString());
	}
	
	/// <summary>
	/// Hiding the effect also hides all ten card groups. Showing it reveals none of them;
	/// ActiveCardName shows them one at a time.
	/// </summary>
	public void SetCardEffActive(bool bActive)
	{
		CardEff.SetActive(bActive);
		CardEffBack.SetActive(bActive);
		
		if(!bActive)
		{
			for(int i=0; i<10; i++)
			{
				UIBuyCardGroup[i].SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Visibility is judged by the back layer only.
	/// </summary>
	public bool IsCardEffShow()
	{
		return CardEffBack.activeSelf;
	}
	
	/// <summary>
	/// Counts as ended whenever the front layer is active and its Animation is not playing,
	/// including before PlayCardEff has started it. An inactive effect never counts as ended.
	/// </summary>
	public bool IsCardEffEnd()
	{
		if(CardEff.activeSelf)
		{
			return !CardEff.GetComponent<Animation>().isPlaying;
		}
		
		return false;
	}
	
	/// <summary>
	/// Plays only while the front layer is active, so SetCardEffActive(true) has to come first.
	/// </summary>
	public void PlayCardEff()
	{
		if(CardEff.activeSelf)
		{
			CardEff.GetComponent<Animation>().Play();
		}
	}

	/// <summary>
	/// idx must be 0 to 9. A null texture path keeps the kind image already set; otherwise the
	/// texture is loaded from Resources by that path.
	/// </summary>
	public void SetCardName(int idx, string strGrade, string strKindTex, string strName)
	{
		UIBuyCardName[idx].GetComponent<SpriteText>().Text = strName;
		if(strKindTex != null)
		{
			UIBuyCardKind[idx].GetComponent<UIButton>().SetTexture(Resources.Load(strKindTex) as Texture2D);
		}
		UIBuyCardGrade[idx].GetComponent<SpriteText>().Text = strGrade;
	}
	
	public void ActiveCardName(int idx)
	{
		UIBuyCardGroup[idx].SetActive(true);
	}
	
	/// <summary>
	/// Turns on entry idx and scrolls to row idx / 2, which assumes two products per earlier row;
	/// for example idx 5 scrolls to row 2.
	/// </summary>
	public void SetSelectProductRadioBtn(int idx)
	{
		m_ShopRadioList[idx].m_listContainer.GetComponent<UIRadioBtn>().Value = true;
		UIShopScrollList.GetComponent<UIScrollList>().ScrollToItem(idx / 2, 0.0f);
	}

	#endregion

}
