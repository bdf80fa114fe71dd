/*
 * Models one rolling segment on the ground as constant acceleration along a forward axis, rotated
 * and offset into the world, with a raycast to find the first wall in the way. AddConvertForce
 * turns the incoming force into a starting speed and computes the stopping time. If a wall lies on
 * the path, it replaces that time with the time of contact and records the contact position,
 * reflected yaw, remaining force and surface attribute. The caller sets mass, acceleration,
 * rotation, start position and start time beforehand, and reads the impact values afterwards to
 * seed the next segment.
 */
using System;

using UnityEngine;

public class BallRollItem2
{
    private float m_fMass = 0;
    private float m_fForce = 0;
    private float m_fVelocity = 0;
    private float m_fAcceleration = 0;

    private Quaternion m_Rotate = Quaternion.identity;
    private Vector3 m_v3StartPos = Vector3.zero;

    // impact 후 정보
    private float m_fImpactLRDegree = 0;
    private Vector3 m_v3ImpactPos = Vector3.zero;
    private float m_fImpactTime = 0;
    /// <summary>
    /// True when the segment ended at a wall hit rather than at its stopping point.
    /// </summary>
    private bool m_bCollision = false;
    /// <summary>
    /// Force left at the wall hit, as speed times mass; stays 0 when nothing was hit.
    /// </summary>
    private float m_fImpactForce = 0;
    private float m_fStartTime = 0;
    private float m_fEndTime = 0;
    private MESH_ATTRIBUTE m_MAttribute = MESH_ATTRIBUTE.eMATTR_NONE;
    /// <summary>
    /// Set only when AddConvertForce produced a non-NaN duration.
    /// </summary>
    private bool m_bUse = false;
        
    public BallRollItem2()
    {
    }

    ~BallRollItem2()
    {

    }

    /// <summary>
    /// Clears the motion and impact state but keeps mass and acceleration, which the caller sets
    /// again before the next use.
    /// </summary>
    public void Initialize()
    {
        m_fForce = 0;
        m_fVelocity = 0;
        m_Rotate = Quaternion.identity;
        m_v3StartPos = Vector3.zero;
        m_fImpactTime = 0;
        m_bCollision = false;
        m_v3ImpactPos = Vector3.zero;
        m_fImpactLRDegree = 0;
        m_fImpactForce = 0;
        m_MAttribute = MESH_ATTRIBUTE.eMATTR_NONE;
        m_bUse = false;
    }

    /// <summary>
    /// Position at a time local to this segment, using z = v t + a t² / 2. For example, v 3 and a
    /// -1.5 give 2.25 at t 1 and 3 at the stop time 2, with y held at 0.02 before rotation into the
    /// segment's heading.
    /// </summary>
    public Vector3 CalcPosition(float fTime)
    {
        Vector3 v3Position = Vector3.zero;
        v3Position.z = m_fVelocity * fTime + 0.5f * m_fAcceleration * fTime * fTime;
        v3Position.y = 0.02f;

        Vector3 v3RotatePos = m_Rotate * v3Position;

        Vector3 v3CalcPos = m_v3StartPos + v3RotatePos;

        return v3CalcPos;
    }

    /// <summary>
    /// Solves a t² / 2 + v t - z = 0 and returns the smaller root; with v 3, a -1.5 and z 2.25 the
    /// roots are 1 and 3, so 1 is returned. A distance past the stopping point makes the square
    /// root NaN.
    /// </summary>
    public float CalcZPosTime(float fZPos)
    {
        float fA = 0.5f * m_fAcceleration;
        float fB = m_fVelocity;
        float fC = -fZPos;
        float fDiscriminant = Mathf.Sqrt(fB * fB - 4f * fA * fC);
        float fTime1 = (-fB + fDiscriminant) / (2f * fA);
        float fTime2 = (-fB - fDiscriminant) / (2f * fA);

        if (fTime1 < fTime2)
            return fTime1;

        return fTime2;
    }

    private bool WorldInterSection(Vector3 v3StartPos, Vector3 v3EndPos, out Vector3 v3ImpactPos, out Attribute pickAttr, out Vector3 v3PickedNormal)
    {
        // The layer mask is passed to the raycast as given; a hit on an object without an
        // Attribute component counts as no hit.
        int iBit = 8192;
        Vector3 n = v3EndPos - v3StartPos;

        Ray r = new Ray(v3StartPos, n);
        RaycastHit hit;
        if (Physics.Raycast(r, out hit, Vector3.Distance(v3StartPos, v3EndPos), iBit))
        {
            Attribute attr = hit.transform.gameObject.GetComponent<Attribute>();
            if(attr == null)
            {
                v3ImpactPos = Vector3.zero;
                pickAttr = null;
                v3PickedNormal = Vector3.zero;
                return false;
            }

            v3ImpactPos = hit.point;
            pickAttr = attr;
            v3PickedNormal = hit.normal;
            return true;
        }

        v3ImpactPos = Vector3.zero;
        pickAttr = null;
        v3PickedNormal = Vector3.zero;

        return false;
    }

    // 거리 정보로, 시간을 추출한다.
    private float CalcTimeFromDistance(float fDistance, out float fVelocity)
    {
        fVelocity = 0f;
  
        // Uses v² = v0² + 2 a d and t = (v - v0) / a; with v0 3, a -1.5 and d 2.25 this gives a
        // speed of 1.5 and a time of 1.
        float fV2 = m_fVelocity * m_fVelocity + 2f * m_fAcceleration * fDistance;

        fVelocity = Mathf.Sqrt(fV2);

        float fTime = (fVelocity - m_fVelocity) / m_fAcceleration;

        return fTime;
    }

    // 속도를 힘으로 변환 한다.
    private float CalcVelocity2Force(float fVelocity)
    {
        // Speed times mass, the inverse of the force-to-speed step in AddConvertForce.
        return fVelocity * m_fMass;
    }

    // 삼각형에서 x축 길이 구한다.    
    private float TriangleXDist(Vector3 v3Start, Vector3 v3End)
    {
        // Drops the height difference, leaving the horizontal distance.
        Vector3 v3Temp = new Vector3(v3End.x, v3Start.y, v3End.z);
        return Vector3.Distance(v3Start, v3Temp);
    }

    // 삼각형에서 y가 상대 좌표에서 z값으로 변경 된.. Z값을 구한다.
    private float TriangleYDist(Vector3 v3Start, Vector3 v3End)
    {
        // Only the height difference remains, so the result is its absolute value.
        Vector3 v3Temp = new Vector3(v3Start.x, v3End.y, v3Start.z);
        return Vector3.Distance(v3Start, v3Temp);
    }

    private float CalcReflectDir(Vector3 v3StartPos, Vector3 v3EndPos, Vector3 v3ImpactPos, Vector3 v3Normal)
    {
        // The travel direction is reflected about the hit normal and turned into a yaw angle for
        // the next segment's rotation.
        Vector3 v3Diff = v3EndPos - v3StartPos;
        v3Diff.Normalize();
        Vector3 v3Reflect = Vector3.Reflect(v3Diff, v3Normal);
        return PhysicsUtil.XZNormalAngle(Vector3.zero, v3Reflect);        
    }

    private bool CheckImpactWallbyIntersect(float fTempImpactTime, out Vector3 v3ImpactPos, out float fLRDegree, out float fImpactTime)
    {
        Vector3 v3TempImpactPos = Vector3.zero;
        Vector3 v3Normal = Vector3.zero;
        Attribute pickAttr = null;

        Vector3 v3StartPos = m_v3StartPos;
        // The probe runs straight from the start to the position at the tentative stop time.
        Vector3 v3EndPos = CalcPosition(fTempImpactTime);


        if (WorldInterSection(v3StartPos, v3EndPos, out v3TempImpactPos, out pickAttr, out v3Normal))
        {
            float fDist = Vector3.Distance(v3StartPos, v3TempImpactPos);
            float fVelocity = 0f;

            // Contact time and speed are derived from the distance to the hit through the motion
            // formula, so they stay consistent with CalcPosition.
            fImpactTime = CalcTimeFromDistance(fDist, out fVelocity);

            m_fImpactForce = CalcVelocity2Force(fVelocity);

            v3ImpactPos = v3TempImpactPos;
            fLRDegree = CalcReflectDir(v3StartPos, v3EndPos, v3ImpactPos, v3Normal);
            m_MAttribute = pickAttr.m_MeshAttrib;
            return true;
        }

        v3ImpactPos = Vector3.zero;
        fLRDegree = 0f;
        fImpactTime = 0f;
        return false;
    }

    public bool AddConvertForce(float fForce)
    {
        m_fForce = fForce;
        // Speed is force over mass; the stopping time -v / a is positive only for a negative
        // acceleration, e.g. 2 for v 3 and a -1.5.
        m_fVelocity = m_fForce / m_fMass;

        m_fImpactTime = -(m_fVelocity / m_fAcceleration);
        float fImpactTime = 0f;
        if (CheckImpactWallbyIntersect(m_fImpactTime, out m_v3ImpactPos, out m_fImpactLRDegree, out fImpactTime))
        {
            m_bCollision = true;
            m_fImpactTime = fImpactTime;
        }
        else
        {
            m_bCollision = false;
            m_v3ImpactPos = CalcPosition(m_fImpactTime);
        }

        // NaN from any earlier step, e.g. zero force over zero mass, marks the segment unused and
        // leaves the end time unchanged.
        if(Single.IsNaN(m_fImpactTime))
        {
            m_bUse = false;
            return false;
        }

        m_bUse = true;
      
        SetEndTime(m_fStartTime + m_fImpactTime);

        return true;
    }

    public void SetStartTime(float fTime)
    {
        m_fStartTime = fTime;
    }

    public float GetStartTime()
    {
        return m_fStartTime;
    }

    public bool GetUseItem()
    {
        return m_bUse;
    }

    public void SetEndTime(float fTime)
    {
        m_fEndTime = fTime;
    }

    public float GetEndTime()
    {
        return m_fEndTime;
    }

    public void SetMass(float fMass)
    {
        m_fMass = fMass;
    }

    public void SetRotate(Quaternion qt)
    {
        m_Rotate = qt;
    }

    public Quaternion GetRoate()
    {
        return m_Rotate;
    }

    public void SetStartPos(Vector3 v3Pos)
    {
        m_v3StartPos = v3Pos;
    }

    public Vector3 GetStartPos()
    {
        return m_v3StartPos;
    }

    public void SetAcceleration(float fAccel)
    {
        m_fAcceleration = fAccel;
    }
    
    public float GetImpactLRDegree()
    {
        return m_fImpactLRDegree;
    }

    public Vector3 GetImpactPos()
    {
        return m_v3ImpactPos;
    }

    public float GetImpactZPos()
    {
        // Forward reach of the whole segment: the motion formula evaluated at its duration.
        float fTime = m_fEndTime - m_fStartTime;
        return m_fVelocity * fTime + 0.5f * m_fAcceleration * fTime * fTime;
    }

    public float GetImpactForce()
    {
        return m_fImpactForce;
    }

    public bool GetCollision()
    {
        return m_bCollision;
    }

    public MESH_ATTRIBUTE GetImpactMeshAttribute()
    {
        return m_MAttribute;
    }

    public float GetImpactTime()
    {
        return m_fImpactTime;
    }

    public bool CheckMyTimeRange(float fTime)
    {
        // Both ends are inclusive, so a time equal to this segment's end also matches a
        // neighbouring segment that starts at that time.
        if(fTime >= m_fStartTime && fTime <= m_fEndTime)
        {
            return true;
        }

        return false;
    }


    public void OnDrawGizmos()
    {
        Gizmos.color = Color.red;

        Vector3 v3StartPos = CalcPosition(0);
        Vector3 v3EndPos = Vector3.zero;

        float fStart = 0f;
        float fEnd = m_fImpactTime;

        // Samples the path every 0.01 seconds of local time up to the impact time and draws it as
        // connected red lines.
        for (float fTime = fStart; fTime < fEnd; fTime += 0.01f)
        {
            v3EndPos = CalcPosition(fTime);

            Gizmos.DrawLine(v3StartPos, v3EndPos);

            v3StartPos = v3EndPos;
        }
    }
}
