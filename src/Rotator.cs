/*
 * Turns this object from a start facing to a target facing, blending with Quaternion.Lerp over
 * m_fSpeed seconds per leg. A LookAt call sets the rotations and activates the timer, and Update
 * then advances the blend each frame. A turn wider than 120 degrees is split into two legs through
 * a middle rotation from PhysicsUtil; bLeft picks the side. Setting the speed or calling LookAt
 * again while a turn runs changes it mid-way.
 */
using UnityEngine;

public class Rotator : MonoBehaviour
{
	private enum ROT_SEQ
	{
		eRD_1STMODE,
		eRD_HALFMODE,
		eRD_ENDMODE
	};
	
	public float			m_fSpeed = 0.2f;
	
	private const float		m_cfTurnAngleLimit = 120f;
	
	private Quaternion	m_qStart = Quaternion.identity;
	private Quaternion	m_qMiddle = Quaternion.identity;
	private Quaternion	m_qEnd = Quaternion.identity;
	private CustomTimer	m_Timer = new CustomTimer();
	
	private ROT_SEQ 	m_RotSequance;

	public	void	SetSpeed(float fSpeed)
	{
		m_fSpeed = fSpeed;
	}
	
	// 타자 전용으로 만든 함수.
	public	void	LookAt(Vector3 v3Pos, bool bLeft)
	{
		// Starts from the object's current forward facing.
		m_qStart = Quaternion.LookRotation(gameObject.transform.forward);
		
		Vector3 v3 = v3Pos - gameObject.transform.position;
		v3.Normalize();
		
		m_qEnd = Quaternion.LookRotation(v3);
		
		float diff = PhysicsUtil.CalcDgreeDiff(m_qStart, m_qEnd);
		// Only turns wider than the limit get a middle rotation; narrower turns take one direct
		// leg.
		if(diff > m_cfTurnAngleLimit)
		{
			Vector3 v3Temp = PhysicsUtil.CalcMidRotPosition(m_qStart, m_qEnd, bLeft);
			m_qMiddle = Quaternion.LookRotation(v3Temp);
			
			m_RotSequance = ROT_SEQ.eRD_HALFMODE;
		}
		else
		{
			m_RotSequance = ROT_SEQ.eRD_1STMODE;
		}
				
		m_Timer.Time = 0;
		m_Timer.Active = true;
	}
	
	// 시작위치를 정하는게 다르게 되었슴.
	public	void	LookAt(Vector3 v3StartPos, Vector3 v3EndPos, bool bLeft)
	{
		// Starts from the direction toward v3StartPos, not the object's current facing, so the
		// object can jump to that facing on the first frame.
		Vector3 v3 = v3StartPos - transform.position;
		v3.Normalize();
		
		m_qStart = Quaternion.LookRotation(v3);
		
		v3 = v3EndPos - transform.position;
		v3.Normalize();
		
		m_qEnd = Quaternion.LookRotation(v3);
		
		float diff = PhysicsUtil.CalcDgreeDiff(m_qStart, m_qEnd);
		if(diff > m_cfTurnAngleLimit)
		{
			Vector3 v3Temp = PhysicsUtil.CalcMidRotPosition(m_qStart, m_qEnd, bLeft);
			m_qMiddle = Quaternion.LookRotation(v3Temp);
			
			m_RotSequance = ROT_SEQ.eRD_HALFMODE;
		}
		else
		{
			m_RotSequance = ROT_SEQ.eRD_1STMODE;
		}
				
		m_Timer.Time = 0;
		m_Timer.Active = true;
	}
	
	public		bool	GetActive()
	{
		return m_Timer.Active;
	}
	
	public		void	SetActive(bool bActive)
	{
		m_Timer.Active = bActive;
	}
	
	void Update()
	{
		if(m_Timer.Active == false)
			return ;
			
		m_Timer.Time += Time.deltaTime;
		
		float t = 1.0f;
		
		if(m_RotSequance == ROT_SEQ.eRD_1STMODE)
		{
			if(m_Timer.Time < m_fSpeed)
			{
				// With m_fSpeed 0.2 and 0.05 seconds elapsed, t is 0.25, a quarter of the way.
				t = m_Timer.Time/m_fSpeed;
				transform.rotation = Quaternion.Lerp(m_qStart, m_qEnd, t);		
			}
			else
			{
				// Snaps to the exact end so the turn does not stop short of it.
				transform.rotation = m_qEnd;
				m_Timer.Active = false;	
			}
		}
		else
		if(m_RotSequance == ROT_SEQ.eRD_HALFMODE)
		{
			if(m_Timer.Time < m_fSpeed)
			{
				t = m_Timer.Time/m_fSpeed;
				transform.rotation = Quaternion.Lerp(m_qStart, m_qMiddle, t);		
			}
			else
			{
				// Setting Active restarts the timer, so the end leg takes its own m_fSpeed seconds.
				transform.rotation = m_qMiddle;
				
				m_Timer.Active = true;
				m_RotSequance = ROT_SEQ.eRD_ENDMODE;
			}
		}
		else
		if(m_RotSequance == ROT_SEQ.eRD_ENDMODE)
		{
			if(m_Timer.Time < m_fSpeed)
			{
				t = m_Timer.Time/m_fSpeed;
				transform.rotation = Quaternion.Lerp(m_qMiddle, m_qEnd, t);		
			}
			else
			{
				transform.rotation = m_qEnd;
				m_Timer.Active = false;
				
				// The sequence stays at the end mode; the next LookAt sets it again.
				m_RotSequance = ROT_SEQ.eRD_ENDMODE;
			}
		}
	}
}
