// Stands in for what the scenes' saved data gave their controls and the snapshot does not hold:
// which script method a tap on a button runs (the control's scriptWithMethodToInvoke and
// methodToInvoke, set in the scene, not in code). Each row names the level, the object (path from
// the root), the script class on the level's manager object and the method; the method is one the
// scripts never call themselves (private, no callers), so only a tap reaches it.
// The object names the scripts do not look up (TeamNameBtn, GameStart_ConnectBtn) are this
// stand-in's own. A sixth column gives a radio button its radio group (tabs lit one at a time).
// A row whose first column is a prefab path wires a control of that prefab to a script on the
// prefab's root object (WirePrefab).
using System;
using System.Collections.Generic;
using UnityEngine;

public static class UIKitSceneWiring
{
	static readonly string[][] s_Rows =
	{
		new[] { "LogoScene", "DataBackupPopup/DataBackup_BackupBtn", "LogoSceneManager", "OnDataBackUpBtn" },
		new[] { "LogoScene", "DataBackupPopup/DataBackup_CreateTeamBtn", "LogoSceneManager", "OnCreateTeamBtn" },
		new[] { "LogoScene", "GameStartPopup/GameStart_GuestBtn", "LogoSceneManager", "OnGuestConnectBtn" },
		new[] { "LogoScene", "GameStartPopup/GameStart_ConnectBtn", "LogoSceneManager", "OnFentemexConnectBtn" },
		new[] { "PreLoadingScene", "Touch", "PreLoadingSceneManager", "GameStart" },
		new[] { "PreLoadingScene", "Privacybtn", "PreLoadingSceneManager", "OnPrivacyBtn" },
		// the shared UI's buttons (kept across levels with GlobalUIManager; StarChargeButton, GoldChargeButton and
		// PaymentCloseButton are this stand-in's names: no script names them)
		new[] { "PreLoadingScene", "GlobalUIManager/ShortcutGroup/Shortcut_BackButton", "GlobalUIManager", "onBackButton" },
		new[] { "PreLoadingScene", "GlobalUIManager/ShortcutGroup/Shortcut_HelpButton", "GlobalUIManager", "onHelpButton" },
		new[] { "PreLoadingScene", "GlobalUIManager/ShortcutGroup/Shortcut_TeamButton", "GlobalUIManager", "onTeamButton" },
		new[] { "PreLoadingScene", "GlobalUIManager/ShortcutGroup/Shortcut_ShopButton", "GlobalUIManager", "onShopButton" },
		new[] { "PreLoadingScene", "GlobalUIManager/ShortcutGroup/Shortcut_RankingButton", "GlobalUIManager", "onRankingButton" },
		new[] { "PreLoadingScene", "GlobalUIManager/ShortcutGroup/Shortcut_MailButton", "GlobalUIManager", "onMailButton" },
		new[] { "PreLoadingScene", "GlobalUIManager/ShortcutGroup/Shortcut_TutorialButton", "GlobalUIManager", "onTutorialButton" },
		new[] { "PreLoadingScene", "GlobalUIManager/ShortcutGroup/Shortcut_SettingButton", "GlobalUIManager", "onSettingButton" },
		new[] { "PreLoadingScene", "GlobalUIManager/ShortcutGroup/Shortcut_MissionButton", "GlobalUIManager", "onMissionButton" },
		new[] { "PreLoadingScene", "GlobalUIManager/TopBarGroup/StarChargeButton", "GlobalUIManager", "OnStarChargeButton" },
		new[] { "PreLoadingScene", "GlobalUIManager/TopBarGroup/GoldChargeButton", "GlobalUIManager", "OnGoldChargeButton" },
		new[] { "PreLoadingScene", "GlobalUIManager/PaymentGroup/PaymentCloseButton", "GlobalUIManager", "OnCloseButton" },
		new[] { "PreLoadingScene", "GlobalUIManager/PaymentGroup/PaymentGoldGroup/Gold1Button", "GlobalUIManager", "OnChargeGold1Button" },
		new[] { "PreLoadingScene", "GlobalUIManager/PaymentGroup/PaymentGoldGroup/Gold2Button", "GlobalUIManager", "OnChargeGold2Button" },
		new[] { "PreLoadingScene", "GlobalUIManager/PaymentGroup/PaymentGoldGroup/Gold3Button", "GlobalUIManager", "OnChargeGold3Button" },
		new[] { "PreLoadingScene", "GlobalUIManager/PaymentGroup/PaymentGoldGroup/Gold4Button", "GlobalUIManager", "OnChargeGold4Button" },
		new[] { "PreLoadingScene", "GlobalUIManager/PaymentGroup/PaymentGoldGroup/Gold5Button", "GlobalUIManager", "OnChargeGold5Button" },
		new[] { "PreLoadingScene", "GlobalUIManager/PaymentGroup/PaymentGoldGroup/Gold6Button", "GlobalUIManager", "OnChargeGold6Button" },
		new[] { "PreLoadingScene", "GlobalUIManager/PaymentGroup/PaymentStarGroup/Star1Button", "GlobalUIManager", "OnChargeStar1Button" },
		new[] { "PreLoadingScene", "GlobalUIManager/PaymentGroup/PaymentStarGroup/Star2Button", "GlobalUIManager", "OnChargeStar2Button" },
		new[] { "PreLoadingScene", "GlobalUIManager/PaymentGroup/PaymentStarGroup/Star3Button", "GlobalUIManager", "OnChargeStar3Button" },
		new[] { "PreLoadingScene", "GlobalUIManager/PaymentGroup/PaymentStarGroup/Star4Button", "GlobalUIManager", "OnChargeStar4Button" },
		new[] { "PreLoadingScene", "GlobalUIManager/PaymentGroup/PaymentStarGroup/Star5Button", "GlobalUIManager", "OnChargeStar5Button" },
		new[] { "PreLoadingScene", "GlobalUIManager/PaymentGroup/PaymentStarGroup/Star6Button", "GlobalUIManager", "OnChargeStar6Button" },
		new[] { "ShopScene", "UIBtnCardItem", "ShopSceneManager", "OnChangeCardItem", "UIRadioBtn", "1" },
		new[] { "ShopScene", "UIBtnFunctionItem", "ShopSceneManager", "OnChangeFunctionItem", "UIRadioBtn", "1" },
		new[] { "ShopScene", "UIBtnPopularItem", "ShopSceneManager", "OnChangePopularItem", "UIRadioBtn", "1" },
		new[] { "ShopScene", "UIBtnTeamItem", "ShopSceneManager", "OnChangeTeamItem", "UIRadioBtn", "1" },
		new[] { "ShopScene", "UIBtnMileageItem", "ShopSceneManager", "OnChangeMileageItem", "UIRadioBtn", "1" },
		new[] { "ShopScene", "BtnProductBtn", "ShopSceneManager", "OnBuyProduct" },
		new[] { "GameOptionScene", "BgSoundVolumeSlider", "GameOptionSceneManager", "OnBgSoundVolumeSlider", "UISlider" },
		new[] { "GameOptionScene", "EffectSoundVolumeSlider", "GameOptionSceneManager", "OnEffectSoundVolumeSlider", "UISlider" },
		new[] { "GameOptionScene", "AutoContactButton", "GameOptionSceneManager", "OnAutoContactButton", "UIStateToggleBtn" },
		new[] { "GameOptionScene", "PushButton", "GameOptionSceneManager", "OnPushButton", "UIStateToggleBtn" },
		new[] { "GameOptionScene", "VibrationButton", "GameOptionSceneManager", "OnVibrationButton", "UIStateToggleBtn" },
		new[] { "GameOptionScene", "InitLeagueButton", "GameOptionSceneManager", "OnInitLeagueButton" },
		new[] { "GameOptionScene", "InitTeamButton", "GameOptionSceneManager", "OnInitTeamButton" },
		new[] { "GameOptionScene", "UseItem_OK", "GameOptionSceneManager", "OnUseItem_OKButton" },
		new[] { "GameOptionScene", "UseItem_Buy", "GameOptionSceneManager", "OnUseItem_BuyButton" },
		new[] { "GameOptionScene", "UseItem_Cancle", "GameOptionSceneManager", "OnUseItem_CancleButton" },
		new[] { "GameOptionScene", "InitLeague_OK", "GameOptionSceneManager", "OnInitLeague_OKButton" },
		new[] { "GameOptionScene", "InitLeague_Cancle", "GameOptionSceneManager", "OnInitLeague_CancleButton" },
		new[] { "TeamManagementScene", "LineupRadioBtn", "TeamManagementSceneManager", "OnLineupRadioBtn", "UIRadioBtn", "2" },
		new[] { "TeamManagementScene", "EntryRadioBtn", "TeamManagementSceneManager", "OnEntryRadioBtn", "UIRadioBtn", "2" },
		new[] { "TeamManagementScene", "CardMixRadioBtn", "TeamManagementSceneManager", "OnPlayerCardMixRadioBtn", "UIRadioBtn", "2" },
		new[] { "TeamManagementScene", "TeamItemRadioBtn", "TeamManagementSceneManager", "OnTeamItemRadioBtn", "UIRadioBtn", "2" },
		new[] { "TeamManagementScene", "LineUp_BatterBtn", "TeamManagementSceneManager", "OnLineup_BatterBtn", "UIRadioBtn", "3" },
		new[] { "TeamManagementScene", "LineUp_PitcherBtn", "TeamManagementSceneManager", "OnLineup_PitcherBtn", "UIRadioBtn", "3" },
		new[] { "TeamManagementScene", "ChangeLineUpBtn", "TeamManagementSceneManager", "OnChangeLineupBtn" },
		new[] { "TeamManagementScene", "PitcherSlot1", "TeamManagementSceneManager", "OnLineupPitcherSlot1Btn" },
		new[] { "TeamManagementScene", "PitcherSlot2", "TeamManagementSceneManager", "OnLineupPitcherSlot2Btn" },
		new[] { "TeamManagementScene", "ConditionUpBtn", "TeamManagementSceneManager", "OnConditionUpBtn" },
		new[] { "TeamManagementScene", "StaminaUpBtn", "TeamManagementSceneManager", "OnStaminaUpBtn" },
		new[] { "TeamManagementScene", "UseItemPopup_OK", "TeamManagementSceneManager", "OnUseItem_OKButton" },
		new[] { "TeamManagementScene", "TeamItem_InvenList", "TeamManagementSceneManager", "OnSelectItemInven", "UIScrollList" },
		new[] { "TeamManagementScene", "FourSlotInvenList", "TeamManagementSceneManager", "OnSelect_FourSlotInven", "UIScrollList" },
		new[] { "TeamManagementScene", "CardRandomMix_InvenChangeToggleBtn", "TeamManagementSceneManager", "OnRandomMix_InvenChangeBtn", "UIStateToggleBtn" },
		new[] { "TeamManagementScene", "CardRandomMix_MixBtn", "TeamManagementSceneManager", "OnRandomMix_NormalBtn" },
		new[] { "TeamManagementScene", "UseItemPopup_Cancle", "TeamManagementSceneManager", "OnUseItem_CancleButton" },
		// card enchant (from a starting card of the entry page), upgrade mix and the lineup's team decks
		new[] { "TeamManagementScene", "EntryMemberSP1_ClickZone", "TeamManagementSceneManager", "OnEntry_MemberSP1_Click" },
		new[] { "TeamManagementScene", "Entry_Starting_EnchantBtn", "TeamManagementSceneManager", "OnEntry_StartingCardEnchantBtn" },
		new[] { "TeamManagementScene", "Entry_Inven_EnchantBtn", "TeamManagementSceneManager", "OnEntry_InvenEnchantBtn" },
		new[] { "TeamManagementScene", "PlayerCardEnchant_InvenChangeToggleBtn", "TeamManagementSceneManager", "OnCardEnchantInvenChangeToggleBtn", "UIStateToggleBtn" },
		new[] { "TeamManagementScene", "PlayerCardEnchant_AddExpBtn", "TeamManagementSceneManager", "OnAddExpBtn" },
		new[] { "TeamManagementScene", "PlayerCardEnchant_EnchantBtn", "TeamManagementSceneManager", "OnEnchantTryBtn" },
		new[] { "TeamManagementScene", "PlayerCardEnchant_ReturnBtn", "TeamManagementSceneManager", "OnReturnBtn" },
		new[] { "TeamManagementScene", "EnchantTryPopup_Stat1", "TeamManagementSceneManager", "OnEnchantPopup_SelectedStat1", "UIRadioBtn", "4" },
		new[] { "TeamManagementScene", "EnchantTryPopup_Stat2", "TeamManagementSceneManager", "OnEnchantPopup_SelectedStat2", "UIRadioBtn", "4" },
		new[] { "TeamManagementScene", "EnchantTryPopup_Stat3", "TeamManagementSceneManager", "OnEnchantPopup_SelectedStat3", "UIRadioBtn", "4" },
		new[] { "TeamManagementScene", "EnchantTryPopup_Stat4", "TeamManagementSceneManager", "OnEnchantPopup_SelectedStat4", "UIRadioBtn", "4" },
		new[] { "TeamManagementScene", "EnchantTryPopup_Stat5", "TeamManagementSceneManager", "OnEnchantPopup_SelectedStat5", "UIRadioBtn", "4" },
		new[] { "TeamManagementScene", "EnchantTryPopup_OK", "TeamManagementSceneManager", "OnEnchantPopup_OKBtn" },
		new[] { "TeamManagementScene", "EnchantTryPopup_Cancle", "TeamManagementSceneManager", "OnEnchantPopup_CancleBtn" },
		new[] { "TeamManagementScene", "Eff_Card_Enchant_OK", "TeamManagementSceneManager", "OnEffCardEnchantExitBtn" },
		new[] { "TeamManagementScene", "CardRandomMix_MixType_Upgrade", "TeamManagementSceneManager", "OnPlayerCardMix_UpgradeMixTab", "UIRadioBtn", "5" },
		new[] { "TeamManagementScene", "CardUpgradeMix_MixType_Random", "TeamManagementSceneManager", "OnPlayerCardMix_RandomMixTab", "UIRadioBtn", "6" },
		new[] { "TeamManagementScene", "CardUpgradeMix_InvenChangeToggleBtn", "TeamManagementSceneManager", "OnUpgradeMix_InvenChangeBtn", "UIStateToggleBtn" },
		new[] { "TeamManagementScene", "CardUpgradeMix_MixBtn", "TeamManagementSceneManager", "OnUpgradeMix_NormalBtn" },
		new[] { "TeamManagementScene", "CardUpgradeMix_CashMixBtn", "TeamManagementSceneManager", "OnUpgradeMix_CashBtn" },
		new[] { "TeamManagementScene", "Eff_Card_Add_two_Success_OK", "TeamManagementSceneManager", "OnEffCardUpgradeMixExitBtn" },
		new[] { "TeamManagementScene", "Eff_Card_Add_two_fail_OK", "TeamManagementSceneManager", "OnEffCardUpgradeMixExitBtn" },
		new[] { "TeamManagementScene", "LineUp_TeamDeckBtn", "TeamManagementSceneManager", "OnLineup_TeamDeckBtn", "UIRadioBtn", "3" },
		new[] { "TeamManagementScene", "TeamDeckApplyBtn", "TeamManagementSceneManager", "OnTeamDeckApplyButton" },
		new[] { "TeamManagementScene", "TeamDeckRemoveBtn", "TeamManagementSceneManager", "OnTeamDeckRemoveButton" },
		new[] { "TeamCreateScene", "CreateBtn", "TeamCreateSceneManager", "OnCreateCompleteButton" },
		new[] { "TeamCreateScene", "TeamNameBtn", "TeamCreateSceneManager", "OnCreateTeamNameButton" },
		new[] { "SinglePlayMenuScene", "ExercisePlayButton", "SinglePlayMenuSceneManager", "OnExercisePlayButton" },
		new[] { "SinglePlayMenuScene", "HomerunButton", "SinglePlayMenuSceneManager", "OnHomerunButton" },
		new[] { "SinglePlayMenuScene", "LeagueButton", "SinglePlayMenuSceneManager", "OnLeagueButton" },
		new[] { "SinglePlayMenuScene", "NetworkButton", "SinglePlayMenuSceneManager", "OnNetworkButton" },
		new[] { "SinglePlayMenuScene", "TeamDeckButton", "SinglePlayMenuSceneManager", "OnTeamDeckButton" },
		// battle lobby; BattleModeEnter, RankingBtn and Search_TeamNameBtn are this stand-in's names
		new[] { "Network_MainScene", "BattleModeEnter", "Network_MainSceneManager", "OnEnterBatterMode" },
		new[] { "Network_MainScene", "RankingBtn", "Network_MainSceneManager", "ToggleRankList" },
		new[] { "Network_MainScene", "SearchBtn", "Network_MainSceneManager", "ActiveSearchPopup" },
		new[] { "Network_MainScene", "ExhibitionModeEnter", "Network_MainSceneManager", "ActiveSearchPopup2" },
		new[] { "Network_MainScene", "SearchPopup/Search_TeamNameBtn", "Network_MainSceneManager", "OnTextInputKey" },
		new[] { "Network_MainScene", "SearchPopup_SearchBtn", "Network_MainSceneManager", "OnSearchButton" },
		new[] { "Network_MainScene", "SearchPopup_RandomBtn", "Network_MainSceneManager", "_REQ_BATTLE_RANDOMENEMY" },
		new[] { "Network_MainScene", "SearchPopup_CancelBtn", "Network_MainSceneManager", "DeActiveSearchPopup" },
		new[] { "Network_MainScene", "SearchPopup_CancelBtn2", "Network_MainSceneManager", "DeActiveSearchPopup" },
		new[] { "Network_MainScene", "SearchResultPopup_OKBtn", "Network_MainSceneManager", "CloseSearchResultPopup" },
		new[] { "Network_MainScene", "SearchResult_Elem_MatchBtn", "Network_MainSceneManager", "MatchWithSearchResult" },
		new[] { "Network_MainScene", "ExhibitionMatchPopup_OKBtn", "Network_MainSceneManager", "StartExhibition" },
		new[] { "Network_MainScene", "ExhibitionMatchPopup_CancelBtn", "Network_MainSceneManager", "DeactiveExhibitionPopup" },
		new[] { "Network_MainScene", "BattleTicketChargeBtn", "Network_MainSceneManager", "OnTicketChargeButton" },
		// battle mode; BattleModeNextEnemy_Lineup opens the next opponent's lineup
		new[] { "Network_BattleModeScene", "GameStartButton", "Network_BattleModeSceneManager", "OnStartButton" },
		new[] { "Network_BattleModeScene", "BattleModeNextEnemy_Lineup", "Network_BattleModeSceneManager", "ActvieNextMatchPopup" },
		new[] { "Network_BattleModeScene", "RevengeListButton", "Network_BattleModeSceneManager", "OnRevengeListButton" },
		new[] { "Network_BattleModeScene", "HistoryListButton", "Network_BattleModeSceneManager", "OnHistoryListButton" },
		new[] { "Network_BattleModeScene", "PointTableButton", "Network_BattleModeSceneManager", "ActivePointPopup" },
		new[] { "Network_BattleModeScene", "BattleTicketChargeBtn", "Network_BattleModeSceneManager", "OnTicketChargeButton" },
		new[] { "Network_BattleModeResultScene", "NextButton", "Network_BattleModeResultSceneManager", "OnNextButton" },
		// SelectCompleteButton and PlayGameButton (whose label is PlayGameText) are this stand-in's names
		new[] { "OtherTeamSelectScene", "SelectCompleteButton", "OtherTeamSelectSceneManager", "OnSelectCompleteButton" },
		new[] { "PlaySettingScene", "PlayGameButton", "PlaySettingSceneManager", "OnPlayButton" },
		// the play types offered for a league match (the scene's league button group)
		new[] { "PlaySettingScene", "AllPlayButton", "PlaySettingSceneManager", "OnAllPlayButton", "UIRadioBtn", "7" },
		new[] { "PlaySettingScene", "AttackPlayButton", "PlaySettingSceneManager", "OnAttackPlayButton", "UIRadioBtn", "7" },
		new[] { "PlaySettingScene", "AIPlayButton", "PlaySettingSceneManager", "OnAIPlayButton", "UIRadioBtn", "7" },
		new[] { "PlaySettingScene", "ChancePlayButton", "PlaySettingSceneManager", "OnChancePlayButton", "UIRadioBtn", "7" },
		new[] { "PlaySettingScene", "AutoPlayButton", "PlaySettingSceneManager", "OnAutoPlayButton", "UIRadioBtn", "7" },
		// the home-run derby's line-up: start with the batter picked in BatterList, or back to the menu
		new[] { "HitLocalScene", "LineupStartButton", "HitLocalSceneManager", "OnStart" },
		new[] { "HitLocalScene", "LineupMainMenuButton", "HitLocalSceneManager", "OnMainMenuButton" },
		// the derby's menu button in play, and its menu's buttons (named here after their labels MenuString...)
		new[] { "HitLocalScene", "UIMenuButton", "HitLocalSceneManager", "OnMenuButton" },
		new[] { "HitLocalScene", "UILayerMenu/MenuBatterSelButton", "HitLocalSceneManager", "OnBatterReselectButton" },
		new[] { "HitLocalScene", "UILayerMenu/MenuMainMenuButton", "HitLocalSceneManager", "OnMainMenuButton" },
		new[] { "HitLocalScene", "UILayerMenu/MenuRestartButton", "HitLocalSceneManager", "OnRestartButton" },
		new[] { "HitLocalScene", "UILayerMenu/MenuReturnButton", "HitLocalSceneManager", "OnMenuCloseButton" },
		// League: a fifth column names the control's class where it is not a UIButton. The League
		// main buttons other than RankButton and SeasonTargetButton are named here after their
		// labels (GameStartButtonText -> GameStartButton); the three simulation buttons are named
		// after their methods and put under TestButton, the control the scene hides outside the
		// editor. LeagueStartButton (under LeagueButtonGroup, shown in league mode) and GPRankButton
		// (under GPRankButtonGroup, with its label GPRankText) are named here.
		new[] { "LeagueIntroScene", "CompleteButton", "LeagueIntroSceneManager", "OnCompleteButton" },
		new[] { "LeagueSettingScene", "1Button", "LeagueSettingSceneManager", "OnFullTimeSeasonButton", "UIRadioBtn", "8" },
		new[] { "LeagueSettingScene", "2Button", "LeagueSettingSceneManager", "OnHalfSeasonButton", "UIRadioBtn", "8" },
		new[] { "LeagueSettingScene", "3Button", "LeagueSettingSceneManager", "OnQuarterSeasonButton", "UIRadioBtn", "8" },
		new[] { "LeagueSettingScene", "4Button", "LeagueSettingSceneManager", "OnOneEighthSeasonButton", "UIRadioBtn", "8" },
		new[] { "LeagueSettingScene", "5Button", "LeagueSettingSceneManager", "OnPostSeasonButton", "UIRadioBtn", "8" },
		new[] { "LeagueSettingScene", "CompleteButton", "LeagueSettingSceneManager", "OnCompleteButton" },
		new[] { "LeagueMainScene", "GameStartButton", "LeagueMainSceneManager", "OnGameStartButton" },
		new[] { "LeagueMainScene", "TestButton/GameSimulButton", "LeagueMainSceneManager", "OnGameSimulButton" },
		new[] { "LeagueMainScene", "TestButton/SeasonSimulButton", "LeagueMainSceneManager", "OnSeasonSimulButton" },
		new[] { "LeagueMainScene", "TestButton/MonthSimulButton", "LeagueMainSceneManager", "OnMonthSimulButton" },
		new[] { "LeagueMainScene", "RankButton", "LeagueMainSceneManager", "OnRankButton" },
		new[] { "LeagueMainScene", "RankTableButton", "LeagueMainSceneManager", "OnRankTableButton" },
		new[] { "LeagueMainScene", "ScheduleButton", "LeagueMainSceneManager", "OnScheduleButton" },
		new[] { "LeagueMainScene", "SeasonTargetButton", "LeagueMainSceneManager", "OnTargetButton" },
		new[] { "LeagueMainScene", "HOFButton", "LeagueMainSceneManager", "OnHOFButton" },
		new[] { "LeagueScheduleScene", "CalendarScheduleList", "LeagueScheduleSceneManager", "OnSelectMatch", "UIScrollList" },
		new[] { "LeagueScheduleScene", "GPRankButtonGroup/GPRankButton", "LeagueScheduleSceneManager", "OnGPRankButton" },
		new[] { "PlaySettingScene", "AutoPlayButton", "PlaySettingSceneManager", "OnAutoPlayButton", "UIRadioBtn" },
		new[] { "PlaySettingScene", "LeagueButtonGroup/LeagueStartButton", "PlaySettingSceneManager", "OnStartButton" },
		new[] { "HitDefenceLocalScene", "BatterBuff1Button", "HDLSceneManager", "OnBatterBuff1Button" },
		new[] { "HitDefenceLocalScene", "BatterBuff2Button", "HDLSceneManager", "OnBatterBuff2Button" },
		new[] { "HitDefenceLocalScene", "BatterBuff3Button", "HDLSceneManager", "OnBatterBuff3Button" },
		new[] { "HitDefenceLocalScene", "BatterBuff4Button", "HDLSceneManager", "OnBatterBuff4Button" },
		new[] { "HitDefenceLocalScene", "PitcherBuff1Button", "HDLSceneManager", "OnPitcherBuff1Button" },
		new[] { "HitDefenceLocalScene", "PitcherBuff2Button", "HDLSceneManager", "OnPitcherBuff2Button" },
		new[] { "HitDefenceLocalScene", "PitcherBuff3Button", "HDLSceneManager", "OnPitcherBuff3Button" },
		new[] { "HitDefenceLocalScene", "PitcherBuff4Button", "HDLSceneManager", "OnPitcherBuff4Button" },
		new[] { "HitDefenceLocalScene", "InterventionButton", "HDLSceneManager", "OnInterventionButton" },
		new[] { "HitDefenceLocalScene", "UseItem_OK", "HDLSceneManager", "OnUseItem_OKButton" },
		new[] { "HitDefenceLocalScene", "UseItem_Cancle", "HDLSceneManager", "OnUseItem_CancleButton" },
		// the match's base buttons (a throw on defence, a run on attack), relay throw (ThrowRelayButton is this
		// stand-in's name), auto play, the text broadcast's speed and chance buttons, and the batter's auto contact toggle
		new[] { "HitDefenceLocalScene", "1BButton", "HDLSceneManager", "On1BButton" },
		new[] { "HitDefenceLocalScene", "2BButton", "HDLSceneManager", "On2BButton" },
		new[] { "HitDefenceLocalScene", "3BButton", "HDLSceneManager", "On3BButton" },
		new[] { "HitDefenceLocalScene", "HBButton", "HDLSceneManager", "OnHomeButton" },
		new[] { "HitDefenceLocalScene", "ThrowRelayButton", "HDLSceneManager", "OnThrowRelayButton" },
		new[] { "HitDefenceLocalScene", "AutoPlayButton", "HDLSceneManager", "OnAutoPlayButton" },
		new[] { "HitDefenceLocalScene", "TBCFastButton", "HDLSceneManager", "OnTBCFastButton", "UIRadioBtn", "22" },
		new[] { "HitDefenceLocalScene", "TBCNormalButton", "HDLSceneManager", "OnTBCNormalButton", "UIRadioBtn", "22" },
		new[] { "HitDefenceLocalScene", "TBCSlowButton", "HDLSceneManager", "OnTBCSlowButton", "UIRadioBtn", "22" },
		new[] { "HitDefenceLocalScene", "TBCPauseButton", "HDLSceneManager", "OnTBCPauseButton" },
		new[] { "HitDefenceLocalScene", "ChanceAlarmButton", "HDLSceneManager", "OnChanceAlarmButton", "UIStateToggleBtn" },
		new[] { "HitDefenceLocalScene", "PlayAutoContactButton", "HDLSceneManager", "OnPlayAutoContactButton", "UIStateToggleBtn" },
		new[] { "HitDefenceLocalScene", "InterventionPopup_OK", "HDLSceneManager", "OnChancePlayOKButton" },
		new[] { "HitDefenceLocalScene", "InterventionPopup_Cancle", "HDLSceneManager", "OnChancePlayCancelButton" },
		// the home-run derby's result buttons, on its result layer (named here after their labels ResultString...)
		new[] { "HitLocalScene", "UILayerGameResult/ResultMainMenuButton", "HitLocalSceneManager", "OnMainMenuButton" },
		new[] { "HitLocalScene", "UILayerGameResult/ResultBatterSelButton", "HitLocalSceneManager", "OnBatterReselectButton" },
		new[] { "HitLocalScene", "UILayerGameResult/ResultRestartButton", "HitLocalSceneManager", "OnRestartButton" },
		new[] { "LeagueMatchResultScene", "NextMatchButton", "LeagueMatchResultSceneManager", "OnNextMatchButton" },
		new[] { "LeagueMatchResultScene", "BreakDayNextMatchButton", "LeagueMatchResultSceneManager", "OnNextMatchButton" },
		new[] { "LeagueMatchResultScene", "MonthPlayerCloseButton", "LeagueMatchResultSceneManager", "OnMonthPlayerCloseButton" },
		new[] { "LeagueMatchResultScene", "LeagueResultCloseButton", "LeagueMatchResultSceneManager", "OnLeagueResultCloseButton" },
		new[] { "LeagueMatchResultScene", "ReMatchButton", "LeagueMatchResultSceneManager", "OnRematchButton" },
		new[] { "LeagueMatchResultScene", "UseItem_OK", "LeagueMatchResultSceneManager", "OnUseItem_OKButton" },
		new[] { "LeagueMatchResultScene", "UseItem_Cancle", "LeagueMatchResultSceneManager", "OnUseItem_CancleButton" },
		new[] { "PostSeasonMatchResultScene", "NextMatchButton", "PostSeasonMatchResultSceneManager", "OnNextMatchButton" },
		new[] { "PostSeasonResultScene", "MonthPlayerCloseButton", "PostSeasonResultSceneManager", "OnMonthPlayerCloseButton" },
		// The season result's NextButton and PrevButton, LeagueEndRewardButton1-3 (whose parts are
		// ...ItemIcon and ...ItemIconBack) and NextLeagueSelectButton1-2 (labelled ...Text) are
		// named here
		new[] { "LeagueResultScene", "NextButton", "LeagueResultSceneManager", "OnNextButton" },
		new[] { "LeagueResultScene", "PrevButton", "LeagueResultSceneManager", "OnPrevButton" },
		new[] { "LeagueEndScene", "CompleteButton", "LeagueEndSceneManager", "OnCompleteButton" },
		new[] { "LeagueEndScene", "LeagueEndRewardButton1", "LeagueEndSceneManager", "OnLeagueEndRewardButton1" },
		new[] { "LeagueEndScene", "LeagueEndRewardButton2", "LeagueEndSceneManager", "OnLeagueEndRewardButton2" },
		new[] { "LeagueEndScene", "LeagueEndRewardButton3", "LeagueEndSceneManager", "OnLeagueEndRewardButton3" },
		new[] { "LeagueHiddenSelectScene", "CompleteButton", "LeagueHiddenSelectSceneManager", "OnCompleteButton" },
		new[] { "LeagueHiddenSelectScene", "NextLeagueSelectButton1", "LeagueHiddenSelectSceneManager", "OnSelect1Button" },
		new[] { "LeagueHiddenSelectScene", "NextLeagueSelectButton2", "LeagueHiddenSelectSceneManager", "OnSelect2Button" },
		new[] { "LeagueHiddenSelectScene", "NextLeagueSelectButton3Enable", "LeagueHiddenSelectSceneManager", "OnSelect3ButtonEnable" },
		new[] { "LeagueHiddenSelectScene", "NextLeagueSelectButton3Disable", "LeagueHiddenSelectSceneManager", "OnSelect3ButtonDisable" },
		// MenuScene (developer menu): the buttons' names and their dialogs (the ones MenuSceneUI shows
		// one at a time) are this stand-in's own, except HitterButton and PitcherButton
		new[] { "MenuScene", "UIMenuDlg/HitModeButton", "MenuManager", "OnHitModeButton" },
		new[] { "MenuScene", "UIMenuDlg/ThrowModeButton", "MenuManager", "OnThrowModeButton" },
		new[] { "MenuScene", "UIMenuDlg/PlayModeButton", "MenuManager", "OnPlayModeButton" },
		new[] { "MenuScene", "UIMenuDlg/NetworkModeButton", "MenuManager", "OnNetworkModeButton" },
		new[] { "MenuScene", "UIMenuDlg/CloseButton", "MenuManager", "OnCloseButton" },
		new[] { "MenuScene", "UINetworkDlg/ReStartButton", "MenuManager", "OnReStartLevel" },
		new[] { "MenuScene", "UINetworkStandByDlg/PrevButton", "MenuManager", "OnPrevButton" },
		new[] { "MenuScene", "UISelectRoleDlg/HitterButton", "MenuManager", "OnSelectHitterButton" },
		new[] { "MenuScene", "UISelectRoleDlg/PitcherButton", "MenuManager", "OnSelectPitcherButton" },
		new[] { "MenuScene", "UISelectRoleDlg/ReadyButton", "MenuManager", "OnSelectReady" },
		new[] { "MenuScene", "UISelectRoleDlg/CancelButton", "MenuManager", "OnConnectCancel" },
		// ThrowLocalScene (pitching practice): MenuButton is this stand-in's name
		new[] { "ThrowLocalScene", "MenuButton", "PitcherLocalSceneManager", "OnMenuButton" },
		// the time scale tool's buttons, on any level ("": a tool is added to an object of the level
		// that runs); their names are this stand-in's own
		new[] { "", "TimeScaleIncButton", "TimeScale", "IncTimeScale" },
		new[] { "", "TimeScaleDecButton", "TimeScale", "DecTimeScale" },
		new[] { "", "TimeScaleResetButton", "TimeScale", "ResetTimeScale" },
		// the ranking's tabs; the point tab's grade buttons PointRankGradeButton1-5 (beside their
		// ...Select marks) and all-time/weekly buttons PointRankTypeButton1-2 (labelled ...Text1-2),
		// the home-run tab's score/combo buttons HomerunRankButton1-2 (labelled HomerunRankText1-2)
		// and the emblem tab's MissionRankTotalButton are named here
		new[] { "RankScene", "PointBtn", "RankSceneManager", "OnPointButton", "UIRadioBtn", "21" },
		new[] { "RankScene", "MissionBtn", "RankSceneManager", "OnMissionButton", "UIRadioBtn", "21" },
		new[] { "RankScene", "HomerunBtn", "RankSceneManager", "OnHomerunButton", "UIRadioBtn", "21" },
		new[] { "RankScene", "PointRankGroup/PointRankGradeButton1", "RankSceneManager", "OnPointRankGradeButton1" },
		new[] { "RankScene", "PointRankGroup/PointRankGradeButton2", "RankSceneManager", "OnPointRankGradeButton2" },
		new[] { "RankScene", "PointRankGroup/PointRankGradeButton3", "RankSceneManager", "OnPointRankGradeButton3" },
		new[] { "RankScene", "PointRankGroup/PointRankGradeButton4", "RankSceneManager", "OnPointRankGradeButton4" },
		new[] { "RankScene", "PointRankGroup/PointRankGradeButton5", "RankSceneManager", "OnPointRankGradeButton5" },
		new[] { "RankScene", "PointRankGroup/PointRankTypeButton1", "RankSceneManager", "OnPointRankTypeButton1" },
		new[] { "RankScene", "PointRankGroup/PointRankTypeButton2", "RankSceneManager", "OnPointRankTypeButton2" },
		new[] { "RankScene", "HomerunRankGroup/HomerunRankButton1", "RankSceneManager", "OnHomerunRankButton1" },
		new[] { "RankScene", "HomerunRankGroup/HomerunRankButton2", "RankSceneManager", "OnHomerunRankButton2" },
		new[] { "RankScene", "MissionRankMenuGroup/MissionRankTotalButton", "RankSceneManager", "OnMissionRankTotalButton" },
		new[] { "RankScene", "MissionRankSubTypeList", "RankSceneManager", "OnMissionRankSubTypeList", "UIScrollList" },
		// the common OK popup (prefab UI/CommonDlg_Ok): opened without a script, its OK closes it
		new[] { "UI/CommonDlg_Ok", "Ok_OK", "UIConnector", "OnCommonDlg_Ok_btn" },
		// play setting: the ground pager, difficulty, insurance (league) and its popup, starting pitchers
		new[] { "PlaySettingScene", "GroundNextBtn", "PlaySettingSceneManager", "OnNextGroundBtn" },
		new[] { "PlaySettingScene", "GroundPrevBtn", "PlaySettingSceneManager", "OnPrevGroundBtn" },
		new[] { "PlaySettingScene", "PlaylevelBtn", "PlaySettingSceneManager", "OnPlaylevelToggleBtn", "UIStateToggleBtn" },
		new[] { "PlaySettingScene", "InsuranceBtn", "PlaySettingSceneManager", "OnInsuranceButton", "UIStateToggleBtn" },
		new[] { "PlaySettingScene", "UseItem_OK", "PlaySettingSceneManager", "OnUseItem_OKButton" },
		new[] { "PlaySettingScene", "UseItem_Buy", "PlaySettingSceneManager", "OnUseItem_BuyButton" },
		new[] { "PlaySettingScene", "UseItem_Cancle", "PlaySettingSceneManager", "OnUseItem_CancleButton" },
		new[] { "PlaySettingScene", "HomePitcher1", "PlaySettingSceneManager", "OnHomeTeamPitcherSlect", "UIRadioBtn", "9" },
		new[] { "PlaySettingScene", "HomePitcher2", "PlaySettingSceneManager", "OnHomeTeamPitcherSlect", "UIRadioBtn", "9" },
		new[] { "PlaySettingScene", "HomePitcher3", "PlaySettingSceneManager", "OnHomeTeamPitcherSlect", "UIRadioBtn", "9" },
		new[] { "PlaySettingScene", "HomePitcher4", "PlaySettingSceneManager", "OnHomeTeamPitcherSlect", "UIRadioBtn", "9" },
		new[] { "PlaySettingScene", "HomePitcher5", "PlaySettingSceneManager", "OnHomeTeamPitcherSlect", "UIRadioBtn", "9" },
		new[] { "PlaySettingScene", "HomePitcher_Rand", "PlaySettingSceneManager", "OnHomeTeamPitcherSlect", "UIRadioBtn", "9" },
		new[] { "PlaySettingScene", "AwayPitcher1", "PlaySettingSceneManager", "OnAwayTeamPitcherSlect", "UIRadioBtn", "10" },
		new[] { "PlaySettingScene", "AwayPitcher2", "PlaySettingSceneManager", "OnAwayTeamPitcherSlect", "UIRadioBtn", "10" },
		new[] { "PlaySettingScene", "AwayPitcher3", "PlaySettingSceneManager", "OnAwayTeamPitcherSlect", "UIRadioBtn", "10" },
		new[] { "PlaySettingScene", "AwayPitcher4", "PlaySettingSceneManager", "OnAwayTeamPitcherSlect", "UIRadioBtn", "10" },
		new[] { "PlaySettingScene", "AwayPitcher5", "PlaySettingSceneManager", "OnAwayTeamPitcherSlect", "UIRadioBtn", "10" },
		new[] { "PlaySettingScene", "AwayPitcher_Rand", "PlaySettingSceneManager", "OnAwayTeamPitcherSlect", "UIRadioBtn", "10" },
		// help: the help, FAQ and staff tabs, named here after their labels (1ButtonText -> 1Button); their
		// pages are groups of the level (PlayerHost.Levels)
		new[] { "GameHelpScene", "1Button", "GameHelpSceneManager", "On1Button", "UIRadioBtn", "11" },
		new[] { "GameHelpScene", "2Button", "GameHelpSceneManager", "On2Button", "UIRadioBtn", "11" },
		new[] { "GameHelpScene", "3Button", "GameHelpSceneManager", "On3Button", "UIRadioBtn", "11" },
		// league standings: team, batter and pitcher tabs, the record columns, the pages (NextButton and
		// PrevButton, named here), all or my players
		new[] { "LeagueRankScene", "TeamRankTabButton", "LeagueRankSceneManager", "OnTeamRankTabButton", "UIRadioBtn", "12" },
		new[] { "LeagueRankScene", "BatterRankTabButton", "LeagueRankSceneManager", "OnBatterRankTabButton", "UIRadioBtn", "12" },
		new[] { "LeagueRankScene", "PitcherRankTabButton", "LeagueRankSceneManager", "OnPitcherRankTabButton", "UIRadioBtn", "12" },
		new[] { "LeagueRankScene", "Record1Button", "LeagueRankSceneManager", "OnBatterRecord1Button" },
		new[] { "LeagueRankScene", "Record2Button", "LeagueRankSceneManager", "OnBatterRecord2Button" },
		new[] { "LeagueRankScene", "Record3Button", "LeagueRankSceneManager", "OnBatterRecord3Button" },
		new[] { "LeagueRankScene", "Record4Button", "LeagueRankSceneManager", "OnBatterRecord4Button" },
		new[] { "LeagueRankScene", "Record5Button", "LeagueRankSceneManager", "OnBatterRecord5Button" },
		new[] { "LeagueRankScene", "Record6Button", "LeagueRankSceneManager", "OnBatterRecord6Button" },
		new[] { "LeagueRankScene", "Record7Button", "LeagueRankSceneManager", "OnBatterRecord7Button" },
		new[] { "LeagueRankScene", "NextButton", "LeagueRankSceneManager", "OnNextButton" },
		new[] { "LeagueRankScene", "PrevButton", "LeagueRankSceneManager", "OnPrevButton" },
		new[] { "LeagueRankScene", "AllPlayerRadioButton", "LeagueRankSceneManager", "OnAllPlayerRadioButton", "UIRadioBtn", "13" },
		new[] { "LeagueRankScene", "MyPlayerRadioButton", "LeagueRankSceneManager", "OnMyPlayerRadioButton", "UIRadioBtn", "13" },
		// month, season and career points; RankTitleRecord1Button-3 (the columns' buttons) are named here
		new[] { "LeagueGongPointRankScene", "RankTitleRecord1Button", "LeagueGongPointRankSceneManager", "OnRankTitleRecord1Button", "UIRadioBtn", "14" },
		new[] { "LeagueGongPointRankScene", "RankTitleRecord2Button", "LeagueGongPointRankSceneManager", "OnRankTitleRecord2Button", "UIRadioBtn", "14" },
		new[] { "LeagueGongPointRankScene", "RankTitleRecord3Button", "LeagueGongPointRankSceneManager", "OnRankTitleRecord3Button", "UIRadioBtn", "14" },
		// hall of fame: a season of the rank table (Season1Button-7, named here), the season table, the title
		// holders (the buttons with their text) and best positions (BestPositionButton, named here), the pager;
		// the pages' groups hold them (PlayerHost.Levels)
		new[] { "LeagueHallOfFameScene", "Season1Button", "LeagueHallOfFameSceneManager", "OnSeason1Button" },
		new[] { "LeagueHallOfFameScene", "Season2Button", "LeagueHallOfFameSceneManager", "OnSeason2Button" },
		new[] { "LeagueHallOfFameScene", "Season3Button", "LeagueHallOfFameSceneManager", "OnSeason3Button" },
		new[] { "LeagueHallOfFameScene", "Season4Button", "LeagueHallOfFameSceneManager", "OnSeason4Button" },
		new[] { "LeagueHallOfFameScene", "Season5Button", "LeagueHallOfFameSceneManager", "OnSeason5Button" },
		new[] { "LeagueHallOfFameScene", "Season6Button", "LeagueHallOfFameSceneManager", "OnSeason6Button" },
		new[] { "LeagueHallOfFameScene", "Season7Button", "LeagueHallOfFameSceneManager", "OnSeason7Button" },
		new[] { "LeagueHallOfFameScene", "SeasonTableButton1", "LeagueHallOfFameSceneManager", "OnSeasonTableButton1", "UIRadioBtn", "15" },
		new[] { "LeagueHallOfFameScene", "SeasonTableButton2", "LeagueHallOfFameSceneManager", "OnSeasonTableButton2", "UIRadioBtn", "15" },
		new[] { "LeagueHallOfFameScene", "SeasonTableButton3", "LeagueHallOfFameSceneManager", "OnSeasonTableButton3", "UIRadioBtn", "15" },
		new[] { "LeagueHallOfFameScene", "SeasonTableButton4", "LeagueHallOfFameSceneManager", "OnSeasonTableButton4", "UIRadioBtn", "15" },
		new[] { "LeagueHallOfFameScene", "SeasonTableButton5", "LeagueHallOfFameSceneManager", "OnSeasonTableButton5", "UIRadioBtn", "15" },
		new[] { "LeagueHallOfFameScene", "SeasonTableButton6", "LeagueHallOfFameSceneManager", "OnSeasonTableButton6", "UIRadioBtn", "15" },
		new[] { "LeagueHallOfFameScene", "SeasonTableButton7", "LeagueHallOfFameSceneManager", "OnSeasonTableButton7", "UIRadioBtn", "15" },
		new[] { "LeagueHallOfFameScene", "AVG1Button", "LeagueHallOfFameSceneManager", "OnAVGButton" },
		new[] { "LeagueHallOfFameScene", "HR1Button", "LeagueHallOfFameSceneManager", "OnHRButton" },
		new[] { "LeagueHallOfFameScene", "RBI1Button", "LeagueHallOfFameSceneManager", "OnRBIButton" },
		new[] { "LeagueHallOfFameScene", "SB1Button", "LeagueHallOfFameSceneManager", "OnSBButton" },
		new[] { "LeagueHallOfFameScene", "ERA1Button", "LeagueHallOfFameSceneManager", "OnERAButton" },
		new[] { "LeagueHallOfFameScene", "S1Button", "LeagueHallOfFameSceneManager", "OnSButton" },
		new[] { "LeagueHallOfFameScene", "SO1Button", "LeagueHallOfFameSceneManager", "OnSOButton" },
		new[] { "LeagueHallOfFameScene", "W1Button", "LeagueHallOfFameSceneManager", "OnWButton" },
		new[] { "LeagueHallOfFameScene", "BestPositionButton", "LeagueHallOfFameSceneManager", "OnBestPositionButton" },
		new[] { "LeagueHallOfFameScene", "BackButton", "LeagueHallOfFameSceneManager", "OnPrevButton" },
		new[] { "LeagueHallOfFameScene", "NextButton", "LeagueHallOfFameSceneManager", "OnNextButton" },
		// league main: the lineup panel (LineUpOpenButton, LineUpCloseButton named here) and the card shortcuts
		// (PlayerCardShopButton, PlayerCardMixButton, PlayerCardUpgradeButton named here)
		new[] { "LeagueMainScene", "LineUpCloseGroup/LineUpOpenButton", "LeagueMainSceneManager", "OnLineUpOpenButton" },
		new[] { "LeagueMainScene", "LineUpOpenGroup/LineUpCloseButton", "LeagueMainSceneManager", "OnLineUpCloseButton" },
		new[] { "LeagueMainScene", "PlayerCardShopButton", "LeagueMainSceneManager", "OnPlayerCardShopBtn" },
		new[] { "LeagueMainScene", "PlayerCardMixButton", "LeagueMainSceneManager", "OnPlayerCardMixBtn" },
		new[] { "LeagueMainScene", "PlayerCardUpgradeButton", "LeagueMainSceneManager", "OnPlayerCardUpgradeBtn" },
		// the schedule's month pager (PrevMonthButton, NextMonthButton named here)
		new[] { "LeagueScheduleScene", "PrevMonthButton", "LeagueScheduleSceneManager", "OnPrevMonthButton" },
		new[] { "LeagueScheduleScene", "NextMonthButton", "LeagueScheduleSceneManager", "OnNextMonthButton" },
		// the season goals (TeamTargetButton, BatterTargetButton, PitcherTargetButton named here, in LeagueTargetGroup)
		new[] { "LeagueTargetScene", "LeagueTargetGroup/TeamTargetButton", "LeagueTargetSceneManager", "OnTeamTarget", "UIRadioBtn", "17" },
		new[] { "LeagueTargetScene", "LeagueTargetGroup/BatterTargetButton", "LeagueTargetSceneManager", "OnBatterTarget", "UIRadioBtn", "17" },
		new[] { "LeagueTargetScene", "LeagueTargetGroup/PitcherTargetButton", "LeagueTargetSceneManager", "OnPitcherTarget", "UIRadioBtn", "17" },
		new[] { "LeagueResultScene", "LeagueTargetGroup/TeamTargetButton", "LeagueResultSceneManager", "OnTeamTarget", "UIRadioBtn", "17" },
		new[] { "LeagueResultScene", "LeagueTargetGroup/BatterTargetButton", "LeagueResultSceneManager", "OnBatterTarget", "UIRadioBtn", "17" },
		new[] { "LeagueResultScene", "LeagueTargetGroup/PitcherTargetButton", "LeagueResultSceneManager", "OnPitcherTarget", "UIRadioBtn", "17" },
		// a round's result: my match or the other matches; the insurance popup's shop button
		new[] { "LeagueMatchResultScene", "MyMatchButton", "LeagueMatchResultSceneManager", "OnMyMatchButton", "UIRadioBtn", "16" },
		new[] { "LeagueMatchResultScene", "OtherMatchButton", "LeagueMatchResultSceneManager", "OnOtherMatchButton", "UIRadioBtn", "16" },
		new[] { "LeagueMatchResultScene", "UseItem_Buy", "LeagueMatchResultSceneManager", "OnUseItem_BuyButton" },
		// exercise opponents' level
		new[] { "OtherTeamSelectScene", "Level1", "OtherTeamSelectSceneManager", "OnLevelSelect", "UIRadioBtn", "19" },
		new[] { "OtherTeamSelectScene", "Level2", "OtherTeamSelectSceneManager", "OnLevelSelect", "UIRadioBtn", "19" },
		new[] { "OtherTeamSelectScene", "Level3", "OtherTeamSelectSceneManager", "OnLevelSelect", "UIRadioBtn", "19" },
		new[] { "OtherTeamSelectScene", "Level4", "OtherTeamSelectSceneManager", "OnLevelSelect", "UIRadioBtn", "19" },
		new[] { "OtherTeamSelectScene", "Level5", "OtherTeamSelectSceneManager", "OnLevelSelect", "UIRadioBtn", "19" },
		new[] { "OtherTeamSelectScene", "Level6", "OtherTeamSelectSceneManager", "OnLevelSelect", "UIRadioBtn", "19" },
		new[] { "OtherTeamSelectScene", "Level7", "OtherTeamSelectSceneManager", "OnLevelSelect", "UIRadioBtn", "19" },
		new[] { "OtherTeamSelectScene", "Level8", "OtherTeamSelectSceneManager", "OnLevelSelect", "UIRadioBtn", "19" },
		// missions: the emblem and mission tabs, a mission or an emblem of the lists, the emblem popup's close
		new[] { "MissionScene", "EmblemBtn", "MissionSceneManager", "OnEmblemButton", "UIRadioBtn", "18" },
		new[] { "MissionScene", "MissionBtn", "MissionSceneManager", "OnMissionButton", "UIRadioBtn", "18" },
		new[] { "MissionScene", "ProgressList", "MissionSceneManager", "OnSelectItem", "UIScrollList" },
		new[] { "MissionScene", "EmblemList", "MissionSceneManager", "OnSelectEmblemSlot", "UIScrollList" },
		new[] { "MissionScene", "CloseBtn", "MissionSceneManager", "OnEmblemStepDlgCloseBtn" },
		// the shop's count drop-down
		new[] { "ShopScene", "DropBack", "ShopSceneManager", "OnDropDownButton" },
		// battle lobby and battle mode popups; RewardCheckPopup_CloseBtn, LineupPopup_CloseBtn and PointTablePopup_CloseBtn
		// are named here
		new[] { "Network_MainScene", "RewardCheckBtn", "Network_MainSceneManager", "ActiveRewardPopup" },
		new[] { "Network_MainScene", "RewardUpButton", "Network_MainSceneManager", "RewardCheckPopup_UpButton" },
		new[] { "Network_MainScene", "RewardDownButton", "Network_MainSceneManager", "RewardCheckPopup_DownButton" },
		new[] { "Network_MainScene", "RewardCheckPopup_CloseBtn", "Network_MainSceneManager", "DeActiveRewardPopup" },
		new[] { "Network_MainScene", "RankRewardPopup_OKBtn", "Network_MainSceneManager", "DeActiveRankRewardPopup" },
		new[] { "Network_BattleModeScene", "LineupPopup_CloseBtn", "Network_BattleModeSceneManager", "DeactiveLineupPopup" },
		new[] { "Network_BattleModeScene", "PointTablePopup_CloseBtn", "Network_BattleModeSceneManager", "DeactivePointPopup" },
		// team management. Lineup: the batter and pitcher slots, the selected slot's detail button, the shop
		// buttons, the team deck list toggle (TeamDeckListToggle, named here) and the use-item popup's shop button
		new[] { "TeamManagementScene", "BatterSlot1", "TeamManagementSceneManager", "OnLineupBatterSlot1Btn" },
		new[] { "TeamManagementScene", "BatterSlot2", "TeamManagementSceneManager", "OnLineupBatterSlot2Btn" },
		new[] { "TeamManagementScene", "BatterSlot3", "TeamManagementSceneManager", "OnLineupBatterSlot3Btn" },
		new[] { "TeamManagementScene", "BatterSlot4", "TeamManagementSceneManager", "OnLineupBatterSlot4Btn" },
		new[] { "TeamManagementScene", "BatterSlot5", "TeamManagementSceneManager", "OnLineupBatterSlot5Btn" },
		new[] { "TeamManagementScene", "BatterSlot6", "TeamManagementSceneManager", "OnLineupBatterSlot6Btn" },
		new[] { "TeamManagementScene", "BatterSlot7", "TeamManagementSceneManager", "OnLineupBatterSlot7Btn" },
		new[] { "TeamManagementScene", "BatterSlot8", "TeamManagementSceneManager", "OnLineupBatterSlot8Btn" },
		new[] { "TeamManagementScene", "BatterSlot9", "TeamManagementSceneManager", "OnLineupBatterSlot9Btn" },
		new[] { "TeamManagementScene", "BatterSlot10", "TeamManagementSceneManager", "OnLineupBatterSlot10Btn" },
		new[] { "TeamManagementScene", "BatterSlot11", "TeamManagementSceneManager", "OnLineupBatterSlot11Btn" },
		new[] { "TeamManagementScene", "BatterSlot12", "TeamManagementSceneManager", "OnLineupBatterSlot12Btn" },
		new[] { "TeamManagementScene", "BatterSlot13", "TeamManagementSceneManager", "OnLineupBatterSlot13Btn" },
		new[] { "TeamManagementScene", "BatterSlot14", "TeamManagementSceneManager", "OnLineupBatterSlot14Btn" },
		new[] { "TeamManagementScene", "BatterSlot15", "TeamManagementSceneManager", "OnLineupBatterSlot15Btn" },
		new[] { "TeamManagementScene", "PitcherSlot3", "TeamManagementSceneManager", "OnLineupPitcherSlot3Btn" },
		new[] { "TeamManagementScene", "PitcherSlot4", "TeamManagementSceneManager", "OnLineupPitcherSlot4Btn" },
		new[] { "TeamManagementScene", "PitcherSlot5", "TeamManagementSceneManager", "OnLineupPitcherSlot5Btn" },
		new[] { "TeamManagementScene", "PitcherSlot6", "TeamManagementSceneManager", "OnLineupPitcherSlot6Btn" },
		new[] { "TeamManagementScene", "PitcherSlot7", "TeamManagementSceneManager", "OnLineupPitcherSlot7Btn" },
		new[] { "TeamManagementScene", "PitcherSlot8", "TeamManagementSceneManager", "OnLineupPitcherSlot8Btn" },
		new[] { "TeamManagementScene", "PitcherSlot9", "TeamManagementSceneManager", "OnLineupPitcherSlot9Btn" },
		new[] { "TeamManagementScene", "PitcherSlot10", "TeamManagementSceneManager", "OnLineupPitcherSlot10Btn" },
		new[] { "TeamManagementScene", "PitcherSlot11", "TeamManagementSceneManager", "OnLineupPitcherSlot11Btn" },
		new[] { "TeamManagementScene", "BatterSlot1_DetailBtn", "TeamManagementSceneManager", "OnLineupDetailBtn" },
		new[] { "TeamManagementScene", "BatterSlot2_DetailBtn", "TeamManagementSceneManager", "OnLineupDetailBtn" },
		new[] { "TeamManagementScene", "BatterSlot3_DetailBtn", "TeamManagementSceneManager", "OnLineupDetailBtn" },
		new[] { "TeamManagementScene", "BatterSlot4_DetailBtn", "TeamManagementSceneManager", "OnLineupDetailBtn" },
		new[] { "TeamManagementScene", "BatterSlot5_DetailBtn", "TeamManagementSceneManager", "OnLineupDetailBtn" },
		new[] { "TeamManagementScene", "BatterSlot6_DetailBtn", "TeamManagementSceneManager", "OnLineupDetailBtn" },
		new[] { "TeamManagementScene", "BatterSlot7_DetailBtn", "TeamManagementSceneManager", "OnLineupDetailBtn" },
		new[] { "TeamManagementScene", "BatterSlot8_DetailBtn", "TeamManagementSceneManager", "OnLineupDetailBtn" },
		new[] { "TeamManagementScene", "BatterSlot9_DetailBtn", "TeamManagementSceneManager", "OnLineupDetailBtn" },
		new[] { "TeamManagementScene", "BatterSlot10_DetailBtn", "TeamManagementSceneManager", "OnLineupDetailBtn" },
		new[] { "TeamManagementScene", "BatterSlot11_DetailBtn", "TeamManagementSceneManager", "OnLineupDetailBtn" },
		new[] { "TeamManagementScene", "BatterSlot12_DetailBtn", "TeamManagementSceneManager", "OnLineupDetailBtn" },
		new[] { "TeamManagementScene", "BatterSlot13_DetailBtn", "TeamManagementSceneManager", "OnLineupDetailBtn" },
		new[] { "TeamManagementScene", "BatterSlot14_DetailBtn", "TeamManagementSceneManager", "OnLineupDetailBtn" },
		new[] { "TeamManagementScene", "BatterSlot15_DetailBtn", "TeamManagementSceneManager", "OnLineupDetailBtn" },
		new[] { "TeamManagementScene", "PitcherSlot1_DetailBtn", "TeamManagementSceneManager", "OnLineupDetailBtn" },
		new[] { "TeamManagementScene", "PitcherSlot2_DetailBtn", "TeamManagementSceneManager", "OnLineupDetailBtn" },
		new[] { "TeamManagementScene", "PitcherSlot3_DetailBtn", "TeamManagementSceneManager", "OnLineupDetailBtn" },
		new[] { "TeamManagementScene", "PitcherSlot4_DetailBtn", "TeamManagementSceneManager", "OnLineupDetailBtn" },
		new[] { "TeamManagementScene", "PitcherSlot5_DetailBtn", "TeamManagementSceneManager", "OnLineupDetailBtn" },
		new[] { "TeamManagementScene", "PitcherSlot6_DetailBtn", "TeamManagementSceneManager", "OnLineupDetailBtn" },
		new[] { "TeamManagementScene", "PitcherSlot7_DetailBtn", "TeamManagementSceneManager", "OnLineupDetailBtn" },
		new[] { "TeamManagementScene", "PitcherSlot8_DetailBtn", "TeamManagementSceneManager", "OnLineupDetailBtn" },
		new[] { "TeamManagementScene", "PitcherSlot9_DetailBtn", "TeamManagementSceneManager", "OnLineupDetailBtn" },
		new[] { "TeamManagementScene", "PitcherSlot10_DetailBtn", "TeamManagementSceneManager", "OnLineupDetailBtn" },
		new[] { "TeamManagementScene", "PitcherSlot11_DetailBtn", "TeamManagementSceneManager", "OnLineupDetailBtn" },
		new[] { "TeamManagementScene", "BatterLineUp_ShopBtn", "TeamManagementSceneManager", "OnPlayerCardShopBtn" },
		new[] { "TeamManagementScene", "PitcherLineUp_ShopBtn", "TeamManagementSceneManager", "OnPlayerCardShopBtn" },
		new[] { "TeamManagementScene", "FourSlotInvenShopBtn", "TeamManagementSceneManager", "OnPlayerCardShopBtn" },
		new[] { "TeamManagementScene", "TeamDeckListToggle", "TeamManagementSceneManager", "OnListToggle" },
		new[] { "TeamManagementScene", "UseItemPopup_Buy", "TeamManagementSceneManager", "OnGoShopBtn" },
		// entry: the batters' and pitchers' places, the two-column inventory, the change, position change,
		// delete, detail and turn-over buttons; the card detail popup's close (CardDetailInfo_CloseBtn, named here)
		new[] { "TeamManagementScene", "EntryMemberLF_ClickZone", "TeamManagementSceneManager", "OnEnter_MemberLF_Click" },
		new[] { "TeamManagementScene", "EntryMemberCF_ClickZone", "TeamManagementSceneManager", "OnEnter_MemberCF_Click" },
		new[] { "TeamManagementScene", "EntryMemberRF_ClickZone", "TeamManagementSceneManager", "OnEnter_MemberRF_Click" },
		new[] { "TeamManagementScene", "EntryMember3B_ClickZone", "TeamManagementSceneManager", "OnEnter_Member3B_Click" },
		new[] { "TeamManagementScene", "EntryMemberSS_ClickZone", "TeamManagementSceneManager", "OnEnter_MemberSS_Click" },
		new[] { "TeamManagementScene", "EntryMember2B_ClickZone", "TeamManagementSceneManager", "OnEnter_Member2B_Click" },
		new[] { "TeamManagementScene", "EntryMember1B_ClickZone", "TeamManagementSceneManager", "OnEnter_Member1B_Click" },
		new[] { "TeamManagementScene", "EntryMemberDH_ClickZone", "TeamManagementSceneManager", "OnEnter_MemberDH_Click" },
		new[] { "TeamManagementScene", "EntryMemberC_ClickZone", "TeamManagementSceneManager", "OnEnter_MemberC_Click" },
		new[] { "TeamManagementScene", "EntryMemberSUB1_ClickZone", "TeamManagementSceneManager", "OnEnter_MemberSUB1_Click" },
		new[] { "TeamManagementScene", "EntryMemberSUB2_ClickZone", "TeamManagementSceneManager", "OnEnter_MemberSUB2_Click" },
		new[] { "TeamManagementScene", "EntryMemberSUB3_ClickZone", "TeamManagementSceneManager", "OnEnter_MemberSUB3_Click" },
		new[] { "TeamManagementScene", "EntryMemberSUB4_ClickZone", "TeamManagementSceneManager", "OnEnter_MemberSUB4_Click" },
		new[] { "TeamManagementScene", "EntryMemberSUB5_ClickZone", "TeamManagementSceneManager", "OnEnter_MemberSUB5_Click" },
		new[] { "TeamManagementScene", "EntryMemberSUB6_ClickZone", "TeamManagementSceneManager", "OnEnter_MemberSUB6_Click" },
		new[] { "TeamManagementScene", "EntryMemberSP2_ClickZone", "TeamManagementSceneManager", "OnEntry_MemberSP2_Click" },
		new[] { "TeamManagementScene", "EntryMemberSP3_ClickZone", "TeamManagementSceneManager", "OnEntry_MemberSP3_Click" },
		new[] { "TeamManagementScene", "EntryMemberSP4_ClickZone", "TeamManagementSceneManager", "OnEntry_MemberSP4_Click" },
		new[] { "TeamManagementScene", "EntryMemberSP5_ClickZone", "TeamManagementSceneManager", "OnEntry_MemberSP5_Click" },
		new[] { "TeamManagementScene", "EntryMemberRP1_ClickZone", "TeamManagementSceneManager", "OnEntry_MemberRP1_Click" },
		new[] { "TeamManagementScene", "EntryMemberRP2_ClickZone", "TeamManagementSceneManager", "OnEntry_MemberRP2_Click" },
		new[] { "TeamManagementScene", "EntryMemberRP3_ClickZone", "TeamManagementSceneManager", "OnEntry_MemberRP3_Click" },
		new[] { "TeamManagementScene", "EntryMemberRP4_ClickZone", "TeamManagementSceneManager", "OnEntry_MemberRP4_Click" },
		new[] { "TeamManagementScene", "EntryMemberRP5_ClickZone", "TeamManagementSceneManager", "OnEntry_MemberRP5_Click" },
		new[] { "TeamManagementScene", "EntryMemberCP1_ClickZone", "TeamManagementSceneManager", "OnEntry_MemberCP1_Click" },
		new[] { "TeamManagementScene", "TwoSlotInvenList", "TeamManagementSceneManager", "OnSelect_TwoSlotInven", "UIScrollList" },
		new[] { "TeamManagementScene", "Entry_CardChangeButton", "TeamManagementSceneManager", "OnEntry_CardChangeBtn" },
		new[] { "TeamManagementScene", "Entry_PositionChangeButton", "TeamManagementSceneManager", "OnEntry_PositioinChangeBtn" },
		new[] { "TeamManagementScene", "Entry_InvenChangeToggleBtn", "TeamManagementSceneManager", "OnEntry_InvenChangeToggleBtn", "UIStateToggleBtn" },
		new[] { "TeamManagementScene", "Entry_Inven_DeleteBtn", "TeamManagementSceneManager", "OnEntry_CardDeleteBtn" },
		new[] { "TeamManagementScene", "Entry_Starting_DetailBtn", "TeamManagementSceneManager", "OnEntry_StartingCardDetailBtn" },
		new[] { "TeamManagementScene", "Entry_Inven_DetailBtn", "TeamManagementSceneManager", "OnEntry_InvenDetailBtn" },
		new[] { "TeamManagementScene", "Entry_SelectedEntryCard_ClickEventArea", "TeamManagementSceneManager", "OnSelectedEntryCardBtn" },
		new[] { "TeamManagementScene", "Entry_SelectedInvenCard_ClickEventArea", "TeamManagementSceneManager", "OnSelectedInvenCardBtn" },
		new[] { "TeamManagementScene", "CardDetailInfo_CloseBtn", "TeamManagementSceneManager", "OnCardDetailCloseBtn" },
		// mix: the mix type tab of each page itself, the cash random mix, the upgrade mix's two cards, the mix effect's OK
		new[] { "TeamManagementScene", "CardRandomMix_MixType_Random", "TeamManagementSceneManager", "OnPlayerCardMix_RandomMixTab", "UIRadioBtn", "5" },
		new[] { "TeamManagementScene", "CardUpgradeMix_MixType_Upgrade", "TeamManagementSceneManager", "OnPlayerCardMix_UpgradeMixTab", "UIRadioBtn", "6" },
		new[] { "TeamManagementScene", "CardRandomMix_CashMixBtn", "TeamManagementSceneManager", "OnRandomMix_CashBtn" },
		new[] { "TeamManagementScene", "CardUpgradeMix_TargetCard_ClickEventArea", "TeamManagementSceneManager", "OnClickTargetCard" },
		new[] { "TeamManagementScene", "CardUpgradeMix_MaterialCard_ClickEventArea", "TeamManagementSceneManager", "OnClickMaterialCard" },
		new[] { "TeamManagementScene", "Eff_Card_Add_OK", "TeamManagementSceneManager", "OnEffCardMixExitBtn" },
		// team items: the item and uniform categories, home or away uniform, taking off what is worn, the detail popup's close
		new[] { "TeamManagementScene", "TeamItem_ItemBtn", "TeamManagementSceneManager", "OnTeamItem_ChangeCategory_Coupon", "UIRadioBtn", "20" },
		new[] { "TeamManagementScene", "TeamItem_UniformBtn", "TeamManagementSceneManager", "OnTeamItem_ChangeCategory_Uniform", "UIRadioBtn", "20" },
		new[] { "TeamManagementScene", "TeamItem_HomeAwayToggle", "TeamManagementSceneManager", "OnTeamItemUniformToggleCtn", "UIStateToggleBtn" },
		new[] { "TeamManagementScene", "TeamItem_EquipUniformHome", "TeamManagementSceneManager", "OnTakeOffUniform" },
		new[] { "TeamManagementScene", "TeamItem_EquipUniformAway", "TeamManagementSceneManager", "OnTakeOffUniform" },
		new[] { "TeamManagementScene", "TeamItem_EquipItem1", "TeamManagementSceneManager", "OnTakeOffItem1" },
		new[] { "TeamManagementScene", "TeamItem_EquipItem2", "TeamManagementSceneManager", "OnTakeOffItem2" },
		new[] { "TeamManagementScene", "TeamItem_EquipItem3", "TeamManagementSceneManager", "OnTakeOffItem3" },
		new[] { "TeamManagementScene", "TeamItem_EquipItem4", "TeamManagementSceneManager", "OnTakeOffItem4" },
		new[] { "TeamManagementScene", "TeamItemDetailPopup_CloseBtn", "TeamManagementSceneManager", "OnTeamItemCloseBtn" },
	};

	// The script each row was last wired to; a new instance (the level loaded again) is wired again.
	static Dictionary<string, MonoBehaviour> s_Wired = new Dictionary<string, MonoBehaviour>();
	static bool s_bBusy;

	/// <summary>
	/// Called when a UI kit component wakes: once the current level's manager is there, its buttons
	/// are made (as the level would have held them) and wired to it.
	/// </summary>
	internal static void OnControlAwake()
	{
		if (s_bBusy)
			return;
		string level = Application.loadedLevelName;
		s_bBusy = true;
		try
		{
			foreach (string[] row in s_Rows)
			{
				if (row[0] != level && row[0].Length > 0)
					continue;
				Type type = Type.GetType(row[2]);
				MonoBehaviour script = type == null ? null : UnityEngine.Object.FindObjectOfType(type) as MonoBehaviour;
				if (script == null)
					continue;
				string key = level + "/" + row[1];
				MonoBehaviour wired;
				if (s_Wired.TryGetValue(key, out wired) && wired == script)
					continue;
				s_Wired[key] = script;
				Component control = GameObject.Find(row[1]).GetComponent(row.Length > 4 ? Type.GetType(row[4]) : typeof(UIButton));
				if (row.Length > 5)
					((UIRadioBtn)control).radioGroup = int.Parse(row[5]);
				AutoSpriteControlBase button = control as AutoSpriteControlBase;
				if (button != null && button.scriptWithMethodToInvoke == null)
				{
					button.scriptWithMethodToInvoke = script;
					button.methodToInvoke = row[3];
				}
				// a list runs its method when one of its items is clicked
				UIScrollList list = control as UIScrollList;
				if (list != null && list.scriptWithMethodToInvoke == null)
				{
					list.scriptWithMethodToInvoke = script;
					list.methodToInvoke = row[3];
				}
			}
		}
		finally
		{
			s_bBusy = false;
		}
	}

	/// <summary>
	/// Called when the prefab at path is loaded, with its children made: each row of the prefab
	/// puts its script on the prefab's root object and wires the named child control to it.
	/// </summary>
	public static void WirePrefab(string path, GameObject prefab)
	{
		foreach (string[] row in s_Rows)
		{
			if (row[0] != path)
				continue;
			Type type = Type.GetType(row[2]);
			MonoBehaviour script = (MonoBehaviour)(prefab.GetComponent(type) ?? prefab.AddComponent(type));
			foreach (AutoSpriteControlBase control in prefab.GetComponentsInChildren<AutoSpriteControlBase>(true))
				if (control.name == row[1])
				{
					control.scriptWithMethodToInvoke = script;
					control.methodToInvoke = row[3];
				}
		}
	}
}
