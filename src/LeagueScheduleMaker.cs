/*
 * Builds a fixed nine-team league calendar into a RoundInfo array the caller supplies, then gives
 * each side of each match a starting-pitcher rotation number. Three entry points write hard-coded
 * pairings at full, half and quarter length: 576, 288 and 144 matches over 144, 73 and 39 rounds.
 * The pairings refer to positions in the league's team-rate table, so the pattern is tied to table
 * order rather than to particular teams. Every match written passes through SetRoundInfo, which
 * also numbers the player's own games using a counter in the shared game data; each entry point
 * clears that counter first. After the pairings, each entry point walks 144 rounds of four slots
 * and cycles each team's rotation number 0–4 over its own appearances.
 */
using UnityEngine;

/// <summary>
/// Holds only static methods and keeps no fields. All state it reads or changes lives either in the
/// level manager's game data storage or in the roundInfo array the caller passes in.
/// </summary>
public class LeagueScheduleMaker
{
	/// <summary>
	/// Writes one pairing into a slot, with the first UID as the home side and the second as the
	/// away side. When the player's team is on either side, it bumps m_LeagueMyMatchCount and
	/// stores the new value in m_round. That makes m_round the 1-based position of the match among
	/// the player's own games, in call order. The writes reach the caller's schedule only if
	/// TeamRoundInfo is a reference type; a struct argument would be a copy.
	/// </summary>
	private static void SetRoundInfo(TeamRoundInfo info, uint homeUID, uint awayUID)
	{
		// These overwrite any earlier pairing in the slot. The pitcher rotation fields are not
		// touched here; the pass at the end of each calling method fills them.
		info.m_homeTeam = homeUID;
		info.m_awayTeam = awayUID;

		//自分のチーム情報が含まれていたら、現在の対戦数をセットする
		if( GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == homeUID ||
			GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == awayUID )
		{
			// The counter is incremented before it is copied, so the player's first match gets 1,
			// not 0. Example: if the player's team is teamUID[8], the full schedule rests that
			// index in rounds 0–1. Its first call is therefore the round-2 match at home against
			// index 0, which gets m_round 1.
			GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueMyMatchCount++;
			// m_round is assigned only inside this branch, so it carries a value set by this call
			// only for slots that include the player's team. Other slots keep whatever they held.
			info.m_round = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueMyMatchCount;
		}
	}

	/// <summary>
	/// Writes the full calendar: 144 rounds of four matches, 576 in all. In each round, the one
	/// index missing from the four pairings rests. Pairings come in runs of three or two identical
	/// rounds, followed by two single rounds. On return, round is 144. roundInfo needs at least 144
	/// entries, each with four m_TeamRoundInfo slots; otherwise indexing throws partway through and
	/// leaves the schedule and counter partly written.
	/// </summary>
	public static void CalcLeagueSchedule( RoundInfo[] roundInfo, out byte round )
	{
		// The index follows the order of m_TeamRate. Every pairing below names indices 0–8 only,
		// so a different ordering of that table changes who meets whom in a given round without
		// changing the pattern.
		uint[] teamUID = new uint[ 9 ];
		for( int i = 0; i < 9; ++i ){
			// チームの特性値は初期化時に順位の高い順が先頭に詰められているためそのまま番号について使用可能
			teamUID[i] = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_TeamRate[i].m_teamUID;
		}

		//総当たり戦セットアップ開始時に自分の対戦数をクリア
		GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueMyMatchCount = 0;

		// round is both the write cursor into roundInfo and the out result, and an out parameter
		// has no value on entry, so it must start at 0. The counter reset just above has to happen
		// before the first SetRoundInfo call, or m_round would continue from the previous
		// calendar.
		round = 0;
		// Each loop's increment clause advances i and round together. A loop bounded at 2
		// therefore fills two consecutive rounds with the same four pairings and leaves round on
		// the next empty entry. This run fills rounds 0 and 1, and index 8 appears in none of its
		// pairings, so that team rests.
		for( int i = 0; i < 2; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 4 ], teamUID[ 6 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 5 ], teamUID[ 2 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 1 ], teamUID[ 7 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 0 ], teamUID[ 3 ] );
		}

		// Rounds 2–4, with index 5 absent, so that team rests. Index 8 plays its first match here,
		// at home against index 0 in slot 3.
		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 4 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 7 ], teamUID[ 6 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 3 ], teamUID[ 1 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 0 ] );
		}
		
		// Rounds 5–7, with index 4 resting. Within a run, each pairing keeps its slot position, so
		// a team stays in the same slot for every round of that run.
		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 2 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 5 ], teamUID[ 8 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 3 ], teamUID[ 7 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 0 ], teamUID[ 1 ] );
		}
		
		// Rounds 8–10 leave out index 0. Its rotation counter does not move during these rounds,
		// because the pass below counts appearances, not rounds.
		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 8 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 4 ], teamUID[ 7 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 5 ], teamUID[ 3 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 1 ], teamUID[ 2 ] );
		}

		// Rounds 11–13. Traced for index 0: home in rounds 0–1, away in 2–4, home in 5–7, resting
		// in 8–10, and away here. Its rotation numbers are therefore 0,1 then 2,3,4 then 0,1,2,
		// and then 3,4,0 in these three rounds.
		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 0 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 7 ], teamUID[ 5 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 3 ], teamUID[ 6 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 4 ] );
		}

		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 5 ], teamUID[ 4 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 1 ], teamUID[ 6 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 3 ], teamUID[ 8 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 0 ], teamUID[ 7 ] );
		}

		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 3 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 7 ], teamUID[ 8 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 4 ], teamUID[ 1 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 5 ], teamUID[ 0 ] );
		}

		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 5 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 7 ], teamUID[ 2 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 0 ], teamUID[ 4 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 1 ] );
		}
		
		// Rounds 23–25, with index 7 the one left out.
		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 0 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 4 ], teamUID[ 3 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 1 ], teamUID[ 5 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 2 ] );
		}
		
		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 1 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 5 ], teamUID[ 7 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 3 ], teamUID[ 0 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 6 ] );
		}
		
		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 6 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 7 ], teamUID[ 1 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 3 ], teamUID[ 4 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 0 ], teamUID[ 5 ] );
		}

		// Rounds 32–34. The quarter schedule repeats the full one only up to and including this
		// run.
		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 7 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 4 ], teamUID[ 2 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 1 ], teamUID[ 0 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 3 ] );
		}

		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 8 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 7 ], teamUID[ 4 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 5 ], teamUID[ 1 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 0 ], teamUID[ 6 ] );
		}

		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 5 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 7 ], teamUID[ 3 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 1 ], teamUID[ 4 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 0 ], teamUID[ 8 ] );
		}

		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 1 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 4 ], teamUID[ 0 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 3 ], teamUID[ 2 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 5 ] );
		}
		
		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 7 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 4 ], teamUID[ 8 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 5 ], teamUID[ 6 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 1 ], teamUID[ 3 ] );
		}
		
		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 4 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 7 ], teamUID[ 0 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 1 ], teamUID[ 8 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 3 ], teamUID[ 5 ] );
		}
		
		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 3 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 4 ], teamUID[ 5 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 0 ], teamUID[ 2 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 7 ] );
		}

		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 7 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 5 ], teamUID[ 0 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 1 ], teamUID[ 6 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 3 ], teamUID[ 8 ] );
		}
		
		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 2 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 7 ], teamUID[ 5 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 0 ], teamUID[ 1 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 4 ] );
		}
		
		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 0 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 7 ], teamUID[ 1 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 4 ], teamUID[ 3 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 5 ], teamUID[ 2 ] );
		}

		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 4 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 1 ], teamUID[ 8 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 3 ], teamUID[ 6 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 0 ], teamUID[ 7 ] );
		}

		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 7 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 1 ], teamUID[ 4 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 0 ], teamUID[ 3 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 5 ] );
		}
		
		// Rounds 68–70. The half schedule uses these same pairings for only two rounds, 68–69,
		// before its own closing rounds.
		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 0 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 4 ], teamUID[ 5 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 3 ], teamUID[ 1 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 6 ] );
		}
		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 3 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 7 ], teamUID[ 8 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 4 ], teamUID[ 0 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 5 ], teamUID[ 6 ] );
		}
		
		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 7 ], teamUID[ 4 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 1 ], teamUID[ 2 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 3 ], teamUID[ 5 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 0 ], teamUID[ 8 ] );
		}

		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 4 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 5 ], teamUID[ 1 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 3 ], teamUID[ 7 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 2 ] );
		}
		
		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 3 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 4 ], teamUID[ 1 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 0 ], teamUID[ 5 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 7 ] );
		}

		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 5 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 7 ], teamUID[ 6 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 1 ], teamUID[ 0 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 3 ], teamUID[ 4 ] );
		}

		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 8 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 7 ], teamUID[ 0 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 5 ], teamUID[ 4 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 3 ], teamUID[ 2 ] );
		}

		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 1 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 4 ], teamUID[ 6 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 5 ], teamUID[ 3 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 0 ] );
		}

		// Rounds 92–93, a two-round run between three-round runs. Round 143 repeats these four
		// pairings.
		for( int i = 0; i < 2; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 8 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 4 ], teamUID[ 7 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 1 ], teamUID[ 3 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 0 ], teamUID[ 6 ] );
		}
		
		// Rounds 94–96, a three-round run again, with index 4 resting.
		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 1 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 7 ], teamUID[ 2 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 5 ], teamUID[ 8 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 3 ], teamUID[ 0 ] );
		}

		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 6 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 5 ], teamUID[ 7 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 0 ], teamUID[ 4 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 1 ] );
		}

		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 7 ], teamUID[ 3 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 4 ], teamUID[ 8 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 1 ], teamUID[ 5 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 0 ], teamUID[ 2 ] );
		}

		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 5 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 4 ], teamUID[ 2 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 1 ], teamUID[ 7 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 3 ] );
		}
		
		// From round 106 through 141, every run is two rounds long: eighteen runs in a row, each
		// loop bounded at 2.
		for( int i = 0; i < 2; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 7 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 3 ], teamUID[ 4 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 0 ], teamUID[ 1 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 6 ] );
		}
		for( int i = 0; i < 2; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 0 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 7 ], teamUID[ 4 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 5 ], teamUID[ 3 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 1 ] );
		}
		for( int i = 0; i < 2; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 6 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 7 ], teamUID[ 3 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 4 ], teamUID[ 0 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 1 ], teamUID[ 5 ] );
		}
		for( int i = 0; i < 2; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 0 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 4 ], teamUID[ 1 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 5 ], teamUID[ 6 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 3 ], teamUID[ 8 ] );
		}
		for( int i = 0; i < 2; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 3 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 1 ], teamUID[ 2 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 0 ], teamUID[ 7 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 5 ] );
		}
		for( int i = 0; i < 2; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 4 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 5 ], teamUID[ 7 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 1 ], teamUID[ 6 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 0 ], teamUID[ 8 ] );
		}
		for( int i = 0; i < 2; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 8 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 7 ], teamUID[ 6 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 5 ], teamUID[ 4 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 3 ], teamUID[ 0 ] );
		}

		// Rounds 120–121, with index 0 resting.
		for( int i = 0; i < 2; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 7 ], teamUID[ 8 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 4 ], teamUID[ 6 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 5 ], teamUID[ 2 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 3 ], teamUID[ 1 ] );
		}

		for( int i = 0; i < 2; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 3 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 7 ], teamUID[ 1 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 0 ], teamUID[ 5 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 4 ] );
		}
		for( int i = 0; i < 2; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 7 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 4 ], teamUID[ 3 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 5 ], teamUID[ 8 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 1 ], teamUID[ 0 ] );
		}
		for( int i = 0; i < 2; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 4 ], teamUID[ 5 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 1 ], teamUID[ 7 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 0 ], teamUID[ 3 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 2 ] );
		}
		for( int i = 0; i < 2; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 5 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 1 ], teamUID[ 8 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 3 ], teamUID[ 7 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 0 ], teamUID[ 6 ] );
		}
		for( int i = 0; i < 2; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 4 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 7 ], teamUID[ 0 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 5 ], teamUID[ 1 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 3 ], teamUID[ 2 ] );
		}
		for( int i = 0; i < 2; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 1 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 3 ], teamUID[ 6 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 0 ], teamUID[ 4 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 7 ] );
		}
		for( int i = 0; i < 2; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 5 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 7 ], teamUID[ 2 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 4 ], teamUID[ 8 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 1 ], teamUID[ 3 ] );
		}
		for( int i = 0; i < 2; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 2 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 7 ], teamUID[ 5 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 1 ], teamUID[ 4 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 0 ] );
		}
		for( int i = 0; i < 2; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 1 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 4 ], teamUID[ 2 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 5 ], teamUID[ 0 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 3 ] );
		}
		for( int i = 0; i < 2; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 8 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 4 ], teamUID[ 7 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 3 ], teamUID[ 5 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 0 ], teamUID[ 2 ] );
		}

		// Round 142 repeats the four pairings of rounds 0–1. It is written outside any loop, so
		// round is advanced by hand afterwards.
		SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 4 ], teamUID[ 6 ] );
		SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 5 ], teamUID[ 2 ] );
		SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 1 ], teamUID[ 7 ] );
		SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 0 ], teamUID[ 3 ] );
		++round;

		// Round 143 repeats the pairings of rounds 92–93. The totals come to 20 two-round runs (40
		// rounds), 34 three-round runs (102 rounds) and these 2 single rounds, which makes 144.
		SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 8 ] );
		SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 4 ], teamUID[ 7 ] );
		SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 1 ], teamUID[ 3 ] );
		SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 0 ], teamUID[ 6 ] );
		// After this increment, round is 144, the value returned. A byte holds it because 144 <
		// 256, but a calendar longer than 255 rounds would wrap.
		++round;

		//投手ローテーション割り当て開始
		// i試合目の投手ローテのチーム配列を作る
		int[] homenum = new int[ 9 ];	//自分がホームで試合を行う回数
		int[] awaynum = new int[ 9 ];	//自分がアウェイで試合を行う回数
		// The counters are indexed like teamUID, so k is a table position. They start at zero on
		// every call, so each team's rotation restarts at 0 for each new calendar.
		int[] rotPitcher = new int[ 9 ];//自分が試合を行う回数
		// This pass reads the UIDs written above, so it must run after all pairings are in place.
		// It visits rounds in order and, within a round, slots 0 to 3, so a team's rotation number
		// depends on its order of appearance in this walk. The bound is a fixed 144 rounds, not
		// the returned round, and all four slots are read, so roundInfo must hold 144 entries with
		// four slots each.
		for( int i = 0; i < 144; ++i ){
			for( int j = 0; j < 4; ++j ){
				// All nine indices are tried for each slot. The k whose UID is the home side and
				// the k whose UID is the away side are both found in the same slot visit, so both
				// sides get a number. A slot whose UIDs match no teamUID entry is left without a
				// rotation number from this pass.
				for( int k = 0; k < 9; ++k ){
					//ローテーションチームだったらローテーション番号を調整する
					if( roundInfo[i].m_TeamRoundInfo[ j ].m_homeTeam == teamUID[ k ] ){
						//ローテーション番号は５人＝０～４の値をとる
						roundInfo[i].m_TeamRoundInfo[ j ].m_homeTeamPitcherRot = (rotPitcher[ k ] % 5);

						//各チームの試合回数カウントを増やす
						homenum[ k ]++;
						// The count is read before the increment, so a team's first appearance
						// gets 0 and its sixth wraps back to 0 (5 % 5). Only a matched appearance
						// increments it, so a rest round does not advance the rotation.
						rotPitcher[ k ]++;
					}else
					if( roundInfo[i].m_TeamRoundInfo[ j ].m_awayTeam == teamUID[ k ] ){
						//ローテーション番号は５人＝０～４の値をとる
						roundInfo[i].m_TeamRoundInfo[ j ].m_awayTeamPitcherRot = (rotPitcher[ k ] % 5);

						//各チームの試合回数カウントを増やす
						awaynum[ k ]++;
						// Home and away appearances share this one counter, so a team that
						// switches venue still steps through 0–4 without a gap. homenum and
						// awaynum keep the venue split separately.
						rotPitcher[ k ]++;
					}
				}
			}
		}
	}

	/// <summary>
	/// Writes a half-length calendar of 288 matches, half of the full one's 576, packed into 73
	/// rounds. Rounds 0–69 use the same pairings in the same order as the full schedule's rounds
	/// 0–69. Rounds 70–72 are written by hand with fewer than four matches each. On return, round
	/// is 73. The same counter reset, array preconditions and 144-round rotation pass apply.
	/// </summary>
	public static void CalcLeagueScheduleHalf( RoundInfo[] roundInfo, out byte round )
	{
		uint[] teamUID = new uint[ 9 ];
		for( int i = 0; i < 9; ++i ){
			// チームの特性値は初期化時に順位の高い順が先頭に詰められているためそのまま番号について使用可能
			teamUID[i] = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_TeamRate[i].m_teamUID;
		}

		//総当たり戦セットアップ開始時に自分の対戦数をクリア
		GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueMyMatchCount = 0;

		// As in the full schedule, round starts at 0 and is the write cursor. The counter reset
		// above makes m_round restart at 1 for this calendar.
		round = 0;
		// Rounds 0–1, the same pairings as the full schedule's opening run, with index 8 resting.
		for( int i = 0; i < 2; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 4 ], teamUID[ 6 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 5 ], teamUID[ 2 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 1 ], teamUID[ 7 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 0 ], teamUID[ 3 ] );
		}

		// Rounds 2–4. From here through round 67, every loop is bounded at 3, in the same order as
		// the full schedule.
		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 4 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 7 ], teamUID[ 6 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 3 ], teamUID[ 1 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 0 ] );
		}
		
		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 2 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 5 ], teamUID[ 8 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 3 ], teamUID[ 7 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 0 ], teamUID[ 1 ] );
		}
		
		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 8 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 4 ], teamUID[ 7 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 5 ], teamUID[ 3 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 1 ], teamUID[ 2 ] );
		}

		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 0 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 7 ], teamUID[ 5 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 3 ], teamUID[ 6 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 4 ] );
		}

		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 5 ], teamUID[ 4 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 1 ], teamUID[ 6 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 3 ], teamUID[ 8 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 0 ], teamUID[ 7 ] );
		}

		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 3 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 7 ], teamUID[ 8 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 4 ], teamUID[ 1 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 5 ], teamUID[ 0 ] );
		}

		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 5 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 7 ], teamUID[ 2 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 0 ], teamUID[ 4 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 1 ] );
		}
		
		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 0 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 4 ], teamUID[ 3 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 1 ], teamUID[ 5 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 2 ] );
		}
		
		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 1 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 5 ], teamUID[ 7 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 3 ], teamUID[ 0 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 6 ] );
		}
		
		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 6 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 7 ], teamUID[ 1 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 3 ], teamUID[ 4 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 0 ], teamUID[ 5 ] );
		}

		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 7 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 4 ], teamUID[ 2 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 1 ], teamUID[ 0 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 3 ] );
		}

		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 8 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 7 ], teamUID[ 4 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 5 ], teamUID[ 1 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 0 ], teamUID[ 6 ] );
		}

		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 5 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 7 ], teamUID[ 3 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 1 ], teamUID[ 4 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 0 ], teamUID[ 8 ] );
		}

		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 1 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 4 ], teamUID[ 0 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 3 ], teamUID[ 2 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 5 ] );
		}
		
		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 7 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 4 ], teamUID[ 8 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 5 ], teamUID[ 6 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 1 ], teamUID[ 3 ] );
		}
		
		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 4 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 7 ], teamUID[ 0 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 1 ], teamUID[ 8 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 3 ], teamUID[ 5 ] );
		}
		
		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 3 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 4 ], teamUID[ 5 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 0 ], teamUID[ 2 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 7 ] );
		}

		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 7 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 5 ], teamUID[ 0 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 1 ], teamUID[ 6 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 3 ], teamUID[ 8 ] );
		}
		
		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 2 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 7 ], teamUID[ 5 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 0 ], teamUID[ 1 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 4 ] );
		}
		
		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 0 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 7 ], teamUID[ 1 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 4 ], teamUID[ 3 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 5 ], teamUID[ 2 ] );
		}

		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 4 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 1 ], teamUID[ 8 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 3 ], teamUID[ 6 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 0 ], teamUID[ 7 ] );
		}

		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 7 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 1 ], teamUID[ 4 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 0 ], teamUID[ 3 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 5 ] );
		}
		
		// Rounds 68–69. The full schedule runs these four pairings for three rounds; here they run
		// for two, which ends the shared prefix at round 69.
		for( int i = 0; i < 2; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 0 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 4 ], teamUID[ 5 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 3 ], teamUID[ 1 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 6 ] );
		}
		// Round 70 writes only slots 0 and 1. Slots 2 and 3 keep whatever roundInfo held before
		// this call, and the rotation pass still reads them.
		SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 3 ] );
		SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 4 ], teamUID[ 5 ] );
		++round;

		// Rounds 71 and 72 are identical three-match rounds written without a loop, and slot 3 is
		// not written in either. Indices 0, 1 and 6 appear in none of rounds 70–72.
		SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 3 ] );
		SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 4 ], teamUID[ 8 ] );
		SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 5 ], teamUID[ 7 ] );
		++round;

		SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 3 ] );
		SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 4 ], teamUID[ 8 ] );
		SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 5 ], teamUID[ 7 ] );
		// round now stands at 73: 2 + 22×3 + 2 rounds from the loops, plus 3 single rounds.
		++round;

		//投手ローテーション割り当て開始
		// i試合目の投手ローテのチーム配列を作る
		int[] homenum = new int[ 9 ];	//自分がホームで試合を行う回数
		int[] awaynum = new int[ 9 ];	//自分がアウェイで試合を行う回数
		int[] rotPitcher = new int[ 9 ];//自分が試合を行う回数
		// Same walk as in the full schedule, over 144 rounds and four slots whatever round was
		// returned. Entries from 73 onward are numbered from whatever UIDs they already hold.
		for( int i = 0; i < 144; ++i ){
			for( int j = 0; j < 4; ++j ){
				for( int k = 0; k < 9; ++k ){
					//ローテーションチームだったらローテーション番号を調整する
					if( roundInfo[i].m_TeamRoundInfo[ j ].m_homeTeam == teamUID[ k ] ){
						//ローテーション番号は５人＝０～４の値をとる
						roundInfo[i].m_TeamRoundInfo[ j ].m_homeTeamPitcherRot = (rotPitcher[ k ] % 5);

						//各チームの試合回数カウントを増やす
						homenum[ k ]++;
						rotPitcher[ k ]++;
					}else
					if( roundInfo[i].m_TeamRoundInfo[ j ].m_awayTeam == teamUID[ k ] ){
						//ローテーション番号は５人＝０～４の値をとる
						roundInfo[i].m_TeamRoundInfo[ j ].m_awayTeamPitcherRot = (rotPitcher[ k ] % 5);

						//各チームの試合回数カウントを増やす
						awaynum[ k ]++;
						rotPitcher[ k ]++;
					}
				}
			}
		}
	}

	/// <summary>
	/// Writes a quarter-length calendar of 144 matches, a quarter of 576, in 39 rounds. Rounds 0–34
	/// repeat the full schedule's rounds 0–34. Rounds 35–38 each hold a single match in slot 0,
	/// among indices 4, 5 and 8. On return, round is 39.
	/// </summary>
	public static void CalcLeagueScheduleQuarter( RoundInfo[] roundInfo, out byte round )
	{
		uint[] teamUID = new uint[ 9 ];
		for( int i = 0; i < 9; ++i ){
			// チームの特性値は初期化時に順位の高い順が先頭に詰められているためそのまま番号について使用可能
			teamUID[i] = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_TeamRate[i].m_teamUID;
		}

		//総当たり戦セットアップ開始時に自分の対戦数をクリア
		GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueMyMatchCount = 0;

		// Starts the write cursor at 0. After the counter reset above, the player's first match in
		// this calendar gets m_round 1.
		round = 0;
		for( int i = 0; i < 2; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 4 ], teamUID[ 6 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 5 ], teamUID[ 2 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 1 ], teamUID[ 7 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 0 ], teamUID[ 3 ] );
		}

		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 4 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 7 ], teamUID[ 6 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 3 ], teamUID[ 1 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 0 ] );
		}
		
		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 2 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 5 ], teamUID[ 8 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 3 ], teamUID[ 7 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 0 ], teamUID[ 1 ] );
		}
		
		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 8 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 4 ], teamUID[ 7 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 5 ], teamUID[ 3 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 1 ], teamUID[ 2 ] );
		}

		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 0 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 7 ], teamUID[ 5 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 3 ], teamUID[ 6 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 4 ] );
		}

		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 5 ], teamUID[ 4 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 1 ], teamUID[ 6 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 3 ], teamUID[ 8 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 0 ], teamUID[ 7 ] );
		}

		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 3 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 7 ], teamUID[ 8 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 4 ], teamUID[ 1 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 5 ], teamUID[ 0 ] );
		}

		// Rounds 20–22, the same pairings as the full schedule's run at these rounds, with index 3
		// resting.
		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 5 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 7 ], teamUID[ 2 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 0 ], teamUID[ 4 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 1 ] );
		}
		
		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 0 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 4 ], teamUID[ 3 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 1 ], teamUID[ 5 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 2 ] );
		}
		
		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 1 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 5 ], teamUID[ 7 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 3 ], teamUID[ 0 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 6 ] );
		}

		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 2 ], teamUID[ 6 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 7 ], teamUID[ 1 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 3 ], teamUID[ 4 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 0 ], teamUID[ 5 ] );
		}

		// Rounds 32–34, the last run shared with the full schedule.
		for( int i = 0; i < 3; ++i, ++round ){
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 6 ], teamUID[ 7 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 1 ], teamUID[ 4 ], teamUID[ 2 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 2 ], teamUID[ 1 ], teamUID[ 0 ] );
			SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 3 ], teamUID[ 8 ], teamUID[ 3 ] );
		}

		// Rounds 35–38 write slot 0 only, and slots 1–3 of these rounds keep their earlier
		// contents. The four matches are 5 v 4 twice, then 5 v 8, then 8 v 4, with the first index
		// at home.
		SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 5 ], teamUID[ 4 ] );
		++round;

		SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 5 ], teamUID[ 4 ] );
		++round;

		SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 5 ], teamUID[ 8 ] );
		++round;

		SetRoundInfo( roundInfo[round].m_TeamRoundInfo[ 0 ], teamUID[ 8 ], teamUID[ 4 ] );
		// round now stands at 39: 2 + 11×3 rounds from the loops, plus 4 single rounds.
		++round;

		//投手ローテーション割り当て開始
		// i試合目の投手ローテのチーム配列を作る
		int[] homenum = new int[ 9 ];	//自分がホームで試合を行う回数
		int[] awaynum = new int[ 9 ];	//自分がアウェイで試合を行う回数
		int[] rotPitcher = new int[ 9 ];//自分が試合を行う回数
		// Rotation pass identical to the other two. Only 39 of the 144 rounds it reads were
		// written by this call.
		for( int i = 0; i < 144; ++i ){
			for( int j = 0; j < 4; ++j ){
				for( int k = 0; k < 9; ++k ){
					//ローテーションチームだったらローテーション番号を調整する
					if( roundInfo[i].m_TeamRoundInfo[ j ].m_homeTeam == teamUID[ k ] ){
						//ローテーション番号は５人＝０～４の値をとる
						roundInfo[i].m_TeamRoundInfo[ j ].m_homeTeamPitcherRot = (rotPitcher[ k ] % 5);

						//各チームの試合回数カウントを増やす
						homenum[ k ]++;
						// As in the other passes, the count advances once per appearance. Teams
						// absent from the closing single-match rounds therefore keep their next
						// rotation number unchanged.
						rotPitcher[ k ]++;
					}else
					if( roundInfo[i].m_TeamRoundInfo[ j ].m_awayTeam == teamUID[ k ] ){
						//ローテーション番号は５人＝０～４の値をとる
						roundInfo[i].m_TeamRoundInfo[ j ].m_awayTeamPitcherRot = (rotPitcher[ k ] % 5);

						//各チームの試合回数カウントを増やす
						awaynum[ k ]++;
						rotPitcher[ k ]++;
					}
				}
			}
		}
	}
}
