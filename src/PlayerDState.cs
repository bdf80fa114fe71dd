/*
 * Tracks a strength value against its maximum and caches the ratio between them. The STRENGTH
 * setter and DecStrength recompute the ratio, but changing STRENGTH_MAX alone does not, so set the
 * maximum first. With a maximum of 0 the float division gives infinity or NaN instead of throwing.
 */
using UnityEngine;

public class PlayerDState {
	float m_Strength;
	float m_Strength_Max;
	int	m_ThrowCount;
	float m_CurStrengthRate = 1f;
	
	public PlayerDState()
	{
	}
	
	public float STRENGTH
	{
		get { return m_Strength; }
		set { m_Strength = value;	m_CurStrengthRate = (float)m_Strength/(float)m_Strength_Max ;}
	}
	
	public int THROWCOUNT
	{
		get { return m_ThrowCount; }
		set { m_ThrowCount = value; }
	}
	
	public float STRENGTH_MAX
	{
		get { return m_Strength_Max; }
		set { m_Strength_Max = value; }
	}
	
	public float CurStrengthRate()
	{
		return m_CurStrengthRate;
	}
	
	public void DecStrength( float value )
	{
		// With strength 50 and maximum 100, DecStrength(70) clamps strength to 0 and the ratio
		// becomes 0.
		m_Strength -= value;
		if( m_Strength < 0f )
			m_Strength = 0f;
		m_CurStrengthRate = (float)m_Strength/(float)m_Strength_Max;
	}
}
