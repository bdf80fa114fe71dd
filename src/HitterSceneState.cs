/*
 * Holds the batting scene's current PITCHER_SCENESTATE and runs its enter, exit and per-frame
 * handlers, calling back into HitterSceneManager for scene work. SetSceneState runs the old
 * state's exit handler before switching and the new state's enter handler after. One CustomTimer
 * is shared: PREDICTION uses it as a 5-second countdown that ends in OnReadyButton, and THROW
 * compares elapsed time with m_fSecPrtMeter to move the ball along the manager's spline before
 * entering THROWEND. isHit tells a judged swing from an untouched pitch for the current throw.
 */
using UnityEngine;

public class HitterSceneState : SceneState
{
	HitterSceneManager m_SceneManager = null;
	PITCHER_SCENESTATE m_SceneState = PITCHER_SCENESTATE.ePS_NONE;	
	CustomTimer m_StateTimer = null;
	/// <summary>
	/// Last countdown value sent to the UI; -1 on prediction entry makes the first update send a
	/// value.
	/// </summary>
	int		m_LastCount = 0;
	
	//Throw, visual 로 전환 하기 위한 용도
	bool	m_bHit = false;	
	public bool isHit
	{
		get { return m_bHit; }
		set	{ m_bHit = value; }
	}
		
	#region INITIALIZE/DESTROY
	public HitterSceneState()
	{

	}
	
	~HitterSceneState()
	{
	}

	/// <summary>
	/// The as-cast leaves the manager null for any other MonoBehaviourExtend, yet true is returned.
	/// </summary>
	public override bool Initialize( MonoBehaviourExtend obj )
	{
		m_SceneManager = obj as HitterSceneManager;
		m_StateTimer = new CustomTimer();
		
		return true;
	}

	public override void Destroy()
	{

	}	
	#endregion
	
	/// <summary>
	/// Index 0 returns the shared timer; any other index returns null.
	/// </summary>
	public override ClassObject GetClassObject( int classObject )
	{
		switch( classObject )
		{
			case 0:
				return m_StateTimer;
		}
		
		return null;
	}
	public override void Update()
	{
		switch( m_SceneState )
		{
			case PITCHER_SCENESTATE.ePS_NONE:
				break;
			case PITCHER_SCENESTATE.ePS_INITIALIZE:
				break;
			case PITCHER_SCENESTATE.ePS_PREPARE:
				break;
				
			case PITCHER_SCENESTATE.ePS_PREDICTION:
				OnFUpdatePredict();
				break;
				
			case PITCHER_SCENESTATE.ePS_THROWTIMING:
				break;
			case PITCHER_SCENESTATE.ePS_THROW:
				OnFUpdateThrow();
				break;
			case PITCHER_SCENESTATE.ePS_THROWEND:
				break;
			case PITCHER_SCENESTATE.ePS_HIT:
				break;
			case PITCHER_SCENESTATE.ePS_VISUAL:
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// A handler that changes state itself nests a full transition inside this one, and setting the
	/// same state again reruns both its exit and enter handlers.
	/// </summary>
	public override void SetSceneState( int state )
	{
		OnExit();		
		PITCHER_SCENESTATE temp = m_SceneState;
		m_SceneState = (PITCHER_SCENESTATE)state;
		OnEnter( (int)temp );
	}

	public override int GetSceneState()
	{
		return (int)m_SceneState;
	}

	override public void OnEnter( int lastScene )
	{		
		switch( m_SceneState )
		{
			case PITCHER_SCENESTATE.ePS_NONE:
				break;
			case PITCHER_SCENESTATE.ePS_INITIALIZE:
				OnEnterInitiaize();
				break;
			case PITCHER_SCENESTATE.ePS_PREPARE:
				OnEnterPrepare();
				break;
			case PITCHER_SCENESTATE.ePS_PREDICTION:
				OnEnterPrediction();
				break;
		
			case PITCHER_SCENESTATE.ePS_THROWTIMING:
				break;
			case PITCHER_SCENESTATE.ePS_THROWMOTION:
				break;
			case PITCHER_SCENESTATE.ePS_THROW:
				OnEnterThrow();
				break;			
			case PITCHER_SCENESTATE.ePS_THROWEND:
				OnEnterThrowEnd();
				break;	
			case PITCHER_SCENESTATE.ePS_TURN_END_WAIT:
				OnEnterTurnEndWait();
				break;
			case PITCHER_SCENESTATE.ePS_HIT:
				break;
			case PITCHER_SCENESTATE.ePS_VISUAL:
				break;	
			default:
				break;
		}
	}
	
	public override void OnExit()
	{
		switch( m_SceneState )
		{
			case PITCHER_SCENESTATE.ePS_NONE:
				break;
			case PITCHER_SCENESTATE.ePS_INITIALIZE:
				break;
			case PITCHER_SCENESTATE.ePS_PREPARE:
				break;
			case PITCHER_SCENESTATE.ePS_PREDICTION:
				OnExitPrediction();
				break;
			
			case PITCHER_SCENESTATE.ePS_THROWTIMING:
				break;
			case PITCHER_SCENESTATE.ePS_THROWMOTION:
				break;			
			case PITCHER_SCENESTATE.ePS_THROW:
				OnExitThrow();
				break;			
			case PITCHER_SCENESTATE.ePS_THROWEND:
				OnExitThrowEnd();
				break;	
			case PITCHER_SCENESTATE.ePS_HIT:
				break;
			case PITCHER_SCENESTATE.ePS_VISUAL:
				break;	
			default:
				break;
		}
	}
	
	void OnEnterInitiaize()
	{
		m_SceneManager.OnEnterInitialize();
	}

	void OnEnterPrepare()
	{
		m_SceneManager.ActiveMainCamera();
		m_SceneManager.m_SceneUI.OnOffGUI( true );
	}
	void OnEnterPrediction()
	{
		//사용자의 구질을 선택 할 수 있게 해준다.
		m_SceneManager.ActiveMainCamera();
		m_SceneManager.m_SceneUI.OnOffGUI( true );

		Debug.Log (" HitterSceneState : OnEnterPrediction : ShowPpredic 1");
		m_SceneManager.m_SceneUI.ShowPredictGroup( true );
		m_SceneManager.m_SceneUI.SetActivePredictCourse(true);	//Course 를 Display 한다.
		m_SceneManager.ApplyPlayerDataToPredictGroup();
		m_SceneManager.InitPredict();
		m_StateTimer.Active = true;	//5초간 구질을 선택 할 수 있다.
		m_SceneManager.m_SceneUI.SetActiveThrowCount(true);
		m_LastCount = -1;

		m_SceneManager.m_SceneUI.SetActiveImpactRange(false);
		m_SceneManager.m_SceneUI.SetActiveBattingArea(false);

		GlobalData.DestroyThrowBall2();
	}

	void OnExitPrediction()
	{
		Debug.Log (" HitterSceneState : OnEnterPrediction : ShowPpredic 1");
		m_SceneManager.m_SceneUI.ShowPredictGroup( false );
		m_SceneManager.m_SceneUI.SetActiveThrowCount( false );
		m_SceneManager.m_SceneUI.SetActiveBattingArea(true);
		m_StateTimer.Active = false;
	}	

	void OnFUpdatePredict()
	{
		if(!m_StateTimer.Active)
			return;

		// Counts down whole seconds: Time 2.3 gives 3. The UI is updated only when the shown
		// number changes.
		int countDown = 5 - (int)(m_StateTimer.Time / 1.0f);
		if(countDown != m_LastCount)
		{
			m_LastCount = countDown;
			m_SceneManager.m_SceneUI.UpdateThrowCount(m_LastCount);
		}

		m_StateTimer.Time += Time.deltaTime;
		// Past 5 seconds the pitch is confirmed; OnReadyButton changes the state, and that exit
		// already clears Active.
		if(m_StateTimer.Time > 5.0f)
		{
			m_SceneManager.OnReadyButton();
			m_StateTimer.Active = false;
		}
	}
	void OnEnterThrow()
	{
		m_SceneManager.m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_B_READY );	//피치버튼이 눌러 질때 타자도 준비하여 주도록 해준다.
		m_StateTimer.Active = true;
		isHit = false;	//새로 시작 할때마다 초기화 시켜
	}

	void OnExitThrow()
	{
	}

	void OnFUpdateThrow()
	{
		if(!m_StateTimer.Active)
			return;

		m_StateTimer.Time += Time.deltaTime;
		// The elapsed fraction places the ball on the spline: 0.6 s of a 1.2 s flight gives 0.5.
		// The hit gauge follows the ball only until a swing is judged.
		if(m_StateTimer.Time < m_SceneManager.m_fSecPrtMeter)
		{
			Vector3 package = m_SceneManager.m_Spline.FindPosition((float)(m_StateTimer.Time / m_SceneManager.m_fSecPrtMeter));
			if(GlobalData.GetPitcherThrowBall() != null)
			{
				GlobalData.GetPitcherThrowBall().transform.position = package;
				if(isHit == false)
					m_SceneManager.m_SceneUI.UpdateHitGuage(package);
			}
		}
		else
		{
			// Once the flight time is used up, the catcher sound plays and THROWEND destroys the
			// ball and lets the manager count the pitch.
			GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_CATCHER_CATCH);
			m_StateTimer.Active = false;
			SetSceneState( (int)PITCHER_SCENESTATE.ePS_THROWEND );
		}
	}

	void OnEnterThrowEnd()
	{
		GlobalData.DestroyPitcherThrowBall();
		m_SceneManager.OnEnterThrowEnd();	
	}
	void OnExitThrowEnd()
	{
	}

	void OnEnterTurnEndWait()
	{
		// Both players go back to their idle animations while the turn end is awaited.
		m_SceneManager.m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_B_WAIT );
		m_SceneManager.m_PlayerPitcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_P_WAIT_1 );
	}
}
