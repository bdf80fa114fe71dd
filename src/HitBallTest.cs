/*
 * Editor test bench for batted balls, player formations and turning, worked through OnGUI buttons.
 * Start finds the level manager, the camera used for LOD, the look-target objects and the test
 * player, and creates the ball cache. CREATE_PLAYER places nine box players by formation role and
 * names each after its role. FIND NEAR later looks up one of them by that name, so it only works
 * after players exist and a ball has been hit. Update plays a half-second rotation of the test
 * player, but only while m_Timer is active.
 */
using UnityEngine;

public class HitBallTest : MonoBehaviourExtend
{
	/// <summary>
	/// Filled in by AttachingLevelManager from the scene object named "LevelManager". CreatePlayer
	/// reads formations through it.
	/// </summary>
	[HideInInspector]
	public s_LevelManager LEVEL_MANAGER;

	
	public GameObject m_BoxPlayer = null;
	/// <summary>
	/// Holds one slot per defensive role. Start sizes it to nine, and CreatePlayer fills slots 0–8.
	/// </summary>
	private GameObject[] m_PlayerList = null;
	
	public float m_fLHValue = 0f;
	public float m_fLRValue = 0f;
	public float m_fHitForce = 0f;
	
	/// <summary>
	/// Key of the formation that CreatePlayer looks up.
	/// </summary>
	public uint m_FormationUID = 400001;
	public Vector3 m_v3HitPos = Vector3.zero;

	public GameObject m_StartLook;
	public GameObject m_EndLook;

	public GameObject m_TestPlayer;
	public bool m_bLeft;

	Quaternion m_StartRot = Quaternion.identity;
	Quaternion m_MiddleRot = Quaternion.identity;
	Quaternion m_EndRot = Quaternion.identity;
	CustomTimer m_Timer = new CustomTimer();

	public bool m_bAction;
	public float m_fRotAngle;

	public override int GetClassType()
	{ return 99; }
	
	public override void RJoystickOnPress(RJoyStick stick)
	{ }
	public override void RJoyStickOnRelease(RJoyStick stick)
	{ }
	public override void RJoyStickOnChange(RJoyStick stick)
	{ }
	public override void OnReport(OBJECT_REPORT_TYPE reportType,GameObject go)
	{ }
	public override void OnUIEvent(GameObject go, POINTER_INFO pInfo)
	{ }

	void Start () 
	{
		AttachingLevelManager();
		GlobalData.SetLODObject( GameObject.Find("Main Camera") );
		
		m_PlayerList = new GameObject[9];
		GlobalData.CreateBallCacheManager();

		m_StartLook = GameObject.Find("StartLook");
		m_EndLook = GameObject.Find("EndLook");
		m_TestPlayer = GameObject.Find("TestPlayer");
	}

	// The ball cache goes with the tool, as BallTool's does, so a later scene makes its own.
	void OnDisable()
	{
		GlobalData.DestroyBallCacheManager();
	}

	bool AttachingLevelManager()
	{
		// Keeps a manager that is already assigned, and otherwise searches the scene once. Returns
		// false if no object named "LevelManager" exists.
		if (LEVEL_MANAGER != null)
		{ return true; }
		
		GameObject bGO = GameObject.Find("LevelManager");
		if(bGO)
		{ 
			LEVEL_MANAGER = bGO.GetComponent<s_LevelManager>();
			return true; 
		}
		return false;
	}


	void DestoryPlayer()
	{
		// Empty slots are skipped, so calling this before any players exist is harmless.
		foreach(GameObject go in m_PlayerList)
		{
			if(go != null)
			{ Destroy(go); }
		}
	}

	void CreatePlayer()
	{
		// The old players are removed before the lookup. If the formation is not found, the scene
		// is left with no players.
		DestoryPlayer();
		
		FormationData bFormation = null;
		if(!LEVEL_MANAGER.m_FormationDataManager.FindDefShiftData(m_FormationUID, out bFormation))
		{ return; }
		
		Vector3 bPos = Vector3.zero;
		for(int i=0; i<9; i++)
		{
			// Role index i doubles as the array slot. Each box is lifted to y = 0.9 and named
			// after its role so that GameObject.Find can reach it later.
			m_PlayerList[i] = Instantiate(m_BoxPlayer, Vector3.zero, Quaternion.identity) as GameObject;
			bPos = bFormation.GetPosition((AIDEF_PLAYER_ROLE2)i);  
			bPos.y = 0.9f;
			m_PlayerList[i].transform.position = bPos;
			m_PlayerList[i].name = ((AIDEF_PLAYER_ROLE2)i).ToString();
		}
	}



	void OnHit()
	{
		// Destory Old ball

		GlobalData.DestroyAllBall();

		// Create Sm Ball
		GlobalData.MakeSMBall(m_v3HitPos, m_fLHValue, m_fLRValue, m_fHitForce, null);
	}



	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
	{ }
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
	{ 
		Debug.Log(" motion : "+motion);
	}

	void ChangeAngle(float fAngle1, float fAngle2, out float f1, out float f2)
	{
		// Makes f2 the larger of the two values by moving the end yaw one turn up when needed. For
		// a start of 350° and an end of 10°, the result is f1 = 350 and f2 = 370. Equal yaws also
		// gain 360.
		if(fAngle1 < fAngle2)
		{
			f1 = fAngle1;
			f2 = fAngle2;
		}
		else
		{
			f1 = fAngle1;
			f2 = fAngle2+360f;
		}
	}

	void CalcMidRotPosition(Quaternion qStart, Quaternion qEnd, bool bLeft)
	{
		// 먼저 좌우회전인지 확인한다. 
		float fAngle1 = qStart.eulerAngles.y;
		float fAngle2 = qEnd.eulerAngles.y;
		
		float f1=0f, f2=0f;
		ChangeAngle(fAngle1, fAngle2, out f1, out f2);
		// Midway yaw between start and end. Left keeps the midpoint, and right takes the opposite
		// side. Continuing 350→370, left gives 360 and right gives 540.
		if(bLeft)
		{
			float fResult0 = (f2 - f1) * 0.5f;
			fAngle2 = f1 + fResult0;
		}
		else
		{
			float fResult0 = (f2 - f1) * 0.5f;
			fAngle2 = f1 + fResult0 + 180f;
		}
		Vector3 bV0 = new Vector3(0, 0, 1f);
	}


	void OnTurn()
	{
		// Faces the test player at the start target first, so the Rotator turns from that heading
		// toward the end target in the direction set by m_bLeft.
		m_TestPlayer.transform.LookAt( m_StartLook.transform.position );

		Rotator bRotator = m_TestPlayer.GetComponent<Rotator>(); 

		bRotator.SetSpeed(1f);

		bRotator.LookAt( m_StartLook.transform.position, m_EndLook.transform.position , m_bLeft);



	}

	void Update()
	{
		// Nothing here sets Active. Rotation only plays while some other caller has activated the
		// timer.
		if(m_Timer.Active ==false)
		{ return; }

		m_Timer.Time += Time.deltaTime;

		float bRatio = 1f;
		// The lerp covers 0.5 s; at Time = 0.25 the ratio is 0.5. After that the rotation snaps to
		// m_EndRot and the timer stops.
		if(m_Timer.Time < 0.5f)
		{
			bRatio = m_Timer.Time / 0.5f;
			m_TestPlayer.transform.rotation = Quaternion.Lerp(m_StartRot, m_EndRot, bRatio);
		}
		else
		{
			m_TestPlayer.transform.rotation = m_EndRot;
			m_Timer.Active = false;
		}
	}

	void OnLook()
	{
		m_TestPlayer.transform.LookAt( m_StartLook.transform.position );
	}

	void OnFindNear()
	{
		BallPhysics3 ballPhysic = GlobalData.GetBallPhysic();
		// Relies on CreatePlayer having named a box after this role. Without players, Find returns
		// null.
		GameObject bGOSBM = GameObject.Find(AIDEF_PLAYER_ROLE2.eADPR_SBMAN.ToString());

		float fReachTime = 0f;
		Vector3 calcPos = Vector3.zero;
		if( PhysicsUtil.GetNearestPosition(ballPhysic, bGOSBM.transform.position, out calcPos, out fReachTime) )
		{
			// Marks the nearest reachable point with the scene's "Sphere". The ball's own position
			// at the reach time is logged beside it for comparison.
			GameObject.Find("Sphere").transform.position = calcPos;
			Vector3 bBallPos = ballPhysic.GetPosition(fReachTime);
			Debug.Log("Ball ReachTime = "+fReachTime+" , CalcPos = "+calcPos+", BallPos = "+bBallPos);
		}
	}



	void OnGUI()
	{
		int bLeft = 10;
		if(GUI.Button(new Rect(bLeft, 10, 200, 30), "CREATE_PLAYER"))
		{
			CreatePlayer();
		}

		if(GUI.Button(new Rect(bLeft, 50, 200, 30), "HIT"))
		{
			OnHit();
		}

		if(GUI.Button(new Rect(bLeft, 90, 200, 30), "TURN"))
		{
			OnTurn();
		}

		if(GUI.Button(new Rect(bLeft, 130, 200, 30), "LOOK"))
		{
			OnLook();
		}

		if(GUI.Button(new Rect(bLeft, 170, 200, 30), "FIND NEAR"))
		{
			OnFindNear();
		}
	}

}
