using UnityEngine;

///////////////////////////////////////////////////////////////////////////////
///
/// 구질을 계산하는 클래스 입니다.
/// 
/// 8개 구간의 레이캐스트를 통해 최종 도달점을 예측한다.
/// 일단 레이가 날아갈 시간을 수동으로 세팅해놓고 시작한다.
/// 따라서 진짜 낙하지점으로 판명나도 그럴듯한 시간값을 리턴해내지 못하는 문제가 있다.
/// 그런경우 레이캐스트 범위, 시간값(m_fCHRayTime[?])등을 조정해보길 바란다.
///
///////////////////////////////////////////////////////////////////////////////

public class BallBounceItem2
{
	private float				m_fForce;
	private float				m_fVelocity; // 속도....
	private float				m_fLRDegree;
	private float				m_fLHDegree;
	private float				m_fMass;
	private float				m_fImpactTime;
	private bool				m_bCollision;
	private bool				m_bUse;
	
	private float				m_fImpactLRDegree;
	private float				m_fImpactLHDegree;
	
	private float				m_fMaxTime;
	
	private float				[] m_fCHRayTime;
	
	// ===== homerun ===== 
	//모서리(duct)검사체크....
	private bool				m_bHomeRunChecker;
	private Quaternion			m_Rotate = Quaternion.identity;
	
	public Vector3				m_v3StartPos = Vector3.zero;	
	
	private float				m_fStartTime;
	private float				m_fEndTime;
	
	private float				m_HomeRunTime;
	private Vector3				m_v3ImpactPos = Vector3.zero;
	
	private MESH_ATTRIBUTE		m_MAttribute = MESH_ATTRIBUTE.eMATTR_NONE;
	
		
	
	public BallBounceItem2()							
	{												
		m_fCHRayTime = new float[8];
	}
	
	// deconstructor
	~BallBounceItem2()
	{		
		m_fCHRayTime = null;
	}
	
	
	/** 레이트아이템클래스 초기화
	/    
	/    반환값 : NONE
	/    매개값 : NONE
	/    
	/    16.ㅇㄻㄹ.2011
	*/
	public void Initialize()
	{
		m_fForce = 0f;
		m_fVelocity = 0f;
		m_fLRDegree = 0f;
		m_fLHDegree = 0f;
		m_Rotate = Quaternion.identity;
		m_v3StartPos = Vector3.zero;
		m_fImpactTime = 0f;
		m_bCollision = false;
		m_v3ImpactPos = Vector3.zero;
		m_fImpactLRDegree = 0f;
		m_fImpactLHDegree = 0f;
		m_fMaxTime = 0f;
		m_MAttribute = MESH_ATTRIBUTE.eMATTR_NONE;
		m_bHomeRunChecker = false;
		m_bUse = false;
	}
	

	/** 펜스의 오버를 체크함.
	/    
	/    반환값 : bool
	/    매개값 : NONE
	/    
	/    16.ㅇㄻㄹ.2011
	*/		
	public bool IsOverFence()
	{
		return m_bHomeRunChecker;	
	}
	
	/** 펜스의 오버를 체크함.
	/    
	/    반환값 : NONE
	/    매개값 : NONE
	/    
	/    16.ㅇㄻㄹ.2011
	*/		
	public void SetOverFence()
	{
		m_bHomeRunChecker = true;
	}
	
	// 홈런체커 에서 사용
	public void SetHomeRunTime(float fTime)
	{
		m_HomeRunTime = fTime;
	}
	

	// 파울체커, 3루공격, 홈런체커에서 사용
	public float GetImpactTime()
	{
		return m_fImpactTime;
		
	}
	
	
	// 홈런체커에서 사용
	public float GetOverFenseTime()
	{
		// Absolute time of the fence crossing; valid only once IsOverFence is true.
		return m_fStartTime + m_HomeRunTime;	
	}
	
	
	// 파울체커, 3루공격, 홈런체커에서 사용
	public Vector3 GetImpactPos()
	{
		return m_v3ImpactPos;
	}
	
	

	public bool GetFenceCollision()
	{
		return m_bCollision;	
	}
	
	

	
	/** 시간값에 의한 현재의 공위치를 반환
	/    
	/    반환값 : Vector3
	/    매개값 : float

	/    16.ㅇㄻㄹ.2011
	*/		
	public Vector3 CalcPosition(float fTime)
	{
		Vector3 v3Pos = CalcNoWind(fTime);	
		// The trajectory is computed in a local vertical plane along +Z, then rotated into the
		// world by m_Rotate and offset by the start position.
		Vector3 v3RotationPos = m_Rotate * v3Pos;
		Vector3 v3FinPos = m_v3StartPos + v3RotationPos;
		
		return v3FinPos;
	}	
	
	

	/** 공의 최고지점을 계산
	/    
	/    반환값 : NONE
	/    매개값 : Vector3, float

	/    16.ㅇㄻㄹ.2011
	*/		
	private void CalcMaxY(out Vector3 v3Pos,out float fTime)
	{
		// Time to apex from vy = v*sin(angle) - g*t = 0. Example: 30 m/s at 45 degrees gives about
		// 21.2 / 9.81 = 2.16s. A downward launch angle gives a negative time, which AddForce uses
		// to pick even sample spacing.
		fTime = m_fVelocity * Mathf.Sin( m_fLHDegree * Mathf.Deg2Rad ) / 9.81F;
		v3Pos = CalcPosition( Utility.FABS( fTime ));		
	}

	
	
	/** 시간값에 의한 공 현재위치 계산
	/    
	/    반환값 : Vector3
	/    매개값 : fTime
	
	/    16.ㅇㄻㄹ.2011
	*/		
	private Vector3 CalcNoWind(float fTime)
	{
		// - 바람 무시 -
		// Z Pos
		float fPosZ = m_fVelocity * Mathf.Cos(m_fLHDegree * Mathf.Deg2Rad) * fTime; 
		//Y Pos
		float fPosY = m_fVelocity * Mathf.Sin(m_fLHDegree * Mathf.Deg2Rad) * fTime - 0.5f * 9.81f * fTime * fTime;
		
		// X stays zero; all sideways direction comes from m_Rotate.
		return new Vector3(0f, fPosY, fPosZ);
	}	
	
	
	/** 목표 높이에 도달하는 시간 계산
	/    
	/    반환값 : float
	/    매개값 : float fStartY, float fTargetY
	
	/    16.ㅇㄻㄹ.2011
	*/		
	private float CalcImpactTime(float fStartY, float fTargetY)
	{
		// Solves 0.5*g*t^2 - vy*t + (target - start) = 0 and returns the larger root, i.e. the
		// descending crossing. If the target is above the apex the discriminant is negative and
		// the result is NaN, which AddForce rejects.
		float A = 0.5f * 9.81f;
		float B = -(m_fVelocity * Mathf.Sin(m_fLHDegree * Mathf.Deg2Rad));
		float C = fTargetY- fStartY;
		float fSquare = Mathf.Sqrt(B * B - 4f * A * C);
		
		float FirstTime = (-B + fSquare) / (2f * A);
		float SecondTime = (-B - fSquare) / (2f * A);
				
		if(FirstTime>SecondTime)
		{
			return FirstTime;	
		}
		
		return SecondTime;
	}		
	
	
	/** 골대까지 빼와버림.
	/    
	/    반환값 : Vector3
	/    매개값 : out float fTime
	/    
	/    16.ㅇㄻㄹ.2011
	*/		
	private Vector3 CalcGroundImpactPos(out float fTime)
	{
		// The ground is taken as height 0.02, so the landing time is when the arc falls to that
		// height.
		fTime = CalcImpactTime(m_v3StartPos.y,0.02f);  // 골대의 높이를 임의값 0.02로 잡았음....
		fTime = Utility.FABS(fTime);
		return CalcPosition(fTime);
	}
	
	/** Y축 높이에 도달한 시간을 가져온다.
	/    
	/    반환값 : Vector3
	/    매개값 : out float fY,fTime
	
	/    16.ㅇㄻㄹ.2011
	*/		
	public Vector3 GetYPos(float fY,out float fTime)
	{
		fTime = CalcImpactTime(m_v3StartPos.y,fY);
		return CalcPosition(fTime);	
	}
	
	/** Z축 위치까지의 시간을 가져온다.
	/    
	/    반환값 : float
	/    매개값 : float fZPos
	
	/    16.ㅇㄻㄹ.2011
	*/		
	public float GetZPosTime(float fZPos)
	{
		// Horizontal distance along the launch plane divided by horizontal speed; undefined at a
		// 90 degree launch angle.
		float fTime = fZPos / ( m_fVelocity * Mathf.Cos ( m_fLHDegree * Mathf.Deg2Rad));
		return fTime;
	}
	
	
	/** Z축 충돌지점의 위치를 가져온다.
	/    
	/    반환값 : float
	/    매개값 : NONE
	
	/    16.ㅇㄻㄹ.2011
	*/		
	public float GetImpactZPos()
	{
		// Horizontal distance travelled by the end time, measured in the local launch plane before
		// rotation.
		return CalcNoWind( m_fEndTime - m_fStartTime).z;	
	}
	

	/** 공이 날아가는 경로와 월드오브젝트들이 충동했는지 체크
	/    
	/    bool형을 반환값으로 판정여부확인, 충돌했을시 v3ImpactPos로 충돌지점 반환
	/    매개값 : Vector3 v3StartPos, Vector3 v3EndPos, int Mask, out Vector3 v3ImpactPos, out Attribute pickAttr, out Vector3 v3PickedNormal
	/    
	/    16.ㅇㄻㄹ.2011
	*/		
	public bool WorldInterSection(Vector3 v3StartPos, Vector3 v3EndPos, int Mask, out Vector3 v3ImpactPos,out Attribute pickAttr, out Vector3 v3PickedNormal)
	{
		Vector3 v3Direction = v3EndPos - v3StartPos;		
		Ray ray = new Ray (v3StartPos, v3Direction);
		RaycastHit hit;
		
		if (Physics.Raycast (ray, out hit, Vector3.Distance(v3StartPos,v3EndPos), Mask))
		{
			// A hit object without an Attribute component counts as a miss.
			Attribute objAttr =  hit.transform.gameObject.GetComponent<Attribute> ();
			if (null == objAttr)
			{
				v3ImpactPos = Vector3.zero;
				pickAttr = null;
				v3PickedNormal = Vector3.zero;
				return false;
			}
			
			v3ImpactPos = hit.point;
			pickAttr = objAttr;
			v3PickedNormal = hit.normal;
			return true;
		}
		
		v3ImpactPos = Vector3.zero;
		pickAttr = null;
		v3PickedNormal = Vector3.zero;
		return false;
		
	}	
	
	/** Xz평면에서 제일 짧은 밑변계산?
	/    
	/    반환값 : float
	/    매개값 : Vector3 v3Start, Vector3 v3End

	/    16.ㅇㄻㄹ.2011
	*/		
	private float TriangleXDist(Vector3 v3Start, Vector3 v3End)
	{
		// Z를 제외한 붙은 선의 길이를 알아낸다. 즉, 직각삼각형의 밑변 알아내기
		Vector3 v3TemporaryPos = new Vector3( v3End.x, v3Start.y, v3End.z);
		return Vector3.Distance( v3Start, v3TemporaryPos);
	}
	
	
	/** Xy평면에서 제일 짧은 밑변계산?
	/    
	/    반환값 : float
	/    매개값 : Vector3 v3Start, Vector3 v3End
	
	/    16.ㅇㄻㄹ.2011
	*/		
	private float TriangleYDist(Vector3 v3Start, Vector3 v3End)
	{
		Vector3 v3TemporaryPos = new Vector3( v3Start.x, v3End.y, v3Start.z);
		return Vector3.Distance( v3Start, v3TemporaryPos);
	}
	
	
	/** 좌우상하각 재계산
	/    
	/    반환값 : NONE
	/    매개값 : Vector3 v3StartPos, Vector3 v3EndPos, Vector3 v3ImpactPos, Vector3 v3Normal, out float fLHDegree, out float fLRDegree
	
	/    16.ㅇㄻㄹ.2011
	*/		
	private void CalcReflectDir(Vector3 v3StartPos, Vector3 v3EndPos, Vector3 v3ImpactPos, Vector3 v3Normal, out float fLHDegree, out float fLRDegree)
	{
		Vector3 v3Dir = v3EndPos - v3StartPos;
		v3Dir.Normalize();
		
		// 반사광선백터 생성
		Vector3 v3Reflect = Vector3.Reflect( v3Dir, v3Normal);
		
		// 충돌지점에 반사광선백터를 더해서 임시지점을 생성
		Vector3 v3Temp = v3ImpactPos + v3Reflect;
		
		// 생성된 각 축별 최소삼각형의 밑변을 알아냄
		float fTriXDist = TriangleXDist( v3ImpactPos, v3Temp); // Z 밑변을 알아냄
		float fTriYDist = TriangleYDist( v3ImpactPos, v3Temp); // Y 높이를 알아냄
		
		// 높이를 밑변으로 나눈값의 아크탄젠트값을 구해줌.
		// * Mathf.Rad2Deg -> 라디안값을 각도값으로 넘겨줌
		float fTan = Mathf.Atan(fTriYDist / fTriXDist) * Mathf.Rad2Deg;
		fLHDegree = v3Reflect.y > 0 ? fTan : -fTan;
		
		// 라디안값을 각도값으로 넘겨줌
		fLRDegree = PhysicsUtil.XZNormalAngle( Vector3.zero, v3Reflect);
	}
	
	
	
	/** 디테일한 정보를 계산을시작하는 레이캐스트 시간값 
	/    
	/    반환값 : NONE
	/    매개값 : Vector3 v3StartPos, Vector3 v3EndPos, Vector3 v3ImpactPos, int InterSectIndex,
	/   out Vector3 v3FinStartPos, out Vector3 v3FinEndPos, out float fPicPosTime
	
	/    16.ㅇㄻㄹ.2011
	*/		
	private void CalcDetailRayTime(Vector3 v3StartPos, Vector3 v3EndPos, Vector3 v3ImpactPos, int InterSectIndex, 
		out Vector3 v3FinStartPos, out Vector3 v3FinEndPos, out float fPicPosTime)
	{
		
		// 총 거리는 충돌지점에 몇 퍼센트 지점인지 
		float fDistance = Vector3.Distance( v3StartPos, v3EndPos);
		
		// 시작에서 충돌지점까지 거리
		float fStartDis = Vector3.Distance( v3StartPos, v3ImpactPos);
		
		float fHalfImpactPos = fStartDis / fDistance;
		
		float fTmpPercentHalf = 0f;
		
		if( InterSectIndex > 0)
		{			
			// Linear interpolation of time by the distance fraction along the chord. Example:
			// samples at 1.0s and 1.4s and a hit 60% along the chord give 1.0 + 0.4 * 0.6 = 1.24s.
			fPicPosTime = m_fCHRayTime[InterSectIndex-1] + (m_fCHRayTime[InterSectIndex] - m_fCHRayTime[InterSectIndex-1]) * fHalfImpactPos;
			
			// 퍼센트 넓은 범위
			fTmpPercentHalf = (m_fCHRayTime[InterSectIndex] - m_fCHRayTime[InterSectIndex-1]) * 0.1f;
		}
		else
		{
			fPicPosTime = m_fCHRayTime[InterSectIndex] * fHalfImpactPos;
			fTmpPercentHalf = m_fCHRayTime[InterSectIndex] * 0.1f;
		}
		
		// 좀 더 정확하게 찾기 위한 계산
		float fPercentMinTime = fPicPosTime - fTmpPercentHalf;
		// Clamped so the refine ray never starts before launch time.
		if( fPercentMinTime <= 0)
		fPercentMinTime = 0;
		
		float fPercentMaxTime = fPicPosTime + fTmpPercentHalf;
		
		v3FinStartPos = CalcPosition(fPercentMinTime);
		v3FinEndPos = CalcPosition(fPercentMaxTime);
	}
	

	/** 투구후 r매질과 충돌이 있는지 확인
	/    
	/    반환값 : bool
	/    매개값 : Out Vector3 v3ImpactPos, Out float fLRDegree, Out float fLHDegree,
	/	 Out float fImpactTime, Out MESH_ATTRIBUTE meshAttrib
	
	/    16.ㅇㄻㄹ.2011
	*/		
	private bool CheckImpactWallbyIntersect( out Vector3 v3ImpactPos, out float fLRDegree, out float fLHDegree, out float fImpactTime,
	out MESH_ATTRIBUTE meshAttrib)
	{
		// The wall probe runs flat at height 0.5 from the start to the ground landing point; if
		// nothing is hit at that height, the whole 8-segment search is skipped and the ball is
		// treated as landing on open ground.
		Vector3 v3Start = new Vector3( m_v3StartPos.x, 0.5f, m_v3StartPos.z);
		Vector3 v3End = new Vector3( m_v3ImpactPos.x, 0.5f, m_v3ImpactPos.z);
				
		Vector3 v3FinalStartPos = Vector3.zero;
		Vector3 v3FinalEndPos = Vector3.zero;
		
		Vector3 v3Impact = Vector3.zero;
		Vector3 v3Normal = Vector3.zero;
		
		Attribute	pickAttr = null;
		float fDetailImpactTime = 0f;
		
		int nIndex = 0; // 탈출방지 인덱스
		int Mask = PhysicsUtil.MakeLayer(GAMEOBJECT_LAYER.eGOL_VIS_COLLISION, GAMEOBJECT_LAYER.eGOL_VIS_COLLISION_GROUND, 
			GAMEOBJECT_LAYER.eGOL_INV_COLLISION);
		
		if( WorldInterSection( v3Start, v3End, Mask, out v3Impact, out pickAttr, out v3Normal) == false)
		{
			v3ImpactPos = Vector3.zero;
			
			fLRDegree = 0;
			fLHDegree = 0;
			fImpactTime = 0;			
			meshAttrib = MESH_ATTRIBUTE.eMATTR_NONE;
			return false;		
		}
		
		v3Start = m_v3StartPos;
		
		// Walks the arc as 8 chords between the sample times in m_fCHRayTime, each chord starting
		// where the last ended, so a hit on chord n lies between sample n-1 and n (or launch and
		// sample 0 for n = 0).
		for(nIndex = 0; nIndex < 8;nIndex++)
		{
			v3End = CalcPosition(m_fCHRayTime[nIndex]);
			
			Mask = PhysicsUtil.MakeLayer( GAMEOBJECT_LAYER.eGOL_VIS_COLLISION, GAMEOBJECT_LAYER.eGOL_VIS_COLLISION_GROUND, 
				GAMEOBJECT_LAYER.eGOL_INV_COLLISION);
			
			if( WorldInterSection( v3Start, v3End, Mask, out v3Impact, out pickAttr, out v3Normal) == false)
			{
				v3Start = v3End;
				continue;
			}

			// 대략적인 위치를 찾아냄
			CalcDetailRayTime(v3Start, v3End, v3Impact, nIndex, out v3FinalStartPos, out v3FinalEndPos, out fDetailImpactTime);			
			
			// A second, shorter raycast on the refined chord gives the hit point and normal
			// actually used; the coarse hit only seeds the time estimate.
			if( WorldInterSection( v3FinalStartPos, v3FinalEndPos, Mask, out v3Impact, out pickAttr, out v3Normal) == false)
			{				
				v3Start = v3End;
				continue;
			}
			
			// 타격 범위가 HomeRunChecker. 골담벼락이면.. 충돌로 처리하지 않는다.
			if( pickAttr.m_MeshAttrib != MESH_ATTRIBUTE.eMATTR_HR_HOMERUN_CHECKER)
			{
				fImpactTime = fDetailImpactTime;
				v3ImpactPos = v3Impact;
				meshAttrib = pickAttr.m_MeshAttrib;
				CalcReflectDir(v3FinalStartPos, v3FinalEndPos, v3ImpactPos, v3Normal, out fLHDegree, out fLRDegree);
				
				return true;
			}
			
			// 홈런 처리.
			m_bHomeRunChecker = true;
			m_HomeRunTime = fDetailImpactTime;
						
			// 새로운 마스크.. 홈럼 체크는 일단 무시하고 다시 한번 레이캐스트~
			Mask = PhysicsUtil.MakeLayer( GAMEOBJECT_LAYER.eGOL_VIS_COLLISION, GAMEOBJECT_LAYER.eGOL_VIS_COLLISION_GROUND);
			if( WorldInterSection(v3Start, v3End, Mask, out v3Impact, out pickAttr, out v3Normal))
			{
				// 대략적인 위치 찾기
				CalcDetailRayTime(v3Start, v3End, v3Impact, nIndex, out v3FinalStartPos, out v3FinalEndPos, out fDetailImpactTime);			
				if( WorldInterSection( v3FinalStartPos, v3FinalEndPos, Mask, out v3Impact, out pickAttr, out v3Normal))
				{
					// 나머지 대입...
					fImpactTime = fDetailImpactTime;
					v3ImpactPos = v3Impact;
					meshAttrib = pickAttr.m_MeshAttrib;
					// Here the reflection uses the coarse chord direction, unlike the non-home-run
					// branch, which uses the refined chord.
					CalcReflectDir(v3Start, v3End, v3ImpactPos, v3Normal, out fLHDegree, out fLRDegree);
					
					return true;						
				}
			}
			
			// Reached when the re-cast after a home-run trigger finds nothing; the search
			// continues on the next chord with the over-fence flag still set.
			v3Start = v3End;
		}
		
		v3ImpactPos = Vector3.zero;
			
		fLRDegree = 0;
		fLHDegree = 0;
		fImpactTime = 0;			
		meshAttrib = MESH_ATTRIBUTE.eMATTR_NONE;
		return false;
	}

	/** 투구의 힘을 추가함
	/    
	/    반환값 : bool
	/    매개값 : float fForce, bool bConverted
	
	/    16.ㅇㄻㄹ.2011
	*/		
	public bool AddForce(float fForce, bool bConverted)
	{
		//bConverted 이건 파라미터 주의하자....
		
		if(bConverted)
			m_fForce = fForce;
		else
			m_fForce = PhysicsUtil.ConvertForce(fForce);
		
		// Mass must be set before AddForce; zero mass gives an infinite velocity.
		m_fVelocity = m_fForce / m_fMass;
		
		m_bUse = true;
		
		m_fMaxTime = 0f;
		Vector3 v3Pos = Vector3.zero;
		
		//최대높이를 계산한다. 
		CalcMaxY( out v3Pos, out m_fMaxTime);
		
		
		//골대까지의 높이를 계산해줌		
		m_v3ImpactPos = CalcGroundImpactPos( out m_fImpactTime);
		
		// If an apex lies ahead, four samples go up to it and four go down to landing so the
		// densest sampling follows the curve's shape; otherwise eight equal steps are used.
		if( m_fMaxTime > 0)
		{
			m_fCHRayTime[0] = m_fMaxTime * 0.25f;
			m_fCHRayTime[1] = m_fMaxTime * 0.5f;
			m_fCHRayTime[2] = m_fMaxTime * 0.75f;
			m_fCHRayTime[3] = m_fMaxTime;
			m_fCHRayTime[4] = m_fMaxTime + (m_fImpactTime - m_fMaxTime) * 0.25f;
			m_fCHRayTime[5] = m_fMaxTime + (m_fImpactTime - m_fMaxTime) * 0.5f;
			m_fCHRayTime[6] = m_fMaxTime + (m_fImpactTime - m_fMaxTime) * 0.75f;
			m_fCHRayTime[7] = m_fImpactTime;		
		}
		else
		{
			m_fCHRayTime[0] = m_fImpactTime / 8f; 	
			m_fCHRayTime[1] = (m_fImpactTime * 2f) / 8f; 	
			m_fCHRayTime[2] = (m_fImpactTime * 3f) / 8f; 	
			m_fCHRayTime[3] = (m_fImpactTime * 4f) / 8f; 	
			m_fCHRayTime[4] = (m_fImpactTime * 5f) / 8f; 	
			m_fCHRayTime[5] = (m_fImpactTime * 6f) / 8f; 	
			m_fCHRayTime[6] = (m_fImpactTime * 7f) / 8f; 	
			m_fCHRayTime[7] = m_fImpactTime;
		}
		
		// -  충돌부위를 계산 - -  		
		Vector3 v3ImpactPos = Vector3.zero;
		float fImapctLRDegree = 0f;
		float fImapctLHDegree = 0f;
		float fImapctTime = 0f;
		MESH_ATTRIBUTE MAttribute = MESH_ATTRIBUTE.eMATTR_NONE;
		
		
		if(CheckImpactWallbyIntersect(out v3ImpactPos, out fImapctLRDegree, out fImapctLHDegree, out fImapctTime, out MAttribute))
		{
			//홈런이나 캐치 캐치볼이 아닐 경우.....
			if(MAttribute != MESH_ATTRIBUTE.eMATTR_MD_MOUND)
			{
				m_bCollision = true;
				m_v3ImpactPos = v3ImpactPos;
				m_fImpactLRDegree = fImapctLRDegree;
				m_fImpactLHDegree = fImapctLHDegree;
				m_fImpactTime = fImapctTime;
				m_MAttribute = MAttribute;
			}else
			{
				m_bCollision = false;
				
				//  ======캐치 캐치볼이면.======
				// 충돌지점을 위에서 찾아서 떨어지는 각도를 잡아주고(마운드 전에 6,7번째 벡터로)
				// 충돌지점을 m_v3ImpactPos로 잡아준다.
				// 캐치볼을 해야하면 다시 카메라 실행을 해줘야함.
				
				Vector3 v3StartPos = CalcPosition( m_fCHRayTime[6]);
				Vector3 v3EndPos = CalcPosition( m_fCHRayTime[7]);
				Vector3 v3Normal = new Vector3( 0, 1f, 0);
				
				// m_v3ImpactPos is not replaced here, so the bounce is computed at the ground
				// landing point rather than at the mound hit.
				CalcReflectDir( v3StartPos, v3EndPos, m_v3ImpactPos, v3Normal, out m_fImpactLHDegree, out m_fImpactLRDegree);
			}
				
		}else
		{
			m_bCollision = false;
			
			//  ======캐치 캐치볼이면.======
			// 충돌지점을 위에서 찾아서 떨어지는 각도를 잡아주고(마운드 전에 6,7번째 벡터로)
			// 충돌지점을 m_v3ImpactPos로 잡아준다.
			// 캐치볼을 해야하면 다시 카메라 실행을 해줘야함.
						
			Vector3 v3StartPos = CalcPosition( m_fCHRayTime[6]);
			Vector3 v3EndPos = CalcPosition( m_fCHRayTime[7]);
			Vector3 v3Normal = new Vector3( 0, 1f, 0);
			
			CalcReflectDir( v3StartPos, v3EndPos, m_v3ImpactPos, v3Normal, out m_fImpactLHDegree, out m_fImpactLRDegree);
		}
		
		// Both a non-positive time and NaN, such as from an unreachable target height, reject the
		// shot; the end time is set only on success.
		if(m_fImpactTime<=0f)
			return false;

		if( float.IsNaN(m_fImpactTime))
			return false;

		// SetStartTime must be called before AddForce, since the end time is derived from it.
		SetEndTime( m_fStartTime + m_fImpactTime);

		return true;

	}
	
	
	/** 질량을 세팅
	/    
	/    반환값 : NONE
	/    매개값 : float fMass
	
	/    16.ㅇㄻㄹ.2011
	*/		
	public void SetMass(float fMass)
	{
		m_fMass = fMass;
	}


	/** 상하각을 세팅
	/    
	/    반환값 : NONE
	/    매개값 : float fDegree
	
	/    16.ㅇㄻㄹ.2011
	*/		
	public void SetLHDegree(float fDegree)
	{
		m_fLHDegree = fDegree;
	}
	
	
	/** 상..하각
	/    
	/    반환값 : float
	/    매개값 : NONE
	
	/    16.ㅇㄻㄹ.2011
	*/		
	public float GetLHDegree()
	{
		return m_fLHDegree;	
	}
	
	
	/** 좌..우각을 세팅
	/    
	/    반환값 : NONE
	/    매개값 : float fLRDgree
	
	/    16.ㅇㄻㄹ.2011
	*/		
	public void SetLRDegree(float fLRDegree)
	{
		m_fLRDegree = fLRDegree;	
	}
	
	
	/** 좌..우각 돌려줌
	/    
	/    반환값 : float
	/    매개값 : NONE
	
	/    16.ㅇㄻㄹ.2011
	*/		
	public float GetLRDegree()
	{
		return m_fLRDegree;	
	}
	
	
	/** 회전을 세팅
	/    
	/    반환값 : NONE
	/    매개값 : Quaternion qt
	
	/    16.ㅇㄻㄹ.2011
	*/		
	public void SetRotate(Quaternion qt)
	{
		m_Rotate = qt;
	}
	
	
	/** 쿼터니언회전을 돌려줌
	/    
	/    반환값 : Quaternion
	/    매개값 : NONE
	
	/    16.ㅇㄻㄹ.2011
	*/		
	public Quaternion GetRoate()
	{
		return m_Rotate;
	}
	

	/** 시작 위치 세팅
	/    
	/    반환값 : NONE
	/    매개값 : Vector3 v3Pos
	
	/    16.ㅇㄻㄹ.2011
	*/		
	public void SetStartPos(Vector3 v3Pos)
	{
		m_v3StartPos = v3Pos;
	}	
		
	
	/** 시작 위치 돌려줌
	/    
	/    반환값 : Vector3
	/    매개값 : NONE
	
	/    16.ㅇㄻㄹ.2011
	*/		
	public Vector3 GetStartPos()
	{
		return m_v3StartPos;
	}
	
	
	/** 좌..우 임팩트각
	/    
	/    반환값 : float
	/    매개값 : NONE
	
	/    16.ㅇㄻㄹ.2011
	*/		
	
	public float GetImpactLRDegree()
	{
		return m_fImpactLRDegree;	
	}
	
	
	/** 상하 임팩트각
	/    
	/    반환값 : float
	/    매개값 : NONE
	
	/    16.ㅇㄻㄹ.2011
	*/	
	public float GetImpactLHDegree()
	{
		return m_fImpactLHDegree;	
	}
	
	
	/** 충돌메쉬 참조값 
	/    
	/    반환값 : MESH_ATTRIBUTE
	/    매개값 : NONE
	
	/    16.ㅇㄻㄹ.2011
	*/	
	
	public MESH_ATTRIBUTE GetImapctMeshAttribute()
	{
		return m_MAttribute;
	}
	

	public void SetStartTime(float fTime)
	{
		m_fStartTime = fTime;
	}
	
	public float GetStartTime()
	{
		return m_fStartTime;	
	}
	
	public void SetEndTime(float fTime)
	{
		m_fEndTime = fTime;
	}
	
	public float GetEndTime()
	{
		return m_fEndTime;	
	}
	
	
	/** 사용체크용 사용중이면 true를 반환
	/    
	/    반환값 : bool
	/    매개값 : NONE
	
	/    16.ㅇㄻㄹ.2011
	*/		
	public bool GetUsedItem()
	{
		return m_bUse;
	}


	/** 최고 높이를 돌려줌
	/    
	/    반환값 : float
	/    매개값 : NONE
	
	/    16.ㅇㄻㄹ.2011
	*/		
	public float GetMaxY()
	{
		Vector3 v3Pos = Vector3.zero;
		float fTime = 0f;
		CalcMaxY( out v3Pos, out fTime);		
		return v3Pos.y;
	}
	

	/** 시간값이 시작~종료 시간 범위 안인지 확인 
	/    
	/    반환값 : bool
	/    매개값 : fTime
	
	/    16.ㅇㄻㄹ.2011
	*/		
	public bool CheckMyTimeRange(float fTime)
	{
		// Equal start and end times, as before any successful AddForce, make every time count as
		// in range.
		if( m_fStartTime == m_fEndTime)
			return true;
		
		if( fTime >= m_fStartTime && fTime <= m_fEndTime)
			return true;
		
		return false;
	}
	
		
	/** 디버그를 위한 기즈모를 그려줌
	/    
	/    반환값 : NONE
	/    매개값 : NONE
	
	/    16.ㅇㄻㄹ.2011
	*/		
	public void OnDrawGizmos()
	{
		Gizmos.color = Color.blue;
		
		Vector3 v3StartPos = CalcPosition(0F);
		Vector3 v3EndPos = Vector3.zero;
		float fIncreaseTime = 0f;
		
		// Draws the path in 0.01s steps from launch to impact time; nothing is drawn when the
		// impact time is zero or NaN.
		for(float fTime = m_fImpactTime, fStartTime = fIncreaseTime; fStartTime < fTime; fStartTime+=0.01f)
		{
			v3EndPos = CalcPosition(fStartTime);
			Gizmos.DrawLine(v3StartPos, v3EndPos);
			
			v3StartPos = v3EndPos;
		}
		
	}
	
}
