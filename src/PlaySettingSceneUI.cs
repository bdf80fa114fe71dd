/*
 * Drives the pre-game play-setting screen. Initialize caches the common string table, loads UI
 * layout info, then calls AttachUI. AttachUI finds scene objects by name, fills their labels from
 * the string table, and shows or hides button groups, stamina bars and reward markers according to
 * global mode flags. After that, callers push data in through the public setters (ground info,
 * play-type text, level and insurance toggles, pitcher name tags, stamina) and drive the item-use
 * popup through thin wrappers. Every setter reads fields that AttachUI or Initialize assigns, so
 * none of them may be called before Initialize.
 */
using UnityEngine;

public class PlaySettingSceneUI : SceneUI {
	
	/// <summary>
	/// Ground-info display objects written by SetGroundInfo; like every m_ object here they stay
	/// null until AttachUI runs.
	/// </summary>
	private GameObject m_GroundBackBoard ;
	private GameObject m_GroundName ;
	private GameObject m_GroundNumOfSeet ;
	private GameObject m_GroundCenterDis ;
	private GameObject m_GroundSideDis ;
	private GameObject m_GroundFenceHeight ;
	private GameObject m_GroundHometeam1 ;
	private GameObject m_GroundHometeam2 ;
	/// <summary>
	/// Text target of SetGameTypeDescripstion.
	/// </summary>
	private GameObject m_TypeSelectDesciption ;
	/// <summary>
	/// The level toggle and its two labels are always shown or hidden together by SetPlayLevelBtn,
	/// and their text comes from SetPlayLevelBtnText.
	/// </summary>
	private GameObject m_PlayLevelBtn ;
	private GameObject m_PlayLevelBtnTextLeft ;
	private GameObject m_PlayLevelBtnTextRight ;
	/// <summary>
	/// Same three-object pattern as the level button, driven by SetInsuranceButton and
	/// SetInsuranceButtonText.
	/// </summary>
	private GameObject m_InsuranceButton ;
	private GameObject m_InsuranceButtonTextLeft ;
	private GameObject m_InsuranceButtonTextRight ;
	
	/// <summary>
	/// Created anew on every AttachUI call; all the SetUseItem wrappers below forward to it.
	/// </summary>
	private UseItemPopup m_UseItemPopup ;
	/// <summary>
	/// Each side pairs a "random" object with a name tag; the RandomOnOff methods keep exactly one
	/// of each pair visible.
	/// </summary>
	private GameObject m_HomePitcherRandom ;
	private GameObject m_AwayPitcherRandom ;
	private GameObject m_HomePitcherNameTag ;
	private GameObject m_HomePitcherNameTag_Grade ;
	private GameObject m_HomePitcherNameTag_Kind ;
	private GameObject m_HomePitcherNameTag_Name ;
	private GameObject m_AwayPitcherNameTag ;
	private GameObject m_AwayPitcherNameTag_Grade ;
	private GameObject m_AwayPitcherNameTag_Kind ;
	private GameObject m_AwayPitcherNameTag_Name ;
	/// <summary>
	/// Hidden by SetPitcherUIGroupOnOff; no method in this class activates them again.
	/// </summary>
	private GameObject m_HomePitcherUIGroup ;
	private GameObject m_AwayPitcherUIGroup ;
	/// <summary>
	/// Hidden in AttachUI; only the network battle branch re-enables the one on the opponent's
	/// side.
	/// </summary>
	private GameObject m_HomePitcherRandomImg ;
	private GameObject m_AwayPitcherRandomImg ;
	/// <summary>
	/// Progress bars written by the Set...PitcherStamina methods; hidden in AttachUI except for the
	/// player's own side in network battle.
	/// </summary>
	private GameObject m_HomePitcherStamina;
	private GameObject m_AwayPitcherStamina;
	
	/// <summary>
	/// Reward-point markers, all hidden in AttachUI, after which at most one of Point3, Point5 or
	/// Point10 is reactivated; Point1 is never activated here.
	/// </summary>
	private GameObject m_Point1;
	private GameObject m_Point3;
	private GameObject m_Point5;
	private GameObject m_Point10;
	
	/// <summary>
	/// Cached in Initialize before AttachUI, and read only by SetPlayLevelBtnText and
	/// SetInsuranceButtonText.
	/// </summary>
	private BCommonStringTBL m_CommonStringTBL ;
	public PlaySettingSceneUI()
	{
	}
	
	public override int GetClassType()
	{
		return (int)SCENEUI_TYPE.eSUT_PLAY_SETTING ;
	}
	
	void Start()
	{
	}
	
	//--------------------------------------------------------------------------------------------
	// Initialize 에 들어갈 만한 컨트롤 찾는 곳
	//--------------------------------------------------------------------------------------------
	void AttachUI()
	{
		// GameObject.Find only returns active objects, so each of these must be active in the
		// scene when AttachUI runs, or the field stays null and its later use throws.
		m_GroundBackBoard = GameObject.Find ("GroundBackBoard");
		m_GroundName = GameObject.Find ("GroundName");
		m_GroundNumOfSeet = GameObject.Find ("NumOfSeet");
		m_GroundCenterDis = GameObject.Find ("InfoCenterDis");
		m_GroundSideDis = GameObject.Find ("InfoSideDis");
		m_GroundFenceHeight = GameObject.Find ("InfoFenceHeight");
		m_GroundHometeam1 = GameObject.Find ("GroundHometeam1");
		m_GroundHometeam2 = GameObject.Find ("GroundHometeam2");
		m_PlayLevelBtn = GameObject.Find ("PlaylevelBtn");
		m_PlayLevelBtnTextLeft = GameObject.Find ("PlaylevelBtnTextLeft");
		m_PlayLevelBtnTextRight = GameObject.Find ("PlaylevelBtnTextRight");
		m_InsuranceButton = GameObject.Find ("InsuranceBtn");
		m_InsuranceButtonTextLeft = GameObject.Find ("InsuranceBtnTextLeft");
		m_InsuranceButtonTextRight = GameObject.Find ("InsuranceBtnTextRight");
		
		m_TypeSelectDesciption = GameObject.Find ("TypeSelectDesciption");
		m_HomePitcherRandom = GameObject.Find("HomePitcherRandom") ;
		m_AwayPitcherRandom = GameObject.Find("AwayPitcherRandom");
		m_HomePitcherNameTag = GameObject.Find("HomePitcherNameTag");
		m_HomePitcherNameTag_Grade = GameObject.Find("HomePitcherGradeText");
		m_HomePitcherNameTag_Kind = GameObject.Find("HomePitcherKind");
		m_HomePitcherNameTag_Name = GameObject.Find("HomePitcherName");
		m_AwayPitcherNameTag = GameObject.Find("AwayPitcherNameTag");
		m_AwayPitcherNameTag_Grade = GameObject.Find("AwayPitcherGradeText");
		m_AwayPitcherNameTag_Kind = GameObject.Find("AwayPitcherKind");
		m_AwayPitcherNameTag_Name = GameObject.Find("AwayPitcherName");
		m_HomePitcherUIGroup = GameObject.Find("HomePitcherUIGroup");
		m_AwayPitcherUIGroup = GameObject.Find("AwayPitcherUIGroup");
		m_HomePitcherRandomImg = GameObject.Find("HomePitcherRandomImg");
		m_AwayPitcherRandomImg = GameObject.Find("AwayPitcherRandomImg");
		
		m_Point1 = GameObject.Find("Point1");
		m_Point3 = GameObject.Find("Point3");
		m_Point5 = GameObject.Find("Point5");
		m_Point10 = GameObject.Find("Point10");
		
		m_HomePitcherStamina = GameObject.Find("HomePitcherStamina");
		m_AwayPitcherStamina = GameObject.Find("AwayPitcherStamina");
		
		// The cast uses "as", so a table of another type would give null and the first GetString
		// below would throw.
		BCommonStringTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_COMMON_STRING_TBL ) as BCommonStringTBL ;
		
		// Mode radio buttons get their captions here; the home and away pitcher slots below reuse
		// the same PITCHER_1 to PITCHER_5 string ids.
		GameObject go1 = GameObject.Find("AIPlayButton");
		go1.GetComponent<UIRadioBtn>().Text = tbl.GetString((uint)eStringTable.eST_PLAYSETTING_AI_PLAY);
		
		GameObject go2 = GameObject.Find("AllPlayButton");
		go2.GetComponent<UIRadioBtn>().Text = tbl.GetString((uint)eStringTable.eST_PLAYSETTING_FULL_PLAY);
		
		GameObject go3 = GameObject.Find("AttackPlayButton");
		go3.GetComponent<UIRadioBtn>().Text = tbl.GetString((uint)eStringTable.eST_PLAYSETTING_ATTACK_PLAY);
		
		GameObject go4 = GameObject.Find("AutoPlayButton");
		go4.GetComponent<UIRadioBtn>().Text = tbl.GetString((uint)eStringTable.eST_PLAYSETTING_AUTO_PLAY);
		
		GameObject go5 = GameObject.Find("ChancePlayButton");
		go5.GetComponent<UIRadioBtn>().Text = tbl.GetString((uint)eStringTable.eST_PLAYSETTING_CHANCE_PLAY);
		
		
		
		GameObject go6 = GameObject.Find("AwayPitcher");
		go6.GetComponent<SpriteText>().Text = tbl.GetString((uint)eStringTable.eST_PLAYSETTING_MY_AWAY_PITCHER);
		
		GameObject go7 = GameObject.Find("AwayPitcher1");
		go7.GetComponent<UIRadioBtn>().Text = tbl.GetString((uint)eStringTable.eST_PLAYSETTING_PITCHER_1);
		
		GameObject go8 = GameObject.Find("AwayPitcher2");
		go8.GetComponent<UIRadioBtn>().Text = tbl.GetString((uint)eStringTable.eST_PLAYSETTING_PITCHER_2);
		
		GameObject go9 = GameObject.Find("AwayPitcher3");
		go9.GetComponent<UIRadioBtn>().Text = tbl.GetString((uint)eStringTable.eST_PLAYSETTING_PITCHER_3);
		
		GameObject go10 = GameObject.Find("AwayPitcher4");
		go10.GetComponent<UIRadioBtn>().Text = tbl.GetString((uint)eStringTable.eST_PLAYSETTING_PITCHER_4);
		
		GameObject go11 = GameObject.Find("AwayPitcher5");
		go11.GetComponent<UIRadioBtn>().Text = tbl.GetString((uint)eStringTable.eST_PLAYSETTING_PITCHER_5);
		
		GameObject go12 = GameObject.Find("AwayPitcher_Rand");
		go12.GetComponent<UIRadioBtn>().Text = tbl.GetString((uint)eStringTable.eST_PLAYSETTING_PITCHER_RANDOMIZE);
		
		
		
		GameObject go13 = GameObject.Find("HomePitcher");
		go13.GetComponent<SpriteText>().Text = tbl.GetString((uint)eStringTable.eST_PLAYSETTING_MY_HOME_PITCHER);
		
		GameObject go14 = GameObject.Find("HomePitcher1");
		go14.GetComponent<UIRadioBtn>().Text = tbl.GetString((uint)eStringTable.eST_PLAYSETTING_PITCHER_1);
		
		GameObject go15 = GameObject.Find("HomePitcher2");
		go15.GetComponent<UIRadioBtn>().Text = tbl.GetString((uint)eStringTable.eST_PLAYSETTING_PITCHER_2);
		
		GameObject go16 = GameObject.Find("HomePitcher3");
		go16.GetComponent<UIRadioBtn>().Text = tbl.GetString((uint)eStringTable.eST_PLAYSETTING_PITCHER_3);
		
		GameObject go17 = GameObject.Find("HomePitcher4");
		go17.GetComponent<UIRadioBtn>().Text = tbl.GetString((uint)eStringTable.eST_PLAYSETTING_PITCHER_4);
		
		GameObject go18 = GameObject.Find("HomePitcher5");
		go18.GetComponent<UIRadioBtn>().Text = tbl.GetString((uint)eStringTable.eST_PLAYSETTING_PITCHER_5);
		
		GameObject go19 = GameObject.Find("HomePitcher_Rand");
		go19.GetComponent<UIRadioBtn>().Text = tbl.GetString((uint)eStringTable.eST_PLAYSETTING_PITCHER_RANDOMIZE);
		
		
		
		// Start-button caption and the ground-info section titles; only the titles are set here,
		// while the values come later from SetGroundInfo.
		GameObject go20 = GameObject.Find("PlayGameText");
		go20.GetComponent<SpriteText>().Text = tbl.GetString((uint)eStringTable.eST_BASEBALL_READY_BUTTON);
		
		
		GameObject goGroundInfoTitle = GameObject.Find("GroundInfoTitle");
		goGroundInfoTitle.GetComponent<SpriteText>().Text = tbl.GetString((uint)eStringTable.eST_PLAYSETTING_INFO_BASEBALLFIELD);
		
		GameObject goHomeTeamTitle = GameObject.Find("HomeTeamTitle");
		goHomeTeamTitle.GetComponent<SpriteText>().Text = tbl.GetString((uint)eStringTable.eST_PLAYSETTING_INFO_HOMETEAMTITLE);
		
		GameObject goInfoCenterDisTitle = GameObject.Find("InfoCenterDisTitle");
		goInfoCenterDisTitle.GetComponent<SpriteText>().Text = tbl.GetString((uint)eStringTable.eST_PLAYSETTING_INFO_CENTERDISTANCE);
		
		GameObject goInfoFenceHeightTitle = GameObject.Find("InfoFenceHeightTitle");
		goInfoFenceHeightTitle.GetComponent<SpriteText>().Text = tbl.GetString((uint)eStringTable.eST_PLAYSETTING_INFO_FENCEHIGH);
		
		GameObject goInfoSideDisTitle = GameObject.Find("InfoSideDisTitle");
		goInfoSideDisTitle.GetComponent<SpriteText>().Text = tbl.GetString((uint)eStringTable.eST_PLAYSETTING_INFO_SIDEDISTANCE);
		
		GameObject goNumOfSeetTitle = GameObject.Find("NumOfSeetTitle");
		goNumOfSeetTitle.GetComponent<SpriteText>().Text = tbl.GetString((uint)eStringTable.eST_PLAYSETTING_INFO_SEATCOUNT);
		
		// 보상 관련
		m_Point1.SetActive(false);
		// All markers start hidden, so the reward block at the end can switch on at most one.
		m_Point3.SetActive(false);
		m_Point5.SetActive(false);
		m_Point10.SetActive(false);
		
		//StaminaBar
		m_HomePitcherStamina.SetActive(false);
		// Stamina bars and random images start hidden on both sides; only the network battle
		// branch below turns on the ones for the player's side.
		m_AwayPitcherStamina.SetActive(false);
		m_HomePitcherRandomImg.SetActive(false);
		m_AwayPitcherRandomImg.SetActive(false);
		
		// League mode is checked first, so if both flags are set the network battle layout is
		// never applied.
		if( GlobalData.g_bLeagueMode == true )
		{
			GameObject goLeagueButtonGroup = GameObject.Find("LeagueButtonGroup");
			goLeagueButtonGroup.SetActive(true);
			GameObject goGroundNextBtn = GameObject.Find("GroundNextBtn");
			goGroundNextBtn.SetActive(false);
			GameObject goGroundPrevBtn = GameObject.Find("GroundPrevBtn");
			goGroundPrevBtn.SetActive(false);
			GameObject goNormalButtonGroup = GameObject.Find("NormalButtonGroup");
			goNormalButtonGroup.SetActive(false);
			
			// 2012.03.26 릴리즈에서 OFF 처리
			if( !Application.isEditor )
			{
				GameObject goAutoPlayButton = GameObject.Find("AutoPlayButton");
				goAutoPlayButton.SetActive(false);
			}
		}
		else if( GlobalData.g_bNetworkBattleMode == true )
		{			
			GameObject goGroundNextBtn = GameObject.Find("GroundNextBtn");
			goGroundNextBtn.SetActive(false);
			GameObject goGroundPrevBtn = GameObject.Find("GroundPrevBtn");
			goGroundPrevBtn.SetActive(false);
			GameObject goLeagueButtonGroup = GameObject.Find("LeagueButtonGroup");
			goLeagueButtonGroup.SetActive(false);
			GameObject goNormalButtonGroup = GameObject.Find("NormalButtonGroup");
			goNormalButtonGroup.SetActive(true);
			
			// On the player's own ground the home side shows the stamina bar and the away side the
			// random image; otherwise the roles swap. Either way the label over the player's side
			// gets the MY_HOME_PITCHER string.
			if(GlobalData.g_bMyHomeGround == true)
			{
				m_HomePitcherStamina.SetActive(true);
				m_AwayPitcherRandomImg.SetActive(true);
				GameObject goHomePitcher = GameObject.Find("HomePitcher");
				goHomePitcher.GetComponent<SpriteText>().Text = tbl.GetString((uint)(eStringTable.eST_PLAYSETTING_MY_HOME_PITCHER));
			}
			else
			{
				m_AwayPitcherStamina.SetActive(true);
				m_HomePitcherRandomImg.SetActive(true);
				GameObject goHomePitcher = GameObject.Find("AwayPitcher");
				goHomePitcher.GetComponent<SpriteText>().Text = tbl.GetString((uint)(eStringTable.eST_PLAYSETTING_MY_HOME_PITCHER));
			}
		}
		else
		{
			GameObject goLeagueButtonGroup = GameObject.Find("LeagueButtonGroup");
			goLeagueButtonGroup.SetActive(false);
			GameObject goGroundNextBtn = GameObject.Find("GroundNextBtn");
			goGroundNextBtn.SetActive(true);
			GameObject goGroundPrevBtn = GameObject.Find("GroundPrevBtn");
			goGroundPrevBtn.SetActive(true);
			GameObject goNormalButtonGroup = GameObject.Find("NormalButtonGroup");
			goNormalButtonGroup.SetActive(true);
		}
		
		// Popup setup comes after the mode branches; all later popup wrappers depend on this
		// instance.
		m_UseItemPopup = new UseItemPopup() ;
		m_UseItemPopup.AttachUI() ;
		
		// Rewards are shown only in network battle that is not an exhibition.
		if(GlobalData.g_bNetworkBattleMode == true && GlobalData.g_bNetworkExhibition == false)
		{			
			// The revenge flag is an integer compared with 1; a revenge match always shows the
			// 3-point marker.
			if(GlobalData.g_bBattleMode_Revenge == 1)
			{
				m_Point3.SetActive(true);
			}
			else
			{
				// The match count wraps every five matches to index the win-point table, e.g.
				// g_MyMatchCount 12 gives index 2. A returned point value other than 3, 5 or 10
				// leaves every marker hidden.
				uint matchCount = GlobalData.g_MyMatchCount % 5;
				BBattleModeCommonTBL BattleModeCommonTBL 		= GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_BATTLEMODE_COMMON_TBL ) as BBattleModeCommonTBL ;
				
				int p = BattleModeCommonTBL.GetWinMatchPoint(matchCount);
				
				switch(p)
				{
				case 3:
					m_Point3.SetActive(true);
					break;
				case 5:
					m_Point5.SetActive(true);
					break;
				case 10:
					m_Point10.SetActive(true);
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Hides only the group for the side the player does not control: away when bMyHome is true,
	/// home otherwise. The other group is left as it is.
	/// </summary>
	public void SetPitcherUIGroupOnOff(bool bMyHome)
	{
		if(bMyHome == true)
		{
			m_AwayPitcherUIGroup.SetActive(false);
		}
		else
		{
			m_HomePitcherUIGroup.SetActive(false);
		}
	}
	
	/// <summary>
	/// Order matters: m_CommonStringTBL must be set before the two text setters, and AttachUI must
	/// run before any setter that touches the cached objects. Always returns true.
	/// </summary>
	public override bool Initialize(MonoBehaviourExtend manager, ClassObject obj)
	{
		m_CommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_COMMON_STRING_TBL ) as BCommonStringTBL ;
		UIAdjustTool uiTool = new UIAdjustTool ();
		uiTool.LoadUIInfo ();
		AttachUI() ;
		SetPlayLevelBtnText(false) ;
		SetInsuranceButtonText(false) ;
		
		// In network battle the level toggle and its labels are hidden, after their text has
		// already been set.
		if(GlobalData.g_bNetworkBattleMode == true)
		{
			SetPlayLevelBtn(false) ;
		}
		
		return true ;
	}
	public override void Destroy()
	{
		
	}
	/// <summary>
	/// Stub overrides: no controls are exposed, and function and event calls report success without
	/// doing anything.
	/// </summary>
	public override AutoSpriteControlBase GetControl( eGAME_UI eUI )
	{
		return null ;
	}
	public override bool ProcessFunction( eGAME_UI_FUNCTION eUIFunction, GameObject go1, GameObject go2 )
	{
		return true ;
	}
	public override bool ProcessEvent( eGAME_UI_EVENT eUIEvent, AutoSpriteControlBase control, ref POINTER_INFO ptr )
	{
		return true ;
	}
	public override void Update()
	{
		
	}
	
	/// <summary>
	/// Each int is a string-table id, or -1 to leave that label's current text unchanged. For
	/// example String2 = -1 keeps the old seat count. The stadium image is always loaded from the
	/// asset bundle under "Texture/StadiumImg/".
	/// </summary>
	public void SetGroundInfo(string StadiumImg, int String1, int String2, int String3, int String4, int String5, string Hometeam1, string Hometeam2)
	{
		m_GroundBackBoard.GetComponent<UIButton>().SetTexture(AssetBundleManager.LoadAssetBundleData( "AssetBundle_Texture_StadiumImg", "Texture/StadiumImg/" + StadiumImg ) as Texture2D);
		
		BCommonStringTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable (TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		
		string text;
		if (String1 != -1)
		{
			text = tbl.GetString((uint)String1);
			m_GroundName.GetComponent<SpriteText>().Text = text;
		}
		if (String2 != -1)
		{
			text = tbl.GetString((uint)String2);
			m_GroundNumOfSeet.GetComponent<SpriteText>().Text = text;	
		}
		if (String3 != -1)
		{
			text = tbl.GetString((uint)String3);	
			m_GroundCenterDis.GetComponent<SpriteText>().Text = text;
		}
		if (String4 != -1)
		{
			text = tbl.GetString((uint)String4);
			m_GroundSideDis.GetComponent<SpriteText>().Text = text;
		}
		if (String5 != -1)
		{
			text = tbl.GetString((uint)String5);
			m_GroundFenceHeight.GetComponent<SpriteText>().Text = text;	
		}
		
		// The team arguments are material names under "UITexture/Materials/"; the string "-1"
		// hides that emblem slot instead.
		if (Hometeam1 == "-1")
		{
			m_GroundHometeam1.SetActive(false);
		}
		else
		{
			m_GroundHometeam1.SetActive(true);
			m_GroundHometeam1.GetComponent<UIButton>().SetMaterial(Resources.Load("UITexture/Materials/" + Hometeam1) as Material);
		}
		
		if (Hometeam2 == "-1")
		{
			m_GroundHometeam2.SetActive(false);
		}
		else
		{
			m_GroundHometeam2.SetActive(true);
			m_GroundHometeam2.GetComponent<UIButton>().SetMaterial(Resources.Load("UITexture/Materials/" + Hometeam2) as Material);
		}		
	}
	
	/// <summary>
	/// Play types not listed in the switch leave the description text unchanged.
	/// </summary>
	public void SetGameTypeDescripstion(eGAME_PLAY_TYPE type)
	{
		BCommonStringTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_COMMON_STRING_TBL ) as BCommonStringTBL ;
		
		switch (type)
		{
		case eGAME_PLAY_TYPE.eGPT_ALL: m_TypeSelectDesciption.GetComponent<SpriteText>().Text = tbl. GetString((uint)eStringTable.eST_PLAYSETTING_N_DETAIL_FULL_PLAY); break;
		case eGAME_PLAY_TYPE.eGPT_CHANCE: m_TypeSelectDesciption.GetComponent<SpriteText>().Text = tbl. GetString((uint)eStringTable.eST_PLAYSETTING_N_DETAIL_CHANCE_PLAY); break;
		case eGAME_PLAY_TYPE.eGPT_AI: m_TypeSelectDesciption.GetComponent<SpriteText>().Text = tbl. GetString((uint)eStringTable.eST_PLAYSETTING_N_DETAIL_AI_PLAY); break;
		case eGAME_PLAY_TYPE.eGPT_AUTO: m_TypeSelectDesciption.GetComponent<SpriteText>().Text = tbl. GetString((uint)eStringTable.eST_PLAYSETTING_N_DETAIL_AUTO_PLAY); break;
		case eGAME_PLAY_TYPE.eGPT_ATTACK: m_TypeSelectDesciption.GetComponent<SpriteText>().Text = tbl. GetString((uint)eStringTable.eST_PLAYSETTING_N_DETAIL_ATTACK_PLAY); break;
		}
	}
	
	public void SetPlayLevelBtn(bool bActive)
	{
		m_PlayLevelBtn.SetActive(bActive) ;
		m_PlayLevelBtnTextLeft.SetActive(bActive) ;
		m_PlayLevelBtnTextRight.SetActive(bActive) ;
	}
	
	/// <summary>
	/// Returns the toggle's current state index; SetPlayLevelBtnState writes the same value.
	/// </summary>
	public int GetPlayLevelBtnState()
	{
		return m_PlayLevelBtn.GetComponent<UIStateToggleBtn>().ToggleState() ;
	}
	
	public void SetPlayLevelBtnState(int state)
	{
		m_PlayLevelBtn.GetComponent<UIStateToggleBtn>().SetToggleState(state) ;
	}
	
	/// <summary>
	/// The left label always shows the level string; only the right label changes, between the
	/// literals HARD and NORMAL.
	/// </summary>
	public void SetPlayLevelBtnText(bool bHard)
	{
		if( bHard )
		{
			m_PlayLevelBtnTextLeft.GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString((uint)eStringTable.eST_PLAYSETTING_LEVEL) ;
			m_PlayLevelBtnTextRight.GetComponent<SpriteText>().Text = "HARD" ;
		}
		else
		{
			m_PlayLevelBtnTextLeft.GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString((uint)eStringTable.eST_PLAYSETTING_LEVEL) ;
			m_PlayLevelBtnTextRight.GetComponent<SpriteText>().Text = "NORMAL" ;
		}
	}
	
	public void SetInsuranceButton(bool bActive)
	{
		m_InsuranceButton.SetActive(bActive) ;
		m_InsuranceButtonTextLeft.SetActive(bActive) ;
		m_InsuranceButtonTextRight.SetActive(bActive) ;
	}
	
	public void SetInsuranceButtonState(int state)
	{
		m_InsuranceButton.GetComponent<UIStateToggleBtn>().SetToggleState(state) ;
	}
	
	/// <summary>
	/// ON or OFF appears on the left label, and the right label always shows the item-use string.
	/// </summary>
	public void SetInsuranceButtonText(bool bUse)
	{
		if( bUse )
		{
			m_InsuranceButtonTextLeft.GetComponent<SpriteText>().Text = "ON" ;
			m_InsuranceButtonTextRight.GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString((uint)eStringTable.eST_PLAYSETTING_ITEM_USE) ;
		}
		else
		{
			m_InsuranceButtonTextLeft.GetComponent<SpriteText>().Text = "OFF" ;
			m_InsuranceButtonTextRight.GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString((uint)eStringTable.eST_PLAYSETTING_ITEM_USE) ;
		}
	}
	
	// usaleitem popup
	public bool IsShowUseItemPopup()
	{
		return m_UseItemPopup.IsShow() ;
	}
	
	public void ShowUseItemPopup(bool show)
	{
		m_UseItemPopup.ShowGroup(show);
	}
	
	public void SetUseItemTitle(string text)
	{
		m_UseItemPopup.SetTitle(text) ;
	}	
	
	public void SetUseItemDesc(string text)
	{
		m_UseItemPopup.SetDesc(text) ;
	}		
	
	public void SetUseItemWarning(string text)
	{
		m_UseItemPopup.SetWarning(text) ;
	}		
	
	public void SetUseItemName(string text)
	{		
		m_UseItemPopup.SetItemName(text) ;
	}		
	
	public void SetUseItemCount(string text)
	{
		m_UseItemPopup.SetItemCount(text) ;
	}		
	
	public void SetUseItemEnableOKButton(bool enable)
	{
		m_UseItemPopup.SetEnableOKButton(enable) ;
	}
	
	/// <summary>
	/// Visibility of the random object and the name tag is kept opposite; AwayPitcherRandomOnOff
	/// does the same for the away side.
	/// </summary>
	public void HomePitcherRandomOnOff(bool bOn)
	{
		m_HomePitcherRandom.SetActive(bOn);
		m_HomePitcherNameTag.SetActive(!bOn);
	}
	
	public void AwayPitcherRandomOnOff(bool bOn)
	{
		m_AwayPitcherRandom.SetActive(bOn);
		m_AwayPitcherNameTag.SetActive(!bOn);
	}
	
	/// <summary>
	/// Name and grade are always overwritten; a null kind-texture path keeps the previous kind
	/// texture.
	/// </summary>
	public void SetHomePitcherNameTag(string strGrade, string strKindTex, string strName)
	{
		m_HomePitcherNameTag_Name.GetComponent<SpriteText>().Text = strName;
		if(strKindTex != null)
			m_HomePitcherNameTag_Kind.GetComponent<UIButton>().SetTexture(Resources.Load(strKindTex) as Texture2D);
		
		m_HomePitcherNameTag_Grade.GetComponent<SpriteText>().Text = strGrade;
	}
	
	public void SetAwayPitcherNameTag(string strGrade, string strKindTex, string strName)
	{
		m_AwayPitcherNameTag_Name.GetComponent<SpriteText>().Text = strName;
		if(strKindTex != null)
			m_AwayPitcherNameTag_Kind.GetComponent<UIButton>().SetTexture(Resources.Load(strKindTex) as Texture2D);
		
		m_AwayPitcherNameTag_Grade.GetComponent<SpriteText>().Text = strGrade;
	}
	
	/// <summary>
	/// The value goes to the progress bar unchanged, so any range check is left to the caller or to
	/// UIProgressBar.
	/// </summary>
	public void SetHomeTeamPitcherStamina(float fValue)
	{
		m_HomePitcherStamina.GetComponent<UIProgressBar>().Value = fValue;
	}
	
	public void SetAwayTeamPitcherStamina(float fValue)
	{
		m_AwayPitcherStamina.GetComponent<UIProgressBar>().Value = fValue;
	}
}
