/*
 * Drives the on-screen view of a text-played baseball game: the scoreboard, the per-inning line
 * score, the ball, strike and out lamps, the base runners, a ten-line play text feed, a player
 * panel and lineup for each side, player cards, and the intervention and chance alarm controls.
 * Initialize must be called first. It loads the common string table, and then AttachUI finds every
 * scene object by name with GameObject.Find and caches it in the fields, so every other method
 * relies on those references. After that, callers push game state in through the Set, Show and Add
 * methods, which write text, colors, textures or active flags on the cached objects. The class
 * keeps little state of its own beyond the current inning number and each inning cell's shown
 * flag. GlobalData.g_bNetworkBattleMode switches many methods between a single-card, single-label
 * layout and a network layout with a second player card and a pair of button labels.
 */
using UnityEngine;
using System.Text;

public class TextBroadCastSceneUI
{
	/// <summary>
	/// Table used for every numeric string lookup. It is assigned in Initialize before AttachUI
	/// runs, because AttachUI already reads from it.
	/// </summary>
	private BCommonStringTBL CommonStringTBL;
	/// <summary>
	/// Item-use popup behind the SetUseItem and ShowUseItemPopup pass-throughs. It is created and
	/// attached inside AttachUI.
	/// </summary>
	private UseItemPopup m_UseItemPopup;
	private GameObject m_InterventionButtonGroup;
	private GameObject m_InterventionButton;
	private GameObject m_InterventionButtonText2;

	private GameObject m_1Base;
	private GameObject m_1BaseName;
	private GameObject m_2Base;
	private GameObject m_2BaseName;
	private GameObject m_3Base;
	private GameObject m_3BaseName;
	/// <summary>
	/// Play text feed of ten labels. Slot 0 is the current line and slots 1 to 9 are the previous
	/// lines; SetText writes them.
	/// </summary>
	private GameObject[] m_Text;

	/// <summary>
	/// Scoreboard team names and logos. The Focus objects mark the side at bat, and the Player
	/// objects mark the side chosen through SetPlayerIcon.
	/// </summary>
	private GameObject m_ScoreBoardHomeTeamName;
	private GameObject m_ScoreBoardAwayTeamName;
	private GameObject m_ScoreBoardHomeTeamLogo;
	private GameObject m_ScoreBoardAwayTeamLogo;
	private GameObject m_ScoreBoardFocusHomeTeam;
	private GameObject m_ScoreBoardFocusAwayTeam;
	private GameObject m_ScoreBoardHomePlayer;
	private GameObject m_ScoreBoardAwayPlayer;

	/// <summary>
	/// One-based inning number that ActiveFocusHomeTeam formats into the network intervention
	/// label. ActiveNextInning sets it to the zero-based index plus one; it stays 0 until that
	/// method is first called.
	/// </summary>
	private int m_Inning;
	/// <summary>
	/// Twelve inning highlights, with index 0 for the first inning; ActiveNextInning turns on at
	/// most one of them.
	/// </summary>
	private GameObject[] m_InningFocus;
	/// <summary>
	/// Twelve score cells per side. Each cell pairs its label with a flag recording whether a score
	/// was written, so that cells hidden by DeactiveInningScore can be restored later.
	/// </summary>
	private InningScore[] m_HomeTeamScore;
	private InningScore[] m_AwayTeamScore;
	/// <summary>
	/// Run, hit and ball totals for each side, shown exactly as passed in.
	/// </summary>
	private GameObject m_HomeTeamRun;
	private GameObject m_AwayTeamRun;
	private GameObject m_HomeTeamHit;
	private GameObject m_AwayTeamHit;
	private GameObject m_HomeTeamBall;
	private GameObject m_AwayTeamBall;
	/// <summary>
	/// Count lamps: three for balls and two each for strikes and outs. The Set*Count methods light
	/// them from index 0 upward.
	/// </summary>
	private GameObject[] m_BallCount;
	private GameObject[] m_StrikeCount;
	private GameObject[] m_OutCount;
	
	/// <summary>
	/// Each side switches between this player info group and its lineup group, depending on the
	/// state of its toggle button.
	/// </summary>
	private GameObject m_HomePlayerInfoGroup;
	private GameObject m_HomeLineupGroup;
	private GameObject m_HomeLineupToggleButton;
	
	private GameObject m_AwayPlayerInfoGroup;
	private GameObject m_AwayLineupGroup;
	private GameObject m_AwayLineupToggleButton;

	/// <summary>
	/// Player panel slots for the home side: a name icon and name, four season title/value pairs
	/// and three today title/value pairs. The pitcher or batter info methods fill them.
	/// </summary>
	private GameObject m_HomeTeamPlayerNameText;
	private GameObject m_HomeTeamPlayerNameIcon;
	private GameObject m_HomeSeasonRecord1Title;
	private GameObject m_HomeSeasonRecord1Value;
	private GameObject m_HomeSeasonRecord2Title;
	private GameObject m_HomeSeasonRecord2Value;
	private GameObject m_HomeSeasonRecord3Title;
	private GameObject m_HomeSeasonRecord3Value;
	private GameObject m_HomeSeasonRecord4Title;
	private GameObject m_HomeSeasonRecord4Value;
	private GameObject m_HomeTodayRecord1Title;
	private GameObject m_HomeTodayRecord1Value;
	private GameObject m_HomeTodayRecord2Title;
	private GameObject m_HomeTodayRecord2Value;
	private GameObject m_HomeTodayRecord3Title;
	private GameObject m_HomeTodayRecord3Value;

	private GameObject m_AwayTeamPlayerNameText;
	private GameObject m_AwayTeamPlayerNameIcon;
	private GameObject m_AwaySeasonRecord1Title;
	private GameObject m_AwaySeasonRecord1Value;
	private GameObject m_AwaySeasonRecord2Title;
	private GameObject m_AwaySeasonRecord2Value;
	private GameObject m_AwaySeasonRecord3Title;
	private GameObject m_AwaySeasonRecord3Value;
	private GameObject m_AwaySeasonRecord4Title;
	private GameObject m_AwaySeasonRecord4Value;
	private GameObject m_AwayTodayRecord1Title;
	private GameObject m_AwayTodayRecord1Value;
	private GameObject m_AwayTodayRecord2Title;
	private GameObject m_AwayTodayRecord2Value;
	private GameObject m_AwayTodayRecord3Title;
	private GameObject m_AwayTodayRecord3Value;

	/// <summary>
	/// Nine batter rows, indexed by batting order minus one, plus a separate pitcher row. Each row
	/// holds order, grade star, grade, year, name and position labels.
	/// </summary>
	private PlayerLineupTag[] m_HomeBatterLineUp;
	private PlayerLineupTag m_HomePitcherLineUp;

	/// <summary>
	/// Anchors whose positions DisplayPlayerInfo copies onto the cards. The second anchor stays
	/// active only in network mode, as set at the end of AttachUI.
	/// </summary>
	private GameObject m_HomePlayerCardInfoPos;
	private GameObject m_HomePlayerCardInfoPos2;
	/// <summary>
	/// Home player card displays. The second one is only positioned and shown in network mode.
	/// </summary>
	private PlayerCardDisplay m_HomePlayerCard;
	private PlayerCardDisplay m_HomePlayerCard2;

	private PlayerLineupTag[] m_AwayBatterLineUp;
	private PlayerLineupTag m_AwayPitcherLineUp;

	private GameObject m_AwayPlayerCardInfoPos;
	private GameObject m_AwayPlayerCardInfoPos2;
	private PlayerCardDisplay m_AwayPlayerCard;
	private PlayerCardDisplay m_AwayPlayerCard2;

	/// <summary>
	/// Chance alarm toggle and its labels. The single Text label is used outside network mode, and
	/// the _1/_2 pair is used in network mode.
	/// </summary>
	private GameObject m_ChanceAlarmButton;
	private GameObject m_ChanceAlarmButtonText;
	private GameObject m_ChanceAlarmButtonText_1;
	private GameObject m_ChanceAlarmButtonText_2;
	
	/// <summary>
	/// Intervention popup root and its three texts, written by SetInterventionPopupText.
	/// </summary>
	private GameObject m_InterventionPopupGroup;
	private GameObject m_InterventionPopup_Title;
	private GameObject m_InterventionPopup_Desc;
	private GameObject m_InterventionPopup_Warning;
    
    private GameObject m_NetworkInterventionButtonGroup;
    private GameObject m_NetworkInterventionButton;
    private GameObject m_NetworkInterventionButtonText1;
    private GameObject m_NetworkInterventionButtonText2;
    
    /// <summary>
    /// Large team header beside each player panel. MyTeam marks the player's own side, and NameBack
    /// is hidden while the lineup is open.
    /// </summary>
    private GameObject m_HomeTeamMainLogo;
    private GameObject m_HomeTeamMainNameBack;
    private GameObject m_HomeTeamMainNameMyTeam;
    private GameObject m_HomeTeamMainTeamName;
    
    private GameObject m_AwayTeamMainLogo;
    private GameObject m_AwayTeamMainNameBack;
    private GameObject m_AwayTeamMainNameMyTeam;
    private GameObject m_AwayTeamMainTeamName;
    
    /// <summary>
    /// Deck name labels and backgrounds. The backgrounds can only be hidden, through the Deactive
    /// methods.
    /// </summary>
    private GameObject m_HomeTeamDeckName;
    private GameObject m_AwayTeamDeckName;
    private GameObject m_HomeTeamDeckBG;
    private GameObject m_AwayTeamDeckBG;
    
	void Start ()
	{
	}
	
	/// <summary>
	/// Finds each UI object by name and caches it. GameObject.Find returns only active objects, so
	/// this must run while the whole hierarchy is still active. Any object that is inactive or
	/// renamed in the scene comes back null, and the setter that uses it then throws a
	/// NullReferenceException.
	/// </summary>
	void AttachUI()
	{
		m_InterventionButtonGroup = GameObject.Find("InterventionButtonGroup");
		m_InterventionButton = GameObject.Find("InterventionButton");
		m_InterventionButtonText2 = GameObject.Find("InterventionButtonText2");
		
        m_NetworkInterventionButtonGroup = GameObject.Find("NetworkInterventionButtonGroup");
        m_NetworkInterventionButton = GameObject.Find("NetworkInterventionButton");
        m_NetworkInterventionButtonText1 = GameObject.Find("NetworkInterventionButtonText1");
        m_NetworkInterventionButtonText2 = GameObject.Find("NetworkInterventionButtonText2");
        
        // This label is not cached, so this is its only write. It needs CommonStringTBL already
        // loaded, which is why Initialize fetches the table before calling AttachUI.
        GameObject.Find("NetworkInterventionButtonText3").GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220918);
		
		m_1Base = GameObject.Find("1Base");
		m_1BaseName = GameObject.Find("1BaseName");
		m_2Base = GameObject.Find("2Base");
		m_2BaseName = GameObject.Find("2BaseName");
		m_3Base = GameObject.Find("3Base");
		m_3BaseName = GameObject.Find("3BaseName");
		
		// Index matches how old a line is: index 0 is CurrentText and index n is PrevnText, for
		// example index 3 is Prev3Text.
		m_Text = new GameObject[10];
		m_Text[0] = GameObject.Find("CurrentText");
		m_Text[1] = GameObject.Find("Prev1Text");
		m_Text[2] = GameObject.Find("Prev2Text");
		m_Text[3] = GameObject.Find("Prev3Text");
		m_Text[4] = GameObject.Find("Prev4Text");
		m_Text[5] = GameObject.Find("Prev5Text");
		m_Text[6] = GameObject.Find("Prev6Text");
		m_Text[7] = GameObject.Find("Prev7Text");
		m_Text[8] = GameObject.Find("Prev8Text");
		m_Text[9] = GameObject.Find("Prev9Text");

		m_ScoreBoardHomeTeamName = GameObject.Find("TBCScoreBoardHomeTeamName");
		m_ScoreBoardAwayTeamName = GameObject.Find("TBCScoreBoardAwayTeamName");
		m_ScoreBoardHomeTeamLogo = GameObject.Find("TBCScoreBoardHomeLogo");
		m_ScoreBoardAwayTeamLogo = GameObject.Find("TBCScoreBoardAwayLogo");
		m_ScoreBoardFocusHomeTeam = GameObject.Find("TBCHomeTeamFocus");
		m_ScoreBoardFocusAwayTeam = GameObject.Find("TBCAwayTeamFocus");
		m_ScoreBoardHomePlayer = GameObject.Find("TBCScoreBoardHomeLogoPlayer");
		m_ScoreBoardAwayPlayer = GameObject.Find("TBCScoreBoardAwayLogoPlayer");
		
		// Object names count from 1 while indexes count from 0, so index i holds TBCInningFocus
		// followed by i plus 1.
		m_InningFocus = new GameObject[12];
		m_InningFocus[0] = GameObject.Find("TBCInningFocus1");
		m_InningFocus[1] = GameObject.Find("TBCInningFocus2");
		m_InningFocus[2] = GameObject.Find("TBCInningFocus3");
		m_InningFocus[3] = GameObject.Find("TBCInningFocus4");
		m_InningFocus[4] = GameObject.Find("TBCInningFocus5");
		m_InningFocus[5] = GameObject.Find("TBCInningFocus6");
		m_InningFocus[6] = GameObject.Find("TBCInningFocus7");
		m_InningFocus[7] = GameObject.Find("TBCInningFocus8");
		m_InningFocus[8] = GameObject.Find("TBCInningFocus9");
		m_InningFocus[9] = GameObject.Find("TBCInningFocus10");
		m_InningFocus[10] = GameObject.Find("TBCInningFocus11");
		m_InningFocus[11] = GameObject.Find("TBCInningFocus12");
			
		// Cells are created before the lookups below so each Find result has an object to store
		// into; the same one-off naming applies, with index 0 holding TBCHome1.
		m_HomeTeamScore = new InningScore[12];
		for(int i = 0; i < 12; ++i)
		{
			m_HomeTeamScore[i] = new InningScore();
		}
		m_HomeTeamScore[0].m_GameObject = GameObject.Find("TBCHome1");
		m_HomeTeamScore[1].m_GameObject = GameObject.Find("TBCHome2");
		m_HomeTeamScore[2].m_GameObject = GameObject.Find("TBCHome3");
		m_HomeTeamScore[3].m_GameObject = GameObject.Find("TBCHome4");
		m_HomeTeamScore[4].m_GameObject = GameObject.Find("TBCHome5");
		m_HomeTeamScore[5].m_GameObject = GameObject.Find("TBCHome6");
		m_HomeTeamScore[6].m_GameObject = GameObject.Find("TBCHome7");
		m_HomeTeamScore[7].m_GameObject = GameObject.Find("TBCHome8");
		m_HomeTeamScore[8].m_GameObject = GameObject.Find("TBCHome9");
		m_HomeTeamScore[9].m_GameObject = GameObject.Find("TBCHome10");
		m_HomeTeamScore[10].m_GameObject = GameObject.Find("TBCHome11");
		m_HomeTeamScore[11].m_GameObject = GameObject.Find("TBCHome12");
		
		m_AwayTeamScore = new InningScore[12];
		for(int i = 0; i < 12; ++i)
		{
			m_AwayTeamScore[i] = new InningScore();
		}
		m_AwayTeamScore[0].m_GameObject = GameObject.Find("TBCAway1");
		m_AwayTeamScore[1].m_GameObject = GameObject.Find("TBCAway2");
		m_AwayTeamScore[2].m_GameObject = GameObject.Find("TBCAway3");
		m_AwayTeamScore[3].m_GameObject = GameObject.Find("TBCAway4");
		m_AwayTeamScore[4].m_GameObject = GameObject.Find("TBCAway5");
		m_AwayTeamScore[5].m_GameObject = GameObject.Find("TBCAway6");
		m_AwayTeamScore[6].m_GameObject = GameObject.Find("TBCAway7");
		m_AwayTeamScore[7].m_GameObject = GameObject.Find("TBCAway8");
		m_AwayTeamScore[8].m_GameObject = GameObject.Find("TBCAway9");
		m_AwayTeamScore[9].m_GameObject = GameObject.Find("TBCAway10");
		m_AwayTeamScore[10].m_GameObject = GameObject.Find("TBCAway11");
		m_AwayTeamScore[11].m_GameObject = GameObject.Find("TBCAway12");

		m_HomeTeamRun = GameObject.Find("TBCHomeR");
		m_AwayTeamRun = GameObject.Find("TBCAwayR");
		m_HomeTeamHit = GameObject.Find("TBCHomeH");
		m_AwayTeamHit = GameObject.Find("TBCAwayH");
		m_HomeTeamBall = GameObject.Find("TBCHomeB");
		m_AwayTeamBall = GameObject.Find("TBCAwayB");
		
		// These array sizes fix what the Set*Count methods can show: up to 3 balls, 2 strikes and
		// 2 outs.
		m_BallCount = new GameObject[3];
		m_BallCount[0] = GameObject.Find("TBCBall1");
		m_BallCount[1] = GameObject.Find("TBCBall2");
		m_BallCount[2] = GameObject.Find("TBCBall3");
		
		m_StrikeCount = new GameObject[2];
		m_StrikeCount[0] = GameObject.Find("TBCStrike1");
		m_StrikeCount[1] = GameObject.Find("TBCStrike2");
		
		m_OutCount = new GameObject[2];
		m_OutCount[0] = GameObject.Find("TBCOut1");
		m_OutCount[1] = GameObject.Find("TBCOut2");
		
		m_HomePlayerInfoGroup = GameObject.Find("HomePlayerInfoGroup");
		m_HomeLineupGroup = GameObject.Find("HomeLineupGroup");
		m_HomeLineupToggleButton = GameObject.Find("HomeLineupToggleButton");
		
		m_AwayPlayerInfoGroup = GameObject.Find("AwayPlayerInfoGroup");
		m_AwayLineupGroup = GameObject.Find("AwayLineupGroup");
		m_AwayLineupToggleButton = GameObject.Find("AwayLineupToggleButton");
		
		m_HomeTeamPlayerNameText = GameObject.Find("HomeTeamPlayerNameText");
		m_HomeTeamPlayerNameIcon = GameObject.Find("HomeTeamPlayerNameIcon");
		m_HomeSeasonRecord1Title = GameObject.Find("HomeSeasonRecord1Title");
		m_HomeSeasonRecord1Value = GameObject.Find("HomeSeasonRecord1Value");
		m_HomeSeasonRecord2Title = GameObject.Find("HomeSeasonRecord2Title");
		m_HomeSeasonRecord2Value = GameObject.Find("HomeSeasonRecord2Value");
		m_HomeSeasonRecord3Title = GameObject.Find("HomeSeasonRecord3Title");
		m_HomeSeasonRecord3Value = GameObject.Find("HomeSeasonRecord3Value");
		m_HomeSeasonRecord4Title = GameObject.Find("HomeSeasonRecord4Title");
		m_HomeSeasonRecord4Value = GameObject.Find("HomeSeasonRecord4Value");
		m_HomeTodayRecord1Title = GameObject.Find("HomeTodayRecord1Title");
		m_HomeTodayRecord1Value = GameObject.Find("HomeTodayRecord1Value");
		m_HomeTodayRecord2Title = GameObject.Find("HomeTodayRecord2Title");
		m_HomeTodayRecord2Value = GameObject.Find("HomeTodayRecord2Value");
		m_HomeTodayRecord3Title = GameObject.Find("HomeTodayRecord3Title");
		m_HomeTodayRecord3Value = GameObject.Find("HomeTodayRecord3Value");
		
		m_AwayTeamPlayerNameText = GameObject.Find("AwayTeamPlayerNameText");
		m_AwayTeamPlayerNameIcon = GameObject.Find("AwayTeamPlayerNameIcon");
		m_AwaySeasonRecord1Title = GameObject.Find("AwaySeasonRecord1Title");
		m_AwaySeasonRecord1Value = GameObject.Find("AwaySeasonRecord1Value");
		m_AwaySeasonRecord2Title = GameObject.Find("AwaySeasonRecord2Title");
		m_AwaySeasonRecord2Value = GameObject.Find("AwaySeasonRecord2Value");
		m_AwaySeasonRecord3Title = GameObject.Find("AwaySeasonRecord3Title");
		m_AwaySeasonRecord3Value = GameObject.Find("AwaySeasonRecord3Value");
		m_AwaySeasonRecord4Title = GameObject.Find("AwaySeasonRecord4Title");
		m_AwaySeasonRecord4Value = GameObject.Find("AwaySeasonRecord4Value");
		m_AwayTodayRecord1Title = GameObject.Find("AwayTodayRecord1Title");
		m_AwayTodayRecord1Value = GameObject.Find("AwayTodayRecord1Value");
		m_AwayTodayRecord2Title = GameObject.Find("AwayTodayRecord2Title");
		m_AwayTodayRecord2Value = GameObject.Find("AwayTodayRecord2Value");
		m_AwayTodayRecord3Title = GameObject.Find("AwayTodayRecord3Title");
		m_AwayTodayRecord3Value = GameObject.Find("AwayTodayRecord3Value");
		
		// The pitcher row uses its own LineUpPitcher names, unlike the numbered batter rows built
		// in the loop below.
		m_HomePitcherLineUp = new PlayerLineupTag();
		m_HomePitcherLineUp.m_Order = GameObject.Find("TBCHomeLineUpPitcherLineUp"); ;
		m_HomePitcherLineUp.m_GradeStar = GameObject.Find("TBCHomeLineUpPitcherGrade");
		m_HomePitcherLineUp.m_Grade = GameObject.Find("TBCHomeLineUpPitcherGradeText");
		m_HomePitcherLineUp.m_Year = GameObject.Find("TBCHomeLineUpPitcherYearText");
		m_HomePitcherLineUp.m_Name = GameObject.Find("TBCHomeLineUpPitcherNameText");
		m_HomePitcherLineUp.m_Position = GameObject.Find("TBCHomeLineUpPitcherPosition");
		
		m_HomeBatterLineUp = new PlayerLineupTag[9];
		// Batter object names are built from the one-based order. For example, i = 0 finds
		// TBCHome1BatterLineUp, TBCHome1BatterGrade and the other labels for that row.
		for(int i = 0; i < 9; ++i)
		{
			m_HomeBatterLineUp[i] = new PlayerLineupTag();
			m_HomeBatterLineUp[i].m_Order = GameObject.Find("TBCHome" + (i + 1) + "BatterLineUp");
			m_HomeBatterLineUp[i].m_GradeStar = GameObject.Find("TBCHome" + (i + 1) + "BatterGrade");
			m_HomeBatterLineUp[i].m_Grade = GameObject.Find("TBCHome" + (i + 1) + "BatterGradeText");
			m_HomeBatterLineUp[i].m_Year = GameObject.Find("TBCHome" + (i + 1) + "BatterYearText");
			m_HomeBatterLineUp[i].m_Name = GameObject.Find("TBCHome" + (i + 1) + "BatterNameText");
			m_HomeBatterLineUp[i].m_Position = GameObject.Find("TBCHome" + (i + 1) + "BatterPosition");
		}
		
		m_AwayPitcherLineUp = new PlayerLineupTag();
		m_AwayPitcherLineUp.m_Order = GameObject.Find("TBCAwayLineUpPitcherLineUp"); ;
		m_AwayPitcherLineUp.m_GradeStar = GameObject.Find("TBCAwayLineUpPitcherGrade");
		m_AwayPitcherLineUp.m_Grade = GameObject.Find("TBCAwayLineUpPitcherGradeText");
		m_AwayPitcherLineUp.m_Year = GameObject.Find("TBCAwayLineUpPitcherYearText");
		m_AwayPitcherLineUp.m_Name = GameObject.Find("TBCAwayLineUpPitcherNameText");
		m_AwayPitcherLineUp.m_Position = GameObject.Find("TBCAwayLineUpPitcherPosition");
		
		m_AwayBatterLineUp = new PlayerLineupTag[9];
		for(int i = 0; i < 9; ++i)
		{
			m_AwayBatterLineUp[i] = new PlayerLineupTag();
			m_AwayBatterLineUp[i].m_Order = GameObject.Find("TBCAway" + (i + 1) + "BatterLineUp");
			m_AwayBatterLineUp[i].m_GradeStar = GameObject.Find("TBCAway" + (i + 1) + "BatterGrade");
			m_AwayBatterLineUp[i].m_Grade = GameObject.Find("TBCAway" + (i + 1) + "BatterGradeText");
			m_AwayBatterLineUp[i].m_Year = GameObject.Find("TBCAway" + (i + 1) + "BatterYearText");
			m_AwayBatterLineUp[i].m_Name = GameObject.Find("TBCAway" + (i + 1) + "BatterNameText");
			m_AwayBatterLineUp[i].m_Position = GameObject.Find("TBCAway" + (i + 1) + "BatterPosition");
		}
		
		m_HomePlayerCardInfoPos = GameObject.Find("HomePlayerCardInfo_Pos");
		m_HomePlayerCardInfoPos2 = GameObject.Find("HomePlayerCardInfo_Pos2");
		// Every card starts hidden. DisplayPlayerInfo and the lineup toggles decide when each card
		// appears.
		m_HomePlayerCard = new PlayerCardDisplay();
		m_HomePlayerCard.Initialize();
		m_HomePlayerCard.SetActive(false);
		m_HomePlayerCard2 = new PlayerCardDisplay();
		m_HomePlayerCard2.Initialize();
		m_HomePlayerCard2.SetActive(false);
		
		m_AwayPlayerCardInfoPos = GameObject.Find("AwayPlayerCardInfo_Pos");
		m_AwayPlayerCardInfoPos2 = GameObject.Find("AwayPlayerCardInfo_Pos2");
		m_AwayPlayerCard = new PlayerCardDisplay();
		m_AwayPlayerCard.Initialize();
		m_AwayPlayerCard.SetActive(false);
        m_AwayPlayerCard2 = new PlayerCardDisplay();
        m_AwayPlayerCard2.Initialize();
        m_AwayPlayerCard2.SetActive(false);
        
		// The popup looks up its own objects, so it has the same rule that they must be active at
		// this point.
		m_UseItemPopup = new UseItemPopup();
		m_UseItemPopup.AttachUI();
		
		m_ChanceAlarmButton = GameObject.Find("ChanceAlarmButton");
		m_ChanceAlarmButtonText = GameObject.Find("ChanceAlarmButtonText");
        m_ChanceAlarmButtonText_1 = GameObject.Find("ChanceAlarmButtonText_1");
        m_ChanceAlarmButtonText_2 = GameObject.Find("ChanceAlarmButtonText_2");
		
		m_InterventionPopupGroup = GameObject.Find("InterventionPopupGroup");
		m_InterventionPopup_Title = GameObject.Find("InterventionPopup_Title");
		m_InterventionPopup_Desc = GameObject.Find("InterventionPopup_Desc");
		m_InterventionPopup_Warning = GameObject.Find("InterventionPopup_Warning");
        
        m_HomeTeamMainLogo = GameObject.Find("HomeTeamMainLogo");
        m_HomeTeamMainNameBack = GameObject.Find("HomeTeamMainNameBack");
        m_HomeTeamMainNameMyTeam = GameObject.Find("HomeTeamMainNameMyTeam");
        m_HomeTeamMainTeamName = GameObject.Find("HomeTeamMainTeamName");
        
        m_AwayTeamMainLogo = GameObject.Find("AwayTeamMainLogo");
        m_AwayTeamMainNameBack = GameObject.Find("AwayTeamMainNameBack");
        m_AwayTeamMainNameMyTeam = GameObject.Find("AwayTeamMainNameMyTeam");
        m_AwayTeamMainTeamName = GameObject.Find("AwayTeamMainTeamName");
        
        // The second anchors are found above, before being deactivated here, because a later Find
        // could no longer reach them. They stay active only in network mode.
        m_HomePlayerCardInfoPos2.SetActive((GlobalData.g_bNetworkBattleMode) ? true : false);
		m_AwayPlayerCardInfoPos2.SetActive((GlobalData.g_bNetworkBattleMode) ? true : false);
        
        m_AwayTeamDeckName = GameObject.Find("AwayTeamDeckName");
        m_HomeTeamDeckName = GameObject.Find("HomeTeamDeckName");
        m_AwayTeamDeckBG = GameObject.Find("AwayTeamDeckBG");
        m_HomeTeamDeckBG = GameObject.Find("HomeTeamDeckBG");
		
		return ;
	}
	
	/// <summary>
	/// Sets up the whole UI and must be called before any other public method. It loads the string
	/// table, attaches every object, swaps in the network intervention group when in network mode,
	/// and turns on the MyTeam label for the side matching g_bMyHomeGround. It always returns true.
	/// </summary>
	public bool Initialize()
	{
		bool ret = true;
		
		// This has to come before AttachUI, which reads the table while attaching.
		CommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        
		AttachUI();
        
        // The network group is hidden by default and shown only in network mode, where the regular
        // intervention group is hidden instead. So exactly one of the two groups is visible.
        m_NetworkInterventionButtonGroup.SetActive(false);
        if(GlobalData.g_bNetworkBattleMode) {
            m_NetworkInterventionButtonGroup.SetActive(true);
            m_InterventionButtonGroup.SetActive(false);
            
            // Fills the enter point label once at startup; callers must call UpdateNextEnterPoint
            // again after the value changes.
            UpdateNextEnterPoint();
        }
        // Exactly one MyTeam label ends up on: the away one when g_bMyHomeGround is false, the
        // home one when it is true.
        m_AwayTeamMainNameMyTeam.SetActive(GlobalData.g_bMyHomeGround ? false : true);
        // ret is still true at this point, so the comparison reduces to g_bMyHomeGround itself.
        m_HomeTeamMainNameMyTeam.SetActive(GlobalData.g_bMyHomeGround == ret ? true : false);
		return ret;
	}
    
    /// <summary>
    /// Copies GlobalData.g_BattleNextEnterPoint into the network button's second label with plain
    /// ToString, so a value of 30 shows as "30".
    /// </summary>
    public void UpdateNextEnterPoint()
    {
        m_NetworkInterventionButtonText2.GetComponent<SpriteText>().Text = GlobalData.g_BattleNextEnterPoint.ToString();
    }
	
	/// <summary>
	/// These one-line pass-throughs forward to the item popup, so callers never reach UseItemPopup
	/// directly.
	/// </summary>
	public bool IsShowUseItemPopup() { return m_UseItemPopup.IsShow(); }
	public void ShowUseItemPopup(bool show) {m_UseItemPopup.ShowGroup(show); }
	public void SetUseItemTitle(string text) { m_UseItemPopup.SetTitle(text); }
	public void SetUseItemDesc(string text) { m_UseItemPopup.SetDesc(text); }
	public void SetUseItemWarning(string text) { m_UseItemPopup.SetWarning(text); }
	public void SetUseItemName(string text) { m_UseItemPopup.SetItemName(text); }
	public void SetUseItemCount(string text) { m_UseItemPopup.SetItemCount(text); }
	public void SetUseItemEnableOKButton(bool enable) { m_UseItemPopup.SetEnableOKButton(enable); }
	public void ShowItemBuyButton(bool show) { m_UseItemPopup.ShowItemBuyButton(show); }
	
	/// <summary>
	/// Exactly one scoreboard player marker is active: the home one when isHomeTeam is true,
	/// otherwise the away one.
	/// </summary>
	public void SetPlayerIcon(bool isHomeTeam)
	{
		if(isHomeTeam)
		{
			m_ScoreBoardAwayPlayer.SetActive(false);
			m_ScoreBoardHomePlayer.SetActive(true);
		}
		else
		{
			m_ScoreBoardAwayPlayer.SetActive(true);
			m_ScoreBoardHomePlayer.SetActive(false);
		}
	}
	
	/// <summary>
	/// Toggles interaction through UIButton.controlIsEnabled. The button stays visible either way.
	/// </summary>
	public void SetEnableInterventionButton(bool enable) {
		m_InterventionButton.GetComponent<UIButton>().controlIsEnabled = enable;
	}
	
	/// <summary>
	/// The label reads "(Free 3)" for a count of 3. The button is enabled only for a positive
	/// count, so 0 or a negative count disables it while the number is still printed.
	/// </summary>
	public void SetInterventionItemCount(int count) {
		m_InterventionButtonText2.GetComponent<SpriteText>().Text = "(Free " + count + ")";
		
		if(count > 0) {
			SetEnableInterventionButton(true);
		}
		else {
			SetEnableInterventionButton(false);
		}
	}
	
	/// <summary>
	/// Shows or hides the button and all three labels together. In network mode it then re-hides
	/// the single label, because only the _1/_2 pair is used there, so passing true never reveals
	/// that label in network mode.
	/// </summary>
	public void ShowChanceAlarmButton(bool show) { 
		m_ChanceAlarmButton.SetActive(show);
		m_ChanceAlarmButtonText.SetActive(show);
        m_ChanceAlarmButtonText_1.SetActive(show);
        m_ChanceAlarmButtonText_2.SetActive(show);

        if(GlobalData.g_bNetworkBattleMode)
        {
            m_ChanceAlarmButtonText.SetActive(false);
        }
    }
	/// <summary>
	/// Sets the toggle state and writes the matching labels. State 1 selects one text and any other
	/// value selects the other. In network mode the first label of the pair gets the same text in
	/// both branches, and only the second label changes.
	/// </summary>
	public void SetChanceAlarmButtonState(int state)
	{
		m_ChanceAlarmButton.GetComponent<UIStateToggleBtn>().SetToggleState(state);
		// This local copy shadows the field and is fetched again from the level manager on every
		// call.
		BCommonStringTBL CommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		if(state == 1)
		{
            if(GlobalData.g_bNetworkBattleMode)
            {
                m_ChanceAlarmButtonText_1.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220921);
                m_ChanceAlarmButtonText_2.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220426);
            } else {
                m_ChanceAlarmButtonText.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220426);
            }
        }
		else
		{
            if(GlobalData.g_bNetworkBattleMode)
            {
                m_ChanceAlarmButtonText_1.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220921);
                m_ChanceAlarmButtonText_2.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220427);
            } else {
                m_ChanceAlarmButtonText.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220427);
            }
        }
	}
	
	/// <summary>
	/// Reads the toggle's StateNum and, as a side effect, rewrites the labels the way
	/// SetChanceAlarmButtonState does; in network mode it also hides the single label. The raw
	/// state is returned, so a value other than 0 or 1 passes through unchanged while the labels
	/// take the non-1 text.
	/// </summary>
	public int GetChanceAlarmButtonState()
	{
		int state = m_ChanceAlarmButton.GetComponent<UIStateToggleBtn>().StateNum;
		BCommonStringTBL CommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		if(state == 1)
		{
            if(GlobalData.g_bNetworkBattleMode)
            {
                m_ChanceAlarmButtonText_1.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220921);
                m_ChanceAlarmButtonText_2.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220426);
                m_ChanceAlarmButtonText.SetActive(false);
            } else {
                m_ChanceAlarmButtonText.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220426);
            }
		}
		else
		{
            if(GlobalData.g_bNetworkBattleMode)
            {
                m_ChanceAlarmButtonText_1.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220921);
                m_ChanceAlarmButtonText_2.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220427);
                m_ChanceAlarmButtonText.SetActive(false);
            } else {
                m_ChanceAlarmButtonText.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220427);
            }
		}
		return state;
	}

	/// <summary>
	/// Writes one feed line in the color for its type. index must be 0 to 9, with 0 as the current
	/// line, or the array access throws. A color type not listed in the switch leaves the label's
	/// previous color in place.
	/// </summary>
	public void SetText(int index, string text, TEXT_COLOR_TYPE color)
	{
		switch(color)
		{
			case TEXT_COLOR_TYPE.eTCT_OUT:
				m_Text[index].GetComponent<SpriteText>().Color = new Color(1,0.24f,0.24f);//BRED
				break;
			case TEXT_COLOR_TYPE.eTCT_END:
				m_Text[index].GetComponent<SpriteText>().Color = new Color(0.95f,0.95f,0.17f);//BYELLOW
				break;
			case TEXT_COLOR_TYPE.eTCT_RUN:
				m_Text[index].GetComponent<SpriteText>().Color = new Color(0.32f,1,0);//BGREEN
				break;
			case TEXT_COLOR_TYPE.eTCT_NORMAL:
				m_Text[index].GetComponent<SpriteText>().Color = new Color(1,1,1);//WHITE
				break;
		}
		// The text is written after the color, so one call updates both.
		m_Text[index].GetComponent<SpriteText>().Text = text;
	}
	
	/// <summary>
	/// Shows or hides the base marker and the runner name together. The name is written even when
	/// OnBase is false, so it ends up hidden rather than cleared.
	/// </summary>
	public void Set1BaseRunner(bool OnBase, string RunnerNane)
	{
		m_1Base.SetActive(OnBase);
		m_1BaseName.SetActive(OnBase);
		m_1BaseName.GetComponent<SpriteText>().Text = RunnerNane;
	}
	public void Set2BaseRunner(bool OnBase, string RunnerNane)
	{
		m_2Base.SetActive(OnBase);
		m_2BaseName.SetActive(OnBase);
		m_2BaseName.GetComponent<SpriteText>().Text = RunnerNane;
	}
	public void Set3BaseRunner(bool OnBase, string RunnerNane)
	{
		m_3Base.SetActive(OnBase);
		m_3BaseName.SetActive(OnBase);
		m_3BaseName.GetComponent<SpriteText>().Text = RunnerNane;
	}
	
	/// <summary>
	/// The same name goes to both the scoreboard and the large team header.
	/// </summary>
	public void SetScoreBoardHomeTeamName(string name)
	{
		m_ScoreBoardHomeTeamName.GetComponent<SpriteText>().Text = name;
		m_HomeTeamMainTeamName.GetComponent<SpriteText>().Text = name;
	}
	public void SetScoreBoardAwayTeamName(string name)
	{
		m_ScoreBoardAwayTeamName.GetComponent<SpriteText>().Text = name;
		m_AwayTeamMainTeamName.GetComponent<SpriteText>().Text = name;
	}
    
    /// <summary>
    /// These methods only hide the backgrounds; nothing in this class turns them back on.
    /// </summary>
    public void DeactiveAwayTeamDeckBG()
    {
        m_AwayTeamDeckBG.SetActive(false);
    }
    
    public void DeactiveHomeTeamDeckBG()
    {
        m_HomeTeamDeckBG.SetActive(false);
    }
    
    /// <summary>
    /// Sets the deck caption text directly, with no lookup.
    /// </summary>
    public void SetAwayTeamDeckName(string str)
    {
        m_AwayTeamDeckName.GetComponent<SpriteText>().Text = str;
    }
    
    public void SetHomeTeamDeckName(string str)
    {
        m_HomeTeamDeckName.GetComponent<SpriteText>().Text = str;
    }
	
	/// <summary>
	/// Loads the material once from a Resources-relative path and applies that instance to both the
	/// scoreboard logo and the header logo. If the asset is missing or is not a Material, the
	/// as-cast yields null, and null is what both buttons receive.
	/// </summary>
	public void SetScoreBoardHomeTeamLogo(string path)
	{
		Material material = Resources.Load(path) as Material;
        ((UIButton)m_ScoreBoardHomeTeamLogo.GetComponent<UIButton>()).SetMaterial(material);
        ((UIButton)m_HomeTeamMainLogo.GetComponent<UIButton>()).SetMaterial(material);
	}
	
	/// <summary>
	/// Away mirror of SetScoreBoardHomeTeamLogo, with the same shared-material behaviour.
	/// </summary>
	public void SetScoreBoardAwayTeamLogo(string path)
	{
		Material material = Resources.Load(path) as Material;
		((UIButton)m_ScoreBoardAwayTeamLogo.GetComponent<UIButton>()).SetMaterial(material);
        ((UIButton)m_AwayTeamMainLogo.GetComponent<UIButton>()).SetMaterial(material);
	}
    
	/// <summary>
	/// Highlights the side at bat and writes the network inning prompt. A top-of-inning value
	/// focuses the away team, and any other value focuses the home team. The prompt formats
	/// m_Inning into the chosen string, so ActiveNextInning must run first; for example, after
	/// ActiveNextInning(2) the prompt receives "3".
	/// </summary>
	public void ActiveFocusHomeTeam(INNING_TYPE type)
	{
		//홈팀 말 경우 = INNING_BOTTOM
		//원정팀 말 경우 = INNING_TOP
		if(type == INNING_TYPE.eIT_TOP)
		{
            m_ScoreBoardFocusHomeTeam.SetActive(false);
            m_ScoreBoardFocusAwayTeam.SetActive(true);
            
            m_NetworkInterventionButtonText1.GetComponent<SpriteText>().Text = string.Format(CommonStringTBL.GetString(220870), m_Inning.ToString());
		}
		else
		{
            m_ScoreBoardFocusHomeTeam.SetActive(true);
            m_ScoreBoardFocusAwayTeam.SetActive(false);
            
            m_NetworkInterventionButtonText1.GetComponent<SpriteText>().Text = string.Format(CommonStringTBL.GetString(220871), m_Inning.ToString());
		}
        
		return ;
	}
	
	/// <summary>
	/// Hides all 24 cells but leaves each m_bShow flag unchanged. The Show methods below can then
	/// bring back exactly the innings that already had a score.
	/// </summary>
	public void DeactiveInningScore()
	{
		for(int i=0;i<12;++i)
		{
			m_HomeTeamScore[i].m_GameObject.SetActive(false);
			m_AwayTeamScore[i].m_GameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Restores one cell to its remembered visibility: it shows only if a score was set for that
	/// inning. inning is a zero-based index from 0 to 11.
	/// </summary>
	public void ShowHomeTeamInningScore(int inning)
	{
		m_HomeTeamScore[inning].m_GameObject.SetActive(m_HomeTeamScore[inning].m_bShow);
	}
	public void ShowAwayTeamInningScore(int inning)
	{
		m_AwayTeamScore[inning].m_GameObject.SetActive(m_AwayTeamScore[inning].m_bShow);
	}
	/// <summary>
	/// Marks the cell as scored, shows it and writes the number. Index 0 is the first inning, so
	/// the arguments (2, 1) put "1" under the third inning.
	/// </summary>
	public void SetHomeTeamInningScore(int inning, int score)
	{
		m_HomeTeamScore[inning].m_bShow = true;
		m_HomeTeamScore[inning].m_GameObject.SetActive(true);
		m_HomeTeamScore[inning].m_GameObject.GetComponent<SpriteText>().Text = score.ToString();
	}
	public void SetAwayTeamInningScore(int inning, int score)
	{
		m_AwayTeamScore[inning].m_bShow = true;
		m_AwayTeamScore[inning].m_GameObject.SetActive(true);
		m_AwayTeamScore[inning].m_GameObject.GetComponent<SpriteText>().Text = score.ToString();
	}
	
	/// <summary>
	/// Stores the one-based inning for ActiveFocusHomeTeam and lights only the focus at the given
	/// zero-based index; for example, 0 lights TBCInningFocus1 and sets m_Inning to 1. An index
	/// outside 0 to 11 turns every focus off but still updates m_Inning.
	/// </summary>
	public void ActiveNextInning(int inning)
	{
		m_Inning = inning + 1;
		
		for(int i = 0; i < 12; ++i)
		{
			if(i == inning)
			{
				m_InningFocus[i].SetActive(true);
			}
			else
			{
				m_InningFocus[i].SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Totals are written as given, with no check against the per-inning cells.
	/// </summary>
	public void SetHomeTeamRun(int run)
	{
		m_HomeTeamRun.GetComponent<SpriteText>().Text = run.ToString();
	}
	public void SetAwayTeamRun(int run)
	{
		m_AwayTeamRun.GetComponent<SpriteText>().Text = run.ToString();
	}
	public void SetHomeTeamHit(int hit)
	{
		m_HomeTeamHit.GetComponent<SpriteText>().Text = hit.ToString();
	}
	public void SetAwayTeamHit(int hit)
	{
		m_AwayTeamHit.GetComponent<SpriteText>().Text = hit.ToString();
	}
	public void SetHomeTeamBall(int ball)
	{
		m_HomeTeamBall.GetComponent<SpriteText>().Text = ball.ToString();
	}
	public void SetAwayTeamBall(int ball)
	{
		m_AwayTeamBall.GetComponent<SpriteText>().Text = ball.ToString();
	}
	
	/// <summary>
	/// Lights the first Count lamps: none for 0, the first for 1, both for 2. Any other value,
	/// including 3 or a negative number, turns both lamps off.
	/// </summary>
	public void SetStrikeCount(int Count)
	{
		switch(Count)
		{
			case 0:
				m_StrikeCount[0].SetActive(false);
				m_StrikeCount[1].SetActive(false);
				break;
			case 1:
				m_StrikeCount[0].SetActive(true);
				m_StrikeCount[1].SetActive(false);
				break;
			case 2:
				m_StrikeCount[0].SetActive(true);
				m_StrikeCount[1].SetActive(true);
				break;
			default:
				m_StrikeCount[0].SetActive(false);
				m_StrikeCount[1].SetActive(false);
				break;
		}
	}
	/// <summary>
	/// Uses the same scheme as strikes, so 3 or more outs shows no lamps.
	/// </summary>
	public void SetOutCount(int Count)
	{
		switch(Count)
		{
			case 0:
				m_OutCount[0].SetActive(false);
				m_OutCount[1].SetActive(false);
				break;
			case 1:
				m_OutCount[0].SetActive(true);
				m_OutCount[1].SetActive(false);
				break;
			case 2:
				m_OutCount[0].SetActive(true);
				m_OutCount[1].SetActive(true);
				break;
			default:
				m_OutCount[0].SetActive(false);
				m_OutCount[1].SetActive(false);
				break;
		}
	}
	/// <summary>
	/// Lights up to three lamps in order. A count of 4 or more, or a negative count, clears them
	/// all.
	/// </summary>
	public void SetBallCount(int Count)
	{
		switch(Count)
		{
			case 0:
				m_BallCount[0].SetActive(false);
				m_BallCount[1].SetActive(false);
				m_BallCount[2].SetActive(false);
				break;
			case 1:
				m_BallCount[0].SetActive(true);
				m_BallCount[1].SetActive(false);
				m_BallCount[2].SetActive(false);
				break;
			case 2:
				m_BallCount[0].SetActive(true);
				m_BallCount[1].SetActive(true);
				m_BallCount[2].SetActive(false);
				break;
			case 3:
				m_BallCount[0].SetActive(true);
				m_BallCount[1].SetActive(true);
				m_BallCount[2].SetActive(true);
				break;
			default:
				m_BallCount[0].SetActive(false);
				m_BallCount[1].SetActive(false);
				m_BallCount[2].SetActive(false);
				break;
		}
	}
	
	/// <summary>
	/// Fills the home player panel with pitching stats, then refreshes the card. The name icon gets
	/// a fixed string instead of a number. The name comes from a BPlayerCardBaseInfo built from the
	/// card ID, season values come from the total record and today's values from the today record.
	/// SetHomeBatterInfo writes the same slots, so the panel shows whichever of the two ran last.
	/// </summary>
	public void SetHomePitcherInfo(PlayerCard playercardInfo)
	{
		// The table is fetched again per call instead of using the field set in Initialize.
		BCommonStringTBL CommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		m_HomeTeamPlayerNameIcon.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220026);

		BPlayerCardBaseInfo data = new BPlayerCardBaseInfo();
		data.initialize(playercardInfo.GetCardID());

		m_HomeTeamPlayerNameText.GetComponent<SpriteText>().Text = data.GetName();

		m_HomeSeasonRecord1Title.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220038);//평균자책
		m_HomeSeasonRecord2Title.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220130);//실점
		m_HomeSeasonRecord3Title.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220067);//삼진
		m_HomeSeasonRecord4Title.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220219);//볼넷
		
		// ERA is shown with two decimals, so 3.456 becomes "3.46".
		m_HomeSeasonRecord1Value.GetComponent<SpriteText>().Text = string.Format("{0:F2}", playercardInfo.GetTotalRecord().GetERA());
		m_HomeSeasonRecord2Value.GetComponent<SpriteText>().Text = playercardInfo.GetTotalRecordValue(PLAYERCARD_RECORD.P_RUNS).ToString();
		m_HomeSeasonRecord3Value.GetComponent<SpriteText>().Text = playercardInfo.GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS).ToString();
		m_HomeSeasonRecord4Value.GetComponent<SpriteText>().Text = playercardInfo.GetTotalRecordValue(PLAYERCARD_RECORD.P_BALLS).ToString();

		m_HomeTodayRecord1Title.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220180);//오늘 투구수
		m_HomeTodayRecord2Title.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220067);//삼진
		m_HomeTodayRecord3Title.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220219);//볼넷
		
		m_HomeTodayRecord1Value.GetComponent<SpriteText>().Text = playercardInfo.GetTodayRecordValue(PLAYERCARD_RECORD.PITCHCOUNT).ToString();
		m_HomeTodayRecord2Value.GetComponent<SpriteText>().Text = playercardInfo.GetTodayRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS).ToString();
		m_HomeTodayRecord3Value.GetComponent<SpriteText>().Text = playercardInfo.GetTodayRecordValue(PLAYERCARD_RECORD.P_BALLS).ToString();
        
        // The card stays hidden if the home lineup is open at this moment.
        DisplayPlayerInfo(TEAM_TYPE.eTM_HOME, playercardInfo);
    }
    
	/// <summary>
	/// Batter version of the home panel. The name icon shows the lineUp number passed in, and the
	/// stat slots switch to batting records. Season average uses three decimals, so 0.3 shows as
	/// "0.300".
	/// </summary>
	public void SetHomeBatterInfo(int lineUp, PlayerCard playercardInfo)
	{
		m_HomeTeamPlayerNameIcon.GetComponent<SpriteText>().Text = lineUp.ToString();

		BPlayerCardBaseInfo data = new BPlayerCardBaseInfo();
		data.initialize(playercardInfo.GetCardID());

		m_HomeTeamPlayerNameText.GetComponent<SpriteText>().Text = data.GetName();

        BCommonStringTBL CommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

		m_HomeSeasonRecord1Title.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220045);//타율
		m_HomeSeasonRecord2Title.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220046);//안타
		m_HomeSeasonRecord3Title.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220047);//타점
		m_HomeSeasonRecord4Title.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220048);//홈런
		
		m_HomeSeasonRecord1Value.GetComponent<SpriteText>().Text = string.Format("{0:F3}", playercardInfo.GetTotalRecord().GetAVG());
		m_HomeSeasonRecord2Value.GetComponent<SpriteText>().Text = playercardInfo.GetTotalRecord().GetHits().ToString();
		m_HomeSeasonRecord3Value.GetComponent<SpriteText>().Text = playercardInfo.GetTotalRecordValue(PLAYERCARD_RECORD.RBI).ToString();
		m_HomeSeasonRecord4Value.GetComponent<SpriteText>().Text = playercardInfo.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN).ToString();

		m_HomeTodayRecord1Title.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220044);//타수
		m_HomeTodayRecord2Title.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220046);//안타
		m_HomeTodayRecord3Title.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220047);//타점
		
		// Today's first slot is at-bats, taken from the today record, followed by hits and RBI.
		m_HomeTodayRecord1Value.GetComponent<SpriteText>().Text = playercardInfo.GetTodayRecord().GetAB().ToString();
		m_HomeTodayRecord2Value.GetComponent<SpriteText>().Text = playercardInfo.GetTodayRecord().GetHits().ToString();
		m_HomeTodayRecord3Value.GetComponent<SpriteText>().Text = playercardInfo.GetTodayRecordValue(PLAYERCARD_RECORD.RBI).ToString();
        
        DisplayPlayerInfo(TEAM_TYPE.eTM_HOME, playercardInfo);
    }
    
	/// <summary>
	/// Away mirror of SetHomePitcherInfo, writing the away panel fields and the away card.
	/// </summary>
	public void SetAwayPitcherInfo(PlayerCard playercardInfo)
	{
		BCommonStringTBL CommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		m_AwayTeamPlayerNameIcon.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220026);

		BPlayerCardBaseInfo data = new BPlayerCardBaseInfo();
		data.initialize(playercardInfo.GetCardID());

		m_AwayTeamPlayerNameText.GetComponent<SpriteText>().Text = data.GetName();

		m_AwaySeasonRecord1Title.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220038);//평균자책
		m_AwaySeasonRecord2Title.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220130);//실점
		m_AwaySeasonRecord3Title.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220067);//삼진
		m_AwaySeasonRecord4Title.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220219);//볼넷
		
		m_AwaySeasonRecord1Value.GetComponent<SpriteText>().Text = string.Format("{0:F2}", playercardInfo.GetTotalRecord().GetERA());
		m_AwaySeasonRecord2Value.GetComponent<SpriteText>().Text = playercardInfo.GetTotalRecordValue(PLAYERCARD_RECORD.P_RUNS).ToString();
		m_AwaySeasonRecord3Value.GetComponent<SpriteText>().Text = playercardInfo.GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS).ToString();
		m_AwaySeasonRecord4Value.GetComponent<SpriteText>().Text = playercardInfo.GetTotalRecordValue(PLAYERCARD_RECORD.P_BALLS).ToString();

		m_AwayTodayRecord1Title.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220180);//오늘 투구수
		m_AwayTodayRecord2Title.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220067);//삼진
		m_AwayTodayRecord3Title.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220219);//볼넷
		
		m_AwayTodayRecord1Value.GetComponent<SpriteText>().Text = playercardInfo.GetTodayRecordValue(PLAYERCARD_RECORD.PITCHCOUNT).ToString();
		m_AwayTodayRecord2Value.GetComponent<SpriteText>().Text = playercardInfo.GetTodayRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS).ToString();
		m_AwayTodayRecord3Value.GetComponent<SpriteText>().Text = playercardInfo.GetTodayRecordValue(PLAYERCARD_RECORD.P_BALLS).ToString();
        
        DisplayPlayerInfo(TEAM_TYPE.eTM_AWAY, playercardInfo);
    }
    
	/// <summary>
	/// Away mirror of SetHomeBatterInfo. It shows the lineUp number in the away name icon and
	/// refreshes the away card.
	/// </summary>
	public void SetAwayBatterInfo(int lineUp, PlayerCard playercardInfo)
	{
		m_AwayTeamPlayerNameIcon.GetComponent<SpriteText>().Text = lineUp.ToString();

		BPlayerCardBaseInfo data = new BPlayerCardBaseInfo();
		data.initialize(playercardInfo.GetCardID());

		m_AwayTeamPlayerNameText.GetComponent<SpriteText>().Text = data.GetName();

        BCommonStringTBL CommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

		m_AwaySeasonRecord1Title.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220045);//타율
		m_AwaySeasonRecord2Title.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220046);//안타
		m_AwaySeasonRecord3Title.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220047);//타점
		m_AwaySeasonRecord4Title.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220048);//홈런
		
		m_AwaySeasonRecord1Value.GetComponent<SpriteText>().Text = string.Format("{0:F3}", playercardInfo.GetTotalRecord().GetAVG());
		m_AwaySeasonRecord2Value.GetComponent<SpriteText>().Text = playercardInfo.GetTotalRecord().GetHits().ToString();
		m_AwaySeasonRecord3Value.GetComponent<SpriteText>().Text = playercardInfo.GetTotalRecordValue(PLAYERCARD_RECORD.RBI).ToString();
		m_AwaySeasonRecord4Value.GetComponent<SpriteText>().Text = playercardInfo.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN).ToString();

		m_AwayTodayRecord1Title.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220044);//타수
		m_AwayTodayRecord2Title.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220046);//안타
		m_AwayTodayRecord3Title.GetComponent<SpriteText>().Text = CommonStringTBL.GetString(220047);//타점
		
		m_AwayTodayRecord1Value.GetComponent<SpriteText>().Text = playercardInfo.GetTodayRecord().GetAB().ToString();
		m_AwayTodayRecord2Value.GetComponent<SpriteText>().Text = playercardInfo.GetTodayRecord().GetHits().ToString();
		m_AwayTodayRecord3Value.GetComponent<SpriteText>().Text = playercardInfo.GetTodayRecordValue(PLAYERCARD_RECORD.RBI).ToString();
        
        DisplayPlayerInfo(TEAM_TYPE.eTM_AWAY, playercardInfo);
    }
    
	/// <summary>
	/// Fills one home batter row. order is zero-based (0 to 8) and displayed plus one. kind selects
	/// both the grade star texture and one color applied to all five labels.
	/// </summary>
	public void AddHomeLineup(int order, string name, uint kind, uint star, string position, int year)
	{

		// Texture path for the card kind; it is loaded from Resources and set on the grade star
		// button.
		string path = Utility.GetPlayerCardKindFile((PLAYERCARD_KIND)kind);
		((UIButton)m_HomeBatterLineUp[order].m_GradeStar.GetComponent<UIButton>()).SetTexture((object)Resources.Load(path) as Texture2D);
		
		Color color = Utility.GetPlayerCardKindColor((PLAYERCARD_KIND)kind);
		m_HomeBatterLineUp[order].m_Order.GetComponent<SpriteText>().SetColor(color);
		m_HomeBatterLineUp[order].m_Order.GetComponent<SpriteText>().Text = (order + 1).ToString();
		
		m_HomeBatterLineUp[order].m_Name.GetComponent<SpriteText>().SetColor(color);
		m_HomeBatterLineUp[order].m_Name.GetComponent<SpriteText>().Text = name;
		
		m_HomeBatterLineUp[order].m_Grade.GetComponent<SpriteText>().SetColor(color);
		m_HomeBatterLineUp[order].m_Grade.GetComponent<SpriteText>().Text = star.ToString();
		
		m_HomeBatterLineUp[order].m_Year.GetComponent<SpriteText>().SetColor(color);
		// The first two characters are dropped, so 2013 shows "13". year therefore needs at least
		// two digits, and a one-digit year makes Substring throw.
		m_HomeBatterLineUp[order].m_Year.GetComponent<SpriteText>().Text = year.ToString().Substring(2);
		
		m_HomeBatterLineUp[order].m_Position.GetComponent<SpriteText>().SetColor(color);
		m_HomeBatterLineUp[order].m_Position.GetComponent<SpriteText>().Text = position;
		
		return ;
	}

	/// <summary>
	/// Same as a batter row, except the order label is always "P" and there is only one pitcher
	/// row, so no index is needed.
	/// </summary>
	public void AddHomeLineupPitcher(string name, uint kind, uint star, string position, int year)
	{
		string path = Utility.GetPlayerCardKindFile((PLAYERCARD_KIND)kind);
		((UIButton)m_HomePitcherLineUp.m_GradeStar.GetComponent<UIButton>()).SetTexture((object)Resources.Load(path) as Texture2D);
		
		Color color = Utility.GetPlayerCardKindColor((PLAYERCARD_KIND)kind);
		m_HomePitcherLineUp.m_Order.GetComponent<SpriteText>().SetColor(color);
		m_HomePitcherLineUp.m_Order.GetComponent<SpriteText>().Text = "P";
		
		m_HomePitcherLineUp.m_Name.GetComponent<SpriteText>().SetColor(color);
		m_HomePitcherLineUp.m_Name.GetComponent<SpriteText>().Text = name;
		
		m_HomePitcherLineUp.m_Grade.GetComponent<SpriteText>().SetColor(color);
		m_HomePitcherLineUp.m_Grade.GetComponent<SpriteText>().Text = star.ToString();
		
		m_HomePitcherLineUp.m_Year.GetComponent<SpriteText>().SetColor(color);
		m_HomePitcherLineUp.m_Year.GetComponent<SpriteText>().Text = year.ToString().Substring(2);
		
		m_HomePitcherLineUp.m_Position.GetComponent<SpriteText>().SetColor(color);
		m_HomePitcherLineUp.m_Position.GetComponent<SpriteText>().Text = position;
		
		return ;
	}
    
	/// <summary>
	/// Away mirror of AddHomeLineup; order runs from 0 to 8 and is displayed plus one.
	/// </summary>
	public void AddAwayLineup(int order, string name, uint kind, uint star, string position, int year)
	{
		string path = Utility.GetPlayerCardKindFile((PLAYERCARD_KIND)kind);
		((UIButton)m_AwayBatterLineUp[order].m_GradeStar.GetComponent<UIButton>()).SetTexture((object)Resources.Load(path) as Texture2D);
		
		Color color = Utility.GetPlayerCardKindColor((PLAYERCARD_KIND)kind);
		m_AwayBatterLineUp[order].m_Order.GetComponent<SpriteText>().SetColor(color);
		m_AwayBatterLineUp[order].m_Order.GetComponent<SpriteText>().Text = (order + 1).ToString();

		m_AwayBatterLineUp[order].m_Name.GetComponent<SpriteText>().SetColor(color);
		m_AwayBatterLineUp[order].m_Name.GetComponent<SpriteText>().Text = name;
		
		m_AwayBatterLineUp[order].m_Grade.GetComponent<SpriteText>().SetColor(color);
		m_AwayBatterLineUp[order].m_Grade.GetComponent<SpriteText>().Text = star.ToString();
		
		m_AwayBatterLineUp[order].m_Year.GetComponent<SpriteText>().SetColor(color);
		m_AwayBatterLineUp[order].m_Year.GetComponent<SpriteText>().Text = year.ToString().Substring(2);
		
		m_AwayBatterLineUp[order].m_Position.GetComponent<SpriteText>().SetColor(color);
		m_AwayBatterLineUp[order].m_Position.GetComponent<SpriteText>().Text = position;

		return ;
	}

	/// <summary>
	/// Away mirror of AddHomeLineupPitcher, with "P" as the order label.
	/// </summary>
	public void AddAwayLineupPitcher(string name, uint kind, uint star, string position, int year)
	{
		string path = Utility.GetPlayerCardKindFile((PLAYERCARD_KIND)kind);
		((UIButton)m_AwayPitcherLineUp.m_GradeStar.GetComponent<UIButton>()).SetTexture((object)Resources.Load(path) as Texture2D);
		
		Color color = Utility.GetPlayerCardKindColor((PLAYERCARD_KIND)kind);
		m_AwayPitcherLineUp.m_Order.GetComponent<SpriteText>().SetColor(color);
		m_AwayPitcherLineUp.m_Order.GetComponent<SpriteText>().Text = "P";
		
		m_AwayPitcherLineUp.m_Name.GetComponent<SpriteText>().SetColor(color);
		m_AwayPitcherLineUp.m_Name.GetComponent<SpriteText>().Text = name;
		
		m_AwayPitcherLineUp.m_Grade.GetComponent<SpriteText>().SetColor(color);
		m_AwayPitcherLineUp.m_Grade.GetComponent<SpriteText>().Text = star.ToString();
		
		m_AwayPitcherLineUp.m_Year.GetComponent<SpriteText>().SetColor(color);
		m_AwayPitcherLineUp.m_Year.GetComponent<SpriteText>().Text = year.ToString().Substring(2);

		m_AwayPitcherLineUp.m_Position.GetComponent<SpriteText>().SetColor(color);
		m_AwayPitcherLineUp.m_Position.GetComponent<SpriteText>().Text = position;

		return ;
	}
    
	/// <summary>
	/// Switches the home side between lineup and player view based on the toggle button's current
	/// state. State 1 shows the lineup and hides the header back, info group and both cards. Any
	/// other state shows them again, with the second card only in network mode.
	/// </summary>
	public void ShowHomeLineup()
	{
		bool showLineup = (m_HomeLineupToggleButton.GetComponent<UIStateToggleBtn>().StateNum == 1) ? true : false;
		
		if(showLineup)
		{
            m_HomeTeamMainNameBack.SetActive(false);
			m_HomePlayerInfoGroup.SetActive(false);
			m_HomePlayerCard.SetActive(false);
			m_HomePlayerCard2.SetActive(false);
			m_HomeLineupGroup.SetActive(true);
		}
		else
		{
            m_HomeTeamMainNameBack.SetActive(true);
			m_HomePlayerInfoGroup.SetActive(true);
			m_HomePlayerCard.SetActive(true);
            
			if(GlobalData.g_bNetworkBattleMode)
			{
				m_HomePlayerCard2.SetActive(true);
			}
            
			m_HomeLineupGroup.SetActive(false);
		}
		return ;
	}
    
	/// <summary>
	/// Away mirror of ShowHomeLineup, driven by the away toggle button.
	/// </summary>
	public void ShowAwayLineup()
	{
		bool showLineup = (m_AwayLineupToggleButton.GetComponent<UIStateToggleBtn>().StateNum == 1) ? true : false;
		if(showLineup)
		{
            m_AwayTeamMainNameBack.SetActive(false);
			m_AwayPlayerInfoGroup.SetActive(false);
			m_AwayPlayerCard.SetActive(false);
			m_AwayPlayerCard2.SetActive(false);
			m_AwayLineupGroup.SetActive(true);
		}
		else
		{
            m_AwayTeamMainNameBack.SetActive(true);
			m_AwayPlayerInfoGroup.SetActive(true);
			m_AwayPlayerCard.SetActive(true);
            
			if(GlobalData.g_bNetworkBattleMode)
			{
				m_AwayPlayerCard2.SetActive(true);
			}
            
			m_AwayLineupGroup.SetActive(false);
		}

		return ;
	}
	
	/// <summary>
	/// Shows or hides all four cards at once, without checking network mode or either lineup
	/// toggle.
	/// </summary>
	public void ShowDisplayPlayerInfo(bool show)
	{
		m_HomePlayerCard.SetActive(show);
		m_HomePlayerCard2.SetActive(show);
		
		m_AwayPlayerCard.SetActive(show);
		m_AwayPlayerCard2.SetActive(show);
	}
	
	/// <summary>
	/// Loads the card into the side's display and moves it to an anchor. A card is shown only when
	/// that side's lineup toggle is not in state 1, so a refresh while the lineup is open keeps it
	/// hidden. In network mode a second display shows the same card with SetTurn(false). The home
	/// side puts card 1 at Pos2 and card 2 at Pos, while the away side puts card 1 at Pos and card
	/// 2 at Pos2. Outside network mode only the first card is used, at Pos.
	/// </summary>
	public void DisplayPlayerInfo(TEAM_TYPE type, PlayerCard cardinfo)
	{
		if(type == TEAM_TYPE.eTM_HOME)
		{
			bool showLineup = (m_HomeLineupToggleButton.GetComponent<UIStateToggleBtn>().StateNum == 1) ? true : false;
			

			if(GlobalData.g_bNetworkBattleMode)
			{
				m_HomePlayerCard.DisplayPlayerCard(cardinfo);
				m_HomePlayerCard.AdjustPos(m_HomePlayerCardInfoPos2.transform.position);
				m_HomePlayerCard.SetActive(!showLineup);
				
				m_HomePlayerCard2.DisplayPlayerCard(cardinfo);
				m_HomePlayerCard2.SetTurn(false);
				m_HomePlayerCard2.AdjustPos(m_HomePlayerCardInfoPos.transform.position);
				m_HomePlayerCard2.SetActive(!showLineup);
			}
			else
			{
				m_HomePlayerCard.DisplayPlayerCard(cardinfo);
				m_HomePlayerCard.AdjustPos(m_HomePlayerCardInfoPos.transform.position);
				m_HomePlayerCard.SetActive(!showLineup);
			}
		}
		else
		{
			bool showLineup = (m_AwayLineupToggleButton.GetComponent<UIStateToggleBtn>().StateNum == 1) ? true : false;
			
			if(GlobalData.g_bNetworkBattleMode)
			{
				m_AwayPlayerCard.DisplayPlayerCard(cardinfo);
				m_AwayPlayerCard.AdjustPos(m_AwayPlayerCardInfoPos.transform.position);
				m_AwayPlayerCard.SetActive(!showLineup);

				m_AwayPlayerCard2.DisplayPlayerCard(cardinfo);
				m_AwayPlayerCard2.SetTurn(false);
				m_AwayPlayerCard2.AdjustPos(m_AwayPlayerCardInfoPos2.transform.position);
				m_AwayPlayerCard2.SetActive(!showLineup);
			}
			else
			{
				m_AwayPlayerCard.DisplayPlayerCard(cardinfo);
				m_AwayPlayerCard.AdjustPos(m_AwayPlayerCardInfoPos.transform.position);
				m_AwayPlayerCard.SetActive(!showLineup);
			}
		}
	}
	
	//Intervention popup
	public bool IsShowInterventionPopupGroup() { return m_InterventionPopupGroup.activeSelf; }
	/// <summary>
	/// Sets the popup root's own active flag. The check above reads activeSelf, so it reflects this
	/// call even while a parent is hidden.
	/// </summary>
	public void ShowInterventionPopupGroup(bool show) { m_InterventionPopupGroup.SetActive(show); }
	/// <summary>
	/// Writes all three texts but colors only the title. The warning can be replaced on its own
	/// later through SetInterventionPopupWarningText.
	/// </summary>
	public void SetInterventionPopupText(string title, string desc, string warning, Color titleColor)
	{ 
		m_InterventionPopup_Title.GetComponent<SpriteText>().Text = title;
		m_InterventionPopup_Title.GetComponent<SpriteText>().Color = titleColor;
		m_InterventionPopup_Desc.GetComponent<SpriteText>().Text = desc;
		m_InterventionPopup_Warning.GetComponent<SpriteText>().Text = warning;
	}
	
	public void SetInterventionPopupWarningText(string warning)
	{
		m_InterventionPopup_Warning.GetComponent<SpriteText>().Text = warning;
	}
}
