/*
 * Drives the league-end scene as a three-page flow: the season rank table, a choice among three
 * rewards, and the reward result. Initialize wires the level and network managers and fills the UI
 * from league data. It then restores any page saved in m_matchResultStorage, so a reloaded scene
 * resumes where it stopped. SetPage shows the current page and writes the page, reward UID and
 * reward count back to storage on every change. OnCompleteButton advances the flow; on the reward
 * page it sends R_LEAGUE_FINAL, and OnReceiveServerMessage moves to the result page when
 * A_LEAGUE_FINAL arrives with the item UID and count.
 */
using UnityEngine;

public class LeagueEndSceneManager : MonoBehaviourExtend, INetwork
{
    private LeagueEndSceneUI m_SceneUI = null;

    private bool m_bInitialize = false;

    private s_LevelManager LEVEL_MANAGER = null;
    private s_NetManager NETMANAGER = null;

    private LEAGUE_END_PAGE m_Page = LEAGUE_END_PAGE.eLEP_RANK;
    /// <summary>
    /// Reward from the server's A_LEAGUE_FINAL reply or restored from storage; zero until then.
    /// </summary>
    private uint m_RewardItemUID = 0;
    private uint m_RewardItemCount = 0;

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
        // Guard so a repeated call does not re-register with the managers or rebuild the UI.
        if (m_bInitialize)
            return;
        m_bInitialize = true;

        GameObject goLevelManager = GameObject.Find("LevelManager");
        if (goLevelManager)
            LEVEL_MANAGER = goLevelManager.GetComponent<s_LevelManager>();

        GameObject goNet = GameObject.Find("NetManager");
        if (goNet)
        {
            NETMANAGER = goNet.GetComponent<s_NetManager>();
            // Registers this scene as the receiver of server messages such as A_LEAGUE_FINAL.
            NETMANAGER.SetInterface(this);
        }

        // Requires the NetManager found above, since it writes through NETMANAGER directly.
        _NOTIFY_GAME_SCENE();


        // Registered before the UI is built because LeagueEndSceneUI reads the string and item
        // tables through GlobalData.GetLevelManager().
        GlobalData.SetLevelManager(LEVEL_MANAGER);
        GlobalData.SetGameManager(this);
       

		m_SceneUI = new LeagueEndSceneUI();
		m_SceneUI.Initialize();

        BCommonStringTBL commonStringTBL = (BCommonStringTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
        // From season 8 on, a table string replaces the season number in the title; below that,
        // the number itself is the prefix.
        if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason >= 8)
            m_SceneUI.SetTitle(commonStringTBL.GetString(220542) + commonStringTBL.GetString(220143) + " " + commonStringTBL.GetString(220093));
        else
            m_SceneUI.SetTitle(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason + commonStringTBL.GetString(220143) + " " + commonStringTBL.GetString(220093));

        // The description uses the rank from the previous season (m_LeagueSeason - 1). Rank 1 gets
        // its own string, and any other rank is placed between two table strings.
        int lastSeason = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason - 1;
        int rank = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetSeasonRank((byte)lastSeason);
        if (rank == 1){
            m_SceneUI.SetLeagueEndRankTableDesc(commonStringTBL.GetString(220447));
        } else {
            if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason >= 8)
                m_SceneUI.SetLeagueEndRankTableDesc(commonStringTBL.GetString(220542) + commonStringTBL.GetString(220445) + " " + rank + commonStringTBL.GetString(220446));
            else
                m_SceneUI.SetLeagueEndRankTableDesc(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason + commonStringTBL.GetString(220445) + " " + rank + commonStringTBL.GetString(220446));
        }
        m_SceneUI.SetLeagueEndRewardSelectDesc(commonStringTBL.GetString(220231));
        m_SceneUI.SetLeagueEndRewardDesc(commonStringTBL.GetString(220233));
            
        // Fills all seven trophy rows, seasons 0 to 6; SetLeagueEndRank blanks any row whose rank
        // is 0.
        for (int i = 0; i < 7; ++i)
        {
            m_SceneUI.SetLeagueEndRank(i, LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.GetSeasonRank((byte)i));
        }

        m_Page = LEAGUE_END_PAGE.eLEP_RANK;
        // A stored page other than eLEP_NONE means the scene was left mid-flow, so the page and
        // reward are restored. Otherwise the scene is recorded as LeagueEndScene and saved, so a
        // restart returns here.
        if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_EndPage != LEAGUE_END_PAGE.eLEP_NONE)
        {
            m_Page = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_EndPage;
            m_RewardItemUID = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_EndRewardItemUID;
            m_RewardItemCount = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_EndRewardItemCount;
        }
        else
        {
            LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_Scene = GameScene.LeagueEndScene;
            LEVEL_MANAGER.m_GameDataStorage.WriteLeagueSceneData();
        }

        SetPage();
        
        if(GlobalUIManager.Instance != null)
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
        return false;
    }

    /// <summary>
    /// Shows exactly one of the three groups for m_Page and saves the page and reward each time,
    /// which is what lets Initialize resume. On the result page, the stored scene also becomes
    /// LeagueHiddenSelectScene.
    /// </summary>
    void SetPage()
    {
        switch( m_Page )
        {
        case LEAGUE_END_PAGE.eLEP_RANK:
            m_SceneUI.ShowLeagueEndRankTableGroup(true);
            m_SceneUI.ShowLeagueEndRewardSelectGroup(false);
            m_SceneUI.ShowLeagueEndRewardResultGroup(false);
            break;
        case LEAGUE_END_PAGE.eLEP_REWARD_SELECT:
            m_SceneUI.ShowLeagueEndRankTableGroup(false);
            m_SceneUI.ShowLeagueEndRewardSelectGroup(true);
            m_SceneUI.ShowLeagueEndRewardResultGroup(false);
            break;
        case LEAGUE_END_PAGE.eLEP_REWARD_RESULT:
            m_SceneUI.ShowLeagueEndRankTableGroup(false);
            m_SceneUI.ShowLeagueEndRewardSelectGroup(false);
            m_SceneUI.ShowLeagueEndRewardResultGroup(true);
            m_SceneUI.SetLeagueRewardItem(m_RewardItemUID, m_RewardItemCount);

            LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_Scene = GameScene.LeagueHiddenSelectScene;

            break;
        }

        LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_EndPage = m_Page;
        LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_EndRewardItemUID = m_RewardItemUID;
        LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_EndRewardItemCount = m_RewardItemCount;
        LEVEL_MANAGER.m_GameDataStorage.WriteLeagueSceneData();

    }

    /// <summary>
    /// Reward chosen on the select page: 0 to 2 from the three reward buttons, or -1 until one is
    /// pressed.
    /// </summary>
    int m_selectItemIndex = -1;

    /// <summary>
    /// From the rank page, the flow goes to reward selection only when m_LeagueSeason equals
    /// eLD_REGULAR_LEAGUE_COUNT; otherwise the stored league scene data is deleted and the league
    /// setting scene is pushed. The select page does nothing until a reward is chosen. The result
    /// page clears the stored page and reward before moving to the hidden select scene, so a later
    /// visit starts on the rank page.
    /// </summary>
    void OnCompleteButton()
    {
        switch (m_Page)
        {
            case LEAGUE_END_PAGE.eLEP_RANK:
                {
                    if (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueSeason == (byte)LEAGUE_DEFINE.eLD_REGULAR_LEAGUE_COUNT)
                    {
                        m_Page = LEAGUE_END_PAGE.eLEP_REWARD_SELECT;

                        SetPage();
                    }
                    else
                    {
                        LEVEL_MANAGER.m_GameDataStorage.DeleteLeagueSceneData();
                        LEVEL_MANAGER.DeleteScene(GameScene.LeagueMainScene);
                        LEVEL_MANAGER.DeleteScene(GameScene.LeagueEndScene);
                        LEVEL_MANAGER.PushScene(GameScene.LeagueSettingScene, false);
                    }

                }
                break;
            case LEAGUE_END_PAGE.eLEP_REWARD_SELECT:
                {
                    // The request itself carries only the last-season flag, not m_selectItemIndex.
                    if (m_selectItemIndex != -1)
                        _REQ_LEAGUE_FINAL();
                }
                break;
            case LEAGUE_END_PAGE.eLEP_REWARD_RESULT:
                {
                    LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_EndPage = LEAGUE_END_PAGE.eLEP_NONE;
                    LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_EndRewardItemUID = 0;
                    LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_matchResultStorage.m_EndRewardItemCount = 0;
                    LEVEL_MANAGER.m_GameDataStorage.WriteLeagueSceneData();

                    LEVEL_MANAGER.DeleteScene(GameScene.LeagueMainScene);
                    LEVEL_MANAGER.DeleteScene(GameScene.LeagueEndScene);
                    LEVEL_MANAGER.PushScene(GameScene.LeagueHiddenSelectScene, false);
                }
                break;
        }
    }

    /// <summary>
    /// Each reward button records its index and highlights only its own item, clearing the other
    /// two.
    /// </summary>
    void OnLeagueEndRewardButton1()
    {
        m_selectItemIndex = 0;
        m_SceneUI.SetLeagueEndRewardItemSelect(0, true);
        m_SceneUI.SetLeagueEndRewardItemSelect(1, false);
        m_SceneUI.SetLeagueEndRewardItemSelect(2, false);
    }

    void OnLeagueEndRewardButton2()
    {
        m_selectItemIndex = 1;
        m_SceneUI.SetLeagueEndRewardItemSelect(0, false);
        m_SceneUI.SetLeagueEndRewardItemSelect(1, true);
        m_SceneUI.SetLeagueEndRewardItemSelect(2, false);
    }

    void OnLeagueEndRewardButton3()
    {
        m_selectItemIndex = 2;
        m_SceneUI.SetLeagueEndRewardItemSelect(0, false);
        m_SceneUI.SetLeagueEndRewardItemSelect(1, false);
        m_SceneUI.SetLeagueEndRewardItemSelect(2, true);
    }


    public void OnConnectServer()
    {
    }

    public void OnDisconnectServer()
    {
    }

    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
        switch( pType )
        {
        case PROTOCAL_TYPE.A_LEAGUE_FINAL:
            {
                // The reply body is two Int32 values read in order, item UID then count, which are
                // cast to uint for storage.
                int nUid = NETMANAGER.Read.ReadInt32();
                int nCount = NETMANAGER.Read.ReadInt32();

                m_RewardItemUID = (uint)nUid;
                m_RewardItemCount = (uint)nCount;

                m_Page = LEAGUE_END_PAGE.eLEP_REWARD_RESULT;

                SetPage();
                // Hides the loading UI shown by _REQ_LEAGUE_FINAL.
                GameUI.ActiveLoadingUI(false, string.Empty);
            }
            break;
        }
    }

    /// <summary>
    /// Shows the loading UI until the reply arrives, then sends an AES-encrypted R_LEAGUE_FINAL
    /// with one byte: 1 when m_AgainLastSeason is set, otherwise 0.
    /// </summary>
    void _REQ_LEAGUE_FINAL()
    {
        GameUI.ActiveLoadingUI(true, string.Empty);

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_FINAL);
        NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
        byte last = (LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_AgainLastSeason == false) ? (byte)0:(byte)1;
        NETMANAGER.Write.Serialize(last);
        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// Tells the server that the client has entered a game scene; sent once during Initialize.
    /// </summary>
    void _NOTIFY_GAME_SCENE()
    {
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
        NETMANAGER.Write.Serialize((byte)E_SERVER_GAME_SCENE.eGS_GAME);	// Scene NUMBER
        NETMANAGER.Write.SerializeEnd();
    }

    void OnGUI()
	{
		Utility.OnGUI();
	}

}
