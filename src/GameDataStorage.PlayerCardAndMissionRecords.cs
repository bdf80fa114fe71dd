/*
 * Saves and restores a baseball team's player-card data and mission records. It also applies bulk
 * stamina, record-reset and point-calculation passes to a team's cards. Every bulk method takes
 * the same four card arrays: it walks each equipped array over its full length and each inventory
 * array only up to the supplied count. Saves write values as length-prefixed strings into a
 * MemoryStream and store the bytes either in a table, through IsExistTable, InsertTableData and
 * UpdateTable, or, in the Old variants, in an encrypted file through EncryptSteam. Readers parse
 * those strings back in exactly the order they were written, so a layout change on one side must
 * be mirrored on the other. The team-card save and read methods share
 * m_MyTeamPlayerCardDataFile_Ver: saves set it to 3, and reads overwrite it with the version found
 * in the data.
 */
using UnityEngine;
using System;
using System.IO;

//!< 로컬 게임 데이터 정보를 저장 읽기 삭제
public partial class GameDataStorage
{
	//!< 로컬 게임 데이터 읽기
	public bool ReadLocalGameDataOld()
	{
		// Returns false without touching m_LocalGameData when the encrypted file is absent.
		// Otherwise it reads the leading version string and then the fields gated by that version:
		// a version-0 file yields only the two playing flags, and version 1 or later adds the two
		// difficulty flags.
		if(EncryptSteam.FindEncryptFile( m_LocalGameDataFile ) == true)
		{////! playerdata 파일이 존재
			MemoryStream MemStream = EncryptSteam.Decrypt2MemStream( m_LocalGameDataFile );
			// Rewinds so the reader starts at the version string, wherever the decrypted stream's
			// position was left.
			MemStream.Seek(0, SeekOrigin.Begin);
			BinaryReader BReader = new BinaryReader(MemStream);

			// Every value in the file is text, so a non-numeric or missing string throws from
			// uint.Parse or bool.Parse, and nothing here catches it.
			uint FileVer = uint.Parse( BReader.ReadString() );
			if( FileVer >= 0 )
			{
				m_LocalGameData.m_IsExerciseGamePlaing = bool.Parse( BReader.ReadString() );
				m_LocalGameData.m_IsLeagueGamePlaing = bool.Parse( BReader.ReadString() );
			}

			if( FileVer >= 1 )
			{
				m_LocalGameData.m_IsExercisePlayLevelHard = bool.Parse( BReader.ReadString() );
				m_LocalGameData.m_IsLeaguePlayLevelHard = bool.Parse( BReader.ReadString() );
			}


			BReader.Close();
			MemStream.Close();

			return true;
		}

		return false;
	}

	/// <summary>
	/// Refills league stamina on every occupied card and skips slots whose card ID is 0. The
	/// inventory arrays are read only up to the given counts, so each count must not exceed its
	/// array's length.
	/// </summary>
	public void MyteamCardPlayerDataFullLeagueStamina( PlayerCard[] EquipBatterCardList, PlayerCard[] EquipPitcherCardList, PlayerCard[] InvenBatterCardList, PlayerCard[] InvenPitcherCardList, int InvenBatterCardCount, int InvenPitcherCardCount )
	{
		for(int i = 0; i < EquipBatterCardList.Length; i++)
		{
			if(EquipBatterCardList[i].GetCardID() != 0)
			{
				EquipBatterCardList[i].SetLeagueFullStamina();
			}
		}
		
		for(int i = 0; i < EquipPitcherCardList.Length; i++)
		{
			if(EquipPitcherCardList[i].GetCardID() != 0)
			{
				EquipPitcherCardList[i].SetLeagueFullStamina();
			}
		}
		
		for(int i = 0; i < InvenBatterCardCount; i++)
		{
			if(InvenBatterCardList[i].GetCardID() != 0)
			{
				InvenBatterCardList[i].SetLeagueFullStamina();
			}
		}
		
		for(int i = 0; i < InvenPitcherCardCount; i++)
		{
			if(InvenPitcherCardList[i].GetCardID() != 0)
			{
				InvenPitcherCardList[i].SetLeagueFullStamina();
			}
		}
	}

	/// <summary>
	/// Same walk as MyteamCardPlayerDataFullLeagueStamina, but it calls SetFullStamina instead of
	/// the league variant.
	/// </summary>
	public void MyteamCardPlayerDataFullStamina( PlayerCard[] EquipBatterCardList, PlayerCard[] EquipPitcherCardList, PlayerCard[] InvenBatterCardList, PlayerCard[] InvenPitcherCardList, int InvenBatterCardCount, int InvenPitcherCardCount )
	{
		for(int i = 0; i < EquipBatterCardList.Length; i++)
		{
			if(EquipBatterCardList[i].GetCardID() != 0)
			{
				EquipBatterCardList[i].SetFullStamina();
			}
		}
		
		for(int i = 0; i < EquipPitcherCardList.Length; i++)
		{
			if(EquipPitcherCardList[i].GetCardID() != 0)
			{
				EquipPitcherCardList[i].SetFullStamina();
			}
		}
		
		for(int i = 0; i < InvenBatterCardCount; i++)
		{
			if(InvenBatterCardList[i].GetCardID() != 0)
			{
				InvenBatterCardList[i].SetFullStamina();
			}
		}
		
		for(int i = 0; i < InvenPitcherCardCount; i++)
		{
			if(InvenPitcherCardList[i].GetCardID() != 0)
			{
				InvenPitcherCardList[i].SetFullStamina();
			}
		}
	}


	//!< 리그 스테미나 회복
	public void MyteamCardPlayerDataRecovery( PlayerCard[] EquipBatterCardList, PlayerCard[] EquipPitcherCardList, PlayerCard[] InvenBatterCardList, PlayerCard[] InvenPitcherCardList, int InvenBatterCardCount, int InvenPitcherCardCount )
	{
		// Each card gains a fraction of its own maximum stamina through AddLeagueStamina. Unlike
		// the full-stamina methods, no slot is skipped for a zero card ID.
		float Stamina = 0.0f;

		for(int i = 0; i < EquipBatterCardList.Length; i++)
		{
			Stamina = EquipBatterCardList[i].GetMaxStamina() * 0.2f;
			EquipBatterCardList[i].AddLeagueStamina( Stamina );
		}
		
		for(int i = 0; i < EquipPitcherCardList.Length; i++)
		{
			// Pitcher slots 0 to 4 get 20% and later slots get 70%. With a maximum stamina of 100,
			// slot 3 gains 20 and slot 6 gains 70.
			if( i < 5 )
				Stamina = EquipPitcherCardList[i].GetMaxStamina() * 0.2f;
			else
				Stamina = EquipPitcherCardList[i].GetMaxStamina() * 0.7f;

			EquipPitcherCardList[i].AddLeagueStamina( Stamina );
		}
		
		for(int i = 0; i < InvenBatterCardCount; i++)
		{
			// Inventory cards of both kinds recover at the higher 70% rate, the same as the later
			// equipped pitcher slots.
			Stamina = InvenBatterCardList[i].GetMaxStamina() * 0.7f;
			InvenBatterCardList[i].AddLeagueStamina( Stamina );
		}
		
		for(int i = 0; i < InvenPitcherCardCount; i++)
		{
			Stamina = InvenPitcherCardList[i].GetMaxStamina() * 0.7f;
			InvenPitcherCardList[i].AddLeagueStamina( Stamina );
		}
	}
	
	//!< 시즌 기록 삭제
	public void MyteamCardPlayerDataClearSeasonRecord( PlayerCard[] EquipBatterCardList, PlayerCard[] EquipPitcherCardList, PlayerCard[] InvenBatterCardList, PlayerCard[] InvenPitcherCardList, int InvenBatterCardCount, int InvenPitcherCardCount)
	{
		// Calls Init on the total record of every card in all four lists; no slot is skipped for a
		// zero card ID.
		for(int i = 0; i < EquipBatterCardList.Length; i++)
		{
			EquipBatterCardList[i].GetTotalRecord().Init();
		}
		
		for(int i = 0; i < EquipPitcherCardList.Length; i++)
		{
			EquipPitcherCardList[i].GetTotalRecord().Init();
		}
		
		for(int i = 0; i < InvenBatterCardCount; i++)
		{
			InvenBatterCardList[i].GetTotalRecord().Init();
		}
		
		for(int i = 0; i < InvenPitcherCardCount; i++)
		{
			InvenPitcherCardList[i].GetTotalRecord().Init();
		}
	}

	//!< 월들 기록 삭제
	public void MyteamCardPlayerDataClearMonthRecord( PlayerCard[] EquipBatterCardList, PlayerCard[] EquipPitcherCardList, PlayerCard[] InvenBatterCardList, PlayerCard[] InvenPitcherCardList, int InvenBatterCardCount, int InvenPitcherCardCount )
	{
		// Same walk as the season clear, resetting the month record instead.
		for(int i = 0; i < EquipBatterCardList.Length; i++)
		{
			EquipBatterCardList[i].GetMonthRecord().Init();
		}

		for(int i = 0; i < EquipPitcherCardList.Length; i++)
		{
			EquipPitcherCardList[i].GetMonthRecord().Init();
		}

		for(int i = 0; i < InvenBatterCardCount; i++)
		{
			InvenBatterCardList[i].GetMonthRecord().Init();
		}

		for(int i = 0; i < InvenPitcherCardCount; i++)
		{
			InvenPitcherCardList[i].GetMonthRecord().Init();
		}

	}

	//!< 오늘 기록 삭제
	public void MyteamCardPlayerDataClearTodayRecord( PlayerCard[] EquipBatterCardList, PlayerCard[] EquipPitcherCardList, PlayerCard[] InvenBatterCardList, PlayerCard[] InvenPitcherCardList, int InvenBatterCardCount, int InvenPitcherCardCount )
	{
		// Same walk again, resetting the today record.
		for(int i = 0; i < EquipBatterCardList.Length; i++)
		{
			EquipBatterCardList[i].GetTodayRecord().Init();
		}

		for(int i = 0; i < EquipPitcherCardList.Length; i++)
		{
			EquipPitcherCardList[i].GetTodayRecord().Init();
		}

		for(int i = 0; i < InvenBatterCardCount; i++)
		{
			InvenBatterCardList[i].GetTodayRecord().Init();
		}

		for(int i = 0; i < InvenPitcherCardCount; i++)
		{
			InvenPitcherCardList[i].GetTodayRecord().Init();
		}
	}

	//!< 기록 리턴
	public void MyteamCardPlayerDataClearReturnRecord( PlayerCard[] EquipBatterCardList, PlayerCard[] EquipPitcherCardList, PlayerCard[] InvenBatterCardList, PlayerCard[] InvenPitcherCardList, int InvenBatterCardCount, int InvenPitcherCardCount )
	{
		// For each card, ReturnTodayRecord runs before ReturnConditionStamina. Both run on every
		// equipped slot and on inventory cards up to the counts.
		for(int i = 0; i < EquipBatterCardList.Length; i++)
		{
			EquipBatterCardList[i].ReturnTodayRecord();
			EquipBatterCardList[i].ReturnConditionStamina();
		}
		
		for(int i = 0; i < EquipPitcherCardList.Length; i++)
		{
			EquipPitcherCardList[i].ReturnTodayRecord();
			EquipPitcherCardList[i].ReturnConditionStamina();
		}

		for(int i = 0; i < InvenBatterCardCount; i++)
		{
			InvenBatterCardList[i].ReturnTodayRecord();
			InvenBatterCardList[i].ReturnConditionStamina();
		}
		
		for(int i = 0; i < InvenPitcherCardCount; i++)
		{
			InvenPitcherCardList[i].ReturnTodayRecord();
			InvenPitcherCardList[i].ReturnConditionStamina();
		}
	}

	//!< 공지수 계산
	public void CalcMyteamCardPlayerDataGongPoint( PlayerCard[] EquipBatterCardList, PlayerCard[] EquipPitcherCardList, PlayerCard[] InvenBatterCardList, PlayerCard[] InvenPitcherCardList, int InvenBatterCardCount, int InvenPitcherCardCount )
	{
		// Recomputes points on both the total and month records. Batter lists use
		// CalcBatterGongPoint and pitcher lists use CalcPitcherGongPoint, so passing the arrays in
		// swapped positions would apply the other formula.
		for(int i = 0; i < EquipBatterCardList.Length; i++)
		{
			EquipBatterCardList[i].GetTotalRecord().CalcBatterGongPoint();
			EquipBatterCardList[i].GetMonthRecord().CalcBatterGongPoint();
		}
		
		for(int i = 0; i < EquipPitcherCardList.Length; i++)
		{
			EquipPitcherCardList[i].GetTotalRecord().CalcPitcherGongPoint();
			EquipPitcherCardList[i].GetMonthRecord().CalcPitcherGongPoint();
		}

		for(int i = 0; i < InvenBatterCardCount; i++)
		{
			InvenBatterCardList[i].GetTotalRecord().CalcBatterGongPoint();
			InvenBatterCardList[i].GetMonthRecord().CalcBatterGongPoint();
		}
		
		for(int i = 0; i < InvenPitcherCardCount; i++)
		{
			InvenPitcherCardList[i].GetTotalRecord().CalcPitcherGongPoint();
			InvenPitcherCardList[i].GetMonthRecord().CalcPitcherGongPoint();
		}
	}

	//!< MyTeam 데이터를 삭제
	public void DeleteMyteamCardPlayerData()
	{
		// Deletion is attempted only when the table exists, so calling this before any save does
		// nothing.
		if( IsExistTable( "MyTeamPlayerCardData" ) == true )
		{
			DeleteStatements( "MyTeamPlayerCardData", 1 );
		}
	}

	//!< 변화된 내팀 정보를 파일로 저장한다.
	public void SaveMyteamPlayerCardRecord( PlayerCard[] EquipBatterCardList, PlayerCard[] EquipPitcherCardList, PlayerCard[] InvenBatterCardList, PlayerCard[] InvenPitcherCardList, int InvenBatterCardCount, int InvenPitcherCardCount)
	{
		// Any exception is written to the level manager's log and swallowed, so callers cannot
		// tell whether the save happened.
		try
		{
			MemoryStream MemStream = new MemoryStream();
			BinaryWriter BWriter = new BinaryWriter(MemStream);
			
			// Setting the shared version to 3 makes readers compare each record's leading ID
			// against the card's unique ID.
			m_MyTeamPlayerCardDataFile_Ver = 3;			// 버젼을 변경
			BWriter.Write( m_MyTeamPlayerCardDataFile_Ver.ToString() );
			
			// Only the equipped lists are written. Each record is the unique ID, the block from
			// WritePlayerRecord, then league stamina and condition, all as strings, and readers
			// consume exactly that sequence.
			for(int i = 0; i < EquipBatterCardList.Length; i++)
			{
				BWriter.Write( EquipBatterCardList[i].GetUniqueID().ToString() );
				WritePlayerRecord( BWriter, EquipBatterCardList[i] );
				
				BWriter.Write ( EquipBatterCardList[i].GetCurrentLeagueStamina().ToString() );
				BWriter.Write ( EquipBatterCardList[i].GetCondition().ToString() );
			}
			
			for(int i = 0; i < EquipPitcherCardList.Length; i++)
			{
				BWriter.Write( EquipPitcherCardList[i].GetUniqueID().ToString() );
				WritePlayerRecord( BWriter, EquipPitcherCardList[i] );
				
				BWriter.Write ( EquipPitcherCardList[i].GetCurrentLeagueStamina().ToString() );
				BWriter.Write ( EquipPitcherCardList[i].GetCondition().ToString() );
			}

			
			// Flushing pushes any buffered bytes into the MemoryStream before ToArray copies its
			// contents.
			BWriter.Flush();
			MemStream.Flush();

			// The first save inserts the data and later saves replace it through UpdateTable.
			if ( IsExistTable( "MyTeamPlayerCardData" ) == false )
			{
				InsertTableData( "MyTeamPlayerCardData", "data", MemStream.ToArray() );
			}
			else
			{
				UpdateTable("MyTeamPlayerCardData", "data", MemStream.ToArray(), 1);
			}

			BWriter.Close();
			MemStream.Close();
		}
		catch( System.Exception e )
		{
			GlobalData.GetLevelManager().LogFile( e.ToString() );
		}
	}

	//!< 변화된 내팀 정보를 옛날 테이블에 저장
	public void SaveMyteamPlayerCardRecordOld( PlayerCard[] EquipBatterCardList, PlayerCard[] EquipPitcherCardList, PlayerCard[] InvenBatterCardList, PlayerCard[] InvenPitcherCardList, int InvenBatterCardCount, int InvenPitcherCardCount)
	{
		// Builds the same byte layout as SaveMyteamPlayerCardRecord but encrypts it to
		// m_MyTeamPlayerCardDataFile instead of a table. It has no exception handler, so a failure
		// propagates to the caller.
		MemoryStream MemStream = new MemoryStream();
		BinaryWriter BWriter = new BinaryWriter(MemStream);

		m_MyTeamPlayerCardDataFile_Ver = 3;			// 버젼을 변경
		BWriter.Write( m_MyTeamPlayerCardDataFile_Ver.ToString() );

		for(int i = 0; i < EquipBatterCardList.Length; i++)
		{
			BWriter.Write( EquipBatterCardList[i].GetUniqueID().ToString() );
			WritePlayerRecord( BWriter, EquipBatterCardList[i] );

			BWriter.Write ( EquipBatterCardList[i].GetCurrentLeagueStamina().ToString() );
			BWriter.Write ( EquipBatterCardList[i].GetCondition().ToString() );	
		}
		
		for(int i = 0; i < EquipPitcherCardList.Length; i++)
		{
			BWriter.Write( EquipPitcherCardList[i].GetUniqueID().ToString() );
			WritePlayerRecord( BWriter, EquipPitcherCardList[i] );
			
			BWriter.Write ( EquipPitcherCardList[i].GetCurrentLeagueStamina().ToString() );
			BWriter.Write ( EquipPitcherCardList[i].GetCondition().ToString() );
		}
		
		BWriter.Flush();
		MemStream.Flush();
		// The flushes above ensure the encrypted output includes every string written.
		EncryptSteam.EncryptMemStream(MemStream, m_MyTeamPlayerCardDataFile, true);
		
		BWriter.Close();
		MemStream.Close();
	}
	
	
	//!< 변화된 내팀 정보를 파일로 불러옴
	public bool ReadMyTeamPlayerCardRecord( PlayerCard[] EquipBatterCardList, PlayerCard[] EquipPitcherCardList, PlayerCard[] InvenBatterCardList, PlayerCard[] InvenPitcherCardList, int InvenBatterCardCount, int InvenPitcherCardCount )
	{
		// Returns false when the table is missing or its data is empty, and true once parsing
		// finishes. A truncated or malformed blob throws from the parse calls instead.
		if( IsExistTable( "MyTeamPlayerCardData" ) == false )
			return false;

		byte[] Data;
		ReadTableData( "MyTeamPlayerCardData", out Data );
		
		if(Data.Length == 0)
		{
			return false;
		}
		
		// The blob is copied byte by byte into a fresh stream, then rewound so reading starts at
		// the version string.
		MemoryStream MemStream = new MemoryStream();

		for(int i = 0; i < Data.Length; i++)
		{
			MemStream.WriteByte(Data[i]);
		}

		MemStream.Seek( 0, SeekOrigin.Begin );
		BinaryReader BReader = new BinaryReader(MemStream);
		
		// Overwrites the shared version field; the next save sets it back to 3.
		m_MyTeamPlayerCardDataFile_Ver = uint.Parse( BReader.ReadString() );
		if( m_MyTeamPlayerCardDataFile_Ver >= 0 )
		{
			uint PlayerID = 0;
			uint UniqueID = 0;
			// One record is read per equipped slot, so the array lengths must match those at save
			// time. Records are matched to slots by ID rather than by position, so the stored
			// order need not match the current array order.
			for(int i = 0; i < EquipBatterCardList.Length; i++)
			{
				PlayerID = uint.Parse( BReader.ReadString() );
				
				bool IsNoCarPlayer = true;
				
				for(int j = 0; j < EquipBatterCardList.Length; j++)
				{	
					// The comparison key depends on the stored version. Versions 3 and up, and
					// versions below 2, compare against GetUniqueID, while version 2 compares
					// against GetPlayerID. For example, a version-2 record holding 1205 matches
					// the slot whose player ID is 1205.
					if( m_MyTeamPlayerCardDataFile_Ver >= 2 )
					{
						if( m_MyTeamPlayerCardDataFile_Ver >= 3 )
							UniqueID = EquipBatterCardList[j].GetUniqueID();
						else
							UniqueID = EquipBatterCardList[j].GetPlayerID();
					}
					else
					{
						UniqueID = EquipBatterCardList[j].GetUniqueID();
					}
						
					
					if( PlayerID == UniqueID )
					{
						ReadPlayerRecord( BReader, EquipBatterCardList[j] );
						
						// The stamina and condition strings present from version 1 onward are read
						// and discarded here, so this loader restores records only.
						if( m_MyTeamPlayerCardDataFile_Ver >= 1 )
						{
							BReader.ReadString();
							BReader.ReadString();
						}
						IsNoCarPlayer = false;
						break;
					}
				}
				
				// With no matching slot, ReadEmptyPlayerRecord and the two extra reads still
				// consume the record's bytes, keeping the stream aligned for the next record.
				if( IsNoCarPlayer )
				{
					ReadEmptyPlayerRecord( BReader );
					
					if( m_MyTeamPlayerCardDataFile_Ver >= 1 )
					{
						BReader.ReadString();
						BReader.ReadString();
					}
				}
			}
			
			
			// Pitcher records follow all batter records in the stream and use the same matching
			// rules.
			for(int i = 0; i < EquipPitcherCardList.Length; i++)
			{
				PlayerID = uint.Parse( BReader.ReadString() );
				
				bool IsNoCarPlayer = true;
				
				for(int j = 0; j < EquipPitcherCardList.Length; j++)
				{
					if( m_MyTeamPlayerCardDataFile_Ver >= 2 )
					{
						if( m_MyTeamPlayerCardDataFile_Ver >= 3 )
							UniqueID = EquipPitcherCardList[j].GetUniqueID();
						else
							UniqueID = EquipPitcherCardList[j].GetPlayerID();
					}
					else
					{
						UniqueID = EquipPitcherCardList[j].GetUniqueID();
					}
						
					
					if( PlayerID == UniqueID )
					{
						ReadPlayerRecord( BReader, EquipPitcherCardList[j] );
						if( m_MyTeamPlayerCardDataFile_Ver >= 1 )
						{
							BReader.ReadString();
							BReader.ReadString();
						}

						IsNoCarPlayer = false;
						break;
					}
				}
				
				if( IsNoCarPlayer )
				{
					ReadEmptyPlayerRecord( BReader );
					if( m_MyTeamPlayerCardDataFile_Ver >= 1 )
					{
						BReader.ReadString();
						BReader.ReadString();
					}
				}
			}
		}
		
		BReader.Close();
		MemStream.Close();
		
		return true;
	}
	
	//!< 변화된 내팀 정보를 파일로 불러옴. 옛날 테이블
	public bool ReadMyTeamPlayerCardRecordOld( PlayerCard[] EquipBatterCardList, PlayerCard[] EquipPitcherCardList, PlayerCard[] InvenBatterCardList, PlayerCard[] InvenPitcherCardList, int InvenBatterCardCount, int InvenPitcherCardCount)
	{
		// Same parsing as ReadMyTeamPlayerCardRecord, but the bytes come from the encrypted
		// m_MyTeamPlayerCardDataFile; it returns false only when that file is absent.
		if(EncryptSteam.FindEncryptFile(m_MyTeamPlayerCardDataFile) == true)
		{//! playerdata 파일이 존재
			MemoryStream MemStream = EncryptSteam.Decrypt2MemStream( m_MyTeamPlayerCardDataFile );
			MemStream.Seek(0, SeekOrigin.Begin);
			BinaryReader BReader = new BinaryReader(MemStream);
			
			m_MyTeamPlayerCardDataFile_Ver = uint.Parse( BReader.ReadString() );
			if( m_MyTeamPlayerCardDataFile_Ver >= 0 )
			{
				uint PlayerID = 0;
				uint UniqueID = 0;
				for(int i = 0; i < EquipBatterCardList.Length; i++)
				{
					PlayerID = uint.Parse( BReader.ReadString() );
					
					bool IsNoCarPlayer = true;
					
					for(int j = 0; j < EquipBatterCardList.Length; j++)
					{	
						// Same version-dependent key choice as the table reader: only version 2
						// compares against player IDs.
						if( m_MyTeamPlayerCardDataFile_Ver >= 2 )
						{
							if( m_MyTeamPlayerCardDataFile_Ver >= 3 )
								UniqueID = EquipBatterCardList[j].GetUniqueID();
							else
								UniqueID = EquipBatterCardList[j].GetPlayerID();
						}
						else
						{
							UniqueID = EquipBatterCardList[j].GetUniqueID();
						}
						
						
						if( PlayerID == UniqueID )
						{
							ReadPlayerRecord( BReader, EquipBatterCardList[j] );

							if( m_MyTeamPlayerCardDataFile_Ver >= 1 )
							{
								BReader.ReadString();
								BReader.ReadString();
							}
							IsNoCarPlayer = false;
							break;
						}
					}
					
					if( IsNoCarPlayer )
					{
						ReadEmptyPlayerRecord( BReader );
						
						if( m_MyTeamPlayerCardDataFile_Ver >= 1 )
						{
							BReader.ReadString();
							BReader.ReadString();
						}
					}
				}
				
				
				for(int i = 0; i < EquipPitcherCardList.Length; i++)
				{
					PlayerID = uint.Parse( BReader.ReadString() );
					
					bool IsNoCarPlayer = true;
					
					for(int j = 0; j < EquipPitcherCardList.Length; j++)
					{
						if( m_MyTeamPlayerCardDataFile_Ver >= 2 )
						{
							if( m_MyTeamPlayerCardDataFile_Ver >= 3 )
								UniqueID = EquipPitcherCardList[j].GetUniqueID();
							else
								UniqueID = EquipPitcherCardList[j].GetPlayerID();
						}
						else
						{
							UniqueID = EquipPitcherCardList[j].GetUniqueID();
						}
						
						
						if( PlayerID == UniqueID )
						{
							ReadPlayerRecord( BReader, EquipPitcherCardList[j] );
							if( m_MyTeamPlayerCardDataFile_Ver >= 1 )
							{
								BReader.ReadString();
								BReader.ReadString();
							}

							IsNoCarPlayer = false;
							break;
						}
					}
					
					if( IsNoCarPlayer )
					{
						ReadEmptyPlayerRecord( BReader );
						if( m_MyTeamPlayerCardDataFile_Ver >= 1 )
						{
							BReader.ReadString();
							BReader.ReadString();
						}
					}
				}
			}
			
			BReader.Close();
			MemStream.Close();
			
			return true;
		}
		return false;
	}

	//!< 현재 변동되는 팀 정보를 다른 파일로 백업한다.
	public void MyTeamPlayerCardRecordCopy_ToTempFile()
	{
		// Copies the raw main-table blob into TempMyTeamPlayerCardData without parsing it,
		// inserting the temp data on first use and updating it afterwards.
		byte[] Data;
		ReadTableData( "MyTeamPlayerCardData", out Data );
		if( IsExistTable( "TempMyTeamPlayerCardData" ) == false )
		{
			InsertTableData( "TempMyTeamPlayerCardData", "data", Data );
		}
		else
		{
			UpdateTable("TempMyTeamPlayerCardData", "data", Data, 1);
		}
	}

	//! 현재 변동되고 있던 팀 정보를 다른 파일에서 가져온다
	public void MyTeamPlayerCardRecordCopy_ToOrigFile()
	{
		// Reverse copy: the temp blob replaces the main table's data, so anything saved to the
		// main table since the last backup is overwritten.
		byte[] Data;
		ReadTableData( "TempMyTeamPlayerCardData", out Data );
		if( IsExistTable( "MyTeamPlayerCardData" ) == false )
		{
			InsertTableData( "MyTeamPlayerCardData", "data", Data );
		}
		else
		{
			UpdateTable("MyTeamPlayerCardData", "data", Data, 1);
		}
	}
	

	//!< 현재 변동되는 팀 정보를 불러옴
	public void ReadTempMyTeamPlayerCardRecord( PlayerCard[] EquipBatterCardList, PlayerCard[] EquipPitcherCardList, PlayerCard[] InvenBatterCardList, PlayerCard[] InvenPitcherCardList, int InvenBatterCardCount, int InvenPitcherCardCount )
	{
		// Reads the main MyTeamPlayerCardData table, the same data SaveMyteamPlayerCardRecord
		// writes, and returns silently when it is missing or empty.
		if( IsExistTable( "MyTeamPlayerCardData" ) == false )
			return ;

		byte[] Data;
		ReadTableData( "MyTeamPlayerCardData", out Data );

		if(Data.Length == 0)
		{
			return;
		}
		
		MemoryStream MemStream = new MemoryStream();

		for(int i = 0; i < Data.Length; i++)
		{
			MemStream.WriteByte(Data[i]);
		}

		MemStream.Seek( 0, SeekOrigin.Begin );
		BinaryReader BReader = new BinaryReader(MemStream);

		m_MyTeamPlayerCardDataFile_Ver = uint.Parse( BReader.ReadString() );
		if( m_MyTeamPlayerCardDataFile_Ver >= 0 )
		{
			uint UniqueID = 0;
			// Unlike ReadMyTeamPlayerCardRecord, matching always uses GetUniqueID whatever the
			// version, and the stamina and condition strings are applied to the matched card.
			for(int i = 0; i < EquipBatterCardList.Length; i++)
			{
				UniqueID = uint.Parse( BReader.ReadString() );

				bool IsNoCarPlayer = true;

				for(int j = 0; j < EquipBatterCardList.Length; j++)
				{	
					if( UniqueID == EquipBatterCardList[j].GetUniqueID() )
					{
						ReadPlayerRecord( BReader, EquipBatterCardList[j] );
						if( m_MyTeamPlayerCardDataFile_Ver >= 1 )
						{
							// Stamina goes through float.Parse and condition through int.Parse,
							// mirroring the ToString calls in the save methods. From version 1 on,
							// these two strings follow each record.
							EquipBatterCardList[j].SetLeagueStamina( float.Parse( BReader.ReadString() ) );
							EquipBatterCardList[j].SetCondition( int.Parse( BReader.ReadString() ) );
						}
						IsNoCarPlayer = false;
						break;
					}
				}

				if( IsNoCarPlayer )
				{
					// Unmatched records are read and dropped so the following records stay
					// aligned.
					ReadEmptyPlayerRecord( BReader );
					if( m_MyTeamPlayerCardDataFile_Ver >= 1 )
					{
						BReader.ReadString();
						BReader.ReadString();
					}
				}
			}


			for(int i = 0; i < EquipPitcherCardList.Length; i++)
			{
				UniqueID = uint.Parse( BReader.ReadString() );

				bool IsNoCarPlayer = true;

				for(int j = 0; j < EquipPitcherCardList.Length; j++)
				{
					if( UniqueID == EquipPitcherCardList[j].GetUniqueID() )
					{
						ReadPlayerRecord( BReader, EquipPitcherCardList[j] );
						if( m_MyTeamPlayerCardDataFile_Ver >= 1 )
						{
							EquipPitcherCardList[j].SetLeagueStamina( float.Parse( BReader.ReadString() ) );
							EquipPitcherCardList[j].SetCondition( int.Parse( BReader.ReadString() ) );
						}
						IsNoCarPlayer = false;
						break;
					}
				}

				if( IsNoCarPlayer )
				{
					ReadEmptyPlayerRecord( BReader );
					if( m_MyTeamPlayerCardDataFile_Ver >= 1 )
					{
						BReader.ReadString();
						BReader.ReadString();
					}
				}
			}
		}

		BReader.Close();
		MemStream.Close();
	}
	
	//!< 현재 변동되는 팀 정보를 다른 파일에서 불러옴. 옛날 테이블
	public bool ReadTempMyTeamPlayerCardRecordOld( PlayerCard[] EquipBatterCardList, PlayerCard[] EquipPitcherCardList, PlayerCard[] InvenBatterCardList, PlayerCard[] InvenPitcherCardList, int InvenBatterCardCount, int InvenPitcherCardCount)
	{
		// Encrypted-file counterpart of ReadTempMyTeamPlayerCardRecord: it reads
		// m_TempMyTeamPlayerCardDataFile and returns whether that file existed.
		if(EncryptSteam.FindEncryptFile(m_TempMyTeamPlayerCardDataFile) == true)
		{//! playerdata 파일이 존재
			MemoryStream MemStream = EncryptSteam.Decrypt2MemStream( m_TempMyTeamPlayerCardDataFile );
			MemStream.Seek(0, SeekOrigin.Begin);
			BinaryReader BReader = new BinaryReader(MemStream);
			
			m_MyTeamPlayerCardDataFile_Ver = uint.Parse( BReader.ReadString() );
			if( m_MyTeamPlayerCardDataFile_Ver >= 0 )
			{
				uint UniqueID = 0;
				for(int i = 0; i < EquipBatterCardList.Length; i++)
				{
					UniqueID = uint.Parse( BReader.ReadString() );

					bool IsNoCarPlayer = true;

					for(int j = 0; j < EquipBatterCardList.Length; j++)
					{	
						if( UniqueID == EquipBatterCardList[j].GetUniqueID() )
						{
							ReadPlayerRecord( BReader, EquipBatterCardList[j] );
							if( m_MyTeamPlayerCardDataFile_Ver >= 1 )
							{
								EquipBatterCardList[j].SetLeagueStamina( float.Parse( BReader.ReadString() ) );
								EquipBatterCardList[j].SetCondition( int.Parse( BReader.ReadString() ) );
							}
							IsNoCarPlayer = false;
							break;
						}
					}

					if( IsNoCarPlayer )
					{
						ReadEmptyPlayerRecord( BReader );
						if( m_MyTeamPlayerCardDataFile_Ver >= 1 )
						{
							BReader.ReadString();
							BReader.ReadString();
						}
					}
				}


				for(int i = 0; i < EquipPitcherCardList.Length; i++)
				{
					UniqueID = uint.Parse( BReader.ReadString() );

					bool IsNoCarPlayer = true;

					for(int j = 0; j < EquipPitcherCardList.Length; j++)
					{
						if( UniqueID == EquipPitcherCardList[j].GetUniqueID() )
						{
							ReadPlayerRecord( BReader, EquipPitcherCardList[j] );
							if( m_MyTeamPlayerCardDataFile_Ver >= 1 )
							{
								EquipPitcherCardList[j].SetLeagueStamina( float.Parse( BReader.ReadString() ) );
								EquipPitcherCardList[j].SetCondition( int.Parse( BReader.ReadString() ) );
							}
							IsNoCarPlayer = false;
							break;
						}
					}

					if( IsNoCarPlayer )
					{
						ReadEmptyPlayerRecord( BReader );
						if( m_MyTeamPlayerCardDataFile_Ver >= 1 )
						{
							BReader.ReadString();
							BReader.ReadString();
						}
					}
				}
			}

			BReader.Close();
			MemStream.Close();

			return true;
		}
		return false;
	}


	//!< 미션기록 정보 삭제
	public void DeleteMyMissionRecordData()
	{
		// Like DeleteMyteamCardPlayerData, this only acts when the table exists.
		if( IsExistTable( "MyMissionRecordData" ) == true )
		{
			DeleteStatements( "MyMissionRecordData", 1 );
		}
	}

	//!< 미션기록 정보를 저장한다.
	public void WriteMyMissionRecordData()
	{
		// Exceptions, including any from the mission manager lookup, are logged and swallowed.
		try
		{
			MemoryStream MemStream = new MemoryStream();
			BinaryWriter BWriter = new BinaryWriter(MemStream);
			
			// The version written is whatever m_MyMissionRecordDataFile_Ver currently holds; this
			// method does not set it.
			BWriter.Write( m_MyMissionRecordDataFile_Ver.ToString() );
			
			MissionRecord RecordData = GlobalData.GetLevelManager().m_MissionManager.GetMissionRecordData();
			
			// All 36 mission record types are written, each as three strings in the order collect,
			// emblem single, daily. ReadMyMissionRecordData expects that same order.
			for(int i = 0; i < 36; i++)
			{
				BWriter.Write( RecordData.GetCollectRecord( (MISSION_RECORD_TYPE)i ).ToString() );
				BWriter.Write( RecordData.GetEmblemSingleRecord( (MISSION_RECORD_TYPE)i ).ToString() );
				BWriter.Write( RecordData.GetDailyRecord( (MISSION_RECORD_TYPE)i ).ToString() );
			}

			BWriter.Flush();
			MemStream.Flush();

			if ( IsExistTable( "MyMissionRecordData" ) == false )
			{
				InsertTableData( "MyMissionRecordData", "data", MemStream.ToArray() );
			}
			else
			{
				UpdateTable("MyMissionRecordData", "data", MemStream.ToArray(), 1);
			}

			BWriter.Close();
			MemStream.Close();
		}
		catch( System.Exception e )
		{
			GlobalData.GetLevelManager().LogFile( e.ToString() );
		}
	}

	//!< 미션기록 정보를 옛날 파일에 저장
	public void WriteMyMissionRecordDataOld()
	{
		// Same layout as WriteMyMissionRecordData, but encrypted to m_MyMissionRecordDataFile
		// instead of a table. There is no handler, so failures reach the caller.
		MissionRecord RecordData = GlobalData.GetLevelManager().m_MissionManager.GetMissionRecordData();

		MemoryStream MemStream = new MemoryStream();
		BinaryWriter BWriter = new BinaryWriter(MemStream);
		
		BWriter.Write( m_MyMissionRecordDataFile_Ver.ToString() );

		for(int i = 0; i < 36; i++)
		{
			BWriter.Write( RecordData.GetCollectRecord( (MISSION_RECORD_TYPE)i ).ToString() );
			BWriter.Write( RecordData.GetEmblemSingleRecord( (MISSION_RECORD_TYPE)i ).ToString() );
			BWriter.Write( RecordData.GetDailyRecord( (MISSION_RECORD_TYPE)i ).ToString() );
		}

		BWriter.Flush();
		MemStream.Flush();

		EncryptSteam.EncryptMemStream(MemStream, m_MyMissionRecordDataFile, true);
			
		BWriter.Close();
		MemStream.Close();
	}
	
	//!< 미션기록 정보를 불러옴
	public bool ReadMyMissionRecordData( out MissionRecord RecordData )
	{
		// RecordData is null whenever false is returned, so callers must check the result before
		// using it.
		RecordData = null;
		if( IsExistTable( "MyMissionRecordData" ) == false )
			return false;

		byte[] Data;
		ReadTableData( "MyMissionRecordData", out Data );

		if(Data.Length == 0)
		{
			return false;
		}
		
		MemoryStream MemStream = new MemoryStream();

		for(int i = 0; i < Data.Length; i++)
		{
			MemStream.WriteByte(Data[i]);
		}

		MemStream.Seek( 0, SeekOrigin.Begin );
		BinaryReader BReader = new BinaryReader(MemStream);

		uint FileVer = uint.Parse( BReader.ReadString() );
		
		// The record is created only after the version string parses, so a bad version string
		// throws while RecordData is still null.
		RecordData =new MissionRecord();

		if(FileVer >= 0)
		{
			// Types 0 to 34 are read for any version, each entry's three strings in the save
			// order. The single record is never stored, so it is reset to 0 on every load.
			for(int i = 0; i < 35; i++)
			{
				RecordData.SetCollectRecord( (MISSION_RECORD_TYPE)i, int.Parse( BReader.ReadString() ) );
				RecordData.SetEmblemSingleRecord( (MISSION_RECORD_TYPE)i, int.Parse( BReader.ReadString() ) );
				RecordData.SetDailyRecord( (MISSION_RECORD_TYPE)i, int.Parse( BReader.ReadString() ) );
				RecordData.SetSingleRecord( (MISSION_RECORD_TYPE)i, 0);
			}
		}

		if(FileVer >= 1)
		{
			// Type 35 is read only from version 1 onward; for version-0 data it keeps whatever a
			// new MissionRecord starts with. A version-1 blob holds 36 × 3 = 108 value strings
			// after the version string.
			for(int i = 35; i < 36; i++)
			{
				RecordData.SetCollectRecord( (MISSION_RECORD_TYPE)i, int.Parse( BReader.ReadString() ) );
				RecordData.SetEmblemSingleRecord( (MISSION_RECORD_TYPE)i, int.Parse( BReader.ReadString() ) );
				RecordData.SetDailyRecord( (MISSION_RECORD_TYPE)i, int.Parse( BReader.ReadString() ) );
				RecordData.SetSingleRecord( (MISSION_RECORD_TYPE)i, 0);
			}
		}

		BReader.Close();
		MemStream.Close();

		return true;
	}
}
