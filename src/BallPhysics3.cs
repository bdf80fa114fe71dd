/*
 * Precomputes a ball's whole flight as a chain of bounce items followed by a chain of roll items,
 * then replays it over time on the owning GameObject. Callers set mass, launch angles, rotation,
 * start position and an optional report object, then call AddForce. AddForce feeds each item's
 * impact position, direction and time into the next item, and damps the force by surface type
 * between them. FixedUpdate advances a shared action clock, finds the item whose time range
 * contains it, moves the transform there, and sends impact, home-run and end reports through the
 * report object. Query methods read the same item arrays to answer position, time and collision
 * questions.
 */
using System;

using UnityEngine;

public class BallPhysics3 : MonoBehaviour
{
    /// <summary>
    /// Bounce segments, indexed directly by BALL_PHYSICS_STATUS values from eBPS_ZERO_IMPACT
    /// upward; each one's start time is the accumulated end of the ones before it.
    /// </summary>
    private BallBounceItem2[] m_BallBounceItem;
    /// <summary>
    /// Roll segments, indexed by a status minus eBPS_1_ROLLING; they follow the last bounce in
    /// time.
    /// </summary>
    private BallRollItem2[] m_BallRollItem;

    private float m_fMass;
    private float m_fLRDegree;
    private float m_fLHDegree;
    private float m_fForce;
    private Vector3 m_v3StartPos = Vector3.zero;
    private Quaternion m_QRotate = Quaternion.identity;
    private bool m_bActive = false;
    /// <summary>
    /// Total duration of the computed flight, summed from every built item's impact time in
    /// AddForce; FixedUpdate stops replaying once the action clock passes it.
    /// </summary>
    private float m_fLiveTime = 0f;
    /// <summary>
    /// Replay clock advanced by fixedDeltaTime; reset to zero at the end of each successful
    /// AddForce.
    /// </summary>
    private float m_fActionTime = 0;
    private BALL_PHYSICS_STATUS m_BPStatus = BALL_PHYSICS_STATUS.eBPS_NONE;
    private MonoBehaviourExtend m_ReportObject = null;

    /// <summary>
    /// Latch flags, so the impact and home-run reports each go out at most once per launch.
    /// </summary>
    private bool m_bImpacted = false;
    private bool m_bRepHomerun = false;


    public BallPhysics3()
    {
        // Every slot is filled here and never replaced, so later loops call into items without
        // allocating; Initialize and AddForce only reset their contents.
        m_BallBounceItem = new BallBounceItem2[PhysicsUtil.cfBallImpactCount];
        m_BallRollItem = new BallRollItem2[PhysicsUtil.cfBallRollCount];

        for (int i = 0; i < PhysicsUtil.cfBallImpactCount; ++i)
        {
            m_BallBounceItem[i] = new BallBounceItem2();
        }
    
        for (int i = 0; i < PhysicsUtil.cfBallRollCount; ++i)
        {
            m_BallRollItem[i] = new BallRollItem2();
        }
    }

    ~BallPhysics3()
    {

    }

    /// <summary>
    /// Returns the component and every item to an unlaunched state and drops the report object, so
    /// SetReportObject and the setters must be called again afterwards.
    /// </summary>
    public void Initialize()
    {
        m_v3StartPos = Vector3.zero;
        m_fMass = 0;
        m_fLRDegree = 0;
        m_fLHDegree = 0;
        m_fForce = 0;
        m_QRotate = Quaternion.identity;
        m_bActive = false;
        m_fLiveTime = 0;
        m_fActionTime = 0;
        m_BPStatus = BALL_PHYSICS_STATUS.eBPS_NONE;
        m_ReportObject = null;
        m_bImpacted = false;
        m_bRepHomerun = false;

        for (int i = 0; i < PhysicsUtil.cfBallImpactCount; ++i)
        {
            m_BallBounceItem[i].Initialize();
        }

        for (int i = 0; i < PhysicsUtil.cfBallRollCount; ++i)
        {
            m_BallRollItem[i].Initialize();
        }
    }

    public float GetActionTime()
    {
        return m_fActionTime;
    }

    public void SetMass(float fMass)
    {
        m_fMass = fMass;
    }

    public void SetLHDegree(float fDegree)
    {
        m_fLHDegree = fDegree;
    }

    public bool IsImpacted()
    {
        return m_bImpacted;
    }

    public float GetLHDegree()
    {
        return m_fLHDegree;
    }

    public void SetLRDegree(float fDegree)
    {
        m_fLRDegree = fDegree;
    }

    public float GetLRDegree()
    {
        return m_fLRDegree;
    }

    public void SetRotation(Quaternion qt)
    {
        m_QRotate = qt;
    }

    public Quaternion GetRotation()
    {
        return m_QRotate;
    }

    public void SetStartPos(Vector3 v3Pos)
    {
        m_v3StartPos = v3Pos;
    }

    public Vector3 GetStartPos()
    {
        return m_v3StartPos;
    }

    public float GetLiveTime()
    {
        return m_fLiveTime;
    }

    public BallBounceItem2 GetBallBounceItem(BALL_PHYSICS_STATUS eBPStatus)
    {
        // The status value is used as the array index as-is, so only bounce statuses are valid
        // here.
        return m_BallBounceItem[(int)eBPStatus];
    }

    public BallRollItem2 GetBallRollItem(BALL_PHYSICS_STATUS eBPStatus)
    {
        // Roll statuses start at eBPS_1_ROLLING, so that status maps to slot 0; a bounce status
        // gives a negative index and throws.
        int iIndex = (int)eBPStatus - (int)BALL_PHYSICS_STATUS.eBPS_1_ROLLING;

        return m_BallRollItem[iIndex];
    }

    private void SetPBStatus(BALL_PHYSICS_STATUS BPStatus)
    {
        m_BPStatus = BPStatus;
    }

    public BALL_PHYSICS_STATUS GetBPStatus()
    {
        return m_BPStatus;
    }

    public void SetReportObject(MonoBehaviourExtend rpObject)
    {
        m_ReportObject = rpObject;
    }

    /// <summary>
    /// Scales a surface's material factor by an angle factor interpolated between four PhysicsUtil
    /// constants over the bands [0,15), [15,30) and [30,90) of the value from Utility.FABS. For
    /// example, 7.5 gives the midpoint of cfBoundAtten1 and cfBoundAtten2, and 45 lies a quarter of
    /// the way from cfBoundAtten3 to cfBoundAtten4. Values of 90 or more, and NaN, which fails
    /// every comparison, return the material factor unscaled.
    /// </summary>
    private float CalcAttenValue(float fLHDegree, float matAttenValue)
    {
        float fDegree = Utility.FABS(fLHDegree);

        if (fDegree >= 0 && fDegree < 15)
        {
            float fAtten = Mathf.Lerp(PhysicsUtil.cfBoundAtten1, PhysicsUtil.cfBoundAtten2, fDegree / 15f);
            return fAtten * matAttenValue;
        }
        else if (fDegree >= 15 && fDegree < 30)
        {
            float fAtten = Mathf.Lerp(PhysicsUtil.cfBoundAtten2, PhysicsUtil.cfBoundAtten3, (fDegree - 15f) / 15f);

            return fAtten * matAttenValue;
        }
        else if (fDegree < 90)
        {
            float fAtten = Mathf.Lerp(PhysicsUtil.cfBoundAtten3, PhysicsUtil.cfBoundAtten4, (fDegree - 30) / 60f);

            return fAtten * matAttenValue;
        }

        return matAttenValue;
    }
    
    /// <summary>
    /// Builds the whole trajectory before any movement happens. bConverted true means fForce is
    /// used as given; otherwise PhysicsUtil.ConvertForce is applied first. Returns false only when
    /// the very first bounce cannot be computed; a later bounce or roll failure truncates the chain
    /// but still activates the replay.
    /// </summary>
    public bool AddForce(float fForce, bool bConverted)
    {
        if(bConverted)
        {
            m_fForce = fForce;
        }
        else
        {
            m_fForce = PhysicsUtil.ConvertForce(fForce);
        }


        // 초기 값을 설정 한다.
        float fLocalMass = m_fMass;
        // Working copies are advanced item by item, so the configured launch fields stay as the
        // caller set them.
        float fLocalLRDegree = m_fLRDegree;
        float fLocalLHDegree = m_fLHDegree;
        float fLocalForce = m_fForce;
        Vector3 v3LocalStartPos = m_v3StartPos;
        Quaternion qtLocalRotate = m_QRotate;

        // Live time doubles as the running start time of the next item, so it must be zeroed
        // before the chain is built.
        m_fLiveTime = 0;

        //임팩트 정보를 계산한다.
        BallBounceItem2 ball_bounceItem = null;

        // All bounce items are cleared before any is filled, so items past a failed one stay in
        // their initialized state.
        for (int i = 0; i < PhysicsUtil.cfBallImpactCount; ++i)
        {
            ball_bounceItem = m_BallBounceItem[i];
            ball_bounceItem.Initialize();
        }

        bool bAddForceError = false;

        for (int i = 0; i < PhysicsUtil.cfBallImpactCount; ++i)
        {
            // Each bounce starts from the previous bounce's impact state with the shared mass; the
            // first uses the launch values.
            ball_bounceItem = m_BallBounceItem[i];
            ball_bounceItem.SetMass(fLocalMass);
            ball_bounceItem.SetLHDegree(fLocalLHDegree);
            ball_bounceItem.SetLRDegree(fLocalLRDegree);
            ball_bounceItem.SetRotate(qtLocalRotate);
            ball_bounceItem.SetStartPos(v3LocalStartPos);
            ball_bounceItem.SetStartTime(m_fLiveTime);

            bool bAddForceret = ball_bounceItem.AddForce(fLocalForce, true);
            if (bAddForceret == false)
            {
                Debug.LogError(" AddForce Error!! fLHDegree = " + fLocalLHDegree +
                                                             ", fLRDegree = " + fLocalLRDegree +
                                                             ", QRotate = " + qtLocalRotate +
                                                             ", v3StartPos = " + v3LocalStartPos +
                                                             ", fCalcForce = " + fLocalForce);
                bAddForceError = true;
            }

            if (bAddForceError == false)
            {
                // The next bounce inherits this impact's direction and angle, its rotation is
                // rebuilt from the yaw alone, and its start time becomes the sum of all earlier
                // impact times.
                fLocalLRDegree = ball_bounceItem.GetImpactLRDegree();
                fLocalLHDegree = ball_bounceItem.GetImpactLHDegree();
                v3LocalStartPos = ball_bounceItem.GetImpactPos();
                qtLocalRotate = Quaternion.Euler(0, fLocalLRDegree, 0);
                m_fLiveTime += ball_bounceItem.GetImpactTime();

                if (i < (int)BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT + PhysicsUtil.cfBallImpactCount)
                {
                    MESH_ATTRIBUTE mattr = ball_bounceItem.GetImapctMeshAttribute();

                    // Force is multiplied, not replaced, so damping compounds: with a material
                    // factor of 0.5 and an angle factor of 0.8, the next bounce gets 40 percent of
                    // the force this one had. Attributes not listed leave the force unchanged.
                    switch (mattr)
                    {
                        case MESH_ATTRIBUTE.eMATTR_NONE:
                        case MESH_ATTRIBUTE.eMATTR_NN_NORMAL:
                        case MESH_ATTRIBUTE.eMATTR_HR_HOMERUN_CHECKER:
                            fLocalForce *= CalcAttenValue(fLocalLHDegree, PhysicsUtil.cfBoundNormal);
                            break;

                        case MESH_ATTRIBUTE.eMATTR_IR_WIREMESH:
                            fLocalForce *= CalcAttenValue(fLocalLHDegree, PhysicsUtil.cfBoundWire);
                            break;

                        case MESH_ATTRIBUTE.eMATTR_HD_CEMENT:
                            fLocalForce *= CalcAttenValue(fLocalLHDegree, PhysicsUtil.cfBoundCement);
                            break;

                        case MESH_ATTRIBUTE.eMATTR_HD_STAND:
                            fLocalForce *= CalcAttenValue(fLocalLHDegree, PhysicsUtil.cfBoundStand);
                            break;

                        case MESH_ATTRIBUTE.eMATTR_FS_FENSE:
                            fLocalForce *= CalcAttenValue(fLocalLHDegree, PhysicsUtil.cfBoundFense);
                            break;

                        case MESH_ATTRIBUTE.eMATTR_WB_WEB:
                            fLocalForce *= CalcAttenValue(fLocalLHDegree, PhysicsUtil.cfBoundWeb);
                            break;

                        case MESH_ATTRIBUTE.eMATTR_MD_MOUND:
                            fLocalForce *= CalcAttenValue(fLocalLHDegree, PhysicsUtil.cfBoundMound);
                            break;

                        case MESH_ATTRIBUTE.eMATTR_OT_STADIUM:
                            fLocalForce *= CalcAttenValue(fLocalLHDegree, PhysicsUtil.cfBoundWeb);
                            break;
                    }
                }
            }
            else
            {
                // A failure on the first bounce leaves nothing to replay, so the launch is
                // rejected; a later failure keeps the bounces already built.
                if(i == (int)BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT)
                {
                    return false;
                }

                break;
            }
        }

        // Second pass over the bounces: a horizontal probe at a fixed height of 10, between each
        // bounce's start and impact XZ positions, looks for a home-run checker the bounce itself
        // did not flag.
        int eBPStatus = 0;
        for(eBPStatus = 0; eBPStatus < PhysicsUtil.cfBallImpactCount; ++eBPStatus)
        {
            ball_bounceItem = m_BallBounceItem[eBPStatus];

            Vector3 v3SrtPos = ball_bounceItem.GetStartPos();
            Vector3 v3EndPos = ball_bounceItem.GetImpactPos();
            v3EndPos.y = v3SrtPos.y = 10;

            Vector3 v3ImpactPos = Vector3.zero;
            Vector3 v3PickedNormal = Vector3.zero;
            Attribute attr = null;

            int bit = PhysicsUtil.MakeLayer(GAMEOBJECT_LAYER.eGOL_VIS_COLLISION, GAMEOBJECT_LAYER.eGOL_VIS_COLLISION_GROUND, GAMEOBJECT_LAYER.eGOL_INV_COLLISION);
            bool bRet = ball_bounceItem.WorldInterSection(v3SrtPos, v3EndPos, bit, out v3ImpactPos, out attr, out v3PickedNormal);
            // The bounce is marked over the fence and given a home-run time of 0.9 times its
            // duration, e.g. 0.9 for a bounce lasting from 2.0 to 3.0.
            if (bRet && attr.m_MeshAttrib == MESH_ATTRIBUTE.eMATTR_HR_HOMERUN_CHECKER && ball_bounceItem.IsOverFence() == false)
            {
                Debug.LogError("홈런 체커 디텍트이지만, 오버펜스가 아닙니다.");
                ball_bounceItem.SetOverFence();
                ball_bounceItem.SetHomeRunTime((ball_bounceItem.GetEndTime() - ball_bounceItem.GetStartTime()) * 0.9f);
            }
        }

        BallRollItem2 ball_rollItem = null;

        // Roll items are cleared even when a bounce failed, so no stale roll data from an earlier
        // launch is replayed.
        for (int i = 0; i < PhysicsUtil.cfBallRollCount; ++i, ++eBPStatus)
        {
            ball_rollItem = m_BallRollItem[i];
            ball_rollItem.Initialize();
        }

        // Rolling is appended only when every bounce succeeded; it starts from the last bounce's
        // impact position, direction and damped force.
        if (!bAddForceError)
        {
            for (int i = 0; i < PhysicsUtil.cfBallRollCount; ++i, ++eBPStatus)
            {
                ball_rollItem = m_BallRollItem[i];
                ball_rollItem.SetMass(fLocalMass);
                ball_rollItem.SetRotate(qtLocalRotate);
                ball_rollItem.SetStartPos(v3LocalStartPos);
                ball_rollItem.SetStartTime(m_fLiveTime);
                // Each roll decelerates at a constant 1.5 units per second squared along its own
                // forward axis.
                ball_rollItem.SetAcceleration(-1.5f);
                bool bAddForceret = ball_rollItem.AddConvertForce(fLocalForce);
                if (bAddForceret == false)
                {
                    Debug.LogError(" AddForce Error!! fLHDegree = " + fLocalLHDegree +
                                                                 ", fLRDegree = " + fLocalLRDegree +
                                                                 ", QRotate = " + qtLocalRotate +
                                                                 ", v3StartPos = " + v3LocalStartPos +
                                                                 ", fCalcForce = " + fLocalForce);
                    bAddForceError = true;
                    break;
                }

                fLocalLRDegree = ball_rollItem.GetImpactLRDegree();
                v3LocalStartPos = ball_rollItem.GetImpactPos();
                // The next roll starts with the force the ball still had when this roll hit
                // something, not with the launch force.
                fLocalForce = ball_rollItem.GetImpactForce();
                qtLocalRotate = Quaternion.Euler(0, fLocalLRDegree, 0);
                m_fLiveTime += ball_rollItem.GetImpactTime();

                // A roll that reaches its stopping point without hitting anything ends the chain,
                // with the ball at rest.
                if(false == ball_rollItem.GetCollision())
                    break;

                // Fence contacts use cfRollingFense and everything else uses cfRollingNormal as
                // the damping factor for the following roll.
                if (ball_rollItem.GetImpactMeshAttribute() == MESH_ATTRIBUTE.eMATTR_FS_FENSE)
                {
                    fLocalForce *= PhysicsUtil.cfRollingFense;
                }
                else
                {
                    fLocalForce *= PhysicsUtil.cfRollingNormal;
                }        
            }
        }

        // Activation and the clock reset come last, so FixedUpdate only replays a chain that has
        // been fully built.
        m_bActive = true;
        m_fActionTime = 0;

        return true;
    }

    public Vector3 GetPosition()
    {
        return GetPosition(m_fActionTime);
    }

    /// <summary>
    /// Finds the first bounce, then the first roll, whose time range contains fTime, and evaluates
    /// it at the time relative to that item's start; at a shared boundary the earlier item wins.
    /// Times outside every range yield Vector3.zero.
    /// </summary>
    public Vector3 GetPosition(float fTime)
    {
        for (int i = 0; i < PhysicsUtil.cfBallImpactCount; ++i)
        {
            if (m_BallBounceItem[i].CheckMyTimeRange(fTime))
            {
                return m_BallBounceItem[i].CalcPosition(fTime - m_BallBounceItem[i].GetStartTime());
            }
        }


        for (int i = 0; i < PhysicsUtil.cfBallRollCount; ++i)
        {
            if (m_BallRollItem[i].CheckMyTimeRange(fTime))
            {
                return m_BallRollItem[i].CalcPosition(fTime - m_BallRollItem[i].GetStartTime());
            }
        }

        return Vector3.zero;
    }

    /// <summary>
    /// Both this and CheckBallisRoll test the replay clock rather than an argument, so they reflect
    /// where FixedUpdate currently is.
    /// </summary>
    public bool CheckBallisBound(out BallBounceItem2 boundItem)
    {
        for (int i = 0; i < PhysicsUtil.cfBallImpactCount; ++i)
        {
            if (m_BallBounceItem[i].CheckMyTimeRange(m_fActionTime))
            {
                boundItem = m_BallBounceItem[i];
                return true;
            }
        }

        boundItem = null;

        return false;   
    }

    public bool CheckBallisRoll(out BallRollItem2 rollItem)
    {
        for (int i = 0; i < PhysicsUtil.cfBallRollCount; ++i)
        {
            if (m_BallRollItem[i].CheckMyTimeRange(m_fActionTime))
            {
                rollItem = m_BallRollItem[i];
                return true;
            }
        }

        rollItem = null;

        return false;
    }

    /// <summary>
    /// fTime here is local to the chosen bounce, unlike GetPosition(float), which takes flight
    /// time.
    /// </summary>
    public Vector3 GetPosition(BALL_PHYSICS_STATUS BPStatus, float fTime)
    {
        return m_BallBounceItem[(int)BPStatus].CalcPosition(fTime);
    }

    public Vector3 GetImpactPosition(BALL_PHYSICS_STATUS eBallStatus)
    {
        // Values below eBPS_1_ROLLING index bounces directly; the rest index rolls after
        // subtracting eBPS_1_ROLLING.
        if((int)eBallStatus < (int)BALL_PHYSICS_STATUS.eBPS_1_ROLLING)
        {
            return m_BallBounceItem[(int)eBallStatus].GetImpactPos();
        }

        int iIndex = (int)eBallStatus - (int)BALL_PHYSICS_STATUS.eBPS_1_ROLLING;

        return m_BallRollItem[iIndex].GetImpactPos();
    }

    public Vector3 GetYPos(BALL_PHYSICS_STATUS eBallStatus, float fHeight, out float fTime)
    {
        // Only bounces have a height profile; rolling statuses return zero with time 0.
        if((int)eBallStatus >= (int)BALL_PHYSICS_STATUS.eBPS_1_ROLLING)
        {
            fTime = 0f;
            return Vector3.zero;
        }
        return m_BallBounceItem[(int)eBallStatus].GetYPos(fHeight, out fTime);
    }

    public bool IsOverFence(out BALL_PHYSICS_STATUS OverStatus)
    {
        // Returns the first bounce from eBPS_ZERO_IMPACT through eBPS_THREE_IMPACT flagged over
        // the fence; OverStatus is eBPS_NONE when none is.
        for (BALL_PHYSICS_STATUS eBPS = BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT; eBPS <= BALL_PHYSICS_STATUS.eBPS_THREE_IMPACT; ++eBPS)
        {
            if (m_BallBounceItem[(int)eBPS] == null)
                continue;

            if (m_BallBounceItem[(int)eBPS].IsOverFence())
            {
                OverStatus = eBPS;
                return true;
            }
        }

        OverStatus = BALL_PHYSICS_STATUS.eBPS_NONE;

        return false;
    }

    // 해당 임팩트가 일어난 시간
    public float GetImpactTime(BALL_PHYSICS_STATUS eBPStatus)
    {
        // This is absolute flight time, since each bounce's start time was set from the
        // accumulated live time.
        return m_BallBounceItem[(int)eBPStatus].GetEndTime();
    }

    /// <summary>
    /// Checks bounces for a fence collision first, then the first two roll slots for any wall hit,
    /// and returns the first match with its impact position and status.
    /// </summary>
    public bool IsCollision(out Vector3 CollisionPos, out BALL_PHYSICS_STATUS CollisionStatus)
    {
        for (BALL_PHYSICS_STATUS eBPS = BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT; eBPS <= BALL_PHYSICS_STATUS.eBPS_THREE_IMPACT; ++eBPS)
        {
            if (m_BallBounceItem[(int)eBPS] == null)
                continue;

            if (m_BallBounceItem[(int)eBPS].GetFenceCollision())
            {
                CollisionPos = m_BallBounceItem[(int)eBPS].GetImpactPos();
                CollisionStatus = eBPS;
                return true;
            }
        }

        BallRollItem2 ball_rollItem;

        for (BALL_PHYSICS_STATUS eBPStatus = BALL_PHYSICS_STATUS.eBPS_1_ROLLING; eBPStatus <= BALL_PHYSICS_STATUS.eBPS_1_ROLLING + 1; ++eBPStatus)
        {
            int iArrayStauts = (int)eBPStatus - (int)BALL_PHYSICS_STATUS.eBPS_1_ROLLING;
            ball_rollItem = m_BallRollItem[iArrayStauts];
            if (ball_rollItem == null)
            {
                continue;
            }

            if (ball_rollItem.GetCollision())
            {
                CollisionPos = ball_rollItem.GetImpactPos();
                CollisionStatus = eBPStatus;
                return true;
            }
        }

        CollisionPos = Vector3.zero;
        CollisionStatus = BALL_PHYSICS_STATUS.eBPS_NONE;

        return false;
    }

    public float GetZPosTime(BALL_PHYSICS_STATUS BPStatus, float fZPos)
    {
        return m_BallBounceItem[(int)BPStatus].GetZPosTime(fZPos);
    }

    /// <summary>
    /// Converts a forward distance into flight time by walking the items in order and subtracting
    /// each one's forward reach until the remainder falls inside one. For example, with bounce
    /// reaches of 30 and 10, a distance of 35 leaves 5 for the second bounce, and its start time is
    /// added to its local time for 5. Distances beyond every item return 0.
    /// </summary>
    public float GetZPosTime(float fZPos)
    {
        float fImpactZPos = 0f;

        for (int i = 0; i < PhysicsUtil.cfBallImpactCount; ++i)
        {
            fImpactZPos = m_BallBounceItem[i].GetImpactZPos();
            if (fZPos > fImpactZPos)
            {
                fZPos -= fImpactZPos;
            }
            else
            {
                return m_BallBounceItem[i].GetStartTime() + m_BallBounceItem[i].GetZPosTime(fZPos);
            }
        }


        for (int i = 0; i < PhysicsUtil.cfBallRollCount; ++i)
        {
            fImpactZPos = m_BallRollItem[i].GetImpactZPos();
            if (fZPos > fImpactZPos)
            {
                fZPos -= fImpactZPos;
            }
            else
            {
                return m_BallRollItem[i].GetStartTime() + m_BallRollItem[i].CalcZPosTime(fZPos);
            }
        }

        return 0;
    }

    private void CheckZeroImpact(float fTime)
    {
        // Fires the first time the clock reaches the end of the first bounce; the latch is set
        // whether or not a report object exists.
        if (m_bImpacted == false && m_BallBounceItem[0].GetEndTime() <= fTime)
        {
            m_bImpacted = true;
            if (m_ReportObject != null)
            {
                m_ReportObject.OnReport(OBJECT_REPORT_TYPE.eORT_BALL_IMPACT, gameObject);
            }
        }
    }

    private bool CheckHomeRun(float fTime)
    {
        // Reports when the first bounce has ended over the fence, or when the second bounce has
        // passed its over-fence time. The latch is set only when a report object receives the
        // report, so without one the check repeats every step.
        if (m_bRepHomerun == false)
        {
            if (m_BallBounceItem[0].IsOverFence() && m_BallBounceItem[0].GetEndTime() <= fTime)
            {
                if (m_ReportObject != null)
                {
                    m_bRepHomerun = true;
                    m_ReportObject.OnReport(OBJECT_REPORT_TYPE.eORT_BALL_DEAD, gameObject);
                    return true;
                }
            }

            if (m_BallBounceItem[1].IsOverFence() && m_BallBounceItem[1].GetOverFenseTime() < fTime)
            {
                if (m_ReportObject != null)
                {
                    m_bRepHomerun = true;
                    m_ReportObject.OnReport(OBJECT_REPORT_TYPE.eORT_BALL_DEAD, gameObject);
                    return true;
                }
            }
        }

        return false;
    }

    public bool CheckBoundPosition(Vector3 v3Position, out Vector3 v3Result)
    {      
        // Maps a point onto the trajectory by its straight-line distance from the start. The first
        // bounce whose impact is farther from the start than the point is chosen, and the distance
        // is made relative to the previous impact. For example, impacts at 40 and 55 from the
        // start and a point at 50 select the second bounce with a remaining distance of 10. Points
        // beyond the last checked bounce return false with Vector3.zero.
        BALL_PHYSICS_STATUS eBPS = BALL_PHYSICS_STATUS.eBPS_NONE;

        float fDist = Vector3.Distance(m_v3StartPos, v3Position);

        float fCalcDist = 0f;

        // 거리에 의한 영역 값 찾기
        for (eBPS = BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT; eBPS <= BALL_PHYSICS_STATUS.eBPS_THREE_IMPACT; ++eBPS)
        {
            fCalcDist = Vector3.Distance(m_BallBounceItem[(int)eBPS].GetImpactPos(), m_v3StartPos);
            if (fDist < fCalcDist)
                break;
        }

        if (eBPS > BALL_PHYSICS_STATUS.eBPS_THREE_IMPACT)
        {
            v3Result = Vector3.zero;
            return false;
        }

        // 첫번째 바운드이면..
        if(eBPS == BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT)
        {
            float fTime = m_BallBounceItem[(int)eBPS].GetZPosTime(fDist);
            v3Result = GetPosition(eBPS, fTime);
            return true;
        }

        Vector3 v3ImpactPos = m_BallBounceItem[(int)eBPS - 1].GetImpactPos();
        float fImpactDist = Vector3.Distance(m_v3StartPos, v3ImpactPos);

        fDist = fDist - fImpactDist;
        float fZPosTime = m_BallBounceItem[(int)eBPS].GetZPosTime(fDist);

        v3Result = GetPosition(eBPS, fZPosTime);

        return true;
    }

    private void FixedUpdate()
    {
        // Runs only while a launch is active; within the live time it moves the ball and checks
        // events each step.
        if (m_bActive == true)
        {
            m_fActionTime += Time.fixedDeltaTime;

            if (m_fActionTime <= m_fLiveTime)
            {
                Vector3 v3Pos = GetPosition(m_fActionTime);
                gameObject.transform.position = v3Pos;

                CheckZeroImpact(m_fActionTime);
                CheckHomeRun(m_fActionTime);
            }
            else
            {
                // A home run found past the end delays deactivation by one step: the latch is now
                // set, so the next step clamps the ball to its final position and sends the end
                // report.
                if (CheckHomeRun(m_fActionTime) == true)
                    return;

                m_bActive = false;
                Vector3 v3Pos = GetPosition(m_fLiveTime);
                gameObject.transform.position = v3Pos;

                if (m_ReportObject != null)
                {
                    m_ReportObject.OnReport(OBJECT_REPORT_TYPE.eORT_BALL_END, gameObject);
                }
            }
        }
    }

    public void OnDrawGizmos()
    {
        // Item paths are drawn only while a launch is active.
        if (m_bActive == true)
        {
            for (int i = 0; i < PhysicsUtil.cfBallImpactCount; ++i)
            {
                m_BallBounceItem[i].OnDrawGizmos();
            }


            for (int i = 0; i < PhysicsUtil.cfBallRollCount; ++i)
            {
                m_BallRollItem[i].OnDrawGizmos();
            }
        }
    }
}
