/*
 * Positions and animates the main 3D camera from per-type entries in the camera table, and keeps a
 * separate pitcher camera, disabled at creation, configured from its own entry. Start must run
 * first, because it caches the main camera and the table and builds the pitcher camera.
 * ActiveCamera switches shots in several steps. It copies the table entry onto the camera and
 * rotates among variant shots for batter and pitcher start types. For some types it plays a named
 * animation or turns on name cards, and it also sets ball tracing. Update then runs every frame
 * and, depending on the current type, aims the camera at the hit ball, the thrown ball or the
 * player and adjusts its field of view.
 */
using UnityEngine;

public class HDLSCameraManager
{
	/// <summary>
	/// Scene UI whose ball position indicator the broadcast and foul updates drive. SetSceneUI must
	/// supply it before those shots are updated.
	/// </summary>
	public	HDLSceneUI	m_SceneUI		= null;
	
	/// <summary>
	/// Number of batter start variants per side, and of pitcher start variants, that the Inc
	/// methods cycle through.
	/// </summary>
	private const byte 	m_cbBSCameraCount	= 4;
	private const byte 	m_cbPSCameraCount	= 3;
	
		
	/// <summary>
	/// Point the broadcast camera aims at. It is kept between frames, so while m_bPositionFix is
	/// true the camera keeps looking at the last target.
	/// </summary>
	public Vector3		m_targetPos		= Vector3.zero;
	private Vector3		m_LookAt		= Vector3.zero;
	private Vector3		m_OrigLook		= Vector3.zero;
    public GameObject   m_MainCamera	= null;
	public	GameObject 	m_PitchCamera    = null;
    /// <summary>
    /// Type that Update dispatches on. For start shots it holds the rotated variant, not the type
    /// passed to ActiveCamera.
    /// </summary>
    private eCameraType m_currCamera    = eCameraType.eCT_NONE;
	public float		m_CameraPlayTime = 0f;
	/// <summary>
	/// When true, the per-frame updates follow the hit ball. ActiveCamera sets it for home-run and
	/// base shots, and may keep it for the shot that follows a home-run shot.
	/// </summary>
	private bool		m_bTraceBall	= false;
    /// <summary>
    /// Table entry last applied to the main camera. It is null until the first ActiveCamera call,
    /// so GetCurrCameraType and the update methods need that call first.
    /// </summary>
    private BCameraData m_CurrCameraData = null;
    private BCameraDataTBL m_CameraTBL;


	/// <summary>
	/// Next variant index for each start shot, advanced after use and wrapped at the counts above.
	/// </summary>
	private byte		m_BatterStartCameraLIndex 	= 0;
	private byte		m_BatterStartCameraRIndex 	= 0;
	private byte		m_PitcherStartCameraIndex 	= 0;

	/// <summary>
	/// While true, UpdateBrodcastCamera keeps its last target. ActiveCamera resets it to false for
	/// broadcast shots.
	/// </summary>
	public bool 		m_bPositionFix = false;
		
	// Function
	public void Start()
	{
		// find camera object
        m_MainCamera = GameObject.Find("3DCamera");
        GlobalData.SetLODObject(m_MainCamera);   
        // The table must be loaded before UpdatePitchCameraData below, which reads it.
        m_CameraTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_CAMERA_TBL) as BCameraDataTBL;
        GameObject UICamera = GameObject.Find("UICamera");
        GlobalData.SetCurrentUICamera(UICamera);

		// pitcher camera
		m_PitchCamera = new GameObject("PitcherCamera");
		// The new camera component is disabled here, so it renders nothing until something else
		// enables it.
		m_PitchCamera.AddComponent<Camera>();		
		m_PitchCamera.camera.enabled = false;		
		UpdatePitchCameraData();
	}

	public void SetSceneUI(HDLSceneUI SceneUI)
	{
		m_SceneUI =  SceneUI;
	}
	
	/// <summary>
	/// Returns the type recorded in m_CurrCameraData, the entry ActiveCamera found last.
	/// </summary>
	public eCameraType GetCurrCameraType()
	{
		return m_CurrCameraData.m_eCameraType;
	}
	public GameObject GetCamera()
	{
		return m_MainCamera;
	}
	
	/// <summary>
	/// Every type maps to the main camera's Camera component, which is how GetCurrCamera and
	/// UpdateFoulCamera reach the main camera.
	/// </summary>
	public Camera GetCamera(eCameraType type)
	{
		return m_MainCamera.camera;
	}
	
	public GameObject GetPitchCameraObj()
	{
		return m_PitchCamera;
	}

	public Camera GetPitchCamera()
	{
		return m_PitchCamera.camera;		
	}
	
	public Camera GetCurrCamera()
	{
		return GetCamera(m_currCamera);
	}
	
	/// <summary>
	/// Acts only when the game manager reports class type 6, the case in which it is cast to
	/// HDLSceneManager. For any other type, name cards are left as they are.
	/// </summary>
	private void ActiveNameCard(bool bActive)
	{
		AIPlayerManager AIPManager = null;
		
		MonoBehaviourExtend obj = GlobalData.GetGameManager();
		
		// set name card state
		if( obj.GetClassType() == 6 )
		{
			AIPManager = (obj as HDLSceneManager).GetAIPlayerManager();
			AIPManager.ActiveNameCard(bActive);
		}
	}
	
	
	/// <summary>
	/// Sets the object and its Camera component to the same state.
	/// </summary>
	private void SetActiveCamera(GameObject go, bool bActive)
	{
		go.SetActive( bActive );
		go.camera.enabled = bActive;
	}
	
	/// <summary>
	/// Applies the current entry's transform, lens and light values, then clears the look-at target
	/// and stops any running animation. ActiveCamera calls this before playing a shot's animation,
	/// because calling it afterwards would stop that animation.
	/// </summary>
	private void UpdateCameraData()
	{		
		m_MainCamera.transform.position = m_CurrCameraData.m_v3Position;		
		m_MainCamera.transform.eulerAngles = m_CurrCameraData.m_v3Rotation;
		
		Camera cam = m_MainCamera.camera;
		
		cam.fieldOfView = m_CurrCameraData.m_fFOV;
		cam.near = m_CurrCameraData.m_fNear;
		cam.far	 = m_CurrCameraData.m_fFar;

		CameraLight	lightCmp = m_MainCamera.GetComponent<CameraLight>();
		lightCmp.fLightIntensity = m_CurrCameraData.m_LightIntensity;
		lightCmp.cLightColor = m_CurrCameraData.m_LightColor;
		
		CameraLookAt lookAtCmp = m_MainCamera.GetComponent<CameraLookAt>();
		lookAtCmp.SetDeltaPos(Vector3.zero);
		lookAtCmp.SetTarget(null);
		
		m_MainCamera.animation.Stop();
	}
	
	/// <summary>
	/// Reads the pitcher entry and copies only its transform and lens values. Unlike
	/// UpdateCameraData, it sets no light or look-at state.
	/// </summary>
	private void UpdatePitchCameraData()
	{
        BCameraData CameraData = null;
        if (m_CameraTBL.FindFromTBL(eCameraType.eCT_PITCHERCAMERA, out CameraData) == false)
        {
            Debug.LogError(" Camera Do not Exist!! Tyep : " + m_currCamera);
        }
		
		m_PitchCamera.transform.position = CameraData.m_v3Position;
		m_PitchCamera.transform.eulerAngles = CameraData.m_v3Rotation;
		
		Camera cam = m_PitchCamera.camera;
		cam.fieldOfView = CameraData.m_fFOV;
		cam.near = CameraData.m_fNear;
		cam.far	 = CameraData.m_fFar;
	}

	
	/// <summary>
	/// Makes the main camera's CameraLookAt follow go, offset by v3DeltaPos. The next ActiveCamera
	/// call clears this through UpdateCameraData.
	/// </summary>
	public void SetLookAt(GameObject go, Vector3 v3DeltaPos)
	{
		CameraLookAt lookAtCmp = m_MainCamera.GetComponent<CameraLookAt>();		
		lookAtCmp.SetDeltaPos(v3DeltaPos);
		lookAtCmp.SetTarget(go);
	}
	
	/// <summary>
	/// Advances the index and wraps it, so index 3 is followed by 0 because the count is 4.
	/// </summary>
	private void IncBatterStartCameraL()
	{
		m_BatterStartCameraLIndex++;
		if( m_BatterStartCameraLIndex >= m_cbBSCameraCount )
		{
			m_BatterStartCameraLIndex = 0;
		}
	}
	private void IncBatterStartCameraR()
	{
		m_BatterStartCameraRIndex++;
		if( m_BatterStartCameraRIndex >= m_cbBSCameraCount )
		{
			m_BatterStartCameraRIndex = 0;
		}
	}
	
	/// <summary>
	/// Pitcher variants wrap after index 2.
	/// </summary>
	private void IncPitcherStartCamera()
	{
		m_PitcherStartCameraIndex++;
		if( m_PitcherStartCameraIndex >= m_cbPSCameraCount )
		{
			m_PitcherStartCameraIndex = 0;
		}
	}
	
	
	/// <summary>
	/// Also stores a point 5 units along the camera's current forward direction in m_OrigLook.
	/// </summary>
	public void SetTraceBall( bool bTraceball )
	{
		m_bTraceBall = bTraceball;
		
		m_OrigLook = m_MainCamera.transform.forward * 5.0f;
	}
	
	/// <summary>
	/// Order matters here. Tracing is decided from the previous m_currCamera before it is
	/// overwritten, then the requested type's entry is applied, and start types then replace it
	/// with a rotated variant. For example, with m_BatterStartCameraRIndex at 2,
	/// eCT_BATTERSTARTCAMERA applies eCT_BATTERSTARTCAMERA2 and leaves the index at 3. The next
	/// call applies variant 3 and wraps the index to 0.
	/// </summary>
	public void ActiveCamera(eCameraType type)
	{
		// Home-run and base shots always trace the ball. Otherwise tracing is cleared unless the
		// previous shot was a home-run type, so the shot after a home run keeps tracing.
		if( type == eCameraType.eCT_HOMERUNCAMERA || type == eCameraType.eCT_HOMERUNCAMERAL || type == eCameraType.eCT_HOMERUNCAMERA2 || type == eCameraType.eCT_1BASECAMERA || type == eCameraType.eCT_3BASECAMERA )
		{
			m_bTraceBall = true;
		}
		else
		if( m_currCamera != eCameraType.eCT_HOMERUNCAMERA && m_currCamera != eCameraType.eCT_HOMERUNCAMERAL && m_currCamera != eCameraType.eCT_HOMERUNCAMERA2 ) // 전 카메라가 홈런 전용카메라가 아닐 경우라면 초기화.
		{
			m_bTraceBall = false;
		}
			
		m_currCamera = type;

        // A failed lookup is only logged, and execution continues into UpdateCameraData.
        if (m_CameraTBL.FindFromTBL(m_currCamera, out m_CurrCameraData) == false)
        {
            Debug.LogError(" Camera Do not Exist!! Tyep : " + m_currCamera);
        }

        UpdateCameraData();

        // Name cards end up active only for broadcast and foul shots. Every other type, including
        // the four-ball shots, passes false to ActiveNameCard.
        bool bNameCardActive = false;

        GlobalData.SetLODObject(m_MainCamera.gameObject);



        switch (m_currCamera)
        {
            case eCameraType.eCT_BATTERSTARTCAMERA:
                {
                    // The variant comes from the current index, not from the request. Because
                    // m_currCamera is overwritten, Update sees the variant type and handles it in
                    // its default branch.
                    switch (m_BatterStartCameraRIndex)
                    {
                        case 0: m_currCamera = eCameraType.eCT_BATTERSTARTCAMERA; break;
                        case 1: m_currCamera = eCameraType.eCT_BATTERSTARTCAMERA1; break;
                        case 2: m_currCamera = eCameraType.eCT_BATTERSTARTCAMERA2; break;
                        case 3: m_currCamera = eCameraType.eCT_BATTERSTARTCAMERA3; break;
                        default:
                            m_currCamera = eCameraType.eCT_BATTERSTARTCAMERA; break;
                    }

                    if (m_CameraTBL.FindFromTBL(m_currCamera, out m_CurrCameraData) == false)
                    {
                        Debug.LogError(" Camera Do not Exist!! Tyep : " + m_currCamera);
                    }

                    UpdateCameraData();
                    IncBatterStartCameraR();
                }
                break;

            case eCameraType.eCT_BATTERSTARTCAMERAL:
                {
                    switch (m_BatterStartCameraLIndex)
                    {
                        case 0: m_currCamera = eCameraType.eCT_BATTERSTARTCAMERAL; break;
                        case 1: m_currCamera = eCameraType.eCT_BATTERSTARTCAMERA1L; break;
                        case 2: m_currCamera = eCameraType.eCT_BATTERSTARTCAMERA2L; break;
                        case 3: m_currCamera = eCameraType.eCT_BATTERSTARTCAMERA3L; break;
                        default:
                            m_currCamera = eCameraType.eCT_BATTERSTARTCAMERAL; break;
                    }

                    if (m_CameraTBL.FindFromTBL(m_currCamera, out m_CurrCameraData) == false)
                    {
                        Debug.LogError(" Camera Do not Exist!! Tyep : " + m_currCamera); 
                    }

                    UpdateCameraData();
                    IncBatterStartCameraL();
                }
                break;

            case eCameraType.eCT_PITCHERSTARTCAMERA:
                {
                    switch (m_PitcherStartCameraIndex)
                    {
                        case 0: m_currCamera = eCameraType.eCT_PITCHERSTARTCAMERA; break;
                        case 1: m_currCamera = eCameraType.eCT_PITCHERSTARTCAMERA1; break;
                        case 2: m_currCamera = eCameraType.eCT_PITCHERSTARTCAMERA2; break;
                        default:
                            m_currCamera = eCameraType.eCT_PITCHERSTARTCAMERA; break;
                    }

                    if (m_CameraTBL.FindFromTBL(m_currCamera, out m_CurrCameraData) == false)
                    {
                        Debug.LogError(" Camera Do not Exist!! Tyep : " + m_currCamera);
                    }

                    UpdateCameraData();
                    IncPitcherStartCamera();
                }
                break;


            case eCameraType.eCT_BROADCASTCAMERA:
                {
                    // Broadcast shots start with a zeroed target and an unfixed position, so
                    // UpdateBrodcastCamera picks a fresh target on its next frame.
                    m_LookAt = Vector3.zero;
                    m_targetPos = Vector3.zero;

                    m_bPositionFix = false;

                    bNameCardActive = true;
                }
                break;

            case eCameraType.eCT_LINEUPCAMERA:
                {
                    m_MainCamera.animation.Play("CLineUp_ani");
                }
                break;

            case eCameraType.eCT_FOURBALLCAMERA:
                {
                    m_MainCamera.animation.Play("CFourBall_ani");
                    bNameCardActive = false;
                }
                break;

            case eCameraType.eCT_FOURBALLCAMERAL:
                {
                    m_MainCamera.animation.Play("CFourBallL_ani");
                    bNameCardActive = false;
                }
                break;

            case eCameraType.eCT_OPENNINGCAMERA:
                {
                    m_MainCamera.animation.Play("COpenning_ani");
                }
                break;

            case eCameraType.eCT_FOULCAMERA:
            case eCameraType.eCT_FOULCAMERAL:
            case eCameraType.eCT_FOULCAMERAR:
                {
                    bNameCardActive = true;
                }
                break;
        }

        ActiveNameCard(bNameCardActive);

        // The play timer restarts at zero on every activation.
        m_CameraPlayTime = 0.0f;
		
    }
	
	/// <summary>
	/// Registers the main camera as the LOD object every frame, then runs the per-type follow
	/// logic. The eCT_HOMERUNCAMERA and eCT_HOMERUNCAMERAL types get no per-frame change here.
	/// </summary>
	public void Update()
	{
		GlobalData.SetLODObject(m_MainCamera);
		
		switch(m_currCamera)
		{		
		case eCameraType.eCT_BROADCASTCAMERA:		UpdateBrodcastCamera();		break;
		case eCameraType.eCT_FOULCAMERA:
		case eCameraType.eCT_FOULCAMERAL:
		case eCameraType.eCT_FOULCAMERAR:
			UpdateFoulCamera();
			break;
		case eCameraType.eCT_1BASECAMERA:
		case eCameraType.eCT_3BASECAMERA:
			UpdateBaseCamera();
			break;
        case eCameraType.eCT_HOMERUNCAMERA2:
            UpdateHomeRun2Camera();
            break;
		
		case eCameraType.eCT_HOMERUNCAMERAL:
		case eCameraType.eCT_HOMERUNCAMERA:
			break;


		default:
			UpdateCamera();
			break;
		}
	}

	
	/// <summary>
	/// Runs only while tracing and while a hit ball exists. The pitcher shot widens its field of
	/// view by up to 5 degrees as the ball moves away from the origin, reaching the maximum at 30
	/// units. For example, a ball 15 units out gives t = 0.5 and FOV + 2.5.
	/// </summary>
	private void UpdateCamera()
	{		
		if( m_bTraceBall )
		{
			GameObject ball = GlobalData.GetSMHitBall();
		
			if( ball != null )
			{
				float dist = 0.0f;

				if( m_currCamera == eCameraType.eCT_PITCHERCAMERA )
				{
					dist = Vector3.Distance( Vector3.zero, ball.transform.position );
				
					float quate = 0.0f;
					quate = dist / 30.0f;
					if( quate > 1.0f )
					{
						quate = 1.0f;
					}
				
					m_MainCamera.camera.fieldOfView = Mathf.Lerp( m_CurrCameraData.m_fFOV , m_CurrCameraData.m_fFOV+5.0f , quate ) ;
					m_MainCamera.camera.near = 1.0f;
				}
				else
				{
					// Other shots widen by up to 10 degrees over 60 units, with Mathf.Lerp
					// clamping t, so a ball 30 units out gives FOV + 5. These shots aim 1 unit
					// below the ball.
					dist = Vector3.Distance( Vector3.zero, ball.transform.position );
				
					Vector3 ballPos = ball.transform.position;
					
					m_MainCamera.camera.fieldOfView = Mathf.Lerp( m_CurrCameraData.m_fFOV , m_CurrCameraData.m_fFOV+10.0f , dist / 60.0f ) ;
				
					m_MainCamera.camera.near = 2.0f;
					m_MainCamera.transform.LookAt( new Vector3(ballPos.x, ballPos.y-1.0f, ballPos.z) );
				}
			}
		}
	}

	/// <summary>
	/// Base shots keep their table field of view and, while tracing, aim 1 unit above the hit ball.
	/// </summary>
	private void UpdateBaseCamera()
	{
		if( m_bTraceBall )
		{
			GameObject ball = GlobalData.GetSMHitBall();
		
			if( ball != null )
			{
				Vector3 ballPos = ball.transform.position;
				m_MainCamera.transform.LookAt( new Vector3(ballPos.x, ballPos.y+1.0f, ballPos.z) );
			}
		}
	}

    /// <summary>
    /// The aim offset grows with the camera-to-ball distance. The first 10 units count as zero, and
    /// 70 more reach the 15-unit maximum. A ball 45 units away gives (45 - 10) / 70 = 0.5, so the
    /// camera aims 7.5 units below it with the table FOV. Within 10 units it aims at the ball
    /// itself and narrows to 30 degrees.
    /// </summary>
    private void UpdateHomeRun2Camera()
    {
        if (m_bTraceBall)
        {
            GameObject ball = GlobalData.GetSMHitBall();
            if (ball != null)
            {
                Vector3 ballPos = ball.transform.position;

                float dist = Vector3.Distance(m_MainCamera.transform.position, ballPos);
                dist -= 10.0f;
                if (dist < 0.0f)
                {
                    dist = 0.0f;
                }
                dist = dist / 70.0f;
                if (dist > 1.0f)
                    dist = 1.0f;

                float LookAt = Mathf.Lerp(0, 15.0f, dist);

                if (dist == 0)
                {
                    m_MainCamera.transform.LookAt(new Vector3(ballPos.x, ballPos.y - LookAt, ballPos.z));
                    m_MainCamera.camera.fieldOfView = 30.0f;
                }
                else
                {
                    m_MainCamera.transform.LookAt(new Vector3(ballPos.x, ballPos.y - LookAt, ballPos.z));
                    m_MainCamera.camera.fieldOfView = m_CurrCameraData.m_fFOV;
                }
            }
        }
    }
	
	/// <summary>
	/// While the position is not fixed, the target is chosen as follows. With a hit ball, it is the
	/// ball itself when tracing and otherwise the indicator the scene UI just placed for it.
	/// Without a hit ball, the indicator is hidden and the thrown ball is used, or failing that the
	/// attached player's Bip001 bone. If none of these exists, the previous target stays.
	/// </summary>
	private void UpdateBrodcastCamera()
	{
		if( m_bPositionFix == false )
		{
			GameObject ball = GlobalData.GetSMHitBall();
			if( ball != null )
			{
				m_SceneUI.SetBallPosIndicator( ball );
			
				if( m_bTraceBall )
				{
					m_targetPos = ball.transform.position;
				}
				else
				{
					ball = m_SceneUI.GetBallPosIndicator();
					if( ball != null )
						m_targetPos = ball.transform.position;
				}
			}
			else
			{		
				m_SceneUI.SetActiveBallPosIndicator(false);
			
				ball = GlobalData.GetThrowBall2();
                if (ball != null)
                {
                    m_targetPos = ball.transform.position;
                }
                else if (GlobalData.GetAttachedPlayer() != null)
                {
                    BipedLinker linker = GlobalData.GetAttachedPlayer().GetBipedLinker();

                    m_targetPos = linker.FindBiped("Bip001").transform.position;
                }
			}
		}		
		
		// Without tracing, the target is flattened onto the ground plane before aiming.
		if( !m_bTraceBall )
			m_targetPos.y = 0.0f;
		
		m_LookAt = m_targetPos;		
		
		m_MainCamera.transform.LookAt( m_LookAt );
		
		// For untraced targets within 48 units of the origin, the table FOV is kept. Beyond that,
		// the FOV narrows from 8 to 4 over the next 82 units. For example, 89 units gives (89 -
		// 48) / 82 = 0.5 and FOV 6, and past 130 units it stays at 4.
		if( !m_bTraceBall )
		{
			float dist = Vector3.Distance(Vector3.zero, m_LookAt);
			
			if( dist < 48.0f )
			{
				m_MainCamera.camera.fieldOfView = m_CurrCameraData.m_fFOV;
			}
			else
			{
				float f = ( ( dist - 48.0f) / 82.0f);
                if (f > 1.0f)
                {
                    f = 1.0f;
                }

				m_MainCamera.camera.fieldOfView = Mathf.Lerp(8.0f , 4.0f, f);
			}
		}
	}

	/// <summary>
	/// Runs regardless of m_bTraceBall. While the ball's z is 0 or less, the camera aims at the
	/// ball's ground-plane point, and once z is positive it aims at the ball itself.
	/// </summary>
	private void UpdateFoulCamera()
	{
		GameObject ball = GlobalData.GetSMHitBall();
		
		if( ball != null )
		{
			Vector3 ballPos = ball.transform.position;
			m_SceneUI.SetBallPosIndicator( ball );
			
			if( ballPos.z <= 0.0f )
			{
				ballPos.y = 0.0f;
				GetCurrCamera().gameObject.transform.LookAt( ballPos );
			}
			else
			{
				GetCurrCamera().gameObject.transform.LookAt( ball.transform.position );
			}
		
		}
	}
}
