/*
 * Tracks the attacking side's players during a play: one slot per attack role (the batter and up
 * to three base runners) in m_RunnerList, plus lists of players who were put out or crossed home.
 * Callers place players with CreatePlayer, then drive the play through methods that start,
 * advance, hold or send back runners, based on ball status and on each runner's running state,
 * force-out flag and whether it has reached its base. CalcAdvance settles the play once, guarded
 * by m_isCalc: it moves each player into the slot of the base it ended on, sends scorers to the
 * home-in list, resets everyone at their bases and records the hitter's result. Force-out flags
 * chain from the back: first is forced when a batter is behind it, and second and third copy the
 * flag of the runner just behind them. Update must run every frame to animate all tracked players
 * and to count down the steal-start timers that ActiveSteal and ActiveStealAI arm.
 */
using UnityEngine;
using System.Collections.Generic;

public class AIBaseRunnerManager
{
	/// <summary>
	/// Owning manager; it supplies ball status, the scene manager (out count, play type, bunt
	/// flag), base transforms, batting info and both teams.
	/// </summary>
	AIPlayerManager m_aiPlayerManager;
	/// <summary>
	/// Indexed by AIATK_PLAYER_ROLE cast to int and sized eAAPR_MAX; a null entry means nobody
	/// holds that role. Code here relies on the order first &lt; second &lt; third &lt; hitter, for
	/// example in GetBaseRunnerCount and ChangeRunnerInfo.
	/// </summary>
	AIPlayer[] m_RunnerList;
	/// <summary>
	/// One countdown per attack role; when an active timer drops below zero, UpdateStealDelay
	/// starts that runner's steal. CalcAdvance deactivates all of them.
	/// </summary>
	CustomTimer[] m_StealDelay;
	/// <summary>
	/// Players removed by RunnerOut; they keep being animated, shadowed and drawn until
	/// ClearOutPlayer empties the list.
	/// </summary>
	List<AIPlayer> m_OutATkPlayerList;
	/// <summary>
	/// Players who crossed home; CalcHomeInScore scores them and ClearHomeInPlayer destroys their
	/// GameObjects.
	/// </summary>
	List<AIPlayer> m_HomeInATkPlayerList;
	
	/// <summary>
	/// Once true, CalcAdvance returns at once. Only CalcAdvance sets it here, so a caller must set
	/// it back to false before the next play is settled.
	/// </summary>
	public bool m_isCalc;
	
	/// <summary>
	/// Holds the margins and percentages that the AI steal checks read; it is loaded in Initilaize.
	/// </summary>
	BGlobalConstTBL m_GlobalConstTBL;
	
	/// <summary>
	/// Leaves every field unset; Initilaize must run before any other method, because the arrays
	/// and lists are null until then.
	/// </summary>
	public AIBaseRunnerManager()
	{		
	}
	
	/// <summary>
	/// Allocates the role-indexed slots and timers and two empty lists, so a second call drops any
	/// players that were being tracked.
	/// </summary>
	public void Initilaize(AIPlayerManager aiPlayerManager)
	{
		m_aiPlayerManager = aiPlayerManager;
		m_RunnerList = new AIPlayer[(int)AIATK_PLAYER_ROLE.eAAPR_MAX];
        m_OutATkPlayerList = new List<AIPlayer>();
        m_HomeInATkPlayerList = new List<AIPlayer>();
        m_StealDelay = new CustomTimer[(int)AIATK_PLAYER_ROLE.eAAPR_MAX];
		for(int i = 0; i < (int)AIATK_PLAYER_ROLE.eAAPR_MAX; ++i)
		{
			m_StealDelay[i] = new CustomTimer();
		}
		
		// The as cast yields null when the fetched table has another type, and
		// StealAICheck1STRunner and StealAICheck2STRunner would then throw on their first lookup.
		m_GlobalConstTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_GLOBAL_CONST_TBL ) as BGlobalConstTBL;
	}	

    /// <summary>
    /// Returns null for an empty role; the role is cast and used as an index without any range
    /// check.
    /// </summary>
    public AIPlayer GetPlayer(AIATK_PLAYER_ROLE aiRole)
    {
        return m_RunnerList[(int)aiRole];
    }

    /// <summary>
    /// Same lookup by raw slot index; the index must lie in 0..eAAPR_MAX-1.
    /// </summary>
    public AIPlayer GetPlayer(int index)
    {
        return m_RunnerList[index];
    }

	/// <summary>
	/// Frees the role's slot so base-occupancy checks stop seeing the player, while keeping the
	/// player in the out list for animation and later cleanup.
	/// </summary>
	public void RunnerOut(AIATK_PLAYER_ROLE aiRole)
	{			
        AIPlayer clearer = m_RunnerList[(int)aiRole];
        m_RunnerList[(int)aiRole] = null;
        m_OutATkPlayerList.Add(clearer);
	}

	/// <summary>
	/// Frees the slot and queues the player for scoring. CalcAdvance calls this for every runner
	/// whose state is heading home.
	/// </summary>
	public void RunnerHomeIn(AIATK_PLAYER_ROLE aiRole)
	{		
		AIPlayer clearer = m_RunnerList[(int)aiRole];
        m_RunnerList[(int)aiRole] = null;
        m_HomeInATkPlayerList.Add(clearer);
	}

	/// <summary>
	/// Counts home-in players whether or not CalcHomeInScore has scored them yet.
	/// </summary>
	public int GetHomeInRunnerCount()
	{
		return m_HomeInATkPlayerList.Count;
	}
	
	/// <summary>
	/// Counts occupied slots from first up to, but not including, the hitter, so the result is 0 to
	/// 3 and the batter never counts.
	/// </summary>
	public int GetBaseRunnerCount()
	{
		int runnerCount = 0;
		for(AIATK_PLAYER_ROLE i = AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER; i < AIATK_PLAYER_ROLE.eAAPR_HITTER; i++ )
		{
			if( m_RunnerList[(int)i] != null )
			{
				runnerCount++;
			}
		}
		return runnerCount;
	}
	
	/// <summary>
	/// Scans first, then second, then third and returns the lowest occupied base. With runners on
	/// second and third it returns the second-runner role and that player; with empty bases it
	/// returns eAAPR_NONE and a null player.
	/// </summary>
	public AIATK_PLAYER_ROLE GetFirstBaseRunner(out AIPlayer aiRunner)
	{
		for(AIATK_PLAYER_ROLE i = AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER; i < AIATK_PLAYER_ROLE.eAAPR_HITTER; i++ )
		{
			if( m_RunnerList[(int)i] != null )
			{				
				aiRunner = m_RunnerList[(int)i];
				return i;
			}
		}
		aiRunner = null;				
		return AIATK_PLAYER_ROLE.eAAPR_NONE;
	}
	
	/// <summary>
	/// True when second or third is occupied, whatever first holds.
	/// </summary>
	public bool IsScoringPosition()
	{
		if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER] != null){
			return true;
		}else if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER] != null){
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Places a player in the slot matching its AI role, sets its shadow and its standing running
	/// state, then recomputes the force chain.
	/// </summary>
	public void CreatePlayer(PLAY_SCENE_TYPE playType, AIPlayer aiPlayer)
	{
		// Stays eAAPR_NONE when the player's AI role is none of the four mapped roles.
		AIATK_PLAYER_ROLE role = AIATK_PLAYER_ROLE.eAAPR_NONE;
		switch(aiPlayer.GetAIRole())
		{
			case AIPLAYER_ROLE.eAPR_HITTER:
				role = AIATK_PLAYER_ROLE.eAAPR_HITTER;
			break;
			
			case AIPLAYER_ROLE.eAPR_1ST_RUNNER:
				role = AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER;
				break;
				
			case AIPLAYER_ROLE.eAPR_2ST_RUNNER:
				role = AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER;
				break;
				
			case AIPLAYER_ROLE.eAPR_3ST_RUNNER:
				role = AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER;
				break;
		}
		
		// Overwrites whatever occupied that slot; the old occupant is not cleared or moved to a
		// list.
		m_RunnerList[(int)role] = aiPlayer;

		// Runners start in state TO_xB for the base they already occupy; the batter keeps the
		// state it already has.
		switch(aiPlayer.GetAIRole())
		{
			case AIPLAYER_ROLE.eAPR_HITTER:
			{				
				// In the batter scene the hitter gets the RTPJ shadow, and in every other play
				// type the PJ shadow.
				if(playType == PLAY_SCENE_TYPE.ePST_BATTER)
				{
					{
						m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_HITTER].ApplyRTPJShadow();
					}
				}
				else
				{
					m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_HITTER].ApplyPJShadow();				
				}

				// Batting info for the at-bat is bound to this hitter; CalcAdvance later reads it
				// for the precedence-runner force flag and the sacrifice-bunt result.
				m_aiPlayerManager.m_BattingInfo.Init(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_HITTER]);
			}
			break;		
			
			case AIPLAYER_ROLE.eAPR_1ST_RUNNER:
				m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].ApplyPJShadow();
				m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_1B;
			break;
			
			case AIPLAYER_ROLE.eAPR_2ST_RUNNER:
				m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].ApplyPJShadow();
				m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_2B;
			break;
			
			case AIPLAYER_ROLE.eAPR_3ST_RUNNER:
				m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].ApplyPJShadow();
				m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_3B;
			break;
		}
		
		// 다음 베이스 러너 여부 체크
		SetRunnerForceOutStateHit();
	}
	
	/// <summary>
	/// The old slot is emptied first, but CreatePlayer files the new player under its own AI role,
	/// which can differ from aiRole.
	/// </summary>
	public void ChangePlayer(PLAY_SCENE_TYPE playType, AIATK_PLAYER_ROLE aiRole, AIPlayer aiPlayer)
	{
		m_RunnerList[(int)aiRole] = null;
		CreatePlayer(playType, aiPlayer);
	}

	public void ClearRunnerObject()
	{
	}

	/// <summary>
	/// Destroys each home-in player's GameObject and empties the list, so scoring must happen
	/// before this call.
	/// </summary>
	public void ClearHomeInPlayer()
	{
		foreach ( AIPlayer aiP in m_HomeInATkPlayerList )
		{
			aiP.GetGameObject();
			GameObject.Destroy( aiP.GetGameObject() );
        }
        m_HomeInATkPlayerList.Clear();
	}

	/// <summary>
	/// Calls Clear on each out player, then empties the list.
	/// </summary>
	public void ClearOutPlayer()
	{
		foreach ( AIPlayer aiP in m_OutATkPlayerList )
		{
             aiP.Clear();
        }
        m_OutATkPlayerList.Clear();
	}

	/// <summary>
	/// Re-initializes every occupied slot against the given manager; empty slots are skipped.
	/// </summary>
	public void InitializeRunner( AIPlayerManager aiPlayerManager )
	{
		for(int i = 0; i < (int)AIATK_PLAYER_ROLE.eAAPR_MAX; ++i)
		{
			if( m_RunnerList[i] != null )
				m_RunnerList[ i ].Initialize( aiPlayerManager );
        }
	}
	
	/// <summary>
	/// Clears and nulls every slot; the out and home-in lists are left as they are.
	/// </summary>
	public void ClearAllPlayer()
	{	
		for(int i = 0; i < m_RunnerList.Length; ++i)
		{			
            if (m_RunnerList[i] != null)
            {
                m_RunnerList[i].Clear();
                m_RunnerList[i] = null;
            }
		}
		
		ClearRunnerObject();
	}
	
	/// <summary>
	/// Cancels any queued run-next-base order on every occupied slot, batter included.
	/// </summary>
	public void SetCancelRunNextBase()
	{
		for(int i = 0; i < (int)AIATK_PLAYER_ROLE.eAAPR_MAX; ++i)
		{
			if( m_RunnerList[i] != null )
			{
				m_RunnerList[ i ].SetRunNextBase( false );
			}		
		}
	}
	
	/// <summary>
	/// Runners ahead of an out runner are no longer forced, so their flags are cleared. When the
	/// batter is out, all three runners lose the flag; when, for example, the first runner is out,
	/// the loop starts at second and clears second and third.
	/// </summary>
	public void ChangeRunnerInfo(AIATK_PLAYER_ROLE outRunner)
	{
		if(outRunner == AIATK_PLAYER_ROLE.eAAPR_HITTER)
		{
			if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER] != null )
			{
				m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].SetForceOutState( false );
			}		
			if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER] != null ){
				m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].SetForceOutState( false );
			}
			if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER] != null ){
				m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].SetForceOutState( false );
			}		
		}
		else
		{
			for(AIATK_PLAYER_ROLE i = outRunner + 1; i <= AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER; i++)
			{
				if(m_RunnerList[(int)i] != null ){
					m_RunnerList[(int)i].SetForceOutState( false );
				}
			}
		}
	}
	
	/// <summary>
	/// Chooses how runners react once the ball is in play. With two outs every runner goes at once;
	/// on fly balls runners lead via AutoRunnerFlyLead; on a foul all go; on a ground ball the
	/// batter scene lets each runner decide, while the pitcher scene sends all of them. Any other
	/// status leaves runners alone.
	/// </summary>
	public void SetBallStatus()
	{
		if(m_aiPlayerManager.m_HDLSceneManager.GetOutCount() == 2)
		{
			AutoRunnerStart(true);
			return;
		}		
		
		switch(m_aiPlayerManager.GetAIBallStatus())
		{
			case AI_BALL_STATUS.eABS_FLY_STATUS:
			case AI_BALL_STATUS.eABS_MIDDLE_FLY_STATUS:
				AutoRunnerFlyLead();	
			break;
			case AI_BALL_STATUS.eABS_FOUL_STATUS:
				AutoRunnerStart(true);
			break;
			case AI_BALL_STATUS.eABS_GROUND_STATUS:
			{
				switch(m_aiPlayerManager.m_HDLSceneManager.m_PlayType)
				{
					case PLAY_SCENE_TYPE.ePST_BATTER:
						AutoRunnerStart(false);
					break;

					case PLAY_SCENE_TYPE.ePST_PITCHER:
						AutoRunnerStart(true);
					break;
				}				
			}
			break;	
		}
	}
	
	/// <summary>
	/// For each occupied base the runner either starts running to the next base (its state is set
	/// and cast-run AI aims at that base) or plays the lead-slide motion and holds. A runner runs
	/// when bAll is set, when nobody has caught the ball, when the catcher is not an infielder, or
	/// when it is forced. For example, on a ground ball fielded by an infielder with bAll false, an
	/// unforced runner on second holds.
	/// </summary>
	void AutoRunnerStart(bool bAll)
	{
		// May be null while the ball is still loose; that case counts as a reason to run.
		AIPlayer aiPlayer = m_aiPlayerManager.GetBallCatchPlayer();
		
		if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER] != null)
		{
            bool bRun = false;
			if(bAll)
			{
				bRun = true;
			}
			else if(aiPlayer == null)
			{
				bRun = true;
			}
			else if(aiPlayer.IsInFielder() == false)
			{ 
				bRun = true;
			}
			else if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].IsForceOutState() == true)
			{
				bRun = true;
			}
			
            if (bRun == true)
			{
				m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_2B;
				m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].InitAttackerCastRunAI(m_aiPlayerManager.m_Base2st.transform.position);
			}
			else
			{
				m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_LEAD_SLIDING);
			}
		}
		
		if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER] != null)
		{
            bool bRun = false;
			if(bAll)
			{
				bRun = true;
			}
			else if(aiPlayer == null)
			{
				bRun = true;
			}
			else if(aiPlayer.IsInFielder() == false)
			{ 
				bRun = true;
			}
			else if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].IsForceOutState() == true)
			{
				bRun = true;
			}
			
			if(bRun == true)
			{
				m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_3B;
				m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].InitAttackerCastRunAI(m_aiPlayerManager.m_Base3st.transform.position);
			}
			else
			{
				m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_LEAD_SLIDING);
			}		
		}
		
		if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER] != null)
		{
            bool bRun = false;
			if(bAll)
			{
				bRun = true;
			}
			else if(aiPlayer == null)
			{
				bRun = true;
			}
			else if(aiPlayer.IsInFielder() == false)
			{ 
				bRun = true;
			}
			else if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].IsForceOutState() == true)
			{
				bRun = true;
			}
			
			if(bRun == true)
			{
				m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_HOME;				
				m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].InitAttackerCastRunAI(m_aiPlayerManager.m_BaseHome.transform.position);				
			}
			else
			{
				m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_LEAD_SLIDING);
			}		
		}
	}

	/// <summary>
	/// Runners that were not sent to the next base play the lead-slide motion, as if returning to
	/// their base; those already advancing are left running.
	/// </summary>
	public void AutoRunnerReturnBase()
	{
		if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER] != null )
		{
			if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_CurrRunningState != AI_BASE_RUNNING.eABR_TO_2B){
				m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_LEAD_SLIDING);				
			}
		}
		
		if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER] != null)
		{
			if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_CurrRunningState != AI_BASE_RUNNING.eABR_TO_3B){				
				m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_LEAD_SLIDING);				
			}		
		}
		
		if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER] != null)
		{
			if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_CurrRunningState != AI_BASE_RUNNING.eABR_TO_HOME){
				m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_LEAD_SLIDING);
			}
		}
	}

	/// <summary>
	/// Decides the lead of each runner on a fly ball. A first runner who chose to steal measures
	/// how far from the origin the ball first lands: over 70 it keeps going to second with fly-lead
	/// AI, otherwise it turns back to first. A runner who did not steal asks CheckFlyLead and
	/// either advances with cast fly-lead AI or plays the lead slide.
	/// </summary>
	public void AutoRunnerFlyLead()
	{					
		AIPlayer aiPlayer = m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER];
		if(aiPlayer != null)
		{
			if(aiPlayer.GetRunnerCaseType() == RUNNER_CASE_TYPE.eRCT_STEAL)
			{					
				BallPhysics3 ballPhysics = GlobalData.GetBallPhysic();
				// The landing position at the zero-impact state; its distance from the origin
				// drives the steal cases below.
				Vector3 ImpactPoint = ballPhysics.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
				float fDist = Vector3.Distance(Vector3.zero, ImpactPoint);
				
				Debug.Log( "fDist = " +  fDist);
				if(fDist > 70)
				{
					aiPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_2B;
					aiPlayer.InitFlyLeadAI(m_aiPlayerManager.m_Base2st.transform.position);
				}
				else
				{
					aiPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_BACK_TO_1B;						
					aiPlayer.InitAttackerTurnAI(m_aiPlayerManager.m_Base1st.transform.position, PLAYER_MOTION_TYPE.ePMT_R_RUN_TURN_R);
				}
			}
			else
			{
				if(aiPlayer.CheckFlyLead(m_aiPlayerManager.m_Base2st.transform.position) == true)
				{
					aiPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_2B;
					aiPlayer.InitCastFlyLeadAI(m_aiPlayerManager.m_Base2st.transform.position);										
				}
				else
				{
					aiPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_LEAD_SLIDING);			
				}
			}
		}

		// A second runner who chose to steal keeps going to third only if the landing point is
		// over 70 from the origin and also over 40 from second base. For example, a landing point
		// 80 from the origin but 30 from second sends the runner back to second.
		aiPlayer = m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER];
		if(aiPlayer != null)
		{
			if(aiPlayer.GetRunnerCaseType() == RUNNER_CASE_TYPE.eRCT_STEAL)
			{					
				BallPhysics3 ballPhysics = GlobalData.GetBallPhysic();
				Vector3 ImpactPoint = ballPhysics.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
				float fDist = Vector3.Distance(Vector3.zero, ImpactPoint);
				
				if(fDist > 70)
				{
					fDist = Vector3.Distance(m_aiPlayerManager.m_Base2st.transform.position, ImpactPoint);
					if(fDist > 40)
					{
						aiPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_3B;
						aiPlayer.InitFlyLeadAI(m_aiPlayerManager.m_Base3st.transform.position);
					}
					else
					{
						aiPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_BACK_TO_2B;						
						aiPlayer.InitAttackerTurnAI(m_aiPlayerManager.m_Base2st.transform.position, PLAYER_MOTION_TYPE.ePMT_R_RUN_TURN_R);
					}
				}
				else
				{
					aiPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_BACK_TO_2B;						
					aiPlayer.InitAttackerTurnAI(m_aiPlayerManager.m_Base2st.transform.position, PLAYER_MOTION_TYPE.ePMT_R_RUN_TURN_R);
				}
			}
			else if(aiPlayer.CheckFlyLead(m_aiPlayerManager.m_Base2st.transform.position) == true)
			{
				aiPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_3B;
				aiPlayer.InitCastFlyLeadAI(m_aiPlayerManager.m_Base3st.transform.position);
			}
			else
			{
				aiPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_LEAD_SLIDING);				
			}		
		}
		
		// A third runner who chose to steal always turns back to third. Otherwise it plays the
		// lead slide unless it is already heading home.
		aiPlayer = m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER];
		if(aiPlayer != null)
		{
			if(aiPlayer.GetRunnerCaseType() == RUNNER_CASE_TYPE.eRCT_STEAL)
			{
				aiPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_BACK_TO_3B;						
				aiPlayer.InitAttackerTurnAI(m_aiPlayerManager.m_Base3st.transform.position, PLAYER_MOTION_TYPE.ePMT_R_RUN_TURN_R);
			}
			else
			{
				if(aiPlayer.m_CurrRunningState != AI_BASE_RUNNING.eABR_TO_HOME){								
					aiPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_LEAD_SLIDING);
				}
			}		
		}		
	}
	
	/// <summary>
	/// Records in m_BoundenReturn the base each runner must go back to, for example after a catch.
	/// A runner not yet at its base is given its own base. On fly balls with at most two outs it is
	/// also turned around at once via ActiveBaseTurnRunAI, unless it is already heading back.
	/// </summary>
	public void SetBoundenReturnRunner()
	{
		AIPlayer aiPlayer = m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER];		
		if(aiPlayer != null)
		{
			if(aiPlayer.IsBaseReach() == false)
			{
                aiPlayer.m_BoundenReturn = AI_BASE_RUNNING.eABR_BACK_TO_1B;
				if(m_aiPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FLY_STATUS || m_aiPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_MIDDLE_FLY_STATUS)
				{
					if(aiPlayer.m_CurrRunningState != AI_BASE_RUNNING.eABR_BACK_TO_1B)
					{
						if(m_aiPlayerManager.m_HDLSceneManager.GetOutCount() <= 2)
							aiPlayer.ActiveBaseTurnRunAI(AI_BASE_RUNNING.eABR_TO_1B);										
					}
				}
			}
			else // 1루와 가끼이 왔을 때 출루를 취소하고 다시 1루로 돌러가게 설정한다...
			{
				// Reached the base of its current state, but that state is neither its own base
				// nor heading back to it, so it was advancing and must return.
				if(aiPlayer.m_CurrRunningState != AI_BASE_RUNNING.eABR_TO_1B && aiPlayer.m_CurrRunningState != AI_BASE_RUNNING.eABR_BACK_TO_1B)
				{
					aiPlayer.m_BoundenReturn = AI_BASE_RUNNING.eABR_BACK_TO_1B;
				}
			}
		}
	
		aiPlayer = m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER];		
		if(aiPlayer != null)
		{
			if(aiPlayer.IsBaseReach() == false)
			{
                aiPlayer.m_BoundenReturn = AI_BASE_RUNNING.eABR_BACK_TO_2B;
				if(m_aiPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FLY_STATUS || m_aiPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_MIDDLE_FLY_STATUS)
				{	
					if(aiPlayer.m_CurrRunningState != AI_BASE_RUNNING.eABR_BACK_TO_2B){
						if(m_aiPlayerManager.m_HDLSceneManager.GetOutCount() <= 2)
							aiPlayer.ActiveBaseTurnRunAI(AI_BASE_RUNNING.eABR_TO_2B);							
					}
				}
			}
			else // 2루와 가끼이 왔을 때 출루를 취소하고 다시 2루로 돌러가게 설정한다...
			{
				if(aiPlayer.m_CurrRunningState != AI_BASE_RUNNING.eABR_TO_2B && aiPlayer.m_CurrRunningState != AI_BASE_RUNNING.eABR_BACK_TO_2B)
				{
					aiPlayer.m_BoundenReturn = AI_BASE_RUNNING.eABR_BACK_TO_2B;
				}
			}
		}

		// The third runner only gets its return base recorded; unlike first and second, it is
		// never turned around here.
		aiPlayer = m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER];
		if(aiPlayer != null)
		{
			if(aiPlayer.IsBaseReach() == false)
			{
				aiPlayer.m_BoundenReturn = AI_BASE_RUNNING.eABR_BACK_TO_3B;
			}
			else // 3루와 가끼이 왔을 때 출루를 취소하고 다시 3루로 돌러가게 설정한다...
			{
				if(aiPlayer.m_CurrRunningState != AI_BASE_RUNNING.eABR_TO_3B && aiPlayer.m_CurrRunningState != AI_BASE_RUNNING.eABR_BACK_TO_3B)
				{
					aiPlayer.m_BoundenReturn = AI_BASE_RUNNING.eABR_BACK_TO_3B;
				}
			}
		}
	}
	
	/// <summary>
	/// Puts each runner back on its own base facing a fixed point, resets its state to TO_xB, drops
	/// any steal selection and rebuilds the force chain. First is always forced, second copies
	/// first, and third copies second, or false when the base behind is empty. With runners on
	/// first and third, first is forced and third is not.
	/// </summary>
	public void SetRunnerPositionReset()
	{
		if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER] != null )
		{
            m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].SetPosition(m_aiPlayerManager.m_Base1st.transform.position);
            m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].LookAt(new Vector3(0, 0, 0), false);
			MotionUtil.RepositionFootStep( m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER] );			
			m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_1B;
			m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_bSelectSteal = false;
			m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].SetForceOutState( true );						
		}
		
		if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER] != null)
		{
			m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].SetPosition(m_aiPlayerManager.m_Base2st.transform.position);
            m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].LookAt(new Vector3(19.27f, 0, 19.27f), false);
			MotionUtil.RepositionFootStep( m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER] );			
			m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_2B;
			m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_bSelectSteal = false;
			if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER] != null)
			{							
				m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].SetForceOutState( m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].IsForceOutState() );						
			}else{

				m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].SetForceOutState( false );						
			}
		}
		
		if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER] != null)
		{
			m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].SetPosition(m_aiPlayerManager.m_Base3st.transform.position);
            m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].LookAt(new Vector3(0, 0, 38.96f), false);
			MotionUtil.RepositionFootStep( m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER] );
			m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_3B;
			m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_bSelectSteal = false;
			if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER] != null)
			{			
				m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].SetForceOutState( m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].IsForceOutState() );						
			}else{
				m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].SetForceOutState( false );						
			}
		}		
	}
	
	/// <summary>
	/// Tells whether a runner is heading past the base one step ahead of its role: the hitter
	/// toward second or further, the first runner toward third or home, the second runner toward
	/// home. The third runner and any other role always give false.
	/// </summary>
	public bool IsRunningNextBase(AIATK_PLAYER_ROLE runnerRole, AIPlayer aiRunner)
	{		
		switch(runnerRole)
		{
		case AIATK_PLAYER_ROLE.eAAPR_HITTER:
			if(aiRunner.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_2B || aiRunner.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_3B || aiRunner.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_HOME)
			{
				return true;
			}
			
		break;
		
		case AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER:
			if(aiRunner.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_3B || aiRunner.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_HOME)
			{
				return true;
			}
			break;
			
		case AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER:
			if(aiRunner.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_HOME)
			{
				return true;
			}
			break;		
		}
		
		return false;
	}

    /// <summary>
    /// After a throw, sends back runners who cannot make their target base before the ball. Runners
    /// are walked from third down to the hitter. A runner is considered only if it has not chosen
    /// to steal, is not forced, is not already running back and has not reached its base.
    /// noCandidateList holds the running states claimed by a runner already sent back; a later
    /// runner whose state or look-base is in it is sent back without any timing check.
    /// </summary>
    public void ActiveBackBaseRun(AIPlayer aiThrowPlayer, AIPlayer aiTargetPlayer)
    {
        List<AI_BASE_RUNNING> noCandidateList = new List<AI_BASE_RUNNING>();

        // Constants from the level manager: throw speed, a runner's time to run 100 units, and the
        // throwing-motion time added per throw.
        float ballSpeed = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_THROWBALLSPEED);
        float runSpeed = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_RUNNERRUN100METERTIME);
        float bckRunMotionTime = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_BACKRUNTHROWMOTIONTIME);

        for (int i = (int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER; i != -1; i = DescendRunnerIndex(i))
        {
            AIPlayer aiRunner = m_RunnerList[i];
            if (aiRunner != null && aiRunner.m_bSelectSteal == false && aiRunner.IsForceOutState() == false && aiRunner.IsBackBaseRunning() == false && aiRunner.IsBaseReach() == false)
            {
                bool existRunner = false;
                if (!noCandidateList.Contains(aiRunner.m_CurrRunningState) && !noCandidateList.Contains(Utility.GetAsLookBase(aiRunner.m_CurrRunningState)))
                {
                    float fThrowBallTime = 0;
                    float fRunnerDist = 0;
                    float fRunnerToRunnerDist = 0;

                    // When the throw goes to a base player, only runners heading to that fielder's
                    // base are timed; all others are skipped by the continue.
                    if (aiTargetPlayer.IsBasePlayer())
                    {
                        if (m_aiPlayerManager.ConverterTargetBase(aiRunner.m_CurrRunningState) == aiTargetPlayer.GetBaseRole())
                        {
                            Vector3 targetPos = m_aiPlayerManager.GetBaseRolePos(aiTargetPlayer.GetBaseRole());

                            // 2베이스러너 거리.
                            fRunnerDist = Vector3.Distance(targetPos, aiRunner.GetObjectRootDummyPos());

                            // 2베이스러너 -> 2베이스맨 거리.
                            float fRunnerToInfielderDist = Vector3.Distance(targetPos, aiThrowPlayer.GetGameObject().transform.position);
                            // Distance from the target base to the thrower.
                            fRunnerToRunnerDist = fRunnerToInfielderDist;

                            // 2베이스러너 -> 2베이스맨 볼타임 + 2베이스맨 던지는 모션 타임.
                            fThrowBallTime = (fRunnerToInfielderDist / ((ballSpeed / 3600.0f) * 1000.0f)) + bckRunMotionTime;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else
                    {
                        // When the throw goes to a fielder who is not covering a base, the ball
                        // takes two legs, thrower to receiver and receiver to the runner's target
                        // base, and the motion time is counted twice.
                        Vector3 targetPos = m_aiPlayerManager.GetBaseRunningTargetPos(aiRunner.m_CurrRunningState);
                        // 2베이스러너 거리.
                        fRunnerDist = Vector3.Distance(targetPos, aiRunner.GetObjectRootDummyPos());

                        // 2베이스러너 -> 타겟속도.
                        float fRunnerCatchBallDist = Vector3.Distance(aiTargetPlayer.GetGameObject().transform.position, aiThrowPlayer.GetGameObject().transform.position);
                        float fCatchBallToTargetDist = Vector3.Distance(targetPos, aiTargetPlayer.GetGameObject().transform.position);

                        fRunnerToRunnerDist = fRunnerCatchBallDist + fCatchBallToTargetDist;

                        // 2베이스러너 -> 2베이스맨 볼타임 + 2베이스맨 던지는 모션 타임.
                        fThrowBallTime = (fRunnerToRunnerDist / ((ballSpeed / 3600.0f) * 1000.0f)) + (bckRunMotionTime * 2.0f);
                    }

                    // 100 / runSpeed is the runner's speed. With a 100-unit time of 12.5 s the
                    // runner covers 8 units in the 1.0 s above; if it is still 10 units from its
                    // base, 8 < 10 and it is sent back.
                    float fCanMoveDist = fThrowBallTime * (100.0f / runSpeed);
                    if (fCanMoveDist < fRunnerDist)
                    {
                        existRunner = true;
                    }
                }
                else
                {
                    existRunner = true;
                }

                if (existRunner)
                {
                    // A runner already turning toward the next base only gets m_bReturnBase
                    // flagged; any other runner is sent back now, ignoring the key limit.
                    if (aiRunner.IsNextBaseTurn())
                    {
                        aiRunner.m_bReturnBase = true;
                    }
                    else
                    {
                        ActiveReturnBase(aiRunner, true);
                    }
                    // Claims the runner's state, its look-base and its back-base state, so
                    // trailing runners heading for the same base are sent back too.
                    noCandidateList.Add(aiRunner.m_CurrRunningState);
                    noCandidateList.Add(Utility.GetAsLookBase(aiRunner.m_CurrRunningState));
                    noCandidateList.Add(Utility.ConvertBackBase(aiRunner.m_CurrRunningState));
                }
            }
        }
    }
	
	/// <summary>
	/// Maps the runner's forward state to returning to the base it left: toward second means back
	/// to first, toward third back to second, toward home back to third. ActiveBackRun does not act
	/// on aiRunner itself; it picks the first suitable runner from the hitter upward. m_bTurnLock
	/// stays true after that call whatever it returns, which makes ActiveRun and
	/// ActiveAllNextBaseRun skip this runner; the lock is cleared here only when the state matches
	/// none of the three cases.
	/// </summary>
	public bool ActiveReturnBase(AIPlayer aiRunner, bool IgnoreKeyLimit)
	{	
		aiRunner.m_bTurnLock = true;
		switch(aiRunner.m_CurrRunningState)
		{			
			case AI_BASE_RUNNING.eABR_TO_2B:
				return ActiveBackRun(AI_BASE_RUNNING.eABR_BACK_TO_1B, IgnoreKeyLimit);
						
			case AI_BASE_RUNNING.eABR_TO_3B:
				return ActiveBackRun(AI_BASE_RUNNING.eABR_BACK_TO_2B, IgnoreKeyLimit);
						
			case AI_BASE_RUNNING.eABR_TO_HOME:
				return ActiveBackRun(AI_BASE_RUNNING.eABR_BACK_TO_3B, IgnoreKeyLimit);
		}
		aiRunner.m_bTurnLock = false;
		return false;				
	}

	/// <summary>
	/// On a retouch, each runner standing on a base that the player manager clears for the next
	/// base is sent there, loses its force flag and is marked m_bReTouch.
	/// </summary>
	public void ActiveReTouch(AIPlayer aiPlayer)
	{		
		for(int i = (int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER; i <= (int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER; ++i)
		{
			if(m_RunnerList[i] != null && m_RunnerList[i].IsBaseReach())
			{	
				AI_BASE_RUNNING aiBaseRunning = AI_BASE_RUNNING.eABR_NONE;
				if(m_aiPlayerManager.IsPossibleNextBaseRun(m_RunnerList[i], aiPlayer, out aiBaseRunning))							
				{
					m_RunnerList[i].ActiveBaseRunAI(aiBaseRunning, false);
					m_RunnerList[i].SetForceOutState(false);	
					m_RunnerList[i].m_bReTouch = true;
				}
			}	
		}
	}
	
	/// <summary>
	/// Settles the play once. It decides whether bases reset, moves players between slots according
	/// to where they were running, rebuilds every runner at its base, fixes up the hitter's result
	/// and records it.
	/// </summary>
	public void CalcAdvance()
	{
		if(m_isCalc == true)
		{			
			return;
		}
	
		bool bRunnerHomeIn = false;
		bool bReset = false;
		
		// A foul or a bunt out leaves the bases as they were; no one advances.
		switch(m_aiPlayerManager.GetAIBallStatus())
		{	
			case AI_BALL_STATUS.eABS_FOUL_STATUS:
			case AI_BALL_STATUS.eABS_BUNT_OUT_STATUS:
				bReset = true;
			break;
		}
		
		// With three outs nobody advances either, but on a ground ball the hitter still gets a
		// result from how far it got.
		if(m_aiPlayerManager.m_HDLSceneManager.GetOutCount() == 3)
		{
			bReset = true;
			
			switch(m_aiPlayerManager.GetAIBallStatus())
			{
				case AI_BALL_STATUS.eABS_GROUND_STATUS:
				{
					AIPlayer aiHitter = m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_HITTER];
					if(aiHitter != null)
					{
						switch(aiHitter.m_CurrRunningState)
						{					
							// Hitter still running to first: a single if it reached the base,
							// otherwise an out, and the precedence-runner force flag in batting
							// info is cleared.
							case AI_BASE_RUNNING.eABR_TO_1B:
								if(aiHitter.IsBaseReach())
								{
									aiHitter.m_hitResult = AI_HIT_RESULT.eAHR_SINGLE;
								}
								else
								{
									m_aiPlayerManager.m_BattingInfo.m_PrecedenceRunnerForceOut = false;
									aiHitter.m_hitResult = AI_HIT_RESULT.eAHR_OUT;
								}
							break;
						
							case AI_BASE_RUNNING.eABR_BACK_TO_1B:
								aiHitter.m_hitResult = AI_HIT_RESULT.eAHR_SINGLE;
							break;			
							
							// A hitter stopped short of second, or third, is credited with the
							// base before; one heading back to a base, or home, is credited with
							// that base.
							case AI_BASE_RUNNING.eABR_TO_2B:
								if(aiHitter.IsBaseReach())
								{
									aiHitter.m_hitResult = AI_HIT_RESULT.eAHR_DOUBLE;
								}
								else
								{ 
									aiHitter.m_hitResult = AI_HIT_RESULT.eAHR_SINGLE;
									
								}
							break;
							
							case AI_BASE_RUNNING.eABR_BACK_TO_2B:
								aiHitter.m_hitResult = AI_HIT_RESULT.eAHR_DOUBLE;
							break;
							
							case AI_BASE_RUNNING.eABR_TO_3B:							
								if(aiHitter.IsBaseReach())
								{
									aiHitter.m_hitResult = AI_HIT_RESULT.eAHR_TRIPLE;
								}
								else
								{ 
									aiHitter.m_hitResult = AI_HIT_RESULT.eAHR_DOUBLE;
								}
							break;		
							
							case AI_BASE_RUNNING.eABR_BACK_TO_3B:						
							case AI_BASE_RUNNING.eABR_TO_HOME:						
								aiHitter.m_hitResult = AI_HIT_RESULT.eAHR_TRIPLE;
							break;
						}
					}
				}
				break;
			}			
		}
		
		// Slots are processed from third down to the hitter, so a slot is emptied before the
		// runner behind can be moved into it. With a runner on first going to second and the
		// batter going to first, the runner moves to slot 2 first and the batter then takes the
		// freed slot 1.
		if(bReset == false)
		{
			// 홈 러너 처리..
			if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER] != null)
			{	
				AI_BASE_RUNNING currRun = m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_CurrRunningState;			
				switch(currRun)
				{
					case AI_BASE_RUNNING.eABR_TO_HOME:
					{						
						if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER] != null)
						{
							RunnerHomeIn(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
							bRunnerHomeIn = true;
						}
					}
					break;
				}
			}
					
			if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER] != null)
			{
				switch(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_CurrRunningState)
				{
					case AI_BASE_RUNNING.eABR_TO_3B:
					case AI_BASE_RUNNING.eABR_BACK_TO_3B:
						m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER] = m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER];		
						m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER] = null;	
						// bRunnerHomeIn is set whenever a runner advances a base or scores, not
						// only on a run, and feeds the sacrifice-bunt check below.
						bRunnerHomeIn = true;		
					break;
					
					case AI_BASE_RUNNING.eABR_TO_HOME:
					{
						if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER] != null)
						{
							RunnerHomeIn(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
							bRunnerHomeIn = true;
						}
					}
					break;
				}	
			}
			
			if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER] != null)
			{
				switch(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_CurrRunningState)
				{
					case AI_BASE_RUNNING.eABR_TO_2B:
					case AI_BASE_RUNNING.eABR_BACK_TO_2B:
						m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER] = m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER];		
						m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER] = null;
						bRunnerHomeIn = true;
					break;
					
					case AI_BASE_RUNNING.eABR_TO_3B:
					case AI_BASE_RUNNING.eABR_BACK_TO_3B:
						m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER] = m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER];		
						m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER] = null;												
						bRunnerHomeIn = true;
					break;
					
					case AI_BASE_RUNNING.eABR_TO_HOME:
					{
						if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER] != null)
						{
							RunnerHomeIn(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
							bRunnerHomeIn = true;
						}
					}
					break;
				}	
			}	

			if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_HITTER] != null)
			{				
				switch(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_HITTER].m_CurrRunningState)
				{					
					case AI_BASE_RUNNING.eABR_TO_1B:
					case AI_BASE_RUNNING.eABR_BACK_TO_1B:						
						// On a walk the hitter's result is left unchanged; otherwise the base
						// reached sets a single, double or triple.
						if(m_aiPlayerManager.GetAIBallStatus() != AI_BALL_STATUS.eABS_BASE_ON_BALLS_STATUS){
							m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_HITTER].m_hitResult = AI_HIT_RESULT.eAHR_SINGLE;
						}
						m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER] = m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_HITTER];		
						m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_HITTER] = null;
					break;				
					
					case AI_BASE_RUNNING.eABR_TO_2B:
					case AI_BASE_RUNNING.eABR_BACK_TO_2B:							
						if(m_aiPlayerManager.GetAIBallStatus() != AI_BALL_STATUS.eABS_BASE_ON_BALLS_STATUS){
							m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_HITTER].m_hitResult = AI_HIT_RESULT.eAHR_DOUBLE;
						} 
						m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER] = m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_HITTER];		
						m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_HITTER] = null;
					break;
					
					case AI_BASE_RUNNING.eABR_TO_3B:
					case AI_BASE_RUNNING.eABR_BACK_TO_3B:							
						if(m_aiPlayerManager.GetAIBallStatus() != AI_BALL_STATUS.eABS_BASE_ON_BALLS_STATUS){
							m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_HITTER].m_hitResult = AI_HIT_RESULT.eAHR_TRIPLE;
						}
						m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER] = m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_HITTER];		
						m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_HITTER] = null;
					break;
					
					case AI_BASE_RUNNING.eABR_TO_HOME:
					{
						if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_HITTER] != null)
						{
							RunnerHomeIn(AIATK_PLAYER_ROLE.eAAPR_HITTER);
							bRunnerHomeIn = true;
							// The batter who circled the bases scores here and the batting order
							// moves on to the next batter.
							m_aiPlayerManager.m_AttackTeam.SetNextBatterOrder();
						}
					}
					break;
				}
			}						
		}
		

		
		// No steal start may fire after the play is settled.
		for(int i = 0; i < (int)AIATK_PLAYER_ROLE.eAAPR_MAX; ++i)
		{
			m_StealDelay[i].Active = false;
		}

		AIPlayer aiPlayer = null;
						
		// Each remaining runner takes the AI role and GameObject name of its new slot, is reset to
		// stand on that base and gets its force flag from the chain: first forced, second and
		// third copy the base behind, or false when it is empty.
		aiPlayer = m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER];
		if(aiPlayer != null)
		{
			aiPlayer.SetAIRole(AIPLAYER_ROLE.eAPR_1ST_RUNNER);
			aiPlayer.GetGameObject().name = "eAPR_1ST_RUNNER";
            aiPlayer.SetForceOutState(true);
			aiPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_1B;
			aiPlayer.m_BoundenReturn = AI_BASE_RUNNING.eABR_NONE;	
			aiPlayer.m_bSelectSteal = false;	
			MotionUtil.RepositionFootStep( aiPlayer );
			aiPlayer.SetPosition(m_aiPlayerManager.m_Base1st.transform.position);
            aiPlayer.LookAt(new Vector3(0, 0, 0), false);
		}
		
		aiPlayer = m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER];
		if(aiPlayer != null)
		{
			aiPlayer.SetAIRole(AIPLAYER_ROLE.eAPR_2ST_RUNNER);
			aiPlayer.GetGameObject().name = "eAPR_2ST_RUNNER";
			if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER] != null)
			{						
				aiPlayer.SetForceOutState( m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].IsForceOutState() );						
			}else{
				aiPlayer.SetForceOutState( false );						
			}
			aiPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_2B;
			aiPlayer.m_BoundenReturn = AI_BASE_RUNNING.eABR_NONE;	
			aiPlayer.m_bSelectSteal = false;	
			MotionUtil.RepositionFootStep( aiPlayer );
			aiPlayer.SetPosition(m_aiPlayerManager.m_Base2st.transform.position);
            aiPlayer.LookAt(new Vector3(19.27f, 0, 19.27f), false);
		}
		
		aiPlayer = m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER];
		if(aiPlayer != null)
		{
			aiPlayer.SetAIRole(AIPLAYER_ROLE.eAPR_3ST_RUNNER);
			aiPlayer.GetGameObject().name = "eAPR_3ST_RUNNER";
			if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER] != null)
			{			
				aiPlayer.SetForceOutState( m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].IsForceOutState() );						
			}else{
				aiPlayer.SetForceOutState( false );						
			}
			aiPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_3B;
			aiPlayer.m_BoundenReturn = AI_BASE_RUNNING.eABR_NONE;	
			aiPlayer.m_bSelectSteal = false;	
			MotionUtil.RepositionFootStep( aiPlayer );
			aiPlayer.SetPosition(m_aiPlayerManager.m_Base3st.transform.position);
            aiPlayer.LookAt(new Vector3(0, 0, 38.96f), false);
		}		    
		
		// When runners advanced on a non-steal bunt and the precedence runner was not forced out,
		// the hitter's result becomes a sacrifice bunt.
		if(bRunnerHomeIn == true)
		{
			if(m_aiPlayerManager.GetAIBallStatus() != AI_BALL_STATUS.eABS_STEAL_STATUS && m_aiPlayerManager.m_HDLSceneManager.IsBunt())
			{
				if(!m_aiPlayerManager.m_BattingInfo.m_PrecedenceRunnerForceOut)
				{
					// 희생번트로 바꿔 주자..
					m_aiPlayerManager.m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_SACRIFICE_BUNT;
				}
			}
		}
		
		// Runs after the slots and the hit result are final, and before m_isCalc closes the method
		// to further calls.
		m_aiPlayerManager.CalcHitterRecord();
		
		m_isCalc = true;
	}
	
	/// <summary>
	/// Next slot toward the lead runner: hitter → first → second → third → -1, where -1 ends the
	/// loops that use it. Any other index returns 0.
	/// </summary>
	public int AscendRunnerIndex(int i)
	{
		Debug.Log( "AscendRunnerIndex.. index :" + i );
		if(i == (int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER){
			return (int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER;
		}
		if(i == (int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER){
			return (int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER;
		}
		if(i == (int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER){
			return -1;
		}
		if(i == (int)AIATK_PLAYER_ROLE.eAAPR_HITTER){
			return (int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER;
		}
		return 0;
	}
	
	/// <summary>
	/// Reverse order: third → second → first → hitter → -1; any other index returns 0.
	/// </summary>
	public int DescendRunnerIndex(int i)
	{
		if(i == (int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER){
			return (int)AIATK_PLAYER_ROLE.eAAPR_HITTER;
		}
		if(i == (int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER){
			return (int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER;
		}
		if(i == (int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER){
			return (int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER;
		}
		if(i == (int)AIATK_PLAYER_ROLE.eAAPR_HITTER){
			return -1;
		}
		return 0;
	}		
	
	/// <summary>
	/// Sends the first eligible runner, looking from the lead runner backward, toward aiBase and
	/// returns true. It returns false at once when a runner is already heading to or back to that
	/// base, or when the eligible runner is turn-locked; a runner under the key limit is skipped.
	/// Example with runners standing on first and second: ActiveRun(TO_3B) sends the second runner;
	/// ActiveRun(TO_2B) finds the second runner's state TO_2B and returns false, so first holds.
	/// </summary>
	public bool ActiveRun(AI_BASE_RUNNING aiBase)
	{
		for(int i= (int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER; i != -1; i = DescendRunnerIndex(i))
		{
			if(m_RunnerList[i] != null)
			{				
				switch(aiBase)
				{
				case AI_BASE_RUNNING.eABR_TO_2B:		
					if(m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_2B || m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_BACK_TO_2B)
					{
						return false;
					}					
					
						if(m_RunnerList[i].IsRunningKeyLimit() == false)
						{
							if(m_RunnerList[i].m_bTurnLock)
							{
								return false;
							}
							
							// A runner heading back to the previous base turns around toward
							// aiBase instead.
							if(m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_BACK_TO_1B)
							{
								m_RunnerList[i].ActiveBaseTurnRunAI(aiBase);
								return true;
							}else if(m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_1B ){
								// A runner standing on the base sets off now, flagged for a
								// retouch if the fly was caught. One still on its way is told to
								// carry on to the next base after it arrives.
								if(m_RunnerList[i].IsBaseReach()){	
									m_RunnerList[i].ActiveBaseRunAI(aiBase, false);
									
									if(m_aiPlayerManager.m_BattingInfo.m_FlyCatch)
										m_RunnerList[i].m_bReTouch = true;
								}else{									
									m_RunnerList[i].SetRunNextBase(true);
								}
								return true;
							}
						}
				break;
					
				case AI_BASE_RUNNING.eABR_TO_3B: 	
					if(m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_3B || m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_BACK_TO_3B)
					{
						return false;
					}
					
						if(m_RunnerList[i].IsRunningKeyLimit() == false)
						{
							if(m_RunnerList[i].m_bTurnLock)
							{
								return false;
							}							
							
							if(m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_BACK_TO_2B)
							{
								m_RunnerList[i].ActiveBaseTurnRunAI(aiBase);
								return true;
							}else if(m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_2B ){
								if(m_RunnerList[i].IsBaseReach()){	
									m_RunnerList[i].ActiveBaseRunAI(aiBase, false);
									
									if(m_aiPlayerManager.m_BattingInfo.m_FlyCatch)
										m_RunnerList[i].m_bReTouch = true;
								}else{									
									m_RunnerList[i].SetRunNextBase(true);
								}
								return true;
							}
						}
				break;
					
				case AI_BASE_RUNNING.eABR_TO_HOME: 					
					if(m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_HOME)
					{
						return false;
					}					
					
						if(m_RunnerList[i].IsRunningKeyLimit() == false)
						{							
							if(m_RunnerList[i].m_bTurnLock)
							{
								return false;
							}
							
							if(m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_BACK_TO_3B)
							{
								m_RunnerList[i].ActiveBaseTurnRunAI(aiBase);
								return true;
							}else if(m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_3B ){
								if(m_RunnerList[i].IsBaseReach()){	
									m_RunnerList[i].ActiveBaseRunAI(aiBase, false);
									
									if(m_aiPlayerManager.m_BattingInfo.m_FlyCatch)
										m_RunnerList[i].m_bReTouch = true;
								}else{									
									m_RunnerList[i].SetRunNextBase(true);
								}
								return true;
							}
						}
				break;
				}				
			}		
		}	
		return false;		
	}	
	
	/// <summary>
	/// Sends one runner back to the base named by aiBase, scanning from the hitter toward third. It
	/// returns false as soon as a runner already heads to that base, so the base is never claimed
	/// twice. On ground, steal and hold statuses, runners standing on a base or forced are skipped,
	/// since a forced runner cannot retreat. Runners who chose to steal are left alone, and the key
	/// limit applies unless IgnoreKeyLimit is set.
	/// </summary>
	public bool ActiveBackRun(AI_BASE_RUNNING aiBase, bool IgnoreKeyLimit)
	{
		Debug.Log( "ActiveBackRun.. AI_BASE_RUNNING :" + aiBase );
		for(int i= (int)AIATK_PLAYER_ROLE.eAAPR_HITTER; i != -1; i = AscendRunnerIndex(i))
		{
			if(m_RunnerList[i] != null)
			{		
				if(m_aiPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_GROUND_STATUS || 
				   m_aiPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_STEAL_STATUS ||
				   m_aiPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS)
				{
					if(m_RunnerList[i].IsBaseReach() == true)
					{						
						continue;		
					}
					
					if(m_RunnerList[i].IsForceOutState())
					{		
						continue;		
					}						
				}
					
				switch(aiBase)
				{
				case AI_BASE_RUNNING.eABR_BACK_TO_1B:						
					if(m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_1B || m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_BACK_TO_1B)
					{
						return false;
					}					
					
					if(m_RunnerList[i].m_bSelectSteal == false)
					{
						if(m_RunnerList[i].IsRunningKeyLimit() == false || IgnoreKeyLimit == true)
						{
							// Only roles numbered at or below the first-runner role may return to
							// first; the later cases widen this to the second- and third-runner
							// roles.
							if((int)m_RunnerList[i].GetAIRole() <= (int)AIPLAYER_ROLE.eAPR_1ST_RUNNER)
							{
								// A runner heading to second turns around. One already returning
								// to second moves on to first if it stands on second, or is told
								// to continue once it arrives.
								if(m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_2B)
								{
									m_RunnerList[i].ActiveBaseTurnRunAI(aiBase);
									return true;											
								}else if(m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_BACK_TO_2B){								
									if(m_RunnerList[i].IsBaseReach()){
										m_RunnerList[i].ActiveBaseRunAI(aiBase, false);
									}else{									
										m_RunnerList[i].SetRunNextBase(true);
									}
									return true;
								}
							}
						}
					}
				break;
					
				case AI_BASE_RUNNING.eABR_BACK_TO_2B: 						
					if(m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_2B || m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_BACK_TO_2B)
					{
						return false;
					}					
					if(m_RunnerList[i].m_bSelectSteal == false)
					{
						if(m_RunnerList[i].IsRunningKeyLimit() == false || IgnoreKeyLimit == true)
						{
							if((int)m_RunnerList[i].GetAIRole() <= (int)AIPLAYER_ROLE.eAPR_2ST_RUNNER)
							{
								if(m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_3B)
								{
									m_RunnerList[i].ActiveBaseTurnRunAI(aiBase);
									return true;											
								}else if(m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_BACK_TO_3B){								
									if(m_RunnerList[i].IsBaseReach()){
										m_RunnerList[i].ActiveBaseRunAI(aiBase, false);
									}else{											
										m_RunnerList[i].SetRunNextBase(true);
									}
									return true;
								}
								else if(m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_2B)
								{
									return false;
								}														
							}
						}
					}
				break;
					
				case AI_BASE_RUNNING.eABR_BACK_TO_3B:					
					if(m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_3B || m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_BACK_TO_3B)
					{
						return false;
					}
					if(m_RunnerList[i].m_bSelectSteal == false)
					{
						if(m_RunnerList[i].IsRunningKeyLimit() == false || IgnoreKeyLimit == true)
						{
							if((int)m_RunnerList[i].GetAIRole() <= (int)AIPLAYER_ROLE.eAPR_3ST_RUNNER && m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_HOME)
							{							
									m_RunnerList[i].ActiveBaseTurnRunAI(aiBase);
									return true;
							}
						}
					}
				break;
				}				
			}		
		}
		
		return false;		
	}		
	
	/// <summary>
	/// Pushes every runner one base forward, lead runner first. checkedRun holds the state of the
	/// runner ahead, and a runner advances only if the runner ahead is not still heading to, or
	/// back to, the base it would take. Example: a runner on second held by the key limit leaves
	/// checkedRun at TO_2B, so the runner on first stays. Always returns false.
	/// </summary>
	public bool ActiveAllNextBaseRun()
	{
		AI_BASE_RUNNING checkedRun = AI_BASE_RUNNING.eABR_NONE;
		for(int i= (int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER; i != -1; i = DescendRunnerIndex(i))
		{
			if(m_RunnerList[i] != null)
			{
				switch(m_RunnerList[i].m_CurrRunningState)
				{
				case AI_BASE_RUNNING.eABR_TO_1B:	
				case AI_BASE_RUNNING.eABR_BACK_TO_1B:						
					bool bOneBase = false;
					if(checkedRun != AI_BASE_RUNNING.eABR_TO_2B &&
						checkedRun != AI_BASE_RUNNING.eABR_BACK_TO_2B &&
						m_RunnerList[i].m_bTurnLock == false
						 && m_RunnerList[i].IsRunningKeyLimit() == false )
					{

						// On its base, it runs now (retouch flagged after a caught fly). Still
						// heading to its base, it is queued to continue. Heading back, it turns
						// around toward the next base.
						if(m_RunnerList[i].IsBaseReach()){
							m_RunnerList[i].ActiveBaseRunAI(AI_BASE_RUNNING.eABR_TO_2B, false);
							
						if(m_aiPlayerManager.m_BattingInfo.m_FlyCatch)
							m_RunnerList[i].m_bReTouch = true;								
						}
						else if(m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_1B){
							m_RunnerList[i].SetRunNextBase(true);
						}
						else{
							m_RunnerList[i].ActiveBaseTurnRunAI(AI_BASE_RUNNING.eABR_TO_2B);
						}
										
						bOneBase = true;
						checkedRun = AI_BASE_RUNNING.eABR_TO_2B;						
					}
					if(bOneBase == false)
					{
						checkedRun = m_RunnerList[i].m_CurrRunningState;
					}	
				break;
				
				case AI_BASE_RUNNING.eABR_TO_2B:	
				case AI_BASE_RUNNING.eABR_BACK_TO_2B:	
					bool bTwoBase = false;
					if
					(  checkedRun != AI_BASE_RUNNING.eABR_TO_3B &&
						checkedRun != AI_BASE_RUNNING.eABR_BACK_TO_3B &&
						m_RunnerList[i].m_bTurnLock == false
						&& m_RunnerList[i].IsRunningKeyLimit() == false
					)
					{
						if(m_RunnerList[i].IsBaseReach()){
							m_RunnerList[i].ActiveBaseRunAI(AI_BASE_RUNNING.eABR_TO_3B, false);
						
						if(m_aiPlayerManager.m_BattingInfo.m_FlyCatch)
							m_RunnerList[i].m_bReTouch = true;								
						}
						else if(m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_2B){
							m_RunnerList[i].SetRunNextBase(true);
						}
						else{
							m_RunnerList[i].ActiveBaseTurnRunAI(AI_BASE_RUNNING.eABR_TO_3B);
						}						 
						bTwoBase = true;
						checkedRun = AI_BASE_RUNNING.eABR_TO_3B;						
					}
					if(bTwoBase == false)
					{
						checkedRun = m_RunnerList[i].m_CurrRunningState;
					}	
				break;
				
				case AI_BASE_RUNNING.eABR_TO_3B:	
				case AI_BASE_RUNNING.eABR_BACK_TO_3B:	
					bool bThreeBase = false;
					if(checkedRun != AI_BASE_RUNNING.eABR_TO_HOME &&						
						m_RunnerList[i].m_bTurnLock == false
						 && m_RunnerList[i].IsRunningKeyLimit() == false )
					{	
						if(m_RunnerList[i].IsBaseReach()){
							m_RunnerList[i].ActiveBaseRunAI(AI_BASE_RUNNING.eABR_TO_HOME, false);																		
						
						if(m_aiPlayerManager.m_BattingInfo.m_FlyCatch)
							m_RunnerList[i].m_bReTouch = true;
						}
						else if(m_RunnerList[i].m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_3B){
							m_RunnerList[i].SetRunNextBase(true);
						}
						else{
							m_RunnerList[i].ActiveBaseTurnRunAI(AI_BASE_RUNNING.eABR_TO_HOME);
						}							
						
						bThreeBase = true;
						checkedRun = AI_BASE_RUNNING.eABR_TO_HOME;						
					}
					if(bThreeBase == false)
					{
						checkedRun = m_RunnerList[i].m_CurrRunningState;
					}	
				break;
			}}			
		}
				
		return false;
	}	
	
	/// <summary>
	/// Sends every runner back a base, hitter first, clearing each one's run-next-base order on the
	/// way. checkedRun holds the state of the runner just behind, and a runner retreats only if
	/// that runner is not heading to the base it would return to. On ground, steal and hold
	/// statuses, runners standing on a base or forced keep their place and just record their state.
	/// Always returns false.
	/// </summary>
	public bool ActiveAllBackBaseRun()
	{
		Debug.Log( "ActiveAllBackBaseRun.. ");
		AI_BASE_RUNNING checkedRun = AI_BASE_RUNNING.eABR_NONE;		
		for(int i= (int)AIATK_PLAYER_ROLE.eAAPR_HITTER; i != -1; i = AscendRunnerIndex(i))
		{
			if(m_RunnerList[i] != null)
			{	
				m_RunnerList[i].SetRunNextBase(false);	
				if(m_aiPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_GROUND_STATUS ||
				   m_aiPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_STEAL_STATUS || 
				   m_aiPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS)
				{
					if(m_RunnerList[i].IsBaseReach() == true)
					{
						checkedRun = m_RunnerList[i].m_CurrRunningState;
						continue;		
					}
					
					if(m_RunnerList[i].IsForceOutState() == true)
					{		
						checkedRun = m_RunnerList[i].m_CurrRunningState;
						continue;		
					}						
				}
				
				switch(m_RunnerList[i].m_CurrRunningState)
				{
					case AI_BASE_RUNNING.eABR_TO_1B:										
					case AI_BASE_RUNNING.eABR_BACK_TO_1B:	
						if((int)m_RunnerList[i].GetAIRole() <= (int)AIPLAYER_ROLE.eAPR_1ST_RUNNER)
						{						
							checkedRun = m_RunnerList[i].m_CurrRunningState;
						}
					break;
							
					// Only roles numbered up to the first-runner role can fall back to first from
					// a run to second.
					case AI_BASE_RUNNING.eABR_TO_2B:			
						if((int)m_RunnerList[i].GetAIRole() <= (int)AIPLAYER_ROLE.eAPR_1ST_RUNNER)
						{
							bool bBackOneBase = false;
							if(m_RunnerList[i].m_bSelectSteal == false &&
								checkedRun != AI_BASE_RUNNING.eABR_TO_1B &&
								checkedRun != AI_BASE_RUNNING.eABR_BACK_TO_1B && 
									m_RunnerList[i].IsRunningKeyLimit() == false)
							{
								m_RunnerList[i].ActiveBaseTurnRunAI(AI_BASE_RUNNING.eABR_BACK_TO_1B);
								bBackOneBase = true;
								checkedRun = AI_BASE_RUNNING.eABR_BACK_TO_1B;
							}	
							if(bBackOneBase == false)
							{
								checkedRun = m_RunnerList[i].m_CurrRunningState;
							}
						}	
					break;
					
					case AI_BASE_RUNNING.eABR_BACK_TO_2B:
						if((int)m_RunnerList[i].GetAIRole() <= (int)AIPLAYER_ROLE.eAPR_2ST_RUNNER)
						{
							bool bBackOneBase = false;
							if(m_RunnerList[i].m_bSelectSteal == false && 
								checkedRun != AI_BASE_RUNNING.eABR_TO_2B &&
								checkedRun != AI_BASE_RUNNING.eABR_BACK_TO_2B &&
								m_RunnerList[i].IsRunningKeyLimit() == false)
							{
								if(m_RunnerList[i].IsBaseReach()){
									m_RunnerList[i].ActiveBaseRunAI(AI_BASE_RUNNING.eABR_BACK_TO_1B, false);														
								}
								bBackOneBase = true;
								checkedRun = AI_BASE_RUNNING.eABR_BACK_TO_1B;
							}
							
							if(bBackOneBase == false)
							{
								checkedRun = m_RunnerList[i].m_CurrRunningState;
							}
						}
					break;
					
					case AI_BASE_RUNNING.eABR_TO_3B:
						if((int)m_RunnerList[i].GetAIRole() <= (int)AIPLAYER_ROLE.eAPR_2ST_RUNNER)
						{					
							bool bBackTwoBase = false;
							if(m_RunnerList[i].m_bSelectSteal == false && 
								checkedRun != AI_BASE_RUNNING.eABR_TO_2B &&
								checkedRun != AI_BASE_RUNNING.eABR_BACK_TO_2B &&
								m_RunnerList[i].IsRunningKeyLimit() == false)
							{								
								m_RunnerList[i].ActiveBaseTurnRunAI(AI_BASE_RUNNING.eABR_BACK_TO_2B);
								bBackTwoBase = true;
								checkedRun = AI_BASE_RUNNING.eABR_BACK_TO_2B;
							}
							if(bBackTwoBase == false)
							{
								checkedRun = m_RunnerList[i].m_CurrRunningState;
							}
						}
					break;
					
					case AI_BASE_RUNNING.eABR_BACK_TO_3B:
						if((int)m_RunnerList[i].GetAIRole() <= (int)AIPLAYER_ROLE.eAPR_3ST_RUNNER)
						{
							bool bBackTwoBase = false;
							if(m_RunnerList[i].m_bSelectSteal == false && 
								checkedRun != AI_BASE_RUNNING.eABR_TO_3B &&
								checkedRun != AI_BASE_RUNNING.eABR_BACK_TO_3B &&
								m_RunnerList[i].IsRunningKeyLimit() == false)
							{
								if(m_RunnerList[i].IsBaseReach()){
									m_RunnerList[i].ActiveBaseRunAI(AI_BASE_RUNNING.eABR_BACK_TO_2B, false);																		
								}
								bBackTwoBase = true;
								checkedRun = AI_BASE_RUNNING.eABR_BACK_TO_2B;
							}								
							if(bBackTwoBase == false)
							{
								checkedRun = m_RunnerList[i].m_CurrRunningState;
							}
						}
					break;
					
					// A runner heading home falls back to third only while it has not reached
					// home.
					case AI_BASE_RUNNING.eABR_TO_HOME:						
						if((int)m_RunnerList[i].GetAIRole() <= (int)AIPLAYER_ROLE.eAPR_3ST_RUNNER)
						{
							bool bBackThreeBase = false;
							if(m_RunnerList[i].m_bSelectSteal == false && 
								checkedRun != AI_BASE_RUNNING.eABR_TO_3B &&
								checkedRun != AI_BASE_RUNNING.eABR_BACK_TO_3B &&								
								m_RunnerList[i].IsRunningKeyLimit() == false &&
								m_RunnerList[i].IsBaseReach() == false)
							{
								m_RunnerList[i].ActiveBaseTurnRunAI(AI_BASE_RUNNING.eABR_BACK_TO_3B);
								bBackThreeBase = true;
								checkedRun = AI_BASE_RUNNING.eABR_BACK_TO_3B;
							}							
							if(bBackThreeBase == false)
							{
								checkedRun = m_RunnerList[i].m_CurrRunningState;
							}
						}
					break;
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Starts the delayed steal of the third runner toward home and drops its force flag; unlike
	/// the other two, it sends no steal sign.
	/// </summary>
	void ActiveSteal3BRunner()
	{
		m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].ActiveBaseRunAI(AI_BASE_RUNNING.eABR_TO_HOME, true);
		m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].SetForceOutState(false);
	}
	
	/// <summary>
	/// Steal start for the runner on second toward third, with a steal sign sent to the scene
	/// manager.
	/// </summary>
	void ActiveSteal2BRunner()
	{
		m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].ActiveBaseRunAI(AI_BASE_RUNNING.eABR_TO_3B, true);
		m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].SetForceOutState(false);
		m_aiPlayerManager.m_HDLSceneManager.SetStealSign(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
	}
	
	/// <summary>
	/// Steal start for the runner on first toward second, with a steal sign sent to the scene
	/// manager.
	/// </summary>
	void ActiveSteal1BRunner()
	{
		m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].ActiveBaseRunAI(AI_BASE_RUNNING.eABR_TO_2B, true);
		m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].SetForceOutState(false);
		m_aiPlayerManager.m_HDLSceneManager.SetStealSign(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
	}
	
	/// <summary>
	/// Counts down each armed timer by the frame time, third runner first, and starts the steal
	/// once it falls below zero. Timers of empty slots do not tick, and they stay armed until
	/// CalcAdvance clears them.
	/// </summary>
	void UpdateStealDelay()
	{
		if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER] != null)
		{
			if(m_StealDelay[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].Active)
			{
				m_StealDelay[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].Time -= Time.deltaTime;
				if(m_StealDelay[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].Time < 0)
				{
					m_StealDelay[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].Time = 0;
					m_StealDelay[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].Active = false;
					ActiveSteal3BRunner();
				}
			}
		}	
		
		if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER] != null)
		{
			if(m_StealDelay[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].Active)
			{
				m_StealDelay[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].Time -= Time.deltaTime;
				if(m_StealDelay[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].Time < 0)
				{
					m_StealDelay[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].Time = 0;
					m_StealDelay[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].Active = false;
					ActiveSteal2BRunner();
				}
			}
		}	
		
		if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER] != null)
		{
			if(m_StealDelay[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].Active)
			{
				m_StealDelay[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].Time -= Time.deltaTime;
				if(m_StealDelay[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].Time < 0)
				{
					m_StealDelay[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].Time = 0;
					m_StealDelay[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].Active = false;
					ActiveSteal1BRunner();
				}
			}
		}	
	}

	/// <summary>
	/// Arms steal timers for runners the player selected, with a random delay between the
	/// configured minimum and maximum. eBase records the base held by the nearest runner ahead who
	/// is not stealing, and a selected runner whose next base is held that way has its selection
	/// cancelled. Example with runners on first, second and third, where only first and second are
	/// selected: second's selection is cancelled because third stays, so first's is cancelled too.
	/// With third empty, both timers are armed.
	/// </summary>
	public void ActiveSteal()
	{
		float stealRunSpeed_Max = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_STEAL_STARTTIME_MAX);
		float stealRunSpeed_Min = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_STEAL_STARTTIME_MIN);
		
		AI_BASE_RUNNING eBase = AI_BASE_RUNNING.eABR_NONE;
		if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER] != null)
		{
			if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_bSelectSteal)
			{										
				m_StealDelay[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].Active = true;
				m_StealDelay[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].Time = Random.Range(stealRunSpeed_Min, stealRunSpeed_Max);
			}else{
				eBase = AI_BASE_RUNNING.eABR_TO_3B;
			}
		}
		
		if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER] != null)
		{
			if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_bSelectSteal)
			{										
				if(eBase == AI_BASE_RUNNING.eABR_TO_3B)
				{
					eBase = AI_BASE_RUNNING.eABR_TO_2B;
					m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_bSelectSteal = false;
				}else{				
					m_StealDelay[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].Active = true;
					m_StealDelay[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].Time = Random.Range(stealRunSpeed_Min, stealRunSpeed_Max);
				}
			}else{
				eBase = AI_BASE_RUNNING.eABR_TO_2B;
			}
		}
		
		if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER] != null && m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_bSelectSteal)
		{
			if(eBase == AI_BASE_RUNNING.eABR_TO_2B)
			{
				m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_bSelectSteal = false;
			}else{				
				m_StealDelay[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].Active = true;
				m_StealDelay[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].Time = Random.Range(stealRunSpeed_Min, stealRunSpeed_Max);
			}
		}	
	}

	/// <summary>
	/// Flips the steal selection of the runner whose next base is aiBase; that slot must be
	/// occupied, or the access throws.
	/// </summary>
	public void SelectStealToggle(AI_BASE_RUNNING aiBase)
	{	
		Debug.Log( "SelectStealToggle.. AI_BASE_RUNNING : " + aiBase );
		switch(aiBase)
		{
			case AI_BASE_RUNNING.eABR_TO_2B:
				m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_bSelectSteal = !m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].m_bSelectSteal;
			break;
			
			case AI_BASE_RUNNING.eABR_TO_3B:
				m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_bSelectSteal = !m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_bSelectSteal;
			break;
			
			case AI_BASE_RUNNING.eABR_TO_HOME:					
				m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_bSelectSteal = !m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_bSelectSteal;
			break;
		}
	}

	/// <summary>
	/// Decides at random whether the AI runner on second tries to steal. The runner's speed picks
	/// one of three bands against the catcher's throw: below throw minus the table's minus margin,
	/// between throw minus and throw plus the margins, or above throw plus the plus margin. Inside
	/// the band, the speed picks a bucket: 90 and up, 80–89, 70–79 or below 70. Each bucket's table
	/// percentage is rolled with CheckRandomPer100. Example with a throw of 85 and margins of 5: a
	/// speed of 78 is under 80, so it falls in the first band and uses its 70–79 value.
	/// </summary>
	bool StealAICheck2STRunner(AIPlayer aiRunner, float fRunnerSpeed, float fCatcherTHPower)
	{
		// 주루능력보다 강한 송구
		if(fRunnerSpeed < fCatcherTHPower - m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSCatcherTHPowerMinusValue))
		{
			if(90 <= fRunnerSpeed) {
				return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSCase1_2STRunner90RandValue));
			}else if(80 <= fRunnerSpeed && fRunnerSpeed < 90){
				return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSCase1_2STRunner80RandValue));
			}else if(70 <= fRunnerSpeed && fRunnerSpeed < 80){
				return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSCase1_2STRunner71RandValue));
			}else if(fRunnerSpeed < 70){
				return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSCase1_2STRunner70RandValue));
			}
		}
		// 주루능력에 비해 다소 강한 송구 OR 주루능력에 비해 다소 약한 송구 
		else if((fCatcherTHPower -  m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSCatcherTHPowerMinusValue) <= fRunnerSpeed) &&
				( fCatcherTHPower +  m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSCatcherTHPowerPlusValue) >= fRunnerSpeed))
		{
			if(90 <= fRunnerSpeed) {
				return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSCase2_2STRunner90RandValue));
			}else if(80 <= fRunnerSpeed && fRunnerSpeed < 90){
				return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSCase2_2STRunner80RandValue));
			}else if(70 <= fRunnerSpeed && fRunnerSpeed < 80){
				return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSCase2_2STRunner71RandValue));
			}else if(fRunnerSpeed < 70){
				return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSCase2_2STRunner70RandValue));
			}
		}
		else if(fCatcherTHPower +  m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSCatcherTHPowerPlusValue) < fRunnerSpeed)
		{
			if(90 <= fRunnerSpeed) {
				return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSCase3_2STRunner90RandValue));
			}else if(80 <= fRunnerSpeed && fRunnerSpeed < 90){
				return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSCase3_2STRunner80RandValue));
			}else if(70 <= fRunnerSpeed && fRunnerSpeed < 80){
				return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSCase3_2STRunner71RandValue));
			}else if(fRunnerSpeed < 70){
				return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSCase3_2STRunner70RandValue));
			}
		}		
		return false;
	}
	
	/// <summary>
	/// Same bands and speed buckets for the runner on first, reading the first-runner percentages.
	/// </summary>
	bool StealAICheck1STRunner(AIPlayer aiRunner, float fRunnerSpeed, float fCatcherTHPower)
	{
		if(fRunnerSpeed < fCatcherTHPower -  m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSCatcherTHPowerMinusValue))
		{
			if(90 <= fRunnerSpeed) {
				return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSCase1_1STRunner90RandValue));
			}else if(80 <= fRunnerSpeed && fRunnerSpeed < 90){
				return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSCase1_1STRunner80RandValue));
			}else if(70 <= fRunnerSpeed && fRunnerSpeed < 80){
				return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSCase1_1STRunner71RandValue));
			}else if(fRunnerSpeed < 70){
				return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSCase1_1STRunner70RandValue));
			}
		}
		else if((fCatcherTHPower -  m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSCatcherTHPowerMinusValue) <= fRunnerSpeed) 
				&& (fCatcherTHPower +  m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSCatcherTHPowerPlusValue) >= fRunnerSpeed))
		{
			if(90 <= fRunnerSpeed) {
				return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSCase2_1STRunner90RandValue));
			}else if(80 <= fRunnerSpeed && fRunnerSpeed < 90){
				return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSCase2_1STRunner80RandValue));
			}else if(70 <= fRunnerSpeed && fRunnerSpeed < 80){
				return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSCase2_1STRunner71RandValue));
			}else if(fRunnerSpeed < 70){
				return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSCase2_1STRunner70RandValue));
			}
		}
		else if(fCatcherTHPower +  m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSCatcherTHPowerPlusValue) < fRunnerSpeed)
		{
			if(90 <= fRunnerSpeed) {
				return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSCase3_1STRunner90RandValue));
			}else if(80 <= fRunnerSpeed && fRunnerSpeed < 90){
				return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSCase3_1STRunner80RandValue));
			}else if(70 <= fRunnerSpeed && fRunnerSpeed < 80){
				return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSCase3_1STRunner71RandValue));
			}else if(fRunnerSpeed < 70){
				return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSCase3_1STRunner70RandValue));
			}
		}
		return false;
	}

	/// <summary>
	/// Lets the AI choose steals before a pitch. The runner on second tries only when third is
	/// empty. The runner on first tries when second is empty or the runner on second has just
	/// chosen to steal. Each success arms that runner's timer with an AI-specific random delay and
	/// marks the steal selection.
	/// </summary>
	public void ActiveStealAI()
	{
		float stealRunSpeed_Max = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_STEAL_STARTTIME_MAX_AI);
		float stealRunSpeed_Min = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_STEAL_STARTTIME_MIN_AI);
		AIPlayer aiRunner = m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER];
		AIPlayer aiBeforeRunner = null;
		if(aiRunner != null)
		{
			aiBeforeRunner = m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER];			
			if(aiBeforeRunner == null)
			{	
				float fRunnerSpeed = aiRunner.m_AIPlayerData.CommonSpeed(aiRunner.GetAIRole());
				AIPlayer aiCather = m_aiPlayerManager.m_DefenseTeam.GetCatcher();
				float fCatcherTHPower	= aiCather.m_AIPlayerData.CommonThrow();
				bool bSteal = StealAICheck2STRunner(aiRunner, fRunnerSpeed, fCatcherTHPower);
				if(bSteal)
				{					
					m_StealDelay[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].Active = true;
					m_StealDelay[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].Time = Random.Range(stealRunSpeed_Min, stealRunSpeed_Max);
					aiRunner.m_bSelectSteal = true;					
				}
			}		
		}	
		
		aiRunner = m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER];			
		if(aiRunner != null)
		{
			aiBeforeRunner = m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER];	
			bool bTry = false;
			if(aiBeforeRunner == null)
			{
				bTry = true;
			}else if(aiBeforeRunner.m_bSelectSteal){
				bTry = true;
			}
			
			if(bTry)
			{
				float fRunnerSpeed = aiRunner.m_AIPlayerData.CommonSpeed(aiRunner.GetAIRole());
				AIPlayer aiCather = m_aiPlayerManager.m_DefenseTeam.GetCatcher();
				float fCatcherTHPower	= aiCather.m_AIPlayerData.CommonThrow();
				bool bSteal = StealAICheck1STRunner(aiRunner, fRunnerSpeed, fCatcherTHPower);
				if(bSteal)
				{					
					m_StealDelay[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].Active = true;
					m_StealDelay[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].Time = Random.Range(stealRunSpeed_Min, stealRunSpeed_Max);
					aiRunner.m_bSelectSteal = true;
				}
			}		
		}		
	}	
	
	/// <summary>
	/// Same occupancy rules as ActiveStealAI for a bunt play, but with no random check and no
	/// delay: runners start toward the next base at once and lose their force flags.
	/// </summary>
	public void ActiveStealAIByBunt()
	{
		AIPlayer aiRunner = m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER];
		AIPlayer aiBeforeRunner = null;
		if(aiRunner != null)
		{
			aiBeforeRunner = m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER];			
			if(aiBeforeRunner == null)
			{	
				aiRunner.ActiveStealBaseRunAI(AI_BASE_RUNNING.eABR_TO_3B);	
				aiRunner.SetForceOutState(false);
				aiRunner.m_bSelectSteal = true;				
			}		
		}	
		
		aiRunner = m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER];
		if(aiRunner != null)
		{
			aiBeforeRunner = m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER];	
			bool bTry = false;
			if(aiBeforeRunner == null)
			{					
				bTry = true;				
			}else if(aiBeforeRunner.m_bSelectSteal){
				bTry = true;
			}
			
			if(bTry)
			{
				aiRunner.ActiveStealBaseRunAI(AI_BASE_RUNNING.eABR_TO_2B);					
				aiRunner.SetForceOutState(false);
				aiRunner.m_bSelectSteal = true;
			}
		}		
	}	
		
	/// <summary>
	/// Clears the steal selection in the first three slots.
	/// </summary>
	public void CancelSelectStealState()
	{
		for(int i = 0; i <= 2; ++i)
		{
			if(m_RunnerList[i] != null)
			{
				m_RunnerList[i].m_bSelectSteal = false;
			}
		}
	}
	
	/// <summary>
	/// Every runner in the first three slots that is not stealing plays the lead-return motion,
	/// then waits.
	/// </summary>
	public void ActiveReadReturn1()
	{
		for(int i = 0; i <= 2; ++i)
		{
			if(m_RunnerList[i] != null && m_RunnerList[i].m_bSelectSteal == false)
			{
				m_RunnerList[i].PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_LEAD_RETURN);				
				m_RunnerList[i].QueueAnimation(PLAYER_MOTION_TYPE.ePMT_R_WAIT);				
			}
		}
	}

	/// <summary>
	/// Same as ActiveReadReturn1, but with the second lead-slide motion.
	/// </summary>
	public void ActiveReadReturn2()
	{
		Debug.Log( "ActiveReadReturn2.. ");
		for(int i = 0; i <= 2; ++i)
		{
			if(m_RunnerList[i] != null && m_RunnerList[i].m_bSelectSteal == false)
			{
				m_RunnerList[i].PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_LEAD_SLIDING_2);				
				m_RunnerList[i].QueueAnimation(PLAYER_MOTION_TYPE.ePMT_R_WAIT);
			}
		}
	}
	
	/// <summary>
	/// Recomputes force flags for the hitter's slot and then for the first three slots, each
	/// through the single-runner overload.
	/// </summary>
	public void SetRunnerForceOutState()
	{
		if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_HITTER] != null)
		{
			SetRunnerForceOutState(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_HITTER]);	
		}
		
		for(int i = 0; i <= 2; ++i)
		{
			if(m_RunnerList[i] != null )
			{
				SetRunnerForceOutState(m_RunnerList[i]);
			}
		}
	}
	
	/// <summary>
	/// A hitter still running to first is forced, and the chain ahead of it is rebuilt. A first
	/// runner on first is forced only while a batter is in the hitter slot. For moving states, the
	/// hitter loses the flag once past first. Each runner heading to its next base, or back to its
	/// own base, copies the flag of the runner in the slot behind, and otherwise has it cleared.
	/// Other states and other roles leave the flag as it is.
	/// </summary>
	public void SetRunnerForceOutState(AIPlayer aiRunner)
	{
		switch(aiRunner.m_CurrRunningState)
		{
			case AI_BASE_RUNNING.eABR_TO_1B:	
				if(aiRunner.GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER )
				{				
					aiRunner.SetForceOutState(true);
					SetRunnerForceOutStateHit();
				}
				else if(aiRunner.GetAIRole() == AIPLAYER_ROLE.eAPR_1ST_RUNNER)
				{	
					if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_HITTER] != null )
					{
						aiRunner.SetForceOutState(true);					
					}else
					{
						aiRunner.SetForceOutState(false);					
					}	
				}
			break;
			
			case AI_BASE_RUNNING.eABR_BACK_TO_1B:	
			case AI_BASE_RUNNING.eABR_TO_2B:			
			case AI_BASE_RUNNING.eABR_BACK_TO_2B:					
			case AI_BASE_RUNNING.eABR_TO_3B:			
			case AI_BASE_RUNNING.eABR_BACK_TO_3B:		
			case AI_BASE_RUNNING.eABR_TO_HOME:		
				if(aiRunner.GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER )
				{				
					aiRunner.SetForceOutState(false);					
				}
				else if(aiRunner.GetAIRole() == AIPLAYER_ROLE.eAPR_1ST_RUNNER)
				{
					if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_HITTER] != null )
					{
						if(aiRunner.m_CurrRunningState == AI_BASE_RUNNING.eABR_BACK_TO_1B || 
						   aiRunner.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_2B)
						{
							aiRunner.SetForceOutState(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_HITTER].IsForceOutState());	
						}else
						{
							aiRunner.SetForceOutState(false);	
						}
					}else
					{
						aiRunner.SetForceOutState(false);					
					}
				}else if(aiRunner.GetAIRole() == AIPLAYER_ROLE.eAPR_2ST_RUNNER)
				{
					if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER] != null )
					{
						if(aiRunner.m_CurrRunningState == AI_BASE_RUNNING.eABR_BACK_TO_2B || 
						   aiRunner.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_3B)
						{
							aiRunner.SetForceOutState(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].IsForceOutState());	
						}else
						{
							aiRunner.SetForceOutState(false);	
						}
					}else
					{
						aiRunner.SetForceOutState(false);					
					}		
				}else if(aiRunner.GetAIRole() == AIPLAYER_ROLE.eAPR_3ST_RUNNER)
				{
					if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER] != null )
					{
						if(aiRunner.m_CurrRunningState == AI_BASE_RUNNING.eABR_BACK_TO_3B || 
						   aiRunner.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_HOME)
						{
							aiRunner.SetForceOutState(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].IsForceOutState());	
						}else
						{
							aiRunner.SetForceOutState(false);	
						}
					}else
					{
						aiRunner.SetForceOutState(false);					
					}					
				}
			break;
		}
	}
	
	/// <summary>
	/// Forces the runner on first, then copies that flag to second and second's to third. Where the
	/// base behind is empty, the runner's flag is left as it was, not cleared; with runners on
	/// first and third, for example, third keeps its old flag.
	/// </summary>
	public void SetRunnerForceOutStateHit()
	{
		if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER] != null)
		{			
			m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].SetForceOutState( true );
		}
		if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER] != null && m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER] != null )
		{			
			m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].SetForceOutState( m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER].IsForceOutState() );		
		}
		if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER] != null && m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER] != null )
		{			
			m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].SetForceOutState( m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].IsForceOutState() );		
		}
	}	
	
	/// <summary>
	/// Finds two runners standing on the same base. Slots are scanned from third down, so the
	/// runner found first, from the higher slot, is reported safe and the later one out. For
	/// example, a runner who returned to second and the former first runner who reached second give
	/// safe = second runner and out = first runner. A runner still in state TO_1B counts as
	/// standing on first only on ground balls.
	/// </summary>
	public bool CheckOneBaseTwoRunner(out AIATK_PLAYER_ROLE aiSafePlayerRole, out AIATK_PLAYER_ROLE aiOutPlayerRole)
	{	
		AIATK_PLAYER_ROLE candidate_1STBASE		= AIATK_PLAYER_ROLE.eAAPR_NONE;
		AIATK_PLAYER_ROLE candidate_2STBASE		= AIATK_PLAYER_ROLE.eAAPR_NONE;
		AIATK_PLAYER_ROLE candidate_3STBASE		= AIATK_PLAYER_ROLE.eAAPR_NONE;
		for(int i= (int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER; i != -1; i = DescendRunnerIndex(i))
		{
			if(m_RunnerList[i] != null && m_RunnerList[i].IsBaseReach() == true)
			{
				switch(m_RunnerList[i].m_CurrRunningState)
				{				
				case AI_BASE_RUNNING.eABR_TO_3B:	
				case AI_BASE_RUNNING.eABR_BACK_TO_3B:
					if(candidate_3STBASE == AIATK_PLAYER_ROLE.eAAPR_NONE)
					{
						candidate_3STBASE = (AIATK_PLAYER_ROLE)i;
					}else{						
						aiSafePlayerRole = candidate_3STBASE;
						aiOutPlayerRole = (AIATK_PLAYER_ROLE)i;	
						return true;
					}					
				break;
				
				case AI_BASE_RUNNING.eABR_TO_2B:	
				case AI_BASE_RUNNING.eABR_BACK_TO_2B:
					if(candidate_2STBASE == AIATK_PLAYER_ROLE.eAAPR_NONE)
					{
						candidate_2STBASE = (AIATK_PLAYER_ROLE)i;
					}else{						
						aiSafePlayerRole = candidate_2STBASE;
						aiOutPlayerRole = (AIATK_PLAYER_ROLE)i;	
						return true;
					}					
				break;
				
				case AI_BASE_RUNNING.eABR_BACK_TO_1B:	
					if(candidate_1STBASE == AIATK_PLAYER_ROLE.eAAPR_NONE)
					{
						candidate_1STBASE = (AIATK_PLAYER_ROLE)i;
					}else{						
						aiSafePlayerRole = candidate_1STBASE;
						aiOutPlayerRole = (AIATK_PLAYER_ROLE)i;	
						return true;
					}					
				break;
				
				case AI_BASE_RUNNING.eABR_TO_1B:							
					if(m_aiPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_GROUND_STATUS)
					{						
						if(candidate_1STBASE == AIATK_PLAYER_ROLE.eAAPR_NONE)
						{
							candidate_1STBASE = (AIATK_PLAYER_ROLE)i;
						}else{						
							aiSafePlayerRole = candidate_1STBASE;
							aiOutPlayerRole = (AIATK_PLAYER_ROLE)i;	
							return true;
						}	
					}
				break;
				}
			}
		}
		
		aiSafePlayerRole = AIATK_PLAYER_ROLE.eAAPR_NONE;
		aiOutPlayerRole = AIATK_PLAYER_ROLE.eAAPR_NONE;	
		return false;
	}
	
	/// <summary>
	/// With third occupied, this is true only when the runner on third chose to steal and first and
	/// second are both occupied. With third empty, it is true whenever first is occupied, whatever
	/// second does.
	/// </summary>
	public bool IsBaseOnBallsStealState()
	{	
		Debug.Log( "IsBaseOnBallsStealState.. ");
		// 3루, 2루 중 하나라도 도루 선언 했는지 체크.
		if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER] != null)
		{
			if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER].m_bSelectSteal == true &&
				m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER] != null &&
				m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER] != null
				)
			{
				return true;
			}
		}else{
			if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER] != null &&
				m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER].m_bSelectSteal == true &&
				m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER] != null
			)
			{
				return true;
			}else if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER] != null){
				return true;
			}
		}
		
		return false;
	}	
	
	/// <summary>
	/// True while any tracked player has not reached its base, or has a pending return base that
	/// differs from its current state.
	/// </summary>
	public bool IsRunningPlayer()
	{
		for(int i = 0; i < (int)AIATK_PLAYER_ROLE.eAAPR_MAX; ++i)
		{
			if(m_RunnerList[i] != null) 	       
			{					
				if(m_RunnerList[i].IsBaseReach() == false)
				{
					return true;
				}
				
				if(m_RunnerList[i].m_BoundenReturn != AI_BASE_RUNNING.eABR_NONE &&
				   m_RunnerList[i].m_BoundenReturn != m_RunnerList[i].m_CurrRunningState )
				{
					return true;			
				}		
			}
		}
		return false;
	}

	/// <summary>
	/// Returns the first player, in slot order, who is heading to runBase, is not forced and has
	/// not reached it; otherwise false and a null player.
	/// </summary>
	public bool IsRunningPlayer(AIBASE_PLAYER_ROLE runBase, out AIPlayer runPlayer)
	{		
		for(int i = 0; i < (int)AIATK_PLAYER_ROLE.eAAPR_MAX; ++i)
		{
			if(m_RunnerList[i] != null) 	       
			{					
				if(GetRunningToBaseRole(m_RunnerList[i].m_CurrRunningState) == runBase)
				{						
					if((m_RunnerList[i].IsForceOutState() == false && m_RunnerList[i].IsBaseReach() == false))
					{
						runPlayer = m_RunnerList[i];
						return true;
					}
				}
			}
		}	
		runPlayer = null;
		return false;
	}
	
	/// <summary>
	/// True only when that role's player is still on the way to first.
	/// </summary>
	public bool IsRunningPlayer(AIATK_PLAYER_ROLE atkPlayerRole)
	{
		if(m_RunnerList[(int)atkPlayerRole] == null)
		{
			return false;
		}
		
		if(m_RunnerList[(int)atkPlayerRole].IsBaseReach() == false && 
			m_RunnerList[(int)atkPlayerRole].m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_1B)
		{		
			return true;
		}else {		
			return false;
		}		
	}
	
	/// <summary>
	/// Includes the hitter slot, unlike IsEmptyBaseRunner.
	/// </summary>
	public bool IsEmptyRunner()
	{
		for(int i = 0; i < (int)AIATK_PLAYER_ROLE.eAAPR_MAX; ++i)
		{
			if(m_RunnerList[i] != null) 	       
			{					
				return false;
			}
		}	
		return true;
	}
	
	public bool IsEmptyBaseRunner()
	{
		for(AIATK_PLAYER_ROLE i = AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER; i < AIATK_PLAYER_ROLE.eAAPR_HITTER; i++ )
		{
			if(m_RunnerList[(int)i] != null) 	       
			{					
				return false;
			}
		}	
		
		return true;
	}
	
	/// <summary>
	/// True when at least one of the two other bases is empty; for first, for example, it is false
	/// only when second and third are both occupied. Roles other than the three bases give false.
	/// </summary>
	public bool IsOtherRunner(AIBASE_PLAYER_ROLE aiBaseRole)
	{
		switch(aiBaseRole)
		{
		case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
			if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER] == null || m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER] == null)
			{
				return true;
			}			
		break;
		
		case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
			if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER] == null || m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER] == null)
			{
				return true;
			}			
		break;
		
		case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
			if(m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER] == null || m_RunnerList[(int)AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER] == null)
			{
				return true;
			}			
		break;
		}
		
		return false;
	}
	
	/// <summary>
	/// True when the inning ends: three outs, or two outs on a fly, middle fly or foul. It is also
	/// true when the forced runners, hitter included, are at least as many as the outs left; with
	/// one out and two forced runners, 3 - 1 = 2 ≤ 2.
	/// </summary>
	public bool IsWaitScore()
	{
		Debug.Log( "IsWaitScore.. ");
		if(m_aiPlayerManager.m_HDLSceneManager.GetOutCount() == 3)
		{      
            return true;
		}
		
		if(m_aiPlayerManager.m_HDLSceneManager.GetOutCount() == 2)
		{
			switch(m_aiPlayerManager.GetAIBallStatus())
			{
			case AI_BALL_STATUS.eABS_FLY_STATUS:
			case AI_BALL_STATUS.eABS_MIDDLE_FLY_STATUS:
			case AI_BALL_STATUS.eABS_FOUL_STATUS:
				return true;
			}
		}
		
		int forceOutCount = 0;
		for(int i = 0; i < (int)AIATK_PLAYER_ROLE.eAAPR_MAX; ++i)
		{
			if(m_RunnerList[i] != null && m_RunnerList[i].IsForceOutState() == true)
			{
				forceOutCount++;
			}
		}
		
		if(3 - m_aiPlayerManager.m_HDLSceneManager.GetOutCount() <= forceOutCount)
		{
            return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// False at three outs, or at two outs on a fly; otherwise true only when every forced runner
	/// has reached its base. With no forced runners it is true.
	/// </summary>
	public bool IsForceOutRunnerAllSafe()
	{
		if(m_aiPlayerManager.m_HDLSceneManager.GetOutCount() == 3)
		{
			return false;
		}
		
		if(m_aiPlayerManager.m_HDLSceneManager.GetOutCount() == 2)
		{
			if(m_aiPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FLY_STATUS || 
               m_aiPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_MIDDLE_FLY_STATUS)
			{
				return false;
			}
		}
		
		for(int i = 0; i < (int)AIATK_PLAYER_ROLE.eAAPR_MAX; ++i)
		{
			if(m_RunnerList[i] != null && m_RunnerList[i].IsForceOutState() == true)
			{
				if(m_RunnerList[i].IsBaseReach() == false)
				{
					return false;
				}
			}
		}
		return true;
	}
	
	/// <summary>
	/// Scores each home-in player still marked as waiting: one RBI, a run for that player and a
	/// game point. The flag is then cleared, so repeated calls count each player once. Players are
	/// skipped, and keep the flag, while the scene manager is null.
	/// </summary>
	public void CalcHomeInScore()
	{
		foreach ( AIPlayer aiP in m_HomeInATkPlayerList )
		{
			if(aiP.IsWaitRun() && m_aiPlayerManager.m_HDLSceneManager != null )
			{
					m_aiPlayerManager.m_BattingInfo.m_RBI++;	
					m_aiPlayerManager.AddRuns(aiP);
								
				m_aiPlayerManager.m_HDLSceneManager.AddGamePoint( false );
				aiP.SetWaitRun(false);
			}
		}
	}
	
	/// <summary>
	/// Scores every home-in player without checking or clearing the waiting flag, so each call adds
	/// a point per listed player, including those CalcHomeInScore already counted.
	/// </summary>
	public void ForceCalcHomeInScore()
	{
		foreach ( AIPlayer aiP in m_HomeInATkPlayerList )
		{
			if(m_aiPlayerManager.m_HDLSceneManager != null )
			{
					m_aiPlayerManager.m_BattingInfo.m_RBI++;	
					m_aiPlayerManager.AddRuns(aiP);
				
				m_aiPlayerManager.m_HDLSceneManager.AddGamePoint( false );
			}
		}
	}
	
	/// <summary>
	/// Heading to a base and heading back to it map to the same base role; any other state gives
	/// eABPR_NONE.
	/// </summary>
	public AIBASE_PLAYER_ROLE GetRunningToBaseRole(AI_BASE_RUNNING targetBase)
	{		
		switch(targetBase)
		{
		case AI_BASE_RUNNING.eABR_TO_1B:
		case AI_BASE_RUNNING.eABR_BACK_TO_1B:
			return AIBASE_PLAYER_ROLE.eABPR_1STBASE;
		
		case AI_BASE_RUNNING.eABR_TO_2B:
		case AI_BASE_RUNNING.eABR_BACK_TO_2B:
			return AIBASE_PLAYER_ROLE.eABPR_2STBASE;
			
		case AI_BASE_RUNNING.eABR_TO_3B:
		case AI_BASE_RUNNING.eABR_BACK_TO_3B:
			return AIBASE_PLAYER_ROLE.eABPR_3STBASE;
			
		case AI_BASE_RUNNING.eABR_TO_HOME:			
			return AIBASE_PLAYER_ROLE.eABPR_HOME;
		}	
		
		return AIBASE_PLAYER_ROLE.eABPR_NONE;
	}
	
	/// <summary>
	/// Returns the off-base runner nearest the catcher among those strictly within fRange. fRange
	/// shrinks to each closer distance found, so the closest one wins; it returns null if none is
	/// inside.
	/// </summary>
	public AIPlayer GetTagOutPossibleRunner(Vector3 CatchPlayerPos, float fRange)
	{		
		AIPlayer aiPlayer = null;
			
		for(int i = 0; i < (int)AIATK_PLAYER_ROLE.eAAPR_MAX; ++i)
		{
			if(m_RunnerList[i] != null && m_RunnerList[i].IsBaseReach() == false) 	       
			{
				Vector3 gameObjPos = m_RunnerList[i].GetGameObject().transform.position;
				float fDist = Vector3.Distance(CatchPlayerPos, gameObjPos);
				if(fDist < fRange)
				{
					fRange = fDist;
					aiPlayer = m_RunnerList[i];
				}				
			}
		}			
		return aiPlayer;
	}
	
	/// <summary>
	/// True when this runner is off its base and strictly within fRange of the catching player.
	/// </summary>
	public bool GetTagOutPossibleRunner(Vector3 CatchPlayerPos, AIPlayer runPlayer, float fRange)
	{		
		if(runPlayer != null && runPlayer.IsBaseReach() == false) 	       
		{
			Vector3 gameObjPos = runPlayer.GetGameObject().transform.position;
			float fDist = Vector3.Distance(CatchPlayerPos, gameObjPos);
			if(fDist < fRange)
			{
				fRange = fDist; 
				return true;
			}				
		}		
		return false;
	}
	
	/// <summary>
	/// Only the three runner roles take a lead when the pitch starts; the batter's slot is skipped.
	/// </summary>
	public void OnEnterPitching_RunnerAction()
	{
		foreach(AIPlayer aiPlayer in m_RunnerList)
		{
			if(aiPlayer != null)
			{
				if(aiPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_1ST_RUNNER || 
					aiPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_2ST_RUNNER ||
					aiPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_3ST_RUNNER)
				{					
					aiPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_R_LEAD);	
				}	
			}
		}
	}
	
	public void OnExitPitching_RunnerAction()
	{
		
	}
	
	
	/// <summary>
	/// The players in the slots and in both lists are all animated every frame, and steal timers
	/// then advance by the same frame time.
	/// </summary>
	public void Update()
	{
		for(int i = 0; i < m_RunnerList.Length; ++i)
		{
			if(m_RunnerList[i] != null)
			{
				m_RunnerList[i].UpdateWithMotion();
			}
		}
		
		for(int i = 0; i < m_OutATkPlayerList.Count; ++i)
		{
			m_OutATkPlayerList[i].UpdateWithMotion();
		}
		
		for(int i = 0; i < m_HomeInATkPlayerList.Count; ++i)
		{
			m_HomeInATkPlayerList[i].UpdateWithMotion();
		}
 
		UpdateStealDelay();
	}
	
	/// <summary>
	/// eSHO_NONE turns shadows off for every tracked player; any other option applies the PJ shadow
	/// to all of them, the batter included.
	/// </summary>
	public void ApplyShadow(SHADOW_OPTION shOption)
	{
        if (shOption == SHADOW_OPTION.eSHO_NONE)
        {
            foreach (AIPlayer aiPlayer in m_RunnerList)
            {	
                if (aiPlayer != null)
                    aiPlayer.DisableShadow();
            }   
            foreach (AIPlayer aiPlayer in m_OutATkPlayerList)
            {
                aiPlayer.DisableShadow();
            }
            foreach (AIPlayer aiPlayer in m_HomeInATkPlayerList)
            {
                aiPlayer.DisableShadow();
            }  
        }
        else
        {
            foreach (AIPlayer aiPlayer in m_RunnerList)
            {
                if (aiPlayer != null)
                    aiPlayer.ApplyPJShadow();
            }
            foreach (AIPlayer aiPlayer in m_OutATkPlayerList)
            {
                aiPlayer.ApplyPJShadow();
            }
            foreach (AIPlayer aiPlayer in m_HomeInATkPlayerList)
            {
                aiPlayer.ApplyPJShadow();
            }
        }
	}	
	
	/// <summary>
	/// True when a player standing on a base has a current state, or look-base, equal to aiBase.
	/// </summary>
	public bool CheckBaseRunner(AI_BASE_RUNNING aiBase)
	{
		for(int i = 0; i < (int)AIATK_PLAYER_ROLE.eAAPR_MAX; ++i)
		{
			if(m_RunnerList[i] != null && m_RunnerList[i].IsBaseReach() == true)
			{				
				if(m_RunnerList[i].m_CurrRunningState == aiBase || 
					Utility.GetAsLookBase(m_RunnerList[i].m_CurrRunningState) == aiBase )
				{
					return true;
				}
			}
		}
		return false;		
	}		
	
	/// <summary>
	/// True when any slot's player is heading to, or back to, the base for role, reached or not;
	/// for home, both states are the run home. An unmapped role leaves both states eABR_NONE.
	/// </summary>
	public bool CheckRunnerInBase(AIBASE_PLAYER_ROLE role)
	{
		AI_BASE_RUNNING checkBase_1 = AI_BASE_RUNNING.eABR_NONE;
		AI_BASE_RUNNING checkBase_2 = AI_BASE_RUNNING.eABR_NONE;
		switch(role)
		{
			case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
				checkBase_1 = AI_BASE_RUNNING.eABR_BACK_TO_1B;
				checkBase_2 = AI_BASE_RUNNING.eABR_TO_1B;			
			break;
			
			case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
				checkBase_1 = AI_BASE_RUNNING.eABR_BACK_TO_2B;
				checkBase_2 = AI_BASE_RUNNING.eABR_TO_2B;			
			break;
			
			case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
				checkBase_1 = AI_BASE_RUNNING.eABR_BACK_TO_3B;
				checkBase_2 = AI_BASE_RUNNING.eABR_TO_3B;	
			break;
			
			case AIBASE_PLAYER_ROLE.eABPR_HOME:
				checkBase_1 = AI_BASE_RUNNING.eABR_TO_HOME;
				checkBase_2 = AI_BASE_RUNNING.eABR_TO_HOME;							
			break;
		}
		
		foreach(AIPlayer aiPlayer in m_RunnerList)
		{
			if(aiPlayer != null)
			{
				if(aiPlayer.m_CurrRunningState == checkBase_1|| 
					aiPlayer.m_CurrRunningState == checkBase_2)
				{
					return true;
				}
			}
		}
		
		return false;
	}	
	
	/// <summary>
	/// Draws debug gizmos for players in the slots and in both lists.
	/// </summary>
	public void OnDrawGizmos()
	{
		foreach(AIPlayer aiPlayer in m_RunnerList)
		{
			if(aiPlayer != null)
			{
				aiPlayer.OnDrawGizmos();
			}
		}
		
		foreach ( AIPlayer aiP in m_OutATkPlayerList )
		{
			aiP.OnDrawGizmos();
        }
		foreach ( AIPlayer aiP in m_HomeInATkPlayerList )
		{
			aiP.OnDrawGizmos();
        }
	}
}
