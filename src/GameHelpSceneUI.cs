/*
 * Builds and runs a help screen with three groups you can switch between: help text, FAQ, and a
 * scrolling staff roll with two background images that cross-fade behind it. Initialize loads
 * layout info, then AttachUI finds the scene objects, fills the help and staff scroll lists row by
 * row from the common string table, and leaves the help group showing. The class has no Unity base
 * type, so whoever holds it must call the public Update methods; they read Time.time and
 * Time.deltaTime, so they expect one call per frame. The background fade is a small state machine:
 * SetBackGroundChangeSeq sets up each state and stamps its start time, and UpdateStaffBackGround
 * advances it by elapsed time. Both background images draw pictures from one shared counter, so
 * they keep taking turns on the next picture.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameHelpSceneUI
{
	/// <summary>
	/// Two stacked images that take turns fading in; SetBackGroundChangeSeq swaps their z positions
	/// between the steady states.
	/// </summary>
	private GameObject m_BackGroundImg1; // Staff Scroll BackGround Change
	private GameObject m_BackGroundImg2; // Staff Scroll BackGround Change
	/// <summary>
	/// Time.time when the current sequence state was entered; UpdateStaffBackGround measures each
	/// state's duration from it.
	/// </summary>
	private float m_BackGroundChangeTimer = 0f;
	/// <summary>
	/// Picture number shared by both background images; it starts at 0, each NextBackGround call
	/// adds one and wraps 9 back to 1, so only Staff_Background1 to Staff_Background8 are loaded.
	/// </summary>
	private int m_CurBackGround;
	
	/// <summary>
	/// States of the background cross-fade; UpdateStaffBackGround loops NONE_TO_FIRST (3 s),
	/// FIRST_ACTIVE (5 s), FIRST_TO_SECOND (2 s), SECOND_ACTIVE (5 s), SECOND_TO_FIRST (2 s), then
	/// back to FIRST_ACTIVE. eBCS_FIRST_NONE has no case there, so nothing moves until another
	/// state is set.
	/// </summary>
	public enum BACKGROUND_CHANGE_SEQ
	{
		eBCS_FIRST_NONE = -1,
		eBCS_NONE_TO_FIRST = 0,
		eBCS_FIRST_ACTIVE = 1,
		eBCS_FIRST_TO_SECOND = 2,
		eBCS_SECOND_ACTIVE = 3,
		eBCS_SECOND_TO_FIRST = 4,
	};
	/// <summary>
	/// Starts idle; AttachUI moves it to eBCS_NONE_TO_FIRST.
	/// </summary>
	private BACKGROUND_CHANGE_SEQ m_BackGroundChangeSeq = BACKGROUND_CHANGE_SEQ.eBCS_FIRST_NONE;
	
	/**************************************************/
	// Game Help UI
	/**************************************************/
	GameObject HelpGroup;
	/// <summary>
	/// Holds the UIScrollList that AddStringToList appends help and support rows to.
	/// </summary>
	GameObject HelpStringList;
	/// <summary>
	/// Button inside the instantiated logo list item; UpdateStaffRollLogo changes only its alpha.
	/// </summary>
	UIButton StaffRollCompanyLogo;
		
	GameObject FAQGroup;
	
	GameObject StaffGroup;
	/// <summary>
	/// Holds the staff roll UIScrollList; UpdateSteffRollScroll reads and moves its scroll
	/// position.
	/// </summary>
	GameObject StaffStringList;
	
	/// <summary>
	/// Layout info is loaded before AttachUI looks up and fills the scene objects.
	/// </summary>
	public void Initialize()
	{
		UIAdjustTool uiat = new UIAdjustTool();

		uiat.LoadUIInfo();	
		
		AttachUI();
	}


	/// <summary>
	/// Runs once from Initialize. GameObject.Find returns only active objects, so every group,
	/// list, text and background object named here must be active at this point; the SetContentsIdx
	/// calls at the end deactivate the groups not shown. Rows appear in each scroll list in the
	/// order they are added here.
	/// </summary>
	void AttachUI()
	{
		/**************************************************/
		// Game Help UI
		/**************************************************/
		HelpGroup = GameObject.Find("HelpGroup");
		HelpStringList = GameObject.Find ("HelpStringList");
		
		FAQGroup = GameObject.Find("FAQGroup");
		
		StaffGroup = GameObject.Find ("StaffGroup");
		StaffStringList = GameObject.Find ("StaffStringList");
		
		m_BackGroundImg1 = GameObject.Find ("StaffBackGround1");
		m_BackGroundImg2 = GameObject.Find ("StaffBackGround2");
		
		// Loads the first two pictures: the counter goes from 0 to 1 for the first image, then to
		// 2 for the second.
		NextBackGround1();
		NextBackGround2();
		
		// Hides both images and starts the 3 second fade-in of the first one from the current
		// time.
		SetBackGroundChangeSeq( BACKGROUND_CHANGE_SEQ.eBCS_NONE_TO_FIRST );
		
		
		// Tab 
		BCommonStringTBL commonTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		// Tab labels are read from the common string table by ID.
		GameObject.Find("1ButtonText").GetComponent<SpriteText>().Text = commonTbl.GetString(220557);
		GameObject.Find("2ButtonText").GetComponent<SpriteText>().Text = commonTbl.GetString(220558);
		GameObject.Find("3ButtonText").GetComponent<SpriteText>().Text = commonTbl.GetString(220559);
		
		
		// Help
		AddStringToList(HelpStringList, commonTbl.GetString(220367), -1, 50);
		AddStringToList(HelpStringList, " ");
		AddStringToList(HelpStringList, commonTbl.GetString(220368));
		AddStringToList(HelpStringList, commonTbl.GetString(220369));
		AddStringToList(HelpStringList, commonTbl.GetString(220370));
		AddStringToList(HelpStringList, commonTbl.GetString(220371));
		AddStringToList(HelpStringList, commonTbl.GetString(220372));
		AddStringToList(HelpStringList, commonTbl.GetString(220373));
		AddStringToList(HelpStringList, commonTbl.GetString(220374));
		AddStringToList(HelpStringList, " ");
		AddStringToList(HelpStringList, " ");
		AddStringToList(HelpStringList, commonTbl.GetString(220375), -1, 50);
		AddStringToList(HelpStringList, " ");
		AddStringToList(HelpStringList, commonTbl.GetString(220376));
		AddStringToList(HelpStringList, " ");
		AddStringToList(HelpStringList, " ");
		AddStringToList(HelpStringList, commonTbl.GetString(220400), -1, 50);
		
		
		// Support
		AddStringToList(HelpStringList, " ");
		AddStringToList(HelpStringList, commonTbl.GetString(220540));
		AddStringToList(HelpStringList, commonTbl.GetString(220541));
		AddStringToList(HelpStringList, " ");
		AddStringToList(HelpStringList, commonTbl.GetString(220401));
		AddStringToList(HelpStringList, commonTbl.GetString(220402));
		AddStringToList(HelpStringList, commonTbl.GetString(220403));
		AddStringToList(HelpStringList, commonTbl.GetString(220404));
		AddStringToList(HelpStringList, " ");
		AddStringToList(HelpStringList, " ");
		AddStringToList(HelpStringList, " ");
		AddStringToList(HelpStringList, commonTbl.GetString(220450));
		
		// The Korean locale uses one pair of table strings for the two support texts and all other
		// locales use another pair; both format strings receive GlobalData.g_VersionName as their
		// {0} argument.
		if(UnityToApp.getLanguage() == "ko_KR")
		{
			GameObject.Find("Text2_1").GetComponent<SpriteText>().Text = string.Format(commonTbl.GetString(220545), GlobalData.g_VersionName);
			GameObject.Find("Text2_2").GetComponent<SpriteText>().Text = commonTbl.GetString(220366);
		}
		else
		{
			GameObject.Find("Text2_1").GetComponent<SpriteText>().Text = string.Format(commonTbl.GetString(220546), GlobalData.g_VersionName);
			GameObject.Find("Text2_2").GetComponent<SpriteText>().Text = commonTbl.GetString(220457);
		}
		
		// Shows the value returned by UnityToApp.getUUID on its own line, after fixed prefix text.
		GameObject.Find("Text2_3").GetComponent<SpriteText>().Text = string.Format("CS code: {0}", UnityToApp.getUUID().ToString()); 
		
		
		// Staff
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		
		// Company Logo Button
		GameObject GarlaniaLogo = (GameObject)Object.Instantiate(Resources.Load("UI/GarlaniaLogo"));
		UIAdjustTool uiat = new UIAdjustTool();
		uiat.LoadUIInfoInObject("GarlaniaLogo_UIInfo", GarlaniaLogo);		
		UIListItemContainer itemContainer = GarlaniaLogo.GetComponent<UIListItemContainer>();
		StaffRollCompanyLogo = itemContainer.GetComponentInChildren<UIButton>();	
		
		StaffStringList.GetComponent<UIScrollList>().AddItem(itemContainer);
		// Company Logo Button End
			
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		
		// 제작
		AddStringToList(StaffStringList, commonTbl.GetString(290001), 1, 60);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		
		// 감독
		AddStringToList(StaffStringList, commonTbl.GetString(290002), 1, 50, 1);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		// The trailing spaces are part of the text passed in, so each alignment-2 row displays
		// them as part of its string.
		AddStringToList(StaffStringList, commonTbl.GetString(290003) + "               ", 2, 40, 2);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, commonTbl.GetString(290004) + "               ", 2, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290005) + "               ", 2, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290006) + "               ", 2, 40);

		// 기획팀
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, commonTbl.GetString(290007) + "               ", 2, 40, 2);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, commonTbl.GetString(290008) + "               ", 2, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290009) + "               ", 2, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290010) + "               ", 2, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290011) + "               ", 2, 40);
		
		// 아트팀
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, commonTbl.GetString(290012) + "               ", 2, 40, 2);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, commonTbl.GetString(290013) + "               ", 2, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290014) + "               ", 2, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290015) + "               ", 2, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290016) + "               ", 2, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290017) + "               ", 2, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290018) + "               ", 2, 40);
		
		// 프로그래밍팀
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, commonTbl.GetString(290019) + "               ", 2, 40, 2);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, commonTbl.GetString(290020) + "               ", 2, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290021) + "               ", 2, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290022) + "               ", 2, 40);
		
		// 사운드 효과
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, commonTbl.GetString(290023) + "               ", 2, 40, 2);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, commonTbl.GetString(290024) + "               ", 2, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290025) + "               ", 2, 40);
		
		// 아트팀
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, commonTbl.GetString(290026) + "               ", 2, 40, 2);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, commonTbl.GetString(290027) + "               ", 2, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290028) + "               ", 2, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290029) + "               ", 2, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290030) + "               ", 2, 40);
		
		// 애니메이션
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, commonTbl.GetString(290031), 1, 50, 1);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, commonTbl.GetString(290032) + "               ", 2, 40, 2);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, commonTbl.GetString(290033) + "               ", 2, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290034) + "               ", 2, 40);
		
		// UI 디자인
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, commonTbl.GetString(290035) + "               ", 2, 40, 2);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, commonTbl.GetString(290036) + "               ", 2, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290037) + "               ", 2, 40);
		
		// QA
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, commonTbl.GetString(290038) + "               ", 2, 40, 2);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, commonTbl.GetString(290039) + "               ", 2, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290087) + "               ", 2, 40);
		
		// 배경 음악
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, commonTbl.GetString(290040) + "               ", 2, 40, 2);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, commonTbl.GetString(290041) + "               ", 2, 40);
		
		// 외부제작팀
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, commonTbl.GetString(290042), 1, 50, 1);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, commonTbl.GetString(290043) + "               ", 2, 40, 2);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, commonTbl.GetString(290044) + "               ", 2, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290045) + "               ", 2, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290046) + "               ", 2, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290047) + "               ", 2, 40);
		
		// Asset, 배경, 시네마틱 연출
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, commonTbl.GetString(290048) + "               ", 2, 40, 2);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, commonTbl.GetString(290049) + "               ", 2, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290050) + "               ", 2, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290051) + "               ", 2, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290052) + "               ", 2, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290053) + "               ", 2, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290089) + "               ", 2, 40);
		
		// Asset, 몬스터
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, commonTbl.GetString(290054) + "               ", 2, 40, 2);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, commonTbl.GetString(290055) + "               ", 2, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290056) + "               ", 2, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290057) + "               ", 2, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290058) + "               ", 2, 40);
		
		// Asset, 캐릭터
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, commonTbl.GetString(290059) + "               ", 2, 40, 2);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, commonTbl.GetString(290060) + "               ", 2, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290061) + "               ", 2, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290062) + "               ", 2, 40);
		
		// Asset, 이펙트
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, commonTbl.GetString(290063) + "               ", 2, 40, 2);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, commonTbl.GetString(290064) + "               ", 2, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290065) + "               ", 2, 40);
		
		// These rows continue the block above with no spacer or heading row between them.
		AddStringToList(StaffStringList, commonTbl.GetString(290082) + "               ", 2, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290083) + "               ", 2, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290084) + "               ", 2, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290085) + "               ", 2, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290086) + "               ", 2, 40);
		
		// Thanks
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, commonTbl.GetString(290066), 1, 50, 1);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		// From here on, alignment-1 lines at size 40 have no colour type and keep the prefab
		// colour.
		AddStringToList(StaffStringList, commonTbl.GetString(290067), 1, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290068), 1, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290069), 1, 40);
		
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, commonTbl.GetString(290070), 1, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290071), 1, 40);
		
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, commonTbl.GetString(290072), 1, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290073), 1, 40);

		AddStringToList(StaffStringList, commonTbl.GetString(290074), 1, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290088), 1, 40);
		AddStringToList(StaffStringList, " ");
		
		
		// Second prefab item in the staff list. Like the logo, it gets its layout info before
		// being appended, but no reference to it is kept.
		GameObject CEO = (GameObject)Object.Instantiate(Resources.Load("UI/CEOSign"));
		uiat = new UIAdjustTool();
		uiat.LoadUIInfoInObject("CEOSign_UIInfo", CEO);		

		itemContainer = CEO.GetComponent<UIListItemContainer>();
		StaffStringList.GetComponent<UIScrollList>().AddItem(itemContainer);
		
		// This row and the 290076 row carry a longer run of trailing spaces than the blocks above.
		AddStringToList(StaffStringList, commonTbl.GetString(290075) + "                       ", 2, 40);
		
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, commonTbl.GetString(290076) + "                       ", 2, 40);
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, commonTbl.GetString(290077), 1, 40);
		
		AddStringToList(StaffStringList, commonTbl.GetString(290078), 1, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290079), 1, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290080), 1, 40);
		AddStringToList(StaffStringList, commonTbl.GetString(290081), 1, 40);
		
		
		AddStringToList(StaffStringList, " ");
		AddStringToList(StaffStringList, " ");
		
		
		// Ends with the help group active and the FAQ and staff groups inactive. The call with 3
		// also restarts the background sequence timer and scrolls the staff list to its first item
		// before that group is hidden again.
		SetContentsIdx( 3 );
		
		SetContentsIdx( 1 );
		SetContentsIdx( 2 );
		SetContentsIdx( 1 );
	}


	/// <summary>
	/// Instantiates one HelpString prefab, applies its layout info, sets its text and appends it to
	/// the end of List's UIScrollList, so call order is row order. align is stored on the container
	/// as given, size 0 keeps the prefab character size, and colorType -1, 3 or any unlisted value
	/// leaves the colour unchanged.
	/// </summary>
	void AddStringToList(GameObject List, string str, int align = -1, int size = 0, int colorType = -1)
	{
		GameObject strItem = (GameObject)Object.Instantiate(Resources.Load("UI/HelpString"));
		UIAdjustTool uiat = new UIAdjustTool();
		uiat.LoadUIInfoInObject("HelpString_UIInfo", strItem);		
		
		UIListItemContainer uiItemContainer = strItem.GetComponent<UIListItemContainer>();		
		uiItemContainer.GetComponentInChildren<SpriteText>().Text = str;
		uiItemContainer.Alignment = align;
		
		if (size != 0)
			uiItemContainer.GetComponentInChildren<SpriteText>().SetCharacterSize(size);
		
		
		if(colorType != -1)
		{
			switch(colorType)
			{
			case 1:
				// The three-argument Color constructor sets alpha to 1, so both tints are fully
				// opaque: type 1 is a blue tone and type 2 a light gray.
				uiItemContainer.GetComponentInChildren<SpriteText>().SetColor(new Color(0.33f, 0.553f, 0.831f));
				break;
			case 2:
				uiItemContainer.GetComponentInChildren<SpriteText>().SetColor(new Color(0.8f, 0.8f, 0.8f));
				break;
			case 3:
				break;
			}
		}
		
		List.GetComponent<UIScrollList>().AddItem(uiItemContainer);
	}

    void Start()
    {
    }

    void Update()
    {
    }	


	/// <summary>
	/// Sets the cached logo button to white with the given alpha, so 0 hides it and 1 shows it
	/// fully. AttachUI must have run first, because that is where the button is cached.
	/// </summary>
	public void UpdateStaffRollLogo( float fAlpha )
	{
		StaffRollCompanyLogo.SetColor( new Color( 1f, 1f, 1f, fAlpha ) );
	}


	#region Staff Roll BackGroud
	/// <summary>
	/// Advances the background sequence by the seconds spent in the current state. Fading states
	/// set the incoming image's alpha to elapsed/duration; for example, 1.5 s into the 3 s first
	/// fade gives alpha 0.5. Once elapsed time passes the duration, the next state is entered,
	/// which resets the timer and sets the alphas to exactly 0 or 1.
	/// </summary>
	public void UpdateStaffBackGround()
	{
		float fTimer = Time.time - m_BackGroundChangeTimer;
		
		switch( m_BackGroundChangeSeq )
		{
		case BACKGROUND_CHANGE_SEQ.eBCS_NONE_TO_FIRST:
			// eBCS_TIME_NONE_TO_FIRST (3Sec)
			m_BackGroundImg1.GetComponent<UIButton>().SetColor( new Color( 1f, 1f, 1f, fTimer / 3f ) );
			
			if( fTimer > 3f )
				SetBackGroundChangeSeq( BACKGROUND_CHANGE_SEQ.eBCS_FIRST_ACTIVE );
			break;
			
		case BACKGROUND_CHANGE_SEQ.eBCS_FIRST_ACTIVE:
			// BCS_TIME_FIRST_ACTIVE (5Sec)
			if( fTimer > 5f )
				SetBackGroundChangeSeq( BACKGROUND_CHANGE_SEQ.eBCS_FIRST_TO_SECOND );
			break;
			
		// The second image enters this state at alpha 0 from eBCS_FIRST_ACTIVE and already holds
		// its next picture, because SetBackGroundChangeSeq does no setup for fading states.
		case BACKGROUND_CHANGE_SEQ.eBCS_FIRST_TO_SECOND:
			// eBCS_TIME_FIRST_TO_SECOND (2Sec)
			m_BackGroundImg2.GetComponent<UIButton>().SetColor( new Color( 1f, 1f, 1f, fTimer / 2f ) );
			
			if( fTimer > 2f )
				SetBackGroundChangeSeq( BACKGROUND_CHANGE_SEQ.eBCS_SECOND_ACTIVE );
			break;
			
		case BACKGROUND_CHANGE_SEQ.eBCS_SECOND_ACTIVE:
			// BCS_TIME_SECOND_ACTIVE (5Sec)
			if( fTimer > 5f )
				SetBackGroundChangeSeq( BACKGROUND_CHANGE_SEQ.eBCS_SECOND_TO_FIRST );
			break;
			
		// Fades the first image back in. eBCS_SECOND_ACTIVE left it at alpha 0 with a new picture,
		// at z 0, the same z the second image had during its own fade.
		case BACKGROUND_CHANGE_SEQ.eBCS_SECOND_TO_FIRST:
			// eBCS_TIME_SECOND_TO_FIRST (2Sec)
			m_BackGroundImg1.GetComponent<UIButton>().SetColor( new Color( 1f, 1f, 1f, fTimer / 2f ) );
			if( fTimer > 2f )
				SetBackGroundChangeSeq( BACKGROUND_CHANGE_SEQ.eBCS_FIRST_ACTIVE );
			break;
		}
	}
	
	
	
	
	
	/**************************************************/
	public void SetContentsIdx( uint idx )
	{
		
		// Shows exactly one of the three groups: 1 for help, 2 for FAQ, 3 for the staff roll. Any
		// other idx changes nothing.
		switch(idx)
		{
		case 1: // Help
			
			HelpGroup.SetActive(true);
			FAQGroup.SetActive(false);
			StaffGroup.SetActive(false);
			
			// Reopening help, or the staff roll below, starts its list at the first item.
			HelpStringList.GetComponent<UIScrollList>().ScrollToItem(0, 0);
			break;
		case 2: // QnA
			
			HelpGroup.SetActive(false);
			FAQGroup.SetActive(true);
			StaffGroup.SetActive(false);
			break;
		case 3: // Staff Roll
			
			// 팀 로고로 복귀
			SetBackGroundChangeSeq( BACKGROUND_CHANGE_SEQ.eBCS_NONE_TO_FIRST );
			HelpGroup.SetActive(false);
			FAQGroup.SetActive(false);
			StaffGroup.SetActive(true);
			
			StaffStringList.GetComponent<UIScrollList>().ScrollToItem(0, 0);
			break;
		}	
	}
			
	/// <summary>
	/// Auto-scrolls the staff roll unless the user is dragging it. The position grows by
	/// deltaTime/70 per call, which is 1/70 per second at any frame rate, so going from 0 to 1
	/// takes 70 seconds. The result is capped at 1, so scrolling stops there.
	/// </summary>
	public void UpdateSteffRollScroll()
	{
		UIScrollList uiScrollList = StaffStringList.GetComponent<UIScrollList>();
		
		if( uiScrollList.OnDrag == false )
		{
			float fDestPos = uiScrollList.ScrollPosition + Time.deltaTime/70f;
		    if( fDestPos < 1f )
		        uiScrollList.ScrollListTo(fDestPos);
		    else
		        uiScrollList.ScrollListTo(1f);
		}
	}

	
	// Background Change Part
	// Back Ground Change
	void NextBackGround1()
	{
		// Advances the shared counter and loads that picture into the first image; with the
		// counter at 8 the next call wraps it to 1. Because both NextBackGround methods share the
		// counter, the two images get consecutive pictures.
		m_CurBackGround++;
		if ( m_CurBackGround > 8 )
			m_CurBackGround = 1;
		
		 m_BackGroundImg1.GetComponent<UIButton>().SetTexture(Resources.Load("UITexture/Staff_Background"+m_CurBackGround.ToString()) as Texture2D );
	}
	/// <summary>
	/// Same as NextBackGround1 but for the second image; for example, with the counter at 3 it
	/// loads Staff_Background4.
	/// </summary>
	void NextBackGround2()
	{
		m_CurBackGround++;
		if ( m_CurBackGround > 8 )
			m_CurBackGround = 1;
		
		m_BackGroundImg2.GetComponent<UIButton>().SetTexture(Resources.Load("UITexture/Staff_Background"+m_CurBackGround.ToString()) as Texture2D );
	}
	
	/// <summary>
	/// Restarts the timing of the current state without changing its alphas or pictures.
	/// </summary>
	public void SetBackGroundTimerReset()
	{
		m_BackGroundChangeTimer = Time.time;
	}
	// <summary>
	// SetBackGroundChangeSeq
	// </summary>
	public void SetBackGroundChangeSeq( BACKGROUND_CHANGE_SEQ eSeq )
	{
		// Every state change stamps the start time, so each elapsed-time check in
		// UpdateStaffBackGround counts from zero.
		m_BackGroundChangeSeq = eSeq;
		m_BackGroundChangeTimer = Time.time;		
		
		// Only the starting state and the two steady states have setup here. Entering a fading
		// state only sets the state and timer, so the fade starts from the alphas the previous
		// steady state left.
		switch( m_BackGroundChangeSeq )
		{
		case BACKGROUND_CHANGE_SEQ.eBCS_NONE_TO_FIRST:
			// Alpha 0 to 0
			m_BackGroundImg1.GetComponent<UIButton>().SetColor( new Color( 1f, 1f, 1f, 0f ) );
			m_BackGroundImg2.GetComponent<UIButton>().SetColor( new Color( 1f, 1f, 1f, 0f ) );
			
			// The z values trade places between the steady states: the first image is at 0.5 and
			// the second at 0 here and in eBCS_FIRST_ACTIVE, and they are swapped in
			// eBCS_SECOND_ACTIVE. x and y are kept.
			m_BackGroundImg1.transform.localPosition = new Vector3( m_BackGroundImg1.transform.localPosition.x, m_BackGroundImg1.transform.localPosition.y, 0.5f );
			m_BackGroundImg2.transform.localPosition = new Vector3( m_BackGroundImg2.transform.localPosition.x, m_BackGroundImg2.transform.localPosition.y, 0f );
			break;
			
		case BACKGROUND_CHANGE_SEQ.eBCS_FIRST_ACTIVE:
			// Alpha 100
			m_BackGroundImg1.GetComponent<UIButton>().SetColor( new Color( 1f, 1f, 1f, 1f ) );
			m_BackGroundImg2.GetComponent<UIButton>().SetColor( new Color( 1f, 1f, 1f, 0f ) );

			m_BackGroundImg1.transform.localPosition = new Vector3( m_BackGroundImg1.transform.localPosition.x, m_BackGroundImg1.transform.localPosition.y, 0.5f );
			m_BackGroundImg2.transform.localPosition = new Vector3( m_BackGroundImg2.transform.localPosition.x, m_BackGroundImg2.transform.localPosition.y, 0f );			
			
			// Loads the next picture into the now hidden second image before its fade-in; on the
			// first pass the counter goes from 2 to 3.
			NextBackGround2();
			break;
			
		case BACKGROUND_CHANGE_SEQ.eBCS_SECOND_ACTIVE:
			// Alpha 0
			m_BackGroundImg1.GetComponent<UIButton>().SetColor( new Color( 1f, 1f, 1f, 0f ) );
			m_BackGroundImg2.GetComponent<UIButton>().SetColor( new Color( 1f, 1f, 1f, 1f ) );			
			
			m_BackGroundImg1.transform.localPosition = new Vector3( m_BackGroundImg1.transform.localPosition.x, m_BackGroundImg1.transform.localPosition.y, 0f );
			m_BackGroundImg2.transform.localPosition = new Vector3( m_BackGroundImg2.transform.localPosition.x, m_BackGroundImg2.transform.localPosition.y, 0.5f );
			
			// Likewise loads a new picture into the hidden first image before eBCS_SECOND_TO_FIRST
			// fades it in.
			NextBackGround1();
			break;
		}
	}
	
	#endregion
}
