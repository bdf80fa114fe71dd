/*
 * Builds and updates the mission scene's two views: a scroll list of in-progress missions with a
 * detail panel, and a grid of owned emblems with a step dialog. MissionSceneManager creates it and
 * calls Initialize, which binds scene objects by name and then loads the string, item, emblem and
 * reward tables. The manager then fills the lists through AddMission and AddEmblem. Each row is a
 * prefab instance added both to a UIScrollList and to a parallel slot list. The Get methods match
 * the scroll list's last clicked control against those slots. ToggleMissionScene switches the
 * visible group, and the Clear methods destroy rows and empty both lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionSceneUI : SceneUI
{    
    /// <summary>
    /// Assigned by SetManager, which MissionSceneManager calls right after Initialize succeeds.
    /// </summary>
    private MissionSceneManager                         m_SceneManager      = null;

    //////////////////////////////////////////////////////////////////////
    // 스트링 정보 
    private BCommonStringTBL                            m_CommonStringTBL   = null;   

    /// <summary>
    /// Supplies mission names, descriptions, condition names and emblem condition text by ID.
    /// </summary>
    private BMissionStringTBL                           m_MissionStringTL   = null;

    private BItemTBL                                    m_ItemTBL           = null;
    
    private BEmblemTBL                                  m_EmblemTBL         = null;

    private BRewardTBL                                  m_RewardTBL         = null;

    //////////////////////////////////////////////////////////////////////
    // 미션 리스트 
    private List< MissioinSlot >                        m_ProgressMissionSlotList = null;
    
    /// <summary>
    /// Object carrying the UIScrollList for mission rows. Rows are added here in the same order as
    /// m_ProgressMissionSlotList, so an index into that list matches row order.
    /// </summary>
    private GameObject                                  m_ProgressMissionUIList = null;

    //////////////////////////////////////////////////////////////////////
    // 상세 설명 
    private GameObject                                  m_DetailGroup_Name = null;

    /// <summary>
    /// Three entries each for rewards and conditions, filled in AttachUI. SetDetailInfo writes at
    /// most three of either.
    /// </summary>
    private GameObject[]                                m_DetailGroup_Reward = null;

    private GameObject[]                                m_DetailGroup_Reward_Text = null;

    private GameObject[]                                m_DetailGroup_ConditionName = null;

    private GameObject[]                                m_DetailGroup_ConditionCount = null;

    private GameObject                                  m_DetailGroup_Desc = null;

    //////////////////////////////////////////////////////////////////////
    // 엠블럼 리스트 
    private List< EmblemSlot >                          m_EmblemSlotList = null;

    private GameObject                                  m_UIEmblemList = null;

    //////////////////////////////////////////////////////////////////////
    // 엠블럼 단계 다이얼 로그 
    private GameObject                                  m_EmblemStepDlg = null;

    private GameObject                                  m_EmblemStepDlg_Title = null;

    private GameObject                                  m_EmblemStepDlg_ConditionText = null;

    /// <summary>
    /// One entry per emblem step, sized by EMBLEM_STEP.MAX. They are found by name with suffixes 1
    /// through MAX.
    /// </summary>
    private GameObject[]                                m_EmblemStepDlg_EmblemIcon = new GameObject [(int)EMBLEM_STEP.MAX];

    private GameObject[]                                m_EmblemStepDlg_EmblemDesc = new GameObject [(int)EMBLEM_STEP.MAX];

    private GameObject[]                                m_EmblemStepDlg_RewardIcon = new GameObject [(int)EMBLEM_STEP.MAX];

    private GameObject[]                                m_EmblemStepDlg_RewardName = new GameObject [(int)EMBLEM_STEP.MAX];

    private GameObject[]                                m_EmblemStepDlg_AcceptCover = new GameObject [(int)EMBLEM_STEP.MAX];

	//////////////////////////////////////////////////////////////////////
	private GameObject									m_ProgressGroup = null;

	private GameObject									m_EmblemGroup = null;

	private GameObject									m_EmblemBtn = null;

	private GameObject									m_MissionBtn = null;

    private GameObject                                  m_CloseBtn  = null;

    private GameObject                                  m_LeftText  = null;

    public override int GetClassType() { return ( int)SCENEUI_TYPE.eSUT_MISSION; }


    /// <summary>
    /// AttachUI runs first because the button and label texts set at the end go through objects it
    /// binds. This method returns true in every case, so a failed lookup surfaces as an exception
    /// rather than a false result.
    /// </summary>
    public override bool Initialize( MonoBehaviourExtend manager , ClassObject obj )
    {
        UIAdjustTool AdjustTool = new UIAdjustTool();
        AdjustTool.LoadUIInfo();

        //////////////////////////////////////////////////////////////////////
        // UI autoSpriteControlBase들이 생성되어 있는 상태 
        AttachUI();
         
        //////////////////////////////////////////////////////////////////////
        // 스트링 정보 생성 
        m_CommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_COMMON_STRING_TBL ) as BCommonStringTBL;

        m_MissionStringTL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_MISSION_STRING_TBL ) as BMissionStringTBL;

        m_ItemTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_ITEM_TBL ) as BItemTBL;

        m_EmblemTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_EMBLEM_TBL ) as BEmblemTBL;

        m_RewardTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_REWARD_TBL ) as BRewardTBL;

        // Button and label captions come from the common string table by numeric ID.
        m_EmblemBtn.GetComponent< UIRadioBtn >().Text = m_CommonStringTBL.GetString( 220592 );

        m_MissionBtn.GetComponent< UIRadioBtn >().Text = m_CommonStringTBL.GetString( 220593 );

        m_CloseBtn.GetComponent< UIButton >().Text = m_CommonStringTBL.GetString( 220594 );

        m_LeftText.GetComponent< SpriteText >().Text = m_CommonStringTBL.GetString( 220597 );

        return true;
    }
    //-------------------------------------------------------------

    void Start()
    {
    }

    //------------------------------------------------------------------------------------
    void AttachUI()
    {
        //////////////////////////////////////////////////////////////////////
        m_ProgressMissionSlotList = new List< MissioinSlot >();

		// GameObject.Find only returns active objects. Every lookup here must happen before the
		// emblem group and step dialog are deactivated at the end of this method.
		m_ProgressGroup = GameObject.Find( "ProgressGroup" );
		
		m_ProgressMissionUIList = GameObject.Find( "ProgressList" );

        m_DetailGroup_Name = GameObject.Find( "DetailGroup_Name" );

        m_DetailGroup_Reward = new GameObject[3];
        m_DetailGroup_Reward[0] = GameObject.Find( "DetailGroup_RewardName1" );
        m_DetailGroup_Reward[1] = GameObject.Find( "DetailGroup_RewardName2" );
        m_DetailGroup_Reward[2] = GameObject.Find( "DetailGroup_RewardName3" );

        m_DetailGroup_Reward_Text = new GameObject[3];
        m_DetailGroup_Reward_Text[0] = GameObject.Find( "DetailGroup_RewardText1" );
        m_DetailGroup_Reward_Text[1] = GameObject.Find( "DetailGroup_RewardText2" );
        m_DetailGroup_Reward_Text[2] = GameObject.Find( "DetailGroup_RewardText3" );

        m_DetailGroup_ConditionName = new GameObject[3];
        m_DetailGroup_ConditionName[0] = GameObject.Find( "DetailGroup_ConditionName1" );
        m_DetailGroup_ConditionName[1] = GameObject.Find( "DetailGroup_ConditionName2" );
        m_DetailGroup_ConditionName[2] = GameObject.Find( "DetailGroup_ConditionName3" );

        m_DetailGroup_ConditionCount = new GameObject[3];
        m_DetailGroup_ConditionCount[0] = GameObject.Find( "DetailGroup_ConditionCount1" );
        m_DetailGroup_ConditionCount[1] = GameObject.Find( "DetailGroup_ConditionCount2" );
        m_DetailGroup_ConditionCount[2] = GameObject.Find( "DetailGroup_ConditionCount3" );

        m_DetailGroup_Desc = GameObject.Find( "DetailGroup_Desc" );

		m_EmblemBtn = GameObject.Find( "EmblemBtn" );
		m_MissionBtn = GameObject.Find( "MissionBtn" );
        m_CloseBtn = GameObject.Find( "CloseBtn" );
        m_LeftText = GameObject.Find( "LeftText" );

		m_EmblemGroup = GameObject.Find( "EmblemGroup" );
        m_EmblemSlotList = new List< EmblemSlot >();
        m_UIEmblemList = GameObject.Find( "EmblemList" );

        m_EmblemStepDlg = GameObject.Find( "EmblemStepDlg" );
        m_EmblemStepDlg_Title = GameObject.Find( "Title" );
        m_EmblemStepDlg_ConditionText = GameObject.Find( "EmblemConditoinText" );

        string szName;
        for( int i = 0; i < (int)EMBLEM_STEP.MAX; ++i )
        {
            // Loop index 0 maps to the name suffix 1, so step i uses "EmblemIcon" + (i + 1), and
            // likewise for the other four arrays.
            szName = "EmblemIcon" + (i+1);
            m_EmblemStepDlg_EmblemIcon[i] = GameObject.Find( szName );

            szName = "EmblemDesc" + (i+1);
            m_EmblemStepDlg_EmblemDesc[i] = GameObject.Find( szName );

            szName = "RewardIcon" + (i+1);
            m_EmblemStepDlg_RewardIcon[i] = GameObject.Find( szName );

            szName = "RewardName" + (i+1);
            m_EmblemStepDlg_RewardName[i] = GameObject.Find( szName );

            szName = "AcceptCover" + (i+1);
            m_EmblemStepDlg_AcceptCover[i] = GameObject.Find( szName );
        }

        // Deactivation comes last because the emblem-list and step-dialog children above could not
        // be found once their parents were inactive. The mission view is therefore the one visible
        // at start.
        m_EmblemGroup.SetActive( false );
        m_EmblemStepDlg.SetActive( false );
    }




    public override void Destroy()
    {
    }

    public override AutoSpriteControlBase GetControl( eGAME_UI eUI)
    {
        return null;
    }

    public override bool ProcessFunction( eGAME_UI_FUNCTION eUIFunction, GameObject go1 , GameObject go2 )
    {
        return true;
    }
    
    public override bool ProcessEvent( eGAME_UI_EVENT eUIEvent, AutoSpriteControlBase control, ref POINTER_INFO ptr)
    {
        return true;
    }

    public override void Update()
    {
    }
    
    public void SetManager( MissionSceneManager mgr )
    {
        m_SceneManager = mgr;
    }

    /// <summary>
    /// Fills the detail panel for one mission: its name, up to three rewards, up to three
    /// conditions, and the description. If GetRewardData finds no entry, the reward labels keep
    /// whatever the previous call wrote.
    /// </summary>
    public void SetDetailInfo( MissionInfo info )
    {
        m_DetailGroup_Name.GetComponent< SpriteText >().Text = m_MissionStringTL.GetString( info.NameID );

        RewardInfo reward;
        if( m_RewardTBL.GetRewardData( info.RewardID , out reward ) == true )
        {
            string szReward = string.Empty;
            // A reward item ID of 0 marks an empty reward line, so both its name and caption are
            // blanked.
            if( reward.RewardItemID1 > 0 )
            {
                szReward = Utility.GetMissionRewardName( reward.RewardItemID1, reward.RewardCount1 );
                m_DetailGroup_Reward[0].GetComponent< SpriteText >().Text = szReward;
                m_DetailGroup_Reward_Text[0].GetComponent< SpriteText >().Text = m_CommonStringTBL.GetString( 220777 );
            }
            else
            {
                m_DetailGroup_Reward[0].GetComponent< SpriteText >().Text = string.Empty;
                m_DetailGroup_Reward_Text[0].GetComponent< SpriteText >().Text = string.Empty;
            }

            if( reward.RewardItemID2 > 0 )
            {
                szReward = Utility.GetMissionRewardName( reward.RewardItemID2, reward.RewardCount2 );
                m_DetailGroup_Reward[1].GetComponent< SpriteText >().Text = szReward;
                m_DetailGroup_Reward_Text[1].GetComponent< SpriteText >().Text = m_CommonStringTBL.GetString( 220777 );
            }
            else
            {
                m_DetailGroup_Reward[1].GetComponent< SpriteText >().Text = string.Empty;
                m_DetailGroup_Reward_Text[1].GetComponent< SpriteText >().Text = string.Empty;
            }

            if( reward.RewardItemID3 > 0 )
            {
                szReward = Utility.GetMissionRewardName( reward.RewardItemID3, reward.RewardCount3 );
                m_DetailGroup_Reward[2].GetComponent< SpriteText >().Text = szReward;
                m_DetailGroup_Reward_Text[2].GetComponent< SpriteText >().Text = m_CommonStringTBL.GetString( 220777 );
            }
            else
            {
                m_DetailGroup_Reward[2].GetComponent< SpriteText >().Text = string.Empty;
                m_DetailGroup_Reward_Text[2].GetComponent< SpriteText >().Text = string.Empty;
            }
        }



        string szCountiton;
        // Example: a mission with two conditions fills rows 0 and 1 with texts like "3/10" and
        // blanks row 2. Conditions past the third are not shown.
        for( int i = 0; i < 3; ++i )
        {
            if( i < info.m_SuccessConditionList.Count )
            {
                m_DetailGroup_ConditionName[i].GetComponent< SpriteText >().Text = m_MissionStringTL.GetString( info.m_SuccessConditionList[i].m_NameID );

                szCountiton = ( info.m_SuccessConditionList[i].GetCurrentValue()).ToString() + "/" +
                    ( info.m_SuccessConditionList[i].GetMaxValue()).ToString();

                m_DetailGroup_ConditionCount[i].GetComponent< SpriteText >().Text = szCountiton;
            }
            else
            {
                m_DetailGroup_ConditionName[i].GetComponent< SpriteText >().Text = string.Empty;
                m_DetailGroup_ConditionCount[i].GetComponent< SpriteText >().Text = string.Empty;
            }
        }

        m_DetailGroup_Desc.GetComponent< SpriteText >().Text = m_MissionStringTL.GetString( info.DescID );
    }


    /// <summary>
    /// Creates one mission row from the "UI/MissionSlotElement" prefab, applies its layout info,
    /// and binds the click area and selection mark. It sets the type icon, name and percentage,
    /// then appends the row to both the scroll list and m_ProgressMissionSlotList.
    /// </summary>
    public void AddMission( MissionInfo info )
    {
        MissioinSlot newSlot = new MissioinSlot();
        newSlot.m_MissioinID = info.UID;

        newSlot.m_ListContainer = GameObject.Instantiate( Resources.Load( "UI/MissionSlotElement" ) ) as GameObject;

        UIAdjustTool AdjustTool = new UIAdjustTool();
        AdjustTool.LoadUIInfoInObject( "MissionSlotElement_UIInfo", newSlot.m_ListContainer );

        // 레이아웃 대로 배치되어 있는 UI요소 가지고 오기
        UIListItemContainer ItemCon = newSlot.m_ListContainer.GetComponent<UIListItemContainer>();

        // UI 건네 받기
        newSlot.m_ClickEvent = ItemCon.GetElement( "Slot_ClickArea" ).gameObject;    

        // 선택 Markt
        newSlot.m_Select   = ItemCon.GetElement( "Slot_Select" ).gameObject;
        // Rows start unmarked. SetActive_SelectSlot and GetSelectedSlot turn the mark on later.
        newSlot.m_Select.SetActive( false );

        //타입 설정 
        switch( info.Type )
        {
            // DAILY gets the daily icon, and COLLECT, ASSIGN and LINK share the main icon. Any
            // other type keeps the prefab's texture.
            case MISSION_TYPE.DAILY:
                {
                    ItemCon.GetElement( "Slot_Type" ).gameObject.GetComponent< UIButton >().SetTexture( Resources.Load( "UITexture/daily mission_icon_daily mission" ) as Texture2D );
                }
                break;
            case MISSION_TYPE.COLLECT:
            case MISSION_TYPE.ASSIGN:
            case MISSION_TYPE.LINK:
                {
                    ItemCon.GetElement( "Slot_Type" ).gameObject.GetComponent< UIButton >().SetTexture( Resources.Load( "UITexture/daily mission_icon_main" ) as Texture2D );
                }
                break;
        }
        
        //퀘스트 이름
        ItemCon.GetTextElement( "Slot_Name" ).Text = m_MissionStringTL.GetString( info.NameID );

        //진행도
        float rate = info.GetProgressRate() * 100f;

        // The cast truncates, so a rate of 0.456 becomes 45.6 and is shown as "45%".
        ItemCon.GetTextElement( "Slot_Rate" ).Text = ( ( int )rate ).ToString() + "%";

        //스크롤에 슬롯 추가
        m_ProgressMissionUIList.GetComponent<UIScrollList>().AddItem( newSlot.m_ListContainer );

        //Slot 정보 집어넣기 
        m_ProgressMissionSlotList.Add( newSlot );
    }

    /// <summary>
    /// index is a position in m_ProgressMissionSlotList, which follows AddMission call order. The
    /// manager passes 0 to mark the first mission it added.
    /// </summary>
    public void SetActive_SelectSlot( int index , bool bActive )
    {
        m_ProgressMissionSlotList[ index ].SetActive_Select( bActive );
    }


    /// <summary>
    /// Finds the row whose click area is the scroll list's last clicked control, marks it, and
    /// returns its mission ID. Returns 0 when nothing was clicked or no row matches. The manager
    /// calls InitSlotState first, so the mark moves instead of piling up.
    /// </summary>
    public uint GetSelectedSlot()
    {
        IUIObject pLastClickObj = m_ProgressMissionUIList.GetComponent<UIScrollList>().LastClickedControl;

        if( pLastClickObj != null )
        {
            for( int i = 0 ; i < m_ProgressMissionSlotList.Count; ++i )
            {
                if( m_ProgressMissionSlotList[i].CheckClick( pLastClickObj.gameObject ) )
                {
                    m_ProgressMissionSlotList[i].SetActive_Select( true );
                    return m_ProgressMissionSlotList[i].m_MissioinID;
                }
            }
        }

        return 0;
    }


    public void InitSlotState()
    {
        for( int i = 0 ; i < m_ProgressMissionSlotList.Count; ++i )
        {
            m_ProgressMissionSlotList[i].SetActive_Select( false );
        }
    }


    /// <summary>
    /// Read by the manager's back-button handler, which closes this dialog instead of leaving the
    /// scene.
    /// </summary>
    public bool IsActive_EmblemStepDlg()
    {
        return m_EmblemStepDlg.activeSelf;
    }

    public void SetActive_EmblemStepDlg( bool bActive )
    {
        m_EmblemStepDlg.SetActive( bActive );
    }

    /// <summary>
    /// emblemItem holds one row of cells; the manager always passes six. count is the row number,
    /// and only its parity is used here.
    /// </summary>
    public void AddEmblem( InvenData [] emblemItem , int count )
    {
        EmblemSlot newSlot = new EmblemSlot();


        newSlot.m_ListContainer = GameObject.Instantiate( Resources.Load( "UI/EmblemSlotElement" ) ) as GameObject;

        UIAdjustTool AdjustTool = new UIAdjustTool();
        AdjustTool.LoadUIInfoInObject( "EmblemSlotElement_UIInfo", newSlot.m_ListContainer );

        // 레이아웃 대로 배치되어 있는 UI요소 가지고 오기
        UIListItemContainer ItemCon = newSlot.m_ListContainer.GetComponent<UIListItemContainer>();

		GameObject BGObj = null;
		// Row parity picks which background object is hidden below. Even rows hide Slot_BG and odd
		// rows hide Slot_BG1, so adjacent rows differ.
		if( count % 2 == 0 )
		{
			BGObj = ItemCon.GetElement( "Slot_BG" ).gameObject;
		}
		else
		{
			BGObj = ItemCon.GetElement( "Slot_BG1" ).gameObject;
		}
			

		ItemInfo itemInfo = null;
		string szIcon, szCount, szTitle;
        for( int i = 0; i < emblemItem.Length; ++i )
        {
			BGObj.SetActive( false );

			// Cell i uses the element names ending in i + 1, so cell 0 is Slot_Icon1, Slot_Count1
			// and Slot_Title1.
			szIcon = "Slot_Icon" + ( i + 1 );
			szCount = "Slot_Count" + ( i + 1 );
			szTitle = "Slot_Title" + ( i + 1 );
            // An ItemUID of 0 marks a padding cell. The manager fills rows out to six this way.
            // Its icon, count and title are hidden, and the cell is not registered for clicks.
            if( emblemItem[i].ItemUID > 0 )
            {
                // If the item table has no entry, the error is logged and the cell keeps its
                // prefab contents. It stays unregistered, so clicking it selects nothing.
                if( m_ItemTBL.FindFromTBL( emblemItem[i].ItemUID , out itemInfo ) )
                {
					ItemCon.GetTextElement( szTitle ).Text = itemInfo.ItemName;

                    ItemCon.GetElement( szCount ).GetComponent< UIButton >().Text = emblemItem[i].StackCount.ToString();
                    
                    // 아이콘 이미지 입히기 
                    newSlot.m_Icon[i] = ItemCon.GetElement( szIcon ).gameObject;
                    newSlot.m_EmblemInfo[i] = new EmblemInfo();
                    newSlot.m_EmblemInfo[i].m_EmblemID = emblemItem[i].ItemUID;
                    newSlot.m_EmblemInfo[i].m_CurrentCount = emblemItem[i].StackCount;
                    
                    // The icon depends on both the emblem ID and its stack count, so the same
                    // emblem can show a different image as the count grows.
                    string szIconName = "Texture/" + m_EmblemTBL.GetEmblemIcon( emblemItem[i].ItemUID , emblemItem[i].StackCount );

                    ItemCon.GetElement( szIcon ).gameObject.GetComponent< UIButton >().SetTexture
                        ( AssetBundleManager.LoadAssetBundleData( "AssetBundle_Texture_Icon", szIconName ) as Texture2D );
                }
                else
                {
                    Debug.LogError( "itemTBL Not Find" + emblemItem[i].ItemUID );
                }
            }
            else
            {
                ItemCon.GetElement( szIcon ).gameObject.SetActive( false );
                ItemCon.GetElement( szCount ).gameObject.SetActive( false );
                ItemCon.GetTextElement( szTitle ).gameObject.SetActive( false );
            }

        }

        //스크롤에 슬롯 추가
        m_UIEmblemList.GetComponent<UIScrollList>().AddItem( newSlot.m_ListContainer );

        //Slot 정보 집어넣기 
        m_EmblemSlotList.Add( newSlot );
    }


    /// <summary>
    /// Fills the step dialog for one emblem. It stops with a logged error if the item or emblem
    /// entry is missing. Otherwise each step gets the icon for its threshold count, the threshold
    /// as text, its reward, and a cover shown once the player's count reaches that threshold.
    /// </summary>
    public void SetEmblemInfo( EmblemInfo info )
    {
        ItemInfo itemInfo = null;
        if( m_ItemTBL.FindFromTBL( info.m_EmblemID , out itemInfo ) == false )
        {
            Debug.LogError( "itemTBL Not Find" + info.m_EmblemID );
            return;
        }

        EmblemData data = m_EmblemTBL.GetEmblemData( info.m_EmblemID );
        if( data == null )
        {
            Debug.LogError( "EmblemTBL Not Find" + info.m_EmblemID );
            return;
        }

        m_EmblemStepDlg_Title.GetComponent< SpriteText >().Text = itemInfo.ItemName;
        m_EmblemStepDlg_ConditionText.GetComponent< SpriteText >().Text = m_MissionStringTL.GetString( data.ConditionStringID );
        

        ItemInfo rewardInfo = null;
        for( int i = 0; i < (int)EMBLEM_STEP.MAX; ++i )
        {
            string szIconName = "Texture/" + m_EmblemTBL.GetEmblemIcon( info.m_EmblemID , data.CountCondition[i] );

            m_EmblemStepDlg_EmblemIcon[i].GetComponent< UIButton >().SetTexture( AssetBundleManager.LoadAssetBundleData( "AssetBundle_Texture_Icon", szIconName ) as Texture2D );
            m_EmblemStepDlg_EmblemDesc[i].GetComponent< SpriteText >().Text = data.CountCondition[i].ToString();

            string rewardString = string.Empty;
            RewardInfo reward;
            // Reward icon and name are written only when the reward exists and its first item ID
            // is above 0. Otherwise that step's reward widgets keep their previous contents.
            if( m_RewardTBL.GetRewardData( data.RewardItemID[i], out reward ) && ( reward.RewardItemID1 > 0 ) )
            {
                rewardString = Utility.GetMissionRewardName( reward.RewardItemID1, reward.RewardCount1 );

                if ( m_ItemTBL.FindFromTBL( reward.RewardItemID1 , out rewardInfo ) == false )
                {
                    Debug.LogError( "itemTBL Not Find" + reward.RewardItemID1 );
                    // Returning here leaves the remaining steps and this step's cover un-updated.
                    return;
                }

                szIconName = "Texture/" + rewardInfo.ItemIcon;

                m_EmblemStepDlg_RewardIcon[i].GetComponent< UIButton >().SetTexture( AssetBundleManager.LoadAssetBundleData( "AssetBundle_Texture_Icon", szIconName ) as Texture2D );
                m_EmblemStepDlg_RewardName[i].GetComponent< SpriteText >().Text = rewardString;
            }

            // Example: with a current count of 7 and thresholds 5, 10 and 20, only the first
            // step's cover is shown.
            bool bAccept = info.m_CurrentCount >= data.CountCondition[i] ? true : false;
            m_EmblemStepDlg_AcceptCover[i].SetActive( bAccept );
        }
    }


    /// <summary>
    /// Returns the EmblemInfo of the icon that was last clicked in the emblem list. Returns null if
    /// nothing was clicked or the click hit a padding or unregistered cell. The manager then does
    /// nothing.
    /// </summary>
    public EmblemInfo GetSelectEmblemSlot()
    {
        IUIObject pLastClickObj = m_UIEmblemList.GetComponent<UIScrollList>().LastClickedControl;

        if( pLastClickObj != null )
        {
            for( int i = 0 ; i < m_EmblemSlotList.Count; ++i )
            {
                EmblemInfo info = m_EmblemSlotList[i].CheckClick_Icon( pLastClickObj.gameObject );
                if( info != null )
                {
                    return info;
                }
            }
        }

        return null;
    }

	/// <summary>
	/// true shows the emblem group and hides the mission group, and also closes the step dialog.
	/// false does the reverse and leaves the step dialog as it is.
	/// </summary>
	public void ToggleMissionScene( bool bEmblem )
	{
		m_EmblemGroup.SetActive( bEmblem );
		m_ProgressGroup.SetActive( !bEmblem );

		if( bEmblem )
		{
			SetActive_EmblemStepDlg( false );
		}
	}


    /// <summary>
    /// Both the slot list and the scroll list are emptied, so indices start at 0 again for the next
    /// AddMission calls and match SetActive_SelectSlot(0, ...).
    /// </summary>
    public void ClearProgressMissionLIst()
    {
        foreach( var missionslot in m_ProgressMissionSlotList)
        {
            GameObject.Destroy(missionslot.m_ListContainer);
        }

        m_ProgressMissionSlotList.Clear();
        m_ProgressMissionUIList.GetComponent<UIScrollList>().ClearList( true );
    }


    /// <summary>
    /// Same teardown for emblem rows. The manager calls this before InitEmblemList so rows are not
    /// duplicated when switching views.
    /// </summary>
    public void ClearEmblemList()
    {
        foreach( var emblemslot in  m_EmblemSlotList )
        {
            GameObject.Destroy( emblemslot.m_ListContainer );
        }

        m_EmblemSlotList.Clear();
        m_UIEmblemList.GetComponent<UIScrollList>().ClearList( true );
    }
}

//-----------------------------------------------------------------------------------
public class Select_Slot
{
    /// <summary>
    /// Starts with type ePCT_NONE, index -1 and kind BASIC until the fields are assigned.
    /// </summary>
    public PLAYERCARD_SLOT_TYPE m_Type = PLAYERCARD_SLOT_TYPE.ePCT_NONE;

    public int m_Index = -1;

    public PLAYERCARD_KIND m_Kind = PLAYERCARD_KIND.BASIC;
}
