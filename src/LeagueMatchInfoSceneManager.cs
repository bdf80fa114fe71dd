/*
 * Runs the league match-info scene. On Start it registers the scene's level manager in GlobalData
 * and builds the match-info UI. It then fills that UI with the four match slots of the round
 * stored in GlobalData.g_matchInfoRount. Input, motion and report callbacks are left empty.
 */
using UnityEngine;

public class LeagueMatchInfoSceneManager : MonoBehaviourExtend
{
	private LeagueMatchInfoSceneUI m_SceneUI = null;
	
	// Level Manager.
	private bool m_bInitialize = false;
	private s_LevelManager LEVEL_MANAGER = null;
	
	public override int GetClassType()
	{
		return (int)GAMEMANAGER_TYPE.eGMT_LEAGUE_MATCH_INFO;
	}
	
	void Start ()
	{
		Initialize();
	}
	
	/// <summary>
	/// Guarded by m_bInitialize, so any call after the first does nothing.
	/// </summary>
	void Initialize()
	{
		if(m_bInitialize)
		{
			return;
		}
		
		m_bInitialize = true;
		
		// Level Manager.
		GameObject go = GameObject.Find("LevelManager");
		if(go)
		{
			LEVEL_MANAGER = go.GetComponent<s_LevelManager>();
		}
		
		// GlobalData.
		GlobalData.SetLevelManager(LEVEL_MANAGER);
		
		m_SceneUI = new LeagueMatchInfoSceneUI();
		m_SceneUI.Initialize();

		MatchInfoDisplay();
		
		if(GlobalUIManager.Instance != null)
		{
			GlobalUIManager.Instance.SceneChangeSetting();
		}
	}

    void MatchInfoDisplay()
    {
        int round = GlobalData.g_matchInfoRount;

		// A round at or past the league match count leaves the UI as Initialize built it,
		// including the title.
		if(round >= LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueMatchCount)
		{
			return;
		}

        TeamRoundInfo teamInfo = null;
		int myTeamRound = 0;
        // Each round holds four match slots. A slot with a zero home or away team UID is hidden.
        // Otherwise it shows the final score when m_result is set, or the scheduled pitcher
        // rotations when it is not.
        for (int info = 0; info < 4; info++)
        {
            teamInfo = LEVEL_MANAGER.m_GameDataStorage.m_RoundInfo[round].m_TeamRoundInfo[info];
            if (teamInfo.m_homeTeam == 0 || teamInfo.m_awayTeam == 0)
            {
                m_SceneUI.ShowMatchInfo(info, false);
            }
            else
            {
                //팀 이름을 구하기 위해 파일 불러옴
                BTeamTBL tblTeam = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

                BTeam team;
                // The home team lookup only checks that the ID exists. A missing ID logs and
                // abandons the remaining slots and the title.
                if(!tblTeam.FindFromTBL(teamInfo.m_homeTeam, out team))
                {
                    Debug.LogError("BTeamTBL ID not Exist!! ID : " + teamInfo.m_homeTeam);
                    return;
                }

				// myTeamRound takes the m_round of the slot where the user's team plays, home or
				// away. It stays 0 if the user's team has no game in this round.
				if(teamInfo.m_homeTeam == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID)
				{
					myTeamRound = teamInfo.m_round;
				}
				
				if(teamInfo.m_awayTeam == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID)
				{
					myTeamRound = teamInfo.m_round;
				}

                if (teamInfo.m_result)
                {
                    m_SceneUI.SetMatchResult(round, info, teamInfo.m_homeTeam, teamInfo.m_awayTeam,
                        teamInfo.m_homeTeamScore, teamInfo.m_awayTeamScore, teamInfo.m_winPitcher, teamInfo.m_losePitcher);
                }
                else
                {
                    m_SceneUI.SetMatchSchedule(round, info, teamInfo.m_homeTeam, teamInfo.m_awayTeam, teamInfo.m_homeTeamPitcherRot, teamInfo.m_awayTeamPitcherRot);
                }
               
            }

		}

		bool nextMatching = false;
		// nextMatching is true when the league's current round is past the displayed one. For
		// example, league round 5 with displayed round 3 gives true.
		if(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound > round)
		{
			nextMatching = true;
		}
		m_SceneUI.SetTilte(myTeamRound, nextMatching);
    }

	public override void RJoystickOnPress(RJoyStick stick)
	{
	}
	
	public override void RJoyStickOnRelease(RJoyStick stick)
	{
	}
	
	public override void RJoyStickOnChange(RJoyStick stick)
	{
	}
	
	public override void OnUIEvent(GameObject go, POINTER_INFO pInfo)
	{
	}
	
	public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go)
	{
	}

	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
	{
	}
	
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
	{
	}

    public bool OnBackButton()
    {
        return true;
    }

	void OnGUI()
	{
		Utility.OnGUI();
	}
}
