using UnityEngine;

public class PhysicsUtil
{
    public const float cfGravity = 9.81f;          //중력가속도

    public const float cfRadian = 0.017453292f;    //1도에대한 Radian 값 ( 파이 : 180 )
    public const float cfRad2Angle = 57.295776f;

    public const float cfBallMass = 0.149f;   //입력 미터, 출력 kilogram 

    private const float cfUnitForce = 160f;        //기본 Force 값 주어질 경우 0 도 였을땐 투수가 존재 한다면 2타석 정도 미침 물체 이동거리 27m

    private const float cfUnitConvertForce = 2.71f; //MobiConsole 15 에서 힘의 단위가 바뀔경우 값 보정

    public const float cfBallImpactY = 0.02f;       //볼이 맞음 지점

    public static int   cfBallImpactCount = 4;      //지면에 닿으면 튀는 횟수
    public static int   cfBallRollCount = 2;        //지면에 구를 수 있는 횟수

    public static float cfBoundNormal = 0.77f;      //노말 지면
    public static float cfBoundWire = 0.3f;         //철조망 지면
    public static float cfBoundCement = 0.1f;       //콘크리트 지면
    public static float cfBoundStand = 0.1f;        //객석
    public static float cfBoundFense = 0.25f;       //펜스
    public static float cfBoundWeb = 0.1f;          //웹 지면
    public static float cfBoundMound = 0.5f;        //마운드 지면

    public static float cfRollingNormal = 0.65f;    //노말 지면
    public static float cfRollingFense = 0.2f;      //펜스

    public static float cfBoundAtten1 = 1.04f;      //볼이 구를 경우 굴림을 멈추지 않을 경우 튀어오르는 횟수 값에 따른 감쇠 1번 튄 후 감소
    public static float cfBoundAtten2 = 0.82f;      //볼이 구를 경우 굴림을 멈추지 않을 경우 튀어오르는 횟수 값에 따른 감쇠 1번 튄 후 감소
    public static float cfBoundAtten3 = 0.5f;       //볼이 구를 경우 굴림을 멈추지 않을 경우 튀어오르는 횟수 값에 따른 감쇠 1번 튄 후 감소
    public static float cfBoundAtten4 = 0.15f;      //볼이 구를 경우 굴림을 멈추지 않을 경우 튀어오르는 횟수 값에 따른 감쇠 1번 튄 후 감소

    public static float cfVelocity80PerTime = 3f;   //속도가 80%에 도달하기위해 필요한 시간
    public static float cfVelocity0PerTime = 0.7f;  //속도가 0%에 도달하기위해 필요한 시간

    public static float cfTimeAdjustValue = 0.6f;   //ball velocity End Time 조정 값

    /// <summary>
    /// Launch speed for a projectile on flat ground to travel the given distance: v = sqrt(g*d /
    /// sin 2θ), multiplied by mass. For example, d = 27 and θ = 45 give v ≈ 16.3, and the result ≈
    /// 2.43 with mass 0.149. At θ = 0 or 90 the divisor is zero.
    /// </summary>
    public static float CalcForce( Vector3 srcPos, Vector3 dstPos, float fDegree, float fMass )
	{
		float fDistance = Vector3.Distance( srcPos, dstPos );

		float fAngle = fDegree * cfRadian;

		float fForceSqare = cfGravity * fDistance / Mathf.Sin( fAngle * 2 );

		float fForce = Mathf.Sqrt( fForceSqare );

		// 입력 kg
		float fResult = fForce * fMass;

		return fResult;
	}

	public static float CalcAngle( float fForce, float fTime )
	{
		// Dividing the force by the ball mass turns it back into a speed.
		float f = fForce / cfBallMass;

		// θ = asin(g*t / 2v), the angle that gives a flight time of t on flat ground. The result
		// is NaN when g*t exceeds 2v.
		float fAngle = Mathf.Asin( 0.5f * fTime * cfGravity / f ) * cfRad2Angle;

		return fAngle;
	}

    public static float CalcAngle2(float fForce, float fTime, float fdist)
    {
        float f = fForce / cfBallMass;

        // The result is NaN whenever dist exceeds t*v.
        float fAngle = Mathf.Asin(fdist / (fTime * f)) * cfRad2Angle;

        return fAngle;
    }

    /// <summary>
    /// Rescales by 2.71/160; for example, an input of 160 becomes 2.71.
    /// </summary>
    public static float ConvertForce( float fForce )
    {
        float fResult = cfUnitConvertForce * fForce / cfUnitForce;

        return fResult;
    }

    /// <summary>
    /// Projects the player's horizontal distance from the origin onto the ball's direction. This
    /// gives the point on the ball's path level with the player, and its arrival time is written to
    /// fballTime.
    /// </summary>
    public static Vector3 GetNearestPosition( BallPhysics3 ball, BALL_PHYSICS_STATUS BPStatus, Vector3 playerPos, out float fballTime)
    {
        Vector3 ballPoint = ball.GetImpactPosition(BPStatus);

        float x = Utility.Vector2Angle( new Vector2( 0, 0 ), new Vector2( playerPos.x, playerPos.z));

        float y = Utility.Vector2Angle( new Vector2( 0, 0 ), new Vector2( ballPoint.x, ballPoint.z));

        float fAngle = Utility.FABS(x - y);

        float fBallPlayerLen = Vector2.Distance( Vector2.zero, new Vector2( playerPos.x, playerPos.z ) );

        float fCatchBall = Utility.FABS( fBallPlayerLen * Mathf.Cos( fAngle * cfRadian ) );

        Vector3 v3CatchBall = new Vector3( 0, 0, fCatchBall);

        fballTime = ball.GetZPosTime( BPStatus, fCatchBall );

        v3CatchBall = ball.GetRotation() * v3CatchBall;

        return v3CatchBall;
    }

    /// <summary>
    /// The same point, measured along the whole bounce and roll chain of the ball. False when the
    /// player stands beyond the end of the chain (GetZPosTime gives 0).
    /// </summary>
    public static bool GetNearestPosition( BallPhysics3 ball, Vector3 playerPos, out Vector3 nearestPos, out float fballTime)
    {
        // The point lies at its distance along the ball's direction; only its time is the chain's.
        nearestPos = GetNearestPosition( ball, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, playerPos, out fballTime );

        fballTime = ball.GetZPosTime( nearestPos.magnitude );

        return fballTime > 0.0f;
    }

    /// <summary>
    /// Builds a bit mask from layer indices for physics queries; an index of 32 or more wraps under
    /// C# shift rules.
    /// </summary>
    public static int MakeLayer(GAMEOBJECT_LAYER eGO1Layer)
    {
        int iLayerIndex1 = 1 << (int)eGO1Layer;

        return iLayerIndex1;
    }

    public static int MakeLayer(GAMEOBJECT_LAYER eGO1Layer, GAMEOBJECT_LAYER eGO2Layer)
    {
        int iLayerIndex1 = 1 << (int)eGO1Layer;

        int iLayerIndex2 = 1 << (int)eGO2Layer;

        int iResult = iLayerIndex1 | iLayerIndex2;

        return iResult;
    }

    public static int MakeLayer(GAMEOBJECT_LAYER eGO1Layer, GAMEOBJECT_LAYER eGO2Layer, GAMEOBJECT_LAYER eGO3Layer)
    {
        int iLayerIndex1 = 1 << (int)eGO1Layer;

        int iLayerIndex2 = 1 << (int)eGO2Layer;

        int iLayerIndex3 = 1 << (int)eGO3Layer;

        int iResult = iLayerIndex1 | iLayerIndex2 | iLayerIndex3;

        return iResult;
    }

    public static float CalcThrowAngle( Vector3 srcPos, Vector3 dstPos, float fForce, float fMass)
    {
        float fAngle = 0;

        float fDistance = Vector3.Distance( srcPos, dstPos );

        float f = fForce / fMass;

        float f1 = f * f;

        // sin 2θ = g*d / v², so f3 is asin(g*d/v²) and f4 is half of that, θ in radians. For an
        // out-of-range distance this is NaN, which the clamp below replaces with the configured
        // limit.
        float f2 = cfGravity * fDistance / f1;

        float f3 = Mathf.Asin( f2 );

        float f4 = f3 * 0.5f;

        // Needs the level manager to be set, or the next line throws.
        fAngle = f4 / cfRadian;
        AIConstantsDataReader test = GlobalData.GetLevelManager().m_AIConstantsData;
        if( float.IsNaN( fAngle) || fAngle > test.GetData( AI_CONSTATNTS.eAIC_THROWANGLELIMIT) )
            fAngle = test.GetData( AI_CONSTATNTS.eAIC_THROWANGLELIMIT);

        return fAngle;
    }

    public static float XZNormalAngle( Vector3 v3Pos1, Vector3 v3Pos2)
    {
        float result = Mathf.Atan2( (v3Pos2.x - v3Pos1.x) , (v3Pos2.z - v3Pos1.z) );

        return result * cfRad2Angle;
    }

    /// <summary>
    /// Plain difference of the yaw values in the 0 to 360 range, so 350 and 10 yield 340, not 20.
    /// </summary>
    public static float CalcDgreeDiff( Quaternion qStart, Quaternion qEnd )
    {
        float fStartAng = qStart.eulerAngles.y;
        float fEndAng = qEnd.eulerAngles.y;

        // 둔한 각
        float fresult = Utility.FABS( fStartAng - fEndAng );

        return fresult;
    }


    /// <summary>
    /// Returns a unit forward vector at the yaw midway between the two rotations. When start is not
    /// below end, end is shifted up by 360. On the right side, gaps of 120 or more flip the
    /// midpoint 180 degrees. For example, start 300 and end 60 give a gap of 120, a mid of 60 and a
    /// yaw of 300+60+180.
    /// </summary>
    public static Vector3 CalcMidRotPosition( Quaternion qStart, Quaternion qEnd, bool bLeft )
    {
        float fStartAng = qStart.eulerAngles.y;
        float fEndAng = qEnd.eulerAngles.y;
        float fBig      = 0;
        float fSmall    = 0;

        if( fStartAng < fEndAng )
        {
            fBig = fStartAng;
            fSmall = fEndAng;
        }
        else
        {
            fBig = fStartAng;
            fSmall = fEndAng + 360;
        }

        float fMid = ( fSmall - fBig ) * 0.5f;
        
        if( bLeft )
        {
            fEndAng = fBig + fMid;
        }
        else
        {
            float fCalc = Utility.FABS( fBig - fSmall );

            if ( fCalc < 120 )
            {
                fEndAng = fBig + fMid;
            }
            else
            {
                fEndAng = fBig + fMid + 180;
            }

        }

        Vector3 v = new Vector3( 0, 0, 1 );

        v = Quaternion.Euler( 0, fEndAng, 0) * v;

        return v;
    }

}
