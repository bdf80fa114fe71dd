/*
 * Runs the pitching sequence as a state machine driven by the owning scene manager: SetSceneState
 * calls the old state's exit handler, stores the new state, then calls the new state's enter
 * handler. Update calls a per-frame handler only for the prepare, throw-timing, throw and
 * throw-end states. One CustomTimer and the last shown countdown value are shared by these states,
 * so each state switches the timer on when it enters and off when it leaves. Most work is passed
 * on to the scene manager and its UI.
 */
using UnityEngine;

public class PitcherSceneState : SceneState
{
		private PitcherSceneManager m_SceneManager;
		private PITCHER_SCENESTATE		m_SceneState;
		
		/// <summary>
		/// Shared by every timed state and advanced only in the per-frame handlers, by
		/// Time.deltaTime.
		/// </summary>
		CustomTimer		m_StateTimer;
		
		/// <summary>
		/// Holds the last countdown value sent to the UI, so the UI is updated only when the
		/// whole-second value changes; -1 forces an update on the first frame of a state.
		/// </summary>
		int	m_LastCount;
	
		public PitcherSceneState()
		{
		}

		/// <summary>
		/// Initialize must run before any state change, because the enter and exit handlers use the
		/// scene manager and the timer without null checks.
		/// </summary>
		public override bool Initialize( MonoBehaviourExtend obj )
		{
			m_SceneManager = obj as PitcherSceneManager;
			
			m_StateTimer = new CustomTimer();
			
			return true;
		}
	
		public override void 	Destroy()
		{
		}
	
		public override ClassObject	GetClassObject(int classObject)
		{
			return null;
		}
	  
		public override void Update()
		{
			switch(m_SceneState)
			{
			case PITCHER_SCENESTATE.ePS_NONE:				break;
			case PITCHER_SCENESTATE.ePS_INITIALIZE:			break;
			case PITCHER_SCENESTATE.ePS_PREPARE:			OnFUpdatePrepare();			break;
			case PITCHER_SCENESTATE.ePS_THROWTIMING:		OnFUpdateThrowTiming();		break;
			case PITCHER_SCENESTATE.ePS_THROW:				OnFUpdateThrow();			break;
			case PITCHER_SCENESTATE.ePS_THROWEND:			OnFUpdateThrowEnd();		break;	
			case PITCHER_SCENESTATE.ePS_HIT:					break;	
			case PITCHER_SCENESTATE.ePS_VISUAL:					break;
			}
		}
	  
		/// <summary>
		/// Exit runs while m_SceneState still holds the old state, and enter gets the old state as
		/// an int. When this is called from a per-frame handler, the switch finishes inside that
		/// same Update call.
		/// </summary>
		public override void	SetSceneState(int state)
		{
			OnExit();
			
			PITCHER_SCENESTATE last = m_SceneState;
			m_SceneState = (PITCHER_SCENESTATE)state;

			OnEnter((int)last);
		}
	  
		public override int		GetSceneState()
		{
			return (int)m_SceneState;
		}
	  
		public override void OnEnter(int lastScene )
		{
            Debug.Log(" EnterScene : " + m_SceneState);
			switch(m_SceneState)
			{
			case PITCHER_SCENESTATE.ePS_NONE:				break;
			case PITCHER_SCENESTATE.ePS_INITIALIZE:			OnEnterInitiaize();			break;
			case PITCHER_SCENESTATE.ePS_PREPARE:			OnEnterPrepare( lastScene );break;
			case PITCHER_SCENESTATE.ePS_THROWTIMING:		OnEnterThrowTiming();		break;
			case PITCHER_SCENESTATE.ePS_THROWMOTION:		OnEnterThrowMotion();		break;
			case PITCHER_SCENESTATE.ePS_THROW:				OnEnterThrow();				break;
			case PITCHER_SCENESTATE.ePS_THROWEND:			OnEnterThrowEnd();			break;
			case PITCHER_SCENESTATE.ePS_TURN_END:			OnEnterTurnEnd();			break;
            case PITCHER_SCENESTATE.ePS_TURN_END_WAIT:		OnEnterTurnEndWait();       break;
			case PITCHER_SCENESTATE.ePS_HIT:				OnEnterHit();				break;
			case PITCHER_SCENESTATE.ePS_VISUAL:				break;
			}
		}
	  
		public override void OnExit()
		{
            Debug.Log(" OnExit Scene : " + m_SceneState);
			switch(m_SceneState)
			{
			case PITCHER_SCENESTATE.ePS_NONE:				break;
			case PITCHER_SCENESTATE.ePS_INITIALIZE:			break;
			case PITCHER_SCENESTATE.ePS_PREPARE:			OnExitPrepare();			break;
			case PITCHER_SCENESTATE.ePS_THROWTIMING:		OnExitThrowTiming();		break;
			case PITCHER_SCENESTATE.ePS_THROWMOTION:		OnExitThrowMotion();		break;
			case PITCHER_SCENESTATE.ePS_THROW:				OnExitThrow();				break;
			case PITCHER_SCENESTATE.ePS_THROWEND:			OnExitThrowEnd();			break;
			case PITCHER_SCENESTATE.ePS_TURN_END:			OnExitTurnEnd();			break;
			case PITCHER_SCENESTATE.ePS_HIT:				OnExitHit();				break;
			case PITCHER_SCENESTATE.ePS_VISUAL:				break;
			}
		}

		// 초기화.
		void	OnEnterInitiaize()
		{
			m_SceneManager.OnEnterInitiaize();

		}
		void	OnEnterPrepare( int lastScene )
		{
			m_SceneManager.OnEnterPrepare();
			
			m_StateTimer.Active = true;
			m_LastCount = -1;
		}

		void OnFUpdatePrepare()
		{
			// 1초에 한번.
			int count = 5 - (int)( m_StateTimer.Time / 1.0f );
			
			if( count != m_LastCount )
			{
				m_LastCount = count;

				m_SceneManager.m_SceneUI.UpdateThrowCount( m_LastCount );
			}

			// The timer is advanced after the count is read, so the first frame always shows the
			// starting value.
			m_StateTimer.Time += Time.deltaTime;
			
			if( m_StateTimer.Time > 5.0f )
			{
				// Past five seconds, moving to throw timing is left to the scene manager rather
				// than done through SetSceneState here.
				m_SceneManager.SetActiveThrowTiming();
			}
		}

		void OnExitPrepare()
		{
			m_StateTimer.Active = false;

			m_SceneManager.OnExitPrepare();
		}

		void OnEnterThrowTiming()
		{
			m_SceneManager.OnEnterThrowTiming();
			m_StateTimer.Active = true;
			m_LastCount = -1;
		}

		void OnFUpdateThrowTiming()
		{
			// 1초에 한번.
			int count = 5 - (int)( m_StateTimer.Time / 1.0f );
			
			if( count != m_LastCount )
			{
				m_LastCount = count;

				m_SceneManager.m_SceneUI.UpdateThrowCount( m_LastCount );
			}

			// 핏치 게이지 작성.
			float pitchTiming = m_SceneManager.m_SceneUI.UpdatePitchGauge(m_StateTimer.Time);
			
			m_SceneManager.SetPitchTiming(pitchTiming);

			m_StateTimer.Time += Time.deltaTime;
			
			if( m_StateTimer.Time > 5.0f )
			{
				// When the five-second window runs out, the same path as pressing the ready button
				// is taken.
				m_SceneManager.OnReadyButton();
			}
		}

		void OnExitThrowTiming()
		{
			m_StateTimer.Active = false;

			m_SceneManager.OnExitThrowTiming();
		}

		void OnEnterThrowMotion()
		{
			m_SceneManager.StartThrowMotion();
			m_SceneManager.m_SceneUI.OnOffGUI(false);
		}
		
		void OnExitThrowMotion()
		{
		}

		void OnEnterThrow()
		{
			// ready 상태.
			m_SceneManager.m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_B_READY);
			
			m_StateTimer.Active = true;
		}
		
		void OnFUpdateThrow()
		{
			m_StateTimer.Time += Time.deltaTime;
		
			// Spline progress is time divided by the flight duration: with a duration of 0.5 and a
			// time of 0.25 the ball sits at 0.5 along the spline.
			if( m_StateTimer.Time < m_SceneManager.m_fSecPrtMeter )
			{
				Vector3 pos = m_SceneManager.m_Spline.FindPosition(m_StateTimer.Time/m_SceneManager.m_fSecPrtMeter);
				
				if( GlobalData.GetPitcherThrowBall() != null )
				{
					GlobalData.GetPitcherThrowBall().transform.position = pos;
				}
			}
			else
			{
				// Once the duration is reached the ball is no longer moved, and the state goes on
				// to throw end within this frame.
				m_StateTimer.Active = false;
            				
				SetSceneState( (int)PITCHER_SCENESTATE.ePS_THROWEND );
			}	
		}
		
		void OnExitThrow()
		{
			m_StateTimer.Active = false;
		}
	  
		void OnEnterThrowEnd()
		{
			m_StateTimer.Active = true;

			GlobalData.DestroyPitcherThrowBall();
			
			GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_CATCHER_CATCH );

			m_SceneManager.OnEnterThrowEnd();
		}
		
		void OnFUpdateThrowEnd()
		{
			m_StateTimer.Time += Time.deltaTime;
		
			// 0.5초가 지난후.
			if( m_StateTimer.Time > 0.5f )
			{
				// After half a second the state moves to turn end; no handler here leaves turn end
				// or turn-end wait.
				SetSceneState( (int)PITCHER_SCENESTATE.ePS_TURN_END );
			}
		}
		
		void OnExitThrowEnd()
		{
			m_StateTimer.Active = false;
		}
		
		void 	OnEnterHit()
		{
		}
	
		void	OnFUpdateHit()
		{
		}
	
		void	OnExitHit()
		{
		}

		void OnEnterTurnEnd()
		{
			m_SceneManager.m_SceneUI.SetActiveRStick ( true );
		}
		
		void OnExitTurnEnd()
		{
		}
	
		void OnEnterTurnEndWait()
		{
			m_SceneManager.m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_B_WAIT);
			m_SceneManager.m_PlayerPitcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_P_WAIT_1);
		}
}
