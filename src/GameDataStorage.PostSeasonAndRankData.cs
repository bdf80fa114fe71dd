/*
 * Stores league standings and post-season series results as length-prefixed strings in
 * BinaryWriter/BinaryReader streams. Each number or flag is written with ToString and read back
 * with Parse, so readers must take fields in exactly the writer's order. Standings live as one
 * blob in the LeagueRankData table and can be copied to TempLeagueRankData and back, while the
 * methods ending in Old read or write the same layouts through EncryptSteam files. Reading refills
 * the shared m_TeamResult and m_PostSeasonInfo state in place, and the delete methods clear both
 * the table row and that state.
 */
using UnityEngine;
using System;  
using System.IO;

public partial class GameDataStorage
{
    /////////////////////////////////////////////////////////////////////
	// For LeagueRankData
	public void ReadPostSeasonScheduleData()
	{		
		// Without the table there is nothing to load, and the existing post-season lists are left
		// as they are because the Clear calls below are not reached.
		if( !IsExistTable( "LeagueScheduleData" ) ) {
			return;
		}

		byte[] sqldata;
		ReadTableData( "LeagueScheduleData", out sqldata );
		if( sqldata.Length == 0 ) {
			return;
		}

		// The blob is copied byte by byte into a fresh stream and rewound so BinaryReader starts
		// at the first length-prefixed string.
		System.IO.MemoryStream memStream = new System.IO.MemoryStream();
		for( int i = 0 ; i < sqldata.Length ; ++i ) {
			memStream.WriteByte( sqldata[i] );
		}
		
		memStream.Seek(0, System.IO.SeekOrigin.Begin);
		BinaryReader br = new BinaryReader(memStream);
		
		// All three series lists are emptied before parsing so records are not appended onto an
		// earlier load; m_RankTeam is overwritten slot by slot rather than cleared.
		m_PostSeasonInfo.m_SemiPlayOffInfo.Clear();
		m_PostSeasonInfo.m_PlayOffInfo.Clear();
		m_PostSeasonInfo.m_KoreanSeriesInfo.Clear();
		
		// The first string decides the layout: "0" means a layout with a count before each series,
		// and any other value is taken as the first ranked team of a layout with no version
		// header. For example a stream starting "7","3","5","1" gives m_RankTeam {7,3,5,1} and
		// goes to the else branch.
		uint version = uint.Parse(br.ReadString());
		if( version == 0 ) {
			for(int i=0;i<4;i++)
			{
				m_PostSeasonInfo.m_RankTeam[i] = uint.Parse(br.ReadString());
			}
			
			// Each series block is a count followed by that many ten-field records in the order
			// type, round, home, away, result, two scores, then win, lose and save pitchers; a
			// count of "0" skips the block.
			int count = int.Parse(br.ReadString());
			for( int i = 0; i < count; ++i ) {
				TeamRoundInfo data = new TeamRoundInfo();
				data.m_type = (SERIES_TYPE)int.Parse(br.ReadString ());
				data.m_round = int.Parse(br.ReadString ());
				data.m_homeTeam = uint.Parse(br.ReadString ());
				data.m_awayTeam = uint.Parse(br.ReadString ());
				data.m_result = bool.Parse(br.ReadString ());
				data.m_homeTeamScore = byte.Parse(br.ReadString ());
				data.m_awayTeamScore = byte.Parse(br.ReadString ());	
				data.m_winPitcher = uint.Parse(br.ReadString ());
				data.m_losePitcher = uint.Parse(br.ReadString ());
				data.m_savePitcher = uint.Parse(br.ReadString ());
				// m_seriesType ends up holding the type field of the very last record read across
				// all three blocks; if every count is zero it keeps its previous value.
				m_PostSeasonInfo.m_seriesType = data.m_type;
				m_PostSeasonInfo.m_SemiPlayOffInfo.Add(data);
			}

			count = int.Parse(br.ReadString());
			for( int i = 0; i < count; ++i ) {
				TeamRoundInfo data = new TeamRoundInfo();
				data.m_type = (SERIES_TYPE)int.Parse(br.ReadString ());
				data.m_round = int.Parse(br.ReadString ());
				data.m_homeTeam = uint.Parse(br.ReadString ());
				data.m_awayTeam = uint.Parse(br.ReadString ());
				data.m_result = bool.Parse(br.ReadString ());
				data.m_homeTeamScore = byte.Parse(br.ReadString ());
				data.m_awayTeamScore = byte.Parse(br.ReadString ());	
				data.m_winPitcher = uint.Parse(br.ReadString ());
				data.m_losePitcher = uint.Parse(br.ReadString ());
				data.m_savePitcher = uint.Parse(br.ReadString ());
				m_PostSeasonInfo.m_seriesType = data.m_type;
				m_PostSeasonInfo.m_PlayOffInfo.Add(data);
			}

			count = int.Parse(br.ReadString());
			for( int i = 0; i < count; ++i ) {
				TeamRoundInfo data = new TeamRoundInfo();
				data.m_type = (SERIES_TYPE)int.Parse(br.ReadString ());
				data.m_round = int.Parse(br.ReadString ());
				data.m_homeTeam = uint.Parse(br.ReadString ());
				data.m_awayTeam = uint.Parse(br.ReadString ());
				data.m_result = bool.Parse(br.ReadString ());
				data.m_homeTeamScore = byte.Parse(br.ReadString ());
				data.m_awayTeamScore = byte.Parse(br.ReadString ());	
				data.m_winPitcher = uint.Parse(br.ReadString ());
				data.m_losePitcher = uint.Parse(br.ReadString ());
				data.m_savePitcher = uint.Parse(br.ReadString ());
				m_PostSeasonInfo.m_seriesType = data.m_type;
				m_PostSeasonInfo.m_KoreanSeriesInfo.Add(data);
			}			
		}
		else {
			// Here the value already read is the first rank entry, so only three more are read.
			m_PostSeasonInfo.m_RankTeam[0] = version;
			for(int i=1;i<4;i++)
			{
				m_PostSeasonInfo.m_RankTeam[i] = uint.Parse(br.ReadString());
			}
			
			// Records continue until no byte remains and are routed by their own type field; a
			// type matching none of the three cases is parsed and dropped, though it still sets
			// m_seriesType.
			while( br.PeekChar() != -1 ) {
				TeamRoundInfo data = new TeamRoundInfo();
				data.m_type = (SERIES_TYPE)int.Parse(br.ReadString ());
				data.m_round = int.Parse(br.ReadString ());
				data.m_homeTeam = uint.Parse(br.ReadString ());
				data.m_awayTeam = uint.Parse(br.ReadString ());
				data.m_result = bool.Parse(br.ReadString ());
				data.m_homeTeamScore = byte.Parse(br.ReadString ());
				data.m_awayTeamScore = byte.Parse(br.ReadString ());	
				data.m_winPitcher = uint.Parse(br.ReadString ());
				data.m_losePitcher = uint.Parse(br.ReadString ());
				data.m_savePitcher = uint.Parse(br.ReadString ());
				
				m_PostSeasonInfo.m_seriesType = data.m_type;
				switch( data.m_type ) 
				{
					case SERIES_TYPE.eST_SEMI_PLAYOFF :
						m_PostSeasonInfo.m_SemiPlayOffInfo.Add(data);
						break;
					case SERIES_TYPE.eST_PLAYOFF :
						m_PostSeasonInfo.m_PlayOffInfo.Add(data);
						break;
					case SERIES_TYPE.eST_KOREAN_SERIES :
						m_PostSeasonInfo.m_KoreanSeriesInfo.Add(data);
						break;
				}
			}
		}

		br.Close();
		memStream.Close();
	
	}
	
    /// <summary>
    /// Reads the same record layout as the else branch above, but from the encrypted
    /// m_LeagueScheduleDataFile through EncryptSteam; nothing changes when that file is not found.
    /// </summary>
    public void ReadPostSeasonScheduleDataOld()
	{
		if(EncryptSteam.FindEncryptFile(m_LeagueScheduleDataFile))
        {	
			System.IO.MemoryStream memStream = EncryptSteam.Decrypt2MemStream(m_LeagueScheduleDataFile);
			memStream.Seek(0, System.IO.SeekOrigin.Begin);
			BinaryReader br = new BinaryReader(memStream);
			
			m_PostSeasonInfo.m_SemiPlayOffInfo.Clear();
			m_PostSeasonInfo.m_PlayOffInfo.Clear();
			m_PostSeasonInfo.m_KoreanSeriesInfo.Clear();
			
			// This layout has no version string, so the first four strings are always rank teams.
			for(int i=0;i<4;i++)
			{
				m_PostSeasonInfo.m_RankTeam[i] = uint.Parse(br.ReadString());
			}
			
			while(br.PeekChar() != -1)
			{
				TeamRoundInfo data = new TeamRoundInfo();
				data.m_type = (SERIES_TYPE)int.Parse(br.ReadString ());
				data.m_round	 = int.Parse(br.ReadString ());
				data.m_homeTeam	 = uint.Parse(br.ReadString ());
				data.m_awayTeam	 = uint.Parse(br.ReadString ());
				data.m_result	 = bool.Parse(br.ReadString ());
				data.m_homeTeamScore	 = byte.Parse(br.ReadString ());
				data.m_awayTeamScore	 = byte.Parse(br.ReadString ());	
				data.m_winPitcher = uint.Parse(br.ReadString ());
				data.m_losePitcher	 = uint.Parse(br.ReadString ());
				data.m_savePitcher = uint.Parse(br.ReadString ());
				
				m_PostSeasonInfo.m_seriesType = data.m_type;
				switch( data.m_type ) 
				{
					case SERIES_TYPE.eST_SEMI_PLAYOFF :
						m_PostSeasonInfo.m_SemiPlayOffInfo.Add(data);
						break;
					case SERIES_TYPE.eST_PLAYOFF :
						m_PostSeasonInfo.m_PlayOffInfo.Add(data);
						break;
					case SERIES_TYPE.eST_KOREAN_SERIES :
						m_PostSeasonInfo.m_KoreanSeriesInfo.Add(data);
						break;
				}
				
			}
			br.Close();
			memStream.Close();
		}
	}	
	
	/// <summary>
	/// Removes the stored schedule row and resets the in-memory round and post-season state so a
	/// new schedule starts at the semi-playoff series type.
	/// </summary>
	public void DeletePostSeasonScheduleData()
	{
		if( IsExistTable( "LeagueScheduleData" ) ) {
			DeleteStatements( "LeagueScheduleData", 1 );
		}

		// Only the first m_LeagueData.m_LeagueMatchCount entries of m_RoundInfo have Init called
		// on them.
		for(int i = 0; i < m_LeagueData.m_LeagueMatchCount;++i)
		{
			m_RoundInfo[i].Init();
		}
		
		m_PostSeasonInfo.m_seriesType = SERIES_TYPE.eST_SEMI_PLAYOFF;
		m_PostSeasonInfo.m_SemiPlayOffInfo.Clear();
		m_PostSeasonInfo.m_PlayOffInfo.Clear();
		m_PostSeasonInfo.m_KoreanSeriesInfo.Clear();		
	}	
	
	/// <summary>
	/// Serializes the standings as the version string followed by 9 team blocks of 5 fields plus a
	/// 9 by 3 head-to-head table, 289 strings in all (1 + 9 × (5 + 27)).
	/// </summary>
	public void WriteLeageRankData()
	{
        try
        {
            System.IO.MemoryStream memStream = new System.IO.MemoryStream();
            BinaryWriter bw = new BinaryWriter(memStream);
            bw.Write(m_LeagueRankDataFile_Ver.ToString());

            for (int i = 0; i < 9; ++i)
            {
                bw.Write(m_TeamResult[i].m_teamUID.ToString());
                bw.Write(m_TeamResult[i].m_Record.m_Win.ToString());
                bw.Write(m_TeamResult[i].m_Record.m_Lose.ToString());
                bw.Write(m_TeamResult[i].m_Record.m_Draw.ToString());
                bw.Write(m_TeamResult[i].m_Successive.ToString());
                for (int j = 0; j < 9; ++j)
                {
                    bw.Write(m_TeamResult[i].m_match[j].m_Win.ToString());
                    bw.Write(m_TeamResult[i].m_match[j].m_Lose.ToString());
                    bw.Write(m_TeamResult[i].m_match[j].m_Draw.ToString());
                }
            }
            // Flushing pushes any buffered writer output into memStream before ToArray copies the
            // bytes out.
            bw.Flush();
            memStream.Flush();

            // The blob is inserted when the table is absent and otherwise replaces the row
            // addressed by 1, the same value DeleteStatements is given.
            if( !IsExistTable( "LeagueRankData" ) ) {
                InsertTableData( "LeagueRankData", "data", memStream.ToArray() );
            }
            else {
                UpdateTable( "LeagueRankData", "data", memStream.ToArray(), 1 );
            }

            bw.Close();
            memStream.Close();
        }
        catch( System.Exception ex )
        {
            // Any exception from building or storing the blob is written to the level manager's
            // log and not rethrown, so callers get no signal that the save did not happen.
            GlobalData.GetLevelManager().LogFile( ex.ToString() );
        }
	}

    /// <summary>
    /// Builds the same 289-string layout but hands the stream to EncryptSteam to be written to
    /// m_LeagueRankDataFile instead of the table.
    /// </summary>
    public void WriteLeageRankDataOld()
    {
        System.IO.MemoryStream memStream = new System.IO.MemoryStream();
        BinaryWriter bw = new BinaryWriter(memStream);
        bw.Write(m_LeagueRankDataFile_Ver.ToString());

        for (int i = 0; i < 9; ++i)
        {
            bw.Write(m_TeamResult[i].m_teamUID.ToString());
            bw.Write(m_TeamResult[i].m_Record.m_Win.ToString());
            bw.Write(m_TeamResult[i].m_Record.m_Lose.ToString());
            bw.Write(m_TeamResult[i].m_Record.m_Draw.ToString());
            bw.Write(m_TeamResult[i].m_Successive.ToString());
            for (int j = 0; j < 9; ++j)
            {
                bw.Write(m_TeamResult[i].m_match[j].m_Win.ToString());
                bw.Write(m_TeamResult[i].m_match[j].m_Lose.ToString());
                bw.Write(m_TeamResult[i].m_match[j].m_Draw.ToString());
            }
            bw.Flush();
        }
        memStream.Flush();
        EncryptSteam.EncryptMemStream (memStream, m_LeagueRankDataFile, true);
        bw.Close();
        memStream.Close();
    }
	
	/// <summary>
	/// Reads the 289-string layout from LeagueRankData into m_TeamResult and replaces
	/// m_LeagueRankDataFile_Ver with the stored version; exactly nine team blocks are read in the
	/// writer's order.
	/// </summary>
	public void ReadLeageRankData()
	{
		System.IO.MemoryStream memStream = new System.IO.MemoryStream();
		if( !IsExistTable( "LeagueRankData" ) ) {
			return;
		}

		byte[] sqldata;
		ReadTableData( "LeagueRankData", out sqldata );
		if( sqldata.Length == 0 ) {
			return;
		}
		
		System.IO.MemoryStream tMemStream = new System.IO.MemoryStream();
		for( int i = 0 ; i < sqldata.Length ; ++i ) {
			tMemStream.WriteByte( sqldata[i] );
		}
		
		tMemStream.Seek(0, System.IO.SeekOrigin.Begin);
		
		BinaryReader br = new BinaryReader(tMemStream);
		
		m_LeagueRankDataFile_Ver = uint.Parse(br.ReadString());
		if(m_LeagueRankDataFile_Ver >= 0)
		{
			for( int i = 0; i < 9; ++i)
			{
				// Each block fills m_TeamResult[i] directly, so a stream that ends early makes
				// ReadString throw after the earlier teams have already been overwritten.
				m_TeamResult[i].m_teamUID = uint.Parse(br.ReadString());
				m_TeamResult[i].m_Record.m_Win = int.Parse(br.ReadString());
				m_TeamResult[i].m_Record.m_Lose = int.Parse(br.ReadString());
				m_TeamResult[i].m_Record.m_Draw = int.Parse(br.ReadString());
				m_TeamResult[i].m_Successive = int.Parse(br.ReadString());
				for(int j = 0; j < 9; ++j)
				{
					m_TeamResult[i].m_match[j].m_Win = int.Parse(br.ReadString());
					m_TeamResult[i].m_match[j].m_Lose = int.Parse(br.ReadString());
					m_TeamResult[i].m_match[j].m_Draw = int.Parse(br.ReadString());
				}
			}
		}
		
		br.Close();
		memStream.Close();
	}
	
    /// <summary>
    /// Reads the encrypted standings file and, unlike the table reader, keeps reading team blocks
    /// until no byte remains, advancing i once per block.
    /// </summary>
    public void ReadLeageRankDataOld()
    {
		if(EncryptSteam.FindEncryptFile(m_LeagueRankDataFile))
        {
			System.IO.MemoryStream memStream = EncryptSteam.Decrypt2MemStream(m_LeagueRankDataFile);
			memStream.Seek(0, System.IO.SeekOrigin.Begin);
			
			BinaryReader br = new BinaryReader(memStream);
			
			m_LeagueRankDataFile_Ver = uint.Parse(br.ReadString());
			if(m_LeagueRankDataFile_Ver >= 0)
			{
                int i = 0;
				while(br.PeekChar() != -1)
				{
					m_TeamResult[i].m_teamUID = uint.Parse(br.ReadString());
					m_TeamResult[i].m_Record.m_Win = int.Parse(br.ReadString());
					m_TeamResult[i].m_Record.m_Lose = int.Parse(br.ReadString());
					m_TeamResult[i].m_Record.m_Draw = int.Parse(br.ReadString());
                    m_TeamResult[i].m_Successive = int.Parse(br.ReadString());
					for(int j = 0; j < 9; ++j)
					{
						m_TeamResult[i].m_match[j].m_Win = int.Parse(br.ReadString());
						m_TeamResult[i].m_match[j].m_Lose = int.Parse(br.ReadString());
						m_TeamResult[i].m_match[j].m_Draw = int.Parse(br.ReadString());
					}
                    i++;
				}
			}
			
			br.Close();
			memStream.Close();
		}
    }
	
	/// <summary>
	/// Removes the stored standings row and calls Init on each of the nine in-memory team results.
	/// </summary>
	public void DeleteLeageRankData()
	{
		if( IsExistTable( "LeagueRankData" ) ) {
			DeleteStatements( "LeagueRankData", 1 );
		}

		for(int i = 0; i < 9; ++i)
		{
			m_TeamResult[i].Init();
		}
	}
	
	/// <summary>
	/// The enum value is used directly as the array index, so the team value must fall within
	/// m_TeamResult's bounds; the methods here fill indices 0 to 8.
	/// </summary>
	public TeamResult GetTeamResult(KBO_TEAM team)
	{
		return m_TeamResult[(int)team];
	}
	
	/// <summary>
	/// Copies the raw LeagueRankData blob into TempLeagueRankData without parsing it, version
	/// string included; together with LeagueRankDataCopy_ToOrigFile this lets the standings be
	/// copied aside and later put back.
	/// </summary>
	public void LeagueRankDataCopy_ToTempFile()
	{
		byte[] sqldata;
		ReadTableData( "LeagueRankData", out sqldata );
		if( !IsExistTable( "TempLeagueRankData" ) ) {
			InsertTableData( "TempLeagueRankData", "data", sqldata );
		}
		else {
			UpdateTable( "TempLeagueRankData", "data", sqldata, 1 );
		}
	}
	
	/// <summary>
	/// Puts the copy back by writing the TempLeagueRankData bytes over LeagueRankData unchanged.
	/// </summary>
	public void LeagueRankDataCopy_ToOrigFile()
	{
		byte[] sqldata;
		ReadTableData( "TempLeagueRankData", out sqldata );	
		if( !IsExistTable( "LeagueRankData" ) ) {
			InsertTableData( "LeagueRankData", "data", sqldata );
		}
		else {
			UpdateTable( "LeagueRankData", "data", sqldata, 1 );
		}
	}

	/// <summary>
	/// Parses the same way as ReadLeageRankData but from the temp table, so loading it overwrites
	/// the live m_TeamResult values and the version field.
	/// </summary>
	public void ReadTempLeageRankData()
	{
		if( !IsExistTable( "TempLeagueRankData" ) ) {
			return;
		}

		byte[] sqldata;
		ReadTableData( "TempLeagueRankData", out sqldata );
		if( sqldata.Length == 0 ) {
			return;
		}
		
		System.IO.MemoryStream memStream = new System.IO.MemoryStream();
		for( int i = 0 ; i < sqldata.Length ; ++i ) {
			memStream.WriteByte( sqldata[i] );
		}
		
		memStream.Seek(0, System.IO.SeekOrigin.Begin);
		
		BinaryReader br = new BinaryReader(memStream);
		
		m_LeagueRankDataFile_Ver = uint.Parse(br.ReadString());
		if(m_LeagueRankDataFile_Ver >= 0)
		{
			for(int i = 0; i < 9; ++i)
			{
				m_TeamResult[i].m_teamUID = uint.Parse(br.ReadString());
				m_TeamResult[i].m_Record.m_Win = int.Parse(br.ReadString());
				m_TeamResult[i].m_Record.m_Lose = int.Parse(br.ReadString());
				m_TeamResult[i].m_Record.m_Draw = int.Parse(br.ReadString());
				m_TeamResult[i].m_Successive = int.Parse(br.ReadString());
				for(int j = 0; j < 9; ++j)
				{
					m_TeamResult[i].m_match[j].m_Win = int.Parse(br.ReadString());
					m_TeamResult[i].m_match[j].m_Lose = int.Parse(br.ReadString());
					m_TeamResult[i].m_match[j].m_Draw = int.Parse(br.ReadString());
				}
			}
		}
		
		br.Close();
		memStream.Close();
	}

    /// <summary>
    /// Encrypted-file counterpart of the temp reader, reading team blocks from
    /// m_TempLeagueRankDataFile until no byte remains.
    /// </summary>
    public void ReadTempLeageRankDataOld()
    {
		if(EncryptSteam.FindEncryptFile(m_TempLeagueRankDataFile))
        {
			System.IO.MemoryStream memStream = EncryptSteam.Decrypt2MemStream(m_TempLeagueRankDataFile);
			memStream.Seek(0, System.IO.SeekOrigin.Begin);
			
			BinaryReader br = new BinaryReader(memStream);
			
			m_LeagueRankDataFile_Ver = uint.Parse(br.ReadString());
			if(m_LeagueRankDataFile_Ver >= 0)
			{
                int i = 0;
				while(br.PeekChar() != -1)
				{
					m_TeamResult[i].m_teamUID = uint.Parse(br.ReadString());
					m_TeamResult[i].m_Record.m_Win = int.Parse(br.ReadString());
					m_TeamResult[i].m_Record.m_Lose = int.Parse(br.ReadString());
					m_TeamResult[i].m_Record.m_Draw = int.Parse(br.ReadString());
                    m_TeamResult[i].m_Successive = int.Parse(br.ReadString());
					for(int j = 0; j < 9; ++j)
					{
						m_TeamResult[i].m_match[j].m_Win = int.Parse(br.ReadString());
						m_TeamResult[i].m_match[j].m_Lose = int.Parse(br.ReadString());
						m_TeamResult[i].m_match[j].m_Draw = int.Parse(br.ReadString());
					}
                    i++;
				}
			}
			
			br.Close();
			memStream.Close();
		}
    }
/////////////////////////////////////////////////////////////////////
	// For OnGameData
	
	private void WriteOnGameDataElement(System.IO.BinaryWriter writer, AISimulationManager data)
    {
		// Writes one game's state as a flat string sequence; a reader has to take the fields back
		// in this order and apply the same version check, or every later field shifts.
		writer.Write(data.m_Type.ToString());
		writer.Write(data.m_TextBroadCast.ToString());
		writer.Write(data.m_ChancePlayCancel.ToString());
		writer.Write(data.m_IsGameStart.ToString());
		writer.Write(data.m_IsGameOn.ToString());
		writer.Write(data.m_homeTeamLineUp.ToString());
		writer.Write(data.m_awayTeamLineUp.ToString());
		writer.Write(data.m_IsMyHomeGround.ToString());
		writer.Write(data.m_Ground.ToString());
		writer.Write(data.m_PlayCount.ToString());
		writer.Write(data.m_Inning.ToString());
		writer.Write(data.m_OutCount.ToString());
		writer.Write(data.m_StrikeCount.ToString());
		writer.Write(data.m_BallCount.ToString());
		writer.Write(data.m_InningType.ToString());
		
		// The team buff block is written only from file version 3 on: one inning value, then a
		// type and value pair for each m_TeamBuff entry.
		if(m_OnGameDataFile_Ver >= 3)
        {
            writer.Write(data.m_TeamBuffInning.ToString());
            for (int i = 0; i < data.m_TeamBuff.Length; ++i)
            {
                writer.Write(data.m_TeamBuff[i].m_type.ToString());
                writer.Write(data.m_TeamBuff[i].m_value.ToString());
            }
        }

		writer.Write(data.m_winPitcher.m_PlayerUID.ToString());
		writer.Write(data.m_winPitcher.m_TeamUID.ToString());
		writer.Write(data.m_losePitcher.m_PlayerUID.ToString());
		writer.Write(data.m_losePitcher.m_TeamUID.ToString());
		writer.Write(data.m_winningHitBatter.m_PlayerUID.ToString());
		writer.Write(data.m_winningHitBatter.m_TeamUID.ToString());
		
		// The rotation values come from GlobalData statics rather than from data, so they record
		// whatever rotation is current when this runs.
		writer.Write(GlobalData.g_HomeRotation.ToString());
		writer.Write(GlobalData.g_AwayRotation.ToString());
		
		// Hold pitchers are count-prefixed so a reader knows how many UID pairs follow; with none,
		// only "0" is written.
		writer.Write(data.m_holdPitcher.Count.ToString());
		for(int i = 0; i < data.m_holdPitcher.Count ; ++i)
		{
			writer.Write(data.m_holdPitcher[i].m_PlayerUID.ToString()); 
			writer.Write(data.m_holdPitcher[i].m_TeamUID.ToString());
		}		
		
		// Each of the three bases writes two strings: an empty base writes "0" twice so the layout
		// stays fixed, and an occupied one writes the runner's card ID and the card ID of the
		// pitcher held in m_OnBasePitcher.
		for(int i = 0; i < 3 ; ++i)
    	{
			if(data.m_BaseRunner[i].m_Runner == null)
			{
				writer.Write(0.ToString());
				writer.Write(0.ToString());
			}
			else
			{
				writer.Write(data.m_BaseRunner[i].m_Runner.GetPlayerCardInfo().GetCardID().ToString());
				writer.Write(data.m_BaseRunner[i].m_OnBasePitcher.GetPlayerCardInfo().GetCardID().ToString());
			}
		}
		
		// Each of the two teams writes 861 strings: the UID, 12 inning scores and 5 totals (18),
		// then 9 batters and 6 subs at 3 + 35 each (570), then the current pitcher and 6 sub
		// pitchers at 4 + 35 each (273).
		for(int i = 0; i < 2 ; ++i)
		{
			writer.Write(data.m_Team[i].m_UID.ToString());
			for(int j = 0; j < 12 ; ++j)
			{
				writer.Write(data.m_Team[i].m_InningScore[j].ToString());
			}
			writer.Write(data.m_Team[i].m_Score.ToString());
			writer.Write(data.m_Team[i].m_HCount.ToString());
			writer.Write(data.m_Team[i].m_BBCount.ToString());
			writer.Write( data.m_Team[i].m_CurrBatterLineUp.ToString() );
			writer.Write(data.m_Team[i].m_StartPitcher.ToString());

			//Batter Write
			for(int j=0; j<9; j++)
			{
				PlayerCard card = data.m_Team[i].m_BatterLineup[j].GetPlayerCardInfo();
				writer.Write(card.GetUniqueID().ToString());
				writer.Write(card.GetCardID().ToString());
				writer.Write(card.GetCurrGameDefensePosition().ToString());
				
				// The 35 today-record values are written by casting the loop index to
				// PLAYERCARD_RECORD, so the order of the enum's first 35 values sets their order
				// in the stream.
				for(int k=0; k< 35; k++)
				{
					writer.Write(card.GetTodayRecordValue((PLAYERCARD_RECORD)k).ToString());
				}
				// Each card ID is passed to the team's CheckDuplicate right after that card's
				// fields are written.
				data.m_Team[i].CheckDuplicate( card.GetCardID () );
			}

			for(int j=0; j<6; j++)
			{
				PlayerCard card = data.m_Team[i].m_BatterSub[j].GetPlayerCardInfo();						
				writer.Write(card.GetUniqueID().ToString());
				writer.Write(card.GetCardID().ToString());
				writer.Write(card.GetCurrGameDefensePosition().ToString());
				
				for(int k=0; k< 35; k++)
				{
					writer.Write(card.GetTodayRecordValue((PLAYERCARD_RECORD)k).ToString());
				}
				data.m_Team[i].CheckDuplicate( card.GetCardID () );
			}
			
			// Pitcher Write
			PlayerCard pitcher = data.m_Team[i].m_Pitcher.GetPlayerCardInfo();
			writer.Write(pitcher.GetUniqueID().ToString());
			writer.Write(pitcher.GetCardID().ToString());
			// Pitchers write their relief slot and hold-condition out count where batters write a
			// defense position, so their entries are four strings before the records instead of
			// three.
			writer.Write(data.m_Team[i].m_Pitcher.m_ReliefSlot.ToString());
			writer.Write(data.m_Team[i].m_Pitcher.m_HoldConditionOutCount.ToString());

			for(int k=0; k< 35; k++)
			{
				writer.Write(pitcher.GetTodayRecordValue((PLAYERCARD_RECORD)k).ToString());
			}
			data.m_Team[i].CheckDuplicate( pitcher.GetCardID () );

			for(int j=0; j<6; j++)
			{
				PlayerCard card = data.m_Team[i].m_PitcherSub[j].GetPlayerCardInfo();						
				writer.Write(card.GetUniqueID().ToString());
				writer.Write(card.GetCardID().ToString());
				writer.Write(data.m_Team[i].m_PitcherSub[j].m_ReliefSlot.ToString());
				writer.Write(data.m_Team[i].m_PitcherSub[j].m_HoldConditionOutCount.ToString());

				for(int k=0; k< 35; k++)
				{
					writer.Write(card.GetTodayRecordValue((PLAYERCARD_RECORD)k).ToString());
				}
				data.m_Team[i].CheckDuplicate( card.GetCardID () );
			}
		}
	}
}
