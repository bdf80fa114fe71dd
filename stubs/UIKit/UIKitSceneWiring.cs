// Stands in for what the scenes' saved data gave their controls and the snapshot does not hold:
// which script method a tap on a button runs (the control's scriptWithMethodToInvoke and
// methodToInvoke, set in the scene, not in code). Each row names the level, the object (path from
// the root), the script class on the level's manager object and the method; the method is one the
// scripts never call themselves (private, no callers), so only a tap reaches it.
// The object names the scripts do not look up (TeamNameBtn, GameStart_ConnectBtn) are this
// stand-in's own.
using System;
using System.Collections.Generic;
using UnityEngine;

static class UIKitSceneWiring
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
		new[] { "ShopScene", "UIBtnCardItem", "ShopSceneManager", "OnChangeCardItem", "UIRadioBtn" },
		new[] { "ShopScene", "UIBtnFunctionItem", "ShopSceneManager", "OnChangeFunctionItem", "UIRadioBtn" },
		new[] { "ShopScene", "UIBtnPopularItem", "ShopSceneManager", "OnChangePopularItem", "UIRadioBtn" },
		new[] { "ShopScene", "UIBtnTeamItem", "ShopSceneManager", "OnChangeTeamItem", "UIRadioBtn" },
		new[] { "ShopScene", "UIBtnMileageItem", "ShopSceneManager", "OnChangeMileageItem", "UIRadioBtn" },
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
		new[] { "TeamManagementScene", "LineupRadioBtn", "TeamManagementSceneManager", "OnLineupRadioBtn", "UIRadioBtn" },
		new[] { "TeamManagementScene", "EntryRadioBtn", "TeamManagementSceneManager", "OnEntryRadioBtn", "UIRadioBtn" },
		new[] { "TeamManagementScene", "CardMixRadioBtn", "TeamManagementSceneManager", "OnPlayerCardMixRadioBtn", "UIRadioBtn" },
		new[] { "TeamManagementScene", "TeamItemRadioBtn", "TeamManagementSceneManager", "OnTeamItemRadioBtn", "UIRadioBtn" },
		new[] { "TeamManagementScene", "LineUp_BatterBtn", "TeamManagementSceneManager", "OnLineup_BatterBtn", "UIRadioBtn" },
		new[] { "TeamManagementScene", "LineUp_PitcherBtn", "TeamManagementSceneManager", "OnLineup_PitcherBtn", "UIRadioBtn" },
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
		new[] { "TeamManagementScene", "EnchantTryPopup_Stat1", "TeamManagementSceneManager", "OnEnchantPopup_SelectedStat1", "UIRadioBtn" },
		new[] { "TeamManagementScene", "EnchantTryPopup_Stat2", "TeamManagementSceneManager", "OnEnchantPopup_SelectedStat2", "UIRadioBtn" },
		new[] { "TeamManagementScene", "EnchantTryPopup_Stat3", "TeamManagementSceneManager", "OnEnchantPopup_SelectedStat3", "UIRadioBtn" },
		new[] { "TeamManagementScene", "EnchantTryPopup_Stat4", "TeamManagementSceneManager", "OnEnchantPopup_SelectedStat4", "UIRadioBtn" },
		new[] { "TeamManagementScene", "EnchantTryPopup_Stat5", "TeamManagementSceneManager", "OnEnchantPopup_SelectedStat5", "UIRadioBtn" },
		new[] { "TeamManagementScene", "EnchantTryPopup_OK", "TeamManagementSceneManager", "OnEnchantPopup_OKBtn" },
		new[] { "TeamManagementScene", "EnchantTryPopup_Cancle", "TeamManagementSceneManager", "OnEnchantPopup_CancleBtn" },
		new[] { "TeamManagementScene", "Eff_Card_Enchant_OK", "TeamManagementSceneManager", "OnEffCardEnchantExitBtn" },
		new[] { "TeamManagementScene", "CardRandomMix_MixType_Upgrade", "TeamManagementSceneManager", "OnPlayerCardMix_UpgradeMixTab", "UIRadioBtn" },
		new[] { "TeamManagementScene", "CardUpgradeMix_MixType_Random", "TeamManagementSceneManager", "OnPlayerCardMix_RandomMixTab", "UIRadioBtn" },
		new[] { "TeamManagementScene", "CardUpgradeMix_InvenChangeToggleBtn", "TeamManagementSceneManager", "OnUpgradeMix_InvenChangeBtn", "UIStateToggleBtn" },
		new[] { "TeamManagementScene", "CardUpgradeMix_MixBtn", "TeamManagementSceneManager", "OnUpgradeMix_NormalBtn" },
		new[] { "TeamManagementScene", "CardUpgradeMix_CashMixBtn", "TeamManagementSceneManager", "OnUpgradeMix_CashBtn" },
		new[] { "TeamManagementScene", "Eff_Card_Add_two_Success_OK", "TeamManagementSceneManager", "OnEffCardUpgradeMixExitBtn" },
		new[] { "TeamManagementScene", "Eff_Card_Add_two_fail_OK", "TeamManagementSceneManager", "OnEffCardUpgradeMixExitBtn" },
		new[] { "TeamManagementScene", "LineUp_TeamDeckBtn", "TeamManagementSceneManager", "OnLineup_TeamDeckBtn", "UIRadioBtn" },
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
		new[] { "PlaySettingScene", "AllPlayButton", "PlaySettingSceneManager", "OnAllPlayButton", "UIRadioBtn" },
		new[] { "PlaySettingScene", "AttackPlayButton", "PlaySettingSceneManager", "OnAttackPlayButton", "UIRadioBtn" },
		new[] { "PlaySettingScene", "AIPlayButton", "PlaySettingSceneManager", "OnAIPlayButton", "UIRadioBtn" },
		new[] { "PlaySettingScene", "ChancePlayButton", "PlaySettingSceneManager", "OnChancePlayButton", "UIRadioBtn" },
		new[] { "PlaySettingScene", "AutoPlayButton", "PlaySettingSceneManager", "OnAutoPlayButton", "UIRadioBtn" },
		// the home-run derby's line-up: start with the batter picked in BatterList
		new[] { "HitLocalScene", "LineupStartButton", "HitLocalSceneManager", "OnStart" },
		// League: a fifth column names the control's class where it is not a UIButton. The League
		// main buttons other than RankButton and SeasonTargetButton are named here after their
		// labels (GameStartButtonText -> GameStartButton); the three simulation buttons are named
		// after their methods and put under TestButton, the control the scene hides outside the
		// editor. LeagueStartButton (under LeagueButtonGroup, shown in league mode) and GPRankButton
		// (under GPRankButtonGroup, with its label GPRankText) are named here.
		new[] { "LeagueIntroScene", "CompleteButton", "LeagueIntroSceneManager", "OnCompleteButton" },
		new[] { "LeagueSettingScene", "1Button", "LeagueSettingSceneManager", "OnFullTimeSeasonButton", "UIRadioBtn" },
		new[] { "LeagueSettingScene", "2Button", "LeagueSettingSceneManager", "OnHalfSeasonButton", "UIRadioBtn" },
		new[] { "LeagueSettingScene", "3Button", "LeagueSettingSceneManager", "OnQuarterSeasonButton", "UIRadioBtn" },
		new[] { "LeagueSettingScene", "4Button", "LeagueSettingSceneManager", "OnOneEighthSeasonButton", "UIRadioBtn" },
		new[] { "LeagueSettingScene", "5Button", "LeagueSettingSceneManager", "OnPostSeasonButton", "UIRadioBtn" },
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
		// stand-in's name), auto play, and the text broadcast's speed and chance buttons
		new[] { "HitDefenceLocalScene", "1BButton", "HDLSceneManager", "On1BButton" },
		new[] { "HitDefenceLocalScene", "2BButton", "HDLSceneManager", "On2BButton" },
		new[] { "HitDefenceLocalScene", "3BButton", "HDLSceneManager", "On3BButton" },
		new[] { "HitDefenceLocalScene", "HBButton", "HDLSceneManager", "OnHomeButton" },
		new[] { "HitDefenceLocalScene", "ThrowRelayButton", "HDLSceneManager", "OnThrowRelayButton" },
		new[] { "HitDefenceLocalScene", "AutoPlayButton", "HDLSceneManager", "OnAutoPlayButton" },
		new[] { "HitDefenceLocalScene", "TBCFastButton", "HDLSceneManager", "OnTBCFastButton", "UIRadioBtn" },
		new[] { "HitDefenceLocalScene", "TBCNormalButton", "HDLSceneManager", "OnTBCNormalButton", "UIRadioBtn" },
		new[] { "HitDefenceLocalScene", "TBCSlowButton", "HDLSceneManager", "OnTBCSlowButton", "UIRadioBtn" },
		new[] { "HitDefenceLocalScene", "TBCPauseButton", "HDLSceneManager", "OnTBCPauseButton" },
		new[] { "HitDefenceLocalScene", "ChanceAlarmButton", "HDLSceneManager", "OnChanceAlarmButton", "UIStateToggleBtn" },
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
				if (row[0] != level)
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
}
