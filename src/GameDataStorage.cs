/*
 * Holds the game's in-memory save state and moves it between legacy per-file saves and an SQLite
 * database. Initialize sets default file paths under persistentDataPath and allocates every
 * container. SetRootPath then moves to a per-game-index folder: either it opens an existing
 * database, or it copies the latest legacy files into that folder and calls CheckConvert to load
 * each file into a table of the same base name. The team-rate methods fill shared TeamRate objects
 * that other code reads, and WriteLeagueData serializes m_LeagueData into the database, while
 * WriteLeagueDataOld writes it to an encrypted file.
 */
using System;
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using CAGE4137;

public partial class GameDataStorage
{
    /// <summary>
    /// Per-game-index folder; only SetRootPath sets it. It is built from the SD card path plus
    /// m_PersonalInfo.m_nGameIndex.
    /// </summary>
    private string m_RootPath = null;
    // for Version.bin 
    public int m_version = 0;

    /// <summary>
    /// The fields below are null until Initialize allocates them, so any call that reads them
    /// before Initialize throws.
    /// </summary>
    public MyTeamData	        m_MyTeamData    = null;
    public TeamRate 	        m_MyTeamRate    = null;
    /// <summary>
    /// Initialize creates nine entries, one per team index 0..8. CalcExerciseTeamRate fills each
    /// entry's m_teamUID, and GetExerciseTeamRate searches by that UID.
    /// </summary>
    public TeamRate[]           m_ExerciseTeamRate  = null;
    public MyTeamData			m_NetworkOtherTeamData	= null;
    public TeamRate			    m_NetworkOtherTeamRate	= null;
    public LeagueData	       	m_LeagueData	= null;
    /// <summary>
    /// One TeamPlayerData per team index 0..8; Initialize fills it with empty objects.
    /// </summary>
    public TeamPlayerData[]	    m_SeasonTeamPlayerList = null;
    /// <summary>
    /// The two lists below each hold two entries after Initialize.
    /// </summary>
    public TeamPlayerData[]     m_LeaguePlayTeamPlayerList = null;
    public TeamPlayerData[]     m_ExercisePlayTeamPlayerList = null;
    public List<TeamResult>		m_TeamResult	= null;
    /// <summary>
    /// One RoundInfo per round; Initialize creates 144, so valid round indexes for
    /// IsThisRoundMyMatch are 0..143.
    /// </summary>
    public RoundInfo[]		    m_RoundInfo		= null;
    public PostSeasonInfo		m_PostSeasonInfo = null;
    public GameConfigData	    m_gameConfig	= null;
    public PersonalInfo         m_PersonalInfo = null;
    public CertificationInfo    m_Ceritification = null;
    public LocalGameData        m_LocalGameData = null;
    /// <summary>
    /// The three fields below are separate AISimulationManager instances, each created once in
    /// Initialize.
    /// </summary>
    public AISimulationManager  m_AILeagueSimulationManager = null;
    public AISimulationManager  m_AISimulationManager = null;
    public AISimulationManager  m_AINetworkModeSimulationManager = null;

    public string m_RalratiaID = string.Empty;

    //FILE VERSION
    private uint m_MyTeamDataFile_Ver = 3;
    /// <summary>
    /// File-format numbers. WriteLeagueData and WriteLeagueDataOld write m_LeagueDataFile_Ver as
    /// the first string of their output, and WriteLeagueDataOld can overwrite it.
    /// </summary>
    private uint m_LeagueDataFile_Ver = 0;
    private uint m_TeamPlayerDataFile_Ver = 0;
    private uint m_LeagueTeamPlayerDataFile_Ver = 0;
    private uint m_GameConfigDataFile_Ver = 0;
    private uint m_OnGameDataFile_Ver = 3;
    private uint m_LeagueRankDataFile_Ver = 0;
    private uint m_LeagueScheduleDataFile_Ver = 0;
    private uint m_MyTeamPlayerCardDataFile_Ver = 0;
    private uint m_LocalGameDataFile_Ver = 1;    
    private uint m_MyMissionRecordDataFile_Ver = 1;
    private uint m_CeritificationFile_Ver = 0;
    private uint m_LeagueSceneFile_Ver = 0;
    
    //SAVE FILE
    private string m_VersionFile = null;
    /// <summary>
    /// Initialize first points each path at persistentDataPath. SetRootPath repoints most of them
    /// into m_RootPath after migrating the file, but only when no database file exists yet.
    /// </summary>
    private string m_MyTeamDataFile	= null;
    private string m_LeagueDataFile	= null;
    private string m_TeamPlayerDataFile = null;
    private string m_LeagueTeamPlayerDataFile = null;
    private string m_GameConfigDataFile = null;
    private string m_LocalGameDataFile = null;
    private string m_LeagueRankDataFile = null;
    private string m_LeagueScheduleDataFile = null;
    private string m_MyTeamPlayerCardDataFile = null;
    private string m_MyMissionRecordDataFile = null;
    private string m_CeritificationFile = null;
    private string m_LeagueSceneFile = null;

    /// <summary>
    /// Scratch copies, and in-game data for the league and normal games. SetRootPath migrates them
    /// like the other files, and each converts into its own table.
    /// </summary>
    private string m_TempLeagueRankDataFile = null;
    private string m_TempLeagueTeamPlayerDataFile = null;
    private string m_TempMyTeamPlayerCardDataFile = null;
    private string m_OnLeagueGameDataFile = null;
    private string m_OnGameDataFile = null;

    bool m_bReadConfigData = false;

    /// <summary>
    /// Shared database connection. OpenDB, SetRootPath and CheckConvert each assign it a new
    /// SQLiteDB; CloseDB and the finalizer close it and set it to null.
    /// </summary>
    private SQLiteDB m_DB = null;
    /// <summary>
    /// Initialize sets this to persistentDataPath + "/SaveData"; SetRootPath replaces it with a
    /// per-game-index path before opening or creating the database.
    /// </summary>
    private string m_GameDBFile = null;

    /// <summary>
    /// Runs at garbage collection and closes the connection only if CloseDB has not already
    /// released it.
    /// </summary>
    ~GameDataStorage()
    {
        if( m_DB != null )
        {
            m_DB.Close();
            m_DB = null;
        }
    }

    /// <summary>
    /// Must run before any other member, because every container starts null. Sets the default path
    /// of each save file, allocates fixed-size arrays with fresh elements, and returns true
    /// unconditionally.
    /// </summary>
    public bool Initialize()
    {
        m_VersionFile 		        = Application.persistentDataPath + "/Version.bin";
        m_MyTeamDataFile		    = Application.persistentDataPath + "/MyTeamData.bin";
        m_LeagueDataFile		    = Application.persistentDataPath + "/LeagueData.bin";
        m_TeamPlayerDataFile        = Application.persistentDataPath + "/TeamPlayerData.bin";
        m_LeagueTeamPlayerDataFile  = Application.persistentDataPath + "/LeagueTeamPlayerData.bin";
        m_GameConfigDataFile        = Application.persistentDataPath + "/GameConfigData.bin";
        m_LocalGameDataFile         = Application.persistentDataPath + "/LocalGameData.bin";
        m_LeagueRankDataFile        = Application.persistentDataPath + "/LeagueRankData.bin";
        m_LeagueScheduleDataFile    = Application.persistentDataPath + "/LeagueScheduleData.bin";
        m_MyTeamPlayerCardDataFile  = Application.persistentDataPath + "/MyTeamPlayerCardData.bin";
        m_MyMissionRecordDataFile   = Application.persistentDataPath + "/MyMissionRecordData.bin";
        m_CeritificationFile        = Application.persistentDataPath + "/Ceritification.bin";
        m_LeagueSceneFile           = Application.persistentDataPath + "/LeagueSceneData.bin";
        m_TempLeagueRankDataFile    = Application.persistentDataPath + "/TempLeagueRankDataFile.bin";
        m_TempLeagueTeamPlayerDataFile = Application.persistentDataPath + "/TempLeagueTeamPlayerDataFile.bin";
        m_TempMyTeamPlayerCardDataFile = Application.persistentDataPath + "/TempMyTeamPlayerCardDataFile.bin";
        m_OnLeagueGameDataFile      = Application.persistentDataPath + "/OnLeagueGameData.bin";
        m_OnGameDataFile            = Application.persistentDataPath + "/OnGameData.bin";

        m_MyTeamData			= new MyTeamData();
	    m_LeagueData 	        = new LeagueData();
        m_NetworkOtherTeamData  = new MyTeamData();

        m_MyTeamRate            = new TeamRate();
        // Nine exercise-team slots, matching the nine team indexes that CalcExerciseTeamRate loops
        // over.
        m_ExerciseTeamRate      = new TeamRate[9];
        m_NetworkOtherTeamRate  = new TeamRate();
        for( int i = 0; i < 9; ++i )
        {
            m_ExerciseTeamRate[i] = new TeamRate();
        }

        m_TeamResult	        = new List<TeamResult>();
        // Adds one result record per team, tagged with its index 0..8 cast to KBO_TEAM, so list
        // position and m_team match.
        for( int i = 0; i < 9; ++i )
        {
            TeamResult data = new TeamResult();
            data.m_team         = (KBO_TEAM)i;
            m_TeamResult.Add(data);
        }

        m_gameConfig 			= new GameConfigData();
        m_PersonalInfo          = new PersonalInfo();
        m_Ceritification        = new CertificationInfo();

        m_LocalGameData         = new LocalGameData();
        // Fills two slots of m_MatchInfo, which LocalGameData must already provide with at least
        // two elements.
        for( int i = 0; i < 2; ++i )
        {
            m_LocalGameData.m_MatchInfo[ i ] = new MatchGameInfo();    
        }

        // A full schedule of 144 rounds; IsThisRoundMyMatch indexes this array directly.
        m_RoundInfo			    = new RoundInfo[144];
        for (int i = 0; i < 144; i++)
        {
            m_RoundInfo[i] = new RoundInfo();
        }

        m_PostSeasonInfo		= new PostSeasonInfo();
        // Four ranked team slots, plus empty lists for the three post-season stages.
        m_PostSeasonInfo.m_RankTeam = new uint[4];
        m_PostSeasonInfo.m_SemiPlayOffInfo = new List<TeamRoundInfo>();
        m_PostSeasonInfo.m_PlayOffInfo = new List<TeamRoundInfo>();
        m_PostSeasonInfo.m_KoreanSeriesInfo = new List<TeamRoundInfo>();

        m_SeasonTeamPlayerList          = new TeamPlayerData[9];
        for( int i = 0; i < 9; ++i )
        {
            m_SeasonTeamPlayerList[ i ] = new TeamPlayerData();
        }

        m_LeaguePlayTeamPlayerList      = new TeamPlayerData[2];
        m_ExercisePlayTeamPlayerList    = new TeamPlayerData[2];
        for( int i = 0; i < 2; ++i )
        {
            m_LeaguePlayTeamPlayerList[ i ] = new TeamPlayerData();
            m_ExercisePlayTeamPlayerList[ i ] = new TeamPlayerData();
        }

        m_AISimulationManager = new AISimulationManager();
        m_AILeagueSimulationManager = new AISimulationManager();
        m_AINetworkModeSimulationManager = new AISimulationManager();

        // Default database path. It stays in use unless SetRootPath replaces it.
        m_GameDBFile = Application.persistentDataPath + "/SaveData";
        return true;
    }

    /// <summary>
    /// Safe to call repeatedly; after the first call m_DB is null and the body is skipped.
    /// </summary>
    public void CloseDB()
    {
        if( m_DB != null )
        {
            m_DB.Close();
            m_DB = null;
        }
    }

    /// <summary>
    /// Opens the database at the current m_GameDBFile and applies the key right after opening, the
    /// same sequence SetRootPath and CheckConvert use, so it should follow SetRootPath if the
    /// per-index database is wanted.
    /// </summary>
    public void OpenDB()
    {
        m_DB = new SQLiteDB();
        m_DB.Open( m_GameDBFile );
        m_DB.Key( "<DB_KEY>" );
    }

    /// <summary>
    /// Returns whichever path is current: the default from Initialize, or the per-index path once
    /// SetRootPath has run.
    /// </summary>
    public string GetDBFilePath()
    {
        return m_GameDBFile;
    }

    /// <summary>
    /// Needs m_PersonalInfo.m_nGameIndex to be set, and needs the path fields to still hold
    /// Initialize's values, because those are the sources of the migration. For example, index 3
    /// gives a root of "&lt;sd&gt;/garlania/fb2013/3".
    /// </summary>
    public void SetRootPath()
    {
        // Create Root Path
        m_RootPath = string.Format("{0}/garlania/fb2013/{1}", UnityToApp.getSDCardPath(), m_PersonalInfo.m_nGameIndex.ToString());
        // Creates the per-index folder on first use so the File.Copy calls below have a target
        // directory.
        if (!Directory.Exists(m_RootPath))
        {
            Directory.CreateDirectory(m_RootPath);
        }

        // The database file sits beside the root folder, with the game index embedded in its name,
        // so each index has its own database.
        m_GameDBFile = string.Format("{0}/garlania/fb2013/$430836{1}163023", UnityToApp.getSDCardPath(), m_PersonalInfo.m_nGameIndex.ToString());
        // An existing database means migration already happened: open it, apply the key and
        // return. In that case the file-path fields keep their persistentDataPath values and
        // CheckConvert is not called.
        if( File.Exists( m_GameDBFile ) )
        {
            m_DB = new SQLiteDB();
            m_DB.Open( m_GameDBFile );
            m_DB.Key( "<DB_KEY>" );
            return;
        }

        // MyTeamData.bin
        string FilePath = null;
        string _FilePath = null;
        FilePath = string.Format("{0}{1}", m_RootPath, "/MyTeamData.bin");
        if (!File.Exists(FilePath))
        {
            // A null result from FindLatestDecryptableFile skips the copy, so the root-folder path
            // may not exist when it is passed to ConvertToDB.
            _FilePath = EncryptSteam.FindLatestDecryptableFile(m_MyTeamDataFile);
            if (_FilePath != null)
                File.Copy(_FilePath, FilePath);
        }
        // The field is repointed whether or not a copy was made, so later reads and CheckConvert
        // use the root-folder location.
        m_MyTeamDataFile = FilePath;

        // LeagueData.bin
        FilePath = string.Format("{0}{1}", m_RootPath, "/LeagueData.bin");
        if (!File.Exists(FilePath))
        {
            _FilePath = EncryptSteam.FindLatestDecryptableFile(m_LeagueDataFile);
            if (_FilePath != null)
                File.Copy(_FilePath, FilePath);
        }
        m_LeagueDataFile = FilePath;



        // TeamPlayerData.bin
        FilePath = string.Format("{0}{1}", m_RootPath, "/TeamPlayerData.bin");
        if (!File.Exists(FilePath))
        {
            _FilePath = EncryptSteam.FindLatestDecryptableFile(m_TeamPlayerDataFile);
            if (_FilePath != null)
                File.Copy(_FilePath, FilePath);
        }
        m_TeamPlayerDataFile = FilePath;

        // LeagueTeamPlayerData.bin
        FilePath = string.Format("{0}{1}", m_RootPath, "/LeagueTeamPlayerData.bin");
        if (!File.Exists(FilePath))
        {
            _FilePath = EncryptSteam.FindLatestDecryptableFile(m_LeagueTeamPlayerDataFile);
            if (_FilePath != null)
                File.Copy(_FilePath, FilePath);
        }
        m_LeagueTeamPlayerDataFile = FilePath;



        // LocalGameData.bin
        FilePath = string.Format("{0}{1}", m_RootPath, "/LocalGameData.bin");
        if (!File.Exists(FilePath))
        {
            _FilePath = EncryptSteam.FindLatestDecryptableFile(m_LocalGameDataFile);
            if (_FilePath != null)
                File.Copy(_FilePath, FilePath);
        }
        m_LocalGameDataFile = FilePath;



        // LeagueRankData.bin
        FilePath = string.Format("{0}{1}", m_RootPath, "/LeagueRankData.bin");
        if (!File.Exists(FilePath))
        {
            _FilePath = EncryptSteam.FindLatestDecryptableFile(m_LeagueRankDataFile);
            if (_FilePath != null)
                File.Copy(_FilePath, FilePath);
        }
        m_LeagueRankDataFile = FilePath;

        // LeagueScheduleData.bin
        FilePath = string.Format("{0}{1}", m_RootPath, "/LeagueScheduleData.bin");
        if (!File.Exists(FilePath))
        {
            _FilePath = EncryptSteam.FindLatestDecryptableFile(m_LeagueScheduleDataFile);
            if (_FilePath != null)
                File.Copy(_FilePath, FilePath);
        }
        m_LeagueScheduleDataFile = FilePath;

        // MyTeamPlayerCardData.bin
        FilePath = string.Format("{0}{1}", m_RootPath, "/MyTeamPlayerCardData.bin");
        if (!File.Exists(FilePath))
        {
            _FilePath = EncryptSteam.FindLatestDecryptableFile(m_MyTeamPlayerCardDataFile);
            if (_FilePath != null)
                File.Copy(_FilePath, FilePath);
        }
        m_MyTeamPlayerCardDataFile = FilePath;

        // MyMissionRecordData.bin
        FilePath = string.Format("{0}{1}", m_RootPath, "/MyMissionRecordData.bin");
        if (!File.Exists(FilePath))
        {
            _FilePath = EncryptSteam.FindLatestDecryptableFile(m_MyMissionRecordDataFile);
            if (_FilePath != null)
                File.Copy(_FilePath, FilePath);
        }
        m_MyMissionRecordDataFile = FilePath;

        // LeagueSceneData.bin
        FilePath = string.Format("{0}{1}", m_RootPath, "/LeagueSceneData.bin");
        if (!File.Exists(FilePath))
        {
            _FilePath = EncryptSteam.FindLatestDecryptableFile(m_LeagueSceneFile);
            if (_FilePath != null)
                File.Copy(_FilePath, FilePath);
        }
        m_LeagueSceneFile = FilePath;

        // TempLeagueRankDataFile.bin
        FilePath = string.Format("{0}{1}", m_RootPath, "/TempLeagueRankDataFile.bin");
        if (!File.Exists(FilePath))
        {
            _FilePath = EncryptSteam.FindLatestDecryptableFile(m_TempLeagueRankDataFile);
            if (_FilePath != null)
                File.Copy(_FilePath, FilePath);
        }
        m_TempLeagueRankDataFile = FilePath;

        // TempLeagueTeamPlayerDataFile.bin
        FilePath = string.Format("{0}{1}", m_RootPath, "/TempLeagueTeamPlayerDataFile.bin");
        if (!File.Exists(FilePath))
        {
            _FilePath = EncryptSteam.FindLatestDecryptableFile(m_TempLeagueTeamPlayerDataFile);
            if (_FilePath != null)
                File.Copy(_FilePath, FilePath);
        }
        m_TempLeagueTeamPlayerDataFile = FilePath;

        // TempMyTeamPlayerCardDataFile.bin
        FilePath = string.Format("{0}{1}", m_RootPath, "/TempMyTeamPlayerCardDataFile.bin");
        if (!File.Exists(FilePath))
        {
            _FilePath = EncryptSteam.FindLatestDecryptableFile(m_TempMyTeamPlayerCardDataFile);
            if (_FilePath != null)
                File.Copy(_FilePath, FilePath);
        }
        m_TempMyTeamPlayerCardDataFile = FilePath;

        // OnLeagueGameData.bin
        FilePath = string.Format("{0}{1}", m_RootPath, "/OnLeagueGameData.bin");
        if (!File.Exists(FilePath))
        {
            _FilePath = EncryptSteam.FindLatestDecryptableFile(m_OnLeagueGameDataFile);
            if (_FilePath != null)
                File.Copy(_FilePath, FilePath);
        }
        m_OnLeagueGameDataFile = FilePath;

        // OnGameData.bin
        FilePath = string.Format("{0}{1}", m_RootPath, "/OnGameData.bin");
        if (!File.Exists(FilePath))
        {
            _FilePath = EncryptSteam.FindLatestDecryptableFile(m_OnGameDataFile);
            if (_FilePath != null)
                File.Copy(_FilePath, FilePath);
        }
        m_OnGameDataFile = FilePath;

        
        // Runs only on the migration path, after every file path points into m_RootPath, so each
        // conversion reads the copied file.
        CheckConvert();
    }

    /// <summary>
    /// Opens a new connection to m_GameDBFile and, for each save file, creates its table before
    /// converting that file into it. Table names are the file names without ".bin"; for the temp
    /// files the "File" suffix is also dropped, so TempLeagueRankDataFile.bin goes into
    /// TempLeagueRankData.
    /// </summary>
    public void CheckConvert()
    {
        m_DB = new SQLiteDB();
        m_DB.Open( m_GameDBFile );
        m_DB.Key( "<DB_KEY>" );

        // Each CreateDBTable comes before the matching ConvertToDB so the target table exists when
        // the file's contents are written.
        CreateDBTable("MyTeamData");
        ConvertToDB(m_MyTeamDataFile, "MyTeamData");

        CreateDBTable("LeagueData");
        ConvertToDB(m_LeagueDataFile, "LeagueData");

        CreateDBTable("TeamPlayerData");
        ConvertToDB(m_TeamPlayerDataFile, "TeamPlayerData");

        CreateDBTable("LeagueTeamPlayerData");
        ConvertToDB(m_LeagueTeamPlayerDataFile, "LeagueTeamPlayerData");

        CreateDBTable("LocalGameData");
        ConvertToDB(m_LocalGameDataFile, "LocalGameData");

        CreateDBTable("LeagueRankData");
        ConvertToDB(m_LeagueRankDataFile, "LeagueRankData");

        CreateDBTable("LeagueScheduleData");
        ConvertToDB(m_LeagueScheduleDataFile, "LeagueScheduleData");

        CreateDBTable("MyTeamPlayerCardData");
        ConvertToDB(m_MyTeamPlayerCardDataFile, "MyTeamPlayerCardData");

        CreateDBTable("MyMissionRecordData");
        ConvertToDB(m_MyMissionRecordDataFile, "MyMissionRecordData");

        CreateDBTable("LeagueSceneData");
        ConvertToDB(m_LeagueSceneFile, "LeagueSceneData");

        CreateDBTable("TempLeagueRankData");
        ConvertToDB(m_TempLeagueRankDataFile, "TempLeagueRankData");

        CreateDBTable("TempLeagueTeamPlayerData");
        ConvertToDB(m_TempLeagueTeamPlayerDataFile, "TempLeagueTeamPlayerData");

        CreateDBTable("TempMyTeamPlayerCardData");
        ConvertToDB(m_TempMyTeamPlayerCardDataFile, "TempMyTeamPlayerCardData");

        CreateDBTable("OnLeagueGameData");
        ConvertToDB(m_OnLeagueGameDataFile, "OnLeagueGameData");

        CreateDBTable("OnGameData");
        ConvertToDB(m_OnGameDataFile, "OnGameData");
    }

    /// <summary>
    /// Checks the four matchups stored for the given round and returns true if the player's team
    /// UID is the home or away side of any of them. For example, if the team is away in matchup 2,
    /// the loop returns at i == 2. round must lie within 0..143.
    /// </summary>
    public bool IsThisRoundMyMatch(int round)
    {
        for (int i = 0; i < 4; i++)
        {
            if (m_RoundInfo[round].m_TeamRoundInfo[i].m_homeTeam == m_MyTeamData.m_teamUID)
                return true;

            if (m_RoundInfo[round].m_TeamRoundInfo[i].m_awayTeam == m_MyTeamData.m_teamUID)
                return true;
        }
        return false;
    }

    /// <summary>
    /// For each team index 0..8, builds the exercise-group UID, stores it in the slot's m_teamUID,
    /// and computes that slot's rate. The stored UID is what GetExerciseTeamRate later matches
    /// against.
    /// </summary>
    public void CalcExerciseTeamRate()
    {
        for (int i = 0; i < 9; ++i )
        {
            // The assignment inside the expression both records the UID in the slot and passes it
            // to CalcTeamRate.
            uint TeamUID = ( m_ExerciseTeamRate[i].m_teamUID = Utility.GetTeamUID( TEAM_GROUP.eTG_EXERCISE , (KBO_TEAM)i ));
            Utility.CalcTeamRate(TeamUID, m_ExerciseTeamRate[i]);
        }
    }

    /// <summary>
    /// Linear search over the nine exercise slots by UID. It returns null when nothing matches,
    /// which includes any call before CalcExerciseTeamRate has filled the UIDs.
    /// </summary>
    public TeamRate GetExerciseTeamRate( uint teamUID )
    {
        for( int i = 0; i < 9; ++i )
        {
            if( teamUID == m_ExerciseTeamRate[ i ].m_teamUID )
                return m_ExerciseTeamRate[ i ];
        }

        return null;
    }

    /// <summary>
    /// Recomputes the player's team rate into the shared m_MyTeamRate object and, when a
    /// GlobalUIManager instance exists, passes the same object to the UI.
    /// </summary>
    public void CalcMyTeamRate()
    {
        Utility.CalcMyTeamRate(m_MyTeamData.m_teamUID, m_MyTeamRate);
        if( GlobalUIManager.Instance != null )
            GlobalUIManager.Instance.SetTeamRate(m_MyTeamRate);
    }
    /// <summary>
    /// Fills the opponent rate for network mode from m_NetworkOtherTeamData's UID into
    /// m_NetworkOtherTeamRate; the opponent data must be loaded first.
    /// </summary>
    public void CalcNetworkOtherTeamRate()
    {
        Utility.CalcNetworkOtherTeamRate(m_NetworkOtherTeamData.m_teamUID, m_NetworkOtherTeamRate);
    }

    /// <summary>
    /// Delegates to LeagueData, which owns the per-team rates for the league.
    /// </summary>
    public TeamRate GetLeagueTeamRate( uint teamUID )
    {
        return m_LeagueData.GetTeamRate( teamUID );
    }

    // new File Save 
    public void WriteLeagueData()
    {
        try
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);

            // The format number comes first so a loader can identify the layout before reading the
            // rest.
            writer.Write(m_LeagueDataFile_Ver.ToString());

            //리그진행 정보
            writer.Write(m_LeagueData.m_LeagueSeason.ToString());

            writer.Write(m_LeagueData.m_LeagueType.ToString());
            writer.Write(m_LeagueData.m_LeagueRound.ToString());
            writer.Write(m_LeagueData.m_LeagueMatchCount.ToString());
            writer.Write(m_LeagueData.m_LeagueMyMatchCount.ToString());
            writer.Write(m_LeagueData.m_OnLeague.ToString());

            writer.Write(m_LeagueData.m_PostSeasion.ToString());
            writer.Write(m_LeagueData.m_PostSeasionTeamUpgrade.ToString());
            writer.Write(m_LeagueData.m_AgainLastSeason.ToString());
            writer.Write(m_LeagueData.m_HiddenConditionCount.ToString());
            writer.Write(m_LeagueData.m_TeamTarget.ToString());
            writer.Write(m_LeagueData.m_BatterTarget.ToString());
            writer.Write(m_LeagueData.m_PitcherTarget.ToString());
            // Seven final-rank entries, matching the seven seasons of hall-of-fame data written
            // next.
            for (int i = 0; i < 7; i++)
            {
                writer.Write(m_LeagueData.m_FinalRank[i].ToString());
            }
            // For each season: four batters with nine fields each, four pitchers with nine fields
            // each, then ten bp entries with three fields each.
            for (int i = 0; i < 7; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_batter[j].m_uniqueID.ToString());
                    writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_batter[j].m_cardID.ToString());
                    writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_batter[j].m_teamUID.ToString());
                    writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_batter[j].m_bat.ToString());
                    writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_batter[j].m_avg.ToString());
                    writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_batter[j].m_obp.ToString());
                    writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_batter[j].m_hr.ToString());
                    writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_batter[j].m_rbi.ToString());
                    writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_batter[j].m_sb.ToString());
                }
                for (int j = 0; j < 4; j++)
                {
                    writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_pitcher[j].m_uniqueID.ToString());
                    writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_pitcher[j].m_cardID.ToString());
                    writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_pitcher[j].m_teamUID.ToString());
                    writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_pitcher[j].m_out.ToString());
                    writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_pitcher[j].m_win.ToString());
                    writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_pitcher[j].m_lose.ToString());
                    writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_pitcher[j].m_era.ToString());
                    writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_pitcher[j].m_save.ToString());
                    writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_pitcher[j].m_so.ToString());
                }
                for (int j = 0; j < 10; j++)
                {
                    writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_bp[j].m_uniqueID.ToString());
                    writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_bp[j].m_cardID.ToString());
                    writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_bp[j].m_teamUID.ToString());
                }
            }
            // Six mp entries with four fields each close the record.
            for (int i = 0; i < 6; i++)
            {
                writer.Write(m_LeagueData.m_mp[i].m_uniqueID.ToString());
                writer.Write(m_LeagueData.m_mp[i].m_cardID.ToString());
                writer.Write(m_LeagueData.m_mp[i].m_teamUID.ToString());
                writer.Write(m_LeagueData.m_mp[i].m_gp.ToString());
            }
            // Flushes the writer so all buffered bytes reach the MemoryStream before ToArray
            // copies them.
            writer.Flush();
            stream.Flush();

            // IsExistTable decides between inserting the blob into column "data" and overwriting
            // it with UpdateTable, so repeated saves go through UpdateTable once IsExistTable
            // reports the table exists.
            if (!IsExistTable("LeagueData"))
            {
                InsertTableData("LeagueData", "data", stream.ToArray());
            }
            else
            {
                UpdateTable("LeagueData", "data", stream.ToArray(), 1);
            }

            writer.Close();
            stream.Close();
        }
        catch (Exception e)
        {
            // Any exception, whether from serialization or the database, is only logged; the
            // caller gets no signal that the save failed.
            GlobalData.GetLevelManager().LogFile(e.ToString());
        }
    }

    /// <summary>
    /// Writes the same 759-string layout as WriteLeagueData, but sends it to the encrypted file at
    /// m_LeagueDataFile instead of the database. It has no try/catch, so exceptions reach the
    /// caller.
    /// </summary>
    public void WriteLeagueDataOld(uint FileVer = 1)
    {
        MemoryStream stream = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(stream);

        // The version field is replaced by FileVer unless it is already 2. With
        // m_LeagueDataFile_Ver == 0 and no argument, "1" is written and the field becomes 1; a
        // value of 2 is kept. The change persists, so later calls to WriteLeagueData also write
        // the new value.
        if (m_LeagueDataFile_Ver != 2)
            m_LeagueDataFile_Ver = FileVer;
        writer.Write(m_LeagueDataFile_Ver.ToString());

        //리그진행 정보
        writer.Write(m_LeagueData.m_LeagueSeason.ToString());

        writer.Write(m_LeagueData.m_LeagueType.ToString());
        writer.Write(m_LeagueData.m_LeagueRound.ToString());
        writer.Write(m_LeagueData.m_LeagueMatchCount.ToString());
        writer.Write(m_LeagueData.m_LeagueMyMatchCount.ToString());
        writer.Write(m_LeagueData.m_OnLeague.ToString());

        writer.Write(m_LeagueData.m_PostSeasion.ToString());
        writer.Write(m_LeagueData.m_PostSeasionTeamUpgrade.ToString());
        writer.Write(m_LeagueData.m_AgainLastSeason.ToString());
        writer.Write(m_LeagueData.m_HiddenConditionCount.ToString());
        writer.Write(m_LeagueData.m_TeamTarget.ToString());
        writer.Write(m_LeagueData.m_BatterTarget.ToString());
        writer.Write(m_LeagueData.m_PitcherTarget.ToString());
        for (int i = 0; i < 7; i++)
        {
            writer.Write(m_LeagueData.m_FinalRank[i].ToString());
        }
        for (int i = 0; i < 7; i++)
        {
            for (int j = 0; j < 4; j++)
            {
                writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_batter[j].m_uniqueID.ToString());
                writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_batter[j].m_cardID.ToString());
                writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_batter[j].m_teamUID.ToString());
                writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_batter[j].m_bat.ToString());
                writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_batter[j].m_avg.ToString());
                writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_batter[j].m_obp.ToString());
                writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_batter[j].m_hr.ToString());
                writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_batter[j].m_rbi.ToString());
                writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_batter[j].m_sb.ToString());
            }
            for (int j = 0; j < 4; j++)
            {
                writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_pitcher[j].m_uniqueID.ToString());
                writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_pitcher[j].m_cardID.ToString());
                writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_pitcher[j].m_teamUID.ToString());
                writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_pitcher[j].m_out.ToString());
                writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_pitcher[j].m_win.ToString());
                writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_pitcher[j].m_lose.ToString());
                writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_pitcher[j].m_era.ToString());
                writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_pitcher[j].m_save.ToString());
                writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_pitcher[j].m_so.ToString());
            }
            for (int j = 0; j < 10; j++)
            {
                writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_bp[j].m_uniqueID.ToString());
                writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_bp[j].m_cardID.ToString());
                writer.Write(m_LeagueData.m_hof.m_seasonPlayer[i].m_bp[j].m_teamUID.ToString());
            }
        }
        for (int i = 0; i < 6; i++)
        {
            writer.Write(m_LeagueData.m_mp[i].m_uniqueID.ToString());
            writer.Write(m_LeagueData.m_mp[i].m_cardID.ToString());
            writer.Write(m_LeagueData.m_mp[i].m_teamUID.ToString());
            writer.Write(m_LeagueData.m_mp[i].m_gp.ToString());
        }
        writer.Flush();
        stream.Flush();
        // The stream is handed to EncryptMemStream after flushing, so the encrypted output covers
        // everything written above.
        EncryptSteam.EncryptMemStream(stream, m_LeagueDataFile, true);
        writer.Close();
        stream.Close();
    }
}
