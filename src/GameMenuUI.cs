/*
 * Drives the in-game menu: the settings controls (two sound sliders and the vibration, push and
 * auto-contact toggles) and the attack and defence player-change screens. Initialize must run
 * first, because it looks up every scene object by name, builds the four card displays and loads
 * the common string table, and every other method relies on those cached references. The fixed
 * rows are filled by SetCurrAttackPlayer and SetCurrPitcher, and the scroll lists by
 * AddDefencePlayer and AddSubPlayer, each new list item copying its layout from a hidden template
 * group. Selection is held only as the active state of each row's Select object. Clicks resolved
 * by GetSelectDefence and GetSelectSubPlayer feed DisplayPlayerInfo, which shows the equipped and
 * inventory cards and enables the change button only when CheckChangePlayerPosition accepts the
 * pair.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 게임 메뉴 UI
/// </summary>
public class GameMenuUI
{
	/// <summary>
	/// Scene objects found by name in Initialize; they stay null until it has run, and every
	/// accessor below dereferences them without a check.
	/// </summary>
	private GameObject m_GameMenuGroup;
	private GameObject m_ConfigurationGroupGroup;
	private GameObject m_AutoPlayButton;
	private GameObject m_EffectSoundVolumeSlider;
	private GameObject m_BgSoundVolumeSlider;
	private GameObject m_VibeButton;
	private GameObject m_PushButton;
	private GameObject m_AutoContactButton;
	
	/// <summary>
	/// Root of the defence change screen; ShowPlayerGroup keeps it and m_AttackChangeGroup mutually
	/// exclusive.
	/// </summary>
	private GameObject m_DefenceChangeGroup;
	/// <summary>
	/// Fixed pitcher row of the defence screen; its m_player is set by SetCurrPitcher and compared
	/// by reference in SetSelectPlayer.
	/// </summary>
	private AttackPlayerInfo m_CurrPitcher = null;
	private GameObject m_DefencePlayerList = null;
	/// <summary>
	/// One entry per item added to the defence scroll list, in the same order; ClearDefence empties
	/// both together so the click-zone search in GetSelectDefence only walks live items.
	/// </summary>
	private List<SubPlayerList> m_CurrDefenceContainerList = null;	
	private GameObject m_DefenceCardInfo = null;
	/// <summary>
	/// Not an instantiated object: it holds references to the scene's DefenceInfo_* template
	/// elements, whose position and size AddDefencePlayer copies onto each new list item.
	/// </summary>
	private DefencePlayerInfo m_DefencePlayerInfoPrefab = null;
		
	private GameObject m_AttackChangeGroup;
	/// <summary>
	/// Four attack rows in the prefix order set in Initialize, three runners then the batter;
	/// methods index it with the integer value of AIATK_PLAYER_ROLE, so that enum's values must
	/// line up with this order.
	/// </summary>
	private AttackPlayerInfo[] m_CurrAttackPlayer = null;
	
	private GameObject m_SubScrollList = null;	
	/// <summary>
	/// Parallel to the items of the sub-player scroll list and cleared together with it in
	/// ClearSubPlayer.
	/// </summary>
	private List<SubPlayerList> m_SubPlayerContainerList = null;
	private GameObject m_SubCardInfo = null;
	/// <summary>
	/// Template references for sub-player rows, taken from the scene's Info_* objects in Initialize
	/// and read by AddSubPlayer.
	/// </summary>
	private ChangePlayerInfo m_SubPlayerInfoPrefab = null;
	
	private GameObject m_EquipPlayerCardInfoPos;
	private GameObject m_EquipPlayerCardInfoPos_Back;
	
	private GameObject m_InvenPlayerCardInfoPos;	
	private GameObject m_InvenPlayerCardInfoPos_Back;
	
	/// <summary>
	/// Each side of the card comparison uses a front and a back display, placed by
	/// DisplayPlayerInfo at the matching _Pos and _PosB anchors.
	/// </summary>
	PlayerCardDisplay m_EquipPlayerCard_Front = null;
	PlayerCardDisplay m_EquipPlayerCard_Back = null;
	
	PlayerCardDisplay m_InvenPlayerCard_Front = null;
	PlayerCardDisplay m_InvenPlayerCard_Back = null;
	
	/// <summary>
	/// Cards currently shown on the equipped and inventory sides, or null while that side is
	/// hidden; CheckChangePlayerPosition needs both before the change button can be enabled.
	/// </summary>
	PlayerCard m_EquipPlayerCard = null;
	PlayerCard m_InvenPlayerCard = null;
	
	GameObject m_CardChangeButton = null;
	
	/// <summary>
	/// Mirrors the sub-player tab last chosen through OnPitcherTab; ShowPitcherTab does not change
	/// it.
	/// </summary>
	bool m_OnPitcherTab = false;
	GameObject m_SubPlayerBatterTab = null;
	GameObject m_SubPlayerPitcherTab = null;
	GameObject m_SubPlayerBatterTabText = null;
	GameObject m_SubPlayerPitcherTabText = null;
	
	//공통 텍스트
	BCommonStringTBL m_CommonStringTBL = null;
	
	/// <summary>
	/// Texture paths indexed directly by a card's game condition value.
	/// </summary>
	string[] m_ConditioinPath = null;
	
	// Initialize GameMenuUI
	public void Initialize()
	{
		// GameObject.Find returns only active objects, so the menu groups, change groups and
		// templates must be active when this runs; a name that is missing or inactive leaves its
		// field null and fails at its first use later.
		m_GameMenuGroup = GameObject.Find("UIGameMenuGroup");
		m_ConfigurationGroupGroup = GameObject.Find("UIConfigurationGroup");
		m_AutoPlayButton = GameObject.Find("AutoPlayButton");
		m_EffectSoundVolumeSlider = GameObject.Find("EffectSoundVolumeSlider");
		m_BgSoundVolumeSlider = GameObject.Find("BgSoundVolumeSlider");
		m_VibeButton = GameObject.Find("VibrationButton");
		m_PushButton = GameObject.Find("PushButton");
		m_AutoContactButton = GameObject.Find("AutoContactButton");
		
		//방어변경창
		m_DefenceChangeGroup = GameObject.Find("UIDefenceChangeGroup");
		// Gathers the fixed pitcher row's widgets into one holder so SetCurrPitcher and
		// SetSelectPlayer can reach them as a unit.
		m_CurrPitcher = new AttackPlayerInfo();
		m_CurrPitcher.m_Grade = GameObject.Find("PitcherInfo_Grade");
		m_CurrPitcher.m_Grade_Text = GameObject.Find("PitcherInfo_Grade_Text");
		m_CurrPitcher.m_Name = GameObject.Find("PitcherInfo_Name");
		m_CurrPitcher.m_Condition = GameObject.Find("PitcherInfo_Condition");
		m_CurrPitcher.m_Slot = GameObject.Find("PitcherInfo_Back");
		m_CurrPitcher.m_Select = GameObject.Find("PitcherInfo_Select");
		m_CurrPitcher.m_Position_Text = GameObject.Find("PitcherInfo_Position_Text");
		m_CurrPitcher.m_Position_Text2 = GameObject.Find("PitcherInfo_Position_Text2");
		m_CurrPitcher.m_Stamina = GameObject.Find("PitcherInfo_Stamina");
		m_CurrPitcher.m_Enchant = GameObject.Find("PitcherInfo_Enchant_Text");
		m_CurrPitcher.m_Kind = GameObject.Find("PitcherInfo_Kind");
		m_CurrPitcher.m_Logo = GameObject.Find("PitcherInfo_Logo");
		m_CurrPitcher.m_MainPosition = GameObject.Find("PitcherInfo_MainPosition_Text");		
		
		//방어선수리스트
		m_DefencePlayerList = GameObject.Find("DefencePlayerList");
		m_CurrDefenceContainerList = new List<SubPlayerList>();
		
		//선수카드정보
		m_DefenceCardInfo = GameObject.Find("DefenceCardInfo");
		// Filled with references to the template DefenceInfo_* elements already in the scene;
		// nothing is instantiated here.
		m_DefencePlayerInfoPrefab = new DefencePlayerInfo();
		m_DefencePlayerInfoPrefab.m_Grade = GameObject.Find("DefenceInfo_Grade");
		m_DefencePlayerInfoPrefab.m_Grade_Text = GameObject.Find("DefenceInfo_Grade_Text");
		m_DefencePlayerInfoPrefab.m_Name = GameObject.Find("DefenceInfo_Name");
		m_DefencePlayerInfoPrefab.m_Condition = GameObject.Find("DefenceInfo_Condition");
		m_DefencePlayerInfoPrefab.m_Slot = GameObject.Find("DefenceInfo_Back");
		m_DefencePlayerInfoPrefab.m_Select = GameObject.Find("DefenceInfo_Select");
		m_DefencePlayerInfoPrefab.m_Position_Text = GameObject.Find("DefenceInfo_Position_Text");
		m_DefencePlayerInfoPrefab.m_Position = GameObject.Find("DefenceInfo_Position");
		m_DefencePlayerInfoPrefab.m_Stamina = GameObject.Find("DefenceInfo_Stamina");
		m_DefencePlayerInfoPrefab.m_Enchant = GameObject.Find("DefenceInfo_Enchant_Text");
		m_DefencePlayerInfoPrefab.m_Kind = GameObject.Find("DefenceInfo_Kind");
		m_DefencePlayerInfoPrefab.m_Logo = GameObject.Find("DefenceInfo_Logo");
		m_DefencePlayerInfoPrefab.m_MainPosition = GameObject.Find("DefenceInfo_MainPosition_Text");
		
		//공격변경창
		m_AttackChangeGroup = GameObject.Find("UIAttackChangeGroup");
		m_CurrAttackPlayer = new AttackPlayerInfo[4];
		
		// Name prefixes for the four attack rows: slot i looks up objects named prefix plus
		// "Info_...", so slot 3 finds "BatterInfo_Name" and slot 0 finds "1stRunnerInfo_Name".
		string[] prefixstrings = new string[4];
		prefixstrings[0] = "1stRunner";
		prefixstrings[1] = "2ndRunner";
		prefixstrings[2] = "3ndRunner";
		prefixstrings[3] = "Batter";
		
		for(int i = 0; i < 4; ++i)
		{			
			m_CurrAttackPlayer[i] = new AttackPlayerInfo();
			m_CurrAttackPlayer[i].m_Grade = GameObject.Find(prefixstrings[i]+"Info_Grade");
			m_CurrAttackPlayer[i].m_Grade_Text = GameObject.Find(prefixstrings[i]+"Info_Grade_Text");
			m_CurrAttackPlayer[i].m_Name = GameObject.Find(prefixstrings[i]+"Info_Name");
			m_CurrAttackPlayer[i].m_Condition = GameObject.Find(prefixstrings[i]+"Info_Condition");
			m_CurrAttackPlayer[i].m_Slot = GameObject.Find(prefixstrings[i]+"Info_Back");
			m_CurrAttackPlayer[i].m_Select = GameObject.Find(prefixstrings[i]+"Info_Select");
			m_CurrAttackPlayer[i].m_Position_Text = GameObject.Find(prefixstrings[i]+"Info_Position_Text");
			m_CurrAttackPlayer[i].m_Position_Text2 = GameObject.Find(prefixstrings[i]+"Info_Position_Text2");
			m_CurrAttackPlayer[i].m_Stamina = GameObject.Find(prefixstrings[i]+"Info_Stamina");
			m_CurrAttackPlayer[i].m_Enchant = GameObject.Find(prefixstrings[i]+"Info_Enchant_Text");
			m_CurrAttackPlayer[i].m_Kind = GameObject.Find(prefixstrings[i]+"Info_Kind");
			m_CurrAttackPlayer[i].m_Logo = GameObject.Find(prefixstrings[i]+"Info_Logo");
			m_CurrAttackPlayer[i].m_MainPosition = GameObject.Find(prefixstrings[i]+"Info_MainPosition_Text");				
		}
		
		//리저브
		m_SubScrollList = GameObject.Find("SubPlayerList");				
		m_SubPlayerContainerList = new List<SubPlayerList>();
		
		m_SubCardInfo = GameObject.Find("SubCardInfo");		
		// Template holder for sub-player rows, read from the scene's Info_* objects.
		m_SubPlayerInfoPrefab = new DefencePlayerInfo();
		m_SubPlayerInfoPrefab.m_Grade = GameObject.Find("Info_Grade");
		m_SubPlayerInfoPrefab.m_Grade_Text = GameObject.Find("Info_Grade_Text");
		m_SubPlayerInfoPrefab.m_Name = GameObject.Find("Info_Name");
		m_SubPlayerInfoPrefab.m_Condition = GameObject.Find("Info_Condition");		
		m_SubPlayerInfoPrefab.m_Slot = GameObject.Find("Info_Back");
		m_SubPlayerInfoPrefab.m_Select = GameObject.Find("Info_Select");
		m_SubPlayerInfoPrefab.m_Stamina = GameObject.Find("Info_Stamina");		
		m_SubPlayerInfoPrefab.m_Enchant = GameObject.Find("Info_Enchant_Text");
		m_SubPlayerInfoPrefab.m_Kind = GameObject.Find("Info_Kind");
		m_SubPlayerInfoPrefab.m_Logo = GameObject.Find("Info_Logo");
		m_SubPlayerInfoPrefab.m_MainPosition = GameObject.Find("Info_MainPosition_Text");
		
		// Anchor objects whose world positions DisplayPlayerInfo uses to place the front and back
		// displays of each side.
		m_EquipPlayerCardInfoPos = GameObject.Find("ECGroup_PlayerCardInfo_Pos");
		m_EquipPlayerCardInfoPos_Back = GameObject.Find("ECGroup_PlayerCardInfo_PosB");		
		m_InvenPlayerCardInfoPos = GameObject.Find("ICGroup_PlayerCardInfo_Pos");
		m_InvenPlayerCardInfoPos_Back = GameObject.Find("ICGroup_PlayerCardInfo_PosB");		
		m_SubPlayerBatterTab = GameObject.Find("SubPlayerBatterTab");
		m_SubPlayerPitcherTab = GameObject.Find("SubPlayerPitcherTab");
		m_SubPlayerBatterTabText = GameObject.Find("SubPlayerBatterTabText");
		m_SubPlayerPitcherTabText = GameObject.Find("SubPlayerPitcherTabText");
		
		//처음엔 카드정보창 감춘다.
		m_SubCardInfo.SetActive(false);
		// Both template groups are hidden only after all lookups of their children above, since
		// GameObject.Find would skip those children once the parent is inactive; AddSubPlayer and
		// AddDefencePlayer switch them on briefly while copying layout.
		m_DefenceCardInfo.SetActive(false);
			
		// Five entries, index 0 to 4; every row setter loads m_ConditioinPath[GetGameCondition()]
		// directly, so a condition outside that range throws IndexOutOfRangeException.
		m_ConditioinPath = new string[5];
		m_ConditioinPath[0] = "UITexture/playercard_condition_0";
		m_ConditioinPath[1] = "UITexture/playercard_condition_1";
		m_ConditioinPath[2] = "UITexture/playercard_condition_2";
		m_ConditioinPath[3] = "UITexture/playercard_condition_3";
		m_ConditioinPath[4] = "UITexture/playercard_condition_4";
		
		// All four card displays start hidden with turning locked; DisplayPlayerInfo activates and
		// positions them on demand.
		m_EquipPlayerCard_Front = new PlayerCardDisplay();
		m_EquipPlayerCard_Front.Initialize();
		m_EquipPlayerCard_Front.SetTurnLock(true);
		m_EquipPlayerCard_Front.SetActive(false);
			
		m_EquipPlayerCard_Back = new PlayerCardDisplay();
		m_EquipPlayerCard_Back.Initialize();
		// Only the back displays get SetTurn(false) before being locked, so each front/back pair
		// starts in opposite turn states.
		m_EquipPlayerCard_Back.SetTurn(false);
		m_EquipPlayerCard_Back.SetTurnLock(true);
		m_EquipPlayerCard_Back.SetActive(false);
		
		m_InvenPlayerCard_Front = new PlayerCardDisplay();
		m_InvenPlayerCard_Front.Initialize();
		m_InvenPlayerCard_Front.SetTurnLock(true);
		m_InvenPlayerCard_Front.SetActive(false);
		
		m_InvenPlayerCard_Back = new PlayerCardDisplay();
		m_InvenPlayerCard_Back.Initialize();
		m_InvenPlayerCard_Back.SetTurn(false);
		m_InvenPlayerCard_Back.SetTurnLock(true);
		m_InvenPlayerCard_Back.SetActive(false);
		
		m_CardChangeButton = GameObject.Find("CardChangeButton");
		
		// The as-cast yields null if the table is of another type, and the row setters would then
		// fail on their first GetString call.
		s_LevelManager manager = GlobalData.GetLevelManager();		
		m_CommonStringTBL = manager.m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
	}
	
	public void ShowGameMenuGroup(bool bShow)
	{
		// Acts only when showing outside both league and network battle mode, and then disables
		// the auto-play button; hiding, or showing in either mode, leaves the button as it was.
		if(bShow && GlobalData.g_bLeagueMode == false && GlobalData.g_bNetworkBattleMode == false)
		{			
			m_AutoPlayButton.GetComponent<UIButton>().controlIsEnabled = false;
		}
	}
	public void ShowConfigurationGroupGroup(bool bShow)
	{
		
	}
	
	public void ShowPitcherChangeGroup(bool bShow)
	{
		if(bShow)
		{
		}
		else
		{
			// Showing changes nothing here; hiding empties both player lists and hides both card
			// sides, and DeactivePlayerCard also disables the change button, so the next opening
			// starts blank.
			ClearSubPlayer();
			ClearDefence();
			DeactivePlayerCard(true);
			DeactivePlayerCard(false);
		}
	}
	
	public void ShowBatterChangeGroup(bool bShow)
	{
		if(bShow)
		{
		}
		else
		{
			// Same teardown as the hide path of ShowPitcherChangeGroup.
			ClearSubPlayer();
			ClearDefence();
			DeactivePlayerCard(true);
			DeactivePlayerCard(false);
		}
	}

	// 효과음 볼륨
	public float GetEffectSoundVolum()
	{
		// No copy of the volume is kept in this class; the slider's value is read directly,
		// whether it came from SetEffectSoundVolum or from the user.
		return m_EffectSoundVolumeSlider.GetComponent<UISlider>().Value;
	}

	public void SetEffectSoundVolum(float vol)
	{
		m_EffectSoundVolumeSlider.GetComponent<UISlider>().Value = vol;
	}

	// 배경음 볼륨
	public float GetBgSoundVolum()
	{
		// Read straight from the slider, as for the effect volume.
		return m_BgSoundVolumeSlider.GetComponent<UISlider>().Value;
	}
	
	public void SetBgSoundVolum(float vol)
	{
		m_BgSoundVolumeSlider.GetComponent<UISlider>().Value = vol;
	}

	// 진동 버튼	
	public void SetVibeButton(bool state)
	{
		// The toggle's state number encodes the flag: true becomes 1 and false becomes 0.
		m_VibeButton.GetComponent<UIStateToggleBtn>().SetToggleState(state?1:0);
	}

	// 진동 버튼
	public bool GetVibeButton()
	{
		// Only state 1 reads as true; any other state number reads as false.
		return m_VibeButton.GetComponent<UIStateToggleBtn>().StateNum==1 ? true : false;
	}

	public void SetPushButton(bool state)
	{
		// Same 1/0 encoding as the vibration toggle.
		m_PushButton.GetComponent<UIStateToggleBtn>().SetToggleState(state?1:0);
	}

	public bool GetPushButton()
	{
		return m_PushButton.GetComponent<UIStateToggleBtn>().StateNum==1 ? true : false;
	}
	
	public void SetAutoContactButton(bool state)
	{
		// Same 1/0 encoding as the vibration toggle.
		m_AutoContactButton.GetComponent<UIStateToggleBtn>().SetToggleState(state?1:0);
	}

	public bool GetAutoContactButton()
	{
		return m_AutoContactButton.GetComponent<UIStateToggleBtn>().StateNum==1 ? true : false;
	}

	public void ShowPlayerGroup(PLAY_SCENE_TYPE type)
	{
		// Batter scenes get the attack group and every other scene type the defence group, so
		// exactly one of them is active afterwards.
		if(type == PLAY_SCENE_TYPE.ePST_BATTER)
		{
			m_AttackChangeGroup.SetActive(true);
			m_DefenceChangeGroup.SetActive(false);
		}
		else
		{
			m_AttackChangeGroup.SetActive(false);
			m_DefenceChangeGroup.SetActive(true);
		}	
	}
	
	public void SetSelectAttackPlayer(AIATK_PLAYER_ROLE role)
	{
		// The role's integer value is compared with the row index; only that row's Select marker
		// stays on, and a role whose value is not 0 to 3 leaves all four off.
		for(int i = 0; i < 4; ++i)
		{
			if(i == (int)role)
			{
				m_CurrAttackPlayer[i].m_Select.SetActive(true);
			}
			else
			{
				m_CurrAttackPlayer[i].m_Select.SetActive(false);
			}
		}
	}

	public void SetDefaultSelectCurrBatter(AIPlayer player)
	{
		// Marks the hitter row and shows the batter's card on the equipped side, which also
		// re-evaluates the change button.
		SetSelectAttackPlayer(AIATK_PLAYER_ROLE.eAAPR_HITTER);	
		DisplayPlayerInfo(true, player.m_AIPlayerData.GetPlayerCardInfo());
	}
	
	public void SetCurrAttackPlayer(AIATK_PLAYER_ROLE role, AIPlayer player)
	{	
		// The role decides which common-string IDs fill the row's two labels; a role outside these
		// four cases leaves the labels as they were.
		switch(role)
		{
		case AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER:
			m_CurrAttackPlayer[(int)role].m_Position_Text.GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220727u);
			m_CurrAttackPlayer[(int)role].m_Position_Text2.GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220730u);
			break;
		case AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER:
			m_CurrAttackPlayer[(int)role].m_Position_Text.GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220728u);
			m_CurrAttackPlayer[(int)role].m_Position_Text2.GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220730u);
			break;
		case AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER:
			m_CurrAttackPlayer[(int)role].m_Position_Text.GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220729u);
			m_CurrAttackPlayer[(int)role].m_Position_Text2.GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220730u);
			break;
		case AIATK_PLAYER_ROLE.eAAPR_HITTER:
			m_CurrAttackPlayer[(int)role].m_Position_Text.GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220731u);
			m_CurrAttackPlayer[(int)role].m_Position_Text2.GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220097u);
			break;
		}
		
		// A null player gets a placeholder name from the string table, and every detail widget of
		// the row is hidden.
		if(player == null)
		{
			m_CurrAttackPlayer[(int)role].m_Name.GetComponent<SpriteText>().Text = m_CommonStringTBL.GetString(220732u);
			
			m_CurrAttackPlayer[(int)role].m_Grade.SetActive(false);
			m_CurrAttackPlayer[(int)role].m_Grade_Text.SetActive(false);
			m_CurrAttackPlayer[(int)role].m_Stamina.SetActive(false);
			m_CurrAttackPlayer[(int)role].m_Condition.SetActive(false);
			m_CurrAttackPlayer[(int)role].m_Kind.SetActive(false);
			m_CurrAttackPlayer[(int)role].m_Logo.SetActive(false);
			m_CurrAttackPlayer[(int)role].m_Enchant.SetActive(false);
			m_CurrAttackPlayer[(int)role].m_MainPosition.SetActive(false);
		}
		else
		{
			//포지션
			string position = null;
			// Cards whose defence position is 1 or 101 show their compact sub position name, all
			// others their main position name; AddSubPlayer and AddDefencePlayer apply the same
			// rule.
			if( player.m_AIPlayerData.GetPlayerCardInfo().GetDefensePosition() == 1 || player.m_AIPlayerData.GetPlayerCardInfo().GetDefensePosition() == 101)
			{
				position = Utility.GetCardPositionCompactName((int)player.GetCardBaseInfo().GetSubPosition());
			}
			else
			{
				position = Utility.GetCardPositionCompactName((int)player.GetCardBaseInfo().GetMainPosition());
			}
			
			//보여주기
			m_CurrAttackPlayer[(int)role].m_Grade.SetActive(true);
			// Re-activating every widget undoes the hiding done for a null player, so the same row
			// can switch between empty and filled.
			m_CurrAttackPlayer[(int)role].m_Grade_Text.SetActive(true);
			m_CurrAttackPlayer[(int)role].m_Stamina.SetActive(true);
			m_CurrAttackPlayer[(int)role].m_Condition.SetActive(true);
			m_CurrAttackPlayer[(int)role].m_Enchant.SetActive(true);
			m_CurrAttackPlayer[(int)role].m_Kind.SetActive(true);
			m_CurrAttackPlayer[(int)role].m_Logo.SetActive(true);
			m_CurrAttackPlayer[(int)role].m_MainPosition.SetActive(true);
			
			//이름		
			m_CurrAttackPlayer[(int)role].m_Name.GetComponent<SpriteText>().Text = player.GetCardBaseInfo().GetYear().ToString().Substring(2) + " "+player.GetCardBaseInfo().GetName();
			
			//등급
			m_CurrAttackPlayer[(int)role].m_Grade_Text.GetComponent<SpriteText>().Text = player.GetCardBaseInfo().GetGrade().ToString();
						
			//체력
			m_CurrAttackPlayer[(int)role].m_Stamina.GetComponent<UIProgressBar>().Value = player.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate();
			
			//컨디션
			((UIButton)m_CurrAttackPlayer[(int)role].m_Condition.GetComponent<UIButton>()).SetTexture(Resources.Load(m_ConditioinPath[player.m_AIPlayerData.GetPlayerCardInfo().GetGameCondition()]) as Texture2D);
			
			//종류
			bool isMaxEnchanted = 
				player.m_AIPlayerData.GetPlayerCardInfo().GetCurrentEnchant() == player.GetCardBaseInfo().GetMaxEnchant()?true:false;
			
			// isMaxEnchanted is true only when the current enchant equals the card's maximum, e.g.
			// 5 of 5, and selects the kind texture; a null file name leaves the previous texture
			// in place, as does a null logo file below.
			string strKind = Utility.GetPlayerCardKindFile(player.GetCardBaseInfo().GetKind(), isMaxEnchanted);
			if(strKind != null)
			{
				((UIButton)m_CurrAttackPlayer[(int)role].m_Kind.GetComponent<UIButton>()).SetTexture(Resources.Load(strKind) as Texture2D);
			}
			
			//로고
			strKind = Utility.GetPlayerLogoFile(player.GetCardBaseInfo().GetCardLogo());
			if(strKind != null)
			{
				((UIButton)m_CurrAttackPlayer[(int)role].m_Logo.GetComponent<UIButton>()).SetTexture(Resources.Load(strKind) as Texture2D);
			}			

			//강화치			
			strKind = string.Format("+{0}", player.m_AIPlayerData.GetPlayerCardInfo().GetCurrentEnchant());
			// The enchant label is the current enchant with a plus sign, e.g. 3 becomes "+3".
			m_CurrAttackPlayer[(int)role].m_Enchant.GetComponent<SpriteText>().Text = strKind;
		
			//메인포지션
			m_CurrAttackPlayer[(int)role].m_MainPosition.GetComponent<SpriteText>().Text = position;
		
		
			// Only the filled path stores the player on the row, and SetSelectPlayer compares
			// against that reference.
			m_CurrAttackPlayer[(int)role].m_player = player;
		}
		
	}	

	public void AddSubPlayer(int idx, AIPlayer player) 
	{
		// Builds one sub-player row: instantiates the SubCardInfo prefab from Resources, applies
		// its saved UI info, fills it from the player, copies layout from the template, then
		// appends it to both the scroll list and m_SubPlayerContainerList.
		SubPlayerList subplayer = new SubPlayerList();		
		subplayer.m_player = player;
        subplayer.m_listContainer = Object.Instantiate(Resources.Load("UI/SubCardInfo")) as GameObject;
		UIAdjustTool adjust = new UIAdjustTool();
		adjust.LoadUIInfoInObject("SubCardInfo_UIInfo", subplayer.m_listContainer);
		
				
		UIListItemContainer container = subplayer.m_listContainer.GetComponent<UIListItemContainer>();
		// The name shows the year without its first two digits, e.g. year 2012 gives "12 "
		// followed by the name; Substring(2) needs the year to have at least two digits.
		container.GetTextElement("Info_Name").Text = player.GetCardBaseInfo().GetYear().ToString().Substring(2) + " "+player.GetCardBaseInfo().GetName();
		container.GetTextElement("Info_Grade_Text").Text = player.GetCardBaseInfo().GetGrade().ToString();
		// The progress bar takes the card's current stamina rate unchanged.
		container.GetElement("Info_Stamina").gameObject.GetComponent<UIProgressBar>().Value = player.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate();
		// Same 0 to 4 range requirement on the game condition as the other row setters.
		container.GetElement("Info_Condition").gameObject.GetComponent<UIButton>().SetTexture(Resources.Load(m_ConditioinPath[player.m_AIPlayerData.GetPlayerCardInfo().GetGameCondition()]) as Texture2D);
		
		// E.g. current enchant 4 with max 5 gives false, 5 with max 5 gives true.
		bool isMaxEnchanted = 
			player.m_AIPlayerData.GetPlayerCardInfo().GetCurrentEnchant() == player.GetCardBaseInfo().GetMaxEnchant()?true:false;
		
		string strKind = Utility.GetPlayerCardKindFile(player.GetCardBaseInfo().GetKind(), isMaxEnchanted);
		if(strKind != null)
		{
			container.GetElement("Info_Kind").GetComponent<UIButton>().SetTexture(Resources.Load(strKind) as Texture2D);
		}
		
		//로고
		strKind = Utility.GetPlayerLogoFile(player.GetCardBaseInfo().GetCardLogo());
		if(strKind != null)
		{
			container.GetElement("Info_Logo").GetComponent<UIButton>().SetTexture(Resources.Load(strKind) as Texture2D);
		}			
		
		strKind = string.Format("+{0}",player.m_AIPlayerData.GetPlayerCardInfo().GetCurrentEnchant());		
		container.GetTextElement("Info_Enchant_Text").Text = strKind;
		
		string position = null;
		// Same 1-or-101 rule as in SetCurrAttackPlayer for choosing sub or main position.
		if( player.m_AIPlayerData.GetPlayerCardInfo().GetDefensePosition() == 1 || player.m_AIPlayerData.GetPlayerCardInfo().GetDefensePosition() == 101)
		{
			position = Utility.GetCardPositionCompactName((int)player.GetCardBaseInfo().GetSubPosition());
		}
		else
		{
			position = Utility.GetCardPositionCompactName((int)player.GetCardBaseInfo().GetMainPosition());
		}
		
		container.GetTextElement("Info_MainPosition_Text").Text = position;
		
		//상세위치시키기
		m_SubCardInfo.SetActive(true);
	
		// From here each element of the new row takes position and size from its template
		// counterpart; the template group is active only between the SetActive(true) above and the
		// SetActive(false) after the copy.
		container.GetElement("Info_Back").gameObject.GetComponent<UIButton>().transform.position = 
		m_SubPlayerInfoPrefab.m_Slot.transform.position;
		container.GetElement("Info_Back").gameObject.GetComponent<UIButton>().width = 
		m_SubPlayerInfoPrefab.m_Slot.GetComponent<UIButton>().width;
		container.GetElement("Info_Back").gameObject.GetComponent<UIButton>().height = 
		m_SubPlayerInfoPrefab.m_Slot.GetComponent<UIButton>().height;
		
		container.GetElement("Info_Select").gameObject.GetComponent<UIButton>().transform.position = 
		m_SubPlayerInfoPrefab.m_Select.transform.position;
		container.GetElement("Info_Select").gameObject.GetComponent<UIButton>().width = 
		m_SubPlayerInfoPrefab.m_Select.GetComponent<UIButton>().width;
		container.GetElement("Info_Select").gameObject.GetComponent<UIButton>().height = 
		m_SubPlayerInfoPrefab.m_Select.GetComponent<UIButton>().height;
		// New rows start unselected; GetSelectSubPlayer turns the marker on when the row's click
		// zone is the last clicked control.
		container.GetElement("Info_Select").gameObject.SetActive(false);
		
		container.GetElement("Info_Stamina").gameObject.GetComponent<UIProgressBar>().transform.position =
		m_SubPlayerInfoPrefab.m_Stamina.transform.position;
		container.GetElement("Info_Stamina").gameObject.GetComponent<UIProgressBar>().width =
		m_SubPlayerInfoPrefab.m_Stamina.GetComponent<UIProgressBar>().width;
		container.GetElement("Info_Stamina").gameObject.GetComponent<UIProgressBar>().height =
		m_SubPlayerInfoPrefab.m_Stamina.GetComponent<UIProgressBar>().height;
		
		container.GetElement("Info_Grade").gameObject.GetComponent<UIButton>().transform.position =
		m_SubPlayerInfoPrefab.m_Grade.transform.position;
		container.GetElement("Info_Grade").gameObject.GetComponent<UIButton>().width =
		m_SubPlayerInfoPrefab.m_Grade.GetComponent<UIButton>().width;
		container.GetElement("Info_Grade").gameObject.GetComponent<UIButton>().height =
		m_SubPlayerInfoPrefab.m_Grade.GetComponent<UIButton>().height;
		
		container.GetElement("Info_Condition").gameObject.GetComponent<UIButton>().transform.position =
		m_SubPlayerInfoPrefab.m_Condition.transform.position;		
		container.GetElement("Info_Condition").gameObject.GetComponent<UIButton>().width =
		m_SubPlayerInfoPrefab.m_Condition.GetComponent<UIButton>().width;
		container.GetElement("Info_Condition").gameObject.GetComponent<UIButton>().height =
		m_SubPlayerInfoPrefab.m_Condition.GetComponent<UIButton>().height;
		
		container.GetElement("Info_Kind").gameObject.GetComponent<UIButton>().transform.position =
		m_SubPlayerInfoPrefab.m_Kind.transform.position;
		container.GetElement("Info_Kind").gameObject.GetComponent<UIButton>().width =
		m_SubPlayerInfoPrefab.m_Kind.GetComponent<UIButton>().width;
		container.GetElement("Info_Kind").gameObject.GetComponent<UIButton>().height =
		m_SubPlayerInfoPrefab.m_Kind.GetComponent<UIButton>().height;
		
		container.GetElement("Info_Logo").gameObject.GetComponent<UIButton>().transform.position =
		m_SubPlayerInfoPrefab.m_Logo.transform.position;
		container.GetElement("Info_Logo").gameObject.GetComponent<UIButton>().width =
		m_SubPlayerInfoPrefab.m_Logo.GetComponent<UIButton>().width;
		container.GetElement("Info_Logo").gameObject.GetComponent<UIButton>().height =
		m_SubPlayerInfoPrefab.m_Logo.GetComponent<UIButton>().height;
		
		
		// Text elements copy position and character size instead of width and height.
		container.GetTextElement("Info_Enchant_Text").transform.position =
		m_SubPlayerInfoPrefab.m_Enchant.GetComponent<SpriteText>().transform.position;
		container.GetTextElement("Info_Enchant_Text").characterSize =
		m_SubPlayerInfoPrefab.m_Enchant.GetComponent<SpriteText>().characterSize;
		
		container.GetTextElement("Info_MainPosition_Text").transform.position =
		m_SubPlayerInfoPrefab.m_MainPosition.GetComponent<SpriteText>().transform.position;
		container.GetTextElement("Info_MainPosition_Text").characterSize =
		m_SubPlayerInfoPrefab.m_MainPosition.GetComponent<SpriteText>().characterSize;
		
		container.GetTextElement("Info_Grade_Text").transform.position =
		m_SubPlayerInfoPrefab.m_Grade_Text.GetComponent<SpriteText>().transform.position;
		container.GetTextElement("Info_Grade_Text").characterSize =
		m_SubPlayerInfoPrefab.m_Grade_Text.GetComponent<SpriteText>().characterSize;
		
		container.GetTextElement("Info_Name").transform.position =
		m_SubPlayerInfoPrefab.m_Name.GetComponent<SpriteText>().transform.position;
		container.GetTextElement("Info_Name").characterSize =
		m_SubPlayerInfoPrefab.m_Name.GetComponent<SpriteText>().characterSize;
		
		// The template group is hidden again as soon as the copy is done.
		m_SubCardInfo.SetActive(false);
		
		// Adding to the scroll list and to the tracking list in the same call keeps both in the
		// same order.
		m_SubScrollList.GetComponent<UIScrollList>().AddItem(subplayer.m_listContainer);
		m_SubPlayerContainerList.Add(subplayer);
	}
	
	public void AddDefencePlayer(AIPlayer player) 
	{
		// Builds one defence row the same way as AddSubPlayer, from the DefenceCardInfo prefab and
		// the DefenceInfo_* template, with one extra label for the current game position.
		SubPlayerList subplayer = new SubPlayerList();		
		subplayer.m_player = player;	
		subplayer.m_listContainer = Object.Instantiate(Resources.Load("UI/DefenceCardInfo")) as GameObject;
		UIAdjustTool adjust = new UIAdjustTool();		
		adjust.LoadUIInfoInObject("DefenceCardInfo_UIInfo", subplayer.m_listContainer);
				
		UIListItemContainer container = subplayer.m_listContainer.GetComponent<UIListItemContainer>();
		
		//포지션
		string position = null;
		if( player.m_AIPlayerData.GetPlayerCardInfo().GetDefensePosition() == 1  || player.m_AIPlayerData.GetPlayerCardInfo().GetDefensePosition() == 101)
		{
			position = Utility.GetCardPositionCompactName((int)player.GetCardBaseInfo().GetSubPosition());
		}
		else
		{
			position = Utility.GetCardPositionCompactName((int)player.GetCardBaseInfo().GetMainPosition());
		}

		// Same year-trimming rule as in AddSubPlayer, e.g. 2012 gives "12 ".
		container.GetTextElement("DefenceInfo_Name").Text = player.GetCardBaseInfo().GetYear().ToString().Substring(2) + " "+player.GetCardBaseInfo().GetName();
		container.GetTextElement("DefenceInfo_Grade_Text").Text = player.GetCardBaseInfo().GetGrade().ToString();
		container.GetElement("DefenceInfo_Stamina").gameObject.GetComponent<UIProgressBar>().Value = player.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate();
		container.GetElement("DefenceInfo_Condition").gameObject.GetComponent<UIButton>().SetTexture(Resources.Load(m_ConditioinPath[player.m_AIPlayerData.GetPlayerCardInfo().GetGameCondition()]) as Texture2D);
		// This label gets the full position name of the card's current game defence position,
		// while MainPosition_Text below gets the compact name chosen by the 1-or-101 rule.
		container.GetTextElement("DefenceInfo_Position_Text").Text = Utility.GetCardPositionName(player.m_AIPlayerData.GetPlayerCardInfo().GetCurrGameDefensePosition());
		
		// True only when the current enchant equals the card's maximum.
		bool isMaxEnchanted = 
			player.m_AIPlayerData.GetPlayerCardInfo().GetCurrentEnchant() == player.GetCardBaseInfo().GetMaxEnchant()?true:false;
		
		string strKind = Utility.GetPlayerCardKindFile(player.GetCardBaseInfo().GetKind(), isMaxEnchanted);
		if(strKind != null)
		{
			container.GetElement("DefenceInfo_Kind").GetComponent<UIButton>().SetTexture(Resources.Load(strKind) as Texture2D);
		}
		
		//로고
		strKind = Utility.GetPlayerLogoFile(player.GetCardBaseInfo().GetCardLogo());
		if(strKind != null)
		{
			container.GetElement("DefenceInfo_Logo").GetComponent<UIButton>().SetTexture(Resources.Load(strKind) as Texture2D);
		}			
		
		strKind = string.Format("+{0}",player.m_AIPlayerData.GetPlayerCardInfo().GetCurrentEnchant());		
		container.GetTextElement("DefenceInfo_Enchant_Text").Text = strKind;
		
		container.GetTextElement("DefenceInfo_MainPosition_Text").Text = position;
		
		//상세위치시키기
		m_DefenceCardInfo.SetActive(true);
	
		// Layout copy from the DefenceInfo_* template, element by element, while the template
		// group is briefly active.
		container.GetElement("DefenceInfo_Back").gameObject.GetComponent<UIButton>().transform.position = 
		m_DefencePlayerInfoPrefab.m_Slot.transform.position;
		container.GetElement("DefenceInfo_Back").gameObject.GetComponent<UIButton>().width = 
		m_DefencePlayerInfoPrefab.m_Slot.GetComponent<UIButton>().width;
		container.GetElement("DefenceInfo_Back").gameObject.GetComponent<UIButton>().height = 
		m_DefencePlayerInfoPrefab.m_Slot.GetComponent<UIButton>().height;
		
		container.GetElement("DefenceInfo_Select").gameObject.GetComponent<UIButton>().transform.position = 
		m_DefencePlayerInfoPrefab.m_Select.transform.position;
		container.GetElement("DefenceInfo_Select").gameObject.GetComponent<UIButton>().width = 
		m_DefencePlayerInfoPrefab.m_Select.GetComponent<UIButton>().width;
		container.GetElement("DefenceInfo_Select").gameObject.GetComponent<UIButton>().height = 
		m_DefencePlayerInfoPrefab.m_Select.GetComponent<UIButton>().height;
		
		container.GetElement("DefenceInfo_Stamina").gameObject.GetComponent<UIProgressBar>().transform.position =
		m_DefencePlayerInfoPrefab.m_Stamina.transform.position;
		container.GetElement("DefenceInfo_Stamina").gameObject.GetComponent<UIProgressBar>().width =
		m_DefencePlayerInfoPrefab.m_Stamina.GetComponent<UIProgressBar>().width;
		container.GetElement("DefenceInfo_Stamina").gameObject.GetComponent<UIProgressBar>().height =
		m_DefencePlayerInfoPrefab.m_Stamina.GetComponent<UIProgressBar>().height;
		
		container.GetElement("DefenceInfo_Grade").gameObject.GetComponent<UIButton>().transform.position =
		m_DefencePlayerInfoPrefab.m_Grade.transform.position;
		container.GetElement("DefenceInfo_Grade").gameObject.GetComponent<UIButton>().width =
		m_DefencePlayerInfoPrefab.m_Grade.GetComponent<UIButton>().width;
		container.GetElement("DefenceInfo_Grade").gameObject.GetComponent<UIButton>().height =
		m_DefencePlayerInfoPrefab.m_Grade.GetComponent<UIButton>().height;
		
		container.GetElement("DefenceInfo_Condition").gameObject.GetComponent<UIButton>().transform.position =
		m_DefencePlayerInfoPrefab.m_Condition.transform.position;		
		container.GetElement("DefenceInfo_Condition").gameObject.GetComponent<UIButton>().width =
		m_DefencePlayerInfoPrefab.m_Condition.GetComponent<UIButton>().width;
		container.GetElement("DefenceInfo_Condition").gameObject.GetComponent<UIButton>().height =
		m_DefencePlayerInfoPrefab.m_Condition.GetComponent<UIButton>().height;
		
		container.GetElement("DefenceInfo_Kind").gameObject.GetComponent<UIButton>().transform.position =
		m_DefencePlayerInfoPrefab.m_Kind.transform.position;
		container.GetElement("DefenceInfo_Kind").gameObject.GetComponent<UIButton>().width =
		m_DefencePlayerInfoPrefab.m_Kind.GetComponent<UIButton>().width;
		container.GetElement("DefenceInfo_Kind").gameObject.GetComponent<UIButton>().height =
		m_DefencePlayerInfoPrefab.m_Kind.GetComponent<UIButton>().height;
		
		container.GetElement("DefenceInfo_Logo").gameObject.GetComponent<UIButton>().transform.position =
		m_DefencePlayerInfoPrefab.m_Logo.transform.position;
		container.GetElement("DefenceInfo_Logo").gameObject.GetComponent<UIButton>().width =
		m_DefencePlayerInfoPrefab.m_Logo.GetComponent<UIButton>().width;
		container.GetElement("DefenceInfo_Logo").gameObject.GetComponent<UIButton>().height =
		m_DefencePlayerInfoPrefab.m_Logo.GetComponent<UIButton>().height;
		
		
		container.GetTextElement("DefenceInfo_Enchant_Text").transform.position =
		m_DefencePlayerInfoPrefab.m_Enchant.GetComponent<SpriteText>().transform.position;
		container.GetTextElement("DefenceInfo_Enchant_Text").characterSize =
		m_DefencePlayerInfoPrefab.m_Enchant.GetComponent<SpriteText>().characterSize;
		
		container.GetTextElement("DefenceInfo_MainPosition_Text").transform.position =
		m_DefencePlayerInfoPrefab.m_MainPosition.GetComponent<SpriteText>().transform.position;
		container.GetTextElement("DefenceInfo_MainPosition_Text").characterSize =
		m_DefencePlayerInfoPrefab.m_MainPosition.GetComponent<SpriteText>().characterSize;
		
		// Position_Text is placed from the template as well; sub-player rows have no such element.
		container.GetTextElement("DefenceInfo_Position_Text").transform.position =
		m_DefencePlayerInfoPrefab.m_Position_Text.GetComponent<SpriteText>().transform.position;
		container.GetTextElement("DefenceInfo_Position_Text").characterSize =
		m_DefencePlayerInfoPrefab.m_Position_Text.GetComponent<SpriteText>().characterSize;
		
		container.GetTextElement("DefenceInfo_Grade_Text").transform.position =
		m_DefencePlayerInfoPrefab.m_Grade_Text.GetComponent<SpriteText>().transform.position;
		container.GetTextElement("DefenceInfo_Grade_Text").characterSize =
		m_DefencePlayerInfoPrefab.m_Grade_Text.GetComponent<SpriteText>().characterSize;
		
		container.GetTextElement("DefenceInfo_Name").transform.position =
		m_DefencePlayerInfoPrefab.m_Name.GetComponent<SpriteText>().transform.position;
		container.GetTextElement("DefenceInfo_Name").characterSize =
		m_DefencePlayerInfoPrefab.m_Name.GetComponent<SpriteText>().characterSize;

		m_DefenceCardInfo.SetActive(false);		
		
		// Scroll list and m_CurrDefenceContainerList grow together so they keep the same order.
		m_DefencePlayerList.GetComponent<UIScrollList>().AddItem(subplayer.m_listContainer);
		m_CurrDefenceContainerList.Add(subplayer);
	}

	/// <summary>
	/// Marks the pitcher wherever he appears (attack rows, pitcher row or defence list) and shows
	/// his card on the equipped side.
	/// </summary>
	public void SetDefaultSelectCurrPitcher(AIPlayer player)
	{		
		SetSelectPlayer(player);		
		DisplayPlayerInfo(true, player.m_AIPlayerData.GetPlayerCardInfo());
	}
	
	/// <summary>
	/// Fills the fixed pitcher row; unlike the attack rows it does not toggle widget visibility,
	/// and both the position label and the main-position label receive the same compact position
	/// string.
	/// </summary>
	public void SetCurrPitcher(AIPlayer player)
	{
		//포지션은 무조건 부포지션이다!		
		string position = Utility.GetCardPositionCompactName(
			(int)player.GetCardBaseInfo().GetSubPosition());
		
		//이름		
		m_CurrPitcher.m_Name.GetComponent<SpriteText>().Text = player.GetCardBaseInfo().GetYear().ToString().Substring(2) + " "+player.GetCardBaseInfo().GetName();
		
		//등급
		m_CurrPitcher.m_Grade_Text.GetComponent<SpriteText>().Text = player.GetCardBaseInfo().GetGrade().ToString();
						
		//체력
		m_CurrPitcher.m_Stamina.GetComponent<UIProgressBar>().Value = player.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate();
			
		//컨디션
		((UIButton)m_CurrPitcher.m_Condition.GetComponent<UIButton>()).SetTexture(Resources.Load(m_ConditioinPath[player.m_AIPlayerData.GetPlayerCardInfo().GetGameCondition()]) as Texture2D);
		
		//포지션
		m_CurrPitcher.m_Position_Text.GetComponent<SpriteText>().Text = position;
		
		//종류
		bool isMaxEnchanted = 
			player.m_AIPlayerData.GetPlayerCardInfo().GetCurrentEnchant() == player.GetCardBaseInfo().GetMaxEnchant()?true:false;
		
		// Kind and logo textures follow the same rule as the attack rows: a null file name leaves
		// the current texture.
		string strKind = Utility.GetPlayerCardKindFile(player.GetCardBaseInfo().GetKind(), isMaxEnchanted);
		if(strKind != null)
		{
			((UIButton)m_CurrPitcher.m_Kind.GetComponent<UIButton>()).SetTexture(Resources.Load(strKind) as Texture2D);
		}
		
		//로고
		strKind = Utility.GetPlayerLogoFile(player.GetCardBaseInfo().GetCardLogo());
		if(strKind != null)
		{
			((UIButton)m_CurrPitcher.m_Logo.GetComponent<UIButton>()).SetTexture(Resources.Load(strKind) as Texture2D);
		}			

		//강화치			
		strKind = string.Format("+{0}", player.m_AIPlayerData.GetPlayerCardInfo().GetCurrentEnchant());
		// E.g. current enchant 7 gives "+7".
		m_CurrPitcher.m_Enchant.GetComponent<SpriteText>().Text = strKind;
		
		//메인포지션
		m_CurrPitcher.m_MainPosition.GetComponent<SpriteText>().Text = position;
		
		// Stored so SetSelectPlayer can recognise the pitcher row by reference.
		m_CurrPitcher.m_player = player;
	}	
	
	//선수판정체크
	public void SetSelectPlayer(AIPlayer player)
	{
		// Matching is by reference across all three places: each attack row, the pitcher row and
		// each defence list item has its Select marker on exactly when its stored player is the
		// given one.
		for(int i = 0; i < 4; ++i)
		{
			if(m_CurrAttackPlayer[i].m_player == player)
			{
				m_CurrAttackPlayer[i].m_Select.SetActive(true);
			}
			else
			{
				m_CurrAttackPlayer[i].m_Select.SetActive(false);
			}
		}
		
		if(m_CurrPitcher.m_player == player)
		{
			m_CurrPitcher.m_Select.SetActive(true);
		}
		else
		{
			m_CurrPitcher.m_Select.SetActive(false);
		}
		
		for (int i = 0; i < m_CurrDefenceContainerList.Count; i++) 
		{
			UIListItemContainer container = m_CurrDefenceContainerList[i].m_listContainer.GetComponent<UIListItemContainer>();
			if(m_CurrDefenceContainerList[i].m_player == player)
			{
				// For the matching defence item the list's own click handling is also run on its
				// click zone, the same path a tap on that row takes.
				container.GetElement("DefenceInfo_Select").gameObject.SetActive(true);
				
				//생각해보니 여기서 직접 리스트아이템 정보출력을 하네..
				m_DefencePlayerList.GetComponent<UIScrollList>().DidClick(
				(IUIObject)container.GetElement("DefenceInfo_ClickZone"));
			}
			else
			{
				container.GetElement("DefenceInfo_Select").gameObject.SetActive(false);
			}
		}		
		
	}
	
	//선수리스트에서 선수선택
	public void SelectDefencePlayer()
	{
		// GetSelectDefence moves the defence markers to the clicked item and turns off the pitcher
		// marker; when the click matched no item it returns null and no card is shown.
		SubPlayerList subPlayerList = GetSelectDefence();
		if(subPlayerList == null)
		{
			return;
		}
		
		// 선수카드정보 디테일 뿌려주는 부분
		IUIObject clickZone = m_DefencePlayerList.GetComponent<UIScrollList>().LastClickedControl;
		// The sub-player tabs are switched to the batter side before the selected card is shown on
		// the equipped side.
		OnPitcherTab(false);
		DisplayPlayerInfo(true, subPlayerList.m_player.m_AIPlayerData.GetPlayerCardInfo());
	}	

	public void ClearSelectBatterInfo()
	{
	}
	
	public void SelectSubPlayer()
	{
		// The clicked reserve player goes to the inventory side, which enables the change button
		// once an equipped card is also shown and the position check passes.
		AIPlayer playerList = GetSelectSubPlayer();
		if( playerList == null)
			return;
		
		// 선수 정보 보여 주는 부분
		DisplayPlayerInfo(false, playerList.m_AIPlayerData.GetPlayerCardInfo());		
	}
	
	public void ClearSelectPitcherInfo()
	{
	}
		
	//공격시 선수정보
	public AIATK_PLAYER_ROLE GetSelectAttackPlayer()
	{
		// Selection is read back from marker visibility: the first row whose Select object is
		// active wins, and eAAPR_NONE is returned when none is.
		for(int i = 0; i < 4; ++i)
		{
			if(m_CurrAttackPlayer[i].m_Select.activeSelf)
			{
				return (AIATK_PLAYER_ROLE)i;
			}
		}
		
		return AIATK_PLAYER_ROLE.eAAPR_NONE;
	}
	
	//수비시 선수정보
	public bool IsSelectPitcher()
	{
		// True exactly when the pitcher row's marker is active; a click on a defence list item
		// turns it off through GetSelectDefence.
		if(m_CurrPitcher.m_Select.activeSelf) 
		{
			return true;
		}
		
		return false;
	}
	
	public SubPlayerList GetSelectDefence()
	{
		// The click target is the list's last clicked control; the first loop turns off every
		// marker, so at most one is on after the second loop.
		GameObject clickZone = m_DefencePlayerList.GetComponent<UIScrollList>().LastClickedControl.gameObject;

		for (int i = 0; i < m_CurrDefenceContainerList.Count; i++) 
		{
			UIListItemContainer container = m_CurrDefenceContainerList[i].m_listContainer.GetComponent<UIListItemContainer>();
			container.GetElement("DefenceInfo_Select").gameObject.SetActive(false);
		}
	
		for (int i = 0; i < m_CurrDefenceContainerList.Count; i++) 
		{
			UIListItemContainer container = m_CurrDefenceContainerList[i].m_listContainer.GetComponent<UIListItemContainer>();
			// Rows are identified by comparing their click zone object with the clicked object.
			if(container.GetElement("DefenceInfo_ClickZone").gameObject == clickZone)
			{
				container.GetElement("DefenceInfo_Select").gameObject.SetActive(true);	
				m_CurrPitcher.m_Select.SetActive(false);
				// The matched entry's m_Popup is set to false before it is returned.
				m_CurrDefenceContainerList[i].m_Popup = false;
				return m_CurrDefenceContainerList[i];
			}
		}
		
		return null;
	}
	
	public AIPlayer GetSelectSubPlayer()
	{
		// Returns null before any marker changes when nothing has been clicked yet; otherwise
		// works like GetSelectDefence but leaves the pitcher marker alone.
		IUIObject uiObject = m_SubScrollList.GetComponent<UIScrollList>().LastClickedControl;
		// 튕김 문제는 아니지만 가끔출력되는 방어문이다.
		if( uiObject == null)
			return null;
		GameObject clickZone = uiObject.gameObject;

		for (int i = 0; i < m_SubPlayerContainerList.Count; i++) 
		{
			UIListItemContainer container = m_SubPlayerContainerList[i].m_listContainer.GetComponent<UIListItemContainer>();
			container.GetElement("Info_Select").gameObject.SetActive(false);
		}
	
		for (int i = 0; i < m_SubPlayerContainerList.Count; i++) 
		{
			UIListItemContainer container = m_SubPlayerContainerList[i].m_listContainer.GetComponent<UIListItemContainer>();
			if(container.GetElement("Info_ClickZone").gameObject == clickZone)
			{
				container.GetElement("Info_Select").gameObject.SetActive(true);	
				return m_SubPlayerContainerList[i].m_player;
			}
		}

		// If the click was not on any row's click zone, all markers are now off and null is
		// returned.
		return null;
	}
	
	public void ClearDefence()
	{
		// Tracking list and scroll list are emptied together so they stay in step.
		m_CurrDefenceContainerList.Clear();
		m_DefencePlayerList.GetComponent<UIScrollList>().ClearList(true);
	}
	
	public void ClearSubPlayer()
	{
		// Tracking list and scroll list are emptied together so they stay in step.
		m_SubPlayerContainerList.Clear();
		m_SubScrollList.GetComponent<UIScrollList>().ClearList(true);
	}
					
	/// <summary>
	/// Decides whether the equipped and inventory cards may be swapped. Both sides must be shown;
	/// the inventory card's main position comes from a BPlayerCardBaseInfo built from its card ID.
	/// If the equipped card's current game defence position is 1, the inventory card must have main
	/// position eBPDP_PITCHER; otherwise it must not. E.g. equipped position 1 with a non-pitcher
	/// inventory card gives false.
	/// </summary>
	bool CheckChangePlayerPosition()
	{
		if(m_EquipPlayerCard == null) return false;
		if(m_InvenPlayerCard == null) return false;

		BPlayerCardBaseInfo cardbaseinfo = new BPlayerCardBaseInfo();
		cardbaseinfo.initialize(m_InvenPlayerCard.GetCardID());
		
		if(m_EquipPlayerCard.GetCurrGameDefensePosition() == 1)
		{
			if(cardbaseinfo.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER)
			{
				return false;
			}
		}
		else
		{
			if(cardbaseinfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
			{
				return false;
			}
		}
	
		return true;
	}
	
	public void DisplayPlayerInfo(bool bEquip, PlayerCard cardinfo)
	{
		// The chosen side's front and back displays are activated, filled with the same card and
		// moved to their anchors, and the card is stored for the swap check.
		if(bEquip)
		{			
			m_EquipPlayerCard_Front.SetActive(true);
			m_EquipPlayerCard_Front.DisplayPlayerCard(cardinfo);
			m_EquipPlayerCard_Front.AdjustPos(m_EquipPlayerCardInfoPos.transform.position);
			
			m_EquipPlayerCard_Back.SetActive(true);
			m_EquipPlayerCard_Back.DisplayPlayerCard(cardinfo);
			m_EquipPlayerCard_Back.AdjustPos(m_EquipPlayerCardInfoPos_Back.transform.position);
		
			m_EquipPlayerCard = cardinfo;
		}
		else
		{
			m_InvenPlayerCard_Front.SetActive(true);
			m_InvenPlayerCard_Front.DisplayPlayerCard(cardinfo);
			m_InvenPlayerCard_Front.AdjustPos(m_InvenPlayerCardInfoPos.transform.position);
			
			m_InvenPlayerCard_Back.SetActive(true);
			m_InvenPlayerCard_Back.DisplayPlayerCard(cardinfo);
			m_InvenPlayerCard_Back.AdjustPos(m_InvenPlayerCardInfoPos_Back.transform.position);
				
			m_InvenPlayerCard = cardinfo;
		}
		
		// The button state is recomputed on every call; with only one side shown the check returns
		// false and the button is disabled.
		SetEnableCardChangeButton(CheckChangePlayerPosition());
	}
	
	public void DeactivePlayerCard(bool bEquip)
	{
		// Hides one side and forgets its card; the change button is disabled in both branches
		// because a swap needs both sides.
		if(bEquip)
		{
			m_EquipPlayerCard_Front.SetActive(false);
			m_EquipPlayerCard_Back.SetActive(false);
			m_EquipPlayerCard = null;
		}
		else
		{
			m_InvenPlayerCard_Front.SetActive(false);	
			m_InvenPlayerCard_Back.SetActive(false);
			m_InvenPlayerCard = null;
		}
		SetEnableCardChangeButton(false);
	}
	
	public void SetEnableCardChangeButton(bool enable)
	{
		// Sole writer of the change button's enabled state in this class, called from
		// DisplayPlayerInfo and DeactivePlayerCard.
		m_CardChangeButton.GetComponent<UIButton>().controlIsEnabled = enable;
	}
	
	
	public void OnPitcherTab(bool on)
	{
		// Stores the flag, turns on the chosen tab's radio button, and dims the other tab's label
		// to alpha 0.15 while the chosen label is fully opaque.
		m_OnPitcherTab = on;
		if(m_OnPitcherTab)
		{
			m_SubPlayerPitcherTab.GetComponent<UIRadioBtn>().Value = true;			
			m_SubPlayerBatterTabText.GetComponent<SpriteText>().Color = new Color(1,1,1,0.15f);
			m_SubPlayerPitcherTabText.GetComponent<SpriteText>().Color = new Color(1,1,1,1);
			
		}
		else
		{
			m_SubPlayerBatterTab.GetComponent<UIRadioBtn>().Value = true;
			m_SubPlayerPitcherTabText.GetComponent<SpriteText>().Color = new Color(1,1,1,0.15f);
			m_SubPlayerBatterTabText.GetComponent<SpriteText>().Color = new Color(1,1,1,1);
		}
	}
	
	public bool IsPitcherTab()
	{
		return m_OnPitcherTab;
	}
	
	public void ShowPitcherTab(bool show)
	{
		// Only the pitcher tab and its label are hidden or shown; m_OnPitcherTab and the radio
		// state are left as they were.
		m_SubPlayerPitcherTab.SetActive(show);		
		m_SubPlayerPitcherTabText.SetActive(show);		
	}
	
    void Start()
    {
		
	}
	
	void Update()
	{
	}		
}
