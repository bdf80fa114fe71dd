/*
 * Wraps the setup screen's widgets, which it finds by GameObject name, and provides setters that
 * the scene manager calls for the titles, the five radio buttons and the two description panels.
 * Initialize must run before any setter, since only AttachUI fills the fields. Text goes into
 * SpriteText components and focus into UIRadioBtn values. SetRewardItem looks the reward up in the
 * item table to decide how its name, count and icon appear.
 */
using UnityEngine;

public class LeagueSettingSceneUI
{
	GameObject m_Title;
	GameObject m_SubTitle;

	GameObject m_1Button;
	GameObject m_2Button;
	GameObject m_3Button;
	GameObject m_4Button;
	GameObject m_5Button;

	GameObject m_1ButtonText;
	GameObject m_2ButtonText;
	GameObject m_3ButtonText;
	GameObject m_4ButtonText;
	GameObject m_5ButtonText;

	GameObject m_SeasonTypeDescGroup;

	GameObject m_SeasonTypeDescText;
	GameObject m_SeasonTypeDescGameCountText;

	// 보상항목
	GameObject m_RewardTypeDescText;

	GameObject m_SeasonTargetDescGroup;
	GameObject m_SeasonTargetDescTitle;
	GameObject m_SeasonTargetDescText;
	GameObject m_RewardTargetDescItemIcon;
	GameObject m_RewardTargetDescItemName;
	GameObject m_RewardTargetDescItemCount;
	GameObject m_RewardTargetDescItemCountBack;
	
	void Start()
	{
	}

	public void Initialize ()
	{
		// 레이아웃 수정해준다
		UIAdjustTool pAdjust = new UIAdjustTool();
		pAdjust.LoadUIInfo();

		AttachUI();
	}
	
	/// <summary>
	/// GameObject.Find returns only active objects, so this must run while all of these widgets are
	/// active. Show4Button and Show5Button later deactivate objects, but the references found here
	/// stay valid. The complete button label is set once here from the common string table.
	/// </summary>
	private void AttachUI()
	{
		m_Title = GameObject.Find( "Title" );
		m_SubTitle = GameObject.Find( "SubTitle" );
		m_1Button = GameObject.Find( "1Button" );
		m_2Button = GameObject.Find( "2Button" );
		m_3Button = GameObject.Find( "3Button" );
		m_4Button = GameObject.Find( "4Button" );
		m_5Button = GameObject.Find( "5Button" );
		m_1ButtonText = GameObject.Find( "1ButtonText" );
		m_2ButtonText = GameObject.Find( "2ButtonText" );
		m_3ButtonText = GameObject.Find( "3ButtonText" );
		m_4ButtonText = GameObject.Find( "4ButtonText" );
		m_5ButtonText = GameObject.Find( "5ButtonText" );
		m_SeasonTypeDescGroup = GameObject.Find( "SeasonTypeDescGroup" );
		m_SeasonTypeDescText = GameObject.Find( "SeasonTypeDescText" );
		m_SeasonTypeDescGameCountText = GameObject.Find( "SeasonTypeDescGameCountText" );
		m_RewardTypeDescText = GameObject.Find( "RewardTypeDescText" );
		m_SeasonTargetDescGroup = GameObject.Find( "SeasonTargetDescGroup" );
		m_SeasonTargetDescTitle = GameObject.Find( "SeasonTargetDescTitle" );
		m_SeasonTargetDescText = GameObject.Find( "SeasonTargetDescText" );
		m_RewardTargetDescItemIcon = GameObject.Find( "RewardTargetDescItemIcon" );
		m_RewardTargetDescItemName = GameObject.Find( "RewardTargetDescItemNameText" );
		m_RewardTargetDescItemCount = GameObject.Find( "RewardTargetDescItemCount" );
		m_RewardTargetDescItemCountBack = GameObject.Find( "RewardTargetDescItemCountBack" );

		BCommonStringTBL pCommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_COMMON_STRING_TBL ) as BCommonStringTBL;
		GameObject completeButton = GameObject.Find( "CompleteButton" );
		completeButton.GetComponent<UIButton>().Text = pCommonStringTBL.GetString( 220340 );
	}

	#region 중간 타이틀

	/// <summary>
	/// The scene manager rewrites the title and subtitle each time the step changes.
	/// </summary>
	public void SetTitle( string text )
	{
		m_Title.GetComponent<SpriteText>().Text = text;
	}

	public void SetSubTitle( string text )
	{
		m_SubTitle.GetComponent<SpriteText>().Text = text;
	}


	#endregion
	
	
	#region State1 타입 설정

	
	public void Set1ButtonText( string text )
	{
		m_1ButtonText.GetComponent<SpriteText>().Text = text;
	}
	
	public void Set2ButtonText( string text )
	{
		m_2ButtonText.GetComponent<SpriteText>().Text = text;
	}
	
	public void Set3ButtonText( string text )
	{
		m_3ButtonText.GetComponent<SpriteText>().Text = text;
	}

	public void Set4ButtonText( string text )
	{
		m_4ButtonText.GetComponent<SpriteText>().Text = text;
	}

	public void Set5ButtonText( string text )
	{
		m_5ButtonText.GetComponent<SpriteText>().Text = text;
	}

	/// <summary>
	/// Maps index 0 to 4 onto buttons 1 to 5; any other index leaves the focus unchanged.
	/// </summary>
	public void SetFocusButton( int index )
	{
		switch( index )
		{
		case 0:
		{
			m_1Button.GetComponent<UIRadioBtn>().Value = true;
		} break;
		case 1:
		{
			m_2Button.GetComponent<UIRadioBtn>().Value = true;
		} break;
		case 2:
		{
			m_3Button.GetComponent<UIRadioBtn>().Value = true;
		} break;
		case 3:
		{
			m_4Button.GetComponent<UIRadioBtn>().Value = true;
		} break;
		case 4:
		{
			m_5Button.GetComponent<UIRadioBtn>().Value = true;
		} break;
		}
	}

	/// <summary>
	/// Shows or hides the button and its label together, since the label is a separate object.
	/// </summary>
	public void Show4Button( bool show )
	{
		m_4Button.SetActive( show );
		m_4ButtonText.SetActive( show );
	}

	public void Show5Button( bool show )
	{
		m_5Button.SetActive( show );
		m_5ButtonText.SetActive( show );
	}


	#endregion


	#region 시즌 타입 설명 부분

	public void ShowSeasonTypeDescGroup( bool show )
	{
		m_SeasonTypeDescGroup.SetActive( show );
	}

	/// <summary>
	/// Description text passes through Utility.GetLinePeedText before display, while the game count
	/// text is set as given.
	/// </summary>
	public void SetSeasonTypeDescText( string text )
	{
		string pStr = Utility.GetLinePeedText( text );
		
		m_SeasonTypeDescText.GetComponent<SpriteText>().Text = pStr;
	}

	public void SetSeasonTypeDescGameCountText( string text )
	{
		m_SeasonTypeDescGameCountText.GetComponent<SpriteText>().Text = text;
	}


	/// <summary>
	/// Called once during startup, so the reward description stays the same across all steps.
	/// </summary>
	public void SetRewardTypeDescText( string text )
	{
		string pStr = Utility.GetLinePeedText( text );
		
		m_RewardTypeDescText.GetComponent<SpriteText>().Text = pStr;
	}


	#endregion


	#region 시즌 목표 설명 부분


	public void ShowSeasonTargetDescGroup( bool show )
	{
		m_SeasonTargetDescGroup.SetActive( show );
	}

	public void SetSeasonTargetDescTitle( string text )
	{
		m_SeasonTargetDescTitle.GetComponent<SpriteText>().Text = text;
	}
	
	public void SetSeasonTargetDescText( string text )
	{
		string pStr = Utility.GetLinePeedText( text );
		
		m_SeasonTargetDescText.GetComponent<SpriteText>().Text = pStr;
	}


	/// <summary>
	/// Looks the item up by UID. For a point category item, the count is placed in the name line
	/// with two common strings and the count widgets are hidden. Otherwise the item name is shown
	/// and the count appears in its own widget.
	/// </summary>
	public void SetRewardItem( uint itemUID, uint itemCount )
	{
		// 아이템 설정
		BItemTBL pItemTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_ITEM_TBL ) as BItemTBL;
		ItemInfo pItemInfo = null;

		if( pItemTBL.FindFromTBL( itemUID, out pItemInfo ) )
		{
		}

		if( pItemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_POINT )
		{
			BCommonStringTBL pCommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_COMMON_STRING_TBL ) as BCommonStringTBL;
			m_RewardTargetDescItemName.GetComponent<SpriteText>().Text = itemCount + " " + pCommonStringTBL.GetString(220271) + " " + pCommonStringTBL.GetString(220238);
			m_RewardTargetDescItemCount.SetActive(false);
			m_RewardTargetDescItemCountBack.SetActive(false);
		}
		else
		{
			m_RewardTargetDescItemName.GetComponent<SpriteText>().Text = pItemInfo.ItemName;
			m_RewardTargetDescItemCount.SetActive(true);
			m_RewardTargetDescItemCountBack.SetActive(true);
			m_RewardTargetDescItemCount.GetComponent<SpriteText>().Text = itemCount.ToString();
		}

		// In both cases the icon is the item's icon name under Texture/, loaded from the
		// AssetBundle_Texture_Icon bundle and set on the icon button's sprite.
		string strIconPath = "Texture/" + pItemInfo.ItemIcon;
		((SpriteRoot)m_RewardTargetDescItemIcon.GetComponent<UIButton>()).SetTexture( AssetBundleManager.LoadAssetBundleData( "AssetBundle_Texture_Icon", strIconPath ) as Texture2D );
	}
	
	#endregion

}
