/*
 * Saves and restores league schedule, post-season, league scene, my-team and certification state
 * by turning each value into a string, writing it with a BinaryWriter into a MemoryStream, and
 * storing the bytes either in a table row (IsExistTable, InsertTableData, UpdateTable,
 * ReadTableData, DeleteStatements) or in an encrypted file through EncryptSteam, which the ...Old
 * methods and the certification methods use. Each string is written with BinaryWriter's length
 * prefix, and each reader parses the strings back in exactly the order its writer emitted them, so
 * field order is the format. A version string written first decides which trailing fields a reader
 * expects. Readers take their record counts from the current in-memory state, not from the stored
 * bytes, so that state must match what was saved before a read.
 */
using UnityEngine;
using System.Text;
using System.Data;
using System.IO;

public partial class GameDataStorage      //서버에서 받은 정보 , 저장용
{
	/// <summary>
	/// Serializes the regular-season schedule as the version string followed by m_LeagueMatchCount
	/// × 4 records of 11 strings each; with a match count of 3 that is 12 records, 132 strings
	/// after the version. The bytes are inserted into LeagueScheduleData when that table does not
	/// exist yet and otherwise written with UpdateTable. Any exception is logged through the level
	/// manager and swallowed, so callers get no signal of failure.
	/// </summary>
	public void WriteLeagueScheduleData()
	{	
		try {
			System.IO.MemoryStream MemStream = new System.IO.MemoryStream();
			System.IO.BinaryWriter Writer = new System.IO.BinaryWriter(MemStream);
			
			// 데이터 쓰기
			Writer.Write(m_LeagueScheduleDataFile_Ver.ToString());
			for( int i=0; i<m_LeagueData.m_LeagueMatchCount; ++i )
			{
				for( int j=0; j<4; ++j )
				{
					// Field order here must stay identical to TeamRoundWrite and to the parse
					// order in both schedule readers; a swapped pair would parse into the wrong
					// field or make Parse throw.
					Writer.Write(m_RoundInfo[i].m_TeamRoundInfo[j].m_round.ToString());
					Writer.Write(m_RoundInfo[i].m_TeamRoundInfo[j].m_homeTeam.ToString());
					Writer.Write(m_RoundInfo[i].m_TeamRoundInfo[j].m_awayTeam.ToString());
					Writer.Write(m_RoundInfo[i].m_TeamRoundInfo[j].m_homeTeamPitcherRot.ToString());
					Writer.Write(m_RoundInfo[i].m_TeamRoundInfo[j].m_awayTeamPitcherRot.ToString());
					Writer.Write(m_RoundInfo[i].m_TeamRoundInfo[j].m_result.ToString());
					Writer.Write(m_RoundInfo[i].m_TeamRoundInfo[j].m_homeTeamScore.ToString());
					Writer.Write(m_RoundInfo[i].m_TeamRoundInfo[j].m_awayTeamScore.ToString());
					// 승/패/세이브 기입
					Writer.Write(m_RoundInfo[i].m_TeamRoundInfo[j].m_winPitcher.ToString());
					Writer.Write(m_RoundInfo[i].m_TeamRoundInfo[j].m_losePitcher.ToString());
					Writer.Write(m_RoundInfo[i].m_TeamRoundInfo[j].m_savePitcher.ToString());
					Writer.Flush();
				}
			}
			
			// Flushing before ToArray makes sure every byte written so far is in the MemoryStream.
			Writer.Flush();
			MemStream.Flush();
			
			if (!IsExistTable("LeagueScheduleData")) {
				InsertTableData("LeagueScheduleData", "data", MemStream.ToArray());	
			}
			else {
				UpdateTable("LeagueScheduleData", "data", MemStream.ToArray(), 1);
			}
					
			Writer.Close();
			MemStream.Close();
		}
		catch (System.Exception e) {
			GlobalData.GetLevelManager().LogFile(e.ToString());
		}
	}
	
	/// <summary>
	/// Builds the same byte layout as WriteLeagueScheduleData through TeamRoundWrite but saves it
	/// to the encrypted file m_LeagueScheduleDataFile instead of the table; there is no exception
	/// handling, so errors reach the caller.
	/// </summary>
	public void WriteLeagueScheduleDataOld()
	{
		System.IO.MemoryStream MemStream = new System.IO.MemoryStream();
		System.IO.BinaryWriter Writer = new System.IO.BinaryWriter(MemStream);
		
		// 데이터 쓰기
		Writer.Write(m_LeagueScheduleDataFile_Ver.ToString());
		for( int i=0; i<m_LeagueData.m_LeagueMatchCount; ++i )
		{
			for( int j=0; j<4; ++j )
			{
				TeamRoundWrite(Writer, i, j);
				Writer.Flush();
			}
		}
		
		MemStream.Flush();
		
		// Encryption has to run before Writer.Close, because closing the BinaryWriter also closes
		// the MemoryStream it wraps.
		EncryptSteam.EncryptMemStream(MemStream, m_LeagueScheduleDataFile, true);
		
		Writer.Close();
		MemStream.Close();
	}
	
	/// <summary>
	/// Writes one round record, m_TeamRoundInfo[j] of m_RoundInfo[i], as 11 strings; the bool
	/// result becomes "True" or "False", which bool.Parse accepts on read.
	/// </summary>
	private void TeamRoundWrite(System.IO.BinaryWriter Writer, int i, int j)
	{
		Writer.Write(m_RoundInfo[i].m_TeamRoundInfo[j].m_round.ToString());
		Writer.Write(m_RoundInfo[i].m_TeamRoundInfo[j].m_homeTeam.ToString());
		Writer.Write(m_RoundInfo[i].m_TeamRoundInfo[j].m_awayTeam.ToString());
		Writer.Write(m_RoundInfo[i].m_TeamRoundInfo[j].m_homeTeamPitcherRot.ToString());
		Writer.Write(m_RoundInfo[i].m_TeamRoundInfo[j].m_awayTeamPitcherRot.ToString());
		Writer.Write(m_RoundInfo[i].m_TeamRoundInfo[j].m_result.ToString());
		Writer.Write(m_RoundInfo[i].m_TeamRoundInfo[j].m_homeTeamScore.ToString());
		Writer.Write(m_RoundInfo[i].m_TeamRoundInfo[j].m_awayTeamScore.ToString());
		// 승/패/세이브 기입
		Writer.Write(m_RoundInfo[i].m_TeamRoundInfo[j].m_winPitcher.ToString());
		Writer.Write(m_RoundInfo[i].m_TeamRoundInfo[j].m_losePitcher.ToString());
		Writer.Write(m_RoundInfo[i].m_TeamRoundInfo[j].m_savePitcher.ToString());
	}
	
	/// <summary>
	/// Restores m_RoundInfo from the LeagueScheduleData table and returns with memory untouched
	/// when the table is missing or its data is empty. The loop bounds come from the current
	/// m_LeagueMatchCount, so it must equal the count at write time: a smaller count leaves
	/// trailing records unread, a larger one runs past the end and ReadString throws. No try/catch
	/// is present, so parse or stream errors propagate to the caller.
	/// </summary>
	public void ReadLeagueScheduleData()
	{
		if (!IsExistTable("LeagueScheduleData")) {
			return;
		}
		
		byte[] data;
		ReadTableData("LeagueScheduleData", out data);
		
		// 추출된 데이터의 길이가 0이면 읽기 끝낸다.
		if (data.Length == 0) {
			return;
		}
		
		MemoryStream MemStream = new MemoryStream();
		// Copying byte by byte leaves the stream position at the end, hence the Seek back to 0
		// before the reader starts.
		for (int i=0; i<data.Length; i++) {
			MemStream.WriteByte(data[i]);
		}
		MemStream.Seek (0, System.IO.SeekOrigin.Begin);
		System.IO.BinaryReader Reader = new System.IO.BinaryReader(MemStream);
		
		// The version read is kept in m_LeagueScheduleDataFile_Ver, and WriteLeagueScheduleData
		// writes that field back unchanged, so a later save carries the last version read.
		m_LeagueScheduleDataFile_Ver = uint.Parse(Reader.ReadString());
		if( m_LeagueScheduleDataFile_Ver >= 0 )
		{
			for( int i=0; i<m_LeagueData.m_LeagueMatchCount; ++i )
			{
				for( int j=0; j<4; ++j )
				{
					m_RoundInfo[i].m_TeamRoundInfo[j].m_round = int.Parse(Reader.ReadString());
					m_RoundInfo[i].m_TeamRoundInfo[j].m_homeTeam = uint.Parse(Reader.ReadString());
					m_RoundInfo[i].m_TeamRoundInfo[j].m_awayTeam = uint.Parse(Reader.ReadString());
					m_RoundInfo[i].m_TeamRoundInfo[j].m_homeTeamPitcherRot = int.Parse(Reader.ReadString());
					m_RoundInfo[i].m_TeamRoundInfo[j].m_awayTeamPitcherRot = int.Parse(Reader.ReadString());
					m_RoundInfo[i].m_TeamRoundInfo[j].m_result = bool.Parse(Reader.ReadString());
					m_RoundInfo[i].m_TeamRoundInfo[j].m_homeTeamScore = byte.Parse(Reader.ReadString());
					m_RoundInfo[i].m_TeamRoundInfo[j].m_awayTeamScore = byte.Parse(Reader.ReadString());
					// 승/패/세이브 기입
					m_RoundInfo[i].m_TeamRoundInfo[j].m_winPitcher = uint.Parse(Reader.ReadString());
					m_RoundInfo[i].m_TeamRoundInfo[j].m_losePitcher = uint.Parse(Reader.ReadString());
					m_RoundInfo[i].m_TeamRoundInfo[j].m_savePitcher = uint.Parse(Reader.ReadString());
				}
			}
		}
		
		Reader.Close();
		// 스트림을 닫는다.
		MemStream.Close();
	}
	
	/// <summary>
	/// Reads the same layout from the encrypted file m_LeagueScheduleDataFile and does nothing when
	/// the file is not found; the same match-count rule as ReadLeagueScheduleData applies.
	/// </summary>
	public void ReadLeagueScheduleDataOld()
	{
		if (EncryptSteam.FindEncryptFile(m_LeagueScheduleDataFile))
		{
			MemoryStream MemStream = EncryptSteam.Decrypt2MemStream(m_LeagueScheduleDataFile);
			
			MemStream.Seek (0, SeekOrigin.Begin);
			BinaryReader Reader = new BinaryReader(MemStream);
			
			m_LeagueScheduleDataFile_Ver = uint.Parse(Reader.ReadString());
			if( m_LeagueScheduleDataFile_Ver >= 0 )
			{
				for( int i=0; i<m_LeagueData.m_LeagueMatchCount; ++i )
				{
					for( int j=0; j<4; ++j )
					{
						m_RoundInfo[i].m_TeamRoundInfo[j].m_round = int.Parse(Reader.ReadString());
						m_RoundInfo[i].m_TeamRoundInfo[j].m_homeTeam = uint.Parse(Reader.ReadString());
						m_RoundInfo[i].m_TeamRoundInfo[j].m_awayTeam = uint.Parse(Reader.ReadString());
						m_RoundInfo[i].m_TeamRoundInfo[j].m_homeTeamPitcherRot = int.Parse(Reader.ReadString());
						m_RoundInfo[i].m_TeamRoundInfo[j].m_awayTeamPitcherRot = int.Parse(Reader.ReadString());
						m_RoundInfo[i].m_TeamRoundInfo[j].m_result = bool.Parse(Reader.ReadString());
						m_RoundInfo[i].m_TeamRoundInfo[j].m_homeTeamScore = byte.Parse(Reader.ReadString());
						m_RoundInfo[i].m_TeamRoundInfo[j].m_awayTeamScore = byte.Parse(Reader.ReadString());
						// 승/패/세이브 기입
						m_RoundInfo[i].m_TeamRoundInfo[j].m_winPitcher = uint.Parse(Reader.ReadString());
						m_RoundInfo[i].m_TeamRoundInfo[j].m_losePitcher = uint.Parse(Reader.ReadString());
						m_RoundInfo[i].m_TeamRoundInfo[j].m_savePitcher = uint.Parse(Reader.ReadString());
					}
				}
			}
			
			Reader.Close();
			// 스트림을 닫는다.
			MemStream.Close();
		}
	}

	/// <summary>
	/// Removes the stored schedule row and resets every entry of m_RoundInfo across the whole
	/// array, not only the first m_LeagueMatchCount entries. WritePostSeasonScheduleData also
	/// writes to LeagueScheduleData, so this removes whichever of the two was saved last.
	/// </summary>
	public void DeleteSeasonScheduleData()
	{
		if (IsExistTable("LeagueScheduleData")) {
			DeleteStatements("LeagueScheduleData", 1);
		}
		
		for (int i=0; i<m_RoundInfo.Length; i++) {
			m_RoundInfo[i].Init();
		}
	}
	
	/// <summary>
	/// Saves the post-season contents into the same LeagueScheduleData table the regular-season
	/// writer uses, so each replaces the other; unlike the season writer, no version string is
	/// written first. Exceptions are logged and swallowed.
	/// </summary>
	public void WritePostSeasonScheduleData()
	{
		try {
			System.IO.MemoryStream MemStream = new System.IO.MemoryStream();
			System.IO.BinaryWriter Writer = new System.IO.BinaryWriter(MemStream);
			
			WritePostSeasonContents(Writer);
			
			MemStream.Flush();	
			
			if (!IsExistTable("LeagueScheduleData")) {
				InsertTableData("LeagueScheduleData", "data", MemStream.ToArray());	
			}
			else {
				UpdateTable("LeagueScheduleData", "data", MemStream.ToArray(), 1);
			}
			
			Writer.Close();
			MemStream.Close();
		}
		catch (System.Exception e) {
			GlobalData.GetLevelManager().LogFile(e.ToString());
		}
	}
	
	/// <summary>
	/// Same post-season bytes, encrypted into m_LeagueScheduleDataFile, the file the season writer
	/// also uses; errors are not caught here.
	/// </summary>
	public void WritePostSeasonScheduleDataOld()
	{
		System.IO.MemoryStream MemStream = new System.IO.MemoryStream();
		System.IO.BinaryWriter Writer = new System.IO.BinaryWriter(MemStream);
		
		WritePostSeasonContents(Writer);
		
		MemStream.Flush();	
		
		EncryptSteam.EncryptMemStream(MemStream, m_LeagueScheduleDataFile, true);
		
		Writer.Close();
		MemStream.Close();
	}
	
	/// <summary>
	/// Writes the four entries of m_RankTeam, then every record of the semi-playoff, playoff and
	/// Korean Series lists, each as 10 strings. List lengths are not written, so whatever reads
	/// this back must already know how many records each list holds; for lists of 3, 5 and 7
	/// records that is 4 + 150 strings.
	/// </summary>
	private void WritePostSeasonContents(System.IO.BinaryWriter Writer)
	{
		// 데이터 쓰기
		
		// 포스트 시즌 팀
		for( int i=0; i<4; ++i )
		{
			Writer.Write(m_PostSeasonInfo.m_RankTeam[i].ToString());
		}
		Writer.Flush();
		
		// 준플레이오프
		for( int i=0; i<m_PostSeasonInfo.m_SemiPlayOffInfo.Count; ++i )
		{
			// The type is cast to int before ToString, so it is stored as a number rather than the
			// enum name and must be read back with integer parsing and a cast.
			int type = (int)m_PostSeasonInfo.m_SemiPlayOffInfo[i].m_type;
			
			Writer.Write(type.ToString());
			Writer.Write(m_PostSeasonInfo.m_SemiPlayOffInfo[i].m_round.ToString());
			Writer.Write(m_PostSeasonInfo.m_SemiPlayOffInfo[i].m_homeTeam.ToString());
			Writer.Write(m_PostSeasonInfo.m_SemiPlayOffInfo[i].m_awayTeam.ToString());
			Writer.Write(m_PostSeasonInfo.m_SemiPlayOffInfo[i].m_result.ToString());
			Writer.Write(m_PostSeasonInfo.m_SemiPlayOffInfo[i].m_homeTeamScore.ToString());
			Writer.Write(m_PostSeasonInfo.m_SemiPlayOffInfo[i].m_awayTeamScore.ToString());
			// 승/패/세이브 기입
			Writer.Write(m_PostSeasonInfo.m_SemiPlayOffInfo[i].m_winPitcher.ToString());
			Writer.Write(m_PostSeasonInfo.m_SemiPlayOffInfo[i].m_losePitcher.ToString());
			Writer.Write(m_PostSeasonInfo.m_SemiPlayOffInfo[i].m_savePitcher.ToString());
			Writer.Flush();
		}
		
		// 플레이오프
		for( int i=0; i<m_PostSeasonInfo.m_PlayOffInfo.Count; ++i )
		{
			int type = (int)m_PostSeasonInfo.m_PlayOffInfo[i].m_type;
			
			Writer.Write(type.ToString());
			Writer.Write(m_PostSeasonInfo.m_PlayOffInfo[i].m_round.ToString());
			Writer.Write(m_PostSeasonInfo.m_PlayOffInfo[i].m_homeTeam.ToString());
			Writer.Write(m_PostSeasonInfo.m_PlayOffInfo[i].m_awayTeam.ToString());
			Writer.Write(m_PostSeasonInfo.m_PlayOffInfo[i].m_result.ToString());
			Writer.Write(m_PostSeasonInfo.m_PlayOffInfo[i].m_homeTeamScore.ToString());
			Writer.Write(m_PostSeasonInfo.m_PlayOffInfo[i].m_awayTeamScore.ToString());
			// 승/패/세이브 기입
			Writer.Write(m_PostSeasonInfo.m_PlayOffInfo[i].m_winPitcher.ToString());
			Writer.Write(m_PostSeasonInfo.m_PlayOffInfo[i].m_losePitcher.ToString());
			Writer.Write(m_PostSeasonInfo.m_PlayOffInfo[i].m_savePitcher.ToString());
			Writer.Flush();
		}
		
		// 한국시리즈
		for( int i=0; i<m_PostSeasonInfo.m_KoreanSeriesInfo.Count; ++i )
		{
			int type = (int)m_PostSeasonInfo.m_KoreanSeriesInfo[i].m_type;
			Writer.Write(type.ToString());
			Writer.Write(m_PostSeasonInfo.m_KoreanSeriesInfo[i].m_round.ToString());
			Writer.Write(m_PostSeasonInfo.m_KoreanSeriesInfo[i].m_homeTeam.ToString());
			Writer.Write(m_PostSeasonInfo.m_KoreanSeriesInfo[i].m_awayTeam.ToString());
			Writer.Write(m_PostSeasonInfo.m_KoreanSeriesInfo[i].m_result.ToString());
			Writer.Write(m_PostSeasonInfo.m_KoreanSeriesInfo[i].m_homeTeamScore.ToString());
			Writer.Write(m_PostSeasonInfo.m_KoreanSeriesInfo[i].m_awayTeamScore.ToString());
			// 승/패/세이브 기입
			Writer.Write(m_PostSeasonInfo.m_KoreanSeriesInfo[i].m_winPitcher.ToString());
			Writer.Write(m_PostSeasonInfo.m_KoreanSeriesInfo[i].m_losePitcher.ToString());
			Writer.Write(m_PostSeasonInfo.m_KoreanSeriesInfo[i].m_savePitcher.ToString());
			Writer.Flush();
		}
	}

	/// <summary>
	/// Reads my-team data from the encrypted file m_MyTeamDataFile, returning true after a read and
	/// false when the file is absent. If decryption yields null, DeleteMyTeamData removes the
	/// MyTeamData row and sets m_teamUID to 0 before false is returned.
	/// </summary>
	public bool ReadMyTeamDataOld()
	{
		if (EncryptSteam.FindEncryptFile(m_MyTeamDataFile ))
		{
			MemoryStream MemStream = EncryptSteam.Decrypt2MemStream(m_MyTeamDataFile );
			if ( null == MemStream)
			{		
				DeleteMyTeamData();			
				return false;
			}
			
			
			MemStream.Seek (0, SeekOrigin.Begin);
			BinaryReader Reader = new BinaryReader(MemStream);
			
			// Fields are gated by version: 0 holds only the team UID, 1 adds the exercise game
			// count, 2 adds the battle-mode last season. A file with version 1 yields the UID and
			// the count and leaves m_usBattleModeLastSeason unchanged.
			uint curver = uint.Parse( Reader.ReadString() );
			if( curver >= 0 )
			{
				// 내 팀의 UID
				m_MyTeamData.m_teamUID = uint.Parse(Reader.ReadString());
				if( curver >= 1 )
				{
					// 퓨처스리그 횟수 저장
					m_MyTeamData.m_ExerciseGameCount = uint.Parse(Reader.ReadString());
				}
				if( curver >= 2 )
				{
					// 작년 배틀모드 시즌
					m_MyTeamData.m_usBattleModeLastSeason = ushort.Parse(Reader.ReadString());
				}
			}
			Reader.Close();
			// 스트림을 닫는다.
			MemStream.Close();
			return true;
		}
		return false;		
	}


	/// <summary>
	/// Deletes the MyTeamData row when the table exists, and clears m_teamUID to 0 in every case.
	/// </summary>
	public void DeleteMyTeamData()
	{
		if (IsExistTable("MyTeamData") ) {
			DeleteStatements("MyTeamData", 1); 
		}
		m_MyTeamData.m_teamUID = 0;
	}
		
	/// <summary>
	/// Restores m_matchResultStorage from the LeagueSceneData table, returning with memory
	/// unchanged when the table is missing or empty. Version 0 carries the scene and four flags, 1
	/// adds the end page and reward item UID and count, 2 adds the match play count; fields above
	/// the stored version keep their current values.
	/// </summary>
	public void ReadLeagueSceneData()
	{
		if (!IsExistTable ("LeagueSceneData")) {
			return;
		}
		
		byte[] data;
		ReadTableData("LeagueSceneData", out data);
		
		// 추출된 데이터의 길이가 0이면 읽기 끝낸다.
		if (data.Length == 0) {
			return;
		}
		
		MemoryStream MemStream = new MemoryStream();
		for (int i=0; i<data.Length; i++) {
			MemStream.WriteByte(data[i]);
		}		
		
		MemStream.Seek (0, SeekOrigin.Begin);
		BinaryReader Reader = new BinaryReader(MemStream);
		
		m_LeagueSceneFile_Ver = uint.Parse(Reader.ReadString());
		if( m_LeagueSceneFile_Ver >= 0 )	
		{		
			// Enums are stored by name, so renaming a GameScene or LEAGUE_END_PAGE member makes
			// Enum.Parse throw on data saved under the old name.
			m_LeagueData.m_matchResultStorage.m_Scene = (GameScene)System.Enum.Parse(typeof(GameScene), Reader.ReadString() );
			m_LeagueData.m_matchResultStorage.m_isSeasonResultSend = bool.Parse(Reader.ReadString());
			m_LeagueData.m_matchResultStorage.m_isMonthMVPSend = bool.Parse(Reader.ReadString());
			m_LeagueData.m_matchResultStorage.m_isSave = bool.Parse( Reader.ReadString() );
			m_LeagueData.m_matchResultStorage.m_isPostSeasonResultSend = bool.Parse( Reader.ReadString() );
			if( m_LeagueSceneFile_Ver >= 1 )
			{
				m_LeagueData.m_matchResultStorage.m_EndPage = (LEAGUE_END_PAGE)System.Enum.Parse(typeof(LEAGUE_END_PAGE), Reader.ReadString() );
				m_LeagueData.m_matchResultStorage.m_EndRewardItemUID = uint.Parse(Reader.ReadString());
				m_LeagueData.m_matchResultStorage.m_EndRewardItemCount = uint.Parse(Reader.ReadString());
				if( m_LeagueSceneFile_Ver >= 2 )
				{
					m_LeagueData.m_matchResultStorage.m_matchPlayCount = int.Parse(Reader.ReadString());
				}
			}
		}
		
		Reader.Close();
		// 스트림을 닫는다.
		MemStream.Close();
	}
	
	/// <summary>
	/// Same layout read from the encrypted m_LeagueSceneFile; returns true after reading and false
	/// when the file is not found.
	/// </summary>
	public bool ReadLeagueSceneDataOld()
	{
		if (EncryptSteam.FindEncryptFile(m_LeagueSceneFile) )
		{
			MemoryStream MemStream = EncryptSteam.Decrypt2MemStream(m_LeagueSceneFile);
			
			MemStream.Seek (0, SeekOrigin.Begin);
			BinaryReader Reader = new BinaryReader(MemStream);
			
			m_LeagueSceneFile_Ver = uint.Parse(Reader.ReadString());
			if( m_LeagueSceneFile_Ver >= 0 )	
			{		
				m_LeagueData.m_matchResultStorage.m_Scene = (GameScene)System.Enum.Parse(typeof(GameScene), Reader.ReadString() );
				m_LeagueData.m_matchResultStorage.m_isSeasonResultSend = bool.Parse(Reader.ReadString());
				m_LeagueData.m_matchResultStorage.m_isMonthMVPSend = bool.Parse(Reader.ReadString());
				m_LeagueData.m_matchResultStorage.m_isSave = bool.Parse( Reader.ReadString() );
				m_LeagueData.m_matchResultStorage.m_isPostSeasonResultSend = bool.Parse( Reader.ReadString() );
				if( m_LeagueSceneFile_Ver >= 1 )
				{
					m_LeagueData.m_matchResultStorage.m_EndPage = (LEAGUE_END_PAGE)System.Enum.Parse(typeof(LEAGUE_END_PAGE), Reader.ReadString() );
					m_LeagueData.m_matchResultStorage.m_EndRewardItemUID = uint.Parse(Reader.ReadString());
					m_LeagueData.m_matchResultStorage.m_EndRewardItemCount = uint.Parse(Reader.ReadString());
					if( m_LeagueSceneFile_Ver >= 2 )
					{
						m_LeagueData.m_matchResultStorage.m_matchPlayCount = int.Parse(Reader.ReadString());
					}
				}
			}
			
			Reader.Close();
			// 스트림을 닫는다.
			MemStream.Close();
			return true;
		}
		return false;	
	}
	
	/// <summary>
	/// The in-memory storage is reset before the row is removed, so memory is cleared even when the
	/// table does not exist.
	/// </summary>
	public void DeleteLeagueSceneData()
	{
		m_LeagueData.m_matchResultStorage.Init();
		
		if (IsExistTable("LeagueSceneData")) {
			DeleteStatements("LeagueSceneData", 1);
		}
	}
	
	/// <summary>
	/// Always writes version 2 followed by all nine fields, and sets m_LeagueSceneFile_Ver to 2
	/// first so the in-memory version matches the bytes produced. The result creates or replaces
	/// the LeagueSceneData data; exceptions are logged and swallowed.
	/// </summary>
	public void WriteLeagueSceneData()
	{
		try {
			System.IO.MemoryStream MemStream = new System.IO.MemoryStream();
			System.IO.BinaryWriter Writer = new System.IO.BinaryWriter(MemStream);
			
			// 데이터 쓰기
			
			m_LeagueSceneFile_Ver = 2;
			Writer.Write(m_LeagueSceneFile_Ver.ToString());
			Writer.Write(m_LeagueData.m_matchResultStorage.m_Scene.ToString());
			Writer.Write(m_LeagueData.m_matchResultStorage.m_isSeasonResultSend.ToString());
			Writer.Write(m_LeagueData.m_matchResultStorage.m_isMonthMVPSend.ToString());
			Writer.Write(m_LeagueData.m_matchResultStorage.m_isSave.ToString());
			Writer.Write(m_LeagueData.m_matchResultStorage.m_isPostSeasonResultSend.ToString());
			Writer.Write(m_LeagueData.m_matchResultStorage.m_EndPage.ToString());
			Writer.Write(m_LeagueData.m_matchResultStorage.m_EndRewardItemUID.ToString());
			Writer.Write(m_LeagueData.m_matchResultStorage.m_EndRewardItemCount.ToString());
			Writer.Write(m_LeagueData.m_matchResultStorage.m_matchPlayCount.ToString());
			
			Writer.Flush();
			MemStream.Flush();
			
			if (!IsExistTable("LeagueSceneData")) {
				InsertTableData("LeagueSceneData", "data", MemStream.ToArray());
			}
			else {
				UpdateTable("LeagueSceneData", "data", MemStream.ToArray(), 1);
			}
			
			
			Writer.Close();
			MemStream.Close();	
			
		}
		catch (System.Exception e) {
			GlobalData.GetLevelManager().LogFile(e.ToString());
		}
	}
	
	/// <summary>
	/// Same version-2 layout encrypted into m_LeagueSceneFile, without exception handling.
	/// </summary>
	public void WriteLeagueSceneDataOld()
	{
		System.IO.MemoryStream MemStream = new System.IO.MemoryStream();
		System.IO.BinaryWriter Writer = new System.IO.BinaryWriter(MemStream);
		
		// 데이터 쓰기
		
		m_LeagueSceneFile_Ver = 2;
		Writer.Write(m_LeagueSceneFile_Ver.ToString());
		Writer.Write(m_LeagueData.m_matchResultStorage.m_Scene.ToString());
		Writer.Write(m_LeagueData.m_matchResultStorage.m_isSeasonResultSend.ToString());
		Writer.Write(m_LeagueData.m_matchResultStorage.m_isMonthMVPSend.ToString());
		Writer.Write(m_LeagueData.m_matchResultStorage.m_isSave.ToString());
		Writer.Write(m_LeagueData.m_matchResultStorage.m_isPostSeasonResultSend.ToString());
		Writer.Write(m_LeagueData.m_matchResultStorage.m_EndPage.ToString());
		Writer.Write(m_LeagueData.m_matchResultStorage.m_EndRewardItemUID.ToString());
		Writer.Write(m_LeagueData.m_matchResultStorage.m_EndRewardItemCount.ToString());
		Writer.Write(m_LeagueData.m_matchResultStorage.m_matchPlayCount.ToString());
		
		Writer.Flush();
		MemStream.Flush();
	
		EncryptSteam.EncryptMemStream(MemStream, m_LeagueSceneFile, true);
		
		Writer.Close();
		MemStream.Close();		
	}

	/// <summary>
	/// Reads the encrypted m_CeritificationFile: a version string, 16 raw bytes forming the Guid
	/// key, a ushort byte count, then that many UTF-16 little-endian bytes for the login name.
	/// Returns false only when the file is absent.
	/// </summary>
	public bool ReadCeritificationData()
	{
		if (EncryptSteam.FindEncryptFile(m_CeritificationFile))
		{
			MemoryStream MemStream = EncryptSteam.Decrypt2MemStream(m_CeritificationFile);
			
			MemStream.Seek (0, SeekOrigin.Begin);
			BinaryReader Reader = new BinaryReader(MemStream);
			
			m_CeritificationFile_Ver = uint.Parse(Reader.ReadString());
			if( m_CeritificationFile_Ver >= 0 )	
			{		
				m_Ceritification.m_CeritificationKey = new System.Guid(Reader.ReadBytes (16));
				
				ushort len = Reader.ReadUInt16();
				// A zero count skips decoding and leaves m_LoginName as it was, rather than
				// setting it to an empty string.
				if (len > 0)
				{
					System.Text.Encoding u16 = System.Text.Encoding.Unicode;
					m_Ceritification.m_LoginName = u16.GetString (Reader.ReadBytes(len), 0, len); 
				}
			}
			
			Reader.Close();
			// 스트림을 닫는다.
			MemStream.Close();
			
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Deletes the encrypted certification file and reports whether it existed; the in-memory
	/// m_Ceritification values are left as they are.
	/// </summary>
	public bool DeleteCeritificationData()
	{
		if (EncryptSteam.FindEncryptFile(m_CeritificationFile) )
		{
			EncryptSteam.DeleteEncryptFile(m_CeritificationFile);
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Mirrors ReadCeritificationData; the key goes out as Guid.ToByteArray's 16 bytes, which new
	/// Guid(byte[]) turns back into the same value. The version comes from m_CeritificationFile_Ver
	/// as it stands, since this method does not set it.
	/// </summary>
	public void WriteCeritificationData()
	{
		System.IO.MemoryStream MemStream = new System.IO.MemoryStream();
		System.IO.BinaryWriter Writer = new System.IO.BinaryWriter(MemStream);
		
		// 데이터 쓰기
		
		Writer.Write(m_CeritificationFile_Ver.ToString());
		Writer.Write(m_Ceritification.m_CeritificationKey.ToByteArray(), 0, m_Ceritification.m_CeritificationKey.ToByteArray().Length);
		
		// m_LoginName must not be null; the prefix is its character count times 2, cast to ushort,
		// so a 5-character name gives 10 followed by 10 bytes, and names longer than 32767
		// characters do not fit the prefix.
		Writer.Write ((ushort)(m_Ceritification.m_LoginName.Length * 2));
		byte[] u16 = new byte[m_Ceritification.m_LoginName.Length * 2];
		System.Text.Encoding.Unicode.GetBytes (m_Ceritification.m_LoginName, 0, m_Ceritification.m_LoginName.Length, u16, 0);
		Writer.Write (u16, 0, u16.Length);
		
		Writer.Flush();
		MemStream.Flush();
	
		EncryptSteam.EncryptMemStream(MemStream, m_CeritificationFile, true);
		
		Writer.Close();
		MemStream.Close();		
	}	

	#region 리그개념추가
	 
	/// <summary>
	/// Clears league state by calling each league delete routine, including the schedule and scene
	/// deletes above that also reset memory, then removes the TempLeagueRankData,
	/// TempLeagueTeamPlayerData and TempMyTeamPlayerCardData data where those tables exist.
	/// </summary>
	public void InitLeagueData()
	{
		DeleteLeageRankData();
		DeleteSeasonScheduleData();
		DeletePostSeasonScheduleData();
		DeleteOnLeagueGameData();
		DeleteLeaugueTeamPlayerData();
		DeleteLeagueSceneData();
		
		if (IsExistTable("TempLeagueRankData")) {
			DeleteStatements("TempLeagueRankData", 1);
		}
		
		if (IsExistTable("TempLeagueTeamPlayerData")) {
			DeleteStatements("TempLeagueTeamPlayerData", 1);
		}
		
		if(IsExistTable("TempMyTeamPlayerCardData"))	{ 
			DeleteStatements("TempMyTeamPlayerCardData", 1);
		}
	}

	#endregion
}
