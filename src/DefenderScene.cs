/*
 * Scene component that, on Start, looks up the scene object named "LevelManager", caches its
 * s_LevelManager, and publishes it along with the two prefab transforms through GlobalData. Each
 * frame, Update polls key releases for debug actions. These copy the inspector tuning fields into
 * PhysicsUtil's static fields and clear balls through GlobalData. Most of the overridden input,
 * motion and report callbacks have empty bodies.
 */
using UnityEngine;

public class DefenderScene : MonoBehaviourExtend
{
    private const float m_fMass = 0.149f;

    private s_LevelManager LEVEL_MANAGER;
        
    public Transform SMprefabs;
    public Transform AMprefabs;

    public float m_LHValue = 30;
    public float m_fForce = 160.0f;
    public float m_LRValue = 30;

    public float cfVelocity80PerTime = 6.0f;
    public float cfVelocity0PerTime = 0.3f;
    public float cfTimeAdjustValue = 0.7f;
    public int cfBallImpactCount = 3;

    public float cfAdjustForce0 = 0.55f;
    public float cfAdjustForce1 = 0.55f;
    public float cfAdjustForce2 = 0.55f;
    public float cfAdjustForce3 = 0.55f;
    

    public override int GetClassType() { return (int)GAMEMANAGER_TYPE.eGMT_DEFENDER_MANAGER; }

    public override void OnReport( OBJECT_REPORT_TYPE reportType, GameObject go )
    {
    }

    public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
    {
    }

    public override void OnUIEvent( GameObject go, POINTER_INFO pInfo )
    {}
    
    bool AttachingLevelManager()
    {
        // Returns early once a manager is cached, so the name lookup is skipped on later calls.
        if ( LEVEL_MANAGER != null ) return true;

        GameObject levelManagerGO = GameObject.Find( "LevelManager" );
        // Returns true as soon as the object is found, whether or not the component cast yields a
        // value.
        if ( levelManagerGO ) {
            LEVEL_MANAGER = levelManagerGO.GetComponent( "s_LevelManager" ) as s_LevelManager;
            return true;
        }

        // Registration as GlobalData's game manager happens only on this path, when no object
        // named LevelManager exists.
        GlobalData.SetGameManager(this);
        return false;
    }

    public override void RJoystickOnPress( RJoyStick stick )
    {
    }
    public override void RJoyStickOnRelease( RJoyStick stick )
    {
    }
    public override void RJoyStickOnChange( RJoyStick stick )
    {
    }

    void Start()
    {
        if ( AttachingLevelManager() == false ) {
            Debug.Log("Attaching Level Manager Failed!!");
        }

        // Runs even when attaching failed, so GlobalData can receive a null manager here.
        GlobalData.SetLevelManager( LEVEL_MANAGER );
        GlobalData.SetSMPrefab( SMprefabs );
        GlobalData.SetAMPrefab( AMprefabs );
    }
    
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
    {}

    void StartTurn()
    {
        GlobalData.DestroyAllBall();
    }

    void OnHit()
    {
    
    }
    void Update()
    {
        if ( Input.GetKeyUp(KeyCode.S) ) {
        }            

        if ( Input.GetKeyUp( KeyCode.F ) ) {
            // OnHit is invoked by name after half a second, and its body is empty.
            Invoke( "OnHit", 0.5f );
        }

        // Pushes the inspector values into PhysicsUtil's static fields so they can be retuned
        // while running; the separate Alpha1 check further down also clears all balls on the same
        // key release.
        if ( Input.GetKeyUp( KeyCode.Alpha1 ) ) {
            PhysicsUtil.cfVelocity80PerTime = cfVelocity80PerTime  ;
            PhysicsUtil.cfVelocity0PerTime = cfVelocity0PerTime    ;
            PhysicsUtil.cfTimeAdjustValue = cfTimeAdjustValue      ;
            PhysicsUtil.cfBallImpactCount = cfBallImpactCount      ;
        }

        if ( Input.GetKeyUp( KeyCode.Alpha5 ) ) {
            GlobalData.DestroyAllBall();
        }
        if ( Input.GetKeyUp( KeyCode.Alpha6 ) ) {
            GlobalData.DestroyAllBall();
        }
        if ( Input.GetKeyUp( KeyCode.Alpha1 ) ) {
            GlobalData.DestroyAllBall();
        }
    }
}
