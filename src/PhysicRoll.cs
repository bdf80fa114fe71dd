/*
 * Rolls a GameObject along z under constant acceleration. Addforce turns a force into a start
 * velocity and a stop time, and Update then places the object on the closed-form path each frame
 * until that time. SetMass and SetAcceleration must be called before Addforce, since both feed its
 * divisions.
 */
using UnityEngine;


public class PhysicRoll : MonoBehaviour {

	bool m_bAction;
	float m_fForce;
	float m_fMass;
	float m_fVelocity;
	float m_fAcceleration;
	float m_fReachTime;
	float m_fActionTime;
	Vector3	m_v3StartPos = Vector3.zero;

	public PhysicRoll()
	{
	}

	public void Addforce( float fForce )
	{
		m_fForce = PhysicsUtil.ConvertForce( fForce );
		m_fVelocity = m_fForce/m_fMass;

		SetAction(true);
        // This is the time at which velocity + acceleration·t reaches zero; for example, velocity
        // 10 and acceleration -2 give 5 seconds. The acceleration must be negative for the time to
        // be positive.
        m_fReachTime = -(m_fVelocity / m_fAcceleration);

		m_fActionTime = 0f;

		Debug.LogWarning(" m_fReachTime : " + m_fReachTime );
	}

	public void SetMass( float fMass )
	{
		m_fMass = fMass;
	}

	public void SetAction( bool bAction )
	{
		m_bAction = bAction;
	}

	public void SetStartPos( Vector3 pos )
	{
		m_v3StartPos = pos;
	}

	public void SetAcceleration( float fAccel )
	{
		m_fAcceleration = fAccel;
	}

	public Vector3 GetPosition( float fTime )
	{
        float fDist = m_fVelocity * fTime + 0.5f * m_fAcceleration * fTime * fTime;

		// x and y are set to 0 here rather than taken from the start position.
		Vector3 v3NBallPos = new Vector3(0,0, ( m_v3StartPos.z+fDist ));

		return v3NBallPos;
	}

	// Update is called once per frame
	void Update () {
	
		if ( m_bAction )
		{
			m_fActionTime += Time.deltaTime;


			if ( m_fActionTime < m_fReachTime )
			{
				Vector3 newPos = GetPosition( m_fActionTime );

				gameObject.transform.position = newPos;
			}
			else
			{
				m_bAction = false;
			}
		}
	}

	void OnDrawGizmos()
	{
		Gizmos.color = Color.blue;
		Vector3 from = m_v3StartPos;
		Vector3 to = GetPosition( m_fReachTime );
		
		Gizmos.DrawLine( from, to );
	}
}
