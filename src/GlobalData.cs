/*
 * Holds static state shared across a match: manager singletons, prefab transforms, the balls in
 * play (hit, attached, thrown, pitcher-thrown) and mode and record flags. Live balls are fetched
 * from and handed back to g_BallCacheManager, so CreateBallCacheManager must run before any Make
 * or Destroy ball call. Most Set and Get pairs only store and return a reference. The getters for
 * the tutorial, patch and player cache managers find or create a named scene object on first use.
 * Each Destroy call returns its ball to the cache under that ball's cache type and nulls the
 * matching fields, and the attach calls clear all four ball fields before placing a new ball on a
 * player.
 */
using UnityEngine;

// 전역 ( static 변수 ) 

public class GlobalData
{
    public const int g_ciMaxFindElement = 20;

    public static string g_groundFileName;


    public static s_LevelManager g_LevelManager = null;           //게임에서 사용하는 모든 상수 값

    public static SoundManager g_SoundManager = null;

    public static MonoBehaviourExtend g_currGameManager = null;   //현재 게임

    public static TutorialManager g_TutorialManager = null;

    public static AssetPatchDownloader g_AssetPatchManager = null;

    public static BallCacheManager  g_BallCacheManager = null;   //ball 캐시 매니저

    /// <summary>
    /// Caches the GameObject rather than the component, so GetPlayerCacheManager looks up the
    /// PlayerCacheManager component again on every call.
    /// </summary>
    private static GameObject       m_PlayerCacheManager = null;

    public static string            g_VersionName;

	public static Transform g_SMPrefabs = null;

	public static Transform g_AMPrefabs = null;

	public static Transform g_THPrefabs = null;

    public static GameObject g_SMHitBall = null;

	public static GameObject g_AttachBall = null;

	public static GameObject g_ThrowBall = null;

    public static GameObject g_PitcherThrowBall = null;

    public static GameObject g_LODObject = null;

    /// <summary>
    /// Filled only by SetLODObject from the camera as it is at that moment; moving the camera later
    /// does not refresh these planes.
    /// </summary>
    public static Plane[] g_LODObjectPlanes = null;

    public static GameObject g_CurrentUICamera = null;

    /// <summary>
    /// Cached BallPhysics3 of g_SMHitBall, kept in step with it by SetHitBall and DestroyHitBall so
    /// callers skip a GetComponent lookup.
    /// </summary>
    public static BallPhysics3 g_SMBallPhysic = null;

	/// <summary>
	/// The player holding g_AttachBall; DestroyAttachBall clears it together with the ball.
	/// </summary>
	public static AIPlayer g_AttachPlayer = null;


	public static bool g_bUseShadow = true;


    public static Vector3 g_ShadowAdjustPos = new Vector3(0.2f, 4.7f, 0.5f);


    public static bool g_PreLoading = false;

    public static bool g_bTestMode  = true;
    public static bool g_bLeagueMode = false;

    public static bool g_bMyHomeGround = false;

    public static bool g_bNetworkBattleMode = false;
    public static bool g_bNetworkExhibition = false;
    public static byte g_bBattleMode_Revenge = 0;
    public static int g_BattleMatchUID = 0;
    public static int g_BattleEnemyGameIndex = 0;
    public static int g_BattleNextEnterPoint = 0;

    public static bool g_bFullSimul = false;

    public static bool g_bMonthSimul = false;

    public static uint g_OtherTeamUID = 0;

    public static uint g_PlayGround = 0;

    public static int g_matchInfoRount =0;

    public static int m_DataVersion = 4;

    public static float g_UserControlWaitTime = 1;
    public static float g_TurnEndTime = 1;

    public static bool g_MyInfoSet = false;
    public static uint g_MyMatchCount = 0;
    public static uint g_MyWin = 0;
    public static uint g_MyLose = 0;
    public static uint g_MyDraw = 0;
    public static uint g_MyRanking = 0;

    public static uint g_OpponentUniformItemID = 0;
    public static uint g_OpponentUniformID = 0;

    public static uint g_HomeRotation = 0;
    public static uint g_AwayRotation = 0;

    public static bool g_SKTV = false;
    // Mouse input instead of touches in the scene UIs (HDLSceneUI, RJoyStick, HitLocalSceneState).
    public static bool g_BRIRAFEN = false;

    /// <summary>
    /// Only nulls references: the balls are not handed back to g_BallCacheManager, so call
    /// DestroyAllBall first if they should return to the cache. g_PitcherThrowBall and every
    /// manager except g_LevelManager keep their values.
    /// </summary>
    public static void Clear()
	{
		g_SMPrefabs = null;

		g_AMPrefabs = null;

		g_THPrefabs = null;

	    g_SMHitBall = null;

        g_AttachBall = null;

	    g_ThrowBall = null;

        g_SMBallPhysic = null;

        g_AttachPlayer = null;

        g_LevelManager  = null;
    }

    //s_LevelManager
    public static void SetLevelManager(s_LevelManager levelManager)
    {
        g_LevelManager = levelManager;
    }

    public static s_LevelManager GetLevelManager()
    {
        return g_LevelManager;
    }

    //SoundManager
    public static void SetSoundManager(SoundManager sManager)
    {
        g_SoundManager = sManager;
        // Initialize runs on every call, so setting the same manager twice initializes it twice; a
        // null argument throws here.
        g_SoundManager.Initialize();
    }

    public static SoundManager GetSoundManager()
    {
        return g_SoundManager;
    }

    public static void SetGameManager(MonoBehaviourExtend gameManager)
    {
        g_currGameManager = gameManager;
    }

    public static MonoBehaviourExtend GetGameManager()
    {
        return g_currGameManager;
    }

    //SM
    public static void SetSMPrefab( Transform SMPrefab )
    {
        g_SMPrefabs = SMPrefab;
    }


    public static void SetLODObject( GameObject lodCamera )
    {
        g_LODObjectPlanes = null;
        // Needs a Camera component on lodCamera, since the planes come from that camera's frustum.
        g_LODObjectPlanes = GeometryUtility.CalculateFrustumPlanes(lodCamera.camera);
        g_LODObject = lodCamera;
    }

    public static void SetCurrentUICamera( GameObject camera )
    {
        g_CurrentUICamera = camera;
    }


    //TutorialManager
    public static void SetTutorialManager( TutorialManager Manager )
    {
        g_TutorialManager = Manager;
    }

    public static TutorialManager GetTutorialManager()
    {
        // Resolved lazily: a scene object named "TutorialManager" is used if present, otherwise
        // one is created with the component added. The result is cached, but if the found object
        // lacks the component it stays null and the next call searches again.
        if( g_TutorialManager == null )
        {
            GameObject tutorialManagerObject = GameObject.Find( "TutorialManager" );

            if( tutorialManagerObject == null )
            {
                tutorialManagerObject = new GameObject( "TutorialManager" );
                tutorialManagerObject.AddComponent( typeof( TutorialManager ) );
            }

            g_TutorialManager = tutorialManagerObject.GetComponent<TutorialManager>();
        }

        return g_TutorialManager;
    }

    public static AssetPatchDownloader GetAssetPatchManager()
    {
        // Same find-or-create pattern as GetTutorialManager, using an object named "PatchManager".
        if (g_AssetPatchManager == null)
        {
            GameObject AssetPatchManagerObject = GameObject.Find("PatchManager");

            if (AssetPatchManagerObject == null)
            {
                AssetPatchManagerObject = new GameObject("PatchManager");
                AssetPatchManagerObject.AddComponent(typeof(AssetPatchDownloader));
            }

            g_AssetPatchManager = AssetPatchManagerObject.GetComponent<AssetPatchDownloader>();
        }

        return g_AssetPatchManager;
    }

    public static Transform MakeSMPrefab()
    {   
        // Throws if CreateBallCacheManager has not run, because g_BallCacheManager is still null.
        GameObject ballObject = g_BallCacheManager.GetBallFromCache(BALL_CACHE_TYPE.eBCT_HIT_BALL);
        ballObject.name = "BALL_HT";
        return  ballObject.transform;
    }

    public static Transform MakeThrowBall()
    {
        GameObject throwballObject = g_BallCacheManager.GetBallFromCache(BALL_CACHE_TYPE.eBCT_THROW_BALL);
        throwballObject.name = "BALL_TH";
        return throwballObject.transform;
    }

    //AM
    public static void SetAMPrefab( Transform AMPrefab )
    {
        g_AMPrefabs = AMPrefab;
    }

    public static Transform MakeAMPrefab()
    {
        GameObject ballObject = g_BallCacheManager.GetBallFromCache(BALL_CACHE_TYPE.eBCT_ATTACH_BALL);
        ballObject.name = "BALL_AT";
        return ballObject.transform;
    }

	/// <summary>
	/// Takes a hit ball from the cache, makes it the current hit ball, sets direction, mass, launch
	/// angle, start point and report target, then launches it. Each time AddForce refuses the
	/// force, LHValue goes up by one degree and it tries again. For example, LHValue 10 with two
	/// refusals launches at 12. The loop ends only when AddForce returns true.
	/// </summary>
	public static void MakeSMBall( Vector3 Pos, float LHValue, float LRValue, float hitForce, MonoBehaviourExtend rObj )
	{
		Transform SMBall = MakeSMPrefab();
        SMBall.position = Pos;
        
        // Registered before configuration, so g_SMBallPhysic already points to this ball's physics
        // while it is being set up.
        SetHitBall( SMBall.gameObject );

        BallPhysics3 Ball = SMBall.gameObject.GetComponent<BallPhysics3>();

        Ball.SetLRDegree( LRValue );

		// The yaw equals LRValue, so the ball's forward axis matches the left and right angle
		// given to SetLRDegree.
		Ball.SetRotation( Quaternion.Euler( 0, LRValue, 0 ) );

		Ball.SetMass( PhysicsUtil.cfBallMass );

		Ball.SetLHDegree( LHValue );

		Ball.SetStartPos( Pos );

        Ball.SetReportObject( rObj );

		bool bResult = false;

		do
		{
			bResult = Ball.AddForce( hitForce, false );

			if( !bResult )
			{
				LHValue ++;

				Ball.SetLHDegree( LHValue );
			}
		}
		while( !bResult );
	}

	// TH
	public static void SetTHPrefab( Transform THPrefab )
	{
		g_THPrefabs = THPrefab;
	}

	public static Transform MakeTHPrefab()
	{
        GameObject ballObject = g_BallCacheManager.GetBallFromCache(BALL_CACHE_TYPE.eBCT_PITCHER_THROWBALL);
        ballObject.name = "BALL_PTH";
        return ballObject.transform;
	}



    // SM Hit
    public static void SetHitBall( GameObject SMHitBall )
    {
        // Passing null clears g_SMHitBall but leaves g_SMBallPhysic holding the previous
        // component.
        g_SMHitBall = SMHitBall;

        if( g_SMHitBall != null )
        {
            g_SMBallPhysic = g_SMHitBall.GetComponent<BallPhysics3>();
        }
    }

    public static BallPhysics3 GetBallPhysic()
    {
        return g_SMBallPhysic;
    }

    public static void DestroyHitBall()
    {
        // Does nothing when no hit ball is live. Otherwise it returns the ball to the cache under
        // the hit-ball type and nulls both the ball and its physics reference.
        if (g_SMHitBall != null)
        {
            g_BallCacheManager.DestroyBall(BALL_CACHE_TYPE.eBCT_HIT_BALL, g_SMHitBall);
            g_SMHitBall = null;
            g_SMBallPhysic = null;
        }
    }

	public static void DestroyAllBall()
	{
		// Each call checks its own field, so any mix of live and absent balls is handled;
		// g_AttachPlayer is cleared through DestroyAttachBall.
		DestroyHitBall();

		DestroyPitcherThrowBall();

		DestroyAttachBall();

        DestroyThrowBall2();
	}

    public static void DestroyPitcherThrowBall()
    {
        if (g_PitcherThrowBall != null)
        {
            g_BallCacheManager.DestroyBall(BALL_CACHE_TYPE.eBCT_PITCHER_THROWBALL, g_PitcherThrowBall);
            g_PitcherThrowBall = null;
        }
    }

    public static void DestroyThrowBall2()
    {
        if (g_ThrowBall != null)
        {
            g_BallCacheManager.DestroyBall(BALL_CACHE_TYPE.eBCT_THROW_BALL, g_ThrowBall);
            g_ThrowBall = null;
        }
    }

    public static void DestroyAttachBall()
    {
        if (g_AttachBall != null)
        {
            g_BallCacheManager.DestroyBall(BALL_CACHE_TYPE.eBCT_ATTACH_BALL, g_AttachBall);
            g_AttachBall = null;
            g_AttachPlayer = null;
        }
    }

    public static GameObject GetSMHitBall()
    {
        return g_SMHitBall;
    }

	// AM
	public static void SetAttachBall( AIPlayer player, GameObject AttachBall )
	{
		g_AttachBall = AttachBall;

		g_AttachPlayer = player;
	}

	public static void SetAttachBall2Glove( AIPlayer player, bool bLeft )
	{
		// Clearing every ball first means only the new held ball remains. Position and rotation
		// are copied before parenting, so the ball sits exactly on the glove dummy bone and then
		// follows its animation.
		DestroyAllBall();

		Transform AMBall = MakeAMPrefab();

		GameObject Obj = player.GetBipedLinker().FindBiped( MotionUtil.GetGloveDummy( bLeft ) );

		AMBall.position = Obj.transform.position;

		AMBall.rotation = Obj.transform.rotation;
        
		AMBall.parent = Obj.transform;

		SetAttachBall( player, AMBall.gameObject );
	}

	public static void SetAttachBall2Hand( AIPlayer player, bool bLeft )
	{
		DestroyAllBall();

		Transform AMBall = MakeAMPrefab();

		// Same as SetAttachBall2Glove, except the ball goes on the pitcher hand dummy bone chosen
		// by bLeft.
		GameObject Obj = player.GetBipedLinker().FindBiped( MotionUtil.GetPitcherHDummy( bLeft ) );

		AMBall.position = Obj.transform.position;

		AMBall.rotation = Obj.transform.rotation;

		AMBall.parent = Obj.transform;
       
		SetAttachBall( player, AMBall.gameObject );
	}

	public static AIPlayer GetAttachedPlayer()
	{
		return g_AttachPlayer;
	}

	public static GameObject GetAttachBall()
	{
		return g_AttachBall;
	}

    public static void SetPitcherThrowBall( GameObject ThrowBall )
    {
        g_PitcherThrowBall = ThrowBall;
    }

    public static GameObject GetPitcherThrowBall()
    {
        return g_PitcherThrowBall;
    }

	public static void SetThrowBall2( GameObject ThrowBall )
	{
		g_ThrowBall = ThrowBall;
	}

    public static GameObject GetThrowBall2()
    {
        return g_ThrowBall;
    }

    //ball cache manager create / destroy
    public static void CreateBallCacheManager()
    {
        // The guard makes repeated calls no-ops, so one manager is created and initialized until
        // DestroyBallCacheManager clears it.
        if (g_BallCacheManager != null)
            return;

        g_BallCacheManager = new BallCacheManager();
        g_BallCacheManager.Initialize();

    }

    public static void DestroyBallCacheManager()
    {
        // No null check: calling this without a live manager, or twice in a row, throws.
        g_BallCacheManager.Destroy();
        g_BallCacheManager = null;
    
    }


    public static GameObject GetPlayerCacheManagerObj()
    {
        // Same find-or-create pattern as GetTutorialManager, with "PlayerCacheManager" and a
        // cached GameObject.
        if( m_PlayerCacheManager == null )
        {
            m_PlayerCacheManager = GameObject.Find("PlayerCacheManager");
            if( m_PlayerCacheManager == null )
            {
                m_PlayerCacheManager = new GameObject("PlayerCacheManager");
                m_PlayerCacheManager.AddComponent( typeof( PlayerCacheManager ) );
            }

        }

        return m_PlayerCacheManager;
    }

    public static PlayerCacheManager GetPlayerCacheManager()
    {
        return GetPlayerCacheManagerObj().GetComponent<PlayerCacheManager>();
    }
}
