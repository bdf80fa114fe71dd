/*
 * Represents one player or judge on a baseball field. It owns the Unity GameObject, a 237-slot
 * motion id table, ability values derived from card data, and a GameAI (AIAttacker or AIDefender).
 * The update and motion callbacks forward to that GameAI. SetAIRole must come first, because it
 * stores the role and computes the ability values; Initialize then resets play state and builds
 * the AI for that role. Catch planning tests the struck ball's predicted path against those
 * abilities, picks a target point and AI_STATUS2, and passes them to BuildInfieldAI.
 * Motion-complete callbacks chain animations and move the AI on, while the equipment methods clone
 * item meshes onto this skeleton and texture the back number.
 */
using UnityEngine;

/// <summary>
/// AI 플레이어 로직 각각의 상태에 따라서 Action의 변화가 진행이되고 Action에 따라서 Event를 발생하게 된다
/// 
/// </summary>
public class AIPlayer
{
    #region PRIVATE_SATTIC_VARIABLE

    private uint m_PlayerID;
    private GameObject m_BaseObject;                               //!< 플레이어 Base GameObject

    private BPlayerCardBaseInfo m_pCardBaseInfo;                    //!< 플레이어 카드 기본 정보

    private GameAI m_GameAI;                                      //!< 플레이어 AI 정보
    private AI_STATUS m_AIStatus;                                 //!< AI 상태

    /// <summary>
    /// Owning manager. Base and dugout positions, the base-runner manager, the pitcher, the
    /// catching player and the formation callbacks are all reached through it, so Initialize (which
    /// stores it) must run before any running, fielding or attacker equipment call that uses it.
    /// </summary>
    public AIPlayerManager m_AIManager;                      //!< 매니저 클레스

    /// <summary>
    /// True while the player stands on a base. SetBaseReach(true) also clears m_bTurnLock and
    /// m_bSelectSteal, and each Init...RunAI and turn helper sets it false when a run starts.
    /// ActiveBaseTurnRunAI reads it to choose a straight run over a turn.
    /// </summary>
    private bool m_bBaseReach;                                      //!< setting from attacker
    private bool m_bReceivePlayer;
    /// <summary>
    /// Fielder linked by SetReceivePlayer(bool, AIPlayer) or SetThrowPlayer; Initialize resets it
    /// to null through SetReceivePlayer(false, null).
    /// </summary>
    private AIPlayer m_ThrowPlayer;

    private bool m_bInFielderBallTrace;                             //!< 내야수가 타구를 쫒을때의 상황 체크
    private bool m_bIsLeftHitter;                                   //!< 좌타자 인지 체크
    private bool m_bIsLeftDepender;                                 //!< 좌투수 인지 체크

    /// <summary>
    /// Target of the current run. Initialize sets it for the three runner roles, and the
    /// Active...RunAI methods and the post-swing hitter branch overwrite it. IsBackBaseRunning
    /// reports whether it is one of the eABR_BACK_TO values.
    /// </summary>
    public AI_BASE_RUNNING m_CurrRunningState;                     // 현재 베이스 러닝 상황 (targetbase)
    /// <summary>
    /// Within this class only IsBoundReutn reads it; Initialize resets it to eABR_NONE, and being
    /// public it can be written from outside.
    /// </summary>
    public AI_BASE_RUNNING m_BoundenReturn;
    public bool m_bTurnLock;
    public bool m_bSelectSteal;
    private bool m_bRunNextBase;                                    //!< 다음베이스로 뛰어야 하는 상황을 체크
    public bool m_bReturnBase;                                     //!< 베이스 리턴을 하는 상황
    private bool m_bForceOutState;                                  //!< 강제 아웃되어야 하는 상황 일경우.
    private bool m_bInputWait;                                      //!< 공던지기 딜레이 위해서

    private bool m_bTag;
    private bool m_bWaitRun;
    /// <summary>
    /// Set true only inside CheckGroundCatchPossible2, when the chosen bounce or roll segment
    /// reports a fence or collision, and cleared only by Initialize. Once set it stays set for the
    /// rest of the play and steers InitTraceAIWithMotion to follow the ball.
    /// </summary>
    private bool m_bFencePlay;                                      //!< 펜스 맞은 판정
    private bool m_bChange;
    /// <summary>
    /// The ability values from here to m_RunningJudgmentDistans are written only by CalcAIStat,
    /// which SetAIRole runs for playing roles, and stay zero before that. Time values are per 100
    /// distance units, so CalcReachTime turns 30 units at 14 per 100 into 4.2.
    /// </summary>
    private float m_ReactionTime;                                   //!< AI 반응 시간
    private float m_ReactionTimeOutFielder;                         //!< 외야수 반응시간
    private float m_MoveSpeedTime;                                  //!< 100M 당 이동시간.
    private float m_CatchRange;                                     //!< 잡기가 가능한 범위
    private float m_DivingCatchRange;                               //!< 다이빙 캐치가 가능한 범위.
    /// <summary>
    /// Besides capping ball height for catches, this value is also compared with horizontal
    /// distances in BuildInfieldAI, CheckMiddleCatching and CheckMiddleCatchingGroundBall to decide
    /// whether reaction time is added or a ground ball is near enough.
    /// </summary>
    private float m_JumpCatchHeight;                                //!< 점프해서 캐치 할 수있는 높이.
    private float m_ThrowPower;                                     //!< 원격 던지기시 파워.
    private float m_StepThrowPower;                                 //!< 근거리 던지기시 파워.
    private float m_BaseRunningSpeedTime;                           //!< 베이스 달리기시 100M 당 이동시간.
    private float m_RunningJudgmentDistans;                         //!< 다음베이스로 뛰어야 할 압박을 느끼는 거리.

    /// <summary>
    /// Personal items indexed by (int)ITEM_EQUIP. Each non-null slot holds the cloned LOD objects
    /// made by AttachEquip and is destroyed by DettachEquip or ClearAllEquip. m_Teamparts works the
    /// same way for match uniform pieces indexed by TEAM_UNIFORM_MATCH.
    /// </summary>
    public PartsObject[] m_Parts;
    public PartsObject[] m_Teamparts;

    /// <summary>
    /// Found by name in SetGameObject. GetFootPos reads it, and CalcReachTime and BuildInfieldAI
    /// use it, with y set to 0, instead of the root position for a pitcher whose last motion is
    /// ePMT_P_THROW_END.
    /// </summary>
    private GameObject m_FootStep;              //!< 발이 닿는 지점을 표현한다.
    /// <summary>
    /// Found as Root_Dummy in SetGameObject; RepositionObjectRootDummy moves the player onto it,
    /// and OnDrawGizmos marks it.
    /// </summary>
    private GameObject m_ObjectRootDummy;       //!< ObjectRootDummy ( 모니터링용 존재함 )

    /// 
    /// Pointer
    /// 
    private BipedLinker m_BipedLinker;
    private MotionEvent m_MotionEvent;
    private Rotator m_SmoothRotator;
    /// <summary>
    /// Checked when a swing motion completes: on eABS_FOUL_STATUS the shadow is not reapplied.
    /// </summary>
    public AI_BALL_STATUS m_AIBallStatus;

    // Player Motion List
    private uint[] m_PlayerMotionTypeList = new uint[237];

    public TeamManager m_TeamManager;

    public bool m_bReTouch;

    private AIPLAYER_ROLE m_PlayerRole = AIPLAYER_ROLE.eAPR_NONE;
    private AIBASE_PLAYER_ROLE m_AIBasePlayerRole = AIBASE_PLAYER_ROLE.eABPR_NONE;

    /// <summary>
    /// ImpactCatchingAI uses this as the height at which the fielder meets a descending fly ball.
    /// </summary>
    public float m_fHeigth = 1.8f;                                 //!< 키
    public float m_fHeigthOverCatchRange = 0.7f;                                 //!< 키 - 잡기 범위
    public AI_HIT_RESULT m_hitResult;
    public AISimulationPlayer m_AIPlayerData;
    public AIPlayer m_OnBasePitcher;




    public AIBASE_PLAYER_ROLE m_HitterPassBase = AIBASE_PLAYER_ROLE.eABPR_NONE;
    /// <summary>
    /// Written by InitTraceAIWithMotion. m_CatchPos gets the chosen player target on every path,
    /// while m_CatchBallPos is written only on the middle, fly and ground-middle paths and
    /// otherwise keeps its earlier value.
    /// </summary>
    public Vector3 m_CatchPos = Vector3.zero;
    public Vector3 m_CatchBallPos = Vector3.zero;

    #endregion

    //-------------------------------------------------------------
    // Constructor
    //-------------------------------------------------------------
    public AIPlayer()
    {
        // Both arrays are sized by their enum's MAX member, so any enum value below MAX is a valid
        // slot index.
        m_Parts = new PartsObject[(uint)ITEM_EQUIP.eIE_MAX];
        m_Teamparts = new PartsObject[(uint)TEAM_UNIFORM_MATCH.eTUM_MAX];

        // The 237-entry motion table is filled in fixed slices: hit 0–28, defence 29–129, pitch
        // 130–146, catcher 147–185, runner 186–225 and judge 226–236. The last three are constant
        // id runs set here, while the first three must be supplied by the Set...MotionTypeList
        // calls before those motions are played.
        SetPlayerCatcherMotionTypeList();
        SetPlayerRunnerMotionTypeList();
        SetPlayerJudgeMotionTypeList();
    }

    //-------------------------------------------------------------
    // Destructor
    //-------------------------------------------------------------
    ~AIPlayer()
    {
    }

    //-------------------------------------------------------------
    // Clear
    //-------------------------------------------------------------
    public void Clear()
    {
        /// 유닛 Base Delete
        if (m_BaseObject != null)
        {
            // Destroying the base object also removes the equipment clones, because
            // ProcessLODObject parents them under its transform.
            Object.Destroy(m_BaseObject);
            m_BaseObject = null;
        }
    }

    public uint GetCardID()
    {
        // Returns 0 when no simulation data is attached.
        if (m_AIPlayerData != null)
        {
            return m_AIPlayerData.GetPlayerCardInfo().GetCardID();
        }
        return 0;
    }

    //-------------------------------------------------------------
    // 키반환
    //-------------------------------------------------------------
    public float GetHeight()
    {
        return m_fHeigth;
    }

    //-------------------------------------------------------------
    // 발이닿는 위치 반환
    //-------------------------------------------------------------
    public GameObject GetFootStep()
    {
        return m_FootStep;
    }

    public bool IsFensePlay()
    {
        return m_bFencePlay;
    }

    //-------------------------------------------------------------
    // 카드의 기본정보 세팅
    //-------------------------------------------------------------
    public void SetCardBaseInfo(BPlayerCardBaseInfo info)
    {
        m_pCardBaseInfo = info;
    }

    //-------------------------------------------------------------
    // 플레이어의 기본 카드 데이타
    //-------------------------------------------------------------
    public BPlayerCardBaseInfo GetCardBaseInfo()
    {
        return m_pCardBaseInfo;
    }

    //-------------------------------------------------------------
    // 타자 모션리스트 
    //-------------------------------------------------------------
    public void SetPlayerHitMotionTypeList(uint[] pDatalist)
    {
        // Copies the 29 hit motion ids into slots 0–28; pDatalist must hold at least 29 entries or
        // the indexing throws.
        for (int i = 0; i < 29; i++)
        {
            m_PlayerMotionTypeList[i] = pDatalist[i];
        }

        // Handedness comes from the first hit motion id: 11000 or more marks a left hitter, so an
        // id of 11003 sets true and 10003 sets false.
        if (m_PlayerMotionTypeList[0] >= 11000)
        {
            SetLeftHitter(true);
        }
        else
        {
            SetLeftHitter(false);
        }
    }

    //-------------------------------------------------------------
    // 투수 모션리스트
    //-------------------------------------------------------------
    public void SetPlayerPitchMotionTypeList(uint[] pDatalist)
    {
       // Pitch ids fill slots 130–146 (17 entries), between the defence and catcher slices.
       for (int i = 0; i < 17; i++)
        {
            m_PlayerMotionTypeList[130 + i] = pDatalist[i];
        }
    }

    //-------------------------------------------------------------
    // 수비수 모션리스트
    //-------------------------------------------------------------
    public void SetPlayerDefenceMotionTypeList(uint[] pDatalist)
    {
        // Defence ids fill slots 29–129 (101 entries), directly after the hit slice.
        for (int i = 0; i < 101; i++)
        {
            m_PlayerMotionTypeList[29 + i] = pDatalist[i];
        }

        // The sense is reversed here: a first defence id of 12001 or more clears the left-defender
        // flag and anything lower sets it. LookAt uses this flag to pick the turning side for
        // roles whose value is below 9.
        if (m_PlayerMotionTypeList[29] >= 12001)
        {
            SetLeftDepender(false);
        }
        else
        {
            SetLeftDepender(true);
        }
    }

    //-------------------------------------------------------------
    // 포수 모션리스트
    //-------------------------------------------------------------
    public void SetPlayerCatcherMotionTypeList()
    {
        // Fixed ids 3001–3039 go to slots 147–185, so slot 147 gets 3001 and slot 185 gets 3039.
        for (int i = 0; i < 39; i++)
        {
            m_PlayerMotionTypeList[147 + i] = (uint)(3001 + i);
        }
    }

    //-------------------------------------------------------------
    // 주자 모션리스트
    //-------------------------------------------------------------
    public void SetPlayerRunnerMotionTypeList()
    {
        // Fixed ids 5001–5040 go to slots 186–225.
        for (int i = 0; i < 40; i++)
        {
            m_PlayerMotionTypeList[186 + i] = (uint)(5001 + i);
        }
    }

    //-------------------------------------------------------------
    // 심판 모션리스트
    //-------------------------------------------------------------
    public void SetPlayerJudgeMotionTypeList()
    {
        // Fixed ids 6001–6011 go to the last slots 226–236, exactly filling the 237-entry table.
        for (int i = 0; i < 11; i++)
        {
            m_PlayerMotionTypeList[226 + i] = (uint)(6001 + i);
        }
    }

    //-------------------------------------------------------------
    // 플레이어 ID 셋팅
    //-------------------------------------------------------------
    public void SetPlayerID(uint playerID)
    {
        m_PlayerID = playerID;
    }


    //-------------------------------------------------------------
    // 플레이어 ID 반환
    //-------------------------------------------------------------    
    public uint GetPlayerID()
    {
        return m_PlayerID;
    }

    //-------------------------------------------------------------
    // 유저팀 관리 클래스
    //-------------------------------------------------------------
    public void SetTeamManager(TeamManager teamManager)
    {
        m_TeamManager = teamManager;
    }

    //-------------------------------------------------------------
    // 유저팀 관리 클래스
    //-------------------------------------------------------------
    public TeamManager GetTeamManager()
    {
        return m_TeamManager;
    }

    //-------------------------------------------------------------
    // AI 셋팅
    //-------------------------------------------------------------    
    public void SetGameAI(GameAI gameAI)
    {
        // The previous AI is dropped without cleanup; BuildInfieldAI passes back the same
        // AIDefender it already holds.
        m_GameAI = null;
        m_GameAI = gameAI;
    }

    //-------------------------------------------------------------
    // AI 타입 반환
    //-------------------------------------------------------------    
    public GAME_AI_TYPE GetAIType()
    {
        // Reports eGAT_NONE until Initialize has attached an AI.
        if (m_GameAI == null)
        {
            return GAME_AI_TYPE.eGAT_NONE;
        }

        return (GAME_AI_TYPE)m_GameAI.GetAIType();
    }
    //-------------------------------------------------------------
    // GameObject 셋팅
    //-------------------------------------------------------------    
    public void SetGameObject(GameObject gameObject)
    {
        m_BaseObject = gameObject;
        // The base object must carry a BipedLinker. The foot-step and Root_Dummy objects are
        // located by name through it, so GetFootPos and GetObjectRootDummyPos depend on this call.
        BipedLinker bLinker = m_BaseObject.GetComponent<BipedLinker>();
        SetBipedLinker(bLinker);


        m_FootStep = bLinker.FindBiped(MotionUtil.GetBipedRePosName());
        m_ObjectRootDummy = bLinker.FindBiped("Root_Dummy");
    }

    //-------------------------------------------------------------
    // GameObject 반환
    //-------------------------------------------------------------    
    public GameObject GetGameObject()
    {
        return m_BaseObject;
    }

    public Vector3 GetCatchBallPos()
    {
        return m_CatchBallPos;
    }

    //-------------------------------------------------------------
    // 발위치 반환
    //-------------------------------------------------------------    
    public Vector3 GetFootPos()
    {
        // Assumes SetGameObject found the foot-step object.
        return m_FootStep.transform.position;
    }

    //-------------------------------------------------------------
    // ObjectRootDummy 위치 반환
    //-------------------------------------------------------------    
    public Vector3 GetObjectRootDummyPos()
    {
        // Unlike GetFootPos, a missing dummy is logged and reported as the origin instead of
        // throwing.
        if (m_ObjectRootDummy == null)
        {
            Debug.LogError("m_ObjectRootDummy == null");
            return Vector3.zero;
        }

        return m_ObjectRootDummy.transform.position;
    }

    //-------------------------------------------------------------
    // 베이스에 도착하였는지?
    //-------------------------------------------------------------    
    public bool IsBaseReach()
    {
        return m_bBaseReach;
    }

    public void SetBaseReach(bool bReach)
    {
        // Arriving on a base ends any turn lock or steal selection. Setting false leaves those
        // flags as they were, which is why Initialize resets them separately.
        m_bBaseReach = bReach;

        if (m_bBaseReach == true)
        {
            m_bTurnLock = false;
            m_bSelectSteal = false;
        } 
    }

    //-------------------------------------------------------------
    // 받는 플레이어 인지?
    //-------------------------------------------------------------
    public bool IsReceivePlayer()
    {
        return m_bReceivePlayer;
    }

    public void SetReceivePlayer(bool bReceive, AIPlayer throwPlayer)
    {
        // Only sets the local flag and thrower; the one-argument SetReceivePlayer overload instead
        // forwards to the AIDefender.
        m_bReceivePlayer = bReceive;
        m_ThrowPlayer = throwPlayer;
    }

    //-------------------------------------------------------------
    // 베이스 role을 clear한다.
    //-------------------------------------------------------------
    public void ClearBaseRole()
    {
        m_AIBasePlayerRole = AIBASE_PLAYER_ROLE.eABPR_NONE;
    }

    //-------------------------------------------------------------
    // 베이스를 지키는 선수인지?
    //-------------------------------------------------------------    
    public bool IsBasePlayer()
    {
        // Any base role other than eABPR_NONE counts, eABPR_HOME included.
        if (m_AIBasePlayerRole != AIBASE_PLAYER_ROLE.eABPR_NONE)
        {
            return true;
        }

        return false;
    }

    //-------------------------------------------------------------
    // AIBASE ROLE 셋팅
    //-------------------------------------------------------------    
    public void SetBaseRole(AIBASE_PLAYER_ROLE aiRole)
    {
        m_AIBasePlayerRole = aiRole;
    }

    //-------------------------------------------------------------
    // AIBASE ROLE 반환
    //-------------------------------------------------------------    
    public AIBASE_PLAYER_ROLE GetBaseRole()
    {
        return m_AIBasePlayerRole;
    }

    //-------------------------------------------------------------
    // AIPLAYER 상태 셋팅
    //-------------------------------------------------------------    
    public void SetAIStatus(AI_STATUS aiStatus)
    {
        m_AIStatus = aiStatus;
    }

    //-------------------------------------------------------------
    // AIPLAYER 상태 반환
    //-------------------------------------------------------------    
    public AI_STATUS GetAIStatus()
    {
        return m_AIStatus;
    }

    public void SetThrowPlayer(AIPlayer throwPlayer)
    {
        m_ThrowPlayer = throwPlayer;
    }


    //-------------------------------------------------------------
    // AI 목표 지점 얻어오는 [ 사람별로 한번만 호출 해야한다. ]
    //-------------------------------------------------------------
    public bool GetAITargetPos(GAME_AI_TYPE aiType, out Vector3 Pos)
    {
        Pos = Vector3.zero;

        return (false);
    }

    public bool GetCurrAITargetPos(out Vector3 Pos)
    {
        // Requires the current AI to be an AIDefender; otherwise the as-cast yields null and the
        // call throws NullReferenceException. The same holds for every wrapper below that casts
        // m_GameAI to AIDefender or AIAttacker.
        AIDefender AIar = m_GameAI as AIDefender;
        Pos = AIar.GetTargetPos();
        return true;
    }

    //-------------------------------------------------------------
    // overrun인지 체크
    //-------------------------------------------------------------
    public bool IsOverRun()
    {
        // Decided by the last motion recorded by MotionUtil, not by any running flag.
        PLAYER_MOTION_TYPE motion = MotionUtil.GetLastMotionType(this);

        switch (motion)
        {
            case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_1:
            case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_2:
                return true;
        }
        return false;
    }


    //---------------------------------------------------------------
    // Keyboard 변환이 제한되는 키.
    //---------------------------------------------------------------
    public bool IsRunningKeyLimit()
    {
        // Sliding, turning and overrun motions block running-direction input while they are the
        // last motion.
        PLAYER_MOTION_TYPE motion = MotionUtil.GetLastMotionType(this);

        switch (motion)
        {
            case PLAYER_MOTION_TYPE.ePMT_R_SLIDING1_AC:
            case PLAYER_MOTION_TYPE.ePMT_R_SLIDING2_AC:
            case PLAYER_MOTION_TYPE.ePMT_R_RUN_TURN_L:
            case PLAYER_MOTION_TYPE.ePMT_R_RUN_TURN_R:
            case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_1:
            case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_2:
            case PLAYER_MOTION_TYPE.ePMT_R_SLIDING3_AC:
                return true;
        }
        return false;
    }

    //-------------------------------------------------------------
    // 베이스러너 체크
    //-------------------------------------------------------------
    public bool IsBaseRunner()
    {
        // The batter and the three runner roles count; eAPR_OUTER does not, so a player switched
        // to OUTER by OutProcess stops being a base runner.
        switch (m_PlayerRole)
        {
            case AIPLAYER_ROLE.eAPR_HITTER:
            case AIPLAYER_ROLE.eAPR_1ST_RUNNER:
            case AIPLAYER_ROLE.eAPR_2ST_RUNNER:
            case AIPLAYER_ROLE.eAPR_3ST_RUNNER:
                return true;
        }

        return false;
    }

    //-------------------------------------------------------------
    // 내야수 체크
    //-------------------------------------------------------------
    public bool IsInFielder()
    {
        // Catcher and pitcher count as infielders, so CalcReachTime's catcher path adds
        // m_ReactionTime. Every other role, outfielders included, uses m_ReactionTimeOutFielder.
        switch (m_PlayerRole)
        {
            case AIPLAYER_ROLE.eAPR_CATCHER:
            case AIPLAYER_ROLE.eAPR_PITCHER:
            case AIPLAYER_ROLE.eAPR_FBMAN:
            case AIPLAYER_ROLE.eAPR_SBMAN:
            case AIPLAYER_ROLE.eAPR_TBMAN:
            case AIPLAYER_ROLE.eAPR_SSMAN:
                return true;
        }

        return false;
    }

    //-------------------------------------------------------------
    // AI ROLE 셋팅
    //-------------------------------------------------------------    
    public void SetAIRole(AIPLAYER_ROLE aiPlayerRole)
    {
        // The role is stored before CalcAIStat runs because CommonSpeed is asked for this role.
        // The outer and four judge roles skip the calculation and keep whatever values they had;
        // any other role needs m_AIPlayerData set before it is assigned.
        m_PlayerRole = aiPlayerRole;

        // AIStat을 계산한후 적용해준다.
        if (aiPlayerRole != AIPLAYER_ROLE.eAPR_OUTER && aiPlayerRole != AIPLAYER_ROLE.eAPR_JUDGE_HOME &&
            aiPlayerRole != AIPLAYER_ROLE.eAPR_JUDGE_1ST && aiPlayerRole != AIPLAYER_ROLE.eAPR_JUDGE_2ST &&
            aiPlayerRole != AIPLAYER_ROLE.eAPR_JUDGE_3ST)
        {
            CalcAIStat();
        }
    }

    //-------------------------------------------------------------
    // AI ROLE 반환
    //-------------------------------------------------------------    
    public AIPLAYER_ROLE GetAIRole()
    {
        return m_PlayerRole;
    }

    //-------------------------------------------------------------
    // 내야수가 Trace를 하는 중인지 셋팅한다
    //-------------------------------------------------------------    
    public void SetInFielderBallTrace(bool bInFielderBallTrace)
    {
        m_bInFielderBallTrace = bInFielderBallTrace;
    }

    //-------------------------------------------------------------
    // 내야수가 Trace를 하는 중인지 반환한다.
    //-------------------------------------------------------------    
    public bool IsInFielderBallTrace()
    {
        return m_bInFielderBallTrace;
    }

    //-------------------------------------------------------------
    // LeftHitter인지 셋팅한다.
    //-------------------------------------------------------------    
    public void SetLeftHitter(bool bLeft)
    {
        m_bIsLeftHitter = bLeft;
    }

    //-------------------------------------------------------------
    // LeftHitter인지 반환한다.
    //-------------------------------------------------------------    
    public bool IsLeftHitter()
    {
        return m_bIsLeftHitter;
    }

    //-------------------------------------------------------------
    // 수비수가 LeftDepender인지 셋팅한다.
    //-------------------------------------------------------------    
    public void SetLeftDepender(bool bLeft)
    {
        m_bIsLeftDepender = bLeft;
    }

    //-------------------------------------------------------------
    // 수비수가 LeftDepender인지 반환한다.
    //-------------------------------------------------------------    
    public bool IsLeftDepender()
    {
        return m_bIsLeftDepender;
    }

    //-------------------------------------------------------------
    // BipedLinker 셋팅
    //------------------------------------------------------------- 
    public void SetBipedLinker(BipedLinker bLinker)
    {
        m_BipedLinker = bLinker;
    }

    //-------------------------------------------------------------
    // BipedLinker 반환
    //------------------------------------------------------------- 
    public BipedLinker GetBipedLinker()
    {
        return m_BipedLinker;
    }

    //-------------------------------------------------------------
    // MotionEvent 셋팅
    //-------------------------------------------------------------
    public void SetMotionEvent(MotionEvent me)
    {
        m_MotionEvent = me;
    }

    //-------------------------------------------------------------
    // MotionEvent 반환
    //-------------------------------------------------------------    
    public MotionEvent GetMotionEvent()
    {
        return m_MotionEvent;
    }

    //-------------------------------------------------------------
    // Rotator 셋팅
    //-------------------------------------------------------------    
    public void SetRotator(Rotator sRotator)
    {
        m_SmoothRotator = sRotator;
    }

    //-------------------------------------------------------------
    // Rotator 반환
    //-------------------------------------------------------------    
    public Rotator GetRotator()
    {
        return m_SmoothRotator;
    }

    //-------------------------------------------------------------
    // 주자 혼자서만 배회하는 상황에서 다른 베이스로 진입하는지 체크.
    //-------------------------------------------------------------
    public void SetRunNextBase(bool RunNextBase)
    {
        m_bRunNextBase = RunNextBase;
    }

    public bool IsRunNextBase()
    {
        return m_bRunNextBase;
    }

    public void SetForceOutState(bool bForceOutState)
    {
        m_bForceOutState = bForceOutState;
    }

    public bool IsForceOutState()
    {
        return m_bForceOutState;
    }

    public void SetTag(bool bTag)
    {
        m_bTag = bTag;
    }

    public bool IsTag()
    {
        return m_bTag;
    }

    //---------------------------------------------------------------
    // 선수가 움직이기전에 한템포 쉬는것을 체크.
    // 주자 -> 수비수에게 질문 셋팅 WaitRun -> true
    // 수비수 -> 주자에게 답변 셋팅 WaitRun -> true
    //---------------------------------------------------------------
    public void SetWaitRun(bool WaitRun)
    {
        m_bWaitRun = WaitRun;
    }

    public bool IsWaitRun()
    {
        return m_bWaitRun;
    }

    //---------------------------------------------------------------
    // 공을 초기에 던질때 약간 딜레이를 위하여 체크.
    //---------------------------------------------------------------
    public bool IsInputWait()
    {
        return m_bInputWait;
    }

    public void SetInputWait(bool bWait)
    {
        m_bInputWait = bWait;

    }

    //-------------------------------------------------------------
    // AI 매니저 셋팅
    //-------------------------------------------------------------    
    public void SetAIManager(AIPlayerManager aiManager)
    {
        m_AIManager = aiManager;
    }

    //-------------------------------------------------------------
    // AI 매니저 반환
    //-------------------------------------------------------------    
    public AIPlayerManager GetAIManager()
    {
        return m_AIManager;
    }

    public float GetBaseRunningSpeedTime()
    {
        return m_BaseRunningSpeedTime;
    }

    public float GetRunningJudgmentDistans()
    {
        return m_RunningJudgmentDistans;
    }

    public float GetReactionTime()
    {
        return m_ReactionTime;
    }

    public float GetReactionTimeOutFielder()
    {
        return m_ReactionTimeOutFielder;
    }

    public float GetMoveSpeedTime()
    {
        return m_MoveSpeedTime;
    }

    public float GetCatchRange()
    {
        return m_CatchRange;
    }

    public float GetDivingCatchRange()
    {
        return m_DivingCatchRange;
    }

    public float GetJumpCatchHeight()
    {
        return m_JumpCatchHeight;
    }

    public float GetThrowPower()
    {
        return m_ThrowPower;
    }

    public AIPlayer GetThrowPlayer()
    {
        return m_ThrowPlayer;
    }

    public float GetStepThrowPower()
    {
        return m_StepThrowPower;
    }

    public void SetChange(bool change)
    {
        m_bChange = change;
    }

    public bool IsChange()
    {
        return m_bChange;
    }

    /// <summary>
    /// 시합이 끝난후 동적 스텟 초기화
    /// </summary>
    public void ApplyDynamicState()
    {
        // Works only when card base info is set. League and non-exhibition network games reset the
        // league stamina maximum and other modes reset the normal maximum, both to the card's
        // common strength, and the pitch count restarts at 0.
        if (m_pCardBaseInfo != null)
        {
            if (GlobalData.g_bLeagueMode || (GlobalData.g_bNetworkBattleMode && GlobalData.g_bNetworkExhibition == false))
            {
                m_AIPlayerData.GetPlayerCardInfo().SetMaxLeagueStamina(m_pCardBaseInfo.GetCommonStrength());
            }
            else
            {
                m_AIPlayerData.GetPlayerCardInfo().SetMaxStamina(m_pCardBaseInfo.GetCommonStrength());
            }

            m_AIPlayerData.GetPlayerCardInfo().SetCurrentThrowCount(0);
        }
    }
    //-------------------------------------------------------------
    // 초기화
    //-------------------------------------------------------------    
    public bool Initialize(AIPlayerManager aiPlayerManager)
    {
        // The role must already be set by SetAIRole. The switch below picks the AI class from it,
        // and for playing roles CalcAIStat has already filled the ability values the AI will read.
        SetAIManager(aiPlayerManager);

        // SetBaseReach(false) does not clear m_bTurnLock or m_bSelectSteal, so both are reset
        // explicitly below.
        SetBaseReach(false);
        m_bFencePlay = false;
        m_bInputWait = false;
        m_bInFielderBallTrace = false;
        ClearBaseRole();

        m_CurrRunningState = AI_BASE_RUNNING.eABR_NONE;
        m_BoundenReturn = AI_BASE_RUNNING.eABR_NONE;

        m_bSelectSteal = false;

        //-------------------------------------------------------------
        // 누상의 선수와 관련된 초기화
        //-------------------------------------------------------------
        m_bRunNextBase = false;             //!< 주자 다음베이스로 달릴수 있는지?
        m_bReturnBase = false;              //!< 주자 원래 베이스로 돌아가는지?

        m_bInputWait = false;
        m_bTag = false;
        m_bWaitRun = false;

        m_HitterPassBase = AIBASE_PLAYER_ROLE.eABPR_NONE;

        m_bReTouch = false;

        m_bTurnLock = false;
      
        // 각가의 AI 설정. AIPlayer->AIRole을 설정하면 이미 설정되어있어야함.
        switch (m_PlayerRole)
        {
            // Each branch builds a fresh AI, binds this player, initializes it and only then
            // stores it with SetGameAI.
            case AIPLAYER_ROLE.eAPR_PITCHER:
                {
                    AIDefender aid = new AIDefender();

                    aid.SetAIPlayer(this);

                    // Common AI Initialize
                    aid.InitializeAI();
                    this.SetGameAI(aid);

                    LookAt(Vector3.zero, false);
                    this.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_WAIT_2);
                }
                break;
            case AIPLAYER_ROLE.eAPR_CATCHER:
                {
                    AIDefender aid = new AIDefender();

                    aid.SetAIPlayer(this);

                    // Common AI Initialize
                    aid.InitializeAI();
                    this.SetGameAI(aid);

                    LookAt(Vector3.zero, false);
                    this.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_WAIT);
                }
                break;
            case AIPLAYER_ROLE.eAPR_HITTER:
                {
                    // The batter starts with base reach set, so a later ActiveBaseTurnRunAI takes
                    // the straight-run branch for it.
                    this.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);
                    SetBaseReach(true);

                    AIAttacker aia = new AIAttacker();

                    aia.SetAIPlayer(this);

                    // Common AI Initialize
                    aia.InitializeAI();
                    this.SetGameAI(aia);
                }
                break;
            case AIPLAYER_ROLE.eAPR_1ST_RUNNER:
                {
                    SetBaseReach(true);

                    AIAttacker aia = new AIAttacker();

                    aia.SetAIPlayer(this);

                    // Common AI Initialize
                    aia.InitializeAI();
                    // Only the runner roles start a lead through InitLead.
                    aia.InitLead();
                    this.SetGameAI(aia);

                    // Each runner faces a fixed point and starts with the running state that
                    // matches its role; for example, the second-base runner faces (19.27, 0,
                    // 19.27) with eABR_TO_2B.
                    LookAt(new Vector3(0.0f, 0, 0.0f), false);
                    m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_1B;
                }
                break;
            case AIPLAYER_ROLE.eAPR_2ST_RUNNER:
                {
                    SetBaseReach(true);

                    AIAttacker aia = new AIAttacker();

                    aia.SetAIPlayer(this);

                    // Common AI Initialize
                    aia.InitializeAI();
                    aia.InitLead();
                    this.SetGameAI(aia);

                    LookAt(new Vector3(19.27f, 0, 19.27f), false);
                    m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_2B;
                }
                break;
            case AIPLAYER_ROLE.eAPR_3ST_RUNNER:
                {
                    SetBaseReach(true);

                    AIAttacker aia = new AIAttacker();

                    aia.SetAIPlayer(this);

                    // Common AI Initialize
                    aia.InitializeAI();
                    aia.InitLead();
                    this.SetGameAI(aia);

                    LookAt(new Vector3(0.0f, 0, 38.96f), false);
                    m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_3B;
                }
                break;
            // Every other role, outfielders, judges and outer included, gets an AIDefender and the
            // D_READY motion.
            default:
                {
                    AIDefender aid = new AIDefender();

                    aid.SetAIPlayer(this);

                    // Common AI Initialize
                    aid.InitializeAI();
                    this.SetGameAI(aid);

                    LookAt(Vector3.zero, false);
                    this.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_READY);
                }
                break;
        }

        // Cleared last so no receive state survives from an earlier play.
        SetReceivePlayer(false, null);

        return (true);
    }
    //-------------------------------------------------------------
    // AI 
    //------------------------------------------------------------- 
    #region AIHelpper

    private float GetSpeed(float fState)
    {
        // Maps a 40–100 stat to 0–1 and then to 100 over a denominator running from 19 down to 10.
        // A stat of 100 gives 100/10 = 10, 70 gives 100/14.5 ≈ 6.9, and 40 gives 100/19 ≈ 5.26;
        // values outside 40–100 are not clamped.
        float rate = (fState - 40.0f) / 60.0f;      // 0, 1 값을 반환한다.

        // 0 : 달리기 제일 안빠름,  1 : 달리기 제일 빠름,
        float fSpeed = 100.0f / ((10.0f + (1.0f - rate) * 9.0f));

        return fSpeed;        // 0 ~ 1 -> 10 ~ 19
    }

    public void CalcAIStat()
    {
        // The position stat scales the defensive values; a negative result switches to the fixed
        // NON constants below.
        float fPostionStat = GetPositionStat();

        AIConstantsDataReader AIConstant = (AIConstantsDataReader)(GlobalData.GetLevelManager().m_AIConstantsData);
        BGlobalConstTBL ConstTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GLOBAL_CONST_TBL) as BGlobalConstTBL;

        // One speed value drives three results: run time, base-running time and the next-base
        // judgment distance. Each is interpolated by GetCalcStat between its best and worst
        // constants.
        float fTmpCommonSpeed = m_AIPlayerData.CommonSpeed(m_PlayerRole);
        m_MoveSpeedTime = this.GetCalcStat(AIConstant.GetData(AI_CONSTATNTS.eAIC_BESTRUN100METERTIME),
                                                AIConstant.GetData(AI_CONSTATNTS.eAIC_WORSTRUN100METERTIME), fTmpCommonSpeed);
        m_BaseRunningSpeedTime = this.GetCalcStat(AIConstant.GetData(AI_CONSTATNTS.eAIC_BESTBASERUN100METERTIME),
                                                        AIConstant.GetData(AI_CONSTATNTS.eAIC_WORSTBASERUN100METERTIME), fTmpCommonSpeed);
        m_RunningJudgmentDistans = this.GetCalcStat(AIConstant.GetData(AI_CONSTATNTS.eAIC_BESTNEXTBASERUNJUDGMENTRANGE),
                                                        AIConstant.GetData(AI_CONSTATNTS.eAIC_WORSTNEXTBASERUNJUDGMENTRANGE), fTmpCommonSpeed);

        // Defence weighted by the position stat as a percentage; for example, defence 80 at
        // position stat 90 gives 72, which GetCalcStat then places between worst (at 40) and best
        // (at 100).
        float fDecisiveDefence = m_AIPlayerData.CommonDefence() * fPostionStat / 100.0f;

        float fTmpBest = 0f;
        float fTmpWorst = 0f;
        // A negative position stat uses the fixed NON reaction and catch constants instead of
        // interpolation.
        if (fPostionStat < 0.0f)
        {
            m_ReactionTime = AIConstant.GetData(AI_CONSTATNTS.eAIC_NONREACTIONTIME);
            m_ReactionTimeOutFielder = AIConstant.GetData(AI_CONSTATNTS.eAIC_NONREACTIONTIME_OUTFIELDER);

            m_CatchRange = AIConstant.GetData(AI_CONSTATNTS.eAIC_NONCATCHRANGE);
            m_DivingCatchRange = AIConstant.GetData(AI_CONSTATNTS.eAIC_NONDIVINGCATCHRANGE);
            m_JumpCatchHeight = AIConstant.GetData(AI_CONSTATNTS.eAIC_NONJUMPCATCHHEIGHT);
        }
        else
        {
            // ReacrtionTime
            if (m_AIPlayerData != null && m_AIPlayerData.GetPlayerCardInfo().GetUniqueID() > 0)//4리그 플레이어
            {
                // Players with a unique ID above 0 use the best and worst reaction constants
                // directly. The else branch first multiplies each by a global const table factor.
                fTmpBest = ((float)AIConstant.GetData(AI_CONSTATNTS.eAIC_BESTREACTIONTIME));
                fTmpWorst = ((float)AIConstant.GetData(AI_CONSTATNTS.eAIC_WORSTREACTIONTIME));
                m_ReactionTime = this.GetCalcStat(fTmpBest, fTmpWorst, fDecisiveDefence);

                fTmpBest = ((float)AIConstant.GetData(AI_CONSTATNTS.eAIC_BESTREACTIONTIME_OUTFIELDER));
                fTmpWorst = ((float)AIConstant.GetData(AI_CONSTATNTS.eAIC_WORSTREACTIONTIME_OUTFIELDER));
                m_ReactionTimeOutFielder = this.GetCalcStat(fTmpBest, fTmpWorst, fDecisiveDefence);
            }
            else
            {
                // Scaled constants: a best reaction of 0.5 with a factor of 1.2 becomes 0.6 before
                // interpolation.
                fTmpBest = ((float)AIConstant.GetData(AI_CONSTATNTS.eAIC_BESTREACTIONTIME)) * ConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.Best_Reaction_Time_Infielder);
                fTmpWorst = ((float)AIConstant.GetData(AI_CONSTATNTS.eAIC_WORSTREACTIONTIME)) * ConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.Worst_Reaction_Time_Infielder);
                m_ReactionTime = this.GetCalcStat(fTmpBest, fTmpWorst, fDecisiveDefence);

                fTmpBest = ((float)AIConstant.GetData(AI_CONSTATNTS.eAIC_BESTREACTIONTIME_OUTFIELDER)) * ConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.Best_Reaction_Time_Outfielder); ;
                fTmpWorst = ((float)AIConstant.GetData(AI_CONSTATNTS.eAIC_WORSTREACTIONTIME_OUTFIELDER)) * ConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.Worst_Reaction_Time_Outfielder); ;
                m_ReactionTimeOutFielder = this.GetCalcStat(fTmpBest, fTmpWorst, fDecisiveDefence);
            }



            // Catch, diving catch and jump catch ranges use the same decisive defence, with no
            // unique-ID scaling.
            m_CatchRange = this.GetCalcStat(AIConstant.GetData(AI_CONSTATNTS.eAIC_BESTCATCHRANGE),
                                                        AIConstant.GetData(AI_CONSTATNTS.eAIC_WORSTCATCHRANGE), fDecisiveDefence);
            m_DivingCatchRange = this.GetCalcStat(AIConstant.GetData(AI_CONSTATNTS.eAIC_BESTDIVINGCATCHRANGE),
                                                        AIConstant.GetData(AI_CONSTATNTS.eAIC_WORSTDIVINGCATCHRANGE),
                                                                                                        fDecisiveDefence);
            m_JumpCatchHeight = this.GetCalcStat(AIConstant.GetData(AI_CONSTATNTS.eAIC_BESTJUMPCATCHHEIGHT),
                                                        AIConstant.GetData(AI_CONSTATNTS.eAIC_WORSTJUMPCATCHHEIGHT),
                                                                                                        fDecisiveDefence);
        }
            // Throw
            if (m_AIPlayerData != null && m_AIPlayerData.GetPlayerCardInfo().GetUniqueID() > 0)
            {
                // Throw powers are computed whatever the position stat, from CommonThrow, with the
                // same unique-ID split as reaction time.
                fTmpBest = AIConstant.GetData(AI_CONSTATNTS.eAIC_BESTTHROWPOWER);
                fTmpWorst = AIConstant.GetData(AI_CONSTATNTS.eAIC_WORSTTHROWPOWER);
                m_ThrowPower = this.GetCalcStat(fTmpBest, fTmpWorst, m_AIPlayerData.CommonThrow());

                fTmpBest = AIConstant.GetData(AI_CONSTATNTS.eAIC_BESTSTEPTHROWPOWER);
                fTmpWorst = AIConstant.GetData(AI_CONSTATNTS.eAIC_WORSTSTEPTHROWPOWER);
                m_StepThrowPower = this.GetCalcStat(fTmpBest, fTmpWorst, m_AIPlayerData.CommonThrow());
            }
            else
            {
                fTmpBest = ((float)AIConstant.GetData(AI_CONSTATNTS.eAIC_BESTTHROWPOWER)) 
                    * ConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.Best_Throw_Power);
                fTmpWorst = ((float)AIConstant.GetData(AI_CONSTATNTS.eAIC_WORSTTHROWPOWER)) 
                    * ConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.Worst_Throw_Power);
                m_ThrowPower = this.GetCalcStat(fTmpBest, fTmpWorst, m_AIPlayerData.CommonThrow());

                fTmpBest = ((float)AIConstant.GetData(AI_CONSTATNTS.eAIC_BESTSTEPTHROWPOWER))
                    * ConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.Best_Step_Throw_Power);
                fTmpWorst = ((float)AIConstant.GetData(AI_CONSTATNTS.eAIC_WORSTSTEPTHROWPOWER))
                    * ConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.Worst_Step_Throw_Power);
                m_StepThrowPower = this.GetCalcStat(fTmpBest, fTmpWorst, m_AIPlayerData.CommonThrow());
            }
    }

    public void UpdateAttrText()
    {
        // There is nothing to label before SetGameObject has stored the linker.
        if (m_BipedLinker == null)
        {
            return;
        }

        if (m_PlayerRole == AIPLAYER_ROLE.eAPR_HITTER)
        {
            // Batters and runners show a speed label and all other roles a defence label. The
            // (int) cast truncates, so 73.8 shows as 73.
            int speed = (int)m_AIPlayerData.CommonSpeed(m_PlayerRole);
            string attrText = string.Format("주력{0}", speed);
            m_BipedLinker.SetAttrText(attrText);
        }
        else if (m_PlayerRole == AIPLAYER_ROLE.eAPR_CATCHER)
        {
            int defenceValue = (int)m_AIPlayerData.CommonDefence();
            string attrText = string.Format("수비{0}", defenceValue);
            m_BipedLinker.SetAttrText(attrText);
        }
        else if (m_PlayerRole == AIPLAYER_ROLE.eAPR_1ST_RUNNER ||
                 m_PlayerRole == AIPLAYER_ROLE.eAPR_2ST_RUNNER ||
                 m_PlayerRole == AIPLAYER_ROLE.eAPR_3ST_RUNNER)
        {
            int speed = (int)m_AIPlayerData.CommonSpeed(m_PlayerRole);
            string attrText = string.Format("주력{0}", speed);
            m_BipedLinker.SetAttrText(attrText);
        }
        else
        {
            int defenceValue = (int)m_AIPlayerData.CommonDefence();
            string attrText = string.Format("수비{0}", defenceValue);
            m_BipedLinker.SetAttrText(attrText);
        }
    }
    //-------------------------------------------------------------
    // 수비 포지션수치를 반환한다.
    //-------------------------------------------------------------
    public float GetPositionStat()
    {
        // The card's current game defensive position selects which position stat is returned.
        BPLAYER_DEF_POSITION playerPos = (BPLAYER_DEF_POSITION)(m_AIPlayerData.GetPlayerCardInfo().GetCurrGameDefensePosition());
        return m_AIPlayerData.GetPlayerCardInfo().GetBatterPositionStat(playerPos);
    }

    //-------------------------------------------------------------
    // 스텟 계산
    //-------------------------------------------------------------    
    private float GetCalcStat(float fBast, float fWorst, float fStat)
    {
        // Maps fStat linearly so that 40 gives fWorst and 100 gives fBast; both branches reduce to
        // fWorst + (fBast − fWorst) × fresult. With best 10 and worst 19, a stat of 70 gives
        // fresult 0.5 and 19 − 9 × 0.5 = 14.5; with best 5 and worst 2 it gives 2 + 3 × 0.5 = 3.5.
        // Stats outside 40–100 extrapolate past the ends without clamping.
        float Good = 100.0f;
        float Bad = 40.0f;
        float fdt = Good - Bad;		//	60(S)~19.1(B) : 80.9(F형태는 17.05~8.5)으로 코치 효과비율을 주자
        float stat = fStat - Bad;   //	0 ~ 60	그기서 humanStat의 수치를 더한 수치. humanStat
        float fresult = stat / fdt; // 0에서 1까지의 수치

        float fCalc = 0.0f;

        float fDt = 0.0f;
        if (fBast < fWorst)
        {
            fDt = fWorst - fBast;
            fCalc = fWorst - (fDt * fresult);
        }
        else
        {
            fDt = fBast - fWorst;
            fCalc = fWorst + (fDt * fresult);
        }

        return fCalc;
    }

    private float GetPictherReady2MoveTime()
    {
            // Right after a pitch (last motion ePMT_P_THROW_END), the pitcher's delay is the clip
            // length of ePMT_P_DEFENSE_READY_1; in any other state it is a flat 2.
            if (m_MotionEvent.GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_P_THROW_END)
            {
                float fValue = 0.0f;

                // 일단 ePMT_P_THROW_END 의 마지막 시점을 구한다.
                fValue = 0.0f;
                // 마지막으로 처음 위치에서 원하는 위치로 변경하는 동작이 일어나는 시간을 합해주어 계산한다.
                fValue += GetMotionTime(PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_1);

                return fValue;
            }

        return 2.0f;
    }

    //-------------------------------------------------------------
    //	원하는 지점에 도착하는 시간을 계산한다
    //-------------------------------------------------------------	
    public float CalcReachTime(Vector3 Pos, bool bUseReAction)
    {
        // A pitcher just after ePMT_P_THROW_END is measured from the foot-step object at ground
        // level instead of the root.
        Vector3 currentPos = this.GetGameObject().transform.position;
        if (GetAIRole() == AIPLAYER_ROLE.eAPR_PITCHER && m_MotionEvent.GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_P_THROW_END)
        {
            currentPos = m_FootStep.transform.position;
            currentPos.y = 0.0f;
        }

        Vector3 targetPos = new Vector3(Pos.x, 0.0f, Pos.z);
        float fDist = Vector3.Distance(currentPos, targetPos);
        // Distance converts through the per-100 time: 25 units at 12 per 100 gives 3.0 before any
        // delay.
        float fValue = (fDist / 100.0f) * m_MoveSpeedTime;
        float fReactionTime = m_ReactionTime;
        if (IsInFielder() == false)
            fReactionTime = m_ReactionTimeOutFielder;

        // With reaction enabled, a pitcher adds GetPictherReady2MoveTime and everyone else adds
        // the reaction chosen above (the catcher, as an infielder, gets m_ReactionTime). The +=
        // only builds the returned sum.
        if (bUseReAction)
        {
            if (GetAIRole() == AIPLAYER_ROLE.eAPR_PITCHER)
            {
                return fValue += GetPictherReady2MoveTime();
            }
            else if (GetAIRole() == AIPLAYER_ROLE.eAPR_CATCHER)
            {
                return fValue += fReactionTime;
            }
            else
            {
                return fValue += fReactionTime;
            }
        }

        return fValue;
    }

    public bool CalcMidCatchGroundHustle()
    {
        // The chance of a hustle catch grows linearly with decisive defence: below 40 it never
        // succeeds, because Random.Range never returns less than 0, 70 gives 50% and 100 gives
        // 100%. For example, defence 80 at position stat 100 gives about 66.7%.
        float fPostionStat = GetPositionStat();
        float fDecisiveDefence = m_AIPlayerData.CommonDefence() * fPostionStat / 100.0f;

        float fRate = 0.0f;

        float fBallRate = (fDecisiveDefence - 40.0f) / (60.0f);
        fRate = fBallRate * 100.0f;

        if (UnityEngine.Random.Range(0.0f, 100.0f) <= fRate)
        {
            return true;
        }

        return false;
    }
    //-------------------------------------------------------------
    //	원하는 지점과의 거리를 계산한다
    //-------------------------------------------------------------	
    public float CalcReachDist(Vector3 Pos)
    {
        // Full 3D distance, unlike CalcReachTime, which flattens the target.
        float fResult = Vector3.Distance(GetGameObject().transform.position, Pos);
        return fResult;
    }

    public void InitSlowRunAI(Vector3 TargetPos, float fRatio, AI_RUN_TYPE runType)
    {
        AIDefender AID = m_GameAI as AIDefender;
        // fRatio scales the base-running time per 100 units, so 2.0 makes the run take twice as
        // long; the player leaves its base (base reach false).
        AID.InitRun(TargetPos, m_BaseRunningSpeedTime * fRatio, runType);
        SetBaseReach(false);
    }

    public void InitAHomeInAI(Vector3 v3Pos)
    {
        AIAttacker AIA = m_GameAI as AIAttacker;
        AIA.InitHomeIn(v3Pos);
    }

    public void InitAOutRunAI(Vector3 TargetPos, float fRatio, AI_RUN_TYPE runType)
    {
        AIAttacker AIA = m_GameAI as AIAttacker;
        AIA.InitOutRun(TargetPos, m_BaseRunningSpeedTime * fRatio, runType);
        SetBaseReach(false);
    }

    public void InitASlowRunAI(Vector3 TargetPos, float fRatio, AI_RUN_TYPE runType)
    {
        AIAttacker AIA = m_GameAI as AIAttacker;
        AIA.InitSlowRun(TargetPos, m_BaseRunningSpeedTime * fRatio, runType);
        SetBaseReach(false);
    }

    public void InitAttackerRunAI(Vector3 TargetPos, PLAYER_MOTION_TYPE prevMotionType)
    {
        AIAttacker AIA = m_GameAI as AIAttacker;
        // Full run at the unscaled base-running time.
        AIA.InitRun(TargetPos, m_BaseRunningSpeedTime, AI_RUN_TYPE.eART_FULL_RUN);
        SetBaseReach(false);
    }

    public void InitAttackerCastRunAI(Vector3 TargetPos)
    {
        AIAttacker AIA = m_GameAI as AIAttacker;
        AIA.InitCastRun(TargetPos, m_BaseRunningSpeedTime);
        SetBaseReach(false);
    }

    public void InitAttackerStealRunAI(Vector3 TargetPos, AI_BASE_RUNNING baseRunning)
    {
        AIAttacker AIA = m_GameAI as AIAttacker;
        AIA.InitStealRun(TargetPos, m_BaseRunningSpeedTime, baseRunning);
        SetBaseReach(false);
    }

    public void InitAttackerTurnAI(Vector3 TargetPos, PLAYER_MOTION_TYPE prevMotionType)
    {
        AIAttacker AIA = m_GameAI as AIAttacker;
        AIA.InitTurnAI(TargetPos, m_BaseRunningSpeedTime, prevMotionType);
        SetBaseReach(false);
    }

    public void InitStealThrowAI(AIPlayer aiTargetPlayer)
    {
        AIDefender AID = m_GameAI as AIDefender;
        AID.InitThrow(aiTargetPlayer);
    }

    public void InitRunnerHoldAI(AIPlayer aiTargetPlayer)
    {
        // The target position is the manager's position for the target player's base role, so that
        // player must hold a base role.
        Vector3 v3TargetPos = m_AIManager.GetBaseRolePos(aiTargetPlayer.GetBaseRole());

        AIDefender AID = m_GameAI as AIDefender;
        AID.InitRunnerHold(v3TargetPos, aiTargetPlayer);
    }

    public void InitAReadyAI(PLAYER_MOTION_TYPE ePMType)
    {
        AIAttacker AIA = m_GameAI as AIAttacker;
        AIA.InitAready();
    }

    public void InitAHomeRun()
    {
        AIAttacker AIA = m_GameAI as AIAttacker;
        AIA.InitAHomeRun();
    }

    public void InitAHomeRun1()
    {
        AIAttacker AIA = m_GameAI as AIAttacker;
        AIA.InitAHomeRun1();
    }

    public void InitReposition(Vector3 v3Pos)
    {
        AIDefender AID = m_GameAI as AIDefender;
        AID.InitReposition(v3Pos);
    }

    public void CastRun()
    {

    }


    public bool CheckFlyLead(Vector3 v3TargetPos)
    {
        AIAttacker AIA = m_GameAI as AIAttacker;
        return AIA.CheckFlyLead(v3TargetPos);
    }

    public void BuildInfieldAI(Vector3 v3TargetPos, AI_STATUS2 aiStatus)
    {
        // AI_STATUS2 is stored through a cast to AI_STATUS. The existing AIDefender is
        // re-initialized and reused, not replaced, then given this player and its move speed.
        SetAIStatus((AI_STATUS)aiStatus);

        AIDefender AID = m_GameAI as AIDefender;
        AID.InitializeAI();
        AID.SetAIPlayer(this);
        AID.SetMoveSpeedTime(m_MoveSpeedTime);

        // 현재 위치
        Vector3 v3StartPos = GetPosition();

	    // Same pitcher rule as CalcReachTime: right after a pitch the move starts from the
	    // foot-step object at ground level.
	    if((GetAIRole() == AIPLAYER_ROLE.eAPR_PITCHER) && 
            m_MotionEvent.GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_P_THROW_END )
	    {
            v3StartPos = m_FootStep.transform.position;
            v3StartPos.y = 0.0f;
	    }

	    float fDist = Vector3.Distance(v3TargetPos,v3StartPos);

        // Reaction delay: catcher and pitcher start at once. Other infielders wait m_ReactionTime
        // only when the target is farther than m_JumpCatchHeight, so with a value of 2.5 a
        // 1.8-unit move starts immediately. Outfielders always wait m_ReactionTimeOutFielder.
        if (IsInFielder() == true)
        {
            if (GetAIRole() == AIPLAYER_ROLE.eAPR_CATCHER)
            {
                AID.SetReactionTime(0.0f);
            }
            else if (GetAIRole() == AIPLAYER_ROLE.eAPR_PITCHER)
            {
                AID.SetReactionTime(0.0f);
            }
            else
            {
                if (fDist > m_JumpCatchHeight)
                {
                    AID.SetReactionTime(this.m_ReactionTime);
                }
                else
                {
                    AID.SetReactionTime(0.0f);
                }
            }
        }
        else
        {
            AID.SetReactionTime(m_ReactionTimeOutFielder);
        }

        AID.SetStartPos(v3StartPos);
        AID.SetTargetPos(v3TargetPos);

        // Activation comes after the start and target are set, so the new status starts from them;
        // SetGameAI then stores the same object again.
        AID.ActiveAIStatus(aiStatus);
        SetGameAI(AID);
    }

    public void InFielderResetAI(Vector3 v3TargetPos, AI_STATUS2 aiStatus)
    {
		// Records the status and moves toward the target without rebuilding the AI, so the
		// reaction time and start position from the last BuildInfieldAI stay in place.
		SetAIStatus ((AI_STATUS)aiStatus);
		ActiveMoveAI (v3TargetPos);
    }

    public void RepositionObjectRootDummy()
    {
        // The dummy's world position is read before its local offset is zeroed; in the other order
        // the player would be moved onto its own root. SetPosition also snaps the result to the
        // floor.
        SetPosition(m_ObjectRootDummy.transform.position);
        m_ObjectRootDummy.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// 주루중 수비가 태그를 할수있는 상태인지 체크
    /// </summary>
    /// <returns></returns>
    public bool IsTagState()
    {
        AIDefender AID = m_GameAI as AIDefender;
        return AID.IsTag();
    }

    public bool IsPossibleThrow()
    {
        AIDefender AID = m_GameAI as AIDefender;
        return AID.IsPossibleThrow();
    }

    /// <summary>
    /// 판정체크 함수
    /// </summary>
    /// <returns></returns>
    public bool IsTraceMove()
    {
        AIDefender AID = m_GameAI as AIDefender;
        return AID.IsTraceMove();
    }

    public bool IsNextBaseTurn()
    {
        AIAttacker AIA = m_GameAI as AIAttacker;
        return AIA.IsNextBaseTurn();
    }

    public bool IsNextBaseRun()
    {
        AIAttacker AIA = m_GameAI as AIAttacker;
        return AIA.IsNextBaseRun();
    }

    public bool IsFlyLead()
    {
        AIAttacker AIA = m_GameAI as AIAttacker;
        return AIA.IsFlyLead();
    }

    public bool IsBaseReturn()
    {
        AIAttacker AIA = m_GameAI as AIAttacker;
        return AIA.IsBaseReturn();
    }

    public bool ActiveThrowAI(AIPlayer aiTargetPlayer)
    {
        // A fielder cannot target itself, and the AI is not touched in that case.
        if (aiTargetPlayer == this)
        {
            return false;
        }

        AIDefender AID = m_GameAI as AIDefender;
        bool bRet = AID.InitThowByStick(aiTargetPlayer);

        if (bRet)
        {
            // Only on success are the input-wait flag and the manager's pending thrower cleared.
            m_bInputWait = false;
            m_AIManager.ClearToThrowPlayer();
            return true;
        }

        return false;
    }

    public void ActiveMoveAI(Vector3 v3TargetPos)
    {
        AIDefender AID = m_GameAI as AIDefender;
        AID.InitMove(v3TargetPos);
        // Starting a move also ends any throw input delay.
        m_bInputWait = false;
    }

    public void ActiveRunThrowAI(AIPlayer targetPlayer)
    {
        AIDefender AID = m_GameAI as AIDefender;
        AID.InitRunThrowStart(targetPlayer);
        m_bInputWait = false;
    }

    public void InitSearchThrowPlayer()
    {
        AIDefender AID = m_GameAI as AIDefender;
        AID.CheckAndReplaceThowPlayer();
    }

    public void ActiveBaseRunAI(AI_BASE_RUNNING targetBase, bool bSteal)
    {
        // The running state is updated before the base-runner manager re-evaluates force-out state
        // for this runner, and before the run starts.
        Vector3 v3TargetPos = m_AIManager.GetBaseRunningTargetPos(targetBase);
        m_CurrRunningState = targetBase;
        m_AIManager.m_BaseRunnerManager.SetRunnerForceOutState(this);

        if (bSteal)
        {
            InitAttackerStealRunAI(v3TargetPos, targetBase);
        }
        else
        {
            InitAttackerRunAI(v3TargetPos, PLAYER_MOTION_TYPE.ePMT_NONE);
        }

        // In batter play scenes, the attached player re-searches its throw target once this runner
        // is moving.
        if (this.m_AIManager.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
        {
            if (GlobalData.GetAttachedPlayer() != null)
            {
                AIPlayer ap = GlobalData.GetAttachedPlayer();
                ap.InitSearchThrowPlayer();
            }
        }
    }

    public void ActiveStealBaseRunAI(AI_BASE_RUNNING targetBase)
    {
        Vector3 v3TargetPos = m_AIManager.GetBaseRunningTargetPos(targetBase);
        m_CurrRunningState = targetBase;
        m_AIManager.m_BaseRunnerManager.SetRunnerForceOutState(this);
        InitAttackerStealRunAI(v3TargetPos, targetBase);
    }

    public void ActiveBaseTurnRunAI(AI_BASE_RUNNING targetBase)
    {
        Vector3 v3TargetPos = m_AIManager.GetBaseRunningTargetPos(targetBase);
        m_CurrRunningState = targetBase;
        m_AIManager.m_BaseRunnerManager.SetRunnerForceOutState(this);
        Debug.Log(" ActiveBaseTurnRunAI : " + m_bBaseReach);
        // A runner on a base starts a straight full run; one already moving turns instead. Forward
        // targets (to 1B, 2B, 3B or home) use the right-turn motion, and any other target uses the
        // left-turn motion with m_bTurnLock set.
        if (m_bBaseReach)
        {
            InitAttackerRunAI(v3TargetPos, PLAYER_MOTION_TYPE.ePMT_NONE);
            PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_RUN_1);
        }
        else
        {
            if (targetBase == AI_BASE_RUNNING.eABR_TO_1B || targetBase == AI_BASE_RUNNING.eABR_TO_2B
                || targetBase == AI_BASE_RUNNING.eABR_TO_3B || targetBase == AI_BASE_RUNNING.eABR_TO_HOME)
            {
                InitAttackerTurnAI(v3TargetPos, PLAYER_MOTION_TYPE.ePMT_R_RUN_TURN_R);
            }
            else
            {
                m_bTurnLock = true;
                InitAttackerTurnAI(v3TargetPos, PLAYER_MOTION_TYPE.ePMT_R_RUN_TURN_L);
            }
        }

        if (this.m_AIManager.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
        {
            if (GlobalData.GetAttachedPlayer() != null)
            {
                GlobalData.GetAttachedPlayer().InitSearchThrowPlayer();
            }
        }
    }

    private void ImpactCatchingAI(BallPhysics3 ball)
    {
        // Plans a reachable fly ball. If the ball is still above jump height when the player could
        // reach the landing point, the player tries to meet it earlier on its descent; otherwise
        // it goes to the landing point.
        float fImpactTime = ball.GetImpactTime(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
        float fMyReachTime = CalcReachTime(ball.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT), true);
        Vector3 v3TargetPos = Vector3.zero;
        Vector3 v3TmpImpactPos = ball.GetPosition(fMyReachTime);
        AI_STATUS2 eAIStatus = AI_STATUS2.eAS2_NONE;
        if (v3TmpImpactPos.y > m_JumpCatchHeight)
        {
            float fMyCatchHeightTime = 0.0f;
            // First tries the point where the ball reports height m_fHeigth; reaching it by then
            // means a FLY_OVER catch there.
            Vector3 v3MyCatchHeightPos = ball.GetYPos(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, m_fHeigth, out fMyCatchHeightTime);
            fMyReachTime = CalcReachTime(v3MyCatchHeightPos, true);
            if (fMyReachTime <= fMyCatchHeightTime)
            {
                v3TargetPos = new Vector3(v3MyCatchHeightPos.x,0.0f, v3MyCatchHeightPos.z);
                eAIStatus = AI_STATUS2.eAS2_FLY_OVER_TRACE;
            }
            else
            {
				// Then tries points a quarter and a half of the way from that time to impact; for
				// example, 3 and 5 give 3.5 and 4. Each is still compared against
				// fMyCatchHeightTime, not its own time, and if both fail the player runs to the
				// landing point.
				float fQuadTime = fMyCatchHeightTime + ((fImpactTime - fMyCatchHeightTime) * 0.25f);
                v3MyCatchHeightPos = ball.GetPosition(fQuadTime);
                
                fMyReachTime = CalcReachTime(v3MyCatchHeightPos, true);
				if(fMyReachTime <= fMyCatchHeightTime)
				{
					v3TargetPos = new Vector3(v3MyCatchHeightPos.x,0.0f, v3MyCatchHeightPos.z);
					eAIStatus = AI_STATUS2.eAS2_FLY_MIDDLE_TRACE;
				}
                else
                {
                    fQuadTime = fMyCatchHeightTime + ((fImpactTime - fMyCatchHeightTime) * 0.5f);
                    v3MyCatchHeightPos = ball.GetPosition(fQuadTime);

                    fMyReachTime = CalcReachTime(v3MyCatchHeightPos, true);
                    if (fMyReachTime <= fMyCatchHeightTime)
                    {
                        v3TargetPos = new Vector3(v3MyCatchHeightPos.x, 0.0f, v3MyCatchHeightPos.z);
                        eAIStatus = AI_STATUS2.eAS2_FLY_MIDDLE_TRACE;
                    }
                    else
                    {
                        v3TargetPos = ball.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
                        eAIStatus = AI_STATUS2.eAS2_FLY_UNDER_TRACE;
                    }
                }
            }
        }
        else
        {
            v3TargetPos = ball.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
            eAIStatus = AI_STATUS2.eAS2_FLY_UNDER_TRACE;
        }

        this.BuildInfieldAI(v3TargetPos, eAIStatus);
    }

    private bool CheckGiveupTrace(BallPhysics3 ball, out Vector3 rPlayerPos, out float fPlayerReachTime)
    {
        BALL_PHYSICS_STATUS imStats;
        // Finds a spot short of a wall when the ball is going out of reach. Each branch casts a
        // ray from the player toward the ball's point, and a hit returns a stand position with
        // reach time 0; a miss falls through to the foul check and then to false.
        if (ball.IsOverFence(out imStats) == true)
        {
            if (imStats == BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT)
            {
                RaycastHit hitInfo;

                Vector3 myPos = this.GetGameObject().transform.position;
                myPos.y = 1.0f;
                Vector3 ballPos = ball.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
                ballPos.y = 1.0f;
                Vector3 dir = ballPos - myPos;
                Ray ray = new Ray(myPos, dir);
                int layerMask = PhysicsUtil.MakeLayer(GAMEOBJECT_LAYER.eGOL_VIS_COLLISION,
                                                        GAMEOBJECT_LAYER.eGOL_INV_COLLISION);

                // The ray length is the distance from the origin to dir, which is exactly the
                // distance from the player to the ball point.
                if (Physics.Raycast(ray, out hitInfo, Vector3.Distance(Vector3.zero, dir), layerMask))
                {
                    // The player stands 12 units back along the ray from the wall hit.
                    rPlayerPos = hitInfo.point - dir.normalized * 12.0f;
                    fPlayerReachTime = 0.0f;
                    return true;
                }
            }
            else if (imStats == BALL_PHYSICS_STATUS.eBPS_1_IMPACT)
            {
                float fTime = 0.0f;
                Vector3 pos = Vector3.zero;
                if (m_AIManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_GROUND_STATUS)
                {
                    // This call may also set m_bFencePlay as a side effect.
                    if (CheckGroundCatchPossible2(out pos, out fTime))
                    {
                        RaycastHit hitInfo;

                        Vector3 myPos = this.GetGameObject().transform.position;
                        myPos.y = 1.0f;
                        Vector3 dir = pos - myPos;
                        Ray ray = new Ray(myPos, dir);
                        int layerMask = PhysicsUtil.MakeLayer(GAMEOBJECT_LAYER.eGOL_VIS_COLLISION,
                                                                GAMEOBJECT_LAYER.eGOL_INV_COLLISION);

                        if (Physics.Raycast(ray, out hitInfo, Vector3.Distance(Vector3.zero, dir), layerMask))
                        {
                            // Here the stand point is 2 units from the hit toward the field
                            // origin, not back along the ray.
                            dir = Vector3.zero - hitInfo.point;
                            dir.Normalize();
                            rPlayerPos = hitInfo.point + dir * 2.0f;
                            fPlayerReachTime = 0.0f;
                            return true;
                        }
                    }
                    else
                    {
                        RaycastHit hitInfo;

                        Vector3 myPos = this.GetGameObject().transform.position;
                        myPos.y = 1.0f;
                        Vector3 ballPos = ball.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_1_IMPACT);
                        ballPos.y = 1.0f;
                        Vector3 dir = ballPos - myPos;
                        Ray ray = new Ray(myPos, dir);
                        int layerMask = PhysicsUtil.MakeLayer(GAMEOBJECT_LAYER.eGOL_VIS_COLLISION,
                                                                GAMEOBJECT_LAYER.eGOL_INV_COLLISION);

                        if (Physics.Raycast(ray, out hitInfo, Vector3.Distance(Vector3.zero, dir), layerMask))
                        {
                            dir = Vector3.zero - hitInfo.point;
                            dir.Normalize();
                            rPlayerPos = hitInfo.point + dir * 2.0f;
                            fPlayerReachTime = 0.0f;
                            return true;
                        }
                    }
                }
                else
                {
                    Debug.LogError(" 2루타이지만 처리하는 곳이없다 : GetAIBallStatus() = "+ m_AIManager.GetAIBallStatus());
                }
            }
        }

        // For foul balls the ray runs at height 0.2 against visible collision only, and the player
        // stops 2 units short of a hit.
        if (m_AIManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FOUL_STATUS)
        {
            Vector3 ballPos = ball.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
            Vector3 myPos = this.GetGameObject().transform.position;
            myPos.y = 0.2f;
            ballPos.y = 0.2f;

            int layerMask = PhysicsUtil.MakeLayer(GAMEOBJECT_LAYER.eGOL_VIS_COLLISION);

            Vector3 dir = ballPos - myPos;
            Ray ray = new Ray(myPos, dir);
            RaycastHit hitInfo;
            if (Physics.Raycast(ray, out hitInfo, Vector3.Distance(Vector3.zero, dir), layerMask))
            {
                rPlayerPos = hitInfo.point - dir.normalized * 2.0f;
                fPlayerReachTime = 0.0f;
                return true;
            }
        }

        rPlayerPos = Vector3.zero;
        fPlayerReachTime = 0.0f;
        return false;
    }

    private MIDDLE_CATCH_TYPE CheckMiddleCatching(BallPhysics3 ball, out Vector3 rPlayerPos, out Vector3 rCatchPos,
                                                                                            out float fPlayerReachTime)
    {
        Vector3 myPos = this.GetGameObject().transform.position;
        float fImpactTime = 0.0f;
        // Looks for a catch before the first impact at the path point nearest the player;
        // fImpactTime receives the time the ball passes it.
        Vector3 s_v3FirstThrowPos = PhysicsUtil.GetNearestPosition(ball, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, myPos, out fImpactTime);
        float fDistHoder = Vector3.Distance(Vector3.zero, s_v3FirstThrowPos);
        float fFirstDist = Vector3.Distance(Vector3.zero, ball.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT));

        Vector3 v3ImpactPos = ball.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);

        BallBounceItem2 ballbound = ball.GetBallBounceItem(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);

		// A ball headed into the fence and still above jump height allows no middle catch.
		if(ballbound.GetFenceCollision() == true && v3ImpactPos.y > m_JumpCatchHeight)		// Fence로 넘어가는 방향인지.
		{
			fPlayerReachTime = 0;
			rPlayerPos = Vector3.zero;
			rCatchPos = Vector3.zero;
			return MIDDLE_CATCH_TYPE.eMCT_NONE;
		}

		v3ImpactPos.y = 0.0f;
		Vector3 v3TmpDir = v3ImpactPos - myPos;

		RaycastHit tmpHit;
		Ray tmpray = new Ray(myPos, v3TmpDir);
		// Any obstacle in this raw layer mask between the player and the landing point also rules
		// out a middle catch.
		int infielderCol = 8192;
		if( Physics.Raycast( tmpray, out tmpHit, Vector3.Distance(Vector3.zero, v3TmpDir), infielderCol ) == true )
		{
			fPlayerReachTime = 0;
			rPlayerPos = Vector3.zero;
			rCatchPos = Vector3.zero;
			return MIDDLE_CATCH_TYPE.eMCT_NONE;
		}


        // A nearest point farther from the origin than the landing point is rejected.
        if (fDistHoder > fFirstDist)
        {
            rPlayerPos = Vector3.zero;
            fPlayerReachTime = 0;
            rCatchPos = Vector3.zero;
            return MIDDLE_CATCH_TYPE.eMCT_NONE;
        }

        Vector3 v3NowPos = GetPosition();
        float fBallPlayDist = Vector3.Distance(v3NowPos, s_v3FirstThrowPos);

        // Infielders within m_JumpCatchHeight of that point skip reaction time; everyone else
        // includes it.
        if (IsInFielder())
        {
            if (fBallPlayDist > m_JumpCatchHeight)
            {
                fPlayerReachTime = CalcReachTime(s_v3FirstThrowPos, true);
            }
            else
            {
                fPlayerReachTime = CalcReachTime(s_v3FirstThrowPos, false);
            }
        }
        else
        {
            fPlayerReachTime = CalcReachTime(s_v3FirstThrowPos, true);
        }

        // Arriving early, with the ball low enough at that time, makes the catch possible.
        if (fPlayerReachTime < fImpactTime)
        {
            Vector3 v3TmpPos = ball.GetPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, fImpactTime);
            if (v3TmpPos.y < m_JumpCatchHeight)
            {
                rPlayerPos = s_v3FirstThrowPos;
                rCatchPos = v3TmpPos;
                return MIDDLE_CATCH_TYPE.eMCT_POSSIBLE;
            }
        }
        else
        {
            // Arriving late by under 0.2 still counts as nearest; for example, reach 2.15 against
            // ball 2.0 gives 0.15, which is returned as fPlayerReachTime.
            float fTmpCatchHeightTime = fPlayerReachTime - fImpactTime;
            if (fTmpCatchHeightTime > 0.0f && fTmpCatchHeightTime < 0.2f)
            {
                Vector3 v3MyCatchHeightPos = ball.GetPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, fImpactTime);
                if (v3MyCatchHeightPos.y < m_JumpCatchHeight)
                {
                    rPlayerPos = s_v3FirstThrowPos;
                    rCatchPos = v3MyCatchHeightPos;
                    fPlayerReachTime = fTmpCatchHeightTime;
                    return MIDDLE_CATCH_TYPE.eMCT_NEAREAST;
                }
            }
        }

        // On this path fPlayerReachTime keeps the computed time instead of being zeroed.
        rPlayerPos = Vector3.zero;
        rCatchPos = Vector3.zero;
        return MIDDLE_CATCH_TYPE.eMCT_NONE;
    }

    public bool CheckMiddleCatchingGroundBall(BallPhysics3 ball, out Vector3 rPlayerPos, out Vector3 rCatchPos,
                                                                                out float fPlayerReachTime, out float fBallReachTime)
    {
        Vector3 myPos = this.GetGameObject().transform.position;
        fBallReachTime = 0.0f;

        //---------------------------------------------------------------------------
        // 중간수비수중 3본 근저범위에 들어오는 타구시 포메이션을 고려해 제외시킨다.
        //---------------------------------------------------------------------------
        if (GetAIRole() == AIPLAYER_ROLE.eAPR_FBMAN)
        {
            // The first baseman is excluded when the ball's yaw is below 28 degrees, read from
            // GlobalData's ball rather than the one passed in.
            Vector3 v3TmpBallRotation = GlobalData.GetBallPhysic().GetRotation().eulerAngles;
            if (v3TmpBallRotation.y < 28.0f)
            {
                rPlayerPos = Vector3.zero;
                rCatchPos = Vector3.zero;
                fPlayerReachTime = 0.0f;
                return false;
            }
        }

        Vector3 targetPos = Vector3.zero;
        // No nearest point on the ground path means no catch.
        if (PhysicsUtil.GetNearestPosition(ball, myPos, out targetPos, out fBallReachTime) == false)
        {
            rPlayerPos = Vector3.zero;
            rCatchPos = Vector3.zero;
            fPlayerReachTime = 0.0f;
            return false;
        }

        Vector3 v3Tmp = ball.GetPosition(fBallReachTime);
        // The ball is too high at that moment.
        if (v3Tmp.y > m_JumpCatchHeight)
        {
            rPlayerPos = Vector3.zero;
            rCatchPos = Vector3.zero;
            fPlayerReachTime = 0.0f;
            return false;
        }

        // No reaction delay is added here.
        fPlayerReachTime = CalcReachTime(targetPos, false);

        if (fPlayerReachTime < fBallReachTime)
        {
            float fDist = Vector3.Distance(myPos, targetPos);

            // Even when early, the point must lie within m_JumpCatchHeight of the player and the
            // arrival gap must be at most 1; for example, ball 1.5 and player 0.8 pass with a gap
            // of 0.7.
            if (fDist > m_JumpCatchHeight)
            {
                rPlayerPos = Vector3.zero;
                rCatchPos = Vector3.zero;
                fPlayerReachTime = 0.0f;
                return false;
            }

            if (Utility.FABS(fBallReachTime - fPlayerReachTime) > 1.0f)
            {
                rPlayerPos = Vector3.zero;
                rCatchPos = Vector3.zero;
                fPlayerReachTime = 0.0f;
                return false;
            }
            rPlayerPos = targetPos;
            rCatchPos = ball.GetPosition(fBallReachTime);
            return true;
        }
        rPlayerPos = Vector3.zero;
        rCatchPos = Vector3.zero;
        fPlayerReachTime = 0.0f;
        return false;
    }

    private bool CheckFlyCatching(BallPhysics3 ball, out Vector3 rPlayerPos, out Vector3 rCatchPos,
                                                                                out float fPlayerReachTime)
    {
        // A fly catch at the landing point: reach time with reaction, compared against the first
        // impact time.
        fPlayerReachTime = CalcReachTime(ball.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT), true);

        Vector3 myPos = this.GetGameObject().transform.position;
        Vector3 v3Impact = ball.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
        BallBounceItem2 imStats = ball.GetBallBounceItem(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);

        // Same fence and height exit as CheckMiddleCatching.
        if (imStats.GetFenceCollision() && v3Impact.y > m_JumpCatchHeight)		// Fence로 넘어가는 방향인지.
        {
            fPlayerReachTime = 0.0f;
            rPlayerPos = Vector3.zero;
            rCatchPos = Vector3.zero;
            return false;
        }

        v3Impact.y = 0.0f;
        Vector3 v3tmpDir = v3Impact - myPos;

        RaycastHit tmpHit;
        Ray tmpray = new Ray(myPos, v3tmpDir);
        int infieldlayer = PhysicsUtil.MakeLayer(GAMEOBJECT_LAYER.eGOL_VIS_COLLISION);
        // A visible collision between the player and the landing point blocks the catch.
        if (Physics.Raycast(tmpray, out tmpHit, Vector3.Distance(Vector3.zero, v3tmpDir), infieldlayer))
        {
            fPlayerReachTime = 0.0f;
            rPlayerPos = Vector3.zero;
            rCatchPos = Vector3.zero;
            return false;
        }

        if (fPlayerReachTime < ball.GetImpactTime(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT))
        {
            rPlayerPos = ball.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
            rCatchPos = rPlayerPos;
            // The ball is taken at height 2 above the landing point.
            rCatchPos.y = 2.0f;
            return true;
        }
        rPlayerPos = Vector3.zero;
        rCatchPos = Vector3.zero;
        return false;
    }

    public MIDDLE_CATCH_TYPE CheckPossible2MiddleCatch(out float fTime)
    {
        // Uses the struck ball from GlobalData and discards the positions, exposing only the catch
        // type and the time.
        GameObject SMHitTargetObject = GlobalData.GetSMHitBall();
        BallPhysics3 ball = SMHitTargetObject.GetComponent<BallPhysics3>();
        Vector3 rPlayerPos = Vector3.zero;
        Vector3 rCatchPos = Vector3.zero;
        return CheckMiddleCatching(ball, out rPlayerPos, out rCatchPos, out fTime);
    }

    public bool CheckPossibleFlyCatch(out float fTime)
    {
        // Same pattern as CheckPossible2MiddleCatch, exposing only success and reach time for a
        // fly catch.
        GameObject SMHitTargetObject = GlobalData.GetSMHitBall();
        BallPhysics3 ball = SMHitTargetObject.GetComponent<BallPhysics3>();
        Vector3 rPlayerPos = Vector3.zero;
        Vector3 rCatchPos = Vector3.zero;

        if (CheckFlyCatching(ball, out rPlayerPos, out rCatchPos, out fTime) == true)
        {
            return true;
        }
        return false;
    }

    public bool CheckPossibleMiddleGroundCatch(out float fTime)
    {
        // Same pattern for a ground-middle catch; the ball's reach time is also discarded.
        GameObject SMHitTargetObject = GlobalData.GetSMHitBall();
        BallPhysics3 ball = SMHitTargetObject.GetComponent<BallPhysics3>();
        Vector3 rPlayerPos = Vector3.zero;
        Vector3 rCatchPos = Vector3.zero;

        float fBallTime = 0.0f;
        if (CheckMiddleCatchingGroundBall(ball, out rPlayerPos, out rCatchPos, out fTime, out fBallTime) == true)
        {
            return true;
        }
        return false;
    }

    public bool CheckGroundCatchPossible2(out Vector3 Pos, out float fPlayerReachTime)
    {
        // Walks the ball's ground path in time order and returns the first point the player
        // reaches before the ball. It uses GlobalData.GetBallPhysic rather than the struck-ball
        // object.
        BallPhysics3 ball = GlobalData.GetBallPhysic();

        float fTime = 0.0f;
        Vector3 pos = Vector3.zero;
        fPlayerReachTime = 0.0f;
        
        //---------------------------------------------------------------------------
        // 중간수비수중 3본 근저범위에 들어오는 타구시 포메이션을 고려해 제외시킨다.
        //---------------------------------------------------------------------------
        if (GetAIRole() == AIPLAYER_ROLE.eAPR_FBMAN)
        {
            Vector3 v3TmpBallRotation = ball.GetRotation().eulerAngles;

            if (v3TmpBallRotation.y < 28.0f)
            {
                Pos = pos;
                return false;
            }
        }

        BallBounceItem2 item = null;
        // Bounces 1 to 3 are tested in enum order, and the first whose end time is later than the
        // reach time wins.
        for (BALL_PHYSICS_STATUS s = BALL_PHYSICS_STATUS.eBPS_1_IMPACT; s <= BALL_PHYSICS_STATUS.eBPS_3_IMPACT; s++)
        {
            item = ball.GetBallBounceItem(s);
            pos = item.GetImpactPos();
            fTime = item.GetEndTime();

            fPlayerReachTime = CalcReachTime(pos, true);
            if (fPlayerReachTime < fTime)
            {
                Pos = pos;
                if (item.GetFenceCollision() == true)
                {
                    m_bFencePlay = true;
                }
                return true;
            }
        }

        BallRollItem2 item2 = null;
        float fITime = 0.0f;
        float fLoopTime=0.0f, fEndLoopTime = 0;
        // Then up to four rolling segments are tested, stopping at the first unused one.
        for (BALL_PHYSICS_STATUS s = BALL_PHYSICS_STATUS.eBPS_1_ROLLING; s <= BALL_PHYSICS_STATUS.eBPS_4_ROLLING; s++)
        {
            item2 = ball.GetBallRollItem(s);

            if (!item2.GetUseItem())
                break;

            fLoopTime = item2.GetStartTime();
            fEndLoopTime = fLoopTime;
            // Each segment is sampled in steps of 5% of its duration, about 21 points, with
            // positions asked in segment-local time; a 2-long segment is sampled every 0.1. A
            // zero-length step ends sampling so the loop cannot run forever.
            fITime = (item2.GetEndTime() - fLoopTime) * 0.05f;
            while ((fLoopTime) <= item2.GetEndTime())
            {
                pos = item2.CalcPosition(fLoopTime - fEndLoopTime);
                fTime = fLoopTime;
                fPlayerReachTime = CalcReachTime(pos, true);
                if (fPlayerReachTime < fTime)
                {
                    Pos = pos;
                    return true;
                }
                if (fITime <= 0.0f)
                    break;
                fLoopTime += fITime;
            }

            // The segment end point is checked last and may set the fence flag.
            pos = item2.GetImpactPos();
            fTime = item2.GetEndTime();
            fPlayerReachTime = CalcReachTime(pos, true);
            if (fPlayerReachTime < fTime)
            {
                Pos = pos;
                if (item2.GetCollision())
                {
                    m_bFencePlay = true;
                }
                return true;
            }
        }

        Pos = Vector3.zero;
        return false;
    }

    public void InitTraceAIWithMotion()
    {
        // Plans the fielder's response to the struck ball in priority order. The order is: give up
        // short of a wall, middle catch (infielders except catcher), fly catch, ground middle
        // (infielders except pitcher), ground catch, and finally following the ball. The first
        // match builds the AI and returns.
        GameObject SMHitTargetObject = GlobalData.GetSMHitBall();
        BallPhysics3 ball = SMHitTargetObject.GetComponent<BallPhysics3>();
        Vector3 rPlayerPos = Vector3.zero;
        Vector3 rCatchPos = Vector3.zero;
        float fPlayerReachTime = 0.0f;

        if (CheckGiveupTrace(ball, out rPlayerPos, out fPlayerReachTime))
        {
            m_CatchPos = rPlayerPos;
            BuildInfieldAI(rPlayerPos, AI_STATUS2.eAS2_POSITION_TRACE);
            return;
        }


        // 미들볼
        if ((IsInFielder() == true) && ((GetAIRole() != AIPLAYER_ROLE.eAPR_CATCHER)))
        {
            if (CheckMiddleCatching(ball, out rPlayerPos, out rCatchPos, out fPlayerReachTime) 
                == MIDDLE_CATCH_TYPE.eMCT_POSSIBLE)
            {
                m_CatchPos = rPlayerPos;
                m_CatchBallPos = rCatchPos;
                BuildInfieldAI(rPlayerPos, AI_STATUS2.eAS2_MIDDLE_TRACE);
                return;
            }
        }

        // 플라이볼
        if (CheckFlyCatching(ball, out rPlayerPos, out rCatchPos, out fPlayerReachTime) == true)
        {
            m_CatchPos = rPlayerPos;
            m_CatchBallPos = rCatchPos;
            // A reachable fly ball is re-planned by ImpactCatchingAI, which may choose an earlier
            // point on the descent.
            ImpactCatchingAI(ball);
            return;
        }

        if (IsInFielder() == true && GetAIRole() != AIPLAYER_ROLE.eAPR_PITCHER)
        {
            float fBallReachTime = 0.0f;
            if (CheckMiddleCatchingGroundBall(ball, out rPlayerPos, out rCatchPos, out fPlayerReachTime, out fBallReachTime))
            {
                m_CatchPos = rPlayerPos;
                m_CatchBallPos = rCatchPos;
                BuildInfieldAI(rPlayerPos, AI_STATUS2.eAS2_GROUND_MIDDLE);
                return;
            }
        }

        if (CheckGroundCatchPossible2(out rPlayerPos, out fPlayerReachTime) == true)
        {
            m_CatchPos = rPlayerPos;
            // m_bFencePlay may come from this call or an earlier one since Initialize. When it is
            // set, the player goes to the ball's position at its live time instead of the catch
            // point.
            if (m_bFencePlay)
            {
                rPlayerPos = ball.GetPosition(ball.GetLiveTime());
                BuildInfieldAI(rPlayerPos, AI_STATUS2.eAS2_FOLLOW_TRACE);
            }
            else
            {
                BuildInfieldAI(rPlayerPos, AI_STATUS2.eAS2_GROUND_TRACE);
            }
            return;
        }

        // Nothing was reachable, so the player heads for the ball's position at its live time.
        rPlayerPos = ball.GetPosition(ball.GetLiveTime());
        m_CatchPos = rPlayerPos;
        BuildInfieldAI(rPlayerPos, AI_STATUS2.eAS2_FOLLOW_TRACE);
    }

    public void InitTagAI(AIPlayer aiRunner)
    {
        AIDefender AID = m_GameAI as AIDefender;
        AID.InitTagCast(aiRunner);
    }

    public AIPlayer GetThrowToTarget()
    {
        AIDefender AID = m_GameAI as AIDefender;
        return AID.GetTargetPlayer();
    }

    public void SetAITargetPlayer(AIPlayer aiPlayer)
    {
        AIDefender AID = m_GameAI as AIDefender;
        AID.SetTargetPlayer(aiPlayer);
    }

    public bool SearchThrowPlayer()
    {
        AIDefender AID = m_GameAI as AIDefender;
        return AID.SearchThrowPlayer();
    }

    private void OnMotionCompleteDefender(PLAYER_MOTION_TYPE motion)
    {
        // Drives the defender's motion chains: when a clip ends, the event is either handed to the
        // AIDefender or the next clip is started.
        AIDefender AID = m_GameAI as AIDefender;
        if (motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_FAST1 ||
            motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1 ||
            motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND1 ||
            motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND2 ||
            motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND3 ||
            motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1 ||
        motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN3)
        {
            // Throw motions report the throw moment to the AI.
            AID.PCMotionThrow(motion);
        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND1_RETURN ||
            motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND2_RETURN ||
            motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND3_RETURN ||
            motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_FAST1_RETURN ||
            motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN3_RETURN)
        {
            // After a throw's return motion, a base holder goes back to its base. A first baseman
            // without that role asks the manager to take first base back and walks there if this
            // is granted.
            AIBASE_PLAYER_ROLE aiRole = GetBaseRole();
            if (aiRole == AIBASE_PLAYER_ROLE.eABPR_1STBASE ||
                    aiRole == AIBASE_PLAYER_ROLE.eABPR_2STBASE ||
                    aiRole == AIBASE_PLAYER_ROLE.eABPR_3STBASE ||
                    aiRole == AIBASE_PLAYER_ROLE.eABPR_HOME)
            {
                ReturnBase();
            }
            else
            {
                AIPLAYER_ROLE aiPlayerRole = this.GetAIRole();
                if (aiPlayerRole == AIPLAYER_ROLE.eAPR_FBMAN)
                {
                    Vector3 targetPos = Vector3.zero;
                    if (RequestCheckAndChangeBaseMan(AIBASE_PLAYER_ROLE.eABPR_1STBASE, out targetPos) == true)
                    {
                        AID.InitMove(targetPos);
                    }
                }
            }
        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1_RETURN)
        {
            // The MOVE1 return also queues ready-wait and re-anchors the foot step before
            // returning to the base.
            QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_READY_WAIT);
            MotionUtil.RepositionFootStep(this);
            ReturnBase();
        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1_RETURN)
        {
            MotionUtil.RepositionFootStep(this);
            this.LookAt(Vector3.zero, false);
        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_D_BASECATCH_NORMAL1_AC)
        {
            // Base-catch AC motions chain into their DE follow-through.
            PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_BASECATCH_NORMAL1_DE);
        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_D_BASECATCH_NORMAL2_AC)
        {
            PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_BASECATCH_NORMAL2_DE);
        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_D_BASECATCH_NORMAL3_AC)
        {
            PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_BASECATCH_NORMAL3_DE);
        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_D_READY)
        {
            // READY chains into READY_WAIT, and when that ends a base holder returns to its base.
            PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_READY_WAIT);
        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_D_READY_WAIT)
        {
            ReturnBase();
        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_AC ||
                motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_AC ||
                motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN5_AC ||
                motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_AC ||
                motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN7_AC ||
                motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_AC ||
                motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL4_AC ||
                motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_AC)
        {
            // The end of a catch AC or DE motion is passed to the AI.
            AID.PCMotionCatchAC(motion);
        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_DE ||
                motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN5_DE ||
                motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_DE ||
                motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_DE ||
                motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL4_DE ||
                motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_DE)
        {
            AID.PCMotionCatchDE(motion);
        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE1_CA)
        {
            // Line-drive CA chains to AC. AC ends in FAIL when the AI has moved on to
            // eAAS_GM_ACTION_NEXT, in DE for a ground-middle play, and otherwise plays nothing.
            this.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE1_AC);
        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE2_CA)
        {
            this.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE2_AC);
        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE3_CA)
        {
            this.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE3_AC);
        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE1_AC)
        {
            if (AID.GetActionStatus() == AI_ACTION_STATUS.eAAS_GM_ACTION_NEXT)
            {
                this.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE1_FAIL);
            }
            else if (AID.GetAIStatus2() == AI_STATUS2.eAS2_GROUND_MIDDLE)
            {
                this.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE1_DE);
            }
        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE2_AC)
        {
            if (AID.GetActionStatus() == AI_ACTION_STATUS.eAAS_GM_ACTION_NEXT)
            {
                this.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE2_FAIL);
            }
            else if (AID.GetAIStatus2() == AI_STATUS2.eAS2_GROUND_MIDDLE)
            {
                this.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE2_DE);
            }
        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE3_AC)
        {
            if (AID.GetActionStatus() == AI_ACTION_STATUS.eAAS_GM_ACTION_NEXT)
            {
                this.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE3_FAIL);
            }
            else if (AID.GetAIStatus2() == AI_STATUS2.eAS2_GROUND_MIDDLE)
            {
                this.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE3_DE);
            }
        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE1_DE ||
                motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE2_DE ||
                motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE3_DE)
        {
            if (AID.GetAIStatus2() == AI_STATUS2.eAS2_GROUND_MIDDLE)
            {
                // A ground-middle line-drive catch computes its throw once the DE motion ends.
                AID.InitThrowCalc();
            }
        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE1_FAIL ||
                motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE2_FAIL ||
                motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE3_FAIL)
        {
            if (AID.GetActionStatus() == AI_ACTION_STATUS.eAAS_GM_ACTION_NEXT)
            {
                Vector3 v3TargetPos = AID.GetTargetPos();
                // After a failed line drive, the fielder resumes moving to its target.
                AID.InitMove(v3TargetPos);
            }

        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_D_BASE_TAG_1_CA)
        {
            // Tag and blocking CA motions play their AC motion and promote a pending tag cast to
            // an active tag.
            this.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_BASE_TAG_1_AC);

            if (AID.GetActionStatus() == AI_ACTION_STATUS.eAAS_TAG_CAST)
            {
                AID.SetActionStatus(AI_ACTION_STATUS.eAAS_TAG);
            }
        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_C_BLOCKING_CA)
        {
            this.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_BLOCKING_AC);

            if (AID.GetActionStatus() == AI_ACTION_STATUS.eAAS_TAG_CAST)
            {
                AID.SetActionStatus(AI_ACTION_STATUS.eAAS_TAG);
            }
        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_STOP)
        {
            // At run stop, a pending position-reach action snaps the player onto the target and
            // processes arrival; otherwise the player re-anchors its feet and waits.
            if (AID.GetActionStatus() == AI_ACTION_STATUS.eAAS_POSITION_REACH_ACTION)
            {
                SetPosition(AID.GetTargetPos());
                AID.SetActionStatus(AI_ACTION_STATUS.eAAS_POSITION_REACH);
                AID.ProcessPositionReach();
            }
            else
            {
                MotionUtil.RepositionFootStep(this);
                PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_DEFENSE_WAIT);
                AID.SetActionStatus(AI_ACTION_STATUS.eAAS_WAIT);
            }
            
        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_1 ||
                motion == PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_2 ||
                motion == PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_3)
        {
            // The end of a pitcher defense-ready motion switches a waiting pitcher to defense wait
            // and move-wait status.
            if (AID.GetActionStatus() == AI_ACTION_STATUS.eAAS_PITCHER_WAIT)
            {
                this.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_DEFENSE_WAIT);
                AID.SetActionStatus(AI_ACTION_STATUS.eAAS_MOVE_WAIT);
            }
        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_P_HOLD_1B ||
                motion == PLAYER_MOTION_TYPE.ePMT_P_HOLD_2B ||
                motion == PLAYER_MOTION_TYPE.ePMT_P_HOLD_3B)
        {
            // Pickoff holds notify the AI of the throw, then play the matching return motion.
            AID.OnThrowByRunnerHold();
            if ( motion == PLAYER_MOTION_TYPE.ePMT_P_HOLD_1B )
                PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_HOLD_1B_RETURN);
            else if ( motion == PLAYER_MOTION_TYPE.ePMT_P_HOLD_2B )
                PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_HOLD_2B_RETURN);
            else if ( motion == PLAYER_MOTION_TYPE.ePMT_P_HOLD_3B )
                PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_HOLD_3B_RETURN);
        }
        else if(motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_CA)
        {
            // All three sliding CA motions continue with SLIDING1_AC.
            this.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_AC);
        }
        else if(motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_CA)
        {
            this.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_AC);
        }
        else if(motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_CA)
        {
            this.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_AC);
        }
        else if(motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_AC ||
            motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_AC ||
            motion == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_AC)
        {
            // After a slide, a hustle play that needs a next step resumes moving.
            if ( AID.GetActionStatus() == AI_ACTION_STATUS.eAAS_HUSTLE_PLAY_NEXT )
            {
                Vector3 v3TargetPos = AID.GetTargetPos();
                AID.InitMove(v3TargetPos);
            }
        }
        else if(motion == PLAYER_MOTION_TYPE.ePMT_D_BASE_TAG_1_DE||
            motion == PLAYER_MOTION_TYPE.ePMT_C_BLOCKING_DE)
        {
            // After a tag or block, the defender returns to ready and looks for a throw target.
            AID.InitDefenseReady();
            AID.SearchThrowPlayer();
        }
    }

    public void OnMotionComplete(PLAYER_MOTION_TYPE motion)
    {
        // Defender AIs are handled here, and other AI types get the event themselves. The role
        // handling below runs after the AI has seen the motion.
        if (m_GameAI != null)
        {
            if (m_GameAI.GetAIType() == (uint)GAME_AI_TYPE.eGAT_DEFENDER)
            {
                OnMotionCompleteDefender(motion);
            }
            else
            {
                m_GameAI.OnMotionCompelete(motion);
            }
        }

        switch (m_PlayerRole)
        {
            case AIPLAYER_ROLE.eAPR_OUTER:
                {
                    PLAYER_MOTION_TYPE linetype = motion;
                    switch (linetype)
                    {
                        case PLAYER_MOTION_TYPE.ePMT_B_SWING:
                        case PLAYER_MOTION_TYPE.ePMT_B_HOMERUN_SWING:
                        case PLAYER_MOTION_TYPE.ePMT_B_BUNT_SWING:
                        case PLAYER_MOTION_TYPE.ePMT_B_POWER_SWING:
                            // After a swing, personal batting gear is hidden and the shadow is
                            // refreshed unless the ball is foul. The out batter then turns toward
                            // first base and plays the finish-out motion.
                            this.ActivePersonalEquip(false);
                            if (m_AIBallStatus != AI_BALL_STATUS.eABS_FOUL_STATUS)
                            {
                                this.ApplyPJShadow();
                            }
                            this.LookAt(m_AIManager.m_Base1st.transform.position, false);
                            this.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_FINISH_OUT);
                            break;
                    }
                }
                break;
            case AIPLAYER_ROLE.eAPR_HITTER:
                {
                    PLAYER_MOTION_TYPE linetype = motion;
                    switch (linetype)
                    {
                        case PLAYER_MOTION_TYPE.ePMT_B_SWING:
                        case PLAYER_MOTION_TYPE.ePMT_B_HOMERUN_SWING:
                        case PLAYER_MOTION_TYPE.ePMT_B_BUNT_SWING:
                        case PLAYER_MOTION_TYPE.ePMT_B_POWER_SWING:
                            this.ActivePersonalEquip(false);

                            if (m_AIBallStatus != AI_BALL_STATUS.eABS_FOUL_STATUS)
                            {
                                this.ApplyPJShadow();
                            }

                            // 1루로 달려야 하는 상황이므로 1루로 달려라!
                            m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_1B;
                            // The running state is set before the force-out update, and only then
                            // does the full run toward first base start.
                            m_AIManager.m_BaseRunnerManager.SetRunnerForceOutState(this);
                            InitAttackerRunAI(m_AIManager.m_Base1st.transform.position, PLAYER_MOTION_TYPE.ePMT_NONE);
                            break;
                    }
                }
                break;
            case AIPLAYER_ROLE.eAPR_1ST_RUNNER:
            case AIPLAYER_ROLE.eAPR_2ST_RUNNER:
            case AIPLAYER_ROLE.eAPR_3ST_RUNNER:
                {
                    switch (motion)
                    {
                        // Runner leads chain: lead into steal-ready, lead slide into wait.
                        case PLAYER_MOTION_TYPE.ePMT_R_LEAD:
                            this.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_STEAL_READY);
                            break;
                        case PLAYER_MOTION_TYPE.ePMT_R_LEAD_SLIDING:
                            this.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_WAIT);
                            break;
                    }
                }
                break;
            case AIPLAYER_ROLE.eAPR_JUDGE_HOME:
                {
                    PLAYER_MOTION_TYPE linetype = motion;
                    switch (linetype)
                    {
                        // The home judge's ready motion chains into wait.
                        case PLAYER_MOTION_TYPE.ePMT_J_READY:
                            this.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_J_WAIT);
                            break;
                    }
                }
                break;
        }
    }

    public void SetReceivePlayer(AIPlayer throwPlayer)
    {
        AIDefender AID = m_GameAI as AIDefender;
        AID.SetReceivePlayer(throwPlayer);
    }

    public void ReportJudge(AI_REPORT aiReport)
    {
        m_AIManager.ReportJudgePlayer(aiReport, this);
    }

    public void CatchHitBall()
    {
        // Each fielding role reports the catch to its own manager handler, and only the first
        // baseman passes itself. Pitcher, catcher and other roles report nothing.
        switch (m_PlayerRole)
        {
            case AIPLAYER_ROLE.eAPR_FBMAN:
                m_AIManager.FBMANHitBallCatch(this);
                break;
            case AIPLAYER_ROLE.eAPR_SBMAN:
                m_AIManager.SBMANHitBallCatch();
                break;
            case AIPLAYER_ROLE.eAPR_SSMAN:
                m_AIManager.SSMANHitBallCatch();
                break;
            case AIPLAYER_ROLE.eAPR_TBMAN:
                m_AIManager.TBMANHitBallCatch();
                break;
            case AIPLAYER_ROLE.eAPR_LFMAN:
                m_AIManager.LFMANHitBallCatch();
                break;
            case AIPLAYER_ROLE.eAPR_CFMAN:
                m_AIManager.CFMANHitBallCatch();
                break;
            case AIPLAYER_ROLE.eAPR_RFMAN:
                m_AIManager.RFMANHitBallCatch();
                break;
        }
    }

    public void ReturnBase()
    {
        // Only a player with a base role moves back; others stay where they are.
        if (m_AIBasePlayerRole != AIBASE_PLAYER_ROLE.eABPR_NONE)
        {
            AIDefender AID = m_GameAI as AIDefender;
            Vector3 v3TargetPos = m_AIManager.GetBaseRolePos(m_AIBasePlayerRole);
            AID.InitMove(v3TargetPos);
        }
    }

    public bool RequestCheckAndChangeBaseMan(AIPlayer oBaseMan, AIPlayer newBaseMan , out Vector3 targetPos)
    {
        return m_AIManager.CheckAndChangeBaseMan(oBaseMan, newBaseMan, out targetPos);
    }

    public bool RequestCheckAndChangeBaseMan(AIBASE_PLAYER_ROLE baseRole, out Vector3 targetPos)
    {
        // If this player already holds the role, nothing changes and the target is zero.
        AIPlayer oBaseMan = m_AIManager.GetBasePlayer(baseRole);
        if (oBaseMan != this)
        {
            return m_AIManager.CheckAndChangeBaseMan(oBaseMan, this, out targetPos);
        }
        targetPos = Vector3.zero;
        return false;
    }

    public float CalcDefenderTargetDist()
    {
        AIDefender AID = m_GameAI as AIDefender;
        return AID.CalcTargetDist();
    }

    private void UpdateCheckOverHitBall()
    {
        // While an infielder traces the ball, it watches the ball's ground distance from the
        // origin. Once that passes the player's own distance (ball at 30, player at 28), the
        // catching outfielder's formation handler is told and tracing stops, so this fires once.
        // The catching player must exist; a non-outfielder catcher triggers no handler but still
        // clears the flag.
        if (m_bInFielderBallTrace == false)
            return;

        if (GlobalData.GetSMHitBall() == null)
            return;

        Vector3 ballPos = GlobalData.GetSMHitBall().transform.position;
        ballPos.y = 0.0f;

        Vector3 myPos = this.GetGameObject().transform.position;
        myPos.y = 0.0f;


        float ballDist = Vector3.Distance(Vector3.zero, ballPos);
        float myDist = Vector3.Distance(Vector3.zero, myPos);

        if (ballDist > myDist)
        {
            switch (m_AIManager.GetCatchingPlayer().GetAIRole())
            {
                case AIPLAYER_ROLE.eAPR_LFMAN:
                    m_AIManager.LFMANFormationInFielderOver(m_PlayerRole, (m_AIManager.GetCatchingPlayer()));
                    break;
                case AIPLAYER_ROLE.eAPR_CFMAN:
                    m_AIManager.CFMANFormationInFielderOver(m_PlayerRole, (m_AIManager.GetCatchingPlayer()));
                    break;
                case AIPLAYER_ROLE.eAPR_RFMAN:
                    m_AIManager.RFMANFormationInFielderOver(m_PlayerRole, (m_AIManager.GetCatchingPlayer()));
                    break;
            }

            m_bInFielderBallTrace = false;
        }
    }

    public bool IsBackBaseRunning()
    {
        switch (m_CurrRunningState)
        {
            case AI_BASE_RUNNING.eABR_BACK_TO_1B:
            case AI_BASE_RUNNING.eABR_BACK_TO_2B:
            case AI_BASE_RUNNING.eABR_BACK_TO_3B:
                return true;
        }
        return false;
    }

    public bool IsBoundReutn()
    {
        switch (m_BoundenReturn)
        {
            case AI_BASE_RUNNING.eABR_BACK_TO_1B:
            case AI_BASE_RUNNING.eABR_BACK_TO_2B:
            case AI_BASE_RUNNING.eABR_BACK_TO_3B:
                return true;
        }
        return false;
    }

    public void UpdateWithMotion()
    {
        if (m_GameAI == null)
        {
            return;
        }

        // The over-ball check runs before the AI's own update, so a formation change applies in
        // the same update.
        UpdateCheckOverHitBall();

        m_GameAI.UpdateWithMotion();
    }

    public void HomeInProcess(Vector3 v3DugPos)
    {
        InitAHomeInAI(v3DugPos);
    }

    public void OutProcess()
    {
        Vector3 v3OutPos = Vector3.zero;

        // The out runner heads to m_1stDugBase when the attacking team's dugout type is home,
        // otherwise to m_3stDugBase.
        if(m_AIManager.m_AttackTeam.GetDugOutType() == TEAM_TYPE.eTM_HOME)
        {   
            v3OutPos = m_AIManager.m_1stDugBase.transform.position;
        }
        else
        {
             v3OutPos =  m_AIManager.m_3stDugBase.transform.position;
        }

        if (this.GetAIType() == GAME_AI_TYPE.eGAT_ATTACKER)
        {
            // Only attackers run there, slowly at twice the base-running time. The role switch to
            // OUTER comes last and skips CalcAIStat.
            InitAOutRunAI(v3OutPos, 2.0f, AI_RUN_TYPE.eART_SLOW_RUN);
        }

	    SetAIRole(AIPLAYER_ROLE.eAPR_OUTER);
    }

    private Transform FindChildByName(string ThisName, Transform ThisGObj)
    {
        // Depth-first search that checks each node before its children and returns the first
        // match, or null.
        if( ThisGObj.name == ThisName )
        {
            return ThisGObj.transform;
        }

        Transform foundTargetTrans;
        foreach (Transform childTrans in ThisGObj)
        {
            foundTargetTrans = FindChildByName( ThisName, childTrans );
            if( foundTargetTrans != null )
            {
                return foundTargetTrans;
            }
        }

        return null;
    }

    private GameObject ProcessBonedObject(Transform baseTransform, SkinnedMeshRenderer ThisRenderer)
    {
        // Builds a skinned copy under baseTransform whose bones are remapped by name onto this
        // skeleton; names not found leave null bones.
        GameObject newBone = new GameObject( ThisRenderer.sharedMesh.name );
        newBone.transform.parent = baseTransform;
		newBone.layer = (int)GAMEOBJECT_LAYER.eGOL_DYN_OBJECT;
        SkinnedMeshRenderer OtherMeshRenderer = newBone.AddComponent(typeof(SkinnedMeshRenderer)) as SkinnedMeshRenderer;

        Transform[] newBones = new Transform[ ThisRenderer.bones.Length ];
        for (int ib = 0; ib < ThisRenderer.bones.Length; ++ib)
        {
            newBones[ ib ] = FindChildByName( ThisRenderer.bones[ ib ].name, baseTransform );
        }

        OtherMeshRenderer.bones = newBones;
        OtherMeshRenderer.sharedMesh = ThisRenderer.sharedMesh;
        // Reading materials returns instance copies in Unity, so each clone gets its own
        // materials.
        OtherMeshRenderer.materials = ThisRenderer.materials;
        return newBone;
    }

    private GameObject ProcessBonedLODObject(Transform boneTransform ,Transform baseTransform, SkinnedMeshRenderer ThisRenderer)
    {
        GameObject newBone = new GameObject(ThisRenderer.sharedMesh.name);
        newBone.transform.parent = baseTransform;
        newBone.layer = (int)GAMEOBJECT_LAYER.eGOL_DYN_OBJECT;
        SkinnedMeshRenderer OtherMeshRenderer = newBone.AddComponent(typeof(SkinnedMeshRenderer)) as SkinnedMeshRenderer;

        Transform[] newBones = new Transform[ThisRenderer.bones.Length];
        for (int ib = 0; ib < ThisRenderer.bones.Length; ++ib)
        {
            // Bones are looked up under boneTransform while the object is parented to
            // baseTransform. This lets ProcessLODObject bind the meshes to the player's skeleton
            // yet group them under one holder.
            newBones[ib] = FindChildByName(ThisRenderer.bones[ib].name, boneTransform);
        }

        OtherMeshRenderer.bones = newBones;
        OtherMeshRenderer.sharedMesh = ThisRenderer.sharedMesh;
        OtherMeshRenderer.materials = ThisRenderer.materials;
        return newBone;
    }

    private GameObject ProcessLODObject(Transform baseTransform, LevelOfDetail LOD)
    {
        GameObject newBone = new GameObject(LOD.name);
        newBone.transform.parent = baseTransform;
		newBone.layer = (int)GAMEOBJECT_LAYER.eGOL_DYN_OBJECT;

        LevelOfDetail otherLOD = newBone.AddComponent(typeof(LevelOfDetail)) as LevelOfDetail;

        SkinnedMeshRenderer otherSkin = null;

        // Every LOD level becomes a rebound skinned object under the new holder, kept in the
        // source order in LOD_OBJECT.
        otherLOD.LOD_OBJECT = new GameObject[LOD.LOD_OBJECT.Length];

        for (int i = 0; i < LOD.LOD_OBJECT.Length;i++)
        {
            otherSkin = LOD.LOD_OBJECT[i].GetComponent<SkinnedMeshRenderer>();
            otherLOD.LOD_OBJECT[i] = ProcessBonedLODObject(baseTransform, newBone.transform, otherSkin);
        }

        return newBone;
    }

    private void AttachEquip(ITEM_EQUIP iEquip, BPlayerPartsItem bPartsItem)
    {
        // The item's template comes from the player cache, keyed by AssetBundle_Item plus the mesh
        // file name; a missing template skips attachment silently.
        GameObject obj =  GlobalData.GetPlayerCacheManager().FindObj("AssetBundle_Item" + System.IO.Path.GetFileName(bPartsItem.m_MeshName), bPartsItem.m_MeshName);

		if (obj == null)
			return;

        // The template is instantiated, each LevelOfDetail in it is rebuilt onto this player, and
        // the temporary instance is destroyed; the cache entry is deactivated afterwards.
        GameObject newObj = (GameObject)GameObject.Instantiate(obj);

        LevelOfDetail[] arr = newObj.GetComponentsInChildren<LevelOfDetail>();
        PartsObject partsObj = new PartsObject();
        partsObj.Initilaize(arr.Length);
        int i = 0;

        GameObject partsGameObject = null;

        foreach (LevelOfDetail LOD in arr)
        {
            partsGameObject =  ProcessLODObject(m_BaseObject.transform, LOD);
            partsObj.SetObject(i, partsGameObject);
            i++;
        }

        m_Parts[(int)iEquip] = partsObj;
        Object.Destroy(newObj);
        newObj = null;

        GlobalData.GetPlayerCacheManager().DeactiveObj("AssetBundle_Item" + System.IO.Path.GetFileName(bPartsItem.m_MeshName));
    }

    private void AttachItem(ITEM_EQUIP iEquip, uint itemUID)
    {
        // 장착할 아이템 정보를 구한다.
        BPlayerPartsItemTBL partsTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTSITEM_TBL) as BPlayerPartsItemTBL;
        BPlayerPartsItem partsItem = null;
        if ( partsTable.FindFromTBL(itemUID, out partsItem ) == false )
        {
        }

        // 배트 이외의 경우는 새로 생성
        AttachEquip(iEquip, partsItem);
    }
    //-----------------------------------------------------------------------
    // 매치용 팀 장비 장착
    //-----------------------------------------------------------------------
    private void Attach2TeamEquip(TEAM_UNIFORM_MATCH teamEquip, BPlayerPartsItem bPartsItem)
    {
        GameObject obj = GlobalData.GetPlayerCacheManager().FindObj("AssetBundle_Item" + System.IO.Path.GetFileName(bPartsItem.m_MeshName), bPartsItem.m_MeshName);

        if (obj == null)
            return;

        GameObject newObj = (GameObject)GameObject.Instantiate(obj);

        LevelOfDetail[] arr = newObj.GetComponentsInChildren<LevelOfDetail>();
        PartsObject partsObj = new PartsObject();
        partsObj.Initilaize(arr.Length);
        int i = 0;

        GameObject partsGameObject = null;

        foreach (LevelOfDetail LOD in arr)
        {
            partsGameObject = ProcessLODObject(m_BaseObject.transform, LOD);
            partsObj.SetObject(i, partsGameObject);
            i++;
        }

        // Same as AttachEquip, but the result is stored in the team slot.
        m_Teamparts[(int)teamEquip] = partsObj;
        Object.Destroy(newObj);

        GlobalData.GetPlayerCacheManager().DeactiveObj("AssetBundle_Item" + System.IO.Path.GetFileName(bPartsItem.m_MeshName));
    }

    private void AttachItem2TeamParts(TEAM_UNIFORM_MATCH teamEquip, uint itemUID)
    {
            // 장착할 아이템 정보를 구한다.
            BPlayerPartsItemTBL partsTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTSITEM_TBL) as BPlayerPartsItemTBL;
            BPlayerPartsItem partsItem = null;
            if ( partsTable.FindFromTBL(itemUID, out partsItem ) == false )
            {
            }

            Attach2TeamEquip(teamEquip, partsItem);
    }

    private void ApplyStrokeBackNo(string ObjectName,string backNameTexture, string FirstFileName, string SecondFileName,
                                    BPlayerTeamColor colorName, BPlayerTeamColor colorStroke)
    {
        // No object by that name means there is nothing to recolour.
        GameObject bnsObj = m_BipedLinker.FindBiped(ObjectName);
        if (bnsObj == null)
            return;

        SkinnedMeshRenderer bnsSkin = bnsObj.GetComponent<SkinnedMeshRenderer>();
        Texture texture = null; 
        for (int i = 0; i < bnsSkin.materials.Length;i++)
        {
            // Material names select the texture: BNS_R takes the second file, BNS_L the first, and
            // B_Name the name texture, each with its colour at full alpha.
            if( bnsSkin.materials[ i ].name.Contains("BNS_R" ) )
            {
                texture = AssetBundleManager.LoadAssetBundleData("AssetBundle_BTexture", SecondFileName ) as Texture;
                bnsSkin.materials[i].SetColor("_Color", new Color(colorStroke.m_RValue, colorStroke.m_GValue,  colorStroke.m_BValue,1.0f));
            }
            else if (bnsSkin.materials[i].name.Contains("BNS_L"))
            {
                texture = AssetBundleManager.LoadAssetBundleData("AssetBundle_BTexture",  FirstFileName ) as Texture;
                bnsSkin.materials[i].SetColor("_Color", new Color(colorStroke.m_RValue, colorStroke.m_GValue, colorStroke.m_BValue, 1.0f));
            }
            else if (bnsSkin.materials[i].name.Contains("B_Name"))
            {
                texture = AssetBundleManager.LoadAssetBundleData("AssetBundle_BTexture", backNameTexture) as Texture;
                bnsSkin.materials[i].SetColor("_Color", new Color(colorName.m_RValue, colorName.m_GValue, colorName.m_BValue, 1.0f));
            }

            bnsSkin.materials[ i ].SetTexture( "_MainTex", texture );
        }
    }

    private void ApplyBackNo(string ObjectName,  string FirstFileName, 
                                    string SecondFileName, BPlayerTeamColor colorNumber)
    {
        GameObject bnmObj = m_BipedLinker.FindBiped(ObjectName);
        if (bnmObj == null)
            return;

        SkinnedMeshRenderer bnmSkin = bnmObj.GetComponent<SkinnedMeshRenderer>();
        Texture texture = null;
        for (int i = 0; i < bnmSkin.materials.Length;i++)
        {
            // Here every material gets the number colour; only the texture depends on BNM_R or
            // BNM_L.
            if( bnmSkin.materials[ i ].name.Contains( "BNM_R" ) )
            {
                texture = AssetBundleManager.LoadAssetBundleData("AssetBundle_BTexture", SecondFileName ) as Texture;
            }
            else if (bnmSkin.materials[i].name.Contains("BNM_L"))
            {
                texture = AssetBundleManager.LoadAssetBundleData("AssetBundle_BTexture", FirstFileName) as Texture;
            }

            bnmSkin.materials[ i ].SetTexture( "_MainTex", texture );
            bnmSkin.materials[i].SetColor("_Color", new Color(colorNumber.m_RValue, colorNumber.m_GValue, colorNumber.m_BValue, 1.0f));

        }
    }

    public void BuildBackNo(BPlayerTeamUniform teamUniform, string backNameTexture)
    {
        // 컬러 정보를 구한다.
        BPlayerTeamColorTBL teamColorTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_COLOR_TBL) as BPlayerTeamColorTBL;
        BPlayerTeamColor colorName = null;
        BPlayerTeamColor colorNumber = null;
        BPlayerTeamColor colorStroke = null;
        // Colour IDs 0, 1 and 2 give the name, number and stroke colours; the lookup results are
        // not checked.
        if (teamColorTable.FindFromTBL(teamUniform.m_ColorID[0], out colorName) == false)
        {
        }

        if (teamColorTable.FindFromTBL(teamUniform.m_ColorID[1], out colorNumber) == false)
        {
        }

        if (teamColorTable.FindFromTBL(teamUniform.m_ColorID[2], out colorStroke) == false)
        {
        }

        string bnsTextureR = null;
        string bnsTextureL = null;
        string bnmTextureR = null;
        string bnmTextureL = null;

        int cardNumber = m_AIPlayerData.GetPlayerCardBaseInfo().GetBackNo();

        // Two-digit numbers split into tens and ones: 27 gives BTexture/BNS22002 on the left and
        // BTexture/BNS22007 on the right. Single digits use separate 1100 and 1200 sets, so 5
        // gives BTexture/BNS11005 and BTexture/BNS12005.
        if (cardNumber > 9)
        {
            int dozen = cardNumber / 10;
            int digitOne = cardNumber % 10;

            bnsTextureL = "BTexture/BNS2200" + dozen;
            bnsTextureR = "BTexture/BNS2200" + digitOne;

            bnmTextureL = "BTexture/BNM2200" + dozen;
            bnmTextureR = "BTexture/BNM2200" + digitOne;
        }
        else
        {
            bnsTextureL = "BTexture/BNS1100" + cardNumber;
            bnsTextureR = "BTexture/BNS1200" + cardNumber;

            bnmTextureL = "BTexture/BNM1100" + cardNumber;
            bnmTextureR = "BTexture/BNM1200" + cardNumber;
        }

        // By argument order, the stroke materials receive the colour of m_ColorID[0] and the name
        // strip that of m_ColorID[2]. The same call is repeated for both LOD copies.
        ApplyStrokeBackNo("Back_01", backNameTexture, bnsTextureL, bnsTextureR, colorStroke, colorName);
        ApplyStrokeBackNo("Back_01_LOD1", backNameTexture, bnsTextureL, bnsTextureR, colorStroke, colorName);
        ApplyStrokeBackNo("Back_01_LOD2", backNameTexture, bnsTextureL, bnsTextureR, colorStroke, colorName);

        ApplyBackNo("Back_02", bnmTextureL, bnmTextureR, colorNumber);
        ApplyBackNo("Back_02_LOD1", bnmTextureL, bnmTextureR, colorNumber);
        ApplyBackNo("Back_02_LOD2", bnmTextureL, bnmTextureR, colorNumber);
    }

    //-----------------------------------------------------------------------
    // 매치디자인을 적용시킨다
    //-----------------------------------------------------------------------
    private void BuildTeamEquip(BPlayerParts bParts,BPlayerTeamUniform teamUniform, PLAYER_EQUIP_TYPE equipType)
    {
        BTeamTBL teamTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

        BTeam team = null; 
        BPlayerTeamUniform pTeamUniform = null;

        // Without a team manager, the home uniform of the player's own team is the default set;
        // otherwise the managed team's home or away uniform is chosen by its team type. A missing
        // team aborts all team parts.
        if (GetTeamManager() == null)
        {
            if( teamTable.FindFromTBL( GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, out team ) == false )
            {
                Debug.LogError( "BTeamTBL ID not Exist!! ID : " + GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID );
                return;
            }

            BplayerTeamUniformTBL uTeamUniform = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;
            if (uTeamUniform.FindFromTBL(team.m_HomeUniform, out pTeamUniform) == false)
            {
                Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + team.m_HomeUniform);
            }
        }
        else
        {
            if( teamTable.FindFromTBL(GetTeamManager().GetTeamID(), out team ) == false )
            {
                Debug.LogError( "BTeamTBL ID not Exist!! ID : " + GetTeamManager().GetTeamID() );
                return;
            }

            BplayerTeamUniformTBL uTeamUniform = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_UNIFORM_TBL) as BplayerTeamUniformTBL;

            if (GetTeamManager().GetSimulationTeamData().m_teamType == TEAM_TYPE.eTM_HOME)
            {
                if (uTeamUniform.FindFromTBL(team.m_HomeUniform, out pTeamUniform) == false)
                {
                    Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + team.m_HomeUniform);
                }
            }
            else if (GetTeamManager().GetSimulationTeamData().m_teamType == TEAM_TYPE.eTM_AWAY)
            {
                if (uTeamUniform.FindFromTBL(team.m_AwayUniform, out pTeamUniform) == false)
                {
                    Debug.LogError("BplayerTeamUniformTBL ID Find Error!!, ID : " + team.m_AwayUniform);
                }
            }
        }

        for (TEAM_UNIFORM_MATCH iEquip = TEAM_UNIFORM_MATCH.eTUM_START; iEquip < TEAM_UNIFORM_MATCH.eTUM_MAX; iEquip++ )
        {
            switch( iEquip )
            {
                case TEAM_UNIFORM_MATCH.eTUM_START :
                    {
                        // 팀 유니폼 상의
                        if (teamUniform.m_Mesh[0] == 0)
                        {
                            // Throughout, a zero mesh ID in the given uniform falls back to the
                            // same index in the default uniform.
                            AttachItem2TeamParts(iEquip, (uint)pTeamUniform.m_Mesh[0]);
                        }
                        else
                        {
                            AttachItem2TeamParts(iEquip, (uint)teamUniform.m_Mesh[0]);
                        }

                        // Shirt style 0 also adds the undershirt mesh at index 1.
                        if (bParts.m_bShirtsStyle == 0)
                        {
                            // 반팔일 경우 속옷메쉬를 적용한다.
                            if (teamUniform.m_Mesh[1] == 0)
                            {
                                AttachItem2TeamParts(iEquip, (uint)pTeamUniform.m_Mesh[1]);
                            }
                            else
                            {
                                AttachItem2TeamParts(iEquip, (uint)teamUniform.m_Mesh[1]);
                            }
                        }

                    }
                    break;
                case TEAM_UNIFORM_MATCH.eTUM_CAP :
                    {
                        if (equipType == PLAYER_EQUIP_TYPE.ePET_ATTACKER)
                        {
                            // For LTBH or RTBH hands the cap depends on the pitcher: a
                            // left-throwing pitcher means mesh 4, otherwise 5. Left hitters use 5
                            // and all others 4.
                            if (this.m_pCardBaseInfo.GetHand() == BPLAYER_HAND.eBPH_LTBH ||
                                this.m_pCardBaseInfo.GetHand() == BPLAYER_HAND.eBPH_RTBH)
                            {
                                AIPlayer pitcher = m_AIManager.GetPitcher();
                                BPLAYER_HAND pitcherHand = pitcher.GetCardBaseInfo().GetHand();

                                if (GameRule.IsLeftThrow(pitcherHand))
                                {
                                    if (teamUniform.m_Mesh[4] == 0)
                                    {
                                        AttachItem2TeamParts(iEquip, (uint)pTeamUniform.m_Mesh[4]);
                                    }
                                    else
                                    {
                                        AttachItem2TeamParts(iEquip, (uint)teamUniform.m_Mesh[4]);
                                    }
                                }
                                else
                                {
                                    if (teamUniform.m_Mesh[5] == 0)
                                    {
                                        AttachItem2TeamParts(iEquip, (uint)pTeamUniform.m_Mesh[5]);
                                    }
                                    else
                                    {
                                        AttachItem2TeamParts(iEquip, (uint)teamUniform.m_Mesh[5]);
                                    }
                                }

                                
                            }
                            else if (GameRule.IsLeftHit(m_pCardBaseInfo.GetHand()))
                            {
                                if (teamUniform.m_Mesh[5] == 0)
                                {
                                    AttachItem2TeamParts(iEquip, (uint)pTeamUniform.m_Mesh[5]);
                                }
                                else
                                {
                                    AttachItem2TeamParts(iEquip, (uint)teamUniform.m_Mesh[5]);
                                }
                            }
                            else
                            {
                                if (teamUniform.m_Mesh[4] == 0)
                                {
                                    AttachItem2TeamParts(iEquip, (uint)pTeamUniform.m_Mesh[4]);
                                }
                                else
                                {
                                    AttachItem2TeamParts(iEquip, (uint)teamUniform.m_Mesh[4]);
                                }
                            }
                        }
                        else if (equipType != PLAYER_EQUIP_TYPE.ePET_CATCHER )
                        {
                            // 캡부분의 데이타
                            if (bParts.m_bCapStyle == 0)
                            {
                                // Non-catcher defenders pick mesh 2 or 3 by cap style; catchers
                                // get no cap here.
                                if (teamUniform.m_Mesh[2] == 0)
                                {
                                    AttachItem2TeamParts(iEquip, (uint)pTeamUniform.m_Mesh[2]);
                                }
                                else
                                {
                                    AttachItem2TeamParts(iEquip, (uint)teamUniform.m_Mesh[2]);
                                }
                            }
                            else
                            {
                                if (teamUniform.m_Mesh[3] == 0)
                                {
                                    AttachItem2TeamParts(iEquip, (uint)pTeamUniform.m_Mesh[3]);
                                }
                                else
                                {
                                    AttachItem2TeamParts(iEquip, (uint)teamUniform.m_Mesh[3]);
                                }
                            }
                        }
                    }
                    break;
                case TEAM_UNIFORM_MATCH.eTUM_PANTS :
                    {
                        // 하의
                        if (bParts.m_bPantsStyle == 0)
                        {
                            // Pants use mesh 8 for style 0, otherwise 9.
                            if (teamUniform.m_Mesh[8] == 0)
                            {
                                AttachItem2TeamParts(iEquip, (uint)pTeamUniform.m_Mesh[8]);
                            }
                            else
                            {
                                AttachItem2TeamParts(iEquip, (uint)teamUniform.m_Mesh[8]);
                            }
                        }
                        else
                        {
                            if (teamUniform.m_Mesh[9] == 0)
                            {
                                AttachItem2TeamParts(iEquip, (uint)pTeamUniform.m_Mesh[9]);
                            }
                            else
                            {
                                AttachItem2TeamParts(iEquip, (uint)teamUniform.m_Mesh[9]);
                            }
                        }
                    }
                    break;
                case TEAM_UNIFORM_MATCH.eTUM_BODY:
                    {
                        // The last digit of the body type picks the waist mesh: 2 (for example
                        // body type 12) uses index 7 and everything else index 6, with no default
                        // fallback.
                        uint usingType = bParts.m_BodyType % 10;

                        if (usingType == 2)//SD형
                        {
                            //SD 허리 파츠 수정
                            AttachItem2TeamParts(iEquip, (uint)teamUniform.m_Mesh[7]);
                        }
                        else
                        {
                            AttachItem2TeamParts(iEquip, (uint)teamUniform.m_Mesh[6]);
                        }
                    }
                    break;
                case TEAM_UNIFORM_MATCH.eTUM_SPIKE :
                    {
                        if (equipType == PLAYER_EQUIP_TYPE.ePET_ATTACKER)
                        {
                            // 베팅용 신발 (원정타순일 겨우만 신발 형컬에 상관없이 빠지게된다)
                            if (bParts.m_AtkEquip[(int)ITEM_EQUIP.eIE_SHOSE] < 0)
                            {
                                // Uniform spikes are attached only when the personal shoe slot is
                                // negative, read from the attack or defence equipment as
                                // appropriate.
                                if (teamUniform.m_Mesh[10] == 0)
                                {
                                    AttachItem2TeamParts(iEquip, (uint)pTeamUniform.m_Mesh[10]);
                                }
                                else
                                {
                                    AttachItem2TeamParts(iEquip, (uint)teamUniform.m_Mesh[10]);
                                }
                            }
                        }
                        else
                        {
                            if (bParts.m_defEquip[(int)ITEM_EQUIP.eIE_SHOSE] < 0)
                            {
                                if (teamUniform.m_Mesh[10] == 0)
                                {
                                    AttachItem2TeamParts(iEquip, (uint)pTeamUniform.m_Mesh[10]);
                                }
                                else
                                {
                                    AttachItem2TeamParts(iEquip, (uint)teamUniform.m_Mesh[10]);
                                }
                            }
                        }
                    }
                    break;
                case TEAM_UNIFORM_MATCH.eTUM_C_BODY :
                    {
                        // Catcher gear pieces, indices 11 to 14, are attached only for catchers.
                        if (equipType == PLAYER_EQUIP_TYPE.ePET_CATCHER)
                        {
                            if (teamUniform.m_Mesh[11] == 0)
                            {
                                AttachItem2TeamParts(iEquip, (uint)pTeamUniform.m_Mesh[11]);
                            }
                            else
                            {
                                AttachItem2TeamParts(iEquip, (uint)teamUniform.m_Mesh[11]);
                            }
                        }
                    }
                    break;
                case TEAM_UNIFORM_MATCH.eTUM_C_FOOT :
                    {
                        if (equipType == PLAYER_EQUIP_TYPE.ePET_CATCHER)
                        {
                            if (teamUniform.m_Mesh[12] == 0)
                            {
                                AttachItem2TeamParts(iEquip, (uint)pTeamUniform.m_Mesh[12]);
                            }
                            else
                            {
                                AttachItem2TeamParts(iEquip, (uint)teamUniform.m_Mesh[12]);
                            }
                        }
                    }
                    break;
                case TEAM_UNIFORM_MATCH.eTUM_C_HELMET :
                    {
                        if (equipType == PLAYER_EQUIP_TYPE.ePET_CATCHER)
                        {
                            if (teamUniform.m_Mesh[13] == 0)
                            {
                                AttachItem2TeamParts(iEquip, (uint)pTeamUniform.m_Mesh[13]);
                            }
                            else
                            {
                                AttachItem2TeamParts(iEquip, (uint)teamUniform.m_Mesh[13]);
                            }
                        }
                    }
                    break;
                case TEAM_UNIFORM_MATCH.eTUM_C_GLOBE:
                    {
                        if (equipType == PLAYER_EQUIP_TYPE.ePET_CATCHER)
                        {
                            if (teamUniform.m_Mesh[14] == 0)
                            {
                                AttachItem2TeamParts(iEquip, (uint)pTeamUniform.m_Mesh[14]);
                            }
                            else
                            {
                                AttachItem2TeamParts(iEquip, (uint)teamUniform.m_Mesh[14]);
                            }
                        }
                    }
                    break;
            }
        }
    }

    private void CheckAttachAttckItem(ITEM_EQUIP iEquip, int equip)
    {
        // Attaches only attacker-allowed slots with a positive item ID.
        if (GameRule.CheckAttackerItem(iEquip) && equip > 0)
        {
            AttachItem(iEquip, (uint)equip);
        }
    }

    //-------------------------------
    // 장비를 장착 시킨다.
    //-------------------------------
    public void BuildEquip(BPlayerTeamUniform teamUniform, PLAYER_EQUIP_TYPE equipType)
    {
        // Team parts go on first; personal items follow from the attack or defence list of the
        // card's parts row.
        BPlayerPartsTBL partsTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_PARTS_TBL) as BPlayerPartsTBL;
        BPlayerParts partsTableRow = null;

        if( partsTable.FindFromTBL( m_pCardBaseInfo.GetPartsID(), out partsTableRow ) == false )
        {
        }

        BuildTeamEquip(partsTableRow, teamUniform, equipType);

        int[] arr = null;
        if (equipType == PLAYER_EQUIP_TYPE.ePET_ATTACKER)
        {
            arr = partsTableRow.m_AtkEquip;
        }
        else
        {// ePET_CATCHER || ePET_DEFENDER
            arr = partsTableRow.m_defEquip;
        }

        switch (equipType)
        {
            case PLAYER_EQUIP_TYPE.ePET_ATTACKER:
                {
                    //--------------------------------------------------------------
                    // 좌타용 아이템을 체크한다.
                    //--------------------------------------------------------------
                    AIPlayer pitcher = m_AIManager.GetPitcher();
                    // Switch hitters take a fixed item set, then the foot guard, arm and bat for
                    // the side given by the pitcher's throwing hand; a left-throwing pitcher picks
                    // the L items. The pitcher is fetched from the manager, so it must exist.
                    if(GameRule.IsSwitchHit(m_pCardBaseInfo.GetHand()))
                    {
                        CheckAttachAttckItem(ITEM_EQUIP.eIE_FACE, arr[(int)ITEM_EQUIP.eIE_FACE]);
                        CheckAttachAttckItem(ITEM_EQUIP.eIE_GLOVE_L, arr[(int)ITEM_EQUIP.eIE_GLOVE_L]);
                        CheckAttachAttckItem(ITEM_EQUIP.eIE_GLOVE_R, arr[(int)ITEM_EQUIP.eIE_GLOVE_R]);
                        CheckAttachAttckItem(ITEM_EQUIP.eIE_GOGGLE, arr[(int)ITEM_EQUIP.eIE_GOGGLE]);
                        CheckAttachAttckItem(ITEM_EQUIP.eIE_ARMBAND_L, arr[(int)ITEM_EQUIP.eIE_ARMBAND_L]);
                        CheckAttachAttckItem(ITEM_EQUIP.eIE_ARMBAND_R, arr[(int)ITEM_EQUIP.eIE_ARMBAND_R]);
                        CheckAttachAttckItem(ITEM_EQUIP.eIE_UNDER_SHIRTS, arr[(int)ITEM_EQUIP.eIE_UNDER_SHIRTS]);

                        if (arr[(int)ITEM_EQUIP.eIE_SHOSE] > 0)
                        {
                            CheckAttachAttckItem(ITEM_EQUIP.eIE_SHOSE, arr[(int)ITEM_EQUIP.eIE_SHOSE]);
                        }

                        if (GameRule.IsLeftThrow(pitcher.GetCardBaseInfo().GetHand()))
                        {
                            CheckAttachAttckItem(ITEM_EQUIP.eIE_GUARD_FOOT_L, arr[(int)ITEM_EQUIP.eIE_GUARD_FOOT_L]);
                            CheckAttachAttckItem(ITEM_EQUIP.eIE_ARM_L, arr[(int)ITEM_EQUIP.eIE_ARM_L]);
                            CheckAttachAttckItem(ITEM_EQUIP.eIE_BAT_L, arr[(int)ITEM_EQUIP.eIE_BAT_L]);
                        }
                        else
                        {
                            CheckAttachAttckItem(ITEM_EQUIP.eIE_GUARD_FOOT_R, arr[(int)ITEM_EQUIP.eIE_GUARD_FOOT_R]);
                            CheckAttachAttckItem(ITEM_EQUIP.eIE_ARM_R, arr[(int)ITEM_EQUIP.eIE_ARM_R]);
                            CheckAttachAttckItem(ITEM_EQUIP.eIE_BAT_R, arr[(int)ITEM_EQUIP.eIE_BAT_R]);
                        }
                    }
                    else
                    {
                        // Other batters get every attacker item with a positive ID, in enum order
                        // from eIE_BODY.
                        for (ITEM_EQUIP iEquip = ITEM_EQUIP.eIE_BODY; iEquip < ITEM_EQUIP.eIE_MAX; iEquip++)
                        {
                            if ( GameRule.CheckAttackerItem(iEquip) && arr[(int)iEquip] > 0)
                            {
                                AttachItem(iEquip, (uint)(arr[(int)iEquip]));
                            }
                        }
                    }                    
                }
                break;
            case PLAYER_EQUIP_TYPE.ePET_CATCHER:
                {
                    for (ITEM_EQUIP iEquip = ITEM_EQUIP.eIE_BODY; iEquip < ITEM_EQUIP.eIE_MAX; iEquip++)
                    {
                        if (GameRule.CheckCatcherItem(iEquip) && arr[(int)iEquip] > 0)
                        {
                            AttachItem(iEquip, (uint)(arr[(int)iEquip]));
                        }
                    }

                    // 포수미트 선수별 모양 변경
                    switch(m_AIPlayerData.GetPlayerCardBaseInfo().GetHumanKind())
                    {
                        // Three specific human kinds replace the right glove with a fixed item;
                        // any other kind keeps its listed glove.
                        case 30200001:
                            AttachItem(ITEM_EQUIP.eIE_GLOVE_R, 30500001);
                            break;
                        case 30200002:
                            AttachItem(ITEM_EQUIP.eIE_GLOVE_R, 30500002);
                            break;
                        case 30200003:
                            AttachItem(ITEM_EQUIP.eIE_GLOVE_R, 30500003);
                            break;
                    }
                }
                break;
            case PLAYER_EQUIP_TYPE.ePET_DEFENDER:
                {
                    for (ITEM_EQUIP iEquip = ITEM_EQUIP.eIE_BODY; iEquip < ITEM_EQUIP.eIE_MAX; iEquip++)
                    {
                        if (GameRule.CheckDefenderItem(iEquip) && arr[(int)iEquip] > 0)
                        {
                            AttachItem(iEquip, (uint)(arr[(int)iEquip]));
                        }
                    }
                }
                break;
        }

        // Linker initialization waits until all part objects exist under the base object. The back
        // number is applied last, through name lookups on the linker.
        m_BipedLinker.Initialize();

        // 7. Back No 에 TextyreFileName 적용 
        BuildBackNo(teamUniform, partsTableRow.m_PartsNameTexture);
    }

    /// <summary>
    /// 모든 장착된 아이템을 분리 시킨다.
    /// </summary>
    public void ClearAllEquip()
    {
        // Each part is destroyed and its slot nulled, so a later attach starts from empty slots.
        for (int i = 0; i < m_Parts.Length; i++)
        {
            if (m_Parts[i] != null)
            {
                m_Parts[i].Destroy();
                m_Parts[i] = null;
            }
        }
    }

    public void ClearTeamEquip()
    {
        for (int i = 0; i < m_Teamparts.Length; i++)
        {
            if (m_Teamparts[i] != null)
            {
                m_Teamparts[i].Destroy();
                m_Teamparts[i] = null;
            }
        }
    }

    public void DettachEquip(ITEM_EQUIP iEquip)
    {
        if (m_Parts[(int)iEquip] != null)
        {
            m_Parts[(int)iEquip].Destroy();
            m_Parts[(int)iEquip] = null;
        }
    }

    public void DettachTeamEquip(ITEM_EQUIP iEquip)
    {
        if (m_Teamparts[(int)iEquip] != null)
        {
            m_Teamparts[(int)iEquip].Destroy();
            m_Teamparts[(int)iEquip] = null;
        }
    }

    public void ActiveEquip(ITEM_EQUIP iEquip, bool bActive)
    {
        if (m_Parts[(int)iEquip] != null)
        {
            m_Parts[(int)iEquip].SetActive(bActive);
        }
    }

    public void ActivePersonalEquip(bool bActive)
    {
        // Hides or shows the left and right foot guards, arm items and bats together.
        ActiveEquip(ITEM_EQUIP.eIE_GUARD_FOOT_L, bActive);
        ActiveEquip(ITEM_EQUIP.eIE_GUARD_FOOT_R, bActive);
        ActiveEquip(ITEM_EQUIP.eIE_ARM_L, bActive);
        ActiveEquip(ITEM_EQUIP.eIE_ARM_R, bActive);
        ActiveEquip(ITEM_EQUIP.eIE_BAT_L, bActive);
        ActiveEquip(ITEM_EQUIP.eIE_BAT_R, bActive);
    }

    public void ApplyRTPJShadow()
    {
        ApplyPJShadow();
    }

	public void ApplyPJShadow()
	{
		// When shadows are on, a pitcher gets projection shadows and everyone else normal ones;
		// with shadows off, all are disabled. Without a base object nothing changes.
		SHADOW_OPTION shadowOption = GlobalData.GetLevelManager().m_ShadowOption;

		if (shadowOption != SHADOW_OPTION.eSHO_NONE )
		{		
			if( m_BaseObject != null)
			{
				if( m_PlayerRole == AIPLAYER_ROLE.eAPR_PITCHER )
				{
					m_BipedLinker.ApplyShadowOption(SHADOW_OPTION.eSHO_PROJECTION);
				}
				else
				{
					m_BipedLinker.ApplyShadowOption(SHADOW_OPTION.eSHO_NORMAL);
				}
			}
		}
		else
		{
			if(m_BaseObject != null)
			{
				m_BipedLinker.ApplyShadowOption(SHADOW_OPTION.eSHO_NONE);
			}
		}
	}

    public void DisableShadow()
    {
        if (m_BaseObject != null)
        {
            m_BipedLinker.ApplyShadowOption(SHADOW_OPTION.eSHO_NONE);
        } 
    }


    /// <summary>
    /// 선수의 하반신을 애니메이션의 위치로 이동시키는 함수.
    ///
    /// Animation 을 Body에 EditorData
    /// 에서 수치를 설정해준뒤 바인딩 작업.
    /// 
    /// </summary>
    /// <param name="playerMotionType"></param>
    public void PlayAnimation(PLAYER_MOTION_TYPE playerMotionType)
    {
        // Before playing: reposition for the last motion, switch culling only when its state
        // differs, then force full LOD for marked motions.
        MotionUtil.CheckMotionAndReposition(this);

        if (MotionUtil.CheckOffScreenMotion(playerMotionType))
        {
            if (m_BipedLinker.GetCulling() == false)
            {
                m_BipedLinker.EnableCulling();
            }
        }
        else
        {
            if (m_BipedLinker.GetCulling() == true)
            {
                m_BipedLinker.DisableCulling();
            }
        }

        if (MotionUtil.CheckForceLODMotion(playerMotionType))
        {
            m_BipedLinker.SetFullLevelLOD(true);
        }
        else
        {
            m_BipedLinker.SetFullLevelLOD(false);
        }

        // The PLAYER_MOTION_TYPE value indexes m_PlayerMotionTypeList and the stored id is cast to
        // PLAYER_MOTION2, so the matching slice must be filled first.
        uint index = (uint)playerMotionType;
        PLAYER_MOTION2 motion = (PLAYER_MOTION2)m_PlayerMotionTypeList[index];
        MotionUtil.PlayAnimation(m_BaseObject, playerMotionType, motion);

        // Sampling applies the new pose at once instead of waiting for the next animation update.
        GetGameObject().animation.Sample();
    }

    public float GetMotionTime(PLAYER_MOTION_TYPE motionType)
    {
        // The clip is looked up by the PLAYER_MOTION2 member name.
        uint index = (uint)motionType;
        PLAYER_MOTION2 motion = (PLAYER_MOTION2)m_PlayerMotionTypeList[index];
        AnimationClip clip = m_BaseObject.animation.GetClip(motion.ToString());
        return clip.length;
    }

    public void GetMotionRemainTime( out float fcurrTime, out float fLength )
    {
        // Returns the current time and length of the last motion's state; callers derive the
        // remaining time from them.
        fcurrTime = GetGameObject().animation[ m_MotionEvent.GetLastMotion().ToString() ].time;
        fLength = GetGameObject().animation[ m_MotionEvent.GetLastMotion().ToString() ].length;
    }

    public void StopAnimation()
    {
        m_BaseObject.animation.Stop();
    }

    public void CheckBaseManReachAction()
    {
        if (GetAIType() == GAME_AI_TYPE.eGAT_DEFENDER)
        {
            AIDefender AID = m_GameAI as AIDefender;
            AID.CheckBaseManReachAction();
        }
    }

    public void ForceUpdateAnimation()
    {
        m_BaseObject.animation.Sample();
    }

    public void RecalcBound()
    {
        m_BipedLinker.RecalcBoundBox();
    }

    public void QueueAnimation(PLAYER_MOTION_TYPE playerMotionType)
    {
        // Unlike PlayAnimation, culling is set unconditionally and there is no reposition, LOD
        // change or sampling.
        if (MotionUtil.CheckOffScreenMotion(playerMotionType))
        {
            m_BipedLinker.EnableCulling();
        }
        else
        {
            m_BipedLinker.DisableCulling();
        }

        PLAYER_MOTION2 motion = (PLAYER_MOTION2)m_PlayerMotionTypeList[(uint)playerMotionType];
        MotionUtil.QueueAnimation(m_BaseObject, playerMotionType, motion);
    }

    public void CrossFadeAnimation(PLAYER_MOTION_TYPE playerMotionType)
    {
        if (MotionUtil.CheckOffScreenMotion(playerMotionType))
        {
            m_BipedLinker.EnableCulling();
        }
        else
        {
            m_BipedLinker.DisableCulling();
        }

        // Cross-fades are routed through MotionEvent rather than MotionUtil.
        PLAYER_MOTION2 motion = (PLAYER_MOTION2)m_PlayerMotionTypeList[(uint)playerMotionType];
        m_MotionEvent.CrossFadeAnimation(playerMotionType, motion);
    }

    //-------------------------------------------------------------
    // 포지션 셋팅
    //-------------------------------------------------------------    
    public void SetPosition(Vector3 Pos)
    {
        RaycastHit hit;
        // Casts straight down from y 100 for up to 200 units against the floor layers and places
        // the player on the hit; with no hit, Pos is used as given.
        Vector3 downPos = new Vector3(Pos.x, 100.0f, Pos.z);
        Vector3 rayPos = Pos;
        int layers = PhysicsUtil.MakeLayer(GAMEOBJECT_LAYER.eGOL_FLOOR, GAMEOBJECT_LAYER.eGOL_VIS_COLLISION_GROUND);
		if ( Physics.Raycast( downPos, new Vector3( 0.0f, -1.0f, 0.0f ), out hit, 200.0f, layers) == true)
        {
            rayPos = hit.point;
        }

        m_BaseObject.transform.position = rayPos;
      
    }

    //-------------------------------------------------------------
    // 포지션 반환
    //-------------------------------------------------------------    
    public Vector3 GetPosition()
    {
        return m_BaseObject.transform.position;
    }

    public void LookAt(AIPlayer aiPlayer, bool bUseSmoothRotate)
    {
        Vector3 v3Pos = aiPlayer.GetGameObject().transform.position;
        LookAt(v3Pos, bUseSmoothRotate);
    }

    public bool IsLookAtAnim()
    {
        return m_SmoothRotator.GetActive();
    }

    public void LookAt(Vector3 v3Pos, bool bUseSmoothRotate)
    {
        // Smooth turns keep the player's height and let the rotator choose the side: roles whose
        // value is below 9 use the inverse of IsLeftDepender, and others use IsLeftHitter.
        float fDist = Vector3.Distance(v3Pos, m_BaseObject.transform.position);
        if (bUseSmoothRotate == true)
        {
            v3Pos.y = GetGameObject().transform.position.y;
            m_SmoothRotator.SetSpeed(0.1f);
            if ((int)GetAIRole() < 9)
            {
                // 투수 포수
                m_SmoothRotator.LookAt(v3Pos, (!IsLeftDepender()));
            }
            else
            {
                m_SmoothRotator.LookAt(v3Pos, IsLeftHitter());
            }
        }
        else
        {
            // Instant turns skip targets within 0.1, so LookAt never gets a near-zero direction,
            // and they stop any smooth rotation first.
            if (fDist > 0.1f)
            {
                m_SmoothRotator.SetActive(false);
                v3Pos.y = GetGameObject().transform.position.y;
                m_BaseObject.transform.LookAt(v3Pos);
            }
        }
    }

    public bool IsEnableWinningShot()
    {
        // Spirits 40–100 map to 0–1, and Mathf.Lerp clamps that before blending the two rule
        // thresholds; spirits 70 gives the midpoint. A winning shot needs stamina strictly above
        // it, using league stamina in league and non-exhibition network games.
        float fRatio = (m_AIPlayerData.CommonSpirits() - 40.0f) / (60.0f);

        float fVal100Value = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_WINNINGSHOT_100);
        float fVal40Value = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_WINNINGSHOT_40);

        float fValue = Mathf.Lerp(fVal40Value, fVal100Value, fRatio);
        float fStamina = 0.0f;

        if (GlobalData.g_bLeagueMode || (GlobalData.g_bNetworkBattleMode && GlobalData.g_bNetworkExhibition == false))
            fStamina = m_AIPlayerData.GetPlayerCardInfo().GetCurrentLeagueStamina();
        else
            fStamina = m_AIPlayerData.GetPlayerCardInfo().GetCurrentStamina();

        if (fStamina > fValue)
        {
            return true;
        }

        return false;
    }

    //-------------------------------------------------------------
    // 투수 스테미너
    //-------------------------------------------------------------    
    public void CalcPitcherStrength(PITCHER_ADJ_STRENGTH adjStrength)
    {
        // One pitch lowers stamina and adds one to the pitch count. League and non-exhibition
        // network games with a unique ID also report the league stamina to the match server.
        m_AIPlayerData.CalcPitcherStrength(adjStrength,1);
        m_AIPlayerData.GetPlayerCardInfo().AddCurrentThrowCount();

        // 네트워크 매치 서버로 전송 플레이어 스태미너, 던진수
        if (m_AIPlayerData.GetPlayerCardInfo().GetUniqueID() > 0)
        {
            if (GlobalData.g_bLeagueMode || (GlobalData.g_bNetworkBattleMode && GlobalData.g_bNetworkExhibition == false))
                m_AIManager.m_HDLSceneManager._NOTIFY_GAME_PITCHER_THROW(
                m_AIPlayerData.GetPlayerCardInfo().GetUniqueID(),
                m_AIPlayerData.GetPlayerCardInfo().GetCurrentLeagueStamina());
        }
    }

    //-------------------------------------------------------------
    // 근거리 던지기로 대상에게 공이 닿을 수 있는지 체크
    //-------------------------------------------------------------    
    public bool CalcPossible2Throw(AIPlayer aiPlayer)
    {
        // Simulates a step throw from height 1.5 with mass 0.149, at the angle PhysicsUtil
        // computes for the step power. The target counts as reachable if the second impact lands
        // at least as far away as the target.
        Vector3 v3StartPos = GetGameObject().transform.position;
        Vector3 v3TargetPos = aiPlayer.GetGameObject().transform.position;
        v3TargetPos.y = v3StartPos.y = 1.5f;
        float fTargetDist = Vector3.Distance(v3StartPos, aiPlayer.GetGameObject().transform.position);

        BallBounce ballBounce = new BallBounce();
        float fPower = GetStepThrowPower();
        float fAngle = PhysicsUtil.CalcThrowAngle(v3StartPos, v3TargetPos, fPower, 0.149f);
        Vector3 v3Dir = v3TargetPos - v3StartPos;
        v3Dir.Normalize();

        ballBounce.SetRotation(Quaternion.LookRotation(v3Dir));
        ballBounce.SetLHDegree(fAngle);
        ballBounce.SetMass(0.149f);
        ballBounce.SetStartPos(v3StartPos);
        ballBounce.AddForce(fPower, true);

        float fThrowDist = Vector3.Distance(v3StartPos, ballBounce.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_2_IMPACT));
        ballBounce = null;

        if (fThrowDist < fTargetDist)
        {
            return false;
        }

        return true;
    }

    public void OnPrepareRecieve(BallPhysics3 ball)
    {
        AIDefender AID = m_GameAI as AIDefender;
        AID.OnPrepareRecieve(ball);
    }

    public void RepositionHomeJudge()
    {
        m_AIManager.RepositionHomeJudge();
    }

    public void ActiveHomeInCamera()
    {
        m_AIManager.ActiveHomeInCamera(this);
    }

    public void CheckActiveBroadCastCamera()
    {
        m_AIManager.CheckActiveBroadCastCamera(this);
    }

    public void InitStopAI()
    {
        AIDefender AID = m_GameAI as AIDefender;
        AID.InitStop();
    }

    public void InitWaitAI()
    {
        AIDefender AID = m_GameAI as AIDefender;
        AID.InitWait();
    }


    public void InitByHomeRunAI()
    {
        AIDefender AID = m_GameAI as AIDefender;
        AID.InitByHomeRunAI();
    }

    public void InitCastFlyLeadAI(Vector3 v3TargetPos)
    {
        AIAttacker AIA = m_GameAI as AIAttacker;
        AIA.InitCastFlyLead(v3TargetPos);
    }

    public RUNNER_CASE_TYPE GetRunnerCaseType()
    {
        AIAttacker AIA = m_GameAI as AIAttacker;
        return AIA.GetRunCaseType();
    }

    public void InitFlyLeadAI(Vector3 v3TargetPos)
    {
        AIAttacker AIA = m_GameAI as AIAttacker;
        AIA.InitFlyLeadAI(v3TargetPos);
    }

    public void InitStartReady()
    {
        AIDefender AID = m_GameAI as AIDefender;
        AID.InitDefenseReady();
    }

    public void InitStartDefenseWait()
    {
        AIDefender AID = m_GameAI as AIDefender;
        AID.InitDefenseWait();
    }


    //-------------------------------------------------------------
    // Editer 토대로 되돌림
    //-------------------------------------------------------------
    public void OnDrawGizmos()
    {
        if (m_GameAI == null)
            return;

        // Gizmos are drawn only for roles with value 9 or lower: red for the root dummy, blue for
        // the root at ground level, yellow for the foot step and green one unit ahead.
        if (m_BipedLinker != null && (int)GetAIRole() <= 9)
        {
            Vector3 v3DrawPos = m_ObjectRootDummy.transform.position;
            Gizmos.color = Color.red;

            Gizmos.DrawSphere(v3DrawPos, 0.2f);

            v3DrawPos = GetGameObject().transform.position;
            v3DrawPos.y = 0.1f;

            Gizmos.color = Color.blue;
            Gizmos.DrawSphere(v3DrawPos, 0.2f);


            v3DrawPos = m_FootStep.transform.position;
            v3DrawPos.y = 0.2f;

            Gizmos.color = Color.yellow;
            Gizmos.DrawSphere(v3DrawPos, 0.2f);

            v3DrawPos = GetGameObject().transform.position + GetGameObject().transform.forward * 1.0f;
            Gizmos.color = Color.green;
            Gizmos.DrawSphere(v3DrawPos, 0.2f);
        }
    }

    #endregion
}
