using UnityEngine;
using System;

public class LeagueTargetData
{
    public bool m_goal;
    public string m_title;
    public string m_desc;
    public string m_state;
    public uint m_rewardItemUID;
    public uint m_rewardItemCount;
}

public class LeagueTargetSceneManager : MonoBehaviourExtend {
    private LeagueTargetSceneUI m_SceneUI;
    private bool m_bInitialize = false;
    private s_LevelManager LEVEL_MANAGER;
    private LeagueTargetData m_teamTargetData;
    private LeagueTargetData m_batterTargetData;
    private LeagueTargetData m_pitcherTargetData;

    //==========================================================================
    public override int GetClassType() 		{ return (int)GAMEMANAGER_TYPE.eGMT_LEAGUE_TARGET; }

    //--------------------------------------------------------------------------
    // Desc   : 초기화
    //--------------------------------------------------------------------------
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
		GlobalData.SetGameManager(this);

        m_SceneUI = new LeagueTargetSceneUI();
        m_SceneUI.Initialize();

        m_teamTargetData = new LeagueTargetData();
        m_batterTargetData = new LeagueTargetData();
        m_pitcherTargetData = new LeagueTargetData();

        BCommonStringTBL stringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
        BLeagueGoalTBL leagueGoalTBL = (BLeagueGoalTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_GOAL_TBL);
        BLeagueGoal leagueGoal = null;

        if (leagueGoalTBL.FindFromTBL(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_TeamTarget, out leagueGoal))
        {
            PlayerRecord record = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetMyTeamRecord();
            switch ((GAME_RESULT_RECORD_TYPE)leagueGoal.m_GoalType)
            {
                case GAME_RESULT_RECORD_TYPE.TEAM_RANK:
                    int myTeamRank = LEVEL_MANAGER.m_GameRankManager.GetMyTeamRank();
                    if (myTeamRank <= leagueGoal.m_GoalInt)
                    {
                        m_teamTargetData.m_goal = true;
                    }
                    m_teamTargetData.m_state = stringTBL.GetString(220235) + " " +
                        myTeamRank + stringTBL.GetString(220228);
                    break;
                case GAME_RESULT_RECORD_TYPE.TEAM_AVG:
                    if (record.GetAVG() >= leagueGoal.m_GoalFloat)
                    {
                        m_teamTargetData.m_goal = true;
                    }
                    m_teamTargetData.m_state = stringTBL.GetString(220235) + " " +
                        String.Format("{0:F3}", record.GetAVG());
                    break;
                case GAME_RESULT_RECORD_TYPE.TEAM_ERA:
                    if (LEVEL_MANAGER.m_GameRankManager.GetMyTeamRankToERA() <= leagueGoal.m_GoalInt)
                    {
                        m_teamTargetData.m_goal = true;
                    }
                    m_teamTargetData.m_state = stringTBL.GetString(220235) + " " +
                        LEVEL_MANAGER.m_GameRankManager.GetMyTeamRankToERA() + stringTBL.GetString(220228);
                    break;
                case GAME_RESULT_RECORD_TYPE.TEAM_SB:
                    if (record.m_Record[12] >= leagueGoal.m_GoalInt)
                    {
                        m_teamTargetData.m_goal = true;
                    }
                    m_teamTargetData.m_state = stringTBL.GetString(220235) + " " +
                        record.m_Record[12] + stringTBL.GetString(220224);
                    break;
                case GAME_RESULT_RECORD_TYPE.TEAM_HR:
                    if (record.m_Record[6] >= leagueGoal.m_GoalInt)
                    {
                        m_teamTargetData.m_goal = true;
                    }
                    m_teamTargetData.m_state = stringTBL.GetString(220235) + " " +
                        record.m_Record[6] + stringTBL.GetString(220224);
                    break;
            }
            m_teamTargetData.m_title = leagueGoal.m_Name;
            m_teamTargetData.m_desc = leagueGoal.m_Text;
            m_teamTargetData.m_rewardItemUID = leagueGoal.m_RewardItemUID;
            m_teamTargetData.m_rewardItemCount = leagueGoal.m_RewardItemCount;   

            m_SceneUI.SetTeamTargetTitle(m_teamTargetData.m_title);
            m_SceneUI.SetTeamTargetAchieve(m_teamTargetData.m_goal);

        }

        int bat = 0;
        if (leagueGoalTBL.FindFromTBL(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_BatterTarget, out leagueGoal))
        {            
            switch ((GAME_RESULT_RECORD_TYPE)leagueGoal.m_GoalType)
            {
                case GAME_RESULT_RECORD_TYPE.AVG:
                    bat = LEVEL_MANAGER.m_GameRankManager.IsAVGRankInMyPlayer(leagueGoal.m_GoalInt);
                    break;
                case GAME_RESULT_RECORD_TYPE.RBI:
                    bat = LEVEL_MANAGER.m_GameRankManager.IsRBIRankInMyPlayer(leagueGoal.m_GoalInt);
                    break;
                case GAME_RESULT_RECORD_TYPE.HIT:
                    bat = LEVEL_MANAGER.m_GameRankManager.IsHITRankInMyPlayer(leagueGoal.m_GoalInt);
                    break;
                case GAME_RESULT_RECORD_TYPE.HR:
                    bat = LEVEL_MANAGER.m_GameRankManager.IsHRRankInMyPlayer(leagueGoal.m_GoalInt);
                    break;
                case GAME_RESULT_RECORD_TYPE.SB:
                    bat = LEVEL_MANAGER.m_GameRankManager.IsSBRankInMyPlayer(leagueGoal.m_GoalInt);
                    break;
            }
            if (bat >= leagueGoal.m_GoalNum)
            {
                m_batterTargetData.m_goal = true;
            }            
            m_batterTargetData.m_state = bat + " / " + leagueGoal.m_GoalNum;
            m_batterTargetData.m_title = leagueGoal.m_Name;
            m_batterTargetData.m_desc = leagueGoal.m_Text;
            m_batterTargetData.m_rewardItemUID = leagueGoal.m_RewardItemUID;
            m_batterTargetData.m_rewardItemCount = leagueGoal.m_RewardItemCount;
            
            m_SceneUI.SetBatterTargetTitle(m_batterTargetData.m_title);
            m_SceneUI.SetBatterTargetAchieve(m_batterTargetData.m_goal);
        }

        if (leagueGoalTBL.FindFromTBL(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PitcherTarget, out leagueGoal))
        {
            switch ((GAME_RESULT_RECORD_TYPE)leagueGoal.m_GoalType)
            {
                case GAME_RESULT_RECORD_TYPE.ERA:
                    bat = LEVEL_MANAGER.m_GameRankManager.IsERARankInMyPlayer(leagueGoal.m_GoalInt);
                    break;
                case GAME_RESULT_RECORD_TYPE.WIN:
                    bat = LEVEL_MANAGER.m_GameRankManager.IsWINRankInMyPlayer(leagueGoal.m_GoalInt);
                    break;
                case GAME_RESULT_RECORD_TYPE.SAVE:
                    bat = LEVEL_MANAGER.m_GameRankManager.IsSAVERankInMyPlayer(leagueGoal.m_GoalInt);
                    break;
                case GAME_RESULT_RECORD_TYPE.HOLD:
                    bat = LEVEL_MANAGER.m_GameRankManager.IsHOLDRankInMyPlayer(leagueGoal.m_GoalInt);
                    break;
                case GAME_RESULT_RECORD_TYPE.K:
                    bat = LEVEL_MANAGER.m_GameRankManager.IsSORankInMyPlayer(leagueGoal.m_GoalInt);
                    break;
            }

            if (bat >= leagueGoal.m_GoalNum)
            {
                m_pitcherTargetData.m_goal = true;
            }            
            m_pitcherTargetData.m_state = bat + " / " + leagueGoal.m_GoalNum;       
            m_pitcherTargetData.m_title = leagueGoal.m_Name;
            m_pitcherTargetData.m_desc = leagueGoal.m_Text;
            m_pitcherTargetData.m_rewardItemUID = leagueGoal.m_RewardItemUID;
            m_pitcherTargetData.m_rewardItemCount = leagueGoal.m_RewardItemCount;

            m_SceneUI.SetPitcherTargetTitle(m_pitcherTargetData.m_title);
            m_SceneUI.SetPitcherTargetAchieve(m_pitcherTargetData.m_goal);
        }

        OnTeamTarget();

        if (GlobalUIManager.Instance != null)
        {
            GlobalUIManager.Instance.SceneChangeSetting();
        }
    }

    //--------------------------------------------------------------------------
    // Desc   : 초기화
    //--------------------------------------------------------------------------
    void Start() 
    {
        Initialize();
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

    /// <summary>
    /// 뒤로가기 버튼 처리(안드로이드, 윈도우에서만 사용)
    /// 처리를 했을 경우 true 를 리턴하고, 아니면 false를 리턴한다.
    /// </summary>
    public bool OnBackButton() { return true; }

    private void OnBatterTarget()
    {
        m_SceneUI.SetTitle(m_batterTargetData.m_title);
        m_SceneUI.SetDescription(m_batterTargetData.m_desc);
        m_SceneUI.SetLeagueRewardItem(m_batterTargetData.m_rewardItemUID, m_batterTargetData.m_rewardItemCount);
        m_SceneUI.SetCurrentRecord(m_batterTargetData.m_state);
    }
    
    private void OnPitcherTarget()
    {
        m_SceneUI.SetTitle(m_pitcherTargetData.m_title);
        m_SceneUI.SetDescription(m_pitcherTargetData.m_desc);
        m_SceneUI.SetLeagueRewardItem(m_pitcherTargetData.m_rewardItemUID, m_pitcherTargetData.m_rewardItemCount);
        m_SceneUI.SetCurrentRecord(m_pitcherTargetData.m_state);
    }

    private void OnTeamTarget()
    {
        m_SceneUI.SetTitle(m_teamTargetData.m_title);
        m_SceneUI.SetDescription(m_teamTargetData.m_desc);
        m_SceneUI.SetLeagueRewardItem(m_teamTargetData.m_rewardItemUID, m_teamTargetData.m_rewardItemCount);
        m_SceneUI.SetCurrentRecord(m_teamTargetData.m_state);
    }

#if UNITY_EDITOR || UNITY_STANDALONE
    void OnGUI() {
        Utility.OnGUI();
    }
#endif
}
