/*
 * Holds the match scene's manager links, UI helpers, team data, the inning and count state and the
 * options, and ties Unity's lifecycle, input and scene callbacks to HDLHitScene. Start looks up
 * the level, net and sound managers and the UI layers by object name. It then builds the UI
 * helpers, the hit scene and the text-broadcast component, and only then calls Initialize. Input
 * and joystick events are passed straight on to m_HDLHitScene. The OnCallBack methods run as scene
 * steps finish and pick the next step (StartTurn, StartCalcOut, StartScore, StartTBC) from the
 * ball status, out count, strike count and inning half. Every forwarder and callback reaches
 * through m_HDLHitScene, which Start creates.
 */
using UnityEngine;
using System;

public partial class HDLSceneManager : MonoBehaviourExtend, INetwork
{
    // ===========================================================================
    //  Manager
    // ===========================================================================
    s_LevelManager                  m_LevelManager          = null;
    /// <summary>
    /// Start sets this only when an object named NetManager exists; otherwise it stays null.
    /// </summary>
    s_NetManager                    NETMANAGER              = null;
    bool                            m_bInitialize           = false;

    /// <summary>
    /// OnReport, the getters and the callbacks read ball status, runners and team hit and ball
    /// totals through this manager.
    /// </summary>
    public AIPlayerManager          m_AIPlayerManager       = null;
    public HDLHitScene              m_HDLHitScene           = null;
    /// <summary>
    /// Added as a component in Start; its m_SimulationManager.m_TextBroadCast flag sends StartGame
    /// and OnCallBackGround to the text broadcast instead of the played scene.
    /// </summary>
    public TextBroadCastSceneManager m_TBCManager           = null;
    DirtyManager                    m_DirtyManager          = null;
    StadiumBGManager                m_StadiumBGManager      = null;
    DefenceFormation                m_DefenceFormation      = null;

    // ===========================================================================
    //  UI
    // ===========================================================================
    public GameObject[]             m_UILayer               = null;
    HDLMainUI                       m_MainUI                = null;
    LineUpUI                        m_LineUpUI              = null;
    GameMenuUI                      m_GameMenuUI            = null;
    public Minimap                  m_Minimap               = null;
    public GameObject               m_Powder                = null;
    public GameObject               m_Powder2               = null;
    int                             m_ScoreBoardType        = 0;
    int                             m_LineUp                = 0;
    bool                            m_bFormationOpen        = false;
    bool                            m_pause                 = false;
    public bool                     m_bPlayerTool           = false;

    // ===========================================================================
    //  Team Data
    // ===========================================================================
    public KBO_TEAM                 m_myTeam                = KBO_TEAM.eKT_NONE;
    public KBO_TEAM                 m_otherTeam             = KBO_TEAM.eKT_NONE;
    bool                            m_HomeGround            = false;
    uint                            m_homeTeamUID           = 0;
    uint                            m_awayTeamUID           = 0;
    int                             m_homePitcherRot        = 0;
    int                             m_awayPitcherRot        = 0;
    bool                            m_HomePitcherChange     = false;
    bool                            m_AwayPitcherChange     = false;
    BATTER_LINEUP                   m_HomeBatterLineUp      = BATTER_LINEUP.eBL_MAX;
    BATTER_LINEUP                   m_AwayBatterLineUp      = BATTER_LINEUP.eBL_MAX;

    // ===========================================================================
    //  Game Variables
    // ===========================================================================
    public PLAY_SCENE_TYPE          m_PlayType              = PLAY_SCENE_TYPE.ePST_BATTER;
    /// <summary>
    /// OnCallBackVisual uses this with GlobalData.g_bMyHomeGround to decide whether the player
    /// pitches or bats.
    /// </summary>
    public INNING_TYPE              m_InningType            = INNING_TYPE.eIT_TOP;
    int                             m_Inning                = 1;
    /// <summary>
    /// Compared against OUT_COUNT.eOC_MAX (3) to tell whether the half-inning is over.
    /// </summary>
    int                             m_OutCount              = 0;
    /// <summary>
    /// Compared against STRIKE_COUNT.eSC_MAX (3); a foul stops adding to it at 2.
    /// </summary>
    int                             m_StrikeCount           = 0;
    int                             m_BallCount             = 0;
    public int                      m_HomeTeamPoint         = 0;
    public int                      m_AwayTeamPoint         = 0;

    // ===========================================================================
    //  Buff / Network
    // ===========================================================================
    public CustomTimer              m_bBuffPacketLock       = new CustomTimer();
    bool                            m_bBuffFailMessage      = false;
    public bool                     m_bNetworkAutoIntervention = false;

    // ===========================================================================
    //  Config
    // ===========================================================================
    float                           m_bgmVolume             = 1.0f;
    float                           m_effVolume             = 1.0f;
    bool                            m_vibe                  = true;
    bool                            m_push                  = false;
    byte                            m_graphic               = 0;
    bool                            m_autoTracking          = true;

    // ===========================================================================
    //  MonoBehaviour Overwrite
    // ===========================================================================
    public override int GetClassType()
    {
        // Identifies this manager as the play manager to code that asks for the class type.
        return (int)GAMEMANAGER_TYPE.eGMT_PLAY_MANAGER;
    }

    void Start()
    {
        // The result is not checked; with no LevelManager object the field stays null and nothing
        // is published to GlobalData.
        AttachingLevelManager();

        GameObject NetObject = GameObject.Find("NetManager");
        // Unity's implicit bool is false for a missing or destroyed object, so the interface is
        // only registered when the net manager is present.
        if (NetObject)
        {
            NETMANAGER = NetObject.GetComponent<s_NetManager>();
            // Registers this scene as the net manager's INetwork receiver.
            NETMANAGER.SetInterface(this);
        }

        // The sound manager is treated as required: with no SoundManager object, GetComponent is
        // called on null and Start throws here.
        GlobalData.SetSoundManager(GameObject.Find("SoundManager").GetComponent<SoundManager>());
        GlobalData.SetGameManager(this);
        // Paired with DestroyBallCacheManager in OnDisable, so the ball cache lives exactly as
        // long as this scene is enabled.
        GlobalData.CreateBallCacheManager();

        m_UILayer = new GameObject[(int)GAME_UI_LAYER.eGUL_MAX];
        m_UILayer[(int)GAME_UI_LAYER.eGUL_PLAY] = GameObject.Find("UILayerGamePlay");
        m_UILayer[(int)GAME_UI_LAYER.eGUL_INFO] = GameObject.Find("UILayerInfo");
        m_UILayer[(int)GAME_UI_LAYER.eGUL_MENU] = GameObject.Find("UILayerMenu");
        m_UILayer[(int)GAME_UI_LAYER.eGUL_CONFIG] = GameObject.Find("UILayerConfig");
        m_UILayer[(int)GAME_UI_LAYER.eGUL_PLAYER_CHANGE] = GameObject.Find("UILayerPlayerChange");
        m_UILayer[(int)GAME_UI_LAYER.eGUL_TEXT_BROADCAST] = GameObject.Find("UILayerTextBroadCast");
        m_UILayer[(int)GAME_UI_LAYER.eGUL_EMPTY] = GameObject.Find("UILayerEmpty");
        m_UILayer[(int)GAME_UI_LAYER.eGUL_NETWORK_ALERT] = GameObject.Find("UILayerNetworkAlert");

        // The UI helpers are built after the layer array is filled.
        m_MainUI = new HDLMainUI();
        m_MainUI.Initilaize();

        m_LineUpUI = new LineUpUI();
        m_LineUpUI.Initialize();

        m_Minimap = new Minimap();
        m_Minimap.Initialize();

        m_GameMenuUI = new GameMenuUI();
        m_GameMenuUI.Initialize();

        m_HDLHitScene = new HDLHitScene();
        // The back reference is set before the hit scene's Start, so it is already in place while
        // that Start runs.
        m_HDLHitScene.m_HDLSceneManager = this;
        m_HDLHitScene.Start();

        // Driven from Update below, so the engine does not update it on its own.
        m_TBCManager = gameObject.AddComponent<TextBroadCastSceneManager>();
        m_TBCManager.enabled = false;
        m_TBCManager.InitializeGameObject();

        // Runs last, once every UI helper, the hit scene and the text-broadcast component exist.
        Initialize();
    }

    private bool AttachingLevelManager()
    {
        // Cached after the first successful lookup, so later calls skip the scene search.
        if (m_LevelManager != null) return true;

        GameObject go = GameObject.Find("LevelManager");
        if (go != null)
        {
            m_LevelManager = go.GetComponent<s_LevelManager>();

            // Published globally so other code reaches the same level manager instance.
            GlobalData.SetLevelManager(m_LevelManager);

            return true;
        }

        return false;
    }

    /// <summary>
    /// The hit ball reports here (GlobalData.MakeSMBall): its first landing, and a ball over the
    /// fence: a home run when its first landing is over it, else a two-base dead ball (it bounced
    /// over). The runners are placed when the dead ball ends (OnCallBackBallDead).
    /// </summary>
    public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go)
    {
        // Only the impact and dead-ball reports are handled; any other report type is ignored.
        switch (reportType)
        {
            case OBJECT_REPORT_TYPE.eORT_BALL_IMPACT:
                m_HDLHitScene.OnHitballImpact();
                break;
            case OBJECT_REPORT_TYPE.eORT_BALL_DEAD:
                BALL_PHYSICS_STATUS status;
                // Only the out status is used. For example, a fly that clears the fence gives
                // eBPS_ZERO_IMPACT and becomes a home run, while a ball that lands in play and
                // then bounces over gives another status and a two-base dead ball.
                go.GetComponent<BallPhysics3>().IsOverFence(out status);
                if (status == BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT)
                {
                    // The advance type is set before the scene starts, so AdjustBallDeadRunnerPos
                    // later moves the runners by it.
                    m_AIPlayerManager.SetAIBallDeadAdvanceType(AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_HOMERUN);
                    m_HDLHitScene.StartHomeRunScene();
                }
                else
                {
                    m_AIPlayerManager.SetAIBallDeadAdvanceType(AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_TWO_BASE);
                    m_HDLHitScene.StartBallDead();
                }
                break;
        }
    }

    // The match's balls go with it, as the derby's do (HitLocalSceneManager.OnDisable).
    void OnDisable()
    {
        GlobalData.DestroyBallCacheManager();
    }

    public override void OnUIEvent(GameObject go, POINTER_INFO pInfo)
    {
        // The input handlers below add nothing of their own; all input handling lives in the hit
        // scene.
        m_HDLHitScene.OnUIEvent(go, pInfo);
    }

    public override void RJoystickOnPress(RJoyStick stick)
    {
        m_HDLHitScene.RJoystickOnPress(stick);
    }

    public override void RJoyStickOnRelease(RJoyStick stick)
    {
        m_HDLHitScene.RJoyStickOnRelease(stick);
    }

    public override void RJoyStickOnChange(RJoyStick stick)
    {
        m_HDLHitScene.RJoyStickOnChange(stick);
    }

    // ===========================================================================
    //  Getter
    // ===========================================================================
    public AIPlayerManager GetAIPlayerManager()     { return m_AIPlayerManager; }
    public AI_BALL_STATUS GetAIBallStatus()         { return m_AIPlayerManager.GetAIBallStatus(); }
    public int GetInning()                          { return m_Inning; }
    public int GetStrikeCount()                     { return m_StrikeCount; }
    public int GetBallCount()                       { return m_BallCount; }
    public bool CheckDeadBall()                     { return m_HDLHitScene.CheckDeadBall(); }

    /// <summary>
    /// Looks up the runner slot in the base runner manager. An empty base, for example
    /// eAAPR_2ST_RUNNER with nobody on second, gives an empty string rather than null.
    /// </summary>
    public string GetRunnerName(AIATK_PLAYER_ROLE role)
    {
        AIPlayer runner = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(role);
        if (runner == null)
            return string.Empty;

        return runner.GetCardBaseInfo().GetName();
    }

    public void ShowUIMenuButtonGroup(bool bShow)
    {
        m_MainUI.ShowUIMenuButtonGroup(bShow);
    }

    // ===========================================================================
    //  Day light
    // ===========================================================================
    private void SetDayLight(DAY_LIGHT_STATE dlState)
    {
        // Expects a DayLightManager on this same GameObject.
        gameObject.GetComponent<DayLightManager>().SetDayLight(dlState);
    }

    private void CheckAndChangeDayLight()
    {
        // Whatever the inning, the light is set to noon.
        SetDayLight(DAY_LIGHT_STATE.eDLS_NOON);
    }

    // ===========================================================================
    //  Camera
    // ===========================================================================
    public void ActiveHomeInCamera(AIPlayer aiPlayer)
    {
        // Switches to the first home-in camera and aims it at the runner with no offset.
        m_HDLHitScene.m_CameraManager.ActiveCamera(eCameraType.eCT_HOMEIN_CAMERA1);
        m_HDLHitScene.m_CameraManager.SetLookAt(aiPlayer.GetGameObject(), Vector3.zero);
    }

    public void CheckActiveBroadCastCamera(AIPlayer aiPlayer)
    {
        eCameraType curr = m_HDLHitScene.m_CameraManager.GetCurrCameraType();
        // Only a home-in camera is swapped for the broadcast camera; any other current camera is
        // left as it is.
        if (curr == eCameraType.eCT_HOMEIN_CAMERA1 || curr == eCameraType.eCT_HOMEIN_CAMERA2)
        {
            m_HDLHitScene.m_CameraManager.ActiveCamera(eCameraType.eCT_BROADCASTCAMERA);
        }
    }

    // ===========================================================================
    //  Scene flow
    // ===========================================================================
    /// <summary>
    /// A resumed game skips the opening ground and line-up and goes on with the saved count, or
    /// with the text broadcast when the game is played by the AI.
    /// </summary>
    private void StartGame()
    {
        // Chooses between the text broadcast and the played turn from the same flag
        // OnCallBackGround reads.
        if (m_TBCManager.m_SimulationManager.m_TextBroadCast)
            StartTBC();
        else
            StartTurn(true, false);
    }

    /// <summary>
    /// Invoked by name 0.5 s after the throw ends (HDLHitScene.CalcBall): the pitch is judged,
    /// then the calc-pitching state settles strike-outs, walks, fouls and steals.
    /// </summary>
    void CalcBall()
    {
        // The pitch is judged first, so the calc-pitching state reads the judged result.
        m_HDLHitScene.CalcBallJu();
        m_HDLHitScene.StartCalcPitching();
    }

    /// <summary>
    /// After the opening ground an AI-played game (text broadcast) goes on as text; otherwise the
    /// line-up is shown.
    /// </summary>
    public void OnCallBackGround()
    {
        if (m_TBCManager.m_SimulationManager.m_TextBroadCast)
            StartTBC();
        else
            m_HDLHitScene.StartLineUp();
    }

    public void OnCallDefencePosition()
    {
        StartTurn(true, true);
    }

    public void OnCallBackPitcherAdmission()
    {
        PlayerAdmission();
    }

    public void OnCallBackBatterAdmission()
    {
        SetPlayGame();
        StartScene();
    }

    public void OnCallBackScore()
    {
        SetPlayGame();
    }

    /// <summary>
    /// The play is over: the out count decides the next batter, the inning change or the end. A
    /// throw to a base to hold a runner ends no at-bat: below three outs the same batter goes on
    /// with his count, as after a steal.
    /// </summary>
    public void OnCallBackUserControlWait()
    {
        // For example, a hold throw with one out sends StartTurn(false, false) and the same batter
        // keeps his count. The same throw that makes the third out goes to StartCalcOut, as does
        // any other ball status.
        if (m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS && m_OutCount < (int)OUT_COUNT.eOC_MAX)
            StartTurn(false, false);
        else
            StartCalcOut();
    }

    /// <summary>
    /// A foul counts as a strike only below two strikes.
    /// </summary>
    public void OnCallBackFoulBall()
    {
        // eSC_MAX - 1 is 2: at 0 or 1 strikes the foul adds one, and at 2 strikes the count stays
        // 2 and calc pitching runs with it.
        if (m_StrikeCount < (int)STRIKE_COUNT.eSC_MAX - 1)
        {
            AddStrikeCount();
        }
        m_HDLHitScene.StartCalcPitching();
    }

    /// <summary>
    /// A bunt foul with two strikes (IsBuntOut) is the third strike.
    /// </summary>
    public void OnCallBackBuntOut()
    {
        // Unlike a plain foul, no strike limit is checked, so at 2 strikes this makes the count 3.
        AddStrikeCount();
        m_HDLHitScene.StartCalcPitching();
    }

    /// <summary>
    /// The home-run scene has scored the runners on base (HomeRunScenePreWork): the batter scores
    /// now. On a two-base dead ball the batter goes to second, the runner from first to third, and
    /// the others score.
    /// </summary>
    public void OnCallBackBallDead()
    {
        // Runners are moved first, so GetHomeInRunnerCount sees who scored. The score scene plays
        // only when someone reached home and the outs are below three; otherwise the outs are
        // settled.
        m_AIPlayerManager.AdjustBallDeadRunnerPos();
        if (GetHomeInRunnerCount() != 0 && GetOutCount() != (int)OUT_COUNT.eOC_MAX)
        {
            m_HDLHitScene.StartScore();
        }
        else
        {
            StartCalcOut();
        }
    }

    public void OnCallBackDeadBall()
    {
        SetDeadBall();
    }

    public void OnEnterVisual()
    {
        // Shows the info layer on the UI camera and starts the inning music before the board is
        // filled in.
        SetUICameraLayerMask(GAME_UI_LAYER.eGUL_INFO);
        GlobalData.GetSoundManager().PlayBGM(GAME_BGM.eGBGM_INNING);

        m_LineUpUI.ShowLineUp2Group(false);
        m_LineUpUI.ShowInningChangeGroup(true);
        m_LineUpUI.SetHomeTeamRun(m_HomeTeamPoint);
        m_LineUpUI.SetAwayTeamRun(m_AwayTeamPoint);
        // m_TeamManager is indexed by AI_TEAM_TYPE: away is 0 and home is 1.
        m_LineUpUI.SetHomeTeamHit(m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_HOME].GetHit());
        m_LineUpUI.SetAwayTeamHit(m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_AWAY].GetHit());
        m_LineUpUI.SetHomeTeamBall(m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_HOME].GetBall());
        m_LineUpUI.SetAwayTeamBall(m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_AWAY].GetBall());
        m_LineUpUI.ShowGameResultGroup(false);
        m_LineUpUI.ShowTotalScoreBoardGroup(false);
        m_LineUpUI.ShowGameOpenningBoardGroup(false);
        m_LineUpUI.ShowLineUpGroup(false);
        m_LineUpUI.ShowDefencePositionGroup(false);
    }

    /// <summary>
    /// After the inning-change visual the sides swap; the player pitches while his team fields.
    /// </summary>
    public void OnCallBackVisual()
    {
        // The AI sides are swapped before the play type is chosen for the new half-inning.
        m_AIPlayerManager.EndChangeInning();

        if (m_InningType == INNING_TYPE.eIT_TOP)
        {
            // Top of the inning with the player's team at home means his team fields, so he
            // pitches; away, he bats.
            SetPlayType(GlobalData.g_bMyHomeGround ? PLAY_SCENE_TYPE.ePST_PITCHER : PLAY_SCENE_TYPE.ePST_BATTER);
        }
        else
        {
            // Bottom of the inning reverses it: the home team bats, so a player at home bats and
            // an away player pitches.
            SetPlayType(GlobalData.g_bMyHomeGround ? PLAY_SCENE_TYPE.ePST_BATTER : PLAY_SCENE_TYPE.ePST_PITCHER);
        }

        StartTurn(true, true);
    }
}
