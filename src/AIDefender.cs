/*
 * Runs one fielder's defensive behaviour as a state machine over AI_ACTION_STATUS. SetActionStatus
 * runs the exit handler of the old status and the enter handler of the new one, and
 * UpdateWithMotion, called each frame, advances m_Timer and runs the update for the current
 * status. Movement states share m_v3StartPos, m_v3TargetPos, m_fReachTime and m_fRunSpeed and
 * place the player on a straight line by elapsed timer time. Catch states sweep the ball's path
 * between frames through m_v3PrevBallPos, and throw states pick a receiver, pick a throw motion by
 * distance and launch a new ball in OnThrow. Public Init methods and the PCMotion animation
 * callbacks start these chains, and enter handlers may call SetActionStatus again, so one call can
 * pass through several statuses.
 */
using UnityEngine;

public class AIDefender : GameAI
{
    /// <summary>
    /// Owning player. Nearly every method calls through it, so SetAIPlayer must run before the
    /// first status change, because SetActionStatus goes through OnExitAIStatus, which reads this
    /// player's role.
    /// </summary>
    private AIPlayer m_AIPlayer;
    /// <summary>
    /// Kind of pursuit set by ActiveAIStatus, or forced to eAS2_POSITION_TRACE by InitMove. The
    /// trace, catch-wait, catch-move and GM updates branch on it, so it must be set before the
    /// status that reads it is entered.
    /// </summary>
    private AI_STATUS2 m_AIStatus2;
	/// <summary>
	/// Only SetActionStatus writes this field, so every change runs the matching exit and enter
	/// handlers.
	/// </summary>
	private AI_ACTION_STATUS m_ActionStatus;
	/// <summary>
	/// One-slot pending status: PushActionSTatus stores a value here and PopActionSttaus returns it
	/// and resets the slot to eAAS_NONE.
	/// </summary>
	private AI_ACTION_STATUS m_NextActionStatus;
	/// <summary>
	/// Destination of the current move, run or throw. SetTargetPos flattens it to y = 0, but
	/// InitThrow, InitThowByStick and InitThrowWithPos assign it directly and keep the target's
	/// full position.
	/// </summary>
	private Vector3 m_v3TargetPos = Vector3.zero;
	private Vector3 m_v3StartPos = Vector3.zero;
	private AIPlayer m_TargetPlayer;
	/// <summary>
	/// Parameter whose meaning depends on the status: OnEnterGMStart stores a BALL_GM_TYPE for
	/// OnEnterGMAction, and InitRun stores an AI_RUN_TYPE for UpdateRun.
	/// </summary>
	private int m_iEnumParam;
    /// <summary>
    /// Time is advanced only in UpdateWithMotion, by Time.deltaTime each frame; methods set Time
    /// back to 0 to start measuring a new phase such as a run or the catch timeout.
    /// </summary>
    private CustomTimer m_Timer = new CustomTimer();
    /// <summary>
    /// Seconds needed to cover 100 units; every reach-time calculation divides the distance by 100
    /// and multiplies by this value.
    /// </summary>
    private float m_fMoveSpeedTime;
    /// <summary>
    /// Speed and reach time are always derived together: reach = dist / 100 * m_fMoveSpeedTime and
    /// speed = dist / reach, so moving at this speed for reach seconds ends exactly on the target.
    /// Example: dist 30, move time 2 gives reach 0.6 s and speed 50 units per second.
    /// </summary>
    private float m_fRunSpeed;
    private float m_fReachTime;
    private float m_fReactionTime;
    /// <summary>
    /// Set just before a throw motion is chosen and read by OnThrow when the ball is launched, so
    /// the power matches the distance band picked in CalcThrowMotion.
    /// </summary>
    private float m_fThrowPower;
    /// <summary>
    /// Timer threshold in seconds: InitDefenseReady draws it between 0.3 and 1.0 for the ready
    /// pose, and OnEnterGMStart sets it from the ball's predicted arrival for the GM catch.
    /// </summary>
    private float m_fRandomTime;
    /// <summary>
    /// Copy of m_fReactionTime that UpdateMoveWait compares with the timer before the player starts
    /// running.
    /// </summary>
    private float m_fCalcReactionTime;
	/// <summary>
	/// Set by OnEnterMoveWait when GameRule.IsBallTrace accepts m_AIStatus2; UpdateMoveWait then
	/// goes to the trace move instead of the position move.
	/// </summary>
	private bool m_bBallTrace;
    /// <summary>
    /// Ball position seen on the previous frame. The catch updates sweep the segment from here to
    /// the current position, so it must be reset to the live ball when a catch state is entered or
    /// the first sweep covers a stale segment.
    /// </summary>
    private Vector3 m_v3PrevBallPos = Vector3.zero;
    /// <summary>
    /// False until the ball has landed while a catch is pending; the frame it turns true the timer
    /// is reset, starting the 4-second timeout in the catch updates.
    /// </summary>
    private bool m_bCatchReady;
    private float m_fRemainTIme;

    public AIDefender()
    {
        
    }

    ~AIDefender()
    {
        
    }
    /// <summary>
    /// Drops the height so that moves and their distance calculations happen on the ground plane.
    /// </summary>
    public void SetTargetPos(Vector3 v3Pos)
    {
        m_v3TargetPos = new Vector3(v3Pos.x, 0.0f, v3Pos.z);
    }
    public void SetStartPos(Vector3 v3Pos)
    {
        m_v3StartPos = v3Pos;
    }
    public Vector3 GetTargetPos()
    {
        return m_v3TargetPos;
    }
    public void SetAIPlayer(AIPlayer aiPlayer)
    {
        m_AIPlayer = aiPlayer;
    }
    public void SetMoveSpeedTime(float fTime)
    {
        m_fMoveSpeedTime = fTime;
    }
    public void SetReactionTime(float fTime)
    {
        m_fReactionTime = fTime;
    }
    public void SetTargetPlayer(AIPlayer aiPlayer)
    {
        m_TargetPlayer = aiPlayer;
    }
    public AIPlayer GetTargetPlayer()
    {
        return m_TargetPlayer;
    }
    public AI_STATUS2 GetAIStatus2()
    {
        return m_AIStatus2;
    }
    public override int GetAIType()
    {
        return (int)AI_TYPE.eAT_DEFENDER;
    }
    public override int EnterAI()
    {
        return 0;
    }
    public override int LeaveAI()
    {
        return 0;
    }
    public override bool Update()
    {
        return false;
    }
    public override bool isComplete()
    {
        return false;
    }
    public override void OnDrawGizmos()
    {
    }
	/// <summary>
	/// The exit handler sees the old status, and the field is updated before the enter handler
	/// runs. An enter handler that calls SetActionStatus therefore exits the status just entered
	/// and leaves the field at the inner status; entering eAAS_POSITION_REACH, for example, ends in
	/// eAAS_WAIT. Nothing skips re-entering the current status, so its enter handler runs again.
	/// </summary>
	public void SetActionStatus(AI_ACTION_STATUS aiAction)
	{
		OnExitAIStatus(m_ActionStatus);
		m_ActionStatus = aiAction;
		OnEnterAIStatus(m_ActionStatus);
	}
	private void PushActionSTatus(AI_ACTION_STATUS aiAction)
	{
		m_NextActionStatus = aiAction;
	}
	private AI_ACTION_STATUS PopActionSttaus()
	{
		AI_ACTION_STATUS ai_action = m_NextActionStatus;
		m_NextActionStatus = AI_ACTION_STATUS.eAAS_NONE;
		return ai_action;
	}

    public AI_ACTION_STATUS GetActionStatus()
    {
        return m_ActionStatus;
    }

	public void SetEnumParameter(int iEnumParam)
	{
		m_iEnumParam = iEnumParam;
	}
	public int GetEnumParameter()
	{
		return m_iEnumParam;
	}

    /// <summary>
    /// Routes a new status to its enter handler. Statuses with no case, such as eAAS_READY_START,
    /// eAAS_READY and the _NEXT statuses, get no enter work, and their setup must be done by the
    /// caller, as InitDefenseReady does.
    /// </summary>
    private void OnEnterAIStatus(AI_ACTION_STATUS aiStatus)
    {
		switch (aiStatus)
		{
			case AI_ACTION_STATUS.eAAS_INITIALIZE : OnEnterInitialize(); break;
			case AI_ACTION_STATUS.eAAS_REPOSITION : OnEnterReposition(); break;
			case AI_ACTION_STATUS.eAAS_CATCHER_WAIT : OnEnterCatcherWait(); break;
			case AI_ACTION_STATUS.eAAS_PITCHER_WAIT : OnEnterPitcherWait(); break;
			case AI_ACTION_STATUS.eAAS_MOVE_WAIT:OnEnterMoveWait(); break;
			case AI_ACTION_STATUS.eAAS_TRACE_MOVE : OnEnterTraceMove(); break;
			case AI_ACTION_STATUS.eAAS_POS_MOVE : OnEnterPosMove(); break;
			case AI_ACTION_STATUS.eAAS_POSITION_REACH_ACTION: OnEnterPosReachAction(); break;
			case AI_ACTION_STATUS.eAAS_MOVE_STOP : OnEnterMoveStop(); break;
			
			case AI_ACTION_STATUS.eAAS_HCATCH_CALC: OnEnterHCatchCalc(); break;
			case AI_ACTION_STATUS.eAAS_HCATCH_WAIT: OnEnterHCatchWait(); break;
			case AI_ACTION_STATUS.eAAS_HCATCH_CAST: OnEnterHCatchCast(); break;
			
			case AI_ACTION_STATUS.eAAS_HCATCH : OnEnterHCatch(); break;
			case AI_ACTION_STATUS.eAAS_HCATCH_DE : OnEnterHCatchDE(); break;
			case AI_ACTION_STATUS.eAAS_HCATCH_MOVE : OnEnterHCatchMove(); break;
			case AI_ACTION_STATUS.eAAS_HCATCH_MOVE_CA : OnEnterHCatchMoveCA(); break;
			case AI_ACTION_STATUS.eAAS_HCATCH_MOVE_AC : OnEnterHCatchMoveAC(); break;
			case AI_ACTION_STATUS.eAAS_HCATCH_MOVE_DE : OnEnterHCatchMoveDE(); break;
			case AI_ACTION_STATUS.eAAS_THROW_CALC: OnEnterThrowCalc(); break;
			case AI_ACTION_STATUS.eAAS_THROW: break;
			case AI_ACTION_STATUS.eAAS_POSITION_REACH: OnEnterPositionReach(); break;
			case AI_ACTION_STATUS.eAAS_WAIT: OnEnterWait(); break;
			case AI_ACTION_STATUS.eAAS_RUN_THROW_START: OnEnterRunThrowStart(); break;
			case AI_ACTION_STATUS.eAAS_RUN_THROW: OnEnterRunThrow(); break;
			case AI_ACTION_STATUS.eAAS_TCATCH_WAIT : OnEnterTCatchWait(); break;
			case AI_ACTION_STATUS.eAAS_TCATCH_CAST : OnEnterTCatchCast(); break;
			case AI_ACTION_STATUS.eAAS_TCATCH: OnEnterTCatch(); break;
			case AI_ACTION_STATUS.eAAS_TAG_CAST:OnEnterTagCast(); break;
			case AI_ACTION_STATUS.eAAS_TAG : OnEnterTag(); break;
			case AI_ACTION_STATUS.eAAS_TAG_END : OnEnterTagEnd(); break;
			case AI_ACTION_STATUS.eAAS_RUN : OnEnterRun(); break;
            case AI_ACTION_STATUS.eAAS_RUNNER_HOLD: OnEnterRunnerHold(); break;
			case AI_ACTION_STATUS.eAAS_BY_HOMERUN: OnEnterByHomeRun(); break;
			case AI_ACTION_STATUS.eAAS_HUSTLE_PLAY: OnEnterHustlePlay(); break;

            case AI_ACTION_STATUS.eAAS_GM_START: OnEnterGMStart(); break;
            case AI_ACTION_STATUS.eAAS_GM_ACTION: OnEnterGMAction(); break;
		}
    }

	/// <summary>
	/// Clears the movement, throw and timer state so that stale targets or speeds from the previous
	/// play cannot leak into the next one. m_iEnumParam, m_fRandomTime and m_bCatchReady keep their
	/// values; each is set again by the path that reads it.
	/// </summary>
	private void OnEnterInitialize()
	{
        m_AIStatus2 = AI_STATUS2.eAS2_NONE;
		m_v3TargetPos = Vector3.zero;
		m_v3StartPos = Vector3.zero;
        m_TargetPlayer = null;
        m_fMoveSpeedTime = 0.0f;
        m_fRunSpeed = 0.0f;
        m_fReachTime = 0.0f;
        m_fReactionTime = 0.0f;
        m_fThrowPower = 0.0f;
        m_fCalcReactionTime = 0.0f;
        m_Timer.Time = 0.0f;
        m_v3PrevBallPos = Vector3.zero;
		m_bBallTrace = false;
	}

	/// <summary>
	/// Teleports the player to the target set by InitReposition and turns them toward the world
	/// origin.
	/// </summary>
	private void OnEnterReposition()
	{
		m_AIPlayer.SetPosition(GetTargetPos());
		m_AIPlayer.LookAt(Vector3.zero, false);
	}

	/// <summary>
	/// Starts the timer for UpdateCatcherWait and turns the catcher's last catch 'AC' motion into
	/// the matching 'DE' motion. Any other last motion is left playing.
	/// </summary>
	private void OnEnterCatcherWait()
	{
        MotionEvent me = m_AIPlayer.GetMotionEvent();
        m_Timer.Active = true;
        switch (me.GetLastMotionType())
        {
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH1_AC: m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH1_DE); break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH2_AC: m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH2_DE); break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH3_AC: m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH3_DE); break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH4_AC: m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH4_DE); break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH5_AC: m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH5_DE); break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH6_AC: m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH6_DE); break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH7_AC: m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH7_DE); break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH8_AC: m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH8_DE); break;
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH9_AC: m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH9_DE); break;
        }
	}

	/// <summary>
	/// None of the listed motions and no other motion changes anything here; the only effect is
	/// switching the timer on.
	/// </summary>
	private void OnEnterPitcherWait()
	{
		MotionEvent me = m_AIPlayer.GetMotionEvent();
		PLAYER_MOTION_TYPE peMotion = me.GetLastMotionType();
		switch (peMotion)
		{
			case PLAYER_MOTION_TYPE.ePMT_P_THROW_END :
			case PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_1 :
			case PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_2 :
			case PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_3 :
			{
				// 그대로
			}
			break;
			default :
			{
			}
			break;
		}
        m_Timer.Active = true;
	}

	/// <summary>
	/// Copies the reaction delay and derives reach time and speed from start and target, which the
	/// caller must have set. When the pursuit kind is a ball trace, this player is registered as
	/// the catching player and the trace flag steers UpdateMoveWait.
	/// </summary>
	private void OnEnterMoveWait()
	{
        m_Timer.Active = true;
        m_fCalcReactionTime = m_fReactionTime;
        float fDist = Vector3.Distance(m_v3StartPos, m_v3TargetPos);
        m_fReachTime = (fDist / 100.0f) * m_fMoveSpeedTime;
        m_fRunSpeed = fDist / m_fReachTime;
		if( GameRule.IsBallTrace( m_AIStatus2 ) )
		{
			m_AIPlayer.GetAIManager().SetCatchingPlayer( m_AIPlayer );
			m_bBallTrace = true;

		}
        // Runs one update at once, so a reaction time that has already been reached moves on
        // without waiting a frame.
        UpdateMoveWait();
	}

    /// <summary>
    /// Plays the stopping motion and moves the player 2.8 units along their facing, so the stop
    /// starts ahead of the run rather than snapping back.
    /// </summary>
    private void OnEnterMoveStop()
    {
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_STOP);
		
		m_AIPlayer.SetPosition( m_AIPlayer.GetGameObject().transform.position + m_AIPlayer.GetGameObject().transform.forward * 2.8f );
    }

	/// <summary>
	/// Faces the target, plays the fast run and places the player once at once, so the first frame
	/// is already on the path.
	/// </summary>
	private void OnEnterTraceMove()
	{
        m_Timer.Active = true;
        m_AIPlayer.LookAt(m_v3TargetPos, false);
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_FAST);
        UpdateTraceMove();
	}

	/// <summary>
	/// Faces the target and shows the player's throw stat as attribute text through the biped
	/// linker before the first position step.
	/// </summary>
	private void OnEnterPosMove()
	{
        m_Timer.Active = true;
        m_AIPlayer.LookAt(m_v3TargetPos, false);
		int iThrow = (int)m_AIPlayer.m_AIPlayerData.CommonThrow();
		string str = string.Format( "송구{0}", iThrow );
		m_AIPlayer.GetBipedLinker().SetAttrText(str);
		UpdatePosMove();
	}

	private void OnEnterPosReachAction()
	{

	}

	/// <summary>
	/// Air, middle and follow traces go straight to eAAS_HCATCH_WAIT. Only the ground trace decides
	/// between waiting for the ball and running to its current spot.
	/// </summary>
	private void OnEnterHCatchCalc()
	{
		switch (m_AIStatus2)
		{
		    case AI_STATUS2.eAS2_FLY_OVER_TRACE: SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_WAIT); break;
            case AI_STATUS2.eAS2_FLY_MIDDLE_TRACE: SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_WAIT); break;
			case AI_STATUS2.eAS2_FLY_UNDER_TRACE: SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_WAIT); break;
			case AI_STATUS2.eAS2_MIDDLE_TRACE: SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_WAIT); break;
			case AI_STATUS2.eAS2_FOLLOW_TRACE: SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_WAIT); break;
			case AI_STATUS2.eAS2_GROUND_TRACE :
				{
					BallPhysics3 bp3 = GlobalData.GetBallPhysic();
					Vector3 v3BallPos = bp3.gameObject.transform.position;
					BallRollItem2 bri = null;
					// A rolling ball more than 3.5 units away is chased: start and target are
					// reset to the player and the ball's ground spot, and reach and speed are
					// derived again. Example: a ball 10 units away starts eAAS_HCATCH_MOVE, one 3
					// units away leaves the player waiting.
					if( bp3.CheckBallisRoll( out bri ) )
					{
						float dist = Vector3.Distance(v3BallPos,m_AIPlayer.GetGameObject().transform.position);
						if( dist > 3.5f )
						{
							m_v3StartPos = m_AIPlayer.GetGameObject().transform.position;
							m_v3TargetPos = new Vector3( v3BallPos.x, 0.0f, v3BallPos.z );

							float fDist = Vector3.Distance(m_v3StartPos, m_v3TargetPos);
							m_fReachTime = (fDist / 100.0f) * m_fMoveSpeedTime;
							m_fRunSpeed = fDist / m_fReachTime;
							m_Timer.Active = true;

							m_AIPlayer.LookAt(m_v3TargetPos, false);

							SetActionStatus( AI_ACTION_STATUS.eAAS_HCATCH_MOVE );
						}
						else
						{
							SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_WAIT);
						}
					}
					else
					{
						// An infielder always waits for a bouncing ball; other fielders run to it
						// only when the bounce reported by CheckBallisBound peaks at 2.5 or lower.
						if( m_AIPlayer.IsInFielder() )
						{
							SetActionStatus( AI_ACTION_STATUS.eAAS_HCATCH_WAIT);
						}
						else
						{
							BallBounceItem2 bbi = null;
							bp3.CheckBallisBound( out bbi );
							float fMaxY = bbi.GetMaxY();

							if( fMaxY <= 2.5f )
							{
								m_v3StartPos = m_AIPlayer.GetGameObject().transform.position;
								m_v3TargetPos = new Vector3( v3BallPos.x, 0.0f, v3BallPos.z );

								float fDist = Vector3.Distance(m_v3StartPos, m_v3TargetPos);
								m_fReachTime = (fDist / 100.0f) * m_fMoveSpeedTime;
								m_fRunSpeed = fDist / m_fReachTime;
								m_Timer.Active = true;

								m_AIPlayer.LookAt(m_v3TargetPos, false);

								SetActionStatus( AI_ACTION_STATUS.eAAS_HCATCH_MOVE );
							}
							else
							{
								SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_WAIT);
							}
							
						}
					}
				}
				break;
		}

	}
	/// <summary>
	/// Plays the defense-wait pose and faces the expected collision point in a fence play,
	/// otherwise the hit ball. The catch-ready flag is cleared so the 4-second timeout starts only
	/// after the ball lands during this wait.
	/// </summary>
	private void OnEnterHCatchWait()
	{
		m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_DEFENSE_WAIT);
		BallPhysics3 bp3 = GlobalData.GetBallPhysic();
		if(m_AIPlayer.IsFensePlay())
		{
			
			Vector3 v3CollPos = Vector3.zero;
			BALL_PHYSICS_STATUS bps = BALL_PHYSICS_STATUS.eBPS_NONE;
			if( bp3.IsCollision( out v3CollPos, out bps ) )
			{
				m_AIPlayer.LookAt(v3CollPos,false);
			}
		}
		else
		{
			m_AIPlayer.LookAt(GlobalData.GetSMHitBall().transform.position,false);
		}
		m_bCatchReady = false;
		UpdateHCatchWait();
	}

	/// <summary>
	/// The cast status has no per-frame work; it passes straight into eAAS_HCATCH, whose enter
	/// handler starts the catch sweep.
	/// </summary>
	private void OnEnterHCatchCast()
	{	
        SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH);
    }
	/// <summary>
	/// Records the ball's current position as the start of the first sweep segment, clears the
	/// timeout flag and tries a catch at once.
	/// </summary>
	private void OnEnterHCatch()
	{
		GameObject hitBall = GlobalData.GetSMHitBall();
		if( hitBall != null )
		{		
			m_v3PrevBallPos = hitBall.transform.position;
		}
		m_bCatchReady = false;
		UpdateHCatch();
	}
	private void OnEnterHCatchMove()
	{
		UpdateHCatchMove();
	}
	private void OnEnterHCatchMoveCA()
	{
		UpdateHCatchMove();
	}
	/// <summary>
	/// Resets the sweep start to the live ball so the first UpdateHCatchMoveAC tests only this
	/// frame's movement.
	/// </summary>
	private void OnEnterHCatchMoveAC()
	{
		GameObject hitBall = GlobalData.GetSMHitBall();
		if( hitBall != null )
		{
			m_v3PrevBallPos = hitBall.transform.position;
		}
		UpdateHCatchMove();
	}
	private void OnEnterHCatchMoveDE()
	{
		UpdateHCatchMove();
	}

	private void OnEnterHCatchDE()
	{
		
	}
	private void OnEnterCatchMove()
	{

	}
	/// <summary>
	/// In the batter scene the AI chooses the receiver; in any other scene the choice comes from
	/// the user through ProcessUserThrowCalc.
	/// </summary>
	private void OnEnterThrowCalc()
	{
		PLAY_SCENE_TYPE igScene = m_AIPlayer.GetAIManager().m_HDLSceneManager.m_PlayType;
		if( igScene == PLAY_SCENE_TYPE.ePST_BATTER )
		{
			ProcessAIThrowCalc();
		}
		else
		{
			ProcessUserThrowCalc();
		}



	}
	private void OnEnterThrow()
	{
	}
	/// <summary>
	/// Passes straight into eAAS_WAIT, so a caller that runs ProcessPositionReach next sees
	/// eAAS_WAIT as the current status.
	/// </summary>
	private void OnEnterPositionReach()
	{
		m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_DEFENSE_WAIT);
		SetActionStatus(AI_ACTION_STATUS.eAAS_WAIT);
    }
	private void OnEnterWait()
	{
	}
	/// <summary>
	/// Faces the base the run heads to, plays the fast run and places the player once at once.
	/// </summary>
	private void OnEnterRunThrowStart()
	{ 
		m_AIPlayer.LookAt( m_v3TargetPos, false);
		m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_FAST);
		UpdateRunThrowStart(); 
	}
	private void OnEnterRunThrow() { }
	private void OnEnterTCatchWait()
	{
		// The player faces the thrower only when one is set; the status itself is left by
		// OnPrepareRecieve once a ball is launched.
		if( m_TargetPlayer != null )
		{
			m_AIPlayer.LookAt(m_TargetPlayer, false);
		}
	}
	private void OnEnterTCatchCast()
	{
		if( m_TargetPlayer != null )
		{
			m_AIPlayer.LookAt(m_TargetPlayer, false);
		}
		SetActionStatus(AI_ACTION_STATUS.eAAS_TCATCH);
	}
	/// <summary>
	/// Faces the thrower, starts the sweep from the thrown ball's position when it exists, clears
	/// the manager's pending throw target and tries a catch at once.
	/// </summary>
	private void OnEnterTCatch()
	{
		if( m_TargetPlayer != null )
		{
			m_AIPlayer.LookAt(m_TargetPlayer, false);
		}
		GameObject throwBall = GlobalData.GetThrowBall2();
		if( throwBall != null )
		{
			m_v3PrevBallPos = throwBall.transform.position;
		}
		m_AIPlayer.GetAIManager().ClearToThrowPlayer();
		m_bCatchReady = false;
		UpdateTCatch();
	}
	private void OnEnterTagCast()
	{
		// Requires a target runner; InitTagCast sets it before entering this status. A catcher
		// plays the blocking motion, any other role the base tag.
		m_AIPlayer.LookAt( GetTargetPlayer().GetGameObject().transform.position, false );
		if(m_AIPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_CATCHER)
		{
			m_AIPlayer.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_BLOCKING_CA);

		}
		else
		{
			m_AIPlayer.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_BASE_TAG_1_CA );
		}
	}
	private void OnEnterTag() 
	{
		UpdateTag();
	}
	private void OnEnterTagEnd() { }
	private void OnEnterRun() { }

    /// <summary>
    /// Plays the pitcher's hold motion for the base of the targeted runner; runners at any other
    /// base role get no motion.
    /// </summary>
    private void OnEnterRunnerHold()
    {
		switch( GetTargetPlayer().GetBaseRole() )
		{
			case AIBASE_PLAYER_ROLE.eABPR_1STBASE : 
				m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_HOLD_1B); 
				break;
			case AIBASE_PLAYER_ROLE.eABPR_2STBASE : 
				m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_HOLD_2B); 
				break;
			case AIBASE_PLAYER_ROLE.eABPR_3STBASE : 
				m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_HOLD_3B); 
				break;
		}
    }

    private void OnEnterByHomeRun()
    {
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_WAIT);
        m_AIPlayer.LookAt(Vector3.zero, false);
    }

	/// <summary>
	/// Moves the player 2.0 units along their facing and picks the slide side from the sign of the
	/// angle between start and target, the same test UpdatePosMove used to time the slide.
	/// </summary>
	private void OnEnterHustlePlay()
	{
		m_AIPlayer.SetPosition( m_AIPlayer.GetGameObject().transform.position + m_AIPlayer.GetGameObject().transform.forward * 2.0f );
		if(PhysicsUtil.XZNormalAngle( m_v3StartPos, m_v3TargetPos ) > 0.0f)
		{
			m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_CA);
		}
		else
		{
			m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_CA);
		}
	}
	/// <summary>
	/// Predicts where the ground ball crosses the player and times the catch. Within 1.0 unit it is
	/// a centre catch with a 0.16 s lead; otherwise the angle's sign picks right or left with a 0.3
	/// s lead. Example: an arrival time of 1.0 gives a threshold of 0.84 for the centre or 0.70 for
	/// a side. With no prediction the threshold is 0, so the action fires on the next update.
	/// </summary>
	private void OnEnterGMStart()
	{
		m_Timer.Active = true;
		BallPhysics3 ballPhysics = GlobalData.GetBallPhysic();
		
		Vector3 v3Collision;
		Vector3 v3Velocity;
		float fCollisionTime;
		float fCollisionZPosTime;
		if( m_AIPlayer.CheckMiddleCatchingGroundBall(ballPhysics, out v3Collision, out v3Velocity, out fCollisionTime, out fCollisionZPosTime ) )
		{
			Vector3 v3BallPos =  ballPhysics.GetPosition(fCollisionZPosTime);
			Vector3 v3PlayerPos = m_AIPlayer.GetPosition();
			float distance = Vector3.Distance(v3BallPos, v3PlayerPos);

			if(distance < 1.0f)
			{
				SetEnumParameter((int)BALL_GM_TYPE.eBGT_CENTER);
				m_fRandomTime = fCollisionZPosTime - 0.16f;
			}
			else
			{
				float fAngle = PhysicsUtil.XZNormalAngle( v3PlayerPos, v3BallPos );
				if( fAngle > 0.0f )
				{
					SetEnumParameter((int)BALL_GM_TYPE.eBGT_RIGHT);			
					m_fRandomTime = fCollisionZPosTime - 0.3f;
				}
				else
				{
					SetEnumParameter((int)BALL_GM_TYPE.eBGT_LEFT);
					m_fRandomTime = fCollisionZPosTime - 0.3f;
				}
			}
		}
		else
		{
			m_fRandomTime = 0.0f;
		}

	}
	/// <summary>
	/// Resets the sweep start to the live ball and plays the line-drive catch motion for the side
	/// chosen in OnEnterGMStart.
	/// </summary>
	private void OnEnterGMAction()
	{
		GameObject hitBall = GlobalData.GetSMHitBall();
		if( hitBall != null )
		{
			m_v3PrevBallPos = hitBall.transform.position;
		}
		BALL_GM_TYPE type = (BALL_GM_TYPE)m_iEnumParam;
		switch( type )
		{
		case BALL_GM_TYPE.eBGT_CENTER : m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE1_CA); break;
		case BALL_GM_TYPE.eBGT_LEFT : m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE3_CA); break;
		case BALL_GM_TYPE.eBGT_RIGHT : m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE2_CA); break;
		}
	}
    
    /// <summary>
    /// Of all the statuses listed, only eAAS_MOVE_WAIT calls a handler; the others have no exit
    /// work.
    /// </summary>
    private void OnExitAIStatus(AI_ACTION_STATUS aiStatus)
    {
		if( m_AIPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_FBMAN )
		{
		}

		switch (aiStatus)
		{
			case AI_ACTION_STATUS.eAAS_MOVE_WAIT: OnExitMoveWait(); break;
			case AI_ACTION_STATUS.eAAS_TRACE_MOVE: break;
			case AI_ACTION_STATUS.eAAS_POS_MOVE: break;
			case AI_ACTION_STATUS.eAAS_HCATCH_CAST: break;
			case AI_ACTION_STATUS.eAAS_HCATCH: break;
			case AI_ACTION_STATUS.eAAS_HCATCH_WAIT: break;
			case AI_ACTION_STATUS.eAAS_HCATCH_MOVE: break;
			case AI_ACTION_STATUS.eAAS_THROW_CALC: break;
			case AI_ACTION_STATUS.eAAS_THROW: break;
			case AI_ACTION_STATUS.eAAS_POSITION_REACH: break;
			case AI_ACTION_STATUS.eAAS_WAIT: break;
		}
    }

	private void OnExitMoveWait()
	{

	}
	private void OnExitMove()
	{

	}
	private void OnExitCatchCast()
	{

	}
	private void OnExitCatch()
	{

	}
	private void OnExitCatchWait()
	{

	}
	private void OnExitCatchMove()
	{

	}
	private void OnExitThrowCalc()
	{

	}
	private void OnExitThrow()
	{

	}
	private void OnExitPositionReach()
	{

	}
	private void OnExitWait()
	{

	}

    /// <summary>
    /// Entry point when the ball is put in play. The pursuit kind is stored first because the enter
    /// handlers reached from here, such as OnEnterMoveWait, read it. Ground-middle and hustle
    /// defense start the GM catch; otherwise the role picks the first status, with a catcher moving
    /// at once only during a steal.
    /// </summary>
    public void ActiveAIStatus(AI_STATUS2 aiStatus)
    {
        m_AIStatus2 = aiStatus;

		if( m_AIStatus2 == AI_STATUS2.eAS2_GROUND_MIDDLE || m_AIStatus2 == AI_STATUS2.eAS2_HUSTLE_DEFENSE)
		{
			SetActionStatus(AI_ACTION_STATUS.eAAS_GM_START);
		}
		else
		{
			switch (m_AIPlayer.GetAIRole())
			{
				case AIPLAYER_ROLE.eAPR_CATCHER :
					if(m_AIPlayer.GetAIManager().GetAIBallStatus() == AI_BALL_STATUS.eABS_STEAL_STATUS)
					{
						SetActionStatus(AI_ACTION_STATUS.eAAS_MOVE_WAIT);
					}
					else
					{
						SetActionStatus(AI_ACTION_STATUS.eAAS_CATCHER_WAIT);
					}
				break;
				case AIPLAYER_ROLE.eAPR_PITCHER:
					SetActionStatus(AI_ACTION_STATUS.eAAS_PITCHER_WAIT);
					break;
				default:
					{
						SetActionStatus(AI_ACTION_STATUS.eAAS_MOVE_WAIT);
					}
				break;
			}
		}

    }

    /// <summary>
    /// Per-frame driver: the timer advances first, then the update for the current status runs.
    /// Statuses without a branch, such as eAAS_THROW, eAAS_TCATCH_WAIT or eAAS_HCATCH_DE, do
    /// nothing per frame and change only when another method, such as a PCMotion callback or an
    /// Init method, sets a new status.
    /// </summary>
    public override void UpdateWithMotion()
    {
        m_Timer.Time += Time.deltaTime;
        if (m_ActionStatus == AI_ACTION_STATUS.eAAS_READY_START)
        {
            UpdateDefenseReadyStart();
        }
        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_CATCHER_WAIT)
        {
            UpdateCatcherWait();
        }
        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_PITCHER_WAIT)
        {
            UpdatePitcherWait();   
        }
		else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_MOVE_WAIT)
        {
            UpdateMoveWait();   
        }
		else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_TRACE_MOVE)
        {
            UpdateTraceMove();   
        }
		else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_POS_MOVE)
        {
            UpdatePosMove();   
        }
		else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_HCATCH_WAIT)
		{
			UpdateHCatchWait();
		}
		else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_HCATCH)
		{
			UpdateHCatch();
		}
		else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_HCATCH_MOVE ||
					m_ActionStatus == AI_ACTION_STATUS.eAAS_HCATCH_MOVE_CA ||
					m_ActionStatus == AI_ACTION_STATUS.eAAS_HCATCH_MOVE_AC ||
					m_ActionStatus == AI_ACTION_STATUS.eAAS_HCATCH_MOVE_DE)
		{
			UpdateHCatchMove();
		}
		else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_TCATCH)
		{
			UpdateTCatch();
		}
		else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_RUN_THROW_START)
		{
			UpdateRunThrowStart();
		}
		else if( m_ActionStatus == AI_ACTION_STATUS.eAAS_WAIT)
		{
			UpateWait();
		}
		else if( m_ActionStatus == AI_ACTION_STATUS.eAAS_TAG )
		{
			UpdateTag();
		}
		else if( m_ActionStatus == AI_ACTION_STATUS.eAAS_RUN )
		{
			UpdateRun();
		}
		else if( m_ActionStatus == AI_ACTION_STATUS.eAAS_GM_START)
		{
			UpdateGMStart();
		}
		else if( m_ActionStatus == AI_ACTION_STATUS.eAAS_GM_ACTION)
		{
			UpdateGMAction();
		}
    }

    public override void OnMotionCompelete(PLAYER_MOTION_TYPE motion)
    {
    }

	/// <summary>
	/// Called from the throw animation. The ball is launched first, then the return motion that
	/// matches the throw variant is played; throw variants not listed get no return motion.
	/// </summary>
	public void PCMotionThrow(PLAYER_MOTION_TYPE motionType)
    {
		OnThrow();
        switch(motionType)
        {
			case PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1 : 	
				m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1_RETURN); 
				break;
			case PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND1 :
				m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND1_RETURN);
				break;
			case PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND2 :
				m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND2_RETURN);
				break;
			case PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND3 :	
				m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND3_RETURN);
				break;
			case PLAYER_MOTION_TYPE.ePMT_D_THROW_FAST1 :	
				m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_FAST1_RETURN); 
				break;
			case PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1 :
				m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1_RETURN);
				break;
			case PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN3 :
				m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN3_RETURN);
				break;
        }
    }

	/// <summary>
	/// Handles the catch motion's 'AC' event by status. During a throw it turns toward the target;
	/// after a hit catch it plays the delay motion and starts the throw decision. The default case
	/// plays the delay motion only outside the batter scene.
	/// </summary>
	public void PCMotionCatchAC(PLAYER_MOTION_TYPE motionType)
    {
        switch (m_ActionStatus)
        {
		    case AI_ACTION_STATUS.eAAS_TAG_CAST: break;
			case AI_ACTION_STATUS.eAAS_THROW:	
			{
				m_AIPlayer.LookAt(GetTargetPos(), true);
			}break;
            case AI_ACTION_STATUS.eAAS_HCATCH_DE:
			{
				CalcDelayMotion( motionType ); 
				InitThrowCalc(); 
			} break;
			case AI_ACTION_STATUS.eAAS_HCATCH_MOVE_AC: CalcDelayMotion( motionType ); break;
			default :
			{
				AIPlayerManager aiManager = m_AIPlayer.GetAIManager();
				if(aiManager.m_HDLSceneManager.m_PlayType != PLAY_SCENE_TYPE.ePST_BATTER)
				{
        			CalcDelayMotion( motionType );
				}
					
			}break;
        }
    }

	/// <summary>
	/// Maps a catch 'AC' motion to its 'DE' follow-up; catch motions not listed keep playing
	/// unchanged.
	/// </summary>
	private void CalcDelayMotion( PLAYER_MOTION_TYPE motion )
	{
		switch( motion )
		{
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_AC : m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_DE); break;
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_AC : m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_DE); break;
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_AC : m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_DE); break;
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN5_AC : m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN5_DE); break;
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN7_AC : m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN7_DE); break;
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_AC : m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_DE); break;
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL4_AC : m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL4_DE); break;
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_AC : m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_DE); break;
		}
	}

	/// <summary>
	/// Handles the catch 'DE' event. The throw-wait pose is played first, and during a throw the
	/// distance band then replaces it with the real throw motion. Waiting players cancel the throw
	/// pose, and players still in a hit-catch state move on to the throw decision.
	/// </summary>
	public void PCMotionCatchDE(PLAYER_MOTION_TYPE motionType)
	{	
		m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_WAIT);
		switch (m_ActionStatus)
		{
			case AI_ACTION_STATUS.eAAS_THROW: 
			case AI_ACTION_STATUS.eAAS_RUN_THROW: 
			{		
				Vector3 v3Target = new Vector3( m_v3TargetPos.x, 0.0f, m_v3TargetPos.z );
				float fDist = Vector3.Distance(m_AIPlayer.GetGameObject().transform.position, v3Target);
				MotionEvent me = m_AIPlayer.GetMotionEvent();
				CalcThrowMotion(me, fDist);
			}break;

			case AI_ACTION_STATUS.eAAS_WAIT : m_AIPlayer.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_THROW_WAIT_CANCEL); break;
			case AI_ACTION_STATUS.eAAS_HCATCH_MOVE_AC :
			case AI_ACTION_STATUS.eAAS_HCATCH_DE:
			{
				InitThrowCalc();
			}break;

		}
	}

	/// <summary>
	/// Holds the player until the timer reaches the reaction delay, then starts either the ball
	/// trace or the position move with the fast run.
	/// </summary>
	private void UpdateMoveWait()
    {
        if (m_Timer.Time >= m_fCalcReactionTime)
        {
			if( m_bBallTrace )
			{
				SetActionStatus( AI_ACTION_STATUS.eAAS_TRACE_MOVE );
			}
			else
			{
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_FAST);
				SetActionStatus( AI_ACTION_STATUS.eAAS_POS_MOVE );
			}
		}
    }

	/// <summary>
	/// Within 1.5 units of a ball that has already hit something, the player plays the running
	/// catch and enters the cast status, which passes on to eAAS_HCATCH.
	/// </summary>
	private void UpdateGroundBallTraceCheck()
	{
		BallPhysics3 bp3 = GlobalData.GetBallPhysic();
		Vector3 v3Player = m_AIPlayer.GetGameObject().transform.position;
		Vector3 v3Ball = bp3.gameObject.transform.position;
		float fDist = Vector3.Distance( v3Player, v3Ball );
		if( 1.5f > fDist )
		{
			if( bp3.IsImpacted() )
			{
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_AC);
				SetActionStatus( AI_ACTION_STATUS.eAAS_HCATCH_CAST );	
			}
		}		
	}


	/// <summary>
	/// Within 5 units of the target the trace becomes a catch move. The timer is not reset, so
	/// UpdateHCatchMove continues the same straight-line path from the same start.
	/// </summary>
	private void UpdateFlyBallUnderTraceCheck()
	{
		float fDist = Vector3.Distance(m_AIPlayer.GetGameObject().transform.position, m_v3TargetPos);
		if( fDist < 5.0f )
		{
			SetActionStatus( AI_ACTION_STATUS.eAAS_HCATCH_MOVE );
		}
	}

    /// <summary>
    /// Position is start + direction * speed * elapsed time. Example: reach 0.6 s and speed 50 put
    /// the player 15 units along at 0.3 s. Once the reach time has passed the player is snapped
    /// onto the target and the catch is decided in eAAS_HCATCH_CALC.
    /// </summary>
    private void UpdateTraceMove()
    {
        if (m_fReachTime >= m_Timer.Time)
        {
            Vector3 v3Dir = m_v3TargetPos - m_v3StartPos;
            v3Dir.Normalize();
            Vector3 v3Pos = m_v3StartPos + v3Dir * m_fRunSpeed * m_Timer.Time;
            m_AIPlayer.SetPosition(v3Pos);
			switch( m_AIStatus2 )
			{
                case AI_STATUS2.eAS2_FLY_OVER_TRACE:
                case AI_STATUS2.eAS2_MIDDLE_TRACE:
				case AI_STATUS2.eAS2_GROUND_TRACE:
				case AI_STATUS2.eAS2_FOLLOW_TRACE:
				{
					UpdateGroundBallTraceCheck();
				}break;
				case AI_STATUS2.eAS2_FLY_MIDDLE_TRACE:
				case AI_STATUS2.eAS2_FLY_UNDER_TRACE:
				{
					UpdateFlyBallUnderTraceCheck();
				}break;
			}
		}
		else
		{
			
			m_AIPlayer.SetPosition(m_v3TargetPos);
            BallPhysics3 bp3 = GlobalData.GetBallPhysic();
            // Without ball physics the player stays on the target in eAAS_TRACE_MOVE and retries
            // on the next frame.
            if (bp3 == null)
            {
                return;
            }
            SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_CALC);
		}
    }
	/// <summary>
	/// Same interpolation as the other moves but with a strict comparison. On arrival a walk run
	/// plays the idle motion, the player is snapped onto the target and waits.
	/// </summary>
	private void UpdateRun()
	{
		if(m_fReachTime > m_Timer.Time)
		{
			Vector3 v3Dir = m_v3TargetPos - m_v3StartPos;
			v3Dir.Normalize();
			Vector3 v3Pos = m_v3StartPos + v3Dir * m_fRunSpeed * m_Timer.Time;
			m_AIPlayer.SetPosition(v3Pos);
		}
		else
		{
			AI_RUN_TYPE type = (AI_RUN_TYPE)m_iEnumParam;

			if( type == AI_RUN_TYPE.eART_WALK )
			{
				m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_WAIT);
			}


			m_AIPlayer.SetPosition(m_v3TargetPos);
			SetActionStatus(AI_ACTION_STATUS.eAAS_WAIT);
		}
	}
	/// <summary>
	/// A tag-out check on the target runner at this player's position, with 0.2 as its last
	/// argument, wins first. Otherwise, once the runner reaches the base, the release motion
	/// matching the block or tag is played, the safe UI is shown, the play is judged and the status
	/// ends in eAAS_TAG_END.
	/// </summary>
	private void UpdateTag()
	{
		Vector3 v3TagPos = m_AIPlayer.GetGameObject().transform.position;
		if( m_AIPlayer.m_AIManager.GetTagOutPossibleRunner(v3TagPos, m_TargetPlayer, 0.2f) )
        {
            m_TargetPlayer.SetTag(true);
            m_AIPlayer.ReportJudge(AI_REPORT.eAR_RUNNER_TAG);
            SetActionStatus(AI_ACTION_STATUS.eAAS_TAG_END);
        }
		else if( m_TargetPlayer.IsBaseReach() ) 
		{
			if(m_AIPlayer.GetMotionEvent().GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_C_BLOCKING_AC)
			{
				m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_BLOCKING_DE);
			}
			else
			{
				m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_BASE_TAG_1_DE);
			}
			m_AIPlayer.m_AIManager.m_HDLSceneManager.ShowSafeUI();
			m_AIPlayer.m_AIManager.JudgePlay(m_AIPlayer);
			SetActionStatus(AI_ACTION_STATUS.eAAS_TAG_END);
		}
		
	}

	/// <summary>
	/// Marks this player as having reached the base. Only the player holding the ball acts further:
	/// in the batter scene it looks for a next throw, otherwise it waits in the force-play pose and
	/// hands control to the user once. Returns true only in that case.
	/// </summary>
	private bool BasePlayerReach()
	{	
		m_AIPlayer.SetBaseReach(true);
		if(GlobalData.GetAttachedPlayer() == m_AIPlayer)
		{
			m_AIPlayer.ReportJudge( AI_REPORT.eAR_BASE_REACH );
			AIPlayerManager aiPlayerManager = m_AIPlayer.GetAIManager();
			PLAY_SCENE_TYPE igScene = aiPlayerManager.m_HDLSceneManager.m_PlayType;
			if( igScene == PLAY_SCENE_TYPE.ePST_BATTER )
			{
				bool bTag = SearchThrowPlayer();
				if( !bTag )
				{
					SetActionStatus(AI_ACTION_STATUS.eAAS_WAIT);
					m_AIPlayer.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_FORCE_PLAY_TAG_1 );
				}
			}
			else
			{
				SetActionStatus(AI_ACTION_STATUS.eAAS_WAIT);
				if( aiPlayerManager.m_BaseRunnerManager.IsEmptyRunner() )
				{
					m_AIPlayer.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_FORCE_PLAY_TAG_1 );
				}
				else
				{
					m_AIPlayer.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_FORCE_PLAY_TAG );
				}
				
				if( !m_AIPlayer.IsInputWait() )
				{
					aiPlayerManager.m_HDLSceneManager.OnEnterUserControlWait();
					m_AIPlayer.SetInputWait(true);
				}
			}	
			return true;
		}	
		return false;
	}

	/// <summary>
	/// Runs after a move ends on its target. A base player holding the ball tags a runner heading
	/// to that base, or settles through BasePlayerReach. A player marked as a pending receiver now
	/// faces the thrower and waits for or catches the throw; anyone else tags a runner or just
	/// waits.
	/// </summary>
	public void ProcessPositionReach()
	{
		if( GameRule.IsBasePlayer( m_AIPlayer.GetBaseRole() ) )
		{
			AIPlayer aiFBrzner = null;
			AIPlayerManager aiPlayerManager = m_AIPlayer.GetAIManager();
			if(	GlobalData.GetAttachedPlayer() == m_AIPlayer &&
				aiPlayerManager.m_BaseRunnerManager.IsRunningPlayer( m_AIPlayer.GetBaseRole(), out aiFBrzner ) )
			{
				InitTagCast(aiFBrzner);
				return;
			}
			else if( BasePlayerReach() )
			{
				return;
			}
		}

		if( m_AIPlayer.IsReceivePlayer() )
		{
			// The pending-receiver flag is cleared here, and the thrower is read beforehand,
			// because the flag set in SetReceivePlayer is how a throw that arrived before the
			// player reached the base is picked up.
			Vector3 v3Pos = m_AIPlayer.GetThrowPlayer().GetGameObject().transform.position;
			m_AIPlayer.SetReceivePlayer(false, null);
			m_AIPlayer.LookAt( v3Pos, false );
			m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_DEFENSE_WAIT);
			SetTargetPlayer(m_AIPlayer.GetThrowPlayer());
			if( GlobalData.GetThrowBall2() == null )
			{
				SetActionStatus(AI_ACTION_STATUS.eAAS_TCATCH_WAIT);
			}
			else
			{
				SetActionStatus(AI_ACTION_STATUS.eAAS_TCATCH);
			}
		}
		else
		{
			AIPlayer aiFBrzner = null;
			AIPlayerManager aiPlayerManager = m_AIPlayer.GetAIManager();
			if( 
				GlobalData.GetAttachedPlayer() == m_AIPlayer &&
				aiPlayerManager.m_BaseRunnerManager.IsRunningPlayer( m_AIPlayer.GetBaseRole(), out aiFBrzner ) )
			{
				InitTagCast(aiFBrzner);
			}
			else
			{
				SetActionStatus(AI_ACTION_STATUS.eAAS_WAIT);
			}
			
		}
	}

    /// <summary>
    /// Catches when the ball is strictly inside the given range. A fly catch is reported only for a
    /// fly or middle-fly ball, then the catch sound, the catch and the glove attachment follow.
    /// </summary>
    private bool ProcessHCatch(float catchRange, float ballDist, Vector3 ballPos)
    {
		if( catchRange > ballDist )
		{
			AIPlayerManager aiManager = m_AIPlayer.GetAIManager();
			if( aiManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FLY_STATUS ||
				aiManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_MIDDLE_FLY_STATUS )
			{
				m_AIPlayer.ReportJudge( AI_REPORT.eAR_FLY_CATCH );
			}
			GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_DEFENCECATCH );
			m_AIPlayer.CatchHitBall();
			GlobalData.SetAttachBall2Glove( m_AIPlayer, m_AIPlayer.IsLeftDepender() );
			return true;
		}
		return false;
    }

	/// <summary>
	/// Plays the catch 'AC' motion that follows the 'CA' motion already playing, or one chosen from
	/// the catch height, then enters eAAS_HCATCH_DE to wait for the motion events.
	/// </summary>
	private void ProcessAfterCatch(Vector3 ballPos)
	{
		MotionEvent me = m_AIPlayer.GetMotionEvent();
		switch (me.GetLastMotionType())
		{
			// 대쉬의 N_N형태는 딜레이 모션 없음.
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_AC: break;

			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_CA : 
				m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_AC); 
				break;
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL4_CA : 
				m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL4_AC); 
				break; 
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_CA : 
				m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_AC); 
				break;
			default :
			{
				m_AIPlayer.PlayAnimation( CalcCatchMotion( ballPos ) );
			}break;
		}
		SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_DE);
	}

	/// <summary>
	/// Catch test against the hit ball each frame. When the ball moved farther than the jump catch
	/// height since the last frame, points every 0.1 units along that segment are tested so a fast
	/// ball cannot pass through the glove between frames.
	/// </summary>
	private void UpdateHCatch()
	{
		
		GameObject hitBall = GlobalData.GetSMHitBall();
		if( hitBall == null )
		{
			return;
		}
		Vector3 v3BallPos = hitBall.transform.position;

		Vector3 v3PlayerPos = m_AIPlayer.GetGameObject().transform.position;
		float fCatchHeight = m_AIPlayer.GetJumpCatchHeight();
		float fBallDist = Vector3.Distance(m_v3PrevBallPos, v3BallPos);
		if(fCatchHeight < fBallDist)
		{
			Vector3 v3BallDir = v3BallPos - m_v3PrevBallPos;
			// Example: with catch height 1.2 and a 3.0-unit move the loop tests about 29 points,
			// from 0.1 to just under 3.0, each against the 1.2 range.
			for(float fVarDist = 0.1f; fVarDist < fBallDist; fVarDist +=0.1f)
			{
				Vector3 v3Var = m_v3PrevBallPos + Vector3.Normalize(v3BallDir ) * fVarDist;
				float fDist = Vector3.Distance(v3PlayerPos, v3Var);
				if(ProcessHCatch(fCatchHeight, fDist, v3Var))
				{
					ProcessAfterCatch(v3Var);
					return;
				}
			}
		}
		else
		{
            float fDist = Vector3.Distance(v3PlayerPos, v3BallPos);
            // A slow ball is tested only at its current position, with a range 0.5 larger than the
            // sweep uses.
            fCatchHeight = m_AIPlayer.GetJumpCatchHeight() + 0.5f;
			if(ProcessHCatch(fCatchHeight, fDist, v3BallPos))
			{			
				ProcessAfterCatch(v3BallPos);
				return;			
			}
		}

		// The sweep start moves to the current ball only when no catch happened, so the next frame
		// covers the next segment.
		m_v3PrevBallPos = v3BallPos;
		BallPhysics3 bp3 = GlobalData.GetBallPhysic();
		// Once the ball has landed, the first frame arms the timeout and resets the timer. If the
		// ball is still not caught 4 seconds later the scene manager adjusts the forced runners
		// and the timer restarts, so this repeats every 4 seconds.
		if(bp3.IsImpacted())
		{
			if(m_bCatchReady)
			{
				if(m_Timer.Time > 4.0f)
				{
					m_Timer.Time = 0.0f;
					Debug.LogWarning(" 잡을수가 없어서 스킵~");			
					m_AIPlayer.GetAIManager().m_HDLSceneManager.AdjustForceRunner();		
				}
			}
			else
			{
				m_bCatchReady = true;
				m_Timer.Time = 0.0f;
			}
		}
	}

	/// <summary>
	/// Decides when a running player starts the catch motion. The distance to the target is
	/// computed first and replaced by the distance to the ball for a ground trace.
	/// </summary>
	private void CheckHCatchMoveCA()
	{

		Vector3 v3PlayerPos = m_AIPlayer.GetGameObject().transform.position;
		float dist = Vector3.Distance(m_v3TargetPos,v3PlayerPos);
		switch( m_AIStatus2 )
		{
		case AI_STATUS2.eAS2_GROUND_TRACE :
		{
			BallPhysics3 bp3 = GlobalData.GetBallPhysic();
			dist = Vector3.Distance(bp3.gameObject.transform.position, v3PlayerPos);
			// Within 2.38 units of a ground ball: a rolling ball gets the low running catch; a
			// bouncing ball higher than 1.2 gets the high one, otherwise the low one.
			if( dist <= 2.38f )
			{	
				BallRollItem2 bri = null;
				if( bp3.CheckBallisRoll(out bri) )
				{
					m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_AC);
					SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_MOVE_AC);
				}
				else
				{
					float fHeigth = bp3.gameObject.transform.position.y;
					if( fHeigth > 1.2f )
					{
						m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_AC);
					}
					else
					{
						m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_AC);
					}
					SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_MOVE_AC);
				}
			}
		}break;
		case AI_STATUS2.eAS2_FLY_UNDER_TRACE:
		{
			Vector3 v3Next = v3PlayerPos + m_AIPlayer.GetGameObject().transform.forward * 5.0f;
			BallPhysics3 bp3 = GlobalData.GetBallPhysic();

			// The angle comes from PhysicsUtil.XZNormalAngle over the player's position and a
			// point 5 units ahead along the facing; beyond plus or minus 30 degrees one catch
			// motion is used, otherwise another.
			float fAngle = PhysicsUtil.XZNormalAngle(v3PlayerPos, v3Next);
			float motionTime = 0.0f;
			float fRemainTIme = 0.0f;
			if( fAngle > 30.0f || fAngle < -30.0f )
			{
				motionTime = m_AIPlayer.GetMotionTime( PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_AC );
				// Time left = impact time minus the catch motion's length minus the ball's current
				// action time. Example: impact 2.0, motion 0.5, action 1.6 gives -0.1, so the
				// catch starts now and the player snaps onto the target.
				fRemainTIme = bp3.GetImpactTime(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT) - motionTime - bp3.GetActionTime();
				if(fRemainTIme <= 0.0f)
				{
					m_AIPlayer.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_AC );
					m_AIPlayer.SetPosition(m_v3TargetPos);
					SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_MOVE_AC);
				}
				else if( dist <= 1.64f )
				{
					m_AIPlayer.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_AC );
					m_AIPlayer.SetPosition(m_v3TargetPos);
					SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_MOVE_AC);
				}
			}
			else
			{
				motionTime = m_AIPlayer.GetMotionTime( PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_AC );
				fRemainTIme = bp3.GetImpactTime(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT) - motionTime - bp3.GetActionTime();
				if(fRemainTIme <= 0.0f)
				{
					m_AIPlayer.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_AC );
					m_AIPlayer.SetPosition(m_v3TargetPos);
					SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_MOVE_AC);
				}
			}
		}break;
		case AI_STATUS2.eAS2_FLY_MIDDLE_TRACE:
		{
			// A middle fly starts its catch only within 1.67 units of the target, with the player
			// snapped onto it.
			if( dist <= 1.67f )
			{
				m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN5_AC);
				m_AIPlayer.SetPosition(m_v3TargetPos);
				SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_MOVE_AC);
			}
		}break;
		}
	}

	/// <summary>
	/// The same sweep as UpdateHCatch for a catch started on the run, but a successful catch
	/// changes no status here; the motion events then lead to the throw decision.
	/// </summary>
	private void UpdateHCatchMoveAC()
	{
		if( GlobalData.GetSMHitBall() == null )
		{
			return;
		}

		Vector3 v3BallPos = GlobalData.GetSMHitBall().transform.position;
		Vector3 v3PlayerPos = m_AIPlayer.GetGameObject().transform.position;
		float fCatchHeight = m_AIPlayer.GetJumpCatchHeight();
		float fBallDist = Vector3.Distance(m_v3PrevBallPos, v3BallPos);
		if(fCatchHeight < fBallDist)
		{
			Vector3 v3BallDir = v3BallPos - m_v3PrevBallPos;
			for(float fVarDist = 0.1f; fVarDist < fBallDist; fVarDist +=0.1f)
			{
				Vector3 v3Var = m_v3PrevBallPos + Vector3.Normalize(v3BallDir ) * fVarDist;
				float fDist = Vector3.Distance(v3PlayerPos, v3Var);
				if(ProcessHCatch(fCatchHeight, fDist, v3Var))
				{
					return;
				}
			}
		}
		else
		{
            float fDist = Vector3.Distance(v3PlayerPos, v3BallPos);
            fCatchHeight = m_AIPlayer.GetJumpCatchHeight() + 0.5f;
			if(ProcessHCatch(fCatchHeight, fDist, v3BallPos))
			{			
				return;			
			}
		}
		m_v3PrevBallPos = v3BallPos;
	}



	/// <summary>
	/// During the catch move the player follows the line until the reach time, then stays on the
	/// target, and the catch start is checked in both cases. eAAS_HCATCH_MOVE_CA and _DE reach this
	/// method from UpdateWithMotion but have no case, so they do nothing per frame.
	/// </summary>
	private void UpdateHCatchMove()
	{
		switch( m_ActionStatus )
		{
			case AI_ACTION_STATUS.eAAS_HCATCH_MOVE:
			{
				if( m_fReachTime >= m_Timer.Time )
				{
					Vector3 v3Dir = m_v3TargetPos - m_v3StartPos;
					v3Dir.Normalize();
					Vector3 v3Pos = m_v3StartPos + v3Dir * m_fRunSpeed * m_Timer.Time;
					m_AIPlayer.SetPosition(v3Pos);
					CheckHCatchMoveCA();
				}
				else
				{
					m_AIPlayer.SetPosition(m_v3TargetPos);
					CheckHCatchMoveCA();
				}
			}break;
			case AI_ACTION_STATUS.eAAS_HCATCH_MOVE_AC: UpdateHCatchMoveAC(); break;
		}
	}

	/// <summary>
	/// Catches a thrown ball strictly inside the range. The motion is picked by ball height against
	/// m_fHeigth, with base players using the base-catch set. Example: with height 1.8, a ball at
	/// 2.0 gets the top motion, 1.0 the middle one and 0.5 the low one. A base catch is reported
	/// for every catch.
	/// </summary>
	public bool ProcessThrowBallCatch(float catchRange, float ballDist, Vector3 ballPos)
    {
		if( catchRange > ballDist )
		{
			if( m_AIPlayer.GetBaseRole() == AIBASE_PLAYER_ROLE.eABPR_NONE )
			{
				if( m_AIPlayer.m_fHeigth < ballPos.y )
				{
					m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_AC);
				}
				else if( m_AIPlayer.m_fHeigth * 0.5f < ballPos.y )
				{
					m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL4_AC);
				}
				else 
				{
					m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_AC);
				}
			}
			else
			{
				if( m_AIPlayer.m_fHeigth < ballPos.y )
				{
					m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_BASECATCH_NORMAL1_AC);
				}
				else if( m_AIPlayer.m_fHeigth * 0.5f < ballPos.y )
				{
					m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_BASECATCH_NORMAL2_AC);
				}
				else 
				{
					m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_BASECATCH_NORMAL3_AC);
				}
			}
			
			GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_DEFENCECATCH );
			m_AIPlayer.ReportJudge( AI_REPORT.eAR_BASE_CATCH );
			GlobalData.SetAttachBall2Glove( m_AIPlayer, m_AIPlayer.IsLeftDepender() );
			
			return true;
		}
		return false;
    }

	/// <summary>
	/// Catch test for a thrown ball with a fixed 2.0 range. When the ball moved more than 2.0 since
	/// the last frame the segment is swept in 0.1-unit steps, as in UpdateHCatch.
	/// </summary>
	private void UpdateTCatch()
	{
		if( GlobalData.GetThrowBall2() == null )
		{
			return;
		}

		Vector3 v3BallPos = GlobalData.GetThrowBall2().transform.position;
		Vector3 v3PlayerPos = m_AIPlayer.GetGameObject().transform.position;

		float fBallDist = Vector3.Distance(m_v3PrevBallPos, v3BallPos);
		if(2.0f < fBallDist)
		{

			Vector3 v3BallDir = v3BallPos - m_v3PrevBallPos;
			for(float fVarDist = 0.1f; fVarDist < fBallDist; fVarDist +=0.1f)
			{
				Vector3 v3Var = m_v3PrevBallPos + Vector3.Normalize(v3BallDir ) * fVarDist;


                // The sample point is lifted to the player's height, so only horizontal distance
                // counts and a throw passing high or low can still be caught.
                Vector3 v3PlayTargetPos = new Vector3(v3Var.x, v3PlayerPos.y, v3Var.z);
				float fDist = Vector3.Distance(v3PlayerPos, v3PlayTargetPos);
				if(ProcessThrowBallCatch(2.0f, fDist, v3Var))
				{			
					// If the status is eAAS_TAG_CAST at this point, it is kept; otherwise the
					// catch leads to the throw decision.
					if(m_ActionStatus != AI_ACTION_STATUS.eAAS_TAG_CAST)
					{
						SetActionStatus(AI_ACTION_STATUS.eAAS_THROW_CALC);
					}
					return;			
				}
			}
		}
		else
		{
            Vector3 v3PlayTargetPos = new Vector3(v3BallPos.x, v3PlayerPos.y, v3BallPos.z);
			float fDist = Vector3.Distance(v3PlayerPos, v3PlayTargetPos);
			if(ProcessThrowBallCatch(2.0f, fDist, v3BallPos))
			{			
				if(m_ActionStatus != AI_ACTION_STATUS.eAAS_TAG_CAST)
				{
					SetActionStatus(AI_ACTION_STATUS.eAAS_THROW_CALC);
				}
				return;			
			}

		}
		
		// Same 4-second timeout as UpdateHCatch, measured once the thrown ball has hit something.
		BallPhysics3 bp3 = GlobalData.GetThrowBall2().GetComponent<BallPhysics3>();
		if(bp3.IsImpacted())
		{
			if(m_bCatchReady)
			{
				if(m_Timer.Time > 4.0f)
				{
					m_Timer.Time = 0.0f;
					Debug.LogWarning(" 잡을수가 없어서 스킵~");			
					m_AIPlayer.GetAIManager().m_HDLSceneManager.AdjustForceRunner();		
				}
			}
			else
			{
				m_bCatchReady = true;
				m_Timer.Time = 0.0f;
			}
		}
		m_v3PrevBallPos = v3BallPos;
	}

	/// <summary>
	/// Throw motion chosen for an infielder during a run-throw: under 5 units a standing throw, 5
	/// up to 12 a running throw, and anything else, including a distance of exactly 0, the long
	/// standing throw.
	/// </summary>
	private void CalcRunThrowMotion(MotionEvent me, float fDist)
	{	
		m_fThrowPower = m_AIPlayer.GetThrowPower();
		if(fDist > 0.0f && fDist < 5.0f)
		{
			m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND2);
		}
		else if(fDist >= 5.0f && fDist < 12.0f)
		{
			m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN3);
		}
		else
		{
			m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND3);
		}
	}
	private void CalcMotionDirection(MotionEvent me)
	{
		switch (me.GetLastMotionType())
		{
			case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_AC:
				m_AIPlayer.LookAt(m_TargetPlayer, false);
				break;
			default:
				m_AIPlayer.LookAt(m_TargetPlayer, true);
				break;
		}
	}
	/// <summary>
	/// Chooses the throw after a running catch from the fielder's and receiver's roles. A third
	/// baseman throwing to short, second or first, and a shortstop throwing to first while facing
	/// beyond plus or minus 160 degrees, throw on the run; all other cases turn first and queue the
	/// moving throw.
	/// </summary>
	private void CalcThrowRun1AC()
	{
		AIPLAYER_ROLE ai_role = m_AIPlayer.GetAIRole();
		if( ai_role == AIPLAYER_ROLE.eAPR_TBMAN )
		{
			if(m_TargetPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SSMAN || 
				m_TargetPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SBMAN  ||
				m_TargetPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_FBMAN )
			{
				m_AIPlayer.LookAt(m_TargetPlayer, false);
				m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1);
			}
			else
			{
				m_AIPlayer.LookAt(m_TargetPlayer, true);
				m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1);
			}
		}
		else if( ai_role == AIPLAYER_ROLE.eAPR_SSMAN )
		{		
			if(m_TargetPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_FBMAN)
			{
				Vector3 v3Start = m_AIPlayer.GetGameObject().transform.position;
				Vector3 v3Next = v3Start + m_AIPlayer.GetGameObject().transform.forward * 5.0f;
				float fAngle = PhysicsUtil.XZNormalAngle(v3Start,v3Next);
				if( 160.0f < fAngle || fAngle < -160.0f)
				{
					m_AIPlayer.LookAt(m_TargetPlayer, false);
					m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1);
				}
				else
				{
					m_AIPlayer.LookAt(m_TargetPlayer, true);
					m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1);		
				}
			}
			else
			{
				m_AIPlayer.LookAt(m_TargetPlayer, true);
				m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1);	
			}		
		}
		else
		{
			m_AIPlayer.LookAt(m_TargetPlayer, true);
			m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1);
		}
	}
	/// <summary>
	/// Same role rules for the delay motion, but decided by how far the current animation has
	/// played, time divided by length. Example: 0.3 of 1.5 s gives 0.2, which is not below 0.2, so
	/// the given motion plays instead of the running throw. When nothing is playing the player
	/// turns first and plays the given motion.
	/// </summary>
	private void CalcThrowRun1DE(MotionEvent me, PLAYER_MOTION_TYPE motionType)
	{
		AIPLAYER_ROLE ai_role = m_AIPlayer.GetAIRole();
		string strCurMotion = me.GetLastMotion().ToString();
		AnimationState animState = m_AIPlayer.GetGameObject().animation[strCurMotion];
		float fCurTime = animState.time / animState.length;
		if( me.IsPlaying() )
		{
			if( ai_role == AIPLAYER_ROLE.eAPR_TBMAN )
			{
				if(m_TargetPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SSMAN || 
					m_TargetPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SBMAN  ||
					m_TargetPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_FBMAN )
					{
					if( fCurTime < 0.2f )
					{
						m_AIPlayer.LookAt(m_TargetPlayer, false);
						m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1);
					}
					else
					{
						m_AIPlayer.LookAt(m_TargetPlayer, false);
						m_AIPlayer.PlayAnimation(motionType);
					}
				}
				else
				{
					m_AIPlayer.LookAt(m_TargetPlayer, false);
					m_AIPlayer.PlayAnimation(motionType);
				}
				
			}
			else if( ai_role == AIPLAYER_ROLE.eAPR_SSMAN )
			{		
				if(m_TargetPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_FBMAN)
				{
					if( fCurTime < 0.2f )
					{
						m_AIPlayer.LookAt(m_TargetPlayer, false);
						m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1);
					}
					else
					{
						m_AIPlayer.LookAt(m_TargetPlayer, false);
						m_AIPlayer.PlayAnimation(motionType);
					}
				}
				else
				{
					m_AIPlayer.LookAt(m_TargetPlayer, false);
					m_AIPlayer.PlayAnimation(motionType);
				}
			}
			else
			{
				m_AIPlayer.LookAt(m_TargetPlayer, false);
				m_AIPlayer.PlayAnimation(motionType);
			}
		}
		else
		{
			m_AIPlayer.LookAt(m_TargetPlayer, true);
			m_AIPlayer.PlayAnimation(motionType);
		}
	}

	/// <summary>
	/// Straight-line distance from the player to the current target, height included.
	/// </summary>
	public float CalcTargetDist()
	{
		return Vector3.Distance(m_AIPlayer.GetGameObject().transform.position, m_v3TargetPos);
	}

	/// <summary>
	/// Picks the throw motion by distance. The limits from AIConstantsDataReader are tested in
	/// order step, strong, weak, and the first one the distance meets wins. The step band uses the
	/// step throw power, all others the normal power. Inside each band the last catch motion
	/// decides whether the throw follows directly, is queued after the catch's 'DE' motion, or is
	/// the running throw for infielders.
	/// </summary>
	private void CalcThrowMotion(MotionEvent me, float fDist)
	{
		AIConstantsDataReader aiConstData = GlobalData.GetLevelManager().m_AIConstantsData;

		if( fDist >= aiConstData.GetData(AI_CONSTATNTS.eAIC_STEPTHROWLIMIT) )
		{
			m_fThrowPower = m_AIPlayer.GetStepThrowPower();			
			switch (me.GetLastMotionType())
			{
				case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_AC: CalcThrowRun1AC();break;
				case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_DE: CalcThrowRun1DE(me, PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1); break;
				case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_AC:
				{
					if(m_AIPlayer.IsInFielder())
					{
						m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1);
					}
					else
					{

						m_AIPlayer.LookAt(m_TargetPlayer, true);
						m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_DE);
						m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1);
					}
				}
				break;
				case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_AC:
				{
					if(m_AIPlayer.IsInFielder())
					{
						m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1);
					}
					else
					{
						m_AIPlayer.LookAt(m_TargetPlayer, true);
						m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_DE);
						m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1);
					}
				}
				break;
				case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_AC:
				{
					m_AIPlayer.LookAt(m_TargetPlayer, true);
					m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_DE);
					m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1);
				}break;
				default:
				{
					m_AIPlayer.LookAt(m_TargetPlayer, true);
					if( m_AIPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_CATCHER )
					{
						m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND3);
					}
					else
					{
						m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1);
					}
				}break;
			}
		}
		else if( fDist >= aiConstData.GetData(AI_CONSTATNTS.eAIC_STRONGTHROWLIMIT) )
		{
			m_fThrowPower = m_AIPlayer.GetThrowPower();
			switch (me.GetLastMotionType())
			{
				case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_AC: CalcThrowRun1AC(); break;
				case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_DE: 
				{
					CalcThrowRun1DE(me, PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND3);
				}
				break;
				case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_AC:
				{
					if(m_AIPlayer.IsInFielder())
					{
						m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1);
					}
					else
					{

						m_AIPlayer.LookAt(m_TargetPlayer, true);
						m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_DE);
						m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND3);
					}
				}
				break;
				case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_AC:
				{
					if(m_AIPlayer.IsInFielder())
					{
						m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1);
					}
					else
					{
						m_AIPlayer.LookAt(m_TargetPlayer, true);
						m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_DE);
						m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND3);
					}
				}
				break;
				case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_AC:
				{
					m_AIPlayer.LookAt(m_TargetPlayer, true);
					m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_DE);
					m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND3);
				}break;
				default:
				{
					m_AIPlayer.LookAt(m_TargetPlayer, true);
					m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND3);
				}break;
			}
		}
		else if( fDist >= aiConstData.GetData(AI_CONSTATNTS.eAIC_WEAKTHROWLIMIT) )
		{
			m_fThrowPower = m_AIPlayer.GetThrowPower();
			switch (me.GetLastMotionType())
			{
				case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_AC: CalcThrowRun1AC(); break;
				case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_DE:
				{
					CalcThrowRun1DE(me, PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND2);
				} break;
				case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_AC:
				{
					if(m_AIPlayer.IsInFielder())
					{
						m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1);
					}
					else
					{
						m_AIPlayer.LookAt(m_TargetPlayer, true);
						m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_DE);
						m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND2);
					}
				}
				break;
				case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_AC:
				{
					if(m_AIPlayer.IsInFielder())
					{
						m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1);
					}
					else
					{
						m_AIPlayer.LookAt(m_TargetPlayer, true);
						m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_DE);
						m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND2);
					}
				}
				break;
				case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_AC:
				{
					m_AIPlayer.LookAt(m_TargetPlayer, true);
					m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_DE);
					m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND2);
				}break;
				default:
				{
					m_AIPlayer.LookAt(m_TargetPlayer, true);
					m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND2);
				}break;
			}
		}
		else
		{
			m_fThrowPower = m_AIPlayer.GetThrowPower();
			switch (me.GetLastMotionType())
			{
				case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_AC: CalcThrowRun1AC(); break;
				case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_DE: 
				{
					CalcThrowRun1DE(me, PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND1);
				}
				break;
				case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_AC:
				{
					if(m_AIPlayer.IsInFielder())
					{
						m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1);
					}
					else
					{
						m_AIPlayer.LookAt(m_TargetPlayer, true);
						m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_DE);
						m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND1);
					}
				}
				break;
				case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_AC:
				{
					if(m_AIPlayer.IsInFielder())
					{
						m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1);
					}
					else
					{
						m_AIPlayer.LookAt(m_TargetPlayer, true);
						m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_DE);
						m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND1);
					}
				}
				break;
				case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_AC:
				{
					m_AIPlayer.LookAt(m_TargetPlayer, false);
					m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_DE);
					m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND1);
				}break;
				default:
				{
					m_AIPlayer.LookAt(m_TargetPlayer, false);
					m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND1);
				}break;
			}
		}
	}

	/// <summary>
	/// Moves the player toward the target. A hustle trace starts the slide once the ball's
	/// remaining time to the target's z falls within 70% of the slide motion; example: a 1.0 s
	/// slide starts when 0.7 s or less remain.
	/// </summary>
	private void UpdatePosMove()
    {
        if (m_fReachTime > m_Timer.Time)
        {
            Vector3 v3Dir = m_v3TargetPos - m_v3StartPos;
            v3Dir.Normalize();
            Vector3 v3Pos = m_v3StartPos + v3Dir * m_fRunSpeed * m_Timer.Time;
            m_AIPlayer.SetPosition(v3Pos);


			float fDist = 0.0f;
			if( m_AIStatus2 == AI_STATUS2.eAS2_HUSTLE_TRACE )
			{
				BallPhysics3 ballPhysic = GlobalData.GetBallPhysic();
				float zTime = ballPhysic.GetZPosTime(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, m_v3TargetPos.z);
				PLAYER_MOTION_TYPE pType = PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_CA;
				if( PhysicsUtil.XZNormalAngle( m_v3StartPos, m_v3TargetPos ) > 0.0f )
				{
					pType = PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_CA;
				}
				else
				{
					pType = PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_CA; 
				}
				float fMotionTime = m_AIPlayer.GetMotionTime(pType) * 0.7f;
				if(zTime - ballPhysic.GetActionTime() <= fMotionTime)
				{
					SetActionStatus(AI_ACTION_STATUS.eAAS_HUSTLE_PLAY);	
				}
			}
			else if( m_AIStatus2 == AI_STATUS2.eAS2_POSITION_TRACE || m_AIStatus2 == AI_STATUS2.eAS2_BACKUP_TRACE || m_AIStatus2 == AI_STATUS2.eAS2_RELAY_TRACE )
			{
					// Position, backup and relay runners that neither hold the ball nor cover a
					// base stop early between 1.5 and 3.16 units from the target: they are snapped
					// onto it, play the stop and wait in eAAS_POSITION_REACH_ACTION until
					// CheckBaseManReachAction finishes the arrival.
					if(	GlobalData.GetAttachedPlayer() != m_AIPlayer &&
						m_AIPlayer.GetBaseRole() == AIBASE_PLAYER_ROLE.eABPR_NONE )
					{
                        fDist = Vector3.Distance(m_AIPlayer.GetGameObject().transform.position, m_v3TargetPos);
						if(fDist > 1.5f && fDist < 3.16f)
						{
							m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_STOP);
							m_AIPlayer.SetPosition(m_v3TargetPos);
							SetActionStatus(AI_ACTION_STATUS.eAAS_POSITION_REACH_ACTION);
						}
					}
			}
        }
        else
        {
			
			// On arrival the player is snapped onto the target. eAAS_POSITION_REACH passes on to
			// eAAS_WAIT before ProcessPositionReach chooses what comes next.
			m_AIPlayer.SetPosition(m_v3TargetPos);
			SetActionStatus(AI_ACTION_STATUS.eAAS_POSITION_REACH);
			ProcessPositionReach();
        }
    }

	/// <summary>
	/// Height band for a catch: above the player's height, above half of it, or lower. Example:
	/// with height 1.8, a catch at 1.2 gives the middle motion.
	/// </summary>
	private PLAYER_MOTION_TYPE CalcCatchMotion(Vector3 v3CatchPos)
	{
		if( m_AIPlayer.m_fHeigth < v3CatchPos.y)
		{
			return PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_AC;
		}
		else if( m_AIPlayer.m_fHeigth * 0.5f < v3CatchPos.y)
		{
			return PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL4_AC;
		}

		return PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_AC;
	}
	/// <summary>
	/// Picks the moment and motion for a stationary catch per pursuit kind: a high fly starts
	/// within 15 units, middle and under flies start at once, a middle trace starts 0.3 s before
	/// the ball reaches the player's distance from the origin, and ground and follow traces start
	/// within 5 units.
	/// </summary>
	private void UpdateHCatchWait()
	{
		BallPhysics3 bp3 = GlobalData.GetBallPhysic();
		if( bp3 == null )
		{
			return;
		}
		switch (m_AIStatus2)
		{
		    case AI_STATUS2.eAS2_FLY_OVER_TRACE:
		    {
                float fDist = Vector3.Distance(bp3.gameObject.transform.position, m_AIPlayer.GetGameObject().transform.position);
                if (fDist < 15.0f)
                {
					m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_CA);
					SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_CAST);
                }
            }
            break;
            case AI_STATUS2.eAS2_FLY_MIDDLE_TRACE:
			{
                Vector3 v3CatchPos = m_AIPlayer.GetCatchBallPos();
				if( m_AIPlayer.m_fHeigth < v3CatchPos.y)
				{
					m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_CA);
				}
				else if( m_AIPlayer.m_fHeigth * 0.5f < v3CatchPos.y)
				{
					m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL4_CA);
				}
				else 
				{
					m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_CA);
				}
				SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_CAST);			
			}
			break;
            case AI_STATUS2.eAS2_FLY_UNDER_TRACE:
			{
                // Samples the ball one thirtieth of its flight before impact. Example: impact at
                // 3.0 s gives 0.1, so the height at 2.9 s picks the motion.
                float fRemainTime = bp3.GetImpactTime(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT) / 30.0f;
                Vector3 v3CatchPos = bp3.GetPosition(bp3.GetImpactTime(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT) - fRemainTime);
				if( m_AIPlayer.m_fHeigth < v3CatchPos.y)
				{
					m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_CA);
				}
				else if( m_AIPlayer.m_fHeigth * 0.5f < v3CatchPos.y)
				{
					m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL4_CA);
				}
				else 
				{
					m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_CA);
				}		
				SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_CAST);
			}
			break;
            case AI_STATUS2.eAS2_MIDDLE_TRACE:
			{
                float fDist = Vector3.Distance(Vector3.zero, m_AIPlayer.GetGameObject().transform.position);
                float fCatchZTime = bp3.GetZPosTime(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, fDist);
                float fRemainTime = fCatchZTime - bp3.GetActionTime();
				if( fRemainTime < 0.3f )
				{
                    Vector3 v3CatchPos = bp3.GetPosition(fCatchZTime);
					if( m_AIPlayer.m_fHeigth < v3CatchPos.y)
					{
						m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_CA);
					}
					else if( m_AIPlayer.m_fHeigth * 0.5f < v3CatchPos.y)
					{
						m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL4_CA);
					}
					else 
					{
						m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_CA);
					}
					SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_CAST);
				}
			}
			break;
			case AI_STATUS2.eAS2_GROUND_TRACE:
			case AI_STATUS2.eAS2_FOLLOW_TRACE:
			{
				Vector3 v3BallPos = bp3.gameObject.transform.position;
				float fDist = Vector3.Distance(v3BallPos,m_AIPlayer.GetGameObject().transform.position);
				if(fDist < 5.0f)
				{
					if( m_AIPlayer.m_fHeigth < v3BallPos.y )
					{
						m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_CA);
					}
					else if( m_AIPlayer.m_fHeigth / 2.0f < v3BallPos.y )
					{
						m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL4_CA);
					}
					else 
					{
						m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_CA);
					}
					SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_CAST);
				}
			}break;
        }

		// Ball physics is fetched again because the switch may already have changed the status;
		// the same 4-second timeout as in UpdateHCatch then runs.
		bp3 = GlobalData.GetBallPhysic();
		if( bp3 != null && bp3.IsImpacted() )
		{
			if(m_bCatchReady)
			{
				if(m_Timer.Time > 4.0f)
				{
					m_Timer.Time = 0.0f;
					Debug.LogWarning(" 잡을수가 없어서 스킵~");			
					m_AIPlayer.GetAIManager().m_HDLSceneManager.AdjustForceRunner();		
				}
			}
			else
			{
				m_bCatchReady = true;
				m_Timer.Time = 0.0f;
			}
		}

	}
	private void UpdateTCatchWait()
	{
	}
	/// <summary>
	/// Runs toward the base. The throw is released early once the receiver is within 3 units of
	/// that base. Otherwise the reach time ends it, and the player is placed reach * speed along
	/// their facing, the full distance, before throwing.
	/// </summary>
	private void UpdateRunThrowStart()
	{
		if( m_fReachTime - m_Timer.Time >= 0.0f )
		{
			Vector3 v3Dir = m_v3TargetPos - m_v3StartPos;
			v3Dir.Normalize();
			Vector3 v3Pos = m_v3StartPos + v3Dir * m_fRunSpeed * m_Timer.Time;
			m_AIPlayer.SetPosition(v3Pos);

			float dist = Vector3.Distance(m_TargetPlayer.GetGameObject().transform.position,m_v3TargetPos);
			if(dist < 3.0f)
			{
				InitThrowWithPos(m_TargetPlayer, m_v3TargetPos);
			}
		}
		else
		{
			Vector3 v3Pos = m_v3StartPos + m_AIPlayer.GetGameObject().transform.forward * m_fRunSpeed * m_fReachTime;
			m_AIPlayer.SetPosition(v3Pos);
			InitThrowWithPos(m_TargetPlayer, m_v3TargetPos);
		}
	}
	private void UpdatePitcherWait()
	{
	}
	/// <summary>
	/// After the player's own reaction time the catcher's feet are reset, the defense-wait pose
	/// plays and the catcher moves like other fielders.
	/// </summary>
	private void UpdateCatcherWait()
	{
		if(m_Timer.Time > m_AIPlayer.GetReactionTime())
		{
			MotionUtil.RepositionFootStep(m_AIPlayer);
			m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_DEFENSE_WAIT);
			SetActionStatus(AI_ACTION_STATUS.eAAS_MOVE_WAIT);
		}
	}

	/// <summary>
	/// During a hustle play or GM action only the target is stored and a _NEXT status is set, so
	/// the running motion is not interrupted. Otherwise a new run starts at once from the current
	/// spot: the timer restarts, the reaction delay is 0, and the status goes straight to
	/// eAAS_POS_MOVE.
	/// </summary>
	public void InitMove(Vector3 v3TargetPos)
	{
		if( m_ActionStatus == AI_ACTION_STATUS.eAAS_HUSTLE_PLAY )
		{
			SetTargetPos(v3TargetPos);
			SetActionStatus(AI_ACTION_STATUS.eAAS_HUSTLE_PLAY_NEXT);
		}
		else if( m_ActionStatus == AI_ACTION_STATUS.eAAS_GM_ACTION )
		{
			SetTargetPos(v3TargetPos);
			SetActionStatus(AI_ACTION_STATUS.eAAS_GM_ACTION_NEXT);
		}
		else
		{
			m_Timer.Time = 0.0f;
            SetReactionTime(0.0f);
			m_fCalcReactionTime = m_fReactionTime;
			m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_FAST);
			SetStartPos(m_AIPlayer.GetGameObject().transform.position);
			SetTargetPos(v3TargetPos);

			float fDist = Vector3.Distance(m_v3StartPos, m_v3TargetPos);
			// Derived after start and target are stored, because the distance between them feeds
			// both values.
			m_fReachTime = (fDist / 100.0f) * m_fMoveSpeedTime;
			m_fRunSpeed = fDist / m_fReachTime;

			m_AIPlayer.LookAt(v3TargetPos,false);
			m_AIPlayer.SetAIStatus(AI_STATUS.eAS_POSITION_TRACE);
			m_AIStatus2 = AI_STATUS2.eAS2_POSITION_TRACE;
			SetActionStatus(AI_ACTION_STATUS.eAAS_POS_MOVE);
		}
	}
	/// <summary>
	/// Like InitMove but with the caller's speed and run type; the run type is kept in m_iEnumParam
	/// for UpdateRun, and the pursuit kind is not changed.
	/// </summary>
	public void InitRun(Vector3 v3TargetPos, float fSpeed, AI_RUN_TYPE runType)
	{
		m_Timer.Time = 0.0f;
        SetReactionTime(0.0f);
		m_fCalcReactionTime = m_fReactionTime;
		SetStartPos(m_AIPlayer.GetGameObject().transform.position);
		SetTargetPos(v3TargetPos);
		SetMoveSpeedTime(fSpeed);
		SetEnumParameter( (int)runType );

		float fDist = Vector3.Distance(m_v3StartPos, m_v3TargetPos);
		m_fReachTime = (fDist / 100.0f) * m_fMoveSpeedTime;
		m_fRunSpeed = fDist / m_fReachTime;

		m_AIPlayer.LookAt(v3TargetPos,false);
		m_AIPlayer.SetAIStatus(AI_STATUS.eAS_POSITION_TRACE);
		SetActionStatus(AI_ACTION_STATUS.eAAS_RUN);
	}

	/// <summary>
	/// Runs toward the receiver's base position while carrying the ball, using the current move
	/// speed time. Both sides are linked first: this player becomes the target's thrower. In the
	/// pitcher scene back-base runs are started for the runners.
	/// </summary>
	public void InitRunThrowStart(AIPlayer targetPlayer)
	{
		AIPlayerManager aiPlayerManager = m_AIPlayer.GetAIManager();
        Vector3 v3TargetPos = aiPlayerManager.GetBaseRolePos(targetPlayer.GetBaseRole());
		m_Timer.Active = true;
		SetTargetPlayer(targetPlayer);
		targetPlayer.SetThrowPlayer(m_AIPlayer);
		SetStartPos(m_AIPlayer.GetGameObject().transform.position);
		SetTargetPos(v3TargetPos);

		float fDist = Vector3.Distance(m_v3StartPos, m_v3TargetPos);
		m_fReachTime = (fDist / 100.0f) * m_fMoveSpeedTime;
		m_fRunSpeed = fDist / m_fReachTime;
		m_AIPlayer.SetAIStatus(AI_STATUS.eAS_POSITION_TRACE);
		SetActionStatus(AI_ACTION_STATUS.eAAS_RUN_THROW_START);
		if( aiPlayerManager.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER )
		{
			aiPlayerManager.m_BaseRunnerManager.ActiveBackBaseRun(m_AIPlayer, targetPlayer);
		}
	}

	/// <summary>
	/// Starts a standing throw. A receiver still in the run-stop or line-drive 'DE' motion is first
	/// put into its wait AI. The target is the receiver's full position, the receiver is told who
	/// throws, the motion is chosen by distance, and the manager's pending throw target is cleared
	/// afterwards.
	/// </summary>
	public void InitThrow(AIPlayer targetPlayer)
	{
		m_TargetPlayer = targetPlayer;
        MotionEvent me = m_TargetPlayer.GetMotionEvent();
        if (me.GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_STOP ||
			me.GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE1_DE ||
			me.GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE2_DE ||
			me.GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE3_DE )
		{
			m_TargetPlayer.InitWaitAI();
		}
		m_v3TargetPos = targetPlayer.GetGameObject().transform.position;
		m_fThrowPower = m_AIPlayer.GetThrowPower();

		targetPlayer.SetReceivePlayer(this.m_AIPlayer);
		m_AIPlayer.GetAIManager().SetCatchingPlayer(targetPlayer);
		float fDist = Vector3.Distance(m_AIPlayer.GetGameObject().transform.position, m_v3TargetPos);
		MotionEvent me2 = m_AIPlayer.GetMotionEvent();
		CalcThrowMotion(me2, fDist);


		SetActionStatus(AI_ACTION_STATUS.eAAS_THROW);
		m_AIPlayer.GetAIManager().ClearToThrowPlayer();
	}

	public void InitThrowCalc()
	{
		SetActionStatus(AI_ACTION_STATUS.eAAS_THROW_CALC);
	}

	public bool IsTag()
	{
		switch( m_ActionStatus )
		{
			case AI_ACTION_STATUS.eAAS_TAG_CAST :
			case AI_ACTION_STATUS.eAAS_TAG : 
			case AI_ACTION_STATUS.eAAS_TAG_END : 
				return true;
		}
		return false;
	}

    /// <summary>
    /// A throw can be started from any status except a throw already under way or a GM catch.
    /// </summary>
    public bool IsPossibleThrow()
    {
        switch(m_ActionStatus)
        {
            case AI_ACTION_STATUS.eAAS_GM_ACTION:
            case AI_ACTION_STATUS.eAAS_GM_ACTION_NEXT :
            case AI_ACTION_STATUS.eAAS_THROW : return false;
            default:
                return true;
        }
    }

	public bool IsTraceMove()
	{
        switch (m_ActionStatus)
        {
            case AI_ACTION_STATUS.eAAS_TRACE_MOVE: return true;
        }
        return false;
	}
	
	/// <summary>
	/// Throw requested by stick input. Apart from the refused statuses it works like InitThrow,
	/// without putting the receiver into its wait AI and with back-base runs started in the pitcher
	/// scene; returns false when the request is ignored.
	/// </summary>
	public bool InitThowByStick(AIPlayer targetPlayer)
	{
		switch (m_ActionStatus)
		{
			// 스틱으로 던지는 시점이 애매함  이럴경우 무시해야함..
			case AI_ACTION_STATUS.eAAS_THROW :
			case AI_ACTION_STATUS.eAAS_GM_ACTION : return false;
			default :
			{
				m_TargetPlayer = targetPlayer;
				m_v3TargetPos = targetPlayer.GetGameObject().transform.position;
				m_fThrowPower = m_AIPlayer.GetThrowPower();
				targetPlayer.SetReceivePlayer(this.m_AIPlayer);
				m_AIPlayer.GetAIManager().SetCatchingPlayer(targetPlayer);

				float fDist = Vector3.Distance(m_AIPlayer.GetGameObject().transform.position, m_v3TargetPos);
				MotionEvent me = m_AIPlayer.GetMotionEvent();
				CalcThrowMotion(me, fDist);

				SetActionStatus(AI_ACTION_STATUS.eAAS_THROW);
				AIPlayerManager aiPlayerManager = m_AIPlayer.GetAIManager();
				if( aiPlayerManager.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER )
				{
					aiPlayerManager.m_BaseRunnerManager.ActiveBackBaseRun(m_AIPlayer, targetPlayer);
				}
				return true;
			}
		}
	}
	/// <summary>
	/// Throw at the end of a run. The distance is measured to the target on the ground plane,
	/// infielders use the run-throw motions, and the status becomes eAAS_RUN_THROW so the catch
	/// 'DE' event can choose the motion again.
	/// </summary>
	private void InitThrowWithPos(AIPlayer targetPlayer, Vector3 v3TargetPos)
	{
		m_TargetPlayer = targetPlayer;
		m_v3TargetPos = v3TargetPos;
        Vector3 v3Target = new Vector3(m_v3TargetPos.x, 0.0f, m_v3TargetPos.z);
        float fDist = Vector3.Distance(m_AIPlayer.GetGameObject().transform.position, v3Target);
		MotionEvent me = m_AIPlayer.GetMotionEvent();
		
		m_fThrowPower = m_AIPlayer.GetThrowPower();
		m_AIPlayer.LookAt(m_v3TargetPos, false);
		if(m_AIPlayer.IsInFielder())
		{
			CalcRunThrowMotion(me, fDist);
		}
		else
		{
			CalcThrowMotion(me, fDist);
		}
		
		targetPlayer.SetReceivePlayer(this.m_AIPlayer);
		m_AIPlayer.GetAIManager().SetCatchingPlayer(targetPlayer);
		SetActionStatus(AI_ACTION_STATUS.eAAS_RUN_THROW);
	}
	/// <summary>
	/// Stops a moving player, except when already waiting or in the early-stop status. A pitcher
	/// still in a listed pitching motion, and a player in a hustle play, is left alone.
	/// </summary>
	public void InitStop()
	{
        if (m_ActionStatus != AI_ACTION_STATUS.eAAS_WAIT && m_ActionStatus != AI_ACTION_STATUS.eAAS_POSITION_REACH_ACTION)
        {
			if( m_AIPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_PITCHER )
			{
				MotionEvent me = m_AIPlayer.GetMotionEvent();
				switch (me.GetLastMotionType())
				{
					case PLAYER_MOTION_TYPE.ePMT_P_RETURN: break;
					case PLAYER_MOTION_TYPE.ePMT_P_RETURN_2: break;
					case PLAYER_MOTION_TYPE.ePMT_P_THROW_1: break;
					case PLAYER_MOTION_TYPE.ePMT_P_THROW_2: break;
					case PLAYER_MOTION_TYPE.ePMT_P_WAIT_1: break;
					case PLAYER_MOTION_TYPE.ePMT_P_WAIT_2: break;
					case PLAYER_MOTION_TYPE.ePMT_P_THROW_END: break;

					default:
					{
						SetActionStatus(AI_ACTION_STATUS.eAAS_MOVE_STOP);
					}break;
				}
			}
			else
			{
				switch( m_ActionStatus )
				{
					case AI_ACTION_STATUS.eAAS_HUSTLE_PLAY :
					case AI_ACTION_STATUS.eAAS_HUSTLE_PLAY_NEXT :
					break;
					default :
					{
						SetActionStatus(AI_ACTION_STATUS.eAAS_MOVE_STOP);
					}break;
				}
			}
        }
	}

	public void InitWait()
	{
		m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_WAIT);
		SetActionStatus(AI_ACTION_STATUS.eAAS_WAIT);
	}

	public void InitByHomeRunAI()
    {
        SetActionStatus(AI_ACTION_STATUS.eAAS_BY_HOMERUN);
    }

	public void InitTagCast(AIPlayer aiRunner)
	{
		SetTargetPlayer(aiRunner);
		SetActionStatus(AI_ACTION_STATUS.eAAS_TAG_CAST);
	}

	public void InitializeAI()
	{
		SetActionStatus(AI_ACTION_STATUS.eAAS_INITIALIZE);
	}

	public void InitReposition(Vector3 v3Pos)
	{
		SetTargetPos(v3Pos);
		SetActionStatus(AI_ACTION_STATUS.eAAS_REPOSITION);
	}
	public void InitRunnerHold(Vector3 v3TargetPos, AIPlayer targetPlayer)
	{
		SetTargetPlayer(targetPlayer);
		SetTargetPos( v3TargetPos );
		targetPlayer.SetReceivePlayer(this.m_AIPlayer);
		SetActionStatus( AI_ACTION_STATUS.eAAS_RUNNER_HOLD );
	}

    /// <summary>
    /// The random delay is read by UpdateDefenseReadyStart; the timer is not reset here, so the
    /// delay counts from whatever time the timer already holds.
    /// </summary>
    public void InitDefenseReady()
    {
        m_Timer.Active = true;
        m_fRandomTime = Random.Range(0.3f, 1.0f);
        SetActionStatus(AI_ACTION_STATUS.eAAS_READY_START);
    }

    public void InitDefenseWait()
    {
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_WAIT_READY);		
    }


	/// <summary>
	/// Completes an early stop from UpdatePosMove: the idle motion plays, the player is snapped
	/// onto the target and the normal arrival path runs.
	/// </summary>
	public void CheckBaseManReachAction()
	{
		if(m_ActionStatus == AI_ACTION_STATUS.eAAS_POSITION_REACH_ACTION)
		{
			m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_WAIT);
			m_AIPlayer.SetPosition(m_v3TargetPos);
			SetActionStatus(AI_ACTION_STATUS.eAAS_POSITION_REACH);
			ProcessPositionReach();
		}
	}

	/// <summary>
	/// Launches the thrown ball from the throwing hand. The start height is forced to 1.5, and only
	/// the player holding the ball continues: the held ball is destroyed and a new throw ball is
	/// made and aimed.
	/// </summary>
	private void OnThrow()
	{
		GameObject pitcherLeftHand = m_AIPlayer.GetBipedLinker().FindBiped( MotionUtil.GetPitcherHDummy( !m_AIPlayer.IsLeftDepender() ) );	
		m_v3StartPos = pitcherLeftHand.transform.position;
		m_v3StartPos.y = 1.5f;
        
		if(GlobalData.GetAttachedPlayer() != m_AIPlayer)
		{
			return;
		}
		GlobalData.DestroyAttachBall();
			
		Transform throwBallTrans = GlobalData.MakeThrowBall();
		throwBallTrans.position = m_v3StartPos;
		
		BallPhysics3 bp3 = throwBallTrans.GetComponent<BallPhysics3>();
        // A receiver still in the run-stop motion is halted; a base player then finishes its
        // arrival, others reset their feet.
        if (m_TargetPlayer.GetMotionEvent().GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_STOP)
        {
            if ( m_TargetPlayer.IsBasePlayer())
            {            
                m_TargetPlayer.StopAnimation();       
                m_TargetPlayer.CheckBaseManReachAction();
            }
            else
            {
                m_TargetPlayer.StopAnimation();
                MotionUtil.RepositionFootStep(m_TargetPlayer);
            }
        }
        // Base receivers are aimed at their base position rather than where they stand, so the
        // throw arrives at the bag.
        Vector3 v3TargetCatchPos = Vector3.zero;
        if (m_TargetPlayer.GetBaseRole() == AIBASE_PLAYER_ROLE.eABPR_NONE)
        {
            v3TargetCatchPos = m_TargetPlayer.GetGameObject().transform.position;	
        }
        else
        {
            v3TargetCatchPos = m_TargetPlayer.GetAIManager().GetBaseRolePos(m_TargetPlayer.GetBaseRole());   
        }

		float fPitchDist = Vector3.Distance(m_v3StartPos, v3TargetCatchPos);
		// The aim height is randomised from the throw distance, and the launch angle is solved for
		// that point with the throw power and the same mass that is passed to the ball.
		float fRandHeight = Utility.CalcRandYValue(fPitchDist);
		v3TargetCatchPos.y = fRandHeight;	
		float aimAngle = PhysicsUtil.CalcThrowAngle( m_v3StartPos, v3TargetCatchPos, m_fThrowPower, 0.149f );
		float force = m_fThrowPower;	
		Vector3 v3Direction = v3TargetCatchPos - m_v3StartPos;
		v3Direction.Normalize();
		bp3.SetRotation( Quaternion.LookRotation( v3Direction ) );
		bp3.SetLHDegree(aimAngle);
		bp3.SetMass(0.149f);
		bp3.SetStartPos(m_v3StartPos);
		bp3.AddForce(force,true);
				
		GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_DEFENCETHROW );
		// The new ball is registered as the throw ball before the receiver is notified, so
		// OnPrepareRecieve and UpdateTCatch can find it.
		GlobalData.SetThrowBall2( bp3.gameObject );			
		m_TargetPlayer.OnPrepareRecieve( bp3 );
        if (m_TargetPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_CATCHER)
        {
            m_TargetPlayer.RepositionHomeJudge();
        }
		if( m_AIPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_CATCHER )
		{
			m_AIPlayer.CheckActiveBroadCastCamera();
		}

	}

    /// <summary>
    /// Throw from a runner hold to the stored target at a fixed 0.5 height, launched with the
    /// player's throw power and aimed horizontally from the player's feet; the scene camera then
    /// follows the target.
    /// </summary>
    public void OnThrowByRunnerHold()
    {
        GameObject pitcherLeftHand = m_AIPlayer.GetBipedLinker().FindBiped(MotionUtil.GetPitcherHDummy(m_AIPlayer.IsLeftDepender()));	
		m_v3StartPos = pitcherLeftHand.transform.position;

        GlobalData.DestroyAttachBall();
        Transform throwBallTrans = GlobalData.MakeThrowBall();
        throwBallTrans.position = m_v3StartPos;

        BallPhysics3 bp3 = throwBallTrans.GetComponent<BallPhysics3>();
        Vector3 v3TargetCatchPos = GetTargetPos();
		float height = 10.0f;
		v3TargetCatchPos.y = 0.5f;
		float force = PhysicsUtil.CalcForce(m_v3StartPos, v3TargetCatchPos, height, 0.149f);
		force = m_AIPlayer.GetThrowPower();
        float aimAngle = PhysicsUtil.CalcThrowAngle(m_v3StartPos, v3TargetCatchPos, force, 0.149f);
		Vector3 v3Target = new Vector3(m_v3TargetPos.x, 0.0f, m_v3TargetPos.z);
		Vector3 v3Start = new Vector3( m_AIPlayer.GetGameObject().transform.position.x, 0.0f, m_AIPlayer.GetGameObject().transform.position.z );
        bp3.SetRotation( Quaternion.LookRotation( v3Target - v3Start ) );
        bp3.SetLHDegree(aimAngle);
        bp3.SetMass(0.149f);
        bp3.SetStartPos(m_v3StartPos);
        bp3.AddForce(force,true);
        
        GlobalData.SetThrowBall2(bp3.gameObject);
		m_TargetPlayer.OnPrepareRecieve(bp3);
		AIPlayerManager playerManager = m_AIPlayer.GetAIManager();
		HDLSceneManager sceneManager = playerManager.m_HDLSceneManager;
		sceneManager.OnRunnerHoldActiveCamera( v3Target );
    }


	/// <summary>
	/// While a throw is under way, the receiver is searched again only when the manager now
	/// proposes a different one; in any other status the search always runs.
	/// </summary>
	public void CheckAndReplaceThowPlayer()
	{
		AIPlayer aiRec = null;
		if( m_ActionStatus  == AI_ACTION_STATUS.eAAS_THROW )
		{
			AIPlayerManager aiPlayerManager = m_AIPlayer.GetAIManager();
            if ( aiPlayerManager.CalcDefPosition2Throw( m_AIPlayer, out aiRec ) && GetTargetPlayer() != aiRec )
			{
				SearchThrowPlayer();
			}
		}
		else
		{
			SearchThrowPlayer();
		}
	}
	/// <summary>
	/// Picks the next play for the ball holder. A base receiver on the bag gets a throw; if not on
	/// the bag, either the base man changes and this player moves, or a receiver within 2.5 of its
	/// base gets a throw and a farther one a run-throw. Without a receiver a runner heading to this
	/// base is tagged, or a player on the base gets ready. Returns true when a throw, move or tag
	/// was started.
	/// </summary>
	public bool SearchThrowPlayer()
	{
		AIPlayer aiRec = null;
		AIPlayerManager aiPlayerManager = m_AIPlayer.GetAIManager();
		if( aiPlayerManager.CalcDefPosition2Throw( m_AIPlayer, out aiRec ) )
		{
			Vector3 v3TPos = Vector3.zero;
            if (aiRec.GetBaseRole() != AIBASE_PLAYER_ROLE.eABPR_NONE)
            {
                if (aiRec.IsBaseReach())
                {
                    InitThrow(aiRec);
                }
                else if (m_AIPlayer.RequestCheckAndChangeBaseMan(aiRec, m_AIPlayer, out v3TPos))
                {
                    InitMove(v3TPos);
                }
				else
				{
					float fDist = aiRec.CalcDefenderTargetDist();
					if(fDist <= 2.5f)
					{
						InitThrow(aiRec);
					}
					else
					{
						InitRunThrowStart(aiRec);			
					}
				}
            }
            else
            {
                InitThrow(aiRec);
            }
            return true;
        }
        else
        {
			AIPlayer aiFBrzner = null;
			if( aiPlayerManager.m_BaseRunnerManager.IsRunningPlayer( m_AIPlayer.GetBaseRole(), out aiFBrzner ) )
			{
				if(!IsTag())
				{
					InitTagCast(aiFBrzner);
					return true;
				}
			}
            else if (m_AIPlayer.IsBaseReach())
            {
                InitDefenseReady();
            }
            
        }
		return false;
	}

	/// <summary>
	/// When no play is found, the player turns toward the origin; non-base players with runners on
	/// base cancel the throw, everyone else plays the delay motion, and the status becomes
	/// eAAS_WAIT.
	/// </summary>
	private void ProcessAIThrowCalc()
	{
		if(!SearchThrowPlayer())
		{
			MotionEvent pMotionEvent = m_AIPlayer.GetMotionEvent();
			if( !m_AIPlayer.IsBasePlayer() )
			{
				m_AIPlayer.LookAt(Vector3.zero,true);
				if( m_AIPlayer.GetAIManager().m_BaseRunnerManager.IsEmptyRunner() )
				{
					CalcDelayMotion( pMotionEvent.GetLastMotionType() );
				}
				else
				{
					m_AIPlayer.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_THROW_CANCEL_1 );
				}
			}
			else
			{
				CalcDelayMotion( pMotionEvent.GetLastMotionType() );
			}
			SetActionStatus( AI_ACTION_STATUS.eAAS_WAIT );
		}
	}
	/// <summary>
	/// With no runners the player waits and control passes to the user. Otherwise a throw target
	/// chosen by the user, other than the relay man or this player, is handled like
	/// SearchThrowPlayer without the 2.5 shortcut, and user input is then awaited once.
	/// </summary>
	private void ProcessUserThrowCalc()
	{
		AIPlayerManager aiPlayerManager = m_AIPlayer.GetAIManager();
		if( aiPlayerManager.m_BaseRunnerManager.IsEmptyRunner() )
		{
			SetActionStatus( AI_ACTION_STATUS.eAAS_WAIT );
			aiPlayerManager.m_HDLSceneManager.OnEnterUserControlWait();
		}
		else
		{	
			AIPlayer aiToThrowPlayer = aiPlayerManager.GetToThrowPlayer();
			if( aiToThrowPlayer != null && 
				aiToThrowPlayer != aiPlayerManager.GetDefRelayMan() &&
				aiToThrowPlayer != m_AIPlayer )
			{
				Vector3 v3TPos = Vector3.zero;
				if( aiToThrowPlayer.GetBaseRole() != AIBASE_PLAYER_ROLE.eABPR_NONE )
				{
					if( aiToThrowPlayer.IsBaseReach() )
					{
						if(aiToThrowPlayer != m_AIPlayer)
						{
							InitThrow(aiToThrowPlayer);
						}
					}
					else if( m_AIPlayer.RequestCheckAndChangeBaseMan(aiToThrowPlayer, m_AIPlayer, out v3TPos) )
					{
						InitMove(v3TPos);
					}
					else
					{
						InitRunThrowStart(aiToThrowPlayer);			
					}
				}
				else
				{
					InitThrow(aiToThrowPlayer);
				}
			}
			if( !m_AIPlayer.IsInputWait() )
			{
				aiPlayerManager.m_HDLSceneManager.OnEnterUserControlWait();
				m_AIPlayer.SetInputWait(true);
			}
		}
	}
    
	
	/// <summary>
	/// Called when a ball is thrown to this player. Only a waiting receiver reacts: it plays the
	/// base catch and starts the catch sweep.
	/// </summary>
	public void OnPrepareRecieve(BallPhysics3 throwBall)
	{
		if( m_ActionStatus == AI_ACTION_STATUS.eAAS_TCATCH_WAIT )
		{
			m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_BASECATCH_NORMAL2_CA);
			SetActionStatus(AI_ACTION_STATUS.eAAS_TCATCH);
		}
	}

	/// <summary>
	/// Receiving a throw. A base player on the bag waits for it; one not yet there is flagged so
	/// ProcessPositionReach picks the throw up on arrival. Any other player waits if no ball is in
	/// flight, stopping a run first, or starts catching at once.
	/// </summary>
	public void SetReceivePlayer(AIPlayer throwPlayer)
	{
        if (m_AIPlayer.GetBaseRole() != AIBASE_PLAYER_ROLE.eABPR_NONE)
        {			
            if (m_AIPlayer.IsBaseReach())
            {
                SetTargetPlayer(throwPlayer);
                SetActionStatus(AI_ACTION_STATUS.eAAS_TCATCH_WAIT);
				m_AIPlayer.SetThrowPlayer(throwPlayer);
            }
            else
            {
                m_AIPlayer.SetReceivePlayer(true, throwPlayer);
            }
        }
        else
        {
			m_AIPlayer.SetThrowPlayer(throwPlayer);
            SetTargetPlayer(throwPlayer);
            if( GlobalData.GetThrowBall2() == null ) 
            {              
                MotionEvent me = m_AIPlayer.GetMotionEvent();
                PLAYER_MOTION_TYPE pmType = me.GetLastMotionType();
                if (pmType == PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_FAST || pmType == PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_STOP)
                {
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_DEFENSE_WAIT);
                }
				SetActionStatus(AI_ACTION_STATUS.eAAS_TCATCH_WAIT);
            }
            else
            {                
				SetActionStatus(AI_ACTION_STATUS.eAAS_TCATCH);
            }
        }
	}

    /// <summary>
    /// True when the horizontal direction to the ball differs from the current rotation by more
    /// than 15 degrees; the small dead zone keeps a waiting player from turning every frame.
    /// </summary>
    private bool UpdateLook(Vector3 ballPos, Vector3 myPos, Quaternion myRot)
    {
		ballPos.y = myPos.y;
		Vector3 v3Dir = ballPos - myPos;
		v3Dir.Normalize();
		Quaternion rot = Quaternion.LookRotation(v3Dir);
		float fAngle = Quaternion.Angle( myRot, rot );
		if( Utility.FABS(fAngle) > 15.0f )
		{
			return true;
		}
        return false;
    }

	/// <summary>
	/// A waiting player watches, in this order, the hit ball, the thrown ball, and a ball held by
	/// someone else; only the first one found is used.
	/// </summary>
	private void UpateWait()
    {
		GameObject hitBall = GlobalData.GetSMHitBall();
		if( hitBall != null )
		{
			Transform playerTrans = m_AIPlayer.GetGameObject().transform;
			if( UpdateLook( hitBall.transform.position, playerTrans.position, playerTrans.rotation ) )
			{
				m_AIPlayer.LookAt(hitBall.transform.position, false);
			}
			return;
		}
		hitBall = GlobalData.GetThrowBall2();
		if(hitBall != null)
		{
			Transform playerTrans = m_AIPlayer.GetGameObject().transform;
			if( UpdateLook( hitBall.transform.position, playerTrans.position, playerTrans.rotation ) )
			{
				m_AIPlayer.LookAt(hitBall.transform.position, false);
			}
			return;
		}
		hitBall = GlobalData.GetAttachBall();
		if( 
			hitBall != null && 
			(GlobalData.GetAttachedPlayer() != m_AIPlayer) )
		{
			Transform playerTrans = m_AIPlayer.GetGameObject().transform;
			if( UpdateLook( hitBall.transform.position, playerTrans.position, playerTrans.rotation ) )
			{
				m_AIPlayer.LookAt(hitBall.transform.position, false);
			}
			return;
		}
    }

    /// <summary>
    /// Plays the ready pose once the random delay from InitDefenseReady has passed.
    /// </summary>
    private void UpdateDefenseReadyStart()
    {
        if (m_fRandomTime <= m_Timer.Time)
        {
            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_READY);
            SetActionStatus(AI_ACTION_STATUS.eAAS_READY);
        }
    }

	/// <summary>
	/// Starts the GM catch motion once the timer reaches the lead time computed in OnEnterGMStart.
	/// </summary>
	private void UpdateGMStart()
	{
		if (m_fRandomTime <= m_Timer.Time)
        {
			SetActionStatus( AI_ACTION_STATUS.eAAS_GM_ACTION );
        }
	}
    /// <summary>
    /// Same catch as ProcessHCatch but without reporting a fly catch.
    /// </summary>
    private bool ProcessGMCatch(float catchRange, float ballDist, Vector3 ballPos)
    {
		if( catchRange > ballDist )
		{
			GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_DEFENCECATCH );
			m_AIPlayer.CatchHitBall();
			GlobalData.SetAttachBall2Glove( m_AIPlayer, m_AIPlayer.IsLeftDepender() );
			return true;
		}
		return false;
    }
	/// <summary>
	/// Sweep catch for the GM action, as in UpdateHCatch. Under hustle defense no catch test runs
	/// here, so the catch has to happen through another path.
	/// </summary>
	private void UpdateGMAction()
	{
		if( GlobalData.GetSMHitBall() == null )
		{
			return;
		}

		if(m_AIStatus2 == AI_STATUS2.eAS2_HUSTLE_DEFENSE)
		{
			return;
		}

		Vector3 v3BallPos = GlobalData.GetSMHitBall().transform.position;
		Vector3 v3PlayerPos = m_AIPlayer.GetGameObject().transform.position;
		float fCatchHeight = m_AIPlayer.GetJumpCatchHeight();
		float fBallDist = Vector3.Distance(m_v3PrevBallPos, v3BallPos);
		if(fCatchHeight < fBallDist)
		{
			Vector3 v3BallDir = v3BallPos - m_v3PrevBallPos;
			for(float fVarDist = 0.1f; fVarDist < fBallDist; fVarDist +=0.1f)
			{
				Vector3 v3Var = m_v3PrevBallPos + Vector3.Normalize(v3BallDir ) * fVarDist;
				float fDist = Vector3.Distance(v3PlayerPos, v3Var);
				if(ProcessGMCatch(fCatchHeight, fDist, v3Var))
				{				
					return;			
				}
			}
		}
		else
		{
			float fDist = Vector3.Distance(v3PlayerPos, v3BallPos);
            fCatchHeight = m_AIPlayer.GetJumpCatchHeight() + 0.5f;
			if(ProcessGMCatch(fCatchHeight, fDist, v3BallPos))
			{			
				return;			
			}
		}
		m_v3PrevBallPos = v3BallPos;
	}
}
