/// <summary>
/// Defines enumerations shared across the game code, plus three callback interfaces. Nothing here
/// runs, so the effect of these types lies wholly in the number each member carries. Most enums
/// number their members implicitly from 0, so inserting or reordering a member shifts every later
/// value and anything stored or compared by number. Many end in a MAX-style member whose value
/// equals the count of members before it. Several use -1 for a none state or start at 1, leaving 0
/// unnamed. The interfaces declare the callbacks an implementer receives for connection events,
/// incoming messages or packets, and string-argument events.
/// </summary>
public enum GLOBAL_CONST_TYPE
{
	/// <summary>
	/// Values run implicitly from 0 here to 129 at Worst_Step_Throw_Power. The two catcher members
	/// are 0 and 1, and the 24 cfSCase members that follow take 2 through 25.
	/// </summary>
	cfSCatcherTHPowerMinusValue,
	cfSCatcherTHPowerPlusValue,
	cfSCase1_1STRunner90RandValue,
	cfSCase1_1STRunner80RandValue,
	cfSCase1_1STRunner71RandValue,
	cfSCase1_1STRunner70RandValue,
	cfSCase1_2STRunner90RandValue,
	cfSCase1_2STRunner80RandValue,
	cfSCase1_2STRunner71RandValue,
	cfSCase1_2STRunner70RandValue,
	cfSCase2_1STRunner90RandValue,
	cfSCase2_1STRunner80RandValue,
	cfSCase2_1STRunner71RandValue,
	cfSCase2_1STRunner70RandValue,
	cfSCase2_2STRunner90RandValue,
	cfSCase2_2STRunner80RandValue,
	cfSCase2_2STRunner71RandValue,
	cfSCase2_2STRunner70RandValue,
	cfSCase3_1STRunner90RandValue,
	cfSCase3_1STRunner80RandValue,
	cfSCase3_1STRunner71RandValue,
	cfSCase3_1STRunner70RandValue,
	cfSCase3_2STRunner90RandValue,
	cfSCase3_2STRunner80RandValue,
	cfSCase3_2STRunner71RandValue,
	cfSCase3_2STRunner70RandValue,
	/// <summary>
	/// The 28 cfBCase members take 26 through 53, seven per Case and count pair, so
	/// cfBCase2_1Out123B is 53 and cfHit_Timming_BAD is 54.
	/// </summary>
	cfBCase1_0Out1B,
	cfBCase1_0Out2B,
	cfBCase1_0Out3B,
	cfBCase1_0Out12B,
	cfBCase1_0Out13B,
	cfBCase1_0Out23B,
	cfBCase1_0Out123B,
	cfBCase1_1Out1B,
	cfBCase1_1Out2B,
	cfBCase1_1Out3B,
	cfBCase1_1Out12B,
	cfBCase1_1Out13B,
	cfBCase1_1Out23B,
	cfBCase1_1Out123B,
	cfBCase2_0Out1B,
	cfBCase2_0Out2B,
	cfBCase2_0Out3B,
	cfBCase2_0Out12B,
	cfBCase2_0Out13B,
	cfBCase2_0Out23B,
	cfBCase2_0Out123B,
	cfBCase2_1Out1B,
	cfBCase2_1Out2B,
	cfBCase2_1Out3B,
	cfBCase2_1Out12B,
	cfBCase2_1Out13B,
	cfBCase2_1Out23B,
	cfBCase2_1Out123B,
	cfHit_Timming_BAD,
	cfHit_Timming_NORMAL,
	cfHit_Timming_GOOD,
	cfHit_Timming_PERFECT,
	/// <summary>
	/// The 24 cfSwing members take 58 through 81, four cases for each of the three grades and two
	/// strike groups.
	/// </summary>
	cfSwing_NORMAL_01STK_CASE1,
	cfSwing_NORMAL_01STK_CASE2,
	cfSwing_NORMAL_01STK_CASE3,
	cfSwing_NORMAL_01STK_CASE4,
	cfSwing_NORMAL_2STK_CASE1,
	cfSwing_NORMAL_2STK_CASE2,
	cfSwing_NORMAL_2STK_CASE3,
	cfSwing_NORMAL_2STK_CASE4,
	cfSwing_GOOD_01STK_CASE1,
	cfSwing_GOOD_01STK_CASE2,
	cfSwing_GOOD_01STK_CASE3,
	cfSwing_GOOD_01STK_CASE4,
	cfSwing_GOOD_2STK_CASE1,
	cfSwing_GOOD_2STK_CASE2,
	cfSwing_GOOD_2STK_CASE3,
	cfSwing_GOOD_2STK_CASE4,
	cfSwing_PERFECT_01STK_CASE1,
	cfSwing_PERFECT_01STK_CASE2,
	cfSwing_PERFECT_01STK_CASE3,
	cfSwing_PERFECT_01STK_CASE4,
	cfSwing_PERFECT_2STK_CASE1,
	cfSwing_PERFECT_2STK_CASE2,
	cfSwing_PERFECT_2STK_CASE3,
	cfSwing_PERFECT_2STK_CASE4,
	cfHit_Focus_BAD,
	cfHit_Focus_NORMAL,
	cfHit_Focus_GOOD,
	cfHit_Focus_PERFECT,
	cfAIRunnerHold1stRange,
	cfAIRunnerHold2stRange,
	cfAIRunnerHold3stRange,
	cfAIRunnerHold1stRange_YES,
	cfAIRunnerHold2stRange_YES,
	cfAIRunnerHold3stRange_YES,
	cfAIRunnerHold4stRange_YES,
	cfAIPitcherRelese1stRange,
	cfAIPitcherRelese2stRange,
	cfAIPitcherRelese3stRange,
	cfAIPitcherRelese1stPerfect,
	cfAIPitcherRelese1stNormal,
	cfAIPitcherRelese2stPerfect,
	cfAIPitcherRelese2stGood,
	cfAIPitcherRelese2stNormal,
	cfAIPitcherRelese3stPerfect,
	cfAIPitcherRelese3stGood,
	cfAIPitcherRelese3stNormal,
	cfAIPitcherRelese4stGood,
	cfAIPitcherRelese4stNormal,
	cfAIPitcherReleseHRadius_Perfect,
	cfAIPitcherReleseHRadius_Good,
	cfAIPitcherReleseHRadius_Normal,
	cfAIPitcherReleseHRadius_Bad,
	cfAIPitchingControl1stRange,
	cfAIPitchingControl2stRange,
	cfAIPitchingControl3stRange,
	cfAIPitchingControl1stWidth,
	cfAIPitchingControl2stWidth,
	cfAIPitchingControl3stWidth,
	cfAIPitchingControl4stWidth,
	cfAIPitchingInside_0S2B,
	cfAIPitchingInside_0S3B,
	cfAIPitchingInside_1S3B,
	cfAIPitchingInside_2S3B,
	cfAIPitchingInside_def,
	Best_Reaction_Time_Infielder,
	Worst_Reaction_Time_Infielder,
	Best_Reaction_Time_Outfielder,
	Worst_Reaction_Time_Outfielder,
	Best_Throw_Power,
	Worst_Throw_Power,
	Best_Step_Throw_Power,
	Worst_Step_Throw_Power,
	/// <summary>
	/// cMax is 130, one past the last constant, so a length of cMax covers every member above.
	/// </summary>
	cMax
}
public enum GOBJECT_TYPE
{
	HitLBase,
	HitRBase,
	BatterCamera,
	BroadcastCamera,
	PitcherCamera,
	/// <summary>
	/// eGOT_MAX is 5, the number of object types before it.
	/// </summary>
	eGOT_MAX
}
public enum GP_RANK_TYPE
{
	eGPRT_NONE,
	eGPRT_MONTHLY,
	eGPRT_SEASON,
	eGPRT_TOTAL
}
public enum GROUND_DIRTY_STATE
{
	/// <summary>
	/// Using -1 for none keeps eGDS_NORMAL at 0.
	/// </summary>
	eGDS_NONE = -1,
	eGDS_NORMAL,
	eGDS_SIMPLE,
	eGDS_COMPLEX
}
public enum GameScene
{
	/// <summary>
	/// None is -1, so LogoScene is 0 and the last scene, Network_BattleModeResultScene, is 37.
	/// </summary>
	None = -1,
	LogoScene,
	PressKeyScene,
	TeamCreateScene,
	MainMenuScene,
	SinglePlayMenuScene,
	OtherTeamSelectScene,
	MyTeamLineUpScene,
	ShopScene,
	MailBoxScene,
	MyTeamPlayerCardMixScene,
	MyTeamPlayerCardEnchantScene,
	MyTeamItemManageScene,
	OptionScene,
	HelpScene,
	MissionScene,
	PlaySettingScene,
	RankScene,
	TeamManagementScene,
	PreLoadingScene,
	LeagueEndScene,
	LeagueGongPointRankScene,
	LeagueHallOfFameScene,
	LeagueHiddenSelectScene,
	LeagueIntroScene,
	LeagueMainScene,
	LeagueMatchInfoScene,
	LeagueMatchResultScene,
	LeagueRankScene,
	LeagueResultScene,
	LeagueScheduleScene,
	LeagueSettingScene,
	LeagueTargetScene,
	PostSeasonMatchInfoScene,
	PostSeasonMatchResultScene,
	PostSeasonResultScene,
	Network_MainScene,
	Network_BattleModeScene,
	Network_BattleModeResultScene,
}
public enum HALL_OF_FAME_PAGE
{
	eHOFP_TOTAL_RANK,
	eHOFP_SEASON_TROPHY,
	eHOFP_PLAYER_TITLE
}
public enum HALL_OF_FAME_TITLE_PAGE
{
	eHOFP_P_HR,
	eHOFP_P_AVG,
	eHOFP_P_RBI,
	eHOFP_P_SB,
	eHOFP_P_W,
	eHOFP_P_ERA,
	eHOFP_P_S,
	eHOFP_P_SO,
	eHOFP_GG,
	/// <summary>
	/// eHOFP_MAX is 9, the number of title pages above it.
	/// </summary>
	eHOFP_MAX
}
public enum HDLS_HITTER_MODE
{
	eHDLS_HM_NONE,
	eHDLS_HM_HIT,
	eHDLS_HM_BUNT,
	eHDLS_HM_GUESS
}
public enum HDLS_PITCHER_MODE
{
	eHDLS_PM_NONE,
	eHDLS_PM_NORMAL,
	eHDLS_PM_WINNINGSHOT
}
public enum HELP_TEXT_TYPE
{
	eHelpText_None,
	/// <summary>
	/// The explicit 230000 restarts the numbering while eHelpText_None stays 0. Later members count
	/// up by one, so eBatter_StealBase is 230011 and eHelpText_Max is 230012.
	/// </summary>
	ePitcher_Select_BallType = 230000,
	ePitcher_Select_Course,
	ePitcher_Defence_Auto,
	ePitcher_Menu_Change_Pitcher,
	ePitcher_Health_Speed,
	ePitcher_Check_Button,
	eBatter_ReadyButton_Press,
	eBatter_Select_Course,
	eBatter_BaseButton,
	eBatter_Menu_Change_Batter,
	eBatter_Bunt_Able,
	eBatter_StealBase,
	eHelpText_Max
}
public enum HIT_BALL_RANGE
{
	eHBR_SHORT,
	eHBR_MIDDLE,
	eHBR_LONG
}
public enum HIT_PARAM
{
	eHP_START,
	/// <summary>
	/// The explicit 0 gives this member the same value as eHP_START, so both name the first
	/// parameter. eHP_MAX is then 16, the count of parameters from here down.
	/// </summary>
	eHP_CONTACT_LO_DEGREE = 0,
	eHP_CONTACT_MID_DEGREE,
	eHP_CONTACT_HI_DEGREE,
	eHP_CONTACT_EXT_LO_DEGREE,
	eHP_CONTACT_EXT_MID_DEGREE,
	eHP_CONTACT_EXT_HI_DEGREE,
	eHP_CONTACT_LEFT_DEGREE,
	eHP_CONTACT_CENTER_DEGREE,
	eHP_CONTACT_RIGHT_DEGREE,
	eHP_CONTACT_EXT_LEFT_DEGREE,
	eHP_CONTACT_EXT_CENTER_DEGREE,
	eHP_CONTACT_EXT_RIGHT_DEGREE,
	eHP_SWING_POWER_LR_MAX,
	eHP_SWING_POWER_LR_MIN,
	eHP_SWING_POWER_LH_MAX,
	eHP_SWING_POWER_LH_MIN,
	eHP_MAX
}
public enum HIT_RESULT_TYPE
{
	eHRT_NONE,
	eHRT_STRIKE,
	eHRT_BALL,
	eHRT_FOURBALL,
	eHRT_OUT,
	eHRT_HOMERUN,
	eHRT_TWOBASE,
	eHRT_FOUL,
	eHRT_SAFE,
	eHRT_DEAD_BALL,
	eHRT_GRANDSLAM,
	eHRT_BATTER_CAHNGE,
	eHRT_PITCHER_CAHNGE
}
public enum HOG_POSITIVE_TYPE
{
	eHPT_FOUL,
	eHPT_FAIR,
	eHPT_SLIDING_CATCH,
	eHPT_DEFENSE_CATCH,
	eHPT_DOUBLE_OUT,
	eHPT_HOME_RUN
}
public enum HOMERUNMODE_UI_LAYER
{
	eHUL_LINEUP,
	eHUL_PLAY,
	eHUL_RESULT,
	eHUL_MENU,
	eHUL_MAX
}
public enum HOMERUN_RANKTYPE
{
	/// <summary>
	/// Starting at 1 makes eHR_MAXCOMBO 2 and leaves 0 unnamed.
	/// </summary>
	eHR_MAXSCORE = 1,
	eHR_MAXCOMBO
}
/// <summary>
/// Every callback receives its data as a single string argument.
/// </summary>
public interface IRalraTiaMessageDelegater
{
	void onGetGift(string arg);
	void onGetGiftFailed(string arg);
	void RalratiaLiveOnEvent(string arg);
	void onGameResume(string arg);
}
public enum INAPP_ERROR
{
	SKErrorUnknown,
	SKErrorClientInvalid,
	SKErrorPaymentCancelled,
	SKErrorPaymentInvalid,
	SKErrorPaymentNotAllowed,
	/// <summary>
	/// MAX is 5, following the five error codes numbered 0 to 4.
	/// </summary>
	MAX
}
public enum INNING_TYPE
{
	eIT_TOP,
	eIT_BOTTOM
}
public enum INTERSECTION_RAY_INDEX
{
	eIRI_1ST,
	eIRI_2ST,
	eIRI_3ST,
	eIRI_4ST,
	eIRI_5ST,
	eIRI_6ST,
	eIRI_7ST,
	eIRI_8ST,
	/// <summary>
	/// eIRI_MAX is 8, the number of ray indices.
	/// </summary>
	eIRI_MAX
}
public enum INVEN_SLOT_TYPE
{
	eIST_NONE,
	/// <summary>
	/// These explicit values match what implicit numbering would give, 1 through 5 after eIST_NONE
	/// at 0.
	/// </summary>
	eIST_2SLOT = 1,
	eIST_2SLOT_EMPTY = 2,
	eIST_4SLOT = 3,
	eIST_4SLOT_EMPTY = 4,
	eIST_ADDSLOT = 5
}
/// <summary>
/// Reports only the protocol type of an incoming message. INetworkExtend below also passes the raw
/// packet bytes and adds send and re-disconnect notices.
/// </summary>
public interface INetwork
{
	void OnReceiveServerMessage(PROTOCAL_TYPE pType);
	void OnConnectServer();
	void OnDisconnectServer();
}
public interface INetworkExtend
{
	void OnReceivePacket(PROTOCAL_TYPE pType, byte[] pPacket);
	void OnConnect();
	void OnDisconnect();
	void OnSend();
	void OnReDisconnect();
}
public enum ITEM_EQUIP
{
	eIE_BODY,
	eIE_PANTS,
	eIE_FACE,
	eIE_UNDER_SHIRTS,
	eIE_GLOVE_L,
	eIE_GLOVE_R,
	eIE_SHOSE,
	eIE_GUARD_FOOT_L,
	eIE_GUARD_FOOT_R,
	eIE_CAP,
	eIE_ARM_L,
	eIE_ARM_R,
	eIE_GOGGLE,
	eIE_ARMBAND_L,
	eIE_ARMBAND_R,
	eIE_BAT_L,
	eIE_BAT_R,
	/// <summary>
	/// eIE_MAX is 17, one per equip slot above.
	/// </summary>
	eIE_MAX
}
public enum ITEM_NAME
{
	eIN_BAT,
	eIN_CAP,
	eIN_HELMET
}
public enum JUDGE_TYPE
{
	eJT_HOME,
	eJT_1ST_BASE,
	eJT_2ST_BASE,
	eJT_3ST_BASE,
	eJT_MAX
}
public enum KBO_TEAM
{
	/// <summary>
	/// eKT_LEAGUE_MAX (9) counts the nine members from 0 to 8. The two after it continue at 10 and
	/// 11, and eKT_MAX is 12.
	/// </summary>
	eKT_NONE = -1,
	eKT_LOTTE = 0,
	eKT_KIA = 1,
	eKT_DOOSAN = 2,
	eKT_HANHWA = 3,
	eKT_SK = 4,
	eKT_SAMSUNG = 5,
	eKT_LG = 6,
	eKT_NEXEN = 7,
	eKT_NC = 8,
	eKT_LEAGUE_MAX = 9,
	eNT_YOMIURI = 10,
	eNT_HANSHIN = 11,
	eKT_MAX = 12
}
public enum LEAGUE_DEFINE
{
	eLD_REGULAR_LEAGUE_COUNT = 7
}
public enum LEAGUE_END_PAGE
{
	eLEP_NONE,
	eLEP_RANK,
	eLEP_REWARD_SELECT,
	eLEP_REWARD_RESULT
}
public enum LEAGUE_HIDDEN_SELECT
{
	eLHS_NONE,
	eLHS_AGAIN_1SEASON,
	eLHS_AGAIN_7SEASON,
	eLHS_HIDDEN_SEASON
}
public enum LEAGUE_MONTH
{
	eLM_APRIL,
	eLM_MAY,
	eLM_JUNE,
	eLM_JULY,
	eLM_AUGUST,
	eLM_SEPTEMNER,
	eLM_MAX
}
public enum LEAGUE_SCHEDULE_CACHE_TYPE
{
	eLSCT_SCHEDULE,
	eLSCT_RANK,
	eLSCT_MAX
}
public enum LEAGUE_TYPE
{
	/// <summary>
	/// Starting at 1 leaves 0 unnamed, so eLT_POST is 4.
	/// </summary>
	eLT_FULL_TIME = 1,
	eLT_HALF,
	eLT_QUARTER,
	eLT_POST
}
public enum LINEUP_USEITEMDLG_TYPE
{
	eTYPE_CONDITION,
	eTYPE_STAMINA,
	eTYPE_ADDBATTERINVEN,
	eTYPE_ADDPITCHERINVEN
}
public enum LOG_SYSTEM_TYPE
{
	eLST_LIST,
	eLST_STRING
}
public enum MAIN_ROLE
{
	eMR_NONE,
	eMR_HERO,
	eMR_PLAYER
}
public enum MENU_SCENE_DIALOG
{
	eMSD_NONE,
	eMSD_STANDBY,
	eMSD_MENU,
	eMSD_NETWORK,
	eMSD_NETWORK_STANDBY,
	eMSD_SELECT_ROLE
}
public enum MESH_ATTRIBUTE
{
	/// <summary>
	/// Using -1 for none keeps eMATTR_NN_NORMAL at 0 and puts eMATTR_OT_STADIUM at 7.
	/// </summary>
	eMATTR_NONE = -1,
	eMATTR_NN_NORMAL,
	eMATTR_IR_WIREMESH,
	eMATTR_HD_CEMENT,
	eMATTR_FS_FENSE,
	eMATTR_WB_WEB,
	eMATTR_MD_MOUND,
	eMATTR_HR_HOMERUN_CHECKER,
	eMATTR_HD_STAND,
	eMATTR_OT_STADIUM
}
public enum MIDDLE_CATCH_TYPE
{
	eMCT_NONE,
	eMCT_POSSIBLE,
	eMCT_NEAREAST
}
public enum MINIMAP
{
	eMM_1ST_BASE,
	eMM_2ST_BASE,
	eMM_3ST_BASE,
	eMM_HOME_BASE,
	eMM_BASE_MAX
}
public enum MISSION_ELEMENT_STATE
{
	MIS_NONE,
	MIS_SINGLE,
	MIS_COLLECT,
	MIS_DAILY,
	MIS_CONDITION_SUCCESS,
	MIS_CONDITION_FAILD,
	MIS_ASSIGN,
	MIS_LINK,
	MIS_MISSION_ASSIGN
}
public enum MISSION_FUNCTIONS
{
	NO_FUNC,
	EQUALS,
	GREATER_THAN,
	LESS_THAN,
	MAX
}
public enum MISSION_GROUP
{
	/// <summary>
	/// Starting at 1 makes eMG_MAX 13, though only 12 groups are named.
	/// </summary>
	eMG_HIT = 1,
	eMG_HR,
	eMG_RUNNING,
	eMG_ATTACK,
	eMG_PITCH,
	eMG_DEFENCE,
	eMG_GAME,
	eMG_LEAGUE,
	eMG_HR_MODE,
	eMG_SYSTEM1,
	eMG_SYSTEM2,
	eMG_NEGATIVE,
	eMG_MAX
}
public enum MISSION_RECORD_TYPE
{
	NONE = -1,
	/// <summary>
	/// Starting at 1 puts M_SWEEP at 35 and MAX at 36, and leaves 0 unnamed. VER_0_MAX is set
	/// explicitly to 35, the same value as M_SWEEP.
	/// </summary>
	B_HIT1 = 1,
	B_HIT2,
	B_HIT3,
	B_HOMERUN,
	B_BALLS,
	B_STEAL_SUCCESS,
	B_SACRIFICE_HIT,
	B_SACRIFICE_FLY,
	P_STRIKEOUTS,
	P_CG,
	P_SHO,
	P_RUNS,
	P_SAVE,
	P_QS,
	B_CYCLINGHIT,
	B_3030CLUB,
	B_1IP10R,
	P_3P3KK,
	P_DOUBLE_PLAY,
	P_3HITTER3OUT,
	P_PERFECTGAME,
	P_NOHITNORUN,
	L_SEASON_VICTORY,
	L_POSTSEASON_VICTORY,
	L_HOF,
	L_POSTSEASON_MVP,
	L_MONTHLY_MVP,
	L_HIDDEN_VICTORY,
	H_5COMBOHIT,
	H_1000MH,
	S_CARDMIX_COUNT,
	S_CARDENCHANT_COUNT,
	S_CARDGET_COUNT,
	S_HANDPLAY_TIME,
	M_SWEEP,
	MAX,
	VER_0_MAX = 35
}
public enum MISSION_STATE
{
	NONE,
	ACCEPT,
	COMPLETE
}
public enum MISSION_SYSTEM_RECORD_TYPE
{
	FIRST_GAME,
	EXERCISE_GAME_ENTER,
	CURRENT_INNING,
	CHECK_DEFENCE,
	CHECK_OFFENCE,
	CHECK_AUTOCONTACT,
	ENTRY_TEAMMENU,
	LOOK_PLAYERCARD_DETAIL,
	CHANGED_LINEUP,
	CHANGED_BATTINGORDER,
	CHANGED_POSITION,
	CHANGED_PLAYER,
	USED_AUTOCONTACT,
	CHANGED_FORMATION,
	USED_PERFECTBALL,
	ENCHANT_PLAYERCARD,
	COMBINATION_PLAYERCARD,
	PICK_PLAYERCARD,
	ENTRY_LEAGUEMENU,
	ENTRY_LEAGUE_SCHEDULE,
	ENTRY_PLAY_TO_AIPLAY,
	ENTRY_AIPLAY_TO_PLAY,
	LOOK_LEAGUE_RANKING,
	USED_GAMEINSURANCE,
	USED_REMATCH,
	HOMERUN_GAME_END,
	IS_ENCHANT_EXPUP_PLAYERCARD,
	CHECK_2S,
	CHECK_RUNNER_BASE,
	CHECK_FIRST_BATTERBOX,
	ENTRY_MAINMENU,
	CHECK_GAME_EVENT_END,
	CHECK_AUTOPLAY,
	CHECK_MANUALPLAY,
	/// <summary>
	/// MAX is 34, the count of the record flags above.
	/// </summary>
	MAX
}
public enum MISSION_TYPE
{
	NONE,
	SINGLE,
	COLLECT,
	DAILY,
	/// <summary>
	/// Jumping to 6 leaves 4 and 5 unnamed, so ASSIGN (6) and LINK (7) hold the same numbers as
	/// MIS_ASSIGN and MIS_LINK in MISSION_ELEMENT_STATE, as do the first four members. MAX is 8.
	/// </summary>
	ASSIGN = 6,
	LINK,
	MAX
}
