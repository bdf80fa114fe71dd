using UnityEngine;

public class PostSeasonMatchInfoSceneManager : MonoBehaviourExtend {
    private PostSeasonMatchInfoSceneUI m_SceneUI;
    private bool m_bInitialize = false;
    private s_LevelManager LEVEL_MANAGER;

    //==========================================================================
    public override int GetClassType() 		{ return (int)GAMEMANAGER_TYPE.eGMT_POSTSEASON_MATCH_INFO; }

    //--------------------------------------------------------------------------
    // Desc   : 초기화
    //--------------------------------------------------------------------------
    void Start()
    {
        Initialize();
    }

    private void Initialize()
    {
        if (m_bInitialize == true)
        {
            return;
        }
		m_bInitialize = true;

        // 레벨 매니저 등록
        GameObject obj = GameObject.Find("LevelManager");
        if (obj)
        {
            LEVEL_MANAGER = obj.GetComponent<s_LevelManager>();
        }
        GlobalData.SetLevelManager(LEVEL_MANAGER);

        m_SceneUI = new PostSeasonMatchInfoSceneUI();
        m_SceneUI.Initialize();

        if (GlobalUIManager.Instance != null)
        {
            GlobalUIManager.Instance.SceneChangeSetting();
        }

        MatchInfoDisplay();
    }

    private void MatchInfoDisplay()
    {
        int round = GlobalData.g_matchInfoRount;

		System.Collections.Generic.List<TeamRoundInfo> list = LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.GetThisSeries();
        uint homeTeamUID = list[round].m_homeTeam;
        BTeamTBL teamTBL = (BTeamTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL);
        BTeam homeTeam = null;
        if (!teamTBL.FindFromTBL(homeTeamUID, out homeTeam))
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + homeTeamUID);
            return;
        }

        uint awayTeamUID = list[round].m_awayTeam;
        if (awayTeamUID == 0)
        {
            return;
        }

        if (list[round].m_result == true)
        {
            m_SceneUI.SetMatchResult(list[round].m_type, round, homeTeamUID, awayTeamUID,
            list[round].m_homeTeamScore, list[round].m_awayTeamScore, list[round].m_winPitcher, list[round].m_losePitcher);
        }
        else
        {
            m_SceneUI.SetMatchSchedule(list[round].m_type, round, homeTeamUID, awayTeamUID);
        }
    }

    public override void RJoystickOnPress(RJoyStick stick) { }
	public override void RJoyStickOnRelease(RJoyStick stick) { }
	public override void RJoyStickOnChange(RJoyStick stick)	{ }

    //----------------------------------------------------------------------
	// UI EVENT
	//----------------------------------------------------------------------
	public override void OnUIEvent(GameObject go, POINTER_INFO pInfo) 
    {
    }

    //----------------------------------------------------------------------
	// Report Event
	//----------------------------------------------------------------------
	public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go){}
	
	//----------------------------------------------------------------------
	// Motion Complete
	//----------------------------------------------------------------------
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion){}
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion) {}
    
#if UNITY_EDITOR || UNITY_STANDALONE
    void OnGUI() {
        Utility.OnGUI();
    }
#endif
}
