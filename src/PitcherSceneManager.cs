using UnityEngine;

public class PitcherSceneManager : MonoBehaviourExtend {
	s_LevelManager LEVEL_MANAGER = null;
	
	public PitcherLocalSceneUI	m_SceneUI;
	private PitcherSceneState	m_SceneState = null;
	private Packet  			m_Packet = null;
	private bool				m_bInit = false;
	private int					m_currBallTypeID = 0;
	
	[HideInInspector]
	public Spline		m_Spline;
	public Transform	m_SMPrefabBall;
	public Transform	m_THPrefabBall;
	public Camera		m_MainCamera = null;
	public BSplineMover[]	m_CameraSplineMover;
	// 피쳐교체 : 순수 모델링(SM), 실제거리초(TH)
	[HideInInspector]
	public	float m_fSecPrtMeter;
	
	// Player
    [HideInInspector] public Player			m_PlayerPitcher;
    [HideInInspector] public Player			m_PlayerBatter;
    [HideInInspector] public Player			m_PlayerCatcher;
	private Vector3 m_PitchPos = Vector3.zero;
	public  Vector3 m_PitchZeroPos = Vector3.zero;
	private GameObject	m_THPoint = null;
	
	// 구속
	private float	m_fThrowForce = 0;					// 구속 : 번호별 구속 차이 없이 투수 능력치로만 내는 절대 구속
	private float	m_fBallQualityForce = 0;			// 회전수
	
	// 예고 : 변화구 조건에 대한 배수를 타이밍 게이지의 Scale 값으로 사용한다.
	private float   m_PitchGaugeScaleValue = 1.0f;		// 타이밍 게이지의 Scale 값
	private int 	m_PrecdictNo = -1;					// 볼 인덱스. 디폴트는 -1(정하지 않음)
	private int		m_PredictSelectNo = -1;				// 선택된 UI의 인덱스
	
	
	public override int GetClassType() {
		return (int)GAMEMANAGER_TYPE.eGMT_THROW_MANAGER;
	}
	
	// Use this for initialization
	void Start () {
		GlobalData.SetSMPrefab(m_SMPrefabBall);
		GlobalData.SetTHPrefab(m_THPrefabBall);
		
		m_THPoint = GameObject.Find("THPoint");
		
		Initialize();
	} // End of Start()
	
	private bool AttachingLevelManager() {
		if (LEVEL_MANAGER != null) 
			return true;
			
		GameObject gameObj = GameObject.Find("LevelManager") as GameObject;
		if (gameObj) {
			LEVEL_MANAGER = gameObj.GetComponent<s_LevelManager>() as s_LevelManager;
			return true;
		}
		return false;
	} // End of AttachingLevelManager()
	
	
	public void ActiveMainCamera() {
		m_MainCamera.enabled = true;
		DeActiveSplineCamera();
	} // End of ActiveMainCamera()
	
	private void DeActiveMainCamera() {
		m_MainCamera.enabled = false;
	} // End of DeActiveMainCamera()
	
	private void DeActiveSplineCamera() {
		for(int i = 0; i < m_CameraSplineMover.Length; i++) {
			m_CameraSplineMover[i].m_RenderCamera.enabled = false;
		}
	} // End of DeActiveSplineCamera()
	
	public void ActiveSplineCamera(GameObject go) {
		if (go == null)
			return;
		
		float 	fMinDist = 999999.0f;
		BSplineMover pBlineMover = null;
		// The target object must have a BallPhysics3 component, because its zero-impact position
		// chooses the camera.
		Vector3	BallPos = go.GetComponent<BallPhysics3>().GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
		
		// 가장 가까운 카메라를 찾는다.
		for(int i = 0; i < m_CameraSplineMover.Length; i++) {
			float fDist = Vector3.Distance(m_CameraSplineMover[i].m_RenderCamera.transform.position, BallPos);
			if (fDist < fMinDist) {
				fMinDist = fDist;
				pBlineMover = m_CameraSplineMover[i];
			}
		}
		
		// This assumes at least one spline camera exists. With an empty array this reference stays
		// null.
		pBlineMover.SetActive();
		pBlineMover.m_CameraTarget = go;
		pBlineMover.m_RenderCamera.enabled = true;
		// Field of view widens as the nearest camera gets closer to the impact point. Example: at
		// 3 m the FOV is 20 + 20 = 40. The 999999 start value means any finite distance is
		// accepted.
		pBlineMover.m_RenderCamera.fov = 20.0f + (60.0f / fMinDist);
		DeActiveMainCamera();
	} // End of ActiveSplineCamera()
	
	private bool AddPlayer() {
		
		// 투수
		m_PlayerPitcher = GameRule.CreatePlayer(100001u, 10000017u, GAME_ROLE.eGR_PITCHER);
		m_PlayerPitcher.SetPosition(new Vector3(0, 0, 18.44f));
		m_PlayerPitcher.LookAt(new Vector3(0.0f, 0.0f, 0.0f));
        m_PlayerPitcher.ApplyRTPJShadow();		
		m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_WAIT_1);
		
		// 타자
		m_PlayerBatter = GameRule.CreatePlayer(100000u, 10000010u, GAME_ROLE.eGR_BATTER);
		m_PlayerBatter.SetPosition(new Vector3(-0.73f, 0, 0));
	    m_PlayerBatter.ApplyPJShadow();
		m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);
		
		// 포수
		m_PlayerCatcher = GameRule.CreatePlayer(100001u, 10000001u, GAME_ROLE.eGR_CATCHER);
		m_PlayerCatcher.SetPosition(new Vector3(0, 0, -1.5f));
		m_PlayerCatcher.ApplyPJShadow();		
		m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_WAIT);
		
		return true;
	} // End of AddPlayer()
	
	private void Initialize() {
		// Runs once. m_bInit guards against repeated setup.
		if (m_bInit == false) {
			if (AttachingLevelManager() == false)
				Debug.LogError("Attaching Level Manager Failed!!");
			
			// This still runs when the level manager was not found, and later calls that use
			// LEVEL_MANAGER expect it to be set.
			GlobalData.SetLevelManager(LEVEL_MANAGER);
			
			// Sound Manager 설정
			GlobalData.SetSoundManager(GameObject.Find("SoundManager").GetComponent<SoundManager>() as SoundManager);
			
			// Packet 초기화
			m_Packet = new Packet();
			
			// Player생성
			AddPlayer();
			
			// Camera 설정
			ActiveMainCamera();
			
			// UI 초기화
			m_SceneUI = new PitcherLocalSceneUI();
			m_SceneUI.SetMainCamera(m_MainCamera);
			if (m_SceneUI.Initialize(this, null) == false) {
				Debug.LogError("sceneUI.Initialize() FAILED!!");
			}
			LEVEL_MANAGER.m_GameUIManager.SetSceneUI(m_SceneUI);
			
			// 씬 Status 초기화
			m_SceneState = new PitcherSceneState();
			if (m_SceneState.Initialize(this) == false) {
				Debug.LogError("m_SceneState.Initialize() FAILED!!");
			}
			// The gauge is adjusted after the players and UI exist, because it reads the pitcher's
			// data.
			m_SceneUI.AdjustPitcherGauge(m_PlayerPitcher.GetPlayerData());
			m_SceneState.SetSceneState((int)SCENE_STATE.eSTAT_ENTER_INIT);
			
			m_bInit = true;
		}
	} // End of Initialize()
	
	public override void OnUIEvent(GameObject go, POINTER_INFO pInfo) {
	} // End of OnUIEvent()
	
	public override void RJoystickOnPress(RJoyStick stick) {
		if (m_SceneState.GetSceneState() == (int)SCENE_STATE.eSTAT_READY_THROW) {
			// 강제로 준비 버튼 누른것으로 처리한다.
			OnReadyButton();
		}
	} // End of RJoystickOnPress()
	
	
	/// <summary>
	/// A release in the predict state moves on to the timing gauge. A release in the ball-end state
	/// completes the turn.
	/// </summary>
	public override void RJoyStickOnRelease(RJoyStick stick) {
		// 투구 예고 상태에서는 방향 키의 릴리즈 에 의해 다음 상태로 전이한다.
		if (m_SceneState.GetSceneState() == (int)SCENE_STATE.eSTAT_PREDICT) {
			SetActiveThrowTiming();
		}
		else if (m_SceneState.GetSceneState() == (int)SCENE_STATE.eSTAT_BALL_END)
		{
			Debug.Log(" Send Turn Complete... by RJoyStickOnRelease");
			m_Packet.Send_TURN_COMPLETE();
			m_SceneState.SetSceneState((int)SCENE_STATE.eSTAT_STANDBY);
		}
	} // End of RJoyStickOnRelease()
	
	
	private void SetActiveControl(GameObject go, bool bActive) {
		UIButton btn = go.GetComponent<UIButton>();
		btn.controlIsEnabled = bActive;
	} // End of SetActiveControl()
	
	public override void RJoyStickOnChange(RJoyStick stick) {
		if (m_SceneState.GetSceneState() != (int)SCENE_STATE.eSTAT_PREDICT)
			return;
			
		// 예고 상태시의 키 조작. 
		RSTICK_DIRECTION stick_dir = stick.GetDirection();
		int	stick_value = (int)stick_dir;
		// 투구구 별 조건에 만족하는 볼인지 검사 후 UI바 처리
		if (stick_value >= 0) {
			int nPitchType = m_PlayerPitcher.GetPlayerData().GetPitcherPitchType((BPLAYER_PITCH)stick_dir);
			
			// 투구 예측 조건에서 가능하다면 올려준다.
			if (nPitchType > 0) {
				// 이전 버튼들 감춘다.
				if (m_PredictSelectNo >= 0) {
					m_SceneUI.SetActivePredictButton(m_PredictSelectNo, false);
				}
				
				m_SceneUI.SetActivePredictButton(stick_value, true);
				
				// 포수 사인에 해당하는 볼을 대이터에서 받아오고 조건형식에 만족하는지 판단한다.
				m_PrecdictNo = nPitchType;
				m_PredictSelectNo = stick_value;
			} // End of if (nPitchType > 0)
		} // End of if (stick_value >= 0)
	} // End of RJoyStickOnChange()
	

	
	/////////////////////////////////////////////////////////////////////////////////////////
	// SCENE_STATE : ENTER_INITIAIZE
	/////////////////////////////////////////////////////////////////////////////////////////
	public void OnEnterInitiaize() {
		// 무조건 이 장면에 진입할 때는 메인 카메라를 활성화 시킨다.
		ActiveMainCamera();
		
		// 투수 능력에 따른 UI의 Start/Goal 영역을 조정한다.
		m_SceneUI.AdjestUIArea(m_PlayerPitcher.GetPlayerData());
		
		// 로딩 완료 메시지 전송
		m_Packet.Send_LOADING_COMPLETE();	
	} // End of OnEnterInitiaize()
	
	///////////////////////////////////////////////////////////////////////////////////////////
	// SCENE_STATE : ENTER_PREPARE
	///////////////////////////////////////////////////////////////////////////////////////////
	public void ApplyPlayerDataToPredictGroup() {
		m_SceneUI.ApplyPlayerDataToPredictGroup(m_PlayerPitcher.GetPlayerData());
	} // End of ApplyPlayerDataToPredictGroup()
	
	
	public void OnEnterPrepare() {
		// 선수 데이타 반영
		// 170428 : 준비 씬 진입 이전 Clear에서 네개의 버튼을 감추었으므로, 여기서 다시 반영해준다.
		m_SceneUI.ShowPredictGroup(true);
		ApplyPlayerDataToPredictGroup();

		// 예고 정보 초기화
		InitPredict();
		
		// 좌표계 초기화
		GlobalData.DestroyThrowBall2(); // 투수가 던진 Debug초
		
		// 투구 정보 Log 표시
		m_SceneUI.SetActiveThrowCount(true);
		
		// 타이밍 Gauge 는 감춘다.
		m_SceneUI.SetActivePitchGauge(false);
		
		// 투구 예고는 엑티브 걸린다.
		m_SceneUI.SetActiveLStick(false);		
		m_SceneUI.SetActiveRStick(true);
		
		// 카메라 처리
		ActiveMainCamera();
		
		m_SceneUI.OnOffGUI(true);
		
		// 포수 Move 모션 중단
		m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_WAIT);
	}
	
	public void OnExitPrepare() {
		m_SceneUI.ShowPredictGroup(false);
		
		// 투구 정보 Log 감춤
		m_SceneUI.SetActiveThrowCount(false);
	} // End of OnExitPrepare()
	
	
	
	///////////////////////////////////////////////////////////////////////////////////
	// SCENE_STATE : TIMING_GAUGE
	///////////////////////////////////////////////////////////////////////////////////
	public void OnEnterThrowTiming() {
		// 투구 정보 Log 표시
		m_SceneUI.SetActiveThrowCount(true);
		
		// 타이밍 Gauge 엑티브 걸림
		m_SceneUI.SetActivePitchGauge(true);
		
		// 투구예고 UI는 엑티브 걸린다.
		m_SceneUI.SetActiveLStick(true);		
		m_SceneUI.SetActiveRStick(true);	
	} // End of OnEnterThrowTiming()
	
	public void OnExitThrowTiming() {
		m_SceneUI.SetActiveThrowCount(false);
		m_SceneUI.SetActiveLStick(false);		
		m_SceneUI.SetActiveRStick(false);	
	} // End of OnExitThrowTiming()
	
	
	public void SetActiveThrowTiming() {
		m_SceneUI.SetActivePitchGauge(true);
		m_SceneState.SetSceneState((int)SCENE_STATE.eSTAT_READY_THROW);
	}
	
	///////////////////////////////////////////////////////////////////////////////////
	// SCENE_STATE : THROW_END
	///////////////////////////////////////////////////////////////////////////////////
	public void OnEnterThrowEnd() {
		// 포수 모션 순환 종결
		MotionEvent pME = m_PlayerCatcher.GetMotionEvent();
		// Follows each catch "AC" motion with its matching "DE" motion. Any other last motion
		// leaves the catcher as it is.
		switch(pME.GetLastMotionType()) {
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH1_AC: m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH1_DE);	break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH2_AC: m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH2_DE);	break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH3_AC: m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH3_DE);	break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH4_AC: m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH4_DE);	break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH5_AC: m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH5_DE);	break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH6_AC: m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH6_DE);	break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH7_AC: m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH7_DE);	break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH8_AC: m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH8_DE);	break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH9_AC: m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH9_DE);	break;
		}
	} // End of OnEnterThrowEnd()
	
	/// <summary>
	/// Maps the column (0 left, 2 right) and row (0 bottom, 2 top) to catch motion numbers 1 to 9,
	/// where 1 is right-top and 9 is left-bottom. Any index outside 0 to 2 returns 0, and no catch
	/// animation is played for it.
	/// </summary>
	private int GetCatcherMotionNo(int xIndex, int yIndex) {
		switch(xIndex) {
		case 0: // Left
			switch(yIndex) {
			case 0 : return 9;
			case 1 : return 6;
			case 2 : return 3;
			} // End of switch(yIndex)
			break;
		case 1: // CEnter
			switch(yIndex) {
			case 0 : return 8;
			case 1 : return 5;
			case 2 : return 2;
			}
			break;
		case 2: // Right
			switch(yIndex) {
			case 0 : return 7;
			case 1 : return 4;
			case 2 : return 1;
			}
			break;
		}
		return 0;
	}
	
	public void SetCatcherMotion(Vector3 Pos) {
		// 포수의 포구 위치를 핸들링 하는 구간
		float 	xWidth 		= LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH);
		float 	yWidth 		= LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);
		float 	yHeight 	= LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);
		// Centre height is the zone bottom plus half the zone height, taken before the 1.4
		// widening below, so widening grows the zone evenly around this centre.
		Vector2 zoneCenter  = new Vector3(0, yHeight + yWidth * 0.5f);
		// 이 처리로 포수는 스트라이크 존 바깥 영역까지 처리 가능하다.
		xWidth *= 1.4f;
		yWidth *= 1.4f;
				
		float xDist = xWidth / 3;
		float yDist = yWidth / 3;
		float fp_X = Pos.x + xWidth * 0.5f;
		// Zone width is shifted by half so the left edge maps to 0, then split into three columns.
		// Example: width 0.6 becomes 0.84, so each column is 0.28 wide and x = 0.1 gives (0.1 +
		// 0.42) / 0.28, which is index 1. Out-of-range indices are clamped so wide pitches still
		// get an edge column.
		int xIndex = (int)(fp_X / xDist);
		int yIndex = 0;
		if (xIndex > 2) xIndex = 2;
		else if (xIndex < 0) xIndex = 0;
		
		float fp_Y = Pos.y - zoneCenter.y;
		// Rows are measured from the zone centre height. Only offsets beyond half a row height
		// count as top or bottom, so the centre row spans one full row height around the centre.
		if (fp_Y > 0) {
			if (fp_Y > (yDist * 0.5f)) yIndex = 2; // Top
			else yIndex = 1; // Center
		}
		else if (Utility.FABS(fp_Y) > (yDist * 0.5f)) yIndex = 0; // bottom 
		else yIndex = 1; // center
		
		int	nCatchNo = GetCatcherMotionNo(xIndex, yIndex);
		Debug.LogError(" SetCatcherMotion : " + Pos + ", MotionIndex : " + nCatchNo);
		switch(GetCatcherMotionNo(xIndex, yIndex)) {
		case 1:	m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH1_CA);	break;
		case 2:	m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH2_CA); break;
		case 3:	m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH3_CA); break;
		case 4:	m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH4_CA); break;
		case 5:	m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH5_CA); break;
		case 6:	m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH6_CA); break;
		case 7:	m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH7_CA); break;
		case 8:	m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH8_CA); break;
		case 9:	m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH9_CA); break;
		default: break;
		} // End of switch
	} // End of SetCatcherMotion()
	
	// 피치모션의 특정 프레임 지점에서 공을 던지는 시점
	public void OnThrowByMotion(Vector3 pos) {
		Transform ball = GlobalData.MakeTHPrefab();
		ball.position = pos;
		GlobalData.SetPitcherThrowBall(ball.gameObject);
		
		m_SceneState.SetSceneState((int)SCENE_STATE.eSTAT_THROW);
	}
	
	public void StartThrowMotion() {
		m_PitchPos = m_SceneUI.GetPitchIndicatorPos();
		m_PitchPos.z = 0;
		
		// 타이밍 게이지에 리뉴얼 되면서 타이밍 수치는 완전  Random 값에 근접하게 되었다.
		float   fControlValue = GameRule.GetPitcherControlValue((ushort)m_PlayerPitcher.GetPlayerData().GetPitcherControl());
		// Scatter box side is the control value plus twice that scaled by the gauge value, so a
		// gauge value of 0 leaves only the base scatter. Example: control value 0.1 and gauge
		// value 1.0 give 0.1 + 0.2 = 0.3.
		float 	fControlFactor = fControlValue + ((fControlValue * 2) * m_PitchGaugeScaleValue);
		float 	fRandomX = UnityEngine.Random.Range(0.0f, fControlFactor);
		float 	fRandomY = UnityEngine.Random.Range(0.0f, fControlFactor);
		// Each axis is offset by a uniform amount in [-factor/2, +factor/2], which keeps the
		// scatter centred on the aimed point. Example: with factor 0.3, a roll of 0.05 moves the
		// point by -0.1.
		m_PitchPos.x += (fRandomX - (fControlFactor * 0.5f));
		m_PitchPos.y += (fRandomY - (fControlFactor * 0.5f));


		m_SceneUI.SetActiveBallIndicator(true);		
		m_SceneUI.SetBallIndicatorPos(new Vector3(m_PitchPos.x, m_PitchPos.y, 0.06f));
		
		// 준비 단계에서 예고를 하지 않았지만 버튼을 누른 경우
		if (m_PrecdictNo < 0) {
			// 강제로 스트라이크 계열의 기본 포지션을 집어 넣는다.
			m_PrecdictNo = GameRule.GetDefaultPicherPitchPos(m_PlayerPitcher.GetPlayerData());	
		}
		
		m_currBallTypeID = m_PrecdictNo;
		BALLDATA pBallData = LEVEL_MANAGER.m_BallDataManager.GetBallData(m_currBallTypeID);
	
		// 구질 계수는 변화구별로 결정하므로 제어 능력에 관계없이 계수를 고정시킨다.
		float		fBallQuality = ((GameRule.GetBallTypeSate(m_PlayerPitcher.GetPlayerData(), m_currBallTypeID) - 40) / 60.0f);
		m_fBallQualityForce = Mathf.Lerp(LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BALL_QUALITY_FORCE_MIN),
										 LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BALL_QUALITY_FORCE_MAX), 
										 fBallQuality);	
		m_fSecPrtMeter = GameRule.CalcBallSpeed(pBallData, m_PlayerPitcher.GetPlayerData(), out m_fThrowForce);
		
		m_Spline 		= Utility.BuildSplinePoint(pBallData, GameRule.CalcBallQuality(m_PlayerPitcher.GetPlayerData(), m_currBallTypeID));
		m_Spline.SetApplyRotate(true);
		
		// 스플라인 시작 좌표를 결정한다.
		Vector2 zoneCenter = GameRule.GetStrikeZoneCenter();
		// The aiming helper sits at the strike zone centre at the mound distance of 18.44 and
		// faces the scattered target. Its rotation then orients the spline that starts at the
		// pitcher's position.
		m_THPoint.transform.position = new Vector3(zoneCenter.x, zoneCenter.y, 18.44f);
		m_THPoint.transform.LookAt(m_PitchPos);
		
		// 에니메이션 속도를 스케일 시키지 않으므로 에니메이션 구간 내의 Communication Data를 이용해 스플라인 좌표 계산
		m_Spline.SetStartPos(new Vector3(0, 0, 18.44f));
		m_Spline.SetRotation(m_THPoint.transform.rotation);
		// Position on the spline at the ball data's in-time. It is stored for use outside this
		// method.
		m_PitchZeroPos = m_Spline.FindPosition(pBallData.fInTime);
		
		// When throw ball, send message
		m_Packet.Send_THROW_BALL(m_PitchPos, m_currBallTypeID, m_fSecPrtMeter, // 던질 목표 지점, 구질, 총 비행시간
			                     m_fThrowForce, m_fBallQualityForce,		// 구속과 회전력(구질을 표시해주는 회전)
			                     m_PitchGaugeScaleValue);
			                     
		// 투구 모션 시작					     
		m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_THROW_1);
		
		// 포수는 모션 진입
		SetCatcherMotion(m_Spline.FindPosition(1.0f));
	} // End of StartThrowMotion()




	public void SetPitchTiming(float fValue) {
		m_PitchGaugeScaleValue = fValue;
	} // End of SetPitchTiming()
	
	/////////////////////////////////////////////////////////////////////////////////////////
	// GUI 그리기
	/////////////////////////////////////////////////////////////////////////////////////////
	void Update () {
		// 게임 UI 매니저 업데이트
		LEVEL_MANAGER.m_GameUIManager.Update();
		
		// The UI manager update runs even before the scene state exists.
		if (m_SceneState != null)
			m_SceneState.Update();
	} // End of Update()
	
	private void OnMenuButton() {
		LEVEL_MANAGER.m_PlayerManager.Clear();
		Application.LoadLevel("MenuScene");
	} // End of OnMenuButton()
	
	/////////////////////////////////////////////////////////////////////////////
	// 모션과 관련된 컨트롤은 모두 이쪽에서 처리한다.
	/////////////////////////////////////////////////////////////////////////////
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion) {
	} // End of OnMotionComplete() 
	
	/// <summary>
	/// Motion-complete handler that chains animations. Batter swings return to wait. Pitcher throw
	/// releases the ball, then returns, then waits. The catcher runs CA, then AC, then DE, then
	/// throw, then return.
	/// </summary>
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion) {
		switch(motion) {
		case PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2:
		case PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3:
		case PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1:
			// A turn is completed only when the swing ends in the ball-end state. This is the same
			// path as the stick release, so only one of the two sends it before the state moves to
			// standby.
			if (m_SceneState.GetSceneState() == (int)SCENE_STATE.eSTAT_BALL_END) {
				Debug.Log(" Send Turn Complete... by OnMotionEvent, eME_B_HUT_SWING1_COMPLETE");
				m_Packet.Send_TURN_COMPLETE();
				m_SceneState.SetSceneState((int)SCENE_STATE.eSTAT_STANDBY);
			}
			
			// 하프 스윙은 항상 모션 완료 후 도로 RETURN 시킨다.
            m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);
			break;
		case PLAYER_MOTION_TYPE.ePMT_B_CANCEL:
		case PLAYER_MOTION_TYPE.ePMT_B_CANCEL_2:
			if (m_SceneState.GetSceneState() == (int)SCENE_STATE.eSTAT_BALL_END) {
				Debug.Log(" Send Turn Complete... by OnMotionEvent, eME_B_HUT_SWING1_COMPLETE");
				m_Packet.Send_TURN_COMPLETE();
				m_SceneState.SetSceneState((int)SCENE_STATE.eSTAT_STANDBY);
			}
			
			// 하프 스윙은 항상 모션 완료 후 도로 RETURN 시킨다.
            m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);
			break;
		case PLAYER_MOTION_TYPE.ePMT_B_SWING:
            m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);
			break;
		/////////////////////////////
		case PLAYER_MOTION_TYPE.ePMT_P_THROW_1:
			BipedLinker pBiped = go.GetComponent<BipedLinker>();
			// The ball is spawned at the pitcher's hand bone when the throw motion completes, not
			// when the throw starts.
			GameObject tempBone = pBiped.FindBiped(MotionUtil.GetPitcherHDummy(false));
			OnThrowByMotion(tempBone.transform.position);
			m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_RETURN);
			break;
		case PLAYER_MOTION_TYPE.ePMT_P_RETURN:
            m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_WAIT_1);
			break;
		//////////////////////////////////////////
		// 포수는 RETURN 종결 모션이 없다.
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH1_CA: m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH1_AC);	break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH2_CA: m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH2_AC);	break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH3_CA: m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH3_AC);	break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH4_CA: m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH4_AC);	break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH5_CA: m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH5_AC);	break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH6_CA: m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH6_AC);	break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH7_CA: m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH7_AC);	break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH8_CA: m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH8_AC);	break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH9_CA: m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH9_AC);	break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH1_DE: case PLAYER_MOTION_TYPE.ePMT_C_CATCH2_DE: case PLAYER_MOTION_TYPE.ePMT_C_CATCH3_DE:
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH4_DE: case PLAYER_MOTION_TYPE.ePMT_C_CATCH5_DE: case PLAYER_MOTION_TYPE.ePMT_C_CATCH6_DE:
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH7_DE: case PLAYER_MOTION_TYPE.ePMT_C_CATCH8_DE: case PLAYER_MOTION_TYPE.ePMT_C_CATCH9_DE:
		    m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_THROW_1);
			break;
		case PLAYER_MOTION_TYPE.ePMT_C_THROW_1:
            m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_RETURN_1);
			break;
		} // End of switch(motion)
	} // End of OnMotionComplete()
	
	public void OnReadyButton() {
		// 서버에 준비 버튼을 눌렀다고 전달한다.
		// Packet 전송
		m_Packet.Send_READY_GAME();
		m_SceneState.SetSceneState((int)SCENE_STATE.eSTAT_WAIT_BATTER);
	}
	
	private void OnPrepareCount() {
		// 공이 투수측에서 던져진 상태
		m_SceneState.SetSceneState((int)SCENE_STATE.eSTAT_BALL_READY);
		
		// 아웃라인 비행 좌표 표시 감춤
		m_SceneUI.SetActiveBallIndicator(false);
		m_SceneUI.UpdateFlyDist(0);
	}
	
	private void OnHitActiveCamera() {
		m_SceneUI.OnOffGUI(false);
		ActiveSplineCamera(GlobalData.GetSMHitBall());
	}
	
	private void OnHit(Vector3 HitPos, float fLHValue, float fLRValue, float fHitForce) {
		// 피치 모션을 Release 시키기 위해 던진 공을 죽인다.
		GlobalData.DestroyPitcherThrowBall();
		
		GlobalData.MakeSMBall(HitPos, fLHValue, fLRValue, fHitForce, this);	

		// 카메라 조정까지 0.8초 딜레이를 준다.
		Invoke("OnHitActiveCamera", 0.8f);

		m_SceneState.SetSceneState((int)SCENE_STATE.eSTAT_HIT);
	}
	
	/////////////////////////////////////////////////////////////////////////////
	/// @fn     InitPredict
	/// @brief  투구 예고에 대한 정보를 초기화한다.
	/////////////////////////////////////////////////////////////////////////////
	public void InitPredict() {
		// 볼 정보 초기화
		m_PrecdictNo = -1;
		// The pitch choice and gauge value are reset for each pitch, so a new pitch does not carry
		// over the last choice.
		m_PredictSelectNo = -1;
		
		// 타이밍 계수 기본값으로 리셋
		m_PitchGaugeScaleValue = 1.0f;
	} // End of InitPredict()
	/////////////////////////////////////////////////////////////////////////////
	/// @fn     OnReport
	/// @brief  등록된 오브젝트가 리포트하면 해당 사건에 대해서 대응한다.
	/////////////////////////////////////////////////////////////////////////////
	public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go) {
		switch (reportType) {
		case OBJECT_REPORT_TYPE.eORT_BALL_IMPACT :
			break;
		case OBJECT_REPORT_TYPE.eORT_BALL_END :
			// The turn is completed only if a hit ball exists. It is destroyed first, so a second
			// end report does not send a second message.
			if ( GlobalData.GetSMHitBall() != null ) {
				GlobalData.DestroyHitBall();
				m_Packet.Send_TURN_COMPLETE();
			}
			break;
		} // switch
	} // End of OnReport()
	




	///////////////////////////////////////////////////////////////////////////////////
	// OnApplication
	///////////////////////////////////////////////////////////////////////////////////
	void OnDrawGizmos() {
		if (m_Spline != null) {
			m_Spline.OnDrawGizmos();
		}		
	}

	void OnApplicationQuit() {
	}
} // End of PitcherSceneManager
