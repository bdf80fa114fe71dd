/*
 * Shows one postseason game in a single match panel, either as an upcoming fixture or as a
 * finished result. Initialize loads UI layout info and caches the Match1 widgets, and it must run
 * before either setter. The scene manager calls SetMatchSchedule when the game has no result yet
 * and SetMatchResult otherwise. Both setters resolve each team UID through the team table and its
 * player-team entry for the logo, and the home team's ground for the venue name. A failed lookup
 * logs an error and returns, so widgets written before it keep their new values and the rest stay
 * as they were.
 */
using UnityEngine;

public class PostSeasonMatchInfoSceneUI
{
    private GameObject m_TitleText;
    /// <summary>
    /// Holds the references for the one match panel this scene shows; both setters write through
    /// it.
    /// </summary>
    private MatchInfo m_matchInfo;
    void Start()
    {
        
    }

    public void Initialize()
    {
        UIAdjustTool adjust = new UIAdjustTool();
        adjust.LoadUIInfo();

        AttachUI();
    }

    /// <summary>
    /// Widgets are found by name, and GameObject.Find finds only active objects, so every one of
    /// them must be active when this runs.
    /// </summary>
    private void AttachUI()
    {
        m_TitleText = GameObject.Find("TitleText");

        m_matchInfo = new MatchInfo();
        m_matchInfo.m_GroundName = GameObject.Find("Match1GroundName");
        m_matchInfo.m_HomeWinIcon = GameObject.Find("Match1HomeWinIcon");
        m_matchInfo.m_AwayWinIcon = GameObject.Find("Match1AwayWinIcon");
        m_matchInfo.m_DrowIcon = GameObject.Find("Match1DrowIcon");
        m_matchInfo.m_HomeTeamLogo = GameObject.Find("Match1HomeTeamLogo");
        m_matchInfo.m_AwayTeamLogo = GameObject.Find("Match1AwayTeamLogo");
        m_matchInfo.m_HomeTeamScore = GameObject.Find("Match1HomeTeamScore");
        m_matchInfo.m_AwayTeamScore = GameObject.Find("Match1AwayTeamScore");
        m_matchInfo.m_HomePitcherName = GameObject.Find("Match1HomePitcherName");
        m_matchInfo.m_AwayPitcherName = GameObject.Find("Match1AwayPitcherName");
        m_matchInfo.m_ScoreColon = GameObject.Find("Match1ScoreColon");
        m_matchInfo.m_VSIcon = GameObject.Find("Match1VS");
    }

    /// <summary>
    /// Fills the panel for a game not yet played: title, venue, both logos, both starting pitchers,
    /// blank scores and hidden result icons.
    /// </summary>
    public void SetMatchSchedule(SERIES_TYPE series, int round, uint homeTeamUID, uint awayTeamUID)
    {
        // Maps the zero-based game number onto a five-slot rotation index, so round 7 picks slot
        // 2; both teams read their starter from that same slot.
        int lastRound = round % 5;

        BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
        // round is zero-based, so round 0 is displayed as 1 in the title.
        m_TitleText.GetComponent<SpriteText>().Text = Utility.GetSeriesText(series) + " " +
             (round + 1) + stringTBL.GetString(220147);

        BTeamTBL teamTBL = (BTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL);
        BTeam homeTeam = null;
        if (!teamTBL.FindFromTBL(homeTeamUID, out homeTeam))
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + homeTeamUID);
            return;
        }

        BPlayerTeamTBL playerTeamTBL = (BPlayerTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL);
        BPlayerTeam homePlayerTeam = null;
        if (!playerTeamTBL.FindFromTBL(homeTeam.m_Team, out homePlayerTeam))
        {
            Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + homeTeam.m_Team);
            return;
        }

		BCommonGroundTBL groundTBL = (BCommonGroundTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL);
        BCommonGround homeGround = null;
        if (!groundTBL.FindFromTBL(homeTeam.m_HomeGround, out homeGround))
        {
            Debug.LogError("BCommonGroundTBL ID not Exist!! ID : " + homeTeam.m_HomeGround);
            return;
        }
        
		m_matchInfo.m_GroundName.GetComponent<SpriteText>().Text = homeGround.m_Name;

        uint pitcher1UID = 0;
        // The player's own team takes its starter from the card manager's rotation; any other team
        // reads it from its table array at the same index.
        if (homeTeam.m_UID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
        {
             pitcher1UID = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetStartingPitcher(lastRound);
        }
        else
        {
             pitcher1UID = homeTeam.m_StartingPitcher[lastRound];
        }

        // One info object is reused: it is initialized with the home starter here and again with
        // the away starter below.
        BPlayerCardBaseInfo pitcher1BaseInfo = new BPlayerCardBaseInfo();
        pitcher1BaseInfo.initialize(pitcher1UID);

        // The logo is a material loaded from Resources under UITexture/Materials by the
        // player-team's icon name.
        string prefabPath = "UITexture/Materials/" + homePlayerTeam.m_NewIcon;
        Material mat = Resources.Load(prefabPath) as Material;
                
        m_matchInfo.m_HomeTeamLogo.GetComponent<UIButton>().SetMaterial(mat);
        // Scores are left blank because the game has not been played.
        m_matchInfo.m_HomeTeamScore.GetComponent<SpriteText>().Text = string.Empty;
        m_matchInfo.m_HomePitcherName.GetComponent<SpriteText>().Text = pitcher1BaseInfo.GetName();

        // From here homeTeam and homePlayerTeam hold the away team's entries; the venue name stays
        // the home ground set above.
        if (!teamTBL.FindFromTBL(awayTeamUID, out homeTeam))
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + awayTeamUID);
            return;
        }

        if (!playerTeamTBL.FindFromTBL(homeTeam.m_Team, out homePlayerTeam))
        {
            Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + homeTeam.m_Team);
            return;
        }

        uint pitcher2UID = 0;
        if (homeTeam.m_UID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
        {
            pitcher2UID = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetStartingPitcher(lastRound);
        }
        else
        {
            pitcher2UID = homeTeam.m_StartingPitcher[lastRound];
        }

        pitcher1BaseInfo.initialize(pitcher2UID);

        prefabPath = "UITexture/Materials/" + homePlayerTeam.m_NewIcon;
        mat = Resources.Load(prefabPath) as Material;

        m_matchInfo.m_AwayTeamLogo.GetComponent<UIButton>().SetMaterial(mat);
        m_matchInfo.m_AwayTeamScore.GetComponent<SpriteText>().Text = string.Empty;
        m_matchInfo.m_AwayPitcherName.GetComponent<SpriteText>().Text = pitcher1BaseInfo.GetName();

        // With no result yet, the win and draw icons and the score colon are all hidden.
        m_matchInfo.m_HomeWinIcon.SetActive(false);
        m_matchInfo.m_AwayWinIcon.SetActive(false);
        m_matchInfo.m_DrowIcon.SetActive(false);

        m_matchInfo.m_ScoreColon.SetActive(false);

    }

    /// <summary>
    /// Fills the panel for a played game: the title gains the string 220203, both scores are shown,
    /// and the winning side is decided only by comparing the two scores.
    /// </summary>
    public void SetMatchResult(SERIES_TYPE series, int round, uint homeTeamUID, uint awayTeamUID, 
                                    int homeTeamScore, int awayTeamScore, uint winPitcher, uint losePitcher)
    {
        BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
        m_TitleText.GetComponent<SpriteText>().Text = Utility.GetSeriesText(series) + " " +
             (round + 1) + stringTBL.GetString(220147) + " " + stringTBL.GetString(220203); // 경기 결과

        BTeamTBL teamTBL = (BTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL);
        BTeam homeTeam = null;
        if (!teamTBL.FindFromTBL(homeTeamUID, out homeTeam))
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + homeTeamUID);
            return;
        }

        BPlayerTeamTBL playerTeamTBL = (BPlayerTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL);
        BPlayerTeam homePlayerTeam = null;
        if (!playerTeamTBL.FindFromTBL(homeTeam.m_Team, out homePlayerTeam))
        {
            Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + homeTeam.m_Team);
            return;
        }

		BCommonGroundTBL groundTBL = (BCommonGroundTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL);
        BCommonGround homeGround = null;
        if (!groundTBL.FindFromTBL(homeTeam.m_HomeGround, out homeGround))
        {
            Debug.LogError("BCommonGroundTBL ID not Exist!! ID : " + homeTeam.m_HomeGround);
            return;
        }

		m_matchInfo.m_GroundName.GetComponent<SpriteText>().Text = homeGround.m_Name;

        string prefabPath = "UITexture/Materials/" + homePlayerTeam.m_NewIcon;
        Material mat = Resources.Load(prefabPath) as Material;
                
        m_matchInfo.m_HomeTeamLogo.GetComponent<UIButton>().SetMaterial(mat);
        m_matchInfo.m_HomeTeamScore.GetComponent<SpriteText>().Text = homeTeamScore.ToString();
        
        // The away lookup reuses the home variables, the same way SetMatchSchedule does.
        if (!teamTBL.FindFromTBL(awayTeamUID, out homeTeam))
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + awayTeamUID);
            return;
        }

        if (!playerTeamTBL.FindFromTBL(homeTeam.m_Team, out homePlayerTeam))
        {
            Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + homeTeam.m_Team);
            return;
        }

        prefabPath = "UITexture/Materials/" + homePlayerTeam.m_NewIcon;
        mat = Resources.Load(prefabPath) as Material;

        m_matchInfo.m_AwayTeamLogo.GetComponent<UIButton>().SetMaterial(mat);
        m_matchInfo.m_AwayTeamScore.GetComponent<SpriteText>().Text = awayTeamScore.ToString();

        BPlayerCardBaseInfo pitcherBaseInfo = new BPlayerCardBaseInfo();
        // Each pitcher name goes on the side that matches its role: for a 5 to 3 score the home
        // side shows winPitcher and the away side losePitcher, while 3 to 5 swaps them.
        if (homeTeamScore > awayTeamScore)
        {
            pitcherBaseInfo.initialize(winPitcher);
            m_matchInfo.m_HomePitcherName.GetComponent<SpriteText>().Text = pitcherBaseInfo.GetName();

            pitcherBaseInfo.initialize(losePitcher);
            m_matchInfo.m_AwayPitcherName.GetComponent<SpriteText>().Text = pitcherBaseInfo.GetName();

            m_matchInfo.m_HomeWinIcon.SetActive(true);
            m_matchInfo.m_AwayWinIcon.SetActive(false);
            m_matchInfo.m_DrowIcon.SetActive(false);
        }
        else if (homeTeamScore < awayTeamScore)
        {
            pitcherBaseInfo.initialize(losePitcher);
            m_matchInfo.m_HomePitcherName.GetComponent<SpriteText>().Text = pitcherBaseInfo.GetName();

            pitcherBaseInfo.initialize(winPitcher);
            m_matchInfo.m_AwayPitcherName.GetComponent<SpriteText>().Text = pitcherBaseInfo.GetName();
            
            m_matchInfo.m_HomeWinIcon.SetActive(false);
            m_matchInfo.m_AwayWinIcon.SetActive(true);
            m_matchInfo.m_DrowIcon.SetActive(false);
        }
        else
        {
            // On equal scores neither pitcher is named, both names become a dash and only the draw
            // icon is visible.
            m_matchInfo.m_HomePitcherName.GetComponent<SpriteText>().Text = "-";
            m_matchInfo.m_AwayPitcherName.GetComponent<SpriteText>().Text = "-";

            m_matchInfo.m_HomeWinIcon.SetActive(false);
            m_matchInfo.m_AwayWinIcon.SetActive(false);
            m_matchInfo.m_DrowIcon.SetActive(true);
        }
        
        // The VS marker is hidden for a finished game; SetMatchSchedule leaves it as it is.
        m_matchInfo.m_VSIcon.SetActive(false);
    }
}
