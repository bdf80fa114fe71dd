/*
 * Plain data holders with no validation. UCArenaInfo keeps inning, attack side and out, strike and
 * ball counts, and owns one UCGameInfo created in its constructor. UCGameInfo keeps the current
 * pitch and hit values that AIViewManager reads: ball type, pitcher release, pitch and hit
 * positions, hit timing and type, launch angles and force.
 */
using UnityEngine;

public class UCArenaInfo
{
	
	int m_Inning;
	ARENA_ATTACK_TYPE m_AttackType;
	/// <summary>
	/// Counts are stored as bytes, so setters accept 0 to 255.
	/// </summary>
	byte m_OutCount;
	byte m_StrikeCount;
	byte m_BallCount;
	
	UCGameInfo		m_GameInfo;
	
	public UCArenaInfo()
	{
		// GetGameInfo returns this single instance every time, so all callers share and mutate the
		// same object.
		m_GameInfo = new UCGameInfo();
	}
	
	~UCArenaInfo()
	{
	}
	
	public UCGameInfo GetGameInfo()
	{
		return m_GameInfo;
	}
	
	public void	SetInning( int inning )
	{
		m_Inning = inning;
	}
	
	public int	GetInning()
	{
		return m_Inning;
	}
	
	public void		SetInningAttackType( ARENA_ATTACK_TYPE aaType )
	{
		m_AttackType = aaType;
	}
	
	public ARENA_ATTACK_TYPE	GetInningAttackType( )
	{
		return m_AttackType;
	}
	
	public void 	SetOutCount( byte outCount )
	{
		m_OutCount = outCount;
	}
	
	public byte		GetOutCount()
	{
		return m_OutCount;
	}
	
	public void 	SetStrikeCount ( byte strikeCount )
	{
		m_StrikeCount=strikeCount;
	}
	
	public byte 	GetStrikeCount()
	{
		return m_StrikeCount;
	}
	
	public void 	SetBallCount ( byte ballCount )
	{
		m_BallCount=ballCount;
	}
	
	public byte 	GetBallCount()
	{
		return m_BallCount;
	}
}


public class UCGameInfo
{
	
	/// <summary>
	/// Read by AIViewManager as a Vector3 with z = 0, which it then overrides.
	/// </summary>
	Vector2		m_PitchPos = Vector2.zero;
	
	uint		m_BallTypeID;
	float		m_fSPMeter;
	float 		m_fQualityForce;
	float 		m_fThrowForce;
	int			m_PitcherRelease;
	float		m_PitchScaleValue;
	AI_HITVALUE m_HitType;
	// Hitting 의 UI를 출력하는 Timming
	float		m_fHitTimming;
	
	
	/// <summary>
	/// Only x and y exist here; AIViewManager takes the z of the hit ball from the thrown ball.
	/// </summary>
	Vector2		m_HitPos = Vector2.zero; 
	
	float		m_LHAngle;
	float		m_LRAngle;
	float		m_fHitForce;
	
	Vector3		m_BallPos = Vector3.zero; // View의 Ball의 Postion 을 구하기 위한 정보.
	
	public UCGameInfo()
	{
	}
	
	~UCGameInfo()
	{
		
	}
	
	
	public void SetPitchPos( Vector2 pitchPos )
	{
		m_PitchPos = pitchPos;
	}
	public Vector2 GetPitchPos()
	{
		return m_PitchPos;
	}
	
	public void		SetBallTypeID( uint ballTypeID )
	{
		m_BallTypeID = ballTypeID;
	}
	
	/// <summary>
	/// Returns the value stored by SetBallTypeID.
	/// </summary>
	public uint 	GetBalTypeID()
	{
		return m_BallTypeID;
	}
	
	/// <summary>
	/// Stores into m_fSPMeter, which GetBallFSMeter returns.
	/// </summary>
	public void		SetBallFSMeter( float fSPMeter )
	{
		m_fSPMeter = fSPMeter;
	}
	public float	GetBallFSMeter()
	{
		return m_fSPMeter;
	}
	
	public void 	SetQualityForce( float fQForce)
	{
		m_fQualityForce = fQForce;
	}
	
	public float 	GetQualityForce()
	{
		return m_fQualityForce;
	}
	
	public void 	SetThrowForce( float fTHForce)
	{
		m_fThrowForce = fTHForce;
	}
	
	public float 	GetThrowForce()
	{
		 return m_fThrowForce;
	}
	
	public void		SetPitcherRelease( int pitcherRelease )
	{
		m_PitcherRelease = pitcherRelease;
	}
	
	public int		GetPitcherRelease()
	{
		return m_PitcherRelease;
	}
	
	public void 	SetPitchScalevalue( float fScaleValue )
	{
		 m_PitchScaleValue = fScaleValue;
	}
	
	public float	GetPitchScalevalue()
	{
		return 	m_PitchScaleValue;
	}
	
	public void		SetHitType( AI_HITVALUE aiHitType )
	{
		m_HitType  = aiHitType;
	}
	
	public AI_HITVALUE	GetHitType()
	{
		return m_HitType;
	}
	
	public void		SetHitTimming( float fHitTimming )
	{
		m_fHitTimming = fHitTimming;
	}

	/// <summary>
	/// AIViewManager compares this directly against the pitch rate, so it uses the same scale as
	/// the spline parameter.
	/// </summary>
	public float	GetHitTimming()
	{
		return m_fHitTimming;
	}
	
	public void 	SetLHAngle( float LHAngle )
	{
		m_LHAngle = LHAngle;
	}
	
	public float	GetLHAngle()
	{
		return 	m_LHAngle;
	}
	
	public void 	SetLRAngle( float LRAngle )
	{
		m_LRAngle = LRAngle;
	}
	
	public float	GetLRAngle()
	{
		return m_LRAngle;
	}
	
	public void 	SetHitForce( float fHitForce)
	{
		m_fHitForce = fHitForce;
	}
	
	public float	GetHitForce()
	{
		return m_fHitForce;
	}
	
	public void 	SetHitPos( Vector2 hitPos )
	{
		m_HitPos = hitPos;
	}
	
	public Vector2	GetHitPos()
	{
		return m_HitPos;
	}
	
	// Hit시 공의 Position.
	public void		SetBallPos( Vector3 ballPos )
	{
		m_BallPos = ballPos;
	}
	public Vector3	GetBallPos()
	{
		return m_BallPos;
	}
}
