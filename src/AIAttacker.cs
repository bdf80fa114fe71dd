/*
 * Moves one AI baseball player through a running state machine. The Init* methods set a target and
 * call SetActionStatus, which stores the new AI_ACTION_STATUS and runs its OnEnter handler; some
 * of those handlers chain straight into another state. UpdateWithMotion is called once per frame:
 * it advances m_Timer and passes the current state to UpdateRun, UpdateMotionAction,
 * UpdateHomeInRun or UpdateFlyLead. Those methods place the player on a straight line from
 * m_v3StartPos to m_v3TargetPos at the speed CalcRun derived. Near the base, ProcessMotionAI picks
 * a RUNNER_RUNTYPE (slide, overrun, return or finish), CheckStartMotionAction starts its motion
 * and ProcessReach records the arrival. OnMotionCompelete receives animation milestones and chains
 * the next state, so motions and states must stay matched for a run to continue.
 */
using UnityEngine;

/// <summary>
/// 야구 게임의 AI 공격자를 구현하는 클래스
/// </summary>
public class AIAttacker : GameAI
{
    /// <summary>
    /// 소속 플레이어
    /// </summary>
    private AIPlayer    m_AIPlayer   = null;

	/// <summary>
	/// 현재 action 상태
    /// </summary>
    private AI_ACTION_STATUS     m_ActionStatus;
    
    /// <summary>
    /// 상태 조정 정수 값(현재는 이동 방법)
    /// </summary>
    int         m_iEnumParam;

    /// <summary>
    /// 이동에 소요되는 기준 시간
    /// </summary>
    private float m_fMoveSpeedTime;

    /// <summary>
    /// 이동 속도
    /// </summary>
    private float m_fRunSpeed;

    /// <summary>
    /// 이동 시간
    /// </summary>
    private float m_fReachTime;

    /// <summary>
    /// 현재 달리기 종류
    /// </summary>
    private RUNNER_RUNTYPE m_RunType = RUNNER_RUNTYPE.eRRT_NONE;

    /// <summary>
    /// 리퀘스트 발생시 타입
    /// </summary>
    private RUNNER_CASE_TYPE m_RunCaseType;

    /// <summary>
    /// 다음 베이스 
    /// </summary>
    public AI_BASE_RUNNING m_NextBasee = AI_BASE_RUNNING.eABR_NONE;

    /// <summary>
    /// 오버런 카운트 : 오버런후 귀루 이벤트 발생시 사용함
    /// </summary>
    public byte m_OverRunCount = 0;

    /// <summary>
    /// 상태 control 타이머
    /// </summary>
	private CustomTimer	        m_Timer = new CustomTimer();

	/// <summary>
	/// 목표 지점
    /// </summary>
    private Vector3 m_v3TargetPos = Vector3.zero;
    
    /// <summary>
    /// 시작 지점
    /// </summary>
    private Vector3 m_v3StartPos = Vector3.zero;

    /// <summary>
    /// 생성자
    /// </summary>
    public AIAttacker()
	{
	}
	
    /// <summary>
    /// 소멸자
    /// </summary>
    ~AIAttacker()
	{
	}
	
    /// <summary>
    /// AI 타입 리턴
    /// </summary>
    /// <returns></returns>
    public override int GetAIType()
	{
		// Returns this class's AI_TYPE member cast to int, as the GameAI override signature
		// requires an int.
		return (int)AI_TYPE.eAI_ATTACKER;
	}
	
    /// <summary>
    /// Enter AI
    /// </summary>
    /// <returns></returns>
    public override int EnterAI()
	{
		return 0;
	}
	
    /// <summary>
    /// Leave AI
    /// </summary>
    /// <returns></returns>
    public override int LeaveAI()
	{
		return 0;
	}
	
    /// <summary>
    /// ai 업데이트
    /// </summary>
    /// <returns></returns>
    public override bool Update()
	{
        // Does no work and returns true; all per-frame movement and state progress for this class
        // happens in UpdateWithMotion instead.
        return true;
	}
	
    /// <summary>
    /// AI 완료 여부 리턴
    /// </summary>
    /// <returns></returns>
    public override bool isComplete()
	{
        // Returns false in every state, so completion is never signalled here; progress is read
        // through GetActionStatus and the Is* queries further down.
        return false;
	}

    /// <summary>
    /// 공격했던 AI Player 설정
    /// </summary>
    /// <param name="aiPlayer"></param>
    public void SetAIPlayer(AIPlayer aiPlayer)
    {
        // Every Init method here calls into m_AIPlayer, either directly or through the enter
        // handler of the state it selects, so this must be set first.
        m_AIPlayer = aiPlayer;
    }

    /// <summary>
    /// 시작 지점 설정
    /// </summary>
    /// <param name="v3Pos">시작 지점</param>
    public void SetStartPos(Vector3 v3Pos)
    {
        m_v3StartPos = v3Pos;
    }

    /// <summary>
    /// 목표 지점 설정
    /// </summary>
    /// <param name="v3Pos">목표 좌표</param>
    public void SetTargetPos(Vector3 v3Pos)
    {
        // Stores the target on the ground plane, with y forced to 0, while SetStartPos keeps the
        // full position. A run from a start at y 0.5 to a target given as (10, 2, 0) is therefore
        // measured and travelled from height 0.5 down to (10, 0, 0).
        m_v3TargetPos = new Vector3(v3Pos.x, 0f, v3Pos.z);
    }

    /// <summary>
    /// 진행되는 시간 설정
    /// </summary>
    /// <param name="fTime"></param>
    public void SetMoveSpeedTime(float fTime)
    {
        m_fMoveSpeedTime = fTime;
    }

    /// <summary>
    /// 추가 파라미터 설정
    /// </summary>
    /// <param name="iEnumParam"></param>
    public void SetEnumParameter(int iEnumParam)
    {
        m_iEnumParam = iEnumParam;
    }

    /// <summary>
    /// 현재 상태값 가져오기
    /// </summary>
    /// <returns></returns>
    public AI_ACTION_STATUS GetActionStatus()
    {
        return m_ActionStatus;
    }

    /// <summary>
    /// 러너 케이스 타입 설정
    /// </summary>
    /// <param name="runCaseType"></param>
    public void SetRunCaseType(RUNNER_CASE_TYPE runCaseType)
    {
        m_RunCaseType = runCaseType;
    }

    /// <summary>
    /// 러너 케이스 타입 가져오기
    /// </summary>
    /// <returns></returns>
    public RUNNER_CASE_TYPE GetRunCaseType()
    {
        return m_RunCaseType;
    }

    /// <summary>
	/// Attacker 상태 진입
	/// </summary>
    public void InitializeAI()
    {
        // The enter handler for eAAS_INITIALIZE switches straight to eAAS_A_READY, so when this
        // call returns the state is already READY and the wait animation is playing.
        SetActionStatus(AI_ACTION_STATUS.eAAS_INITIALIZE);
    }

    /// <summary>
    /// 생성 완료 이후 준비 완료
    /// </summary>
    public void InitAready()
    {
        SetActionStatus(AI_ACTION_STATUS.eAAS_A_READY);
    }

    /// <summary>
    /// 이동을 위한 계산 진행
    /// </summary>
    /// <param name="v3TargetPos">목표 위치</param>
    /// <param name="fSpeed">소요 시간</param>
    /// <param name="runType">이동하는 방법</param>
    public void CalcRun(Vector3 v3TargetPos, float fSpeed, AI_RUN_TYPE runType)
    {
        // Only the three listed run types pick an animation. Any other AI_RUN_TYPE leaves the
        // current motion playing and still computes the run below.
        switch (runType)
        {
            case AI_RUN_TYPE.eART_FULL_RUN:     m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_RUN_1); break;
            case AI_RUN_TYPE.eART_SLOW_RUN:     m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_RUN_2); break;
            case AI_RUN_TYPE.eART_WALK:         m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_MOVE_WALK);break;
        }

        // Marks the shared timer active. UpdateRun, UpdateHomeInRun and UpdateFlyLead all compare
        // m_Timer.Time against the m_fReachTime computed below.
        m_Timer.Active = true;

        // Calc
        Vector3 v3CurrPos = m_AIPlayer.GetPosition();

        // The run always starts from the player's current position, not from the previous target,
        // so a run begun between bases is measured from where the player actually stands.
        SetStartPos(v3CurrPos);
        SetTargetPos(v3TargetPos);
        SetMoveSpeedTime(fSpeed);
        SetEnumParameter((int)runType);

        // 이동량 계산
        float fDistance = Vector3.Distance(m_v3StartPos, m_v3TargetPos);

        // Speed revision factors come from the level's AI constants table, indexed by how many
        // overruns in a row ProcessReach has counted.
        AIConstantsDataReader AIConstData = GlobalData.GetLevelManager().m_AIConstantsData;

        float fRevisonSpeed = 1f;

        // An m_OverRunCount of 0 to 3 selects REVISION_1 to REVISION_4. Any higher count keeps the
        // factor at 1, which leaves the time unchanged; the byte runs up to 255 and then wraps to
        // 0.
        switch (m_OverRunCount)
        {
            case 0: fRevisonSpeed = AIConstData.GetData(AI_CONSTATNTS.eAIC_RUNNER_SPEED_REVISION_1); break;
            case 1: fRevisonSpeed = AIConstData.GetData(AI_CONSTATNTS.eAIC_RUNNER_SPEED_REVISION_2); break;
            case 2: fRevisonSpeed = AIConstData.GetData(AI_CONSTATNTS.eAIC_RUNNER_SPEED_REVISION_3); break;
            case 3: fRevisonSpeed = AIConstData.GetData(AI_CONSTATNTS.eAIC_RUNNER_SPEED_REVISION_4); break; 
        }

        float fInvertRevision = 1f - fRevisonSpeed;

        // Scales the time by (2 - factor): a factor below 1 lengthens the run and one above 1
        // shortens it. Example: fSpeed 4 with factor 0.9 gives 4 + 4 × 0.1 = 4.4. The revised
        // value stays in m_fMoveSpeedTime, and turn completion in OnMotionCompelete passes
        // m_fMoveSpeedTime back in, so the factor is applied to it again.
        m_fMoveSpeedTime += m_fMoveSpeedTime * fInvertRevision;

        // The move time is treated as time per 100 distance units: a distance of 25 with time 4.4
        // gives 0.25 × 4.4 = 1.1 seconds of travel. A zero distance gives a reach time of 0, so
        // the update methods take their time-over branch on the first frame.
        m_fReachTime = (fDistance  / 100f) * m_fMoveSpeedTime;
        // A constant speed that covers the whole distance in exactly m_fReachTime; for the example
        // above that is 25 / 1.1 ≈ 22.7 units per second.
        m_fRunSpeed = fDistance / m_fReachTime;
                
        // Faces the target argument as passed, not the flattened m_v3TargetPos, so a target given
        // with a nonzero y is looked at with that height.
        m_AIPlayer.LookAt(v3TargetPos, false);        
    }

    /// <summary>
	/// Attacker 움직이기 상태 진입
	/// </summary>
    /// <param name="v3TargetPos">목표 위치</param>
    /// <param name="fSpeed">소요 시간</param>
    /// <param name="runType">이동하는 방법</param>
    public void InitRun(Vector3 v3TargetPos, float fSpeed, AI_RUN_TYPE runType)
    {
        // CalcRun must run first. Entering eAAS_RUN only re-activates the timer, and UpdateRun
        // depends on the start, target, speed and reach time that CalcRun stores.
        CalcRun(v3TargetPos, fSpeed, runType);
        SetActionStatus(AI_ACTION_STATUS.eAAS_RUN);
    }

    /// <summary>
    /// 속보 런 초기화
    /// </summary>
    public void InitCastRun(Vector3 v3TargetPos, float fSpeed)
    {
        // Only stores the target and plays the cast motion; no run is computed yet. When that
        // motion completes, OnMotionCompelete sees eAAS_A_CAST_RUN, sets the case type to normal
        // and calls InitRun with the player's own move speed time.
        SetTargetPos(v3TargetPos);
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_RUN_CAST);
        SetActionStatus(AI_ACTION_STATUS.eAAS_A_CAST_RUN);
    }

    /// <summary>
    /// 도루
    /// </summary>
    public void InitStealRun(Vector3 v3TargetPos, float fSpeed, AI_BASE_RUNNING baseRunning)
    {
        // Uses the same two-step start as InitCastRun. The target is stored and the cast motion
        // plays; only when that motion completes does OnMotionCompelete tag the case type as a
        // steal and start the full run.
        SetTargetPos(v3TargetPos);
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_RUN_CAST);
        SetActionStatus(AI_ACTION_STATUS.eAAS_A_STEALRUN);
    }


    /// <summary>
	/// Attacker 방향 전환 상태 진입
	/// </summary>
    /// <param name="v3TargetPos">목표 위치</param>
    /// <param name="fSpeed">소요 시간</param>
    /// <param name="prevMotionType">재생할 모션</param>
    public void InitTurnAI(Vector3 v3TargetPos, float fSpeed, PLAYER_MOTION_TYPE prevMotionType)
    {
        // Both branches enter eAAS_A_TURN before the animation plays. The motion differs only when
        // the player is holding a fly lead: there the stop-end motion replaces prevMotionType.
        // When a turn or stop-end motion completes, the player faces the stored target and a full
        // run restarts with m_fMoveSpeedTime.
        SetTargetPos(v3TargetPos);

        // 플라이 리드
        if (m_ActionStatus == AI_ACTION_STATUS.eAAS_A_FLYLEAD_WAIT)
        {
            SetActionStatus(AI_ACTION_STATUS.eAAS_A_TURN);
            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_RUN_STOP_END);
        }
        else
        {
            SetActionStatus(AI_ACTION_STATUS.eAAS_A_TURN);
            m_AIPlayer.PlayAnimation(prevMotionType);
        }
    }

    /// <summary>
    /// Run to Lead Run로 전환 함
    /// </summary>
    public void InitSlowRun(Vector3 v3TargetPos, float fSpeed, AI_RUN_TYPE runType)
    {
        // CalcRun first starts the animation for runType, then entering eAAS_A_SLOWRUN plays
        // ePMT_R_RUN_2 over it. The slow-run motion is therefore what stays visible, whichever
        // runType is passed.
        CalcRun(v3TargetPos, fSpeed, runType);
        SetActionStatus(AI_ACTION_STATUS.eAAS_A_SLOWRUN);
    }

    /// <summary>
    /// 홈인 리턴시 사용
    /// </summary>
    public void InitHomeInRun()
    {
        // Reuses the stored target with twice the player's base running time as a slow run, so the
        // walk to the existing target takes twice as long per 100 units as a normal base run,
        // before the overrun revision.
        CalcRun(m_v3TargetPos, (m_AIPlayer.GetBaseRunningSpeedTime() * 2f), AI_RUN_TYPE.eART_SLOW_RUN);
        SetActionStatus(AI_ACTION_STATUS.eAAS_A_HOME_IN_RUN);
    }

    /// <summary>
    /// Outer에서 리턴시 사용
    /// </summary>
    public void InitOutRun(Vector3 v3TargetPos, float fSpeed, AI_RUN_TYPE runType)
    {
        // Stores the target, time and run type without calling CalcRun. The run only starts on
        // entering eAAS_A_OUTRUN, whose handler feeds these three fields back to CalcRun.
        SetTargetPos(v3TargetPos);
        SetMoveSpeedTime(fSpeed);
        SetEnumParameter((int)runType);

        // The state is set to prepare first. Each branch below then does one of three things:
        // leaves it there, so a later motion completion must move it on; plays ePMT_R_FINISH_OUT,
        // whose completion moves to eAAS_A_OUTRUN; or enters eAAS_A_OUTRUN directly.
        SetActionStatus(AI_ACTION_STATUS.eAAS_A_OUTRUN_PREPARE);

        if (m_AIPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER)
        {
            // An eAPR_HITTER still heading to first plays the out motion after a full-speed run
            // and goes straight to the out run during an overrun motion. After any other last
            // motion it waits in prepare.
            if (m_AIPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_1B)
            {
                MotionEvent motionEvent = m_AIPlayer.GetMotionEvent();
                {
                    switch (motionEvent.GetLastMotionType())
                    {
                        case PLAYER_MOTION_TYPE.ePMT_R_RUN_1:
                            {
                                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_FINISH_OUT);
                            } break;
                        case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_1:
                        case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_RETURN_1:
                            {
                                SetActionStatus(AI_ACTION_STATUS.eAAS_A_OUTRUN);
                            } break;
                        default:
                            {
                            } break;
                    }
                }
            }
            else
            {
                MotionEvent motionEvent = m_AIPlayer.GetMotionEvent();

                // An eAPR_HITTER elsewhere waits while a swing is the last motion played, and also
                // while the chosen run type is a slide. Any other case starts the out run at once.
                if (motionEvent.GetLastMotionType() != PLAYER_MOTION_TYPE.ePMT_B_SWING &&
                    motionEvent.GetLastMotionType() != PLAYER_MOTION_TYPE.ePMT_B_POWER_SWING)
                {
                    switch (m_RunType)
                    {
                        case RUNNER_RUNTYPE.eRRT_HEADFIRST_SLIDING:
                        case RUNNER_RUNTYPE.eRRT_REGFIRSTSLIDING:
                            {

                            } break;

                        default:
                            {
                                SetActionStatus(AI_ACTION_STATUS.eAAS_A_OUTRUN);
                            } break;
                    }
                }
            }
        }
        else
        {
            // Every other role follows the same rule without the swing check: the out motion after
            // a full run, a wait during slides, otherwise the out run starts at once.
            MotionEvent motionEvent = m_AIPlayer.GetMotionEvent();
            if (motionEvent.GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_R_RUN_1)
            {
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_FINISH_OUT);
            }
            else
            {
                switch (m_RunType)
                {
                    case RUNNER_RUNTYPE.eRRT_HEADFIRST_SLIDING:
                    case RUNNER_RUNTYPE.eRRT_REGFIRSTSLIDING:
                        {

                        } break;

                    default:
                        {
                            SetActionStatus(AI_ACTION_STATUS.eAAS_A_OUTRUN);
                        } break;
                }
            }
        }
    }

    /// <summary>
    /// 래프트 대기모션 이후
    /// </summary>
    public void InitLead()
    {
        SetActionStatus(AI_ACTION_STATUS.eAAS_A_LEAD);
    }

    /// <summary>
    /// 홈 배터 홈인 이동
    /// </summary>
    public void InitHomeIn(Vector3 v3TargetPos)
    {
        // Only stores the target; whether to run is decided on entering eAAS_A_HOME_IN.
        SetTargetPos(v3TargetPos);
        SetActionStatus(AI_ACTION_STATUS.eAAS_A_HOME_IN);
    }

    /// <summary>
    /// 홈런
    /// </summary>
    public void InitAHomeRun()
    {
        // Entering eAAS_A_HOMERUN, or eAAS_A_HOMERUN1 below, places the player at first or second
        // base with a home-run running motion; see OnEnterAHomeRun.
        SetActionStatus(AI_ACTION_STATUS.eAAS_A_HOMERUN);
    }

    public void InitAHomeRun1()
    {
        SetActionStatus(AI_ACTION_STATUS.eAAS_A_HOMERUN1);
    }

    /// <summary>
    /// 캐스터 플라이 리드
    /// </summary>
    public void InitCastFlyLead(Vector3 v3TargetPos)
    {
        // When the cast motion completes, OnMotionCompelete continues with InitFlyLeadAI to this
        // stored target.
        SetTargetPos(v3TargetPos);
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_RUN_CAST);
        SetActionStatus(AI_ACTION_STATUS.eAAS_A_CAST_FLY_LEAD);
    }

    /// <summary>
    /// 플라이 계산 체크
    /// </summary>
    /// <param name="v3TargetPos"></param>
    /// <returns></returns>
    public bool CheckFlyLead(Vector3 v3TargetPos)
    {
        // Predicts the lead that InitFlyLeadAI would take and reports whether it reaches farther
        // than the player's foot position. It changes no state or field.
        BallPhysics3  physic = GlobalData.GetBallPhysic();

        // 투구 속도에 따른 거리 연산
        float fBallDist = Vector3.Distance(m_AIPlayer.GetPosition(), physic.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT));

        // 현재 나의 위치
        Vector3 v3CurrRunnerPos = m_AIPlayer.GetPosition();

        // 디레쿠션
        Vector3 v3Direction = (v3TargetPos - m_AIPlayer.GetPosition());
        
        float fDist = Vector3.Distance(v3TargetPos, v3CurrRunnerPos);

        v3Direction.Normalize();      

        // The lead is a fraction of the way to the target, chosen by the runner's distance to the
        // ball's zero-impact point: under 40 takes 8%, 40 up to 80 takes 15%, and 80 or more takes
        // 50%. Example: a target 27 away with the ball 60 away gives a lead of 27 × 0.15 = 4.05.
        if (fBallDist < 40f)
        {
            v3TargetPos = v3CurrRunnerPos + (v3Direction * (fDist * 0.08f));
        }
        else if (fBallDist >= 40f && fBallDist < 80f)
        {
            v3TargetPos = v3CurrRunnerPos + (v3Direction * (fDist * 0.15f));
        }
        else if(fBallDist >= 80f)
        {
            v3TargetPos = v3CurrRunnerPos + (v3Direction * (fDist * 0.5f));
        }
        
        Vector3 v3FootPos = m_AIPlayer.GetFootPos();

        // The foot position's height is replaced by m_v3StartPos.y before measuring. The lead
        // length is then compared with the distance from the runner to that adjusted foot point.
        float fOrgFlyLinePassValue = Vector3.Distance(v3CurrRunnerPos, new Vector3(v3FootPos.x, m_v3StartPos.y, v3FootPos.z));
        float fCurrFlyLinePassValue = Vector3.Distance(v3CurrRunnerPos, v3TargetPos);
        
        // A lead no longer than the foot distance returns false. With the example lead of 4.05 and
        // a foot point 5 away the answer is false, and InitFlyLeadAI would use the foot point
        // instead.
        if(fCurrFlyLinePassValue <= fOrgFlyLinePassValue)
        {
            return false;
        }

        return true;
    }
    

    /// <summary>
    /// 플라이 리드
    /// </summary>
    public void InitFlyLeadAI(Vector3 v3TargetPos)
    {
        // Computes the lead exactly as CheckFlyLead does, then commits to it. It falls back to the
        // foot position when the lead is not longer, clears base reach and starts a full run. When
        // that run's time is over, UpdateFlyLead switches to eAAS_A_FLYLEAD_WAIT.
        BallPhysics3  physic = GlobalData.GetBallPhysic();

        // 투구 속도에 따른 거리 연산
        float fBallDist = Vector3.Distance(m_AIPlayer.GetPosition(), physic.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT));

        // 현재 나의 위치
        Vector3 v3CurrRunnerPos = m_AIPlayer.GetPosition();
                
        // 디레쿠션
        Vector3 v3Direction = (v3TargetPos - m_AIPlayer.GetPosition());

        float fDist = Vector3.Distance(v3TargetPos, v3CurrRunnerPos);

        v3Direction.Normalize();

        if (fBallDist < 40f)
        {
            v3TargetPos = v3CurrRunnerPos + (v3Direction * (fDist * 0.08f));
        }
        else if (fBallDist >= 40f && fBallDist < 80f)
        {
            v3TargetPos = v3CurrRunnerPos + (v3Direction * (fDist * 0.15f));
        }
        else if (fBallDist >= 80f)
        {
            v3TargetPos = v3CurrRunnerPos + (v3Direction * (fDist * 0.5f));
        }
        
        Vector3 v3FootPos = m_AIPlayer.GetFootPos();

        float fOrgFlyLinePassValue = Vector3.Distance(v3CurrRunnerPos, new Vector3(v3FootPos.x, m_v3StartPos.y, v3FootPos.z));
        float fCurrFlyLinePassValue = Vector3.Distance(v3CurrRunnerPos, v3TargetPos);

        if (fCurrFlyLinePassValue <= fOrgFlyLinePassValue)
        {
            // Here the foot position is used as is, height included, rather than the
            // height-adjusted point used in the comparison.
            v3TargetPos = v3FootPos;
        }

        // Clears the base-reach flag, which ProcessReach sets on arrival, before the lead run
        // starts.
        m_AIPlayer.SetBaseReach(false);
        CalcRun(v3TargetPos, m_AIPlayer.GetMoveSpeedTime(), AI_RUN_TYPE.eART_FULL_RUN);
        SetActionStatus(AI_ACTION_STATUS.eAAS_A_FLYLEAD);
    }

    #region 상태 관리

    /// <summary>
    /// 액션 상태 설정
    /// </summary>
    /// <param name="aiAction"></param>
    void SetActionStatus(AI_ACTION_STATUS aiAction)
    {
        // Runs the exit handler for the old state, stores the new one, then runs its enter
        // handler. There is no same-state check, so setting the current state again re-runs its
        // enter handler. An enter handler that calls SetActionStatus nests a second transition
        // inside the first.
        OnExitAIStatus(m_ActionStatus);
        
        m_ActionStatus = aiAction;

        OnEnterAIStatus(m_ActionStatus);
    }
    
    /// <summary>
    /// 업데이트 상태 Event Check
    /// </summary>
    /// <param name="aiAction"></param>
    void OnEnterAIStatus(AI_ACTION_STATUS aiAction)
    {
        // States with no case here, such as eAAS_A_CAST_RUN, eAAS_A_STEALRUN, eAAS_A_CAST_FLY_LEAD
        // and eAAS_A_HOME_IN_FINISH, get no enter action. Their setup is done by the Init method
        // or motion event that selects them.
        switch (aiAction)
        {
            case AI_ACTION_STATUS.eAAS_INITIALIZE: OnEnterInitialize(); break;            
            case AI_ACTION_STATUS.eAAS_A_READY: OnEnterAReady(); break;
            case AI_ACTION_STATUS.eAAS_A_HOMERUN: OnEnterAHomeRun(); break;
            case AI_ACTION_STATUS.eAAS_A_HOMERUN1: OnEnterAHomeRun1(); break;
            case AI_ACTION_STATUS.eAAS_RUN: OnEnterRun(); break;
            case AI_ACTION_STATUS.eAAS_A_TURN: OnEnterTurn(); break;
            case AI_ACTION_STATUS.eAAS_A_MOTION_CALC: OnEnterMotionCalc(); break;
            case AI_ACTION_STATUS.eAAS_A_MOTION_RUN: OnEnterMotionRun(); break;
            case AI_ACTION_STATUS.eAAS_A_MOTION_ACTION: OnEnterMotionAction(); break;
            case AI_ACTION_STATUS.eAAS_A_REACH: OnEnterReach(); break;
            case AI_ACTION_STATUS.eAAS_A_NEXTBASE: OnEnterNextBase(); break;
            case AI_ACTION_STATUS.eAAS_A_SLOWRUN: OnEnterSlowRun(); break;            
            case AI_ACTION_STATUS.eAAS_A_OUTRUN_PREPARE: OnEnterOutRunPrepare(); break;
            case AI_ACTION_STATUS.eAAS_A_OUTRUN: OnEnterOutRun(); break;
            case AI_ACTION_STATUS.eAAS_A_LEAD: OnEnterLead(); break;
            case AI_ACTION_STATUS.eAAS_A_HOME_IN: OnEnterHomeIn(); break;
            case AI_ACTION_STATUS.eAAS_A_HOME_IN_RUN: OnEnterHomeInRun(); break;
            case AI_ACTION_STATUS.eAAS_A_FLYLEAD: OnEnterFlyLead(); break;
            case AI_ACTION_STATUS.eAAS_A_FLYLEAD_WAIT: OnEnterFlyLeadWait(); break;
        }
    }

    // 상태 이벤트

    void OnEnterInitialize()
    {
        // READY follows INITIALIZE within the same call, so InitializeAI never leaves a frame
        // spent in eAAS_INITIALIZE.
        SetActionStatus(AI_ACTION_STATUS.eAAS_A_READY);
    }

    void OnEnterAReady()
    {
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);
        m_AIPlayer.LookAt(new Vector3(0,0, 18.44f), false);
    }

    void OnEnterAHomeRun()
    {
        // The player is put at the origin before LookAt, so the look point (0,0,1) lies straight
        // along +z from where it stands. Only after the facing and motion are set is it moved to
        // the base transform.
        m_AIPlayer.SetPosition(Vector3.zero);
        m_AIPlayer.LookAt(new Vector3(0, 0, 1f), false);
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_RUN);
        m_AIPlayer.SetPosition(m_AIPlayer.GetAIManager().m_Base1st.transform.position);
    }

    void OnEnterAHomeRun1()
    {
        m_AIPlayer.SetPosition(Vector3.zero);
        m_AIPlayer.LookAt(new Vector3(0, 0, 1f), false);
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_RUN_1);
        m_AIPlayer.SetPosition(m_AIPlayer.GetAIManager().m_Base2st.transform.position);
    }

    void OnEnterHomeInRun()
    {
    }

    void OnEnterRun()
    {
        m_Timer.Active = true;
    }
    void OnEnterTurn()
    {
    }

    void OnEnterMotionCalc()
    {
        // The run type is reset before choosing, so any branch of ProcessMotionAI that sets
        // nothing leaves eRRT_NONE. The switch to eAAS_A_MOTION_RUN follows within the same call,
        // so no frame passes in MOTION_CALC.
        m_RunType = RUNNER_RUNTYPE.eRRT_NONE;

        ProcessMotionAI();

        SetActionStatus(AI_ACTION_STATUS.eAAS_A_MOTION_RUN);
    }

    void OnEnterMotionRun()
    {
        // 예외 없음
    }

    void OnEnterMotionAction()
    {
        // 예외 없음        
    }
    
    void OnEnterReach()
    {
        // 예외 없음
    }

    void OnEnterNextBase()
    {
        // 예외 없음
    }

    void OnEnterOutRun()
    {
        // Starts the out run from the values InitOutRun stored, or from those of the last run when
        // a slide or fail completion leads here. The run is measured from the player's current
        // position.
        m_Timer.Active = true;
        CalcRun(m_v3TargetPos, m_fMoveSpeedTime, (AI_RUN_TYPE)m_iEnumParam);
    }

    void OnEnterOutRunPrepare()
    {
        // 예외 없음
    }

    void OnEnterSlowRun()
    {
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_RUN_2);
    }

    void OnEnterLead()
    {
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_LEAD);
    }

    void OnEnterHomeIn()
    {
        MotionEvent motionEvent = m_AIPlayer.GetMotionEvent();

        // While a sliding approach motion is still the last motion, the player stays where it is.
        // Any other last motion starts the slow home-in run to the target given to InitHomeIn.
        switch (motionEvent.GetLastMotionType())
        {
            // 재모션후 잔상이 남았을때 
            case PLAYER_MOTION_TYPE.ePMT_R_SLIDING3_AC:
            case PLAYER_MOTION_TYPE.ePMT_R_SLIDING4_AC:
            case PLAYER_MOTION_TYPE.ePMT_R_SLIDING1_AC:
            case PLAYER_MOTION_TYPE.ePMT_R_SLIDING2_AC:

                break;

            // 정상일때(리턴시)
            default:
                InitHomeInRun();
                break;
        }
    }

    void OnEnterStealRun()
    {

    }

    void OnEnterFlyLeadCalc()
    {
    }

    void OnEnterFlyLead()
    {
    }

    void OnEnterFlyLeadWait()
    {
        // A turn begun from this state plays the stop-end motion instead of the requested one; see
        // InitTurnAI.
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_RUN_STOP_READY);
    }

    /// <summary>
    /// 상태 변경시 Exit 이벤트
    /// </summary>
    void OnExitAIStatus(AI_ACTION_STATUS aiAction)
    {

    }

    #endregion

    #region 기타 함수들

    /// <summary>
    /// 다음 베이스 달리기 여부 
    /// </summary>
    /// <returns></returns>
    public bool IsNextBaseTurn()
    {
        // True only in eAAS_A_NEXTBASE, which UpdateMotionAction enters after an overrun once the
        // runner's running state has been moved to m_NextBasee.
        switch (m_ActionStatus)
        {
            case AI_ACTION_STATUS.eAAS_A_NEXTBASE: return true;
        }

        return false;
    }

    /// <summary>
    /// 플라이 리드 인지
    /// </summary>
    /// <returns></returns>
    public bool IsFlyLead()
    {
        switch (m_ActionStatus)
        {
            case AI_ACTION_STATUS.eAAS_A_FLYLEAD:
            case AI_ACTION_STATUS.eAAS_A_FLYLEAD_WAIT: return true;
        }

        return false;
    }
    
    /// <summary>
    /// 귀루 달리기 인분들 판단
    /// </summary>
    /// <returns></returns>
    public bool IsBaseReturn()
    {
        // Reads the run type chosen on approach, not the action state, so it stays true after
        // arrival until the next eAAS_A_MOTION_CALC resets m_RunType.
        switch (m_RunType)
        {
            case RUNNER_RUNTYPE.eRRT_OVERRUN_RETURN:
            case RUNNER_RUNTYPE.eRRT_OVERRUN_BACK: return true;
        }

        return false;
    }
    
    /// <summary>
    /// 다음 베이스가 있냐??
    /// </summary>
    /// <returns></returns>
    public bool IsNextBaseRun()
    {
        // m_NextBasee is written through the out parameter of IsPossibleNextBaseRun in
        // ProcessMotionAI, and the field is public, so this reflects the last value written rather
        // than the current run.
        return m_NextBasee == AI_BASE_RUNNING.eABR_NONE ? false : true;
    }

    /// <summary>
    /// 어느정도 모션 진행되면 이벤트 발생됨
    /// </summary>
    /// <param name="motion"></param>
    public override void OnMotionCompelete(PLAYER_MOTION_TYPE motion)
    {
        // Animation milestones drive most transitions. Approach motions pick their follow-up
        // motion, and follow-ups move the state on. The cast, turn, prepare and home-in finish
        // states advance only from here.
        switch (motion)
        {
            // The follow-up depends first on the target: heading home always takes the home
            // variant, even for eAPR_OUTER. Otherwise eAPR_OUTER takes the fail variant and every
            // other role the plain one. SLIDING2_AC below follows the same order.
            case PLAYER_MOTION_TYPE.ePMT_R_SLIDING1_AC:
                {
                    if (m_AIPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_HOME)
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_SLIDING1_HOME);
                    }
                    else if (m_AIPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_OUTER)
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_SLIDING1_FAIL);
                    }
                    else
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_SLIDING1_DE);       
                    }
                } break;
                    
            case PLAYER_MOTION_TYPE.ePMT_R_SLIDING2_AC:
                {
                    if (m_AIPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_HOME)
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_SLIDING2_HOME);
                    }
                    else if (m_AIPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_OUTER)
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_SLIDING2_FAIL);
                    }
                    else
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_SLIDING2_DE);
                    }
                } break;

            case PLAYER_MOTION_TYPE.ePMT_R_SLIDING3_AC:
                {
                    // Home slides 3 and 4 check the role only. An eAPR_OUTER runner gets the out
                    // motion, plus the home-in camera if the globally attached player is an
                    // eAPR_HITTER.
                    if (m_AIPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_OUTER)
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_SLIDING3_HOME_OUT);
                        AIPlayer aiCheckHitter = GlobalData.GetAttachedPlayer();

                        // 내 타자가 달려올때 포수의 시선
                        if (aiCheckHitter != null && GlobalData.GetAttachedPlayer().GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER)
                        {
                            m_AIPlayer.ActiveHomeInCamera();
                        }
                    }
                    else
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_SLIDING3_HOME_SAFE);

                        // 파울 타구, 번트 파울 상황은 예외다.
                        if (m_AIPlayer.m_AIManager.GetAIBallStatus() != AI_BALL_STATUS.eABS_FOUL_STATUS &&
                            m_AIPlayer.m_AIManager.GetAIBallStatus() != AI_BALL_STATUS.eABS_BUNT_OUT_STATUS)
                        {
                            // When no player is attached, the manager's catching player decides
                            // instead, and the camera turns on only if that player is an
                            // eAPR_HITTER. This slide skips the whole camera check under foul or
                            // bunt-out ball status; SLIDING4_AC below does not check ball status.
                            AIPlayer aiCheckHitter = GlobalData.GetAttachedPlayer();

                            if (aiCheckHitter != null)
                            {
                                // 내 타자가 달려올때 포수의 시선
                                if (GlobalData.GetAttachedPlayer().GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER)
                                {
                                    m_AIPlayer.ActiveHomeInCamera();
                                }
                            }
                            else
                            {
                                AIPlayer aiHitter = m_AIPlayer.GetAIManager().GetCatchingPlayer();

                                // 내 타자가 이미 완료됐을때
                                if(aiHitter != null && aiHitter.GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER)
                                { 
                                    m_AIPlayer.ActiveHomeInCamera();
                                }
                            }
                        }
                    }
                } break;

            case PLAYER_MOTION_TYPE.ePMT_R_SLIDING4_AC:
                {
                    if (m_AIPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_OUTER)
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_SLIDING4_HOME_OUT);
                        AIPlayer aiCheckHitter = GlobalData.GetAttachedPlayer();

                        // 내 타자가 달려올때 포수의 시선
                        if (aiCheckHitter != null && GlobalData.GetAttachedPlayer().GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER)
                        {
                            m_AIPlayer.ActiveHomeInCamera();
                        }
                    }
                    else
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_SLIDING4_HOME_SAFE);

                        AIPlayer aiCheckHitter = GlobalData.GetAttachedPlayer();

                        if (aiCheckHitter != null)
                        {
                            // 내 타자가 달려올때 포수의 시선
                            if (GlobalData.GetAttachedPlayer().GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER)
                            {
                                m_AIPlayer.ActiveHomeInCamera();
                            }
                        }
                        else
                        {
                            AIPlayer aiHitter = m_AIPlayer.GetAIManager().GetCatchingPlayer();

                            // 내 타자가 이미 완료됐을때
                            if(aiHitter != null && aiHitter.GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER)
                            {
                                m_AIPlayer.ActiveHomeInCamera();
                            }
                        }
                    }
                } break;

            // An eAPR_OUTER runner goes into the out run. Any other role enters
            // eAAS_A_HOME_IN_FINISH and plays the finish-out motion, whose completion starts the
            // slow home-in run.
            case PLAYER_MOTION_TYPE.ePMT_R_SLIDING1_HOME:
            case PLAYER_MOTION_TYPE.ePMT_R_SLIDING2_HOME:
                {
                    if (m_AIPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_OUTER)
                    {
                        SetActionStatus(AI_ACTION_STATUS.eAAS_A_OUTRUN);
                    }
                    else
                    {
                        SetActionStatus(AI_ACTION_STATUS.eAAS_A_HOME_IN_FINISH);
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_FINISH_OUT);
                    }
                } break;

            // Entering eAAS_A_HOME_IN runs OnEnterHomeIn, which starts the home-in run unless a
            // sliding approach is still the last motion.
            case PLAYER_MOTION_TYPE.ePMT_R_SLIDING3_HOME_SAFE:
                {
                    SetActionStatus(AI_ACTION_STATUS.eAAS_A_HOME_IN);
                } break;

            case PLAYER_MOTION_TYPE.ePMT_R_SLIDING4_HOME_SAFE:
                {
                    SetActionStatus(AI_ACTION_STATUS.eAAS_A_HOME_IN);
                } break;

            // Only roles other than eAPR_OUTER act here. They either hand off to the base runner
            // manager's return logic or, when none is started, restart base running toward their
            // current running state.
            case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_2:
                {
                    // PingPong(원래 위치로 돌아가는) 상황시 Runner에 대한 State 수정
                    if (m_AIPlayer.GetAIRole() != AIPLAYER_ROLE.eAPR_OUTER)
                    {
                        bool bHaveReturnPlayer = false;

                        // 개인 판단에 기인한 리턴
                        if (m_AIPlayer.m_bReturnBase == true)
                        {
                            // A runner with m_bReturnBase set asks the manager directly, and the
                            // scan of other runners below is skipped.
                            bHaveReturnPlayer = m_AIPlayer.m_AIManager.m_BaseRunnerManager.ActiveReturnBase(m_AIPlayer, true);
                        }
                        else if(m_AIPlayer.m_AIManager.m_AttackTeam.GetTeamID() != GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
                        {
                            // Runs only when the batting team is not the local team.
                            // ActiveReturnBase is called for each of the four runner slots holding
                            // another runner with the same running state, or one whose
                            // GetAsLookBase maps to this runner's state. The flag keeps the result
                            // of the last call made, and a runner heading home never triggers it.
                            for (int i = 0; i < 4; i++)
                            {
                                AIPlayer aiPlayer = m_AIPlayer.m_AIManager.m_BaseRunnerManager.GetPlayer(i);

                                if (aiPlayer != null && aiPlayer != m_AIPlayer  && m_AIPlayer.m_CurrRunningState != AI_BASE_RUNNING.eABR_TO_HOME)
                                {
                                    if (aiPlayer.m_CurrRunningState == m_AIPlayer.m_CurrRunningState ||
                                        Utility.GetAsLookBase(aiPlayer.m_CurrRunningState) == m_AIPlayer.m_CurrRunningState)
                                    {
                                        bHaveReturnPlayer = m_AIPlayer.m_AIManager.m_BaseRunnerManager.ActiveReturnBase(m_AIPlayer, true);
                                    }
                                }
                            }
                        }

                        // With no return started, base running resumes toward m_CurrRunningState,
                        // which UpdateMotionAction may already have set to m_NextBasee during the
                        // overrun.
                        if(bHaveReturnPlayer == false)
                        {
                            m_AIPlayer.ActiveBaseRunAI(m_AIPlayer.m_CurrRunningState, false);
                        }
                    }
                } break;

            case PLAYER_MOTION_TYPE.ePMT_R_FINISH:
            case PLAYER_MOTION_TYPE.ePMT_R_FINISH_OUT:
                {
                    // The finish motion ends a prepared out run. MotionUtil.RepositionFootStep
                    // runs before the state change, so it has acted before OnEnterOutRun reads the
                    // player's position for CalcRun.
                    if (m_ActionStatus == AI_ACTION_STATUS.eAAS_A_OUTRUN_PREPARE)
                    {
                        // 예외 처리 Footstep
                        MotionUtil.RepositionFootStep(m_AIPlayer);
                        SetActionStatus(AI_ACTION_STATUS.eAAS_A_OUTRUN);
                    }
                    else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_A_HOME_IN_FINISH)
                    {
                        InitHomeInRun();
                    }
                } break;

            case PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_RETURN:
                {
                    // Sets base reach as soon as the return motion completes, separately from
                    // ProcessReach.
                    m_AIPlayer.SetBaseReach(true);
                } break;

            case PLAYER_MOTION_TYPE.ePMT_R_RUN_TURN_R:
            case PLAYER_MOTION_TYPE.ePMT_R_RUN_TURN_L:
            case PLAYER_MOTION_TYPE.ePMT_R_RUN_STOP_END:
            {
                // Turn and stop-end completions restart a full run to the stored target with
                // m_fMoveSpeedTime, which still holds the time revised by the last CalcRun.
                m_AIPlayer.LookAt(m_v3TargetPos, false);
                InitRun(m_v3TargetPos, m_fMoveSpeedTime, AI_RUN_TYPE.eART_FULL_RUN);
            } break;            

            case PLAYER_MOTION_TYPE.ePMT_R_SLIDING1_FAIL:
            case PLAYER_MOTION_TYPE.ePMT_R_SLIDING2_FAIL:
			    {
				    // Fail slides move only eAPR_OUTER runners into the out run; other roles stay
				    // in their current state.
				    if( m_AIPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_OUTER )
                    {
				        SetActionStatus(AI_ACTION_STATUS.eAAS_A_OUTRUN);
                    }
			    } break;

            case PLAYER_MOTION_TYPE.ePMT_R_RUN_STOP_READY:
                {
                    // Runners bound for second or third play the stop motion. LookAt receives the
                    // offset from the base to the player (player minus base), not a world point.
                    // Other running states get no follow-up to the stop-ready motion.
                    if (m_AIPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_2B)
                    {
                        Vector3 v3Targetirection = m_AIPlayer.GetPosition() - m_AIPlayer.GetAIManager().GetBaseRolePos(AIBASE_PLAYER_ROLE.eABPR_1STBASE);
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_RUN_STOP);
                        m_AIPlayer.LookAt(v3Targetirection, false);
                    }
                    else if (m_AIPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_3B)
                    {
                        Vector3 v3Targetirection = m_AIPlayer.GetPosition() - m_AIPlayer.GetAIManager().GetBaseRolePos(AIBASE_PLAYER_ROLE.eABPR_3STBASE);
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_RUN_STOP);
                        m_AIPlayer.LookAt(v3Targetirection, false);
                    }
                } break;

            case PLAYER_MOTION_TYPE.ePMT_R_RUN_CAST:
                {
                    // The run that follows the cast depends on the state the Init method set. A
                    // cast run or a steal starts a full run with the player's move speed time,
                    // tagged normal or steal; a cast fly lead starts InitFlyLeadAI to the stored
                    // target.
                    if (m_ActionStatus == AI_ACTION_STATUS.eAAS_A_CAST_RUN)
                    {
                        SetRunCaseType(RUNNER_CASE_TYPE.eRCT_NORMAL);
                        InitRun(m_v3TargetPos, m_AIPlayer.GetMoveSpeedTime(), AI_RUN_TYPE.eART_FULL_RUN);
                    }
                    else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_A_STEALRUN)
                    {
                        SetRunCaseType(RUNNER_CASE_TYPE.eRCT_STEAL);
                        InitRun(m_v3TargetPos, m_AIPlayer.GetMoveSpeedTime(), AI_RUN_TYPE.eART_FULL_RUN);
                    }
                    else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_A_CAST_FLY_LEAD)
                    {
                        SetRunCaseType(RUNNER_CASE_TYPE.eRCT_NORMAL);
                        InitFlyLeadAI(m_v3TargetPos);
                    }
                } break;
        }
	}
	
	/// <summary>
	/// Chooses m_RunType for the approach to m_v3TargetPos. The fielder that matters is the
	/// globally attached player, else the manager's ball catch player. A play by an infielder picks
	/// a slide, a return or a finish by ball distance and base. A play elsewhere asks the manager
	/// whether the next base can be taken, which also writes m_NextBasee. A foul always returns.
	/// </summary>
	void ProcessMotionAI()
	{
        AIConstantsDataReader AIConstData = GlobalData.GetLevelManager().m_AIConstantsData;

        AIPlayer catchPlayer = GlobalData.GetAttachedPlayer();

        if(catchPlayer == null)
        {
            catchPlayer = m_AIPlayer.m_AIManager.GetBallCatchPlayer();
        }

        if (catchPlayer != null)
        {
            if (catchPlayer.IsInFielder())
            {
                //에외 처리 BASE로 돌아가는 경우
                if (m_AIPlayer.m_CurrRunningState != AI_BASE_RUNNING.eABR_TO_1B)
                {
                    Vector3 v3BallPosition = m_AIPlayer.m_AIManager.GetCurrBallPos();
                    v3BallPosition.y = 0.0f;

                    // Distance from the target base to the ball on the ground plane. A slide is
                    // chosen only when the ball is closer than the constant for that slide type.
                    float fMaxDist = Vector3.Distance(m_v3TargetPos, v3BallPosition);

                    // 포스 아웃 상황 체크
                    if (m_AIPlayer.IsForceOutState() == true)
                    {
                        // Force-out runners compare against the leg-first constant, others against
                        // the head-first one. Example: a ball 3 from the base with a constant of 5
                        // gives a slide. A ball 9 away gives a return, except for a runner heading
                        // home, which keeps eRRT_NONE.
                        if (fMaxDist < AIConstData.GetData(AI_CONSTATNTS.eAIC_LEGFIRSTSLIDING))
                        {
                            m_RunType = RUNNER_RUNTYPE.eRRT_REGFIRSTSLIDING;
                        }
                        else
                        {
                            if (m_AIPlayer.m_CurrRunningState != AI_BASE_RUNNING.eABR_TO_HOME)
                            {
                                m_RunType = RUNNER_RUNTYPE.eRRT_OVERRUN_RETURN;
                            }
                        }
                    }
                    else
                    {
                        if (fMaxDist < AIConstData.GetData(AI_CONSTATNTS.eAIC_HEADFIRSTSLIDING))
                        {
                            m_RunType = RUNNER_RUNTYPE.eRRT_HEADFIRST_SLIDING;
                        }
                        else
                        {
                            if (m_AIPlayer.m_CurrRunningState != AI_BASE_RUNNING.eABR_TO_HOME)
                            {
                                m_RunType = RUNNER_RUNTYPE.eRRT_OVERRUN_RETURN;
                            }
                        }
                    }
                }
                else // 1st 베이스 인경우
                {
                    // 귀루 타자
                    if(m_AIPlayer.m_BoundenReturn == AI_BASE_RUNNING.eABR_BACK_TO_1B)
                    {
                        // A runner bound back to first (m_BoundenReturn) slides leg-first;
                        // otherwise it runs through first with the finish motion.
                        m_RunType = RUNNER_RUNTYPE.eRRT_REGFIRSTSLIDING;
                    }
                    else
                    {  
                        // 일반적인 상황
                        m_RunType = RUNNER_RUNTYPE.eRRT_RUN_FINISH;
                    }                    
                }

                
            }
            else
            {
                // Under foul ball status, every runner reaching this branch returns and the
                // next-base query is skipped.
                AIPlayerManager aiPlayerManager = m_AIPlayer.GetAIManager();

                // 포수가 외야수가 아니라면 포볼에서 리턴이 될 확률 체크
                if (aiPlayerManager.GetAIBallStatus() != AI_BALL_STATUS.eABS_FOUL_STATUS)
                {
                    // When the next base is possible, a runner already running backward overruns
                    // back and one not bound to return overruns forward. One bound to return keeps
                    // eRRT_NONE.
                    if (aiPlayerManager.IsPossibleNextBaseRun(m_AIPlayer, aiPlayerManager.GetBallCatchPlayer(), out m_NextBasee))
                    {
                        if(m_AIPlayer.IsBackBaseRunning())
                        {
                            m_RunType = RUNNER_RUNTYPE.eRRT_OVERRUN_BACK;
                        }
                        else if (m_AIPlayer.IsBoundReutn() == false)
                        {
                            m_RunType = RUNNER_RUNTYPE.eRRT_OVERRUN;
                        }
                    }
                    else
                    {
                        // When the next base is refused, a forward runner is sent back, except one
                        // heading home, which keeps eRRT_NONE.
                        if (m_AIPlayer.IsBackBaseRunning() == false && m_AIPlayer.m_CurrRunningState != AI_BASE_RUNNING.eABR_TO_HOME)
                        {
                            m_RunType = RUNNER_RUNTYPE.eRRT_OVERRUN_RETURN;
                        }
                    }
                }
                else
                {
                    // 파울인 경우에는 귀루 해야 함.
                    m_RunType = RUNNER_RUNTYPE.eRRT_OVERRUN_RETURN;
                }

            }
        }
        else
        {
            // Player가 임의 지역에 사라질때 포볼 상황에서는 귀루가 되서는 안됨
            AIPlayerManager aiPlayerManager = m_AIPlayer.GetAIManager();

            // 포수가 외야수가 아니라면 포볼에서 리턴이 될 확률 체크
            if (aiPlayerManager.GetAIBallStatus() != AI_BALL_STATUS.eABS_FOUL_STATUS)
            {
                bool bNextBaseRun= false;

                // Player가 사라질 수 있음... 포볼 상황에서..
                if(aiPlayerManager.GetBallCatchPlayer() != null)
                {
                    // With no catch player the query is skipped, bNextBaseRun stays false and
                    // m_NextBasee keeps its previous value.
                    bNextBaseRun = aiPlayerManager.IsPossibleNextBaseRun(m_AIPlayer, aiPlayerManager.GetBallCatchPlayer(), out m_NextBasee);
                }

                if (bNextBaseRun == true)
                {
                    if (m_AIPlayer.IsBackBaseRunning())
                    {
                        m_RunType = RUNNER_RUNTYPE.eRRT_OVERRUN_BACK;
                    }
                    else if (m_AIPlayer.IsBoundReutn() == false)
                    {
                        m_RunType = RUNNER_RUNTYPE.eRRT_OVERRUN;
                    }
                }
                else
                {
                    // Unlike the matching branch above, a runner heading home is not excluded
                    // here, so it is also set to return.
                    if (m_AIPlayer.IsBackBaseRunning() == false)
                    {
                        m_RunType = RUNNER_RUNTYPE.eRRT_OVERRUN_RETURN;
                    }
                }
            }
            else
            {
                // 파울인 경우에는 귀루 해야 함.
                m_RunType = RUNNER_RUNTYPE.eRRT_OVERRUN_RETURN;
            }
        }

        // A backward runner never keeps the return type. It is turned back into eRRT_NONE, which
        // UpdateRun treats as a plain arrival.
        if (m_RunType == RUNNER_RUNTYPE.eRRT_OVERRUN_RETURN)
        {
            if (m_AIPlayer.IsBackBaseRunning() == true)
            {
                m_RunType = RUNNER_RUNTYPE.eRRT_NONE;
            }
        }
	}

    /// <summary>
    /// Records an arrival. Consecutive overruns raise m_OverRunCount, which CalcRun turns into a
    /// slower next run, and any other arrival resets it to 0. Example: overrun, overrun, slide
    /// gives counts 1, 2, 0, so the next run uses REVISION_1 again.
    /// </summary>
    void ProcessReach()
    {
        // 오버런 전용 카운트 리셋
        if (m_RunType == RUNNER_RUNTYPE.eRRT_OVERRUN)
        {
            m_OverRunCount++;
        }
        else
        {
            m_OverRunCount = 0;
        }

        // Clears the next-base flag and sets base reach before ReportJudge, so both flags already
        // hold their arrival values when the report is made.
        m_AIPlayer.SetRunNextBase(false);
        m_AIPlayer.SetBaseReach(true);

        m_AIPlayer.ReportJudge(AI_REPORT.eAR_BASE_RUN);
    }

    /// <summary>
    /// Runs every frame in eAAS_A_MOTION_ACTION and decides when the started motion counts as
    /// arrival. The test is either the root dummy coming within 0.2 of the target or the motion's
    /// progress ratio.
    /// </summary>
    void UpdateMotionAction()
    {
		switch(m_RunType)
		{
		    case RUNNER_RUNTYPE.eRRT_HEADFIRST_SLIDING:
		    case RUNNER_RUNTYPE.eRRT_REGFIRSTSLIDING:
		        {
                    float fBaseDist = Vector3.Distance(m_v3TargetPos, m_AIPlayer.GetObjectRootDummyPos());
                    
                    if (fBaseDist < 0.2f)
                    {
                        ProcessReach();
                        SetActionStatus(AI_ACTION_STATUS.eAAS_A_REACH);                        
                    }                     
                } break;

            case RUNNER_RUNTYPE.eRRT_OVERRUN_RETURN:
                {
                    if (m_AIPlayer.GetMotionEvent().GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_RETURN ||
                        m_AIPlayer.GetMotionEvent().GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_RETURN_1)
                    {
                        float fRemainTime = 0;
                        float fDurTime = 0;
                        m_AIPlayer.GetMotionRemainTime(out fRemainTime, out fDurTime);

                        // The return motions count as arrived once the ratio of the two values
                        // from GetMotionRemainTime exceeds 0.2. With any other last motion, the
                        // 0.2 distance check applies instead.
                        if ((fRemainTime / fDurTime) > 0.2f)
                        {
                            ProcessReach();
                            SetActionStatus(AI_ACTION_STATUS.eAAS_A_REACH);
                        }
                    }
                    else
                    {
                        float fBaseDist = Vector3.Distance(m_v3TargetPos, m_AIPlayer.GetObjectRootDummyPos());

                        if (fBaseDist < 0.2f)
                        {
                            ProcessReach();
                            SetActionStatus(AI_ACTION_STATUS.eAAS_A_REACH);
                        }
                    }
                } break;

            case RUNNER_RUNTYPE.eRRT_OVERRUN:
                {
                    if (m_AIPlayer.GetMotionEvent().GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_1 ||
                        m_AIPlayer.GetMotionEvent().GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_2)
                    {
                        float fRemainTime = 0;
                        float fDurTime = 0;
                        m_AIPlayer.GetMotionRemainTime(out fRemainTime, out fDurTime);

                        // An overrun counts once the ratio exceeds 0.5. ProcessReach sets base
                        // reach; for any role but eAPR_HOME_RUNNER it is then cleared again, the
                        // running state moves to m_NextBasee, the manager recomputes force-out and
                        // the state becomes eAAS_A_NEXTBASE.
                        if ((fRemainTime / fDurTime) > 0.5f)
                        {
                            ProcessReach();
                            
                            // 홈버스가 아니라면
                            if (m_AIPlayer.GetAIRole() != AIPLAYER_ROLE.eAPR_HOME_RUNNER)
                            {
                                // PingPong Logic
                                m_AIPlayer.SetBaseReach(false);

                                // 다음 베이스로 이동이 가능
                                m_AIPlayer.m_CurrRunningState = m_NextBasee;

                                // FORCE OUT 상태 설정                          
                                m_AIPlayer.m_AIManager.m_BaseRunnerManager.SetRunnerForceOutState(m_AIPlayer);
                               
                                SetActionStatus(AI_ACTION_STATUS.eAAS_A_NEXTBASE);
                            }
                        }
                    }
                    else
                    {
                        // Without an overrun motion playing, the same next-base switch happens
                        // when the root dummy comes within 0.2 of the target.
                        float fBaseDist = Vector3.Distance(m_v3TargetPos, m_AIPlayer.GetObjectRootDummyPos());

                        if (fBaseDist < 0.2f)
                        {
                            ProcessReach();

                            // 홈버스가 아니라면
                            if (m_AIPlayer.GetAIRole() != AIPLAYER_ROLE.eAPR_HOME_RUNNER)
                            {
                                // PingPong Logic
                                m_AIPlayer.SetBaseReach(false);

                                // 다음 베이스로 이동이 가능
                                m_AIPlayer.m_CurrRunningState = m_NextBasee;

                                // FORCE OUT 상태 설정                          
                                m_AIPlayer.m_AIManager.m_BaseRunnerManager.SetRunnerForceOutState(m_AIPlayer); 
                                
                                SetActionStatus(AI_ACTION_STATUS.eAAS_A_NEXTBASE);
                            }
                        }
                    }
                }break;
                
            case RUNNER_RUNTYPE.eRRT_RUN_FINISH:
                {                    
                    float fBaseDist = Vector3.Distance(m_v3TargetPos, m_AIPlayer.GetObjectRootDummyPos());
                    
                    Vector3 v3result = m_v3TargetPos - m_AIPlayer.GetObjectRootDummyPos();

                    // A positive dot product means the target still lies ahead along the player's
                    // forward, so arrival needs the 0.2 distance. A zero or negative one means the
                    // player is level with or past the target, which counts as arrival at once.
                    // Example: forward (0,0,1) with the target 0.5 ahead gives 0.5, so it waits;
                    // 0.1 behind gives -0.1, so it arrives.
                    float fDot = Vector3.Dot(v3result, m_AIPlayer.GetGameObject().transform.forward);

                    // 타겟 지점에 도착함
                    if(fDot > 0f)
                    {                        
                        if (fBaseDist < 0.2f)
                        {
                            ProcessReach();
                            SetActionStatus(AI_ACTION_STATUS.eAAS_A_REACH);
                        }
                    }
                    else
                    {
                        ProcessReach();
                        SetActionStatus(AI_ACTION_STATUS.eAAS_A_REACH);
                    }
                } break;
        }
    }

    /// <summary>
    /// Starts the chosen motion once the remaining distance drops below its threshold, snaps the
    /// player onto the target and enters eAAS_A_MOTION_ACTION. Run types with no case here, such as
    /// eRRT_NONE and eRRT_OVERRUN_BACK, start nothing and leave the state as it is.
    /// </summary>
    void CheckStartMotionAction(float fBaseDist)
    {
        switch (m_RunType)
        {
            case RUNNER_RUNTYPE.eRRT_HEADFIRST_SLIDING:
                {
                    if (m_AIPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_HOME)
                    {
                        // A head-first slide into home starts closer (4.3) than the other slides
                        // (5). The overrun starts at 6, the return at 2.4 and the finish at 1.6.
                        if (fBaseDist < 4.3f)
                        {
                            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_SLIDING3_AC);
                            m_AIPlayer.SetPosition(m_v3TargetPos);

                            SetActionStatus(AI_ACTION_STATUS.eAAS_A_MOTION_ACTION);
                        }
                    }
                    else
                    {
                        if (fBaseDist < 5f)
                        {
                            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_SLIDING1_AC);
                            m_AIPlayer.SetPosition(m_v3TargetPos);

                            SetActionStatus(AI_ACTION_STATUS.eAAS_A_MOTION_ACTION);
                        }
                    }
                } break;

            case RUNNER_RUNTYPE.eRRT_REGFIRSTSLIDING:
                {
                    if (m_AIPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_HOME)
                    {
                        if (fBaseDist < 5f)
                        {
                            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_SLIDING4_AC);
                            m_AIPlayer.SetPosition(m_v3TargetPos);

                            SetActionStatus(AI_ACTION_STATUS.eAAS_A_MOTION_ACTION);
                        }
                    }
                    else
                    {
                        if (fBaseDist < 5f)
                        {
                            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_SLIDING2_AC);
                            m_AIPlayer.SetPosition(m_v3TargetPos);

                            SetActionStatus(AI_ACTION_STATUS.eAAS_A_MOTION_ACTION);
                        }
                    }
                } break;

            case RUNNER_RUNTYPE.eRRT_OVERRUN:
                {
                    if (fBaseDist < 6f)
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_2);
                        m_AIPlayer.SetPosition(m_v3TargetPos);
                        SetActionStatus(AI_ACTION_STATUS.eAAS_A_MOTION_ACTION);
                    }
                } break;

            case RUNNER_RUNTYPE.eRRT_OVERRUN_RETURN:
                {
                    if (fBaseDist < 2.4f)
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_OVERRUN_RETURN_1);
                        m_AIPlayer.SetPosition(m_v3TargetPos);

                        SetActionStatus(AI_ACTION_STATUS.eAAS_A_MOTION_ACTION);
                    }
                } break;

            case RUNNER_RUNTYPE.eRRT_RUN_FINISH:
                {
                    if (fBaseDist < 1.6f)
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_FINISH);
                        m_AIPlayer.SetPosition(m_v3TargetPos);

                        SetActionStatus(AI_ACTION_STATUS.eAAS_A_MOTION_ACTION);
                    }
                } break;
        }
    }

    /// <summary>
    /// Moves the player along the straight start-to-target line for m_fReachTime seconds, and
    /// carries eAAS_RUN into the motion states near the base. When time runs out, a plain run snaps
    /// to the target, while the motion run either arrives (eRRT_NONE) or forces its motion to
    /// start.
    /// </summary>
    void UpdateRun()
    {
        // 이동 계산
        if (m_fReachTime > m_Timer.Time)
        {
            Vector3 direction = m_v3TargetPos - m_v3StartPos;
            direction.Normalize();

            // Position is start + direction × speed × elapsed time. Example: start (0,0,0), target
            // (20,0,0), speed 18 and 0.5 s elapsed gives (9,0,0), with 11 left to the target.
            Vector3 v3Result = m_v3StartPos + (direction * m_fRunSpeed * m_Timer.Time);

            float fDistance = Vector3.Distance(m_v3TargetPos, v3Result);

            switch (m_ActionStatus)
            {
                // 이동 연산 처리
                case AI_ACTION_STATUS.eAAS_RUN:
                    {
                        m_AIPlayer.SetPosition(v3Result);

                        AIConstantsDataReader _curAIConstData = GlobalData.GetLevelManager().m_AIConstantsData;

                        // Below the next-base judgment constant, the approach switches to the
                        // motion states; the turn lock is set just before the switch.
                        float fMinDist = _curAIConstData.GetData(AI_CONSTATNTS.eAIC_NEXTBASERUNJUDGMENT);

                        if (fDistance < fMinDist)
                        {
                            m_AIPlayer.m_bTurnLock = true;
                            SetActionStatus(AI_ACTION_STATUS.eAAS_A_MOTION_CALC);
                        }
                 
                    } break;

                case AI_ACTION_STATUS.eAAS_A_MOTION_RUN:
                    {
                        m_AIPlayer.SetPosition(v3Result);
                        // Passes the remaining distance, so the motion starts on the first frame
                        // it falls below the threshold for m_RunType.
                        CheckStartMotionAction(fDistance);
                    } break;

                default:
                    {
                        // Out runs, slow runs and any other state routed here only move. They are
                        // not snapped to the target when time runs out and stay at the last
                        // computed position.
                        m_AIPlayer.SetPosition(v3Result);
                    } break;

            }
        }
        else
        {
            switch (m_ActionStatus)
            {
                // A run whose time is over (a short or empty one) ends on its target and goes on
                // to the arrival step.
                case AI_ACTION_STATUS.eAAS_RUN:
                    {
                        m_AIPlayer.SetPosition(m_v3TargetPos);
                        m_AIPlayer.m_bTurnLock = true;
                        SetActionStatus(AI_ACTION_STATUS.eAAS_A_MOTION_CALC);
                    } break;

                case AI_ACTION_STATUS.eAAS_A_MOTION_RUN:
                    {
                        // An approach with no chosen motion arrives directly. eAPR_HOME_RUNNER and
                        // eAPR_OUTER roles get ProcessReach but neither the wait motion nor
                        // eAAS_A_REACH, so they stay in eAAS_A_MOTION_RUN.
                        if (m_RunType == RUNNER_RUNTYPE.eRRT_NONE)
                        {
                            ProcessReach();

                            // 홈버스가 아니라면 예외
                            if (m_AIPlayer.GetAIRole() != AIPLAYER_ROLE.eAPR_HOME_RUNNER)
                            {
                                // 아웃 상황 아니라면
                                if (m_AIPlayer.GetAIRole() != AIPLAYER_ROLE.eAPR_OUTER)
                                {
                                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_WAIT);
                                    SetActionStatus(AI_ACTION_STATUS.eAAS_A_REACH);
                                }
                            }
                        }
                        else
                        {
                            // A run that ends before its chosen motion has started starts it at the base.
                            CheckStartMotionAction(0f);
                        }
                    } break;

                case AI_ACTION_STATUS.eAAS_A_OUTRUN:
                    {
                    } break;

                case AI_ACTION_STATUS.eAAS_A_SLOWRUN:
                    {
                    } break;
            }

        }
    }

    /// <summary>
    /// Moves along the line like UpdateRun but has no end action. When time runs out the player
    /// stays where the last frame put it, and the state stays eAAS_A_HOME_IN_RUN.
    /// </summary>
    void UpdateHomeInRun()
    {
        if (m_fReachTime > m_Timer.Time)
        {
            Vector3 direction = m_v3TargetPos - m_v3StartPos;
            direction.Normalize();

            Vector3 v3Result = m_v3StartPos + (direction * m_fRunSpeed * m_Timer.Time);
            m_AIPlayer.SetPosition(v3Result);
        }
    }

    void UpdateFlyLead()
    {
        if (m_fReachTime > m_Timer.Time)
        {
            Vector3 direction = m_v3TargetPos - m_v3StartPos;
            direction.Normalize();

            Vector3 v3Result = m_v3StartPos + (direction * m_fRunSpeed * m_Timer.Time);
            m_AIPlayer.SetPosition(v3Result);
        }
        else
        {
            // Once the lead run's time is over, the state becomes eAAS_A_FLYLEAD_WAIT, whose enter
            // handler plays the stop-ready motion.
            SetActionStatus(AI_ACTION_STATUS.eAAS_A_FLYLEAD_WAIT);
        }
    }

    #endregion


    /// <summary>
    /// 모션에 대한 상태 업데이트
    /// </summary>
	override public void UpdateWithMotion()
	{
        // Time advances in every state, moving or not, using Unity's smoothed frame delta. The run
        // methods compare this value against m_fReachTime.
        m_Timer.Time += Time.smoothDeltaTime;

        switch (m_ActionStatus)
        {
            // 상태 업데이트 이벤트            
            case AI_ACTION_STATUS.eAAS_INITIALIZE: { } break;
            case AI_ACTION_STATUS.eAAS_A_READY: { } break;
            // MOTION_CALC, MOTION_RUN, OUTRUN, SLOWRUN and RUN share UpdateRun, which branches on
            // the state itself.
            case AI_ACTION_STATUS.eAAS_A_MOTION_CALC:
            case AI_ACTION_STATUS.eAAS_A_MOTION_RUN:
            case AI_ACTION_STATUS.eAAS_A_OUTRUN:
            case AI_ACTION_STATUS.eAAS_A_SLOWRUN:
            case AI_ACTION_STATUS.eAAS_RUN:
                {
                    UpdateRun();
                } break;

            case AI_ACTION_STATUS.eAAS_A_TURN: { } break;
            case AI_ACTION_STATUS.eAAS_A_OUTRUN_PREPARE: { } break;
            case AI_ACTION_STATUS.eAAS_A_REACH: { } break;
            case AI_ACTION_STATUS.eAAS_A_NEXTBASE: { } break;

            // Only eAAS_A_MOTION_ACTION checks for arrival after a motion has started.
            case AI_ACTION_STATUS.eAAS_A_MOTION_ACTION:
                {
                    UpdateMotionAction();
                } break;

            case AI_ACTION_STATUS.eAAS_A_LEAD: { } break;
            case AI_ACTION_STATUS.eAAS_A_HOME_IN_FINISH: break;
            case AI_ACTION_STATUS.eAAS_A_HOME_IN_RUN:
                {
                    UpdateHomeInRun();
                } break;

            case AI_ACTION_STATUS.eAAS_A_FLYLEAD:
                {
                    UpdateFlyLead();
                } break;

            case AI_ACTION_STATUS.eAAS_A_STEALRUN:
                {
                } break;
        }
    }


	/// <summary>
	/// 에디터 상에서 필요한 정보 Drow
	/// </summary>
	override public void OnDrawGizmos()
	{

	}
}
