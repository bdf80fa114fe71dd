/*
 * Saves and restores an in-progress exhibition game, an in-progress league game, the game settings
 * and a few local play flags, each as a sequence of strings written with BinaryWriter and parsed
 * back with the matching Parse call. Game states and local flags are stored as byte blobs in the
 * tables "OnGameData", "OnLeagueGameData" and "LocalGameData" through IsExistTable, UpdateTable,
 * InsertTableData and ReadTableData, while settings and the *Old variants use EncryptSteam files.
 * Every record starts with a version string, and readers test that version before each optional
 * field, so a writer and its reader must keep exactly the same field order. The game-state readers
 * share m_OnGameDataFile_Ver, which ReadOnGameDataElement consults, so the version must be read
 * into it before the element is parsed. The delete methods clear the stored row, reset the
 * simulation manager and rewrite the local flags so the matching "playing" flag is false.
 */
using UnityEngine;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Diagnostics;  //  Debug을 사용하기 위해서. Windows에서 만 작동된다.

public partial class GameDataStorage
{
	/// <summary>
	/// Rebuilds a game state from the stream position just after the version string; fields are
	/// positional strings, so one missing or malformed value throws (FormatException or end of
	/// stream) and no caller in this class catches it on the read side. leagueMode selects where
	/// non-user team players are looked up and which team index may be the user's team.
	/// </summary>
	void ReadOnGameDataElement( BinaryReader reader, AISimulationManager data, bool leagueMode )
	{
		data.m_Type = (eGAME_PLAY_TYPE)Enum.Parse ( typeof (eGAME_PLAY_TYPE), reader.ReadString() );
		data.m_TextBroadCast		= bool.Parse(reader.ReadString());
		data.m_ChancePlayCancel		= bool.Parse(reader.ReadString());
		// Version 2 added m_IsGameStart; for older records the field is not read and keeps
		// whatever value the manager held before the call.
		if ( 2 <= m_OnGameDataFile_Ver )
		{
			data.m_IsGameStart			= bool.Parse(reader.ReadString());
		}
        data.m_IsGameOn = bool.Parse(reader.ReadString());
        // When the game is not on, nothing else is read, so every later field stays as it was
        // before the call (freshly initialised in ReadOnGameData and ReadOnLeagueGameData, which
        // call Init first).
        if (true == data.m_IsGameOn)
        {
            data.m_homeTeamLineUp = bool.Parse(reader.ReadString());
            data.m_awayTeamLineUp = bool.Parse(reader.ReadString());
            data.m_IsMyHomeGround = bool.Parse(reader.ReadString());
            data.m_Ground = uint.Parse(reader.ReadString());
            data.m_PlayCount = int.Parse(reader.ReadString());
            data.m_Inning = int.Parse(reader.ReadString());
            data.m_OutCount = int.Parse(reader.ReadString());
            data.m_StrikeCount = int.Parse(reader.ReadString());
            data.m_BallCount = int.Parse(reader.ReadString());
            data.m_InningType = (INNING_TYPE)Enum.Parse(typeof(INNING_TYPE), reader.ReadString());
            // Version 3 added the team buff block: one inning value, then a type and value pair
            // for each element of m_TeamBuff, so the read count follows m_TeamBuff.Length at read
            // time and must equal the length used when the record was written.
            if (3 <= m_OnGameDataFile_Ver)
            {
                data.m_TeamBuffInning = int.Parse(reader.ReadString());
                for (int i = 0; i < data.m_TeamBuff.Length; ++i)
                {
                    data.m_TeamBuff[i].m_type = int.Parse(reader.ReadString());
                    data.m_TeamBuff[i].m_value = int.Parse(reader.ReadString());
                }
            }
            data.m_winPitcher.m_PlayerUID = UInt32.Parse(reader.ReadString());
            data.m_winPitcher.m_TeamUID = UInt32.Parse(reader.ReadString());
            data.m_losePitcher.m_PlayerUID = UInt32.Parse(reader.ReadString());
            data.m_losePitcher.m_TeamUID = UInt32.Parse(reader.ReadString());
            data.m_winningHitBatter.m_PlayerUID = UInt32.Parse(reader.ReadString());
            data.m_winningHitBatter.m_TeamUID = UInt32.Parse(reader.ReadString());
            // The rotation values go into the GlobalData statics rather than into data, so reading
            // a record also changes global state shared by both home and away.
            if (1 <= m_OnGameDataFile_Ver)
            {
                GlobalData.g_HomeRotation = uint.Parse(reader.ReadString());
                GlobalData.g_AwayRotation = uint.Parse(reader.ReadString());
            }

            // Variable-length list: a count followed by that many UID pairs, appended with Add, so
            // the list only reflects the record if it was empty before the call.
            int holdpitcherCount = int.Parse(reader.ReadString());
            for (int i = 0; i < holdpitcherCount; ++i)
            {
                SimulPlayerInfo pitcher = new SimulPlayerInfo();
                pitcher.m_PlayerUID = UInt32.Parse(reader.ReadString());
                pitcher.m_TeamUID = UInt32.Parse(reader.ReadString());
                data.m_holdPitcher.Add(pitcher);
            }

            // Runner and on-base pitcher UIDs for the three bases are read up front and resolved
            // to player objects later, as each team's players are read and their basePlayerUID is
            // compared; a UID that matches no player leaves that base slot unchanged.
            UInt32[] baseRunnerPlayerUIDs = new UInt32[3];
            UInt32[] basePitcherPlayerUIDs = new UInt32[3];
            UInt32 basePlayerUID = 0;
            UInt32 cardId = 0;
            int n = 0;
            for (int i = 0; i < 3; ++i)
            {
                baseRunnerPlayerUIDs[i] = UInt32.Parse(reader.ReadString());
                basePitcherPlayerUIDs[i] = UInt32.Parse(reader.ReadString());
            }

            // Two teams, index 0 and 1, each laid out as UID, 12 inning scores, score, hit and
            // walk counts, current lineup index, starting pitcher UID, then 9 lineup batters, 6
            // bench batters, the current pitcher and 6 bullpen pitchers.
            for (int m = 0; m < 2; ++m)
            {
                data.m_Team[m].m_UID = UInt32.Parse(reader.ReadString());
                for (int i = 0; i < 12; ++i)
                {
                    data.m_Team[m].m_InningScore[i] = int.Parse(reader.ReadString());
                }
                data.m_Team[m].m_Score = int.Parse(reader.ReadString());
                data.m_Team[m].m_HCount = int.Parse(reader.ReadString());
                data.m_Team[m].m_BBCount = int.Parse(reader.ReadString());
                data.m_Team[m].m_CurrBatterLineUp = int.Parse(reader.ReadString());
                data.m_Team[m].m_StartPitcher = UInt32.Parse(reader.ReadString());

                // League mode finds the team's players by team UID and treats either index as the
                // user's team when its UID equals m_MyTeamData.m_teamUID; otherwise players come
                // from GetTeamPlayerData by index and only index 1 can be the user's team.
                TeamPlayerData teamData = null;
                PlayerCard pCard = null;
                bool bMyTeam = false;
                if (true == leagueMode)
                {
                    teamData = GetLeagueTeamPlayerData(Utility.GetTeamUID(data.m_Team[m].m_UID));
                    if (data.m_Team[m].m_UID == m_MyTeamData.m_teamUID)
                        bMyTeam = true;
                }
                else
                {
                    teamData = GetTeamPlayerData(m);
                    if (1 == m && data.m_Team[m].m_UID == m_MyTeamData.m_teamUID)
                        bMyTeam = true;
                }
                // The user's team resolves each player by cardId through the user's card manager,
                // the other team by basePlayerUID through teamData; both branches consume the same
                // fields in the same order, so the record layout does not depend on which team is
                // the user's.
                if (true == bMyTeam)
                {
                    // Each lineup batter is cardId, player UID, defensive position and 35
                    // today-record values; lineup batters get DefenseSetting after their position
                    // is set, bench batters do not.
                    for (int i = 0; i < 9; ++i)
                    {
                        cardId = UInt32.Parse(reader.ReadString());
                        basePlayerUID = UInt32.Parse(reader.ReadString());
                        // The out index n is not used after the lookup.
                        pCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, cardId, out n);
                        AISimulationTeam.PlayerSetting(pCard, data.m_Team[m].m_BatterLineup[i], true);
                        data.m_Team[m].m_BatterLineup[i].GetPlayerCardInfo().SetCurrGameDefensePosition(int.Parse(reader.ReadString()));
                        AISimulationTeam.DefenseSetting(data.m_Team[m].m_BatterLineup[i]);
                        // Record values are stored by index, cast to PLAYERCARD_RECORD 0 through
                        // 34, so the order matches the enum order and 35 values are always
                        // consumed.
                        for (int j = 0; j < 35; ++j)
                        {
                            data.m_Team[m].m_BatterLineup[i].GetPlayerCardInfo().SetTodayRecordValue((PLAYERCARD_RECORD)j, int.Parse(reader.ReadString()));
                        }
                        // A batter whose UID matches a stored base runner UID becomes that base's
                        // runner object; more than one base can match the same player.
                        for (int j = 0; j < 3; ++j)
                        {
                            if (baseRunnerPlayerUIDs[j] == basePlayerUID)
                                data.m_BaseRunner[j].m_Runner = data.m_Team[m].m_BatterLineup[i];
                        }
                        // Each player's card ID is passed to CheckDuplicate right after that
                        // player is set up.
                        data.m_Team[m].CheckDuplicate(pCard.GetCardID());
                    }
                    // Bench batters use the same field layout as lineup batters, with false passed
                    // to PlayerSetting.
                    for (int i = 0; i < 6; ++i)
                    {
                        cardId = UInt32.Parse(reader.ReadString());
                        basePlayerUID = UInt32.Parse(reader.ReadString());
                        pCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, cardId, out n);
                        AISimulationTeam.PlayerSetting(pCard, data.m_Team[m].m_BatterSub[i], false);
                        data.m_Team[m].m_BatterSub[i].GetPlayerCardInfo().SetCurrGameDefensePosition(int.Parse(reader.ReadString()));
                        for (int j = 0; j < 35; ++j)
                        {
                            data.m_Team[m].m_BatterSub[i].GetPlayerCardInfo().SetTodayRecordValue((PLAYERCARD_RECORD)j, int.Parse(reader.ReadString()));
                        }
                        for (int j = 0; j < 3; ++j)
                        {
                            if (baseRunnerPlayerUIDs[j] == basePlayerUID)
                                data.m_BaseRunner[j].m_Runner = data.m_Team[m].m_BatterSub[i];
                        }
                        data.m_Team[m].CheckDuplicate(pCard.GetCardID());
                    }
                    // The current pitcher has no position field in the record; position 1 is
                    // always applied, followed by relief slot, hold-condition out count and 35
                    // record values.
                    cardId = UInt32.Parse(reader.ReadString());
                    basePlayerUID = UInt32.Parse(reader.ReadString());
                    pCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, cardId, out n);
                    AISimulationTeam.PlayerSetting(pCard, data.m_Team[m].m_Pitcher, true);
                    data.m_Team[m].m_Pitcher.GetPlayerCardInfo().SetCurrGameDefensePosition(1);
                    AISimulationTeam.DefenseSetting(data.m_Team[m].m_Pitcher);
                    data.m_Team[m].m_Pitcher.m_ReliefSlot = (BPLAYER_RP_SLOT)Enum.Parse(typeof(BPLAYER_RP_SLOT), reader.ReadString());
                    data.m_Team[m].m_Pitcher.m_HoldConditionOutCount = int.Parse(reader.ReadString());
                    // The pitcher slot is derived: starter when this pitcher's UID equals
                    // m_StartPitcher, otherwise closer when the relief slot is eBRPS_CLOSER,
                    // otherwise reliever. Example: with m_StartPitcher 1001, pitcher 1001 becomes
                    // eBPP_SPITCHER, and pitcher 1002 with eBRPS_CLOSER becomes eBPP_CPITCHER.
                    if (data.m_Team[m].m_StartPitcher == basePlayerUID)
                    {
                        data.m_Team[m].m_Pitcher.GetPlayerCardInfo().SetPitcherSlot(BPLAYER_SUB_POSITION.eBPP_SPITCHER);
                    }
                    else
                    {
                        if (data.m_Team[m].m_Pitcher.m_ReliefSlot == BPLAYER_RP_SLOT.eBRPS_CLOSER)
                            data.m_Team[m].m_Pitcher.GetPlayerCardInfo().SetPitcherSlot(BPLAYER_SUB_POSITION.eBPP_CPITCHER);
                        else
                            data.m_Team[m].m_Pitcher.GetPlayerCardInfo().SetPitcherSlot(BPLAYER_SUB_POSITION.eBPP_RPITCHER);
                    }
                    for (int i = 0; i < 35; ++i)
                    {
                        data.m_Team[m].m_Pitcher.GetPlayerCardInfo().SetTodayRecordValue((PLAYERCARD_RECORD)i, int.Parse(reader.ReadString()));
                    }
                    // The pitcher is matched against the on-base pitcher UIDs, not the runner
                    // UIDs, to set m_OnBasePitcher for each base.
                    for (int i = 0; i < 3; ++i)
                    {
                        if (basePitcherPlayerUIDs[i] == basePlayerUID)
                            data.m_BaseRunner[i].m_OnBasePitcher = data.m_Team[m].m_Pitcher;
                    }
                    data.m_Team[m].CheckDuplicate(pCard.GetCardID());
                    // Bullpen pitchers are never compared with m_StartPitcher, so they always end
                    // up as closer or reliever according to their relief slot.
                    for (int i = 0; i < 6; ++i)
                    {
                        cardId = UInt32.Parse(reader.ReadString());
                        basePlayerUID = UInt32.Parse(reader.ReadString());
                        pCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, cardId, out n);
                        AISimulationTeam.PlayerSetting(pCard, data.m_Team[m].m_PitcherSub[i], false);
                        data.m_Team[m].m_PitcherSub[i].m_ReliefSlot = (BPLAYER_RP_SLOT)Enum.Parse(typeof(BPLAYER_RP_SLOT), reader.ReadString());
                        data.m_Team[m].m_PitcherSub[i].m_HoldConditionOutCount = int.Parse(reader.ReadString());
                        if (data.m_Team[m].m_PitcherSub[i].m_ReliefSlot == BPLAYER_RP_SLOT.eBRPS_CLOSER)
                            data.m_Team[m].m_PitcherSub[i].GetPlayerCardInfo().SetPitcherSlot(BPLAYER_SUB_POSITION.eBPP_CPITCHER);
                        else
                            data.m_Team[m].m_PitcherSub[i].GetPlayerCardInfo().SetPitcherSlot(BPLAYER_SUB_POSITION.eBPP_RPITCHER);
                        for (int j = 0; j < 35; ++j)
                        {
                            data.m_Team[m].m_PitcherSub[i].GetPlayerCardInfo().SetTodayRecordValue((PLAYERCARD_RECORD)j, int.Parse(reader.ReadString()));
                        }
                        for (int j = 0; j < 3; ++j)
                        {
                            if (basePitcherPlayerUIDs[j] == basePlayerUID)
                                data.m_BaseRunner[j].m_OnBasePitcher = data.m_Team[m].m_PitcherSub[i];
                        }
                        data.m_Team[m].CheckDuplicate(pCard.GetCardID());
                    }
                }
                else
                {
                    // Mirrors the user's-team branch field for field; players are found by
                    // basePlayerUID in teamData, and the cardId string is still consumed to keep
                    // the stream aligned.
                    for (int i = 0; i < 9; ++i)
                    {
                        cardId = UInt32.Parse(reader.ReadString());
                        basePlayerUID = UInt32.Parse(reader.ReadString());
                        pCard = teamData.GetPlayerData(basePlayerUID);
                        AISimulationTeam.PlayerSetting(pCard, data.m_Team[m].m_BatterLineup[i], true);
                        data.m_Team[m].m_BatterLineup[i].GetPlayerCardInfo().SetCurrGameDefensePosition(int.Parse(reader.ReadString()));
                        AISimulationTeam.DefenseSetting(data.m_Team[m].m_BatterLineup[i]);
                        for (int j = 0; j < 35; ++j)
                        {
                            data.m_Team[m].m_BatterLineup[i].GetPlayerCardInfo().SetTodayRecordValue((PLAYERCARD_RECORD)j, int.Parse(reader.ReadString()));
                        }
                        for (int j = 0; j < 3; ++j)
                        {
                            if (baseRunnerPlayerUIDs[j] == basePlayerUID)
                                data.m_BaseRunner[j].m_Runner = data.m_Team[m].m_BatterLineup[i];
                        }
                        data.m_Team[m].CheckDuplicate(pCard.GetCardID());
                    }
                    for (int i = 0; i < 6; ++i)
                    {
                        cardId = UInt32.Parse(reader.ReadString());
                        basePlayerUID = UInt32.Parse(reader.ReadString());
                        pCard = teamData.GetPlayerData(basePlayerUID);
                        AISimulationTeam.PlayerSetting(pCard, data.m_Team[m].m_BatterSub[i], false);
                        data.m_Team[m].m_BatterSub[i].GetPlayerCardInfo().SetCurrGameDefensePosition(int.Parse(reader.ReadString()));
                        for (int j = 0; j < 35; ++j)
                        {
                            data.m_Team[m].m_BatterSub[i].GetPlayerCardInfo().SetTodayRecordValue((PLAYERCARD_RECORD)j, int.Parse(reader.ReadString()));
                        }
                        for (int j = 0; j < 3; ++j)
                        {
                            if (baseRunnerPlayerUIDs[j] == basePlayerUID)
                                data.m_BaseRunner[j].m_Runner = data.m_Team[m].m_BatterSub[i];
                        }
                        data.m_Team[m].CheckDuplicate(pCard.GetCardID());
                    }
                    cardId = UInt32.Parse(reader.ReadString());
                    basePlayerUID = UInt32.Parse(reader.ReadString());
                    pCard = teamData.GetPlayerData(basePlayerUID);
                    AISimulationTeam.PlayerSetting(pCard, data.m_Team[m].m_Pitcher, true);
                    data.m_Team[m].m_Pitcher.GetPlayerCardInfo().SetCurrGameDefensePosition(1);
                    AISimulationTeam.DefenseSetting(data.m_Team[m].m_Pitcher);
                    data.m_Team[m].m_Pitcher.m_ReliefSlot = (BPLAYER_RP_SLOT)Enum.Parse(typeof(BPLAYER_RP_SLOT), reader.ReadString());
                    data.m_Team[m].m_Pitcher.m_HoldConditionOutCount = int.Parse(reader.ReadString());
                    if (data.m_Team[m].m_StartPitcher == basePlayerUID)
                    {
                        data.m_Team[m].m_Pitcher.GetPlayerCardInfo().SetPitcherSlot(BPLAYER_SUB_POSITION.eBPP_SPITCHER);
                    }
                    else
                    {
                        if (data.m_Team[m].m_Pitcher.m_ReliefSlot == BPLAYER_RP_SLOT.eBRPS_CLOSER)
                            data.m_Team[m].m_Pitcher.GetPlayerCardInfo().SetPitcherSlot(BPLAYER_SUB_POSITION.eBPP_CPITCHER);
                        else
                            data.m_Team[m].m_Pitcher.GetPlayerCardInfo().SetPitcherSlot(BPLAYER_SUB_POSITION.eBPP_RPITCHER);
                    }
                    for (int i = 0; i < 35; ++i)
                    {
                        data.m_Team[m].m_Pitcher.GetPlayerCardInfo().SetTodayRecordValue((PLAYERCARD_RECORD)i, int.Parse(reader.ReadString()));
                    }
                    for (int i = 0; i < 3; ++i)
                    {
                        if (basePitcherPlayerUIDs[i] == basePlayerUID)
                            data.m_BaseRunner[i].m_OnBasePitcher = data.m_Team[m].m_Pitcher;
                    }
                    data.m_Team[m].CheckDuplicate(pCard.GetCardID());
                    for (int i = 0; i < 6; ++i)
                    {
                        cardId = UInt32.Parse(reader.ReadString());
                        basePlayerUID = UInt32.Parse(reader.ReadString());
                        pCard = teamData.GetPlayerData(basePlayerUID);
                        AISimulationTeam.PlayerSetting(pCard, data.m_Team[m].m_PitcherSub[i], false);
                        data.m_Team[m].m_PitcherSub[i].m_ReliefSlot = (BPLAYER_RP_SLOT)Enum.Parse(typeof(BPLAYER_RP_SLOT), reader.ReadString());
                        data.m_Team[m].m_PitcherSub[i].m_HoldConditionOutCount = int.Parse(reader.ReadString());
                        if (data.m_Team[m].m_PitcherSub[i].m_ReliefSlot == BPLAYER_RP_SLOT.eBRPS_CLOSER)
                            data.m_Team[m].m_PitcherSub[i].GetPlayerCardInfo().SetPitcherSlot(BPLAYER_SUB_POSITION.eBPP_CPITCHER);
                        else
                            data.m_Team[m].m_PitcherSub[i].GetPlayerCardInfo().SetPitcherSlot(BPLAYER_SUB_POSITION.eBPP_RPITCHER);
                        for (int j = 0; j < 35; ++j)
                        {
                            data.m_Team[m].m_PitcherSub[i].GetPlayerCardInfo().SetTodayRecordValue((PLAYERCARD_RECORD)j, int.Parse(reader.ReadString()));
                        }
                        for (int j = 0; j < 3; ++j)
                        {
                            if (basePitcherPlayerUIDs[j] == basePlayerUID)
                                data.m_BaseRunner[j].m_OnBasePitcher = data.m_Team[m].m_PitcherSub[i];
                        }
                        data.m_Team[m].CheckDuplicate(pCard.GetCardID());
                    }
                }
            }
        }
    }

	/// <summary>
	/// Serialises m_AISimulationManager as version string plus element data into memory, then
	/// updates row 1 of "OnGameData" if the table exists or inserts otherwise. Any exception is
	/// logged through LogFile and not rethrown, so callers cannot tell whether the save happened.
	/// </summary>
	public void WriteOnGameData()
	{
        try
        {
            MemoryStream fs = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(fs);

            // Sets the shared version field as a side effect, so after a save the in-memory
            // version is 3 even if the last read was older.
            m_OnGameDataFile_Ver = 3;
            writer.Write(m_OnGameDataFile_Ver.ToString());
            WriteOnGameDataElement(writer, m_AISimulationManager);

            writer.Flush();
            fs.Flush();

            // Row 1 is the same row that ReadTableData reads back and DeleteStatements removes in
            // DeleteOnGameData.
            if (true == IsExistTable("OnGameData") )
            {
                UpdateTable("OnGameData", "data", fs.ToArray(), 1);
            }
            else
            {
                InsertTableData("OnGameData", "data", fs.ToArray());
            }
            writer.Close();
            fs.Close();
        }
        catch (System.Exception e)
        {
            GlobalData.GetLevelManager().LogFile(e.ToString());
        }

	}

    /// <summary>
    /// Same payload as WriteOnGameData, but written to the encrypted file m_OnGameDataFile instead
    /// of the table, with no exception handling.
    /// </summary>
    public void WriteOnGameDataOld()
    {
        MemoryStream fs = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(fs);

        m_OnGameDataFile_Ver = 3;
        writer.Write(m_OnGameDataFile_Ver.ToString());
        WriteOnGameDataElement(writer, m_AISimulationManager);

        writer.Flush();
        fs.Flush();
        EncryptSteam.EncryptMemStream(fs, m_OnGameDataFile, true);
        writer.Close();
        fs.Close();
    }

	/// <summary>
	/// Loads the saved exhibition game; returns without touching the manager when the table is
	/// missing or its blob is empty. The bytes are copied into a fresh MemoryStream and rewound
	/// before parsing.
	/// </summary>
	public void ReadOnGameData()
	{
        if (false == IsExistTable("OnGameData"))
        {
            return;
        }        
        byte[] data;
        ReadTableData("OnGameData", out data);
        if (data.Length == 0)
            return;

        MemoryStream fs = new MemoryStream();
        for (int i = 0; i < data.Length; ++i)
            fs.WriteByte(data[i]);
        fs.Seek(0, SeekOrigin.Begin);

        BinaryReader reader = new BinaryReader(fs);


        // The version has to be stored before ReadOnGameDataElement runs, because that method
        // reads m_OnGameDataFile_Ver to decide which optional fields are present.
        m_OnGameDataFile_Ver = UInt32.Parse(reader.ReadString()); 
        // Init runs before parsing so fields skipped by version or by m_IsGameOn being false, and
        // the appended hold-pitcher list, start from initial values.
        m_AISimulationManager.Init();
        ReadOnGameDataElement(reader, m_AISimulationManager, false);
        reader.Close();
        fs.Close();
    }

    /// <summary>
    /// Reads the encrypted-file format into m_AISimulationManager; unlike ReadOnGameData it does
    /// not call Init first, so skipped fields and the hold-pitcher list keep their previous
    /// contents.
    /// </summary>
    public void ReadOnGameDataOld()
    {
        if (EncryptSteam.FindEncryptFile(m_OnGameDataFile))
        {
            MemoryStream fs = EncryptSteam.Decrypt2MemStream(m_OnGameDataFile);
            fs.Seek(0, SeekOrigin.Begin);
            BinaryReader reader = new BinaryReader(fs);

            m_OnGameDataFile_Ver = UInt32.Parse(reader.ReadString()); 
            if ( 0 <= m_OnGameDataFile_Ver )
            {
                ReadOnGameDataElement(reader, m_AISimulationManager, false);
            }

            reader.Close();
            fs.Close();
        }

    }

    /// <summary>
    /// Removes the stored row, resets the manager in memory and persists the exercise-game flag as
    /// false, so a later ReadOnGameData finds nothing and the local flags agree.
    /// </summary>
    public void DeleteOnGameData()
    {
        if (true == IsExistTable("OnGameData"))
        {
            DeleteStatements("OnGameData", 1);
        }
        m_AISimulationManager.Init();

		m_LocalGameData.m_IsExerciseGamePlaing	= false;
		WriteLocalGameData ();
	}

    /// <summary>
    /// League counterpart of WriteOnGameData: same layout from m_AILeagueSimulationManager into row
    /// 1 of "OnLeagueGameData", sharing the same version field, with exceptions logged and
    /// swallowed.
    /// </summary>
    public void WriteOnLeagueGameData()
    {
        try
        {
            MemoryStream fs = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(fs);

            m_OnGameDataFile_Ver = 3;
            writer.Write(m_OnGameDataFile_Ver.ToString());
            WriteOnGameDataElement(writer, m_AILeagueSimulationManager);

            writer.Flush();
            fs.Flush();

            if (true == IsExistTable("OnLeagueGameData") )
            {
                UpdateTable("OnLeagueGameData", "data", fs.ToArray(), 1);
            }
            else
            {
                InsertTableData("OnLeagueGameData", "data", fs.ToArray());
            }
            writer.Close();
            fs.Close();
        }
        catch (System.Exception e)
        {
            GlobalData.GetLevelManager().LogFile(e.ToString());
        }

	}

    /// <summary>
    /// Encrypted-file variant of WriteOnLeagueGameData, written to m_OnLeagueGameDataFile without
    /// exception handling.
    /// </summary>
    public void WriteOnLeagueGameDataOld()
    {
        MemoryStream fs = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(fs);

        m_OnGameDataFile_Ver = 3;
        writer.Write(m_OnGameDataFile_Ver.ToString());
        WriteOnGameDataElement(writer, m_AILeagueSimulationManager);

        writer.Flush();
        fs.Flush();
        EncryptSteam.EncryptMemStream(fs, m_OnLeagueGameDataFile, true);
        writer.Close();
        fs.Close();
    }


    /// <summary>
    /// Decrypts the league file into a memory stream when it exists and closes it straight away
    /// without parsing any field.
    /// </summary>
    public void CheckOnLeagueGameData()
    {
        if (EncryptSteam.FindEncryptFile(m_OnLeagueGameDataFile))
        {
            MemoryStream fs = EncryptSteam.Decrypt2MemStream(m_OnLeagueGameDataFile);
            fs.Close();
        }
    }

    /// <summary>
    /// League counterpart of ReadOnGameData; passing true makes player lookups go through the
    /// league team data by team UID.
    /// </summary>
    public void ReadOnLeagueGameData()
	{

        if (false == IsExistTable("OnLeagueGameData"))
        {
            return;
        }        
        byte[] data;
        ReadTableData("OnLeagueGameData", out data);
        if (data.Length == 0)
            return;

        MemoryStream fs = new MemoryStream();
        for (int i = 0; i < data.Length; ++i)
            fs.WriteByte(data[i]);
        fs.Seek(0, SeekOrigin.Begin);

        BinaryReader reader = new BinaryReader(fs);


        m_OnGameDataFile_Ver = UInt32.Parse(reader.ReadString()); 
        m_AILeagueSimulationManager.Init();
        ReadOnGameDataElement(reader, m_AILeagueSimulationManager, true );
        reader.Close();
        fs.Close();
    }

    /// <summary>
    /// Encrypted-file league reader; like ReadOnGameDataOld it parses into the manager without
    /// calling Init first.
    /// </summary>
    public void ReadOnLeagueGameDataOld()
    {
        if (EncryptSteam.FindEncryptFile(m_OnLeagueGameDataFile))
        {
            MemoryStream fs = EncryptSteam.Decrypt2MemStream(m_OnLeagueGameDataFile);
            fs.Seek(0, SeekOrigin.Begin);
            BinaryReader reader = new BinaryReader(fs);

            m_OnGameDataFile_Ver = UInt32.Parse(reader.ReadString()); 
            ReadOnGameDataElement(reader, m_AILeagueSimulationManager, true );

            reader.Close();
            fs.Close();
        }

    }

    /// <summary>
    /// Clears the league row, resets the league manager and persists the league-playing flag as
    /// false.
    /// </summary>
    public void DeleteOnLeagueGameData()
    {
        if (true == IsExistTable("OnLeagueGameData"))
        {
            DeleteStatements("OnLeagueGameData", 1);
        }
        m_AILeagueSimulationManager.Init();

		m_LocalGameData.m_IsLeagueGamePlaing	= false;
		WriteLocalGameData ();
	}

	/// <summary>
	/// Writes settings as version 27 to the encrypted config file; the order here must match the
	/// version-27 path in ReadGameConfigData, and nothing catches an exception.
	/// </summary>
	public void WriteGameConfigData()
	{
		MemoryStream fs = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(fs);
        m_GameConfigDataFile_Ver = 27;
		writer.Write (m_GameConfigDataFile_Ver.ToString());
		writer.Write (m_gameConfig.m_bgmVolume.ToString());
		writer.Write (m_gameConfig.m_effVolume.ToString());
		writer.Write (m_gameConfig.m_vibe.ToString());
		writer.Write (m_gameConfig.m_push.ToString());
		writer.Write (m_gameConfig.m_AutoTracking.ToString());
		writer.Write (m_gameConfig.m_graphic.ToString());
		writer.Write (m_gameConfig.m_ChancePlayPush.ToString());

        // All 22 tutorial flags are written; readers of older versions read 21 or 18 of them.
        for (int i = 0; i < 22; ++i)
        {
            writer.Write(m_gameConfig.m_bTutorialRecord[i].ToString());
        }
        writer.Write(m_gameConfig.m_uiHomerunModeBestScore.ToString());
        writer.Write(m_gameConfig.m_sServerTeamRate.ToString());
        writer.Write(m_gameConfig.m_NetworkInningAlarm.ToString());


		writer.Flush();
		fs.Flush();

		EncryptSteam.EncryptMemStream (fs, m_GameConfigDataFile, true);

		writer.Close();
		fs.Close();
	}

    /// <summary>
    /// Reads settings once per session: m_bReadConfigData is set only at the end of a successful
    /// read, so a missing file or a null decrypt leaves it false and a later call tries again,
    /// while after a success every later call returns at once.
    /// </summary>
    public void ReadGameConfigData()
    {
        if (m_bReadConfigData)
            return;

        if (EncryptSteam.FindEncryptFile(m_GameConfigDataFile))
        {
            MemoryStream fs = EncryptSteam.Decrypt2MemStream(m_GameConfigDataFile);
            if (null == fs)
                return;
            fs.Seek(0, SeekOrigin.Begin);
            BinaryReader reader = new BinaryReader(fs);
            m_GameConfigDataFile_Ver = UInt32.Parse(reader.ReadString());
            if (0 <= m_GameConfigDataFile_Ver)
            {
                m_gameConfig.m_bgmVolume = float.Parse(reader.ReadString());
                m_gameConfig.m_effVolume = float.Parse(reader.ReadString());
                m_gameConfig.m_vibe = bool.Parse(reader.ReadString());
                m_gameConfig.m_push = bool.Parse(reader.ReadString());
                m_gameConfig.m_AutoTracking = bool.Parse(reader.ReadString());
                m_gameConfig.m_graphic = byte.Parse(reader.ReadString());
            }
            // Version 11 added the chance-play push setting.
            if (11 <= m_GameConfigDataFile_Ver)
            {
                m_gameConfig.m_ChancePlayPush = bool.Parse(reader.ReadString());
            }
            // The tutorial block depends on version: 27 or higher reads 22 flags and the homerun
            // best score; 25 or 26 reads 21 flags and the score; 15 to 24 clears all 22 and reads
            // 18 plus the score; below 15 only clears the first 18 and reads no score. Example: a
            // version-25 file fills flags 0 to 20 and leaves flag 21 as it was.
            if (27 <= m_GameConfigDataFile_Ver)
            {
                for (int i = 0; i < 22; ++i)
                {
                    m_gameConfig.m_bTutorialRecord[i] = bool.Parse(reader.ReadString());
                }
                m_gameConfig.m_uiHomerunModeBestScore = UInt32.Parse(reader.ReadString());
            }
			//파이널때 저장된 데이터 파일에는 21개 까지 밖에 없으므로 25일 때 데이터를 호환 시켜줘야한다.
			else if(25 <= m_GameConfigDataFile_Ver)
			{
				for (int i = 0; i < 21; ++i)
				{
					m_gameConfig.m_bTutorialRecord[i] = bool.Parse(reader.ReadString());
				}
				m_gameConfig.m_uiHomerunModeBestScore = UInt32.Parse(reader.ReadString());
			}
            else if (15 <= m_GameConfigDataFile_Ver)
            {
                // All 22 are cleared before reading 18, so flags 18 to 21 are false instead of
                // carrying earlier values.
                for (int i = 0; i < 22; ++i)
                {
                    m_gameConfig.m_bTutorialRecord[i] = false;
                }
                for (int i = 0; i < 18; ++i)
                {
                    m_gameConfig.m_bTutorialRecord[i] = bool.Parse(reader.ReadString());
                }
                m_gameConfig.m_uiHomerunModeBestScore = UInt32.Parse(reader.ReadString());
            }
            else
            {
                // Only the first 18 are cleared, so flags 18 to 21 keep their current values, and
                // the best score is left untouched.
                for (int i = 0; i < 18; ++i)
                {
                    m_gameConfig.m_bTutorialRecord[i] = false;
                }
            }


			// Version 19 and versions 25 and above store only the team rate here; versions 20 to
			// 24 first store the battle mode last season into m_MyTeamData, and from 21 also the
			// team rate. Example: version 22 reads season then rate, version 20 reads only the
			// season, and versions below 19 read neither.
			if( m_GameConfigDataFile_Ver == 19 || m_GameConfigDataFile_Ver >= 25)
			{
				m_gameConfig.m_sServerTeamRate = Int16.Parse(reader.ReadString());
			}
			else
			{
				if(20 <= m_GameConfigDataFile_Ver)
				{
					m_MyTeamData.m_usBattleModeLastSeason = UInt16.Parse(reader.ReadString());
				}
				if(21 <= m_GameConfigDataFile_Ver)
				{
					m_gameConfig.m_sServerTeamRate = Int16.Parse(reader.ReadString());
				}
			}

            // Version 26 added the network inning alarm, the last field of the record.
            if(26 <= m_GameConfigDataFile_Ver)
            {
                m_gameConfig.m_NetworkInningAlarm = bool.Parse(reader.ReadString());
            }

            reader.Close();
            fs.Close();
            m_bReadConfigData = true;
        }
    }

	/// <summary>
	/// Serialises the four local flags after m_LocalGameDataFile_Ver, which this method writes as
	/// it stands without setting it, into row 1 of "LocalGameData"; exceptions are logged and
	/// swallowed.
	/// </summary>
	public void WriteLocalGameData()
	{
        try
        {
		    MemoryStream fs = new MemoryStream();
		    BinaryWriter writer = new BinaryWriter(fs);

		    writer.Write (m_LocalGameDataFile_Ver.ToString());
		    writer.Write (m_LocalGameData.m_IsExerciseGamePlaing.ToString());
		    writer.Write (m_LocalGameData.m_IsLeagueGamePlaing.ToString());
		    writer.Write (m_LocalGameData.m_IsExercisePlayLevelHard.ToString());
		    writer.Write (m_LocalGameData.m_IsLeaguePlayLevelHard.ToString());

		    writer.Flush();
		    fs.Flush();

            if (true == IsExistTable("LocalGameData") )
            {
                UpdateTable("LocalGameData", "data", fs.ToArray(), 1);
            }
            else
            {
                InsertTableData("LocalGameData", "data", fs.ToArray());
            }
		    writer.Close();
		    fs.Close();
        }
        catch (System.Exception e)
        {
            GlobalData.GetLevelManager().LogFile(e.ToString());
        }
	}

    /// <summary>
    /// Encrypted-file variant of WriteLocalGameData with the same five fields and no exception
    /// handling.
    /// </summary>
    public void WriteLocalGameDataOld()
    {
        MemoryStream fs = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(fs);

        writer.Write(m_LocalGameDataFile_Ver.ToString());
        writer.Write(m_LocalGameData.m_IsExerciseGamePlaing.ToString());
        writer.Write(m_LocalGameData.m_IsLeagueGamePlaing.ToString());
        writer.Write(m_LocalGameData.m_IsExercisePlayLevelHard.ToString());
        writer.Write(m_LocalGameData.m_IsLeaguePlayLevelHard.ToString());

        writer.Flush();
        fs.Flush();

        EncryptSteam.EncryptMemStream(fs, m_LocalGameDataFile, true);

        writer.Close();
        fs.Close();
    }



	/// <summary>
	/// Removes only the stored row; the in-memory m_LocalGameData flags are left as they are.
	/// </summary>
	public void DeleteLocalGameData()
	{
        if (true == IsExistTable("LocalGameData") )
        {
            DeleteStatements("LocalGameData", 1);
        }
    }

	/// <summary>
	/// Loads the local flags; returns without changes when the table is missing or empty. The
	/// version is kept in a local and does not update m_LocalGameDataFile_Ver.
	/// </summary>
	public void ReadLocalGameData()
	{
        if ( false == IsExistTable("LocalGameData") )
        {
            return;
        }        
        byte[] data;
        ReadTableData("LocalGameData", out data);
        if (data.Length == 0)
            return;

        MemoryStream fs = new MemoryStream();
        for (int i = 0; i < data.Length; ++i)
            fs.WriteByte(data[i]);
        fs.Seek(0, SeekOrigin.Begin);

        BinaryReader reader = new BinaryReader(fs);

        // Version 0 holds the two playing flags, version 1 adds the two hard-level flags; fields a
        // record lacks keep their current in-memory values.
        uint fileVersion = UInt32.Parse(reader.ReadString());
        if (0 <= fileVersion)
        {
            m_LocalGameData.m_IsExerciseGamePlaing = bool.Parse(reader.ReadString());
            m_LocalGameData.m_IsLeagueGamePlaing = bool.Parse(reader.ReadString());
        }
        if (1 <= fileVersion)
        {
            m_LocalGameData.m_IsExercisePlayLevelHard = bool.Parse(reader.ReadString());
            m_LocalGameData.m_IsLeaguePlayLevelHard = bool.Parse(reader.ReadString());
        }
        reader.Close();
        fs.Close();
	}

}
