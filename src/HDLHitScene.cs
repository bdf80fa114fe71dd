/*
 * Runs one batter-versus-pitcher encounter in a baseball game scene, from player admission through
 * the pitch, the swing or bunt, and the camera and UI work that follows. A scene state object
 * calls the Start*, OnEnter*, OnExit* and OnCallBack* methods as the phase changes, and most
 * callbacks forward to the scene manager, which keeps counts, scores and base running. Each pitch
 * is a spline built from a release point toward a target, taken either from the user's pitch
 * indicator or from AI rules read from the global constant table. Batter contact becomes a hit
 * ball from two angles and a force, which HOG rules may adjust or replace from two prepared lists.
 * Start must run first, since it finds the scene objects, fills those lists and calls Initialize.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Scene controller for the hit scene. Fields filled during a pitch, such as the spline, ball data,
/// throw force and release grade, are shared by the build, swing and hit methods. Their order is
/// fixed: StartThrowMotion builds the ball, OnThrowByMotion rebuilds the spline at release and
/// decides the AI swing, and the hit methods then read those results.
/// </summary>
public class HDLHitScene : ClassObject
{
	/// <summary>
	/// Target of the current pitch. User pitches take it from the pitch indicator plus a random
	/// scatter, and AI pitches from the course rules. The aiming helper m_THPoint looks at this
	/// point when a spline is built.
	/// </summary>
	public Vector3 m_PitchPos = Vector3.zero;
	/// <summary>
	/// End point of the pitch as used by the strike-zone checks, the AI swing-case choice and the
	/// auto-tracking target. Whatever sets it must do so before those checks run.
	/// </summary>
	public Vector3 m_PitchFinalPos = Vector3.zero;
	public Vector3 m_PitchHalfPos = Vector3.zero;
	/// <summary>
	/// Point on the pitch spline at the ball data's zero time. It is refreshed whenever
	/// BuildAndCalcBall, AIBuildAndCalcBall or BuildNewSpline builds a spline.
	/// </summary>
	public Vector3 m_PitchZeroPos = Vector3.zero;
	/// <summary>
	/// Auto-tracking start point, set by CalcAIAutoTracking to the vertical centre of the strike
	/// zone at x 0.
	/// </summary>
	public Vector3 m_AutoTrackingStartPos = Vector3.zero;
	/// <summary>
	/// Auto-tracking goal: m_PitchFinalPos plus a random square offset whose half-width depends on
	/// the release grade.
	/// </summary>
	public Vector3 m_AutoTrackingTargetPos = Vector3.zero;
	/// <summary>
	/// Auto-tracking point that the AI swing and AI bunt use in place of the user's hit indicator.
	/// CalcAIAutoTracking resets it to the start point.
	/// </summary>
	public Vector3 m_AutoTrackingCurrPos = Vector3.zero;
	/// <summary>
	/// Pitch gauge value stored by SetPitchTiming. StartThrowMotion widens the pitch scatter square
	/// by 2 × FRange × this value, so 0 gives the narrowest spread, a square of side FRange.
	/// </summary>
	private float m_PitchGaugeScaleValue = 1.0f;
	
	//camera
	public HDLSCameraManager	m_CameraManager;	
	
	/// <summary>
	/// Scene manager that owns counts, scores, runners, menus and delayed calls; most callbacks
	/// here forward to it.
	/// </summary>
	public HDLSceneManager		m_HDLSceneManager;
	/// <summary>
	/// Created in Initialize. Every phase change goes through SetSceneState, and isHit on it blocks
	/// a second hit or bunt on the same pitch.
	/// </summary>
	public HDLSceneState		m_SceneState;	
	public AIPlayer			m_PlayerPitcher;
	public AIPlayer			m_PlayerBatter;
	public AIPlayer			m_PlayerCatcher;
	public AIPlayer			m_PlayerJudge;
	/// <summary>
	/// Created in Initialize with this object as owner and handed to the camera manager and the
	/// game UI manager.
	/// </summary>
	public HDLSceneUI		m_SceneUI;	
	
	/// <summary>
	/// Guard so that Initialize creates its objects only once.
	/// </summary>
	private bool				m_bInit				= false;
	/// <summary>
	/// Ball data for the current pitch type, fetched by the build methods and read again by
	/// BuildNewSpline at release.
	/// </summary>
	private BALLDATA			m_BallData;
	
	[HideInInspector]
	public float				m_fSecPrtMeter;				
	[HideInInspector]
	public Spline				m_Spline;
	[HideInInspector]
	public s_LevelManager		LEVEL_MANAGER = null;
	
	/// <summary>
	/// Helper object placed at the spline start and turned to look at m_PitchPos; its rotation is
	/// copied onto the spline.
	/// </summary>
	private GameObject			m_THPoint;				
	/// <summary>
	/// Marker that is shown when a pitch is released with a perfect grade. It is hidden at Start
	/// and positioned by SetPitcherReleaseStatePos.
	/// </summary>
	private GameObject			m_PitcherReleaseState;
	/// <summary>
	/// Found and hidden in Start.
	/// </summary>
	private GameObject			m_DeadCollider;
	
	/// <summary>
	/// Set when OnHitAI takes its swing. It is cleared in StartThrowMotion in pitcher play, so
	/// OnHitAI acts at most once per pitch there.
	/// </summary>
	private bool				m_bAIHit			= false;
	/// <summary>
	/// Tool toggle. When set, OnHitByMotion skips the timing-window check and replaces the computed
	/// hit with fixed values.
	/// </summary>
	private bool				m_bAutoHit			= false;
	/// <summary>
	/// Tool toggle that chooses the fixed home-run values when auto-hit is on.
	/// </summary>
	private bool				m_bAutoHomeRun			= false;
	/// <summary>
	/// Tool toggle that makes the AI pitch aim at a fixed point instead of using course rules.
	/// </summary>
	private bool				m_bStrikeHit			= false;
	/// <summary>
	/// Tool toggle that makes OnHitAI send the ball with one fixed set of hit values.
	/// </summary>
	private bool				m_bAICodeHit			= false;
	
	public	BPLAYER_COURSE			m_SelectedCourse;

	/// <summary>
	/// Ball type of the current pitch. Pitcher play takes it from the predict number and AI pitches
	/// from the pitcher card. BuildAndCalcBall may replace it with the first ball data entry when
	/// the id has no data.
	/// </summary>
	public int				m_currBallTypeID;
	public Vector2				m_ContactBoxPos;
	/// <summary>
	/// Throw force returned through the out argument of GameRule.CalcBallSpeed and fed into every
	/// hit power calculation.
	/// </summary>
	private float				m_fThrowForce;
	/// <summary>
	/// Tracking speed from GameRule.GetAutoTrackingSpeed, based on the batter's contact rating
	/// against the pitcher's throwing hand.
	/// </summary>
	public float				m_fAutoTrackingSpeed;
	
	/// <summary>
	/// AI hit time chosen by CalcAIHitTimming for each released pitch.
	/// </summary>
	public float				m_fAIHitTime;
	/// <summary>
	/// AI swing decision, cleared and rolled again by CalcAISwing at every release. OnHitAI does
	/// nothing while it is false.
	/// </summary>
	public bool					m_bAISwing;
	/// <summary>
	/// AI bunt decision made by CalcAIBuntProcess. It is passed to ActiveSteal, and
	/// StartThrowMotion starts a bunt when it is set.
	/// </summary>
	public bool					m_bAIProcessBunt;

	/// <summary>
	/// Ball quality force interpolated from the pitcher's rating for the ball type and used in hit
	/// power.
	/// </summary>
	private float				m_fBallQualityForce;
	/// <summary>
	/// True from a bunt start until Update turns it into a bunt hit or a release or move-off
	/// cancels it.
	/// </summary>
	private bool				m_bIsBuntStart		= false;
	/// <summary>
	/// Set by a right-stick press that passed the tutorial and popup gates. A release acts only
	/// while it is set.
	/// </summary>
	private bool				m_bRStickPressed	= false;	
	/// <summary>
	/// Release grade of the current pitch. It selects scatter radii, hit timing, tracking range and
	/// AI swing tables.
	/// </summary>
	private	BPLAYER_PITCH_RELEASE		m_PitcherRelease;
	/// <summary>
	/// HD ball object created by PlayHDAnmation.
	/// </summary>
	public GameObject			m_HDBall;
	/// <summary>
	/// Dead-ball result of the current pitch. While set, OnHitByMotion, OnBuntByMotion, OnBuntByAI
	/// and OnHitAI return at once.
	/// </summary>
	public bool					m_bDeadBall			= false;			
	
	/// <summary>
	/// Countdown in seconds. Each time it passes zero, Update records one hand-play mission entry
	/// and restarts it at 60.
	/// </summary>
	private float				m_HandPlayStartTime	= 60.0f;
	
	/// <summary>
	/// HOG entries for user hits, filled by PreparePositiveData. Each entry is removed when it is
	/// used.
	/// </summary>
	private List<HOG_POSITIVE_DATA>		m_HOGPositiveListPlayer;
	/// <summary>
	/// HOG entries for AI hits, built and used the same way as the player list.
	/// </summary>
	private List<HOG_POSITIVE_DATA>		m_HOGPositiveListAI;
	/// <summary>
	/// Last stretch motion given to the batter. GetBatterStrechMotion advances it in a cycle.
	/// </summary>
	private PLAYER_MOTION_TYPE			m_Batter_Strech_Motion	= PLAYER_MOTION_TYPE.ePMT_B_STRETCH;	

	//Global Const
	private BGlobalConstTBL						m_GlobalConstTBL;

	/// <summary>
	/// Clears the press flag, so a later release is ignored until a new press passes the gates.
	/// </summary>
	public void ResetStickPressed() { m_bRStickPressed = false; }

	/// <summary>
	/// Puts the release marker at the pitcher's position with a fixed height, larger and higher for
	/// the batter's view than for the pitcher's. It does nothing while no pitcher is set.
	/// </summary>
	public void SetPitcherReleaseStatePos(bool bPlaytypeBatter) 
	{
		if( null != m_PlayerPitcher )
		{
			Vector3 pos = m_PlayerPitcher.GetGameObject().transform.position;
			Vector3 scale;
			if( bPlaytypeBatter )
			{
				pos.y = 2.7f;
				scale = new Vector3 (0.7f,0.7f,0.07f);
			}
			else
			{
				pos.y = 2.3f;
				scale = new Vector3 (0.35f,0.35f,0.03f);
			}
			m_PitcherReleaseState.transform.position = pos;
			m_PitcherReleaseState.transform.localScale = scale;
		}
	}
	
	/// <summary>
	/// Cleared before each new throw and before each dead-ball check, so a dead-ball result never
	/// carries over to the next pitch.
	/// </summary>
	private void ClearDeadBallStatus()
	{
		m_bDeadBall = false;
	}
	public bool CheckDeadBall() { return m_bDeadBall; }
	
	/// <summary>
	/// Fixed point returned for dead-ball handling, not derived from the pitch.
	/// </summary>
	public Vector3 GetDeadBallPos() { return new Vector3( 0.0f, 0.0f, 0.4f ); } 
	
	public void DeactivePitcherReleaseState() { m_PitcherReleaseState.SetActive( false ); }
	
	public override int GetClassType()
	{
		return (int)CLASS_OBJECT.eCO_HDL_HITSCENE;
	}
	
	/// <summary>
	/// Builds the two HOG lists used once per scene, five entries each. Each entry holds three
	/// numbers that later replace a hit's angle values and force. A 50% roll picks each mirrored
	/// variant, which mostly differ by the sign of the second number. The two home-run entries get
	/// random values from fixed ranges.
	/// </summary>
	private void PreparePositiveData()
	{
		m_HOGPositiveListPlayer	= new List<HOG_POSITIVE_DATA>();
		m_HOGPositiveListAI		= new List<HOG_POSITIVE_DATA>();

		// Each coin flip keeps one of two mirrored entries, so the ball is sent to one side or the
		// other with equal chance.
		if( Utility.CheckRandomPer100(50.0f) )
			m_HOGPositiveListAI.Add( new HOG_POSITIVE_DATA( HOG_POSITIVE_TYPE.eHPT_FOUL, 12.60208f, 45.52319f, 400.9734f ) );
		else
			m_HOGPositiveListAI.Add( new HOG_POSITIVE_DATA( HOG_POSITIVE_TYPE.eHPT_FOUL, 11.60208f, -45.52319f, 400.9734f ) );
		
		if( Utility.CheckRandomPer100(50.0f) )
			m_HOGPositiveListAI.Add( new HOG_POSITIVE_DATA( HOG_POSITIVE_TYPE.eHPT_DEFENSE_CATCH, 5.54152f, 17.279705f, 332.662f ) );
		else
			m_HOGPositiveListAI.Add( new HOG_POSITIVE_DATA( HOG_POSITIVE_TYPE.eHPT_DEFENSE_CATCH, 5.54152f, -17.279705f, 332.662f ) );
		
		// Both double-out entries are kept, one for each side, so two such AI results are
		// available per scene.
		m_HOGPositiveListAI.Add( new HOG_POSITIVE_DATA( HOG_POSITIVE_TYPE.eHPT_DOUBLE_OUT, 3.0f, -5.279706f, 240.662f ) );
		m_HOGPositiveListAI.Add( new HOG_POSITIVE_DATA( HOG_POSITIVE_TYPE.eHPT_DOUBLE_OUT, 3.0f, 5.279706f, 240.662f ) );
		
		if( Utility.CheckRandomPer100(50.0f) )
			m_HOGPositiveListAI.Add( new HOG_POSITIVE_DATA( HOG_POSITIVE_TYPE.eHPT_SLIDING_CATCH, 10.14903f, -44.03758f, 263.0362f ) );
		else
			m_HOGPositiveListAI.Add( new HOG_POSITIVE_DATA( HOG_POSITIVE_TYPE.eHPT_SLIDING_CATCH, 10.14903f, 44.03758f, 263.0362f ) );

		if( Utility.CheckRandomPer100(50.0f) )
			m_HOGPositiveListPlayer.Add( new HOG_POSITIVE_DATA( HOG_POSITIVE_TYPE.eHPT_FAIR, 10.60208f, 44.82319f, 400.9734f ) );
		else
			m_HOGPositiveListPlayer.Add( new HOG_POSITIVE_DATA( HOG_POSITIVE_TYPE.eHPT_FAIR, 9.60208f, -44.72319f, 400.9734f ) );
		
		if( Utility.CheckRandomPer100(50.0f) )
			m_HOGPositiveListPlayer.Add( new HOG_POSITIVE_DATA( HOG_POSITIVE_TYPE.eHPT_SLIDING_CATCH, 10.14903f, -44.03758f, 263.0362f ) );
		else
			m_HOGPositiveListPlayer.Add( new HOG_POSITIVE_DATA( HOG_POSITIVE_TYPE.eHPT_SLIDING_CATCH, 10.14903f, 44.03758f, 263.0362f ) );
		
		if( Utility.CheckRandomPer100(50.0f) )
			m_HOGPositiveListPlayer.Add( new HOG_POSITIVE_DATA( HOG_POSITIVE_TYPE.eHPT_DEFENSE_CATCH, 5.54152f, 17.279705f, 332.662f ) );
		else
			m_HOGPositiveListPlayer.Add( new HOG_POSITIVE_DATA( HOG_POSITIVE_TYPE.eHPT_SLIDING_CATCH, 5.54152f, -17.279705f, 332.662f ) );

		// Home-run entries draw the first value from 35 to 40 and the second from -40 to 40 each
		// time the lists are prepared, so no two scenes send the same home run.
		m_HOGPositiveListPlayer.Add( new HOG_POSITIVE_DATA( HOG_POSITIVE_TYPE.eHPT_HOME_RUN, UnityEngine.Random.Range(35.0f,40.0f),
			UnityEngine.Random.Range(-40.0f,40.0f), 340.662f ) );
		
		m_HOGPositiveListPlayer.Add( new HOG_POSITIVE_DATA( HOG_POSITIVE_TYPE.eHPT_HOME_RUN, UnityEngine.Random.Range(35.0f,40.0f),
			UnityEngine.Random.Range(-40.0f,40.0f), 340.662f ) );
		
	}
	
	/// <summary>
	/// Takes the first player-list entry of the given type and removes it, so a type runs out after
	/// its entries are used. Returns false when none is left.
	/// </summary>
	private bool FindHOGPositiveDataPlayer( HOG_POSITIVE_TYPE type, out HOG_POSITIVE_DATA PositiveData )
	{
		for( int i = 0; i < m_HOGPositiveListPlayer.Count; ++i )
		{
			if( m_HOGPositiveListPlayer[i].type == type )
			{
				PositiveData = m_HOGPositiveListPlayer[i];
				m_HOGPositiveListPlayer.RemoveAt(i);
				
				return true;	
			}
		}
		
		// Placeholder for the out argument only; callers use the data only when the result is
		// true.
		PositiveData = new HOG_POSITIVE_DATA( HOG_POSITIVE_TYPE.eHPT_HOME_RUN, 0.0f, 0.0f, 0.0f );
		
		return false;	
	}

	/// <summary>
	/// Same search as the player version over the AI list. It also removes the entry it returns.
	/// </summary>
	private bool FindHOGPositiveDataAI( HOG_POSITIVE_TYPE type, out HOG_POSITIVE_DATA PositiveData )
	{
		for( int i = 0; i < m_HOGPositiveListAI.Count; ++i )
		{
			if( m_HOGPositiveListAI[i].type == type )
			{
				PositiveData = m_HOGPositiveListAI[i];
				m_HOGPositiveListAI.RemoveAt(i);
				
				return true;	
			}
		}
		
		PositiveData = new HOG_POSITIVE_DATA( HOG_POSITIVE_TYPE.eHPT_HOME_RUN, 0.0f, 0.0f, 0.0f );
		
		return false;	
	}
	
	/// <summary>
	/// Removes and returns a random player-list entry. Returns false with a placeholder when the
	/// list is empty.
	/// </summary>
	private bool GetRandomHOGPositiveDataPlayer( out HOG_POSITIVE_DATA PositiveData )
	{
		if( m_HOGPositiveListPlayer.Count <= 0 )
		{
			PositiveData = new HOG_POSITIVE_DATA( HOG_POSITIVE_TYPE.eHPT_HOME_RUN, 0.0f, 0.0f, 0.0f );
			
			return false;
		}
		
		int RandomIndex = UnityEngine.Random.Range( 0, m_HOGPositiveListPlayer.Count - 1 );
		
		PositiveData = m_HOGPositiveListPlayer[RandomIndex];
		m_HOGPositiveListPlayer.RemoveAt( RandomIndex );
		
		return true;
	}

	/// <summary>
	/// Random removal from the AI list, with the same empty-list rule as the player version.
	/// </summary>
	private bool GetRandomHOGPositiveDataAI( out HOG_POSITIVE_DATA PositiveData )
	{
		if( m_HOGPositiveListAI.Count <= 0 )
		{
			PositiveData = new HOG_POSITIVE_DATA( HOG_POSITIVE_TYPE.eHPT_HOME_RUN, 0.0f, 0.0f, 0.0f );
			
			return false;
		}
		
		int RandomIndex = UnityEngine.Random.Range( 0, m_HOGPositiveListAI.Count - 1 );
		
		PositiveData = m_HOGPositiveListAI[RandomIndex];
		m_HOGPositiveListAI.RemoveAt( RandomIndex );
		
		return true;
	}	
	
	/// <summary>
	/// Unity entry point. The three scene objects must exist, since SetActive is called on each
	/// Find result without a check. The HOG lists are built before Initialize sets up the state, UI
	/// and table.
	/// </summary>
	public void Start()
	{
		m_THPoint = GameObject.Find ("THPoint");
		
		m_PitcherReleaseState = GameObject.Find("PitcherReleaseState");
		// Hidden until a perfect release shows it.
		m_PitcherReleaseState.SetActive(false);
		
		m_DeadCollider = GameObject.Find( "DEAD_COLLIDER" );
		m_DeadCollider.SetActive( false );

		PreparePositiveData();
		Initialize();
	}

	/// <summary>
	/// Forwards the play type to the scene UI only; the scene manager keeps its own m_PlayType,
	/// which the branches here read.
	/// </summary>
	public void SetPlayType( PLAY_SCENE_TYPE type )
	{		m_SceneUI.SetPlayType( type ); }
	
	/// <summary>
	/// Returns at once when a level manager is already set. Otherwise it finds the object named
	/// LevelManager, takes its component and registers it with GlobalData. Returns false when the
	/// object is absent.
	/// </summary>
	private bool AttachingLevelManager()
	{
		if(LEVEL_MANAGER != null) return true;
		
		GameObject go = GameObject.Find("LevelManager");
		if(go != null)
		{
			LEVEL_MANAGER = go.GetComponent<s_LevelManager>();
			
			GlobalData.SetLevelManager(LEVEL_MANAGER);
			
			return true;
		}
		
		return false;
	}
	
	public BPlayerCardBaseInfo GetBatterBaseInfo() { return m_PlayerBatter.GetCardBaseInfo(); }

	public int GetCurrBallTypeID()                                         { return m_currBallTypeID; }

	public void SetPlayGame() { m_HDLSceneManager.SetPlayGame(); }
	
	public void SetPitchRelease( BPLAYER_PITCH_RELEASE pitch ) { m_PitcherRelease = pitch; }

	/// <summary>
	/// Stores the gauge value that later widens or narrows the user pitch scatter in
	/// StartThrowMotion.
	/// </summary>
	public void SetPitchTiming( float fValue )
	{
		m_PitchGaugeScaleValue = fValue;
	}
	
	public float GetPitchTimming()
	{
		return m_PitchGaugeScaleValue;
	}
	
	/// <summary>
	/// Moves to the pitching command state and switches the UI to throw mode: pitch group and
	/// perfect button on, player info off, left stick centred.
	/// </summary>
	public void SetActiveThrowTiming()
	{
		m_SceneUI.ShowPitchGroup( true );
		
		m_SceneState.SetSceneState( (int)HDLS_BASESET.HDLS_PITCHING_COMMAND );
		m_SceneUI.ShowPerfectButton( true );
		m_SceneUI.SetRStickTexture( eRSTICK_TYPE.eRT_PITCHING_THROW );
		
		m_SceneUI.ShowPlayerInfoGroup( false );
		
		m_SceneUI.LStickCenterPosition();
		m_SceneUI.SetLStickTexture( eRSTICK_TYPE.eRT_NORMAL );
		
		// Help text depends on the batter's lineup index. Index 0 shows the first hint. Later
		// indices hide the earlier hints and show the next ones, with the check-button hint added
		// only when runners are on base.
		int nBatterLineup = m_PlayerBatter.m_AIManager.m_AttackTeam.GetBatterCurrLineUP( m_PlayerBatter );
		if( 0 == nBatterLineup )
		{
			HELP_TEXT_TYPE[] helpTexts ={HELP_TEXT_TYPE.ePitcher_Select_Course};
			m_SceneUI.DisplayHelpText( helpTexts, nBatterLineup );
		}
		else
		{
			m_SceneUI.DisableDisplayText( HELP_TEXT_TYPE.ePitcher_Select_Course, nBatterLineup );
			m_SceneUI.DisableDisplayText( HELP_TEXT_TYPE.ePitcher_Check_Button, nBatterLineup );
			if( 2 <= nBatterLineup )
			{
				m_SceneUI.DisableDisplayText( HELP_TEXT_TYPE.ePitcher_Health_Speed, nBatterLineup );
				m_SceneUI.DisableDisplayText( HELP_TEXT_TYPE.ePitcher_Check_Button, nBatterLineup );
			}
			if( 0 == m_PlayerBatter.m_AIManager.m_BaseRunnerManager.GetBaseRunnerCount() )
			{
				HELP_TEXT_TYPE[] helpTexts ={HELP_TEXT_TYPE.ePitcher_Health_Speed};
				m_SceneUI.DisplayHelpText( helpTexts, nBatterLineup );
			}
			else
			{
				HELP_TEXT_TYPE[] helpTexts ={HELP_TEXT_TYPE.ePitcher_Health_Speed,HELP_TEXT_TYPE.ePitcher_Check_Button};
				m_SceneUI.DisplayHelpText( helpTexts, nBatterLineup );
			}
		}
	}
	
	/// <summary>
	/// In pitcher play the AI bunt decision is recomputed before ActiveSteal, so the steal logic
	/// gets the flag for this pitch and not the last one.
	/// </summary>
	public void SetActiveThrowMotion()
	{
		if( m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER )	CalcAIBuntProcess();	
				
		m_HDLSceneManager.ActiveSteal( m_bAIProcessBunt );
		m_SceneState.SetSceneState( (int)HDLS_BASESET.HDLS_PITCHING_COMMAND_DONE );
	}
	
	public void ApplyPlayerDataToPredictGroup()
	{
		m_SceneUI.ApplyPlayerDataToPredictGroup(m_PlayerPitcher.GetCardBaseInfo());
	}
	
	public BPLAYER_PITCH_RELEASE GetCurPitchRelease() { return m_PitcherRelease; }

	/// <summary>
	/// Runs once, guarded by m_bInit. It attaches the level manager, then creates the state, camera
	/// manager and scene UI in that order and wires the UI into the camera and game UI managers. It
	/// then enters the INITIALIZE state and finally loads the global constant table that the AI
	/// methods read. LEVEL_MANAGER is used without a null check, so the level manager must have
	/// been found.
	/// </summary>
	public void Initialize()
	{
		if( false == m_bInit )
		{
			//levelmanager
			if( false == AttachingLevelManager()) Debug.Log("Attaching Level Manager Failed!!");
			
			
			//state
			m_SceneState = new HDLSceneState();
			// Passes this object as owner, so the state object can call back into the phase
			// methods.
			if( false == m_SceneState.Initialize( this ) ) Debug.LogError("PitcherLocalSceneState.Initialize() FAILED!!");
			
			//camera
			m_CameraManager = new HDLSCameraManager();
			m_CameraManager.Start();
			
			//scene ui
			m_SceneUI = new HDLSceneUI();
			// No parent object is given; the UI is tied only to this scene.
			if( false == m_SceneUI.Initialize( null, this ) ) Debug.LogError("sceneUI.Initialize() FAILED!!");
			
			//camera manager
			m_CameraManager.SetSceneUI( m_SceneUI );
			
			//game ui manager
			LEVEL_MANAGER.m_GameUIManager.SetSceneUI( m_SceneUI );
			
			// Entering INITIALIZE happens after the UI exists, since the state's enter handling
			// may use it.
			m_SceneState.SetSceneState( (int)HDLS_BASESET.HDLS_INITIALIZE );
			m_SceneUI.ShowGameUI( false );

			// AI pitching, swing, bunt and tracking rules all read this table, so they need
			// Initialize to have finished.
			m_GlobalConstTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_GLOBAL_CONST_TBL) as BGlobalConstTBL;

			m_bInit = true;
		}
	}
	
	public void StartGround() { m_SceneState.SetSceneState( (int)HDLS_BASESET.HDLS_GROUND ); }
	public void StartLineUp() { m_SceneState.SetSceneState( (int)HDLS_BASESET.HDLS_LINEUP ); }	
	/// <summary>
	/// Sets the admission state and then picks the mirrored start camera for a left-handed batter.
	/// Broadcast extras are turned off afterwards.
	/// </summary>
	public void StartBatterAdmission() 
	{ 
		m_SceneState.SetSceneState( (int)HDLS_BASESET.HDLS_BATTERADMISSION ); 
		
		if( m_PlayerBatter.IsLeftHitter() ) m_CameraManager.ActiveCamera(eCameraType.eCT_BATTERSTARTCAMERAL);
		else m_CameraManager.ActiveCamera(eCameraType.eCT_BATTERSTARTCAMERA);

		DeActiveBroadcastCamera();
	}
	/// <summary>
	/// Pitcher admission uses one start camera regardless of hands and also turns broadcast extras
	/// off.
	/// </summary>
	public void StartPitcherAdmission() 
	{ 
		m_SceneState.SetSceneState( (int)HDLS_BASESET.HDLS_PITCHERADMISSION ); 
		
		m_CameraManager.ActiveCamera(eCameraType.eCT_PITCHERSTARTCAMERA);

		DeActiveBroadcastCamera();
	}
	public void StartScore() { m_SceneState.SetSceneState( (int)HDLS_BASESET.HDLS_SCORE ); }
	/// <summary>
	/// Moves to BATTING_PLAY, in which OnRunButton toggles steals. It hides the ball picker and
	/// shows the batter's ready stick. The hint logic follows the same lineup pattern as the
	/// pitching hints.
	/// </summary>
	public void StartStealBase() { m_SceneState.SetSceneState( (int)HDLS_BASESET.HDLS_BATTING_PLAY ); 

		m_SceneUI.SetActiveBallPicker( false, Vector2.zero );
		m_SceneUI.SetRStickTexture( eRSTICK_TYPE.eRT_BATTING_READY );
		m_SceneUI.ShowPlayerInfoGroup( true );
				
		// Lineup 0 shows the ready hint. Later batters hide the ready and base hints, and from
		// index 2 also the change-batter and steal hints. They then show change-batter, with the
		// steal hint added only when runners are on base.
		int nBatterLineup = m_PlayerBatter.m_AIManager.m_AttackTeam.GetBatterCurrLineUP( m_PlayerBatter );
		if( 0 == nBatterLineup )
		{
			HELP_TEXT_TYPE[] helpTexts ={HELP_TEXT_TYPE.eBatter_ReadyButton_Press};
			m_SceneUI.DisplayHelpText( helpTexts, nBatterLineup );
		}
		else
		{
			m_SceneUI.DisableDisplayText( HELP_TEXT_TYPE.eBatter_ReadyButton_Press, nBatterLineup );
			m_SceneUI.DisableDisplayText( HELP_TEXT_TYPE.eBatter_BaseButton, nBatterLineup );
			if( 2 <= nBatterLineup)
			{
				m_SceneUI.DisableDisplayText( HELP_TEXT_TYPE.eBatter_Menu_Change_Batter, nBatterLineup );
				m_SceneUI.DisableDisplayText( HELP_TEXT_TYPE.eBatter_StealBase, nBatterLineup );
			}
			if( 0 == m_PlayerBatter.m_AIManager.m_BaseRunnerManager.GetBaseRunnerCount() )
			{
				HELP_TEXT_TYPE[] helpTexts ={HELP_TEXT_TYPE.eBatter_Menu_Change_Batter};
				m_SceneUI.DisplayHelpText( helpTexts, nBatterLineup );
			}
			else
			{
				HELP_TEXT_TYPE[] helpTexts ={HELP_TEXT_TYPE.eBatter_Menu_Change_Batter,HELP_TEXT_TYPE.eBatter_StealBase};
				m_SceneUI.DisplayHelpText( helpTexts, nBatterLineup );
			}
		}
	}
	/// <summary>
	/// Moves to BATTING_STELLTHROW; a right-stick release in this state calls SetThrowMotion in
	/// batter play.
	/// </summary>
	public void StartPrediction() 
	{ 
		m_SceneState.SetSceneState( (int)HDLS_BASESET.HDLS_BATTING_STELLTHROW ); 
		m_SceneUI.SetActiveBallPicker( false, Vector2.zero );
	}
	/// <summary>
	/// Moves to PREPARATION, in which a pitcher-play right-stick release is ignored, and puts the
	/// ball-type selection texture on the left stick.
	/// </summary>
	public void StartPrepare() 
	{ 
		m_SceneState.SetSceneState( (int)HDLS_BASESET.HDLS_PREPARATION ); 
		m_SceneUI.SetLStickTexture( eRSTICK_TYPE.eRT_PITCHING_SELECT );

		m_SceneUI.ShowPlayerInfoGroup( true );

		// Lineup 0 shows the ball-type hint. Later batters hide the ball-type and auto-defence
		// hints, hide the change-pitcher hint at index 2, and then show the change-pitcher hint.
		int nBatterLineup = m_PlayerBatter.m_AIManager.m_AttackTeam.GetBatterCurrLineUP( m_PlayerBatter );
		if( 0 == nBatterLineup )
		{
			HELP_TEXT_TYPE[] helpTexts ={HELP_TEXT_TYPE.ePitcher_Select_BallType};
			m_SceneUI.DisplayHelpText( helpTexts, nBatterLineup );
		}
		else
		{
			m_SceneUI.DisableDisplayText( HELP_TEXT_TYPE.ePitcher_Select_BallType, nBatterLineup );
			m_SceneUI.DisableDisplayText( HELP_TEXT_TYPE.ePitcher_Defence_Auto, nBatterLineup );
			if( 2 == m_PlayerBatter.m_AIManager.m_AttackTeam.GetBatterCurrLineUP( m_PlayerBatter ) )
			{
				m_SceneUI.DisableDisplayText( HELP_TEXT_TYPE.ePitcher_Menu_Change_Pitcher, nBatterLineup );
			}
			HELP_TEXT_TYPE[] helpTexts ={HELP_TEXT_TYPE.ePitcher_Menu_Change_Pitcher};
			m_SceneUI.DisplayHelpText( helpTexts, nBatterLineup );
		}		
	}
	public void StartTurnEnd() { m_SceneState.SetSceneState( (int)HDLS_BASESET.HDLS_TURNEND ); }
	public void StartBallDead() { m_SceneState.SetSceneState( (int)HDLS_BASESET.HDLS_DEADBALL ); }
	public void StartHomeRunScene() { m_SceneState.SetSceneState( (int)HDLS_BASESET.HDLS_HOMERUN ); }	
	public void StartCalcPitching() { m_SceneState.SetSceneState( (int)HDLS_BASESET.HDLS_CALCPITCHING ); }
	public void StartCalcOut() { m_SceneState.SetSceneState( (int)HDLS_BASESET.HDLS_CALCOUT ); }
	public void StartChangeInning() { m_SceneState.SetSceneState( (int)HDLS_BASESET.HDLS_CHANGEINNING ); }
	public void StartGameResult() { m_SceneState.SetSceneState( (int)HDLS_BASESET.HDLS_GAMERESULT ); }
	/// <summary>
	/// Moves to RESULTWAIT unless the scene is already in one of the listed states. Those states
	/// keep their own flow, so a control wait never interrupts an inning change, pitch or out
	/// calculation, turn end, game result or bunt out.
	/// </summary>
	public void StartUserControlWait() 
	{ 
		switch( m_SceneState.GetSceneState() )
		{
		case (int)HDLS_BASESET.HDLS_CHANGEINNING: 
		case (int)HDLS_BASESET.HDLS_CALCPITCHING: 
		case (int)HDLS_BASESET.HDLS_CALCOUT:	
		case (int)HDLS_BASESET.HDLS_TURNEND:
		case (int)HDLS_BASESET.HDLS_GAMERESULT:
		case (int)HDLS_BASESET.HDLS_BUNTOUT:
			break;
		default:
			m_SceneState.SetSceneState( (int)HDLS_BASESET.HDLS_RESULTWAIT );
			break;
		}	
	}

	/// <summary>
	/// When the scene manager reports a ball status, the pitcher plays a defence-ready motion
	/// matched to the ball's left-right degree. Above 3 gives motion 1, below -3 gives motion 2,
	/// and anything between or a missing ball physics gives motion 3. For example, a degree of 10
	/// plays motion 1.
	/// </summary>
	public void OnExitThrow() 
	{ 
		if( AI_BALL_STATUS.eABS_NONE != m_HDLSceneManager.GetAIBallStatus() )
		{
			BallPhysics3 ballPhysic = GlobalData.GetBallPhysic();
			if( null == ballPhysic )
			{
				m_PlayerPitcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_3 );
			}
			else
			{
				Vector3 pos = ballPhysic.GetImpactPosition( BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT );
				float fLRValue = ballPhysic.GetLRDegree();
				if( fLRValue > 3.0f )
					m_PlayerPitcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_1 );
				else if( fLRValue < -3.0f )
					m_PlayerPitcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_2 );
				else
					m_PlayerPitcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_3 );
			}
		}
	}
	public void  StartFoulBall() { m_SceneState.SetSceneState( (int)HDLS_BASESET.HDLS_FOULBALL ); }
	public void  StartBuntOut() { m_SceneState.SetSceneState( (int)HDLS_BASESET.HDLS_BUNTOUT ); }
	
	/// <summary>
	/// Runs the manager's steal entry and saves player data, then shows the pitch zone. It picks
	/// the main camera by batter hand and refreshes the player info panels.
	/// </summary>
	public void OnEnterStealBase()
	{
		m_HDLSceneManager.OnEnterStealBase();
		m_HDLSceneManager.SavePlayerData();		
		
		m_SceneUI.OnOnffPitchZone( true );
		
		if( m_PlayerBatter.IsLeftHitter() )	ActiveMainCameraL();	
		else ActiveMainCamera();
		
		SetPlayerInfo();
	}
	
	public void OnEnterPredict()
	{
		m_HDLSceneManager.OnEnterPredict();
	}
	
	/// <summary>
	/// Plays the dead-ball reactions for batter and catcher, then shows the dead-ball result and
	/// camera, chosen by batter hand. It hides the GUI of the current play type. The right stick
	/// becomes a skip control; a release in DEADBALLWAIT then calls the dead-ball callback.
	/// </summary>
	public void OnEnterDeadBall()
	{
		m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_B_DEAD_BALL_1 );		
		m_SceneUI.SetActiveHitResult( true, HIT_RESULT_TYPE.eHRT_DEAD_BALL );
		
		m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_DEFENSE_READY_1 );
		m_SceneUI.SetActiveStrikeGauge( false );
		if( m_PlayerBatter.IsLeftHitter() ) m_CameraManager.ActiveCamera(eCameraType.eCT_DEAD_BALL1L);
		else m_CameraManager.ActiveCamera(eCameraType.eCT_DEAD_BALL1);
		
		m_SceneUI.SetActivePickerGroup( false );

		switch( m_HDLSceneManager.m_PlayType )
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
			m_SceneUI.OnOffBatterGUI( false );
			m_SceneUI.OnOffHitGauge( false, false );
			break;
		case PLAY_SCENE_TYPE.ePST_PITCHER:
			m_SceneUI.OnOffPitcherGUI( false );
			m_SceneUI.OnOffPitchBallResult( false );
			m_SceneUI.SetActivePitchZoneGroup( false );
			break;
		}

		GlobalData.GetSoundManager().StartCheerSongVolumeDecrease();

		m_SceneUI.ShowPlayerInfoGroup( false );
		m_SceneUI.SetActiveRStick( true );
		m_SceneUI.SetRStickTexture( eRSTICK_TYPE.eRT_SKIP );
		
		m_SceneUI.SetActiveStrikePicker( false );
	}
	
	public void OnCallBackBatterAdmission()
	{
		m_HDLSceneManager.OnCallBackBatterAdmission();
	}
	
	public void OnCallBackPitcherAdmission()
	{
		m_HDLSceneManager.OnCallBackPitcherAdmission();
	}
	
	/// <summary>
	/// Both manager callbacks run in this order, so finishing the score phase also ends the user
	/// control wait.
	/// </summary>
	public void OnCallBackScore()
	{
		m_HDLSceneManager.OnCallBackScore();
		m_HDLSceneManager.OnCallBackUserControlWait();
	}
	
	/// <summary>
	/// Clears every ball and picks the inning-change camera for top or bottom of the inning. The
	/// camera looks at a point one unit above the pitcher's root dummy before the manager's own
	/// visual entry runs.
	/// </summary>
	public void OnEnterVisual()
	{
		GlobalData.DestroyAllBall();
		
		if( INNING_TYPE.eIT_TOP == m_HDLSceneManager.m_InningType ) m_CameraManager.ActiveCamera(eCameraType.eCT_INNINGCHANGECAMERAL);
		else m_CameraManager.ActiveCamera(eCameraType.eCT_INNINGCHANGECAMERAR);
		
		GameObject go = m_PlayerPitcher.GetBipedLinker().FindBiped( "Root_Dummy" );
		
		m_CameraManager.SetLookAt( go, new Vector3 (0f, 1.0f, 0f) );
		
		m_HDLSceneManager.OnEnterVisual();
	}
	
	/// <summary>
	/// The manager's entry runs first, then the first home-run camera. The batter starts the
	/// home-run run, the defence shifts and all judges go to the basic motion. The minimap hides
	/// until OnExitHomeRunScene.
	/// </summary>
	public void OnEnterHomeRunScene()
	{
		m_HDLSceneManager.OnEnterHomeRunScene();
		
		m_CameraManager.ActiveCamera(eCameraType.eCT_HOMERUN_RUN1);
		
		m_PlayerBatter.InitAHomeRun();
		m_PlayerBatter.GetAIManager().m_DefenseTeam.HomeRunShift();
		m_PlayerBatter.GetAIManager().m_JudgeManager.JudgeMotionforAll( PLAYER_MOTION_TYPE.ePMT_J_BASIC );
		
		m_HDLSceneManager.ShowMinimapGroup( false );
		
		GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_SPECTATOR_CROWD2 );
	}
	
	public void OnExitHomeRunScene()
	{
		m_HDLSceneManager.ShowMinimapGroup( true );
	}
	
	public void OnCallBackGround()
	{
		m_HDLSceneManager.OnCallBackGround();
	}
	
	/// <summary>
	/// After the lineup the state moves straight to the defence position phase.
	/// </summary>
	public void OnCallBackLineUp()
	{
		m_SceneState.SetSceneState( (int)HDLS_BASESET.HDLS_DEFENCEPOSISITION );
	}
	
	public void OnCallBackDefencePosition()
	{
		m_HDLSceneManager.OnCallDefencePosition();
	}
	
	public void OnCallBackVisual()
	{
		m_HDLSceneManager.OnCallBackVisual();
	}
	
	public void OnCallBackFoulBall()
	{
		m_HDLSceneManager.OnCallBackFoulBall();
	}	
	
	public void OnCallBackBallDead()
	{
		m_HDLSceneManager.OnCallBackBallDead();
	}
	
	public void OnCallBackUserControlWait()
	{
		m_HDLSceneManager.OnCallBackUserControlWait();
	}
	
	public void OnCallBackBuntOut()
	{
		m_HDLSceneManager.OnCallBackBuntOut();
	}
	
	public void OnCallBackDeadBall()
	{
		m_HDLSceneManager.OnCallBackDeadBall();
	}
	
	public void SetFocusLineUp()
	{
		m_HDLSceneManager.SetFocusLineUp();
	}
	
	public int GetFousLineUp() { return m_HDLSceneManager.GetFousLineUp(); }
	
	/// <summary>
	/// Starts a bunt stance unless a hit already happened this pitch. m_bIsBuntStart then lets
	/// Update trigger the bunt hit when the ball comes close enough.
	/// </summary>
	public void OnStartBuntAI()
	{
		if( m_SceneState.isHit ) return;		
		
		m_bIsBuntStart = true;
		
		m_SceneState.SetHitterMode( HDLS_HITTER_MODE.eHDLS_HM_BUNT );			
		PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_BUNT_START , false);
	}
	
	/// <summary>
	/// Pressing the bunt button starts a bunt. Releasing or sliding off any control cancels only a
	/// bunt that was started, which restores the stance and resets the guess button.
	/// </summary>
	public void OnUIEvent( GameObject go, POINTER_INFO pInfo )
	{
		switch( pInfo.evt )
		{
		case POINTER_INFO.INPUT_EVENT.PRESS:		
			if( m_SceneUI.IsBuntButton( go ) )
			{
				OnStartBuntAI();				
			}
			break;
		case POINTER_INFO.INPUT_EVENT.RELEASE:
		case POINTER_INFO.INPUT_EVENT.MOVE_OFF:
			if( m_bIsBuntStart )
			{
				m_bIsBuntStart = false;
				m_SceneState.SetHitterMode( HDLS_HITTER_MODE.eHDLS_HM_NONE );
				PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_BUNT_CANCLE , false);
				
				m_SceneUI.SetGuessBtnState( 1 );
			}
			break;
		}
	}

	public void OnLeaveVisual()
	{
		
	}


	/// <summary>
	/// Asks the scene manager to judge the pitch half a second later. The batter-play method is
	/// used when the user bats, and judge motions are reset to ready first.
	/// </summary>
	public void OnEnterThrow()
	{		
		if( m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER ) 
		{
			m_HDLSceneManager.GetAIPlayerManager().InitializeJudgeMotion( PLAYER_MOTION_TYPE.ePMT_J_READY );
			m_HDLSceneManager.Invoke("BallResult_Batter", 0.5f );
		}
		else 
		{
			m_HDLSceneManager.Invoke("BallResult", 0.5f );			
		}
		
	}
	/// <summary>
	/// The scene manager's CalcBall runs half a second after this call, not immediately.
	/// </summary>
	public void CalcBall()
	{
		m_HDLSceneManager.Invoke("CalcBall", 0.5f );
	}
	/// <summary>
	/// Judges the pitch with the state's isHit flag as the swung-and-missed marker.
	/// </summary>
	public void CalcBallJu()
	{
		CalcStrikeAndBallNotHit( m_SceneState.isHit );
	}
	/// <summary>
	/// Schedules the ball count and may play a crowd balloon sound. It then splits between a steal
	/// throw and the normal catcher release.
	/// </summary>
	public void OnEnterThrowEnd()
	{
		m_HDLSceneManager.OnEnterThrowEnd();				
		
		CalcBall();
		
		if( false == GlobalData.GetSoundManager().IsCheerSongPlaying() )
		{
			// The integer roll from 0 to 99 gives 15% for each of the two balloon sounds and 70%
			// for silence, and only while no cheer song is playing.
			float rnd		= UnityEngine.Random.Range(0,100);
			if( rnd >= 0.0f && rnd < 15.0f )
			{
				GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_SPECTATOR_BALLOON1 );
			}
			else if( rnd >= 15.0f && rnd < 30.0f )
			{
				GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_SPECTATOR_BALLOON2 );
			}
		}
		
		// On a steal throw the catcher holds the throw-wait motion and the broadcast view opens
		// before the manager starts the throw and the return read.
		if( m_HDLSceneManager.IsStealThrowState( m_SceneState.isHit ) )
		{
			PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_D_THROW_WAIT, true );
			
			OnHitActiveCamera();
			m_HDLSceneManager.ActiveStealThrow();
			m_HDLSceneManager.ActiveReadReturn();		
		}	
		else
		{
			// Maps the catcher's last catch motion to the matching release motion, catch N AC to
			// catch N DE. Each AC motion is started by OnMotionComplete after the CA motion chosen
			// in SetCatcherMotion.
			MotionEvent ME = m_PlayerCatcher.GetMotionEvent();
			
			switch( ME.GetLastMotionType() )
			{
			case PLAYER_MOTION_TYPE.ePMT_C_CATCH1_AC:
				PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_CATCH1_DE);
				break;
			case PLAYER_MOTION_TYPE.ePMT_C_CATCH2_AC:
				PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_CATCH2_DE);
				break;
			case PLAYER_MOTION_TYPE.ePMT_C_CATCH3_AC:	
				PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_CATCH3_DE);
				break;
			case PLAYER_MOTION_TYPE.ePMT_C_CATCH4_AC:										
				PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_CATCH4_DE);
				break;
			case PLAYER_MOTION_TYPE.ePMT_C_CATCH5_AC:										
				PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_CATCH5_DE);
				break;
			case PLAYER_MOTION_TYPE.ePMT_C_CATCH6_AC:							
				PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_CATCH6_DE);
				break;
			case PLAYER_MOTION_TYPE.ePMT_C_CATCH7_AC:							
				PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_CATCH7_DE);
				break;
			case PLAYER_MOTION_TYPE.ePMT_C_CATCH8_AC:							
				PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_CATCH8_DE);
				break;
			case PLAYER_MOTION_TYPE.ePMT_C_CATCH9_AC:							
				PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_CATCH9_DE);
				break;
			}
			
			m_HDLSceneManager.ActiveReadReturn();
		}
	}
	
	public void OnEnterTurnEnd()
	{
        m_SceneUI.ClearPitchZoneBall();
		
		GlobalData.GetSoundManager().StartCheerSongVolumeDecrease();
	}

	public void OnCallBackTurnEnd()
	{
		// Starts the next turn through the scene manager with fixed flags false and true.
		m_HDLSceneManager.StartTurn( false, true ); 
	}
	
	public void OnLeaveTurnEnd()
	{
	}
	
	/// <summary>
	/// The right stick becomes a skip control before the manager computes the pitch result. In
	/// CALCPITCHING a release restarts the scene unless the ball count is 4.
	/// </summary>
	public void OnEnterCalcPitching()
	{
        m_SceneUI.SetRStickTexture( eRSTICK_TYPE.eRT_SKIP );
		m_HDLSceneManager.OnEnterCalcPitching();
	}
	public void OnEnterCalcOut()
	{
		m_HDLSceneManager.OnEnterCalcOut();
	}	
	/// <summary>
	/// Switches to the lineup camera and stops the idle crowd sound before the manager shows the
	/// result.
	/// </summary>
	public void OnEnterGameResult()
	{
		m_CameraManager.ActiveCamera( eCameraType.eCT_LINEUPCAMERA); 

		GlobalData.GetSoundManager().StopSound( GAME_SOUND.eGS_SPECTATORIDLE );
		
		m_HDLSceneManager.OnEnterGameResult();		
	}
	
	/// <summary>
	/// In pitcher play the UI area is adjusted to the pitcher's card at scene start.
	/// </summary>
	public void OnEnterInitiaize()
	{
		if( m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER )
		{
			m_SceneUI.AdjestUIArea( m_PlayerPitcher.GetCardBaseInfo() );
		}	
	}
	
	public void OnEnterGround()
	{
		m_HDLSceneManager.OnEnterGround();
		m_CameraManager.ActiveCamera( eCameraType.eCT_OPENNINGCAMERA); 
	}
	
	public void OnExitGround()
	{
	}
	
	public void OnEnterLineUp()
	{			
		m_HDLSceneManager.OnEnterLineUp();
		m_CameraManager.ActiveCamera( eCameraType.eCT_LINEUPCAMERA); 
		
		m_HDLSceneManager.GetAIPlayerManager().InitializeJudgeMotion( PLAYER_MOTION_TYPE.ePMT_J_BASIC );
	}
	
	public void OnExitLineUp()
	{
		
	}
	
	public void OnEnterDefencePosition()
	{
		m_HDLSceneManager.OnEnterDefencePosition();
	}
	
	public void OnExitDefencePosition()
	{
		
	}
	
	/// <summary>
	/// Returns the next stretch motion in a cycle of three: STRETCH goes to STRETCH_2, STRETCH_2 to
	/// STRETCH_3 and STRETCH_3 back to STRETCH. Any other value restarts at STRETCH. The field
	/// starts at STRETCH, so the first call returns STRETCH_2.
	/// </summary>
	private PLAYER_MOTION_TYPE GetBatterStrechMotion()
	{
		switch( m_Batter_Strech_Motion )
		{
		case PLAYER_MOTION_TYPE.ePMT_B_STRETCH:
			m_Batter_Strech_Motion = PLAYER_MOTION_TYPE.ePMT_B_STRETCH_2;
			return m_Batter_Strech_Motion;
		case PLAYER_MOTION_TYPE.ePMT_B_STRETCH_2:
			m_Batter_Strech_Motion = PLAYER_MOTION_TYPE.ePMT_B_STRETCH_3;
			return m_Batter_Strech_Motion;
		case PLAYER_MOTION_TYPE.ePMT_B_STRETCH_3:	
			m_Batter_Strech_Motion = PLAYER_MOTION_TYPE.ePMT_B_STRETCH;
			return m_Batter_Strech_Motion;
		default:
			m_Batter_Strech_Motion = PLAYER_MOTION_TYPE.ePMT_B_STRETCH;
			return m_Batter_Strech_Motion;
		}
	}
	/// <summary>
	/// Frees uncompressed asset bundle data and cached players, resets judges and the pitch zone,
	/// and in batter play shows the catcher again. It then plays stretch motions, switches to the
	/// admission UI, and shows the batter's record card and formation. Last come catcher, crowd and
	/// cheer sounds.
	/// </summary>
	public void OnEnterBatterAdmission()
	{	
		AssetBundleManager.UnLoadUncompressedAssetBundleData( true );
		GlobalData.GetPlayerCacheManager().DeactiveObjAll();
		
		m_SceneUI.ClearPitchZoneBall();
		
		m_HDLSceneManager.GetAIPlayerManager().InitializeJudgeMotion( PLAYER_MOTION_TYPE.ePMT_J_BASIC );
		
		switch( m_HDLSceneManager.m_PlayType )
		{
		case PLAY_SCENE_TYPE.ePST_BATTER: 
			m_PlayerCatcher.GetGameObject().SetActive( true );
			m_PlayerCatcher.ApplyPJShadow();
			
			m_HDLSceneManager.GetAIPlayerManager().InitializeJudgeMotion( PLAYER_MOTION_TYPE.ePMT_J_BASIC );
			
			m_HDLSceneManager.m_Minimap.ShowDefenceFormationList( false );
			break;
		}
		
		m_PlayerBatter.PlayAnimation( GetBatterStrechMotion() );
		m_PlayerPitcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_P_STRETCH );
		
		m_SceneUI.ShowGameUI( false );
		m_SceneUI.ShowBatterAdmission( true );
		m_SceneUI.SetActiveBattingArea( false );
		m_SceneUI.SetActiveBattingBox( false );
		m_SceneUI.SetActiveStrikePicker( false );
		m_SceneUI.SetActiveStrikeGauge( false );
		
		BPlayerTeamTBL PTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;
		BPlayerTeam Team = null;
		// When the batter's team is missing from the team table, the error is logged and
		// everything after this point is skipped: record card, formation, catcher motion, crowd
		// and cheer songs.
		if( false == PTBL.FindFromTBL( m_PlayerBatter.GetCardBaseInfo().GetTeamNo(), out Team ) )
		{
			Debug.LogError( "BPlayerTeamTBL ID not Exist!! ID : " + m_PlayerBatter.GetCardBaseInfo().GetTeamNo() );
			return;
		}

		m_HDLSceneManager.DisplayPlayerRecordCard( m_PlayerBatter.m_AIPlayerData.GetPlayerCardInfo() );

		// League mode shows the record from the player card info, other modes from the card base
		// info.
		if( GlobalData.g_bLeagueMode ) m_HDLSceneManager.SetBatterRecord( m_PlayerBatter.m_AIPlayerData.GetPlayerCardInfo() );
		else m_HDLSceneManager.SetBatterRecord( m_PlayerBatter.GetCardBaseInfo() );

		m_HDLSceneManager.DefaultDefenceFormation( m_PlayerBatter );
		
		// Coin flip between the two catcher wait motions.
		if( Utility.CheckRandomPer100(50.0f) ) m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_WAIT_RES_1 );
		else m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_WAIT_RES_2 );
		
		GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_SPECTATORIDLE );
		
		// Any running cheer song stops before the new batter's songs are tried; both tries are
		// random and may play nothing.
		GlobalData.GetSoundManager().StopCheerSong();
		PlayPlayerCheerSong();
		PlayTeamCheerSong();
	}
	
	public void OnExitBatterAdmission()
	{
		
	}
	
	/// <summary>
	/// Same layout as batter admission but for the pitcher's record. It resets judges, and in
	/// batter play shows the catcher in its wait motion. A missing pitcher team skips the record,
	/// formation, motions and crowd sound.
	/// </summary>
	public void OnEnterPitcherAdmission()
	{
		m_SceneUI.ClearPitchZoneBall();
		
		m_HDLSceneManager.GetAIPlayerManager().InitializeJudgeMotion( PLAYER_MOTION_TYPE.ePMT_J_BASIC );
		
		switch( m_HDLSceneManager.m_PlayType )
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
			m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_WAIT );
			m_PlayerCatcher.GetGameObject().SetActive( true );
			m_PlayerCatcher.ApplyPJShadow();
			break;
		}
		
		m_SceneUI.ShowGameUI( false );		
		m_SceneUI.ShowPitcherAdmission( true );
		m_SceneUI.SetActiveBattingArea( false );
		m_SceneUI.SetActiveBattingBox( false );
		m_SceneUI.SetActiveStrikePicker( false );
		m_SceneUI.SetActiveStrikeGauge( false );
		
		BPlayerTeamTBL PTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_PLAYER_TEAM_TBL ) as BPlayerTeamTBL;
		BPlayerTeam Team = null;	
		if( false == PTBL.FindFromTBL( m_PlayerPitcher.GetCardBaseInfo().GetTeamNo(), out Team ) ){
			Debug.LogError( "BPlayerTeamTBL ID not Exist!! ID : " + m_PlayerPitcher.GetCardBaseInfo().GetTeamNo() );
			return;
		}
		
		m_HDLSceneManager.DisplayPlayerRecordCard( m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo() );
		
		if( GlobalData.g_bLeagueMode )	m_HDLSceneManager.SetPitcherRecord( m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo() );
		else m_HDLSceneManager.SetPitcherRecord( m_PlayerPitcher.GetCardBaseInfo() );


		m_HDLSceneManager.DefaultDefenceFormation(m_PlayerBatter);

		m_PlayerPitcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_P_STRETCH );
		m_PlayerBatter.PlayAnimation( GetBatterStrechMotion() );
		
		if( Utility.CheckRandomPer100(50.0f) ) m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_WAIT_RES_1 );
		else m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_WAIT_RES_2 );
		
		GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_SPECTATORIDLE );
	}
	
	public void OnExitPitcherAdmission()
	{
		
	}
	
	public void OnEnterScore()
	{
		m_HDLSceneManager.OnEnterScore();		
	}
	
	public void OnExitScore()
	{

	}
	
	/// <summary>
	/// Puts the UI into the pitch preparation layout. It shows the predict, throw count, pitch zone
	/// and buff groups and hides batting and run buttons. The left stick is turned on and the right
	/// stick off. It then resets motions, runs the manager's prepare, saves player data, resets the
	/// formation and camera, and applies the batter's hand to the picker.
	/// </summary>
	public void OnEnterPrepare()
	{
		m_SceneUI.ShowPredictGroup( true );
		ApplyPlayerDataToPredictGroup();
		GlobalData.DestroyThrowBall2();
		
		m_SceneUI.SetActiveThrowCount( true );
		m_SceneUI.ShowStaticGroup( true );
		m_SceneUI.SetAvtivePlayButtonGroup( true );
		m_SceneUI.SetActivePitchZoneGroup( true );
		m_SceneUI.SetActiveUIResultGroup( true );
		
		m_SceneUI.ShowAllBaseRunButton( false );
		m_SceneUI.ShowBaseButton( false );
		m_SceneUI.ShowBaseRunButton( false );
		m_SceneUI.ShowBaseStealButton( false );
		m_SceneUI.ShowBuntButton( false );
		m_SceneUI.ShowAutoContactButton( false );
		m_SceneUI.ShowGuessButton( false );
		m_SceneUI.ShowPerfectButton( false );
		m_SceneUI.ShowPitchGroup( false );
		
		m_SceneUI.SetActiveStrikePicker( false );
		m_SceneUI.SetActiveStrikeGauge( false );
		m_SceneUI.SetActiveLStick( true );
		m_SceneUI.LStickCenterPosition();
		m_SceneUI.SetActiveRStick( false );		
		
		m_SceneUI.OnOffPitcherGUI( true );
		m_SceneUI.OnOffPitchBallResult( false );	
		m_SceneUI.SetRJoyStickMoveLock( false );
		
		m_SceneUI.OnOnffPitchZone( true );
		
		m_SceneUI.ShowBuffButtonGroup( true );
		m_SceneUI.SetDefenceBuffButtonGroup();

		m_SceneUI.OnOffHitGauge( false, false );
		m_SceneUI.OnOffBatterGUI( false );		
		m_SceneUI.ShowBatterAdmission( false );

		// Pitcher waits depend on runners, and batter and catcher go to their wait motions.
		ResetPlayerMotion();		

		m_HDLSceneManager.OnEnterPrepare();
		m_HDLSceneManager.SavePlayerData();
		m_HDLSceneManager.ShowUIMenuButtonGroup( true );
		m_HDLSceneManager.SetRunnerStateButton();
		m_HDLSceneManager.ShowDefenceFormationList( true );
		m_HDLSceneManager.DefaultDefenceFormation(m_PlayerBatter);
		
		ChangePlayBatterUI();	
		
		SetPlayerInfo();
		
		ActiveMainCamera();
	}
	
	/// <summary>
	/// Only pitcher play hides the predict group, throw count and formation list when preparation
	/// ends.
	/// </summary>
	public void OnExitPrepare()
	{		
		switch( m_HDLSceneManager.m_PlayType )
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
			break;
		case PLAY_SCENE_TYPE.ePST_PITCHER:
			m_SceneUI.ShowPredictGroup(false);
			m_SceneUI.SetActiveThrowCount( false );
			m_HDLSceneManager.ShowDefenceFormationList(false);
			break;
		}
	}
	
	/// <summary>
	/// In batter play only the judges get ready. In pitcher play both sticks are shown with the
	/// right one locked, the base and perfect buttons appear, the gauge zone is computed and a
	/// tutorial step may run. The pitch turn and count for the predicted ball type are also shown.
	/// </summary>
	public void OnEnterThrowTiming()
	{
		switch( m_HDLSceneManager.m_PlayType )
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
			m_HDLSceneManager.GetAIPlayerManager().InitializeJudgeMotion( PLAYER_MOTION_TYPE.ePMT_J_READY );
			break;
		case PLAY_SCENE_TYPE.ePST_PITCHER:			
			m_SceneUI.SetActiveThrowCount( true );
			
			m_SceneUI.SetActiveLStick( true );
			m_SceneUI.SetActiveRStick( true );
			m_SceneUI.ShowBuffButtonGroup( false );
			m_SceneUI.ShowBaseRunButton( false );
			m_SceneUI.SetRJoyStickMoveLock( true );	
			
			m_SceneUI.ShowBaseButton( true );
			m_SceneUI.ShowPerfectButton( true );
			
			m_SceneUI.OnOffPitchBallResult( false );
			m_SceneUI.ShowPitchBallType();
			m_SceneUI.CalcPitchGaugeZone();

			m_HDLSceneManager.GetAIPlayerManager().InitializeJudgeMotion( PLAYER_MOTION_TYPE.ePMT_J_READY );
			GlobalData.GetTutorialManager().ActiveTutorial(2, false);
			
			// Turn and count come from GameRule for the pitcher and the selected predict number,
			// and the UI only displays them.
			byte m_Turn, m_Count;
			GameRule.GetPitcherPitchTurnAndCount( m_PlayerPitcher.m_AIPlayerData, m_SceneUI.m_PrecdictNo, out m_Turn, out m_Count );
			m_SceneUI.SetPitchTurnAndCount( m_Turn, m_Count );
			break;
		}		

		m_HDLSceneManager.ShowUIMenuButtonGroup( false );
	}
	
	/// <summary>
	/// Pitcher play hides the throw count, left stick and perfect button and resets the perfect
	/// button state to 1.
	/// </summary>
	public void OnExitThrowTiming()
	{
		switch( m_HDLSceneManager.m_PlayType )
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
			break;
		case PLAY_SCENE_TYPE.ePST_PITCHER:	
			m_SceneUI.SetActiveThrowCount( false );
			
			m_SceneUI.SetActiveLStick( false );
			m_SceneUI.ShowPerfectButton( false );
			m_SceneUI.SetPerfectBtnState( 1 );
			break;
		}
	}
	
	/// <summary>
	/// Refreshes batter and pitcher text panels and stamina bars, then may start the batter's cheer
	/// song. The batter lineup index is shown plus one, so index 0 is shown as 1.
	/// </summary>
	public void SetPlayerInfo()
	{
		bool bLeftHand = false;
		if( m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand() )	bLeftHand = true;				
		
		m_HDLSceneManager.SetBatterInfoText( m_PlayerBatter.m_AIManager.m_AttackTeam.GetBatterCurrLineUP( m_PlayerBatter )+1, m_PlayerBatter.m_AIPlayerData, bLeftHand );
		m_HDLSceneManager.SetBatterRecordText( m_PlayerBatter.m_AIPlayerData.GetPlayerCardInfo().GetTotalRecord().GetAVG(), 
			m_PlayerBatter.m_AIPlayerData.GetPlayerCardInfo().GetTotalRecord().GetHits(), 
			m_PlayerBatter.m_AIPlayerData.GetPlayerCardInfo().GetTotalRecord().GetAB(), 
			m_PlayerBatter.m_AIPlayerData.GetPlayerCardInfo().GetTotalRecordValue( PLAYERCARD_RECORD.HOMERUN ), 
			m_PlayerBatter.m_AIPlayerData.GetPlayerCardInfo().GetTotalRecordValue( PLAYERCARD_RECORD.RBI) );
		
		m_HDLSceneManager.SetPitcherInfoText( m_PlayerPitcher.GetCardBaseInfo().GetBackNo(), m_PlayerPitcher.m_AIPlayerData );
		m_HDLSceneManager.SetPitcherRecordText( m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTotalRecordValue( PLAYERCARD_RECORD.PITCHCOUNT ), 
			m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTotalRecordValue( PLAYERCARD_RECORD.STRIKEOUTS ), 
			m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTotalRecordValue( PLAYERCARD_RECORD.OUTS ), 
			m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTotalRecordValue( PLAYERCARD_RECORD.RUNS ), 
			m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTotalRecord().GetERA() );
		
		float fStaminaRate = m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate();
		m_SceneUI.SetPitcherProgress( fStaminaRate );

		float fStamina = m_PlayerBatter.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate();
		m_SceneUI.SetBatterProgress( fStamina );
		
		PlayPlayerCheerSong();
	}
	/// <summary>
	/// In batter play the AI pitcher may hold a runner first. When it does, only the hold starts
	/// and the method returns without advancing the state. Otherwise the pitch command finishes:
	/// the steal check runs, the state moves to command done and the right stick shows swing. Hints
	/// follow the lineup pattern.
	/// </summary>
	public void SetThrowMotion()
	{
		if( m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER )
		{
			AIPlayer aiRunner = null;
			AIBASE_PLAYER_ROLE aiRole = AIBASE_PLAYER_ROLE.eABPR_NONE;
			aiRole = CalcAIPitcherRunnerHold( out aiRunner );			
			if( aiRole != AIBASE_PLAYER_ROLE.eABPR_NONE )
			{
				m_HDLSceneManager.ActiveHold( aiRole );
				return;
			}
		}

		if( m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER )	CalcAIBuntProcess();	
			
		m_HDLSceneManager.ActiveSteal( m_bAIProcessBunt );
		m_SceneState.SetSceneState( (int)HDLS_BASESET.HDLS_PITCHING_COMMAND_DONE );
		m_SceneUI.SetRStickTexture( eRSTICK_TYPE.eRT_BATTING_SWING );
		m_SceneUI.ShowBuffButtonGroup( false );
		m_SceneUI.ShowPlayerInfoGroup( false );
		
		m_HDLSceneManager.ShowUIMenuButtonGroup( false );
		
		// Lineup 0 shows the course hint. Later batters hide it, hide the bunt hint at index 2,
		// and then show the bunt hint.
		int nBatterLineup = m_PlayerBatter.m_AIManager.m_AttackTeam.GetBatterCurrLineUP( m_PlayerBatter );
		if( 0 == nBatterLineup )
		{
			HELP_TEXT_TYPE[] helpTexts ={HELP_TEXT_TYPE.eBatter_Select_Course};
			m_SceneUI.DisplayHelpText( helpTexts, nBatterLineup );
		}
		else
		{
			m_SceneUI.DisableDisplayText( HELP_TEXT_TYPE.eBatter_Select_Course, nBatterLineup );
			if( 2 == nBatterLineup)
			{
				m_SceneUI.DisableDisplayText( HELP_TEXT_TYPE.eBatter_Bunt_Able, nBatterLineup );
			}
			HELP_TEXT_TYPE[] helpTexts ={HELP_TEXT_TYPE.eBatter_Bunt_Able};
			m_SceneUI.DisplayHelpText( helpTexts, nBatterLineup );
		}
	}
	
	/// <summary>
	/// Ignored during a tutorial or while the mission or pause popup is open. Otherwise it records
	/// the press and acts by play type. In batter play, during pitch processing it locks the hit
	/// indicator and swings. In pitcher play it starts the throw motion during the pitching
	/// command, or throws with no base target during the result wait.
	/// </summary>
	public void RJoystickOnPress(RJoyStick stick)
	{
		if ( GlobalData.GetTutorialManager().IsOnTutorial() )	return;
		if ( GameUI.IsActive_MissionAssignPopup() )	return;
		if ( GameUI.IsActive_GamePausePopup() )	return;

		m_bRStickPressed		= true;
		
		switch( m_HDLSceneManager.m_PlayType )
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
			if( m_SceneState.GetSceneState() == (int)HDLS_BASESET.HDLS_PITCHHING_PROCESSING )
			{
				m_SceneUI.SetHitIndicatorLock( true );
				OnHitButton();	
			}
			break;
		case PLAY_SCENE_TYPE.ePST_PITCHER:	
			if( m_SceneState.GetSceneState() == (int)HDLS_BASESET.HDLS_PITCHING_COMMAND )
			{
				SetActiveThrowMotion();
			}
			else if( m_SceneState.GetSceneState() == (int)HDLS_BASESET.HDLS_RESULTWAIT ) 
			{
				OnThrowButton( AIBASE_PLAYER_ROLE.eABPR_NONE );
			}
			break;
		}	
	}
	
	/// <summary>
	/// Acts only after a press that passed the same gates and clears that press. In batter play it
	/// finishes the throw command in the steal-throw or batting-play state. In both play types it
	/// restarts the scene in CALCPITCHING unless the ball count is 4, and ends the dead-ball wait.
	/// Pitcher-play releases during preparation do nothing.
	/// </summary>
	public void RJoyStickOnRelease(RJoyStick stick)
	{
		if ( GlobalData.GetTutorialManager().IsOnTutorial() )	return;
		if ( GameUI.IsActive_MissionAssignPopup() )	return;
		if ( GameUI.IsActive_GamePausePopup() )	return;
		
		if ( m_bRStickPressed == false )	return;
		m_bRStickPressed = false;
	
		switch( m_HDLSceneManager.m_PlayType )
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
			if( m_SceneState.GetSceneState() == (int)HDLS_BASESET.HDLS_BATTING_STELLTHROW )
			{
				SetThrowMotion();
			}
			else if( m_SceneState.GetSceneState() == (int)HDLS_BASESET.HDLS_BATTING_PLAY )
			{
				SetThrowMotion();
			}
			else if( m_SceneState.GetSceneState() == (int)HDLS_BASESET.HDLS_CALCPITCHING )
			{
				// A ball count of 4 leaves the restart to the base-on-balls flow, so the stick
				// does not skip past it.
				if( m_HDLSceneManager.GetBallCount() != 4 )
				{
					m_HDLSceneManager.StartScene();
				}
			}
			else if( m_SceneState.GetSceneState() == (int)HDLS_BASESET.HDLS_DEADBALLWAIT )
			{
				OnCallBackDeadBall();
			}
			break;
		case PLAY_SCENE_TYPE.ePST_PITCHER:	
			if( m_SceneState.GetSceneState() == (int)HDLS_BASESET.HDLS_PREPARATION )	return;
				
			if( m_SceneState.GetSceneState() == (int)HDLS_BASESET.HDLS_CALCPITCHING )
			{
				if( m_HDLSceneManager.GetBallCount() != 4 )
				{
					m_HDLSceneManager.StartScene();
				}
			}
			else if( m_SceneState.GetSceneState() == (int)HDLS_BASESET.HDLS_DEADBALLWAIT )
			{
				OnCallBackDeadBall();	
			}
			break;
		}
	}

	public void RJoyStickOnChange(RJoyStick stick)
	{
	}
	
	/// <summary>
	/// Pitcher wait motion 2 is used with empty bases and wait motion 1 with runners on.
	/// </summary>
	public void ResetPlayerMotion()
	{
		if( m_HDLSceneManager.GetAIPlayerManager().m_BaseRunnerManager.IsEmptyBaseRunner() )
		{
			PlayPitcherMotion( PLAYER_MOTION_TYPE.ePMT_P_WAIT_2, false );
		}
		else
		{
			PlayPitcherMotion( PLAYER_MOTION_TYPE.ePMT_P_WAIT_1, false );
		}
		
		PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_WAIT, false );
		PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_WAIT, false );
	}
	
	/// <summary>
	/// The batter view hides the catcher model and the pitcher view shows it with its shadow. Both
	/// play the idle crowd sound, fit the UI to the camera and clear broadcast extras.
	/// </summary>
	public void ActiveMainCamera()
	{		
		switch( m_HDLSceneManager.m_PlayType )
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
			m_CameraManager.ActiveCamera(eCameraType.eCT_BATTERCAMERA);
			m_PlayerCatcher.GetGameObject().SetActive( false );
			break;
		case PLAY_SCENE_TYPE.ePST_PITCHER:
			m_CameraManager.ActiveCamera(eCameraType.eCT_PITCHERCAMERA);
			m_PlayerCatcher.GetGameObject().SetActive( true );
			m_PlayerCatcher.ApplyPJShadow();
			break;
		}
		
		GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_SPECTATORIDLE );
		
		m_SceneUI.AdjustUI2Camera();
		
		DeActiveBroadcastCamera();
	}
	
	/// <summary>
	/// Left-handed batter variant. Only the batter camera differs; pitcher play uses the same
	/// camera as ActiveMainCamera.
	/// </summary>
	public void ActiveMainCameraL()
	{		
		switch( m_HDLSceneManager.m_PlayType )
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
			m_CameraManager.ActiveCamera(eCameraType.eCT_BATTERCAMERAL);
			m_PlayerCatcher.GetGameObject().SetActive( false );
			break;
		case PLAY_SCENE_TYPE.ePST_PITCHER:
			m_CameraManager.ActiveCamera(eCameraType.eCT_PITCHERCAMERA);
			m_PlayerCatcher.GetGameObject().SetActive( true );
			m_PlayerCatcher.ApplyPJShadow();
			break;
		}
		
		GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_SPECTATORIDLE );
		
		m_SceneUI.AdjustUI2Camera();
		
		DeActiveBroadcastCamera();
	}
	
	/// <summary>
	/// Picks the broadcast view for a ball in play. A foul is sorted by its left-right degree:
	/// under 48 either way keeps the broadcast camera, 48 up to 90 uses the side foul camera, and
	/// beyond that the foul camera. Fair balls use the broadcast camera and may start a tutorial
	/// step. It then sets the broadcast minimap and UI, shows the catcher, and switches buttons and
	/// help text by play type.
	/// </summary>
	public void ActiveBroadcastCamera()
	{
		BallPhysics3 ballPhysic = GlobalData.GetBallPhysic();
		
		
		AI_BALL_STATUS aiStatus = m_HDLSceneManager.GetAIBallStatus();
		if (aiStatus == AI_BALL_STATUS.eABS_FOUL_STATUS)
		{
			// Worked case: a foul at 60 degrees activates the L foul camera, at -60 the R foul
			// camera, and at 95 or -95 the general foul camera.
			if (ballPhysic.GetLRDegree() >= 0)
			{
				if (ballPhysic.GetLRDegree() < 48)
				{
					m_CameraManager.ActiveCamera(eCameraType.eCT_BROADCASTCAMERA);
				}
				else if (ballPhysic.GetLRDegree() >= 48 && ballPhysic.GetLRDegree() < 90)
				{
					m_CameraManager.ActiveCamera(eCameraType.eCT_FOULCAMERAL);
				}
				else
				{
					m_CameraManager.ActiveCamera(eCameraType.eCT_FOULCAMERA);
				}
			}
			else
			{
				if (ballPhysic.GetLRDegree() > -48)
				{
					m_CameraManager.ActiveCamera(eCameraType.eCT_BROADCASTCAMERA);
				}
				else if (ballPhysic.GetLRDegree() <= -48 && ballPhysic.GetLRDegree() > -90)
				{
					m_CameraManager.ActiveCamera(eCameraType.eCT_FOULCAMERAR);
				}
				else
				{
					m_CameraManager.ActiveCamera(eCameraType.eCT_FOULCAMERA);
				}
			}
		}
		else
		{
			m_CameraManager.ActiveCamera(eCameraType.eCT_BROADCASTCAMERA);
			
			switch( m_HDLSceneManager.m_PlayType )
			{
			case PLAY_SCENE_TYPE.ePST_BATTER: GlobalData.GetTutorialManager().ActiveTutorial(6, false); break;
			case PLAY_SCENE_TYPE.ePST_PITCHER: GlobalData.GetTutorialManager().ActiveTutorial(3, false); break;
			}
		}
		
		m_HDLSceneManager.ActiveBroadCastMinimap( true );
		m_HDLSceneManager.OnUIMainBroadCastType();
		
		m_PlayerCatcher.GetGameObject().SetActive( true );
		m_PlayerCatcher.ApplyPJShadow();
		
		// The ball position indicator is shown only while a ball exists and has not landed.
		if( null != ballPhysic && false == ballPhysic.IsImpacted() )	m_SceneUI.SetActiveBallPosIndicator( true );
		
		
		int nBatterLineup = m_PlayerBatter.m_AIManager.m_AttackTeam.GetBatterCurrLineUP( m_PlayerBatter );
		switch( m_HDLSceneManager.m_PlayType )
		{
		// When the user bats, the run buttons come on and the right stick gets the normal texture.
		case PLAY_SCENE_TYPE.ePST_BATTER:
			m_SceneUI.ShowBaseButton( true );
			m_SceneUI.ShowBaseRunButton( true );
			m_SceneUI.ShowBaseStealButton( false );
			m_SceneUI.ShowAllBaseRunButton( true );
			m_SceneUI.SetEnableAllBaseButton( true );
			m_SceneUI.ShowBuntButton( false );
			m_SceneUI.ShowGuessButton( false );
			m_SceneUI.ShowAutoContactButton( false );
			m_SceneUI.SetActiveRStick( true );
			m_SceneUI.SetActiveLStick( false );
			m_SceneUI.SetRStickTexture( eRSTICK_TYPE.eRT_NORMAL );
			HELP_TEXT_TYPE[] helpTexts ={HELP_TEXT_TYPE.eBatter_BaseButton};
			m_SceneUI.DisplayHelpText( helpTexts, nBatterLineup );
			break;
		// When the user pitches, the relay texture goes on the right stick and the pitch and
		// perfect groups are hidden.
		case PLAY_SCENE_TYPE.ePST_PITCHER:
			m_SceneUI.ShowBaseButton( true );
			m_SceneUI.ShowBaseRunButton( false );
			m_SceneUI.ShowBaseStealButton( false );
			m_SceneUI.SetEnableAllBaseButton( true );
			m_SceneUI.ShowPerfectButton( false );
			m_SceneUI.SetActiveRStick( true );
			m_SceneUI.ShowPitchGroup( false );
			m_SceneUI.SetRStickTexture( eRSTICK_TYPE.eRT_PITCHING_RELAY );
			HELP_TEXT_TYPE[] helpTexts2 ={HELP_TEXT_TYPE.ePitcher_Defence_Auto};
			m_SceneUI.DisplayHelpText( helpTexts2, nBatterLineup );	
			break;
		
		}
			
		m_SceneUI.ShowPlayerInfoGroup( false );
	}
	
	/// <summary>
	/// A coin flip chooses the second home-run camera or the hand-based home-run camera, and only
	/// the latter shows the catcher. Both paths then hide pickers, the GUI of the current play type
	/// and the player info.
	/// </summary>
	public void ActiveHomeRunCamera()
	{
		if( Utility.CheckRandomPer100(50.0f) )
		{
			m_CameraManager.ActiveCamera(eCameraType.eCT_HOMERUNCAMERA2);
		}
		else
		{
			if( m_PlayerBatter.IsLeftHitter() )	m_CameraManager.ActiveCamera(eCameraType.eCT_HOMERUNCAMERAL);
			else m_CameraManager.ActiveCamera(eCameraType.eCT_HOMERUNCAMERA);
			
			m_PlayerCatcher.GetGameObject().SetActive( true );
			m_PlayerCatcher.ApplyPJShadow();
		}
		
		m_SceneUI.SetActivePickerGroup( false );
		
		switch( m_HDLSceneManager.m_PlayType )
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
			m_SceneUI.OnOffBatterGUI( false );
			m_SceneUI.OnOffHitGauge( false, false );
			m_SceneUI.OnOnffPitchZone( false );
			break;
		case PLAY_SCENE_TYPE.ePST_PITCHER:
			m_SceneUI.OnOffPitcherGUI( false );
			m_SceneUI.OnOffPitchBallResult( false );
			m_SceneUI.SetActivePitchZoneGroup( false );
			m_SceneUI.OnOnffPitchZone( false );
			break;
		}
		
		m_SceneUI.ShowPlayerInfoGroup( false );
	}
	
	/// <summary>
	/// Undoes the broadcast extras: ball indicator, hit result, broadcast minimap and the broadcast
	/// UI type.
	/// </summary>
	private void DeActiveBroadcastCamera()
	{
		m_SceneUI.SetActiveBallPosIndicator( false );
		m_SceneUI.SetActiveHitResult( false, HIT_RESULT_TYPE.eHRT_NONE );
		m_HDLSceneManager.ActiveBroadCastMinimap( false );
		m_HDLSceneManager.OnUIMainDefaultType();
	}
	
	/// <summary>
	/// Four-ball view: shows the catcher, then hides pickers, the GUI of the current play type and
	/// the player info.
	/// </summary>
	public void ActiveFourBallCamera()
	{
		m_CameraManager.ActiveCamera(eCameraType.eCT_FOURBALLCAMERA);
		
		m_PlayerCatcher.GetGameObject().SetActive( true );
		m_PlayerCatcher.ApplyPJShadow();
		
		m_SceneUI.SetActivePickerGroup( false );
		
		switch( m_HDLSceneManager.m_PlayType )
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
			m_SceneUI.OnOffBatterGUI( false );
			m_SceneUI.OnOffHitGauge( false, false );
			m_SceneUI.OnOnffPitchZone( false );
			break;
		case PLAY_SCENE_TYPE.ePST_PITCHER:
			m_SceneUI.OnOffPitcherGUI( false );
			m_SceneUI.OnOffPitchBallResult( false );
			m_SceneUI.SetActivePitchZoneGroup( false );
			m_SceneUI.OnOnffPitchZone( false );
			break;
		}
		
		m_SceneUI.ShowPlayerInfoGroup( false );
	}
	
	/// <summary>
	/// Strike-zone test of the pitch's final position against the game config.
	/// </summary>
	public bool IsBallInStrikeZone()
	{
		if( GameRule.CheckStrikeZone( LEVEL_MANAGER.m_GameConfig, m_PitchFinalPos ) )
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// True only when the count already has two strikes and the final position is in the zone.
	/// </summary>
	public bool CheckStrikeOut()
	{
		if( m_HDLSceneManager.GetStrikeCount() == 2 )
		{
			if( GameRule.CheckStrikeZone( LEVEL_MANAGER.m_GameConfig, m_PitchFinalPos ) )
				return true;
		}	
		return false;
	}
	
	public bool CheckBaseOnBalls()
	{
		if( m_HDLSceneManager.GetBallCount() == 2 )
		{
			if( GameRule.CheckStrikeZone( LEVEL_MANAGER.m_GameConfig, m_PitchFinalPos ) )
				return true;
		}
		return false;
	}
	
	/// <summary>
	/// Judges a pitch that was not put in play. A true isHit means the batter swung and missed, so
	/// a strike is added whatever the location; otherwise the zone decides strike or ball. The
	/// judge plays the strike-out motion once the strike count, read after adding, is above 2. For
	/// example, with 2 strikes a swinging miss makes 3 and plays the strike-out motion.
	/// </summary>
	public void CalcStrikeAndBallNotHit( bool isHit )
	{
		if( isHit )
		{
			m_HDLSceneManager.AddStrikeCount();
			if( m_HDLSceneManager.GetStrikeCount() > 2 )
			{
				m_PlayerJudge.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_STRIKE_OUT );
				m_SceneUI.SetActiveHitResult( true, HIT_RESULT_TYPE.eHRT_STRIKE );
			}
			else
			{
				m_PlayerJudge.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_STRIKE );
				m_SceneUI.SetActiveHitResult( true, HIT_RESULT_TYPE.eHRT_STRIKE );
			}
		}
		else
		{
			if( GameRule.CheckStrikeZone( LEVEL_MANAGER.m_GameConfig, m_PitchFinalPos ) )
			{
				m_HDLSceneManager.AddStrikeCount();
				if( m_HDLSceneManager.GetStrikeCount() > 2 )
				{
					m_PlayerJudge.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_STRIKE_OUT );
					m_SceneUI.SetActiveHitResult( true, HIT_RESULT_TYPE.eHRT_STRIKE );
				}
				else
				{
					m_PlayerJudge.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_STRIKE );
					m_SceneUI.SetActiveHitResult( true, HIT_RESULT_TYPE.eHRT_STRIKE );
				}
			}		
			else
			{
				m_HDLSceneManager.AddBallCount();
				m_PlayerJudge.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_BALL );
				m_SceneUI.SetActiveHitResult( true, HIT_RESULT_TYPE.eHRT_BALL );
			}
		}			

	}
	
	//----------------------------------- AI Function -----------------------------------
	
	private AI_PITCHER_THROWPOS_TYPE CalcPitcherThrowPosType( AIPlayer aiPitcher )
	{
		// Decides inside or outside for an AI pitch from the count. The counts 0S2B, 0S3B, 1S3B
		// and 2S3B each roll against their own table percentage, and every other count rolls
		// against the default percentage. A roll that fails means outside.
		int nStrikeCount	= m_HDLSceneManager.GetStrikeCount();
		int nBallCount		= m_HDLSceneManager.GetBallCount();

		if( 0 == nStrikeCount )			//0S
		{
			if( 2 == nBallCount )		//0S2B
			{
				if( Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIPitchingInside_0S2B ) ) )
					return AI_PITCHER_THROWPOS_TYPE.eAPTT_INSIDE;
				else
					return AI_PITCHER_THROWPOS_TYPE.eAPTT_OUTSIDE;

				
			}
			else if( 3 == nBallCount )	//0S3B
			{
				if( Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIPitchingInside_0S3B ) ) )
					return AI_PITCHER_THROWPOS_TYPE.eAPTT_INSIDE;
				else
					return AI_PITCHER_THROWPOS_TYPE.eAPTT_OUTSIDE;

			}
		}
		else if( 1 == nStrikeCount )	//1S
		{
			if( 3 == nBallCount )		//1S3B
			{
				if( Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIPitchingInside_1S3B ) ) )
					return AI_PITCHER_THROWPOS_TYPE.eAPTT_INSIDE;
				else
					return AI_PITCHER_THROWPOS_TYPE.eAPTT_OUTSIDE;

			}
		}
		else if( 2 == nStrikeCount )	//2S
		{
			if( 3 == nBallCount )		//2S3B
			{
				if( Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIPitchingInside_2S3B ) ) )
					return AI_PITCHER_THROWPOS_TYPE.eAPTT_INSIDE;
				else
					return AI_PITCHER_THROWPOS_TYPE.eAPTT_OUTSIDE;

			}
		}
		
		if( Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIPitchingInside_def ) ) )
			return AI_PITCHER_THROWPOS_TYPE.eAPTT_INSIDE;
		return AI_PITCHER_THROWPOS_TYPE.eAPTT_OUTSIDE;
		
	}
	
	/// <summary>
	/// Chooses the AI scatter width from the pitcher's control rating against table thresholds.
	/// Control at or above the first range gives the first width, and control from the second range
	/// up to the first gives the second width.
	/// </summary>
	private float CalcPitcherControlWidth( AIPlayer aiPitcher )
	{
		float fWBallControl	= m_PlayerPitcher.m_AIPlayerData.PitcherControl();
		if( fWBallControl >= m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIPitchingControl1stRange ) )
		{
			return m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIPitchingControl1stWidth );
		}
		else
		{
			if( ( fWBallControl < m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIPitchingControl1stRange ) ) && 
				( fWBallControl >= m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIPitchingControl2stRange ) ) )
			{
				return m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIPitchingControl2stWidth );
			}
			else if( ( fWBallControl < m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIPitchingControl2stRange ) ) && 
				( fWBallControl >= m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIPitchingControl1stRange ) ) )
			{
				return m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIPitchingControl3stWidth );
			}
		}		
		// Reached when neither threshold test returned.
		return m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIPitchingControl4stWidth );
	}
	
	/// <summary>
	/// Scatters a target point within a disc whose radius depends on the release grade. A distance
	/// from 0 to the radius is rotated about the vertical axis by a random angle, and the rotated x
	/// and z become the x and y offsets. For example, a distance of 0.05 rotated by 90 degrees
	/// becomes (0.05, 0, 0), moving the target 0.05 to the side with no height change. A grade
	/// outside the four cases gives radius 0.
	/// </summary>
	private Vector2 CalcPitchPosition(BPLAYER_PITCH_RELEASE pitchRelease, Vector2 v2TargetPoint )
	{
		float FLTmp				= 0.0f;
		switch( pitchRelease )
		{
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT:
			FLTmp	= m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIPitcherReleseHRadius_Perfect );
			break;
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD:
			FLTmp	= m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIPitcherReleseHRadius_Good );
			break;
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL:
			FLTmp	= m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIPitcherReleseHRadius_Normal );
			break;
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD:
			FLTmp	= m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIPitcherReleseHRadius_Bad );
			break;
		}
		
		FLTmp = UnityEngine.Random.Range( 0.0f, FLTmp );			
		
		Vector3 v3PointTmp	= new Vector3( 0, 0, FLTmp );
		
		float FRotate		= UnityEngine.Random.Range( -180.0f, 180.0f );
		Quaternion QRotate	= Quaternion.Euler( 0, FRotate, 0 );
		v3PointTmp			= QRotate * v3PointTmp;
				
		Vector2 PitchPos	= new Vector2( v2TargetPoint.x + v3PointTmp.x, v2TargetPoint.y + v3PointTmp.z );
		
		return PitchPos;
	}
	
	/// <summary>
	/// Builds the user's pitch. It applies pitcher strength, winning-shot or normal, where a
	/// winning shot also counts a mission record. It then loads ball data, computes speed and throw
	/// force, and derives the quality force. The spline is built, started at the rubber and turned
	/// toward m_PitchPos, and the zero-time point is cached.
	/// </summary>
	private void BuildAndCalcBall()
	{
		if( HDLS_PITCHER_MODE.eHDLS_PM_WINNINGSHOT == m_SceneState.CurPitcherMode() )
		{
			m_PlayerPitcher.CalcPitcherStrength( PITCHER_ADJ_STRENGTH.ePAS_WINNINGSHOT_THROW );
			LEVEL_MANAGER.m_MissionManager.AddSystemMissionRecord( MISSION_SYSTEM_RECORD_TYPE.USED_PERFECTBALL, 1, true );
		}
		else m_PlayerPitcher.CalcPitcherStrength( PITCHER_ADJ_STRENGTH.ePAS_THROW );
		
		m_BallData = LEVEL_MANAGER.m_BallDataManager.GetBallData( m_currBallTypeID );
		if( null == m_BallData )
		{
			// An id without ball data falls back to the first entry, and the out argument rewrites
			// m_currBallTypeID to match it.
			m_BallData = LEVEL_MANAGER.m_BallDataManager.Get1stBallData( out m_currBallTypeID );
		}
		
		m_fSecPrtMeter = GameRule.CalcBallSpeed( m_PlayerPitcher, m_BallData, m_PlayerPitcher.m_AIPlayerData.PitcherSpeed(), m_PitcherRelease, out m_fThrowForce );
		
		// Maps the ball-type rating onto 0 to 1, with 40 as 0 and 100 as 1, before interpolating.
		// For example, a rating of 70 gives 0.5, halfway between the config minimum and maximum.
		// Mathf.Lerp clamps, so ratings below 40 give the minimum.
		float fBallTypeState	= (GameRule.GetBallTypeSate(m_PlayerPitcher.m_AIPlayerData, m_currBallTypeID) - 40.0f) / 60.0f;
		m_fBallQualityForce		= Mathf.Lerp(LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BALL_QUALITY_FORCE_MIN), LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BALL_QUALITY_FORCE_MAX), fBallTypeState );
		
		// A perfect release replaces the scattered target with a fixed point.
		if( BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT == m_PitcherRelease ){
			m_PitchPos = new Vector3( 0f, 0.75f, 0f );
		}
		
		m_Spline = Utility.BuildSplinePoint( m_BallData, GameRule.CalcBallQuality( m_PlayerPitcher, m_PlayerPitcher.m_AIPlayerData, m_PitcherRelease, m_currBallTypeID ) );
		m_Spline.SetApplyRotate( true );
		
		// The aiming helper sits 0.8 above the spline start at the same z. Its look-at rotation is
		// copied onto the spline, so the curve bends toward m_PitchPos.
		m_THPoint.transform.position = new Vector3( 0, 0.8f, 18.44f );
		m_THPoint.transform.LookAt( m_PitchPos );
		
		m_Spline.SetStartPos( new Vector3( 0, 0, 18.44f ) );
		m_Spline.SetRotation( m_THPoint.transform.rotation );
		
		// The zero-time position depends on the spline ratio, so it is read only after the spline
		// is fully set.
		m_PitchZeroPos	= m_Spline.FindPosition( m_BallData.GetZeroPosTime( m_Spline.GetRatio() ) );
		
		if( BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT == m_PitcherRelease ){
			m_PitcherReleaseState.SetActive( true );
		}
	}
	
	/// <summary>
	/// Builds an AI pitch with the same spline steps as BuildAndCalcBall, but the ball type and
	/// target come from AI rules. It resets the hit gauge, derives a release grade from a pitching
	/// time that depends on the runner count, picks the ball type from the pitcher's report id, and
	/// positions the target by course.
	/// </summary>
	private void AIBuildAndCalcBall()
	{
		if( HDLS_PITCHER_MODE.eHDLS_PM_WINNINGSHOT == m_SceneState.CurPitcherMode() )
		{
			m_PlayerPitcher.CalcPitcherStrength( PITCHER_ADJ_STRENGTH.ePAS_WINNINGSHOT_THROW );
		}	
		else m_PlayerPitcher.CalcPitcherStrength( PITCHER_ADJ_STRENGTH.ePAS_THROW );
		
		m_SceneUI.ResetHitGuage();
		
		int nCurrBaseCouunt				= m_HDLSceneManager.GetAIPlayerManager().GetBaseRunnerCount();
		// Pitching time depends on the pitcher and how many runners are on base; the grade is then
		// read from that time.
		float fPitchingTime				= GameRule.BatterAI_GetPitchingTime( m_PlayerPitcher, nCurrBaseCouunt );
		m_PitcherRelease				= GameRule.BatterAI_GetPitchTime( fPitchingTime );
		
		int nPitchType					= GameRule.BatterAI_GetPitchingBallType( m_PlayerPitcher.GetCardBaseInfo().GetReportPitcherID() );
		// A perfect grade here forces ball type 0.
		if( BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT == m_PitcherRelease )	nPitchType = 0;
				
		m_PitcherRelease				= BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD;
				
		// The chosen slot index is turned into the pitcher card's ball type id.
		m_currBallTypeID				= m_PlayerPitcher.GetCardBaseInfo().GetPitcherPitchType( (BPLAYER_PITCH)nPitchType );
		BPLAYER_COURSE SelectedCourse	= GameRule.BatterAI_GetPitcherCourse( m_PlayerPitcher.GetCardBaseInfo().GetReportPitcherID() );
		
		// The strike-hit tool overrides every targeting rule with one fixed point.
		if( m_bStrikeHit )
		{
			m_PitchPos = new Vector3( 0.0f, 1.0f, 0.0f );
		}
		else
		{
			if( BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT == m_PitcherRelease )
			{
				m_PitchPos					= GameRule.GetStrikeZoneCenter();
			}
			else
			{
				// The centre course uses its course position directly before scattering. Corner
				// courses first get the control width and the inside or outside choice, then
				// scatter.
				if( BPLAYER_COURSE.eBPC_C == SelectedCourse ){
					m_PitchPos				= GameRule.BatterAI_PitchingPosition( SelectedCourse, m_PlayerPitcher.GetCardBaseInfo() );
					m_PitchPos				= CalcPitchPosition( m_PitcherRelease, m_PitchPos);
				}else{
					float fWBallControl = CalcPitcherControlWidth( m_PlayerPitcher );
					AI_PITCHER_THROWPOS_TYPE aiThrowType = CalcPitcherThrowPosType( m_PlayerPitcher );
					m_PitchPos				= GameRule.BatterAI_PitchingPositionByConner( SelectedCourse, fWBallControl, 
			                                                                              m_PlayerPitcher.GetCardBaseInfo(), aiThrowType );
					m_PitchPos				= CalcPitchPosition( m_PitcherRelease, m_PitchPos);
				}
			}
		}

		float fBallTypeState	= (GameRule.GetBallTypeSate(m_PlayerPitcher.m_AIPlayerData, m_currBallTypeID) - 40.0f) / 60.0f;
		m_fBallQualityForce		= Mathf.Lerp(LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BALL_QUALITY_FORCE_MIN), LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BALL_QUALITY_FORCE_MAX), fBallTypeState );
		
		// AI pitches read ball data from the AI ball data manager, and no fallback is tried here.
		m_BallData = LEVEL_MANAGER.m_AIBallDataManager.GetBallData( m_currBallTypeID );
		m_fSecPrtMeter = GameRule.CalcBallSpeed( m_PlayerPitcher, m_BallData, m_PlayerPitcher.m_AIPlayerData.PitcherSpeed(), m_PitcherRelease, out m_fThrowForce );
		
		float fQuality			= GameRule.CalcBallQuality( m_PlayerPitcher, m_PlayerPitcher.m_AIPlayerData, m_PitcherRelease, m_currBallTypeID );
		m_Spline = Utility.BuildSplinePoint( m_BallData, fQuality );
		m_Spline.SetApplyRotate( true );
		
		m_THPoint.transform.position = new Vector3( 0, 0.8f, 18.44f );
		m_THPoint.transform.LookAt( m_PitchPos );
		
		m_Spline.SetStartPos( new Vector3( 0, 0, 18.44f ) );
		m_Spline.SetRotation( m_THPoint.transform.rotation );
		
		m_PitchZeroPos	= m_Spline.FindPosition( m_BallData.GetZeroPosTime( m_Spline.GetRatio() ) );
		
		if( BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT == m_PitcherRelease ){
			m_PitcherReleaseState.SetActive( true );
		}
	}
	
	/// <summary>
	/// Maps a 3×3 grid cell to a catch motion number from 1 to 9. Column 0 gives 9, 6, 3 for rows 0
	/// to 2, column 1 gives 8, 5, 2, and column 2 gives 7, 4, 1. Any other index gives 0, which
	/// SetCatcherMotion ignores.
	/// </summary>
	private int GetCatcherMotionNo( int xIndex, int yIndex )
	{
		switch( xIndex )
		{
		case 0: //res
			switch( yIndex )
			{
			case 0:	return 9; 
			case 1: return 6;
			case 2: return 3;
			}
			break;
		case 1: //res
			switch( yIndex )
			{
			case 0:	return 8;
			case 1: return 5;
			case 2: return 2;
			}
			break;
		case 2: //res
			switch( yIndex )
			{
			case 0:	return 7;
			case 1: return 4;
			case 2: return 1;
			}
			break;
		}
		
		return 0;
	}
	
	/// <summary>
	/// Picks the catcher's catch motion from where the ball ends. The zone is widened by 1.4 and
	/// cut into thirds across. The height is compared with the zone centre, where more than half a
	/// row above is the top row and more than half a row below is the bottom row. Worked case with
	/// config widths 0.5 and 0.6 and height 0.5: centre 0.8, column width 0.2333, row 0.28. Ball at
	/// (0.2, 1.0) gives column 2 and row 2, so motion 1 plays.
	/// </summary>
	public void SetCatcherMotion( Vector3 Pos )
	{
		float zoneXWidth	= LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_XWIDTH );
		float zoneYWidth	= LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_YWIDTH );
		float zoneYHeight	= LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_YHEIGHT );
		// Centre height uses the unscaled zone height, so widening only changes the cell sizes.
		Vector2 Distance	= new Vector3( 0, zoneYHeight + zoneYWidth * 0.5f );
		
		zoneXWidth			*= 1.4f;		
		zoneYWidth			*= 1.4f;
		
		float m_xUnit		= zoneXWidth / 3.0f;
		float m_yUnit		= zoneYWidth / 3.0f;
		
		float xTmp			= Pos.x + zoneXWidth * 0.5f;
		int xIndex			= (int)( xTmp / m_xUnit );
		int yIndex			= 0;
		
		// Balls beyond the widened zone clamp to the edge columns, so a wild pitch still gets a
		// motion.
		if( xIndex > 2 )		xIndex = 2;
		else if( xIndex < 0 )	xIndex = 0;
		
		float yTmp			= Pos.y - Distance.y;
		if( yTmp > 0.0f )
		{
			if( yTmp > m_yUnit * 0.5f )	yIndex = 2;
			else						yIndex = 1;
		}
		else
		{
			if( Utility.FABS( yTmp ) > m_yUnit * 0.5f )	yIndex = 0;
			else								yIndex = 1;
		}
		
		switch( GetCatcherMotionNo( xIndex, yIndex ) )
		{
		case 1:
			m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_CATCH1_CA );
			break;
		case 2:
			m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_CATCH2_CA );
			break;
		case 3:
			m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_CATCH3_CA );
			break;
		case 4:
			m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_CATCH4_CA );
			break;
		case 5:
			m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_CATCH5_CA );
			break;
		case 6:
			m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_CATCH6_CA );
			break;
		case 7:
			m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_CATCH7_CA );
			break;
		case 8:
			m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_CATCH8_CA );
			break;
		case 9:
			m_PlayerCatcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_CATCH9_CA );
			break;
		}
	}
	
	/// <summary>
	/// First gate of the AI bunt. It needs a runner on base, fewer than two strikes and fewer than
	/// two outs, a batter outside lineup indices 3 to 5, an inning after the fifth, a score gap of
	/// 2 or less, and a pitcher grade not below the batter's. Any failed test returns false.
	/// </summary>
	private bool CalcAIBuntPossible1()
	{
		AIPlayerManager aiManager		= m_HDLSceneManager.GetAIPlayerManager(); 
		
		//4.	아군선수와 현재 주루플레이어중 한명이라도 있을 때
		if( aiManager.m_BaseRunnerManager.IsEmptyBaseRunner() )							return false;
		
		//1.	주심에 의한 스트라이크 카운트 2개 미만(2개 미만으로 스트라이크존에 볼이 들어 왔을 때)
		if( m_HDLSceneManager.GetStrikeCount() >= 2 )									return false;
		
		//2.	1아웃상황에서 방어진영(캐스터, 퍼스트, 서드)
		if( m_HDLSceneManager.GetOutCount() >= 2 )										return false;
		
		int nLineUP = aiManager.m_AttackTeam.GetBatterCurrLineUP( m_PlayerBatter );
		// Lineup indices 3 to 5 never bunt by this rule.
		if( nLineUP >= 3 && nLineUP <= 5 )				return false;
		
		if( m_HDLSceneManager.GetInning() <= 5 )										return false;
		
		//6.	양 팀의 점수차가 2점 이내일 경우
		int ForceDif		= Utility.ABS( m_HDLSceneManager.m_HomeTeamPoint - m_HDLSceneManager.m_AwayTeamPoint );
		if( ForceDif >= 3 )																return false;
		
		//7.	투수의 능력치가 타자 능력치보다 높은 경우(실행 할 내부 값은 구간 비율값을 정하여)
		if( m_PlayerPitcher.GetCardBaseInfo().GetGrade() < m_PlayerBatter.GetCardBaseInfo().GetGrade() )
		{
			return false;
		}
		
		return true; 
	}
	
	/// <summary>
	/// Second gate. Any one of three tests allows the bunt: a grade gap of at least 4, an average
	/// of contact and power of 60 or less, or an average of 80 or less from the sixth inning on
	/// with a gap of one run or less and at least one runner. For example, contact 50 and power 70
	/// average 60 and pass.
	/// </summary>
	private bool CalcAIBuntPossible2()
	{
		bool bExecute	= false;
		
		uint col1 = m_PlayerPitcher.GetCardBaseInfo().GetGrade();
		uint col2 = m_PlayerBatter.GetCardBaseInfo().GetGrade();
		if( col1 - col2 >= 4 )		bExecute	= true;
		
		//11. 타자의 파워가 60-80 이하일 경우 계산하여 비율에 따라 확률 적 번트 수행
		float fContactAvarageValue = 0.0f;
		// Contact is read for the side facing the pitcher: right contact when the pitcher is a
		// left depender, left contact otherwise.
		if( m_PlayerPitcher.IsLeftDepender() )	fContactAvarageValue = m_PlayerBatter.m_AIPlayerData.BatterContactR();
		else	fContactAvarageValue = m_PlayerBatter.m_AIPlayerData.BatterContactL();
		
		float fPowerAvarageValue	= m_PlayerBatter.m_AIPlayerData.BatterPower();
		float fFinalAvarageValue	= ( fContactAvarageValue + fPowerAvarageValue )  * 0.5f;
		
		if( fFinalAvarageValue <= 60 ){
			bExecute	= true;
		}
		
		//12. 6이닝 이후 타율 계산시 80 이하 이고 1점차 이내이며 1루에 주자가 있을 경우 번트
		if( fFinalAvarageValue <= 80 && m_HDLSceneManager.GetInning() >= 6 )
		{
			int ForceDif		= Utility.ABS( m_HDLSceneManager.m_HomeTeamPoint - m_HDLSceneManager.m_AwayTeamPoint );
			if( ForceDif <= 1 && m_HDLSceneManager.GetAIPlayerManager().m_BaseRunnerManager.GetBaseRunnerCount() >= 1 )
			{
				bExecute	= true;
			}
		}
		
		return bExecute;
	}
	
	/// <summary>
	/// Final roll of the AI bunt. It picks a table percentage by score gap, out count and which
	/// bases are occupied. Since it runs only after CalcAIBuntPossible1 passed, the gap is at most
	/// 2, so the case-2 table is used only at exactly 2, and outs are 0 or 1. Every occupied-base
	/// combination has its own value; empty bases fall through to false.
	/// </summary>
	private bool CalcActiveBunt()
	{
		AIPlayerManager aiManager		= m_HDLSceneManager.GetAIPlayerManager(); 
		
		bool [] bCheckBase	= new bool[3];
		bCheckBase[0]	= aiManager.m_BaseRunnerManager.CheckRunnerInBase( AIBASE_PLAYER_ROLE.eABPR_1STBASE );
		bCheckBase[1]	= aiManager.m_BaseRunnerManager.CheckRunnerInBase( AIBASE_PLAYER_ROLE.eABPR_2STBASE );
		bCheckBase[2]	= aiManager.m_BaseRunnerManager.CheckRunnerInBase( AIBASE_PLAYER_ROLE.eABPR_3STBASE );
		
		int ForceDif		= m_HDLSceneManager.m_HomeTeamPoint - m_HDLSceneManager.m_AwayTeamPoint;
		// Absolute score gap, so leading or trailing uses the same table.
		ForceDif			= ForceDif >= 0 ? ForceDif : -ForceDif;
		
		if( ForceDif >= 2 )
		{
			//case 2
			if( m_HDLSceneManager.GetOutCount() == 0 )
			{
				if( bCheckBase[0] && false == bCheckBase[1] &&  false == bCheckBase[2] ) return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase2_0Out1B ) );
				if( false == bCheckBase[0] && bCheckBase[1] && false == bCheckBase[2] ) return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase2_0Out2B ) );
				if( false == bCheckBase[0] && false == bCheckBase[1] && bCheckBase[2] ) return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase2_0Out3B ) );
				if( bCheckBase[0] && bCheckBase[1] && false == bCheckBase[2] ) return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase2_0Out12B ) );
				if( bCheckBase[0] && false == bCheckBase[1] && bCheckBase[2] ) return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase2_0Out13B ) );
				if( false == bCheckBase[0] && bCheckBase[1] && bCheckBase[2] ) return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase2_0Out23B ) );
				if( bCheckBase[0] && bCheckBase[1] && bCheckBase[2] ) return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase2_0Out123B ) );

			}
			else if( m_HDLSceneManager.GetOutCount() == 1 )
			{
				if( bCheckBase[0] && false == bCheckBase[1] && false == bCheckBase[2] ) return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase2_1Out1B ) );
				if( false == bCheckBase[0] && bCheckBase[1] && false == bCheckBase[2] ) return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase2_1Out2B ) );
				if( false == bCheckBase[0] && false == bCheckBase[1] && bCheckBase[2] ) return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase2_1Out3B ) );
				if( bCheckBase[0] && bCheckBase[1] && false == bCheckBase[2] ) return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase2_1Out12B ) );
				if( bCheckBase[0] && false == bCheckBase[1] && bCheckBase[2] ) return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase2_1Out13B ) );		
				if( false == bCheckBase[0] && bCheckBase[1] && bCheckBase[2] ) return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase2_1Out23B ) );		
				if( bCheckBase[0] && bCheckBase[1] && bCheckBase[2] ) return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase2_1Out123B ) );					
			}
		}
		else
		{
			//case 1
			if( m_HDLSceneManager.GetOutCount() == 0 )
			{
				if( bCheckBase[0] && false == bCheckBase[1] &&  false == bCheckBase[2] ) return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase1_0Out1B ) );
				if( false == bCheckBase[0] && bCheckBase[1] && false == bCheckBase[2] ) return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase1_0Out2B ) );
				if( false == bCheckBase[0] && false == bCheckBase[1] && bCheckBase[2] ) return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase1_0Out3B ) );
				if( bCheckBase[0] && bCheckBase[1] && false == bCheckBase[2] ) return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase1_0Out12B ) );
				if( bCheckBase[0] && false == bCheckBase[1] && bCheckBase[2] ) return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase1_0Out13B ) );
				if( false == bCheckBase[0] && bCheckBase[1] && bCheckBase[2] ) return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase1_0Out23B ) );
				if( bCheckBase[0] && bCheckBase[1] && bCheckBase[2] ) return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase1_0Out123B ) );					
			}
			else if( m_HDLSceneManager.GetOutCount() == 1 )
			{
				if( bCheckBase[0] && false == bCheckBase[1] && false == bCheckBase[2] ) return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase1_1Out1B ) );
				if( false == bCheckBase[0] && bCheckBase[1] && false == bCheckBase[2] ) return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase1_1Out2B ) );
				if( false == bCheckBase[0] && false == bCheckBase[1] && bCheckBase[2] ) return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase1_1Out3B ) );
				if( bCheckBase[0] && bCheckBase[1] && false == bCheckBase[2] ) return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase1_1Out12B ) );
				if( bCheckBase[0] && false == bCheckBase[1] && bCheckBase[2] ) return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase1_1Out13B ) );		
				if( false == bCheckBase[0] && bCheckBase[1] && bCheckBase[2] ) return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase1_1Out23B ) );		
				if( bCheckBase[0] && bCheckBase[1] && bCheckBase[2] ) return Utility.CheckRandomPer100(m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfBCase1_1Out123B ) );					
			}	
		}
		return false; 
	}
	
	/// <summary>
	/// Sets up semi-auto tracking for the AI batter. The speed comes from contact against the
	/// pitcher's throwing hand. The point starts at the zone's vertical centre. The target is
	/// m_PitchFinalPos shifted by up to the release grade's range on each axis. For example, a
	/// range of 0.1 gives x and y offsets between -0.1 and 0.1.
	/// </summary>
	private void CalcAIAutoTracking()
	{
		float bgHeight		= LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_YWIDTH );
		float startLine		= LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_YHEIGHT );		
		
		float fContactAvarageValue = 0.0f;
		if( m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand() )	fContactAvarageValue = m_PlayerBatter.m_AIPlayerData.BatterContactL();
		else	fContactAvarageValue = m_PlayerBatter.m_AIPlayerData.BatterContactR();
				
		m_fAutoTrackingSpeed		= GameRule.GetAutoTrackingSpeed( fContactAvarageValue );
		
		m_AutoTrackingStartPos 		= new Vector3( 0.0f, startLine + bgHeight * 0.5f, 0.0f );
		m_AutoTrackingCurrPos		= m_AutoTrackingStartPos;
		float fRangeValue			= 0.0f;
		
		switch( GetCurPitchRelease() )
		{
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD:		
			fRangeValue		= m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfHit_Focus_BAD );			
			break;
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL:	
			fRangeValue		= m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfHit_Focus_NORMAL );			
			break;
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD:		
			fRangeValue		= m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfHit_Focus_GOOD );			
			break;
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT:	
			fRangeValue		= m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfHit_Focus_PERFECT );		
			break;
		}
		
		// Drawing from 0 to twice the range and subtracting the range centres the offset on zero.
		float fRandomX		= UnityEngine.Random.Range(0.0f, fRangeValue*2.0f) - fRangeValue;
		float fRandomY		= UnityEngine.Random.Range(0.0f, fRangeValue*2.0f) - fRangeValue;
		Vector3 RandomPos	= new Vector3( fRandomX, fRandomY, 0.0f );
		
		m_AutoTrackingTargetPos	= m_PitchFinalPos + RandomPos;
	}
	
	/// <summary>
	/// Returns the base role the AI pitcher should hold. That requires both a hold target from the
	/// AI manager and a passing execution check for that runner; otherwise it returns none.
	/// </summary>
	private AIBASE_PLAYER_ROLE CalcAIPitcherRunnerHold( out AIPlayer aiRunner )
	{
		AIPlayerManager aiManager		= m_HDLSceneManager.GetAIPlayerManager();
		AIBASE_PLAYER_ROLE aiRoleValue	= aiManager.FindRunnerHoldTarget( out aiRunner );
		if( aiRoleValue != AIBASE_PLAYER_ROLE.eABPR_NONE )
		{
			if( aiManager.CalcExecuteAIRunnerHold( aiRunner ) )
			{
				return aiRoleValue;
			}
		}
		
		return AIBASE_PLAYER_ROLE.eABPR_NONE;
	}
	
	private void AIBuildBall()
	{
		AIBuildAndCalcBall();
	}
	
	/// <summary>
	/// Runs the three AI bunt stages in order and keeps m_bAIProcessBunt false unless all pass.
	/// Clearing it first means an earlier pitch's decision never carries over.
	/// </summary>
	private void CalcAIBuntProcess()
	{
		m_bAIProcessBunt		= false;
		
		//process 1.
		if( true == CalcAIBuntPossible1() )
		{
			//process 2.
			if( true == CalcAIBuntPossible2() )
			{
				//process 3.
				m_bAIProcessBunt	= CalcActiveBunt();
			}
		}
	}

	/// <summary>
	/// Starts a throw. It clears the catching player and the dead-ball flag, then builds the ball
	/// for the play type. Defence readies and the pitcher throws with motion 2 on empty bases or
	/// motion 1 with runners.
	/// </summary>
	public void StartThrowMotion()
	{
		m_HDLSceneManager.GetAIPlayerManager().SetCatchingPlayer( null );
		ClearDeadBallStatus();
		
		switch( m_HDLSceneManager.m_PlayType )
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
			// When the user bats, the whole pitch is chosen and built by AI.
			AIBuildBall();		
			break;
		case PLAY_SCENE_TYPE.ePST_PITCHER:
			m_bAIHit = false;			
			// The user's indicator gives the target on the z = 0 plane before scatter is added.
			m_PitchPos = m_SceneUI.GetPitchIndicatorPos();
			m_PitchPos.z = 0;
			
			//gauge
			float FRange		= GameRule.GetPitcherControlValue((ushort)m_PlayerPitcher.m_AIPlayerData.PitcherControl());
			// Scatter side is FRange plus twice FRange times the gauge value, centred on the
			// target. For example, FRange 0.1 and gauge 0.5 give side 0.2, so each axis moves
			// between -0.1 and 0.1.
			float FSize			= FRange + FRange * 2.0f * m_PitchGaugeScaleValue;
			
			float fRandomX		= UnityEngine.Random.Range( 0.0f, FSize );
			float fRandomY		= UnityEngine.Random.Range( 0.0f, FSize );
			m_PitchPos.x		+= fRandomX - ( FSize * 0.5f );
			m_PitchPos.y		+= fRandomY - ( FSize * 0.5f );
			
			m_currBallTypeID	= m_SceneUI.m_PrecdictNo;
			
			// The predict number is consumed here and reset, so the next pitch needs a new
			// selection.
			m_SceneUI.m_PrecdictNo = -1;
			m_SceneUI.m_PrecdictValue = 0;
			
			BuildAndCalcBall();
			// The catcher motion uses the spline end at parameter 1. It is computed from this
			// first spline, before release rebuilds it.
			SetCatcherMotion( m_Spline.FindPosition( 1.0f ) );
			
			//AI Take Effect 
			//Semi AutoTracking
			CalcAIAutoTracking();
			if( m_bAIProcessBunt ){
				OnStartBuntAI();
			}
			break;
		}
		
		m_HDLSceneManager.GetAIPlayerManager().m_DefenseTeam.StartDefenseReady();
		if( m_HDLSceneManager.GetAIPlayerManager().m_BaseRunnerManager.IsEmptyBaseRunner() )
		{
			PlayPitcherMotion( PLAYER_MOTION_TYPE.ePMT_P_THROW_2, false );
		}
		else
		{
			PlayPitcherMotion( PLAYER_MOTION_TYPE.ePMT_P_THROW_1, false );
		}
	}	

	public void UpdateBallPickerPosition( Vector3 Pos )
	{
	}

	/// <summary>
	/// Rebuilds the spline from the actual hand position at release. It keeps the ball data and
	/// grade from the earlier build, re-aims at m_PitchPos, and caches the position at the ball
	/// data's in-time.
	/// </summary>
	private void BuildNewSpline( Vector3 v3ThrowPos )
	{
		m_Spline = null;
		m_Spline = Utility.BuildSplinePoint2( v3ThrowPos, m_BallData, GameRule.CalcBallQuality( m_PlayerPitcher, m_PlayerPitcher.m_AIPlayerData, m_PitcherRelease, m_currBallTypeID ) );
		m_Spline.SetApplyRotate( true );
	
		m_THPoint.transform.position			= new Vector3( 0, 0.8f, 18.44f );
		m_THPoint.transform.LookAt( m_PitchPos );

		m_Spline.SetStartPos( new Vector3( 0, 0, 18.44f ) );
		m_Spline.SetRotation( m_THPoint.transform.rotation );
		
		m_PitchZeroPos	= m_Spline.FindPosition( m_BallData.fInTime );
	}
	
	/// <summary>
	/// Decides a hit-by-pitch from two samples near the end of the spline, at 0.85 and 0.95. For a
	/// batter on the positive x side either sample must have x between 0.48 and 0.98; on the other
	/// side the range is mirrored to -0.98 to -0.48. The result is stored in m_bDeadBall, which
	/// blocks every hit and bunt path.
	/// </summary>
	private void CheckDeadBallStatus2()
	{
		ClearDeadBallStatus();
		
		Vector3 BatterPos	= m_PlayerBatter.GetGameObject().transform.position;
		
		Vector3 p1			= m_Spline.FindPosition( 0.85f );
		Vector3 p2			= m_Spline.FindPosition( 0.95f );
		
		Debug.LogWarning( "DeadBall Start = " + p1 + " , End = " + p2 );
		
		bool bDeadBall		= false;
		
		if( BatterPos.x > 0.0f )
		{
			if( ( p1.x >= 0.48f && p1.x <= 0.98f ) )
				bDeadBall	= true;
			else if( ( p2.x >= 0.48f && p2.x <= 0.98f ) )
				bDeadBall	= true;
		}
		else
		{
			if( ( p1.x <= -0.48f && p1.x >= -0.98f ) )
				bDeadBall	= true;
			else if( ( p2.x <= -0.48f && p2.x >= -0.98f ) )
				bDeadBall	= true;
		}
				
		m_bDeadBall		= bDeadBall;
	}

	/// <summary>
	/// Picks a timing value from the table by release grade and lets GameRule turn it into the AI
	/// hit time. A grade outside the four cases uses 1.0.
	/// </summary>
	private void CalcAIHitTimming()
	{
		float fTimming = 1.0f;
		switch( m_PitcherRelease )
		{
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD:
			fTimming = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfHit_Timming_BAD );
			break;
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL:
			fTimming = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfHit_Timming_NORMAL );
			break;
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD:
			fTimming = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfHit_Timming_GOOD );
			break;
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT:
			fTimming = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfHit_Timming_PERFECT );
			break;
		}

		m_fAIHitTime = GameRule.BatterAI_GetHitTiming( fTimming );
	}
	
	/// <summary>
	/// Classifies the pitch for the AI swing: case 1 when both the final point and the tracking
	/// target are in the zone, case 2 when only the final point is, case 3 when only the target is,
	/// and case 4 when neither is.
	/// </summary>
	private AI_HIT_CALC CalcAISwingCase()
	{
		bool bTargetPointStike	= GameRule.CheckStrikeZone( LEVEL_MANAGER.m_GameConfig, m_AutoTrackingTargetPos );
		bool bFinalPointStrike	= GameRule.CheckStrikeZone( LEVEL_MANAGER.m_GameConfig, m_PitchFinalPos );
		
		if( ( bFinalPointStrike ) &&
			( bTargetPointStike ) )
		{
			//현재 위치와 진행방향 둘다 스트라이크 존일때 
			return AI_HIT_CALC.eAHC_CASE1;
		}
		
		if( ( bFinalPointStrike ) &&
			( false == bTargetPointStike) )
		{
			//현재 위치는 스트라이크 존에 있지만 진행 방향은 스트라이크 존이 아닐 때
			return AI_HIT_CALC.eAHC_CASE2;
		}
		
		if( ( false == bFinalPointStrike ) &&
			( bTargetPointStike ) )
		{
			//현재 위치는 스트라이크 존이 아니지만 진행 방향은 스트라이크 존일 때
			return AI_HIT_CALC.eAHC_CASE3;
		}
		
		if( ( false == bFinalPointStrike ) &&
			( false == bTargetPointStike ) )
		{
			//모두 스트라이크 존이 아닌 경우
			return AI_HIT_CALC.eAHC_CASE4;
		}
	
		return AI_HIT_CALC.eAHC_CASE4;
	}
	
	/// <summary>
	/// Rolls whether the AI batter swings. A bad release always swings. Normal, good and perfect
	/// releases roll a table percentage chosen by release, strike count (0 or 1 versus 2) and case.
	/// Any other strike count leaves the flag false, and ball counts play no part.
	/// </summary>
	private void CalcAISwing( AI_HIT_CALC aiHitCalcValue )
	{		
		m_bAISwing		= false;
		
		switch( m_PitcherRelease )
		{
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD:
			m_bAISwing			= true;
			break;
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL:
			int nStrikeCount = m_HDLSceneManager.GetStrikeCount();
			if( nStrikeCount == 0 || nStrikeCount == 1 )				//0S or 1S
			{
				switch( aiHitCalcValue )
				{
				case AI_HIT_CALC.eAHC_CASE1:
					m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSwing_NORMAL_01STK_CASE1 ) );
					break;
				case AI_HIT_CALC.eAHC_CASE2:
					m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSwing_NORMAL_01STK_CASE2 ) );
					break;
				case AI_HIT_CALC.eAHC_CASE3:
					m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSwing_NORMAL_01STK_CASE3 ) );
					break;
				case AI_HIT_CALC.eAHC_CASE4:
					m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSwing_NORMAL_01STK_CASE4 ) );
					break;
				}
			}
			else if( nStrikeCount == 2 )	//2S
			{
				switch( aiHitCalcValue )
				{
				case AI_HIT_CALC.eAHC_CASE1:
					m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSwing_NORMAL_2STK_CASE1 ) );
					break;
				case AI_HIT_CALC.eAHC_CASE2:
					m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSwing_NORMAL_2STK_CASE2 ) );
					break;
				case AI_HIT_CALC.eAHC_CASE3:
					m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSwing_NORMAL_2STK_CASE3 ) );
					break;
				case AI_HIT_CALC.eAHC_CASE4:
					m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSwing_NORMAL_2STK_CASE4 ) );
					break;
				}
			}
			break;
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD:
			int nStrikeCount2 = m_HDLSceneManager.GetStrikeCount();
			if( nStrikeCount2 == 0 || nStrikeCount2 == 1 )				//0S or 1S
			{
				switch( aiHitCalcValue )
				{
				case AI_HIT_CALC.eAHC_CASE1:
					m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSwing_GOOD_01STK_CASE1 ) );
					break;
				case AI_HIT_CALC.eAHC_CASE2:
					m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSwing_GOOD_01STK_CASE2 ) );
					break;
				case AI_HIT_CALC.eAHC_CASE3:
					m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSwing_GOOD_01STK_CASE3 ) );
					break;
				case AI_HIT_CALC.eAHC_CASE4:
					m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSwing_GOOD_01STK_CASE4 ) );
					break;
				}
			}
			else if( nStrikeCount2 == 2 )	//2S
			{
				switch( aiHitCalcValue )
				{
				case AI_HIT_CALC.eAHC_CASE1:
					m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSwing_GOOD_2STK_CASE1 ) );
					break;
				case AI_HIT_CALC.eAHC_CASE2:
					m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSwing_GOOD_2STK_CASE2 ) );
					break;
				case AI_HIT_CALC.eAHC_CASE3:
					m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSwing_GOOD_2STK_CASE3 ) );
					break;
				case AI_HIT_CALC.eAHC_CASE4:
					m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSwing_GOOD_2STK_CASE4 ) );
					break;
				}
			}
			break;
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT:
			int nStrikeCount3 = m_HDLSceneManager.GetStrikeCount();
			if( nStrikeCount3 == 0 || nStrikeCount3 == 1 )				//0S or 1S
			{
				switch( aiHitCalcValue )
				{
				case AI_HIT_CALC.eAHC_CASE1:
					m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSwing_PERFECT_01STK_CASE1 ) );
					break;
				case AI_HIT_CALC.eAHC_CASE2:
					m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSwing_PERFECT_01STK_CASE2 ) );
					break;
				case AI_HIT_CALC.eAHC_CASE3:
					m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSwing_PERFECT_01STK_CASE3 ) );
					break;
				case AI_HIT_CALC.eAHC_CASE4:
					m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSwing_PERFECT_01STK_CASE4 ) );
					break;
				}
			}
			else if( nStrikeCount3 == 2 )	//2S
			{
				switch( aiHitCalcValue )
				{
				case AI_HIT_CALC.eAHC_CASE1:
					m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSwing_PERFECT_2STK_CASE1 ) );
					break;
				case AI_HIT_CALC.eAHC_CASE2:
					m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSwing_PERFECT_2STK_CASE2 ) );
					break;
				case AI_HIT_CALC.eAHC_CASE3:
					m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSwing_PERFECT_2STK_CASE3 ) );
					break;
				case AI_HIT_CALC.eAHC_CASE4:
					m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfSwing_PERFECT_2STK_CASE4 ) );
					break;
				}
			}
			break;
		}
	}
	
	/// <summary>
	/// Handles the ball leaving the pitcher's hand. It spawns the thrown ball at the hand and shows
	/// a powder effect on a perfect release. It then rebuilds the spline from that point, enters
	/// pitch processing, and computes the AI hit time, swing decision and dead-ball result before
	/// counting the pitch. The swing and dead-ball checks need the rebuilt spline and the tracking
	/// target from StartThrowMotion.
	/// </summary>
	public void OnThrowByMotion( Vector3 pos )
	{
		Debug.Log( "OnThrowByMotion " + m_PitchFinalPos +  ", bSwing = " + m_bAISwing + ", HitTiming = " + m_fAIHitTime );
		
		Transform tr = GlobalData.MakeTHPrefab();
		tr.position = pos;
		GlobalData.SetPitcherThrowBall( tr.gameObject );
		
		//power ball
		if( GetCurPitchRelease() == BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT )
		{
			if( m_HDLSceneManager != null )
			{
				// Right-hand deliveries and unknown hands use the first powder object, left-hand
				// deliveries the second; the scene manager hides it a second later.
				switch( m_PlayerPitcher.GetCardBaseInfo().GetPitcherHand() )
				{
				default:
				case BPLAYER_PITCHER_HAND.eBPPH_RP_OVER:
				case BPLAYER_PITCHER_HAND.eBPPH_RP_SIDE:
				case BPLAYER_PITCHER_HAND.eBPPH_RP_UNDER:
					m_HDLSceneManager.m_Powder.SetActive( true );
					m_HDLSceneManager.m_Powder.transform.position = pos;
					m_HDLSceneManager.Invoke("DeactivePowder", 1.0f );
					break;
				case BPLAYER_PITCHER_HAND.eBPPH_LP_OVER:
				case BPLAYER_PITCHER_HAND.eBPPH_LP_SIDE:
				case BPLAYER_PITCHER_HAND.eBPPH_LP_UNDER:
					m_HDLSceneManager.m_Powder2.SetActive( true );
					m_HDLSceneManager.m_Powder2.transform.position = pos;
					m_HDLSceneManager.Invoke("DeactivePowder2", 1.0f );
					break;
				}
			}
		}
		
		BuildNewSpline( pos );
		
		m_SceneState.SetSceneState( (int)HDLS_BASESET.HDLS_PITCHHING_PROCESSING );				
		
		CalcAIHitTimming();
		CalcAISwing( CalcAISwingCase() );
		CheckDeadBallStatus2();		
		
		m_HDLSceneManager.AddPitcherPitchingCount();
	}	
	
	/// <summary>
	/// Creates the HD ball and plays its throw animation, only in the throw end, pitch calculation
	/// or turn end states.
	/// </summary>
	public void PlayHDAnmation()
	{		
		if( m_SceneState.GetSceneState() == (int)HDLS_BASESET.HDLS_THROWEND || m_SceneState.GetSceneState() == (int)HDLS_BASESET.HDLS_CALCPITCHING || m_SceneState.GetSceneState() == (int)HDLS_BASESET.HDLS_TURNEND )
		{
			m_HDBall = UnityEngine.Object.Instantiate(AssetBundleManager.LoadAssetBundleData( 
				"AssetBundle_Game", "Game/HDBall" )
				, Vector3.zero, Quaternion.identity) as GameObject;
			m_HDBall.name = "BALL_HD";
			m_HDBall.transform.position	= Vector3.zero;
			m_HDBall.animation.Play( "ball throw animation" );
		}
	}
	
	public void PlayHDAnmation( float fInvokeTime )
	{
		m_HDLSceneManager.PlayHDAnmation( fInvokeTime );
	}
	/// <summary>
	/// Chains animations on motion completion. A finished throw releases the ball from the hand
	/// dummy. Catch CA motions lead to AC motions, and DE motions lead to the catcher's throw back
	/// while in THROWEND, with the pitcher returning. Swing, miss and cancel motions restart the
	/// scene during pitch calculation. Dead-ball and four-ball motions hand over to scoring, and
	/// home-run motions move through their camera stages.
	/// </summary>
	public void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
	{
		if( PLAYER_MOTION_TYPE.ePMT_B_BUNT_HIT == motion )
		{
			if( m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER )
			{
				OnBuntByMotion();
			}
		}
		else if( PLAYER_MOTION_TYPE.ePMT_B_HIT == motion ) 
		{
			OnHitByMotion();
		}
		else if( PLAYER_MOTION_TYPE.ePMT_B_BUNT_HUTSWING == motion ||
				 PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1 == motion || 
				 PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2 == motion ||
				 PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3 == motion ||
				 PLAYER_MOTION_TYPE.ePMT_B_BUNT_CANCLE == motion || 
				 PLAYER_MOTION_TYPE.ePMT_B_CANCEL == motion  ||
				 PLAYER_MOTION_TYPE.ePMT_B_CANCEL_2 == motion
				 )
		{
			// Only the batter's own motion during CALCPITCHING restarts the scene, so the same
			// motion types on other players do nothing here.
			if( m_SceneState.GetSceneState() == (int)HDLS_BASESET.HDLS_CALCPITCHING && m_PlayerBatter.GetGameObject() == go )
			{
				m_HDLSceneManager.StartScene();
			}
			
			PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_WAIT, false );
		}
		else if( motion == PLAYER_MOTION_TYPE.ePMT_P_THROW_1 ||
				 motion == PLAYER_MOTION_TYPE.ePMT_P_THROW_2 )
		{
			BipedLinker linker = go.GetComponent<BipedLinker>();
			GameObject obj = null;
			//현재 선택된 투수의 투구 모션 LorR 타입체크.
			if (GameRule.IsLeftThrow(m_PlayerPitcher.GetCardBaseInfo().GetHand()))
			{
				obj = linker.FindBiped( MotionUtil.GetPitcherHDummy(true) );
			}
			else
			{
				obj = linker.FindBiped( MotionUtil.GetPitcherHDummy(false) );
			}
			OnThrowByMotion( obj.transform.position );
			
			PlayPitcherMotion( PLAYER_MOTION_TYPE.ePMT_P_THROW_END, false );
		}
		else if( motion == PLAYER_MOTION_TYPE.ePMT_B_FOUR_BALL ) 
		{
			// Four balls: only the batter's motion in CALCPITCHING switches to the score camera,
			// puts the batter in the runner wait motion and awards the base.
			if( m_SceneState.GetSceneState() == (int)HDLS_BASESET.HDLS_CALCPITCHING && m_PlayerBatter.GetGameObject() == go )
			{
				m_CameraManager.ActiveCamera(eCameraType.eCT_SCORE_CAMERA);
				m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_R_WAIT );
				
				m_HDLSceneManager.SetBaseOnBalls();
			}
		}
		else if( motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH1_CA )
		{
			PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_CATCH1_AC );
		}
		else if( motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH2_CA )
		{
			PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_CATCH2_AC );
		}
		else if( motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH3_CA )
		{
			PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_CATCH3_AC );
		}
		else if( motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH4_CA )
		{
			PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_CATCH4_AC );
		}
		else if( motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH5_CA )
		{
			PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_CATCH5_AC );
		}
		else if( motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH6_CA )
		{
			PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_CATCH6_AC );
		}
		else if( motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH7_CA )
		{
			PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_CATCH7_AC );
		}
		else if( motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH8_CA )
		{
			PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_CATCH8_AC );
		}
		else if( motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH9_CA )
		{
			PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_CATCH9_AC );
		}
		else if( motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH1_DE ||
				 motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH2_DE ||
				 motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH3_DE ||
			     motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH4_DE ||
				 motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH5_DE ||
				 motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH6_DE ||
				 motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH7_DE ||
				 motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH8_DE ||
				 motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH9_DE )
		{
			// The catcher throws the ball back only in THROWEND; the pitcher's return motion
			// depends on whether runners are on base.
			if( m_SceneState.GetSceneState() == (int)HDLS_BASESET.HDLS_THROWEND )
			{
				PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_THROW_1 );

				if( m_HDLSceneManager.GetAIPlayerManager().m_BaseRunnerManager.IsEmptyBaseRunner() )	PlayPitcherMotion( PLAYER_MOTION_TYPE.ePMT_P_RETURN_2, false );
				else	PlayPitcherMotion( PLAYER_MOTION_TYPE.ePMT_P_RETURN, false );
			}
		}
		else if( motion == PLAYER_MOTION_TYPE.ePMT_C_THROW_1 )
		{
			m_HDLSceneManager.PlayHDAnmation();
			PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_RETURN_1 );
		}
		else if( PLAYER_MOTION_TYPE.ePMT_B_DEAD_BALL_1 == motion )
		{
			if( m_SceneState.GetSceneState() == (int)HDLS_BASESET.HDLS_DEADBALLWAIT )
			{
				m_CameraManager.ActiveCamera(eCameraType.eCT_SCORE_CAMERA);
				m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_R_WAIT );
				
				OnCallBackDeadBall();
			}
		}
		else if( PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_RUN == motion )
		{
			if( m_SceneState.GetSceneState() == (int)HDLS_BASESET.HDLS_HOMERUN )
			{
				m_CameraManager.ActiveCamera(eCameraType.eCT_HOMERUN_RUN2);
				m_PlayerBatter.InitAHomeRun1();
			}
		}
		else if( PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_RUN_1 == motion )
		{
			if( m_SceneState.GetSceneState() == (int)HDLS_BASESET.HDLS_HOMERUN )
			{
				// Coin flip between the two home-in sequences. Both move the batter to the origin
				// and face it toward positive z.
				if( Utility.CheckRandomPer100(50.0f) )
				{
					m_CameraManager.ActiveCamera(eCameraType.eCT_HOMERUN_HOME_IN2);
					m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN );
					m_PlayerBatter.SetPosition( Vector3.zero );
					m_PlayerBatter.LookAt( new Vector3(0.0f, 0.0f, 1.0f), false );
				}
				else
				{
					m_CameraManager.ActiveCamera(eCameraType.eCT_HOMERUN_HOME_IN1);
					m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN_1 );
					m_PlayerBatter.SetPosition( Vector3.zero );
					m_PlayerBatter.LookAt( new Vector3(0.0f, 0.0f, 1.0f), false );
				}
			}
		}
		else if( PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN == motion )
		{
			if( m_SceneState.GetSceneState() == (int)HDLS_BASESET.HDLS_HOMERUN )
			{
				OnCallBackBallDead();
			}
		}
		else if( PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN_1 == motion )
		{	
			if( m_SceneState.GetSceneState() == (int)HDLS_BASESET.HDLS_HOMERUN )				OnCallBackBallDead();
		}
	}
	
	/// <summary>
	/// Per-frame work in order. The game UI manager and scene state update first. While the main
	/// camera of the play type is off, the flight distance of an unlanded hit ball is shown. An
	/// active bunt start becomes a bunt hit when the ball nears. Editor keys adjust time scale and
	/// sound. The hand-play timer and the camera manager update last.
	/// </summary>
	public void Update()
	{
		LEVEL_MANAGER.m_GameUIManager.Update();

		if( null != m_SceneState )
		{
			m_SceneState.Update();	
		}
		
		bool bReverseCamera		= false;
		switch( m_HDLSceneManager.m_PlayType )
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
			bReverseCamera = m_CameraManager.GetCamera(eCameraType.eCT_BATTERCAMERA).enabled;
			break;
		case PLAY_SCENE_TYPE.ePST_PITCHER:
			bReverseCamera = m_CameraManager.GetCamera(eCameraType.eCT_PITCHERCAMERA).enabled;
			break;
		}
		
		if( false == bReverseCamera && GlobalData.GetSMHitBall() != null )
		{	
			BallPhysics3 ballPhysic = GlobalData.GetSMHitBall().GetComponent<BallPhysics3>();
			if( false == ballPhysic.IsImpacted() )
			{
				Vector3 pos		= GlobalData.GetSMHitBall().transform.position;
				// Distance is measured on the ground plane from the origin, so ball height does
				// not count.
				float fDist		= Vector3.Distance(Vector3.zero, new Vector3(pos.x, 0.0f, pos.z) );
				m_SceneUI.UpdateFlyDist( fDist );
			}
		}
		
		if( m_bIsBuntStart )
		{	
			if( GlobalData.GetPitcherThrowBall() != null )
			{	
				// Gap between the ball and one unit short of the throw distance. The bunt hit
				// starts once this gap exceeds the zone start value minus 3, and the flag then
				// clears so it fires once.
				float fLineTmp			= Utility.FABS( GlobalData.GetPitcherThrowBall().transform.position.z - ( LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_THROW_DISTANCE ) - 1.0f ) );
				float fStartLine		= LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_START_PERONE );
				if( fLineTmp > fStartLine - 3.0f )
				{
					PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_BUNT_HIT , false);
					m_bIsBuntStart = false;
				}
			}
		}
	
		if( UnityEngine.Application.isEditor ) {
			if( UnityEngine.Input.GetKeyUp( KeyCode.Alpha1 ) )
			{
				Time.timeScale = 0.01f;
			}
			if( UnityEngine.Input.GetKeyUp( KeyCode.Alpha3 ) )
			{
				Time.timeScale = 0.1f;
			}
			if( UnityEngine.Input.GetKeyUp( KeyCode.Alpha2 ) )
			{
				Time.timeScale = 1.0f;
				
				float distance = UnityEngine.Vector3.Distance( GlobalData.g_LODObject.transform.position, m_PlayerCatcher.GetGameObject().transform.position );
			}
			if( UnityEngine.Input.GetKeyUp( KeyCode.Space ) )
			{
				Time.timeScale = 0.0f;
			}	
			if( UnityEngine.Input.GetKeyUp( KeyCode.F5 ) )
			{
				GlobalData.GetSoundManager().SetActiveSoundSystem( false );
			}
			if( UnityEngine.Input.GetKeyUp( KeyCode.F6 ) )
			{
				GlobalData.GetSoundManager().SetActiveSoundSystem( true );
			}
		}
		
		// smoothDeltaTime drives the countdown, so one mission record is added per 60 seconds of
		// play.
		m_HandPlayStartTime -= Time.smoothDeltaTime;
		if( m_HandPlayStartTime < 0.0f )
		{
			m_HandPlayStartTime = 60.0f;
			LEVEL_MANAGER.m_MissionManager.AddMissionRecord( MISSION_RECORD_TYPE.S_HANDPLAY_TIME, false );
		}
		
		//camera update
		m_CameraManager.Update();
	}
	/// <summary>
	/// Plays the crowd sound, opens the broadcast view and hides both play-type GUIs, the hit gauge
	/// and the pitch zone.
	/// </summary>
	public void OnHitActiveCamera()
	{	
		GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_SPECTATOR_CROWD1 );
		
		ActiveBroadcastCamera();
		
		m_SceneUI.OnOffBatterGUI( false );
		m_SceneUI.OnOffPitcherGUI( false );
		m_SceneUI.OnOffHitGauge( false, false );
		m_SceneUI.OnOffPitchBallResult( false );				
		m_SceneUI.SetActivePitchZoneGroup( false );
		m_SceneUI.OnOnffPitchZone( false );
	}
	
	/// <summary>
	/// Same hiding as OnHitActiveCamera but with the home-run camera and no crowd sound.
	/// </summary>
	public void OnHitActiveHomeRunCamera()
	{	
		ActiveHomeRunCamera();
				
		m_SceneUI.OnOffBatterGUI( false );
		m_SceneUI.OnOffPitcherGUI( false );
		m_SceneUI.OnOffHitGauge( false, false );
		m_SceneUI.OnOffPitchBallResult( false );				
		m_SceneUI.SetActivePitchZoneGroup( false );
		m_SceneUI.OnOnffPitchZone( false );
	}
	
	/// <summary>
	/// Hides the ball indicator when a hit ball lands. A bunt out plays the out sound. Other balls
	/// that did not clear the fence and are not fouls play the fair sound when their left-right
	/// degree is beyond 40 either way.
	/// </summary>
	public void OnHitballImpact()
	{
		m_SceneUI.SetActiveBallPosIndicator( false );
		
		BallPhysics3 ballPhysic = GlobalData.GetBallPhysic();
		if( null != ballPhysic )
		{
			if( m_HDLSceneManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_BUNT_OUT_STATUS )
			{
				GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_OUT );
			}
			else
			{
				BALL_PHYSICS_STATUS status;
				if( false == ballPhysic.IsOverFence(out status)
					&& m_HDLSceneManager.GetAIBallStatus() != AI_BALL_STATUS.eABS_FOUL_STATUS )
				{
					if( ballPhysic.GetLRDegree() > 40.0f || ballPhysic.GetLRDegree() < -40.0f )
					{
						GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_FAIR );
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Starts the batter's swing unless a hit already happened or the swing motion is already
	/// playing. The hit itself is resolved in OnHitByMotion when the motion completes.
	/// </summary>
	public void OnHitButton()
	{
		if( m_SceneState.isHit ) return;
		if( m_PlayerBatter.GetMotionEvent().GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_B_HIT) return;		
		
		PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_HIT, false);
	}
	
	/// <summary>
	/// Resolves a user bunt when the bunt motion finishes. With no ball left, a bunt motion becomes
	/// a miss. Otherwise the hit is marked, the gauge updated, and the ball must be inside the
	/// start and end lines and inside the extended contact box. A miss with two strikes is a bunt
	/// out, otherwise a miss swing. A success builds angles and force, replaces the thrown ball
	/// with a hit ball, logs it and notifies the manager.
	/// </summary>
	public void OnBuntByMotion()
	{
		if( m_bDeadBall ) return;
		if( m_SceneState.isHit ) return;
		
		m_SceneUI.SetActivePitchZoneGroup( false );
		
		float fStartLine		= LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_START_PERONE );
		float fEndLine			= LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_END_PERONE );
		
		if( GlobalData.GetPitcherThrowBall() == null )
		{
			if( m_PlayerBatter.GetMotionEvent().GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_B_BUNT_HIT)
			{
				GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_SWING );
				PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_BUNT_HUTSWING , false);
			}
			return;	
		}
		m_SceneState.isHit	= true;
		Vector3 HitPos		= GlobalData.GetPitcherThrowBall().transform.position;
		// Gap between the ball and one unit short of the throw distance; the contact window is
		// this gap between the zone start and end values.
		float fLineTmp		= Utility.FABS( HitPos.z - ( LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_THROW_DISTANCE ) - 1.0f ) );
		
		float fInvokeValue	= Utility.Rate( fStartLine, fEndLine, fLineTmp );
		
		m_SceneUI.UpdateHitGuage( fInvokeValue );
		
		if( fLineTmp < fStartLine || fLineTmp > fEndLine )
		{
			GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_SWING );
			if( m_HDLSceneManager.GetStrikeCount() == 2 )		PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_BUNT_OUT , false);
			else 	PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_BUNT_HUTSWING , false);
			
			return;
		}
		
		Vector3 pos			= HitPos;
		float fContactValue	= 0.0f;
		if( m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand() )	fContactValue = m_PlayerBatter.m_AIPlayerData.BatterContactL();
		else	fContactValue = m_PlayerBatter.m_AIPlayerData.BatterContactR();
		
		if( false == GameRule.CheckContactBoxExtInside( fContactValue, new Vector2( pos.x, pos.y ), m_SceneUI.GetHitIndicatorPosition() ) ) 
		{
			if( m_HDLSceneManager.GetStrikeCount() == 2 )		PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_BUNT_OUT, false);
			else 	PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_BUNT_HUTSWING, false);

			return;
		}
		
		// Position in the window from 0 to 1. It becomes a left-right offset from minus to plus
		// the gauge degree: a degree of 30 and a position of 0.25 give -15.
		float fLHValue		= ( fLineTmp - fStartLine ) / ( fEndLine - fStartLine );
		float fOLHValue		= GameRule.CalcContactZoneOutLHHitAngle( m_PlayerBatter.GetCardBaseInfo(), pos, m_SceneUI.GetHitIndicatorPosition(), fContactValue );
		
		float fZGuideValue  = fLHValue * ( LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE ) * 2.0f ) - LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE );
		float fOLRValue		= GameRule.CalcContactZoneOutLRHitAngle( m_PlayerBatter.GetCardBaseInfo(), pos, m_SceneUI.GetHitIndicatorPosition(), fContactValue );
		fOLRValue 			+= fZGuideValue;	
		
		//2010.02.04 add meaning bat power
		float fBatPower		= ( m_PlayerBatter.m_AIPlayerData.BatterPower() - 40.0f ) / 60.0f;
		fBatPower			= Mathf.Lerp(LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BATTER_HIT_POWER_MIN), LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BATTER_HIT_POWER_MAX), fBatPower );
		
		//buntpower add
		float fBuntAddedPower = fBatPower * LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BUNT_POWER_CALC);
		float fFinalForceValue = GameRule.CalcHitPower( m_fThrowForce, fBuntAddedPower, m_fBallQualityForce, 
			m_PlayerBatter.GetCardBaseInfo(), pos, m_SceneUI.GetHitIndicatorPosition(), fContactValue );
		float fHitForceRandom = fFinalForceValue;
				
		//Ball Destroy And Objects Delete Need	
		GlobalData.DestroyPitcherThrowBall();
		GlobalData.MakeSMBall( pos, fOLHValue, fOLRValue, fHitForceRandom, m_HDLSceneManager );
		
		string szLogFile = string.Format( "OnBuntByMotion SMBall Info HitPos = new Vector3({0}f,{1}f,{2}f); fLHValue = {3}f; fLRValue = {4}f; fHitForceRandom = {5}f; ",
			pos.x, pos.y, pos.z, fOLHValue, fOLRValue, fHitForceRandom ); 
			
		LEVEL_MANAGER.LogFile( szLogFile );
		
		szLogFile	= string.Format("1Base Runner : {0}, 2Base Runner : {1}, 3Base Runner : {2}, Batter : {3}",
			m_HDLSceneManager.GetRunnerName( AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER ),
			m_HDLSceneManager.GetRunnerName( AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER ),
			m_HDLSceneManager.GetRunnerName( AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER ),
			m_PlayerBatter.GetCardBaseInfo().GetName() );
		
		LEVEL_MANAGER.LogFile(szLogFile );
		
		// The broadcast camera opens half a second after contact, through the scene manager.
		m_HDLSceneManager.Invoke( "OnHitActiveCamera", 0.5f );
						
		PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_BUNT_SWING , false);
		
		GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_BUNT );
		
		m_HDLSceneManager.OnHitButton( m_PlayerBatter );
	}	
	
	/// <summary>
	/// AI bunt. It follows the bunt flow of OnBuntByMotion with the auto-tracking point in place of
	/// the user's hit indicator, and without the gauge update and logging.
	/// </summary>
	public void OnBuntByAI()
	{
		if( m_bDeadBall ) return;
		if( m_SceneState.isHit ) return;
	
		float fStartLine		= LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_START_PERONE );
		float fEndLine			= LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_END_PERONE );
		
		if( GlobalData.GetPitcherThrowBall() == null )
		{
			if( m_PlayerBatter.GetMotionEvent().GetLastMotion() == PLAYER_MOTION2.B_bunt_hit)
			{
				GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_SWING );
				PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_BUNT_HUTSWING , false);
			}
			return;	
		}
		m_SceneState.isHit	= true;
		m_SceneUI.SetActivePitchZoneGroup( false );
		Vector3 HitPos		= GlobalData.GetPitcherThrowBall().transform.position;
		float fLineTmp		= Utility.FABS( HitPos.z - ( LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_THROW_DISTANCE ) - 1.0f ) );
		
		if( fLineTmp < fStartLine || fLineTmp > fEndLine )
		{
			GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_SWING );
			if( m_HDLSceneManager.GetStrikeCount() == 2 )		PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_BUNT_OUT , false);
			else 			PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_BUNT_HUTSWING , false);
				
			return;
		}
		
		Vector3 pos			= HitPos;
		float fContactValue	= 0.0f;
		if( m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand() )	fContactValue = m_PlayerBatter.m_AIPlayerData.BatterContactL();
		else	fContactValue = m_PlayerBatter.m_AIPlayerData.BatterContactR();
		
		if( false == GameRule.CheckContactBoxExtInside( fContactValue, new Vector2( pos.x, pos.y ), m_AutoTrackingCurrPos ) ) 
		{
			if( m_HDLSceneManager.GetStrikeCount() == 2 )		PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_BUNT_OUT , false);
			else 			PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_BUNT_HUTSWING , false);

			return;
		}
		
		float fLHValue		= ( fLineTmp - fStartLine ) / ( fEndLine - fStartLine );
		float fOLHValue		= GameRule.CalcContactZoneOutLHHitAngle( m_PlayerBatter.GetCardBaseInfo(), pos, m_AutoTrackingCurrPos, fContactValue );
		
		float fZGuideValue  = fLHValue * ( LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE ) * 2.0f ) - LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE );
		float fOLRValue		= GameRule.CalcContactZoneOutLRHitAngle( m_PlayerBatter.GetCardBaseInfo(), pos, m_AutoTrackingCurrPos, fContactValue );
		fOLRValue 			+= fZGuideValue;	
		
		//2010.02.04 add meaning bat power
		float fBatPower		= ( m_PlayerBatter.m_AIPlayerData.BatterPower() - 40.0f ) / 60.0f;
		fBatPower			= Mathf.Lerp(LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BATTER_HIT_POWER_MIN), LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BATTER_HIT_POWER_MAX), fBatPower );
		
		//buntpower add
		float fBuntAddedPower = fBatPower * LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BUNT_POWER_CALC);
		float fFinalForceValue = GameRule.CalcHitPower( m_fThrowForce, fBuntAddedPower, m_fBallQualityForce, 
			m_PlayerBatter.GetCardBaseInfo(), pos, m_AutoTrackingCurrPos, fContactValue );
		
		float fHitForceRandom = fFinalForceValue;
		
		//Ball Destroy And Objects Delete Need	
		GlobalData.DestroyPitcherThrowBall();
		GlobalData.MakeSMBall( pos, fOLHValue, fOLRValue, fHitForceRandom, m_HDLSceneManager );
		
		m_HDLSceneManager.Invoke( "OnHitActiveCamera", 0.5f );
						
		PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_BUNT_SWING , false);
		
		GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_BUNT );
		
		m_HDLSceneManager.OnHitButton( m_PlayerBatter );
	}
	
	/// <summary>
	/// Chooses the batter's follow-through, crowd sound, camera and the delay before the broadcast
	/// camera from where the hit ball lands. A fence-clearing impact beyond 130 from the origin is
	/// a home run with a 2 second delay. A nearer one gives a power swing 70% of the time, 1
	/// second, or a home run otherwise. Other fence results and ground impacts beyond 50 may trace
	/// the ball or use a base camera. Everything else keeps the plain swing with 0.5 seconds.
	/// </summary>
	private void HitterPlayMotion( Vector3 impactPos )		// #16593 general AI motion mixed with hit eff or sound
	{
		string szFuncName = "OnHitActiveCamera";
		float fInvoke_time = 0.5f;
		bool bHomerun = false;
		
		PLAYER_MOTION_TYPE motion = PLAYER_MOTION_TYPE.ePMT_B_SWING;
		
		BALL_PHYSICS_STATUS status = BALL_PHYSICS_STATUS.eBPS_NONE;
		BallPhysics3 ballPhysic = GlobalData.GetBallPhysic();
		GAME_SOUND hitSoundOption = GAME_SOUND.eGS_SPECTATOR_CROWD1;
		if (ballPhysic.IsOverFence(out status))
		{
			if (status == BALL_PHYSICS_STATUS.eBPS_OVER_FENCE_IMPACT)	// 홈런성 타구
			{
				hitSoundOption = GAME_SOUND.eGS_SPECTATOR_CROWD2;
				
				float fDist = Vector3.Distance( Vector3.zero, ballPhysic.GetImpactPosition( BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT ) );
				if( fDist > 130.0f )
				{
					fInvoke_time = 2.0f;
					bHomerun = true;
					motion = PLAYER_MOTION_TYPE.ePMT_B_HOMERUN_SWING;
				}
				else
				{
					if (Utility.CheckRandomPer100( 70.0f ) )
					{
						fInvoke_time = 1.0f;
						motion = PLAYER_MOTION_TYPE.ePMT_B_POWER_SWING;
					}
					else
					{
						fInvoke_time = 2.0f;
						bHomerun = true;
						motion = PLAYER_MOTION_TYPE.ePMT_B_HOMERUN_SWING;
					}
				}
			}
			else
			{
				fInvoke_time = 1.0f;
				motion = PLAYER_MOTION_TYPE.ePMT_B_POWER_SWING;
				
				float fLHValue		= ballPhysic.GetLHDegree();
				float fLRValue		= ballPhysic.GetLRDegree();
				
				m_PlayerCatcher.GetGameObject().SetActive( true );
				m_PlayerCatcher.ApplyPJShadow();
				
				// Within 47 degrees either way the camera follows the ball. A positive degree
				// outside that switches to the third-base camera and a negative one to the
				// first-base camera.
				if( fLRValue > -47.0f && fLRValue < 47.0f )
				{
					m_CameraManager.SetTraceBall( true );
				}
				else
				{
					if( fLRValue > 0.0f )
						m_CameraManager.ActiveCamera(eCameraType.eCT_3BASECAMERA);
					else
						m_CameraManager.ActiveCamera(eCameraType.eCT_1BASECAMERA);
				}
			}
		}
		else if( Vector3.Distance( Vector3.zero, impactPos ) > 50 )
		{
			fInvoke_time = 1.0f;
			motion = PLAYER_MOTION_TYPE.ePMT_B_POWER_SWING;
			
			float fLHValue		= ballPhysic.GetLHDegree();
			float fLRValue		= ballPhysic.GetLRDegree();
			
			// Coin flip between following the ball and a base camera, in either case only for
			// height degrees between 4 and 30 and left-right degrees within 47.
			if( Utility.CheckRandomPer100( 50.0f ) )
			{
				if( fLHValue > 4.0f && fLHValue < 30.0f && fLRValue > -47.0f && fLRValue < 47.0f )
				{
					m_CameraManager.SetTraceBall( true );
				}
			}
			else
			{
				if( fLHValue > 4.0f && fLHValue < 30.0f && fLRValue > -47.0f && fLRValue < 47.0f )
				{
					m_PlayerCatcher.GetGameObject().SetActive( true );
					m_PlayerCatcher.ApplyPJShadow();
					
					if( fLRValue > 0.0f )
						m_CameraManager.ActiveCamera(eCameraType.eCT_3BASECAMERA);
					else
						m_CameraManager.ActiveCamera(eCameraType.eCT_1BASECAMERA);
				}
			}
		}
		GlobalData.GetSoundManager().PlaySound( hitSoundOption );
		
		// The home-run camera opens before the delayed broadcast camera is scheduled.
		if( bHomerun )	ActiveHomeRunCamera();
		m_HDLSceneManager.Invoke( szFuncName, fInvoke_time );
		PlayHitterMotion( motion, false );
	}
	/// <summary>
	/// First HOG gate. It takes the score gap between the attacking team and the other team,
	/// returns it through DiffValue, and rolls a percentage by gap: 11 or more 70%, 8 to 10 50%, 5
	/// to 7 30%, 4 20%, 2 to 3 10%. A gap of 0 or 1 never passes. For example, a gap of 6 passes
	/// 30% of the time.
	/// </summary>
	private bool CalcHOGExecute( out int DiffValue )
	{
		int nOurTeamPoint		= 0;
		int nOtherTeamPoint		= 0;
		
		TeamManager m_button = m_HDLSceneManager.GetAIPlayerManager().m_AttackTeam;
		
		if( m_button.GetDugOutType() == TEAM_TYPE.eTM_AWAY )
		{
			nOurTeamPoint	= m_HDLSceneManager.m_AwayTeamPoint;
			nOtherTeamPoint	= m_HDLSceneManager.m_HomeTeamPoint;
		}
		else
		{
			nOurTeamPoint	= m_HDLSceneManager.m_HomeTeamPoint;
			nOtherTeamPoint	= m_HDLSceneManager.m_AwayTeamPoint;
		}
		
		DiffValue		= Utility.ABS( nOurTeamPoint - nOtherTeamPoint );
		if( DiffValue >= 11 )
		{
			return Utility.CheckRandomPer100( 70.0f );
		}
		else if( ( DiffValue < 11 ) && ( DiffValue >= 8 ) )
		{
			return Utility.CheckRandomPer100( 50.0f );
		}
		else if( ( DiffValue < 8 ) && ( DiffValue >= 5 ) )
		{
			return Utility.CheckRandomPer100( 30.0f );
		}
		else if( ( DiffValue < 5 ) && ( DiffValue >= 4 ) )
		{
			return Utility.CheckRandomPer100( 20.0f );
		}
		else if( ( DiffValue < 4 ) && ( DiffValue >= 2 ) )
		{
			return Utility.CheckRandomPer100( 10.0f );
		}
		return false;
	}
	
	/// <summary>
	/// True only when the attacking team leads; a tie counts as not winning.
	/// </summary>
	private bool CalcIsWinTeam()
	{
		int nOurTeamPoint		= 0;
		int nOtherTeamPoint		= 0;
		
		TeamManager m_button = m_HDLSceneManager.GetAIPlayerManager().m_AttackTeam;
		
		if( m_button.GetDugOutType() == TEAM_TYPE.eTM_AWAY )
		{
			nOurTeamPoint	= m_HDLSceneManager.m_AwayTeamPoint;
			nOtherTeamPoint	= m_HDLSceneManager.m_HomeTeamPoint;
		}
		else
		{
			nOurTeamPoint	= m_HDLSceneManager.m_HomeTeamPoint;
			nOtherTeamPoint	= m_HDLSceneManager.m_AwayTeamPoint;
		}
		
		int nGap			= nOurTeamPoint - nOtherTeamPoint;
		if( nGap > 0 )
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Second HOG gate. The gap bands roll 70%, 60%, 50%, 40% and 30% from largest to smallest, and
	/// a gap under 2 returns false.
	/// </summary>
	private bool CalcHODExecuteRate( int diffValue, bool bWin )
	{
		if( bWin )
		{
			if( diffValue >= 11 )
			{
				return Utility.CheckRandomPer100( 70.0f );
			}
			else if( ( diffValue < 11 ) && ( diffValue >= 8 ) )
			{
				return Utility.CheckRandomPer100( 60.0f );
			}
			else if( ( diffValue < 8 ) && ( diffValue >= 5 ) )
			{
				return Utility.CheckRandomPer100( 50.0f );
			}
			else if( ( diffValue < 5 ) && ( diffValue >= 4 ) )
			{
				return Utility.CheckRandomPer100( 40.0f );
			}
			else if( ( diffValue < 4 ) && ( diffValue >= 2 ) )
			{
				return Utility.CheckRandomPer100( 30.0f );
			}
		}
		else
		{
			if( diffValue >= 11 )
			{
				return Utility.CheckRandomPer100( 70.0f );
			}
			else if( ( diffValue < 11 ) && ( diffValue >= 8 ) )
			{
				return Utility.CheckRandomPer100( 60.0f );
			}
			else if( ( diffValue < 8 ) && ( diffValue >= 5 ) )
			{
				return Utility.CheckRandomPer100( 50.0f );
			}
			else if( ( diffValue < 5 ) && ( diffValue >= 4 ) )
			{
				return Utility.CheckRandomPer100( 40.0f );
			}
			else if( ( diffValue < 4 ) && ( diffValue >= 2 ) )
			{
				return Utility.CheckRandomPer100( 30.0f );
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Reshapes a hit for HOG by force band and height degree. Above 400 or in 350 to 400, force
	/// drops to 60%, and a degree from 5 to 15 is halved. From 300 to 350 force drops to 80% and a
	/// degree under 60 grows by half. Lower forces go by degree: 30 to 60 grows by 30% with force
	/// at 90%, 10 to 30 drops to 70% with force at 80%, and others cut only forces over 250 to 80%.
	/// For example, force 420 at degree 10 becomes force 252 at degree 5. The left-right value
	/// passes through unchanged.
	/// </summary>
	private void CalcHOGAdjustHitPos( Vector3 v3HitPos, float fLRValue, float fLHValue, float fHitForce, out float fOLRValue, out float fOLHValue, out float fOHitforce )
	{
		int nCheckResult	= 0;
		if( fHitForce > 400.0f )
		{
			if( fLHValue > 15.0f )
			{
				fHitForce		*= 0.6f;
				
				nCheckResult	= 1;
			}
			else if( ( fLHValue <= 15.0f ) && ( fLHValue > 5.0f ) )
			{
				fLHValue		*= 0.5f;
				fHitForce		*= 0.6f;
				
				nCheckResult	= 2;
			}
			else
			{
				fHitForce		*= 0.6f;
				
				nCheckResult	= 3;
			}
		}
		else if( ( fHitForce <= 400.0f ) && ( fHitForce > 350.0f ) )
		{
			if( fLHValue > 15.0f )
			{
				fHitForce		*= 0.6f;
				
				nCheckResult	= 4;
			}
			else if( ( fLHValue <= 15.0f ) && ( fLHValue > 5.0f ) )
			{
				fLHValue		*= 0.5f;
				fHitForce		*= 0.6f;
				
				nCheckResult	= 5;
			}
			else
			{
				fHitForce		*= 0.6f;
				
				nCheckResult	= 6;
			}
		}
		else if( ( fHitForce <= 350.0f ) && ( fHitForce > 300.0f ) )
		{	
			if( fLHValue < 60.0f )
			{
				fLHValue		*= 1.5f;
			}
			fHitForce		*= 0.8f;	
			
			nCheckResult	= 7;
		}
		else if( ( fLHValue < 60.0f ) && ( fLHValue >= 30.0f ) )
		{						
			nCheckResult	= 8;
			
			fLHValue		*= 1.3f;
			fHitForce		*= 0.9f;
		}
		else if( ( fLHValue < 30.0f ) && ( fLHValue >= 10.0f ) )
		{
			nCheckResult	= 9;
			
			fLHValue		*= 0.7f;
			fHitForce		*= 0.8f;
		}
		else
		{	
			nCheckResult	= 10;
			
			if( fHitForce > 250.0f )
			{
				fHitForce		*= 0.8f;
			}
		}
		
		//result
		fOLRValue		= fLRValue;
		fOLHValue		= fLHValue;
		fOHitforce		= fHitForce;
	}
	
	/// <summary>
	/// Angle between the hit point and the first base position on the ground plane, computed by
	/// Utility.Vector2Angle.
	/// </summary>
	private float CalcHOG2AIHitFoul( AIPlayer aiPlayer, Vector3 v3HitPos )
	{
		Vector3 Base1Pos	= aiPlayer.GetAIManager().m_Base1st.transform.position;
		Vector2 HomePos		= new Vector2( Base1Pos.x, Base1Pos.z );
		Vector2 v2HitPos	= new Vector2( v3HitPos.x, v3HitPos.z );
		
		return Utility.Vector2Angle( v2HitPos, HomePos );
	}
	
	/// <summary>
	/// Chance and mode for using HOG entries, by the team's exercise game count. In the first game,
	/// innings 1 to 2 give 50% in fixed order and later innings 30% in random order. Games 2 to 5
	/// give 20% random, and any other count 1% in fixed order.
	/// </summary>
	private float CalcHOGRate( out bool bRandom )
	{
		float FRate = 0.0f;
		uint FGameCount = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_ExerciseGameCount;
		switch ( FGameCount )
		{
		case 1:
			if( m_HDLSceneManager.GetInning() <= 2 )
			{
				FRate		= 50.0f;
				bRandom	= false;
			}
			else
			{
				FRate		= 30.0f;
				bRandom	= true;
			}
			break;
		case 2:
		case 3:
		case 4:
		case 5:
			FRate		= 20.0f;
			bRandom	= true;
			break;
		default:
			FRate		= 1.0f;
			bRandom		= false;
			break;
		}
		
		return FRate;		
	}	

	/// <summary>
	/// Resolves a user swing when the swing motion finishes. It checks the dead ball, marks the
	/// hit, handles a swing with no ball, checks the timing window unless auto-hit is on, and
	/// checks the contact box. It then builds angles and force, applies tool overrides and the HOG
	/// adjustment and entries, creates the hit ball, and plays motion and sounds by contact
	/// quality.
	/// </summary>
	public void OnHitByMotion()
	{
		if( m_bDeadBall ) return;
		if( m_SceneState.isHit ) return;
		
		m_SceneUI.SetActivePitchZoneGroup( false );
		
		float fStartLine		= LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_START_PERONE );
		float fEndLine			= LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_END_PERONE );
		
		// isHit is set before the ball check, so a swing that finds no ball also blocks later hit
		// or bunt attempts on this pitch.
		m_SceneState.isHit		= true;
		if( GlobalData.GetPitcherThrowBall() == null )
		{
			if( m_PlayerBatter.GetMotionEvent().GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_B_HIT)
			{
				GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_SWING );
				PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1 , false);
			
				GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_SWING );
				
				if( m_HDLSceneManager.GetStrikeCount() == 2 )			PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT , false);
				else PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1 , false);
				
				m_SceneUI.UpdateHitGuage( 1.0f );
			}
			return;	
		}
		
		Vector3 HitPos		= GlobalData.GetPitcherThrowBall().transform.position;
		float fLineTmp		= Utility.FABS( HitPos.z - ( LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_THROW_DISTANCE ) - 1.0f ) );
		
		float fInvokeValue	= Utility.Rate( fStartLine, fEndLine, fLineTmp );
		
		m_SceneUI.UpdateHitGuage( fInvokeValue );
		
		// The miss motion is picked from the ball's side relative to the batter's hand: left,
		// centre or right map to miss swings 1, 3 and 2.
		BALL_POS HUSType	= GameRule.GetHutSwingType( HitPos.x, m_PlayerBatter.IsLeftHitter() );
		
		if( !m_bAutoHit )
		{
			if( fLineTmp < fStartLine || fLineTmp > fEndLine )
			{
				GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_SWING );
				if( m_HDLSceneManager.GetStrikeCount() == 2 ) PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT, false );
				else
				{
					switch( HUSType )
					{
					case BALL_POS.eBP_LEFT:		PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1, false ); break;
					case BALL_POS.eBP_CENTER:	PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3, false ); break;
					case BALL_POS.eBP_RIGHT:		PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2, false ); break;
					}
				}	
				
				return;
			}
		}
		
		float fContactValue	= 0.0f;
		if( m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand() )	fContactValue = m_PlayerBatter.m_AIPlayerData.BatterContactL();
		else	fContactValue = m_PlayerBatter.m_AIPlayerData.BatterContactR();
		
		Vector3 pos			= HitPos;
		
		if( false == GameRule.CheckContactBoxExtInside( fContactValue, new Vector2( pos.x, pos.y ), m_SceneUI.GetHitIndicatorPosition() ) ) 
		{
			GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_SWING );
			if( m_HDLSceneManager.GetStrikeCount() == 2 ) PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT, false );
			else
			{
				switch( HUSType )
				{
				case BALL_POS.eBP_LEFT:		PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1, false ); break;
				case BALL_POS.eBP_CENTER:	PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3, false ); break;
				case BALL_POS.eBP_RIGHT:		PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2, false ); break;
				}
			}
			return;
		}
		
		float fLHValue		= ( fLineTmp - fStartLine ) / ( fEndLine - fStartLine );
		float fOLHValue		= GameRule.CalcContactZoneOutLHHitAngle( m_PlayerBatter.GetCardBaseInfo(), pos, m_SceneUI.GetHitIndicatorPosition(), fContactValue );
		float fZGuideValue  = fLHValue * ( LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE ) * 2.0f ) - LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE );
		float fOLRValue		= GameRule.CalcContactZoneOutLRHitAngle( m_PlayerBatter.GetCardBaseInfo(), pos, m_SceneUI.GetHitIndicatorPosition(), fContactValue );
		// The left-right offset from the timing window is subtracted for left-handed batters and
		// added otherwise, mirroring the hit direction.
		if( m_PlayerBatter.IsLeftHitter() )	fOLRValue 			-= fZGuideValue;
		else	fOLRValue		+= fZGuideValue;	
		
		//2010.02.09 add meaning bat power
		float fBatPower		= ( m_PlayerBatter.m_AIPlayerData.BatterPower() - 40.0f ) / 60.0f;
		fBatPower			= Mathf.Lerp(LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BATTER_HIT_POWER_MIN), LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BATTER_HIT_POWER_MAX), fBatPower );
		
		float fFinalForceValue = GameRule.CalcHitPower( m_fThrowForce, fBatPower, m_fBallQualityForce, 
			m_PlayerBatter.GetCardBaseInfo(), pos, m_SceneUI.GetHitIndicatorPosition(), fContactValue );
		
		float fHitForceRandom = fFinalForceValue;
		
		if( m_bAutoHit )
		{
			if( m_bAutoHomeRun )
			{
				pos = new Vector3( -0.03123012f, 0.6875462f, -0.2907887f );
				fOLHValue	= 45.451347f;
				fOLRValue	= 22.01583f;
				fHitForceRandom = 500.8414f;
			}
			else
			{
				pos = new Vector3( -0.03123012f, 0.6875462f, -0.2907887f );
				fOLHValue	= 6.451349f;
				fOLRValue	= 22.01583f;
				fHitForceRandom = 337.8414f;
				
				pos = new Vector3( -0.09909334f, 0.7316298f, 0.2455425f );
				fOLHValue	= 11.76263f;
				fOLRValue	= -23.95995f;
				fHitForceRandom = 327.5021f;
				
				pos = new Vector3( 0.07483925f, 0.8780769f, 0.3108788f );
				fOLHValue	= 35.54259f;
				fOLRValue	= 14.93537f;
				fHitForceRandom = 308.1758f;
			}
		}
		
		//hog
		int diffValue = 0;
		// Two rolls must pass, the gap-based gate and then the win or lose rate, before
		// CalcHOGAdjustHitPos reshapes the hit.
		if( CalcHOGExecute( out diffValue ) )
		{
			bool bIsWin		= CalcIsWinTeam();
			bool bSuccess	= CalcHODExecuteRate( diffValue, bIsWin );
			
			if( bSuccess )
			{
				float fTmpLH2	= fOLHValue;
				float fTmpLR2	= fOLRValue;
				float fTmpHF2	= fHitForceRandom;
				CalcHOGAdjustHitPos( pos, fOLRValue, fOLHValue, fHitForceRandom, out fTmpLR2, out fTmpLH2, out fTmpHF2 );
				fOLHValue			= fTmpLH2;
				fOLRValue			= fTmpLR2;
				fHitForceRandom		= fTmpHF2;
				
				Debug.LogError( " PLAYER HOG Execute..." );
			}
		}
		
		bool bHOGUse			= false;
		float fAccessProbability= 0.0f;
		bool bRandom			= false;
		// HOG entries are used only outside league and network battle modes.
		if( ( false == GlobalData.g_bLeagueMode ) &&
			( false == GlobalData.g_bNetworkBattleMode ) )
		{
			bHOGUse				= true;
			
			fAccessProbability	= CalcHOGRate( out bRandom );
		}
	
		if( bHOGUse )
		{
			bHOGUse	= false;
			
			HOG_POSITIVE_DATA PositiveData;
			
			if( Utility.CheckRandomPer100( fAccessProbability ) )
			{
				// Random mode takes any entry. Fixed mode tries fair, then defense catch, then
				// sliding catch, using the first one still in the list.
				if( bRandom )
				{
					if( GetRandomHOGPositiveDataPlayer( out PositiveData ) )
					{
						fOLHValue		= PositiveData.fLHValue;
						fOLRValue		= PositiveData.fLRValue;
						fHitForceRandom	= PositiveData.fHitForce;
						
						bHOGUse	= true;
					}	
				}
				else
				{
					if( FindHOGPositiveDataPlayer( HOG_POSITIVE_TYPE.eHPT_FAIR, out PositiveData ) )
					{
						fOLHValue		= PositiveData.fLHValue;
						fOLRValue		= PositiveData.fLRValue;
						fHitForceRandom	= PositiveData.fHitForce;
						
						bHOGUse	= true;
					}
					else if( FindHOGPositiveDataPlayer( HOG_POSITIVE_TYPE.eHPT_DEFENSE_CATCH, out PositiveData ) )
					{
						fOLHValue		= PositiveData.fLHValue;
						fOLRValue		= PositiveData.fLRValue;
						fHitForceRandom	= PositiveData.fHitForce;
						
						bHOGUse	= true;
					}
					else if( FindHOGPositiveDataPlayer( HOG_POSITIVE_TYPE.eHPT_SLIDING_CATCH, out PositiveData ) )
					{
						fOLHValue		= PositiveData.fLHValue;
						fOLRValue		= PositiveData.fLRValue;
						fHitForceRandom	= PositiveData.fHitForce;
						
						bHOGUse	= true;
					}
				}
			}
			
			// When no entry was used, a batter at lineup index 4 to 6 with runners on base gets
			// one more roll for a home-run entry.
			if( false == bHOGUse )
			{
				int nLineUP = m_HDLSceneManager.GetAIPlayerManager().m_AttackTeam.GetBatterCurrLineUP( m_PlayerBatter );
				if( nLineUP >= 4 && nLineUP <= 6 )
				{
					int nRunnerGetCount = m_HDLSceneManager.GetAIPlayerManager().m_BaseRunnerManager.GetBaseRunnerCount();
					if( nRunnerGetCount > 0 )
					{
						if( Utility.CheckRandomPer100( fAccessProbability ) ) 
						{
							if( FindHOGPositiveDataPlayer( HOG_POSITIVE_TYPE.eHPT_HOME_RUN, out PositiveData ) )
							{
								fOLHValue		= PositiveData.fLHValue;
								fOLRValue		= PositiveData.fLRValue;
								fHitForceRandom	= PositiveData.fHitForce;
							}	
						}	
					}
				}			
			}
		}
		
		//Ball Destroy And Objects Delete Need	
		GlobalData.DestroyPitcherThrowBall();
		GlobalData.MakeSMBall( pos, fOLHValue, fOLRValue, fHitForceRandom, m_HDLSceneManager );
		// #16593 general AI motion mixed with hit eff or sound
		Vector3 ImpactPos;
		// The impact point is read from the new ball's physics, so MakeSMBall must run first.
		ImpactPos = GlobalData.GetBallPhysic().GetImpactPosition( BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT );
		HitterPlayMotion( ImpactPos );
		
		// Contact inside the inner box plays the guess or normal hit sound by hitter mode; contact
		// only inside the extended box plays the weaker sound.
		if( GameRule.CheckContactBoxInside( fContactValue, new Vector2( pos.x, pos.y ), m_SceneUI.GetHitIndicatorPosition() ) )
		{
			if( m_SceneState.CurHitterMode() == HDLS_HITTER_MODE.eHDLS_HM_GUESS )
			{
				GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_HIT1 );
			}
			else
			{
				GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_HIT2 );
			}
		}
		else
		{
			GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_HIT3 );
		}
		
		m_HDLSceneManager.OnHitButton( m_PlayerBatter );
	}
	
	/// <summary>
	/// Resolves the AI batter's swing against the user's pitch. It runs once per pitch and only
	/// when a swing was decided and no dead ball was found. It moves the hit indicator to the
	/// tracking point, and on contact builds the hit like OnHitByMotion with the AI HOG list,
	/// double-out entries and the code-hit override. Returns true only when the ball was hit.
	/// </summary>
	public bool OnHitAI()
	{
		if( m_bDeadBall ) return false;
		if( m_bAIHit ) return false;
		if( false == m_bAISwing ) return false;
		
		m_bAIHit					= true;
		m_SceneState.isHit			= true;
		
		float fStartLine			= LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_START_PERONE );
		float fEndLine				= LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_END_PERONE );
		
		Vector3 HitPos				= GlobalData.GetPitcherThrowBall().transform.position;
		float fLineTmp				= Utility.FABS( HitPos.z - ( LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_THROW_DISTANCE ) - 1.0f ) );
		
		Vector3 pos					= HitPos;
		BALL_POS HUSType		= GameRule.GetHutSwingType( HitPos.x, m_PlayerBatter.IsLeftHitter() );
		
		// The UI indicator and batting box follow the tracking point, so the user sees where the
		// AI swung.
		m_SceneUI.m_HitIndicator.transform.position = m_AutoTrackingCurrPos;
		m_SceneUI.SetBattingBoxPos( m_AutoTrackingCurrPos );
		
		// fOLRValue here holds the batter's contact rating for the contact checks and power; the
		// left-right angle is kept in fOLRValue2.
		float fOLRValue				= 0.0f;
		if( m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand() )	fOLRValue = m_PlayerBatter.m_AIPlayerData.BatterContactL();
		else	fOLRValue = m_PlayerBatter.m_AIPlayerData.BatterContactR();
		
		if( false == GameRule.CheckContactBoxExtInside( fOLRValue, new Vector2( pos.x, pos.y ), m_AutoTrackingCurrPos ) ) 
		{
			DoHutswing( HUSType );
			return false;
		}
	
		m_SceneUI.SetActivePitchZoneGroup( false );
		
		float fLHValue		= ( fLineTmp - fStartLine ) / ( fEndLine - fStartLine );
		float fOLHValue		= GameRule.CalcContactZoneOutLHHitAngle( m_PlayerBatter.GetCardBaseInfo(), pos, m_AutoTrackingCurrPos, fOLRValue );
		float fZGuideValue  = fLHValue * ( LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE ) * 2.0f ) - LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE );
		float fOLRValue2	= GameRule.CalcContactZoneOutLRHitAngle( m_PlayerBatter.GetCardBaseInfo(), pos, m_AutoTrackingCurrPos, fOLRValue ) + fZGuideValue;
		
		//2010.02.04 add meaning bat power
		float fBatPower		= ( m_PlayerBatter.m_AIPlayerData.BatterPower() - 40.0f ) / 60.0f;
		fBatPower			= Mathf.Lerp(LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BATTER_HIT_POWER_MIN), LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BATTER_HIT_POWER_MAX), fBatPower );
		
		float fFinalForceValue = GameRule.CalcHitPower( m_fThrowForce, fBatPower, m_fBallQualityForce, 
			m_PlayerBatter.GetCardBaseInfo(), pos, m_AutoTrackingCurrPos, fOLRValue );
		
		float HitForceRandom = fFinalForceValue;
		
		int nDiffValue = 0;
		if( CalcHOGExecute( out nDiffValue ) )
		{
			bool bIsWin		= CalcIsWinTeam();
			bool bSuccess	= CalcHODExecuteRate( nDiffValue, bIsWin );
			
				float fTmpLH2	= fOLHValue;
				float fTmpLR2	= fOLRValue2;
				float fTmpHF2	= HitForceRandom;
			
			if( bSuccess )
			{
				CalcHOGAdjustHitPos( pos, fOLRValue2, fOLHValue, HitForceRandom, out fTmpLR2, out fTmpLH2, out fTmpHF2 );
				fOLHValue			= fTmpLH2;
				fOLRValue2			= fTmpLR2;
				HitForceRandom			= fTmpHF2;
				
				Debug.LogError( "HOG ExeCute..........." );
			}
		}
		
		bool bHOGUse				= false;
		float fAccessProbability	= 0.0f;
		bool bRandom				= false;
		if( ( false == GlobalData.g_bLeagueMode ) &&
			( false == GlobalData.g_bNetworkBattleMode ) )
		{
			bHOGUse					= true;
			
			fAccessProbability		= CalcHOGRate( out bRandom );
		}
		
		HOG_POSITIVE_DATA PositiveData;
		if( bHOGUse )
		{
			bHOGUse	= false;
			
			if( Utility.CheckRandomPer100( fAccessProbability ) )
			{
				if( bRandom )
				{
					if( GetRandomHOGPositiveDataAI( out PositiveData ) )
					{
						fOLHValue		= PositiveData.fLHValue;
						fOLRValue2		= PositiveData.fLRValue;
						HitForceRandom		= PositiveData.fHitForce;
						
						bHOGUse	= true;
					}
				}
				else
				{
					if( FindHOGPositiveDataAI( HOG_POSITIVE_TYPE.eHPT_FOUL, out PositiveData ) )
					{
						fOLHValue		= PositiveData.fLHValue;
						fOLRValue2		= PositiveData.fLRValue;
						HitForceRandom		= PositiveData.fHitForce;
						
						bHOGUse	= true;
					}
					else if( FindHOGPositiveDataAI( HOG_POSITIVE_TYPE.eHPT_DEFENSE_CATCH, out PositiveData ) )
					{
						fOLHValue		= PositiveData.fLHValue;
						fOLRValue2		= PositiveData.fLRValue;
						HitForceRandom		= PositiveData.fHitForce;
						
						bHOGUse	= true;
					}
					else if( FindHOGPositiveDataAI( HOG_POSITIVE_TYPE.eHPT_SLIDING_CATCH, out PositiveData ) )
					{
						fOLHValue		= PositiveData.fLHValue;
						fOLRValue2		= PositiveData.fLRValue;
						HitForceRandom	= PositiveData.fHitForce;
						
						bHOGUse	= true;
					}
				}
			}
			
			// When no entry was used and a runner holds the first-runner role, one more roll may
			// use a double-out entry.
			if( false == bHOGUse )
			{
				AIBaseRunnerManager aiManager	= m_HDLSceneManager.GetAIPlayerManager().m_BaseRunnerManager;
				AIPlayer aiBatter				= aiManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER );
				if( null != aiBatter )
				{
					if( Utility.CheckRandomPer100( fAccessProbability ) )
					{
						if( FindHOGPositiveDataAI( HOG_POSITIVE_TYPE.eHPT_DOUBLE_OUT, out PositiveData ) )
						{
							fOLHValue		= PositiveData.fLHValue;
							fOLRValue2		= PositiveData.fLRValue;
							HitForceRandom		= PositiveData.fHitForce;
						}
					}
				}
			}
		}

		// The code-hit tool replaces the point, angles and force with one fixed set after all HOG
		// steps.
		if( GetAICodeHit() )
		{
			pos = new Vector3(0.1213962f,0.7457165f,0.1165085f);
			fOLHValue		= -9.06187f;
			fOLRValue2		= -20.13906f;
			HitForceRandom	= 415.1620f;
		}

		//Ball Destroy And Objects Delete Need	
		GlobalData.DestroyPitcherThrowBall();
		GlobalData.MakeSMBall( pos, fOLHValue, fOLRValue2, HitForceRandom, m_HDLSceneManager );
		// #16593 general AI motion mixed with hit eff or sound
		Vector3 ImpactPos;
		ImpactPos = GlobalData.GetBallPhysic().GetImpactPosition( BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT );
		HitterPlayMotion( ImpactPos );
		
		if( GameRule.CheckContactBoxInside( fOLRValue, new Vector2( pos.x, pos.y ), m_AutoTrackingCurrPos ) )
		{
			if( m_SceneState.CurHitterMode() == HDLS_HITTER_MODE.eHDLS_HM_GUESS )
			{
				GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_HIT1 );
			}
			else
			{
				GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_HIT2 );
			}
		}
		else
		{
			GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_HIT3 );
		}
		
		m_SceneUI.SetActiveBattingArea( true );
		
		m_HDLSceneManager.OnHitButton( m_PlayerBatter );
		
		return true;
	}
	
	/// <summary>
	/// Cross-fades when asked, otherwise starts the motion at once.
	/// </summary>
	public void PlayPitcherMotion(PLAYER_MOTION_TYPE MotionType, bool bCross)
	{
		if (bCross)
		{
			m_PlayerPitcher.CrossFadeAnimation(MotionType);
		}
		else
		{
			m_PlayerPitcher.PlayAnimation(MotionType);
		}
	}
	
	private void PlayCatcherMotion(PLAYER_MOTION_TYPE MotionType)
	{
		m_PlayerCatcher.PlayAnimation(MotionType);
	}
	
	/// <summary>
	/// Queued motions wait for the current one; unqueued ones replace it.
	/// </summary>
	public void PlayHitterMotion(PLAYER_MOTION_TYPE MotionType, bool bQueue)
	{
		if (bQueue)
		{
			m_PlayerBatter.QueueAnimation(MotionType);
		}
		else
		{
			m_PlayerBatter.PlayAnimation(MotionType);
		}
	}
	
	private void PlayCatcherMotion(PLAYER_MOTION_TYPE MotionType, bool bQueue)
	{
		if (bQueue)
		{
			m_PlayerCatcher.QueueAnimation(MotionType);
		}
		else
		{
			m_PlayerCatcher.PlayAnimation(MotionType);
		}
	}
	
	public bool GetAutoHit()
	{
		return m_bAutoHit;
	}
	
	public bool GetStrikeHit()
	{
		return m_bStrikeHit;
	}
	
	/// <summary>
	/// Clears the player manager and pushes the single-play menu scene with the shortcut animation
	/// flag off.
	/// </summary>
	public void OnMenuButton() 
	{ 
		LEVEL_MANAGER.m_PlayerManager.Clear();
		
		LEVEL_MANAGER.PushScene( GameScene.SinglePlayMenuScene, true ); 
		LEVEL_MANAGER.m_bShortcutAnimaition = false;
	}
	
	public void OnHoldButton( AIBASE_PLAYER_ROLE aiBase )
	{
		m_HDLSceneManager.ActiveHold( aiBase );
	}
	
	public void OnThrowButton( AIBASE_PLAYER_ROLE aiBase )
	{
		m_HDLSceneManager.ActiveThrow( aiBase );
	}
	
	/// <summary>
	/// During batting play a run button toggles a steal for that base; during the result wait it
	/// sends the runner. Other states ignore it.
	/// </summary>
	public void OnRunButton( AI_BASE_RUNNING aiBase )
	{
		if( m_SceneState.GetSceneState() == (int)HDLS_BASESET.HDLS_BATTING_PLAY )
		{	
			m_HDLSceneManager.SelectStealToggle( aiBase );
		}
		else if( m_SceneState.GetSceneState() == (int)HDLS_BASESET.HDLS_RESULTWAIT )
		{	
			m_HDLSceneManager.ActiveRun( aiBase ); 
		}
	}
	/// <summary>
	/// Back-running and the all-runner buttons act only during the result wait.
	/// </summary>
	public void OnBackRunButton( AI_BASE_RUNNING aiBase )
	{
		if( m_SceneState.GetSceneState() == (int)HDLS_BASESET.HDLS_RESULTWAIT )
		{
			m_HDLSceneManager.ActiveBackRun( aiBase ); 
		}
	}
	
	public void OnAllNextBaseRunButton()
	{
		if( m_SceneState.GetSceneState() == (int)HDLS_BASESET.HDLS_RESULTWAIT )
		{
			m_HDLSceneManager.ActiveAllNextBaseRun();
		}
	}
	
	public void OnAllBackBaseRunButton()
	{
		if( m_SceneState.GetSceneState() == (int)HDLS_BASESET.HDLS_RESULTWAIT )
		{
			m_HDLSceneManager.ActiveAllBackBaseRun();
		}
	}
	
	
	//----------------------------------------------------- TOOL FUNCTION --------------------------------------
#region TOOL FUNCTION
	public void TOOLToggleAutoHit()
	{
		// Tool toggles flip flags read at pitch build and hit time; they take effect from the next
		// pitch.
		m_bAutoHit = !m_bAutoHit;
	}
	
	public void TOOLToggleAICodeHit()
	{
		m_bAICodeHit = !m_bAICodeHit;
	}
	
	public void TOOLToggleAutoHomeRun()
	{
		m_bAutoHomeRun = !m_bAutoHomeRun;
	}
	
	public bool GetAutoHomeRun()
	{
		return m_bAutoHomeRun;
	}
	
	public bool GetAICodeHit()
	{
		return m_bAICodeHit;
	}
	
	public void TOOLToggleStrikeHit()
	{
		m_bStrikeHit = !m_bStrikeHit;
	}
	
#endregion
	
	/// <summary>
	/// Draws the current pitch spline in the editor when one exists.
	/// </summary>
	public void OnDrawGizmos()
	{
		if( m_Spline != null )
		{
			m_Spline.OnDrawGizmos();	
		}
	}
	
	/// <summary>
	/// Plays a miss for the AI batter. Two strikes give the swing-out motion, otherwise the miss
	/// motion for the ball's side. The batting area is shown and the batting box styled by guess
	/// mode.
	/// </summary>
	private void DoHutswing( BALL_POS hutSwingType )
	{
		GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_SWING );
		if( m_HDLSceneManager.GetStrikeCount() == 2 ) PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT, false );
		else
		{
			switch( hutSwingType )
			{
			case BALL_POS.eBP_LEFT:		PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1, false ); break;
			case BALL_POS.eBP_CENTER:	PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3, false ); break;
			case BALL_POS.eBP_RIGHT:		PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2, false ); break;
			}
		}
		m_SceneUI.SetActiveBattingArea( true );
		
		if( m_SceneState.CurHitterMode() == HDLS_HITTER_MODE.eHDLS_HM_GUESS )		m_SceneUI.ChangeBattingBox( true );
		else m_SceneUI.ChangeBattingBox( false );
	}	
	
	public void DestroyHDBall()
	{
		m_HDLSceneManager.DestroyHDBall();
	}
	
	/// <summary>
	/// Mirrors the picker for a left-handed batter.
	/// </summary>
	public void ChangePlayBatterUI()
	{
		m_SceneUI.RedPickerLeftRightChange( m_PlayerBatter.IsLeftHitter() );
	}
	
	/// <summary>
	/// Tries the batter's own cheer song, with a 30% chance and only when the batter has one and no
	/// cheer song is playing.
	/// </summary>
	private void PlayPlayerCheerSong()
	{
		string strPlayerCheer = m_PlayerBatter.m_AIPlayerData.GetPlayerCardBaseInfo().GetPlayerCheer();
		if( null != strPlayerCheer && false == GlobalData.GetSoundManager().IsCheerSongPlaying() )
		{
			float fRndValue = UnityEngine.Random.Range( 0.0f, 10.0f );
			if( fRndValue <= 3.0f )
			{
				GlobalData.GetSoundManager().PlayCheerSong( strPlayerCheer ); 
			}
		}
	}
	
	/// <summary>
	/// With a 30% chance and no cheer song playing, picks the team that is batting. In the top of
	/// the inning that is the user's team when it is away, and in the bottom when it is home;
	/// otherwise it is the other team. One of that team's cheer songs is then played. A team
	/// missing from the table logs an error and plays nothing.
	/// </summary>
	private void PlayTeamCheerSong()
	{	
		if( false == GlobalData.GetSoundManager().IsCheerSongPlaying() )
		{
			float fRndValue = UnityEngine.Random.Range( 0.0f, 10.0f );
			if( fRndValue <= 3.0f )
			{
				uint nTeamID = GlobalData.g_OtherTeamUID;
				if (m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_TOP)
				{
					if ( GlobalData.g_bMyHomeGround == false )
					{
						nTeamID = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;
					}
				}
				else
				{
					if ( GlobalData.g_bMyHomeGround )
					{
						nTeamID = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;
					}
				}
				
				BTeamTBL TTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
				BTeam Team = null;
				if( false == TTBL.FindFromTBL( nTeamID, out Team ) ){
					Debug.LogError( "BTeamTBL ID not Exist!! ID : " + nTeamID );
					return;
				}
				
				// A random float up to the cheer count is truncated to pick an index.
				fRndValue		= UnityEngine.Random.Range( 0f, (float)Team.m_TeamCheerCount );
				GlobalData.GetSoundManager().PlayCheerSong( Team.m_TeamCheer[(int)fRndValue] );
			}
		}
	}
}
