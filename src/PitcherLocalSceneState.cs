/*
 * Runs the local pitching scene as a state machine over PITCHER_SCENESTATE. The owner calls Update
 * each frame, which runs the handler for the current state, and SetSceneState changes state by
 * calling OnExit for the old state, storing the new one, then calling OnEnter. One CustomTimer is
 * shared by all timed states: each one switches it on when it enters and advances it itself by
 * Time.deltaTime. The prepare and throw-timing states each count down five seconds and then call
 * into the scene manager. The throw state moves the ball along the manager's spline until it
 * becomes a hit or a dead ball; a dead ball returns to prepare after one second, and a throw end
 * leads to turn end after half a second.
 */
using UnityEngine;

public class PitcherLocalSceneState : SceneState
{
  /// <summary>
  /// Set by Initialize through an 'as' cast, so it is null when the passed object is of another
  /// type; every state handler uses it without a check.
  /// </summary>
  private PitcherLocalSceneManager m_SceneManager;    //  씬 매니저

  private PITCHER_SCENESTATE m_SceneState;  //  씬 상태
  /// <summary>
  /// Shared by the prepare, throw-timing, throw, throw-end and ball-dead states; each sets Active
  /// true on entry, and the throw, throw-end and ball-dead updates stop advancing once Active is
  /// false.
  /// </summary>
  private CustomTimer        m_StateTimer;  //  씬 상태 타이머

  /// <summary>
  /// Last countdown value sent to the UI; it is set to -1 on entering prepare or throw timing, so
  /// the first update after entry always sends a value.
  /// </summary>
  private int m_LastCount;  //  던지기 카운트(준비, 던지기 타이밍)

  //***********************************************************************
  // 함수
  //***********************************************************************

  //------------------------------------------------------------------------------------
  // 함수 : PitcherLocalSceneState()
  // 용도 : 생성자
  //------------------------------------------------------------------------------------
  public PitcherLocalSceneState()
  {
    
  }

  //------------------------------------------------------------------------------------
  // 함수 : Initialize()
  // 용도 : 각가지 환경 설정
  //------------------------------------------------------------------------------------
  public override bool Initialize( MonoBehaviourExtend obj )
  {
    // 씬 매니저 설정
    this.m_SceneManager = obj as PitcherLocalSceneManager;

    // 타이머 설정
    this.m_StateTimer = new CustomTimer();

    // Reports success even when the cast left the scene manager null.
    return true;
  }
  //------------------------------------------------------------------------------------
  // 함수 : Destroy()
  //------------------------------------------------------------------------------------
  public override void Destroy()
  {
    return;
  }
  //------------------------------------------------------------------------------------
  // 함수 : GetClassObject()
  //------------------------------------------------------------------------------------
  public override ClassObject GetClassObject( int classObject )
  {
    // No class objects are exposed: every id yields null.
    return null;
  }

  //------------------------------------------------------------------------------------
  // 함수 : Update()
  // 용도 : 씬 업데이트
  //------------------------------------------------------------------------------------
  public override void Update()
  {
    // Per-frame work exists only for prepare, throw timing, throw, throw end and ball dead. Throw
    // motion and turn end have no case here, so they stay put until something calls SetSceneState.
    switch ( m_SceneState )
    {
      case PITCHER_SCENESTATE.ePS_NONE :
        break;

      case PITCHER_SCENESTATE.ePS_INITIALIZE :    // 초기화
        break;

      case PITCHER_SCENESTATE.ePS_PREPARE :       // 준비
        _OnFUpdatePrepare();
        break;

      case PITCHER_SCENESTATE.ePS_THROWTIMING :   // 던지기 타이밍
        _OnFUpdateThrowTiming();
        break;
        
      case PITCHER_SCENESTATE.ePS_THROW :
        _OnFUpdateThrow();
        break;

      case PITCHER_SCENESTATE.ePS_THROWEND :      // 던지고난 후
        _OnFUpdateThrowEnd();
        break;
      
      case PITCHER_SCENESTATE.ePS_HIT :           // 공을 쳤을 경우
        break;
        
      case PITCHER_SCENESTATE.ePS_BALL_DEAD :     // 판정을 위한 시간
        _OnFUpdateBallDead();
        break;

      case PITCHER_SCENESTATE.ePS_VISUAL :
        break;
    }
  }

  //------------------------------------------------------------------------------------
  // 함수 : SetSceneState()
  // 용도 : 씬 상태 설정
  //------------------------------------------------------------------------------------
  public override void SetSceneState ( int state )
  {
    // Order matters: the exit handler must run while m_SceneState still holds the old state, and
    // the enter handler runs after the new state is stored. Update handlers call this directly
    // (e.g. throw to ball dead), so a transition completes within the same frame.
    OnExit();
    PITCHER_SCENESTATE lastState = m_SceneState;
    m_SceneState = (PITCHER_SCENESTATE)state;
    // Hands the previous state to OnEnter as lastScene.
    OnEnter( (int)lastState );
  }

  //------------------------------------------------------------------------------------
  // 함수 : GetSceneState()
  // 용도 : 씬 상태 얻기
  //------------------------------------------------------------------------------------
  public override int GetSceneState()
  {
    return (int)m_SceneState;
  }

  //------------------------------------------------------------------------------------
  // 함수 : OnEnter()
  // 용도 : 씬 시작
  //------------------------------------------------------------------------------------
  public override void OnEnter( int lastScene )
  {
    switch ( m_SceneState )
    {
      case PITCHER_SCENESTATE.ePS_NONE :
        break;
        
      case PITCHER_SCENESTATE.ePS_INITIALIZE :    // 초기화
        _OnEnterInitiaize();
        break;
        
      case PITCHER_SCENESTATE.ePS_PREPARE :       // 준비
        _OnEnterPrepare( lastScene );
        break;

      case PITCHER_SCENESTATE.ePS_THROWTIMING :   // 던지기 타이밍
        _OnEnterThrowTiming();
        break;

      case PITCHER_SCENESTATE.ePS_THROWMOTION :   // 던지기 모션
        _OnEnterThrowMotion();
        break;
        
      case PITCHER_SCENESTATE.ePS_THROW :         // 던지기
        _OnEnterThrow();
        break;
        
      case PITCHER_SCENESTATE.ePS_THROWEND :      // 던지고난 후
        _OnEnterThrowEnd();
        break;

      case PITCHER_SCENESTATE.ePS_TURN_END :      // 턴이 끝났다면
        _OnEnterTurnEnd();
        break;
      
      case PITCHER_SCENESTATE.ePS_HIT :           // 공을 쳤을 경우
        _OnEnterHit();
        break;
        
      case PITCHER_SCENESTATE.ePS_BALL_DEAD :
        _OnEnterBallDead();
        break;
        
      case PITCHER_SCENESTATE.ePS_VISUAL :
        break;
    }
  }

  //------------------------------------------------------------------------------------
  // 함수 : OnExit()
  // 용도 : 씬 종료
  //------------------------------------------------------------------------------------
  public override void OnExit()
  {
    // Dispatches on the state being left; none, initialize and visual have no exit work.
    switch ( m_SceneState )
    {
      case PITCHER_SCENESTATE.ePS_NONE :
        break;
        
      case PITCHER_SCENESTATE.ePS_INITIALIZE :    // 초기화
        break;
        
      case PITCHER_SCENESTATE.ePS_PREPARE :       // 준비
        _OnExitPrepare();
        break;

      case PITCHER_SCENESTATE.ePS_THROWTIMING :   // 던지기 타이밍
        _OnExitThrowTiming();
        break;

      case PITCHER_SCENESTATE.ePS_THROWMOTION :   // 던지기 모션
        _OnExitThrowMotion();
        break;
        
      case PITCHER_SCENESTATE.ePS_THROW :         // 던지기
        _OnExitThrow();
        break;

      case PITCHER_SCENESTATE.ePS_THROWEND :      // 던지고난 후
        _OnExitThrowEnd();
        break;

      case PITCHER_SCENESTATE.ePS_TURN_END :      // 끝났을 때
        _OnExitTurnEnd();
        break;

      case PITCHER_SCENESTATE.ePS_HIT :
        _OnExitHit();
        break;
        
      case PITCHER_SCENESTATE.ePS_BALL_DEAD :
        _OnExitBallDead();
        break;
        
      case PITCHER_SCENESTATE.ePS_VISUAL :
        break;
    }
  }
    
  //***********************************************************************
  // ePS_INITIALIZE - OnEnter
  //***********************************************************************
  void _OnEnterInitiaize()
  {
    // 씬 매니저의 초기 설정
    m_SceneManager.OnEnterInitiaize();
  }
  
  //***********************************************************************
  // ePS_PREPARE - OnEnter
  //***********************************************************************
  void _OnEnterPrepare( int lastScene )
  {
    m_SceneManager.m_SceneUI.SetLStickTexture( eRSTICK_TYPE.eRT_PITCHING_SELECT );
  
    // 씬 매니저의 설정
    m_SceneManager.OnEnterPrepare();
    
    // 타이머 초기화
    m_StateTimer.Active = true;

    // Forces the first prepare frame to push the countdown to the UI.
    m_LastCount = -1;
  }
  //***********************************************************************
  // ePS_PREPARE - OnUpdate
  //***********************************************************************
  void _OnFUpdatePrepare()
  {
    // Whole seconds left out of five: elapsed 0.0 gives 5, 2.3 gives 3, 4.9 gives 1. The count is
    // read before this frame's delta is added.
    int nCount = 5 - (int)( m_StateTimer.Time / 1.0f );

    // A value is sent only when it changes, so the UI gets about one update per second rather than
    // one per frame.
    if( nCount != m_LastCount )
    {
      m_LastCount = nCount;

      m_SceneManager.m_SceneUI.UpdateThrowCount( m_LastCount );
    }
    
    // 타이머 시간 증가
    m_StateTimer.Time += Time.deltaTime;

    // 시간 경과 시 전환
    if( m_StateTimer.Time > 5.0f )
    {
      // After five seconds the manager is asked to start throw timing. This handler changes no
      // state itself, so the call repeats each frame until the state changes.
      m_SceneManager.SetActiveThrowTiming();
    }
  }
  //***********************************************************************
  // ePS_PREPARE - OnExit
  //***********************************************************************
  void _OnExitPrepare()
  {
    // 타이머 초기화
    m_StateTimer.Active = false;

    // 씬 매니저 설정
    m_SceneManager.OnExitPrepare();
  }

  //***********************************************************************
  // ePS_THROWTIMING - OnEnter
  //***********************************************************************
  void _OnEnterThrowTiming()
  {
    m_SceneManager.OnEnterThrowTiming();
    
    // 타이머 초기화
    m_StateTimer.Active = true;

    // Restarts the countdown's UI updates on the first throw-timing frame.
    m_LastCount = -1;
  }
  //***********************************************************************
  // ePS_THROWTIMING - OnUpdate
  //***********************************************************************
  void _OnFUpdateThrowTiming()
  {
    int nCount = 5 - (int)( m_StateTimer.Time / 1.0f );

    if( nCount != m_LastCount )
    {
      m_LastCount = nCount;

      m_SceneManager.m_SceneUI.UpdateThrowCount( m_LastCount );
    }
  
    // The gauge is driven by elapsed time, and its result is passed to SetPitchTiming every frame,
    // so the manager is left holding the value from the last frame spent in this state.
    float otherData = m_SceneManager.m_SceneUI.UpdatePitchGauge( this.m_StateTimer.Time ); 
  
    // 타이밍 변화
    m_SceneManager.SetPitchTiming( otherData );
    
    // Advanced after the gauge read, so the gauge sees the time as it was at the start of the
    // frame.
    m_StateTimer.Time += Time.deltaTime;

    // 시간 경과 시 전환
    if ( m_StateTimer.Time > 5.0f )
    {
      m_SceneManager.SetActiveThrowMotion();
    }
  }
  //***********************************************************************
  // ePS_THROWTIMING - OnExit
  //***********************************************************************
  void _OnExitThrowTiming()
  {
    // 타이머 초기화
    m_StateTimer.Active = false;
    
    m_SceneManager.OnExitThrowTiming();
  }

  //***********************************************************************
  // ePS_THROWMOTION - OnEnter
  //***********************************************************************
  void _OnEnterThrowMotion()
  {
    m_SceneManager.StartThrowMotion();
  }
  //***********************************************************************
  // ePS_THROWMOTION - OnExit
  //***********************************************************************
  void _OnExitThrowMotion()
  {
  }

  //***********************************************************************
  // ePS_THROW - OnEnter
  //***********************************************************************
  void _OnEnterThrow()
  {
    // Readies the batter, hides the GUI and puts the ball indicator at the throw position before
    // the flight starts.
    m_SceneManager.m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_B_READY );

    m_StateTimer.Active = true;

    m_SceneManager.m_SceneUI.OnOffGUI( false );

    m_SceneManager.m_SceneUI.SetBallIndicatorPos( m_SceneManager.m_throwPos );
    
    BALLDATA ballData = m_SceneManager.LEVEL_MANAGER.m_BallDataManager.GetCurrentBallData();
  
    // The spline point at the ball's fOutTime and the midpoint at 0.5 are both flattened to z =
    // -1. This lets the update measure the break indicator against a ball position flattened the
    // same way.
    m_SceneManager.m_PitchFinalPos = m_SceneManager.m_Spline.FindPosition( ballData.fOutTime );
    m_SceneManager.m_PitchFinalPos.z = -1.0f;
    
    m_SceneManager.m_PitchHalfPos = m_SceneManager.m_Spline.FindPosition( 0.5f );
    m_SceneManager.m_PitchHalfPos.z = -1.0f;
  }
  //***********************************************************************
  // ePS_THROW - OnUpdate
  //***********************************************************************
  void _OnFUpdateThrow()
  {
    // The hit and dead-ball branches switch Active off before changing state, so a later frame in
    // this state does nothing.
    if( !m_StateTimer.Active )
    { return;  }  
    
    m_StateTimer.Time += Time.deltaTime;
    
    // m_fSecPrtMeter serves as the flight duration. The ball sits at spline parameter fRate =
    // elapsed / duration; for example, 0.3 s of 0.6 s places it at 0.5.
    if( m_StateTimer.Time < m_SceneManager.m_fSecPrtMeter ) 
    {
      float fRate = m_StateTimer.Time/ m_SceneManager.m_fSecPrtMeter;

      Vector3 vPos = m_SceneManager.m_Spline.FindPosition( fRate );
      
      // With no thrown ball object, the ball isn't moved and neither the indicator nor the hit
      // check runs, but time still runs out into the dead-ball branch.
      if( GlobalData.GetPitcherThrowBall() != null )
      {
        GlobalData.GetPitcherThrowBall().transform.position = vPos;

        // 타격가능성 판단 - Z축 거리 계산
        float fChkZ = Utility.FABS( vPos.z - ( GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_THROW_DISTANCE ) -1.0f ) );   
        // Non-normal ball types get a moving indicator only in the second half of the flight and,
        // below, only while fRate is still under fOutTime.
        if( m_SceneManager.GetCurrBallTypeID() != (int)SPECIAL_BALLTYPE.eSB_NORMAL && fRate > 0.5f )
        {
          BALLDATA ballData = m_SceneManager.LEVEL_MANAGER.m_BallDataManager.GetCurrentBallData();
          
          // 변화구가 변화구 타이밍을 넘지않았을 경우
          if( fRate < ballData.fOutTime )
          {
            Vector3 v3 = vPos;
            v3.z = -1.0f;
            
            // The indicator moves from the throw position toward the final point in proportion to
            // how far the flattened ball has closed the gap from the midpoint. The factor is 0 at
            // the midpoint (distance2 about equal to distance1) and 1 at the final point; for
            // example, distance1 = 4 and distance2 = 1 give 0.75 of the way from m_throwPos to
            // m_PitchFinalPos.
            Vector3 nowPos = m_SceneManager.m_PitchFinalPos - m_SceneManager.m_throwPos;
            float distance1 = Vector3.Distance( m_SceneManager.m_PitchFinalPos, m_SceneManager.m_PitchHalfPos );
            float distance2 = Vector3.Distance( m_SceneManager.m_PitchFinalPos, v3 );                  
            nowPos = nowPos * ( 1.0f - ( distance2 / distance1 ) );
                  
            m_SceneManager.m_SceneUI.SetBallIndicatorPos( (m_SceneManager.m_throwPos + nowPos) );
          }            
        }

        // OnHitAI is called only when fChkZ exceeds m_fHitTime; fChkZ is the ball's z distance
        // from one unit short of the configured throw distance. A true result stops the timer and
        // ends the flight as a hit.
        if( fChkZ > m_SceneManager.m_fHitTime && m_SceneManager.OnHitAI() )
        {
          m_StateTimer.Active = false;
          SetSceneState( (int)PITCHER_SCENESTATE.ePS_HIT );
        }
      }        
    }
    else
    {
      // When the flight time is used up, a non-normal ball's indicator snaps to its final point,
      // and the state moves to ball dead.
      if( m_SceneManager.GetCurrBallTypeID() != (int)SPECIAL_BALLTYPE.eSB_NORMAL )
      {
        m_SceneManager.m_SceneUI.SetBallIndicatorPos( m_SceneManager.m_PitchFinalPos );
      }
      
      m_StateTimer.Active = false;
      SetSceneState( (int)PITCHER_SCENESTATE.ePS_BALL_DEAD );          
    }
  }
  //***********************************************************************
  // ePS_THROW - OnExit
  //***********************************************************************
  void _OnExitThrow()
  {
  
  }

  //***********************************************************************
  // ePS_THROWEND - OnEnter
  //***********************************************************************
  void _OnEnterThrowEnd()
  {
    // 타이머 초기화
    m_StateTimer.Active = true;

    // Shows the GUI again that the throw state hid.
    m_SceneManager.m_SceneUI.OnOffGUI( true );

    m_SceneManager.OnEnterThrowEnd();
  }
  //***********************************************************************
  // ePS_THROWEND - OnUpdate
  //***********************************************************************
  void _OnFUpdateThrowEnd()
  {
    if( !m_StateTimer.Active )
    { return;  }
    
    // 타이머 진행
    m_StateTimer.Time += Time.deltaTime;
    
    // Half a second after entry, the state moves to turn end.
    if( m_StateTimer.Time > 0.5f )
    { 
      // 타이머 초기화
      m_StateTimer.Active = false;
      
      // Leaving throw end runs _OnExitThrowEnd, which plays the catcher-catch sound; it plays on
      // this transition and on any other exit from this state.
      SetSceneState( (int)(PITCHER_SCENESTATE.ePS_TURN_END) );
    }
  }
  //***********************************************************************
  // ePS_THROWEND - OnExit
  //***********************************************************************
  void _OnExitThrowEnd()
  {
    // 포수가 던진 공을 잡았다
    GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_CATCHER_CATCH );
  }

  //***********************************************************************
  // ePS_BALL_DEAD - OnEnter
  //***********************************************************************
  void _OnEnterBallDead()
  {
    // 타이머 초기화
    m_StateTimer.Active = true;
  }
  //***********************************************************************
  // ePS_BALL_DEAD - OnUpdate
  //***********************************************************************
  void _OnFUpdateBallDead()
  {
    if( m_StateTimer.Active )
    {
      // 타이머 진행
      m_StateTimer.Time += Time.deltaTime;
      
      // One second after entry, any hit ball is destroyed and the scene returns to prepare, which
      // starts a new five-second countdown.
      if( m_StateTimer.Time > 1.0f )
      {
        // 타이머 초기화
        m_StateTimer.Active = false;
      
        if ( GlobalData.GetSMHitBall() != null )
        { GlobalData.DestroyHitBall();}
        
        SetSceneState( (int)PITCHER_SCENESTATE.ePS_PREPARE );
      }
    }
  }
  //***********************************************************************
  // ePS_BALL_DEAD - OnExit
  //***********************************************************************
  void _OnExitBallDead()
  {
  
  }
  
  //***********************************************************************
  // ePS_TURN_END - OnEnter
  //***********************************************************************
  void _OnEnterTurnEnd()
  {
    // Turns on the right stick and sets its texture to the skip type.
    m_SceneManager.m_SceneUI.SetActiveRStick(true);
    m_SceneManager.m_SceneUI.SetRStickTexture(eRSTICK_TYPE.eRT_SKIP);
  }
  //***********************************************************************
  // ePS_TURN_END - OnExit
  //***********************************************************************
  void _OnExitTurnEnd()
  {
  
  }

  //***********************************************************************
  // ePS_HIT - OnEnter
  //***********************************************************************
  void _OnEnterHit()
  {
  }
  //***********************************************************************
  // ePS_HIT - OnUpdate
  //***********************************************************************
  void _OnFUpdateHit()
  {
  
  }
  //***********************************************************************
  // ePS_HIT - OnExit
  //***********************************************************************
  void _OnExitHit()
  {
  
  }
}
