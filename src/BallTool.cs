/*
 * Authors and previews pitch trajectories: it loads the current BALLDATA from the level manager,
 * rebuilds two editable B-spline control-point sets from its SPMax and SPMin arrays, and spawns a
 * batter, pitcher and catcher. A throw runs as an animation chain through OnMotionComplete. When
 * the pitcher's throw motion completes, OnThrowByMotion spawns the ball and builds a spline
 * blended between the two sets. FixedUpdate then moves the ball along it for m_fSecPrtMeter
 * seconds. Buttons and keys pull edited scene positions and inspector values back into
 * m_CurrBallData, switch between entries, and delegate load and save to the ball data manager.
 * Start must run first, because most methods read m_CurrBallData and the objects it looks up.
 */
using UnityEngine;
using System;

public class BallTool : MonoBehaviourExtend
{
	/// <summary>
	/// Only OnDrawGizmos reads this, as the height of its reference point on the z = 18.44 plane.
	/// </summary>
	private const float m_fPitchingPos = 0.8f; // 제구력 조정값

	public Player			m_Pitcher = null;
	public Player			m_Catcher = null;
	public Player			m_Batter  = null;

    /// <summary>
    /// Divided by 3600 in ReCalcThrowSpeed to give distance per second, so 135000 gives 37.5.
    /// </summary>
    public float			m_fThrowSpeed = 135000f;

    public GameObject		m_BSplineMax = null;
	public GameObject		m_BSplineMin = null;
	public GameObject		m_BallDataED = null;
	public GameObject		m_THBallPrefab = null;
	public GameObject		m_SPPointPrefab = null;
	
	public Spline			m_Spline = null;

	s_LevelManager			m_LevelManager = null;

	private float			m_ThrowTime = 0f;
	/// <summary>
	/// Despite the name, this holds the whole flight time over the 18.44 distance, which
	/// FixedUpdate uses to turn elapsed time into a 0..1 spline parameter.
	/// </summary>
	private float			m_fSecPrtMeter = 0;		// 1피트 던지는데 걸리는 초
	private Vector3			m_ThrowPos = Vector3.zero;
	private BALLDATA		m_CurrBallData = null;
	private bool			m_bFreeMode = false;
	private bool			m_bThrowCamera = true;

	/// <summary>
	/// Blend weight between the two spline sets: 0 gives the Min (blue) points, 1 the Max (red)
	/// points.
	/// </summary>
	public float			m_fRatio = 0.5f;

	private GameObject		m_MainCamera = null;
	private GameObject		m_HitCamera = null;

	private GameObject		m_PitchingPosObj = null;
	private GameObject		m_PitchingCenterPosObj = null;
	private GameObject		m_BallPosObj = null;
	
	public	bool			m_bLeft				= false;
	/// <summary>
	/// Passed to GameRule.CreatePlayer in Start: the batter gets the away uniform, and the pitcher
	/// and catcher get the home one.
	/// </summary>
	public	int				g_HomeUniformID		= 100001;
	public	int				g_AwayUniformID		= 100000;
	public	int				g_PitcherUID		= 10000017;
	public	int				g_BatterUID			= 10000010;
	public	int				g_CatcherUID		= 10000001;
	/// <summary>
	/// Cast to PLAYER_MOTION2 when played, so its values must line up with that enum and map
	/// through GetPlayerMotionType; NoMotion falls back to P_throw_1.
	/// </summary>
	public  BALLTOOL_MOTION m_ThrowAnimation	= BALLTOOL_MOTION.NoMotion;
	public  BALLTOOL_MOTION m_ReturnAnimation	= BALLTOOL_MOTION.NoMotion;

	public override int GetClassType() { return 9; }

	// --------------------------------------------------------------------------------------
	// Purpose: 라이트 조이스틱 이벤트 함수..
	// --------------------------------------------------------------------------------------
	public override void RJoystickOnPress(RJoyStick stick) { }
	public override void RJoyStickOnRelease(RJoyStick stick) { }
	public override void RJoyStickOnChange(RJoyStick stick) { }
	
	// --------------------------------------------------------------------------------------
	// Purpose: 서버에서 온 리포팅을 처리한다...
	// --------------------------------------------------------------------------------------
	public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go) { }
	
	// --------------------------------------------------------------------------------------
	// 키입력에 대한 메시지 처리..
	// --------------------------------------------------------------------------------------
	public override void OnUIEvent(GameObject go, POINTER_INFO pInfo) {}

	// 속도때문에 내부 프리미터 계산을 줄인다.
	void ReCalcThrowSpeed()
	{
		// With a ratio of 1 and the default speed this gives 37.5 per second over 18.44, about
		// 0.4917 s; a ratio of 2 doubles it to about 0.983 s. A ratio of 0 makes the speed
		// infinite, so m_fSecPrtMeter becomes 0 and FixedUpdate removes the ball on its first
		// step.
		float fRealThrowSpeed = (float)m_fThrowSpeed * 1 / (float)m_CurrBallData.fHitViewThrowRatio;

		// 18.44 matches the batter's z position set in Start; the pitcher stands at the origin.
		m_fSecPrtMeter = (18.44f)/((fRealThrowSpeed/3600));
	}


	void Start ()
	{
		// m_CurrBallData must be set before RefreshSplineData, which sizes the control points from
		// m_CurrBallData.count.
		m_LevelManager = GameObject.Find ("LevelManager").GetComponent<s_LevelManager>();

		GlobalData.SetLevelManager( m_LevelManager );
		GlobalData.SetTHPrefab( m_THBallPrefab.transform );

		BALLDATA pData = m_LevelManager.m_BallDataManager.GetCurrentBallData();	

		m_CurrBallData = pData;

		// The spline has to be rebuilt before FindZeroPosition samples it, or fInTime would come
		// from the previous entry's points.
		RefreshSplineData ( m_BSplineMax, m_CurrBallData.SPMax );
		m_CurrBallData.fInTime = FindZeroPosition( m_BSplineMax );
		m_BSplineMax.GetComponent<BSpline>().SetSplineColor(Color.red);

		RefreshSplineData ( m_BSplineMin, m_CurrBallData.SPMin );
		m_BSplineMin.GetComponent<BSpline>().SetSplineColor(Color.blue);
		
		m_CurrBallData.fOutTime = FindZeroPosition( m_BSplineMin );

		RefreshInspectorData();

		m_MainCamera = GameObject.Find("ThrowCamera");
		m_HitCamera = GameObject.Find("HitCamera");

		m_PitchingPosObj = GameObject.Find( "PitchingCenter" );
		m_PitchingCenterPosObj = GameObject.Find( "PitchingCenterCalc" );
		m_BallPosObj = GameObject.Find( "BallPos" );

		// The batter stands 18.44 in front of the pitcher at the origin, and the catcher stands 2
		// further back; both face the pitcher.
		m_Batter = GameRule.CreatePlayer( (uint)g_AwayUniformID, (uint)g_BatterUID, GAME_ROLE.eGR_BATTER );
		m_Batter.SetPosition( new Vector3( 0.73f , 0, 18.44f ) );
		m_Batter.LookAt( Vector3.zero );
		m_Batter.ApplyPJShadow();

		m_Pitcher = GameRule.CreatePlayer( (uint)g_HomeUniformID, (uint)g_PitcherUID, GAME_ROLE.eGR_PITCHER );
		m_Pitcher.ApplyPJShadow();
		m_Pitcher.SetPosition( Vector3.zero );	

		m_Catcher = GameRule.CreatePlayer( (uint)g_HomeUniformID, (uint)g_CatcherUID, GAME_ROLE.eGR_CATCHER );
		m_Catcher.SetPosition( new Vector3( 0 , 0, 20.44f ) );
		m_Catcher.LookAt( Vector3.zero );
		m_Catcher.ApplyPJShadow();

		m_Batter .PlayAnimation( PLAYER_MOTION_TYPE.ePMT_B_WAIT );
		m_Pitcher .PlayAnimation( PLAYER_MOTION_TYPE.ePMT_P_WAIT_1 );
		m_Catcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_WAIT );

		// Needs m_CurrBallData, and SetActiveCamera needs the catcher and both cameras found
		// above, so these calls stay last.
		ReCalcThrowSpeed();

		GlobalData.CreateBallCacheManager();

		SetActiveCamera();
	}

	void OnDisable()
	{
		// Balances the cache manager created at the end of Start.
		GlobalData.DestroyBallCacheManager();
	}

	/// <summary>
	/// Interpolates each control point pair by m_fRatio, e.g. Min (0,1,5) and Max (1,1,5) at 0.5
	/// give (0.5,1,5). The Min set is indexed with the Max set's count, so both sets must have the
	/// same length.
	/// </summary>
	void BuildSplinePoint()
	{
        m_Spline = null;
		m_Spline = new Spline();

		//----- manual storage
		BSpline b1 = m_BSplineMax.GetComponent<BSpline>();
		BSpline b2 = m_BSplineMin.GetComponent<BSpline>();
		
		int count = b1.m_controlPoints.Length;
		Vector3[] pos = new Vector3[count];
		
		for (int i = 0; i < count; i++)
		{
			pos[i] = Vector3.Lerp(b2.m_controlPoints[i].transform.position ,b1.m_controlPoints[i].transform.position, m_fRatio);
		}
		
		m_Spline.Initialize(count, pos);	
	}

	/// <summary>
	/// Shears the points in x and y only, adding a linearly growing share of the offset that
	/// carries point posCount-1 onto targetPos; z is unchanged. The array is edited in place and
	/// returned. It needs at least two points, since the ramp divides by Length-1.
	/// </summary>
	public static Vector3[] AdjustBallSplinePosition( int ID, Vector3 targetPos,int posCount, Vector3[] SPPosition )
	{
		Vector3 adjustVector = SPPosition[posCount-1];
			
		adjustVector.x = targetPos.x - adjustVector.x;
		adjustVector.y = targetPos.y - adjustVector.y;

		int posLength = SPPosition.Length;

		for( int i=0; i < SPPosition.Length; ++i )
		{
			// For five points with the last at x 0 and a target x of 0.4, the x values gain 0,
			// 0.1, 0.2, 0.3 and 0.4.
			SPPosition[i].x += adjustVector.x * i / ( posLength - 1 );
			SPPosition[i].y += adjustVector.y * i / ( posLength - 1 );
		}

		// Pins that point exactly, z included, whatever the ramp gave it.
		SPPosition[posCount-1] = targetPos;

		return SPPosition;
	}
	/// <summary>
	/// Moves the first point onto the throw position in x and y, and gives later points an offset
	/// that fades as their z goes from 1 to 19.44. splineData must be at least as long as
	/// sourceData.
	/// </summary>
	void AdjustPos( Vector3 v3ThrowPos, Vector3[] splineData, BSplineControlPoint[] sourceData )
	{
		Vector3 targetPos = sourceData[0].transform.position;

		float YADD = v3ThrowPos.y - targetPos.y;
		float XADD = v3ThrowPos.x - targetPos.x;

		targetPos.x = v3ThrowPos.x;
		targetPos.y = v3ThrowPos.y;
		
		splineData[0] = targetPos;

		float calcX = 0;
		float calcY = 0;
		
		for( int i = 1; i < sourceData.Length ; ++i )
		{
			targetPos = sourceData[i].transform.position;

			// Mathf.Lerp clamps t, so points with z ≤ 1 keep the full offset and those at z ≥
			// 19.44 get none; with an x offset of 0.3, a point at z 10.22 (t = 0.5) gains 0.15.
			calcX = Mathf.Lerp( XADD, 0 , (( targetPos.z - 1.0f) / 18.44f) );
			calcY = Mathf.Lerp( YADD, 0 , ((targetPos.z - 1.0f) / 18.44f) );
			splineData[i] = new Vector3( targetPos.x + calcX, targetPos.y + calcY, targetPos.z );
		}
	}

	/// <summary>
	/// Same blend as BuildSplinePoint, but both sets are first anchored at v3ThrowPos through
	/// AdjustPos; abPos1 comes from Min, so m_fRatio 0 still means Min.
	/// </summary>
	void BuildSplinePoint2(Vector3 v3ThrowPos)
	{
		m_Spline = null;
		m_Spline = new Spline();
		
		//----- manual storage
		BSpline b1 = m_BSplineMax.GetComponent<BSpline>();
		BSpline b2 = m_BSplineMin.GetComponent<BSpline>();
		
		int count = b1.m_controlPoints.Length;
		Vector3[] pos = new Vector3[count];
		Vector3[] abPos1 = new Vector3[count];
		Vector3[] abPos2 = new Vector3[count];

		AdjustPos( v3ThrowPos, abPos1, b2.m_controlPoints );
		AdjustPos( v3ThrowPos, abPos2, b1.m_controlPoints );
		
		for (int i = 0; i < count; i++)
		{
			pos[i] = Vector3.Lerp( abPos1[i], abPos2[i] ,m_fRatio);
		}
		
		m_Spline.Initialize(count, pos);

		pos = null;
		abPos1 = null;
		abPos2 = null;
	}

	void OnThrowByMotion(Vector3 pos)
	{
		m_ThrowPos = pos;
		// Resetting the timer restarts the FixedUpdate flight from the spline's start.
		m_ThrowTime = 0f;
			
		Transform thPrefab = GlobalData.MakeTHPrefab();

		thPrefab.position = pos;

		// Registering the ball is what makes FixedUpdate start moving it.
		GlobalData.SetPitcherThrowBall( thPrefab.gameObject );
        
		ReCalcThrowSpeed();

		// The spline comes from the stored control points as they are; pos only places the ball
		// and is kept in m_ThrowPos for OnResetBasicSpline.
		BuildSplinePoint();
		//----- 자유모드일 때는 2D에 회전은 적용해주지 않는다.
		if( m_bFreeMode == true )
		{
			m_Spline.SetApplyRotate( false );

			// In free mode the spline is turned from the strike zone centre (at z 0) toward the
			// pointer picked with the mouse.
			Vector2 center = GameRule.GetStrikeZoneCenter();
			m_PitchingPosObj.transform.position = new Vector3( center.x, center.y, 0 );

			m_PitchingPosObj.transform.LookAt( m_BallPosObj.transform.position );
			m_Spline.SetRotation( m_PitchingPosObj.transform.rotation );
			m_Spline.SetApplyRotate( true );
		}
		else
		{
			m_Spline.SetRotation( Quaternion.identity );
		}
	}

	/// <summary>
	/// The throw view shows the catcher, while the hit view hides him; the LOD object follows
	/// whichever camera is active.
	/// </summary>
	private void SetActiveCamera()
	{
		if (m_bThrowCamera)
		{
			m_Catcher.GetGameObject().SetActive(true);
			m_HitCamera.SetActive(false);
			m_MainCamera.SetActive(true);
			
			GlobalData.SetLODObject(m_MainCamera);
		}
		else
		{
			m_Catcher.GetGameObject().SetActive(false);
			m_HitCamera.SetActive(true);
			m_MainCamera.SetActive(false);
			
			GlobalData.SetLODObject(m_HitCamera);
		}
	}

	// --------------------------------------------------------------------------------------
	// Purpose: MoirpAnimatoin의 모션 이벤트.
	// --------------------------------------------------------------------------------------
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion) {}

	/// <summary>
	/// Drives the throw chain: the catcher's CATCH5_CA ends, which starts the pitcher's throw; the
	/// throw ends, which releases the ball and starts the return; the return ends, which goes back
	/// to waiting.
	/// </summary>
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motionType) 
	{
		switch (motionType)
		{
			case PLAYER_MOTION_TYPE.ePMT_C_CATCH5_CA:
			{
				MotionUtil.PlayAnimation( go, PLAYER_MOTION_TYPE.ePMT_C_CATCH5_AC, PLAYER_MOTION2.HD_catch5_ac );

				if( m_ThrowAnimation != BALLTOOL_MOTION.NoMotion )
				{
					PLAYER_MOTION_TYPE motionType2 = GetPlayerMotionType( (PLAYER_MOTION2)m_ThrowAnimation );
					MotionUtil.PlayAnimation( m_Pitcher.GetGameObject(), motionType2, (PLAYER_MOTION2)m_ThrowAnimation);
				}
				else
				{
					MotionUtil.PlayAnimation( m_Pitcher.GetGameObject(), PLAYER_MOTION_TYPE.ePMT_P_THROW_1, PLAYER_MOTION2.P_throw_1 );
				}
				
				break;
			}
			case PLAYER_MOTION_TYPE.ePMT_P_THROW_1:
			{
				BipedLinker linker = go.GetComponent<BipedLinker>();

				//----- 공던짐
				GameObject RHandDummy = linker.FindBiped(MotionUtil.GetPitcherHDummy(m_bLeft)); 
				
				OnThrowByMotion(RHandDummy.transform.position);
				
				// m_ReturnAnimation is used without a NoMotion check, unlike the throw animation
				// above.
				PLAYER_MOTION_TYPE motionType2 = GetPlayerMotionType( (PLAYER_MOTION2)m_ReturnAnimation );
				MotionUtil.PlayAnimation( m_Pitcher.GetGameObject(), motionType2, (PLAYER_MOTION2)m_ReturnAnimation);
				
				break;
			}
			case PLAYER_MOTION_TYPE.ePMT_P_RETURN:
			{
				m_Pitcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_P_WAIT_1 );						
				break;
			}
		}
	}

	/// <summary>
	/// Lays both spline sets evenly on a straight line from the last release point to the strike
	/// zone centre height at z 19.44; with 5 points they fall at 0, 0.25, 0.5, 0.75 and 1 of the
	/// way.
	/// </summary>
	public void OnResetBasicSpline()
	{
		BSpline bSpline = m_BSplineMax.GetComponent<BSpline>();
		int count = bSpline.m_controlPoints.Length;
		Vector3[] pos = new Vector3[count];

		Vector3 startPos = m_ThrowPos;
		Vector2 v2Base = GameRule.GetStrikeZoneCenter();
		Vector3 endPos = new Vector3(0, v2Base.y, 19.44f );
		
		for (int i = 0; i < count; i++)
		{
			pos[i] = startPos + (endPos - startPos) * i / (count - 1);
		}

		startPos.x = 0;
		bSpline.m_controlPoints[0].gameObject.transform.position = startPos;
		bSpline.m_controlPoints[count-1].gameObject.transform.position = endPos;

		// Writes indices 0 to count-2; the last point keeps endPos from the line above. The Min
		// set below is indexed with the Max set's count.
		for (int i = 0; i < count - 1; i++)
		{
			bSpline.m_controlPoints[i].gameObject.transform.position = pos[i];
		}

		bSpline = m_BSplineMin.GetComponent<BSpline>();

		startPos.x = 0;
		bSpline.m_controlPoints[0].gameObject.transform.position = startPos;
		bSpline.m_controlPoints[count-1].gameObject.transform.position = endPos;

		for (int i = 0; i < count - 1; i++)
		{
			bSpline.m_controlPoints[i].gameObject.transform.position = pos[i];
		}

		// Puts the aiming pointer back at the strike zone centre on the batter plane.
		m_BallPosObj.transform.position = new Vector3(v2Base.x, v2Base.y, 18.44f);
	}

	/// <summary>
	/// Destroys the current control-point objects and creates m_CurrBallData.count new ones at
	/// SPPos, named after the spline object with an index. Callers must switch m_CurrBallData
	/// before calling, and SPPos must hold at least that many entries.
	/// </summary>
	void RefreshSplineData( GameObject SPObject, Vector3[] SPPos )
	{
		BSpline bSpline = SPObject.GetComponent<BSpline>();

		int count = bSpline.m_controlPoints.Length;
		for (int i = 0; i < count; i++)
		{
			// GameObject.Destroy takes effect at the end of the frame, but the array is replaced
			// at once, so the spline never sees the old points.
			GameObject.Destroy(bSpline.m_controlPoints[i].gameObject);
		}
		bSpline.m_controlPoints = null;

		count = m_CurrBallData.count;
		GameObject obj = null;
		bSpline.m_controlPoints = new BSplineControlPoint[count];
		for (int i = 0; i < count; i++)
		{
			obj = Instantiate(m_SPPointPrefab, Vector3.zero, Quaternion.identity) as GameObject;
			
			obj.transform.position = SPPos[i];
			obj.name = SPObject.name + "[" + i + "]";
			bSpline.m_controlPoints[i] = obj.GetComponent<BSplineControlPoint>();
		}

		bSpline.Initialize();
	}

	/// <summary>
	/// The Max set's length becomes the stored count, and the Min set is read with that same count.
	/// </summary>
	void UpdateSplineData()
	{
		BSpline bSpline = m_BSplineMax.GetComponent<BSpline>();
		m_CurrBallData.count = bSpline.m_controlPoints.Length;
		m_CurrBallData.SPMax = null;
		m_CurrBallData.SPMax = new Vector3[m_CurrBallData.count];
		for( int i = 0 ; i < m_CurrBallData.count ; ++i ) m_CurrBallData.SPMax[i] = bSpline.m_controlPoints[i].transform.position;

		bSpline = m_BSplineMin.GetComponent<BSpline>();
		m_CurrBallData.SPMin = null;
		m_CurrBallData.SPMin = new Vector3[m_CurrBallData.count];
		for( int i = 0 ; i < m_CurrBallData.count ; ++i ) m_CurrBallData.SPMin[i] = bSpline.m_controlPoints[i].transform.position;
	}

	void RefreshInspectorData()
	{
		m_BallDataED.GetComponent<BallDataED>().SetData( m_CurrBallData );
	}

	/// <summary>
	/// Pulls only the inspector fields listed; the spline arrays come from UpdateSplineData.
	/// </summary>
	void UpdateInspectorData()
	{
		BallDataED bd = m_BallDataED.GetComponent<BallDataED>();
		m_CurrBallData.ID = bd.ID;
		m_CurrBallData.dataname = bd.dataname;
		m_CurrBallData.fInTime = bd.fInTime;
		m_CurrBallData.fOutTime = bd.fOutTime;
		m_CurrBallData.fMinSpeed = bd.fMinSpeed;
		m_CurrBallData.fMaxSpeed = bd.fMaxSpeed;
		m_CurrBallData.fThrowViewThrowRatio = bd.fThrowViewThrowRatio;
		m_CurrBallData.fHitViewThrowRatio = bd.fHitViewThrowRatio;
	}

	void NewData()
	{
		BallDataED bd = m_BallDataED.GetComponent<BallDataED>();
		// bd.name is Component.name, the inspector GameObject's name, not its dataname field.
		m_CurrBallData = m_LevelManager.m_BallDataManager.InsertData(bd.name);

		RefreshSplineData(m_BSplineMax, m_CurrBallData.SPMax);
		RefreshSplineData(m_BSplineMin, m_CurrBallData.SPMin);
		RefreshInspectorData();
	}

	void DeleteData()
	{
		m_LevelManager.m_BallDataManager.DeleteData(m_CurrBallData.dataname);
		// After deletion the manager's current entry is shown, so the scene and inspector follow
		// it.
		m_CurrBallData = m_LevelManager.m_BallDataManager.GetCurrentBallData();

		RefreshSplineData(m_BSplineMax, m_CurrBallData.SPMax);
		RefreshSplineData(m_BSplineMin, m_CurrBallData.SPMin);
		RefreshInspectorData();
	}

	/// <summary>
	/// Keyboard shortcuts that mirror the OnGUI buttons; GetKeyUp fires once, on release.
	/// </summary>
	void Update ()
	{	
		if (Input.GetKeyUp(KeyCode.T) == true)
		{
			// Same as the throw button in the throw view: the pitch starts from the catcher's
			// motion chain.
			m_Catcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_CATCH5_CA );
		}
		
		if (Input.GetKeyUp(KeyCode.L) == true)
		{
			m_LevelManager.m_BallDataManager.LoadDataAndroid();
		}
		
		if (Input.GetKeyUp(KeyCode.S) == true)
		{
			m_LevelManager.m_BallDataManager.SaveData();
		}

		if (Input.GetKeyUp(KeyCode.R) == true)
		{
			OnResetBasicSpline();
		}

		if (Input.GetKeyUp(KeyCode.C) == true)
		{
			ReCalcThrowSpeed();
		}

		if (Input.GetKeyUp(KeyCode.Z) == true)
		{
			m_CurrBallData = m_LevelManager.m_BallDataManager.GetPrevBallData();

			RefreshSplineData(m_BSplineMax, m_CurrBallData.SPMax);
			RefreshSplineData(m_BSplineMin, m_CurrBallData.SPMin);
			RefreshInspectorData();
		}
		
		if (Input.GetKeyUp(KeyCode.X) == true)
		{
			m_CurrBallData = m_LevelManager.m_BallDataManager.GetNextBallData();
			
			RefreshSplineData(m_BSplineMax, m_CurrBallData.SPMax);
			RefreshSplineData(m_BSplineMin, m_CurrBallData.SPMin);
			RefreshInspectorData();
		}
		
		if (Input.GetKeyUp(KeyCode.U) == true)
		{
			UpdateSplineData();
			UpdateInspectorData();
			RefreshInspectorData();
		}
	}

	/// <summary>
	/// Steps t by 0.001 and returns the first value where the spline reaches the batter plane (z ≥
	/// 18.44), or 1.0 if it never does. It takes up to about 1000 samples, and t builds up float
	/// error, so results are approximate.
	/// </summary>
	float FindZeroPosition(GameObject SPObject)
	{
		BSpline bSpline = SPObject.GetComponent<BSpline>();
		
		for (float i = 0; i < 1.0f; i += 0.001f)
		{
			Vector3 pos = bSpline.FindPosition(i);
			
			if (pos.z >= 18.44f)
			{
				return i;
			}
		}
		
		return 1.0f;
	}

	void ResetPointer()
	{
		Vector2 center = GameRule.GetStrikeZoneCenter();

		m_BallPosObj.transform.position = new Vector3( center.x, center.y, 18.44f );
	}

	void OnGUI ()
	{	
		// IMGUI calls OnGUI several times a frame, so these labels and button checks run once per
		// GUI event.
		GUILayout.Label( "BallData Count : " + m_LevelManager.m_BallDataManager.m_BallList.Count );
		GUILayout.Label( "[CURRENT]-------------" );
		int SPCount = 0;
		// SPMax can be null, so the count shows 0 instead of failing.
		if( m_CurrBallData.SPMax != null ) SPCount = m_CurrBallData.SPMax.Length;
		GUILayout.Label( "ID : " + m_CurrBallData.ID + ", Name : " + m_CurrBallData.dataname + ", SPCount : " + SPCount );
		GUILayout.Label( "Speed Max : " + m_CurrBallData.fMaxSpeed + ", Min : " + m_CurrBallData.fMinSpeed + ", THRatio : " + m_CurrBallData.fThrowViewThrowRatio + ", THRatio : " + m_CurrBallData.fHitViewThrowRatio);
		int wPos = Screen.width - 100;
		if(GUI.Button(new Rect(wPos, 10, 80, 30), "던지기"))
		{
			// In the hit view the catcher is deactivated and cannot start the chain, so the
			// pitcher's throw is played directly.
			if (m_bThrowCamera)
			{
				m_Catcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_CATCH5_CA );
			}
			else
			{
				if( m_ThrowAnimation != BALLTOOL_MOTION.NoMotion )
				{
					PLAYER_MOTION_TYPE motionType = GetPlayerMotionType( (PLAYER_MOTION2)m_ThrowAnimation );
					MotionUtil.PlayAnimation( m_Pitcher.GetGameObject(), motionType, (PLAYER_MOTION2)m_ThrowAnimation);
				}
				else
				{
					m_Pitcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_P_THROW_1 );
				}

			}
		}
		
		if(GUI.Button(new Rect(wPos, 50, 80, 30), "로드"))
		{
			m_LevelManager.m_BallDataManager.LoadDataAndroid();
		}

		if(GUI.Button(new Rect(wPos, 90, 80, 30), "저장"))
		{
			m_LevelManager.m_BallDataManager.SaveData();
		}
		
		if(GUI.Button(new Rect(wPos, 130, 80, 30), "리셋"))
		{
			OnResetBasicSpline();
		}

		if(GUI.Button(new Rect(wPos, 170, 80, 30), "속도갱신"))
		{
			ReCalcThrowSpeed();
		}

		if(GUI.Button(new Rect(wPos, 210, 80, 30), "이전"))
		{
			m_CurrBallData = m_LevelManager.m_BallDataManager.GetPrevBallData();
			
			RefreshSplineData(m_BSplineMax, m_CurrBallData.SPMax);
			RefreshSplineData(m_BSplineMin, m_CurrBallData.SPMin);
			RefreshInspectorData();
		}
		
		if(GUI.Button(new Rect(wPos, 250, 80, 30), "다음"))
		{
			m_CurrBallData = m_LevelManager.m_BallDataManager.GetNextBallData();
			
			RefreshSplineData(m_BSplineMax, m_CurrBallData.SPMax);
			RefreshSplineData(m_BSplineMin, m_CurrBallData.SPMin);
			RefreshInspectorData();
		}
		
		if(GUI.Button(new Rect(wPos, 290, 80, 30), "수정"))
		{
			UpdateSplineData();
			UpdateInspectorData();
			RefreshInspectorData();
		}
		
		// The label shows the current mode; clicking switches to the other one.
		if (m_bFreeMode)
		{
			if(GUI.Button(new Rect(wPos,330, 80, 30),  "자유모드"))
			{
				m_bFreeMode = !m_bFreeMode;
			}
		}
		else
		{
			if(GUI.Button(new Rect(wPos,330, 80, 30),  "제작모드"))
			{
				m_bFreeMode = !m_bFreeMode;
			}
		}
		
		if(GUI.Button(new Rect(wPos, 370, 80, 30), "제로위치"))
		{
			Vector3 creatPos = Vector3.zero;
			
			// Recomputes both crossing times, then puts the pointer where the Max spline crosses
			// the batter plane; rotation is applied only in free mode.
			m_CurrBallData.fInTime = FindZeroPosition(m_BSplineMax);
			m_CurrBallData.fOutTime = FindZeroPosition(m_BSplineMin);
			BSpline bSpline = m_BSplineMax.GetComponent<BSpline>();

			//----- 스플라인 회전
			if( m_bFreeMode == true )
			{
				bSpline.SetApplyRotation( true );
			}
			else
			{
				bSpline.SetApplyRotation( false );
			}

			creatPos = bSpline.FindPosition(m_CurrBallData.fInTime);
			GameObject.Find("BallPos").transform.position = creatPos;
			
			RefreshInspectorData();
		}
		
		if(GUI.Button(new Rect(wPos, 410, 80, 30), "구질추가"))
		{
			NewData();
		}
		
		if(GUI.Button(new Rect(wPos, 450, 80, 30), "구질삭제"))
		{
			DeleteData();
		}
		
		if (m_bThrowCamera)
		{
			if(GUI.Button(new Rect(wPos, 490, 80, 30), "TH카메라"))
			{
				m_bThrowCamera = !m_bThrowCamera;
				SetActiveCamera();
			}
		}
		else
		{
			if(GUI.Button(new Rect(wPos, 490, 80, 30),  "HIT카메라"))
			{
				m_bThrowCamera = !m_bThrowCamera;
				SetActiveCamera();
			}
		}

		if(GUI.Button(new Rect(wPos,530, 80, 30),  "포인터중심"))
		{
			ResetPointer();
		}

		if( Application.isEditor == true )
		{
			// Editor-only slow motion: 1 sets a tenth of normal speed and 2 restores it.
			if (Input.GetKeyUp(KeyCode.Alpha1))
			{
				Time.timeScale = 0.1f;
			}
			
			if (Input.GetKeyUp(KeyCode.Alpha2))
			{
				Time.timeScale = 1f;
			}
		}
	}

	void PickThrowPosition()
	{
		RaycastHit	hit;
		// Raycasts up to 1000 units from the throw camera; only hits on the object named PickPlane
		// move the pointer and turn the pitching centre toward it.
		Ray		ray = m_MainCamera.camera.ScreenPointToRay(Input.mousePosition);

		if(Physics.Raycast(ray, out hit, 1000))
		{
			if( hit.collider.gameObject == GameObject.Find( "PickPlane" ) )
			{
				Debug.DrawLine( ray.origin , hit.point );
				m_BallPosObj.transform.position = hit.point;

				m_PitchingPosObj.transform.LookAt( hit.point );
			}
		}
	}

	void FixedUpdate()
	{
		if( Input.GetMouseButton( 0 ) )
		{
			PickThrowPosition();
		}

		//	공이 멤버변수로 캐싱되어있고 Velocity로 이동시켰기 때문에 
		//	Rigidbody가 아니라 그냥 Transform으로 통제할 수가 없는 상태.
		//	방법은 FixedUpdate()활용하는 방법 밖에는 없을 것 같다
		if( GlobalData.GetPitcherThrowBall() != null )
		{
			// Inside FixedUpdate, Time.deltaTime returns the fixed step.
			m_ThrowTime+=Time.deltaTime;
			
			if(m_ThrowTime < m_fSecPrtMeter)
			{
				// With a 0.4917 s flight, 0.25 s elapsed gives t ≈ 0.508; the ball is removed
				// before t reaches 1.
				Vector3 playerPos = m_Spline.FindPosition(m_ThrowTime / m_fSecPrtMeter);
				GlobalData.GetPitcherThrowBall().transform.position = playerPos;
			}
			else
			{
				GlobalData.DestroyPitcherThrowBall();
			}
        }
    }

	/// <summary>
	/// Difference of the two vectors' polar angles; it is not wrapped, so it lies in (-2π, 2π).
	/// </summary>
	float Vector2Angle(Vector2 pos1, Vector2 pos2)
	{
		// fAngle은 라디안(Radian)
		float fAngle = Mathf.Atan2(pos1.y, pos1.x) - Mathf.Atan2(pos2.y, pos2.x);

		return fAngle;
	}

	/// <summary>
	/// Angle of the direction from pos1 to pos2 measured from +y toward +x, because the arguments
	/// are swapped from the usual Atan2(y, x).
	/// </summary>
	float Vector2Angle2(Vector2 pos1, Vector2 pos2)
	{
		// fAngle은 라디안(Radian)
		float fAngle = Mathf.Atan2(pos2.x - pos1.x, pos2.y - pos1.y);
		
		return fAngle;
	}

	Vector2 Vector2Rotate(Vector2 pVec, float angle)
	{
		// angle은 라디안(Radian)

		float fCos = Mathf.Cos( angle );
		float fSin = Mathf.Sin( angle );

		// Counter-clockwise rotation: (1,0) turned by π/2 gives about (0,1).
		float x = pVec.x*fCos - pVec.y*fSin;
		float y = pVec.x*fSin + pVec.y*fCos;

		return new Vector2( x, y );
	}

	void OnDrawGizmos()
	{
		// Gizmos draw in the editor before Start has found the scene objects, so this returns
		// until then.
		if ( m_PitchingCenterPosObj == null ) return;

		Vector3 pitchCenterPos = m_PitchingCenterPosObj.transform.position;
		Vector3 ballPos = m_BallPosObj.transform.position;

		if ( m_Spline != null )
		{
			Vector3 NowBallPos		= m_Spline.FindABSPosition( 0.99f );
			
			Vector3 pitch1stMoundPos = new Vector3(0, m_fPitchingPos, 18.44f );
			
			// With the pointer at y 1.0 this is 0.2; if the spline's end is at y 0.7, the sphere
			// is drawn at y 0.9.
			float Y = ( ballPos.y - pitch1stMoundPos.y );
			
			// Logs on every gizmo draw while a spline exists.
			Debug.Log( " StartPos3.y : " + pitchCenterPos.y + ", TargetPos3.y : " + ballPos.y + ", ballpos.y : " + NowBallPos.y +  ", Y : " + Y );
			
			Vector3 RealTargetPos = new Vector3( 0, NowBallPos.y + Y, 19.44f );
			
			Gizmos.DrawSphere( RealTargetPos , 0.1f );
		}
	}

	// 스타팅에서 실제 게임중의 플레이어 모션에서는 PLAYER_MOTION2를 쓰지 않으므로 역인덱싱하는 함수를 만들어서 사용한다.
	PLAYER_MOTION_TYPE GetPlayerMotionType( PLAYER_MOTION2 PMotion )
	{
		// Hold motions map only from the P_ and P_L_ variants; any other value gives ePMT_NONE,
		// which callers pass on to MotionUtil.PlayAnimation unchanged.
		switch( PMotion )
		{
		case PLAYER_MOTION2.P_return			:
		case PLAYER_MOTION2.P_L_return			:
		case PLAYER_MOTION2.PS_return			:
		case PLAYER_MOTION2.PU_return			:
		case PLAYER_MOTION2.PS_L_return			:
		case PLAYER_MOTION2.PU_L_return			:
		case PLAYER_MOTION2.P_057_L_return		:
			return PLAYER_MOTION_TYPE.ePMT_P_RETURN;
		case PLAYER_MOTION2.P_throw_1			:
		case PLAYER_MOTION2.P_L_throw_1			:
		case PLAYER_MOTION2.PS_throw_1			:
		case PLAYER_MOTION2.PU_throw_1			:
		case PLAYER_MOTION2.PS_L_throw_1		:
		case PLAYER_MOTION2.PU_L_throw_1		:
		case PLAYER_MOTION2.P_057_L_throw_1		:
			return PLAYER_MOTION_TYPE.ePMT_P_THROW_1;
		case PLAYER_MOTION2.P_wait_1			:
		case PLAYER_MOTION2.P_L_wait_1			:
		case PLAYER_MOTION2.PS_wait_1			:
		case PLAYER_MOTION2.PU_wait_1			:
		case PLAYER_MOTION2.PS_L_wait_1			:
		case PLAYER_MOTION2.PU_L_wait_1			:
		case PLAYER_MOTION2.P_057_L_wait_1		:
			return PLAYER_MOTION_TYPE.ePMT_P_WAIT_1;
		case PLAYER_MOTION2.P_hold_1b			:
		case PLAYER_MOTION2.P_L_hold_1b			:
			return PLAYER_MOTION_TYPE.ePMT_P_HOLD_1B;
		case PLAYER_MOTION2.P_hold_2b			:
		case PLAYER_MOTION2.P_L_hold_2b			:
			return PLAYER_MOTION_TYPE.ePMT_P_HOLD_2B;
		case PLAYER_MOTION2.P_hold_3b			:
		case PLAYER_MOTION2.P_L_hold_3b			:
			return PLAYER_MOTION_TYPE.ePMT_P_HOLD_3B;
		default									:
			return PLAYER_MOTION_TYPE.ePMT_NONE;
		}
    }
}
