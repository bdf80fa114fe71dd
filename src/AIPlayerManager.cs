/*
 * Coordinates the AI players of a baseball match. It holds both TeamManager instances and points
 * m_AttackTeam and m_DefenseTeam at them, hands runner bookkeeping to AIBaseRunnerManager and
 * hands umpire signals to JudgeMananager. When a ball is hit, OnHit2 picks the fielder who chases
 * it, sets the shared ball status and calls the formation method for that fielder's position,
 * which fills m_BasePlayerList with the fielder covering each base. The throw decisions
 * (ActiveThrow, CalcDefPosition2Throw, CalcEmptyBase, CalcFoceOutBase) read that list and weigh
 * estimated throw time against runner distance, and ReportJudgePlayer turns catches, base arrivals
 * and tags into outs, safe calls and runs. Initilaize must run before the rest, and the record
 * methods turn m_BattingInfo into batting and pitching statistics.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Player管理クラス
/// 
/// AIPlayerに関する制御を行う
/// 
/// </summary>

public class AIPlayerManager
{
    /// <summary>
    /// Holds the hitter and the runners in slots addressed by AIATK_PLAYER_ROLE or by a plain
    /// index. Initilaize creates it and passes it this manager, and most runner questions here are
    /// forwarded to it.
    /// </summary>
    public AIBaseRunnerManager m_BaseRunnerManager;
    /// <summary>
    /// Nine player IDs copied in by InitializeAtkPlayerList. Initilaize allocates it with length 9,
    /// so a longer list does not fit.
    /// </summary>
    private uint[]             m_AtkPlayerIDList;
    /// <summary>
    /// Relay fielder for outfield throws. Only the ...FormationInFielderOver methods assign it and
    /// InitializeETCStatus clears it, so it can be null. ActiveThrow, CalcEmptyBase and
    /// CalcDefPosition2Throw fall back to it when a direct throw is judged too long or not
    /// possible.
    /// </summary>
    private AIPlayer           m_DefRelayMan;
    /// <summary>
    /// Fielder covering each base, indexed by the int value of AIBASE_PLAYER_ROLE: the formation
    /// methods put first base at 0, second at 1, third at 2 and home at 3. InitializeETCStatus
    /// nulls the entries and a formation refills them, so a lookup made before any formation has
    /// run can see null.
    /// </summary>
    private AIPlayer[]         m_BasePlayerList;
    /// <summary>
    /// Intended throw target chosen by SetToThrowThrow. CheckAndChangeBaseMan points it at the new
    /// coverer when a base changes hands, and ClearToThrowPlayer and InitializeETCStatus reset it.
    /// </summary>
    private AIPlayer           m_ToThrowPlayer;
    /// <summary>
    /// Fielder that OnHit2 sent after the batted ball. GetCurrBallPos reads this player's AI target
    /// position while the hit ball object exists.
    /// </summary>
    private AIPlayer           m_CatchingPlayer;
    /// <summary>
    /// Second fielder that OnHit2 may report beside the one chasing the ball. The LF, CF and RF
    /// formations give this player a hustle state instead of a relay state.
    /// </summary>
    private AIPlayer           m_CatchingHustlePlayer;
    /// <summary>
    /// How the hustle fielder plays. eAHT_SLIDING selects eAS2_HUSTLE_TRACE in the formations, and
    /// any other value selects eAS2_HUSTLE_DEFENSE.
    /// </summary>
    private AI_HUSTLE_TYPE     m_CatchingHustleType;
    /// <summary>
    /// Phase of the current ball: ground, fly, foul, steal, runner hold and so on. OnHit2 and the
    /// hold and steal methods set it, and the throw choices, the judging and the stat methods all
    /// branch on it.
    /// </summary>
    private AI_BALL_STATUS     m_AIBallStatus;
    /// <summary>
    /// Award for a dead ball. See SetAIBallDeadAdvanceType and AdjustBallDeadRunnerPos.
    /// </summary>
    private AI_BALL_DEAD_ADVANCE_TYPE m_AIBallDeadAdvanceType;
    /// <summary>
    /// Current hitter plus per-at-bat flags such as m_RBI, m_FlyCatch and
    /// m_PrecedenceRunnerForceOut, which the record methods read.
    /// </summary>
    public  AIBattingInfo      m_BattingInfo;
    /// <summary>
    /// Pitcher decision data: the starters, the win and lose pitchers, the hold list, and the last
    /// runner and RBI batter. The PitcherState... methods use it.
    /// </summary>
    public  GamePitcherInfo    m_PitcherInfo;
    /// <summary>
    /// Batter credited with the go-ahead RBI. PitcherStateCheckScore sets it and clears it again
    /// when the score is tied.
    /// </summary>
    public  AIPlayer           m_WinningHitBatter;
    /// <summary>
    /// Scene manager for counts, score, minimap, cameras and UI. Many methods call it without a
    /// check, so it must be assigned before plays are processed.
    /// </summary>
    public HDLSceneManager    m_HDLSceneManager;
    /// <summary>
    /// When set, GetPitcher and GetHitter return this manager's players instead of those from the
    /// team and runner managers.
    /// </summary>
    public HitLocalSceneManager m_HitLocalSceneManager;
    
    /// <summary>
    /// Twenty scratch entries passed to the GameRule searches in OnHit2. ClearFindElement resets
    /// them before each search.
    /// </summary>
    private FindPlayerElement[] m_FindPlayerList;
    /// <summary>
    /// Second scratch list. Only the middle-catch search reads it, to report the hustle fielder.
    /// </summary>
    private FindPlayerElement[] m_FindHPlayerList;

	/// <summary>
	/// Scene objects found by name in Initilaize. Their transform positions are the targets of
	/// every base, batter-box and dugout move here, so names such as "2stBase" must match the scene
	/// exactly.
	/// </summary>
	public  GameObject         m_BaseHome; 
	public  GameObject         m_Base1st;  
	public  GameObject         m_Base2st;  
	public  GameObject         m_Base3st;  
	/// <summary>
	/// Dugout markers. When the attacking team's dugout type is home, runners walk toward the
	/// 1st-side marker; otherwise they walk toward the 3rd-side one.
	/// </summary>
	public  GameObject         m_1stDugBase;
	public  GameObject         m_3stDugBase;
    /// <summary>
    /// Batter-box markers, chosen by IsLeftHitter.
    /// </summary>
    public  GameObject         m_HitRBase;
    public  GameObject         m_HitLBase;
    /// <summary>
    /// Both teams, indexed by the int value of TEAM_TYPE, and in a few places by AI_TEAM_TYPE.
    /// Initilaize allocates the array and CreateTeam fills the slots.
    /// </summary>
    public  TeamManager[]      m_TeamManager;
    /// <summary>
    /// References to the defending and attacking entries of m_TeamManager. SwapTeam, SetAttackTeam
    /// and SetDefenseTeam change which entry plays which side.
    /// </summary>
    public  TeamManager        m_DefenseTeam;
    public TeamManager        m_AttackTeam;
    /// <summary>
    /// Umpire controller, created only when Initilaize receives true. Update, InitializeTurn and
    /// the judging methods use it directly, so that flag is a precondition for them.
    /// </summary>
    public JudgeMananager     m_JudgeManager;
    /// <summary>
    /// Provides CalcPitcherPosition, the pitcher's backup spot in several formations.
    /// </summary>
    public AIDformation       m_FormFuncManager;
    /// <summary>
    /// Global constant table taken from the level manager in Initilaize. CalcExecuteAIRunnerHold
    /// reads its speed thresholds and pickoff percentages.
    /// </summary>
    private BGlobalConstTBL       m_GlobalConstTBL;
    /// <summary>
    /// Builds only the formation helper. Arrays, managers and scene lookups wait for Initilaize.
    /// </summary>
    public AIPlayerManager()
    {
        m_FormFuncManager = new AIDformation();
    }
    /// <summary>
    /// Finalizer run by the garbage collector. It only drops the helper reference.
    /// </summary>
    ~AIPlayerManager()
    {
        m_FormFuncManager = null;
    }
    /// <summary>
    /// Returns the scene-local pitcher when a HitLocalSceneManager is attached. Otherwise it asks
    /// the defending team, so m_DefenseTeam must be set in that case.
    /// </summary>
    public AIPlayer GetPitcher()
    {
        if(m_HitLocalSceneManager != null)
        {
            return m_HitLocalSceneManager.m_PlayerPitcher;
        }
        return m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_PITCHER );
    }
    /// <summary>
    /// Same priority as GetPitcher: the scene-local batter first, otherwise the runner manager's
    /// hitter slot.
    /// </summary>
    public AIPlayer GetHitter()
    {
        if(m_HitLocalSceneManager != null)
        {
            return m_HitLocalSceneManager.m_PlayerBatter;
        }
        return m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_HITTER );
    }
    /// <summary>
    /// Always asks the defending team; unlike GetPitcher there is no scene-local override.
    /// </summary>
    public AIPlayer GetCatcher()
    {
        return m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_CATCHER );
    }
    public void SetAIBallStatus( AI_BALL_STATUS aiBallStaus )
    {
        m_AIBallStatus = aiBallStaus; 
    }
    /// <summary>
    /// Indexes m_TeamManager by the team type, so the matching CreateTeam call must already have
    /// run or the field receives null.
    /// </summary>
    public void SetAttackTeam( TEAM_TYPE teamType )
    {
        m_AttackTeam = m_TeamManager[(int)teamType];
    }
    public void SetDefenseTeam( TEAM_TYPE teamType )
    {
        m_DefenseTeam = m_TeamManager[(int)teamType];
    }
    public AIBaseRunnerManager GetBaseRunnerManager()
    {
        return m_BaseRunnerManager;
    }
    /// <summary>
    /// Exchanges the two team references. EndChangeInning calls it before setting the attack flags
    /// for the new half inning.
    /// </summary>
    public void SwapTeam()
    {
        TeamManager aiTemp = m_DefenseTeam;
        m_DefenseTeam      = m_AttackTeam;
        m_AttackTeam       = aiTemp;
    }
    public AI_BALL_STATUS GetAIBallStatus()
    {
        return m_AIBallStatus;
    }
    /// <summary>
    /// Stores the award. A two-base award also makes the runner manager cancel any pending run to
    /// the next base; IsPossibleNextBaseRun likewise refuses further advances for that award.
    /// </summary>
    public void SetAIBallDeadAdvanceType( AI_BALL_DEAD_ADVANCE_TYPE AIBallDeadAdvanceType )
    {
        m_AIBallDeadAdvanceType = AIBallDeadAdvanceType;
        switch(m_AIBallDeadAdvanceType)
        {
        case AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_TWO_BASE:
            m_BaseRunnerManager.SetCancelRunNextBase();
            break;
        }
    }
    public AI_BALL_DEAD_ADVANCE_TYPE GetAIBallDeadAdvanceType()
    {
        return m_AIBallDeadAdvanceType;
    }
    public void  SetCatchingPlayer( AIPlayer aiPlayer )
    {
        m_CatchingPlayer = aiPlayer;
    }
    public AIPlayer GetCatchingPlayer()
    {
        return m_CatchingPlayer;
    }
    public void SetCatchingHustlePlayer( AIPlayer aiPlayer )
    {
        m_CatchingHustlePlayer = aiPlayer;
    }
    public AIPlayer GetCatchingHustlePlayer()
    {
        return m_CatchingHustlePlayer;
    }
    public void SetCatchingHustleType( AI_HUSTLE_TYPE aiHustleType )
    {
        m_CatchingHustleType = aiHustleType;
    }
    public AI_HUSTLE_TYPE GetCatchingHustleType()
    {
        return m_CatchingHustleType;
    }
	/// <summary>
	/// Routes an animation-complete event from a Unity object to its AIPlayer through the LinkData
	/// component. GetComponent returns null when the object has no such component, so every object
	/// reporting here needs one.
	/// </summary>
	public void OnMotionComplete( GameObject go, PLAYER_MOTION_TYPE motion )
	{
		LinkData pLink = go.GetComponent<LinkData>();
		AIPlayer aiPlayer = pLink.GetAIPlayer();
		aiPlayer.OnMotionComplete( motion );
	}
    /// <summary>
    /// Sets all 20 entries of both search lists to a time of 1000.0f and no player. OnHit2 calls it
    /// before each GameRule search so that one search does not see another's entries. Initilaize
    /// must have allocated the lists first.
    /// </summary>
    public void ClearFindElement()
    {
         for( int i = 0 ; i < 20 ; i ++ )
         {
             m_FindPlayerList[i].fTime = 1000.0f;
             m_FindPlayerList[i].aiPlayer = null;
             
             m_FindHPlayerList[i].fTime = 1000.0f;
             m_FindHPlayerList[i].aiPlayer = null;
         } 
    }
    /// <summary>
    /// Creates everything the other methods depend on, so it must run first; it returns true in
    /// every case. bJudge decides whether an umpire manager is created.
    /// </summary>
    public bool Initilaize( bool bJudge )
    {
        m_AtkPlayerIDList = new uint[9];
        m_BasePlayerList = new AIPlayer[4];
        m_FindPlayerList  = new FindPlayerElement[20];
        m_FindHPlayerList = new FindPlayerElement[20];
        
        // Creates each element before ClearFindElement writes its fields.
        for( int i = 0 ; i < 20 ; i++ )
        {
            m_FindPlayerList[i]  = new FindPlayerElement();
            m_FindHPlayerList[i] = new FindPlayerElement();
        }
        ClearFindElement();
        
        
        
        // A new, empty pair of team slots. CreateTeam must be called after this, or the teams it
        // stored are dropped with the old array.
        m_TeamManager  = new TeamManager[2];
        m_BaseRunnerManager = new AIBaseRunnerManager();
        // The runner manager receives this instance during its own initialization.
        m_BaseRunnerManager.Initilaize( this );
        m_BattingInfo = new AIBattingInfo();
        m_PitcherInfo = new GamePitcherInfo();
        m_PitcherInfo.Init();
        
        // GameObject.Find returns null when no active object has the given name. These objects
        // must therefore exist and be active when Initilaize runs, because later code reads their
        // positions without checks.
        m_BaseHome    = GameObject.Find("HomeBase"); 
	    m_Base1st     = GameObject.Find("1stBase");  
	    m_Base2st     = GameObject.Find("2stBase");  
	    m_Base3st     = GameObject.Find("3stBase");  
	    m_1stDugBase  = GameObject.Find("1stDugBase");
	    m_3stDugBase  = GameObject.Find("3stDugBase");
        m_HitRBase    = GameObject.Find("HitRBase");
        m_HitLBase    = GameObject.Find("HitLBase");
        // Without an umpire manager, Update, InitializeTurn and the judging calls cannot run, so
        // callers that use them pass true here.
        if( bJudge )
        {
            m_JudgeManager = new JudgeMananager();
            m_JudgeManager.Initialize( this );
        }
        
        
        // The as cast leaves null if the table has another type. CalcExecuteAIRunnerHold reads it
        // without a check.
        m_GlobalConstTBL         = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_GLOBAL_CONST_TBL ) as BGlobalConstTBL;
        return true;
    }
    
    public AIPlayer GetDefRelayMan()
    {
        return m_DefRelayMan;
    }
    /// <summary>
    /// The role's int value is the index into a four-entry array, so only values 0 to 3 are valid,
    /// and an entry is null until a formation fills it.
    /// </summary>
    public AIPlayer GetBasePlayer( AIBASE_PLAYER_ROLE baseRole )
    {
        return m_BasePlayerList[(int)baseRole];
    }
    //ターンチェンジ時の走者処理移動
    public void StartChangeInning()
    {
        // At the change of sides, every occupied runner slot is cleared with RunnerOut and its
        // player is sent at a slow run toward the attacking team's dugout marker. The minimap is
        // emptied afterwards, while the player objects stay for the walk.
        Vector3 vPos = Vector3.zero;
        if( m_AttackTeam.GetDugOutType() == TEAM_TYPE.eTM_HOME )
        {
            // Home-team attackers leave toward the 1st-side dugout and the other team toward the
            // 3rd side, matching the home-in walk in ReportJudgePlayer.
            vPos = m_1stDugBase.transform.position;
        }
        else
        {
            vPos = m_3stDugBase.transform.position;
        }
        
        // Checks all four slots of the runner manager.
        for( int i = 0 ; i < 4 ; i ++ )
        {
            AIPlayer aiPlayer = m_BaseRunnerManager.GetPlayer(i);
            if( aiPlayer != null )
            {
                m_BaseRunnerManager.RunnerOut((AIATK_PLAYER_ROLE)i);
                // The slot is freed before the walking AI starts, so the player no longer counts
                // as a runner while leaving; 2.0f is passed as InitASlowRunAI's second argument.
                aiPlayer.InitASlowRunAI( vPos, 2.0f, AI_RUN_TYPE.eART_SLOW_RUN ); 
                m_HDLSceneManager.RemoveFromMinimap( aiPlayer );
            }
        }
        m_HDLSceneManager.CelarMinimap();
    }
    /// <summary>
    /// Builds the player through GameRule, places it, and only then initializes it against this
    /// manager.
    /// </summary>
    public AIPlayer AddPlayer( uint TeamNo, BPlayerCardBaseInfo baseInfo, AIPLAYER_ROLE aiRole, Vector3 Pos  )
    {
        var aiPlayer = GameRule.CreateAIPlayer( this, TeamNo, baseInfo, aiRole );
        aiPlayer.SetPosition( Pos );
        aiPlayer.Initialize( this );
        return aiPlayer;
    }
    /// <summary>
    /// Resets per-play state: relay man, throw target, ball status, dead-ball award and every base
    /// coverer. The catching and hustle players are reset separately in InitializeTurn.
    /// </summary>
    public void InitializeETCStatus()
    {
        m_DefRelayMan = null;
        m_ToThrowPlayer = null;
        m_AIBallStatus = AI_BALL_STATUS.eABS_NONE;
        m_AIBallDeadAdvanceType = AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_NONE;
        for( int i = 0 ; i < m_BasePlayerList.Length; i ++ )
        {
            m_BasePlayerList[i] = null;
        }
    }
    public int GetBaseRunnerCount()
    {
        return m_BaseRunnerManager.GetBaseRunnerCount();
    }
    /// <summary>
    /// Maps the three runner roles and the hitter to their AIPLAYER_ROLE equivalents. Any other
    /// value gives eAPR_NONE.
    /// </summary>
    AIPLAYER_ROLE RoleConverter( AIATK_PLAYER_ROLE playerRole )
    {
        switch( playerRole )
        {
        case AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER:
            return AIPLAYER_ROLE.eAPR_1ST_RUNNER;
        case AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER:
            return AIPLAYER_ROLE.eAPR_2ST_RUNNER;
        case AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER:
            return AIPLAYER_ROLE.eAPR_3ST_RUNNER;
        case AIATK_PLAYER_ROLE.eAAPR_HITTER:
            return AIPLAYER_ROLE.eAPR_HITTER;
        }
        return AIPLAYER_ROLE.eAPR_NONE;
    }
    /// <summary>
    /// World position of a base role. eABPR_NONE and any unlisted value give Vector3.zero, which a
    /// caller cannot tell apart from a real position at the origin.
    /// </summary>
    public Vector3 GetBaseRolePos( AIBASE_PLAYER_ROLE baseRole )
    {
        switch( baseRole )
        {
        case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
            return m_Base1st.transform.position;
        case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
            return m_Base2st.transform.position;
        case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
            return m_Base3st.transform.position;
        case AIBASE_PLAYER_ROLE.eABPR_HOME:
            return m_BaseHome.transform.position;
        }
        return Vector3.zero;
    }
    /// <summary>
    /// A base's forward state and its back-to state share one position. There is no back-to-home
    /// case, so that value and eABR_NONE give Vector3.zero.
    /// </summary>
    public Vector3 GetBaseRunningTargetPos( AI_BASE_RUNNING targetBase )
    {
        switch( targetBase )
        {
        case AI_BASE_RUNNING.eABR_TO_1B:
        case AI_BASE_RUNNING.eABR_BACK_TO_1B:
            return m_Base1st.transform.position;
        case AI_BASE_RUNNING.eABR_TO_2B:
        case AI_BASE_RUNNING.eABR_BACK_TO_2B:
            return m_Base2st.transform.position;
        case AI_BASE_RUNNING.eABR_TO_3B:
        case AI_BASE_RUNNING.eABR_BACK_TO_3B:
            return m_Base3st.transform.position;
        case AI_BASE_RUNNING.eABR_TO_HOME:
            return m_BaseHome.transform.position;
        }
        return Vector3.zero;
    }
    /// <summary>
    /// Same grouping as GetBaseRunningTargetPos, but returns the base role instead of a position;
    /// unmatched states give eABPR_NONE.
    /// </summary>
    public AIBASE_PLAYER_ROLE ConverterTargetBase( AI_BASE_RUNNING targetBase )
    {
        switch( targetBase )
        {
        case AI_BASE_RUNNING.eABR_TO_1B:
        case AI_BASE_RUNNING.eABR_BACK_TO_1B:
            return AIBASE_PLAYER_ROLE.eABPR_1STBASE;
        case AI_BASE_RUNNING.eABR_TO_2B:
        case AI_BASE_RUNNING.eABR_BACK_TO_2B:
            return AIBASE_PLAYER_ROLE.eABPR_2STBASE;
        case AI_BASE_RUNNING.eABR_TO_3B:
        case AI_BASE_RUNNING.eABR_BACK_TO_3B:
            return AIBASE_PLAYER_ROLE.eABPR_3STBASE;
        case AI_BASE_RUNNING.eABR_TO_HOME:
            return AIBASE_PLAYER_ROLE.eABPR_HOME;
        }
        return AIBASE_PLAYER_ROLE.eABPR_NONE;
    }
    /// <summary>
    /// Creates the batter or runner for a lineup slot and places it by role: the hitter goes in the
    /// box for his batting side, and runners stand on their base facing a fixed point. The new
    /// player is then registered with the runner manager under the scene's current play type.
    /// </summary>
    public void CreateAtkPlayer( int BatterCurrLineUP, AIATK_PLAYER_ROLE playerRole  )
    {
        AIPlayer aiPlayer = m_AttackTeam.CreateBatterAndEquip( BatterCurrLineUP, playerRole );
        switch( playerRole )
        {
        case AIATK_PLAYER_ROLE.eAAPR_HITTER:
            aiPlayer.SetAIRole( AIPLAYER_ROLE.eAPR_HITTER ); 
            if( aiPlayer.IsLeftHitter() )
            {
	            aiPlayer.SetPosition( m_HitLBase.transform.position );
            }
            else
            {
	            aiPlayer.SetPosition( m_HitRBase.transform.position );
            }
            break;
        case AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER:
            aiPlayer.SetAIRole( AIPLAYER_ROLE.eAPR_1ST_RUNNER ); 
	        aiPlayer.SetPosition( m_Base1st.transform.position );
	        // Runners are turned toward fixed world points; false is passed to LookAt here as in
	        // every other LookAt call in this class.
	        aiPlayer.LookAt( new Vector3( 0.0f, 0.0f, 0.0f ), false );
            break;
        case AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER:
            aiPlayer.SetAIRole( AIPLAYER_ROLE.eAPR_2ST_RUNNER ); 
	        aiPlayer.SetPosition( m_Base2st.transform.position );
	        aiPlayer.LookAt( new Vector3( 19.27f, 0.0f, 19.27f ), false );
            break;
        case AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER:
            aiPlayer.SetAIRole( AIPLAYER_ROLE.eAPR_3ST_RUNNER ); 
	        aiPlayer.SetPosition( m_Base3st.transform.position );
	        aiPlayer.LookAt( new Vector3( 0.0f, 0.0f, 38.96f ), false );
            break;
        }
        m_BaseRunnerManager.CreatePlayer( m_HDLSceneManager.m_PlayType, aiPlayer ); 
    }
    /// <summary>
    /// Left-handed hitters go to the left box marker and everyone else to the right one.
    /// </summary>
    void BatterSetBatterPosition( AIPlayer aiBatter )
    {
        if( aiBatter.IsLeftHitter() )
        {
	        aiBatter.SetPosition( m_HitLBase.transform.position );
        }
        else
        {
	        aiBatter.SetPosition( m_HitRBase.transform.position );
        }
    }
    /// <summary>
    /// Creates the attacking team's next batter and registers him as the hitter. InitializeTurn
    /// calls this at the start of each at-bat.
    /// </summary>
    public void CreateAtkPlayer()
    {
        AIPlayer aiBatter = m_AttackTeam.CreateBatterAndEquip( this );
        BatterSetBatterPosition( aiBatter );
        m_BaseRunnerManager.CreatePlayer( m_HDLSceneManager.m_PlayType, aiBatter );        
    }
    /// <summary>
    /// Chooses an idle motion by role: the catcher's wait, the pitcher's wait (ePMT_P_WAIT_2 with
    /// empty bases, ePMT_P_WAIT_1 with runners on), and the fielder wait for everyone else. Every
    /// player then faces the world origin.
    /// </summary>
    public void SetDefBasicMotion( AIPlayer aiPlayer )
    {
        if( aiPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_CATCHER )
        {
            aiPlayer.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_WAIT );
        }
        else if( aiPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_PITCHER )
        {
            if( m_BaseRunnerManager.IsEmptyBaseRunner() )
            {
                aiPlayer.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_P_WAIT_2 );
            } 
            else
            {
                aiPlayer.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_P_WAIT_1 );
            }
        }
        else
        {
            aiPlayer.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_WAIT );
        }
        aiPlayer.LookAt( Vector3.zero, false );
    }
    /// <summary>
    /// Copies exactly nine IDs, so playerIDList needs at least nine entries. The method returns
    /// true in every case.
    /// </summary>
    public bool InitializeAtkPlayerList( uint teamNo, uint[] playerIDList )
    {
        for( int i = 0 ; i < 9 ; i ++ )
        {
            m_AtkPlayerIDList[i] = playerIDList[i];
        }
	    return true;
    }
    public void ClearAllPlayer()
    {
    	m_BaseRunnerManager.ClearAllPlayer();
    }
    public AIPlayer GetToThrowPlayer()
    {
        return m_ToThrowPlayer; 
    }
    public void ClearToThrowPlayer()
    {
        m_ToThrowPlayer = null; 
    }
    /// <summary>
    /// Starts a throw by the ball holder toward the coverer of aiBase, or toward the relay man when
    /// aiBase is eABPR_NONE. It returns true when a throw or a substitute action has started or
    /// none is needed, and false when no throw is possible. Example: an outfielder asked to throw
    /// to second whose CalcPossible2Throw check fails throws to m_DefRelayMan instead.
    /// </summary>
    public bool ActiveThrow( AIBASE_PLAYER_ROLE aiBase )
    {
        AIPlayer aiCatchPlayer = GlobalData.GetAttachedPlayer();
        if( aiCatchPlayer == null )
        {
            return false;   
        }
        if( aiCatchPlayer.IsPossibleThrow() == false )
        {
            return false;
        }

        // A throw already aimed at the same base counts as success, so repeated input does not
        // restart it.
        if( aiCatchPlayer.GetThrowToTarget() != null && aiCatchPlayer.GetThrowToTarget().GetBaseRole() == aiBase )
        {
            return true;
        }
        AIPlayer throwPlayer = null;
        // With no base chosen, infielders, fielders already covering a base and the relay man
        // himself keep the ball. Only an outfielder goes on to throw to the relay man.
        if( aiBase == AIBASE_PLAYER_ROLE.eABPR_NONE )
        {
            if( aiCatchPlayer.IsInFielder() )
            {
                return true;
            }
            if( aiCatchPlayer.GetBaseRole() != AIBASE_PLAYER_ROLE.eABPR_NONE )
            {
                return true;
            }
            if( m_DefRelayMan == aiCatchPlayer )
            {
                return true;
            }
            throwPlayer = m_DefRelayMan;
        }
        else
        {
            // The holder already covers the requested base, so there is nothing to throw.
            if( aiCatchPlayer.GetBaseRole() == aiBase )
            {
                return false;
            }
            throwPlayer = m_BasePlayerList[(int)aiBase];
            // The coverer has not reached the base yet. The holder may first take over coverage
            // through RequestCheckAndChangeBaseMan and run to vPos; failing that, an infielder
            // runs toward the coverer and throws on the way.
            if( throwPlayer.IsBaseReach() == false )
            {
                Vector3 vPos = Vector3.zero;
                if( aiCatchPlayer.RequestCheckAndChangeBaseMan( throwPlayer, aiCatchPlayer, out vPos ) )
                {
                    aiCatchPlayer.ActiveMoveAI( vPos );
                    return true; 
                }
                if( aiCatchPlayer.IsInFielder() )
                {
                    aiCatchPlayer.ActiveRunThrowAI( throwPlayer );
                    return true;
                } 
            }
            // An outfielder whose throw to the coverer is judged impossible switches to the relay
            // man. The relay man may be null, which the check below catches.
            if( aiCatchPlayer.IsInFielder() == false )
            {
                if( aiCatchPlayer.CalcPossible2Throw( throwPlayer ) == false )
                {
                    throwPlayer = m_DefRelayMan;
                }
            }
        }
        // A missing target, or a target equal to the holder, gives false before any throw AI
        // starts.
        if( throwPlayer == null )
        {
            return false;    
        }
        if( aiCatchPlayer == throwPlayer )
        {
            return false;    
        }
        // The final result is whatever ActiveThrowAI reports.
        if( aiCatchPlayer.ActiveThrowAI( throwPlayer ) == false )
        {
            return false;
        }
        return true; 
    }
    public void SetToThrowThrow( AIBASE_PLAYER_ROLE aiBase )
    {
        // eABPR_NONE selects the relay man; any other role selects that base's coverer, which may
        // be null.
        if( aiBase == AIBASE_PLAYER_ROLE.eABPR_NONE )
        {
            m_ToThrowPlayer = m_DefRelayMan;
        }
        else
        {
            m_ToThrowPlayer = m_BasePlayerList[(int)aiBase];
        }
    }
    public bool ActiveRun( AI_BASE_RUNNING aiBase )
    {
        return m_BaseRunnerManager.ActiveRun( aiBase );
    }
    public bool ActiveBackRun( AI_BASE_RUNNING aiBase )
    {
        // Always passes false as the second argument of the runner manager's back run.
        return m_BaseRunnerManager.ActiveBackRun( aiBase, false );
    }
    public bool ActiveAllNextBaseRun()
    {
        return m_BaseRunnerManager.ActiveAllNextBaseRun();
    }
    public bool ActiveAllBackBaseRun()
    {
        return m_BaseRunnerManager.ActiveAllBackBaseRun();
    }
    public void SelectStealToggle( AI_BASE_RUNNING aiBase )
    {
        m_BaseRunnerManager.SelectStealToggle( aiBase );
    }
    /// <summary>
    /// True when the runner is off base and closer to CatchPlayerPos than fRange. Example: a runner
    /// 4.0 from the point with fRange 5.0 gives true, and one 6.0 away gives false.
    /// </summary>
    public bool GetTagOutPossibleRunner( Vector3 CatchPlayerPos, AIPlayer runPlayer, float fRange )
    {
        if( runPlayer != null && runPlayer.IsBaseReach() == false )
        {
            Vector3 vPos = runPlayer.GetObjectRootDummyPos();
            float fDistance = Vector3.Distance( CatchPlayerPos, vPos );
            if( fDistance < fRange )
            {
                fRange = fDistance;
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Picks the base a pickoff should target and the runner standing there; eABPR_NONE means no
    /// pickoff. A full count with two outs, a lone runner on third and loaded bases all give none.
    /// A lone runner elsewhere gives his base, first and second give second, first and third give
    /// first, and second and third give none.
    /// </summary>
    public AIBASE_PLAYER_ROLE FindRunnerHoldTarget( out AIPlayer aiRunner )
    {
        aiRunner = null;
        if( (m_HDLSceneManager.GetOutCount() == 2) && ( m_HDLSceneManager.GetStrikeCount() == 2) && ( m_HDLSceneManager.GetBallCount() == 3 ) )
        {
            return AIBASE_PLAYER_ROLE.eABPR_NONE;
        }
        if( m_BaseRunnerManager.GetBaseRunnerCount() == 1 )
        {
            var aiPlayer = m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER );
            if( aiPlayer != null ) 
            {
               return AIBASE_PLAYER_ROLE.eABPR_NONE;  
            }
            // The runner manager's return value is cast straight to a base role, so its numbering
            // must match AIBASE_PLAYER_ROLE for the lone runner's base.
            return (AIBASE_PLAYER_ROLE)m_BaseRunnerManager.GetFirstBaseRunner( out aiRunner ); 
        }
        if( m_BaseRunnerManager.GetBaseRunnerCount() == 3 )
        {
            return AIBASE_PLAYER_ROLE.eABPR_NONE;
        }
        AIPlayer _1stPlayer = m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER );
        AIPlayer _2stPlayer = m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER );
        AIPlayer _3stPlayer = m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER );
        if( _1stPlayer != null && _2stPlayer != null )
        {
            aiRunner = _2stPlayer;
            return AIBASE_PLAYER_ROLE.eABPR_2STBASE;  
        }
        if( _1stPlayer != null && _3stPlayer != null )
        {
            aiRunner = _1stPlayer;
            return AIBASE_PLAYER_ROLE.eABPR_1STBASE; 
        }
        
        return AIBASE_PLAYER_ROLE.eABPR_NONE;
    }
    /// <summary>
    /// Decides at random whether to try a pickoff against targetRunner, using four speed tiers from
    /// the constant table. Example: if the thresholds were 70, 50 and 30, a runner with common
    /// speed 55 fails the first test, passes the second, and succeeds with the
    /// cfAIRunnerHold2stRange_YES percentage. A speed under 30 uses the 4st percentage.
    /// </summary>
    public bool CalcExecuteAIRunnerHold( AIPlayer targetRunner )
    {
        float fComSpeed = targetRunner.m_AIPlayerData.CommonSpeed( targetRunner.GetAIRole() );
        if( fComSpeed >= m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIRunnerHold1stRange ) )
        {
            return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIRunnerHold1stRange_YES ) );
        }
        else if( fComSpeed < m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIRunnerHold1stRange ) && fComSpeed >= m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIRunnerHold2stRange ) )
        {
            return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIRunnerHold2stRange_YES ) );
        }
        else if( fComSpeed < m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIRunnerHold2stRange ) && fComSpeed >= m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIRunnerHold3stRange ) )
        {
            return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIRunnerHold3stRange_YES ) );
        }
        return Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIRunnerHold4stRange_YES ) );
    }
    public void ActiveRunnerHold( AIBASE_PLAYER_ROLE aiBase )
    {
        // Enters runner-hold status. The coverers are placed first because the loop below looks
        // for the pickoff receiver in m_BasePlayerList.
        SetAIBallStatus( AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS );
        PITCHERHoldFormation( GetPitcher() );
        // The pitcher's hold AI starts toward each coverer whose role equals aiBase. The hold
        // formation gives the four entries distinct roles, so at most one matches.
        for( int i = 0 ; i < 4 ; i ++ )
        {
            if( m_BasePlayerList[i] != null )
            {
                if( m_BasePlayerList[i].GetBaseRole() == aiBase )
                {
                    GetPitcher().InitRunnerHoldAI( m_BasePlayerList[i] );
                }
            }
        } 
        // After the pickoff starts, steals are switched off, the runners begin their return read,
        // and the pitcher's strength is adjusted for a pickoff.
        m_HDLSceneManager.ActiveSteal( false ); 
        m_BaseRunnerManager.ActiveReadReturn2();
        GetPitcher().CalcPitcherStrength( PITCHER_ADJ_STRENGTH.ePAS_RUNNER_HOLD );
    }
    /// <summary>
    /// Reacts to a steal while the catcher holds the ball. A runner from third on the steal is
    /// tagged at home; otherwise a steal of third draws a throw to the third-base coverer, and a
    /// steal of second a throw to the second-base coverer. Only the lead stealing runner is
    /// handled, in that order.
    /// </summary>
    public void ActiveStealThrowAI()
    {
        SetAIBallStatus( AI_BALL_STATUS.eABS_STEAL_STATUS );
        PITCHERHoldFormation( GetPitcher() );
        // Attaches the ball to the catcher's glove, on the side IsLeftDepender reports, before any
        // throw or tag.
        GlobalData.SetAttachBall2Glove( GetCatcher(), GetCatcher().IsLeftDepender() ); 
        var aiRunner1 = m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER );
        if( aiRunner1 != null && aiRunner1.m_bSelectSteal )
        {
            GetCatcher().SetPosition( m_BaseHome.transform.position );
            GetCatcher().InitTagAI( aiRunner1 );
            return;
        }

        var aiRunner2 = m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER );
        if( aiRunner2 != null && aiRunner2.m_bSelectSteal )
        {
            // If no coverer is set for the target base the method returns without a throw.
            if( m_BasePlayerList[2] != null )
            {
                GetCatcher().InitStealThrowAI( m_BasePlayerList[2] );
            }
            return;
        }
        var aiRunner3 = m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER );
        if( aiRunner3 != null && aiRunner3.m_bSelectSteal )
        {
            if( m_BasePlayerList[1] != null )
            {
                GetCatcher().InitStealThrowAI( m_BasePlayerList[1] );
            }
            return;
        }
     }
    /// <summary>
    /// Same setup as ActiveStealThrowAI, but the catcher acts only when the runner from third is
    /// already running home, and then tags him. Other runners are left alone.
    /// </summary>
    public void ActiveStealThrowReady()
    {
        SetAIBallStatus( AI_BALL_STATUS.eABS_STEAL_STATUS );
        PITCHERHoldFormation( GetPitcher() );
        GlobalData.SetAttachBall2Glove( GetCatcher(), GetCatcher().IsLeftDepender() ); 
        AIPlayer aiRunner1 = m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER );
        if( aiRunner1 != null )
        {
            if( aiRunner1.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_HOME )
            {
                GetCatcher().InitTagAI( aiRunner1 );
                return;
            }
        }
    }
    /// <summary>
    /// Fielder layout when the catcher fields the ball. The pitcher covers home and the first and
    /// third basemen cover their bases. Second base goes to the shortstop or the second baseman
    /// according to the ball's yaw, and the other one backs up second.
    /// </summary>
    void CATCHERFormation( AIPlayer aiPlayer )
    {
        Vector3 vCurrPos = Vector3.zero;
        // The catcher's AI target is the point the backup line is measured from.
        aiPlayer.GetCurrAITargetPos( out vCurrPos );

        AIPlayer aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_PITCHER );
        aiiPlayer.BuildInfieldAI( m_BaseHome.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
        m_BasePlayerList[3] = aiiPlayer;
        m_BasePlayerList[3].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_HOME );

        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_FBMAN );
        aiiPlayer.BuildInfieldAI( m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
        m_BasePlayerList[0] = aiiPlayer;
        m_BasePlayerList[0].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_1STBASE );
        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SBMAN );
        aiiPlayer.BuildInfieldAI( m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
        m_BasePlayerList[1] = aiiPlayer;
        m_BasePlayerList[1].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_2STBASE );
        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_TBMAN );
        aiiPlayer.BuildInfieldAI( m_Base3st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
        m_BasePlayerList[2] = aiiPlayer;
        m_BasePlayerList[2].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_3STBASE );
        

        // Unity returns Euler angles in the range 0 to 360, so this splits the yaw into [0, 180)
        // and the rest. In the first half the shortstop takes over second from the second baseman
        // set above.
        Vector3 euler = GlobalData.GetBallPhysic().GetRotation().eulerAngles;
        if( euler.y >= 0.0f && euler.y < 180.0f )
        {
            aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SSMAN );
            aiiPlayer.BuildInfieldAI( m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
            m_BasePlayerList[1] = aiiPlayer;
            m_BasePlayerList[1].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_2STBASE );
            // バックアップ処理
            Vector3 vSub2stBase = m_Base2st.transform.position - vCurrPos;
            // The backup stands 3 units past second on the line from the catch point through
            // second. Example: a catch point 10 units in front of second along z puts the backup 3
            // units beyond second along z, 13 units from the catch point.
            Vector3 vBackUpPos = m_Base2st.transform.position + vSub2stBase.normalized * 3.0f;        
            aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SBMAN );
            aiiPlayer.BuildInfieldAI( vBackUpPos, AI_STATUS2.eAS2_BACKUP_TRACE );
        }
        else
        {
            aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SBMAN );
            aiiPlayer.BuildInfieldAI( m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
            m_BasePlayerList[1] = aiiPlayer;
            m_BasePlayerList[1].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_2STBASE );
            // バックアップ処理
            Vector3 vSub2stBase = m_Base2st.transform.position - vCurrPos;
            Vector3 vBackUpPos = m_Base2st.transform.position + vSub2stBase.normalized * 3.0f;        
            aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SSMAN );
            aiiPlayer.BuildInfieldAI( vBackUpPos, AI_STATUS2.eAS2_BACKUP_TRACE );
        }
    }
    /// <summary>
    /// Same layout as CATCHERFormation for a ball fielded by the pitcher, except that the catcher
    /// covers home. The second baseman gets a task only once the yaw branch runs.
    /// </summary>
    public void PITCHERFormation( AIPlayer aiPlayer )
    {
        Vector3 vCurrPos = Vector3.zero;
        aiPlayer.GetCurrAITargetPos( out vCurrPos );

        AIPlayer aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_CATCHER );
        aiiPlayer.BuildInfieldAI( m_BaseHome.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
        m_BasePlayerList[3] = aiiPlayer;
        m_BasePlayerList[3].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_HOME );

        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_FBMAN );
        aiiPlayer.BuildInfieldAI( m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
        m_BasePlayerList[0] = aiiPlayer;
        m_BasePlayerList[0].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_1STBASE );

        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_TBMAN );
        aiiPlayer.BuildInfieldAI( m_Base3st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
        m_BasePlayerList[2] = aiiPlayer;
        m_BasePlayerList[2].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_3STBASE );

        Vector3 euler = GlobalData.GetBallPhysic().GetRotation().eulerAngles;
        if( euler.y >= 0.0f && euler.y < 180.0f )
        {
            aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SSMAN );
            aiiPlayer.BuildInfieldAI( m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
            m_BasePlayerList[1] = aiiPlayer;
            m_BasePlayerList[1].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_2STBASE );
            // バックアップ処理
            Vector3 vSub2stBase = m_Base2st.transform.position - vCurrPos;
            Vector3 vBackUpPos = m_Base2st.transform.position + vSub2stBase.normalized * 3.0f;        
            aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SBMAN );
            aiiPlayer.BuildInfieldAI( vBackUpPos, AI_STATUS2.eAS2_BACKUP_TRACE );
        }
        else
        {
            aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SBMAN );
            aiiPlayer.BuildInfieldAI( m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
            m_BasePlayerList[1] = aiiPlayer;
            m_BasePlayerList[1].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_2STBASE );
            // バックアップ処理
            Vector3 vSub2stBase = m_Base2st.transform.position - vCurrPos;
            Vector3 vBackUpPos = m_Base2st.transform.position + vSub2stBase.normalized * 3.0f;        
            aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SSMAN );
            aiiPlayer.BuildInfieldAI( vBackUpPos, AI_STATUS2.eAS2_BACKUP_TRACE );    
        }
        
    }
    /// <summary>
    /// Fixed layout for pickoffs and steals. The catcher, first and third basemen and shortstop are
    /// marked as already at home, first, third and second, and all but the catcher are moved there
    /// at once. The second baseman backs up 8 units along world +z from second.
    /// </summary>
    private void PITCHERHoldFormation( AIPlayer aiPlayer )
    {
        AIPlayer aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_CATCHER );
        aiiPlayer.BuildInfieldAI( m_BaseHome.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
        m_BasePlayerList[3] = aiiPlayer;
        // SetBaseReach(true) makes throw logic treat the coverer as ready at once; ActiveThrow and
        // CalcEmptyBase check IsBaseReach before choosing how to throw.
        m_BasePlayerList[3].SetBaseReach( true );
        m_BasePlayerList[3].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_HOME );

        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_FBMAN );
        aiiPlayer.SetPosition( m_Base1st.transform.position );
        m_BasePlayerList[0] = aiiPlayer;
        m_BasePlayerList[0].SetBaseReach( true );
        m_BasePlayerList[0].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_1STBASE );

        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_TBMAN );
        aiiPlayer.SetPosition( m_Base3st.transform.position );
        m_BasePlayerList[2] = aiiPlayer;
        m_BasePlayerList[2].SetBaseReach( true );
        m_BasePlayerList[2].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_3STBASE );

        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SSMAN );
        aiiPlayer.SetPosition( m_Base2st.transform.position );
        m_BasePlayerList[1] = aiiPlayer;
        m_BasePlayerList[1].SetBaseReach( true );
        m_BasePlayerList[1].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_2STBASE );
        
        
        Vector3 vOp2Pos = new Vector3( 0.0f, 0.0f, 1.0f );
        Vector3 vBackUpPos = m_Base2st.transform.position + vOp2Pos * 8.0f;        
        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SBMAN );
        aiiPlayer.BuildInfieldAI(  vBackUpPos, AI_STATUS2.eAS2_BACKUP_TRACE ); 
    }
    /// <summary>
    /// Fielder layout when the first baseman fields the ball. The catcher covers home, the
    /// shortstop second and the third baseman third, and the right fielder backs up to a point 3
    /// units short of the catch point. First base goes to the pitcher or the second baseman as
    /// described below.
    /// </summary>
    private void FBMANFormation( AIPlayer aiPlayer )
    {
        Vector3 vPos = Vector3.zero;
        Vector3 vBackUpPos = Vector3.zero;
        aiPlayer.GetCurrAITargetPos( out vPos );


        AIPlayer aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_CATCHER );
        aiiPlayer.BuildInfieldAI( m_BaseHome.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
        m_BasePlayerList[3] = aiiPlayer;
        m_BasePlayerList[3].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_HOME );
        
        // A catch point deeper in z than first base gives the pitcher a 30 percent chance to cover
        // first. Otherwise, and for any shallower ball, the pitcher backs up 3 units short of the
        // catch point and the second baseman covers first.
        if( vPos.z > m_Base1st.transform.position.z )
        {
            if( Utility.CheckRandomPer100( 30.0f ) )
            {
                aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_PITCHER );
                aiiPlayer.BuildInfieldAI( m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
                m_BasePlayerList[0] = aiiPlayer;
                m_BasePlayerList[0].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_1STBASE );
            }
            else
            {
                aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_PITCHER );
                vBackUpPos = CalcMeterApproachPos( aiiPlayer, vPos, 3.0f );
                aiiPlayer.BuildInfieldAI( vBackUpPos, AI_STATUS2.eAS2_BACKUP_TRACE );
                aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SBMAN );
                aiiPlayer.BuildInfieldAI( m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
                m_BasePlayerList[0] = aiiPlayer;
                m_BasePlayerList[0].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_1STBASE );

            }
        }
        else
        {
            aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_PITCHER );
            vBackUpPos = CalcMeterApproachPos( aiiPlayer, vPos, 3.0f );
            aiiPlayer.BuildInfieldAI( vBackUpPos, AI_STATUS2.eAS2_BACKUP_TRACE );
            aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SBMAN );
            aiiPlayer.BuildInfieldAI( m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
            m_BasePlayerList[0] = aiiPlayer;
            m_BasePlayerList[0].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_1STBASE );
        }
        
        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SSMAN );
        aiiPlayer.BuildInfieldAI( m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
        m_BasePlayerList[1] = aiiPlayer;
        m_BasePlayerList[1].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_2STBASE );

        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_TBMAN );
        aiiPlayer.BuildInfieldAI( m_Base3st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
        m_BasePlayerList[2] = aiiPlayer;
        m_BasePlayerList[2].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_3STBASE );
        
        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_RFMAN );
        vBackUpPos = CalcMeterApproachPos( aiiPlayer, vPos, 3.0f );
        aiiPlayer.BuildInfieldAI(  vBackUpPos, AI_STATUS2.eAS2_BACKUP_TRACE ); 
    }
    /// <summary>
    /// Runs once the first baseman has the ball and stops the backups. The right fielder is always
    /// stopped; the pitcher only when the first baseman stands at or in front of first base in z,
    /// which is the case where FBMANFormation always sent the pitcher to back up.
    /// </summary>
    public void FBMANHitBallCatch( AIPlayer aiPlayer )
    {
        Vector3 vCurrPos = aiPlayer.GetGameObject().transform.position;
        AIPlayer aiiPlayer = null;
        if( vCurrPos.z <= m_Base1st.transform.position.z )
        {
            aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_PITCHER );
            aiiPlayer.InitStopAI();  
        }
        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_RFMAN );
        aiiPlayer.InitStopAI();   
    }
    /// <summary>
    /// Stops the second baseman only while he holds the first-base role that FBMANFormation can
    /// give him.
    /// </summary>
    public void FBMANReturn()
    {
        AIPlayer aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SBMAN );
        if( aiiPlayer.GetBaseRole() == AIBASE_PLAYER_ROLE.eABPR_1STBASE )
        {
            aiiPlayer.InitStopAI();    
        }
    }
    /// <summary>
    /// Fielder layout for a ball fielded by the second baseman. The catcher covers home, the first
    /// baseman first, the shortstop second and the third baseman third. The pitcher goes to the
    /// spot from CalcPitcherPosition, and the center and right fielders go to points 3 units short
    /// of the catch point.
    /// </summary>
    void SBMANFormation( AIPlayer aiPlayer )
    {
        Vector3 vPos = Vector3.zero;
        Vector3 vBackUpPos = Vector3.zero;
        aiPlayer.GetCurrAITargetPos( out vPos );
        AIPlayer aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_CATCHER );
        aiiPlayer.BuildInfieldAI( m_BaseHome.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
        m_BasePlayerList[3] = aiiPlayer;
        m_BasePlayerList[3].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_HOME );


        // CalcPitcherPosition receives the player held in aiiPlayer at this point, which is the
        // catcher.
        Vector3 vBackUpPos2 = m_FormFuncManager.CalcPitcherPosition( aiiPlayer );
        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_PITCHER );
        aiiPlayer.BuildInfieldAI( vBackUpPos2, AI_STATUS2.eAS2_BACKUP_TRACE );

        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_FBMAN );
        aiiPlayer.BuildInfieldAI( m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
        m_BasePlayerList[0] = aiiPlayer;
        m_BasePlayerList[0].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_1STBASE );
        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SSMAN );
        aiiPlayer.BuildInfieldAI( m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
        m_BasePlayerList[1] = aiiPlayer;
        m_BasePlayerList[1].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_2STBASE );
        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_TBMAN );
        aiiPlayer.BuildInfieldAI( m_Base3st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
        m_BasePlayerList[2] = aiiPlayer;
        m_BasePlayerList[2].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_3STBASE );
        
        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_CFMAN );
        vBackUpPos = CalcMeterApproachPos( aiiPlayer, vPos, 3.0f );
        aiiPlayer.BuildInfieldAI( vBackUpPos, AI_STATUS2.eAS2_BACKUP_TRACE );

        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_RFMAN );
        vBackUpPos = CalcMeterApproachPos( aiiPlayer, vPos, 3.0f );
        aiiPlayer.BuildInfieldAI(  vBackUpPos, AI_STATUS2.eAS2_BACKUP_TRACE );  
    }
    /// <summary>
    /// Stops the two outfield backups that SBMANFormation sent out.
    /// </summary>
    public void SBMANHitBallCatch()
    {
        AIPlayer aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_CFMAN );
        aiiPlayer.InitStopAI();   
        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_RFMAN );
        aiiPlayer.InitStopAI();        
    }
    /// <summary>
    /// Stops the shortstop only while he still covers second.
    /// </summary>
    public void SBMANReturn()
    {
        AIPlayer aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SSMAN );
        if( aiiPlayer.GetBaseRole() == AIBASE_PLAYER_ROLE.eABPR_2STBASE )
        {
            aiiPlayer.InitStopAI();    
        }
    }
    /// <summary>
    /// Mirror of SBMANFormation for the shortstop. The second baseman covers second, and the left
    /// and center fielders back up.
    /// </summary>
    void SSMANFormation( AIPlayer aiPlayer )
    {
        Vector3 vPos = Vector3.zero;
        Vector3 vBackUpPos = Vector3.zero;
        aiPlayer.GetCurrAITargetPos( out vPos );
        AIPlayer aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_CATCHER );
        aiiPlayer.BuildInfieldAI( m_BaseHome.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
        m_BasePlayerList[3] = aiiPlayer;
        m_BasePlayerList[3].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_HOME );


        Vector3 vBackUpPos2 = m_FormFuncManager.CalcPitcherPosition( aiiPlayer );
        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_PITCHER );
        aiiPlayer.BuildInfieldAI( vBackUpPos2, AI_STATUS2.eAS2_BACKUP_TRACE );

        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_FBMAN );
        aiiPlayer.BuildInfieldAI( m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
        m_BasePlayerList[0] = aiiPlayer;
        m_BasePlayerList[0].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_1STBASE );
        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SBMAN );
        aiiPlayer.BuildInfieldAI( m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
        m_BasePlayerList[1] = aiiPlayer;
        m_BasePlayerList[1].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_2STBASE );
        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_TBMAN );
        aiiPlayer.BuildInfieldAI( m_Base3st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
        m_BasePlayerList[2] = aiiPlayer;
        m_BasePlayerList[2].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_3STBASE );
        
        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_LFMAN );
        vBackUpPos = CalcMeterApproachPos( aiiPlayer, vPos, 3.0f );
        aiiPlayer.BuildInfieldAI( vBackUpPos, AI_STATUS2.eAS2_BACKUP_TRACE );

        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_CFMAN );
        vBackUpPos = CalcMeterApproachPos( aiiPlayer, vPos, 3.0f );
        aiiPlayer.BuildInfieldAI(  vBackUpPos, AI_STATUS2.eAS2_BACKUP_TRACE );         
    }
    /// <summary>
    /// Stops the center and left fielders that SSMANFormation sent to back up.
    /// </summary>
    public void SSMANHitBallCatch()
    {
        AIPlayer aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_CFMAN );
        aiiPlayer.InitStopAI();   
        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_LFMAN );
        aiiPlayer.InitStopAI();        
    }
    /// <summary>
    /// Stops the second baseman only while he covers second, the role SSMANFormation gives him.
    /// </summary>
    public void SSMANReturn()
    {
        AIPlayer aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SBMAN );
        if( aiiPlayer.GetBaseRole() == AIBASE_PLAYER_ROLE.eABPR_2STBASE )
        {
            aiiPlayer.InitStopAI();    
        }
    }
    /// <summary>
    /// For a ball fielded by the third baseman, the shortstop covers third and the second baseman
    /// covers second. Only the left fielder backs up.
    /// </summary>
    void TBMANFormation( AIPlayer aiPlayer )
    {
        Vector3 vPos = Vector3.zero;
        Vector3 vBackUpPos = Vector3.zero;
        aiPlayer.GetCurrAITargetPos( out vPos );
        AIPlayer aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_CATCHER );
        aiiPlayer.BuildInfieldAI( m_BaseHome.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
        m_BasePlayerList[3] = aiiPlayer;
        m_BasePlayerList[3].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_HOME );


        Vector3 vBackUpPos2 = m_FormFuncManager.CalcPitcherPosition( aiiPlayer );
        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_PITCHER );
        aiiPlayer.BuildInfieldAI( vBackUpPos2, AI_STATUS2.eAS2_BACKUP_TRACE );

        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_FBMAN );
        aiiPlayer.BuildInfieldAI( m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
        m_BasePlayerList[0] = aiiPlayer;
        m_BasePlayerList[0].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_1STBASE );
        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SBMAN );
        aiiPlayer.BuildInfieldAI( m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
        m_BasePlayerList[1] = aiiPlayer;
        m_BasePlayerList[1].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_2STBASE );
        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SSMAN );
        aiiPlayer.BuildInfieldAI( m_Base3st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
        m_BasePlayerList[2] = aiiPlayer;
        m_BasePlayerList[2].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_3STBASE );
        
        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_LFMAN );
        vBackUpPos = CalcMeterApproachPos( aiiPlayer, vPos, 3.0f );
        aiiPlayer.BuildInfieldAI( vBackUpPos, AI_STATUS2.eAS2_BACKUP_TRACE );        
    }
    /// <summary>
    /// Stops the left fielder, the one backup that TBMANFormation sends out.
    /// </summary>
    public void TBMANHitBallCatch()
    {
        AIPlayer aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_LFMAN );
        aiiPlayer.InitStopAI();     
    }
    /// <summary>
    /// Stops the second baseman only while he holds the third-base role.
    /// </summary>
    public void TBMANReturn()
    {
        AIPlayer aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SBMAN );
        if( aiiPlayer.GetBaseRole() == AIBASE_PLAYER_ROLE.eABPR_3STBASE )
        {
            aiiPlayer.InitStopAI();    
        }
    }
    /// <summary>
    /// Halfway point on the ground plane between the world origin and the player's trace target.
    /// Example: a target of (20, 5, 60) gives (10, 0, 30). A missing target is logged and then
    /// treated as Vector3.zero.
    /// </summary>
    private Vector3 CalcCFRelayPos( AIPlayer aiPlayer )
    {
        Vector3 vCurrPos = Vector3.zero;
        if( aiPlayer.GetAITargetPos( GAME_AI_TYPE.eGAT_TRACE, out vCurrPos ) == false )
        {
            Debug.LogError(" Can not Find Pos!!!!");
        }
        Vector3 vPos = new Vector3( vCurrPos.x / 2.0f, 0.0f, vCurrPos.z / 2.0f );
        return vPos;
    }
    /// <summary>
    /// Midpoint on the ground plane between the trace target and first base, with the same
    /// missing-target handling as CalcCFRelayPos.
    /// </summary>
    private Vector3 CalcLFRelayPos( AIPlayer aiPlayer )
    {
        Vector3 vCurrPos = Vector3.zero;
        if( aiPlayer.GetAITargetPos( GAME_AI_TYPE.eGAT_TRACE, out vCurrPos ) == false )
        {
            Debug.LogError(" Can not Find Pos!!!!");
        }
        Vector3 vBaseRole = m_Base1st.transform.position;
        Vector3 vPos = new Vector3( ( vCurrPos.x + vBaseRole.x ) * 0.5f, 0.0f, ( vCurrPos.z + vBaseRole.z ) * 0.5f );
        return vPos;
    }
    /// <summary>
    /// Like CalcLFRelayPos, but uses third base.
    /// </summary>
    private Vector3 CalcRFRelayPos( AIPlayer aiPlayer )
    {
        Vector3 vCurrPos = Vector3.zero;
        if( aiPlayer.GetAITargetPos( GAME_AI_TYPE.eGAT_TRACE, out vCurrPos ) == false )
        {
            Debug.LogError(" Can not Find Pos!!!!");
        }
        Vector3 vBaseRole = m_Base3st.transform.position;
        Vector3 vPos = new Vector3( ( vCurrPos.x + vBaseRole.x ) * 0.5f, 0.0f, ( vCurrPos.z + vBaseRole.z ) * 0.5f );
        return vPos;
    }
    /// <summary>
    /// Adds the two points' x and z and scales the sums by fPosValue, with y set to 0. A value of
    /// 0.5 gives the midpoint: (2, 0, 4) and (6, 0, 8) give (4, 0, 6).
    /// </summary>
    private Vector3 CalcMiddlePos( Vector3 Pos1, Vector3 Pos2 , float fPosValue )
    {
        Vector3 vPos = new Vector3( ( Pos1.x + Pos2.x ) * fPosValue, 0.0f, ( Pos1.z + Pos2.z ) * fPosValue );
        return vPos;
    }
    /// <summary>
    /// Ball position at its current live time, according to the hit-ball physics.
    /// </summary>
    private Vector3 CalcBackUpPosition()
    {
        BallPhysics3 pBallPhysics = GlobalData.GetBallPhysic();
        Vector3 vPos = pBallPhysics.GetPosition( pBallPhysics.GetLiveTime() ); 
        return vPos;
    }
    /// <summary>
    /// Point on the line from the player to TargetPos, fMeter short of the target. Example: player
    /// at (0, 0, 0), target (0, 0, 10) and fMeter 3 give (0, 0, 7). A player closer than fMeter
    /// gets a negative offset and a point behind him: a distance of 2 gives (0, 0, -1). A player
    /// standing on the target gets his own position, since a normalized zero vector is zero.
    /// </summary>
    Vector3 CalcMeterApproachPos( AIPlayer aiPlayer, Vector3 TargetPos, float fMeter )
    {
        Vector3 vPos = aiPlayer.GetGameObject().transform.position;
        Vector3 vPos2TargetPos = TargetPos - vPos;
        float fDistance = Vector3.Distance( TargetPos, vPos );
        float fPosToTarget = fDistance - fMeter;
        return vPos + ( vPos2TargetPos.normalized * fPosToTarget );
    }
    /// <summary>
    /// Fielder layout for a ball fielded by the left fielder. The catcher covers home, the pitcher
    /// goes to his backup spot, the first and second basemen cover their bases, and the center
    /// fielder backs up. The shortstop and the third baseman both run to the point on the ball's
    /// path nearest each of them; m_BasePlayerList[2] is not assigned here.
    /// </summary>
    void LFMANFormation( AIPlayer aiPlayer )
    {
        Vector3 vPos = Vector3.zero;
        Vector3 vBackUpPos = Vector3.zero;
        aiPlayer.GetCurrAITargetPos( out vPos );

        
        AIPlayer aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_CATCHER );
        aiiPlayer.BuildInfieldAI( m_BaseHome.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
        m_BasePlayerList[3] = aiiPlayer;
        m_BasePlayerList[3].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_HOME );

        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_PITCHER );
        Vector3 vBackUpPos2 = m_FormFuncManager.CalcPitcherPosition( aiiPlayer );
        aiiPlayer.BuildInfieldAI( vBackUpPos2, AI_STATUS2.eAS2_BACKUP_TRACE );

        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_FBMAN );
        aiiPlayer.BuildInfieldAI( m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
        m_BasePlayerList[0] = aiiPlayer;
        m_BasePlayerList[0].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_1STBASE );
        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SBMAN );
        aiiPlayer.BuildInfieldAI( m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
        m_BasePlayerList[1] = aiiPlayer;
        m_BasePlayerList[1].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_2STBASE );

        float fMinTime = 0.0f;
        GameObject go = GlobalData.GetSMHitBall();
        BallPhysics3 aiBallPhysics = go.GetComponent<BallPhysics3>();
        AIPlayer aiDefRelayPlayer = GetCatchingHustlePlayer();
        // If OnHit2 named the shortstop or the third baseman as hustle fielder, that player plays
        // the ball with the hustle state and the other as relay. With any other hustle fielder, or
        // none, both run in relay state.
        if( aiDefRelayPlayer != null )
        {
            if( aiDefRelayPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SSMAN )
            {
                aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SSMAN );
                // GetNearestPosition gives the point of the eBPS_ZERO_IMPACT phase nearest the
                // given player's current position.
                vBackUpPos = PhysicsUtil.GetNearestPosition( aiBallPhysics, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiiPlayer.GetGameObject().transform.position, out fMinTime ); 
                if( GetCatchingHustleType() == AI_HUSTLE_TYPE.eAHT_SLIDING )
                {
                    aiiPlayer.BuildInfieldAI( vBackUpPos, AI_STATUS2.eAS2_HUSTLE_TRACE );
                }
                else
                {
                    aiiPlayer.BuildInfieldAI( vBackUpPos, AI_STATUS2.eAS2_HUSTLE_DEFENSE );
                }
                aiiPlayer.SetInFielderBallTrace( true );

                aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_TBMAN );
                vBackUpPos = PhysicsUtil.GetNearestPosition( aiBallPhysics, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiiPlayer.GetGameObject().transform.position, out fMinTime ); 
                aiiPlayer.BuildInfieldAI( vBackUpPos, AI_STATUS2.eAS2_RELAY_TRACE );
                aiiPlayer.SetInFielderBallTrace( true );
            }
            else if( aiDefRelayPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_TBMAN )
            {
                aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SSMAN );
                vBackUpPos = PhysicsUtil.GetNearestPosition( aiBallPhysics, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiiPlayer.GetGameObject().transform.position, out fMinTime ); 
                aiiPlayer.BuildInfieldAI( vBackUpPos, AI_STATUS2.eAS2_RELAY_TRACE ); 
                aiiPlayer.SetInFielderBallTrace( true );

                aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_TBMAN );
                vBackUpPos = PhysicsUtil.GetNearestPosition( aiBallPhysics, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiiPlayer.GetGameObject().transform.position, out fMinTime ); 
                if( GetCatchingHustleType() == AI_HUSTLE_TYPE.eAHT_SLIDING )
                {
                    aiiPlayer.BuildInfieldAI( vBackUpPos, AI_STATUS2.eAS2_HUSTLE_TRACE );
                }
                else
                {
                    aiiPlayer.BuildInfieldAI( vBackUpPos, AI_STATUS2.eAS2_HUSTLE_DEFENSE );
                }
                aiiPlayer.SetInFielderBallTrace( true );
                
            }
            else
            {
                aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SSMAN );
                vBackUpPos = PhysicsUtil.GetNearestPosition( aiBallPhysics, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiiPlayer.GetGameObject().transform.position, out fMinTime ); 
                aiiPlayer.BuildInfieldAI( vBackUpPos, AI_STATUS2.eAS2_RELAY_TRACE );
                aiiPlayer.SetInFielderBallTrace( true );

                aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_TBMAN );
                vBackUpPos = PhysicsUtil.GetNearestPosition( aiBallPhysics, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiiPlayer.GetGameObject().transform.position, out fMinTime ); 
                aiiPlayer.BuildInfieldAI( vBackUpPos, AI_STATUS2.eAS2_RELAY_TRACE );  
                aiiPlayer.SetInFielderBallTrace( true );
            }
        } 
        else
        {
            aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SSMAN );
            vBackUpPos = PhysicsUtil.GetNearestPosition( aiBallPhysics, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiiPlayer.GetGameObject().transform.position, out fMinTime ); 
            aiiPlayer.BuildInfieldAI( vBackUpPos, AI_STATUS2.eAS2_RELAY_TRACE ); 
            aiiPlayer.SetInFielderBallTrace( true );

            aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_TBMAN );
            vBackUpPos = PhysicsUtil.GetNearestPosition( aiBallPhysics, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiiPlayer.GetGameObject().transform.position, out fMinTime ); 
            aiiPlayer.BuildInfieldAI( vBackUpPos, AI_STATUS2.eAS2_RELAY_TRACE );
            aiiPlayer.SetInFielderBallTrace( true );
        }

        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_CFMAN );
        vBackUpPos = CalcMeterApproachPos( aiiPlayer, vPos, 3.0f );
        aiiPlayer.BuildInfieldAI( vBackUpPos, AI_STATUS2.eAS2_BACKUP_TRACE );  
    }
    /// <summary>
    /// Stops the center fielder's backup and, if one has been named, the relay man.
    /// </summary>
    public void LFMANHitBallCatch()
    {
        AIPlayer aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_CFMAN );
        aiiPlayer.InitStopAI(); 
        if( m_DefRelayMan != null )
        {
            m_DefRelayMan.InitStopAI();
        }
    }
    /// <summary>
    /// Reassigns one infielder when the ball goes through to the left fielder. A shortstop becomes
    /// the relay man at a spot 67 percent of the way from the catch point toward second, and a
    /// third baseman returns to cover third. Example: a catch point 30 units from second puts the
    /// relay spot 9.9 units from second.
    /// </summary>
    public void LFMANFormationInFielderOver( AIPLAYER_ROLE aiInFielderRole, AIPlayer aiPlayer )
    {
        Vector3 vPos = Vector3.zero;
        aiPlayer.GetCurrAITargetPos( out vPos );
        AIPlayer aiiPlayer = null;
        switch( aiInFielderRole )
        {
        case AIPLAYER_ROLE.eAPR_FBMAN:
            break;
        case AIPLAYER_ROLE.eAPR_SBMAN:
            break;
        case AIPLAYER_ROLE.eAPR_SSMAN:
            Vector3 vPos2 = Vector3.Lerp( vPos, m_Base2st.transform.position, 0.67f );
            aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SSMAN );
            aiiPlayer.InFielderResetAI( vPos2, AI_STATUS2.eAS2_RELAY_TRACE );
            m_DefRelayMan = aiiPlayer;
            break;
        case AIPLAYER_ROLE.eAPR_TBMAN:
            aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_TBMAN );
            aiiPlayer.InFielderResetAI( m_Base3st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
            m_BasePlayerList[2] = aiiPlayer;
            m_BasePlayerList[2].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_3STBASE ); 
            break;
        }
    }
    /// <summary>
    /// Fielder layout for a ball fielded by the center fielder. The catcher covers home, the
    /// pitcher goes to his backup spot, and the first and third basemen cover their bases. The yaw
    /// split below decides who chases, who covers second and which corner outfielder backs up.
    /// </summary>
    void CFMANFormation( AIPlayer aiPlayer )
    {
        Vector3 vPos = Vector3.zero;
        Vector3 vBackUpPos = Vector3.zero;
        aiPlayer.GetCurrAITargetPos( out vPos );

        
        AIPlayer aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_CATCHER );
        aiiPlayer.BuildInfieldAI( m_BaseHome.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
        m_BasePlayerList[3] = aiiPlayer;
        m_BasePlayerList[3].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_HOME );

        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_PITCHER );
        Vector3 vBackUpPos2 = m_FormFuncManager.CalcPitcherPosition( aiiPlayer );
        aiiPlayer.BuildInfieldAI( vBackUpPos2, AI_STATUS2.eAS2_BACKUP_TRACE );

        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_FBMAN );
        aiiPlayer.BuildInfieldAI( m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
        m_BasePlayerList[0] = aiiPlayer;
        m_BasePlayerList[0].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_1STBASE );
        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_TBMAN );
        aiiPlayer.BuildInfieldAI( m_Base3st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
        m_BasePlayerList[2] = aiiPlayer;
        m_BasePlayerList[2].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_3STBASE );
        



        Vector3 euler = GlobalData.GetBallPhysic().GetRotation().eulerAngles;
        // For yaw in [0, 180), the second baseman chases, the shortstop covers second and the
        // right fielder backs up. Otherwise the shortstop chases, the second baseman covers second
        // and the left fielder backs up. The chasing infielder plays a hustle only if OnHit2 named
        // him as the hustle fielder.
        if( euler.y >= 0.0f && euler.y < 180.0f )
        {
            float fMinTime = 0.0f;
            GameObject go = GlobalData.GetSMHitBall();
            BallPhysics3 aiBallPhysics = go.GetComponent<BallPhysics3>();
            AIPlayer aiDefRelayPlayer = GetCatchingHustlePlayer();
            if( aiDefRelayPlayer != null )
            {
                if( aiDefRelayPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SBMAN )
                {
                    aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SBMAN );
                    vBackUpPos = PhysicsUtil.GetNearestPosition( aiBallPhysics, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiiPlayer.GetGameObject().transform.position, out fMinTime ); 
                    if( GetCatchingHustleType() == AI_HUSTLE_TYPE.eAHT_SLIDING )
                    {
                        aiiPlayer.BuildInfieldAI( vBackUpPos, AI_STATUS2.eAS2_HUSTLE_TRACE );
                    }
                    else
                    {
                        aiiPlayer.BuildInfieldAI( vBackUpPos, AI_STATUS2.eAS2_HUSTLE_DEFENSE ); 
                    }
                    aiiPlayer.SetInFielderBallTrace( true );

                }
                else
                {
                    aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SBMAN );
                    vBackUpPos = PhysicsUtil.GetNearestPosition( aiBallPhysics, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiiPlayer.GetGameObject().transform.position, out fMinTime ); 
                    aiiPlayer.BuildInfieldAI( vBackUpPos, AI_STATUS2.eAS2_RELAY_TRACE );
                    aiiPlayer.SetInFielderBallTrace( true );
                }
            } 
            else
            {
                aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SBMAN );
                vBackUpPos = PhysicsUtil.GetNearestPosition( aiBallPhysics, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiiPlayer.GetGameObject().transform.position, out fMinTime ); 
                aiiPlayer.BuildInfieldAI( vBackUpPos, AI_STATUS2.eAS2_RELAY_TRACE ); 
                aiiPlayer.SetInFielderBallTrace( true );
            
            }
            aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SSMAN );
            aiiPlayer.BuildInfieldAI( m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
            m_BasePlayerList[1] = aiiPlayer;
            m_BasePlayerList[1].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_2STBASE );
            
            
            aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_RFMAN );
            vBackUpPos = CalcMeterApproachPos( aiiPlayer, vPos, 3.0f );
            aiiPlayer.BuildInfieldAI(  vBackUpPos, AI_STATUS2.eAS2_BACKUP_TRACE );  
            return;
        }
        else
        {
            float fMinTime = 0.0f;
            GameObject go = GlobalData.GetSMHitBall();
            BallPhysics3 aiBallPhysics = go.GetComponent<BallPhysics3>();
            AIPlayer aiDefRelayPlayer = GetCatchingHustlePlayer();
            if( aiDefRelayPlayer != null )
            {
                if( aiDefRelayPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SSMAN )
                {
                    aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SSMAN );
                    vBackUpPos = PhysicsUtil.GetNearestPosition( aiBallPhysics, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiiPlayer.GetGameObject().transform.position, out fMinTime ); 
                    if( GetCatchingHustleType() == AI_HUSTLE_TYPE.eAHT_SLIDING )
                    {
                        aiiPlayer.BuildInfieldAI( vBackUpPos, AI_STATUS2.eAS2_HUSTLE_TRACE );
                    }
                    else
                    {
                        aiiPlayer.BuildInfieldAI( vBackUpPos, AI_STATUS2.eAS2_HUSTLE_DEFENSE ); 
                    }
                    aiiPlayer.SetInFielderBallTrace( true );
                }
                else
                {
                    aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SSMAN );
                    vBackUpPos = PhysicsUtil.GetNearestPosition( aiBallPhysics, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiiPlayer.GetGameObject().transform.position, out fMinTime ); 
                    aiiPlayer.BuildInfieldAI( vBackUpPos, AI_STATUS2.eAS2_RELAY_TRACE );
                    aiiPlayer.SetInFielderBallTrace( true );
                }
            } 
            else
            {
                aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SSMAN );
                vBackUpPos = PhysicsUtil.GetNearestPosition( aiBallPhysics, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiiPlayer.GetGameObject().transform.position, out fMinTime ); 
                aiiPlayer.BuildInfieldAI( vBackUpPos, AI_STATUS2.eAS2_RELAY_TRACE ); 
                aiiPlayer.SetInFielderBallTrace( true );
            
            }
            aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SBMAN );
            aiiPlayer.BuildInfieldAI( m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
            m_BasePlayerList[1] = aiiPlayer;
            m_BasePlayerList[1].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_2STBASE );
            
            
            aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_LFMAN );
            vBackUpPos = CalcMeterApproachPos( aiiPlayer, vPos, 3.0f );
            aiiPlayer.BuildInfieldAI(  vBackUpPos, AI_STATUS2.eAS2_BACKUP_TRACE );    
        }        
    }
    /// <summary>
    /// Uses the same yaw split as CFMANFormation to stop the outfielder that formation sent to back
    /// up.
    /// </summary>
    public void CFMANHitBallCatch()
    {
        Vector3 euler = GlobalData.GetBallPhysic().GetRotation().eulerAngles;
        AIPlayer aiiPlayer = null;
        if( euler.y >= 0.0f && euler.y < 180.0f )
        {
            aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_RFMAN );
            aiiPlayer.InitStopAI();    
        }
        else
        {
            aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_LFMAN );
            aiiPlayer.InitStopAI();    
        }
    }
    /// <summary>
    /// The infielder who chased on that side (the second baseman for yaw in [0, 180), the shortstop
    /// otherwise) becomes the relay man at the spot 67 percent of the way toward second. A role on
    /// the other side, and any other role, changes nothing.
    /// </summary>
    public void CFMANFormationInFielderOver( AIPLAYER_ROLE aiInFielderRole, AIPlayer aiPlayer  )
    {
        Vector3 vPos = Vector3.zero;
        aiPlayer.GetCurrAITargetPos( out vPos );
         AIPlayer aiiPlayer = null;
        switch( aiInFielderRole )
        {
        case AIPLAYER_ROLE.eAPR_FBMAN:
            break;
        case AIPLAYER_ROLE.eAPR_SBMAN:
            Vector3 euler = GlobalData.GetBallPhysic().GetRotation().eulerAngles;
            if( euler.y >= 0.0f && euler.y < 180.0f )
            {
                Vector3 vPos2 = Vector3.Lerp( vPos, m_Base2st.transform.position, 0.67f );
                aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SBMAN );
                aiiPlayer.InFielderResetAI( vPos2, AI_STATUS2.eAS2_RELAY_TRACE );
                m_DefRelayMan = aiiPlayer;
            }
            break;
        case AIPLAYER_ROLE.eAPR_SSMAN:
            Vector3 euler2 = GlobalData.GetBallPhysic().GetRotation().eulerAngles;
            if( euler2.y >= 0.0f && euler2.y < 180.0f )
            {
            }
            else
            {
                Vector3 vPos2 = Vector3.Lerp( vPos, m_Base2st.transform.position, 0.67f );
                aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SSMAN );
                aiiPlayer.InFielderResetAI( vPos2, AI_STATUS2.eAS2_RELAY_TRACE );
                m_DefRelayMan = aiiPlayer;
            }
            break;
        case AIPLAYER_ROLE.eAPR_TBMAN:
            break;
        }
    }
    /// <summary>
    /// Fielder layout for a ball fielded by the right fielder. The first and second basemen both
    /// chase, with the hustle fielder from OnHit2 playing the hustle. The shortstop covers second,
    /// the third baseman third, and the center fielder backs up; m_BasePlayerList[0] is not
    /// assigned here.
    /// </summary>
    void RFMANFormation( AIPlayer aiPlayer )
    {
        Vector3 vPos = Vector3.zero;
        Vector3 vBackUpPos = Vector3.zero;
        aiPlayer.GetCurrAITargetPos( out vPos );

        
        AIPlayer aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_CATCHER );
        aiiPlayer.BuildInfieldAI( m_BaseHome.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
        m_BasePlayerList[3] = aiiPlayer;
        m_BasePlayerList[3].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_HOME );

        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_PITCHER );
        Vector3 vBackUpPos2 = m_FormFuncManager.CalcPitcherPosition( aiiPlayer );
        aiiPlayer.BuildInfieldAI( vBackUpPos2, AI_STATUS2.eAS2_BACKUP_TRACE );

        float fMinTime = 0.0f;
        GameObject go = GlobalData.GetSMHitBall();
        BallPhysics3 aiBallPhysics = go.GetComponent<BallPhysics3>();
        AIPlayer aiDefRelayPlayer = GetCatchingHustlePlayer();
        if( aiDefRelayPlayer != null )
        {
            if( aiDefRelayPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_FBMAN )
            {
                aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_FBMAN );
                vBackUpPos = PhysicsUtil.GetNearestPosition( aiBallPhysics, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiiPlayer.GetGameObject().transform.position, out fMinTime ); 
                if( GetCatchingHustleType() == AI_HUSTLE_TYPE.eAHT_SLIDING )
                {
                    aiiPlayer.BuildInfieldAI( vBackUpPos, AI_STATUS2.eAS2_HUSTLE_TRACE );
                }
                else
                {
                    aiiPlayer.BuildInfieldAI( vBackUpPos, AI_STATUS2.eAS2_HUSTLE_DEFENSE ); 
                }
                aiiPlayer.SetInFielderBallTrace( true );
                

                aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SBMAN );
                vBackUpPos = PhysicsUtil.GetNearestPosition( aiBallPhysics, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiiPlayer.GetGameObject().transform.position, out fMinTime ); 
                aiiPlayer.BuildInfieldAI( vBackUpPos, AI_STATUS2.eAS2_RELAY_TRACE );
                aiiPlayer.SetInFielderBallTrace( true );
            }
            else if( aiDefRelayPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SBMAN )
            {
                aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_FBMAN );
                vBackUpPos = PhysicsUtil.GetNearestPosition( aiBallPhysics, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiiPlayer.GetGameObject().transform.position, out fMinTime ); 
                aiiPlayer.BuildInfieldAI( vBackUpPos, AI_STATUS2.eAS2_RELAY_TRACE );
                aiiPlayer.SetInFielderBallTrace( true );

                aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SBMAN );
                vBackUpPos = PhysicsUtil.GetNearestPosition( aiBallPhysics, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiiPlayer.GetGameObject().transform.position, out fMinTime ); 
                if( GetCatchingHustleType() == AI_HUSTLE_TYPE.eAHT_SLIDING )
                {
                    aiiPlayer.BuildInfieldAI( vBackUpPos, AI_STATUS2.eAS2_HUSTLE_TRACE );
                }
                else
                {
                    aiiPlayer.BuildInfieldAI( vBackUpPos, AI_STATUS2.eAS2_HUSTLE_DEFENSE );
                }
                aiiPlayer.SetInFielderBallTrace( true );
            }
            else
            {
                aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_FBMAN );
                vBackUpPos = PhysicsUtil.GetNearestPosition( aiBallPhysics, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiiPlayer.GetGameObject().transform.position, out fMinTime ); 
                aiiPlayer.BuildInfieldAI( vBackUpPos, AI_STATUS2.eAS2_RELAY_TRACE ); 
                aiiPlayer.SetInFielderBallTrace( true );

                aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SBMAN );
                vBackUpPos = PhysicsUtil.GetNearestPosition( aiBallPhysics, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiiPlayer.GetGameObject().transform.position, out fMinTime ); 
                aiiPlayer.BuildInfieldAI( vBackUpPos, AI_STATUS2.eAS2_RELAY_TRACE );  
                aiiPlayer.SetInFielderBallTrace( true );
            }
        } 
        else
        {
            aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_FBMAN );
            vBackUpPos = PhysicsUtil.GetNearestPosition( aiBallPhysics, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiiPlayer.GetGameObject().transform.position, out fMinTime ); 
            aiiPlayer.BuildInfieldAI( vBackUpPos, AI_STATUS2.eAS2_RELAY_TRACE );
            aiiPlayer.SetInFielderBallTrace( true );
            

            aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SBMAN );
            vBackUpPos = PhysicsUtil.GetNearestPosition( aiBallPhysics, BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, aiiPlayer.GetGameObject().transform.position, out fMinTime ); 
            aiiPlayer.BuildInfieldAI( vBackUpPos, AI_STATUS2.eAS2_RELAY_TRACE );
            aiiPlayer.SetInFielderBallTrace( true );
        }
        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SSMAN );
        aiiPlayer.BuildInfieldAI( m_Base2st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
        m_BasePlayerList[1] = aiiPlayer;
        m_BasePlayerList[1].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_2STBASE );

        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_TBMAN );
        aiiPlayer.BuildInfieldAI( m_Base3st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
        m_BasePlayerList[2] = aiiPlayer;
        m_BasePlayerList[2].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_3STBASE );
        
        aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_CFMAN );
        vBackUpPos = CalcMeterApproachPos( aiiPlayer, vPos, 3.0f );
        aiiPlayer.BuildInfieldAI( vBackUpPos, AI_STATUS2.eAS2_BACKUP_TRACE );  
    }
    /// <summary>
    /// Stops the center fielder, the one backup that RFMANFormation sends out.
    /// </summary>
    public void RFMANHitBallCatch()
    {
        AIPlayer aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_CFMAN );
        aiiPlayer.InitStopAI();    
    }
    /// <summary>
    /// A first baseman returns to cover first, and a second baseman becomes the relay man at the
    /// spot 67 percent of the way from the catch point toward second. The shortstop and third
    /// baseman are left alone.
    /// </summary>
    public void RFMANFormationInFielderOver( AIPLAYER_ROLE aiInFielderRole, AIPlayer aiCatchingPlayer )
    {
        Vector3 vPos = Vector3.zero;
        aiCatchingPlayer.GetCurrAITargetPos( out vPos );
        AIPlayer aiiPlayer = null;
        switch( aiInFielderRole )
        {
        case AIPLAYER_ROLE.eAPR_FBMAN:
            aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_FBMAN );
            aiiPlayer.InFielderResetAI( m_Base1st.transform.position, AI_STATUS2.eAS2_POSITION_TRACE );
            m_BasePlayerList[0] = aiiPlayer;
            m_BasePlayerList[0].SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_1STBASE ); 
            break;
        case AIPLAYER_ROLE.eAPR_SBMAN:
            Vector3 vPos2 = Vector3.Lerp( vPos, m_Base2st.transform.position, 0.67f );
            aiiPlayer = m_DefenseTeam.GetDefensePlayer( AIDEF_PLAYER_ROLE2.eADPR_SBMAN );
            aiiPlayer.InFielderResetAI( vPos2, AI_STATUS2.eAS2_RELAY_TRACE );
            m_DefRelayMan = aiiPlayer;
            break;
        case AIPLAYER_ROLE.eAPR_SSMAN:
            break;
        case AIPLAYER_ROLE.eAPR_TBMAN:
            break;
        }
    }
    /// <summary>
    /// Chooses the fielder that throwPlayer should throw to, in four passes that each return at the
    /// first hit. First come unforced runners between bases (tag plays), then forced runners on a
    /// grounder, then runners owing a return on a fly, then the hitter on a grounder. Each runner's
    /// target base comes from GetToRunBaseInfo, and a runner heading for the thrower's own base
    /// returns the thrower himself.
    /// </summary>
    public AIPlayer CalcEmptyBase( AIPlayer throwPlayer )
    {
        AIBASE_PLAYER_ROLE aiRole = AIBASE_PLAYER_ROLE.eABPR_NONE;
        Vector3 vBasePosition = Vector3.zero;
        bool bInFielder = throwPlayer.IsInFielder(); 
        AIPlayer aiRunner = null;

        // Runner slots 2, 1, 0 are tried in that order, so the runner in slot 2 is considered
        // first.
        for( int i = 2 ; i >= 0 ; i -- )
        {
            aiRunner = m_BaseRunnerManager.GetPlayer( i );
            if( GetToRunBaseInfo( aiRunner, out aiRole,  out vBasePosition ) )
            {
                if( aiRunner.IsBaseReach() == false && aiRunner.IsForceOutState() == false )
                {
                    if( aiRole == throwPlayer.GetBaseRole() ) 
                    {
                        return throwPlayer; 
                    }
                    float fThrow = Vector3.Distance( vBasePosition, throwPlayer.GetGameObject().transform.position );
                    float fRunner = Vector3.Distance( vBasePosition, aiRunner.GetGameObject().transform.position );
                    float fThrowSpeed = GlobalData.GetLevelManager().m_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_THROWBALLSPEED ); 
                    float f100Miter = GlobalData.GetLevelManager().m_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_RUNNERRUN100METERTIME );  
                    float fThrowMottion = GlobalData.GetLevelManager().m_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_TAGOUTTHROWMOTIONTIME );      
                    // ft0 is throw time: distance divided by the speed constant converted from
                    // per-hour kilometres to metres per second, plus the motion time. ft1 is how
                    // far a runner moving 100 m in f100Miter seconds gets in that time. Example:
                    // 30 m at 108 gives 1.0 s, plus 0.5 s motion gives 1.5 s; with f100Miter 12.5
                    // the runner covers 12 m, so a runner 15 m from the base is beaten.
                    float ft0 = fThrow / ( ( fThrowSpeed / 3600.0f) * 1000.0f ) + fThrowMottion;
                    float ft1 = ft0 * ( 100.0f / ( f100Miter ) );   
                    if( bInFielder )
                    {
                        if( m_AIBallStatus == AI_BALL_STATUS.eABS_GROUND_STATUS )
                        {
                            // On a grounder, an infielder at first, second or short who is neither
                            // the relay man nor standing on a base does not throw at a runner
                            // headed for, or back to, third.
                            if( m_DefRelayMan != throwPlayer && throwPlayer.IsBaseReach() == false && 
                                ( throwPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_FBMAN || 
                                  throwPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SBMAN || 
                                  throwPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SSMAN ) && 
                                ( aiRunner.m_CurrRunningState == AI_BASE_RUNNING.eABR_BACK_TO_3B || 
                                  aiRunner.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_3B ) ) 
                            {
                                continue;
                            }
                        }
                        if( ft1 < fRunner )
                        {
                            // A coverer not yet at the base is skipped when his distance from it
                            // exceeds the eAIC_RUNNERRUN100METERTIME constant value.
                            if( m_BasePlayerList[(int)aiRole].IsBaseReach() == false )
                            {
                                float fApproach = Vector3.Distance( vBasePosition, m_BasePlayerList[(int)aiRole].GetGameObject().transform.position );
                                if( fApproach > f100Miter )
                                {
                                    continue; 
                                }
                            }
                            return m_BasePlayerList[(int)aiRole];
                        }
                    }
                    else
                    {
                        if( ft1 < fRunner )
                        {
                            // An outfielder beyond the direct-throw limit goes through the relay
                            // man, even when the throw would beat the runner.
                            if( fThrow > GlobalData.GetLevelManager().m_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_OUTFIELDERDIRECTTHROWLIMIT ) )
                            {
                                return m_DefRelayMan;
                            }
                            return m_BasePlayerList[(int)aiRole];
                        }
                    }
                }
            }
        }
        // Second pass, on ground balls only: forced runners, timed with the force-out motion
        // constant instead of the tag-out one.
        if( m_AIBallStatus == AI_BALL_STATUS.eABS_GROUND_STATUS)
        {
            for( int i = 2 ; i >= 0 ; i -- )
            {
                aiRunner = m_BaseRunnerManager.GetPlayer( i );
                if( GetToRunBaseInfo( aiRunner, out aiRole,  out vBasePosition ) )
                {
                    if( aiRunner.IsBaseReach() == false && aiRunner.IsForceOutState() )
                    {
                        if( aiRole == throwPlayer.GetBaseRole() ) 
                        {
                            return throwPlayer; 
                        }
                        float fThrow = Vector3.Distance( vBasePosition, throwPlayer.GetGameObject().transform.position );
                        float fRunner = Vector3.Distance( vBasePosition, aiRunner.GetGameObject().transform.position );
                        float fThrowSpeed = GlobalData.GetLevelManager().m_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_THROWBALLSPEED );
                        float f100Miter = GlobalData.GetLevelManager().m_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_RUNNERRUN100METERTIME );  
                        float fThrowMottion = GlobalData.GetLevelManager().m_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_FORCEOUTTHROWMOTIONTIME );       
                        float ft0 = fThrow / ( ( fThrowSpeed / 3600.0f) * 1000.0f ) + fThrowMottion;
                        float ft1 = ft0 * ( 100.0f / ( f100Miter ) );   
                        if( bInFielder ) 
                        {
                            if( m_AIBallStatus == AI_BALL_STATUS.eABS_GROUND_STATUS )
                            {
                                if( m_DefRelayMan != throwPlayer && throwPlayer.IsBaseReach() == false && 
                                    ( throwPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_FBMAN || 
                                      throwPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SBMAN || 
                                      throwPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SSMAN ) && 
                                    ( aiRunner.m_CurrRunningState == AI_BASE_RUNNING.eABR_BACK_TO_3B ||
                                      aiRunner.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_3B ) ) 
                                {
                                    continue;
                                }
                            }
                            if( ft1 < fRunner )
                            {
                                if( m_BasePlayerList[(int)aiRole].IsBaseReach() == false )
                                {
                                    float fApproach = Vector3.Distance( vBasePosition, m_BasePlayerList[(int)aiRole].GetGameObject().transform.position );
                                    if( fApproach > f100Miter )
                                    {
                                        continue; 
                                    }
                                }
                                return m_BasePlayerList[(int)aiRole];
                            }
                        }
                        else
                        {
                            if( ft1 < fRunner )
                            {
                                if( fThrow > GlobalData.GetLevelManager().m_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_OUTFIELDERDIRECTTHROWLIMIT ) )
                                {
                                    return m_DefRelayMan;
                                }
                                return m_BasePlayerList[(int)aiRole];
                            }
                        }
                    }
                }
            }
        }
        // Third pass, for fly and middle fly balls: runners who owe a return (m_BoundenReturn set)
        // and are off base or not yet on the base they owe.
        if( m_AIBallStatus == AI_BALL_STATUS.eABS_FLY_STATUS || 
            m_AIBallStatus == AI_BALL_STATUS.eABS_MIDDLE_FLY_STATUS )
        {
            for( int i = 2 ; i >= 0 ; i -- )
            {
                aiRunner = m_BaseRunnerManager.GetPlayer( i );
                if( GetToRunBaseInfo( aiRunner, out aiRole,  out vBasePosition ) )
                {
                    if( aiRunner.m_BoundenReturn != AI_BASE_RUNNING.eABR_NONE )
                    {
                        if( aiRunner.IsBaseReach() == false || aiRunner.m_BoundenReturn != aiRunner.m_CurrRunningState )
                        {
                            if( aiRole == throwPlayer.GetBaseRole() ) 
                            {
                                return throwPlayer; 
                            }
                    
                            float fThrow = Vector3.Distance( vBasePosition, throwPlayer.GetGameObject().transform.position );
                            float fRunner = Vector3.Distance( vBasePosition, aiRunner.GetGameObject().transform.position );
                            float fThrowSpeed = GlobalData.GetLevelManager().m_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_THROWBALLSPEED );
                            float f100Miter = GlobalData.GetLevelManager().m_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_RUNNERRUN100METERTIME );  
                            float fThrowMottion = GlobalData.GetLevelManager().m_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_FORCEOUTTHROWMOTIONTIME );       
                            float ft0 = fThrow / ( ( fThrowSpeed / 3600.0f) * 1000.0f ) + fThrowMottion;
                            float ft1 = ft0 * ( 100.0f / ( f100Miter ) );   
                            
                            if( bInFielder )
                            {
                                if( ft1 < fRunner )
                                {
                                    return m_BasePlayerList[(int)aiRole];
                                }
                            }
                            else
                            {
                                if( ft1 < fRunner )
                                {
                                    if( fThrow > GlobalData.GetLevelManager().m_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_OUTFIELDERDIRECTTHROWLIMIT ) )
                                    {
                                        return m_DefRelayMan;
                                    }
                                    return m_BasePlayerList[(int)aiRole];
                                }
                            }
                        }
                    }
                }
            }
        }
        // Fourth pass: the hitter on a grounder. Any other hitter target base is timed like a
        // runner, and a hitter with no target base sends the throw to m_BasePlayerList[0].
        aiRunner = m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_HITTER );
        if( aiRunner != null )
        {
            if( m_AIBallStatus == AI_BALL_STATUS.eABS_GROUND_STATUS)
            {
                if( GetToRunBaseInfo( aiRunner, out aiRole,  out vBasePosition ) )
                {
                    // hit location is first and catch player is fbman
                    if( aiRole == AIBASE_PLAYER_ROLE.eABPR_1STBASE )
                    {
                        // The hitter's run to first goes to first's coverer when an infielder
                        // other than the relay man holds the ball and the hitter has not arrived;
                        // there is no timing test.
                        if( aiRunner.IsBaseReach() == false )
                        {
                            if( throwPlayer.IsInFielder() )
                            {
                                if( throwPlayer != m_DefRelayMan )
                                {
                                    return m_BasePlayerList[(int)aiRole];
                                }
                            }
                        }
                    }
                    else
                    {
                        if( aiRole == throwPlayer.GetBaseRole() ) 
                        {
                            return throwPlayer; 
                        }
                        float fThrow = Vector3.Distance( vBasePosition, throwPlayer.GetGameObject().transform.position );
                        float fRunner = Vector3.Distance( vBasePosition, aiRunner.GetGameObject().transform.position );
                        float fThrowSpeed = GlobalData.GetLevelManager().m_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_THROWBALLSPEED );
                        float f100Miter = GlobalData.GetLevelManager().m_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_RUNNERRUN100METERTIME );  
                        float fThrowMottion = GlobalData.GetLevelManager().m_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_FORCEOUTTHROWMOTIONTIME );       
                        float ft0 = fThrow / ( ( fThrowSpeed / 3600.0f) * 1000.0f ) + fThrowMottion;
                        float ft1 = ft0 * ( 100.0f / ( f100Miter ) );   

                        if( bInFielder )
                        {
                            if( ft1 < fRunner )
                            {
                                return m_BasePlayerList[(int)aiRole];
                            }
                        }
                        else
                        {
                            if( ft1 < fRunner )
                            {
                                if( fThrow > GlobalData.GetLevelManager().m_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_OUTFIELDERDIRECTTHROWLIMIT ) )
                                {
                                    return m_DefRelayMan;
                                }
                                return m_BasePlayerList[(int)aiRole];
                            }
                        }
                    }
                }
                else
                {
                     return m_BasePlayerList[0];   
                }
            }
        }
        // Nothing worth a throw: an infielder keeps the ball and an outfielder throws to the relay
        // man.
        return bInFielder ? throwPlayer : m_DefRelayMan;
    }
    /// <summary>
    /// Writes the three runner slots into Reslut, ordered by the thrower's distance to the base
    /// each runner heads for (second, third, home). Reslut needs at least three entries. Example:
    /// distances 20, 35 and 10 give the 3rd runner, then the 1st, then the 2nd. Two equal distances
    /// make SortedDictionary.Add throw ArgumentException.
    /// </summary>
    public void SortNearBaseList( AIPlayer throwPlayer, int[]Reslut )
    {
        float _21stDivTD = Vector3.Distance( m_Base2st.transform.position, throwPlayer.GetGameObject().transform.position );
        float _32ndDivTD = Vector3.Distance( m_Base3st.transform.position, throwPlayer.GetGameObject().transform.position );
        float H2ndDivTD  = Vector3.Distance( m_BaseHome.transform.position, throwPlayer.GetGameObject().transform.position );
        SortedDictionary<float, AIATK_PLAYER_ROLE> sorter = new SortedDictionary<float, AIATK_PLAYER_ROLE> ();
        sorter.Add(_21stDivTD, AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);  
        sorter.Add(_32ndDivTD, AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);        
        sorter.Add(H2ndDivTD,  AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);     
      
        int k = 0;
        foreach(KeyValuePair<float, AIATK_PLAYER_ROLE> kp in sorter) 
        {            
            Reslut[k] = ((int)kp.Value);   
            k++;
        }
    }
    /// <summary>
    /// Like CalcEmptyBase, but limited to force and return plays, and runners are tried nearest
    /// target base first. On a grounder the first forced runner the throw beats wins, then the
    /// hitter's base. On a fly any runner owing a return gives his base with no timing test, and
    /// otherwise the thrower is returned.
    /// </summary>
    public AIPlayer CalcFoceOutBase( AIPlayer throwPlayer )
    {
        AIBASE_PLAYER_ROLE aiRole = AIBASE_PLAYER_ROLE.eABPR_NONE;
        Vector3 vBasePosition = Vector3.zero;
        AIPlayer aiRunner = null;
        if( m_AIBallStatus == AI_BALL_STATUS.eABS_GROUND_STATUS)
        {
            // rear receives runner slot indices in the order SortNearBaseList computes.
            int[] rear = new int[3];
            SortNearBaseList( throwPlayer, rear );
            for( int i = 0 ; i < 3 ; i ++ )
            {
                aiRunner = m_BaseRunnerManager.GetPlayer( rear[i] );
                if( GetToRunBaseInfo( aiRunner, out aiRole,  out vBasePosition ) )
                {
                    if( aiRunner.IsBaseReach() == false && aiRunner.IsForceOutState() )
                    {
                        float fThrow = Vector3.Distance( vBasePosition, throwPlayer.GetGameObject().transform.position );
                        float fRunner = Vector3.Distance( vBasePosition, aiRunner.GetGameObject().transform.position );
                        float fThrowSpeed = GlobalData.GetLevelManager().m_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_THROWBALLSPEED );
                        float f100Miter = GlobalData.GetLevelManager().m_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_RUNNERRUN100METERTIME );  
                        float fThrowMottion = GlobalData.GetLevelManager().m_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_FORCEOUTTHROWMOTIONTIME );       
                        float ft0 = fThrow / ( ( fThrowSpeed / 3600.0f) * 1000.0f ) + fThrowMottion;
                        float ft1 = ft0 * ( 100.0f / ( f100Miter ) );   
                        if( ft1 < fRunner )
                        {
                            return m_BasePlayerList[(int)aiRole];
                        }
                    }
                }
            }
        }        
        aiRunner = m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_HITTER );
        if( aiRunner != null )
        {
            if( m_AIBallStatus == AI_BALL_STATUS.eABS_GROUND_STATUS)
            {
                if( GetToRunBaseInfo( aiRunner, out aiRole,  out vBasePosition ) )
                {
                    if( aiRole == AIBASE_PLAYER_ROLE.eABPR_1STBASE )
                    {
                        if( aiRunner.IsBaseReach() == false )
                        {
                            if( throwPlayer.IsInFielder() )
                            {
                                return m_BasePlayerList[(int)aiRole];
                            }
                        }
                    }
                    else
                    {
                        float fThrow = Vector3.Distance( vBasePosition, throwPlayer.GetGameObject().transform.position );
                        float fRunner = Vector3.Distance( vBasePosition, aiRunner.GetGameObject().transform.position );
                        float fThrowSpeed = GlobalData.GetLevelManager().m_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_THROWBALLSPEED );
                        float f100Miter = GlobalData.GetLevelManager().m_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_RUNNERRUN100METERTIME );  
                        float fThrowMottion = GlobalData.GetLevelManager().m_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_FORCEOUTTHROWMOTIONTIME );       
                        float ft0 = fThrow / ( ( fThrowSpeed / 3600.0f) * 1000.0f ) + fThrowMottion;
                        float ft1 = ft0 * ( 100.0f / ( f100Miter ) );   
                        if( ft1 < fRunner )
                        {
                            return m_BasePlayerList[(int)aiRole];
                        }
                    }
                }
                else
                {
                     return m_BasePlayerList[0];   
                }
            }
        }      
        
        if( m_AIBallStatus == AI_BALL_STATUS.eABS_FLY_STATUS || 
            m_AIBallStatus == AI_BALL_STATUS.eABS_MIDDLE_FLY_STATUS )
        {
            for( int i = 2 ; i >= 0 ; i -- )
            {
                aiRunner = m_BaseRunnerManager.GetPlayer( i );
                if( GetToRunBaseInfo( aiRunner, out aiRole,  out vBasePosition ) )
                {
                    if( aiRunner.m_BoundenReturn != AI_BASE_RUNNING.eABR_NONE )
                    {
                        if( aiRunner.IsBaseReach() == false || aiRunner.m_BoundenReturn != aiRunner.m_CurrRunningState )
                        {
                            return m_BasePlayerList[(int)aiRole];
                        }
                    }
                }
            }
        }
        return throwPlayer;
    }
    /// <summary>
    /// Finds the base a runner is heading for, or must defend, and its position; a null runner
    /// gives false. A return obligation comes first. A forced runner in a back-to state still
    /// targets the next base, so BACK_TO_1B gives second; an unforced runner in that state gives
    /// first. States matching nothing give false and eABPR_NONE.
    /// </summary>
    bool GetToRunBaseInfo( AIPlayer runner, out AIBASE_PLAYER_ROLE aiRole, out Vector3 BasePosition )
    {
        if( runner == null )
        {
            aiRole = AIBASE_PLAYER_ROLE.eABPR_NONE;
            BasePosition = Vector3.zero;
            return false; 
        }
        
        AI_BASE_RUNNING currBase = runner.m_BoundenReturn;
        switch( currBase )
        {
        case AI_BASE_RUNNING.eABR_TO_1B:
        case AI_BASE_RUNNING.eABR_BACK_TO_1B:
            aiRole = AIBASE_PLAYER_ROLE.eABPR_1STBASE; 
            BasePosition = m_Base1st.transform.position;
            return true;
        case AI_BASE_RUNNING.eABR_TO_2B:
        case AI_BASE_RUNNING.eABR_BACK_TO_2B:
            aiRole = AIBASE_PLAYER_ROLE.eABPR_2STBASE;
            BasePosition = m_Base2st.transform.position;
            return true;
        case AI_BASE_RUNNING.eABR_TO_3B:
        case AI_BASE_RUNNING.eABR_BACK_TO_3B:
            aiRole = AIBASE_PLAYER_ROLE.eABPR_3STBASE;
            BasePosition = m_Base3st.transform.position;
            return true;
        case AI_BASE_RUNNING.eABR_TO_HOME:
            aiRole = AIBASE_PLAYER_ROLE.eABPR_HOME;
            BasePosition = m_BaseHome.transform.position; 
            return true;
        }
        if( runner.IsForceOutState() )
        {
            currBase = runner.m_CurrRunningState;
            switch( currBase )
            {
            case AI_BASE_RUNNING.eABR_TO_1B:
                aiRole = AIBASE_PLAYER_ROLE.eABPR_1STBASE;
                BasePosition = m_Base1st.transform.position;
                return true;
            case AI_BASE_RUNNING.eABR_BACK_TO_1B:
            case AI_BASE_RUNNING.eABR_TO_2B:
                aiRole = AIBASE_PLAYER_ROLE.eABPR_2STBASE;
                BasePosition = m_Base2st.transform.position;
                return true;
            case AI_BASE_RUNNING.eABR_BACK_TO_2B:
            case AI_BASE_RUNNING.eABR_TO_3B:
                aiRole = AIBASE_PLAYER_ROLE.eABPR_3STBASE;
                BasePosition = m_Base3st.transform.position;
                return true;
            case AI_BASE_RUNNING.eABR_BACK_TO_3B:
            case AI_BASE_RUNNING.eABR_TO_HOME:
                aiRole = AIBASE_PLAYER_ROLE.eABPR_HOME;
                BasePosition = m_BaseHome.transform.position; 
                return true;
            }
        }
        else
        {
            currBase = runner.m_CurrRunningState;
            switch( currBase )
            {
            case AI_BASE_RUNNING.eABR_TO_1B:
            case AI_BASE_RUNNING.eABR_BACK_TO_1B:
                aiRole = AIBASE_PLAYER_ROLE.eABPR_1STBASE;
                BasePosition = m_Base1st.transform.position;
                return true;
            case AI_BASE_RUNNING.eABR_TO_2B:
            case AI_BASE_RUNNING.eABR_BACK_TO_2B:
                aiRole = AIBASE_PLAYER_ROLE.eABPR_2STBASE;
                BasePosition = m_Base2st.transform.position;
                return true;
            case AI_BASE_RUNNING.eABR_TO_3B:
            case AI_BASE_RUNNING.eABR_BACK_TO_3B:
                aiRole = AIBASE_PLAYER_ROLE.eABPR_3STBASE;
                BasePosition = m_Base3st.transform.position;
                return true;
            case AI_BASE_RUNNING.eABR_TO_HOME:
                aiRole = AIBASE_PLAYER_ROLE.eABPR_HOME;
                BasePosition = m_BaseHome.transform.position; 
                return true;
            }
        
        }
        aiRole = AIBASE_PLAYER_ROLE.eABPR_NONE;
        BasePosition = Vector3.zero;
        return false; 
    }    
    /// <summary>
    /// Prepares the next at-bat. Outside the start of an inning, the previous play's RBIs and
    /// advances are settled and scored or out players cleared before the runners are rebuilt, and
    /// both teams run their turn setup. The new batter is created after the runner manager has been
    /// reinitialized, and the catching state is reset last.
    /// </summary>
    public void InitializeTurn( bool bStartInning )
    {
        if( bStartInning == false )
        {
            AdjustRunnerPos();
            m_BaseRunnerManager.ClearHomeInPlayer();
            m_BaseRunnerManager.ClearOutPlayer();
        }
        InitializeETCStatus();
        m_BaseRunnerManager.InitializeRunner( this );
        if( bStartInning == false )
        {
            m_AttackTeam.InitializeTurn();
            m_DefenseTeam.InitializeTurn(); 
        }
        CreateAtkPlayer();
        m_JudgeManager.ResetPosition();
        ClearAttrText();
        m_CatchingHustlePlayer = null;
        m_CatchingHustleType = AI_HUSTLE_TYPE.eAHT_NONE;
        m_CatchingPlayer = null;
    }
    /// <summary>
    /// Marks the attacking and defending sides, opens the inning for both teams, and applies the
    /// umpires' shadow setting.
    /// </summary>
    public void InitializeInning()
    {
        m_DefenseTeam.SetAttackTeam( false );
        m_AttackTeam.SetAttackTeam( true );
        m_DefenseTeam.InitializeInning();
        m_AttackTeam.InitializeInning();
        m_JudgeManager.ApplyPJShadow();
				
    }
    /// <summary>
    /// Closes the half inning: runners are cleared, both teams close the inning, the sides swap,
    /// the attack flags are set, and both teams open the new inning. SwapTeam has to come before
    /// the flags so that they land on the new sides.
    /// </summary>
    public void EndChangeInning()
    {
        m_BaseRunnerManager.ClearHomeInPlayer();
        m_BaseRunnerManager.ClearOutPlayer();
        m_BaseRunnerManager.ClearRunnerObject();
        m_AttackTeam.CloseInning();
        m_DefenseTeam.CloseInning();
        SwapTeam();
        m_AttackTeam.SetAttackTeam( true );
        m_DefenseTeam.SetAttackTeam( false );
        m_AttackTeam.InitializeInning();
        m_DefenseTeam.InitializeInning();
    }
    /// <summary>
    /// Resets to the given attacking side whatever the current sides are. Runners leave the minimap
    /// and are cleared, both teams are flagged as defending and closed, then the side references
    /// and flags are set again and both teams open an inning.
    /// </summary>
    public void ReInitializeTeam( TEAM_TYPE attackTeam )
    {
        for( int i = 0 ; i < 4 ; i++ )
        {
            AIPlayer aiPlayer = m_BaseRunnerManager.GetPlayer( i ); 
            if( aiPlayer != null )
            {
                m_HDLSceneManager.RemoveFromMinimap( aiPlayer );
            }
        }
        m_HDLSceneManager.CelarMinimap();
        m_BaseRunnerManager.ClearHomeInPlayer();
        m_BaseRunnerManager.ClearOutPlayer();
        m_BaseRunnerManager.ClearAllPlayer();
        m_TeamManager[(int)AI_TEAM_TYPE.eATT_HOME].SetAttackTeam( false );
        m_TeamManager[(int)AI_TEAM_TYPE.eATT_AWAY].SetAttackTeam( false );
        m_TeamManager[(int)AI_TEAM_TYPE.eATT_HOME].CloseInning();
        m_TeamManager[(int)AI_TEAM_TYPE.eATT_AWAY].CloseInning();
        if( attackTeam == TEAM_TYPE.eTM_HOME )
        {
            SetAttackTeam( TEAM_TYPE.eTM_HOME );
            SetDefenseTeam( TEAM_TYPE.eTM_AWAY );
        }
        else
        {
            SetAttackTeam( TEAM_TYPE.eTM_AWAY );
            SetDefenseTeam( TEAM_TYPE.eTM_HOME );
        }
        m_AttackTeam.SetAttackTeam( true );
        m_DefenseTeam.SetAttackTeam( false );
        m_AttackTeam.InitializeInning();
        m_DefenseTeam.InitializeInning();
        
    }
    /// <summary>
    /// Returns the hitter to the box after all balls are destroyed and the defense and runners are
    /// reset. His running state is cleared, he faces a fixed point, his equipment is shown, and he
    /// is taken off the minimap.
    /// </summary>
    public void InitilaizeResetHitter()
    {
        GlobalData.DestroyAllBall();
        m_DefenseTeam.InitializeTurn();
        m_BaseRunnerManager.InitializeRunner( this );
        AIPlayer aiPlayer = m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_HITTER );
        if( aiPlayer != null )
        {
            aiPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_NONE;
            if( aiPlayer.IsLeftHitter() )
            {
	            aiPlayer.SetPosition( m_HitLBase.transform.position );
            }
            else
            {
	            aiPlayer.SetPosition( m_HitRBase.transform.position );
            }
	        aiPlayer.LookAt( new Vector3( 0.0f, 0.0f, 18.44f ), false );
            aiPlayer.ActivePersonalEquip( true );
            m_HDLSceneManager.RemoveFromMinimap( aiPlayer );
        }
    }
    /// <summary>
    /// Makes sure no two runners claim one base. Slots are walked from 3 through AscendRunnerIndex
    /// until it returns -1; each handled runner's state, and its GetAsLookBase counterpart, go into
    /// robUnoccBase. A runner on a base already claimed is pushed to the next base, and a runner
    /// between bases is set to the base the switch maps him to unless that base is claimed.
    /// </summary>
    public void AdjustForceRunner()
    {
        AIPlayer aiPlayer = null;
        List<AI_BASE_RUNNING> robUnoccBase = new List<AI_BASE_RUNNING>();
        AI_BASE_RUNNING currBase = AI_BASE_RUNNING.eABR_NONE;
        for( int i = 3 ; i != -1; i = m_BaseRunnerManager.AscendRunnerIndex( i ) )
        {
            currBase = AI_BASE_RUNNING.eABR_NONE;
            aiPlayer = m_BaseRunnerManager.GetPlayer( i );
            if( aiPlayer != null )
            {
                if( aiPlayer.IsBaseReach() )
                {
                    if( robUnoccBase.Contains( aiPlayer.m_CurrRunningState ) || 
                        robUnoccBase.Contains( Utility.GetAsLookBase( aiPlayer.m_CurrRunningState ) ) )
                    {
                        switch( aiPlayer.m_CurrRunningState )
                        {
                        case AI_BASE_RUNNING.eABR_TO_1B:
                        case AI_BASE_RUNNING.eABR_BACK_TO_1B:
                            aiPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_2B;
                            break;
                        case AI_BASE_RUNNING.eABR_TO_2B:
                        case AI_BASE_RUNNING.eABR_BACK_TO_2B:
                            aiPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_3B;
                            break;
                        case AI_BASE_RUNNING.eABR_TO_3B:
                        case AI_BASE_RUNNING.eABR_BACK_TO_3B:
                            aiPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_HOME;
                            break;
                        }
                    }
                }
                else
                {
                    switch( aiPlayer.m_CurrRunningState )
                    {
                    case AI_BASE_RUNNING.eABR_TO_2B:
                        currBase = AI_BASE_RUNNING.eABR_TO_1B;
                        break;
                    case AI_BASE_RUNNING.eABR_BACK_TO_1B:
                    case AI_BASE_RUNNING.eABR_TO_3B:
                        currBase = AI_BASE_RUNNING.eABR_TO_2B;
                        break;
                    case AI_BASE_RUNNING.eABR_BACK_TO_2B:
                    case AI_BASE_RUNNING.eABR_TO_HOME:
                        currBase = AI_BASE_RUNNING.eABR_TO_3B;
                        break;
                    case AI_BASE_RUNNING.eABR_BACK_TO_3B:
                        currBase = AI_BASE_RUNNING.eABR_TO_HOME;
                        break;
                    }
                    if( robUnoccBase.Contains( currBase ) == false && 
                        robUnoccBase.Contains( Utility.GetAsLookBase( currBase ) ) == false )
                    {
                        aiPlayer.m_CurrRunningState = currBase;   
                    }
                }
                // A runner left in TO_HOME is marked home-in and removed from the minimap. The
                // score is totalled once, after the loop.
                if( aiPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_HOME )
                {
                    m_BaseRunnerManager.RunnerHomeIn( (AIATK_PLAYER_ROLE)i );
                    m_HDLSceneManager.RemoveFromMinimap( aiPlayer );
                }
                robUnoccBase.Add( aiPlayer.m_CurrRunningState );
                robUnoccBase.Add( Utility.GetAsLookBase( aiPlayer.m_CurrRunningState ) );
            }
        }
        m_BaseRunnerManager.ForceCalcHomeInScore();
        m_BaseRunnerManager.CalcAdvance();
    }
    /// <summary>
    /// Scores the three runner slots before the home-run scene. Each runner gives the current
    /// hitter one RBI, records a run, leaves the minimap, is marked home-in and adds a game point.
    /// After CalcHomeInScore the hitter gets m_RBI more RBIs; two runners with m_RBI at 1 give
    /// three in all.
    /// </summary>
    public void HomeRunScenePreWork()
    {
        AIPlayer aiPlayer = null;
        for( int i = 0 ; i < 3 ; i ++ )
        {
          aiPlayer = m_BaseRunnerManager.GetPlayer( i );
          if( aiPlayer != null )
          {
              AddRBI();
              AddRuns( aiPlayer );
              m_HDLSceneManager.RemoveFromMinimap( aiPlayer );
              m_BaseRunnerManager.RunnerHomeIn( (AIATK_PLAYER_ROLE)i );
              aiPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_HOME;
              if( m_HDLSceneManager != null )
              {
                  m_HDLSceneManager.AddGamePoint( true );
              }
          }
        }
        m_BaseRunnerManager.CalcHomeInScore();
        for( int i = 0 ; i < m_BattingInfo.m_RBI ; i ++ )
        {
            AddRBI( m_BattingInfo.m_Hitter );   
        }
        m_BaseRunnerManager.ClearHomeInPlayer();
    }
    /// <summary>
    /// Applies a dead-ball award. A home run scores every occupied slot and sets the hitter's
    /// result to home run. A two-base award sends the hitter to second and the first-base runner to
    /// third, and scores the runners from second and third with an RBI each.
    /// </summary>
    public void AdjustBallDeadRunnerPos()
    {
        AIPlayer aiPlayer = null;
        if( GetAIBallDeadAdvanceType() == AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_HOMERUN )
        {
          m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_HOMERUN;
          for( int i = 0 ; i < 4 ; i ++ )
          {
              aiPlayer = m_BaseRunnerManager.GetPlayer( i );
              if( aiPlayer != null )
              {
                  AddRBI();
                  AddRuns( aiPlayer );
                  m_HDLSceneManager.RemoveFromMinimap( aiPlayer );
                  m_BaseRunnerManager.RunnerHomeIn( (AIATK_PLAYER_ROLE)i );
                  aiPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_HOME;
                  if( m_HDLSceneManager != null )
                  {
                      m_HDLSceneManager.AddGamePoint( true );
                  }
              }
          }
          m_BaseRunnerManager.CalcHomeInScore();
        }
        else if( GetAIBallDeadAdvanceType() == AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_TWO_BASE )
        {
            aiPlayer = m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_HITTER );
            if( aiPlayer != null )
            {
                aiPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_2B;  
            }

            aiPlayer = m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER );
            if( aiPlayer != null )
            {
                aiPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_3B;  
            }

            aiPlayer = m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER );
            if( aiPlayer != null )
            {
                AddRBI();
                AddRuns( aiPlayer );
                aiPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_HOME;
                m_BaseRunnerManager.RunnerHomeIn( AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER );  
                m_HDLSceneManager.RemoveFromMinimap( aiPlayer );
                if( m_HDLSceneManager != null )
                {
                    m_HDLSceneManager.AddGamePoint( false );
                }
            }

            aiPlayer = m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER );
            if( aiPlayer != null )
            {
                AddRBI();
                AddRuns( aiPlayer );
                aiPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_HOME;
                m_BaseRunnerManager.RunnerHomeIn( AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER );   
                m_HDLSceneManager.RemoveFromMinimap( aiPlayer );
                if( m_HDLSceneManager != null )
                {
                    m_HDLSceneManager.AddGamePoint( false );
                }
            }             
            m_BaseRunnerManager.CalcHomeInScore();
        }
    }
    /// <summary>
    /// Credits the hitter with m_BattingInfo.m_RBI RBIs, then lets the runner manager work out the
    /// advances.
    /// </summary>
    public void AdjustRunnerPos()
    {
        for( int i = 0 ; i < m_BattingInfo.m_RBI ; i ++ )
        {
            AddRBI( m_BattingInfo.m_Hitter );
        }       
        m_BaseRunnerManager.CalcAdvance();
    }
    /// <summary>
    /// Moves runners on a walk. The hitter goes to first, and each later runner moves up one base
    /// only when the base behind him has just been filled. Example: runners on first and third: the
    /// hitter and the first-base runner move up, but the third-base runner stays because second was
    /// empty. A forced runner from third scores; on a dead ball, a runner on second or third who
    /// was not pushed has his state set to TO_2B or TO_3B.
    /// </summary>
    public void AdjustRunnerPosBaseOnBalls()
    {
        AIPlayer aiPlayer = null;
        AI_BASE_RUNNING currRunningState = AI_BASE_RUNNING.eABR_NONE;
        aiPlayer = m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_HITTER );
        if( aiPlayer != null )
        {
            currRunningState = AI_BASE_RUNNING.eABR_TO_1B;  
            aiPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_1B;  
            aiPlayer.SetPosition( m_Base1st.transform.position );
        }
        aiPlayer = m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER );
        if( aiPlayer != null )
        {
            if( currRunningState == AI_BASE_RUNNING.eABR_TO_1B )   
            {
                currRunningState = AI_BASE_RUNNING.eABR_TO_2B;              
                aiPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_2B;  
                aiPlayer.SetPosition( m_Base2st.transform.position );
            }
        }
        aiPlayer = m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER );
        if( aiPlayer != null )
        {
            if( currRunningState == AI_BASE_RUNNING.eABR_TO_2B )   
            {
                currRunningState = AI_BASE_RUNNING.eABR_TO_3B;              
                aiPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_3B;  
                aiPlayer.SetPosition( m_Base3st.transform.position );
            } 
            else if( m_HDLSceneManager.CheckDeadBall() )
            {
                aiPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_2B; 
            }
        }
        aiPlayer = m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER );
        if( aiPlayer != null )
        {
            if( currRunningState == AI_BASE_RUNNING.eABR_TO_3B )
            {
                AddRBI();
                AddRuns( aiPlayer );
                aiPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_HOME;
                m_BaseRunnerManager.RunnerHomeIn( AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER );
                m_HDLSceneManager.RemoveFromMinimap( aiPlayer );
                if( m_HDLSceneManager != null )
                {
                    m_HDLSceneManager.AddGamePoint( true );
                }
            }
            else if( m_HDLSceneManager.CheckDeadBall() )
            {
                aiPlayer.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_3B; 
            }
        }      
        m_BaseRunnerManager.CalcAdvance();
    }
    public void SetNextBatterOrder()
    {
        m_AttackTeam.SetNextBatterOrder();
    }
    /// <summary>
    /// Finds aiPlayer among the base coverers and returns the slot index cast to a base role.
    /// eABPR_NONE with false means he covers no base.
    /// </summary>
    bool CheckBaseMan( AIPlayer aiPlayer, out AIBASE_PLAYER_ROLE aiBaseRole )
    {
        for( int i = 0 ; i < m_BasePlayerList.Length ; i ++ )
        {
            if( m_BasePlayerList[i] == aiPlayer )
            {
                aiBaseRole = (AIBASE_PLAYER_ROLE)i;
                return true;
            }
        }
        aiBaseRole = AIBASE_PLAYER_ROLE.eABPR_NONE;
        return false;
    }
    public void HitterOut()
    {
        m_BaseRunnerManager.RunnerOut( AIATK_PLAYER_ROLE.eAAPR_HITTER );
    }
    /// <summary>
    /// Settles a force play at aiBaseMan's base. The runner is out if he is in force state and is
    /// either off base or not on the base he is forced to; a forced runner standing on that base is
    /// called safe. The return is false only when the slot is empty, which is when callers fall
    /// back to JudgePlay.
    /// </summary>
    public bool AttackerForceOut( AIATK_PLAYER_ROLE aiRole, AIPlayer aiBaseMan )
    {
        AIPlayer aiPlayer = m_BaseRunnerManager.GetPlayer( aiRole );
        if( aiPlayer == null )
        {
            return false;
        }
        bool bIsForce = false;
        switch( aiRole )
        {
       	// bIsForce is true when the runner's state is the base one ahead of his slot: first for
       	// the hitter, home for the third-base runner.
       	case AIATK_PLAYER_ROLE.eAAPR_HITTER:
            if( aiPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_1B )
            {
                bIsForce = true;
            }
            break;
        case AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER:
            if( aiPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_2B )
            {
                bIsForce = true;
            }
            break;
        case AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER:
            if( aiPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_3B )
            {
                bIsForce = true;
            }
            break;
        case AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER:
            if( aiPlayer.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_HOME )
            {
                bIsForce = true;
            }
            break;
        }
        if( aiPlayer.IsBaseReach() == false || bIsForce == false )
        {
            if( aiPlayer.IsForceOutState() )
            {
                // A forced-out hitter gets an out result unless it is a sacrifice bunt. A
                // forced-out runner counts a pitcher out and sets m_PrecedenceRunnerForceOut,
                // which AddHitSingles and AddHitterOut read later.
                if( aiPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER )
                {
                    if( m_BattingInfo.m_Hitter.m_hitResult != AI_HIT_RESULT.eAHR_SACRIFICE_BUNT )
                    {
                        m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_OUT;
                    }
                }
                else
                {
                    AddRunnerOut(); 
                    m_BattingInfo.m_PrecedenceRunnerForceOut = true;
                }
                m_BaseRunnerManager.RunnerOut( aiRole );
                aiPlayer.OutProcess();
                m_HDLSceneManager.RemoveFromMinimap( aiPlayer );
	            // The umpire at the catching base signals the out; there is no case for home.
	            switch( aiBaseMan.GetBaseRole() )
	            {
	            case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
		            m_JudgeManager.JudgeOut( AIPLAYER_ROLE.eAPR_JUDGE_1ST, aiPlayer ); 
		            break;
	            case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
		            m_JudgeManager.JudgeOut( AIPLAYER_ROLE.eAPR_JUDGE_2ST, aiPlayer ); 
		            break;
	            case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
		            m_JudgeManager.JudgeOut( AIPLAYER_ROLE.eAPR_JUDGE_3ST, aiPlayer ); 
		            break;
	            }
                // Calls the Return method for the baseman's own position. That method stops a
                // partner only if the partner is still covering the base in question.
                switch( aiBaseMan.GetAIRole() )
                {
                case AIPLAYER_ROLE.eAPR_FBMAN:
                    FBMANReturn();
                    break;
                case AIPLAYER_ROLE.eAPR_SBMAN:
                    SBMANReturn();
                    break;
                case AIPLAYER_ROLE.eAPR_SSMAN:
                    SSMANReturn();
                    break;
                case AIPLAYER_ROLE.eAPR_TBMAN:
                    TBMANReturn();
                    break;
                }
                m_BaseRunnerManager.ChangeRunnerInfo( aiRole );

                if( m_HDLSceneManager != null )
                {
                    m_HDLSceneManager.AddOutCount( false );
                }
            }
        }
        else
        {
	        switch( aiBaseMan.GetBaseRole() )
	        {
	        case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
		        m_JudgeManager.JudgeSafe( AIPLAYER_ROLE.eAPR_JUDGE_1ST ); 
		        break;
	        case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
		        m_JudgeManager.JudgeSafe( AIPLAYER_ROLE.eAPR_JUDGE_2ST ); 
		        break;
	        case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
		        m_JudgeManager.JudgeSafe( AIPLAYER_ROLE.eAPR_JUDGE_3ST ); 
		        break;
	        }
            m_HDLSceneManager.ShowSafeUI();
        }
        return true;
    }
    /// <summary>
    /// Handles a coverer taking the ball at a base after a caught fly. Every runner owing a return
    /// to aiBase who is off base, or on a different base, is out: the umpire for that base signals,
    /// a pitcher out is counted, and the runner is removed.
    /// </summary>
    public void RunnerBoundenReturnOut( AI_BASE_RUNNING aiBase, AIPlayer aiBaseMan )
    {
        for( int i = 0 ; i < 4 ; i ++ )
        {
            AIPlayer aiPlayer = m_BaseRunnerManager.GetPlayer( i );
            if( aiPlayer != null )
            {
                if( aiPlayer.m_BoundenReturn == aiBase )
                {
                    if( aiPlayer.IsBaseReach() == false || aiPlayer.m_CurrRunningState != aiBase )
                    {
            	        switch( aiBase )
            	        {
            	        case AI_BASE_RUNNING.eABR_TO_1B:
            	        case AI_BASE_RUNNING.eABR_BACK_TO_1B:
            		        m_JudgeManager.JudgeOut( AIPLAYER_ROLE.eAPR_JUDGE_1ST, aiPlayer ); 
            		        break;
            	        case AI_BASE_RUNNING.eABR_TO_2B:
            	        case AI_BASE_RUNNING.eABR_BACK_TO_2B:
            		        m_JudgeManager.JudgeOut( AIPLAYER_ROLE.eAPR_JUDGE_2ST, aiPlayer ); 
            		        break;
            	        case AI_BASE_RUNNING.eABR_TO_3B:
            	        case AI_BASE_RUNNING.eABR_BACK_TO_3B:
            		        m_JudgeManager.JudgeOut( AIPLAYER_ROLE.eAPR_JUDGE_3ST, aiPlayer ); 
            		        break;
            	        }
                        AddRunnerOut(); 
                        m_BaseRunnerManager.RunnerOut( (AIATK_PLAYER_ROLE)i );
                        aiPlayer.OutProcess();
                        m_HDLSceneManager.RemoveFromMinimap( aiPlayer );
                        switch( aiBaseMan.GetAIRole() )
                        {
                        case AIPLAYER_ROLE.eAPR_FBMAN:
                            FBMANReturn();
                            break;
                        case AIPLAYER_ROLE.eAPR_SBMAN:
                            SBMANReturn();
                            break;
                        case AIPLAYER_ROLE.eAPR_SSMAN:
                            SSMANReturn();
                            break;
                        case AIPLAYER_ROLE.eAPR_TBMAN:
                            TBMANReturn();
                            break;
                        }
                        m_BaseRunnerManager.ChangeRunnerInfo( (AIATK_PLAYER_ROLE)i );
                        if( m_HDLSceneManager != null )
                        {
                   		    m_HDLSceneManager.AddOutCount( false );
                        }
                    }
                    else if( aiPlayer.IsBaseReach() )
                    {
                        m_HDLSceneManager.ShowSafeUI();
                        switch( aiPlayer.m_CurrRunningState )
                        {
                        case AI_BASE_RUNNING.eABR_TO_1B:
            		        m_JudgeManager.JudgeOut( AIPLAYER_ROLE.eAPR_JUDGE_1ST, aiPlayer ); 
                            break;
                        case AI_BASE_RUNNING.eABR_TO_2B:
            		        m_JudgeManager.JudgeOut( AIPLAYER_ROLE.eAPR_JUDGE_2ST, aiPlayer ); 
                            break;
                        case AI_BASE_RUNNING.eABR_TO_3B:
            		        m_JudgeManager.JudgeOut( AIPLAYER_ROLE.eAPR_JUDGE_3ST, aiPlayer ); 
                            break;
                        }
                    } 
                }
            }
        }
    }
    /// <summary>
    /// Only a home-run report adjusts the defending pitcher's strength.
    /// </summary>
    public void ReportJudgeBall( AI_REPORT aiReport )
    {
        if( aiReport == AI_REPORT.eAR_HOME_RUN )
        {
            m_DefenseTeam.CalcPitcherStrength( PITCHER_ADJ_STRENGTH.ePAS_HOMERUN ); 
        }
    }
    /// <summary>
    /// Gives the safe signal at aiBaseMan's base when the runner manager finds a runner for it; a
    /// catcher also triggers the home umpire's safe signal.
    /// </summary>
    public void JudgePlay( AIPlayer aiBaseMan )
    {
        AI_BASE_RUNNING currBase = AI_BASE_RUNNING.eABR_NONE;
        switch( aiBaseMan.GetBaseRole() )
        {
        case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
            currBase = AI_BASE_RUNNING.eABR_TO_1B; 
            break;
        case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
            currBase = AI_BASE_RUNNING.eABR_TO_2B;
            break;
        case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
            currBase = AI_BASE_RUNNING.eABR_TO_3B;
            break;
        }
        if( currBase != AI_BASE_RUNNING.eABR_NONE )
        {
            if( m_BaseRunnerManager.CheckBaseRunner( currBase ) )
            {
                switch( aiBaseMan.GetBaseRole() )
                {
                case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
	                m_JudgeManager.JudgeSafe( AIPLAYER_ROLE.eAPR_JUDGE_1ST ); 
	                break;
                case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
	                m_JudgeManager.JudgeSafe( AIPLAYER_ROLE.eAPR_JUDGE_2ST ); 
	                break;
                case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
	                m_JudgeManager.JudgeSafe( AIPLAYER_ROLE.eAPR_JUDGE_3ST ); 
	                break;
                }
                m_HDLSceneManager.ShowSafeUI();
            }
        }
        if( aiBaseMan.GetAIRole() == AIPLAYER_ROLE.eAPR_CATCHER )
        {
            m_JudgeManager.JudgeSafe( AIPLAYER_ROLE.eAPR_JUDGE_HOME ); 
        }
    }
    /// <summary>
    /// Central handler for fielder and runner events; the report type selects fly-catch, base catch
    /// or arrival, tag, or base-run processing.
    /// </summary>
    public void ReportJudgePlayer( AI_REPORT aiReport, AIPlayer aiPlayer )
    {
        switch( aiReport )
        {
        case AI_REPORT.eAR_FLY_CATCH:
            // A caught fly puts the hitter out (keeping a sacrifice-fly result), counts an out and
            // sets m_FlyCatch for AddRBI. An infielder making the catch with no runners on is
            // stopped. The runners then receive return obligations, and in pitcher play type their
            // retouch starts as well.
            if( m_BattingInfo.m_Hitter.m_hitResult != AI_HIT_RESULT.eAHR_SACRIFICE_FLY )
            {
                m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_OUT;
            }
            AIPlayer aiHitter = m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_HITTER );
            m_BaseRunnerManager.RunnerOut( AIATK_PLAYER_ROLE.eAAPR_HITTER );
            aiHitter.OutProcess();
            m_HDLSceneManager.RemoveFromMinimap( aiHitter );
            if( m_HDLSceneManager != null )
            {
                m_HDLSceneManager.AddOutCount( false );
            }
            m_BattingInfo.m_FlyCatch = true; 
            if( aiPlayer.IsInFielder() && m_BaseRunnerManager.IsEmptyRunner() )
            {
                m_DefenseTeam.InitStopAI( aiPlayer );
            }
            if( m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER )
            {
                m_BaseRunnerManager.SetBoundenReturnRunner();    
            }
            else if( m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER )
            {
                m_BaseRunnerManager.SetBoundenReturnRunner();    
                m_BaseRunnerManager.ActiveReTouch( aiPlayer ); 
            }
            break;
        case AI_REPORT.eAR_BASE_CATCH:
        case AI_REPORT.eAR_BASE_REACH:
            AIBASE_PLAYER_ROLE aiRole = AIBASE_PLAYER_ROLE.eABPR_NONE;
            // On a grounder, a catch by a registered coverer whose base has a related runner tries
            // the force on the runner forced to that base, and JudgePlay covers an empty slot.
            // Home uses the third-base runner with no fallback.
            if( GetAIBallStatus() == AI_BALL_STATUS.eABS_GROUND_STATUS )
            {
                if( CheckBaseMan( aiPlayer, out aiRole ) )
                {
                    if( m_BaseRunnerManager.CheckRunnerInBase( aiRole ) )
                    {
                        switch( aiRole )
                        {
                        case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
                            if( AttackerForceOut( AIATK_PLAYER_ROLE.eAAPR_HITTER, aiPlayer ) == false )
                            {
                                JudgePlay( aiPlayer );
                            }
                            break;
                        case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
                            if( AttackerForceOut( AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER, aiPlayer ) == false )
                            {
                                JudgePlay( aiPlayer );
                            }
                            break;
                        case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
                            if( AttackerForceOut( AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER, aiPlayer ) == false )
                            {
                                JudgePlay( aiPlayer );
                            }
                            break;
                        case AIBASE_PLAYER_ROLE.eABPR_HOME:
                            AttackerForceOut( AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER, aiPlayer );
                            break;
                        }
                    }
                }
            }
            else
            {
                // With any other ball status, a coverer at first, second or third triggers the
                // return outs for that base.
                if( CheckBaseMan( aiPlayer, out aiRole ) )
                {
                    switch( aiRole )
                    {
                    case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
                        RunnerBoundenReturnOut( AI_BASE_RUNNING.eABR_BACK_TO_1B, aiPlayer );
                        break;
                    case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
                        RunnerBoundenReturnOut( AI_BASE_RUNNING.eABR_BACK_TO_2B, aiPlayer );
                        break;
                    case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
                        RunnerBoundenReturnOut( AI_BASE_RUNNING.eABR_BACK_TO_3B, aiPlayer );
                        break;
                    }
                }
            }            
            AIPlayer aiRunningPlayer = null;
            // After those checks, a runner heading for this fielder's base leads to a tag attempt,
            // unless the fielder finds someone to throw to.
            if( m_BaseRunnerManager.IsRunningPlayer( aiPlayer.GetBaseRole(), out aiRunningPlayer ) )
            {
                if( aiPlayer.SearchThrowPlayer() == false )
                {
                    aiPlayer.InitTagAI( aiRunningPlayer );
                }
            }
            if( GetAIBallStatus() == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS )
            {
                m_HDLSceneManager.SetCameraPositionFix( false );
            }
            break;  
        case AI_REPORT.eAR_RUNNER_TAG:
            // The first tagged runner found is put out and the loop stops, so one tag report
            // removes at most one runner. A hitter gets an out result; other runners count a
            // pitcher out.
            for( int i = 0 ; i < 4 ; i++ )
            {
                AIPlayer runningPlayer = m_BaseRunnerManager.GetPlayer( i );
                if( runningPlayer != null )
                {
                    if( runningPlayer.IsTag() )
                    {
                        if( runningPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER )
                        {
                            m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_OUT;
                        }
                        else
                        {
                            // Runner Steal 
                            if( m_AIBallStatus == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS || m_AIBallStatus == AI_BALL_STATUS.eABS_STEAL_STATUS )
                            {
                                AddStealFail( runningPlayer );
                            }
                            AddRunnerOut(); 
                        }
                        AddRunningOut( runningPlayer );
                        m_BaseRunnerManager.RunnerOut( (AIATK_PLAYER_ROLE)i );
                        runningPlayer.OutProcess();
 
            	        switch( aiPlayer.GetBaseRole() )
            	        {
            	        case AIBASE_PLAYER_ROLE.eABPR_HOME:
            		        m_JudgeManager.JudgeOut( AIPLAYER_ROLE.eAPR_JUDGE_HOME, runningPlayer ); 
            		        break;
            	        case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
            		        m_JudgeManager.JudgeOut( AIPLAYER_ROLE.eAPR_JUDGE_1ST, runningPlayer ); 
            		        break;
            	        case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
            		        m_JudgeManager.JudgeOut( AIPLAYER_ROLE.eAPR_JUDGE_2ST, runningPlayer ); 
            		        break;
            	        case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
            		        m_JudgeManager.JudgeOut( AIPLAYER_ROLE.eAPR_JUDGE_3ST, runningPlayer ); 
            		        break;
            	        }
                        m_HDLSceneManager.RemoveFromMinimap( runningPlayer );
                        // The tagging fielder finishes with the catcher's blocking end motion if
                        // blocking was his last motion, and with the base-tag end motion
                        // otherwise.
                        MotionEvent me = aiPlayer.GetMotionEvent();
                        if( me.GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_C_BLOCKING_AC )
                        {
                            aiPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_BLOCKING_DE);
                        }
                        else
                        {
                            aiPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_BASE_TAG_1_DE);
                        }
                        
                        
                        if( m_HDLSceneManager != null )
                        {
                   		    m_HDLSceneManager.AddOutCount( false );
                        }
                        break;
                    }
                }
            }
            break;
        case AI_REPORT.eAR_BASE_RUN:
            // Handles a runner arriving at a base. Nothing happens once three outs are recorded.
            if( m_HDLSceneManager.GetOutCount() == 3 )
            {
                return;
            }
            switch( aiPlayer.m_CurrRunningState )
            {
            case AI_BASE_RUNNING.eABR_TO_1B:
                // On a grounder, the hitter's furthest base reached is stored; AddHitterOut later
                // credits a hit of that length if he is put out afterwards. During runner hold or
                // steal the arrival counts as a successful steal with a safe call, and reaching
                // the owed base clears the return obligation.
                if( m_AIBallStatus == AI_BALL_STATUS.eABS_GROUND_STATUS )
                {
                    if( aiPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER )
                    {
                        aiPlayer.m_HitterPassBase = AIBASE_PLAYER_ROLE.eABPR_1STBASE;
                    }
                }
                else if( m_AIBallStatus == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS || m_AIBallStatus == AI_BALL_STATUS.eABS_STEAL_STATUS )
                {
                    m_JudgeManager.JudgeSafe( AIPLAYER_ROLE.eAPR_JUDGE_1ST );
                    AddStealSuccess( aiPlayer );
                }
                if( aiPlayer.m_BoundenReturn == AI_BASE_RUNNING.eABR_BACK_TO_1B )
                {
                    aiPlayer.m_BoundenReturn = AI_BASE_RUNNING.eABR_NONE;    
                }
                break;
            case AI_BASE_RUNNING.eABR_TO_2B:
                if( m_AIBallStatus == AI_BALL_STATUS.eABS_GROUND_STATUS )
                {
                    if( aiPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER )
                    {
                        aiPlayer.m_HitterPassBase = AIBASE_PLAYER_ROLE.eABPR_2STBASE;
                    }
                }
                else if( m_AIBallStatus == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS || m_AIBallStatus == AI_BALL_STATUS.eABS_STEAL_STATUS )
                {
                    m_JudgeManager.JudgeSafe( AIPLAYER_ROLE.eAPR_JUDGE_2ST );
                    AddStealSuccess( aiPlayer );
                }
                if( aiPlayer.m_BoundenReturn == AI_BASE_RUNNING.eABR_BACK_TO_2B )
                {
                    aiPlayer.m_BoundenReturn = AI_BASE_RUNNING.eABR_NONE;    
                }
                break;
            case AI_BASE_RUNNING.eABR_TO_3B:
                if( m_AIBallStatus == AI_BALL_STATUS.eABS_GROUND_STATUS )
                {
                    if( aiPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER )
                    {
                        aiPlayer.m_HitterPassBase = AIBASE_PLAYER_ROLE.eABPR_3STBASE;
                    }
                }
                else if( m_AIBallStatus == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS || m_AIBallStatus == AI_BALL_STATUS.eABS_STEAL_STATUS )
                {
                    m_JudgeManager.JudgeSafe( AIPLAYER_ROLE.eAPR_JUDGE_3ST );
                    AddStealSuccess( aiPlayer );
                }
                if( aiPlayer.m_BoundenReturn == AI_BASE_RUNNING.eABR_BACK_TO_3B )
                {
                    aiPlayer.m_BoundenReturn = AI_BASE_RUNNING.eABR_NONE;    
                }
                break;
            case AI_BASE_RUNNING.eABR_TO_HOME:
                if( m_AIBallStatus == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS || m_AIBallStatus == AI_BALL_STATUS.eABS_STEAL_STATUS )
                {
                    m_JudgeManager.JudgeSafe( AIPLAYER_ROLE.eAPR_JUDGE_HOME );
                    AddStealSuccess( aiPlayer );
                }
                // The run counts except on foul or bunt-out status, on a dead ball, or while the
                // runner still owes a return.
                if( m_AIBallStatus != AI_BALL_STATUS.eABS_FOUL_STATUS && m_AIBallStatus != AI_BALL_STATUS.eABS_BUNT_OUT_STATUS )
                {
                    AIPlayer _aiRunner = null; 
                    AIATK_PLAYER_ROLE _aiAtkPlayerRole = AIATK_PLAYER_ROLE.eAAPR_NONE;
                    // Finds the slot index of the arriving runner, needed for RunnerHomeIn.
                    for( int i = 0 ; i < 4 ; i ++ )
                    {
                        if( aiPlayer == m_BaseRunnerManager.GetPlayer( i ) )
                        {
                            _aiRunner = m_BaseRunnerManager.GetPlayer( i );
                            _aiAtkPlayerRole = (AIATK_PLAYER_ROLE)i;
                        }
                    }
                    if( m_HDLSceneManager.CheckDeadBall() == false )
                    {
                        if( _aiRunner != null && _aiRunner.m_BoundenReturn == AI_BASE_RUNNING.eABR_NONE )
                        {
                            m_BaseRunnerManager.RunnerHomeIn( _aiAtkPlayerRole );
                            // A runner who did not retouch waits while the runner manager says
                            // scoring must wait; otherwise the run, any RBI and a game point are
                            // recorded.
                            if( _aiRunner.m_bReTouch == false && m_BaseRunnerManager.IsWaitScore() )
                            {
                                _aiRunner.SetWaitRun( true );     
                            }
                            else if( m_HDLSceneManager != null )
                            {
                                if( _aiRunner.GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER )
                                {
                                    m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_HOMERUN;
                                }
                                if( m_AIBallStatus != AI_BALL_STATUS.eABS_STEAL_STATUS && m_AIBallStatus != AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS )
                                {
                                    m_BattingInfo.m_RBI ++;
                                }
                                AddRuns( _aiRunner );
                                bool bLocalHomeRun = false;
                                BALL_PHYSICS_STATUS eBPS;
                                // The flag passed to AddGamePoint is true only when the hit ball
                                // reports being over the fence in zero-impact status.
                                if( GlobalData.g_SMBallPhysic != null )
                                {
                                    if( GlobalData.g_SMBallPhysic.IsOverFence( out eBPS ) )
                                    {
                                        if( eBPS == BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT )
                                        {
                                            bLocalHomeRun = true;        
                                        }
                                    }
                                }
                                if( bLocalHomeRun )
                                {
                                    m_HDLSceneManager.AddGamePoint( true );
                                } 
                                else
                                {
                                    m_HDLSceneManager.AddGamePoint( false );
                                }
                            }
                            // The scorer becomes a home runner and walks to the dugout marker
                            // chosen the same way as in StartChangeInning.
                            Vector3 vPos = Vector3.zero;
                            if( m_AttackTeam.GetDugOutType() == TEAM_TYPE.eTM_HOME )
                            {
                                vPos = m_1stDugBase.transform.position;
                            }
                            else
                            {
                                 vPos = m_3stDugBase.transform.position;
                            }
                            _aiRunner.SetAIRole( AIPLAYER_ROLE.eAPR_HOME_RUNNER );
                            _aiRunner.HomeInProcess( vPos ); 
                            
                            m_HDLSceneManager.RemoveFromMinimap( _aiRunner );
                        }
                    }
                }
                break;
            }
            // Over Base Process
            AIATK_PLAYER_ROLE eAtkPlayerRole1 = AIATK_PLAYER_ROLE.eAAPR_NONE;
            // If two runners stand on one base, the second role returned is out (an out result for
            // a hitter, a pitcher out otherwise), and the first gets force state.
            AIATK_PLAYER_ROLE eAtkPlayerRole2 = AIATK_PLAYER_ROLE.eAAPR_NONE;
            if( m_BaseRunnerManager.CheckOneBaseTwoRunner( out eAtkPlayerRole1, out eAtkPlayerRole2 ) )
            {
                AIPlayer overRunner = m_BaseRunnerManager.GetPlayer( eAtkPlayerRole2 );   
                if( overRunner.GetAIRole() == AIPLAYER_ROLE.eAPR_HITTER )
                {
                    m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_OUT;
                }
                else
                {
                    AddRunnerOut(); 
                }
                m_BaseRunnerManager.RunnerOut( eAtkPlayerRole2 );
                overRunner.OutProcess();
                m_HDLSceneManager.RemoveFromMinimap( overRunner );

                if( m_HDLSceneManager != null )
                {
                   m_HDLSceneManager.AddOutCount( false );
                }
                AIPlayer baseRunner = m_BaseRunnerManager.GetPlayer( eAtkPlayerRole1 );
                m_BaseRunnerManager.SetRunnerForceOutState( baseRunner );
            }            
            // Arriving on the owed base clears the obligation, whatever the ball status.
            if( aiPlayer.m_CurrRunningState == aiPlayer.m_BoundenReturn )
            {
                aiPlayer.m_BoundenReturn = AI_BASE_RUNNING.eABR_NONE; 
            }
            // When every forced runner is safe, the runner manager totals the score.
            if( m_BaseRunnerManager.IsForceOutRunnerAllSafe() )
            {
                m_BaseRunnerManager.CalcHomeInScore();
            }
            break;
        }
        
    }
    /// <summary>
    /// Hands coverage of oBaseMan's base to newBaseMan when he would get there sooner. Example:
    /// reach times of 2.4 s for the old man and 1.8 s for the new one switch them. With a base role
    /// of none the target stays at Vector3.zero.
    /// </summary>
    public bool CheckAndChangeBaseMan( AIPlayer oBaseMan, AIPlayer newBaseMan, out Vector3 targetPos )
    {
        targetPos = Vector3.zero;
        switch( oBaseMan.GetBaseRole() )
        {
        case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
            targetPos = m_Base1st.transform.position;
            break;
        case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
            targetPos = m_Base2st.transform.position;
            break;
        case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
            targetPos = m_Base3st.transform.position;
            break;
        case AIBASE_PLAYER_ROLE.eABPR_HOME:
            targetPos = m_BaseHome.transform.position;
            break;
        }
        float fOldManTime = oBaseMan.CalcReachTime( targetPos, false );
        float fNewManTime = newBaseMan.CalcReachTime( targetPos, false );
        if( fOldManTime > fNewManTime )
        {
            // ベースマンを変更
            m_BasePlayerList[(int)oBaseMan.GetBaseRole()] = newBaseMan;
            // The new coverer starts off base, so throw logic will wait for him or redirect.
            newBaseMan.SetBaseRole( oBaseMan.GetBaseRole() );
            newBaseMan.SetBaseReach( false );
            if( m_ToThrowPlayer != null )
            {
                SetToThrowThrow( oBaseMan.GetBaseRole() );
            }
            // 投げようとしている選手がいれば送球先を変更
            AIPlayer aiSearchPlayer = oBaseMan.GetThrowPlayer();
            // The old coverer loses his role and stops.
            if( aiSearchPlayer != null )
            {
                aiSearchPlayer.SetAITargetPlayer( newBaseMan ); 
            }
            oBaseMan.SetBaseRole( AIBASE_PLAYER_ROLE.eABPR_NONE );
            oBaseMan.InitStopAI();  
            return true; 
        }
        return false;
    }
    //投げる価値があるか
    public bool CalcDefPosition2Throw( AIPlayer catchPlayer, out AIPlayer targetPlayer )
    {
        // Decides where catchPlayer should throw and returns false when he should keep the ball,
        // in which case the scene enters user-control wait. Infielders, the catcher and the
        // pitcher decide by out count. Outfielders use CalcEmptyBase with a relay fallback, and a
        // third out or any other role gives null and false.
        if( m_HDLSceneManager.GetOutCount() < 3 )
        {        
            switch( catchPlayer.GetAIRole() )
            {
            case AIPLAYER_ROLE.eAPR_CATCHER:  
            case AIPLAYER_ROLE.eAPR_PITCHER:  
            case AIPLAYER_ROLE.eAPR_FBMAN: 
            case AIPLAYER_ROLE.eAPR_SBMAN: 
            case AIPLAYER_ROLE.eAPR_TBMAN: 
            case AIPLAYER_ROLE.eAPR_SSMAN: 
                // With two outs and someone running, a throw to first that beats the hitter is
                // chosen outright. Otherwise CalcEmptyBase decides, and with nobody running the
                // fielder keeps the ball.
                if( m_HDLSceneManager.GetOutCount() == 2 )
                {
                    if( m_BaseRunnerManager.IsRunningPlayer() )
                    { 
                        if( m_BaseRunnerManager.IsRunningPlayer( AIATK_PLAYER_ROLE.eAAPR_HITTER ) )
                        {
                            AIPlayer aiHitter = m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_HITTER );
                            float fThrow = Vector3.Distance( m_Base1st.transform.position, catchPlayer.GetGameObject().transform.position );
                            float fRunner = Vector3.Distance( m_Base1st.transform.position, aiHitter.GetGameObject().transform.position );
                            float fThrowSpeed = GlobalData.GetLevelManager().m_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_THROWBALLSPEED );
                            float f100Miter = GlobalData.GetLevelManager().m_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_RUNNERRUN100METERTIME );  
                            float fThrowMottion = GlobalData.GetLevelManager().m_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_FORCEOUTTHROWMOTIONTIME );       
                            float ft0 = fThrow / ( ( fThrowSpeed / 3600.0f) * 1000.0f ) + fThrowMottion;
                            float ft1 = ft0 * ( 100.0f / ( f100Miter ) );   
                            if( ft1 < fRunner )
                            {
                                targetPlayer = m_BasePlayerList[0];
                            }
                            else
                            {
                                targetPlayer = CalcEmptyBase( catchPlayer );
                            }
                        }
                        else
                        {
                            targetPlayer = CalcEmptyBase( catchPlayer );
                        }
                    }
                    else
                    {
                        targetPlayer = catchPlayer;
                        if( m_HDLSceneManager != null )
                        {
                            m_HDLSceneManager.OnEnterUserControlWait();
                        }
                        return false;
                    }
                } 
                else if( m_HDLSceneManager.GetOutCount() == 1 )
                {
                    // With one out, a double play is sought when the hitter is at least 10 units
                    // from first. For each forced runner the throw beats, the cost is the throw
                    // distance plus that base's distance to first, and the cheapest base wins.
                    AIBASE_PLAYER_ROLE aiRole = AIBASE_PLAYER_ROLE.eABPR_NONE;  
                    if( m_BaseRunnerManager.IsRunningPlayer( AIATK_PLAYER_ROLE.eAAPR_HITTER ) )
                    {
                        AIPlayer aiHitter = m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_HITTER );  
                        float fHitter2FBMan = Vector3.Distance( m_Base1st.transform.position, aiHitter.GetGameObject().transform.position );
                        if( fHitter2FBMan >= 10.0f )
                        {
                            float ft1 = float.MaxValue;
                            float fThrowSpeed = GlobalData.GetLevelManager().m_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_THROWBALLSPEED );
                            float f100Miter = GlobalData.GetLevelManager().m_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_RUNNERRUN100METERTIME );  
                            float fThrowMottion = GlobalData.GetLevelManager().m_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_FORCEOUTTHROWMOTIONTIME );       

                            float ft0Temp = 0.0f;
                            float ft1Temp = 0.0f;
                            float fThrow = 0.0f;

                            AIPlayer aiRunner3st = m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER );  
                            if( aiRunner3st != null )
                            {
                                if( aiRunner3st.IsForceOutState() )
                                {
                                    fThrow = Vector3.Distance( m_BaseHome.transform.position, catchPlayer.GetGameObject().transform.position );
                                    fHitter2FBMan = Vector3.Distance( m_BaseHome.transform.position, aiRunner3st.GetGameObject().transform.position );
                                    ft0Temp = fThrow / ( ( fThrowSpeed / 3600.0f) * 1000.0f ) + fThrowMottion;
                                    ft1Temp = ft0Temp * ( 100.0f / ( f100Miter ) );   
                                    if( ft1Temp < fHitter2FBMan )
                                    {
                                        fThrow += Vector3.Distance( m_BaseHome.transform.position, m_Base1st.transform.position );
                                        if( fThrow < ft1 )
                                        {
                                            aiRole = AIBASE_PLAYER_ROLE.eABPR_HOME;              
                                            ft1 = fThrow;
                                        }
                                    }
                                }
                            }

                            aiRunner3st = m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER );  
                            if( aiRunner3st != null )
                            {
                                if( aiRunner3st.IsForceOutState() )
                                {
                                    fThrow = Vector3.Distance( m_Base3st.transform.position, catchPlayer.GetGameObject().transform.position );
                                    fHitter2FBMan = Vector3.Distance( m_Base3st.transform.position, aiRunner3st.GetGameObject().transform.position );
                                    // Third base is considered only when the fielder is within 2
                                    // units of it.
                                    if( fThrow < 2.0f )
                                    {
                                        ft0Temp = fThrow / ( ( fThrowSpeed / 3600.0f) * 1000.0f ) + fThrowMottion;
                                        ft1Temp = ft0Temp * ( 100.0f / ( f100Miter ) );   
                                        if( ft1Temp < fHitter2FBMan )
                                        {
                                            fThrow += Vector3.Distance( m_Base3st.transform.position, m_Base1st.transform.position );
                                            if( fThrow < ft1 )
                                            {
                                                aiRole = AIBASE_PLAYER_ROLE.eABPR_3STBASE;              
                                                ft1 = fThrow;
                                            }
                                        }
                                    }
                                }
                            } 
                            aiRunner3st = m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER );  
                            if( aiRunner3st != null )
                            {
                                if( aiRunner3st.IsForceOutState() )
                                {
                                    fThrow = Vector3.Distance( m_Base2st.transform.position, catchPlayer.GetGameObject().transform.position );
                                    fHitter2FBMan = Vector3.Distance( m_Base2st.transform.position, aiRunner3st.GetGameObject().transform.position );
                                    ft0Temp = fThrow / ( ( fThrowSpeed / 3600.0f) * 1000.0f ) + fThrowMottion;
                                    ft1Temp = ft0Temp * ( 100.0f / ( f100Miter ) );   
                                    if( ft1Temp < fHitter2FBMan )
                                    {
                                        fThrow += Vector3.Distance( m_Base2st.transform.position, m_Base1st.transform.position );
                                        if( fThrow < ft1 )
                                        {
                                            aiRole = AIBASE_PLAYER_ROLE.eABPR_2STBASE;              
                                            ft1 = fThrow;
                                        }
                                    }
                                }
                            }                            
                        }
                    }
                    // With no double-play base found, and with no outs, CalcEmptyBase chooses.
                    if( aiRole == AIBASE_PLAYER_ROLE.eABPR_NONE )
                    {
                        targetPlayer = CalcEmptyBase( catchPlayer );
                    }
                    else
                    {
                        targetPlayer = m_BasePlayerList[(int)aiRole];
                    }
               }
               else
               {
                    targetPlayer = CalcEmptyBase( catchPlayer );
               }
               // A target equal to the fielder means the fielder keeps the ball.
               if( targetPlayer == catchPlayer )
               {
                   if( m_HDLSceneManager != null )
                   {
                       m_HDLSceneManager.OnEnterUserControlWait();
                   }
                   return false;
               }
               return true;   

            // Outfielders take the CalcEmptyBase result. A target beyond the direct-throw limit is
            // swapped for the relay man when one exists, and a null target drops to the false
            // return at the end.
            case AIPLAYER_ROLE.eAPR_LFMAN:  
            case AIPLAYER_ROLE.eAPR_CFMAN:
            case AIPLAYER_ROLE.eAPR_RFMAN:
                targetPlayer = CalcEmptyBase( catchPlayer );   
                if( targetPlayer == null )
                {
                    break;
                }
                float fDistance = Vector3.Distance( catchPlayer.GetGameObject().transform.position, targetPlayer.GetGameObject().transform.position );
                if( fDistance > GlobalData.GetLevelManager().m_AIConstantsData.GetData( AI_CONSTATNTS.eAIC_OUTFIELDERDIRECTTHROWLIMIT ) )
                {
                    if( m_DefRelayMan != null )
                    {
                        targetPlayer = m_DefRelayMan;
                        return true;
                    }
                }
                return true;        
            }
        }
        targetPlayer = null;
        if( m_HDLSceneManager != null )
        {
            m_HDLSceneManager.OnEnterUserControlWait();
        }
        return false;
    }

    /// <summary>
    /// True when the ball would have to travel farther to reach the runner's next base than the
    /// runner's judgment distance, meaning he should go on. Runners leading on a fly, returning to
    /// base, or in a state other than TO_1B, TO_2B or TO_3B are refused. The distance uses the
    /// thrown ball, else the hit ball through the catcher, else the catcher's target position.
    /// </summary>
    public bool IsOverRunCalc( AIPlayer aiRunner, AIPlayer aiCatchPlayer, out AI_BASE_RUNNING nextBase )
    {
        float fCatchPos2BallPos = 0.0f;
        float fBallPos2NextPos = 0.0f;
        float fRunnerDistance = 0.0f;
        nextBase = AI_BASE_RUNNING.eABR_NONE;
        if( aiRunner.IsFlyLead() )
        {
            return false; 
        }
        if( aiRunner.IsBaseReturn() )
        {
            return false;   
        }
        
        Vector3 vNextBasePos = Vector3.zero;
        Vector3 vCatchTargetPos = Vector3.zero;
        aiCatchPlayer.GetCurrAITargetPos( out vCatchTargetPos );
        switch( aiRunner.m_CurrRunningState )
        {
        case AI_BASE_RUNNING.eABR_TO_1B:
            vNextBasePos = m_Base2st.transform.position;
            nextBase = AI_BASE_RUNNING.eABR_TO_2B;
            break;
        case AI_BASE_RUNNING.eABR_TO_2B:
            vNextBasePos = m_Base3st.transform.position;
            nextBase = AI_BASE_RUNNING.eABR_TO_3B;
            break;
        case AI_BASE_RUNNING.eABR_TO_3B:
            vNextBasePos = m_BaseHome.transform.position;
            nextBase = AI_BASE_RUNNING.eABR_TO_HOME;
            break;
        default:
            return false;
        }
        if( GlobalData.g_ThrowBall != null )
        {
            fRunnerDistance = Vector3.Distance( GlobalData.g_ThrowBall.transform.position, vNextBasePos ); 
        }
        else if( GlobalData.g_SMHitBall != null )
        {
            fCatchPos2BallPos = Vector3.Distance( GlobalData.g_SMHitBall.transform.position, vNextBasePos );    
            fBallPos2NextPos  = Vector3.Distance( GlobalData.g_SMHitBall.transform.position, aiCatchPlayer.GetGameObject().transform.position );  
            fRunnerDistance = fBallPos2NextPos + fCatchPos2BallPos;
        }
        else
        {
            fRunnerDistance = Vector3.Distance( vCatchTargetPos, vNextBasePos );
        }

        if( fRunnerDistance > aiRunner.GetRunningJudgmentDistans() )
        {
            return true;    
        }
        return false;
    }
    /// <summary>
    /// Decides whether aiRunner may take another base and which one. In batter play type it follows
    /// the runner's own next-base flag. In pitcher play type runners are walked from the 3rd-runner
    /// slot through DescendRunnerIndex, and bases claimed by runners processed earlier are locked
    /// against him.
    /// </summary>
    public bool IsPossibleNextBaseRun( AIPlayer aiRunner, AIPlayer aiPlayer, out AI_BASE_RUNNING ToRunBase ) 
    {
        ToRunBase = AI_BASE_RUNNING.eABR_NONE;
        if( aiRunner.IsBaseRunner() == false )
        {
            return false;
        }
        if( GetAIBallDeadAdvanceType() == AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_TWO_BASE )
        {
            return false;
        }
        switch( m_HDLSceneManager.m_PlayType )
        {
        case PLAY_SCENE_TYPE.ePST_BATTER:
            if( aiRunner.IsRunNextBase() )
            {
                switch( aiRunner.m_CurrRunningState )
                {
                case AI_BASE_RUNNING.eABR_TO_1B:
                case AI_BASE_RUNNING.eABR_BACK_TO_1B:
                    ToRunBase = AI_BASE_RUNNING.eABR_TO_2B;
                    return true;
                case AI_BASE_RUNNING.eABR_TO_2B:
                case AI_BASE_RUNNING.eABR_BACK_TO_2B:
                    ToRunBase = AI_BASE_RUNNING.eABR_TO_3B;
                    return true;
                case AI_BASE_RUNNING.eABR_TO_3B:
                case AI_BASE_RUNNING.eABR_BACK_TO_3B:
                    ToRunBase = AI_BASE_RUNNING.eABR_TO_HOME;
                    return true;
                }
            }
            break;
        case PLAY_SCENE_TYPE.ePST_PITCHER:
            bool bTargetRunner = false;
            List<AI_BASE_RUNNING> vLockBase = new List<AI_BASE_RUNNING>();
            AI_BASE_RUNNING currBase   = AI_BASE_RUNNING.eABR_NONE;
            // Runners who will not overrun lock their current base unless they are heading home.
            // aiRunner may go only when neither his target nor his own state is locked; otherwise
            // his target is locked too.
            for( int i = (int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER ; i != -1; i = m_BaseRunnerManager.DescendRunnerIndex( i ) )
            {
                currBase = AI_BASE_RUNNING.eABR_NONE;
                AIPlayer runner = m_BaseRunnerManager.GetPlayer( i );
                if( runner != null )
                {
                    if( IsOverRunCalc( runner, aiPlayer, out currBase ) ) 
                    {
                        if( runner != aiRunner )
                        {
                            if( bTargetRunner == false )
                            {
                                if( vLockBase.Contains( currBase ) == false && 
                                    vLockBase.Contains( Utility.GetAsLookBase( currBase ) ) == false )
                                {
                                    vLockBase.Add( currBase );
                                    vLockBase.Add( Utility.GetAsLookBase( currBase ) );
                                }
                            }
                            else
                            {
                                if( runner.m_CurrRunningState == currBase || 
                                    Utility.GetAsLookBase( runner.m_CurrRunningState ) == currBase )
                                {
                                    ToRunBase = currBase;    
                                    return true;
                                }
                                else
                                {
                                    vLockBase.Add( currBase );
                                    vLockBase.Add( Utility.GetAsLookBase( currBase ) );                            
                                }
                            }
                        }
                        else
                        {
                            bTargetRunner = true;
                            if( vLockBase.Contains( currBase ) == false && 
                                vLockBase.Contains( Utility.GetAsLookBase( currBase ) ) == false &&
                                vLockBase.Contains( aiRunner.m_CurrRunningState ) == false &&
                                vLockBase.Contains( Utility.GetAsLookBase( runner.m_CurrRunningState ) ) == false )
                            {
                                ToRunBase = currBase;    
                                return true;
                            }
                            else
                            {
                                vLockBase.Add( currBase );
                                vLockBase.Add( Utility.GetAsLookBase( currBase ) );                            
                            }
                        }
                    }
                    else if( runner.m_CurrRunningState != AI_BASE_RUNNING.eABR_TO_HOME )
                    {
                        vLockBase.Add( runner.m_CurrRunningState );
                        vLockBase.Add( Utility.GetAsLookBase( runner.m_CurrRunningState ) ); 
                    }
                }
            }
            break;
        }
        ToRunBase = AI_BASE_RUNNING.eABR_NONE;
        return false;
    }
    
    /// <summary>
    /// Ball position by priority: while a hit ball exists, the catching player's target; else the
    /// holder's position; else the thrown ball's position; else Vector3.zero.
    /// </summary>
    public Vector3 GetCurrBallPos()
    {
        Vector3 vPos = Vector3.zero;
        if( GlobalData.GetSMHitBall() != null )
        {
            m_CatchingPlayer.GetCurrAITargetPos( out vPos );   
        
        }
        else if( GlobalData.GetAttachedPlayer() != null )
        {
            vPos = GlobalData.GetAttachedPlayer().GetGameObject().transform.position;  
        }
        else if( GlobalData.GetThrowBall2() )
        {
            vPos = GlobalData.GetThrowBall2().transform.position;
        }
        return vPos;
    }
    /// <summary>
    /// Returns the player himself while he is catching, waiting to catch, tagging, or tracing the
    /// ball in fly, middle, ground or follow status. For a thrower it returns his throw target, and
    /// in any other case null.
    /// </summary>
    AIPlayer GetOldCatchPlayer( AIPlayer aiPlayer )
    {
        if( aiPlayer.GetAIType() == GAME_AI_TYPE.eGAT_CATCH )
        {
            return aiPlayer;    
        }
        if( aiPlayer.GetAIType() == GAME_AI_TYPE.eGAT_CATCH_WAIT )
        {
            return aiPlayer;    
        }
        if( aiPlayer.GetAIType() == GAME_AI_TYPE.eGAT_TAG )
        {
            return aiPlayer;
        }
        if( aiPlayer.GetAIType() == GAME_AI_TYPE.eGAT_TRACE )
        {
            if( aiPlayer.GetAIStatus() == AI_STATUS.eAS_FLY_TRACE )
            {
                return aiPlayer;    
            }
            if( aiPlayer.GetAIStatus() == AI_STATUS.eAS_MIDDLE_TRACE )
            {
                return aiPlayer;    
            }
            if( aiPlayer.GetAIStatus() == AI_STATUS.eAS_GROUND_TRACE )
            {
                return aiPlayer;    
            }
            if( aiPlayer.GetAIStatus() == AI_STATUS.eAS_FOLLOW_TRACE )
            {
                return aiPlayer;    
            }
        }
        if( aiPlayer.GetAIType() == GAME_AI_TYPE.eGAT_THROW )
        {
            AIPlayer aiThrowPlayer = aiPlayer.GetThrowToTarget();
            if( aiThrowPlayer != null )
            {
                return aiThrowPlayer;
            }
        }

        return null;    
    }
    public AIPlayer GetBallCatchPlayer()
    {
        return m_CatchingPlayer;
    }
    void AttackerOnHit()
    {
        m_BaseRunnerManager.SetBallStatus();
    }
    /// <summary>
    /// False when the vertical angle exceeds 90 degrees, otherwise true when the horizontal angle
    /// lies strictly between -90 and 90. Example: 45 and 30 give true, and a horizontal 120 gives
    /// false.
    /// </summary>
    bool CheckForwardFoulBall()
    {
        float fLRDegree = GlobalData.GetBallPhysic().GetLRDegree();
        float fLHDegree = GlobalData.GetBallPhysic().GetLHDegree();
        if( fLHDegree > 90.0f )
        {
            return false;   
        }
        if( fLRDegree < 90.0f && fLRDegree > -90.0f )
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Entry point after a hit. It chooses the fielder to chase the ball, sets the ball status,
    /// lays out the rest of the defense for that fielder, then updates umpires and runners. A
    /// middle-fly catcher gives middle fly status, a fly catcher fly status, and the ground
    /// searches ground, foul or bunt-out status.
    /// </summary>
    public void OnHit2( AIPlayer hitPlayer )
    {
        ClearFindElement();
        AIPlayer aiCatchPlayer = null;
        AIPlayer aiDefRelayPlayer = null;
        // The middle-catch search can also report a second fielder, and finding one sets the
        // hustle type to sliding.
        GameRule.FindPossible2MiddleCatchPlayer( m_FindPlayerList, m_FindHPlayerList, m_DefenseTeam.GetDefensePlayer(), out aiCatchPlayer, out aiDefRelayPlayer );
        if( aiDefRelayPlayer != null )
        {
            SetCatchingHustleType( AI_HUSTLE_TYPE.eAHT_SLIDING );
        }
        if( aiCatchPlayer == null )
        {
            ClearFindElement();
            aiCatchPlayer = GameRule.FindPossible2FlyCatchPlayer( m_FindPlayerList, m_DefenseTeam.GetDefensePlayer() );
            if( aiCatchPlayer == null )
            {
                ClearFindElement();
                aiCatchPlayer = GameRule.FindPossible2MiddleCatchGroundBall( m_FindPlayerList, m_DefenseTeam.GetDefensePlayer(), aiDefRelayPlayer ); 
                if( aiCatchPlayer != null )
                {
                    // A middle-ground candidate who fails CalcMidCatchGroundHustle is dropped. He
                    // becomes the hustle fielder with middle-ground type if none was found yet,
                    // and the search goes on to ordinary grounders.
                    if( aiCatchPlayer.CalcMidCatchGroundHustle() == false )
                    {
                        if( aiDefRelayPlayer == null )
                        {
                            aiDefRelayPlayer = aiCatchPlayer;
                            SetCatchingHustleType( AI_HUSTLE_TYPE.eAHT_MIDDLE_GROUND );
                        }
                        aiCatchPlayer = null;
                    }
                }
                if( aiCatchPlayer == null )
                {
                     ClearFindElement();
                     aiCatchPlayer = GameRule.FindPossible2CatchGroundBall( m_FindPlayerList, m_DefenseTeam.GetDefensePlayer(), aiDefRelayPlayer ); 
                     if( aiCatchPlayer == null )
                     {
                        ClearFindElement();
                        // FindNearestPickBall is the last resort. The code after the searches uses
                        // aiCatchPlayer directly, so one of the searches has to return a player.
                        aiCatchPlayer = GameRule.FindNearestPickBall( m_FindPlayerList,  m_DefenseTeam.GetDefensePlayer() );               
                     }
                     // Only the ground-search path checks for a foul; a foul with IsBuntOut gives
                     // bunt-out status.
                     if( GameRule.CheckFoulBall() )
                     {
                         if( m_HDLSceneManager.IsBuntOut() )
                         {
                             SetAIBallStatus( AI_BALL_STATUS.eABS_BUNT_OUT_STATUS );
                         }
                         else
                         {
                             SetAIBallStatus( AI_BALL_STATUS.eABS_FOUL_STATUS );
                         }
                     }
                     else
                     {
                        SetAIBallStatus( AI_BALL_STATUS.eABS_GROUND_STATUS );
                     }
                 }
                 else
                 {
                    SetAIBallStatus( AI_BALL_STATUS.eABS_GROUND_STATUS );
                 }
            }
            else
            {
                SetAIBallStatus( AI_BALL_STATUS.eABS_FLY_STATUS );
            }
        }
        else
        {
            SetAIBallStatus( AI_BALL_STATUS.eABS_MIDDLE_FLY_STATUS );
        }
        
        
        
        // The chaser starts tracing and copies the status, and the catching and hustle players are
        // stored before the formation runs, because the formations read them.
        aiCatchPlayer.InitTraceAIWithMotion();
        aiCatchPlayer.m_AIBallStatus = GetAIBallStatus();
        SetCatchingPlayer( aiCatchPlayer );
        SetCatchingHustlePlayer( aiDefRelayPlayer ); 
        string sLog;
        if( aiDefRelayPlayer != null )
        {
            sLog = " CatchPlayer = " + aiCatchPlayer.GetAIRole().ToString() + ",  HPlayer = " + aiDefRelayPlayer.GetAIRole().ToString() + ", Ball Status = " + GetAIBallStatus();    
            
        }
        else
        {
            sLog = " CatchPlayer = " + aiCatchPlayer.GetAIRole().ToString() + ", Ball Status = " + GetAIBallStatus();    
        }

        switch( aiCatchPlayer.GetAIRole() )
        {
        case AIPLAYER_ROLE.eAPR_CATCHER:
            CATCHERFormation( aiCatchPlayer );
            break;
        case AIPLAYER_ROLE.eAPR_PITCHER:
            PITCHERFormation( aiCatchPlayer );
            break;
        case AIPLAYER_ROLE.eAPR_FBMAN:
            FBMANFormation( aiCatchPlayer );
            break;
        case AIPLAYER_ROLE.eAPR_SBMAN:
            SBMANFormation( aiCatchPlayer );
            break;
        case AIPLAYER_ROLE.eAPR_SSMAN:
            SSMANFormation( aiCatchPlayer );
            break;
        case AIPLAYER_ROLE.eAPR_TBMAN:
            TBMANFormation( aiCatchPlayer );
            break;
        case AIPLAYER_ROLE.eAPR_LFMAN:
            LFMANFormation( aiCatchPlayer );
            break;
        case AIPLAYER_ROLE.eAPR_CFMAN:
            CFMANFormation( aiCatchPlayer );
            break;
        case AIPLAYER_ROLE.eAPR_RFMAN:
            RFMANFormation( aiCatchPlayer );
            break;
        }
        // After the formation, the umpires react, the runners read the ball status, pending steals
        // are cancelled and force states are set.
        m_JudgeManager.OnHit();
        AttackerOnHit();
        hitPlayer.m_AIBallStatus = GetAIBallStatus();
        m_BaseRunnerManager.CancelSelectStealState();
        m_BaseRunnerManager.SetRunnerForceOutState();
    }

    public void OnEnterPitching_RunnerAction()
    {
        m_BaseRunnerManager.OnEnterPitching_RunnerAction();   
    }
    /// <summary>
    /// The umpire's ball motion is skipped in pitcher play type; the defense's wait starts in every
    /// case.
    /// </summary>
    public void OnExitPitching_RunnerAction()
    {
        m_BaseRunnerManager.OnExitPitching_RunnerAction();
        if( m_HDLSceneManager.m_PlayType != PLAY_SCENE_TYPE.ePST_PITCHER )
        {
            m_JudgeManager.JudgeMotionforBase( PLAYER_MOTION_TYPE.ePMT_J_BALL );
        }
        m_DefenseTeam.StartDefenseWait();
    }
    /// <summary>
    /// Advances defense, runners and umpires in that order.
    /// </summary>
    public void Update()
    {
        m_DefenseTeam.Update();
        m_BaseRunnerManager.Update();
        m_JudgeManager.Update();
    }
    public void ChangePitcher( AIPlayer aiPlayer )
    {
        m_DefenseTeam.ChangePitcher( aiPlayer );
    }
    public void CheckSwitchBatter( AIPlayer aiBatter )
    {
        // Only switch hitters are rebuilt. The old object is destroyed (Unity destroys it at the
        // end of the frame) and a new one is built for the same AIPlayer, then placed in the box
        // for his side.
        if( GameRule.IsSwitchHit( aiBatter.GetCardBaseInfo().GetHand() ) )
        {
            //　切り替え
            GameObject.Destroy( aiBatter.GetGameObject() );
            //装備削除
            aiBatter.ClearAllEquip();
            aiBatter.ClearTeamEquip();

            GameRule.BuildAIPlayer( this, aiBatter, aiBatter.GetAIRole(   ), aiBatter.GetTeamManager().GetUniformID() );
            BatterSetBatterPosition( aiBatter );
        }
    }
    public void ChangeBatter( AIPlayer aiPlayer )
    {
        // Swaps the batter in the lineup, then registers the new player in the hitter slot.
        m_AttackTeam.ChangeBatter( aiPlayer );

        m_BaseRunnerManager.ChangePlayer( m_HDLSceneManager.m_PlayType, AIATK_PLAYER_ROLE.eAAPR_HITTER, aiPlayer ); 
    }
    public void ChangeRunner( AIATK_PLAYER_ROLE role, AIPlayer aiPlayer )
    {
        // Does nothing when the slot is empty; otherwise the lineup and the runner slot both
        // receive the new player.
        AIPlayer aiBaseRunner = m_BaseRunnerManager.GetPlayer( role );
        if( aiBaseRunner != null )
        {
            m_AttackTeam.ChangeRunner( aiBaseRunner, aiPlayer );

            m_BaseRunnerManager.ChangePlayer( m_HDLSceneManager.m_PlayType, role, aiPlayer ); 
        }
    }
    public void ChangeDefencePlayer( AIPlayer aiPlayer, AIPlayer newPlayer )
    {
        m_DefenseTeam.ChangeDefencePlayer( aiPlayer, newPlayer );
    }

    public void SwapDefencePlayer( AIPlayer aiPlayer, AIDEF_PLAYER_ROLE2 defRole )
    {
        m_DefenseTeam.SwapDefencePlayer( aiPlayer, defRole );
    }
    /// <summary>
    /// Builds a TeamManager from the given lists and stores it in the slot for teamType, replacing
    /// any team already there.
    /// </summary>
    public void CreateTeam( TEAM_TYPE teamType, uint teamID, uint uniformID, uint[] allPlayerList, uint[] defencePlayerList, uint[] batterList, uint[] subBatterList, uint[]subPitcherList )
    {
        TeamManager tm = new TeamManager();
        tm.SetAIManager( this );
        tm.SetTeamID( teamID );
        tm.SetUniformID( uniformID );
        tm.SetDugOutType( teamType );
        tm.AddPlayer( allPlayerList );
        tm.SetDefensePosition( defencePlayerList );
        tm.SetBatterLineUP( batterList );
        tm.SetSubPitcher( subPitcherList );
        tm.SetSubBatter( subBatterList );
       
        m_TeamManager[(int)teamType] = tm;
    }
    /// <summary>
    /// Same as the other overload, but attaches the simulation team data first.
    /// </summary>
    public void CreateTeam( TEAM_TYPE teamType, uint teamID, uint uniformID, AISimulationTeam teamData, uint[] allPlayerList, uint[] defencePlayerList, uint[] batterList, uint[] subBatterList, uint[]subPitcherList )
    {
        TeamManager tm = new TeamManager();
        tm.SetAIManager( this );
        tm.SetSimulationTeamData( teamData );
        tm.SetTeamID( teamID );
        tm.SetUniformID( uniformID );
        tm.SetDugOutType( teamType );
        tm.AddPlayer( allPlayerList );
        tm.SetDefensePosition( defencePlayerList );
        tm.SetBatterLineUP( batterList );
        tm.SetSubPitcher( subPitcherList );
        tm.SetSubBatter( subBatterList );
       
        m_TeamManager[(int)teamType] = tm;
    }
    public void ApplyShadow( SHADOW_OPTION shOption )
    {
        m_DefenseTeam.ApplyShadow( shOption );
        m_BaseRunnerManager.ApplyShadow( shOption );
        m_JudgeManager.ApplyShadow( shOption );
    }
    /// <summary>
    /// Both teams recalculate their AI stats, away first.
    /// </summary>
    public void UpdateTeamCalcAIStat()
    {
        m_TeamManager[(int)AI_TEAM_TYPE.eATT_AWAY].UpdateTeamCalcAIStat();
        m_TeamManager[(int)AI_TEAM_TYPE.eATT_HOME].UpdateTeamCalcAIStat();
    }
    public void OnDrawGizmos()
    {
        m_DefenseTeam.OnDrawGizmos();
        m_BaseRunnerManager.OnDrawGizmos();
    }
    /// <summary>
    /// Tool path for placing a runner: the order advances, the next lineup player is created in the
    /// given slot and shown on the minimap, the current pitcher is recorded as his on-base pitcher,
    /// and advances are worked out. m_isCalc is then reset on the runner manager.
    /// </summary>
    public void TOOLAddRunner( AIATK_PLAYER_ROLE aiPlayerRole )
    {
        m_AttackTeam.SetNextBatterOrder();
        CreateAtkPlayer( (int)m_AttackTeam.GetBatterNextLineUP(), aiPlayerRole );
        AIPlayer runner = m_BaseRunnerManager.GetPlayer( aiPlayerRole );
        if( runner != null )
        {
            m_HDLSceneManager.AddMinimapPlayer( runner ); 
        }
        runner.m_OnBasePitcher =  GetPitcher();
        AdjustRunnerPos();
        m_BaseRunnerManager.m_isCalc = false;
    }
    public void AddRunner( uint playerUID, AIATK_PLAYER_ROLE aiPlayerRole  )
    {
        // A UID of 0 adds nothing.
        if( playerUID == 0 )
        {
            return;
        }

        int batterOrder = m_AttackTeam.GetBatterCurrLineUP( playerUID );
        CreateAtkPlayer( batterOrder, aiPlayerRole );
        AIPlayer runner = m_BaseRunnerManager.GetPlayer( aiPlayerRole );

        if( runner != null )
        {
            m_HDLSceneManager.AddMinimapPlayer( runner ); 
            runner.ActivePersonalEquip( false );
            // The runner gets the umpire-style shadow unless the ball status is foul.
            if( m_AIBallStatus != AI_BALL_STATUS.eABS_FOUL_STATUS )
            {
                runner.ApplyPJShadow();
            }
        }
        runner.Initialize( this );
        switch( aiPlayerRole )
        {
        case AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER:
            break;
        case AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER:
            break;
        case AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER:
            break;
        }
        AdjustRunnerPos();
    }
   /// <summary>
   /// A single is not recorded during base-on-balls status. The order advances first. When a
   /// preceding runner was forced out, the batter gets only an at-bat; otherwise the hit is
   /// credited to team, batter and pitcher, and the pitcher's strength is adjusted.
   /// </summary>
   public void AddHitSingles()
   {
       if( m_AIBallStatus == AI_BALL_STATUS.eABS_BASE_ON_BALLS_STATUS )
       {
            return;
       }
        SetNextBatterOrder();
        if( m_BattingInfo.m_PrecedenceRunnerForceOut )
        {
            m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterBat();
            BatterLog();
            return;
        }
        GetPitcher().CalcPitcherStrength( PITCHER_ADJ_STRENGTH.ePAS_HIT );
        m_BattingInfo.m_Hitter.m_TeamManager.AddHit();
        m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatter1B();
        GetPitcher().m_AIPlayerData.AddPitcherHit();
        BatterLog();
   }
   /// <summary>
   /// Same pattern as AddHitSingles, for a double.
   /// </summary>
   public void AddHitDoubles()
   {
       if( m_AIBallStatus == AI_BALL_STATUS.eABS_BASE_ON_BALLS_STATUS )
       {
            return;
       }
        SetNextBatterOrder();
        if( m_BattingInfo.m_PrecedenceRunnerForceOut )
        {
            m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterBat();
            BatterLog();
            return;
        }
        GetPitcher().CalcPitcherStrength( PITCHER_ADJ_STRENGTH.ePAS_HIT );
        m_BattingInfo.m_Hitter.m_TeamManager.AddHit();
        m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatter2B();
        GetPitcher().m_AIPlayerData.AddPitcherHit();
        BatterLog();
   }
   /// <summary>
   /// Same pattern as AddHitSingles, for a triple.
   /// </summary>
   public void AddHitTriples()
   {
       if( m_AIBallStatus == AI_BALL_STATUS.eABS_BASE_ON_BALLS_STATUS )
       {
            return;
       }
        SetNextBatterOrder();
        if( m_BattingInfo.m_PrecedenceRunnerForceOut )
        {
            m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterBat();
            BatterLog();
            return;
        }
        GetPitcher().CalcPitcherStrength( PITCHER_ADJ_STRENGTH.ePAS_HIT );
        m_BattingInfo.m_Hitter.m_TeamManager.AddHit();
        m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatter3B();
        GetPitcher().m_AIPlayerData.AddPitcherHit();
        BatterLog();
   }
   /// <summary>
   /// A home run is credited without the base-on-balls or forced-runner checks.
   /// </summary>
   public void AddHitHomerun()
   {
        SetNextBatterOrder();
        GetPitcher().CalcPitcherStrength( PITCHER_ADJ_STRENGTH.ePAS_HOMERUN );
        m_BattingInfo.m_Hitter.m_TeamManager.AddHit();
        m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterHR();
        GetPitcher().m_AIPlayerData.AddPitcherHR();
        BatterLog();
   }
   /// <summary>
   /// Records an at-bat and a sacrifice fly for the batter, and calls AddPitcherSO on the pitcher.
   /// </summary>
   public void AddSacrificeFly()
   {
        SetNextBatterOrder();
   		m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterBat();
        m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterSFly();
        GetPitcher().m_AIPlayerData.AddPitcherSO();
        BatterLog();    
   }
   /// <summary>
   /// Records an at-bat and a sacrifice bunt for the batter, and calls AddPitcherSO on the pitcher.
   /// </summary>
   public void AddSacrificeBunt()
   {
        SetNextBatterOrder();
   		m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterBat();
        m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterSBunt();
        GetPitcher().m_AIPlayerData.AddPitcherSO();
        BatterLog();    
   }
   public void AddBalls()
   {
        SetNextBatterOrder();
        // The mound pitcher is stored as the batter's on-base pitcher, so AddRuns charges him for
        // a later run.
        m_BattingInfo.m_Hitter.m_OnBasePitcher = GetPitcher();
        m_BattingInfo.m_Hitter.m_TeamManager.AddBall();
        m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterBB();
        GetPitcher().m_AIPlayerData.AddPitcherBB();
        BatterLog();
   }
   /// <summary>
   /// Records the strikeout for batter and pitcher and a pitcher out.
   /// </summary>
   public void AddStrikeOut()
   {
        SetNextBatterOrder();
   		m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterSO();
        GetPitcher().m_AIPlayerData.AddPitcherSO();
        GetPitcher().m_AIPlayerData.AddPitcherOut();
        BatterLog();
   }
   public void AddHitterOut()
   {
       // Not recorded during base-on-balls status. A hitter out after reaching a base is credited
       // with the hit of that length plus one runner out.
       if( m_AIBallStatus == AI_BALL_STATUS.eABS_BASE_ON_BALLS_STATUS )
       {
            return;
       }
        switch( m_BattingInfo.m_Hitter.m_HitterPassBase )
        {
        case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
            AddHitSingles();
            AddRunnerOut();     // Hitter will count + 1 
            break;
        case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
            AddHitDoubles();
            AddRunnerOut();     // Hitter will count + 1
            break;
        case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
            AddHitTriples();
            AddRunnerOut();     // Hitter will count + 1
            break;
        // Otherwise an at-bat and a pitcher out are recorded, plus a double play when a preceding
        // runner was also forced out.
        default:
            if( m_BattingInfo.m_PrecedenceRunnerForceOut )
            {
                m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterDoublePlay( GetPitcher().m_AIPlayerData );
            }
            SetNextBatterOrder();
            m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterBat();           
            GetPitcher().m_AIPlayerData.AddPitcherOut();
            BatterLog();
            break;
        }
    }
    /// <summary>
    /// Each runner out counts as one out for the current pitcher.
    /// </summary>
    public void AddRunnerOut()
    {
        GetPitcher().m_AIPlayerData.AddPitcherOut();
    }
   public void AddRBI()
   {
   		m_BattingInfo.m_Hitter.m_AIPlayerData.AddBatterRBI();
   }
   /// <summary>
   /// Credits aiPlayer with an RBI; after a caught fly the hitter's result becomes sacrifice fly.
   /// </summary>
   public void AddRBI( AIPlayer aiPlayer )
   {
   		aiPlayer.m_AIPlayerData.AddBatterRBI();
   		if( m_BattingInfo.m_FlyCatch )
   		{
   		    m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_SACRIFICE_FLY;  
   		}
   }
   /// <summary>
   /// Credits the runner with a run and charges it to the pitcher stored as his on-base pitcher.
   /// The RBI batter is recorded except during steal or runner hold, the runner is stored as the
   /// last to score, and a retouched runner makes the hitter's result sacrifice fly.
   /// </summary>
   public void AddRuns( AIPlayer aiPlayer )
   {
   		aiPlayer.m_AIPlayerData.AddBatterR();
   		aiPlayer.m_OnBasePitcher.m_AIPlayerData.AddPitcherR();
   		if( m_AIBallStatus != AI_BALL_STATUS.eABS_STEAL_STATUS && m_AIBallStatus != AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS )
   		{
   		    m_PitcherInfo.m_currRBIBatter = m_AttackTeam.GetBatter(); 	
   		}
   		m_PitcherInfo.m_currRunRunner = aiPlayer;
   		if( aiPlayer.m_bReTouch == true )
   		{
   		    m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_SACRIFICE_FLY;
   		}
   }
   public void AddPitchingCount()
   {
      GetPitcher().m_AIPlayerData.AddPitchingCount();
   }
   /// <summary>
   /// A steal success counts as both an attempt and a steal.
   /// </summary>
   public void AddStealSuccess( AIPlayer aiPlayer )
   {
      aiPlayer.m_AIPlayerData.AddBatterTrySB();
      aiPlayer.m_AIPlayerData.AddBatterSB();
   }
   /// <summary>
   /// A failed steal counts only the attempt.
   /// </summary>
   public void AddStealFail( AIPlayer aiPlayer )
   {
      aiPlayer.m_AIPlayerData.AddBatterTrySB();
   }
   public void AddRunningOut( AIPlayer aiPlayer )
   {
        aiPlayer.m_AIPlayerData.AddRunningOut();
   }
   /// <summary>
   /// Turns the hitter's result into statistics. Any result first adds a play count, and out-type
   /// results then update the pitcher decisions.
   /// </summary>
   public void CalcHitterRecord()
   {
        if( m_BattingInfo.m_Hitter == null )
        {
            return;
        }
        if( m_BattingInfo.m_Hitter.m_hitResult != AI_HIT_RESULT.eAHR_NONE )
        {
            m_HDLSceneManager.AddPlayCount();
        }
        switch( m_BattingInfo.m_Hitter.m_hitResult )
        {
        case AI_HIT_RESULT.eAHR_SINGLE:
            AddHitSingles();
            break;
        case AI_HIT_RESULT.eAHR_DOUBLE:
            AddHitDoubles();
            break;
        case AI_HIT_RESULT.eAHR_TRIPLE:
            AddHitTriples();
            break;
        case AI_HIT_RESULT.eAHR_HOMERUN:
            AddHitHomerun();
            break;
        case AI_HIT_RESULT.eAHR_BALLS:
            AddBalls();
            break;
        case AI_HIT_RESULT.eAHR_STRIKEOUT:
            AddStrikeOut();
            PitcherStateCheckOutCount();
            break;
        case AI_HIT_RESULT.eAHR_OUT:
            AddHitterOut();
            PitcherStateCheckOutCount();
            break;
        case AI_HIT_RESULT.eAHR_SACRIFICE_FLY:
            AddSacrificeFly();
            PitcherStateCheckOutCount();
            break;
        case AI_HIT_RESULT.eAHR_SACRIFICE_BUNT:
            AddSacrificeBunt();
            PitcherStateCheckOutCount();
            break;
        }
        // Resetting the result means a repeated call adds nothing for the same play.
        m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_NONE;
   }
   public void BatterLog()
   {
   }
   /// <summary>
   /// Updates the win and hold candidates of the defending team. In the top of the inning the home
   /// team is pitching, so nDiff is the home lead; the bottom mirrors this. A pitcher who already
   /// holds the win is left alone.
   /// </summary>
   public void PitcherStateCheckOutCount()
   {
        int nDiff = 0;
        AIPlayer aiStartPitcher = null;
        AIPlayer aiPitcher = m_DefenseTeam.GetPitcher();
        if( m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_TOP )
        {
            nDiff = m_HDLSceneManager.m_HomeTeamPoint - m_HDLSceneManager.m_AwayTeamPoint;
            aiStartPitcher = m_PitcherInfo.m_HomeStartPitcher;
        }
        else if( m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_BOTTOM )
        {
            nDiff = m_HDLSceneManager.m_AwayTeamPoint - m_HDLSceneManager.m_HomeTeamPoint;
            aiStartPitcher = m_PitcherInfo.m_AwayStartPitcher;
        }
        if( m_PitcherInfo.m_WinPitcher == aiPitcher )
        {
            return;
        }
        // A starter qualifies with a lead and at least 15 outs today. A reliever needs a lead and
        // one out: he takes the win from an empty slot or from the other team, or joins the hold
        // list once his outs reach m_HoldConditionOutCount.
        if( aiStartPitcher == aiPitcher )
        {
            if( nDiff > 0 && aiPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.OUTS ) >= 15 )
            {
                m_PitcherInfo.m_WinPitcher = aiPitcher;
            }
        }
        else if( aiPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.OUTS ) >= 1 && nDiff > 0 )
        {
            if( m_PitcherInfo.m_WinPitcher == null )
            {
                m_PitcherInfo.m_WinPitcher = aiPitcher;
            }
            else if(  m_PitcherInfo.m_WinPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTeamID() != aiPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTeamID() )
            {
                m_PitcherInfo.m_WinPitcher = aiPitcher;
            }
            else if( aiPitcher.m_AIPlayerData.m_HoldConditionOutCount > 0 && 
                     aiPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.OUTS ) >= aiPitcher.m_AIPlayerData.m_HoldConditionOutCount && 
                     m_PitcherInfo.m_HoldPitcher.IndexOf( aiPitcher ) == -1 )
            {
                m_PitcherInfo.m_HoldPitcher.Add( aiPitcher );
            }
        }
    }
    /// <summary>
    /// Re-evaluates pitcher decisions from the score. A tie clears the win and lose pitchers and
    /// the winning-hit batter. It charges a blown save to the scoring runner's on-base pitcher if
    /// he had a hold condition, and removes him and the current pitcher from the hold list.
    /// </summary>
    public void PitcherStateCheckScore()
    {
        if( m_HDLSceneManager.m_HomeTeamPoint == m_HDLSceneManager.m_AwayTeamPoint )
        {
            m_PitcherInfo.m_WinPitcher = null;
            m_PitcherInfo.m_LosePitcher = null;
            if( m_PitcherInfo.m_currRunRunner.m_OnBasePitcher != null )
            {
                if( m_PitcherInfo.m_currRunRunner.m_OnBasePitcher.m_AIPlayerData.m_HoldConditionOutCount > 0 )
                {
                    m_PitcherInfo.m_currRunRunner.m_OnBasePitcher.m_AIPlayerData.AddPitchingBS();
                }
                m_PitcherInfo.m_HoldPitcher.Remove( m_PitcherInfo.m_currRunRunner.m_OnBasePitcher );
                m_PitcherInfo.m_HoldPitcher.Remove( GetPitcher() );
            }
            m_WinningHitBatter = null;
            return;
        }
        int nDiff = 0;
        AIPlayer aiStartPitcher = null;
        AIPlayer aiPitcher = null; 
        // Otherwise the batting side is examined: in the top the away team bats, so nDiff is the
        // away lead and the away pitcher and starter are used.
        if( m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_TOP )
        {
            nDiff = m_HDLSceneManager.m_AwayTeamPoint - m_HDLSceneManager.m_HomeTeamPoint;
            aiStartPitcher = m_PitcherInfo.m_AwayStartPitcher;
            aiPitcher = m_TeamManager[(int)AI_TEAM_TYPE.eATT_AWAY].GetPitcher();      
        }
        else if( m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_BOTTOM )
        {
            nDiff = m_HDLSceneManager.m_HomeTeamPoint - m_HDLSceneManager.m_AwayTeamPoint;
            aiStartPitcher = m_PitcherInfo.m_HomeStartPitcher;
            aiPitcher = m_TeamManager[(int)AI_TEAM_TYPE.eATT_HOME].GetPitcher();
        }
        // A lead for the batting side makes the scoring runner's on-base pitcher the loser, and
        // the first recorded RBI batter becomes the winning-hit batter.
        if( nDiff > 0 )
        {
            SetLosePitcher( m_PitcherInfo.m_currRunRunner.m_OnBasePitcher );
        }
        if( m_WinningHitBatter == null && m_PitcherInfo.m_currRBIBatter != null )
        {
            m_WinningHitBatter = m_PitcherInfo.m_currRBIBatter; 
        }
        if( m_PitcherInfo.m_WinPitcher == aiPitcher )
        {
            return;
        }
        // The win and hold tests are the same as in PitcherStateCheckOutCount, applied to the
        // batting side's pitcher.
        if( aiStartPitcher == aiPitcher )
        {
            if( nDiff > 0 && aiPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.OUTS ) >= 15 )
            {
                m_PitcherInfo.m_WinPitcher = aiPitcher;
            }
        }
        else if( aiPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.OUTS ) >= 1 && nDiff > 0 )
        {
            if( m_PitcherInfo.m_WinPitcher == null )
            {
                m_PitcherInfo.m_WinPitcher = aiPitcher;
            }
            else if(  m_PitcherInfo.m_WinPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTeamID() != aiPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTeamID() )
            {
                m_PitcherInfo.m_WinPitcher = aiPitcher;
            }
            else if( aiPitcher.m_AIPlayerData.m_HoldConditionOutCount > 0 && 
                     aiPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.OUTS ) >= aiPitcher.m_AIPlayerData.m_HoldConditionOutCount && 
                     m_PitcherInfo.m_HoldPitcher.IndexOf( aiPitcher ) == -1 )
            {
                m_PitcherInfo.m_HoldPitcher.Add( aiPitcher );
            }
        }
    } 
    /// <summary>
    /// A null pitcher is ignored. The lose slot is filled when empty and replaced only by a pitcher
    /// of the other team. Example: a home pitcher already charged stays the loser when a teammate
    /// gives up the next run.
    /// </summary>
    public void SetLosePitcher( AIPlayer runPitcher )
    {
        if( runPitcher == null )
        {
            return;
        }
        if( m_PitcherInfo.m_LosePitcher == null )
        {
            m_PitcherInfo.m_LosePitcher =  runPitcher;
        }
        else if( m_PitcherInfo.m_LosePitcher.m_AIPlayerData.GetPlayerCardInfo().GetTeamID() != runPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTeamID() )
        {
            m_PitcherInfo.m_LosePitcher = runPitcher;
        }
    }
    public void InitializeJudgeMotion( PLAYER_MOTION_TYPE ePMType ) 
    {
        m_JudgeManager.JudgeMotionforAll( ePMType );
    }
    public void ActiveNameCard( bool bActive )
    {
        m_AttackTeam.ActiveNameCard( bActive );
        m_DefenseTeam.ActiveNameCard( bActive );
    }
    public void ClearAttrText()
    {
        m_AttackTeam.ClearAttrText2Attack();
        m_DefenseTeam.ClearAttrText2Defense();
    }
    public void RepositionHomeJudge()
    {
        m_JudgeManager.RepositionHomeJudge();
    }
    public void ActiveHomeInCamera( AIPlayer aiPlayer )
    {
        m_HDLSceneManager.ActiveHomeInCamera( aiPlayer ); 
    }
    public void CheckActiveBroadCastCamera( AIPlayer aiPlayer )
    {
        m_HDLSceneManager.CheckActiveBroadCastCamera( aiPlayer );
    }
    /// <summary>
    /// Stores the hold threshold on the current pitcher.
    /// </summary>
    public void CheckHoldCondition( int homeTeamScore, int awayTeamScore )
    {
        GetPitcher().m_AIPlayerData.m_HoldConditionOutCount = GetHoldConditionOutCount( homeTeamScore, awayTeamScore );
    }
    /// <summary>
    /// Out count a pitcher needs for a hold, from the defending lead: 0 without a lead, 1 if the
    /// lead is at most runners plus 2, 3 if the lead is at most 3, and 9 otherwise. Examples: a
    /// 3-run lead with two runners gives 1, with none gives 3, and a 5-run lead with none gives 9.
    /// </summary>
    public int GetHoldConditionOutCount( int homeTeamScore, int awayTeamScore )
    {
        int nDiff = 0;
        switch( m_HDLSceneManager.m_InningType )
        {
        case INNING_TYPE.eIT_BOTTOM:
            nDiff = awayTeamScore - homeTeamScore;
            break;
        case INNING_TYPE.eIT_TOP:
            nDiff = homeTeamScore - awayTeamScore;
            break;
        }
        if( nDiff > 0 )
        {
            if( m_BaseRunnerManager.GetBaseRunnerCount() + 2 >= nDiff )
            {
                return 1;
            }
            else if( nDiff <= 3 )
            {
                return 3;
            }
            else
            {
                return 9;
            }
        }
        return 0;
    }
}
