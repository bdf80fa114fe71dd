/*
 * Shows a top-ten ranking of player cards by GONG_POINT record for one of three periods: monthly,
 * season or total. Initialize registers the level manager, builds the UI and selects the monthly
 * view. Each title button switches m_rankType and rebuilds the list through SortRank, doing
 * nothing if that period is already shown. The sorting itself is done by the level manager's
 * m_GameRankManager.
 */
using UnityEngine;
using System.Collections.Generic;


public class LeagueGongPointRankSceneManager : MonoBehaviourExtend
{
    private LeagueGongPointRankSceneUI m_SceneUI = null;

    private bool m_bInitialize = false;

    private s_LevelManager LEVEL_MANAGER = null;

    /// <summary>
    /// Starts as eGPRT_NONE so that the first OnRankTitleRecord1Button call sees a change and fills
    /// the list.
    /// </summary>
    private GP_RANK_TYPE m_rankType = GP_RANK_TYPE.eGPRT_NONE;
    /// <summary>
    /// When true, SortRank keeps only cards whose team ID matches the player's own team UID.
    /// </summary>
    private bool m_myPlayerRank = false;

    public override int GetClassType()
    {
        return (int)GAMEMANAGER_TYPE.eGMT_LEAGUE_END;
    }

    private void Start()
	{
		Initialize();
	}

    private void Initialize()
    {
        if (m_bInitialize)
            return;
        m_bInitialize = true;


        GameObject goLevelManager = GameObject.Find("LevelManager");
        if (goLevelManager)
            LEVEL_MANAGER = goLevelManager.GetComponent<s_LevelManager>();

        GlobalData.SetLevelManager(LEVEL_MANAGER);
        GlobalData.SetGameManager(this);


        m_SceneUI = new LeagueGongPointRankSceneUI();
        m_SceneUI.Initialize();

        m_rankType = GP_RANK_TYPE.eGPRT_NONE;

        m_SceneUI.SetRankTitle();

        OnRankTitleRecord1Button();

        if (GlobalUIManager.Instance != null)
        {
            GlobalUIManager.Instance.SceneChangeSetting();
        }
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

    /// <summary>
    /// Gets the sorted list for the current period, clears the UI and adds rows until ten are
    /// shown. rank is the displayed position and g is the row slot; both advance only when a card
    /// is added, so skipped cards leave no gap. For example, if the team filter skips the second
    /// card, the third card is shown as rank 2 in slot 1.
    /// </summary>
    void SortRank()
    {
        int rank = 1;
        List<PlayerCard> playerCardSortList = null;
		if (m_rankType == GP_RANK_TYPE.eGPRT_MONTHLY)
        {
            // 월간
            GlobalData.GetLevelManager().m_GameRankManager.MonthGPRankComparer(out playerCardSortList);
        }
        else if (m_rankType == GP_RANK_TYPE.eGPRT_SEASON)
        {
            // 시즌
            GlobalData.GetLevelManager().m_GameRankManager.SeasonGPRankComparer(out playerCardSortList);
        }
        else
        {
            // 통산
            GlobalData.GetLevelManager().m_GameRankManager.TotalGPRankComparer(out playerCardSortList);
        }

        
        m_SceneUI.ClearRank();
        int g = 0;
        for (int i = 0; i < playerCardSortList.Count; ++i )
        {
            // rank starts at 1, so reaching 11 means ten rows are already filled.
            if (rank == 11)
                break;
            if ( m_myPlayerRank && playerCardSortList[i].GetTeamID() != GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID )
                continue;

            // Grade, year, name and main position come from the card's base info. The two point
            // values come from the card's monthly and total records, whichever period is selected.
            BPlayerCardBaseInfo basePlayerCardBaseInfo = new BPlayerCardBaseInfo();
            basePlayerCardBaseInfo.initialize(playerCardSortList[i].GetCardID()); 

            m_SceneUI.AddPlayerRank(g, rank, (int)basePlayerCardBaseInfo.GetGrade(), basePlayerCardBaseInfo.GetYear(), basePlayerCardBaseInfo.GetName(),
                                    playerCardSortList[i].GetTeamID(),  Utility.GetDefPositionString(basePlayerCardBaseInfo.GetMainPosition()),
                                    playerCardSortList[i].GetMonthRecordValue(PLAYERCARD_RECORD.GONG_POINT), playerCardSortList[i].GetTotalRecordValue(PLAYERCARD_RECORD.GONG_POINT), 0);
            ++rank;
            ++g;
        }

    }

    void OnRankTitleRecord1Button()
    {
        if (m_rankType != GP_RANK_TYPE.eGPRT_MONTHLY)
        {
            m_rankType = GP_RANK_TYPE.eGPRT_MONTHLY;
            SortRank();
        }
    }

    void OnRankTitleRecord2Button()
    {
        if (m_rankType != GP_RANK_TYPE.eGPRT_SEASON)
        {
            m_rankType = GP_RANK_TYPE.eGPRT_SEASON;
            SortRank();
        }
    }

    void OnRankTitleRecord3Button()
    {
        if (m_rankType != GP_RANK_TYPE.eGPRT_TOTAL)
        {
            m_rankType = GP_RANK_TYPE.eGPRT_TOTAL;
            SortRank();
        }
    }

    void OnGUI()
	{
		Utility.OnGUI();
	}
}
