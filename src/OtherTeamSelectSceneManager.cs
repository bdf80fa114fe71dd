/*
 * Runs the scene where the opponent team is chosen before a game, in league, network battle or
 * practice mode. Start calls Initialize once. Initialize finds the level and net managers,
 * registers itself for server replies, builds the scene UI and then branches on GlobalData flags.
 * League mode reads the opponent from the stored round schedule. Network battle sends a scene
 * notice and enemy-info requests, and OnReceiveServerMessage handles the replies and fills the
 * match panel. Practice mode lists teams for the player to pick, and OnSelectCompleteButton stores
 * the chosen setup and pushes the play-setting scene.
 */
using UnityEngine;
using System.Collections.Generic;


// <<<<<<< 타 팀 선택 화면 매니저 >>>>>>>
public class OtherTeamSelectSceneManager : MonoBehaviourExtend, INetwork {


    // ***********************************************************
    // ***********************************************************
    private bool m_bInitialize;
    /// <summary>
    /// Set once in Initialize from the scene object named "LevelManager". It is the source of game
    /// data storage, the UI manager and scene pushes.
    /// </summary>
    private s_LevelManager LEVEL_MANAGER;
    /// <summary>
    /// Built in Initialize rather than assigned in the inspector. Update forwards to it only once
    /// it is non-null.
    /// </summary>
    public OtherTeamSelectSceneUI m_SceneUI;
    /// <summary>
    /// Found in Initialize and handed this object through SetInterface, which is how
    /// A_BATTLE_ENEMY_INFO replies reach OnReceiveServerMessage.
    /// </summary>
    private s_NetManager NETMANAGER;


    // ***********************************************************
    // ***********************************************************
    public OtherTeamSelectSceneManager()
    {
    }
    /// <summary>
    /// Reports the other-team-select manager type as this controller's class type.
    /// </summary>
    public override int GetClassType() {
        return (int)GAMEMANAGER_TYPE.eGMT_OTHER_TEAM_SELECT;
    }
    void Start()
    {
        // Unity calls Start once the component is enabled, so setup happens on the first frame
        // rather than at construction.
        Initialize();
    }
    void Initialize()
    {
        // The flag is set before any work is done. A second call returns at once, even if the
        // first call stopped early on a UI failure.
        if (true == m_bInitialize)
        {
            return;
        }
        m_bInitialize = true;

        GameObject LEVEL_MANAGER_Object = GameObject.Find("LevelManager");
        if (LEVEL_MANAGER_Object)
        {
            LEVEL_MANAGER = LEVEL_MANAGER_Object.GetComponent<s_LevelManager>( );
        }

        GameObject NETMANAGER_Object = GameObject.Find( "NetManager" );
        if ( NETMANAGER_Object )
        {
            NETMANAGER = NETMANAGER_Object.GetComponent<s_NetManager>( );
            // Registration happens before any request is sent below, so the first enemy-info reply
            // already has a handler.
            NETMANAGER.SetInterface(this);
        }
        // Publishes the level manager globally. OnReceiveServerMessage later reads the item table
        // through GlobalData.GetLevelManager.
        GlobalData.SetLevelManager(LEVEL_MANAGER);

        m_SceneUI = new OtherTeamSelectSceneUI();
        // On failure it logs and returns. The UI is then not registered with the game UI manager,
        // no mode is set up and no menu music starts.
        if (false == m_SceneUI.Initialize(this))
        {
            Debug.LogError(" OtherTeamSelectSceneManager Initialize Failed!! ");
            return;
        }
        LEVEL_MANAGER.m_GameUIManager.SetSceneUI(m_SceneUI);


        // 자신의 팀을 못찾으면 기본 롯데로 셋팅한다.
        if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == 0)
        {
            // This runs before the mode branch, so every mode below works with a nonzero team UID.
            LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_LOTTE);
        }

		if (GlobalUIManager.Instance != null) {
			GlobalUIManager.Instance.SceneChangeSetting();
		}

        // League mode is checked first, so it wins when both flags are set. With neither flag set,
        // the scene runs in practice mode.
        if (true == GlobalData.g_bLeagueMode)
        {
            // 리그 모드
            SetLeagueModeInfo();
        }
        else if (true == GlobalData.g_bNetworkBattleMode)
        {
            // 통신 대전
            _NOTIFY_BATTLE_SCENE();
            // The loading overlay stays up until the enemy-info reply is handled in the second
            // branch of OnReceiveServerMessage, which hides it.
            GameUI.ActiveLoadingUI(true, "");

            // 초기값을 셋팅한다.
            SetNetworkBattleModeInfo(0, 0, 0, 0);

            // On first entry the player's own record is unknown, so the first request asks for it.
            // Its reply stores the record and then sends the opponent request, which makes two
            // round trips. Later entries skip straight to the opponent request.
            if (false == GlobalData.g_MyInfoSet)
            {
                _REQ_BATTLE_ENEMY_INFO_ME();
            }
            else
            {
                _REQ_BATTLE_ENEMY_INFO();
            }
        }
        else
        {
            // Practice mode fills the selectable team list, shows the player's team and sets the
            // opponent progress for the player's home park before starting the tutorial.
            m_SceneUI.SetTeamList();

            // 자신의 팀 정보를 셋팅한다.
            m_SceneUI.SetMyTeam();


            // ********************************************************
            // 자신의 구장에 맞는 상대팀 셋팅
            m_SceneUI.SetHomeTeamProgress(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID);


            GlobalData.GetTutorialManager().ActiveTutorial((int)TutorialList.TL_OtherTeamSelect, false);
        }
      

		// Menu music starts in every mode once UI setup has succeeded.
		BGMManager.Instance.PlayMenuBGM( );
    }

    // ***********************************************************
    // 게임의 주요 씬 이동을 통보한다. ( 대전 )
    // ***********************************************************
    void _NOTIFY_BATTLE_SCENE()
    {
        // With no writer available, the notice is skipped and nothing is sent.
        if (null != NETMANAGER.Write)
        {
            // SerializeStart and SerializeEnd frame the packet, and the fields between them are
            // written in the order the server reads them. Here that is a single scene code byte.
            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);

            NETMANAGER.Write.Serialize((byte)E_SERVER_GAME_SCENE.eGS_BATTLE);

            NETMANAGER.Write.SerializeEnd();
        }
    }

    // ***********************************************************
    // ***********************************************************
    void _REQ_BATTLE_ENEMY_INFO_ME()
    {
        if (null != NETMANAGER.Write)
        {
            // The byte describes the player's own side: 1 for home, 2 for away. It is paired with
            // the player's own game index, so the server returns the player's record.
            byte bHomeGround = 1;		// 자신이 홈팀인 경우 : 1
            if (false == GlobalData.g_bMyHomeGround)
            {
                bHomeGround = 2;		// 자신이 어웨이팀인 경우 : 2
            }

            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_ENEMY_INFO);
            NETMANAGER.Write.Serialize(bHomeGround);
            NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nGameIndex);
            NETMANAGER.Write.SerializeEnd();
        }
    }

    // ***********************************************************
    // ***********************************************************
    void _REQ_BATTLE_ENEMY_INFO()
    {
        if (null != NETMANAGER.Write)
        {
            // The same packet as the own-info request, but it describes the opponent, so the byte
            // is inverted. When the player is home, it sends 2 with the enemy's game index. When
            // the player is away, it sends 1.
            byte bHomeGround = 2;		// 상대팀이 어웨이팀인 경우 : 2
            if (false == GlobalData.g_bMyHomeGround)
            {
                bHomeGround = 1;		// 상대팀이 홈팀인 경우 : 1
            }

            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_ENEMY_INFO);
            NETMANAGER.Write.Serialize(bHomeGround);
            NETMANAGER.Write.Serialize(GlobalData.g_BattleEnemyGameIndex);
            NETMANAGER.Write.SerializeEnd();
        }
    }


    // ***********************************************************
    // ***********************************************************
    public override void RJoystickOnPress(RJoyStick stick)
    {
        // The joystick, UI event, report and motion callbacks all return without acting. This
        // scene is driven only by its button handlers and by network replies.
        return;
    }

    public override void RJoyStickOnRelease(RJoyStick stick)
    {
        return;
    }

    public override void RJoyStickOnChange(RJoyStick stick)
    {
        return;
    }

    public override void OnUIEvent(GameObject go, POINTER_INFO pInfo)
    {
        return;
    }

    public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go)
    {
        return;
    }

    public override void OnMotionComplete( GameObject go, PLAYER_MOTION2 motion )
    {
        return;
    }
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
    {
        return;
    }


    // ***********************************************************
    // 업데이트 루틴
    // ***********************************************************
    void Update()
    {
        // Runs every frame. It forwards to the scene UI only once Initialize has created it.
        if (null != m_SceneUI)
        {
            m_SceneUI.Update();
        }
    }


    // *******************************************************************************
    // 선택 완료
    // ***********************************************************************************
    void OnSelectCompleteButton( )
    {
        // The practice setup runs only when neither league nor network battle mode is on.
        if (false == GlobalData.g_bLeagueMode
            && false == GlobalData.g_bNetworkBattleMode)
        {
            // 연습 모드
            GlobalData.g_OtherTeamUID = m_SceneUI.m_SelectTeamUID;

            // Slot 1 of the exercise list takes the player's team and slot 0 the chosen opponent,
            // both before the player data is loaded.
            LEVEL_MANAGER.m_GameDataStorage.m_ExercisePlayTeamPlayerList[1].m_teamUID = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;
            LEVEL_MANAGER.m_GameDataStorage.m_ExercisePlayTeamPlayerList[0].m_teamUID = GlobalData.g_OtherTeamUID;

            // 선수 데이터를 가져온다.
            LEVEL_MANAGER.m_GameDataStorage.EntryTeamPlayerData();

            // 자신의 팀 선수의 스테미나를 다 채운다.
            LEVEL_MANAGER.m_GameDataStorage.TeamPlayerFullStamina();

            // 선수 데이터를 기록한다.
            LEVEL_MANAGER.m_GameDataStorage.WriteTeamPlayerData();

            // 튜토리얼
            GlobalData.g_bTestMode = false;
        }

        // ======================= [ 이벤트 경기 보상 ] =======================
        if (true == GlobalData.g_bNetworkExhibition)
        {
            // [ 주의 ] 캐릭터를 마스캐릭터 버전으로만 변경하게되면 조건 스탯에 대한 적용이 풀릴 수 있으므로,
            // 아예 새로 초기화 시켜준다.
            PlayerCard[] cards;
            // For exhibition matches, in any mode, every equipped batter card is rebuilt from its
            // base info. Stamina and max stamina are both set to the common strength, and a new
            // random condition is drawn.
            LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetEquipBatterCardList(out cards);
            for (int i = 0; i < cards.Length; i++)
            {
                // 기본 스테미나를 구한다.
                BPlayerCardBaseInfo cardBase = new BPlayerCardBaseInfo();
                cardBase.initialize(cards[i].GetCardID());
                cards[i].SetStamina(cardBase.GetCommonStrength());
                cards[i].SetMaxStamina(cardBase.GetCommonStrength());
                cards[i].SetExCondition(cardBase.GetRandomCondition());
            }
            // The same reset is applied to every equipped pitcher card, reusing the out array.
            LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetEquipPitcherCardList(out cards);
            for (int i = 0; i < cards.Length; i++)
            {
                // 기본 스테미나를 구한다.
                BPlayerCardBaseInfo cardBase = new BPlayerCardBaseInfo();
                cardBase.initialize(cards[i].GetCardID());
                cards[i].SetStamina(cardBase.GetCommonStrength());
                cards[i].SetMaxStamina(cardBase.GetCommonStrength());
                cards[i].SetExCondition(cardBase.GetRandomCondition());
            }
            // ----------------------------------------------
        }
        // ============================================================================================



        LEVEL_MANAGER.PushScene(GameScene.PlaySettingScene, false);
    }


    // ***********************************************************
    // ***********************************************************
    void OnLevelSelect( )
    {
        // Applies the team selection again, using the index currently held by the scene UI.
        m_SceneUI.SetTeamSelect( m_SceneUI.m_SeletTeamIndex );
    }
    #region INetwork Members

    /// <summary>
    /// Connection changes need no handling in this scene.
    /// </summary>
    public void OnConnectServer()
    {

    }

    public void OnDisconnectServer()
    {

    }

    /// <summary>
    /// Only A_BATTLE_ENEMY_INFO is handled. Every other protocol type is ignored here.
    /// </summary>
    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
        switch (pType)
        {
            case PROTOCAL_TYPE.A_BATTLE_ENEMY_INFO:
                {
                    // Fields are read in the server's order: home/away byte, rank, wins, losses,
                    // draws, uniform item ID. Any change must keep this order.
                    byte OtherTeamHomeAway = NETMANAGER.Read.ReadByte();

                    int OtherTeamRank = NETMANAGER.Read.ReadInt32( );
                    int OtherTeamWin = NETMANAGER.Read.ReadInt32( );
                    int OtherTeamLose = NETMANAGER.Read.ReadInt32( );
                    int OtherTeamDraw = NETMANAGER.Read.ReadInt32( );

                    int OtherTeamUniformItemID = NETMANAGER.Read.ReadInt32( );

                    // While the own record is still unset, the reply is taken as the answer to the
                    // own-info request. It is stored, and the opponent request follows.
                    if (false == GlobalData.g_MyInfoSet)
                    {
                        GlobalData.g_MyInfoSet = true;

                        // The match count is the sum of results. For example, 10 wins, 5 losses
                        // and 2 draws store 17. The ints are cast to uint.
                        GlobalData.g_MyMatchCount = (uint)(OtherTeamWin + OtherTeamLose + OtherTeamDraw);
                        GlobalData.g_MyRanking = (uint)OtherTeamRank;
                        GlobalData.g_MyWin = (uint)OtherTeamWin;
                        GlobalData.g_MyLose = (uint)OtherTeamLose;
                        GlobalData.g_MyDraw = (uint)OtherTeamDraw;

                        _REQ_BATTLE_ENEMY_INFO();
                    }
                    else
                    {
                        // ************ [ 갱신 ] ************
                        // 서버에서 ITEM ID 를 보내주기로 해서 EFFECT 쪽만 쓰게 되었다.
                        GlobalData.g_OpponentUniformItemID = (uint)OtherTeamUniformItemID;
                        // The uniform ID is reset to 0, so it stays 0 unless a matching table
                        // entry is found below.
                        GlobalData.g_OpponentUniformID = 0;

                        if (0 != OtherTeamUniformItemID)
                        {
                            BItemTBL TBLItem = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
                            ItemInfo TBLInfo = null;
                            // An item ID missing from the table is logged, and the uniform ID
                            // stays 0.
                            if (false == TBLItem.FindFromTBL(GlobalData.g_OpponentUniformItemID, out TBLInfo))
                            {
                                Debug.LogError("GetUniformID BItemTBL ID not Exist!! ID : " + GlobalData.g_OpponentUniformItemID);
                            }
                            else
                            {
                                // 유니폼만 가능하다!
                                if (ItemInfo.E_ITEM_CATEGORY.E_UNIFORM == TBLInfo.ItemCategory &&
                                    ItemInfo.E_EFFECT_CATEGORY.E_UNIFORM == TBLInfo.EffectCategory)
                                {
                                    // Only an item whose item category and effect category are
                                    // both uniform contributes. Its effect value becomes the
                                    // opponent's uniform ID.
                                    GlobalData.g_OpponentUniformID = TBLInfo.EffectValue;
                                }
                            }
                        }
                        // ****************************************************

                        GameUI.ActiveLoadingUI(false, "");
                        // The arguments are passed as rank, win, draw, lose to match the setter's
                        // parameter order, although the reply sends losses before draws.
                        SetNetworkBattleModeInfo((uint)OtherTeamRank, (uint)OtherTeamWin, (uint)OtherTeamDraw, (uint)OtherTeamLose);
                    }
                }
                break;
            default:
                break;
        }
    }

    #endregion

    // ***********************************************************
    // [ 리그 모드 ] 상대팀을 셋팅한다.
    // ***********************************************************
    void SetLeagueModeInfo()
    {
        // The round index selects from both the post-season series and the regular round table. In
        // post-season, both pitcher rotation values passed to SetMatchInfo are the round modulo 5,
        // so round 7 gives 2.
        int iCurRound = LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound;

        if (true == LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasion)
        {
            // 포스트시즌
            // 포스트시즌 데이터에서 팀 정보를 가져온다.
            List<TeamRoundInfo> CurBattleInfo = LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonInfo.GetThisSeries();

            // If the player's team is neither home nor away in this series entry, the opponent and
            // home-ground globals keep their earlier values. Match info is still shown.
            if( LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == CurBattleInfo[ iCurRound ].m_homeTeam )
            {
                GlobalData.g_OtherTeamUID = CurBattleInfo[iCurRound].m_awayTeam;
                GlobalData.g_bMyHomeGround = true;
            }
            else if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == CurBattleInfo[iCurRound].m_awayTeam)
            {
                GlobalData.g_OtherTeamUID = CurBattleInfo[iCurRound].m_homeTeam;
                GlobalData.g_bMyHomeGround = false;
            }

            // ( 선발 투수는 때가 되면 여기를 봐서 정보를 셋팅하는지 결정한다.
            m_SceneUI.SetMatchInfo(iCurRound, 
                                   CurBattleInfo[iCurRound].m_homeTeam, 
                                   CurBattleInfo[iCurRound].m_awayTeam,
                                   iCurRound % 5,
                                   iCurRound % 5 );
        }
        else
        {
            // 포스트시즌 이전
            for (int i = 0; i < 4; i++)
            {
                // Regular season scans the first four match-ups of the round. The first one that
                // contains the player's team sets the opponent, the home flag and the match info.
                // If none matches, nothing is set.
                TeamRoundInfo TRInfo = LEVEL_MANAGER.m_GameDataStorage.m_RoundInfo[iCurRound].m_TeamRoundInfo[i];
                if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == TRInfo.m_homeTeam)
                {
                    GlobalData.g_OtherTeamUID = TRInfo.m_awayTeam;
                    GlobalData.g_bMyHomeGround = true;

                    // ( 선발 투수는 때가 되면 여기를 봐서 정보를 셋팅하는지 결정한다.
                    m_SceneUI.SetMatchInfo(iCurRound, 
                                           TRInfo.m_homeTeam, 
                                           TRInfo.m_awayTeam,
                                           TRInfo.m_homeTeamPitcherRot,
                                           TRInfo.m_awayTeamPitcherRot);
                    // Stops at the first match-up found, so later entries cannot overwrite it.
                    break;
                }
                else if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == TRInfo.m_awayTeam)
                {
                    GlobalData.g_OtherTeamUID = TRInfo.m_homeTeam;
                    GlobalData.g_bMyHomeGround = false;

                    // ( 선발 투수는 때가 되면 여기를 봐서 정보를 셋팅하는지 결정한다.
                    m_SceneUI.SetMatchInfo(iCurRound, 
                                           TRInfo.m_homeTeam, 
                                           TRInfo.m_awayTeam,
                                           TRInfo.m_homeTeamPitcherRot,
                                           TRInfo.m_awayTeamPitcherRot);
                    break;
                }
            }
        }
    }

    // ***********************************************************
    // [ 네트워크 대전 모드 ] 우리팀 상대팀을 셋팅한다.
    // ***********************************************************
    void SetNetworkBattleModeInfo(uint OtherTeamRank, uint OtherTeamWin, uint OtherTeamDraw, uint OtherTeamLose)
    {
        // The home team is always passed first, so the player's fields come first when the player
        // is home and second when away.
        if (true == GlobalData.g_bMyHomeGround)
        {
            // The player's team takes the home slot, with its stored global record. The opponent
            // uses the values from the reply, which are zeros before it arrives.
            m_SceneUI.SetNetworkBattleModeMatchInfo(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID,
                                                    LEVEL_MANAGER.m_GameDataStorage.m_NetworkOtherTeamData.m_teamUID,
                                                    LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamName,
                                                    GlobalData.g_MyRanking,
                                                    GlobalData.g_MyWin,
                                                    GlobalData.g_MyDraw,
                                                    GlobalData.g_MyLose,
                                                    LEVEL_MANAGER.m_GameDataStorage.m_NetworkOtherTeamData.m_teamName,
                                                    OtherTeamRank,
                                                    OtherTeamWin,
                                                    OtherTeamDraw,
                                                    OtherTeamLose);

            // 우리껀 홈이니 홈 활성화 시키자~
            m_SceneUI.SetActvieMyTeamHome(true);
        }
        else
        {
            // The opponent takes the home slot, and the player's global record fills the away
            // side.
            m_SceneUI.SetNetworkBattleModeMatchInfo(LEVEL_MANAGER.m_GameDataStorage.m_NetworkOtherTeamData.m_teamUID,
                                                    LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID,
                                                    LEVEL_MANAGER.m_GameDataStorage.m_NetworkOtherTeamData.m_teamName,
                                                    OtherTeamRank,
                                                    OtherTeamWin,
                                                    OtherTeamDraw,
                                                    OtherTeamLose,
                                                    LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamName,
                                                    GlobalData.g_MyRanking,
                                                    GlobalData.g_MyWin,
                                                    GlobalData.g_MyDraw,
                                                    GlobalData.g_MyLose);

            // 우리껀 원정이니 원정 활성화 시키자~
            m_SceneUI.SetActvieMyTeamAway(true);
        }
    }


    // ***********************************************************
    // ***********************************************************
    void OnGUI( )
    {
        // Unity calls OnGUI for every GUI event, and each call is passed on to the shared utility
        // drawing.
        Utility.OnGUI( );
    }
}
