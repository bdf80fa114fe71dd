/*
 * Drives the pre-game setup screen, where the player picks a stadium, home and away starting
 * pitchers, difficulty, an insurance item and a league play type, then starts a match. Initialize
 * runs once from Start. It registers this object with the level and network managers, builds the
 * PlaySettingSceneUI and applies defaults chosen by the GlobalData flags for league mode, network
 * battle mode or other modes. Button handlers write the choices into fields and GlobalData. The
 * play and start handlers send R_GAME_START or R_BATTLE_START, and OnReceiveServerMessage reads
 * the matching reply before items are consumed and the scene changes. Network battle exhibitions
 * skip the server and start directly.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Registers itself as the INetwork handler of s_NetManager in Initialize, so server replies reach
/// OnReceiveServerMessage.
/// </summary>
public class PlaySettingSceneManager : MonoBehaviourExtend, INetwork
{
    /// <summary>
    /// Set on the first Initialize call, so a second call returns at once and does not rebuild the
    /// UI or resend the scene notification.
    /// </summary>
    private bool                                m_bInitialize = false;
    private s_LevelManager                      LEVEL_MANAGER = null;
    private s_NetManager                        NETMANAGER = null;

    public PlaySettingSceneUI                   m_SceneUI = null;

    // 선택된 구장 인덱스
    private int                                 m_SelectStadiumIdx = 0;

    // 구장 정보
    private uint                                m_SelectStadium = 0;
    /// <summary>
    /// Ground table rows keyed by ground UID, read from the common ground table in Initialize. Both
    /// SelectGround and SelectGroundByID look grounds up here.
    /// </summary>
    private Dictionary<uint, BCommonGround> m_GroundData;
    /// <summary>
    /// Ground UIDs in the dictionary's enumeration order. m_SelectStadiumIdx indexes this list, so
    /// Next/Prev and the random pick in OnPlayButton all follow this order.
    /// </summary>
    private List<uint>                          m_GroundUID = new List<uint>();
    /// <summary>
    /// Play type set by the AI/All/Auto/Chance/Attack buttons. League mode starts it at eGPT_ALL,
    /// and StartGame branches on it after a successful league start reply.
    /// </summary>
    private eGAME_PLAY_TYPE                     m_MenuType;

    // 보험 아이템.
    private uint                                m_InsuranceItemUID;
    /// <summary>
    /// True once the insurance popup's OK was pressed. OnStartButton then sends m_InsuranceItemUID,
    /// and the item is decreased only when the league start reply returns a positive item result.
    /// </summary>
    private bool                                m_bUseInsuranceItem = false;

    /// <summary>
    /// Hard difficulty flag toggled by OnPlaylevelToggleBtn. It is stored in the local game data
    /// before the start request, and OnStartButton sends it as the second int of R_GAME_START.
    /// </summary>
    private bool                                m_bPlayLevelHard = false;

    // 승리기회 아이템
    private bool                                m_bChancePlayPopup = false;

    // [2015/07/20] 내 팀이 랜덤으로 선발에 올라갔는가
    private bool                                m_bMyTeamRandom = false;

    // [2015/09/09] 커몬 텍스트
    private BCommonStringTBL                    m_CommonStringTBL = null;

    // [2015/10/16] 대전모드 경기권 아이템
    private uint                                m_BattleTicket = 0;
    /// <summary>
    /// Set when R_BATTLE_START is sent and cleared only when A_BATTLE_START returns a non-zero
    /// result. A successful reply leaves it set while StartBattleModeGame loads LoadingScene.
    /// </summary>
    private bool                                m_bCheckPacketSend = false;

    public override int GetClassType()
    {
        return 15;
    }

    /// <summary>
    /// Unity calls Start once before the first Update; all setup happens in Initialize.
    /// </summary>
    void Start()
    {
        Initialize();
    }

    void Initialize()
    {
        if (m_bInitialize == true)
        {
            return;
        }

        m_bInitialize = true;

        // GameObject.Find returns null when no object has this name, and LEVEL_MANAGER then stays
        // null.
        var LevelObject = GameObject.Find("LevelManager");

        if (LevelObject)
        {
            LEVEL_MANAGER = LevelObject.GetComponent<s_LevelManager>();
        }

        var obj = GameObject.Find("NetManager");
        if (obj) {
            NETMANAGER = obj.GetComponent<s_NetManager>();
            // Registering this object routes server replies to OnReceiveServerMessage.
            NETMANAGER.SetInterface(this);
        }
        // Tells the server which scene is shown. The byte sent depends on g_bNetworkBattleMode.
        _NOTIFY_GAME_SCENE();

        // Stored in GlobalData so other code reaches them through GlobalData.GetLevelManager();
        // the next lines already read the level manager back that way.
        GlobalData.SetLevelManager(LEVEL_MANAGER);
        GlobalData.SetGameManager(this);

        // [2015/09/09] 커몬텍스트 테이블
        m_CommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

        m_SceneUI = new PlaySettingSceneUI();

        // If the UI fails to initialize, the rest of setup is skipped, so no ground, pitcher or
        // item defaults are applied.
        if (m_SceneUI.Initialize(this, null) == false)
        {
            UnityEngine.Debug.LogError(" PlaySettingScene Initialize Failed!! ");
            return;
        }

        LEVEL_MANAGER.m_GameUIManager.SetSceneUI(m_SceneUI);

        // When the stored team UID is 0, a fixed default team UID is written, so later pitcher
        // lookups and start requests have a team to use.
        if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == 0)
        {
            LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_LOTTE);
        }

        // [첫번째 구장으로 초기화]
        var table = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL) as BCommonGroundTBL;
        m_GroundData = table.GetTBL();

        // Copies every ground UID into m_GroundUID, giving the index space used by SelectGround.
        foreach(KeyValuePair<uint, BCommonGround> iter in m_GroundData)
        {
            m_GroundUID.Add(iter.Value.m_UID);
        }

        // Index 0 is selected first in every mode. League and network battle mode then replace it
        // with the home team's ground without changing m_SelectStadiumIdx.
        SelectGround(0);

        // [리그모드는 구장을 홈팀에 맞춘다]
        if (GlobalData.g_bLeagueMode)
        {
            uint nTeamUID = 0;

            // The home team's ground is used: my team's when g_bMyHomeGround is set, otherwise the
            // team in g_OtherTeamUID.
            if (GlobalData.g_bMyHomeGround == true)
            {
                nTeamUID = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;
            }
            else
            {
                nTeamUID = GlobalData.g_OtherTeamUID;

            }

            // [팀 정보 가져옴]
            var tblTeam = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

            BTeam stTeam = null;

            // A missing team row logs and returns, which also skips the item reset, tutorial, UI
            // and BGM steps below.
            if (tblTeam.FindFromTBL(nTeamUID, out stTeam) == false)
            {
                UnityEngine.Debug.LogError("BTeamTBL ID not Exist!! ID : " + nTeamUID);
                return;
            }

            // League mode sets no pitcher defaults here. Only network battle mode and the
            // remaining modes call the pitcher selection handlers.
            SelectGroundByID(stTeam.m_HomeGround);

            // League games start with the full-play type described; the play type buttons can
            // change it.
            m_MenuType = eGAME_PLAY_TYPE.eGPT_ALL;

            m_SceneUI.SetGameTypeDescripstion(m_MenuType);
        }
        else if (GlobalData.g_bNetworkBattleMode) {
            uint nTeamUID = 0;
            if (GlobalData.g_bMyHomeGround == true) {
                nTeamUID = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;
                UnityEngine.GameObject.Find("AwayPitcher1").GetComponent<UIRadioBtn>().controlIsEnabled = false;
                UnityEngine.GameObject.Find("AwayPitcher2").GetComponent<UIRadioBtn>().controlIsEnabled = false;
                UnityEngine.GameObject.Find("AwayPitcher3").GetComponent<UIRadioBtn>().controlIsEnabled = false;
                UnityEngine.GameObject.Find("AwayPitcher4").GetComponent<UIRadioBtn>().controlIsEnabled = false;
                UnityEngine.GameObject.Find("AwayPitcher5").GetComponent<UIRadioBtn>().controlIsEnabled = false;
                UnityEngine.GameObject.Find("AwayPitcher_Rand").GetComponent<UIRadioBtn>().Value = true;
                UnityEngine.GameObject.Find("HomePitcher1").GetComponent<UIRadioBtn>().Value = true;
            }
            else {
                nTeamUID = LEVEL_MANAGER.m_GameDataStorage.m_NetworkOtherTeamData.m_teamUID;
                UnityEngine.GameObject.Find("HomePitcher1").GetComponent<UIRadioBtn>().controlIsEnabled = false;
                UnityEngine.GameObject.Find("HomePitcher2").GetComponent<UIRadioBtn>().controlIsEnabled = false;
                UnityEngine.GameObject.Find("HomePitcher3").GetComponent<UIRadioBtn>().controlIsEnabled = false;
                UnityEngine.GameObject.Find("HomePitcher4").GetComponent<UIRadioBtn>().controlIsEnabled = false;
                UnityEngine.GameObject.Find("HomePitcher5").GetComponent<UIRadioBtn>().controlIsEnabled = false;
                UnityEngine.GameObject.Find("HomePitcher_Rand").GetComponent<UIRadioBtn>().Value = true;
                UnityEngine.GameObject.Find("AwayPitcher1").GetComponent<UIRadioBtn>().Value = true;
            }

            // [팀 정보 가져옴]
            var tblTeam = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

            BTeam stTeam = null;

            if (tblTeam.FindFromTBL(nTeamUID, out stTeam) == false) {
                UnityEngine.Debug.LogError("BTeamTBL ID not Exist!! ID : " + nTeamUID);
                return;
            }

            SelectGroundByID(stTeam.m_HomeGround);

            // These read the radio button states set above, so they must run after those Value
            // assignments.
            OnHomeTeamPitcherSlect();
            OnAwayTeamPitcherSlect();
        }
        else
        {
            // 홈팀 투수 디폴트 체크
            UnityEngine.GameObject.Find("HomePitcher1").GetComponent<UIRadioBtn>().Value = true;
            // The Value assignment just above must come first, because this handler reads which
            // radio button is checked to choose the pitcher.
            OnHomeTeamPitcherSlect();

            // 원정팀 투수 디폴트 체크
            UnityEngine.GameObject.Find("AwayPitcher1").GetComponent<UIRadioBtn>().Value = true;
            OnAwayTeamPitcherSlect();
        }

        // 아이템 디폴트 체크
        OnUseItem_CancleButton();

        // UI 설정
        if (GlobalUIManager.Instance != null)
        {
            // GlobalUIManager may not exist in this scene, so its setup is guarded.
            GlobalUIManager.Instance.SceneChangeSetting();
        }

        // [튜토리얼 - 시작하기 전에 모드 선택]
        if (GlobalData.g_bLeagueMode == false)
        {
            GlobalData.GetTutorialManager().ActiveTutorial(24, false);
        }

        if (GlobalData.g_bNetworkBattleMode)
        {
            // The pitcher UI group is switched by which side this player is on. Outside network
            // battle mode it is left as built.
            m_SceneUI.SetPitcherUIGroupOnOff(GlobalData.g_bMyHomeGround);
        }

        // [2015/07/29] BGM 변경 - 일단 여기만
        BGMManager.Instance.PlayMenuBGM();

        BGMManager.Instance.PlayMenuBGM();
    }

    ///////////////////////////////////////////////////////////////////////////////////////////
    // [2014/12/15] 자동으로 부모클래스에서 
    public override void RJoystickOnPress (RJoyStick stick)
    {    
    }
    
    /// <summary>
    /// These required overrides of MonoBehaviourExtend do nothing in this scene.
    /// </summary>
    public override void RJoyStickOnRelease (RJoyStick stick)
    {}
    
    public override void RJoyStickOnChange (RJoyStick stick)
    {}
    
    public override void OnUIEvent (GameObject go, POINTER_INFO pInfo)
    { }

    public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go)
    { }

    public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
    {}

    public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
    {}
    // [2014/12/15] 자동으로 부모클래스에서 
    ///////////////////////////////////////////////////////////////////////////////////////////
    void Update()
    {
        // m_SceneUI is null until Initialize creates it, so nothing is forwarded before then.
        if (m_SceneUI != null)
        {
            m_SceneUI.Update();
        }
    }

    // [2015/10/16] 대전 스토리 모드 선택
    void OnPlay_NetworkBattleModeButton()
    {
        LEVEL_MANAGER.m_GameDataStorage.m_AISimulationManager.m_IsGameStart = true;
        // Marks the start on m_AISimulationManager, then initializes the network-mode simulator
        // with the home team UID first and the away team UID second; which of the two is mine
        // follows g_bMyHomeGround. The rotations are the pitcher slot indices stored by
        // SetHomeTeamPitcher and SetAwayTeamPitcher.
        if (GlobalData.g_bMyHomeGround)
        {
            LEVEL_MANAGER.m_GameDataStorage.m_AINetworkModeSimulationManager.Initialize(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID, LEVEL_MANAGER.m_GameDataStorage.m_NetworkOtherTeamData.m_teamUID, (int)GlobalData.g_HomeRotation, (int)GlobalData.g_AwayRotation);
        }
        else
        {
            LEVEL_MANAGER.m_GameDataStorage.m_AINetworkModeSimulationManager.Initialize(LEVEL_MANAGER.m_GameDataStorage.m_NetworkOtherTeamData.m_teamUID, LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID, (int)GlobalData.g_HomeRotation, (int)GlobalData.g_AwayRotation);
        }

        // Exhibition battles skip the server request. The next enter point is reset to 0 and the
        // game starts at once, with no ticket sent or consumed.
        if (GlobalData.g_bNetworkExhibition)
        {
            GlobalData.g_BattleNextEnterPoint = 0;
            StartBattleModeGame();
        }
        else
            _REQ_BATTLE_START();
    }

    // 진행하기
    void OnPlayButton()
    {
        // 디폴트 구장 선택
        if (m_SelectStadium == 200000)
        {
            // When the selected ground is the one with UID 200000, another is drawn. Random.Range
            // with int bounds excludes the upper bound, so with 5 grounds this yields an index
            // from 1 to 4.
            int nRandomGround = UnityEngine.Random.Range(1, m_GroundUID.Count);

            m_SelectStadium = m_GroundUID[nRandomGround];

        }

        // g_PlayGround is written before the mode branch, so the battle path also carries the
        // chosen ground.
        GlobalData.g_PlayGround = m_SelectStadium;

        // [대전모드는 게임 수행 부터 하지 않는다.]
        if (GlobalData.g_bNetworkBattleMode)
        {
            // [2015/11/26] 피로도 체크
            if (CheckPlayer() == false)
                OnPlay_NetworkBattleModeButton();
            // Both battle paths end here. With no tired player the battle request has already been
            // sent above; otherwise CheckPlayer's popup later calls OnPlay_NetworkBattleModeButton
            // or OnTeamManagementScene.
            return;
        }

        // [2015/12/3] 게임 횟수 증가
        LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_ExerciseGameCount++;
        LEVEL_MANAGER.m_GameDataStorage.WriteMyTeamData();

        LEVEL_MANAGER.m_GameDataStorage.m_AISimulationManager.m_IsGameStart = true;
        LEVEL_MANAGER.m_GameDataStorage.WriteOnGameData();

        LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_IsExerciseGamePlaing = true;
        // Only the target scene name is set here. LoadingScene itself is loaded by
        // OnReceiveServerMessage once A_GAME_START succeeds outside league mode.
        LEVEL_MANAGER.SetLoadSceneName("HitDefenceLocalScene");

        if (BGMManager.Instance != null)
        {
            BGMManager.Instance.StopMenuBGM();
        }

        if (GlobalUIManager.Instance != null)
        {
            GlobalUIManager.Instance.AllDeactive();
        }

        // [2015/8/3] 운동경기 진행 시 게임레벨 처리
        if (GlobalData.g_bLeagueMode)
        {
            // The difficulty goes into the league slot or the exercise slot of the local game
            // data, depending on the mode, and is saved next.
            LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_IsLeaguePlayLevelHard = m_bPlayLevelHard;
        }
        else
        {
            LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_IsExercisePlayLevelHard = m_bPlayLevelHard;
        }

        LEVEL_MANAGER.m_GameDataStorage.WriteLocalGameData();
        // Both ints are 0 here: no insurance item, and the 0 difficulty value that OnStartButton
        // sends for normal.
        _REQ_GAME_START(0, 0);
    }

    // [2015/10/16] 대전 스토리 모드 선택
    void _NOTIFY_BATTLE_SCENE()
    {
        // Sends the same packet as the battle branch of _NOTIFY_GAME_SCENE, but only when the
        // writer exists.
        if (NETMANAGER.Write != null) {
            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
            NETMANAGER.Write.Serialize((byte)8);
            NETMANAGER.Write.SerializeEnd();
        }
    }

    void _REQ_BATTLE_START()
    {
        // This guards against sending R_BATTLE_START twice, for example on a double tap. Once the
        // flag is set, later calls send nothing until the server answers with a failure.
        if (!m_bCheckPacketSend)
        {
            m_bCheckPacketSend = true;
            // The loading UI shown here is hidden when A_BATTLE_START arrives.
            GameUI.ActiveLoadingUI(true);

            // [2015/10/26] 경기권 아이템 처리
            var tblItem = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
            // Counts the held battle ticket items and writes an item UID into m_BattleTicket. That
            // UID is sent below, and one of it is removed on a successful reply.
            int nCount = LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategoryFirstItemUID(
                ItemInfo.E_EFFECT_CATEGORY.E_BATTLE_TICKET, tblItem, out m_BattleTicket);

            // [2015/10/16] 대전모드 패킷
            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_START);
            // The order and types of these values define the packet body: last season, enemy game
            // index, match UID, revenge flag, then ticket UID. The width of each value follows its
            // C# type through the Serialize overloads.
            NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_usBattleModeLastSeason);
            NETMANAGER.Write.Serialize(GlobalData.g_BattleEnemyGameIndex);
            NETMANAGER.Write.Serialize(GlobalData.g_BattleMatchUID);
            NETMANAGER.Write.Serialize(GlobalData.g_bBattleMode_Revenge);
            NETMANAGER.Write.Serialize(m_BattleTicket);
            NETMANAGER.Write.SerializeEnd();
        }
    }

    ///////////////////////////////////////////////////////////
    // Operation
    // [리그 또는 운동모드 경기 수행 패킷]
    void _REQ_GAME_START(int nInsuranceItemUID, int nChancePlayItemUID)
    {
        // The loading UI is hidden when the A_GAME_START reply is handled.
        GameUI.ActiveLoadingUI(true);

        // Outside league mode my team is always home. This also overwrites the global flag that
        // later code reads.
        if (!GlobalData.g_bLeagueMode)
        {
            GlobalData.g_bMyHomeGround = true;
        }

        byte szHomeTeam;
        byte szAwayTeam;

        // Team bytes are placed by side. With my home ground my team is home and g_OtherTeamUID is
        // away; otherwise the two swap.
        if (GlobalData.g_bMyHomeGround == true)
        {
            szHomeTeam = (byte)Utility.GetTeamUID(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID);
            szAwayTeam = (byte)Utility.GetTeamUID(GlobalData.g_OtherTeamUID);
        }
        else
        {
            szAwayTeam = (byte)Utility.GetTeamUID(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID);
            szHomeTeam = (byte)Utility.GetTeamUID(GlobalData.g_OtherTeamUID);
        }

        // Example: a league away game in round 3 sends home-away 0, game type 1 and play-type byte
        // 3, while an exercise game sends 1, 0 and 0.
        byte szHomeAway = (byte)(GlobalData.g_bMyHomeGround ? 1 : 0);
        byte szGamePlayType = (byte)(GlobalData.g_bLeagueMode ? (int)LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_LeagueRound : 0);

        byte nGameType = 1;
        if (GlobalData.g_bLeagueMode == false)
            nGameType = 0;

        // Body layout: home team, away team, home-away, game type and play type as bytes, then the
        // insurance item UID and the difficulty value as ints.
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAME_START);
        NETMANAGER.Write.Serialize(szHomeTeam);
        NETMANAGER.Write.Serialize(szAwayTeam);
        NETMANAGER.Write.Serialize(szHomeAway);
        NETMANAGER.Write.Serialize(nGameType);
        NETMANAGER.Write.Serialize(szGamePlayType);

        // 리그 경기 시작 관련
        NETMANAGER.Write.Serialize(nInsuranceItemUID);
        NETMANAGER.Write.Serialize(nChancePlayItemUID);


        NETMANAGER.Write.SerializeEnd();

    }


    // 다음 구장
    void OnNextGroundBtn()
    {
        // Wraps past the end: with 5 grounds, index 4 goes to 0.
        m_SelectStadiumIdx++;

        if (m_SelectStadiumIdx >= m_GroundUID.Count)
        {
            m_SelectStadiumIdx = 0;
        }

        SelectGround(m_SelectStadiumIdx);
    }

    // 이전 구장
    void OnPrevGroundBtn()
    {
        // Wraps before the start: index 0 goes to Count-1, which is 4 with 5 grounds. With an
        // empty list this gives -1, which SelectGround rejects.
        m_SelectStadiumIdx--;

        if (m_SelectStadiumIdx < 0)
        {
            m_SelectStadiumIdx = m_GroundUID.Count - 1;
        }

        SelectGround(m_SelectStadiumIdx);
    }

    // 구장 선택
    bool SelectGround(int index)
    {
        // Out-of-range indices return false without touching the UI or the selection.
        if(index < 0 || index >= m_GroundUID.Count)
        {
            return false;
        }

        BCommonGround ground = null;

        // A UID in the list but missing from the dictionary logs and returns false, and
        // m_SelectStadium keeps its old value.
        if(m_GroundData.TryGetValue(m_GroundUID[index], out ground) == false)
        {
            UnityEngine.Debug.LogError("BCommonGroundTBL ID not Exist!! ID : " + m_GroundUID[index]);
            return false;
        }

        m_SceneUI.SetGroundInfo(ground.m_Image, ground.m_String1, ground.m_String2, ground.m_String3, ground.m_String4, ground.m_String5, ground.m_HomeTeam1, ground.m_HomeTeam2);
        // The UID and the index are stored together after the UI shows the ground, so Next/Prev
        // step from the ground on screen.
        m_SelectStadium = m_GroundUID[index];

        m_SelectStadiumIdx = index;

        return true;
    }

    /// <summary>
    /// Selects by ground UID instead of list index. m_SelectStadiumIdx is left as it was, so
    /// Next/Prev continue from the last index-based pick.
    /// </summary>
    bool SelectGroundByID(uint groundID)
    {
        BCommonGround ground = null;

        if (m_GroundData.TryGetValue(groundID, out ground) == false)
        {
            UnityEngine.Debug.LogError("BCommonGroundTBL ID not Exist!! ID : " + groundID);
            return false;
        }

        m_SceneUI.SetGroundInfo(ground.m_Image, ground.m_String1, ground.m_String2, ground.m_String3, ground.m_String4, ground.m_String5, ground.m_HomeTeam1, ground.m_HomeTeam2);
        m_SelectStadium = groundID;
        return true;
    }

    // [2015/10/16] 스토리 씬으로 이동
    void _NOTIFY_GAME_SCENE()
    {
        // The byte after N_GAME_SCENE differs between network battle mode and all other modes.
        if (GlobalData.g_bNetworkBattleMode)
        {
            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
            NETMANAGER.Write.Serialize((byte)8);
            NETMANAGER.Write.SerializeEnd();
        }
        else
        {
            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
            NETMANAGER.Write.Serialize((byte)4);
            NETMANAGER.Write.SerializeEnd();
        }
    }

    void OnAIPlayButton()
    {
        // Each play type button only records the type and refreshes its description. Nothing is
        // sent until a start button is pressed, and StartGame reads the type when the reply
        // arrives.
        m_MenuType = eGAME_PLAY_TYPE.eGPT_AI;
        m_SceneUI.SetGameTypeDescripstion(m_MenuType);
    }

    void OnAllPlayButton()
    {
        m_MenuType = eGAME_PLAY_TYPE.eGPT_ALL;
        m_SceneUI.SetGameTypeDescripstion(m_MenuType);
    }

    void OnAutoPlayButton()
    {
        m_MenuType = eGAME_PLAY_TYPE.eGPT_AUTO;
        m_SceneUI.SetGameTypeDescripstion(m_MenuType);
    }

    void OnChancePlayButton()
    {
        m_MenuType = eGAME_PLAY_TYPE.eGPT_CHANCE;
        m_SceneUI.SetGameTypeDescripstion(m_MenuType);
    }

    void OnAttackPlayButton()
    {
        m_MenuType = eGAME_PLAY_TYPE.eGPT_ATTACK;
        m_SceneUI.SetGameTypeDescripstion(m_MenuType);
    }

    void StartGame()
    {
        // The chosen type is handed to the league simulator, and this scene and the opponent
        // selection scene are removed from the level manager before any scene change.
        LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_Type = m_MenuType;
        LEVEL_MANAGER.DeleteScene(GameScene.OtherTeamSelectScene);
        LEVEL_MANAGER.DeleteScene(GameScene.PlaySettingScene);

        // League games save player condition and copy team player, rank and card record data to
        // temp files before play.
        if (GlobalData.g_bLeagueMode)
        {
            LEVEL_MANAGER.m_GameDataStorage.CalcLeagueTeamPlayerCondition();
            LEVEL_MANAGER.m_GameDataStorage.WriteLeagueTeamPlayerData();
            LEVEL_MANAGER.m_GameDataStorage.LeaugueTeamPlayerDataCopy_ToTempFile();
            LEVEL_MANAGER.m_GameDataStorage.LeagueRankDataCopy_ToTempFile();
            LEVEL_MANAGER.m_GameDataStorage.MyTeamPlayerCardRecordCopy_ToTempFile();
        }

        // AI 모드 처리
        switch (m_MenuType)
        {
            // eGPT_ALL and eGPT_ATTACK play with text broadcast off. The eGPT_CHANCE and eGPT_AI
            // branch below differs only in turning it on.
            case eGAME_PLAY_TYPE.eGPT_ALL:
            case eGAME_PLAY_TYPE.eGPT_ATTACK:

                LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_TextBroadCast = false;                
                LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_IsGameStart = true;

                // The start flag is saved with WriteOnLeagueGameData before the local game data
                // marks a league game as in progress.
                LEVEL_MANAGER.m_GameDataStorage.WriteOnLeagueGameData();

                LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_IsLeagueGamePlaing = true;
                
                LEVEL_MANAGER.m_GameDataStorage.WriteLocalGameData();
                
                if (BGMManager.Instance != null)
                {
                    BGMManager.Instance.StopMenuBGM();
                }
                
                if (GlobalUIManager.Instance != null)
                {
                    GlobalUIManager.Instance.AllDeactive();
                }

                LEVEL_MANAGER.SetLoadSceneName("HitDefenceLocalScene");

                // LoadingScene is loaded next, with HitDefenceLocalScene set just before as its
                // target.
                UnityEngine.Application.LoadLevel("LoadingScene");

                break;

            case eGAME_PLAY_TYPE.eGPT_CHANCE:
            case eGAME_PLAY_TYPE.eGPT_AI:
                
                
                LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_TextBroadCast = true;
                LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_IsGameStart = true;               

                LEVEL_MANAGER.m_GameDataStorage.WriteOnLeagueGameData();

                LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_IsLeagueGamePlaing = true;				
				LEVEL_MANAGER.m_GameDataStorage.WriteLocalGameData();
				
				if (BGMManager.Instance != null)
				{
					BGMManager.Instance.StopMenuBGM();
				}
				
				if (GlobalUIManager.Instance != null)
				{
					GlobalUIManager.Instance.AllDeactive();
				}

				LEVEL_MANAGER.SetLoadSceneName("HitDefenceLocalScene");
				
				UnityEngine.Application.LoadLevel("LoadingScene");
				
				break;
				
			// Auto play loads no game scene. It turns on auto play in the mission manager and
			// pushes the post-season or the regular league result scene. Other m_MenuType values
			// leave the switch with no scene change.
			case eGAME_PLAY_TYPE.eGPT_AUTO:
				GlobalData.GetLevelManager().m_MissionManager.SetAutoPlay(true);
				if(LEVEL_MANAGER.m_GameDataStorage.m_LeagueData.m_PostSeasion == true)
				{
					LEVEL_MANAGER.PushScene(GameScene.PostSeasonMatchResultScene);
				}
				else
				{
					LEVEL_MANAGER.PushScene(GameScene.LeagueMatchResultScene);
				}
                
                break;
        }
    }

    /// <summary>
    /// Starts a network battle locally. The league simulator type is set to eGPT_AI, the
    /// network-mode simulator gets text broadcast and its start flag, and the scene goes through
    /// LoadingScene to HitDefenceLocalScene. Unlike StartGame, no local game data is written here.
    /// </summary>
    void StartBattleModeGame()
    {
        LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_Type = eGAME_PLAY_TYPE.eGPT_AI;
        LEVEL_MANAGER.DeleteScene(GameScene.OtherTeamSelectScene);
        LEVEL_MANAGER.DeleteScene(GameScene.PlaySettingScene);

        LEVEL_MANAGER.m_GameDataStorage.m_AINetworkModeSimulationManager.m_TextBroadCast = true;
        LEVEL_MANAGER.m_GameDataStorage.m_AINetworkModeSimulationManager.m_IsGameStart = true;

        if (BGMManager.Instance != null)
        {
            BGMManager.Instance.StopMenuBGM();
        }
        
        if (GlobalUIManager.Instance != null)
        {
            GlobalUIManager.Instance.AllDeactive();
        }

        LEVEL_MANAGER.SetLoadSceneName("HitDefenceLocalScene");

        UnityEngine.Application.LoadLevel("LoadingScene");
    }

    // 게임 난이도 설정
    void OnPlaylevelToggleBtn()
    {
        // Button state 1 means hard. Each press flips between 1 and 0 and keeps m_bPlayLevelHard
        // and the button text in step.
        if (m_SceneUI.GetPlayLevelBtnState() == 1)
        {
            m_bPlayLevelHard = false;
            m_SceneUI.SetPlayLevelBtnState(0);
            m_SceneUI.SetPlayLevelBtnText(false);
        }
        else
        {
            m_bPlayLevelHard = true;
            m_SceneUI.SetPlayLevelBtnState(1);
            m_SceneUI.SetPlayLevelBtnText(true);
        }
    }

    // 보험 아이템 사용 
    void OnInsuranceButton()
    {

		// Insurance is offered only in league mode; elsewhere the button does nothing.
		if( !GlobalData.g_bLeagueMode )
		{
			return;
		}

        m_SceneUI.ShowUseItemPopup (true);
        // Clearing m_bChancePlayPopup marks the shared item popup as the insurance popup, which
        // decides what Buy and Cancel do.
        m_bChancePlayPopup = false;

        var tblItem = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
        // Returns how many league insurance items are held and writes an item UID into
        // m_InsuranceItemUID, which OnStartButton later sends.
        int nItemCount = LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_LEAGUE_INSURANCE, tblItem , out m_InsuranceItemUID);

        var tblString = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        m_SceneUI.SetUseItemTitle(tblString.GetString(220347));
        m_SceneUI.SetUseItemDesc(tblString.GetString(220348));
        m_SceneUI.SetUseItemName(tblString.GetString(220347));
        m_SceneUI.SetUseItemWarning( string.Empty );
        // The count line is one string, then the number, then another string; with 2 items it
        // reads prefix + "2" + suffix.
        m_SceneUI.SetUseItemCount( tblString.GetString(220223) + nItemCount + tblString.GetString(220224) );

        // OK is enabled only when at least one item is held, so the popup cannot set
        // m_bUseInsuranceItem with zero items.
        if (nItemCount > 0)
        {
            m_SceneUI.SetUseItemEnableOKButton(true);
        }
        else
        {
            m_SceneUI.SetUseItemEnableOKButton(false);
        }
    }

    void OnUseItem_BuyButton()
    {
        if (m_bChancePlayPopup == true)
        {
            // The shop jump target depends on which popup is open; ShopScene is pushed in both
            // cases.
            LEVEL_MANAGER.SetShopJump(3, 3300015);
        }
        else
        {
            LEVEL_MANAGER.SetShopJump(3, 3300012);
        }

        LEVEL_MANAGER.PushScene(GameScene.ShopScene);
    }

    // 확인 버튼.
    void OnUseItem_OKButton()
    {
        m_SceneUI.ShowUseItemPopup (false);
        // This only marks the choice; the item is removed later, when the league start reply
        // reports it. The mission record is added now, at confirmation.
        m_bUseInsuranceItem = true;
        m_SceneUI.SetInsuranceButtonState(1);
        m_SceneUI.SetInsuranceButtonText(true);

        LEVEL_MANAGER.m_MissionManager.AddSystemMissionRecord( MISSION_SYSTEM_RECORD_TYPE.USED_GAMEINSURANCE , 1 , true );
    }

    // 취소 버튼.
    void OnUseItem_CancleButton()
    {
        m_SceneUI.ShowUseItemPopup (false);

        // With the chance popup, closing leaves the insurance choice as it was; otherwise the
        // choice and its button are reset to off. Initialize calls this method to set that off
        // state.
        if (m_bChancePlayPopup == true)
        {
            return;
        }

        m_bUseInsuranceItem = false;
        m_SceneUI.SetInsuranceButtonState(0);
        m_SceneUI.SetInsuranceButtonText((bool)false);
    }

    void OnStartButton()
    {
        // 게임 진행 패킷 보내기
        int nInsuranceItemUID = 0;
        int nChancePlayItemUID = 0;

        if (m_bUseInsuranceItem == true)
        {
            // 보험 아이템
            nInsuranceItemUID = (int)m_InsuranceItemUID;
        }

        // 게임 난이도
        nChancePlayItemUID = (int)(m_bPlayLevelHard == true ? 1 : 0);

        // The difficulty is saved to the local game data before the request, as in OnPlayButton.
        if (GlobalData.g_bLeagueMode)
        {
            GlobalData.GetLevelManager().m_GameDataStorage.m_LocalGameData.m_IsLeaguePlayLevelHard = m_bPlayLevelHard;
        }
        else
        {
            GlobalData.GetLevelManager().m_GameDataStorage.m_LocalGameData.m_IsExercisePlayLevelHard = m_bPlayLevelHard;
        }

		GlobalData.GetLevelManager().m_GameDataStorage.WriteLocalGameData();
        _REQ_GAME_START(nInsuranceItemUID, nChancePlayItemUID);
    }

    void OnHomeTeamPitcherSlect()
    {
        // [2015/09/28] 선발 문구 변경
        var manager = LEVEL_MANAGER.m_MyTeamPlayerCardManager;
        if (GlobalData.g_bNetworkBattleMode && GlobalData.g_bMyHomeGround == false)
        {
            manager = LEVEL_MANAGER.m_NetworkOtherTeamPlayerCardManager;
        }

        // m_bMyTeamRandom is reset only when the home side is mine, so it tracks whether my own
        // side chose random.
        if (GlobalData.g_bMyHomeGround)
        {
            m_bMyTeamRandom = false;
        }

        m_SceneUI.HomePitcherRandomOnOff(false);

        // Radio buttons are tested in order 1 to 5, then random. The first checked one wins and
        // gets its label from the common string table.
        if (GameObject.Find("HomePitcher1").GetComponent<UIRadioBtn>().Value == true)
        {
            GameObject.Find("HomePitcher1").GetComponent<UIRadioBtn>().Text = m_CommonStringTBL.GetString(220609);
            SetHomeTeamPitcher(manager, 0);
        }
        else if (GameObject.Find("HomePitcher2").GetComponent<UIRadioBtn>().Value == true)
        {
            GameObject.Find("HomePitcher2").GetComponent<UIRadioBtn>().Text = m_CommonStringTBL.GetString(220610);
            SetHomeTeamPitcher(manager, 1);
        }
        else if (GameObject.Find("HomePitcher3").GetComponent<UIRadioBtn>().Value == true)
        {
            GameObject.Find("HomePitcher3").GetComponent<UIRadioBtn>().Text = m_CommonStringTBL.GetString(220611);
            SetHomeTeamPitcher(manager, 2);
        }
        else if (GameObject.Find("HomePitcher4").GetComponent<UIRadioBtn>().Value == true)
        {
            GameObject.Find("HomePitcher4").GetComponent<UIRadioBtn>().Text = m_CommonStringTBL.GetString(220612);
            SetHomeTeamPitcher(manager, 3);
        }
        else if (GameObject.Find("HomePitcher5").GetComponent<UIRadioBtn>().Value == true)
        {
            GameObject.Find("HomePitcher5").GetComponent<UIRadioBtn>().Text = m_CommonStringTBL.GetString(220613);
            SetHomeTeamPitcher(manager, 4);
        }
        else if (GameObject.Find("HomePitcher_Rand").GetComponent<UIRadioBtn>().Value == true)
        {
            if (GlobalData.g_bMyHomeGround)
            {
                m_bMyTeamRandom = true;
            }

            // Random.Range(0, 5) with ints returns 0 to 4, one of the five rotation slots.
            uint nRand = (uint)UnityEngine.Random.Range(0, 5);
            SetHomeTeamPitcher(manager, nRand);
            GameObject.Find("HomePitcher_Rand").GetComponent<UIRadioBtn>().Text = m_CommonStringTBL.GetString(220614);
            m_SceneUI.HomePitcherRandomOnOff(true);
        }
    }

    void OnAwayTeamPitcherSlect()
    {
        MyTeamPlayerCardManager manager = null;
        if (GlobalData.g_bNetworkBattleMode)
        {
            if (!GlobalData.g_bMyHomeGround)
            {
                manager = LEVEL_MANAGER.m_MyTeamPlayerCardManager;
            }
            else
                manager = LEVEL_MANAGER.m_NetworkOtherTeamPlayerCardManager;
        }

        // Mirrors the home handler: the flag is reset only when the away side is mine.
        if (!GlobalData.g_bMyHomeGround)
        {
            m_bMyTeamRandom = false;
        }

        m_SceneUI.AwayPitcherRandomOnOff(false);

        if (GameObject.Find("AwayPitcher1").GetComponent<UIRadioBtn>().Value == true)
        {
            GameObject.Find("AwayPitcher1").GetComponent<UIRadioBtn>().Text = m_CommonStringTBL.GetString(220609);
            if (manager != null)
                SetAwayTeamPitcher(manager, 0);
            else
                SetAwayTeamPitcher(0);
        }
        else if (GameObject.Find("AwayPitcher2").GetComponent<UIRadioBtn>().Value == true)
        {
            GameObject.Find("AwayPitcher2").GetComponent<UIRadioBtn>().Text = m_CommonStringTBL.GetString(220610);
            if (manager != null)
                SetAwayTeamPitcher(manager, 1);
            else
                SetAwayTeamPitcher(1);
        }
        else if (GameObject.Find("AwayPitcher3").GetComponent<UIRadioBtn>().Value == true)
        {
            GameObject.Find("AwayPitcher3").GetComponent<UIRadioBtn>().Text = m_CommonStringTBL.GetString(220611);
            if (manager != null)
                SetAwayTeamPitcher(manager, 2);
            else
                SetAwayTeamPitcher(2);
        }
        else if (GameObject.Find("AwayPitcher4").GetComponent<UIRadioBtn>().Value == true)
        {
            GameObject.Find("AwayPitcher4").GetComponent<UIRadioBtn>().Text = m_CommonStringTBL.GetString(220612);
            if (manager != null)
                SetAwayTeamPitcher(manager, 3);
            else
                SetAwayTeamPitcher(3);
        }
        else if (GameObject.Find("AwayPitcher5").GetComponent<UIRadioBtn>().Value == true)
        {
            GameObject.Find("AwayPitcher5").GetComponent<UIRadioBtn>().Text = m_CommonStringTBL.GetString(220613);
            if (manager != null)
                SetAwayTeamPitcher(manager, 4);
            else
                SetAwayTeamPitcher(4);
        }
        else if (GameObject.Find("AwayPitcher_Rand").GetComponent<UIRadioBtn>().Value == true)
        {
            if (!GlobalData.g_bMyHomeGround)
            {
                m_bMyTeamRandom = true;
            }

            uint nRand = (uint)UnityEngine.Random.Range(0, 5);
            if (manager != null)
                SetAwayTeamPitcher(manager, nRand);
            else
                SetAwayTeamPitcher(nRand);
            GameObject.Find("AwayPitcher_Rand").GetComponent<UIRadioBtn>().Text = m_CommonStringTBL.GetString(220614);
            m_SceneUI.AwayPitcherRandomOnOff(true);
        }
    }

    /// <summary>
    /// Shows the home starting pitcher for rotation slot idx and stores idx in g_HomeRotation,
    /// which OnPlay_NetworkBattleModeButton passes to the simulator.
    /// </summary>
    void SetHomeTeamPitcher(MyTeamPlayerCardManager manager, uint idx)
    {
        GlobalData.g_HomeRotation = idx;

        // An unloaded manager is filled with default data for my team UID before its starting
        // pitchers are read.
        if (!manager.IsLoaded())
        {
            manager.SetDefaultMyTeamData(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
        }

        // The starting pitcher at idx is a player card UID. The card table gives its grade, kind
        // and player UID, and the player table gives the name. If the card is not found, nothing
        // is shown and only the rotation is stored.
        uint nPitcher2Idx = manager.GetStartingPitcher((int)idx);
        BPlayerCard card = null;
        BPlayerCardTBL cardTBL = (BPlayerCardTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL);
        BPlayerTBL playerTBL = (BPlayerTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TBL);

        if (cardTBL.FindFromTBL(nPitcher2Idx, out card) == true)
        {
            BPlayer player = null;
            playerTBL.FindFromTBL(card.m_PlayerUID, out player);

            PlayerCard card2 = manager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, (int)idx);
            var tblGameCommon = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;

            // The kind icon uses the max-enchant variant when the equipped card in that slot has
            // reached the game table's maximum for its kind.
            bool bMaxEnchant = (card2.GetCurrentEnchant() == tblGameCommon.GetMaxInchant(card.m_Kind)) ? true : false;

            string szKindFile = Utility.GetPlayerCardKindFile(card.m_Kind, bMaxEnchant);
            m_SceneUI.SetHomePitcherNameTag(card.m_Grade.ToString(), szKindFile, player.m_Name);

            // [2015/12/10] 대전 스토리 수비일때만
			if(GlobalData.g_bNetworkBattleMode && GlobalData.g_bMyHomeGround)
			{
                PlayerCard[] ppEquip = null;
                manager.GetEquipPitcherCardList(out ppEquip);

                if (ppEquip != null)
                {
                    var stamina = ppEquip[idx].GetCurrentStaminaRate();
                    if (m_bMyTeamRandom)
                    {
                        stamina = 0.0f;
                    }
                    m_SceneUI.SetHomeTeamPitcherStamina(stamina);
                }
			}
		}
    }

    /// <summary>
    /// Works like SetHomeTeamPitcher for the away side and stores g_AwayRotation, but it does not
    /// load default data when the manager is not loaded.
    /// </summary>
    void SetAwayTeamPitcher(MyTeamPlayerCardManager manager, uint idx)
    {
        GlobalData.g_AwayRotation = idx;

        uint nPitcher2Idx = manager.GetStartingPitcher((int)idx);
        BPlayerCard card = null;
        BPlayerCardTBL cardTBL = (BPlayerCardTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL);
        BPlayerTBL playerTBL = (BPlayerTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TBL);

        if (cardTBL.FindFromTBL(nPitcher2Idx, out card) == true)
        {
            BPlayer player = null;
            playerTBL.FindFromTBL(card.m_PlayerUID, out player);

            PlayerCard card2 = manager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, (int)idx);
            var tblGameCommon = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;

            bool bMaxEnchant = (card2.GetCurrentEnchant() == tblGameCommon.GetMaxInchant(card.m_Kind)) ? true : false;

            string szKindFile = Utility.GetPlayerCardKindFile(card.m_Kind, bMaxEnchant);
            m_SceneUI.SetAwayPitcherNameTag(card.m_Grade.ToString(), szKindFile, player.m_Name);

            // [2015/12/10] 대전 스토리 공격일때만
            if (GlobalData.g_bNetworkBattleMode && GlobalData.g_bMyHomeGround == false)
            {
                PlayerCard[] ppEquip = null;
                manager.GetEquipPitcherCardList(out ppEquip);

                if (ppEquip != null)
                {
                    var stamina = ppEquip[idx].GetCurrentStaminaRate();
                    if (m_bMyTeamRandom)
                    {
                        stamina = 0.0f;
                    }
                    m_SceneUI.SetAwayTeamPitcherStamina(stamina);
                }
            }
        }
    }

    /// <summary>
    /// Away pitcher for modes that are not network battle, read from the opponent's team table row.
    /// g_AwayRotation is set only when that team exists, and the kind icon always uses the
    /// non-max-enchant variant because no equipped card is checked.
    /// </summary>
    void SetAwayTeamPitcher(uint idx)
    {
        // 팀 정보 가져옴
        var tblTeam = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
        BTeam stTeam = null;

        if (tblTeam.FindFromTBL(GlobalData.g_OtherTeamUID, out stTeam) == false)
        {
            UnityEngine.Debug.LogError("BTeamTBL ID not Exist!! ID : " + GlobalData.g_OtherTeamUID);
            return;
        }

        GlobalData.g_AwayRotation = idx;

        // m_StartingPitcher is indexed directly by idx, which the callers pass as 0 to 4.
        uint nPitcher2Idx = stTeam.m_StartingPitcher[idx];
        BPlayerCard card = null;
        BPlayerCardTBL cardTBL = (BPlayerCardTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL);
        BPlayerTBL playerTBL = (BPlayerTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TBL);

        if (cardTBL.FindFromTBL(nPitcher2Idx, out card) == true)
        {
            BPlayer player = null;
            playerTBL.FindFromTBL(card.m_PlayerUID, out player);

            string szKindFile = Utility.GetPlayerCardKindFile(card.m_Kind, false);
            m_SceneUI.SetAwayPitcherNameTag(card.m_Grade.ToString(), szKindFile, player.m_Name);
        }
    }

    // [BACK KEY]
    public bool OnBackButton()
    {
        // Back closes the item popup and returns false. With no popup open it returns true and
        // leaves the back handling to the caller.
        if (m_SceneUI.IsShowUseItemPopup())
        {
            OnUseItem_CancleButton();
            return false;
        }
        return true;
    }

    void GoToNetworkMain()
    {
        // Removes this scene, opponent selection, the battle mode scene and the current
        // Network_MainScene, then pushes a new Network_MainScene. The popup for battle result 3
        // names this method to run.
        LEVEL_MANAGER.DeleteScene(GameScene.PlaySettingScene);
        LEVEL_MANAGER.DeleteScene(GameScene.OtherTeamSelectScene);
        LEVEL_MANAGER.DeleteScene(GameScene.Network_BattleModeScene);
        LEVEL_MANAGER.DeleteScene(GameScene.Network_MainScene);
        LEVEL_MANAGER.PushScene(GameScene.Network_MainScene, true);
    }

    public void OnConnectServer ()
    {
    }
    public void OnDisconnectServer ()
    {
    }

    public void OnReceiveServerMessage (PROTOCAL_TYPE pType)
    {
        switch (pType) {
        case PROTOCAL_TYPE.A_BATTLE_START:
            GameUI.ActiveLoadingUI(false);
            // Reply body: a result byte, then the next enter point as an int32, read in that order
            // whatever the result.
            byte result = NETMANAGER.Read.ReadByte ();
            GlobalData.g_BattleNextEnterPoint = NETMANAGER.Read.ReadInt32();

            // [2015/10/19] 대전모드 경기권 아이템 사용
            if (result == 0)
            {
                // On success, one battle ticket of the UID chosen in _REQ_BATTLE_START is removed
                // before the battle starts.
                bool bIsRemain = false;
                LEVEL_MANAGER.m_MyItemManager.DecreaseItemData(m_BattleTicket, 1, out bIsRemain);
                StartBattleModeGame();
            }
            else if (result == 3)
                GameUI.ActiveOKPopup(true, m_CommonStringTBL.GetString(220917), this, "GoToNetworkMain");
            else
                GameUI.ActiveOKPopup(true, "__BATTLE GAME START FAIL");

            if (result != 0)
                m_bCheckPacketSend = false;

            break;
        case PROTOCAL_TYPE.A_GAME_START:

            // Outside league mode the reply fills match slot 0 and goes straight to LoadingScene,
            // whose target was set in OnPlayButton.
            if( GlobalData.g_bLeagueMode == false )
            {
                var resultGameStart = NETMANAGER.Read.ReadByte ();

                if (resultGameStart == 0)
                {
                    LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_MatchInfo[0].reset();
                    // Exercise reply order: result byte, match UID, a check value, then the
                    // insurance result.
                    LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_MatchInfo[0].nMatchUID = NETMANAGER.Read.ReadInt32();

                    int checkNetwork = NETMANAGER.Read.ReadInt32();
                    int nInsuranceItemResult = NETMANAGER.Read.ReadInt32();

                    UnityEngine.Application.LoadLevel("LoadingScene");
                }
                else if (resultGameStart == 1)
                {
                    GameUI.ActiveOKPopup(true, m_CommonStringTBL.GetString(220735) );
                }
            }
            else
            {
                // League reply order: result byte, match UID, insurance result, then a check
                // value. A positive insurance result is an item UID, which is decreased by one and
                // recorded in match slot 1 before StartGame runs.
                var resultLeagueStart = NETMANAGER.Read.ReadByte();

                if (resultLeagueStart == 0)
                {
                    LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_MatchInfo[1].reset();
                    LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_MatchInfo[1].nMatchUID = NETMANAGER.Read.ReadInt32();

                    int nInsuranceItemResult = NETMANAGER.Read.ReadInt32();
                    int checkNetwork = NETMANAGER.Read.ReadInt32();

                    if (nInsuranceItemResult > 0)
                    {
                        bool bItemIsRamain = false;

                        LEVEL_MANAGER.m_MyItemManager.DecreaseItemData((uint)nInsuranceItemResult, 1, out bItemIsRamain);
                        LEVEL_MANAGER.m_GameDataStorage.m_LocalGameData.m_MatchInfo[1].btMatchInsuranceItem = (byte)nInsuranceItemResult;
                    }

                    StartGame();
                }
                else if (resultLeagueStart == 1)
                {
                    // Result 1 shows a message. Any other non-zero result only hides the loading
                    // UI below.
                    GameUI.ActiveOKPopup(true, m_CommonStringTBL.GetString(220735));
                }
            }

            // The loading UI is hidden for every A_GAME_START outcome.
            GameUI.ActiveLoadingUI(false);

            break;
        }
    }

    // 체력 50% 이하 선수 체크
    bool CheckPlayer()
    {
        // Checks stamina across my team and returns true when any checked card is at or below half
        // its maximum. In that case a confirm popup names OnPlay_NetworkBattleModeButton and
        // OnTeamManagementScene as its two handlers.
        uint[] pBatters;
        uint[] pPitchers;
        uint[] pSubBatters;
        uint[] pSubPitchers;
        bool bIsLow = false;

        GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetStartingBatterList(out pBatters);
        GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetStartingPitcherList(out pPitchers);
        GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetSubBatterList(out pSubBatters);
        GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetSubPitcherList(out pSubPitchers);

        PlayerCard pCard = null;
        // Batter slots from 0 up to the starting plus substitute count are checked; 9 starters and
        // 5 subs check slots 0 to 13.
        for (int i = 0; i < pBatters.Length + pSubBatters.Length; i++)
        {
            pCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, i);
            if (pCard.GetCurrentLeagueStamina() / pCard.GetMaxStamina() <= 0.5f)
            {
                UnityEngine.Debug.Log("Batter Stamina : " + pCard.GetCurrentLeagueStamina() / pCard.GetMaxStamina());
                bIsLow = true;
            }
        }

        // Pitcher slots start after the starting pitchers, so only slots from pPitchers.Length up
        // to the combined count are checked; 5 starters and 4 subs check slots 5 to 8.
        for (int i = pPitchers.Length; i < pSubPitchers.Length + pPitchers.Length; i++)
        {
            pCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, i);
            UnityEngine.Debug.Log("Pitcher Stamina : " + pCard.GetCurrentLeagueStamina() / pCard.GetMaxStamina());
            if (pCard.GetCurrentLeagueStamina() / pCard.GetMaxStamina() <= 0.5f)
            {
                bIsLow = true;
            }
        }

        if (bIsLow)
        {
            GameUI.ActiveOKCancelPopup(true, 220922, this, "OnPlay_NetworkBattleModeButton", "OnTeamManagementScene", m_CommonStringTBL.GetString(220340),
                m_CommonStringTBL.GetString(220923));
        }

        return bIsLow;
    }

    /// <summary>
    /// Runs from the tired-player popup and pushes the team management scene.
    /// </summary>
    void OnTeamManagementScene()
    {
        GlobalData.GetLevelManager().PushScene(GameScene.TeamManagementScene);
    }

    #region GUI - OnGUI
    /// <summary>
    /// Unity may call OnGUI several times per frame for immediate-mode drawing; all of it is handed
    /// to Utility.OnGUI.
    /// </summary>
    void OnGUI()
    {
        Utility.OnGUI();
    }
    #endregion
}
