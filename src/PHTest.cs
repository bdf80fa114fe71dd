/*
 * Keyboard-driven checks of the ball physics components against named scene objects. F and G
 * configure and launch the BallPhysics3 on the THBall and HBall objects with the current angles.
 * The arrow keys change those angles by one degree and relaunch THBall. A, B, C and D run single
 * checks: a base-to-base throw, stepping THBall along a base line, sampling a position at ten
 * seconds, and a rolling ball. The MakePHBall and MakeSMBall helpers spawn prefabs for a Rigidbody
 * and for BallPhysics3 flight. OnGUI shows the rigidbody ball's distance until BallCollision
 * freezes it.
 */
using UnityEngine;


public class PHTest : MonoBehaviour
{
	public Transform PHprefabs;
	public Transform SMprefabs;
	public float fAngle = 30f;
	public float fVelocity;
	
	
	private GameObject hitBall;
	
	
	
	private bool bBounce;
	private float fFlyDistance;
	
	private PlayerManager m_PlayerManager;
	
	public float m_fForce = 160f;
	private float m_fPosition;

	/// <summary>
	/// Launch angles in degrees shared by both Adjust methods. LH starts at −1 and LR at 0.
	/// </summary>
	private float g_LHAngle = -1f;
	private float g_LRAngle = 0f;

	public float m_fMass = 0.149f;
	private GameObject m_THBall, m_HTBall;

	// Use this for initialization
	void Start () 
	{	
		
		m_PlayerManager = new PlayerManager();
		m_PlayerManager.AddPlayer(1000, MAIN_ROLE.eMR_HERO);
		
		m_THBall = GameObject.Find("THBall");
		m_HTBall = GameObject.Find("HBall");
	}

	

	

	void AdjustTHBall()
	{
		// Only the setup calls are timed with real time; the ball's flight is not part of the
		// measure.
		float bStart = Time.realtimeSinceStartup;
		
		// 볼 헤딩을 맞춘다.
		BallPhysics3 bBP = m_THBall.GetComponent<BallPhysics3>();
		bBP.SetMass(0.149f);
		bBP.SetStartPos(new Vector3(0, 1f, 0));
		
		
		bBP.SetLHDegree(g_LHAngle);
		bBP.SetLRDegree(g_LRAngle);
		// The heading is the yaw LR around the y axis, which matches SetLRDegree.
		bBP.SetRotation( Quaternion.Euler(0f, g_LRAngle, 0f) );
		bBP.AddForce(400f, false);
		
		
		float bEnd = Time.realtimeSinceStartup - bStart;
		Debug.Log(" -Time.realtimeSinceStartup : "+bEnd);
	}


	void AdjustHTBall()
	{
		float bStart = Time.realtimeSinceStartup;
		
		// 볼 헤딩을 맞춘다.
		BallPhysics3 bBP = m_HTBall.GetComponent<BallPhysics3>();

		bBP.SetLRDegree(g_LRAngle);
		bBP.SetRotation( Quaternion.Euler(0f, g_LRAngle, 0f) );

		bBP.SetMass(0.149f);
		bBP.SetLHDegree(g_LHAngle);
		bBP.SetLRDegree(g_LRAngle);
		bBP.SetStartPos( new Vector3(0, 1f, 0));
		// The only launch here that clears the report object before the force is applied.
		bBP.SetReportObject(null);
		bBP.AddForce(400f, false);

		float bEnd = Time.realtimeSinceStartup - bStart;
		Debug.LogWarning(" -Time.realtimeSinceStartup : "+bEnd);

	}

	void THBallAction()
	{
		BallPhysics3 bBP = m_THBall.GetComponent<BallPhysics3>();
		Vector3 bPos = bBP.GetPosition(10f);
		Debug.Log(" Pos : "+bPos);
	}



	
	void Update()
	{
		if (Input.GetMouseButtonUp(0))
		{

		}
		
		if(Input.GetKeyUp(KeyCode.A))
		{
			Vector3 v1 = GameObject.Find("3stBase").transform.position;
			Vector3 v2 = GameObject.Find("1stBase").transform.position;
			// This 10 goes to CalcForce along with 0.149, the same value used as ball mass
			// elsewhere in this class.
			float fMass = 10f;

			float fForce = PhysicsUtil.CalcForce(v1, v2, fMass, 0.149f);
			// Turns the third-base marker toward first base so its rotation becomes the launch
			// heading for MakeSMBallV.
			GameObject.Find("3stBase").transform.LookAt(v2);

			Debug.Log("FForce : "+fForce);
			MakeSMBallV(v1, 10f, GameObject.Find("3stBase").transform.rotation, fForce);
		}
		
		if(Input.GetKeyUp(KeyCode.C))
		{
			THBallAction();
		}

		if(Input.GetKeyUp(KeyCode.D))
		{
			PhysicRoll bPZ = GameObject.Find("AccelTest").GetComponent<PhysicRoll>();
			bPZ.SetMass(0.149f);
			bPZ.SetStartPos( new Vector3(0f, 0f, 0) );
			bPZ.SetAcceleration(-2f);
			bPZ.Addforce(60f);
		}
		
		if(Input.GetKeyUp(KeyCode.B))
		{
			Vector3 startPos = GameObject.Find("2stBase").transform.position;
			Vector3 endPos = GameObject.Find("1stBase").transform.position;

			GameObject.Find("2stBase").transform.LookAt(endPos);

			// Each press moves THBall one unit further from second base toward first: rotation ×
			// (0,0,m) points m units along the facing, so the third press puts it 3 units out.
			// m_fPosition is never reset.
			m_fPosition = m_fPosition + 1f;
			Vector3 vLocalPos = new Vector3(0f, 0f, m_fPosition);
			Vector3 vPos = GameObject.Find("2stBase").transform.rotation * vLocalPos;


			GameObject.Find("THBall").transform.position = startPos + vPos;
		}
		
		if(Input.GetKeyUp(KeyCode.F))
		{
			AdjustTHBall();
		}

		if(Input.GetKeyUp(KeyCode.G))
		{
			AdjustHTBall();
		}

		if(Input.GetKeyUp(KeyCode.UpArrow))
		{
			g_LHAngle += 1f;
			AdjustTHBall();
		}
		
		if(Input.GetKeyUp(KeyCode.DownArrow))
		{
			g_LHAngle -= 1f;
			AdjustTHBall();
		}
		
		if(Input.GetKeyUp(KeyCode.LeftArrow))
		{
			g_LRAngle -= 1f;
			AdjustTHBall();
		}

		if(Input.GetKeyUp(KeyCode.RightArrow))
		{
			g_LRAngle += 1f;
			AdjustTHBall();
		}

	}
	
	void LateUpdate()
	{
		
		
		
	}
	
	
	void MakePHBall(Vector3 Pos, float LHValue, float LRValue, float hitForce)
	{
		Transform T = Instantiate(PHprefabs, Pos, Quaternion.identity) as Transform;
		T.collider.gameObject.name = "PHBALL";
		hitBall = T.gameObject;
		
		
		// Pitch LH and yaw LR define the direction, and the force is applied once along the
		// resulting forward.
		T.rotation = Quaternion.Euler(LHValue, LRValue, 0f);
		T.rigidbody.AddForce(T.forward * hitForce);
	}
	
	
	
	public bool MakeSMBall(Vector3 Pos, float LHValue, float LRValue, float hitForce)
	{
		Transform T = Instantiate(SMprefabs, Pos, Quaternion.identity) as Transform;
		T.gameObject.name = "SMBALL";

		BallPhysics3 bP = T.gameObject.GetComponent<BallPhysics3>();
		bP.SetRotation( Quaternion.Euler(0f, LRValue, 0f));
		bP.SetMass(m_fMass);
		bP.SetLHDegree(LHValue);
		bP.SetLRDegree(LRValue);
		bP.SetStartPos(Pos);
		bP.AddForce(hitForce, false);
		float bTime = bP.GetImpactTime(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
		// Asks the physics for the zero-impact time and point right after launch. The "BallPicker"
		// marker goes to that x/z at y = 0.1. The method always returns true.
		Vector3 vPosition = bP.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
		vPosition.y = 0.1f;
		GameObject.Find("BallPicker").transform.position = vPosition;
		Debug.LogError("Impact Pos : "+vPosition+", time : "+bTime);

		return true;
	}
	
	public void MakeSMBallV(Vector3 Pos, float LHValue, Quaternion dir, float fHitForce)
	{
		Transform T = Instantiate(SMprefabs, Pos, Quaternion.identity) as Transform;
		T.gameObject.name = "TMBALL";
		
		Debug.LogError(" Pos : "+Pos+" , LHValue : "+LHValue+", QT : "+dir+", fHitForce : "+fHitForce);
		
		BallPhysics3 bP = T.gameObject.GetComponent<BallPhysics3>();
		// The caller's rotation is used directly as the heading, and no LR degree is set, unlike
		// MakeSMBall. AddForce gets true here.
		bP.SetRotation( dir );
		bP.SetLHDegree(LHValue);
		bP.SetMass(m_fMass);
		bP.SetStartPos(Pos);
		bP.AddForce(fHitForce, true);

	}

	void OnGUI()
	{
		if(hitBall)
		{
			// Distance from the origin keeps updating until BallCollision sets bBounce; after that
			// the label shows the frozen value.
			if(!bBounce)
			{
				fFlyDistance = Vector3.Distance(Vector3.zero, hitBall.transform.position);
			}
			
			GUILayout.Label("FlyDist : " + fFlyDistance.ToString());
		}
		
	}
	
	public void BallCollision()
	{
		bBounce = true;
	}

	void OnDrawGizmos()
	{
		if(m_THBall != null)
		{
			// Passes gizmo drawing on to THBall's physics component, so its flight shows in the
			// editor.
			m_THBall.GetComponent<BallPhysics3>().OnDrawGizmos();
		}
	}
}
