/*
 * Models a hit ball's flight as a fixed chain of bounce segments, one BallBounceItem2 per slot of
 * PhysicsUtil.cfBallImpactCount, indexed by BALL_PHYSICS_STATUS cast to int. Callers set mass,
 * angles, rotation and start position, then call AddForce, which fills every segment in order:
 * each one starts where and when the previous one hit, and its force is the previous force scaled
 * by the surface it hit. The other queries read that chain, either by global time (summed over
 * segments) or by a chosen segment with time local to that segment. Initialize or AddForce must
 * run before any query.
 */
using UnityEngine;

public class BallBounce 
{
    /// <summary>
    /// One segment per bounce slot, created once in the constructor and reused; AddForce
    /// re-initializes them rather than reallocating.
    /// </summary>
    private BallBounceItem2[] m_BallBounceItem;

    private float m_fMass;
    private Vector3 m_v3StartPos = Vector3.zero;
    private float m_fLRDegree;
    private float m_fLHDegree;
    private float m_fForce;

    private Quaternion m_QRotate = Quaternion.identity;
    
    /// <summary>
    /// Total flight time up to the last segment's impact, summed by AddForce; reset to zero by
    /// Initialize and at the start of AddForce.
    /// </summary>
    private float m_fLiveTime;

    //< Constructor
    public BallBounce()
    {
        m_BallBounceItem = new BallBounceItem2[PhysicsUtil.cfBallImpactCount];
        for (int i = 0; i < PhysicsUtil.cfBallImpactCount; ++i ) {
            m_BallBounceItem[i] = new BallBounceItem2();
        }
        // The array must be filled before Initialize, because Initialize resets each segment in
        // place.
        Initialize();
    }
    ~BallBounce()
    {
    }
    public void Initialize()
    {
        m_v3StartPos = Vector3.zero;
        m_fMass = 0.0f;
        m_fLRDegree = 0.0f;
        m_fLHDegree = 0.0f;
        m_fForce = 0.0f;
        m_QRotate = Quaternion.identity;
        m_fLiveTime = 0.0f;

        for (int i = 0; i < PhysicsUtil.cfBallImpactCount; ++i ) {
            m_BallBounceItem[i].Initialize();
        }
    }

    public void SetMass(float fMass)
    {
        m_fMass = fMass;
    }
    public void SetLHDegree(float fDegree)
    {
        m_fLHDegree = fDegree;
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

    /// <summary>
    /// The enum value is used directly as an array index, so it must lie in 0..cfBallImpactCount-1.
    /// </summary>
    public BallBounceItem2 GetBallBounceItem(BALL_PHYSICS_STATUS eBPStatus)
    {
        return m_BallBounceItem[(int)eBPStatus];
    }
    /// <summary>
    /// Scales a surface's bounce factor by a piecewise-linear curve over the absolute impact angle:
    /// 0–15 goes from cfBoundAtten1 to cfBoundAtten2, 15–30 to cfBoundAtten3, 30–90 to
    /// cfBoundAtten4. For example, |LH| = 22.5 gives t = 0.5, halfway between cfBoundAtten2 and
    /// cfBoundAtten3.
    /// </summary>
    private float CalcAttenValue(float fLHDegree, float matAttenValue)
    {
        float fAbsLH = Utility.FABS(fLHDegree);

        if (fAbsLH >= 0.0f && fAbsLH < 15.0f) {
            float fLerp = Mathf.Lerp(PhysicsUtil.cfBoundAtten1, PhysicsUtil.cfBoundAtten2, fAbsLH / 15.0f);

            return fLerp * matAttenValue;
        }
        else if (fAbsLH >= 15.0f && fAbsLH < 30.0f) {
            float fLerp = Mathf.Lerp(PhysicsUtil.cfBoundAtten2, PhysicsUtil.cfBoundAtten3, (fAbsLH - 15.0f) / 15.0f);

            return fLerp * matAttenValue;
        }
        else if (fAbsLH < 90.0f)
        {
            float fLerp = Mathf.Lerp(PhysicsUtil.cfBoundAtten3, PhysicsUtil.cfBoundAtten4, (fAbsLH - 30.0f) / 60.0f);

            return fLerp * matAttenValue;
        }

        // Angles of 90 or more fall through every branch and apply the surface factor alone, with
        // no angle scaling.
        return matAttenValue;
    }

    //< Public
    public bool AddForce(float fForce, bool bConverted)
    {
        // bConverted true means the caller already ran the force through PhysicsUtil.ConvertForce;
        // otherwise it is converted here once and stored.
        if (bConverted) {
            m_fForce = fForce;
        }
        else {
            m_fForce = PhysicsUtil.ConvertForce(fForce);
        }

        // Local copies seed the first segment; the loop then overwrites them with each segment's
        // impact values so the next segment starts from them.
        float fMass = m_fMass;
        float fRLDegree = m_fLRDegree;
        float fLHDegree = m_fLHDegree;
        float fForcePower = m_fForce;
        Vector3 v3StartPos = m_v3StartPos;
        Quaternion qtRotate = m_QRotate;
        m_fLiveTime = 0.0f;

        BallBounceItem2 pBBounceItem;
        for (int i = 0; i < PhysicsUtil.cfBallImpactCount; ++i ) {
            pBBounceItem = m_BallBounceItem[i];
            // Each segment is reset before use. If AddForce fails partway, the segments after the
            // failing one keep their state from the previous call.
            pBBounceItem.Initialize();
            pBBounceItem.SetMass(fMass);
            pBBounceItem.SetLHDegree(fLHDegree);
            pBBounceItem.SetLRDegree(fRLDegree);
            pBBounceItem.SetRotate(qtRotate);
            pBBounceItem.SetStartPos(v3StartPos);
            pBBounceItem.SetStartTime(m_fLiveTime);

            // The force passed on is already converted, hence true; a segment's failure aborts the
            // whole chain with false.
            if (!pBBounceItem.AddForce(fForcePower, true)) {
                return false;
            }

            //< 다음 바운드를 위한 정보준비, 현재 바운드 종료 후 위치에서 낙하하게 끔.
            fRLDegree = pBBounceItem.GetImpactLRDegree();
            fLHDegree = pBBounceItem.GetImpactLHDegree();
            v3StartPos = pBBounceItem.GetImpactPos();
            // The next segment's heading is rebuilt as a pure yaw from the impact left/right
            // angle, dropping any pitch or roll of the original rotation.
            qtRotate = Quaternion.Euler(0f, fRLDegree, 0f);
            // Accumulated before the next iteration so that SetStartTime gives each later segment
            // the sum of all earlier impact times.
            m_fLiveTime += pBBounceItem.GetImpactTime();
              
            if (i < PhysicsUtil.cfBallImpactCount) {
                MESH_ATTRIBUTE eMattr = pBBounceItem.GetImapctMeshAttribute();

                // The impact angle used here is the one just read from this segment. Surfaces not
                // listed leave the force unchanged for the next bounce.
                switch (eMattr) {
                    case MESH_ATTRIBUTE.eMATTR_NONE:
                    case MESH_ATTRIBUTE.eMATTR_NN_NORMAL:
                    case MESH_ATTRIBUTE.eMATTR_HR_HOMERUN_CHECKER:
                        fForcePower *= CalcAttenValue(fLHDegree, PhysicsUtil.cfBoundNormal); break;
                    case MESH_ATTRIBUTE.eMATTR_IR_WIREMESH:
                        fForcePower *= CalcAttenValue(fLHDegree, PhysicsUtil.cfBoundWire); break;
                    case MESH_ATTRIBUTE.eMATTR_HD_CEMENT:
                        fForcePower *= CalcAttenValue(fLHDegree, PhysicsUtil.cfBoundCement); break;
                    case MESH_ATTRIBUTE.eMATTR_HD_STAND:
                        fForcePower *= CalcAttenValue(fLHDegree, PhysicsUtil.cfBoundStand); break;
                    case MESH_ATTRIBUTE.eMATTR_FS_FENSE:
                        fForcePower *= CalcAttenValue(fLHDegree, PhysicsUtil.cfBoundFense); break;
                    case MESH_ATTRIBUTE.eMATTR_WB_WEB:
                        fForcePower *= CalcAttenValue(fLHDegree, PhysicsUtil.cfBoundWeb); break;
                    case MESH_ATTRIBUTE.eMATTR_MD_MOUND:
                        fForcePower *= CalcAttenValue(fLHDegree, PhysicsUtil.cfBoundMound); break;
                }
            }
        }
        
        return true;
    }
    /// <summary>
    /// Maps a global time to the first segment whose time range contains it, then evaluates that
    /// segment at time relative to its start.
    /// </summary>
    public Vector3 GetPosition(float fTime)
    {
        for (int i = 0; i < PhysicsUtil.cfBallImpactCount; ++i) {
            if (m_BallBounceItem[i].CheckMyTimeRange(fTime) == true) {
                return (m_BallBounceItem[i]).CalcPosition(fTime - (m_BallBounceItem[i]).GetStartTime());
            }
        }
        // Times outside every segment's range yield the origin rather than an error.
        return Vector3.zero;
    }
    /// <summary>
    /// Unlike the overload above, fTime here is local to the chosen segment, measured from its own
    /// start.
    /// </summary>
    public Vector3 GetPosition(BALL_PHYSICS_STATUS BPStatus, float fTime)
    {
        return (m_BallBounceItem[(int)BPStatus]).CalcPosition(fTime);
    }
    public Vector3 GetImpactPosition(BALL_PHYSICS_STATUS eBallStatus)
    {
        return (m_BallBounceItem[(int)eBallStatus]).GetImpactPos();
    }
    public Vector3 GetYPos(BALL_PHYSICS_STATUS eBallStatus, float fHeight, out float fTime)
    {
        return (m_BallBounceItem[(int)eBallStatus]).GetYPos(fHeight, out fTime);
    }

    /// <summary>
    /// Scans segments in enum order up to eBPS_RUN_FRICTION and reports the first one flagged as
    /// over the fence, or eBPS_NONE if none.
    /// </summary>
    public bool IsOverFence(out BALL_PHYSICS_STATUS OverStatus)
    {
        for (BALL_PHYSICS_STATUS i = 0; i <= BALL_PHYSICS_STATUS.eBPS_RUN_FRICTION; ++i ) {
            if (m_BallBounceItem[(int)i] == null) {
                continue;
            }
            if (m_BallBounceItem[(int)i].IsOverFence() == true) {
                OverStatus = i;
                return true;
            }
        }
        OverStatus = BALL_PHYSICS_STATUS.eBPS_NONE;
        return false;
    }
    /// <summary>
    /// Returns the segment's end time as reported by BallBounceItem2.GetEndTime.
    /// </summary>
    public float GetImpactTime(BALL_PHYSICS_STATUS eBPStatus)
    {
        return (m_BallBounceItem[(int)eBPStatus]).GetEndTime();
    }

    public bool IsCollision(out Vector3 CollisionPos, out BALL_PHYSICS_STATUS CollisionStatus)
    {
        for (BALL_PHYSICS_STATUS i = 0; i <= BALL_PHYSICS_STATUS.eBPS_RUN_FRICTION; ++i ) {
            if (m_BallBounceItem[(int)i] == null) {
                continue;
            }
            if (m_BallBounceItem[(int)i].GetFenceCollision() == true) {
                CollisionPos = (m_BallBounceItem[(int)i]).GetImpactPos();
                CollisionStatus = i;
                return true;
            }
        }
        CollisionPos = Vector3.zero;
        CollisionStatus = BALL_PHYSICS_STATUS.eBPS_NONE;
        return false;
    }

    //< Z축 값을 넘겨 주면 해당 값을 가는 시간을 넘겨주는 함수
    public float GetZPosTime(BALL_PHYSICS_STATUS BPStatus, float fZPos)
    {
        return m_BallBounceItem[(int)BPStatus].GetZPosTime(fZPos);
    }
    
    //< 콜리전 검사후 시간 계산을 해서 파괴공 정보 설정할 때 사용하기 위함.
    public float GetZPosTime(float fZPos) //< Z축 값을 넘겨 주면 해당 값을 가는 시간을 넘겨주는 함수
    {
        // Treats each segment's impact Z as that segment's own Z extent, subtracting it while the
        // target lies beyond, then adds the target segment's start time. Example: impact Z values
        // 50 then 20 and fZPos 60 give 10 left in segment 1, so the result is segment 1's start
        // time plus its time to reach Z 10.
        float impactPosZ = 0.0f;

        for (int index = 0; index < PhysicsUtil.cfBallImpactCount; ++index) {
            impactPosZ = m_BallBounceItem[index].GetImpactZPos();

            if (fZPos > impactPosZ) {
                fZPos = fZPos - impactPosZ;
            }
            else {
                return (m_BallBounceItem[index].GetStartTime() + m_BallBounceItem[index].GetZPosTime(fZPos));
            }
        }
        // A Z beyond every segment's extent returns 0.
        return 0.0f;
    }

    /// <summary>
    /// Finds the point on the path at the same straight-line distance from the start as v3Position,
    /// and returns true with it, or false when that distance is past the last considered impact.
    /// </summary>
    public bool CheckBoundPosition(Vector3 v3Position, out Vector3 v3Result)
    {
        BALL_PHYSICS_STATUS eBound = BALL_PHYSICS_STATUS.eBPS_NONE;
        // This is a full 3D distance from the start position, despite the name, and it is compared
        // with each impact point's 3D distance from the same start.
        float fXZPos = Vector3.Distance(m_v3StartPos, v3Position);
        float fBoundDist = 0.0f;

        for (eBound = BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT; eBound <= BALL_PHYSICS_STATUS.eBPS_RUN_FRICTION; ++eBound) {
            fBoundDist = Vector3.Distance(m_BallBounceItem[(int)eBound].GetImpactPos(), m_v3StartPos);
            if (fXZPos < fBoundDist) {
                break;
            }
        }

        // The loop ran past eBPS_RUN_FRICTION without finding a farther impact, so the position
        // lies beyond the computed path.
        if (eBound > BALL_PHYSICS_STATUS.eBPS_RUN_FRICTION) {
            v3Result = Vector3.zero;
            return false;
        }

        // In the first segment the whole distance is passed to GetZPosTime as the Z value.
        if (eBound == BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT) {
            float fZTime = (float)m_BallBounceItem[(int)eBound].GetZPosTime(fXZPos);
            v3Result = GetPosition(eBound, fZTime);
            return true;
        }
        // In later segments the distance to the previous impact is subtracted first. For example,
        // impacts 40 and 70 away with a target 55 away select the second segment, and 15 is passed
        // on.
        Vector3 v3BoundPos = m_BallBounceItem[(int)eBound - 1].GetImpactPos();
        float fImpact = Vector3.Distance(m_v3StartPos, v3BoundPos);
        fXZPos -= fImpact;
        
        float fZTime1 = m_BallBounceItem[(int)eBound].GetZPosTime(fXZPos);
        v3Result = GetPosition(eBound, fZTime1);
        
        return true;
    }
}
