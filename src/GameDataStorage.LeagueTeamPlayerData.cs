/*
 * Saves, loads and maintains the rosters of the nine league teams held in m_SeasonTeamPlayerList,
 * plus the own team's record and a version file. Each team has 9 starting batters, 5 starting
 * pitchers, 6 sub batters and 6 sub pitchers, and the roster loops walk them in that order while
 * skipping the slot that Utility.GetTeamUID maps m_MyTeamData.m_teamUID to. Serialized data is
 * built with BinaryWriter into a MemoryStream and stored either as a blob in a table or, in the
 * Old methods and the version methods, as an encrypted file through EncryptSteam. Loading and
 * saving both rebuild each team's m_teamRecord from its players through CalcTeamRecord. Because
 * the skipped slot decides which teams are in the blob, m_MyTeamData must hold the same team when
 * the roster blob is read as when it was written.
 */
using System.IO;
using System.Text;
using UnityEngine;

public partial class GameDataStorage
{
	/// <summary>
	/// Removes the stored roster blob if its table exists, then resets all nine in-memory teams,
	/// including the own team's slot that the other roster methods skip. The 1 passed to
	/// DeleteStatements is the same value the UpdateTable calls in this file use.
	/// </summary>
	public void DeleteLeaugueTeamPlayerData()
	{
	   if (IsExistTable("LeagueTeamPlayerData"))
		   DeleteStatements("LeagueTeamPlayerData", 1);
	   for (int j = 0; j < 9; j++)
	   {
		   m_SeasonTeamPlayerList[j].Init();
		   m_SeasonTeamPlayerList[j].ClearRecord();
	   }
	}
 
	/// <summary>
	/// Copies the current roster blob byte for byte into the TempLeagueTeamPlayerData table,
	/// creating the table on first use and overwriting it afterwards.
	/// LeaugueTeamPlayerDataCopy_ToOrigFile is the reverse step, and ReadTempLeagueTeamPlayerData
	/// loads the copy into memory. Nothing is parsed here, so the copy keeps the same layout and
	/// the same skipped team as the source.
	/// </summary>
	public void LeaugueTeamPlayerDataCopy_ToTempFile()
	{
		byte[] btTemp;
		ReadTableData("LeagueTeamPlayerData", out btTemp);

		// 임시로 읽은 데이터가 있는지 테이블 질의하자.
		if (!IsExistTable("TempLeagueTeamPlayerData"))
		{
			InsertTableData("TempLeagueTeamPlayerData", "data", btTemp);
		}
		else
		{
			UpdateTable("TempLeagueTeamPlayerData", "data", btTemp, 1);
		}
	}

	/// <summary>
	/// Restores the saved copy by writing the temp table's bytes back into LeagueTeamPlayerData,
	/// inserting or updating the same way the forward copy does.
	/// </summary>
	public void LeaugueTeamPlayerDataCopy_ToOrigFile()
	{
		byte[] btTemp;
		ReadTableData("TempLeagueTeamPlayerData", out btTemp);
		
		if (!IsExistTable("LeagueTeamPlayerData"))
		{
			InsertTableData("LeagueTeamPlayerData", "data", btTemp);
		}
		else
		{
			UpdateTable("LeagueTeamPlayerData", "data", btTemp, 1);
		}

	}

	/// <summary>
	/// Loads the rosters from the temp copy, using the same layout as ReadLeagueTeamPlayerData; a
	/// missing table or an empty blob returns without touching memory.
	/// </summary>
	public void ReadTempLeagueTeamPlayerData()
	{
		// 임시로 읽은 데이터가 있는지 테이블 질의하자.
		if (!IsExistTable("TempLeagueTeamPlayerData"))
		{
			return;
		}

		// TempLeagueTeamPlayerData 찾았당.
		byte[] btData;
		ReadTableData("TempLeagueTeamPlayerData", out btData);
		
		if (btData.Length == 0) return;

		MemoryStream wtltpDataTemp = new MemoryStream();
		for (int i = 0; i < btData.Length; ++i)
			wtltpDataTemp.WriteByte(btData[i]);
		// The bytes were copied into a fresh stream, so its position is at the end; rewinding is
		// needed, otherwise the first ReadString would hit the end of the stream and throw.
		wtltpDataTemp.Seek(0, SeekOrigin.Begin);

		BinaryReader brTemp = new BinaryReader(wtltpDataTemp);

		// The version is stored as decimal text by BinaryWriter.Write(string), so it is read back
		// with ReadString and parsed; text that is not a number makes uint.Parse throw, and
		// nothing in this method catches it.
		m_LeagueTeamPlayerDataFile_Ver = uint.Parse(brTemp.ReadString());
		if (m_LeagueTeamPlayerDataFile_Ver >= 0)
		{
			// Index of the own team. The writer skipped the same slot, so the eight team entries
			// line up with the right slots only if this index matches the one used at write time.
			int index = (int)Utility.GetTeamUID(m_MyTeamData.m_teamUID);
			for (int i = 0; i < 9; ++i)
			{
				if (index == i)
					continue;

				// Each team entry starts with its UID as text, followed by 26 player elements.
				m_SeasonTeamPlayerList[i].m_teamUID = uint.Parse(brTemp.ReadString());
				// The team total is cleared before the player loops because CalcTeamRecord only
				// adds, so without this a second load would double every category.
				m_SeasonTeamPlayerList[i].m_teamRecord.ClearRecord();
				for (int j = 0; j < 9; ++j)
				{
					ReadTeamPlayerDataElement(brTemp, m_SeasonTeamPlayerList[i].m_StartingBatterList[j], true);
					// CalcTeamRecord resolves the team from the UID just read, not from i, so the
					// totals land in whichever slot Utility.GetTeamUID maps that UID to.
					CalcTeamRecord(m_SeasonTeamPlayerList[i].m_teamUID, m_SeasonTeamPlayerList[i].m_StartingBatterList[j]);
				}
				for (int j = 0; j < 5; ++j)
				{
					ReadTeamPlayerDataElement(brTemp, m_SeasonTeamPlayerList[i].m_StartingPitcherList[j], true);
					CalcTeamRecord(m_SeasonTeamPlayerList[i].m_teamUID, m_SeasonTeamPlayerList[i].m_StartingPitcherList[j]);
				}
				for (int j = 0; j < 6; ++j)
				{
					ReadTeamPlayerDataElement(brTemp, m_SeasonTeamPlayerList[i].m_SubBatterList[j], true);
					CalcTeamRecord(m_SeasonTeamPlayerList[i].m_teamUID, m_SeasonTeamPlayerList[i].m_SubBatterList[j]);
				}
				for (int j = 0; j < 6; ++j)
				{
					ReadTeamPlayerDataElement(brTemp, m_SeasonTeamPlayerList[i].m_SubPitcherList[j], true);
					CalcTeamRecord(m_SeasonTeamPlayerList[i].m_teamUID, m_SeasonTeamPlayerList[i].m_SubPitcherList[j]);
				}
			}
		}
		brTemp.Close();
		wtltpDataTemp.Close();
	}

	/// <summary>
	/// Reads the same roster layout from the encrypted file named by m_TempLeagueTeamPlayerDataFile
	/// instead of a table. Returns false with no changes when EncryptSteam finds no such file, and
	/// true once parsing finishes.
	/// </summary>
	public bool ReadTempLeagueTeamPlayerDataOld()
	{
		if ( EncryptSteam.FindEncryptFile(m_TempLeagueTeamPlayerDataFile) )
		{
			// The decrypted stream is rewound before reading, as in the table-based readers.
			MemoryStream wtltpDataTemp = EncryptSteam.Decrypt2MemStream(m_TempLeagueTeamPlayerDataFile);
			wtltpDataTemp.Seek(0, SeekOrigin.Begin);
			BinaryReader brTemp = new BinaryReader(wtltpDataTemp);

			m_LeagueTeamPlayerDataFile_Ver = uint.Parse(brTemp.ReadString());
			if (m_LeagueTeamPlayerDataFile_Ver >= 0)
			{
				int index = (int)Utility.GetTeamUID(m_MyTeamData.m_teamUID);
				for (int i = 0; i < 9; ++i)
				{
					if (index == i)
						continue;

					m_SeasonTeamPlayerList[i].m_teamUID = uint.Parse(brTemp.ReadString());
					m_SeasonTeamPlayerList[i].m_teamRecord.ClearRecord();
					for (int j = 0; j < 9; ++j)
					{
						ReadTeamPlayerDataElement(brTemp, m_SeasonTeamPlayerList[i].m_StartingBatterList[j], true);
						CalcTeamRecord(m_SeasonTeamPlayerList[i].m_teamUID, m_SeasonTeamPlayerList[i].m_StartingBatterList[j]);
					}
					for (int j = 0; j < 5; ++j)
					{
						ReadTeamPlayerDataElement(brTemp, m_SeasonTeamPlayerList[i].m_StartingPitcherList[j], true);
						CalcTeamRecord(m_SeasonTeamPlayerList[i].m_teamUID, m_SeasonTeamPlayerList[i].m_StartingPitcherList[j]);
					}
					for (int j = 0; j < 6; ++j)
					{
						ReadTeamPlayerDataElement(brTemp, m_SeasonTeamPlayerList[i].m_SubBatterList[j], true);
						CalcTeamRecord(m_SeasonTeamPlayerList[i].m_teamUID, m_SeasonTeamPlayerList[i].m_SubBatterList[j]);
					}
					for (int j = 0; j < 6; ++j)
					{
						ReadTeamPlayerDataElement(brTemp, m_SeasonTeamPlayerList[i].m_SubPitcherList[j], true);
						CalcTeamRecord(m_SeasonTeamPlayerList[i].m_teamUID, m_SeasonTeamPlayerList[i].m_SubPitcherList[j]);
					}
				}
			}
			brTemp.Close();
			wtltpDataTemp.Close();
			return true;
		}

		return false;
	}

	/// <summary>
	/// Refills stamina for every player on the eight other teams: the card row found by GetCardID
	/// in the player card table supplies m_StatCommon[0], which becomes both the maximum and the
	/// current league stamina.
	/// </summary>
	public void LeagueTeamPlayerFullStamina()
	{
		BPlayerCardTBL playerCardTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
		BPlayerCard pcData = null;

		int myTeamIndex = (int)Utility.GetTeamUID(m_MyTeamData.m_teamUID);
		for (int i = 0; i < 9; ++i)
		{
			if ( myTeamIndex == i ) continue;

			for ( int j = 0; j < 9; ++j )
			{
				// A card ID missing from the table logs an error and returns from the whole
				// method, so players and teams already visited keep their refill while the rest
				// stay unchanged.
				if ( !playerCardTBL.FindFromTBL(m_SeasonTeamPlayerList[i].m_StartingBatterList[j].GetCardID(), out pcData) )
				{
					Debug.LogError("BPlayerTBL ID Find Error!!, ID : " + m_SeasonTeamPlayerList[i].m_StartingBatterList[j].GetCardID());
					return;
				}
				m_SeasonTeamPlayerList[i].m_StartingBatterList[j].SetMaxStamina(pcData.m_StatCommon[0]);
				m_SeasonTeamPlayerList[i].m_StartingBatterList[j].SetLeagueStamina(pcData.m_StatCommon[0]);
			}
			for ( int j = 0; j < 5; ++j )
			{
				if ( !playerCardTBL.FindFromTBL(m_SeasonTeamPlayerList[i].m_StartingPitcherList[j].GetCardID(), out pcData ) )
				{
					Debug.LogError("BPlayerTBL ID Find Error!!, ID : " + m_SeasonTeamPlayerList[i].m_StartingPitcherList[j].GetCardID());
					return;
				}
				m_SeasonTeamPlayerList[i].m_StartingPitcherList[j].SetMaxStamina(pcData.m_StatCommon[0]);
				m_SeasonTeamPlayerList[i].m_StartingPitcherList[j].SetLeagueStamina(pcData.m_StatCommon[0]);
			}
			for ( int j = 0; j < 6; ++j )
			{
				if ( !playerCardTBL.FindFromTBL(m_SeasonTeamPlayerList[i].m_SubBatterList[j].GetCardID(), out pcData) )
				{
					Debug.LogError("BPlayerTBL ID Find Error!!, ID : " + m_SeasonTeamPlayerList[i].m_SubBatterList[j].GetCardID());
					return;
				}
				m_SeasonTeamPlayerList[i].m_SubBatterList[j].SetMaxStamina(pcData.m_StatCommon[0]);
				m_SeasonTeamPlayerList[i].m_SubBatterList[j].SetLeagueStamina(pcData.m_StatCommon[0]);
			}
			for ( int j = 0; j < 6; ++j )
			{
				if ( !playerCardTBL.FindFromTBL(m_SeasonTeamPlayerList[i].m_SubPitcherList[j].GetCardID(), out pcData) )
				{
					Debug.LogError("BPlayerTBL ID Find Error!!, ID : " + m_SeasonTeamPlayerList[i].m_SubPitcherList[j].GetCardID());
					return;
				}
				m_SeasonTeamPlayerList[i].m_SubPitcherList[j].SetMaxStamina(pcData.m_StatCommon[0]);
				m_SeasonTeamPlayerList[i].m_SubPitcherList[j].SetLeagueStamina(pcData.m_StatCommon[0]);
			}
		}
	}

	/// <summary>
	/// Restores stamina only for the starting and sub pitchers of the other teams; batters are not
	/// visited. Each pitcher gains m_StatCommon[1] times the pitcher recovery rate from the common
	/// table, for example 40 × 0.25 = 10 stamina.
	/// </summary>
	public void LeagueTeamPlayerStaminaRecovery()
	{
		BPlayerCardTBL playerCardTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
		BPlayerCard pcData = null;

		float fUpdateStamina = 0;
		int myTeamIndex = (int)Utility.GetTeamUID(m_MyTeamData.m_teamUID);
		BGameCommonTBL gameCommonTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;
		float fRecoveryPitcher = gameCommonTBL.GetGameCommonData(GAMECOMMON_DATA.eGCOM_STAMINA_RECOVERY_PITCHER);
		float fRecoveryBatter = gameCommonTBL.GetGameCommonData(GAMECOMMON_DATA.eGCOM_STAMINA_RECOVERY_BATTER);
		float fMinusBatter = gameCommonTBL.GetGameCommonData(GAMECOMMON_DATA.eGCOM_STAMINA_MINUS_BATTER);

		for (int i = 0; i < 9; ++i)
		{
			if (myTeamIndex == i) continue;

			for (int j = 0; j < 5; ++j)
			{
				// As in LeagueTeamPlayerFullStamina, a failed lookup logs and stops the whole pass
				// part way.
				if (!playerCardTBL.FindFromTBL(m_SeasonTeamPlayerList[i].m_StartingPitcherList[j].GetCardID(), out pcData))
				{
					Debug.LogError("BPlayerTBL ID Find Error!!, ID : " + m_SeasonTeamPlayerList[i].m_StartingPitcherList[j].GetCardID());
					return;
				}
				fUpdateStamina = pcData.m_StatCommon[1] * fRecoveryPitcher;
				// The cap is refreshed from the card's m_StatCommon[0] before the recovery amount
				// is added.
				m_SeasonTeamPlayerList[i].m_StartingPitcherList[j].SetMaxLeagueStamina(pcData.m_StatCommon[0]);
				m_SeasonTeamPlayerList[i].m_StartingPitcherList[j].AddLeagueStamina(fUpdateStamina);
			}
			for (int j = 0; j < 6; ++j)
			{
				if (!playerCardTBL.FindFromTBL(m_SeasonTeamPlayerList[i].m_SubPitcherList[j].GetCardID(), out pcData))
				{
					Debug.LogError("BPlayerTBL ID Find Error!!, ID : " + m_SeasonTeamPlayerList[i].m_SubPitcherList[j].GetCardID());
					return;
				}
				fUpdateStamina = pcData.m_StatCommon[1] * fRecoveryPitcher;
				m_SeasonTeamPlayerList[i].m_SubPitcherList[j].SetMaxLeagueStamina(pcData.m_StatCommon[0]);
				m_SeasonTeamPlayerList[i].m_SubPitcherList[j].AddLeagueStamina(fUpdateStamina);
			}
		}
	}

	/// <summary>
	/// Resets the total record of every player on the other teams through Init; the month and today
	/// records are left alone, as each has its own method below.
	/// </summary>
	public void LeagueTeamPlayerClearSeasonRecord()
	{
		int myTeamIndex = (int)Utility.GetTeamUID(m_MyTeamData.m_teamUID);
		for (int i = 0; i < 9; ++i)
		{
			if (myTeamIndex == i) continue;

			for (int j = 0; j < 9; ++j)
			{
				m_SeasonTeamPlayerList[i].m_StartingBatterList[j].GetTotalRecord().Init();
			}
			for (int j = 0; j < 5; ++j)
			{
				m_SeasonTeamPlayerList[i].m_StartingPitcherList[j].GetTotalRecord().Init();
			}
			for (int j = 0; j < 6; ++j)
			{
				m_SeasonTeamPlayerList[i].m_SubBatterList[j].GetTotalRecord().Init();
			}
			for (int j = 0; j < 6; ++j)
			{
				m_SeasonTeamPlayerList[i].m_SubPitcherList[j].GetTotalRecord().Init();
			}
		}
	}
	
	/// <summary>
	/// Same walk as the season reset, clearing only each player's month record.
	/// </summary>
	public void LeagueTeamPlayerClearMonthRecord()
	{
		int myTeamIndex = (int)Utility.GetTeamUID(m_MyTeamData.m_teamUID);
		for (int i = 0; i < 9; ++i)
		{
			if (myTeamIndex == i) continue;

			for (int j = 0; j < 9; ++j)
			{
				m_SeasonTeamPlayerList[i].m_StartingBatterList[j].GetMonthRecord().Init();
			}
			for (int j = 0; j < 5; ++j)
			{
				m_SeasonTeamPlayerList[i].m_StartingPitcherList[j].GetMonthRecord().Init();
			}
			for (int j = 0; j < 6; ++j)
			{
				m_SeasonTeamPlayerList[i].m_SubBatterList[j].GetMonthRecord().Init();
			}
			for (int j = 0; j < 6; ++j)
			{
				m_SeasonTeamPlayerList[i].m_SubPitcherList[j].GetMonthRecord().Init();
			}
		}
	}
	
	/// <summary>
	/// Same walk again, clearing only each player's today record.
	/// </summary>
	public void LeagueTeamPlayerClearTodayRecord()
	{
		int myTeamIndex = (int)Utility.GetTeamUID(m_MyTeamData.m_teamUID);
		for (int i = 0; i < 9; ++i)
		{
			if (myTeamIndex == i) continue;

			for (int j = 0; j < 9; ++j)
			{
				m_SeasonTeamPlayerList[i].m_StartingBatterList[j].GetTodayRecord().Init();
			}
			for (int j = 0; j < 5; ++j)
			{
				m_SeasonTeamPlayerList[i].m_StartingPitcherList[j].GetTodayRecord().Init();
			}
			for (int j = 0; j < 6; ++j)
			{
				m_SeasonTeamPlayerList[i].m_SubBatterList[j].GetTodayRecord().Init();
			}
			for (int j = 0; j < 6; ++j)
			{
				m_SeasonTeamPlayerList[i].m_SubPitcherList[j].GetTodayRecord().Init();
			}
		}
	}

	/// <summary>
	/// For each player of the other teams, calls ReturnTodayRecord and then ReturnConditionStamina,
	/// in that order per player.
	/// </summary>
	public void LeagueTeamPlayerReturnTodayRecord()
	{
		int myTeamIndex = (int)Utility.GetTeamUID(m_MyTeamData.m_teamUID);
		for (int i = 0; i < 9; ++i)
		{
			if (myTeamIndex == i) continue;

			for (int j = 0; j < 9; ++j)
			{
				m_SeasonTeamPlayerList[i].m_StartingBatterList[j].ReturnTodayRecord();
				m_SeasonTeamPlayerList[i].m_StartingBatterList[j].ReturnConditionStamina();
			}
			for (int j = 0; j < 5; ++j)
			{
				m_SeasonTeamPlayerList[i].m_StartingPitcherList[j].ReturnTodayRecord();
				m_SeasonTeamPlayerList[i].m_StartingPitcherList[j].ReturnConditionStamina();
			}
			for (int j = 0; j < 6; ++j)
			{
				m_SeasonTeamPlayerList[i].m_SubBatterList[j].ReturnTodayRecord();
				m_SeasonTeamPlayerList[i].m_SubBatterList[j].ReturnConditionStamina();
			}
			for (int j = 0; j < 6; ++j)
			{
				m_SeasonTeamPlayerList[i].m_SubPitcherList[j].ReturnTodayRecord();
				m_SeasonTeamPlayerList[i].m_SubPitcherList[j].ReturnConditionStamina();
			}
		}
	}
 
	/// <summary>
	/// Returns the slot whose index is the numeric value of team, with no range check here; the own
	/// team's slot is returned like any other.
	/// </summary>
	public TeamPlayerData GetLeagueTeamPlayerData(KBO_TEAM team)
	{
		return m_SeasonTeamPlayerList[(int)team];
	}

	/// <summary>
	/// Serializes the eight other teams in the layout the readers expect: version text, then for
	/// each team its UID text and its 26 players in starting batter, starting pitcher, sub batter,
	/// sub pitcher order. The version is set to 1 before writing. Any exception is written to the
	/// level manager's log file and not rethrown, so callers cannot tell that a save failed.
	/// </summary>
	public void WriteLeagueTeamPlayerData()
	{
		try
		{
			MemoryStream wtltpDataTemp = new MemoryStream();
			BinaryWriter bitemp = new BinaryWriter(wtltpDataTemp);

			m_LeagueTeamPlayerDataFile_Ver = 1;
			bitemp.Write(m_LeagueTeamPlayerDataFile_Ver.ToString());

			int myTeamIndex = (int)Utility.GetTeamUID(m_MyTeamData.m_teamUID);
			for (int i = 0; i < 9; ++i)
			{
				if (myTeamIndex == i)
					continue;

				bitemp.Write(m_SeasonTeamPlayerList[i].m_teamUID.ToString());
				// Saving also rebuilds each team's total from its players, so m_teamRecord is
				// current after every save.
				m_SeasonTeamPlayerList[i].m_teamRecord.ClearRecord();
				for (int j = 0; j < 9; ++j)
				{
					WriteTeamPlayerDataElement(bitemp, m_SeasonTeamPlayerList[i].m_StartingBatterList[j]);
					CalcTeamRecord(m_SeasonTeamPlayerList[i].m_teamUID, m_SeasonTeamPlayerList[i].m_StartingBatterList[j]);
				}
				for (int j = 0; j < 5; ++j)
				{
					WriteTeamPlayerDataElement(bitemp, m_SeasonTeamPlayerList[i].m_StartingPitcherList[j]);
					CalcTeamRecord(m_SeasonTeamPlayerList[i].m_teamUID, m_SeasonTeamPlayerList[i].m_StartingPitcherList[j]);
				}
				for (int j = 0; j < 6; ++j)
				{
					WriteTeamPlayerDataElement(bitemp, m_SeasonTeamPlayerList[i].m_SubBatterList[j]);
					CalcTeamRecord(m_SeasonTeamPlayerList[i].m_teamUID, m_SeasonTeamPlayerList[i].m_SubBatterList[j]);
				}
				for (int j = 0; j < 6; ++j)
				{
					WriteTeamPlayerDataElement(bitemp, m_SeasonTeamPlayerList[i].m_SubPitcherList[j]);
					CalcTeamRecord(m_SeasonTeamPlayerList[i].m_teamUID, m_SeasonTeamPlayerList[i].m_SubPitcherList[j]);
				}
			}

			// Flushing the writer makes sure its bytes have reached the stream before ToArray
			// copies them out.
			bitemp.Flush();
			wtltpDataTemp.Flush();
			
			// LeagueTeamPlayerData 테이블이 있는지 확인하자.
			if (!IsExistTable("LeagueTeamPlayerData"))
			{
				// ToArray copies the whole stream regardless of its current position.
				InsertTableData("LeagueTeamPlayerData", "data", wtltpDataTemp.ToArray());
			}
			else
			{
				UpdateTable("LeagueTeamPlayerData", "data", wtltpDataTemp.ToArray(), 1);
			}

			bitemp.Close();
			wtltpDataTemp.Close();
		}
		catch (System.Exception e)
		{
			GlobalData.GetLevelManager().LogFile(e.ToString());
		}
	}

	/// <summary>
	/// Produces the same bytes as WriteLeagueTeamPlayerData but encrypts them into the file named
	/// by m_LeagueTeamPlayerDataFile; it has no try block, so exceptions reach the caller.
	/// </summary>
	public void WriteLeagueTeamPlayerDataOld()
	{
		MemoryStream wtltpDataTemp = new MemoryStream();
		BinaryWriter bitemp = new BinaryWriter(wtltpDataTemp);

		m_LeagueTeamPlayerDataFile_Ver = 1;
		bitemp.Write(m_LeagueTeamPlayerDataFile_Ver.ToString());

		int myTeamIndex = (int)Utility.GetTeamUID(m_MyTeamData.m_teamUID);
		for (int i = 0; i < 9; ++i)
		{
			if (myTeamIndex == i)
				continue;

			bitemp.Write(m_SeasonTeamPlayerList[i].m_teamUID.ToString());
			m_SeasonTeamPlayerList[i].m_teamRecord.ClearRecord();
			for (int j = 0; j < 9; ++j)
			{
				WriteTeamPlayerDataElement(bitemp, m_SeasonTeamPlayerList[i].m_StartingBatterList[j]);
				CalcTeamRecord(m_SeasonTeamPlayerList[i].m_teamUID, m_SeasonTeamPlayerList[i].m_StartingBatterList[j]);
			}
			for (int j = 0; j < 5; ++j)
			{
				WriteTeamPlayerDataElement(bitemp, m_SeasonTeamPlayerList[i].m_StartingPitcherList[j]);
				CalcTeamRecord(m_SeasonTeamPlayerList[i].m_teamUID, m_SeasonTeamPlayerList[i].m_StartingPitcherList[j]);
			}
			for (int j = 0; j < 6; ++j)
			{
				WriteTeamPlayerDataElement(bitemp, m_SeasonTeamPlayerList[i].m_SubBatterList[j]);
				CalcTeamRecord(m_SeasonTeamPlayerList[i].m_teamUID, m_SeasonTeamPlayerList[i].m_SubBatterList[j]);
			}
			for (int j = 0; j < 6; ++j)
			{
				WriteTeamPlayerDataElement(bitemp, m_SeasonTeamPlayerList[i].m_SubPitcherList[j]);
				CalcTeamRecord(m_SeasonTeamPlayerList[i].m_teamUID, m_SeasonTeamPlayerList[i].m_SubPitcherList[j]);
			}
		}

		bitemp.Flush();
		wtltpDataTemp.Flush();
		EncryptSteam.EncryptMemStream(wtltpDataTemp, m_LeagueTeamPlayerDataFile, true);
		bitemp.Close();
		wtltpDataTemp.Close();
	}

	/// <summary>
	/// Adds each of the 35 PLAYERCARD_RECORD categories, numbered 0 to 34, of the player's total
	/// record onto the team's m_teamRecord. It only accumulates, so callers clear the team record
	/// first; for example, three batters with 2, 1 and 0 in one category leave that category at 3
	/// after their calls.
	/// </summary>
	private void CalcTeamRecord(uint teamUID, PlayerCard data)
	{
		TeamPlayerData tpData = GetLeagueTeamPlayerData(Utility.GetTeamUID(teamUID));
		for (int i = 0; i < 35; ++i)
		{
			tpData.m_teamRecord.AddTotalRecord((PLAYERCARD_RECORD)i, data.GetTotalRecordValue((PLAYERCARD_RECORD)i));
		}
	}

	/// <summary>
	/// Main roster loader from the LeagueTeamPlayerData table, mirroring WriteLeagueTeamPlayerData
	/// field for field. A missing table or a zero-length blob returns early and leaves the
	/// in-memory rosters as they were. Nothing catches parse or end-of-stream errors, so a
	/// truncated blob throws part way, after earlier teams have already been overwritten.
	/// </summary>
	public void ReadLeagueTeamPlayerData()
	{
		if (!IsExistTable("LeagueTeamPlayerData"))
		{
			return;
		}

		byte[] btData;
		ReadTableData("LeagueTeamPlayerData", out btData);

		if (btData.Length == 0) return;

		MemoryStream wtltpDataTemp = new MemoryStream();
		for (int i = 0; i < btData.Length; ++i)
			wtltpDataTemp.WriteByte(btData[i]);
		wtltpDataTemp.Seek(0, SeekOrigin.Begin);

		BinaryReader brTemp = new BinaryReader(wtltpDataTemp);

		m_LeagueTeamPlayerDataFile_Ver = uint.Parse(brTemp.ReadString());
		if (m_LeagueTeamPlayerDataFile_Ver >= 0)
		{
			int index = (int)Utility.GetTeamUID(m_MyTeamData.m_teamUID);
			for (int i = 0; i < 9; ++i)
			{
				if (index == i)
					continue;

				m_SeasonTeamPlayerList[i].m_teamUID = uint.Parse(brTemp.ReadString());
				m_SeasonTeamPlayerList[i].m_teamRecord.ClearRecord();
				for (int j = 0; j < 9; ++j)
				{
					ReadTeamPlayerDataElement(brTemp, m_SeasonTeamPlayerList[i].m_StartingBatterList[j], true);
					CalcTeamRecord(m_SeasonTeamPlayerList[i].m_teamUID, m_SeasonTeamPlayerList[i].m_StartingBatterList[j]);
				}
				for (int j = 0; j < 5; ++j)
				{
					ReadTeamPlayerDataElement(brTemp, m_SeasonTeamPlayerList[i].m_StartingPitcherList[j], true);
					CalcTeamRecord(m_SeasonTeamPlayerList[i].m_teamUID, m_SeasonTeamPlayerList[i].m_StartingPitcherList[j]);
				}
				for (int j = 0; j < 6; ++j)
				{
					ReadTeamPlayerDataElement(brTemp, m_SeasonTeamPlayerList[i].m_SubBatterList[j], true);
					CalcTeamRecord(m_SeasonTeamPlayerList[i].m_teamUID, m_SeasonTeamPlayerList[i].m_SubBatterList[j]);
				}
				for (int j = 0; j < 6; ++j)
				{
					ReadTeamPlayerDataElement(brTemp, m_SeasonTeamPlayerList[i].m_SubPitcherList[j], true);
					CalcTeamRecord(m_SeasonTeamPlayerList[i].m_teamUID, m_SeasonTeamPlayerList[i].m_SubPitcherList[j]);
				}
			}
		}
		brTemp.Close();
		wtltpDataTemp.Close();
	}

	/// <summary>
	/// File-based counterpart of ReadLeagueTeamPlayerData for m_LeagueTeamPlayerDataFile; it
	/// returns true after parsing, and false with memory untouched when no encrypted file is found.
	/// </summary>
	public bool ReadLeagueTeamPlayerDataOld()
	{
		// 암호화에 되어 있는 LeagueTeamData를 파일로 읽을 경우
		if ( EncryptSteam.FindEncryptFile(m_LeagueTeamPlayerDataFile) )
		{
			MemoryStream wtltpDataTemp = EncryptSteam.Decrypt2MemStream(m_LeagueTeamPlayerDataFile);
			wtltpDataTemp.Seek(0, SeekOrigin.Begin);
			BinaryReader brTemp = new BinaryReader(wtltpDataTemp);

			m_LeagueTeamPlayerDataFile_Ver = uint.Parse(brTemp.ReadString());
			if (m_LeagueTeamPlayerDataFile_Ver >= 0)
			{
				int index = (int)Utility.GetTeamUID(m_MyTeamData.m_teamUID);
				for (int i = 0; i < 9; ++i)
				{
					if (index == i)
						continue;

					m_SeasonTeamPlayerList[i].m_teamUID = uint.Parse(brTemp.ReadString());
					m_SeasonTeamPlayerList[i].m_teamRecord.ClearRecord();
					for (int j = 0; j < 9; ++j)
					{
						ReadTeamPlayerDataElement(brTemp, m_SeasonTeamPlayerList[i].m_StartingBatterList[j], true);
						CalcTeamRecord(m_SeasonTeamPlayerList[i].m_teamUID, m_SeasonTeamPlayerList[i].m_StartingBatterList[j]);
					}
					for (int j = 0; j < 5; ++j)
					{
						ReadTeamPlayerDataElement(brTemp, m_SeasonTeamPlayerList[i].m_StartingPitcherList[j], true);
						CalcTeamRecord(m_SeasonTeamPlayerList[i].m_teamUID, m_SeasonTeamPlayerList[i].m_StartingPitcherList[j]);
					}
					for (int j = 0; j < 6; ++j)
					{
						ReadTeamPlayerDataElement(brTemp, m_SeasonTeamPlayerList[i].m_SubBatterList[j], true);
						CalcTeamRecord(m_SeasonTeamPlayerList[i].m_teamUID, m_SeasonTeamPlayerList[i].m_SubBatterList[j]);
					}
					for (int j = 0; j < 6; ++j)
					{
						ReadTeamPlayerDataElement(brTemp, m_SeasonTeamPlayerList[i].m_SubPitcherList[j], true);
						CalcTeamRecord(m_SeasonTeamPlayerList[i].m_teamUID, m_SeasonTeamPlayerList[i].m_SubPitcherList[j]);
					}
				}
			}
			brTemp.Close();
			wtltpDataTemp.Close();
			return true;
		}

		return false;
	}

	/// <summary>
	/// Has each player of the other teams recompute the point value on both its total and its month
	/// record, using the batter formula for batter lists and the pitcher formula for pitcher lists;
	/// the today record is not recalculated here.
	/// </summary>
	public void CalcLeagueTeamPlayerGongPoint()
	{
		int myTeamIndex = (int)Utility.GetTeamUID(m_MyTeamData.m_teamUID);
		for (int i = 0; i < 9; ++i)
		{
			if (myTeamIndex == i) continue;

			for (int j = 0; j < 9; ++j)
			{
				m_SeasonTeamPlayerList[i].m_StartingBatterList[j].GetTotalRecord().CalcBatterGongPoint();
				m_SeasonTeamPlayerList[i].m_StartingBatterList[j].GetMonthRecord().CalcBatterGongPoint();
			}
			for (int j = 0; j < 5; ++j)
			{
				m_SeasonTeamPlayerList[i].m_StartingPitcherList[j].GetTotalRecord().CalcPitcherGongPoint();
				m_SeasonTeamPlayerList[i].m_StartingPitcherList[j].GetMonthRecord().CalcPitcherGongPoint();
			}
			for (int j = 0; j < 6; ++j)
			{
				m_SeasonTeamPlayerList[i].m_SubBatterList[j].GetTotalRecord().CalcBatterGongPoint();
				m_SeasonTeamPlayerList[i].m_SubBatterList[j].GetMonthRecord().CalcBatterGongPoint();
			}
			for (int j = 0; j < 6; ++j)
			{
				m_SeasonTeamPlayerList[i].m_SubPitcherList[j].GetTotalRecord().CalcPitcherGongPoint();
				m_SeasonTeamPlayerList[i].m_SubPitcherList[j].GetMonthRecord().CalcPitcherGongPoint();
			}
		}
	}

	/// <summary>
	/// Writes m_version as text, then a UInt16 byte count and the raw UTF-16 little-endian bytes of
	/// m_RalratiaID, and encrypts the result into m_VersionFile. Encoding.Unicode gives two bytes
	/// per char, so a 5-char ID writes a count of 10 followed by 10 bytes, which ReadVersion reads
	/// back by that count.
	/// </summary>
	public void WriteVersion()
	{
		MemoryStream wvDataTemp = new MemoryStream();
		BinaryWriter bitemp = new BinaryWriter(wvDataTemp);
		bitemp.Write(m_version.ToString());
		bitemp.Write((System.UInt16)(m_RalratiaID.Length * 2));

		byte[] strBytes = new byte[m_RalratiaID.Length * 2];
		System.Text.Encoding.Unicode.GetBytes(m_RalratiaID, 0, m_RalratiaID.Length, strBytes, 0);
		bitemp.Write(strBytes, 0, strBytes.Length);

		bitemp.Flush();
		wvDataTemp.Flush();
		EncryptSteam.EncryptMemStream(wvDataTemp, m_VersionFile, true);
		bitemp.Close();
		wvDataTemp.Close();
	}

	/// <summary>
	/// Reverses WriteVersion: version text, byte count, then that many bytes decoded as UTF-16.
	/// Returns false with no changes when no encrypted version file is found.
	/// </summary>
	public bool ReadVersion()
	{
		if ( EncryptSteam.FindEncryptFile(m_VersionFile) )
		{
			MemoryStream wvDataTemp = EncryptSteam.Decrypt2MemStream(m_VersionFile); 
			wvDataTemp.Seek(0, SeekOrigin.Begin);
			BinaryReader brTemp = new BinaryReader(wvDataTemp);

			m_version = int.Parse(brTemp.ReadString());
			System.UInt16 uiStrLength = brTemp.ReadUInt16();
			// A zero length keeps the m_RalratiaID already held in memory.
			if (uiStrLength > 0)
			{
				System.Text.Encoding unicrodeStr = System.Text.Encoding.Unicode;
				m_RalratiaID = unicrodeStr.GetString(brTemp.ReadBytes(uiStrLength), 0, uiStrLength);
			}

			brTemp.Close();
			wvDataTemp.Close();
			return true;
		}

		return false;
	}

	/// <summary>
	/// Stores the own-team fields as text, in the order ReadMyTeamData expects, into the MyTeamData
	/// table. The reader takes the second, third and fourth fields only at versions 1 or more, 2 or
	/// more and 3 or more, so m_MyTeamDataFile_Ver needs to be at least 3 for the whole record to
	/// be read back. Exceptions are logged and not rethrown.
	/// </summary>
	public void WriteMyTeamData()
	{
		try
		{
			MemoryStream wmtDataTemp = new MemoryStream();
			BinaryWriter bitemp = new BinaryWriter(wmtDataTemp);

			bitemp.Write(m_MyTeamDataFile_Ver.ToString());
			bitemp.Write(m_MyTeamData.m_teamUID.ToString());
			bitemp.Write(m_MyTeamData.m_ExerciseGameCount.ToString());
			bitemp.Write(m_MyTeamData.m_usBattleModeLastSeason.ToString());
			bitemp.Write(m_MyTeamData.m_sServerTeamRate.ToString());	// 서버 예상 승률 팀이 멤버 변수에 저장
			 
			bitemp.Flush();
			wmtDataTemp.Flush();

			// 팀정보 테이블이 있는지 체크하고 데이터 입력 여부 결정하자.
			if(!IsExistTable("MyTeamData"))
			{
				InsertTableData("MyTeamData", "data", wmtDataTemp.ToArray());
			}
			else
			{
				UpdateTable("MyTeamData", "data", wmtDataTemp.ToArray(), 1);
			}
			
			bitemp.Close();
			wmtDataTemp.Close();
		}
		catch (System.Exception e)
		{
			GlobalData.GetLevelManager().LogFile(e.ToString());
		}
	}

	/// <summary>
	/// Writes only the first four of those fields, without m_sServerTeamRate, and encrypts them
	/// into m_MyTeamDataFile.
	/// </summary>
	public void WriteMyTeamDataOld()
	{
		MemoryStream wmtDataTemp = new MemoryStream();
		BinaryWriter bitemp = new BinaryWriter(wmtDataTemp);

		bitemp.Write(m_MyTeamDataFile_Ver.ToString());
		bitemp.Write(m_MyTeamData.m_teamUID.ToString());
		bitemp.Write(m_MyTeamData.m_ExerciseGameCount.ToString());
		bitemp.Write(m_MyTeamData.m_usBattleModeLastSeason.ToString());
		bitemp.Flush();
		wmtDataTemp.Flush();
		EncryptSteam.EncryptMemStream(wmtDataTemp, m_MyTeamDataFile, true);
		bitemp.Close();
		wmtDataTemp.Close();
	}

	/// <summary>
	/// Loads the own team from the MyTeamData table, gated by the stored version: each field is
	/// read only when the version reaches its threshold, so older records leave the later fields at
	/// their in-memory values. For example, a record with version 2 sets the team UID, exercise
	/// count and battle mode season, and keeps m_sServerTeamRate unchanged. This sets
	/// m_MyTeamData.m_teamUID, which the roster loaders use to pick the skipped slot, so it has to
	/// run before them for the skipped slot to match the saved data.
	/// </summary>
	public void ReadMyTeamData()
	{
		if (!IsExistTable("MyTeamData"))
		{
			return;
		}

		byte[] btData;
		ReadTableData("MyTeamData", out btData);		

		if (btData.Length == 0) return;

		MemoryStream wmtDataTemp = new MemoryStream();
		for (int i = 0; i < btData.Length; ++i)
			wmtDataTemp.WriteByte(btData[i]);
		wmtDataTemp.Seek(0, SeekOrigin.Begin);

		BinaryReader brTemp = new BinaryReader(wmtDataTemp);


		uint ver = uint.Parse(brTemp.ReadString());
		if ( ver >= 0 )
		{
			m_MyTeamData.m_teamUID = uint.Parse(brTemp.ReadString());
		}
		if ( ver >= 1 )
		{
			m_MyTeamData.m_ExerciseGameCount = uint.Parse(brTemp.ReadString());
		}
		if ( ver >= 2 )
		{
			m_MyTeamData.m_usBattleModeLastSeason = ushort.Parse(brTemp.ReadString());
		}
		if ( ver >= 3 )
		{
			m_MyTeamData.m_sServerTeamRate = short.Parse(brTemp.ReadString());	// 서버 예상 승률 팀이 멤버 변수에 저장
		}
		brTemp.Close();
		wmtDataTemp.Close();
	}
}
