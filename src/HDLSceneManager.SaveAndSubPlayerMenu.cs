/*
 * Holds the match-flow side of the scene manager: copying live game state into the saved
 * simulation record and back, counting balls, strikes and runs, the per-frame update, and the
 * in-game menu used to swap players. The saved record is picked by mode flags in a fixed order,
 * league first, then network battle, then the default one. SaveOnGameData and TBCToPlayPitcherInfo
 * move the same fields (win, lose and hold pitchers, winning-hit batter) in opposite directions.
 * The menu handlers share m_pause, which stops Update, and the active UI layer chosen through
 * SetUICameraLayerMask.
 */
using UnityEngine;


public partial class HDLSceneManager : MonoBehaviourExtend ,INetwork
{
	/// <summary>
	/// Copies the decision pitchers and the winning-hit batter from the saved simulation record of
	/// the current mode into the live pitcher info. Each player is found by UID in the team that
	/// fits the result. Win pitcher and winning-hit batter come from the leading side and the lose
	/// pitcher from the trailing side. The three mode branches differ only in which record they
	/// read.
	/// </summary>
	public void TBCToPlayPitcherInfo()
	{
		// League mode takes priority. If both league and network flags are set, only the league
		// record is read.
		if ( GlobalData.g_bLeagueMode == true )
		{
			// On a tied score neither branch runs, so the win pitcher, lose pitcher and
			// winning-hit batter keep whatever values they already held.
			if (m_HomeTeamPoint > m_AwayTeamPoint)
			{
				m_AIPlayerManager.m_PitcherInfo.m_WinPitcher = m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_HOME].GetPlayer(m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_winPitcher.m_PlayerUID);
				m_AIPlayerManager.m_PitcherInfo.m_LosePitcher = m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_AWAY].GetPlayer(m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_losePitcher.m_PlayerUID);
				m_AIPlayerManager.m_WinningHitBatter = m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_HOME].GetPlayer(m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_winningHitBatter.m_PlayerUID);		
			} 
			else if ( m_HomeTeamPoint < m_AwayTeamPoint )  
			{
				m_AIPlayerManager.m_PitcherInfo.m_WinPitcher = m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_AWAY].GetPlayer(m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_winPitcher.m_PlayerUID);
				m_AIPlayerManager.m_PitcherInfo.m_LosePitcher = m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_HOME].GetPlayer(m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_losePitcher.m_PlayerUID);
				m_AIPlayerManager.m_WinningHitBatter = m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_AWAY].GetPlayer(m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_winningHitBatter.m_PlayerUID);		
			}
			
			AIPlayer player = null;
			// The hold list is rebuilt from scratch, so entries from an earlier call do not pile
			// up.
			m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher.Clear();
			
			for ( int i = 0 ; i < m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_holdPitcher.Count ; i++ )
			{
				// Hold pitchers can belong to either side. Home is searched first, then away, and
				// a UID found in neither team is dropped without notice.
				player = m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_HOME].GetPlayer(m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_holdPitcher[i].m_PlayerUID);
				
				if ( player != null )
				{
					m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher.Add(player);
				}
				else
				{
					player = m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_AWAY].GetPlayer(m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_holdPitcher[i].m_PlayerUID);
					if ( player != null )
					{
						m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher.Add(player);
					}
				}
			}
		} 	
		else if ( GlobalData.g_bNetworkBattleMode == true )
		{
			// Same lookup as the league branch, reading the network battle record instead.
			if (m_HomeTeamPoint > m_AwayTeamPoint)
			{
				m_AIPlayerManager.m_PitcherInfo.m_WinPitcher = m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_HOME].GetPlayer(m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_winPitcher.m_PlayerUID);
				m_AIPlayerManager.m_PitcherInfo.m_LosePitcher = m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_AWAY].GetPlayer(m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_losePitcher.m_PlayerUID);
				m_AIPlayerManager.m_WinningHitBatter = m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_HOME].GetPlayer(m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_winningHitBatter.m_PlayerUID);		
			} 
			else if ( m_HomeTeamPoint < m_AwayTeamPoint )  
			{
				m_AIPlayerManager.m_PitcherInfo.m_WinPitcher = m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_AWAY].GetPlayer(m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_winPitcher.m_PlayerUID);
				m_AIPlayerManager.m_PitcherInfo.m_LosePitcher = m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_HOME].GetPlayer(m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_losePitcher.m_PlayerUID);
				m_AIPlayerManager.m_WinningHitBatter = m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_AWAY].GetPlayer(m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_winningHitBatter.m_PlayerUID);		
			}
			
			AIPlayer player = null;
			m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher.Clear();
			
			for ( int i = 0 ; i < m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_holdPitcher.Count ; i++ )
			{
				player = m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_HOME].GetPlayer(m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_holdPitcher[i].m_PlayerUID);
				
				if ( player != null )
				{
					m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher.Add(player);
				}
				else
				{
					player = m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_AWAY].GetPlayer(m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_holdPitcher[i].m_PlayerUID);
					if ( player != null )
					{
						m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher.Add(player);
					}
				}
			}
		}
		else 
		{
			// Default branch for games that are neither league nor network battle. It reads the
			// plain simulation record.
			if (m_HomeTeamPoint > m_AwayTeamPoint)
			{
				m_AIPlayerManager.m_PitcherInfo.m_WinPitcher = m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_HOME].GetPlayer(m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_winPitcher.m_PlayerUID);
				m_AIPlayerManager.m_PitcherInfo.m_LosePitcher = m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_AWAY].GetPlayer(m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_losePitcher.m_PlayerUID);
				m_AIPlayerManager.m_WinningHitBatter = m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_HOME].GetPlayer(m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_winningHitBatter.m_PlayerUID);		
			} 
			else if ( m_HomeTeamPoint < m_AwayTeamPoint )  
			{
				m_AIPlayerManager.m_PitcherInfo.m_WinPitcher = m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_AWAY].GetPlayer(m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_winPitcher.m_PlayerUID);
				m_AIPlayerManager.m_PitcherInfo.m_LosePitcher = m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_HOME].GetPlayer(m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_losePitcher.m_PlayerUID);
				m_AIPlayerManager.m_WinningHitBatter = m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_AWAY].GetPlayer(m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_winningHitBatter.m_PlayerUID);		
			}
			
			AIPlayer player = null;
			m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher.Clear();
			
			for ( int i = 0 ; i < m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_holdPitcher.Count ; i++ )
			{
				player = m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_HOME].GetPlayer(m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_holdPitcher[i].m_PlayerUID);
				
				if ( player != null )
				{
					m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher.Add(player);
				}
				else
				{
					player = m_AIPlayerManager.m_TeamManager[(int)AI_TEAM_TYPE.eATT_AWAY].GetPlayer(m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_holdPitcher[i].m_PlayerUID);
					if ( player != null )
					{
						m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher.Add(player);
					}
				}
			}
		}
	}
	/// <summary>
	/// Bumps the play counter on the record of the current mode. The same league, network, default
	/// priority applies, so exactly one counter moves per call.
	/// </summary>
	public void AddPlayCount()
	{			
		if ( GlobalData.g_bLeagueMode == true )
		{
			
			m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager.m_PlayCount++;
		}
		else if ( GlobalData.g_bNetworkBattleMode == true )
		{
			m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager.m_PlayCount++;
		}
		else
		{			
			m_LevelManager.m_GameDataStorage.m_AISimulationManager.m_PlayCount++;		
			
		}
	}
	/// <summary>
	/// Writes the live game state (count, inning, runners, decision pitchers, lineups, scores) into
	/// the simulation record of the current mode, then persists it. Network battle games stop after
	/// the in-memory copy and never reach the file writes. Test mode writes nothing at all.
	/// </summary>
	public void SaveOnGameData()
	{
		if ( GlobalData.g_bTestMode == true )
			return;

		AISimulationManager _AISimulationManager = null;
			
		if ( GlobalData.g_bLeagueMode == true )
		{				
			_AISimulationManager = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager;				
		}
		else if ( GlobalData.g_bNetworkBattleMode == true )
		{				
			_AISimulationManager = m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager;				
		}
		else
		{											
			_AISimulationManager = m_LevelManager.m_GameDataStorage.m_AISimulationManager;							
		}
		
		// Team buff values are tied to one inning. When the stored buff inning differs from the
		// live inning they are cleared before the new inning is saved.
		if ( _AISimulationManager.m_TeamBuffInning != m_Inning )
		{
			_AISimulationManager.ClearMyTeamBuffValue();
		}
		
		// Marks the record as a game in progress, alongside the count and inning written below.
		_AISimulationManager.m_IsGameOn     = true;
		_AISimulationManager.m_InningType   = m_InningType;
		_AISimulationManager.m_Inning	    = m_Inning;
		_AISimulationManager.m_OutCount 	= m_OutCount;
		_AISimulationManager.m_StrikeCount 	= m_StrikeCount;
		_AISimulationManager.m_BallCount 	= m_BallCount;
		
		// Base slots 0, 1 and 2 hold the first, second and third base runner. Each slot stores the
		// runner data and the pitcher charged with putting him on base, or null in both fields
		// when the base is empty.
		if ( m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER) != null )
		{
			_AISimulationManager.m_BaseRunner[0].m_Runner = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER).m_AIPlayerData;
			_AISimulationManager.m_BaseRunner[0].m_OnBasePitcher = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER).m_OnBasePitcher.m_AIPlayerData;
			
			uint cardID = _AISimulationManager.m_BaseRunner[0].m_Runner.GetPlayerCardInfo().GetCardID();
			// A runner whose card ID is not in the attacking team's current lineup (lookup returns
			// -1) is only written to the log. The save still goes ahead.
			if ( m_AIPlayerManager.m_AttackTeam.GetBatterCurrLineUP( cardID ) == -1 )
			{				
				GlobalData.GetLevelManager().ReportLogFile("Runner CardId is not Exist");
			}				
		}
		else
		{
			_AISimulationManager.m_BaseRunner[0].m_Runner = null;
			_AISimulationManager.m_BaseRunner[0].m_OnBasePitcher = null;
		}
		
		if ( m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER) != null )
		{
			_AISimulationManager.m_BaseRunner[1].m_Runner = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER).m_AIPlayerData;
			_AISimulationManager.m_BaseRunner[1].m_OnBasePitcher = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER).m_OnBasePitcher.m_AIPlayerData;
			
			uint cardID = _AISimulationManager.m_BaseRunner[1].m_Runner.GetPlayerCardInfo().GetCardID();
			if ( m_AIPlayerManager.m_AttackTeam.GetBatterCurrLineUP( cardID ) == -1 )
			{				
				GlobalData.GetLevelManager().ReportLogFile("Runner CardId is not Exist");
			}
		}	
		else
		{						
			_AISimulationManager.m_BaseRunner[1].m_Runner 		 = null;
			_AISimulationManager.m_BaseRunner[1].m_OnBasePitcher = null;			
		}
		
		if ( m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER) != null )
		{
			_AISimulationManager.m_BaseRunner[2].m_Runner = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER).m_AIPlayerData;
			_AISimulationManager.m_BaseRunner[2].m_OnBasePitcher = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER).m_OnBasePitcher.m_AIPlayerData;
			
			uint cardID = _AISimulationManager.m_BaseRunner[2].m_Runner.GetPlayerCardInfo().GetCardID();
			if ( m_AIPlayerManager.m_AttackTeam.GetBatterCurrLineUP( cardID ) == -1 )
			{				
				GlobalData.GetLevelManager().ReportLogFile("Runner CardId is not Exist");
			}
		}
		else
		{
			_AISimulationManager.m_BaseRunner[2].m_Runner = null;
			_AISimulationManager.m_BaseRunner[2].m_OnBasePitcher = null;
		}
		
		// Each decision slot either takes the live player's data or is cleared, so a stale value
		// from an earlier save never survives.
		if ( m_AIPlayerManager.m_PitcherInfo.m_WinPitcher != null )
		{	
			_AISimulationManager.m_winPitcher.SetPlayer( m_AIPlayerManager.m_PitcherInfo.m_WinPitcher.m_AIPlayerData);
		}
		else
		{
			_AISimulationManager.m_winPitcher.Clear();
		}
		
		if ( m_AIPlayerManager.m_PitcherInfo.m_LosePitcher != null )
		{	
			_AISimulationManager.m_losePitcher.SetPlayer(m_AIPlayerManager.m_PitcherInfo.m_LosePitcher.m_AIPlayerData);
		}
		else
		{
			_AISimulationManager.m_losePitcher.Clear();
		}
		
		if ( m_AIPlayerManager.m_WinningHitBatter != null )
		{
			_AISimulationManager.m_winningHitBatter.SetPlayer(m_AIPlayerManager.m_WinningHitBatter.m_AIPlayerData);
		}
		else
		{
			_AISimulationManager.m_winningHitBatter.Clear();
		}
		
		// The saved hold list is rebuilt with a new entry per live hold pitcher, the reverse of
		// the lookup in TBCToPlayPitcherInfo.
		_AISimulationManager.m_holdPitcher.Clear();
		
		for ( int i = 0 ; i < m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher.Count ; i++ )
		{
			SimulPlayerInfo player = new SimulPlayerInfo();
			player.SetPlayer(m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher[i].m_AIPlayerData);
			_AISimulationManager.m_holdPitcher.Add(player);
		}
		
		// Index i walks both team managers. The same index selects the saved team and, through the
		// comparison with eATT_HOME, whether that team gets the home or away score.
		for ( int i = 0; i < 2; i++ )
		{						
			TeamManager manager = m_AIPlayerManager.m_TeamManager[i];		
			
			// Only the batting team finds the current hitter in its lineup. For the other team the
			// lookup returns -1, and the next lineup slot that team will use is stored instead.
			_AISimulationManager.m_Team[i].m_CurrBatterLineUp = manager.GetBatterCurrLineUP(m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_HITTER));
			if ( _AISimulationManager.m_Team[i].m_CurrBatterLineUp == -1 )
			{
				_AISimulationManager.m_Team[i].m_CurrBatterLineUp = (int)manager.GetBatterNextLineUP();
			}
			
			_AISimulationManager.m_Team[i].m_BatterLineup[(int)BATTER_LINEUP.eBL_NUM_1] = manager.GetBatter(BATTER_LINEUP.eBL_NUM_1).m_AIPlayerData;
			_AISimulationManager.m_Team[i].m_BatterLineup[(int)BATTER_LINEUP.eBL_NUM_2] = manager.GetBatter(BATTER_LINEUP.eBL_NUM_2).m_AIPlayerData;
			_AISimulationManager.m_Team[i].m_BatterLineup[(int)BATTER_LINEUP.eBL_NUM_3] = manager.GetBatter(BATTER_LINEUP.eBL_NUM_3).m_AIPlayerData;
			_AISimulationManager.m_Team[i].m_BatterLineup[(int)BATTER_LINEUP.eBL_NUM_4] = manager.GetBatter(BATTER_LINEUP.eBL_NUM_4).m_AIPlayerData;
			_AISimulationManager.m_Team[i].m_BatterLineup[(int)BATTER_LINEUP.eBL_NUM_5] = manager.GetBatter(BATTER_LINEUP.eBL_NUM_5).m_AIPlayerData;
			_AISimulationManager.m_Team[i].m_BatterLineup[(int)BATTER_LINEUP.eBL_NUM_6] = manager.GetBatter(BATTER_LINEUP.eBL_NUM_6).m_AIPlayerData;
			_AISimulationManager.m_Team[i].m_BatterLineup[(int)BATTER_LINEUP.eBL_NUM_7] = manager.GetBatter(BATTER_LINEUP.eBL_NUM_7).m_AIPlayerData;
			_AISimulationManager.m_Team[i].m_BatterLineup[(int)BATTER_LINEUP.eBL_NUM_8] = manager.GetBatter(BATTER_LINEUP.eBL_NUM_8).m_AIPlayerData;
			_AISimulationManager.m_Team[i].m_BatterLineup[(int)BATTER_LINEUP.eBL_NUM_9] = manager.GetBatter(BATTER_LINEUP.eBL_NUM_9).m_AIPlayerData;
			
			// Per-inning scores are copied for indices 0 to 11, twelve entries per team.
			for ( int j = 0 ; j < 12 ; j ++ )
			{
				_AISimulationManager.m_Team[i].m_InningScore[j] = manager.GetInningScore(j);
			}
			_AISimulationManager.m_Team[i].m_Score = (i == (int)AI_TEAM_TYPE.eATT_HOME) ? m_HomeTeamPoint : m_AwayTeamPoint;
			_AISimulationManager.m_Team[i].m_HCount = manager.GetHit();
			_AISimulationManager.m_Team[i].m_BBCount = manager.GetBall();
		}
			
		// Network battle games stop here, leaving the record filled in memory without writing it
		// out.
		if ( GlobalData.g_bNetworkBattleMode == true )
			return;
			
		// League games write the league record and raise the league-in-progress flag. Other games
		// write the default record and raise the exercise flag. WriteLocalGameData then persists
		// whichever flag was set.
		if ( GlobalData.g_bLeagueMode == true )
		{	
			m_LevelManager.m_GameDataStorage.WriteOnLeagueGameData();
			m_LevelManager.m_GameDataStorage.m_LocalGameData.m_IsLeagueGamePlaing = true;
		}
		else
		{	
			m_LevelManager.m_GameDataStorage.WriteOnGameData();
			m_LevelManager.m_GameDataStorage.m_LocalGameData.m_IsExerciseGamePlaing = true;
		}
		m_LevelManager.m_GameDataStorage.WriteLocalGameData(); 
		
		SavePlayerData();
	}
	
	/// <summary>
	/// Persists the player data of the team. League mode writes league team data plus card records;
	/// otherwise network battle and test mode skip the write. When reached from SaveOnGameData
	/// those two modes have already returned earlier.
	/// </summary>
	public void	SavePlayerData()
	{
		if ( GlobalData.g_bLeagueMode == true )
		{
			m_LevelManager.m_GameDataStorage.WriteLeagueTeamPlayerData();
			m_LevelManager.m_MyTeamPlayerCardManager.SaveMyteamPlayerCardRecord();
		}
		else
		{
			if ( GlobalData.g_bNetworkBattleMode == true || GlobalData.g_bTestMode == true)
				return;

			m_LevelManager.m_GameDataStorage.WriteTeamPlayerData();
		}
	}
	
	/// <summary>
	/// Applies one strike. Example: a count of 2 becomes 3 after IncStrikeCount, which passes the
	/// check, so the hitter is struck out and the out UI is shown. Counts of 1 and 2 only play
	/// their own strike sound.
	/// </summary>
	public void AddStrikeCount()
	{	
		IncStrikeCount();
		if ( m_StrikeCount > 2 )
		{
			m_AIPlayerManager.m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_STRIKEOUT;
			m_AIPlayerManager.HitterOut();
			
			ShowOutUI(true);
		}
		else
		{
			switch( m_StrikeCount )
			{
			case 1:
				GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_STRIKE);
				break;
				
			case 2:
				GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_STRIKE2);
				break;
			}
		}
	}
	
	/// <summary>
	/// Applies one ball. Example: a count of 3 becomes 4 after IncBallCount, which is a walk, so
	/// the hit result UI and sound are shown and the batter's result is set.
	/// </summary>
	public void AddBallCount()
	{
		IncBallCount(); 
		
		if ( m_BallCount > 3 )
		{
			m_HDLHitScene.m_SceneUI.SetActiveHitResult(true,HIT_RESULT_TYPE.eHRT_FOURBALL);
			GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_FOURBALL);
			
			m_AIPlayerManager.SetAIBallStatus(AI_BALL_STATUS.eABS_BASE_ON_BALLS_STATUS);
			m_AIPlayerManager.m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_BALLS;
			// The current pitcher is stored as the one who put this batter on base. SaveOnGameData
			// later saves it with the runner.
			m_AIPlayerManager.m_BattingInfo.m_Hitter.m_OnBasePitcher = m_AIPlayerManager.GetPitcher();
		}
		
		// Only counts 1 to 3 have a ball sound. A fourth ball relies on the sound played in the
		// walk branch above.
		switch( m_BallCount )
		{
		case 1:
			GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_BALL);
			break;
			
		case 2:
			GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_BALL2);
			break;
			
		case 3:
			GlobalData.GetSoundManager().PlaySound(GAME_SOUND.eGS_BALL3);
			break;
		}
	}
	
	/// <summary>
	/// Adds one run to the batting side: the home team in the bottom half, the away team in the top
	/// half.
	/// </summary>
	public void	AddGamePoint( bool bAction )
	{
		switch( m_InningType)
		{
		case INNING_TYPE.eIT_BOTTOM:
			IncHomeTeamPoint();
			
			// Game-ending run check. Example: bottom of the 9th, home trails 3 to 4 and scores
			// twice. The first call ties the game, and the second makes it 5 to 4, so runners are
			// settled and the result runs right away. Passing bAction as true skips this check.
			if ( bAction == false && m_Inning >= 9 )
			{
				if ( m_HomeTeamPoint > m_AwayTeamPoint )
				{
					m_AIPlayerManager.AdjustRunnerPos();
					GameResult();
				}
			}
			break;
			
		// Scoring in the top half never ends the game here, so only the count changes.
		case INNING_TYPE.eIT_TOP:
			IncAwayTeamPoint();		
			break;
		}
	}
	
	public void AddPitcherPitchingCount()
	{
		m_AIPlayerManager.AddPitchingCount();
	}
	
	public void ShowSingleRewardUI( MissionInfo info)
	{
		m_HDLHitScene.m_SceneUI.ShowSingleRewardUI(info);
	}
	
	#region Update
	
	/// <summary>
	/// The TBC manager is updated every frame, even while a buff packet is awaited or the game is
	/// paused. Everything after the two early returns stops in either state.
	/// </summary>
	private void Update()
	{
		m_TBCManager.Update();
		if( UpdateBuffPaketWait() )
			return;
		if (m_pause == true)
			return;
		
		if ( m_AIPlayerManager != null )
		{
			m_AIPlayerManager.Update();
		}	
	
		if ( m_HDLHitScene != null )
		{
			m_HDLHitScene.Update();
		}
		
		if( m_Minimap != null )
		{
			m_Minimap.UpdatePosition();
		}
	}
	#endregion
	
	#region TopUI OnClick
	/// <summary>
	/// Returns the index of the first active UI layer, or -1 if none is active. It is a layer
	/// index, not a bit mask.
	/// </summary>
	private int	GetUICameraLayerMask()
	{
		for ( int i = 0; i < (int)GAME_UI_LAYER.eGUL_MAX; i++ )
		{
			if ( m_UILayer[i] != null && m_UILayer[i].activeSelf == true )
			{	
				return i;	
			}
		}
		
		return -1;
	}
	
	/// <summary>
	/// Activates only the requested UI layer and hides every other non-null layer. Layer 0 also
	/// shows or hides the minimap group along with it. A null layer slot is skipped, minimap
	/// included.
	/// </summary>
	private void SetUICameraLayerMask( GAME_UI_LAYER layer)
	{
		for ( int i = 0; i < (int)GAME_UI_LAYER.eGUL_MAX; i++ )
		{
			if ( m_UILayer[i] != null )
			{	
				if ( i == (int)layer )
				{
					m_UILayer[i].SetActive(true);					
					if ( i == 0 )
					{
						m_Minimap.ShowMinimapGroup(true);
					}
						
				}
				else
				{
					m_UILayer[i].SetActive(false);
					if ( i == 0 )
					{
						m_Minimap.ShowMinimapGroup(false);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Change-scene music is stopped before the state check, so it stops even when the menu does
	/// not open. The menu opens only in scene states 4 and 5. Setting m_pause halts AI and
	/// hit-scene updates in Update.
	/// </summary>
	private void OnMenuButton()
	{	
		GlobalData.GetSoundManager().StopBGM(GAME_BGM.eGBGM_CHANGE);
		
		if(m_HDLHitScene.m_SceneState.GetSceneState() != 4 &&
		   m_HDLHitScene.m_SceneState.GetSceneState() != 5)
			return;
		
		SetUICameraLayerMask(GAME_UI_LAYER.eGUL_MENU);
		m_GameMenuUI.ShowGameMenuGroup(true);
		m_pause = true;
		GlobalData.GetSoundManager().PauseCheerSong(true);
        GlobalData.GetSoundManager().StopSound(GAME_SOUND.eGS_SPECTATOR_BALLOON1);
        GlobalData.GetSoundManager().StopSound(GAME_SOUND.eGS_SPECTATOR_BALLOON2);
	}
	
	/// <summary>
	/// Closes the menu: saved tutorial state is cleared and tutorial 4 (batting) or 1 (pitching) is
	/// re-armed for the play type, then the play layer is restored and updates resume.
	/// </summary>
	private void OnMenuReturnButton()
	{
		GlobalData.GetTutorialManager().ClearSavedTutorial();
        if ( m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER )					
        {
            GlobalData.GetTutorialManager().ActiveTutorial(4, false);
        }
        else if ( m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER )		
        {
            GlobalData.GetTutorialManager().ActiveTutorial(1, false);			
        }		
		
		SetUICameraLayerMask(GAME_UI_LAYER.eGUL_PLAY);		
		m_GameMenuUI.ShowGameMenuGroup(false);
		m_pause = false;
		GlobalData.GetSoundManager().PauseCheerSong(false);
	}
	
	/// <summary>
	/// Fills every attack role slot from hitter up to the role count. Empty bases pass null, so the
	/// menu can show those slots as empty.
	/// </summary>
	private void SetAttackPlayer()
	{
		AIPlayer player = null;

		for ( AIATK_PLAYER_ROLE i = AIATK_PLAYER_ROLE.eAAPR_HITTER ; i < AIATK_PLAYER_ROLE.eAAPR_MAX ; i++ )
		{
			player = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(i);
			m_GameMenuUI.SetCurrAttackPlayer(i,player);
		}
	}
	
	/// <summary>
	/// The current pitcher is set apart. The DH is added first without a null check, then every
	/// fielding role from catcher onward except pitcher, skipping empty positions.
	/// </summary>
	private void SetDefencePlayer()
	{
		AIPlayer		player = null;
		
		m_GameMenuUI.SetCurrPitcher(m_AIPlayerManager.GetPitcher());
					
		player = m_AIPlayerManager.m_DefenseTeam.GetDHBatter();
		m_GameMenuUI.AddDefencePlayer(player);
				
		for ( AIDEF_PLAYER_ROLE2 i = AIDEF_PLAYER_ROLE2.eADPR_CATCHER ; i < AIDEF_PLAYER_ROLE2.eADPR_MAX ; i++ )
		{
			if ( i == AIDEF_PLAYER_ROLE2.eADPR_PITCHER )
				continue;
			
			player = m_AIPlayerManager.m_DefenseTeam.GetDefensePlayer(i);	
			
			if ( player != null )
			{
				m_GameMenuUI.AddDefencePlayer(player);
			}
		}	
	}
	
	/// <summary>
	/// Lists up to six bench batters of the attacking team who have no games recorded today, so
	/// players who already appeared are left out. The number counter packs the list. Example: if
	/// only slots 0 and 2 qualify, they become menu entries 0 and 1.
	/// </summary>
	private void SetBatterSubPlayer()
	{
		int number = 0;
		AIPlayer player = null;
		
		m_GameMenuUI.ClearSubPlayer();
		m_GameMenuUI.ShowBatterChangeGroup(true);
		
		for ( int i = 0 ; i < 6; i++ )
		{
			player = m_AIPlayerManager.m_AttackTeam.GetSubBatter(i);
			
			if ( player != null )
			{
				if (player.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) == 0)
				{
					m_GameMenuUI.AddSubPlayer(number,player);
					number++;
				}
			}
		}		
	}
	
	/// <summary>
	/// Same filter as the batter list, applied to the defending team's bench pitchers. The
	/// selected-pitcher panel is cleared afterward.
	/// </summary>
	private void SetPitcherSubPlayer()
	{
		int number = 0;
		AIPlayer player = null;
		
		m_GameMenuUI.ClearSubPlayer();
		m_GameMenuUI.ShowPitcherChangeGroup(true);
		
		for ( int i = 0 ; i < 6; i++ )
		{
			player = m_AIPlayerManager.m_DefenseTeam.GetSubPitcher(i);
			
			if ( player != null )
			{
				if (player.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) == 0)
				{
					m_GameMenuUI.AddSubPlayer(number,player);
					number++;
				}
			}
		}		
		
		m_GameMenuUI.ClearSelectPitcherInfo();
	}
	
	/// <summary>
	/// Lists the defending team's bench batters as fielder substitutes. They are shown in the
	/// pitcher change group, and the selected-pitcher panel is cleared the same way.
	/// </summary>
	private void SetDefenceSubPlayer()
	{
		int number = 0;
		AIPlayer player = null;
		
		m_GameMenuUI.ClearSubPlayer();
		m_GameMenuUI.ShowPitcherChangeGroup(true);
		
		for ( int i = 0 ; i < 6; i++ )
		{
			player = m_AIPlayerManager.m_DefenseTeam.GetSubBatter(i);
			
			if ( player != null )
			{
				if (player.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) == 0)
				{
					m_GameMenuUI.AddSubPlayer(number,player);
					number++;
				}
			}
		}
		m_GameMenuUI.ClearSelectPitcherInfo();
	}
	
	/// <summary>
	/// Opens the substitution screen. It plays the change music that OnMenuButton stops, switches
	/// to the player change layer, and disables the card change button until a choice is made.
	/// Batting shows the attackers and bench batters with the hitter preselected. Pitching shows
	/// the fielders and bench pitchers with the pitcher preselected.
	/// </summary>
	private void OnPlayerChangeButton()
	{				
		GlobalData.GetSoundManager().PlayBGM(GAME_BGM.eGBGM_CHANGE);
		
		SetUICameraLayerMask(GAME_UI_LAYER.eGUL_PLAYER_CHANGE);
		m_GameMenuUI.ShowPlayerGroup(m_PlayType);
		m_GameMenuUI.SetEnableCardChangeButton(false);
		if ( m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER )					
		{
			SetAttackPlayer();
			SetBatterSubPlayer();
			m_GameMenuUI.ShowPitcherTab(false);
			m_GameMenuUI.OnPitcherTab(false);
			m_GameMenuUI.SetDefaultSelectCurrBatter( m_AIPlayerManager.GetHitter());
			
		}
		else if ( m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER )		
		{
			SetDefencePlayer();
			SetPitcherSubPlayer();	
			m_GameMenuUI.ShowPitcherTab(true);
			m_GameMenuUI.OnPitcherTab(true);
			m_GameMenuUI.SetDefaultSelectCurrPitcher( m_AIPlayerManager.GetPitcher() );
		}
		
		// Tutorial 7 is armed each time the substitution screen opens, in either play type.
		GlobalData.GetTutorialManager().ActiveTutorial(7, false);
	}
	
	/// <summary>
	/// Rebuilds the same lists as OnPlayerChangeButton but leaves music, layer and default
	/// selection alone. Suited to a refresh after a substitution.
	/// </summary>
	private void ReflashPlayerList()
	{
		if ( m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER )					
		{
			SetAttackPlayer();
			SetBatterSubPlayer();
			m_GameMenuUI.ShowPitcherTab(false);
			m_GameMenuUI.OnPitcherTab(false);
			
		}
		else if ( m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER )		
		{
			SetDefencePlayer();
			SetPitcherSubPlayer();	
			m_GameMenuUI.ShowPitcherTab(true);
			m_GameMenuUI.OnPitcherTab(true);
		}
	}
	
	/// <summary>
	/// Acts only when the pitcher tab is showing, so a repeated click does not rebuild the list.
	/// When batting, the bench batters are listed and the pitcher is preselected. When pitching,
	/// the fielder bench is listed and the defending DH is preselected.
	/// </summary>
	private void OnSubPlayerBatterTab()
	{
		if ( m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER )	
		{
			if ( m_GameMenuUI.IsPitcherTab() == true )
			{
				m_GameMenuUI.OnPitcherTab(false);
				SetBatterSubPlayer();
				m_GameMenuUI.SetDefaultSelectCurrPitcher( m_AIPlayerManager.GetPitcher() );
			}
		}
		else if ( m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER )	
		{
			if ( m_GameMenuUI.IsPitcherTab() == true )
			{
			 	m_GameMenuUI.OnPitcherTab(false);
				SetDefenceSubPlayer();
				m_GameMenuUI.SetDefaultSelectCurrPitcher( m_AIPlayerManager.m_DefenseTeam.GetDHBatter() );
			}
		}
	}	
	
	/// <summary>
	/// Switches to the bench pitcher list only if the pitcher tab is off, then preselects the
	/// current pitcher.
	/// </summary>
	private void OnSubPlayerPitcherTab()
	{
		if ( m_GameMenuUI.IsPitcherTab() == false )
		{
			m_GameMenuUI.OnPitcherTab(true);
			SetPitcherSubPlayer();
			m_GameMenuUI.SetDefaultSelectCurrPitcher( m_AIPlayerManager.GetPitcher() );
		}
	}
	
	/// <summary>
	/// A fielder selection moves the list off the pitcher tab to the fielder bench first, so the
	/// selected fielder is matched against fielder substitutes.
	/// </summary>
	private void OnSelectDefence()
	{
		if ( m_GameMenuUI.IsPitcherTab() == true )
		{
			m_GameMenuUI.OnPitcherTab(false);
			SetDefenceSubPlayer();
		}
		
		m_GameMenuUI.SelectDefencePlayer();
	}
	
	private void OnSelectSubPlayer()
	{
		m_GameMenuUI.SelectSubPlayer();
	}
	
	/// <summary>
	/// Shows the current pitcher's card and always rebuilds the bench pitcher list, even when the
	/// pitcher tab was already on.
	/// </summary>
	private void OnSelectPitcher()
	{
		m_GameMenuUI.SetSelectPlayer(m_AIPlayerManager.GetPitcher());
		m_GameMenuUI.DisplayPlayerInfo(true, m_AIPlayerManager.GetPitcher().m_AIPlayerData.GetPlayerCardInfo() );
		m_GameMenuUI.OnPitcherTab(true);
		
		SetPitcherSubPlayer();
	}
	
	private void OnSelectBatter()
	{
		m_GameMenuUI.SetSelectAttackPlayer(AIATK_PLAYER_ROLE.eAAPR_HITTER);
		m_GameMenuUI.DisplayPlayerInfo(true, m_AIPlayerManager.GetHitter().m_AIPlayerData.GetPlayerCardInfo() );
	}
	
	/// <summary>
	/// An empty base has no card to show, so the player card is turned off instead. The second and
	/// third base handlers follow the same pattern.
	/// </summary>
	private void OnSelect1stRunner()
	{
		m_GameMenuUI.SetSelectAttackPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
		
		AIPlayer player = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
		
		if ( player != null )
		{
			m_GameMenuUI.DisplayPlayerInfo(true, player.m_AIPlayerData.GetPlayerCardInfo() );		
		}
		else
		{
			m_GameMenuUI.DeactivePlayerCard(true);
		}
	}
	
	private void OnSelect2ndRunner()
	{
		m_GameMenuUI.SetSelectAttackPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);	
		
		AIPlayer player = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);	
		
		if ( player != null )
		{
			m_GameMenuUI.DisplayPlayerInfo(true, player.m_AIPlayerData.GetPlayerCardInfo() );		
		}
		else
		{
			m_GameMenuUI.DeactivePlayerCard(true);
		}
	}
	
	private void OnSelect3ndRunner()
	{
		m_GameMenuUI.SetSelectAttackPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
		
		AIPlayer player = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
		
		if ( player != null )
		{
			m_GameMenuUI.DisplayPlayerInfo(true, player.m_AIPlayerData.GetPlayerCardInfo() );		
		}
		else
		{
			m_GameMenuUI.DeactivePlayerCard(true);
		}
	}
	#endregion
}
