/*
 * Runs a baseball at-bat scene as a queued state machine over PITCHER_SCENESTATE, and hands the
 * scene and UI work to the HDLHitScene given to Initialize. Callers, this class's own per-frame
 * handlers among them, request a state with SetSceneState, which only enqueues it. The next Update
 * drains the queue, calling OnExit for the old state and OnEnter for each new one, then runs the
 * per-frame handler of whichever state is current. One CustomTimer is shared by all states: many
 * entry handlers activate it, per-frame handlers add Time.deltaTime and call a manager callback
 * past a threshold, and exit handlers deactivate it. The pitch states branch on whether the user
 * bats or pitches: they move the ball along a spline, steer the hit indicator or the AI tracking
 * point, and slide the strike picker toward the pitch's final position.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HDLSceneState : SceneState2
{
	// Class Object Number;
	public enum HLCLASS_OBJECT
	{
		eHLCO_TIMER = 0,
	};

	const float m_cfBallPickerStartPos = 0.84f;
	/// <summary>
	/// Set only by Initialize and dereferenced by nearly every handler. Initialize must therefore
	/// run with an HDLHitScene before the first Update, otherwise the 'as' cast leaves this null
	/// and the first handler to use it throws.
	/// </summary>
	HDLHitScene m_SceneManager = null;
	/// <summary>
	/// Starts as ePS_NONE. This makes Update skip OnExit for the first queued state, and ePS_NONE
	/// has no per-frame work.
	/// </summary>
	PITCHER_SCENESTATE m_SceneState = PITCHER_SCENESTATE.ePS_NONE;
	/// <summary>
	/// The one timer shared by every state. It is also returned by GetClassObject, so other objects
	/// can read or change it.
	/// </summary>
	public CustomTimer m_StateTimer = null;
	/// <summary>
	/// Pending state requests, applied in arrival order at the start of Update.
	/// </summary>
	Queue<PITCHER_SCENESTATE> m_StateMsgQueue = null;
	int m_LastCount = -1;
	/// <summary>
	/// Cleared on entering ePS_PREPARE, ePS_STEAL_BASE and ePS_THROW. It is read to skip the
	/// dead-ball cut, stop auto-tracking, pick the hit gauge display and skip the ball/strike
	/// motions at throw end.
	/// </summary>
	bool m_bHit = false;

	/// <summary>
	/// Input modes chosen before a pitch; the hitter mode picks the bunt-ready or normal-ready pose
	/// in OnEnterThrow.
	/// </summary>
	HDLS_HITTER_MODE	m_eCurHitterMode = HDLS_HITTER_MODE.eHDLS_HM_NONE;
	HDLS_PITCHER_MODE	m_eCurPitcherMode = HDLS_PITCHER_MODE.eHDLS_PM_NONE;

	public bool isHit
	{
		get {
			return m_bHit;
		}
		set {
			m_bHit = value;
		}
	}

	public HDLS_HITTER_MODE CurHitterMode() {
		return m_eCurHitterMode;
	}

	public void SetHitterMode(HDLS_HITTER_MODE eMode) {
		m_eCurHitterMode = eMode;
	}

	public HDLS_PITCHER_MODE CurPitcherMode() {
		return m_eCurPitcherMode;
	}

	/// <summary>
	/// A non-NONE mode is accepted only while the current mode is NONE, so the first choice after a
	/// reset sticks: from NONE, setting A then B leaves A. Passing NONE is the only way to clear
	/// the mode; it also re-enables the perfect button and hides the batting area. OnEnterPrepare
	/// does this at the start of each pitch cycle.
	/// </summary>
	public void SetPitcherMode(HDLS_PITCHER_MODE eMode) {
		if (eMode == HDLS_PITCHER_MODE.eHDLS_PM_NONE) {
			m_eCurPitcherMode = HDLS_PITCHER_MODE.eHDLS_PM_NONE;

			// if current mode is NONE then activate perfect button.
			m_SceneManager.m_SceneUI.SetPerfectBtnState(1);

			// Reset Pitching Mode.
			m_SceneManager.m_SceneUI.SetActiveBattingArea(false);
		}
		else {
			if (m_eCurPitcherMode == HDLS_PITCHER_MODE.eHDLS_PM_NONE) {
				m_eCurPitcherMode = eMode;
			}
		}
	}

	public HDLSceneState()
	{
		// Created here rather than in Initialize, so SetSceneState can queue requests before
		// Initialize runs.
		m_StateMsgQueue = new Queue<PITCHER_SCENESTATE>();
	}

	~HDLSceneState()
	{
	}

	public override bool Initialize( ClassObject obj )
	{
		// Binds the scene manager and creates the timer that every handler uses, so it must run
		// before the first Update. Always returns true, even when obj is not an HDLHitScene and
		// the manager is left null.
		m_SceneManager = obj as HDLHitScene;
		
		m_StateTimer = new CustomTimer();
		return true;
	}

	public override void Destroy()
	{
	}

	public override ClassObject GetClassObject( int classObject )
	{
		// Casts the raw index to HLCLASS_OBJECT. Index 0 returns the shared timer, which is null
		// before Initialize; any other value returns null.
		switch ( (HLCLASS_OBJECT)classObject )
		{
		case HLCLASS_OBJECT.eHLCO_TIMER: {
				return m_StateTimer;
			}
		}

		return null;
	}

	bool IsFixedStrikePicker() {
		// True for ball type ID 1000000 or for any release whose enum value is below
		// eBPP_RELEASE_GOOD. When true, the throw handlers pin the strike picker to the final
		// pitch position and drive the gauge by a fixed formula instead of sliding the picker.
		if (m_SceneManager.GetCurrBallTypeID() == 1000000) {
			// Bunt Ball.
			return true;
		}
		else if (m_SceneManager.GetCurPitchRelease() < BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD) {
			return true;
		}
		else {
			return false;
		}
	}

	public override void Update()
	{
		// Every queued request is applied now, in order, and each gets its own exit and enter
		// calls. If two requests were queued in one frame, the first is entered and exited again
		// without ever getting a per-frame update. Requests made by this frame's handlers wait for
		// the next Update.
		if( m_StateMsgQueue.Count > 0 )
		{
			PITCHER_SCENESTATE stateVal = PITCHER_SCENESTATE.ePS_NONE;

			do
			{
				stateVal = m_StateMsgQueue.Dequeue();

				// 이전 씬이 파이터 씬이 아니라면. OnExit 를 불러준다.
				if( m_SceneState != PITCHER_SCENESTATE.ePS_NONE ) {
					OnExit();
				}

				// 현재 상태 값을 셋팅한다.
				m_SceneState = stateVal;

				// OnEnter 을 불러준다.
				OnEnter(0);
			}while(m_StateMsgQueue.Count > 0);
		}

		// Only the state that is current after the drain gets a per-frame call. ePS_THROWMOTION,
		// ePS_CALC_PITCHING and ePS_CALC_OUT have no case here and do all their work on entry;
		// ePS_NONE, ePS_INITIALIZE and ePS_HIT do nothing per frame.
		switch(m_SceneState)
		{
		case PITCHER_SCENESTATE.ePS_NONE: {
			}
			break;
		case PITCHER_SCENESTATE.ePS_INITIALIZE: {
			}
			break;
		case PITCHER_SCENESTATE.ePS_LINEUP: {
				OnFUpdateLineUp();
			}
			break;
		case PITCHER_SCENESTATE.ePS_DEFENCE_POSITION: {
				OnFUpdateDefencePosition();
			}
			break;
		case PITCHER_SCENESTATE.ePS_BATTER_ADMISSION: {
				OnFUpdateBatterAdmission();
			}
			break;
		case PITCHER_SCENESTATE.ePS_PREPARE: {
				OnFUpdatePrepare();
			}
			break;
		case PITCHER_SCENESTATE.ePS_STEAL_BASE: {
				OnFUpdateStealBase();
			}
			break;
		case PITCHER_SCENESTATE.ePS_PREDICTION: {
				OnFUpdatePredict();
			}
			break;
		case PITCHER_SCENESTATE.ePS_THROWTIMING: {
				OnFUpdateThrowCount();
			}
			break;
		case PITCHER_SCENESTATE.ePS_THROW: {
				OnFUpdateThrow();
			}
			break;
		case PITCHER_SCENESTATE.ePS_THROWEND: {
				OnFUpdateThrowEnd();
			}
			break;
		case PITCHER_SCENESTATE.ePS_HIT: {

			}
			break;
		case PITCHER_SCENESTATE.ePS_FOUL_BALL: {
				OnFUpdateFoulBall();
			}
			break;
		case PITCHER_SCENESTATE.ePS_SCORE: {
				OnFUpdateScore();
			}
			break;
		case PITCHER_SCENESTATE.ePS_BALL_DEAD: {
				OnFUpdateBallDead();
			}
			break;
		case PITCHER_SCENESTATE.ePS_USER_CONTROL_WAIT: {
				OnFUpdateUserControlWait();
			}
			break;
		case PITCHER_SCENESTATE.ePS_VISUAL: {
				OnFUpdateVisual();
			}
			break;
		case PITCHER_SCENESTATE.ePS_TURN_END: {
				OnFUpdateTurnEnd();
			}
			break;
		case PITCHER_SCENESTATE.ePS_GAME_RESULT: {
				OnFUpdateGameResult();
			}
			break;
		// ePS_TURN_END_WAIT is served by the BuntOut handlers, both here and in OnEnter.
		case PITCHER_SCENESTATE.ePS_TURN_END_WAIT: {
				OnFUpdateBuntOut();
			}
			break;
		case PITCHER_SCENESTATE.ePS_GROUND: {
				OnFUpdateGround();
			}
			break;
		case PITCHER_SCENESTATE.ePS_PITCHER_ADMISSION: {
				OnFUpdatePitcherAdmission();
			}
			break;
		case PITCHER_SCENESTATE.ePS_DEAD_BALL: {
				OnFUpdateDeadBall();
			}
			break;
		case PITCHER_SCENESTATE.ePS_HOMERUN_SCENE: {
				OnFUpdateHomeRunScene();
			}
			break;
		}
	}

	public override void SetSceneState( int state )
	{
		// Only queues the request. The change happens at the next call to Update, so code after
		// this call still runs in the old state.
		PITCHER_SCENESTATE stateData = (PITCHER_SCENESTATE)state;
		m_StateMsgQueue.Enqueue( stateData );
	}

	public override int GetSceneState()
	{
		return (int)m_SceneState;
	}

	public override void OnEnter( int lastScene )
	{
		// lastScene is not used. The saved tutorial is cleared on every entry, before the state's
		// own handler runs; a state with no case below still gets this clearing.
		GlobalData.GetTutorialManager().ClearSavedTutorial();

		switch(m_SceneState)
		{
		case PITCHER_SCENESTATE.ePS_NONE:
			break;
		case PITCHER_SCENESTATE.ePS_INITIALIZE: {
				OnEnterInitiaize();
			}
			break;
		case PITCHER_SCENESTATE.ePS_LINEUP: {
				OnEnterLineUp();
			}
			break;
		case PITCHER_SCENESTATE.ePS_DEFENCE_POSITION: {
				OnEnterDefencePosition();
			}
			break;
		case PITCHER_SCENESTATE.ePS_BATTER_ADMISSION: {
				OnEnterBatterAdmission();
			}
			break;
		case PITCHER_SCENESTATE.ePS_PREPARE: {
				OnEnterPrepare();
			}
			break;
		case PITCHER_SCENESTATE.ePS_STEAL_BASE: {
				OnEnterStealBase();
			}
			break;
		case PITCHER_SCENESTATE.ePS_PREDICTION: {
				OnEnterPrediction();
			}
			break;
		case PITCHER_SCENESTATE.ePS_THROWTIMING: {
				OnEnterThrowCount();
			}
			break;
		case PITCHER_SCENESTATE.ePS_THROWMOTION: {
				OnEnterThrowMotion();
			}
			break;
		case PITCHER_SCENESTATE.ePS_THROW: {
				OnEnterThrow();
			}
			break;
		case PITCHER_SCENESTATE.ePS_THROWEND: {
				OnEnterThrowEnd();
			}
			break;
		case PITCHER_SCENESTATE.ePS_HIT: {

			}
			break;
		case PITCHER_SCENESTATE.ePS_FOUL_BALL: {
				OnEnterFoulBall();
			}
			break;
		case PITCHER_SCENESTATE.ePS_SCORE: {
				OnEnterScore();
			}
			break;
		case PITCHER_SCENESTATE.ePS_BALL_DEAD: {
				OnEnterBallDead();
			}
			break;
		case PITCHER_SCENESTATE.ePS_USER_CONTROL_WAIT: {
				OnEnterUserControlWait();
			}
			break;
		case PITCHER_SCENESTATE.ePS_VISUAL: {
				OnEnterVisual();
			}
			break;
		case PITCHER_SCENESTATE.ePS_CALC_PITCHING: {
				OnEnterCalcPitching();
			}
			break;
		case PITCHER_SCENESTATE.ePS_CALC_OUT: {
				OnEnterCalcOut();
			}
			break;
		case PITCHER_SCENESTATE.ePS_TURN_END: {
				OnEnterTurnEnd();
			}
			break;
		case PITCHER_SCENESTATE.ePS_GAME_RESULT: {
				OnEnterGameResult();
			}
			break;
		case PITCHER_SCENESTATE.ePS_TURN_END_WAIT: {
				OnEnterBuntOut();
			}
			break;
		case PITCHER_SCENESTATE.ePS_GROUND: {
				OnEnterGround();
			}
			break;
		case PITCHER_SCENESTATE.ePS_PITCHER_ADMISSION: {
				OnEnterPitcherAdmission();
			}
			break;
		case PITCHER_SCENESTATE.ePS_DEAD_BALL: {
				OnEnterDeadBall();
			}
			break;
		case PITCHER_SCENESTATE.ePS_HOMERUN_SCENE: {
				OnEnterHomeRunScene();
			}
			break;
		}
	}

	public override void OnExit()
	{
		// Update calls this before overwriting m_SceneState, so the switch below always exits the
		// outgoing state. Stick presses are reset on every exit, including for states that have no
		// exit work of their own.
		m_SceneManager.ResetStickPressed();
		switch(m_SceneState)
		{
		case PITCHER_SCENESTATE.ePS_NONE:
			break;
		case PITCHER_SCENESTATE.ePS_INITIALIZE: {

			}
			break;
		case PITCHER_SCENESTATE.ePS_LINEUP: {
				OnExitLineUp();
			}
			break;
		case PITCHER_SCENESTATE.ePS_DEFENCE_POSITION: {
				OnExitDefencePosition();
			}
			break;
		case PITCHER_SCENESTATE.ePS_BATTER_ADMISSION: {
				OnExitBatterAdmission();
			}
			break;
		case PITCHER_SCENESTATE.ePS_PREPARE: {
				OnExitPrepare();
			}
			break;
		case PITCHER_SCENESTATE.ePS_STEAL_BASE: {
				OnExitStealBase();
			}
			break;
		case PITCHER_SCENESTATE.ePS_PREDICTION: {
				OnExitPrediction();
			}
			break;
		case PITCHER_SCENESTATE.ePS_THROWTIMING: {
				OnExitThrowCount();
			}
			break;
		case PITCHER_SCENESTATE.ePS_THROWMOTION: {

			}
			break;
		case PITCHER_SCENESTATE.ePS_THROW: {
				OnExitThrow();
			}
			break;
		case PITCHER_SCENESTATE.ePS_THROWEND: {
				OnExitThrowEnd();
			}
			break;
		case PITCHER_SCENESTATE.ePS_HIT: {

			}
			break;
		case PITCHER_SCENESTATE.ePS_FOUL_BALL: {

			}
			break;
		case PITCHER_SCENESTATE.ePS_SCORE: {
				OnExitScore();
			}
			break;
		case PITCHER_SCENESTATE.ePS_BALL_DEAD: {

			}
			break;
		case PITCHER_SCENESTATE.ePS_USER_CONTROL_WAIT: {

			}
			break;
		case PITCHER_SCENESTATE.ePS_VISUAL: {

			}
			break;
		case PITCHER_SCENESTATE.ePS_CALC_PITCHING: {

			}
			break;
		case PITCHER_SCENESTATE.ePS_CALC_OUT: {

			}
			break;
		case PITCHER_SCENESTATE.ePS_TURN_END: {
				OnExitTurnEnd();
			}
			break;
		case PITCHER_SCENESTATE.ePS_GAME_RESULT: {

			}
			break;
		case PITCHER_SCENESTATE.ePS_TURN_END_WAIT: {

			}
			break;
		case PITCHER_SCENESTATE.ePS_GROUND: {
				OnExitGround();
			}
			break;
		case PITCHER_SCENESTATE.ePS_PITCHER_ADMISSION: {
				OnExitPitcherAdmission();
			}
			break;
		case PITCHER_SCENESTATE.ePS_DEAD_BALL: {
				OnExitDeadBall();
			}
			break;
		case PITCHER_SCENESTATE.ePS_HOMERUN_SCENE: {
				OnExitHomeRunScene();
			}
			break;
		}
	}

	// ePS_INITIALIZE
	void OnEnterInitiaize()
	{
		m_SceneManager.OnEnterInitiaize();
		// After the manager's own initialisation, every pitch-related overlay starts hidden.
		m_SceneManager.m_SceneUI.SetActiveBallPicker(false, Vector2.zero);
		m_SceneManager.m_SceneUI.SetActiveStrikePicker(false);
		m_SceneManager.m_SceneUI.SetActiveStrikeGauge(false);
		m_SceneManager.m_SceneUI.SetActiveBattingArea(false);
		m_SceneManager.m_SceneUI.SetActiveBattingBox(false);
	}

	// ePS_LINEUP
	void OnEnterLineUp()
	{
		m_SceneManager.OnEnterLineUp();
		m_StateTimer.Active = true;
		m_LastCount = -1;
	}

	void OnExitLineUp()
	{
		m_StateTimer.Active = false;
		m_SceneManager.OnExitLineUp();
	}

	void OnFUpdateLineUp()
	{
				// A released left mouse button ends the line-up at once. Otherwise the timer ticks
				// once per second, with Time reset to 0 on each tick. Each tick moves the focus
				// on, until GetFousLineUp reports 10; the tick after that ends the line-up
				// instead.
				if (Input.GetMouseButtonUp(0)) {
						m_SceneManager.OnCallBackLineUp ();
				} else {
						m_StateTimer.Time += Time.deltaTime;
			
						if (m_StateTimer.Time > 1f) {
								m_StateTimer.Time = 0;

								if (m_SceneManager.GetFousLineUp () == 10) {
										m_SceneManager.OnCallBackLineUp ();
								} else {
										m_SceneManager.SetFocusLineUp ();
								} 
			
						}
				}
	}

	// ePS_DEFENCE_POSITION
	void OnEnterDefencePosition()
	{
		m_SceneManager.OnEnterDefencePosition();
		m_StateTimer.Active = true;
		m_LastCount = -1;
	}

	void OnExitDefencePosition()
	{
		m_StateTimer.Active = false;
		m_SceneManager.OnExitDefencePosition();
	}

	void OnFUpdateDefencePosition()
	{
		// A released left mouse button, or more than 5 s of accumulated time, calls the manager's
		// callback. The timer is not stopped here, so past 5 s the callback is called again on
		// each frame this state remains current.
		if(Input.GetMouseButtonUp(0))
		{
			m_SceneManager.OnCallBackDefencePosition();
		}
		else
		{
			m_StateTimer.Time += Time.deltaTime;
			if(m_StateTimer.Time > 5.0f)
			{
				m_SceneManager.OnCallBackDefencePosition();
			}
		}
	}

	// ePS_BATTER_ADMISSION
	void OnEnterBatterAdmission()
	{
		m_SceneManager.OnEnterBatterAdmission();
		m_StateTimer.Active = true;
		m_LastCount = -1;

		// The HD ball is destroyed after the manager's entry hook has run.
		m_SceneManager.DestroyHDBall();
	}

	void OnExitBatterAdmission()
	{
		m_StateTimer.Active = false;
		m_SceneManager.OnExitBatterAdmission();
	}

	void OnFUpdateBatterAdmission()
	{
				// Same click-or-5-second rule as the defence position state.
				if (Input.GetMouseButtonUp(0)) {
						m_SceneManager.OnCallBackBatterAdmission ();
				} else {
						m_StateTimer.Time += Time.deltaTime;
						if (m_StateTimer.Time > 5.0f) {
								m_SceneManager.OnCallBackBatterAdmission ();
						}
				}
	}

	// ePS_PITCHER_ADMISSION
	void OnEnterPitcherAdmission()
	{
		m_SceneManager.OnEnterPitcherAdmission();
		m_StateTimer.Active = true;
		m_LastCount = -1;

		m_SceneManager.DestroyHDBall();
	}

	void OnExitPitcherAdmission()
	{
		m_StateTimer.Active = false;
		m_SceneManager.OnExitPitcherAdmission();
	}

	void OnFUpdatePitcherAdmission()
	{
		// Same click-or-5-second rule as the batter admission.
		if(Input.GetMouseButtonUp(0))
		{
			m_SceneManager.OnCallBackPitcherAdmission();
		}
		else
		{
			m_StateTimer.Time += Time.deltaTime;
			if(m_StateTimer.Time > 5.0f)
			{
				m_SceneManager.OnCallBackPitcherAdmission();
			}
		}
	}

	// ePS_PREPARE
	void OnEnterPrepare()
	{
		// Starts each pitch cycle by clearing the hit flag and both input modes; resetting the
		// pitcher mode also re-enables the perfect button and hides the batting area. Tutorial 1
		// is activated only when the user is pitching.
		isHit = false;

		m_SceneManager.OnEnterPrepare();
		SetHitterMode(HDLS_HITTER_MODE.eHDLS_HM_NONE);
		SetPitcherMode(HDLS_PITCHER_MODE.eHDLS_PM_NONE);

		m_StateTimer.Active = true;
		m_LastCount = -1;

		if (m_SceneManager.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER) {
			GlobalData.GetTutorialManager().ActiveTutorial(1, false);
		}
	}

	void OnExitPrepare()
	{
		m_StateTimer.Active = false;
		m_SceneManager.OnExitPrepare();
	}

	void OnFUpdatePrepare()
	{
        // Time accumulates only while the formation menu is closed, so opening the menu pauses
        // this state's timer.
        if (!m_SceneManager.m_HDLSceneManager.IsFormationMenuOpen())
        {
            m_StateTimer.Time += Time.deltaTime;
        }
	}

	// ePS_STEAL_BASE
	void OnEnterStealBase()
	{
		// Sets up the batting-side UI before a pitch: steal and base buttons on, bunt, guess and
		// perfect buttons off, the attack buff group shown, the pitcher GUI hidden and the sticks
		// enabled with the right stick locked in place.
		isHit = false;

		m_SceneManager.ResetPlayerMotion();

		m_SceneManager.m_SceneUI.OnOffBatterGUI(true);
		m_SceneManager.m_SceneUI.OnOffHitGauge(false, false);
		m_SceneManager.m_SceneUI.SetAvtivePlayButtonGroup(true);
		m_SceneManager.m_SceneUI.SetActiveUIResultGroup(true);
		m_SceneManager.m_SceneUI.SetActivePredictCourse(false);
		
		m_SceneManager.m_SceneUI.ShowBaseRunButton(false);
		m_SceneManager.m_SceneUI.ShowBaseStealButton(true);
		m_SceneManager.m_SceneUI.ShowBaseButton(true);
		m_SceneManager.m_SceneUI.SetDefaultStealBaseButton();

		m_SceneManager.m_SceneUI.ShowAllBaseRunButton( false );

		m_SceneManager.m_SceneUI.SetActiveLStick(true);
		m_SceneManager.m_SceneUI.SetActiveRStick(true);
		m_SceneManager.m_SceneUI.SetRJoyStickMoveLock(true);
		m_SceneManager.m_HDLSceneManager.ShowUIMenuButtonGroup(true);
        m_SceneManager.m_SceneUI.ShowStaticGroup(true);

		m_SceneManager.m_SceneUI.ShowAutoContactButton(true);
		m_SceneManager.m_SceneUI.ShowPredictGroup(false);
		m_SceneManager.m_SceneUI.ShowBuntButton(false);
		m_SceneManager.m_SceneUI.ShowGuessButton(false);
		m_SceneManager.m_SceneUI.ShowPerfectButton(false);
		m_SceneManager.m_SceneUI.OnOffPitchBallResult(false);
		m_SceneManager.m_SceneUI.OnOffPitcherGUI(false);
		m_SceneManager.m_SceneUI.ShowBuffButtonGroup(true);
		m_SceneManager.m_SceneUI.SetAttackBuffButtonGroup();
		m_SceneManager.m_HDLSceneManager.SetRunnerStateButton();
		m_SceneManager.m_SceneUI.ShowPitchGroup(false);		
		m_SceneManager.m_SceneUI.SetActiveHitGroup(true);

		m_SceneManager.ApplyPlayerDataToPredictGroup();

		m_StateTimer.Active = true;
		m_SceneManager.m_SceneUI.SetActiveThrowCount(true);
		m_LastCount = -1;
		GlobalData.DestroyThrowBall2();
		m_SceneManager.m_SceneUI.SetActiveStrikePicker(false);
		m_SceneManager.m_SceneUI.SetActiveStrikeGauge(false);

		m_SceneManager.m_SceneUI.SetLStickTexture(eRSTICK_TYPE.eRT_NORMAL);

		// CheckStance
		m_SceneManager.OnEnterStealBase();

		m_SceneManager.m_SceneUI.ShowBatterAdmission(false);

		// Contact is taken against the pitcher's throwing hand: a left-handed pitcher selects
		// BatterContactL, otherwise BatterContactR. The contact value sizes the contact box, while
		// the guess box size comes from the batter's card and power.
		float fBatterContact = 0.0f;

		if (m_SceneManager.m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand()) {
			fBatterContact = m_SceneManager.m_PlayerBatter.m_AIPlayerData.BatterContactL();
		}
		else {
			fBatterContact = m_SceneManager.m_PlayerBatter.m_AIPlayerData.BatterContactR();
		}

		float fBoxSize = GameRule.GetContactExtSize(fBatterContact);
		m_SceneManager.m_SceneUI.SetContactBoxSize(fBoxSize);

		fBoxSize = GameRule.GetGuessBoxSize(m_SceneManager.m_PlayerBatter.GetCardBaseInfo(), m_SceneManager.m_PlayerBatter.m_AIPlayerData.BatterPower());
		m_SceneManager.m_SceneUI.SetGuessBoxSize( fBoxSize );

		SetHitterMode(HDLS_HITTER_MODE.eHDLS_HM_NONE);

		m_SceneManager.m_SceneUI.SetActiveBattingBox(true);
		m_SceneManager.m_SceneUI.SetGuessBtnState(1);
		m_SceneManager.m_SceneUI.ChangeBattingBox(false);

		m_SceneManager.m_SceneUI.SetActiveBattingArea(true);

		m_SceneManager.ChangePlayBatterUI();

		// With auto-tracking on, the indicator is locked. If OnEnterThrowMotion saved a start
		// position on an earlier pitch, the indicator is moved back there; Vector3.zero counts as
		// nothing saved.
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_AutoTracking) {
			m_SceneManager.m_SceneUI.SetHitIndicatorLock(true);

			if (m_SceneManager.m_AutoTrackingStartPos != Vector3.zero) {
				m_SceneManager.m_SceneUI.SetHitIndicatorPosition(m_SceneManager.m_AutoTrackingStartPos);
			}
		}
		else {
			m_SceneManager.m_SceneUI.SetHitIndicatorLock(false);
		}

		GlobalData.GetTutorialManager().ActiveTutorial(4, false);
	}

	void OnExitStealBase()
	{
		m_SceneManager.m_SceneUI.ShowPredictGroup(false);

		m_SceneManager.m_SceneUI.SetActiveThrowCount(false);

		m_StateTimer.Active = false;
	}

	void OnFUpdateStealBase()
	{
		m_StateTimer.Time += Time.deltaTime;
	}

	// ePS_PREDICTION
	void OnEnterPrediction()
	{

		// The batting user sees the predict course and both sticks; the pitching user sees the
		// pitcher GUI and only the left stick. Both then get the predict group, the throw count
		// and a hidden picker and gauge.
		m_SceneManager.ActiveMainCamera();
		m_SceneManager.ResetPlayerMotion();

		switch (m_SceneManager.m_HDLSceneManager.m_PlayType) {
		case PLAY_SCENE_TYPE.ePST_BATTER:
			m_SceneManager.m_SceneUI.OnOffBatterGUI(true);
			m_SceneManager.m_SceneUI.OnOffHitGauge(false, false);
			m_SceneManager.m_SceneUI.SetActivePredictCourse(true);
			m_SceneManager.m_SceneUI.SetActiveLStick(true);
			m_SceneManager.m_SceneUI.SetActiveRStick(true);
			break;
		case PLAY_SCENE_TYPE.ePST_PITCHER:
			m_SceneManager.m_SceneUI.OnOffPitchBallResult(false);
			m_SceneManager.m_SceneUI.OnOffPitcherGUI(true);
			m_SceneManager.m_SceneUI.OnOffHitGauge(false, false);
			m_SceneManager.m_SceneUI.SetActiveLStick(true);
			m_SceneManager.m_SceneUI.SetActiveRStick(false);
			break;
		}

		m_SceneManager.m_SceneUI.ShowPitchGroup(false);
		m_SceneManager.m_SceneUI.ShowPredictGroup(true);

		m_SceneManager.ApplyPlayerDataToPredictGroup();
		m_StateTimer.Active = true;
		m_SceneManager.m_SceneUI.SetActiveThrowCount(true);
		m_LastCount = -1;
		GlobalData.DestroyThrowBall2();
		m_SceneManager.m_SceneUI.SetActiveStrikePicker(false);
		m_SceneManager.m_SceneUI.SetActiveStrikeGauge(false);

		// CheckStance
		m_SceneManager.OnEnterPredict();
	}

	void OnExitPrediction()
	{
		m_SceneManager.m_SceneUI.ShowPredictGroup(false);
		m_SceneManager.m_SceneUI.SetActiveThrowCount(false);

		m_StateTimer.Active = false;
	}

	void OnFUpdatePredict()
	{
		m_StateTimer.Time += Time.deltaTime;
	}

	// ePS_THROWTIMING
	void OnEnterThrowTiming()
	{
		// Pitcher-side half of ePS_THROWTIMING. No dispatch switch names it directly; it is
		// reached only through the ThrowCount handlers.
		m_SceneManager.OnEnterThrowTiming();
		m_StateTimer.Active = true;
		m_LastCount = -1;
	}

	void OnExitThrowTiming()
	{
		m_StateTimer.Active = false;
		m_SceneManager.OnExitThrowTiming();
	}

	void OnFUpdateThrowTiming()
	{
		// On each frame the pitch gauge is sampled at the elapsed time and its grade is stored as
		// the pitch release. The grade stored on the last frame before leaving the state is the
		// one OnEnterThrowMotion and OnEnterThrow read later.
		BPLAYER_PITCH_RELEASE touchResult = m_SceneManager.m_SceneUI.UpdatePitchGauge(m_StateTimer.Time);
		m_SceneManager.SetPitchRelease(touchResult);
		m_StateTimer.Time += Time.deltaTime;
	}

	void OnEnterThrowCount()
	{
		// Clears the HD ball, then splits by play type: batter play only starts the timer, while
		// pitcher play runs the throw-timing entry, which also notifies the manager.
		m_SceneManager.DestroyHDBall();

		switch (m_SceneManager.m_HDLSceneManager.m_PlayType) {
		case PLAY_SCENE_TYPE.ePST_BATTER:
			m_StateTimer.Active = true;
			break;
		case PLAY_SCENE_TYPE.ePST_PITCHER:
			OnEnterThrowTiming();
			break;
		}
	}

	void OnFUpdateThrowCount()
	{
		// DestroyHDBall runs on every frame of this state, not only on entry.
		m_SceneManager.DestroyHDBall();

		switch (m_SceneManager.m_HDLSceneManager.m_PlayType) {
		case PLAY_SCENE_TYPE.ePST_BATTER:
			m_StateTimer.Time += Time.deltaTime;
			break;
		case PLAY_SCENE_TYPE.ePST_PITCHER:
			OnFUpdateThrowTiming();
			break;
		}
	}

	void OnExitThrowCount()
	{
		switch (m_SceneManager.m_HDLSceneManager.m_PlayType) {
		case PLAY_SCENE_TYPE.ePST_BATTER:
			m_StateTimer.Active = false;
			break;
		case PLAY_SCENE_TYPE.ePST_PITCHER:
			OnExitThrowTiming();
			break;
		}
	}

	void OnEnterThrowMotion()
	{
		// Fixes the pitch geometry used by the throw handlers. The final position is the spline
		// point at the ball's zero-position time, and the half position is the spline point at
		// parameter 0.5. Both are flattened to z = -1, so later distance checks compare points in
		// one plane.
		m_SceneManager.StartThrowMotion();

		BALLDATA ballData = m_SceneManager.LEVEL_MANAGER.m_BallDataManager.GetCurrentBallData();
		m_SceneManager.m_PitchFinalPos = m_SceneManager.m_Spline.FindPosition(ballData.GetZeroPosTime(m_SceneManager.m_Spline.GetRatio()));
		m_SceneManager.m_PitchFinalPos.z = -1.0f;
		m_SceneManager.m_PitchHalfPos = m_SceneManager.m_Spline.FindPosition(0.5f);
		m_SceneManager.m_PitchHalfPos.z = -1.0f;

		float fBatterContact = 0.0f;

		if (m_SceneManager.m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand()) {
			fBatterContact = m_SceneManager.m_PlayerBatter.m_AIPlayerData.BatterContactL();
		}
		else {
			fBatterContact = m_SceneManager.m_PlayerBatter.m_AIPlayerData.BatterContactR();
		}

		switch (m_SceneManager.m_HDLSceneManager.m_PlayType) {
		case PLAY_SCENE_TYPE.ePST_BATTER:
			GlobalData.GetTutorialManager().ActiveTutorial(5, false);
			// 타자인경우 자동순간이동 계산
			m_SceneManager.m_SceneUI.ShowAutoContactButton(false);
			m_SceneManager.m_SceneUI.OnOffBatterSZone(false);

			m_SceneManager.m_SceneUI.SetActiveRStick(true);
			m_SceneManager.m_SceneUI.ShowBaseRunButton(false);
			m_SceneManager.m_SceneUI.ShowBaseStealButton(false);
			m_SceneManager.m_SceneUI.ShowBaseButton(false);
			m_SceneManager.m_SceneUI.ShowBuntButton(true);
			m_SceneManager.m_SceneUI.ShowGuessButton(true);
			m_SceneManager.m_SceneUI.SetActiveBattingBox(false);
			m_SceneManager.m_SceneUI.SetActiveHitGroup(false);

			{
				// Auto Tracking Mode Setting
				bool bAutoTracking = GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_AutoTracking;

				// Auto-tracking saves where the indicator starts, which OnEnterStealBase restores
				// on the next pitch. It then chooses a target by how near the indicator already is
				// to the final pitch position: inside the contact box, inside the extended box, or
				// outside both. GameRule turns that zone into the point the indicator glides to
				// during ePS_THROW.
				if (bAutoTracking) {
					m_SceneManager.m_SceneUI.SetHitIndicatorLock(true);

					m_SceneManager.m_fAutoTrackingSpeed = GameRule.GetAutoTrackingSpeed(fBatterContact);

					m_SceneManager.m_AutoTrackingStartPos = m_SceneManager.m_SceneUI.GetHitIndicatorPosition();

					if (GameRule.CheckContactBoxInside(fBatterContact, m_SceneManager.m_PitchFinalPos, m_SceneManager.m_SceneUI.GetHitIndicatorPosition())) {
						m_SceneManager.m_AutoTrackingTargetPos = GameRule.GetAutoTrackingPos(fBatterContact, m_SceneManager.m_PitchFinalPos, AUTO_TRACKING_TYPE.eATT_INSIDE_CONTACTBOX);
					}
					else if (GameRule.CheckContactBoxExtInside(fBatterContact, m_SceneManager.m_PitchFinalPos, m_SceneManager.m_SceneUI.GetHitIndicatorPosition())) {
						m_SceneManager.m_AutoTrackingTargetPos = GameRule.GetAutoTrackingPos(fBatterContact, m_SceneManager.m_PitchFinalPos, AUTO_TRACKING_TYPE.eATT_INSIDE_CONTACTEXTBOX);
					}
					else {
						m_SceneManager.m_AutoTrackingTargetPos = GameRule.GetAutoTrackingPos(fBatterContact, m_SceneManager.m_PitchFinalPos, AUTO_TRACKING_TYPE.eATT_OUTSIDE_CONTACTEXTBOX);
					}
				}
			}
			break;
		case PLAY_SCENE_TYPE.ePST_PITCHER:
			{
				// For pitcher play, the AI batter's tracking starts at x = 0 and y =
				// eGC_SZONE_YHEIGHT plus half of eGC_SZONE_YWIDTH. For example, config values 0.5
				// and 0.6 give y = 0.8.
				float fSZoneYWidth = m_SceneManager.LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);
				float fSZoneYHeight = m_SceneManager.LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);

				m_SceneManager.m_fAutoTrackingSpeed = GameRule.GetAutoTrackingSpeed(fBatterContact);
				m_SceneManager.m_AutoTrackingStartPos = new Vector3(0.0f, fSZoneYHeight + (fSZoneYWidth * 0.5f), 0.0f);
				m_SceneManager.m_AutoTrackingCurrPos = m_SceneManager.m_AutoTrackingStartPos;

				BGlobalConstTBL pTable = m_SceneManager.LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_GLOBAL_CONST_TBL) as BGlobalConstTBL;
				float fFocustValue = 0.0f;

				// The release grade picks a spread from the global constant table. A grade outside
				// these four cases leaves the spread at 0, so the AI aims exactly at the final
				// position.
				switch(m_SceneManager.GetCurPitchRelease())
				{
				case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD:
					fFocustValue = pTable.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfHit_Focus_BAD );
					break;
				case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL:
					fFocustValue = pTable.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfHit_Focus_NORMAL );
					break;
				case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD:
					fFocustValue = pTable.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfHit_Focus_GOOD );
					break;
				case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT:
					fFocustValue = pTable.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfHit_Focus_PERFECT );
					break;
				}

				m_SceneManager.m_SceneUI.OnPitchBallRelease(m_SceneManager.GetCurPitchRelease());

				// Each axis gets a random offset between -spread and +spread; with spread 0.1 this
				// is Random.Range(0, 0.2) - 0.1. The AI's tracking target is the final pitch
				// position plus this offset.
				float fRandX = Random.Range(0.0f, fFocustValue * 2.0f) - fFocustValue;
				float fRandY = Random.Range(0.0f, fFocustValue * 2.0f) - fFocustValue;
				Vector3 fRand = new Vector3(fRandX, fRandY, 0.0f);

				m_SceneManager.m_AutoTrackingTargetPos = m_SceneManager.m_PitchFinalPos + fRand;
			}
			break;
		}
	}

	// ePS_THROW
	void OnEnterThrow()
	{
		// Starts the flight with the timer on and the hit flag cleared. The batter takes the
		// bunt-ready pose if bunt mode was chosen, otherwise the normal ready pose.
		m_StateTimer.Active = true;
		isHit = false;

		if (m_eCurHitterMode == HDLS_HITTER_MODE.eHDLS_HM_BUNT) {
			m_SceneManager.PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_READY, false);
		}
		else {
			m_SceneManager.PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_READY, false);
		}

		m_SceneManager.m_SceneUI.ShowPitchGroup(false);
		m_SceneManager.m_SceneUI.SetPerfect(false);

		// The release grade decides what shows during flight: BAD shows picker and gauge, NORMAL
		// only the picker, GOOD only the gauge, and PERFECT the perfect gauge.
		switch(m_SceneManager.GetCurPitchRelease())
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
			m_SceneManager.m_SceneUI.SetActiveStrikeGaugePerfect(true);
			break;
		}

		// Sets where the picker starts. A sliding picker starts offset from the final position by
		// the ball type's start value for a batting user, or at m_PitchPos for a pitching user. A
		// fixed picker sits on the final position from the start.
		if (!IsFixedStrikePicker()) {
			// 타자일경우
			if(m_SceneManager.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
			{
				float fBallType = GameRule.GetBallTypeSate(m_SceneManager.m_PlayerPitcher.m_AIPlayerData, m_SceneManager.GetCurrBallTypeID());
				Vector2 vBallTypeValue = GameRule.GetPitchStartPosValue(m_SceneManager.GetCurrBallTypeID(), fBallType);
				Vector3 vPlus = new Vector3(vBallTypeValue.x, vBallTypeValue.y, m_SceneManager.m_PitchPos.z);
				Vector3 vPos = m_SceneManager.m_PitchFinalPos + vPlus;
				m_SceneManager.m_SceneUI.SetStrikePickerPosition(vPos);
				m_SceneManager.m_SceneUI.SetStrikeGaugePosition(vPos);
			}
			else
			{
				m_SceneManager.m_SceneUI.SetStrikePickerPosition(m_SceneManager.m_PitchPos);
				m_SceneManager.m_SceneUI.SetStrikeGaugePosition(m_SceneManager.m_PitchPos);
			}
		}
		else {
			m_SceneManager.m_SceneUI.SetStrikePickerPosition(m_SceneManager.m_PitchFinalPos);
			m_SceneManager.m_SceneUI.SetStrikeGaugePosition(m_SceneManager.m_PitchFinalPos);
		}

		m_SceneManager.OnEnterThrow();
	}

	void UpdateThrowBatter_Update()
	{
		// fPitchRate is the fraction of the flight elapsed, used both as the spline parameter and
		// to gate the picker. For example, 0.3 s into a 0.6 s flight gives 0.5.
		float fPitchRate = m_StateTimer.Time / m_SceneManager.m_fSecPrtMeter;
		Vector3 vPos = m_SceneManager.m_Spline.FindPosition(fPitchRate);

		if(GlobalData.GetPitcherThrowBall() != null)
		{
			GlobalData.GetPitcherThrowBall().transform.position = vPos;

			// 공으로 제거 시간~
			bool bControl = false;

			// A pitch flagged by CheckDeadBall is cut short once the ball's z drops below the
			// dead-ball point's z, unless the batter has already hit. The switch to ePS_DEAD_BALL
			// takes effect on the next Update.
			if (m_SceneManager.CheckDeadBall () && !isHit) {
				float fDeadPos = m_SceneManager.GetDeadBallPos ().z;

				if (fDeadPos > vPos.z) {
					bControl = true;
				}
			}
			if (bControl) {
				SetSceneState((int)PITCHER_SCENESTATE.ePS_DEAD_BALL);
			}
			else {
				if (!isHit && (m_SceneManager.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)) {
					bool bAutoTracking = GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_AutoTracking;

					// The indicator moves toward the auto-tracking target by m_fAutoTrackingSpeed
					// per sixtieth of a second; scaling by deltaTime * 60 keeps the speed the same
					// at any frame rate. Once within 0.01 of the target, it snaps onto it.
					if (bAutoTracking) {
						Vector3 vCurPos = m_SceneManager.m_SceneUI.GetHitIndicatorPosition();
						float fTrackDist = Vector3.Distance(m_SceneManager.m_AutoTrackingTargetPos, vCurPos);

						if (fTrackDist > 0.01f) {
							Vector3 vDir = m_SceneManager.m_AutoTrackingTargetPos - vCurPos;
							vDir.Normalize();

							Vector3 vNextPos = vCurPos + vDir * m_SceneManager.m_fAutoTrackingSpeed * Time.deltaTime * 60.0f;
							m_SceneManager.m_SceneUI.SetHitIndicatorPosition(vNextPos);
						}
						else {
							m_SceneManager.m_SceneUI.SetHitIndicatorPosition(m_SceneManager.m_AutoTrackingTargetPos);
						}
					}
				}

				// Between the halfway point and the ball's fOutTime, the picker slides from
				// vStartPos to the final position in step with the ball. With vPos.z set to -1 to
				// match the stored points, the factor is 1 - d/d = 0 at the half position (picker
				// at start) and 1 - 0/d = 1 at the final position (picker on target). Outside that
				// window the picker keeps its last position.
				if (!IsFixedStrikePicker ()) {
					if (fPitchRate > 0.5f) {
						BALLDATA ballData = m_SceneManager.LEVEL_MANAGER.m_BallDataManager.GetCurrentBallData();

						if (fPitchRate < ballData.fOutTime) {
							// 스트라이크 픽커 또는 게이지 XXXXXXX	//	0.84f 상수 쓰지 않고 볼종류와 분류에 맞춰서 그대로 사용하는 것으로 변경 (valuetype.xml테이블)
							vPos.z = -1.0f;
							float fBallType = GameRule.GetBallTypeSate(m_SceneManager.m_PlayerPitcher.m_AIPlayerData, m_SceneManager.GetCurrBallTypeID());
							Vector2 vBallTypeValue = GameRule.GetPitchStartPosValue(m_SceneManager.GetCurrBallTypeID(), fBallType);
							Vector3 vPlus = new Vector3(vBallTypeValue.x, vBallTypeValue.y, m_SceneManager.m_PitchPos.z);
							Vector3 vStartPos = m_SceneManager.m_PitchFinalPos + vPlus;

							Vector3 vTargetPos = m_SceneManager.m_PitchFinalPos - vStartPos;
							float fFinalDist = Vector3.Distance(m_SceneManager.m_PitchFinalPos, m_SceneManager.m_PitchHalfPos);

							float fCurrentDist = Vector3.Distance(m_SceneManager.m_PitchFinalPos, vPos);

							Vector3 vAddValue = vTargetPos * (1.0f - (fCurrentDist / fFinalDist));

							m_SceneManager.m_SceneUI.SetStrikePickerPosition(vStartPos + vAddValue);
							m_SceneManager.m_SceneUI.SetStrikeGaugePosition(vStartPos + vAddValue);
						}
					}
				}
				else {
					// 스트라이크 픽커 또는 게이지 XXXXXXX	// 고정된 Gauge값 그대로 사용하는것으로 변경함..
					float fRate = 0.5f - fPitchRate * 0.4f;
					// The fixed gauge closes linearly from 0.5 at release to 0.1 at arrival; for
					// example, fPitchRate 0.5 gives 0.5 - 0.2 = 0.3.
					m_SceneManager.m_SceneUI.UpdateStrikeGauge(fRate);
				}
			}
		}

		// 스트라이크 픽커 또는 게이지 XXXXXXX
		if (m_SceneManager.GetCurPitchRelease() == BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD) {
			// A GOOD release overrides the gauge with 0.1 on every frame, after any value set
			// above, and even when no thrown ball exists.
			m_SceneManager.m_SceneUI.UpdateStrikeGauge(0.1f);
		}
	}

	void UpdateThrowBatter_End()
	{
		// Reached when the flight time runs out with no earlier transition. The picker is left on
		// the final position unless it is fixed, the strike zone is shown, the ball is removed
		// with a catch sound, and ePS_THROWEND is queued.
		m_SceneManager.m_SceneUI.SetActiveStrikeGauge(false);
		m_SceneManager.m_SceneUI.SetActiveStrikePicker(true);

		if (!IsFixedStrikePicker()) {
			m_SceneManager.m_SceneUI.SetStrikePickerPosition(m_SceneManager.m_PitchFinalPos);
		}

		m_SceneManager.m_SceneUI.OnOffBatterSZone(true);
		m_SceneManager.m_SceneUI.ShowGuessButton(false);
		m_SceneManager.m_SceneUI.ShowBuntButton(false);

		GlobalData.DestroyPitcherThrowBall();
		GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_CATCHER_CATCH);

		SetSceneState((int)PITCHER_SCENESTATE.ePS_THROWEND);
	}

	void UpdateThrowPitcher_Update()
	{
		float fPitchRate = m_StateTimer.Time / m_SceneManager.m_fSecPrtMeter;

		Vector3 vPos = m_SceneManager.m_Spline.FindPosition(fPitchRate);

		if(GlobalData.GetPitcherThrowBall() != null)
		{
			GlobalData.GetPitcherThrowBall().transform.position = vPos;

			// Gap along z between the ball and a point 1 unit short of the configured throw
			// distance. The AI acts once this gap exceeds m_fAIHitTime.
			float currectDist = Utility.FABS(vPos.z - (GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE) - 1.0f));

			// 공으로 제거 시간~
			bool bControl = false;

			if (m_SceneManager.CheckDeadBall () && !isHit) {
				float fDeadPos = m_SceneManager.GetDeadBallPos ().z;

				if (fDeadPos > vPos.z) {
					bControl = true;
				}
			}

			if (bControl) {
				SetSceneState((int)PITCHER_SCENESTATE.ePS_DEAD_BALL);
			}
			else {
				// The AI tracking point moves in the x-y plane only, since both z values are
				// zeroed, at the same 60-per-second normalised speed. When the two points
				// coincide, Normalize leaves a zero vector and the point stays where it is.
				Vector3 currPos = m_SceneManager.m_AutoTrackingCurrPos;
				Vector3 targetPos = m_SceneManager.m_AutoTrackingTargetPos;

				currPos.z = targetPos.z = 0.0f;

				Vector3 trackDir = (targetPos - currPos);
				trackDir.Normalize();

				m_SceneManager.m_AutoTrackingCurrPos = currPos + (trackDir * m_SceneManager.m_fAutoTrackingSpeed * Time.deltaTime * 60.0f);
				
				if (!IsFixedStrikePicker ()) {
					// 스트라이크 픽커 게이지
					if (fPitchRate > 0.5f) {
						BALLDATA ballData = m_SceneManager.LEVEL_MANAGER.m_BallDataManager.GetCurrentBallData();

						if (fPitchRate < ballData.fOutTime) {
							// 스트라이크 픽커 또는 게이지 XXXXXXX			
							vPos.z = -1.0f;

							// Same slide as the batting case, but from m_PitchPos to the final
							// position.
							Vector3 vTargetPos = m_SceneManager.m_PitchFinalPos - m_SceneManager.m_PitchPos;

							float fFinalDist = Vector3.Distance(m_SceneManager.m_PitchFinalPos, m_SceneManager.m_PitchHalfPos);
							
							float fCurrentDist = Vector3.Distance(m_SceneManager.m_PitchFinalPos, vPos);

							Vector3 vAddValue = vTargetPos * (1.0f - (fCurrentDist / fFinalDist));

							m_SceneManager.m_SceneUI.SetStrikePickerPosition(m_SceneManager.m_PitchPos + vAddValue);
							m_SceneManager.m_SceneUI.SetStrikeGaugePosition(m_SceneManager.m_PitchPos + vAddValue);
						}
					}
				}
				else {
					// 스트라이크 픽커 또는 게이지 XXXXXXX	// 고정된 Gauge값 그대로 사용하는것으로 변경함..
					float fRate = 0.5f - fPitchRate * 0.4f;
					m_SceneManager.m_SceneUI.UpdateStrikeGauge(fRate);
				}

				if (m_SceneManager.GetCurPitchRelease() == BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD) {
					m_SceneManager.m_SceneUI.UpdateStrikeGauge(0.1f);
				}

				if(currectDist > m_SceneManager.m_fAIHitTime)
				{
					// A bunt takes priority over a swing when m_bAIProcessBunt is set. When
					// OnHitAI returns true, the timer is stopped and the rest of this frame's step
					// is skipped.
					if(m_SceneManager.m_bAIProcessBunt)
					{
						m_SceneManager.OnBuntByAI();
					}
					else if(m_SceneManager.OnHitAI())
					{
						// 히팅 완료..
						m_StateTimer.Active = false;

						return;
					}
				}
			}
		}
	}

	void UpdateThrowPitcher_End()
	{
		// Pitcher-side counterpart of the batter end step. It stops the timer here, and the ball
		// is removed later, in OnEnterThrowEnd.
		m_SceneManager.m_SceneUI.SetActiveStrikeGauge(false);
		m_SceneManager.m_SceneUI.SetActiveStrikePicker(true);

		if (!IsFixedStrikePicker ()) {
			m_SceneManager.m_SceneUI.SetStrikePickerPosition(m_SceneManager.m_PitchFinalPos);
		}

		m_StateTimer.Active = false;

		GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_CATCHER_CATCH);

		SetSceneState((int)PITCHER_SCENESTATE.ePS_THROWEND);
	}

	void OnFUpdateThrow()
	{
		// Both play types add the frame time first, then run the flight step while it is below
		// m_fSecPrtMeter and the end step once it is reached. For example, with 0.6 s of flight,
		// the first frame at or past 0.6 s ends the pitch.
		switch(m_SceneManager.m_HDLSceneManager.m_PlayType)
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
				m_StateTimer.Time += Time.deltaTime;
				if(m_StateTimer.Time < m_SceneManager.m_fSecPrtMeter)
				{
					UpdateThrowBatter_Update();
				}
				else
				{
					UpdateThrowBatter_End();
				}
			break;
		case PLAY_SCENE_TYPE.ePST_PITCHER:
				m_StateTimer.Time += Time.deltaTime;

				if(m_StateTimer.Time < m_SceneManager.m_fSecPrtMeter)
				{
					UpdateThrowPitcher_Update();
				}
				else
				{
					UpdateThrowPitcher_End();
				}
			break;
		}
	}

	void OnExitThrow()
	{
		m_SceneManager.OnExitThrow();
		m_SceneManager.DeactivePitcherReleaseState();

		m_StateTimer.Active = false;
	}


	void OnEnterThrowEnd()
	{
		m_StateTimer.Active = true;

		// Classifies the final pitch x relative to the batter's side; eBP_RIGHT_HUT selects the
		// second cancel motion below.
		BALL_POS hutType = GameRule.GetHutSwingType(m_SceneManager.m_PitchFinalPos.x, m_SceneManager.m_PlayerBatter.IsLeftHitter());

		GlobalData.DestroyPitcherThrowBall();

		switch(m_SceneManager.m_HDLSceneManager.m_PlayType)
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
			// Batter play shows the hit gauge using the hit flag, then plays the pitcher's return
			// motion; the _2 variant is used when no base runner is present.
			m_SceneManager.m_SceneUI.OnOffHitGauge(true, isHit);
			m_SceneManager.m_SceneUI.SetActiveHitGroup(true);

			m_SceneManager.PlayHDAnmation(0.83f);

			if (m_SceneManager.m_HDLSceneManager.GetAIPlayerManager().m_BaseRunnerManager.IsEmptyBaseRunner()) {
				m_SceneManager.PlayPitcherMotion(PLAYER_MOTION_TYPE.ePMT_P_RETURN_2, false);
			}
			else {
				m_SceneManager.PlayPitcherMotion(PLAYER_MOTION_TYPE.ePMT_P_RETURN, false);
			}
			break;
		case PLAY_SCENE_TYPE.ePST_PITCHER:
			m_SceneManager.m_SceneUI.OnOffPitcherGUI(true);
			m_SceneManager.m_SceneUI.OnOffHitGauge(false,false);
			break;
		}

		// 홈런, 안타 치면 볼 판정 스킵~
		if (!isHit) {
			// Nothing is played if the batter's last motion was a hit. For a pitch in the zone, a
			// strike count of 2 plays the check-out motion. For one outside, a ball count of 3
			// plays the four-ball motion, hides the picker and switches camera. Otherwise a cancel
			// motion is chosen by hutType.
			MotionEvent pPlayerMotion = m_SceneManager.m_PlayerBatter.GetMotionEvent();
			
			if (pPlayerMotion.GetLastMotionType() != PLAYER_MOTION_TYPE.ePMT_B_HIT) {
				if(m_SceneManager.IsBallInStrikeZone())
				{
					// 스트라이크 카운트 체크..
					if(m_SceneManager.m_HDLSceneManager.GetStrikeCount() == 2)
					{
						m_SceneManager.PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_CHECK_OUT, false);
					}else if(hutType == BALL_POS.eBP_RIGHT_HUT)
					{
						m_SceneManager.PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_CANCEL_2, false);
					}else
					{
						m_SceneManager.PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_CANCEL, false);
					}
				}
				else
				{
					if(m_SceneManager.m_HDLSceneManager.GetBallCount() == 3)
					{
						m_SceneManager.PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_FOUR_BALL, false);
						m_SceneManager.m_SceneUI.SetActiveStrikePicker(false);

						m_SceneManager.ActiveFourBallCamera();
					}else if(hutType == BALL_POS.eBP_RIGHT_HUT)
					{
						m_SceneManager.PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_CANCEL_2, false);
					}else
					{
						m_SceneManager.PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_CANCEL, false);
					}
				}
			}
		}

		m_SceneManager.OnEnterThrowEnd();
	}

	void OnFUpdateThrowEnd()
	{
		// After 1 s this state requests ePS_HIT, which has no enter, update or exit work in this
		// class.
		if(m_StateTimer.Active)
		{
			m_StateTimer.Time += Time.deltaTime;

			if(m_StateTimer.Time > 1.0f)
			{
				m_StateTimer.Active = false;
				
				SetSceneState((int)PITCHER_SCENESTATE.ePS_HIT);
			}
		}
	}

	void OnExitThrowEnd()
	{
		m_StateTimer.Active = false;
	}

	// ePS_FOUL_BALL
	void OnEnterFoulBall()
	{
		// The timer starts inactive, so the update first waits for the ball physics to report an
		// impact.
		m_StateTimer.Active = false;
	}

	void OnFUpdateFoulBall()
	{
		BallPhysics3 pBallPhysc = GlobalData.GetBallPhysic();
		// The Active == false guard runs the foul result, the sound and the defence stop once per
		// activation. If the impact mesh is the stand, cement or stadium, all balls are removed.
		if(pBallPhysc != null && m_StateTimer.Active == false)
		{
			if(pBallPhysc.IsImpacted())
			{
				// 파울 성공...!
				m_StateTimer.Active = true;
				m_SceneManager.m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_FOUL);
				GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_FOUL);

				m_SceneManager.m_HDLSceneManager.GetAIPlayerManager().m_DefenseTeam.InitStopAI(null);

				// 잔디, 흙, 시멘트에 맞냐에 따라서 날라가냐.. 바닥에 닿히냐..
				MESH_ATTRIBUTE pAttr = pBallPhysc.GetBallBounceItem(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT).GetImapctMeshAttribute();
				if(pAttr == MESH_ATTRIBUTE.eMATTR_HD_STAND ||
					pAttr == MESH_ATTRIBUTE.eMATTR_HD_CEMENT ||
					pAttr == MESH_ATTRIBUTE.eMATTR_OT_STADIUM
					)
				{
					GlobalData.DestroyAllBall();
				}
			}
		}

		if(m_StateTimer.Active)
		{
			m_StateTimer.Time += Time.deltaTime;

			// The callback runs 1.5 s after the impact, and only once, because the timer is
			// deactivated first.
			if(m_StateTimer.Time > 1.5f)
			{
				m_StateTimer.Active = false;

				m_SceneManager.OnCallBackFoulBall();
			}
		}
	}

	// ePS_SCORE
	void OnEnterScore()
	{
		m_SceneManager.OnEnterScore();

		m_StateTimer.Active = true;
		m_LastCount = -1;
	}

	void OnFUpdateScore()
	{
		// Same click-or-5-second rule as the admission states.
		if(Input.GetMouseButtonUp(0))
		{
			m_SceneManager.OnCallBackScore();
		}
		else
		{
			m_StateTimer.Time += Time.deltaTime;
			if(m_StateTimer.Time > 5.0f)
			{
				m_SceneManager.OnCallBackScore();
			}
		}
	}

	void OnExitScore()
	{
		m_StateTimer.Active = false;
		m_SceneManager.OnExitScore();
	}

	// ePS_BALL_DEAD
	void OnEnterBallDead()
	{
		m_StateTimer.Active = true;
	}

	void OnFUpdateBallDead()
	{
		// Waits 1 s, then stops the timer and calls back once.
		if(m_StateTimer.Active)
		{
			m_StateTimer.Time += Time.deltaTime;
			if(m_StateTimer.Time > 1.0f)
			{
				m_StateTimer.Active = false;
				m_SceneManager.OnCallBackBallDead();
			}
		}
	}

	// ePS_USER_CONTROL_WAIT
	void OnEnterUserControlWait()
	{
		m_StateTimer.Active = true;
	}

	void OnFUpdateUserControlWait()
	{
		if(m_StateTimer.Active)
		{
			// While the manager reports a user-control reset, the time stays at 0, so the wait
			// restarts with each report. Once g_UserControlWaitTime passes without a reset, a
			// runner home with outs other than 3 starts scoring; otherwise the manager's callback
			// runs.
			if(m_SceneManager.m_HDLSceneManager.IsUserControlTimeReset())
			{
				m_StateTimer.Time = 0.0f;
			}else{
				m_StateTimer.Time += Time.deltaTime;
				
				if(m_StateTimer.Time > GlobalData.g_UserControlWaitTime)
				{
					m_StateTimer.Active = false;
					
					if(m_SceneManager.m_HDLSceneManager.GetHomeInRunnerCount() != 0 && m_SceneManager.m_HDLSceneManager.GetOutCount() != 3)
					{
						// 주자가 Home에 들어왔기 때문에 득점체크..
						m_SceneManager.StartScore();
					}else{
						m_SceneManager.OnCallBackUserControlWait();
					}
				}
			}
		}
	}

	// ePS_VISUAL
	void OnEnterVisual()
	{
		m_StateTimer.Active = true;
		m_SceneManager.OnEnterVisual();
	}

	void OnFUpdateVisual()
	{
		// Unlike the 5-second states above, this one deactivates the timer before its callback, so
		// the callback fires only once whether by click or by timeout.
		if(m_StateTimer.Active)
		{
			if(Input.GetMouseButtonUp(0))
			{
				m_StateTimer.Active = false;
				m_SceneManager.OnCallBackVisual();
			}
			else
			{
				m_StateTimer.Time += Time.deltaTime;

				if(m_StateTimer.Time > 5.0f)
				{
					m_StateTimer.Active = false;
					m_SceneManager.OnCallBackVisual();
				}
			}
		}
	}

	// CalcPitching
	void OnEnterCalcPitching()
	{
		// Entry-only states: there is no per-frame or exit work for them here.
		m_SceneManager.OnEnterCalcPitching();
	}

	// CalcOut
	void OnEnterCalcOut()
	{
		m_SceneManager.OnEnterCalcOut();
	}

	void OnEnterTurnEnd()
	{
		// The turn ends after g_TurnEndTime, with a single callback; leaving the state calls the
		// manager's OnLeaveTurnEnd.
		m_StateTimer.Active = true;
		
		m_SceneManager.OnEnterTurnEnd();
	}

	void OnExitTurnEnd()
	{
		m_SceneManager.OnLeaveTurnEnd();
	}

	void OnFUpdateTurnEnd()
	{
		if (m_StateTimer.Active) {
			
			m_StateTimer.Time += Time.deltaTime;

			if(m_StateTimer.Time > GlobalData.g_TurnEndTime)
			{
				m_StateTimer.Active = false;
				m_SceneManager.OnCallBackTurnEnd();
			}
		}
	}

	void OnEnterGameResult()
	{
		m_SceneManager.OnEnterGameResult();
	}

	void OnFUpdateGameResult()
	{
		// This state has no timeout and waits for a click. League mode pushes the post-season or
		// league result scene, and network battle pushes its result scene. Otherwise, in-game data
		// is deleted, team stamina is restored and written, the single-play menu is pushed, card
		// stamina is restored and today's record is cleared.
		if(Input.GetMouseButtonUp(0))
		{
            if (GlobalData.g_bLeagueMode) {

							if (GlobalData.GetLevelManager ().m_GameDataStorage.m_LeagueData.m_PostSeasion) {
									GlobalData.GetLevelManager ().PushScene (GameScene.PostSeasonMatchResultScene, true);
							} else {
									GlobalData.GetLevelManager ().PushScene (GameScene.LeagueMatchResultScene, true);
							}
								
            }
			else if(GlobalData.g_bNetworkBattleMode)
			{
				GlobalData.GetLevelManager().PushScene(GameScene.Network_BattleModeResultScene, true);
			}
            else {
				GlobalData.GetLevelManager().m_GameDataStorage.DeleteOnGameData();
				
				// 팀 전체 선수 체력 만땅을 만든다.
				GlobalData.GetLevelManager().m_GameDataStorage.TeamPlayerFullStamina();	
				GlobalData.GetLevelManager().m_GameDataStorage.WriteTeamPlayerData();

				GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene, true);
            
				//글로벌 체력 만땅
				GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.MyteamCardPlayerDataFullStamina();	

				GlobalData.GetLevelManager().m_GameDataStorage.LeagueTeamPlayerClearTodayRecord();	//오늘 받은 선수경험치양을 없앤다.
            
	            GlobalData.GetLevelManager().m_bShortcutAnimaition = false;
            }
		}
	}

	// ePS_TURN_END_WAIT
	void OnEnterBuntOut()
	{
		m_StateTimer.Active = true;
	}

	void OnFUpdateBuntOut()
	{
		// From 0.8 s on, the OUT result is set on every frame; at 1.5 s the timer stops and the
		// callback runs once. For example, at 1.0 s only the result is showing.
		if(m_StateTimer.Active)
		{
			m_StateTimer.Time += Time.deltaTime;

			if(m_StateTimer.Time > 0.8f)
			{
				m_SceneManager.m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_OUT);
			}

			if(m_StateTimer.Time > 1.5f)
			{
				m_StateTimer.Active = false;

				m_SceneManager.OnCallBackBuntOut();
			}
		}
	}

	// ePS_GROUND
	void OnEnterGround()
	{
		// Same click-or-5-second rule as the other waiting states.
		m_SceneManager.OnEnterGround();
		m_StateTimer.Active = true;
		m_LastCount = -1;
	}

	void OnExitGround()
	{
		m_StateTimer.Active = false;
		m_SceneManager.OnExitLineUp();
	}

	void OnFUpdateGround()
	{
		if(Input.GetMouseButtonUp(0))
		{
			m_SceneManager.OnCallBackGround();
		}
		else
		{
			m_StateTimer.Time += Time.deltaTime;
			if(m_StateTimer.Time > 5.0f)
			{
				m_SceneManager.OnCallBackGround();
			}
		}
	}

	// OnEnterDeadBall
	void OnEnterDeadBall()
	{
		// The thrown ball is removed before the manager's entry hook, and the timer then starts.
		GlobalData.DestroyPitcherThrowBall();

		GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_HITBYPITCH);

		m_SceneManager.OnEnterDeadBall();
		m_StateTimer.Active = true;
	}

	void OnFUpdateDeadBall()
	{
		// No click skips this state: only 5 s of time ends it. The timer is never deactivated
		// here, so the callback repeats on each frame the state stays current.
		m_StateTimer.Time += Time.deltaTime;
		if(m_StateTimer.Time > 5.0f)
		{
			m_SceneManager.OnCallBackDeadBall();
		}
	}

	void OnExitDeadBall()
	{
			
	}

	void OnEnterHomeRunScene()
	{
		// Entry and exit are handed to the manager; this state has no per-frame work.
		m_SceneManager.OnEnterHomeRunScene();
	}

	void OnExitHomeRunScene()
	{
		m_SceneManager.OnExitHomeRunScene();
	}

	void OnFUpdateHomeRunScene()
	{

	}
}
