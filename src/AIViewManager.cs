/*
 * Drives the on-screen players of one pitch from server-supplied game info. Teams are built either
 * into the two-slot m_TeamManager array (indexed by attack type) or into the single m_MyTeam;
 * SetAttackTeam then picks which array entries attack and defend. OnEnterThrowPrepare starts the
 * pitcher's throw, builds the ball's spline and pre-selects the catcher's catch motion. When
 * motions finish, OnMotionComplete continues the chain: OnThrow spawns the ball, OnThrowUpdate
 * moves it and starts the batter's hit motion, OnHitByServer picks the swing result, and
 * OnEnterThrowEnd hands the catcher its follow-up motion. SetArenaInfo, SetSceneState and
 * SetGOManager must be called before any of these, since they dereference the stored references
 * unchecked.
 */
using UnityEngine;

public class AIViewManager
{
	
	/// <summary>
	/// Pitch-rate offset subtracted from the server hit timing in OnThrowUpdate, so the hit motion
	/// starts that much earlier; for example, a hit timing of 0.5 gives a threshold of 0.4667.
	/// </summary>
	const float m_fHitAnimLength = 0.0333f;
	
	/// <summary>
	/// Indexed by (int)ARENA_ATTACK_TYPE in the attack-type overloads, but by (int)TEAM_TYPE in
	/// BuildPlayer and SetAttackTeam, so both enums must share the same numeric values for slots 0
	/// and 1.
	/// </summary>
	public TeamManager[]	m_TeamManager;
	
	/// <summary>
	/// m_DefenseTeam and m_AttackTeam are references into m_TeamManager. They stay null until
	/// SetAttackTeam or SetDefenseTeam runs, and every method from BuildForScenePrepare onward
	/// dereferences them.
	/// </summary>
	public TeamManager     m_DefenseTeam;
	public TeamManager     m_AttackTeam;
	
	// For 사용자의 ModeLine. ( 기본 매칭 )
	public TeamManager     m_MyTeam;
  
	// Server 연동을 위해서.
	UCArenaInfo	m_ArenaInfo;
	/// <summary>
	/// Set only through the setters below; OnThrow, OnHitByServer and BatterLineUp use these fields
	/// without null checks.
	/// </summary>
	UClientSceneState	m_SceneState;
	UGameObjectManager	m_GOManager;
	// View에서 가진 Spline.
	public Spline			m_Spline;
	
	/// <summary>
	/// Looked up by name in Initialize and used in OnEnterThrowPrepare only as a helper transform
	/// whose rotation aims the spline.
	/// </summary>
	public GameObject		m_THPoint;
	
	// 던지는 모션이 끝나면, Update 에서 Hit Motion 을 재생시킬 수 있는것임.
	public bool	m_bHitMotion;
	
	// Debug용 으로만 사용.
	public int 	m_ThrowCount;
	/// <summary>
	/// m_ThrowCount and m_HitCount are only ever incremented, in OnThrow and in the hit branch of
	/// OnHitByServer.
	/// </summary>
	public int 	m_HitCount;
	
	public	AIViewManager()
	{
		// Initialize is public; calling it again replaces the array with two empty slots, dropping
		// any teams created earlier.
		Initialize();
	}
	
	~AIViewManager()
	{
		m_TeamManager = null;
		
	}
	
	public void Initialize()
	{
		// Both slots stay null until CreateTeam(attackType, ...) fills them.
		m_TeamManager = new TeamManager[2];
		
		m_THPoint = GameObject.Find("THPoint");
		
	}
	
	public void	SetArenaInfo( UCArenaInfo arenaInfo )
	{
		m_ArenaInfo = arenaInfo;
	}
	
	public void SetSceneState( UClientSceneState sceneState )
	{
		m_SceneState = sceneState;
	}
	
	public void SetGOManager( UGameObjectManager goManager )
	{
		m_GOManager = goManager;
	}
	
	
	
	/// <summary>
	/// Replaces m_MyTeam only, without setting a dugout type; the attack-type methods and the
	/// attack/defense pair never see this team.
	/// </summary>
	public void CreateTeam( uint teamID,uint uniformID )
	{
		TeamManager tMan = new TeamManager();
		
		tMan.SetTeamID(teamID);
		tMan.SetUniformID(uniformID);
		
		m_MyTeam = tMan;
		
	}
	
	/// <summary>
	/// This and the other overloads without an attack type forward to m_MyTeam, so
	/// CreateTeam(teamID, uniformID) must run first.
	/// </summary>
	public void	AddPlayer( uint playerUID, uint itemUID )
	{
		m_MyTeam.UC_AddPlayer(playerUID,itemUID);
	}
	
	public void AddPlayer( uint[] playerList )
	{
		m_MyTeam.AddPlayer(playerList);
	}
	
	
	
	public void	SetDefensePlayer( uint[] playerList )
	{
		m_MyTeam.SetDefensePosition(playerList);
	}
	
	public void	SetBatterLineUP( uint[] playerList )
	{
		m_MyTeam.SetBatterLineUP(playerList);
	}
	
	
	
	
	public void BuildMyPlayer()
	{
		m_MyTeam.BuildDefenderEquip();
	}
	
	
	
	//--------------------
	public void	AddPlayer( ARENA_ATTACK_TYPE attackType , uint playerUID, uint itemUID )
	{
		// The attack-type overloads require CreateTeam(attackType, ...) to have filled that slot
		// first.
		m_TeamManager[(int)attackType].UC_AddPlayer(playerUID,itemUID);
	}
	
	public void AddPlayer( ARENA_ATTACK_TYPE attackType, uint[] playerList )
	{
		m_TeamManager[(int)attackType].AddPlayer(playerList);
	}
	
	
	
	public void	SetDefensePlayer( ARENA_ATTACK_TYPE attackType, uint[] playerList )
	{
		m_TeamManager[(int)attackType].SetDefensePosition(playerList);
	}
	
	public void	SetBatterLineUP( ARENA_ATTACK_TYPE attackType, uint[] playerList )
	{
		m_TeamManager[(int)attackType].SetBatterLineUP(playerList);
	}
	
	
	
	
	public void BuildPlayer( TEAM_TYPE teamType)
	{
		m_TeamManager[(int)teamType].BuildDefenderEquip();
	}
	
	// 팀 Data 생성, 이때 Dugout Type을 결정하는것임.
	public void	CreateTeam( ARENA_ATTACK_TYPE attackType, uint teamID,uint uniformID )
	{
		TeamManager tMan = new TeamManager();
		
		tMan.SetTeamID(teamID);
		tMan.SetUniformID(uniformID);
		
		// The dugout type is the attack type cast straight to TEAM_TYPE, relying on matching
		// numeric values.
		tMan.SetDugOutType((TEAM_TYPE)attackType);
		
		// Overwrites any team already stored in this slot.
		m_TeamManager[(int)attackType]= tMan;
	}
	
	
	//--------------
	// SwitchAwayHomeView
	public void	SetAttackTeam(TEAM_TYPE teamType )
	{
		
		// Only eTM_HOME makes the home team attack; any other value makes the away team attack.
		if (teamType == TEAM_TYPE.eTM_HOME )
		{
			m_AttackTeam = m_TeamManager[(int)TEAM_TYPE.eTM_HOME];
			m_DefenseTeam = m_TeamManager[(int)TEAM_TYPE.eTM_AWAY];
			
		}
		else
		{
			m_AttackTeam = m_TeamManager[(int)TEAM_TYPE.eTM_AWAY];
			m_DefenseTeam = m_TeamManager[(int)TEAM_TYPE.eTM_HOME];
			
		}
		
		// Only the new attacker is flagged; the defending team gets no SetAttackTeam call here.
		m_AttackTeam.SetAttackTeam(true);
	}
	
	public void	SetDefenseTeam(TEAM_TYPE teamType )
	{
		// Changes only the defender, so passing the attacker's type leaves both references on the
		// same team.
		m_DefenseTeam = m_TeamManager[(int)teamType];
	}
	
	public void SwapTeam()
	{
		// Exchanges the two references only; no TeamManager method is called, so SetAttackTeam
		// flags are left as they were.
		TeamManager	temp = m_DefenseTeam;
		m_DefenseTeam = m_AttackTeam;
		m_AttackTeam = temp;
		
		
	}
	
	//------------------
	public void	BuildForScenePrepare()
	{
		// 선수 전원을 Initialize 시키는것임.
		m_AttackTeam.InitializeInning();
		// Both teams must already be assigned through SetAttackTeam or SetDefenseTeam.
		m_DefenseTeam.InitializeInning();
		
		if ( m_AttackTeam.GetCurrentBatter()!=null )
		{
			// 타자는 Wait 대신, Ready Motion으로.
			m_AttackTeam.GetCurrentBatter().PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_READY);
		}
		
	}
	
	public void BatterLineUp( uint aTeamUID, uint batterUID )
	{
		m_AttackTeam.BatterLineUp(batterUID);
		// Places the new current batter at the HitRBase object's position, which requires
		// m_GOManager and a non-null current batter after the lineup change.
		m_AttackTeam.GetCurrentBatter().SetPosition( m_GOManager.GetGameObject(GOBJECT_TYPE.HitRBase).transform.position);
		
	}
	
	public void SetDefFormation( uint defFormation )
	{
		m_DefenseTeam.ChangeDefenseShift(defFormation);
	}
	
	public void Update ()
	{
	}
	
	/// <summary>
	/// Called when a player's motion finishes; each case starts the next motion in a chain, and
	/// motions not listed are ignored. Example: CATCH3_CA leads to CATCH3_AC, OnEnterThrowEnd later
	/// plays CATCH3_DE, whose completion starts C_THROW_1 and then C_RETURN_1.
	/// </summary>
	public void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion )
	{
		switch ( motion )
		{
		case PLAYER_MOTION_TYPE.ePMT_P_THROW_1:
			// The throw motion started in OnEnterThrowPrepare ends here, which is the point where
			// the ball object is created.
			OnThrow(go);
			AIPlayer pther = m_DefenseTeam.GetPitcher();
			pther.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_RETURN);
			break;
		case PLAYER_MOTION_TYPE.ePMT_B_HIT:
			OnHitByServer();
			
			break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH1_CA:
			m_DefenseTeam.GetCatcher().PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH1_AC);
			break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH2_CA:
			m_DefenseTeam.GetCatcher().PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH2_AC);
			break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH3_CA:
			m_DefenseTeam.GetCatcher().PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH3_AC);
			break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH4_CA:
			m_DefenseTeam.GetCatcher().PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH4_AC);
			break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH5_CA:
			m_DefenseTeam.GetCatcher().PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH5_AC);
			break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH6_CA:
			m_DefenseTeam.GetCatcher().PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH6_AC);
			break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH7_CA:
			m_DefenseTeam.GetCatcher().PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH7_AC);
			break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH8_CA:
			m_DefenseTeam.GetCatcher().PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH8_AC);
			break;
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH9_CA:
			m_DefenseTeam.GetCatcher().PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH9_AC);
			break;
			
			
			
			
			
		// These DE motions are started by OnEnterThrowEnd; when any of them ends, the catcher
		// throws the ball back.
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH1_DE:
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH2_DE:
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH3_DE:
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH4_DE:
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH5_DE:
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH6_DE:
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH7_DE:
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH8_DE:
		case PLAYER_MOTION_TYPE.ePMT_C_CATCH9_DE:
			
			AIPlayer catcher = m_DefenseTeam.GetCatcher();
			
			// 공을 던지는것임.
			catcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_THROW_1);
						
			break;
			
		case PLAYER_MOTION_TYPE.ePMT_C_THROW_1:
			catcher = m_DefenseTeam.GetCatcher();
			// 돌아오는 모션.
			catcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_RETURN_1);
			break;	
		}
	}
	
	public void OnEntePrepare()
	{
		// Null check covers a lineup that has no current batter yet.
		if ( m_AttackTeam.GetCurrentBatter()!=null )
		{
			m_AttackTeam.GetCurrentBatter().PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);
		}
		
	}
	
	
	// PlayBall EnterPhase.
	public void OnEnterThrowPrepare()
	{
		// Pitcher에게 모션을 넘겨주는것임. ( Prepare )
		AIPlayer pther = m_DefenseTeam.GetPitcher();
		// Completion of this motion reaches OnMotionComplete, which calls OnThrow.
		pther.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_THROW_1);
		
		
		UCGameInfo gameInfo = m_ArenaInfo.GetGameInfo();
		// Ball data is looked up by the server's ball type ID, and the quality value comes from
		// the pitcher, the pitcher's data and the server's release type.
		BALLDATA ballData = GlobalData.GetLevelManager().m_BallDataManager.GetBallData( (int)gameInfo.GetBalTypeID());
		m_Spline = Utility.BuildSplinePoint( ballData ,
			GameRule.CalcBallQuality( m_DefenseTeam.GetPitcher(), 
			m_DefenseTeam.GetPitcher().m_AIPlayerData, 
			(BPLAYER_PITCH_RELEASE)gameInfo.GetPitcherRelease(),(int)gameInfo.GetBalTypeID()  ));
		
		// Rotation must be enabled for the SetRotation call below to take effect on the path.
		m_Spline.SetApplyRotate(true);
		
		// Center, 0.8f , 18.44
		m_THPoint.transform.position = new Vector3(0.0f, 0.8f, 18.44f);
		
		Vector3 pitchPos = gameInfo.GetPitchPos();
		// Only x and y come from the server pitch position; z is forced to -1 before THPoint is
		// turned toward it.
		pitchPos.z = -1.0f;
		// 던지는 위치를 바라보게 된다.
		m_THPoint.transform.LookAt(pitchPos) ;
		
		// The spline starts at height 0 with the same z as THPoint, then takes THPoint's rotation,
		// so the path is aimed at the pitch position.
		m_Spline.SetStartPos( new Vector3(0.0f, 0.0f, 18.44f));
		
		m_Spline.SetRotation(m_THPoint.transform.rotation);
		
		// The end of the path (rate 1.0) decides the catcher motion, which is started now, before
		// the ball is even thrown.
		Vector3 ballPoint = m_Spline.FindPosition( 1.0f );
		
		PLAYER_MOTION_TYPE motionType = GameRule.CalcCatcherMotionType(ballPoint);
		
		AIPlayer cather = m_DefenseTeam.GetCatcher();
		
		// 플레이볼 상태 들어가기 전에 미리 설정.
		cather.PlayAnimation(motionType);
	}
	/// <summary>
	/// Spawns the ball at the pitcher's hand dummy found through BipedLinker and registers it in
	/// GlobalData, where OnThrowUpdate, OnHitByServer and OnEnterThrowEnd find it.
	/// </summary>
	public void OnThrow( GameObject go )
	{
		Debug.Log ( "OnThrow...........");
		BipedLinker linker = go.GetComponent<BipedLinker>();
		
		GameObject hDummy = linker.FindBiped(MotionUtil.GetPitcherHDummy(false));
		Transform thTrasform = GlobalData.MakeTHPrefab(); 
		thTrasform.position = hDummy.transform.position;
		
		GlobalData.SetPitcherThrowBall( thTrasform.gameObject );
		
		// Reset for each pitch so that OnThrowUpdate can start the hit motion again.
		m_bHitMotion = false;
		
		m_SceneState.SetSceneState(SCENE_UI_STATE.SCENE_STATE_BEGIN);
		
		if ( m_AttackTeam.GetCurrentBatter()!=null)
		{
			// 타자는 Wait 대신, Ready Motion으로.
			m_AttackTeam.GetCurrentBatter().PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_READY);
		}
		m_ThrowCount++;
	}
	
	
	/// <summary>
	/// fPitchRate is the spline parameter, where 1.0 is the end point used in OnEnterThrowPrepare.
	/// </summary>
	public void OnThrowUpdate( float fPitchRate )
	{
		// 생성된 공을 이동 시킨다.
		Vector3 newPos = m_Spline.FindPosition(fPitchRate);
		if ( GlobalData.GetPitcherThrowBall() !=null)
		{
			GlobalData.GetPitcherThrowBall().transform.position = newPos;
		}
		
		// m_bHitMotion makes the hit motion start at most once per pitch.
		if ( m_AttackTeam.GetCurrentBatter()!=null && m_bHitMotion == false )
		{
			UCGameInfo gameInfo = m_ArenaInfo.GetGameInfo();
			float hitTimming = gameInfo.GetHitTimming() - m_fHitAnimLength;
			// Strictly greater: with a hit timing of 0.5, the threshold is 0.4667, so a rate of
			// 0.45 waits and 0.47 triggers.
			if ( hitTimming < fPitchRate )
			{
				// 타자는 Ready 이후에 Hit 애니메이션을 재생시키게 된다.
				m_AttackTeam.GetCurrentBatter().PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HIT);
				m_bHitMotion = true;
			}
		}
		
		
	}
	
	public void OnEnterThrowEnd()
	{
		// Removes the thrown ball, then reads the catcher's last played motion to choose the
		// matching DE follow-up.
		GlobalData.DestroyPitcherThrowBall();
		
		MotionEvent me = m_DefenseTeam.GetCatcher().GetGameObject().GetComponent<MotionEvent>();
		
		// Only the nine catch AC motions get a follow-up; any other last motion leaves the catcher
		// unchanged.
		switch ( me.GetLastMotion())
		{
			case PLAYER_MOTION2.HD_catch1_ac:
				m_DefenseTeam.GetCatcher().PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH1_DE);
				break;
			case PLAYER_MOTION2.HD_catch2_ac:
				m_DefenseTeam.GetCatcher().PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH2_DE);
				break;
			case PLAYER_MOTION2.HD_catch3_ac:
				m_DefenseTeam.GetCatcher().PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH3_DE);
				break;
			case PLAYER_MOTION2.HD_catch4_ac:
				m_DefenseTeam.GetCatcher().PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH4_DE);
				break;
			case PLAYER_MOTION2.HD_catch5_ac:
				m_DefenseTeam.GetCatcher().PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH5_DE);
				break;
			case PLAYER_MOTION2.HD_catch6_ac:
				m_DefenseTeam.GetCatcher().PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH6_DE);
				break;
			case PLAYER_MOTION2.HD_catch7_ac:
				m_DefenseTeam.GetCatcher().PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH7_DE);
				break;
			case PLAYER_MOTION2.HD_catch8_ac:
				m_DefenseTeam.GetCatcher().PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH8_DE);
				break;
			case PLAYER_MOTION2.HD_catch9_ac:
				m_DefenseTeam.GetCatcher().PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH9_DE);
				break;
		}
	}
	
	
	
	// 서버로부터 내려온 Hit Type에 따라 타자 모션을 재생한다.
	public void OnHitByServer()
	{
		// Runs when the batter's hit motion completes; three values play a swing motion only,
		// three play a swing and launch a hit ball, and any other value does nothing.
		AIPlayer pBat = m_AttackTeam.GetCurrentBatter();
		
		switch( m_ArenaInfo.GetGameInfo().GetHitType() )
		{
			case AI_HITVALUE.eAH_LEFT_SWING :
				pBat.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1);
				break;
			case AI_HITVALUE.eAH_RIGHT_SWING :
				pBat.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2 );
				break;
			case AI_HITVALUE.eAH_HUT_SWING :
				pBat.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3);
				break;
			case AI_HITVALUE.eAH_LEFT_HIT :
			case AI_HITVALUE.eAH_IMPACT_HIT :
			case AI_HITVALUE.eAH_RIGHT_HIT :
				pBat.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_SWING);
				
				// In the hit branch, the pitched ball must still exist, because its position is
				// read before it is destroyed.
				m_SceneState.SetSceneState(SCENE_UI_STATE.SCENE_STATE_DELAY);
				
				UCGameInfo gameInfo = m_ArenaInfo.GetGameInfo();
				
				Vector3 ballPos = GlobalData.GetPitcherThrowBall().transform.position;
				
				GlobalData.DestroyPitcherThrowBall();
				
				Vector2 hitPos = gameInfo.GetHitPos();
				
				// X , Y는 HitPos 대입
				ballPos.x = hitPos.x;
				// The new ball keeps the thrown ball's z but takes x and y from the server hit
				// position.
				ballPos.y = hitPos.y;
				
				// The launch angles and force all come from the same game info.
				GlobalData.MakeSMBall(ballPos,
					                  gameInfo.GetLHAngle(),
					                  gameInfo.GetLRAngle(),
					                  gameInfo.GetHitForce(),
					                  null);
				m_HitCount ++;
				
				break;
		}
	}
	
}
