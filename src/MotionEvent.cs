/*
 * Drives the legacy Animation component on its own GameObject. The play, queue and cross-fade
 * methods start clips and remember the motion and the motion type. Update checks isPlaying every
 * frame. When playback goes from playing to stopped, it passes the remembered motion type to
 * OnMotionComplete on the MonoBehaviourExtend component of the object named GameManager. Start
 * must have found that component; if it did not, a completion is only logged.
 */
using UnityEngine;

public class MotionEvent : MonoBehaviour {
	
	
	MonoBehaviourExtend m_GameManager = null;
	bool m_bLastPlay = false;
	
	PLAYER_MOTION2 m_completeMotion = PLAYER_MOTION2.NoMotion;
	PLAYER_MOTION_TYPE m_CompleteMotionType = PLAYER_MOTION_TYPE.ePMT_NONE;
	void	Start()
	{
		// The lookup is by exact object name. If no such object or component exists, m_GameManager
		// stays null and every later completion logs an error instead of notifying.
		GameObject gameObject = GameObject.Find("GameManager");
		if( gameObject == null )
		{
			Debug.LogError("Motion Event Can't Find Game Manager...");
		}
		else
		{
			m_GameManager = gameObject.GetComponent<MonoBehaviourExtend>();
			if( m_GameManager == null )
			{
				Debug.LogError("Motion Event Can't GetComponent  MonoBehaviourExtend...");
			}
		}
	}

	public bool	IsPlaying()
	{
		return m_bLastPlay;
	}

	public	void	PlayAnimation( PLAYER_MOTION_TYPE aniType, PLAYER_MOTION2 animation)
	{
		// Stopping first means the new clip does not blend with the old one. Any exception from
		// Play is swallowed, and the motion and type are still recorded.
		this.gameObject.animation.Stop();
		try
		{
			this.gameObject.animation.Play( animation.ToString() );
		}
		catch
		{
		}
		m_completeMotion = animation;
		m_CompleteMotionType = aniType;
	}

	/// <summary>
	/// Unlike the two-argument overload, this one catches nothing and leaves m_CompleteMotionType
	/// unchanged, so the next completion reports the earlier type.
	/// </summary>
	public	void	PlayAnimation( PLAYER_MOTION2 animation)
	{
		this.gameObject.animation.Stop();
		this.gameObject.animation.Play( animation.ToString() );
		m_completeMotion = animation;
	}


	

	public	void	QueueAnimation( PLAYER_MOTION_TYPE aniType, PLAYER_MOTION2 animation)
		
	{
		// The clip name comes from MotionUtil.GetMotionName, whereas the PlayAnimation methods use
		// the enum's ToString.
		this.gameObject.animation.PlayQueued( MotionUtil.GetMotionName(animation) );
		m_completeMotion = animation;
		m_CompleteMotionType = aniType;
	}



	
	public	void	CrossFadeAnimation( PLAYER_MOTION_TYPE aniType, PLAYER_MOTION2 animation)
	{
		// The cross-fade lasts 0.5 seconds; the queued variant below uses 0.1 seconds.
		this.gameObject.animation.CrossFade( MotionUtil.GetMotionName(animation), 0.5f   );
		m_completeMotion = animation;
		m_CompleteMotionType = aniType;
	}

	public	void	CrossFadeQueueAnimation( PLAYER_MOTION_TYPE aniType, PLAYER_MOTION2 animation)
	{
		this.gameObject.animation.CrossFadeQueued( MotionUtil.GetMotionName(animation), 0.1f );
		m_completeMotion = animation;
		m_CompleteMotionType = aniType;
	}



	public	PLAYER_MOTION2	GetLastMotion()
	{
		return m_completeMotion;
	}
	public PLAYER_MOTION_TYPE GetLastMotionType()
	{
		return m_CompleteMotionType;
	}

	
	public	string	RetriveCurrentAnimation()
	{
		string animationName = null;
		// Starting at -1 lets the first enabled state win. Among equal weights the earlier state
		// is kept, and null is returned if no state is enabled.
		float bestWeight = -1.0f;
		
		foreach( AnimationState state in this.gameObject.animation)
		{
			if( state.enabled == true && state.weight > bestWeight )
			{
				animationName = state.name;
				bestWeight = state.weight;
			}
		}
		
		return animationName;
	}
	
	
	/// <summary>
	/// This is edge detection. The callback fires once, in the first Update that sees isPlaying
	/// false after playback, not on every idle frame.
	/// </summary>
	void Update () {
		if( this.gameObject.animation.isPlaying )
		{
			if( m_bLastPlay == false)
			{
				m_bLastPlay = true;
			}
		}
		else
		{
			if( m_bLastPlay == true)
			{
				m_bLastPlay = false;

				OnMotionComplete();
			}
		}
	}
	
	void OnMotionComplete()
	{
		if( m_GameManager == null)
		{			
			Debug.LogError("TestMotionEventTrigger, GameObject : " + this.gameObject.name + ", AnimName" + this.gameObject.animation.name);
			return;
		}
		m_GameManager.OnMotionComplete(this.gameObject, m_CompleteMotionType );
	}
}
