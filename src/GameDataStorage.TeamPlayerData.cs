/*
 * Saves, loads, resets and fills the rosters that GameDataStorage keeps for an exercise match and
 * for a league season. Each of the two exercise teams (index 0 enemy, 1 my side) is a 26-slot
 * roster: 9 starting batters, 5 starting pitchers, 6 sub batters and 6 sub pitchers. These rosters
 * are written as length-prefixed strings through BinaryWriter, either into the TeamPlayerData
 * table or, in the Old variants, through EncryptSteam into m_TeamPlayerDataFile. While saving and
 * loading, the my-side team's stamina and ExCondition are exchanged with
 * m_MyTeamPlayerCardManager's equipped slots, so the write and read loops must walk the slots in
 * the same order. The league methods build the season rosters from the team and player card tables
 * and roll a condition for each slot.
 */
using UnityEngine;
using System.IO;
using System.IO.Compression;


public partial class GameDataStorage
{
    /// <summary>
    /// Restores both exercise teams to full strength. For each slot, pcBase is reloaded from the
    /// slot's card ID, its GetCommonStrength value becomes both current and max stamina, and
    /// ExCondition is set from its GetRandomCondition. One BPlayerCardBaseInfo is reused,
    /// re-initialized with each slot's card ID before any of its values are read.
    /// </summary>
    public void TeamPlayerFullStamina()
    {
        BPlayerCardBaseInfo pcBase = new BPlayerCardBaseInfo();

        for (int iTeam = 0; iTeam < 2; iTeam++)                          // 0 : Enemy   1 : My
        {
            // The slot counts 9, 5, 6 and 6 are the same in every loop of these methods and in the
            // stored stream layout, so changing one count means changing all of them.
            for (int iIndex = 0; iIndex < 9; iIndex++)
            {
                pcBase.initialize(m_ExercisePlayTeamPlayerList[iTeam].m_StartingBatterList[iIndex].GetCardID());
                m_ExercisePlayTeamPlayerList[iTeam].m_StartingBatterList[iIndex].SetStamina(pcBase.GetCommonStrength());
                m_ExercisePlayTeamPlayerList[iTeam].m_StartingBatterList[iIndex].SetMaxStamina(pcBase.GetCommonStrength());
                m_ExercisePlayTeamPlayerList[iTeam].m_StartingBatterList[iIndex].SetExCondition(pcBase.GetRandomCondition());
            }

            for (int iIndex = 0; iIndex < 5; iIndex++)
            {
                pcBase.initialize(m_ExercisePlayTeamPlayerList[iTeam].m_StartingPitcherList[iIndex].GetCardID());
                m_ExercisePlayTeamPlayerList[iTeam].m_StartingPitcherList[iIndex].SetStamina(pcBase.GetCommonStrength());
                m_ExercisePlayTeamPlayerList[iTeam].m_StartingPitcherList[iIndex].SetMaxStamina(pcBase.GetCommonStrength());
                m_ExercisePlayTeamPlayerList[iTeam].m_StartingPitcherList[iIndex].SetExCondition(pcBase.GetRandomCondition());
            }

            for (int iIndex = 0; iIndex < 6; iIndex++)
            {
                // A card ID of 0 marks an empty bench slot. It is skipped, so its stamina and
                // ExCondition keep whatever they held; the starting lists above are processed
                // without this check.
                if (m_ExercisePlayTeamPlayerList[iTeam].m_SubBatterList[iIndex].GetCardID() == 0)
                    continue;

                pcBase.initialize(m_ExercisePlayTeamPlayerList[iTeam].m_SubBatterList[iIndex].GetCardID());
                m_ExercisePlayTeamPlayerList[iTeam].m_SubBatterList[iIndex].SetStamina(pcBase.GetCommonStrength());
                m_ExercisePlayTeamPlayerList[iTeam].m_SubBatterList[iIndex].SetMaxStamina(pcBase.GetCommonStrength());
                m_ExercisePlayTeamPlayerList[iTeam].m_SubBatterList[iIndex].SetExCondition(pcBase.GetRandomCondition());
            }

            for (int iIndex = 0; iIndex < 6; iIndex++)
            {
                if (m_ExercisePlayTeamPlayerList[iTeam].m_SubPitcherList[iIndex].GetCardID() == 0)
                    continue;

                pcBase.initialize(m_ExercisePlayTeamPlayerList[iTeam].m_SubPitcherList[iIndex].GetCardID());
                m_ExercisePlayTeamPlayerList[iTeam].m_SubPitcherList[iIndex].SetStamina(pcBase.GetCommonStrength());
                m_ExercisePlayTeamPlayerList[iTeam].m_SubPitcherList[iIndex].SetMaxStamina(pcBase.GetCommonStrength());
                m_ExercisePlayTeamPlayerList[iTeam].m_SubPitcherList[iIndex].SetExCondition(pcBase.GetRandomCondition());
            }
        }
    }


    /// <summary>
    /// teamType indexes m_ExercisePlayTeamPlayerList directly with the same 0/1 convention as the
    /// loops, with no range check of its own.
    /// </summary>
    public TeamPlayerData GetTeamPlayerData(int teamType)   // 0 : Enemy   1 : My
    {
        return m_ExercisePlayTeamPlayerList[teamType];
    }


    /// <summary>
    /// Appends 70 strings per card: the 35 total record values for PLAYERCARD_RECORD 0 to 34, then
    /// the 35 monthly values. ReadPlayerRecord and ReadEmptyPlayerRecord consume the same count in
    /// the same order, so the 35 must change in all three together or every later field in the
    /// stream shifts.
    /// </summary>
    private void WritePlayerRecord(BinaryWriter writer, PlayerCard data)
    {
        for (int iType = 0; iType < 35; iType++)
        {
            writer.Write(data.GetTotalRecordValue((PLAYERCARD_RECORD)iType).ToString());
        }

        for (int iType = 0; iType < 35; iType++)
        {
            writer.Write(data.GetMonthRecordValue((PLAYERCARD_RECORD)iType).ToString());
        }
    }


    /// <summary>
    /// Writes the fixed 14-string header of one roster slot followed by its 70 record strings, 84
    /// strings in all. The field order is the contract with ReadTeamPlayerDataElement, which reads
    /// the same 14 positions in both of its branches. Every value goes through ToString, so float
    /// fields such as stamina and exp round-trip only when writing and reading use the same culture
    /// number format.
    /// </summary>
    private void WriteTeamPlayerDataElement(BinaryWriter writer, PlayerCard data)
    {
        writer.Write(data.GetUniqueID().ToString());
        writer.Write(data.GetCardID().ToString());
        writer.Write(data.GetTeamID().ToString());
        writer.Write(data.GetDefensePosition().ToString());
        writer.Write(data.GetBattingOrder().ToString());
        // Positions 6 to 11 hold stamina, league stamina, league before stamina, condition, before
        // condition and ExCondition. The reader keeps some of these and discards others depending
        // on its leagueMode flag, but it always consumes all six.
        writer.Write(data.GetCurrentStamina().ToString());
        writer.Write(data.GetCurrentLeagueStamina().ToString());
        writer.Write(data.GetCurrentLeagueBeforeStamina().ToString());
        writer.Write(data.GetCondition().ToString());
        writer.Write(data.GetBeforeCondition().ToString());
        writer.Write(data.GetExCondition().ToString());
        writer.Write(data.GetCurrentEnchant().ToString());
        writer.Write(data.GetAccrueEnchant().ToString());
        writer.Write(data.GetCurrentExp().ToString());

        WritePlayerRecord(writer, data);
    }


    /// <summary>
    /// Serializes both exercise teams into a memory buffer and stores it as the data row of the
    /// TeamPlayerData table. The layout is a version string, then for each team its UID and 26
    /// slots of 84 strings, giving 1 + 2 × (1 + 26 × 84) = 4371 strings. Any exception is caught
    /// and passed to LevelManager.LogFile, so the caller gets no return value or exception on
    /// failure.
    /// </summary>
    public void WriteTeamPlayerData()
    {
        try
        {
            var mt = new MemoryStream();
            var writer            = new BinaryWriter(mt);

            // The version written here is whatever m_TeamPlayerDataFile_Ver currently holds, for
            // example the value last parsed by ReadTeamPlayerData or ReadTeamPlayerDataOld.
            writer.Write(m_TeamPlayerDataFile_Ver.ToString());

            PlayerCard myTeamPlayerCardData = null;

            for (int iTeam = 0; iTeam < 2; iTeam++)     // 0 : Enemy   1 : My
            {
                // The two counters walk the card manager's equipped slots across the starting and
                // sub lists. battingOrder runs 0 to 8 over starting batters and continues 9 to 14
                // over sub batters; defensePosition runs 0 to 4 over starting pitchers and 5 to 10
                // over sub pitchers. For example, sub batter iIndex 2 maps to equipped batter slot
                // 11.
                int battingOrder = 0;
                int defensePosition = 0;

                writer.Write(m_ExercisePlayTeamPlayerList[iTeam].m_teamUID.ToString());

                for (int iIndex = 0; iIndex < 9; iIndex++)
                {
                    // Only the team at index 1 whose UID matches m_MyTeamData is synced. For that
                    // team, the slot's stamina and ExCondition are overwritten from the equipped
                    // card before the slot is written, so the saved values are the card manager's
                    // current ones.
                    if (iTeam == 1 && m_ExercisePlayTeamPlayerList[iTeam].m_teamUID == m_MyTeamData.m_teamUID)
                    {
                        myTeamPlayerCardData = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, battingOrder);
                        // A null card leaves the slot's stored values in place, but the counter
                        // below still advances so that later slots stay paired with their own
                        // equipped index.
                        if (myTeamPlayerCardData != null)
                        {
                            m_ExercisePlayTeamPlayerList[iTeam].m_StartingBatterList[iIndex].SetStamina(myTeamPlayerCardData.GetCurrentStamina());
                            m_ExercisePlayTeamPlayerList[iTeam].m_StartingBatterList[iIndex].SetExCondition(myTeamPlayerCardData.GetExCondition());
                        }

                        battingOrder++;
                    }

                    // Enemy slots, and slots of an index-1 team whose UID differs from
                    // m_MyTeamData, are written exactly as held in memory.
                    WriteTeamPlayerDataElement(writer, m_ExercisePlayTeamPlayerList[iTeam].m_StartingBatterList[iIndex]);
                }

                // Pitchers use the separate defensePosition counter with ePCT_EQUIP_PITCHER;
                // starting pitcher iIndex 3 reads equipped pitcher slot 3.
                for (int iIndex = 0; iIndex < 5; iIndex++)
                {
                    if (iTeam == 1 && m_ExercisePlayTeamPlayerList[iTeam].m_teamUID == m_MyTeamData.m_teamUID)
                    {
                        myTeamPlayerCardData = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, defensePosition);
                        if (myTeamPlayerCardData != null)
                        {
                            m_ExercisePlayTeamPlayerList[iTeam].m_StartingPitcherList[iIndex].SetStamina(myTeamPlayerCardData.GetCurrentStamina());
                            m_ExercisePlayTeamPlayerList[iTeam].m_StartingPitcherList[iIndex].SetExCondition(myTeamPlayerCardData.GetExCondition());
                        }

                        defensePosition++;
                    }

                    WriteTeamPlayerDataElement(writer, m_ExercisePlayTeamPlayerList[iTeam].m_StartingPitcherList[iIndex]);
                }

                // Sub batters continue from battingOrder 9, because the starting-batter loop
                // already advanced it nine times on the synced team.
                for (int iIndex = 0; iIndex < 6; iIndex++)
                {
                    if (iTeam == 1 && m_ExercisePlayTeamPlayerList[iTeam].m_teamUID == m_MyTeamData.m_teamUID)
                    {
                        myTeamPlayerCardData = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, battingOrder);
                        if (myTeamPlayerCardData != null)
                        {
                            m_ExercisePlayTeamPlayerList[iTeam].m_SubBatterList[iIndex].SetStamina(myTeamPlayerCardData.GetCurrentStamina());
                            m_ExercisePlayTeamPlayerList[iTeam].m_SubBatterList[iIndex].SetExCondition(myTeamPlayerCardData.GetExCondition());
                        }

                        battingOrder++;
                    }

                    WriteTeamPlayerDataElement(writer, m_ExercisePlayTeamPlayerList[iTeam].m_SubBatterList[iIndex]);
                }

                // Sub pitchers continue from defensePosition 5, after the five starting pitchers.
                for (int iIndex = 0; iIndex < 6; iIndex++)
                {
                    if (iTeam == 1 && m_ExercisePlayTeamPlayerList[iTeam].m_teamUID == m_MyTeamData.m_teamUID)
                    {
                        myTeamPlayerCardData = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, defensePosition);
                        if (myTeamPlayerCardData != null)
                        {
                            m_ExercisePlayTeamPlayerList[iTeam].m_SubPitcherList[iIndex].SetStamina(myTeamPlayerCardData.GetCurrentStamina());
                            m_ExercisePlayTeamPlayerList[iTeam].m_SubPitcherList[iIndex].SetExCondition(myTeamPlayerCardData.GetExCondition());
                        }

                        defensePosition++;
                    }

                    WriteTeamPlayerDataElement(writer, m_ExercisePlayTeamPlayerList[iTeam].m_SubPitcherList[iIndex]);
                }
            }

            // Flushing the BinaryWriter pushes any buffered bytes into the MemoryStream before
            // ToArray copies the stream's full contents, whatever its current position.
            writer.Flush();
            mt.Flush();

            // Inserts the row when the table does not exist and otherwise overwrites it. The 1
            // passed to UpdateTable is the same value that DeleteTeamPlayerData passes to
            // DeleteStatements.
            if (IsExistTable("TeamPlayerData") == false)
            {
                InsertTableData("TeamPlayerData", "data", mt.ToArray());
            }
            else
            {
                UpdateTable("TeamPlayerData", "data", mt.ToArray(), 1);
            }

            writer.Close();
            mt.Close();
        }
        catch (System.Exception e)
        {
            GlobalData.GetLevelManager().LogFile(e.ToString());
        }
    }

    /// <summary>
    /// Builds the same string layout as WriteTeamPlayerData, including the my-side card manager
    /// sync. Instead of writing to the table, it hands the stream to EncryptSteam.EncryptMemStream
    /// with the file name in m_TeamPlayerDataFile. There is no try/catch, so an exception from the
    /// roster walk or the encrypt call reaches the caller.
    /// </summary>
    public void WriteTeamPlayerDataOld()
    {
        MemoryStream memstream = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(memstream);

        writer.Write(m_TeamPlayerDataFile_Ver.ToString());

        PlayerCard myTeamPlayerCardData = null;

        for (int iTeam = 0; iTeam < 2; iTeam++)     // 0 : Enemy   1 : My
        {
            int battingOrder = 0;
            int defensePosition = 0;

            writer.Write(m_ExercisePlayTeamPlayerList[iTeam].m_teamUID.ToString());

            for (int iIndex = 0; iIndex < 9; iIndex++)
            {
                if (iTeam == 1 && m_ExercisePlayTeamPlayerList[iTeam].m_teamUID == m_MyTeamData.m_teamUID)
                {
                    myTeamPlayerCardData = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, battingOrder);
                    if (myTeamPlayerCardData != null)
                    {
                        m_ExercisePlayTeamPlayerList[iTeam].m_StartingBatterList[iIndex].SetStamina(myTeamPlayerCardData.GetCurrentStamina());
                        m_ExercisePlayTeamPlayerList[iTeam].m_StartingBatterList[iIndex].SetExCondition(myTeamPlayerCardData.GetExCondition());
                    }

                    battingOrder ++;
                }

                WriteTeamPlayerDataElement(writer, m_ExercisePlayTeamPlayerList[iTeam].m_StartingBatterList[iIndex]);
            }

            for (int iIndex = 0; iIndex < 5; iIndex++)
            {
                if (iTeam == 1 && m_ExercisePlayTeamPlayerList[iTeam].m_teamUID == m_MyTeamData.m_teamUID)
                {
                    myTeamPlayerCardData = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, defensePosition);
                    if (myTeamPlayerCardData != null)
                    {
                        m_ExercisePlayTeamPlayerList[iTeam].m_StartingPitcherList[iIndex].SetStamina(myTeamPlayerCardData.GetCurrentStamina());
                        m_ExercisePlayTeamPlayerList[iTeam].m_StartingPitcherList[iIndex].SetExCondition(myTeamPlayerCardData.GetExCondition());
                    }

                    defensePosition ++;
                }

                WriteTeamPlayerDataElement(writer, m_ExercisePlayTeamPlayerList[iTeam].m_StartingPitcherList[iIndex]);
            }

            for (int iIndex = 0; iIndex < 6; iIndex++)
            {
                if (iTeam == 1 && m_ExercisePlayTeamPlayerList[iTeam].m_teamUID == m_MyTeamData.m_teamUID)
                {
                    myTeamPlayerCardData = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, battingOrder);
                    if (myTeamPlayerCardData != null)
                    {
                        m_ExercisePlayTeamPlayerList[iTeam].m_SubBatterList[iIndex].SetStamina(myTeamPlayerCardData.GetCurrentStamina());
                        m_ExercisePlayTeamPlayerList[iTeam].m_SubBatterList[iIndex].SetExCondition(myTeamPlayerCardData.GetExCondition());
                    }

                    battingOrder++;
                }

                WriteTeamPlayerDataElement(writer, m_ExercisePlayTeamPlayerList[iTeam].m_SubBatterList[iIndex]);
            }

            for (int iIndex = 0; iIndex < 6; iIndex++)
            {
                if (iTeam == 1 && m_ExercisePlayTeamPlayerList[iTeam].m_teamUID == m_MyTeamData.m_teamUID)
                {
                    myTeamPlayerCardData = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, defensePosition);
                    if (myTeamPlayerCardData != null)
                    {
                        m_ExercisePlayTeamPlayerList[iTeam].m_SubPitcherList[iIndex].SetStamina(myTeamPlayerCardData.GetCurrentStamina());
                        m_ExercisePlayTeamPlayerList[iTeam].m_SubPitcherList[iIndex].SetExCondition(myTeamPlayerCardData.GetExCondition());
                    }

                    defensePosition++;
                }

                WriteTeamPlayerDataElement(writer, m_ExercisePlayTeamPlayerList[iTeam].m_SubPitcherList[iIndex]);
            }
        }

        writer.Flush();
        memstream.Flush();
        // Encryption runs only after both flushes, so the stream already holds every string
        // written above.
        EncryptSteam.EncryptMemStream(memstream, m_TeamPlayerDataFile, true);

        writer.Close();
        memstream.Close();
    }


    /// <summary>
    /// Mirrors WritePlayerRecord: 35 totals, then 35 monthly values, each parsed from a string with
    /// Int32.Parse. A non-numeric or out-of-range string throws FormatException or
    /// OverflowException and stops the load partway, with earlier slots already updated.
    /// </summary>
    private void ReadPlayerRecord(BinaryReader reader, PlayerCard data)
    {
        for (int iType = 0; iType < 35; iType++)
        {
            data.SetTotalRecordValue((PLAYERCARD_RECORD)iType, System.Int32.Parse(reader.ReadString()));
        }

        for (int iType = 0; iType < 35; iType++)
        {
            data.SetMonthRecordValue((PLAYERCARD_RECORD)iType, System.Int32.Parse(reader.ReadString()));
        }
    }

    /// <summary>
    /// Consumes the 70 record strings of one slot and discards them. Each is still parsed, so
    /// malformed text throws just as in ReadPlayerRecord while the reader moves past the record
    /// block.
    /// </summary>
    private void ReadEmptyPlayerRecord(BinaryReader reader)
    {
        for (int iType = 0; iType < 35; iType++)
        {
            int _value = System.Int32.Parse(reader.ReadString());
        }

        for (int iType = 0; iType < 35; iType++)
        {
            int _value = System.Int32.Parse(reader.ReadString());
        }
    }


    /// <summary>
    /// Reads the 84 strings of one slot into data. Both branches consume the 14 header strings in
    /// the writer's order and differ only in which of positions 6 to 11 they keep. leagueMode keeps
    /// league stamina, league before stamina, condition and before condition, while the normal
    /// branch keeps stamina and ExCondition. Reading and discarding the rest keeps the reader
    /// aligned for the next slot whichever branch runs.
    /// </summary>
    private void ReadTeamPlayerDataElement(BinaryReader reader, PlayerCard data, bool leagueMode)
    {
        if (leagueMode) // GameSync Mode or OnlineLeague Mode
        {
            data.SetUniqueID(uint.Parse(reader.ReadString()));
            data.SetCardID(uint.Parse(reader.ReadString()));
            data.SetTeamID(uint.Parse(reader.ReadString()));
            data.SetDefensePosition(int.Parse(reader.ReadString()));
            data.SetBattingOrder(int.Parse(reader.ReadString()));
            float _stamina = float.Parse(reader.ReadString());      // 기존 GameSync와의 호환성을 위해 코드 유지
            data.SetLeagueStamina(float.Parse(reader.ReadString()));
            data.SetLeagueBeforeStamina(float.Parse(reader.ReadString()));
            data.SetCondition(int.Parse(reader.ReadString()));
            data.SetBeforeCondition(int.Parse(reader.ReadString()));
            int _ExCondition = int.Parse(reader.ReadString());      // 기존 GameSync와의 호환성을 위해 코드 유지
            data.SetCurrentEnchant(int.Parse(reader.ReadString()));
            data.SetAccrueEnchant(int.Parse(reader.ReadString()));
            data.SetCurrentExp(float.Parse(reader.ReadString()));
        }
        else    // notmal mode
        {
            data.SetUniqueID(uint.Parse(reader.ReadString()));
            data.SetCardID(uint.Parse(reader.ReadString()));
            data.SetTeamID(uint.Parse(reader.ReadString()));
            data.SetDefensePosition(int.Parse(reader.ReadString()));
            data.SetBattingOrder(int.Parse(reader.ReadString()));
            // In normal mode the saved current stamina is applied through SetStamina. Max stamina
            // is not in the stream, and no max stamina setter is called while reading.
            data.SetStamina(float.Parse(reader.ReadString()));
            float _LeagueStamina = float.Parse(reader.ReadString());
            float _LeagueBeforeStamina = float.Parse(reader.ReadString());
            int _condition = int.Parse(reader.ReadString());
            int _Beforecondition = int.Parse(reader.ReadString());
            data.SetExCondition(int.Parse(reader.ReadString()));
            data.SetCurrentEnchant(int.Parse(reader.ReadString()));
            data.SetAccrueEnchant(int.Parse(reader.ReadString()));
            data.SetCurrentExp(float.Parse(reader.ReadString()));
        }

        // readrecord
        ReadPlayerRecord(reader, data);
    }


    /// <summary>
    /// Loads the TeamPlayerData row back into both exercise teams. For the synced my-side team, it
    /// pushes each slot's stamina and ExCondition into the card manager. It returns silently when
    /// the table is missing or its buffer is empty. A truncated or malformed buffer throws from
    /// ReadString or Parse, and nothing here catches it.
    /// </summary>
    public void ReadTeamPlayerData()
    {
        if (IsExistTable("TeamPlayerData") == false)
        {
            return;
        }

        byte[] _databuffer;

        ReadTableData("TeamPlayerData", out _databuffer);

        if (_databuffer.Length == 0)
        {
            return;
        }

        // The bytes are copied into a new MemoryStream and the position is then reset to 0,
        // because WriteByte leaves it at the end and BinaryReader reads from the current position.
        System.IO.MemoryStream mt = new System.IO.MemoryStream();

        for (int i = 0; i < _databuffer.Length; i++)
        {
            mt.WriteByte(_databuffer[i]);
        }

        mt.Seek(0, SeekOrigin.Begin);

        BinaryReader reader = new BinaryReader(mt);

        // The parsed version is kept in m_TeamPlayerDataFile_Ver, which the next save writes back
        // unchanged.
        m_TeamPlayerDataFile_Ver = uint.Parse(reader.ReadString());

        if (m_TeamPlayerDataFile_Ver >= 0)
        {
            for (int iTeam = 0; iTeam < 2; iTeam++)     // 0 : Enemy   1 : My
            {
                // The team UID must be read before that team's slots, because the my-side match
                // test inside the slot loops compares this newly loaded value.
                m_ExercisePlayTeamPlayerList[iTeam].m_teamUID = uint.Parse(reader.ReadString());

                // Same slot pairing as the save path: batters map to equipped batter slots 0 to
                // 14, and pitchers to equipped pitcher slots 0 to 10.
                int battingOrder = 0;
                int defensePosition = 0;

                for (int iIndex = 0; iIndex < 9; iIndex++)
                {
                    // Every slot is read with leagueMode false, so the normal branch applies and
                    // stamina and ExCondition come from the stream.
                    ReadTeamPlayerDataElement(reader, m_ExercisePlayTeamPlayerList[iTeam].m_StartingBatterList[iIndex], false);
                    if (iTeam == 1 && m_ExercisePlayTeamPlayerList[iTeam].m_teamUID == m_MyTeamData.m_teamUID)
                    {
                        // Stamina is cast to int before UpdateExStamina, which truncates toward
                        // zero: a stored 73.9 is passed as 73.
                        GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.UpdateExStamina(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, battingOrder, (int)m_ExercisePlayTeamPlayerList[iTeam].m_StartingBatterList[iIndex].GetCurrentStamina());
                        GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.UpdateExCondition(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, battingOrder, m_ExercisePlayTeamPlayerList[iTeam].m_StartingBatterList[iIndex].GetExCondition());
                        battingOrder++;
                    }
                }

                for (int iIndex = 0; iIndex < 5; iIndex++)
                {
                    ReadTeamPlayerDataElement(reader, m_ExercisePlayTeamPlayerList[iTeam].m_StartingPitcherList[iIndex], false);
                    if (iTeam == 1 && m_ExercisePlayTeamPlayerList[iTeam].m_teamUID == m_MyTeamData.m_teamUID)
                    {
                        GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.UpdateExStamina(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, defensePosition, (int)m_ExercisePlayTeamPlayerList[iTeam].m_StartingPitcherList[iIndex].GetCurrentStamina());
                        GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.UpdateExCondition(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, defensePosition, m_ExercisePlayTeamPlayerList[iTeam].m_StartingPitcherList[iIndex].GetExCondition());
                        defensePosition++;
                    }
                }

                for (int iIndex = 0; iIndex < 6; iIndex++)
                {
                    ReadTeamPlayerDataElement(reader, m_ExercisePlayTeamPlayerList[iTeam].m_SubBatterList[iIndex], false);
                    if (iTeam == 1 && m_ExercisePlayTeamPlayerList[iTeam].m_teamUID == m_MyTeamData.m_teamUID)
                    {
                        // The sub batter values go to equipped batter slots continuing from 9,
                        // matching the order in which WriteTeamPlayerData read them.
                        GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.UpdateExStamina(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, battingOrder, (int)m_ExercisePlayTeamPlayerList[iTeam].m_SubBatterList[iIndex].GetCurrentStamina());
                        GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.UpdateExCondition(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, battingOrder, m_ExercisePlayTeamPlayerList[iTeam].m_SubBatterList[iIndex].GetExCondition());
                        battingOrder++;
                    }
                }

                for (int iIndex = 0; iIndex < 6; iIndex++)
                {
                    ReadTeamPlayerDataElement(reader, m_ExercisePlayTeamPlayerList[iTeam].m_SubPitcherList[iIndex], false);
                    if (iTeam == 1 && m_ExercisePlayTeamPlayerList[iTeam].m_teamUID == m_MyTeamData.m_teamUID)
                    {
                        GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.UpdateExStamina(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, defensePosition, (int)m_ExercisePlayTeamPlayerList[iTeam].m_SubPitcherList[iIndex].GetCurrentStamina());
                        GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.UpdateExCondition(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, defensePosition, m_ExercisePlayTeamPlayerList[iTeam].m_SubPitcherList[iIndex].GetExCondition());
                        defensePosition++;
                    }
                }
            }
        }

        reader.Close();
        mt.Close();
    }


    /// <summary>
    /// Reads the same layout as ReadTeamPlayerData from the encrypted file named by
    /// m_TeamPlayerDataFile, which EncryptSteam decrypts into memory. Returns true once the file is
    /// found and fully parsed, and false when FindEncryptFile reports no file. A parse failure
    /// throws instead of returning false.
    /// </summary>
    public bool ReadTeamPlayerDataOld()
    {
        if (EncryptSteam.FindEncryptFile(m_TeamPlayerDataFile))
        {
            MemoryStream memstream = EncryptSteam.Decrypt2MemStream(m_TeamPlayerDataFile);
            // Seeks to the start so the reader begins at the version string, wherever
            // Decrypt2MemStream left the position.
            memstream.Seek(0, SeekOrigin.Begin);
            BinaryReader reader = new BinaryReader(memstream);

            m_TeamPlayerDataFile_Ver = uint.Parse(reader.ReadString());

            if (m_TeamPlayerDataFile_Ver >= 0)
            {
                for (int iTeam = 0; iTeam < 2; iTeam++)     // 0 : Enemy   1 : My
                {
                    m_ExercisePlayTeamPlayerList[iTeam].m_teamUID = uint.Parse(reader.ReadString());

                    int battingOrder = 0;
                    int defensePosition = 0;

                    for (int iIndex = 0; iIndex < 9; iIndex++)
                    {

                        ReadTeamPlayerDataElement(reader, m_ExercisePlayTeamPlayerList[iTeam].m_StartingBatterList[iIndex], false);
                        // As in ReadTeamPlayerData, each slot of the synced my-side team pushes
                        // its truncated stamina and its ExCondition into the card manager right
                        // after it is read.
                        if (iTeam == 1 && m_ExercisePlayTeamPlayerList[iTeam].m_teamUID == m_MyTeamData.m_teamUID)
                        {
                            GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.UpdateExStamina(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, battingOrder, (int)m_ExercisePlayTeamPlayerList[iTeam].m_StartingBatterList[iIndex].GetCurrentStamina());
                            GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.UpdateExCondition(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, battingOrder, m_ExercisePlayTeamPlayerList[iTeam].m_StartingBatterList[iIndex].GetExCondition());
                            battingOrder++;
                        }
                    }

                    for (int iIndex = 0; iIndex < 5; iIndex++)
                    {
                        ReadTeamPlayerDataElement(reader, m_ExercisePlayTeamPlayerList[iTeam].m_StartingPitcherList[iIndex], false);
                        if (iTeam == 1 && m_ExercisePlayTeamPlayerList[iTeam].m_teamUID == m_MyTeamData.m_teamUID)
                        {
                            GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.UpdateExStamina(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, defensePosition, (int)m_ExercisePlayTeamPlayerList[iTeam].m_StartingPitcherList[iIndex].GetCurrentStamina());
                            GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.UpdateExCondition(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, defensePosition, m_ExercisePlayTeamPlayerList[iTeam].m_StartingPitcherList[iIndex].GetExCondition());
                            defensePosition ++;
                        }
                    }

                    for (int iIndex = 0; iIndex < 6; iIndex++)
                    {
                        ReadTeamPlayerDataElement(reader, m_ExercisePlayTeamPlayerList[iTeam].m_SubBatterList[iIndex], false);
                        if (iTeam == 1 && m_ExercisePlayTeamPlayerList[iTeam].m_teamUID == m_MyTeamData.m_teamUID)
                        {
                            GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.UpdateExStamina(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, battingOrder, (int)m_ExercisePlayTeamPlayerList[iTeam].m_SubBatterList[iIndex].GetCurrentStamina());
                            GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.UpdateExCondition(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, battingOrder, m_ExercisePlayTeamPlayerList[iTeam].m_SubBatterList[iIndex].GetExCondition());
                            battingOrder++;
                        }
                    }

                    for (int iIndex = 0; iIndex < 6; iIndex++)
                    {
                        ReadTeamPlayerDataElement(reader, m_ExercisePlayTeamPlayerList[iTeam].m_SubPitcherList[iIndex], false);
                        if (iTeam == 1 && m_ExercisePlayTeamPlayerList[iTeam].m_teamUID == m_MyTeamData.m_teamUID)
                        {
                            GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.UpdateExStamina(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, defensePosition, (int)m_ExercisePlayTeamPlayerList[iTeam].m_SubPitcherList[iIndex].GetCurrentStamina());
                            GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.UpdateExCondition(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, defensePosition, m_ExercisePlayTeamPlayerList[iTeam].m_SubPitcherList[iIndex].GetExCondition());
                            defensePosition++;
                        }
                    }
                }
            }

            reader.Close();
            memstream.Close();

            return true;
        }

        return false;
    }


    /// <summary>
    /// Removes the stored row when the table exists, then empties both exercise teams: each UID is
    /// set to 0 and Clear is called on all 26 slots. With UID 0 stored, the my-side sync in later
    /// saves and loads applies only if m_MyTeamData.m_teamUID is also 0.
    /// </summary>
    public void DeleteTeamPlayerData()
    {
        if (IsExistTable("TeamPlayerData") == true)
        {
            DeleteStatements("TeamPlayerData", 1);
        }

        for (int iTeam = 0; iTeam < 2; iTeam++)     // 0 : Enemy   1 : My
        {
            m_ExercisePlayTeamPlayerList[iTeam].m_teamUID = 0;

            for (int iIndex = 0; iIndex < 9; iIndex++)
            {
                m_ExercisePlayTeamPlayerList[iTeam].m_StartingBatterList[iIndex].Clear();
            }

            for (int iIndex = 0; iIndex < 5; iIndex++)
            {
                m_ExercisePlayTeamPlayerList[iTeam].m_StartingPitcherList[iIndex].Clear();
            }

            for (int iIndex = 0; iIndex < 6; iIndex++)
            {
                m_ExercisePlayTeamPlayerList[iTeam].m_SubBatterList[iIndex].Clear();
            }

            for (int iIndex = 0; iIndex < 6; iIndex++)
            {
                m_ExercisePlayTeamPlayerList[iTeam].m_SubPitcherList[iIndex].Clear();
            }
        }
    }


    /// <summary>
    /// Fills m_SeasonTeamPlayerList from the team table for the nine league positions in
    /// m_LeagueData.m_TeamRate, skipping the player's own team. Each slot is cleared, given a card
    /// ID from the team's lineup, and then completed with the player UID from the player card table
    /// and the team's UID. Any lookup miss logs an error and returns at once, so positions before
    /// the miss stay filled and those after it keep their previous contents.
    /// </summary>
    public void EntryLeagueTeamPlayerData()
    {
        BTeamTBL        teamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

        BTeam team = null;

        for (uint i = 0; i < 9; i++)
        {
            // m_TeamResult receives the UID of every position, the player's own included, because
            // this assignment runs before the skip.
            m_TeamResult[(int)i].m_teamUID = m_LeagueData.m_TeamRate[i].m_teamUID;

            if (m_MyTeamData.m_teamUID == m_LeagueData.m_TeamRate[i].m_teamUID)
                continue;

            m_SeasonTeamPlayerList[i].m_teamUID = m_LeagueData.m_TeamRate[i].m_teamUID;


            // The position's UID is already set at this point, so a failed team lookup returns
            // with that UID changed but its roster untouched.
            if (teamTBL.FindFromTBL(m_SeasonTeamPlayerList[i].m_teamUID, out team) == false)
            {
                Debug.LogError("BTeamTBL ID not Exist!! ID : " + m_SeasonTeamPlayerList[i].m_teamUID);
                return;
            }

            // The player card table is fetched once per team; each slot's card ID is looked up in
            // it to get the player UID.
            BPlayerCardTBL PlayerTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
            BPlayerCard playerData = null;

            for (int j = 0; j < 9; j++)
            {
                // Clear runs before SetCardID, so the slot is reset before the new card ID is
                // applied. A failed lookup just below returns with this slot cleared and holding
                // the new card ID.
                m_SeasonTeamPlayerList[i].m_StartingBatterList[j].Clear();
                m_SeasonTeamPlayerList[i].m_StartingBatterList[j].SetCardID(team.m_StartingBatterLineUp[j]);

                if (PlayerTBL.FindFromTBL(team.m_StartingBatterLineUp[j], out playerData) == false)
                {
                    Debug.LogError("BPlayerCardTBL ID not Exist!! ID : " + team.m_StartingBatterLineUp[j]);
                    return;
                }

                m_SeasonTeamPlayerList[i].m_StartingBatterList[j].SetPlayerID(playerData.m_PlayerUID);
                // Batting order is 1-based here (j = 0 gives order 1), unlike the 0-based slot
                // counters used by the save and load methods.
                m_SeasonTeamPlayerList[i].m_StartingBatterList[j].SetBattingOrder(j + 1);
                // The defense position comes from the team table entry at the same lineup index,
                // cast to int.
                m_SeasonTeamPlayerList[i].m_StartingBatterList[j].SetDefensePosition((int)team.m_BatterPosition[j]);
                m_SeasonTeamPlayerList[i].m_StartingBatterList[j].SetTeamID(team.m_UID);
            }

            for (int j = 0; j < 5; j++)
            {
                m_SeasonTeamPlayerList[i].m_StartingPitcherList[j].Clear();
                m_SeasonTeamPlayerList[i].m_StartingPitcherList[j].SetCardID(team.m_StartingPitcher[j]);

                if (PlayerTBL.FindFromTBL(team.m_StartingPitcher[j], out playerData) == false)
                {
                    Debug.LogError("BPlayerCardTBL ID not Exist!! ID : " + team.m_StartingPitcher[j]);
                    return;
                }

                m_SeasonTeamPlayerList[i].m_StartingPitcherList[j].SetPlayerID(playerData.m_PlayerUID);
                // Every starting pitcher gets defense position 1, and no batting order is set, so
                // it stays as Clear left it.
                m_SeasonTeamPlayerList[i].m_StartingPitcherList[j].SetDefensePosition(1);
                m_SeasonTeamPlayerList[i].m_StartingPitcherList[j].SetTeamID(team.m_UID);
            }

            for (int j = 0; j < 6; j++)
            {
                m_SeasonTeamPlayerList[i].m_SubBatterList[j].Clear();
                m_SeasonTeamPlayerList[i].m_SubBatterList[j].SetCardID(team.m_SubBatter[j]);

                if (PlayerTBL.FindFromTBL(team.m_SubBatter[j], out playerData) == false)
                {
                    Debug.LogError("BPlayerCardTBL ID not Exist!! ID : " + team.m_SubBatter[j]);
                    return;
                }

                m_SeasonTeamPlayerList[i].m_SubBatterList[j].SetPlayerID(playerData.m_PlayerUID);
                // Sub batters get the fixed defense position 100 and sub pitchers 101 below;
                // neither list sets a batting order.
                m_SeasonTeamPlayerList[i].m_SubBatterList[j].SetDefensePosition(100);
                m_SeasonTeamPlayerList[i].m_SubBatterList[j].SetTeamID(team.m_UID);
            }

            for (int j = 0; j < 6; j++)
            {
                m_SeasonTeamPlayerList[i].m_SubPitcherList[j].Clear();
                m_SeasonTeamPlayerList[i].m_SubPitcherList[j].SetCardID(team.m_SubPitcher[j]);

                if (PlayerTBL.FindFromTBL(team.m_SubPitcher[j], out playerData) == false)
                {
                    Debug.LogError("BPlayerCardTBL ID not Exist!! ID : " + team.m_SubPitcher[j]);
                    return;
                }

                m_SeasonTeamPlayerList[i].m_SubPitcherList[j].SetPlayerID(playerData.m_PlayerUID);
                m_SeasonTeamPlayerList[i].m_SubPitcherList[j].SetDefensePosition(101);
                m_SeasonTeamPlayerList[i].m_SubPitcherList[j].SetTeamID(team.m_UID);
            }
        }
    }


    /// <summary>
    /// Rolls a new Condition, not ExCondition, for every slot of the nine season rosters, skipping
    /// the index returned by Utility.GetTeamUID for the player's team UID. Unlike
    /// TeamPlayerFullStamina, slots with card ID 0 are not skipped, so pcBase is initialized with
    /// whatever ID each slot holds.
    /// </summary>
    public void CalcLeagueTeamPlayerCondition()
    {
        int iUserID = (int)Utility.GetTeamUID(m_MyTeamData.m_teamUID);

        BPlayerCardBaseInfo pcBase = new BPlayerCardBaseInfo();

        for (int iTeam = 0; iTeam < 9; iTeam++)
        {
            if (iUserID == iTeam)
                continue;

            for (int iIndex = 0; iIndex < 9; iIndex++)
            {
                // pcBase is re-initialized for each slot, so each condition comes from
                // GetRandomCondition for that slot's own card.
                pcBase.initialize(m_SeasonTeamPlayerList[iTeam].m_StartingBatterList[iIndex].GetCardID());
                m_SeasonTeamPlayerList[iTeam].m_StartingBatterList[iIndex].SetCondition(pcBase.GetRandomCondition());
            }

            for (int iIndex = 0; iIndex < 5; iIndex++)
            {
                pcBase.initialize(m_SeasonTeamPlayerList[iTeam].m_StartingPitcherList[iIndex].GetCardID());
                m_SeasonTeamPlayerList[iTeam].m_StartingPitcherList[iIndex].SetCondition(pcBase.GetRandomCondition());
            }

            for (int iIndex = 0; iIndex < 6; iIndex++)
            {
                pcBase.initialize(m_SeasonTeamPlayerList[iTeam].m_SubBatterList[iIndex].GetCardID());
                m_SeasonTeamPlayerList[iTeam].m_SubBatterList[iIndex].SetCondition(pcBase.GetRandomCondition());
            }

            for (int iIndex = 0; iIndex < 6; iIndex++)
            {
                pcBase.initialize(m_SeasonTeamPlayerList[iTeam].m_SubPitcherList[iIndex].GetCardID());
                m_SeasonTeamPlayerList[iTeam].m_SubPitcherList[iIndex].SetCondition(pcBase.GetRandomCondition());
            }
        }
    }
};
