/*
 * Holds references to the UI objects that make up inventory slots, and fills or tears them down.
 * InvenSlotElement shows one player card and is filled by SetSlotInfo from the card's base info.
 * Inven2Slot and Inven4Slot group two or four such elements per list row, with matching click
 * areas and overlay covers in parallel arrays. A click handler passes the clicked object to
 * CheckClickArea to get a column index, then uses that index with the SetActive cover methods.
 * ItemInvenSlotInfo matches clicks against an item row's buttons in the same way, and Boundary is
 * a plain min/max pair.
 */
using UnityEngine;

/// <summary>
/// Each field is one visual part of a card slot, and Destroy removes all ten of them.
/// </summary>
public class InvenSlotElement
{
	public GameObject	m_BG = null;
	public GameObject	m_Enchant = null;
	public GameObject	m_Grade = null;
	public GameObject	m_Kind = null;
	public GameObject	m_KindBG = null;		
	public GameObject	m_Logo = null;
	public GameObject	m_MainPosition = null;
	public GameObject	m_Photo = null;
	public GameObject	m_PlayerName = null;
	public GameObject	m_Icon = null;

	// Instance Methods
	public void Destroy()
	{
		GameObject.Destroy( m_BG );
		GameObject.Destroy( m_Enchant );
		GameObject.Destroy( m_Grade );
		GameObject.Destroy( m_Kind );
		GameObject.Destroy( m_KindBG );
		GameObject.Destroy( m_Logo );
		GameObject.Destroy( m_MainPosition );
		GameObject.Destroy( m_Photo );
		GameObject.Destroy( m_PlayerName );
		GameObject.Destroy( m_Icon );
	}

	/// <summary>
	/// Builds a BPlayerCardBaseInfo from the card's ID and takes the name, year, logo, photo,
	/// position, grade and kind from it, while the enchant values come from the PlayerCard itself.
	/// Every m_ field used here must be set and must carry the named component, or GetComponent
	/// returns null and the call throws.
	/// </summary>
	public void SetSlotInfo(PlayerCard cardinfo)
	{
		BPlayerCardBaseInfo cardInfo = new BPlayerCardBaseInfo();
		cardInfo.initialize(cardinfo.GetCardID());

		//선수 이름
		string name = string.Format("{0} {1}", cardInfo.GetYear().ToString().Substring(2), cardInfo.GetName());
		// The year text drops its first two characters, so it must be at least two characters long
		// or Substring throws.
		m_PlayerName.GetComponent<SpriteText>().Text = name;

		//선수 in팀 로고 
		string logoFilePath = Utility.GetPlayerLogoFile(cardInfo.GetCardLogo());
		m_Logo.GetComponent<UIButton>().SetTexture(Resources.Load(logoFilePath) as Texture2D);

		//강화표시
		int tempEnchant = cardinfo.GetCurrentEnchant() + cardinfo.GetAccrueEnchant();
		// The enchant shown is the current value plus the accrued value: 3 current and 2 accrued
		// load "UITexture/build up_5".
		string EnchantTextureName = string.Format("UITexture/build up_{0}", tempEnchant.ToString());
		
		//해당 강화 숫자에 해당하는 유아이 리소스 가져옴
		m_Enchant.GetComponent<UIButton>().SetTexture(Resources.Load(EnchantTextureName) as Texture2D);


		//선수사진
		string photoFilePath = string.Format("Texture/PlayerPhoto/{0}", cardInfo.GetPhotoFileName());
		// The photo comes from an asset bundle rather than Resources; a result that is not a
		// Texture2D becomes null through the as cast.
		m_Photo.GetComponent<UIButton>().SetTexture(AssetBundleManager.LoadAssetBundleData("AssetBundle_Texture_PlayerPhoto", photoFilePath) as Texture2D);

		//선수 포지션
		if (cardInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
			m_MainPosition.GetComponent<UIButton>().Text = Utility.GetCardPositionCompactName((int)cardInfo.GetSubPosition());
		else
			m_MainPosition.GetComponent<UIButton>().Text = Utility.GetCardPositionCompactName((int)cardInfo.GetMainPosition());
        
		//선수 등급에 해당되는 띠
		string gradeFilePath = string.Format("UITexture/player class_{0}",cardInfo.GetGrade().ToString("D2"));
		// D2 pads the grade to two digits, so grade 7 loads "UITexture/player class_07".
		m_Grade.GetComponent<UIButton>().SetTexture(Resources.Load(gradeFilePath) as Texture2D);

		//선수의 궁극체 여부에 따라 카드 테투리로 변경///////////////////////////
		bool ultimate = false;
		// Only the current enchant is compared with the maximum, so accrued enchant does not count
		// toward the ultimate border.
		if (cardinfo.GetCurrentEnchant() == cardInfo.GetMaxEnchant())
			ultimate = true;
		
		string borderFilePath = Utility.GetPlayerCardKindFile(cardInfo.GetKind(), ultimate);
		m_Kind.GetComponent<UIButton>().SetTexture(Resources.Load(borderFilePath) as Texture2D);

        //선수 이펙트 배경
        string playercardEffBGFilePath = Utility.GetPlayerCardKindBGFile((PLAYERCARD_KIND)(int)cardInfo.GetKind());
        m_KindBG.GetComponent<UIButton>().SetTexture(Resources.Load(playercardEffBGFilePath) as Texture2D);
        //////////////////////////////////////////////////////////////////////
		if(cardInfo.GetIconFileName() != null)
		{
			string iconPath = string.Format("UITexture/{0}", cardInfo.GetIconFileName());
			m_Icon.SetActive(true);
			m_Icon.GetComponent<UIButton>().SetTexture(Resources.Load(iconPath) as Texture2D);
		}
		else
		{
			// The icon is hidden when the card has no icon file name, and is reactivated by a
			// later call for a card that has one.
			m_Icon.SetActive(false);
		}
	}
}

/// <summary>
/// A list row of two card slots; each parallel array is indexed by column 0 or 1, and the loops
/// below hard-code that size.
/// </summary>
public class Inven2Slot
{
	public INVEN_SLOT_TYPE	m_Type;

	public GameObject		m_ListContainer = null;

	public GameObject		m_AddSlot = null;

	public InvenSlotElement[] m_InvenSlot = new InvenSlotElement[2];	
	public GameObject[]	m_ClickEventArea = new GameObject[2];
	public GameObject[]	m_Cover_Select = new GameObject[2];
	public GameObject[]	m_Cover_Empty = new GameObject[2];
	public GameObject[]	m_Cover_UnableChange = new GameObject[2];

	// Instance Methods
	public void Destroy()
	{
		GameObject.Destroy( m_ListContainer );
		GameObject.Destroy( m_AddSlot );

		for (int i = 0; i < 2; i++)
		{
			// InvenSlotElement
			if (null != m_InvenSlot[ i ])
			{
				m_InvenSlot[ i ].Destroy();
			}

			GameObject.Destroy( m_ClickEventArea[ i ] );
			GameObject.Destroy( m_Cover_Select[ i ] );
			GameObject.Destroy( m_Cover_Empty[ i ] );
            GameObject.Destroy( m_Cover_UnableChange[i] );
		}
	}

	/// <summary>
	/// Returns the column whose click area is go, or -1 if none matches; unassigned entries are
	/// skipped so that a null go cannot match an empty column.
	/// </summary>
	public int CheckClickArea(GameObject go)
	{
		int array_index = -1;

		for (int i = 0; i < 2; ++i)
		{  
			if(m_ClickEventArea[i] == null)
				continue;

			if (m_ClickEventArea[i] == go)
			{
				array_index = i;

				break;
			}
		}
		
		return array_index;
	}

	/// <summary>
	/// The null check keeps a null go from counting as a click on an unassigned add slot.
	/// </summary>
	public bool CheckAddSlot(GameObject go)
	{
		if (null == m_AddSlot)
			return false;

		if( go == m_AddSlot )
			return true;

		return false;
	}

	/// <summary>
	/// The index must be 0 or 1, as in the two setters below; an unassigned cover is silently
	/// ignored.
	/// </summary>
	public void SetActive_SelectCover( bool bActive, int index )
	{
		if (m_Cover_Select[ index ] != null)
			m_Cover_Select[ index ].SetActive( bActive );
    
		return;
	}

	public void SetActive_EmptyCover( bool bActive, int index )
	{
		if (m_Cover_Empty[ index ] != null)
			m_Cover_Empty[ index ].SetActive( bActive );

		return;
	}

    public void SetActive_UnableChangeCover(bool bActive, int index)
    {
        if (m_Cover_UnableChange[index] != null)
            m_Cover_UnableChange[index].SetActive(bActive);

        return;
    }
}

/// <summary>
/// A four-column variant of Inven2Slot with extra covers marking enchant and mix targets; all
/// arrays share the column index 0 to 3.
/// </summary>
public class Inven4Slot
{
	public INVEN_SLOT_TYPE	m_Type;
	public GameObject		m_ListContainer = null;

	// 슬롯 추가 슬롯
	public GameObject		m_AddSlot = null;

    public InvenSlotElement[] m_InvenSlot = new InvenSlotElement[4];
    public GameObject[] m_ClickEventArea = new GameObject[4];
    public GameObject[] m_Cover_Select = new GameObject[4];
    public GameObject[] m_Cover_Empty = new GameObject[4];
    public GameObject[] m_Cover_TargetEnchant = new GameObject[4];
    public GameObject[] m_Cover_TargetMix = new GameObject[4];
    public GameObject[] m_Cover_TargetIrreversibleMix = new GameObject[4];
    public GameObject[] m_Cover_TargetIrreversibleRMix = new GameObject[4];

    // Instance Methods
    public void Destroy()
    {
        GameObject.Destroy( m_ListContainer );

        for (int i = 0; i < 4; i++)
        {
            // InvenSlotElement
            if (null != m_InvenSlot[ i ])
            {
                m_InvenSlot[ i ].Destroy();
            }

            GameObject.Destroy( m_ClickEventArea[ i ] );
            GameObject.Destroy( m_Cover_Select[ i ] );
            GameObject.Destroy( m_Cover_Empty[ i ] );
            GameObject.Destroy( m_Cover_TargetEnchant[ i ] );
            GameObject.Destroy( m_Cover_TargetMix[ i ] );
            GameObject.Destroy( m_Cover_TargetIrreversibleMix[ i ] );
            GameObject.Destroy( m_Cover_TargetIrreversibleRMix[ i ] );
        }
    }

    public int CheckClickArea( GameObject go )
    {
        int array_index = -1;

        for (int i = 0; i < 4; ++i)
        {
            if (m_ClickEventArea[ i ] == null)
                continue;

            if (m_ClickEventArea[ i ] == go)
            {
                array_index = i;

                break;
            }
        }

        return array_index;
    }

    public void SetActive_SelectCover( bool bActive, int index )
    {
        if (m_Cover_Select[ index ] != null)
            m_Cover_Select[ index ].SetActive( bActive );

        return;
    }

    public void SetActive_EmptyCover( bool bActive, int index )
    {
        if (m_Cover_Empty[ index ] != null)
            m_Cover_Empty[ index ].SetActive( bActive );

        return;
    }

    public void SetActive_TargetEnchantCover( bool bActive, int index )
    {
        if (m_Cover_TargetEnchant[ index ] != null)
            m_Cover_TargetEnchant[ index ].SetActive( bActive );

        return;
    }

    public void SetActive_TargetMixCover( bool bActive, int index )
    {
        if (m_Cover_TargetMix[ index ] != null)
            m_Cover_TargetMix[ index ].SetActive( bActive );

        return;
    }

    public void SetActive_TargetIrreversibleMixCover( bool bActive, int index )
    {
        if (m_Cover_TargetIrreversibleMix[ index ] != null)
            m_Cover_TargetIrreversibleMix[ index ].SetActive( bActive );

        return;
    }

    /// <summary>
    /// Unlike the other cover setters, this one has no null check, so the cover at index must be
    /// assigned.
    /// </summary>
    public void SetActive_TargetIrreversibleRMixCover( bool bActive, int index )
    {
        m_Cover_TargetIrreversibleRMix[ index ].SetActive( bActive );

        return;
    }
}


/// <summary>
/// One item inventory row: the item's data plus its action buttons, remaining-count text and
/// slot-state object.
/// </summary>
public class ItemInvenSlotInfo
{
	//아이템 정보
	public InvenData m_Item;
	
	//아이템 인벤토리 슬롯에 있는 개체들 (장착/사용/보관 버튼)
	public GameObject m_EquipBtn = null;
	public GameObject m_UseBtn = null;
	public GameObject m_KeepBtn = null;
	public GameObject m_DetailBtn = null;
	public GameObject m_DeleteBtn = null;

	public GameObject m_ItemRemainText = null;
	public GameObject m_Slot = null;//슬롯의 상태 오브젝트( 슬롯의 토글버튼스크립트 보유)

	public GameObject m_ListContainer = null;
	
	public void Destroy()
	{
		GameObject.Destroy( m_ListContainer );
	}

    /// <summary>
    /// m_Slot must carry a UIStateToggleBtn, and the state value is passed to it unchanged.
    /// </summary>
    public void SetSlotState(int state)
    {
        //해당 아이템 슬롯에 있는 장착/사용/보관 버튼의 토글스크립트에서 state를 변경해줌.
        if (m_Slot != null)
            m_Slot.GetComponent<UIStateToggleBtn>().SetToggleState(state);
    }

    /// <summary>
    /// Each Check method returns true only when go is that exact button; an unassigned button never
    /// matches, even for a null go.
    /// </summary>
    public bool CheckEquipBtn( GameObject go )
    {
        if (m_EquipBtn == null)
            return false;

        if (go == m_EquipBtn)
            return true;

        return false;
    }

    public bool CheckUseBtn( GameObject go )
    {
        if (m_UseBtn == null)
            return false;

        if (go == m_UseBtn)
            return true;

        return false;
    }

    public bool CheckKeepBtn( GameObject go )
    {
        if (m_KeepBtn == null)
            return false;

        if (go == m_KeepBtn)
            return true;

        return false;
    }

    public bool CheckDetailBtn( GameObject go )
    {
        if (m_DetailBtn == null)
            return false;

        if (go == m_DetailBtn)
            return true;

        return false;
    }

    public bool CheckDeleteBtn( GameObject go )
    {
        if (m_DeleteBtn == null)
            return false;

        if (go == m_DeleteBtn)
            return true;

        return false;
    }
};


/// <summary>
/// Both corners start at the origin until assigned.
/// </summary>
public class Boundary 
{
	public Vector2 min = Vector2.zero;
	public Vector2 max = Vector2.zero;
}
