/*
 * Runs a single-player pitching scene in which the user pitches and an AI batter and catcher
 * react. Start registers the ball prefabs and this manager with GlobalData, and Initialize builds
 * the players, the scene UI and the state machine. Right-stick input moves the state from throw
 * timing to throw motion, and StartThrowMotion then picks a scattered target, builds the pitch
 * spline and starts the catcher's catch motion. When the pitcher's throw animation ends,
 * OnThrowByMotion spawns the ball and lets the batter AI choose its timing and contact point.
 * OnHitAI turns that into a miss or a launched hit ball, and ball reports from OnReport return the
 * scene to prepare. The per-pitch values m_currBallTypeID, m_fThrowForce, m_fBallQualityForce,
 * m_ContactBoxPos and m_bAIHit carry data from one step to the next.
 */
using UnityEngine;
using System;

/// <summary>
/// Scene manager for the pitcher scene; it overrides MonoBehaviourExtend's input, motion-complete
/// and report callbacks to drive the scene.
/// </summary>
public class PitcherLocalSceneManager : MonoBehaviourExtend
{
    [HideInInspector]
    public SceneState   m_SceneState;

    [HideInInspector]
    public s_LevelManager  LEVEL_MANAGER;

    [HideInInspector]
    public PitcherLocalSceneUI m_SceneUI;

    /// <summary>
    /// Guards Initialize so the players, UI and state machine are built only once.
    /// </summary>
    bool bInit = false;
    /// <summary>
    /// Pitch type for the current throw, copied from the UI's chosen pitch in StartThrowMotion and
    /// used by BuildAndCalcBall to pick ball data and pitch quality.
    /// </summary>
    int m_currBallTypeID = 0;

    /// <summary>
    /// Aimed target after random scatter, with z forced to 0; BuildAndCalcBall turns the release
    /// helper toward it.
    /// </summary>
    public Vector3 m_throwPos;
    public Vector3 m_PitchFinalPos = Vector3.zero;
    public Vector3 m_PitchHalfPos = Vector3.zero;
    public Vector3 m_PitchZeroPos = Vector3.zero;

    [HideInInspector]
    public Spline m_Spline = null;

    public Transform    m_SMPrefabBall;
    public Transform    m_THPrefabBall;

    public Camera       m_MainCamera;
    /// <summary>
    /// Candidate follow cameras; ActiveSplineCamera enables the one nearest the hit ball's impact
    /// point.
    /// </summary>
    public BSplineMover[]    m_CameraSplineMover;

    [HideInInspector]
    public float m_fSecPrtMeter;

    [HideInInspector]
    public Player m_PlayerPitcher;
    [HideInInspector]
    public Player m_PlayerBatter;
    [HideInInspector]
    public Player m_PlayerCatcher;

    [HideInInspector]
    public AI_HITVALUE m_HitValue;
    [HideInInspector]
    public BPLAYER_COURSE m_SelectedCourse;
    [HideInInspector]
    public Vector2 m_ContactBoxPos;

    public float m_fHitTime;
    /// <summary>
    /// Lets OnHitAI decide only once per pitch; StartThrowMotion clears it.
    /// </summary>
    bool m_bAIHit = false;
    /// <summary>
    /// Multiplier on the pitch scatter set by SetPitchTiming; InitPredict resets it to 1.
    /// </summary>
    float m_PitchGaugeScaleValue = 1.0f;
    int m_PrecdictNo = -1;
    /// <summary>
    /// Scene object named "THPoint", used only as a helper transform to orient the pitch spline.
    /// </summary>
    GameObject m_THPoint;

    /// <summary>
    /// Both forces are computed per pitch in BuildAndCalcBall and used by CalcHitPower in OnHitAI.
    /// </summary>
    float m_fThrowForce;
    float m_fBallQualityForce;

    /// <summary>
    /// Team used when no team UID is stored; eKT_NONE makes AddPlayer fall back to eKT_LOTTE.
    /// </summary>
    KBO_TEAM    m_myTeam = KBO_TEAM.eKT_NONE ;


    /// <summary>
    /// Identifies this manager as the throw-scene local manager to code that checks class types.
    /// </summary>
    public override int GetClassType()
    {
        return (int)GAMEMANAGER_TYPE.eGMT_THROW_LOCALMANAGER;
    }

    // Use this for initialization
    void Start() {

        // Creates the ball cache and registers both ball prefabs before Initialize builds
        // anything, so later calls to MakeTHPrefab and MakeSMBall have prefabs to spawn from.
        GlobalData.CreateBallCacheManager();
        GlobalData.SetSMPrefab(m_SMPrefabBall);
        GlobalData.SetTHPrefab(m_THPrefabBall);
        // Looked up by name once; BuildAndCalcBall moves and rotates it on every pitch.
        m_THPoint = GameObject.Find("THPoint");
        GlobalData.SetGameManager(this);
        Initialize();
    }

    // The ball cache goes with the scene, as the derby's does, so a later scene makes its own.
    void OnDisable()
    {
        GlobalData.DestroyBallCacheManager();
    }


    /// <summary>
    /// Keeps a level manager that is already assigned, otherwise searches the scene by name, and
    /// returns false only when neither is found.
    /// </summary>
    bool AttachingLevelManager() {
        if (LEVEL_MANAGER != null) {
            return true;
        }
        GameObject levelMgr = GameObject.Find("LevelManager");
        if (levelMgr) {
            LEVEL_MANAGER = levelMgr.GetComponent<s_LevelManager>();
            return true; 
        }
        return false;
    }

    public int GetCurrBallTypeID() {
        return m_currBallTypeID;
    }

    /// <summary>
    /// Makes the main camera the one that renders and the LOD reference, then turns every spline
    /// camera off and clears the hit-result banner.
    /// </summary>
    public void ActiveMainCamera() {
        m_MainCamera.enabled = true;
        GlobalData.SetLODObject(m_MainCamera.gameObject);
        DeActiveSplineCamera();
    }

    void DeActiveMainCamera()
    {
        m_MainCamera.enabled = false;
    }

    /// <summary>
    /// Every spline camera is switched off rather than only the active one, and the hit-result
    /// display is cleared at the same time, so returning to the main camera always hides a shown
    /// home-run result.
    /// </summary>
    void DeActiveSplineCamera() {
        foreach (BSplineMover mover in m_CameraSplineMover)
        {
            mover.m_RenderCamera.enabled = false;
        }

        m_SceneUI.SetActiveHitResult(false, HIT_RESULT_TYPE.eHRT_NONE);
    }

    /// <summary>
    /// Switches from the main camera to the follow camera nearest the hit ball's zero-impact
    /// position; a null ball returns at once and leaves the cameras unchanged.
    /// </summary>
    public void ActiveSplineCamera(GameObject go)
    {
        if (go == null)
        {
            return;
        }

        // Linear nearest search; the strict less-than keeps the earlier mover when two are the
        // same distance away.
        float fDist = 999999.0f;
        BSplineMover closeMover = null;
        Vector3 impactPosition = go.GetComponent<BallPhysics3>().GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);

        for (int i = 0; i < m_CameraSplineMover.Length; i++)
        {
            float fCurrDist = Vector3.Distance(m_CameraSplineMover[i].m_RenderCamera.transform.position, impactPosition);
            if (fCurrDist < fDist)
            {
                fDist = fCurrDist;
                closeMover = m_CameraSplineMover[i];
            }
        }

        closeMover.SetActive();
        closeMover.m_CameraTarget = go;
        closeMover.m_RenderCamera.enabled = true;
        GlobalData.SetLODObject(closeMover.m_RenderCamera.gameObject);

        // The field of view narrows as distance grows, for example 20 + 60 / 3 = 40 degrees at 3
        // units and 20 + 60 / 60 = 21 degrees at 60 units.
        closeMover.m_RenderCamera.fov = 20.0f + 60.0f / fDist;
    
        // The main camera is turned off only after the follow camera is on, so exactly one camera
        // renders.
        DeActiveMainCamera();

        m_SceneUI.OnOffPitchBallResult(false);
   
    }

    /// <summary>
    /// Stores the gauge value that StartThrowMotion uses to widen the scatter; it stays in effect
    /// until InitPredict.
    /// </summary>
    public void SetPitchTiming(float fValue) {
        m_PitchGaugeScaleValue = fValue;
    }


    /// <summary>
    /// Shows the pitch gauge and enters the timing state, which is the only state in which a
    /// right-stick press starts the throw.
    /// </summary>
    public void SetActiveThrowTiming()
    {
        m_SceneUI.SetActivePitchGauge(true);
        m_SceneState.SetSceneState((int)PITCHER_LOCAL_STATE.ePLS_THROW_TIMING_ING);
    }


    public void SetActiveThrowMotion()
    {
        m_SceneState.SetSceneState((int)PITCHER_LOCAL_STATE.ePLS_THROW_MOTION_ING);
    }


    /// <summary>
    /// Clears the UI's pitch choice to -1, so StartThrowMotion uses the default pitch unless the
    /// user picks one, and resets the scatter multiplier.
    /// </summary>
    public void InitPredict()
    {
        m_SceneUI.m_PrecdictNo = -1;
        m_PitchGaugeScaleValue = 1.0f;
    }

    /// <summary>
    /// Hands the pitcher's data to the pitch selection group in the UI.
    /// </summary>
    public void ApplyPlayerDataToPredictGroup()
    {
        m_SceneUI.ApplyPlayerDataToPredictGroup(m_PlayerPitcher.GetPlayerData());
    }

    /// <summary>
    /// Entry step for the initialize state: main camera on and UI areas sized from the pitcher's
    /// data.
    /// </summary>
    public void OnEnterInitiaize()
    {
        ActiveMainCamera();
        m_SceneUI.AdjestUIArea(m_PlayerPitcher.GetPlayerData());
    }


    /// <summary>
    /// Resets everything for the next pitch: the pitch selection is refreshed and cleared, the
    /// previous thrown ball is destroyed, the left stick is recentred, the right stick and result
    /// panel are hidden, and all three players go back to their wait animations.
    /// </summary>
    public void OnEnterPrepare()
    {

        m_SceneUI.ShowPredictGroup(true);
        ApplyPlayerDataToPredictGroup();
        InitPredict();
        GlobalData.DestroyThrowBall2();
        m_SceneUI.SetActiveThrowCount(true);
        m_SceneUI.SetActivePitchGauge(false);
        m_SceneUI.SetActiveLStick(true);
        m_SceneUI.LStickCenterPosition();
        m_SceneUI.SetActiveRStick(false);
        m_SceneUI.OnOffPitchBallResult(false);
        ActiveMainCamera();
        m_SceneUI.OnOffGUI(true);
        m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);
        m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_WAIT_1);
        m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_WAIT);

    }

    /// <summary>
    /// Hides the pitch selection and throw count when prepare ends.
    /// </summary>
    public void OnExitPrepare()
    {
        m_SceneUI.ShowPredictGroup(false);
        m_SceneUI.SetActiveThrowCount(false);
     

    }

    /// <summary>
    /// Shows both sticks and the gauge, and sets the right stick to the throw texture so a press
    /// starts the throw.
    /// </summary>
    public void OnEnterThrowTiming() { 

        m_SceneUI.SetActiveThrowCount(true);
        m_SceneUI.SetActivePitchGauge(true);
        m_SceneUI.SetActiveLStick(true);
        m_SceneUI.SetActiveRStick(true);
        m_SceneUI.OnOffPitchBallResult(false);
        m_SceneUI.SetRStickTexture(eRSTICK_TYPE.eRT_PITCHING_THROW);
        m_SceneUI.LStickCenterPosition();
        m_SceneUI.SetLStickTexture(eRSTICK_TYPE.eRT_NORMAL);
    }

    /// <summary>
    /// Hides the sticks and count again once the timing phase ends.
    /// </summary>
    public void OnExitThrowTiming() { 

        m_SceneUI.SetActiveThrowCount(false);
        m_SceneUI.SetActiveLStick(false);
        m_SceneUI.SetActiveRStick(false);
    }

    /// <summary>
    /// Moves the catcher from the held catch pose to the matching release pose, for example
    /// CATCH4_AC to CATCH4_DE; a last motion outside the nine AC poses leaves the catcher as it is.
    /// </summary>
    public void OnEnterThrowEnd()
    {
        MotionEvent me = m_PlayerCatcher.GetMotionEvent();
        switch (me.GetLastMotionType())
        {
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH1_AC:
                m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH1_DE);
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH2_AC:
                m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH2_DE);
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH3_AC:
                m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH3_DE);
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH4_AC:
                m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH4_DE);
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH5_AC:
                m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH5_DE);
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH6_AC:
                m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH6_DE);
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH7_AC:
                m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH7_DE);
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH8_AC:
                m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH8_DE);
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH9_AC:
                m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH9_DE);
                break;
        }

        // The pitch result panel is shown in every case, even when the catcher was not in a catch
        // pose.
        m_SceneUI.OnOffPitchBallResult(true);
    }


    /// <summary>
    /// Creates the stadium and the three players from the team table and returns false when the
    /// team or home-ground row is missing. A stored team UID of 0 means no team is chosen yet, so
    /// one is filled in from m_myTeam first.
    /// </summary>
    bool  AddPlayer() {

        if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == 0) {
            if (m_myTeam == KBO_TEAM.eKT_NONE)
            {
                LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, KBO_TEAM.eKT_LOTTE);
            }
            else
            {
                LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_PLAYER_BASE, m_myTeam);
            }
        }

   
        // The team row supplies the home ground, uniform, starting pitcher and batting lineup used
        // below.
        uint teamUID           = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;
        BTeamTBL     teamTBL   = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
        BTeam        teamData;
        if (teamTBL.FindFromTBL(teamUID, out teamData) == false)
        {
            Debug.LogError(( "BTeamTBL ID not Exist!! ID : " + teamUID));
            return false;
        }

        BCommonGroundTBL    groundTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL) as BCommonGroundTBL;
        if (groundTBL == null)
        {
            Debug.LogError("groundTBL ID not Exist!! ID : " + teamUID);
        }

        BCommonGround   data;
        if (groundTBL.FindFromTBL(teamData.m_HomeGround, out data) == false)
        {
            Debug.LogError(("BCommonGroundTBL ID not Exist!! ID : " + teamUID));
            return false;
        }

  

        // The stadium prefab is loaded from Resources under the "Stadium/" folder, using the name
        // given by the ground row.
        string strStadium = "Stadium/" + data.m_Resource;
        Instantiate(Resources.Load(strStadium));

        
        // 본인 투수및 타자 등록
        m_PlayerPitcher = GameRule.CreatePlayer(teamData.m_HomeUniform, teamData.m_StartingPitcher[0], GAME_ROLE.eGR_PITCHER) as Player;
        // The pitcher stands at z 18.44 facing the origin; BuildAndCalcBall starts the pitch
        // spline at the same point.
        m_PlayerPitcher.SetPosition(new Vector3(0.0f, 0.0f,18.44f));
        m_PlayerPitcher.LookAt(Vector3.zero);
        m_PlayerPitcher.ApplyPJShadow();
        m_PlayerPitcher.GetBipedLinker().ActiveNameCard(false);
        m_PlayerPitcher.GetBipedLinker().ActiveAttrCard(false);
        m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_WAIT_1);

        // The batter is the fourth entry of the starting lineup, placed 0.73 to the side that
        // matches its batting hand.
        m_PlayerBatter = GameRule.CreatePlayer(teamData.m_HomeUniform, teamData.m_StartingBatterLineUp[3], GAME_ROLE.eGR_BATTER) as Player;
        if (m_PlayerBatter.IsLeftHitter())
        {
            m_PlayerBatter.SetPosition(new Vector3(0.73f, 0.0f,0.0f));
        }
        else
        {
            m_PlayerBatter.SetPosition(new Vector3(-0.73f, 0.0f,0.0f));
        }

        m_PlayerBatter.ApplyRTPJShadow();
        m_PlayerBatter.GetBipedLinker().ActiveNameCard(false);
        m_PlayerBatter.GetBipedLinker().ActiveAttrCard(false);
        m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);
        
        // The catcher uses a fixed player ID rather than one from the team table, and stands 1.5
        // behind the origin.
        m_PlayerCatcher = GameRule.CreatePlayer(teamData.m_HomeUniform, 10000014u, GAME_ROLE.eGR_CATCHER) as Player;
        m_PlayerCatcher.SetPosition(new Vector3(0.0f, 0.0f, -1.5f));
        m_PlayerCatcher.ApplyPJShadow();
        m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_WAIT);      

        return true;
    }

    //--------------------------------------------------------------------------
    // Pitcher Local 
    public override void OnUIEvent(GameObject go, POINTER_INFO pInfo)
    {
    }

    /// <summary>
    /// Only the timing state reacts to a press, by moving to the throw-motion state; a press in any
    /// other state is ignored.
    /// </summary>
    public override void RJoystickOnPress(RJoyStick stick)
    {
        if (m_SceneState.GetSceneState() == (int)PITCHER_LOCAL_STATE.ePLS_THROW_TIMING_ING)
        {
            SetActiveThrowMotion();
        }
    }

    /// <summary>
    /// A release is ignored during the throw motion; in the result state it returns the scene to
    /// prepare for the next pitch.
    /// </summary>
    public override void RJoyStickOnRelease(RJoyStick stick)
    {        
        if (m_SceneState.GetSceneState() == (int)PITCHER_LOCAL_STATE.ePLS_THROW_MOTION_ING)
        {
            return;
        }
        else if (m_SceneState.GetSceneState() == (int)PITCHER_LOCAL_STATE.ePLS_RESULT_ING)
        {
            m_SceneState.SetSceneState((int)PITCHER_LOCAL_STATE.ePLS_PREPARE_ING);
        }
    }

    public override void RJoyStickOnChange(RJoyStick stick)
    {
        if (m_SceneState.GetSceneState() == (int)PITCHER_LOCAL_STATE.ePLS_PREPARE_ING)
        {
        
        }
    }
  
    /// <summary>
    /// Order matters: the level manager must be attached before it is registered, and players must
    /// exist before the UI gauge and info text read pitcher and batter data. The state is set to
    /// initialize and then straight to prepare, so the scene opens ready for the first pitch.
    /// </summary>
    void    Initialize() {
        if (!bInit) {
            if (!AttachingLevelManager())
            {
                Debug.Log("Attaching Level Manager Failed!!");
            }

            GlobalData.SetLevelManager(LEVEL_MANAGER);
            GlobalData.SetSoundManager(GameObject.Find("SoundManager").GetComponent<SoundManager>());

            AddPlayer();

            // The scene UI is a plain object created here, not a component, and is handed to the
            // level manager's UI manager.
            m_SceneUI  = new PitcherLocalSceneUI();
            
            m_SceneUI.SetMainCamera(m_MainCamera);

            if (!m_SceneUI.Initialize(this, null)) { 
                Debug.LogError("sceneUI.Initialize() FAILED!!");
            }

            LEVEL_MANAGER.m_GameUIManager.SetSceneUI( m_SceneUI );

            m_SceneState = new PitcherLocalSceneState();
            if (!m_SceneState.Initialize(this)) {
                Debug.LogError("PitcherLocalSceneState.Initialize() FAILED!!");
            }

            m_SceneUI.AdjustPitcherGauge(m_PlayerPitcher.GetPlayerData());

            m_SceneState.SetSceneState((int)PITCHER_LOCAL_STATE.ePLS_INITIALIZE);
            m_SceneState.SetSceneState((int)PITCHER_LOCAL_STATE.ePLS_PREPARE_ING);
            SetPlayerInfo();
            bInit = true;
        }  

    }


    /// <summary>
    /// Fills the batter and pitcher info panels from player data, with pitcher speed and control
    /// narrowed to 16-bit values, and sets the pitcher progress to full.
    /// </summary>
    void SetPlayerInfo() {
        m_SceneUI.SetBatterInfoText(
            4,
            m_PlayerBatter.GetPlayerData().GetName(),
            m_PlayerBatter.GetPlayerData().GetBatterContactR(),
            m_PlayerBatter.GetPlayerData().GetBatterPower(),
            m_PlayerBatter.GetPlayerData().GetCommonSpeed());

        m_SceneUI.SetPitcherInfoText(
            m_PlayerPitcher.GetPlayerData().GetName(), 
            (UInt16)m_PlayerPitcher.GetPlayerData().GetPitcherSpeed(), 
            (UInt16)m_PlayerPitcher.GetPlayerData().GetPitcherControl());

        m_SceneUI.SetPitcherProgress( 1.0f );
    }


    /// <summary>
    /// Returns true only when contact launches a hit ball. It returns false on a second call for
    /// the same pitch, when the AI chose a left or right swing (a miss is queued), or when the ball
    /// lies outside the batter's contact box (a miss is played by ball side). The flag is set
    /// before any branch, so a miss also uses up the pitch's decision.
    /// </summary>
    public bool OnHitAI() {

        if (m_bAIHit == true)
        {
            return false;
        }

        m_bAIHit = true;

        if (m_HitValue == AI_HITVALUE.eAH_LEFT_SWING ||
            m_HitValue == AI_HITVALUE.eAH_RIGHT_SWING)
        {
            m_PlayerBatter.QueueAnimation( PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1 );
            return false;
        }

        m_SceneUI.SetActiveBallIndicator(true);

        // Start and end of the strike zone along the throw path, used below to place the ball
        // within it.
        float fSZoneStart = LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_START_PERONE);
        float fSZoneEnd  = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_END_PERONE);

        


        Vector3 BallResultPOS = GlobalData.GetPitcherThrowBall().transform.position;

        // Distance of the ball's z from one unit short of the configured throw distance; for
        // example a distance of 19 and a ball at z 2.5 gives |2.5 - 18| = 15.5.
        float fCurrBallPos = Utility.FABS(BallResultPOS.z - (LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE) - 1));

        // The miss animation side is chosen from the ball's x position only.
        BALL_POS pMovePos = GameRule.GetHutSwingType(BallResultPOS.x, false);
        Vector3 HitPosition = BallResultPOS;

        // The thrown ball is read first and then destroyed, on both the miss and hit paths that
        // follow.
        GlobalData.DestroyPitcherThrowBall( );

        // Casting to Vector2 drops z, so only x and y are tested against the contact box sized by
        // the batter's right contact stat.
        if (GameRule.CheckContactBoxExtInside(m_PlayerBatter.GetPlayerData().GetBatterContactR(), (Vector2)HitPosition, m_ContactBoxPos) == false) {
            // A BALL_POS outside these three cases plays no animation but still returns false.
            switch (pMovePos) {
                case BALL_POS.eBP_LEFT:
                    m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1 );
                break;
                case BALL_POS.eBP_CENTER:
                    m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2 );
                break;
                case BALL_POS.eBP_RIGHT:
                    m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3 );
                break;
            }
            
            return false;
        }

        // Vertical launch angle from the contact offset and the batter's left contact stat.
        float angle1 = GameRule.CalcContactZoneOutLHHitAngle(m_PlayerBatter.GetPlayerData(),
                                                             HitPosition, 
                                                             m_ContactBoxPos, 
                                                             m_PlayerBatter.GetPlayerData().GetBatterContactL());

        // 구간 내 경과 시간계산
        float fPart = (fCurrBallPos - fSZoneStart) / (fSZoneEnd - fSZoneStart);

        // Maps the ball's place in the zone linearly onto minus to plus the gauge degree D; with D
        // = 30, fPart 0 gives -30, 0.25 gives -15 and 1 gives +30. fPart is not clamped, so a ball
        // outside the zone goes past ±D.
        float angle3 =
             fPart * (LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE) * 2) - LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE);

        // Horizontal angle from the contact offset plus the timing angle above.
        float angle2 = GameRule.CalcContactZoneOutLRHitAngle(m_PlayerBatter.GetPlayerData(),
                                                             HitPosition,
                                                             m_ContactBoxPos,
                                                             m_PlayerBatter.GetPlayerData().GetBatterContactR()) + angle3;

        // Bat speed scales the configured maximum by batter power in percent; for example a
        // maximum of 40 and power 75 give 30.
        float handSpeed = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BATTER_HIT_POWER_MAX) * m_PlayerBatter.GetPlayerData().GetBatterPower() / 100.0f;
                          
        float hitPower = GameRule.CalcHitPower(m_fThrowForce, handSpeed, m_fBallQualityForce, m_PlayerBatter.GetPlayerData(),
                                               HitPosition, 
                                               m_ContactBoxPos, 
                                               m_PlayerBatter.GetPlayerData().GetBatterContactR());

		float fHitPower = hitPower;

        // Spawns the hit ball at the contact point with both angles and the computed power,
        // passing this manager along.
        GlobalData.MakeSMBall(HitPosition, angle1, angle2, fHitPower, this);

        // Invoked by method name after 0.5 s, so the follow camera takes over only after the swing
        // has started on the main camera.
        Invoke("OnHitActiveCamera", 0.5f);

        m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_B_HIT );
        m_PlayerBatter.QueueAnimation( PLAYER_MOTION_TYPE.ePMT_B_SWING );
        // Swing state is entered only on a real hit; the miss paths return to prepare through
        // OnMotionComplete.
        m_SceneState.SetSceneState((int)PITCHER_LOCAL_STATE.ePLS_PITCHER_SWING_ING);
        return true;
    }

    /// <summary>
    /// Builds a spline whose control points lie between SPMin and SPMax at fRatio (0 gives SPMin, 1
    /// gives SPMax); both arrays need at least count entries.
    /// </summary>
    Spline BuildSplinePoint(BALLDATA ballData, float fRatio)
    {
        int count = ballData.count;
        Vector3[] pos = new Vector3[count];

        for (int i = 0; i < count; i++)
        {
            pos[i] = Vector3.Lerp(ballData.SPMin[i], ballData.SPMax[i], fRatio);
        }

        Spline sp = new Spline();
        sp.Initialize(count, pos);
        return sp;
    }



    /// <summary>
    /// Maps a 3x3 cell to catch motion 1 to 9, where x 0..2 counts down from 9, 8, 7 on the low row
    /// to 3, 2, 1 on the high row; for example the centre (1,1) gives 5. Any index outside 0..2
    /// gives 0, which plays no catch motion.
    /// </summary>
    int GetCatcherMotionNo(int xIndex, int yIndex)
    {
        switch (xIndex)
        {
            case 0:
                switch (yIndex)
                {
                    case 0:
                        return 9;
                    case 1:
                        return 6;
                    case 2:
                        return 3;

                }
                break;
            case 1:
                switch (yIndex)
                {
                    case 0:
                        return 8;
                    case 1:
                        return 5;
                    case 2:
                        return 2;

                }
                break;
            case 2:
                switch (yIndex)
                {
                    case 0:
                        return 7;
                    case 1:
                        return 4;
                    case 2:
                        return 1;

                }
                break;
        }
        return 0;
    }

    /// <summary>
    /// Picks the catch pose from where the pitch ends. The zone is widened to 1.4 times and split
    /// into three columns; rows are judged against the zone centre.
    /// </summary>
    public void SetCatcherMotion(Vector3 Pos)
    { 
        // 3분할 
        float fSzoneWidth = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH);
        float fSzoneHeight = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);
        float fSzoneHeightOffset = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);


        // Assigning the Vector3 to a Vector2 drops z; the centre height uses the zone height
        // before the 1.4 widening.
        Vector2 SZoneCenterOffset = new Vector3(0.0f, fSzoneHeightOffset +fSzoneHeight * 0.5f);
        fSzoneWidth *= 1.4f;
        fSzoneHeight *= 1.4f;

        // For example a width of 0.5 becomes 0.7, so each column is about 0.233 wide.
        float fUnitWidth = fSzoneWidth /3;
        float fUnitHeight = fSzoneHeight  /3;

        // Shifts x so the zone's left edge is 0; with width 0.7, x = 0.1 gives 0.45, and 0.45 /
        // 0.233 truncates to column 1.
        float fPointX = Pos.x + fSzoneWidth * 0.5f;

        // x Index
        int xIndex = (int)(fPointX / fUnitWidth);
        
        // y Index 
        int yIndex = 0;
        // The clamp covers balls far outside the zone; a value between -1 and 0 already truncates
        // toward zero to column 0.
        if( xIndex > 2 )        xIndex = 2;
        if (xIndex < 0)         xIndex = 0;

        // The middle row is a band of half a unit above and below the centre; for example a unit
        // height of 0.2 gives a band of ±0.1, with higher balls in row 2 and lower balls in row 0.
        float fPointY = Pos.y - SZoneCenterOffset.y;
        if (fPointY > 0.0f)
        {
            if (fPointY > fUnitHeight * 0.5f)
            {
                yIndex = 2;
            }
            else
            {
                yIndex = 1;
            }
        }
        else
        {

            if (Utility.FABS(fPointY) > fUnitHeight * 0.5f)
            {
                yIndex = 0;
            }
            else
            {
                yIndex = 1;
            }
        }

        int nMotionNo = GetCatcherMotionNo(xIndex, yIndex);

        Debug.LogError(" SetCatcherMotion : " + Pos + ", MotionIndex : " + nMotionNo);

        // Plays the matching CA pose; OnMotionComplete then chains CA to AC, and OnEnterThrowEnd
        // moves AC to DE.
        switch (GetCatcherMotionNo(xIndex, yIndex))
        {
            case 1:
                m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH1_CA);
                break;
            case 2:
                m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH2_CA);
                break;
            case 3:
                m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH3_CA);
                break;
            case 4:
                m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH4_CA);
                break;
            case 5:
                m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH5_CA);
                break;
            case 6:
                m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH6_CA);
                break;
            case 7:
                m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH7_CA);
                break;
            case 8:
                m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH8_CA);
                break;
            case 9:
                m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH9_CA);
                break;
        }

    }

    /// <summary>
    /// Called when the throw animation ends, with the hand position. It spawns the thrown ball
    /// there, registers it so OnHitAI can read and destroy it, and enters ball-move. The AI then
    /// picks its timing, its course from the batter's report ID, and the contact point that OnHitAI
    /// checks against.
    /// </summary>
    public void OnThrowByMotion(Vector3 pos)
    {
        

        Transform obj = GlobalData.MakeTHPrefab();
        obj.position = pos;
        GlobalData.SetPitcherThrowBall(obj.gameObject);



        m_SceneState.SetSceneState( (int)PITCHER_LOCAL_STATE.ePLS_BALL_MOVE );

        m_fHitTime =        GameRule.BatterAI_GetHitTiming(1.0f);
        m_SelectedCourse =  GameRule.BatterAI_GetHitCourse(m_PlayerBatter.GetPlayerData().GetReportBatterID());              // 나올 코스 확보
        m_ContactBoxPos =   GameRule.BatterAI_GetHitPosition(m_SelectedCourse);         // 실제 히트 포인트 
    }

    /// <summary>
    /// Derives speed, forces and the oriented spline for the chosen pitch. Speed runs from the
    /// ball's minimum to maximum by pitcher control in percent; for example 120 to 150 with control
    /// 80 gives 144.
    /// </summary>
    void BuildAndCalcBall() {
        BALLDATA ballData = LEVEL_MANAGER.m_BallDataManager.GetBallData( m_currBallTypeID );

        float fMinSpeed = ballData.fMinSpeed;
        float fMaxSpeed = ballData.fMaxSpeed;
        float fcontrol = (float)m_PlayerPitcher.GetPlayerData().GetPitcherControl();

        fcontrol = fMinSpeed + (fMaxSpeed - fMinSpeed) * (fcontrol * 0.01f);
        float fCalcSpeed = fcontrol / ballData.fHitViewThrowRatio;

        // Throw force scales the configured maximum by that speed over the maximum ball speed.
        m_fThrowForce = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_PITCHER_THROW_POWER_MAX) * fcontrol / LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_THROWBALL_SPEED_MAX);

        // Maps the pitch's state value onto 0..1, with 40 giving 0 and 100 giving 1; Mathf.Lerp
        // clamps t, so values below 40 give the minimum force and values above 100 the maximum.
        float ballQuality = (GameRule.GetBallTypeSate(m_PlayerPitcher.GetPlayerData(), m_currBallTypeID) - 40.0f) / 60.0f;

        m_fBallQualityForce = Mathf.Lerp(LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BALL_QUALITY_FORCE_MIN), 
                                         LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_BALL_QUALITY_FORCE_MAX ), 
                                         ballQuality);

        // For example an fCalcSpeed of 144 gives a divisor of 0.04, so the value is 25 times the
        // throw distance.
        m_fSecPrtMeter = LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_THROW_DISTANCE ) / (fCalcSpeed / 3600.0f);
        // build spline 
        m_Spline = new Spline();
        // The spline takes only the SPMax control points; if it fails to build, the helper point
        // and the spline start are left unset.
        if (!m_Spline.Initialize(ballData.SPMax.Length, ballData.SPMax))
        {
            Debug.Log("Spline Initialize Failed!!");
            return;
        }
        m_Spline.SetApplyRotate(true);

        // Draw Position
        Vector3 THPos = new Vector3(0.0f, 0.0f, 18.44f);
        // The helper is first placed at the pitcher's spot facing the origin to sample the spline
        // at fInTime; that sample's x and y become the release point.
        m_THPoint.transform.position = THPos;
        m_THPoint.transform.LookAt(new Vector3(0.0f, 0.0f, 0.0f));
        Vector3 testPos = m_Spline.FindPosition(m_THPoint.transform.rotation, m_THPoint.transform.position, ballData.fInTime );

        THPos = new Vector3(testPos.x, testPos.y, 18.44f );
        m_THPoint.transform.position = THPos;
        // Re-aiming the helper at the scattered target and copying its rotation into the spline
        // turns the whole pitch path toward m_throwPos, so m_throwPos must be set before this
        // runs.
        m_THPoint.transform.LookAt(m_throwPos);

        m_Spline.SetStartPos(new Vector3(0.0f, 0.0f, 18.44f));
        m_Spline.SetRotation(m_THPoint.transform.rotation);
    }


    /// <summary>
    /// Starts a pitch: clears the AI hit state, scatters the aim point from the pitch indicator,
    /// picks the pitch type, plays the throw and sets up the spline and the catcher.
    /// </summary>
    public void StartThrowMotion()
    {
        m_HitValue = AI_HITVALUE.eAH_NONE;
        m_bAIHit = false;
        m_throwPos = m_SceneUI.GetPitchIndicatorPos();
        // The target lies in the z = 0 plane.
        m_throwPos.z = 0.0f;

        float fControl = GameRule.GetPitcherControlValue((UInt16)m_PlayerPitcher.GetPlayerData().GetPitcherControl());

        // Scatter grows with the gauge value; for example fControl 0.1 with gauge 1 gives 0.3, an
        // offset of ±0.15 on each axis, while gauge 0 gives ±0.05.
        float tempControl = fControl + (fControl * 2.0f) * m_PitchGaugeScaleValue;
        float fRangeX = UnityEngine.Random.Range(0.0f, tempControl);
        float fRangeY = UnityEngine.Random.Range(0.0f, tempControl);
        m_throwPos.x += fRangeX - tempControl * 0.5f;
        m_throwPos.y += fRangeY - tempControl * 0.5f;

        m_SceneUI.SetActiveBallIndicator(true);
        // The indicator is drawn just in front of the target at z 0.06.
        m_SceneUI.SetBallIndicatorPos(new Vector3(m_throwPos.x, m_throwPos.y, 0.06f));

        // A negative value means no pitch was chosen on the left stick (the scene UI's
        // PrecdictSelect), so the pitcher's default pitch is used.
        if (m_SceneUI.m_PrecdictNo < 0)
        {
            m_SceneUI.m_PrecdictNo = GameRule.GetDefaultPicherPitchPos(m_PlayerPitcher.GetPlayerData());
        }

        // The chosen pitch becomes the ball type that BuildAndCalcBall reads next.
        m_currBallTypeID = m_SceneUI.m_PrecdictNo;

        // The throw animation starts here, and its completion spawns the ball through
        // OnMotionComplete.
        m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_THROW_1);
        // build and calc 
        BuildAndCalcBall();

        // call catcher motion
        SetCatcherMotion(m_Spline.FindPosition(1.0f));
    }

  
    /// <summary>
    /// Updates the UI manager each frame before the state machine; the null check skips the state
    /// update until Initialize has created it.
    /// </summary>
    void    Update() {
        LEVEL_MANAGER.m_GameUIManager.Update();
        if (m_SceneState != null)
        {
            m_SceneState.Update();
        }

        if (m_MainCamera.enabled == false)
        {

            if (GlobalData.GetSMHitBall() != null)
            {

            }
        }
    }


    /// <summary>
    /// Clears the player manager before pushing the main menu scene.
    /// </summary>
    void    OnMenuButton() {
        LEVEL_MANAGER.m_PlayerManager.Clear();
        LEVEL_MANAGER.PushScene(GameScene.MainMenuScene, false);
    }

    #region IMotionEventReceiver

    public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
    {
    }

    /// <summary>
    /// Chains animations and scene state as each motion ends.
    /// </summary>
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motionType)
    {
        switch (motionType)
        {

            // Misses and cancelled swings both return the scene to prepare and the batter to
            // waiting.
            case PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1:
            case PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2:
            case PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3:
                m_SceneState.SetSceneState((int)PITCHER_LOCAL_STATE.ePLS_PREPARE_ING);
                m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_B_WAIT );
                break;
            case PLAYER_MOTION_TYPE.ePMT_B_CANCEL:
            case PLAYER_MOTION_TYPE.ePMT_B_CANCEL_2:
                m_SceneState.SetSceneState((int)PITCHER_LOCAL_STATE.ePLS_PREPARE_ING);
                m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_B_WAIT );
                break;
            // The ball is spawned at the pitcher's hand dummy when the throw motion ends, and the
            // pitcher then runs throw end, return and wait.
            case PLAYER_MOTION_TYPE.ePMT_P_THROW_1:
                {
                    BipedLinker bl = go.GetComponent<BipedLinker>();
                    GameObject db = bl.FindBiped(MotionUtil.GetPitcherHDummy(false));

                    OnThrowByMotion(db.transform.position);
                }
                m_PlayerPitcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_P_THROW_END );
                break;
            case PLAYER_MOTION_TYPE.ePMT_P_THROW_END:
                m_PlayerPitcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_P_RETURN );
                break;
            case PLAYER_MOTION_TYPE.ePMT_P_RETURN:
                m_PlayerPitcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_P_WAIT_1 );
                break;
            // Each catch approach (CA) leads to its matching held pose (AC).
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH1_CA:
                m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_CATCH1_AC );
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH2_CA:
                m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_CATCH2_AC );
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH3_CA:
                m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_CATCH3_AC );
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH4_CA:
                m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_CATCH4_AC );
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH5_CA:
                m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_CATCH5_AC );
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH6_CA:
                m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_CATCH6_AC );
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH7_CA:
                m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_CATCH7_AC );
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH8_CA:
                m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_CATCH8_AC );
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH9_CA:
                m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_CATCH9_AC );
                break;

            // Any release pose leads to the catcher's throw-back, and then to its return.
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH1_DE:
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH2_DE:
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH3_DE:
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH4_DE:
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH5_DE:
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH6_DE:
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH7_DE:
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH8_DE:
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH9_DE:
                m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_THROW_1 );
                break;
            case PLAYER_MOTION_TYPE.ePMT_C_THROW_1:
                m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_RETURN_1 );
                break;
        }
    }

    #endregion IMotionEventReceiver
  

    /// <summary>
    /// Hides the ball indicator and resets the flight distance readout.
    /// </summary>
    void OnPrepareCount() {
        m_SceneUI.SetActiveBallIndicator(false);
        m_SceneUI.UpdateFlyDist(0.0f);
    }


    /// <summary>
    /// Called by name through Invoke in OnHitAI, so renaming this method would stop the camera
    /// switch; it also hides the GUI and the pitch result.
    /// </summary>
    void OnHitActiveCamera() {
        ActiveSplineCamera(GlobalData.GetSMHitBall());
        m_SceneUI.OnOffGUI(false);

        m_SceneUI.OnOffPitchBallResult(false);
    }


    /// <summary>
    /// Handles reports from balls: impact is ignored, end returns to prepare, and a dead ball is
    /// checked for a home run.
    /// </summary>
    public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go)
    {
        switch (reportType)
        {
            case OBJECT_REPORT_TYPE.eORT_BALL_IMPACT:
            break;
            case OBJECT_REPORT_TYPE.eORT_BALL_END:
            {
                // An end report with no hit ball registered changes nothing.
                if (GlobalData.GetSMHitBall() != null)
                {
                    GlobalData.DestroyHitBall();
                    m_SceneState.SetSceneState((int)PITCHER_LOCAL_STATE.ePLS_PREPARE_ING);
                }
            }
            break;
            case OBJECT_REPORT_TYPE.eORT_BALL_DEAD:
            {
                   BallPhysics3 bp = go.GetComponent<BallPhysics3>();

                   BALL_PHYSICS_STATUS pStatus;

                   // Any ball over the fence moves to the animation state; the home-run banner
                   // shows only for the PART_3 wall-over-ready status.
                   if (bp.IsOverFence(out pStatus) == true)
                   {
                       m_SceneState.SetSceneState((int)PITCHER_LOCAL_STATE.ePLS_ANIMATION_ING);
                       if (pStatus == BALL_PHYSICS_STATUS.eBPS_PART_3_WALLOVER_READY)
                       {
                           m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_HOMERUN);
                       }
                   }
            }
            break;
        }
    }


    /// <summary>
    /// Draws the current pitch spline in the editor once a pitch has been built.
    /// </summary>
    void OnDrawGizmos()
    {
        if (m_Spline != null) {
            m_Spline.OnDrawGizmos();
        }
    }
}
