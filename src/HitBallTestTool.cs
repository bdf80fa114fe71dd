/*
 * Standalone viewer for batted-ball flight with adjustable launch values and a choice of stadium.
 * Start builds the ball cache, finds the camera and the ground marker, and loads the first of
 * seven stadium prefabs from Resources. It also makes the translucent texture used as the label
 * background. OnGUI buttons step the launch values and the stadium index and launch a ball. Update
 * keeps the camera aimed at the current ball and narrows its field of view as the ball travels
 * deep.
 */
using UnityEngine;

public class HitBallTestTool : MonoBehaviour
{
	public GameObject m_BoxPlayer = null;
	private GameObject[] m_PlayerList = null;
	
	public float m_fLHValue = 0f;
	public float m_fLRValue = 0f;
	public float m_fHitForce = 0f;
	
	public uint m_FormationUID = 400001;
	public Vector3 m_v3HitPos = Vector3.zero;
	public GameObject m_MainCamera;
	public GameObject m_BallPosIndicator;
	public GameObject m_StadiumObject;

	public bool m_bLeft;

	
	Quaternion m_StartRot = Quaternion.identity;
	Quaternion m_MiddleRot = Quaternion.identity;
	Quaternion m_EndRot = Quaternion.identity;
	CustomTimer m_Timer = new CustomTimer();

	public bool m_bAction;
	public float m_fRotAngle;

	/// <summary>
	/// Resource names under "Stadium/". The index stays within 0–6 through IncStadiumIndex and
	/// DecStadiumIndex.
	/// </summary>
	string[] m_StadiumFileName;
	int m_StatiumIndex;

	void Start () 
	{
		m_PlayerList = new GameObject[9];
		GlobalData.CreateBallCacheManager();

		m_MainCamera = GameObject.Find("Main Camera");
		m_BallPosIndicator = GameObject.Find("BallPos");

		m_StadiumFileName = new string[7];
		m_StadiumFileName[0] = "stadium_hanbat";
		m_StadiumFileName[1] = "stadium_jamsil";
		m_StadiumFileName[2] = "stadium_mokdong";
		m_StadiumFileName[3] = "stadium_mudeng";
		m_StadiumFileName[4] = "stadium_munhak";
		m_StadiumFileName[5] = "stadium_sajik";
		m_StadiumFileName[6] = "stadium_simin";

		// m_StatiumIndex is 0 here unless it was set earlier, so the first entry loads.
		string bStadiumPath = "Stadium/" + m_StadiumFileName[m_StatiumIndex];
		m_StadiumObject = Instantiate(Resources.Load(bStadiumPath)) as GameObject;

		m_Texture2D = MakeTex(600, 1, new Color(0f,0f,0f, 0.5f));
	}
	
	/// <summary>
	/// Static, so all instances share one texture, and each Start replaces it.
	/// </summary>
	static Texture2D m_Texture2D = null;
	/// <summary>
	/// Fills width × height pixels with one colour, and Apply uploads them. Start asks for a 600×1
	/// strip of half-transparent black.
	/// </summary>
	static Texture2D MakeTex( int width, int height, Color col )
	{
		Color[] pix = new Color[width * height];
		for( int i = 0; i < pix.Length; ++i )
		{
			pix[i] = col;
		}
		Texture2D result = new Texture2D( width, height );
		result.SetPixels( pix );
		result.Apply();
		return result;
	}


	void IncStadiumIndex()
	{
		m_StatiumIndex++;
		// Clamps to the last entry instead of wrapping, so at the end the same stadium is
		// reloaded.
		if(m_StatiumIndex > 6)
		{ m_StatiumIndex = 6; }
	}

	void DecStadiumIndex()
	{
		m_StatiumIndex--;
		// Clamps at the first entry the same way.
		if(m_StatiumIndex < 0)
		{ m_StatiumIndex = 0; }
	}

	void DestoryPlayer()
	{
		foreach(GameObject go in m_PlayerList)
		{
			if(go != null)
			{ Destroy(go); }
		}
	}

	void OnHit()
	{
		// Destory Old ball

		GlobalData.DestroyAllBall();
		// Null is passed as the last argument, and the inspector and GUI values are used as they
		// stand.
		GlobalData.MakeSMBall(m_v3HitPos, m_fLHValue, m_fLRValue, m_fHitForce, null);
	}

	void ChangeAngle(float fAngle1, float fAngle2, out float f1, out float f2)
	{
		// Lifts the end yaw by 360 whenever it is not above the start, so f2 > f1; 350 and 10
		// become 350 and 370.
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
		// Left takes the halfway yaw, and right takes the halfway yaw plus 180.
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

	void OnFindNear()
	{
		BallPhysics3 ballPhysic = GlobalData.GetBallPhysic();
		// Needs a scene object named after the SBMAN role. The nearest point and the reach time
		// come from PhysicsUtil.
		GameObject bGOSBM = GameObject.Find(AIDEF_PLAYER_ROLE2.eADPR_SBMAN.ToString());
		
		float fReachTime = 0f;
		Vector3 calcPos = Vector3.zero;
		if( PhysicsUtil.GetNearestPosition(ballPhysic, bGOSBM.transform.position, out calcPos, out fReachTime) )
		{
			GameObject.Find("Sphere").transform.position = calcPos;
			Vector3 bBallPos = ballPhysic.GetPosition(fReachTime);
			Debug.Log("Ball ReachTime = "+fReachTime+" , CalcPos = "+calcPos+", BallPos = "+bBallPos);
		}
	}

	void Update()
	{
		BallPhysics3 bBP = GlobalData.GetBallPhysic();
		// With no ball, the camera falls back to looking at (0,0,38) with a 40° field of view.
		if( bBP != null )
		{
			Vector3 bBallPos = bBP.transform.position;
			m_MainCamera.transform.LookAt(bBallPos);

			// Past z = 38 the view zooms in. ratio = (distance from (0,0,38) + 38) / 130, so a
			// ball at (0,0,64) gives 64/130 ≈ 0.49 and a field of view of about 22°. Just past 38
			// the ratio is already about 0.29, which gives about 29°. Mathf.Lerp clamps the ratio,
			// so the zoom stops at 3.7° once the distance reaches 92.
			if(bBallPos.z > 38f)
			{
				float bSpace = Vector3.Distance(new Vector3(0f, 0f, 38f), bBallPos);
				float bRatio = (bSpace + 38f)/ 130f;
				
				m_MainCamera.camera.fieldOfView = Mathf.Lerp(40f, 3.7f, bRatio);
				// The ground marker follows the ball's x and z at y = 0.2, but only past z = 38.
				m_BallPosIndicator.transform.position = new Vector3(bBallPos.x, 0.2f, bBallPos.z);
			}
		}
		else
		{
			Vector3 bLookPos = new Vector3(0f, 0f, 38f);
			m_MainCamera.transform.LookAt(bLookPos);
			m_MainCamera.camera.fieldOfView = 40f;
		}
	}

	void OnGUI()
	{
		int bLeft = 10;
		// A new style each frame, with the shared translucent texture as the label background.
		GUIStyle bSkin = new GUIStyle();
		bSkin.normal.background = m_Texture2D;
		bSkin.normal.textColor = Color.white;



		if(GUI.Button(new Rect(Screen.width-120, 20, 100, 30), "HIT"))
		{
			GlobalData.DestroyAllBall();
			OnHit();
		}

		if(GUI.Button(new Rect(bLeft, 20, 100, 30), "STADIUM-"))
		{
			DecStadiumIndex();
			// The current stadium is destroyed before its replacement loads, so the two never
			// coexist.
			Destroy(m_StadiumObject);
			m_StadiumObject = null;
			string bStadiumPath = "Stadium/" + m_StadiumFileName[m_StatiumIndex];
			m_StadiumObject = Instantiate(Resources.Load(bStadiumPath)) as GameObject;
		}

		if(GUI.Button(new Rect(bLeft+110, 20, 100, 30), "STADIUM+"))
		{
			IncStadiumIndex();
			Destroy(m_StadiumObject);
			m_StadiumObject = null;
			string bStadiumPath = "Stadium/" + m_StadiumFileName[m_StatiumIndex];
			m_StadiumObject = Instantiate(Resources.Load(bStadiumPath)) as GameObject;
		}

		GUI.Label(new Rect(bLeft+240, 20, 300, 30), "STADIUM = "+m_StadiumFileName[m_StatiumIndex]+"", bSkin);

		// Steps are 1 for LHValue, 5 for LRValue and 10 for HitValue. None of them is clamped.
		if(GUI.Button(new Rect(bLeft, 60, 100, 30), "LHValue+"))
		{
			m_fLHValue +=1f;
		}

		if(GUI.Button(new Rect(bLeft+110, 60, 100, 30), "LHValue-"))
		{
			m_fLHValue -=1f;
		}
		GUI.Label(new Rect(bLeft+240, 60, 300, 30), "LHValue = "+m_fLHValue+"", bSkin);

		
		if(GUI.Button(new Rect(bLeft, 110, 100, 30), "LRValue+"))
		{
			m_fLRValue +=5f;
		}
		
		if(GUI.Button(new Rect(bLeft+110, 110, 100, 30), "LRValue-"))
		{
			m_fLRValue -=5f;
		}

		GUI.Label(new Rect(bLeft+240, 110, 300, 30), "LRValue = "+m_fLRValue+"", bSkin);

		if(GUI.Button(new Rect(bLeft, 150, 100, 30), "HitValue+"))
		{
			m_fHitForce += 10f;
		}
		
		if(GUI.Button(new Rect(bLeft+110, 150, 100, 30), "HitValue-"))
		{
			m_fHitForce -= 10f;
		}
		GUI.Label(new Rect(bLeft+240, 150, 300, 30), "HitValue = "+m_fHitForce+"", bSkin);

		if(GUI.Button(new Rect(bLeft, 400, 100, 30), "Quit"))
		{
			Application.Quit();
		}


	}


}
