/*
 * Runs a single-batter batting scene. Start registers the ball prefabs and finds the named scene
 * objects. Initialize then creates the pitcher, batter, Packet, HitterSceneState and
 * HitLocalSceneUI, and drives the state machine through INITIALIZE into PREDICTION. Right-stick
 * callbacks pick a predicted pitch, confirm ready, swing or close a turn, depending on the current
 * scene state. Animation-complete callbacks carry each pitch forward: the pitcher's throw motion
 * releases the ball onto a spline, and the batter's hit motion judges a miss or a hit from the
 * ball's z distance and the contact box. Per-at-bat counters are sent with Send_TURN_RESULT, and a
 * hit ball is followed by the nearest spline camera.
 */
using UnityEngine;

public class HitterSceneManager : MonoBehaviourExtend 
{
	bool		m_bInit = false;

	[HideInInspector]
	public HitterSceneState m_SceneState = null;
	[HideInInspector]
	public HitLocalSceneUI m_SceneUI = null;					// UI
	[HideInInspector]
	public Packet m_Packet = null;

	s_LevelManager		LEVEL_MANAGER = null;

	public Transform	m_SMPrefabBall = null;					// ball prefab
	public Transform	m_THPrefabBall = null;					// THBall prefab

	public Camera 		m_MainCamera = null;					// CameraController

	public  BSplineMover[]	m_CameraSplineMover;	// camera spline mover

	int					m_currBallTypeID = 0;					// current use ball prefab
	/// <summary>
	/// Flight time of a pitch in seconds; HitterSceneState divides elapsed time by it to get the
	/// 0-to-1 spline position, and at zero the throw ends on its first update.
	/// </summary>
	public float 		m_fSecPrtMeter = 0.0f;					// throw duration
	[HideInInspector]
	public Spline		m_Spline = null;						// throw spline

// player
	[HideInInspector]
	public Player       m_PlayerPitcher = null;
	[HideInInspector]
	public Player       m_PlayerBatter = null;


#region STATICS
	// statics
	byte				m_PlayerCount = 0;						// current pitcher count
	/// <summary>
	/// These byte counters wrap to 0 after 255. m_PlayerCount above counts finished at-bats (walk,
	/// strikeout or hit), not single pitches.
	/// </summary>
	byte				m_PlayerOutCount = 0;					// current out count
	byte				m_PlayerHitCount = 0;					// player hit conut
	int					m_PlayerHitMeters = 0;					// player total hit count in meters
	byte				m_PlayerThrowCount = 0;					// player throw count
	byte				m_PlayerStrikeCount = 0;				// player strike count
	byte				m_PlayerBallCount = 0;					// player ball count
#endregion

	/// <summary>
	/// Target the THPoint is turned toward when the throw spline is built, and the point tested
	/// against the strike zone for an untouched pitch.
	/// </summary>
	Vector3				m_PitchPos = Vector3.zero;				// pitch stop pos
	/// <summary>
	/// Pitch type chosen during prediction, -1 when none; StartThrowMotion compares it with
	/// m_currBallTypeID to decide whether the impact range is shown.
	/// </summary>
	int 				m_PrecdictNo = -1;						// selected course?
	/// <summary>
	/// Stick direction whose predict button is lit, -1 when none, kept so that button can be
	/// switched off when another is chosen.
	/// </summary>
	int					m_PredictSelectNo = -1;					// predict no

	/// <summary>
	/// Lets AddStrikeCount add at most one strike per pitch; OnThrowByMotion clears it when the
	/// next ball is released.
	/// </summary>
	bool				m_bhitMode = false;						// 1번만 체크를 위한것

	GameObject			m_THPoint = null;						// THBall target point

	// 치기 셋팅
	float				m_fThrowForce = 0.0f;
	float				m_fBallQualityForce = 0.0f;
	float				m_fPitchScaleValue = 0.0f;


#region	INITIALIZE
	public override int GetClassType()
	{
		return 3;
	}

	/// <summary>
	/// GameObject.Find returns null for a missing name, so the .camera access throws if Main Camera
	/// is absent. Initialize must follow, as every callback relies on the objects it creates.
	/// </summary>
	void Start()	// scene entrance
	{
		GlobalData.SetSMPrefab( m_SMPrefabBall );
		GlobalData.SetTHPrefab( m_THPrefabBall );
		m_THPoint = GameObject.Find("THPoint");

		m_MainCamera		= GameObject.Find( "Main Camera" ).camera;

		Initialize();

	}

	/// <summary>
	/// Looks up LevelManager once and caches the component; returns false only when no object of
	/// that name exists, and Initialize just logs that case and goes on.
	/// </summary>
	bool AttachingLevelManager()
	{
		if(LEVEL_MANAGER != null)
			return true;

		GameObject obj = GameObject.Find("LevelManager");
		if(obj)
		{
			LEVEL_MANAGER = obj.GetComponent<s_LevelManager>();
			return true;
		}

		return false;
	}	
#endregion

#region STATICS
	void AddThrowCount()			
	{
		m_PlayerThrowCount ++;
	}

	void AddHitMeters(int meters)	
	{
		m_PlayerHitMeters += meters;
	}

	/// <summary>
	/// The fourth ball ends the at-bat: with 3 balls, one more makes 4, m_PlayerCount rises by one
	/// and both strikes and balls reset to 0. Balls have no once-per-pitch guard like strikes.
	/// </summary>
	void AddBallCount()				
	{
		m_PlayerBallCount ++;	

		if(m_PlayerBallCount > 3)
		{
			m_PlayerCount ++;	
			ClearBallCount();
		}
	}

	/// <summary>
	/// A third strike adds an at-bat and an out and resets the count. OnHitByMotion and
	/// OnEnterThrowEnd can both call this for one pitch; m_bhitMode lets only the first call count.
	/// </summary>
	void AddStrikeCount()			
	{
		if(!m_bhitMode)
		{
			m_PlayerStrikeCount ++;
			if(m_PlayerStrikeCount > 2)
			{
				m_PlayerCount ++;
				m_PlayerOutCount ++;
				ClearBallCount();
			}

			m_bhitMode = true;
		}
	}

	/// <summary>
	/// A hit ends the at-bat whatever the count was.
	/// </summary>
	void AddHitCount()						
	{
		m_PlayerHitCount ++;
		m_PlayerCount ++;
		ClearBallCount();
	}

	void ClearBallCount()			
	{
		m_PlayerStrikeCount = 0;	
		m_PlayerBallCount = 0;	
	}	

	/// <summary>
	/// Writes every counter as one line of text into the SpriteText on the object named Result.
	/// </summary>
	void UpdateStatics()			
	{
		string str = "P :" + m_PlayerCount.ToString() + 
					", O :" + m_PlayerOutCount.ToString() +
					", H :" + m_PlayerHitCount.ToString() +
					", T :" + m_PlayerThrowCount.ToString() +
					", HM :" + m_PlayerHitMeters.ToString() +
					", STK :" + m_PlayerStrikeCount.ToString() +
					", BALL :" + m_PlayerBallCount.ToString();
		GameObject.Find("Result").GetComponent<SpriteText>().Text = str;
	}
#endregion


	/// <summary>
	/// The pitcher's z of 18.44 matches the spline start and THPoint z in OnThrowByMotion, so keep
	/// them equal when moving the pitcher. Returns true unconditionally.
	/// </summary>
	bool AddPlayer()
	{
		m_PlayerPitcher = GameRule.CreatePlayer(100001u, 10000017u, GAME_ROLE.eGR_PITCHER );
		m_PlayerPitcher.SetPosition( new Vector3(0.0f, 0.0f, 18.44f) );	// 투수 마운드에서 공 던지는 위치
		m_PlayerPitcher.LookAt( new Vector3(0.0f, 0.0f, 0.0f) );
		m_PlayerPitcher.ApplyPJShadow();
		m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_WAIT_1);

		m_PlayerBatter = GameRule.CreatePlayer(100000u, 10000010u, GAME_ROLE.eGR_BATTER );
		m_PlayerBatter.SetPosition(new Vector3( -0.73f , 0.0f , 0.0f)); // 타석 위치 - 좌우 이동 가능
		m_PlayerBatter.ApplyRTPJShadow();
		m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);

		return true;
	}
	#region public RepositionBattingArea(void)
	/// <summary>
	/// Sizes the UI batting area from the batter's right contact value; it needs m_SceneUI and
	/// m_PlayerBatter, so it only works after Initialize.
	/// </summary>
	public void RepositionBattingArea()
	{
		m_SceneUI.RepositionBattingArea( m_PlayerBatter.GetPlayerData().GetBatterContactR( ));
	}
	#endregion
	#region bool Initialize( void )
	/// <summary>
	/// Runs once, guarded by m_bInit; later calls return true with no work. Entering INITIALIZE
	/// calls OnEnterInitialize, which uses m_SceneUI, m_PlayerBatter and m_Packet, so these are
	/// created before the first SetSceneState. Failures are only logged and true is returned.
	/// </summary>
	bool Initialize()
	{
		if(m_bInit == false)
		{
			if(AttachingLevelManager() == false)
				Debug.Log("Attaching Level Manager Failed!!");

			// assign special manager global
			GlobalData.SetLevelManager(LEVEL_MANAGER);
			GlobalData.SetSoundManager( GameObject.Find("SoundManager").GetComponent<SoundManager>() );
			GlobalData.SetGameManager(this);

			m_Packet		 = new Packet();
			AddPlayer();

			m_SceneState = new HitterSceneState();
			if(m_SceneState.Initialize(this) == false)
				Debug.LogError("PitcherLocalSceneState.Initialize() FAILED!!");

			m_SceneUI		 = new HitLocalSceneUI();
			if(m_SceneUI.Initialize(this, null) == false)
				Debug.LogError("sceneUI.Initialize() FAILED!!");

			LEVEL_MANAGER.m_GameUIManager.SetSceneUI(m_SceneUI);
			m_SceneState.SetSceneState( (int)PITCHER_SCENESTATE.ePS_INITIALIZE );

			// The scene moves straight on to PREDICTION in the same call, so the prediction UI and
			// countdown start right after loading-complete is sent.
			m_SceneState.SetSceneState( (int)PITCHER_SCENESTATE.ePS_PREDICTION );
			m_bInit = true;
		}

		return true;
	}
	#endregion
#region CALLBACK HANDLER
	/// <summary>
	/// A press during THROW only starts the batter's hit animation; the swing is judged when that
	/// animation completes, in OnHitByMotion.
	/// </summary>
	public override void RJoystickOnPress( RJoyStick stick )
	{
		if(m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_THROW)
		{
			OnHitButton();
		}
	}

	/// <summary>
	/// Release in PREDICTION confirms the pitch as the countdown running out does; release in
	/// VISUAL ends the turn, as a completed CANCEL or HUTSWING_1 animation also does.
	/// </summary>
	public override void RJoyStickOnRelease(RJoyStick stick)
	{
		if(m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_PREDICTION)
		{
			OnReadyButton();
		}
		else if(m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_VISUAL)
		{
			Debug.Log(" Send Turn Complete... by RJoyStickOnRelease");
			m_Packet.Send_TURN_COMPLETE();
			m_SceneState.SetSceneState((int)PITCHER_SCENESTATE.ePS_TURN_END_WAIT);
		}		
	}

	public override void OnUIEvent( GameObject go, POINTER_INFO pInfo )
	{}
	/// <summary>
	/// Maps the stick direction to the pitcher's pitch type for that slot. Example: direction 2
	/// holding pitch type 5 lights button 2, switches off the earlier one, and stores 5 and 2. A
	/// negative direction or a type of 0 or less leaves the selection as it was.
	/// </summary>
	public override void RJoyStickOnChange(RJoyStick stick)
	{
		if(m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_PREDICTION)
		{
			RSTICK_DIRECTION dir = stick.GetDirection();
			int dirNo = (int)dir;
			
			if (dirNo >= 0)
			{
				int predictNo = m_PlayerPitcher.GetPlayerData().GetPitcherPitchType((BPLAYER_PITCH)dir);
				if (predictNo > 0)
				{
					if (this.m_PredictSelectNo >= 0)
					{
						m_SceneUI.SetActivePredictButton(m_PredictSelectNo, false );
					}
					
					m_SceneUI.SetActivePredictButton(dirNo, true );
					this.m_PrecdictNo = predictNo;
					m_PredictSelectNo = dirNo;
				}
			}
		}
	}

	public void OnEnterInitialize()
	{
		ActiveMainCamera();
		RepositionBattingArea();
		m_Packet.Send_LOADING_COMPLETE();
	}

	/// <summary>
	/// Called when the ball has finished its spline. isHit false means no swing was judged: the
	/// batter cancels and the pitch counts as a strike or a ball.
	/// </summary>
	public void OnEnterThrowEnd()
	{
		if(m_SceneState.isHit == false)
		{
			m_Packet.Send_NOTHING();

			m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_CANCEL);

			if(GameRule.CheckStrikeZone(LEVEL_MANAGER.m_GameConfig, m_PitchPos))
			{
				AddStrikeCount();
			}
			else
			{
				AddBallCount();
			}

			m_Packet.Send_TURN_RESULT(m_PlayerHitMeters, m_PlayerCount, m_PlayerOutCount, m_PlayerHitCount,
									  m_PlayerThrowCount, m_PlayerStrikeCount, m_PlayerBallCount);

			m_SceneState.SetSceneState((int)PITCHER_SCENESTATE.ePS_VISUAL);
		}
		else
		{
			// isHit is true here only after a judged swing that missed, whose strike OnHitByMotion
			// already counted; a real hit switches the state to HIT, which stops the throw update
			// before it reaches THROWEND.
			m_Packet.Send_NOTHING();
			m_Packet.Send_TURN_RESULT(m_PlayerHitMeters, m_PlayerCount, m_PlayerOutCount, m_PlayerHitCount,
			                          m_PlayerThrowCount, m_PlayerStrikeCount, m_PlayerBallCount);

			m_SceneState.SetSceneState((int)PITCHER_SCENESTATE.ePS_VISUAL);
		}
	}
	public void InitPredict()
	{
		m_PrecdictNo = -1;
		m_PredictSelectNo = -1;
	}
	public void ApplyPlayerDataToPredictGroup()
	{
		// apply predict ball
		m_SceneUI.ApplyPlayerDataToPredictGroup( m_PlayerPitcher.m_PlayerData );
	}
#endregion
	
#region Camera
	/// <summary>
	/// Each frame ticks the UI manager, then the scene state, whose per-state updates run the
	/// prediction countdown and move the thrown ball.
	/// </summary>
	void Update()
	{
		// Update GameUIManager
		LEVEL_MANAGER.m_GameUIManager.Update();
		
		// Update SceneState
		if(m_SceneState != null)
			m_SceneState.Update();
	}
	
	public void ActiveMainCamera()
	{
		m_MainCamera.enabled = true;
		DeActiveSplineCamera();
	}

	/// <summary>
	/// Turning the main camera off also resets the right-stick texture to normal.
	/// </summary>
	void DeActiveMainCamera()
	{
		m_MainCamera.enabled = false;
		m_SceneUI.SetRStickTexture( eRSTICK_TYPE.eRT_NORMAL );
	}
	
	void DeActiveSplineCamera()
	{
		foreach( BSplineMover splineMover in m_CameraSplineMover )
		{
			splineMover.m_RenderCamera.enabled = false;
		}
	}

	/// <summary>
	/// Picks the spline camera closest to the ball's predicted zero-impact point, aims it at the
	/// ball and sets its field of view to 20 + 60 / distance: 30 units away gives 22 degrees, 3
	/// units gives 40. The ball must carry a BallPhysics3 component.
	/// </summary>
	public void ActiveSplineCamera(GameObject go)
	{
		if(go == null)
			return;

		float min = 999999.0f;
		BSplineMover splineCam = null;

		Vector3 pos = go.GetComponent<BallPhysics3>().GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);

		for(int i = 0; i < m_CameraSplineMover.Length; i++)
		{
			float dist = Vector3.Distance( m_CameraSplineMover[i].m_RenderCamera.transform.position, pos );
			if(dist < min)
			{
				min = dist;
				splineCam = m_CameraSplineMover[i];
			}
		}
		splineCam.SetActive();
		splineCam.m_CameraTarget = go;

		splineCam.m_RenderCamera.enabled = true;
		splineCam.m_RenderCamera.fov =  20.0f + (60.0f / min);
		DeActiveMainCamera();
	}
#endregion

	/// <summary>
	/// Called by name through Invoke half a second after a hit, so a rename must also change that
	/// string.
	/// </summary>
	void OnHitActiveCamera() {
		ActiveSplineCamera(GlobalData.GetSMHitBall());
		m_SceneUI.OnOffGUI(false);
	}

	void OnHitButton() {		//UI에서 호출.		
		m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HIT);
	}

	/// <summary>
	/// Outside THROW the swing is a free swing: SWING is sent and nothing is counted. In THROW the
	/// first call per pitch judges the swing; isHit is set before judging, so later calls return
	/// early.
	/// </summary>
	void OnHitByMotion() {
		if(m_SceneState.GetSceneState() != (int)PITCHER_SCENESTATE.ePS_THROW)	//Hit처리가 아닐때는 헛스윙 방식.
		{
			m_Packet.Send_SWING();
			m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_FREE_SWING);
		}else{
			if(m_SceneState.isHit)
				return;
			
			float szoneStartP = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_START_PERONE);
			float szoneEndP = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_END_PERONE);
			
			Vector3 throwPos = GlobalData.GetPitcherThrowBall().transform.position;
			// zPos is the distance between the ball's z and the configured throw distance minus 1.
			// Example with SZONE_START 0.5 and SZONE_END 1.5: zPos 2.0 lies outside the window and
			// counts as a missed swing.
			float zPos = Utility.FABS(throwPos.z - (LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE) - 1.0f));
			// The ball's x picks the miss animation: left plays HUTSWING_1, center HUTSWING_3,
			// right HUTSWING_2.
			BALL_POS hutType = GameRule.GetHutSwingType(throwPos.x, false);
			
			
			m_SceneState.isHit = true;
			
			if( zPos < szoneStartP || zPos > szoneEndP )	//Hit 가능 구역에 있지 않음 Hut처리
			{
				m_Packet.Send_SWING();
				AddStrikeCount();
				switch(hutType)
				{
					case BALL_POS.eBP_LEFT:
						m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1);
						break;
					case BALL_POS.eBP_CENTER:
						m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3);
						break;
					case BALL_POS.eBP_RIGHT:
						m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2);
						break;
				}
			}else{	//히트 가능 구역에 위치 하여 있다.
				Vector3 ballPos = throwPos;
				// Inside the timing window but outside the batter's contact box around the hit
				// indicator is still a miss with a strike.
				if(GameRule.CheckContactBoxInside( m_PlayerBatter.GetPlayerData().GetBatterContactR(), (Vector2)ballPos, m_SceneUI.GetHitIndicatorPosition() ) == false)
				{
					m_Packet.Send_SWING();	//어깨에 공이 닿듯이 배팅 하였다.
					AddStrikeCount();
					switch(hutType)
					{
					case BALL_POS.eBP_LEFT:
						m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1);
						break;
					case BALL_POS.eBP_CENTER:
						m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3);
						break;
					case BALL_POS.eBP_RIGHT:
						m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2);
						break;
					}
				}else{
					//실제 히트 판정 부분
					float degreeR = (zPos - szoneStartP ) / ( szoneEndP - szoneStartP );
					float CalcResultL = GameRule.CalcContactZoneOutLHHitAngle(m_PlayerBatter.GetPlayerData(), ballPos, m_SceneUI.GetHitIndicatorPosition (), m_PlayerBatter.GetPlayerData().GetBatterContactL() );	//RectL
					// degreeR is how far zPos lies across the window, and degreeAdd maps it to
					// -D..+D, where D is the RIGHTDEGREE setting. With the window 0.5 to 1.5 and D
					// 20, zPos 1.0 gives 0.5 and adds 0; zPos 0.5 adds -20 and 1.5 adds +20 to the
					// right angle.
					float degreeAdd = degreeR * ( LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE)*2) - LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE);	//기본 각도에서 더해 주어야할 degree
					float CalcResultR = GameRule.CalcContactZoneOutLRHitAngle(m_PlayerBatter.GetPlayerData(), ballPos, m_SceneUI.GetHitIndicatorPosition (), m_PlayerBatter.GetPlayerData().GetBatterContactR() );	//RectR
					CalcResultR = CalcResultR + degreeAdd;
					
					m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_SWING);
						
					float POWER = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BATTER_HIT_POWER_MAX);
					// Scales the configured maximum by the batter's power as a percentage: maximum
					// 50 with power 80 gives 40.
					POWER = POWER * m_PlayerBatter.GetPlayerData().GetBatterPower() / 100.0f;
					
					float fPower = GameRule.CalcHitPower(m_fThrowForce, POWER, m_fBallQualityForce, m_PlayerBatter.GetPlayerData(), ballPos, m_SceneUI.GetHitIndicatorPosition (), m_PlayerBatter.GetPlayerData().GetBatterContactR() );
					
					m_Packet.Send_HIT( ballPos, CalcResultL, CalcResultR, fPower);
					
					// The pitched ball is removed before the hit ball is made at its position; the
					// camera switch waits 0.5 s, and the HIT state stops the throw update.
					GlobalData.DestroyPitcherThrowBall();
					GlobalData.MakeSMBall(ballPos, CalcResultL, CalcResultR, fPower, this);
					
					Invoke("OnHitActiveCamera",0.5f);
					m_SceneState.SetSceneState( (int)PITCHER_SCENESTATE.ePS_HIT );
					AddHitCount();
				}
			}
		}
	}

#region MENU EVENT METHOD
	/// <summary>
	/// Clears the player manager before loading MenuScene.
	/// </summary>
	void OnMenuButton()
	{
		LEVEL_MANAGER.m_PlayerManager.Clear();
		Application.LoadLevel( "MenuScene" );
	}

	/// <summary>
	/// Reached from a stick release in PREDICTION or when the prediction countdown runs out; moving
	/// to THROWMOTION runs OnExitPrediction, which stops the countdown timer.
	/// </summary>
	public void OnReadyButton()
	{
		m_Packet.Send_READY_GAME();
		m_SceneUI.ShowPredictGroup( false );
		m_SceneUI.SetActiveThrowCount( false );
		m_SceneState.SetSceneState( (int)PITCHER_SCENESTATE.ePS_THROWMOTION );
	}

#endregion
#region MOTION EVENT METHOD
	public override void OnMotionComplete( GameObject go, PLAYER_MOTION2 motion )
	{

	}
	/// <summary>
	/// Chains animations: the pitcher goes THROW_1, THROW_END, RETURN, WAIT_1, and the ball is
	/// released when THROW_1 completes. Batter swings return to WAIT, and a completed HIT animation
	/// is where the swing is judged.
	/// </summary>
	public override void OnMotionComplete( GameObject go, PLAYER_MOTION_TYPE motionType )
	{
		switch( motionType )
		{
			case PLAYER_MOTION_TYPE.ePMT_B_HIT:
				OnHitByMotion();
				break;
			case PLAYER_MOTION_TYPE.ePMT_B_FREE_SWING:
				m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);
				break;
			case PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1:
				if(m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_VISUAL)
				{
					Debug.Log(" Send Turn Complete... by OnMotionEvent, eME_B_HUT_SWING1_COMPLETE");
					m_Packet.Send_TURN_COMPLETE();
					m_SceneState.SetSceneState((int)PITCHER_SCENESTATE.ePS_TURN_END_WAIT);
				}
				m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);
				break;
			case PLAYER_MOTION_TYPE.ePMT_B_CANCEL:
				if(m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_VISUAL)
				{
					Debug.Log(" Send Turn Complete... by OnMotionEvent, eME_B_HUT_SWING1_COMPLETE");
					m_Packet.Send_TURN_COMPLETE();
					m_SceneState.SetSceneState((int)PITCHER_SCENESTATE.ePS_TURN_END_WAIT);
				}
				m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);
				break;
			case PLAYER_MOTION_TYPE.ePMT_B_SWING:
				m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);
				break;
			case PLAYER_MOTION_TYPE.ePMT_P_THROW_1:
				BipedLinker bl = go.GetComponent<BipedLinker>();
				// The ball appears at the pitcher's hand dummy bone, found through the BipedLinker
				// on the animated object.
				GameObject bipd = bl.FindBiped(MotionUtil.GetPitcherHDummy(false));
				OnThrowByMotion( bipd.transform.position );
				m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_THROW_END);
				break;
			case PLAYER_MOTION_TYPE.ePMT_P_THROW_END:
				m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_RETURN);
				break;
			case PLAYER_MOTION_TYPE.ePMT_P_RETURN:
				m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_WAIT_1);
				break;
		}
	}
#endregion

	// NOTE : This Event is from SceneState
	void OnPrepareCount()
	{
		m_SceneUI.SetActiveBallPicker(false, Vector2.zero );
		m_SceneUI.UpdateFlyDist(0.0f);
	}

	// my try and motion after
	public void OnThrowByMotion(Vector3 pos)
	{
		// Cleared on each release so this pitch can add one strike.
		m_bhitMode = false;
		
		m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_READY);	//배터가 준비 할 수 있도록 처리 해줌.

		// create throw spline
		BALLDATA ballData = LEVEL_MANAGER.m_BallDataManager.GetBallData( m_currBallTypeID );	
		// The spline shape comes from the ball data and the pitcher's ball quality for that type.
		// It starts at the pitcher's z and is rotated by THPoint, which stands at the strike-zone
		// centre and faces m_PitchPos.
		m_Spline = Utility.BuildSplinePoint( ballData, 
			GameRule.CalcBallQuality( m_PlayerPitcher.GetPlayerData(), m_currBallTypeID ));
		m_Spline.SetApplyRotate(true);

		Vector2 v = GameRule.GetStrikeZoneCenter();
		m_THPoint.transform.position = new Vector3( v.x, v.y, 18.44f );
		m_THPoint.transform.LookAt( m_PitchPos );
		m_Spline.SetStartPos( new Vector3(0, 0, 18.44f) );
		m_Spline.SetRotation( m_THPoint.transform.rotation );
		
		// The new ball starts at the hand position and is registered as the pitcher throw ball,
		// which the THROW state moves along m_Spline.
		Transform t = GlobalData.MakeTHPrefab();
		t.position = pos;
		GlobalData.SetPitcherThrowBall( t.gameObject );
		m_SceneState.SetSceneState( (int)PITCHER_SCENESTATE.ePS_THROW);	//Throw 상태로 전환 해준다.
		
		AddThrowCount();
	}


	/// <summary>
	/// The impact range is shown only when the predicted pitch type equals the ball being thrown;
	/// the throw animation's completion then releases the ball.
	/// </summary>
	void StartThrowMotion()
	{
		//여기서는 피처의 throw 상태로 전환 하도록 하여 준다.
		if(m_currBallTypeID == m_PrecdictNo)
		{
			m_SceneUI.SetActiveImpactRange( true );
		}

		m_SceneUI.OnOffBatterZone(false);
		m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_THROW_1);
	}
	
	// REPORT CALLBACK
	public override void OnReport( OBJECT_REPORT_TYPE reportType, GameObject go )
	{
		// When the hit ball stops, its horizontal distance from the origin, cut to a whole number,
		// is added to hit meters; ending at x 30, z 40 adds 50. Results and turn complete are then
		// sent and the ball removed. With no hit ball the report does nothing.
		switch( reportType )
		{
			case OBJECT_REPORT_TYPE.eORT_BALL_IMPACT:
				break;
			case OBJECT_REPORT_TYPE.eORT_BALL_END:
				if(GlobalData.GetSMHitBall() != null)
				{
					Vector3 endPos = GlobalData.GetSMHitBall().transform.position;
					AddHitMeters((int)new Vector2(endPos.x, endPos.z).magnitude);
					m_Packet.Send_TURN_RESULT(m_PlayerHitMeters, m_PlayerCount, m_PlayerOutCount, m_PlayerHitCount, m_PlayerThrowCount, m_PlayerStrikeCount, m_PlayerBallCount);
					Debug.LogError(" Send Turn Complete... by OnReport");
					m_Packet.Send_TURN_COMPLETE();
					GlobalData.DestroyHitBall();
				}
				break;
		}
	}

	// NOTE testcode
	void OnDrawGizmos()
	{
		// Draws the current throw spline in the editor.
		if(m_Spline != null)
			m_Spline.OnDrawGizmos();
	}


	void OnApplicationQuit()
	{
	}
}
