/*
 * Drives the pitcher's on-screen controls. Initialize finds the scene's GUI objects by name, and a
 * touch or editor mouse drag on the left stick board does one of two things. During the prepare
 * state it picks a pitch type by direction; otherwise it moves the aim indicator in world space.
 * Update polls input every frame, hides the hit result after a second and ticks the right
 * joystick, whose callbacks go to the scene manager stored by Initialize. SetMainCamera must run
 * before Initialize, because the layout pass projects through that camera. AdjustPitcherGauge sets
 * the base size that the pitch point and gauge rectangles reuse.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PitcherLocalSceneUI : SceneUI
{
	#region 멤버변수 선언.
	/// <summary>
	/// Id/control pairs that AddUIElement fills and GetControl searches.
	/// </summary>
	List<GameUIElement> m_UIList;

	/// <summary>
	/// Left stick board, whose pixelInset is both the input hit area and the rectangle that pointer
	/// positions are turned into fractions of.
	/// </summary>
	GUITexture m_StickBackBoard;
	GUITexture m_Stick;
	GUITexture m_RightStickBackBoard;
	GUITexture m_RightStick;
	/// <summary>
	/// Indexed by an eRSTICK_TYPE cast to int, with seven entries loaded in Initialize, so only
	/// enum values 0 to 6 are valid.
	/// </summary>
	Texture[] m_RightStickTexture;

	MonoBehaviourExtend m_SceneManager = null;

	/// <summary>
	/// Pitch number returned by the pitcher data for the last accepted direction; -1 until one is
	/// chosen.
	/// </summary>
	public int m_PrecdictNo = -1;
	/// <summary>
	/// Direction index (0 to 7) of the highlighted predict button, kept so that the previous
	/// highlight can be switched off.
	/// </summary>
	public int m_PredictSelectNo = -1;

	// Class 0
	GameObject[] m_ControlObject;
	/// <summary>
	/// Same index order as m_ControlObject; SetActivePredictButton and
	/// ApplyPlayerDataToPredictGroup always treat the two arrays as a pair.
	/// </summary>
	GameObject[] m_StickControlObject;
	GameObject m_PredictGroup;
	RJoyStick m_RjoyStick;
	GameObject m_LStick;
	GameObject m_RStick;
	GameObject m_PitchPoint;
	GameObject m_PitchingIndicator;
	GameObject m_PitchGauge;
	GameObject m_PitcherZone;

	GameObject m_ThrowPoint;
	GameObject m_ThrowCount;

	GameObject m_BallIndicator;		// 카메라 시프트 참조

	/// <summary>
	/// Scratch vector that PrecdictSelect fills with the stick board's screen centre.
	/// </summary>
	Vector2 m_UpdateVector2Temp = new Vector2(0, 0);

	GameObject m_FlyDistObj;		// 볼 날라간 거리

	// Class 9
	GameObject m_UIPictherBallSpeed;	// 투수 구속
	GameObject m_UIPictherBallType;		// 투수 구종
	GameObject m_StickPredictGroup;
	GameObject m_MainCamera;
	/// <summary>
	/// Gauge size in screen pixels from AdjustPitcherGauge; it stays zero until that runs, which
	/// gives the pitch point a zero-size rectangle.
	/// </summary>
	float m_PitchGaugeWidth;
	float m_PitchGaugeHeight;

	// Class 0, 9 - Hit Result
	GameObject m_HitResult;
	GameObject m_ResultBoard;
	GameObject m_HomeRunBoard;
	// ============================================
	// Player Information
	GameObject m_PlayerInfoGroup;
	GameObject m_BatterName;
	GameObject m_BatterContact;
	GameObject m_BatterPower;
	GameObject m_BatterSpeed;

	GameObject m_PitcherName;
	GameObject m_PitcherSpeed;
	GameObject m_PitcherControl;
	// =========================================
	UIProgressBar	m_PitcherProgress;

	/// <summary>
	/// Set while a drag started on the board in the prepare state, so that a release off the board
	/// still completes the selection.
	/// </summary>
	public bool		m_PredictSelect;			// 예상 공을 넘겼다.
	/// <summary>
	/// Reset to zero by SetActiveHitResult; Update compares it against one second.
	/// </summary>
	float			m_HitResultRenderTime;		// 타격 결과 렌더시간.
	#endregion

	#region 함수.

	public PitcherLocalSceneUI() : base()
	{
		// Created here so that AddUIElement and GetControl work even before Initialize.
		m_UIList = new List<GameUIElement>();
	}

	public override int GetClassType()
	{
		return (int)SCENEUI_TYPE.eSUT_THROW_LOCALSCENE;
	}

	~PitcherLocalSceneUI()
	{
		m_UIList	= null;
	}	

	void AddUIElement( eGAME_UI ID, AutoSpriteControlBase control )
	{
		GameUIElement	element	= new GameUIElement();

		element.ID	= ID;
		element.control	= control;
		m_UIList.Add( element );
	}

	/// <summary>
	/// Linear search that returns the first match, so a later duplicate id is never found; returns
	/// null when nothing matches.
	/// </summary>
	GameUIElement FindUIElement( eGAME_UI gameUI )
	{
		foreach( GameUIElement element in m_UIList )
		{
			if( element.ID == gameUI )
				return element;
		}
		return null;
	}

	public void SetMainCamera( Camera camera )
	{
		m_MainCamera = camera.gameObject;
	}

	/// <summary>
	/// Caches the stick textures and centres the right knob in its board; for example, a board at x
	/// 100 with width 200 and a knob of width 50 gives a knob x of 75 + 100 = 175.
	/// </summary>
	void AttachUI()
	{
		m_StickBackBoard = GameObject.Find( "LeftStick" ).GetComponent<GUITexture>();
		m_Stick = GameObject.Find( "LeftControl" ).GetComponent<GUITexture>();

		m_RightStickBackBoard = GameObject.Find( "RightStick" ).GetComponent<GUITexture>();
		m_RightStick = GameObject.Find( "RightControl" ).GetComponent<GUITexture>();

		Rect pixelInsetStick = m_RightStick.pixelInset;
		Rect pixelInsetStickBackBoard = m_RightStickBackBoard.pixelInset;
		pixelInsetStick.x = ( ( pixelInsetStickBackBoard.width - pixelInsetStick.width ) * 0.5f ) + pixelInsetStickBackBoard.x;
		pixelInsetStick.y = ( ( pixelInsetStickBackBoard.height - pixelInsetStick.height ) * 0.5f ) + pixelInsetStickBackBoard.y;
		m_RightStick.pixelInset = pixelInsetStick;
	}

	public void AdjestUIArea( BPlayerCardBaseInfo pData )
	{
		// The control value is a world-space size; it sets the ThrowPicker's scale, and the pitch
		// point is then moved to match.
		float PitcherControlValue = GameRule.GetPitcherControlValue( (ushort)pData.GetPitcherControl() );
		Vector3 controlScale = new Vector3( PitcherControlValue, PitcherControlValue, 0.0f );
		m_ThrowPoint.transform.localScale = controlScale;

		UpdatePitchPoint( (ushort)pData.GetPitcherControl(), m_ThrowPoint.transform.position, m_MainCamera.camera );
	}

	void AdjustPredictGroup()
	{
		// Each predict button is placed by the scene marker with the same index, PPoint0 to
		// PPoint7.
		GameUI.AdjustPredictButton( m_ControlObject[ 0 ], m_MainCamera, GameObject.Find( "PPoint0" ).transform.position );
		GameUI.AdjustPredictButton( m_ControlObject[ 1 ], m_MainCamera, GameObject.Find( "PPoint1" ).transform.position );
		GameUI.AdjustPredictButton( m_ControlObject[ 2 ], m_MainCamera, GameObject.Find( "PPoint2" ).transform.position );
		GameUI.AdjustPredictButton( m_ControlObject[ 3 ], m_MainCamera, GameObject.Find( "PPoint3" ).transform.position );
		GameUI.AdjustPredictButton( m_ControlObject[ 4 ], m_MainCamera, GameObject.Find( "PPoint4" ).transform.position );
		GameUI.AdjustPredictButton( m_ControlObject[ 5 ], m_MainCamera, GameObject.Find( "PPoint5" ).transform.position );
		GameUI.AdjustPredictButton( m_ControlObject[ 6 ], m_MainCamera, GameObject.Find( "PPoint6" ).transform.position );
		GameUI.AdjustPredictButton( m_ControlObject[ 7 ], m_MainCamera, GameObject.Find( "PPoint7" ).transform.position );
	}

	public void AdjustPitcherGauge( BPlayerCardBaseInfo pData )
	{
		// Average of the two configured zone Y values; this is the world height that the gauge
		// square is anchored to.
		float ZoneSizeY = ( GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_YWIDTH ) + GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_YHEIGHT ) ) * 0.5f;

		float PitcherControlValue = GameRule.GetPitcherControlValue( (ushort)pData.GetPitcherControl() );
		// Builds a world square of side c around x 0: one corner at (c/2, Y - c/2) and the
		// opposite at (-c/2, Y + c/2). For example, c 0.2 and Y 1.0 give (0.1, 0.9) and (-0.1,
		// 1.1). The screen distance between their projections is the gauge size.
		Vector3 pos3d		= new Vector3( 0.0f + ( PitcherControlValue * 0.5f ), ZoneSizeY - ( PitcherControlValue * 0.5f ), 0.0f );
		Vector3 pos0		= m_MainCamera.camera.WorldToScreenPoint( pos3d );

		pos3d.x				-= PitcherControlValue;
		pos3d.y				+= PitcherControlValue;
		Vector3 pos1		= m_MainCamera.camera.WorldToScreenPoint( pos3d );

		float	width		= pos1.x - pos0.x;
		float	height		= pos1.y - pos0.y;

		m_PitchGauge.GetComponent<GUITexture>().pixelInset = new Rect( pos0.x, pos0.y, width, height );
		m_PitchGaugeWidth = width;
		m_PitchGaugeHeight = height;
	}

	void AdjustUI()
	{ 
		AttachUI();

		// When the class type is not the local one, the manager must be a PitcherSceneManager,
		// because the as cast would otherwise give null.
		GAMEMANAGER_TYPE gmt = (GAMEMANAGER_TYPE)m_SceneManager.GetClassType();

		BPlayerCardBaseInfo pData = null;
		if( gmt == GAMEMANAGER_TYPE.eGMT_THROW_LOCALMANAGER )
		{
			pData = ( m_SceneManager as PitcherLocalSceneManager ).m_PlayerPitcher.GetPlayerData();
		}
		else
		{
			pData = ( m_SceneManager as PitcherSceneManager ).m_PlayerPitcher.GetPlayerData();
		}
		// Passing bCenter true puts the aim indicator and the left knob at the board centre,
		// whatever the mouse argument.
		AdjustPichingZoneBox( pData, Vector2.zero, true );

		GameUI.AdjustStrikeZoneUI( GameObject.Find( "PictherSZone" ), m_MainCamera );

		// Places the predict group at the strike zone button's centre, offsetting by half its
		// width and minus half its height.
		Vector3 tempVec3 = m_PitcherZone.transform.position;
		tempVec3.x += m_PitcherZone.GetComponent<UIButton>().width * 0.5f;
		tempVec3.y += m_PitcherZone.GetComponent<UIButton>().height * -0.5f;
		m_PredictGroup.transform.position = tempVec3;
	}

	// 피쳐인지 구속 방향 조작.
	void RJoystickOnPress( RJoyStick stick )
	{
		m_SceneManager.RJoystickOnPress( stick );
	}

	void RJoyStickOnRelease( RJoyStick stick )
	{
		m_SceneManager.RJoyStickOnRelease( stick );
	}

	void RJoyStickOnChange( RJoyStick stick )
	{
		m_SceneManager.RJoyStickOnChange( stick );
	}

	// 초기화.
	public override bool Initialize( MonoBehaviourExtend manager, ClassObject obj )
	{
		// Stored first, because AdjustUI and every input handler read it.
		m_SceneManager = manager;

		UIAdjustTool UITool = new UIAdjustTool();
		UITool.LoadUIInfo();
		UITool = null;

		m_PredictGroup = GameObject.Find( "PredictGroup" );

		// The index order must follow RSTICK_DIRECTION, because PrecdictSelect uses the direction
		// value directly as the button index.
		m_ControlObject = new GameObject[ 8 ];
		m_ControlObject[ 0 ] = GameObject.Find( "4FBButton" );
		m_ControlObject[ 1 ] = GameObject.Find( "CHGButton" );
		m_ControlObject[ 2 ] = GameObject.Find( "SLDButton" );
		m_ControlObject[ 3 ] = GameObject.Find( "CRVButton" );
		m_ControlObject[ 4 ] = GameObject.Find( "FRKButton" );
		m_ControlObject[ 5 ] = GameObject.Find( "SNKButton" );
		m_ControlObject[ 6 ] = GameObject.Find( "KNUButton" );
		m_ControlObject[ 7 ] = GameObject.Find( "2FBButton" );

		m_StickControlObject = new GameObject[ 8 ];
		m_StickControlObject[ 0 ] = GameObject.Find( "Stick4FBButton" );
		m_StickControlObject[ 1 ] = GameObject.Find( "StickCHGButton" );
		m_StickControlObject[ 2 ] = GameObject.Find( "StickSLDButton" );
		m_StickControlObject[ 3 ] = GameObject.Find( "StickCRVButton" );
		m_StickControlObject[ 4 ] = GameObject.Find( "StickFRKButton" );
		m_StickControlObject[ 5 ] = GameObject.Find( "StickSNKButton" );
		m_StickControlObject[ 6 ] = GameObject.Find( "StickKNUButton" );
		m_StickControlObject[ 7 ] = GameObject.Find( "Stick2FBButton" );

		// The stick copies of the buttons only display highlights and never take input.
		m_StickControlObject[ 0 ].GetComponent<UIButton>().controlIsEnabled = false;
		m_StickControlObject[ 1 ].GetComponent<UIButton>().controlIsEnabled = false;
		m_StickControlObject[ 2 ].GetComponent<UIButton>().controlIsEnabled = false;
		m_StickControlObject[ 3 ].GetComponent<UIButton>().controlIsEnabled = false;
		m_StickControlObject[ 4 ].GetComponent<UIButton>().controlIsEnabled = false;
		m_StickControlObject[ 5 ].GetComponent<UIButton>().controlIsEnabled = false;
		m_StickControlObject[ 6 ].GetComponent<UIButton>().controlIsEnabled = false;
		m_StickControlObject[ 7 ].GetComponent<UIButton>().controlIsEnabled = false;

		m_LStick = GameObject.Find( "LeftStick" );
		m_RStick = GameObject.Find( "RightStick" );

		m_PitchPoint = GameObject.Find( "PitchPoint" );
		m_PitchGauge = GameObject.Find( "PitchGauge" );
		m_PitcherZone = GameObject.Find( "PictherSZone" );

		m_ThrowPoint = GameObject.Find( "ThrowPicker" );
		m_ThrowCount = GameObject.Find( "ThrowCount" );

		m_PitchingIndicator = GameObject.Find( "RedPicker" );
		m_BallIndicator = GameObject.Find( "BallPicker" );

		m_FlyDistObj = GameObject.Find( "FlyDist" );

		m_UIPictherBallSpeed = GameObject.Find( "PictherBallSpeed" );
		m_UIPictherBallType = GameObject.Find( "PictherBallType" );

		// Class 0, 9 - Hit Result
		m_HitResult = GameObject.Find( "HitResult" );
		m_ResultBoard = GameObject.Find( "HitResultBoard" );
		m_HomeRunBoard = GameObject.Find( "HomeRunBoard" );

		// Player Information
		m_BatterName = GameObject.Find( "BatterNameText" );
		m_BatterContact = GameObject.Find( "BatterContactText" );
		m_BatterPower = GameObject.Find( "BatterPowerText" );
		m_BatterSpeed = GameObject.Find( "BatterSpeedText" );

		m_PitcherName = GameObject.Find( "PitcherNameText" );
		m_PitcherSpeed = GameObject.Find( "PitcherSpeedText" );
		m_PitcherControl = GameObject.Find( "PitcherControlText" );
		m_PitcherProgress = GameObject.Find( "PitcherStaminaProgress" ).GetComponent<UIProgressBar>();
		//=======================================

		m_StickPredictGroup = GameObject.Find( "StickPredictGroup" );

		// The right joystick reports press, release and selection change to the three forwarding
		// methods above, which pass them to the scene manager.
		m_RjoyStick	= new RJoyStick();
		m_RjoyStick.AttachStick( GameObject.Find( "RightStick" ).GetComponent<GUITexture>(),
			GameObject.Find( "RightControl" ).GetComponent<GUITexture>() );
		m_RjoyStick.SetInputPressDelegate( RJoystickOnPress );
		m_RjoyStick.SetInputReleaseDelegate( RJoyStickOnRelease );
		m_RjoyStick.SetInputSelectChangeDelegate( RJoyStickOnChange );

		m_RightStickTexture = new Texture[ 7 ];
		m_RightStickTexture[ 0 ] = Resources.Load( "UITexture/joystick_img" ) as Texture;
		m_RightStickTexture[ 1 ] = Resources.Load( "UITexture/btn_ready_active" ) as Texture;
		m_RightStickTexture[ 2 ] = Resources.Load( "UITexture/btn_swing_active" ) as Texture;
		m_RightStickTexture[ 3 ] = Resources.Load( "UITexture/btn_selectball_active" ) as Texture;
		m_RightStickTexture[ 4 ] = Resources.Load( "UITexture/btn_pitching_active" ) as Texture;
		m_RightStickTexture[ 5 ] = Resources.Load( "UITexture/btn_relay_active" ) as Texture;
		m_RightStickTexture[ 6 ] = Resources.Load( "UITexture/btn_skip_active" ) as Texture;
		
		// Runs last, because it reads the objects found above (indicator, zone button, predict
		// group, stick textures).
		AdjustUI();

		return true;
	}

	public override void Destroy()
	{
	}

	/// <summary>
	/// Returns null when no element with that id was added.
	/// </summary>
	public override AutoSpriteControlBase GetControl( eGAME_UI eUI )
	{
		GameUIElement	element	= FindUIElement( eUI );
		return element != null ? element.control : null;
	}

	public void SetLStickTexture( eRSTICK_TYPE rsType )
	{
		// The left knob draws from the same texture table as the right stick, and the stick
		// predict group is visible only in the pitching-select mode.
		m_Stick.texture = m_RightStickTexture[ ( int )rsType ];

		if( rsType == eRSTICK_TYPE.eRT_PITCHING_SELECT )
		{
			m_StickPredictGroup.SetActive( true );
		}
		else
		{
			m_StickPredictGroup.SetActive( false );
		}
	}

	public void SetRStickTexture( eRSTICK_TYPE rsType )
	{
		m_RightStick.texture = m_RightStickTexture[ ( int )rsType ];
	}

	/// <summary>
	/// Highlights or clears the board button and its stick copy together; index must be 0 to 7.
	/// </summary>
	public void SetActivePredictButton( int index, bool bActive )
	{
		GameUI.SetActiveControl( m_ControlObject[ index ], bActive );
		GameUI.SetActiveControl( m_StickControlObject[ index ], bActive );
	}

	public void ApplyPlayerDataToPredictGroup( BPlayerCardBaseInfo pData )
	{
		GameUI.ApplyPlayerDataToPredictGroup( pData, m_ControlObject );
		GameUI.ApplyPlayerDataToPredictGroup( pData, m_StickControlObject );
	}

	public void SetActiveLStick( bool bActive )
	{
		GameUI.ShowControl( m_LStick, bActive );
	}

	public Vector3 GetPitchIndicatorPos()
	{
		return m_PitchingIndicator.transform.position;
	}

	public void SetActiveRStick( bool bActive )
	{
		GameUI.ShowControl( m_RStick, bActive );
	}

	public void ShowPredictGroup( bool bShow )
	{
		m_PredictGroup.SetActive( bShow );
	}

	public void SetActivePitchPoint( bool bActive )
	{
		m_PitchPoint.SetActive( bActive );
	}

	public void SetActivePitchGauge( bool bActive )
	{
		m_PitchGauge.SetActive( bActive );
	}

	public void SetActiveBallIndicator( bool bActive )
	{
		m_BallIndicator.SetActive( bActive );
	}

	public void SetBallIndicatorPos( Vector3 Pos )
	{
		m_BallIndicator.transform.position = Pos;
	}

	public void SetActiveThrowCount( bool bActive )
	{
		m_ThrowCount.SetActive( bActive );
	}

	/// <summary>
	/// Maps a screen point on the left board to the aim indicator's world position. The point
	/// becomes a fraction of the board size, and that fraction spans a zone widened by the control
	/// value on each side. The fractions are not clamped here.
	/// </summary>
	void AdjustPichingZoneBox( BPlayerCardBaseInfo pData, Vector2 mousePos, bool bCenter )
	{
		GameConfigReader pGameConfig = GlobalData.GetLevelManager().m_GameConfig;

		Vector2 stickBackBoardPos = new Vector2( m_StickBackBoard.pixelInset.x, m_StickBackBoard.pixelInset.y );

		float	xValue = 0;
		float	yValue = 0;
		if( bCenter )
		{
			xValue = m_StickBackBoard.pixelInset.width * 0.5f;
			yValue = m_StickBackBoard.pixelInset.height * 0.5f;	// 스틱백보드 중앙.
		}
		else
		{
			xValue = mousePos.x - stickBackBoardPos.x;
			yValue = mousePos.y - stickBackBoardPos.y;
		}

		// Example: board x 100 and width 200, pointer x 150, gives xPercente 0.25.
		float	xPercente = xValue / m_StickBackBoard.pixelInset.width;
		float	yPercente = yValue / m_StickBackBoard.pixelInset.height;

		float PitcherControlValue = GameRule.GetPitcherControlValue( (ushort)pData.GetPitcherControl() );
		// With a configured width of 0.5 and a control value of 0.1, ZoneSizeX is 0.5 + 0.2 = 0.7.
		float ZoneSizeX	= pGameConfig.GetData( GAME_CONFIG.eGC_SZONE_XWIDTH ) + ( PitcherControlValue * 2.0f );
		float ZoneSizeY	= pGameConfig.GetData( GAME_CONFIG.eGC_SZONE_YWIDTH ) + ( PitcherControlValue * 2.0f );

		float	finalValueX	= ZoneSizeX * xPercente;
		float	finalValueY	= ZoneSizeY * yPercente;

		// X is mirrored around the centre: 0.35 - 0.7 × 0.25 = 0.175, and a centred pointer (0.5)
		// gives x 0.
		finalValueX			= ( ZoneSizeX * 0.5f ) - finalValueX;
		// Y starts at the configured zone height lowered by the control value, so fraction 0 sits
		// c below that height.
		finalValueY			+= pGameConfig.GetData( GAME_CONFIG.eGC_SZONE_YHEIGHT ) - PitcherControlValue;

		Vector3 picherPos	= m_PitchingIndicator.transform.position;
		picherPos.x			= finalValueX;
		picherPos.y			= finalValueY;
		m_PitchingIndicator.transform.position	= picherPos;

		UpdatePitchPoint( (ushort)pData.GetPitcherControl(), picherPos, m_MainCamera.camera );

		Rect pixelInsetStick	= m_Stick.pixelInset;
		Rect pixelInsetStickBackBoard	= m_StickBackBoard.pixelInset;

		// The knob is placed at the same fraction of the board, shifted by half its size so that
		// its centre lands on the pointer.
		pixelInsetStick.x		= ( pixelInsetStickBackBoard.width * xPercente ) - ( pixelInsetStick.width * 0.5f ) + pixelInsetStickBackBoard.x;
		pixelInsetStick.y		= ( pixelInsetStickBackBoard.height * yPercente ) - ( pixelInsetStick.height * 0.5f ) + pixelInsetStickBackBoard.y;
		m_Stick.pixelInset = pixelInsetStick;
	}

	/// <summary>
	/// Offsets the world point by half the control value right and down, projects it with the main
	/// camera, and sizes the rectangle with the stored gauge size.
	/// </summary>
	public void UpdatePitchPoint( ushort PitcherControl, Vector3 world3DPos, Camera mainCamera)
	{
		float	fValue	= GameRule.GetPitcherControlValue( PitcherControl );
		Vector3 pos3dTemp	= world3DPos;
		pos3dTemp.x			+= fValue * 0.5f;
		pos3dTemp.y			-= fValue * 0.5f;
		Vector3 posScreen	= m_MainCamera.camera.WorldToScreenPoint( pos3dTemp );

		m_PitchPoint.GetComponent<GUITexture>().pixelInset = new Rect( posScreen.x, posScreen.y, m_PitchGaugeWidth, m_PitchGaugeHeight );
	}

	/// <summary>
	/// Animates the timing ring on a 0.9 second loop and returns its scale, which falls from 1 to 0
	/// on each lap. The ring is centred on the aim indicator's screen position and shrinks from
	/// three times the gauge width to the gauge width.
	/// </summary>
	public float UpdatePitchGauge( float fTime )
	{
		GAMEMANAGER_TYPE gmt = (GAMEMANAGER_TYPE)m_SceneManager.GetClassType();

		BPlayerCardBaseInfo pData = null;
		if( gmt == GAMEMANAGER_TYPE.eGMT_THROW_LOCALMANAGER )
		{
			pData = ( m_SceneManager as PitcherLocalSceneManager ).m_PlayerPitcher.GetPlayerData();
		}
		else
		{
			pData = ( m_SceneManager as PitcherSceneManager ).m_PlayerPitcher.GetPlayerData();
		}
		
		// Refreshes the pitch point first, so that it follows the indicator in every frame that
		// the gauge runs.
		UpdatePitchPoint( (ushort)pData.GetPitcherControl(), m_PitchingIndicator.transform.position, m_MainCamera.camera);

		Vector3			indicatorPoint	= m_MainCamera.camera.WorldToScreenPoint( m_PitchingIndicator.transform.position );

		// Examples: fTime 1.35 gives loopValue 0.45 and scale 0.5, which takes the grey branch;
		// fTime 0.8 gives scale about 0.11, which is red.
		float			loopValue		= fTime % 0.9f;
		float			cx				= indicatorPoint.x;
		float			cy				= indicatorPoint.y;

		float			scale			= 1 - ( loopValue / 0.9f );

		if( scale >= 0 && scale < 0.2 )		// 안타,홈런 범위, 빨간색
		{
			m_PitchGauge.guiTexture.color = new Color( 1.0f, 0.0f, 0.0f, 0.5f );
		}
		else if( scale >= 0.2 && scale < 0.5 )	// 인필드 범위, 노란색
		{
			m_PitchGauge.guiTexture.color = new Color( 1.0f, 0.9f, 0.0f, 0.5f );
		}
		else									// 기본, 회색
		{
			m_PitchGauge.guiTexture.color = new Color( 0.5f, 0.5f, 0.5f, 0.5f );
		}

		// Scale 1 gives 3 × width and scale 0 gives 1 × width; the rectangle is then shifted by
		// half its size so that it stays centred.
		float			width			= m_PitchGaugeWidth + m_PitchGaugeWidth * 2 * scale;
		float			height			= m_PitchGaugeWidth + m_PitchGaugeWidth * 2 * scale;

		cx				-= width / 2;
		cy				-= height / 2;
		m_PitchGauge.guiTexture.pixelInset = new Rect( cx, cy, width, height );

		return scale;
	}

	public void ShowPlayerInfoGroup( bool bShow )
	{
		if( m_PlayerInfoGroup != null )
			m_PlayerInfoGroup.SetActive( bShow );
	}

	public void SetBatterInfoText( int LineUp, string Name, int Contact, int Power, int Speed )
	{
		m_BatterName.GetComponent<SpriteText>().Text = Name;
		m_BatterContact.GetComponent<SpriteText>().Text = Contact.ToString();
		m_BatterPower.GetComponent<SpriteText>().Text = Power.ToString();
		m_BatterSpeed.GetComponent<SpriteText>().Text = Speed.ToString();
	}

	public void SetPitcherInfoText( string Name, int Speed, int Control )
	{
		m_PitcherName.GetComponent<SpriteText>().Text = Name;
		m_PitcherSpeed.GetComponent<SpriteText>().Text = Speed.ToString();
		m_PitcherControl.GetComponent<SpriteText>().Text = Control.ToString();
	}

	public void SetPitcherProgress( float fValue )
	{
		m_PitcherProgress.Value = fValue;
	}


	public void UpdateThrowCount( int trCount )
	{
		SpriteText countText = m_ThrowCount.GetComponent<SpriteText>();
		countText.Text = trCount.ToString();
	}

	/// <summary>
	/// Looks at no more than five touches, each handled on its own in order, so several touches on
	/// the board each apply and the last wins. Touches off the board matter only on release, to
	/// finish a prediction drag that left the board.
	/// </summary>
	protected void PollTouchpad()
	{
		Touch				touch;
		int					tcount		= Mathf.Min( 5, Input.touchCount );

		for( int i = 0; i < tcount; i++ )
		{
			touch			= Input.GetTouch( i );
			if( GameUI.CheckStickOnMouse( m_StickBackBoard.pixelInset, touch.position ) )
			{
				// This state query assumes a local scene manager, while pData is chosen by class
				// type as in AdjustUI.
				PitcherLocalSceneManager	plsm		= m_SceneManager as PitcherLocalSceneManager;

				GAMEMANAGER_TYPE gmt = (GAMEMANAGER_TYPE)m_SceneManager.GetClassType();

				BPlayerCardBaseInfo pData		= null;
				if( gmt == GAMEMANAGER_TYPE.eGMT_THROW_LOCALMANAGER )
				{
					pData = ( m_SceneManager as PitcherLocalSceneManager ).m_PlayerPitcher.GetPlayerData();
				}
				else
				{
					pData = ( m_SceneManager as PitcherSceneManager ).m_PlayerPitcher.GetPlayerData();
				}

				switch( touch.phase )
				{
				case TouchPhase.Began:
					// During the prepare state a touch chooses a pitch direction; in any other
					// state it moves the aim.
					if( plsm.m_SceneState.GetSceneState() == (int)PITCHER_LOCAL_STATE.ePLS_PREPARE_ING )
					{
						PrecdictSelect( touch.position );
						m_PredictSelect = true;
					}
					else
					{
						AdjustPichingZoneBox( pData, touch.position, false );
					}
					break;

				case TouchPhase.Moved:
					if( plsm.m_SceneState.GetSceneState() == (int)PITCHER_LOCAL_STATE.ePLS_PREPARE_ING )
					{
						PrecdictSelect( touch.position );
						m_PredictSelect = true;
					}
					else
					{
						AdjustPichingZoneBox( pData, touch.position, false );
					}
					break;

				case TouchPhase.Ended:
				case TouchPhase.Canceled:
					{
						if( plsm.m_SceneState.GetSceneState() == (int)PITCHER_LOCAL_STATE.ePLS_PREPARE_ING )
						{
							PrecdictSelectComplete();
						}
						else
						{
							AdjustPichingZoneBox( pData, touch.position, false );
						}
						Debug.Log( "Android Release" );
					}
					break;
				}
			}
			else if( m_PredictSelect == true )
			{
				switch( touch.phase )
				{
				case TouchPhase.Ended:
				case TouchPhase.Canceled:
					{
						PitcherLocalSceneManager	plsm		= m_SceneManager as PitcherLocalSceneManager;
						if( plsm.m_SceneState.GetSceneState() == (int)PITCHER_LOCAL_STATE.ePLS_PREPARE_ING )
						{
							PrecdictSelectComplete();
						}
						m_PredictSelect = false;
					}
					break;
				}
			}



		}
	}

	/// <summary>
	/// True shows the zone and the pitch point; false hides them and the gauge, and true never
	/// turns the gauge back on.
	/// </summary>
	public void OnOffGUI( bool bOff )
	{
		m_PitcherZone.SetActive( bOff );
		SetActivePitchPoint( bOff );

		if( bOff == false )
		{
			SetActivePitchGauge( false );
		}
	}

	public void ShowResultState( bool bShow )
	{
		GameUI.ShowControl( m_ResultBoard, bShow );
	}

	public void SetActiveHitResult( bool bActive, HIT_RESULT_TYPE result )
	{
		// Returns early when the board is already in the requested state, so a repeated call does
		// not reset the render timer.
		if( m_ResultBoard.activeSelf == bActive )
		{
			return;
		}

		ShowResultState( bActive );

		// The home run board is shown only for a home run while activating; every other case hides
		// it.
		switch( result )
		{
		case HIT_RESULT_TYPE.eHRT_HOMERUN:
			{
				GameUI.ShowControl( m_HomeRunBoard, bActive );
			}
			break;

		default:
			{
				GameUI.ShowControl( m_HomeRunBoard, false );
			}
			break;
		}

		m_HitResultRenderTime = 0.0f;
	}

	// UI 스탯 출력.
	public void OnOffPitchBallResult( bool bOff )
	{
		if( bOff == true )
		{
			m_UIPictherBallSpeed.SetActive( true );

			int outSpeed = 0;
			string iconName = String.Empty;
			PitcherLocalSceneManager	plsm		= m_SceneManager as PitcherLocalSceneManager;

			BALLDATA ballData = GlobalData.GetLevelManager().m_BallDataManager.GetBallData( plsm.GetCurrBallTypeID() );

			GetBallSpeed( ballData, out outSpeed );

			// The speed is computed by GetBallSpeed and shown as whole km/h.
			m_UIPictherBallSpeed.GetComponent<SpriteText>().Text = outSpeed + "km/h";

			BPlayerStatePitcherPitchTBL pTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_PLAYER_STATPITCHER_PITCH_TBL ) as BPlayerStatePitcherPitchTBL;
			BPlayerStatePitcherPitch data = null;
			if( pTBL == null )
			{
				return;
			}

			if( pTBL.FindFromTBL( (uint)ballData.ID, out data ) == false )
			{
				Debug.LogError( "SetCurrPitcher, BPlayerStatePitcherPitchTBL ID not Exist!! ID : " + ballData.ID );
				iconName = "none";
				return;
			}

			if( data == null )
			{
				return;
			}

			iconName = "UITexture/" + data.m_Icon + "_blue";
			m_UIPictherBallType.SetActive( true );
			m_UIPictherBallType.GetComponent<UIButton>().SetTexture( Resources.Load( iconName ) as Texture2D );
		}
		else
		{
			m_UIPictherBallSpeed.SetActive( false );
			m_UIPictherBallType.SetActive( false );
		}
	}

	// 볼카드 기본구속 * 투구 속도 비율 최근구속비율.
	// 1시간 거리 = 공속 * 도수 상자 비율 ( * 공 카드 투구속도 비율[게임상수의 속도비율은 미터당 속도이다.])
	void GetBallSpeed( BALLDATA ballData, out int _outBallSpeed )
	{
		PitcherLocalSceneManager	plsm		= m_SceneManager as PitcherLocalSceneManager;

		float val = GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_THROW_DISTANCE );	// 미터
		float distance = val * 3600;	// = 1시간 동안 가는 거리

		distance = distance / plsm.m_fSecPrtMeter;

		MonoBehaviourExtend gameManager = GlobalData.GetGameManager();

		// The throw-view ratio is used only under the play manager when it is not in batter mode;
		// every other case uses the hit-view ratio.
		if( gameManager.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_PLAY_MANAGER )
		{
			HDLSceneManager	HDLManager = gameManager as HDLSceneManager;

			if( HDLManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER )
			{
				_outBallSpeed = (int)( distance * ballData.fHitViewThrowRatio ) / ( 1000 );
			}
			else
			{
				_outBallSpeed = (int)( distance * ballData.fThrowViewThrowRatio ) / ( 1000 );
			}
		}
		else
		{
			_outBallSpeed = (int)( distance * ballData.fHitViewThrowRatio ) / ( 1000 );
		}
	}

	/// <summary>
	/// The fractions are always 0.5, so the knob lands at the board x + board width / 2 - knob
	/// width / 2, and the same holds for y.
	/// </summary>
	public void LStickCenterPosition()
	{
		Rect pixelInsetStick	= m_Stick.pixelInset;
		Rect pixelInsetStickBackBoard	= m_StickBackBoard.pixelInset;

		float	xValue = m_StickBackBoard.pixelInset.width * 0.5f;
		float	yValue = m_StickBackBoard.pixelInset.height * 0.5f;
		float	xPercente = xValue / m_StickBackBoard.pixelInset.width;
		float	yPercente = yValue / m_StickBackBoard.pixelInset.height;

		pixelInsetStick.x		= ( pixelInsetStickBackBoard.width * xPercente ) - ( pixelInsetStick.width * 0.5f ) + pixelInsetStickBackBoard.x;
		pixelInsetStick.y		= ( pixelInsetStickBackBoard.height * yPercente ) - ( pixelInsetStick.height * 0.5f ) + pixelInsetStickBackBoard.y;
		m_Stick.pixelInset = pixelInsetStick;
	}

	/// <summary>
	/// Returns the counterclockwise angle from +x in degrees, 0 to 360. Vector2.Angle is unsigned
	/// (0 to 180), and the cross product's z is -v.y, so a point below the origin becomes 360 minus
	/// the angle. For example, (0, -1) gives 90, which becomes 270.
	/// </summary>
	float Vector2Angle( Vector2 pos1, Vector2 pos2 )
	{
		// 각도 계산.
		Vector2 positionVector = pos2 - pos1;
		Vector2 rightVector = new Vector2( 1.0f, 0.0f );
		float angle = Vector2.Angle( positionVector, rightVector );

		if( Vector3.Cross( positionVector, rightVector ).z > 0 )
		{
			angle = 360f - angle;
		}

		return angle;
	}

	/// <summary>
	/// Picks one of eight 45° sectors from the board centre to the pointer and moves the knob to
	/// the pointer. When the pitcher data gives a positive pitch number for that direction, it
	/// moves the highlight and records the pitch.
	/// </summary>
	void PrecdictSelect( Vector2 mousePos )
	{
		float	width = m_StickBackBoard.pixelInset.width * 0.5f;
		float	height = m_StickBackBoard.pixelInset.height * 0.5f;
		width	= m_StickBackBoard.pixelInset.x + width;
		height	= m_StickBackBoard.pixelInset.y + height;

		m_UpdateVector2Temp.x = width;
		m_UpdateVector2Temp.y = height;

		float	angle = Vector2Angle( m_UpdateVector2Temp, mousePos );

		// 위치조정.
		Rect	pixelInsetStick	= m_Stick.pixelInset;

		pixelInsetStick.x		= mousePos.x - ( pixelInsetStick.width * 0.5f );
		pixelInsetStick.y		= mousePos.y - ( pixelInsetStick.height * 0.5f );
		m_Stick.pixelInset = pixelInsetStick;
		

		// 방향.
		RSTICK_DIRECTION direction = RSTICK_DIRECTION.eRSD_NONE;

		// Dead zone of 2.5% of the board width; with a 200 px board, a pointer within 5 px of the
		// centre leaves the direction at NONE.
		float dist = Vector2.Distance( m_UpdateVector2Temp, mousePos );
		if( dist > m_StickBackBoard.pixelInset.width * 0.025f )
		{
			// Sectors are centred on the axes; for example, an angle of 30° falls in 22.5 to 67.5
			// and gives RIGHT_UP.
			if( angle > 337.5 || angle < 22.5 )
			{
				direction = RSTICK_DIRECTION.eRSD_RIGHT;
			}
			else if( angle >= 22.5 && angle < 67.5f )
			{
				direction = RSTICK_DIRECTION.eRSD_RIGHT_UP;
			}
			else if( angle >= 67.5f && angle < 112.5f )
			{
				direction = RSTICK_DIRECTION.eRSD_UP;
			}
			else if( angle >= 112.5f && angle < 157.5f )
			{
				direction = RSTICK_DIRECTION.eRSD_LEFT_UP;
			}
			else if( angle >= 157.5f && angle < 202.5f )
			{
				direction = RSTICK_DIRECTION.eRSD_LEFT;
			}
			else if( angle >= 202.5f && angle < 247.5f )
			{
				direction = RSTICK_DIRECTION.eRSD_LEFT_DOWN;
			}
			else if( angle >= 247.5f && angle < 292.5f )
			{
				direction = RSTICK_DIRECTION.eRSD_DOWN;
			}
			else if( angle >= 292.5f && angle < 337.5f )
			{
				direction = RSTICK_DIRECTION.eRSD_RIGHT_DOWN;
			}
		}

		PitcherLocalSceneManager	plsm = m_SceneManager as PitcherLocalSceneManager;
		int rsdNum = (int)direction;

		// Only non-negative direction values go on to the pitch lookup and to the button index.
		if( rsdNum >= 0 )
		{
			// 구종 변화 있음.
			int pitchNum = plsm.m_PlayerPitcher.GetPlayerData().GetPitcherPitchType( (BPLAYER_PITCH)direction );
			if( pitchNum > 0 )
			{
				// The earlier highlight is cleared before the new one is set, so at most one
				// direction stays lit.
				if( m_PredictSelectNo >= 0 )
				{
					SetActivePredictButton( m_PredictSelectNo, false );
				}

				SetActivePredictButton( rsdNum, true );
				m_PrecdictNo = pitchNum;
				m_PredictSelectNo = rsdNum;
			}
		}
	}

	void PrecdictSelectComplete()
	{
		PitcherLocalSceneManager	plsm		= m_SceneManager as PitcherLocalSceneManager;
		// Releasing a prediction hands over to the manager's throw-timing phase.
		plsm.SetActiveThrowTiming();
	}

	public void UpdateFlyDist( float fDist )
	{
		SpriteText flyDistText = m_FlyDistObj.GetComponent<SpriteText>();
		// The cast truncates toward zero, so 12.9 shows as "12M".
		int Dist = (int)fDist;
		flyDistText.Text = Dist.ToString() + "M";
	}

	public override void Update()
	{
		// Pointer input is read only while the left board is active; the editor uses the mouse and
		// devices use touches.
		if( m_StickBackBoard.gameObject.activeSelf == true )
		{
			if( Application.isEditor == true )
			{
				// A held mouse button on the board behaves like a touch's Began or Moved phase.
				if( Input.GetMouseButton( 0 ) == true )
				{
					Vector2 mousePos = new Vector2( Input.mousePosition.x, Input.mousePosition.y );
					if( GameUI.CheckStickOnMouse( m_StickBackBoard.pixelInset, mousePos ) == true )
					{
						PitcherLocalSceneManager	plsm		= m_SceneManager as PitcherLocalSceneManager;

						GAMEMANAGER_TYPE gmt = (GAMEMANAGER_TYPE)m_SceneManager.GetClassType();

						BPlayerCardBaseInfo pData		= null;
						if( gmt == GAMEMANAGER_TYPE.eGMT_THROW_LOCALMANAGER )
						{
							pData = ( m_SceneManager as PitcherLocalSceneManager ).m_PlayerPitcher.GetPlayerData();
						}
						else
						{
							pData = ( m_SceneManager as PitcherSceneManager ).m_PlayerPitcher.GetPlayerData();
						}

						if( plsm.m_SceneState.GetSceneState() == (int)PITCHER_LOCAL_STATE.ePLS_PREPARE_ING )
						{
							PrecdictSelect( mousePos );
							m_PredictSelect = true;
						}
						else
						{
							AdjustPichingZoneBox( pData, mousePos, false );
						}
					}
				}

				// A mouse release anywhere completes a prediction drag, matching the off-board
				// touch branch.
				if( Input.GetMouseButtonUp( 0 ) == true )
				{
					if( m_PredictSelect == true )
					{
						PitcherLocalSceneManager	plsm		= m_SceneManager as PitcherLocalSceneManager;
						if( plsm.m_SceneState.GetSceneState() == (int)PITCHER_LOCAL_STATE.ePLS_PREPARE_ING )
						{
							PrecdictSelectComplete();
						}

						m_PredictSelect = false;
					}
				}
			}
			else
			{
				PollTouchpad();
			}
		}

		// Hides the hit result once it has stayed active for more than one second of accumulated
		// frame time.
		if( m_HitResult.activeSelf == true )
		{
			m_HitResultRenderTime += Time.deltaTime;
			if( m_HitResultRenderTime > 1.0f )
			{
				SetActiveHitResult( false, HIT_RESULT_TYPE.eHRT_NONE );
			}
		}

		// Ticked every frame, even while the left board is inactive.
		m_RjoyStick.Update();
	}
	#endregion

	#region Function

	/// <summary>
	/// Accepts every function request without acting on it.
	/// </summary>
	public override bool ProcessFunction( eGAME_UI_FUNCTION eUIFunction, GameObject go1, GameObject go2 )
	{
		return true;
	}

	/// <summary>
	/// Accepts every event without acting on it.
	/// </summary>
	public override bool ProcessEvent( eGAME_UI_EVENT eUIEvent, AutoSpriteControlBase control, ref POINTER_INFO ptr )
	{
		return true;
	}
	#endregion
}
