/*
 * Runs the play-scene UI for both batting and pitching, working with the scene object passed to
 * Initialize, which is cast to HDLHitScene whenever scene state, cameras or the current pitcher
 * are needed. Initialize finds the UI objects by name, records their unscaled sizes, wires the
 * right joystick's events back to the scene and fills localized labels; it must run before Update
 * or any setter. Each frame Update polls mouse or touch for the left stick, then counts down the
 * result-board and reward timers and ticks the joystick and help text. In batter mode the stick is
 * mapped onto the strike-zone plane to move the hit indicator and contact box; in pitcher mode it
 * either picks a pitch type by direction or moves the pitch target. Pitch-gauge drawing reads the
 * gauge size stored by AdjustPitcherGauge and the release thresholds set by CalcPitchGaugeZone, so
 * both must have run before UpdatePitchGauge classifies a release.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


/**
* @file HDLSceneUI.cs
* @brief Scene 에서 사용하는 UI
*
* Scene 에서 사용하는 UI 개체들에 대한 설정정보들을 가져, 처리를 하기 위한 클래스 이다.
*/

public class HDLSceneUI : SceneUI
{
	
	#region Internal Valuables
	private const float fContactBoxUIScale = 0.6f;
	
	/// <summary>
	/// Level manager found by name in AttachUI; it supplies the game config, ball data and tables
	/// used by the contact box, ball speed and pitch-type lookups, and stays null until Initialize
	/// has called AttachUI.
	/// </summary>
	private s_LevelManager LEVEL_MANAGER;
	/// <summary>
	/// Registry of ID and control pairs searched linearly by FindUIElement; GetControl returns null
	/// for any ID never added through AddUIElement.
	/// </summary>
	private List<GameUIElement> m_UIList;
	
	//조정에 필요한 UI
	private GUITexture m_StickBackBoard;
	/// <summary>
	/// Left stick knob; its pixelInset is moved by PrecdictSelect, AdjustPichingZoneBox and
	/// AdjustContactBox, always relative to the back board whose inset defines the input rectangle.
	/// </summary>
	private GUITexture m_Stick;
	private GUITexture m_RightStickBackBoard;
	private GUITexture m_RightStick;
	/// <summary>
	/// Textures loaded in Initialize in a fixed order; SetLStickTexture and SetRStickTexture index
	/// this array by casting eRSTICK_TYPE to int, so the enum order must match the name list there.
	/// </summary>
	private Texture[] m_RightStickTexture;
	
	/// <summary>
	/// World-space pitch target written by AdjustPichingZoneBox; UpdatePitchGauge projects it to
	/// place the gauge and OnPitchBallRelease projects it to place the perfect effect.
	/// </summary>
	private Vector3 m_PitchIndicatorPos = Vector3.zero;

	/// <summary>
	/// Scene object stored by Initialize and cast to HDLHitScene at each use, so methods that
	/// dereference the cast result need the scene to be that type.
	/// </summary>
	private ClassObject m_SceneManager;
	
	// 투구시 공 결과 들어가는 존UI
	private GameObject[] m_ControlObject;	// 스와이프용 컨트롤
	/// <summary>
	/// Parallel to m_ControlObject: index i of both arrays comes from the same pitch button name,
	/// the stick copy prefixed with Stick, and SetActivePredictButton toggles both at one index.
	/// </summary>
	private GameObject[] m_StickControlObject;	// 스틱용 컨트롤
	private GameObject m_PredictGroup;
 		
	// 타자 마우스에 따라 작동하는 것들
	private GameObject m_PredictCourse;
	private GameObject m_BatterZone;
	public  GameObject m_HitIndicator;
	private GameObject m_RedPicker2;
	private GameObject m_GuessBox;
	private GameObject m_ContactExtBox;		
		
	//투수에 마우스에 따라 작동하는 것들
	private GameObject m_BallPicker;
	private GameObject m_StrikPicker;
	private GameObject m_StrikeGauge;	
	private GameObject m_BallPosIndicator;
	
	
	/// <summary>
	/// While true, batter-mode stick input leaves the hit indicator and contact box where they are;
	/// set by SetHitIndicatorLock and by SetAutoContactNoticeActive.
	/// </summary>
	private bool m_HitIndicatorLock = false;
	/// <summary>
	/// Pitch type from the last valid stick selection, -1 until one is made; ShowPitchBallType
	/// fills it with the pitcher's default while it is -1 and uses it directly as a ball data ID.
	/// </summary>
	public int m_PrecdictNo = -1;
	/// <summary>
	/// Pitch value of the selected pitch type; CalcPitchGaugeZone maps it from 40..100 onto 0..1 to
	/// interpolate the release-band rates.
	/// </summary>
	public int m_PrecdictValue = 0;
	//UpdateFunc 3개의 변화하는 값들을 계속 지속시키지않고 참조로 컨트롤하기 위해....
	private float m_StrikePickerZPos;
	/// <summary>
	/// Z depths used by the picker, gauge, guess box and contact box setters;
	/// AdjustPickerGroupforBatter makes them positive and AdjustPickerGroupforPitcher negative, so
	/// these objects sit on opposite sides of z 0 depending on play type.
	/// </summary>
	private float m_StrikeGaugeZPos;
	private float m_GuessBoxZPos;
	private float m_ContactExtBoxZPOs;
	
	private bool m_bPerfect = false;
	/// <summary>
	/// Time.time after which Update hides the strike gauge while the perfect flag is set;
	/// SetActiveStrikeGaugePerfect puts it 0.2 seconds ahead.
	/// </summary>
	private float m_fStrickPerfectShowTime = 0f;
	private UISlider m_UIHitGuage;
	
	private UIButton m_UIBallType;		// UIBallType Texture를 Material로 바꿈.
	private GameObject m_UIBallSpeed;
	
	private GameObject m_UIBallBG;
	private GameObject m_FlyDisObj;
	/// <summary>
	/// Right joystick helper built in Initialize; Update ticks it every frame and its press,
	/// release and change events are forwarded to the scene.
	/// </summary>
	private RJoyStick m_RjoyStick;
	/// <summary>
	/// Three stamina bar textures, index 0 for the highest band; SetPitcherProgress chooses one
	/// with thresholds 0.66 and 0.33.
	/// </summary>
	private Texture2D[] m_StaminaTex;
	
	/// <summary>
	/// Six stat bar textures; SetStatProgress chooses one in 0.1 steps above 0.5.
	/// </summary>
	private Texture2D[] m_StatTex;
	
	/// <summary>
	/// Object named LeftStick; both input polling paths return early while it is inactive.
	/// </summary>
	private GameObject m_LStick;
	private GameObject m_RStick;
	
	private GameObject m_BaseButtonGroup;
	private GameObject m_1BButton;
	private GameObject m_2BButton;
	private GameObject m_3BButton;
	private GameObject m_HBButton;
	private GameObject m_BuntButton;
	private GameObject m_GuessButton;
	private GameObject m_AutoContactButton;
	private GameObject m_AutoContactNotice;
	private GameObject m_PerfectButton;
	
	private GameObject m_RunButtonGroup;
	private GameObject m_StealButtonGroup;
	private UIStateToggleBtn m_StealRun2BButton;
	private UIStateToggleBtn m_StealRun3BButton;
	private UIStateToggleBtn m_StealRunHBButton;
	private GameObject m_AllBackButton;
	private GameObject m_AllRunButton;
	private GameObject m_AllRunBack;
	
	// 선수 정보
	private GameObject m_PlayerInfoGroup;
	private GameObject m_PlayerInfo;
	
	private GameObject m_BatterLineUp;
	private GameObject m_BatterName;
	private GameObject m_BatterYear;
	private GameObject m_BatterGrade;
	private GameObject m_BatterGradeIcon;
	private GameObject m_BatterCondition;
	private GameObject m_BatterConditionText;
	private GameObject m_BatterContact;
	private GameObject m_BatterPower;
	private GameObject m_BatterSpeed;
	private GameObject m_BatterContactProgress;
	private GameObject m_BatterSpeedProgress;
	private GameObject m_BatterPowerProgress;
	private GameObject m_BatterContactBuffProgress;
	private GameObject m_BatterSpeedBuffProgress;
	private GameObject m_BatterPowerBuffProgress;
	
	private GameObject m_PitcherLineUp;
	private GameObject m_PitcherName;
	private GameObject m_PitcherYear;
	private GameObject m_PitcherGrade;
	private GameObject m_PitcherGradeIcon;
	private GameObject m_PitcherCondition;
	private GameObject m_PitcherConditionText;
	private GameObject m_PitcherSpeed;
	private GameObject m_PitcherControl;
	private GameObject m_PitcherSpeedProgress;
	private GameObject m_PitcherControlProgress;
	private GameObject m_PitcherSpeedBuffProgress;
	private GameObject m_PitcherControlBuffProgress;
	private GameObject m_PitcherCount;
	private UIProgressBar m_PitcherStaminaProgress;
	
	private GameObject m_BatterAVG;
	private GameObject m_BatterHit;
	private GameObject m_BatterHomeRun;
	private GameObject m_BatterRBI;
	
	private GameObject m_PitcherStrikeOutCount;
	private GameObject m_PitcherInning;
	private GameObject m_PitcherRuns;
	private GameObject m_PitcherERA;
	
	// 결과 보드
	private GameObject m_StrikeBoard;
	private GameObject m_BallBoard;
	private GameObject m_FourBallBoard;
	private GameObject m_OutBoard;
	private GameObject m_HomeRunBoard;
	private GameObject m_GrandSlamBoard;
	private GameObject m_SafeBoard;
	private GameObject m_GroundTwoBaseBoard;
	private GameObject m_FoulBallBoard;
	private GameObject m_DeadBallBoard;
	private GameObject m_BatterChangeBoard;
	private GameObject m_PitcherChangeBoard;
	
	// 투구 게이지
	private GameObject m_PitchZoneGroup;
	private GameObject m_PitchGroup;
	private GameObject m_PitchPoint;
	private GameObject m_PitchGauge;
	/// <summary>
	/// Sizes read from the UIButtons in Initialize before any scaling; every later localScale is a
	/// desired size divided by one of these, so they must hold the unscaled sizes.
	/// </summary>
	private float m_pitchPointOrigWidth;
	private float m_pitchPointOrigHeight;
	private float m_pitchGaugeOrigWidth;
	private float m_pitchGaugeOrigHeight;
	private float m_pitchZoneOrigWidth;
	private float m_pitchZoneOrigHeight;
	private GameObject m_PitchDirGroup;
	/// <summary>
	/// Five direction markers named PitchDir_1..PitchDir_5 at indices 0..4; SetPitchTurnAndCount
	/// shows the first Count of them.
	/// </summary>
	private GameObject[] m_PitchDir;
	private GameObject m_PitchGaugeZone_Perfect;
	private GameObject m_PitchGaugeZone_Good;
	private GameObject m_PitchGaugeZone_Normal;
	private GameObject m_PitcherZone;
	
	/// <summary>
	/// Countdown for the result boards; SetActiveHitResult sets its time and Update hides all
	/// boards once it drops below zero.
	/// </summary>
	private CustomTimer m_HitResultRenderTimer;
	
	// 선수 기록
	private GameObject m_UIPlayerRecord;
	private GameObject m_PlayerRecordCardInfoPos;
	private PlayerCardDisplay m_PlayerRecordCard;
	private GameObject m_RecordTitle1;
	private GameObject m_RecordValue1;
	private GameObject m_RecordTitle2;
	private GameObject m_RecordValue2;
	private GameObject m_RecordTitle3;
	private GameObject m_RecordValue3;
	private GameObject m_RecordTitle4;
	private GameObject m_RecordValue4;
	private GameObject m_RecordTitle5;
	private GameObject m_RecordValue5;
	private GameObject m_RecordTitle6;
	private GameObject m_RecordValue6;
	
	// 버프
	private GameObject m_BuffButtonGroup;
	private GameObject m_BatterBuffButtonGroup;
	private GameObject m_BatterBuff1Button;
	private GameObject m_BatterBuff2Button;
	private GameObject m_BatterBuff3Button;
	private GameObject m_BatterBuff4Button;
	private GameObject m_BatterBuff1Cost;
	private GameObject m_BatterBuff2Cost;
	private GameObject m_BatterBuff3Cost;
	private GameObject m_BatterBuff4Cost;
	private GameObject m_PitcherBuffButtonGroup;
	private GameObject m_PitcherBuff1Button;
	private GameObject m_PitcherBuff2Button;
	private GameObject m_PitcherBuff3Button;
	private GameObject m_PitcherBuff4Button;
	private GameObject m_PitcherBuff1Cost;
	private GameObject m_PitcherBuff2Cost;
	private GameObject m_PitcherBuff3Cost;
	private GameObject m_PitcherBuff4Cost;
	
	private GameObject m_HitGroup;
	private GameObject m_PlayButtonGroup;
	private GameObject m_ResultGroup;
	private GameObject m_StaticGroup;
	private GameObject m_StickPredictGroup;
	
	private GameObject m_DirectRewardGroup;
	private GameObject m_DirectReward_MissionText;
	private GameObject m_DirectReward_RewardText;
	/// <summary>
	/// Remaining seconds the reward popup stays visible, not a start time; ShowSingleRewardUI sets
	/// 2 and Update counts it down to 0 and then hides the group.
	/// </summary>
	private float m_DirectRewardGroupStartTime;
	
	private GameObject m_PitchRelease_Perfect;
	private GameObject m_PitchRelease_Good;
	private GameObject m_PitchRelease_Normal;
	private GameObject m_PitchRelease_Bad;
	private GameObject m_PerfectEffect;
	private GameObject m_PitchZone;
	
	private HelpTextManager m_HelpText;
	/// <summary>
	/// True while a touch or mouse press that began inside the left stick board is being tracked.
	/// </summary>
	private bool m_bOnLeftStick;
	/// <summary>
	/// Five condition icon paths indexed by the card's game condition, so callers rely on that
	/// condition being 0..4.
	/// </summary>
	private string[] m_ConditioinPath;
	private GameObject UICamera;
	/// <summary>
	/// Current gauge expansion from UpdatePitchGauge on a 0..1 scale; 0 is the smallest gauge,
	/// which GetPitchRelease rates best.
	/// </summary>
	private float m_fPitchGaugeScaleValue;
	
	/// <summary>
	/// Scratch values reused across calls: m_UpdateVector3Temp is shared by SetActiveBallPicker and
	/// UpdateStrikeGauge, and m_UpdateVector2Temp holds the stick center inside PrecdictSelect.
	/// </summary>
	private Color m_UpdateColorTemp = new Color(0f, 0f, 0f, 0f);
	private Rect m_UpdateRectTemp = new Rect(0f, 0f, 0f, 0f);
	private Vector3 m_UpdateVector3Temp = new Vector3(0f, 0f, 0f);
	private Vector3 m_UpdateVector3Temp2 = new Vector3(0f, 0f, 0f);
	private Vector2 m_UpdateVector2Temp = new Vector2(0f, 0f);
	private Vector2 m_UpdateVector2Temp2 = new Vector2(0f, 0f);
	
	#endregion
	
	/// <summary>
	/// Only the element list is created here; every scene object is looked up later in Initialize.
	/// </summary>
	public HDLSceneUI()
	{
		//UIList 만듬
		m_UIList = new List<GameUIElement>();
	}
	
	public override int GetClassType() { return (int)SCENEUI_TYPE.eSUT_PLAY_SCENE; }
	
	~HDLSceneUI()
	{
		m_UIList = null;
	}
	
	#region GameUI FUNCs
	/// <summary>
	/// Appends without checking for an existing ID; with duplicates FindUIElement returns the first
	/// one added.
	/// </summary>
	private void AddUIElement(eGAME_UI ID, AutoSpriteControlBase control)
	{
		GameUIElement data = new GameUIElement();
		data.ID = ID;
		data.control = control;
		
		m_UIList.Add(data);
	}
	
	/// <summary>
	/// Linear scan over the registry, returning null when no element has the requested ID.
	/// </summary>
	private GameUIElement FindUIElement(eGAME_UI gameUI)
	{
		foreach (GameUIElement data in m_UIList)
		{
			if (data.ID == gameUI) return data;
		}
		
		return null;
	}

	/// <summary>
	/// Finds the level manager and both stick GUITextures by object name, then centers the right
	/// knob inside its back board. Example: board inset x 20 and width 200 with a knob 80 wide
	/// gives knob x = (200 - 80) * 0.5 + 20 = 80. Initialize calls this after most of its lookups,
	/// and LEVEL_MANAGER is null until it runs.
	/// </summary>
	void AttachUI()
	{
		LEVEL_MANAGER = GameObject.Find("LevelManager").GetComponent<s_LevelManager>();
		
		m_StickBackBoard = GameObject.Find("LeftStick").GetComponent<GUITexture>();
		m_Stick = GameObject.Find("LeftControl").GetComponent<GUITexture>();		
		
		m_RightStickBackBoard = GameObject.Find("RightStick").GetComponent<GUITexture>();
		m_RightStick = GameObject.Find("RightControl").GetComponent<GUITexture>();
		
		Rect rect = new Rect();
		rect = m_RightStick.pixelInset;
		Rect rectBG = new Rect();
		rectBG = m_RightStickBackBoard.pixelInset;
		rect.x = (rectBG.width - rect.width) * 0.5f + rectBG.x;
		rect.y = (rectBG.height - rect.height) * 0.5f + rectBG.y;
		m_RightStick.pixelInset = rect;		
	}
	
	/**
	 * @brief 선수의 정보에 따라서 다른 스틱 디스플레이
	 * @param pData : 투수 선수 정보, LevelManger 에서  획득한다.
	*/	
	public void AdjestUIArea(BPlayerCardBaseInfo pData)
	{
		
		// Scales the throw picker uniformly by the control-derived size, then refreshes the pitch
		// point and release zones; both of those read the gauge size stored by the last
		// AdjustPitcherGauge call and the rates from the last CalcPitchGaugeZone call.
		float fControl = GameRule.GetPitcherControlValue((ushort)pData.GetPitcherControl());
		Vector3 vScale = new Vector3(fControl, fControl, 0);
		m_ThrowPoint.transform.localScale = vScale;
		
		UpdatePitchPoint((ushort)pData.GetPitcherControl(), m_ThrowPoint.transform.position);
		UPdatePitchGaugeZone();
	}
	
	private float m_PitchGaugeWidth;
	private float m_PitchGaugeHeight;
	
	/// <summary>
	/// Sizes the pitch gauge to match a square of side fControl on the strike-zone plane as the
	/// scene camera sees it. yCenter is the midpoint of the two strike-zone Y config values. One
	/// corner is projected to screen and then to UI world with z forced to 0 to place the pitch
	/// group; the diagonal corner gives the on-screen width and height, rescaled to an 800x480
	/// reference and stored for UpdatePitchPoint, UPdatePitchGaugeZone and UpdatePitchGauge.
	/// </summary>
	public void AdjustPitcherGauge(ushort pitcherControl)
	{
		// variable setting
		float yCenter = (GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH) + 
					     GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT)) * 0.5f;
		float fControl = GameRule.GetPitcherControlValue(pitcherControl);
		
		// 게이지 버튼 게임월드상의 두 좌표
		Vector3 worldP1 = new Vector3(0 + (fControl * 0.5f), yCenter - (fControl * 0.5f), 0);	// Left, Top
		
		ClassObject obj;
		obj = m_SceneManager;
		HDLHitScene hitScene = obj as HDLHitScene;
		
		// Requires the scene object to be an HDLHitScene; this camera projects strike-zone world
		// points to pixels, and the UI camera then turns pixels back into UI world space.
		Camera pitchCamera = hitScene.m_CameraManager.GetCamera().camera;
		
		// 월드 좌표를 픽셀좌표로 변환
		Vector3 screenP1;
		screenP1 = pitchCamera.WorldToScreenPoint(worldP1);
		
		// 픽셀 좌표를 UI월드 좌표로 변환
		Vector3 uiWorldP1;
		uiWorldP1 = UICamera.GetComponent<Camera>().ScreenToWorldPoint(screenP1);
		
		// 이상한 UI 원근감이 적용되어서 UI Z값을 강제로 0으로 봄
		uiWorldP1.z = 0;
		
		m_PitchGroup.transform.localPosition = uiWorldP1;
		
		// Left Top의 픽셀 좌표를 본다
		screenP1 = pitchCamera.WorldToScreenPoint(worldP1);
		
		// Shifts the world point by one gauge side on both axes to reach the opposite corner; the
		// screen-space difference from the first corner becomes the gauge's pixel width and
		// height.
		worldP1.x -= fControl;
		worldP1.y += fControl;
		
		// 너비만큼 떨어진 좌표의 픽셀 좌표를 구한다
		Vector3 screenP2;
		screenP2 = pitchCamera.WorldToScreenPoint(worldP1);
		
		// 픽셀간격 값을 구한다
		float width = screenP2.x - screenP1.x;		
		float height = screenP2.y - screenP1.y;
		
		// Converts real pixels to the 800x480 reference layout; for example 100 px on a 1280-wide
		// screen becomes 100 * 800 / 1280 = 62.5.
		width *= 800f / Screen.width;
		height *= 480f / Screen.height;
		
		// 스케일로 변환한다
		float Scalwidth = width / m_pitchGaugeOrigWidth;
		float Scalheight = height / m_pitchGaugeOrigHeight;
		
		// 스케일값을 입힌다.
		m_PitchGauge.transform.localScale = new Vector3(Scalwidth, Scalheight, 1f);
		
		m_PitchGaugeWidth = width;
		m_PitchGaugeHeight = height;
	}
	
	/**
	 * @brief UI에 대한 업데이트 함수
	*/
	public override void Update()
	{
		// Mouse polling runs when the global flag is set and touch polling otherwise, so only one
		// input path runs per frame.
		if(GlobalData.g_BRIRAFEN == true)
		{
			PollMouse();
		}
		else
		{
			PollTouchpad();
		}
		
		// When the time drops below zero, SetActiveHitResult with eHRT_NONE hides every board; its
		// default branch leaves the timer active at 0, so the hide call repeats on later frames
		// until a new result resets the time.
		if(m_HitResultRenderTimer.Active == true)
		{
			m_HitResultRenderTimer.Time -= Time.deltaTime;
			if(m_HitResultRenderTimer.Time < 0)
			{
				SetActiveHitResult(false, HIT_RESULT_TYPE.eHRT_NONE);
			}
		}
		
		// A perfect strike gauge stays up for 0.2 seconds: SetActiveStrikeGaugePerfect sets the
		// deadline and this hides the gauge after it, while m_bPerfect itself stays set.
		if(m_StrikeGauge.activeSelf == true)
		{
			if(GetPerfect() == true && Time.time > m_fStrickPerfectShowTime)
			{
				m_StrikeGauge.SetActive(false);
			}
		}
		
		// Values at or below 0 mean no popup; clamping to exactly 0 stops the countdown until
		// ShowSingleRewardUI sets it again.
		if(m_DirectRewardGroupStartTime > 0f)
		{
			m_DirectRewardGroupStartTime -= Time.deltaTime;
			if(m_DirectRewardGroupStartTime < 0f)
			{
				m_DirectRewardGroupStartTime = 0f;
				m_DirectRewardGroup.SetActive(false);
			}			
		}
		
		// The right joystick and help text are ticked every frame whichever input path ran and
		// even when polling returned early.
		m_RjoyStick.Update();
		
		m_HelpText.Update();
	}
	
	/// <summary>
	/// Centers the left knob in its back board. fCenterX / width is always 0.5, so x = board.x +
	/// board.width * 0.5 - knob.width * 0.5; a board at x 40 and 200 wide with an 80-wide knob
	/// gives 100.
	/// </summary>
	public void LStickCenterPosition()
	{
		Rect rect = new Rect();
		rect = m_Stick.pixelInset;
		Rect rectBG = new Rect();
		rectBG = m_StickBackBoard.pixelInset;
		
		//	(게임 설정값에서 받아서) 게임 설정에 따른 정확한 중앙을 구한다.
		float fCenterX = m_StickBackBoard.pixelInset.width * 0.5f;
		float fCenterY = m_StickBackBoard.pixelInset.height * 0.5f;
		
		float tempXW = fCenterX / m_StickBackBoard.pixelInset.width;
		float tempYW = fCenterY / m_StickBackBoard.pixelInset.height;
		
		rect.x = rectBG.width * tempXW - rect.width * 0.5f + rectBG.x;
		rect.y = rectBG.height * tempYW - rect.height * 0.5f + rectBG.y;		
		
		m_Stick.pixelInset = rect;
	}
	#endregion
	
	#region Touch Position Over Flag
	/// <summary>
	/// Tracks one finger on the left stick: a touch that begins inside the board records its
	/// fingerId, moves of that finger drive the batter contact box or the pitcher selection and
	/// target, and end or cancel clears the id. Up to five touches are examined per frame, and
	/// nothing runs while the left stick is hidden, a tutorial is on, or the mission or pause popup
	/// is open.
	/// </summary>
	protected void PollTouchpad()
	{
		// 현재 터치율은 5개로 제한하는 함수
		int maximumTouches = Mathf.Min(5, Input.touchCount);
		if(m_LStick.activeSelf == false)
		{
			return;
		}
		if(GlobalData.GetTutorialManager().IsOnTutorial() == true)
		{
			return;
		}
		
		if(GameUI.IsActive_MissionAssignPopup() == true)
		{
			return;
		}
		
		if(GameUI.IsActive_GamePausePopup() == true)
		{
			return;
		}
		
		for (int cntTouch = 0; cntTouch < maximumTouches; cntTouch++)
		{
			Touch TouchPack = Input.GetTouch(cntTouch);
			ClassObject	obj;
			obj 	= m_SceneManager;
			
			HDLHitScene hitScene = obj as HDLHitScene;
			
			switch(hitScene.m_HDLSceneManager.m_PlayType)
			{
				case PLAY_SCENE_TYPE.ePST_BATTER:
				{
					// While the hit indicator is locked every batter touch phase is skipped,
					// including Ended, so a drag in progress keeps m_bOnLeftStick and the finger
					// id until an unlocked release arrives.
					if(m_HitIndicatorLock == false)
					{	
						//실제 공이 날아가는(터지하는 부분)
						switch(TouchPack.phase)
						{
							case TouchPhase.Moved:
								// Only the finger that started on the board drives the stick; the
								// out value from CheckStickOnMouse, named ClampOut, is mapped
								// instead of the raw touch position, with the last flag false for
								// batter mode.
								if(TouchPack.fingerId == m_nLeftStickTouchId && m_bOnLeftStick == true)
								{
									Vector2 ClampOut = TouchPack.position;
									GameUI.CheckStickOnMouse(new Rect(m_StickBackBoard.pixelInset.x, m_StickBackBoard.pixelInset.y, m_StickBackBoard.pixelInset.width, m_StickBackBoard.pixelInset.height), TouchPack.position, out ClampOut, false);
									AdjustZoneBox(ClampOut, false);
								}
								break;
							case TouchPhase.Began:
							{
								// The bool overload decides whether the touch began on the board;
								// only then is this finger adopted as the stick finger and the box
								// moved right away.
								if(GameUI.CheckStickOnMouse(new Rect(m_StickBackBoard.pixelInset.x, m_StickBackBoard.pixelInset.y, m_StickBackBoard.pixelInset.width, m_StickBackBoard.pixelInset.height), TouchPack.position, false) == true)
								{	
									Vector2 ClampOut = TouchPack.position;
									GameUI.CheckStickOnMouse(new Rect(m_StickBackBoard.pixelInset.x, m_StickBackBoard.pixelInset.y, m_StickBackBoard.pixelInset.width, m_StickBackBoard.pixelInset.height), TouchPack.position, out ClampOut, false);
									m_nLeftStickTouchId = TouchPack.fingerId;
									m_bOnLeftStick = true;
									AdjustZoneBox(ClampOut, false);
								}
								break;
							}
							case TouchPhase.Ended:
							case TouchPhase.Canceled:
								// Releasing the tracked finger recenters the contact box and knob
								// through AdjustZoneBox with bCenter true.
								if(TouchPack.fingerId == m_nLeftStickTouchId && m_bOnLeftStick == true)
								{
									m_nLeftStickTouchId = -1;
									m_bOnLeftStick = false;
									
									AdjustZoneBox(Vector2.zero, true);
								}
								break;
						}
					}
					break;
				}
				case PLAY_SCENE_TYPE.ePST_PITCHER:
				{
					// In pitcher mode the same stick means different things by scene state: in
					// eMT_PITCHER_STAY it selects a pitch type, in eMT_PITCHERTHROW_BALLMOVE it
					// moves the pitch target, and other states ignore it.
					switch(TouchPack.phase)
					{
						case TouchPhase.Moved:
							if(TouchPack.fingerId == m_nLeftStickTouchId && m_bOnLeftStick == true)
							{	
								// TouchPad 입력이 Rect(화면밖)로 들어가는 경우가 생김.
								Vector2 ClampOut = TouchPack.position;
								GameUI.CheckStickOnMouse(new Rect(m_StickBackBoard.pixelInset.x, m_StickBackBoard.pixelInset.y, m_StickBackBoard.pixelInset.width, m_StickBackBoard.pixelInset.height), TouchPack.position, out ClampOut, true);
								
								if(hitScene.m_SceneState.GetSceneState() == (int)HDLS_MOTION_TYPE.eMT_PITCHER_STAY)
								{
									PrecdictSelect(ClampOut);
									// Marks that a selection drag happened; PollMouse checks this
									// flag on button up before confirming.
									m_PredictSelect = true;
								}
								else
								if(hitScene.m_SceneState.GetSceneState() == (int)HDLS_MOTION_TYPE.eMT_PITCHERTHROW_BALLMOVE)
								{
									AdjustPichingZoneBox(ClampOut, false);
								}
							}
							break;	
						case TouchPhase.Began:
							// TouchPad 입력이 Rect(화면밖)로 들어가는 경우가 생김.
							if(GameUI.CheckStickOnMouse(new Rect(m_StickBackBoard.pixelInset.x, m_StickBackBoard.pixelInset.y, m_StickBackBoard.pixelInset.width, m_StickBackBoard.pixelInset.height), TouchPack.position, true) == true)
							{	
								m_nLeftStickTouchId = TouchPack.fingerId;
								m_bOnLeftStick = true;

								Vector2 ClampOut = TouchPack.position;
								GameUI.CheckStickOnMouse(new Rect(m_StickBackBoard.pixelInset.x, m_StickBackBoard.pixelInset.y, m_StickBackBoard.pixelInset.width, m_StickBackBoard.pixelInset.height), TouchPack.position, out ClampOut, true);
								
								if(hitScene.m_SceneState.GetSceneState() == (int)HDLS_MOTION_TYPE.eMT_PITCHER_STAY)
								{
									PrecdictSelect(ClampOut);
									m_PredictSelect = true;
								}
								else
								if(hitScene.m_SceneState.GetSceneState() == (int)HDLS_MOTION_TYPE.eMT_PITCHERTHROW_BALLMOVE)
								{
									AdjustPichingZoneBox(ClampOut, false);
								}
							}
							else
							{
								// TouchPad 입력이 Rect(화면밖)로 들어가는 경우가 생겨, 주시자 아이디가 안지워지는 문제 해결.
								if (TouchPack.fingerId == m_nLeftStickTouchId)
								{
									m_nLeftStickTouchId = -1;
								}
							}
							break;
						case TouchPhase.Ended:
						case TouchPhase.Canceled:
							if(TouchPack.fingerId == m_nLeftStickTouchId && m_bOnLeftStick == true)
							{
								m_nLeftStickTouchId = -1;
								m_bOnLeftStick = false;
								
								// Releasing during the stay state confirms the chosen pitch
								// through the scene's throw-timing call; releasing during ball
								// movement applies the final position once more.
								if (hitScene.m_SceneState.GetSceneState() == (int)HDLS_MOTION_TYPE.eMT_PITCHER_STAY)
								{
									PrecdictSelectComplete();
								}
								else if (hitScene.m_SceneState.GetSceneState() == (int)HDLS_MOTION_TYPE.eMT_PITCHERTHROW_BALLMOVE)
								{
									Vector2 ClampOut = TouchPack.position;
									GameUI.CheckStickOnMouse(new Rect(m_StickBackBoard.pixelInset.x, m_StickBackBoard.pixelInset.y, m_StickBackBoard.pixelInset.width, m_StickBackBoard.pixelInset.height), TouchPack.position, out ClampOut, true);
									
									AdjustPichingZoneBox(ClampOut, false);									
								}
							}
							break;							
					}
					break;
				}
			}			
		}
	}	
	
	/// <summary>
	/// Mouse version of the stick tracking, with button 0 as the only pointer and the same
	/// early-out conditions as the touch path. A press inside the board sets m_bOnLeftStick, after
	/// which every held frame passes the position through CheckStickOnMouse and maps it; button up
	/// recenters the batter box or confirms the pitch selection, then clears m_bOnLeftStick.
	/// </summary>
	private void PollMouse()
	{		
		if(m_LStick.activeSelf == true && GlobalData.GetTutorialManager().IsOnTutorial() == false && GameUI.IsActive_MissionAssignPopup() == false && GameUI.IsActive_GamePausePopup() == false)
		{
			if(Input.GetMouseButton(0))
			{
				Vector2 v2MousePos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);	
				if(m_bOnLeftStick == true)
				{
					ClassObject	obj;
					obj 	= m_SceneManager;
						
					HDLHitScene hitScene = obj as HDLHitScene;
						
					switch(hitScene.m_HDLSceneManager.m_PlayType)
					{
						case PLAY_SCENE_TYPE.ePST_BATTER:
						{
							GameUI.CheckStickOnMouse(new Rect(m_StickBackBoard.pixelInset.x, m_StickBackBoard.pixelInset.y, m_StickBackBoard.pixelInset.width, m_StickBackBoard.pixelInset.height), v2MousePos, out v2MousePos, false);
							if(m_HitIndicatorLock == false)
							{
								AdjustZoneBox(v2MousePos, false);
							}
							break;
						}
						case PLAY_SCENE_TYPE.ePST_PITCHER:
						{
							//	(PitchIndicator)
							GameUI.CheckStickOnMouse(new Rect(m_StickBackBoard.pixelInset.x, m_StickBackBoard.pixelInset.y, m_StickBackBoard.pixelInset.width, m_StickBackBoard.pixelInset.height), v2MousePos, out v2MousePos, true);
							// Unlike the touch path, any state other than eMT_PITCHER_STAY moves
							// the pitch target here, not only eMT_PITCHERTHROW_BALLMOVE.
							if(hitScene.m_SceneState.GetSceneState() == (int)HDLS_MOTION_TYPE.eMT_PITCHER_STAY)
							{
								PrecdictSelect(v2MousePos);
								m_PredictSelect = true;
							}
							else
							{
								AdjustPichingZoneBox(v2MousePos, false);
							}
							break;
						}
					}	
				}
				else
				{
					ClassObject	obj;
					obj 	= m_SceneManager;
					
					HDLHitScene hitScene = obj as HDLHitScene;
					// The last argument is true exactly in pitcher mode, matching the flag the
					// drag branches pass for each play type.
					if(GameUI.CheckStickOnMouse(new Rect(m_StickBackBoard.pixelInset.x, m_StickBackBoard.pixelInset.y, m_StickBackBoard.pixelInset.width, m_StickBackBoard.pixelInset.height), v2MousePos, hitScene.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER) == true)
					{
						m_bOnLeftStick = true;
						switch(hitScene.m_HDLSceneManager.m_PlayType)
						{
							case PLAY_SCENE_TYPE.ePST_BATTER:
							{
								if(m_HitIndicatorLock == false)
								{
									AdjustZoneBox(v2MousePos, false);
								}
								break;
							}
							case PLAY_SCENE_TYPE.ePST_PITCHER:
							{
								//	(PitchIndicator)
								if(hitScene.m_SceneState.GetSceneState() == (int)HDLS_MOTION_TYPE.eMT_PITCHER_STAY)
								{
									PrecdictSelect(v2MousePos);
									m_PredictSelect = true;
								}
								else
								{
									AdjustPichingZoneBox(v2MousePos, false);
								}
								break;
							}
						}
					}
				}
			}
			
			if(Input.GetMouseButtonUp(0))
			{
				ClassObject	obj;
				obj = m_SceneManager;
				
				HDLHitScene hitScene = obj as HDLHitScene;
				
				switch(hitScene.m_HDLSceneManager.m_PlayType)
				{
					case PLAY_SCENE_TYPE.ePST_BATTER:
						if(m_bOnLeftStick == true)
						{
							AdjustZoneBox(Vector2.zero, true);
						}
						break;
					case PLAY_SCENE_TYPE.ePST_PITCHER:
						// Confirmation needs both a selection drag that set m_PredictSelect and
						// the scene still being in the stay state; the flag is cleared either way.
						if(m_PredictSelect == true)
						{
							if(hitScene.m_SceneState.GetSceneState() == (int)HDLS_MOTION_TYPE.eMT_PITCHER_STAY)
							{
								PrecdictSelectComplete();
							}
							m_PredictSelect = false;
						}
						break;
				}
				
				m_bOnLeftStick = false;
			}
		}
	}
	#endregion
	
	
	#region Stick Rotation Process
	/// <summary>
	/// fingerId of the touch that owns the left stick, -1 when no finger owns it.
	/// </summary>
	private int m_nLeftStickTouchId = -1;
	/// <summary>
	/// Returns the direction from pos1 to pos2 as 0..360 degrees counterclockwise from +x.
	/// Vector2.Angle gives the unsigned 0..180 angle, and the z of Cross(from, +x) equals -from.y,
	/// so it is positive when the direction points below the axis and those angles become 360 -
	/// angle. Example: from (0, -1) gives 90, cross z is 1, result 270.
	/// </summary>
	private float Vector2Angle(Vector2 pos1, Vector2 pos2)
	{
	    Vector2 from_ = pos2 - pos1;
	    Vector2 to_ = new UnityEngine.Vector2(1, 0);
	    float result = Vector2.Angle(from_, to_);
	    Vector3 cross = UnityEngine.Vector3.Cross(from_, to_);
	 
	    if (cross.z > 0) 
		{
	        result = 360f - result;
	    }
	 
	    return result;
	}
	#endregion
	

	#region Internal Functions.
		
	/// <summary>
	/// Direction index of the currently highlighted pitch button, -1 before any valid selection;
	/// used to switch the previous highlight off.
	/// </summary>
	public int m_PredictSelectNo = -1;
	
	/// <summary>
	/// Turns a stick position into one of eight 45-degree sectors around the board center and, when
	/// the pitcher has a pitch in that slot, highlights its buttons and records the pitch type and
	/// value. The knob follows the pointer directly here, with no rate clamping.
	/// </summary>
	private void PrecdictSelect(Vector2 mousePos)
	{
		//	(게임 설정값에서 받아서) 환경설정에 따른 정확한 중앙을 구한다.
		float fCenterX = m_StickBackBoard.pixelInset.width * 0.5f;
		float fCenterY = m_StickBackBoard.pixelInset.height * 0.5f;
		
		m_UpdateVector2Temp.x = fCenterX + m_StickBackBoard.pixelInset.x;
		m_UpdateVector2Temp.y = fCenterY + m_StickBackBoard.pixelInset.y;
		
		// UI스틱의 원점으로 부터의 각도를바탕으로 선수의 세팅여부를 체크함
		float fDegree = Vector2Angle(m_UpdateVector2Temp, mousePos);
		
		// 슬롯의 스틱 컨트롤을 움직인다.
		Rect moveStick = m_Stick.pixelInset;
		moveStick.x =  mousePos.x - moveStick.width * 0.5f;
		moveStick.y = mousePos.y - moveStick.height * 0.5f;
		m_Stick.pixelInset = moveStick;
	
		
		RSTICK_DIRECTION	eDirection = RSTICK_DIRECTION.eRSD_NONE;
		
		float fDistance = Vector2.Distance(m_UpdateVector2Temp, mousePos);
		
		// Dead zone of 2.5% of the board width: with a board 200 wide, points within 5 px of
		// center leave eDirection at eRSD_NONE so the previous selection stays.
		if(fDistance > m_StickBackBoard.pixelInset.width * 0.025f)
		{
			//슬롯의 코스 구분구역 정하기.
			if(fDegree > 337.5f || fDegree < 22.5f)
			{
				eDirection	= RSTICK_DIRECTION.eRSD_RIGHT;
			}
			else if(fDegree >= 22.5f && fDegree < 67.5f)
			{
				eDirection	= RSTICK_DIRECTION.eRSD_RIGHT_UP;
			}
			else if(fDegree >= 67.5f && fDegree < 112.5f)
			{
				eDirection	= RSTICK_DIRECTION.eRSD_UP;
			}
			else if(fDegree >= 112.5f && fDegree < 157.5f)
			{
				eDirection	= RSTICK_DIRECTION.eRSD_LEFT_UP;			
			}
			else if(fDegree >= 157.5f && fDegree < 202.5f)
			{
				eDirection	= RSTICK_DIRECTION.eRSD_LEFT;
			}
			else if(fDegree >= 202.5f && fDegree < 247.5f)
			{
				eDirection	= RSTICK_DIRECTION.eRSD_LEFT_DOWN;
			}
			else if(fDegree >= 247.5f && fDegree < 292.5f)
			{
				eDirection	= RSTICK_DIRECTION.eRSD_DOWN;
			}
			else if(fDegree >= 292.5f && fDegree < 337.5f)
			{
				eDirection	= RSTICK_DIRECTION.eRSD_RIGHT_DOWN;
			}
		}
			
			ClassObject	obj;
			obj 	= m_SceneManager;
			
			HDLHitScene hitScene = obj as HDLHitScene;
			
			int nDirection;
			nDirection = (int)eDirection;
			// The same int is used as the pitch-slot enum for the pitcher lookup and as the index
			// into both pitch button arrays.
			if(nDirection >= 0)
			{
				int pitch;
				pitch = hitScene.m_PlayerPitcher.GetCardBaseInfo().GetPitcherPitchType((BPLAYER_PITCH)eDirection);
				
				// With a pitch type of 0 or less nothing changes: the old highlight, m_PrecdictNo
				// and m_PrecdictValue are all kept.
				if(pitch > 0)
				{
					if(m_PredictSelectNo >= 0)
					{
						SetActivePredictButton(m_PredictSelectNo, false);
					}
					
					SetActivePredictButton(nDirection, true);
					
					m_PrecdictNo = pitch;
					
					m_PrecdictValue = (int)hitScene.m_PlayerPitcher.m_AIPlayerData.PitcherPitchValue((BPLAYER_PITCH)eDirection);
					
					m_PredictSelectNo = nDirection;
					
				}
			}
	}
	
	/// <summary>
	/// Hands control to the scene to start the throw-timing phase once a pitch choice is released.
	/// </summary>
	private void PrecdictSelectComplete()
	{
		HDLHitScene hitScene = m_SceneManager as HDLHitScene;
		hitScene.SetActiveThrowTiming();
	}
	
	/// <summary>
	/// Maps a stick position to the pitch target on the strike-zone plane. The offset from the
	/// board center is multiplied by GameUI.s_PitchingAdjust and divided by the board size into
	/// rates, which are not clamped, then spread over the zone plus the pitching extension. X is
	/// mirrored around the center: zone width 10, extension 2 and xRate 0.75 give 12 * 0.5 - 9 =
	/// -3. The result goes to m_PitchIndicatorPos; the hit indicator itself is not moved.
	/// </summary>
	public void AdjustPichingZoneBox(Vector2 mousePos, bool bCenter)
	{
		HDLHitScene hitScene = m_SceneManager as HDLHitScene;
		GameConfigReader configReader = GlobalData.GetLevelManager().m_GameConfig;
		
		Vector2 StickStandardWorldPos = new UnityEngine.Vector2(m_StickBackBoard.pixelInset.x,
																 m_StickBackBoard.pixelInset.y);
		float xPos = 0;
		float yPos = 0;
		// With bCenter true both rates are exactly 0.5, which gives x 0 and y = SZONE_YHEIGHT +
		// SZONE_YWIDTH * 0.5, the vertical middle of the zone.
		if(bCenter == true)
		{
			xPos = m_StickBackBoard.pixelInset.width * 0.5f;
			yPos = m_StickBackBoard.pixelInset.height * 0.5f;
		}
		else
		{
			xPos = mousePos.x - StickStandardWorldPos.x;
			yPos = mousePos.y - StickStandardWorldPos.y;
			
			//	(게임 설정의 흔들림의 크기, 게임 설정의 마우스와 시각 적용 비율)
			xPos -= m_StickBackBoard.pixelInset.width * 0.5f;
			xPos *= GameUI.s_PitchingAdjust;
			xPos += m_StickBackBoard.pixelInset.width * 0.5f;
			
			yPos -= m_StickBackBoard.pixelInset.height * 0.5f;
			yPos *= GameUI.s_PitchingAdjust;
			yPos += m_StickBackBoard.pixelInset.height * 0.5f;
		}
		
		float xRate = xPos / m_StickBackBoard.pixelInset.width;
		float yRate = yPos / m_StickBackBoard.pixelInset.height;
		

		float eGC_SZONE_XWIDTH = configReader.GetData( GAME_CONFIG.eGC_SZONE_XWIDTH );
		float eGC_SZONE_YWIDTH = configReader.GetData( GAME_CONFIG.eGC_SZONE_YWIDTH );
		float eGC_PITCHING_EXT_SIZEX = configReader.GetData(GAME_CONFIG.eGC_PITCHING_EXT_SIZEX);
		float eGC_PITCHING_EXT_SIZEY = configReader.GetData(GAME_CONFIG.eGC_PITCHING_EXT_SIZEY);
		float eGC_SZONE_YHEIGHT = configReader.GetData( GAME_CONFIG.eGC_SZONE_YHEIGHT );
		
		float xValue = (eGC_SZONE_XWIDTH + eGC_PITCHING_EXT_SIZEX) * xRate;
		float yValue = (eGC_SZONE_YWIDTH + eGC_PITCHING_EXT_SIZEY) * yRate;
		
		xValue = ((eGC_SZONE_XWIDTH + eGC_PITCHING_EXT_SIZEX) * 0.5f) - xValue;
		// Rate 0 sits half an extension below the zone's base height, so the extension is split
		// evenly above and below the zone.
		yValue += eGC_SZONE_YHEIGHT - eGC_PITCHING_EXT_SIZEY * 0.5f;
		
		// Only x and y are replaced, so the target keeps the hit indicator's current z.
		Vector3 unityPos = m_HitIndicator.transform.position;
		unityPos.x = xValue;
		unityPos.y = yValue;
		
		// setting pitch indicator
		m_PitchIndicatorPos = unityPos;
		
		UpdatePitchPoint((ushort)hitScene.m_PlayerPitcher.m_AIPlayerData.PitcherControl(), unityPos);
		UPdatePitchGaugeZone();		
		
		// 스틱의 위치조정.
		Rect moveStick = m_Stick.pixelInset;
		Rect rectBG = m_StickBackBoard.pixelInset;
		
		// rectBG.width * (xPos / rectBG.width) is just xPos, so the knob is centered on the
		// adjusted offset plus the board origin and can leave the board when the rates exceed
		// 0..1.
		moveStick.x = rectBG.width * (xPos / rectBG.width) - moveStick.width * 0.5f + rectBG.x;
		moveStick.y = rectBG.height * (yPos / rectBG.height) - moveStick.height * 0.5f + rectBG.y;		
		
		m_Stick.pixelInset = moveStick;
	}
	
	/// <summary>
	/// index goes unchecked into both arrays, which Initialize sizes to the eight pitch button
	/// names, so it must be 0..7.
	/// </summary>
	public void SetActivePredictButton(int index, bool bActive)
	{
		GameUI.SetActiveControl(m_ControlObject[index], bActive);	// 스와이프용 컨트롤
		GameUI.SetActiveControl(m_StickControlObject[index], bActive);	// 스틱용 컨트롤
	}
	
	public void ApplyPlayerDataToPredictGroup(BPlayerCardBaseInfo pData)
	{
		GameUI.ApplyPlayerDataToPredictGroup(pData, m_ControlObject);	// 스와이프용 컨트롤
		GameUI.ApplyPlayerDataToPredictGroup(pData, m_StickControlObject);	// 스틱용 컨트롤
	}
	
	/// <summary>
	/// Projects a world point through the given camera to screen and back through the button's
	/// render camera to place the button, keeping its original z; the text sprite is offset to the
	/// button's center, half a width right and half a height down, and the button is made
	/// non-interactive.
	/// </summary>
	private void AdjustPredictButton(GameObject control, GameObject camera, Vector3 calcedPos)
	{
		UIButton button = control.GetComponent<UIButton>();
		Camera worldCamera = camera.camera;
		
		// 월드 좌표를 UI 월드 좌표로 변환
		Vector3 screenPos = worldCamera.WorldToScreenPoint(calcedPos);
		Vector3 origPos = button.transform.position;
		Vector3 uiPos = button.renderCamera.ScreenToWorldPoint(screenPos);
		uiPos.z = origPos.z;
		button.transform.position = uiPos;
		
		if(button.spriteText != null)
		{
			Vector3 textPos = button.spriteText.transform.position;
			button.spriteText.transform.position = new Vector3(uiPos.x + button.width * 0.5f, uiPos.y - button.height * 0.5f, textPos.z);
		}
		
		button.controlIsEnabled = false;
	}
	
	public void SetRJoyStickMoveLock(bool bLock)
	{
		m_RjoyStick.m_bMoveLock = bLock;
	}
	
	/*!
	 * \brief 가로정사각형 형태의 Picking Zone Interface
	*/
	private void AdjustZoneBox(Vector2 mousePos, bool bCenter)
	{
		AdjustContactBox(mousePos, bCenter);
	}
	
	/// <summary>
	/// Maps a stick position onto the strike zone for the batter. The offset from the board center
	/// is scaled by GameUI.s_BattingAdjust, converted to rates clamped to 0..1, then x spans
	/// -XWIDTH/2..+XWIDTH/2 and y spans YHEIGHT..YHEIGHT+YWIDTH; unlike the pitching mapping there
	/// is no mirroring and no extension. Example: XWIDTH 10 and xRate 0.25 give 2.5 - 5 = -2.5. The
	/// hit indicator and both batting boxes move there, and the knob follows the clamped rate so it
	/// stays on the board.
	/// </summary>
	public void AdjustContactBox(Vector2 mousePos, bool bCenter)
	{
		float xPos = 0;
		float yPos = 0;
		if (bCenter == true)
		{
			xPos = m_StickBackBoard.pixelInset.width * 0.5f;
			yPos = m_StickBackBoard.pixelInset.height * 0.5f;
		}
		else
		{
			xPos = mousePos.x - m_StickBackBoard.pixelInset.x;
			yPos = mousePos.y - m_StickBackBoard.pixelInset.y;			
			
			//	(게임 설정의 흔들림의 크기, 게임 설정의 마우스와 시각 적용 비율)
			xPos -= m_StickBackBoard.pixelInset.width * 0.5f;
			xPos *= GameUI.s_BattingAdjust;
			xPos += m_StickBackBoard.pixelInset.width * 0.5f;
			
			yPos -= m_StickBackBoard.pixelInset.height * 0.5f;
			yPos *= GameUI.s_BattingAdjust;
			yPos += m_StickBackBoard.pixelInset.height * 0.5f;
		}
		
		float xRate = xPos / m_StickBackBoard.pixelInset.width;
		if(xRate < 0.0f)
		{
			xRate = 0.0f;
		}
		if(xRate > 1.0f)
		{
			xRate = 1.0f;
		}
		float yRate = yPos / m_StickBackBoard.pixelInset.height;
		if(yRate < 0.0f)
		{
			yRate = 0.0f;
		}
		if(yRate > 1.0f)
		{
			yRate = 1.0f;
		}
		
		float xValue = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH) * xRate;
		float yValue = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH) * yRate;
		
		xValue -= (LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH) * 0.5f);
		yValue += LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);
		
		Vector3 unityPos = m_HitIndicator.transform.position;
		unityPos.x = xValue;
		unityPos.y = yValue;
		
		m_HitIndicator.transform.position = unityPos;
		// SetBattingBoxPos keeps each box at its own stored z rather than the indicator's z.
		SetBattingBoxPos(unityPos);
		
		// 스틱의 위치조정.
		Rect moveStick = m_Stick.pixelInset;
		moveStick.x = m_StickBackBoard.pixelInset.width * xRate - moveStick.width * 0.5f + m_StickBackBoard.pixelInset.x;
		moveStick.y = m_StickBackBoard.pixelInset.height * yRate - moveStick.height * 0.5f + m_StickBackBoard.pixelInset.y;
		
		m_Stick.pixelInset = moveStick;
	}
	#endregion
	#region Process Function

	/// <summary>
	/// Countdown display hidden in Initialize; SetCount swaps its material.
	/// </summary>
	private GameObject	m_SecondCount;
	
	private bool SetInputPosition(GameObject go1, GameObject go2)
	{
		return true;	
	}
	
	public override bool ProcessFunction(eGAME_UI_FUNCTION eUIFunction, GameObject go1, GameObject go2)
	{
		return false;
	}
	#endregion

	/// Event들의 구간. ///
	public override bool ProcessEvent(eGAME_UI_EVENT eUIEvent, AutoSpriteControlBase control, ref POINTER_INFO ptr)
	{
		return (false);
	}
	#region 외부 함수.
	
	#region 배터 스윙, 마우스 attching관련 외부 시각선출 함수들.
	// m_HitIndicator는 Z값을 고정시켜야 하므로 Z셋팅을 하지 않음
	public bool m_PredictSelect = false;
	
	//////////////////////////렉팅에 대한 호출관련부분
	public void OnOffBatterGUI(bool bOff)
	{
		// Only the zone follows the flag; the course, batting area, batting box, strike picker and
		// strike gauge are switched off in every case.
		m_BatterZone.SetActive(bOff);
		SetActivePredictCourse(false);
		SetActiveBattingArea(false);
		SetActiveBattingBox(false);
		SetActiveStrikePicker(false);
		SetActiveStrikeGauge(false);
	}
		
	/// <summary>
	/// Converts a ball's throw ratio into whole km/h. The configured throw distance times 3600 over
	/// the scene's m_fSecPrtMeter gives a base value, which is scaled by the hit-view ratio in
	/// batter mode or when the game manager is not the play manager, and by the throw-view ratio in
	/// pitcher mode. The product is cast to int and divided by 1000 with integer division, so a
	/// base of 140000 and ratio 1 give 140, and 140999 still gives 140.
	/// </summary>
	private void GetBallSpeed(BALLDATA ballData, out int _outBallSpeed)
	{
		HDLHitScene hitScene = m_SceneManager as HDLHitScene;
		
		float fBaseball = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE);
		
		float fChangePitch = fBaseball * 3600 / hitScene.m_fSecPrtMeter;
		
		MonoBehaviourExtend pa = GlobalData.GetGameManager();
		
		if(pa.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_PLAY_MANAGER)
		{
			HDLSceneManager pB = pa as HDLSceneManager;
			
			if(pB.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
			{
				_outBallSpeed = (int)(fChangePitch * ballData.fHitViewThrowRatio) / 1000;
			}
			else
			{
				_outBallSpeed = (int)(fChangePitch * ballData.fThrowViewThrowRatio) / 1000;
			}
		}
		else
		{
			_outBallSpeed = (int)(fChangePitch * ballData.fHitViewThrowRatio) / 1000;
		}
	}
	
	
	/// <summary>
	/// Shows the hit gauge according to isHit and the ball type, speed and background according to
	/// bOff. When showing, the current ball's pitch row supplies an icon used to build the path
	/// UITexture/Materials/&lt;icon&gt;_black_mat, and the speed label gets the km/h value; if the
	/// row is missing an error is logged and the method returns before the material or speed text
	/// is set, leaving their earlier values.
	/// </summary>
	public void OnOffHitGauge(bool bOff, bool isHit)
	{
		// 던질때는 공의 종류를 알려주는 UI, 타격시는 힛게이지를 표시한다.
		m_UIHitGuage.gameObject.SetActive(isHit);
		m_UIBallType.gameObject.SetActive(bOff);
		m_UIBallSpeed.SetActive(bOff);
		// 공의 종류
		m_UIBallBG.SetActive(bOff);
		
		if (bOff == true)
		{
			int _tballSpeed = 0;
			HDLHitScene hitScene = m_SceneManager as HDLHitScene;
			
			BALLDATA _BallData = LEVEL_MANAGER.m_BallDataManager.GetBallData(hitScene.GetCurrBallTypeID());
			
			GetBallSpeed(_BallData, out _tballSpeed);
			
			// 테이블에 따라 나온다
			string ballType;
			
			BPlayerStatePitcherPitchTBL pitchTable = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_STATPITCHER_PITCH_TBL) as BPlayerStatePitcherPitchTBL;
			BPlayerStatePitcherPitch pitchData = null;
			if (!pitchTable.FindFromTBL((uint)_BallData.ID, out pitchData))
			{
				Debug.LogError("SetCurrPitcher, BPlayerStatePitcherPitchTBL ID not Exist!! ID : " + _BallData.ID);
				ballType = "none";
				return;
			}
			else
			{
				// 투구표시 머티리얼 명 :: BALLTYPE_는 테이블에 이미 있기때문에 붙이지 않는다.
				ballType = "UITexture/Materials/" + pitchData.m_Icon + "_black_mat";
			}
			
			Material ballMaterial = Resources.Load(ballType) as Material;
			
			m_UIBallType.SetMaterial(ballMaterial);
			
			m_UIBallSpeed.GetComponent<SpriteText>().Text =  (_tballSpeed).ToString() + "km/h";
		}
	}
	
	// UI 게임 일시정지 때 배터 존만 끔.
	public void OnOffBatterSZone(bool bOff)
	{
		m_BatterZone.SetActive(bOff);
		SetActivePredictCourse(false);
	}
	
	// 선택된 구종이 없을 때 디폴트 구종으로 UI 출력
	public void ShowPitchBallType()
	{
		// The default is written into m_PrecdictNo, so later calls reuse it until a stick
		// selection replaces it.
		if(m_PrecdictNo == -1)
		{
			HDLHitScene hitScene = m_SceneManager as HDLHitScene;
			m_PrecdictNo = GameRule.GetDefaultPicherPitchPos(hitScene.m_PlayerPitcher.GetCardBaseInfo());
		}
		int _BallID = m_PrecdictNo;
		
		string ballType = string.Empty;
		BALLDATA _BallData = LEVEL_MANAGER.m_BallDataManager.GetBallData(_BallID);
		
		BPlayerStatePitcherPitchTBL pitchTable = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_STATPITCHER_PITCH_TBL) as BPlayerStatePitcherPitchTBL;
		BPlayerStatePitcherPitch pitchData = null;
		if(pitchTable == null)
		{
			return;
		}
		
		if (!pitchTable.FindFromTBL((uint)_BallData.ID, out pitchData))
		{
			Debug.LogError("SetCurrPitcher, BPlayerStatePitcherPitchTBL ID not Exist!! ID : " + _BallData.ID);
			ballType = "none";
			return;
		}
		
		if(pitchData == null)
		{
			return;
		}
		// Texture path UITexture/<icon>_blue, a plain texture rather than the material path
		// OnOffHitGauge loads.
		ballType = "UITexture/" + pitchData.m_Icon + "_blue";
			
		m_UIPithcerBallBG.SetActive(true);
		
		m_UIPictherBallType.SetActive(true);
			
		m_UIPictherBallType.GetComponent<UIButton>().SetTexture((Texture2D)Resources.Load(ballType));
	}
	
	private GameObject	m_UIPictherBallSpeed;
	private GameObject	m_UIPictherBallType;
	
	private GameObject	m_UIPithcerBallBG;
	
	/// <summary>
	/// Throw picker object; AdjestUIArea scales it by the pitcher's control size.
	/// </summary>
	private GameObject	m_ThrowPoint;
	
	/// <summary>
	/// Release-band thresholds on the 0..1 gauge scale set by CalcPitchGaugeZone; GetPitchRelease
	/// tests them in order perfect, good, normal, and UPdatePitchGaugeZone sizes the three zone
	/// rings from them.
	/// </summary>
	private float m_PitchGaugeZone_PerfectRate;
	private float m_PitchGaugeZone_GoodRate;
	private float m_PitchGaugeZone_NormalRate;
	
	/// <summary>
	/// Picks a stamina-tier reduction for a release band from the game rule data: stamina below the
	/// second divide uses the 3RD value, below the first divide the 2ND value, otherwise the 1ST
	/// value. Any band without a case here, such as bad, returns 0. CalcPitchTime further down
	/// tiers stamina the same way.
	/// </summary>
	private float GetPitchReleaseValuebyStrength(BPLAYER_PITCH_RELEASE pitchRelease)
	{
		HDLHitScene hitScene = m_SceneManager as HDLHitScene;
		
		float curStrength = hitScene.m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate();
		switch(pitchRelease)
		{
			case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT:
			{
				if(curStrength < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_2ND))
				{
					return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_BEST_STRENGTH3RD);
				}
				else if(curStrength < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_1ST))
				{
					return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_BEST_STRENGTH2ND);
				}
				else
				{
					return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_BEST_STRENGTH1ST);
				}
			}
			case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD:
			{
				if(curStrength < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_2ND))
				{
					return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_GOOD_STRENGTH3RD);
				}
				else if(curStrength < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_1ST))
				{
					return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_GOOD_STRENGTH2ND);
				}
				else
				{
					return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_GOOD_STRENGTH1ST);
				}
			}
			case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL:
			{
				if(curStrength < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_2ND))
				{
					return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_NORMAL_STRENGTH3RD);
				}
				else if(curStrength < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_1ST))
				{
					return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_NORMAL_STRENGTH2ND);
				}
				else
				{
					return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_NORMAL_STRENGTH1ST);
				}
			}
		}
		
		return 0f;
	}
	
	
	/// <summary>
	/// Computes the three release thresholds from the selected pitch value and the pitcher's
	/// stamina. The value maps from 40..100 to 0..1, with values below 40 set to 0 and values above
	/// 1 limited because Mathf.Lerp clamps t; each band lerps between its _40 and _100 rule values
	/// and is multiplied by 1 minus the stamina reduction. Example: value 70 gives 0.5, best rates
	/// 0.2 and 0.4 give 0.3, and a reduction of 0.1 yields a perfect threshold of 0.27.
	/// </summary>
	public void CalcPitchGaugeZone()
	{
		HDLHitScene hitScene = m_SceneManager as HDLHitScene;
		
		float control01 = (m_PrecdictValue - 40f) / (100f-40f);
		
		if(control01 <= 0f)
		{
			control01 = 0f;
		}
		
		// release	
		float releaseBestRate100 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_BEST_100);
		float releaseBestRate40 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_BEST_40);
		
		float releaseBestRate = Mathf.Lerp(releaseBestRate40, releaseBestRate100, control01);
		m_PitchGaugeZone_PerfectRate = releaseBestRate * (1f - GetPitchReleaseValuebyStrength(BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT));
		
		// release good
		float releaseGoodRate100 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_GOOD_100);
		float releaseGoodRate40 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_GOOD_40);
		
		float releaseGoodRate = Mathf.Lerp(releaseGoodRate40, releaseGoodRate100, control01);
		m_PitchGaugeZone_GoodRate = releaseGoodRate * (1f - GetPitchReleaseValuebyStrength(BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD));
		
		// release normal				
		float releaseNormalRate100 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_NORMAL_100);
		float releaseNormalRate40 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_RELEASE_DIVIDE_NORMAL_40);		
		
		float releaseNormalRate = Mathf.Lerp(releaseNormalRate40, releaseNormalRate100, control01);
		m_PitchGaugeZone_NormalRate = releaseNormalRate * (1f - GetPitchReleaseValuebyStrength(BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL));
	}
	
	/// <summary>
	/// Shows exactly one release label for the given band, and the perfect effect only for perfect;
	/// any other value changes nothing.
	/// </summary>
	public void OnPitchBallRelease(BPLAYER_PITCH_RELEASE release)
	{
		switch(release)
		{
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD:
			m_PitchRelease_Perfect.SetActive(false);
			m_PitchRelease_Good.SetActive(false);
			m_PitchRelease_Normal.SetActive(false);
			m_PitchRelease_Bad.SetActive(true);
			
			m_PerfectEffect.SetActive(false);
			break;
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL:
			m_PitchRelease_Perfect.SetActive(false);
			m_PitchRelease_Good.SetActive(false);
			m_PitchRelease_Normal.SetActive(true);
			m_PitchRelease_Bad.SetActive(false);
			
			m_PerfectEffect.SetActive(false);
			break;
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD:
			m_PitchRelease_Perfect.SetActive(false);
			m_PitchRelease_Good.SetActive(true);
			m_PitchRelease_Normal.SetActive(false);
			m_PitchRelease_Bad.SetActive(false);
			
			m_PerfectEffect.SetActive(false);
			break;
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT:
			m_PitchRelease_Perfect.SetActive(true);
			m_PitchRelease_Good.SetActive(false);
			m_PitchRelease_Normal.SetActive(false);
			m_PitchRelease_Bad.SetActive(false);
			
			m_PerfectEffect.SetActive(true);
			// The pitch target is projected through the global LOD object's camera to screen and
			// back through the UI camera, keeping the effect's own z, and the result is assigned
			// to its localPosition.
			Camera pitchCamera = GlobalData.g_LODObject.camera;
			Vector3 screenP1;
			screenP1 = pitchCamera.WorldToScreenPoint(m_PitchIndicatorPos);
			Vector3 effecctPos = m_PerfectEffect.transform.position;
			Vector3 uiWorldP1;
			uiWorldP1 = UICamera.GetComponent<Camera>().ScreenToWorldPoint(screenP1);
			uiWorldP1.z = effecctPos.z;
			m_PerfectEffect.transform.localPosition = uiWorldP1;
			break;
		default:
			break;
		}
	}
	
	private List<GameObject> m_PitchZoneBallList;
	/// <summary>
	/// Adds a marker for the last pitch to the pitch-zone panel and fades earlier ones. Marker i of
	/// n gets alpha 1 - (n - i) * 0.2, set to 0.1 once that is 0 or less: with three markers they
	/// become 0.4, 0.6 and 0.8 before the new one is added at full alpha, and markers five or more
	/// places back all sit at 0.1.
	/// </summary>
	public void AddPitchZoneBall(bool bBatter = false)
	{
		if(m_PitchZoneBallList.Count > 0)
		{
			for(int i=0; i<m_PitchZoneBallList.Count; i++)
			{
				UIButton[] balls = m_PitchZoneBallList[i].GetComponentsInChildren<UIButton>();
				for(int j=0; j<balls.Length; j++)
				{
					float alpha = 1f - (m_PitchZoneBallList.Count - i) * 0.2f;
					if(alpha <= 0f)
					{
						alpha = 0.1f;
					}
					
					balls[j].Color = new Color(balls[j].Color.r, balls[j].Color.g, balls[j].Color.b, alpha);
				}
			}
		}
		
		HDLHitScene hitScene = m_SceneManager as HDLHitScene;
		Camera pitchCamera = hitScene.m_CameraManager.GetPitchCamera();
		
		GameObject newBallObject = GameObject.Instantiate(Resources.Load("UI/PitchZone_BallGroup")) as GameObject;
		
		UIButton[] buttons = newBallObject.GetComponentsInChildren<UIButton>();
		
		UIButton pitchZone_Ball_ball = null;
		UIButton pitchZone_Ball = null;
		int cnt;
		// The prefab's two button children are found by name; which one is disabled below depends
		// on whether the scene reports the ball inside the strike zone.
		for(cnt=0; cnt<buttons.Length; cnt++)
		{
			if(buttons[cnt].name == "PitchZone_Ball")
			{
				pitchZone_Ball = buttons[cnt];
			}
			else if(buttons[cnt].name == "PitchZone_Ball_ball")
			{
				pitchZone_Ball_ball = buttons[cnt];
			}
		}
		
		Vector3 startPos = m_PitcherZone.transform.position;
		startPos.x += m_PitcherZone.GetComponent<UIButton>().width * 0.5f;
		startPos.y += m_PitcherZone.GetComponent<UIButton>().height * -0.5f;
		
		Vector3 ballPos = pitchCamera.WorldToScreenPoint(hitScene.m_PitchFinalPos);
		Vector3 ui3DPos = UICamera.GetComponent<Camera>().ScreenToWorldPoint(ballPos);
		
		float ratio = ((float)(Screen.width) / 800f);
		float ratioY = ((float)(Screen.height) / 480f);
		ui3DPos.x -= 18f;
		ui3DPos.y -= 8f;
		UIButton pitchZone_Ball_temp = newBallObject.GetComponentInChildren<UIButton>();
		float ballSizeX = pitchZone_Ball_temp.width * 0.5f;
		float ballSizeY = pitchZone_Ball_temp.height * 0.5f;
		
		// The projected ball position is made relative to the pitcher zone's center, halved in x,
		// mirrored in x for the batter view, and scaled by 0.6 in y to fit the smaller panel.
		ui3DPos = ui3DPos - startPos;
		ui3DPos.x = ui3DPos.x * 0.5f;
		if(bBatter == true)
		{
		ui3DPos.x = ui3DPos.x * (-1f);
		}
		ui3DPos.y = ui3DPos.y * 0.6f;
		
		// Clamp range keeps the whole ball inside the panel: half the panel size minus half the
		// ball size on each side, so a panel 100 wide with a ball 10 wide allows x in -45..45.
		ui3DPos.x = Mathf.Clamp(ui3DPos.x, -0.5f * m_PitchZone.GetComponent<UIButton>().width + ballSizeX, 0.5f * m_PitchZone.GetComponent<UIButton>().width - ballSizeX);
		ui3DPos.y = Mathf.Clamp(ui3DPos.y, -0.5f * m_PitchZone.GetComponent<UIButton>().height + ballSizeY, 0.5f * m_PitchZone.GetComponent<UIButton>().height - ballSizeY);
		
		ui3DPos += m_PitchZone.transform.localPosition;
		
		// Each newer marker gets a z 0.1 lower than the one before, starting at -1 for an empty
		// list, so markers never share a depth.
		ui3DPos.z = -1f - m_PitchZoneBallList.Count * 0.1f;
		
		newBallObject.transform.position = ui3DPos;
		m_PitchZoneBallList.Add(newBallObject);
		// Setting parent this way keeps the world position just assigned, so the marker stays put
		// and later moves with the panel.
		newBallObject.transform.parent = m_PitchZone.transform;
		
		if(hitScene.IsBallInStrikeZone() == true)
		{
			pitchZone_Ball_ball.controlIsEnabled = false;
		}
		else
		{
			pitchZone_Ball.controlIsEnabled = false;
		}
	}
	
	/// <summary>
	/// Destroys every marker and empties the list, so the next marker starts again at full alpha
	/// and z -1.
	/// </summary>
	public void ClearPitchZoneBall()
	{
		for(int i=0; i<m_PitchZoneBallList.Count; i++)
		{
			GameObject.Destroy(m_PitchZoneBallList[i]);
		}
		
		m_PitchZoneBallList.Clear();
	}
	
	private Vector3 m_PitchZoneOrigPos;
	
	/// <summary>
	/// Hides the panel by moving it to x 10000 and shows it by restoring the position captured in
	/// Initialize; markers parented to it move along.
	/// </summary>
	public void OnOnffPitchZone(bool bOn)
	{
		if(bOn == true)
		{
			m_PitchZone.transform.position = m_PitchZoneOrigPos;
		}
		else
		{
			m_PitchZone.transform.position = new Vector3(10000f, 0f, 0f);
		}
	}
	
	/// <summary>
	/// Showing fills the pitcher-side speed label and pitch icon for the current ball and then adds
	/// a zone marker. The speed label is written before the table lookup, so a missing row still
	/// shows the speed but returns before the icon and the marker. Hiding turns these off and
	/// clears all release labels through OffRelease.
	/// </summary>
	public void OnOffPitchBallResult(bool bOff)
	{
		if (bOff)
		{
			m_UIPictherBallSpeed.SetActive(true);
			int _tballSpeed = 0;
			//	여기부터는 투수 투구나 포수 사인의 실행 UI의 부분
			string ballType;
			HDLHitScene hitScene = m_SceneManager as HDLHitScene;
			BALLDATA _BallData = LEVEL_MANAGER.m_BallDataManager.GetBallData(hitScene.GetCurrBallTypeID());
			
			GetBallSpeed(_BallData, out _tballSpeed);
			m_UIPictherBallSpeed.GetComponent<SpriteText>().Text = _tballSpeed.ToString() + "km/h";
			
			BPlayerStatePitcherPitchTBL pitchTable = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_STATPITCHER_PITCH_TBL) as BPlayerStatePitcherPitchTBL;
			BPlayerStatePitcherPitch pitchData = null;
			
			if(pitchTable == null)
			{
				return;
			}
			
			if (!pitchTable.FindFromTBL((uint)_BallData.ID, out pitchData))
			{
				Debug.LogError("SetCurrPitcher, BPlayerStatePitcherPitchTBL ID not Exist!! ID : " + _BallData.ID);
				ballType = "none";
				return;
			}
			
			if(pitchData == null)
			{
				return;
			}
			ballType = "UITexture/" + pitchData.m_Icon + "_blue";
			
			m_UIPithcerBallBG.SetActive(true);
			
			m_UIPictherBallType.SetActive(true);
			
			m_UIPictherBallType.GetComponent<UIButton>().SetTexture((Texture2D)Resources.Load(ballType));
			
			AddPitchZoneBall();
		}
		else
		{
			m_UIPictherBallSpeed.SetActive(false);
			m_UIPictherBallType.SetActive(false);
			
			m_UIPithcerBallBG.SetActive(false);
			
			OffRelease();
		}
	}
	
	public void OffRelease()
	{
		m_PitchRelease_Perfect.SetActive(false);
		m_PitchRelease_Good.SetActive(false);
		m_PitchRelease_Normal.SetActive(false);
		m_PitchRelease_Bad.SetActive(false);
		
		m_PerfectEffect.SetActive(false);
	}
	
	public void OnOffPitcherGUI(bool bOff)
	{
		m_PitcherZone.SetActive(bOff);
	}
	
	/// <summary>
	/// Shows only the board matching result, visible as bActive says, hides the other eleven, and
	/// arms the timer Update counts down: 1 second for most results, 1.5 for out, 2 for a batter or
	/// pitcher change, 4 for home run and grand slam. The timer is armed even when bActive is
	/// false, and any other result, including eHRT_NONE, hides all boards with time 0.
	/// </summary>
	public void SetActiveHitResult(bool bActive, HIT_RESULT_TYPE result)
	{
		switch(result)
		{
			case HIT_RESULT_TYPE.eHRT_STRIKE:
				GameUI.ShowControl(m_StrikeBoard, bActive);
				GameUI.ShowControl(m_BallBoard, false);
				GameUI.ShowControl(m_FourBallBoard, false);
				GameUI.ShowControl(m_OutBoard, false);
				GameUI.ShowControl(m_HomeRunBoard, false);
				GameUI.ShowControl(m_GrandSlamBoard, false);
				GameUI.ShowControl(m_FoulBallBoard, false);
				GameUI.ShowControl(m_GroundTwoBaseBoard, false);
				GameUI.ShowControl(m_SafeBoard, false);
				GameUI.ShowControl(m_DeadBallBoard, false);
				GameUI.ShowControl(m_BatterChangeBoard, false);
				GameUI.ShowControl(m_PitcherChangeBoard, false);
				
				m_HitResultRenderTimer.Active = true;
				m_HitResultRenderTimer.Time = 1f;
				break;
			case HIT_RESULT_TYPE.eHRT_BALL:
				GameUI.ShowControl(m_StrikeBoard, false);
				GameUI.ShowControl(m_BallBoard, bActive);
				GameUI.ShowControl(m_FourBallBoard, false);
				GameUI.ShowControl(m_OutBoard, false);
				GameUI.ShowControl(m_HomeRunBoard, false);
				GameUI.ShowControl(m_GrandSlamBoard, false);
				GameUI.ShowControl(m_FoulBallBoard, false);
				GameUI.ShowControl(m_GroundTwoBaseBoard, false);
				GameUI.ShowControl(m_SafeBoard, false);
				GameUI.ShowControl(m_DeadBallBoard, false);
				GameUI.ShowControl(m_BatterChangeBoard, false);
				GameUI.ShowControl(m_PitcherChangeBoard, false);
				
				m_HitResultRenderTimer.Active = true;
				m_HitResultRenderTimer.Time = 1f;
				break;
			case HIT_RESULT_TYPE.eHRT_FOURBALL:
				GameUI.ShowControl(m_StrikeBoard, false);
				GameUI.ShowControl(m_BallBoard, false);
				GameUI.ShowControl(m_FourBallBoard, bActive);
				GameUI.ShowControl(m_OutBoard, false);
				GameUI.ShowControl(m_HomeRunBoard, false);
				GameUI.ShowControl(m_GrandSlamBoard, false);
				GameUI.ShowControl(m_FoulBallBoard, false);
				GameUI.ShowControl(m_GroundTwoBaseBoard, false);
				GameUI.ShowControl(m_SafeBoard, false);
				GameUI.ShowControl(m_DeadBallBoard, false);
				GameUI.ShowControl(m_BatterChangeBoard, false);
				GameUI.ShowControl(m_PitcherChangeBoard, false);
				
				m_HitResultRenderTimer.Active = true;
				m_HitResultRenderTimer.Time = 1f;
				break;
			case HIT_RESULT_TYPE.eHRT_OUT:
				GameUI.ShowControl(m_StrikeBoard, false);
				GameUI.ShowControl(m_BallBoard, false);
				GameUI.ShowControl(m_FourBallBoard, false);
				GameUI.ShowControl(m_OutBoard, bActive);
				GameUI.ShowControl(m_HomeRunBoard, false);
				GameUI.ShowControl(m_GrandSlamBoard, false);
				GameUI.ShowControl(m_FoulBallBoard, false);
				GameUI.ShowControl(m_GroundTwoBaseBoard, false);
				GameUI.ShowControl(m_SafeBoard, false);
				GameUI.ShowControl(m_DeadBallBoard, false);
				GameUI.ShowControl(m_BatterChangeBoard, false);
				GameUI.ShowControl(m_PitcherChangeBoard, false);
				
				m_HitResultRenderTimer.Active = true;
				m_HitResultRenderTimer.Time = 1.5f;
				break;
			case HIT_RESULT_TYPE.eHRT_HOMERUN:
				GameUI.ShowControl(m_StrikeBoard, false);
				GameUI.ShowControl(m_BallBoard, false);
				GameUI.ShowControl(m_FourBallBoard, false);
				GameUI.ShowControl(m_OutBoard, false);
				GameUI.ShowControl(m_HomeRunBoard, bActive);
				GameUI.ShowControl(m_GrandSlamBoard, false);
				GameUI.ShowControl(m_FoulBallBoard, false);
				GameUI.ShowControl(m_GroundTwoBaseBoard, false);
				GameUI.ShowControl(m_SafeBoard, false);
				GameUI.ShowControl(m_DeadBallBoard, false);
				GameUI.ShowControl(m_BatterChangeBoard, false);
				GameUI.ShowControl(m_PitcherChangeBoard, false);
				
				m_HitResultRenderTimer.Active = true;
				m_HitResultRenderTimer.Time = 4f;
				break;
			case HIT_RESULT_TYPE.eHRT_TWOBASE:
				GameUI.ShowControl(m_StrikeBoard, false);
				GameUI.ShowControl(m_BallBoard, false);
				GameUI.ShowControl(m_FourBallBoard, false);
				GameUI.ShowControl(m_OutBoard, false);
				GameUI.ShowControl(m_HomeRunBoard, false);
				GameUI.ShowControl(m_GrandSlamBoard, false);
				GameUI.ShowControl(m_FoulBallBoard, false);
				GameUI.ShowControl(m_GroundTwoBaseBoard, bActive);
				GameUI.ShowControl(m_SafeBoard, false);
				GameUI.ShowControl(m_DeadBallBoard, false);
				GameUI.ShowControl(m_BatterChangeBoard, false);
				GameUI.ShowControl(m_PitcherChangeBoard, false);
				
				m_HitResultRenderTimer.Active = true;
				m_HitResultRenderTimer.Time = 1f;
				break;
			case HIT_RESULT_TYPE.eHRT_FOUL:
				GameUI.ShowControl(m_StrikeBoard, false);
				GameUI.ShowControl(m_BallBoard, false);
				GameUI.ShowControl(m_FourBallBoard, false);
				GameUI.ShowControl(m_OutBoard, false);
				GameUI.ShowControl(m_HomeRunBoard, false);
				GameUI.ShowControl(m_GrandSlamBoard, false);
				GameUI.ShowControl(m_FoulBallBoard, bActive);
				GameUI.ShowControl(m_GroundTwoBaseBoard, false);
				GameUI.ShowControl(m_SafeBoard, false);
				GameUI.ShowControl(m_DeadBallBoard, false);
				GameUI.ShowControl(m_BatterChangeBoard, false);
				GameUI.ShowControl(m_PitcherChangeBoard, false);
				
				m_HitResultRenderTimer.Active = true;
				m_HitResultRenderTimer.Time = 1f;
				break;
			case HIT_RESULT_TYPE.eHRT_SAFE:
				GameUI.ShowControl(m_StrikeBoard, false);
				GameUI.ShowControl(m_BallBoard, false);
				GameUI.ShowControl(m_FourBallBoard, false);
				GameUI.ShowControl(m_OutBoard, false);
				GameUI.ShowControl(m_HomeRunBoard, false);
				GameUI.ShowControl(m_GrandSlamBoard, false);
				GameUI.ShowControl(m_FoulBallBoard, false);
				GameUI.ShowControl(m_GroundTwoBaseBoard, false);
				GameUI.ShowControl(m_SafeBoard, bActive);
				GameUI.ShowControl(m_DeadBallBoard, false);
				GameUI.ShowControl(m_BatterChangeBoard, false);
				GameUI.ShowControl(m_PitcherChangeBoard, false);
				
				m_HitResultRenderTimer.Active = true;
				m_HitResultRenderTimer.Time = 1f;
				break;
			case HIT_RESULT_TYPE.eHRT_DEAD_BALL:
				GameUI.ShowControl(m_StrikeBoard, false);
				GameUI.ShowControl(m_BallBoard, false);
				GameUI.ShowControl(m_FourBallBoard, false);
				GameUI.ShowControl(m_OutBoard, false);
				GameUI.ShowControl(m_HomeRunBoard, false);
				GameUI.ShowControl(m_GrandSlamBoard, false);
				GameUI.ShowControl(m_FoulBallBoard, false);
				GameUI.ShowControl(m_GroundTwoBaseBoard, false);
				GameUI.ShowControl(m_SafeBoard, false);
				GameUI.ShowControl(m_DeadBallBoard, bActive);
				GameUI.ShowControl(m_BatterChangeBoard, false);
				GameUI.ShowControl(m_PitcherChangeBoard, false);
				
				m_HitResultRenderTimer.Active = true;
				m_HitResultRenderTimer.Time = 1f;
				break;
			case HIT_RESULT_TYPE.eHRT_GRANDSLAM:
				GameUI.ShowControl(m_StrikeBoard, false);
				GameUI.ShowControl(m_BallBoard, false);
				GameUI.ShowControl(m_FourBallBoard, false);
				GameUI.ShowControl(m_OutBoard, false);
				GameUI.ShowControl(m_HomeRunBoard, false);
				GameUI.ShowControl(m_GrandSlamBoard, bActive);
				GameUI.ShowControl(m_FoulBallBoard, false);
				GameUI.ShowControl(m_GroundTwoBaseBoard, false);
				GameUI.ShowControl(m_SafeBoard, false);
				GameUI.ShowControl(m_DeadBallBoard, false);
				GameUI.ShowControl(m_BatterChangeBoard, false);
				GameUI.ShowControl(m_PitcherChangeBoard, false);
				
				m_HitResultRenderTimer.Active = true;
				m_HitResultRenderTimer.Time = 4f;
				break;
			// 타자 교체
			case HIT_RESULT_TYPE.eHRT_BATTER_CAHNGE:
				GameUI.ShowControl(m_StrikeBoard, false);
				GameUI.ShowControl(m_BallBoard, false);
				GameUI.ShowControl(m_FourBallBoard, false);
				GameUI.ShowControl(m_OutBoard, false);
				GameUI.ShowControl(m_HomeRunBoard, false);
				GameUI.ShowControl(m_GrandSlamBoard, false);
				GameUI.ShowControl(m_FoulBallBoard, false);
				GameUI.ShowControl(m_GroundTwoBaseBoard, false);
				GameUI.ShowControl(m_SafeBoard, false);
				GameUI.ShowControl(m_DeadBallBoard, false);
				GameUI.ShowControl(m_BatterChangeBoard, bActive);
				GameUI.ShowControl(m_PitcherChangeBoard, false);
				
				m_HitResultRenderTimer.Active = true;
				m_HitResultRenderTimer.Time = 2f;
				break;
			// 투수 교체
			case HIT_RESULT_TYPE.eHRT_PITCHER_CAHNGE:
				GameUI.ShowControl(m_StrikeBoard, false);
				GameUI.ShowControl(m_BallBoard, false);
				GameUI.ShowControl(m_FourBallBoard, false);
				GameUI.ShowControl(m_OutBoard, false);
				GameUI.ShowControl(m_HomeRunBoard, false);
				GameUI.ShowControl(m_GrandSlamBoard, false);
				GameUI.ShowControl(m_FoulBallBoard, false);
				GameUI.ShowControl(m_GroundTwoBaseBoard, false);
				GameUI.ShowControl(m_SafeBoard, false);
				GameUI.ShowControl(m_DeadBallBoard, false);
				GameUI.ShowControl(m_BatterChangeBoard, false);
				GameUI.ShowControl(m_PitcherChangeBoard, bActive);
				
				m_HitResultRenderTimer.Active = true;
				m_HitResultRenderTimer.Time = 2f;
				break;
			default:
				GameUI.ShowControl(m_StrikeBoard, false);
				GameUI.ShowControl(m_BallBoard, false);
				GameUI.ShowControl(m_FourBallBoard, false);
				GameUI.ShowControl(m_OutBoard, false);
				GameUI.ShowControl(m_HomeRunBoard, false);
				GameUI.ShowControl(m_GrandSlamBoard, false);
				GameUI.ShowControl(m_FoulBallBoard, false);
				GameUI.ShowControl(m_GroundTwoBaseBoard, false);
				GameUI.ShowControl(m_SafeBoard, false);
				GameUI.ShowControl(m_DeadBallBoard, false);
				GameUI.ShowControl(m_BatterChangeBoard, false);
				GameUI.ShowControl(m_PitcherChangeBoard, false);
				
				m_HitResultRenderTimer.Active = true;
				m_HitResultRenderTimer.Time = 0f;
				break;
		}
	}
	
	/// <summary>
	/// Switches the visible control set between batter and pitcher; other play types leave the UI
	/// as it is. The pitcher branch also hides the hit gauge, bunt and auto contact buttons and the
	/// batting area.
	/// </summary>
	public void SetPlayType(PLAY_SCENE_TYPE type)
	{
	    switch (type)
		{
			
		case PLAY_SCENE_TYPE.ePST_BATTER :
			m_BatterZone.SetActive(true);
			m_PitcherZone.SetActive(false);
			SetActivePredictCourse(false);
			ShowBaseRunButton(true);
			ShowBaseButton(true);
			ShowPerfectButton(false);
			OnOffPitcherGUI(false);
		    break;
				
		case PLAY_SCENE_TYPE.ePST_PITCHER :
			m_BatterZone.SetActive(false);
			m_PitcherZone.SetActive(true);
			m_UIHitGuage.gameObject.SetActive(false);
			SetActivePredictCourse(false);
			ShowBaseRunButton(false);
			ShowBaseButton(true);
			ShowBuntButton(false);
			ShowAutoContactButton(false);
			ShowGuessButton(false);
			SetActiveBattingArea(false);
			OnOffPitcherGUI(true);
		    break;
		}
	}
	
	public  void ResetHitGuage()
	{
		m_UIHitGuage.GetComponent<UISlider>().Value = 0.0f;
	}
	
	public  void UpdateHitGuage(float rate)
	{
		if(rate > 1.0f)
		{
			rate = 1.0f;
		}
		if(rate < 0.0f)
		{
			rate = 0.0f;
		}
		m_UIHitGuage.GetComponent<UISlider>().Value = rate;
		
	}
	
	/// <summary>
	/// Fills the gauge as the ball's z approaches 0: rate = (z + 1) / length and the slider shows 1
	/// - rate, while positions with z beyond length - 1 are skipped. Example: length 20 and z 9
	/// give rate 0.5 and slider 0.5; z -1 gives a full slider.
	/// </summary>
	public  void UpdateHitGuage(Vector3 vPos)
	{
		if(vPos.z > LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_HIT_GUAGE_LENGTH) - 1.0f)
		{
			return;
		}
		float fRate = (vPos.z + 1.0f)/ LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_HIT_GUAGE_LENGTH);
		m_UIHitGuage.GetComponent<UISlider>().Value = 1.0f - fRate;
	}
	
	/// <summary>
	/// Places the ball picker at fixed z -0.6 using the shared scratch vector.
	/// </summary>
	public  void SetActiveBallPicker(bool bActive, Vector2 pitchPos)
	{
		m_BallPicker.SetActive(bActive);
		
		m_UpdateVector3Temp.x = pitchPos.x;
		m_UpdateVector3Temp.y = pitchPos.y;
		m_UpdateVector3Temp.z = -0.6f;
		
		m_BallPicker.transform.position = m_UpdateVector3Temp;
	}
	
	public void SetActiveBallPicker(bool bActive)
	{
		m_BallPicker.SetActive(bActive);
	}
	
	public void SetBallPickerPosition(Vector2 pitchPos)
	{
		m_UpdateVector3Temp2.x = pitchPos.x;
		m_UpdateVector3Temp2.y = pitchPos.y;
		m_UpdateVector3Temp2.z = -0.6f;
		
		m_BallPicker.transform.position = m_UpdateVector3Temp2;
	}
	
	/// <summary>
	/// Converting the Vector3 position to Vector2 drops z, so only x and y are returned.
	/// </summary>
	public  Vector2 GetHitIndicatorPosition()
	{
		return m_HitIndicator.transform.position;
	}
	
	/// <summary>
	/// Keeps the indicator's existing z and replaces only x and y.
	/// </summary>
	public  void SetHitIndicatorPosition(Vector2 pos)
	{
		Vector3 position = m_HitIndicator.transform.position;
		position.x = pos.x;
		position.y = pos.y;
		m_HitIndicator.transform.position = position;
	}
	
	public  void SetActiveThrowCount(bool bActive)
	{
	}
	
	public  void UpdateThrowCount(int trCount)
	{
		SetCount(trCount);
	}
#endregion
#endregion

#region 샷 인터페이스 입니다.
	private float m_fImpactFastPos;
	private float m_fImpactSlowPos;
#endregion	
	
	/// <summary>
	/// 외부 UI의 적용에 따른 정보 획득
	/// </summary>
	public override AutoSpriteControlBase GetControl(eGAME_UI eUI)
	{
		GameUIElement element = FindUIElement(eUI);
		if (element == null)
		{
			return null;
		}
		return element.control;
	}

#region v0.2.3 인터페이스 관리
	
	public void SetContactBoxSize(float fSize)
	{
		m_ContactExtBox.transform.localScale = new Vector3(fSize, fSize, 0.0f);
	}
	
	public void SetGuessBoxSize(float fSize)
	{
		m_GuessBox.transform.localScale = new Vector3(fSize, fSize, 0.0f);
	}
	
	public void SetHitIndicatorLock(bool bLock)
	{
		m_HitIndicatorLock = bLock;
	}
	
	public void SetActiveBattingArea(bool bActive)
	{
		m_HitIndicator.SetActive(bActive);
		m_RedPicker2.SetActive(bActive);
	}
	
	/// <summary>
	/// Left keeps identity rotation; right turns the picker 180 degrees about y to mirror it.
	/// </summary>
	public void RedPickerLeftRightChange(bool bLeft)
	{
		if(bLeft == true)
		{
			Vector3 rotate = Vector3.zero;
			m_RedPicker2.transform.rotation = Quaternion.Euler(rotate);
		}
		else
		{
            Vector3 rotate = new Vector3(0.0f, 180.0f, 0.0f);
			m_RedPicker2.transform.rotation = Quaternion.Euler(rotate);
		}
	}
	
	/// <summary>
	/// The guess box is hidden in every case; only the contact box follows bActive.
	/// </summary>
	public void SetActiveBattingBox(bool bActive)
	{
		m_GuessBox.SetActive(false);
		m_ContactExtBox.SetActive(bActive);
	}
	
	public void ChangeBattingBox(bool bGuessActive)
	{
		m_GuessBox.SetActive(false);
	}
	
	/// <summary>
	/// Each box keeps the z chosen by the last AdjustPickerGroupforBatter or
	/// AdjustPickerGroupforPitcher call.
	/// </summary>
	public void SetBattingBoxPos(Vector2 Pos)
	{
		m_GuessBox.transform.position = new Vector3(Pos.x, Pos.y, m_GuessBoxZPos);
		m_ContactExtBox.transform.position = new Vector3(Pos.x, Pos.y, m_ContactExtBoxZPOs);
	}
	
	public void SetActivePredictCourse(bool bActive)
	{
		m_PredictCourse.SetActive(bActive);
	}
	
	public void SetPredictCoursePos(Vector2 LT, Vector2 WH)
	{
		m_PredictCourse.GetComponent<GUITexture>().pixelInset = new Rect(LT.x, LT.y, WH.x, WH.y);
	}
	
	public void ShowPredictGroup(bool bShow)
	{
		m_PredictGroup.SetActive(bShow);
	}
	
	public void SetActiveBallPosIndicator(bool bActive)
	{
		m_BallPosIndicator.SetActive(bActive);
	}
	
	public void SetActivePickerGroup(bool bActive)
	{
		SetActiveBallPicker(bActive);
		SetActiveBallPosIndicator(bActive);
	}
	
	/// <summary>
	/// Places the ball's shadow projector under the ball at fixed height 5 and grows its
	/// orthographic size with ball height: height is capped at 50 and mapped from 0..50 to 0.5..8.
	/// Example: a ball at y 25 gives 4.25, and negative heights give 0.5 because Mathf.Lerp clamps
	/// t.
	/// </summary>
	public void SetBallPosIndicator(GameObject ball)
	{
		Vector3 ballPos = ball.transform.position;
		if(ballPos.y > 50f)
		{
			ballPos.y = 50f;
		}
		
		// 공의 높이에 따라 그림자 크기를 조절한다
		m_BallPosIndicator.GetComponent<Projector>().orthoGraphicSize = Mathf.Lerp(0.5f, 8f, ballPos.y / 50f);
		
		ballPos.y = 5f;
		m_BallPosIndicator.transform.position = ballPos;
	}
	
	public GameObject GetBallPosIndicator()
	{
		return m_BallPosIndicator;
	}
	
	/// <summary>
	/// Reapplies the stored contact box z without changing x or y, so a play-type switch takes
	/// effect before the next position update.
	/// </summary>
	private void ContactBoxReset()
	{
		Vector3 c = m_ContactExtBox.transform.position;
		c.z = m_ContactExtBoxZPOs;
		m_ContactExtBox.transform.position = c;		
	}
	
	/// <summary>
	/// Batter layout: strike picker and gauge at z 0.1, guess box at 0.2 and contact box at 0.001;
	/// the pitcher layout below uses the same magnitudes negated.
	/// </summary>
	private void AdjustPickerGroupforBatter()
	{
		m_StrikePickerZPos = 0.1f;
		m_StrikeGaugeZPos = 0.1f;
		
		m_GuessBoxZPos = 0.2f;
		m_ContactExtBoxZPOs = 0.001f;
		
		ContactBoxReset();
	}
	
	private void AdjustPickerGroupforPitcher()
	{
		m_StrikePickerZPos = -0.1f;
		m_StrikeGaugeZPos= -0.1f;
		
		m_GuessBoxZPos = -0.2f;
		m_ContactExtBoxZPOs = -0.001f;
		
		ContactBoxReset();
	}
	
	/// <summary>
	/// Refits camera-dependent UI for the current play type. Batter: fits the pitcher zone to the
	/// pitch camera and the batter zone to the main camera, recenters the contact box, refreshes
	/// the pitch buttons and applies batter depths. Pitcher: centers the pitch target, sizes the
	/// gauge from the pitcher's control, fits the pitcher zone, moves the predict group to its
	/// center and applies pitcher depths.
	/// </summary>
	public void AdjustUI2Camera()
	{		
		HDLHitScene hitScene = m_SceneManager as HDLHitScene;
		
		if(hitScene.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
		{
			GameUI.AdjustStrikeZoneUI(m_PitcherZone, hitScene.m_CameraManager.GetPitchCameraObj());
			
			AdjustContactBox(Vector2.zero, true);
			GameUI.AdjustStrikeZoneUI(m_BatterZone, hitScene.m_CameraManager.GetCamera());
			
			hitScene.ApplyPlayerDataToPredictGroup();
			
			AdjustPickerGroupforBatter();
		}
		else if(hitScene.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
		{
			// AdjustPichingZoneBox runs before AdjustPitcherGauge here, so the pitch point and
			// zones it refreshes use the gauge size already stored; UpdatePitchGauge refreshes
			// them again with the new size.
			AdjustPichingZoneBox(Vector2.zero, true);
			AdjustPitcherGauge((ushort)hitScene.m_PlayerPitcher.m_AIPlayerData.PitcherControl());
			
			GameUI.AdjustStrikeZoneUI(m_PitcherZone, hitScene.m_CameraManager.GetCamera());	
		
			// Half the button width right and half its height down gives the zone's center, the
			// same offset AddPitchZoneBall uses for its start position.
			Vector3 targetPos = m_PitcherZone.transform.position;
			targetPos.x += m_PitcherZone.GetComponent<UIButton>().width * 0.5f;
			targetPos.y += m_PitcherZone.GetComponent<UIButton>().height * -0.5f;
			m_PredictGroup.transform.position = targetPos;
			
			(m_SceneManager as HDLHitScene).ApplyPlayerDataToPredictGroup();
		
			AdjustPickerGroupforPitcher();
		}
	}
#endregion
	
	#region Initialize
	/// <summary>
	/// The three joystick callbacks forward straight to the scene, so the scene object must be an
	/// HDLHitScene whenever the stick fires.
	/// </summary>
	private void RJoystickOnPress(RJoyStick stick)
	{
		(m_SceneManager as HDLHitScene).RJoystickOnPress(stick);
	}
	
	private void RJoyStickOnRelease(RJoyStick stick)
	{
		(m_SceneManager as HDLHitScene).RJoyStickOnRelease(stick);
	}
	
	private void RJoyStickOnChange(RJoyStick stick)
	{
		(m_SceneManager as HDLHitScene).RJoyStickOnChange(stick);
	}
	
	/// <summary>
	/// Must run before Update or any setter: it stores the scene object, finds the UI objects by
	/// name, records unscaled sizes, builds the pitch button arrays, wires the right joystick,
	/// fills localized labels and finally calls AttachUI. A name with no active object gives null,
	/// and the next member access on it throws.
	/// </summary>
	public override bool Initialize(MonoBehaviourExtend manager, ClassObject obj)
	{
		m_SceneManager = obj;
		
		// 투구 게이지
		m_PitchPoint = GameObject.Find("PitchPoint");
		// Original sizes read here are the divisors for every later scale computation.
		m_pitchPointOrigWidth = m_PitchPoint.GetComponent<UIButton>().width;
		m_pitchPointOrigHeight = m_PitchPoint.GetComponent<UIButton>().height;
		
		m_PitchGauge = GameObject.Find("PitchGauge");
		m_pitchGaugeOrigWidth = m_PitchGauge.GetComponent<UIButton>().width;
		m_pitchGaugeOrigHeight = m_PitchGauge.GetComponent<UIButton>().height;
		
		m_PitchGaugeZone_Perfect = GameObject.Find("PitchGaugeZone_P");
		m_PitchGaugeZone_Good = GameObject.Find("PitchGaugeZone_G");
		m_PitchGaugeZone_Normal = GameObject.Find("PitchGaugeZone_N");
		m_pitchZoneOrigWidth = m_PitchGaugeZone_Normal.GetComponent<UIButton>().width;
		m_pitchZoneOrigHeight = m_PitchGaugeZone_Normal.GetComponent<UIButton>().height;
		
		UIAdjustTool adjustTool = new UIAdjustTool();
		adjustTool.LoadUIInfo();
		
		// 구종 선택 컨트롤
		m_PredictGroup = GameObject.Find("PredictGroup");
		
		// The position of each name is the pitch-slot and direction index used by PrecdictSelect
		// and SetActivePredictButton for both arrays.
		string[] pitchButtonNames = { "4FBButton", "CHGButton", "SLDButton", "CRVButton", "FRKButton", "SNKButton", "KNUButton", "2FBButton" };
		
		m_ControlObject = new GameObject[pitchButtonNames.Length];
		for(int i = 0; i < pitchButtonNames.Length; i++)
		{
			m_ControlObject[i] = GameObject.Find(pitchButtonNames[i]);
		}
		
		m_StickControlObject = new GameObject[pitchButtonNames.Length];
		for(int i = 0; i < pitchButtonNames.Length; i++)
		{
			m_StickControlObject[i] = GameObject.Find("Stick" + pitchButtonNames[i]);
		}
		// Stick copies are made non-interactive; they are only shown or hidden.
		for(int i = 0; i < m_StickControlObject.Length; i++)
		{
			m_StickControlObject[i].GetComponent<UIButton>().controlIsEnabled = false;
		}
		
		// 타자, 투수 피커
		m_PredictCourse = GameObject.Find("PredictCourse");
		m_HitIndicator = GameObject.Find("RedPicker");
		m_RedPicker2 = GameObject.Find("redPicker2");
		m_GuessBox = GameObject.Find("GuessBox");
		m_ContactExtBox = GameObject.Find("ContactExtBox");
		m_BallPosIndicator = GameObject.Find("BallPos");
		m_BallPicker = GameObject.Find("BallPicker");
		// GameObject.Find only returns active objects, so objects that start hidden are looked up
		// first and deactivated right after; putting a SetActive(false) before its Find would
		// leave the field null.
		m_FlyDisObj = GameObject.Find("FlyDist");
		m_FlyDisObj.SetActive(false);
		m_BatterZone = GameObject.Find("BatterSzone");
		m_StrikPicker = GameObject.Find("StrikePicker");
		m_StrikeGauge = GameObject.Find("StrikeGauge");
		
		m_UIHitGuage = GameObject.Find("HitGauge").GetComponent<UISlider>();
		m_UIBallType = GameObject.Find("BallType").GetComponent<UIButton>();
		m_UIBallSpeed = GameObject.Find("BallSpeed");
		m_UIBallBG = GameObject.Find("BallBG");
		
		m_LStick = GameObject.Find("LeftStick");
		m_RStick = GameObject.Find("RightStick");
		
		// 버튼
		m_BaseButtonGroup = GameObject.Find("BaseButton");
		m_1BButton = GameObject.Find("1BButton");
		m_2BButton = GameObject.Find("2BButton");
		m_3BButton = GameObject.Find("3BButton");
		m_HBButton = GameObject.Find("HBButton");
		m_BuntButton = GameObject.Find("BuntButton");
		m_GuessButton = GameObject.Find("GuessButton");
		m_GuessButton.SetActive(false);
		m_PerfectButton = GameObject.Find("PerfectButton");
		m_PerfectButton.SetActive(false);
		m_AutoContactButton = GameObject.Find("PlayAutoContactButton");
		m_AutoContactNotice = GameObject.Find("AutoContactNotice");
		
		m_RunButtonGroup = GameObject.Find("RunGroup");
		m_StealButtonGroup = GameObject.Find("StealGroup");
		m_StealRun2BButton = GameObject.Find("StealRun2BButton").GetComponent<UIStateToggleBtn>();
		m_StealRun3BButton = GameObject.Find("StealRun3BButton").GetComponent<UIStateToggleBtn>();
		m_StealRunHBButton = GameObject.Find("StealRunHBButton").GetComponent<UIStateToggleBtn>();
		m_AllBackButton = GameObject.Find("AllBackButton");
		m_AllRunButton = GameObject.Find("AllRunButton");
		m_AllRunBack = GameObject.Find("AllRunBack");
		
		// 선수 정보
		m_PlayerInfoGroup = GameObject.Find("UIPlayerInfo");
		m_PlayerInfo = GameObject.Find("PlayerInfoGroup");
		
		m_BatterLineUp = GameObject.Find("BatterNameLineUp");
		m_BatterName = GameObject.Find("BatterName");
		m_BatterYear = GameObject.Find("BatterYear");
		m_BatterGrade = GameObject.Find("BatterGrade");
		m_BatterGradeIcon = GameObject.Find("BatterGradeIcon");
		m_BatterCondition = GameObject.Find("BatterCondition");
		m_BatterContact = GameObject.Find("BatterContactText");
		m_BatterPower = GameObject.Find("BatterPowerText");
		m_BatterSpeed = GameObject.Find("BatterSpeedText");
		m_BatterConditionText = GameObject.Find("BatterConditionText");
		m_BatterContactProgress = GameObject.Find("BatterContactProgress");
		m_BatterSpeedProgress = GameObject.Find("BatterSpeedProgress");
		m_BatterPowerProgress = GameObject.Find("BatterPowerProgress");
		m_BatterContactBuffProgress = GameObject.Find("BatterContactBuffProgress");
		m_BatterSpeedBuffProgress = GameObject.Find("BatterSpeedBuffProgress");
		m_BatterPowerBuffProgress = GameObject.Find("BatterPowerBuffProgress");
		
		m_PitcherLineUp = GameObject.Find("PitcherNameLineUp");
		m_PitcherName = GameObject.Find("PitcherName");
		m_PitcherYear = GameObject.Find("PitcherYear");
		m_PitcherGrade = GameObject.Find("PitcherGrade");
		m_PitcherGradeIcon = GameObject.Find("PitcherGradeIcon");
		m_PitcherCondition = GameObject.Find("PitcherCondition");
		m_PitcherSpeed = GameObject.Find("PitcherSpeedText");
		m_PitcherControl = GameObject.Find("PitcherControlText");
		m_PitcherCount = GameObject.Find("PitcherCountText");
		m_PitcherConditionText = GameObject.Find("PitcherConditionText");
		m_PitcherSpeedProgress = GameObject.Find("PitcherSpeedProgress");
		m_PitcherControlProgress = GameObject.Find("PitcherControlProgress");
		m_PitcherSpeedBuffProgress = GameObject.Find("PitcherSpeedBuffProgress");
		m_PitcherControlBuffProgress = GameObject.Find("PitcherControlBuffProgress");
		
		// 결과 보드
		m_StrikeBoard = GameObject.Find("StrikeBoard");
		m_BallBoard = GameObject.Find("BallBoard");
		m_FourBallBoard = GameObject.Find("FourBallBoard");
		m_OutBoard = GameObject.Find("OutBoard");
		m_HomeRunBoard = GameObject.Find("HomeRunBoard");
		m_GrandSlamBoard = GameObject.Find("GrandSlamBoard");
		m_FoulBallBoard = GameObject.Find("FoulBallBoard");
		m_GroundTwoBaseBoard = GameObject.Find("GroundTwoBaseBoard");
		m_SafeBoard = GameObject.Find("SafeBoard");
		m_DeadBallBoard = GameObject.Find("DeadBallBoard");
		m_BatterChangeBoard = GameObject.Find("BatterChangeBoard");
		m_PitcherChangeBoard = GameObject.Find("PitcherChangeBoard");
		
		m_PitcherStaminaProgress = GameObject.Find("PitcherStaminaProgress").GetComponent<UIProgressBar>();
		
		m_BatterAVG = GameObject.Find("BatterAVG");
		m_BatterHit = GameObject.Find("BatterHit");
		m_BatterHomeRun = GameObject.Find("BatterHomeRun");
		m_BatterRBI = GameObject.Find("BatterRBI");
		
		m_PitcherStrikeOutCount = GameObject.Find("PitcherStrikeOutCount");
		m_PitcherInning = GameObject.Find("PitcherInning");
		m_PitcherRuns = GameObject.Find("PitcherRuns");
		m_PitcherERA = GameObject.Find("PitcherERA");
		
		// 투수 존
		m_PitchZoneGroup = GameObject.Find("PitchZoneGroup");
		m_PitcherZone = GameObject.Find("PictherSZone");
		m_ThrowPoint = GameObject.Find("ThrowPicker");
		m_UIPictherBallSpeed = GameObject.Find("PictherBallSpeed");
		m_UIPictherBallType = GameObject.Find("PictherBallType");
		m_UIPithcerBallBG = GameObject.Find("PictherBallBG");
		
		m_SecondCount = GameObject.Find("5SecondCount");
		m_SecondCount.SetActive(false);
		
		// 선수 기록
		m_UIPlayerRecord = GameObject.Find("UIPlayerRecord");
		m_PlayerRecordCardInfoPos = GameObject.Find("PlayerRecord_PlayerCardInfo_Pos");
		m_PlayerRecordCard = new PlayerCardDisplay();
		m_PlayerRecordCard.Initialize();
		m_PlayerRecordCard.SetActive(false);
		
		m_RecordTitle1 = GameObject.Find("RecordTitle1");
		m_RecordValue1 = GameObject.Find("RecordValue1");
		m_RecordTitle2 = GameObject.Find("RecordTitle2");
		m_RecordValue2 = GameObject.Find("RecordValue2");
		m_RecordTitle3 = GameObject.Find("RecordTitle3");
		m_RecordValue3 = GameObject.Find("RecordValue3");
		m_RecordTitle4 = GameObject.Find("RecordTitle4");
		m_RecordValue4 = GameObject.Find("RecordValue4");
		m_RecordTitle5 = GameObject.Find("RecordTitle5");
		m_RecordValue5 = GameObject.Find("RecordValue5");
		m_RecordTitle6 = GameObject.Find("RecordTitle6");
		m_RecordValue6 = GameObject.Find("RecordValue6");
		
		// 버프
		m_BuffButtonGroup = GameObject.Find("BuffButtonGroup");
		m_BatterBuffButtonGroup = GameObject.Find("BatterBuffGroup");
		m_BatterBuff1Button = GameObject.Find("BatterBuff1Button");
		m_BatterBuff2Button = GameObject.Find("BatterBuff2Button");
		m_BatterBuff3Button = GameObject.Find("BatterBuff3Button");
		m_BatterBuff4Button = GameObject.Find("BatterBuff4Button");
		m_BatterBuff1Cost = GameObject.Find("BatterBuff1Cost");
		m_BatterBuff2Cost = GameObject.Find("BatterBuff2Cost");
		m_BatterBuff3Cost = GameObject.Find("BatterBuff3Cost");
		m_BatterBuff4Cost = GameObject.Find("BatterBuff4Cost");
		m_PitcherBuffButtonGroup = GameObject.Find("PitcherBuffGroup");
		m_PitcherBuff1Button = GameObject.Find("PitcherBuff1Button");
		m_PitcherBuff2Button = GameObject.Find("PitcherBuff2Button");
		m_PitcherBuff3Button = GameObject.Find("PitcherBuff3Button");
		m_PitcherBuff4Button = GameObject.Find("PitcherBuff4Button");
		m_PitcherBuff1Cost = GameObject.Find("PitcherBuff1Cost");
		m_PitcherBuff2Cost = GameObject.Find("PitcherBuff2Cost");
		m_PitcherBuff3Cost = GameObject.Find("PitcherBuff3Cost");
		m_PitcherBuff4Cost = GameObject.Find("PitcherBuff4Cost");
		
		// 그룹
		m_HitGroup = GameObject.Find("UIHitGroup");
		m_PitchGroup = GameObject.Find("PitchGroup");
		m_PlayButtonGroup = GameObject.Find("UIPlayButton");
		m_ResultGroup = GameObject.Find("UIResult");
		m_StaticGroup = GameObject.Find("UIStatic");
		m_StickPredictGroup = GameObject.Find("StickPredictGroup");
		
		m_DirectRewardGroup = GameObject.Find("DirectRewardGroup");
		m_DirectReward_MissionText = GameObject.Find("DR_MissionTitle");
		m_DirectReward_RewardText = GameObject.Find("DR_RewardInfo");
		m_DirectRewardGroup.SetActive(false);
		
		// 오른쪽 스틱
		m_RjoyStick = new RJoyStick();
		// Finds the same RightStick and RightControl objects that AttachUI later reads for its own
		// GUITexture fields.
		m_RjoyStick.AttachStick(GameObject.Find("RightStick").GetComponent<GUITexture>(), GameObject.Find("RightControl").GetComponent<GUITexture>());
		m_RjoyStick.SetInputPressDelegate(new RJoyStick.JoystickEvent(RJoystickOnPress));
		m_RjoyStick.SetInputReleaseDelegate(new RJoyStick.JoystickEvent(RJoyStickOnRelease));
		m_RjoyStick.SetInputSelectChangeDelegate(new RJoyStick.JoystickEvent(RJoyStickOnChange));
		
		// Index order must match the eRSTICK_TYPE values, since both stick texture setters index
		// this array by the enum.
		string[] stickTextureNames = { "joystick_img", "btn_ready_active", "btn_swing_active", "btn_selectball_active", "btn_pitching_active", "btn_relay_active", "btn_skip_active" };
		m_RightStickTexture = new Texture[stickTextureNames.Length];
		for(int i = 0; i < stickTextureNames.Length; i++)
		{
			m_RightStickTexture[i] = Resources.Load("UITexture/" + stickTextureNames[i]) as Texture;
		}
		
		// Paths for condition 0..4 built as playercard_condition_<i>.
		m_ConditioinPath = new string[5];
		for(int i = 0; i < m_ConditioinPath.Length; i++)
		{
			m_ConditioinPath[i] = "UITexture/playercard_condition_" + i;
		}
		
		// 릴리즈 표시
		m_PitchRelease_Perfect = GameObject.Find("Release_Perfect");
		m_PitchRelease_Good = GameObject.Find("Release_Good");
		m_PitchRelease_Normal = GameObject.Find("Release_Normal");
		m_PitchRelease_Bad = GameObject.Find("Release_Bad");
		m_PerfectEffect = GameObject.Find("Release_Perfect_Effect");
		m_PerfectEffect.SetActive(false);
		
		m_PitchZone = GameObject.Find("PitchZone");
		// Captured once here; OnOnffPitchZone restores this position when the panel is shown.
		m_PitchZoneOrigPos = m_PitchZone.transform.position;
		m_PitchZoneBallList = new List<GameObject>();
		
		// UI 문자열 설정
		BCommonStringTBL pStringTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		
		// textNames and textIDs are parallel arrays paired by index, so both must keep the same
		// length and order; a name listed twice is assigned again later in the loop, so the later
		// ID's text wins.
		string[] textNames =
		{
			"GameMenuTitle", "PlayerChangeTitle", "AutoContactText", "BgSoundVolumeText",
			"EffectSoundVolumeText", "PushText", "VibrationText", "ConfigurationTitle",
			"GameResultInformation", "LosingPitcherTitle", "SavePitcherTitle", "WinningPitcherTitle",
			"ConfigurationButtonText", "GameMenuTitle", "MainMenuButtonText", "MenuReturnButtonText",
			"BatterContactTitleText", "BatterPowerTitleText", "BatterSpeedTitleText", "PitcherControlTitleText",
			"PitcherSpeedTitleText", "PlayerChangeTitle", "SubPlayerBatterTabText", "SubPlayerPitcherTabText",
			"AwayTodayRecordTitle", "ChanceAlarmButtonText", "HomeTodayRecordTitle", "InterventionButtonText1",
			"InterventionPopup_Desc", "InterventionPopup_Title", "TBCFastButtonText", "TBCNormalButtonText",
			"TBCPauseButtonText", "TBCSlowButtonText"
		};
		uint[] textIDs =
		{
			220469, 220470, 220564, 220565,
			220566, 220567, 220568, 220563,
			220683, 220189, 220684, 220685,
			220804, 220686, 220582, 220589,
			220693, 220694, 220695, 220696,
			220697, 220703, 220097, 220259,
			220704, 220705, 220704, 220707,
			220561, 220335, 220708, 220709,
			220710, 220711
		};
		for(int i = 0; i < textNames.Length; i++)
		{
			GameObject.Find(textNames[i]).GetComponent<SpriteText>().Text = pStringTbl.GetString(textIDs[i]);
		}
		
		// Same index pairing for button labels, with buttonIDs matching buttonNames one to one.
		string[] buttonNames =
		{
			"ConfigurationCancelButton", "ConfigurationOKButton",
			"Formation1Button", "Formation2Button", "Formation3Button", "Formation4Button", "Formation_Selected",
			"ChangeComplateButton", "InterventionPopup_Cancle", "InterventionPopup_OK"
		};
		uint[] buttonIDs =
		{
			220560, 220562,
			220688, 220689, 220690, 220691, 220692,
			220594, 220341, 220562
		};
		for(int i = 0; i < buttonNames.Length; i++)
		{
			GameObject.Find(buttonNames[i]).GetComponent<UIButton>().Text = pStringTbl.GetString(buttonIDs[i]);
		}
		
		// In network battle mode the main menu button is disabled and its label greyed.
		if(GlobalData.g_bNetworkBattleMode == true)
		{
			GameObject.Find("MainMenuButton").GetComponent<UIButton>().controlIsEnabled = false;
			GameObject.Find("MainMenuButtonText").GetComponent<SpriteText>().Color = Color.grey;
		}
		
		// 투구 방향 표시
		m_PitchDirGroup = GameObject.Find("PitchDirGroup");
		m_PitchDir = new GameObject[5];
		for(int i = 1; i <= 5; i++)
		{
			m_PitchDir[i - 1] = GameObject.Find("PitchDir_" + i);
		}
		
		// AttachUI sets LEVEL_MANAGER, so the help text initialization below must stay after this
		// call.
		AttachUI();
		
		m_HitResultRenderTimer = new CustomTimer();
		
		m_HelpText = new HelpTextManager();
		m_HelpText.Initialize(LEVEL_MANAGER);
		
		UICamera = GameObject.Find("UICamera");
		
		// Syncs the auto contact toggle with the stored config: toggle state 0 when tracking is
		// on, 1 when it is off.
		SetPlayAutoContactButton(GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_AutoTracking);
		
		m_StaminaTex = new Texture2D[3];
		for(int i = 0; i < m_StaminaTex.Length; i++)
		{
			m_StaminaTex[i] = Resources.Load("UITexture/PlayerInfo_stamina_" + i) as Texture2D;
		}
		
		m_StatTex = new Texture2D[6];
		for(int i = 0; i < m_StatTex.Length; i++)
		{
			m_StatTex[i] = Resources.Load("UITexture/PlayerInfo_ability_" + i) as Texture2D;
		}
		
		return true;
	}
	
	public override void Destroy()
	{
	}
	
	public void ClearHelpText()
	{
		m_HelpText.ClearDisplay();
	}
	
	public void DisableDisplayText(HELP_TEXT_TYPE eType, int nNumber)
	{
		m_HelpText.DisableDisplayText(eType, nNumber);
	}
	
	/// <summary>
	/// Clears first, so only the newly requested texts are displayed.
	/// </summary>
	public void DisplayHelpText(HELP_TEXT_TYPE[] eType, int nNumber)
	{
		m_HelpText.ClearDisplay();
		m_HelpText.DisplayText(eType, nNumber);
	}
	
	public bool IsBuntButton(GameObject go)
	{
		return go == m_BuntButton;
	}
	
	public void ShowStickGroup(bool bShow)
	{
		m_StickBackBoard.gameObject.SetActive(bShow);
		m_RightStickBackBoard.gameObject.SetActive(bShow);
	}
	
	public void SetAvtivePlayButtonGroup(bool bShow)
	{
		m_PlayButtonGroup.SetActive(bShow);
	}
	
	public void SetActiveHitGroup(bool bShow)
	{
		m_HitGroup.SetActive(bShow);
	}
	
	public void SetActivePitchZoneGroup(bool bShow)
	{
		m_PitchZoneGroup.SetActive(bShow);
	}
	
	public void SetActiveUIResultGroup(bool bShow)
	{
		m_ResultGroup.SetActive(bShow);
	}
	
	/// <summary>
	/// Toggles every gameplay group together; the pitch group goes through ShowPitchGroup so the
	/// pitch point and gauge zones follow it.
	/// </summary>
	public void ShowGameUI(bool bShow)
	{
		ShowStickGroup(bShow);
		ShowPitchGroup(bShow);
		m_HitGroup.SetActive(bShow);
		m_PitchZoneGroup.SetActive(bShow);
		m_ResultGroup.SetActive(bShow);
		m_StaticGroup.SetActive(bShow);
		m_StickPredictGroup.SetActive(bShow);
		ShowBatterAdmission(bShow);
		SetAvtivePlayButtonGroup(bShow);
		ShowBuffButtonGroup(bShow);
		ShowBaseRunButton(bShow);
		ShowBaseStealButton(bShow);
		ShowBuntButton(bShow);
		ShowAutoContactButton(bShow);
		ShowGuessButton(bShow);
		ShowBaseButton(bShow);
		ShowAllBaseRunButton(bShow);
		ShowPlayerInfoGroup(bShow);
		ShowPredictGroup(bShow);
	}
	
	public void ShowBuffButtonGroup(bool bShow)
	{
		m_BuffButtonGroup.SetActive(bShow);
	}
	
	/// <summary>
	/// Only one of the two buff groups is visible at a time: batter buffs when attacking, pitcher
	/// buffs when defending.
	/// </summary>
	public void SetAttackBuffButtonGroup()
	{
		m_BatterBuffButtonGroup.SetActive(true);
		m_PitcherBuffButtonGroup.SetActive(false);
	}
	
	public void SetDefenceBuffButtonGroup()
	{
		m_BatterBuffButtonGroup.SetActive(false);
		m_PitcherBuffButtonGroup.SetActive(true);
	}
	
	/// <summary>
	/// A used buff disables its button. Contact, power, speed and runner speed map to batter
	/// buttons 1..4, and pitcher speed, control, spirit and defender stat map to pitcher buttons
	/// 1..4; other types change nothing.
	/// </summary>
	public void ShowBuffUseIcon(eBUFF_TYPE type, bool use)
	{
		switch(type)
		{
			case eBUFF_TYPE.eBT_BATTER_CONTACT:
				m_BatterBuff1Button.GetComponent<UIButton>().controlIsEnabled = !use;
				break;
			case eBUFF_TYPE.eBT_BATTER_POWER:
				m_BatterBuff2Button.GetComponent<UIButton>().controlIsEnabled = !use;
				break;
			case eBUFF_TYPE.eBT_BATTER_SPEED:
				m_BatterBuff3Button.GetComponent<UIButton>().controlIsEnabled = !use;
				break;
			case eBUFF_TYPE.eBT_RUNNER_SPEED:
				m_BatterBuff4Button.GetComponent<UIButton>().controlIsEnabled = !use;
				break;
			case eBUFF_TYPE.eBT_PITCHER_SPEED:
				m_PitcherBuff1Button.GetComponent<UIButton>().controlIsEnabled = !use;
				break;
			case eBUFF_TYPE.eBT_PITCHER_CONTROL:
				m_PitcherBuff2Button.GetComponent<UIButton>().controlIsEnabled = !use;
				break;
			case eBUFF_TYPE.eBT_PITCHER_SPIRIT:
				m_PitcherBuff3Button.GetComponent<UIButton>().controlIsEnabled = !use;
				break;
			case eBUFF_TYPE.eBT_DEFENDER_STAT:
				m_PitcherBuff4Button.GetComponent<UIButton>().controlIsEnabled = !use;
				break;
		}
	}
	
	/// <summary>
	/// Same type-to-slot mapping as ShowBuffUseIcon, writing the star cost into the label.
	/// </summary>
	public void SetBuffCost(eBUFF_TYPE type, int star)
	{
		switch(type)
		{
			case eBUFF_TYPE.eBT_BATTER_CONTACT:
				m_BatterBuff1Cost.GetComponent<SpriteText>().Text = star.ToString();
				break;
			case eBUFF_TYPE.eBT_BATTER_POWER:
				m_BatterBuff2Cost.GetComponent<SpriteText>().Text = star.ToString();
				break;
			case eBUFF_TYPE.eBT_BATTER_SPEED:
				m_BatterBuff3Cost.GetComponent<SpriteText>().Text = star.ToString();
				break;
			case eBUFF_TYPE.eBT_RUNNER_SPEED:
				m_BatterBuff4Cost.GetComponent<SpriteText>().Text = star.ToString();
				break;
			case eBUFF_TYPE.eBT_PITCHER_SPEED:
				m_PitcherBuff1Cost.GetComponent<SpriteText>().Text = star.ToString();
				break;
			case eBUFF_TYPE.eBT_PITCHER_CONTROL:
				m_PitcherBuff2Cost.GetComponent<SpriteText>().Text = star.ToString();
				break;
			case eBUFF_TYPE.eBT_PITCHER_SPIRIT:
				m_PitcherBuff3Cost.GetComponent<SpriteText>().Text = star.ToString();
				break;
			case eBUFF_TYPE.eBT_DEFENDER_STAT:
				m_PitcherBuff4Cost.GetComponent<SpriteText>().Text = star.ToString();
				break;
		}
	}
	
	public void ShowStaticGroup(bool bShow)
	{
	}
	
	/// <summary>
	/// The left knob takes its texture from the same array as the right stick; only the
	/// pitching-select type shows the stick pitch-button group.
	/// </summary>
	public void SetLStickTexture(eRSTICK_TYPE rsType)
	{
		m_Stick.texture = m_RightStickTexture[(int)rsType];
		if(rsType == eRSTICK_TYPE.eRT_PITCHING_SELECT)
		{
			m_StickPredictGroup.SetActive(true);
		}
		else
		{
			m_StickPredictGroup.SetActive(false);
		}
	}
	
	public void SetRStickTexture(eRSTICK_TYPE rsType)
	{
		m_RightStick.texture = m_RightStickTexture[(int)rsType];
	}
	
	public void SetShowCount(bool bShow)
	{
	}
	
	/// <summary>
	/// Loads ready_count_&lt;count&gt;_mat; Resources.Load returns null when no such material
	/// exists, and that null is what SetMaterial receives.
	/// </summary>
	public void SetCount(int count)
	{
		string materialPath = "UITexture/Materials/ready_count_" + count + "_mat";
		Material countMaterial = Resources.Load(materialPath) as Material;
		m_SecondCount.GetComponent<UIButton>().SetMaterial(countMaterial);
	}
	#endregion
	
	#region Progress
	public void SetActiveStrikePicker(bool bActive)
	{
		m_StrikPicker.SetActive(bActive);
	}
	
	public void SetStrikePickerPosition(Vector3 Pos)
	{
		m_StrikPicker.transform.position = new Vector3(Pos.x, Pos.y, m_StrikePickerZPos);
	}
	
	/// <summary>
	/// Starts the gauge at scale 0.1 with z scale 0; UpdateStrikeGauge sets the scale from there.
	/// </summary>
	private void SetStrikeScaleReset()
	{
		m_StrikeGauge.transform.localScale = new Vector3(0.1f, 0.1f, 0.0f);
	}
	
	
	public void SetActiveStrikeGauge(bool bActive)
	{
		m_StrikeGauge.SetActive(bActive);
		if(bActive == true)
		{
			SetStrikeScaleReset();
		}
	}

	/// <summary>
	/// Also sets the perfect flag and a 0.2 second deadline, after which Update hides the gauge;
	/// Update never clears the flag, only SetPerfect does.
	/// </summary>
	public void SetActiveStrikeGaugePerfect(bool bActive)
	{
		m_StrikeGauge.SetActive(bActive);
		if(bActive == true)
		{
			m_fStrickPerfectShowTime = Time.time + 0.2f;
			SetPerfect(true);
			SetStrikeScaleReset();
		}			
	}
	
	public void SetStrikeGaugePosition(Vector3 pos)
	{
		// 스트라이크 게이지는 액면그대로의 클라이언트에 대한 게임월드 좌표로 위치를 셋팅.
		m_StrikeGauge.transform.position = new Vector3(pos.x, pos.y, m_StrikeGaugeZPos);
	}
	
	public void SetPerfect(bool bPerfect)
	{
		m_bPerfect = bPerfect;
	}
	
	public bool GetPerfect()
	{
		return m_bPerfect;
	}
	
	/// <summary>
	/// The auto contact notice shows only when the stick is shown, the mode is batter and the auto
	/// contact toggle is in state 0.
	/// </summary>
	public void SetActiveLStick(bool bActive)
	{
		GameUI.ShowControl(m_LStick, bActive);
        bool bNoticeActive = false;
	    HDLHitScene hitScene = m_SceneManager as HDLHitScene;
		if(bActive && hitScene.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER && GetPlayAutoContactButton())
            bNoticeActive = true;
        m_AutoContactNotice.SetActive(bNoticeActive);
	}
	
	public Vector3 GetPitchIndicatorPos()
	{
		return m_PitchIndicatorPos;
	}
	
	public void SetActiveRStick(bool bActive)
	{
		GameUI.ShowControl(m_RStick, bActive);
	}
	
	public void ShowPitchGroup(bool bShow)
	{
		m_PitchGroup.SetActive(bShow);
		SetActivePitchPoint(bShow);
		SetActivePitchGauge(bShow);
	}
	
	/// <summary>
	/// Turn 0 hides the direction group; turns 1..8 rotate it about z starting at 0 and decreasing
	/// by 45 degrees per step, so 2 is 315 and 8 is 45. Turn values above 8 keep the group visible
	/// with its previous rotation. The first Count of the five markers are shown, so any Count of 5
	/// or more shows all.
	/// </summary>
	public void SetPitchTurnAndCount(byte Turn, byte Count)
	{
		m_PitchDirGroup.SetActive(true);
		switch(Turn)
		{
			case 0 :
				m_PitchDirGroup.SetActive(false);
				break;
			case 1 :
				m_PitchDirGroup.transform.localRotation = Quaternion.Euler(0f,0f,0f);
				break;
			case 2 :
				m_PitchDirGroup.transform.localRotation = Quaternion.Euler(0f,0f,315f);
				break;
			case 3 :
				m_PitchDirGroup.transform.localRotation = Quaternion.Euler(0f,0f,270f);
				break;
			case 4 :
				m_PitchDirGroup.transform.localRotation = Quaternion.Euler(0f,0f,225f);
				break;
			case 5 :
				m_PitchDirGroup.transform.localRotation = Quaternion.Euler(0f,0f,180f);
				break;
			case 6 :
				m_PitchDirGroup.transform.localRotation = Quaternion.Euler(0f,0f,135f);
				break;
			case 7 :
				m_PitchDirGroup.transform.localRotation = Quaternion.Euler(0f,0f,90f);
				break;
			case 8 :
				m_PitchDirGroup.transform.localRotation = Quaternion.Euler(0f,0f,45f);
				break;
		}
		
		for(int i=0; i<5; i++)
		{
			if(Count > i)
			{
				m_PitchDir[i].SetActive(true);
			}
			else
			{
				m_PitchDir[i].SetActive(false);
			}
		}
	}
	
	public void SetActivePitchPoint(bool bActive)
	{
		m_PitchPoint.SetActive(bActive);
	}
	
	public void SetActivePitchGauge(bool bActive)
	{
		m_PitchGauge.SetActive(bActive);
		m_PitchGaugeZone_Perfect.SetActive(bActive);
		m_PitchGaugeZone_Good.SetActive(bActive);
		m_PitchGaugeZone_Normal.SetActive(bActive);
	}
	
	public void SetActiveBallIndicator(bool bActive)
	{
		m_BallPicker.SetActive(bActive);
	}
	
	public void SetBallIndicatorPos(Vector3 Pos)
	{
		m_BallPicker.transform.position = Pos;
	}
    
    public void ShowAllBaseRunButton(bool bShow)
    {
        GameUI.ShowControl(m_AllBackButton, bShow);
        GameUI.ShowControl(m_AllRunButton, bShow);
		GameUI.ShowControl(m_AllRunBack, bShow);
    }
	
	public void ShowBaseRunButton(bool bShow)
	{
		m_RunButtonGroup.SetActive(bShow);
	}
	
	public void ShowBaseStealButton(bool bShow)
	{
		m_StealButtonGroup.SetActive(bShow);
	}
	
	public void SetDefaultStealBaseButton()
	{
		m_StealRun2BButton.SetToggleState(1);
		m_StealRun3BButton.SetToggleState(1);
		m_StealRunHBButton.SetToggleState(1);
	}
	
	public void SetEnableStealRun2BaseButton(bool bEnable)
	{
		m_StealRun2BButton.GetComponent<UIStateToggleBtn>().controlIsEnabled = bEnable;
	}
	
	public void SetEnableStealRun3BaseButton(bool bEnable)
	{
		m_StealRun3BButton.GetComponent<UIStateToggleBtn>().controlIsEnabled = bEnable;
	}
	
	public void SetEnableStealRunHBaseButton(bool bEnable)
	{
		m_StealRunHBButton.GetComponent<UIStateToggleBtn>().controlIsEnabled = bEnable;
	}
	
	public void ShowBaseButton(bool bShow)
	{
		m_BaseButtonGroup.SetActive(bShow);
	}
	
	/// <summary>
	/// Also covers the bunt and guess buttons, so it toggles six controls.
	/// </summary>
	public void SetEnableAllBaseButton(bool bEnable)
	{
		SetEnable1BaseButton(bEnable);
		SetEnable2BaseButton(bEnable);
		SetEnable3BaseButton(bEnable);
		SetEnableHBaseButton(bEnable);
		SetEnableBuntButton(bEnable);
		SetEnableGuessButton(bEnable);
	}
	
	public void SetEnable1BaseButton(bool bEnable)
	{
		m_1BButton.GetComponent<UIButton>().controlIsEnabled = bEnable;		
	}
	
	public void SetEnable2BaseButton(bool bEnable)
	{
		m_2BButton.GetComponent<UIButton>().controlIsEnabled = bEnable;
	}
	
	public void SetEnable3BaseButton(bool bEnable)
	{
		m_3BButton.GetComponent<UIButton>().controlIsEnabled = bEnable;
	}
	
	public void SetEnableHBaseButton(bool bEnable)
	{
		m_HBButton.GetComponent<UIButton>().controlIsEnabled = bEnable;		
	}
	
	public void ShowBuntButton(bool bShow)
	{
		m_BuntButton.SetActive(bShow);
	}
	
	public void ShowAutoContactButton(bool bShow)
	{
		m_AutoContactButton.SetActive(bShow);
	}
	
	public void SetEnableBuntButton(bool bEnable)
	{
		m_BuntButton.GetComponent<UIButton>().controlIsEnabled = bEnable;
	}
	
	public void SetEnableGuessButton(bool bEnable)
	{
	}
	
	public void ShowGuessButton(bool bShow)
	{
	}
	
	public int GetGuessBtnStateNum()
	{
		return m_GuessButton.GetComponent<UIStateToggleBtn>().StateNum;
	}
	
	public void SetGuessBtnState(int iState)
	{
	}
	
	/// <summary>
	/// When shown, the button is enabled only if the current pitcher can use the winning shot.
	/// </summary>
	public void ShowPerfectButton(bool bShow)
	{
		m_PerfectButton.SetActive(bShow);
		if(bShow == true)
		{
			HDLHitScene hitScene = m_SceneManager as HDLHitScene;
			bool _winningAble = hitScene.m_PlayerPitcher.IsEnableWinningShot();
			SetEnablePerfectButton(_winningAble);
		}
	}
	
	public void SetEnablePerfectButton(bool bEnable)
	{
		m_PerfectButton.GetComponent<UIStateToggleBtn>().controlIsEnabled = bEnable;
	}
	
	public int GetPerfectBtnStateNum()
	{
		return m_PerfectButton.GetComponent<UIStateToggleBtn>().StateNum;
	}
	
	public void SetPerfectBtnState(int iState)
	{
		m_PerfectButton.GetComponent<UIStateToggleBtn>().SetToggleState(iState);
	}
	
	public void ShowPlayerInfoGroup(bool bShow)
	{
		m_PlayerInfoGroup.SetActive(bShow);
	}
	
	public void ShowBatterAdmission(bool bShow)
	{
		m_UIPlayerRecord.SetActive(bShow);
		m_PlayerRecordCard.SetActive(bShow);
	}
	
	/// <summary>
	/// Batter and pitcher admission share one record panel and card display.
	/// </summary>
	public void ShowPitcherAdmission(bool bShow)
	{
		m_UIPlayerRecord.SetActive(bShow);
		m_PlayerRecordCard.SetActive(bShow);
	}

	/// <summary>
	/// The card is drawn first and then moved to the anchor object's position.
	/// </summary>
	public void DisplayPlayerRecordCard(PlayerCard cardinfo)
	{
		m_PlayerRecordCard.DisplayPlayerCard(cardinfo);
		m_PlayerRecordCard.AdjustPos(m_PlayerRecordCardInfoPos.transform.position);
	}
	
	/// <summary>
	/// Fills six title and value pairs from the card's total record; AVG uses three decimals, so
	/// 0.3 shows as 0.300.
	/// </summary>
	public void SetBatterRecord(PlayerCard cardData)
	{
		BCommonStringTBL pStringTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		
		m_RecordTitle1.GetComponent<SpriteText>().Text = pStringTbl.GetString(220044u);//AB
		m_RecordTitle2.GetComponent<SpriteText>().Text = pStringTbl.GetString(220045u);//AVG
		m_RecordTitle3.GetComponent<SpriteText>().Text = pStringTbl.GetString(220046u);//HIT
		m_RecordTitle4.GetComponent<SpriteText>().Text = pStringTbl.GetString(220047u);//RBI
		m_RecordTitle5.GetComponent<SpriteText>().Text = pStringTbl.GetString(220048u);//HOMERUN
		m_RecordTitle6.GetComponent<SpriteText>().Text = pStringTbl.GetString(220049u);//BR
		
		m_RecordValue1.GetComponent<SpriteText>().Text = cardData.GetTotalRecord().GetAB().ToString();//타석
		m_RecordValue2.GetComponent<SpriteText>().Text = string.Format("{0:F3}", cardData.GetTotalRecord().GetAVG());//타율
		m_RecordValue3.GetComponent<SpriteText>().Text = cardData.GetTotalRecord().GetHits().ToString();//안타
		m_RecordValue4.GetComponent<SpriteText>().Text = cardData.GetTotalRecordValue(PLAYERCARD_RECORD.RBI).ToString();//타점
		m_RecordValue5.GetComponent<SpriteText>().Text = cardData.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN).ToString();//홈런
		m_RecordValue6.GetComponent<SpriteText>().Text = cardData.GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS).ToString();//도루성공
	}
	
	/// <summary>
	/// Same layout filled from the base info record values instead of a card's totals.
	/// </summary>
	public void SetBatterRecord(BPlayerCardBaseInfo baseInfo)
	{
		BCommonStringTBL pStringTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		
		m_RecordTitle1.GetComponent<SpriteText>().Text = pStringTbl.GetString(220044u);//AB
		m_RecordTitle2.GetComponent<SpriteText>().Text = pStringTbl.GetString(220045u);//AVG
		m_RecordTitle3.GetComponent<SpriteText>().Text = pStringTbl.GetString(220046u);//HIT
		m_RecordTitle4.GetComponent<SpriteText>().Text = pStringTbl.GetString(220047u);//RBI
		m_RecordTitle5.GetComponent<SpriteText>().Text = pStringTbl.GetString(220048u);//HOMERUN
		m_RecordTitle6.GetComponent<SpriteText>().Text = pStringTbl.GetString(220049u);//BR
		
		m_RecordValue1.GetComponent<SpriteText>().Text = baseInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.AB).ToString();//타석
		m_RecordValue2.GetComponent<SpriteText>().Text = string.Format("{0:F3}", baseInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.AVG));//타율
		m_RecordValue3.GetComponent<SpriteText>().Text = baseInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.HIT).ToString();//안타
		m_RecordValue4.GetComponent<SpriteText>().Text = baseInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.RBI).ToString();//타점
		m_RecordValue5.GetComponent<SpriteText>().Text = baseInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.HOMERUN).ToString();//홈런
		m_RecordValue6.GetComponent<SpriteText>().Text = baseInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.SB).ToString();//도루성공
	}
	
	/// <summary>
	/// Innings pitched come from the total outs: three outs make one inning and leftovers become
	/// thirds, so 20 outs show 6 2/3 and 18 show 6. ERA uses two decimals.
	/// </summary>
	public void SetPitcherRecord(PlayerCard cardData)
	{
		BCommonStringTBL pStringTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		
		m_RecordTitle1.GetComponent<SpriteText>().Text = pStringTbl.GetString(220038u);//평균자책점
		m_RecordTitle2.GetComponent<SpriteText>().Text = pStringTbl.GetString(220039u);//이닝수
		m_RecordTitle3.GetComponent<SpriteText>().Text = pStringTbl.GetString(220040u);//승
		m_RecordTitle4.GetComponent<SpriteText>().Text = pStringTbl.GetString(220041u);//패
		m_RecordTitle5.GetComponent<SpriteText>().Text = pStringTbl.GetString(220042u);//세이브
		m_RecordTitle6.GetComponent<SpriteText>().Text = pStringTbl.GetString(220067u);//삼진
		
		m_RecordValue1.GetComponent<SpriteText>().Text = string.Format("{0:F2}", cardData.GetTotalRecord().GetERA());//방어율
		m_RecordValue3.GetComponent<SpriteText>().Text = cardData.GetTotalRecordValue(PLAYERCARD_RECORD.WIN).ToString();//승
		m_RecordValue4.GetComponent<SpriteText>().Text = cardData.GetTotalRecordValue(PLAYERCARD_RECORD.LOSE).ToString();//패
		m_RecordValue5.GetComponent<SpriteText>().Text = cardData.GetTotalRecordValue(PLAYERCARD_RECORD.SAVE).ToString();//세이브
		m_RecordValue6.GetComponent<SpriteText>().Text = cardData.GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS).ToString();//탈삼진
		
		int Outs = cardData.GetTotalRecordValue(PLAYERCARD_RECORD.OUTS);
		int innings = Outs / 3;
		int outCount = Outs % 3;
		if (outCount == 0)
		{
			m_RecordValue2.GetComponent<SpriteText>().Text = string.Format("{0}", innings);//이닝
		}
		else
		{
			m_RecordValue2.GetComponent<SpriteText>().Text = string.Format("{0} {1}/3", innings, outCount);//이닝
		}
	}
	
	/// <summary>
	/// Same layout and innings formatting filled from the base info record values.
	/// </summary>
	public void SetPitcherRecord(BPlayerCardBaseInfo baseInfo)
	{
		BCommonStringTBL pStringTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		
		m_RecordTitle1.GetComponent<SpriteText>().Text = pStringTbl.GetString(220038u);//평균자책점
		m_RecordTitle2.GetComponent<SpriteText>().Text = pStringTbl.GetString(220039u);//이닝수
		m_RecordTitle3.GetComponent<SpriteText>().Text = pStringTbl.GetString(220040u);//승
		m_RecordTitle4.GetComponent<SpriteText>().Text = pStringTbl.GetString(220041u);//패
		m_RecordTitle5.GetComponent<SpriteText>().Text = pStringTbl.GetString(220042u);//세이브
		m_RecordTitle6.GetComponent<SpriteText>().Text = pStringTbl.GetString(220067u);//삼진
		
		m_RecordValue1.GetComponent<SpriteText>().Text = string.Format("{0:F2}", baseInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.ERA));//방어율
		m_RecordValue3.GetComponent<SpriteText>().Text = baseInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.WIN).ToString();//승
		m_RecordValue4.GetComponent<SpriteText>().Text = baseInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.LOSE).ToString();//패
		m_RecordValue5.GetComponent<SpriteText>().Text = baseInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.SAVE).ToString();//세이브
		m_RecordValue6.GetComponent<SpriteText>().Text = baseInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.SO).ToString();//탈삼진
		
		int Outs = (int)baseInfo.GetPlayerBaseRecord(BPlayer_BaseRecord.OUT);
		int innings = Outs / 3;
		int outCount = Outs % 3;
		if(outCount == 0)
		{
			m_RecordValue2.GetComponent<SpriteText>().Text = string.Format("{0}", innings);//이닝
		}
		else
		{
			m_RecordValue2.GetComponent<SpriteText>().Text = string.Format("{0} {1}/3", innings, outCount);//이닝
		}
	}
	
	
	public void SetPlayerStatText(GameObject go, int stat)
	{
		go.GetComponent<SpriteText>().Text = stat.ToString();
	}
	
	/// <summary>
	/// Fills the batter panel: grade icon and tint by card kind, year with its first two characters
	/// dropped, contact from the side matching the pitcher's hand, and the condition percent. Text
	/// fields show the current stats, while the base bars show the original stats and the overlay
	/// bars the current ones, each as value / 100.
	/// </summary>
	public void SetBatterInfoText(int LineUp, AISimulationPlayer player, bool pitcherLHand)
	{
		string textureName = Utility.GetPlayerCardKindFile((PLAYERCARD_KIND)player.GetPlayerCardBaseInfo().GetKind());
		m_BatterGradeIcon.GetComponent<UIButton>().SetTexture((Texture2D)Resources.Load(textureName));
		Color kind_color = Utility.GetPlayerCardKindColor((PLAYERCARD_KIND)player.GetPlayerCardBaseInfo().GetKind());
		
		m_BatterLineUp.GetComponent<SpriteText>().Text = LineUp.ToString();
		
		m_BatterName.GetComponent<SpriteText>().SetColor(kind_color);
		m_BatterName.GetComponent<SpriteText>().Text = player.GetPlayerCardBaseInfo().GetName();
		
		m_BatterGrade.GetComponent<SpriteText>().SetColor(kind_color);
		m_BatterGrade.GetComponent<SpriteText>().Text = player.GetPlayerCardBaseInfo().GetGrade().ToString();
		m_BatterCondition.GetComponent<UIButton>().SetTexture((Texture2D)Resources.Load(m_ConditioinPath[player.GetPlayerCardInfo().GetGameCondition()]));				
		m_BatterYear.GetComponent<SpriteText>().SetColor(kind_color);
		m_BatterYear.GetComponent<SpriteText>().Text = player.GetPlayerCardBaseInfo().GetYear().ToString().Substring(2); // 2012 -> 12
		
		int Contact = 0;
		int OrigContact = 0;
		if(pitcherLHand == true)
		{
			Contact = (int)player.BatterContactL();
			OrigContact = (int)player.BatterOrigContactL();
		}
		else
		{
			Contact = (int)player.BatterContactR();
			OrigContact = (int)player.BatterOrigContactR();
			
		}
		
		int Power = (int)player.BatterPower();
		int Speed = (int)player.CommonSpeed(AIPLAYER_ROLE.eAPR_HITTER);
		
		int OrigPower = (int)player.BatterOrigPower();
		int OrigSpeed = (int)player.CommonOrigSpeed(AIPLAYER_ROLE.eAPR_HITTER);
		
		SetPlayerStatText(m_BatterContact, Contact);
		SetPlayerStatText(m_BatterPower, Power);
		SetPlayerStatText(m_BatterSpeed, Speed);
		
		//컨디션에 의한 스탯 변화값
		float bValue = 0;
		switch(player.GetPlayerCardInfo().GetGameCondition())
		{
		case 0:
			{
				bValue = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_WORST);
				break;
			}
		case 1:
			{
				bValue = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_BAD);
				break;
			}
		case 2:
			{
				bValue = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_NORMAL);
				break;
			}
		case 3:
			{
				bValue = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_GOOD);
				break;
			}
		case 4:
			{
				bValue = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_BEST);
				break;
			}
		}
		// The condition multiplier from config becomes a signed percent: 1.05 gives +5%, 0.9 gives
		// -10% and 1.0 gives +0%; negative values carry their own minus sign.
		bValue -= 1f;
		bValue *= 100f;
		int intbValue = Mathf.RoundToInt(bValue);
		m_BatterConditionText.GetComponent<SpriteText>().Text = (intbValue >= 0 ? "+" : "") + intbValue + "%";
		
		// 스탯 UI에 버프 등이 없는 기초수치를 넣는다
		SetStatProgress(((float)OrigContact) / 100f, m_BatterContactProgress.GetComponent<UIProgressBar>());
		SetStatProgress(((float)OrigPower) / 100f, m_BatterPowerProgress.GetComponent<UIProgressBar>());
		SetStatProgress(((float)OrigSpeed) / 100f, m_BatterSpeedProgress.GetComponent<UIProgressBar>());
		
		SetBuffStatProgress(((float)Contact) / 100f, m_BatterContactBuffProgress.GetComponent<UIProgressBar>());
		SetBuffStatProgress(((float)Power) / 100f, m_BatterPowerBuffProgress.GetComponent<UIProgressBar>());
		SetBuffStatProgress(((float)Speed) / 100f, m_BatterSpeedBuffProgress.GetComponent<UIProgressBar>());
	}
	
	/// <summary>
	/// Same panel layout for the pitcher, with the position short name in place of a lineup number,
	/// today's pitch count, and speed and control bars.
	/// </summary>
	public void SetPitcherInfoText(int BackNum, AISimulationPlayer player)
	{
		string textureName = Utility.GetPlayerCardKindFile((PLAYERCARD_KIND)player.GetPlayerCardBaseInfo().GetKind());
		m_PitcherGradeIcon.GetComponent<UIButton>().SetTexture((Texture2D)Resources.Load(textureName));
		Color kind_color = Utility.GetPlayerCardKindColor((PLAYERCARD_KIND)player.GetPlayerCardBaseInfo().GetKind());
		
		m_PitcherLineUp.GetComponent<SpriteText>().Text = Utility.GetCardPositionCompactName((int)player.GetPlayerCardBaseInfo().GetSubPosition());
		
		m_PitcherName.GetComponent<SpriteText>().SetColor(kind_color);
		m_PitcherName.GetComponent<SpriteText>().Text = player.GetPlayerCardBaseInfo().GetName();
		
		m_PitcherGrade.GetComponent<SpriteText>().SetColor(kind_color);
		m_PitcherGrade.GetComponent<SpriteText>().Text = player.GetPlayerCardBaseInfo().GetGrade().ToString();
		m_PitcherCondition.GetComponent<UIButton>().SetTexture((Texture2D)Resources.Load(m_ConditioinPath[player.GetPlayerCardInfo().GetGameCondition()]));				
		m_PitcherYear.GetComponent<SpriteText>().SetColor(kind_color);
		m_PitcherYear.GetComponent<SpriteText>().Text = player.GetPlayerCardBaseInfo().GetYear().ToString().Substring(2); // 2012 -> 12
		
		int Speed = (int)player.PitcherSpeed();
		int Control = (int)player.PitcherControl();
		
		int OrigSpeed = (int)player.PitcherOrigSpeed();
		int OrigControl = (int)player.PitcherOrigControl();
		
		SetPlayerStatText(m_PitcherSpeed, Speed);
		SetPlayerStatText(m_PitcherControl, Control);
		
		// 스탯 UI에 버프 등이 없는 기초수치를 넣는다
		SetStatProgress(((float)OrigSpeed) / 100f, m_PitcherSpeedProgress.GetComponent<UIProgressBar>());
		SetStatProgress(((float)OrigControl) / 100f, m_PitcherControlProgress.GetComponent<UIProgressBar>());
		
		
		SetBuffStatProgress(((float)Speed) / 100f, m_PitcherSpeedBuffProgress.GetComponent<UIProgressBar>());
		SetBuffStatProgress(((float)Control) / 100f, m_PitcherControlBuffProgress.GetComponent<UIProgressBar>());
		
		m_PitcherCount.GetComponent<SpriteText>().Text = player.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.PITCHCOUNT).ToString();
		
		float fValue = 0;
		switch(player.GetPlayerCardInfo().GetGameCondition())
		{
		case 0:
			{
				fValue = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_WORST);
				break;
			}
		case 1:
			{
				fValue = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_BAD);
				break;
			}
		case 2:
			{
				fValue = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_NORMAL);
				break;
			}
		case 3:
			{
				fValue = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_GOOD);
				break;
			}
		case 4:
			{
				fValue = GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_CONDITION_EFFECT_BEST);
				break;
			}
		}
		
		// Same conversion as the batter panel: 1.1 becomes +10%, 0.8 becomes -20%.
		fValue -= 1f;
		fValue *= 100f;
		
		int intbValue = Mathf.RoundToInt(fValue);
		
		m_PitcherConditionText.GetComponent<SpriteText>().Text = (intbValue >= 0 ? "+" : "") + intbValue + "%";
	}
	
	/// <summary>
	/// Value holds the unfilled fraction, as in SetStatProgress, so a stat of 0.7 sets 0.3; the
	/// empty sprite gets the separate buff texture.
	/// </summary>
	public void SetBuffStatProgress(float fValue, UIProgressBar Control)
	{
		Control.Value = 1f - fValue;
		Control.emptySprite.SetTexture((Texture2D)Resources.Load("UITexture/PlayerInfo_stamina_buf"));	// 버프 게이지 형식이 다르므로 따로 만들어 준다
	}
	
	/// <summary>
	/// Texture tier by thresholds: above 0.9 uses index 0, above 0.8 index 1, and so on down to 0.5
	/// or less at index 5; 0.85 and exactly 0.9 both use index 1.
	/// </summary>
	public void SetStatProgress(float fValue, UIProgressBar Control)
	{
		// 어둡게 만든다 fValue는 0 ~ 1
		Control.Value = 1f - fValue;
		if(fValue > 0.9f)
		{
			Control.emptySprite.SetTexture(m_StatTex[0]);
		}
		else if(fValue > 0.8f)
		{
			Control.emptySprite.SetTexture(m_StatTex[1]);
		}
		else if(fValue > 0.7f)
		{
			Control.emptySprite.SetTexture(m_StatTex[2]);
		}
		else if(fValue > 0.6f)
		{
			Control.emptySprite.SetTexture(m_StatTex[3]);
		}
		else if(fValue > 0.5f)
		{
			Control.emptySprite.SetTexture(m_StatTex[4]);
		}
		else
		{
			Control.emptySprite.SetTexture(m_StatTex[5]);
		}
	}
	
	public void SetBatterRecordText(float avg, int hit, int ab, int homerun, int rbi)
	{
	}
	
	public void SetPitcherRecordText(int pitchingCount, int strikeOut, int outCount, int runs, float era)
	{
	}
	
	/// <summary>
	/// Above 0.66 uses texture 0, above 0.33 texture 1, otherwise texture 2; 0.5 sets value 0.5
	/// with texture 1.
	/// </summary>
	public void SetPitcherProgress(float fValue)
	{	// 어둡게 만든다
		m_PitcherStaminaProgress.Value = 1f - fValue;
		if(fValue > 0.66f)
		{
			m_PitcherStaminaProgress.emptySprite.SetTexture(m_StaminaTex[0]);
		}
		else if(fValue > 0.33f)
		{
			m_PitcherStaminaProgress.emptySprite.SetTexture(m_StaminaTex[1]);
		}
		else
		{
			m_PitcherStaminaProgress.emptySprite.SetTexture(m_StaminaTex[2]);
		}
	}
	
	public void SetBatterProgress(float fValue)
	{
	}
	
	public void UpdateFlyDist(float fDist)
	{
	}
	
	/// <summary>
	/// Sizes the pitch point to twice the stored gauge width and height relative to its original
	/// size; a gauge 40 wide with an original width of 20 gives scale 4.
	/// </summary>
	public void UpdatePitchPoint(ushort pitcherControl, Vector3 world3DPos)
	{
		float scaleX = m_PitchGaugeWidth * 2f / m_pitchPointOrigWidth;
		float scaleY = m_PitchGaugeHeight * 2f / m_pitchPointOrigHeight;
		m_PitchPoint.transform.localScale = new Vector3(scaleX, scaleY, 1f);
	}
	
	/// <summary>
	/// Each zone ring is the base gauge size enlarged by sizeMax times its band rate, doubled and
	/// divided by the original zone size. Example: width 40, sizeMax 1.5 and normal rate 0.6 give
	/// 40 + 40 * 1.5 * 0.6 = 76, scale 152 / original width.
	/// </summary>
	public void UPdatePitchGaugeZone()
	{
		float sizeMax = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_COTROL_RELEASE_SIZE_MAX);
		
		// normal
		float zoneWidth = m_PitchGaugeWidth + m_PitchGaugeWidth * sizeMax * m_PitchGaugeZone_NormalRate;
		float zoneHeight = m_PitchGaugeWidth + m_PitchGaugeWidth * sizeMax * m_PitchGaugeZone_NormalRate;
		m_PitchGaugeZone_Normal.transform.localScale = new Vector3(zoneWidth * 2f / m_pitchZoneOrigWidth, zoneHeight * 2f / m_pitchZoneOrigHeight, 0f);
		
		// good
		zoneWidth = m_PitchGaugeWidth + m_PitchGaugeWidth * sizeMax * m_PitchGaugeZone_GoodRate;
		zoneHeight = m_PitchGaugeWidth + m_PitchGaugeWidth * sizeMax * m_PitchGaugeZone_GoodRate;
		m_PitchGaugeZone_Good.transform.localScale = new Vector3(zoneWidth * 2f / m_pitchZoneOrigWidth, zoneHeight * 2f / m_pitchZoneOrigHeight, 0f);
		
		// perfect
		zoneWidth = m_PitchGaugeWidth + m_PitchGaugeWidth * sizeMax * m_PitchGaugeZone_PerfectRate;
		zoneHeight = m_PitchGaugeWidth + m_PitchGaugeWidth * sizeMax * m_PitchGaugeZone_PerfectRate;
		m_PitchGaugeZone_Perfect.transform.localScale = new Vector3(zoneWidth * 2f / m_pitchZoneOrigWidth, zoneHeight * 2f / m_pitchZoneOrigHeight, 0f);
	}
	
	/// <summary>
	/// Lower gauge values rate better: below the perfect threshold is perfect, then good, then
	/// normal, else bad. This relies on perfect &lt; good &lt; normal; with 0.27, 0.5 and 0.8 a
	/// value of 0.4 is good.
	/// </summary>
	private BPLAYER_PITCH_RELEASE GetPitchRelease(float pitchValue)
	{
		if(pitchValue < m_PitchGaugeZone_PerfectRate)
		{
			return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT;
		}
		if(pitchValue < m_PitchGaugeZone_GoodRate)
		{
			return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD;
		}
		if(pitchValue < m_PitchGaugeZone_NormalRate)
		{
			return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL;
		}
		return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD;
	}
	
	/// <summary>
	/// Same stamina tiering as GetPitchReleaseValuebyStrength, returning the matching ball-quality
	/// rule value.
	/// </summary>
	private float CalcPitchTime()
	{
		HDLHitScene hitScene = m_SceneManager as HDLHitScene;
		
		float curStrength = hitScene.m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate();
		if(curStrength < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_2ND))
		{
			return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLQUALITY_STRENGTH_3RD);
		}
		if(curStrength < GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_STRENGTH_DIVIDE_1ST))
		{
			return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLQUALITY_STRENGTH_2ND);
		}
		return GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_BALLQUALITY_STRENGTH_1ST);
	}
	
	/// <summary>
	/// Animates the pitch gauge for elapsed time fTime and returns the release band it currently
	/// shows. The period is the control-based release time minus the pitch-time term and a runner
	/// term that grows with spirit and base runners. Within a period the eased distance 0.05 * t^2
	/// drives the scale value from 1 down to 0 over the first 60% of the full-period distance and
	/// back up to about 0.67 by the end; with period 2, t 1 gives 1 - 0.05 / 0.12 = 0.58.
	/// </summary>
	public BPLAYER_PITCH_RELEASE UpdatePitchGauge(float fTime)
	{
		HDLHitScene hitScene = m_SceneManager as HDLHitScene;
		Camera pitchCamera = GlobalData.g_LODObject.camera;
		
		UpdatePitchPoint((ushort)hitScene.m_PlayerPitcher.m_AIPlayerData.PitcherControl(), m_PitchIndicatorPos);
		UPdatePitchGaugeZone();
		
		// 투구 위치를 UI 월드 좌표로 변환
		Vector3 screenPos = pitchCamera.WorldToScreenPoint(m_PitchIndicatorPos);
		Vector3 uiWorldPos = UICamera.GetComponent<Camera>().ScreenToWorldPoint(screenPos);
		
		// 제구력에 따른 주기
		float rate01 = (hitScene.m_PlayerPitcher.m_AIPlayerData.PitcherControl() - 40f) / 60f;
		float release100 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_COTROL_RELEASE_100);
		float release40 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_COTROL_RELEASE_40);
		float controlRelease = Mathf.Lerp(release40, release100, rate01);
		float pitchTimeRelease = controlRelease * GameRule.CalcPitchTime(hitScene.m_PlayerPitcher);
		
		// 주자 수와 정신력에 따른 주기
		AIPlayerManager aiPlayerManager = hitScene.m_HDLSceneManager.GetAIPlayerManager();
		rate01 = (hitScene.m_PlayerPitcher.m_AIPlayerData.CommonSpirits() - 40f) / 60f;
		release100 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_RELEASE_RUNNER_100);
		release40 = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_SPRITS_RELEASE_RUNNER_40);
		float runnerRelease = Mathf.Lerp(release40, release100, rate01) * aiPlayerManager.GetBaseRunnerCount();
		runnerRelease *= controlRelease;
		
		float period = controlRelease - pitchTimeRelease - runnerRelease;
		// The modulo restarts the cycle every period, so the gauge pulses continuously for as long
		// as this is called.
		float curTime = fTime % period;
		
		float periodSpeed = period * 0.1f;
		float periodDist = periodSpeed / 2f * period;
		float curSpeed = curTime * 0.1f;
		float curDist = curSpeed / 2f * curTime;
		
		float uiX = uiWorldPos.x;
		float uiY = uiWorldPos.y;
		
		m_fPitchGaugeScaleValue = 0f;
		float turnDist = periodDist * 0.6f;
		if(curDist < turnDist)
		{
			m_fPitchGaugeScaleValue = 1f - curDist / turnDist;
		}
		else
		{
			curDist -= turnDist;
			m_fPitchGaugeScaleValue = curDist / turnDist;
		}
		
		// 위닝샷에서는 게이지가 줄어든 상태로 고정
		if(hitScene.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER && hitScene.m_SceneState.CurPitcherMode() == HDLS_PITCHER_MODE.eHDLS_PM_WINNINGSHOT)
		{
			m_fPitchGaugeScaleValue = 0f;
		}
		
		float sizeMax = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_COTROL_RELEASE_SIZE_MAX);
		float gaugeWidth = m_PitchGaugeWidth + m_PitchGaugeWidth * sizeMax * m_fPitchGaugeScaleValue;
		float gaugeHeight = m_PitchGaugeWidth + m_PitchGaugeWidth * sizeMax * m_fPitchGaugeScaleValue;
		
		// The gauge is recentered on the projected pitch target on every call, so it follows
		// target changes made during the animation.
		m_PitchGroup.transform.localPosition = new Vector3(uiX, uiY, 0f);
		m_PitchGauge.transform.localScale = new Vector3(gaugeWidth * 2f / m_pitchGaugeOrigWidth, gaugeHeight * 2f / m_pitchGaugeOrigHeight, 0f);
		
		return GetPitchRelease(m_fPitchGaugeScaleValue);
	}
	
	/// <summary>
	/// Scales x and y uniformly, with z scale 0, through the shared scratch vector.
	/// </summary>
	public void UpdateStrikeGauge(float fScale)
	{
		m_UpdateVector3Temp.x = fScale;
		m_UpdateVector3Temp.y = fScale;
		m_UpdateVector3Temp.z = 0f;
		m_StrikeGauge.transform.localScale = m_UpdateVector3Temp;
	}
	
	/// <summary>
	/// The popup stays visible for two seconds, counted down by Update.
	/// </summary>
	public void ShowSingleRewardUI(MissionInfo info)
	{
		BCommonStringTBL pStringTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		
		m_DirectReward_MissionText.GetComponent<SpriteText>().Text = pStringTbl.GetString(info.NameID);
		m_DirectReward_RewardText.GetComponent<SpriteText>().Text = pStringTbl.GetString(info.DescID);
		m_DirectRewardGroup.SetActive(true);
		m_DirectRewardGroupStartTime = 2f;
	}
	
	/// <summary>
	/// Toggle state 0 means auto contact on: true writes 0 here, and GetPlayAutoContactButton reads
	/// state 0 as true.
	/// </summary>
	public void SetPlayAutoContactButton(bool state)
	{
		m_AutoContactButton.GetComponent<UIStateToggleBtn>().SetToggleState(state ? 0 : 1);
	}
	
	/// <summary>
	/// Showing the notice also locks the hit indicator, and hiding it unlocks the indicator again.
	/// </summary>
	public void SetAutoContactNoticeActive(bool bActive)
	{
		m_AutoContactNotice.SetActive(bActive);
		SetHitIndicatorLock(bActive);
	}
	
	public bool GetPlayAutoContactButton()
	{
		return m_AutoContactButton.GetComponent<UIStateToggleBtn>().StateNum == 0;
	}
#endregion
}
