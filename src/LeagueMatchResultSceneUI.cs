/*
 * Drives a league match result screen: it looks up its scene objects by name, keeps them in
 * fields, and lets the caller fill in the player's own match, up to three other matches, a
 * four-slot match list, a nine-row standings table, reward figures and an item popup. Initialize
 * must run first, because AttachUI inside it fills every field and any setter called earlier meets
 * null references. Most setters resolve a team row, its player-team row and its ground row from
 * the shared table manager, then write SpriteText text or swap UIButton logo materials. Which side
 * gets each pitcher and win icon comes from comparing the two scores. Views switch by activating
 * and deactivating groups.
 */
using UnityEngine;

public class LeagueMatchResultSceneUI
{
	GameObject m_TitleText;
	GameObject m_MyMatchGroup;
	/// <summary>
	/// Shown instead of m_MyMatchGroup by ShowMyMatchGroup(false); the two groups are never active
	/// together after that call.
	/// </summary>
	GameObject m_BreakDayMatchGroup;

	/// <summary>
	/// Anchor object whose position RankChangeGroup is moved to in the own-match layout; AttachUI
	/// rescales its x once for the screen aspect.
	/// </summary>
	GameObject m_MyMatchRankPosition;
	/// <summary>
	/// Anchor for RankChangeGroup in the break-day layout; its x is rescaled by the mirror factor
	/// (2 - ratio) in AttachUI.
	/// </summary>
	GameObject m_BreakDayRankPosition;

	GameObject m_MyMatchButton;
	GameObject m_OtherMatchButton;
	GameObject m_GroundName;

	/// <summary>
	/// These three icons belong to the own-match panel; SetMyMatchResult leaves exactly one of them
	/// active, based on the score comparison.
	/// </summary>
	public GameObject m_HomeTeamWinIcon;
	public GameObject m_AwayTeamWinIcon;
	public GameObject m_DrowIcon;

	GameObject m_MyMatchHomeTeamLogo;
	GameObject m_MyMatchAwayTeamLogo;
	GameObject m_MyMatchHomeTeamScore;
	GameObject m_MyMatchAwayTeamScore;
	GameObject m_HomePitcherName;
	GameObject m_AwayPitcherName;

	GameObject m_MyMatchPage1Group;
	GameObject m_MyMatchPage2Group;

	GameObject m_RankChangeGroup;
	/// <summary>
	/// Nine rows, indexed 0 to 8, filled by SetRankChangeInfo; each row is looked up from the
	/// "RankNRank", "RankNLogo" and related names.
	/// </summary>
	RankChangeInfoGroup[] m_RankChangeList;

	/// <summary>
	/// Receives the win, lose and save pitcher names from SetPrimaryPlayer; it is attached during
	/// AttachUI.
	/// </summary>
	MatchResultPlayerUI m_PlayerUI;

	/// <summary>
	/// Three slots, indexed 0 to 2, for AddOtherMatchResult and ShowOtherMatchResult; an index
	/// outside that range throws IndexOutOfRangeException.
	/// </summary>
	MatchInfo[] m_OtherMatchList;

	GameObject m_PlayerResultWinPitcher;
	GameObject m_PlayerResultLosePitcher;
	GameObject m_PlayerResultSavePitcher;

	GameObject m_RewardTitle;
	GameObject m_RewardValue; // 획득 석코인(픽미플레이+픽미결과정확+한손승부+레벨향상+석코인 면제)
	GameObject m_PlayRewardTitle;
	GameObject m_PlayRewardValue; // 경기몰입도
	GameObject m_ResultRewardTitle;
	GameObject m_ResultRewardValue; // 경기예측
	GameObject m_LevelRewardTitle;
	GameObject m_LevelRewardValue;
	GameObject m_HandPlayRewardTitle;
	GameObject m_HandPlayRewardValue; // 한손승부

	/// <summary>
	/// Four slots, indexed 0 to 3, for SetMatchResult and ShowMatchResult, bound to objects named
	/// "Match1Info" through "Match4Info" and their parts.
	/// </summary>
	MatchInfo[]  m_matchInfoList;

	GameObject m_RematchButton;
	GameObject m_NextMatchButton;
	GameObject m_BreakDayNextMatchButton;

	/// <summary>
	/// Every SetUseItem and ShowItemBuyButton call on this class is passed straight to this popup.
	/// </summary>
	UseItemPopup m_UseItemPopup;

	/// <summary>
	/// Cached once in Initialize, after AttachUI has already read the same table through a local
	/// variable.
	/// </summary>
	BCommonStringTBL m_CommonStringTBL;

	void Start()
	{
	}

	/// <summary>
	/// Entry point: loads the UI adjustment info, binds all scene objects, then caches the common
	/// string table. Call it once, while the scene objects are active, before any other method.
	/// </summary>
	public void Initialize()
	{
		UIAdjustTool uiAdjust = new UIAdjustTool();
		uiAdjust.LoadUIInfo();

		// Must run before anything reads the fields; it is also where the rank anchors get their
		// one-time aspect scaling.
		AttachUI();

		m_CommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

	}

	/// <summary>
	/// Binds every field to a scene object via GameObject.Find, which returns only active objects,
	/// so any object that is inactive at this point leaves its field null and a later setter on it
	/// throws. It also sets the static title texts from the string table, builds the per-slot
	/// lookup arrays, loads the reward icon texture, and moves the rank anchors for the screen
	/// aspect.
	/// </summary>
	void AttachUI()
	{
		m_GroundName = GameObject.Find("GroundName");
		m_HomeTeamWinIcon = GameObject.Find("HomeWinIcon");
		m_AwayTeamWinIcon = GameObject.Find("AwayWinIcon");
		m_DrowIcon = GameObject.Find("DrowIcon");

		m_TitleText = GameObject.Find("TitleText");
		m_MyMatchGroup = GameObject.Find("MyMatchGroup");
		m_BreakDayMatchGroup = GameObject.Find("BreakDayMatchGroup");
		m_MyMatchRankPosition = GameObject.Find("MyMatchRankPosition");
		m_BreakDayRankPosition = GameObject.Find("BreakDayRankPosition");
		
		m_MyMatchButton = GameObject.Find("MyMatchButton");
		m_OtherMatchButton = GameObject.Find("OtherMatchButton");

		m_MyMatchHomeTeamLogo = GameObject.Find("MyMatchHomeTeamLogo");
		m_MyMatchAwayTeamLogo = GameObject.Find("MyMatchAwayTeamLogo");
		m_MyMatchHomeTeamScore = GameObject.Find("MyMatchHomeTeamScore");
		m_MyMatchAwayTeamScore = GameObject.Find("MyMatchAwayTeamScore");
		m_HomePitcherName = GameObject.Find("HomePitcherName");
		m_AwayPitcherName = GameObject.Find("AwayPitcherName");

		m_MyMatchPage1Group = GameObject.Find("MyMatchPage1Group");
		m_MyMatchPage2Group = GameObject.Find("MyMatchPage2Group");

		BCommonStringTBL commonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		GameObject.Find("MonthPlayerGPTitle").GetComponent<SpriteText>().Text = commonStringTBL.GetString(220041u);
		GameObject.Find("MonthPlayerTitle").GetComponent<SpriteText>().Text = commonStringTBL.GetString(220109u);
		GameObject.Find("MonthPlayerPositionTitle").GetComponent<SpriteText>().Text = commonStringTBL.GetString(220700u);
		GameObject.Find("MonthPlayerTeamTitle").GetComponent<SpriteText>().Text = commonStringTBL.GetString(220699u);
		GameObject.Find("PlayRewardTitle").GetComponent<SpriteText>().Text = commonStringTBL.GetString(220720u); //경기몰입도
		GameObject.Find("ResultSavePitcherTitle").GetComponent<SpriteText>().Text = commonStringTBL.GetString(220042u);
		GameObject.Find("ResultWinPitcherTitle").GetComponent<SpriteText>().Text = commonStringTBL.GetString(220722u);
		GameObject.Find("RewardTitle").GetComponent<SpriteText>().Text = commonStringTBL.GetString(220723u); //획득 석코인
		// The same "MyMatchButton" object is also held in m_MyMatchButton; this line sets its
		// radio-button label.
		GameObject.Find("MyMatchButton").GetComponent<UIRadioBtn>().Text = commonStringTBL.GetString(220719u);

		// tempStr is shared by the rank loop below to build names like "Rank3Logo".
		m_OtherMatchList = new MatchInfo[3];
		string tempStr = null;

		// Slot i binds to objects named with i + 1, so slot 0 reads "OtherMatch1Info",
		// "OtherMatch1GroundName" and so on.
		for (int i = 0; i < 3; ++i)
		{
			m_OtherMatchList[i] = new MatchInfo();

			// info
			m_OtherMatchList[i].m_Group = GameObject.Find("OtherMatch" + (i + 1) + "Info");
			m_OtherMatchList[i].m_GroundName = GameObject.Find("OtherMatch" + (i + 1) + "GroundName");
			m_OtherMatchList[i].m_HomeWinIcon = GameObject.Find("OtherMatch" + (i + 1) + "HomeWinIcon");
			m_OtherMatchList[i].m_AwayWinIcon = GameObject.Find("OtherMatch" + (i + 1) + "AwayWinIcon");
			m_OtherMatchList[i].m_DrowIcon = GameObject.Find("OtherMatch" + (i+1) + "DrowIcon");
			m_OtherMatchList[i].m_HomeTeamLogo = GameObject.Find("OtherMatch" + (i+1) + "HomeTeamLogo");
			m_OtherMatchList[i].m_AwayTeamLogo = GameObject.Find("OtherMatch" + (i+1) + "AwayTeamLogo");
			m_OtherMatchList[i].m_HomeTeamScore = GameObject.Find("OtherMatch" + (i+1) + "HomeTeamScore");
			m_OtherMatchList[i].m_AwayTeamScore = GameObject.Find("OtherMatch" + (i+1) + "AwayTeamScore");
			m_OtherMatchList[i].m_HomePitcherName = GameObject.Find("OtherMatch" + (i+1) + "HomePitcherName");
			m_OtherMatchList[i].m_AwayPitcherName = GameObject.Find("OtherMatch" + (i+1) + "AwayPitcherName");
			m_OtherMatchList[i].m_ScoreColon = GameObject.Find("OtherMatch" + (i+1) + "ScoreColon");
			
			m_OtherMatchList[i].m_VSIcon = GameObject.Find("OtherMatch" + (i+1) + "VS");
			// VS icons are turned off as soon as they are found. Later Find calls would miss them
			// because they are now inactive, which is why the reference is kept here.
			m_OtherMatchList[i].m_VSIcon.SetActive(false);

		}
		m_RankChangeGroup = GameObject.Find("RankChangeGroup");
		m_RankChangeList = new RankChangeInfoGroup[9];
		// Row i uses the name prefix "Rank" + (i + 1), so row 0 maps to "Rank1Rank", "Rank1Logo",
		// "Rank1TeamName" and the three arrow icons.
		for (int i = 0; i < 9; ++i)
		{
			m_RankChangeList[i] = new RankChangeInfoGroup();

			tempStr = "Rank" + (i + 1) + "Rank";
			m_RankChangeList[i].m_Rank = GameObject.Find(tempStr);
			tempStr = "Rank" + (i + 1) + "Logo";
			m_RankChangeList[i].m_Logo = GameObject.Find(tempStr);
			tempStr = "Rank" + (i + 1) + "TeamName";
			m_RankChangeList[i].m_Name = GameObject.Find(tempStr);
			tempStr = "Rank" + (i + 1) + "UpIcon";
			m_RankChangeList[i].m_Up = GameObject.Find(tempStr);
			tempStr = "Rank" + (i + 1) + "DownIcon";
			m_RankChangeList[i].m_Down = GameObject.Find(tempStr);
			tempStr = "Rank" + (i + 1) + "UnchangeIcon";
			m_RankChangeList[i].m_Unchange = GameObject.Find(tempStr);
		}
		m_PlayerUI = new MatchResultPlayerUI();
		// The player sub-panel finds its own objects; it must be attached before SetPrimaryPlayer
		// forwards pitcher names to it.
		m_PlayerUI.AttachUI();

		m_PlayerResultWinPitcher = GameObject.Find("ResultWinPitcherName");
		m_PlayerResultLosePitcher = GameObject.Find("ResultLosePitcherName");
		m_PlayerResultSavePitcher = GameObject.Find("ResultSavePitcherName");


		m_RewardTitle = GameObject.Find("RewardTitle");
		m_RewardValue = GameObject.Find("RewardValue");
		m_PlayRewardTitle = GameObject.Find("PlayRewardTitle");
		m_PlayRewardValue = GameObject.Find("PlayRewardValue");
		m_ResultRewardTitle = GameObject.Find("ResultRewardTitle");
		m_ResultRewardValue = GameObject.Find("ResultRewardValue");
		m_LevelRewardTitle = GameObject.Find("LevelRewardTitle");
		m_LevelRewardValue = GameObject.Find("LevelRewardValue");
		m_HandPlayRewardTitle = GameObject.Find("HandPlayRewardTitle");
		m_HandPlayRewardValue = GameObject.Find("HandPlayRewardValue");

		m_matchInfoList = new MatchInfo[4];

		for (int i = 0; i < 4; ++i)
		{
			m_matchInfoList[i] = new MatchInfo();

			// info
			m_matchInfoList[i].m_Group = GameObject.Find("Match" + (i + 1) + "Info");
			m_matchInfoList[i].m_GroundName = GameObject.Find("Match" + (i + 1) + "GroundName");
			m_matchInfoList[i].m_HomeWinIcon = GameObject.Find("Match" + (i + 1) + "HomeWinIcon");
			m_matchInfoList[i].m_AwayWinIcon = GameObject.Find("Match" + (i + 1) + "AwayWinIcon");
			m_matchInfoList[i].m_DrowIcon = GameObject.Find("Match" + (i + 1) + "DrowIcon");
			m_matchInfoList[i].m_HomeTeamLogo = GameObject.Find("Match" + (i + 1) + "HomeTeamLogo");
			m_matchInfoList[i].m_AwayTeamLogo = GameObject.Find("Match" + (i + 1) + "AwayTeamLogo");
			m_matchInfoList[i].m_HomeTeamScore = GameObject.Find("Match" + (i + 1) + "HomeTeamScore");
			m_matchInfoList[i].m_AwayTeamScore = GameObject.Find("Match" + (i + 1) + "AwayTeamScore");
			m_matchInfoList[i].m_HomePitcherName = GameObject.Find("Match" + (i + 1) + "HomePitcherName");
			m_matchInfoList[i].m_AwayPitcherName = GameObject.Find("Match" + (i + 1) + "AwayPitcherName");
			m_matchInfoList[i].m_ScoreColon = GameObject.Find("Match" + (i + 1) + "ScoreColon");

			m_matchInfoList[i].m_VSIcon = GameObject.Find("Match" + (i + 1) + "VS");
			// As with the other-match slots, the VS marker starts hidden; SetMatchResult hides it
			// again after each successful fill.
			m_matchInfoList[i].m_VSIcon.SetActive(false);
		}

		m_RematchButton = GameObject.Find("ReMatchButton");
		m_NextMatchButton = GameObject.Find("NextMatchButton");
		m_BreakDayNextMatchButton = GameObject.Find("BreakDayNextMatchButton");

		string LoadTexturePath = "Texture/Icon/icon_game money";
		// The icon is loaded from the "AssetBundle_Texture_Icon" bundle and cast to Texture2D; if
		// the asset is not a Texture2D, the cast yields null.
		GameObject.Find("RewardItemIcon").GetComponent<UIButton>().SetTexture(AssetBundleManager.LoadAssetBundleData("AssetBundle_Texture_Icon", LoadTexturePath) as Texture2D);

		m_UseItemPopup = new UseItemPopup();
		m_UseItemPopup.AttachUI();

		// Layout was authored for 800x480. The two ratios compare the real screen with that base,
		// and w / h measures how much wider the screen's aspect is than the base.
		float w = (float)Screen.width / 800f;
		float h = (float)Screen.height / 480f;
		// Example: on 1280x720, w = 1.6 and h = 1.5, so the x factor is about 1.067; at exactly
		// 800x480 it is 1 and nothing moves.
		Vector3 forplay_Scale = new Vector3(w / h, 1, 1);

		// Own-match anchor x is stretched by the ratio (1.067 in the example), so it moves outward
		// on wider screens and inward on narrower ones.
		m_MyMatchRankPosition.transform.position = new Vector3(m_MyMatchRankPosition.transform.position.x * forplay_Scale.x, m_MyMatchRankPosition.transform.position.y, m_MyMatchRankPosition.transform.position.z);
		// Break-day anchor x uses the mirrored factor 2 - ratio (0.933 in the example). Both
		// scalings multiply the current position, so running AttachUI twice would compound them.
		m_BreakDayRankPosition.transform.position = new Vector3(m_BreakDayRankPosition.transform.position.x * (2f - forplay_Scale.x), m_BreakDayRankPosition.transform.position.y, m_BreakDayRankPosition.transform.position.z);
	}
	public void SetTitleText(string text)
	{
		m_TitleText.GetComponent<SpriteText>().Text = text;
	}
	/// <summary>
	/// Switches between the own-match layout and the break-day layout. Either way the rank group is
	/// reactivated and moved to that layout's anchor, so this call undoes a hide done earlier by
	/// SetMyMatchResultPage(false).
	/// </summary>
	public void ShowMyMatchGroup(bool myMatch)
	{
		if (myMatch)
		{
			m_MyMatchGroup.SetActive(true);
			m_BreakDayMatchGroup.SetActive(false);

			m_RankChangeGroup.SetActive(true);
			// Copying the anchor's world position is what places the shared rank group in the
			// right spot for each layout, using the aspect-scaled anchors.
			m_RankChangeGroup.transform.position = m_MyMatchRankPosition.transform.position;
		}
		else
		{
			m_MyMatchGroup.SetActive(false);
			m_BreakDayMatchGroup.SetActive(true);

			m_RankChangeGroup.SetActive(true);
			m_RankChangeGroup.transform.position = m_BreakDayRankPosition.transform.position;			
		}
	}
	// true 결과 / false 예측
	public void SetMyMatchResultPage(bool frontPage)
	{
		if (frontPage)
		{
			m_MyMatchPage1Group.SetActive(true);
			m_MyMatchPage2Group.SetActive(false);
			m_RankChangeGroup.SetActive(true);
		}
		else
		{
			m_MyMatchPage1Group.SetActive(false);
			m_MyMatchPage2Group.SetActive(true);
			m_RankChangeGroup.SetActive(false);
		}
	}

	//====== 내 경기========
	public void SetMyMatchResult(uint homeTeamUID, uint awayTeamUID, int homeTeamScore, int awayTeamScore, uint winPitcher, uint losePitcher)
	{
		// 홈팀 정보 가져오기
		BTeamTBL pTeamTable = (BTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL);
		BTeam pTeam = null;
		if (!pTeamTable.FindFromTBL(homeTeamUID, out pTeam))
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + homeTeamUID);
			return;
		}
		// 선수팀 정보 가져오기
		BPlayerTeamTBL pPlayerTeamTable = (BPlayerTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL);
		BPlayerTeam pPlayerTeam = null;
		if (!pPlayerTeamTable.FindFromTBL(pTeam.m_Team, out pPlayerTeam))
		{
			Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + pTeam.m_Team);
			return;
		}
		// 홈구장 정보 가져오기
		BCommonGroundTBL pGroundTable = (BCommonGroundTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL);
		BCommonGround pGround = null;
		if (!pGroundTable.FindFromTBL(pTeam.m_HomeGround, out pGround))
		{
			Debug.LogError("BCommonGroundTBL ID not Exist!! ID : " + pTeam.m_HomeGround);
			return;
		}
		m_GroundName.GetComponent<SpriteText>().Text = pGround.m_Name;
		// 홈팀로고 세팅
		string tmpStr = "UITexture/Materials/" + pPlayerTeam.m_NewIcon;
		var unmatAsset = Resources.Load(tmpStr) as Material;
		m_MyMatchHomeTeamLogo.GetComponent<UIButton>().SetMaterial(unmatAsset);
		// 홈팀 점수 세팅
		m_MyMatchHomeTeamScore.GetComponent<SpriteText>().Text = homeTeamScore.ToString();

		// 어웨이 정보 가져오기
		if (!pTeamTable.FindFromTBL(awayTeamUID, out pTeam))
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + awayTeamUID);
			return;
		}
		// 선수팀 정보 가져오기
		if (!pPlayerTeamTable.FindFromTBL(pTeam.m_Team, out pPlayerTeam))
		{
			Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + pTeam.m_Team);
			return;
		}
		// 어웨이팀로고 세팅
		tmpStr = "UITexture/Materials/" + pPlayerTeam.m_NewIcon;
		unmatAsset = Resources.Load(tmpStr) as Material;
		m_MyMatchAwayTeamLogo.GetComponent<UIButton>().SetMaterial(unmatAsset);
		// 어웨이팀 점수 세팅
		m_MyMatchAwayTeamScore.GetComponent<SpriteText>().Text = awayTeamScore.ToString();

		// A single card info object is re-initialized for each pitcher ID, so each GetName call
		// must be read right after its initialize call.
		BPlayerCardBaseInfo InfoObj = new BPlayerCardBaseInfo();
		// 투수 정보 세팅
		if (homeTeamScore > awayTeamScore)
		{
			InfoObj.initialize(winPitcher);
			m_HomePitcherName.GetComponent<SpriteText>().Text = InfoObj.GetName();
			InfoObj.initialize(losePitcher);
			m_AwayPitcherName.GetComponent<SpriteText>().Text = InfoObj.GetName();

			//승리팀표시
			m_HomeTeamWinIcon.SetActive(true);
			m_AwayTeamWinIcon.SetActive(false);
			m_DrowIcon.SetActive(false);
		}
		else if (homeTeamScore < awayTeamScore)
		{
			InfoObj.initialize(losePitcher);
			m_HomePitcherName.GetComponent<SpriteText>().Text = InfoObj.GetName();
			InfoObj.initialize(winPitcher);
			m_AwayPitcherName.GetComponent<SpriteText>().Text = InfoObj.GetName();

			//승리팀표시
			m_HomeTeamWinIcon.SetActive(false);
			m_AwayTeamWinIcon.SetActive(true);
			m_DrowIcon.SetActive(false);
		}
		else
		{
			// On equal scores both pitcher IDs are ignored and "-" is shown. SetPrimaryPlayer may
			// overwrite these names afterwards.
			m_HomePitcherName.GetComponent<SpriteText>().Text = "-";
			m_AwayPitcherName.GetComponent<SpriteText>().Text = "-";

			//승리팀표시
			m_HomeTeamWinIcon.SetActive(false);
			m_AwayTeamWinIcon.SetActive(false);
			m_DrowIcon.SetActive(true);
		}
	}
	/// <summary>
	/// Fills the three result pitcher labels. Each null argument shows "-"; an empty string is
	/// shown as it is, which leaves the label blank.
	/// </summary>
	public void PlayerResult(string win, string lose, string save)
	{
		if (win == null)
		{
			m_PlayerResultWinPitcher.GetComponent<SpriteText>().Text = "-";
		}
		else
		{
			m_PlayerResultWinPitcher.GetComponent<SpriteText>().Text = win;
		}

		if (lose == null)
		{
			m_PlayerResultLosePitcher.GetComponent<SpriteText>().Text = "-";
		}
		else
		{
			m_PlayerResultLosePitcher.GetComponent<SpriteText>().Text = lose;
		}

		if (save == null)
		{
			m_PlayerResultSavePitcher.GetComponent<SpriteText>().Text = "-";
		}
		else
		{
			m_PlayerResultSavePitcher.GetComponent<SpriteText>().Text = save;
		}
	}

	public void SetRewardTitle(string text)
	{
		m_RewardTitle.GetComponent<SpriteText>().Text = text;
	}

	public void SetPlayRewardTitle(string text)
	{
		m_PlayRewardTitle.GetComponent<SpriteText>().Text = text;
	}

	public void SetResultRewardTitle(string text)
	{
		m_ResultRewardTitle.GetComponent<SpriteText>().Text = text;
	}

	public void SetLevelRewardTitle(string text)
	{
		m_LevelRewardTitle.GetComponent<SpriteText>().Text = text;
	}
	public void SetHandPlayRewardTitle(string text)
	{
		m_HandPlayRewardTitle.GetComponent<SpriteText>().Text = text;
	}

	/// <summary>
	/// Shows the total of all four parts followed by a unit string, plus each part on its own. For
	/// example, reward 10, bonus 5, hand 3 and level 2 give "20 " plus the string for 220271u. The
	/// sum is plain int addition, so it wraps on overflow.
	/// </summary>
	public void SetReward(int reward, int bonus, int hand, int level)
	{
		BCommonStringTBL pStrTable =
		GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

		int iTotalValue = reward + bonus + hand + level;
		m_RewardValue.GetComponent<SpriteText>().Text = iTotalValue + " " + pStrTable.GetString(220271u);
		m_PlayRewardValue.GetComponent<SpriteText>().Text = reward.ToString();
		m_ResultRewardValue.GetComponent<SpriteText>().Text = bonus.ToString();
		m_HandPlayRewardValue.GetComponent<SpriteText>().Text = hand.ToString();
		m_LevelRewardValue.GetComponent<SpriteText>().Text = level.ToString();
	}

	/// <summary>
	/// Only toggles the slot's root group; the slot's contents are left as they were, so a re-shown
	/// slot displays its last filled result.
	/// </summary>
	public void ShowOtherMatchResult(int index, bool show)
	{
		m_OtherMatchList[index].m_Group.SetActive(show);
	}

	/// <summary>
	/// Same lookup chain, early-return behaviour and score-based pitcher placement as
	/// SetMyMatchResult, but it writes into other-match slot index (0 to 2). Unlike SetMatchResult,
	/// it does not touch the slot's VS icon, which stays hidden from AttachUI.
	/// </summary>
	public void AddOtherMatchResult(int index, uint homeTeamUID, uint awayTeamUID, int homeTeamScore, int awayTeamScore, uint winPitcher, uint losePitcher)
	{
		// 홈팀 정보 가져오기
		BTeamTBL pTeamTable = (BTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL);
		BTeam pTeam = null;
		if (!pTeamTable.FindFromTBL(homeTeamUID, out pTeam))
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + homeTeamUID);
			return;
		}
		// 선수팀 정보 가져오기
		BPlayerTeamTBL pPlayerTeamTable = (BPlayerTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL);
		BPlayerTeam pPlayerTeam = null;
		if (!pPlayerTeamTable.FindFromTBL(pTeam.m_Team, out pPlayerTeam))
		{
			Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + pTeam.m_Team);
			return;
		}
		// 홈구장 정보 가져오기
		BCommonGroundTBL pGroundTable = (BCommonGroundTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL);
		BCommonGround pGround = null;
		if (!pGroundTable.FindFromTBL(pTeam.m_HomeGround, out pGround))
		{
			Debug.LogError("BCommonGroundTBL ID not Exist!! ID : " + pTeam.m_HomeGround);
			return;
		}
		m_OtherMatchList[index].m_GroundName.GetComponent<SpriteText>().Text = pGround.m_Name;
		// 홈팀로고 세팅
		string tmpStr = "UITexture/Materials/" + pPlayerTeam.m_NewIcon;
		var unmatAsset = Resources.Load(tmpStr) as Material;
		m_OtherMatchList[index].m_HomeTeamLogo.GetComponent<UIButton>().SetMaterial(unmatAsset);
		// 홈팀 점수 세팅
		m_OtherMatchList[index].m_HomeTeamScore.GetComponent<SpriteText>().Text = homeTeamScore.ToString();

		// 어웨이 정보 가져오기
		if (!pTeamTable.FindFromTBL(awayTeamUID, out pTeam))
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + awayTeamUID);
			return;
		}
		// 선수팀 정보 가져오기
		if (!pPlayerTeamTable.FindFromTBL(pTeam.m_Team, out pPlayerTeam))
		{
			Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + pTeam.m_Team);
			return;
		}
		// 어웨이팀로고 세팅
		tmpStr = "UITexture/Materials/" + pPlayerTeam.m_NewIcon;
		unmatAsset = Resources.Load(tmpStr) as Material;
		m_OtherMatchList[index].m_AwayTeamLogo.GetComponent<UIButton>().SetMaterial(unmatAsset);
		// 어웨이팀 점수 세팅
		m_OtherMatchList[index].m_AwayTeamScore.GetComponent<SpriteText>().Text = awayTeamScore.ToString();

		BPlayerCardBaseInfo InfoObj = new BPlayerCardBaseInfo();
		// 투수 정보 세팅
		if (homeTeamScore > awayTeamScore)
		{
			InfoObj.initialize(winPitcher);
			m_OtherMatchList[index].m_HomePitcherName.GetComponent<SpriteText>().Text = InfoObj.GetName();
			InfoObj.initialize(losePitcher);
			m_OtherMatchList[index].m_AwayPitcherName.GetComponent<SpriteText>().Text = InfoObj.GetName();

			//승리팀표시
			m_OtherMatchList[index].m_HomeWinIcon.SetActive(true);
			m_OtherMatchList[index].m_AwayWinIcon.SetActive(false);
			m_OtherMatchList[index].m_DrowIcon.SetActive(false);
		}
		else if (homeTeamScore < awayTeamScore)
		{
			InfoObj.initialize(losePitcher);
			m_OtherMatchList[index].m_HomePitcherName.GetComponent<SpriteText>().Text = InfoObj.GetName();
			InfoObj.initialize(winPitcher);
			m_OtherMatchList[index].m_AwayPitcherName.GetComponent<SpriteText>().Text = InfoObj.GetName();

			//승리팀표시
			m_OtherMatchList[index].m_HomeWinIcon.SetActive(false);
			m_OtherMatchList[index].m_AwayWinIcon.SetActive(true);
			m_OtherMatchList[index].m_DrowIcon.SetActive(false);
		}
		else
		{
			m_OtherMatchList[index].m_HomePitcherName.GetComponent<SpriteText>().Text = "-";
			m_OtherMatchList[index].m_AwayPitcherName.GetComponent<SpriteText>().Text = "-";

			//승리팀표시
			m_OtherMatchList[index].m_HomeWinIcon.SetActive(false);
			m_OtherMatchList[index].m_AwayWinIcon.SetActive(false);
			m_OtherMatchList[index].m_DrowIcon.SetActive(true);
		}
	}

	/// <summary>
	/// Fills standings row index (0 to 8). The rank text and arrows are written before the team
	/// lookup, so if the lookup fails the row shows the new rank with the previous row's logo and
	/// name.
	/// </summary>
	public void SetRankChangeInfo(int index, int rankChange, int currRank, KBO_TEAM team)
	{
		m_RankChangeList[index].m_Rank.GetComponent<SpriteText>().Text = currRank.ToString();

		// Only the sign of rankChange matters. Negative activates the down icon, positive the up
		// icon, zero the unchange icon, so a change of -3 and a change of -1 look the same.
		if (rankChange < 0)
		{
			m_RankChangeList[index].m_Up.SetActive(false);
			m_RankChangeList[index].m_Down.SetActive(true);
			m_RankChangeList[index].m_Unchange.SetActive(false);
		}
		else if(rankChange > 0)
		{
			m_RankChangeList[index].m_Up.SetActive(true);
			m_RankChangeList[index].m_Down.SetActive(false);
			m_RankChangeList[index].m_Unchange.SetActive(false);
		}
		else
		{
			m_RankChangeList[index].m_Up.SetActive(false);
			m_RankChangeList[index].m_Down.SetActive(false);
			m_RankChangeList[index].m_Unchange.SetActive(true);
		}

		// Player-team IDs are one above the enum value, so an enum value of 0 looks up ID 1; the
		// cast is done before adding.
		uint playerTeamID = (uint)team + 1;
		// 선수팀 정보 가져오기
		BPlayerTeamTBL pPlayerTeamTable = (BPlayerTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL);
		BPlayerTeam pPlayerTeam = null;
		if (!pPlayerTeamTable.FindFromTBL(playerTeamID, out pPlayerTeam))
		{
			Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + playerTeamID);
			return;
		}

		// Standings logos use m_InitialIcon with a "_mat" suffix, a different resource from the
		// m_NewIcon logos in the match panels; an icon named X loads "UITexture/Materials/X_mat".
		string tmpStr = "UITexture/Materials/" + pPlayerTeam.m_InitialIcon + "_mat";
		var unmatAsset = Resources.Load(tmpStr) as Material;
		m_RankChangeList[index].m_Logo.GetComponent<UIButton>().SetMaterial(unmatAsset);

		m_RankChangeList[index].m_Name.GetComponent<SpriteText>().Text = pPlayerTeam.m_Name;
	}

	/// <summary>
	/// Overwrites the own-match pitcher names with the decided pitchers and forwards all three
	/// names to m_PlayerUI. Sides come from homeTeamWin, not from scores, so call it after
	/// SetMyMatchResult for its names to win.
	/// </summary>
	public void SetPrimaryPlayer(bool homeTeamWin, uint winPitcher, uint losePitcher, uint savePitcher)
	{
		BPlayerCardBaseInfo InfoObj = new BPlayerCardBaseInfo();
		// 투수 정보 세팅
		if(winPitcher == 0)
		{
			m_HomePitcherName.GetComponent<SpriteText>().Text = "-";
			m_AwayPitcherName.GetComponent<SpriteText>().Text = "-";
			m_PlayerUI.SetWinPitcherName("-");
		}
		else
		{
			InfoObj.initialize(winPitcher);
			// When winPitcher is set and losePitcher is 0, only the winner's side is written; the
			// other side keeps whatever text it had before this call.
			if (homeTeamWin)
			{
				m_HomePitcherName.GetComponent<SpriteText>().Text = InfoObj.GetName();
			}
			else
			{
				m_AwayPitcherName.GetComponent<SpriteText>().Text = InfoObj.GetName();
			}
			m_PlayerUI.SetWinPitcherName(InfoObj.GetName());
		}

		if (losePitcher == 0)
		{
			m_PlayerUI.SetLosePitcherName("-");
		}
		else
		{
			InfoObj.initialize(losePitcher);
			// Loser goes opposite the winner: away when the home team won, home otherwise.
			if (homeTeamWin)
			{
				m_AwayPitcherName.GetComponent<SpriteText>().Text = InfoObj.GetName();
			}
			else
			{
				m_HomePitcherName.GetComponent<SpriteText>().Text = InfoObj.GetName();
			}
			m_PlayerUI.SetLosePitcherName(InfoObj.GetName());
		}

		// Save pitcher only feeds the player sub-panel; it never appears under either team's
		// pitcher name.
		if (savePitcher == 0) // 없음 표시하면 안됨.
		{
			m_PlayerUI.SetSavePitcherName("-");
		}
		else
		{
			InfoObj.initialize(savePitcher);
			m_PlayerUI.SetSavePitcherName(InfoObj.GetName());
		}
	}

	public void ShowMatchResult(int index, bool show)
	{
		m_matchInfoList[index].m_Group.SetActive(show);
	}

	/// <summary>
	/// Same lookup chain, early-return and pitcher placement as SetMyMatchResult, written into
	/// match-list slot index (0 to 3). On success it ends by hiding the slot's VS icon.
	/// </summary>
	public void SetMatchResult(int index, uint homeTeamUID, uint awayTeamUID, int homeTeamScore, int awayTeamScore, uint winPitcher, uint losePitcher)
	{
		// 홈팀 정보 가져오기
		BTeamTBL pTeamTable = (BTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL);
		BTeam pTeam = null;
		if (!pTeamTable.FindFromTBL(homeTeamUID, out pTeam))
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + homeTeamUID);
			return;
		}
		// 선수팀 정보 가져오기
		BPlayerTeamTBL pPlayerTeamTable = (BPlayerTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL);
		BPlayerTeam pPlayerTeam = null;
		if (!pPlayerTeamTable.FindFromTBL(pTeam.m_Team, out pPlayerTeam))
		{
			Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + pTeam.m_Team);
			return;
		}
		// 홈구장 정보 가져오기
		BCommonGroundTBL pGroundTable = (BCommonGroundTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL);
		BCommonGround pGround = null;
		if (!pGroundTable.FindFromTBL(pTeam.m_HomeGround, out pGround))
		{
			Debug.LogError("BCommonGroundTBL ID not Exist!! ID : " + pTeam.m_HomeGround);
			return;
		}
		m_matchInfoList[index].m_GroundName.GetComponent<SpriteText>().Text = pGround.m_Name;
		// 홈팀로고 세팅
		string tmpStr = "UITexture/Materials/" + pPlayerTeam.m_NewIcon;
		var unmatAsset = Resources.Load(tmpStr) as Material;
		m_matchInfoList[index].m_HomeTeamLogo.GetComponent<UIButton>().SetMaterial(unmatAsset);
		// 홈팀 점수 세팅
		m_matchInfoList[index].m_HomeTeamScore.GetComponent<SpriteText>().Text = homeTeamScore.ToString();

		// 어웨이 정보 가져오기
		if (!pTeamTable.FindFromTBL(awayTeamUID, out pTeam))
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + awayTeamUID);
			return;
		}
		// 선수팀 정보 가져오기
		if (!pPlayerTeamTable.FindFromTBL(pTeam.m_Team, out pPlayerTeam))
		{
			Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + pTeam.m_Team);
			return;
		}
		// 어웨이팀로고 세팅
		tmpStr = "UITexture/Materials/" + pPlayerTeam.m_NewIcon;
		unmatAsset = Resources.Load(tmpStr) as Material;
		m_matchInfoList[index].m_AwayTeamLogo.GetComponent<UIButton>().SetMaterial(unmatAsset);
		// 어웨이팀 점수 세팅
		m_matchInfoList[index].m_AwayTeamScore.GetComponent<SpriteText>().Text = awayTeamScore.ToString();

		BPlayerCardBaseInfo InfoObj = new BPlayerCardBaseInfo();
		// 투수 정보 세팅
		if (homeTeamScore > awayTeamScore)
		{
			InfoObj.initialize(winPitcher);
			m_matchInfoList[index].m_HomePitcherName.GetComponent<SpriteText>().Text = InfoObj.GetName();
			InfoObj.initialize(losePitcher);
			m_matchInfoList[index].m_AwayPitcherName.GetComponent<SpriteText>().Text = InfoObj.GetName();

			//승리팀표시
			m_matchInfoList[index].m_HomeWinIcon.SetActive(true);
			m_matchInfoList[index].m_AwayWinIcon.SetActive(false);
			m_matchInfoList[index].m_DrowIcon.SetActive(false);
		}		
		else if (homeTeamScore < awayTeamScore)
		{
			InfoObj.initialize(losePitcher);
			m_matchInfoList[index].m_HomePitcherName.GetComponent<SpriteText>().Text = InfoObj.GetName();
			InfoObj.initialize(winPitcher);
			m_matchInfoList[index].m_AwayPitcherName.GetComponent<SpriteText>().Text = InfoObj.GetName();

			//승리팀표시
			m_matchInfoList[index].m_HomeWinIcon.SetActive(false);
			m_matchInfoList[index].m_AwayWinIcon.SetActive(true);
			m_matchInfoList[index].m_DrowIcon.SetActive(false);
		}
		else
		{
			m_matchInfoList[index].m_HomePitcherName.GetComponent<SpriteText>().Text = "-";
			m_matchInfoList[index].m_AwayPitcherName.GetComponent<SpriteText>().Text = "-";

			//승리팀표시
			m_matchInfoList[index].m_HomeWinIcon.SetActive(false);
			m_matchInfoList[index].m_AwayWinIcon.SetActive(false);
			m_matchInfoList[index].m_DrowIcon.SetActive(true);

		}

		// Reached only when every lookup succeeded; an early return leaves the VS icon in its
		// previous state.
		m_matchInfoList[index].m_VSIcon.SetActive(false);
	}

	public void SetRematchButtonText(string text)
	{
		m_RematchButton.GetComponent<UIButton>().Text = text;
	}
	/// <summary>
	/// Both the own-match and break-day next buttons get the same label, so either layout shows it
	/// without a separate call.
	/// </summary>
	public void SetNextMatchButtonText(string text)
	{
		m_NextMatchButton.GetComponent<UIButton>().Text = text;
		m_BreakDayNextMatchButton.GetComponent<UIButton>().Text = text;
	}
	/// <summary>
	/// Toggles both next buttons together, whichever layout is active.
	/// </summary>
	public void ShowNextMatchButton(bool show)
	{
		m_NextMatchButton.SetActive(show);
		m_BreakDayNextMatchButton.SetActive(show);
	}

	/// <summary>
	/// Reports the popup's own visibility state, as returned by UseItemPopup.IsShow.
	/// </summary>
	public bool IsShowUseItemPopup()
	{
		return m_UseItemPopup.IsShow();
	}

	public void ShowUseItemPopup(bool show)
	{
		m_UseItemPopup.ShowGroup(show);
	}

	public void SetUseItemTitle(string text)
	{
		m_UseItemPopup.SetTitle(text);
	}
	public void SetUseItemDesc(string text)
	{
		m_UseItemPopup.SetDesc(text);
	}
	public void SetUseItemWarning(string text)
	{
		m_UseItemPopup.SetWarning(text);
	}
	public void SetUseItemName(string text)
	{
		m_UseItemPopup.SetItemName(text);
	}

	public void SetUseItemCount(string text)
	{
		m_UseItemPopup.SetItemCount(text);
	}
	public void SetUseItemEnableOKButton(bool enable)
	{
		m_UseItemPopup.SetEnableOKButton(enable);
	}

	public void ShowItemBuyButton(bool show)
	{
		m_UseItemPopup.ShowItemBuyButton(show);
	}

	void Update()
	{
	}
}
