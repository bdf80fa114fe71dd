/*
 * Holds references to the scene objects of a baseball match's overlay screens and writes text,
 * colors, materials and visibility onto them. The screens are the batting line-up, defensive
 * positions, live scoreboard and inning board, next three batters, game result, total score and
 * game opening. Initialize must run first: it finds every object by name with GameObject.Find,
 * builds the per-slot tag arrays and loads the ten digit materials. Every other method uses those
 * fields without null checks. Callers toggle each group with a Show method and fill it with Set
 * calls. Inning cells carry an m_bShow flag that the Set methods turn on; the Show*InningScore
 * methods read it to restore cells after DeactiveInningScore hides them, and the result board
 * reads the live board's flags.
 */
using UnityEngine;

/// <summary>
/// Plain class, not a component: it only caches references found by name, so create one instance
/// and call Initialize once the UI objects exist and are active in the scene.
/// </summary>
public class LineUpUI
{
	///////////////////////////////////////////////////////////////////////////////
	// LineUp UI members
	// Line-up 클래스 UI 멤버
	private GameObject m_LineUpGroup;					// Line-up group

	private GameObject 			m_LineUpTeamLogo;				// 팀 로고 -> 우측 상단 팀 엠블럼
	private GameObject 			m_LineUpTeamName;				// 팀 이름 -> 우측 상단 팀 이름

	/// <summary>
	/// Nine slots indexed by batting order from 0; slot i is wired to the objects whose names start
	/// with i+1, for example index 0 to "1BatterLineUp".
	/// </summary>
	private PlayerLineupTag[]	m_BatterLineUp;					// 라인업 타자들
	/// <summary>
	/// Single pitcher row; its Order text holds the rotation number built in SetLineUpPitcherInfo.
	/// </summary>
	private PlayerLineupTag		m_PitcherLineUp;				// 라인업 투수

	// 현재 라인업 선수들에 대한 정보 팝업
	private	GameObject			m_PlayerCardInfoPos;			// 올스타 선수카드 팝업 위치
	/// <summary>
	/// Created and hidden in Initialize, then shown and hidden together with the line-up group and
	/// placed at m_PlayerCardInfoPos.
	/// </summary>
	private PlayerCardDisplay	m_PlayerCard;					// 올스타 선수카드 팝업

	private GameObject			m_LineUp2Group;

	// 수비 라인 UI 
	GameObject m_DefencePositionGroup; // 수비 위치 그룹

	GameObject m_DefencePositionTeamLogo; // 팀 로고
	GameObject m_DefencePositionTeamName; // 팀 이름

	GameObject[] m_DefencePositionFocus; // 현재 수비 포지션의 선수 강조
	/// <summary>
	/// Ten entries indexed by the integer value of BPLAYER_DEF_POSITION; entry i uses the object
	/// names built from Utility.GetCardPositionCompactName(i).
	/// </summary>
	PlayerNameTag[] m_DefencePositionPlayer; // 수비 선수 정보(포지션,등급,이름)

	// ScoreBoard
	GameObject m_ScoreBoardGroup; // 스코어보드 그룹
	GameObject m_ScoreBoardHomeTeamName; // 팀 이름
	GameObject m_ScoreBoardAwayTeamName; // 팀 이름
	GameObject m_ScoreBoardHomeTeamLogo; // 팀 로고
	GameObject m_ScoreBoardAwayTeamLogo; // 팀 로고
	GameObject m_ScoreBoardFocusHomeTeam; // 홈팀 공수 강조 표시 별마크
	GameObject m_ScoreBoardFocusAwayTeam; // 어웨이팀 공수 강조 표시 별마크

	// Inning Board
	GameObject[] m_InningFocus = null; // 현재 이닝 강조 표시
	/// <summary>
	/// Twelve cells per team, index 0 for the first inning; each cell pairs a text object with the
	/// m_bShow flag that the Show*InningScore methods read.
	/// </summary>
	InningScore[] m_HomeTeamScore = null; // 홈팀 회별 점수

	InningScore[] m_AwayTeamScore = null; // 어웨이팀 최벌 점수

	GameObject m_HomeTeamRun = null; // 홈팀 점수
	GameObject m_AwayTeamRun = null; // 어웨이팀 점수

	GameObject m_HomeTeamHit = null; // 홈팀 안타
	GameObject m_AwayTeamHit = null; // 어웨이팀 안타

	GameObject m_HomeTeamBall = null; // 홈팀 실책
	GameObject m_AwayTeamBall = null; // 어웨이팀 실책


	// Inning Score Display UI
	GameObject m_InningScoreBoardGroup = null; // 이닝 공수교대 그룹
	GameObject m_NextPlayerGroup = null; // 다음 타자3 그룹

	// 다음 타자3
	GameObject m_1stBatterOrder = null; // 1타자 타순
	GameObject m_1stBatterName = null; // 1타자 이름
	GameObject m_1stBatterPosition = null; // 1타자 포지션
	GameObject m_1stBatterGrade = null; // 1타자 등급
	GameObject m_1stBatterYear = null; // 1타자 시즌

	GameObject m_2ndBatterOrder = null; // 2타자 타순
	GameObject m_2ndBatterName = null; // 2타자 이름
	GameObject m_2ndBatterPosition = null; // 2타자 포지션
	GameObject m_2ndBatterGrade = null; // 2타자 등급
	GameObject m_2ndBatterYear = null; // 2타자 시즌

	GameObject m_3ndBatterOrder = null; // 3타자 타순
	GameObject m_3ndBatterName = null; // 3타자 이름
	GameObject m_3ndBatterPosition = null; // 3타자 포지션
	GameObject m_3ndBatterGrade = null; // 3타자 등급
	GameObject m_3ndBatterYear = null; // 3타자 시즌


	// GAME RESULT UI
	GameObject m_GameResultGroup = null;

	GameObject m_WinningPitcher = null; // 승패세이브 투수
	GameObject m_LosingPitcher = null;
	GameObject m_SavePitcher = null;

	GameObject m_GameResultStampWin = null; // 승패정보 도장
	GameObject m_GameResultStampLose = null;
	GameObject m_GameResultStampDraw = null;

	// 게임 결과 점수판
	GameObject m_GameResultScoreBoardHomeTeamName = null; // 참가 팀 이름
	GameObject m_GameResultScoreBoardAwayTeamName = null;

	GameObject m_GameResultScoreBoardHomeTeamLogo = null; // 참가 팀 로고
	GameObject m_GameResultScoreBoardAwayTeamLogo = null;

	InningScore[] m_GameResultHomeTeamScore = null; // 참가 팀 점수
	InningScore[] m_GameResultAwayTeamScore = null;

	GameObject m_GameResultHomeTeamRun = null; // 홈팀, 어웨이팀 점수
	GameObject m_GameResultAwayTeamRun = null;

	GameObject m_GameResultHomeTeamHit = null; // 홈팀, 어웨이팀 안타
	GameObject m_GameResultAwayTeamHit = null;

	GameObject m_GameResultHomeTeamBall = null; // 홈팀, 어웨이팀 실책
	GameObject m_GameResultAwayTeamBall = null;

	// Total Score Board 
	GameObject m_TotalScoreBoardGroup = null; // 토탈 스코어 보드 그룹

	GameObject m_TotalScoreBackBoard = null; // 토탈 스코어 보드 

	GameObject m_TotalScoreHomeTeamName = null; // 홈팀 이름
	GameObject m_TotalScoreAwayTeamName = null; // 어웨이팀 이름

	GameObject m_TotalScoreHomeTeamLogo = null; // 홈팀 로고
	GameObject m_TotalScoreAwayTeamLogo = null; // 어웨이팀 로고

	GameObject m_TotalScoreHomeTeamScore1 = null; // 홈팀 점수 10의 자리
	GameObject m_TotalScoreHomeTeamScore2 = null; // 홈팀 점수 1의 자리
	GameObject m_TotalScoreAwayTeamScore1 = null; // 어웨이팀 점수 10의 자리
	GameObject m_TotalScoreAwayTeamScore2 = null; // 어웨이팀 점수 1의 자리
	/// <summary>
	/// Indexed by digit value 0 to 9; both total-score digit objects pick their material from here.
	/// </summary>
	Material[] m_TotalScoreNumber = null; // 숫자 포함된 이미지

	// Game Openning UI
	GameObject m_GameOpenningGroup = null;

	GameObject m_GameOpenningHomeTeamName; // 홈팀 이름
	GameObject m_GameOpenningAwayTeamName; // 어웨이팀 이름

	GameObject m_GameOpenningHomeLogo; // 홈팀 로고
	GameObject m_GameOpenningAwayLogo; // 어웨이팀 로고

	GameObject m_GameOpenningGroundName; // 구장 이름 


	//===============================================================================================
	///////////////////////////////////////////////////////////////////////////////

	void Start()
	{
	}

	///////////////////////////////////////////////////////////////////////////////
	// 멤버 메서드
	public void Initialize()
	{

		// Joined into the total-score and opening object names, e.g. "TotalScore" + "Home" +
		// "Logo" gives "TotalScoreHomeLogo".
		string HOME_STR = "Home";
		string AWAY_STR = "Away";

		// Line up screen

		m_LineUpGroup = GameObject.Find("LineUpGroup");

		// GameObject.Find returns null when no active object has the name, and none of the setters
		// check for null, so each object looked up here must exist and be active when Initialize
		// runs.
		m_LineUpTeamLogo = GameObject.Find("LineUpTeamLogo");
		m_LineUpTeamName = GameObject.Find("LineUpTeamName");

		m_PlayerCardInfoPos = GameObject.Find("LineUp_PlayerCardInfo_Pos");
		// The popup starts hidden; ShowLineUpGroup later toggles it together with the line-up
		// group.
		m_PlayerCard = new PlayerCardDisplay();
		m_PlayerCard.Initialize();
		m_PlayerCard.SetActive(false);

		m_PitcherLineUp = new PlayerLineupTag();
		m_PitcherLineUp.m_Order = GameObject.Find("LineUpPitcherLineUp");
		m_PitcherLineUp.m_GradeStar = GameObject.Find("LineUpPitcherGrade");
		m_PitcherLineUp.m_Grade = GameObject.Find("LineUpPitcherGradeText");
		m_PitcherLineUp.m_Year = GameObject.Find("LineUpPitcherYearText");
		m_PitcherLineUp.m_Name = GameObject.Find("LineUpPitcherNameText");
		m_PitcherLineUp.m_Position = GameObject.Find("LineUpPitcherPosition");
		m_PitcherLineUp.m_Focus = GameObject.Find("LineUpPitcherFocus");

		// Names are built from the 1-based order, so index 0 reads "1BatterLineUp", "1BatterGrade"
		// and so on, up to index 8 with prefix "9".
		m_BatterLineUp = new PlayerLineupTag[9];
		for (int i=0;i<9;i++)
		{
			m_BatterLineUp[i] = new PlayerLineupTag();
			m_BatterLineUp[i].m_Order = GameObject.Find((i+1)+"BatterLineUp");
			m_BatterLineUp[i].m_GradeStar = GameObject.Find((i+1)+"BatterGrade");
			m_BatterLineUp[i].m_Grade = GameObject.Find((i+1)+"BatterGradeText");
			m_BatterLineUp[i].m_Year = GameObject.Find((i+1)+"BatterYearText");
			m_BatterLineUp[i].m_Name = GameObject.Find((i+1)+"BatterNameText");
			m_BatterLineUp[i].m_Position = GameObject.Find((i+1)+"BatterPosition");
			m_BatterLineUp[i].m_Focus = GameObject.Find((i+1)+"BatterFocus");
		}

		// Defence line up screen
		m_DefencePositionGroup = GameObject.Find ("DefencePositionGroup");

		m_DefencePositionTeamLogo = GameObject.Find("DefenceTeamLogo");
		m_DefencePositionTeamName = GameObject.Find("DefenceTeamName");

		string position = string.Empty;
		// The loop index doubles as the defensive position value: SetDefencePositionInfo indexes
		// this array with (int)position, so the objects named for i must belong to that same
		// position.
		m_DefencePositionPlayer = new PlayerNameTag[10];
		for (int i=0; i<10; i++)
		{
			position = Utility.GetCardPositionCompactName(i);

			m_DefencePositionPlayer[i] = new PlayerNameTag();
			m_DefencePositionPlayer[i].m_GradeStar = GameObject.Find("Position"+position+"Grade");
			m_DefencePositionPlayer[i].m_Grade = GameObject.Find("Position"+position+"GradeText");
			m_DefencePositionPlayer[i].m_Year = GameObject.Find("Position"+position+"YearText");
			m_DefencePositionPlayer[i].m_Name = GameObject.Find("Position"+position+"NameText");
		}

		// Initialize scoreboard
		m_ScoreBoardGroup = GameObject.Find("ScoreBoardGroup");
		m_ScoreBoardHomeTeamName = GameObject.Find("ScoreBoardHomeTeamName");
		m_ScoreBoardAwayTeamName = GameObject.Find("ScoreBoardAwayTeamName");
		m_ScoreBoardHomeTeamLogo = GameObject.Find("ScoreBoardHomeLogo");
		m_ScoreBoardAwayTeamLogo = GameObject.Find("ScoreBoardAwayLogo");
		m_ScoreBoardFocusHomeTeam = GameObject.Find("HomeTeamFocus");
		m_ScoreBoardFocusAwayTeam = GameObject.Find("AwayTeamFocus");

		// Score Inning
		m_InningFocus = new GameObject[12];
		m_InningFocus[0] = GameObject.Find("InningFocus1");
		m_InningFocus[1] = GameObject.Find("InningFocus2");
		m_InningFocus[2] = GameObject.Find("InningFocus3");
		m_InningFocus[3] = GameObject.Find("InningFocus4");
		m_InningFocus[4] = GameObject.Find("InningFocus5");
		m_InningFocus[5] = GameObject.Find("InningFocus6");
		m_InningFocus[6] = GameObject.Find("InningFocus7");
		m_InningFocus[7] = GameObject.Find("InningFocus8");
		m_InningFocus[8] = GameObject.Find("InningFocus9");
		m_InningFocus[9] = GameObject.Find("InningFocus10");
		m_InningFocus[10] = GameObject.Find("InningFocus11");
		m_InningFocus[11] = GameObject.Find("InningFocus12");

		// Inning score
		m_HomeTeamScore = new InningScore[12];
		m_AwayTeamScore = new InningScore[12];

		// Each slot gets its InningScore before its object is assigned below, so every index holds
		// a cell whose flag the Set methods can update.
		for (int i=0; i<12; i++)
		{
			m_HomeTeamScore[i] = new InningScore();
			m_AwayTeamScore[i] = new InningScore();
		}

		m_HomeTeamScore[0].m_GameObject = GameObject.Find("Home1");
		m_HomeTeamScore[1].m_GameObject = GameObject.Find("Home2");
		m_HomeTeamScore[2].m_GameObject = GameObject.Find("Home3");
		m_HomeTeamScore[3].m_GameObject = GameObject.Find("Home4");
		m_HomeTeamScore[4].m_GameObject = GameObject.Find("Home5");
		m_HomeTeamScore[5].m_GameObject = GameObject.Find("Home6");
		m_HomeTeamScore[6].m_GameObject = GameObject.Find("Home7");
		m_HomeTeamScore[7].m_GameObject = GameObject.Find("Home8");
		m_HomeTeamScore[8].m_GameObject = GameObject.Find("Home9");
		m_HomeTeamScore[9].m_GameObject = GameObject.Find("Home10");
		m_HomeTeamScore[10].m_GameObject = GameObject.Find("Home11");
		m_HomeTeamScore[11].m_GameObject = GameObject.Find("Home12");

		m_AwayTeamScore[0].m_GameObject = GameObject.Find("Away1");
		m_AwayTeamScore[1].m_GameObject = GameObject.Find("Away2");
		m_AwayTeamScore[2].m_GameObject = GameObject.Find("Away3");
		m_AwayTeamScore[3].m_GameObject = GameObject.Find("Away4");
		m_AwayTeamScore[4].m_GameObject = GameObject.Find("Away5");
		m_AwayTeamScore[5].m_GameObject = GameObject.Find("Away6");
		m_AwayTeamScore[6].m_GameObject = GameObject.Find("Away7");
		m_AwayTeamScore[7].m_GameObject = GameObject.Find("Away8");
		m_AwayTeamScore[8].m_GameObject = GameObject.Find("Away9");
		m_AwayTeamScore[9].m_GameObject = GameObject.Find("Away10");
		m_AwayTeamScore[10].m_GameObject = GameObject.Find("Away11");
		m_AwayTeamScore[11].m_GameObject = GameObject.Find("Away12");


		// R, H and B text totals for each team; ResetInningScore writes 0 into all six.
		m_HomeTeamRun = GameObject.Find("HomeR");
		m_AwayTeamRun = GameObject.Find("AwayR");
		m_HomeTeamHit = GameObject.Find("HomeH");
		m_AwayTeamHit = GameObject.Find("AwayH");
		m_HomeTeamBall = GameObject.Find("HomeB");
		m_AwayTeamBall = GameObject.Find("AwayB");

		m_InningScoreBoardGroup = GameObject.Find("InningScoreBoardGroup");
		m_NextPlayerGroup = GameObject.Find("NextPlayerGroup");

		m_LineUp2Group = GameObject.Find ("LineUpGroup");

		// 다음 타자3
		m_1stBatterOrder = GameObject.Find("1stOrder");
		m_1stBatterName = GameObject.Find("1stNameText");
		m_1stBatterPosition = GameObject.Find("1stPosition");
		m_1stBatterGrade = GameObject.Find("1stGradeText");
		m_1stBatterYear = GameObject.Find("1stYear");

		m_2ndBatterOrder = GameObject.Find("2ndOrder");
		m_2ndBatterName = GameObject.Find("2ndNameText");
		m_2ndBatterPosition = GameObject.Find("2ndPosition");
		m_2ndBatterGrade = GameObject.Find("2ndGradeText");
		m_2ndBatterYear = GameObject.Find("2ndYear");

		m_3ndBatterOrder = GameObject.Find("3ndOrder");
		m_3ndBatterName = GameObject.Find("3ndNameText");
		m_3ndBatterPosition = GameObject.Find("3ndPosition");
		m_3ndBatterGrade = GameObject.Find("3ndGradeText");
		m_3ndBatterYear = GameObject.Find("3ndYear");


		// Game Result screen
		m_GameResultGroup = GameObject.Find("GameResultGroup");
		m_WinningPitcher = GameObject.Find("WinningPitcherName");
		m_LosingPitcher = GameObject.Find("LosingPitcherName");
		m_SavePitcher = GameObject.Find("SavePitcherName");
		m_GameResultStampWin = GameObject.Find("GameResultStampWin");
		m_GameResultStampLose = GameObject.Find("GameResultStampLose");
		m_GameResultStampDraw = GameObject.Find("GameResultStampDraw");

		// Game Result Inning Score Board
		m_GameResultScoreBoardHomeTeamName = GameObject.Find("GameResultScoreBoardHomeTeamName");
		m_GameResultScoreBoardAwayTeamName = GameObject.Find("GameResultScoreBoardAwayTeamName");

		m_GameResultScoreBoardHomeTeamLogo = GameObject.Find("GameResultScoreBoardHomeLogo");
		m_GameResultScoreBoardAwayTeamLogo = GameObject.Find("GameResultScoreBoardAwayLogo");


		// Inning score
		m_GameResultHomeTeamScore = new InningScore[12];
		m_GameResultAwayTeamScore = new InningScore[12];

		for (int i=0; i<12; i++)
		{
			m_GameResultHomeTeamScore[i] = new InningScore();
			m_GameResultAwayTeamScore[i] = new InningScore();
		}

		m_GameResultHomeTeamScore[0].m_GameObject = GameObject.Find("GameResultHome1");
		m_GameResultHomeTeamScore[1].m_GameObject = GameObject.Find("GameResultHome2");
		m_GameResultHomeTeamScore[2].m_GameObject = GameObject.Find("GameResultHome3");
		m_GameResultHomeTeamScore[3].m_GameObject = GameObject.Find("GameResultHome4");
		m_GameResultHomeTeamScore[4].m_GameObject = GameObject.Find("GameResultHome5");
		m_GameResultHomeTeamScore[5].m_GameObject = GameObject.Find("GameResultHome6");
		m_GameResultHomeTeamScore[6].m_GameObject = GameObject.Find("GameResultHome7");
		m_GameResultHomeTeamScore[7].m_GameObject = GameObject.Find("GameResultHome8");
		m_GameResultHomeTeamScore[8].m_GameObject = GameObject.Find("GameResultHome9");
		m_GameResultHomeTeamScore[9].m_GameObject = GameObject.Find("GameResultHome10");
		m_GameResultHomeTeamScore[10].m_GameObject = GameObject.Find("GameResultHome11");
		m_GameResultHomeTeamScore[11].m_GameObject = GameObject.Find("GameResultHome12");

		m_GameResultAwayTeamScore[0].m_GameObject = GameObject.Find("GameResultAway1");
		m_GameResultAwayTeamScore[1].m_GameObject = GameObject.Find("GameResultAway2");
		m_GameResultAwayTeamScore[2].m_GameObject = GameObject.Find("GameResultAway3");
		m_GameResultAwayTeamScore[3].m_GameObject = GameObject.Find("GameResultAway4");
		m_GameResultAwayTeamScore[4].m_GameObject = GameObject.Find("GameResultAway5");
		m_GameResultAwayTeamScore[5].m_GameObject = GameObject.Find("GameResultAway6");
		m_GameResultAwayTeamScore[6].m_GameObject = GameObject.Find("GameResultAway7");
		m_GameResultAwayTeamScore[7].m_GameObject = GameObject.Find("GameResultAway8");
		m_GameResultAwayTeamScore[8].m_GameObject = GameObject.Find("GameResultAway9");
		m_GameResultAwayTeamScore[9].m_GameObject = GameObject.Find("GameResultAway10");
		m_GameResultAwayTeamScore[10].m_GameObject = GameObject.Find("GameResultAway11");
		m_GameResultAwayTeamScore[11].m_GameObject = GameObject.Find("GameResultAway12");


		m_GameResultHomeTeamRun = GameObject.Find("GameResultHomeR");
		m_GameResultAwayTeamRun = GameObject.Find("GameResultAwayR");
		m_GameResultHomeTeamHit = GameObject.Find("GameResultHomeH");
		m_GameResultAwayTeamHit = GameObject.Find("GameResultAwayH");
		m_GameResultHomeTeamBall = GameObject.Find("GameResultHomeB");
		m_GameResultAwayTeamBall = GameObject.Find("GameResultAwayB");

		// Total Score
		m_TotalScoreBoardGroup = GameObject.Find("TotalScoreBoardGroup");
		m_TotalScoreBackBoard = GameObject.Find("TotalScoreBackBoard");

		m_TotalScoreHomeTeamName = GameObject.Find("TotalScore"+HOME_STR+"TeamNameText");
		m_TotalScoreAwayTeamName = GameObject.Find("TotalScore"+AWAY_STR+"TeamNameText");

		m_TotalScoreHomeTeamLogo = GameObject.Find("TotalScore"+HOME_STR+"Logo");
		m_TotalScoreAwayTeamLogo = GameObject.Find("TotalScore"+AWAY_STR+"Logo");

		m_TotalScoreHomeTeamScore1 = GameObject.Find("TotalScore"+HOME_STR+"Score1");
		m_TotalScoreHomeTeamScore2 = GameObject.Find("TotalScore"+HOME_STR+"Score2");
		m_TotalScoreAwayTeamScore1 = GameObject.Find("TotalScore"+AWAY_STR+"Score1");
		m_TotalScoreAwayTeamScore2 = GameObject.Find("TotalScore"+AWAY_STR+"Score2");


		// Game Openning
		m_GameOpenningGroup = GameObject.Find("GameOpenningGroup");

		m_GameOpenningHomeTeamName = GameObject.Find("GameOpenning"+HOME_STR+"TeamName");
		m_GameOpenningAwayTeamName = GameObject.Find("GameOpenning"+AWAY_STR+"TeamName");

		m_GameOpenningHomeLogo = GameObject.Find("GameOpenning" + HOME_STR + "Logo");
		m_GameOpenningAwayLogo = GameObject.Find("GameOpenning" + AWAY_STR + "Logo");

		m_GameOpenningGroundName = GameObject.Find("GameOpenningGroundName");

		// Materials load from score_num_<digit>_active_mat for digits 0 to 9. The "as Material"
		// cast yields null for a path that is missing or not a Material, and that null would then
		// go to SetMaterial.
		m_TotalScoreNumber = new Material[10];
		for (int i=0; i<10;i++)
		{
			string materialPath = "UITexture/Materials/score_num_" + i + "_active_mat";
			m_TotalScoreNumber[i] = Resources.Load(materialPath) as Material;
		}
	}

	public void InitializeGStarVersion(){}
	
	/// <summary>
	/// Hides every live inning cell and writes 0 into the six totals. The cells' m_bShow flags and
	/// texts are left as they are, so a later Show*InningScore call can still reveal a cell set
	/// earlier.
	/// </summary>
	public void ResetInningScore()
	{
		DeactiveInningScore();

		SetHomeTeamRun(0);
		SetAwayTeamRun(0);
		SetHomeTeamHit(0);
		SetAwayTeamHit(0);
		SetHomeTeamBall(0);
		SetAwayTeamBall(0);
	}

	// Lineup UI methods
	public void ShowLineUpGroup(bool bShow)
	{
		// The popup follows the group, so it does not stay on screen after the line-up closes.
		m_LineUpGroup.SetActive(bShow);
		m_PlayerCard.SetActive(bShow);
	}

	public void SetLineUpTeamLogo(string path)
	{
		// path is relative to a Resources folder; if it does not resolve to a Material, the cast
		// gives null.
		Material material = Resources.Load(path) as Material;
		m_LineUpTeamLogo.GetComponent<UIButton>().SetMaterial(material);
	}

	public void SetLineUpTeamName(string name)
	{
		m_LineUpTeamName.GetComponent<SpriteText>().Text = name;
	}


	/// <summary>
	/// Displays the line up player card.
	/// </summary>
	/// <param name="cardinfo">Cardinfo.</param>
	public void DisplayPlayerCard (PlayerCard cardinfo)
	{		
		// 카드 전투력 표시생성, 별개수 업데이트, position 업데이트
		m_PlayerCard.DisplayPlayerCard (cardinfo);

		// 카드 설명 팝업 위치 조정
		m_PlayerCard.AdjustPos (m_PlayerCardInfoPos.transform.position);
	}

	/// <summary>
	/// Exactly one highlight ends up on. Order 0 to 8 lights that batter and turns the pitcher off;
	/// any other value, e.g. -1 or 9, turns all nine batters off and lights the pitcher.
	/// </summary>
	public void SetFocusLineUp(int order)
	{
		// 모든 강조 표시를 끈 후
		bool batter_focus = false;
		for (int i = 0 ; i < 9 ; ++i) {
			if (i == order) {
				m_BatterLineUp [i].m_Focus.SetActive (true);
				batter_focus = true;
			} else {
				m_BatterLineUp [i].m_Focus.SetActive (false);
			}
		}

		if (batter_focus) {
			m_PitcherLineUp.m_Focus.SetActive (false);
		} else {
			m_PitcherLineUp.m_Focus.SetActive (true);
		}
	}

	/// <summary>
	/// order is the 0-based slot in m_BatterLineUp and must be 0 to 8. kind is cast to
	/// PLAYERCARD_KIND to choose both the grade backing texture and the one text color used for the
	/// row. The order label is only recolored, its text is left untouched.
	/// </summary>
	public void SetLineUpBatterInfo(int order, uint kind, uint grade, int year, string name, string position)
	{
		string backImageFile = Utility.GetPlayerCardKindFile((PLAYERCARD_KIND)kind);
		// Resources.Load with an "as Texture2D" cast yields null for a missing path or a
		// non-texture asset.
		m_BatterLineUp[order].m_GradeStar.GetComponent<UIButton>().SetTexture(Resources.Load(backImageFile) as Texture2D);

		// The same kind-derived color goes on every label in the row, so the whole row reads as
		// one card kind.
		Color color = Utility.GetPlayerCardKindColor((PLAYERCARD_KIND)kind);
		m_BatterLineUp[order].m_Order.GetComponent<SpriteText>().SetColor(color);

		m_BatterLineUp[order].m_Grade.GetComponent<SpriteText>().SetColor(color);
		m_BatterLineUp[order].m_Grade.GetComponent<SpriteText>().Text = ""+grade;
		m_BatterLineUp[order].m_Year.GetComponent<SpriteText>().SetColor(color);
		// Substring(2) drops the first two characters of the year's decimal text, so a four-digit
		// year shows its last two digits. A year from 10 to 99 shows an empty string, and a
		// single-digit year makes Substring throw.
		m_BatterLineUp[order].m_Year.GetComponent<SpriteText>().Text = ""+year.ToString().Substring(2);
		m_BatterLineUp[order].m_Name.GetComponent<SpriteText>().SetColor(color);
		m_BatterLineUp[order].m_Name.GetComponent<SpriteText>().Text = name;
		m_BatterLineUp[order].m_Position.GetComponent<SpriteText>().SetColor(color);
		m_BatterLineUp[order].m_Position.GetComponent<SpriteText>().Text = position;
	}

	public void SetLineUpPitcherInfo(int rot, uint kind, uint grade, int year, string name, string position)
	{
		string backImageFile = Utility.GetPlayerCardKindFile((PLAYERCARD_KIND)kind);
		m_PitcherLineUp.m_GradeStar.GetComponent<UIButton>().SetTexture(Resources.Load(backImageFile) as Texture2D);
		// The common string table is fetched through the level manager on each call; entry 220022
		// is appended after the rotation number.
		BCommonStringTBL pCommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		Color color = Utility.GetPlayerCardKindColor((PLAYERCARD_KIND)kind);
		m_PitcherLineUp.m_Order.GetComponent<SpriteText>().SetColor(color);
        // rot is 0-based, so rot 0 shows "1" followed by the table string.
        m_PitcherLineUp.m_Order.GetComponent<SpriteText>().Text = (rot + 1) + pCommonStringTBL.GetString(220022);
        m_PitcherLineUp.m_Grade.GetComponent<SpriteText>().SetColor(color);
		m_PitcherLineUp.m_Grade.GetComponent<SpriteText>().Text = ""+grade;
		m_PitcherLineUp.m_Year.GetComponent<SpriteText>().SetColor(color);
		m_PitcherLineUp.m_Year.GetComponent<SpriteText>().Text = ""+year.ToString().Substring(2);
		m_PitcherLineUp.m_Name.GetComponent<SpriteText>().SetColor(color);
		m_PitcherLineUp.m_Name.GetComponent<SpriteText>().Text = name;
		m_PitcherLineUp.m_Position.GetComponent<SpriteText>().SetColor(color);
		m_PitcherLineUp.m_Position.GetComponent<SpriteText>().Text = position;
	}

	// Defence Line Up Group
	public void ShowDefencePositionGroup(bool bShow)
	{
		m_DefencePositionGroup.SetActive(bShow);
	}

	public void SetDefencePositionTeamLogo(string path)
	{
		Material material = Resources.Load(path) as Material;
		m_DefencePositionTeamLogo.GetComponent<UIButton>().SetMaterial(material);
	}

	public void SetDefencePositionTeamName(string name)
	{
		m_DefencePositionTeamName.GetComponent<SpriteText>().Text = name;
	}

	/// <summary>
	/// position is cast to int to index the ten-entry array, so its value must be 0 to 9. Unlike
	/// the line-up rows, this writes no order or position text, only grade, year and name.
	/// </summary>
	public void SetDefencePositionInfo(BPLAYER_DEF_POSITION position, uint kind, uint grade, int year, string name)
	{
		string backImageFile = Utility.GetPlayerCardKindFile((PLAYERCARD_KIND)kind);

		m_DefencePositionPlayer[(int)position].m_GradeStar.GetComponent<UIButton>().SetTexture(Resources.Load(backImageFile) as Texture2D);

		Color color = Utility.GetPlayerCardKindColor((PLAYERCARD_KIND)kind);

		m_DefencePositionPlayer[(int)position].m_Grade.GetComponent<SpriteText>().SetColor(color);
		m_DefencePositionPlayer[(int)position].m_Grade.GetComponent<SpriteText>().Text = ""+grade;

		m_DefencePositionPlayer[(int)position].m_Year.GetComponent<SpriteText>().SetColor(color);
		m_DefencePositionPlayer[(int)position].m_Year.GetComponent<SpriteText>().Text = ""+year.ToString().Substring(2);

		m_DefencePositionPlayer[(int)position].m_Name.GetComponent<SpriteText>().SetColor(color);
		m_DefencePositionPlayer[(int)position].m_Name.GetComponent<SpriteText>().Text = name;
	}

	// Score Board
	public void ShowScoreBoardGroup(bool bShow)
	{
		m_ScoreBoardGroup.SetActive(bShow);
	}

	public void SetScoreBoardHomeTeamName(string name)
	{
		m_ScoreBoardHomeTeamName.GetComponent<SpriteText>().Text = name;
	}

	public void SetScoreBoardAwayTeamName(string name)
	{
		m_ScoreBoardAwayTeamName.GetComponent<SpriteText>().Text = name;
	}

	/// <summary>
	/// Same Resources material load as the other logo setters; the result goes onto the UIButton of
	/// the scoreboard logo.
	/// </summary>
	public void SetScoreBoardHomeTeamLogo(string path)
	{
		Material material = Resources.Load(path) as Material;
		m_ScoreBoardHomeTeamLogo.GetComponent<UIButton>().SetMaterial(material);
	}

	public void SetScoreBoardAwayTeamLogo(string path)
	{
		Material material = Resources.Load(path) as Material;
		m_ScoreBoardAwayTeamLogo.GetComponent<UIButton>().SetMaterial(material);
	}

	/// <summary>
	/// TOP lights the away marker and clears home; any other INNING_TYPE lights home and clears
	/// away, so exactly one marker is on afterwards.
	/// </summary>
	public void ActiveFocusHomeTeam(INNING_TYPE type)
	{
		if( type == INNING_TYPE.eIT_TOP )
		{
			m_ScoreBoardFocusHomeTeam.SetActive(false);
			m_ScoreBoardFocusAwayTeam.SetActive(true);
		}
		else
		{
			m_ScoreBoardFocusHomeTeam.SetActive(true);
			m_ScoreBoardFocusAwayTeam.SetActive(false);
		}
	}

	/// <summary>
	/// Clears both markers, e.g. between innings, when neither side should be highlighted.
	/// </summary>
	public void DeactiveFocusTeam()
	{
		m_ScoreBoardFocusHomeTeam.SetActive(false);
		m_ScoreBoardFocusAwayTeam.SetActive(false);
	}

	/// <summary>
	/// Hides the twelve live cells of both teams without touching their m_bShow flags or text.
	/// </summary>
	public void DeactiveInningScore()
	{
		for (int i=0; i<12; i++)
		{
			m_HomeTeamScore[i].m_GameObject.SetActive(false);
			m_AwayTeamScore[i].m_GameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Restores one cell to the visibility held in its m_bShow flag, which the Set*InningScore
	/// methods turn on. inning is 0-based and must be 0 to 11.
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
	/// Marks the home cell as set and shows "X" in place of a run count.
	/// </summary>
	public void SetHomeTeamInningScoreNotAttack(int inning)
	{
		m_HomeTeamScore[inning].m_bShow = true;
		m_HomeTeamScore[inning].m_GameObject.SetActive(true);
		m_HomeTeamScore[inning].m_GameObject.GetComponent<SpriteText>().Text = "X";
	}

	/// <summary>
	/// The flag is set as well as the object, so the cell comes back on a later
	/// ShowHomeTeamInningScore after DeactiveInningScore. For example, inning 2 with score 3 writes
	/// "3" into the object named "Home3".
	/// </summary>
	public void SetHomeTeamInningScore(int inning, int score)
	{
		m_HomeTeamScore[inning].m_bShow = true;
		m_HomeTeamScore[inning].m_GameObject.SetActive(true);
		m_HomeTeamScore[inning].m_GameObject.GetComponent<SpriteText>().Text = ""+score;
	}

	/// <summary>
	/// Same steps as the home cell: set the flag, show the object and write the score as text.
	/// </summary>
	public void SetAwayTeamInningScore(int inning, int score)
	{
		m_AwayTeamScore[inning].m_bShow = true;
		m_AwayTeamScore[inning].m_GameObject.SetActive(true);
		m_AwayTeamScore[inning].m_GameObject.GetComponent<SpriteText>().Text = ""+score;
	}

	/// <summary>
	/// Lights only the marker at the 0-based index inning and clears the other eleven; a value
	/// outside 0 to 11 leaves all twelve off.
	/// </summary>
	public void ActiveNextInning(int inning)
	{
		for (int i=0; i<12; i++)
		{
			if (i == inning)
			{
				m_InningFocus[i].SetActive(true);
			}
			else
			{
				m_InningFocus[i].SetActive(false);
			}
		}
	}

	public void DeactiveFocusInning()
	{
		for (int i=0; i<12; i++)
		{
			m_InningFocus[i].SetActive(false);
		}
	}

	/// <summary>
	/// Writes the number as text only. The totals are not summed from the inning cells, so callers
	/// pass each total in.
	/// </summary>
	public void SetHomeTeamRun(int run)
	{
		m_HomeTeamRun.GetComponent<SpriteText>().Text = ""+run;
	}

	public void SetAwayTeamRun(int run)
	{
		m_AwayTeamRun.GetComponent<SpriteText>().Text = ""+run;
	}

	public void SetHomeTeamHit(int hit)
	{
		m_HomeTeamHit.GetComponent<SpriteText>().Text = ""+hit;
	}

	public void SetAwayTeamHit(int hit)
	{
		m_AwayTeamHit.GetComponent<SpriteText>().Text = ""+hit;
	}

	public void SetHomeTeamBall(int ball)
	{
		m_HomeTeamBall.GetComponent<SpriteText>().Text = ""+ball;
	}

	public void SetAwayTeamBall(int ball)
	{
		m_AwayTeamBall.GetComponent<SpriteText>().Text = ""+ball;
	}

	// inning change UI
	public void ShowLineUp2Group(bool bShow)
	{
		m_LineUp2Group.SetActive(bShow);
	}

	public void ShowInningChangeGroup(bool bShow)
	{
		// Toggles the inning-change group as a whole; its contents are filled by the other
		// methods.
		m_InningScoreBoardGroup.SetActive(bShow);
	}

	// 다음 타자 보여주기
	public void ShowNextPlayerGroup(bool bShow)
	{
		// Only toggles the next-batters group; the three rows are filled by the SetNext methods
		// below.
		m_NextPlayerGroup.SetActive(bShow);
	}

	/// <summary>
	/// order is written as passed, with no +1 offset, unlike the pitcher row. The year uses the
	/// same last-two-characters rule as the line-up rows, and no kind color is applied here.
	/// </summary>
	public void SetNext1stBatterInfo(int order, uint grade, int year, string name, string position)
	{
		m_1stBatterOrder.GetComponent<SpriteText>().Text = ""+order;
		m_1stBatterGrade.GetComponent<SpriteText>().Text = ""+grade;
		m_1stBatterYear.GetComponent<SpriteText>().Text = ""+year.ToString().Substring(2);
		m_1stBatterPosition.GetComponent<SpriteText>().Text = position;
		m_1stBatterName.GetComponent<SpriteText>().Text = name;
	}

	public void SetNext2ndBatterInfo(int order, uint grade, int year, string name, string position)
	{
		m_2ndBatterOrder.GetComponent<SpriteText>().Text = ""+order;
		m_2ndBatterGrade.GetComponent<SpriteText>().Text = ""+grade;
		m_2ndBatterYear.GetComponent<SpriteText>().Text = ""+year.ToString().Substring(2);
		m_2ndBatterPosition.GetComponent<SpriteText>().Text = position;
		m_2ndBatterName.GetComponent<SpriteText>().Text = name;
	}

	public void SetNext3ndBatterInfo(int order, uint grade, int year, string name, string position)
	{
		m_3ndBatterOrder.GetComponent<SpriteText>().Text = ""+order;
		m_3ndBatterGrade.GetComponent<SpriteText>().Text = ""+grade;
		m_3ndBatterYear.GetComponent<SpriteText>().Text = ""+year.ToString().Substring(2);
		m_3ndBatterPosition.GetComponent<SpriteText>().Text = position;
		m_3ndBatterName.GetComponent<SpriteText>().Text = name;
	}

	// Game Reuslt 
	public void ShowGameResultGroup(bool bShow)
	{
		// Passing false turns the back board on again, so the total-score board gets its backing
		// back once the result screen closes.
		m_GameResultGroup.SetActive(bShow);

		// Game Result에서 Total Score Board를 보여줄대 Back Board를 가린다.
		m_TotalScoreBackBoard.SetActive(!bShow);
	}

	public void SetWinningPitcher(string name)
	{
		m_WinningPitcher.GetComponent<SpriteText>().Text = name;
	}

	public void SetLosingPitcher(string name)
	{
		m_LosingPitcher.GetComponent<SpriteText>().Text = name;
	}

	public void SetSavePitcher(string name)
	{
		m_SavePitcher.GetComponent<SpriteText>().Text = name;
	}

	/// <summary>
	/// The three stamp methods are independent; a caller showing one result stamp must hide the
	/// other two itself.
	/// </summary>
	public void ShowWinStamp(bool show)
	{
		m_GameResultStampWin.SetActive(show);
	}

	public void ShowLoseStamp(bool show)
	{
		m_GameResultStampLose.SetActive(show);
	}

	public void ShowDrawStamp(bool show)
	{
		m_GameResultStampDraw.SetActive(show);
	}

	// Game Result scoreboard
	public void SetGameResultScoreBoardHomeTeamName(string name)
	{
		m_GameResultScoreBoardHomeTeamName.GetComponent<SpriteText>().Text = name;
	}

	public void SetGameResultScoreBoardAwayTeamName(string name)
	{
		m_GameResultScoreBoardAwayTeamName.GetComponent<SpriteText>().Text = name;
	}

	public void SetGameResultScoreBoardHomeTeamLogo(string path)
	{
		Material material = Resources.Load(path) as Material;
		m_GameResultScoreBoardHomeTeamLogo.GetComponent<UIButton>().SetMaterial(material);
	}

	public void SetGameResultScoreBoardAwayTeamLogo(string path)
	{
		Material material = Resources.Load(path) as Material;
		m_GameResultScoreBoardAwayTeamLogo.GetComponent<UIButton>().SetMaterial(material);
	}

	/// <summary>
	/// Hides the twelve result cells of both teams; as with the live board, only visibility
	/// changes.
	/// </summary>
	public void DeactiveGameResultInningScore()
	{
		for (int i=0; i<12; i++)
		{
			m_GameResultHomeTeamScore[i].m_GameObject.SetActive(false);
			m_GameResultAwayTeamScore[i].m_GameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Visibility comes from the live board's flag for the same inning, not from the result cell's
	/// own flag. The result board therefore shows the innings the live board recorded during play.
	/// </summary>
	public void ShowGameResultHomeTeamInningScore(int inning)
	{
		m_GameResultHomeTeamScore[inning].m_GameObject.SetActive(m_HomeTeamScore[inning].m_bShow);
	}

	public void ShowGameResultAwayTeamInningScore(int inning)
	{
		m_GameResultAwayTeamScore[inning].m_GameObject.SetActive(m_AwayTeamScore[inning].m_bShow);
	}

	/// <summary>
	/// Writes "X" into the result board's home cell in place of a run count, and sets that result
	/// cell's own flag.
	/// </summary>
	public void SetGameResultHomeTeamInningScoreNotAttack(int inning)
	{
		m_GameResultHomeTeamScore[inning].m_bShow = true;
		m_GameResultHomeTeamScore[inning].m_GameObject.SetActive(true);
		m_GameResultHomeTeamScore[inning].m_GameObject.GetComponent<SpriteText>().Text = "X";
	}

	/// <summary>
	/// Shows the result cell and writes the score as text; inning is 0-based, 0 to 11.
	/// </summary>
	public void SetGameResultHomeTeamInningScore(int inning, int score)
	{
		m_GameResultHomeTeamScore[inning].m_bShow = true;
		m_GameResultHomeTeamScore[inning].m_GameObject.SetActive(true);
		m_GameResultHomeTeamScore[inning].m_GameObject.GetComponent<SpriteText>().Text = ""+score;
	}

	public void SetGameResultAwayTeamInningScore(int inning, int score)
	{
		m_GameResultAwayTeamScore[inning].m_bShow = true;
		m_GameResultAwayTeamScore[inning].m_GameObject.SetActive(true);
		m_GameResultAwayTeamScore[inning].m_GameObject.GetComponent<SpriteText>().Text = ""+score;
	}

	/// <summary>
	/// The result totals are separate objects from the live board's, so the caller writes them
	/// again here.
	/// </summary>
	public void SetGameResultHomeTeamRun(int run)
	{
		m_GameResultHomeTeamRun.GetComponent<SpriteText>().Text = ""+run;
	}

	public void SetGameResultAwayTeamRun(int run)
	{
		m_GameResultAwayTeamRun.GetComponent<SpriteText>().Text = ""+run;
	}

	public void SetGameResultHomeTeamHit(int hit)
	{
		m_GameResultHomeTeamHit.GetComponent<SpriteText>().Text = ""+hit;
	}
	
	public void SetGameResultAwayTeamHit(int hit)
	{
		m_GameResultAwayTeamHit.GetComponent<SpriteText>().Text = ""+hit;
	}
	
	public void SetGameResultHomeTeamBall(int ball)
	{
		m_GameResultHomeTeamBall.GetComponent<SpriteText>().Text = ""+ball;
	}
	
	public void SetGameResultAwayTeamBall(int ball)
	{
		m_GameResultAwayTeamBall.GetComponent<SpriteText>().Text = ""+ball;
	}

	// Total Score
	public void ShowTotalScoreBoardGroup(bool bShow)
	{
		// Only toggles the group; the score digits and their back board are set by the methods
		// below and by ShowGameResultGroup.
		m_TotalScoreBoardGroup.SetActive(bShow);
	}

	public void SetTotalScoreHomeTeamName(string name)
	{
		m_TotalScoreHomeTeamName.GetComponent<SpriteText>().Text = name;
	}

	public void SetTotalScoreAwayTeamName(string name)
	{
		m_TotalScoreAwayTeamName.GetComponent<SpriteText>().Text = name;
	}

	public void SetTotalScoreHomeTeamLogo(string path)
	{
		Material material = Resources.Load(path) as Material;
		m_TotalScoreHomeTeamLogo.GetComponent<UIButton>().SetMaterial(material);
	}

	public void SetTotalScoreAwayTeamLogo(string path)
	{
		Material material = Resources.Load(path) as Material;
		m_TotalScoreAwayTeamLogo.GetComponent<UIButton>().SetMaterial(material);
	}

	/// <summary>
	/// A negative score, e.g. -1, hides both digits. Otherwise the score is split into tens and
	/// units and each digit picks its material, e.g. 27 gives 2 and 7, and 5 gives 0 and 5, so a
	/// leading zero is shown. The material array has ten entries, so score must be 0 to 99.
	/// </summary>
	public void SetTotalScoreHomeScore(int score)
	{
		if(score < 0)
		{
			m_TotalScoreHomeTeamScore1.SetActive(false);
			m_TotalScoreHomeTeamScore2.SetActive(false);
		}
		else
		{
			m_TotalScoreHomeTeamScore1.SetActive(true);
			m_TotalScoreHomeTeamScore2.SetActive(true);

			int dozenDigit = score / 10; // 10의 자리
			int singleDigit = score % 10; // 1의 자리

			m_TotalScoreHomeTeamScore1.GetComponent<UIButton>().SetMaterial(m_TotalScoreNumber[dozenDigit]);

			m_TotalScoreHomeTeamScore2.GetComponent<UIButton>().SetMaterial(m_TotalScoreNumber[singleDigit]);
		}
	}

	/// <summary>
	/// Same split as the home score: -1 hides both digits and 14 shows 1 and 4.
	/// </summary>
	public void SetTotalScoreAwayScore(int score)
	{
		if(score < 0)
		{
			m_TotalScoreAwayTeamScore1.SetActive(false);
			m_TotalScoreAwayTeamScore2.SetActive(false);
		}
		else
		{
			m_TotalScoreAwayTeamScore1.SetActive(true);
			m_TotalScoreAwayTeamScore2.SetActive(true);

			int dozenDigit = score / 10; // 10의 자리
			int singleDigit = score % 10; // 1의 자리

			m_TotalScoreAwayTeamScore1.GetComponent<UIButton>().SetMaterial(m_TotalScoreNumber[dozenDigit]);

			m_TotalScoreAwayTeamScore2.GetComponent<UIButton>().SetMaterial(m_TotalScoreNumber[singleDigit]);
		}
	}

	// Game Openning
	public void ShowGameOpenningBoardGroup(bool bShow)
	{
		// Only toggles the opening group; its names, logos and ground name are set by the methods
		// below.
		m_GameOpenningGroup.SetActive(bShow);
	}

	public void SetGameOpenningHomeTeamName(string name)
	{
		m_GameOpenningHomeTeamName.GetComponent<SpriteText>().Text = name;
	}

	public void SetGameOpenningAwayTeamName(string name)
	{
		m_GameOpenningAwayTeamName.GetComponent<SpriteText>().Text = name;
	}

	/// <summary>
	/// Same Resources material load as the other logo setters, applied to the opening screen's home
	/// logo.
	/// </summary>
	public void SetGameOpenningHomeTeamLogo(string path)
	{
		Material material = Resources.Load(path) as Material;
		m_GameOpenningHomeLogo.GetComponent<UIButton>().SetMaterial(material);
	}

	public void SetGameOpenningAwayTeamLogo(string path)
	{
		Material material = Resources.Load(path) as Material;
		m_GameOpenningAwayLogo.GetComponent<UIButton>().SetMaterial(material);
	}

	/// <summary>
	/// Writes the ground name as given onto the opening screen.
	/// </summary>
	public void SetGameOpenningGroundName(string name)
	{
		m_GameOpenningGroundName.GetComponent<SpriteText>().Text = name;
	}
}
