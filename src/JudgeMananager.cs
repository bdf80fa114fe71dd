/*
 * Creates and drives four judge players, the home judge at index 0 and the base judges at 1 to 3,
 * each placed at a fixed field position and facing the world origin. Initialize must run first,
 * because the constructor only allocates the array and every other method dereferences its
 * entries. JudgeOut and JudgeSafe turn a judge toward its base, pick one of two motions and play a
 * sound. Update advances every judge's motion each frame.
 */
using UnityEngine;

public class JudgeMananager {
	/// <summary>
	/// Indices are fixed by role: 0 home, 1 first, 2 second, 3 third; GetJudgePlayer and the switch
	/// methods depend on this order.
	/// </summary>
	AIPlayer[] m_JudgeList;
	AIPlayerManager m_AIPlayerManager;
	
	public JudgeMananager()
	{
		// The entries stay null until Initialize fills them.
		m_JudgeList = new AIPlayer[4];
	}
	
	~JudgeMananager()
	{
	}
	
	public void Initialize( AIPlayerManager aiPlayerManager )
	{
		// Kept for the base transforms that JudgeOut measures distance to and that both judging
		// methods face.
		m_AIPlayerManager = aiPlayerManager;
		
		//--------------------------------------------------------------------
		// Initialize Judge Players
		//--------------------------------------------------------------------
		m_JudgeList[0]= GameRule.CreateJudgePlayer( AIPLAYER_ROLE.eAPR_JUDGE_HOME );
		m_JudgeList[0].SetPosition( new Vector3( 0f, 0f, -2.5f  ));
		m_JudgeList[0].LookAt( Vector3.zero, false );
		
		m_JudgeList[1]= GameRule.CreateJudgePlayer( AIPLAYER_ROLE.eAPR_JUDGE_1ST );
		m_JudgeList[1].SetPosition( new Vector3( 19.5f, 0, 22.9f ));
		m_JudgeList[1].LookAt( Vector3.zero, false );
		
		m_JudgeList[2]= GameRule.CreateJudgePlayer( AIPLAYER_ROLE.eAPR_JUDGE_2ST );
		m_JudgeList[2].SetPosition( new Vector3( 3f, 0, 41f ));
		m_JudgeList[2].LookAt( Vector3.zero, false );
		
		m_JudgeList[3]= GameRule.CreateJudgePlayer( AIPLAYER_ROLE.eAPR_JUDGE_3ST );
		m_JudgeList[3].SetPosition( new Vector3( -20.3f, 0, 24.2f ));
		m_JudgeList[3].LookAt( Vector3.zero, false );
	}
	
	/// <summary>
	/// Any role other than the four judge roles falls through to null.
	/// </summary>
	public AIPlayer GetJudgePlayer( AIPLAYER_ROLE aiRole )
	{
		switch(aiRole)
		{
		case AIPLAYER_ROLE.eAPR_JUDGE_HOME:
			return m_JudgeList[0];
		case AIPLAYER_ROLE.eAPR_JUDGE_1ST:
			return m_JudgeList[1];
		case AIPLAYER_ROLE.eAPR_JUDGE_2ST:
			return m_JudgeList[2];
		case AIPLAYER_ROLE.eAPR_JUDGE_3ST:
			return m_JudgeList[3];
		}
		
		return null;
	}	
	
	public void ApplyPJShadow()
	{
		SHADOW_OPTION eShOptions = GlobalData.GetLevelManager().m_ShadowOption;
		ApplyShadow( eShOptions );
	}
	
	/// <summary>
	/// eSHO_NONE turns shadows off on every judge; any other option has each judge apply its own
	/// shadow setting.
	/// </summary>
	public void ApplyShadow( SHADOW_OPTION shOption )
	{
		if( shOption == SHADOW_OPTION.eSHO_NONE )
		{
			foreach( AIPlayer judgePlayer in m_JudgeList )
			{
				judgePlayer.DisableShadow();		
			}
		}
		else
		{
			foreach( AIPlayer judgePlayer in m_JudgeList )
			{
				judgePlayer.ApplyPJShadow();		
			}
		}
	}
	
	public void OnHit()
	{
		// Only the home judge reacts to a hit.
		m_JudgeList[0].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_BASIC );
	}
	
	public void JudgeOut( AIPLAYER_ROLE aiRole, AIPlayer aiOuter )
	{
		switch( aiRole )
		{
		case AIPLAYER_ROLE.eAPR_JUDGE_HOME:
			// dist is declared in this case but is scoped to the whole switch block, so the later
			// cases assign it before reading it. A runner 4 units from the base gives OUT1, while
			// exactly 3 gives OUT2 because the test is strict.
			float dist = Vector3.Distance( m_AIPlayerManager.m_BaseHome.transform.position, aiOuter.GetPosition() );
			if( dist > 3 )	m_JudgeList[0].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_OUT1 );
			else	m_JudgeList[0].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_OUT2 );
			m_JudgeList[0].LookAt( m_AIPlayerManager.m_BaseHome.transform.position, false );
			// The home judge uses its own out sound; the three base judges share the generic one.
			GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_HOMEOUT );
			break;
		case AIPLAYER_ROLE.eAPR_JUDGE_1ST:
			dist = Vector3.Distance( m_AIPlayerManager.m_Base1st.transform.position, aiOuter.GetPosition() );
			if( dist > 3 )	m_JudgeList[1].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_OUT1 );
			else	m_JudgeList[1].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_OUT2 );
			m_JudgeList[1].LookAt( m_AIPlayerManager.m_Base1st.transform.position, false );
			GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_OUT );
			break;
		case AIPLAYER_ROLE.eAPR_JUDGE_2ST:
			dist = Vector3.Distance( m_AIPlayerManager.m_Base2st.transform.position, aiOuter.GetPosition() );
			if( dist > 3 )	m_JudgeList[2].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_OUT1 );
			else	m_JudgeList[2].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_OUT2 );
			m_JudgeList[2].LookAt( m_AIPlayerManager.m_Base2st.transform.position, false );
			GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_OUT );
			break;
		case AIPLAYER_ROLE.eAPR_JUDGE_3ST:
			dist = Vector3.Distance( m_AIPlayerManager.m_Base3st.transform.position, aiOuter.GetPosition() );
			if( dist > 3 )	m_JudgeList[3].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_OUT1 );
			else	m_JudgeList[3].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_OUT2 );
			m_JudgeList[3].LookAt( m_AIPlayerManager.m_Base3st.transform.position, false );
			GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_OUT );
			break;
		}
	}
	
	public void JudgeSafe( AIPLAYER_ROLE aiRole )
	{
		switch( aiRole )
		{
		case AIPLAYER_ROLE.eAPR_JUDGE_HOME:
			// Random.Range(0, 10) yields 0 to 9 and values 5 to 9 pass the test, so each safe
			// motion is picked half of the time.
			if( Random.Range( 0, 10 ) > 4 )	m_JudgeList[0].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_SAFE1 );
			else	m_JudgeList[0].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_SAFE2 );
			m_JudgeList[0].LookAt( m_AIPlayerManager.m_BaseHome.transform.position, false );
			GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_HOMESAFE );
			break;
		case AIPLAYER_ROLE.eAPR_JUDGE_1ST:
			if( Random.Range( 0, 10 ) > 4 )	m_JudgeList[1].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_SAFE1 );
			else	m_JudgeList[1].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_SAFE2 );
			m_JudgeList[1].LookAt( m_AIPlayerManager.m_Base1st.transform.position, false );
			GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_SAFE );
			break;
		case AIPLAYER_ROLE.eAPR_JUDGE_2ST:
			if( Random.Range( 0, 10 ) > 4 )	m_JudgeList[2].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_SAFE1 );
			else	m_JudgeList[2].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_SAFE2 );
			m_JudgeList[2].LookAt( m_AIPlayerManager.m_Base2st.transform.position, false );
			GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_SAFE );
			break;
		case AIPLAYER_ROLE.eAPR_JUDGE_3ST:
			if( Random.Range( 0, 10 ) > 4 )	m_JudgeList[3].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_SAFE1 );
			else	m_JudgeList[3].PlayAnimation( PLAYER_MOTION_TYPE.ePMT_J_SAFE2 );
			m_JudgeList[3].LookAt( m_AIPlayerManager.m_Base3st.transform.position, false );
			GlobalData.GetSoundManager().PlaySound( GAME_SOUND.eGS_SAFE );
			break;
		}
	}
	
		
	/// <summary>
	/// Uses the same coordinates as Initialize, so a reset restores the starting layout; change
	/// both together.
	/// </summary>
	public void ResetPosition()
	{
		m_JudgeList[0].SetPosition( new Vector3( 0f, 0f, -2.5f  ));
		m_JudgeList[0].LookAt( Vector3.zero, false );
		
		m_JudgeList[1].SetPosition( new Vector3( 19.5f, 0, 22.9f ));
		m_JudgeList[1].LookAt( Vector3.zero, false );
		
		m_JudgeList[2].SetPosition( new Vector3( 3f, 0, 41f ));
		m_JudgeList[2].LookAt( Vector3.zero, false );
		
		m_JudgeList[3].SetPosition( new Vector3( -20.3f, 0, 24.2f ));
		m_JudgeList[3].LookAt( Vector3.zero, false );
	}
	
	public void JudgeMotionforAll( PLAYER_MOTION_TYPE ePMType )
	{
		m_JudgeList[0].PlayAnimation( ePMType );
		m_JudgeList[1].PlayAnimation( ePMType );
		m_JudgeList[2].PlayAnimation( ePMType );
		m_JudgeList[3].PlayAnimation( ePMType );
	}
	
	/// <summary>
	/// Skips index 0, so the home judge keeps its current motion.
	/// </summary>
	public void JudgeMotionforBase( PLAYER_MOTION_TYPE ePMType )
	{
		m_JudgeList[1].PlayAnimation( ePMType );
		m_JudgeList[2].PlayAnimation( ePMType );
		m_JudgeList[3].PlayAnimation( ePMType );
	}
	
	public void RepositionHomeJudge()
	{
		// Differs from the start position only in x, moving the home judge 2.5 units toward
		// negative x while it still faces the origin.
		m_JudgeList[0].SetPosition( new Vector3( -2.5f, 0f, -2.5f  ));
		m_JudgeList[0].LookAt( Vector3.zero, false );
	}

	public void Update()
	{
		for( int i=0;i<m_JudgeList.Length;i++ )
		{
			m_JudgeList[i].UpdateWithMotion();
		}
	}
}
