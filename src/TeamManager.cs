/*
 * Manages one side's players in a baseball simulation and arranges them into a batting order, nine
 * field slots and two six-slot benches. AddPlayer and UC_AddPlayer create each AIPlayer into
 * m_PlayerList. The lineup and bench setters then fill their arrays by ID lookup in that
 * dictionary, so every slot refers to an object the dictionary holds, and players must be added
 * before they are placed. SetAIManager and SetUniformID must come before any build call, because
 * every build and Initialize uses those two values. Substitutions rebuild the incoming player for
 * the outgoing player's role and destroy the outgoing GameObject. They then rewrite the batting
 * and field slots, while positions come from formation data keyed by the current shift ID.
 */
using UnityEngine;
using System.Collections.Generic;

public class TeamManager
{
  /// <summary>
  /// Compared with the local team's UID in UpdateTeamCalcAIStat to decide whether stats are
  /// recalculated.
  /// </summary>
  private uint m_TeamID;
  /// <summary>
  /// Passed to every GameRule create and build call, so all of this team's players share one
  /// uniform.
  /// </summary>
  private uint m_UniformID;
  /// <summary>
  /// Owns every player object, keyed by card ID (AddPlayer) or by the given player UID
  /// (UC_AddPlayer); the lineup and bench arrays only hold references into it.
  /// </summary>
  private Dictionary<uint, AIPlayer> m_PlayerList;
  // 좌완전문요원, 우완전문요원, 필승 왼손 계투, 필승 오른손계투, 마무리, 롱릴리프
  private AIPlayer[] m_SubPitcherList; // 최대 6명 인원..
  // 대타 1~ 5
  private AIPlayer[] m_SubBatterList; // 최대 6명 인원..
  /// <summary>
  /// Batting order of nine references, indexed by BATTER_LINEUP; a player can sit here and in
  /// m_DefenderLineUpList at the same time.
  /// </summary>
  private AIPlayer[] m_BatterLineUpList;

  /// <summary>
  /// Indexed by AIDEF_PLAYER_ROLE2; some methods also index it with AIPLAYER_ROLE values, so the
  /// code treats the two enums as sharing slot numbers.
  /// </summary>
  private AIPlayer[] m_DefenderLineUpList; // 투수, 포수, 1루, 2루, 3루, 유격, 좌익, 중견, 우익

  /// <summary>
  /// Index of the batter now up; SetNextBatterOrder advances it and wraps it back to the first
  /// slot.
  /// </summary>
  private BATTER_LINEUP m_BatterCurrLineUP;
  /// <summary>
  /// Stays null until SetAIManager is called; every build, Initialize and base or dugout lookup
  /// goes through it.
  /// </summary>
  private AIPlayerManager m_AIManager = null;
  /// <summary>
  /// False means this team is fielding; CloseInning, InitializeInning and InitializeTurn act only
  /// in that case.
  /// </summary>
  private bool m_bAttack;
  /// <summary>
  /// Picks which dugout SetDefencePullOut sends the fielders to.
  /// </summary>
  private TEAM_TYPE m_DugOutType;

  private AISimulationTeam m_AITeam;
  /// <summary>
  /// The batter last built by BatterLineUp; it stays null until that first finds a match.
  /// </summary>
  private AIPlayer m_PlayerBatter = null;

  /// <summary>
  /// Formation ID used for every field position lookup; ChangeDefenseShift replaces it.
  /// </summary>
  private uint m_DefenseShiftID = 400001;
  
  public TeamManager()
  {
    m_PlayerList = new Dictionary<uint, AIPlayer>();
    // Fixed six-slot arrays: the bench setters write input index i straight into slot i.
    m_SubPitcherList = new AIPlayer[6];
    m_SubBatterList = new AIPlayer[6];
    m_DefenderLineUpList = new AIPlayer[9];
    m_BatterLineUpList = new AIPlayer[9];

    // A default team that SetSimulationTeamData is expected to replace before players are added.
    m_AITeam = new AISimulationTeam();
  }
  
  ~TeamManager()
  {
  }
  
  /// <summary>
  /// Stores the reference itself, so later score and lineup edits made through this class change
  /// the caller's object.
  /// </summary>
  public void SetSimulationTeamData( AISimulationTeam data )
  {
    m_AITeam = data;
  }

  public AISimulationTeam GetSimulationTeamData()
  { 
    return m_AITeam;
  }

  public void SetTeamID( uint teamUID )
  {
    m_TeamID = teamUID;
  }

  public uint GetTeamID()
  {
    return m_TeamID;
  }
  
  public void SetUniformID( uint uniformID )
  {
    m_UniformID = uniformID;
  }

  public uint GetUniformID()
  {
    return m_UniformID;
  }
  
	public void SetDugOutType( TEAM_TYPE teamType )
	{
		m_DugOutType = teamType;
	}

	public TEAM_TYPE GetDugOutType()
	{
		return m_DugOutType;
	}

  public void SetAIManager( AIPlayerManager aiManager )
  {
    m_AIManager = aiManager;
  }

  public void SetAttackTeam( bool bAttack )
  {
    m_bAttack = bAttack;
  }

  public uint GetDefenseShiftID()
  {
    return m_DefenseShiftID;
  }

  /// <summary>
  /// Looks up the card in the simulation team, builds an AIPlayer for this uniform and registers it
  /// under the card's own card ID. A duplicate ID only logs and leaves the existing entry in place.
  /// m_AIPlayerData and the team link are set before ApplyDynamicState runs.
  /// </summary>
  public void AddPlayer( uint cardID )
  {
    AISimulationPlayer aiPlayerDataOrg = m_AITeam.GetPlayer( cardID );

    AIPlayer aiPlayer = GameRule.CreateAIPlayer( m_UniformID, aiPlayerDataOrg.GetPlayerCardInfo(), aiPlayerDataOrg.GetPlayerCardBaseInfo() );
    
    if (m_PlayerList.ContainsKey(aiPlayerDataOrg.GetPlayerCardInfo().GetCardID()) == true)
    {
      Debug.LogError("AddPlayer ContainsKey Error!! CID = " + cardID);
      return;
    }

    m_PlayerList.Add( aiPlayerDataOrg.GetPlayerCardInfo().GetCardID(), aiPlayer );
    aiPlayer.m_AIPlayerData = aiPlayerDataOrg;

    aiPlayer.SetTeamManager( this );
		aiPlayer.ApplyDynamicState();
  }

  /// <summary>
  /// Same registration from a simulation player already in hand; the duplicate check here runs
  /// before any AIPlayer is created.
  /// </summary>
  public void AddPlayer( AISimulationPlayer aiPlayerData )
  {
    if( m_PlayerList.ContainsKey( aiPlayerData.GetPlayerCardInfo().GetCardID() ) == true )
    {
      Debug.LogError("AddPlayer ContainsKey Error!! SimulationPlayer = " + aiPlayerData.GetPlayerCardInfo().GetCardID());
      return;
    }

    AIPlayer aiPlayer = GameRule.CreateAIPlayer(m_UniformID, aiPlayerData.GetPlayerCardInfo(), aiPlayerData.GetPlayerCardBaseInfo());
    
		m_PlayerList.Add( aiPlayerData.GetPlayerCardInfo().GetCardID(), aiPlayer );

		aiPlayer.SetTeamManager(this);
		aiPlayer.ApplyDynamicState();

    aiPlayer.m_AIPlayerData = aiPlayerData;
  }

  /// <summary>
  /// Returns null when the ID is not registered, because TryGetValue assigns the default on a miss.
  /// </summary>
  public AIPlayer GetPlayer( uint UID )
  {
    AIPlayer aiPlayer = null;
    m_PlayerList.TryGetValue( UID, out aiPlayer );
    return aiPlayer;
  }

  /// <summary>
  /// Builds a player from a freshly initialized base-info record for itemUID and keys it by
  /// playerUID rather than a card ID. A duplicate playerUID only logs and returns.
  /// </summary>
  public void UC_AddPlayer(uint playerUID, uint itemUID)
  {		
    BPlayerCardBaseInfo playerCardAccount = new BPlayerCardBaseInfo();
		playerCardAccount.initialize(itemUID);

		if (m_PlayerList.ContainsKey(playerUID) == true)
		{
			Debug.LogError("AddPlayer ContainsKey Error!! UC_AddPlayer = " + playerUID);
			return;
		}

		AIPlayer aiPlayer = GameRule.CreateAIPlayer(m_UniformID, playerCardAccount);
		
		m_PlayerList.Add(playerUID, aiPlayer);
		aiPlayer.SetPlayerID(playerUID);

		aiPlayer.SetTeamManager(this);
		aiPlayer.ApplyDynamicState();
	}

  /// <summary>
  /// Finds the lineup slot whose player ID matches batterUID, builds that player as hitter and
  /// caches it in m_PlayerBatter. A repeat call for the cached batter does nothing. A different
  /// batter first has the previous one cleared.
  /// </summary>
  public void BatterLineUp( uint batterUID )
  {
    if( m_PlayerBatter == null )
    {
      for( int idex = 0; idex < m_BatterLineUpList.Length; idex++ )
      {
        if( m_BatterLineUpList[idex].GetPlayerID() == batterUID )
        {
          m_PlayerBatter = CreateBatterAndEquip( idex );
          return;
        }
      }
    }
    else if( m_PlayerBatter.GetPlayerID() != batterUID )
    {
      m_PlayerBatter.Clear();

      for( int idex = 0; idex < m_BatterLineUpList.Length; idex++ )
      {
        if( m_BatterLineUpList[idex].GetPlayerID() == batterUID )
        {
          m_PlayerBatter = CreateBatterAndEquip( idex );
          return;
        }
      }
    }
  }

  // 필드 윈도우에서 교체 팀만 사용 : 최적의 Lineup을 구할 필요는 없다 ...
  public void ReLocatePlayerLineup()
  {
    // 투수
    for( int idex = 0; idex < m_SubPitcherList.Length; idex++)
    {
      // A card ID of zero is treated as "no pitcher", so the sub list is searched only for a real
      // ID.
      if( m_AITeam.m_Pitcher.GetPlayerCardInfo().GetCardID() > 0 && 
        m_SubPitcherList[idex] != null && 
        m_AITeam.m_Pitcher.GetPlayerCardInfo().GetCardID() == m_SubPitcherList[idex].GetCardID() )
      {
        // TryGetValue writes straight into the pitcher slot, so a failed lookup leaves that slot
        // null as well as logging.
        if (m_PlayerList.TryGetValue(m_AITeam.m_Pitcher.GetPlayerCardInfo().GetCardID(), out m_DefenderLineUpList[(int)AIDEF_PLAYER_ROLE2.eADPR_PITCHER]) == false)
        {
          Debug.LogError(" Can not Find Player...... : " + m_AITeam.m_Pitcher.GetPlayerCardInfo().GetCardID());
        }
        break;
      }
    }

    for( int index = 0; index < (int)BATTER_LINEUP.eBL_MAX; index++ )
    {
      // Only slots whose card differs from the simulation team's batting order are touched. The
      // replacement must come from the bench, and the displaced starter is put back into that
      // bench slot by the swap.
      if( m_BatterLineUpList[index].GetCardID() != m_AITeam.m_BatterLineup[index].GetPlayerCardInfo().GetCardID() )
      {
        for(int idex = 0; idex < m_SubBatterList.Length; idex++ )
        {
          // A null entry in m_SubBatterList is skipped here, because SetSubBatter leaves slots empty
          // for zero IDs.
          if( m_SubBatterList[idex] != null && m_SubBatterList[idex].GetCardID() == m_AITeam.m_BatterLineup[index].GetPlayerCardInfo().GetCardID() )
          {
            AIPlayer tempPlayer = m_BatterLineUpList[index];
              
            m_BatterLineUpList[index] = m_SubBatterList[idex];
            m_SubBatterList[idex] = tempPlayer;
            
            // The incoming batter takes the field slot of its current game position; a role of
            // eAPR_NONE means no field slot is updated.
            AIPLAYER_ROLE role = Utility.ConvertAIPlayerRole( (BPLAYER_DEF_POSITION)m_AITeam.m_BatterLineup[index].GetPlayerCardInfo().GetCurrGameDefensePosition() );
              
            if( role != AIPLAYER_ROLE.eAPR_NONE )
            {
              m_DefenderLineUpList[(int)role] = m_BatterLineUpList[index];
            }
            break;
          }
        }
      }
    }
  }
	
  /// <summary>
  /// Does nothing when the candidate is null or already pitching. Otherwise the new pitcher is
  /// built and placed at the formation's pitcher spot before the old pitcher's GameObject is
  /// destroyed and the slot is overwritten. The old AIPlayer stays in m_PlayerList.
  /// </summary>
  public void ChangePitcher(AIPlayer aiPlayer)
  {
    if( aiPlayer != null && aiPlayer.GetCardID() != m_DefenderLineUpList[(int)AIDEF_PLAYER_ROLE2.eADPR_PITCHER].GetCardID() )
    {
      FormationData formationData = GetFormationData(m_DefenseShiftID);

      aiPlayer.SetAIRole(AIPLAYER_ROLE.eAPR_PITCHER);

      GameRule.BuildAIPlayer(m_AIManager, aiPlayer, AIPLAYER_ROLE.eAPR_PITCHER, GetUniformID());
      aiPlayer.Initialize(m_AIManager);
      aiPlayer.SetPosition(formationData.GetPosition(AIDEF_PLAYER_ROLE2.eADPR_PITCHER));
      SetDefBasicMotion(aiPlayer);
      aiPlayer.ApplyPJShadow();
      aiPlayer.SetChange(true);

      GameObject.Destroy( m_DefenderLineUpList[(int)AIDEF_PLAYER_ROLE2.eADPR_PITCHER].GetGameObject() );
      m_DefenderLineUpList[(int)AIDEF_PLAYER_ROLE2.eADPR_PITCHER] = null;
      m_DefenderLineUpList[(int)AIDEF_PLAYER_ROLE2.eADPR_PITCHER] = aiPlayer;
    }
  }

	/// <summary>
	/// Looks for the field slot holding aiPlayer by reference. If newPlayer has a different card,
	/// it is built with that slot's role and placed there, and it also takes aiPlayer's batting
	/// slot. If aiPlayer holds no field slot, only the batting slot is replaced and newPlayer is
	/// not built. In both cases aiPlayer is expected to hold a batting slot.
	/// </summary>
	public void ChangeDefencePlayer( AIPlayer aiPlayer, AIPlayer newPlayer )
	{
		if( newPlayer != null )
		{
			int BatterCurrLineUP = 0;

			for (int Index = 0; Index < (int)AIDEF_PLAYER_ROLE2.eADPR_MAX; Index++)
			{
				if (m_DefenderLineUpList[Index] == aiPlayer && newPlayer.GetCardID() != m_DefenderLineUpList[Index].GetCardID())
				{					
					FormationData formationData = GetFormationData(m_DefenseShiftID);

					AIPLAYER_ROLE aiRole = m_DefenderLineUpList[Index].GetAIRole();

					newPlayer.SetAIRole(aiRole);
					
					GameRule.BuildAIPlayer(m_AIManager, newPlayer, aiRole, GetUniformID());
					newPlayer.Initialize(m_AIManager);
					newPlayer.SetPosition(formationData.GetPosition((AIDEF_PLAYER_ROLE2)Index));
					SetDefBasicMotion(newPlayer);
					newPlayer.ApplyPJShadow();
					newPlayer.SetChange(true);
					
					// The role is read from the slot before the slot is overwritten, and the
					// batting index is looked up before the old object is replaced, because both
					// searches compare against the outgoing reference.
					BatterCurrLineUP = GetBatterCurrLineUP(aiPlayer);
					GameObject.Destroy( m_BatterLineUpList[BatterCurrLineUP].GetGameObject() );

					m_BatterLineUpList[ BatterCurrLineUP ] = newPlayer;
					m_DefenderLineUpList[ Index ] = null;
					m_DefenderLineUpList[ Index ] = newPlayer;
					
					return;
				}
			}

			BatterCurrLineUP = GetBatterCurrLineUP(aiPlayer);
			GameObject.Destroy( m_BatterLineUpList[BatterCurrLineUP].GetGameObject() );
					
			m_BatterLineUpList[ BatterCurrLineUP ] = newPlayer;
		}
	}

	/// <summary>
	/// Swaps two lineup members' field duties. With changePos set, the partner is whoever holds
	/// that field slot. With eADPR_NONE, the partner is the first batter whose current game
	/// position is eBPDP_NONE. Both players are expected to hold batting slots, because their
	/// simulation records are found through GetBatterCurrLineUP.
	/// </summary>
	public void SwapDefencePlayer( AIPlayer aiPlayer, AIDEF_PLAYER_ROLE2 changePos )
	{
		if (aiPlayer != null)
		{
			AIDEF_PLAYER_ROLE2 currPos = AIDEF_PLAYER_ROLE2.eADPR_NONE;
			
			for (int Index = 0; Index < (int)AIDEF_PLAYER_ROLE2.eADPR_MAX; Index++)
			{				
				if (m_DefenderLineUpList[Index] == aiPlayer)
				{
					currPos = (AIDEF_PLAYER_ROLE2)Index;
					break;
				}
			}

			FormationData formationData = GetFormationData(m_DefenseShiftID);

			AIPlayer changePlayer = null;
			if (changePos == AIDEF_PLAYER_ROLE2.eADPR_NONE)
			{
				// Fallback partner: the first batter with no defensive position, for example a
				// designated hitter at slot 4, who then moves into aiPlayer's field slot.
				for (BATTER_LINEUP lineUP = BATTER_LINEUP.eBL_NUM_1; lineUP < BATTER_LINEUP.eBL_MAX; lineUP++)
				{
					if (m_BatterLineUpList[(int)lineUP] != null && m_BatterLineUpList[(int)lineUP].m_AIPlayerData.GetPlayerCardInfo().GetCurrGameDefensePosition() == (int)BPLAYER_DEF_POSITION.eBPDP_NONE)
					{
						changePlayer = m_BatterLineUpList[(int)lineUP];
						break;
					}
				}
			}
			else
			{
				changePlayer = m_DefenderLineUpList[(int)changePos];
			}

			int batterSWLineUP = GetBatterCurrLineUP(changePlayer);

			AISimulationPlayer checkPlayer = m_AITeam.m_BatterLineup[batterSWLineUP];

			// The partner's position code and coordinates are saved first, because the next two
			// statements overwrite them with aiPlayer's values.
			int changeDefensePosition = checkPlayer.GetPlayerCardInfo().GetCurrGameDefensePosition();
			Vector3 changeDefenseCoordinate = checkPlayer.m_DefensePosition;

			int batterLineUP = GetBatterCurrLineUP(aiPlayer);

			m_AITeam.m_BatterLineup[batterSWLineUP].GetPlayerCardInfo().SetCurrGameDefensePosition(m_AITeam.m_BatterLineup[batterLineUP].GetPlayerCardInfo().GetCurrGameDefensePosition());
			m_AITeam.m_BatterLineup[batterSWLineUP].m_DefensePosition = m_AITeam.m_BatterLineup[batterLineUP].m_DefensePosition;

			m_AITeam.m_BatterLineup[batterLineUP].GetPlayerCardInfo().SetCurrGameDefensePosition(changeDefensePosition);
			m_AITeam.m_BatterLineup[batterLineUP].m_DefensePosition = changeDefenseCoordinate;

			// Both old GameObjects are destroyed before either player is rebuilt; the slots still
			// hold the old references, so their roles can be read next.
			if (currPos != AIDEF_PLAYER_ROLE2.eADPR_NONE)
			{
				GameObject.Destroy( m_DefenderLineUpList[(int)currPos].GetGameObject() );
			}

			if (changePos != AIDEF_PLAYER_ROLE2.eADPR_NONE)
			{
				GameObject.Destroy( m_DefenderLineUpList[(int)changePos].GetGameObject() );
			}

			if (currPos != AIDEF_PLAYER_ROLE2.eADPR_NONE)
			{
				// The partner takes aiPlayer's old role and spot. When changePos is eADPR_NONE,
				// aiPlayer is not rebuilt and ends with no field slot.
				AIPLAYER_ROLE aiRole = m_DefenderLineUpList[(int)currPos].GetAIRole();

				GameRule.BuildAIPlayer(m_AIManager, changePlayer, aiRole, GetUniformID());

				changePlayer.SetPosition(formationData.GetPosition(currPos));
			}

			if (changePos != AIDEF_PLAYER_ROLE2.eADPR_NONE)
			{
				AIPLAYER_ROLE aiRole = m_DefenderLineUpList[(int)changePos].GetAIRole();

				GameRule.BuildAIPlayer(m_AIManager, aiPlayer, aiRole, GetUniformID());

				aiPlayer.SetPosition(formationData.GetPosition(changePos));
			}

			// Slot writes come last so that the role reads above still see the old occupants;
			// CalcAIStat then refreshes stats for the new assignment.
			if (currPos != AIDEF_PLAYER_ROLE2.eADPR_NONE)
			{
				m_DefenderLineUpList[(int)currPos] = changePlayer;
				m_DefenderLineUpList[(int)currPos].CalcAIStat();
			}

			if (changePos != AIDEF_PLAYER_ROLE2.eADPR_NONE)
			{
				m_DefenderLineUpList[(int)changePos] = aiPlayer;
				m_DefenderLineUpList[(int)changePos].CalcAIStat();
			}
		}
	}

	/// <summary>
	/// Replaces the current hitter held by m_AIManager when the new card differs. The pinch hitter
	/// takes the hitter's role and batting slot, and also any field slot the old hitter held, so
	/// the substitute stays in the game on defence.
	/// </summary>
	public void ChangeBatter( AIPlayer aiPlayer)
	{
		if( aiPlayer != null && aiPlayer.GetCardID() != m_AIManager.GetHitter().GetCardID())
		{
			aiPlayer.SetAIRole( m_AIManager.GetHitter().GetAIRole() );

			GameRule.BuildAIPlayer(m_AIManager, aiPlayer, m_AIManager.GetHitter().GetAIRole(), GetUniformID());
			aiPlayer.Initialize(m_AIManager);

			aiPlayer.ApplyRTPJShadow();
			aiPlayer.SetChange(true);

			int BatterCurrLineUP = GetBatterCurrLineUP(m_AIManager.GetHitter());
			GameObject.Destroy( m_BatterLineUpList[BatterCurrLineUP].GetGameObject() );

			m_BatterLineUpList[ BatterCurrLineUP ] = aiPlayer;

			for (int index = 0; index < (int)AIDEF_PLAYER_ROLE2.eADPR_MAX; index++ )
			{
				if ( m_DefenderLineUpList[index] == m_AIManager.GetHitter())
				{
					m_DefenderLineUpList[index] = null;
					m_DefenderLineUpList[index] = aiPlayer;
					break;
				}
			}
		}
	}

	/// <summary>
	/// Matches the runner by card ID in the batting order. The substitute takes that slot's role
	/// and is placed on the base that the role names; any other role leaves its position unchanged.
	/// </summary>
	public void ChangeRunner( AIPlayer aiPlayer, AIPlayer newPlayer )
	{		
		if( newPlayer != null )
		{
			for( int index = 0; index < (int)BATTER_LINEUP.eBL_MAX; index++ )
			{
        if (aiPlayer.GetCardID() == m_BatterLineUpList[index].GetCardID())
				{
					AIPLAYER_ROLE aiPlayerRole = m_BatterLineUpList[index].GetAIRole();

          newPlayer.SetAIRole( m_BatterLineUpList[index].GetAIRole() );
					
					GameRule.BuildAIPlayer(m_AIManager, newPlayer, m_BatterLineUpList[index].GetAIRole(), GetUniformID() );

          switch( aiPlayerRole )
          {
            case AIPLAYER_ROLE.eAPR_1ST_RUNNER:
              newPlayer.SetPosition( m_AIManager.m_Base1st.transform.position );
            break;
            case AIPLAYER_ROLE.eAPR_2ST_RUNNER:
              newPlayer.SetPosition( m_AIManager.m_Base2st.transform.position );
            break;
            case AIPLAYER_ROLE.eAPR_3ST_RUNNER:
              newPlayer.SetPosition( m_AIManager.m_Base3st.transform.position );
            break;
          }

          // Copies the pitcher the runner reached base against to the substitute.
          newPlayer.m_OnBasePitcher = aiPlayer.m_OnBasePitcher;

					newPlayer.Initialize(m_AIManager);
					newPlayer.ApplyRTPJShadow();
					newPlayer.SetChange(true);

					// The field slot is updated before the batting slot is overwritten, because
					// the search compares against the outgoing reference.
					for (int defIndex = 0; defIndex < (int)AIDEF_PLAYER_ROLE2.eADPR_MAX; defIndex++ )
					{
						if ( m_DefenderLineUpList[defIndex] ==  m_BatterLineUpList[index])
						{
							m_DefenderLineUpList[defIndex] = null;
							m_DefenderLineUpList[defIndex] = newPlayer;
							break;
						}
					}

					GameObject.Destroy( m_BatterLineUpList[index].GetGameObject() );
					m_BatterLineUpList[index] = newPlayer;					
					
					break;
				}
			}
		}
	}

	/// <summary>
	/// On a miss, TryGetValue writes null into the field slot and an error is logged.
	/// </summary>
	public void SetDefensePosition(uint cardID, AIDEF_PLAYER_ROLE2 aiRole)
  {
		if (m_PlayerList.TryGetValue(cardID, out m_DefenderLineUpList[(int)aiRole]) == false)
    {
      Debug.LogError(" Can not Find Player...... : " + cardID);
    }
  }

  public void SetCurrBatterOrder( int lineUp )
  {
    m_BatterCurrLineUP = (BATTER_LINEUP)lineUp;
  }

  /// <summary>
  /// Advances the batting index; reaching eBL_MAX resets it to eBL_NUM_1, so the order cycles
  /// through every slot before eBL_MAX.
  /// </summary>
  public void SetNextBatterOrder()
  {
    m_BatterCurrLineUP++;
		if (m_BatterCurrLineUP == BATTER_LINEUP.eBL_MAX)
    {
			m_BatterCurrLineUP = BATTER_LINEUP.eBL_NUM_1;
    }
  }
  
  /// <summary>
  /// Builds the current batter as hitter with the passed manager, but Initialize uses the stored
  /// m_AIManager.
  /// </summary>
  public AIPlayer CreateBatterAndEquip(AIPlayerManager aiManager )
  {
    GameRule.BuildAIPlayer( aiManager, m_BatterLineUpList[(int)m_BatterCurrLineUP] , AIPLAYER_ROLE.eAPR_HITTER, GetUniformID());
    m_BatterLineUpList[(int)m_BatterCurrLineUP].Initialize( m_AIManager );

    AIPlayer batterLineUp = m_BatterLineUpList[(int)m_BatterCurrLineUP];

    return batterLineUp;
  }

  /// <summary>
  /// Builds the given batting slot as hitter; the range checks here only log, unlike the
  /// three-argument overload, which returns null.
  /// </summary>
  public AIPlayer CreateBatterAndEquip(int BatterCurrLineUP)
  {
		if (BatterCurrLineUP >= m_BatterLineUpList.Length)
		{
			Debug.LogError(" CreateBatterAndEquip Error!!");
		}
		if (BatterCurrLineUP < 0)
		{
			Debug.LogError(" CreateBatterAndEquip Error!!, BatterCurrLineUP :" + BatterCurrLineUP );
		}

		GameRule.BuildAIPlayer(m_AIManager, m_BatterLineUpList[BatterCurrLineUP], AIPLAYER_ROLE.eAPR_HITTER, GetUniformID());
		m_BatterLineUpList[BatterCurrLineUP].Initialize(m_AIManager);

		AIPlayer batterLineUp = m_BatterLineUpList[BatterCurrLineUP];

		return batterLineUp;
	}

  /// <summary>
  /// Maps the attack role to the matching player role; an index outside the lineup is logged to the
  /// level manager's log file and yields null. Any role not listed leaves eAPR_NONE, and the player
  /// is built with that.
  /// </summary>
  public AIPlayer CreateBatterAndEquip(int BatterCurrLineUP, AIATK_PLAYER_ROLE playerRole)
  {
    if( BatterCurrLineUP < 0 || BatterCurrLineUP >= m_BatterLineUpList.Length )
    {
      string log = string.Format("CreateBatterAndEquip Error!!, BatterCurrLineUP : {0}", BatterCurrLineUP);
      GlobalData.GetLevelManager().LogFile( log );
      return null;
    }

    AIPLAYER_ROLE aiPlayerRole = AIPLAYER_ROLE.eAPR_NONE;

    switch( playerRole )
    {
      case AIATK_PLAYER_ROLE.eAAPR_HITTER:
        aiPlayerRole = AIPLAYER_ROLE.eAPR_HITTER;
      break;
      case AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER:
        aiPlayerRole = AIPLAYER_ROLE.eAPR_1ST_RUNNER;
      break;
      case AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER:
        aiPlayerRole = AIPLAYER_ROLE.eAPR_2ST_RUNNER;
      break;
      case AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER:
        aiPlayerRole = AIPLAYER_ROLE.eAPR_3ST_RUNNER;
      break;
    }
    
    GameRule.BuildAIPlayer(m_AIManager, m_BatterLineUpList[BatterCurrLineUP], aiPlayerRole, GetUniformID());
    m_BatterLineUpList[BatterCurrLineUP].Initialize(m_AIManager);

    AIPlayer batterLineUp = m_BatterLineUpList[BatterCurrLineUP];

    return batterLineUp;
  }

  /// <summary>
  /// Uses the role value as the field array index, so the role must match a slot that is already
  /// filled.
  /// </summary>
  private AIPlayer CreateDefenderAndEquip(AIPLAYER_ROLE aiRole)
  {
	  m_DefenderLineUpList[(int)aiRole].SetAIRole(aiRole);
		GameRule.BuildAIPlayer(m_AIManager, m_DefenderLineUpList[(int)aiRole], aiRole, GetUniformID());
    return m_DefenderLineUpList[(int)aiRole];
  }

  public void BuildDefenderEquip()
  {
    // Starts at eAPR_CATCHER and stops at the field enum's eADPR_MAX, relying on the two enums
    // sharing numbers.
    for( AIPLAYER_ROLE aiRole = AIPLAYER_ROLE.eAPR_CATCHER; (int)aiRole < (int)AIDEF_PLAYER_ROLE2.eADPR_MAX; aiRole++ )
    {
      CreateDefenderAndEquip(aiRole);
    }
  }

  public void DeleteEquip( AIPlayer aiPlayer )
  {
    aiPlayer.Clear();
  }

  public void SetBatterLineUP(uint UID, BATTER_LINEUP lineUP)
  {
    if (m_PlayerList.TryGetValue(UID, out m_BatterLineUpList[(int)lineUP]) == false)
    {
      Debug.LogError(" Can not Find Player...... !! UID : " + UID);
    }
	}

  /// <summary>
  /// Zero IDs are skipped, so a fixed-size ID array with empty entries can be passed.
  /// </summary>
  public void AddPlayer( uint[] playerList )
  {
    for( int index = 0; index < playerList.Length; index++ )
		{
			if(playerList[index] > 0)
			{
        AddPlayer(playerList[index]);
	    }
    }
  }

  public void SetSubPitcher( uint[] subPitcherList )
  {
    for( int index = 0; index < subPitcherList.Length; index++ )
    {
      // The value is unsigned, so this skips only zero IDs; slots for skipped IDs keep their
      // previous value.
      if( subPitcherList[index] <= 0)
        continue;

      if (m_PlayerList.TryGetValue(subPitcherList[index], out m_SubPitcherList[index]) == false)
      {
        Debug.LogError(" Can not Find Player...... : ");
      }
    }
  }

  public void SetSubBatter( uint[] subBatterList )
  {
    for( int index = 0; index < subBatterList.Length; index++ )
    {
      // Input index i writes bench slot i, so the input array length must not exceed the six bench
      // slots.
      if( subBatterList[index] == 0 )
        continue;

      if (m_PlayerList.TryGetValue(subBatterList[index], out m_SubBatterList[index]) == false)
      {
        Debug.LogError(" Can not Find Player...... : ");
      }
    }
	}

	/// <summary>
	/// Entry i fills field slot i. Zero IDs are not skipped here, so they fail the lookup and null
	/// the slot.
	/// </summary>
	public void SetDefensePosition(uint[] playerList)
	{
		for (int index = 0; index < playerList.Length; index++)
		{
			SetDefensePosition(playerList[index], (AIDEF_PLAYER_ROLE2)index);
		}
	}
	
  public void SetBatterLineUP( uint[] playerList )
  {
    for( int index = 0; index < playerList.Length; index++ )
    {
      SetBatterLineUP( playerList[index], (BATTER_LINEUP)index );
    }
	}

  public AIPlayer GetDefensePlayer(AIDEF_PLAYER_ROLE2 aiRole)
  {
    return m_DefenderLineUpList[(int)aiRole];
  }

  public AIPlayer[] GetDefensePlayer()
  {
    return m_DefenderLineUpList;
  }

  /// <summary>
  /// Calls every field slot with no null check, so all nine slots must be filled first.
  /// </summary>
  public void Update()
  {
		for (int Index = 0; Index < m_DefenderLineUpList.Length; Index++)
    {
			m_DefenderLineUpList[Index].UpdateWithMotion();
    }
  }
  
  /// <summary>
  /// Unlike Update, this tolerates empty field slots and logs each one.
  /// </summary>
  public void OnDrawGizmos()
  {
    foreach( AIPlayer player in m_DefenderLineUpList )
    {
      if( player == null )
      {
        Debug.LogError( "OnDrawGizmos player == null ");
        continue;
      }
      player.OnDrawGizmos();
    }
  }

  // 수비 : HomeFirst
  public void SetDefBasicMotion(AIPlayer aiPlayer)
  {
    m_AIManager.SetDefBasicMotion( aiPlayer );
  }
  
	/// <summary>
	/// Skips catcher and pitcher, which are not sent through the start-ready step.
	/// </summary>
	public void StartDefenseReady()
	{
		for (int Index = 0; Index < (int)AIDEF_PLAYER_ROLE2.eADPR_MAX; Index++)
		{
			if (Index == (int)AIDEF_PLAYER_ROLE2.eADPR_CATCHER || Index == (int)AIDEF_PLAYER_ROLE2.eADPR_PITCHER)
				continue;

			m_DefenderLineUpList[Index].InitStartReady();
		}
	}

  public void StartDefenseWait()
  {
		for (int Index = 0; Index < (int)AIDEF_PLAYER_ROLE2.eADPR_MAX; Index++)
		{
			if (Index == (int)AIDEF_PLAYER_ROLE2.eADPR_CATCHER || Index == (int)AIDEF_PLAYER_ROLE2.eADPR_PITCHER)
				continue;

			m_DefenderLineUpList[Index].InitStartDefenseWait();
		}
  }


	/// <summary>
	/// Stores the new shift, so later substitutions and InitializeTurn use it. It then moves all
	/// nine fielders to the shift's positions and resets their basic motion.
	/// </summary>
	public void ChangeDefenseShift(uint shiftID)
	{
		m_DefenseShiftID = shiftID;
		FormationData formationData = GetFormationData(m_DefenseShiftID);

		for (int Index = 0; Index < (int)AIDEF_PLAYER_ROLE2.eADPR_MAX; Index++)
		{			
			m_DefenderLineUpList[Index].SetPosition(formationData.GetPosition((AIDEF_PLAYER_ROLE2)Index));
			SetDefBasicMotion(m_DefenderLineUpList[Index]);
		}
	}

  /// <summary>
  /// Only the fielding team's defenders are cleared at the end of an inning.
  /// </summary>
  public void CloseInning()
  {
	  if (m_bAttack == false)
    {
		  foreach (AIPlayer aiPlayer in m_DefenderLineUpList)
      {
			  aiPlayer.Clear();
      }
    }
  }
	/// <summary>
	/// Returns null when the level manager has no formation data for the ID; callers here use the
	/// result without a null check.
	/// </summary>
	private FormationData GetFormationData(uint shiftID)
	{
		FormationData fData = null;
		if (GlobalData.GetLevelManager().m_FormationDataManager.FindDefShiftData(shiftID, out fData) == false)
		{
			return null;
		}

		return fData;
	}
  /// <summary>
  /// Builds and places the fielding side for a new inning: each slot from eADPR_CATCHER up gets the
  /// role with the same number, is built, initialized, placed by the current shift and given basic
  /// motion and shadow.
  /// </summary>
  public void InitializeInning()
  {
		if (m_bAttack == false)
    {
			FormationData formationData = GetFormationData(m_DefenseShiftID);

			AIPlayer currPlayer = null;

			for (AIDEF_PLAYER_ROLE2 Index = AIDEF_PLAYER_ROLE2.eADPR_CATCHER; Index < AIDEF_PLAYER_ROLE2.eADPR_MAX; Index++)
      {				
				currPlayer = m_DefenderLineUpList[(int)Index];

				currPlayer.SetAIRole((AIPLAYER_ROLE)Index);
				CreateDefenderAndEquip(currPlayer.GetAIRole());
				currPlayer.Initialize(m_AIManager);
				currPlayer.SetPosition(formationData.GetPosition(Index));
				SetDefBasicMotion(currPlayer);
				currPlayer.ApplyPJShadow();
			}
    }
  }

	/// <summary>
	/// Moves fielders to formation 400000 without changing m_DefenseShiftID, so a later
	/// ChangeDefenseShift or InitializeTurn restores the stored shift.
	/// </summary>
	public void HomeRunShift()
	{
		FormationData formationData = GetFormationData(400000);

		AIPlayer currPlayer = null;

		for ( AIDEF_PLAYER_ROLE2 role = AIDEF_PLAYER_ROLE2.eADPR_CATCHER; role < AIDEF_PLAYER_ROLE2.eADPR_MAX; role++ )
		{
			currPlayer = m_DefenderLineUpList[(int)role];
          
			currPlayer.SetPosition(formationData.GetPosition(role));
			currPlayer.InitByHomeRunAI();
		}
	}

  /// <summary>
  /// Stops the AI of every fielder except exPlayer, which is compared by reference; passing null
  /// stops all of them.
  /// </summary>
  public void InitStopAI(AIPlayer exPlayer )
  {
		AIPlayer currPlayer = null;

		for (AIDEF_PLAYER_ROLE2 role = AIDEF_PLAYER_ROLE2.eADPR_CATCHER; role < AIDEF_PLAYER_ROLE2.eADPR_MAX; role++)
    {
			currPlayer = m_DefenderLineUpList[(int)role];
      if( exPlayer == currPlayer )
        continue;

      currPlayer.InitStopAI();
    }
  }

  /// <summary>
  /// Reinitializes all fielders, then reapplies the stored shift, which also resets positions and
  /// motion.
  /// </summary>
  public void InitializeTurn()
  {
    if (m_bAttack == false)
    {
		  foreach (AIPlayer aiPlayer in m_DefenderLineUpList)
      {
			  aiPlayer.Initialize(m_AIManager);
      }

		  ChangeDefenseShift(m_DefenseShiftID);
    }
  }

  /// <summary>
  /// Puts the pitcher at a fixed point and starts a walking move to the formation's pitcher spot.
  /// </summary>
  public void SetPitcherAdmission()
  {
    AIPlayer pitcher = m_DefenderLineUpList[(int)AIDEF_PLAYER_ROLE2.eADPR_PITCHER];
    pitcher.SetPosition( new Vector3( 7.0f, 0.0f, 15.0f ) );
    FormationData formationData = GetFormationData(m_DefenseShiftID);
    pitcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_MOVE_WALK  );
    pitcher.InitSlowRunAI( formationData.GetPosition(AIDEF_PLAYER_ROLE2.eADPR_PITCHER) , 4.0f,  AI_RUN_TYPE.eART_WALK );
  }

  public void SetRepositionPitcher()
  {
    AIPlayer pitcher = m_DefenderLineUpList[(int)AIDEF_PLAYER_ROLE2.eADPR_PITCHER];
    FormationData formationData = GetFormationData(m_DefenseShiftID);

    Vector3 targetPostion = formationData.GetPosition(AIDEF_PLAYER_ROLE2.eADPR_PITCHER);
    pitcher.InitReposition( targetPostion );
  }

  /// <summary>
  /// The home team leaves toward m_1stDugBase and the other team toward m_3stDugBase. The player in
  /// the pitcher role walks, with the value 4.0, while the others run slowly, with 2.0.
  /// </summary>
  public void SetDefencePullOut()
  {
    AIPlayer aiPlayer = null;
    Vector3 dugoutPos = Vector3.zero;

    if( m_DugOutType == TEAM_TYPE.eTM_HOME )
    {
      dugoutPos = m_AIManager.m_1stDugBase.transform.position;
    }
    else
    {
      dugoutPos = m_AIManager.m_3stDugBase.transform.position;
    }
    
    for (AIDEF_PLAYER_ROLE2 role = AIDEF_PLAYER_ROLE2.eADPR_CATCHER; role < AIDEF_PLAYER_ROLE2.eADPR_MAX; role++)
    {
      aiPlayer = m_DefenderLineUpList[(int)role];
      if( aiPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_PITCHER )
      {
        aiPlayer.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_MOVE_WALK  );
        aiPlayer.InitSlowRunAI( dugoutPos, 4.0f, AI_RUN_TYPE.eART_WALK );
      }
      else
      {
        aiPlayer.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_SLOW  );
        aiPlayer.InitSlowRunAI( dugoutPos, 2.0f, AI_RUN_TYPE.eART_SLOW_RUN );
      }
    }
  }

  /// <summary>
  /// Each event scales a base fatigue by (CommonSpirits - 40) / 60. At 70 spirits the factor is
  /// 0.5, giving 1.5 for a throw, 4 for a hit and 6 for a home run; at 100 the full 3, 8 and 12
  /// apply. Spirits under 40 make the amount negative. A runner hold subtracts the game rule value
  /// directly.
  /// </summary>
  public void CalcPitcherStrength( PITCHER_ADJ_STRENGTH adjStrength )
  {
    AIPlayer pitcher = m_DefenderLineUpList[(int)AIDEF_PLAYER_ROLE2.eADPR_PITCHER];

    switch( adjStrength )
    {
      case PITCHER_ADJ_STRENGTH.ePAS_THROW:
      {
        float specialPer = (( pitcher.m_AIPlayerData.CommonSpirits() - 40.0f) /60.0f);
        float minFatigue = 3f;
        float currFatigue = specialPer * minFatigue;
        pitcher.m_AIPlayerData.GetPlayerCardInfo().DecStamina( currFatigue );
      }
      break;
      case PITCHER_ADJ_STRENGTH.ePAS_HIT:
      {
        float specialPer = (( pitcher.m_AIPlayerData.CommonSpirits() - 40.0f) /60.0f);
        float minFatigue = 8f;
        float currFatigue = specialPer * minFatigue;
        pitcher.m_AIPlayerData.GetPlayerCardInfo().DecStamina( currFatigue );
      }
      break;
      case PITCHER_ADJ_STRENGTH.ePAS_HOMERUN:
      {
        float specialPer = (( pitcher.m_AIPlayerData.CommonSpirits() - 40.0f) /60.0f);
        float minFatigue = 12f;
        float currFatigue = specialPer * minFatigue;
        pitcher.m_AIPlayerData.GetPlayerCardInfo().DecStamina( currFatigue );
      }
      break;
      case PITCHER_ADJ_STRENGTH.ePAS_RUNNER_HOLD:
      {
        float currFatigue = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_CHECK_STRENGTHMINUS );
        pitcher.m_AIPlayerData.GetPlayerCardInfo().DecStamina( currFatigue );
      }
      break;
    }
  }

  /// <summary>
  /// Applies to every registered player, including those on the bench and off the field.
  /// </summary>
  public void ApplyShadow( SHADOW_OPTION shOption )
  {
    if( shOption == SHADOW_OPTION.eSHO_NONE )
    {
      foreach( KeyValuePair<uint, AIPlayer> data in m_PlayerList )
      {
        data.Value.DisableShadow();
      }
    }
    else
    {
      foreach( KeyValuePair<uint, AIPlayer> data in m_PlayerList )
      {
        data.Value.ApplyPJShadow();
      }
    }
  }

	/// <summary>
	/// Matches by reference and returns -1 when the player is not in the batting order.
	/// </summary>
	public int GetBatterCurrLineUP(AIPlayer aiPlayer)
	{
		for (int Index = 0; Index < (int)BATTER_LINEUP.eBL_MAX; Index++)
		{
			if (m_BatterLineUpList[Index] == aiPlayer)
			{
				return Index;
			}
		}
		return -1;
	}

	/// <summary>
	/// Matches by the simulation card ID instead of by reference; it also returns -1 on no match.
	/// </summary>
	public int GetBatterCurrLineUP(uint cardID)
	{
		for (int Index = 0; Index < (int)BATTER_LINEUP.eBL_MAX; Index++)
		{
			if (m_BatterLineUpList[Index].m_AIPlayerData.GetPlayerCardInfo().GetCardID() == cardID)
			{
				return Index;
			}
		}
		return -1;
	}

  /// <summary>
  /// Converts the field slot that holds this player into its position code; a player in no field
  /// slot is reported as eBPDP_DH.
  /// </summary>
  public BPLAYER_DEF_POSITION GetPlayerPosition(AIPlayer aiPlayer)
  {
		for (int Index = 0; Index < (int)AIDEF_PLAYER_ROLE2.eADPR_MAX; Index++)
    {
			if (m_DefenderLineUpList[Index] == aiPlayer)
      {
				if ((AIDEF_PLAYER_ROLE2)Index == AIDEF_PLAYER_ROLE2.eADPR_CATCHER)
        {
          return BPLAYER_DEF_POSITION.eBPDP_CATCHER;
        }
				else if ((AIDEF_PLAYER_ROLE2)Index == AIDEF_PLAYER_ROLE2.eADPR_PITCHER)
        {
          return BPLAYER_DEF_POSITION.eBPDP_PITCHER;
        }
				else if ((AIDEF_PLAYER_ROLE2)Index == AIDEF_PLAYER_ROLE2.eADPR_FBMAN)
        {
          return BPLAYER_DEF_POSITION.eBPDP_1STBASE;
        }
				else if ((AIDEF_PLAYER_ROLE2)Index == AIDEF_PLAYER_ROLE2.eADPR_SBMAN)
        {
          return BPLAYER_DEF_POSITION.eBPDP_2STBASE;
        }
				else if ((AIDEF_PLAYER_ROLE2)Index == AIDEF_PLAYER_ROLE2.eADPR_TBMAN)
        {
          return BPLAYER_DEF_POSITION.eBPDP_3STBASE;
        }
				else if ((AIDEF_PLAYER_ROLE2)Index == AIDEF_PLAYER_ROLE2.eADPR_SSMAN)
        {
          return BPLAYER_DEF_POSITION.eBPDP_SSMAN;
        }
				else if ((AIDEF_PLAYER_ROLE2)Index == AIDEF_PLAYER_ROLE2.eADPR_LFMAN)
        {
          return BPLAYER_DEF_POSITION.eBPDP_LFMAN;
        }
				else if ((AIDEF_PLAYER_ROLE2)Index == AIDEF_PLAYER_ROLE2.eADPR_CFMAN)
        {
          return BPLAYER_DEF_POSITION.eBPDP_CFMAN;
        }
				else if ((AIDEF_PLAYER_ROLE2)Index == AIDEF_PLAYER_ROLE2.eADPR_RFMAN)
        {
          return BPLAYER_DEF_POSITION.eBPDP_RFMAN;
        }
      }
    }

    return BPLAYER_DEF_POSITION.eBPDP_DH;
  }

  /// <summary>
  /// Returns the stored index; after SetNextBatterOrder this is the batter due up next.
  /// </summary>
  public BATTER_LINEUP GetBatterNextLineUP()
  {
    return m_BatterCurrLineUP;
  }

	public AIPlayer GetBatter(BATTER_LINEUP lineup)
	{
		// The modulo wraps the value, so passing eBL_MAX itself returns the first slot.
		int NewIndex = (int)lineup % (int)(BATTER_LINEUP.eBL_MAX);
		return m_BatterLineUpList[NewIndex];
	}

	public AIPlayer GetBatter()
	{
		return m_BatterLineUpList[(int)m_BatterCurrLineUP];
	}

  public AIPlayer GetPitcher()
  {
		return m_DefenderLineUpList[(int)AIDEF_PLAYER_ROLE2.eADPR_PITCHER];
  }

	public AIPlayer GetCatcher()
	{
		return m_DefenderLineUpList[(int)AIDEF_PLAYER_ROLE2.eADPR_CATCHER];
	}

  /// <summary>
  /// Returns the first batter with no defensive position, or null when every batter has one.
  /// </summary>
  public AIPlayer GetDHBatter()
  {
    for( int index = 0; index < (int)BATTER_LINEUP.eBL_MAX; index++ )
    {
      if( m_BatterLineUpList[index].m_AIPlayerData.GetPlayerCardInfo().GetCurrGameDefensePosition() == (int)BPLAYER_DEF_POSITION.eBPDP_NONE )
      {
        return m_BatterLineUpList[index];
      }
    }

    return null;
  }

  public AIPlayer GetCurrentBatter()
  {
    return m_PlayerBatter;
  }

  public AIPlayer GetSubPitcher( int index )
  {
    return m_SubPitcherList[index];
  }

  public AIPlayer GetSubBatter( int index )
  {
    return m_SubBatterList[index];
  }

  public void AddInningScore( int inning )
  {
    m_AITeam.AddScore( inning );
  }

  /// <summary>
  /// The inning value indexes m_InningScore directly, with no range check in this class.
  /// </summary>
  public int GetInningScore( int inning )
  {
    return m_AITeam.m_InningScore[inning];
  }

  public void SetInningScore( int inning, int score )
  {
    m_AITeam.m_InningScore[inning] = score;
  }

  public void AddHit()
  {
    m_AITeam.m_HCount++;
  }

  public int GetHit()
  {
    return m_AITeam.m_HCount;
  }

  public void SetHit( int hit )
  {
    m_AITeam.m_HCount = hit;
  }

  public void AddRun()
  {
    m_AITeam.m_Score++;
  }

  public int GetRun()
  {
    return m_AITeam.m_Score;
  }

  public void SetRun( int run )
  {
    m_AITeam.m_Score = run;
  }

  public void AddBall()
  {
    m_AITeam.m_BBCount++;
  }

  public int GetBall()
  {
    return m_AITeam.m_BBCount;
  }

  public void SetBall( int ball )
  {
    m_AITeam.m_BBCount = ball;
  }

  /// <summary>
  /// Toggles the name and attribute cards for fielders from the catcher slot up and for all
  /// batters; a player in both arrays is simply set twice to the same state.
  /// </summary>
  public void ActiveNameCard( bool bActive )
  {
    BipedLinker bipedLinker = null;
    for( int Index = (int)AIDEF_PLAYER_ROLE2.eADPR_CATCHER; Index < (int)AIDEF_PLAYER_ROLE2.eADPR_MAX; Index++ )
    {
      bipedLinker = m_DefenderLineUpList[Index].GetBipedLinker();
      if(bipedLinker != null)
      {
        bipedLinker.ActiveNameCard(bActive);
        bipedLinker.ActiveAttrCard(bActive);
      }
    }
		for (int Index = 0; Index < (int)BATTER_LINEUP.eBL_MAX; Index++)
    {
	    bipedLinker = m_BatterLineUpList[Index].GetBipedLinker();
      if(bipedLinker != null)
      {
        bipedLinker.ActiveNameCard(bActive);
        bipedLinker.ActiveAttrCard(bActive);
      }
    }
  }

  public void ClearAttrText2Defense()
  {
    BipedLinker bipedLinker = null;
    for(int Index = (int)AIDEF_PLAYER_ROLE2.eADPR_CATCHER; Index < (int)AIDEF_PLAYER_ROLE2.eADPR_MAX; Index++ )
    {
			bipedLinker = m_DefenderLineUpList[Index].GetBipedLinker();
      if (bipedLinker != null)
      {
				// The defence stat is truncated by the int cast, so 72.9 is shown as 72.
				int currDefense = (int)m_DefenderLineUpList[Index].m_AIPlayerData.CommonDefence();
				string textMessage = string.Format("수비{0}", currDefense );
				m_DefenderLineUpList[Index].GetBipedLinker().SetAttrText( textMessage );
      }
    }
  }

  public void ClearAttrText2Attack()
  {
    BipedLinker bipedLinker = null;
		for (int Index = 0; Index < (int)BATTER_LINEUP.eBL_MAX; Index++)
    {
	    bipedLinker = m_BatterLineUpList[Index].GetBipedLinker();
      if (bipedLinker != null)
      {
				// The speed stat is read for the player's current role and truncated the same way.
				int currPower = (int)m_BatterLineUpList[Index].m_AIPlayerData.CommonSpeed(m_BatterLineUpList[Index].GetAIRole());
				string textMessage = string.Format("주력{0}", currPower);
				m_BatterLineUpList[Index].GetBipedLinker().SetAttrText( textMessage );
			}
    }
  }

  // CalcAIStat
	public void UpdateTeamCalcAIStat()
	{
		// Only the local player's own team recalculates stats here, and it does so for every
		// registered player, not just those in the lineup.
		if (m_TeamID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
		{ 
			//스킬효과는 TeamManager에서 한콜
			foreach (var iter in m_PlayerList)
			{
				iter.Value.CalcAIStat();
        iter.Value.UpdateAttrText();
			}
		}
	}
}
