/*
 * Test harness for pitching, hit physics, animation listing and lighting, driven by input in
 * Update. A mouse release picks ball data, bends its spline so the end lands at tagPos, spawns the
 * ball and starts the timer. FUpdate, run at the end of each Update, then moves the ball along the
 * spline until the flight time passes. Key 0 launches a physics ball and records its predicted
 * landing point for the gizmos. Delete reloads the animation clips whose names Start writes to a
 * file, and keys 1 to 3 set the daylight state.
 */
using UnityEngine;
using System;
using System.IO;

public class THTest : MonoBehaviour {
	
	[HideInInspector]
	public s_LevelManager 	LEVEL_MANAGER;
	[HideInInspector]
	public Spline			m_Spline;
	
	public	Transform		prefabBall;
	public	Vector3			tagPos;
	
	private	float m_fSecPrtMeter;
	
	private	CustomTimer m_StateTimer;
	
	[HideInInspector]
	public	GameObject m_curThBall;
	
	public GameObject	m_MotionObject;

	#region GAMEINPUT
	public GameObject	m_GameObject;
	public GameObject m_LookObject;
	
	public float	m_fLRValue		=	35.0f;
	public float	m_fLHValue		=	10.0f;
	
	public float	m_fHitForce		=	100.0f;
	
	public Vector3	m_ReachPos		=	Vector3.zero;
	public Vector3	m_MidPos		=	Vector3.zero;
	public Vector3	m_YPos			=	Vector3.zero;
	public Vector3	m_ZPos			=	Vector3.zero;
	#endregion
	// Use this for initialization
	void Start ()
	{
		m_StateTimer = new CustomTimer();
		AttachingLevelManager();
		
		GlobalData.SetLODObject(GameObject.Find("Main Camera"));
		
		CheckAnimation();
	}
	
	/// <summary>
	/// Projects two points at the same x and z, one on the ground and one 1.8 above it, and returns
	/// their screen-space y difference in pixels.
	/// </summary>
	private float PosToScreenY(Camera LODCamera, Vector3 Pos)
	{
		Vector3 origin = LODCamera.WorldToScreenPoint(new Vector3(Pos.x, 0.0f,Pos.z) );
		Vector3 extents = LODCamera.WorldToScreenPoint(new Vector3(Pos.x, 1.8f,Pos.z) );
		
		Debug.Log("origin : " + origin);
		Debug.Log("extent : " + extents);
		
		return extents.y - origin.y;
	}
	
	/// <summary>
	/// Writes each animation state name of the PRDefender_L instance on its own line in
	/// PRBatter.txt, the list that ReadAnimation reads back.
	/// </summary>
	private void CheckAnimation()
	{
		m_MotionObject = Instantiate(Resources.Load("Player/PRDefender_L")) as GameObject;
		
		int count = 0;
		
		FileInfo fileinfo = new FileInfo("./Assets/Resources/PRBatter.txt");
		StreamWriter sw = fileinfo.CreateText();
		
		foreach(AnimationState state in m_MotionObject.animation)
		{
			if(state != null)
			{
				sw.WriteLine(state.name);
				count ++;
			}
		}
		
		Debug.LogWarning(" animation Count : " + count);
		sw.Close();
	}
	
	/// <summary>
	/// Swaps the Animation component for a fresh one to clear all its clips, carrying over the wrap
	/// mode, auto play and physics flags. DestroyImmediate removes the old component at once,
	/// before the new one is added.
	/// </summary>
	private void EmptyAnimationStateArray(GameObject go)
	{
		if ( !go.animation )
			return;
	
		WrapMode wm = go.animation.wrapMode;
		bool apm    = go.animation.playAutomatically;
		bool ap     = go.animation.animatePhysics;
		
		DestroyImmediate(go.GetComponent(typeof(Animation)));
		Animation anim = (Animation)go.AddComponent(typeof(Animation));
		
		anim.wrapMode = wm;
		anim.playAutomatically = apm;
		anim.animatePhysics = ap;
	}
	
	/// <summary>
	/// Each line is a clip name; the clip is loaded from Animation/PlayerCommon/ and added under
	/// that same name. The file must already exist, as written by CheckAnimation in Start.
	/// </summary>
	private void ReadAnimation()
	{
		EmptyAnimationStateArray(m_MotionObject);
		
		FileInfo fileinfo = new FileInfo("./Assets/Resources/PRBatter.txt");
		StreamReader sr = fileinfo.OpenText();
		
		string path = "Animation/PlayerCommon/";
		
		while(sr.EndOfStream == false)
		{
			string motionName = sr.ReadLine();
			
			AnimationClip clip = Instantiate(Resources.Load(path+motionName)) as AnimationClip;
			m_MotionObject.animation.AddClip(clip, motionName);
		}
		sr.Close();
	}
	
	bool AttachingLevelManager()
	{
		if(LEVEL_MANAGER != null)
        {
            return true;
        }
		
		GameObject levelManagerObject = GameObject.Find("LevelManager");
		
		if(levelManagerObject)
		{	// 檢查是不是場景已經被 loading 好了 ?
			
			LEVEL_MANAGER = levelManagerObject.GetComponent<s_LevelManager>();
			
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Shears the path in x and y so that point posCount-1 lands on targetPos while point 0 stays
	/// put, and z is unchanged. With posCount 5 and an x gap of 0.4, points 0, 2 and 4 move by 0,
	/// 0.2 and 0.4. The array is changed in place, so the caller's SPMax holds the moved points.
	/// </summary>
	Vector3[] AdjustBallPosition(int ID, Vector3 targetPos, int posCount, Vector3[] SPPosition)
    {
        Vector3 v2 = SPPosition[posCount - 1];
        v2.x = targetPos.x - v2.x;
        v2.y = targetPos.y - v2.y;
		
        int num3 = posCount;
        for (int i = 0; i < SPPosition.Length; i++)
        {
			SPPosition[i].x += (v2.x * i) / (num3 - 1);
			SPPosition[i].y += (v2.y * i) / (num3 - 1);
        }
		
		return SPPosition;
    }
	
	private void  OnThrow()
	{
		// 取得所有 TH_BALL 的資料.
		int ID 			   = 1000000 + UnityEngine.Random.Range(0,1000)%2; //Ball 有兩種
		BALLDATA data	   = LEVEL_MANAGER.m_BallDataManager.GetBallData(ID);
		int HoldForHit_TotalTime = data.count;
		
		// 然後再調整 Position 的方向，讓 Y 軸能到達要投球的 Position 附近。
		Vector3[] spPositions = AdjustBallPosition( ID, tagPos, HoldForHit_TotalTime, data.SPMax );
		
		//Position From SPMax File.
		m_Spline = new Spline();
		if(!m_Spline.Initialize (HoldForHit_TotalTime,spPositions))
		{
			Debug.Log("Spline Initialize Failed!!");
			return;
		}
		
        Transform data1 = (Instantiate(prefabBall, data.SPMax[0], Quaternion.identity)) as Transform;	
		data1.gameObject.name = "TH_BALL";
        
		if(m_curThBall != null)
			Destroy(m_curThBall);
		
		m_curThBall = data1.gameObject;
		m_StateTimer.Active = true;
		
		//呼叫一次距離，
		m_fSecPrtMeter = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE) / (LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_SPEED) / 3600f);
	}
	
	void FUpdate()
	{
		if(m_StateTimer.Active == false)
			return;
		
		m_StateTimer.Time += Time.deltaTime;
		
		if( m_StateTimer.Time < m_fSecPrtMeter )
		{
			Vector3 tPosition = m_Spline.FindPosition( m_StateTimer.Time / m_fSecPrtMeter );
			
			if(m_curThBall != null)
				m_curThBall.transform.position = tPosition;
		}
		else
		{
			m_StateTimer.Active = false;
		}
	}
	
	/// <summary>
	/// Launches from (0, 0.8, 0) with m_fLRValue as the yaw and left-right angle and m_fLHValue as
	/// the other angle. It then stores the ball's position at the end of its lifetime in m_ZPos,
	/// which OnDrawGizmos draws in blue.
	/// </summary>
	private void OnFire()
	{
		GameObject obj = (Instantiate(prefabBall) as Transform).gameObject;
		obj.transform.position = new Vector3(0.0f, 0.8f, 0.0f);
		
		BallPhysics3 script = obj.GetComponent<BallPhysics3>();
		script.SetStartPos(new Vector3(0.0f, 0.8f, 0.0f));
		script.SetRotation(Quaternion.Euler(0, m_fLRValue, 0));
		script.SetLRDegree(m_fLRValue);
		
		// 球的重量和速度表 (Play / inc / VsConfig.cs)
		script.SetMass(0.149f);
		
		// (S_04_5f / MoInfo02.cs)
		script.SetLHDegree(m_fLHValue);
		
		script.AddForce(m_fHitForce, false);
		
		// 取得球的飛行時間，算出 Distance
		float liveTime = script.GetLiveTime();
		
		// 取出球的最後一個座標點
		m_ZPos		=	script.GetPosition(liveTime);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetMouseButtonUp(0))
        {
            OnThrow();
		}
		
		if(Input.GetKeyUp(KeyCode.Alpha0))
		{
			OnFire();
		}
		
		if(Input.GetKeyUp(KeyCode.Delete))
		{
			ReadAnimation();
		}
		
		if(Input.GetKeyUp(KeyCode.M))
		{
			float fDelta = PosToScreenY(GlobalData.g_LODObject.camera, Vector3.zero);
			Debug.LogWarning(" fDelta : " + fDelta);
		}
		
		if(Input.GetKeyUp(KeyCode.Alpha1))
		{
			DayLightManager tScript = GameObject.Find("GameManager").GetComponent<DayLightManager>();
			tScript.SetDayLight(DAY_LIGHT_STATE.eDLS_NOON);
		}
		
		if(Input.GetKeyUp(KeyCode.Alpha2))
		{
			DayLightManager tScript = GameObject.Find("GameManager").GetComponent<DayLightManager>();
			tScript.SetDayLight(DAY_LIGHT_STATE.eDLS_SUNSET);
		}
		
		if(Input.GetKeyUp(KeyCode.Alpha3))
		{
			DayLightManager tScript = GameObject.Find("GameManager").GetComponent<DayLightManager>();
			tScript.SetDayLight(DAY_LIGHT_STATE.eDLS_NIGHT);
		}
		
		FUpdate();
	}
	
	// Belong to Unity...
	void OnDrawGizmos()
	{
		// Draw Reach Label
		Gizmos.color = Color.yellow;
		Gizmos.DrawSphere(m_ReachPos,0.05f);
		
		Gizmos.color = Color.red;
		Gizmos.DrawSphere(m_MidPos,0.05f);
		
		Gizmos.color = Color.black;
		Gizmos.DrawSphere(m_YPos,0.05f);
		
		Gizmos.color = Color.blue;
		Gizmos.DrawSphere(m_ZPos,0.05f);
		
		// Needs m_GameObject and m_LookObject to be assigned. The object is turned to face the
		// look target, and the XZ angle along its forward direction is logged.
		m_GameObject.transform.LookAt(m_LookObject.transform.position);
		
		Vector3 startPos = m_GameObject.transform.position;
		Vector3 endPos   = startPos + (m_GameObject.transform.forward * 10.0f);
		
		float fAngle = PhysicsUtil.XZNormalAngle(startPos,endPos);
		
		Debug.LogWarning("fAngle : " + fAngle);
	}
}
