/*
 * Drives a pitch-and-hit test scene from the keyboard. Start registers the scene's level manager
 * and creates the ball cache, which GlobalData.MakeSMBall relies on when the F key runs OnHit.
 * OnHit launches a ball and spawns a second prefab. Update then slides that prefab along z at a
 * fixed rate measured from the moment of the hit. OnGUI reads the launched ball's predicted ground
 * impact back from GlobalData.
 */
using UnityEngine;

public class DefTest : MonoBehaviourExtend
{
	GameObject m_THBall = null;
	float m_fStartTime = 0f;
	float m_fSecPerMeter = 0f;

	public override int GetClassType()
	{ return 11; }
	
	public override void RJoystickOnPress(RJoyStick stick)
	{ }
	public override void RJoyStickOnRelease(RJoyStick stick)
	{ }
	public override void RJoyStickOnChange(RJoyStick stick)
	{ }
	public override void OnReport(OBJECT_REPORT_TYPE reportType,GameObject go)
	{ }
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
	{ }
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
	{ }
	public override void OnUIEvent(GameObject go, POINTER_INFO pInfo)
	{ }

	void Start () 
	{
		GlobalData.SetLevelManager( GameObject.Find("LevelManager").GetComponent<s_LevelManager>() );
		GlobalData.CreateBallCacheManager();
	}

	/// <summary>
	/// Launches a ball from a fixed point with fixed values, passing this component as the last
	/// argument. The logged value is 500 × 0.149 = 74.5. Resetting m_fStartTime restarts the motion
	/// that Update applies to the new prefab.
	/// </summary>
	void OnHit()
	{
		Vector3 bStartPos = new Vector3(0f, 1.5f, 0f);

		float bSpeed = 500f;

		float bVelocity = 15f;
		float bForce = 15f;

		GlobalData.MakeSMBall( bStartPos, bVelocity, bForce, bSpeed, this );

		float bVelocity2 = bSpeed * (0.149f/1f);
		Debug.Log("Velocity : "+bVelocity2);

		m_fSecPerMeter = 38.88889f ;
		Debug.Log("fSecPrtMeter : "+m_fSecPerMeter);

		m_THBall = GlobalData.MakeTHPrefab().gameObject;
		m_THBall.transform.position = bStartPos;
		m_THBall.transform.LookAt(new Vector3(0f, 1.5f, 0f));
		m_fStartTime = 0f;
	}

	void FixedUpdate()
	{
	}


	void Update()
	{
		if(m_THBall != null)
		{
			// z = 18.44 − 38.88889·t, so 0.1 s after the hit the prefab sits at about z = 14.55.
			// Time.deltaTime follows the F5–F7 time scale, so the motion slows along with it.
			m_fStartTime += Time.deltaTime;
			m_THBall.transform.position = new Vector3(0, 1f, 18.44f-(m_fSecPerMeter*m_fStartTime));
		}
		
		if(Input.GetKeyUp(KeyCode.Alpha1))
		{
		}
		
		if(Input.GetKeyUp(KeyCode.Alpha5))
		{
			// A fixed point check for GameRule.CheckBoxInside, with the result logged.
			Vector2 bCenter = new Vector2(0f, 0f);
			float bHeight = 1f;
			Vector2 playerPos = new Vector2(0.5f, 0f);
			bool bRes = GameRule.CheckBoxInside(playerPos, bCenter, bHeight);
			Debug.Log(" Check Box Indside : "+bRes);
		
		}

		if(Input.GetKeyUp(KeyCode.F))
		{
			OnHit();
		}

		// The time-scale keys only act in the editor.
		if (Application.isEditor) {
			if (Input.GetKeyUp (KeyCode.F5)) {
				Time.timeScale = 0.1f;
			}
			if (Input.GetKeyUp (KeyCode.F6)) {
				Time.timeScale = 0.5f;
			}
			if (Input.GetKeyUp (KeyCode.F7)) {
				Time.timeScale = 1.0f;
			}
		}
	}

	void OnGUI()
	{
		if(GlobalData.GetSMHitBall() != null)
		{
			// Shows the distance from the world origin to the predicted zero-impact point, and
			// only while a hit ball exists.
			Vector3 bImpactPos = GlobalData.GetBallPhysic().GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
			string bStr = "Zero Impact : "+Vector3.Distance(Vector3.zero, bImpactPos);
			GUI.Button(new Rect(10f, 10f, 200f, 30f), bStr);
		}
	}
}
