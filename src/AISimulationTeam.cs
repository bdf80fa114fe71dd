/*
 * Holds one side's state for a simulated baseball game: the scoreboard counters, a nine-man
 * batting order, a six-man bench, the pitcher on the mound and six relievers, all kept as
 * AISimulationPlayer objects. One of the TeamPlayerSetting methods fills these slots before play,
 * from the user's or the other side's card manager or from stored AI team data; each filled slot
 * goes through PlayerSetting and, for fielders and the starter, DefenseSetting. During play the
 * simulation reads and advances the batting order, records runs, hits and BBs, finds fielders by
 * position or catch test, and swaps in bench players through ChangeBatter and ChangePitcher. After
 * the game PlayerResult turns the day's records into total and monthly records, using
 * m_StartPitcher saved at setup.
 */
using UnityEngine;
using System.Collections.Generic;

public class AISimulationTeam
{
	/// <summary>
	/// Team key; the setup methods look it up in the team table, and it is compared with the user's
	/// team UID to decide ownership and mission credit.
	/// </summary>
	public uint					m_UID;
	public TEAM_TYPE			m_teamType = TEAM_TYPE.eTM_HOME;

	public int					m_Score;
	/// <summary>
	/// Runs per inning, indexed by inning minus one, so innings 1 to 12 map to slots 0 to 11.
	/// </summary>
	public int[]				m_InningScore;

	public int					m_HCount;
	public int					m_BBCount;

	/// <summary>
	/// Index into m_BatterLineup of the batter now up, 0 to 8; AddNextLineUp wraps it and
	/// ChangeBatter replaces the player at this index.
	/// </summary>
	public int					m_CurrBatterLineUp;
	/// <summary>
	/// Card ID of the pitcher who started, saved at the end of setup; PlayerResult compares against
	/// it to award quality starts even after he is moved into m_PitcherSub.
	/// </summary>
	public uint					m_StartPitcher;
	// for simulation....

	public AISimulationPlayer[]	m_BatterLineup;
	/// <summary>
	/// Bench batters; ChangeBatter swaps objects between this array and m_BatterLineup, so an index
	/// here does not keep the same player all game.
	/// </summary>
	public AISimulationPlayer[]	m_BatterSub;
	/// <summary>
	/// Pitcher now on the mound; ChangePitcher swaps this reference with a m_PitcherSub entry, and
	/// the replaced pitcher takes that reliever's slot.
	/// </summary>
	public AISimulationPlayer	m_Pitcher;
	/// <summary>
	/// Relievers, where the index doubles as the BPLAYER_RP_SLOT value given to the reliever during
	/// setup.
	/// </summary>
	public AISimulationPlayer[]	m_PitcherSub;

	/// <summary>
	/// Every slot gets its own player object here, so later methods index the arrays and call into
	/// entries without building anything first.
	/// </summary>
	public AISimulationTeam()
	{
		m_InningScore = new int[12];
		m_BatterLineup = new AISimulationPlayer[9];
		m_BatterSub = new AISimulationPlayer[6];
		m_Pitcher = new AISimulationPlayer();
		m_PitcherSub = new AISimulationPlayer[6];

		for( int i = 0; i < 9; i++ )
			m_BatterLineup[i] = new AISimulationPlayer();
		for( int i = 0; i < 6; i++ )
			m_BatterSub[i] = new AISimulationPlayer();
		m_Pitcher = new AISimulationPlayer();
		for( int i = 0; i < 6; i++ )
			m_PitcherSub[i] = new AISimulationPlayer();
	}

	/// <summary>
	/// Clears the counters and innings table and calls Init on all 22 player objects, reusing them
	/// rather than making new ones; the batting order goes back to the first slot.
	/// </summary>
	public void Init()
	{
		m_CurrBatterLineUp = 0;
		m_StartPitcher = 0;

		m_Score = 0;
		m_HCount = 0;
		m_BBCount = 0;
		for( int i = 0; i < 12; i++ )  m_InningScore[i] = 0;

		for( int i = 0; i < 9; i++  ) m_BatterLineup[i].Init(); 
		for( int i = 0; i < 6; i++ )  m_BatterSub[i].Init();
		m_Pitcher.Init();
		for( int i = 0; i < 6; i++ )  m_PitcherSub[i].Init();

	}

	/// <summary>
	/// Returns true as soon as any card ID occurs more than once across the lineup, bench, current
	/// pitcher and relievers, and false when every ID is unique; the sense is the opposite of
	/// CheckDuplicate1, whose false result marks a duplicate. Each ID is recounted over all 22
	/// slots, so a repeated ID is found and logged on its first occurrence.
	/// </summary>
	public bool CheckDuplicate()
	{
		for( int i = 0; i < 9; i++ )
		{
			if( m_BatterLineup[i] == null ) continue;
			if( CheckDuplicate1( m_BatterLineup[i].GetPlayerCardInfo().GetCardID()) == false )
				return true;
		}
		
		for( int i = 0; i < 6; i++ )
		{
			if( m_BatterSub[i] == null ) continue;
			if( CheckDuplicate1( m_BatterSub[i].GetPlayerCardInfo().GetCardID()) == false )
				return true;
		}
		
		if( m_Pitcher != null )
			if( CheckDuplicate1( m_Pitcher.GetPlayerCardInfo().GetCardID()) == false )
				return true;
		
		for( int i = 0; i < 6; i++ )
		{
			if( m_PitcherSub[i] == null ) continue;
			if( CheckDuplicate1( m_PitcherSub[i].GetPlayerCardInfo().GetCardID()) == false )
				return true;
		}
		
		return false;
	}

	/// <summary>
	/// Counts how many of the 22 slots hold the given card ID, skipping null entries; the ID's own
	/// slot always adds one, so a count of 2 or more means a repeat.
	/// </summary>
	public bool CheckDuplicate1( uint id )
	{
		int idcount = 0;

		for( int i = 0; i < 9; i++ )
		{
			if( m_BatterLineup[i] == null ) continue;

			if( m_BatterLineup[i].GetPlayerCardInfo().GetCardID() == id )
				idcount++;
		}
		
		for( int i = 0; i < 6; i++ )
		{
			if( m_BatterSub[i] == null ) continue;

			if( m_BatterSub[i].GetPlayerCardInfo().GetCardID() == id )
				idcount++;
		}

		if( m_Pitcher != null )
		{
			if( m_Pitcher.GetPlayerCardInfo().GetCardID() == id )
				idcount++;
		}

		for( int i = 0; i < 6;  i++ )
		{
			if( m_PitcherSub[i] == null ) continue;

			if( m_PitcherSub[i].GetPlayerCardInfo().GetCardID() == id )
				idcount++;
		}

		// On a repeat the team UID and card ID are written to the level manager's log file before
		// false is returned.
		if( idcount > 1 )
		{
			string str = string.Format( "Player Duplicate - Team ID : {0}, Player ID {1}", m_UID, id );

			GlobalData.GetLevelManager().LogFile( str );

			return false;
		}

		return true;
	}

	public bool CheckDuplicate( uint id )
	{
		return true;
	}

	public bool CheckDuplicatePosition( int position )
	{
		return true;
	}

	/// <summary>
	/// Resets the player first, so nothing from an earlier game survives, then attaches the card;
	/// starting tells the player whether it begins in the lineup or on the mound.
	/// </summary>
	public static void PlayerSetting( PlayerCard playerData, AISimulationPlayer aiPlayer, bool starting )
	{
		aiPlayer.Init();
		aiPlayer.SetPlayerCardInfo( playerData, starting );
	}

	/// <summary>
	/// Places a fielder at the spot a fixed formation entry gives for his current-game defensive
	/// position.
	/// </summary>
	public static void DefenseSetting( AISimulationPlayer aiPlayer )
	{
		FormationData formationData = null;
		// If that formation entry is not found the player's m_DefensePosition stays unchanged.
		if( false == GlobalData.GetLevelManager().m_FormationDataManager.FindDefShiftData( 400004, out formationData ) )
			return;
		
		switch ( (BPLAYER_DEF_POSITION)aiPlayer.GetPlayerCardInfo().GetCurrGameDefensePosition() )
		{
		case BPLAYER_DEF_POSITION.eBPDP_CATCHER:
			aiPlayer.m_DefensePosition = formationData.GetPosition( AIDEF_PLAYER_ROLE2.eADPR_CATCHER );
			break;
		case BPLAYER_DEF_POSITION.eBPDP_PITCHER:
			aiPlayer.m_DefensePosition = formationData.GetPosition( AIDEF_PLAYER_ROLE2.eADPR_PITCHER );
			break;
		case BPLAYER_DEF_POSITION.eBPDP_1STBASE:
			aiPlayer.m_DefensePosition = formationData.GetPosition( AIDEF_PLAYER_ROLE2.eADPR_FBMAN );
			break;
		case BPLAYER_DEF_POSITION.eBPDP_2STBASE:
			aiPlayer.m_DefensePosition = formationData.GetPosition( AIDEF_PLAYER_ROLE2.eADPR_SBMAN );
			break;
		case BPLAYER_DEF_POSITION.eBPDP_3STBASE:
			aiPlayer.m_DefensePosition = formationData.GetPosition( AIDEF_PLAYER_ROLE2.eADPR_TBMAN );
			break;
		case BPLAYER_DEF_POSITION.eBPDP_SSMAN:
			aiPlayer.m_DefensePosition = formationData.GetPosition( AIDEF_PLAYER_ROLE2.eADPR_SSMAN );
			break;
		case BPLAYER_DEF_POSITION.eBPDP_LFMAN:
			aiPlayer.m_DefensePosition = formationData.GetPosition( AIDEF_PLAYER_ROLE2.eADPR_LFMAN );
			break;
		case BPLAYER_DEF_POSITION.eBPDP_CFMAN:
			aiPlayer.m_DefensePosition = formationData.GetPosition( AIDEF_PLAYER_ROLE2.eADPR_CFMAN );
			break;
		case BPLAYER_DEF_POSITION.eBPDP_RFMAN:
			aiPlayer.m_DefensePosition = formationData.GetPosition( AIDEF_PLAYER_ROLE2.eADPR_RFMAN );
			break;
		// Positions with no case here, such as DH, are left where they were.
		default:
			break;
		}
	}

	// for network battle.
	public void TeamPlayerSetting_Network( int pitcherRot )
	{
		// Network setup: the user's side reads from the user's card manager and the other side
		// from the network opponent's manager, and both follow the same slot layout. Teams missing
		// from the team table are left as they are.
		BTeamTBL teamTBL = (BTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_TEAM_TBL );
		BTeam team;
		if( false == teamTBL.FindFromTBL( m_UID, out team ) )
		{
			return;
		}

		bool isMyTeam = false;

		// A team is treated as the user's when its side matches g_bMyHomeGround: home when it
		// is set, away when it is not.
		if( m_teamType == TEAM_TYPE.eTM_HOME && true == GlobalData.g_bMyHomeGround )
			isMyTeam = true;
		else if( m_teamType == TEAM_TYPE.eTM_AWAY && false == GlobalData.g_bMyHomeGround )
			isMyTeam = true;

		if( isMyTeam == true )
		{
			// The card manager falls back to its default team data when nothing has been loaded
			// yet, so the GetPlayerCard reads below always have a source.
			if( false == GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsLoaded() )
				GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.SetDefaultMyTeamData( GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID );
			
			// Batter starting member.. 9
			PlayerCard playerData = null;
			// Batter slots form one run: 0 to 8 go to the starting nine, and the same counter
			// continues to 9 to 14 for the bench.
			int	batterIndex	= 0;
			for( int i = 0; i < 9; i++ )
			{
				playerData = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard( PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, batterIndex );
				PlayerSetting( playerData, m_BatterLineup[i], true );
				m_BatterLineup[i].GetPlayerCardInfo().SetCurrGameDefensePosition( m_BatterLineup[i].GetPlayerCardInfo().GetDefensePosition() );
				CheckDuplicatePosition( m_BatterLineup[i].GetPlayerCardInfo().GetDefensePosition() );
				
				// In league or network mode each starter's stamina is saved as its before-game
				// value.
				if( GlobalData.g_bLeagueMode == true || GlobalData.g_bNetworkBattleMode == true )
				{
					playerData.SetBeforeConditionStamina();
				}
				
				DefenseSetting( m_BatterLineup[i] );
				batterIndex++;
			}
			
			// Batter reserve member... 6
			for( int i = 0; i < 6; i++ )
			{
				playerData = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard( PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, batterIndex );
				// Bench slots with card ID 0 are treated as empty: the player object here is not
				// set up and keeps its earlier state.
				if( playerData.GetCardID() > 0 )
				{
					PlayerSetting( playerData, m_BatterSub[i], false );
					
					if( GlobalData.g_bLeagueMode == true || GlobalData.g_bNetworkBattleMode == true )
					{
						playerData.SetBeforeConditionStamina();
					}
				}
				batterIndex++;
			}
			
			// starting pitcher....
			playerData = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard( PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, pitcherRot );
			// The starter comes from pitcher slot pitcherRot, takes his card's own defensive
			// position and is marked as the starting pitcher.
			PlayerSetting( playerData, m_Pitcher, true );
			m_Pitcher.GetPlayerCardInfo().SetCurrGameDefensePosition( m_Pitcher.GetPlayerCardInfo().GetDefensePosition());
			DefenseSetting( m_Pitcher );
			m_Pitcher.GetPlayerCardInfo().SetPitcherSlot( BPLAYER_SUB_POSITION.eBPP_SPITCHER );
			
			// reserve pitcher....
			int	pitcherIndex	= 0;
			for( int i = 0; i < 6; i++ )
			{
				// Relievers come from pitcher slots 5 to 10, separate from the slot the starter
				// was taken from.
				playerData = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard( PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, 5 + pitcherIndex );
				if( playerData.GetCardID() > 0 )
				{
					PlayerSetting( playerData, m_PitcherSub[i], false );
					
					if( GlobalData.g_bLeagueMode == true || GlobalData.g_bNetworkBattleMode == true )
					{
						playerData.SetBeforeConditionStamina();
					}
					
					// The reliever's array index becomes his relief slot; the one whose index
					// equals eBRPS_CLOSER is marked as closer and every other one as a relief
					// pitcher.
					m_PitcherSub[i].m_ReliefSlot = (BPLAYER_RP_SLOT)i;
					
					if( m_PitcherSub[i].m_ReliefSlot == BPLAYER_RP_SLOT.eBRPS_CLOSER )
						m_PitcherSub[i].GetPlayerCardInfo().SetPitcherSlot( BPLAYER_SUB_POSITION.eBPP_CPITCHER );
					else
						m_PitcherSub[i].GetPlayerCardInfo().SetPitcherSlot( BPLAYER_SUB_POSITION.eBPP_RPITCHER );
				}
				
				pitcherIndex++;
			}
			
			// Saved last, after the starter's card is attached, so PlayerResult can find the
			// starter later.
			m_StartPitcher = m_Pitcher.GetPlayerCardInfo().GetCardID();
		}
		else
		{
			// Same layout as the branch above, but all cards come from the opponent's manager,
			// which is loaded from the other team's UID when empty.
			if( false == GlobalData.GetLevelManager().m_NetworkOtherTeamPlayerCardManager.IsLoaded() )
				GlobalData.GetLevelManager().m_NetworkOtherTeamPlayerCardManager.SetDefaultMyTeamData( GlobalData.GetLevelManager().m_GameDataStorage.m_NetworkOtherTeamData.m_teamUID );
		
			// Batter starting member.. 9
			PlayerCard playerData = null;
			int	batterIndex	= 0;
			for( int i = 0; i < 9; i++ )
			{
				playerData = GlobalData.GetLevelManager().m_NetworkOtherTeamPlayerCardManager.GetPlayerCard( PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, batterIndex );
				PlayerSetting( playerData, m_BatterLineup[i], true );
				m_BatterLineup[i].GetPlayerCardInfo().SetCurrGameDefensePosition( m_BatterLineup[i].GetPlayerCardInfo().GetDefensePosition() );
				CheckDuplicatePosition( m_BatterLineup[i].GetPlayerCardInfo().GetDefensePosition() );
				
				if( GlobalData.g_bLeagueMode == true || GlobalData.g_bNetworkBattleMode == true )
				{
					playerData.SetBeforeConditionStamina();
				}
				
				DefenseSetting( m_BatterLineup[i] );
				batterIndex++;
			}
			
			// Batter reserve member... 6
			for( int i = 0; i < 6; i++ )
			{
				playerData = GlobalData.GetLevelManager().m_NetworkOtherTeamPlayerCardManager.GetPlayerCard( PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, batterIndex );
				if( playerData.GetCardID() > 0 )
				{
					PlayerSetting( playerData, m_BatterSub[i], false );
					
					if( GlobalData.g_bLeagueMode == true || GlobalData.g_bNetworkBattleMode == true )
					{
						playerData.SetBeforeConditionStamina();
					}
				}
				batterIndex++;
			}
			
			// starting pitcher....
			playerData = GlobalData.GetLevelManager().m_NetworkOtherTeamPlayerCardManager.GetPlayerCard( PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, pitcherRot );
			PlayerSetting( playerData, m_Pitcher, true );
			m_Pitcher.GetPlayerCardInfo().SetCurrGameDefensePosition( m_Pitcher.GetPlayerCardInfo().GetDefensePosition());
			DefenseSetting( m_Pitcher );
			m_Pitcher.GetPlayerCardInfo().SetPitcherSlot( BPLAYER_SUB_POSITION.eBPP_SPITCHER );
			
			// reserve pitcher....
			int	pitcherIndex	= 0;
			for( int i = 0; i < 6; i++ )
			{
				playerData = GlobalData.GetLevelManager().m_NetworkOtherTeamPlayerCardManager.GetPlayerCard( PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, 5 + pitcherIndex );
				if( playerData.GetCardID() > 0 )
				{
					PlayerSetting( playerData, m_PitcherSub[i], false );
					
					if( GlobalData.g_bLeagueMode == true || GlobalData.g_bNetworkBattleMode == true )
					{
						playerData.SetBeforeConditionStamina();
					}
					
					m_PitcherSub[i].m_ReliefSlot = (BPLAYER_RP_SLOT)i;
					
					if( m_PitcherSub[i].m_ReliefSlot == BPLAYER_RP_SLOT.eBRPS_CLOSER )
						m_PitcherSub[i].GetPlayerCardInfo().SetPitcherSlot( BPLAYER_SUB_POSITION.eBPP_CPITCHER );
					else
						m_PitcherSub[i].GetPlayerCardInfo().SetPitcherSlot( BPLAYER_SUB_POSITION.eBPP_RPITCHER );
				}
				
				pitcherIndex++;
			}
			
			m_StartPitcher = m_Pitcher.GetPlayerCardInfo().GetCardID();
		}
	}

	// Team data is mapping by team uid.
	public void TeamPlayerSetting( int pitcherRot )
	{
		// Non-network setup; the user's team reads cards as in TeamPlayerSetting_Network, and
		// other teams are filled from stored team player lists with positions from the team table.
		BTeamTBL teamTBL = (BTeamTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_TEAM_TBL );
		BTeam team;
		if( false == teamTBL.FindFromTBL( m_UID, out team ) )
		{
			return;
		}
		
		bool isMyTeam = false;

		// Outside league mode only the home side can be the user's team, and only when its UID
		// matches; in league mode a UID match on either side is enough.
		if( GlobalData.g_bLeagueMode == false )
		{
			if( m_teamType == TEAM_TYPE.eTM_HOME &&
				m_UID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID )
				isMyTeam = true;
		}
		else
		{
			if( m_UID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID )
				isMyTeam = true;
		}

		if( isMyTeam == true )
		{
			if( false == GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsLoaded() )
				GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.SetDefaultMyTeamData( GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID );

			// Batter starting member.. 9
			PlayerCard playerData = null;
			int	batterIndex	= 0;
			for( int i = 0; i < 9; i++ )
			{
				playerData = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard( PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, batterIndex );
				PlayerSetting( playerData, m_BatterLineup[i], true );
				m_BatterLineup[i].GetPlayerCardInfo().SetCurrGameDefensePosition( m_BatterLineup[i].GetPlayerCardInfo().GetDefensePosition() );
				CheckDuplicatePosition( m_BatterLineup[i].GetPlayerCardInfo().GetDefensePosition() );
				
				if( GlobalData.g_bLeagueMode == true )
				{
					playerData.SetBeforeConditionStamina();
				}
				
				DefenseSetting( m_BatterLineup[i] );
				batterIndex++;
			}
			
			// Batter reserve member... 6
			for( int i = 0; i < 6; i++ )
			{
				playerData = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard( PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, batterIndex );
				if( playerData.GetCardID() > 0 )
				{
					PlayerSetting( playerData, m_BatterSub[i], false );
				
					if( GlobalData.g_bLeagueMode == true )
					{
						playerData.SetBeforeConditionStamina();
					}
				}
				batterIndex++;
			}

			// starting pitcher....
			playerData = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard( PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, pitcherRot );
			PlayerSetting( playerData, m_Pitcher, true );
			m_Pitcher.GetPlayerCardInfo().SetCurrGameDefensePosition( m_Pitcher.GetPlayerCardInfo().GetDefensePosition());
			DefenseSetting( m_Pitcher );
			m_Pitcher.GetPlayerCardInfo().SetPitcherSlot( BPLAYER_SUB_POSITION.eBPP_SPITCHER );

			// reserve pitcher....
			int	pitcherIndex	= 0;
			for( int i = 0; i < 6; i++ )
			{
				playerData = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard( PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, 5 + pitcherIndex );
				if( playerData.GetCardID() > 0 )
				{
					PlayerSetting( playerData, m_PitcherSub[i], false );

					if( GlobalData.g_bLeagueMode == true )
					{
						playerData.SetBeforeConditionStamina();
					}

					m_PitcherSub[i].m_ReliefSlot = (BPLAYER_RP_SLOT)i;
					
					if( m_PitcherSub[i].m_ReliefSlot == BPLAYER_RP_SLOT.eBRPS_CLOSER )
						m_PitcherSub[i].GetPlayerCardInfo().SetPitcherSlot( BPLAYER_SUB_POSITION.eBPP_CPITCHER );
					else
						m_PitcherSub[i].GetPlayerCardInfo().SetPitcherSlot( BPLAYER_SUB_POSITION.eBPP_RPITCHER );
				}

				pitcherIndex++;
			}
			
			m_StartPitcher = m_Pitcher.GetPlayerCardInfo().GetCardID();
		}
		else
		{
			// AI side: lists come from the league data for this team in league mode, otherwise
			// from stored data indexed by the team type's integer value.
			TeamPlayerData teamPlayerData = null ;
			BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();

			if( GlobalData.g_bLeagueMode == true )
			{
				// Converts this team's UID to its league team key so the league data for that team
				// can be fetched.
				KBO_TEAM currTeam = Utility.GetTeamUID( m_UID );
				teamPlayerData = GlobalData.GetLevelManager().m_GameDataStorage.GetLeagueTeamPlayerData( currTeam );
			}
			else
				teamPlayerData = GlobalData.GetLevelManager().m_GameDataStorage.GetTeamPlayerData( (int)m_teamType );

			// Batter starting member.. 9
			for( int i = 0;  i < 9; i++ )
			{
				PlayerSetting( teamPlayerData.m_StartingBatterList[i], m_BatterLineup[i], true );

				if( GlobalData.g_bLeagueMode == true )
				{
					teamPlayerData.m_StartingBatterList[i].SetBeforeConditionStamina();
				}

				// The fielding position comes from the team table's batting-order entry,
				// overriding the card's own position before it is copied to the current-game
				// position used by DefenseSetting.
				m_BatterLineup[i].GetPlayerCardInfo().SetDefensePosition( (int)team.m_BatterPosition[i] );
				m_BatterLineup[i].GetPlayerCardInfo().SetCurrGameDefensePosition( m_BatterLineup[i].GetPlayerCardInfo().GetDefensePosition() );
				DefenseSetting( m_BatterLineup[i] );
				CheckDuplicate( teamPlayerData.m_StartingBatterList[i].GetCardID() );
			}
			
			// Batter reserve member... 6
			for( int i = 0; i < 6;  i++ )
			{
				// Unlike the user branch, every bench and reliever entry is set up with no card-ID
				// check.
				PlayerSetting( teamPlayerData.m_SubBatterList[i], m_BatterSub[i], false );

				if( GlobalData.g_bLeagueMode == true )
				{
					teamPlayerData.m_SubBatterList[i].SetBeforeConditionStamina();
				}

				CheckDuplicate( teamPlayerData.m_SubBatterList[i].GetCardID() );
			}
			
			// starting pitcher....
			PlayerSetting( teamPlayerData.m_StartingPitcherList[pitcherRot], m_Pitcher, true );
			// The AI starter comes from the starting list at index pitcherRot and keeps his card's
			// own defensive position.
			m_Pitcher.GetPlayerCardInfo().SetCurrGameDefensePosition( m_Pitcher.GetPlayerCardInfo().GetDefensePosition());

			if( GlobalData.g_bLeagueMode == true )
			{
				teamPlayerData.m_StartingPitcherList[pitcherRot].SetBeforeConditionStamina();
			}

			DefenseSetting( m_Pitcher );
			m_Pitcher.GetPlayerCardInfo().SetPitcherSlot( BPLAYER_SUB_POSITION.eBPP_SPITCHER );
			
			// reserve pitcher....
			for( int i = 0; i < 6; i++ )
			{
				PlayerSetting( teamPlayerData.m_SubPitcherList[i], m_PitcherSub[i], false );

				if( GlobalData.g_bLeagueMode == true )
				{
					teamPlayerData.m_SubPitcherList[i].SetBeforeConditionStamina();
				}

				m_PitcherSub[i].m_ReliefSlot = (BPLAYER_RP_SLOT)i;

				if( m_PitcherSub[i].m_ReliefSlot == BPLAYER_RP_SLOT.eBRPS_CLOSER )
					m_PitcherSub[i].GetPlayerCardInfo().SetPitcherSlot( BPLAYER_SUB_POSITION.eBPP_CPITCHER );
				else
					m_PitcherSub[i].GetPlayerCardInfo().SetPitcherSlot( BPLAYER_SUB_POSITION.eBPP_RPITCHER );
			}
			
			m_StartPitcher = m_Pitcher.GetPlayerCardInfo().GetCardID();
		}
	}

	// for record
	public void PlayerResult( bool winner, SimulPlayerInfo win, SimulPlayerInfo lose, List<SimulPlayerInfo> hold, SimulPlayerInfo winningHit )
	{
		// Only players whose today GAMES record is nonzero appear in the game; each such player
		// gets one game added to total and monthly records, plus any award, which is added to
		// today's record as well.
		if( m_Pitcher.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.GAMES ) != 0 )
		{
			m_Pitcher.GetPlayerCardInfo().AddTotalRecord( PLAYERCARD_RECORD.GAMES, 1 );
			m_Pitcher.GetPlayerCardInfo().AddMonthRecord( PLAYERCARD_RECORD.GAMES, 1 );

			// quality start
			if( m_StartPitcher == m_Pitcher.GetPlayerCardInfo().GetCardID() )
			{
				// Quality start: 18 or more outs with at most 3 runs, such as six full innings and
				// 3 runs; 17 outs earns none.
				if( m_Pitcher.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.OUTS ) >= 18 &&
				    m_Pitcher.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.P_RUNS ) <= 3 )
				{
					m_Pitcher.GetPlayerCardInfo().AddTotalRecord( PLAYERCARD_RECORD.QS, 1 );
					m_Pitcher.GetPlayerCardInfo().AddMonthRecord( PLAYERCARD_RECORD.QS, 1 );
					m_Pitcher.GetPlayerCardInfo().AddTodayRecord( PLAYERCARD_RECORD.QS, 1 );
				}
				
				// cg, shut out game....
				if( m_Pitcher.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.P_RUNS ) == 0 )
				{
					// A starter who finishes with no runs gets a shutout only if his team won, and
					// with one or more runs a complete game only on a win.
					if( winner == true )
					{
						m_Pitcher.GetPlayerCardInfo().AddTotalRecord( PLAYERCARD_RECORD.SHO, 1 );
						m_Pitcher.GetPlayerCardInfo().AddMonthRecord( PLAYERCARD_RECORD.SHO, 1 );
						m_Pitcher.GetPlayerCardInfo().AddTodayRecord( PLAYERCARD_RECORD.SHO, 1 );
						
						// FOR QUEST
						if( m_UID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID )
						{
							int hitTick = m_Pitcher.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.P_HITS );
							int ballTick = m_Pitcher.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.P_BALLS );
							
							// Mission credit for the user's team only: no hits and no balls counts
							// as a perfect game, and no hits with at least one ball as a no-hit
							// no-run.
							if( hitTick == 0 )
							{
								if( ballTick == 0 )
								{
									GlobalData.GetLevelManager().m_MissionManager.AddMissionRecord( MISSION_RECORD_TYPE.P_PERFECTGAME );
								}
								else
								{
									GlobalData.GetLevelManager().m_MissionManager.AddMissionRecord( MISSION_RECORD_TYPE.P_NOHITNORUN );
								}								
							}							
						}
					}
				}
				else
				{
					if( winner == true )
					{
						m_Pitcher.GetPlayerCardInfo().AddTotalRecord( PLAYERCARD_RECORD.CG, 1 );
						m_Pitcher.GetPlayerCardInfo().AddMonthRecord( PLAYERCARD_RECORD.CG, 1 );
						m_Pitcher.GetPlayerCardInfo().AddTodayRecord( PLAYERCARD_RECORD.CG, 1 );
					}
				}
			}
			
			// The pitcher on the mound at the end gets WIN when he is the win entry, and SAVE, not
			// HOLD, for each hold entry naming him.
			if( winner == true )
			{
				if( win.IsPlayer( m_Pitcher ) == true )
				{
					m_Pitcher.GetPlayerCardInfo().AddTotalRecord( PLAYERCARD_RECORD.WIN, 1 );
					m_Pitcher.GetPlayerCardInfo().AddMonthRecord( PLAYERCARD_RECORD.WIN, 1 );
					m_Pitcher.GetPlayerCardInfo().AddTodayRecord( PLAYERCARD_RECORD.WIN, 1 );
				}
				
				for( int i = 0; i < hold.Count; i++ )
				{
					if( hold[i].IsPlayer( m_Pitcher ) == true )
					{
						m_Pitcher.GetPlayerCardInfo().AddTotalRecord( PLAYERCARD_RECORD.SAVE, 1 );
						m_Pitcher.GetPlayerCardInfo().AddMonthRecord( PLAYERCARD_RECORD.SAVE, 1 );
						m_Pitcher.GetPlayerCardInfo().AddTodayRecord( PLAYERCARD_RECORD.SAVE, 1 );
					}
				}				
			}
			else
			{
				if( lose.IsPlayer( m_Pitcher ) == true )
				{
					m_Pitcher.GetPlayerCardInfo().AddTotalRecord( PLAYERCARD_RECORD.LOSE, 1 );
					m_Pitcher.GetPlayerCardInfo().AddMonthRecord( PLAYERCARD_RECORD.LOSE, 1 );
					m_Pitcher.GetPlayerCardInfo().AddTodayRecord( PLAYERCARD_RECORD.LOSE, 1 );
				}
			}
		}

		// Relievers, including a starter swapped into this array by ChangePitcher, receive the
		// same games, win and loss credit.
		for( int i = 0; i < 6; i++ )
		{
			if( m_PitcherSub[i].GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.GAMES ) != 0 )
			{
				m_PitcherSub[i].GetPlayerCardInfo().AddTotalRecord( PLAYERCARD_RECORD.GAMES, 1 );
				m_PitcherSub[i].GetPlayerCardInfo().AddMonthRecord( PLAYERCARD_RECORD.GAMES, 1 );
				
				// quality start
				if( m_StartPitcher == m_PitcherSub[i].GetPlayerCardInfo().GetCardID() )
				{
					// This repeat of the quality-start test covers a starter who was relieved and
					// so sits in m_PitcherSub when the game ends.
					if( m_PitcherSub[i].GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.OUTS ) >= 18 &&
						m_PitcherSub[i].GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.P_RUNS ) <= 3 )
					{
						m_PitcherSub[i].GetPlayerCardInfo().AddTotalRecord( PLAYERCARD_RECORD.QS, 1 );
						m_PitcherSub[i].GetPlayerCardInfo().AddMonthRecord( PLAYERCARD_RECORD.QS, 1 );
						m_PitcherSub[i].GetPlayerCardInfo().AddTodayRecord( PLAYERCARD_RECORD.QS, 1 );
					}
				}
				
				// Every hold entry that names this reliever adds one HOLD.
				for( int j = 0; j < hold.Count; j++ )
				{
					if( hold[j].IsPlayer( m_PitcherSub[i] ) == true )
					{
						m_PitcherSub[i].GetPlayerCardInfo().AddTotalRecord( PLAYERCARD_RECORD.HOLD, 1 );
						m_PitcherSub[i].GetPlayerCardInfo().AddMonthRecord( PLAYERCARD_RECORD.HOLD, 1 );
						m_PitcherSub[i].GetPlayerCardInfo().AddTodayRecord( PLAYERCARD_RECORD.HOLD, 1 );
					}
				}
				
				if( winner == true )
				{
					if( win.IsPlayer( m_PitcherSub[i] ) == true )
					{
						m_PitcherSub[i].GetPlayerCardInfo().AddTotalRecord( PLAYERCARD_RECORD.WIN, 1 );
						m_PitcherSub[i].GetPlayerCardInfo().AddMonthRecord( PLAYERCARD_RECORD.WIN, 1 );
						m_PitcherSub[i].GetPlayerCardInfo().AddTodayRecord( PLAYERCARD_RECORD.WIN, 1 );
					}
				}
				else
				{
					if( lose.IsPlayer( m_PitcherSub[i] ) == true )
					{
						m_PitcherSub[i].GetPlayerCardInfo().AddTotalRecord( PLAYERCARD_RECORD.LOSE, 1 );
						m_PitcherSub[i].GetPlayerCardInfo().AddMonthRecord( PLAYERCARD_RECORD.LOSE, 1 );
						m_PitcherSub[i].GetPlayerCardInfo().AddTodayRecord( PLAYERCARD_RECORD.LOSE, 1 );
					}
				}
			}
		}

		// batters
		for( int i = 0; i < 9; i++ )
		{
			// Batters who played get a game, and the one named by winningHit also gets a winning
			// hit; this runs in both wins and losses.
			if( m_BatterLineup[i].GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.GAMES ) != 0 )
			{
				m_BatterLineup[i].GetPlayerCardInfo().AddTotalRecord( PLAYERCARD_RECORD.GAMES, 1 );
				m_BatterLineup[i].GetPlayerCardInfo().AddMonthRecord( PLAYERCARD_RECORD.GAMES, 1 );

				if( winningHit.IsPlayer( m_BatterLineup[i] ) == true )
				{
					m_BatterLineup[i].GetPlayerCardInfo().AddTotalRecord( PLAYERCARD_RECORD.WINNING_HIT, 1 );
					m_BatterLineup[i].GetPlayerCardInfo().AddMonthRecord( PLAYERCARD_RECORD.WINNING_HIT, 1 );
					m_BatterLineup[i].GetPlayerCardInfo().AddTodayRecord( PLAYERCARD_RECORD.WINNING_HIT, 1 );
				}
			}
		}

		for( int i = 0; i < 6; i++ )
		{
			if( m_BatterSub[i].GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.GAMES ) != 0 )
			{
				m_BatterSub[i].GetPlayerCardInfo().AddTotalRecord( PLAYERCARD_RECORD.GAMES, 1 );
				m_BatterSub[i].GetPlayerCardInfo().AddMonthRecord( PLAYERCARD_RECORD.GAMES, 1 );

				if( winningHit.IsPlayer( m_BatterSub[i] ) == true )
				{
					m_BatterSub[i].GetPlayerCardInfo().AddTotalRecord( PLAYERCARD_RECORD.WINNING_HIT, 1 );
					m_BatterSub[i].GetPlayerCardInfo().AddMonthRecord( PLAYERCARD_RECORD.WINNING_HIT, 1 );
					m_BatterSub[i].GetPlayerCardInfo().AddTodayRecord( PLAYERCARD_RECORD.WINNING_HIT, 1 );
				}
			}
		}
	}

	// team score tick
	public void AddScore( int inning )
	{
		// inning is 1-based; inning 3 adds to m_InningScore[2].
		m_Score++;
		m_InningScore[inning-1]++;

		// The check is for exactly 10, so the mission fires once, at the tenth run in an inning,
		// and only for the user's team when the current pitcher has a unique ID above zero.
		if( m_InningScore[inning-1] == 10 && m_Pitcher.GetPlayerCardInfo().GetUniqueID() > 0 )
		{
			if( m_UID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID )
			{
				GlobalData.GetLevelManager().m_MissionManager.AddMissionRecord( MISSION_RECORD_TYPE.B_1IP10R );
			}
		}
	}

	public void AddHit()
	{
		m_HCount++;
	}

	public void AddBB()
	{
		m_BBCount++;
	}

	public AISimulationPlayer GetCurrBatter()
	{
		// Returns whoever now fills the current slot, so a batter swapped in by ChangeBatter is
		// returned here.
		return m_BatterLineup[m_CurrBatterLineUp];
	}

	// for result
	public AISimulationPlayer GetPlayer( uint cardID )
	{
		// Searches the lineup, then bench, current pitcher and relievers, and returns the first
		// match or null; a search for 0 returns the first slot whose card ID is 0.
		for( int i = 0; i < 9; i++ )
		{
			if( m_BatterLineup[i].GetPlayerCardInfo().GetCardID() == cardID )
				return m_BatterLineup[i];
		}

		for( int i = 0; i < 6; i++ )
		{
			if( m_BatterSub[i].GetPlayerCardInfo().GetCardID() == cardID )
				return m_BatterSub[i];
		}

		if( m_Pitcher.GetPlayerCardInfo().GetCardID() == cardID )
			return m_Pitcher;

		for( int i = 0; i < 6; i++ )
		{
			if( m_PitcherSub[i].GetPlayerCardInfo().GetCardID() == cardID )
				return m_PitcherSub[i];
		}

		return null;
	}

	public AISimulationPlayer GetDefensePlayer( BPLAYER_DEF_POSITION position )
	{
		// The pitcher is found by role alone; other positions match only lineup players'
		// current-game positions, so bench players are never returned.
		if( position == BPLAYER_DEF_POSITION.eBPDP_PITCHER )
			return m_Pitcher;

		for( int i = 0; i < 9; i++ )
		{
			if( m_BatterLineup[i].GetPlayerCardInfo().GetCurrGameDefensePosition() == (int)position )
				return m_BatterLineup[i];
		}

		return null;
	}

	public AISimulationPlayer CatchPlayer( Vector3 pos )
	{
		// Tests the pitcher and then lineup players in batting order; the first whose catch test
		// passes is returned, or null when none does.
		if( m_Pitcher.IsCatch( pos ) == true )
			return m_Pitcher;

		for( int i = 0; i < 9; i++ )
		{
			if( m_BatterLineup[i].IsCatch( pos ) == true )
				return m_BatterLineup[i];
		}

		return null;
	}

	public AISimulationPlayer BoundCatchPlayer( Vector3 pos )
	{
		// Same search order as CatchPlayer but using the bounce-catch test.
		if( m_Pitcher.IsBoundCatch( pos ) == true )
			return m_Pitcher;

		for( int i = 0; i < 9; i++ )
		{
			if( m_BatterLineup[i].IsBoundCatch( pos ) == true )
				return m_BatterLineup[i];
		}
		
		return null;
	}

	public AISimulationPlayer PositionNearPlayer( Vector3 pos )
	{
		// Picks the fielder whose defensive spot is nearest pos, pitcher first, then batting
		// order; strict less-than keeps the earlier player on a tie, so equal distances of 5 for
		// the pitcher and the first baseman return the pitcher.
		float distance = float.MaxValue;
		AISimulationPlayer returnPlayer = null;

		if( Vector3.Distance( m_Pitcher.m_DefensePosition, pos ) < distance )
		{
			returnPlayer = m_Pitcher;
			distance = Vector3.Distance( m_Pitcher.m_DefensePosition, pos );
		}

		for( int i = 0; i < 9; i++ )
		{
			if( Vector3.Distance( m_BatterLineup[i].m_DefensePosition, pos ) < distance )
			{
				returnPlayer = m_BatterLineup[i];
				distance = Vector3.Distance( m_BatterLineup[i].m_DefensePosition, pos );
			}
		}

		return returnPlayer;
	}

	public void AddNextLineUp()
	{
		// Moves to the next batter and wraps after the ninth: index 8 becomes 0.
		m_CurrBatterLineUp++;
		if( m_CurrBatterLineUp == 9 )
			m_CurrBatterLineUp = 0;
	}

	private bool CheckPositionDefence( BPLAYER_DEF_POSITION position, AISimulationPlayer batter )
	{
		// Decides whether a bench batter may take a given position; card ID 0 or a missing
		// position-table row means no.
		if( batter.GetPlayerCardInfo().GetCardID() <= 0 )
			return false;

		BPlayerPositionTBL positionTBL = (BPlayerPositionTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(  TBL_NAME.eTN_PLAYER_POSITION_TBL );
		BPlayerPosition	positionData;

	
		if( false == positionTBL.FindFromTBL( batter.GetPlayerCardBaseInfo().GetBatterPositionID(), out positionData ) )
			return false;

		switch( position )
		{
		// DH is open to anyone; the eight fielding positions read m_Position entries 0 to 7, where
		// a value above zero allows the move, and pitcher or any other position is refused.
		case BPLAYER_DEF_POSITION.eBPDP_DH:
			return true;
		case BPLAYER_DEF_POSITION.eBPDP_CATCHER:
			if( positionData.m_Position[0] > 0 ) return true;
			break;
		case BPLAYER_DEF_POSITION.eBPDP_1STBASE:
			if( positionData.m_Position[1] > 0 ) return true;
			break;
		case BPLAYER_DEF_POSITION.eBPDP_2STBASE:
			if( positionData.m_Position[2] > 0 ) return true;
			break;
		case BPLAYER_DEF_POSITION.eBPDP_3STBASE:
			if( positionData.m_Position[3] > 0 ) return true;
			break;
		case BPLAYER_DEF_POSITION.eBPDP_SSMAN:
			if( positionData.m_Position[4] > 0 ) return true;
			break;
		case BPLAYER_DEF_POSITION.eBPDP_LFMAN:
			if( positionData.m_Position[5] > 0 ) return true;
			break;
		case BPLAYER_DEF_POSITION.eBPDP_CFMAN:
			if( positionData.m_Position[6] > 0 ) return true;
			break;
		case BPLAYER_DEF_POSITION.eBPDP_RFMAN:
			if( positionData.m_Position[7] > 0 ) return true;
			break;
		}

		return false;
	}

	// ai auto change
	public bool ChangeBatter( bool LHandPitcher )
	{
		// Looks for a bench batter, unused today and able to play the current batter's position,
		// to replace the current batter against a pitcher of the given hand; returns true when a
		// swap was made.
		float currStat = 0f;
		float swapStat = 0f;

		AISimulationPlayer	swapCardInfo = null;
		float				maxStat = 0f;
		int					maxStatSlot = 0;
		for( int i = 0; i < 6; i++ )
		{
			// today used.
			if( m_BatterSub[i].GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.GAMES ) > 0 ) continue;

			// The candidate must be able to play the position the current batter holds in this
			// game.
			if( CheckPositionDefence( (BPLAYER_DEF_POSITION )m_BatterLineup[m_CurrBatterLineUp].GetPlayerCardInfo().GetCurrGameDefensePosition(), m_BatterSub[i] ) == false )
				continue;

			if( LHandPitcher == true )
			{
				currStat = m_BatterLineup[ m_CurrBatterLineUp ].GetPlayerCardBaseInfo().GetBatterStatLP();

				swapStat = m_BatterSub[i].GetPlayerCardBaseInfo().GetBatterStatLP();
			}
			else
			{
				currStat = m_BatterLineup[ m_CurrBatterLineUp ].GetPlayerCardBaseInfo().GetBatterStatRP();

				swapStat = m_BatterSub[i].GetPlayerCardBaseInfo().GetBatterStatRP();
			}

			// A candidate must beat the current batter's stat times the configured revision
			// factor, and the best such stat wins; with a factor of 1.2 and a current stat of 50,
			// a bench stat must exceed 60. Since maxStat starts at 0, a stat of 0 never qualifies.
			if( swapStat > currStat * GlobalData.GetLevelManager().m_AISimulationData.GetData( AI_SIMULATION_DATA.eASD_BATTER_CHANGE_REVISION ) )
			{
				if( swapStat > maxStat )
				{
					swapCardInfo = m_BatterSub[i];

					maxStat = swapStat;
					maxStatSlot = i;
				}
			}
		}

		if( swapCardInfo != null )
		{
			AISimulationPlayer currCardInfo = null;

			currCardInfo = m_BatterLineup[ m_CurrBatterLineUp ];
			
			// The swapped-in batter is marked as having played and takes over the old batter's
			// position and spot on the field; the old batter goes to the freed bench slot, where
			// his own games record can keep him from being picked again.
			m_BatterLineup[ m_CurrBatterLineUp ] = m_BatterSub[ maxStatSlot ];
			
			m_BatterLineup[ m_CurrBatterLineUp ].GetPlayerCardInfo().SetTodayRecordValue( PLAYERCARD_RECORD.GAMES, 1 );
			m_BatterLineup[ m_CurrBatterLineUp ].GetPlayerCardInfo().SetCurrGameDefensePosition( currCardInfo.GetPlayerCardInfo().GetCurrGameDefensePosition() );
			m_BatterLineup[ m_CurrBatterLineUp ].m_DefensePosition = currCardInfo.m_DefensePosition;

			m_BatterSub[ maxStatSlot ] = currCardInfo;

			return true;
		}

		return false;
	}

	/// <summary>
	/// Tries to bring in a reliever for the given relief slot; returns true when a swap was made.
	/// </summary>
	public bool ChangePitcher( BPLAYER_RP_SLOT slot )
	{
		// today used.
		if( m_PitcherSub[ (int)slot ].GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.GAMES ) == 0 && 
			m_PitcherSub[ (int)slot ].GetPlayerCardInfo().GetCurrentStaminaRate() >= 0.3f )
		{
			// The reliever in that slot is used directly if he has not pitched today and has at
			// least 30 percent stamina; he takes the current pitcher's position and spot, and the
			// outgoing pitcher takes his array slot.
			AISimulationPlayer currCardInfo = null;

			currCardInfo = m_Pitcher;

			m_Pitcher = m_PitcherSub[ (int)slot ];
			m_Pitcher.GetPlayerCardInfo().SetTodayRecordValue( PLAYERCARD_RECORD.GAMES, 1 );
			m_Pitcher.GetPlayerCardInfo().SetCurrGameDefensePosition( currCardInfo.GetPlayerCardInfo().GetCurrGameDefensePosition() );
			m_Pitcher.m_DefensePosition = currCardInfo.m_DefensePosition;

			m_PitcherSub[ (int)slot ] = currCardInfo;

			return true;
		}

		// Current Pitcher
		if( m_Pitcher.m_ReliefSlot == slot && m_Pitcher.GetPlayerCardInfo().GetCurrentStaminaRate() > 0 ) return false; 

		// change
		AISimulationPlayer	swapCardInfo = null;
		// Otherwise the scan below picks the unused reliever with the highest league stamina among
		// slots 0 up to the closer's slot.
		float				currMaxStamina		= 0f;
		int					currslot			= 0;

		for( int i = 0; i <= (int)BPLAYER_RP_SLOT.eBRPS_CLOSER; i++ )
		{
			// The requested slot is skipped only when a candidate has already been found, so it
			// can still win if it comes first in the scan.
			if( i == (int)slot && swapCardInfo != null ) continue;

			if( m_PitcherSub[i].GetPlayerCardInfo().GetCardID() > 0 && 
			   m_PitcherSub[i].GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.GAMES ) == 0 &&
				m_PitcherSub[i].GetPlayerCardInfo().GetCurrentLeagueStamina() > currMaxStamina )
			{
				swapCardInfo = m_PitcherSub[i];
				currMaxStamina = m_PitcherSub[i].GetPlayerCardInfo().GetCurrentLeagueStamina();
				currslot = i;
			}
		}

		// no one found, fall back to the last slot
		if( swapCardInfo == null && m_PitcherSub[ (int)BPLAYER_RP_SLOT.eBRPS_NP ].GetPlayerCardInfo().GetCardID() > 0 && m_PitcherSub[ (int)BPLAYER_RP_SLOT.eBRPS_NP ].GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.GAMES ) == 0 )
		{
			// If the scan finds no one, the eBRPS_NP slot is used when it holds a card that has
			// not pitched today.
			swapCardInfo = m_PitcherSub[ (int)BPLAYER_RP_SLOT.eBRPS_NP ];
			currslot = (int)BPLAYER_RP_SLOT.eBRPS_NP;
		}


		if( swapCardInfo != null )
		{
			AISimulationPlayer currCardInfo = null;
			
			currCardInfo = m_Pitcher;
			
			// Same exchange as the direct case: the new pitcher is marked as played and inherits
			// position and spot, and the outgoing pitcher takes the vacated reliever slot.
			m_Pitcher = m_PitcherSub[ currslot ];
			m_Pitcher.GetPlayerCardInfo().SetTodayRecordValue( PLAYERCARD_RECORD.GAMES, 1 );
			m_Pitcher.GetPlayerCardInfo().SetCurrGameDefensePosition( currCardInfo.GetPlayerCardInfo().GetCurrGameDefensePosition() );
			m_Pitcher.m_DefensePosition = currCardInfo.m_DefensePosition;

			m_PitcherSub[ (int)currslot ] = currCardInfo;
			
			return true;
		}
		
		return false;
	}

	public void OnDrawGizmos()
	{
		// Only the nine lineup players and the pitcher are drawn; bench players and relievers have
		// no gizmos.
		for( int i = 0; i < 9; i++ )
		{
			m_BatterLineup[i].OnDrawGizmos();
		}
		
		m_Pitcher.OnDrawGizmos();
	}
}
