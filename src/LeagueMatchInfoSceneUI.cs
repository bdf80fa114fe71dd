/*
 * Drives a league screen of four match panels plus a title. Initialize loads UI layout info and
 * then finds each panel's scene objects by name into four MatchInfo slots; every other public
 * method indexes those slots, so Initialize must run before them. SetMatchSchedule fills a panel
 * before play with the ground, team logos, blank scores and each side's starting pitcher, and
 * hides the result icons. SetMatchResult fills the same panel after play with scores, win or lose
 * pitchers and a result icon, and hides the VS mark. SetTilte writes the title from the round and
 * a win or lose string.
 */
using UnityEngine;

public class LeagueMatchInfoSceneUI {

	private GameObject m_TitleText;
	private MatchInfo[]	m_matchInfoList;		// 매치4개에 대한 정보

	void Start () {
	
	}

	//! 인게임상 UI 정보를 초기화 한다.
	public void Initialize()
	{
		// The tool is created and loaded here and then dropped; only its load step runs before the
		// objects are looked up.
		UIAdjustTool uiAdjustTool = new UIAdjustTool ();
		uiAdjustTool.LoadUIInfo ();

		AttachUI ();
	}
	//! 컴포넌트를 연결한다.
	void AttachUI()
	{
		// GameObject.Find returns only active objects, so these lookups must run while the title
		// and panels are active, or the fields stay null.
		m_TitleText = GameObject.Find("TitleText");

		// Slots are 0-based while scene names are 1-based: slot i=2 looks up objects such as
		// "Match3Info" and "Match3HomeTeamScore".
		m_matchInfoList = new MatchInfo[4];
		for(int i=0; i<4; i++)
		{
			m_matchInfoList[i] = new MatchInfo();
			
			m_matchInfoList[i].m_Group			= GameObject.Find("Match"+(i+1)+"Info");
			m_matchInfoList[i].m_GroundName 	= GameObject.Find("Match"+(i+1)+"GroundName");
			m_matchInfoList[i].m_HomeWinIcon 	= GameObject.Find("Match"+(i+1)+"HomeWinIcon");
			m_matchInfoList[i].m_AwayWinIcon	= GameObject.Find("Match"+(i+1)+"AwayWinIcon");
			m_matchInfoList[i].m_DrowIcon		= GameObject.Find("Match"+(i+1)+"DrowIcon");
			m_matchInfoList[i].m_HomeTeamLogo 	= GameObject.Find("Match"+(i+1)+"HomeTeamLogo");
			m_matchInfoList[i].m_AwayTeamLogo 	= GameObject.Find("Match"+(i+1)+"AwayTeamLogo");
			m_matchInfoList[i].m_HomeTeamScore 	= GameObject.Find("Match"+(i+1)+"HomeTeamScore");
			m_matchInfoList[i].m_AwayTeamScore 	= GameObject.Find("Match"+(i+1)+"AwayTeamScore");
			m_matchInfoList[i].m_HomePitcherName= GameObject.Find("Match"+(i+1)+"HomePitcherName");
			m_matchInfoList[i].m_AwayPitcherName= GameObject.Find("Match"+(i+1)+"AwayPitcherName");
			m_matchInfoList[i].m_ScoreColon		= GameObject.Find("Match"+(i+1)+"ScoreColon");
			m_matchInfoList[i].m_VSIcon			= GameObject.Find("Match"+(i+1)+"VS");
		}
	}


	//! 매치 정보창을 보여줄지 여부를 설정한다.
	public void ShowMatchInfo(int index, bool show)
	{
		// index must be 0 to 3, or the array access throws.
		m_matchInfoList[index].m_Group.SetActive(show);
	}
	
	//! 타이틀을 설정한다 
	public void SetTilte(int round, bool result)
	{
		// The common string table is fetched again on every call.
		BCommonStringTBL m_stringTBL 		= GlobalData.GetLevelManager ().m_TBLManager.GetTable (TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		string titleResult = string.Empty;

		if (result) {
			titleResult = m_stringTBL.GetString (220149);  // 승리
		} else {
			titleResult = m_stringTBL.GetString (220148);  // 패배
		}

		// Round 0 shows a separate table string before the result. Any other round shows progress
		// against the league match count: round 3 with a count of 10 gives "3/10 " followed by the
		// result text.
		if(round == 0)
			m_TitleText.GetComponent<SpriteText>().Text = string.Format("{0} {1}", m_stringTBL.GetString (220737), titleResult);
		else
			m_TitleText.GetComponent<SpriteText>().Text = round + "/" + GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueMyMatchCount + " " + titleResult;
	}
	
	/// <summary>
	/// homeRot and awayRot pick each side's starting pitcher. Each failed table lookup logs and
	/// returns at once, so a panel can stay half filled, for example with a new ground name but old
	/// away-team fields.
	/// </summary>
	public void SetMatchSchedule(int round, int index, uint homeTeamUID, uint awayTeamUID, int homeRot, int awayRot)
	{
		// 홈팀
		BTeamTBL m_teamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable (TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		BTeam homeTeam;
		if(!m_teamTBL.FindFromTBL(homeTeamUID, out homeTeam))
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + homeTeamUID);
			return;
		}
		
		BPlayerTeamTBL m_playerTeamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable (TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;
		BPlayerTeam m_playerTeam;
		if(!m_playerTeamTBL.FindFromTBL(homeTeam.m_Team, out m_playerTeam))
		{
			Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + homeTeam.m_Team);
			return;
		}

		BCommonGroundTBL m_commonGroundTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable (TBL_NAME.eTN_COMMON_GROUND_TBL) as BCommonGroundTBL;
		BCommonGround m_commonGround;
		if(!m_commonGroundTBL.FindFromTBL(homeTeam.m_HomeGround, out m_commonGround))
		{
			Debug.LogError("BCommonGroundTBL ID not Exist!! ID : " + homeTeam.m_HomeGround);
			return;
		}
		m_matchInfoList[index].m_GroundName.GetComponent<SpriteText>().Text = m_commonGround.m_Name;

		// 선발투수
		uint pitcherUID;
		// For the player's own team, the pitcher comes from the player's card manager by rotation
		// slot. For any other team, it is read from the team table's pitcher array, so the
		// rotation must be a valid index there.
		if(homeTeam.m_UID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
		{
			pitcherUID = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetStartingPitcher((int)homeRot);
		}
		else
		{
			pitcherUID = homeTeam.m_StartingPitcher[homeRot];
		}
		BPlayerCardBaseInfo playerInfo = new BPlayerCardBaseInfo();
		playerInfo.initialize(pitcherUID);

		// 팀 로고
		string homeTeamicon = "UITexture/Materials/" + m_playerTeam.m_NewIcon;
		// Logos load as Materials from Resources under "UITexture/Materials/"; the as-cast yields
		// null when the asset is missing or is not a Material.
		Material homeMat = Resources.Load(homeTeamicon) as Material;
		m_matchInfoList[index].m_HomeTeamLogo.GetComponent<UIButton>().SetMaterial(homeMat);
		// Scores are blanked because no game has been played yet.
		m_matchInfoList[index].m_HomeTeamScore.GetComponent<SpriteText>().Text = string.Empty;
		m_matchInfoList[index].m_HomePitcherName.GetComponent<SpriteText>().Text = playerInfo.GetName();

		// 어웨이팀
		if(!m_teamTBL.FindFromTBL(awayTeamUID, out homeTeam))
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + awayTeamUID);
			return;
		}
		
		if(!m_playerTeamTBL.FindFromTBL(homeTeam.m_Team, out m_playerTeam))
		{
			Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + homeTeam.m_Team);
			return;
		}

		// 선발투수
		if(homeTeam.m_UID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
		{
			pitcherUID = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetStartingPitcher((int)awayRot);
		}
		else
		{
			pitcherUID = homeTeam.m_StartingPitcher[awayRot];
		}
		playerInfo.initialize(pitcherUID);
		
		// 팀 로고
		homeTeamicon = "UITexture/Materials/" + m_playerTeam.m_NewIcon;
		homeMat = Resources.Load(homeTeamicon) as Material;
		m_matchInfoList[index].m_AwayTeamLogo.GetComponent<UIButton>().SetMaterial(homeMat);
		m_matchInfoList[index].m_AwayTeamScore.GetComponent<SpriteText>().Text = string.Empty;
		m_matchInfoList[index].m_AwayPitcherName.GetComponent<SpriteText>().Text = playerInfo.GetName();

		// 결과표시
		m_matchInfoList[index].m_HomeWinIcon.SetActive(false);
		m_matchInfoList[index].m_AwayWinIcon.SetActive(false);
		m_matchInfoList[index].m_DrowIcon.SetActive(false);
		m_matchInfoList[index].m_ScoreColon.SetActive(false);
	}

	/// <summary>
	/// Unlike SetMatchSchedule, this takes the pitchers as results and assigns them by comparing
	/// the scores, not by rotation.
	/// </summary>
	public void SetMatchResult(int round, int index, uint homeTeamUID, uint awayTeamUID, int homeTeamScore, int awayTeamScore, uint winPitcher, uint losePitcher)
	{
		// 홈팀
		BTeamTBL m_teamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable (TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		BTeam homeTeam;
		if(!m_teamTBL.FindFromTBL(homeTeamUID, out homeTeam))
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + homeTeamUID);
			return;
		}
		
		BPlayerTeamTBL m_playerTeamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable (TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;
		BPlayerTeam m_playerTeam;
		if(!m_playerTeamTBL.FindFromTBL(homeTeam.m_Team, out m_playerTeam))
		{
			Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + homeTeam.m_Team);
			return;
		}

		BCommonGroundTBL m_commonGroundTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable (TBL_NAME.eTN_COMMON_GROUND_TBL) as BCommonGroundTBL;
		BCommonGround m_commonGround;
		if(!m_commonGroundTBL.FindFromTBL(homeTeam.m_HomeGround, out m_commonGround))
		{
			Debug.LogError("BCommonGroundTBL ID not Exist!! ID : " + homeTeam.m_HomeGround);
			return;
		}
		// The ground always comes from the home team's home ground.
		m_matchInfoList[index].m_GroundName.GetComponent<SpriteText>().Text = m_commonGround.m_Name;

		// 팀 로고
		string homeTeamicon = "UITexture/Materials/" + m_playerTeam.m_NewIcon;
		Material homeMat = Resources.Load(homeTeamicon) as Material;
		m_matchInfoList[index].m_HomeTeamLogo.GetComponent<UIButton>().SetMaterial(homeMat);
		// Scores are written as plain integers, so both sides show even on a draw.
		m_matchInfoList[index].m_HomeTeamScore.GetComponent<SpriteText>().Text = homeTeamScore.ToString();
		
		// 어웨이팀
		if(!m_teamTBL.FindFromTBL(awayTeamUID, out homeTeam))
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + awayTeamUID);
			return;
		}
		
		if(!m_playerTeamTBL.FindFromTBL(homeTeam.m_Team, out m_playerTeam))
		{
			Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + homeTeam.m_Team);
			return;
		}
		
		// 팀 로고
		homeTeamicon = "UITexture/Materials/" + m_playerTeam.m_NewIcon;
		homeMat = Resources.Load(homeTeamicon) as Material;
		m_matchInfoList[index].m_AwayTeamLogo.GetComponent<UIButton>().SetMaterial(homeMat);
		m_matchInfoList[index].m_AwayTeamScore.GetComponent<SpriteText>().Text = awayTeamScore.ToString();

		// 결과표시
		BPlayerCardBaseInfo playerInfo = new BPlayerCardBaseInfo();
		// With 5 to 3, the home side shows winPitcher and the home win icon while the away side
		// shows losePitcher. At 3 to 5, the names and icons swap.
		if(homeTeamScore > awayTeamScore)
		{
			playerInfo.initialize(winPitcher);
			m_matchInfoList[index].m_HomePitcherName.GetComponent<SpriteText>().Text = playerInfo.GetName();

			playerInfo.initialize(losePitcher);
			m_matchInfoList[index].m_AwayPitcherName.GetComponent<SpriteText>().Text = playerInfo.GetName();

			m_matchInfoList[index].m_HomeWinIcon.SetActive(true);
			m_matchInfoList[index].m_AwayWinIcon.SetActive(false);
			m_matchInfoList[index].m_DrowIcon.SetActive(false);
		}
		else if(homeTeamScore < awayTeamScore)
		{
			playerInfo.initialize(losePitcher);
			m_matchInfoList[index].m_HomePitcherName.GetComponent<SpriteText>().Text = playerInfo.GetName();
			
			playerInfo.initialize(winPitcher);
			m_matchInfoList[index].m_AwayPitcherName.GetComponent<SpriteText>().Text = playerInfo.GetName();
			
			m_matchInfoList[index].m_HomeWinIcon.SetActive(false);
			m_matchInfoList[index].m_AwayWinIcon.SetActive(true);
			m_matchInfoList[index].m_DrowIcon.SetActive(false);
		}
		else
		{
			// On a tie such as 2 to 2, no pitcher is credited: both names show "-" and only the
			// draw icon is lit.
			m_matchInfoList[index].m_HomePitcherName.GetComponent<SpriteText>().Text = "-";
			m_matchInfoList[index].m_AwayPitcherName.GetComponent<SpriteText>().Text = "-";
			
			m_matchInfoList[index].m_HomeWinIcon.SetActive(false);
			m_matchInfoList[index].m_AwayWinIcon.SetActive(false);
			m_matchInfoList[index].m_DrowIcon.SetActive(true);
		}

		// The VS mark is hidden in every branch once a result is shown.
		m_matchInfoList[index].m_VSIcon.SetActive(false);
	}
}
