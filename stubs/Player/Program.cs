// Stand-in for the Unity player: the start program. Unity is the host and does not run here, so
// this console program does its part and no more: it loads the first level, "LogoScene" or the
// one named (as the editor plays the scene that is open), makes the root script objects of each
// level that Application.LoadLevel / LoadLevelAsync asks for, runs frames, and reads typed
// commands from standard input, one a line:
//   frames N | click NAME [N] | type NAME TEXT | press [FINGER] X Y | release [FINGER] | key KEYCODE | show | quit
//   gui LABEL | add NAME ENTRY (the editor's part: an OnGUI button pressed, a component added)
// Usage: Player [DATA_FOLDER] [RESOURCES_FOLDER] [FIRST_LEVEL]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public static class PlayerHost
{
	// the use-item popup (UseItemPopup) of the levels that have one: its buttons and texts are parts
	// of its group, which the scripts show and hide
	static readonly string[][] UseItemPopupParts = {
		new[] { "UseItemGroup/UseItem_OK" }, new[] { "UseItemGroup/UseItem_Buy" }, new[] { "UseItemGroup/UseItem_Cancle" },
		new[] { "UseItemGroup/UseItem_Title" }, new[] { "UseItemGroup/UseItem_Desc" }, new[] { "UseItemGroup/UseItem_Warning" },
		new[] { "UseItemGroup/UseItem_ItemName" }, new[] { "UseItemGroup/UseItem_ItemCount" } };

	// Level name -> its root objects (object name, components), as the scenes would hold them.
	// Objects the scripts look up by name and that only art or layout would have filled come as
	// blank placeholders from the Unity stand-in.
	public static readonly Dictionary<string, string[][]> Levels = new Dictionary<string, string[][]>
	{
		{ "LogoScene", new[] {
			new[] { "LevelManager", "s_LevelManager" },
			new[] { "NetManager", "s_NetManager" },
			new[] { "PatchManager", "AssetPatchDownloader" },
			new[] { "LogoSceneManager", "LogoSceneManager" } } },
		{ "PreLoadingScene", new[] {
			new[] { "GlobalUIManager", "GlobalUIManager" },
			// the shared UI GlobalUI.Init finds by name: parts of the GlobalUIManager object, kept with it
			new[] { "GlobalUIManager/TopBarGroup/TeamLogo" }, new[] { "GlobalUIManager/TopBarGroup/TeamName" },
			new[] { "GlobalUIManager/TopBarGroup/CashText" }, new[] { "GlobalUIManager/TopBarGroup/MoneyText" },
			new[] { "GlobalUIManager/TopBarGroup/TopBarTeamRateIcon" }, new[] { "GlobalUIManager/TopBarGroup/TopBarTeamRateIconValue" },
			new[] { "GlobalUIManager/TopBarGroup/TopBarTeamRateProgress" },
			new[] { "GlobalUIManager/TopBarGroup/StarChargeButton" }, new[] { "GlobalUIManager/TopBarGroup/GoldChargeButton" },
			new[] { "GlobalUIManager/ShortcutGroup/Shortcut_BackButton" }, new[] { "GlobalUIManager/ShortcutGroup/Shorcut_BackStatic" },
			new[] { "GlobalUIManager/ShortcutGroup/Shortcut_HelpButton" }, new[] { "GlobalUIManager/ShortcutGroup/Shortcut_TeamButton" },
			new[] { "GlobalUIManager/ShortcutGroup/Shortcut_ShopButton" }, new[] { "GlobalUIManager/ShortcutGroup/Shortcut_RankingButton" },
			new[] { "GlobalUIManager/ShortcutGroup/Shortcut_MailButton" }, new[] { "GlobalUIManager/ShortcutGroup/Shortcut_TutorialButton" },
			new[] { "GlobalUIManager/ShortcutGroup/Shortcut_SettingButton" }, new[] { "GlobalUIManager/ShortcutGroup/Shortcut_MissionButton" },
			new[] { "GlobalUIManager/ShortcutGroup/Shorcut_TutorialStatic" }, new[] { "GlobalUIManager/ShortcutGroup/Shortcut_MissionPushIcon" },
			new[] { "GlobalUIManager/ShortcutGroup/Shortcut_MailCount" }, new[] { "GlobalUIManager/ShortcutGroup/Shortcut_MailPushIcon" },
			new[] { "GlobalUIManager/PaymentGroup/PaymentTitle" }, new[] { "GlobalUIManager/PaymentGroup/PaymentCloseButton" },
			new[] { "GlobalUIManager/PaymentGroup/PaymentGoldGroup/Gold1Star" }, new[] { "GlobalUIManager/PaymentGroup/PaymentGoldGroup/Gold1Bonus" }, new[] { "GlobalUIManager/PaymentGroup/PaymentGoldGroup/Gold1Button" },
			new[] { "GlobalUIManager/PaymentGroup/PaymentGoldGroup/Gold2Star" }, new[] { "GlobalUIManager/PaymentGroup/PaymentGoldGroup/Gold2Bonus" }, new[] { "GlobalUIManager/PaymentGroup/PaymentGoldGroup/Gold2Button" },
			new[] { "GlobalUIManager/PaymentGroup/PaymentGoldGroup/Gold3Star" }, new[] { "GlobalUIManager/PaymentGroup/PaymentGoldGroup/Gold3Bonus" }, new[] { "GlobalUIManager/PaymentGroup/PaymentGoldGroup/Gold3Button" },
			new[] { "GlobalUIManager/PaymentGroup/PaymentGoldGroup/Gold4Star" }, new[] { "GlobalUIManager/PaymentGroup/PaymentGoldGroup/Gold4Bonus" }, new[] { "GlobalUIManager/PaymentGroup/PaymentGoldGroup/Gold4Button" },
			new[] { "GlobalUIManager/PaymentGroup/PaymentGoldGroup/Gold5Star" }, new[] { "GlobalUIManager/PaymentGroup/PaymentGoldGroup/Gold5Bonus" }, new[] { "GlobalUIManager/PaymentGroup/PaymentGoldGroup/Gold5Button" },
			new[] { "GlobalUIManager/PaymentGroup/PaymentGoldGroup/Gold6Star" }, new[] { "GlobalUIManager/PaymentGroup/PaymentGoldGroup/Gold6Bonus" }, new[] { "GlobalUIManager/PaymentGroup/PaymentGoldGroup/Gold6Button" },
			new[] { "GlobalUIManager/PaymentGroup/PaymentStarGroup/Star1Star" }, new[] { "GlobalUIManager/PaymentGroup/PaymentStarGroup/Star1Bonus" }, new[] { "GlobalUIManager/PaymentGroup/PaymentStarGroup/Star1Button" },
			new[] { "GlobalUIManager/PaymentGroup/PaymentStarGroup/Star2Star" }, new[] { "GlobalUIManager/PaymentGroup/PaymentStarGroup/Star2Bonus" }, new[] { "GlobalUIManager/PaymentGroup/PaymentStarGroup/Star2Button" },
			new[] { "GlobalUIManager/PaymentGroup/PaymentStarGroup/Star3Star" }, new[] { "GlobalUIManager/PaymentGroup/PaymentStarGroup/Star3Bonus" }, new[] { "GlobalUIManager/PaymentGroup/PaymentStarGroup/Star3Button" },
			new[] { "GlobalUIManager/PaymentGroup/PaymentStarGroup/Star4Star" }, new[] { "GlobalUIManager/PaymentGroup/PaymentStarGroup/Star4Bonus" }, new[] { "GlobalUIManager/PaymentGroup/PaymentStarGroup/Star4Button" },
			new[] { "GlobalUIManager/PaymentGroup/PaymentStarGroup/Star5Star" }, new[] { "GlobalUIManager/PaymentGroup/PaymentStarGroup/Star5Bonus" }, new[] { "GlobalUIManager/PaymentGroup/PaymentStarGroup/Star5Button" },
			new[] { "GlobalUIManager/PaymentGroup/PaymentStarGroup/Star6Star" }, new[] { "GlobalUIManager/PaymentGroup/PaymentStarGroup/Star6Bonus" }, new[] { "GlobalUIManager/PaymentGroup/PaymentStarGroup/Star6Button" },
			new[] { "GlobalUIManager/UserBoastGroup/UserBoastText1" }, new[] { "GlobalUIManager/UserBoastGroup/UserBoastText2" },
			new[] { "GlobalUIManager/UserBoastGroup/UserBoastBack1" }, new[] { "GlobalUIManager/UserBoastGroup/UserBoastBack2" },
			new[] { "GlobalUIManager/UserBoastGroup/UserBoastBack3" }, new[] { "GlobalUIManager/UserBoastGroup/UserBoastCardYearText" },
			new[] { "GlobalUIManager/UserBoastGroup/UserBoastCardStarText" }, new[] { "GlobalUIManager/UserBoastGroup/UserBoastCardText" },
			new[] { "GlobalUIManager/BroadCastGroup/BroadCastText" },
			new[] { "BGMManager", "AudioSource:bgm_main", "BGMManager" },
			new[] { "CommonSoundManager", "AudioSource", "CommonSoundManager" },
			new[] { "PreLoadingSceneManager", "PreLoadingSceneManager" } } },
		{ "LoadingScene", new[] { new[] { "LoadSceneManager", "LoadSceneManager" } } },
		{ "HitDefenceLocalScene", UseItemPopupParts.Concat(new[] {
			new[] { "SoundManager", "SoundManager" },
			// the count's lamps (lit one a ball, strike or out; their group moves and hides them) and the strike board
			new[] { "BallCountGroup/BallBTN1", "UIButton" }, new[] { "BallCountGroup/BallBTN2", "UIButton" }, new[] { "BallCountGroup/BallBTN3", "UIButton" },
			new[] { "BallCountGroup/SKBTN1", "UIButton" }, new[] { "BallCountGroup/SKBTN2", "UIButton" },
			new[] { "BallCountGroup/OUTBTN1", "UIButton" }, new[] { "BallCountGroup/OUTBTN2", "UIButton" },
			new[] { "StrikeBoard", "UIButton" },
			// the board between the halves: its runs, hits and walks, and each inning's runs
			new[] { "InningScoreBoardGroup/HomeR" }, new[] { "InningScoreBoardGroup/AwayR" }, new[] { "InningScoreBoardGroup/HomeH" },
			new[] { "InningScoreBoardGroup/AwayH" }, new[] { "InningScoreBoardGroup/HomeB" }, new[] { "InningScoreBoardGroup/AwayB" },
			new[] { "InningScoreBoardGroup/Home1" }, new[] { "InningScoreBoardGroup/Home2" }, new[] { "InningScoreBoardGroup/Home3" }, new[] { "InningScoreBoardGroup/Home4" },
			new[] { "InningScoreBoardGroup/Home5" }, new[] { "InningScoreBoardGroup/Home6" }, new[] { "InningScoreBoardGroup/Home7" }, new[] { "InningScoreBoardGroup/Home8" },
			new[] { "InningScoreBoardGroup/Home9" }, new[] { "InningScoreBoardGroup/Home10" }, new[] { "InningScoreBoardGroup/Home11" }, new[] { "InningScoreBoardGroup/Home12" },
			new[] { "InningScoreBoardGroup/Away1" }, new[] { "InningScoreBoardGroup/Away2" }, new[] { "InningScoreBoardGroup/Away3" }, new[] { "InningScoreBoardGroup/Away4" },
			new[] { "InningScoreBoardGroup/Away5" }, new[] { "InningScoreBoardGroup/Away6" }, new[] { "InningScoreBoardGroup/Away7" }, new[] { "InningScoreBoardGroup/Away8" },
			new[] { "InningScoreBoardGroup/Away9" }, new[] { "InningScoreBoardGroup/Away10" }, new[] { "InningScoreBoardGroup/Away11" }, new[] { "InningScoreBoardGroup/Away12" },
			// the bases, at the points the scripts face runners to (home is the origin)
			new[] { "1stBase@19.27,0,19.27" }, new[] { "2stBase@0,0,38.96" }, new[] { "3stBase@-19.27,0,19.27" },
			// the text broadcast's popups and intervention button are parts of the groups the scripts show and hide;
			// its speed starts at the normal one (OnTBCNormalButton)
			new[] { "InterventionPopupGroup/InterventionPopup_OK" }, new[] { "InterventionPopupGroup/InterventionPopup_Cancle" },
			new[] { "InterventionPopupGroup/InterventionPopup_Title" }, new[] { "InterventionPopupGroup/InterventionPopup_Desc" }, new[] { "InterventionPopupGroup/InterventionPopup_Warning" },
			new[] { "InterventionButtonGroup/InterventionButton" },
			new[] { "TBCNormalButton", "UIRadioBtn:defaultValue=true" },
			// the team buffs of the side at bat or in the field, shown before a pitch
			new[] { "BuffButtonGroup/BatterBuffGroup/BatterBuff1Button" }, new[] { "BuffButtonGroup/BatterBuffGroup/BatterBuff2Button" },
			new[] { "BuffButtonGroup/BatterBuffGroup/BatterBuff3Button" }, new[] { "BuffButtonGroup/BatterBuffGroup/BatterBuff4Button" },
			new[] { "BuffButtonGroup/PitcherBuffGroup/PitcherBuff1Button" }, new[] { "BuffButtonGroup/PitcherBuffGroup/PitcherBuff2Button" },
			new[] { "BuffButtonGroup/PitcherBuffGroup/PitcherBuff3Button" }, new[] { "BuffButtonGroup/PitcherBuffGroup/PitcherBuff4Button" },
			new[] { "GameManager", "DirtyManager", "StadiumBGManager", "DayLightManager", "HDLSceneManager" } }).ToArray() },
		// the players' MotionEvent reports to the scene manager on "GameManager"; the derby's hit
		// camera follows a ball landing 30 m out or more along its spline
		{ "HitLocalScene", new[] {
			new[] { "SoundManager", "SoundManager" },
			// the outs' lamps, lit one an out
			new[] { "OutBall1", "UIButton" }, new[] { "OutBall2", "UIButton" }, new[] { "OutBall3", "UIButton" },
			new[] { "OutBall4", "UIButton" }, new[] { "OutBall5", "UIButton" },
			new[] { "HitCamera", "Camera", "BSplineMover:m_RenderCamera=HitCamera" },
			// the line-up's and the play's controls are parts of their UI layers, one shown at a time
			new[] { "UILayerLineUp/BatterList" }, new[] { "UILayerLineUp/LineupStartButton" }, new[] { "UILayerLineUp/LineupMainMenuButton" },
			new[] { "UILayerGamePlay/UIMenuButton" },
			new[] { "GameManager", "DirtyManager", "HitLocalSceneManager:m_MainCamera=Main Camera:m_CameraSplineMover=HitCamera" } } },
		// the developer scenes, which the editor plays as the first level, hold their own level manager
		// (one kept from an earlier level stands for it); the pitching practice's hit camera follows
		// the ball along its spline
		{ "ThrowLocalScene", new[] {
			new[] { "LevelManager", "s_LevelManager" },
			new[] { "SoundManager", "SoundManager" },
			// the last pitch's speed and the icon of its kind
			new[] { "PictherBallSpeed", "SpriteText" }, new[] { "PictherBallType", "UIButton" },
			new[] { "HitCamera", "Camera", "BSplineMover:m_RenderCamera=HitCamera" },
			// the sticks of its layout (ThrowLocalScene_UIInfo), the controls under the UI root
			new[] { "UIRoot/LeftStick", "GUITexture" }, new[] { "UIRoot/LeftControl", "GUITexture" },
			new[] { "UIRoot/RightStick", "GUITexture" }, new[] { "UIRoot/RightControl", "GUITexture" },
			new[] { "GameManager", "PitcherLocalSceneManager:m_MainCamera=Main Camera:m_CameraSplineMover=HitCamera" } } },
		// the tools' scenes: the objects their scripts look up and turn or aim at
		{ "HitBallTest", new[] {
			new[] { "TestPlayer", "Rotator" }, new[] { "StartLook@10,0,10" }, new[] { "EndLook@-10,0,0" } } },
		{ "PHTest", new[] {
			new[] { "1stBase@19.27,0,19.27" }, new[] { "2stBase@0,0,38.96" }, new[] { "3stBase@-19.27,0,19.27" } } },
		{ "TextureChange", new[] { new[] { "Target@5,0,5" } } },
		{ "MenuScene", new[] {
			new[] { "LevelManager", "s_LevelManager" },
			new[] { "MenuManager", "MenuManager" } } },
		// the use-item and league reset popups hold their buttons and texts
		{ "GameOptionScene", UseItemPopupParts.Concat(new[] {
			new[] { "InitLeagueGroup/InitLeague_OK" }, new[] { "InitLeagueGroup/InitLeague_Cancle" },
			new[] { "InitLeagueGroup/InitLeague_Title" }, new[] { "InitLeagueGroup/InitLeague_Desc" }, new[] { "InitLeagueGroup/InitLeague_Warning" },
			new[] { "GameOptionSceneManager", "GameOptionSceneManager" } }).ToArray() },
		// the battle lobby's popups hold their buttons
		{ "Network_MainScene", new[] {
			new[] { "ExhibitionMatchPopup/ExhibitionMatchPopup_OKBtn" }, new[] { "ExhibitionMatchPopup/ExhibitionMatchPopup_CancelBtn" },
			new[] { "SearchPopup/SearchPopup_SearchBtn" }, new[] { "SearchPopup/SearchPopup_RandomBtn" },
			new[] { "SearchPopup/SearchPopup_CancelBtn" }, new[] { "SearchPopup/SearchPopup_CancelBtn2" },
			new[] { "SearchResultPopup/SearchResultPopup_OKBtn" }, new[] { "SearchResultPopup/SearchResult_Elem_MatchBtn" },
			new[] { "RewardCheckPopup/RewardUpButton" }, new[] { "RewardCheckPopup/RewardDownButton" },
			new[] { "RewardCheckPopup/RewardCheckPopup_CloseBtn" }, new[] { "RankRewardPopup/RankRewardPopup_OKBtn" },
			new[] { "Network_MainSceneManager", "Network_MainSceneManager" } } },
		// a round's result: the insurance popup, the month's best player and the season's result popups hold their buttons
		{ "LeagueMatchResultScene", UseItemPopupParts.Concat(new[] {
			new[] { "MonthPlayerGroup/MonthPlayerCloseButton" }, new[] { "LeagueResultGroup/LeagueResultCloseButton" },
			new[] { "MyMatchGroup/NextMatchButton" }, new[] { "BreakDayMatchGroup/BreakDayNextMatchButton" },
			new[] { "LeagueMatchResultSceneManager", "LeagueMatchResultSceneManager" } }).ToArray() },
		// a postseason game's result: its use-item popup, never opened there, holds its buttons and texts
		{ "PostSeasonMatchResultScene", UseItemPopupParts.Concat(new[] {
			new[] { "PostSeasonMatchResultSceneManager", "PostSeasonMatchResultSceneManager" } }).ToArray() },
		{ "PostSeasonResultScene", new[] {
			new[] { "MonthPlayerGroup/MonthPlayerCloseButton" },
			new[] { "PostSeasonResultSceneManager", "PostSeasonResultSceneManager" } } },
		{ "Network_BattleModeScene", new[] {
			new[] { "__LineupPopup/LineupPopup_CloseBtn" }, new[] { "__PointTablePopup/PointTablePopup_CloseBtn" },
			new[] { "Network_BattleModeSceneManager", "Network_BattleModeSceneManager" } } },
		// the shop's selected good holds its buy button; the missions' and emblems' pages their lists, the emblem popup its close
		{ "ShopScene", new[] {
			new[] { "UIShopSelectedInfo/BtnProductBtn" },
			new[] { "ShopSceneManager", "ShopSceneManager" } } },
		{ "MissionScene", new[] {
			new[] { "ProgressGroup/ProgressList" }, new[] { "EmblemGroup/EmblemList" }, new[] { "EmblemStepDlg/CloseBtn" },
			new[] { "MissionSceneManager", "MissionSceneManager" } } },
		// the league's end: the reward buttons are parts of the reward choice
		{ "LeagueEndScene", new[] {
			new[] { "LeagueEndRewardSelectGroup/LeagueEndRewardButton1" }, new[] { "LeagueEndRewardSelectGroup/LeagueEndRewardButton2" },
			new[] { "LeagueEndRewardSelectGroup/LeagueEndRewardButton3" },
			new[] { "LeagueEndSceneManager", "LeagueEndSceneManager" } } },
		// the player ranks' all/my buttons are parts of their group, shown with the player tabs
		{ "LeagueRankScene", new[] {
			new[] { "PlayerRankGroup/AllPlayerRadioButton" }, new[] { "PlayerRankGroup/MyPlayerRadioButton" },
			new[] { "LeagueRankSceneManager", "LeagueRankSceneManager" } } },
		// the hall of fame's pages hold their buttons: the seasons of the rank table, the title
		// holders of a season, the season table
		{ "LeagueHallOfFameScene", new[] {
			new[] { "LeagueEndRankTableGroup/Season1Button" }, new[] { "LeagueEndRankTableGroup/Season2Button" },
			new[] { "LeagueEndRankTableGroup/Season3Button" }, new[] { "LeagueEndRankTableGroup/Season4Button" },
			new[] { "LeagueEndRankTableGroup/Season5Button" }, new[] { "LeagueEndRankTableGroup/Season6Button" },
			new[] { "LeagueEndRankTableGroup/Season7Button" },
			new[] { "TilteHolderGroup/AVG1Button" }, new[] { "TilteHolderGroup/HR1Button" }, new[] { "TilteHolderGroup/RBI1Button" },
			new[] { "TilteHolderGroup/SB1Button" }, new[] { "TilteHolderGroup/ERA1Button" }, new[] { "TilteHolderGroup/S1Button" },
			new[] { "TilteHolderGroup/SO1Button" }, new[] { "TilteHolderGroup/W1Button" }, new[] { "TilteHolderGroup/BestPositionButton" },
			new[] { "SeasonTableGroup/SeasonTableButton1" }, new[] { "SeasonTableGroup/SeasonTableButton2" },
			new[] { "SeasonTableGroup/SeasonTableButton3" }, new[] { "SeasonTableGroup/SeasonTableButton4" },
			new[] { "SeasonTableGroup/SeasonTableButton5" }, new[] { "SeasonTableGroup/SeasonTableButton6" },
			new[] { "SeasonTableGroup/SeasonTableButton7" },
			new[] { "LeagueHallOfFameSceneManager", "LeagueHallOfFameSceneManager" } } },
		// the inventory lists are parts of their groups, which the pages show and hide
		{ "TeamManagementScene", new[] {
			new[] { "TwoSlotInvenGroup/TwoSlotInvenList" }, new[] { "FourSlotInvenGroup/FourSlotInvenList" },
			// and the popups hold their buttons: use item, enchant, card and item details, the mix and enchant effects
			new[] { "UseItemPopup/UseItemPopup_OK" }, new[] { "UseItemPopup/UseItemPopup_Buy" }, new[] { "UseItemPopup/UseItemPopup_Cancle" },
			new[] { "EnchantTryPopup/EnchantTryPopup_Stat1" }, new[] { "EnchantTryPopup/EnchantTryPopup_Stat2" },
			new[] { "EnchantTryPopup/EnchantTryPopup_Stat3" }, new[] { "EnchantTryPopup/EnchantTryPopup_Stat4" },
			new[] { "EnchantTryPopup/EnchantTryPopup_Stat5" }, new[] { "EnchantTryPopup/EnchantTryPopup_OK" },
			new[] { "EnchantTryPopup/EnchantTryPopup_Cancle" },
			new[] { "CardDetailInfo_Popup/CardDetailInfo_CloseBtn" }, new[] { "TeamItemDetailPopup/TeamItemDetailPopup_CloseBtn" },
			new[] { "Eff_Card_Enchant/Eff_Card_Enchant_OK" }, new[] { "Eff_Card_add/Eff_Card_Add_OK" },
			new[] { "Eff_Card_add_two/Eff_Card_add_two_Success/Eff_Card_Add_two_Success_OK" },
			new[] { "Eff_Card_add_two/Eff_Card_add_two_Fail/Eff_Card_Add_two_fail_OK" },
			new[] { "TeamManagementSceneManager", "TeamManagementSceneManager" } } },
		// the use-item popup (insurance) holds its buttons and texts
		{ "PlaySettingScene", UseItemPopupParts.Concat(new[] {
			// the league's play types, in the group shown for a league match
			new[] { "LeagueButtonGroup/AllPlayButton" }, new[] { "LeagueButtonGroup/AttackPlayButton" }, new[] { "LeagueButtonGroup/AIPlayButton" },
			new[] { "LeagueButtonGroup/ChancePlayButton" }, new[] { "LeagueButtonGroup/AutoPlayButton" },
			new[] { "PlaySettingSceneManager", "PlaySettingSceneManager" } }).ToArray() },
		// the help, FAQ and staff pages hold their controls: the one shown is the open page
		{ "GameHelpScene", new[] {
			new[] { "HelpGroup/HelpStringList" },
			new[] { "FAQGroup/Text2_1" }, new[] { "FAQGroup/Text2_2" }, new[] { "FAQGroup/Text2_3" },
			new[] { "StaffGroup/StaffStringList" }, new[] { "StaffGroup/StaffBackGround1" }, new[] { "StaffGroup/StaffBackGround2" },
			new[] { "GameHelpSceneManager", "GameHelpSceneManager" } } },
		{ "RankScene", new[] { new[] { "RankSceneManager", "RankSceneManager" } } },
	};

	// The bones and attach points of the player and umpire models (GameRule's prefabs) that the
	// match scripts look up by name (BipedLinker.FindBiped; MotionUtil names them).
	static readonly string[][] PlayerBones = new[] {
		new[] { "Bip001" }, new[] { "Bip001 Footsteps" }, new[] { "Bip001 Head" }, new[] { "Bip001 Prop1" },
		new[] { "Bip001 Prop2" }, new[] { "Root_Dummy" }, new[] { "SHProjector", "Projector" }, new[] { "NSShadow" },
		new[] { "L_Hand_throw" }, new[] { "R_Hand_throw" }, new[] { "L_Hand_catch" }, new[] { "R_Hand_catch" } };

	// A stadium's parts that the ball's flight casts its rays at (BallBounceItem2, BallRollItem2,
	// BallPhysics3; the AI fielders' rays stop at them), its art being blank: the fence
	// (FS_FENSE, on layer VIS_COLLISION) round fair territory (45 degrees either side of centre,
	// where AISimulationManager places its hits) at the ground's length (BCommonGroundTBL's last
	// column, past which AISimulationManager counts a fly a home run), in six straight lengths,
	// from the ground to 3 m, above the best jump catch (2.8 m, AIConstantsManager) that the
	// fielders make of a ball striking it (AIPlayer.CheckMiddleCatching); and over its back half,
	// from its top to 100 m, the home-run checker (HR_HOMERUN_CHECKER, on layer INV_COLLISION),
	// that a flight crosses over the fence (BallBounceItem2.CheckImpactWallbyIntersect).
	static string[][] Stadium(float length)
	{
		List<string[]> parts = new List<string[]>();
		float half = 7.5f * Mathf.Deg2Rad;
		// each length as the chord of its 15 degrees, a little longer so that they overlap
		IFormatProvider f = System.Globalization.CultureInfo.InvariantCulture;
		string width = (2f * length * Mathf.Sin(half) + 1f).ToString("F2", f);
		for (int i = 0; i < 6; i++)
		{
			float yaw = -37.5f + 15f * i;
			float d = length * Mathf.Cos(half);
			string at = string.Format(f, "@{0:F2},0,{1:F2},{2}", d * Mathf.Sin(yaw * Mathf.Deg2Rad), d * Mathf.Cos(yaw * Mathf.Deg2Rad), yaw);
			parts.Add(new[] { "Fence" + i + at, "GameObject:layer=13", "BoxCollider:center=0,1.5,0.5:size=" + width + ",3,1",
				"Attribute:m_MeshAttrib=eMATTR_FS_FENSE" });
			parts.Add(new[] { "HomerunChecker" + i + at, "GameObject:layer=12", "BoxCollider:center=0,51.5,0.75:size=" + width + ",97,0.5",
				"Attribute:m_MeshAttrib=eMATTR_HR_HOMERUN_CHECKER" });
		}
		return parts.ToArray();
	}

	// Prefab path -> its child objects (name, components), for the prefabs whose controls the
	// scripts look up by name, or whose own components ("" names the prefab) they list; any other
	// prefab stays blank.
	public static readonly Dictionary<string, string[][]> Prefabs = new Dictionary<string, string[][]>
	{
		// the common player model: its bones, and clips of its animation that the animation tool lists (the pitcher's)
		{ "Player/PlayerCommon", PlayerBones.Concat(new[] { new[] { "", "Animation:P_wait_1:P_wait_2:P_throw_1:P_throw_2:P_throw_end:P_return:"
			+ "P_return_2:P_stretch:P_hold_1b:P_hold_2b:P_hold_3b:P_hold_1b_return:P_hold_2b_return:P_hold_3b_return" } }).ToArray() },
		// the shadow test's and the skin mesh tool's player models, with the skinned parts that the
		// tool binds to its model's bones: the body and pants, and the body's three levels of detail
		{ "Player/PlayerCommon_SH_1", PlayerBones.Concat(new[] {
			new[] { "body", "SkinnedMeshRenderer:sharedMesh=body:bones=Bip001,Bip001 Head,Root_Dummy" },
			new[] { "pants", "SkinnedMeshRenderer:sharedMesh=pants:bones=Bip001,Bip001 Footsteps" } }).ToArray() },
		{ "Player/PlayerCommon_LOD", PlayerBones.Concat(new[] {
			new[] { "body_LOD0", "SkinnedMeshRenderer:sharedMesh=body_LOD0:bones=Bip001,Bip001 Head,Root_Dummy" },
			new[] { "body_LOD1", "SkinnedMeshRenderer:sharedMesh=body_LOD1:bones=Bip001,Bip001 Head" },
			new[] { "body_LOD2", "SkinnedMeshRenderer:sharedMesh=body_LOD2:bones=Bip001" },
			new[] { "body", "LevelOfDetail:LOD_OBJECT=body_LOD0,body_LOD1,body_LOD2" } }).ToArray() },
		// the left-handed fielder, with the clips of its motions (PLAYER_MOTION2's D_L_), which the
		// motion test lists
		{ "Player/PRDefender_L", PlayerBones.Concat(new[] { new[] { "", "Animation:"
			+ string.Join(":", Enum.GetNames(typeof(PLAYER_MOTION2)).Where(m => m.StartsWith("D_L_"))) } }).ToArray() },
		{ "Player/PRDefender_R", PlayerBones },
		// the batter models, with the clips of the swing and the bunt (of their hand's motion list,
		// BPartsFormHitTBL): the scripts judge the contact as the clip ends and meet only a ball then
		// at the plate, which it reaches 0.4 to 0.6 s after leaving the pitcher's hand, so a swing
		// pressed as the ball leaves the hand is judged 0.3 s on (the sources give no lengths)
		{ "Player/PRBatter_L", PlayerBones.Concat(new[] { new[] { "", "Animation:B_L_hit@0.3:B_L_bunt_hit@0.3" } }).ToArray() },
		{ "Player/PRBatter_R", PlayerBones.Concat(new[] { new[] { "", "Animation:B_hit@0.3:B_bunt_hit@0.3" } }).ToArray() },
		{ "Player_ETC/Judgment/Judgment_A_01", PlayerBones },
		{ "Player_ETC/Judgment/Judgment_B_01", PlayerBones },
		// a pitch's mark on the match's strike-zone panel (HDLSceneUI.AddPitchZoneBall)
		{ "UI/PitchZone_BallGroup", new[] {
			new[] { "PitchZone_Ball", "UIButton" },
			new[] { "PitchZone_Ball_ball", "UIButton" } } },
		{ "UI/CommonDlg_Ok", new[] {
			new[] { "Ok_Desc", "SpriteText" },
			new[] { "Ok_OK", "UIButton" } } },
		{ "UI/Inven4SlotCardElement", new[] {
			new[] { "Slot1Card_ClickEventArea", "UIButton" },
			new[] { "Slot2Card_ClickEventArea", "UIButton" },
			new[] { "Slot3Card_ClickEventArea", "UIButton" },
			new[] { "Slot4Card_ClickEventArea", "UIButton" } } },
		// the entry page's two-column inventory rows and its row that widens the inventory
		{ "UI/Inven2SlotCardElement", new[] {
			new[] { "Slot1Card_ClickEventArea", "UIButton" },
			new[] { "Slot2Card_ClickEventArea", "UIButton" } } },
		{ "UI/Inven2SlotCardAddSlot", new[] {
			new[] { "Info_AddSlot", "UIButton" } } },
		// a row of the mission list
		{ "UI/MissionSlotElement", new[] {
			new[] { "Slot_ClickArea", "UIButton" } } },
		{ "UI/ItemInvenSlot", new[] {
			new[] { "Slot_ItemIcon", "UIButton" },
			new[] { "Slot_EquipBtn", "UIButton" },
			new[] { "Slot_UseBtn", "UIButton" },
			new[] { "Slot_KeepBtn", "UIButton" },
			new[] { "Slot_DetailBtn", "UIButton" },
			new[] { "Slot_DeleteBtn", "UIButton" },
			new[] { "Slot_ItemName", "SpriteText" },
			new[] { "Slot_ItemRemain", "SpriteText" } } },
		// the stadiums of the grounds 200001 to 200009 (BCommonGroundTBL), each at its ground's length
		{ "Stadium/Stadium01/stadium01", Stadium(115) }, { "Stadium/Stadium02/stadium02", Stadium(116) },
		{ "Stadium/Stadium03/stadium03", Stadium(117) }, { "Stadium/Stadium04/stadium04", Stadium(118) },
		{ "Stadium/Stadium05/stadium05", Stadium(119) }, { "Stadium/Stadium06/stadium06", Stadium(120) },
		{ "Stadium/Stadium07/stadium07", Stadium(121) }, { "Stadium/Stadium08/stadium08", Stadium(122) },
		{ "Stadium/Stadium09/stadium09", Stadium(123) },
		{ "UI/CommonDlg_OkCancel", new[] {
			new[] { "OkCancel_Title", "SpriteText" },
			new[] { "OkCancel_Desc", "SpriteText" },
			new[] { "OkCancel_OK", "UIButton" },
			new[] { "OkCancel_Cancel", "UIButton" } } },
	};

	public static void BuildPrefab(string path, GameObject prefab)
	{
		string[][] children;
		if (!Prefabs.TryGetValue(path, out children))
			return;
		Transform building = s_Prefab;
		s_Prefab = prefab.transform;
		foreach (string[] child in children)
		{
			// "": the prefab itself
			if (child[0].Length == 0)
				Make(child, prefab);
			else
				Make(child).transform.parent = prefab.transform;
		}
		s_Prefab = building;
		UIKitSceneWiring.WirePrefab(path, prefab);
	}

	// The other levels hold one object named after their manager class: "XScene" -> XSceneManager
	// (nothing when there is no such component).
	static string[][] RootsOf(string level)
	{
		string[][] roots;
		if (Levels.TryGetValue(level, out roots))
			return roots;
		string manager = level + "Manager";
		if (!typeof(Component).IsAssignableFrom(Type.GetType(manager + ", Game")))
			return new string[0][];
		return new[] { new[] { manager, manager } };
	}

	public static void BuildLevel(string level)
	{
		foreach (string[] root in RootsOf(level))
		{
			// An object kept from an earlier level (DontDestroyOnLoad) is not made twice.
			if (EngineHost.AllGameObjects().Any(root[0].Split('@')[0]))
				continue;
			GameObject go = Make(root);
			// The level and net managers live for the whole run, as every level finds them by name.
			if (root[0] == "LevelManager" || root[0] == "NetManager")
				UnityEngine.Object.DontDestroyOnLoad(go);
		}
	}

	// An object named entry[0] with the components entry[1..]: "Component" or "Component:clip"
	// (an audio source playing that clip; "Animation:a:b", an animation holding those clips,
	// "Animation:a@1" one lasting 1 s), or
	// "Component:field=Object:..." (the scene set the component's field to that object's component
	// of the field's type, or to the object itself for a GameObject field, which a prefab field may
	// be: Instantiate copies it alike; an array takes "field=A,B", "field=" is an empty array; a
	// number or bool field takes its value).
	// A "Parent/Child" name is a part of the object Parent (blank, or holding just the components
	// named); "Name@x,y,z" stands at that position
	// ("Name@x,y,z,yaw" also turned by yaw degrees about the vertical); a field takes an enum's
	// member by name and a Vector3 as "x,y,z"; "GameObject:layer=N" sets the object's own field; any
	// other entry holds just what it names. With go given, the components go on that object, and a
	// component it has already gets the fields (as the inspector sets them).
	static GameObject Make(string[] entry, GameObject go = null)
	{
		bool given = go != null;
		string[] at = entry[0].Split('@');
		// "Parent/Child": a part of the object Parent (made under it, blank when it names no components)
		int slash = at[0].LastIndexOf('/');
		if (go == null)
			go = slash > 0 && entry.Length == 1 ? GameObject.Find(at[0]) : new GameObject(at[0].Substring(slash + 1), new Type[0]);
		if (!given && slash > 0 && entry.Length > 1)
			go.transform.parent = GameObject.Find(at[0].Substring(0, slash)).transform;
		if (at.Length > 1)
		{
			string[] xyz = at[1].Split(',');
			go.transform.position = new Vector3(float.Parse(xyz[0]), float.Parse(xyz[1]), float.Parse(xyz[2]));
			if (xyz.Length > 3)
				go.transform.rotation = Quaternion.Euler(0f, float.Parse(xyz[3]), 0f);
		}
		for (int i = 1; i < entry.Length; i++)
		{
			string[] parts = entry[i].Split(':');
			Type type = Type.GetType(parts[0] + ", Game") ?? Type.GetType("UnityEngine." + parts[0] + ", Game");
			Component[] had = given && type != null ? go.GetComponents(type) : new Component[0];
			// "GameObject:field=...": the object's own fields (its layer)
			object owner = type == typeof(GameObject) ? go : had.Length > 0 ? had[0] : go.AddComponent(type);
			Component component = owner as Component;
			for (int k = 1; k < parts.Length; k++)
			{
				int eq = parts[k].IndexOf('=');
				if (eq < 0)
				{
					Animation animation = component as Animation;
					if (animation == null)
					{
						((AudioSource)component).clip = (AudioClip)Resources.Load(parts[k], typeof(AudioClip));
						continue;
					}
					// "clip@seconds": a blank clip of that length
					string[] named = parts[k].Split('@');
					AnimationClip clip = new AnimationClip();
					clip.name = named[0];
					if (named.Length > 1)
						typeof(AnimationClip).GetField("m_Length", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
							.SetValue(clip, float.Parse(named[1], System.Globalization.CultureInfo.InvariantCulture));
					animation.AddClip(clip, named[0]);
					continue;
				}
				System.Reflection.FieldInfo field = type.GetField(parts[k].Substring(0, eq));
				string target = parts[k].Substring(eq + 1);
				if (!field.FieldType.IsArray)
				{
					field.SetValue(owner, ObjectOf(target, field.FieldType));
					continue;
				}
				string[] names = target.Length == 0 ? new string[0] : target.Split(',');
				Array array = Array.CreateInstance(field.FieldType.GetElementType(), names.Length);
				for (int n = 0; n < names.Length; n++)
					array.SetValue(ObjectOf(names[n], field.FieldType.GetElementType()), n);
				field.SetValue(owner, array);
			}
		}
		return go;
	}

	// the prefab being built, whose parts its entries name
	static Transform s_Prefab;

	static object ObjectOf(string name, Type type)
	{
		if (type == typeof(string))
			return name;
		if (type.IsPrimitive)
			return Convert.ChangeType(name, type, System.Globalization.CultureInfo.InvariantCulture);
		if (type.IsEnum)
			return Enum.Parse(type, name);
		if (type == typeof(Vector3))
		{
			float[] xyz = Array.ConvertAll(name.Split(','), float.Parse);
			return new Vector3(xyz[0], xyz[1], xyz[2]);
		}
		// an asset that is not an object (a mesh) by its name
		if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type))
			return Resources.Load(name, type);
		// a prefab of the table by its path, a part of the prefab being built, or the level's object
		GameObject go = Prefabs.ContainsKey(name) ? (GameObject)Resources.Load(name, typeof(GameObject))
			: s_Prefab != null ? s_Prefab.Find(name).gameObject : GameObject.Find(name);
		return type == typeof(GameObject) ? (object)go : go.GetComponent(type);
	}

	static bool Any(this IEnumerable<GameObject> all, string name)
	{
		foreach (GameObject go in all)
			if (go != null && go.name == name)
				return true;
		return false;
	}

	// The n-th (from 1) shown object named NAME, in the order `show` lists them; with none shown,
	// the first of that name (hidden: it takes a touch and does nothing); else null.
	public static GameObject FindActive(string name, int n = 1)
	{
		bool shown = false;
		foreach (GameObject go in Shown())
		{
			if (go.name != name)
				continue;
			if (--n == 0)
				return go;
			shown = true;
		}
		if (!shown)
			foreach (GameObject go in EngineHost.AllGameObjects())
				if (go != null && go.name == name)
					return go;
		return null;
	}

	// The shown objects (UIKitHost.Shown), as `show` lists them: each root object in the order
	// made, before its children; a scroll list's items in the list's order.
	static List<GameObject> Shown()
	{
		List<GameObject> shown = new List<GameObject>();
		HashSet<object> seen = new HashSet<object>(ReferenceEqualityComparer.Instance);
		foreach (GameObject go in EngineHost.AllGameObjects())
			if (go != null && go.transform.parent == null)
				AddShown(go.transform, shown, seen);
		return shown;
	}

	static void AddShown(Transform t, List<GameObject> shown, HashSet<object> seen)
	{
		if (!UIKitHost.Shown(t.gameObject) || !seen.Add(t.gameObject))
			return;
		shown.Add(t.gameObject);
		List<Transform> children = new List<Transform>();
		foreach (UIScrollList list in t.gameObject.GetComponents<UIScrollList>())
			for (int i = 0; i < list.Count; i++)
				children.Add(list.GetItem(i).transform);
		foreach (Transform child in t)
			children.Add(child);
		foreach (Transform child in children)
			AddShown(child, shown, seen);
	}

	public static void Start(string dataFolder, string resourcesFolder, TextWriter output, string firstLevel = "LogoScene")
	{
		// The tables are written with '.' decimals, as the device's locale had them.
		System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
		System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
		Directory.CreateDirectory(dataFolder);
		EngineHost.PersistentDataPath = Path.GetFullPath(dataFolder);
		EngineHost.ResourcesPath = Path.GetFullPath(resourcesFolder);
		EngineHost.LevelBuilder = BuildLevel;
		EngineHost.PrefabBuilder = BuildPrefab;
		EngineHost.LevelLoaded = level => output.WriteLine("level " + level);
		EngineHost.LoadLevelNow(firstLevel);
		EngineHost.LevelLoaded(firstLevel);
	}

	// Runs one command line; false when the run is over.
	public static bool Command(string line, TextWriter output)
	{
		string[] parts = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (parts.Length == 0 || parts[0].StartsWith("#"))
			return true;
		switch (parts[0])
		{
		case "frames":
			int n = parts.Length > 1 ? int.Parse(parts[1]) : 1;
			for (int i = 0; i < n && !EngineHost.QuitRequested; i++)
			{
				EngineHost.RunFrame();
				// a moment of real time, so that the server's replies arrive while frames run
				System.Threading.Thread.Sleep(1);
			}
			break;
		case "click":
		case "type":
			// click NAME N: the N-th shown control of that name
			int nth = 1;
			if (parts[0] == "click" && parts.Length > 2 && !int.TryParse(parts[2], out nth))
				nth = 1;
			GameObject go = parts.Length > 1 ? FindActive(parts[1], nth) : null;
			string text = parts.Length > 2 ? parts[2] : "";
			// Text goes into the field NAME, or else into the on-screen keyboard the scripts opened.
			bool done = parts[0] == "click"
				? go != null && UIKitHost.Click(go)
				: go != null && UIKitHost.Type(go, text) || EngineHost.TypeOnKeyboard(text);
			if (!done)
				output.WriteLine("no control " + (parts.Length > 1 ? parts[1] : ""));
			break;
		case "press":
			// press [FINGER] X Y: finger 1 when not given
			string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			EngineHost.Press(new Vector2(float.Parse(words[words.Length - 2]), float.Parse(words[words.Length - 1])), words.Length > 3 ? int.Parse(words[1]) : 1);
			break;
		case "release":
			EngineHost.Release(parts.Length > 1 ? int.Parse(parts[1]) : 1);
			break;
		case "key":
			EngineHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), parts[1], true));
			break;
		case "show":
			output.WriteLine("level " + Application.loadedLevelName);
			foreach (GameObject each in Shown())
			{
				string state = UIKitHost.Describe(each);
				if (state != null)
					output.WriteLine("  " + each.name + ": " + state);
			}
			break;
		case "gui":
			// the rest of the line is the label
			EngineHost.PressGUIButton(line.Trim().Substring(3).Trim());
			break;
		case "add":
			// "add NAME[@x,y,z] Component[:field=Object...]", as a level table entry: the object NAME
			// (placed there); a part "Parent/NAME" the level lacks is made holding just what it names
			try
			{
				string name = parts[1].Split('@')[0];
				bool part = name.IndexOf('/') > 0 && !EngineHost.AllGameObjects().Any(name.Substring(name.LastIndexOf('/') + 1));
				Make(new[] { parts[1], parts[2] }, part ? null : GameObject.Find(name));
			}
			catch (Exception e)
			{
				output.WriteLine("cannot add " + line.Trim().Substring(3).Trim() + ": " + e.Message);
			}
			break;
		case "quit":
			return false;
		default:
			output.WriteLine("unknown command " + parts[0]);
			break;
		}
		return !EngineHost.QuitRequested;
	}

	public static int Main(string[] args)
	{
		string data = args.Length > 0 ? args[0] : "data";
		string resources = args.Length > 1 ? args[1] : "Resources";
		Start(data, resources, Console.Out, args.Length > 2 ? args[2] : "LogoScene");
		// The editor runs in its project folder: the files the tools write on their editor paths
		// (./Assets/Resources/...) go under the data folder.
		Directory.CreateDirectory(Path.Combine(data, "Assets", "Resources"));
		Directory.SetCurrentDirectory(data);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (!Command(line, Console.Out))
				break;
		}
		return 0;
	}
}
