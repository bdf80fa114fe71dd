/*
 * Loads and clears the saved league state, builds regular-season and post-season schedules, and
 * fills the two exhibition rosters for a match. ReadLeagueData and ReadLeagueDataOld decode the
 * same string-per-field layout into m_LeagueData, the first from the "LeagueData" table and the
 * second from an encrypted file. The schedule methods write m_RoundInfo or m_PostSeasonInfo and
 * reset m_LeagueData's round and match count, so the series being played is tracked through that
 * shared state. The roster methods resolve card IDs through the team and player-card tables, or
 * the player's equipped cards, into m_ExercisePlayTeamPlayerList, indexed by TEAM_TYPE.
 */
using UnityEngine;
using System.IO;
using System;

public partial class GameDataStorage {

	/// <summary>
	/// Rebuilds m_LeagueData from the "LeagueData" table. Every field is stored as a
	/// length-prefixed string, read by BinaryReader.ReadString and then parsed. The read order
	/// below must therefore match the stored order field for field: one skipped or extra read
	/// shifts every later value. A value that fails to parse throws out of this method, and the
	/// fields already read stay assigned.
	/// </summary>
	public void ReadLeagueData()
	{
		// When the table is missing, m_LeagueData and m_LeagueDataFile_Ver keep whatever they held
		// in memory before the call.
		if(IsExistTable("LeagueData") == false)
		{
			return;
		}

		byte[] bytes;
		ReadTableData("LeagueData", out bytes);

		if(bytes.Length == 0)
		{
			return;		//파일이 없거나 깨졌을때
		}

		// The bytes are copied into a growable stream one at a time, which leaves its position at
		// the end of the data.
		MemoryStream ms = new MemoryStream();
		
		for (int i = 0; i < bytes.Length; i++)
		{
			ms.WriteByte(bytes[i]);
		}
		
		// Without this rewind the first ReadString would start at the end of the stream.
		ms.Seek(0, SeekOrigin.Begin);
		BinaryReader reader = new BinaryReader(ms);

		// The version is the first string in the record and decides which optional fields follow.
		// It is stored in m_LeagueDataFile_Ver even when it is below eLT_VER_0, and in that case
		// no other field is read.
		m_LeagueDataFile_Ver = uint.Parse(reader.ReadString());	//Ver.
		
		if(m_LeagueDataFile_Ver>=(uint)ConstValue.eLEAGUE_DATA_VER.eLT_VER_0)
		{
			m_LeagueData.m_LeagueSeason				= byte.Parse(reader.ReadString());
			// The league type is stored as text and turned back into LEAGUE_TYPE by Enum.Parse, so
			// a stored member name must still exist in the enum for the read to succeed.
			m_LeagueData.m_LeagueType				= (LEAGUE_TYPE)Enum.Parse(typeof(LEAGUE_TYPE),reader.ReadString());
			m_LeagueData.m_LeagueRound				= byte.Parse(reader.ReadString());
			m_LeagueData.m_LeagueMatchCount			= byte.Parse(reader.ReadString());
			m_LeagueData.m_LeagueMyMatchCount		= byte.Parse(reader.ReadString());
			m_LeagueData.m_OnLeague					= bool.Parse(reader.ReadString());
			m_LeagueData.m_PostSeasion				= bool.Parse(reader.ReadString());

			// Only records at eLT_VER_1 or later carry the post-season team-upgrade flag, and it
			// sits between m_PostSeasion and m_AgainLastSeason. For older records the field keeps
			// its previous in-memory value and the next read goes straight to m_AgainLastSeason.
			if(m_LeagueDataFile_Ver>=(uint)ConstValue.eLEAGUE_DATA_VER.eLT_VER_1)
			{
				m_LeagueData.m_PostSeasionTeamUpgrade = bool.Parse(reader.ReadString());
			}

			m_LeagueData.m_AgainLastSeason			= bool.Parse(reader.ReadString());
			m_LeagueData.m_HiddenConditionCount		= byte.Parse(reader.ReadString());
			
			m_LeagueData.m_TeamTarget				= uint.Parse(reader.ReadString());
			m_LeagueData.m_BatterTarget				= uint.Parse(reader.ReadString());
			m_LeagueData.m_PitcherTarget			= uint.Parse(reader.ReadString());

			// One final-rank byte per regular season, TEAM_MAX_COUNT entries in all.
			for (int i = 0; i < (int)GlobalDefine.TEAM_MAX_COUNT; ++i)
			{
				m_LeagueData.m_FinalRank[i]			= byte.Parse( reader.ReadString() );
			}

			// For each of the s_HallOfFamePosition entries, all hitters come first at nine strings
			// each, then all pitchers at nine strings each, then all bullpen players at three
			// strings each. For example, with two hitters, one pitcher and one bullpen slot, each
			// entry consumes 2*9 + 9 + 3 = 30 strings.
			for (int j = 0; j < ConstValue.s_HallOfFamePosition; ++j)
			{
				for (int i = 0; i < ConstValue.s_HallOfFameHitterNum; ++i)
				{
					m_LeagueData.m_hof.m_seasonPlayer[j].m_batter[i].m_uniqueID		= uint.Parse( reader.ReadString() );
					m_LeagueData.m_hof.m_seasonPlayer[j].m_batter[i].m_cardID		= uint.Parse( reader.ReadString() );
					m_LeagueData.m_hof.m_seasonPlayer[j].m_batter[i].m_teamUID		= uint.Parse( reader.ReadString() );
					m_LeagueData.m_hof.m_seasonPlayer[j].m_batter[i].m_bat			= int.Parse( reader.ReadString() );
					m_LeagueData.m_hof.m_seasonPlayer[j].m_batter[i].m_avg			= float.Parse( reader.ReadString() );
					m_LeagueData.m_hof.m_seasonPlayer[j].m_batter[i].m_obp			= float.Parse( reader.ReadString() );
					m_LeagueData.m_hof.m_seasonPlayer[j].m_batter[i].m_hr			= int.Parse( reader.ReadString() );
					m_LeagueData.m_hof.m_seasonPlayer[j].m_batter[i].m_rbi			= int.Parse( reader.ReadString() );
					m_LeagueData.m_hof.m_seasonPlayer[j].m_batter[i].m_sb			= int.Parse( reader.ReadString() );
				}
	
				for (int i = 0; i < ConstValue.s_HallOfFamePitcherNum; ++i)
				{
					m_LeagueData.m_hof.m_seasonPlayer[j].m_pitcher[i].m_uniqueID	= uint.Parse( reader.ReadString() );
					m_LeagueData.m_hof.m_seasonPlayer[j].m_pitcher[i].m_cardID		= uint.Parse( reader.ReadString() );
					m_LeagueData.m_hof.m_seasonPlayer[j].m_pitcher[i].m_teamUID		= uint.Parse( reader.ReadString() );
					m_LeagueData.m_hof.m_seasonPlayer[j].m_pitcher[i].m_out			= int.Parse( reader.ReadString() );
					m_LeagueData.m_hof.m_seasonPlayer[j].m_pitcher[i].m_win			= int.Parse( reader.ReadString() );
					m_LeagueData.m_hof.m_seasonPlayer[j].m_pitcher[i].m_lose		= int.Parse( reader.ReadString() );
					m_LeagueData.m_hof.m_seasonPlayer[j].m_pitcher[i].m_era			= float.Parse( reader.ReadString() );
					m_LeagueData.m_hof.m_seasonPlayer[j].m_pitcher[i].m_save		= int.Parse( reader.ReadString() );
					m_LeagueData.m_hof.m_seasonPlayer[j].m_pitcher[i].m_so			= int.Parse( reader.ReadString() );
				}

				for (int i = 0; i < ConstValue.s_HallOfFameBullpenNum; ++i)
				{
					m_LeagueData.m_hof.m_seasonPlayer[j].m_bp[i].m_uniqueID			= uint.Parse( reader.ReadString() );
					m_LeagueData.m_hof.m_seasonPlayer[j].m_bp[i].m_cardID			= uint.Parse( reader.ReadString() );
					m_LeagueData.m_hof.m_seasonPlayer[j].m_bp[i].m_teamUID			= uint.Parse( reader.ReadString() );
				}
			}

			// The monthly players follow the hall of fame, four strings each: unique ID, card ID,
			// team UID and gp.
			for (int i = 0; i < ConstValue.s_MonthlyPlayerNum; ++i)
			{
				m_LeagueData.m_mp[i].m_uniqueID										= uint.Parse( reader.ReadString() );
				m_LeagueData.m_mp[i].m_cardID										= uint.Parse( reader.ReadString() );
				m_LeagueData.m_mp[i].m_teamUID										= uint.Parse( reader.ReadString() );
				m_LeagueData.m_mp[i].m_gp											= int.Parse( reader.ReadString() );
			}
		}

		// This point is also reached when the version is below eLT_VER_0 and only the version
		// string was read.
		reader.Close ();
		ms.Close();
	}

	/// <summary>
	/// Reads the same record layout as ReadLeagueData, but from the encrypted file named by
	/// m_LeagueDataFile, decrypted by EncryptSteam. Returns false without touching m_LeagueData
	/// when that file is not found, and true once it has been decoded.
	/// </summary>
	public bool ReadLeagueDataOld()
	{
		if(EncryptSteam.FindEncryptFile(m_LeagueDataFile) == true)
		{
			// Seeking to the start makes the read independent of where Decrypt2MemStream left the
			// stream position.
			MemoryStream ms = EncryptSteam.Decrypt2MemStream(m_LeagueDataFile);

			ms.Seek(0, SeekOrigin.Begin);
			BinaryReader reader = new BinaryReader(ms);

			m_LeagueDataFile_Ver = uint.Parse(reader.ReadString());	//Ver.
			
			// The version gating and field order here mirror ReadLeagueData line for line. A
			// change to the layout has to be made in both readers, or one of them will misread
			// every field after the change.
			if(m_LeagueDataFile_Ver>=(uint)ConstValue.eLEAGUE_DATA_VER.eLT_VER_0)
			{
				m_LeagueData.m_LeagueSeason				= byte.Parse(reader.ReadString());
				m_LeagueData.m_LeagueType				= (LEAGUE_TYPE)Enum.Parse(typeof(LEAGUE_TYPE),reader.ReadString());
				m_LeagueData.m_LeagueRound				= byte.Parse(reader.ReadString());
				m_LeagueData.m_LeagueMatchCount			= byte.Parse(reader.ReadString());
				m_LeagueData.m_LeagueMyMatchCount		= byte.Parse(reader.ReadString());
				m_LeagueData.m_OnLeague					= bool.Parse(reader.ReadString());
				m_LeagueData.m_PostSeasion				= bool.Parse(reader.ReadString());

				if(m_LeagueDataFile_Ver>=(uint)ConstValue.eLEAGUE_DATA_VER.eLT_VER_1)
				{
					m_LeagueData.m_PostSeasionTeamUpgrade = bool.Parse(reader.ReadString());
				}

				m_LeagueData.m_AgainLastSeason			= bool.Parse(reader.ReadString());
				m_LeagueData.m_HiddenConditionCount		= byte.Parse(reader.ReadString());
				
				m_LeagueData.m_TeamTarget				= uint.Parse(reader.ReadString());
				m_LeagueData.m_BatterTarget				= uint.Parse(reader.ReadString());
				m_LeagueData.m_PitcherTarget			= uint.Parse(reader.ReadString());

				for (int i = 0; i < (int)GlobalDefine.TEAM_MAX_COUNT; ++i)
				{
					m_LeagueData.m_FinalRank[i]			= byte.Parse( reader.ReadString() );
				}

				for (int j = 0; j < ConstValue.s_HallOfFamePosition; ++j)
				{
					for (int i = 0; i < ConstValue.s_HallOfFameHitterNum; ++i)
					{
						m_LeagueData.m_hof.m_seasonPlayer[j].m_batter[i].m_uniqueID		= uint.Parse( reader.ReadString() );
						m_LeagueData.m_hof.m_seasonPlayer[j].m_batter[i].m_cardID		= uint.Parse( reader.ReadString() );
						m_LeagueData.m_hof.m_seasonPlayer[j].m_batter[i].m_teamUID		= uint.Parse( reader.ReadString() );
						m_LeagueData.m_hof.m_seasonPlayer[j].m_batter[i].m_bat			= int.Parse( reader.ReadString() );
						m_LeagueData.m_hof.m_seasonPlayer[j].m_batter[i].m_avg			= float.Parse( reader.ReadString() );
						m_LeagueData.m_hof.m_seasonPlayer[j].m_batter[i].m_obp			= float.Parse( reader.ReadString() );
						m_LeagueData.m_hof.m_seasonPlayer[j].m_batter[i].m_hr			= int.Parse( reader.ReadString() );
						m_LeagueData.m_hof.m_seasonPlayer[j].m_batter[i].m_rbi			= int.Parse( reader.ReadString() );
						m_LeagueData.m_hof.m_seasonPlayer[j].m_batter[i].m_sb			= int.Parse( reader.ReadString() );
					}

					for (int i = 0; i < ConstValue.s_HallOfFamePitcherNum; ++i)
					{
						m_LeagueData.m_hof.m_seasonPlayer[j].m_pitcher[i].m_uniqueID	= uint.Parse( reader.ReadString() );
						m_LeagueData.m_hof.m_seasonPlayer[j].m_pitcher[i].m_cardID		= uint.Parse( reader.ReadString() );
						m_LeagueData.m_hof.m_seasonPlayer[j].m_pitcher[i].m_teamUID		= uint.Parse( reader.ReadString() );
						m_LeagueData.m_hof.m_seasonPlayer[j].m_pitcher[i].m_out			= int.Parse( reader.ReadString() );
						m_LeagueData.m_hof.m_seasonPlayer[j].m_pitcher[i].m_win			= int.Parse( reader.ReadString() );
						m_LeagueData.m_hof.m_seasonPlayer[j].m_pitcher[i].m_lose		= int.Parse( reader.ReadString() );
						m_LeagueData.m_hof.m_seasonPlayer[j].m_pitcher[i].m_era			= float.Parse( reader.ReadString() );
						m_LeagueData.m_hof.m_seasonPlayer[j].m_pitcher[i].m_save		= int.Parse( reader.ReadString() );
						m_LeagueData.m_hof.m_seasonPlayer[j].m_pitcher[i].m_so			= int.Parse( reader.ReadString() );
					}

					for (int i = 0; i < ConstValue.s_HallOfFameBullpenNum; ++i)
					{
						m_LeagueData.m_hof.m_seasonPlayer[j].m_bp[i].m_uniqueID			= uint.Parse( reader.ReadString() );
						m_LeagueData.m_hof.m_seasonPlayer[j].m_bp[i].m_cardID			= uint.Parse( reader.ReadString() );
						m_LeagueData.m_hof.m_seasonPlayer[j].m_bp[i].m_teamUID			= uint.Parse( reader.ReadString() );
					}
				}

				for (int i = 0; i < ConstValue.s_MonthlyPlayerNum; ++i)
				{
					m_LeagueData.m_mp[i].m_uniqueID										= uint.Parse( reader.ReadString() );
					m_LeagueData.m_mp[i].m_cardID										= uint.Parse( reader.ReadString() );
					m_LeagueData.m_mp[i].m_teamUID										= uint.Parse( reader.ReadString() );
					m_LeagueData.m_mp[i].m_gp											= int.Parse( reader.ReadString() );
				}
			}

			reader.Close ();
			ms.Close();

			// True means the file existed and was read, even when its version was below eLT_VER_0
			// and no league field was filled.
			return true;
		}

		return false;
	}

	/// <summary>
	/// Resets each of the s_MonthlyPlayerNum monthly-player entries through its Init. The rest of
	/// m_LeagueData and the stored table are left unchanged.
	/// </summary>
	public void LeagueDataClearMonthlyPlayer()
	{
		for (int i = 0; i < ConstValue.s_MonthlyPlayerNum; ++i)
		{
			m_LeagueData.m_mp[i].Init();
		}
	}

	/// <summary>
	/// Removes the stored league record when the table exists, then always resets m_LeagueData. The
	/// in-memory state is therefore cleared even when nothing was stored.
	/// </summary>
	public void DeleteLeagueData()
	{
		if(IsExistTable("LeagueData"))
		{
			DeleteStatements("LeagueData", 1);
		}

		m_LeagueData.Init();
	}

	/// <summary>
	/// Fills m_RoundInfo with the regular-season fixture for the current league type and writes the
	/// resulting number of matches into m_LeagueData.m_LeagueMatchCount through the out parameter.
	/// m_LeagueType must be set before the call. For any type other than the three handled here,
	/// neither m_RoundInfo nor the match count changes.
	/// </summary>
	public void CalcLeagueSchedule()
	{
		switch( m_LeagueData.m_LeagueType )
		{
		case LEAGUE_TYPE.eLT_FULL_TIME:		//일년 Full
			LeagueScheduleMaker.CalcLeagueSchedule( m_RoundInfo, out m_LeagueData.m_LeagueMatchCount );
			break;
		case LEAGUE_TYPE.eLT_HALF:
			LeagueScheduleMaker.CalcLeagueScheduleHalf( m_RoundInfo, out m_LeagueData.m_LeagueMatchCount );
			break;
		case LEAGUE_TYPE.eLT_QUARTER:
			LeagueScheduleMaker.CalcLeagueScheduleQuarter( m_RoundInfo, out m_LeagueData.m_LeagueMatchCount );
			break;
		}
	}

	/// <summary>
	/// Builds a five-game series between two team UIDs. The round counter is reset to 0 and the
	/// match count set to 5 so the series starts from its first game, and m_seriesType records
	/// which post-season list is now in use. Games are appended to m_SemiPlayOffInfo without
	/// clearing it first, so calling this twice leaves ten entries.
	/// </summary>
	public void CalcSemiPlayOffSchedule(uint highRankTeam, uint lowRankTeam)
	{
		m_LeagueData.m_LeagueRound = 0;
		m_LeagueData.m_LeagueMatchCount = 5;

		m_PostSeasonInfo.m_seriesType = SERIES_TYPE.eST_SEMI_PLAYOFF;
		
		for(int index=0; index<5; index++)
		{
			TeamRoundInfo info = new TeamRoundInfo();
			info.m_type			= SERIES_TYPE.eST_SEMI_PLAYOFF;
			info.m_round		= index+1;

			// Home games follow a 2-2-1 pattern. Indexes 0, 1 and 4 (rounds 1, 2 and 5) are hosted
			// by highRankTeam, and indexes 2 and 3 (rounds 3 and 4) by lowRankTeam, so the
			// higher-ranked side hosts three of five.
			switch (index)
			{
			case 0:
			case 1:
			case 4:
				info.m_homeTeam	= highRankTeam;
				info.m_awayTeam	= lowRankTeam;
				break;
			case 2:
			case 3:
				info.m_homeTeam	= lowRankTeam;
				info.m_awayTeam	= highRankTeam;
				break;
			}

			m_PostSeasonInfo.m_SemiPlayOffInfo.Add(info);
		}

		return;
	}

	/// <summary>
	/// Uses the same five-game 2-2-1 construction as CalcSemiPlayOffSchedule, but tags each game
	/// eST_PLAYOFF and appends to m_PlayOffInfo, which is likewise not cleared first.
	/// </summary>
	public void CalcPlayOffSchedule(uint highRankTeam, uint lowRankTeam)
	{
		m_LeagueData.m_LeagueRound = 0;
		m_LeagueData.m_LeagueMatchCount = 5;

		m_PostSeasonInfo.m_seriesType = SERIES_TYPE.eST_PLAYOFF;

		for(int index=0; index<5; index++)
		{
			TeamRoundInfo info = new TeamRoundInfo();
			info.m_type			= SERIES_TYPE.eST_PLAYOFF;
			info.m_round		= index+1;

			switch (index)
			{
			case 0:
			case 1:
			case 4:
				info.m_homeTeam	= highRankTeam;
				info.m_awayTeam	= lowRankTeam;
				break;
			case 2:
			case 3:
				info.m_homeTeam	= lowRankTeam;
				info.m_awayTeam	= highRankTeam;
				break;
			}

			m_PostSeasonInfo.m_PlayOffInfo.Add(info);
		}

		return;
	}

	/// <summary>
	/// Builds a seven-game series tagged eST_KOREAN_SERIES, with the round reset to 0 and the match
	/// count set to 7. Games are appended to m_KoreanSeriesInfo without clearing it.
	/// </summary>
	public void CalcKoreanSeriesSchedule(uint highRankTeam, uint lowRankTeam)
	{
		m_LeagueData.m_LeagueRound = 0;
		m_LeagueData.m_LeagueMatchCount = 7;

		m_PostSeasonInfo.m_seriesType = SERIES_TYPE.eST_KOREAN_SERIES;

		for(int index=0; index<7; index++)
		{
			TeamRoundInfo info = new TeamRoundInfo();
			info.m_type		= SERIES_TYPE.eST_KOREAN_SERIES;
			info.m_round	= index+1;
			// Home games follow a 2-3-2 pattern. Rounds 1, 2, 6 and 7 (indexes 0, 1, 5 and 6) go
			// to highRankTeam and rounds 3 to 5 to lowRankTeam, giving the higher-ranked side four
			// of seven.
			switch (index)
			{
			case 0:
			case 1:
			case 5:
			case 6:
				info.m_homeTeam	= highRankTeam;
				info.m_awayTeam	= lowRankTeam;
				break;
			case 2:
			case 3:
			case 4:
				info.m_homeTeam	= lowRankTeam;
				info.m_awayTeam	= highRankTeam;
				break;
			}

			m_PostSeasonInfo.m_KoreanSeriesInfo.Add(info);
		}

		return;
	}

	/// <summary>
	/// Fills both rosters in m_ExercisePlayTeamPlayerList from the team table, home first and then
	/// away, using the team UID already stored in each entry. Each slot gets the card ID from the
	/// team definition, the player UID from the card table, card type 1 for batters or 2 for
	/// pitchers, an order number, a defense position and the team UID. A missing team or card logs
	/// an error and returns at once: earlier slots stay filled and later slots keep their old
	/// contents.
	/// </summary>
	public void EntryTeamPlayerDataTestMode()
	{
		BTeamTBL teamtbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		BTeam team = null;

		if(false==teamtbl.FindFromTBL(m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_HOME].m_teamUID, out team))
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_HOME].m_teamUID);
			return;
		}

		BPlayerCardTBL cardtbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
		BPlayerCard card = null;

		int cnt = 0;

		// Starters and substitutes share one batting-order counter. With N starting batters, the
		// starters get orders 0 to N-1 and the first substitute continues at N.
		for(int i = 0;i < ConstValue.s_BatterForUniformNum; ++i)//스타아팅 + 보조
		{
			//LineUp
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_HOME].m_StartingBatterList[i].SetCardID(team.m_StartingBatterLineUp[i]);

			// The card ID is written before this lookup, so a failed lookup leaves the slot with
			// its new card ID but its previous player UID and other fields.
			if(false==cardtbl.FindFromTBL(team.m_StartingBatterLineUp[i], out card))
			{
				Debug.LogError("BPlayerCardTBL ID not Exist!! ID : " + team.m_StartingBatterLineUp[i]);
				return;
			}

			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_HOME].m_StartingBatterList[i].SetPlayerID(card.m_PlayerUID);
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_HOME].m_StartingBatterList[i].SetCardType(1);
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_HOME].m_StartingBatterList[i].SetBattingOrder(cnt++);
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_HOME].m_StartingBatterList[i].SetDefensePosition((int)team.m_BatterPosition[i]);
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_HOME].m_StartingBatterList[i].SetTeamID(team.m_UID);
		}

		// The substitute count is s_BatterForTeamUpgradeNum minus s_BatterForUniformNum. Index i
		// in the team's sub list maps to index i in m_SubBatterList.
		for(int i = 0;i < ConstValue.s_BatterForTeamUpgradeNum - ConstValue.s_BatterForUniformNum; ++i)//후보선수
		{
			//Sub.
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_HOME].m_SubBatterList[i].SetCardID(team.m_SubBatter[i]);

			if(false==cardtbl.FindFromTBL(team.m_SubBatter[i], out card))
			{
				Debug.LogError("BPlayerCardTBL ID not Exist!! ID : " + team.m_SubBatter[i]);
				return;
			}

			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_HOME].m_SubBatterList[i].SetPlayerID(card.m_PlayerUID);
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_HOME].m_SubBatterList[i].SetCardType(1);
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_HOME].m_SubBatterList[i].SetBattingOrder(cnt++);
			// Every substitute batter gets defense position 100, instead of a field position taken
			// from the team definition.
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_HOME].m_SubBatterList[i].SetDefensePosition( 100 );
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_HOME].m_SubBatterList[i].SetTeamID(team.m_UID);
		}

		// Pitchers use their own counter, so the first starting pitcher is numbered 0 again and
		// the substitute pitchers continue after the last starter.
		int subpitchercnt = 0;

		for(int i = 0;i < ConstValue.s_PitcherForUniformNum; ++i)
		{
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_HOME].m_StartingPitcherList[i].SetCardID(team.m_StartingPitcher[i]);

			if(false==cardtbl.FindFromTBL(team.m_StartingPitcher[i], out card))
			{
				Debug.LogError("BPlayerCardTBL ID not Exist!! ID : " + team.m_StartingPitcher[i]);
				return;
			}

			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_HOME].m_StartingPitcherList[i].SetPlayerID(card.m_PlayerUID);
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_HOME].m_StartingPitcherList[i].SetCardType(2);
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_HOME].m_StartingPitcherList[i].SetBattingOrder(subpitchercnt++);
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_HOME].m_StartingPitcherList[i].SetDefensePosition( (int)BPLAYER_DEF_POSITION.eBPDP_PITCHER);
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_HOME].m_StartingPitcherList[i].SetTeamID(team.m_UID);
		}

		// The substitute pitcher count is s_PitcherForTeamUpgradeNum minus s_PitcherForUniformNum.
		for(int i = 0;i < ConstValue.s_PitcherForTeamUpgradeNum-ConstValue.s_PitcherForUniformNum; ++i)
		{
			//Sub.
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_HOME].m_SubPitcherList[i].SetCardID(team.m_SubPitcher[i]);

			if(false==cardtbl.FindFromTBL(team.m_SubPitcher[i], out card))
			{
				Debug.LogError("BPlayerCardTBL ID not Exist!! ID : " + team.m_SubPitcher[i]);
				return;
			}

			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_HOME].m_SubPitcherList[i].SetPlayerID(card.m_PlayerUID);
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_HOME].m_SubPitcherList[i].SetCardType(2);
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_HOME].m_SubPitcherList[i].SetBattingOrder(subpitchercnt++);
			// Every substitute pitcher gets defense position 101, while starting pitchers get
			// eBPDP_PITCHER.
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_HOME].m_SubPitcherList[i].SetDefensePosition( 101 );
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_HOME].m_SubPitcherList[i].SetTeamID(team.m_UID);
		}

		//AWAY TEAM_ID
		if(false==teamtbl.FindFromTBL(m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_teamUID, out team))
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + m_ExercisePlayTeamPlayerList[1].m_teamUID); 
			return;
		}

		// The batter counter is reset here, so the away numbering starts at 0 independently of the
		// home roster.
		cnt = 0;

		for(int i = 0;i < ConstValue.s_BatterForUniformNum; ++i)		//스타아팅 + 보조
		{
			//LineUp
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_StartingBatterList[i].SetCardID(team.m_StartingBatterLineUp[i]);

			if(false==cardtbl.FindFromTBL(team.m_StartingBatterLineUp[i], out card))
			{
				Debug.LogError("BPlayerCardTBL ID not Exist!! ID : " + team.m_StartingBatterLineUp[i]);
				return;
			}

			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_StartingBatterList[i].SetPlayerID(card.m_PlayerUID);
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_StartingBatterList[i].SetCardType(1);
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_StartingBatterList[i].SetBattingOrder(cnt++);
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_StartingBatterList[i].SetDefensePosition((int)team.m_BatterPosition[i]);
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_StartingBatterList[i].SetTeamID(team.m_UID);
		}

		for(int i = 0;i < ConstValue.s_BatterForTeamUpgradeNum-ConstValue.s_BatterForUniformNum; ++i)//후보선수
		{
			//Sub.
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_SubBatterList[i].SetCardID(team.m_SubBatter[i]);

			if(false==cardtbl.FindFromTBL(team.m_SubBatter[i], out card))
			{
				Debug.LogError("BPlayerCardTBL ID not Exist!! ID : " + team.m_SubBatter[i]);
				return;
			}

			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_SubBatterList[i].SetPlayerID(card.m_PlayerUID);
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_SubBatterList[i].SetCardType(1);
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_SubBatterList[i].SetBattingOrder(cnt++);
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_SubBatterList[i].SetDefensePosition( 100 );
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_SubBatterList[i].SetTeamID(team.m_UID);
		}

		// The pitcher counter is reset for the same reason before the away pitchers are filled.
		subpitchercnt = 0;

		for(int i = 0;i < ConstValue.s_PitcherForUniformNum;++i)
		{
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_StartingPitcherList[i].SetCardID(team.m_StartingPitcher[i]);

			if(false==cardtbl.FindFromTBL(team.m_StartingPitcher[i], out card))
			{
				Debug.LogError("BPlayerCardTBL ID not Exist!! ID : " + team.m_StartingPitcher[i]);
				return;
			}

			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_StartingPitcherList[i].SetPlayerID(card.m_PlayerUID);
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_StartingPitcherList[i].SetCardType(2);
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_StartingPitcherList[i].SetBattingOrder(subpitchercnt++);
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_StartingPitcherList[i].SetDefensePosition( (int)BPLAYER_DEF_POSITION.eBPDP_PITCHER );
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_StartingPitcherList[i].SetTeamID(team.m_UID);
		}

		for(int i = 0;i < ConstValue.s_PitcherForTeamUpgradeNum-ConstValue.s_PitcherForUniformNum; ++i)
		{
			//Sub.
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_SubPitcherList[i].SetCardID(team.m_SubPitcher[i]);

			if(false==cardtbl.FindFromTBL(team.m_SubPitcher[i], out card))
			{
				Debug.LogError("BPlayerCardTBL ID not Exist!! ID : " + team.m_SubPitcher[i]);
				return;
			}

			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_SubPitcherList[i].SetPlayerID(card.m_PlayerUID);
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_SubPitcherList[i].SetCardType(2);
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_SubPitcherList[i].SetBattingOrder(subpitchercnt++);
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_SubPitcherList[i].SetDefensePosition( 101 );
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_SubPitcherList[i].SetTeamID(team.m_UID);
		}
	}


	/// <summary>
	/// Fills the away roster (the opponent's, entry 0) from the team table and the home roster (entry
	/// 1, the player's team) from the player's own equipped cards, clearing each player's exhibition
	/// record for the day.
	/// </summary>
	public void EntryTeamPlayerData()
	{
		// The away side is filled first. A missing away team or card returns before any home slot
		// is touched, and the home roster keeps its previous contents.
		BTeamTBL teamtbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		BTeam team = null;

		if(false==teamtbl.FindFromTBL(m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_teamUID, out team))
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_teamUID);
			return;
		}

		BPlayerCardTBL cardtbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;

		BPlayerCard card = null;

		// As in the test-mode path, batters share one order counter from starters through
		// substitutes.
		int cnt = 0;

		for(int i = 0;i < ConstValue.s_BatterForUniformNum; ++i)//스타아팅 + 보조
		{
			//LineUp
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_StartingBatterList[i].SetCardID(team.m_StartingBatterLineUp[i]);

			if(false==cardtbl.FindFromTBL(team.m_StartingBatterLineUp[i], out card))
			{
				Debug.LogError("BPlayerCardTBL ID not Exist!! ID : " + team.m_StartingBatterLineUp[i]);
				return;
			}

			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_StartingBatterList[i].SetPlayerID(card.m_PlayerUID);
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_StartingBatterList[i].SetCardType(1);
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_StartingBatterList[i].SetBattingOrder(cnt++);
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_StartingBatterList[i].SetDefensePosition((int)team.m_BatterPosition[i]);
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_StartingBatterList[i].SetTeamID(team.m_UID);	

			// ClearExTodayRecord runs only after a slot's other fields are set. A slot whose card
			// lookup fails returns before its record is cleared.
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_StartingBatterList[i].ClearExTodayRecord();
		}
		
		for(int i = 0;i < ConstValue.s_BatterForTeamUpgradeNum-ConstValue.s_BatterForUniformNum; ++i)//후보선수
		{
			//Sub.
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_SubBatterList[i].SetCardID(team.m_SubBatter[i]);

			if(false==cardtbl.FindFromTBL(team.m_SubBatter[i], out card))
			{
				Debug.LogError("BPlayerCardTBL ID not Exist!! ID : " + team.m_SubBatter[i]);
				return;
			}

			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_SubBatterList[i].SetPlayerID(card.m_PlayerUID);
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_SubBatterList[i].SetCardType(1);
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_SubBatterList[i].SetBattingOrder(cnt++);
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_SubBatterList[i].SetDefensePosition( 100 );
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_SubBatterList[i].SetTeamID(team.m_UID);	

			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_SubBatterList[i].ClearExTodayRecord();
		}

		// The pitcher order counter starts again at 0, separate from the batters.
		int subpitchercnt = 0;

		for(int i = 0;i < ConstValue.s_PitcherForUniformNum; ++i)
		{
			//LineUp.
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_StartingPitcherList[i].SetCardID(team.m_StartingPitcher[i]);

			if(false==cardtbl.FindFromTBL(team.m_StartingPitcher[i], out card))
			{
				Debug.LogError("BPlayerCardTBL ID not Exist!! ID : " + team.m_StartingPitcher[i]);
				return;
			}

			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_StartingPitcherList[i].SetPlayerID(card.m_PlayerUID);
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_StartingPitcherList[i].SetCardType(2);
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_StartingPitcherList[i].SetBattingOrder(subpitchercnt++);
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_StartingPitcherList[i].SetDefensePosition( (int)BPLAYER_DEF_POSITION.eBPDP_PITCHER);
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_StartingPitcherList[i].SetTeamID(team.m_UID);
			
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_StartingPitcherList[i].ClearExTodayRecord();
		}
		

		for(int i = 0;i < ConstValue.s_PitcherForTeamUpgradeNum-ConstValue.s_PitcherForUniformNum; ++i)
		{
			//Sub.
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_SubPitcherList[i].SetCardID(team.m_SubPitcher[i]);

			if(false==cardtbl.FindFromTBL(team.m_SubPitcher[i], out card))
			{
				Debug.LogError("BPlayerCardTBL ID not Exist!! ID : " + team.m_SubPitcher[i]);
				return;
			}

			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_SubPitcherList[i].SetPlayerID(card.m_PlayerUID);
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_SubPitcherList[i].SetCardType(2);
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_SubPitcherList[i].SetBattingOrder(subpitchercnt++);
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_SubPitcherList[i].SetDefensePosition( 101 );
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_SubPitcherList[i].SetTeamID(team.m_UID);
			
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_AWAY].m_SubPitcherList[i].ClearExTodayRecord();
		}

		// The home side is always the player's team here; batting and pitching slots are read from
		// the equipped cards with no team-table lookup, so no ID check stops these loops.
		for(int i = 0;i < ConstValue.s_BatterForUniformNum; ++i)
		{
			// The home slots take card data and a linked record straight from each equipped
			// PlayerCard through SetCardInfo and SetLinkRecord. No batting order, defense position
			// or card type is set by this method for the home side.
			PlayerCard pcard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, i);

			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_HOME].m_StartingBatterList[i].SetCardInfo(pcard);
			
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_HOME].m_StartingBatterList[i].SetLinkRecord(pcard);

			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_HOME].m_StartingBatterList[i].ClearExTodayRecord();
		}

		for(int i = 0;i < ConstValue.s_BatterForTeamUpgradeNum-ConstValue.s_BatterForUniformNum; ++i)
		{
			// Equipped batter slots hold the starters first and the substitutes after them. With
			// s_BatterForUniformNum equal to N, substitute i reads equipped slot N + i.
			PlayerCard pcard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, ConstValue.s_BatterForUniformNum + i);

			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_HOME].m_SubBatterList[i].SetCardInfo(pcard);
			
			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_HOME].m_SubBatterList[i].SetLinkRecord(pcard);

			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_HOME].m_SubBatterList[i].ClearExTodayRecord();

		}

		for(int i = 0;i < ConstValue.s_PitcherForUniformNum; ++i)
		{
			PlayerCard pcard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, i);

			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_HOME].m_StartingPitcherList[i].SetCardInfo(pcard);

			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_HOME].m_StartingPitcherList[i].SetLinkRecord(pcard);

			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_HOME].m_StartingPitcherList[i].ClearExTodayRecord();
		}

		for(int i = 0;i < ConstValue.s_PitcherForTeamUpgradeNum-ConstValue.s_PitcherForUniformNum; ++i)
		{
			// Equipped pitcher slots use the same layout: with s_PitcherForUniformNum equal to P,
			// substitute pitcher i reads equipped slot P + i.
			PlayerCard pcard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, ConstValue.s_PitcherForUniformNum + i);

			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_HOME].m_SubPitcherList[i].SetCardInfo(pcard);

			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_HOME].m_SubPitcherList[i].SetLinkRecord(pcard);

			m_ExercisePlayTeamPlayerList[(int)TEAM_TYPE.eTM_HOME].m_SubPitcherList[i].ClearExTodayRecord();
		}
	}
}
