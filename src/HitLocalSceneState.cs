/*
 * Drives one batting turn as a state machine keyed by PITCHER_SCENESTATE, showing and hiding UI
 * pieces and playing batter animations through the HitLocalSceneManager passed to Initialize.
 * SetSceneState runs the old state's exit handler, switches the state, then runs the new state's
 * enter handler. Update calls a per-frame handler only for steal base, throw timing, throw, throw
 * end, hit and ball dead. A single CustomTimer is shared by every timed state, and its Active flag
 * gates several of those handlers. A turn runs from the steal-base countdown through the throw
 * motion and the ball's flight to strike or ball scoring and on to turn end, while the hit and
 * ball-dead paths wait on the timer before leaving.
 */
using UnityEngine;

public class HitLocalSceneState : SceneState
{
    HitLocalSceneManager                m_SceneManager;
    PITCHER_SCENESTATE                  m_SceneState;
    /// <summary>
    /// Shared by every timed state. Its Time is advanced by the per-frame handlers, and its Active
    /// flag gates the throw-timing count display and the throw-end, hit and ball-dead updates.
    /// </summary>
    CustomTimer                         m_StateTimer;
    /// <summary>
    /// Last countdown value pushed to the UI, so UpdateThrowCount is called only when the
    /// whole-second count changes.
    /// </summary>
    int                                 m_LastCount;
    bool                                m_bHit;
    bool                                m_bSwing;
    public bool                         m_bIsFoul;
    public bool                         m_bBeforeFoulUI;
    /// <summary>
    /// Reset to the none mode whenever a steal-base or prediction turn starts.
    /// </summary>
    HDLS_HITTER_MODE                    m_eCurHitterMode;
    
    public HDLS_HITTER_MODE CurHitterMode() { return m_eCurHitterMode; }
    public void SetHitterMode(HDLS_HITTER_MODE eMode) { m_eCurHitterMode = eMode; }

    public HitLocalSceneState() { }
    ~HitLocalSceneState() { }

    /// <summary>
    /// Cleared when a throw starts. While it is false, the hit gauge and auto tracking follow the
    /// ball, and OnEnterThrowEnd passes it to OnOffHitGauge.
    /// </summary>
    public bool isHit
    {
        get { return m_bHit; }
        set { m_bHit = value; }
    }

    /// <summary>
    /// Cleared when a throw starts and read at throw end to choose between a swinging strike and
    /// the strike-zone check.
    /// </summary>
    public bool isSwing
    {
        get { return m_bSwing; }
        set { m_bSwing = value; }
    }

    /// <summary>
    /// Must run before any state handler, because every handler uses the manager and the timer. If
    /// obj is not a HitLocalSceneManager, the cast leaves the manager null.
    /// </summary>
    public override bool Initialize(MonoBehaviourExtend obj)
    {
        this.m_SceneManager = obj as HitLocalSceneManager;
        m_StateTimer = new CustomTimer();
        
        return true;
    }

    public override void Destroy()
    {
        
    }

    /// <summary>
    /// Returns the shared state timer for the HOMERUN_SCENESTATE key and null for any other key.
    /// </summary>
    public override ClassObject GetClassObject(int classObject)
    {
        
		switch ((CLASS_OBJECT)classObject)
		{
            case CLASS_OBJECT.HOMERUN_SCENESTATE:
                return m_StateTimer;
		}

		return null;
    }

    /// <summary>
    /// True for ball type ID 1000000 or for a release that sorts below the normal release in the
    /// enum. When true, the picker and gauge sit at the pitch's final position and the gauge
    /// shrinks during the flight, instead of the picker sliding along the ball's path.
    /// </summary>
    bool IsFixedStrikePicker()
    {
        if (m_SceneManager.GetCurrBallTypeID() == 1000000)
            return true;

        if (m_SceneManager.GetCurPitchRelease() < BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL)
            return true;

        return false;
    }

    /// <summary>
    /// States with an empty case here, such as prediction, throw motion and turn end, do nothing
    /// per frame and leave only when something else calls SetSceneState.
    /// </summary>
    public override void Update()
    {
        switch (m_SceneState)
        {
            case PITCHER_SCENESTATE.ePS_NONE: break;
            case PITCHER_SCENESTATE.ePS_INITIALIZE: break;
            case PITCHER_SCENESTATE.ePS_LINEUP: break;
            case PITCHER_SCENESTATE.ePS_PREPARE: break;
            case PITCHER_SCENESTATE.ePS_STEAL_BASE:         OnFUpdateStealBase();               break;
            case PITCHER_SCENESTATE.ePS_THROWTIMING:        OnFUpdateThrowCount();              break;
            case PITCHER_SCENESTATE.ePS_THROW:              OnFUpdateThrow();                   break;
            case PITCHER_SCENESTATE.ePS_THROWEND:           OnFUpdateThrowEnd();                break;
            case PITCHER_SCENESTATE.ePS_HIT:                OnFUpdateHit();                     break;
            case PITCHER_SCENESTATE.ePS_BALL_DEAD:          OnFUpdateBallDead();                break;
            case PITCHER_SCENESTATE.ePS_GAME_RESULT: break;
            case PITCHER_SCENESTATE.ePS_VISUAL: break;
        }
    }

    /// <summary>
    /// The order matters: OnExit must run while m_SceneState still holds the old state, and OnEnter
    /// receives that old state as an int.
    /// </summary>
    public override void SetSceneState(int state)
    {
        OnExit();
        PITCHER_SCENESTATE eOldState = m_SceneState;
        m_SceneState = (PITCHER_SCENESTATE)state;
        OnEnter((int)eOldState);
    }

    public override int GetSceneState()
    {
        return (int)m_SceneState;
    }

    /// <summary>
    /// Every entry clears the saved tutorial first, including entry into states that have no enter
    /// handler.
    /// </summary>
    public override void OnEnter(int lastScene)
    {
        GlobalData.GetTutorialManager().ClearSavedTutorial();

        switch (m_SceneState)
        {
            case PITCHER_SCENESTATE.ePS_NONE: break;
            case PITCHER_SCENESTATE.ePS_INITIALIZE:         OnEnterInitiaize();                 break; 
            case PITCHER_SCENESTATE.ePS_LINEUP:             OnEnterLineUp();                    break; 
            case PITCHER_SCENESTATE.ePS_PREPARE:            OnEnterPrepare();                   break;
            case PITCHER_SCENESTATE.ePS_STEAL_BASE:         OnEnterStealBase();                 break;
            case PITCHER_SCENESTATE.ePS_PREDICTION: OnEnterPrediction(); break;
            case PITCHER_SCENESTATE.ePS_THROWTIMING:		OnEnterThrowCount();				break;
			case PITCHER_SCENESTATE.ePS_THROWMOTION:		OnEnterThrowMotion();				break;
            case PITCHER_SCENESTATE.ePS_THROW:              OnEnterThrow();                     break;
            case PITCHER_SCENESTATE.ePS_THROWEND:           OnEnterThrowEnd();                  break;
            case PITCHER_SCENESTATE.ePS_TURN_END:           OnEnterTurnEnd();                   break;
			case PITCHER_SCENESTATE.ePS_HIT:				OnEnterHit();						break;
            case PITCHER_SCENESTATE.ePS_BALL_DEAD:          OnEnterBallDead();                  break;
            case PITCHER_SCENESTATE.ePS_VISUAL:             OnEnterVisual();                    break; 
            case PITCHER_SCENESTATE.ePS_GAME_RESULT:        OnEnterResult();                    break;
        }
    }

    public override void OnExit()
    {
        switch (m_SceneState)
        {
            case PITCHER_SCENESTATE.ePS_NONE: break;
            case PITCHER_SCENESTATE.ePS_INITIALIZE:         OnExitInitialize();                 break; 
            case PITCHER_SCENESTATE.ePS_LINEUP:             OnExitLineUp();                     break;
            case PITCHER_SCENESTATE.ePS_PREPARE:            OnExitPrepare();                    break;
            case PITCHER_SCENESTATE.ePS_STEAL_BASE:         OnExitStealBase();                  break;
            case PITCHER_SCENESTATE.ePS_PREDICTION:         OnExitPrediction(); 				break;
            case PITCHER_SCENESTATE.ePS_THROWTIMING:		OnExitThrowCount(); 				break;
			case PITCHER_SCENESTATE.ePS_THROWMOTION:		OnExitThrowMotion();				break;
            case PITCHER_SCENESTATE.ePS_THROW:              OnExitThrow();                      break;
            case PITCHER_SCENESTATE.ePS_THROWEND:           OnExitThrowEnd();                   break;
            case PITCHER_SCENESTATE.ePS_TURN_END:           OnExitTurnEnd();                    break;
			case PITCHER_SCENESTATE.ePS_HIT:				OnExitHit();						break;
            case PITCHER_SCENESTATE.ePS_BALL_DEAD:          OnExitBallDead();                   break;
            case PITCHER_SCENESTATE.ePS_VISUAL:             OnExitVisual();                     break;
            case PITCHER_SCENESTATE.ePS_GAME_RESULT:        OnExitResult();                     break;
        }
    }
    
    /// <summary>
    /// Switches to the main camera and hides the ball picker, strike picker, strike gauge, batting
    /// area and batting box before any turn starts.
    /// </summary>
    void OnEnterInitiaize()
    {
        m_SceneManager.ActiveMainCamera();
        m_SceneManager.m_SceneUI.SetActiveBallPicker(false, Vector3.zero);
        m_SceneManager.m_SceneUI.SetActiveStrikePicker(false);
        m_SceneManager.m_SceneUI.SetActiveStrikeGauge(false);
        m_SceneManager.m_SceneUI.SetActiveBattingArea(false);
        m_SceneManager.m_SceneUI.SetActiveBattingBox(false);
    }

    void OnExitInitialize()
    {

    }

    void OnEnterLineUp()
    {
        m_SceneManager.SetUICameraLayerMask( HOMERUNMODE_UI_LAYER.eHUL_LINEUP );

    }

    void OnExitLineUp()
    {
        
    }

    /// <summary>
    /// Switches to the main camera and turns the scene GUI back on.
    /// </summary>
    void OnEnterPrepare()
    {
        m_SceneManager.ActiveMainCamera();
        m_SceneManager.m_SceneUI.OnOffGUI(true);
    }

    void OnExitPrepare()
    {

    }

    /// <summary>
    /// Starts a turn: resets the batter, camera and batting UI, starts the 5-second countdown,
    /// sizes the contact box, and can restore the auto-tracking indicator.
    /// </summary>
    void OnEnterStealBase()
    {
        // 버팅 준비 모션
        m_SceneManager.m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);

        // A left-handed hitter stands at x 0.73 and a right-handed hitter at x -0.73.
        if (m_SceneManager.m_PlayerBatter.IsLeftHitter())
        {
            m_SceneManager.m_PlayerBatter.SetPosition(new Vector3(0.73f, 0.0f, 0.0f));
        }
        else
        {
            m_SceneManager.m_PlayerBatter.SetPosition(new Vector3(-0.73f, 0.0f, 0.0f));
        }

        m_SceneManager.ActiveMainCamera();
        m_SceneManager.m_SceneUI.OnOffGUI(true);
        m_SceneManager.m_SceneUI.OnOffHitGauge(false, false);
        m_SceneManager.m_SceneUI.SetActivePredictCourse(false);

        m_SceneManager.InitPredict();
        
        m_StateTimer.Active = true;
        m_SceneManager.m_SceneUI.SetActiveThrowCount(true);
        
        // Set to -1 so the first update always pushes the starting count of 5 to the UI.
        m_LastCount = -1;

        m_SceneManager.m_SceneUI.SetActiveImpactRange(false);

        m_SceneManager.m_SceneUI.SetActiveBattingArea(false);
        

        GlobalData.DestroyThrowBall2();

        m_SceneManager.m_SceneUI.SetActiveStrikePicker(false);
        m_SceneManager.m_SceneUI.SetActiveStrikeGauge(false);
        m_SceneManager.m_SceneUI.SetActiveBattingArea(true);

        m_SceneManager.m_SceneUI.SetActiveBattingBox(true);
        m_SceneManager.m_SceneUI.SetHitIndicatorLock(false);

        SetHitterMode( HDLS_HITTER_MODE.eHDLS_HM_NONE );

        m_SceneManager.m_SceneUI.SetGuessBtnState( 1 ); // normal
        m_SceneManager.m_SceneUI.ChangeBattingBox(false);

        m_SceneManager.m_SceneUI.ShowGuessButton(false);

        // Contact is the batter's value against the pitcher's throwing hand: a left-handed pitcher
        // uses BatterContactL and any other pitcher uses BatterContactR. GameRule turns that value
        // into the contact box size.
        float fBatterContact = 0.0f;
        if ( m_SceneManager.m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand() )
        {
            fBatterContact = m_SceneManager.m_PlayerBatter.m_AIPlayerData.BatterContactL();
        }
        else
        {
            fBatterContact = m_SceneManager.m_PlayerBatter.m_AIPlayerData.BatterContactR();
        }

        float fContactBoxSize = GameRule.GetContactExtSize( fBatterContact );
        m_SceneManager.m_SceneUI.SetContactBoxSize( fContactBoxSize );

        m_SceneManager.m_SceneUI.SetRStickTexture( eRSTICK_TYPE.eRT_BATTING_READY );

        m_SceneManager.OnEnterStealBase();
        m_SceneManager.m_SceneUI.SetActiveMenuButton( true );

        // Assist only applies in the editor or when g_BRIRAFEN is set. The indicator is put back
        // at the last tracking start, and a zero vector here means no start has been recorded yet.
        if (Application.isEditor == true)
        {
            bool bAutoTracking = GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_AutoTracking;
            if (bAutoTracking == true)
            {
                if (m_SceneManager.m_AutoTrackingStartPos != Vector3.zero)
                {
                    m_SceneManager.m_SceneUI.SetHitIndicatorPosition( m_SceneManager.m_AutoTrackingStartPos );
                }
            }
        }
        else if( GlobalData.g_BRIRAFEN == true )
        {
            bool bAutoTracking = GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_AutoTracking;

            if (bAutoTracking == true)
            {
                if (m_SceneManager.m_AutoTrackingStartPos != Vector3.zero)
                {
                    m_SceneManager.m_SceneUI.SetHitIndicatorPosition(m_SceneManager.m_AutoTrackingStartPos);
                }
            }
        }

        // Activates the home run mode tutorial, passing false as the second argument.
        GlobalData.GetTutorialManager().ActiveTutorial( (int)TutorialList.TL_HomerunMode, false );
    }

    /// <summary>
    /// Hides the countdown and menu button and stops the timer. The batting area stays visible into
    /// the throw.
    /// </summary>
    void OnExitStealBase()
    {
        m_SceneManager.m_SceneUI.SetActiveThrowCount(false);
        m_SceneManager.m_SceneUI.SetActiveBattingArea(true);

        m_SceneManager.m_SceneUI.SetActiveMenuButton( false );
        
        m_StateTimer.Active = false;
    }

    /// <summary>
    /// Counts down from 5 as 5 minus whole elapsed seconds, so Time 0.0 shows 5, 2.7 shows 3 and
    /// 4.99 shows 1. The count is computed before Time advances. Once Time passes 5.0, the manager
    /// is asked for the throw motion on every frame the state remains steal base.
    /// </summary>
    void OnFUpdateStealBase()
    {
        int iCount = 5 - (int)(m_StateTimer.Time / 1.0f);

        if (iCount != m_LastCount)
        {
            m_LastCount = iCount;
            m_SceneManager.m_SceneUI.UpdateThrowCount(m_LastCount);
        }

        m_StateTimer.Time += Time.deltaTime;

        if (m_StateTimer.Time > 5.0f)
        {
            m_SceneManager.SetThrowMotion();
        }
    }

    /// <summary>
    /// Repeats the steal-base reset but skips batter positioning, contact box sizing, the menu
    /// button, restoring the auto-tracking indicator and the tutorial.
    /// </summary>
    void OnEnterPrediction()
    {
        // 버팅 준비 모션
        m_SceneManager.m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);

        m_SceneManager.ActiveMainCamera();
        m_SceneManager.m_SceneUI.OnOffGUI(true);
        m_SceneManager.m_SceneUI.OnOffHitGauge(false, false);
        m_SceneManager.m_SceneUI.SetActivePredictCourse(false);

        m_SceneManager.InitPredict();

        m_StateTimer.Active = true;
        m_SceneManager.m_SceneUI.SetActiveThrowCount(true);

        m_LastCount = -1;

        m_SceneManager.m_SceneUI.SetActiveImpactRange(false);

        m_SceneManager.m_SceneUI.SetActiveBattingArea(false);

        GlobalData.DestroyThrowBall2();

        m_SceneManager.m_SceneUI.SetActiveStrikePicker(false);
        m_SceneManager.m_SceneUI.SetActiveStrikeGauge(false);
        m_SceneManager.m_SceneUI.SetActiveBattingArea(true);

        m_SceneManager.m_SceneUI.SetActiveBattingBox(true);
        m_SceneManager.m_SceneUI.SetHitIndicatorLock(false);

        SetHitterMode( HDLS_HITTER_MODE.eHDLS_HM_NONE );

        m_SceneManager.m_SceneUI.SetGuessBtnState( 1 ); // normal
        m_SceneManager.m_SceneUI.ChangeBattingBox(false);

        m_SceneManager.m_SceneUI.ShowGuessButton(false);
    }

    /// <summary>
    /// Hides the countdown, keeps the batting area visible and stops the timer.
    /// </summary>
    void OnExitPrediction()
    {
        m_SceneManager.m_SceneUI.SetActiveThrowCount(false);
        m_SceneManager.m_SceneUI.SetActiveBattingArea(true);

        m_StateTimer.Active = false;
    }

    /// <summary>
    /// Uses the same 5-second countdown as OnFUpdateStealBase and ends in the manager's
    /// throw-motion request.
    /// </summary>
    void OnFUpdatePredict()
    {
        int iCount = 5 - (int)(m_StateTimer.Time / 1.0f);

        if (iCount != m_LastCount)
        {
            m_LastCount = iCount;
            m_SceneManager.m_SceneUI.UpdateThrowCount(m_LastCount);
        }

        m_StateTimer.Time += Time.deltaTime;

        if (m_StateTimer.Time > 5.0f)
        {
            m_SceneManager.SetThrowMotion();
        }
    }

	/// <summary>
	/// Only activates the timer, which lets OnFUpdateThrowCount push count values.
	/// </summary>
	void OnEnterThrowCount()
	{
		m_StateTimer.Active = true;
	}
	
	/// <summary>
	/// Counts down from 3 as 3 minus whole elapsed seconds, so Time 1.2 shows 2. The count is
	/// pushed only while the timer is active, but the move to the throw state after 3.0 s happens
	/// whether or not it is active.
	/// </summary>
	void OnFUpdateThrowCount()
	{
        if (m_StateTimer.Active == true)
        {
            int iCount = 3 - (int)(m_StateTimer.Time / 1.0f);

            if (iCount != m_LastCount)
            {
                m_LastCount = iCount;
                m_SceneManager.m_SceneUI.UpdateThrowCount(m_LastCount);
            }
        }

		m_StateTimer.Time += Time.deltaTime;
		
		if (m_StateTimer.Time > 3.0f)
		{
			SetSceneState((int)PITCHER_SCENESTATE.ePS_THROW);
		}
	}
	
	void OnExitThrowCount()
	{
		m_StateTimer.Active = false;
	}
	
	/// <summary>
	/// Precomputes the pitch's final point at spline parameter fOutTime and its halfway point at
	/// 0.5. OnFUpdateThrow uses both to slide the strike picker, and OnEnterThrowEnd uses the final
	/// point to choose the cancel animation.
	/// </summary>
	void OnEnterThrowMotion()
	{
		m_SceneManager.StartThrowMotion();
		
		BALLDATA ballData = m_SceneManager.LEVEL_MANAGER.m_BallDataManager.GetCurrentBallData();

		m_SceneManager.m_PitchFinalPos = m_SceneManager.m_Spline.FindPosition(ballData.fOutTime);
        // z is forced to -1 for both points, the same depth OnFUpdateThrow gives the ball
        // position, so the distances between them are compared in one plane.
        m_SceneManager.m_PitchFinalPos.z = -1.0f;

        m_SceneManager.m_PitchHalfPos = m_SceneManager.m_Spline.FindPosition(0.5f);
        m_SceneManager.m_PitchHalfPos.z = -1.0f;

        m_SceneManager.m_SceneUI.ShowGuessButton(true);

        m_SceneManager.m_SceneUI.SetActiveBattingBox(false);
        m_SceneManager.m_SceneUI.OnOffBatterZone(false);



        // With auto tracking on, locks the indicator and saves its current spot as the start point
        // for the next steal-base turn. The target is then chosen by where the indicator sits
        // relative to the final pitch point: inside the contact box, inside the extension box, or
        // outside both.
        if (Application.isEditor == true)
        {
            bool bAutoTracking = GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_AutoTracking;
            if (bAutoTracking == true)
            {
                float fBatterContact = 0.0f;
                if (m_SceneManager.m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand() == true)
                {
                    fBatterContact = m_SceneManager.m_PlayerBatter.m_AIPlayerData.BatterContactL();
                }
                else
                {
                    fBatterContact = m_SceneManager.m_PlayerBatter.m_AIPlayerData.BatterContactR();
                }
                m_SceneManager.m_SceneUI.SetHitIndicatorLock(true);
                m_SceneManager.m_fAutoTrackingSpeed = GameRule.GetAutoTrackingSpeed( fBatterContact );
                m_SceneManager.m_AutoTrackingStartPos = m_SceneManager.m_SceneUI.GetHitIndicatorPosition();
                // inside contact box
                if (GameRule.CheckContactBoxInside( fBatterContact, m_SceneManager.m_PitchFinalPos, m_SceneManager.m_SceneUI.GetHitIndicatorPosition() ) == true)
                {
                    m_SceneManager.m_AutoTrackingTargetPos = GameRule.GetAutoTrackingPos( fBatterContact, m_SceneManager.m_PitchFinalPos, AUTO_TRACKING_TYPE.eATT_INSIDE_CONTACTBOX );
                }
                // inside contact extension box
                else if( GameRule.CheckContactBoxExtInside( fBatterContact, m_SceneManager.m_PitchFinalPos, m_SceneManager.m_SceneUI.GetHitIndicatorPosition() ) == true)
                {
                    m_SceneManager.m_AutoTrackingTargetPos = GameRule.GetAutoTrackingPos( fBatterContact, m_SceneManager.m_PitchFinalPos, AUTO_TRACKING_TYPE.eATT_INSIDE_CONTACTEXTBOX );
                }
                // outside contact extension box
                else
                {
                    m_SceneManager.m_AutoTrackingTargetPos = GameRule.GetAutoTrackingPos( fBatterContact, m_SceneManager.m_PitchFinalPos, AUTO_TRACKING_TYPE.eATT_OUTSIDE_CONTACTEXTBOX );
                }
            }
        }
        else if (GlobalData.g_BRIRAFEN == true)
        {
            bool bAutoTracking = GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_AutoTracking;
            if (bAutoTracking == true)
            {
                float fBatterContact = 0.0f;
                if (m_SceneManager.m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand() == true)
                {
                    fBatterContact = m_SceneManager.m_PlayerBatter.m_AIPlayerData.BatterContactL();
                }
                else
                {
                    fBatterContact = m_SceneManager.m_PlayerBatter.m_AIPlayerData.BatterContactR();
                }
                m_SceneManager.m_SceneUI.SetHitIndicatorLock(true);
                m_SceneManager.m_fAutoTrackingSpeed = GameRule.GetAutoTrackingSpeed(fBatterContact);
                m_SceneManager.m_AutoTrackingStartPos = m_SceneManager.m_SceneUI.GetHitIndicatorPosition();
                // inside contact box
                if (GameRule.CheckContactBoxInside(fBatterContact, m_SceneManager.m_PitchFinalPos, m_SceneManager.m_SceneUI.GetHitIndicatorPosition()) == true)
                {
                    m_SceneManager.m_AutoTrackingTargetPos = GameRule.GetAutoTrackingPos(fBatterContact, m_SceneManager.m_PitchFinalPos, AUTO_TRACKING_TYPE.eATT_INSIDE_CONTACTBOX);
                }
                // inside contact extension box
                else if (GameRule.CheckContactBoxExtInside(fBatterContact, m_SceneManager.m_PitchFinalPos, m_SceneManager.m_SceneUI.GetHitIndicatorPosition()) == true)
                {
                    m_SceneManager.m_AutoTrackingTargetPos = GameRule.GetAutoTrackingPos(fBatterContact, m_SceneManager.m_PitchFinalPos, AUTO_TRACKING_TYPE.eATT_INSIDE_CONTACTEXTBOX);
                }
                // outside contact extension box
                else
                {
                    m_SceneManager.m_AutoTrackingTargetPos = GameRule.GetAutoTrackingPos(fBatterContact, m_SceneManager.m_PitchFinalPos, AUTO_TRACKING_TYPE.eATT_OUTSIDE_CONTACTEXTBOX);
                }
            }
        }
	}

	void OnExitThrowMotion()
	{
	}

    /// <summary>
    /// Resets the swing and hit flags for the new pitch and starts the flight timer.
    /// </summary>
    void OnEnterThrow()
    {
        m_SceneManager.m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_READY);

        m_StateTimer.Active = true;
        isSwing = false;
        isHit   = false;

        // The release quality decides which aids appear: bad shows the picker and gauge, normal
        // only the picker, good only the gauge, and perfect neither.
        switch (m_SceneManager.GetCurPitchRelease())
        {
            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD:
                m_SceneManager.m_SceneUI.SetActiveStrikePicker(true);
                m_SceneManager.m_SceneUI.SetActiveStrikeGauge(true);
                break;
            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL:
                m_SceneManager.m_SceneUI.SetActiveStrikePicker(true);   
                break;
            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD:
                m_SceneManager.m_SceneUI.SetActiveStrikeGauge(true);
                break;

            case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT:

                break;
        }

        // A sliding picker starts at m_PitchPos, while a fixed one is placed straight at the final
        // pitch point.
        if ( IsFixedStrikePicker() == false )
        {
            m_SceneManager.m_SceneUI.SetStrikePickerPosition( m_SceneManager.m_PitchPos );
            m_SceneManager.m_SceneUI.SetStrikeGaugePosition( m_SceneManager.m_PitchPos ); 
        }
        else
        {
            m_SceneManager.m_SceneUI.SetStrikePickerPosition( m_SceneManager.m_PitchFinalPos );
            m_SceneManager.m_SceneUI.SetStrikeGaugePosition( m_SceneManager.m_PitchFinalPos ); 
        }
    }
	
	/// <summary>
	/// fRatio is elapsed time over m_fSecPrtMeter and serves as the spline parameter. For example,
	/// m_fSecPrtMeter 0.8 with Time 0.4 gives 0.5, the middle of the path. Once Time reaches
	/// m_fSecPrtMeter, the else branch ends the flight.
	/// </summary>
	void OnFUpdateThrow()
	{
		m_StateTimer.Time += Time.deltaTime;

        if (m_StateTimer.Time < m_SceneManager.m_fSecPrtMeter)
        {
            float fRatio = m_StateTimer.Time / m_SceneManager.m_fSecPrtMeter;
			
			Vector3 pitchPos = m_SceneManager.m_Spline.FindPosition( fRatio );
			
			// Moving the ball and updating the hit gauge, tracking and picker happen only while
			// the pitched ball object exists.
			if (GlobalData.GetPitcherThrowBall() != null)
			{
				GlobalData.GetPitcherThrowBall().transform.position = pitchPos;


                if (isHit == false)
                {
                    m_SceneManager.m_SceneUI.UpdateHitGuage(pitchPos);

                    // Moves the indicator a fixed distance toward the target each frame: speed
                    // times deltaTime times 50. For example, speed 0.02 at 0.016 s gives 0.016
                    // units per frame. Within 0.01 of the target, the indicator snaps onto it.
                    if (Application.isEditor == true || GlobalData.g_BRIRAFEN == true)
                    {
                        bool bAutoTracking = GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_AutoTracking;

                        if (bAutoTracking == true)
                        {
                            Vector3 curPos = m_SceneManager.m_SceneUI.GetHitIndicatorPosition();
                            float fDist = Vector3.Distance(m_SceneManager.m_AutoTrackingTargetPos, curPos);

                            if (fDist > 0.01f)
                            {
                                Vector3 lerpV = m_SceneManager.m_AutoTrackingTargetPos - curPos;
                                lerpV.Normalize();
                                float fSpeed = m_SceneManager.m_fAutoTrackingSpeed * Time.deltaTime * 50.0f;
                                Vector3 finalPos = curPos + lerpV * fSpeed;

                                m_SceneManager.m_SceneUI.SetHitIndicatorPosition(finalPos);

                            }
                            else
                            {
                                m_SceneManager.m_SceneUI.SetHitIndicatorPosition(m_SceneManager.m_AutoTrackingTargetPos);
                            }
                        }
                    }
                }

                if ( IsFixedStrikePicker() == false )
                {
                    // Between the halfway point and fOutTime, the picker moves from m_PitchPos
                    // toward m_PitchFinalPos by 1 minus the ball's remaining distance over the
                    // halfway-to-final distance. At the halfway point this fraction is 0, leaving
                    // the picker at m_PitchPos, and it approaches 1 as the ball nears the final
                    // point.
                    if (fRatio > 0.5f)
                    {
                        BALLDATA ballData = m_SceneManager.LEVEL_MANAGER.m_BallDataManager.GetCurrentBallData();

                        if (fRatio < ballData.fOutTime)
                        {
                            Vector3 pp = pitchPos;
                            pp.z = -1.0f;

                            Vector3 strikeDir = m_SceneManager.m_PitchFinalPos - m_SceneManager.m_PitchPos;
                            float fTotalLength = Vector3.Distance(m_SceneManager.m_PitchFinalPos, m_SceneManager.m_PitchHalfPos);
                            float fCurLength = Vector3.Distance( m_SceneManager.m_PitchFinalPos, pp);
                            Vector3 curStrikeDir = strikeDir * (1.0f - fCurLength / fTotalLength);

                            m_SceneManager.m_SceneUI.SetStrikePickerPosition(m_SceneManager.m_PitchPos + curStrikeDir );
                            m_SceneManager.m_SceneUI.SetStrikeGaugePosition(m_SceneManager.m_PitchPos + curStrikeDir );
                        }
                    }
                }
                else
                {
                    // The gauge value falls linearly with the flight: ratio 0 gives 0.5, 0.5 gives
                    // 0.3, and ratio near 1 gives 0.1.
                    float fDelta = 0.5f - fRatio * 0.4f;
                    m_SceneManager.m_SceneUI.UpdateStrikeGauge(fDelta);
                }
			}

            // With a good release, the gauge is set to 0.1 every frame, after any fixed-picker
            // update above.
            if (m_SceneManager.GetCurPitchRelease() == BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD)
            {
                m_SceneManager.m_SceneUI.UpdateStrikeGauge(0.1f);
            }
        }
        else
        {
            // The flight is over: the gauge is hidden, the picker is shown, and a sliding picker
            // is moved to the final point, where a fixed one already sits. The batter zone
            // reappears before throw end is entered and the catch sound plays.
            m_SceneManager.m_SceneUI.SetActiveStrikeGauge(false);
            m_SceneManager.m_SceneUI.SetActiveStrikePicker(true);
            if ( IsFixedStrikePicker() == false )
            {
                m_SceneManager.m_SceneUI.SetStrikePickerPosition(m_SceneManager.m_PitchFinalPos);
            }
            m_SceneManager.m_SceneUI.OnOffBatterZone(true);

            SetSceneState((int)PITCHER_SCENESTATE.ePS_THROWEND);

            GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_CATCHER_CATCH);
        }
    }

    void OnExitThrow()
    {
        m_StateTimer.Active = false;
    }

    /// <summary>
    /// Removes the pitched ball, shows the hit gauge with the hit result, and scores the pitch.
    /// </summary>
    void OnEnterThrowEnd()
    {
        m_StateTimer.Active = true;

        m_SceneManager.m_SceneUI.OnOffGUI(true);
        m_SceneManager.m_SceneUI.OnOffHitGauge(true, isHit);
        
        GlobalData.DestroyPitcherThrowBall();

        // Without a swing, the batter plays one of two cancel motions, chosen by GameRule from the
        // final pitch x and the batter's side.
        if (isSwing == false)
        {
            BALL_POS eBallPos = GameRule.GetHutSwingType(m_SceneManager.m_PitchFinalPos.x, m_SceneManager.m_PlayerBatter.IsLeftHitter());

            if (eBallPos == BALL_POS.eSP_MIDDLE)
            {
                m_SceneManager.m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_CANCEL_2);
            }
            else
            {
                m_SceneManager.m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_CANCEL);
            }
        }
        
        // A swing always counts as a swinging strike. Otherwise the pitch is a strike if it ended
        // in the zone and a ball if not. Both kinds of strike add an out and reset the combo to 0.
        if (isSwing == true)
        {
            m_SceneManager.IncreaseOutCout();
            m_SceneManager.SetComboCount(0);

            m_SceneManager.m_SceneUI.UpdateHitScore(eHIT_SCORE_TYPE.eHST_SWINGSTRIKE, 0, 0, 0);
        }
        else if (m_SceneManager.IsBallInStrikeZone() == true)
        {
            m_SceneManager.IncreaseOutCout();
            m_SceneManager.SetComboCount(0);

            m_SceneManager.m_SceneUI.UpdateHitScore(eHIT_SCORE_TYPE.eHST_STRIKE, 0, 0, 0);
        }
        else
        {
            m_SceneManager.m_SceneUI.UpdateHitScore(eHIT_SCORE_TYPE.eHST_BALL, 0, 0, 0);
        }
    }
	
	/// <summary>
	/// After 1 s with the timer active, the timer stops and the state moves to turn end.
	/// </summary>
	void OnFUpdateThrowEnd()
	{
        if (m_StateTimer.Active == true)
        {
            m_StateTimer.Time += Time.deltaTime;

            if (m_StateTimer.Time > 1.0f)
            {
                m_StateTimer.Active = false;

                SetSceneState( (int)PITCHER_SCENESTATE.ePS_TURN_END );
            }
        }
    }
	
	void OnExitThrowEnd()
	{
        
    }

    /// <summary>
    /// Only changes the right-stick texture. Leaving turn end depends on another SetSceneState
    /// call, because Update has no handler for it.
    /// </summary>
    void OnEnterTurnEnd()
    {
        m_SceneManager.m_SceneUI.SetRStickTexture( eRSTICK_TYPE.eRT_SKIP );
    }

    void OnExitTurnEnd()
    {

    }
	
	/// <summary>
	/// Hides the GUI and starts the timer. OnFUpdateHit advances the timer only after the hit ball
	/// impacts.
	/// </summary>
	void OnEnterHit()
	{
        m_SceneManager.m_SceneUI.OnOffGUI(false);

		m_StateTimer.Active = true;
    }
	
	void OnFUpdateHit()
	{
        // The hold timer only starts once the hit ball has impacted. Returning to the next pitch
        // (as the ball's end report does) also needs the main camera to be disabled, and if it is
        // still enabled the state stays here with the timer inactive.
        if (GlobalData.GetSMHitBall() != null)
        {
            BallPhysics3 ballPhysics = GlobalData.GetSMHitBall().GetComponent<BallPhysics3>();

            if (ballPhysics.IsImpacted() == true && m_StateTimer.Active == true)
            {
                m_StateTimer.Time += Time.deltaTime;

                // After a 1.5 s hold following impact, the timer stops so this branch runs once,
                // and the hit ball is removed.
                if (m_StateTimer.Time > 1.5f)
                {
                    m_StateTimer.Active = false;

                    if (GlobalData.GetSMHitBall() != null)
                    {
                        GlobalData.DestroyHitBall();
                    }

                    if (m_SceneManager.m_MainCamera.enabled == false)
                    {
                        SetSceneState((int)HD_STATE.eHDS_STEAL_BASE);
                    }
                }
            }
        }
	}
	
	void OnExitHit()
	{
        
    }

    /// <summary>
    /// Starts the timer for the 1-second hold that OnFUpdateBallDead counts.
    /// </summary>
    void OnEnterBallDead()
    {
        m_StateTimer.Active = true;
    }
    /// <summary>
    /// After 1 s, removes any remaining hit ball and returns to prepare for the next pitch. The
    /// timer is stopped first so the switch happens only once.
    /// </summary>
    void OnFUpdateBallDead()
    {
        if (m_StateTimer.Active == true)
        {
            m_StateTimer.Time += Time.deltaTime;

            if (m_StateTimer.Time > 1.0f)
            {
                m_StateTimer.Active = false;

                if (GlobalData.GetSMHitBall() != null)
                {
                    GlobalData.DestroyHitBall();
                }
                
                SetSceneState( (int)PITCHER_SCENESTATE.ePS_PREPARE );
                
            }
        }
    }
    void OnExitBallDead()
    {

    }

    void OnEnterVisual()
	{
	}
	
	void OnExitVisual()
	{
	}

    /// <summary>
    /// Switches the UI camera to the result layer.
    /// </summary>
    void OnEnterResult()
    {
        m_SceneManager.SetUICameraLayerMask(HOMERUNMODE_UI_LAYER.eHUL_RESULT);
    }

    void OnExitResult()
    {

    }
}
