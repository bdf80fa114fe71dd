using UnityEngine;
using System.Collections.Generic;

public class ShopSceneManager : MonoBehaviourExtend , INetwork
{
    private bool m_bInitialize;

    // UI
    public ShopSceneUI m_SceneUI;

    // Asset Managers
    private s_LevelManager LEVEL_MANAGER   = null;
    private s_NetManager   NETMANAGER      = null;

    private ShopProductInfo m_SelectProduct;
    private byte m_SelectPrice;

    // Data Table
    private BItemTBL itemTBL;
    private BShopTBL shopTBL;	
	
    private PlayerCard[] m_BuyPlayerCardResult;
    private int          m_BuyPlayerStartIdx;
    private int          m_BuyPlayerCurIdx;
    private byte         m_BuyPlayerCardCount;
    private PlayerCard[] m_strResultCard;
    private byte         m_btResultCount;
    private PlayerCardDisplay m_BuyCard;
    private byte         m_btReturn;
	
	private void Start()
    {         
        Initialize();   
    }

    private void Initialize()
    {
        if( !m_bInitialize )            
        {    
            Resources.UnloadUnusedAssets();

            // Game Manager
            GameObject gameObjLevelManager = GameObject.Find("LevelManager");
            if( gameObjLevelManager )
            {                       
                LEVEL_MANAGER = gameObjLevelManager.GetComponent<s_LevelManager>();
            }
        
            GameObject gameObjNetManager = GameObject.Find("NetManager");
            if( gameObjNetManager )
            {
                NETMANAGER = gameObjNetManager.GetComponent<s_NetManager>();
                NETMANAGER.SetInterface( this );
            }

            // 객체 설정 
            GlobalData.SetGameManager( this );
            GlobalData.SetLevelManager( LEVEL_MANAGER );	
            
            // UI           
            m_SceneUI = new ShopSceneUI();
            m_SceneUI.Initialize( this , null );

            itemTBL = LEVEL_MANAGER.m_TBLManager.GetTable( TBL_NAME.eTN_ITEM_TBL ) as BItemTBL;
            shopTBL = LEVEL_MANAGER.m_TBLManager.GetTable( TBL_NAME.eTN_SHOP_TBL ) as BShopTBL;

            LEVEL_MANAGER.m_GameUIManager.SetSceneUI( m_SceneUI );

            _NOTIFY_GAME_SCENE();

            int dwShopJumpPage = LEVEL_MANAGER.GetShopJumpPage();
            switch( dwShopJumpPage )
            {
            case 0:
                {
                    GameObject.Find("UIBtnPopularItem").GetComponent<UIRadioBtn>().Value = true;
                    _REQ_SHOP_LIST((byte)dwShopJumpPage);
                } break;
            case 1:
                {
                    GameObject.Find("UIBtnCardItem").GetComponent<UIRadioBtn>().Value = true;
                    _REQ_SHOP_LIST((byte)dwShopJumpPage);
                } break;
            case 2:
                {
                    GameObject.Find("UIBtnTeamItem").GetComponent<UIRadioBtn>().Value = true;
                    _REQ_SHOP_LIST((byte)dwShopJumpPage);
                } break;
            case 3:
                {
                    GameObject.Find("UIBtnFunctionItem").GetComponent<UIRadioBtn>().Value = true;
                    _REQ_SHOP_LIST((byte)dwShopJumpPage);
                } break;
            case 4:
                {
                    GameObject.Find("UIBtnMileageItem").GetComponent<UIRadioBtn>().Value = true;
                    _REQ_SHOP_LIST((byte)dwShopJumpPage);
                } break;
            default:
                _REQ_SHOP_LIST(0); break;
            }

            m_bInitialize = true;

            if (GlobalUIManager.Instance != null)
            {
                GlobalUIManager.Instance.SceneChangeSetting();
            }

            GlobalData.GetTutorialManager().ActiveTutorial((int)TutorialList.TL_Shop, false);

            m_BuyPlayerCardResult = new PlayerCard[10];

            //현재 씬은 auto play 를 중지 시킨다
            LEVEL_MANAGER.m_MissionManager.SetAutoPlay(false);
        } 
    }
    private void ChangeCategory(byte btCategory)
    {
        _REQ_SHOP_LIST( btCategory );
    }

    private void OnSelectPrice()
    {
        m_SceneUI.OnSelectCount(m_SelectProduct, out m_SelectPrice);
    }
    
    private void OnSelectProduct()
    {
        // 선택된 물품.
        ShopProductInfo productInfo = m_SceneUI.GetSelectProduct();
        if (productInfo != null)
        {
            m_SelectProduct = productInfo;
            m_SelectPrice = 0;

            // 카드이면, 개수 비활성화
            if (m_SelectProduct.Category == 1)
            {
                m_SceneUI.SetSelectProduct(m_SelectProduct, m_SelectPrice, true);
            }
            else // 아이템.
            {
                ItemInfo tmpinfo = null;

                if (itemTBL.FindFromTBL((uint)m_SelectProduct.ItemUID, out tmpinfo))
                {                    
                    if (tmpinfo.ItemProperty == ItemInfo.E_ITEM_PROPERTY.E_STACKED)
                    {
                        m_SceneUI.SetSelectProduct(m_SelectProduct, m_SelectPrice, true);
                    }
                    else
                    {
                        m_SceneUI.SetSelectProduct(m_SelectProduct, m_SelectPrice, false);
                    }
                }
            }

            m_SceneUI.SetSelectPrice(m_SelectProduct, 0);
            m_SceneUI.SetSelectMileage(m_SelectProduct, 0);
            m_SceneUI.SetSelectCount(m_SelectProduct, m_SceneUI.m_bCurStackable, 0);
        }
        else
        {
            Debug.LogError("select product is null");
        }
    }

    // 카드 탭
    private void OnChangeCardItem()
    {
        m_SceneUI.SetActiveDropDown(false);
        _REQ_SHOP_LIST(1);
    }

    // 기능성 탭
    private void OnChangeFunctionItem()
    {
        m_SceneUI.SetActiveDropDown(false);
        _REQ_SHOP_LIST(3);     
    }

    // 추천 탭
    private void OnChangePopularItem()
    {
        m_SceneUI.SetActiveDropDown(false);
        _REQ_SHOP_LIST(0);      
    }

    // 팀 탭
    private void OnChangeTeamItem()
    {
        m_SceneUI.SetActiveDropDown(false);
        _REQ_SHOP_LIST(2);
    }

    //마일리지 샵
    private void OnChangeMileageItem()
    {
        m_SceneUI.SetActiveDropDown(false);
        _REQ_SHOP_LIST(4);
    }

    private void OnBuyProduct()
    {
        // 현재 가진 돈이 부족 체크
        if (m_SelectProduct != null)
        {
            if (m_SelectProduct.BuyMethod == (byte)ShopProductInfo.E_SHOP_BUY_METHOD.E_GAME_POINT)
            {
                if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint < m_SelectProduct.arrPriceProperty[m_SelectPrice].ProductPrice)
                {
                    // 돈 부족
                    GameUI.ActiveOKCancelPopup(true,
                        (uint)E_TEXT_COMMONSTRING.E_UISTRING_COMMON_POINT_SHORTAGE, this, "OnPointShortageOk", string.Empty, string.Empty, string.Empty);
                    return;
                }
            }
            else if (m_SelectProduct.BuyMethod == (byte)ShopProductInfo.E_SHOP_BUY_METHOD.E_CASH)
            {
                if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash < m_SelectProduct.arrPriceProperty[m_SelectPrice].ProductPrice)
                {
                    // 돈 부족
                    GameUI.ActiveOKCancelPopup(true,
                        (uint)E_TEXT_COMMONSTRING.E_UISTRING_COMMON_CASH_SHORTAGE, this, "OnCashShortageOk", string.Empty, string.Empty, string.Empty);
                    return;
                }
            }
            else if (m_SelectProduct.BuyMethod == (byte)ShopProductInfo.E_SHOP_BUY_METHOD.E_MILEAGE)
            {
                if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nMileage < m_SelectProduct.arrPriceProperty[m_SelectPrice].ProductPrice)
                {
                    // 돈 부족
                    GameUI.ActiveOKPopup(true,
                        (uint)E_TEXT_COMMONSTRING.E_UISTRING_COMMON_MILEAGE_SHORTAGE, this, "OnMileageShortageOk",  40);
                    return;
                }
            }


        }

        BCommonStringTBL stringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;        
        string strMessage = string.Format("{0}{1}",m_SelectProduct.ProductName, stringTBL.GetString( (uint)E_TEXT_COMMONSTRING.E_UISTRING_COMMON_MESSAGE_SHOP_BUY));
        GameUI.ActiveOKCancelPopup(true, string.Empty, strMessage, this, "OnBuyProductOk",  string.Empty, string.Empty, string.Empty );                     
    }
    private void OnPointShortageOk()
    {
        GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty);

        if (GlobalUIManager.Instance != null)
        {
            GlobalUIManager.Instance.OpenChargePopup(true);
        }
    }
    private void OnCashShortageOk()
    {
        GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty);

        if (GlobalUIManager.Instance != null)
        {
            GlobalUIManager.Instance.OpenChargePopup(false);
        }
    }
    private void OnMileageShortageOk()
    {
        GameUI.ActiveOKPopup(false, string.Empty, null, string.Empty, 40 );
    }
    private void OnBuyProductOk()
    {               
        GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty);
        if (m_SelectProduct != null)
        {
	        _REQ_SHOP_BUY(m_SelectProduct.UID, m_SelectPrice);       
        }
        else
        {
            Debug.LogError("Selected Product is null!!");
        }
    }

    public bool OnBackButton()
    {   
        if (m_SceneUI.IsCardEffShow()) 
        { 
            return false; 
        }
        return true;        
    }

    private void OnBackGround()
    {
        m_SceneUI.SetActiveDropDown(false);
    }

    private void OnCloseNewPopup()
    {
		GameUI.ActiveOKPopup(false, string.Empty, null, string.Empty, 40 );
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray rayClick = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (m_SceneUI != null && m_SceneUI.isDropDownActive() && !m_SceneUI.IsInsideDropDown(rayClick.origin))
            {
                OnBackGround();
            }
        }

#if UNITY_ANDROID
        {
            int iTouchCount = Mathf.Min( 5 , Input.touchCount );
            for( int i = 0 ; i < iTouchCount ; i++ )
            {
                Touch touch = Input.GetTouch(i);                
                switch( touch.phase )
                {
                case TouchPhase.Began:
                    Ray rayClick = Camera.main.ScreenPointToRay(touch.position);
                    if (m_SceneUI != null && m_SceneUI.isDropDownActive() && !m_SceneUI.IsInsideDropDown(rayClick.origin))
                    {
                        OnBackGround();
                    }
                    break;
                } 
            }
        }
#endif

        // 카드 획득 연출 끝
        if (m_BuyCard!=null && m_BuyCard.m_bActive && 
            m_SceneUI.IsCardEffEnd() && m_BuyPlayerCurIdx <= m_BuyPlayerCardCount )
        {
            m_SceneUI.ActiveCardName(m_BuyPlayerStartIdx + m_BuyPlayerCurIdx-1);
            ShowNextCardResult();
        }
    }

    public override int GetClassType() { return (int)GAMEMANAGER_TYPE.eGMT_SHOP; }
    public override void RJoystickOnPress(RJoyStick stick){}
    public override void RJoyStickOnRelease(RJoyStick stick){}
    public override void RJoyStickOnChange(RJoyStick stick){}
    public override void OnReport( OBJECT_REPORT_TYPE reportType , GameObject go ){}
    public override void OnMotionComplete(GameObject go,PLAYER_MOTION_TYPE motion){}
    public override void OnMotionComplete(GameObject go,PLAYER_MOTION2 motion){}
    public override void OnUIEvent( GameObject go , POINTER_INFO pInfo ){}

    private void ResultShow()
    {
        GameUI.ActiveOKPopup(false, string.Empty, null, string.Empty, 40);

        if (m_btResultCount > 0)
            BuyCardResult(m_strResultCard, m_btResultCount);
    }

    public void OnReceiveServerMessage( PROTOCAL_TYPE pType )
    {
        switch (pType)
        {
            case PROTOCAL_TYPE.A_SHOP_BUY:  // 상점아이템 구입 응답
                {
                    byte buyResult = NETMANAGER.Read.ReadByte();
                    m_btReturn = buyResult;

                    // 성공
                    if (buyResult == (byte)E_BUY_ITEM_RESULT_TYPE.BUY_SUCCESS)
                    {
                        LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint = NETMANAGER.Read.ReadInt32();
                        LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash  = NETMANAGER.Read.ReadInt32();
                        LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nMileage = NETMANAGER.Read.ReadInt32();
                        
                        GameObject.Find("CashText").GetComponent<SpriteText>().Text = LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash.ToString();
                        GameObject.Find("MoneyText").GetComponent<SpriteText>().Text = LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint.ToString();
                        GameObject.Find("TxtMyMileage").GetComponent<SpriteText>().Text = LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nMileage.ToString();
                    }
                    else
                    {
                        GameUI.ActiveLoadingUI(false, string.Empty);

                        BCommonStringTBL stringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

                        if (buyResult == (byte)E_BUY_ITEM_RESULT_TYPE.BUY_POSSESSION_LIMIT)
                        {
                            GameUI.ActiveOKPopup(true, stringTBL.GetString((uint)E_TEXT_COMMONSTRING.E_UISTRING_COMMON_MAX_HAVE_ITEM_LIMIT), null, string.Empty, 40);
                        }
                        else if (buyResult == (byte)E_BUY_ITEM_RESULT_TYPE.BUY_SUCCESS_POINTREFUND)
                        {
                            // 카드에서 뽑아 나온 선수가 이미 팀에 있어서 점수 환급이 된경우
                            LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint = NETMANAGER.Read.ReadInt32();
                            LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash  = NETMANAGER.Read.ReadInt32();
                            LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nMileage = NETMANAGER.Read.ReadInt32();

                            GameObject.Find("CashText").GetComponent<SpriteText>().Text = LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash.ToString();
                            GameObject.Find("MoneyText").GetComponent<SpriteText>().Text = LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint.ToString();
                            GameObject.Find("TxtMyMileage").GetComponent<SpriteText>().Text = LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nMileage.ToString();

                            GameUI.ActiveOKPopup(true, m_SelectProduct.arrPriceProperty[m_SelectPrice].ProductCount.ToString() + " " +
                                stringTBL.GetString((uint)E_TEXT_COMMONSTRING.E_UISTRING_COMMON_MESSAGE_GIVEITEM), null, string.Empty, 40);
                        }
                        else if (buyResult == (byte)E_BUY_ITEM_RESULT_TYPE.BUY_SUCCESS_NORMAL)
                        {
                            LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint = NETMANAGER.Read.ReadInt32();
                            LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash  = NETMANAGER.Read.ReadInt32();
                            LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nMileage = NETMANAGER.Read.ReadInt32();

                            GameObject.Find("CashText").GetComponent<SpriteText>().Text = LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash.ToString();
                            GameObject.Find("MoneyText").GetComponent<SpriteText>().Text = LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint.ToString();
                            GameObject.Find("TxtMyMileage").GetComponent<SpriteText>().Text = LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nMileage.ToString();

                            GameUI.ActiveOKPopup(true, m_SelectProduct.arrPriceProperty[m_SelectPrice].ProductCount.ToString() + " " +
                                stringTBL.GetString((uint)E_TEXT_COMMONSTRING.E_UISTRING_COMMON_MESSAGE_BUYITEM), this, "ResultShow", 40);
                        }
                        else
                        {
                            Debug.LogError("Network: A_SHOP_BUY Error = " + buyResult);
                        }
                    }
                } break;
            case PROTOCAL_TYPE.E_SHOP_BUY_CARD: // 카드구매응답
                {
                    byte btPlayerCount = NETMANAGER.Read.ReadByte();
                    
                    BPlayerCardTBL playerCardTBL = (BPlayerCardTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL);
                    BPlayerTBL playerTBL = (BPlayerTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TBL);

                    m_strResultCard = new PlayerCard[btPlayerCount];
                    m_btResultCount = btPlayerCount;
                    m_BuyPlayerStartIdx = 5 - btPlayerCount / 2;
                    for (int i = 0; i < btPlayerCount; ++i)
                    {
                        byte btPlayerCategory = NETMANAGER.Read.ReadByte();
                        int iPlayerIndex      = NETMANAGER.Read.ReadInt32();
                        int iPlayerCardUID    = NETMANAGER.Read.ReadInt32();
                        byte btPlayerCardKind  = NETMANAGER.Read.ReadByte();
                        byte btPlayerGrade = NETMANAGER.Read.ReadByte();
                        byte btPlayerSpecialAbilityCount = NETMANAGER.Read.ReadByte();
                        int[] arrPlayerSpecialAbility = new int[(int)BPLAYER_STATSPECIAL.eBPSS_KIND_MAX];
                        for (int j = 0; j < (int)BPLAYER_STATSPECIAL.eBPSS_KIND_MAX; ++j)
                            arrPlayerSpecialAbility[j] = 0;

                        BPlayerCard playerCard = null;
                        uint uPlayerUID = 0;
                        if (playerCardTBL.FindFromTBL((uint)iPlayerCardUID, out playerCard))
                        {
                            uPlayerUID = playerCard.m_PlayerUID;
                        }

                        uint teamUID = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;
                        m_strResultCard[i] = LEVEL_MANAGER.m_MyTeamPlayerCardManager.CreateCard(btPlayerCategory,
                            iPlayerIndex, iPlayerCardUID, 0, 0,
                            btPlayerCardKind, btPlayerGrade, 0, 0, btPlayerSpecialAbilityCount, uPlayerUID, teamUID, arrPlayerSpecialAbility);
                        // 미션 카드 획득 레코드 가산
                        GlobalData.GetLevelManager().m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.S_CARDGET_COUNT, true);
                        // 선수 이름을 얻자
                        BPlayer targetInfo = null;
                        playerTBL.FindFromTBL(playerCard.m_PlayerUID, out targetInfo);
                        string playerCardKind = Utility.GetPlayerCardKindFile(playerCard.m_Kind, false);
                        m_SceneUI.SetCardName(i + m_BuyPlayerStartIdx, playerCard.m_Grade.ToString(), playerCardKind, targetInfo.m_Name);
                    }

                    GameUI.ActiveLoadingUI(false, string.Empty);

                    if (m_SelectProduct.arrPriceProperty[m_SelectPrice].ProductCount == btPlayerCount)
                        BuyCardResult(m_strResultCard, m_btResultCount);                   
                } break;
            case PROTOCAL_TYPE.E_SHOP_BUY_ITEM: // 아이템구매 응답
                {
                    byte stackItemCount = NETMANAGER.Read.ReadByte();

                    // 스택 아이템 정보 받기
                    for (int i = 0; i < stackItemCount; ++i)
                    {
                        int nUID = NETMANAGER.Read.ReadInt32();
                        ushort unDuration = NETMANAGER.Read.ReadUInt16();

                        if ( GlobalData.GetLevelManager().m_MyItemManager.IncreaseItemData((uint)nUID, (short)unDuration) )
                        {
                        }
                    }

                    // 일반 아이템 정보 받기
                    byte inventoryItemCount = NETMANAGER.Read.ReadByte();
                    for (int i = 0; i < inventoryItemCount; ++i)
                    {
                        int nItemIndex       = NETMANAGER.Read.ReadInt32();
                        int nItemBasicIndex  = NETMANAGER.Read.ReadInt32();
                        double dExpireDT     = NETMANAGER.Read.ReadDouble();
                        ushort unDuration = NETMANAGER.Read.ReadUInt16();
                        
                        if ( LEVEL_MANAGER.m_MyItemManager.AddInventoryItem( nItemIndex, nItemBasicIndex, 0 , dExpireDT, 0 , unDuration ) )
                        {

                        }
                    }
                    
                    GameUI.ActiveLoadingUI(false, string.Empty);

                    if (inventoryItemCount > 0 || stackItemCount > 0)
                    {
                        ItemInfo itemInfo = null;
                        BCommonStringTBL stringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
                        string appendString = stringTBL.GetString((uint)E_TEXT_COMMONSTRING.E_UISTRING_COMMON_MESSAGE_BUYITEM_TEAM);
                        if (itemTBL.FindFromTBL((uint)m_SelectProduct.ItemUID, out itemInfo))
                        {
                            switch (itemInfo.EffectCategory)
                            {
                                case ItemInfo.E_EFFECT_CATEGORY.E_BATTER_INVEN_EXTEND:
                                    GameUI.ActiveOKPopup(true, m_SelectProduct.ProductName + " " + m_SelectProduct.arrPriceProperty[m_SelectPrice].ProductCount.ToString() + appendString, this, "ActiveBatterInvenExtendPopup", 40);
                                    break;
                                case ItemInfo.E_EFFECT_CATEGORY.E_PITCHAR_INVEN_EXTEND:
                                    GameUI.ActiveOKPopup(true, m_SelectProduct.ProductName + " " + m_SelectProduct.arrPriceProperty[m_SelectPrice].ProductCount.ToString() + appendString, this, "ActivePitcherInvenExtendPopup", 40);
                                    break;
                                default:
                                    {
                                        if (itemInfo.ItemProperty == ItemInfo.E_ITEM_PROPERTY.E_STACKED)
                                        {
                                            m_SceneUI.BuyItemResult(m_SelectProduct.ProductName + " " + m_SelectProduct.arrPriceProperty[m_SelectPrice].ProductCount.ToString() + appendString);
                                        }
                                        else
                                        {
                                            appendString = stringTBL.GetString((uint)E_TEXT_COMMONSTRING.E_UISTRING_COMMON_MESSAGE_BUYITEM_NORMAL);
                                            m_SceneUI.BuyItemResult(m_SelectProduct.ProductName + " " + m_SelectProduct.arrPriceProperty[m_SelectPrice].ProductCount.ToString() + appendString);
                                        }
                                    }
                                    break;

                            }
                        }
                    }
                    else
                    {
                        BCommonStringTBL stringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

                        ItemInfo itemInfo = null;
                        if (itemTBL.FindFromTBL((uint)m_SelectProduct.ItemUID, out itemInfo))
                        {
                            Debug.Log("m_btReturn=" + m_btReturn + ", itemInfo.ItemProperty=" + itemInfo.ItemProperty);
                            if (m_btReturn == (byte)E_BUY_ITEM_RESULT_TYPE.BUY_SUCCESS_POINTREFUND)
                            {
                                if (itemInfo.ItemProperty == ItemInfo.E_ITEM_PROPERTY.E_STACKED)
                                {
                                    GameUI.ActiveOKPopup(true, m_SelectProduct.arrPriceProperty[m_SelectPrice].ProductCount.ToString() + " " +
                                        stringTBL.GetString((uint)E_TEXT_COMMONSTRING.E_UISTRING_COMMON_MESSAGE_GIVEITEM), null, string.Empty, 40);
                                }
                                else
                                {
                                    GameUI.ActiveOKPopup(true, m_SelectProduct.arrPriceProperty[m_SelectPrice].ProductCount.ToString() + " " +
                                        stringTBL.GetString((uint)E_TEXT_COMMONSTRING.E_UISTRING_COMMON_MESSAGE_GIVE_NOMAL_ITEM), null, string.Empty, 40);
                                }
                            }
                            else if (m_btReturn == (byte)E_BUY_ITEM_RESULT_TYPE.BUY_SUCCESS_NORMAL)
                            {
                                GameUI.ActiveOKPopup(true, m_SelectProduct.arrPriceProperty[m_SelectPrice].ProductCount.ToString() + " " +
                                    stringTBL.GetString((uint)E_TEXT_COMMONSTRING.E_UISTRING_COMMON_MESSAGE_BUYITEM), this, "ResultShow", 40);
                            }
                        }
                    }
                } break;
            case PROTOCAL_TYPE.A_SHOP_LIST:
                {
                    List<uint> pselectproduct = new List<uint>();
                    byte Category = NETMANAGER.Read.ReadByte();
                    byte Count = NETMANAGER.Read.ReadByte();
                    m_SceneUI.ClearElement();
                    for (int i = 0; i < Count / 2; ++i)
                    {
                        uint p_uid1 = NETMANAGER.Read.ReadUInt32();
                        uint p_uid2 = NETMANAGER.Read.ReadUInt32();

                        ShopProductInfo element1 = null;
                        ShopProductInfo element2 = null;

                        if (shopTBL.GetShopData(p_uid1, out element1))
                        { 
                            shopTBL.GetShopData(p_uid2, out element2);
                            m_SceneUI.AddElement(element1, element2, i);
                        }
                        pselectproduct.Add(p_uid1);
                        pselectproduct.Add(p_uid2);
                    }

                    // 홀수면
                    if (Count % 2 != 0)
                    {
                        uint p_uid1 = NETMANAGER.Read.ReadUInt32();

                        ShopProductInfo element = null;

                        if (shopTBL.GetShopData(p_uid1, out element))
                        {                            
                            m_SceneUI.AddElement(element, null, Count / 2);
                        }
                        pselectproduct.Add(p_uid1);
                    }

                    if (LEVEL_MANAGER.GetShopJumpElemID() != -1)
                    {
                        for (int i = 0; i < pselectproduct.Count; ++i)
                        {
                            if (LEVEL_MANAGER.GetShopJumpElemID() == (int)pselectproduct[i])
                            {
                                m_SceneUI.SetSelectProductRadioBtn(i);
                            }
                        }
                    }

                    LEVEL_MANAGER.SetShopJump(-1, -1);

                    OnSelectProduct();
                   
                    GameUI.ActiveLoadingUI(false, string.Empty);
                } break;
            case PROTOCAL_TYPE.A_TEAMITEM_USEITEM:
                {
                    int dwReadInventoryID = NETMANAGER.Read.ReadInt32();
                    byte btResult = NETMANAGER.Read.ReadByte();
                    byte btCategory = NETMANAGER.Read.ReadByte();
                    byte btCount = NETMANAGER.Read.ReadByte();

                    if (btResult == (byte)E_USEITEM_RESULT_TYPE.USE_SUCCESS)
                    {
                        bool isRemove = false;
                        LEVEL_MANAGER.m_MyItemManager.DecreaseItemData((uint)dwReadInventoryID, 1, out isRemove);

                        
                        switch (btCategory)
                        {
                            case (byte)ItemInfo.E_EFFECT_CATEGORY.E_BATTER_INVEN_EXTEND:
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btBatterInvenCount += btCount;
                                LEVEL_MANAGER.m_MyTeamPlayerCardManager.AddInvenSlotExtend(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);
                                break;
                            case (byte)ItemInfo.E_EFFECT_CATEGORY.E_PITCHAR_INVEN_EXTEND:
                                LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btPitcherInvenCount += btCount;
                                LEVEL_MANAGER.m_MyTeamPlayerCardManager.AddInvenSlotExtend(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
                                break;
                        }

                        m_SceneUI.UpdateMyCardCount();
                    }
                } break;
        }
    }

    public void OnConnectServer(){}

    public void OnDisconnectServer(){}

    // 게임 씬 변경 알림
    private void _NOTIFY_GAME_SCENE()
    {
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
        NETMANAGER.Write.Serialize((byte)E_SERVER_GAME_SCENE.eGS_SHOP);
        NETMANAGER.Write.SerializeEnd();
    }

    // 아이템 구입목록 요청
    private void _REQ_SHOP_LIST(byte btCategory)
    {
        GameUI.ActiveLoadingUI(true, string.Empty);

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_SHOP_LIST);
        NETMANAGER.Write.Serialize(btCategory);     //0:인기탭 1:카드탭 2:팀탭 3:기능탭
        NETMANAGER.Write.SerializeEnd();
    }

    // 아이템 구입 요청
    private void _REQ_SHOP_BUY(uint uiShopUID, byte btPrice)
    {
        GameUI.ActiveLoadingUI(true, string.Empty);

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_SHOP_BUY);
        NETMANAGER.Write.Serialize(uiShopUID);
		NETMANAGER.Write.Serialize(btPrice);
        NETMANAGER.Write.SerializeEnd();
    }

   private void OnApplicationQuit()
   {
       m_SceneUI.ClearElement();
   }

   private void OnDropDownButton()
   {
       m_SceneUI.OnDropDownButton();
   }

   /// <summary>
   /// 카드 결과창
   /// </summary>
   public void BuyCardResult(PlayerCard[] PlayerCard, byte Count)
   {
       if (Count > 10)
           return;
       if (m_BuyCard == null)
       {
           m_BuyCard = new PlayerCardDisplay();
           m_BuyCard.Initialize();
           m_BuyCard.SetActive(false);
       }
       for (int i = 0; i < Count; ++i)
           m_BuyPlayerCardResult[i] = PlayerCard[i];

       m_BuyPlayerCurIdx = 0;
       m_BuyPlayerCardCount = Count;
       m_SceneUI.UpdateMyCardCount();
       m_SceneUI.SetCardEffActive(true);

       ShowNextCardResult();
       m_SceneUI.UIBuyCardOk.GetComponent<UIButton>().scriptWithMethodToInvoke = this;
       m_SceneUI.UIBuyCardOk.GetComponent<UIButton>().methodToInvoke = "EndCardResult";
       m_SceneUI.UIBuyCardOk.SetActive(false);
   }
   private void EndCardResult()
   {
       if (m_BuyPlayerCurIdx >= m_BuyPlayerCardCount)
       {
           m_BuyPlayerCardResult.Initialize();
           m_BuyPlayerCurIdx = 0;
           m_BuyPlayerCardCount = 0;

           m_SceneUI.SetCardEffActive(false);

           m_BuyCard.SetActive(false);
       }
   }
   public void ShowNextCardResult()
   {
       if (m_BuyPlayerCurIdx < m_BuyPlayerCardCount)
       {
           m_SceneUI.PlayCardEff();
           m_BuyCard.DisplayPlayerCard(m_BuyPlayerCardResult[m_BuyPlayerCurIdx]);
           m_BuyCard.AdjustPos(new Vector3(GameObject.Find("Eff_Card_Buy_A2").transform.localPosition.x, GameObject.Find("Eff_Card_Buy_A2").transform.localPosition.y,
               GameObject.Find("Eff_Card_Buy_B").transform.localPosition.z));
           m_BuyCard.SetTurn(true);
           m_BuyCard.SetTurnLock(true);
           m_BuyCard.SetActive(true);
       }
       else
       {
           m_SceneUI.UIBuyCardOk.SetActive(true);
       }
       m_BuyPlayerCurIdx++;
   }

   private void ActiveBatterInvenExtendPopup()
   {
       GameUI.ActiveOKPopup(false, string.Empty, null, string.Empty, 40);

       NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
       NETMANAGER.Write.Serialize((byte)E_SERVER_GAME_SCENE.eGS_MYITEM);
       NETMANAGER.Write.SerializeEnd();

       BCommonStringTBL stringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
       GameUI.ActiveOKCancelPopup(true, string.Empty, m_SelectProduct.ProductName + stringTBL.GetString((uint)E_TEXT_COMMONSTRING.E_UISTRING_MESSAGE_CHANGFILTER), this, "UseBattterInvenExtend", "CloseUseExtendPopup", string.Empty, string.Empty);
   }   
   private void ActivePitcherInvenExtendPopup()
   {
       GameUI.ActiveOKPopup(false, string.Empty, null, string.Empty, 40);

       NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
       NETMANAGER.Write.Serialize((byte)E_SERVER_GAME_SCENE.eGS_MYITEM);
       NETMANAGER.Write.SerializeEnd();

       BCommonStringTBL stringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
       GameUI.ActiveOKCancelPopup(true, string.Empty, m_SelectProduct.ProductName + stringTBL.GetString((uint)E_TEXT_COMMONSTRING.E_UISTRING_MESSAGE_CHANGFILTER), this, "UsePitcherInvenExtend", "CloseUseExtendPopup", string.Empty, string.Empty);
   }    
   private void UseBattterInvenExtend()
   {
       BItemTBL itemTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
       uint DataID = 0;
       LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_BATTER_INVEN_EXTEND, itemTBL, out DataID);
       NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMITEM_USEITEM);
       NETMANAGER.Write.Serialize((int)DataID);
       NETMANAGER.Write.SerializeEnd();
       GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty);
       _NOTIFY_GAME_SCENE();
   }
   private void UsePitcherInvenExtend()
   {
       BItemTBL itemTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
       uint DataID = 0;
       LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_PITCHAR_INVEN_EXTEND, itemTBL, out DataID);
       NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMITEM_USEITEM);
       NETMANAGER.Write.Serialize((int)DataID);
       NETMANAGER.Write.SerializeEnd();
       GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty);
       _NOTIFY_GAME_SCENE();
   }
   private void CloseUseExtendPopup()
   {
       GameUI.ActiveOKCancelPopup(false, string.Empty, string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty);
       _NOTIFY_GAME_SCENE();
   }

   void OnGUI()
   {   
       Utility.OnGUI();
   }
}
