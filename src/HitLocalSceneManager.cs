/*
 * Runs a local batting-practice scene: a generated pitcher throws to the batter the player picks,
 * and each hit is scored by how far it flies until the out counter reaches five. Start and
 * Initialize set up the global services, the UI layers, the stadium and the pitcher, then hand
 * control to a HitLocalSceneState object that Update drives every frame. A pitch begins in
 * StartThrowMotion, and motion-complete callbacks then spawn the ball at the pitcher's hand. The
 * right stick or hit button plays a swing whose completion calls OnHitByMotion, which either
 * whiffs or launches a hit ball. Reports from the ball physics (impact, end, dead) update score,
 * combo and outs, then switch camera and state back to eHDS_STEAL_BASE, where a stick release
 * starts the next pitch. A batter is added from OnStart, either at once or after a coroutine loads
 * its asset bundles and Update sees both loading flags set.
 */
using UnityEngine;
using System.Collections;

public class HitLocalSceneManager : MonoBehaviourExtend {

    /// <summary>
    /// Set on the first Initialize call, so any later call returns without rebuilding managers, UI
    /// or players.
    /// </summary>
    protected bool m_bInit   = false;
    
	// ===========================================================================
	// 	UI
	// ===========================================================================
	[HideInInspector]public HitLocalSceneUI m_SceneUI;

    /// <summary>
    /// Holds one root object per HOMERUNMODE_UI_LAYER value, indexed by the enum and found by name
    /// in Initialize. SetUICameraLayerMask keeps exactly one of them active, and OnBackButton reads
    /// their activeSelf flags to decide what Back does.
    /// </summary>
    GameObject[] m_UILayer;

	// ===========================================================================
	// 	공 타입 
	// ===========================================================================
    int m_currBallTypeID;

	// ===========================================================================
	// 	Ball Prefab
	// ===========================================================================
	public Transform m_THPrefabBall;
	public Transform m_SMPrefabBall;

	// ===========================================================================
	// 	Camera
	// ===========================================================================
	public Camera m_MainCamera;
    /// <summary>
    /// Both DeActiveSplineCamera and ActiveSplineCamera loop over this array, so it must be
    /// assigned in the Inspector; each mover's m_RenderCamera is switched on only while it follows
    /// a hit ball.
    /// </summary>
    public BSplineMover[] m_CameraSplineMover = null;

	// ===========================================================================
	// 	Scene State 
	// ===========================================================================
	[HideInInspector]public HitLocalSceneState m_SceneState;
	/// <summary>
	/// Built once in AddPitcher during Initialize and kept for the whole scene; its card data picks
	/// the pitch type, speed and ball quality in StartThrowMotion.
	/// </summary>
	public AIPlayer m_PlayerPitcher;
	/// <summary>
	/// Replaced each time AddBatter or AddSubBatter runs; stays null until a batter is chosen,
	/// which ActiveMainCamera allows for by checking for null first.
	/// </summary>
	public AIPlayer m_PlayerBatter;

    BPLAYER_COURSE m_pRBCourse;
    /// <summary>
    /// Set to the strike-zone center in StartThrowMotion, then rewritten there as the corrected aim
    /// point at z 0.1; BuildNewSpline reuses this value when it re-aims THPoint, so
    /// StartThrowMotion must run before the ball is released.
    /// </summary>
    public Vector3 m_PitchPos;
    public Vector3 m_PitchHalfPos   = Vector3.zero;
    public Vector3 m_PitchFinalPos  = Vector3.zero;
    /// <summary>
    /// Spline position at the ball data's zero-position time, recomputed whenever a spline is built
    /// or rebuilt.
    /// </summary>
    public Vector3 m_PitchZeroPos   = Vector3.zero;
    
	/// <summary>
	/// Filled by GameRule.CalcBallSpeed in StartThrowMotion.
	/// </summary>
	[HideInInspector]public float m_fSecPrtMeter = 0f;
	/// <summary>
	/// Trajectory of the current pitch; OnDrawGizmos draws it in the editor whenever it is set.
	/// </summary>
	[HideInInspector]public Spline m_Spline = null;

	// ===========================================================================
	// 	Manager 
	// ===========================================================================
	[HideInInspector]public s_LevelManager LEVEL_MANAGER = null;
	/// <summary>
	/// Only looked up inside AttachingLevelManager, and only while LEVEL_MANAGER is still null;
	/// _NOTIFY_HOMERUNDERBY_RESULT writes its packets through it.
	/// </summary>
	[HideInInspector]public s_NetManager  NETMANAGER     = null;
    
	// ===========================================================================
	// 	Position
	// ===========================================================================
	GameObject m_THPoint = null;

    // ===========================================================================
    //  Game Variables
    // ===========================================================================
    float                   m_fThrowForce = 0f;
    /// <summary>
    /// Lerped between the config minimum and maximum by the pitch's ball-type stat in
    /// StartThrowMotion, then passed to GameRule.CalcHitPower when contact is made.
    /// </summary>
    float                   m_fBallQualityForce = 0f;
    public float            m_fAutoTrackingSpeed;

    /// <summary>
    /// Horizontal distance from the origin of the hit ball, refreshed in Update until the ball
    /// first impacts. The impact and dead reports add it to the total.
    /// </summary>
    float                   m_fCurScore = 0f;
    float                   m_fTotalScore = 0f;
    /// <summary>
    /// Counts up toward five; the UI shows 5 minus this value as the outs left, and reaching five
    /// triggers OnResult.
    /// </summary>
    int                     m_nOutCount = 0;
    int                     m_nComboCount = 0;
    int                     m_nHomerunCount = 0;
    int                     m_nMaxComboCount = 0;
    int                     m_nMaxDistance = 0;
    /// <summary>
    /// Uses -1 as the "not chosen" marker; SetThrowMotion fills it from the pitcher's default pitch
    /// position only while it is -1, and InitPredict puts it back.
    /// </summary>
    int                     m_PrecdictNo = -1;

    AIPlayerManager         m_AIPlayerManager = null;
    DirtyManager            m_DirtyManager = null;
    /// <summary>
    /// Set by OnHitButton and cleared at the end of every stick release. It stops the release that
    /// follows a swing press from skipping the hit that swing just produced.
    /// </summary>
    bool                    m_bButtonSwing = false;
    /// <summary>
    /// While true, Update stops driving the scene state and flight distance, and stick and hit
    /// input is ignored. The UI manager still updates so the menu keeps working.
    /// </summary>
    bool                    m_bPause = false;

    BALLDATA                m_BallData = null;
    /// <summary>
    /// Last layer passed to SetUICameraLayerMask; the restart and batter-reselect buttons act only
    /// when it is the result or menu layer.
    /// </summary>
    HOMERUNMODE_UI_LAYER    m_CurUILayer;

    BPLAYER_PITCH_RELEASE   m_PitcherRelease;

	GameObject				m_LightRay	   = null;
	GameObject				m_GalleryHome  = null;
	GameObject				m_GalleryAway  = null;
	GameObject				m_DugoutHome   = null;
	GameObject				m_DugoutAway   = null;
	GameObject				m_OT_OutSide   = null;

    /// <summary>
    /// Asset-bundle name of the chosen batter's motion ("AssetBundle_Player_" plus the table's file
    /// name), or empty when the parts table gives none; OnLoadBatter skips motion loading when
    /// empty.
    /// </summary>
    string                  m_BatterMotion;
    /// <summary>
    /// OnStart sets the start flag and OnLoadBatter sets the end flag when its bundles are ready.
    /// Update adds the batter only when both are true, then clears both so it happens once.
    /// </summary>
    bool                    m_bStartLoading = false;
    bool                    m_bEndLoading = false;
    /// <summary>
    /// Combined batter index from the lineup UI: 0 to 8 are starting batters, 9 to 14 are
    /// substitutes at position index minus 9. Anything else adds no batter.
    /// </summary>
    int                     m_nBatterIndex = 0;

    public Vector3 m_AutoTrackingStartPos = Vector3.zero;
    public Vector3 m_AutoTrackingTargetPos = Vector3.zero;
    // ===========================================================================
    //  Team Data
    // ===========================================================================
    public KBO_TEAM m_myTeam = KBO_TEAM.eKT_NONE;        
    
    /// <summary>
    /// Main-camera poses for right-handed batters (these two) and left-handed batters (the next
    /// two); ActiveMainCamera picks a pair by the batter's hitting side.
    /// </summary>
    public Vector3 m_mainCameraPos      = new Vector3(0.315f, 0.9737f, -4.161f);
    public Vector3 m_mainCameraAngle    = new Vector3(0.098f, 355.25f, 0f);
    public Vector3 m_mainCameraLeftPos  = new Vector3(-0.2145808f, 0.9733561f, -4.257716f);
    public Vector3 m_mainCameraLeftAngle= new Vector3(359.902f, 3.297f, -0.0006660447f);
    
    // ===========================================================================
    //  FUNCTION
    // ===========================================================================
    System.Collections.Generic.List<int> m_EquipList = new System.Collections.Generic.List<int>();

    // ===========================================================================
    //  MonoBehaviour Overwrite
    // ===========================================================================
    public override int GetClassType()
    {
        // Reports this manager's type id through the MonoBehaviourExtend override.
        return (int)GAMEMANAGER_TYPE.eGMT_HIT_LOCALMANAGER;
    }

    /// <summary>
    /// Registers the ball prefabs and this manager in GlobalData before Initialize, so ball
    /// creation and the state object can reach them during setup.
    /// </summary>
    void Start()
    {
		// The ball cache made here is destroyed in OnDisable.
		GlobalData.CreateBallCacheManager();
		GlobalData.SetSMPrefab(m_SMPrefabBall);
		GlobalData.SetTHPrefab(m_THPrefabBall);
		GlobalData.SetGameManager(this);

		// THPoint is found only once; StartThrowMotion and BuildNewSpline move it to the pitcher's
		// release height and aim it so its rotation can steer the spline.
		m_THPoint = GameObject.Find("THPoint");
        GameObject oUICamera = GameObject.Find("UICamera");
        GlobalData.SetCurrentUICamera(oUICamera);

        Initialize();
    }

	/// <summary>
	/// Caches the stadium's light, gallery, dugout and outside objects by name. GameObject.Find
	/// sees only active objects, so this must run after the stadium is instantiated and before
	/// anything hides them.
	/// </summary>
	void AttackStadiumResource()
	{
		m_LightRay	   = GameObject.Find("LIGHT_RAY");
		m_GalleryHome  = GameObject.Find("GALLERY_HOME");
		m_GalleryAway  = GameObject.Find("GALLERY_AWAY");
		m_DugoutHome   = GameObject.Find("DUGOUT_HOME");
		m_DugoutAway   = GameObject.Find("DUGOUT_AWAY");
		m_OT_OutSide   = GameObject.Find("OT_OUTSIDE");
		
	}
	
	/// <summary>
	/// Hides every object AttackStadiumResource cached; a missing name there leaves a null field
	/// and makes the matching SetActive call throw.
	/// </summary>
	void DisableStadiumResource()
	{
		m_LightRay.SetActive(false);
		m_GalleryHome.SetActive(false);
		m_GalleryAway.SetActive(false);
		m_DugoutHome.SetActive(false);
		m_DugoutAway.SetActive(false);
		m_OT_OutSide.SetActive(false);
	}
	
	/// <summary>
	/// Returns true at once if the level manager is already cached. Otherwise it searches for the
	/// NetManager and LevelManager objects by name, and reports success only when the LevelManager
	/// object exists.
	/// </summary>
	bool AttachingLevelManager()
    {
        if (LEVEL_MANAGER != null) return true;

        GameObject oNetManager = GameObject.Find("NetManager");

        if (oNetManager)
            NETMANAGER = oNetManager.GetComponent<s_NetManager>();

        GameObject oLevelManager = GameObject.Find("LevelManager");

        if(oLevelManager)
        {
            LEVEL_MANAGER = oLevelManager.GetComponent<s_LevelManager>();
            return true;
        }

        return false;
    }

    void OnEnable()
    {        
        // Game time runs at 1.25 times normal speed while this component is enabled; OnDisable
        // puts it back to 1.
        Time.timeScale = 1.25f;
    }

    void OnDisable()
    {
		GlobalData.DestroyBallCacheManager();
        // Restores normal time after the ball cache is torn down, so later scenes do not inherit
        // the faster speed.
        Time.timeScale = 1f; 
    }
    
    // ===========================================================================
	//  OBJECT DATA ACCESSER  
	// ===========================================================================
    public int GetCurrBallTypeID()
    {
        return m_currBallTypeID;
    }

    /// <summary>
    /// Picks the batter's contact reach against the pitcher's throwing hand (left-handed pitchers
    /// use BatterContactL, others BatterContactR) and has the UI resize the batting area to that
    /// reach.
    /// </summary>
    public void RepositionBattingArea()
    {
        float fContactDistance;
        if (m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand())
            fContactDistance = m_PlayerBatter.m_AIPlayerData.BatterContactL();
        else
            fContactDistance = m_PlayerBatter.m_AIPlayerData.BatterContactR();
        m_SceneUI.RepositionBattingArea(fContactDistance);
    }

    public void InitPredict()
    {
        // Back to the -1 marker, so the next SetThrowMotion chooses the pitch position again.
        m_PrecdictNo = -1;
    }

    /// <summary>
    /// Passes the pitcher's card info to the UI so the prediction group can show that pitcher's
    /// data.
    /// </summary>
    public void ApplyPlayerDataToPredictGroup()
    {
        m_SceneUI.ApplyPlayerDataToPredictGroup(m_PlayerPitcher.GetCardBaseInfo());
    }

	// ===========================================================================
	//  FUNCTION 
	// ===========================================================================
    bool AddPitcher()
    {
        // 선발에 내가 설정한 팀의 1번 투수를 타자로 등록해야 한다, 그것을 DataLoader에서 지원한다. 
        // DataLoader에서 구해온 타자 정보를 토대로 등록을 해야 하는데, 
        // AITableDataManager 를 사용해서 구해와야 한다. 
        if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == 0)
        {
            // 실행 아이디 설정이 안됬으면 
            if (m_myTeam == KBO_TEAM.eKT_NONE)
                LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_EXERCISE, KBO_TEAM.eKT_LOTTE);
            else
                LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID = Utility.GetTeamUID(TEAM_GROUP.eTG_EXERCISE, m_myTeam);
        }
        // By here m_teamUID is non-zero: when it was 0, the block above filled it in the exercise
        // team group from m_myTeam, or from a fixed default team when m_myTeam is eKT_NONE.
        uint unTeamUID = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;

        // 팀정보 획득 
        BTeamTBL lpTeamTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
        BTeam bTeam = null;
        if (!lpTeamTBL.FindFromTBL(unTeamUID, out bTeam))
        {
            // ERROR 
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + unTeamUID);
            return false;
        }

        // 구장 정보 획득 
        BCommonGroundTBL bGroundTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL) as BCommonGroundTBL;
        if (bGroundTBL == null)
        {
            // ERROR 
            Debug.LogError("groundTBL ID not Exist!! ID : " + unTeamUID);
        }

        BCommonGround bGround = null;
        // The stadium comes from the team's home-ground id, so the team row must be found first.
        if (!bGroundTBL.FindFromTBL(bTeam.m_HomeGround, out bGround))
        {
            // ERROR 
            Debug.LogError("BCommonGroundTBL ID not Exist!! ID : " + unTeamUID);
            return false;
        }

        // The stadium's suffix, as LoadingScene sets it from the same ground.
        GlobalData.g_groundFileName = bGround.m_Resource.Replace("stadium", string.Empty);

        // 1. Load Stadium Data.
        string stadiumFileName = string.Format("Stadium/Stadium" + GlobalData.g_groundFileName + "/{0}", bGround.m_Resource);
		// Builds names from the ground resource with "stadium" removed. For a resource
		// "stadiumAbc" the suffix is "Abc", the bundle is "AssetBundle_StadiumAbc" and the asset
		// path is "Stadium/StadiumAbc/stadiumAbc".
		var stadiumPrefab = AssetBundleManager.LoadAssetBundleData("AssetBundle_Stadium" + GlobalData.g_groundFileName, stadiumFileName);
        Instantiate(stadiumPrefab);
		// The bundle is unloaded right after the instance is made; the instance stays in the
		// scene.
		AssetBundleManager.UnloadBundle("AssetBundle_Stadium" + GlobalData.g_groundFileName);
        // Expects a DirtyManager component on this same object; it starts in the normal dirt state
        // for the loaded ground.
        InitializeDirtyManager(bGround);

        // Has to come after the stadium is instantiated, because it finds the fence objects by
        // name and builds its bundle names from g_groundFileName set above.
        SetStadiumAD();

        BPlayerCardBaseInfo pcardbaseInfo = new BPlayerCardBaseInfo();
        // If the team's card data has not been loaded, default data for this team is filled in
        // before a card is read.
        if (!GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsLoaded())
            GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.SetDefaultMyTeamData(unTeamUID);


        // The pitcher is always the equipped-pitcher slot 0 card.
        PlayerCard playerCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, 0);

        pcardbaseInfo.initialize(playerCard.GetCardID());

        // Each AIPlayer gets its own AISimulationPlayer holding the card's stats. It is attached
        // before BuildAIPlayer and Initialize so those steps can use it.
        m_PlayerPitcher = GameRule.CreateAIPlayer(GameRule.GetUniformID(true), playerCard, pcardbaseInfo);
        AISimulationPlayer aiPlayerData = new AISimulationPlayer();
        aiPlayerData.Init();
        aiPlayerData.SetPlayerCardInfo(playerCard, true);

        m_PlayerPitcher.m_AIPlayerData = aiPlayerData;
        GameRule.BuildAIPlayer( m_AIPlayerManager,
                                (AIPlayer)m_PlayerPitcher, 
                                AIPLAYER_ROLE.eAPR_PITCHER, 
                                GameRule.GetUniformID(true));

        m_PlayerPitcher.Initialize(m_AIPlayerManager);

        // The pitcher stands on the z axis at 18.44 facing the origin, which is the same start
        // point the pitch splines use.
        m_PlayerPitcher.SetPosition(new Vector3(0f, 0f, 18.44f));
        m_PlayerPitcher.LookAt(Vector3.zero, false);
        m_PlayerPitcher.ApplyPJShadow();
        m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_WAIT_1);

        return true;
    }

    /// <summary>
    /// Number indexes both the starting-batter card id list and the equipped-batter slot, so lineup
    /// position N uses slot N. The team lookup here only gates success.
    /// </summary>
    bool AddBatter(BATTER_LINEUP Number)
    {
        // 팀정보 획득 
        uint unTeamUID = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;
        BTeamTBL lpTeamTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
        BTeam bTeam = null;
        if (!lpTeamTBL.FindFromTBL(unTeamUID, out bTeam))
        {
            // ERROR 
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + unTeamUID);
            return false;
        }

        uint[] cardIDList;
        GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetStartingBatterList(out cardIDList);

        BPlayerCardBaseInfo pcardbaseInfo = new BPlayerCardBaseInfo();
        // No range check here; Update and OnStart only call this with 0 to 8.
        pcardbaseInfo.initialize(cardIDList[(int)Number]);

        AISimulationPlayer aiPlayerData = new AISimulationPlayer();

        if (!GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsLoaded())
            GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.SetDefaultMyTeamData(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);

        PlayerCard playerCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, (int)Number);

        m_PlayerBatter = GameRule.CreateAIPlayer(GameRule.GetUniformID(true), playerCard, pcardbaseInfo);
        
        aiPlayerData.Init();
        aiPlayerData.SetPlayerCardInfo(playerCard, true);

        m_PlayerBatter.m_AIPlayerData = aiPlayerData;
        GameRule.BuildAIPlayer(m_AIPlayerManager,
                                (AIPlayer)m_PlayerBatter,
                                AIPLAYER_ROLE.eAPR_HITTER,
                                GameRule.GetUniformID(true));

        m_PlayerBatter.Initialize(m_AIPlayerManager);

        // Left-handed hitters stand at x 0.73 and right-handed at x -0.73, mirrored across home
        // plate.
        if (m_PlayerBatter.IsLeftHitter())
            m_PlayerBatter.SetPosition(new Vector3(0.73f, 0f, 0f));
        else 
            m_PlayerBatter.SetPosition(new Vector3(-0.73f, 0f, 0f));
        
        m_PlayerBatter.ApplyRTPJShadow();
        m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);

        return true;
    }

    /// <summary>
    /// Only 0 to 5 are accepted. The equipped-batter slot is 9 + Number, so the combined index 9 to
    /// 14 from the lineup maps straight onto that slot.
    /// </summary>
    bool AddSubBatter(int Number)
    {
        if (Number < 0 || Number >= 6) return false;

        // 팀정보 획득 
        uint unTeamUID = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;
        BTeamTBL lpTeamTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
        BTeam bTeam = null;
        if (!lpTeamTBL.FindFromTBL(unTeamUID, out bTeam))
        {
            // ERROR 
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + unTeamUID);
            return false;
        }

        uint[] cardIDList;
        GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetSubBatterList(out cardIDList);

        BPlayerCardBaseInfo pcardbaseInfo = new BPlayerCardBaseInfo();
        pcardbaseInfo.initialize(cardIDList[Number]);

        // Example: substitute 2 reads sub card id list entry 2 and equipped-batter slot 11.
        PlayerCard playerCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, 9 + Number);

        m_PlayerBatter = GameRule.CreateAIPlayer(GameRule.GetUniformID(true), playerCard, pcardbaseInfo);
        AISimulationPlayer aiPlayerData = new AISimulationPlayer();
        aiPlayerData.Init();
        aiPlayerData.SetPlayerCardInfo(playerCard, true);

        m_PlayerBatter.m_AIPlayerData = aiPlayerData;
        GameRule.BuildAIPlayer(m_AIPlayerManager,
                                (AIPlayer)m_PlayerBatter,
                                AIPLAYER_ROLE.eAPR_HITTER,
                                GameRule.GetUniformID(true));

        m_PlayerBatter.Initialize(m_AIPlayerManager);

        if (m_PlayerBatter.IsLeftHitter())
            m_PlayerBatter.SetPosition(new Vector3(0.73f, 0f, 0f));
        else
            m_PlayerBatter.SetPosition(new Vector3(-0.73f, 0f, 0f));

        m_PlayerBatter.ApplyRTPJShadow();
        m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);

        
        return true;
    }

	// ===========================================================================
	//	INITIALIZE. 
	// ===========================================================================
    void Initialize()
    {
        // Guarded by m_bInit so the whole setup runs once even if called again.
        if (!m_bInit)
        {
            m_bInit = true;

            // The four layers are found by name while still active, since GameObject.Find cannot
            // see inactive objects; SetUICameraLayerMask later relies on every entry being
            // non-null.
            m_UILayer = new GameObject[(int)HOMERUNMODE_UI_LAYER.eHUL_MAX];
            m_UILayer[(int)HOMERUNMODE_UI_LAYER.eHUL_LINEUP] = GameObject.Find("UILayerLineUp");
            m_UILayer[(int)HOMERUNMODE_UI_LAYER.eHUL_PLAY] = GameObject.Find("UILayerGamePlay");
            m_UILayer[(int)HOMERUNMODE_UI_LAYER.eHUL_RESULT] = GameObject.Find("UILayerGameResult");
            m_UILayer[(int)HOMERUNMODE_UI_LAYER.eHUL_MENU] = GameObject.Find("UILayerMenu");

            // Failure is only logged, and the steps below use LEVEL_MANAGER directly, so a missing
            // LevelManager object surfaces there.
            if (!AttachingLevelManager()) Debug.Log("Attaching Level Manager Failed!!");

            m_AIPlayerManager = new AIPlayerManager();
            if (!m_AIPlayerManager.Initilaize(false))
            {
                Debug.LogError(" AIPlayerManager Initialize Error!!");
            }
            // Gives the AI player manager a path back to this scene manager.
            m_AIPlayerManager.m_HitLocalSceneManager = this;

            GlobalData.SetLevelManager(LEVEL_MANAGER);
            GlobalData.SetSoundManager(GameObject.Find("SoundManager").GetComponent<SoundManager>());
            GlobalData.SetGameManager(this);

            // UI & Effect Initialize.

            // UIManager store.
            m_SceneUI = new HitLocalSceneUI();
            // The scene UI is registered with the level's UI manager, which Update ticks every
            // frame even while paused.
            if (!m_SceneUI.Initialize(this, null)) Debug.LogError("sceneUI.Initialize() FAILED!!");
            LEVEL_MANAGER.m_GameUIManager.SetSceneUI(m_SceneUI);

            // The lineup is filled before AddPitcher, which loads the stadium, the ad textures and
            // the pitcher.
            m_SceneUI.SetBatterLineUp();
            AddPitcher();

            m_SceneState = new HitLocalSceneState();
            if (!m_SceneState.Initialize(this))
                Debug.LogError("PitcherLocalSceneState.Initialize() FAILED!!");
            // SceneState apply.
            m_SceneState.SetSceneState((int)HD_STATE.eHDS_PLAY_INIT);
            m_SceneState.SetSceneState((int)HD_STATE.eHDS_RUN_UP_LINEUP);            

            m_SceneUI.SetActiveMenuButton(false);
            // The stored best score is shown before the counters are reset and the hit-score panel
            // cleared.
            m_SceneUI.UpdateBestScore((int)LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_uiHomerunModeBestScore);
			ReInitScore();
            m_SceneUI.UpdateHitScore(eHIT_SCORE_TYPE.eHST_CLEAR, 0, 0, 0);
			// With m_nOutCount just reset to 0 this shows 5 outs left.
			m_SceneUI.UpdateOutCount(5 - m_nOutCount);

			// Runs last, after AddPitcher has instantiated the stadium, so the named objects exist
			// and are still active when found and then hidden.
			AttackStadiumResource();
			DisableStadiumResource();
		}
    }    
    // ===========================================================================
    //  THROW 
    // ===========================================================================
    public BPLAYER_PITCH_RELEASE GetCurPitchRelease()
    {
        // Returns eBPP_RELEASE_NORMAL regardless of the current pitch; the release actually used
        // for a pitch is m_PitcherRelease from StartThrowMotion.
        return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL;
    }

    public void SetThrowMotion()
    {
        // A prediction chosen earlier is kept across pitches until InitPredict clears it.
        if (m_PrecdictNo == -1)
        {
            m_PrecdictNo = GameRule.GetDefaultPicherPitchPos(m_PlayerPitcher.GetCardBaseInfo());
        }

        m_SceneState.SetSceneState((int)HD_STATE.eHDS_THROW_WAIT);
    }

    //===============================================================
    public override void RJoystickOnPress(RJoyStick stick)
    {
        // While paused the press is ignored; during a pitch in flight the press locks the hit
        // indicator and starts a swing.
        if (m_bPause)return;

        if (m_SceneState.GetSceneState() == (int)HD_STATE.eHDS_THROW_BALL)
        {
            m_SceneUI.SetHitIndicatorLock(true);
            OnHitButton();
        }
    }

    public override void OnUIEvent(GameObject go, POINTER_INFO pInfo)
    {
    }

    public override void RJoyStickOnRelease(RJoyStick stick)
    {
        if (m_bPause)return;
        
        // Each release moves the scene one step: in eHDS_STEAL_BASE it starts the next pitch, in
        // eHDS_NO_STRIKE_ZONE it returns to eHDS_STEAL_BASE, and in eHDS_ENTER_HIT it may skip the
        // hit.
        if(m_SceneState.GetSceneState() == (int)HD_STATE.eHDS_STEAL_BASE)
        {
            SetThrowMotion();
        }
        else if (m_SceneState.GetSceneState() == (int)HD_STATE.eHDS_NO_STRIKE_ZONE)
        {
            m_SceneState.SetSceneState((int)HD_STATE.eHDS_STEAL_BASE);
        }
        else if (m_SceneState.GetSceneState() == (int)HD_STATE.eHDS_ENTER_HIT)
        {
            // A release that belongs to the press that started the swing is ignored here, so the
            // hit it produced is not skipped at once.
            if (!m_bButtonSwing)
            {
                if (GlobalData.GetSMHitBall() != null)
                {
                    BallPhysics3 BP = GlobalData.GetSMHitBall().GetComponent<BallPhysics3>();
                    // && binds before ||, so a hit is skipped when the ball has impacted and is
                    // fair, or when it is foul and EnterFoulBall has already run; otherwise the
                    // release does nothing.
                    if (BP.IsImpacted() && !m_SceneState.m_bIsFoul || (m_SceneState.m_bIsFoul && !m_SceneState.m_bBeforeFoulUI))
                    {
                        GlobalData.DestroyHitBall();                
                        m_SceneState.SetSceneState((int)HD_STATE.eHDS_STEAL_BASE);
                    }
                }
                else
                {
                    m_SceneState.SetSceneState((int)HD_STATE.eHDS_STEAL_BASE);
                }
            }
        }

        // Cleared on every release, whichever branch ran, so only the first release after a swing
        // press is ignored.
        m_bButtonSwing = false;
    }

    public override void RJoyStickOnChange(RJoyStick stick)
    {
    }

    /// <summary>
    /// Mirrors the strike picker to the batter's side each time the scene enters eHDS_STEAL_BASE.
    /// </summary>
    public void OnEnterStealBase()
    {   
        if (m_PlayerBatter.IsLeftHitter())
            m_SceneUI.RedPickerLeftRightChange(true);
        else 
            m_SceneUI.RedPickerLeftRightChange(false);
    }

    /// <summary>
    /// Resets the main camera to the pose for the batter's side (right-handed when no batter exists
    /// yet), refits the strike-zone UI to it, makes it the LOD reference and turns off every spline
    /// camera.
    /// </summary>
    public void ActiveMainCamera()
    {
        if (m_PlayerBatter != null && m_PlayerBatter.IsLeftHitter())
        {
            m_MainCamera.transform.position = m_mainCameraLeftPos;
            m_MainCamera.transform.eulerAngles = m_mainCameraLeftAngle;
        }
        else
        {
            m_MainCamera.transform.position = m_mainCameraPos;
            m_MainCamera.transform.eulerAngles = m_mainCameraAngle;
        }

        // Must come after the pose is set, since the strike-zone UI is fitted to the camera's new
        // position.
        GameUI.AdjustStrikeZoneUI(m_SceneUI.GetBatterZoneObj(), m_MainCamera.gameObject);

        m_MainCamera.enabled = true;
        GlobalData.SetLODObject(m_MainCamera.gameObject);

        DeActiveSplineCamera();
    }
    void DeActiveMainCamera()   { m_MainCamera.enabled = false; }
    /// <summary>
    /// Disables only each mover's render camera; the movers themselves are left as they are.
    /// </summary>
    void DeActiveSplineCamera() {
        for (int i = 0; i < m_CameraSplineMover.Length; ++i)
        {
            m_CameraSplineMover[i].m_RenderCamera.enabled = false;
        }
    }
    
    /// <summary>
    /// Switches to the spline camera nearest the ball's first landing point. Balls landing less
    /// than 30 units from the origin, measured on the ground plane, keep the main camera.
    /// </summary>
    public void ActiveSplineCamera(GameObject go)
    {
        if (go == null) return;
        
        float dist = 999999f;
        BSplineMover nearMover = null;
        Vector3 pos = go.GetComponent<BallPhysics3>().GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
        float fNearHome = Vector3.Distance(Vector3.zero, new Vector3(pos.x, 0, pos.z));

        // Example: a landing point at (20, 0, 20) is about 28.3 from home, so the view does not
        // change.
        if (fNearHome < 30) return;

        // Starts from a large sentinel distance so the first camera always becomes the candidate;
        // later cameras replace it only when strictly closer.
        for (int i = 0; i < m_CameraSplineMover.Length; ++i)
        {            
            float dist2 = Vector3.Distance(m_CameraSplineMover[i].m_RenderCamera.transform.position, pos);
            if(dist2 < dist)
            {                
                dist = dist2;
                nearMover = m_CameraSplineMover[i];                
            }
        }
        
        nearMover.SetActive();
        nearMover.m_CameraTarget = go;
        nearMover.m_RenderCamera.enabled = true;
        GlobalData.SetLODObject(nearMover.m_RenderCamera.gameObject);
        // Field of view shrinks toward 30 as the chosen camera gets farther from the landing
        // point: at 2 units it is 30 + 60/2 = 60, at 60 units it is 31.
        nearMover.m_RenderCamera.fov = 30 + 60 / dist;
        DeActiveMainCamera();
    }

    /// <summary>
    /// Prepares one pitch: clears the foul flags, rolls the release quality and pitch type, sets
    /// speed and quality, builds and aims the trajectory, then starts the throw animation. The ball
    /// itself appears later, in OnThrowByMotion.
    /// </summary>
    public void StartThrowMotion()
    {
        m_SceneState.m_bBeforeFoulUI = m_SceneState.m_bIsFoul = false;
        float fPitchingTime = GameRule.BatterAI_GetPitchingTime(m_PlayerPitcher, 0);
        m_PitcherRelease = GameRule.BatterAI_GetPitchTime(fPitchingTime);
        
        // current ball type id.
        // 제구가 0% 일때는 직구로 던지도록 처리
        int nBallID = GameRule.BatterAI_GetPitchingBallType(m_PlayerPitcher.GetCardBaseInfo().GetReportPitcherID());

        // A bad release always becomes a fastball whatever type was rolled.
        if (m_PitcherRelease == BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD)
            nBallID = (int)BPLAYER_PITCH.eBPP_FASTBALL;

        // Maps the generic pitch kind to this pitcher's own pitch type id, which then selects the
        // ball data and the ball-type stat.
        m_currBallTypeID = m_PlayerPitcher.GetCardBaseInfo().GetPitcherPitchType((BPLAYER_PITCH)nBallID);

        m_PitchPos = GameRule.GetStrikeZoneCenter();


        m_SceneUI.SetActiveBattingBox(false);
        m_SceneUI.ResetHitGuage();
        m_SceneUI.SetRStickTexture(eRSTICK_TYPE.eRT_BATTING_SWING);

        // Maps the ball-type stat from 40 to 100 onto 0 to 1. Mathf.Lerp clamps, so a stat of 70
        // gives the midpoint of the config range, and anything at or below 40 gives the minimum.
        float fHandiRate = (GameRule.GetBallTypeSate(m_PlayerPitcher.m_AIPlayerData, m_currBallTypeID) - 40f) / 60f;
        m_fBallQualityForce = Mathf.Lerp(LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BALL_QUALITY_FORCE_MIN),
                                                LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BALL_QUALITY_FORCE_MAX),
                                                fHandiRate);

        // m_currBallTypeID 를 가지고 공 데이터를 가져와서 던진다. 
        m_BallData = LEVEL_MANAGER.m_BallDataManager.GetBallData(m_currBallTypeID);

        // Also returns m_fThrowForce through the out parameter; CalcHitPower uses it when the
        // batter makes contact.
        m_fSecPrtMeter = GameRule.CalcBallSpeed(m_PlayerPitcher, m_BallData, 
            m_PlayerPitcher.m_AIPlayerData.PitcherSpeed(), m_PitcherRelease, out m_fThrowForce);

        // This quality picks the spline shape and the zero-position time used to correct the aim.
        float fBallQuality = GameRule.CalcBallQuality(
            m_PlayerPitcher, 
            m_PlayerPitcher.m_AIPlayerData,
            m_PitcherRelease, 
            m_currBallTypeID);

        // 스플라인을 들고와야한다. / 궤도가 필요하다.
        // Hit는 사용자 플레이어 공
        // Throw는 피칭 머신의 볼이다. 
        // 공을 던진 타겟에서 던지는 공의 각도를 따라서 던져지도록 위치를 조정할 필요가 있다. 

        m_Spline = Utility.BuildSplinePoint(m_BallData, fBallQuality);
        m_Spline.SetApplyRotate(true);
        // position 계산 
        Vector2 v2Trace      = m_Spline.FindPosition(m_BallData.GetZeroPosTime(fBallQuality));
        Vector2 v2TargetPos  = m_PitchPos;
        Vector2 curr         = v2TargetPos - v2Trace;
        Vector2 StrikezoneCenter   = GameRule.GetStrikeZoneCenter();
        curr                = StrikezoneCenter + curr;

        // Only x and y come from the 2D math; the aim point is placed at z 0.1 just in front of
        // the plate.
        m_PitchPos          = new Vector3(curr.x, curr.y, 0.1f);

        // THPoint sits at release height at the pitcher's z and looks at the aim point; its
        // rotation then turns the spline, whose start is on the ground at the same z.
        m_THPoint.transform.position = new Vector3(0, 0.8f, 18.44f);
        m_THPoint.transform.LookAt(m_PitchPos);
        m_Spline.SetStartPos(new Vector3(0, 0, 18.44f));        
        m_Spline.SetRotation(m_THPoint.transform.rotation);
        // Recomputed after rotation, using the spline's own ratio as the time input.
        m_PitchZeroPos = m_Spline.FindPosition(m_BallData.GetZeroPosTime(m_Spline.GetRatio()));

        m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_THROW_1);
    }

    /// <summary>
    /// Rebuilds the trajectory from the hand position where the ball actually appeared, always at
    /// good-release quality, and re-aims it with the m_PitchPos from StartThrowMotion.
    /// </summary>
    private void BuildNewSpline(Vector3 v3ThrowPos)
    {
        m_Spline = null;
        m_Spline = Utility.BuildSplinePoint2(v3ThrowPos, m_BallData, GameRule.CalcBallQuality(m_PlayerPitcher, m_PlayerPitcher.m_AIPlayerData, BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD, m_currBallTypeID));
        m_Spline.SetApplyRotate(true);
        m_THPoint.transform.position = new Vector3(0, 0.8f, 18.44f);
        m_THPoint.transform.LookAt(m_PitchPos);
        m_Spline.SetStartPos(new Vector3(0, 0, 18.44f));
        m_Spline.SetRotation(m_THPoint.transform.rotation);
        // Unlike StartThrowMotion, the zero position here is read at the ball data's fInTime.
        m_PitchZeroPos = m_Spline.FindPosition(m_BallData.fInTime);
    }

    /// <summary>
    /// Called when the throw animation finishes. It clears the flight score, puts the batter in the
    /// ready pose, spawns the pitched ball at the hand and rebuilds the spline from there.
    /// </summary>
    public void OnThrowByMotion(Vector3 pos)
    {
        m_fCurScore = 0.0f;
        m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_READY);

        // The ball object comes from GlobalData and is registered as the current pitched ball,
        // which OnHitByMotion later reads and destroys.
        var st = GlobalData.MakeTHPrefab();
        st.position = pos;
        
        GlobalData.SetPitcherThrowBall(st.gameObject);
        BuildNewSpline(pos);
        // Entering eHDS_THROW_BALL is what lets stick presses and OnHitByMotion treat a swing as
        // an attempt at this ball.
        m_SceneState.SetSceneState((int)HD_STATE.eHDS_THROW_BALL);
    }

    public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion) { }

    /// <summary>
    /// Chains animations and game steps when a motion ends; the pitcher's sequence runs throw,
    /// throw end, return, wait.
    /// </summary>
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motionType)
    {
        switch (motionType)
        {
            // The swing started by OnHitButton resolves only here, when its animation ends, so
            // timing is measured at that moment.
            case PLAYER_MOTION_TYPE.ePMT_B_HIT:
                {
                    OnHitByMotion();
                }
                break;
            // After a missed swing the batter returns to wait and, unless paused, the scene goes
            // back to eHDS_STEAL_BASE for the next pitch.
            case PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1:
            case PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2:
            case PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3:                
                {
                    m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);
                    if(!m_bPause)
                        m_SceneState.SetSceneState((int)HD_STATE.eHDS_STEAL_BASE);
                }
                break;
            case PLAYER_MOTION_TYPE.ePMT_B_SWING:
            case PLAYER_MOTION_TYPE.ePMT_B_HOMERUN_SWING:
            case PLAYER_MOTION_TYPE.ePMT_B_HOMERUNMODE_SWING:
				{
					m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);
				}
				break;
			// A cancelled swing goes back to eHDS_STEAL_BASE only when it ended in
			// eHDS_NO_STRIKE_ZONE; in other states only the animation resets.
			case PLAYER_MOTION_TYPE.ePMT_B_CANCEL:
			case PLAYER_MOTION_TYPE.ePMT_B_CANCEL_2:
				{
					if (m_SceneState.GetSceneState() == (int)HD_STATE.eHDS_NO_STRIKE_ZONE)
					{
						m_SceneState.SetSceneState((int)HD_STATE.eHDS_STEAL_BASE);
					}
					m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);
				}
				break;

            // Finds the hand dummy on the throwing side through the BipedLinker; that bone's world
            // position is where the ball is spawned.
            case PLAYER_MOTION_TYPE.ePMT_P_THROW_1:
            case PLAYER_MOTION_TYPE.ePMT_P_THROW_2:
                {
					BipedLinker bLinker = go.GetComponent<BipedLinker>();
					GameObject target = null;
					if (GameRule.IsLeftThrow(m_PlayerPitcher.GetCardBaseInfo().GetHand()))
					{
						target = bLinker.FindBiped(MotionUtil.GetPitcherHDummy(true));
					}
					else
					{
						target = bLinker.FindBiped(MotionUtil.GetPitcherHDummy(false));
					}

                    // The ball is released before the follow-through animation starts.
                    OnThrowByMotion(target.transform.position);
                    m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_THROW_END);
                }
                break;
            case PLAYER_MOTION_TYPE.ePMT_P_THROW_END:
                m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_RETURN);
                break;
            case PLAYER_MOTION_TYPE.ePMT_P_RETURN:
                m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_WAIT_1);
                break;
        }
    }

    /// <summary>
    /// Handles a finished batter load, ticks the UI, state and flight-distance readout, and adds
    /// editor-only debug keys.
    /// </summary>
    void Update()
    {
        // Batter Loading.
        if (m_bStartLoading && m_bEndLoading)
        {
            // Both flags are cleared first so the batter is added exactly once per load.
            m_bStartLoading = m_bEndLoading = false;

            // Same index split as OnStart: 0 to 8 start a lineup batter, 9 to 14 a substitute.
            if (m_nBatterIndex >= 0 && m_nBatterIndex < 9)
            {
                AddBatter((BATTER_LINEUP)m_nBatterIndex);
                SetUICameraLayerMask(HOMERUNMODE_UI_LAYER.eHUL_PLAY);
                m_SceneState.SetSceneState((int)HD_STATE.eHDS_STEAL_BASE);
            }
            else if (m_nBatterIndex >= 9 && m_nBatterIndex < 15)
            {
                AddSubBatter(m_nBatterIndex - 9);
                SetUICameraLayerMask(HOMERUNMODE_UI_LAYER.eHUL_PLAY);
                m_SceneState.SetSceneState((int)HD_STATE.eHDS_STEAL_BASE);                
            }
        }

        // The UI manager is ticked before the pause check so the menu layer keeps updating while
        // play is frozen.
        if(LEVEL_MANAGER != null) LEVEL_MANAGER.m_GameUIManager.Update();
        if (m_bPause) return;

        if (m_SceneState != null)
        {   
            m_SceneState.Update();
        }

        // While a hit ball exists and has not yet touched anything, its ground-plane distance from
        // the origin becomes the running score shown on screen.
        if (GlobalData.GetSMHitBall() != null)
        {
            BallPhysics3 BP = GlobalData.GetSMHitBall().GetComponent<BallPhysics3>();
            if (!BP.IsImpacted())
            {
                Vector3 pos = GlobalData.GetSMHitBall().transform.position;
                // Example: a ball at (30, 12, 40) scores 50, as height is ignored.
                m_fCurScore = Vector3.Distance(Vector3.zero, new Vector3(pos.x, 0, pos.z));
                m_SceneUI.UpdateFlyDist(m_fCurScore);
            }
        }

        // Editor keys: 1 slows time to 0.1, 2 sets it to 1 (not the 1.25 set in OnEnable), 4
        // recomputes the shadow offset from a named light.
        if(Application.isEditor)
        {
            if (Input.GetKeyUp(KeyCode.Alpha1))
            {
                Time.timeScale = 0.1f;
            }

            if (Input.GetKeyUp(KeyCode.Alpha2))
            {
                Time.timeScale = 1f;
            }

			if(Input.GetKeyUp(KeyCode.Alpha4))
			{
				GameObject go = GameObject.Find("Light_sajik");

				Vector3 forward = go.light.transform.forward;
				// Scale multiplies component-wise, so forward (0.2, -0.5, 0.8) becomes (-0.2, 2.5,
				// -1.6).
				forward.Scale(new Vector3(-1f, -5f, -2f));
				Debug.Log("forward : " + forward);

				GlobalData.g_ShadowAdjustPos = forward;
			}
        }
    }
    
    /// <summary>
    /// Run through Invoke by name 0.65 s after contact; renaming it breaks that call without a
    /// compile error.
    /// </summary>
    void OnHitActiveCamera()
    {
        GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_SPECTATOR_CROWD1);
        ActiveSplineCamera(GlobalData.GetSMHitBall());
        m_SceneUI.OnOffGUI(false);
    }

    /// <summary>
    /// Starts one swing per isSwing cycle; the hit or miss is settled in OnHitByMotion when the
    /// B_HIT animation ends.
    /// </summary>
    public void OnHitButton()
    {
         
        if (m_SceneState.isSwing) return;
        
        if (m_bPause)return;

        m_SceneState.isSwing = true;
        // Marks this swing as button-started so the next stick release does not skip the hit.
        m_bButtonSwing = true;
        m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HIT);        
    }

    /// <summary>
    /// Settles a swing: in eHDS_THROW_BALL it measures the ball's distance from the contact plane
    /// and either whiffs or launches a hit; in other states it only plays a miss swing.
    /// </summary>
    public void OnHitByMotion()
    {

        if (m_SceneState.GetSceneState() == (int)HD_STATE.eHDS_THROW_BALL)
        {
            m_SceneState.isHit = true;

            // The strike-zone start and end are distances from the contact plane, so they form a
            // timing window rather than a spatial box.
            float fStrikeZoneStart  = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_START_PERONE);
            float fStrikeZoneEnd    = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_END_PERONE);

            Vector3 v3Pos  = GlobalData.GetPitcherThrowBall().transform.position;
            // The contact plane is one unit short of the throw distance, and fDist is how far the
            // ball is from it along z, early or late.
            float   fDist  = Utility.FABS(v3Pos.z - (LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE) - 1));
            float   fProg  = Utility.Rate(fStrikeZoneStart, fStrikeZoneEnd, fDist);
            m_SceneUI.UpdateHitGuage(fProg);
            
            // 애니메이션 재생. 
            BALL_POS eBallPos = GameRule.GetHutSwingType(v3Pos.x, m_PlayerBatter.IsLeftHitter());
            // Outside the timing window the swing whiffs, and the ball's x position against the
            // batter's side picks which miss animation plays.
            if (fDist < fStrikeZoneStart || fDist > fStrikeZoneEnd)
            {
                GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_SWING);
                switch (eBallPos)
                {
                    case BALL_POS.eBP_LEFT: m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1); break;
                    case BALL_POS.eBP_CENTER: m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3); break;
                    case BALL_POS.eBP_RIGHT: m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2); break;
                }                
            }
            else
            {
				float fContactDistance = 0.0f;
				if(m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand())
					 fContactDistance = m_PlayerBatter.m_AIPlayerData.BatterContactL();
				else
					 fContactDistance = m_PlayerBatter.m_AIPlayerData.BatterContactR();

				Vector3 PitchPos  = v3Pos;

                // Inside the timing window the ball must also fall in the extended contact box
                // around the hit indicator; otherwise it whiffs and returns before any hit ball
                // exists.
                if (!GameRule.CheckContactBoxExtInside(fContactDistance, PitchPos, m_SceneUI.GetHitIndicatorPosition()))
                {
                    GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_SWING);
                    switch (eBallPos)
                    {
                        case BALL_POS.eBP_LEFT:     m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1);     break;
                        case BALL_POS.eBP_CENTER:   m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3);     break;
                        case BALL_POS.eBP_RIGHT:    m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2);     break;
                    }
                    return;
                }


                // Example: a window of 0.5 to 1.5 with fDist 1.0 gives 0.5. The next line turns
                // that into an angle from minus to plus the configured degree, so 0.5 is 0.
                float fContactProg = (fDist - fStrikeZoneStart) / (fStrikeZoneEnd - fStrikeZoneStart);
                float fHitAngleUD = GameRule.CalcContactZoneOutLHHitAngle(m_PlayerBatter.GetCardBaseInfo(), PitchPos, m_SceneUI.GetHitIndicatorPosition(), fContactDistance);
                float fArcCamera = fContactProg * (LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE) * 2)  - LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE); 
                float fHitAngleLR = GameRule.CalcContactZoneOutLRHitAngle(m_PlayerBatter.GetCardBaseInfo(), PitchPos, m_SceneUI.GetHitIndicatorPosition(), fContactDistance);

                // The timing angle is applied in opposite directions for left- and right-handed
                // batters, so early or late contact sends the ball to the mirrored side.
                if (m_PlayerBatter.IsLeftHitter())
                    fHitAngleLR -= fArcCamera;
                else
                    fHitAngleLR += fArcCamera;

                // Batter power is a percentage of the configured maximum: a maximum of 10 with
                // power 80 gives 8.
                float fPTProg   = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BATTER_HIT_POWER_MAX) * m_PlayerBatter.GetCardBaseInfo().GetBatterPower() / 100;
                float fHitForce = GameRule.CalcHitPower(m_fThrowForce, 
                                                        fPTProg, 
                                                        m_fBallQualityForce, 
                                                        m_PlayerBatter.GetCardBaseInfo(), 
                                                        PitchPos, 
                                                        m_SceneUI.GetHitIndicatorPosition(), 
                                                        fContactDistance);

                // The computed force is passed straight on as the launch gauge of the new ball.
                float fHitGuage = fHitForce;
                GlobalData.DestroyPitcherThrowBall();
                // The pitched ball is removed before the hit ball is created at the same contact
                // point.
                GlobalData.MakeSMBall(PitchPos, fHitAngleUD, fHitAngleLR, fHitGuage, this);

                // Switching to eHDS_ENTER_HIT lets a later stick release skip this hit; the spline
                // camera follows after 0.65 s.
                Invoke("OnHitActiveCamera", 0.65f);
                m_SceneState.SetSceneState((int)HD_STATE.eHDS_ENTER_HIT);

                // Contact inside the inner box plays one of two clean-hit sounds depending on
                // guess mode; contact only in the extended box plays a weaker one.
                if (GameRule.CheckContactBoxInside(fContactDistance, PitchPos, m_SceneUI.GetHitIndicatorPosition()))
                {
                    if (m_SceneState.CurHitterMode() == HDLS_HITTER_MODE.eHDLS_HM_GUESS)
                        GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_HIT1);
                    else
                        GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_HIT2);
                }
                else
                {
                    GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_HIT3);
                }
                GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_SPECTATOR_CROWD1);

				// m_bBeforeFoulUI mirrors the foul flag until EnterFoulBall clears it 1.5 s later,
				// and until then a stick release cannot skip a foul.
				m_SceneState.m_bIsFoul = GameRule.CheckFoulBall();
                m_SceneState.m_bBeforeFoulUI = m_SceneState.m_bIsFoul;
                if (m_SceneState.m_bIsFoul)
                {
                    Invoke("EnterFoulBall", 1.5f);
                }

                // The follow-through depends on where the ball will first land: beyond 90 a
                // home-run swing, beyond 40 the mode swing, otherwise a swing picked by the sign
                // of the horizontal angle.
                Vector3 v3HP = GlobalData.GetSMHitBall().GetComponent<BallPhysics3>().GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
                float fDistHP = Vector3.Distance(Vector3.zero, new Vector3(v3HP.x, 0, v3HP.z));
                
				// 애니메이션 재생. 
				if(fDistHP > 90f)
				{
					m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HOMERUN_SWING);
				}
				else if(fDistHP > 40f)
				{
					m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HOMERUNMODE_SWING);
				}
				else
				{
					if (fHitAngleLR > 0)
						m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3);	// 가운데로 왔음 
					else        
						m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1);	// 왼쪽으로 왔음
				}
            }
        }
        else
        {
            // PlayAnimation 보다 빨라서 체크 
            if (m_PlayerBatter.GetMotionEvent().GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_B_HIT)
            {
                // Reached when the swing finished after the pitch had already left
                // eHDS_THROW_BALL; the miss swing differs when the scene is showing a ball result.
                if (m_SceneState.GetSceneState() == (int)HD_STATE.eHDS_PLAY_BALL_RESULT)
                {
                    GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_SWING);
                    m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3);
                }
                else
                {
                    GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_SWING);
                    m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_FREE_SWING);
                }
            }            
        }
    }

    //===============================================================
    // button events. 
    //===============================================================
    public bool OnBackButton()
    {
        // Back closes the menu if it is open, leaves to the main menu from the lineup or result
        // layer, and otherwise opens the menu; it returns false in all four cases.
        if (m_UILayer[(int)HOMERUNMODE_UI_LAYER.eHUL_MENU].activeSelf)
        {
            OnMenuCloseButton();
            return false; 
        }
        if(m_UILayer[(int)HOMERUNMODE_UI_LAYER.eHUL_LINEUP].activeSelf)
        {
            OnMainMenuButton();
            return false;
        }
        if (m_UILayer[(int)HOMERUNMODE_UI_LAYER.eHUL_RESULT].activeSelf)
        {
            OnMainMenuButton();
            return false;
        }
        
        OnMenuButton();
        return false;
    }
    /// <summary>
    /// Opening the menu shows only the menu layer and pauses play.
    /// </summary>
    void OnMenuButton()
    {
        SetUICameraLayerMask(HOMERUNMODE_UI_LAYER.eHUL_MENU);
        m_bPause = true;
    }
    /// <summary>
    /// Closing the menu shows the play layer and unpauses.
    /// </summary>
    void OnMenuCloseButton()
    {        
        SetUICameraLayerMask(HOMERUNMODE_UI_LAYER.eHUL_PLAY);
        m_bPause = false;
    }
    /// <summary>
    /// Pushes the single-play menu scene through the level manager.
    /// </summary>
    void OnMainMenuButton()
    {        
        LEVEL_MANAGER.PushScene(GameScene.SinglePlayMenuScene, true);
        LEVEL_MANAGER.m_bShortcutAnimaition = false;
    }

    /// <summary>
    /// Only from the result or menu layer: resets the score, removes the batter and returns to the
    /// lineup screen in eHDS_RUN_UP_LINEUP.
    /// </summary>
    void OnBatterReselectButton()
    {
        if (m_CurUILayer == HOMERUNMODE_UI_LAYER.eHUL_RESULT || m_CurUILayer == HOMERUNMODE_UI_LAYER.eHUL_MENU)
        {
            m_bPause = false;
            ReInitScore();
            m_PlayerBatter.Clear();
            SetUICameraLayerMask(HOMERUNMODE_UI_LAYER.eHUL_LINEUP);
            m_SceneUI.SetActiveStrikePicker(false);
            m_SceneUI.SetActiveStrikeGauge(false);
            m_SceneUI.SetActiveBattingArea(false);
            m_SceneUI.SetActiveBattingBox(false);
            m_SceneState.SetSceneState((int)HD_STATE.eHDS_RUN_UP_LINEUP);
        }
    }
    /// <summary>
    /// Like batter reselect but keeps the current batter, returning straight to the play layer in
    /// eHDS_STEAL_BASE.
    /// </summary>
    void OnRestartButton()
    {
        if (m_CurUILayer == HOMERUNMODE_UI_LAYER.eHUL_RESULT || m_CurUILayer == HOMERUNMODE_UI_LAYER.eHUL_MENU)
        {
            m_bPause = false;           
            ReInitScore();
            SetUICameraLayerMask(HOMERUNMODE_UI_LAYER.eHUL_PLAY);
            m_SceneUI.SetActiveStrikePicker(false);
            m_SceneUI.SetActiveStrikeGauge(false);
            m_SceneUI.SetActiveBattingArea(false);
            m_SceneUI.SetActiveBattingBox(false);
            m_SceneState.SetSceneState((int)HD_STATE.eHDS_STEAL_BASE);
        }
    }

    /// <summary>
    /// A UI state of 0 switches into guess mode, swapping the batting box and locking the hit
    /// indicator; any other state switches back to normal hitting.
    /// </summary>
    void OnGuessButton()
    {
        int nState = m_SceneUI.GetGuessBtnStateNum();
        if (nState == 0)
        {
            m_SceneUI.ChangeBattingBox(true);
            m_SceneUI.SetHitIndicatorLock(true);
            m_SceneState.SetHitterMode(HDLS_HITTER_MODE.eHDLS_HM_GUESS);
        }
        else
        {
            m_SceneUI.ChangeBattingBox(false);
            m_SceneUI.SetHitIndicatorLock(false);
            m_SceneState.SetHitterMode(HDLS_HITTER_MODE.eHDLS_HM_NONE);
        }
    }

    /// <summary>
    /// Scores hit balls from physics reports: an impact settles a fair ground ball or a foul, end
    /// clears the ball, and dead settles balls leaving the play zone.
    /// </summary>
    public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go)
    {
        switch (reportType)
        {
            case OBJECT_REPORT_TYPE.eORT_BALL_IMPACT:
                BallPhysics3 b = go.GetComponent<BallPhysics3>();

                // A fair ball that lands inside the fence counts as a plain hit, resets the combo
                // and adds the distance flown so far; fair balls over the fence are left to the
                // dead report.
                if (!GameRule.CheckFoulBall())
                {
                    m_SceneUI.SetRStickTexture(eRSTICK_TYPE.eRT_SKIP);
                    BALL_PHYSICS_STATUS eReturnType;
                    if (!b.IsOverFence(out eReturnType))
                    {
                        m_nComboCount = 0;
                        m_fTotalScore += m_fCurScore;
                        m_SceneUI.UpdateTotalScore(m_fTotalScore);
                        m_SceneUI.UpdateComboCount(m_nComboCount);
                        m_SceneUI.UpdateHitScore(eHIT_SCORE_TYPE.eHST_HIT, (int)m_fCurScore, (int)m_fCurScore, 0);

                        if ((int)m_fCurScore > m_nMaxDistance)
                            m_nMaxDistance = (int)m_fCurScore;

                        // Only the shown best score changes here; the stored record is updated in
                        // OnResult.
                        if ((int)m_fTotalScore > (int)LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_uiHomerunModeBestScore)
                            m_SceneUI.UpdateBestScore((int)m_fTotalScore);
                    }
                }
                else 
                {
                    // A foul also breaks the combo. Landing on a stand, cement or stadium surface
                    // ends the play at once and returns to eHDS_STEAL_BASE with the main camera.
                    m_nComboCount = 0;
                    m_SceneUI.UpdateComboCount(m_nComboCount);

					MESH_ATTRIBUTE MA = b.GetBallBounceItem(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT).GetImapctMeshAttribute();
                    if (MA == MESH_ATTRIBUTE.eMATTR_HD_STAND ||
                        MA == MESH_ATTRIBUTE.eMATTR_HD_CEMENT ||
                        MA == MESH_ATTRIBUTE.eMATTR_OT_STADIUM)
                    {
                        GlobalData.DestroyAllBall();
                        ActiveMainCamera();
                        m_SceneState.SetSceneState((int)HD_STATE.eHDS_STEAL_BASE);
                    }
                }
                break;
            // A disabled main camera means a spline camera was following the ball, so the scene
            // only leaves the hit when that view was in use.
            case OBJECT_REPORT_TYPE.eORT_BALL_END:
                if (GlobalData.GetSMHitBall() != null)
                {
                    GlobalData.DestroyHitBall();
                    if (!m_MainCamera.enabled)
                    {
                        m_SceneState.SetSceneState((int)HD_STATE.eHDS_STEAL_BASE);
                    }
                }
                break;
            // Every dead ball moves to eHDS_OUT_PLAY_ZONE; only balls over the fence score here.
            case OBJECT_REPORT_TYPE.eORT_BALL_DEAD:
                BALL_PHYSICS_STATUS eReportBallStatus;
                BallPhysics3 b2 = go.GetComponent<BallPhysics3>();
                m_SceneState.SetSceneState((int)HD_STATE.eHDS_OUT_PLAY_ZONE);
                if (b2.IsOverFence(out eReportBallStatus))
                {
                    // Clearing the fence on the first impact is a home run; clearing it after a
                    // bounce scores as a plain hit and resets the combo.
                    if (BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT == eReportBallStatus)
                    {
                        m_nHomerunCount++;
                        // The bonus uses the combo before this home run: combo 2 and 120 adds 120
                        // + 200 = 320, then the combo becomes 3.
                        m_fTotalScore += m_fCurScore + (m_nComboCount * 100);
                        m_SceneUI.UpdateHitScore(eHIT_SCORE_TYPE.eHST_HOMERUN, (int)m_fCurScore, (int)m_fCurScore, m_nComboCount);
                        m_SceneUI.UpdateTotalScore(m_fTotalScore);
                        GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_SCORE);

                        m_nComboCount++;
                        m_SceneUI.UpdateComboCount(m_nComboCount);
                        if (m_nComboCount > m_nMaxComboCount)
                            m_nMaxComboCount = m_nComboCount;

                        if ((int)m_fCurScore > m_nMaxDistance)
                            m_nMaxDistance = (int)m_fCurScore;

                        if ((int)m_fTotalScore > (int)LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_uiHomerunModeBestScore)
                            m_SceneUI.UpdateBestScore((int)m_fTotalScore);
                    }
                    else 
                    {
                        m_nComboCount = 0;
                        m_fTotalScore += m_fCurScore;
                        m_SceneUI.UpdateTotalScore(m_fTotalScore);
                        m_SceneUI.UpdateComboCount(m_nComboCount);
                        m_SceneUI.UpdateHitScore(eHIT_SCORE_TYPE.eHST_HIT, (int)m_fCurScore, (int)m_fCurScore, 0);

                        if ((int)m_fCurScore > m_nMaxDistance)
                            m_nMaxDistance = (int)m_fCurScore;

                        if ((int)m_fTotalScore > (int)LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_uiHomerunModeBestScore)
                            m_SceneUI.UpdateBestScore((int)m_fTotalScore);
                    }
                }
                break;
        }
    }
            
    //===============================================================
    void OnDrawGizmos()
    {
		// Draws the current pitch spline in the editor whenever one exists.
		if(m_Spline != null)
			m_Spline.OnDrawGizmos();
    }

    /// <summary>
    /// Run through Invoke by name 1.5 s after a foul contact. It shows the foul, counts it as an
    /// out, resets the combo and clears m_bBeforeFoulUI so a stick release can skip on.
    /// </summary>
    void EnterFoulBall()
    {
        GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_FOUL);
        m_SceneUI.SetRStickTexture(eRSTICK_TYPE.eRT_SKIP);
        m_SceneState.m_bBeforeFoulUI = false;
        // ADD_OutCount
        IncreaseOutCout();
        // Only the field is reset here; the combo shown in the UI is not refreshed by this call.
        SetComboCount(0);
        m_SceneUI.UpdateHitScore(eHIT_SCORE_TYPE.eHST_FOUL, 0, 0, 0);
    }

    /// <summary>
    /// On the fifth out play is paused and OnResult runs 1.5 s later through Invoke by name; each
    /// further call also schedules it again.
    /// </summary>
    public void IncreaseOutCout()
    {
        m_nOutCount++;
        m_SceneUI.UpdateOutCount(5 - m_nOutCount);
        if (m_nOutCount >= 5)
        {
            m_bPause = true;
            Invoke("OnResult", 1.5f);
        }
    }

    /// <summary>
    /// Sets the combo without touching the max combo or the UI.
    /// </summary>
    public void SetComboCount(int nCount)
    {
        m_nComboCount = nCount;
    }

	/// <summary>
	/// Needs a DirtyManager on this same object; it is set up for the given ground and starts in
	/// the normal dirt state.
	/// </summary>
	void InitializeDirtyManager(BCommonGround ground)
	{
		m_DirtyManager = gameObject.GetComponent<DirtyManager>();
		m_DirtyManager.Initialize(ground);
        m_DirtyManager.SetDirtyState(GROUND_DIRTY_STATE.eGDS_NORMAL);
	}

    /// <summary>
    /// Clears the hit-score panel through the same call Initialize uses.
    /// </summary>
    void OnClearScore()
    {
        m_SceneUI.UpdateHitScore(eHIT_SCORE_TYPE.eHST_CLEAR, 0, 0, 0);
    }

    /// <summary>
    /// Records the layer and shows only its root object. Example: eHUL_PLAY shows the game-play
    /// layer and hides lineup, result and menu.
    /// </summary>
    public void SetUICameraLayerMask(HOMERUNMODE_UI_LAYER layer)
    {
        m_CurUILayer = layer;
        for(int i = 0; i < (int)HOMERUNMODE_UI_LAYER.eHUL_MAX; i++)
        {
            if (i == (int)layer)
            {
                m_UILayer[i].SetActive(true);
            }
            else
            {
                m_UILayer[i].SetActive(false);
            }
        }        
    }
    
    /// <summary>
    /// Reads the picked batter. When patch-editor testing is off and the build is the editor or a
    /// full version, it adds the batter at once; otherwise it loads assets first and lets Update
    /// finish.
    /// </summary>
    void OnStart()
    {
        m_nBatterIndex = m_SceneUI.GetSelectBatter();

        if (GlobalData.GetAssetPatchManager().isPatchEditorTest() == false )
		{
            if (Application.isEditor || GlobalData.GetAssetPatchManager().isFullVersion())
            {
                if (m_nBatterIndex >= 0 && m_nBatterIndex < 9)
                {
                    AddBatter((BATTER_LINEUP)m_nBatterIndex);
                    SetUICameraLayerMask(HOMERUNMODE_UI_LAYER.eHUL_PLAY);
                    m_SceneState.SetSceneState((int)HD_STATE.eHDS_STEAL_BASE);                    
                }
                else if (m_nBatterIndex >= 9 && m_nBatterIndex < 15)
                {
                    AddSubBatter(m_nBatterIndex - 9);
                    SetUICameraLayerMask(HOMERUNMODE_UI_LAYER.eHUL_PLAY);
                    m_SceneState.SetSceneState((int)HD_STATE.eHDS_STEAL_BASE);
                }
                // An out-of-range index on the direct path does nothing but still returns here.
                return;
            }
		}

        // On the loading path, indexes outside 0 to 14 stop before any loading UI is shown.
        if (m_nBatterIndex < 0 || m_nBatterIndex >= 15) return;

        // Set before the loading UI and table lookups, so a failed lookup below leaves only this
        // flag set and Update never adds the batter.
        m_bStartLoading = true;
        BCommonStringTBL commonStrTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
        GameUI.ActiveLoadingUI(true, commonStrTBL.GetString(220787));

        BPlayerPartsTBL playertbl = (BPlayerPartsTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL);

        uint unTeamUID = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;
        BTeamTBL lpTeamTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
        BTeam bTeam = null;
        if (!lpTeamTBL.FindFromTBL(unTeamUID, out bTeam))
        {
            // ERROR 
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + unTeamUID);
            return;
        }

        BPlayerCardBaseInfo pcardbaseInfo = new BPlayerCardBaseInfo();

        if (m_nBatterIndex >= 0 && m_nBatterIndex < 9)
        {
            uint[] cardIDList;
            GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetStartingBatterList(out cardIDList);
            // The card id is needed only to find the parts row that names the batter's motion
            // bundle.
            pcardbaseInfo.initialize(cardIDList[m_nBatterIndex]);
        }
        else if(m_nBatterIndex >=9 && m_nBatterIndex < 15)
        {
            uint[] cardIDList;
            GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetSubBatterList(out cardIDList);
            pcardbaseInfo.initialize(cardIDList[m_nBatterIndex - 9]);
        }

        BPlayerParts playerParts = null;
        if (!playertbl.FindFromTBL(pcardbaseInfo.GetPartsID(), out playerParts))
        {
            Debug.LogError("BPlayerPartsTBL ID Find Error!!, ID : " + pcardbaseInfo.GetPartsID());
            return;
        }

        // An empty motion file name leaves m_BatterMotion empty, and OnLoadBatter then loads only
        // the two simple batter models.
        if (playerParts.m_MotionFileNmae == string.Empty)
        {
            m_BatterMotion = string.Empty;
        }
        else
        {
            m_BatterMotion = "AssetBundle_Player_" + playerParts.m_MotionFileNmae;
        }
        
        // The coroutine sets m_bEndLoading when done, and Update adds the batter on that frame.
        StartCoroutine(OnLoadBatter());
    }

    /// <summary>
    /// Resets every counter for a new round and pushes zeros, and 5 outs left, to the UI.
    /// </summary>
    void ReInitScore()
    {
        m_fCurScore = 0.0f;
        m_fTotalScore = 0.0f;
        m_nOutCount = 0;
        m_nComboCount = 0;
        m_nMaxDistance = 0;
        m_nMaxComboCount = 0;
        m_nHomerunCount = 0;
        m_SceneUI.UpdateFlyDist(0);
        m_SceneUI.UpdateTotalScore(0);
        m_SceneUI.UpdateComboCount(0);
        m_SceneUI.UpdateOutCount(5);
    }

    /// <summary>
    /// Ends the round: clears the hit ball, restores the main camera if a spline camera was active,
    /// enters eHDS_RESULT, saves a better total and fills the result screen.
    /// </summary>
    void OnResult()   // 리절트 정보를 업데이트 하면 된다. 점수를 업데이트 해주면 된다. 
    {
        GlobalData.DestroyHitBall();
        // The batter is reset to wait only when the view was on a spline camera.
        if (!m_MainCamera.enabled)
        {
            m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);
            ActiveMainCamera();
        }
        m_SceneState.SetSceneState((int)HD_STATE.eHDS_RESULT);

        // The best score is stored only when the integer total beats the stored value, and the
        // result screen then reads the stored value back.
        if ((int)m_fTotalScore > (int)LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_uiHomerunModeBestScore)
        {
            LEVEL_MANAGER.UpdateHomerunModeBestScore((int)m_fTotalScore);
        }
        m_SceneUI.UpdateResult((int)LEVEL_MANAGER.m_GameDataStorage.m_gameConfig.m_uiHomerunModeBestScore, 
                                (int)m_fTotalScore, m_nHomerunCount, m_nMaxDistance, m_nMaxComboCount);

        // 미션 매니져 등록.
        if (m_nMaxComboCount > 4)
            LEVEL_MANAGER.m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.H_5COMBOHIT, false);
        // Mission records fire for a max combo of at least 5 (the check above) and a total of at
        // least 1000.
        if (m_fTotalScore > 999)
            LEVEL_MANAGER.m_MissionManager.AddMissionRecord(MISSION_RECORD_TYPE.H_1000MH, false);

        // Sends the batter's card id, max combo and total to the server before recording the
        // game-end system mission.
        _NOTIFY_HOMERUNDERBY_RESULT((int)m_PlayerBatter.GetCardID(), (ushort)m_nMaxComboCount, (int)m_fTotalScore );
        LEVEL_MANAGER.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.HOMERUN_GAME_END, 1, true);
    }

    /// <summary>
    /// Pitcher가 던진 공이 Strike Zone에 들어갔는가? 
    /// </summary>
    public bool IsBallInStrikeZone()
    {
        // Tests m_PitchFinalPos against the strike zone in the game config.
        if (GameRule.CheckStrikeZone(LEVEL_MANAGER.m_GameConfig, m_PitchFinalPos))
        {
            return true;            
        }
        return false;
    }
        
    /// <summary>
    /// Sends two packets in order: a game-scene packet carrying the home-run scene byte, then an
    /// AES-encrypted result packet with card id, max combo as a ushort and score as an int; the
    /// field order must match the reader.
    /// </summary>
    void _NOTIFY_HOMERUNDERBY_RESULT(int nPlayerCardID, ushort usMaxComboCount, int nMaxScore)
    {
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
        NETMANAGER.Write.Serialize((byte)E_SERVER_GAME_SCENE.eGS_HOMERUN);
        NETMANAGER.Write.SerializeEnd();

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_HOMERUNDERBY_RESULT);
        NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
        NETMANAGER.Write.Serialize(nPlayerCardID);
        NETMANAGER.Write.Serialize(usMaxComboCount);
        NETMANAGER.Write.Serialize(nMaxScore);
        NETMANAGER.Write.SerializeEnd();
    }
    
    void OnGUI()
    {
        Utility.OnGUI();
    }

    IEnumerator OnLoadBatter()
    {
        // load simple player model.
        if (GlobalData.GetPlayerCacheManager().FindObj("AssetBundle_Player_PRBatter_L", "Player/PRBatter_L") == null)
        {
            // Each bundle is downloaded only if the player cache has no object under that name, so
            // a second load of the same batter skips downloads.
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_Player_PRBatter_L")));
        }
        if (GlobalData.GetPlayerCacheManager().FindObj("AssetBundle_Player_PRBatter_R", "Player/PRBatter_R") == null)
        {
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL("AssetBundle_Player_PRBatter_R")));
        }

        // load batter motion.
        if (m_BatterMotion != string.Empty && GlobalData.GetPlayerCacheManager().FindObj(m_BatterMotion, m_BatterMotion.Replace("AssetBundle_Player_", string.Empty)) == null)
        {
            // The motion asset path is the bundle name without its "AssetBundle_Player_" prefix.
            yield return StartCoroutine(AssetBundleManager.LoadBundleCoroutine(GlobalData.GetAssetPatchManager().GetAssetBundleFileURL(m_BatterMotion)));
        }

        // After downloading, each missing object is created from its bundle, the bundle unloaded,
        // and the instance parented under the player cache object and registered there.
        GameObject clone = null;
        // make object.
        if (GlobalData.GetPlayerCacheManager().FindObj("AssetBundle_Player_PRBatter_L", "Player/PRBatter_L") == null)
        {
            clone = Instantiate(AssetBundleManager.LoadAssetBundleData_MainAsset("AssetBundle_Player_PRBatter_L", "Player/PRBatter_L")) as GameObject;
            AssetBundleManager.UnloadBundle("AssetBundle_Player_PRBatter_L");
            clone.transform.parent = GlobalData.GetPlayerCacheManagerObj().transform;
            GlobalData.GetPlayerCacheManager().AddObj("AssetBundle_Player_PRBatter_L", clone);
        }
        if (GlobalData.GetPlayerCacheManager().FindObj("AssetBundle_Player_PRBatter_R", "Player/PRBatter_R") == null)
        {
            clone = Instantiate(AssetBundleManager.LoadAssetBundleData_MainAsset("AssetBundle_Player_PRBatter_R", "Player/PRBatter_R")) as GameObject;
            AssetBundleManager.UnloadBundle("AssetBundle_Player_PRBatter_R");
            clone.transform.parent = GlobalData.GetPlayerCacheManagerObj().transform;
            GlobalData.GetPlayerCacheManager().AddObj("AssetBundle_Player_PRBatter_R", clone);
        }
        if (m_BatterMotion != string.Empty && GlobalData.GetPlayerCacheManager().FindObj(m_BatterMotion, m_BatterMotion.Replace("AssetBundle_Player_", string.Empty)) == null)
        {
            clone = Instantiate(AssetBundleManager.LoadAssetBundleData_MainAsset(m_BatterMotion, m_BatterMotion.Replace("AssetBundle_Player_", string.Empty))) as GameObject;
            AssetBundleManager.UnloadBundle(m_BatterMotion);
            clone.transform.parent = GlobalData.GetPlayerCacheManagerObj().transform;
            // The motion object is stored inactive; DeactiveObjAll below then deactivates every
            // cached object anyway.
            clone.SetActive(false);
            GlobalData.GetPlayerCacheManager().AddObj(m_BatterMotion, clone);
        }

        GlobalData.GetPlayerCacheManager().DeactiveObjAll();
        GameUI.ActiveLoadingUI(false, string.Empty);

        // This flag, with m_bStartLoading, is what Update waits for before adding the batter.
        m_bEndLoading = true;
        yield return true;
    }

    /// <summary>
    /// Replaces fence textures listed in the ad table row for this stadium, loading each texture
    /// from the stadium's fence-texture bundle.
    /// </summary>
    void SetStadiumAD()
    {
        BStadiumAdTBL tblAD = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_STADIUM_AD_TBL) as BStadiumAdTBL;
        BStadiumAd stadiumAd;
        // The row key is "stadium" plus the ground suffix set in AddPitcher, so this must run
        // after that suffix is stored.
        tblAD.FindFromTBL("stadium" + GlobalData.g_groundFileName, out stadiumAd);

        // The loop reads exactly seven entries from the row's name, material and texture arrays.
        for (int i = 0; i < 7; ++i)
        {
            // An object name of "0" marks an unused entry.
            if (stadiumAd.m_ObjectName[i] == "0") continue;
            GameObject fenceObj = GameObject.Find(stadiumAd.m_ObjectName[i]);
            if (fenceObj != null)
            {
                // With several materials only those whose name contains the row's material name
                // get the texture; a single-material renderer always gets it.
                if (fenceObj.GetComponent<MeshRenderer>().materials.Length > 1)
                {
                    for (int j = 0; j < fenceObj.GetComponent<MeshRenderer>().materials.Length; ++j)
                    {
                        if (fenceObj.GetComponent<MeshRenderer>().materials[j].name.Contains(stadiumAd.m_MaterialName[i]))
                            fenceObj.GetComponent<MeshRenderer>().materials[j].SetTexture("_MainTex",  AssetBundleManager.LoadAssetBundleData("AssetBundle_stadium" + GlobalData.g_groundFileName + "_fence_texture", "Stadium/stadium" + GlobalData.g_groundFileName + "_fence_texture/" + stadiumAd.m_TextureName[i]) as Texture);
                    }
                }
                else
                {
                    fenceObj.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", AssetBundleManager.LoadAssetBundleData("AssetBundle_stadium" + GlobalData.g_groundFileName + "_fence_texture", "Stadium/stadium" + GlobalData.g_groundFileName + "_fence_texture/" + stadiumAd.m_TextureName[i]) as Texture);
                }
            }
        }
    }
}
